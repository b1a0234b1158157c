/*
 * Tunnel model for the WireGuard backend. On each state change it broadcasts an update to two
 * home-screen widget providers so they can show whether the tunnel is up.
 */
using System;
using Android.App;
using Android.Appwidget;
using Android.Content;
using NORVARIO.SelfCare.App.Droid.Helpers;
using Plugin.CurrentActivity;
using Com.Wireguard.Android.Backend;
using Object = Java.Lang.Object;

namespace NORVARIO.SelfCare.App.Droid.Models
{     
    public class ObservableTunnel : Object, ITunnel
    {
        private string _name;

        public string Name
        {
            get => _name;
            set => _name = value;
        }

        public void OnStateChange(TunnelState newState)
        {
            var appWidgetManager = AppWidgetManager.GetInstance(CrossCurrentActivity.Current.AppContext);

            // Collects the ids of every placed widget of this provider. The explicit intent
            // carries the standard update action, those ids, and a TunnelState flag that is true
            // only for TunnelState.Up.
            var ids = appWidgetManager.GetAppWidgetIds(new ComponentName(CrossCurrentActivity.Current.AppContext, Java.Lang.Class.FromType(typeof(ToggleVpnWidgetProvider)).Name));
            var intent = new Intent(CrossCurrentActivity.Current.AppContext, typeof(ToggleVpnWidgetProvider))
                .SetAction("android.appwidget.action.APPWIDGET_UPDATE")
                .PutExtra("appWidgetIds", ids);
            intent.PutExtra("TunnelState", newState == TunnelState.Up);
            // The intent is wrapped in an immutable PendingIntent and sent at once. Both
            // broadcasts use request code 0, but they target different components, so they stay
            // separate PendingIntents.
            var pendingIntent = PendingIntent.GetBroadcast(CrossCurrentActivity.Current.AppContext, 0, intent, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable);
            pendingIntent.Send();
            
            // The same broadcast is repeated for the second widget provider.
            var ids2 = appWidgetManager.GetAppWidgetIds(
                new ComponentName(CrossCurrentActivity.Current.AppContext,
                    Java.Lang.Class.FromType(typeof(MojA1ToggleVpnWithUsageProvider)).Name));
            var intent2 = new Intent(CrossCurrentActivity.Current.AppContext, typeof(MojA1ToggleVpnWithUsageProvider))
                .SetAction("android.appwidget.action.APPWIDGET_UPDATE")
                .PutExtra("appWidgetIds", ids2);
            intent2.PutExtra("TunnelState", newState == TunnelState.Up);
            var pendingIntent2 = PendingIntent.GetBroadcast(CrossCurrentActivity.Current.AppContext, 0, intent2,
                PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable);
            pendingIntent2.Send();
        }
    }
}
