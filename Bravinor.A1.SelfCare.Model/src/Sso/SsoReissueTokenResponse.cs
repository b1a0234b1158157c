/*
 * A reissued Token and the DateTime when it expires.
 */
using System;

namespace Bravinor.A1.SelfCare.Model.Sso
{
    public class SsoReissueTokenResponse
    {
        public string Token { get; set; }
        public DateTime TokenExpires { get; set; }
    }
}
