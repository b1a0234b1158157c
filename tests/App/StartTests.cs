/*
 * Checks the app's start and its pages from the real entry point: AppSession launches
 * MainActivity, and the tests inspect the page, view model and controls that result. One test
 * opens every page registered with Prism navigation by name and collects binding failures and
 * unhandled UI errors instead of stopping at the first. Another feeds an SMS to the retriever, and
 * a third logs in after a failed attempt.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.StandIn;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.App;
using Bravinor.A1.SelfCare.Model.Auth;
using NORVARIO.SelfCare.App;
using NORVARIO.SelfCare.App.Domain.User;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.ViewModels.User;
using NORVARIO.SelfCare.App.Views.User;
using Prism.Navigation;
using SelfCare.Host;
using Xamarin.Forms;
using Xamarin.Forms.Xaml.Diagnostics;
using Xunit;

namespace SelfCare.Tests.App
{
    /// <summary>
    /// Jobs through the program's own start: the stand-in phone launches MainActivity, whose OnCreate loads the app.
    /// </summary>
    [Collection("App statics")]
    public class StartTests
    {
        [Fact]
        public void Start_WithoutServer_ShowsPreLoginChecksThenLogin_WithItsFields()
        {
            using AppSession app = AppSession.Start(false);
            // Without the server the start ends on Login, so the cast holds.
            var login = (Login)app.Current;

            AppSession.Settle();
            Assert.IsType<LoginViewModel>(Phone.Ui.Invoke(() => login.BindingContext));
            // Distinct keeps the order of first appearance, so the pages must have shown in
            // exactly this sequence.
            Assert.Equal(new[] { "PreLoginChecks", "TermsAndConditions", "Login" }, app.Shown.Distinct());
            List<Element> elements = Phone.Ui.Invoke(() => AppSession.All(login).ToList());
            // Exactly two visible entries: the first is plain, the second a password field.
            Assert.Equal(new[] { false, true }, elements.OfType<Entry>().Where(AppSession.Visible).Select(e => e.IsPassword));
            // The login button is found through its command and must start disabled.
            Assert.False(elements.OfType<Button>().Single(b => b.Command == ((LoginViewModel)login.BindingContext).LoginCommand).IsEnabled);
        }

        [Fact]
        public void EveryRegisteredPage_OpensByName_WithItsViewModel()
        {
            using AppSession app = AppSession.Start(false);
            // What a start with a server (the app's configuration) and a login (the user's profile) leave behind.
            XApp.UserProfile = new ActiveUserProfile(SubscriberServiceType.Mobile, new List<string> { "User_Owner" }, UserType.User,
                PricePlanType.Postpaid, "041000000", "BEN1", "BAN1", "ACTIVE", true, false, false, true, false);
            XApp.ApplicationConfig = new AppConfiguration();
            // The private static _pages dictionary maps each registered name to its page type; it
            // is not public, so it is read through reflection.
            var registry = (IDictionary)typeof(INavigationService).Assembly.GetType("Prism.Navigation.NavigationRegistry")
                .GetField("_pages", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            List<string> names = registry.Keys.Cast<string>().OrderBy(n => n).ToList();
            var failures = new List<string>();
            string current = null;
            // Handlers may run on the UI thread while the test thread reads the list, so every
            // access is locked.
            Action<string> fail = text => { lock (failures) failures.Add($"{current}: {text}"); };
            // A two-way binding writing back to a read-only property is no missing source; a property the source lacks is.
            EventHandler<BindingBaseErrorEventArgs> binding = (s, e) =>
            {
                // MessageArgs[0] is taken as the property name; a null or non-string value becomes
                // "", which matches no property, so that error is kept.
                if (!(e is BindingErrorEventArgs b && b.Source?.GetType().GetProperty(e.MessageArgs[0] as string ?? "") != null))
                    fail($"binding {string.Format(e.Message, e.MessageArgs)}");
            };
            Action<Exception> error = e => fail($"unhandled {e}");
            BindingDiagnostics.BindingFailed += binding;
            Phone.Ui.Error += error;
            try
            {
                foreach (string name in names)
                {
                    // current tags each failure with the page being opened.
                    current = name;
                    var opened = app.NavigateAsync(name, true);
                    // A navigation that does not finish within 20 seconds counts as a failure, and
                    // the loop goes on.
                    Page page = opened.Wait(TimeSpan.FromSeconds(20)) ? Phone.Ui.Invoke(() => Application.Current.MainPage) : null;
                    // Checked in order: it finished, it succeeded, it shows the registered type,
                    // and its view model comes from a ".ViewModels" namespace.
                    if (page == null) fail("navigation did not end");
                    else if (!opened.Result.Success) fail(opened.Result.Exception.ToString());
                    else if (page.GetType() != (Type)registry[name]) fail($"shows {page.GetType().Name}");
                    else if (page.BindingContext == null || !page.BindingContext.GetType().Namespace.Contains(".ViewModels")) fail("no view model");
                    AppSession.Settle();
                }
            }
            finally
            {
                // Removed even when the loop throws, so the handlers do not report into later
                // tests.
                BindingDiagnostics.BindingFailed -= binding;
                Phone.Ui.Error -= error;
            }

            // Guards against an empty or partial registry letting the loop pass with nothing
            // checked.
            Assert.True(names.Count > 40, $"only {names.Count} pages registered");
            lock (failures) Assert.True(failures.Count == 0, string.Join(Environment.NewLine, failures));
        }

        [Fact]
        public void Sms_RetrievedWhileTheLoginWaitsForItsCode_FillsTheCodeField()
        {
            using AppSession app = AppSession.Start(false);
            var vm = (LoginViewModel)Phone.Ui.Invoke(() => app.Current.BindingContext);

            // Listening starts on the UI thread before the message is delivered.
            Phone.Ui.Invoke(() => DependencyService.Get<IShortMessageServiceListener>().ListenToMessage());
            Assert.True(Phone.Ui.Invoke(() => Android.Gms.Auth.Api.Phone.SmsRetriever.Deliver("Naslednja koda za prijavo (code) je: 4K7Q2Z. Velja za 15 min.")));
            AppSession.Settle();

            // The code must be picked out of the message text and placed in the view model.
            Assert.Equal("4K7Q2Z", vm.SmsCode);
        }

        [Fact]
        public void Login_AfterTheTermsDeclined_WithTheServer_LandsOnTheHomePageWithTheUsersData()
        {
            using AppSession app = AppSession.Start(true, "prekliči");

            app.LogIn("ana.novak", "napacno", home: false);
            // The wrong password must raise an alert containing "se ne ujemata" and leave Login
            // current.
            Assert.Contains("se ne ujemata", AppSession.Until(() => app.Alerts.FirstOrDefault(), 20));
            AppSession.Settle();
            Assert.IsType<Login>(app.Current);

            app.LogIn("ana.novak", "Geslo123!");
            Assert.Equal("041111222", XApp.UserProfile?.LoginSubscriberService);
            // The landing page shows the user's device once that user's data has loaded.
            Assert.True(AppSession.Until(() => Screen.Find(Screen.CurrentPage(), "Apple iPhone 15"), 20) != null, "Landing shows no device");
        }
    }
}
