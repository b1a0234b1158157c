/*
 * Draws an Android home-screen widget showing mobile data quota or prepaid balance for one saved
 * service, and refreshes it from a web API. OnReceive either updates the single widget named in
 * the intent, under GoAsync so the await can outlive the broadcast, or hands all of this
 * provider's widget ids to OnUpdate. UpdateWidget creates a new RemoteViews in the shared
 * remoteViews field, wires click targets, shows any cached response from Preferences, then
 * fetches, binds and caches a fresh one. Bind and both SetAlert overloads only edit that field,
 * and nothing reaches the screen until UpdateAppWidget is called with it.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Android.App;
using Android.Appwidget;
using Android.Content;
using Android.Net;
using Android.Views;
using Android.Widget;
using Bravinor.A1.SelfCare.Client;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Usage;
using Bravinor.A1.SelfCare.Model.Widgets;
using Newtonsoft.Json;
using Prism.Ioc;
using Xamarin.Essentials;
using WebApiClient = Bravinor.A1.SelfCare.Client.WebApiClient;

namespace NORVARIO.SelfCare.App.Droid
{
    /// <summary>
    /// The receiver is not exported, so only this app and the system can send it broadcasts; it
    /// reacts to widget update and deleted actions and points at the provider XML resource.
    /// </summary>
    [BroadcastReceiver(Label = "Moj A1 Podatki", Exported = false)]
    [IntentFilter(new[] { AppWidgetManager.ActionAppwidgetUpdate, AppWidgetManager.ActionAppwidgetDeleted })]
    [MetaData("android.appwidget.provider", Resource = "@xml/moja1_widget_quota_provider")]
    public class MojA1QuotaWidgetProvider : MojA1WidgetProviderBase
    {
        // Replaced with a new instance on every UpdateWidget call; Bind and both SetAlert
        // overloads write into whichever instance UpdateWidget last created, so they assume
        // UpdateWidget ran first.
        private RemoteViews remoteViews;

        // An intent carrying a single widget id, as the refresh button's broadcast does, updates
        // only that widget; any other intent, with or without extras, refreshes every widget of
        // this provider through OnUpdate.
        public override async void OnReceive(Context context, Intent intent)
        {
            var updateAppWidgetManager = AppWidgetManager.GetInstance(context);

            if (intent?.HasExtra(AppWidgetManager.ExtraAppwidgetId) == true)
            {
                // GoAsync keeps the broadcast alive after OnReceive returns at the first await;
                // Finish releases it once UpdateWidget has completed, including any 5 second alert
                // delay inside it.
                var pendingResult = GoAsync();
                await UpdateWidget(
                    context: context,
                    appWidgetManager: updateAppWidgetManager,
                    widgetId: intent.GetIntExtra(AppWidgetManager.ExtraAppwidgetId, 0),
                    isManualRefresh: intent.GetBooleanExtra(ManualRefreshIntentKey, false)
                );
                pendingResult.Finish();
            }
            else
            {
                // The ComponentName is built from the Java class name of this provider type, so
                // the list holds only this widget's ids, not those of other providers in the app.
                OnUpdate(
                    context: context,
                    appWidgetManager: updateAppWidgetManager,
                    appWidgetIds: AppWidgetManager.GetInstance(context).GetAppWidgetIds(
                        new ComponentName(context, Java.Lang.Class.FromType(typeof(MojA1QuotaWidgetProvider)).Name)
                    )
                );
            }
        }

        // Pushes a placeholder layout, then the cached data, then tries a fresh fetch; errors turn
        // into alerts and early returns, and only a successful fetch reaches the Bind and cache
        // write after the try/finally.
        protected override async Task UpdateWidget(Context context, AppWidgetManager appWidgetManager, int widgetId, bool isManualRefresh)
        {
            AccountOverviewResponse response = null;
            object exception = null;

            // Because each call starts from a new layout, every visibility and text that matters
            // has to be set again here; nothing carries over from earlier updates.
            remoteViews = new RemoteViews(context.PackageName, Resource.Layout.moja1_widget_quota);

            // Stays true unless the fetch completes, and together with isManualRefresh it decides
            // in the finally block whether the refresh indicator is shown.
            var hasError = true;

            // The refresh button broadcasts back to this receiver with the widget id and the
            // manual flag. The request code is the widget id because PendingIntent matching
            // ignores extras, so with UpdateCurrent a shared code would let one widget overwrite
            // another's id.
            remoteViews.SetOnClickPendingIntent(
                Resource.Id.moja1_widget_quota_refresh_button,
                PendingIntent.GetBroadcast(
                    context: context,
                    requestCode: widgetId,
                    intent: new Intent(context, typeof(MojA1QuotaWidgetProvider))
                                .SetAction(AppWidgetManager.ActionAppwidgetUpdate)
                                .PutExtra(AppWidgetManager.ExtraAppwidgetId, widgetId)
                                .PutExtra(ManualRefreshIntentKey, true),
                    flags: PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable)
            );

            // Opens MainActivity with the widget id passed as a string extra; the per-widget
            // request code keeps each widget's extra separate, for the same reason as the refresh
            // button.
            remoteViews.SetOnClickPendingIntent(
                Resource.Id.moja1_widget_quota_user_services,
                PendingIntent.GetActivity(context: context,
                    requestCode: widgetId,
                    intent: new Intent(context, typeof(MainActivity))
                            .PutExtra(XApp.WidgetSetupExtra, $"{widgetId}"),
                    flags: PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable)
            );

            // Request code 0 is shared by all widgets, which is harmless here because this intent
            // carries no per-widget extras.
            remoteViews.SetOnClickPendingIntent(
                Resource.Id.moja1_widget_quota_bck,
                PendingIntent.GetActivity(context: context,
                                            requestCode: 0,
                                            intent: new Intent(context, typeof(MainActivity)),
                                            flags: PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable)
            );

            RenderCircle(Resource.Id.moja1_widget_quota_usage_prepaid_circle, remoteViews);
            RenderCircle(Resource.Id.moja1_widget_quota_usage_circle, remoteViews);

            // First push, before any I/O, so the widget shows its usage layout with no alert right
            // away.
            remoteViews.SetViewVisibility(Resource.Id.moja1_widget_quota_usage_layout, ViewStates.Visible);
            remoteViews.SetViewVisibility(Resource.Id.moja1_widget_quota_alert_layout, ViewStates.Gone);

            appWidgetManager.UpdateAppWidget(widgetId, remoteViews);

            try
            {
                var exCode = 0;

                try
                {
                    // Cache keys combine username and widget id, for example
                    // "WidgetCachedResponseKey-{username}-{widgetId}", so another login or another
                    // widget never sees this entry.
                    var cachedResponse = Preferences.Get($"WidgetCachedResponseKey-{App.Helpers.Settings.Username}-{widgetId}", string.Empty);
                    if (!string.IsNullOrWhiteSpace(cachedResponse))
                    {
                        // On reading, JSON nested deeper than 4 levels throws, which the general
                        // catch below turns into a silent return with no network fetch.
                        response = JsonConvert.DeserializeObject<AccountOverviewResponse>(cachedResponse, new JsonSerializerSettings { MaxDepth = 4 });

                        // A missing timestamp reads as 0, and Bind then shows the current time
                        // instead.
                        var cachedTime = Preferences.Get($"WidgetCacheTimeKey-{App.Helpers.Settings.Username}-{widgetId}", 0L);

                        // Showing cached values here means the user sees the last known data while
                        // the network call runs.
                        Bind(response, context, cachedTime);

                        appWidgetManager.UpdateAppWidget(widgetId, remoteViews);
                    }


                    // Both stored credentials are needed for the request; when either is blank the
                    // widget shows a login hint and the user services button, and the finally
                    // block pushes that state.
                    if (!string.IsNullOrWhiteSpace(App.Helpers.Settings.Username) && !string.IsNullOrWhiteSpace(App.Helpers.Settings.Password))
                    {
                        // Service, ban and ben may be null if never saved; the service type falls
                        // back to Mobile when the stored text is empty or does not parse as an
                        // enum name.
                        var service = Preferences.Get($"WidgetServiceKey-{App.Helpers.Settings.Username}-{widgetId}", null);
                        var serviceType = Enum.TryParse(Preferences.Get($"WidgetServiceTypeKey-{App.Helpers.Settings.Username}-{widgetId}", string.Empty), out SubscriberServiceType type) ? type : SubscriberServiceType.Mobile;
                        var ban = Preferences.Get($"WidgetServiceBanKey-{App.Helpers.Settings.Username}-{widgetId}", null);
                        var ben = Preferences.Get($"WidgetServiceBenKey-{App.Helpers.Settings.Username}-{widgetId}", null);

                        // A new HttpClient with a 60 second timeout is made on each update; an
                        // empty or malformed stored base URI makes the Uri constructor throw,
                        // which the general catch turns into a silent return.
                        Client = new WebApiClient(
                            new HttpClient { Timeout = TimeSpan.FromSeconds(60), BaseAddress = new System.Uri(Preferences.Get("WidgetServiceUriKey", String.Empty)) }
                        );

                        var widgetsClient = (Client as IWebApiClient).Widgets();

                        // ConfigureAwait(false) lets the rest of this method, including the
                        // RemoteViews edits and widget pushes, resume on a thread-pool thread.
                        response = await widgetsClient.GetAccountOverviewAsync(
                            new AccountOverviewRequest
                            {
                                Service = service,
                                ServiceType = serviceType,
                                Ban = ban,
                                Ben = ben,
                                Username = App.Helpers.Settings.Username,
                                Password = App.Helpers.Settings.Password
                            }
                        ).ConfigureAwait(false);

                        // Reached only when the request returned without throwing; this is the
                        // sole place hasError becomes false.
                        RetryCount = 0;
                        hasError = false;
                    }
                    else
                    {
                        SetAlert("Potrebno se je vsaj enkrat uspešno vpisati v aplikacijo Moj A1.");
                        remoteViews.SetViewVisibility(Resource.Id.moja1_widget_quota_user_services, ViewStates.Visible);
                        return;
                    }
                }
                catch (TaskCanceledException ex)
                {
                    // An HttpClient timeout surfaces as TaskCanceledException, so code 1 means
                    // timeout or cancellation.
                    exception = ex;
                    exCode = 1;
                }
                catch (HttpRequestException ex)
                {
                    exception = ex;
                    exCode = 2;
                }
                catch (WebApiException ex)
                {
                    exception = ex;
                    exCode = 3;
                }
                catch (Exception)
                {
                    // Any other exception ends the update with no alert, after the finally block
                    // has run and pushed the layout.
                    return;
                }

                // A code of 0 means no exception; it falls through to default and leads on to Bind
                // and the cache write.
                switch (exCode)
                {
                    case 1:
                        // A timeout shows an alert only when the active network lacks internet
                        // capability; a null active network yields null capabilities, which also
                        // fails the "== true" check and shows the alert.
                        var connectivityManager = ConnectivityManager.FromContext(context);
                        if (connectivityManager.GetNetworkCapabilities(connectivityManager.ActiveNetwork)?.HasCapability(NetCapability.Internet) != true)
                        {
                            // Awaiting the alert keeps the method, and the pending broadcast, open
                            // for the 5 second display time.
                            await SetAlert("Prenos podatkov ni na voljo. Preverite povezavo in/ali nastavitve za varčevanje z energijo.",
                                           appWidgetManager,
                                           widgetId
                            );
                        }
                        return;
                    case 2:
                        var webApiEx = (HttpRequestException)exception;
                        // Checked in order: an unreachable network in the inner exception, then a
                        // generic send failure in the outer message, then the same connectivity
                        // test as for timeouts; only the first match shows an alert.
                        if (webApiEx.InnerException?.Message.Contains("Network is unreachable") == true)
                        {
                            await SetAlert("Prenos podatkov ni na voljo. Vklopite mobilne podatke/Wi-Fi.",
                                           appWidgetManager,
                                           widgetId);
                            return;
                        }
                        if (webApiEx.Message.Contains("An error occurred while sending"))
                        {
                            await SetAlert("Prenos podatkov ni na voljo. Preverite povezavo in/ali nastavitve za varčevanje z energijo.",
                                           appWidgetManager,
                                           widgetId);
                            return;
                        }

                        var connectivityManager2 = ConnectivityManager.FromContext(context);
                        if (connectivityManager2.GetNetworkCapabilities(connectivityManager2.ActiveNetwork)?.HasCapability(NetCapability.Internet) != true)
                        {
                            await SetAlert("Prenos podatkov ni na voljo. Preverite povezavo in/ali nastavitve za varčevanje z energijo.",
                                           appWidgetManager,
                                           widgetId
                            );
                        }
                        return;
                    case 3:
                        // Only these two error codes produce an alert; any other code returns with
                        // the cached view left as it is.
                        var webEx = (WebApiException)exception;
                        switch (webEx.ErrorCode)
                        {
                            case "WrongUsernamePassword":
                                await SetAlert("Uporabniško ime ali geslo je napačno.",
                                               appWidgetManager,
                                               widgetId);
                                break;
                            case "UserNotAuthorizedForThisApplication":
                                await SetAlert("Nimate pravic za prijavo v izbrano aplikacijo!",
                                               appWidgetManager,
                                               widgetId);
                                break;
                        }
                        return;
                    default:
                        break;
                }
            }
            finally
            {
                // Runs on every exit, early returns included; for example a manual refresh that
                // timed out has hasError and isManualRefresh both true, so the indicator shows,
                // while an automatic refresh hides it.
                remoteViews.SetViewVisibility(Resource.Id.moja1_widget_quota_refresh, hasError && isManualRefresh ? ViewStates.Visible : ViewStates.Gone);
                remoteViews.SetViewVisibility(Resource.Id.moja1_widget_quota_usage_layout, ViewStates.Visible);
                remoteViews.SetViewVisibility(Resource.Id.moja1_widget_quota_alert_layout, ViewStates.Gone);
                appWidgetManager.UpdateAppWidget(widgetId, remoteViews);
            }

            // Reached only after a successful fetch; with no cachedTime given, Bind stamps the
            // current time.
            Bind(response, context);

            Preferences.Set($"WidgetCachedResponseKey-{App.Helpers.Settings.Username}-{widgetId}", JsonConvert.SerializeObject(response, new JsonSerializerSettings { MaxDepth = 4 }));
            // Stores local DateTime ticks, which the cache read earlier turns back into a DateTime
            // for the shown date.
            Preferences.Set($"WidgetCacheTimeKey-{App.Helpers.Settings.Username}-{widgetId}", DateTime.Now.Ticks);
            appWidgetManager.UpdateAppWidget(widgetId, remoteViews);
        }

        // Writes the response into remoteViews without pushing it; callers call UpdateAppWidget. A
        // null response or service shows "Ni podatkov!", prepaid shows the balance, postpaid
        // mobile shows data usage, and any other postpaid type shows an alert.
        protected void Bind(AccountOverviewResponse response, Context context, long cachedTime = 0)
        {

            if (response != null && response.Service != null)
            {
                remoteViews.SetTextViewText(Resource.Id.moja1_widget_quota_heading, response.Service ?? "");
                remoteViews.SetViewVisibility(Resource.Id.moja1_widget_quota_alert_text, ViewStates.Invisible);
                // The date shows as day.month.year, hour:minute, using the cached time when one
                // was given and otherwise the current time.
                remoteViews.SetTextViewText(Resource.Id.moja1_widget_quota_date, $"{((cachedTime > 0) ? new DateTime(cachedTime) : DateTime.Now):dd.MM.yyyy, HH:mm}");
                remoteViews.SetViewVisibility(Resource.Id.moja1_widget_quota_refresh_box, ViewStates.Visible);
                // The user services button is hidden when the account has only one service, since
                // there is nothing else to choose.
                remoteViews.SetViewVisibility(Resource.Id.moja1_widget_quota_user_services, response.HasUserOnlyOneService ? ViewStates.Invisible : ViewStates.Visible);

                if (!response.IsPrepaid)
                {
                    if (response.ServiceType == SubscriberServiceType.Mobile)
                    {
                        // The presence of the roaming quick-usage key selects the two-value
                        // layout; both lookups then use First, which throws if no quick usage has
                        // the requested key.
                        if (response.UsageOverview?.QuickUsages?.Any(o => "fu_MB_data_sloRoamingEU".Equals(o.Key, StringComparison.InvariantCultureIgnoreCase)) == true)
                        {
                            remoteViews.SetViewVisibility(Resource.Id.moja1_widget_quota_usage_data_enu, ViewStates.Visible);
                            remoteViews.SetViewVisibility(Resource.Id.moja1_widget_quota_usage_data_all, ViewStates.Invisible);

                            var usageEnu = response.UsageOverview?.QuickUsages.First(o => o.Key.Equals(UsageKey, StringComparison.InvariantCultureIgnoreCase));

                            var usageAll = response.UsageOverview?.QuickUsages.First(o => o.Key.Equals(UsageeuKey, StringComparison.InvariantCultureIgnoreCase));

                            // A negative value stands for an unlimited allowance, so the number
                            // and unit are hidden and the infinity mark is shown; a null value
                            // compares as false and takes the else branch.
                            if (usageEnu?.Value < 0)
                            {
                                remoteViews.SetViewVisibility(Resource.Id.moja1_widget_quota_usage_data_enu_inc, ViewStates.Invisible);
                                remoteViews.SetViewVisibility(Resource.Id.moja1_widget_quota_usage_data_enu_unit, ViewStates.Invisible);
                                remoteViews.SetViewVisibility(Resource.Id.moja1_widget_quota_usage_data_enu_infinity, ViewStates.Visible);
                            }
                            else
                            {
                                remoteViews.SetTextViewText(Resource.Id.moja1_widget_quota_usage_data_enu_inc, GetConvertedValue(usageEnu?.Value));
                                remoteViews.SetTextViewText(Resource.Id.moja1_widget_quota_usage_data_enu_unit, GetConvertedUnit(usageEnu?.Value));
                            }


                            if (usageAll?.Value < 0)
                            {
                                remoteViews.SetViewVisibility(Resource.Id.moja1_widget_quota_usage_data_all_inc, ViewStates.Invisible);
                                remoteViews.SetViewVisibility(Resource.Id.moja1_widget_quota_usage_data_all_unit, ViewStates.Invisible);
                                remoteViews.SetViewVisibility(Resource.Id.moja1_widget_quota_usage_data_all_infinity, ViewStates.Visible);
                            }
                            else
                            {
                                remoteViews.SetTextViewText(Resource.Id.moja1_widget_quota_usage_data_all_inc, GetConvertedValue(usageAll?.Value));
                                remoteViews.SetTextViewText(Resource.Id.moja1_widget_quota_usage_data_all_unit, GetConvertedUnit(usageAll?.Value));
                            }
                        }
                        else
                        {
                            remoteViews.SetViewVisibility(Resource.Id.moja1_widget_quota_usage_data_all, ViewStates.Visible);
                            remoteViews.SetViewVisibility(Resource.Id.moja1_widget_quota_usage_data_enu, ViewStates.Invisible);

                            // The single-value layout takes its number from the same key as the
                            // first value of the two-value layout.
                            var usageAll = response.UsageOverview?.QuickUsages?.First(o => o.Key.Equals(UsageKey, StringComparison.InvariantCultureIgnoreCase));

                            if (usageAll?.Value < 0)
                            {
                                remoteViews.SetViewVisibility(Resource.Id.moja1_widget_quota_usage_data_all_inc, ViewStates.Invisible);
                                remoteViews.SetViewVisibility(Resource.Id.moja1_widget_quota_usage_data_all_unit, ViewStates.Invisible);
                                remoteViews.SetViewVisibility(Resource.Id.moja1_widget_quota_usage_data_all_infinity, ViewStates.Visible);
                            }
                            else
                            {
                                remoteViews.SetTextViewText(Resource.Id.moja1_widget_quota_usage_data_all_inc, GetConvertedValue(usageAll?.Value));
                                remoteViews.SetTextViewText(Resource.Id.moja1_widget_quota_usage_data_all_unit, GetConvertedUnit(usageAll?.Value));
                            }
                        }

                        remoteViews.SetTextViewText(Resource.Id.moja1_widget_quota_usage_type, context.Resources.GetString(Resource.String.widget_quota_data_text));
                    }
                    else
                    {
                        // The sync SetAlert overload only edits the views; the caller's next
                        // UpdateAppWidget shows it.
                        SetAlert("Pripomoček (widget) je na voljo samo za uporabnike mobilnih številk.");
                    }

                }
                else
                {
                    remoteViews.SetViewVisibility(Resource.Id.moja1_widget_quota_usage_data_all, ViewStates.Visible);
                    remoteViews.SetViewVisibility(Resource.Id.moja1_widget_quota_usage_data_enu, ViewStates.Invisible);

                    // Formats with the Slovenian culture and no grouping, so a balance of 1234.5
                    // shows as "1234,50"; a null balance shows "0,00", while PrepaidUsageOverview
                    // itself must not be null.
                    remoteViews.SetTextViewText(Resource.Id.moja1_widget_quota_usage_data_all_inc, response.PrepaidUsageOverview.AccountBalance?.ToString("##0.00", CultureInfo.CreateSpecificCulture("sl")) ?? "0,00");
                    remoteViews.SetTextViewText(Resource.Id.moja1_widget_quota_usage_data_all_unit, $"€");
                    remoteViews.SetTextViewText(Resource.Id.moja1_widget_quota_usage_type, context.Resources.GetString(Resource.String.widget_quota_balance_text));
                }
            }
            else
            {
                SetAlert("Ni podatkov!");
            }
        }

        // Clears the heading, shows the alert text, hides the refresh box and shows the refresh
        // indicator, without pushing; the caller's UpdateAppWidget makes it visible.
        protected void SetAlert(string alertText)
        {
            remoteViews.SetTextViewText(Resource.Id.moja1_widget_quota_heading, string.Empty);

            remoteViews.SetViewVisibility(Resource.Id.moja1_widget_quota_alert_text, ViewStates.Visible);
            remoteViews.SetTextViewText(Resource.Id.moja1_widget_quota_alert_text, alertText);

            remoteViews.SetViewVisibility(Resource.Id.moja1_widget_quota_refresh_box, ViewStates.Gone);
            remoteViews.SetViewVisibility(Resource.Id.moja1_widget_quota_refresh, ViewStates.Visible);
        }

        // Unlike the sync overload, this leaves the heading as it is and pushes twice: once to
        // show the alert, then after a delay to hide it and restore the refresh box.
        protected async Task SetAlert(string alertText, AppWidgetManager appWidgetManager, int widgetId)
        {
            remoteViews.SetViewVisibility(Resource.Id.moja1_widget_quota_alert_text, ViewStates.Visible);
            remoteViews.SetTextViewText(Resource.Id.moja1_widget_quota_alert_text, alertText);

            remoteViews.SetViewVisibility(Resource.Id.moja1_widget_quota_refresh_box, ViewStates.Gone);
            remoteViews.SetViewVisibility(Resource.Id.moja1_widget_quota_refresh, ViewStates.Visible);

            appWidgetManager.UpdateAppWidget(widgetId, remoteViews);

            // Holds the alert on screen for 5 seconds; the refresh indicator stays visible until
            // the caller's finally block sets it from hasError and isManualRefresh.
            await Task.Delay(5000);

            remoteViews.SetViewVisibility(Resource.Id.moja1_widget_quota_alert_text, ViewStates.Gone);

            remoteViews.SetViewVisibility(Resource.Id.moja1_widget_quota_refresh_box, ViewStates.Visible);

            appWidgetManager.UpdateAppWidget(widgetId, remoteViews);
        }
    }
}
