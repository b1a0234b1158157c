/*
 * An email address and whether it can be changed.
 */
namespace Bravinor.A1.SelfCare.Model.Cloud
{
    public class EmailAddressModel
    {
        public string EmailAddress { get; set; }
        public bool EmailAddressChangeable { get; set; }
    }
}
