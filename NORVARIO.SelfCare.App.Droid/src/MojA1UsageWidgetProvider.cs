/*
 * Renders a home-screen usage widget for one subscriber service. On each update it shows a loading
 * state, redraws from a JSON cache kept in preferences per user and per widget, then fetches a
 * fresh account overview from the web API and binds it. All drawing goes into the shared
 * _remoteViews field: UpdateWidget rebuilds it on every call, and Bind and both SetAlert overloads
 * change it. Each AppWidgetManager.UpdateAppWidget call therefore pushes whatever state has built
 * up so far. Caught failures are first sorted by exception type into an alert code, then turned
 * into a timed message or none.
 */
using System;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;
using Android.App;
using Android.Appwidget;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bravinor.A1.SelfCare.Client;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Widgets;
using Bravinor.A1.SelfCare.Model.Usage;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Exception = System.Exception;
using Color = Android.Graphics.Color;
using Debug = System.Diagnostics.Debug;
using Paint = Android.Graphics.Paint;
using Uri = System.Uri;
using AppSettings = NORVARIO.SelfCare.App.Helpers.Settings;

namespace NORVARIO.SelfCare.App.Droid
{
    [BroadcastReceiver(Label = "Moj A1 Poraba", Exported = false)]
    [IntentFilter(new[] { "android.appwidget.action.APPWIDGET_UPDATE", "android.appwidget.action.APPWIDGET_DELETED" })]
    [MetaData("android.appwidget.provider", Resource = "@xml/moja1_widget_usage_provider")]
    public class MojA1UsageWidgetProvider : MojA1WidgetProviderBase
    {
        // Replaced at the start of every UpdateWidget call; Bind and the SetAlert overloads always
        // write into whichever instance is current.
        RemoteViews _remoteViews;

        // Broadcasts that carry a widget id, including the one built for the refresh button,
        // update just that widget. Any other broadcast asks the manager for every instance of this
        // provider and passes them to OnUpdate.
        public override async void OnReceive(Context context, Intent intent)
        {
            var manager = AppWidgetManager.GetInstance(context);
            
            if (intent?.HasExtra(AppWidgetManager.ExtraAppwidgetId) == true)
            {
                // GoAsync keeps the broadcast alive after OnReceive returns at its first await, so
                // the network call can complete. Finish must run afterwards to release it.
                var pendingResult = GoAsync();
                int widgetId = intent.GetIntExtra(AppWidgetManager.ExtraAppwidgetId, 0);
                // True only for the refresh button's broadcast built in UpdateWidget. A system
                // update leaves it false, so the retry indicator stays hidden after an error.
                bool refresh = intent.GetBooleanExtra(ManualRefreshIntentKey, defaultValue: false);

                await UpdateWidget(context, manager, widgetId, refresh);
                pendingResult.Finish();
            }   
            else
            {
                var allWidgetIds = AppWidgetManager.GetInstance(context)
                    .GetAppWidgetIds(new ComponentName(context, Java.Lang.Class.FromType(typeof(MojA1UsageWidgetProvider)).Name));

                OnUpdate(context, manager, allWidgetIds);
            }
        }

