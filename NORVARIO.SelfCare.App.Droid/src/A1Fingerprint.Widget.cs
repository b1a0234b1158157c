/*
 * Keeps a home-screen widget showing the account overview: data usage and total cost for postpaid
 * mobile lines, or balance and expiry date for prepaid ones. Each refresh shows the cached
 * response stored for this user and widget first. It then calls the web API with the stored
 * credentials and service selection, binds the new response and caches it with its time. Every
 * step edits one shared RemoteViews and pushes it with UpdateAppWidget, so the spinner, alerts and
 * data appear in stages. Failures are sorted by exception type and error code into alert messages.
 */
using Android.Appwidget;
using Android.App;
using Android.Content;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Android.Widget;
using Android.OS;
using Android.Graphics;
using Android.Views;
using SelfCareXS = NORVARIO.SelfCare.App.Helpers.Settings;
using Bravinor.A1.SelfCare.Client;
using Bravinor.A1.SelfCare.Model.Widgets;
using Xamarin.Essentials;
using Newtonsoft.Json;
using Android.Net;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Usage;
using System.Globalization;

namespace NORVARIO.SelfCare.App.Droid
{
    /// <summary>
    /// Registered as a non-exported receiver for widget update and delete broadcasts; the widget's
    /// size and layout settings come from the provider XML named in the metadata.
    /// </summary>
    [BroadcastReceiver(Label = "Moj A1", Exported = false)]
    [IntentFilter(new[] { "android.appwidget.action.APPWIDGET_UPDATE", "android.appwidget.action.APPWIDGET_DELETED" })]
    [MetaData("android.appwidget.provider", Resource = "@xml/moja1_widget_provider")]
    public class MojA1WidgetProvider : MojA1WidgetProviderBase
    {
        // Rebuilt at the start of every UpdateWidget call and then changed by Bind and both
        // SetAlert overloads, so those helpers only work after UpdateWidget has created it.
        private RemoteViews _remoteViews;

        // Splits broadcasts into two paths: a single-widget refresh, such as the one the refresh
        // button sends, or a refresh of every instance of this provider.
        public override async void OnReceive(Context context, Intent intent)
        {
            AppWidgetManager widgetManager = AppWidgetManager.GetInstance(context);
            // The system update broadcast carries the plural widget-ids extra rather than this
            // singular one, so it falls through to the else branch and OnUpdate.
            if (intent?.HasExtra(AppWidgetManager.ExtraAppwidgetId) == true)
            {
                // GoAsync keeps the broadcast alive while the network call and any five-second
                // alert are awaited; Finish must run afterwards to release it.
                var pendingResult = GoAsync();
                await UpdateWidget(context,
                                   widgetManager,
                                   intent.GetIntExtra(AppWidgetManager.ExtraAppwidgetId, 0),
                                   intent.GetBooleanExtra(ManualRefreshIntentKey, false));
                pendingResult.Finish();
                return;
            }
            else
            {
                // Looks up every widget id bound to this provider class and refreshes them one
                // after another through the base OnUpdate.
                OnUpdate(context, widgetManager, AppWidgetManager.GetInstance(context).GetAppWidgetIds(new ComponentName(context, Java.Lang.Class.FromType(typeof(MojA1WidgetProvider)).Name)));
            }
        }

