/*
 * Sends the user elsewhere whenever the active user profile changes while this page is on screen.
 * Subscribing on appear and unsubscribing on disappear limits the handler to the visible page.
 */
using Prism.Events;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.User;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using NORVARIO.SelfCare.App.ViewModels.Billing;

namespace NORVARIO.SelfCare.App.Views.Billing;

public partial class SepaOrder : CyvotorBaseContentPage
{
	private readonly IEventAggregator _eventAggregator;
	public SepaOrder(IEventAggregator eventAggregator)
	{
		InitializeComponent();
		this._eventAggregator = eventAggregator;
	}

	protected override void OnAppearing()
	{
		base.OnAppearing();
		// The UIThread option makes the navigation in the handler run on the UI thread.
		_eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Subscribe(RefreshPageOnProfileChange, Prism.Events.ThreadOption.UIThread);
        viewModelBase.OnAppearing();
	}

	protected override void OnDisappearing()
	{
		base.OnDisappearing();
		_eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Unsubscribe(RefreshPageOnProfileChange);
	}

	private async void RefreshPageOnProfileChange()
	{
		// Payment settings is reused only when both items are visible; otherwise it goes to
		// landing.
		if (AppUserPermissions.IsInvoicesItemVisible() && AppUserPermissions.IsPaymentSettingsItemVisible())
		{
			viewModelBase.ReturnToPaymentSettings();
		}
		else
		{
			await viewModelBase.ReturnToLanding();
		}
	}
}
