/*
 * Fusion check request that adds first name, last name and VAT to the inherited service fields.
 */
using Bravinor.A1.SelfCare.Model.Common;
using System;

namespace Bravinor.A1.SelfCare.Model.Bob
{
    public class BobFusionRequest : RequestBaseService
    {
        public String FirstName { get; set; }
        public String LastName { get; set; }
        public String Vat { get; set; }

        public override string ToString()
        {
            // Includes the inherited Service and ServiceType in the log text.
            return string.Format("FirstName:{0}, LastName:{1}, VAT:{2}, Service:{3}, ServiceType{4} ", FirstName, LastName, Vat, Service, ServiceType);
        }
    }
}
