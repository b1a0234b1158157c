/*
 * Sends an explicit widget-update broadcast to each of six widget provider classes so they can
 * redraw. It also hands over the widget-setup id that MainActivity holds. Both methods read the
 * current activity, so one must be set when they are called.
 */
using Android.App;
using Android.Content;
using Plugin.CurrentActivity;

namespace NORVARIO.SelfCare.App.Droid.Services
{
    public class NotifyWidget : NORVARIO.SelfCare.App.Services.INotifyWidget
    {
        public void NotifyWidgetToUpdate()
        {
            PendingIntent sendIntent;
            // Each broadcast carries the update action but no widget ids, so each provider decides
            // for itself what to redraw. The request code is always 0, but each intent names a
            // different component, so the system keeps six separate pending intents.
            sendIntent = PendingIntent.GetBroadcast(CrossCurrentActivity.Current.Activity, 0, new Intent(CrossCurrentActivity.Current.Activity, typeof(MojA1WidgetProvider))
                .SetAction(Android.Appwidget.AppWidgetManager.ActionAppwidgetUpdate), PendingIntentFlags.Immutable);
            sendIntent.Send();

            sendIntent = PendingIntent.GetBroadcast(CrossCurrentActivity.Current.Activity, 0, new Intent(CrossCurrentActivity.Current.Activity, typeof(MojA1UsageWidgetProvider))
                .SetAction(Android.Appwidget.AppWidgetManager.ActionAppwidgetUpdate), PendingIntentFlags.Immutable);
            sendIntent.Send();

            sendIntent = PendingIntent.GetBroadcast(CrossCurrentActivity.Current.Activity, 0, new Intent(CrossCurrentActivity.Current.Activity, typeof(MojA1QuotaWidgetProvider))
                .SetAction(Android.Appwidget.AppWidgetManager.ActionAppwidgetUpdate), PendingIntentFlags.Immutable);
            sendIntent.Send();

            sendIntent = PendingIntent.GetBroadcast(CrossCurrentActivity.Current.Activity, 0, new Intent(CrossCurrentActivity.Current.Activity, typeof(ToggleVpnWidgetProvider))
                .SetAction(Android.Appwidget.AppWidgetManager.ActionAppwidgetUpdate), PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable);
            sendIntent.Send();

            sendIntent = PendingIntent.GetBroadcast(CrossCurrentActivity.Current.Activity, 0, new Intent(CrossCurrentActivity.Current.Activity, typeof(MojA1VpnUsageProvider))
                .SetAction(Android.Appwidget.AppWidgetManager.ActionAppwidgetUpdate), PendingIntentFlags.Immutable);
            sendIntent.Send();

            sendIntent = PendingIntent.GetBroadcast(CrossCurrentActivity.Current.Activity, 0, new Intent(CrossCurrentActivity.Current.Activity, typeof(MojA1ToggleVpnWithUsageProvider))
                .SetAction(Android.Appwidget.AppWidgetManager.ActionAppwidgetUpdate), PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable);
            sendIntent.Send();
        }

        /// <summary>
        /// Hands out the widget id MainActivity was last opened with and clears it.
        /// </summary>
        public string TakeWidgetSetupId()
        {
            // If the current activity is missing or is not MainActivity, the result is null and
            // nothing is cleared.
            MainActivity activity = CrossCurrentActivity.Current.Activity as MainActivity;
            string widgetId = activity?.WidgetSetupId;
            if (activity != null)
            {
                // Clearing makes the id one-time: a second call returns null until the activity
                // sets it again.
                activity.WidgetSetupId = null;
            }
            return widgetId;
        }
    }
}
