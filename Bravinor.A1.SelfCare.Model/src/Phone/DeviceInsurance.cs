/*
 * Holds one insurance policy for a device, keyed by Imei, with its premium, policy number, type,
 * device data and effective and expiration dates.
 */
using System;

namespace Bravinor.A1.SelfCare.Model.Phone {
    public class DeviceInsurance {
        /// <summary>
        /// The only InsuranceType value that this class names as a constant.
        /// </summary>
        public const string LamieInusranceType = "Lamie";
        public string Imei { get; set; }
        public double Premium { get; set; }
        public string PolicyNumber { get; set; }
        public string InsuranceType { get; set; }
        public DateTime EffectiveDate { get; set; }
        public DateTime ExpirationDate { get; set; }

        /// <summary>
        /// The Obsolete attribute is set with error true, so any code that reads or writes
        /// PhoneInfo fails to compile; use DeviceInfo instead.
        /// </summary>
        [Obsolete("Use device info instead", true)]
        public string PhoneInfo { get; set; }

        public string DeviceInfo { get; set; }
        public string DeviceType { get; set; }
    }
}
