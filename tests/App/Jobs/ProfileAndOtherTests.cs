/*
 * Drives the app through profile, consent, two-factor, password, deletion, theme, device, promo,
 * survey, contest, search, link and environment-switch flows by tapping and typing on live pages.
 * Each test then checks the result on the screen, in alerts, in the server log, in stored settings
 * or in console output. Most tests start from Home, which starts a session and logs in, and wait
 * for each page with Until before acting on it. Reads of controls and bindings go through
 * Phone.Ui.Invoke so they run on the UI thread. The xUnit collection keeps these tests from
 * running alongside others in it, since tests here set statics such as XApp.VocSurvey and
 * Settings.
 */
using System;
using System.IO;
using System.Linq;
using Android.StandIn;
using NORVARIO.SelfCare.App;
using NORVARIO.SelfCare.App.CustomControls;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.ViewModels.User;
using NORVARIO.SelfCare.App.Views.Campaigns;
using NORVARIO.SelfCare.App.Views.DeviceData;
using NORVARIO.SelfCare.App.Views.General;
using NORVARIO.SelfCare.App.Views.User;
using SelfCare.Host;
using Xamarin.Forms;
using Xunit;

namespace SelfCare.Tests.App.Jobs
{
    /// <summary>
    /// Profile and other jobs done as the user does it, against the web API stand-in.
    /// </summary>
    [Collection("App statics")]
    public class ProfileAndOtherTests
    {
        /// <summary>
        /// Starts a session and logs in with the given account; the defaults are the account most
        /// tests use. The caller owns the returned session and disposes it with using.
        /// </summary>
        private static AppSession Home(string user = "ana.novak", string password = "Geslo123!")
        {
            AppSession app = AppSession.Start(true);
            app.LogIn(user, password);
            return app;
        }

        /// <summary>
        /// Polls the current page until it is a T or the given seconds run out. On failure the
        /// message names the page actually shown and every alert seen, so a stalled flow says where
        /// it stopped.
        /// </summary>
        private static T Until<T>(AppSession app, int seconds = 20) where T : Page
        {
            T page = AppSession.Until(() => Screen.CurrentPage() as T, seconds);
            Assert.True(page != null, $"{typeof(T).Name} did not show; on {app.Current?.GetType().Name}; alerts: {string.Join(" | ", app.Alerts)}");
            AppSession.Settle();
            return page;
        }

        private static string Text(AppSession app, string name) => Phone.Ui.Invoke(() => (app.Find(name) as Label)?.Text ?? (app.Find(name) as Entry)?.Text);

        /// <summary>
        /// Finds the one checkbox sharing a container with the named label and reports whether it
        /// is checked. With row true the container is the label's parent, otherwise its
        /// grandparent. Single throws if that container holds no checkbox or more than one.
        /// </summary>
        private static bool BoxBeside(AppSession app, string label, bool row = false) => Phone.Ui.Invoke(() =>
            AppSession.All(row ? app.Find(label).Parent : app.Find(label).Parent.Parent).OfType<CyvotorCheckbox>().Single().Checked);

        /// <summary>
        /// The answer is set before the logout tap so its confirmation can be met, and the wait for
        /// Login lets the next LogIn start from a known screen.
        /// </summary>
        private static void LogOut(AppSession app)
        {
            app.Answer("da");
            app.Tap("odjava");
            Until<Login>(app);
        }

        [Fact]
        public void EditProfile_NewFirstName_IsShownWhenOpenedAgain()
        {
            using AppSession app = Home();
            app.Tap("nastavitve");
            app.Tap("nastavitve profila");
            app.Tap("Edit profile");
            Until<EditProfile>(app);
            app.Type("ime", "Anja");
            // The answer is in place before the save tap, which is what asks for confirmation.
            app.Answer("da");
            app.Tap("spremeni");
            Until<ProfileSettings>(app);
            // The editor is opened again so the check looks at a page shown after the save, not
            // the one typed into.
            app.Tap("Edit profile");
            Until<EditProfile>(app);
            // Polls for up to 10 seconds until the ime entry holds the new name; the empty string
            // only marks success, since Until waits for a non-null result.
            Assert.NotNull(AppSession.Until(() => Screen.Find(Screen.CurrentPage(), "ime") is Entry { Text: "Anja" } ? "" : null, 10));
        }

