/*
 * Describes one device on an account: type, name, UuId and two timestamps, plus an obsolete
 * formatted copy of one of them.
 */
using System;
using System.Globalization;

namespace Bravinor.A1.SelfCare.Model.Options
{
    public class OptionAmisMobiaTvDeviceModel
    {
        /// <summary>
        /// Starts the three strings empty rather than null, so readers of a new instance never get
        /// null for them.
        /// </summary>
        public OptionAmisMobiaTvDeviceModel()
        {
            Type = string.Empty;
            Name = string.Empty;
            UuId = string.Empty;
        }

        public string Type { get; set; }
        public string Name { get; set; }
        public string UuId { get; set; }
        [Obsolete("Use LastModifiedDate instead.")]
        public DateTime LastAccessDate { get; set; }
        public DateTime LastModifiedDate { get; set; }

        /// <summary>
        /// Formats LastAccessDate as day.month.year with 24-hour hours:minutes:seconds using the
        /// invariant culture, so the text is the same whatever culture the process runs under.
        /// </summary>
        [Obsolete("Use LastAccessDate instead.")]
        public string LastAccessDateFormat => LastAccessDate.ToString("dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture);
    }
}
