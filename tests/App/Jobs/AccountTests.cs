/*
 * Drives account flows through the app's own screens. Each test starts an AppSession connected to
 * the server, types and taps on controls, then waits on the page that results, on alerts or on the
 * shared XApp.UserProfile. The tests share static app state, so the class sits in the "App
 * statics" collection, and xUnit does not run tests in one collection in parallel. The fingerprint
 * tests set an environment variable and clear it in a finally block, so later tests start without
 * it.
 */
using System;
using System.Linq;
using Android.StandIn;
using NORVARIO.SelfCare.App;
using NORVARIO.SelfCare.App.Droid;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Views.General;
using NORVARIO.SelfCare.App.Views.User;
using SelfCare.Host;
using Xamarin.Forms;
using Xunit;

namespace SelfCare.Tests.App.Jobs
{
    /// <summary>
    /// Account access done as the user does it, against the web API stand-in.
    /// </summary>
    [Collection("App statics")]
    public class AccountTests
    {
        [Fact]
        public void Login_WithAWeakPassword_ForcesAPasswordChange_ThenLogsInWithTheNewOne()
        {
            using AppSession app = AppSession.Start(true);
            // home: false makes LogIn stop short of the home page, because a weak password leads
            // to ChangePassword first.
            app.LogIn("luka.novak", "luka2010", home: false);
            // The cast yields null while any other page is current, so the assertion fails if
            // ChangePassword never appears within the limit.
            Assert.NotNull(AppSession.Until(() => app.Current as ChangePassword, 20));
            // The old password must be the one just used to log in, and both new fields carry the
            // same value so the confirmation matches.
            app.Type("OldPasswordInput", "luka2010");
            app.Type("NewPasswordInput", "Luka2026!");
            app.Type("NewPasswordInput2", "Luka2026!");
            app.Tap("spremeni");

            Assert.NotNull(AppSession.Until(() => Application.Current.MainPage as HomeMasterDetail, 30));
            // The alert is matched by its start only, so the rest of the message can change
            // without breaking the test.
            Assert.Contains(app.Alerts, a => a.StartsWith("zahtevana menjava gesla"));
            // The profile's login service shows which account is now logged in; the
            // null-conditional turns a missing profile into a failed equality rather than an
            // exception.
            Assert.Equal("041111333", XApp.UserProfile?.LoginSubscriberService);
        }

        [Fact]
        public void FingerprintLogin_WithASavedUserAndAPassingScan_LandsOnTheHomePage()
        {
            using AppSession app = AppSession.Start(true);
            // Set before the launch so the app sees an enrolled fingerprint from its first check.
            Environment.SetEnvironmentVariable("SELFCARE_FINGERPRINT", "enrolled");
            try
            {
                // The settings are written on the UI thread and MainActivity is launched
                // afterwards, so its start reads a saved user with fingerprint login turned on.
                Phone.Ui.Invoke(() =>
                {
                    Settings.Username = "ana.novak";
                    Settings.Password = "Geslo123!";
                    // Copies the enabled constant into the flag, which turns fingerprint login on
                    // for the saved user.
                    Settings.FingerprintAssistedLogin = Settings.FingerprintEnabled;
                    Phone.Launch(typeof(MainActivity), null, null);
                });

                Assert.NotNull(AppSession.Until(() => Application.Current.MainPage as HomeMasterDetail, 30));
                // Shown records every page the app has displayed, so this proves the fingerprint
                // page was passed through even though the home page is now current.
                Assert.Contains(nameof(LoginWithFingerprint), app.Shown);
                Assert.Equal("041111222", XApp.UserProfile?.LoginSubscriberService);
            }
            finally
            {
                Environment.SetEnvironmentVariable("SELFCARE_FINGERPRINT", null);
            }
        }

        [Fact]
        public void FingerprintSetup_AfterLoginOnAnEnrolledPhone_EnablesFingerprintLogin_AndProfileSettingsTurnsItOff()
        {
            using AppSession app = AppSession.Start(true);
            Environment.SetEnvironmentVariable("SELFCARE_FINGERPRINT", "enrolled");
            try
            {
                // On an enrolled phone a normal login offers FingerprintSetup before going home,
                // hence home: false.
                app.LogIn("ana.novak", "Geslo123!", home: false);
                Assert.NotNull(AppSession.Until(() => app.Current as FingerprintSetup, 20));
                app.Tap("omogoči");

                Assert.NotNull(AppSession.Until(() => Application.Current.MainPage as HomeMasterDetail, 20));
                // Read on the UI thread; tapping "omogoči" must have stored the enabled value.
                Assert.Equal(Settings.FingerprintEnabled, Phone.Ui.Invoke(() => Settings.FingerprintAssistedLogin));

                // ProfileSettings shows the switch on; turning it off stores it disabled.
                app.Tap("nastavitve");
                app.Tap("nastavitve profila");
                // The switch is found by its name; turning it off from on should store the
                // disabled value.
                app.Tap("FingerprintAssistedLogin");
                // The condition is turned into a non-null marker so that Until can wait for the
                // stored value to change.
                Assert.NotNull(AppSession.Until(() => Phone.Ui.Invoke(() => Settings.FingerprintAssistedLogin) == Settings.FingerprintDisabled ? "off" : null, 10));
            }
            finally
            {
                Environment.SetEnvironmentVariable("SELFCARE_FINGERPRINT", null);
            }
        }

