/*
 * Exercises the app's Android side: places home-screen widgets, sends their click and update
 * intents, and delivers a push message as the phone would. Checks then read the widgets' remote
 * views, stored settings, the current page and the server log. Each test owns a session from
 * AppSession.Start and waits with AppSession.Until, because widget updates and notifications
 * arrive asynchronously.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Appwidget;
using Android.Content;
using Android.StandIn;
using Android.Views;
using Android.Widget;
using Firebase.Messaging;
using NORVARIO.SelfCare.App.Droid;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Views.Billing;
using SelfCare.Host;
using Xunit;

namespace SelfCare.Tests.App.Jobs
{
    /// <summary>
    /// Home-screen widgets and push notifications as the phone hands them to the app, against the web API stand-in.
    /// </summary>
    [Collection("App statics")]
    public class WidgetAndPushTests
    {
        [Fact]
        public void VpnToggleWidget_TappedOnThenOff_ShowsTheTunnelStateAndStoresIt()
        {
            using AppSession app = AppSession.Start(true);
            // No login happens in this test; credentials and tunnel endpoint are written to
            // Settings on the UI thread before the widget is placed.
            Phone.Ui.Invoke(() =>
            {
                Settings.Username = "petra.varna";
                Settings.Password = "Varno2024!";
                Settings.WidgetVpnEndpoint = "vpn.example.test";
                Settings.WidgetVpnPort = "51820";
            });
            AppWidgetManager widgets = AppWidgetManager.GetInstance(Android.App.Application.Context);
            int id = Phone.Ui.Invoke(() => widgets.PlaceWidget(typeof(ToggleVpnWidgetProvider)));
            // Reads the btnIcon record of the widget's latest views, null until the provider has
            // drawn them.
            RemoteViews.ViewRecord Button() => widgets.GetViews(id)?.Views.GetValueOrDefault(Resource.Id.btnIcon);

            // The first round turns the tunnel on and the second off; each waits for a click
            // intent, sends it, then expects the matching background icon and the stored last
            // broadcast state.
            foreach (bool on in new[] { true, false })
            {
                Assert.NotNull(AppSession.Until(() => Button()?.Click, 20));
                AppSession.Settle();
                Phone.Ui.Invoke(() => Button().Click.Send());
                int icon = on ? Resource.Drawable.icon_vpn_toggle_active : Resource.Drawable.icon_vpn_toggle_inactive;
                Assert.True(AppSession.Until(() => Button()?.Ints.GetValueOrDefault("setBackgroundResource") == icon && Settings.LastBroadcastedVpnState == on, 20),
                    $"the widget does not show the tunnel {(on ? "on" : "off")}");
            }

            // A failed tunnel request comes back as the receiver sends it: the alert says what failed.
            Phone.Ui.Invoke(() => PendingIntent.GetBroadcast(Android.App.Application.Context, 0, new Intent(Android.App.Application.Context, typeof(ToggleVpnWidgetProvider))
                .SetAction(AppWidgetManager.ActionAppwidgetUpdate).PutExtra(AppWidgetManager.ExtraAppwidgetIds, new[] { id }).PutExtra("ErrorCode", "NotSupportedException"),
                PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable).Send());
            // Any non-empty alert text passes; its wording is not checked.
            Assert.True(AppSession.Until(() => widgets.GetViews(id)?.Views.GetValueOrDefault(Resource.Id.txtAlert)?.Text?.Length > 0, 20), "the alert is empty");
        }

        [Fact]
        public void QuotaWidgetSetup_SecondLinePicked_WidgetShowsThatLine()
        {
            using AppSession app = AppSession.Start(true);
            app.LogIn("ana.novak", "Geslo123!");
            AppWidgetManager manager = AppWidgetManager.GetInstance(Android.App.Application.Context);
            int id = manager.PlaceWidget(typeof(MojA1QuotaWidgetProvider));
            string Heading() => manager.GetViews(id)?.Views.GetValueOrDefault(Resource.Id.moja1_widget_quota_heading)?.Text;
            // Before the switch the widget must show the first line, 041111222.
            Assert.True(AppSession.Until(() => Heading() == "041111222", 20), "the widget shows no line");

            // The answer naming the second line is set before the line-picker click, so the picker
            // gets 041111333.
            app.Answer("041111333");
            manager.GetViews(id).Views[Resource.Id.moja1_widget_quota_user_services].Click.Send();

            Assert.True(AppSession.Until(() => Heading() == "041111333", 20), $"the widget shows {Heading()}; alerts: {string.Join(" | ", app.Alerts)}");
            // After switching, the usage layout must be visible too, not only the new heading.
            Assert.Equal(ViewStates.Visible, manager.GetViews(id).Views[Resource.Id.moja1_widget_quota_usage_layout].Visibility);
        }

        [Fact]
        public void PushTap_AfterLogin_OpensTheRedirectPageAndRecordsTheClick()
        {
            using AppSession app = AppSession.Start(true);
            app.LogIn("ana.novak", "Geslo123!");
            // Counts notifications already posted so only one shown after this delivery is taken.
            int shown = Phone.Notifications.Count;
            FirebaseMessagingService.Deliver(new RemoteMessage("push", "app", new RemoteMessage.Notification("Račun", "Nov račun je na voljo"),
                new Dictionary<string, string> { { "a1.redirect_to", "Invoices" }, { "CampaignId", "42" } }));
            PostedNotification posted = AppSession.Until(() => Phone.Notifications.Skip(shown).FirstOrDefault(n => n.Shown), 10);

            // Sending the content intent stands for the user tapping the notification.
            posted.Notification.ContentIntent.Send();

            Assert.NotNull(AppSession.Until(() => Screen.CurrentPage() as Invoices, 20));
            // The click must be recorded with campaign 42 from the message data, and the login
            // must have registered the push token.
            Assert.True(AppSession.Until(() => app.Log.Any(l => l.Contains("campaign 42 clicked")), 10), "the click was not recorded");
            Assert.Contains(app.Log, l => l.Contains("Push token of ana.novak"));
        }
    }
}
