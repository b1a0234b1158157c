/*
 * Runs a home-screen widget that shows VPN data usage and a button that switches the VPN tunnel on
 * or off. OnReceive branches on the incoming broadcast. A toggle click asks the web service for
 * tunnel data for the opposite of the last broadcast state, then forwards the serialized reply to
 * IntentReceiver. A refresh click reloads usage through UpdateWidget. A broadcast carrying widget
 * ids and a tunnel state redraws the button, and the system update action asks IntentReceiver for
 * tunnel states. UpdateWidget shows usage cached in Preferences per user and widget, then fetches
 * fresh usage and caches it. BuildRemoteViews wires the widget's clicks back to this receiver, and
 * SetAlert renders failures.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Android.App;
using Android.Appwidget;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.Views;
using Android.Widget;
using NORVARIO.SelfCare.App.Droid.Helpers;
using NORVARIO.SelfCare.App.Droid.Services.VpnManager;
using NORVARIO.SelfCare.App.Helpers;
using Bravinor.A1.SelfCare.Client;
using Bravinor.A1.SelfCare.Model.ParentalControl;
using Bravinor.A1.SelfCare.Model.Widgets;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace NORVARIO.SelfCare.App.Droid
{
    /// <summary>
    /// GetPendingSelfIntent attaches the two custom actions in this filter to the widget's clicks.
    /// The meta-data points the launcher at the widget's provider XML.
    /// </summary>
    [BroadcastReceiver(Label = "Moj A1 Vpn toggle and usage", Exported = false)]
    [IntentFilter(new[] { AppWidgetManager.ActionAppwidgetUpdate, ToggleButtonClicked, ManualVpnUsageRefreshClicked })]
    [MetaData("android.appwidget.provider", Resource = "@xml/moja1_vpntoggleusage_provider")]
    public class MojA1ToggleVpnWithUsageProvider : MojA1WidgetProviderBase
    {
        private const string VpnToggleClick = "VpnToggleClick";
        private const string VpnWidgetIdIdentifier = "VpnWidgetIdIdentifier";
        // Click actions. GetPendingSelfIntent sends them back to this receiver, and OnReceive
        // tells them apart by comparing the intent action.
        private const string ToggleButtonClicked = "moj.a1.app.action.TOGGLE_CLICKED";
        private const string ManualVpnUsageRefreshClicked = "moj.a1.app.action.MANUAL_VPNUSAGE_REFRESH";
        // These actions go to IntentReceiver, not to this class. One asks for the current tunnel
        // state, and the other two carry a toggle reply in the matching direction.
        private const string RefreshTunnelAction = "moj.a1.app.action.REFRESH_TUNNEL_STATES";
        private const string SetTunnelUp = "moj.a1.app.action.SET_TUNNEL_UP";
        private const string SetTunnelDown = "moj.a1.app.action.SET_TUNNEL_DOWN";

        public override async void OnReceive(Context context, Intent intent)
        {
            base.OnReceive(context, intent);
            // GoAsync keeps the broadcast alive after the awaits below return control to the
            // system. The Finish call at the end releases it, so each branch must fall through to
            // that call.
            var pendingResult = GoAsync();

            var appWidgetManager = AppWidgetManager.GetInstance(context);

            if (ToggleButtonClicked.Equals(intent?.Action))
            {
                int[] appWidgetIds = intent.Extras.GetIntArray("appWidgetIds");
                // The view is rebuilt from scratch so it gets the click handlers and the icon
                // matching the last known tunnel state.
                var toogleWidgetView = BuildRemoteViews(context, appWidgetIds);

                try
                {
                    // All four settings must be non-blank. Otherwise the alert below is set and
                    // the view is still pushed to every widget after the try block.
                    if (!string.IsNullOrWhiteSpace(Settings.Username)
                       && !string.IsNullOrWhiteSpace(Settings.Password)
                       && !string.IsNullOrWhiteSpace(Settings.WidgetVpnEndpoint)
                       && !string.IsNullOrWhiteSpace(Settings.WidgetVpnPort))
                    {
                        // Swapping the button for a spinner, and pushing it to each widget before
                        // the call, shows progress during a request that can take up to the
                        // 60-second timeout.
                        toogleWidgetView.SetViewVisibility(Resource.Id.widget_Toggle_loadingToggle, ViewStates.Visible);
                        toogleWidgetView.SetViewVisibility(Resource.Id.widget_Toggle_btnToggle, ViewStates.Gone);

                        foreach (var widgetId in appWidgetIds)
                        {
                            appWidgetManager.UpdateAppWidget(widgetId, toogleWidgetView);
                        }

                        VpnDataResponse response;
                        // The TunnelState branch further down writes this value. The request asks
                        // for its inverse: if the last broadcast said the tunnel is up (true),
                        // RequestedState is false and the action becomes SetTunnelDown.
                        var isTunnelUp = Settings.LastBroadcastedVpnState;
                        var vpnData = Settings.A1VpnData;

                        // A new client is created on each click, with its base address read from
                        // Preferences. If that preference is empty, the Uri constructor throws
                        // UriFormatException, and the final catch turns it into the generic VPN
                        // error alert.
                        Client = new WebApiClient(new HttpClient
                        {
                            Timeout = TimeSpan.FromSeconds(60),
                            BaseAddress = new System.Uri(Preferences.Get("WidgetServiceUriKey", string.Empty))
                        });

                        // Because of ConfigureAwait(false), the code after this await may run on a
                        // different thread than the one that started the receive.
                        response = await Client.Widgets().ToggleVpnDataAsync(new ToggleVpnDataRequest()
                        {
                            AppVpnData = vpnData,
                            Username = Settings.Username,
                            Password = Settings.Password,
                            RequestedState = !isTunnelUp
                        }).ConfigureAwait(false);

                        // On success the spinner stays visible in the view pushed after the try
                        // block. Only a broadcast that reaches the TunnelState branch sets
                        // loadingToggle back to Gone.
                        if (response != null)
                        {
                            // The reply travels as a JSON string in the "VpnDataResponse" extra,
                            // so the receiving side has to deserialize it into the same type.
                            var responseString = JsonConvert.SerializeObject(response);
                            var intentAction = isTunnelUp ? SetTunnelDown : SetTunnelUp;
                            var vpnIntent = new Intent(context, typeof(IntentReceiver)).SetAction(intentAction);
                            vpnIntent.PutExtra("VpnDataResponse", responseString);
                            // The request code is 0 and the flag is UpdateCurrent, so an earlier
                            // pending broadcast with the same action and target is reused with
                            // these new extras. Send dispatches it at once.
                            var pendingIntent = PendingIntent.GetBroadcast(context, 0, vpnIntent, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable);
                            pendingIntent.Send();
                        }
                    }
                    else
                    {
                        SetAlert(toogleWidgetView, "Potrebno se je uspešno prijaviti v aplikacijo Moj A1.");
                    }
                }
                catch (TaskCanceledException)
                {
                    // HttpClient reports its timeout as TaskCanceledException. The button is
                    // restored in every case, but the alert appears only when the active network
                    // lacks the Internet capability or there is no active network.
                    toogleWidgetView.SetViewVisibility(Resource.Id.widget_Toggle_loadingToggle, ViewStates.Gone);
                    toogleWidgetView.SetViewVisibility(Resource.Id.widget_Toggle_btnToggle, ViewStates.Visible);
                    var connectivity = ConnectivityManager.FromContext(context);
                    if (connectivity.GetNetworkCapabilities(connectivity.ActiveNetwork)
                        ?.HasCapability(NetCapability.Internet) != true)
                    {
                        SetAlert(toogleWidgetView, "Prenos podatkov ni na voljo. Preverite povezavo in/ali nastavitve za varčevanje z energijo.");
                    }
                }
                catch (HttpRequestException ex)
                {
                    // The three checks can each call SetAlert, and the last one that matches sets
                    // the text. For example, an unreachable network with no Internet capability
                    // ends with the third message, not the first.
                    if (ex.InnerException?.Message.Contains("Network is unreachable") ?? false)
                    {
                        SetAlert(toogleWidgetView, "Prenos podatkov ni na voljo. Vklopite mobilne podatke/Wi-Fi.");
                    }
                    if (ex.Message.Contains("An error occurred while sending"))
                    {
                        SetAlert(toogleWidgetView, "Prenos podatkov ni na voljo. Preverite povezavo in/ali nastavitve za varčevanje z energijo.");
                    }
                    var connectivity = ConnectivityManager.FromContext(context);
                    if (connectivity.GetNetworkCapabilities(connectivity.ActiveNetwork)
                        ?.HasCapability(NetCapability.Internet) != true)
                    {
                        SetAlert(toogleWidgetView, "Prenos podatkov ni na voljo. Preverite povezavo in/ali nastavitve za varčevanje z energijo.");
                    }
                }
                catch (WebApiException ex)
                {
                    // Three known service error codes get their own alert. Any other code falls to
                    // the default VPN-initialization message.
                    switch (ex.ErrorCode)
                    {
                        case "UserNotAuthorizedForThisApplication":
                            SetAlert(toogleWidgetView, "Nimate pravic za prijavo v izbrano aplikacijo!");
                            break;
                        case "WrongUsernamePassword":
                            SetAlert(toogleWidgetView, "Uporabniško ime ali geslo je napačno.");
                            break;

                        case "option_inactive":
                            SetAlert(toogleWidgetView, "Opcija A1 Protekt+ ni vklopljena.");
                            break;
                        default:
                            SetAlert(toogleWidgetView, "Napaka pri inicializaciji VPN. Preverite ali imate ustrezne pravice.");
                            break;
                    }
                    
                }
                catch (Exception)
                {
                    SetAlert(toogleWidgetView, "Prišlo je do napake pri inicializaciji VPN.");
                }

                // Runs after every outcome: success, an alert, or a handled exception. Each widget
                // id gets the final state of the same view.
                foreach (var widgetId in appWidgetIds)
                {
                    appWidgetManager.UpdateAppWidget(widgetId, toogleWidgetView);
                }
            }
            else if (ManualVpnUsageRefreshClicked.Equals(intent?.Action))
            {
                int[] appWidgetIds = intent.Extras.GetIntArray("appWidgetIds");
                // This bare view carries only the spinner change and no click handlers.
                // UpdateWidget then pushes views built by BuildRemoteViews for each widget.
                var updateViews = new RemoteViews(context.PackageName, Resource.Layout.VpnUsageWidgetWithToggleVPN);
                updateViews.SetViewVisibility(Resource.Id.widget_Toggle_loadingUsage, ViewStates.Visible);
                updateViews.SetViewVisibility(Resource.Id.widget_Toggle_btnRefresh, ViewStates.Gone);
                foreach (var widgetId in appWidgetIds)
                {
                    appWidgetManager.UpdateAppWidget(widgetId, updateViews);
                    // Widgets refresh one after another, each waiting for its own fetch. Passing
                    // true lets a failed fetch leave the error label visible.
                    await UpdateWidget(context, appWidgetManager, widgetId, true);
                }
            }
            else if (intent?.HasExtra("appWidgetIds") ?? false)
            {
                int[] appWidgetIds = intent.Extras.GetIntArray("appWidgetIds");
                var widgetView = BuildRemoteViews(context, appWidgetIds);

                if (intent.HasExtra("TunnelState"))
                {
                    try
                    {
                        bool currentState = intent.GetBooleanExtra("TunnelState", false);
                        // Storing the state lets the next toggle request its inverse, and lets
                        // BuildRemoteViews draw the matching icon.
                        Settings.LastBroadcastedVpnState = currentState;
                        Android.Util.Log.Debug("*VPN*", $"MojA1ToggleVpnWithUsageProvider received tunnel state: {currentState}");
                        // SetInt calls setBackgroundResource on the image view, picking the active
                        // drawable when the tunnel is up and the default one otherwise.
                        widgetView.SetInt(Resource.Id.MojA1Vpn_widget_btnVpnImage, "setBackgroundResource", currentState ? Resource.Drawable.vpn_active : Resource.Drawable.vpn_default);

                        if (currentState)
                        {
                            widgetView.SetViewVisibility(Resource.Id.widget_Toggle_btnConnect, ViewStates.Gone);
                            widgetView.SetViewVisibility(Resource.Id.widget_Toggle_btnDisconnect, ViewStates.Visible);
                            // The label text is black while the tunnel is up and dark gray (60,
                            // 60, 60) while it is down.
                            widgetView.SetTextColor(Resource.Id.widget_Toggle_tvVpnTunnelState, new global::Android.Graphics.Color(00,00,00));
                        }
                        else
                        {
                            widgetView.SetViewVisibility(Resource.Id.widget_Toggle_btnConnect, ViewStates.Visible);
                            widgetView.SetViewVisibility(Resource.Id.widget_Toggle_btnDisconnect, ViewStates.Gone);
                            widgetView.SetTextColor(Resource.Id.widget_Toggle_tvVpnTunnelState, new global::Android.Graphics.Color(60,60,60));
                        }

                        // These lines return the widget from the toggle's loading or alert state
                        // to its normal layout: info hidden, usage, button and ring shown, spinner
                        // hidden.
                        widgetView.SetViewVisibility(Resource.Id.widget_Toggle_tvInfo, ViewStates.Gone);
                        widgetView.SetViewVisibility(Resource.Id.widget_Toggle_usageLayout, ViewStates.Visible);
                        widgetView.SetViewVisibility(Resource.Id.widget_Toggle_btnToggle, ViewStates.Visible);
                        widgetView.SetViewVisibility(Resource.Id.widget_Toggle_loadingToggle, ViewStates.Gone);
                        widgetView.SetViewVisibility(Resource.Id.widget_Toggle_ringLayout, ViewStates.Visible);
                    }
                    catch (Exception)
                    {
                        Android.Util.Log.Debug("*VPN*", $"MojA1ToggleVpnWithUsageProvider exception!");
                    }
                }
                else
                {
                    if (intent.HasExtra("ErrorCode"))
                    {
                        // When an ErrorCode extra is present, the spinner is hidden and the error
                        // label shown. The view is still pushed below without SetAlert text.
                        widgetView.SetViewVisibility(Resource.Id.widget_Toggle_loadingToggle, ViewStates.Gone);
                        widgetView.SetViewVisibility(Resource.Id.tvErrorLabel, ViewStates.Visible);
                        widgetView.SetViewVisibility(Resource.Id.widget_Toggle_tvInfo, ViewStates.Gone);
                    }
                    else
                    {
                        // With neither extra present, the widget asks IntentReceiver for the
                        // tunnel state. The view built above is pushed meanwhile.
                        var intentAction = new Intent(context, typeof(IntentReceiver)).SetAction(RefreshTunnelAction);
                        PendingIntent.GetBroadcast(context, 0, intentAction, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable).Send();
                    }
                }

                foreach (var widgetId in appWidgetIds)
                {
                    appWidgetManager.UpdateAppWidget(widgetId, widgetView);
                }
            }
            else if (AppWidgetManager.ActionAppwidgetUpdate.Equals(intent?.Action))
            {
                // The system update action triggers only a tunnel-state request here. The usage
                // refresh is not started from this branch.
                var intentAction = new Intent(context, typeof(IntentReceiver)).SetAction(RefreshTunnelAction);

                PendingIntent.GetBroadcast(context, 0, intentAction, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable).Send();
            }
            else
            {
                // Any remaining broadcast looks up every instance of this provider, pushes a fresh
                // view to each, then hands the ids, queried again, to OnUpdate.
                int[] appWidgetIds = appWidgetManager.GetAppWidgetIds(new ComponentName(context, Java.Lang.Class.FromType(typeof(MojA1ToggleVpnWithUsageProvider)).Name));
                var widgetView = BuildRemoteViews(context, appWidgetIds);

                foreach (var widgetId in appWidgetIds)
                {
                    appWidgetManager.UpdateAppWidget(widgetId, widgetView);
                }

                OnUpdate(
                    context,
                    appWidgetManager,
                    AppWidgetManager.GetInstance(context).GetAppWidgetIds(new ComponentName(context, Java.Lang.Class.FromType(typeof(MojA1ToggleVpnWithUsageProvider)).Name)));
            }
            pendingResult?.Finish();
        }

        // Fills one widget's usage. hasError starts true and is cleared only after the service
        // call returns, so any early exit or exception counts as a failure in the finally block.
        protected async override Task UpdateWidget(Context context, AppWidgetManager appWidgetManager, int widgetId, bool isManualRefresh)
        {
            var hasError = true;
            // All instance ids of this provider go into the click intents, so a refresh click on
            // any instance refreshes every instance.
            var widgetBaseView = BuildRemoteViews(context, appWidgetManager.GetAppWidgetIds(new ComponentName(context, Java.Lang.Class.FromType(typeof(MojA1ToggleVpnWithUsageProvider)).Name)));
            widgetBaseView.SetViewVisibility(Resource.Id.widget_Toggle_ringLayout, ViewStates.Visible);
            RenderCircle(Resource.Id.ring_2, widgetBaseView);
            widgetBaseView.SetViewVisibility(Resource.Id.widget_Toggle_btnRefresh, ViewStates.Gone);
            widgetBaseView.SetViewVisibility(Resource.Id.widget_Toggle_loadingUsage, ViewStates.Visible);
            appWidgetManager.UpdateAppWidget(widgetId, widgetBaseView);
            VpnUsage response = null;

            try
            {
                // The cache key joins a prefix, the username and the widget id, for example
                // "WidgetCachedResponseKey-<username>-42". Each user and widget pair therefore
                // keeps its own copy.
                string cachedVpnUsage = Xamarin.Essentials.Preferences.Get("WidgetCachedResponseKey" + "-" + Settings.Username + "-" + widgetId, string.Empty);
                if (!string.IsNullOrWhiteSpace(cachedVpnUsage))
                {
                    response = JsonConvert.DeserializeObject<VpnUsage>(cachedVpnUsage);
                    var cachedTime = Xamarin.Essentials.Preferences.Get("WidgetCacheTimeKey" + "-" + Settings.Username + "-" + widgetId, (long)0);
                    // The cached usage is bound and pushed first, so the widget shows the last
                    // known figure while the live request runs. cachedTime falls back to 0 when no
                    // time was stored.
                    Bind(widgetBaseView, response, context, cachedTime);
                    appWidgetManager.UpdateAppWidget(widgetId, widgetBaseView);
                }

                // Unlike the toggle, this fetch needs only username and password. The VPN endpoint
                // and port are not checked.
                if (!string.IsNullOrWhiteSpace(Settings.Username) && !string.IsNullOrWhiteSpace(Settings.Password))
                {
                    Client = new WebApiClient(new HttpClient
                    {
                        Timeout = TimeSpan.FromSeconds(60),
                        BaseAddress = new System.Uri(Xamarin.Essentials.Preferences.Get("WidgetServiceUriKey", string.Empty))
                    });
                    response = await Client.Widgets().GetVpnUsageForWidgetAsync(new VpnUsageRequest()
                    {
                        Username = Settings.Username,
                        Password = Settings.Password,
                    }).ConfigureAwait(false);

                    // RetryCount is declared outside this class. It is reset here only after a
                    // successful fetch.
                    RetryCount = 0;
                    hasError = false;
                }
                else
                {
                    // hasError stays true here, so a manual refresh also shows the error label
                    // through the finally block.
                    SetAlert(widgetBaseView, "Potrebno se je vsaj enkrat uspešno vpisati v aplikacijo Moj A1.");
                }
            }
            catch (TaskCanceledException)
            {
                var connectivity = ConnectivityManager.FromContext(context);
                if (connectivity.GetNetworkCapabilities(connectivity.ActiveNetwork)
                    ?.HasCapability(NetCapability.Internet) != true)
                {
                    SetAlert(widgetBaseView, "Prenos podatkov ni na voljo. Preverite povezavo in/ali nastavitve za varčevanje z energijo.");
                }
                else
                {
                    // When the network is present but the request timed out, the usage layout
                    // stays visible, any earlier alert is hidden and the error label is shown.
                    widgetBaseView.SetViewVisibility(Resource.Id.widget_Toggle_tvInfo, ViewStates.Gone);
                    widgetBaseView.SetViewVisibility(Resource.Id.tvAlert, ViewStates.Gone);
                    widgetBaseView.SetViewVisibility(Resource.Id.widget_Toggle_usageLayout, ViewStates.Visible);
                    widgetBaseView.SetViewVisibility(Resource.Id.tvErrorLabel, ViewStates.Visible);
                }
            }
            catch (HttpRequestException ex)
            {
                if (ex.InnerException?.Message.Contains("Network is unreachable") ?? false)
                {
                    SetAlert(widgetBaseView, "Prenos podatkov ni na voljo. Vklopite mobilne podatke/Wi-Fi.");
                }
                if (ex.Message.Contains("An error occurred while sending"))
                {
                    SetAlert(widgetBaseView, "Prenos podatkov ni na voljo. Preverite povezavo in/ali nastavitve za varčevanje z energijo.");
                }
                var connectivity = ConnectivityManager.FromContext(context);
                if (connectivity.GetNetworkCapabilities(connectivity.ActiveNetwork)
                    ?.HasCapability(NetCapability.Internet) != true)
                {
                    SetAlert(widgetBaseView, "Prenos podatkov ni na voljo. Preverite povezavo in/ali nastavitve za varčevanje z energijo.");
                }
            }
            catch (WebApiException ex)
            {
                // Unlisted error codes set no alert. The cached usage bound earlier stays on
                // screen.
                switch (ex.ErrorCode)
                {
                    case "UserNotAuthorizedForThisApplication":
                        SetAlert(widgetBaseView, "Nimate pravic za prijavo v izbrano aplikacijo!");
                        break;
                    case "WrongUsernamePassword":
                        SetAlert(widgetBaseView, "Uporabniško ime ali geslo je napačno.");
                        break;
                    case "option_inactive":
                        SetAlert(widgetBaseView, "Opcija A1 Protekt+ ni vklopljena.");
                        break;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // The error label is visible only when the fetch failed and the refresh was
                // manual. On an automatic refresh that fails, this hides it even if SetAlert had
                // just shown it.
                widgetBaseView.SetViewVisibility(Resource.Id.tvErrorLabel, !hasError || !isManualRefresh ? ViewStates.Gone : ViewStates.Visible);
                widgetBaseView.SetViewVisibility(Resource.Id.widget_Toggle_btnRefresh, ViewStates.Visible);
                widgetBaseView.SetViewVisibility(Resource.Id.widget_Toggle_loadingUsage, ViewStates.Gone);
            }
            // Reached after the finally block, so a fresh response is bound and cached even though
            // the spinner was already hidden; if the fetch failed, the cached copy bound earlier
            // is kept as is.
            if (response != null && !hasError)
            {
                Bind(widgetBaseView, response, context, 0);
                Xamarin.Essentials.Preferences.Set("WidgetCachedResponseKey" + "-" + Settings.Username + "-" + widgetId, Newtonsoft.Json.JsonConvert.SerializeObject(response));
				Xamarin.Essentials.Preferences.Set("WidgetCacheTimeKey" + "-" + Settings.Username + "-" + widgetId, DateTime.Now.Ticks);
            }
            // This single push carries the final state of the view: the finally block's changes
            // plus any fresh binding.
            appWidgetManager.UpdateAppWidget(widgetId, widgetBaseView);
        }

        private RemoteViews BuildRemoteViews(Context context, int[] appWidgetIds)
        {
            // Every call starts from the layout file, so nothing set on an earlier view carries
            // over.
            var widgetView = new RemoteViews(context.PackageName, Resource.Layout.VpnUsageWidgetWithToggleVPN);
            // Tapping the widget body opens MainActivity. The VPN image and the refresh area send
            // the two custom actions back to this receiver.
            widgetView.SetOnClickPendingIntent(Resource.Id.mojA1_wVpnUsageToggle, PendingIntent.GetActivity(context, 0, new Intent(context, typeof(MainActivity)), PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable));
            widgetView.SetOnClickPendingIntent(Resource.Id.MojA1Vpn_widget_btnVpnImage, GetPendingSelfIntent(context, appWidgetIds, ToggleButtonClicked));
            widgetView.SetOnClickPendingIntent(Resource.Id.widget_Toggle_refreshArea, GetPendingSelfIntent(context, appWidgetIds, ManualVpnUsageRefreshClicked));

            try
            {
                // The icon is set from the stored tunnel state only when all four settings are
                // present. Otherwise the layout's own background stays.
                if (!string.IsNullOrWhiteSpace(Settings.Username)
                       && !string.IsNullOrWhiteSpace(Settings.Password)
                       && !string.IsNullOrWhiteSpace(Settings.WidgetVpnEndpoint)
                       && !string.IsNullOrWhiteSpace(Settings.WidgetVpnPort))
                {
                    bool isTunnelUp = Settings.LastBroadcastedVpnState;
                    widgetView.SetInt(Resource.Id.MojA1Vpn_widget_btnVpnImage, "setBackgroundResource", isTunnelUp ? Resource.Drawable.vpn_active : Resource.Drawable.vpn_default);
                }
            }
            catch (Exception)
            {
            }

            return widgetView;
        }

        protected PendingIntent GetPendingSelfIntent(Context context, int[] appWidgetIds, string action)
        {
            // The intent names this class explicitly and carries the widget ids that OnReceive
            // reads back from the "appWidgetIds" extra.
            var intent = new Intent(context, typeof(MojA1ToggleVpnWithUsageProvider));
            intent.SetAction(action);
            intent.PutExtra("appWidgetIds", appWidgetIds);
            intent.PutExtra(VpnToggleClick, true);
            // Intents that differ only in extras map to the same PendingIntent, and UpdateCurrent
            // overwrites its extras. The latest id list therefore applies to all widgets; distinct
            // actions stay distinct.
            return PendingIntent.GetBroadcast(context, 0, intent, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable);
        }

        protected void SetAlert(RemoteViews widgetView, string alertText)
        {
            // The usage area is replaced with the alert text and the error label is turned on.
            // Calling this twice on one view leaves the second text.
            widgetView.SetViewVisibility(Resource.Id.widget_Toggle_tvInfo, ViewStates.Gone);
            widgetView.SetViewVisibility(Resource.Id.tvAlert, ViewStates.Visible);
            widgetView.SetTextViewText(Resource.Id.tvAlert, alertText);
            widgetView.SetViewVisibility(Resource.Id.widget_Toggle_usageLayout, ViewStates.Gone);
            widgetView.SetViewVisibility(Resource.Id.tvErrorLabel, ViewStates.Visible);
        }

        protected void RenderCircle(int resId, RemoteViews updateViews)
        {
            var paint = new Paint { AntiAlias = true };
            paint.SetStyle(Paint.Style.Stroke);
            paint.StrokeWidth = 1;
            paint.Color = Android.Graphics.Color.Rgb(212, 0, 0);
            // The ring is an 80×80 ARGB bitmap with a 1-pixel red outline, inset by 1 pixel so the
            // stroke is not clipped at the edges.
            var mutableBitmap = Bitmap.CreateBitmap(80, 80, Bitmap.Config.Argb8888);
            var canvas = new Canvas(mutableBitmap);
            canvas.DrawOval(new RectF(1, 1, 79, 79), paint);

            updateViews.SetImageViewBitmap(resId, mutableBitmap);
        }

        // Usage is expected as "<value> <unit>", for example "1.5 GB": the first token goes into
        // the large text and the second into the small one. A null response, or one without
        // usage, shows the "no data" alert.
        protected void Bind(RemoteViews widgetView, VpnUsage response, Context context, long cachedTime = 0)
        {
            if (response?.Usage != null)
            {
                // Split always returns at least one element. Repeated spaces create empty tokens:
                // "1.5  GB" yields an empty unit.
                var usageSplit = response.Usage.Split(' ');
                TextMeterImplementation txm = new TextMeterImplementation();
                var firstStatement = usageSplit.Length > 0 ? usageSplit[0] : string.Empty;
                var secondStatement = usageSplit.Length > 1 ? usageSplit[1] : string.Empty;

                // Both tokens are measured as two lines. The font starts at 26 sp and drops by 1
                // until MeasureTextSize, called with 100, returns at most 60.
                var stringToMeasure = firstStatement + "\n" + secondStatement;
                var size = 26;
                while (txm.MeasureTextSize(stringToMeasure, 100, size) > 60)
                {
                    size--;
                }

                // The unit text is 6 sp smaller with a floor of 6. Size 26 gives 20, while size 12
                // gives 6 because 12 − 6 is not greater than 6.
                var unitSize = size - 6 > 6 ? size - 6 : 6;

                widgetView.SetTextViewTextSize(Resource.Id.tvMojA1Vpnus, (int)global::Android.Util.ComplexUnitType.Sp, size);
                widgetView.SetTextViewTextSize(Resource.Id.tvMojA1Vpnds, (int)global::Android.Util.ComplexUnitType.Sp, unitSize);

                if (usageSplit.Length > 0)
                {
                    widgetView.SetTextViewText(Resource.Id.tvMojA1Vpnus, usageSplit[0]);
                }
                if (usageSplit.Length > 1)
                {
                    widgetView.SetTextViewText(Resource.Id.tvMojA1Vpnds, usageSplit[1]);
                }
                else
                {
                    // Clearing the unit matters because UpdateWidget can bind twice on one view. A
                    // unit from the cached copy would otherwise remain after a fresh value without
                    // one.
                    widgetView.SetTextViewText(Resource.Id.tvMojA1Vpnds, "");
                }

                widgetView.SetViewVisibility(Resource.Id.tvAlert, ViewStates.Gone);
                widgetView.SetViewVisibility(Resource.Id.widget_Toggle_tvInfo, ViewStates.Gone);
                widgetView.SetViewVisibility(Resource.Id.widget_Toggle_usageLayout, ViewStates.Visible);
                widgetView.SetViewVisibility(Resource.Id.widget_Toggle_unitLayout, ViewStates.Visible);

                return;
            }

            // Reached when the response is null or has no usage string.
            SetAlert(widgetView, "Ni podatkov!");
        }
    }
}
