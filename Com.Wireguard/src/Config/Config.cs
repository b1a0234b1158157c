/*
 * Binds the Java WireGuard configuration class and its nested builder so managed code can assemble
 * a tunnel configuration on the Java side. A caller creates a Builder and calls SetInterface and
 * AddPeer. Each call passes its argument's Java handle to the same Java builder and wraps the
 * builder that Java returns. Build then yields a Config wrapper. Each of the two types keeps one
 * static peer-members table keyed by its JNI class name, and its class reference, peer members and
 * threshold overrides all read that table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Wireguard.Config {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.wireguard.config']/class[@name='Config']"
	[global::Android.Runtime.Register ("com/wireguard/config/Config", DoNotGenerateAcw=true)]
	public sealed class Config : global::Java.Lang.Object {
		/// <summary>
		/// A whole tunnel configuration: one interface and its peers. It is built on the Java side
		/// through Config.Builder and handed to a backend by handle.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/wireguard/config/Config", typeof (Config));

		/// <summary>
		/// Handle of the Java class com/wireguard/config/Config, resolved through the static table;
		/// it is the same value ThresholdClass returns.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the runtime this type's own table, so method lookups for this instance go against
		/// the Java Config class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the binding runtime that this managed type
		/// corresponds directly to the Java Config class.
		/// </summary>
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
		internal Config (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.wireguard.config']/class[@name='Config.Builder']"
		[global::Android.Runtime.Register ("com/wireguard/config/Config$Builder", DoNotGenerateAcw=true)]
		public sealed class Builder : global::Java.Lang.Object {
			/// <summary>
			/// The nested Java builder. Each call changes the same Java builder and returns it for
			/// chaining; Build checks the configuration in Java.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/wireguard/config/Config$Builder", typeof (Builder));

			/// <summary>
			/// Handle of the nested Java class Config$Builder, taken from the builder's own static
			/// table rather than the outer Config one.
			/// </summary>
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
			/// Used by the runtime when wrapping an existing Java builder, such as the handles that
			/// AddPeer and SetInterface get back from Java.
			/// </summary>
			internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.wireguard.config']/class[@name='Config.Builder']/constructor[@name='Config.Builder' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// If a Java object already backs this wrapper, no second Java builder is created.
				if (PeerReference.IsValid)
					return;

				// JNI signature of the Java no-argument constructor.
				const string __id = "()V";

				// StartCreateInstance yields a local reference to the new Java builder, and
				// FinishCreateInstance completes construction against this wrapper.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
				// The wrapper takes over the local reference; this must happen before
				// FinishCreateInstance, which is given this wrapper.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.config']/class[@name='Config.Builder']/method[@name='addPeer' and count(parameter)=1 and parameter[1][@type='com.wireguard.config.Peer']]"
			[global::Android.Runtime.Register ("addPeer", "(Lcom/wireguard/config/Peer;)Lcom/wireguard/config/Config$Builder;", "")]
			public unsafe global::Com.Wireguard.Config.Config.Builder? AddPeer (global::Com.Wireguard.Config.Peer? peer)
			{
				// Method name plus JNI signature; the lookup at call time needs this to match the
				// Java method exactly.
				const string __id = "addPeer.(Lcom/wireguard/config/Peer;)Lcom/wireguard/config/Config$Builder;";
				try {
					// One JNI argument, held on the stack for the duration of the call.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null peer is passed to Java as a null reference, and Java decides what
					// that means.
					__args [0] = new JniArgumentValue ((peer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) peer).Handle);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					// Wraps the builder reference Java returns, taking ownership of the local
					// reference; a null Java result gives null.
					return global::Java.Lang.Object.GetObject<global::Com.Wireguard.Config.Config.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps the managed peer wrapper reachable until the Java call has returned,
					// so its handle passed above stays valid throughout the call.
					global::System.GC.KeepAlive (peer);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.config']/class[@name='Config.Builder']/method[@name='build' and count(parameter)=0]"
			[global::Android.Runtime.Register ("build", "()Lcom/wireguard/config/Config;", "")]
			public unsafe global::Com.Wireguard.Config.Config? Build ()
			{
				// Nothing is checked on the managed side before the Java build method runs.
				const string __id = "build.()Lcom/wireguard/config/Config;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// Wraps the returned Java Config; a null Java result gives null.
				return global::Java.Lang.Object.GetObject<global::Com.Wireguard.Config.Config> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.config']/class[@name='Config.Builder']/method[@name='setInterface' and count(parameter)=1 and parameter[1][@type='com.wireguard.config.Interface']]"
			[global::Android.Runtime.Register ("setInterface", "(Lcom/wireguard/config/Interface;)Lcom/wireguard/config/Config$Builder;", "")]
			public unsafe global::Com.Wireguard.Config.Config.Builder? SetInterface (global::Com.Wireguard.Config.Interface? @interface)
			{
				const string __id = "setInterface.(Lcom/wireguard/config/Interface;)Lcom/wireguard/config/Config$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null interface is sent as a null Java reference; the @ prefix is needed
					// only because interface is a C# keyword.
					__args [0] = new JniArgumentValue ((@interface == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @interface).Handle);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					// The returned builder is wrapped so calls can be chained.
					return global::Java.Lang.Object.GetObject<global::Com.Wireguard.Config.Config.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps the interface wrapper alive until Java has finished using its handle.
					global::System.GC.KeepAlive (@interface);
				}
			}

		}
	}
}
