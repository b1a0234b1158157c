/*
 * Builds the current-usage page in code: a scrolling stack of progress bar, date labels, usage
 * amount, four section layouts and a busy indicator.
 */
using NORVARIO.SelfCare.App.CustomControls;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.ViewModels.Usage;
using NORVARIO.SelfCare.App.Views.Payments;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.Usage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UsageCurrent : CyvotorContentPage
    {
	    public UsageCurrent()
	    {
		    InitializeComponent();
	    }

	    /// <summary>
	    /// Bindings here name view-model properties only, so they take effect once the page's
	    /// BindingContext is set.
	    /// </summary>
	    private void InitializeComponent()
	    {
		    QuickUsageBar = new CyvotorSlimProgressBar();
		    QuickUsageBar.SetBinding(CyvotorSlimProgressBar.ProgressProperty, nameof(UsageCurrentViewModel.BillingProgress));

		    QuickUsageStartDate = new Label();
		    QuickUsageStartDate.SetBinding(Label.TextProperty, nameof(UsageCurrentViewModel.StartProgressDate));

		    var billingPeriodLabel = new Label
		    {
			    HorizontalOptions = LayoutOptions.CenterAndExpand
		    };
		    billingPeriodLabel.SetBinding(Label.TextProperty, nameof(UsageCurrentViewModel.BillingPeriodLabel));

		    QuickUsageEndDate = new Label();
		    QuickUsageEndDate.SetBinding(Label.TextProperty, nameof(UsageCurrentViewModel.EndProgressDate));

		    QuickUsageLayout = new StackLayout
		    {
			    Orientation = StackOrientation.Horizontal,
			    Children = { QuickUsageStartDate, billingPeriodLabel, QuickUsageEndDate }
		    };

		    QuickUsageAmount = new Label();
		    QuickUsageAmount.SetBinding(Label.TextProperty, nameof(UsageCurrentViewModel.QuickUsageAmount));

		    QuickUsageAmountLayout = new StackLayout
		    {
			    Children = { QuickUsageAmount }
		    };

		    var noDataLabel = new Label
		    {
			    HorizontalOptions = LayoutOptions.Center
		    };
		    noDataLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(UsageCurrentViewModel.NoData));

		    Calls = new StackLayout();
		    Calls.SetBinding(VisualElement.IsVisibleProperty, nameof(UsageCurrentViewModel.IsCallsFrameVisible));

		    Messages = new StackLayout();
		    Messages.SetBinding(VisualElement.IsVisibleProperty, nameof(UsageCurrentViewModel.IsMessagesFrameVisible));

		    Data = new StackLayout();
		    Data.SetBinding(VisualElement.IsVisibleProperty, nameof(UsageCurrentViewModel.IsDataFrameVisible));

		    Units = new StackLayout();
		    Units.SetBinding(VisualElement.IsVisibleProperty, nameof(UsageCurrentViewModel.IsUnitsFrameVisible));

		    var progressIndicator = new ActivityIndicator
		    {
			    HorizontalOptions = LayoutOptions.Center
		    };
		    progressIndicator.SetBinding(ActivityIndicator.IsRunningProperty, nameof(UsageCurrentViewModel.ShowProgress));
		    progressIndicator.SetBinding(VisualElement.IsVisibleProperty, nameof(UsageCurrentViewModel.ShowProgress));

		    Content = new ScrollView
		    {
			    Content = new StackLayout
			    {
				    Children =
				    {
					    QuickUsageBar,
					    QuickUsageLayout,
					    QuickUsageAmountLayout,
					    noDataLabel,
					    Calls,
					    Messages,
					    Data,
					    Units,
					    progressIndicator
				    }
			    }
		    };
	    }
    }
}
