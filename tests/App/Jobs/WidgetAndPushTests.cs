using System.Collections.Generic;
using Android.Appwidget;
using Android.StandIn;
using Android.Widget;
using NORVARIO.SelfCare.App.Droid;
using NORVARIO.SelfCare.App.Helpers;
using Xunit;

namespace SelfCare.Tests.App.Jobs
{
    /// <summary>
    /// Home-screen widgets and push messages as the phone hands them to the app, against the web API stand-in.
    /// </summary>
    [Collection("App statics")]
    public class WidgetAndPushTests
    {
        [Fact]
        public void VpnToggleWidget_TappedOnThenOff_ShowsTheTunnelStateAndStoresIt()
        {
            using AppSession app = AppSession.Start(true);
            Phone.Ui.Invoke(() =>
            {
                Settings.Username = "petra.varna";
                Settings.Password = "Varno2024!";
                Settings.WidgetVpnEndpoint = "vpn.example.test";
                Settings.WidgetVpnPort = "51820";
            });
            AppWidgetManager widgets = AppWidgetManager.GetInstance(Android.App.Application.Context);
            int id = Phone.Ui.Invoke(() => widgets.PlaceWidget(typeof(ToggleVpnWidgetProvider)));
            RemoteViews.ViewRecord Button() => widgets.GetViews(id)?.Views.GetValueOrDefault(Resource.Id.btnIcon);

            foreach (bool on in new[] { true, false })
            {
                Assert.NotNull(AppSession.Until(() => Button()?.Click, 20));
                AppSession.Settle();
                Phone.Ui.Invoke(() => Button().Click.Send());
                int icon = on ? Resource.Drawable.icon_vpn_toggle_active : Resource.Drawable.icon_vpn_toggle_inactive;
                Assert.True(AppSession.Until(() => Button()?.Ints.GetValueOrDefault("setBackgroundResource") == icon && Settings.LastBroadcastedVpnState == on, 20),
                    $"the widget does not show the tunnel {(on ? "on" : "off")}");
            }
        }
    }
}
