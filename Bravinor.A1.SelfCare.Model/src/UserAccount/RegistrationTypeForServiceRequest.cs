/*
 * Asks which registration verification channel applies to a service of the given
 * SubscriberServiceType, on top of the RequestBase fields.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class RegistrationTypeForServiceRequest : RequestBase
    {
        public const string ServiceNotFound = "ServiceNotFound";

        /// <summary>
        /// The Obsolete attribute makes the compiler warn wherever Msisdn is used. Service is the
        /// field to set instead.
        /// </summary>
        [System.Obsolete("Use service instead")]
        public string Msisdn { get; set; }

        public string Service { get; set; }

        public SubscriberServiceType ServiceType { get; set; }

        public override string ToString()
        {
            // Logs only Service and ServiceType. It does not call base.ToString() and does not
            // include Msisdn.
            return string.Format("Service: {0}, ServiceType; {1}", this.Service, this.ServiceType);
        }
    }
}
