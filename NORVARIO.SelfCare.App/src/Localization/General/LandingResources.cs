using System;
using System.Linq;
using System.Collections.Generic;

namespace NORVARIO.SelfCare.App.Localization.General
{
    /// <summary>
    /// Static holder for the landing and account-overview texts. Every property reads the entry for
    /// the active culture from Entries, keyed by its own name through nameof. Renaming a property
    /// therefore also renames its key, and the two stay in step.
    /// </summary>
    public class LandingResources
    {
        /// <summary>
        /// The culture key used for every lookup. It is shared by the whole app because it is
        /// static. Its initial value must be a key of Entries, or the first property read throws
        /// KeyNotFoundException.
        /// </summary>
        private static string _selectedCulture = "sl";
        /// <summary>
        /// The only values SetActiveCulture accepts. Each value listed here needs a matching
        /// top-level key in Entries, with a complete set of texts under it.
        /// </summary>
        private static readonly string[] SupportedCultures = new[] { "sl" };
        /// <summary>
        /// Set new culture language for this ressource.
        /// </summary>
        /// <param name="culture">culture language, which needs to be supported (SupportedCultures).</param>
        /// <exception cref="ArgumentException">If the culture passed isn't supported an exception will be thrown.</exception>
        public static void SetActiveCulture(string culture)
        {
            // Null, empty and whitespace-only input are all rejected here with
            // ArgumentNullException, before the support check runs. A caller catching only
            // ArgumentException still catches this, because ArgumentNullException derives from it.
            if (string.IsNullOrWhiteSpace(culture))
                throw new ArgumentNullException(nameof(culture));
            
            // Check support
            if (!SupportedCultures.Any(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase)))
            {
                // An unsupported culture is rejected here, so the previously active culture stays
                // in effect.
                throw new ArgumentException($"Unsupported culture ({culture})", nameof(culture));
            }
            
