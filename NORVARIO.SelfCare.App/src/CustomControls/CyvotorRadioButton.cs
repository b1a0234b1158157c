/*
 * Defines a radio-button view whose Checked, Text, TextColor and Group values are bindable
 * properties. Assigning Group registers the button with that CyvotorBindableRadioGroup. Each
 * change to Checked is passed to any handlers attached to CheckedChanged, along with the new
 * value. The class only stores these values and draws nothing itself.
 */
using NORVARIO.SelfCare.App.Extensions;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.CustomControls
{
    public class CyvotorRadioButton : View
    {
        /// <summary>
        /// TwoWay: the bound source sets Checked and the control pushes it back. Every change
        /// runs OnCheckedChanged and raises CheckedChanged.
        /// </summary>
        public static BindableProperty CheckedProperty =
            BindableProperty.Create(nameof(Checked), typeof(bool), typeof(CyvotorRadioButton), false, BindingMode.TwoWay,
                propertyChanged: OnCheckedChanged);

        public static BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(CyvotorRadioButton), string.Empty, BindingMode.TwoWay);

        public static BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(CyvotorRadioButton), new Color(), BindingMode.TwoWay);

        public static BindableProperty GroupProperty =
            BindableProperty.Create(nameof(Group), typeof(CyvotorBindableRadioGroup), typeof(CyvotorRadioButton), null, BindingMode.TwoWay,
                propertyChanged: OnRadioGroupSet);

        /// <summary>
        /// CheckedChanged is a public delegate field, not an event, so subscribers attach to it
        /// with += directly. Only OnCheckedChanged invokes it.
        /// </summary>
        public System.EventHandler<Helpers.EventArgs<bool>> CheckedChanged;

        public CyvotorRadioButton()
        {
            // Only on iOS does the control get 4 units of margin on its left and right. Other
            // platforms keep the default zero margin.
            if (Device.RuntimePlatform == "iOS")
            {
                Margin = new Thickness(4,0,4,0);
            }
        }
        static void OnRadioGroupSet(BindableObject bindable, object oldvalue, object newvalue)
        {
            // Registration happens inside the property callback, so the group learns of the button
            // as soon as Group is assigned. A null group is skipped by the ?. operator.
            var groupSet = (CyvotorBindableRadioGroup)newvalue;
            groupSet?.AddRadioButton((CyvotorRadioButton)bindable);

        }
        public CyvotorBindableRadioGroup Group
        {
            get { return (CyvotorBindableRadioGroup)GetValue(GroupProperty); }
            set { SetValue(GroupProperty, value); }
        }

        public bool Checked
        {
            get { return (bool)GetValue(CheckedProperty); }
            set { SetValue(CheckedProperty, value); }
        }

        static void OnCheckedChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var radioButton = (CyvotorRadioButton)bindable;
            // Bindable-property callbacks fire only when the stored value actually changes, so
            // setting Checked to its current value raises nothing.
            radioButton.CheckedChanged?.Invoke(radioButton, (bool)newvalue);
        }
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public Color TextColor
        {
            get { return (Color)GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }


        /// <summary>
        /// RadioId is a plain CLR property, not a bindable one. It cannot be targeted by a binding
        /// and raises no change notification.
        /// </summary>
        public int RadioId { get; set; }
    }
}
