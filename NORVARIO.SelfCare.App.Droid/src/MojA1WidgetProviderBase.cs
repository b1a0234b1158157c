/*
 * Holds the state and helpers shared by the widget providers: preference key names, the API client
 * and retry counter, per-widget cleanup on delete, ring drawing, and conversion of megabyte usage
 * into display text. OnUpdate refreshes each widget id in turn through the virtual UpdateWidget,
 * which subclasses override.
 */
using Android.Appwidget;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Bravinor.A1.SelfCare.Client;
using Bravinor.A1.SelfCare.Model.Widgets;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;

namespace NORVARIO.SelfCare.App.Droid
{
    /// <summary>
    /// The UsageKey and UsageeuKey values are matched case-insensitively against quick-usage keys
    /// by subclasses.
    /// </summary>
    public class MojA1WidgetProviderBase : AppWidgetProvider
    {
        public static string RefreshAction = "si.a1.moja1.REFRESH";
        protected const string ManualRefreshIntentKey = "ManualRefreshIntentKey";
        protected const string UsageeuKey = "fu_MB_data_sloRoamingEU";
        protected const string UsageKey = "MB_data_sloRoamingEU";
        protected const string WidgetServiceKey = "WidgetServiceKey";
        protected const string WidgetServiceTypeKey = "WidgetServiceTypeKey";
        protected const string WidgetServiceBanKey = "WidgetServiceBanKey";
        protected const string WidgetServiceBenKey = "WidgetServiceBenKey";
        protected const string WidgetCachedResponseKey = "WidgetCachedResponseKey";
        protected const string WidgetCacheTimeKey = "WidgetCacheTimeKey";
        protected const string WidgetServiceUriKey = "WidgetServiceUriKey";

        protected WebApiClient Client;
        protected int RetryCount = 0;

        /// <summary>
        /// Awaits each widget in turn, so widgets refresh one after another rather than at the same
        /// time.
        /// </summary>
        public override async void OnUpdate(Context context,
                                            AppWidgetManager appWidgetManager,
                                            int[] appWidgetIds)
        {
            base.OnUpdate(context, appWidgetManager, appWidgetIds);

            foreach (var appWidgetId in appWidgetIds)
            {
                await UpdateWidget(context, appWidgetManager, appWidgetId, false);
            }
        }

        /// <summary>
        /// Removes the stored service selection and cached response for each deleted widget under
        /// the current username, using the same key form as the subclass.
        /// </summary>
        public override void OnDeleted(Context context, int[] appWidgetIds)
        {
            foreach (var appWidgetId in appWidgetIds)
            {
                Xamarin.Essentials.Preferences.Remove($"{WidgetServiceKey}-{NORVARIO.SelfCare.App.Helpers.Settings.Username}-{appWidgetId}");
                Xamarin.Essentials.Preferences.Remove($"{WidgetServiceTypeKey}-{NORVARIO.SelfCare.App.Helpers.Settings.Username}-{appWidgetId}");
                Xamarin.Essentials.Preferences.Remove($"{WidgetServiceBanKey}-{NORVARIO.SelfCare.App.Helpers.Settings.Username}-{appWidgetId}");
                Xamarin.Essentials.Preferences.Remove($"{WidgetServiceBenKey}-{NORVARIO.SelfCare.App.Helpers.Settings.Username}-{appWidgetId}");
                Xamarin.Essentials.Preferences.Remove($"{WidgetCachedResponseKey}-{NORVARIO.SelfCare.App.Helpers.Settings.Username}-{appWidgetId}");
            }

            base.OnDeleted(context, appWidgetIds);
        }

        /// <summary>
        /// Draws a 68-pixel square bitmap; the 2-pixel stroke is centred on an oval inset by 1, so
        /// the ring fills the bitmap edge to edge without clipping.
        /// </summary>
        protected void RenderCircle(int resId, RemoteViews updateViews)
        {
            var mPaint = new Paint
            {
                AntiAlias = true
            };
            mPaint.SetStyle(Paint.Style.Stroke);
            mPaint.StrokeWidth = 2;
            mPaint.Color = Color.Rgb(212, 0, 0);

            var bmp = Bitmap.CreateBitmap(68, 68, Bitmap.Config.Argb8888);
            var cv = new Canvas(bmp);

            cv.DrawOval(new RectF(1, 1, 67, 67), mPaint);

            updateViews.SetImageViewBitmap(resId, bmp);
        }

        /// <summary>
        /// Treats the input as megabytes; null and values below 1024 give MB.
        /// </summary>
        protected string GetConvertedUnit(double? usage)
        {
            if (usage >= 1024)
            {
                return "GB";
            }
            else
            {
                return "MB";
            }
        }

        /// <summary>
        /// Examples: null gives 0, 512 gives 512, 2560 gives 2,5 in the Slovenian format, and
        /// 204800 gives 200 with no decimals. Values from 1023.5 up to 1024 round to 1024 while the
        /// unit stays MB.
        /// </summary>
        protected string GetConvertedValue(double? usage)
        {
            if (!usage.HasValue)
            {
                return "0";
            }

            if (usage >= 1024)
            {
                //more than 100 GB
                if (usage > 102400)
                    return string.Format("{0:###0}", usage / 1024);
                else  //between 1 and 100 GB
                    return string.Format(new CultureInfo("sl"), "{0:##0.##}", usage / 1024);
            }
            else
                return string.Format("{0:##0}", usage);
        }
        /// <summary>
        /// Does nothing beyond yielding; subclasses override it to do the real refresh.
        /// </summary>
        protected virtual async Task UpdateWidget(Context context, AppWidgetManager appWidgetManager, int widgetId, bool isManualRefresh)
        {
            await Task.Yield();
        }
    }
}
