/*
 * Reports IsInvokeRequired from the IThreadChecker resolved through DependencyService.
 */
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Helpers
{
    public class ThreadChecker : IThreadChecker
    {
        public bool IsInvokeRequired => DependencyService.Get<IThreadChecker>().IsInvokeRequired;
    }
}
