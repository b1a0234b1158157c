namespace Bravinor.A1.SelfCare.Model.Sso
{
    /// <summary>
    /// Where the single sign-on login redirects to.
    /// </summary>
    public enum RedirectType
    {
    }
}