        [Fact]
        public void EmailVerification_ChangedAddress_GetsTheVerificationMail()
        {
            using AppSession app = Home("marko.polni", "Polni2024!");
            app.Tap("več info");
            Until<EmailVerification>(app);
            // The address is changed before resending, so the code must arrive at the new address;
            // Code is polled for it for up to 20 seconds.
            app.Type("e-mail", "marko@novi.si");
            app.Answer("da");
            app.Tap("pošlji ponovno");
            Assert.NotNull(AppSession.Until(() => app.Code("marko@novi.si"), 20));
            // The alert shows the app also reported the sending, not only the server.
            Assert.Contains(app.Alerts, a => a.StartsWith("potrditveni e-mail"));
        }

        [Fact]
        public void ContactEmailAndSubscriberAddress_Changed_AreShownInTheProfile()
        {
            using AppSession app = Home();
            app.Tap("nastavitve");
            app.Tap("nastavitve profila");
            app.Tap("E-mail");
            app.Tap("e-naslov (tudi za e-račun)");
            app.Type("e-naslov", "racuni@ana.si");
            app.Answer("da");
            app.Tap("spremeni");
            Until<ProfileSettings>(app);
            app.Tap("E-mail");
            // Waits for the new address on the e-mail page, then checks the bound view model too,
            // so both the shown text and SubscriberEmail must hold it.
            Assert.NotNull(AppSession.Until(() => Screen.Find(Screen.CurrentPage(), "racuni@ana.si"), 10));
            Assert.Equal("racuni@ana.si", Phone.Ui.Invoke(() => ((UserEmailsViewModel)app.Current.BindingContext).SubscriberEmail));
            app.Tap("nastavitve profila");
            app.Tap("Address");
            app.Tap("naslov naročnika");
            // Part of a street name is typed, and the test waits for the full street row to be
            // offered before tapping it.
            app.Type("StreetNameEntry", "Trubar");
            Assert.NotNull(AppSession.Until(() => Screen.FindRow(Screen.CurrentPage(), "Trubarjeva cesta", out _), 10));
            app.Tap("Trubarjeva cesta");
            app.Type("HouseNumberEntry", "7");
            app.Answer("da");
            app.Tap("spremeni");
            Until<ProfileSettings>(app);
            app.Tap("Address");
            // The shown address joins the picked street and house number: Trubarjeva cesta plus 7
            // gives Trubarjeva cesta 7.
            Assert.NotNull(AppSession.Until(() => Screen.Find(Screen.CurrentPage(), "Trubarjeva cesta 7"), 10));
        }

        [Fact]
        public void GdprConsents_ChosenChannelSaved_IsCheckedWhenOpenedAgain()
        {
            using AppSession app = Home();
            app.Tap("nastavitve");
            app.Tap("zasebnost");
            // Toggling waits until the SMS row is on the page.
            Assert.NotNull(AppSession.Until(() => Screen.Find(Screen.CurrentPage(), "SMS") as Label, 10));
            app.Toggle("SMS");
            app.Toggle("Prilagojene ponudbe");
            app.Tap("shrani");
            Assert.NotNull(AppSession.Until(() => app.Alerts.FirstOrDefault(a => a.Contains("podatki so se uspešno shranili")), 10));
            app.Tap("zapri");
            Until<Landing>(app);
            app.Tap("zasebnost");
            Assert.NotNull(AppSession.Until(() => Screen.Find(Screen.CurrentPage(), "SMS") as Label, 10));
            // Only SMS and personalised offers were toggled, yet the test expects direct marketing
            // checked as well after reopening, with the e-mail channel still off.
            Assert.True(BoxBeside(app, "SMS") && BoxBeside(app, "Neposredno trženje") && BoxBeside(app, "Prilagojene ponudbe"));
            Assert.False(BoxBeside(app, "e-pošta"));

            app.Toggle("SMS");
            // Turning SMS off must clear direct marketing on the page at once, before any save.
            Assert.False(BoxBeside(app, "Neposredno trženje"));
            app.Tap("shrani");
            // Counting two success alerts proves the withdrawal was saved, not just the first
            // choice; the message explains a timeout.
            Assert.True(AppSession.Until(() => app.Alerts.Count(a => a.Contains("podatki so se uspešno shranili")) == 2, 10), "the withdrawal was not saved");
        }

