/*
 * Token request that carries only a correlation token.
 */
using Bravinor.A1.SelfCare.Model;

namespace Bravinor.A1.SelfCare.Model.Auth
{
    public class GetTokenMobileRequest
    {
        public string CorrelationToken { get; set; }
    }
}
