/*
 * Draws a thin horizontal progress bar: a coloured BoxView inside this AbsoluteLayout fills a
 * fraction of the width equal to Progress. The bounds are proportional, so 0 is empty and 1 is
 * full width. Setting Progress goes through OnProgressChanged and SetProgressInternal, which
 * rewrites the box's layout bounds. ProgressTo drives Progress through an animation. When the
 * control gets a parent, OnParentSet either animates to the current value or applies it at once,
 * depending on EnableAnimation.
 */
using NORVARIO.SelfCare.App.Helpers;
using System;
using Rectangle = Xamarin.Forms.Rectangle;
using BindableProperty = Xamarin.Forms.BindableProperty;
using BindableObject = Xamarin.Forms.BindableObject;
using BindingMode = Xamarin.Forms.BindingMode;
using Color = Xamarin.Forms.Color;
using Application = Xamarin.Forms.Application;
using BoxView = Xamarin.Forms.BoxView;
using Easing = Xamarin.Forms.Easing;
using AbsoluteLayout = Xamarin.Forms.AbsoluteLayout;
using AbsoluteLayoutFlags = Xamarin.Forms.AbsoluteLayoutFlags;
using Animation = Xamarin.Forms.Animation;
using ProgressBar = Xamarin.Forms.ProgressBar;

namespace NORVARIO.SelfCare.App.CustomControls
{
    public class CyvotorAwesomeProgressBar : AbsoluteLayout
    {
        /// <summary>
        /// Changes go to OnBarColorChanged, which recolours the inner box; the constructor only
        /// sees the default colour.
        /// </summary>
        public static BindableProperty BarColorProperty = BindableProperty.Create("BarColor", typeof(Color), typeof(CyvotorAwesomeProgressBar), default(Color), BindingMode.TwoWay, null, OnBarColorChanged);
        /// <summary>
        /// Read only in OnParentSet, so changing it after the control is attached has no effect
        /// until the parent changes again.
        /// </summary>
        public static BindableProperty EnableAnimationProperty = BindableProperty.Create("EnableAnimation", typeof(bool), typeof(CyvotorAwesomeProgressBar), false, BindingMode.TwoWay, null);
        /// <summary>
        /// Used as a fraction of the bar width; for example, 0.4 gives a box 40% as wide as the
        /// control.
        /// </summary>
        public static BindableProperty ProgressProperty = BindableProperty.Create("Progress", typeof(double), typeof(CyvotorAwesomeProgressBar), 0.0, BindingMode.TwoWay, null, OnProgressChanged);
        private readonly BoxView _progressBox;
        /// <summary>
        /// Proportional bounds (x, y, width, height) of the box; Rectangle is a struct, so after
        /// changing Width it must be passed back with SetLayoutBounds.
        /// </summary>
        private Rectangle _progressTile;
        private Animation _progressAnimation;

        
        public Color BarColor
        {
            get { return (Color)GetValue(BarColorProperty); }
            set { SetValue(BarColorProperty, value); }
        }
        public bool EnableAnimation
        {
            get { return (bool)GetValue(EnableAnimationProperty); }
            set { SetValue(EnableAnimationProperty, value); }
        }
        public double Progress
        {
            get { return (double)GetValue(ProgressProperty); }
            set { SetValue(ProgressProperty, value); }
        }
        /// <summary>
        /// The background colour comes from the application resource "ProgressBarBackgroundColor",
        /// so that key must exist in Application.Current.Resources.
        /// </summary>
        public CyvotorAwesomeProgressBar()
        {
            BackgroundColor = (Color)((Application)Application.Current).Resources["ProgressBarBackgroundColor"];
            _progressBox = new BoxView()
            {
                Color = BarColor
            };
            // Starts at zero width and full height, both proportional because of
            // AbsoluteLayoutFlags.All.
            _progressTile = new Rectangle(0, 0, 0, 1);
            this.Children.Add(_progressBox, _progressTile, AbsoluteLayoutFlags.All);
            // A height not set by the caller (negative or NaN) becomes 2.5 so the bar is visible.
            if (this.HeightRequest <= 0 || double.IsNaN(this.HeightRequest))
                this.HeightRequest = 2.5;
        }

        /// <summary>
        /// Animates from 0 up to end over time milliseconds. Each tick writes Progress, which
        /// re-runs OnProgressChanged; ticks are about 16 ms apart, so 250 ms gives roughly 15
        /// updates.
        /// </summary>
        public void ProgressTo(double end, uint time, Easing easing, Action<double, bool> callback = null)
        {
            _progressAnimation = new CyvotorAnimation((p) =>
            {
                // Caps tick values at 1 so the box never grows past full width; a Progress set
                // directly is not capped.
                if (p > 1.0)
                    p = 1;
                Progress = p;
            }, 0, end, easing, null);
            // Committing under the same name "ProgressTo" lets a new call take over from a running
            // one on this control.
            _progressAnimation.Commit(this, "ProgressTo", 16, time, easing, callback);
        }
        protected override void OnParentSet()
        {
            base.OnParentSet();

            // Calling OnProgressChanged directly re-applies the current value without changing the
            // property.
            if (EnableAnimation)
                ProgressTo(Progress, 250, Easing.SinOut);
            else
                OnProgressChanged(this, 0, Progress);
        }


        private void SetProgressInternal(double newValue)
        {
            _progressTile.Width = newValue;
            AbsoluteLayout.SetLayoutBounds(_progressBox, _progressTile);
        }

        private static void OnProgressChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var crossProgressBarImplementation = bindable as CyvotorAwesomeProgressBar;
            if (crossProgressBarImplementation == null || newvalue == null)
                return;
            var newValue = (double)newvalue;
            // A NaN value leaves the last bounds in place.
            if (double.IsNaN(newValue))
                return;
            crossProgressBarImplementation.SetProgressInternal(newValue);
        }
        private static void OnBarColorChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var crossProgressBarImplementation = bindable as CyvotorAwesomeProgressBar;
            if (crossProgressBarImplementation == null || newvalue == null)
                return;
            var newColor = (Color)newvalue;
            crossProgressBarImplementation._progressBox.Color = newColor;
        }
        
    }
}
