/*
 * Drives the home overview, usage, packages and options through the app's screens after a login.
 * Each test checks what visible labels show and, for changes, what the server logged. The helpers
 * wait for text or a gesture on the current page before acting, and Sees fails with the page name
 * and all label texts when its text never appears. Unlike the billing tests, Labels here falls
 * back to FormattedText, and TapWhen waits only for the element to exist, not for it to be
 * enabled.
 */
using System.IO;
using System.Linq;
using Android.StandIn;
using NORVARIO.SelfCare.App;
using NORVARIO.SelfCare.App.ViewModels.Packages;
using NORVARIO.SelfCare.App.Views.Packages;
using SelfCare.Host;
using Xamarin.Forms;
using Xunit;

namespace SelfCare.Tests.App.Jobs
{
    /// <summary>
    /// Home overview, usage, packages and options done as the user does them, against the web API stand-in.
    /// </summary>
    [Collection("App statics")]
    public class PackagesAndUsageTests
    {
        [Fact]
        public void Landing_PrepaidCustomer_SeesBalanceAndCurrentPackage_AndOpensItsDetails()
        {
            using AppSession app = Home("marko.polni", "Polni2024!", null);
            Sees("12,40 €");
            Sees("Predplačniški 10");
            // Tapped by the layout's name, because the package card has no single text to find it
            // by.
            TapWhen(app, "PrepaidPackageLayout");
            Assert.NotNull(AppSession.Until(() => app.Current as CurrentPackageDetails, 20));
            Sees("10,00 €");
        }

        [Fact]
        public void Landing_BusinessCustomer_PackageCardNamesThePackage()
        {
            using AppSession app = Home("miha.kovac", "Posel2024!", null);
            Sees("Mobilni L");
        }

        [Fact]
        public void Landing_PostpaidCustomer_UsageCardOpensTheCurrentUsage()
        {
            using AppSession app = Home("ana.novak", "Geslo123!", null);
            Sees("33,39 €");
            // The usage card is likewise found by its name.
            TapWhen(app, "UsageFrame");
            Sees("37 SMS");
        }

        [Fact]
        public void UsagePast_ComparesThisMonthWithTheLastOne()
        {
            using AppSession app = Home("ana.novak", "Geslo123!", "računi in poraba", "pretekla poraba");
            Sees("14230 MB");
            Sees("21840 MB");
        }

        [Fact]
        public void MobilePayments_ListsThisPeriodsPayments()
        {
            using AppSession app = Home("ana.novak", "Geslo123!", "računi in poraba", "mobilna plačila");
            // Waits for a row matching this text; the row index that FindRow returns is not used.
            Assert.NotNull(AppSession.Until(() => Screen.FindRow(Screen.CurrentPage(), "2,40 € | Parkiranje", out int row), 20));
        }

        [Fact]
        public void Packages_ListAndCurrentPackageDetails()
        {
            using AppSession app = Home("ana.novak", "Geslo123!", "paketi in opcije", "paketi");
            Sees("Mobilni S");
            Sees("Mobilni L");
            TapWhen(app, "podroben pregled paketa >");
            Sees("do 300 Mbit/s");
        }

        [Fact]
        public void CurrentPackageDetails_OpenedAgain_ShowsTheEuDisclaimerOnce()
        {
            using AppSession app = Home("ana.novak", "Geslo123!", "paketi in opcije", "paketi");
            // Turned off on the shared configuration before the first opening, so the disclaimer
            // path runs.
            XApp.ApplicationConfig.EuRr42Active = false;
            TapWhen(app, "podroben pregled paketa >");
            Sees("Informativni prikaz");
            // Leaves the details and opens them again, so the count below covers a repeated
            // opening.
            Phone.PressBack();
            TapWhen(app, "podroben pregled paketa >");
            Sees("do 300 Mbit/s");
            // Settled so that any label added late is already in place before the count.
            AppSession.Settle();
            // Exactly one disclaimer label may remain; a second copy from the repeated opening
            // fails here.
            Assert.Single(Phone.Ui.Invoke(Labels), t => t.Contains("Informativni prikaz"));
        }

