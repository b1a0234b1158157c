/*
 * Renders Xamarin.Forms buttons on Android with white text. The colour is applied once, when the
 * renderer first has both a native control and an element.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Size = Xamarin.Forms.Size;
using Android.Graphics;

namespace NORVARIO.SelfCare.App.Droid.Renderers;

/// <summary>
/// Custom ButtonRenderer that overrides OnElementChanged
/// </summary>
public class CyvotorButtonRenderer : ButtonRenderer
{
	public CyvotorButtonRenderer(Context context) : base(context)
	{
	}

	protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Button> e)
	{
		base.OnElementChanged(e);
		// Returns early on teardown and when an element is swapped, so the colour is set only on
		// first attachment.
		if (Control == null || Element == null || e.OldElement != null)
		{
			return;
		}
		(Control as TextView)?.SetTextColor(Android.Graphics.Color.White);
	}
}