        [Fact]
        public void GdprQuickConsent_FromTheHomeBox_SavesTheChosenChannel()
        {
            using AppSession app = Home();
            app.Tap("uredi");
            Until<GdprQuickConsent>(app);
            Assert.NotNull(AppSession.Until(() => Screen.Find(Screen.CurrentPage(), "Obveščanje po SMS") as Label, 10));
            app.Toggle("Obveščanje po SMS");
            app.Tap("soglašam");
            Assert.NotNull(AppSession.Until(() => app.Alerts.FirstOrDefault(a => a.Contains("uspešno shranjena")), 10));
            Until<Landing>(app);
            // Navigate opens the page by name, not through the home box, so the check reads the
            // stored choice.
            app.Navigate("GdprQuickConsent");
            Assert.NotNull(AppSession.Until(() => Screen.Find(Screen.CurrentPage(), "Obveščanje po SMS") as Label, 10));
            // Here row is true: on this page the checkbox sits in the label's own parent, one
            // level closer than on the privacy page.
            Assert.True(BoxBeside(app, "Obveščanje po SMS", true));
            Assert.False(BoxBeside(app, "Obveščanje po e-pošti", true));
        }

        [Fact]
        public void TwoFactorSwitchedOn_NextLoginAsksForTheSmsCode()
        {
            using AppSession app = Home();
            app.Tap("nastavitve");
            app.Tap("nastavitve profila");
            app.Tap("LoginSmsRequired");
            // Waits until the two-factor flag is stored before logging out.
            Assert.True(AppSession.Until(() => Settings.SmsRequiredStatus, 10));
            LogOut(app);
            // home: false because this login stops at the SMS code prompt.
            app.LogIn("ana.novak", "Geslo123!", home: false);
            // The code field must be visible, not only present in the page tree, and a code must
            // be sent to the account's number.
            Assert.NotNull(AppSession.Until(() => AppSession.Visible(Screen.Find(Screen.CurrentPage(), "SMS code")) ? Screen.Find(Screen.CurrentPage(), "SMS code") : null, 20));
            Assert.NotNull(AppSession.Until(() => app.Code("041111222"), 10));
        }

        [Fact]
        public void ChangePassword_ThenTheNewPasswordLogsIn()
        {
            using AppSession app = Home();
            app.Tap("nastavitve");
            app.Tap("nastavitve profila");
            app.Tap("Change password");
            Until<ChangePassword>(app);
            app.Type("OldPasswordInput", "Geslo123!");
            app.Type("NewPasswordInput", "Novo-Geslo9");
            app.Type("NewPasswordInput2", "Novo-Geslo9");
            app.Tap("spremeni");
            Until<ProfileSettings>(app);
            LogOut(app);
            // No assertion follows: the login with the new password, run as in Home, is itself the
            // check.
            app.LogIn("ana.novak", "Novo-Geslo9");
        }