        // Each stage pushes to the host: first the loading state, then any cached data, then any
        // alert, then the finally block's button state, and on success the fresh data. Only a
        // completed fetch reaches the code after the finally block, so only success rewrites the
        // cache.
        protected override async Task UpdateWidget(Context context, AppWidgetManager appWidgetManager, int widgetId, bool isManualRefresh)
        {
          
            AccountOverviewResponse response = null;
            _remoteViews = new RemoteViews(context.PackageName, Resource.Layout.moja1_widget_usage);
            // Cleared only after a successful fetch; the finally block combines it with
            // isManualRefresh to decide on the retry image.
            var hasError = true;
            
            // Using widgetId as the request code keeps each widget's PendingIntent separate.
            // Android does not compare extras when matching PendingIntents, so with UpdateCurrent
            // a shared code would overwrite another widget's id extra.
            _remoteViews.SetOnClickPendingIntent(Resource.Id.refreshImageButton, PendingIntent.GetBroadcast(context, widgetId,
                new Intent(context, typeof(MojA1UsageWidgetProvider))
                    .SetAction(AppWidgetManager.ActionAppwidgetUpdate)
                    .PutExtra(AppWidgetManager.ExtraAppwidgetId, widgetId)
                    .PutExtra(ManualRefreshIntentKey, true),
                PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable));

            // Opens the main activity with this widget's id passed as a string extra. The
            // per-widget request code keeps those extras apart in the same way.
            _remoteViews.SetOnClickPendingIntent(Resource.Id.retryButton, PendingIntent.GetActivity(context, widgetId,
                new Intent(context, typeof(MainActivity)).PutExtra(XApp.WidgetSetupExtra, string.Format("{0}", widgetId)),
                PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable));

            // A request code of 0 is shared by all widgets, which is harmless because this intent
            // carries no extras.
            _remoteViews.SetOnClickPendingIntent(Resource.Id.owAward_relative_layout, PendingIntent.GetActivity(context, 0,
                new Intent(context, typeof(MainActivity)),
                PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable));

            RenderCircle(Resource.Id.smsUsage_imageView, _remoteViews);
            RenderCircle(Resource.Id.centrexUsage_imageView, _remoteViews);

            // Spinner on, refresh button off. This is pushed at once, before any preference or
            // network I/O.
            _remoteViews.SetViewVisibility(Resource.Id.widgetProgress_relative_layout, ViewStates.Visible);
            _remoteViews.SetViewVisibility(Resource.Id.refresh_relative_layout, ViewStates.Gone);

            appWidgetManager.UpdateAppWidget(widgetId, _remoteViews);

            try
            {
                // Alert codes: 1 means timeout or cancel, 2 an HTTP transport failure, 3 an API
                // error. 0 means nothing was caught and the switch does nothing.
                var alert = 0;
                Exception exception = null;

                try
                {
                    // Both cache keys combine the username and the widget id, so each account and
                    // widget pair keeps its own data. An empty string means nothing is stored.
                    var cachedResponse = Xamarin.Essentials.Preferences.Get($"WidgetCachedResponseKey-{AppSettings.Username}-{widgetId}", string.Empty);

                    if (!string.IsNullOrWhiteSpace(cachedResponse))
                    {
                        // MaxDepth 4 rejects more deeply nested JSON with an exception. That lands
                        // in the general catch, which returns with only the finally block's
                        // updates.
                        response = JsonConvert.DeserializeObject<AccountOverviewResponse>(cachedResponse, 
                            new JsonSerializerSettings
                            {
                                MaxDepth = 4
                            });

                        // Holds DateTime ticks from the last save. 0 when absent, which Bind shows
                        // as the current time.
                        var cachedTime = Xamarin.Essentials.Preferences.Get($"WidgetCacheTimeKey-{AppSettings.Username}-{widgetId}", defaultValue: 0L);
                        
                        // Shows the cached data first, so the widget has content while the slower
                        // request runs.
                        Bind(response, context, cachedTime);

                        appWidgetManager.UpdateAppWidget(widgetId, _remoteViews);
                    }

                    if (!string.IsNullOrWhiteSpace(AppSettings.Username) && !string.IsNullOrWhiteSpace(AppSettings.Password))
                    {
                        // Service, type, ban and ben are read per widget from the same
                        // user-and-widget key pattern. A missing or unparseable service type falls
                        // back to Mobile.
                        var service = Xamarin.Essentials.Preferences.Get($"WidgetServiceKey-{AppSettings.Username}-{widgetId}", defaultValue: null);
                        var serviceType = Enum.TryParse(Xamarin.Essentials.Preferences.Get($"WidgetServiceTypeKey-{AppSettings.Username}-{widgetId}", defaultValue: string.Empty), out SubscriberServiceType type)
                            ? type : SubscriberServiceType.Mobile;
                        string ban = Xamarin.Essentials.Preferences.Get($"WidgetServiceBanKey-{AppSettings.Username}-{widgetId}", defaultValue: null);
                        string ben = Xamarin.Essentials.Preferences.Get($"WidgetServiceBenKey-{AppSettings.Username}-{widgetId}", defaultValue: null);

                        // A new client is built on every update, with a base address read from one
                        // preference shared by all widgets. Exceeding the 60 s timeout surfaces as
                        // TaskCanceledException, which is alert 1.
                        Client = new WebApiClient(new HttpClient()
                        {
                            Timeout = TimeSpan.FromSeconds(60),
                            BaseAddress = new Uri(Xamarin.Essentials.Preferences.Get("WidgetServiceUriKey", string.Empty))
                        });

                        IWidgets widgets = Client.Widgets();

                        response = await widgets.GetAccountOverviewAsync(new AccountOverviewRequest
                        {
                            Username = AppSettings.Username,
                            Password = AppSettings.Password,
                            Service = service,
                            ServiceType = serviceType,
                            Ban = ban,
                            Ben = ben
                        }).ConfigureAwait(false);

                        RetryCount = 0;
                        hasError = false;
                    }
                    else
                    {
                        // Without stored credentials no request is made. This overload only
                        // changes the views; the return still runs the finally block, which pushes
                        // them.
                        SetAlert("Potrebno se je vsaj enkrat uspešno vpisati v aplikacijo Moj A1.");
                        _remoteViews.SetViewVisibility(Resource.Id.retryButton, ViewStates.Visible);

                        return;
                    }
                }
                catch (TaskCanceledException e)
                {
                    exception = e;
                    alert = 1;
                }
                catch (HttpRequestException e)
                {
                    exception = e;
                    alert = 2;
                }
                catch (WebApiException e)
                {
                    exception = e;
                    alert = 3;
                }
                catch (Exception e)
                {
                    // Any other exception ends the update here; the finally block still hides the
                    // spinner and pushes.
                    return;
                }

                // The timed SetAlert calls are awaited inside the try, so the finally block's
                // spinner removal runs only after their 5 s pause.
                switch (alert)
                {
                    case 1:
                        // A timeout shows a message only when the active network reports no
                        // Internet capability. With Internet available, only the finally block's
                        // retry image remains as a sign of failure.
                        var connectivityTimeout = ConnectivityManager.FromContext(context);
                        var networkCapabilitiesTimeout = connectivityTimeout.GetNetworkCapabilities(connectivityTimeout.ActiveNetwork);

                        if (networkCapabilitiesTimeout?.HasCapability(NetCapability.Internet) == true)
                        { }
                        else
                        {
                            await SetAlert("Prenos podatkov ni na voljo. Preverite povezavo in/ali nastavitve za varčevanje z energijo.", appWidgetManager, widgetId);
                        }

                        return;
                    case 2:
                        HttpRequestException rme = (HttpRequestException)exception;

                        // Failures are matched by message text: first the inner exception for an
                        // unreachable network, then the outer send-error message. Anything else
                        // falls back to the same connectivity check as a timeout.
                        if (rme.InnerException?.Message.Contains("Network is unreachable") == true)
                        {
                            await SetAlert("Prenos podatkov ni na voljo. Vklopite mobilne podatke/Wi-Fi.", appWidgetManager, widgetId);
                        }
                        else if (rme.Message.Contains("An error occurred while sending"))
                        {
                            await SetAlert("Prenos podatkov ni na voljo. Preverite povezavo in/ali nastavitve za varčevanje z energijo.", appWidgetManager, widgetId);
                        }
                        else
                        {
                            var connectivity = ConnectivityManager.FromContext(context);
                            var networkCapabilities = connectivity.GetNetworkCapabilities(connectivity.ActiveNetwork);

                            if (networkCapabilities?.HasCapability(NetCapability.Internet) == true)
                            { }
                            else
                            {
                                await SetAlert("Prenos podatkov ni na voljo. Preverite povezavo in/ali nastavitve za varčevanje z energijo.", appWidgetManager, widgetId);
                            }
                        }

                        return;
                    case 3:
                        WebApiException rmeexception = (WebApiException)exception;
                        
                        // Only these two API error codes show a message; any other code just falls
                        // through to the finally block.
                        switch (rmeexception.ErrorCode)
                        {
                            case "UserNotAuthorizedForThisApplication":
                                await SetAlert("Nimate pravic za prijavo v izbrano aplikacijo!", appWidgetManager, widgetId);
                                return;
                            case "WrongUsernamePassword":
                                await SetAlert("Uporabniško ime ali geslo je napačno.", appWidgetManager, widgetId);
                                return;
                            default:
                                return;
                        }
                }
            }
            finally
            {
                // Runs on every exit path, including each return above. The loader is therefore
                // always cleared and the refresh button restored.
                _remoteViews.SetViewVisibility(Resource.Id.retryImageView, hasError && isManualRefresh ? ViewStates.Visible : ViewStates.Gone); // show retry if it was manual refresh and an exception
                _remoteViews.SetViewVisibility(Resource.Id.refresh_relative_layout, ViewStates.Visible); // refresh always visible on success and on error
                _remoteViews.SetViewVisibility(Resource.Id.widgetProgress_relative_layout, ViewStates.Gone); // hide loader

                appWidgetManager.UpdateAppWidget(widgetId, _remoteViews);
            }

            // cachedTime is 0 here, so the timestamp shows the current time.
            Bind(response, context);
            
            //Save cached data to preferences
            Xamarin.Essentials.Preferences.Set($"WidgetCachedResponseKey-{AppSettings.Username}-{widgetId}", JsonConvert.SerializeObject(response, 
                new JsonSerializerSettings
                {
                    MaxDepth = 4
                }));
            // Ticks stored together with the JSON are read back on the next update as the
            // last-update time.
            Xamarin.Essentials.Preferences.Set($"WidgetCacheTimeKey-{AppSettings.Username}-{widgetId}", DateTime.Now.Ticks);

            appWidgetManager.UpdateAppWidget(widgetId, _remoteViews);
        }

