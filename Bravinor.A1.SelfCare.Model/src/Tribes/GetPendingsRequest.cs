/*
 * Asks for the pending items of one profile, built on the shared request base.
 */
namespace Bravinor.A1.SelfCare.Model.Tribes
{
    public class GetPendingsRequest : RequestBase
    {
        public string ProfileId { get; set; }

        public override string ToString()
        {
            return $"{base.ToString()}, ProfileId:{ProfileId}";
        }
    }
}
