/*
 * Renders a home-screen VPN usage widget with the same sequence as the usage widget: loading
 * state, cached JSON from preferences per user and per widget, then a fresh fetch from the web
 * API. Here each exception type gets its own catch, and every API error code produces a message.
 * The timed SetAlert overload pushes once without a delay, so an alert stays until the next
 * update. RenderCircle draws the ring image used by this layout, and _remoteViews is shared by all
 * the drawing methods.
 */
using System;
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
using Bravinor.A1.SelfCare.Model.ParentalControl;
using Bravinor.A1.SelfCare.Model.Widgets;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Color = Android.Graphics.Color;
using Exception = System.Exception;
using Paint = Android.Graphics.Paint;
using Uri = System.Uri;
using AppSettings = NORVARIO.SelfCare.App.Helpers.Settings;

namespace NORVARIO.SelfCare.App.Droid
{
    [BroadcastReceiver(Label = "Moj A1 Vpn usage", Exported = false)]
    [IntentFilter(new[] {"android.appwidget.action.APPWIDGET_UPDATE"})]
    [MetaData("android.appwidget.provider", Resource = "@xml/moja1_vpnusage_provider")]
    public class MojA1VpnUsageProvider : MojA1WidgetProviderBase
    {
        // Rebuilt at the start of every UpdateWidget call; Bind, RenderCircle's target and both
        // SetAlert overloads all act on the current instance.
        RemoteViews _remoteViews;

        public override async void OnReceive(Context context, Intent intent)
        {
            // The base receiver sees every intent before this class decides between a
            // single-widget and an all-widget update.
            base.OnReceive(context, intent);

            var manager = AppWidgetManager.GetInstance(context);

            if (intent?.HasExtra(AppWidgetManager.ExtraAppwidgetId) == true)
            {
                // Keeps the broadcast alive across the awaited update; Finish releases it once
                // UpdateWidget returns.
                var pendingResult = GoAsync();
                int widgetId = intent.GetIntExtra(AppWidgetManager.ExtraAppwidgetId, 0);
                bool refresh = intent.GetBooleanExtra(ManualRefreshIntentKey, defaultValue: false);

                await UpdateWidget(context, manager, widgetId, refresh);
                pendingResult.Finish();
            }
            else
            {
                // No widget id extra: every instance of this provider is collected and passed to
                // OnUpdate.
                var allWidgetIds = AppWidgetManager.GetInstance(context)
                    .GetAppWidgetIds(new ComponentName(context, Java.Lang.Class.FromType(typeof(MojA1VpnUsageProvider)).Name));

                OnUpdate(context, manager, allWidgetIds);
            }
        }

