/*
 * Shared request base naming a tribe and a profile. Subclasses append their own fields after this
 * ToString text.
 */
namespace Bravinor.A1.SelfCare.Model.Tribes
{
    public class TribeBaseRequest : RequestBase
    {
        public string TribeId { get; set; }
        public string ProfileId { get; set; }

        public override string ToString()
        {
            return $"{base.ToString()}, TribeId:{TribeId}, ProfileId:{ProfileId}";
        }
    }
}
