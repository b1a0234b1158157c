using System;
using System.Windows.Input;
using NORVARIO.SelfCare.App.Helpers;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.CustomControls
{
    /// <summary>
    /// A check box with a text beside it. A tap runs Command with CommandParameter when a command
    /// is set (the command decides whether Checked changes); without a command the tap flips
    /// Checked.
    /// </summary>
    public class CyvotorCheckbox : ContentView
    {
        private const string CheckedGlyph = "\u2611";
        private const string UncheckedGlyph = "\u2610";

        /// <summary>
        /// Whether the box is checked; two-way by default.
        /// </summary>
        public static readonly BindableProperty CheckedProperty =
            BindableProperty.Create(nameof(Checked), typeof(bool), typeof(CyvotorCheckbox), false, BindingMode.TwoWay,
                propertyChanged: OnCheckedChanged);

        /// <summary>
        /// The same property as CheckedProperty, under the name the code-built pages use.
        /// </summary>
        public static readonly BindableProperty IsCheckedProperty = CheckedProperty;

        /// <summary>
        /// The text beside the box.
        /// </summary>
        public static readonly BindableProperty DefaultTextProperty =
            BindableProperty.Create(nameof(DefaultText), typeof(string), typeof(CyvotorCheckbox), string.Empty,
                propertyChanged: (bindable, oldValue, newValue) => ((CyvotorCheckbox)bindable)._textLabel.Text = (string)newValue);

        /// <summary>
        /// Run on a tap instead of flipping Checked.
        /// </summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(CyvotorCheckbox));

        /// <summary>
        /// Handed to Command.
        /// </summary>
        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(CyvotorCheckbox));

        private readonly Label _boxLabel;
        private readonly Label _textLabel;
        private bool _previousChecked;
        private bool _reverting;
        private static bool _raising;

        /// <summary>
        /// Builds the box and its text; a tap anywhere on them counts.
        /// </summary>
        public CyvotorCheckbox()
        {
            _boxLabel = new Label { Text = UncheckedGlyph, VerticalOptions = LayoutOptions.Center };
            _textLabel = new Label { Text = string.Empty, VerticalOptions = LayoutOptions.Center };

            var layout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 4,
                Children = { _boxLabel, _textLabel }
            };

            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, args) => Toggle();
            layout.GestureRecognizers.Add(tap);

            Content = layout;
        }

        /// <summary>
        /// Raised with the new value when Checked changes, except while RevertCheckedProperty
        /// restores the previous value and while a CheckedChanged handler runs (a page cascading a
        /// selection to other boxes through their bindings does not call back into itself).
        /// </summary>
        public event EventHandler<EventArgs<bool>> CheckedChanged;

        /// <summary>
        /// See CheckedProperty.
        /// </summary>
        public bool Checked
        {
            get => (bool)GetValue(CheckedProperty);
            set => SetValue(CheckedProperty, value);
        }

        /// <summary>
        /// See DefaultTextProperty.
        /// </summary>
        public string DefaultText
        {
            get => (string)GetValue(DefaultTextProperty);
            set => SetValue(DefaultTextProperty, value);
        }

        /// <summary>
        /// See CommandProperty.
        /// </summary>
        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        /// <summary>
        /// See CommandParameterProperty.
        /// </summary>
        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        /// <summary>
        /// What a tap does: runs Command when one is set and may execute, otherwise flips Checked.
        /// Nothing happens while the box is disabled.
        /// </summary>
        public void Toggle()
        {
            if (!IsEnabled)
            {
                return;
            }

            if (Command != null)
            {
                if (Command.CanExecute(CommandParameter))
                {
                    Command.Execute(CommandParameter);
                }

                return;
            }

            Checked = !Checked;
        }

        /// <summary>
        /// Puts back the value Checked had before its last change, without raising CheckedChanged.
        /// </summary>
        public void RevertCheckedProperty()
        {
            _reverting = true;
            try
            {
                Checked = _previousChecked;
            }
            finally
            {
                _reverting = false;
            }
        }

        private static void OnCheckedChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var checkbox = (CyvotorCheckbox)bindable;
            bool isChecked = (bool)newValue;
            checkbox._previousChecked = (bool)oldValue;
            checkbox._boxLabel.Text = isChecked ? CheckedGlyph : UncheckedGlyph;

            if (!checkbox._reverting && !_raising)
            {
                _raising = true;
                try
                {
                    checkbox.CheckedChanged?.Invoke(checkbox, new EventArgs<bool>(isChecked));
                }
                finally
                {
                    _raising = false;
                }
            }
        }
    }
}
