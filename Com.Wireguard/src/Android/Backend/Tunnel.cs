/*
 * Exposes the Java Tunnel type's static name rules to managed code, and wraps Java Tunnel
 * instances so managed code can read their name and notify them of state changes. The abstract
 * Tunnel class reads the NAME_PATTERN static field on each access. It calls the static
 * isNameInvalid through JNI, turning a managed string into a temporary java.lang.String first.
 * ITunnelInvoker works like the backend invoker: its constructor validates the handle and pins a
 * global class reference, members look up method IDs lazily against that reference, and n_
 * callbacks route Java calls to a managed ITunnel.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Wireguard.Android.Backend {
	/// <java-name>
	/// com/wireguard/android/backend/Tunnel
	/// </java-name>
	[global::Android.Runtime.Register ("com/wireguard/android/backend/Tunnel", DoNotGenerateAcw=true)]
	public abstract partial class Tunnel : Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/wireguard/android/backend/Tunnel", typeof (Tunnel));

		/// <summary>
		/// Internal constructor so that only code in this assembly can derive from this abstract
		/// wrapper.
		/// </summary>
		internal Tunnel () {}

		/// <summary>
		/// Mirrors the Java NAME_MAX_LENGTH value as a C# const, so it is compiled into callers
		/// rather than read through JNI.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("NAME_MAX_LENGTH")]
		public const int NameMaxLength = (int) 15;

		[global::Android.Runtime.RegisterAttribute ("NAME_PATTERN")]
		public static global::Java.Util.Regex.Pattern? NamePattern {
			get {
				// Each access fetches the static field again through JNI and wraps the returned
				// local reference; nothing is cached.
				return Java.Lang.Object.GetObject<Java.Util.Regex.Pattern> (_members.StaticFields.GetObjectValue ("NAME_PATTERN.Ljava/util/regex/Pattern;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.android.backend']/class[@name='Tunnel']/method[@name='isNameInvalid' and count(parameter)=1 and parameter[1][@type='java.lang.CharSequence']]"
		[global::Android.Runtime.Register ("isNameInvalid", "(Ljava/lang/CharSequence;)Z", "")]
		public static unsafe bool IsNameInvalid (Java.Lang.ICharSequence? name)
		{
			const string __id = "isNameInvalid.(Ljava/lang/CharSequence;)Z";
			// Converts the character sequence to a local JNI reference, which the finally block
			// deletes whether or not the Java call throws.
			IntPtr native_name = CharSequence.ToLocalJniHandle (name);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
				// Keeps name reachable until the call completes, since only its handle was passed.
				GC.KeepAlive (name);
			}
		}

		public static bool IsNameInvalid (string? name)
		{
			// A null string stays null instead of becoming an empty java.lang.String, so a null
			// name reaches isNameInvalid as null.
			Java.Lang.String? jlo_name = name == null ? null : new Java.Lang.String (name);
			bool __ret = IsNameInvalid (jlo_name);
			jlo_name?.Dispose ();
			return __ret;
		}

	}

	[global::Android.Runtime.Register ("com/wireguard/android/backend/Tunnel", DoNotGenerateAcw=true)]
	[global::System.ObsoleteAttribute("Use the 'Tunnel' type. This type will be removed in a future release.", true)]
	public abstract partial class TunnelConsts : Com.Wireguard.Android.Backend.Tunnel {
		/// <summary>
		/// The error-level Obsolete attribute makes any use of this type fail to compile, and the
		/// private constructor leaves it with no constructor reachable from outside.
		/// </summary>
		private TunnelConsts ()
		{
		}
	}

	/// <java-name>
	/// com/wireguard/android/backend/Tunnel
	/// </java-name>
	[global::Android.Runtime.Register ("com/wireguard/android/backend/Tunnel", DoNotGenerateAcw=true)]
	internal partial class ITunnelInvoker : Java.Lang.Object, global::Com.Wireguard.Android.Backend.ITunnel {
		/// <summary>
		/// Peer members for the Tunnel interface; java_class_ref is used only by Validate.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/wireguard/android/backend/Tunnel", typeof (ITunnelInvoker));

		static IntPtr java_class_ref {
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
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's own class; the name and onStateChange method
		/// IDs are looked up on it.
		/// </summary>
		IntPtr class_ref;

		public static new Com.Wireguard.Android.Backend.ITunnel? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<Com.Wireguard.Android.Backend.ITunnel> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Rejects handles whose object does not implement Tunnel, naming the actual Java class
			// in the exception.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.wireguard.android.backend.Tunnel"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the class reference once and zeroes it before the base releases the instance
			// handle.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ITunnelInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Promotes the class reference to global for the life of the wrapper and frees the
			// local one at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_getName;
#pragma warning disable 0169
		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetName);
			return cb_getName;
		}

		/// <summary>
		/// The this-handle is borrowed; the managed Name is returned to Java as a new local string.
		/// </summary>
		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Wireguard.Android.Backend.ITunnel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Name);
		}
#pragma warning restore 0169

		IntPtr id_getName;
		public string Name {
			get {
				// Name's method ID is looked up once per instance and reused.
				if (id_getName == IntPtr.Zero)
					id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
				try {
					// TransferLocalRef lets GetString release the returned local reference after
					// converting it.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getName), JniHandleOwnership.TransferLocalRef)!;
			} finally {
				}
			}
		}

		static Delegate? cb_onStateChange_Lcom_wireguard_android_backend_Tunnel_State_;
#pragma warning disable 0169
		static Delegate GetOnStateChange_Lcom_wireguard_android_backend_Tunnel_State_Handler ()
		{
			if (cb_onStateChange_Lcom_wireguard_android_backend_Tunnel_State_ == null)
				cb_onStateChange_Lcom_wireguard_android_backend_Tunnel_State_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnStateChange_Lcom_wireguard_android_backend_Tunnel_State_);
			return cb_onStateChange_Lcom_wireguard_android_backend_Tunnel_State_;
		}

		static void n_OnStateChange_Lcom_wireguard_android_backend_Tunnel_State_ (IntPtr jnienv, IntPtr native__this, IntPtr native_newState)
		{
			// Void callback: resolves the borrowed tunnel and state handles to managed peers and
			// forwards the change; nothing is returned to Java.
			var __this = global::Java.Lang.Object.GetObject<Com.Wireguard.Android.Backend.ITunnel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var newState = global::Java.Lang.Object.GetObject<Com.Wireguard.Android.Backend.TunnelState> (native_newState, JniHandleOwnership.DoNotTransfer)!;
			__this.OnStateChange (newState);
		}
#pragma warning restore 0169

		IntPtr id_onStateChange_Lcom_wireguard_android_backend_Tunnel_State_;
		public unsafe void OnStateChange (global::Com.Wireguard.Android.Backend.TunnelState? newState)
		{
			if (id_onStateChange_Lcom_wireguard_android_backend_Tunnel_State_ == IntPtr.Zero)
				id_onStateChange_Lcom_wireguard_android_backend_Tunnel_State_ = JNIEnv.GetMethodID (class_ref, "onStateChange", "(Lcom/wireguard/android/backend/Tunnel$State;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (newState);
			// Calls onStateChange on the wrapped Java object with newState's handle; there is no
			// result to convert.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onStateChange_Lcom_wireguard_android_backend_Tunnel_State_, __args);
		}

	}
}
