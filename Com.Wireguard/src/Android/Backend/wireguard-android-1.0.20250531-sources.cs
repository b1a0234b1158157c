/*
 * Binds the Java WireGuard backend classes so managed code can drive tunnels and read traffic
 * counters through JNI. Each wrapper keeps a static peer-members table keyed by JNI class name.
 * Calls go out as "name.signature" ids with arguments packed into stack-allocated JNI values, and
 * returned references are wrapped and released. For Statistics, Java can also call back into
 * managed overrides: a lazily created delegate per method routes the call through an n_ static,
 * which looks up the managed peer and invokes the virtual member. The delegate types at the end
 * give those callbacks their native shapes.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Wireguard.Android.Backend {
	/// <summary>
	/// Wraps an existing Java class; DoNotGenerateAcw stops a Java callable wrapper from being
	/// emitted, so the Java type named here must already exist at runtime.
	/// </summary>
	[global::Android.Runtime.Register ("com/wireguard/android/backend/Statistics", DoNotGenerateAcw=true)]
	public class Statistics : global::Java.Lang.Object {
		/// <summary>
		/// Raw JNI class handle taken from the shared peer-members table, for code in this assembly
		/// that needs the jclass directly.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hidden from the debugger and IntelliSense because it only exposes the binding's JNI
		/// plumbing to the Java.Lang.Object base.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Hands the base class the same table that every call in this type uses to resolve
			// method ids.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// With ThresholdType, marks this binding type as the boundary the peer members check
			// when choosing how to dispatch a call.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Managed type registered in _members; an instance whose runtime type differs from it
			// is a managed subclass whose overrides must be reachable.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; no public constructor is shown, so managed
		/// callers get instances from GetStatistics.
		/// </summary>
		protected Statistics (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached marshaling delegate for isStale, filled on first request by GetIsStaleHandler and
		/// reused afterwards.
		/// </summary>
		static  Delegate cb_isStale;
		public virtual unsafe bool IsStale {
			// The third Register argument names the static that supplies the callback when Java
			// invokes isStale on a managed subclass.
			[global::Android.Runtime.Register ("isStale", "()Z", "GetIsStaleHandler")]
			get {
				// Id format is method name, a dot, then the JNI signature: "()Z" means no
				// arguments and a boolean result.
				const string __id = "isStale.()Z";
				// A null argument pointer is passed because the Java method takes no parameters.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		static  Delegate cb_peerRx_Lcom_wireguard_crypto_Key_;
		/// <summary>
		/// Signature "(Lcom/wireguard/crypto/Key;)J" means one Key object in and a 64-bit long out,
		/// hence InvokeVirtualInt64Method.
		/// </summary>
		[global::Android.Runtime.Register ("peerRx", "(Lcom/wireguard/crypto/Key;)J", "GetPeerRx_Lcom_wireguard_crypto_Key_Handler")]
		public virtual unsafe long PeerRx (global::Com.Wireguard.Crypto.Key? peer)
		{
			const string __id = "peerRx.(Lcom/wireguard/crypto/Key;)J";
			try {
				// One slot is enough for the single Key argument; the buffer lives only for this
				// call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null peer becomes a JNI null reference, so Java receives null rather than the
				// call failing on the managed side.
				__args [0] = new JniArgumentValue ((peer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) peer).Handle);
				return _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, __args);
			} finally {
				// Keeps the managed Key alive until the JNI call returns, so its finalizer cannot
				// release the handle that was just passed to Java.
				GC.KeepAlive (peer);
			}
		}

		static  Delegate cb_peerTx_Lcom_wireguard_crypto_Key_;
		/// <summary>
		/// Same marshaling as PeerRx, bound to the Java peerTx method instead.
		/// </summary>
		[global::Android.Runtime.Register ("peerTx", "(Lcom/wireguard/crypto/Key;)J", "GetPeerTx_Lcom_wireguard_crypto_Key_Handler")]
		public virtual unsafe long PeerTx (global::Com.Wireguard.Crypto.Key? peer)
		{
			const string __id = "peerTx.(Lcom/wireguard/crypto/Key;)J";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((peer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) peer).Handle);
				return _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, __args);
			} finally {
				GC.KeepAlive (peer);
			}
		}

		static  Delegate cb_peers;
		[global::Android.Runtime.Register ("peers", "()[Lcom/wireguard/crypto/Key;", "GetPeersHandler")]
		public virtual unsafe global::Com.Wireguard.Crypto.Key?[]? Peers ()
		{
			const string __id = "peers.()[Lcom/wireguard/crypto/Key;";
			// The returned local reference points to a Java Key array.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// GetArray copies the Java array into a managed Key array; TransferLocalRef makes it
			// responsible for deleting the local reference afterwards.
			return (global::Com.Wireguard.Crypto.Key?[]?) global::Android.Runtime.JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof(global::Com.Wireguard.Crypto.Key));
		}

		static  Delegate cb_totalRx;
		/// <summary>
		/// "()J" takes no arguments and returns a long, marshaled directly with no object
		/// conversion.
		/// </summary>
		[global::Android.Runtime.Register ("totalRx", "()J", "GetTotalRxHandler")]
		public virtual unsafe long TotalRx ()
		{
			const string __id = "totalRx.()J";
			return _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
		}

		static  Delegate cb_totalTx;
		/// <summary>
		/// Same shape as TotalRx, bound to the Java totalTx method.
		/// </summary>
		[global::Android.Runtime.Register ("totalTx", "()J", "GetTotalTxHandler")]
		public virtual unsafe long TotalTx ()
		{
			const string __id = "totalTx.()J";
			return _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
		}

		/// <summary>
		/// Returns the callback that the Register connector on IsStale names; it is built once and
		/// stored in cb_isStale so every later lookup reuses it.
		/// </summary>
		static Delegate GetIsStaleHandler ()
		{
			if (cb_isStale == null)
				cb_isStale = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsStale);
			return cb_isStale;
		}

		/// <summary>
		/// Entry point Java calls for isStale on a managed subclass; it finds the managed peer
		/// behind the JNI this pointer and invokes the virtual getter.
		/// </summary>
		static bool n_IsStale (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the JNI this reference belongs to the calling Java frame and
			// must not be freed here; "!" asserts a peer exists.
			global::Com.Wireguard.Android.Backend.Statistics __this = global::Java.Lang.Object.GetObject<global::Com.Wireguard.Android.Backend.Statistics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsStale;
		}

		/// <summary>
		/// Same lazy caching as GetIsStaleHandler, using the (env, this, object) to long delegate
		/// shape.
		/// </summary>
		static Delegate GetPeerRx_Lcom_wireguard_crypto_Key_Handler ()
		{
			if (cb_peerRx_Lcom_wireguard_crypto_Key_ == null)
				cb_peerRx_Lcom_wireguard_crypto_Key_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_J) n_PeerRx_Lcom_wireguard_crypto_Key_);
			return cb_peerRx_Lcom_wireguard_crypto_Key_;
		}

		/// <summary>
		/// Java-to-managed bridge for peerRx: both this and the Key argument are borrowed
		/// references, so neither is released here.
		/// </summary>
		static long n_PeerRx_Lcom_wireguard_crypto_Key_ (IntPtr jnienv, IntPtr native__this, IntPtr native_peer)
		{
			global::Com.Wireguard.Android.Backend.Statistics __this = global::Java.Lang.Object.GetObject<global::Com.Wireguard.Android.Backend.Statistics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A Java null Key stays a managed null and is handed on to the override unchanged.
			global::Com.Wireguard.Crypto.Key? peer = global::Java.Lang.Object.GetObject<global::Com.Wireguard.Crypto.Key> (native_peer, JniHandleOwnership.DoNotTransfer);
			return __this.PeerRx (peer);
		}

		static Delegate GetPeerTx_Lcom_wireguard_crypto_Key_Handler ()
		{
			if (cb_peerTx_Lcom_wireguard_crypto_Key_ == null)
				cb_peerTx_Lcom_wireguard_crypto_Key_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_J) n_PeerTx_Lcom_wireguard_crypto_Key_);
			return cb_peerTx_Lcom_wireguard_crypto_Key_;
		}

		/// <summary>
		/// Mirror of the peerRx bridge for peerTx.
		/// </summary>
		static long n_PeerTx_Lcom_wireguard_crypto_Key_ (IntPtr jnienv, IntPtr native__this, IntPtr native_peer)
		{
			global::Com.Wireguard.Android.Backend.Statistics __this = global::Java.Lang.Object.GetObject<global::Com.Wireguard.Android.Backend.Statistics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Wireguard.Crypto.Key? peer = global::Java.Lang.Object.GetObject<global::Com.Wireguard.Crypto.Key> (native_peer, JniHandleOwnership.DoNotTransfer);
			return __this.PeerTx (peer);
		}

		static Delegate GetPeersHandler ()
		{
			if (cb_peers == null)
				cb_peers = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Peers);
			return cb_peers;
		}

		/// <summary>
		/// Returns an IntPtr because the Java caller expects a Key array reference back.
		/// </summary>
		static IntPtr n_Peers (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Wireguard.Android.Backend.Statistics __this = global::Java.Lang.Object.GetObject<global::Com.Wireguard.Android.Backend.Statistics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// NewArray builds a fresh Java array from the managed result, turning managed Key
			// wrappers back into Java references for the caller.
			return JNIEnv.NewArray (__this.Peers ());
		}

		static Delegate GetTotalRxHandler ()
		{
			if (cb_totalRx == null)
				cb_totalRx = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_TotalRx);
			return cb_totalRx;
		}

		/// <summary>
		/// Bridge for totalRx; the long result passes back to Java without conversion.
		/// </summary>
		static long n_TotalRx (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Wireguard.Android.Backend.Statistics __this = global::Java.Lang.Object.GetObject<global::Com.Wireguard.Android.Backend.Statistics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.TotalRx ();
		}

		static Delegate GetTotalTxHandler ()
		{
			if (cb_totalTx == null)
				cb_totalTx = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_TotalTx);
			return cb_totalTx;
		}

		/// <summary>
		/// Bridge for totalTx, same pattern as n_TotalRx.
		/// </summary>
		static long n_TotalTx (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Wireguard.Android.Backend.Statistics __this = global::Java.Lang.Object.GetObject<global::Com.Wireguard.Android.Backend.Statistics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.TotalTx ();
		}

		/// <summary>
		/// Binds the JNI class name to the managed type; every method id above is resolved and
		/// cached through this one instance.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/wireguard/android/backend/Statistics", typeof (Statistics));
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.wireguard.android.backend']/class[@name='WgQuickBackend']"
	[global::Android.Runtime.Register ("com/wireguard/android/backend/WgQuickBackend", DoNotGenerateAcw=true)]
	public sealed class WgQuickBackend : global::Java.Lang.Object, global::Com.Wireguard.Android.Backend.IBackend {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.android.backend']/class[@name='WgQuickBackend']/method[@name='getRunningTunnelNames' and count(parameter)=0]"
		public unsafe global::System.Collections.Generic.ICollection<string>? RunningTunnelNames {
			// Empty connector string: this sealed wrapper registers no callback, so Java never
			// routes getRunningTunnelNames into managed code through it.
			[global::Android.Runtime.Register ("getRunningTunnelNames", "()Ljava/util/Set;", "")]
			get {
				const string __id = "getRunningTunnelNames.()Ljava/util/Set;";
				// Calls the Java method through ordinary virtual dispatch on the underlying
				// object.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// Wraps the returned Java Set as a managed collection of strings and takes
				// ownership of the local reference.
				return global::Android.Runtime.JavaSet<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.android.backend']/class[@name='WgQuickBackend']/method[@name='getVersion' and count(parameter)=0]"
		public unsafe string? Version {
			[global::Android.Runtime.Register ("getVersion", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getVersion.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// Converts the Java String to a managed string and frees the local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.android.backend']/class[@name='WgQuickBackend']/method[@name='getState' and count(parameter)=1 and parameter[1][@type='com.wireguard.android.backend.Tunnel']]"
		[global::Android.Runtime.Register ("getState", "(Lcom/wireguard/android/backend/Tunnel;)Lcom/wireguard/android/backend/Tunnel$State;", "")]
		public unsafe global::Com.Wireguard.Android.Backend.TunnelState GetState (global::Com.Wireguard.Android.Backend.ITunnel tunnel)
		{
			const string __id = "getState.(Lcom/wireguard/android/backend/Tunnel;)Lcom/wireguard/android/backend/Tunnel$State;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Casting to Java.Lang.Object exposes the JNI handle of the interface-typed
				// argument; null becomes a JNI null.
				__args [0] = new JniArgumentValue ((tunnel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) tunnel).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				// Wraps the returned Java Tunnel$State object; "!" asserts a non-null result to
				// the compiler only and adds no runtime check.
				return global::Java.Lang.Object.GetObject<global::Com.Wireguard.Android.Backend.TunnelState> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				GC.KeepAlive (tunnel);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.android.backend']/class[@name='WgQuickBackend']/method[@name='getStatistics' and count(parameter)=1 and parameter[1][@type='com.wireguard.android.backend.Tunnel']]"
		[global::Android.Runtime.Register ("getStatistics", "(Lcom/wireguard/android/backend/Tunnel;)Lcom/wireguard/android/backend/Statistics;", "")]
		public unsafe global::Com.Wireguard.Android.Backend.Statistics GetStatistics (global::Com.Wireguard.Android.Backend.ITunnel tunnel)
		{
			// Same steps as GetState, but the result is wrapped as a Statistics peer.
			const string __id = "getStatistics.(Lcom/wireguard/android/backend/Tunnel;)Lcom/wireguard/android/backend/Statistics;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((tunnel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) tunnel).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				// TransferLocalRef lets the new Statistics wrapper own the reference Java
				// returned.
				return global::Java.Lang.Object.GetObject<global::Com.Wireguard.Android.Backend.Statistics> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				GC.KeepAlive (tunnel);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.android.backend']/class[@name='WgQuickBackend']/method[@name='setMultipleTunnels' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("setMultipleTunnels", "(Z)V", "")]
		public unsafe void SetMultipleTunnels (bool on)
		{
			// "(Z)V" takes a boolean and returns nothing, so the managed bool is packed directly
			// with no handle lookup.
			const string __id = "setMultipleTunnels.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (on);
			// Void call; no result to wrap or release.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.android.backend']/class[@name='WgQuickBackend']/method[@name='setState' and count(parameter)=3 and parameter[1][@type='com.wireguard.android.backend.Tunnel'] and parameter[2][@type='com.wireguard.android.backend.Tunnel.State'] and parameter[3][@type='com.wireguard.config.Config']]"
		[global::Android.Runtime.Register ("setState", "(Lcom/wireguard/android/backend/Tunnel;Lcom/wireguard/android/backend/Tunnel$State;Lcom/wireguard/config/Config;)Lcom/wireguard/android/backend/Tunnel$State;", "")]
		public unsafe global::Com.Wireguard.Android.Backend.TunnelState SetState (global::Com.Wireguard.Android.Backend.ITunnel tunnel, global::Com.Wireguard.Android.Backend.TunnelState? state, global::Com.Wireguard.Config.Config? config)
		{
			const string __id = "setState.(Lcom/wireguard/android/backend/Tunnel;Lcom/wireguard/android/backend/Tunnel$State;Lcom/wireguard/config/Config;)Lcom/wireguard/android/backend/Tunnel$State;";
			try {
				// Three slots, in the Java parameter order tunnel, state, config.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((tunnel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) tunnel).Handle);
				__args [1] = new JniArgumentValue ((state == null) ? IntPtr.Zero : ((global::Java.Lang.Object) state).Handle);
				// Config is read through its own Handle property without the cast the other two
				// arguments use.
				__args [2] = new JniArgumentValue ((config == null) ? IntPtr.Zero : config.Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				// The returned state comes back as a Java object wrapped like GetState's result.
				return global::Java.Lang.Object.GetObject<global::Com.Wireguard.Android.Backend.TunnelState> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// All three arguments are kept alive until the call has returned, since Java held
				// their handles during it.
				GC.KeepAlive (tunnel);
				GC.KeepAlive (state);
				GC.KeepAlive (config);
			}
		}

		/// <summary>
		/// Table for WgQuickBackend; it also backs class_ref and JniPeerMembers below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/wireguard/android/backend/WgQuickBackend", typeof (WgQuickBackend));

		/// <summary>
		/// Raw jclass for this wrapper, read from the same table.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Hands the base class this type's method-id table.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Boundary class used when deciding how to dispatch calls; with the class sealed, the
			// runtime type always equals ThresholdType.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Internal wrapping constructor, used when an existing Java WgQuickBackend must be
		/// represented as a managed peer.
		/// </summary>
		internal WgQuickBackend (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.wireguard.android.backend']/class[@name='WgQuickBackend']/constructor[@name='WgQuickBackend' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.wireguard.android.util.RootShell'] and parameter[3][@type='com.wireguard.android.util.ToolsInstaller']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Lcom/wireguard/android/util/RootShell;Lcom/wireguard/android/util/ToolsInstaller;)V", "")]
		public unsafe WgQuickBackend (global::Android.Content.Context? context, global::Com.Wireguard.Android.Util.RootShell? rootShell, global::Com.Wireguard.Android.Util.ToolsInstaller? toolsInstaller) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already attached, the Java object exists and creating a second one
			// would orphan the first, so construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Arguments in Java order: Context, RootShell, ToolsInstaller; any null is passed
				// to Java as null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((rootShell == null) ? IntPtr.Zero : ((global::Java.Lang.Object) rootShell).Handle);
				__args [2] = new JniArgumentValue ((toolsInstaller == null) ? IntPtr.Zero : ((global::Java.Lang.Object) toolsInstaller).Handle);
				// Allocates the Java object using the three-argument constructor signature, but
				// does not yet run the Java constructor body.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Lcom/wireguard/android/util/RootShell;Lcom/wireguard/android/util/ToolsInstaller;)V", GetType (), __args);
				// Binds the new Java object to this managed peer before the constructor runs, so
				// any lookup from Java during construction finds it.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor on the already bound object with the same arguments.
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Lcom/wireguard/android/util/RootShell;Lcom/wireguard/android/util/ToolsInstaller;)V", this, __args);
			} finally {
				// Keeps all three arguments alive across both create calls, which use their
				// handles.
				GC.KeepAlive (context);
				GC.KeepAlive (rootShell);
				GC.KeepAlive (toolsInstaller);
			}
		}

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.wireguard.android.backend']/interface[@name='Backend']"
	[global::Android.Runtime.Register ("com/wireguard/android/backend/Backend", "", "Com.Wireguard.Android.Backend.IBackendInvoker")]
	public interface IBackend : global::Android.Runtime.IJavaObject, IDisposable, global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.android.backend']/interface[@name='Backend']/method[@name='getRunningTunnelNames' and count(parameter)=0]"
		global::System.Collections.Generic.ICollection<string>? RunningTunnelNames {
			// The connector names the handler and invoker type the runtime uses when Java calls
			// getRunningTunnelNames on a managed implementation.
			[global::Android.Runtime.Register ("getRunningTunnelNames", "()Ljava/util/Set;", "GetGetRunningTunnelNamesHandler:Com.Wireguard.Android.Backend.IBackendInvoker, SelvoTra.Android")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.android.backend']/interface[@name='Backend']/method[@name='getVersion' and count(parameter)=0]"
		string? Version {
			// Java returns a String, which surfaces as a nullable managed string.
			[global::Android.Runtime.Register ("getVersion", "()Ljava/lang/String;", "GetGetVersionHandler:Com.Wireguard.Android.Backend.IBackendInvoker, SelvoTra.Android")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.android.backend']/interface[@name='Backend']/method[@name='getState' and count(parameter)=1 and parameter[1][@type='com.wireguard.android.backend.Tunnel']]"
		[global::Android.Runtime.Register ("getState", "(Lcom/wireguard/android/backend/Tunnel;)Lcom/wireguard/android/backend/Tunnel$State;", "GetGetState_Lcom_wireguard_android_backend_Tunnel_Handler:Com.Wireguard.Android.Backend.IBackendInvoker, SelvoTra.Android")]
		global::Com.Wireguard.Android.Backend.TunnelState GetState (global::Com.Wireguard.Android.Backend.ITunnel tunnel);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.android.backend']/interface[@name='Backend']/method[@name='getStatistics' and count(parameter)=1 and parameter[1][@type='com.wireguard.android.backend.Tunnel']]"
		[global::Android.Runtime.Register ("getStatistics", "(Lcom/wireguard/android/backend/Tunnel;)Lcom/wireguard/android/backend/Statistics;", "GetGetStatistics_Lcom_wireguard_android_backend_Tunnel_Handler:Com.Wireguard.Android.Backend.IBackendInvoker, SelvoTra.Android")]
		global::Com.Wireguard.Android.Backend.Statistics GetStatistics (global::Com.Wireguard.Android.Backend.ITunnel tunnel);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.android.backend']/interface[@name='Backend']/method[@name='setState' and count(parameter)=3 and parameter[1][@type='com.wireguard.android.backend.Tunnel'] and parameter[2][@type='com.wireguard.android.backend.Tunnel.State'] and parameter[3][@type='com.wireguard.config.Config']]"
		[global::Android.Runtime.Register ("setState", "(Lcom/wireguard/android/backend/Tunnel;Lcom/wireguard/android/backend/Tunnel$State;Lcom/wireguard/config/Config;)Lcom/wireguard/android/backend/Tunnel$State;", "GetSetState_Lcom_wireguard_android_backend_Tunnel_Lcom_wireguard_android_backend_Tunnel_State_Lcom_wireguard_config_Config_Handler:Com.Wireguard.Android.Backend.IBackendInvoker, SelvoTra.Android")]
		global::Com.Wireguard.Android.Backend.TunnelState SetState (global::Com.Wireguard.Android.Backend.ITunnel tunnel, global::Com.Wireguard.Android.Backend.TunnelState? state, global::Com.Wireguard.Config.Config? config);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.wireguard.android.backend']/interface[@name='Tunnel']"
	[global::Android.Runtime.Register ("com/wireguard/android/backend/Tunnel", "", "Com.Wireguard.Android.Backend.ITunnelInvoker")]
	public interface ITunnel : global::Android.Runtime.IJavaObject, IDisposable, global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.android.backend']/interface[@name='Tunnel']/method[@name='getName' and count(parameter)=0]"
		string Name {
			// Name is declared non-nullable, unlike Version on IBackend, so implementations are
			// expected to return a string.
			[global::Android.Runtime.Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler:Com.Wireguard.Android.Backend.ITunnelInvoker, SelvoTra.Android")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.android.backend']/interface[@name='Tunnel']/method[@name='onStateChange' and count(parameter)=1 and parameter[1][@type='com.wireguard.android.backend.Tunnel.State']]"
		[global::Android.Runtime.Register ("onStateChange", "(Lcom/wireguard/android/backend/Tunnel$State;)V", "GetOnStateChange_Lcom_wireguard_android_backend_Tunnel_State_Handler:Com.Wireguard.Android.Backend.ITunnelInvoker, SelvoTra.Android")]
		void OnStateChange (global::Com.Wireguard.Android.Backend.TunnelState? newState);

	}
}

internal delegate IntPtr _JniMarshal_PPLLL_L (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2);
internal delegate int _JniMarshal_PPLL_I (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1);
/// <summary>
/// Matches n_PeerRx and n_PeerTx: environment, this, one Key reference in and a long out.
/// </summary>
internal delegate long _JniMarshal_PPL_J (IntPtr jnienv, IntPtr klass, IntPtr p0);
internal delegate IntPtr _JniMarshal_PPL_L (IntPtr jnienv, IntPtr klass, IntPtr p0);
internal delegate void _JniMarshal_PPL_V (IntPtr jnienv, IntPtr klass, IntPtr p0);
internal delegate bool _JniMarshal_PPL_Z (IntPtr jnienv, IntPtr klass, IntPtr p0);
internal delegate int _JniMarshal_PP_I (IntPtr jnienv, IntPtr klass);
internal delegate long _JniMarshal_PP_J (IntPtr jnienv, IntPtr klass);
/// <summary>
/// Shape for n_Peers, which returns a Java array reference.
/// </summary>
internal delegate IntPtr _JniMarshal_PP_L (IntPtr jnienv, IntPtr klass);
internal delegate void _JniMarshal_PP_V (IntPtr jnienv, IntPtr klass);
/// <summary>
/// Shape for n_IsStale: no parameters beyond environment and this, boolean result.
/// </summary>
internal delegate bool _JniMarshal_PP_Z (IntPtr jnienv, IntPtr klass);
