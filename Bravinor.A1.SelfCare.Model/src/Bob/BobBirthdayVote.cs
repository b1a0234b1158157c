/*
 * Carries one birthday vote: voter name and email, the selected picture and a task, plus an error
 * code.
 */
namespace Bravinor.A1.SelfCare.Model.Bob
{
    public class BobBirthdayVote
    {
        public const string VoteAlreadyExists = "VoteAlreadyExists";

        public string Name { get; set; }
        public string Email { get; set; }
        public string SelectedPicutre { get; set; }
        public string Task { get; set; }
    }
}
