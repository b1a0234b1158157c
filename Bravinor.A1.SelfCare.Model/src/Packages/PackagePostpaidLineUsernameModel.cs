/*
 * Package model with monthly fees, internet speeds per access type, TV and fixed-line fees for
 * active and dropped states, content texts, points and flags. Most values are strings;
 * PackagePoints and InternetFreeMailBoxes are ints.
 */
using System;
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Packages
{
    [System.Serializable]
    public class PackagePostpaidLineUsernameModel : PackageBaseModel
    {
        public string MonthlyFeeActual { get; set; }
        public string MonthlyFeeComment { get; set; }
        public string MonthlyFee { get; set; }

        public string InternetSpeedActual { get; set; }
        public string InternetSpeedFtth { get; set; }
        public string InternetSpeedDsl { get; set; }
        public string InternetSpeed { get; set; }
        public bool TvDropActive { get; set; }
        public string TvFeeActivated { get; set; }
        public string TvFeeDropped { get; set; }
        public string TvSchema { get; set; }
        public bool FixDropActive { get; set; }
        public string FixFeeActivated { get; set; }
        public string FixFeeDropped { get; set; }
        public string FixFreeMinutes { get; set; }
        public string ShortDesc { get; set; }
        /// <summary>
        /// A string here, while PackagePostpaidModel declares RequiresZpiz as bool.
        /// </summary>
        public string RequiresZpiz { get; set; }
        public string InternetWifiModem { get; set; }
        public int InternetFreeMailBoxes { get; set; }
        public string TvMobia { get; set; }
        public string TvAdditionalOptions { get; set; }
        /// <summary>
        /// A string here, while PackagePostpaidModel declares TvSchemaNumPrograms as int.
        /// </summary>
        public string TvSchemaNumPrograms { get; set; }
        public string TvSchemaSize { get; set; }
        public string TvSchemaSizeClass { get; set; }
        public string TvSchemaURL { get; set; }
        public string FixNumberPortability { get; set; }
        public string AdditionalSIMs { get; set; }
        public string Office365Kiosk { get; set; }
        public string TvDisclaimer { get; set; }
        public string FixDisclaimer { get; set; }

        public int PackagePoints { get; set; }
        public bool IsDataOnly { get; set; }
        public bool IsTvOnly { get; set; }
        /// <summary>
        /// CanDropTv and CanDropTelephony default to true; the other bool flags default to false.
        /// </summary>
        public bool CanDropTv { get; set; } = true;
        public bool CanDropTelephony { get; set; } = true;
        /// <summary>
        /// Null until assigned.
        /// </summary>
        public List<string> TvChannelsResetTo { get; set; }
        public bool HasInternetSpeedOptions { get; set; }
    }
}
