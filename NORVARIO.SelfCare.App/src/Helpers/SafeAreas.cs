/*
 * Reads the device's safe-area insets from the platform ISafeAreas service and wraps the four
 * values in a SafeBounds object.
 */
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Helpers
{
    public class SafeAreas
    {
        public SafeBounds GetSafeAreas()
        {
            return new SafeBounds(DependencyService.Get<ISafeAreas>().GetSafeAreas());
        }

        public void RequestApplyInsets()
        {
            DependencyService.Get<ISafeAreas>().RequestApplyInsets();
        }
    }

    public class SafeBounds
    {
        public double Left, Top, Right, Bottom;

        public SafeBounds(double left, double top, double right, double bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        /// <summary>
        /// Expects values in left, top, right, bottom order. An array shorter than four throws
        /// IndexOutOfRangeException, and extra values are ignored.
        /// </summary>
        public SafeBounds(double[] safeAreas)
        {
            Left = safeAreas[0];
            Top = safeAreas[1];
            Right = safeAreas[2];
            Bottom = safeAreas[3];
        }
    }
}
