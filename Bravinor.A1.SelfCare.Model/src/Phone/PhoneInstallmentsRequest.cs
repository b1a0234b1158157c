/*
 * Request for a service's instalment data, naming Service, ServiceType, Ban and Ben, with two
 * error codes.
 */
using System.ComponentModel.DataAnnotations;

namespace Bravinor.A1.SelfCare.Model.Phone {
    public class PhoneInstallmentsRequest {
        public const string NotEmptyError = "notempty_error";
        public const string ForbidenForPublicAdministration = "ForbidenForPublicAdministration";

        public string Service { get; set; }

        public SubscriberServiceType ServiceType { get; set; }

        public string Ban { get; set; }

        public string Ben { get; set; }

        /// <summary>
        /// Logs only Service and ServiceType; Ban and Ben are left out.
        /// </summary>
        public override string ToString() {
            return $"Service: {Service}, ServiceType: {ServiceType}";
        }
    }
}
