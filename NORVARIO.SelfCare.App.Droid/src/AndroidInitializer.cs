/*
 * Connects the Android project's platform code to the shared Xamarin.Forms app. The assembly
 * attributes map each custom control, and the stock Editor and SearchBar, to an Android renderer.
 * RegisterTypes then fills two separate registries: the Prism container receives the analytics
 * service, and DependencyService receives the remaining platform services.
 */
using NORVARIO.SelfCare.App.CustomControls;
using NORVARIO.SelfCare.App.Droid.Helpers;
using NORVARIO.SelfCare.App.Droid.Renderers;
using NORVARIO.SelfCare.App.Droid.Services;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Services;
using Prism;
using Prism.Ioc;
using Xamarin.Forms;

[assembly: ExportRenderer(typeof(CyvotorButton), typeof(CyvotorButtonRenderer))]
[assembly: ExportRenderer(typeof(CyvotorDeviceViewCell), typeof(CyvotorDeviceViewCellRenderer))]
[assembly: ExportRenderer(typeof(Editor), typeof(CyvotorEditorRenderer))]
[assembly: ExportRenderer(typeof(CyvotorBaseEntry), typeof(CyvotorEntryExtensionRenderer))]
[assembly: ExportRenderer(typeof(CyvotorProgressBar), typeof(CyvotorProgressBarRenderer))]
[assembly: ExportRenderer(typeof(CyvotorRadioButton), typeof(CyvotorRadioButtonRenderer))]
[assembly: ExportRenderer(typeof(CyvotorShapeView), typeof(CyvotorShapeRenderer))]
[assembly: ExportRenderer(typeof(SearchBar), typeof(DefaultSearchBarRenderer))]
[assembly: ExportRenderer(typeof(MiberenHybridWebView), typeof(MiberenHybridWebViewRenderer))]

namespace NORVARIO.SelfCare.App.Droid
{
    /// <summary>
    /// The Android platform initializer: registers the Android analytics for injection and the Android platform
    /// services the shared app gets through DependencyService.
    /// </summary>
    public class AndroidInitializer : IPlatformInitializer
    {
        /// <summary>
        /// Prism calls this while it builds the app's container, so the registrations exist before
        /// shared code resolves them.
        /// </summary>
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // One analytics instance for the container's lifetime, registered here only in the
            // Prism container.
            containerRegistry.RegisterSingleton<ISelfCareAnalytics, SelfCareAnalytics>();

            // Shared code looks these up through DependencyService.Get rather than by constructor
            // injection. Each line maps one interface to its Android implementation.
            DependencyService.Register<IFileDownload, FileDownload>();
            DependencyService.Register<ISharedStorageService, SharedStorageService>();
            DependencyService.Register<ISafeAreas, SafeAreasImplementation>();
            DependencyService.Register<IShortMessageServiceListener, ShortMessageServiceListener>();
            DependencyService.Register<ISystemEnvironment, SystemEnvironment>();
            DependencyService.Register<ITextMeter, TextMeterImplementation>();
            DependencyService.Register<IThreadChecker, ThreadCheckerImplementation>();
            DependencyService.Register<IFirebaseDataService, FirebaseDataService>();
            DependencyService.Register<ICellTowerInfo, CellTowerInfo>();
            DependencyService.Register<IFontScale, FontScale>();
            DependencyService.Register<IBackgroundColor, BackgroundColor>();
            DependencyService.Register<IImageResource, ImageResource>();
            // Every registration here maps a distinct interface, so the order of these lines does
            // not matter.
            DependencyService.Register<INotifyWidget, NotifyWidget>();
        }
    }
}
