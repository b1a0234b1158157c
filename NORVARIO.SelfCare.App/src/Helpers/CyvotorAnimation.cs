using System;
using NORVARIO.SelfCare.App.Extensions;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Helpers
{
    /// <summary>
    /// An animation from start to end that runs through CyvotorAnimationExtension, so it is set
    /// up on the main thread.
    /// </summary>
    public class CyvotorAnimation : Animation
    {
        /// <summary>
        /// callback receives the value between start and end on every frame.
        /// </summary>
        public CyvotorAnimation(Action<double> callback, double start = 0.0d, double end = 1.0d, Easing easing = null, Action finished = null)
            : base(callback, start, end, easing, finished)
        {
        }

        /// <summary>
        /// Runs the animation on owner under name, replacing one running under the same name.
        /// </summary>
        public new void Commit(IAnimatable owner, string name, uint rate = 16, uint length = 250, Easing easing = null, Action<double, bool> finished = null, Func<bool> repeat = null)
        {
            owner.CyvotorAnimate(name, this, rate, length, easing, finished, repeat);
        }
    }
}
