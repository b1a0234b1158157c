/*
 * Gives every Android view cell from this renderer a white background, painted onto the view
 * returned by the base renderer, whether that view is newly built or recycled from convertView.
 */
using Android.Content;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AView = Android.Views.View;
using Color = Xamarin.Forms.Color;

namespace NORVARIO.SelfCare.App.Droid.Renderers;

/// <summary>
/// Customization for the ViewCellRenderer
/// </summary>
public class CyvotorDeviceViewCellRenderer : ViewCellRenderer
{
	protected override AView GetCellCore(Cell item, AView convertView, ViewGroup parent, Context context)
	{
		var cell = base.GetCellCore(item, convertView, parent, context);

		cell.SetBackgroundColor(Color.White.ToAndroid());

		return cell;
	}
}
