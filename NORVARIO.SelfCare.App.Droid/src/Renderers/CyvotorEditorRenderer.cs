/*
 * Hides the tint of the native Android editor's background by applying a transparent SrcIn colour
 * filter once, when the renderer first attaches to an element.
 */
using NORVARIO.SelfCare.App.CustomControls;
using AndroidX.Core.Graphics;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
namespace NORVARIO.SelfCare.App.Droid.Renderers;

/// <summary>
/// Custom EditorRenderer that overrides OnElementChanged
/// </summary>
public class CyvotorEditorRenderer : EditorRenderer
{
	public CyvotorEditorRenderer(Context context) : base(context)
	{
	}

	protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
	{
		base.OnElementChanged(e);
		if (Control == null || Element == null || e.OldElement != null)
		{
			return;
		}

		// SrcIn draws the filter colour only within the drawable's own shape, so a transparent
		// colour makes the background invisible while leaving it in place.
		this.Control.Background.SetColorFilter(BlendModeColorFilterCompat.CreateBlendModeColorFilterCompat(Android.Graphics.Color.Transparent, BlendModeCompat.SrcIn));
	}
}