        // Only a completed fetch reaches the code after the finally block, so the cache is
        // rewritten only on success. Every catch returns after at most one push, and the finally
        // block then pushes the button state.
        protected override async Task UpdateWidget(Context context, AppWidgetManager appWidgetManager, int widgetId, bool isManualRefresh)
        {
            _remoteViews = new RemoteViews(context.PackageName, Resource.Layout.moja1_widget_vpnUsage);
            var hasError = true;

            // widgetId as the request code keeps each widget's refresh intent and its extras
            // distinct.
            _remoteViews.SetOnClickPendingIntent(Resource.Id.refreshImageButton, PendingIntent.GetBroadcast(context, widgetId,
                new Intent(context, typeof(MojA1VpnUsageProvider))
                    .SetAction(AppWidgetManager.ActionAppwidgetUpdate)
                    .PutExtra(AppWidgetManager.ExtraAppwidgetId, widgetId)
                    .PutExtra(ManualRefreshIntentKey, true),
                PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable));

            _remoteViews.SetOnClickPendingIntent(Resource.Id.owAward_relative_layout, PendingIntent.GetActivity(context, 0,
                new Intent(context, typeof(MainActivity)),
                PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable));

            RenderCircle(Resource.Id.vpnUsage_imageView, _remoteViews);

            // The loading state is pushed before any cache or network work.
            _remoteViews.SetViewVisibility(Resource.Id.widgetProgress_relative_layout, ViewStates.Visible);
            _remoteViews.SetViewVisibility(Resource.Id.refresh_relative_layout, ViewStates.Gone);

            appWidgetManager.UpdateAppWidget(widgetId, _remoteViews);

            VpnUsage response;

            try
            {
                // The key pattern is the same as the usage widget's: username plus widget id.
                var cachedResponse = Xamarin.Essentials.Preferences.Get($"WidgetCachedResponseKey-{AppSettings.Username}-{widgetId}", string.Empty);

                if (!string.IsNullOrWhiteSpace(cachedResponse))
                {
                    // Deserialized without a MaxDepth limit; a parse failure goes to the general
                    // catch.
                    response = JsonConvert.DeserializeObject<VpnUsage>(cachedResponse);

                    var cachedTime = Xamarin.Essentials.Preferences.Get($"WidgetCacheTimeKey-{AppSettings.Username}-{widgetId}", defaultValue: 0L);

                    // Cached usage is shown right away, with its saved time, while the request
                    // runs.
                    Bind(response, context, cachedTime);

                    appWidgetManager.UpdateAppWidget(widgetId, _remoteViews);
                }

                if (!string.IsNullOrWhiteSpace(AppSettings.Username) && !string.IsNullOrWhiteSpace(AppSettings.Password))
                {
                    // A new client per update with a 60 s timeout; a timeout arrives as
                    // TaskCanceledException.
                    Client = new WebApiClient(new HttpClient
                    {
                        Timeout = TimeSpan.FromSeconds(60),
                        BaseAddress = new Uri(Xamarin.Essentials.Preferences.Get("WidgetServiceUriKey", string.Empty))
                    });

                    // Only the credentials are sent; no per-widget service selection is read for
                    // this request.
                    response = await Client.Widgets().GetVpnUsageForWidgetAsync(new VpnUsageRequest
                    {
                        Username = AppSettings.Username,
                        Password = AppSettings.Password
                    }).ConfigureAwait(false);

                    RetryCount = 0;
                    hasError = false;
                }
                else
                {
                    // Without credentials the permanent alert is set; the finally block pushes it.
                    SetAlert("Potrebno se je vsaj enkrat uspešno vpisati v aplikacijo Moj A1.");

                    return;
                }
            }
            catch (TaskCanceledException e)
            {
                // A cancel or timeout shows the no-data message only when the active network lacks
                // Internet capability.
                var connectivity = ConnectivityManager.FromContext(context);
                var networkCapabilities = connectivity.GetNetworkCapabilities(connectivity.ActiveNetwork);

                if (networkCapabilities?.HasCapability(NetCapability.Internet) == true)
                {
                }
                else
                {
                    SetAlert("Prenos podatkov ni na voljo. Preverite povezavo in/ali nastavitve za varčevanje z energijo.", appWidgetManager, widgetId);
                }

                return;
            }
            catch (HttpRequestException rme)
            {
                // The inner exception message is checked first, then the outer one, and then the
                // connectivity state as a fallback.
                if (rme.InnerException?.Message.Contains("Network is unreachable") == true)
                {
                    SetAlert("Prenos podatkov ni na voljo. Vklopite mobilne podatke/Wi-Fi.", appWidgetManager, widgetId);
                }
                else if (rme.Message.Contains("An error occurred while sending"))
                {
                    SetAlert("Prenos podatkov ni na voljo. Preverite povezavo in/ali nastavitve za varčevanje z energijo.", appWidgetManager, widgetId);
                }
                else
                {
                    var connectivity = ConnectivityManager.FromContext(context);
                    var networkCapabilities = connectivity.GetNetworkCapabilities(connectivity.ActiveNetwork);

                    if (networkCapabilities?.HasCapability(NetCapability.Internet) == true)
                    {
                    }
                    else
                    {
                        SetAlert("Prenos podatkov ni na voljo. Preverite povezavo in/ali nastavitve za varčevanje z energijo.", appWidgetManager, widgetId);
                    }
                }

                return;
            }
            catch (WebApiException rmeexception)
            {
                // Each API error code maps to its own message, and unknown codes get a generic
                // one. The alert stays visible until the next update replaces the views.
                switch (rmeexception.ErrorCode)
                {
                    case "UserNotAuthorizedForThisApplication":
                        SetAlert("Nimate pravic za prijavo v izbrano aplikacijo!", appWidgetManager, widgetId);

                        return;
                    case "WrongUsernamePassword":
                        SetAlert("Uporabniško ime ali geslo je napačno.", appWidgetManager, widgetId);

                        return;
                    case "option_inactive":
                        SetAlert("Opcija A1 Protekt+ ni vklopljena.", appWidgetManager, widgetId);

                        return;
                    default:
                        SetAlert("Prišlo je do tehnične napake.", appWidgetManager, widgetId);

                        return;
                }
            }
            catch (Exception e)
            {
                // Other exceptions end the update; the finally block still hides the loader and
                // pushes.
                return;
            }
            finally
            {
                // Runs on every exit: the retry button appears only after a failed manual refresh,
                // and the refresh button is always restored.
                _remoteViews.SetViewVisibility(Resource.Id.retryButton, hasError && isManualRefresh ? ViewStates.Visible : ViewStates.Gone); // show retry if it was manual refresh and an exception
                _remoteViews.SetViewVisibility(Resource.Id.refresh_relative_layout, ViewStates.Visible); // refresh always visible on success and on error
                _remoteViews.SetViewVisibility(Resource.Id.widgetProgress_relative_layout, ViewStates.Gone); // hide loader

                appWidgetManager.UpdateAppWidget(widgetId, _remoteViews);
            }

            // Reached only after a successful fetch, so cachedTime 0 shows the current time.
            Bind(response, context);

            //Save cached data to preferences
            Xamarin.Essentials.Preferences.Set($"WidgetCachedResponseKey-{AppSettings.Username}-{widgetId}", JsonConvert.SerializeObject(response));
            // These ticks are read back on the next update as the cache time.
            Xamarin.Essentials.Preferences.Set($"WidgetCacheTimeKey-{AppSettings.Username}-{widgetId}", DateTime.Now.Ticks);

            appWidgetManager.UpdateAppWidget(widgetId, _remoteViews);
        }

