using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Wireguard.Config {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.wireguard.config']/class[@name='InetEndpoint']"
	[global::Android.Runtime.Register ("com/wireguard/config/InetEndpoint", DoNotGenerateAcw=true)]
	public sealed class InetEndpoint : global::Java.Lang.Object {
		/// <summary>
		/// A peer endpoint (host and port) of the tunnel configuration. The Java object is created and parsed on the Java side; the binding passes it by handle only.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/wireguard/config/InetEndpoint", typeof (InetEndpoint));

		internal static IntPtr class_ref {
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
		/// Only the binding runtime wraps an existing Java object this way.
		/// </summary>
		internal InetEndpoint (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	}
}
