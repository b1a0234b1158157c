using System;
using Android.App;
using Android.Appwidget;
using Android.Content;
using Bravinor.A1.SelfCare.Model.ParentalControl;
using Com.Wireguard.Android.Backend;
using Com.Wireguard.Android.Util;
using Com.Wireguard.Config;
using NORVARIO.SelfCare.App.Droid.Models;
using NORVARIO.SelfCare.App.Helpers;
using Newtonsoft.Json;

namespace NORVARIO.SelfCare.App.Droid.Services.VpnManager
{
    /// <summary>
    /// Sets the VPN tunnel up or down for the two VPN toggle widgets and tells them its state. SET_TUNNEL_UP and
    /// SET_TUNNEL_DOWN carry the "VpnDataResponse" (JSON of VpnDataResponse) the widget got from the web API;
    /// REFRESH_TUNNEL_STATES asks for the current state. The state goes back through ObservableTunnel.OnStateChange
    /// (a TunnelState broadcast); a failure goes back to both widgets as an ErrorCode broadcast.
    /// </summary>
    [BroadcastReceiver(Exported = false)]
    [IntentFilter(new[] { SetTunnelUp, SetTunnelDown, RefreshTunnelStates })]
    public class IntentReceiver : BroadcastReceiver
    {
        private const string SetTunnelUp = "moj.a1.app.action.SET_TUNNEL_UP";
        private const string SetTunnelDown = "moj.a1.app.action.SET_TUNNEL_DOWN";
        private const string RefreshTunnelStates = "moj.a1.app.action.REFRESH_TUNNEL_STATES";
        private const string TunnelName = "moja1vpn";
        private const string AllTraffic = "0.0.0.0/0";

        private static readonly ObservableTunnel _tunnel = new ObservableTunnel { Name = TunnelName };
        private static IBackend _backend;

        /// <summary>
        /// Handles a tunnel request of a toggle widget.
        /// </summary>
        public override void OnReceive(Context context, Intent intent)
        {
            try
            {
                switch (intent?.Action)
                {
                    case SetTunnelUp:
                        _tunnel.OnStateChange(GetBackend(context).SetState(_tunnel, TunnelState.Up, BuildConfig(intent.GetStringExtra("VpnDataResponse"))));
                        break;
                    case SetTunnelDown:
                        _tunnel.OnStateChange(GetBackend(context).SetState(_tunnel, TunnelState.Down, null));
                        break;
                    case RefreshTunnelStates:
                        _tunnel.OnStateChange(GetBackend(context).GetState(_tunnel));
                        break;
                }
            }
            catch (Exception ex)
            {
                Android.Util.Log.Debug("*VPN*", $"IntentReceiver {intent?.Action} failed: {ex.Message}");
                SendError(context, typeof(ToggleVpnWidgetProvider), ex);
                SendError(context, typeof(MojA1ToggleVpnWithUsageProvider), ex);
            }
        }

        /// <summary>
        /// The root (wg-quick) backend of the binding, made once.
        /// </summary>
        private static IBackend GetBackend(Context context)
        {
            if (_backend == null)
            {
                RootShell rootShell = new RootShell(context);
                _backend = new WgQuickBackend(context, rootShell, new ToolsInstaller(context, rootShell));
            }
            return _backend;
        }

        /// <summary>
        /// The tunnel configuration: this device's key and address from the web API's answer, the VPN server's key
        /// and the widget's VPN endpoint and port as the one peer, which carries all traffic.
        /// </summary>
        private static Config BuildConfig(string vpnDataResponse)
        {
            VpnDataResponse vpnData = JsonConvert.DeserializeObject<VpnDataResponse>(vpnDataResponse);
            Interface tunnelInterface = new Interface.Builder()
                .ParsePrivateKey(vpnData.PrivateKey)
                .ParseAddresses(vpnData.Ip)
                .Build();
            Peer server = new Peer.Builder()
                .ParsePublicKey(vpnData.ServerKey)
                .ParseEndpoint($"{Settings.WidgetVpnEndpoint}:{Settings.WidgetVpnPort}")
                .ParseAllowedIPs(AllTraffic)
                .Build();
            return new Config.Builder()
                .SetInterface(tunnelInterface)
                .AddPeer(server)
                .Build();
        }

        /// <summary>
        /// Tells every placed widget of a provider that the tunnel request failed; the ErrorCode is the kind of failure.
        /// </summary>
        private static void SendError(Context context, Type provider, Exception error)
        {
            int[] ids = AppWidgetManager.GetInstance(context).GetAppWidgetIds(new ComponentName(context, Java.Lang.Class.FromType(provider).Name));
            Intent intent = new Intent(context, provider)
                .SetAction(AppWidgetManager.ActionAppwidgetUpdate)
                .PutExtra(AppWidgetManager.ExtraAppwidgetIds, ids)
                .PutExtra("ErrorCode", error.GetType().Name);
            PendingIntent.GetBroadcast(context, 0, intent, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable).Send();
        }
    }
}
