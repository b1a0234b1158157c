/*
 * Gives Xamarin.Forms progress bars on Android a custom track drawable loaded from app resources
 * whenever a new element attaches. The current progress drawable is disposed when the element is
 * removed. Property changes to BarColor and HeightRequest are routed to their update methods.
 */
using System.ComponentModel;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Graphics;
using AndroidX.Core.Content;
using Xamarin.Forms.Platform.Android;
using AndroidX.Core.Graphics;
using AColor = Android.Graphics.Color;
using NORVARIO.SelfCare.App.CustomControls;

namespace NORVARIO.SelfCare.App.Droid.Renderers
{
	/// <summary>
	/// Custom ProgressBarRenderer that overrides OnElementChanged and OnElementPropertyChanged
	/// </summary>
	public class CyvotorProgressBarRenderer : ProgressBarRenderer
	{
		public CyvotorProgressBarRenderer(Context context) : base(context)
		{
		}

		protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Xamarin.Forms.ProgressBar> e)
		{
			base.OnElementChanged(e);

			// A null NewElement means the renderer is being detached, so the drawable is released
			// and no further setup runs.
			if (e.NewElement == null)
			{
				Control?.ProgressDrawable?.Dispose();
				return;
			}

			if (Control != null)
			{
				SetProgressDrawable();
				UpdateBarColor();
			}
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);

			if (e.PropertyName == CyvotorProgressBar.BarColorProperty.PropertyName)
			{
				UpdateBarColor();
			}

			if (e.PropertyName == Xamarin.Forms.VisualElement.HeightRequestProperty.PropertyName)
			{
				UpdateBarHeight();
			}
		}


		private void SetProgressDrawable()
		{
			// Replaces the progress drawable created by the base renderer with the
			// CustomTrackHorizontal resource, resolved against the native control's context.
			var customProgressbar = ContextCompat.GetDrawable(Control.Context, Resource.Drawable.CustomTrackHorizontal);
			Control.ProgressDrawable = customProgressbar;
		}

		private void UpdateBarColor()
		{
		}

		private void UpdateBarHeight()
		{
		}
	}
}
