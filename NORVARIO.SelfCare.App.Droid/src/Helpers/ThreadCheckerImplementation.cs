/*
 * True off the main looper thread, including threads with no looper.
 */
using Android.OS;
using NORVARIO.SelfCare.App.Helpers;

namespace NORVARIO.SelfCare.App.Droid.Helpers
{
    public class ThreadCheckerImplementation : IThreadChecker
    {
        public bool IsInvokeRequired => Looper.MainLooper != Looper.MyLooper();
    }
}
