// Stand-in for Xamarin.Forms.Platform.Android (not served here; the served Xamarin.Forms has no Android platform):
// written from the Android head's callers. Forms.Init installs headless platform services (a UI loop, timers,
// named sizes, system styles, alerts handed to the host); renderers hold their element and native view, nothing is drawn.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.StandIn;
using Xamarin.Forms.Internals;
using AView = Android.Views.View;

namespace Xamarin.Forms
{
    /// <summary>
    /// Starts Xamarin.Forms on the phone.
    /// </summary>
    public static class Forms
    {
        private static readonly object _subscriber = new object();

        /// <summary>
        /// Whether Init ran.
        /// </summary>
        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// Installs the headless platform services: Device.PlatformServices on the phone's UI loop, the device info,
        /// the phone idiom, the system styles, and the page alerts, action sheets and prompts handed to the host.
        /// Call it on the UI loop.
        /// </summary>
        public static void Init(Context activity, Bundle bundle)
        {
            if (IsInitialized)
            {
                return;
            }
            Device.PlatformServices = new HeadlessPlatformServices();
            Device.Info = new HeadlessDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, HeadlessSystemResourcesProvider>();
            MessagingCenter.Subscribe<Page, AlertArguments>(_subscriber, Page.AlertSignalName, (page, arguments) => Phone.RaiseAlert(arguments));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(_subscriber, Page.ActionSheetSignalName, (page, arguments) => Phone.RaiseActionSheet(arguments));
            MessagingCenter.Subscribe<Page, PromptArguments>(_subscriber, Page.PromptSignalName, (page, arguments) => Phone.RaisePrompt(arguments));
            Phone.Ui.WhenDone = PageTracker.Update;
            IsInitialized = true;
        }
    }

    /// <summary>
    /// Registers a renderer for an element type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : Attribute
    {
        /// <summary>
        /// A renderer for an element type.
        /// </summary>
        public ExportRendererAttribute(Type handler, Type target)
        {
            Handler = handler;
            Target = target;
        }

        /// <summary>The element type.</summary>
        public Type Handler { get; }

        /// <summary>The renderer type.</summary>
        public Type Target { get; }
    }

    /// <summary>
    /// What the platform does for the pages it shows: marks their elements platform-enabled (so alerts and layout
    /// run) and sends Appearing and Disappearing when the page in front changes, to the pages holding it (flyout,
    /// navigation and tabbed pages) as well as to the page itself. As on a phone, that happens while the page is set
    /// or pushed (main page, flyout detail, navigation and modal stacks), before the caller goes on; the check when
    /// the UI loop is idle catches any other change.
    /// </summary>
    internal static class PageTracker
    {
        private static List<Page> _shown = new List<Page>();
        private static Page _root;
        private static HashSet<Page> _dropped = new HashSet<Page>();

        /// <summary>
        /// Follows the application's main page and modal stack once it is loaded.
        /// </summary>
        public static void Attach(Application application)
        {
            application.PropertyChanged -= OnPropertyChanged;
            application.PropertyChanged += OnPropertyChanged;
            application.ModalPushed -= OnModalChanged;
            application.ModalPushed += OnModalChanged;
            application.ModalPopped -= OnModalChanged;
            application.ModalPopped += OnModalChanged;
            if (application.MainPage != null)
            {
                Enable(application.MainPage);
            }
        }

        public static void Update()
        {
            Page root = Application.Current?.MainPage;
            if (root == null)
            {
                return;
            }
            Enable(root);
            if (root != _root)
            {
                // A new main page replaces the whole stack: the modal pages over the old one are shown no more.
                _root = root;
                _dropped = new HashSet<Page>(root.Navigation.ModalStack);
            }
            Page top = root;
            foreach (Page modal in root.Navigation.ModalStack.Where(m => !_dropped.Contains(m)))
            {
                Enable(modal);
                top = modal;
            }
            List<Page> shown = Shown(top);
            Page visible = shown.Last();
            // A navigation page without pages yet shows nothing: its first page follows.
            if (visible != _shown.LastOrDefault() && !(visible is NavigationPage))
            {
                List<Page> old = _shown;
                _shown = shown;
                foreach (Page page in old.Except(shown).Reverse())
                {
                    page.SendDisappearing();
                }
                foreach (Page page in shown.Except(old))
                {
                    page.SendAppearing();
                }
                if (_shown == shown)
                {
                    Phone.RaisePageShown(visible);
                }
            }
        }

