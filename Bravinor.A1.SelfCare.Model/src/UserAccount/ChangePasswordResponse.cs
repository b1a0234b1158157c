namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    /// <summary>
    /// Token stays null unless a replacement token is issued.
    /// </summary>
    public class ChangePasswordResponse
    {
        /// <summary>
        /// Gets or sets the new token if user has one token
        /// </summary>
        public string Token { get; set; }
    }
}