        [Theory]
        [InlineData("040777888", "SMS")]
        [InlineData("051222444", "PUK")]
        [InlineData("horvat.doma", "Pismo456")]
        public void Registration_ByEachChannel_CreatesTheProfile(string service, string proof)
        {
            using AppSession app = AppSession.Start(true);
            Assert.NotNull(AppSession.Until(() => XApp.ApplicationConfig, 20)); // the Login page has loaded the configuration
            app.Tap("Register");
            // The proof value picks the path. "Pismo456" takes the fixed-service form, where a
            // username and password are typed; the other two rows enter a mobile number and send a
            // code.
            if (proof == "Pismo456")
            {
                app.Tap("uporabnik fiksnih storitev");
                app.Type("UsernameEntry", service);
                app.Type("PasswordEntry", proof);
            }
            else
            {
                app.Type("MobileNumberEntry", service);
                app.Tap("pošlji");
                // For SMS the code is read from what the server sent to that number, waiting up to
                // 20 for it to exist; the PUK row types a fixed code.
                app.Type(proof == "SMS" ? "SmsCodeEntry" : "PukCodeEntry", proof == "SMS" ? AppSession.Until(() => app.Code(service), 20) : "87654321");
            }
            app.Tap("naprej");
            Assert.NotNull(AppSession.Until(() => app.Current as RegistrationUserDetails, 20));
            // Fills entries E3 to E6 in order with the username, the password, its confirmation
            // and the e-mail; index i is offset by 3, so the first item (i = 0) goes into E3.
            new[] { "nov.uporabnik", "Novo2026!", "Novo2026!", "nov@mail.example" }.Select((text, i) => (text, i)).ToList().ForEach(e => app.Type($"E{e.i + 3}", e.text));
            // A woman registers: the form starts with the line holder's gender, a man's only on 040777888.
            if (proof == "SMS") app.Toggle("ženski");
            app.Tap("končaj");

            // RegistrationComplete logs the new profile in after its countdown; with two-factor on, it asks for the SMS code.
            Assert.NotNull(AppSession.Until(() => Screen.Find(Screen.CurrentPage(), "Enter the code we sent you by SMS."), 30));
            // The server log must show the new user created with gender F for every row of the
            // theory.
            Assert.Contains(app.Log, line => line.Contains("Registered user nov.uporabnik (F) with service"));
            Assert.Contains(nameof(RegistrationComplete), app.Shown);
        }

        [Fact]
        public void LostPassword_WithTheSmsCode_SetsTheNewPassword_AndLogsIn()
        {
            using AppSession app = AppSession.Start(true);
            app.Tap("Forgot password?");
            app.Type("uporabniško ime ali telefonska številka", "ana.novak");
            app.Tap("posredujte mi kodo");
            // The temporary password is the code sent to the account's mobile number, waited for
            // until the server has one.
            app.Type("začasno geslo", AppSession.Until(() => app.Code("041111222"), 20));
            app.Tap("nadaljuj");
            app.Type("novo geslo", "Novo2026!x");
            app.Type("potrdi novo geslo", "Novo2026!x");
            app.Tap("shrani in me prijavi");

            Assert.NotNull(AppSession.Until(() => Application.Current.MainPage as HomeMasterDetail, 30));
            // Matched by its end only, since the start of the alert is not fixed here.
            Assert.Contains(app.Alerts, a => a.EndsWith("geslo je bilo uspešno spremenjeno."));
            // The saved password must now be the new one; it is read on the UI thread.
            Assert.Equal("Novo2026!x", Phone.Ui.Invoke(() => Settings.Password));
        }

        [Fact]
        public void Logout_FromTheMenu_Confirmed_ReturnsToLoginWithoutProfile()
        {
            using AppSession app = AppSession.Start(true);
            app.LogIn("ana.novak", "Geslo123!");
            // The answer is set before the tap, so the confirmation that "odjava" raises is
            // accepted with "da"; its question then shows up in Alerts, as checked below.
            app.Answer("da");
            app.Tap("odjava");

            Assert.NotNull(AppSession.Until(() => app.Current as Login, 20));
            // Logging out must clear the shared profile.
            Assert.Null(XApp.UserProfile);
            Assert.Contains(app.Alerts, a => a.Contains("odjaviti"));
        }

        [Fact]
        public void SwitchLine_FromTheMenu_MakesTheOtherLineActive()
        {
            using AppSession app = AppSession.Start(true);
            app.LogIn("ana.novak", "Geslo123!");
            // The prepared answer picks the other line in the chooser that the "▾" tap opens; the
            // alert text lists both lines.
            app.Answer("041111333 (blokirana)");
            app.Tap("▾");

            // Returns the number itself once it is active, so Assert.Equal both waits and checks.
            Assert.Equal("041111333", AppSession.Until(() => XApp.UserProfile?.ActiveSubscriberService == "041111333" ? "041111333" : null, 20));
            Assert.Contains(app.Alerts, a => a.Contains("041111222 / 041111333 (blokirana)"));
            // Searches the whole tree under MainPage for a label that shows the new active number.
            Assert.NotNull(AppSession.Until(() => AppSession.All(Application.Current.MainPage).OfType<Label>().FirstOrDefault(l => l.Text == "041111333"), 10));
        }
    }
}
