/*
 * Web view client that runs a fixed JavaScript string in the page each time OnPageFinished fires,
 * after the base FormsWebViewClient handling.
 */
using Android.Webkit;
using Xamarin.Forms.Platform.Android;
namespace NORVARIO.SelfCare.App.Droid.Renderers;

/// <summary>
/// Custom JavascriptWebViewClient
/// </summary>
public class JavascriptWebViewClient : FormsWebViewClient
{
	private string _javascript;

	public JavascriptWebViewClient(MiberenHybridWebViewRenderer renderer, string javascript) : base(renderer)
	{
		_javascript = javascript;
	}

	public override void OnPageFinished(WebView view, string url)
	{
		base.OnPageFinished(view, url);
		view.EvaluateJavascript(_javascript, null);
	}
}
