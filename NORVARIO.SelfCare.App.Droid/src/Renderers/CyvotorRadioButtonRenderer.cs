/*
 * Renders CyvotorRadioButton as a native AppCompat radio button and keeps the two in sync in both
 * directions. The native control is created once, and its CheckedChange event writes the checked
 * state back to the element. Element changes to Checked, Text, TextColor and InputTransparent are
 * copied onto the control. Each new element gets its text, state, colour, resource button drawable
 * and a cleared background.
 */
using System.ComponentModel;
using Android.Content;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using NORVARIO.SelfCare.App.CustomControls;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;
namespace NORVARIO.SelfCare.App.Droid.Renderers
{

	/// <summary>
	/// Custom RadioButton renderer that overrides OnElementChanged
	/// </summary>
	public class CyvotorRadioButtonRenderer : ViewRenderer<CyvotorRadioButton, AppCompatRadioButton>
	{
		public CyvotorRadioButtonRenderer(Context context) : base(context)
		{
		}

		protected override void OnElementChanged(ElementChangedEventArgs<CyvotorRadioButton> e)
		{
			base.OnElementChanged(e);

			if (e.NewElement == null)
			{
				return;
			}

			if (e.OldElement != null)
			{
				// Unsubscribing the old element stops its changes from reaching this control after
				// a swap.
				e.OldElement.PropertyChanged -= ElementOnPropertyChanged;
			}

			if (Control == null)
			{
				var radButton = new AppCompatRadioButton(Context);
				radButton.CheckedChange += RadButton_CheckedChange;
				SetNativeControl(radButton);
			}

			Control.Text = e.NewElement.Text;
			Control.Checked = e.NewElement.Checked;

			Element.PropertyChanged += ElementOnPropertyChanged;

			Control.SetTextColor(Element.TextColor.ToAndroid());

			Control.SetButtonDrawable(
				ContextCompat.GetDrawable(Control.Context, Resource.Drawable.radio_button_background));

			ViewExtensions.SetBackground(Control, null);
			// An input-transparent element leaves the native button unclickable.
			Control.Clickable = !Element.InputTransparent;
		}

		public void RadButton_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
		{
			Element.Checked = e.IsChecked;
		}

		public void ElementOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (Control == null)
			{
				return;
			}

			switch (e.PropertyName)
			{
				case nameof(CyvotorRadioButton.Checked):
					// Setting Checked here can fire CheckedChange, which writes the same value
					// back to the element. The round trip stops because neither side changes value
					// again.
					Control.Checked = Element.Checked;
					break;
				case nameof(CyvotorRadioButton.Text):
					Control.Text = Element.Text;
					break;
				case nameof(CyvotorRadioButton.TextColor):
					Control.SetTextColor(Element.TextColor.ToAndroid());
					break;
				case nameof(CyvotorRadioButton.InputTransparent):
					Control.Clickable = !Element.InputTransparent;
					break;
			}
		}
	}
}