        [Fact]
        public void ChangePackage_FixedLine_ConfirmedAndChangedOnTheServer()
        {
            using AppSession app = Home("druzina.kos", "Doma2024!", "paketi");
            TapWhen(app, "aktiviraj");
            Sees("Paket Internet (24,99 €) bo aktiviran");
            TapWhen(app, "Predhodne informacije");
            // Tapping the document link must save the PDF somewhere under the phone's folder.
            Assert.NotNull(AppSession.Until(() => Directory.EnumerateFiles(Phone.Folder, "predhodne_informacije.pdf", SearchOption.AllDirectories).FirstOrDefault(), 20));
            TapWhen(app, "potrdi");
            Sees("Paket je spremenjen v Internet.");
            // The server logs the change with the line number and the package code.
            Assert.NotNull(AppSession.Until(() => app.Log.FirstOrDefault(l => l.Contains("022345678: package changed to F-NET")), 10));
        }

        [Theory]
        [InlineData(false, "odstranitev fiksne telefonije iz paketa Trio", "FixDrop on")]
        [InlineData(true, "odstranitev televizije iz paketa Trio", "TvDrop on")]
        public void FixedTelephonyOrTv_RemovedFromThePackage(bool tv, string confirmation, string logged)
        {
            using AppSession app = Home("druzina.kos", "Doma2024!", "paketi");
            TapWhen(app, "podroben pregled paketa >");
            Sees("fiksna telefonija");
            // The command comes from the details view model: the TV command when tv is true,
            // otherwise the fixed telephony one.
            TapGesture(t => t.Command == (tv ? ((CurrentPackageDetailsViewModel)Screen.CurrentPage().BindingContext).DeactivateTvCommand
                : ((CurrentPackageDetailsViewModel)Screen.CurrentPage().BindingContext).DeactivateFixCommand));
            Sees(confirmation);
            TapWhen(app, "potrdi");
            // logged is the log text for the chosen removal, prefixed with the line number.
            Assert.NotNull(AppSession.Until(() => app.Log.FirstOrDefault(l => l.Contains("022345678: " + logged)), 10));
        }

        [Fact]
        public void Option_ActivatedFromItsDetails()
        {
            using AppSession app = Home("ana.novak", "Geslo123!", "paketi in opcije", "opcije");
            app.Tap("prenos podatkov");
            TapWhen(app, "Nočni prenos");
            app.Answer("da");
            TapWhen(app, "aktiviraj");
            // The server log must name the line and the option code.
            Assert.NotNull(AppSession.Until(() => app.Log.FirstOrDefault(l => l.Contains("041111222: option O3162 activated")), 10));
            Sees("Opcija Nočni prenos je vklopljena.");
        }

        /// <summary>
        /// Starts with the server, logs in and taps the menu rows in order; a null menu taps
        /// nothing.
        /// </summary>
        private static AppSession Home(string user, string password, params string[] menu)
        {
            AppSession app = AppSession.Start(true);
            app.LogIn(user, password);
            foreach (string row in menu ?? new string[0])
            {
                TapWhen(app, row);
            }
            return app;
        }

        private static void TapWhen(AppSession app, string text)
        {
            // Only presence is awaited here, not enablement.
            Assert.True(AppSession.Until(() => Screen.Find(Screen.CurrentPage(), text), 20) != null, $"no \"{text}\": {string.Join(" | ", Phone.Ui.Invoke(Labels))}");
            app.Tap(text);
        }

        private static void TapGesture(System.Func<TapGestureRecognizer, bool> which)
        {
            TapGestureRecognizer tap = AppSession.Until(() => AppSession.All(Screen.CurrentPage()).OfType<View>().Where(AppSession.Visible)
                .SelectMany(v => v.GestureRecognizers.OfType<TapGestureRecognizer>()).FirstOrDefault(t => t.Command != null && which(t)), 20);
            Assert.NotNull(tap);
            Phone.Ui.Invoke(() => tap.Command.Execute(tap.CommandParameter));
            AppSession.Settle();
        }

        /// <summary>
        /// Falls back to FormattedText, so labels built from spans count too.
        /// </summary>
        private static string[] Labels() => AppSession.All(Screen.CurrentPage()).OfType<Label>().Where(AppSession.Visible).Select(l => l.Text ?? l.FormattedText?.ToString()).Where(t => t != null).ToArray();

        /// <summary>
        /// The failure message names the current page and lists its labels.
        /// </summary>
        private static void Sees(string text) =>
            Assert.True(AppSession.Until(() => Labels().FirstOrDefault(t => t.Contains(text)), 20) != null, $"no \"{text}\" on {Phone.Ui.Invoke(Screen.CurrentPage)?.GetType().Name}: {string.Join(" | ", Phone.Ui.Invoke(Labels))}");
    }
}
