/*
 * Keeps a set of CyvotorRadioButton instances mutually exclusive and exposes the checked one as a
 * two-way SelectedIndex. AddRadioButton numbers each button by position and listens to its
 * CheckedChanged. Checking one button unchecks the others and stores its index, while a
 * SelectedIndex set from a binding checks the matching button. Unchecking the last checked button
 * either re-checks it, under UseMandatorySelection, or sets SelectedIndex to -1.
 */
using NORVARIO.SelfCare.App.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.CustomControls
{
    /// <summary>
    /// Coordinates CyvotorRadioButton instances without hosting them. AddRadioButton does not add to
    /// Children, and the group hides itself at zero height, so the buttons must be placed in the
    /// layout elsewhere.
    /// </summary>
    public class CyvotorBindableRadioGroup : StackLayout
    {
        /// <summary>
        /// Ids come from Count at add time, so a button's RadioId equals its list position while
        /// buttons are only appended.
        /// </summary>
        public List<CyvotorRadioButton> Rads;
        /// <summary>
        /// Carries the RadioId of the button that became checked.
        /// </summary>
        public event EventHandler<int> CheckedChanged;

        public static BindableProperty SelectedIndexProperty = BindableProperty.Create("SelectedIndex",
            typeof(int),
            typeof(CyvotorBindableRadioGroup),
            default(int),
            propertyChanged: OnSelectedIndexChanged,
            defaultBindingMode: BindingMode.TwoWay);

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        public static BindableProperty UseMandatorySelectionProperty = BindableProperty.Create("UseMandatorySelection",
            typeof(bool),
            typeof(CyvotorBindableRadioGroup),
            false,
            defaultBindingMode: BindingMode.OneWay);

        public bool UseMandatorySelection
        {
            get => (bool)GetValue(UseMandatorySelectionProperty);
            set => SetValue(UseMandatorySelectionProperty, value);
        }

        public CyvotorBindableRadioGroup()
        {
            Rads = new List<CyvotorRadioButton>();
            HeightRequest = 0;
            IsVisible = false;
        }

        public void AddRadioButton(CyvotorRadioButton radiobutton)
        {
            // The first button added gets 0, the next 1, and so on in add order.
            radiobutton.RadioId = Rads.Count;
            radiobutton.CheckedChanged += OnCheckedChanged;
            Rads.Add(radiobutton);
        }

        private void OnCheckedChanged(object sender, EventArgs<bool> e)
        {
            if (e.Value == false)
            {
                // This check runs after the sender has already been unchecked, so false means no
                // button in the group is checked.
                var anychecked = Rads.Any(x => x.Checked);

                if (!anychecked)
                {
                    if (UseMandatorySelection)
                    {
                        // Re-checking raises the button's CheckedChanged again with true, which
                        // then takes the checked path below.
                        if (sender is CyvotorRadioButton selRadio)
                            selRadio.Checked = true;
                    }
                    else
                        SetValue(SelectedIndexProperty, -1);
                }
                return;
            }

            // Unchecking the other buttons raises their events with false; those calls return
            // early because this button is still checked.
            var radioButton = sender as CyvotorRadioButton;
            if (radioButton?.Checked == true)
                SetValue(SelectedIndexProperty, Rads.IndexOf(radioButton));

            foreach (var rad in Rads)
            {
                if (radioButton != null)
                {
                    if(!radioButton.RadioId.Equals(rad.RadioId))
                        rad.Checked = false;
                    else
                        CheckedChanged?.Invoke(sender, rad.RadioId);
                }
                else
                    CheckedChanged?.Invoke(sender, rad.RadioId);
            }
        }

        private static void OnSelectedIndexChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // -1 means no selection; buttons are left in whatever state they are already in.
            if ((int)newvalue == -1)
                return;

            var group = bindable as CyvotorBindableRadioGroup;
            foreach (var rad in group.Rads)
            {
                // Checking the match raises its CheckedChanged, and OnCheckedChanged then unchecks
                // the rest. For example, SelectedIndex 2 checks Rads[2] and clears the other
                // buttons.
                if (rad.RadioId == group.SelectedIndex)
                    rad.Checked = true;
            }
        }
    }
}
