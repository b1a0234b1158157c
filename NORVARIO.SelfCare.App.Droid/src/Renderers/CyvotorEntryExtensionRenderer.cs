/*
 * Tints the underline of a native Android entry from colours held by a CyvotorBaseEntry element,
 * and switches it to the error colour while ShowError is set. Colours are read into fields once,
 * when the renderer first attaches. After that, the focus and unfocus handlers reapply the normal
 * colour unless an error is showing. Property-change handling reacts to ShowError, HasBorder,
 * HintAlignBottom and CenterVertical. Removing the border sets the native background to null,
 * after which every tint call does nothing because they all use null-conditional access.
 */
using System.ComponentModel;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using AndroidX.Core.Graphics;
using NORVARIO.SelfCare.App.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
namespace NORVARIO.SelfCare.App.Droid.Renderers;

/// <summary>
/// Custom EntryRenderer that overrides OnElementChanged and OnElementPropertyChanged
/// </summary>
public class CyvotorEntryExtensionRenderer : EntryRenderer
{
	/// <summary>
	/// Cached from EntryColor and used for the non-error state, whether the control is focused or
	/// not.
	/// </summary>
	Color ControlColor;
	Color FocusedColor;
	/// <summary>
	/// Applied only while ShowError is true.
	/// </summary>
	Color ErrorColor;
	public CyvotorEntryExtensionRenderer(Context context) : base(context)
	{
	}

	protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
	{
		base.OnElementChanged(e);
		// Setup runs only on first attachment, so the colour fields and focus handlers below are
		// set once per renderer.
		if (Control == null || Element == null || e.OldElement != null)
		{
			return;
		}

		// The element must be a CyvotorBaseEntry; for any other Entry these casts give null and throw.
		ControlColor = (Element as CyvotorBaseEntry).EntryColor;
		FocusedColor = (Element as CyvotorBaseEntry).FocusedColor;
		ErrorColor = (Element as CyvotorBaseEntry).ErrorColor;

		this.Control.Background?.SetColorFilter(BlendModeColorFilterCompat.CreateBlendModeColorFilterCompat(ControlColor.ToAndroid(), BlendModeCompat.SrcIn));

		Element.Focused += (sender, args) =>
		{
			if (!(Element as CyvotorBaseEntry).ShowError)
			{
				this.Control.Background?.SetColorFilter(BlendModeColorFilterCompat.CreateBlendModeColorFilterCompat(ControlColor.ToAndroid(), BlendModeCompat.SrcIn));
			}
		};

		Element.Unfocused += Element_Unfocused;

		if ((Element as CyvotorBaseEntry).CenterVertical)
		{
			Control.Gravity = GravityFlags.CenterVertical;
		}

		// With HasBorder false, the background drawable itself is dropped, not just its tint.
		if (!(Element as CyvotorBaseEntry).HasBorder)
		{
			this.Control.Background = null;
		}
	}

	private void Element_Unfocused(object sender, FocusEventArgs e)
	{
		if (!(Element as CyvotorBaseEntry).ShowError)
		{
			this.Control.Background?.SetColorFilter(BlendModeColorFilterCompat.CreateBlendModeColorFilterCompat(ControlColor.ToAndroid(), BlendModeCompat.SrcIn));
		}
	}

	protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
	{
		base.OnElementPropertyChanged(sender, e);
		// When ShowError turns false, ControlColor is restored whether or not the native control
		// has focus.
		if (e.PropertyName == CyvotorBaseEntry.ShowErrorProperty.PropertyName)
		{
			if ((Element as CyvotorBaseEntry).ShowError)
			{
				Control.Background?.SetColorFilter(BlendModeColorFilterCompat.CreateBlendModeColorFilterCompat(ErrorColor.ToAndroid(), BlendModeCompat.SrcIn));
			}
			else
			{
				if (Control.IsFocused)
				{
					Control.Background?.SetColorFilter(BlendModeColorFilterCompat.CreateBlendModeColorFilterCompat(ControlColor.ToAndroid(), BlendModeCompat.SrcIn));
				}
				else
				{
					Control.Background?.SetColorFilter(BlendModeColorFilterCompat.CreateBlendModeColorFilterCompat(ControlColor.ToAndroid(), BlendModeCompat.SrcIn));
				}
			}
		}

		if (e.PropertyName == CyvotorBaseEntry.HasBorderProperty.PropertyName)
		{
			if (!(Element as CyvotorBaseEntry).HasBorder)
			{
				this.Control.Background = null;
			}
		}
		else if (e.PropertyName == CyvotorBaseEntry.HintAlignBottomProperty.PropertyName)
		{
			if ((Element as CyvotorBaseEntry).HintAlignBottom)
			{
				Control.Gravity = GravityFlags.Bottom | GravityFlags.Left;
			}
		}
		else if (e.PropertyName == CyvotorBaseEntry.CenterVerticalProperty.PropertyName)
		{
			if ((Element as CyvotorBaseEntry).CenterVertical)
			{
				Control.Gravity = GravityFlags.CenterVertical;
			}
		}
	}
}