            // The value is stored as listed in SupportedCultures. The support check above ignores
            // case, but the later Entries lookups use the dictionary's default comparison.
            _selectedCulture = SupportedCultures.First(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase)); 
        }
        /// <summary>
        /// The info box text and its link text are separate entries, so the screen can show the
        /// link text as its own tappable part.
        /// </summary>
        public static string InfoBoxText => Entries[_selectedCulture][nameof(InfoBoxText)];
        public static string InfoBoxLink => Entries[_selectedCulture][nameof(InfoBoxLink)];
        /// <summary>
        /// Same text-and-link pairing as above, for the invitation variant of the info box.
        /// </summary>
        public static string TribeInvitationInfoBoxText => Entries[_selectedCulture][nameof(TribeInvitationInfoBoxText)];
        public static string TribeInvitationInfoBoxLink => Entries[_selectedCulture][nameof(TribeInvitationInfoBoxLink)];
        /// <summary>
        /// poraba
        /// </summary>
        public static string Usage => Entries[_selectedCulture][nameof(Usage)];
        /// <summary>
        /// obračunsko obdobje
        /// </summary>
        public static string BillingPeriod => Entries[_selectedCulture][nameof(BillingPeriod)];
        /// <summary>
        /// znesek trenutne porabe
        /// </summary>
        public static string CurrentUsageAmount => Entries[_selectedCulture][nameof(CurrentUsageAmount)];
        /// <summary>
        /// mobilna plačila
        /// </summary>
        public static string MobilePayments => Entries[_selectedCulture][nameof(MobilePayments)];
        /// <summary>
        /// trenutna poraba
        /// </summary>
        public static string MobilePaymentsUsage => Entries[_selectedCulture][nameof(MobilePaymentsUsage)];
        /// <summary>
        /// naročniško razmerje
        /// </summary>
        public static string MyContract => Entries[_selectedCulture][nameof(MyContract)];
        /// <summary>
        /// se izteče tvoja vezava
        /// </summary>
        public static string Label_BindingExpiration => Entries[_selectedCulture][nameof(Label_BindingExpiration)];
        /// <summary>
        /// moj paket
        /// </summary>
        public static string MyPackage => Entries[_selectedCulture][nameof(MyPackage)];
        /// <summary>
        /// internet
        /// </summary>
        public static string Internet => Entries[_selectedCulture][nameof(Internet)];
        /// <summary>
        /// preveri pogodbeno hitrost širokopasovnega priključka >
        /// </summary>
        public static string BroadbandLink => Entries[_selectedCulture][nameof(BroadbandLink)];
        /// <summary>
        /// trenutno izklopljeno
        /// </summary>
        public static string Label_Deactivated => Entries[_selectedCulture][nameof(Label_Deactivated)];
        /// <summary>
        /// izbrana programska shema
        /// </summary>
        public static string Label_TvSchema => Entries[_selectedCulture][nameof(Label_TvSchema)];
        /// <summary>
        /// fiksna telefonija
        /// </summary>
        public static string Label_Fix => Entries[_selectedCulture][nameof(Label_Fix)];
        /// <summary>
        /// stanje na računu
        /// </summary>
        public static string Label_PrepaidAccountBalance => Entries[_selectedCulture][nameof(Label_PrepaidAccountBalance)];
        /// <summary>
        /// moje razmerje
        /// </summary>
        public static string MyRelationship => Entries[_selectedCulture][nameof(MyRelationship)];
        /// <summary>
        /// aktiviraj
        /// </summary>
        public static string Label_Activate => Entries[_selectedCulture][nameof(Label_Activate)];
        /// <summary>
        /// veljavnost računa
        /// </summary>
        public static string Label_AccountExpiry => Entries[_selectedCulture][nameof(Label_AccountExpiry)];
        /// <summary>
        /// že plačano
        /// </summary>
        public static string Label_AlreadyPaid => Entries[_selectedCulture][nameof(Label_AlreadyPaid)];
        /// <summary>
        /// lahko kupiš novo napravo
        /// </summary>
        public static string Label_CanBuyNewDevice => Entries[_selectedCulture][nameof(Label_CanBuyNewDevice)];
        /// <summary>
        /// aktivna uporaba do
        /// </summary>
        public static string Label_PrepaidActiveUsageDate => Entries[_selectedCulture][nameof(Label_PrepaidActiveUsageDate)];
        /// <summary>
        /// št. brezplačnih SMSov
        /// </summary>
        public static string Label_PrepaidFreeSms => Entries[_selectedCulture][nameof(Label_PrepaidFreeSms)];
        /// <summary>
        /// za plačilo
        /// </summary>
        public static string Label_ToPay => Entries[_selectedCulture][nameof(Label_ToPay)];
        /// <summary>
        /// Explains the date shown under Label_PrepaidActiveUsageDate. The text states a 90-day
        /// extension for each top-up.
        /// </summary>
        public static string PrepaidActiveUsageDateDescription => Entries[_selectedCulture][nameof(PrepaidActiveUsageDateDescription)];
        /// <summary>
        /// Explains the date shown under Label_AccountExpiry. The text states a 180-day extension
        /// for each top-up.
        /// </summary>
        public static string PrepaidAccountExpiryDescription => Entries[_selectedCulture][nameof(PrepaidAccountExpiryDescription)];
        /// <summary>
        /// nova naprava
        /// </summary>
        public static string NewDevice => Entries[_selectedCulture][nameof(NewDevice)];
        /// <summary>
        /// prejšnja naprava
        /// </summary>
        public static string OldDevice => Entries[_selectedCulture][nameof(OldDevice)];
        /// <summary>
        /// tvoje zadovoljstvo nam je pomembno
        /// </summary>
        public static string TnpsHeader => Entries[_selectedCulture][nameof(TnpsHeader)];
        /// <summary>
        /// prosimo te, da odgovoriš na kratka vprašanja in nam s tem pomagaš izboljšati uporabniško izkušnjo.
        /// </summary>
        public static string TnpsDialog => Entries[_selectedCulture][nameof(TnpsDialog)];
        /// <summary>
        /// želim sodelovati
        /// </summary>
        public static string ParticipationWishButton => Entries[_selectedCulture][nameof(ParticipationWishButton)];
        /// <summary>
        /// varstvo osebnih podatkov
        /// </summary>
        public static string GdprHeader => Entries[_selectedCulture][nameof(GdprHeader)];
        /// <summary>
        /// oglej si nastavitve zasebnosti in jih prilagodi svojim željam.
        /// </summary>
        public static string GdprDialog => Entries[_selectedCulture][nameof(GdprDialog)];
        /// <summary>
        /// naprej
        /// </summary>
        public static string ManageNotificationsButton => Entries[_selectedCulture][nameof(ManageNotificationsButton)];
        /// <summary>
        /// ni podatkov
        /// </summary>
        public static string Message_NoData => Entries[_selectedCulture][nameof(Message_NoData)];
        /// <summary>
        /// ni podatkov o naročniškem razmerju
        /// </summary>
        public static string NoContractData => Entries[_selectedCulture][nameof(NoContractData)];
        /// <summary>
        /// . v mesecu
        /// </summary>
        public static string BillingCyclePostfix => Entries[_selectedCulture][nameof(BillingCyclePostfix)];
        /// <summary>
        /// ni podatkov o paketu
        /// </summary>
        public static string Message_NoPackageData => Entries[_selectedCulture][nameof(Message_NoPackageData)];
        /// <summary>
        /// tvoj IP
        /// </summary>
        public static string YourIp => Entries[_selectedCulture][nameof(YourIp)];
        /// <summary>
        /// ni vezave
        /// </summary>
        public static string NoBinding => Entries[_selectedCulture][nameof(NoBinding)];
        /// <summary>
        /// novo napravo si lahko kupiš že danes, doplačilo ni potrebno.
        /// </summary>
        public static string NoBindingNewDevice => Entries[_selectedCulture][nameof(NoBindingNewDevice)];
        /// <summary>
        /// lahko kupiš novo napravo
        /// </summary>
        public static string Label_MyDeviceBindingExpiration => Entries[_selectedCulture][nameof(Label_MyDeviceBindingExpiration)];
        /// <summary>
        /// ni podatkov o porabi
        /// </summary>
        public static string Message_NoUsageData => Entries[_selectedCulture][nameof(Message_NoUsageData)];
        /// <summary>
        /// ni podatkov o obračunskem obdobju
        /// </summary>
        public static string Message_NoBillingPeriodData => Entries[_selectedCulture][nameof(Message_NoBillingPeriodData)];
        /// <summary>
        /// med podatki, ki jih potrebujemo, da zagotovimo nemoteno delovanje vseh tvojih storitev, manjkajo nekateri tvoji osebni podatki.
        /// </summary>
        public static string MissingPlaceOfBirth => Entries[_selectedCulture][nameof(MissingPlaceOfBirth)];
        /// <summary>
        /// Follows MissingPlaceOfBirth as its call-to-action line. The "jih" in this text refers
        /// back to the data named in that message.
        /// </summary>
        public static string EnterPlaceOfBirth => Entries[_selectedCulture][nameof(EnterPlaceOfBirth)];
        /// <summary>
        /// tvoj elektronski naslov še ni potrjen.
        /// prosim potrdi tvoj elektronski naslov.
        /// </summary>
        public static string EmailNotVerified => Entries[_selectedCulture][nameof(EmailNotVerified)];
        /// <summary>
        /// obrok
        /// </summary>
        public static string Installment => Entries[_selectedCulture][nameof(Installment)];
        /// <summary>
        /// obroka
        /// </summary>
        public static string InstallmentsDouble => Entries[_selectedCulture][nameof(InstallmentsDouble)];
        /// <summary>
        /// obrokov
        /// </summary>
        public static string InstallmentsPlural => Entries[_selectedCulture][nameof(InstallmentsPlural)];
        /// <summary>
        /// obroki
        /// </summary>
        public static string InstallmentsTripleQuadruple => Entries[_selectedCulture][nameof(InstallmentsTripleQuadruple)];
        /// <summary>
        /// soglasja za obdelavo osebnih podatkov so uspešno shranjena!
        /// </summary>
        public static string GdprQuickSaveSuccess => Entries[_selectedCulture][nameof(GdprQuickSaveSuccess)];
        /// <summary>
        /// prišlo je do napake pri shranjevanju soglasij za obdelavo osebnih podatkov!
        /// </summary>
        public static string GdprQuickSaveError => Entries[_selectedCulture][nameof(GdprQuickSaveError)];
        /// <summary>
        /// moj telefon in SIM
        /// </summary>
        public static string MyDevice => Entries[_selectedCulture][nameof(MyDevice)];
        /// <summary>
        /// povezane storitve "združi in prihrani":
        /// </summary>
        public static string CombineAndSaveLabel => Entries[_selectedCulture][nameof(CombineAndSaveLabel)];
        /// <summary>
        /// vklopi e-račun ter prejmi 2 € popusta na naslednjem mesečnem računu!
        /// </summary>
        public static string EbillInfoBoxText => Entries[_selectedCulture][nameof(EbillInfoBoxText)];
        /// <summary>
        /// vklopi
        /// </summary>
        public static string EbillInfoBoxLink => Entries[_selectedCulture][nameof(EbillInfoBoxLink)];
        /// <summary>
        /// vklopi e-račun ter prejmi 2 € popusta na naslednjem mesečnem računu!
        /// </summary>
        public static string EbillDiscountInactive => Entries[_selectedCulture][nameof(EbillDiscountInactive)];
        /// <summary>
        /// vklopi e-račun in nam pomagaj pri ohranjanju okolja.
        /// </summary>
        public static string EbillDiscountInactiveKombo => Entries[_selectedCulture][nameof(EbillDiscountInactiveKombo)];
        /// <summary>
        /// prihranek pri mesečnem računu
        /// </summary>
        public static string EbillDiscountActive => Entries[_selectedCulture][nameof(EbillDiscountActive)];
        /// <summary>
        /// e-račun
        /// </summary>
        public static string EbillDiscountTitle => Entries[_selectedCulture][nameof(EbillDiscountTitle)];
        /// <summary>
        /// 1 €
        /// </summary>
        public static string EbillDiscountValue => Entries[_selectedCulture][nameof(EbillDiscountValue)];
        /// <summary>
        /// NORVARIO Connect
        /// </summary>
        public static string A1ConnectTitle => Entries[_selectedCulture][nameof(A1ConnectTitle)];
        /// <summary>
        /// napaka/ni podatkov
        /// </summary>
        public static string GroupDiscountError => Entries[_selectedCulture][nameof(GroupDiscountError)];
        /// <summary>
        /// Zaradi združitve mobilnih in fiksnih storitev na enem računu, imate aktiven popust {0} EUR na mesečni račun.
        /// </summary>
        public static string GroupDiscountDescFix => Entries[_selectedCulture][nameof(GroupDiscountDescFix)];
        /// <summary>
        /// Zaradi združitve mobilnih storitev in paketa NORVARIO Domači net na enem računu, imate aktiven popust {0} EUR na mesečni račun.
        /// </summary>
        public static string GroupDiscountDescFms => Entries[_selectedCulture][nameof(GroupDiscountDescFms)];
        /// <summary>
        /// Four grammatical forms of "connected service", picked by count in the Slovenian way. For
        /// example: 1 povezana storitev, 2 povezani storitvi, 3 or 4 povezane storitve, 5 or more
        /// povezanih storitev. The Installment entries follow the same scheme: 1 obrok, 2 obroka, 3
        /// obroki, 5 obrokov.
        /// </summary>
        public static string ConnectedServicesSingle => Entries[_selectedCulture][nameof(ConnectedServicesSingle)];
        public static string ConnectedServicesDouble => Entries[_selectedCulture][nameof(ConnectedServicesDouble)];
        public static string ConnectedServicesFew => Entries[_selectedCulture][nameof(ConnectedServicesFew)];
        public static string ConnectedServicesMultiple => Entries[_selectedCulture][nameof(ConnectedServicesMultiple)];
        /// <summary>
        /// Group labels for the connected services. Fix, Msisdn and Fms match the two
        /// GroupDiscountDesc variants above.
        /// </summary>
        public static string A1ConnectFixServices => Entries[_selectedCulture][nameof(A1ConnectFixServices)];
        public static string A1ConnectMsisdnServices => Entries[_selectedCulture][nameof(A1ConnectMsisdnServices)];
        public static string A1ConnectFmsServices => Entries[_selectedCulture][nameof(A1ConnectFmsServices)];
        /// <summary>
        /// Labels ending in a colon are meant to be followed by a value on the same line.
        /// </summary>
        public static string BenefitsLabel => Entries[_selectedCulture][nameof(BenefitsLabel)];
        public static string UnlimitedDataLabel => Entries[_selectedCulture][nameof(UnlimitedDataLabel)];
        /// <summary>
        /// This text includes a phone number. Changing the number only needs this entry, since no
        /// code reads it.
        /// </summary>
        public static string ZppDftInfoboxText => Entries[_selectedCulture][nameof(ZppDftInfoboxText)];
        /// <summary>
        /// Culture code, then property name, then display text. Each culture needs an entry for
        /// every property above, or reading that property throws KeyNotFoundException. A duplicate
        /// key makes the collection initializer throw when the type initializes, so every property
        /// fails. Entries holding {0} are format strings; callers fill them with string.Format. A
        /// literal brace in them must be doubled.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>
        {
            {
                "sl", new Dictionary<string, string>
                {
                    { nameof(InfoBoxText), @"Poveži se s tremi frendi in celotnemu gengu znižaj mesečno naročnino za 6 EUR na mesec." },
                    { nameof(InfoBoxLink), @"Gengi" },
                    { nameof(TribeInvitationInfoBoxText), @"Frendi so te povabili v svoj Orto Epski geng, kjer skupaj lahko prihranite pri mesečnem računu." },
                    { nameof(TribeInvitationInfoBoxLink), @"Pridruži se" },
                    { nameof(Usage), @"poraba" },
                    { nameof(BillingPeriod), @"obračunsko obdobje" },
                    { nameof(CurrentUsageAmount), @"znesek trenutne porabe" },
                    { nameof(MobilePayments), @"mobilna plačila" },
                    { nameof(MobilePaymentsUsage), @"trenutna poraba" },
                    { nameof(MyContract), @"naročniško razmerje" },
                    { nameof(Label_BindingExpiration), @"se izteče tvoja vezava" },
                    { nameof(MyPackage), @"moj paket" },
                    { nameof(Internet), @"internet" },
                    { nameof(BroadbandLink), @"preveri pogodbeno hitrost širokopasovnega priključka >" },
                    { nameof(Label_Deactivated), @"trenutno izklopljeno" },
                    { nameof(Label_TvSchema), @"izbrana programska shema" },
                    { nameof(Label_Activate), @"aktiviraj" },
                    { nameof(Label_Fix), @"fiksna telefonija" },
                    { nameof(Label_PrepaidAccountBalance), "stanje na računu" },
                    { nameof(MyRelationship), @"moje razmerje" },
                    { nameof(Label_AccountExpiry), @"veljavnost računa" },
                    { nameof(Label_AlreadyPaid), @"že plačano" },
                    { nameof(Label_CanBuyNewDevice), @"lahko kupiš novo napravo" },
                    { nameof(Label_PrepaidActiveUsageDate), @"aktivna uporaba do" },
                    { nameof(Label_PrepaidFreeSms), @"št. brezplačnih SMSov" },
                    { nameof(Label_ToPay), @"za plačilo" },
                    { nameof(EmailNotVerified), "tvoj elektronski naslov še ni potrjen.\nprosim potrdi tvoj elektronski naslov." },
                    { nameof(MissingPlaceOfBirth), "med podatki, ki jih potrebujemo, da zagotovimo nemoteno delovanje vseh tvojih storitev, manjkajo nekateri tvoji osebni podatki." },
                    { nameof(EnterPlaceOfBirth), "prosim te, da jih izpolniš" },
                    { nameof(TnpsDialog), @"prosimo te, da odgovoriš na kratka vprašanja in nam s tem pomagaš izboljšati uporabniško izkušnjo." },
                    { nameof(PrepaidActiveUsageDateDescription), @"aktivna uporaba pomeni, da lahko do tega datuma normalno uporabljaš vse storitve – odhodni in dohodni klici, SMS sporočila ali prenos podatkov. aktivna uporaba se podaljša za 90 dni z vsakim polnjenjem računa." },
                    { nameof(PrepaidAccountExpiryDescription), @"veljavnost računa pomeni, da lahko do tega datuma prejemaš dohodne klice, po tem datumu pa bo kartica SIM prenehala delovati. veljavnost računa se podaljša za 180 dni z vsakim polnjenjem računa." },
                    { nameof(NewDevice), @"nova naprava" },
                    { nameof(OldDevice), @"prejšnja naprava" },
                    { nameof(TnpsHeader), @"tvoje zadovoljstvo nam je pomembno" },
                    { nameof(ParticipationWishButton), @"želim sodelovati" },
                    { nameof(GdprHeader), @"varstvo osebnih podatkov" },
                    { nameof(GdprDialog), @"oglej si nastavitve zasebnosti in jih prilagodi svojim željam." },
                    { nameof(ManageNotificationsButton), @"naprej" },
                    { nameof(Message_NoData), @"ni podatkov" },
                    { nameof(NoContractData), @"ni podatkov o naročniškem razmerju" },
                    { nameof(BillingCyclePostfix), @". v mesecu" },
                    { nameof(Message_NoPackageData), @"ni podatkov o paketu" },
                    { nameof(YourIp), @"tvoj IP" },
                    { nameof(NoBinding), @"ni vezave" },
                    { nameof(NoBindingNewDevice), @"novo napravo si lahko kupiš že danes, doplačilo ni potrebno." },
                    { nameof(Label_MyDeviceBindingExpiration), @"lahko kupiš novo napravo" },
                    { nameof(Message_NoBillingPeriodData), @"ni podatkov o obračunskem obdobju" },
                    { nameof(Message_NoUsageData), @"ni podatkov o porabi" },
                    { nameof(Installment), "obrok" },
                    { nameof(InstallmentsDouble), @"obroka" },
                    { nameof(InstallmentsPlural), @"obrokov" },
                    { nameof(InstallmentsTripleQuadruple), @"obroki" },
                    { nameof(GdprQuickSaveSuccess), @"soglasja za obdelavo osebnih podatkov so uspešno shranjena!" },
                    { nameof(GdprQuickSaveError), @"prišlo je do napake pri shranjevanju soglasij za obdelavo osebnih podatkov!" },
                    { nameof(MyDevice), @"moj telefon in SIM" },
                    { nameof(CombineAndSaveLabel), @"povezane storitve ""združi in prihrani"":" },
                    { nameof(EbillInfoBoxText), @"vklopi e-račun ter prejmi 2 € popusta na naslednjem mesečnem računu!" },
                    { nameof(EbillInfoBoxLink), @"vklopi" },
                    { nameof(EbillDiscountInactive), @"vklopi e-račun ter prejmi 2 € popusta na naslednjem mesečnem računu!" },
                    { nameof(EbillDiscountInactiveKombo), @"vklopi e-račun in nam pomagaj pri ohranjanju okolja." },
                    { nameof(EbillDiscountActive), @"prihranek pri mesečnem računu" },
                    { nameof(EbillDiscountTitle), @"e-račun" },
                    { nameof(EbillDiscountValue), @"1 €" },
                    { nameof(A1ConnectTitle), @"NORVARIO Connect" },
                    { nameof(GroupDiscountError), @"napaka/ni podatkov" },
                    { nameof(GroupDiscountDescFix), @"Zaradi združitve mobilnih in fiksnih storitev na enem računu, imate aktiven popust {0} EUR na mesečni račun." },
                    { nameof(GroupDiscountDescFms), @"Zaradi združitve mobilnih storitev in paketa NORVARIO Domači net na enem računu, imate aktiven popust {0} EUR na mesečni račun." },
                    { nameof(ConnectedServicesSingle), "povezana storitev" },
                    { nameof(ConnectedServicesDouble), @"povezani storitvi" },
                    { nameof(ConnectedServicesFew), @"povezane storitve" },
                    { nameof(ConnectedServicesMultiple), @"povezanih storitev" },
                    { nameof(A1ConnectFixServices), @"fiksne storitve" },
                    { nameof(A1ConnectMsisdnServices), @"mobilne storitve" },
                    { nameof(A1ConnectFmsServices), @"NORVARIO domači net" },
                    { nameof(BenefitsLabel), @"dodatne ugodnosti:" },
                    { nameof(UnlimitedDataLabel), @"neomejen prenos podatkov:" },
                    { nameof(ZppDftInfoboxText), "za zagotovitev nadaljnje uporabe plačilne storitve Valú Moneta moramo skladno z določili zakona o preprečevanju pranja denarja in financiranja terorizma preveriti tvoje osebne podatke. prosimo pokliči nas na 012 345 678." },
                }
            },
        };
    }
}
