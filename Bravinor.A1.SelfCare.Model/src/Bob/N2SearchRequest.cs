/*
 * Search request carrying a filter string and an integer Top.
 */
namespace Bravinor.A1.SelfCare.Model.Bob
{
    public class N2SearchRequest
    {
        public string Filter { get; set; }
        public int Top { get; set; }
    }
}
