/*
 * Runs frame-by-frame animations on Xamarin.Forms elements through CyvotorTweener, tracking each
 * running animation in one static dictionary keyed by element and animation name. Every start
 * first aborts any animation under the same key. It then stores an Info record with callbacks and
 * a weak owner reference, applies the value for progress 0 at once, and starts the tweener. The
 * tweener's events find their Info through the tweener's Handle, so an animation whose entry was
 * removed stops reacting. The element helpers return tasks completed by the finished callback.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Extensions
{
    using Helpers;

    /// <summary>
    /// Port of AnimationExtensions class with modifications to work with Android's main thread.
    /// Modifications can be found through usage of _threadChecker.
    /// </summary>
    public static class CyvotorAnimationExtension
    {
        #region CYVOTOR ONLY ANIMATIONS

        /// <summary>
        /// Shared across all elements. The element helpers read and write it on the calling thread,
        /// whereas CyvotorAnimate moves to the main thread before touching it.
        /// </summary>
        private static readonly Dictionary<CyvotorAnimatableKey, Info> SAnimations = new Dictionary<CyvotorAnimatableKey, Info>();
        private static readonly ThreadChecker _threadChecker = new ThreadChecker();

        public static Task<bool> CyvotorScaleTo(this VisualElement element, double scale, uint length = 250, Easing easing = null)
        {
            // The task result is true when the animation was aborted, since AbortAnimation reports
            // true, and false when it ran to its end.
            var tcs = new TaskCompletionSource<bool>();

            var key = new CyvotorAnimatableKey(element, nameof(CyvotorScaleTo));
            // Stops a running scale on this element first; that scale's own task then completes
            // with true.
            AbortAnimation(key);

            var info = new Info
            {
                Rate = 16,
                Length = length,
                Easing = easing ?? Easing.Linear
            };

            // Handle ties this tweener's events back to this key's entry in SAnimations.
            var tweener = new CyvotorTweener(info.Length, info.Rate) { Handle = key };
            tweener.ValueUpdated += HandleTweenerUpdated;
            tweener.Finished += HandleTweenerFinished;

            double start = element.Scale;
            // Interpolates from the current scale, so a scale started mid-animation continues from
            // where the aborted one stopped. Example: start 1.0, target 1.5 and eased progress 0.4
            // give 1.2.
            Func<double, double> transform = Interpolate(start, scale);
			
            info.Tweener = tweener;
            info.Callback = d =>
            {
                var _scale = transform(d);

                element.Scale = _scale;
            };
            info.Finished = (d, b) => tcs.SetResult(b);
            info.Repeat = null;
            // Weak reference: if the element is collected, update events skip the callback instead
            // of keeping the element alive.
            info.Owner = new WeakReference<IAnimatable>(element);
            SAnimations[key] = info;

            // Applies the start value immediately, before the first tweener tick.
            info.Callback(0.0);
            tweener.Start();
            return tcs.Task;
        }

        public static Task<bool> CyvotorTranslateToAndScale(this VisualElement element, double scale, double toX, double toY, uint length = 250)
        {
            var tcs = new TaskCompletionSource<bool>();

            var key = new CyvotorAnimatableKey(element, nameof(CyvotorTranslateToAndScale));
            AbortAnimation(key);

            var info = new Info
            {
                Rate = 16,
                Length = length,
                Easing = Easing.Linear
            };

            var tweener = new CyvotorTweener(info.Length, info.Rate) { Handle = key };
            tweener.ValueUpdated += HandleTweenerUpdated;
            tweener.Finished += HandleTweenerFinished;

            double startX = element.TranslationX;
            double startY = element.TranslationY;
            double startScale = element.Scale;

            // All three values share one progress value, so translation and scale move in step;
            // easing is fixed to linear here.
            Func<double, double> transformX = Interpolate(startX, toX);
            Func<double, double> transformY = Interpolate(startY, toY);
            Func<double, double> transform = Interpolate(startScale, scale);

            info.Tweener = tweener;
            info.Callback = d =>
            {
                var _scale = transform(d);
                var _tx = transformX(d);
                var _ty = transformY(d);

                element.TranslationX = _tx;
                element.TranslationY = _ty;
                element.Scale = _scale;
            };
            info.Finished = (d, b) => tcs.SetResult(b);
            info.Repeat = null;
            info.Owner = new WeakReference<IAnimatable>(element);

            SAnimations[key] = info;

            info.Callback(0.0);
            tweener.Start();
            return tcs.Task;
        }

        public static Task<bool> CyvotorTranslateTo(this VisualElement element, double toX, double toY, uint length = 250)
        {
            var tcs = new TaskCompletionSource<bool>();

            var key = new CyvotorAnimatableKey(element, nameof(CyvotorTranslateTo));
            AbortAnimation(key);

            var info = new Info
            {
                Rate = 16,
                Length = length,
                Easing = Easing.Linear
            };

            var tweener = new CyvotorTweener(info.Length, info.Rate) { Handle = key };
            tweener.ValueUpdated += HandleTweenerUpdated;
            tweener.Finished += HandleTweenerFinished;

            double startX = element.TranslationX;
            double startY = element.TranslationY;

            Func<double, double> transformX = Interpolate(startX, toX);
            Func<double, double> transformY = Interpolate(startY, toY);

            info.Tweener = tweener;
            info.Callback = d =>
            {
                var _tx = transformX(d);
                var _ty = transformY(d);

                element.TranslationX = _tx;
                element.TranslationY = _ty;
            };
            info.Finished = (d, b) => tcs.SetResult(b);
            info.Repeat = null;
            info.Owner = new WeakReference<IAnimatable>(element);

            SAnimations[key] = info;

            info.Callback(0.0);
            tweener.Start();
            return tcs.Task;
        }

        public static Task<bool> CyvotorTranslateYTo(this VisualElement element, double toY, uint length = 250)
        {
            var tcs = new TaskCompletionSource<bool>();

            // Uses the same key name as CyvotorTranslateTo, so starting either aborts a running
            // move of the other on the same element.
            var key = new CyvotorAnimatableKey(element, nameof(CyvotorTranslateTo));
            AbortAnimation(key);

            var info = new Info
            {
                Rate = 16,
                Length = length,
                Easing = Easing.Linear
            };

            var tweener = new CyvotorTweener(info.Length, info.Rate) { Handle = key };
            tweener.ValueUpdated += HandleTweenerUpdated;
            tweener.Finished += HandleTweenerFinished;

            double startY = element.TranslationY;

            Func<double, double> transformY = Interpolate(startY, toY);

            info.Tweener = tweener;
            info.Callback = d =>
            {
                var _ty = transformY(d);
                element.TranslationY = _ty;
            };
            info.Finished = (d, b) => tcs.SetResult(b);
            info.Repeat = null;
            info.Owner = new WeakReference<IAnimatable>(element);

            SAnimations[key] = info;

            info.Callback(0.0);
            tweener.Start();
            return tcs.Task;
        }
        #endregion

        /// <summary>
        /// Starts the animation that CyvotorAnimation.GetCallback supplies, under the given name.
        /// </summary>
        public static void CyvotorAnimate(this IAnimatable self,
                                      string name,
                                      CyvotorAnimation animation,
                                      uint rate = 16,
                                      uint length = 250,
                                      Easing easing = null,
                                      Action<double, bool> finished = null,
                                      Func<bool> repeat = null)
        {
            // Goes through the identity-transform overload, so the callback receives the eased
            // progress itself.
            CyvotorAnimate(self, name, animation.GetCallback(), rate, length, easing, finished, repeat);
        }

        public static void CyvotorAnimate(this IAnimatable self,
                                      string name,
                                      Action<double> callback,
                                      double start,
                                      double end,
                                      uint rate = 16,
                                      uint length = 250,
                                      Easing easing = null,
                                      Action<double, bool> finished = null,
                                      Func<bool> repeat = null)
        {
            // Maps eased progress into the range from start to end. Example: start 0, end 200 and
            // eased progress 0.25 give 50.
            CyvotorAnimate(self, name, Interpolate(start, end), callback, rate, length, easing, finished, repeat);
        }

        public static void CyvotorAnimate(this IAnimatable self,
                                      string name,
                                      Action<double> callback,
                                      uint rate = 16,
                                      uint length = 250,
                                      Easing easing = null,
                                      Action<double, bool> finished = null,
                                      Func<bool> repeat = null)
        {
            CyvotorAnimate(self, name, x => x, callback, rate, length, easing, finished, repeat);
        }

        public static void CyvotorAnimate<T>(
            this IAnimatable self,
            string name,
            Func<double, T> transform,
            Action<T> callback,
            uint rate = 16,
            uint length = 250,
            Easing easing = null,
            Action<T, bool> finished = null,
            Func<bool> repeat = null)
        {
            // Argument checks run on the calling thread, so they throw to the caller before any
            // move to the main thread.
            if (transform == null)
                throw new ArgumentNullException(nameof(transform));
            if (callback == null)
                throw new ArgumentNullException(nameof(callback));
            if (self == null)
                throw new ArgumentNullException(nameof(self));

            var systemInvoke = new Action(() => CyvotorAnimateInternal(self, name, transform, callback, rate, length, easing, finished, repeat));

            // When called off the main thread, the start is queued and this method returns before
            // the animation is registered. An AbortAnimation called right after would not find it
            // yet.
            if (_threadChecker.IsInvokeRequired)
                Device.BeginInvokeOnMainThread(systemInvoke);
            else
                systemInvoke();
        }

        /// <summary>
        /// Returns false when nothing runs under this element and name. Otherwise it aborts
        /// synchronously on the calling thread, with no main-thread hop, and returns true.
        /// </summary>
        public static bool AbortAnimation(this IAnimatable self, string handle)
        {
            var key = new CyvotorAnimatableKey(self, handle);
            if (!SAnimations.ContainsKey(key))
                return false;

            var systemInvoke = new Action(() => AbortAnimation(key));
            systemInvoke();

            return true;
        }

        private static void AbortAnimation(CyvotorAnimatableKey key)
        {
            if (!SAnimations.ContainsKey(key))
                return;

            var info = SAnimations[key];

            // Handlers are detached before Stop, so no further update or finish event from this
            // tweener reaches them.
            info.Tweener.ValueUpdated -= HandleTweenerUpdated;
            info.Tweener.Finished -= HandleTweenerFinished;
            info.Tweener.Stop();

            // Abort reports a final value of 1.0 and true to the finished callback, whatever point
            // the animation had reached. The entry is removed first, so a finished callback that
            // starts a new animation under the same key keeps it.
            SAnimations.Remove(key);
            info.Finished?.Invoke(1.0, true);
        }

        private static void CyvotorAnimateInternal<T>(
            IAnimatable self,
            string name,
            Func<double, T> transform,
            Action<T> callback,
            uint rate,
            uint length,
            Easing easing,
            Action<T, bool> finished,
            Func<bool> repeat)
        {
            // Both callbacks pass progress through transform, so finished receives a transformed
            // value. With Interpolate(10, 20), an abort at progress 1.0 reports 20 to finished.
            Action<double> step = f => callback(transform(f));
            Action<double, bool> final = null;
            if (finished != null)
            {
                final = (f, b) => finished(transform(f), b);
            }

            var key = new CyvotorAnimatableKey(self, name);
            // Replacement is by key only, so two animations with different names on the same
            // element run side by side.
            AbortAnimation(key);

            var info = new Info
            {
                Rate = rate,
                Length = length,
                Easing = easing ?? Easing.Linear
            };

            var tweener = new CyvotorTweener(info.Length, info.Rate) { Handle = key };
            tweener.ValueUpdated += HandleTweenerUpdated;
            tweener.Finished += HandleTweenerFinished;

            info.Tweener = tweener;
            info.Callback = step;
            info.Finished = final;
            info.Repeat = repeat;
            info.Owner = new WeakReference<IAnimatable>(self);

            SAnimations[key] = info;

            info.Callback(0.0);
            tweener.Start();
        }

        private static void HandleTweenerUpdated(object o, EventArgs args)
        {
            var t = o as CyvotorTweener;

            // Returns silently when the entry is gone, for example after an abort.
            if (t == null || !SAnimations.TryGetValue(t.Handle, out Info i))
                return;

            // A collected owner skips the frame, but the entry stays until the tweener finishes.
            if (!i.Owner.TryGetTarget(out IAnimatable a))
                return;

            // BatchBegin and BatchCommit group the property changes of one frame into a single
            // batch.
            a.BatchBegin();
            // Easing maps raw tweener progress before the callback; with Easing.Linear, a raw 0.3
            // stays 0.3.
            i.Callback(i.Easing.Ease(t.Value));

            a.BatchCommit();
        }

        private static void HandleTweenerFinished(object o, EventArgs args)
        {
            var t = o as CyvotorTweener;
            if (t == null || !SAnimations.TryGetValue(t.Handle, out Info i))
                return;

            var repeating = false;
            // Repeat is asked before the final callback, and its answer decides whether the entry
            // survives for another cycle.
            if (i.Repeat != null)
                repeating = i.Repeat();

            if (i.Owner.TryGetTarget(out IAnimatable a))
                a.BatchBegin();
            // The final frame uses the raw tweener value without easing, and it runs even when the
            // owner has been collected.
            i.Callback(t.Value);

            if (!repeating)
            {
                SAnimations.Remove(t.Handle);
                t.ValueUpdated -= HandleTweenerUpdated;
                t.Finished -= HandleTweenerFinished;
            }

            // Reports false for normal completion, on every cycle including repeating ones.
            i.Finished?.Invoke(t.Value, false);

            if (i.Owner.TryGetTarget(out a))
                a.BatchCommit();

            // A repeating animation restarts the same tweener, keeping its handlers and dictionary
            // entry.
            if (repeating)
                t.Start();
        }

        #region Info

        /// <summary>
        /// Per-animation record stored in SAnimations: callbacks, the tweener, easing, timing
        /// values and a weak owner reference.
        /// </summary>
        private class Info
        {
            public Action<double> Callback;
            public CyvotorTweener Tweener;
            public Action<double, bool> Finished;
            public Func<bool> Repeat;
            public Easing Easing { get; set; }
            public uint Length { get; set; }
            public WeakReference<IAnimatable> Owner { get; set; }
            public uint Rate { get; set; }
        }

        #endregion Info

        public static Func<double, double> Interpolate(double start, double end = 1d, double reverseVal = 0d, bool reverse = false)
        {
            // Returns a linear map from progress x to a value, and reverse swaps the target for
            // reverseVal. Example: Interpolate(2, 10)(0.5) is 6, and Interpolate(2, 10, 0,
            // true)(0.5) is 1.
            var target = reverse ? reverseVal : end;
            return x => start + (target - start) * x;
        }
    }
}
