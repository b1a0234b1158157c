/*
 * Holds a fixed table of package-detail rows and looks one up by its Name key. Each PropertyData
 * row pairs that key with info text, an optional alternative text, where the text is placed, the
 * name of the value it refers to, a custom-handling flag and a priority number.
 * GetPropertyDataByName is the only way in: it scans the private list in order and returns the
 * stored row object itself, not a copy. The table is built once, when the class is first used, and
 * the resource strings are read into it at that moment.
 */
using System.Collections.Generic;
using NORVARIO.SelfCare.App.Localization.Packages;

namespace NORVARIO.SelfCare.App.Helpers
{    
    /// <summary>
    /// Static, so every caller shares one list and the same row objects. A change made to a
    /// returned row is seen by every later lookup of that Name.
    /// </summary>
    public static class PackageDetailsPropertyData
    {
        /// <summary>
        /// Returns the first row whose Name equals propertyName, or null when none does; that
        /// includes a null or unknown name. The comparison is ordinal and case-sensitive, so
        /// "showDailyPrice" finds nothing. When a Name occurs twice, only the earlier row is
        /// reachable: "Show2ndSIM" always yields the Priority 10 row and never the Priority 23 one.
        /// The second of the two identical "ShowTariffFreeDataAndFreeAllowanceEU" rows is likewise
        /// never returned.
        /// </summary>
        public static PropertyData GetPropertyDataByName(string propertyName)
        {
           // List.Find walks the list from the start and stops at the first match, so list order
           // decides which of two rows with the same Name wins. A miss costs one comparison per
           // row.
           return Data.Find(p => p.Name == propertyName);
        }
        
