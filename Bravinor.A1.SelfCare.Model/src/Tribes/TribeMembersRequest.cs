/*
 * Asks for the members of one tribe, identified by TribeId.
 */
namespace Bravinor.A1.SelfCare.Model.Tribes
{
    public class TribeMembersRequest
    {
        public string TribeId { get; set; }

        public override string ToString()
        {
            return $"TribeId:{TribeId}";
        }
    }
}