        // Runs in stages: wire the clicks, show the spinner, show the cached data, fetch fresh
        // data, then on success bind and cache it. Every exit from the inner try passes through
        // the finally block, which restores the refresh button.
        protected override async Task UpdateWidget(Context context, AppWidgetManager appWidgetManager, int widgetId, bool isManualRefresh)
        {
            _remoteViews = new RemoteViews(context.PackageName, Resource.Layout.moja1_widget);
            // Stays true unless the API call returns; the finally block uses it to decide whether
            // the manual-refresh area stays visible.
            var hasError = true;

            // The widget id is the request code so that each widget gets its own PendingIntent.
            // With one shared code, UpdateCurrent would overwrite the extras and every button
            // would refresh the same widget.
            _remoteViews.SetOnClickPendingIntent(Resource.Id.appwidget_refresh, PendingIntent
                .GetBroadcast(context,
                              widgetId,
                              new Intent(context, typeof(MojA1WidgetProvider))
                                    .SetAction(AppWidgetManager.ActionAppwidgetUpdate)
                                    .PutExtra(AppWidgetManager.ExtraAppwidgetId, widgetId)
                                    .PutExtra(ManualRefreshIntentKey, true),
                              PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable));

            // The setup button opens the main activity with this widget's id as a string extra,
            // again using the id as the request code to keep intents apart.
            _remoteViews.SetOnClickPendingIntent(Resource.Id.appwidget_setup,
                                                 PendingIntent.GetActivity(context, widgetId,
                                                                           new Intent(context, typeof(MainActivity))
                                                                           .PutExtra(XApp.WidgetSetupExtra, $"{widgetId}"),
                                                                           PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable));

            // Tapping anywhere else opens the main activity; request code 0 gives one shared
            // intent for all widgets, which is enough because it carries no extras.
            _remoteViews.SetOnClickPendingIntent(Resource.Id.widgetContainer,
                                                 PendingIntent.GetActivity(context, 0, new Intent(context, typeof(MainActivity)), PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable));

            // Both usage rings are drawn before any data arrives, so the layout looks the same
            // whichever ring Bind shows later.
            RenderCircle(Resource.Id.imgUsage_Circle, _remoteViews);
            RenderCircle(Resource.Id.imgUsage_CircleData, _remoteViews);

            // Swaps the refresh button for the progress indicator and pushes it at once, so the
            // user sees the refresh start before the network wait.
            _remoteViews.SetViewVisibility(Resource.Id.appwidget_refreshing, ViewStates.Visible);
            _remoteViews.SetViewVisibility(Resource.Id.appwidget_refresh, ViewStates.Gone);
            appWidgetManager.UpdateAppWidget(widgetId, _remoteViews);

            AccountOverviewResponse response = null;
            try
            {
                // Records which handled exception occurred: 1 is a cancelled task (including the
                // 60-second timeout), 2 is an HTTP request failure, 3 is an API error with an
                // error code.
                var mode = 0;
                object error = null;

                try
                {
                    // Every per-widget key has the form name-username-widgetId, for example
                    // WidgetCachedResponseKey-u1-7, so each account and widget instance keeps its
                    // own cache.
                    var cachedResponse = Preferences.Get($"{WidgetCachedResponseKey}-{SelfCareXS.Username}-{widgetId}", string.Empty);

                    if (!string.IsNullOrWhiteSpace(cachedResponse))
                    {
                        response = JsonConvert.DeserializeObject<AccountOverviewResponse>(cachedResponse, new JsonSerializerSettings { MaxDepth = 4 });
                        // The stored value is DateTime ticks; if none was stored the default 0
                        // makes Bind show the current time instead.
                        var time = Preferences.Get($"{WidgetCacheTimeKey}-{SelfCareXS.Username}-{widgetId}", 0L);

                        // Shows the cached data right away, with its cache time, while the fresh
                        // request is still running.
                        Bind(response, context, time);

                        appWidgetManager.UpdateAppWidget(widgetId, _remoteViews);
                    }

                    // Without saved credentials there is nothing to fetch; the setup message and
                    // button are shown, and the finally block pushes them.
                    if (!string.IsNullOrWhiteSpace(SelfCareXS.Username) && !string.IsNullOrWhiteSpace(SelfCareXS.Password))
                    {
                        var serviceValue = Preferences.Get($"{WidgetServiceKey}-{SelfCareXS.Username}-{widgetId}", null);
                        var serviceTypeValue = Preferences.Get($"{WidgetServiceTypeKey}-{SelfCareXS.Username}-{widgetId}", string.Empty);

                        // An empty or unknown stored type fails TryParse and falls back to Mobile.
                        var serviceType = Enum.TryParse(serviceTypeValue, out SubscriberServiceType outputMode)
                                            ? outputMode : SubscriberServiceType.Mobile;
                        var ban = Preferences.Get($"{WidgetServiceBanKey}-{SelfCareXS.Username}-{widgetId}", null);
                        var ben = Preferences.Get($"{WidgetServiceBenKey}-{SelfCareXS.Username}-{widgetId}", null);

                        // A new client is made on every refresh from a base address stored once
                        // for all widgets rather than per user; the 60-second timeout ends in a
                        // TaskCanceledException, handled as mode 1.
                        Client = new WebApiClient(new HttpClient
                        {
                            Timeout = TimeSpan.FromSeconds(60),
                            BaseAddress = new System.Uri(Preferences.Get(WidgetServiceUriKey, string.Empty))
                        });

                        response = await Client.Widgets().GetAccountOverviewAsync(new AccountOverviewRequest
                        {
                            Username = SelfCareXS.Username,
                            Password = SelfCareXS.Password,
                            Service = serviceValue,
                            ServiceType = serviceType,
                            Ban = ban,
                            Ben = ben
                        });

                        // Resets the retry counter shared through the base class after a
                        // successful call.
                        RetryCount = 0;
                        hasError = false;
                    }
                    else
                    {
                        SetAlert("Potrebno se je vsaj enkrat uspešno vpisati v aplikacijo Moj A1.");
                        _remoteViews.SetViewVisibility(Resource.Id.appwidget_setup, ViewStates.Visible);
                        return;
                    }
                }
                catch (TaskCanceledException ex)
                {
                    // The exception is kept so the switch below can check its message or error
                    // code after the catch has ended.
                    error = ex;
                    mode = 1;
                }
                catch (HttpRequestException ex)
                {
                    error = ex;
                    mode = 2;
                }
                catch (WebApiException ex)
                {
                    error = ex;
                    mode = 3;
                }
                catch (Exception)
                {
                    // Any other failure ends quietly; the finally block still restores the refresh
                    // button and the cached data stays on screen.
                    return;
                }

                // Mode 0 means the call succeeded, so no case matches and control goes on to bind
                // the fresh response.
                switch (mode)
                {
                    case 1:
                        var connectivityManager = ConnectivityManager.FromContext(context);
                        var capabilities = connectivityManager.GetNetworkCapabilities(connectivityManager.ActiveNetwork);

                        // A null capabilities object, when there is no active network, counts as
                        // no internet. If internet is reported, the timeout shows no alert.
                        if (capabilities?.HasCapability(NetCapability.Internet) != true)
                        {
                            await SetAlert("Prenos podatkov ni na voljo. Preverite povezavo in/ali nastavitve za varčevanje z energijo.",
                                           appWidgetManager, widgetId);
                        }
                        // Each case returns, so a failed refresh never overwrites the cache; the
                        // awaited alert has already finished its five-second cycle before the
                        // finally block runs.
                        return;

                    case 2:

                        var httpException = (HttpRequestException)error;

                        // Messages are checked from most to least specific: an unreachable
                        // network, then a generic send failure, then an active-network check as a
                        // last resort.
                        if (httpException.InnerException?.Message.Contains("Network is unreachable") == true)
                        {
                            await SetAlert("Prenos podatkov ni na voljo. Vklopite mobilne podatke/Wi-Fi.", appWidgetManager, widgetId);
                        }
                        else if (httpException.Message.Contains("An error occurred while sending"))
                        {
                            await SetAlert("Prenos podatkov ni na voljo. Preverite povezavo in/ali nastavitve za varčevanje z energijo.",
                                           appWidgetManager, widgetId);
                        }
                        else
                        {
                            var manager = Android.Net.ConnectivityManager.FromContext(context);
                            var capabilitiesInt = manager.GetNetworkCapabilities(manager.ActiveNetwork);

                            if (capabilitiesInt?.HasCapability(NetCapability.Internet) != true)
                            {
                                await SetAlert("Prenos podatkov ni na voljo. Preverite povezavo in/ali nastavitve za varčevanje z energijo.",
                                               appWidgetManager, widgetId);
                            }
                        }

                        return;

                    case 3:

                        var webApiException = (WebApiException)error;

                        // Only these two error codes produce an alert; any other code returns
                        // without a message.
                        switch (webApiException.ErrorCode)
                        {
                            case "WrongUsernamePassword":
                                await SetAlert("Uporabniško ime ali geslo je napačno.", appWidgetManager, widgetId);
                                break;

                            case "UserNotAuthorizedForThisApplication":
                                await SetAlert("Nimate pravic za prijavo v izbrano aplikacijo!", appWidgetManager, widgetId);
                                break;
                        }
                        return;
                }
            }
            finally
            {
                // The manual-refresh area stays visible only after a failed refresh the user
                // started; automatic updates hide it even after an error.
                _remoteViews.SetViewVisibility(Resource.Id.appwidget_refreshLayout, (hasError && isManualRefresh) ? ViewStates.Visible : ViewStates.Gone);
                _remoteViews.SetViewVisibility(Resource.Id.appwidget_refresh, ViewStates.Visible);
                _remoteViews.SetViewVisibility(Resource.Id.appwidget_refreshing, ViewStates.Gone);
                appWidgetManager.UpdateAppWidget(widgetId, _remoteViews);
            }

            // A successful fetch is bound with no cached time, so the timestamp shows the current
            // time.
            Bind(response, context);

            // Saves the fresh response and its tick time so the next refresh can show it at once.
            // A null response is written as the JSON text null, which reads back as null and makes
            // Bind show the no-data alert.
            Preferences.Set($"{WidgetCachedResponseKey}-{SelfCareXS.Username}-{widgetId}",
                            JsonConvert.SerializeObject(response, new JsonSerializerSettings { MaxDepth = 4 }));
            Preferences.Set($"{WidgetCacheTimeKey}-{SelfCareXS.Username}-{widgetId}", DateTime.Now.Ticks);

            appWidgetManager.UpdateAppWidget(widgetId, _remoteViews);
        }

