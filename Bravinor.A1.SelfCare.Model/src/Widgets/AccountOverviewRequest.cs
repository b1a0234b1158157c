namespace Bravinor.A1.SelfCare.Model.Widgets
{
    /// <summary>
    /// Body of POST Widgets/AccountOverview: the widget signs in with its own user name and
    /// password.
    /// </summary>
    public class AccountOverviewRequest : RequestBase
    {
        /// <summary>
        /// User name.
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Password.
        /// </summary>
        public string Password { get; set; }
    }
}
