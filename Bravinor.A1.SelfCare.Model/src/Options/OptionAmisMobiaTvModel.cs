/*
 * Describes an account's state: activation flag, username, PIN, device limits, the device list and
 * an error code. MaxDevices and NumberOfAddedDevices are integer counts that sit beside the
 * obsolete NumberOfDevices string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Bravinor.A1.SelfCare.Model.Options
{
    public class OptionAmisMobiaTvModel
    {
        /// <summary>
        /// Empties the three string fields; ListOfDevices and ErrorCode stay null until assigned.
        /// </summary>
        public OptionAmisMobiaTvModel()
        {
            Username = string.Empty;
            Pin = string.Empty;
            NumberOfDevices = string.Empty;
        }

        public bool Activated { get; set; }
        public string Username { get; set; }
        public string Pin { get; set; }
        [Obsolete("Use MaxDevices and NumberOfAddedDevicesInstead")]
        public string NumberOfDevices { get; set; }
        public int MaxDevices { get; set; }
        public int NumberOfAddedDevices { get; set; }
        public DateTime ActivationDate { get; set; }
        /// <summary>
        /// Uses the same invariant day.month.year 24-hour pattern as the device model's
        /// LastAccessDateFormat.
        /// </summary>
        [Obsolete("Use ActivationDate instead.")]
        public string ActivationDateFormat => ActivationDate.ToString("dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture);
        public List<OptionAmisMobiaTvDeviceModel> ListOfDevices { get; set; }
        public string ErrorCode { get; set; }
    }
}
