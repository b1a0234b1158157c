/*
 * Alias check result with two in-use flags and an error code.
 */
namespace Bravinor.A1.SelfCare.Model.Cloud
{
    public class CheckEmailAliasModel
    {
        public bool AliasAlreadyInUse { get; set; }

        public bool EmailAlreadyInUseAsAlias { get; set; }

        public string ErrorCode { get; set; }

    }
}