        /// <summary>
        /// Rows are laid out in non-decreasing Priority from 0 up to 100, but lookups ignore
        /// Priority and nothing here sorts by it. Priority values repeat: 10 is shared by
        /// DataFreeAllowanceOther, FreeUnitsOutsideEU and the first 2ndSIM row. Some numbers, such
        /// as 5, 21 and 40 to 97, are never used. As a static field initializer, the list is
        /// created before the first call to GetPropertyDataByName even though it is declared after
        /// it. An exception thrown while building it would surface as a
        /// TypeInitializationException. Resource values are copied into the rows at that point, so
        /// later changes to what the resource properties return are not seen by the stored rows.
        /// </summary>
        private static readonly List<PropertyData> Data =            
            new List<PropertyData>()
            {
                new PropertyData()
                {
                    // Many rows set Name to "Show" followed by their PropertyName, but not all:
                    // ShowMoreInfo points at Description and Show2ndSIM points at SIM2nd. This
                    // first row sets no Priority, so it gets 0, the same as SpecialPrice and
                    // DailyPrice. It is also one of the rows with CustomHandling true. Rows that
                    // omit CustomHandling get false, and ShowTariffFreeMessages sets false
                    // explicitly, which changes nothing.
                    Name = "ShowPackageSelector",
                    InfoText = PackageDetailsPropertyDataResources.PackageSelector,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "PackageSelector",
                    CustomHandling = true
                },
                new PropertyData()
                {
                    Name = "ShowSpecialPrice",
                    InfoText = PackageDetailsPropertyDataResources.SpecialPrice,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "SpecialPrice",
                    Priority = 0
                },
                new PropertyData()
                {
                    Name = "ShowDailyPrice",
                    InfoText = PackageDetailsPropertyDataResources.DailyPrice,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "DailyPrice",
                    Priority = 0
                },
                new PropertyData()
                {
                    Name = "ShowTariffFreeMinutes",
                    InfoText = PackageDetailsPropertyDataResources.TariffFreeMinutes,
                    AlternativeInfoText = PackageDetailsPropertyDataResources.TariffFreeMinutesAlt,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "TariffFreeMinutes",
                    Priority = 1
                },
                new PropertyData()
                {
                    Name = "ShowTariffFreeMessages",
                    InfoText = PackageDetailsPropertyDataResources.TariffFreeMessages,
                    AlternativeInfoText = PackageDetailsPropertyDataResources.TariffFreeMessagesAlt,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "TariffFreeMessages",
                    CustomHandling = false,
                    Priority = 2 
                },
                new PropertyData()
                {
                    Name = "ShowFreeMinutesSMSandMMS",
                    InfoText = PackageDetailsPropertyDataResources.FreeMinutesSMSandMMS,
                    AlternativeInfoText = PackageDetailsPropertyDataResources.FreeMinutesSmSandMmsAlt,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "FreeMinutesSMSandMMS",
                    CustomHandling = true,
                    Priority = 3 
                },
                new PropertyData()
                {
                    Name = "ShowFreeDataBetween00and06",
                    InfoText = PackageDetailsPropertyDataResources.FreeDataBetween00and06,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "FreeDataBetween00and06",
                    Priority = 3 
                },
                new PropertyData()
                {
                    Name = "ShowTariffFreeDataAndFreeAllowanceEU",
                    InfoText = "prenos podatkov v Sloveniji\n* prenos podatkov v EU/EEA gostovanju",
                    AlternativeInfoText = PackageDetailsPropertyDataResources.TariffFreeDataAlt,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "TariffFreeData",
                    Priority = 4
                },
                 new PropertyData()
                {
                    Name = "ShowTariffFreeDataAndFreeAllowanceEU",
                    InfoText = "prenos podatkov v Sloveniji\n* prenos podatkov v EU/EEA gostovanju",
                    AlternativeInfoText = PackageDetailsPropertyDataResources.TariffFreeDataAlt,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "TariffFreeData",
                    Priority = 4
                },
                new PropertyData()
                {
                    Name = "ShowDataFreeAllowanceEU",
                    InfoText = PackageDetailsPropertyDataResources.DataFreeAllowanceEu,
                    AlternativeInfoText = PackageDetailsPropertyDataResources.DataFreeAllowanceEuAlt,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "DataFreeAllowanceEU",
                    Priority = 6
                },
                new PropertyData()
                {
                    Name = "ShowDataFreeAllowanceSelected",
                    InfoText = "prenos podatkov v 38 ostalih državah sveta",
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "DataFreeAllowanceSelected",
                    Priority = 7,
                    CustomHandling = true
                },
                new PropertyData()
                {
                    Name = "ShowTariffFreeDataAndAllowanceEUMerged",
                    InfoText = "prenos podatkov v Sloveniji in EU/EEA gostovanju",
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "TariffFreeData/DataFreeAllowanceEU",
                    CustomHandling = true,
                    Priority = 7
                },
                new PropertyData()
                {
                    Name = "ShowDataTransferSpeed",
                    InfoText = PackageDetailsPropertyDataResources.DataTransferSpeed,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "DataTransferSpeed",
                    CustomHandling = true,
                    Priority = 8
                },
                new PropertyData()
                {
                    Name = "ShowFreeUnitsEU",
                    InfoText = PackageDetailsPropertyDataResources.FreeUnitsEu,
                    AlternativeInfoText = PackageDetailsPropertyDataResources.FreeUnitsEuAlt,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "FreeUnitsEU",
                    Priority = 9
                },
                new PropertyData()
                {
                    Name = "ShowDataFreeAllowanceOther",
                    InfoText = PackageDetailsPropertyDataResources.DataFreeAllowanceOther,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "DataFreeAllowanceOther",
                    Priority = 10
                },
                new PropertyData()
                {
                    Name = "ShowFreeUnitsOutsideEU",
                    InfoText = PackageDetailsPropertyDataResources.FreeUnitsOutsideEu,
                    AlternativeInfoText = PackageDetailsPropertyDataResources.FreeUnitsOutsideEuAlt,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "FreeUnitsOutsideEU",
                    Priority = 10
                },
                new PropertyData()
                {
                    Name = "Show2ndSIM",
                    InfoText = PackageDetailsPropertyDataResources.Sim2nd,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "SIM2nd",
                    Priority = 10
                },
                new PropertyData()
                {
                    Name = "ShowFreeUnitsEUSerbiaMacedonia",
                    InfoText = PackageDetailsPropertyDataResources.FreeUnitsEUSerbiaMacedonia,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "FreeUnitsEUSerbiaMacedonia",
                    Priority = 11
                },
                new PropertyData()
                {
                    Name = "ShowEBillDiscount",
                    InfoText = PackageDetailsPropertyDataResources.EBillDiscount,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "EBillDiscount",
                    Priority = 12
                },
                new PropertyData()
                {
                    Name = "ShowConnectDiscount",
                    InfoText = PackageDetailsPropertyDataResources.ConnectDiscount,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "ConnectDiscount",
                    Priority = 13
                },
                new PropertyData()
                {
                    Name = "ShowBenifitA1Play",
                    InfoText = PackageDetailsPropertyDataResources.BenefitA1Play,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "BenifitA1Play",
                    Priority = 14
                },  
                new PropertyData()
                {
                    Name = "ShowFreeMinutesToEU",
                    InfoText = PackageDetailsPropertyDataResources.FreeMinutesToEu,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "FreeMinutesToEU",
                    Priority = 15
                },
                 new PropertyData()
                {
                    Name = "ShowBenifitA1Now",
                    InfoText = PackageDetailsPropertyDataResources.BenefitA1Now,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "BenifitA1Now",
                    Priority = 16
                },
                 new PropertyData()
                {
                    Name = "ShowDataFullSpeedInInitialPeriod",
                    InfoText = PackageDetailsPropertyDataResources.DataFullSpeedInInitialPeriod,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "DataFullSpeedInInitialPeriod",
                    CustomHandling = true,
                    Priority = 17
                },
                new PropertyData()
                {
                    Name = "ShowDataLte",
                    InfoText = PackageDetailsPropertyDataResources.DataLte,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "DataLte",
                    CustomHandling = true,
                    Priority = 18
                },
                new PropertyData()
                {
                    Name = "ShowDataRoamingLimitedCostInEU",
                    InfoText = PackageDetailsPropertyDataResources.DataRoamingLimitedCostInEU,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "DataRoamingLimitedCostInEU",
                    CustomHandling = true,
                    Priority = 19
                },
                new PropertyData()
                {
                    Name = "ShowCallsOwnNetCallsOtherMobileCallsOwnNet",
                    InfoText = PackageDetailsPropertyDataResources.CallsOwnNetCallsOtherMobileCallsOwnNet,
                    InfoTextPosition = InfoTextPosition.Under,
                    CustomHandling = true,
                    Priority = 20
                },
                new PropertyData()
                {
                    Name = "ShowDataAfterFreeAllowance",
                    InfoText = PackageDetailsPropertyDataResources.DataAfterFreeAllowance,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "DataAfterFreeAllowance",
                    Priority = 22
                },
                new PropertyData()
                {
                    Name = "Show2ndSIM",
                    InfoText = PackageDetailsPropertyDataResources.Sim2nd,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "SIM2nd",
                    Priority = 23
                },
                new PropertyData()
                {
                    Name = "ShowAdditionalSIMInfo",
                    InfoText = PackageDetailsPropertyDataResources.AdditionalSIM,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "AdditionalSIMInfo",
                    Priority = 24
                },
                new PropertyData()
                {
                    Name = "ShowOffice365BusinessEssentialsInfo",
                    InfoText = PackageDetailsPropertyDataResources.Office365BusinessEssentials,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "Office365BusinessEssentialsInfo",
                    Priority = 25
                },
                new PropertyData()
                {
                    Name = "ShowBundlePrice",
                    InfoText = PackageDetailsPropertyDataResources.BundlePrice,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "BundlePrice",
                    Priority = 26
                },
                new PropertyData()
                {
                    Name = "ShowBundleFreeUnits",
                    InfoText = "Zakup enot (NORVARIO SLO min / druga omrežja min / SMS in MMS / MB)\n* Zakup enot v EU/EEA",
                    AlternativeInfoText = "Zakup enot v Sloveniji in EU/EEA (NORVARIO min / druga omrežja min / SMS in MMS / MB)",
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "BundleFreeUnits",
                    Priority = 27
                },
                new PropertyData()
                {
                    Name = "ShowBundleFreeIntUnits",
                    InfoText = PackageDetailsPropertyDataResources.BundleFreeIntUnits,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "BundleFreeIntUnits",
                    Priority = 28
                },
                new PropertyData()
                {
                    Name = "ShowTariffFreeData",
                    InfoText = PackageDetailsPropertyDataResources.TariffFreeDataBundle,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "TariffFreeData",
                    Priority = 29
                },
                new PropertyData()
                {
                    Name = "ShowRegularCalls",
                    InfoText = PackageDetailsPropertyDataResources.RegularCalls,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "RegularCalls",
                    Priority = 29
                },
                new PropertyData()
                {
                    Name = "ShowBundleValidity",
                    InfoText = PackageDetailsPropertyDataResources.BundleValidity,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "BundleValidity",
                    Priority = 30
                },
                new PropertyData()
                {
                    Name = "ShowTariffFreeDataEU",
                    InfoText = PackageDetailsPropertyDataResources.TariffFreeDataEU,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "TariffFreeDataEu",
                    Priority = 30
                },
                new PropertyData()
                {
                    Name = "ShowRegularSmsAndMms",
                    InfoText = PackageDetailsPropertyDataResources.RegularSmsAndMms,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "RegularSmsAndMms",
                    Priority = 31
                },
                new PropertyData()
                {
                    Name = "ShowPriceAfterSmsMms",
                    InfoText = PackageDetailsPropertyDataResources.PriceAfterSmsMms,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "PriceAfterSmsMms",
                    Priority = 31
                },
                new PropertyData()
                {
                    Name = "ShowRegularData",
                    InfoText = PackageDetailsPropertyDataResources.RegularData,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "RegularData",
                    Priority = 32
                },
                new PropertyData()
                {
                    Name = "ShowBundleMinutesMessages",
                    InfoText = PackageDetailsPropertyDataResources.BundleMinutesMessages,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "BundleMinutesMessages",
                    Priority = 32
                },
                new PropertyData()
                {
                    Name = "ShowInternetSpeed",
                    InfoText = PackageDetailsPropertyDataResources.Internet,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "InternetSpeed",
                    CustomHandling = true,
                    Priority = 33
                },
                new PropertyData()
                {
                    Name = "ShowTvSchema",
                    InfoText = PackageDetailsPropertyDataResources.Tv,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "TvSchema",
                    CustomHandling = true,
                    Priority = 34
                },
                new PropertyData()
                {
                    Name = "ShowFixFreeMinutes",
                    InfoText = PackageDetailsPropertyDataResources.FixedLine,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "FixFreeMinutes",
                    CustomHandling = true,
                    Priority = 35
                },
                new PropertyData()
                {
                    Name = "ShowDescription",
                    InfoText = PackageDetailsPropertyDataResources.MoreInfo,
                    InfoTextPosition = InfoTextPosition.Over,
                    PropertyName = "Description",
                    CustomHandling = true,
                    Priority = 36
                },
                new PropertyData()
                {
                    Name = "ShowTariffFreeDataSlo",
                    InfoText = PackageDetailsPropertyDataResources.TariffFreeDataSlo,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "TariffFreeData",
                    Priority = 37
                },
                new PropertyData()
                {
                    Name = "ShowLTEDataTransferSpeed",
                    InfoText = PackageDetailsPropertyDataResources.LteDataTransferSpeed,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "DataTransferSpeed",
                    Priority = 38
                },
                new PropertyData()
                {
                    Name = "ShowMinutesSMSMMS",
                    InfoText = PackageDetailsPropertyDataResources.MinutesSMSMMS,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "MinutesSMSandMMS",
                    Priority = 39
                },
                new PropertyData()
                {
                    Name = "ShowMoreInfo",
                    InfoText = PackageDetailsPropertyDataResources.MoreInfo,
                    InfoTextPosition = InfoTextPosition.Over,
                    PropertyName = "Description",
                    CustomHandling = true,
                    Priority = 98
                },
                new PropertyData()
                {
                    Name = "ShowReferenceDesc",
                    InfoText = PackageDetailsPropertyDataResources.AdditionalInfo,
                    InfoTextPosition = InfoTextPosition.Over,
                    PropertyName = "ReferenceDesc",
                    CustomHandling = true,
                    Priority = 99
                },
                new PropertyData()
                {
                    Name = "ShowEUDisclaimer",
                    InfoText = string.Empty,
                    InfoTextPosition = InfoTextPosition.Under,
                    PropertyName = "EUDisclaimer",
                    CustomHandling = true,
                    Priority = 100
                }
            };
        
    }

