/*
 * Hosts a payment web page for an invoice or top-up, set up from navigation parameters. On arrival
 * the page reads an optional top-up flag, amount and redirect URL into its view model. When a URL
 * is given, it builds a hybrid web view that shows progress until shortly after a page loads.
 * JavaScript callbacks from that view lead to the status page.
 */
using NORVARIO.SelfCare.App.Localization.Payments;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.ViewModels.Payments;
using Prism.Navigation;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.Payments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PayInvoice : Domain.CyvotorBaseContentPage, INavigatedAware
    {
        private readonly ILoggerService _loggerService;
        /// <summary>
        /// Set from the "IsTopUp" parameter and passed on to the status page; stays false when the
        /// parameter is absent.
        /// </summary>
        private bool _isTopUp;
        public PayInvoice(ILoggerService loggerService)
        {
            InitializeComponent();
            _loggerService = loggerService;
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            // BindingContext must already be a PayInvoiceViewModel here, or the cast throws
            // InvalidCastException.
            var model = (PayInvoiceViewModel) BindingContext;
            if (parameters.ContainsKey("IsTopUp"))
            {
                _isTopUp = (bool)parameters["IsTopUp"];
                model.Title = PayInvoiceResources.PayTopUpTitle;
            }

            if (parameters.ContainsKey("Amount"))
            {
                model.Amount = (string) parameters["Amount"];
            }

            if (parameters.ContainsKey("RedirectUrl"))
            {
                // Progress stays visible until 1.5 seconds after the web view finishes each
                // navigation.
                model.ShowProgress = true;
                var redirectUrl = (string) parameters["RedirectUrl"];

                CustomControls.MiberenHybridWebView webView = new CustomControls.MiberenHybridWebView
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Source = new UrlWebViewSource {Url = redirectUrl}
                };

                webView.Navigating += (sender, args) =>
                {
                    _loggerService.Trace("PageAction", "[Page:PayInvoice] OnNavigatedTo WebView Navigating to " + args.Url);
                };
                
                // The callback is moved to the main thread before the view model navigates.
                webView.RegisterAction(
                    t => { Device.BeginInvokeOnMainThread(() => { HandleRegisterCallback(t); }); });


                webView.Navigated += (sender, args) =>
                {
                    setTimeout(1500, () =>
                    {
                        model.ShowProgress = false;
                    });
                };

                // Replaces whatever MainContent held before with the new web view.
                MainContent.Content = webView;
            }
        }

        /// <summary>
        /// Returns to the caller at the first await, then runs the action after the given
        /// milliseconds; a null action is skipped.
        /// </summary>
        private async void setTimeout(int sleep, System.Action action)
        {
            await Task.Delay(sleep);
            action?.Invoke();
        }

        private async void HandleRegisterCallback(CustomControls.MiberenHybridWebView.JavascriptCallbackResult result)
        {
            await ((PayInvoiceViewModel) viewModelBase).NavigateToStatusPage(result.Data, _isTopUp);
        }
    }
}
