/*
 * Request that adds a PlaceOfBirth value to whatever RequestBase carries.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class ChangeAccountDataRequest : RequestBase
    {
        public string PlaceOfBirth { get; set; }
    }
}
