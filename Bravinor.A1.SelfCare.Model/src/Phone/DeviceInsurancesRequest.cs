/*
 * Request that names a subscriber by Msisdn, Ben and Ban, with two error codes.
 */
using System.ComponentModel.DataAnnotations;

namespace Bravinor.A1.SelfCare.Model.Phone {
    public class DeviceInsurancesRequest {
        public const string NotEmptyError = "notempty_error";
        public const string ForbidenForPublicAdministration = "ForbidenForPublicAdministration";

        public string Msisdn { get; set; }

        public string Ben { get; set; }

        public string Ban { get; set; }

        /// <summary>
        /// Logs the three identifiers only, since the class declares no base request.
        /// </summary>
        public override string ToString() {
            return $"Msisdn: {Msisdn}, Ban: {Ban}, Ben: {Ben}";
        }
    }
}