        // Fills the usage view from a response, or shows a permanent alert. It only changes
        // _remoteViews; callers push it to the host.
        protected void Bind(AccountOverviewResponse response, Context context, long cachedTime = 0)
        {
            if (response != null)
            {
                _remoteViews.SetTextViewText(Resource.Id.service_textView, response.Service ?? "");
                _remoteViews.SetViewVisibility(Resource.Id.issue_textView, ViewStates.Gone);
                _remoteViews.SetViewVisibility(Resource.Id.usage_relativeLayout, ViewStates.Visible);
                // Shows the cached save time when cachedTime > 0, otherwise the current time. The
                // pattern is day.month.year, hours:minutes.
                _remoteViews.SetTextViewText(Resource.Id.lastUpdate_tv, string.Format("{0:dd.MM.yyyy, HH:mm}", cachedTime > 0 ? new DateTime(cachedTime) : DateTime.Now));
                // The retry button opens setup for choosing a service, so it is hidden when the
                // account has only one service.
                _remoteViews.SetViewVisibility(Resource.Id.retryButton, response.HasUserOnlyOneService ? ViewStates.Gone : ViewStates.Visible);
                
                // Only postpaid Mobile responses fill the amount; prepaid or other non-Television
                // types get the permanent alert below.
                if (!response.IsPrepaid && response.ServiceType == SubscriberServiceType.Mobile)
                {
                    // Uses Slovenian culture, so the decimal separator is a comma: 12.5 becomes
                    // "12,50" and 0.5 becomes "0,50", since "##0.00" keeps one integer digit. A
                    // null amount shows "0,00".
                    _remoteViews.SetTextViewText(Resource.Id.owAwardsCount_textView, response.UsageOverview?.TotalAmount?.ToString("##0.00", CultureInfo.CreateSpecificCulture("sl")) ?? "0,00");
                    _remoteViews.SetTextViewText(Resource.Id.costs_textView, context.Resources.GetString(Resource.String.gen_october_costs));
                }
                else if (response.ServiceType == SubscriberServiceType.Television)
                {
                }
                else
                {
                    SetAlert("Pripomoček (widget) je na voljo samo za uporabnike naročniških mobilnih številk.");
                }
            }
            else
            {
                SetAlert("Ni podatkov!");
            }
        }

