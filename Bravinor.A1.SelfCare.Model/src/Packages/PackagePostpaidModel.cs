/*
 * Postpaid package model with data, call, roaming and benefit texts, a few flags and TV schema
 * fields. ValidateZpiz checks a code by length and integer parsing, reporting through its bool
 * result and the message out parameter.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Bravinor.A1.SelfCare.Model.Packages
{
    [System.Serializable]
    public class PackagePostpaidModel : PackageBaseModel
    {
        /// <summary>
        /// Message returned by both failing ValidateZpiz paths.
        /// </summary>
        public const string ZpizErrorMessage = "Številka ZPIZ je neustrezna.";

        public string DataTransferSpeed { get; set; }
        public string DataAfterFreeAllowance { get; set; }
        public string DataFreeAllowanceEU { get; set; }
        public string CallsFix { get; set; }
        public string CallsOtherMobile { get; set; }
        public string CallsOwnNet { get; set; }
        public string PriceAfterSmsMms { get; set; }

        ///<summary>no longer used</summary>
        [Obsolete("no longer used")]
        public bool DataFullSpeedInInitialPeriod { get; set; }
        public bool DataLte { get; set; }
        /// <summary>
        /// no longer used
        /// </summary>
        [Obsolete("no longer used")]
        public bool DataRoamingLimitedCostInEU { get; set; }
        public string FreeUnitsEUSerbiaMacedonia { get; set; }
        public string FreeMinutesSMSandMMS { get; set; }
        public string FreeUnitsEU { get; set; }
        public string FreeUnitsOutsideEU { get; set; }
        public string FreeMinutesToEU { get; set; }
        public string FreeOnlyMinutesToEU { get; set; }
        public string SIM2nd { get; set; }
        public string BenifitA1Now { get; set; }
        /// <summary>
        /// The bool form is obsolete; the string AdditionalSIMInfo sits beside it, as
        /// Office365BusinessEssentialsInfo does for the next flag.
        /// </summary>
        [Obsolete("old type of property")]
        public bool AdditionalSIM { get; set; }

        public string AdditionalSIMInfo { get; set; }

        [Obsolete("old type of property")]
        public bool Office365BusinessEssentials { get; set; }
        public string Office365BusinessEssentialsInfo { get; set; }
        public bool RequiresZpiz { get; set; }
        public string CodeZpiz { get; set; }
        public string DailyPrice { get; set; }
        public bool FreeDataBetween00and06 { get; set; }
        public string DataFreeAllowanceOther { get; set; }
        public string MinutesSMSandMMS { get; set; }
        public string DataFreeAllowanceSelected { get; set; }
        public string ForeignCountriesSelected { get; set; }
        public string EBillDiscount { get; set; }
        public string ConnectDiscount { get; set; }
        public string BenifitA1Play { get; set; }
        public bool LocationCheckEnabled { get; set; }
        public string TvSchema { get; set; }
        public string TvSchemaURL { get; set; }
        /// <summary>
        /// An int here, while PackagePostpaidLineUsernameModel declares it as string.
        /// </summary>
        public int TvSchemaNumPrograms { get; set; }
        public string IncludedHighestDataSpeed { get; set; }
        public bool Ready5G { get; set; }
        public string ContentFreeUse { get; set; }

        /// <summary>
        /// Checks only its argument, not the model's CodeZpiz; message stays empty on success.
        /// </summary>
        public bool ValidateZpiz(string codeZpiz, out string message)
        {
            message = string.Empty;

            // A null, empty or wrong-length code fails here, e.g. "12345678" with eight
            // characters.
            if (string.IsNullOrEmpty(codeZpiz) || codeZpiz.Length != 9)
            {
                message = ZpizErrorMessage;
                return false;
            }

            int parsedValue;
            // Nine numeric characters always fit in int, since 999999999 is below int.MaxValue, so
            // this fails only on non-numeric text such as "12345678a".
            if (!int.TryParse(codeZpiz, out parsedValue))
            {
                message = ZpizErrorMessage;
                return false;
            }
            // E.g. "123456789" reaches here and returns true with an empty message.
            return true;
        }
    }
}
