using Android.Content;
using Xamarin.Forms.Platform.Android;
using MiberenHybridWebViewXf = NORVARIO.SelfCare.App.CustomControls.MiberenHybridWebView;

namespace NORVARIO.SelfCare.App.Droid.Renderers;

/// <summary>
/// Renders MiberenHybridWebView: the page's JavaScript reaches the element's InvokeAction through JSBridge
/// ("jsBridge.invokeAction"), and after each page load JavascriptWebViewClient defines invokeCSharpAction for it.
/// </summary>
public class MiberenHybridWebViewRenderer : WebViewRenderer
{
	private const string JavascriptFunction = "function invokeCSharpAction(data){jsBridge.invokeAction(data);}";

	public MiberenHybridWebViewRenderer(Context context) : base(context)
	{
	}

	protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.WebView> e)
	{
		base.OnElementChanged(e);

		if (e.OldElement != null)
		{
			Control.RemoveJavascriptInterface("jsBridge");
			((MiberenHybridWebViewXf)e.OldElement).Cleanup();
		}

		if (e.NewElement != null)
		{
			Control.SetWebViewClient(new JavascriptWebViewClient(this, $"javascript: {JavascriptFunction}"));
			Control.AddJavascriptInterface(new JSBridge(this), "jsBridge");
		}
	}
}
