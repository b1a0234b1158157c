using System;
using System.Diagnostics;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Helpers
{
    /// <summary>
    /// Drives an animation: every rate milliseconds it moves Value from 0 towards 1 by the time
    /// elapsed since Start, over length milliseconds, and raises ValueUpdated; at 1 it raises
    /// Finished and stops.
    /// </summary>
    public class CyvotorTweener
    {
        private readonly uint _length;
        private readonly uint _rate;
        private readonly Stopwatch _stopwatch = new Stopwatch();
        private int _run;

        /// <summary>
        /// length: duration in milliseconds; rate: milliseconds between ticks.
        /// </summary>
        public CyvotorTweener(uint length, uint rate)
        {
            _length = length;
            _rate = rate == 0 ? 16u : rate;
        }

        /// <summary>
        /// The key of the animation this tweener drives.
        /// </summary>
        public CyvotorAnimatableKey Handle { get; set; }

        /// <summary>
        /// Progress from 0 to 1.
        /// </summary>
        public double Value { get; private set; }

        /// <summary>
        /// Raised on every tick after Value moved.
        /// </summary>
        public event EventHandler ValueUpdated;

        /// <summary>
        /// Raised once when Value reached 1.
        /// </summary>
        public event EventHandler Finished;

        /// <summary>
        /// Starts (or restarts) from 0. A zero length finishes on the first tick.
        /// </summary>
        public void Start()
        {
            int run = ++_run;
            Value = 0;
            _stopwatch.Restart();

            Device.StartTimer(TimeSpan.FromMilliseconds(_rate), () =>
            {
                if (run != _run)
                {
                    return false;
                }

                double elapsed = _stopwatch.ElapsedMilliseconds;
                Value = _length == 0 ? 1.0 : Math.Min(1.0, elapsed / _length);
                ValueUpdated?.Invoke(this, EventArgs.Empty);

                if (Value < 1.0)
                {
                    return true;
                }

                _stopwatch.Stop();
                _run++;
                Finished?.Invoke(this, EventArgs.Empty);
                return false;
            });
        }

        /// <summary>
        /// Stops without raising Finished.
        /// </summary>
        public void Stop()
        {
            _run++;
            _stopwatch.Stop();
        }
    }
}
