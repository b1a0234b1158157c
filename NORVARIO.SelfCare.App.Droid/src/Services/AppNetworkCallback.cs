/*
 * Network-change callback whose four overrides each pass the event straight to the base class with
 * no extra handling. The context given to the constructor is kept in a field that none of the
 * overrides read.
 */
using Android.Content;
using Android.Net;

namespace NORVARIO.SelfCare.App.Droid.Services
{
    public class AppNetworkCallback : ConnectivityManager.NetworkCallback
    {
        private Context appContext;

        public AppNetworkCallback(Context context)
        {
            appContext = context;
        }
        public override void OnAvailable(Network network)
        {
            base.OnAvailable(network);
        }
        public override void OnUnavailable()
        {
            base.OnUnavailable();
        }
        public override void OnLost(Network network)
        {
            base.OnLost(network);
        }
        public override void OnCapabilitiesChanged(Network network, NetworkCapabilities networkCapabilities)
        {
            base.OnCapabilitiesChanged(network, networkCapabilities);
        }
    }
}