    /// <summary>
    /// One table row, made of plain settable properties with no validation. Unset strings stay
    /// null, CustomHandling stays false and Priority stays 0.
    /// </summary>
    public class PropertyData
    {
        /// <summary>
        /// Lookup key, matched exactly by GetPropertyDataByName. It is not unique in the table:
        /// Show2ndSIM and ShowTariffFreeDataAndFreeAllowanceEU each occur twice.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Most rows take this text from PackageDetailsPropertyDataResources.
        /// ShowTariffFreeDataAndFreeAllowanceEU, ShowDataFreeAllowanceSelected,
        /// ShowTariffFreeDataAndAllowanceEUMerged and ShowBundleFreeUnits hold literal text
        /// instead, so they don't go through the resource lookup. Some of these literals embed a
        /// newline followed by "* ", which puts a second line inside one value. ShowEUDisclaimer
        /// holds an empty string rather than null.
        /// </summary>
        public string InfoText { get; set; }
        /// <summary>
        /// Second variant of the text. Only some rows set it, for example TariffFreeMinutes,
        /// TariffFreeMessages, TariffFreeData and BundleFreeUnits, and it is null on the rest, so
        /// any reader has to allow for null.
        /// </summary>
        public string AlternativeInfoText { get; set; }
        /// <summary>
        /// Under on most rows; Over only on ShowDescription, ShowMoreInfo and ShowReferenceDesc.
        /// </summary>
        public InfoTextPosition InfoTextPosition { get; set; }
        /// <summary>
        /// Neither unique nor always a single name. TariffFreeData backs
        /// ShowTariffFreeDataAndFreeAllowanceEU, ShowTariffFreeData and ShowTariffFreeDataSlo.
        /// Description backs ShowDescription and ShowMoreInfo, and DataTransferSpeed backs
        /// ShowDataTransferSpeed and ShowLTEDataTransferSpeed.
        /// ShowTariffFreeDataAndAllowanceEUMerged holds two names joined by "/".
        /// ShowCallsOwnNetCallsOtherMobileCallsOwnNet leaves it null.
        /// </summary>
        public string PropertyName { get; set; }
        /// <summary>
        /// True on rows such as the package selector, InternetSpeed, TvSchema, the Description rows
        /// and EUDisclaimer. This class only stores the flag and never reads it.
        /// </summary>
        public bool CustomHandling { get; set; }
        /// <summary>
        /// Ranges from 0 to 100 in the table, with repeats and gaps, so it can order rows but
        /// cannot identify one: TariffFreeData and RegularCalls both have 29.
        /// </summary>
        public int Priority { get; set; }
    }
}
