/*
 * Wraps the Java enum Tunnel.State, whose DOWN, TOGGLE and UP constants are read as static fields
 * each time their properties are accessed. New instances come only from existing Java references
 * through the internal constructor, so managed code cannot create new states. The static helpers
 * call the enum's of, valueOf and values methods through JNI and wrap what comes back.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Wireguard.Android.Backend {
	/// <java-name>
	/// com/wireguard/android/backend/Tunnel$State
	/// </java-name>
	[global::Android.Runtime.Register ("com/wireguard/android/backend/Tunnel$State", DoNotGenerateAcw=true)]
	public sealed partial class TunnelState : Java.Lang.Enum {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/wireguard/android/backend/Tunnel$State", typeof (TunnelState));

		/// <summary>
		/// Unlike the invokers, class_ref here is the enum class itself, shared by all instances,
		/// so no per-instance global reference is needed.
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

		internal TunnelState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.RegisterAttribute ("DOWN")]
		public static global::Com.Wireguard.Android.Backend.TunnelState Down {
			get {
				// The field read returns a local reference that TransferLocalRef hands to the
				// wrapper.
				return Java.Lang.Object.GetObject<Com.Wireguard.Android.Backend.TunnelState> (_members.StaticFields.GetObjectValue ("DOWN.Lcom/wireguard/android/backend/Tunnel$State;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[global::Android.Runtime.RegisterAttribute ("TOGGLE")]
		public static global::Com.Wireguard.Android.Backend.TunnelState Toggle {
			get {
				return Java.Lang.Object.GetObject<Com.Wireguard.Android.Backend.TunnelState> (_members.StaticFields.GetObjectValue ("TOGGLE.Lcom/wireguard/android/backend/Tunnel$State;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[global::Android.Runtime.RegisterAttribute ("UP")]
		public static global::Com.Wireguard.Android.Backend.TunnelState Up {
			get {
				return Java.Lang.Object.GetObject<Com.Wireguard.Android.Backend.TunnelState> (_members.StaticFields.GetObjectValue ("UP.Lcom/wireguard/android/backend/Tunnel$State;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.android.backend']/class[@name='Tunnel.State']/method[@name='of' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("of", "(Z)Lcom/wireguard/android/backend/Tunnel$State;", "")]
		public static unsafe global::Com.Wireguard.Android.Backend.TunnelState? Of (bool running)
		{
			// Passes running as a JNI boolean; which state it maps to is decided by the Java of
			// method.
			const string __id = "of.(Z)Lcom/wireguard/android/backend/Tunnel$State;";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (running);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return Java.Lang.Object.GetObject<Com.Wireguard.Android.Backend.TunnelState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.android.backend']/class[@name='Tunnel.State']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/wireguard/android/backend/Tunnel$State;", "")]
		public static unsafe global::Com.Wireguard.Android.Backend.TunnelState? ValueOf (string? name)
		{
			// NewString creates a local java.lang.String that the finally block deletes after the
			// call. A Java enum's valueOf throws IllegalArgumentException when the name matches no
			// constant, so such a name surfaces here as a Java exception.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __id = "valueOf.(Ljava/lang/String;)Lcom/wireguard/android/backend/Tunnel$State;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return Java.Lang.Object.GetObject<Com.Wireguard.Android.Backend.TunnelState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.android.backend']/class[@name='Tunnel.State']/method[@name='values' and count(parameter)=0]"
		[global::Android.Runtime.Register ("values", "()[Lcom/wireguard/android/backend/Tunnel$State;", "")]
		public static unsafe global::Com.Wireguard.Android.Backend.TunnelState?[]? Values ()
		{
			const string __id = "values.()[Lcom/wireguard/android/backend/Tunnel$State;";
			// values takes no arguments, so null is passed as the argument array.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// GetArray turns the returned Java array into a managed TunnelState array and releases
			// the local reference.
			return (global::Com.Wireguard.Android.Backend.TunnelState?[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Wireguard.Android.Backend.TunnelState));
		}

	}
}
