using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Android.StandIn;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.App;
using Bravinor.A1.SelfCare.Model.Auth;
using NORVARIO.SelfCare.App;
using NORVARIO.SelfCare.App.Droid;
using NORVARIO.SelfCare.App.Domain.User;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.ViewModels.User;
using NORVARIO.SelfCare.App.Views.General;
using NORVARIO.SelfCare.App.Views.User;
using Prism.Ioc;
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml.Diagnostics;
using Xunit;

namespace SelfCare.Tests.App
{
    /// <summary>
    /// Jobs through the program's own start: the stand-in phone launches MainActivity, whose OnCreate loads the app.
    /// </summary>
    [Collection("App statics")]
    public class StartTests : IDisposable
    {
        private readonly List<string> _alerts = new List<string>();
        private readonly List<Page> _shown = new List<Page>();
        private readonly Action<Xamarin.Forms.Internals.AlertArguments> _answer;
        private readonly Action<Page> _onShown;
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "selfcare-tests", Guid.NewGuid().ToString("N"));

        public StartTests()
        {
            _answer = alert =>
            {
                lock (_alerts) _alerts.Add(alert.Message);
                Phone.Ui.Post(() => alert.SetResult(false));
            };
            _onShown = page => { lock (_shown) _shown.Add(page); };
            Phone.AlertRequested += _answer;
            Phone.PageShown += _onShown;
        }

        public void Dispose()
        {
            Phone.AlertRequested -= _answer;
            Phone.PageShown -= _onShown;
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        /// <summary>Starts the app on a fresh phone with every server at the address, and waits for the Login page.</summary>
        private Login Start(string api)
        {
            Phone.Folder = _folder;
            Xamarin.Essentials.Platform.DataFolder = _folder;
            foreach (string key in XApp.ServiceUris.Keys.ToList()) XApp.ServiceUris[key] = api;
            XApp.VocSurveyUri = new Uri(new Uri(api), "/voc").ToString();
            XApp.UserProfile = null;
            XApp.ApplicationConfig = null;
            Phone.Ui.Invoke(() => Phone.Launch(typeof(MainActivity), null, null));
            return Until(() => Shown() as Login, 30);
        }

        private static T Until<T>(Func<T> probe, int seconds)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(seconds);
            T value = default;
            while (DateTime.UtcNow < end && EqualityComparer<T>.Default.Equals(value = Phone.Ui.Invoke(probe), default)) Thread.Sleep(50);
            return value;
        }

        private static void Settle() => Phone.Ui.WaitForIdle(TimeSpan.FromMilliseconds(150), TimeSpan.FromSeconds(5));

        /// <summary>The page in front: top modal page, then through flyout, navigation and tabbed pages.</summary>
        private static Page Shown()
        {
            Page page = Application.Current?.MainPage;
            page = page?.Navigation.ModalStack.LastOrDefault() ?? page;
            while (true)
            {
                Page inner = page is FlyoutPage f ? f.Detail : page is NavigationPage n ? n.CurrentPage : page is TabbedPage t ? t.CurrentPage : null;
                if (inner == null) return page;
                page = inner;
            }
        }

        private static IEnumerable<Element> All(Element element) =>
            new[] { element }.Concat(((IElementController)element).LogicalChildren.SelectMany(All));

        private static bool Visible(Element element) => element == null || (!(element is VisualElement v) || v.IsVisible) && Visible(element.Parent);

        /// <summary>A loopback address where nothing listens (a free port).</summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void Start_WithoutServer_ShowsPreLoginChecksThenLogin_WithItsFields()
        {
            Login login = Start($"http://127.0.0.1:{FreePort()}/api/");

            Assert.NotNull(login);
            Settle();
            Assert.IsType<LoginViewModel>(Phone.Ui.Invoke(() => login.BindingContext));
            lock (_shown) Assert.Equal(new[] { "PreLoginChecks", "Login" }, _shown.Select(p => p.GetType().Name).Distinct());
            List<Element> elements = Phone.Ui.Invoke(() => All(login).ToList());
            Assert.Equal(new[] { false, true }, elements.OfType<Entry>().Where(Visible).Select(e => e.IsPassword));
            Assert.False(elements.OfType<Button>().Single(b => b.Command == ((LoginViewModel)login.BindingContext).LoginCommand).IsEnabled);
        }

