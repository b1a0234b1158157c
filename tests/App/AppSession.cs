using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Android.StandIn;
using NORVARIO.SelfCare.App;
using NORVARIO.SelfCare.App.Droid;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.ViewModels.User;
using NORVARIO.SelfCare.App.Views.General;
using NORVARIO.SelfCare.App.Views.User;
using Prism.Ioc;
using Prism.Navigation;
using SelfCare.Host;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace SelfCare.Tests.App
{
    /// <summary>
    /// The app started as the program starts it (the stand-in phone launches MainActivity), on a fresh phone folder,
    /// optionally against the web API stand-in run as a child process; driven the way a finger would.
    /// Forms statics are shared: test classes using it belong to the "App statics" collection.
    /// </summary>
    public sealed class AppSession : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "selfcare-tests", Guid.NewGuid().ToString("N"));
        private readonly List<string> _log = new List<string>();
        private readonly List<string> _alerts = new List<string>();
        private readonly Queue<string> _answers = new Queue<string>();
        private readonly List<Page> _shown = new List<Page>();
        private Process _server;

        private AppSession()
        {
            Phone.AlertRequested += OnAlert;
            Phone.ActionSheetRequested += OnSheet;
            Phone.PageShown += OnShown;
        }

        /// <summary>The address every service of the app points at (a dead loopback port without the server).</summary>
        public string Api { get; private set; }

        /// <summary>The page in front.</summary>
        public Page Current => Phone.Ui.Invoke(Screen.CurrentPage);

        /// <summary>The pages brought to the front so far, by type name, in order.</summary>
        public string[] Shown { get { lock (_shown) return _shown.Select(p => p.GetType().Name).ToArray(); } }

        /// <summary>The alerts and action sheets shown so far ("title: message").</summary>
        public string[] Alerts { get { lock (_alerts) return _alerts.ToArray(); } }

        /// <summary>The server's standard output lines so far.</summary>
        public string[] Log { get { lock (_log) return _log.ToArray(); } }

        /// <summary>Starts the app (with the web API stand-in when asked), answers the terms with the button and waits for the Login page.</summary>
        public static AppSession Start(bool withServer, string terms = "potrdi")
        {
            var session = new AppSession();
            try
            {
                int port = FreePort();
                session.Api = $"http://127.0.0.1:{port}/api/";
                if (withServer) session.StartServer(port);
                Phone.Folder = session._folder;
                Xamarin.Essentials.Platform.DataFolder = session._folder;
                foreach (string key in XApp.ServiceUris.Keys.ToList()) XApp.ServiceUris[key] = session.Api;
                XApp.VocSurveyUri = new Uri(new Uri(session.Api), "/voc").ToString();
                XApp.UserProfile = null;
                XApp.ApplicationConfig = null;
                XApp.VocSurvey = null;
                Phone.Ui.Invoke(() => Phone.Launch(typeof(MainActivity), null, null));
                // A fresh phone asks for the terms first; the user agrees, or declines and goes on to sign in.
                Assert.True(Until(() => Screen.CurrentPage() as TermsAndConditions, 30) != null, "the terms did not show");
                session.Tap(terms);
                Assert.True(Until(() => Screen.CurrentPage() as Login, 30) != null, "the Login page did not show");
                // The start loads the app's configuration in the background; a tap before it is there acts on none.
                if (withServer) Assert.True(Until(() => XApp.ApplicationConfig, 30) != null, "the configuration did not load");
                return session;
            }
            catch
            {
                session.Dispose();
                throw;
            }
        }

        private void StartServer(int port)
        {
            string root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "SelfCare.sln"))) root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            string configuration = new DirectoryInfo(AppContext.BaseDirectory).Parent.Name;
            string dll = Path.Combine(root, "stubs", "SelfCareApi", "bin", configuration, "net10.0", "SelfCareApi.dll");
            Assert.True(File.Exists(dll), $"{dll} is not built");
            _server = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" --urls http://127.0.0.1:{port}")
                { RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = Path.GetDirectoryName(dll) });
            _server.OutputDataReceived += (s, e) => { if (e.Data != null) lock (_log) _log.Add(e.Data); };
            _server.BeginOutputReadLine();
            _server.BeginErrorReadLine();
            using var http = new HttpClient { Timeout = TimeSpan.FromSeconds(2) };
            bool up = false;
            for (DateTime end = DateTime.UtcNow.AddSeconds(30); !up && DateTime.UtcNow < end; Thread.Sleep(100))
                up = http.GetAsync($"http://127.0.0.1:{port}/api/").ContinueWith(t => t.Status == TaskStatus.RanToCompletion).Result;
            Assert.True(up, "the API stand-in did not start");
        }

        /// <summary>Kills the server (whole tree), stops listening to the phone and removes the phone folder.</summary>
        public void Dispose()
        {
            Settle();
            Phone.AlertRequested -= OnAlert;
            Phone.ActionSheetRequested -= OnSheet;
            Phone.PageShown -= OnShown;
            if (_server != null)
            {
                try { _server.Kill(true); _server.WaitForExit(5000); } catch (InvalidOperationException) { }
                _server.Dispose();
            }
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        /// <summary>Queues the button that answers the next alert or action sheet (else they are cancelled).</summary>
        public void Answer(string button) { lock (_answers) _answers.Enqueue(button); }

        private string NextAnswer(string title, string message)
        {
            lock (_alerts) _alerts.Add($"{title}: {message}");
            lock (_answers) return _answers.Count > 0 ? _answers.Dequeue() : null;
        }

        private void OnAlert(AlertArguments alert)
        {
            string answer = NextAnswer(alert.Title, alert.Message);
            Phone.Ui.Post(() => alert.SetResult(answer != null && string.Equals(answer, alert.Accept, StringComparison.OrdinalIgnoreCase)));
        }

        private void OnSheet(ActionSheetArguments sheet)
        {
            string answer = NextAnswer(sheet.Title, string.Join(" / ", sheet.Buttons ?? Enumerable.Empty<string>()));
            Phone.Ui.Post(() => sheet.SetResult(answer ?? sheet.Cancel));
        }

        private void OnShown(Page page) { lock (_shown) _shown.Add(page); }

        /// <summary>The last code the server wrote for an SMS or e-mail (to the target when given), else null.</summary>
        public string Code(string target = null) => Log.Reverse()
            .Select(line => Regex.Match(line, @"(?:SMS|E-mail) to (\S+): .*: (\w+)\. Velja"))
            .FirstOrDefault(m => m.Success && (target == null || m.Groups[1].Value == target))?.Groups[2].Value;

        /// <summary>Fills the Login page's fields and taps its button; with home, waits for the home page.</summary>
        public HomeMasterDetail LogIn(string user, string password, bool home = true)
        {
            Phone.Ui.Invoke(() =>
            {
                var login = (Login)Screen.CurrentPage();
                List<Entry> entries = All(login).OfType<Entry>().Where(Visible).ToList();
                entries.First(e => !e.IsPassword).Text = user;
                entries.First(e => e.IsPassword).Text = password;
                Button button = All(login).OfType<Button>().First(b => b.Command == ((LoginViewModel)login.BindingContext).LoginCommand);
                Assert.True(button.IsEnabled, "the login button is disabled");
                ((IButtonController)button).SendClicked();
            });
            if (!home) return null;
            HomeMasterDetail page = Until(() => Application.Current.MainPage as HomeMasterDetail, 30);
            Assert.True(page != null, $"no home page; alerts: {string.Join(" | ", Alerts)}");
            Settle();
            return page;
        }

        /// <summary>Starts navigation to a page by name, as the app does, from the page in front.</summary>
        public Task<INavigationResult> NavigateAsync(string name, bool absolute = false) => Phone.Ui.Invoke(() =>
            ((XApp)Application.Current).Container.Resolve<INavigationService>().NavigateAsync(NavigationBuilder.BuildNavigation(name, absolute)));

        /// <summary>Navigates to a page by name, as the app does, and returns the page in front.</summary>
        public Page Navigate(string name, bool absolute = false)
        {
            Task<INavigationResult> opened = NavigateAsync(name, absolute);
            Assert.True(opened.Wait(TimeSpan.FromSeconds(20)), $"navigation to {name} did not end");
            Assert.True(opened.Result.Success, opened.Result.Exception?.ToString());
            Settle();
            return Current;
        }

        /// <summary>An element of the page in front by x:Name, else by its text; null when none.</summary>
        public Element Find(string nameOrText) => Phone.Ui.Invoke(() => Screen.Find(Screen.CurrentPage(), nameOrText));

        /// <summary>Taps an element (button, gesture, toolbar item, a control's inner button) or a list row with the text.</summary>
        public void Tap(string nameOrText) => Act(nameOrText, element =>
            element != null && Screen.Tap(element) || Screen.FindRow(Screen.CurrentPage(), nameOrText, out int row) is Element list && Screen.Pick(list, row));

        /// <summary>Types the text into an entry or editor.</summary>
        public void Type(string name, string text) => Act(name, element => element != null && Screen.Type(element, text));

        /// <summary>Selects a picker item or taps a list row by index.</summary>
        public void Pick(string name, int index) => Act(name, element => element != null && Screen.Pick(element, index));

        /// <summary>Flips a switch or check box.</summary>
        public void Toggle(string name) => Act(name, element => element != null && Screen.Toggle(element));

        private void Act(string nameOrText, Func<Element, bool> act)
        {
            // The element may come with a page or an answer still on its way, as a user would wait for it.
            Assert.True(Until(() => act(Screen.Find(Screen.CurrentPage(), nameOrText)), 15), $"\"{nameOrText}\" not found or not acting on {Current?.GetType().Name}");
            Settle();
        }

        /// <summary>Runs the probe on the UI loop until it gives a value (or the time is up: default).</summary>
        public static T Until<T>(Func<T> probe, int seconds)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(seconds);
            T value = default;
            while (DateTime.UtcNow < end && EqualityComparer<T>.Default.Equals(value = Phone.Ui.Invoke(probe), default)) Thread.Sleep(50);
            return value;
        }

        /// <summary>Waits until the UI loop is quiet.</summary>
        public static void Settle() => Phone.Ui.WaitForIdle(TimeSpan.FromMilliseconds(150), TimeSpan.FromSeconds(5));

        /// <summary>The element and everything below it.</summary>
        public static IEnumerable<Element> All(Element element) =>
            new[] { element }.Concat(((IElementController)element).LogicalChildren.SelectMany(All));

        /// <summary>Whether the element and all around it are visible.</summary>
        public static bool Visible(Element element) => element == null || (!(element is VisualElement v) || v.IsVisible) && Visible(element.Parent);

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
