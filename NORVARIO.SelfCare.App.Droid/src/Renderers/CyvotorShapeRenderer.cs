/*
 * Renders CyvotorShapeView on Android as a native Shape built with the display density, created
 * once per first attachment. The native control is disposed on detach.
 */
using Android.Content;
using NORVARIO.SelfCare.App.Droid.Helpers;
using NORVARIO.SelfCare.App.CustomControls;
using Xamarin.Forms.Platform.Android.AppCompat;
using Xamarin.Forms.Platform.Android;

namespace NORVARIO.SelfCare.App.Droid.Renderers;

/// <summary>
/// Custom ViewRenderer that overrides OnElementChanged
/// </summary>
public class CyvotorShapeRenderer : Xamarin.Forms.Platform.Android.AppCompat.ViewRenderer<CyvotorShapeView, Shape>
{
	public CyvotorShapeRenderer(Context context) : base(context)
	{
	}

	protected override void OnElementChanged(ElementChangedEventArgs<CyvotorShapeView> e)
	{
		base.OnElementChanged(e);
		if (e.NewElement == null)
		{
			// There is no return here: with NewElement null, Element is also null, so the next
			// check ends the method.
			Control?.Dispose();
		}

		if (e.OldElement != null || Element == null)
		{
			return;
		}

		//First property that we need (set only here)
		SetNativeControl(new Shape(Resources.DisplayMetrics.Density, Context) { ShapeView = Element });
	}
}