        // Maps a response onto the views. Postpaid mobile lines show usage rings and total cost,
        // postpaid non-mobile lines get an alert, and prepaid lines show balance and expiry.
        // Changes are not pushed here; the caller calls UpdateAppWidget.
        protected void Bind(AccountOverviewResponse response, Context context, long cachedTime = 0)
        {
            if (response != null)
            {
                _remoteViews.SetViewVisibility(Resource.Id.appwidget_alert, ViewStates.Gone);
                _remoteViews.SetTextViewText(Resource.Id.appwidget_msisdn, response.Service ?? "");
                // Example: cached ticks for 5 March 2024 14:07 show 05.03.2024, 14:07; a
                // cachedTime of 0 shows the current time.
                _remoteViews.SetTextViewText(Resource.Id.appwidget_time,
                                             $"{(cachedTime > 0 ? new DateTime(cachedTime) : DateTime.Now):dd.MM.yyyy, HH:mm}");
                _remoteViews.SetViewVisibility(Resource.Id.appwidget_content, ViewStates.Visible);
                // The setup button stays visible whenever the user has more than one service, so
                // another one can be chosen for this widget.
                _remoteViews.SetViewVisibility(Resource.Id.appwidget_setup, response.HasUserOnlyOneService ? ViewStates.Gone : ViewStates.Visible);

                if (!response.IsPrepaid)
                {
                    if (response.ServiceType == SubscriberServiceType.Mobile)
                    {
                        _remoteViews.SetViewVisibility(Resource.Id.appwidget_layout_box, ViewStates.Visible);
                        _remoteViews.SetViewVisibility(Resource.Id.appwidget_prepaid_layout_box, ViewStates.Gone);

                        // The two-ring layout is used only when a quick usage with the UsageeuKey
                        // key is present; otherwise a single data ring is shown.
                        if (response.UsageOverview?.QuickUsages?.Any(o => o.Key.Equals(UsageeuKey, StringComparison.OrdinalIgnoreCase)) == true)
                        {
                            _remoteViews.SetViewVisibility(Resource.Id.appwidget_layout_circle, ViewStates.Visible);
                            _remoteViews.SetViewVisibility(Resource.Id.appwidget_layout_dataCircle, ViewStates.Gone);

                            var usage = response.UsageOverview?.QuickUsages?.FirstOrDefault(o => o.Key.Equals(UsageKey, StringComparison.OrdinalIgnoreCase));
                            var roamingDataUsage = response.UsageOverview?.QuickUsages?.FirstOrDefault(o => o.Key.Equals(UsageeuKey, StringComparison.OrdinalIgnoreCase));

                            // A negative value shows the error icon in place of the number. A
                            // missing entry makes the comparison false, so it falls to the else
                            // branch and shows 0 MB.
                            if (usage?.Value < 0)
                            {
                                _remoteViews.SetViewVisibility(Resource.Id.appwidget_usage_value, ViewStates.Gone);
                                _remoteViews.SetViewVisibility(Resource.Id.appwidget_usage_unit, ViewStates.Gone);
                                _remoteViews.SetViewVisibility(Resource.Id.appwidget_error_icon, ViewStates.Visible);
                            }
                            else
                            {
                                _remoteViews.SetTextViewText(
                                    Resource.Id.appwidget_usage_value,
                                    GetConvertedValue(usage?.Value));
                                _remoteViews.SetTextViewText(
                                    Resource.Id.appwidget_usage_unit,
                                    GetConvertedUnit(usage?.Value));
                            }

                            // DATA
                            if (roamingDataUsage?.Value < 0)
                            {
                                _remoteViews.SetViewVisibility(Resource.Id.appwidget_usage_data_value, ViewStates.Gone);
                                _remoteViews.SetViewVisibility(Resource.Id.appwidget_usage_data_unit, ViewStates.Gone);
                                _remoteViews.SetViewVisibility(Resource.Id.appwidget_error_data_icon, ViewStates.Visible);
                            }
                            else
                            {
                                _remoteViews.SetTextViewText(
                                    Resource.Id.appwidget_usage_data_value,
                                    GetConvertedValue(roamingDataUsage?.Value));
                                _remoteViews.SetTextViewText(
                                    Resource.Id.appwidget_usage_data_unit,
                                    GetConvertedUnit(roamingDataUsage?.Value));
                            }
                        }
                        else
                        {
                            // Single-ring case: only the UsageKey entry is shown, with the same
                            // rule for negative values as above.
                            _remoteViews.SetViewVisibility(Resource.Id.appwidget_layout_dataCircle, ViewStates.Visible);
                            _remoteViews.SetViewVisibility(Resource.Id.appwidget_layout_circle, ViewStates.Gone);


                            // DATA
                            var roamingDataUsage = response.UsageOverview?.QuickUsages?.FirstOrDefault(o => o.Key.Equals(UsageKey, StringComparison.OrdinalIgnoreCase));

                            if (roamingDataUsage?.Value < 0)
                            {
                                _remoteViews.SetViewVisibility(Resource.Id.appwidget_usage_data_alone_value, ViewStates.Gone);
                                _remoteViews.SetViewVisibility(Resource.Id.appwidget_usage_data_alone_unit, ViewStates.Gone);
                                _remoteViews.SetViewVisibility(Resource.Id.appwidget_error_data_alone_icon, ViewStates.Visible);
                            }
                            else
                            {
                                _remoteViews.SetTextViewText(
                                    Resource.Id.appwidget_usage_data_alone_value,
                                    GetConvertedValue(roamingDataUsage?.Value));
                                _remoteViews.SetTextViewText(
                                Resource.Id.appwidget_usage_data_alone_unit,
                                GetConvertedUnit(roamingDataUsage?.Value));
                            }
                        }

                        // Example: a total of 12.5 shows as 12,50 with the Slovenian decimal
                        // comma; a missing total shows 0,00.
                        _remoteViews.SetTextViewText(
                            Resource.Id.appwidget_usage_cost,
                            response.UsageOverview?.TotalAmount?.ToString("##0.00", CultureInfo.CreateSpecificCulture("sl")) ?? "0,00");
                    }
                    else
                    {
                        // Calls the overload that does not push, so the alert appears when the
                        // caller next calls UpdateAppWidget.
                        SetAlert("Pripomoček (widget) je na voljo samo za uporabnike mobilnih številk.");
                    }
                }
                else
                {
                    _remoteViews.SetViewVisibility(Resource.Id.appwidget_prepaid_layout_box, ViewStates.Visible);
                    _remoteViews.SetViewVisibility(Resource.Id.appwidget_layout_box, ViewStates.Gone);

                    // Example: a balance of 7.3 shows as 7,30 €, and a missing expiry date leaves
                    // the text empty.
                    _remoteViews.SetTextViewText(
                        Resource.Id.appwidget_usage_credit_value,
                        response.PrepaidUsageOverview?.AccountBalance?.ToString("##0.00 €", CultureInfo.CreateSpecificCulture("sl")) ?? "0,00 €");
                    _remoteViews.SetTextViewText(
                        Resource.Id.appwidget_usage_valid_until,
                        response.PrepaidUsageOverview?.ExpiryDate?.ToString("dd.MM.yyyy") ?? string.Empty);
                }
            }
            else
            {
                SetAlert("Ni podatkov!");
            }
        }

