using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Wireguard.Crypto {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.wireguard.crypto']/class[@name='Key']"
	[global::Android.Runtime.Register ("com/wireguard/crypto/Key", DoNotGenerateAcw=true)]
	public sealed class Key : global::Java.Lang.Object {
		/// <summary>
		/// A WireGuard key (32 bytes). The Java object is created and parsed on the Java side; the binding passes it by handle only.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/wireguard/crypto/Key", typeof (Key));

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
		internal Key (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	}
}