        [Fact]
        public void DeleteProfile_WithThePassword_ThenTheLoginFails()
        {
            using AppSession app = Home();
            app.Tap("nastavitve");
            app.Tap("nastavitve profila");
            app.Tap("Delete profile");
            Until<DeleteProfile>(app);
            app.Type("geslo", "Geslo123!");
            app.Answer("da");
            app.Tap("želim izbrisati profil");
            Until<Login>(app);
            app.LogIn("ana.novak", "Geslo123!", home: false);
            // After deletion the same password must raise the mismatch alert instead of reaching
            // home.
            Assert.NotNull(AppSession.Until(() => app.Alerts.FirstOrDefault(a => a.Contains("se ne ujemata")), 20));
        }

        [Fact]
        public void AppTheme_DarkChosen_IsStored()
        {
            using AppSession app = Home();
            app.Tap("nastavitve");
            app.Tap("splošne nastavitve");
            app.Tap("tema aplikacije");
            Until<ChangeAppTheme>(app);
            app.Toggle("temna");
            app.Answer("da");
            app.Tap("spremeni");
            // The nullable cast lets Until keep waiting while the mode is anything but dark.
            Assert.Equal(NightMode.Dark, AppSession.Until(() => Settings.NightMode == NightMode.Dark ? NightMode.Dark : (NightMode?)null, 10));
        }

        [Fact]
        public void ChangeDevice_PickedModel_IsShownOnMyPhone_AndBackReturnsHome()
        {
            using AppSession app = Home();
            app.Tap("moj telefon in SIM");
            Until<MyDevice>(app);
            app.Tap("spremeni napravo");
            app.Tap("ManufacturerButton");
            // Index 1 of the manufacturer list is expected to be Samsung, as the later check
            // shows.
            app.Pick("ManufacturerList", 1);
            app.Tap("ModelButton");
            Assert.NotNull(AppSession.Until(() => Screen.FindRow(Screen.CurrentPage(), "Galaxy A55", out _), 10));
            app.Tap("Galaxy A55");
            app.Tap("potrdi");
            // The page joins manufacturer and model: Samsung plus Galaxy A55.
            Assert.Equal("Samsung Galaxy A55", AppSession.Until(() => (Screen.Find(Screen.CurrentPage(), "MyDeviceName") as Label)?.Text == "Samsung Galaxy A55" ? "Samsung Galaxy A55" : null, 20));
            // Back from the device page must land on Landing.
            Phone.PressBack();
            Until<Landing>(app);
        }

        [Fact]
        public void PromoCode_Redeemed_ActivatesTheDiscountAndReturnsHome()
        {
            using AppSession app = Home();
            app.Tap("ponudba in akcije");
            app.Type("promocijska", "NAPAČNA");
            app.Tap("vnovči");
            // A wrong code must show the not-found message and leave the field ready for a second
            // try.
            Assert.NotNull(AppSession.Until(() => Screen.Find(Screen.CurrentPage(), "vnesena koda ne obstaja"), 10));
            app.Type("promocijska", "POMLAD20");
            app.Tap("vnovči");
            // The server log, not the page, must record the option activation after the valid
            // code.
            Assert.NotNull(AppSession.Until(() => app.Log.FirstOrDefault(l => l.Contains("option O3701 activated")), 10));
            Until<Landing>(app);
        }

        [Fact]
        public void VocSurvey_Answered_IsKeptByTheSurveyService()
        {
            XApp.VocSurvey = null; // a fresh process holds no survey of an earlier server
            using AppSession app = Home();
            app.Tap("želim sodelovati");
            Until<NORVARIO.SelfCare.App.Views.Campaigns.Surveys.VocSurvey>(app);
            // Pick takes a row index; the test expects index 9 on the first scale to be sent as 9
            // and index 4 on the second as 5.
            app.Pick("priporočil", 9);
            app.Pick("zadovoljen", 4);
            app.Tap("oddaj");
            Assert.NotNull(AppSession.Until(() => app.Log.FirstOrDefault(l => l.Contains("answered: [{\"id\":1,\"message\":\"9\"},{\"id\":2,\"message\":\"5\"}")), 10));
            Until<Landing>(app);
        }

