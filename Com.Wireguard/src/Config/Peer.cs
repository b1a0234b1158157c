/*
 * Wraps a Java WireGuard peer-configuration class and its nested builder so that managed code can
 * call them through JNI. Each member turns its arguments into JNI values and calls the Java method
 * by a "name.signature" string through a shared member table. It then wraps the returned local
 * reference as a managed object or string. Builder methods return a Peer.Builder wrapper around
 * the Java result, so calls can be chained; Build then yields a Peer whose getters read the values
 * back. Parse creates a Peer directly from lines. Java handles created here for arguments are
 * deleted in finally blocks, and wrapper arguments are kept alive until the Java call returns.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using Android.Runtime;
using Com.Wireguard.Crypto;
using Java.Interop;
using Java.Lang;
using Java.Util;

namespace Com.Wireguard.Config
{
    /// <summary>
    /// DoNotGenerateAcw = true means no Android callable wrapper is produced for this type. The
    /// class therefore only stands for the existing Java class named in the attribute.
    /// </summary>
    [Register("com/wireguard/config/Peer", DoNotGenerateAcw = true)]
    public sealed class Peer : Java.Lang.Object
    {
        /// <summary>
        /// Per-type cache of the Java class and its method lookups. Every call below passes a
        /// "name.signature" string to it, and that string must match the Java declaration exactly
        /// for the lookup to find the method.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/wireguard/config/Peer", typeof (Peer));

        /// <summary>
        /// Raw JNI handle of the Java class, read from the cached peer type. The new modifier hides
        /// the base class member of the same name.
        /// </summary>
        internal static new IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Returning this type's member table makes base-class machinery resolve methods against
        /// the Peer Java class rather than java.lang.Object.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get {
                return _members;
            }
        }

        /// <summary>
        /// Reports to the Java.Lang.Object base which Java class this wrapper stands for.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Reports the managed type paired with the Java class above.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java object. The transfer value decides whether the wrapper takes over
        /// the reference or leaves it with the caller.
        /// </summary>
        internal Peer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Nested builder wrapper, set up the same way as Peer but bound to the inner Java class
        /// name with the $ separator.
        /// </summary>
        [Register ("com/wireguard/config/Peer$Builder", DoNotGenerateAcw = true)]
        public sealed class Builder : Java.Lang.Object
        {
            /// <summary>
            /// Separate member table for the builder. Its lookups are distinct from Peer's, so
            /// builder method strings resolve only here.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers ("com/wireguard/config/Peer$Builder", typeof (Peer.Builder));

            /// <summary>
            /// JNI handle of the builder's Java class.
            /// </summary>
            internal static new IntPtr class_ref {
                get {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Points base-class machinery at the builder's own member table.
            /// </summary>
            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get {
                    return _members;
                }
            }

            protected override IntPtr ThresholdClass {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Wraps an existing Java builder object according to the given ownership transfer.
            /// </summary>
            internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            [Register (".ctor", "()V", "")]
            public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // A non-zero handle means a Java object is already attached. Returning early keeps
                // a second Java builder from being created.
                if (Handle != IntPtr.Zero)
                    return;

                // Starts creating the Java object for the no-argument constructor "()V". GetType()
                // passes the runtime type of this wrapper.
                var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
                // The wrapper takes ownership of the new local reference. From here on, Handle
                // refers to the Java builder.
                SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
                // Completes construction for the object now bound to this wrapper. It relies on
                // the handle set just above, so the two calls must stay in this order.
                _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
            }


            /// <summary>
            /// Adds one network. A null argument is sent as IntPtr.Zero, which Java receives as
            /// null.
            /// </summary>
            [Register ("addAllowedIp", "(Lcom/wireguard/config/InetNetwork;)Lcom/wireguard/config/Peer$Builder;", "")]
            public unsafe Peer.Builder AddAllowedIp (InetNetwork allowedIp)
            {
                try {
                    // One stack slot holds the single argument. It is freed when the method
                    // returns, without a heap allocation.
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue ((allowedIp == null) ? IntPtr.Zero : ((Java.Lang.Object) allowedIp).Handle);
                    // Invokes the Java method through virtual dispatch on this builder's Java
                    // object.
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("addAllowedIp.(Lcom/wireguard/config/InetNetwork;)Lcom/wireguard/config/Peer$Builder;", this, __args);
                    // Wraps the returned builder and takes over its local reference, so the
                    // reference is not leaked.
                    return global::Java.Lang.Object.GetObject<Com.Wireguard.Config.Peer.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    // Keeps the managed wrapper reachable until the Java call has finished, so its
                    // handle is not released mid-call.
                    GC.KeepAlive (allowedIp);
                }
            }

            /// <summary>
            /// Adds several networks in one call, passed as a Java collection.
            /// </summary>
            [Register ("addAllowedIps", "(Ljava/util/Collection;)Lcom/wireguard/config/Peer$Builder;", "")]
            public unsafe Peer.Builder AddAllowedIps (global::System.Collections.Generic.ICollection<InetNetwork> allowedIps)
            {
                // Turns the managed collection into a local reference to a Java collection. That
                // reference must be released after the call.
                IntPtr native_allowedIps = global::Android.Runtime.JavaCollection<InetNetwork>.ToLocalJniHandle (allowedIps);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_allowedIps);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("addAllowedIps.(Ljava/util/Collection;)Lcom/wireguard/config/Peer$Builder;", this, __args);
                    return global::Java.Lang.Object.GetObject<Com.Wireguard.Config.Peer.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    // Runs even when the Java call throws, so the temporary collection reference
                    // is always released.
                    JNIEnv.DeleteLocalRef (native_allowedIps);
                    // Keeps the managed collection reachable until after the Java call.
                    GC.KeepAlive (allowedIps);
                }
            }

            /// <summary>
            /// Produces the Peer from the values set so far. With no arguments, a null argument
            /// array is passed.
            /// </summary>
            [Register ("build", "()Lcom/wireguard/config/Peer;", "")]
            public unsafe Peer Build ()
            {
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("build.()Lcom/wireguard/config/Peer;", this, null);
                return global::Java.Lang.Object.GetObject<Com.Wireguard.Config.Peer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Takes the allowed-IP text as a Java CharSequence and hands it to the Java parser
            /// unchanged.
            /// </summary>
            [Register ("parseAllowedIPs", "(Ljava/lang/CharSequence;)Lcom/wireguard/config/Peer$Builder;", "")]
            public unsafe Peer.Builder ParseAllowedIPs (global::Java.Lang.ICharSequence allowedIps)
            {
                // Local reference to the character sequence, deleted in the finally block below.
                IntPtr native_allowedIps = global::Android.Runtime.CharSequence.ToLocalJniHandle (allowedIps);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_allowedIps);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("parseAllowedIPs.(Ljava/lang/CharSequence;)Lcom/wireguard/config/Peer$Builder;", this, __args);
                    return global::Java.Lang.Object.GetObject<Com.Wireguard.Config.Peer.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    JNIEnv.DeleteLocalRef (native_allowedIps);
                    GC.KeepAlive (allowedIps);
                }
            }

            /// <summary>
            /// Convenience overload for a managed string. A null string becomes a null
            /// CharSequence.
            /// </summary>
            public Peer.Builder ParseAllowedIPs (string allowedIps)
            {
                // Wraps the managed string in a temporary Java string so that the CharSequence
                // overload can be reused.
                var jls_allowedIps = allowedIps == null ? null : new Java.Lang.String (allowedIps);
                var __rsval = ParseAllowedIPs (jls_allowedIps);
                // Disposes the temporary Java string once the call has returned; the result is
                // held separately.
                if (jls_allowedIps != null) jls_allowedIps.Dispose ();
                return __rsval;
            }

            /// <summary>
            /// Passes the endpoint as raw text for the Java side to parse.
            /// </summary>
            [Register ("parseEndpoint", "(Ljava/lang/String;)Lcom/wireguard/config/Peer$Builder;", "")]
            public unsafe Peer.Builder ParseEndpoint (string endpoint)
            {
                // Creates a Java string as a new local reference. No KeepAlive is needed, because
                // only this new Java string is passed, not a managed wrapper.
                IntPtr native_endpoint = JNIEnv.NewString (endpoint);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_endpoint);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("parseEndpoint.(Ljava/lang/String;)Lcom/wireguard/config/Peer$Builder;", this, __args);
                    return global::Java.Lang.Object.GetObject<Com.Wireguard.Config.Peer.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    // Releases the temporary Java string whether or not the call succeeded.
                    JNIEnv.DeleteLocalRef (native_endpoint);
                }
            }

            /// <summary>
            /// Passes the keepalive as text. The int overload further down takes an already numeric
            /// value.
            /// </summary>
            [Register ("parsePersistentKeepalive", "(Ljava/lang/String;)Lcom/wireguard/config/Peer$Builder;", "")]
            public unsafe Peer.Builder ParsePersistentKeepalive (string persistentKeepalive)
            {
                // Temporary Java string for the argument, deleted in finally.
                IntPtr native_persistentKeepalive = JNIEnv.NewString (persistentKeepalive);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_persistentKeepalive);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("parsePersistentKeepalive.(Ljava/lang/String;)Lcom/wireguard/config/Peer$Builder;", this, __args);
                    return global::Java.Lang.Object.GetObject<Com.Wireguard.Config.Peer.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    JNIEnv.DeleteLocalRef (native_persistentKeepalive);
                }
            }

            /// <summary>
            /// Passes the preshared key as text. SetPreSharedKey takes an already built Key object
            /// instead.
            /// </summary>
            [Register ("parsePreSharedKey", "(Ljava/lang/String;)Lcom/wireguard/config/Peer$Builder;", "")]
            public unsafe Peer.Builder ParsePreSharedKey (string preSharedKey)
            {
                // Temporary Java string, released in the finally block.
                IntPtr native_preSharedKey = JNIEnv.NewString (preSharedKey);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_preSharedKey);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("parsePreSharedKey.(Ljava/lang/String;)Lcom/wireguard/config/Peer$Builder;", this, __args);
                    return global::Java.Lang.Object.GetObject<Com.Wireguard.Config.Peer.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    JNIEnv.DeleteLocalRef (native_preSharedKey);
                }
            }

            /// <summary>
            /// Passes the public key as text. SetPublicKey takes a Key object instead.
            /// </summary>
            [Register ("parsePublicKey", "(Ljava/lang/String;)Lcom/wireguard/config/Peer$Builder;", "")]
            public unsafe Peer.Builder ParsePublicKey (string publicKey)
            {
                // Temporary Java string, released in the finally block.
                IntPtr native_publicKey = JNIEnv.NewString (publicKey);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_publicKey);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("parsePublicKey.(Ljava/lang/String;)Lcom/wireguard/config/Peer$Builder;", this, __args);
                    return global::Java.Lang.Object.GetObject<Com.Wireguard.Config.Peer.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    JNIEnv.DeleteLocalRef (native_publicKey);
                }
            }

            /// <summary>
            /// Sets the endpoint from an InetEndpoint object. Null is passed as IntPtr.Zero.
            /// </summary>
            [Register ("setEndpoint", "(Lcom/wireguard/config/InetEndpoint;)Lcom/wireguard/config/Peer$Builder;", "")]
            public unsafe Peer.Builder SetEndpoint (InetEndpoint endpoint)
            {
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue ((endpoint == null) ? IntPtr.Zero : ((Java.Lang.Object) endpoint).Handle);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("setEndpoint.(Lcom/wireguard/config/InetEndpoint;)Lcom/wireguard/config/Peer$Builder;", this, __args);
                    return global::Java.Lang.Object.GetObject<Com.Wireguard.Config.Peer.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    // Keeps the endpoint wrapper alive until the Java call returns.
                    GC.KeepAlive (endpoint);
                }
            }

            /// <summary>
            /// The "(I)" signature means a Java int. The value is passed directly, for example 25
            /// stays 25. No handle is created, so no try/finally is needed.
            /// </summary>
            [Register ("setPersistentKeepalive", "(I)Lcom/wireguard/config/Peer$Builder;", "")]
            public unsafe Peer.Builder SetPersistentKeepalive (int persistentKeepalive)
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (persistentKeepalive);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("setPersistentKeepalive.(I)Lcom/wireguard/config/Peer$Builder;", this, __args);
                return global::Java.Lang.Object.GetObject<Com.Wireguard.Config.Peer.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Sets the preshared key from a Key wrapper. Null is sent as Java null.
            /// </summary>
            [Register ("setPreSharedKey", "(Lcom/wireguard/crypto/Key;)Lcom/wireguard/config/Peer$Builder;", "")]
            public unsafe Peer.Builder SetPreSharedKey (Com.Wireguard.Crypto.Key preSharedKey)
            {
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue ((preSharedKey == null) ? IntPtr.Zero : ((Java.Lang.Object) preSharedKey).Handle);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("setPreSharedKey.(Lcom/wireguard/crypto/Key;)Lcom/wireguard/config/Peer$Builder;", this, __args);
                    return global::Java.Lang.Object.GetObject<Com.Wireguard.Config.Peer.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    // Keeps the key wrapper reachable until after the call.
                    GC.KeepAlive (preSharedKey);
                }
            }

            /// <summary>
            /// Sets the public key from a Key wrapper. Null is sent as Java null.
            /// </summary>
            [Register ("setPublicKey", "(Lcom/wireguard/crypto/Key;)Lcom/wireguard/config/Peer$Builder;", "")]
            public unsafe Peer.Builder SetPublicKey (Com.Wireguard.Crypto.Key publicKey)
            {
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue ((publicKey == null) ? IntPtr.Zero : ((Java.Lang.Object) publicKey).Handle);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("setPublicKey.(Lcom/wireguard/crypto/Key;)Lcom/wireguard/config/Peer$Builder;", this, __args);
                    return global::Java.Lang.Object.GetObject<Com.Wireguard.Config.Peer.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    // Keeps the key wrapper reachable until after the call.
                    GC.KeepAlive (publicKey);
                }
            }

        }

        /// <summary>
        /// Static entry point that builds a Peer from an iterable of lines without going through
        /// Builder.
        /// </summary>
        [Register ("parse", "(Ljava/lang/Iterable;)Lcom/wireguard/config/Peer;", "")]
        public static unsafe Peer Parse (global::Java.Lang.IIterable lines)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // The cast requires lines to derive from Java.Lang.Object. Any other IIterable
                // implementation throws InvalidCastException here before Java is called.
                __args [0] = new JniArgumentValue ((lines == null) ? IntPtr.Zero : ((global::Java.Lang.Object) lines).Handle);
                // Static call, so there is no instance and no virtual dispatch.
                var __rm = _members.StaticMethods.InvokeObjectMethod ("parse.(Ljava/lang/Iterable;)Lcom/wireguard/config/Peer;", __args);
                return global::Java.Lang.Object.GetObject<Com.Wireguard.Config.Peer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Keeps the iterable wrapper alive until Java has returned.
                GC.KeepAlive (lines);
            }
        }

        /// <summary>
        /// Java returns a java.util.Set, which is exposed here as a managed collection.
        /// </summary>
        public unsafe System.Collections.Generic.ICollection<InetNetwork> AllowedIps {
            [Register ("getAllowedIps", "()Ljava/util/Set;", "")]
            get {
                const string __id = "getAllowedIps.()Ljava/util/Set;";
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
                // Wraps the returned Java set and takes over its local reference.
                return global::Android.Runtime.JavaSet<InetNetwork>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// The endpoint comes back boxed in an untyped java.util.Optional. Callers check whether it
        /// is present and cast its content themselves.
        /// </summary>
        public unsafe Java.Util.Optional Endpoint {
            [Register ("getEndpoint", "()Ljava/util/Optional;", "")]
            get {
                const string __id = "getEndpoint.()Ljava/util/Optional;";
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
                // Wraps the Optional and takes ownership of its local reference.
                return global::Java.Lang.Object.GetObject<Java.Util.Optional> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// The keepalive is likewise returned as a raw Optional, not as an int, so callers must
        /// unwrap it.
        /// </summary>
        public unsafe Java.Util.Optional PersistentKeepalive {
            [Register ("getPersistentKeepalive", "()Ljava/util/Optional;", "")]
            get {
                const string __id = "getPersistentKeepalive.()Ljava/util/Optional;";
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
                return global::Java.Lang.Object.GetObject<Java.Util.Optional> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// The preshared key is returned as a raw Optional that callers must unwrap.
        /// </summary>
        public unsafe Java.Util.Optional PreSharedKey {
            [Register ("getPreSharedKey", "()Ljava/util/Optional;", "")]
            get {
                const string __id = "getPreSharedKey.()Ljava/util/Optional;";
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
                return global::Java.Lang.Object.GetObject<Java.Util.Optional> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Unlike the optional values above, the public key is returned directly as a Key wrapper.
        /// </summary>
        public unsafe Com.Wireguard.Crypto.Key PublicKey {
            [Register ("getPublicKey", "()Lcom/wireguard/crypto/Key;", "")]
            get {
                const string __id = "getPublicKey.()Lcom/wireguard/crypto/Key;";
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
                return global::Java.Lang.Object.GetObject<Com.Wireguard.Crypto.Key> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }


        /// <summary>
        /// Returns the peer rendered by the Java side as text.
        /// </summary>
        [Register ("toWgQuickString", "()Ljava/lang/String;", "")]
        public unsafe string ToWgQuickString ()
        {
            const string __id = "toWgQuickString.()Ljava/lang/String;";
            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
            // Copies the Java string into a managed string and releases the local reference.
            return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Returns the Java side's second text rendering, marshalled the same way as
        /// ToWgQuickString.
        /// </summary>
        [Register ("toWgUserspaceString", "()Ljava/lang/String;", "")]
        public unsafe string ToWgUserspaceString ()
        {
            const string __id = "toWgUserspaceString.()Ljava/lang/String;";
            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
            // Converts the result and releases its local reference.
            return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

    }
}
