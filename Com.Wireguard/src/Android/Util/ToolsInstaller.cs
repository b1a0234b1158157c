/*
 * Binds a sealed Java helper that works with tools, built from an Android context and a RootShell.
 * Each of its four methods forwards straight to the Java method of the same name, takes no
 * arguments and returns the Java result unchanged. The integer constants mirror static fields
 * registered under the names ERROR, YES, NO, MAGISK and SYSTEM.
 */
namespace Com.Wireguard.Android.Util;

/// <summary>
/// Yes, No, Magisk and System are 1, 2, 4 and 8, each a distinct bit, while Error is 0.
/// </summary>
[global::Android.Runtime.Register ("com/wireguard/android/util/ToolsInstaller", DoNotGenerateAcw=true)]
public sealed class ToolsInstaller : global::Java.Lang.Object {
	// Metadata.xml XPath field reference: path="/api/package[@name='com.wireguard.android.util']/class[@name='ToolsInstaller']/field[@name='ERROR']"
	[global::Android.Runtime.Register ("ERROR")]
	public const int Error = (int) 0;

	// Metadata.xml XPath field reference: path="/api/package[@name='com.wireguard.android.util']/class[@name='ToolsInstaller']/field[@name='MAGISK']"
	[global::Android.Runtime.Register ("MAGISK")]
	public const int Magisk = (int) 4;

	// Metadata.xml XPath field reference: path="/api/package[@name='com.wireguard.android.util']/class[@name='ToolsInstaller']/field[@name='NO']"
	[global::Android.Runtime.Register ("NO")]
	public const int No = (int) 2;

	// Metadata.xml XPath field reference: path="/api/package[@name='com.wireguard.android.util']/class[@name='ToolsInstaller']/field[@name='SYSTEM']"
	[global::Android.Runtime.Register ("SYSTEM")]
	public const int System = (int) 8;

	// Metadata.xml XPath field reference: path="/api/package[@name='com.wireguard.android.util']/class[@name='ToolsInstaller']/field[@name='YES']"
	[global::Android.Runtime.Register ("YES")]
	public const int Yes = (int) 1;

	/// <summary>
	/// Peer members for the Java class. The constructor and all four methods look up their IDs here
	/// by signature string.
	/// </summary>
	static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/wireguard/android/util/ToolsInstaller", typeof (ToolsInstaller));

	internal static global::System.IntPtr class_ref {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.IntPtr ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Wraps an existing Java installer. It is internal, so outside code creates instances only
	/// through the public constructor.
	/// </summary>
	internal ToolsInstaller (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	/// <summary>
	/// Creates the Java installer around the given context and RootShell. The shell must already be
	/// constructed, and each null argument reaches Java as a null reference.
	/// </summary>
	[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Lcom/wireguard/android/util/RootShell;)V", "")]
	public unsafe ToolsInstaller (global::Android.Content.Context context, RootShell rootShell) : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
	{
		const string __id = "(Landroid/content/Context;Lcom/wireguard/android/util/RootShell;)V";

		// A handle that is already set means Java created this object first, so no second Java
		// instance is made.
		if (Handle != global::System.IntPtr.Zero)
			return;

		try {
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue (context == null ? global::System.IntPtr.Zero : context.Handle);
			__args [1] = new global::Java.Interop.JniArgumentValue (rootShell == null ? global::System.IntPtr.Zero : rootShell.Handle);
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
			SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		} finally {
			global::System.GC.KeepAlive (context);
			// Both arguments stay alive until the Java constructor returns, since only their
			// handles were passed.
			global::System.GC.KeepAlive (rootShell);
		}
	}

	[global::Android.Runtime.Register ("areInstalled", "()I", "")]
	public unsafe int AreInstalled ()
	{
		const string __id = "areInstalled.()I";
		// Calls the Java method virtually, with no non-virtual fallback. This class is sealed, so
		// no managed override exists that could recurse.
		return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
	}

	[global::Android.Runtime.Register ("ensureToolsAvailable", "()V", "")]
	public unsafe void EnsureToolsAvailable ()
	{
		const string __id = "ensureToolsAvailable.()V";
		// A Java exception thrown by ensureToolsAvailable surfaces here as a managed exception, as
		// it does for the other three methods.
		_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
	}

	[global::Android.Runtime.Register ("extract", "()Z", "")]
	public unsafe bool Extract ()
	{
		const string __id = "extract.()Z";
		// The Java boolean result is returned without any conversion.
		return _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
	}

	[global::Android.Runtime.Register ("install", "()I", "")]
	public unsafe int Install ()
	{
		const string __id = "install.()I";
		// Returns the Java int result unchanged. Its values may be compared with the constants
		// declared above.
		return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
	}
}