        // Permanent alert: clears the service name, swaps the usage layout for the message and
        // shows the retry image. Nothing is pushed here.
        protected void SetAlert(string alertText)
        {
            _remoteViews.SetTextViewText(Resource.Id.service_textView, string.Empty);
            _remoteViews.SetViewVisibility(Resource.Id.issue_textView, ViewStates.Visible);
            _remoteViews.SetTextViewText(Resource.Id.issue_textView, alertText);
            _remoteViews.SetViewVisibility(Resource.Id.usage_relativeLayout, ViewStates.Gone);
            
            _remoteViews.SetViewVisibility(Resource.Id.retryImageView, ViewStates.Visible);
        }

        // Pushes the alert, waits 5 s, then restores the usage layout and pushes again. The retry
        // image and the message text stay set on _remoteViews.
        protected async Task SetAlert(string alertText, AppWidgetManager appWidgetManager, int widgetId)
        {
            _remoteViews.SetViewVisibility(Resource.Id.issue_textView, ViewStates.Visible);
            _remoteViews.SetTextViewText(Resource.Id.issue_textView, alertText);
            _remoteViews.SetViewVisibility(Resource.Id.usage_relativeLayout, ViewStates.Gone);

            _remoteViews.SetViewVisibility(Resource.Id.retryImageView, ViewStates.Visible);

            appWidgetManager.UpdateAppWidget(widgetId, _remoteViews);

            // Delay refreshing after 5 sec
            await Task.Delay(5000);

            _remoteViews.SetViewVisibility(Resource.Id.issue_textView, ViewStates.Gone);
            _remoteViews.SetViewVisibility(Resource.Id.usage_relativeLayout, ViewStates.Visible);

            appWidgetManager.UpdateAppWidget(widgetId, _remoteViews);
        }
    }
}
