/*
 * Token request by username and password, with error codes for empty fields, an application the
 * user may not use, and wrong credentials.
 */
namespace Bravinor.A1.SelfCare.Model.Auth
{
    public class GetTokenRequest
    {
        public const string NotEmptyError = "notempty_error";
        public const string UserNotAuthorizedForThisApplication = "UserNotAuthorizedForThisApplication";
        public const string WrongUsernamePassword = "WrongUsernamePassword";

        #region Properties

        public string Username { get; set; }

        public string Password { get; set; }

        public string ApplicationId { get; set; }

        public string CorrelationToken { get; set; }

        #endregion

        #region Operations
        /// <summary>
        /// Password is left out of this text; only the username, application id and correlation
        /// token appear.
        /// </summary>
        public override string ToString()
        {
            return "Username: " + Username + ", ApplicationId: " + ApplicationId + " CorrelationToken:" + CorrelationToken;
        }
        #endregion
    }
}
