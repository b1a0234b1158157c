/*
 * Returns an access token together with the time it expires.
 */
using System;
using System.Xml.Serialization;

namespace Bravinor.A1.SelfCare.Model.Auth
{
    public class RefreshTokenResponse
    {
        #region Properties
        public string AccessToken { get; set; }

        public DateTime AccessTokenExpires { get; set; }
        #endregion Properties
    }
}
