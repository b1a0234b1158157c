/*
 * Lets C# code create, read and build a Java network-interface configuration object by forwarding
 * each member over JNI to the Java method with the same name. Each member finds its Java method in
 * the shared static _members table with a "name.signature" key, puts its arguments in a
 * JniArgumentValue array on the stack, calls the method on this object's Java peer (Parse calls a
 * static method instead), and wraps the returned local reference as a managed object, string or
 * collection. An Interface is obtained either from Parse, given an iterable of lines, or by
 * creating a Builder, chaining its Add, Parse, Set, Include and Exclude methods, and ending with
 * Build. Reference arguments are kept alive with GC.KeepAlive until the Java call returns, and
 * temporary local JNI references are deleted in finally blocks.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Wireguard.Config {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.wireguard.config']/class[@name='Interface']"
	[global::Android.Runtime.Register ("com/wireguard/config/Interface", DoNotGenerateAcw=true)]
	public sealed class Interface : global::Java.Lang.Object {
		/// <summary>
		/// Returns the JNI class handle that _members resolved for this Java class; `new` hides the
		/// Java.Lang.Object member so that code going through this type uses this class instead of
		/// java.lang.Object.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the base-class machinery this type's member table, so method and field lookups
		/// made through the base resolve against this Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object infrastructure which Java
		/// class and managed type this wrapper stands for; both read from _members, so they always
		/// agree with each other.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Static table that pairs the JNI class name with this managed type and caches Java method
		/// IDs by the __id keys below; each key must match the Java method's name and JNI signature
		/// exactly, or the lookup fails at call time.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =
			new global::Android.Runtime.XAPeerMembers ("com/wireguard/config/Interface", typeof (Interface));

		/// <summary>
		/// Wraps a Java reference that already exists, as GetObject does when it returns an
		/// Interface; transfer decides whether this wrapper takes ownership of javaReference or
		/// leaves it with the caller.
		/// </summary>
		internal Interface (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.config']/class[@name='Interface']/method[@name='getAddresses' and count(parameter)=0]"
		public unsafe global::System.Collections.Generic.ICollection<global::Com.Wireguard.Config.InetNetwork> Addresses {
			[global::Android.Runtime.Register ("getAddresses", "()Ljava/util/Set;", "")]
			get {
				// The key is the Java method name, a dot, then its JNI signature: no parameters,
				// returning java.util.Set.
				const string __id = "getAddresses.()Ljava/util/Set;";
			
				// A null argument pointer makes a call with no parameters; the call dispatches on
				// this object's Java peer.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// TransferLocalRef gives the returned local reference to the wrapper, so it must
				// not also be deleted here; the Java set is presented as an ICollection of
				// InetNetwork.
				return global::Android.Runtime.JavaSet<global::Com.Wireguard.Config.InetNetwork>.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.config']/class[@name='Interface']/method[@name='getDnsServers' and count(parameter)=0]"
		public unsafe global::System.Collections.Generic.ICollection<global::Java.Net.InetAddress?> DnsServers {
			[global::Android.Runtime.Register ("getDnsServers", "()Ljava/util/Set;", "")]
			get {
				const string __id = "getDnsServers.()Ljava/util/Set;";
			
				// The same zero-argument instance call as Addresses, under a different key.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// The property is declared with InetAddress? elements but is wrapped as
				// JavaSet<InetAddress>; the nullable annotation changes only compile-time
				// warnings, not the conversion.
				return global::Android.Runtime.JavaSet<global::Java.Net.InetAddress>.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.config']/class[@name='Interface']/method[@name='getExcludedApplications' and count(parameter)=0]"
		public unsafe global::System.Collections.Generic.ICollection<string?> ExcludedApplications {
			[global::Android.Runtime.Register ("getExcludedApplications", "()Ljava/util/Set;", "")]
			get {
				const string __id = "getExcludedApplications.()Ljava/util/Set;";
			
				// Java strings in the returned set come out as .NET strings through
				// JavaSet<string>.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Android.Runtime.JavaSet<string>.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.config']/class[@name='Interface']/method[@name='getIncludedApplications' and count(parameter)=0]"
		public unsafe global::System.Collections.Generic.ICollection<string?> IncludedApplications {
			[global::Android.Runtime.Register ("getIncludedApplications", "()Ljava/util/Set;", "")]
			get {
				const string __id = "getIncludedApplications.()Ljava/util/Set;";
			
				// Same pattern as ExcludedApplications, but it reads the set returned by
				// getIncludedApplications, so the two lists come from separate Java calls.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Android.Runtime.JavaSet<string>.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.config']/class[@name='Interface']/method[@name='getKeyPair' and count(parameter)=0]"
		public unsafe global::Com.Wireguard.Crypto.KeyPair KeyPair {
			[global::Android.Runtime.Register ("getKeyPair", "()Lcom/wireguard/crypto/KeyPair;", "")]
			get {
				const string __id = "getKeyPair.()Lcom/wireguard/crypto/KeyPair;";
			
				// Each read makes a new JNI call, so store the result when it is needed more than
				// once rather than reading the property again.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// GetObject returns the managed wrapper already tied to this Java object if one
				// exists, otherwise it creates a KeyPair wrapper, taking ownership of the local
				// reference either way.
				return global::Java.Lang.Object.GetObject<global::Com.Wireguard.Crypto.KeyPair> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.config']/class[@name='Interface']/method[@name='getListenPort' and count(parameter)=0]"
		public unsafe global::Java.Util.Optional? ListenPort {
			[global::Android.Runtime.Register ("getListenPort", "()Ljava/util/Optional;", "")]
			get {
				const string __id = "getListenPort.()Ljava/util/Optional;";
			
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// The result is a raw java.util.Optional, not an int, so callers must check
				// IsPresent before reading the value; an empty Optional and a null property value
				// are different cases.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Optional> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.config']/class[@name='Interface']/method[@name='getMtu' and count(parameter)=0]"
		public unsafe global::Java.Util.Optional? Mtu {
			[global::Android.Runtime.Register ("getMtu", "()Ljava/util/Optional;", "")]
			get {
				const string __id = "getMtu.()Ljava/util/Optional;";
			
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// Mtu has the same Optional shape as ListenPort, so the same presence check is
				// needed before unboxing the value.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Optional> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.config']/class[@name='Interface']/method[@name='parse' and count(parameter)=1 and parameter[1][@type='java.lang.Iterable']]"
		[global::Android.Runtime.Register ("parse", "(Ljava/lang/Iterable;)Lcom/wireguard/config/Interface;", "")]
		public static unsafe global::Com.Wireguard.Config.Interface Parse (global::Java.Lang.IIterable? lines)
		{
			// Static Java method: it is looked up through StaticMethods and needs no Java
			// instance, so it can be called before any Interface exists.
			const string __id = "parse.(Ljava/lang/Iterable;)Lcom/wireguard/config/Interface;";
			try {
				// One argument slot on the stack; the pointer is valid only while this method
				// runs, so it is filled and used at once.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null lines becomes IntPtr.Zero, so Java receives null; any other value is cast
				// to Java.Lang.Object to get its handle, so lines must be a Java-backed object,
				// and a managed-only IIterable would throw InvalidCastException here.
				__args [0] = new JniArgumentValue ((lines == null) ? IntPtr.Zero : ((global::Java.Lang.Object) lines).Handle);
				// If the Java method throws, the exception reaches managed code at this call, and
				// the finally block still runs.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Wireguard.Config.Interface> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps lines reachable until the Java call returns; without it the GC could
				// finalize the wrapper and release its handle while Java is still reading it.
				global::System.GC.KeepAlive (lines);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.config']/class[@name='Interface']/method[@name='toWgQuickString' and count(parameter)=0]"
		[global::Android.Runtime.Register ("toWgQuickString", "()Ljava/lang/String;", "")]
		public unsafe string? ToWgQuickString ()
		{
			const string __id = "toWgQuickString.()Ljava/lang/String;";
		
			// Runs the Java method on this instance; no arguments are passed.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// GetString turns the returned Java string into a .NET string and, because of
			// TransferLocalRef, deletes the local reference afterwards.
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.config']/class[@name='Interface']/method[@name='toWgUserspaceString' and count(parameter)=0]"
		[global::Android.Runtime.Register ("toWgUserspaceString", "()Ljava/lang/String;", "")]
		public unsafe string? ToWgUserspaceString ()
		{
			const string __id = "toWgUserspaceString.()Ljava/lang/String;";
		
			// Same conversion as ToWgQuickString, but it calls a different Java method, so the two
			// strings are produced separately and neither is derived from the other here.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Nested wrapper for the Java Interface$Builder class; it has its own _members table, so
		/// its method IDs are cached apart from those of the outer Interface. Its methods each
		/// return a Builder so calls can be chained, and Build produces the Interface.
		/// </summary>
		[global::Android.Runtime.Register ("com/wireguard/config/Interface$Builder", DoNotGenerateAcw=true)]
		public sealed class Builder : global::Java.Lang.Object {
			/// <summary>
			/// Hides Interface.class_ref, so inside Builder the name resolves to the Builder's Java
			/// class, not the outer one.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// `$` is the JNI form of a nested Java class name; every key below is looked up
			/// against this class.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members =
				new global::Android.Runtime.XAPeerMembers ("com/wireguard/config/Interface$Builder", typeof (Builder));

			/// <summary>
			/// Wraps an existing Java builder reference; GetObject uses it for the Builder that
			/// each chained call returns.
			/// </summary>
			internal Builder (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.wireguard.config']/class[@name='Interface.Builder']/constructor[@name='Interface.Builder' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// If the base constructor already attached a Java peer, creating another Java
				// object would leave two objects for one wrapper, so construction stops here.
				if (PeerReference.IsValid)
					return;
			
				const string __id = "()V";
			
				// Starts creating the Java object with its no-argument constructor, identified
				// only by the signature ()V, using the runtime type from GetType.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
				// The handle must be attached before FinishCreateInstance, which works on this
				// wrapper's peer; TransferLocalRef lets the wrapper take over the local reference
				// from StartCreateInstance.
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				// Completes construction; calling it before SetHandle would leave this wrapper
				// with no Java peer to finish.
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.config']/class[@name='Interface.Builder']/method[@name='addAddress' and count(parameter)=1 and parameter[1][@type='com.wireguard.config.InetNetwork']]"
			[global::Android.Runtime.Register ("addAddress", "(Lcom/wireguard/config/InetNetwork;)Lcom/wireguard/config/Interface$Builder;", "")]
			public unsafe global::Com.Wireguard.Config.Interface.Builder? AddAddress (global::Com.Wireguard.Config.InetNetwork? address)
			{
				const string __id = "addAddress.(Lcom/wireguard/config/InetNetwork;)Lcom/wireguard/config/Interface$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A JniArgumentValue built from a Java object carries that object's handle
					// into the call.
					__args [0] = new JniArgumentValue (address);
					// The result wraps whatever Builder the Java method returns, so a chained call
					// works on that object.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Wireguard.Config.Interface.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps address alive until Java has finished with its handle.
					global::System.GC.KeepAlive (address);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.config']/class[@name='Interface.Builder']/method[@name='addAddresses' and count(parameter)=1 and parameter[1][@type='java.util.Collection']]"
			[global::Android.Runtime.Register ("addAddresses", "(Ljava/util/Collection;)Lcom/wireguard/config/Interface$Builder;", "")]
			public unsafe global::Com.Wireguard.Config.Interface.Builder? AddAddresses (global::System.Collections.Generic.ICollection<global::Com.Wireguard.Config.InetNetwork>? addresses)
			{
				const string __id = "addAddresses.(Ljava/util/Collection;)Lcom/wireguard/config/Interface$Builder;";
				// Turns the managed collection into a local JNI reference to a Java collection;
				// the finally block deletes it, so the handle must not be kept past this call.
				IntPtr native_addresses = global::Android.Runtime.JavaCollection<global::Com.Wireguard.Config.InetNetwork>.ToLocalJniHandle (addresses);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_addresses);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Wireguard.Config.Interface.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					// Deleting the local reference at once matters because a thread has a limited
					// number of JNI local reference slots, and repeated calls in a loop would
					// otherwise pile them up until the native frame returns.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_addresses);
					// Keeps the managed collection alive until the native handle made from it is
					// no longer in use.
					global::System.GC.KeepAlive (addresses);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.config']/class[@name='Interface.Builder']/method[@name='addDnsServer' and count(parameter)=1 and parameter[1][@type='java.net.InetAddress']]"
			[global::Android.Runtime.Register ("addDnsServer", "(Ljava/net/InetAddress;)Lcom/wireguard/config/Interface$Builder;", "")]
			public unsafe global::Com.Wireguard.Config.Interface.Builder? AddDnsServer (global::Java.Net.InetAddress? dnsServer)
			{
				const string __id = "addDnsServer.(Ljava/net/InetAddress;)Lcom/wireguard/config/Interface$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Passes the InetAddress wrapper's own Java handle, so no temporary reference
					// needs deleting; only GC.KeepAlive is needed.
					__args [0] = new JniArgumentValue (dnsServer);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Wireguard.Config.Interface.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					global::System.GC.KeepAlive (dnsServer);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.config']/class[@name='Interface.Builder']/method[@name='addDnsServers' and count(parameter)=1 and parameter[1][@type='java.util.Collection']]"
			[global::Android.Runtime.Register ("addDnsServers", "(Ljava/util/Collection;)Lcom/wireguard/config/Interface$Builder;", "")]
			public unsafe global::Com.Wireguard.Config.Interface.Builder? AddDnsServers (global::System.Collections.Generic.ICollection<global::Java.Net.InetAddress?>? dnsServers)
			{
				const string __id = "addDnsServers.(Ljava/util/Collection;)Lcom/wireguard/config/Interface$Builder;";
				// The parameter is declared with InetAddress? elements but converted as
				// JavaCollection<InetAddress>; nullability annotations do not change the
				// conversion.
				IntPtr native_dnsServers = global::Android.Runtime.JavaCollection<global::Java.Net.InetAddress>.ToLocalJniHandle (dnsServers);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_dnsServers);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Wireguard.Config.Interface.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					// Same cleanup order as AddAddresses: delete the temporary Java collection
					// reference, then let the managed collection go.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_dnsServers);
					global::System.GC.KeepAlive (dnsServers);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.config']/class[@name='Interface.Builder']/method[@name='build' and count(parameter)=0]"
			[global::Android.Runtime.Register ("build", "()Lcom/wireguard/config/Interface;", "")]
			public unsafe global::Com.Wireguard.Config.Interface? Build ()
			{
				const string __id = "build.()Lcom/wireguard/config/Interface;";
			
				// If the Java method throws, the exception is raised in managed code at this call;
				// otherwise the returned Java object is wrapped as a managed Interface.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Wireguard.Config.Interface> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.config']/class[@name='Interface.Builder']/method[@name='excludeApplication' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("excludeApplication", "(Ljava/lang/String;)Lcom/wireguard/config/Interface$Builder;", "")]
			public unsafe global::Com.Wireguard.Config.Interface.Builder? ExcludeApplication (string? application)
			{
				const string __id = "excludeApplication.(Ljava/lang/String;)Lcom/wireguard/config/Interface$Builder;";
				// NewString makes a Java string whose local reference belongs to this method;
				// there is no Java-backed managed argument to keep alive, so the finally block
				// only deletes that reference.
				IntPtr native_application = global::Android.Runtime.JNIEnv.NewString (application);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_application);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Wireguard.Config.Interface.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_application);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.config']/class[@name='Interface.Builder']/method[@name='excludeApplications' and count(parameter)=1 and parameter[1][@type='java.util.Collection']]"
			[global::Android.Runtime.Register ("excludeApplications", "(Ljava/util/Collection;)Lcom/wireguard/config/Interface$Builder;", "")]
			public unsafe global::Com.Wireguard.Config.Interface.Builder? ExcludeApplications (global::System.Collections.Generic.ICollection<string?>? applications)
			{
				const string __id = "excludeApplications.(Ljava/util/Collection;)Lcom/wireguard/config/Interface$Builder;";
				// The strings go over as a Java collection of java.lang.String; the finally block
				// deletes that reference and keeps the managed list alive until the call has
				// returned.
				IntPtr native_applications = global::Android.Runtime.JavaCollection<string>.ToLocalJniHandle (applications);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_applications);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Wireguard.Config.Interface.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_applications);
					global::System.GC.KeepAlive (applications);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.config']/class[@name='Interface.Builder']/method[@name='includeApplication' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("includeApplication", "(Ljava/lang/String;)Lcom/wireguard/config/Interface$Builder;", "")]
			public unsafe global::Com.Wireguard.Config.Interface.Builder? IncludeApplication (string? application)
			{
				const string __id = "includeApplication.(Ljava/lang/String;)Lcom/wireguard/config/Interface$Builder;";
				// Mirrors ExcludeApplication but calls includeApplication, so the name goes into
				// the other list.
				IntPtr native_application = global::Android.Runtime.JNIEnv.NewString (application);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_application);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Wireguard.Config.Interface.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_application);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.config']/class[@name='Interface.Builder']/method[@name='includeApplications' and count(parameter)=1 and parameter[1][@type='java.util.Collection']]"
			[global::Android.Runtime.Register ("includeApplications", "(Ljava/util/Collection;)Lcom/wireguard/config/Interface$Builder;", "")]
			public unsafe global::Com.Wireguard.Config.Interface.Builder? IncludeApplications (global::System.Collections.Generic.ICollection<string?>? applications)
			{
				const string __id = "includeApplications.(Ljava/util/Collection;)Lcom/wireguard/config/Interface$Builder;";
				// Mirrors ExcludeApplications but calls includeApplications, with the same cleanup
				// in the finally block.
				IntPtr native_applications = global::Android.Runtime.JavaCollection<string>.ToLocalJniHandle (applications);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_applications);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Wireguard.Config.Interface.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_applications);
					global::System.GC.KeepAlive (applications);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.config']/class[@name='Interface.Builder']/method[@name='parseAddresses' and count(parameter)=1 and parameter[1][@type='java.lang.CharSequence']]"
			[global::Android.Runtime.Register ("parseAddresses", "(Ljava/lang/CharSequence;)Lcom/wireguard/config/Interface$Builder;", "")]
			public unsafe global::Com.Wireguard.Config.Interface.Builder? ParseAddresses (global::Java.Lang.ICharSequence? addresses)
			{
				const string __id = "parseAddresses.(Ljava/lang/CharSequence;)Lcom/wireguard/config/Interface$Builder;";
				// CharSequence.ToLocalJniHandle gives a local reference for the text, which the
				// finally block deletes once the Java call returns.
				IntPtr native_addresses = global::Android.Runtime.CharSequence.ToLocalJniHandle (addresses);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_addresses);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Wireguard.Config.Interface.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_addresses);
					global::System.GC.KeepAlive (addresses);
				}
			}

			/// <summary>
			/// Convenience overload: it wraps a .NET string in Java.Lang.String, which implements
			/// ICharSequence, forwards to the overload above, then disposes the temporary so its
			/// Java reference is freed without waiting for the GC; null is passed on as null.
			/// </summary>
			public global::Com.Wireguard.Config.Interface.Builder? ParseAddresses (string? addresses)
			{
				var native_addresses = addresses == null ? null : new global::Java.Lang.String (addresses);
				var __result = ParseAddresses (native_addresses);
				// Dispose runs only after the call has returned and __result is stored; disposing
				// first would free a handle the call still needs.
				if (native_addresses != null)
					native_addresses.Dispose ();
				return __result;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.config']/class[@name='Interface.Builder']/method[@name='parseDnsServers' and count(parameter)=1 and parameter[1][@type='java.lang.CharSequence']]"
			[global::Android.Runtime.Register ("parseDnsServers", "(Ljava/lang/CharSequence;)Lcom/wireguard/config/Interface$Builder;", "")]
			public unsafe global::Com.Wireguard.Config.Interface.Builder? ParseDnsServers (global::Java.Lang.ICharSequence? dnsServers)
			{
				const string __id = "parseDnsServers.(Ljava/lang/CharSequence;)Lcom/wireguard/config/Interface$Builder;";
				// Same CharSequence path as ParseAddresses, sent to parseDnsServers.
				IntPtr native_dnsServers = global::Android.Runtime.CharSequence.ToLocalJniHandle (dnsServers);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_dnsServers);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Wireguard.Config.Interface.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_dnsServers);
					global::System.GC.KeepAlive (dnsServers);
				}
			}

			public global::Com.Wireguard.Config.Interface.Builder? ParseDnsServers (string? dnsServers)
			{
				// String overload with the same wrap, forward and dispose steps as
				// ParseAddresses(string).
				var native_dnsServers = dnsServers == null ? null : new global::Java.Lang.String (dnsServers);
				var __result = ParseDnsServers (native_dnsServers);
				if (native_dnsServers != null)
					native_dnsServers.Dispose ();
				return __result;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.config']/class[@name='Interface.Builder']/method[@name='parseExcludedApplications' and count(parameter)=1 and parameter[1][@type='java.lang.CharSequence']]"
			[global::Android.Runtime.Register ("parseExcludedApplications", "(Ljava/lang/CharSequence;)Lcom/wireguard/config/Interface$Builder;", "")]
			public unsafe global::Com.Wireguard.Config.Interface.Builder? ParseExcludedApplications (global::Java.Lang.ICharSequence? apps)
			{
				const string __id = "parseExcludedApplications.(Ljava/lang/CharSequence;)Lcom/wireguard/config/Interface$Builder;";
				// Local reference for the application text, deleted in the finally block after
				// parseExcludedApplications returns.
				IntPtr native_apps = global::Android.Runtime.CharSequence.ToLocalJniHandle (apps);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_apps);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Wireguard.Config.Interface.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_apps);
					global::System.GC.KeepAlive (apps);
				}
			}

			public global::Com.Wireguard.Config.Interface.Builder? ParseExcludedApplications (string? apps)
			{
				// Wraps the text, forwards it to the ICharSequence overload, then frees the
				// temporary Java string.
				var native_apps = apps == null ? null : new global::Java.Lang.String (apps);
				var __result = ParseExcludedApplications (native_apps);
				if (native_apps != null)
					native_apps.Dispose ();
				return __result;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.config']/class[@name='Interface.Builder']/method[@name='parseIncludedApplications' and count(parameter)=1 and parameter[1][@type='java.lang.CharSequence']]"
			[global::Android.Runtime.Register ("parseIncludedApplications", "(Ljava/lang/CharSequence;)Lcom/wireguard/config/Interface$Builder;", "")]
			public unsafe global::Com.Wireguard.Config.Interface.Builder? ParseIncludedApplications (global::Java.Lang.ICharSequence? apps)
			{
				const string __id = "parseIncludedApplications.(Ljava/lang/CharSequence;)Lcom/wireguard/config/Interface$Builder;";
				// Same as ParseExcludedApplications, but sent to parseIncludedApplications.
				IntPtr native_apps = global::Android.Runtime.CharSequence.ToLocalJniHandle (apps);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_apps);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Wireguard.Config.Interface.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_apps);
					global::System.GC.KeepAlive (apps);
				}
			}

			public global::Com.Wireguard.Config.Interface.Builder? ParseIncludedApplications (string? apps)
			{
				// String overload: wrap, forward, then dispose, as in the other Parse overloads.
				var native_apps = apps == null ? null : new global::Java.Lang.String (apps);
				var __result = ParseIncludedApplications (native_apps);
				if (native_apps != null)
					native_apps.Dispose ();
				return __result;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.config']/class[@name='Interface.Builder']/method[@name='parseListenPort' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("parseListenPort", "(Ljava/lang/String;)Lcom/wireguard/config/Interface$Builder;", "")]
			public unsafe global::Com.Wireguard.Config.Interface.Builder? ParseListenPort (string? listenPort)
			{
				const string __id = "parseListenPort.(Ljava/lang/String;)Lcom/wireguard/config/Interface$Builder;";
				// The port is passed as text; SetListenPort is the numeric alternative, and any
				// conversion of this text happens in Java.
				IntPtr native_listenPort = global::Android.Runtime.JNIEnv.NewString (listenPort);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_listenPort);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Wireguard.Config.Interface.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_listenPort);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.config']/class[@name='Interface.Builder']/method[@name='parseMtu' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("parseMtu", "(Ljava/lang/String;)Lcom/wireguard/config/Interface$Builder;", "")]
			public unsafe global::Com.Wireguard.Config.Interface.Builder? ParseMtu (string? mtu)
			{
				const string __id = "parseMtu.(Ljava/lang/String;)Lcom/wireguard/config/Interface$Builder;";
				// Text form of SetMtu; the string crosses as a new Java string whose local
				// reference is deleted afterwards.
				IntPtr native_mtu = global::Android.Runtime.JNIEnv.NewString (mtu);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_mtu);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Wireguard.Config.Interface.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_mtu);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.config']/class[@name='Interface.Builder']/method[@name='parsePrivateKey' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("parsePrivateKey", "(Ljava/lang/String;)Lcom/wireguard/config/Interface$Builder;", "")]
			public unsafe global::Com.Wireguard.Config.Interface.Builder? ParsePrivateKey (string? privateKey)
			{
				const string __id = "parsePrivateKey.(Ljava/lang/String;)Lcom/wireguard/config/Interface$Builder;";
				// The key text is passed as a new Java string, and the finally block deletes its
				// local reference.
				IntPtr native_privateKey = global::Android.Runtime.JNIEnv.NewString (privateKey);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_privateKey);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Wireguard.Config.Interface.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_privateKey);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.config']/class[@name='Interface.Builder']/method[@name='setKeyPair' and count(parameter)=1 and parameter[1][@type='com.wireguard.crypto.KeyPair']]"
			[global::Android.Runtime.Register ("setKeyPair", "(Lcom/wireguard/crypto/KeyPair;)Lcom/wireguard/config/Interface$Builder;", "")]
			public unsafe global::Com.Wireguard.Config.Interface.Builder? SetKeyPair (global::Com.Wireguard.Crypto.KeyPair? keyPair)
			{
				const string __id = "setKeyPair.(Lcom/wireguard/crypto/KeyPair;)Lcom/wireguard/config/Interface$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Passes the handle of an existing KeyPair wrapper; GC.KeepAlive in the
					// finally block holds keyPair until the call returns.
					__args [0] = new JniArgumentValue (keyPair);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Wireguard.Config.Interface.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					global::System.GC.KeepAlive (keyPair);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.config']/class[@name='Interface.Builder']/method[@name='setListenPort' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("setListenPort", "(I)Lcom/wireguard/config/Interface$Builder;", "")]
			public unsafe global::Com.Wireguard.Config.Interface.Builder? SetListenPort (int listenPort)
			{
				const string __id = "setListenPort.(I)Lcom/wireguard/config/Interface$Builder;";
				// An int goes in the JNI slot by value, so no reference is created and no
				// try/finally cleanup is needed.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (listenPort);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Wireguard.Config.Interface.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.wireguard.config']/class[@name='Interface.Builder']/method[@name='setMtu' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("setMtu", "(I)Lcom/wireguard/config/Interface$Builder;", "")]
			public unsafe global::Com.Wireguard.Config.Interface.Builder? SetMtu (int mtu)
			{
				const string __id = "setMtu.(I)Lcom/wireguard/config/Interface$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Same by-value int argument as SetListenPort, sent to setMtu.
				__args [0] = new JniArgumentValue (mtu);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Wireguard.Config.Interface.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
