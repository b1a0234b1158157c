/*
 * Carries a single MdId value.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class UpdatedMdIdRequest
    {
        public string MdId { get; set; }
    }
}
