/*
 * Lets managed code call a Java object that implements com.wireguard.android.backend.Backend, and
 * lets Java call a managed IBackend through static n_ callbacks. For calls from managed code, each
 * member looks up its JNI method ID on first use against the instance's own class (class_ref),
 * puts its arguments in a stack-allocated JValue array, calls the method and wraps the returned
 * local reference. For calls from Java, each Get...Handler builds its delegate around the matching
 * n_ method once and caches it. Each n_ method resolves the managed peer from the raw handle,
 * invokes the interface member and turns the result into a local JNI handle. The constructor must
 * run first: it checks the handle's type and pins a global reference to the object's class, which
 * Dispose releases.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.Collections.Generic;

namespace Com.Wireguard.Android.Backend {
	/// <java-name>
	/// com/wireguard/android/backend/Backend
	/// </java-name>
	[global::Android.Runtime.Register ("com/wireguard/android/backend/Backend", DoNotGenerateAcw=true)]
	internal partial class IBackendInvoker : Java.Lang.Object, global::Com.Wireguard.Android.Backend.IBackend {
		/// <summary>
		/// Peer member table keyed by the Java interface name; java_class_ref resolves through it
		/// to the interface class, which Validate uses for its type check.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/wireguard/android/backend/Backend", typeof (IBackendInvoker));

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
			// Returns the per-instance class reference captured in the constructor rather than the
			// interface class held in _members.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the runtime class of the wrapped object. Every lazy method ID lookup
		/// below runs against it, so it must be set by the constructor before any member is used;
		/// only Dispose clears it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Resolves handle to an IBackend through the runtime's peer lookup; transfer controls
		/// whether ownership of the passed reference moves to the wrapper.
		/// </summary>
		public static new Com.Wireguard.Android.Backend.IBackend? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<Com.Wireguard.Android.Backend.IBackend> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor receives the handle. If the object does not implement
		/// the Backend interface, this throws InvalidCastException, naming its actual Java class,
		/// before any wrapper is built.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.wireguard.android.backend.Backend"));
			return handle;
		}

		/// <summary>
		/// Deletes the class global reference and zeroes it, so a second Dispose does not delete it
		/// again, then lets the base release the instance handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IBackendInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference. It is promoted to a global one so it
			// outlives the current JNI frame, and the local one is deleted right away so it does
			// not stay in the local reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Delegate cache for calls from Java: it stays null until GetGetRunningTunnelNamesHandler
		/// is first called, and later calls reuse the same delegate.
		/// </summary>
		static Delegate? cb_getRunningTunnelNames;
#pragma warning disable 0169
		static Delegate GetGetRunningTunnelNamesHandler ()
		{
			if (cb_getRunningTunnelNames == null)
				cb_getRunningTunnelNames = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRunningTunnelNames);
			return cb_getRunningTunnelNames;
		}

		/// <summary>
		/// The this-handle is borrowed from the Java caller (DoNotTransfer), so the caller keeps
		/// ownership. The managed collection of names goes back to Java as a new local
		/// java.util.Set handle.
		/// </summary>
		static IntPtr n_GetRunningTunnelNames (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Wireguard.Android.Backend.IBackend> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JavaSet<string>.ToLocalJniHandle (__this.RunningTunnelNames);
		}
#pragma warning restore 0169

		IntPtr id_getRunningTunnelNames;
		public global::System.Collections.Generic.ICollection<string> RunningTunnelNames {
			get {
				// A zero ID means the method has not been looked up yet. The lookup binds
				// getRunningTunnelNames with a java.util.Set return type on class_ref, once per
				// instance.
				if (id_getRunningTunnelNames == IntPtr.Zero)
					id_getRunningTunnelNames = JNIEnv.GetMethodID (class_ref, "getRunningTunnelNames", "()Ljava/util/Set;");
				try {
					// TransferLocalRef hands the returned local reference to the JavaSet wrapper,
					// which then owns it.
					return JavaSet<string>.FromJniHandle (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getRunningTunnelNames), JniHandleOwnership.TransferLocalRef)!;
			} finally {
				}
			}
		}

		static Delegate? cb_getVersion;
#pragma warning disable 0169
		static Delegate GetGetVersionHandler ()
		{
			// Same lazy delegate caching as for getRunningTunnelNames, for the version callback.
			if (cb_getVersion == null)
				cb_getVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetVersion);
			return cb_getVersion;
		}

		static IntPtr n_GetVersion (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Wireguard.Android.Backend.IBackend> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// NewString creates a new local java.lang.String from the managed Version for the Java
			// caller.
			return JNIEnv.NewString (__this.Version);
		}
#pragma warning restore 0169

		IntPtr id_getVersion;
		public string Version {
			get {
				// Method ID is cached per instance after the first lookup on class_ref.
				if (id_getVersion == IntPtr.Zero)
					id_getVersion = JNIEnv.GetMethodID (class_ref, "getVersion", "()Ljava/lang/String;");
				try {
					// GetString converts the returned java.lang.String to a managed string, and
					// TransferLocalRef lets it release the local reference afterwards.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getVersion), JniHandleOwnership.TransferLocalRef)!;
			} finally {
				}
			}
		}

		static Delegate? cb_getState_Lcom_wireguard_android_backend_Tunnel_;
#pragma warning disable 0169
		static Delegate GetGetState_Lcom_wireguard_android_backend_Tunnel_Handler ()
		{
			if (cb_getState_Lcom_wireguard_android_backend_Tunnel_ == null)
				cb_getState_Lcom_wireguard_android_backend_Tunnel_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetState_Lcom_wireguard_android_backend_Tunnel_);
			return cb_getState_Lcom_wireguard_android_backend_Tunnel_;
		}

		static IntPtr n_GetState_Lcom_wireguard_android_backend_Tunnel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tunnel)
		{
			// Both this and the tunnel argument are borrowed from the Java frame (DoNotTransfer).
			// The resulting state is returned to Java as a new local handle.
			var __this = global::Java.Lang.Object.GetObject<Com.Wireguard.Android.Backend.IBackend> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var tunnel = global::Java.Lang.Object.GetObject<Com.Wireguard.Android.Backend.ITunnel> (native_tunnel, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.GetState (tunnel));
		}
#pragma warning restore 0169

		IntPtr id_getState_Lcom_wireguard_android_backend_Tunnel_;
		public unsafe global::Com.Wireguard.Android.Backend.TunnelState? GetState (global::Com.Wireguard.Android.Backend.ITunnel? tunnel)
		{
			if (id_getState_Lcom_wireguard_android_backend_Tunnel_ == IntPtr.Zero)
				id_getState_Lcom_wireguard_android_backend_Tunnel_ = JNIEnv.GetMethodID (class_ref, "getState", "(Lcom/wireguard/android/backend/Tunnel;)Lcom/wireguard/android/backend/Tunnel$State;");
			// One-slot argument array on the stack, holding the tunnel's JNI handle in the order
			// the getState signature expects.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (tunnel);
			try {
				// The returned local reference is handed to the TunnelState wrapper; a null result
				// from Java yields null.
				return Java.Lang.Object.GetObject<Com.Wireguard.Android.Backend.TunnelState> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getState_Lcom_wireguard_android_backend_Tunnel_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only the tunnel's raw handle sits in __args. Keeping the wrapper reachable until
				// the Java call returns stops it from being collected, and its handle released,
				// mid-call.
				GC.KeepAlive (tunnel);
			}
		}

		static Delegate? cb_getStatistics_Lcom_wireguard_android_backend_Tunnel_;
#pragma warning disable 0169
		static Delegate GetGetStatistics_Lcom_wireguard_android_backend_Tunnel_Handler ()
		{
			if (cb_getStatistics_Lcom_wireguard_android_backend_Tunnel_ == null)
				cb_getStatistics_Lcom_wireguard_android_backend_Tunnel_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetStatistics_Lcom_wireguard_android_backend_Tunnel_);
			return cb_getStatistics_Lcom_wireguard_android_backend_Tunnel_;
		}

		static IntPtr n_GetStatistics_Lcom_wireguard_android_backend_Tunnel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tunnel)
		{
			// Same borrowed-handle unpacking as the getState callback, returning the managed
			// Statistics as a local handle.
			var __this = global::Java.Lang.Object.GetObject<Com.Wireguard.Android.Backend.IBackend> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var tunnel = global::Java.Lang.Object.GetObject<Com.Wireguard.Android.Backend.ITunnel> (native_tunnel, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.GetStatistics (tunnel));
		}
#pragma warning restore 0169

		IntPtr id_getStatistics_Lcom_wireguard_android_backend_Tunnel_;
		public unsafe global::Com.Wireguard.Android.Backend.Statistics? GetStatistics (global::Com.Wireguard.Android.Backend.ITunnel? tunnel)
		{
			if (id_getStatistics_Lcom_wireguard_android_backend_Tunnel_ == IntPtr.Zero)
				id_getStatistics_Lcom_wireguard_android_backend_Tunnel_ = JNIEnv.GetMethodID (class_ref, "getStatistics", "(Lcom/wireguard/android/backend/Tunnel;)Lcom/wireguard/android/backend/Statistics;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (tunnel);
			try {
				// Like GetState, the result's local reference is handed to the Statistics wrapper,
				// and the tunnel is kept alive in the finally block for the same reason.
				return Java.Lang.Object.GetObject<Com.Wireguard.Android.Backend.Statistics> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getStatistics_Lcom_wireguard_android_backend_Tunnel_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (tunnel);
			}
		}

		static Delegate? cb_setState_Lcom_wireguard_android_backend_Tunnel_Lcom_wireguard_android_backend_Tunnel_State_Lcom_wireguard_config_Config_;
#pragma warning disable 0169
		static Delegate GetSetState_Lcom_wireguard_android_backend_Tunnel_Lcom_wireguard_android_backend_Tunnel_State_Lcom_wireguard_config_Config_Handler ()
		{
			if (cb_setState_Lcom_wireguard_android_backend_Tunnel_Lcom_wireguard_android_backend_Tunnel_State_Lcom_wireguard_config_Config_ == null)
				cb_setState_Lcom_wireguard_android_backend_Tunnel_Lcom_wireguard_android_backend_Tunnel_State_Lcom_wireguard_config_Config_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_SetState_Lcom_wireguard_android_backend_Tunnel_Lcom_wireguard_android_backend_Tunnel_State_Lcom_wireguard_config_Config_);
			return cb_setState_Lcom_wireguard_android_backend_Tunnel_Lcom_wireguard_android_backend_Tunnel_State_Lcom_wireguard_config_Config_;
		}

		static IntPtr n_SetState_Lcom_wireguard_android_backend_Tunnel_Lcom_wireguard_android_backend_Tunnel_State_Lcom_wireguard_config_Config_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tunnel, IntPtr native_state, IntPtr native_config)
		{
			// Unpacks four borrowed handles (this, tunnel, state, config) into managed peers
			// before calling SetState; the returned state travels back to Java as a new local
			// reference.
			var __this = global::Java.Lang.Object.GetObject<Com.Wireguard.Android.Backend.IBackend> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var tunnel = global::Java.Lang.Object.GetObject<Com.Wireguard.Android.Backend.ITunnel> (native_tunnel, JniHandleOwnership.DoNotTransfer)!;
			var state = global::Java.Lang.Object.GetObject<Com.Wireguard.Android.Backend.TunnelState> (native_state, JniHandleOwnership.DoNotTransfer)!;
			var config = global::Java.Lang.Object.GetObject<Com.Wireguard.Config.Config> (native_config, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.SetState (tunnel, state, config));
		}
#pragma warning restore 0169

		IntPtr id_setState_Lcom_wireguard_android_backend_Tunnel_Lcom_wireguard_android_backend_Tunnel_State_Lcom_wireguard_config_Config_;
		public unsafe global::Com.Wireguard.Android.Backend.TunnelState? SetState (global::Com.Wireguard.Android.Backend.ITunnel? tunnel, global::Com.Wireguard.Android.Backend.TunnelState? state, global::Com.Wireguard.Config.Config? config)
		{
			if (id_setState_Lcom_wireguard_android_backend_Tunnel_Lcom_wireguard_android_backend_Tunnel_State_Lcom_wireguard_config_Config_ == IntPtr.Zero)
				id_setState_Lcom_wireguard_android_backend_Tunnel_Lcom_wireguard_android_backend_Tunnel_State_Lcom_wireguard_config_Config_ = JNIEnv.GetMethodID (class_ref, "setState", "(Lcom/wireguard/android/backend/Tunnel;Lcom/wireguard/android/backend/Tunnel$State;Lcom/wireguard/config/Config;)Lcom/wireguard/android/backend/Tunnel$State;");
			// Slot order must match the JNI signature looked up above: tunnel, then state, then
			// config.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (tunnel);
			__args [1] = new JValue (state);
			__args [2] = new JValue (config);
			try {
				return Java.Lang.Object.GetObject<Com.Wireguard.Android.Backend.TunnelState> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_setState_Lcom_wireguard_android_backend_Tunnel_Lcom_wireguard_android_backend_Tunnel_State_Lcom_wireguard_config_Config_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// All three wrappers are kept alive because only their handles are in the stack
				// array during the call.
				GC.KeepAlive (tunnel);
				GC.KeepAlive (state);
				GC.KeepAlive (config);
			}
		}

	}
}
