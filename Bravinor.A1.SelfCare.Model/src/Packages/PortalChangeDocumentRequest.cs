/*
 * Extends the PIN change request with an Eid value.
 */
using System.ComponentModel.DataAnnotations;

namespace Bravinor.A1.SelfCare.Model.Packages
{
    public class PortalChangeDocumentRequest : PortalChangePinRequest
    {
        public string Eid { get; set; }
    }
}
