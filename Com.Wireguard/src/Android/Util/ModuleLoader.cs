/*
 * Lets managed code build a Java object from a context, a RootShell and a user-agent string, and
 * call its static and instance methods over JNI. Every call goes through the shared _members
 * table. Each virtual method pairs with a static handler getter and an n_ callback, so Java can
 * call into a managed override. Each handler delegate is created once and cached in a static
 * field. Managed calls go the other way and invoke the Java method by its JNI signature string.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Wireguard.Android.Util
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.wireguard.android.util']/class[@name='ModuleLoader']"
	[global::Android.Runtime.Register ("com/wireguard/android/util/ModuleLoader", DoNotGenerateAcw=true)]
	public class ModuleLoader : global::Java.Lang.Object {
		/// <summary>
		/// One member table for the whole class, keyed by the Java class name. Every property and
		/// call below reads from it, so this name must stay equal to the one in the Register
		/// attribute.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/wireguard/android/util/ModuleLoader", typeof (ModuleLoader));

		/// <summary>
		/// Raw handle of the Java class, taken from the same peer type that ThresholdClass returns.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists; transfer says whether
		/// this wrapper takes over the given reference.
		/// </summary>
		protected ModuleLoader (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.wireguard.android.util']/class[@name='ModuleLoader']/constructor[@name='ModuleLoader' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.wireguard.android.util.RootShell'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Lcom/wireguard/android/util/RootShell;Ljava/lang/String;)V", "")]
		public unsafe ModuleLoader (global::Android.Content.Context context, global::Com.Wireguard.Android.Util.RootShell rootShell, string? userAgent) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle can already be set if the runtime created the Java side first; building a
			// second Java object here would orphan one of them.
			if (Handle != IntPtr.Zero)
				return;

			// This local reference must be freed by hand, which the finally block does even when
			// construction throws.
			IntPtr native_userAgent = global::Android.Runtime.JNIEnv.NewString (userAgent);
			try {
				// Three slots, in the same order as the three parameters in the signature; a null
				// context or rootShell goes to Java as a zero handle.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (rootShell == null ? IntPtr.Zero : ((global::Java.Lang.Object) rootShell).Handle);
				__args [2] = new JniArgumentValue (native_userAgent);
				// Passing the runtime type, not ModuleLoader, lets a managed subclass be created
				// through this same constructor.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Lcom/wireguard/android/util/RootShell;Ljava/lang/String;)V", ((object) this).GetType (), __args);
				// The handle is attached before FinishCreateInstance runs, so the wrapper is
				// already bound to its Java object when that step completes.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Lcom/wireguard/android/util/RootShell;Ljava/lang/String;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_userAgent);
				// Keeps the managed wrappers reachable until the JNI call has finished using the
				// raw handles copied into __args.
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (rootShell);
			}
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.android.util']/class[@name='ModuleLoader']/method[@name='isModuleLoaded' and count(parameter)=0]"
		public static unsafe bool IsModuleLoaded {
			[global::Android.Runtime.Register ("isModuleLoaded", "()Z", "")]
			get {
				const string __id = "isModuleLoaded.()Z";
				// Static call on the Java class, with no instance and no arguments.
				return _members.StaticMethods.InvokeBooleanMethod (__id, null);
			}
		}

		static Delegate? cb_download;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on Download; the runtime asks for it when it binds a
		/// Java subclass's native method, and the delegate is cached after the first request.
		/// </summary>
		static Delegate GetDownloadHandler ()
		{
			if (cb_download == null)
				cb_download = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Download);
			return cb_download;
		}

		static IntPtr n_Download (IntPtr jnienv, IntPtr native__this)
		{
			// Finds the managed wrapper for the Java receiver without taking ownership of the JNI
			// reference, then calls the virtual method so any managed override runs.
			global::Com.Wireguard.Android.Util.ModuleLoader __this = global::Java.Lang.Object.GetObject<global::Com.Wireguard.Android.Util.ModuleLoader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Download ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.android.util']/class[@name='ModuleLoader']/method[@name='download' and count(parameter)=0]"
		[global::Android.Runtime.Register ("download", "()Ljava/lang/Integer;", "GetDownloadHandler")]
		public virtual unsafe global::Java.Lang.Integer? Download ()
		{
			const string __id = "download.()Ljava/lang/Integer;";
			// Virtual dispatch, so an override on the Java side is honoured.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// A Java null comes back as a null Integer; TransferLocalRef hands the returned local
			// reference over to the wrapper.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate? cb_loadModule;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy, cached pattern as GetDownloadHandler, for loadModule.
		/// </summary>
		static Delegate GetLoadModuleHandler ()
		{
			if (cb_loadModule == null)
				cb_loadModule = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_LoadModule);
			return cb_loadModule;
		}

		static void n_LoadModule (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Wireguard.Android.Util.ModuleLoader __this = global::Java.Lang.Object.GetObject<global::Com.Wireguard.Android.Util.ModuleLoader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Dispatches virtually into managed code; nothing is returned to Java.
			__this.LoadModule ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.android.util']/class[@name='ModuleLoader']/method[@name='loadModule' and count(parameter)=0]"
		[global::Android.Runtime.Register ("loadModule", "()V", "GetLoadModuleHandler")]
		public virtual unsafe void LoadModule ()
		{
			const string __id = "loadModule.()V";
			// Void virtual call with no arguments; any exception thrown on the Java side comes
			// back through this call.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate? cb_moduleMightExist;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy, cached pattern, for moduleMightExist.
		/// </summary>
		static Delegate GetModuleMightExistHandler ()
		{
			if (cb_moduleMightExist == null)
				cb_moduleMightExist = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_ModuleMightExist);
			return cb_moduleMightExist;
		}

		static bool n_ModuleMightExist (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Wireguard.Android.Util.ModuleLoader __this = global::Java.Lang.Object.GetObject<global::Com.Wireguard.Android.Util.ModuleLoader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed bool goes straight back to Java as the method's boolean result.
			return __this.ModuleMightExist ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.android.util']/class[@name='ModuleLoader']/method[@name='moduleMightExist' and count(parameter)=0]"
		[global::Android.Runtime.Register ("moduleMightExist", "()Z", "GetModuleMightExistHandler")]
		public virtual unsafe bool ModuleMightExist ()
		{
			const string __id = "moduleMightExist.()Z";
			// Virtual boolean call on the Java instance behind this wrapper.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}

	}
}
