/*
 * Token result for the TV login: access and refresh tokens, plus the subscriber's service, account
 * numbers, hash and service type. Unlike GetTokenResponse, it does not derive from TokenResponse.
 */
using System.Xml.Serialization;

namespace Bravinor.A1.SelfCare.Model.Auth
{
    public class GetTokenTvResponse
    {
        #region Properties
        public string AccessToken { get; set; }

        public string RefreshToken { get; set; }

        public string SubscriberService { get; set; }

        public string SubscriberBan { get; set; }

        public string SubscriberBen { get; set; }

        public string SubscriberHash { get; set; }

        public SubscriberServiceType SubscriberServiceType { get; set; }
        #endregion Properties
    }
}
