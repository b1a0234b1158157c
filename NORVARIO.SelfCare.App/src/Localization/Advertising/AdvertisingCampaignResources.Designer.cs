namespace NORVARIO.SelfCare.App.Localization.Advertising {
    using System;
    
    public class AdvertisingCampaignResources {
        
        private static string _selectedCulture = "sl";
        private static readonly string[] SupportedCultures = {
            "sl"
        };
        private static readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> Entries = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>()
        {
            {
                "sl",
                new System.Collections.Generic.Dictionary<string, string>()
                {
                    {
                        "AdvertizingCampaignTitle",
                        "sodeluj v nagradni igri!"
                    },
                    {
                        "AdvertisingCampaignText",
                        "v kolikor imaš promocijsko kodo za dodatno ugodnost, jo vnesi spodaj in klikni gumb vnovči."
                    },
                    {
                        "AdvertisingCampaignCode",
                        "promocijska koda"
                    },
                    {
                        "AdvertisingCampaignAccepted",
                        "koda je pravilna. naslednjih šest mesecev, boš imel 50% popust na osnovno mesečno naročnino. ugodnost bo vidna na prvem mesečnem računu."
                    },
                    {
                        "AdvertisingCampaignPromotionCodeNotFound",
                        "vnesena koda ne obstaja. prosimo poskusi ponovno."
                    },
                    {
                        "AdvertisingCampaignConfirm",
                        "vnovči"
                    },
                    {
                        "AdvertisingCampaignNotAvailable",
                        "trenutno ni na voljo nobene posebne ponudbe"
                    }
                }
            }
        };
        
        public static void SetActiveCulture(string culture) {
            if ((string.IsNullOrWhiteSpace(culture) == true)) {
                throw new System.ArgumentNullException("culture");
            }
            if ((System.Linq.Enumerable.Any(SupportedCultures, (o) => (o.Equals(culture, StringComparison.OrdinalIgnoreCase)))
                        == false)) {
                throw new System.ArgumentException(("Unsupported culture (" 
                                + (culture + ")")), "culture");
            }
            _selectedCulture = System.Linq.Enumerable.First(SupportedCultures, o => o.Equals(culture, StringComparison.OrdinalIgnoreCase));
        }
        
        public static string AdvertizingCampaignTitle {
            get {
                return Entries[_selectedCulture]["AdvertizingCampaignTitle"];
            }
        }
        
        public static string AdvertisingCampaignText {
            get {
                return Entries[_selectedCulture]["AdvertisingCampaignText"];
            }
        }
        
        public static string AdvertisingCampaignCode {
            get {
                return Entries[_selectedCulture]["AdvertisingCampaignCode"];
            }
        }
        
        public static string AdvertisingCampaignAccepted {
            get {
                return Entries[_selectedCulture]["AdvertisingCampaignAccepted"];
            }
        }
        
        public static string AdvertisingCampaignPromotionCodeNotFound {
            get {
                return Entries[_selectedCulture]["AdvertisingCampaignPromotionCodeNotFound"];
            }
        }
        
        public static string AdvertisingCampaignConfirm {
            get {
                return Entries[_selectedCulture]["AdvertisingCampaignConfirm"];
            }
        }
        
        public static string AdvertisingCampaignNotAvailable {
            get {
                return Entries[_selectedCulture]["AdvertisingCampaignNotAvailable"];
            }
        }
    }
}
