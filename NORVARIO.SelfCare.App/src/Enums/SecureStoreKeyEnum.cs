/*
 * Keys for entries kept in secure storage: a demo token and a token.
 */
namespace NORVARIO.SelfCare.App.Enums
{
    public enum SecureStoreKeyEnum
    {
        DemoToken,
        Token
    }
}