        private static void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Application.MainPage) || e.PropertyName == nameof(FlyoutPage.Detail) || e.PropertyName == nameof(NavigationPage.CurrentPage))
            {
                Update();
            }
        }

        private static void OnModalChanged(object sender, EventArgs e)
        {
            Update();
        }

        private static List<Page> Shown(Page page)
        {
            List<Page> shown = new List<Page> { page };
            while (true)
            {
                switch (page)
                {
                    case FlyoutPage flyout when flyout.Detail != null:
                        page = flyout.Detail;
                        break;
                    case IPageContainer<Page> container when container.CurrentPage != null:
                        page = container.CurrentPage;
                        break;
                    default:
                        return shown;
                }
                shown.Add(page);
            }
        }

        private static void Enable(Element element)
        {
            if (element is VisualElement visual && !visual.IsPlatformEnabled)
            {
                visual.IsPlatformEnabled = true;
            }
            if (element is FlyoutPage || element is IPageContainer<Page>)
            {
                element.PropertyChanged -= OnPropertyChanged;
                element.PropertyChanged += OnPropertyChanged;
            }
            foreach (Element child in ((IElementController)element).LogicalChildren)
            {
                Enable(child);
            }
        }
    }

    internal sealed class HeadlessPlatformServices : IPlatformServices
    {
        private static readonly HttpClient _http = new HttpClient();

        public bool IsInvokeRequired => !Phone.Ui.IsOnLoop;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action)
        {
            Phone.Ui.Post(action);
        }

        public Ticker CreateTicker()
        {
            return new LoopTicker();
        }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public string GetHash(string input)
        {
            return GetMD5Hash(input);
        }

        public string GetMD5Hash(string input)
        {
            byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(input));
            return string.Concat(hash.Select(b => b.ToString("x2")));
        }

        public Color GetNamedColor(string name)
        {
            return Color.Default;
        }

        /// <summary>
        /// Android's text sizes in sp.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Title: return 24;
                default: return 14;
            }
        }

        /// <summary>
        /// Nothing is drawn, so native views take no space.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            return new SizeRequest(new Size(0, 0));
        }

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            HttpResponseMessage response = await _http.GetAsync(uri, cancellationToken).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStreamAsync(cancellationToken).ConfigureAwait(false);
        }

        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            return new PhoneStorage(Path.Combine(Phone.Folder, "isolated"));
        }

        public void OpenUriAction(Uri uri)
        {
            Phone.RaiseLinkOpened(uri);
        }

        public void QuitApplication()
        {
            Phone.CurrentActivity?.Finish();
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => Phone.Ui.Post(() =>
            {
                if (timer != null && !callback())
                {
                    timer.Dispose();
                    timer = null;
                }
            }), null, interval, interval);
        }
    }

    internal sealed class LoopTicker : Ticker
    {
        private Timer _timer;

        protected override void EnableTimer()
        {
            _timer = new Timer(_ => Phone.Ui.Post(() => SendSignals()), null, 16, 16);
        }

        protected override void DisableTimer()
        {
            _timer?.Dispose();
            _timer = null;
        }
    }

    internal sealed class HeadlessDeviceInfo : DeviceInfo
    {
        public override Size PixelScreenSize => new Size(1080, 2340);

        public override Size ScaledScreenSize => new Size(360, 780);

        public override double ScalingFactor => 3;
    }

    /// <summary>
    /// The system text styles (Device.Styles) with Android's sizes.
    /// </summary>
    public sealed class HeadlessSystemResourcesProvider : ISystemResourcesProvider
    {
        /// <summary>The styles.</summary>
        public IResourceDictionary GetSystemResources()
        {
            ResourceDictionary resources = new ResourceDictionary();
            resources[Device.Styles.TitleStyleKey] = TextStyle(24);
            resources[Device.Styles.SubtitleStyleKey] = TextStyle(16);
            resources[Device.Styles.BodyStyleKey] = TextStyle(16);
            resources[Device.Styles.CaptionStyleKey] = TextStyle(12);
            resources[Device.Styles.ListItemTextStyleKey] = TextStyle(16);
            resources[Device.Styles.ListItemDetailTextStyleKey] = TextStyle(14);
            return resources;
        }

        private static Style TextStyle(double size)
        {
            Style style = new Style(typeof(Label));
            style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = size });
            return style;
        }
    }

    internal sealed class PhoneStorage : IIsolatedStorageFile
    {
        private readonly string _root;

        public PhoneStorage(string root)
        {
            _root = root;
            Directory.CreateDirectory(root);
        }

        public Task CreateDirectoryAsync(string path)
        {
            Directory.CreateDirectory(Path.Combine(_root, path));
            return Task.CompletedTask;
        }

        public Task<bool> GetDirectoryExistsAsync(string path)
        {
            return Task.FromResult(Directory.Exists(Path.Combine(_root, path)));
        }

        public Task<bool> GetFileExistsAsync(string path)
        {
            return Task.FromResult(File.Exists(Path.Combine(_root, path)));
        }

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path)
        {
            return Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Path.Combine(_root, path))));
        }

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access)
        {
            return Task.FromResult<Stream>(File.Open(Path.Combine(_root, path), mode, access));
        }

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
        {
            return Task.FromResult<Stream>(File.Open(Path.Combine(_root, path), mode, access, share));
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// The activity that hosts a Xamarin.Forms app.
    /// </summary>
    public class FormsAppCompatActivity : AndroidX.AppCompat.App.AppCompatActivity
    {
        private Application _application;
        private bool _resumed;

        /// <summary>
        /// Makes the app the current one and starts it (Application.Current, then its start).
        /// </summary>
        protected void LoadApplication(Application application)
        {
            _application = application ?? throw new ArgumentNullException(nameof(application));
            Application.Current = application;
            PageTracker.Attach(application);
            application.SendStart();
        }

        /// <summary>
        /// Back in front after its start: the app's resume.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            if (_resumed)
            {
                _application?.SendResume();
            }
            _resumed = true;
        }

        /// <summary>
        /// The back button: the top modal page or the main page handles it first; otherwise a modal page is closed,
        /// or the activity finishes.
        /// </summary>
        public override async void OnBackPressed()
        {
            Page main = _application?.MainPage;
            Page modal = main?.Navigation.ModalStack.LastOrDefault();
            if (modal != null)
            {
                if (!modal.SendBackButtonPressed())
                {
                    await main.Navigation.PopModalAsync();
                }
                return;
            }
            if (main != null && main.SendBackButtonPressed())
            {
                return;
            }
            base.OnBackPressed();
        }
    }

    /// <summary>
    /// An element change of a renderer.
    /// </summary>
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        /// <summary>A change.</summary>
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        /// <summary>The element before.</summary>
        public TElement OldElement { get; }

        /// <summary>The element after.</summary>
        public TElement NewElement { get; }
    }

    /// <summary>
    /// Renders a Xamarin.Forms view with a native view (nothing is drawn on the stand-in phone).
    /// </summary>
    public class ViewRenderer<TView, TNativeView> : global::Android.Views.ViewGroup where TView : View where TNativeView : AView
    {
        /// <summary>A renderer.</summary>
        public ViewRenderer(Context context) : base(context)
        {
        }

        /// <summary>The element.</summary>
        public TView Element { get; private set; }

        /// <summary>The native view.</summary>
        public TNativeView Control { get; private set; }

        /// <summary>
        /// Sets the element: OnElementChanged runs, and the element's property changes reach OnElementPropertyChanged.
        /// </summary>
        public void SetElement(TView element)
        {
            TView old = Element;
            if (old != null)
            {
                old.PropertyChanged -= ElementPropertyChanged;
            }
            Element = element;
            if (element != null)
            {
                element.PropertyChanged += ElementPropertyChanged;
            }
            OnElementChanged(new ElementChangedEventArgs<TView>(old, element));
        }

        /// <summary>The element changed.</summary>
        protected virtual void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
        }

        /// <summary>A property of the element changed.</summary>
        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>Sets the native view.</summary>
        protected void SetNativeControl(TNativeView control)
        {
            Control = control;
        }

        private void ElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnElementPropertyChanged(sender, e);
        }
    }

    /// <summary>Renders a Button.</summary>
    public class ButtonRenderer : ViewRenderer<Button, global::Android.Widget.Button>
    {
        /// <summary>A renderer.</summary>
        public ButtonRenderer(Context context) : base(context)
        {
        }

        /// <summary>Creates the native view for a new element.</summary>
        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            if (Control == null && e.NewElement != null)
            {
                SetNativeControl(new global::Android.Widget.Button(Context) { Text = e.NewElement.Text });
            }
        }
    }

    /// <summary>An editable text view of an Entry or Editor.</summary>
    public class FormsEditText : global::Android.Widget.EditText
    {
        /// <summary>A text view.</summary>
        public FormsEditText(Context context) : base(context)
        {
        }
    }

    /// <summary>Renders an Editor.</summary>
    public class EditorRenderer : ViewRenderer<Editor, FormsEditText>
    {
        /// <summary>A renderer.</summary>
        public EditorRenderer(Context context) : base(context)
        {
        }

        /// <summary>Creates the native view for a new element.</summary>
        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            if (Control == null && e.NewElement != null)
            {
                SetNativeControl(new FormsEditText(Context) { Text = e.NewElement.Text });
            }
        }
    }

    /// <summary>Renders an Entry.</summary>
    public class EntryRenderer : ViewRenderer<Entry, FormsEditText>
    {
        /// <summary>A renderer.</summary>
        public EntryRenderer(Context context) : base(context)
        {
        }

        /// <summary>Creates the native view for a new element.</summary>
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            if (Control == null && e.NewElement != null)
            {
                SetNativeControl(new FormsEditText(Context) { Text = e.NewElement.Text });
            }
        }
    }

    /// <summary>Renders a ProgressBar.</summary>
    public class ProgressBarRenderer : ViewRenderer<ProgressBar, global::Android.Widget.ProgressBar>
    {
        /// <summary>A renderer.</summary>
        public ProgressBarRenderer(Context context) : base(context)
        {
        }

        /// <summary>Creates the native view for a new element.</summary>
        protected override void OnElementChanged(ElementChangedEventArgs<ProgressBar> e)
        {
            if (Control == null && e.NewElement != null)
            {
                SetNativeControl(new global::Android.Widget.ProgressBar(Context));
            }
        }
    }

    /// <summary>Renders a SearchBar.</summary>
    public class SearchBarRenderer : ViewRenderer<SearchBar, global::Android.Widget.SearchView>
    {
        /// <summary>A renderer.</summary>
        public SearchBarRenderer(Context context) : base(context)
        {
        }

        /// <summary>Creates the native view for a new element.</summary>
        protected override void OnElementChanged(ElementChangedEventArgs<SearchBar> e)
        {
            if (Control == null && e.NewElement != null)
            {
                SetNativeControl(new global::Android.Widget.SearchView(Context));
            }
        }
    }

    /// <summary>Renders a WebView.</summary>
    public class WebViewRenderer : ViewRenderer<WebView, global::Android.Webkit.WebView>
    {
        /// <summary>A renderer.</summary>
        public WebViewRenderer(Context context) : base(context)
        {
        }

        /// <summary>Creates the native view for a new element.</summary>
        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            if (Control == null && e.NewElement != null)
            {
                global::Android.Webkit.WebView webView = new global::Android.Webkit.WebView(Context);
                webView.SetWebViewClient(new FormsWebViewClient(this));
                SetNativeControl(webView);
            }
        }
    }

    /// <summary>The web view client of a WebView renderer.</summary>
    public class FormsWebViewClient : global::Android.Webkit.WebViewClient
    {
        /// <summary>A client of a renderer.</summary>
        public FormsWebViewClient(WebViewRenderer renderer)
        {
            Renderer = renderer;
        }

        /// <summary>The renderer.</summary>
        protected WebViewRenderer Renderer { get; }
    }

    /// <summary>Renders cells.</summary>
    public class CellRenderer
    {
        /// <summary>The native view of a cell.</summary>
        protected virtual AView GetCellCore(Cell item, AView convertView, global::Android.Views.ViewGroup parent, Context context)
        {
            return convertView ?? new AView(context);
        }
    }

    /// <summary>Renders a ViewCell.</summary>
    public class ViewCellRenderer : CellRenderer
    {
    }

    /// <summary>
    /// Colour conversion.
    /// </summary>
    public static class ColorExtensions
    {
        /// <summary>A Xamarin.Forms colour as a platform colour.</summary>
        public static global::Android.Graphics.Color ToAndroid(this Color color)
        {
            if (color.IsDefault)
            {
                return new global::Android.Graphics.Color(0, 0, 0);
            }
            return new global::Android.Graphics.Color((int)(color.R * 255), (int)(color.G * 255), (int)(color.B * 255), (int)(color.A * 255));
        }
    }

    /// <summary>
    /// View helpers.
    /// </summary>
    public static class ViewExtensions
    {
        /// <summary>Sets a view's background.</summary>
        public static void SetBackground(this AView view, global::Android.Graphics.Drawables.Drawable drawable)
        {
            view.Background = drawable;
        }
    }
}

namespace Xamarin.Forms.Platform.Android.AppCompat
{
    /// <summary>
    /// Renders a Xamarin.Forms view with a native view (the AppCompat form).
    /// </summary>
    public class ViewRenderer<TView, TNativeView> : Xamarin.Forms.Platform.Android.ViewRenderer<TView, TNativeView> where TView : View where TNativeView : AView
    {
        /// <summary>A renderer.</summary>
        public ViewRenderer(Context context) : base(context)
        {
        }
    }
}
