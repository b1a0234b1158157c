/*
 * Home-screen widget that shows whether the VPN tunnel is up and lets a tap switch it. A tap sends
 * the stored credentials and VPN data to the widget web service. The service's response is
 * forwarded by broadcast to the VPN manager's IntentReceiver with a set-up or set-down action.
 * Broadcasts that carry widget ids plus a TunnelState or ErrorCode extra are drawn by OnReceive,
 * and TunnelState is saved as LastBroadcastedVpnState. BuildRemoteViews draws the widget from that
 * saved state, and SetAlert swaps the button area for a message.
 */
using System;
using Android.App;
using Android.Appwidget;
using Android.Content;
using Android.Views;
using Android.Widget;
using NORVARIO.SelfCare.App.Droid.Services.VpnManager;
using Bravinor.A1.SelfCare.Client;
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Model.Widgets;
using Android.Net;
using System.Net.Http;
using Bravinor.A1.SelfCare.Model.ParentalControl;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace NORVARIO.SelfCare.App.Droid
{
    [BroadcastReceiver(Label = "Moj A1 VPN Toggle", Exported = false)]
    [IntentFilterAttribute(new string[] { AppWidgetManager.ActionAppwidgetUpdate, ToggleVpnWidgetProvider.ToggleButtonClicked })]
    [MetaData(Android.Appwidget.AppWidgetManager.MetaDataAppwidgetProvider, Resource = "@xml/moja1_togglevpn_provider")]
    public class ToggleVpnWidgetProvider : AppWidgetProvider
    {
        // Name of a boolean extra that GetPendingSelfIntent sets to true on every tap intent.
        private const string VpnToggleClick = "VpnToggleClick";
        private const string VpnWidgetIdIdentifier = "VpnWidgetIdIdentifier";
        // Action of the tap intent; it is also listed in the intent filter, so tap broadcasts
        // reach this receiver.
        private const string ToggleButtonClicked = "moj.a1.app.action.TOGGLE_CLICKED";
        // Action sent to the VPN IntentReceiver to ask for a refresh of the tunnel state.
        private const string RefreshTunnelAction = "moj.a1.app.action.REFRESH_TUNNEL_STATES";
        // These two actions tell the VPN IntentReceiver to bring the tunnel up or down, with the
        // service response attached.
        private const string SetTunnelUp = "moj.a1.app.action.SET_TUNNEL_UP";
        private const string SetTunnelDown = "moj.a1.app.action.SET_TUNNEL_DOWN";
        // Created anew on each tap with a 60 second timeout and the base address saved under
        // WidgetServiceUriKey.
        protected WebApiClient Client;

        // async void returns to the system at the first await. The tap branch keeps the broadcast
        // open with GoAsync until the widgets have been updated.
        public override async void OnReceive(Context context, Intent intent)
        {
            // The base class hands standard widget broadcasts, such as an update carrying ids, to
            // OnUpdate before the branches below run.
            base.OnReceive(context, intent);

            AppWidgetManager appWidgetManager = AppWidgetManager.GetInstance(context);
            // Branches are tried in order: tap action, single widget id, widget id array, plain
            // update action, then anything else. For example, an update broadcast that carries an
            // id array takes the third branch, not the fourth.
            if (ToggleButtonClicked.Equals(intent?.Action) == true)
            {
                // Every catch below ends normally, so control after the try block reaches
                // pendingResult.Finish.
                var pendingResult = GoAsync();
                var remoteViews = new RemoteViews(context.PackageName, Resource.Layout.ToggleVpnWidgetProvider);
                // These ids come from the tap intent that GetPendingSelfIntent built, so they are
                // the ids the widgets were last drawn with.
                int[] appWidgetIds = intent.Extras.GetIntArray(AppWidgetManager.ExtraAppwidgetIds);
                try
                {
                    // All four settings must be non-blank; otherwise no request is made and the
                    // login alert is shown.
                    if (string.IsNullOrWhiteSpace(App.Helpers.Settings.Username) == false
                        && string.IsNullOrWhiteSpace(App.Helpers.Settings.Password) == false
                        && string.IsNullOrWhiteSpace(App.Helpers.Settings.WidgetVpnEndpoint) == false
                        && string.IsNullOrWhiteSpace(App.Helpers.Settings.WidgetVpnPort) == false)
                    {
                        // The spinner is shown on the tapped widgets before the network call,
                        // which can take up to 60 seconds.
                        remoteViews.SetViewVisibility(Resource.Id.ProgressBar, ViewStates.Visible);
                        remoteViews.SetViewVisibility(Resource.Id.lytContent, ViewStates.Gone);
                        foreach (var widgetId in appWidgetIds)
                        {
                            appWidgetManager.UpdateAppWidget(widgetId, remoteViews);
                        }
                        // This saved state is read before the call and decides both the requested
                        // state and the action sent afterwards.
                        var currentTunnelState = App.Helpers.Settings.LastBroadcastedVpnState;
                        var appVpnData = App.Helpers.Settings.A1VpnData;

                        // The base address comes from Xamarin.Essentials preferences. An empty
                        // value makes the Uri constructor throw, which the general catch turns
                        // into the VPN alert.
                        Client = new WebApiClient(new HttpClient { Timeout = TimeSpan.FromSeconds(60), BaseAddress = new System.Uri(Xamarin.Essentials.Preferences.Get("WidgetServiceUriKey", string.Empty)) });
                        // With ConfigureAwait(false), the code after this call may run on a
                        // thread-pool thread; it only builds remote views and sends broadcasts.
                        var result = await Client.Widgets().ToggleVpnDataAsync(new ToggleVpnDataRequest
                        {
                            AppVpnData = appVpnData,
                            Username = App.Helpers.Settings.Username,
                            Password = App.Helpers.Settings.Password,
                            RequestedState = !currentTunnelState
                        }).ConfigureAwait(false);

                        // A null result sends nothing, and the widgets keep showing the spinner
                        // until another broadcast redraws them.
                        if (result != null)
                        {
                            // The whole response is serialized to JSON and passed as the
                            // VpnDataResponse extra.
                            string vpnData = JsonConvert.SerializeObject(result);
                            // Example: a saved state of true requested false, so SetTunnelDown is
                            // sent; a saved state of false sends SetTunnelUp.
                            var sendAction = currentTunnelState == true ? SetTunnelDown : SetTunnelUp;

                            Intent requestIntent = new Intent(context, typeof(NORVARIO.SelfCare.App.Droid.Services.VpnManager.IntentReceiver))
                                .SetAction(sendAction);

                            requestIntent.PutExtra("VpnDataResponse", vpnData);
                            // Request code 0 with UpdateCurrent replaces the extras of any earlier
                            // pending intent for this receiver and action, so the newest response
                            // is the one delivered.
                            PendingIntent pendingIntent = PendingIntent.GetBroadcast(context, 0, requestIntent, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable);
                            pendingIntent.Send();
                        }
                    }
                    else
                    {
                        // The loop after the catch blocks applies this alert to all tapped
                        // widgets.
                        SetAlert(remoteViews, "Potrebno se je uspešno prijaviti v aplikacijo Moj A1.");
                    }
                }
                catch (TaskCanceledException)
                {
                    // A timeout shows the connection alert when the active network lacks Internet
                    // capability, and the generic alert otherwise.
                    ConnectivityManager connectivityManager = ConnectivityManager.FromContext(context);
                    var connectivityManagerCapabilities = connectivityManager.GetNetworkCapabilities(connectivityManager.ActiveNetwork);
                    // Null capabilities make the expression null, which is not true, so a missing
                    // network also gets the connection alert.
                    if (connectivityManagerCapabilities?.HasCapability(NetCapability.Internet) != true)
                    {
                        SetAlert(remoteViews, "Prenos podatkov ni na voljo. Preverite povezavo in/ali nastavitve za varčevanje z energijo.");
                    }
                    else
                    {
                        SetAlert(remoteViews, "Prišlo je do napake pri inicializaciji VPN.");
                    }
                }
                catch (HttpRequestException hre)
                {
                    // These checks run one after another, and each later SetAlert overwrites the
                    // text. For example, a send error on a network without Internet ends with the
                    // check-connection message. If nothing matches, no alert is set and the
                    // spinner stays.
                    if (hre.InnerException?.Message.Contains("Network is unreachable") == true)
                    {
                        SetAlert(remoteViews, "Prenos podatkov ni na voljo. Vklopite mobilne podatke/Wi-Fi.");
                    }
                    if (hre.Message.Contains("An error occurred while sending"))
                    {
                        SetAlert(remoteViews, "Prenos podatkov ni na voljo. Vklopite mobilne podatke/Wi-Fi.");
                        SetAlert(remoteViews, "Prenos podatkov ni na voljo. Preverite povezavo in/ali nastavitve za varčevanje z energijo.");
                    }
                    ConnectivityManager connectivityManager = ConnectivityManager.FromContext(context);
                    if (connectivityManager.GetNetworkCapabilities(connectivityManager.ActiveNetwork)?.HasCapability(NetCapability.Internet) != true)
                    {
                        SetAlert(remoteViews, "Prenos podatkov ni na voljo. Vklopite mobilne podatke/Wi-Fi.");
                        SetAlert(remoteViews, "Prenos podatkov ni na voljo. Preverite povezavo in/ali nastavitve za varčevanje z energijo.");
                    }
                }
                catch (WebApiException apiEx)
                {
                    // The service's error code string picks the message; unknown codes fall
                    // through to the generic permissions message.
                    switch (apiEx.ErrorCode)
                    {
                        case "UserNotAuthorizedForThisApplication":
                            SetAlert(remoteViews, "Nimate pravic za prijavo v izbrano aplikacijo!");
                            break;
                        case "WrongUsernamePassword":
                            SetAlert(remoteViews, "Uporabniško ime ali geslo je napačno.");
                            break;
                        case "option_inactive":
                            SetAlert(remoteViews, "Opcija A1 Protekt+ ni vklopljena.");
                            break;
                        default:
                            SetAlert(remoteViews, "Napaka pri inicializaciji VPN. Preverite ali imate ustrezne pravice.");
                            break;
                    }
                }
                catch (Exception)
                {
                    // Any other failure, including an empty service address, shows the generic VPN
                    // alert.
                    SetAlert(remoteViews, "Prišlo je do napake pri inicializaciji VPN.");
                }
                // Each tapped widget is redrawn with either the alert or the spinner, which stays
                // until a later broadcast redraws the widget.
                foreach (var widgetId in appWidgetIds)
                {
                    appWidgetManager.UpdateAppWidget(widgetId, remoteViews);
                }
                // Releases the broadcast held open by GoAsync.
                pendingResult.Finish();
            }
            else if (intent?.HasExtra(AppWidgetManager.ExtraAppwidgetId) == true)
            {
                // Broadcasts that name a single widget id stop here and are not redrawn.
                return;
            }
            else if (intent?.HasExtra(AppWidgetManager.ExtraAppwidgetIds) == true)
            {
                int[] appWidgetIds = intent.Extras.GetIntArray(AppWidgetManager.ExtraAppwidgetIds);
                // Starts from the full layout built from saved settings; the extras below then
                // adjust it.
                RemoteViews remoteViews = BuildRemoteViews(context, appWidgetIds);

                if (intent.HasExtra("TunnelState") == true)
                {
                    try
                    {
                        // The reported state is saved first, so the next tap requests its opposite
                        // and BuildRemoteViews draws it.
                        var tunnelState = intent.GetBooleanExtra("TunnelState", false);
                        App.Helpers.Settings.LastBroadcastedVpnState = tunnelState;
                        // The icon is set by calling setBackgroundResource on the button by name.
                        // The label text is black when the tunnel is active and dark grey when it
                        // is inactive.
                        remoteViews.SetInt(Resource.Id.btnIcon, "setBackgroundResource", tunnelState == true ? Resource.Drawable.icon_vpn_toggle_active : Resource.Drawable.icon_vpn_toggle_inactive);
                        if (tunnelState == true)
                        {
                            remoteViews.SetViewVisibility(Resource.Id.txtVpnStateInactive, ViewStates.Gone);
                            remoteViews.SetViewVisibility(Resource.Id.txtVpnStateActive, ViewStates.Visible);
                            remoteViews.SetTextColor(Resource.Id.txtToggleVpn, new Android.Graphics.Color(0, 0, 0));
                        }
                        else
                        {
                            remoteViews.SetViewVisibility(Resource.Id.txtVpnStateInactive, ViewStates.Visible);
                            remoteViews.SetViewVisibility(Resource.Id.txtVpnStateActive, ViewStates.Gone);
                            remoteViews.SetTextColor(Resource.Id.txtToggleVpn, new Android.Graphics.Color(60, 60, 60));
                        }
                        // Hides the loading and spinner views left over from a tap and shows the
                        // button again.
                        remoteViews.SetViewVisibility(Resource.Id.lytLoading, ViewStates.Gone);
                        remoteViews.SetViewVisibility(Resource.Id.lytBtnWrapper, ViewStates.Visible);
                        remoteViews.SetViewVisibility(Resource.Id.ProgressBar, ViewStates.Gone);
                    }
                    catch (Exception)
                    { }
                }
                else
                {
                    // Any ErrorCode extra shows the same generic alert; its value is not read.
                    if (intent.HasExtra("ErrorCode") == true)
                    {
                        remoteViews.SetViewVisibility(Resource.Id.ProgressBar, ViewStates.Gone);
                        remoteViews.SetViewVisibility(Resource.Id.lytAlert, ViewStates.Visible);
                        remoteViews.SetViewVisibility(Resource.Id.lytLoading, ViewStates.Gone);
                        SetAlert(remoteViews, "Prišlo je do napake pri inicializaciji VPN.");
                    }
                    else
                    {
                        // With neither extra present, the widget asks the VPN receiver for a state
                        // refresh and shows the settings-based layout in the meantime.
                        Intent requestIntent = new Intent(context, typeof(NORVARIO.SelfCare.App.Droid.Services.VpnManager.IntentReceiver))
                            .SetAction(RefreshTunnelAction);
                        PendingIntent pendingIntent = PendingIntent.GetBroadcast(context, 0, requestIntent, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable);
                        pendingIntent.Send();
                    }
                }
                // Only the ids named in the broadcast are updated, not every instance of this
                // widget.
                foreach (var widgetId in appWidgetIds)
                {
                    appWidgetManager.UpdateAppWidget(widgetId, remoteViews);
                }
            }
            else if (AppWidgetManager.ActionAppwidgetUpdate.Equals(intent?.Action) == true)
            {
                // A plain update with no ids, as NotifyWidget sends, only asks for a tunnel-state
                // refresh and redraws nothing itself.
                Intent requestIntent = new Intent(context, typeof(NORVARIO.SelfCare.App.Droid.Services.VpnManager.IntentReceiver))
                    .SetAction(RefreshTunnelAction);
                PendingIntent pendingIntent = PendingIntent.GetBroadcast(context, 0, requestIntent, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable);
                pendingIntent.Send();
            }
            else
            {
                // Any other broadcast redraws every placed instance of this widget, found by its
                // Java class name.
                int[] ids = appWidgetManager.GetAppWidgetIds(new ComponentName(context,
                    Java.Lang.Class.FromType(typeof(ToggleVpnWidgetProvider)).Name));
                var remoteViews = BuildRemoteViews(context, ids);
                foreach (var widgetId in ids)
                {
                    appWidgetManager.UpdateAppWidget(widgetId, remoteViews);
                }
            }
        }

        public override void OnUpdate(Context context, AppWidgetManager appWidgetManager, int[] appWidgetIds)
        {
            ComponentName thisWidget = new ComponentName(context, Java.Lang.Class.FromType(typeof(ToggleVpnWidgetProvider)).Name);
            // Updating by component name applies the same views to every instance, not only the
            // ids passed in; those ids go only into the tap intent.
            appWidgetManager.UpdateAppWidget(thisWidget, BuildRemoteViews(context, appWidgetIds));
        }

        // Builds the widget from saved settings. The logo opens the app, and the button sends the
        // tap broadcast for the given ids. The state views follow LastBroadcastedVpnState, or a
        // login alert appears when any credential or VPN setting is blank.
        private RemoteViews BuildRemoteViews(Context context, int[] appWidgetIds)
        {
            var widgetView = new RemoteViews(context.PackageName, Resource.Layout.ToggleVpnWidgetProvider);

            Intent openApp = new Intent(context, typeof(MainActivity));
            // Request code 0 with UpdateCurrent means all widget instances share one open-app
            // pending intent.
            PendingIntent openAppPendingIntent = PendingIntent.GetActivity(context, 0, openApp, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable);
            widgetView.SetOnClickPendingIntent(Resource.Id.lblLogo, openAppPendingIntent);

            // The tap intent carries this call's id array, so a later tap redraws exactly those
            // widgets.
            widgetView.SetOnClickPendingIntent(Resource.Id.btnIcon, GetPendingSelfIntent(context, appWidgetIds, ToggleVpnWidgetProvider.ToggleButtonClicked));

            try
            {
                // Same four-setting check as in the tap branch, but with a different alert text.
                if (string.IsNullOrWhiteSpace(App.Helpers.Settings.Username) == false
                    && string.IsNullOrWhiteSpace(App.Helpers.Settings.Password) == false
                    && string.IsNullOrWhiteSpace(App.Helpers.Settings.WidgetVpnEndpoint) == false
                    && string.IsNullOrWhiteSpace(App.Helpers.Settings.WidgetVpnPort) == false)
                {
                    var currentTunnelState = App.Helpers.Settings.LastBroadcastedVpnState;
                    widgetView.SetInt(Resource.Id.btnIcon, "setBackgroundResource", currentTunnelState == true ? Resource.Drawable.icon_vpn_toggle_active : Resource.Drawable.icon_vpn_toggle_inactive);
                    if (currentTunnelState == true)
                    {
                        widgetView.SetViewVisibility(Resource.Id.txtVpnStateInactive, ViewStates.Gone);
                        widgetView.SetViewVisibility(Resource.Id.txtVpnStateActive, ViewStates.Visible);
                        widgetView.SetTextColor(Resource.Id.txtToggleVpn, new Android.Graphics.Color(0, 0, 0));
                    }
                    else
                    {
                        widgetView.SetViewVisibility(Resource.Id.txtVpnStateInactive, ViewStates.Visible);
                        widgetView.SetViewVisibility(Resource.Id.txtVpnStateActive, ViewStates.Gone);
                        widgetView.SetTextColor(Resource.Id.txtToggleVpn, new Android.Graphics.Color(60, 60, 60));
                    }
                    widgetView.SetViewVisibility(Resource.Id.txtAlert, ViewStates.Gone);
                    widgetView.SetViewVisibility(Resource.Id.lytBtnWrapper, ViewStates.Visible);

                    // Every section's visibility is set explicitly, so the result does not depend
                    // on the layout's defaults.
                    widgetView.SetViewVisibility(Resource.Id.lytContent, ViewStates.Visible);
                    widgetView.SetViewVisibility(Resource.Id.lytAlert, ViewStates.Gone);
                    widgetView.SetViewVisibility(Resource.Id.lytLoading, ViewStates.Gone);
                }
                else
                {
                    // SetAlert shows the alert section; loading and content are then hidden so
                    // only the message is left.
                    SetAlert(widgetView, "Potrebno se je vsaj enkrat uspešno vpisati v aplikacijo Moj A1.");
                    widgetView.SetViewVisibility(Resource.Id.lytLoading, ViewStates.Gone);
                    widgetView.SetViewVisibility(Resource.Id.lytContent, ViewStates.Gone);
                }
            }
            catch (Exception ex) { }
            return widgetView;
        }

        // Builds an explicit broadcast back to this provider carrying the given action and ids.
        // The target and request code are fixed, so a later call with the same action replaces the
        // extras of earlier ones through UpdateCurrent, and every widget drawn with it sends the
        // newest id array.
        protected PendingIntent GetPendingSelfIntent(Context context, int[] appWidgetIds, string action)
        {
            Intent intent = new Intent(context, typeof(ToggleVpnWidgetProvider));
            intent.SetAction(action);
            intent.PutExtra(AppWidgetManager.ExtraAppwidgetIds, appWidgetIds);
            intent.PutExtra(VpnToggleClick, true);
            return PendingIntent.GetBroadcast(context, 0, intent, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable);
        }

        // Shows the alert section with the given text and hides the button wrapper. It leaves the
        // spinner, loading and content views unchanged, so callers hide those themselves where
        // needed.
        protected void SetAlert(RemoteViews widgetView, string alertText)
        {
            widgetView.SetViewVisibility(Resource.Id.txtAlert, ViewStates.Visible);
            widgetView.SetTextViewText(Resource.Id.txtAlert, alertText);
            widgetView.SetViewVisibility(Resource.Id.lytBtnWrapper, ViewStates.Gone);
            widgetView.SetViewVisibility(Resource.Id.lytAlert, ViewStates.Visible);
        }
    }
}
