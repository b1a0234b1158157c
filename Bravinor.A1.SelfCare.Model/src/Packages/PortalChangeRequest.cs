/*
 * Request naming a target Id, with the shared RequestBase fields.
 */
using System.ComponentModel.DataAnnotations;

namespace Bravinor.A1.SelfCare.Model.Packages
{
    public class PortalChangeRequest : RequestBase
    {
        public string Id { get; set; }
    }
}
