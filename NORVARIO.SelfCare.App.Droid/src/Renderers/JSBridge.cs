/*
 * Exposes an invokeAction method to JavaScript in the Android web view. Each call's string is
 * forwarded to InvokeAction on the MiberenHybridWebView element owned by the renderer.
 */
using Android.Content;
using Android.Webkit;
using Java.Interop;
using System;
using Xamarin.Forms.Platform.Android;
using MiberenHybridWebViewXf = NORVARIO.SelfCare.App.CustomControls.MiberenHybridWebView;
namespace NORVARIO.SelfCare.App.Droid.Renderers;

public class JSBridge : Java.Lang.Object
{
	#region Fields

	/// <summary>
	/// Held weakly so this JavaScript-facing object does not keep the renderer alive; once the
	/// renderer is collected, calls are dropped.
	/// </summary>
	readonly WeakReference<MiberenHybridWebViewRenderer> hybridWebViewRenderer;

	#endregion

	#region Constructors

	public JSBridge(MiberenHybridWebViewRenderer hybridRenderer) =>
		hybridWebViewRenderer = new WeakReference<MiberenHybridWebViewRenderer>(hybridRenderer);

	#endregion

	#region Methods

	[JavascriptInterface]
	[Export("invokeAction")]
	public void InvokeAction(string data)
	{
		MiberenHybridWebViewRenderer hybridRenderer;

		if (hybridWebViewRenderer != null && hybridWebViewRenderer.TryGetTarget(out hybridRenderer))
		{
			((MiberenHybridWebViewXf)hybridRenderer.Element).InvokeAction(data);
		}
	}

	#endregion
}