        [Fact]
        public void EveryRegisteredPage_OpensByName_WithItsViewModel()
        {
            Assert.NotNull(Start($"http://127.0.0.1:{FreePort()}/api/"));
            // What a start with a server (the app's configuration) and a login (the user's profile) leave behind.
            XApp.UserProfile = new ActiveUserProfile(SubscriberServiceType.Mobile, new List<string> { "User_Owner" }, UserType.User,
                PricePlanType.Postpaid, "041000000", "BEN1", "BAN1", "ACTIVE", true, false, false, true, false);
            XApp.ApplicationConfig = new AppConfiguration();
            var registry = (IDictionary)typeof(INavigationService).Assembly.GetType("Prism.Navigation.NavigationRegistry")
                .GetField("_pages", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            List<string> names = registry.Keys.Cast<string>().OrderBy(n => n).ToList();
            var failures = new List<string>();
            string current = null;
            Action<string> fail = text => { lock (failures) failures.Add($"{current}: {text}"); };
            // A two-way binding writing back to a read-only property is no missing source; a property the source lacks is.
            EventHandler<BindingBaseErrorEventArgs> binding = (s, e) =>
            {
                if (!(e is BindingErrorEventArgs b && b.Source?.GetType().GetProperty(e.MessageArgs[0] as string ?? "") != null))
                    fail($"binding {string.Format(e.Message, e.MessageArgs)}");
            };
            Action<Exception> error = e => fail($"unhandled {e}");
            BindingDiagnostics.BindingFailed += binding;
            Phone.Ui.Error += error;
            try
            {
                INavigationService navigation = ((XApp)Application.Current).Container.Resolve<INavigationService>();
                foreach (string name in names)
                {
                    current = name;
                    var opened = Phone.Ui.Invoke(() => navigation.NavigateAsync(NavigationBuilder.BuildNavigation(name, true)));
                    Page page = opened.Wait(TimeSpan.FromSeconds(20)) ? Phone.Ui.Invoke(() => Application.Current.MainPage) : null;
                    if (page == null) fail("navigation did not end");
                    else if (!opened.Result.Success) fail(opened.Result.Exception.ToString());
                    else if (page.GetType() != (Type)registry[name]) fail($"shows {page.GetType().Name}");
                    else if (page.BindingContext == null || !page.BindingContext.GetType().Namespace.Contains(".ViewModels")) fail("no view model");
                    Settle();
                }
            }
            finally
            {
                BindingDiagnostics.BindingFailed -= binding;
                Phone.Ui.Error -= error;
            }

            Assert.True(names.Count > 40, $"only {names.Count} pages registered");
            lock (failures) Assert.True(failures.Count == 0, string.Join(Environment.NewLine, failures));
        }

        [Fact]
        public void Sms_RetrievedWhileTheLoginWaitsForItsCode_FillsTheCodeField()
        {
            Login login = Start($"http://127.0.0.1:{FreePort()}/api/");
            var vm = (LoginViewModel)Phone.Ui.Invoke(() => login.BindingContext);

            Phone.Ui.Invoke(() => DependencyService.Get<IShortMessageServiceListener>().ListenToMessage());
            Assert.True(Phone.Ui.Invoke(() => Android.Gms.Auth.Api.Phone.SmsRetriever.Deliver("Naslednja koda za prijavo (code) je: 4K7Q2Z. Velja za 15 min.")));
            Settle();

            Assert.Equal("4K7Q2Z", vm.SmsCode);
        }

        [Fact]
        public void Login_OnTheLoginPage_WithTheServer_LandsOnTheHomePage()
        {
            string root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "SelfCare.sln"))) root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            string configuration = new DirectoryInfo(AppContext.BaseDirectory).Parent.Name;
            string dll = Path.Combine(root, "stubs", "SelfCareApi", "bin", configuration, "net10.0", "SelfCareApi.dll");
            int port = FreePort();
            var start = new ProcessStartInfo("dotnet", $"\"{dll}\" --urls http://127.0.0.1:{port}") { RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = Path.GetDirectoryName(dll) };
            Assert.True(File.Exists(dll), $"{dll} is not built");
            using Process server = Process.Start(start);
            server.BeginOutputReadLine();
            server.BeginErrorReadLine();
            try
            {
                using var http = new HttpClient { Timeout = TimeSpan.FromSeconds(2) };
                bool up = false;
                for (DateTime end = DateTime.UtcNow.AddSeconds(30); !up && DateTime.UtcNow < end; Thread.Sleep(100))
                    up = http.GetAsync($"http://127.0.0.1:{port}/api/").ContinueWith(t => t.Status == System.Threading.Tasks.TaskStatus.RanToCompletion).Result;
                Assert.True(up, "the API stand-in did not start");
                Login login = Start($"http://127.0.0.1:{port}/api/");
                Assert.NotNull(login);

                void LogIn(string user, string password) => Phone.Ui.Invoke(() =>
                {
                    List<Element> elements = All(login).ToList();
                    elements.OfType<Entry>().Where(Visible).First(e => !e.IsPassword).Text = user;
                    elements.OfType<Entry>().Where(Visible).First(e => e.IsPassword).Text = password;
                    Button button = elements.OfType<Button>().First(b => b.Command == ((LoginViewModel)login.BindingContext).LoginCommand);
                    Assert.True(button.IsEnabled);
                    ((IButtonController)button).SendClicked();
                });
                LogIn("ana.novak", "napacno");
                Assert.Contains("se ne ujemata", Until(() => { lock (_alerts) return _alerts.FirstOrDefault(); }, 20));
                Settle();
                Assert.IsType<Login>(Phone.Ui.Invoke(Shown));

                LogIn("ana.novak", "Geslo123!");
                Assert.NotNull(Until(() => Application.Current.MainPage as HomeMasterDetail, 30));
                Assert.Equal("041111222", XApp.UserProfile?.LoginSubscriberService);
            }
            finally
            {
                server.Kill(true);
                server.WaitForExit(5000);
            }
        }
    }
}
