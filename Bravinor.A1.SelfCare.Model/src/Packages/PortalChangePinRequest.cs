/*
 * Carries a Service and a Pin; it does not derive from RequestBase.
 */
using System.ComponentModel.DataAnnotations;

namespace Bravinor.A1.SelfCare.Model.Packages
{
    public class PortalChangePinRequest
    {        
        public string Service { get; set; }
        public string Pin { get; set; }
    }
}