        // Usage is expected in the form "<number> <unit>". A null Usage is treated like a missing
        // response.
        protected void Bind(VpnUsage response, Context context, long cachedTime = 0)
        {
            if (response?.Usage != null)
            {
                // Split(' ') on "1.5 GB" gives ["1.5", "GB"]. A value with no space gives a single
                // part, and parts after the second are ignored.
                var usageArray = response.Usage.Split(' ');
                var tv = new Helpers.TextMeterImplementation();

                var firstPart = usageArray.Length > 0 ? usageArray[0] : string.Empty;
                var secondPart = usageArray.Length > 1 ? usageArray[1] : string.Empty;
                // Number and unit are measured together on two lines, so one font size fits both.
                var text = $"{firstPart}\n{secondPart}";

                // Starting at 26 sp, the size drops one step at a time while MeasureTextSize,
                // given width 100, reports more than 60.
                var textSize = 26;

                for (; tv.MeasureTextSize(text, 100, textSize, null) > 60; textSize--)
                {
                }

                // The unit is six sp smaller with a floor of 6: 26 gives 20, while 12 or 10 both
                // give 6.
                var unitTextSize = textSize - 6 > 6 ? textSize - 6 : 6;

                _remoteViews.SetTextViewTextSize(Resource.Id.vpnUsage_textView, ComplexUnitType.Sp, textSize);
                _remoteViews.SetTextViewTextSize(Resource.Id.vpnUnit_textView, ComplexUnitType.Sp, unitTextSize);

                if (usageArray.Length > 0)
                {
                    _remoteViews.SetTextViewText(Resource.Id.vpnUsage_textView, firstPart);
                }

                if (usageArray.Length > 1)
                {
                    _remoteViews.SetTextViewText(Resource.Id.vpnUnit_textView, secondPart);
                }
                else
                {
                    // Cleared explicitly because the same _remoteViews may already carry a unit
                    // from the earlier cached bind in this update.
                    _remoteViews.SetTextViewText(Resource.Id.vpnUnit_textView, string.Empty);
                }

                // Hides the error text and the wrapper layout, and shows the usage block.
                _remoteViews.SetViewVisibility(Resource.Id.error_textView, ViewStates.Gone);
                _remoteViews.SetViewVisibility(Resource.Id.wrapper_relativeLayout, ViewStates.Gone);
                _remoteViews.SetViewVisibility(Resource.Id.usage_relativeLayout, ViewStates.Visible);
                _remoteViews.SetViewVisibility(Resource.Id.usageData_linearLayout, ViewStates.Visible);
            }
            else
            {
                SetAlert("Ni podatkov!");
            }
        }

        // Draws an 80×80 ARGB bitmap holding a 1 px anti-aliased red ring. The oval is inset by 1
        // px on every side so the stroke stays inside the bitmap.
        protected void RenderCircle(int resId, RemoteViews updateViews)
        {
            var paint = new Paint()
            {
                AntiAlias = true
            };

            paint.SetStyle(Paint.Style.Stroke);
            paint.StrokeWidth = 1;
            paint.Color = Color.Rgb(212, 0, 0);

            var bitmap = Bitmap.CreateBitmap(80, 80, Bitmap.Config.Argb8888);
            var canvas = new Canvas(bitmap);

            RectF oval = new RectF(1, 1, 79, 79);
            canvas.DrawOval(oval, paint);

            updateViews.SetImageViewBitmap(resId, bitmap);
        }

        // Permanent alert: hides the wrapper and usage layouts, shows the message and the retry
        // button. Nothing is pushed here.
        protected void SetAlert(string alertText)
        {
            _remoteViews.SetViewVisibility(Resource.Id.wrapper_relativeLayout, ViewStates.Gone);
            _remoteViews.SetViewVisibility(Resource.Id.error_textView, ViewStates.Visible);
            _remoteViews.SetTextViewText(Resource.Id.error_textView, alertText);
            _remoteViews.SetViewVisibility(Resource.Id.usage_relativeLayout, ViewStates.Gone);

            _remoteViews.SetViewVisibility(Resource.Id.retryButton, ViewStates.Visible);
        }

        // Same view changes as the one-argument overload, pushed at once. There is no delay or
        // restore, so the alert stays until the next update.
        protected void SetAlert(string alertText, AppWidgetManager appWidgetManager, int widgetId)
        {
            _remoteViews.SetViewVisibility(Resource.Id.wrapper_relativeLayout, ViewStates.Gone);
            _remoteViews.SetViewVisibility(Resource.Id.error_textView, ViewStates.Visible);
            _remoteViews.SetTextViewText(Resource.Id.error_textView, alertText);
            _remoteViews.SetViewVisibility(Resource.Id.usage_relativeLayout, ViewStates.Gone);

            _remoteViews.SetViewVisibility(Resource.Id.retryButton, ViewStates.Visible);

            appWidgetManager.UpdateAppWidget(widgetId, _remoteViews);
        }
    }
}