        // Changes only the views without pushing them, for use inside Bind or before a finally
        // block that pushes. It also clears the service number.
        protected void SetAlert(string alertText)
        {
            _remoteViews.SetTextViewText(Resource.Id.appwidget_msisdn, string.Empty);
            _remoteViews.SetViewVisibility(Resource.Id.appwidget_alert, ViewStates.Visible);
            _remoteViews.SetTextViewText(Resource.Id.appwidget_alert, alertText);
            _remoteViews.SetViewVisibility(Resource.Id.appwidget_content, ViewStates.Gone);
            _remoteViews.SetViewVisibility(Resource.Id.appwidget_refreshLayout, ViewStates.Visible);
        }

        // Pushes the alert at once, keeps it up for five seconds, then hides it, shows the content
        // again and pushes once more. Awaiting it keeps the broadcast busy for that time.
        protected async Task SetAlert(string alertText, AppWidgetManager appWidgetManager, int widgetId)
        {
            _remoteViews.SetViewVisibility(Resource.Id.appwidget_alert, ViewStates.Visible);
            _remoteViews.SetTextViewText(Resource.Id.appwidget_alert, alertText);
            _remoteViews.SetViewVisibility(Resource.Id.appwidget_content, ViewStates.Gone);
            _remoteViews.SetViewVisibility(Resource.Id.appwidget_refreshLayout, ViewStates.Visible);

            appWidgetManager.UpdateAppWidget(widgetId, _remoteViews);

            await Task.Delay(5000);

            _remoteViews.SetViewVisibility(Resource.Id.appwidget_alert, ViewStates.Gone);
            _remoteViews.SetViewVisibility(Resource.Id.appwidget_content, ViewStates.Visible);

            appWidgetManager.UpdateAppWidget(widgetId, _remoteViews);
        }
    }
}
