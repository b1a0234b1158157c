/*
 * Recolours the search plate of an Android search bar: _focusedColor while the element has focus,
 * and _controlColor after it loses focus. The plate view is looked up once, on first attachment,
 * and captured by both focus handlers.
 */
using Android.Content;
using AndroidX.Core.Graphics;
using Android.Views;
using Android.Graphics;
using Android.Content.Res;
using Xamarin.Forms.Platform.Android;
using Android.Graphics.Drawables;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Droid.Renderers;

/// <summary>
/// Custom SearchBarRenderer that overrides OnElementChanged
/// </summary>
public class DefaultSearchBarRenderer : SearchBarRenderer
{
	private readonly Android.Graphics.Color _controlColor = new Android.Graphics.Color(0, 0, 0);
	private readonly Android.Graphics.Color _focusedColor = new Android.Graphics.Color(218, 41, 28);

	public DefaultSearchBarRenderer(Context context) : base(context)
	{
	}

	protected override void OnElementChanged(ElementChangedEventArgs<SearchBar> e)
	{
		base.OnElementChanged(e);
		if (Control == null || Element == null || e.OldElement != null)
		{
			return;
		}

		// The id is resolved by name at run time. If no view matches, frameView is null and the
		// null-conditional calls in the handlers do nothing.
		var frameLayoutId = Control.Context.Resources.GetIdentifier("android:id/search_plate", null, null);
		var frameView = Control.FindViewById(frameLayoutId);
		Element.Focused += (sender, args) =>
		{
			frameView?.Background?.SetColorFilter(BlendModeColorFilterCompat
				.CreateBlendModeColorFilterCompat(_focusedColor, BlendModeCompat.SrcIn));
		};
		Element.Unfocused += (sender, args) =>
		{
			frameView?.Background?.SetColorFilter(BlendModeColorFilterCompat
				.CreateBlendModeColorFilterCompat(_controlColor, BlendModeCompat.SrcIn));
		};
	}
}
