/*
 * Shows a Switch whose look follows the bindable IsToggled value, with a transparent layer laid
 * over it. The layer carries a tap recognizer that runs the bound Command, so taps go to the
 * command rather than to the Switch. Changes to IsToggled and Command are copied onto the inner
 * Switch and the recognizer by their property callbacks.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.CustomControls
{
    /// <inheritdoc />
    /// <summary>
    /// Needed for changing the toggle look when swiping (UISwitch <= iOS 12.x)
    /// https://forums.xamarin.com/discussion/63920/liveref-toggle-switch-isnt-animating-on-ios-when-reassigning-togglevalue
    /// </summary>
    public class CyvotorSwitch : AbsoluteLayout
    {
        /// <summary>
        /// TwoWay: the bound value sets IsToggled. Changes are also copied onto
        /// the inner Switch by OnIsToggledChanged.
        /// </summary>
        public static BindableProperty IsToggledProperty =
            BindableProperty.Create(nameof(IsToggled), typeof(bool), typeof(CyvotorSwitch), false, BindingMode.TwoWay,
                propertyChanged: OnIsToggledChanged);

        public static BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(CyvotorSwitch), null, BindingMode.TwoWay, propertyChanged: OnTappedCommandChanged);

        readonly Switch _switch;
        readonly TapGestureRecognizer _tapGestureRecognizer;

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public bool IsToggled
        {
            get { return (bool)GetValue(IsToggledProperty); }
            set { SetValue(IsToggledProperty, value); }
        }

        public CyvotorSwitch()
        {
            _switch = new Switch();
            Children.Add(_switch);

            // During the constructor Command still holds its default of null. The real command
            // reaches the recognizer later, through OnTappedCommandChanged.
            _tapGestureRecognizer = new TapGestureRecognizer
            {
                Command = Command,
            };
            var grid = new StackLayout();
            grid.GestureRecognizers.Add(_tapGestureRecognizer);
            // Flags All with bounds 0,0,1,1 make the StackLayout fill the whole control. Because
            // it is added after the Switch, it lies on top and catches the taps.
            AbsoluteLayout.SetLayoutFlags(grid, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(grid, new Rectangle(0d, 0d, 1d, 1d));
            Children.Add(grid);
        }

        static void OnIsToggledChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var toggler = (CyvotorSwitch)bindable;
            // The copy runs one way only, from IsToggled to the inner Switch, so the Switch's
            // visible state follows the bound value.
            toggler._switch.IsToggled = (bool)newvalue;
        }

        static void OnTappedCommandChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var toggler = (CyvotorSwitch)bindable;
            toggler._tapGestureRecognizer.Command = (ICommand)newvalue;
        }
    }
}
