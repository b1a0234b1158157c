/*
 * Shows a web view once a prepared top-up order event arrives, and displays messages that the
 * loaded page sends back. The subscription lasts only while the page is visible. Each event builds
 * a new hybrid web view and uses it to replace the page content.
 */
using NORVARIO.SelfCare.App.CustomControls;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using NORVARIO.SelfCare.App.ViewModels;
using Prism.Events;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace NORVARIO.SelfCare.App.Views
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class TopUpTestPage : CyvotorBaseContentPage
  {
    private readonly IEventAggregator _eventAggregator;
    public TopUpTestPage(IEventAggregator eventAggregator)
    {
      InitializeComponent();
      _eventAggregator = eventAggregator;
    }

    private void DisplayData()
    {
      // The cast throws InvalidCastException if the bound view model is of another type.
      var model = (TopUpTestPageViewModel)viewModelBase;
      var url = model.RedirectUrl;
      var webView = new MiberenHybridWebView
      {
        Margin = new Thickness(20, 20),
        HorizontalOptions = LayoutOptions.FillAndExpand,
        VerticalOptions = LayoutOptions.FillAndExpand
      };
      ResultLabel.Text = "WebView created...";
      // The progress indicator on the view model stays on until the first navigation completes.
      webView.Navigated += (sender, args) =>
      {
        ResultLabel.Text = "Page finished loading...";
        model.ShowProgress = false;
      };
      // The JavaScript callback may arrive off the UI thread, so it is marshalled to the main
      // thread before the label is touched.
      webView.RegisterAction(data => Device.BeginInvokeOnMainThread(() => HandleRegisterCallback(data)));
      webView.Source = new UrlWebViewSource { Url = "https://callback-demo.example/nativecallback/" };
      MainContent.Content = webView;
    }
    private async void HandleRegisterCallback(MiberenHybridWebView.JavascriptCallbackResult result)
    {
      await System.Threading.Tasks.Task.Yield();
      this.ResultLabel.Text = result.Data;
    }
    protected override void OnAppearing()
    {
      base.OnAppearing();
      // This is paired with the unsubscribe in OnDisappearing, so repeated appearances don't stack
      // handlers. The event is handled on the UI thread because DisplayData builds controls.
      _eventAggregator.GetEvent<TopUpTestOrderPreparedEvent>().Subscribe(DisplayData, ThreadOption.UIThread);
    }

    protected override void OnDisappearing()
    {
      base.OnDisappearing();
      _eventAggregator.GetEvent<TopUpTestOrderPreparedEvent>().Unsubscribe(DisplayData);
    }
  }
}
