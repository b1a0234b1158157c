/*
 * Extends ProgressBar with two bindable properties, a bar colour and an animation flag. The flag
 * is read only when the control is attached to a parent, where it starts a progress animation.
 */
using System;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.CustomControls
{
    public class CyvotorProgressBar :ProgressBar
    {
        /// <summary>
        /// Defaults to default(Color) and binds two-way, so a bound source receives values set on
        /// the control.
        /// </summary>
        public static BindableProperty BarColorProperty =
            BindableProperty.Create(
        "BarColor", typeof(Color), typeof(CyvotorProgressBar), default(Color), defaultBindingMode: BindingMode.TwoWay);

        public Color BarColor
        {
            get => (Color)GetValue(BarColorProperty);
            set => SetValue(BarColorProperty, value);
        }

        public static BindableProperty EnableAnimationProperty =
            BindableProperty.Create(
        "EnableAnimation", typeof(bool), typeof(CyvotorProgressBar), false, defaultBindingMode: BindingMode.TwoWay);

        public bool EnableAnimation
        {
            get => (bool)GetValue(EnableAnimationProperty);
            set => SetValue(EnableAnimationProperty, value);
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();

            // Checked only at parenting time, so changing EnableAnimation later starts nothing
            // until the bar is re-parented. ProgressTo runs toward the current Progress over 250
            // milliseconds with sine-out easing.
            if (EnableAnimation)
                ProgressTo(Progress, 250, Easing.SinOut);
        }
    }
}