        [Fact]
        public void PrizeContest_ConsentConfirmed_IsStoredForTheUser()
        {
            using AppSession app = AppSession.Start(true);
            // This account is asked for an SMS code at login, so the session is started without
            // Home and the code sent to its number is typed in.
            app.LogIn("petra.varna", "Varno2024!", home: false);
            app.Type("SMS code", AppSession.Until(() => app.Code("031444555"), 20));
            app.Tap("Confirm");
            // This account is shown the contest consent page after login, before home.
            Until<AppPrizeContestConsent>(app);
            app.Toggle("strinjam se s sodelovanjem");
            app.Tap("potrdi");
            Until<Landing>(app);
            // Resolves the app's service from its container on the UI thread and reads the stored
            // setting; no error means the consent was saved.
            var service = (ISelfCareService)Phone.Ui.Invoke(() => ((XApp)Application.Current).Container.Resolve(typeof(ISelfCareService)));
            Assert.False(service.GetCustomerSettings("AppPrizeContestConsent").Result.HasError);
        }

        [Fact]
        public void InAppSearch_ForProfile_OpensProfileSettings()
        {
            using AppSession app = Home();
            // Activates the flyout page's first toolbar item directly to open search.
            Phone.Ui.Invoke(() => ((IMenuItemController)((FlyoutPage)Application.Current.MainPage).ToolbarItems[0]).Activate());
            Until<InAppSearch>(app);
            app.Type("searchBar", "nastavitve profila");
            Assert.NotNull(AppSession.Until(() => Screen.FindRow(Screen.CurrentPage(), "nastavitve profila", out _), 10));
            app.Pick("searchResults", 0);
            Until<ProfileSettings>(app);
        }

        [Fact]
        public void TermsAndInvoiceExplanation_OpenTheirLinks()
        {
            using AppSession app = Home();
            // Console output is captured because the opened links are printed there; the previous
            // writer goes back in finally so a failing tap does not leave later tests printing
            // into this buffer.
            TextWriter console = Console.Out;
            var printed = new StringWriter();
            Console.SetOut(printed);
            try
            {
                app.Tap("pogoji in spremembe");
                app.Tap("računi in poraba");
                app.Tap("računi");
                app.Tap("podrobnejšo razlago računa");
                AppSession.Settle();
            }
            finally
            {
                Console.SetOut(console);
            }
            // Each link is checked with the verb printed for it: browse for the terms, open for
            // the invoice explanation.
            Assert.Contains("browse https://portal.example/pogoji", printed.ToString());
            Assert.Contains("open https://www.telco.example/spoznaj-racun", printed.ToString());
        }

        [Fact]
        public void EnvironmentSwitch_HeaderTapsInOrder_SelectTheNextServer()
        {
            using AppSession app = AppSession.Start(true);
            // Until waits for ApplicationConfig to be non-null, then the switch is enabled on it.
            AppSession.Until(() => XApp.ApplicationConfig, 10).EnvironmentSwitchEnabled = true;
            // The first three views with gesture recognizers, in tree order, are taken as the
            // header tap areas.
            View[] areas = Phone.Ui.Invoke(() => AppSession.All(app.Current).OfType<View>().Where(v => v.GestureRecognizers.Count > 0).Take(3).ToArray());
            // Taps areas 1, 0, 1, 2, 0, 2 in order, settling after each so it is handled before
            // the next.
            foreach (int area in new[] { 1, 0, 1, 2, 0, 2 })
            {
                Assert.True(Phone.Ui.Invoke(() => Screen.Tap(areas[area])));
                AppSession.Settle();
            }
            // One full sequence must select PREPROD, in the static and in the stored setting
            // alike.
            Assert.Equal("PREPROD", XApp.SelectedServerType);
            Assert.Equal("PREPROD", Phone.Ui.Invoke(() => Settings.SelectedEnvironment));
        }
    }
}
