/*
 * Draws a thin progress track made of a CyvotorAwesomeProgressBar line, a grey dot at each end, a
 * coloured dot over the left end and a coloured dot at the current progress. The children are
 * built once, when the control first gets a parent; after that, the Progress callback updates the
 * line and the coloured dots. SetProgressInternal, AnimateProgress and the ProgressInternal
 * callback store a clamped Progress while _skipProgressInternal mutes that callback.
 * AnimateProgress then grows the line from almost zero on a 20 ms timer.
 */
using System;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.CustomControls
{
    public class CyvotorSlimProgressBar : Grid
    {
        public CyvotorShapeView LeftFixedDot;
        public CyvotorShapeView ProgressDot;
        public CyvotorAwesomeProgressBar ProgressBar;
        /// <summary>
        /// Rectangle is a struct, so MoveProgressDot changes this copy and must pass it to
        /// SetLayoutBounds again before the new position takes effect.
        /// </summary>
        Rectangle DotRectangle;
        /// <summary>
        /// This is true only while SetProgressInternal or AnimateProgress assigns Progress.
        /// OnProgressChanged then leaves the visuals alone, so the line is moved by the animation
        /// and not by the callback.
        /// </summary>
        bool _skipProgressInternal;

        public CyvotorSlimProgressBar()
        {
            // There is a single row, 6 units high. Children are added without a row or column, so
            // they all overlap in this one cell.
            RowDefinitions = new RowDefinitionCollection
            {
                new RowDefinition {Height = 6}
            };
        }

        public static BindableProperty BarColorProperty =
            BindableProperty.Create(nameof(BarColor), typeof(Color), typeof(CyvotorSlimProgressBar), new Color(), BindingMode.TwoWay);

        public static BindableProperty ProgressProperty =
            BindableProperty.Create(nameof(Progress), typeof(double), typeof(CyvotorSlimProgressBar), 0d, BindingMode.TwoWay,
                propertyChanged: OnProgressChanged);

        public static BindableProperty ProgressInternalProperty =
            BindableProperty.Create(nameof(ProgressInternal), typeof(double), typeof(CyvotorSlimProgressBar), 0d, BindingMode.TwoWay,
                propertyChanged: OnProgressInternalChanged);

        public static BindableProperty EnableAnimationProperty =
            BindableProperty.Create(nameof(EnableAnimation), typeof(bool), typeof(CyvotorSlimProgressBar), false, BindingMode.TwoWay);

        public Color BarColor
        {
            get { return (Color)GetValue(BarColorProperty); }
            set { SetValue(BarColorProperty, value); }
        }

        public double Progress
        {
            get { return (double)GetValue(ProgressProperty); }
            set { SetValue(ProgressProperty, value); }
        }

        public double ProgressInternal
        {
            get { return (double)GetValue(ProgressInternalProperty); }
            set { SetValue(ProgressInternalProperty, value); }
        }

        public bool EnableAnimation
        {
            get { return (bool)GetValue(EnableAnimationProperty); }
            set { SetValue(EnableAnimationProperty, value); }
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            // OnParentSet runs on every parent change, so this guard keeps the children from being
            // built and added a second time.
            if (ProgressBar != null)
                return;
            ProgressBar = new CyvotorAwesomeProgressBar {
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 2,
                Margin = new Thickness(2,0,2,0),
                BarColor = BarColor
            };
            Children.Add(ProgressBar);

            var LeftCircleStackLayout = new AbsoluteLayout
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                Padding = new Thickness(-1, 0, 0, 0)
            };
            LeftCircleStackLayout.Children.Add(new CyvotorShapeView
            {
                StrokeWidth = 0,
                Color = Color.FromHex("#d7d7d7"),
                HeightRequest = 7,
                WidthRequest = 7,
                VerticalOptions = LayoutOptions.Center,
            });

            // LeftFixedDot starts hidden. It is added after the grey dot, so once
            // OnProgressChanged shows it for progress above 0, it covers that dot in BarColor.
            LeftFixedDot = new CyvotorShapeView
            {
                StrokeWidth = 0,
                Color = BarColor,
                HeightRequest = 7,
                WidthRequest = 7,
                VerticalOptions = LayoutOptions.Center,
                Opacity = 0
            };

            LeftCircleStackLayout.Children.Add(LeftFixedDot);
            Children.Add(LeftCircleStackLayout);

            var RightCircleStackLayout = new AbsoluteLayout
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End,
                Padding = new Thickness(0, 0, -1, 0)
            };

            RightCircleStackLayout.Children.Add(new CyvotorShapeView
            {
                StrokeWidth = 0,
                Color = Color.FromHex("#d7d7d7"),
                HeightRequest = 7,
                WidthRequest = 7,
                VerticalOptions = LayoutOptions.Center,
            });

            Children.Add(RightCircleStackLayout);

            var CircleStackLayout = new AbsoluteLayout
            {
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(-1, 0, 0, 0)
            };

            ProgressDot = new CyvotorShapeView
            {
                StrokeWidth = 0,
                Color = BarColor,
                HeightRequest = 7,
                WidthRequest = 7,
                VerticalOptions = LayoutOptions.Center,
                Opacity = 0
            };
            // Width and height are an absolute 7 units. PositionProportional makes X a fraction of
            // the free width: 0 puts the dot at the left edge, 1 at the right edge and 0.5 in the
            // centre.
            DotRectangle = new Rectangle(0, 0, 7, 7);
            AbsoluteLayout.SetLayoutBounds(ProgressDot, DotRectangle);
            AbsoluteLayout.SetLayoutFlags(ProgressDot, AbsoluteLayoutFlags.PositionProportional);

            CircleStackLayout.Children.Add(ProgressDot);

            Children.Add(CircleStackLayout);

            // With animation on, the line starts at 0.0001 rather than 0, so OnProgressChanged
            // treats it as started and shows both coloured dots before the timer grows it.
            if (EnableAnimation)
            {
                OnProgressChanged(this, 0, 0.0001);
                Device.StartTimer(TimeSpan.FromSeconds(0.02), OnProgressAnimation);
            }
            else
            {
                OnProgressChanged(this, 0, Progress);
            }
        }

        public void SetProgressInternal(double progress)
        {
            _skipProgressInternal = true;
            // Only these two methods clamp to the range 0 to 1; for example, 1.3 becomes 1 and
            // -0.2 becomes 0. A value assigned to Progress directly is used as given.
            Progress = Math.Min(Math.Max(progress, 0d), 1d);
            _skipProgressInternal = false;
        }

        public void AnimateProgress(double newValue)
        {
            _skipProgressInternal = true;
            Progress = Math.Min(Math.Max(newValue, 0d), 1d);
            _skipProgressInternal = false;
            OnProgressChanged(this, 0, 0.0001);
            Device.StartTimer(TimeSpan.FromSeconds(0.02), OnProgressAnimation);
        }
        /// <summary>
        /// Device.StartTimer calls this every 20 ms for as long as it returns true. With Progress
        /// at 0.5, each tick adds 0.02 to 0.0001 until the 25th tick reaches 0.5001, which is cut
        /// back to 0.5 and stops the timer.
        /// </summary>
        bool OnProgressAnimation()
        {
            double relative = ProgressBar.Progress;
            relative += 0.02;

            if (relative > Progress)
            {
                relative = Progress;
                ProgressBar.Progress = relative;

                MoveProgressDot(relative);
                return false;
            }
            else
            {
                ProgressBar.Progress = relative;

                MoveProgressDot(relative);
                return true;
            }


        }


        /// <summary>
        /// Runs on every Progress change and is also called directly with chosen values. It does
        /// nothing before the children exist or while _skipProgressInternal is set, and a value of
        /// 0 or less hides both coloured dots.
        /// </summary>
        static void OnProgressChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            CyvotorSlimProgressBar bar = (CyvotorSlimProgressBar)bindable;

            if (bar.ProgressBar != null && !(bar._skipProgressInternal))
            {
                double progress = (double)newvalue;
                bar.ProgressBar.Progress = progress;

                if (progress > 0 && !(bar._skipProgressInternal))
                {
                    bar.LeftFixedDot.Opacity = 1;
                    bar.MoveProgressDot(progress);
                }
                else
                {
                    bar.LeftFixedDot.Opacity = 0;
                    bar.ProgressDot.Opacity = 0;
                }
            }
        }

        static void OnProgressInternalChanged(BindableObject bindable, object oldValue, object newValue)
        {
            CyvotorSlimProgressBar bar = (CyvotorSlimProgressBar)bindable;
            bar.SetProgressInternal((double)newValue);
            // A ProgressInternal change therefore always animates from the left, even when
            // EnableAnimation is false.
            bar.AnimateProgress((double)newValue);
        }

        void MoveProgressDot(double progress)
        {
            ProgressDot.Opacity = 1;
            DotRectangle.Left = progress;
            AbsoluteLayout.SetLayoutBounds(ProgressDot, DotRectangle);
        }
    }
}
