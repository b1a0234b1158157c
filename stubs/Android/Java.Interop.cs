// Stand-in for the JNI bridge of Mono.Android and Java.Interop (not served here): written from the calls of the
// WireGuard binding in this project. There is no Java VM on the stand-in phone: the bridge plays, plainly, the Java side
// the binding calls when the VPN toggle widgets set the tunnel. Constructors make new Java objects (handles the bridge
// tracks, each paired with its managed peer); strings pass through as text; the Tunnel$State constants are fixed
// objects; the config builders' parse/set/add methods refuse a null or empty value and give back the builder, build
// gives a new object; the backend keeps the state of each tunnel by name (DOWN at first). Any other call throws
// NotSupportedException.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;
using Java.Interop;

namespace Java.Interop
{
    /// <summary>
    /// The JNI peer members of a bound Java class: its name, its managed type and its methods and fields.
    /// </summary>
    public class JniPeerMembers
    {
        /// <summary>
        /// The members of the Java class with that JNI name, bound by the managed type.
        /// </summary>
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            InstanceMethods = new JniInstanceMethods(this);
            StaticMethods = new JniStaticMethods(this);
            StaticFields = new JniStaticFields(this);
        }

        /// <summary>
        /// The JNI name of the Java class.
        /// </summary>
        public string JniPeerTypeName { get; }

        /// <summary>
        /// The managed type that binds the class.
        /// </summary>
        public Type ManagedPeerType { get; }

        /// <summary>
        /// The loaded Java class (needs the Java VM).
        /// </summary>
        public JniType JniPeerType => throw JniRuntime.NoVm(JniPeerTypeName);

        /// <summary>
        /// The instance methods and constructors.
        /// </summary>
        public JniInstanceMethods InstanceMethods { get; }

        /// <summary>
        /// The static methods.
        /// </summary>
        public JniStaticMethods StaticMethods { get; }

        /// <summary>
        /// The static fields.
        /// </summary>
        public JniStaticFields StaticFields { get; }

        /// <summary>
        /// Constructors and instance methods of the class; each call needs the Java VM.
        /// </summary>
        public sealed class JniInstanceMethods
        {
            private readonly JniPeerMembers _members;

            internal JniInstanceMethods(JniPeerMembers members)
            {
                _members = members;
            }

            /// <summary>Allocates the Java object of a constructor.</summary>
            public unsafe JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters) => new JniObjectReference(JniRuntime.NewObject(null));

            /// <summary>Runs the Java constructor on the allocated object (the stand-in's objects hold no fields).</summary>
            public unsafe void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
            {
            }

            /// <summary>Calls a non-virtual boolean method.</summary>
            public unsafe bool InvokeAbstractBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw Fail(encodedMember);

            /// <summary>Calls a non-virtual int method.</summary>
            public unsafe int InvokeAbstractInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw Fail(encodedMember);

            /// <summary>Calls a non-virtual object method.</summary>
            public unsafe JniObjectReference InvokeAbstractObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => new JniObjectReference(JniRuntime.Call(_members.JniPeerTypeName, encodedMember, self, parameters));

            /// <summary>Calls a non-virtual void method.</summary>
            public unsafe void InvokeAbstractVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw Fail(encodedMember);

            /// <summary>Calls a virtual boolean method.</summary>
            public unsafe bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw Fail(encodedMember);

            /// <summary>Calls a virtual int method.</summary>
            public unsafe int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw Fail(encodedMember);

            /// <summary>Calls a virtual long method.</summary>
            public unsafe long InvokeVirtualInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw Fail(encodedMember);

            /// <summary>Calls a virtual object method.</summary>
            public unsafe JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw Fail(encodedMember);

            /// <summary>Calls a virtual void method.</summary>
            public unsafe void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw Fail(encodedMember);

            private NotSupportedException Fail(string member)
            {
                return JniRuntime.NoVm(_members.JniPeerTypeName + "." + member);
            }
        }

        /// <summary>
        /// Static methods of the class; each call needs the Java VM.
        /// </summary>
        public sealed class JniStaticMethods
        {
            private readonly JniPeerMembers _members;

            internal JniStaticMethods(JniPeerMembers members)
            {
                _members = members;
            }

            /// <summary>Calls a static boolean method.</summary>
            public unsafe bool InvokeBooleanMethod(string encodedMember, JniArgumentValue* parameters) => throw JniRuntime.NoVm(_members.JniPeerTypeName + "." + encodedMember);

            /// <summary>Calls a static object method.</summary>
            public unsafe JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters) => throw JniRuntime.NoVm(_members.JniPeerTypeName + "." + encodedMember);
        }

        /// <summary>
        /// Static fields of the class: each object field is one fixed Java object.
        /// </summary>
        public sealed class JniStaticFields
        {
            private readonly JniPeerMembers _members;

            internal JniStaticFields(JniPeerMembers members)
            {
                _members = members;
            }

            /// <summary>Reads a static object field.</summary>
            public JniObjectReference GetObjectValue(string encodedMember) => new JniObjectReference(JniRuntime.StaticField(_members.JniPeerTypeName, encodedMember));
        }
    }

    /// <summary>
    /// A loaded Java class.
    /// </summary>
    public sealed class JniType
    {
        private JniType()
        {
        }

        /// <summary>
        /// The JNI reference of the class.
        /// </summary>
        public JniObjectReference PeerReference { get; }
    }

    /// <summary>
    /// A JNI object reference: the handle, zero for none.
    /// </summary>
    public readonly struct JniObjectReference
    {
        /// <summary>
        /// A reference to a handle.
        /// </summary>
        public JniObjectReference(IntPtr handle)
        {
            Handle = handle;
        }

        /// <summary>
        /// The JNI handle.
        /// </summary>
        public IntPtr Handle { get; }

        /// <summary>
        /// Whether the reference names an object.
        /// </summary>
        public bool IsValid => Handle != IntPtr.Zero;
    }

    /// <summary>
    /// One argument of a JNI call, packed as the VM reads it.
    /// </summary>
    public readonly struct JniArgumentValue
    {
        private readonly long _value;

        /// <summary>A reference argument.</summary>
        public JniArgumentValue(IntPtr value)
        {
            _value = (long)value;
        }

        /// <summary>A boolean argument.</summary>
        public JniArgumentValue(bool value)
        {
            _value = value ? 1 : 0;
        }

        /// <summary>An int argument.</summary>
        public JniArgumentValue(int value)
        {
            _value = value;
        }

        /// <summary>An object argument: its reference, none for null.</summary>
        public JniArgumentValue(IJavaPeerable value)
        {
            _value = value == null ? 0 : (long)value.PeerReference.Handle;
        }

        /// <summary>The argument as a reference.</summary>
        internal IntPtr Handle => new IntPtr(_value);
    }

    /// <summary>
    /// A managed object paired with a Java object.
    /// </summary>
    public interface IJavaPeerable
    {
        /// <summary>
        /// The reference of the Java object.
        /// </summary>
        JniObjectReference PeerReference { get; }

        /// <summary>
        /// The peer members of the object's class.
        /// </summary>
        JniPeerMembers JniPeerMembers { get; }
    }

    /// <summary>
    /// The Java side of the process as the stand-in phone plays it (there is no Java VM): the Java objects by handle,
    /// each holding its managed peer (weakly, as the VM does) or the text of a string, the static fields, and the
    /// tunnel states of the WireGuard backend by tunnel name.
    /// </summary>
    internal static class JniRuntime
    {
        private const string TunnelState = "com/wireguard/android/backend/Tunnel$State";
        private static readonly Dictionary<IntPtr, object> _objects = new Dictionary<IntPtr, object>();
        private static readonly Dictionary<string, IntPtr> _staticFields = new Dictionary<string, IntPtr>();
        private static readonly Dictionary<string, IntPtr> _tunnelStates = new Dictionary<string, IntPtr>();
        private static long _lastHandle;

        /// <summary>
        /// A new Java object holding the value (a weak reference to its peer, a text, or null until a peer is paired).
        /// </summary>
        internal static IntPtr NewObject(object value)
        {
            lock (_objects)
            {
                IntPtr handle = new IntPtr(++_lastHandle);
                _objects[handle] = value;
                return handle;
            }
        }

        /// <summary>
        /// What the Java object of a handle holds: its managed peer (null when none is alive) or its text.
        /// </summary>
        internal static object Value(IntPtr handle)
        {
            lock (_objects)
            {
                object value = _objects.TryGetValue(handle, out object held) ? held : throw new ArgumentException("no Java object has the handle " + handle);
                return value is WeakReference peer ? peer.Target : value;
            }
        }

        /// <summary>
        /// Pairs a managed peer with the Java object of a handle that has none.
        /// </summary>
        internal static void Bind(IntPtr handle, object peer)
        {
            lock (_objects)
            {
                if (Value(handle) == null)
                {
                    _objects[handle] = new WeakReference(peer);
                }
            }
        }

        /// <summary>
        /// The fixed Java object of a static field.
        /// </summary>
        internal static IntPtr StaticField(string type, string encodedMember)
        {
            lock (_staticFields)
            {
                if (!_staticFields.TryGetValue(type + "." + encodedMember, out IntPtr handle))
                {
                    _staticFields[type + "." + encodedMember] = handle = NewObject(null);
                }
                return handle;
            }
        }

        /// <summary>
        /// Runs a method of the WireGuard library: the backend's setState and getState keep the state of each tunnel by
        /// name; a builder's parse, set and add methods refuse a null or empty value and give back the builder; build
        /// gives a new object. Any other method needs the Java VM.
        /// </summary>
        internal static unsafe IntPtr Call(string type, string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
        {
            string method = encodedMember.Substring(0, encodedMember.IndexOf('.'));
            if (method == "setState" || method == "getState")
            {
                string tunnel = TunnelName(parameters[0].Handle);
                lock (_tunnelStates)
                {
                    IntPtr up = StaticField(TunnelState, "UP.L" + TunnelState + ";");
                    IntPtr down = StaticField(TunnelState, "DOWN.L" + TunnelState + ";");
                    IntPtr state = _tunnelStates.TryGetValue(tunnel, out IntPtr kept) ? kept : down;
                    if (method == "setState")
                    {
                        IntPtr requested = parameters[1].Handle;
                        bool toggle = requested == StaticField(TunnelState, "TOGGLE.L" + TunnelState + ";");
                        _tunnelStates[tunnel] = state = toggle ? (state == up ? down : up) : requested;
                    }
                    return state;
                }
            }
            if (method == "build")
            {
                return NewObject(null);
            }
            if (method.StartsWith("parse") || method.StartsWith("set") || method.StartsWith("add"))
            {
                IntPtr value = parameters[0].Handle;
                if (value == IntPtr.Zero || Value(value) as string == string.Empty)
                {
                    throw new Java.Lang.Exception($"{type}.{method}: a null or empty value");
                }
                return self.PeerReference.Handle;
            }
            throw NoVm(type + "." + encodedMember);
        }

        /// <summary>
        /// The name of a tunnel, as Java reads it: its managed peer's member registered as getName.
        /// </summary>
        private static string TunnelName(IntPtr handle)
        {
            object tunnel = Value(handle);
            PropertyInfo getName = tunnel.GetType().GetInterfaces().SelectMany(i => i.GetProperties())
                .First(p => p.GetMethod?.GetCustomAttribute<RegisterAttribute>()?.Name == "getName");
            return (string)getName.GetValue(tunnel);
        }

        /// <summary>
        /// The error of a call that needs the Java VM.
        /// </summary>
        internal static NotSupportedException NoVm(string what)
        {
            return new NotSupportedException("no Java VM on the stand-in phone: " + what);
        }
    }
}

namespace Android.Runtime
{
    /// <summary>
    /// Names the Java class, method or field a managed member binds, and the connector that registers overrides.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property
        | AttributeTargets.Field | AttributeTargets.Constructor, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        /// <summary>
        /// A Java name.
        /// </summary>
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        /// <summary>
        /// A Java method: name, JNI signature and connector.
        /// </summary>
        public RegisterAttribute(string name, string signature, string connector)
        {
            Name = name;
            Signature = signature;
            Connector = connector;
        }

        /// <summary>The Java name.</summary>
        public string Name { get; }

        /// <summary>The JNI signature.</summary>
        public string Signature { get; }

        /// <summary>The connector ("handler getter:type, assembly").</summary>
        public string Connector { get; }

        /// <summary>Whether no Java wrapper class is generated for the type.</summary>
        public bool DoNotGenerateAcw { get; set; }
    }

    /// <summary>
    /// Who releases a JNI reference handed to a wrapper.
    /// </summary>
    public enum JniHandleOwnership
    {
        /// <summary>The reference stays with the caller.</summary>
        DoNotTransfer = 0,

        /// <summary>The wrapper takes over a local reference.</summary>
        TransferLocalRef = 1,
    }

    /// <summary>
    /// A platform object with a JNI handle.
    /// </summary>
    public interface IJavaObject
    {
        /// <summary>
        /// The JNI handle; zero when no Java object stands behind.
        /// </summary>
        IntPtr Handle { get; }
    }

    /// <summary>
    /// The peer members of a bound class of this platform.
    /// </summary>
    public class XAPeerMembers : JniPeerMembers
    {
        /// <summary>
        /// The members of the Java class with that JNI name, bound by the managed type.
        /// </summary>
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType)
        {
        }
    }

    /// <summary>
    /// One argument of a JNI call made through JNIEnv.
    /// </summary>
    public readonly struct JValue
    {
        private readonly IntPtr _handle;

        /// <summary>An object argument: its handle, none for null.</summary>
        public JValue(IJavaObject value)
        {
            _handle = value == null ? IntPtr.Zero : value.Handle;
        }
    }

    /// <summary>
    /// The JNI functions; strings pass through as text, references need no release; the others need the Java VM.
    /// </summary>
    public static class JNIEnv
    {
        /// <summary>Calls an object method.</summary>
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod) => throw JniRuntime.NoVm(nameof(CallObjectMethod));

        /// <summary>Calls an object method with arguments.</summary>
        public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => throw JniRuntime.NoVm(nameof(CallObjectMethod));

        /// <summary>Calls a void method with arguments.</summary>
        public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => throw JniRuntime.NoVm(nameof(CallVoidMethod));

        /// <summary>Copies a Java array into a managed one.</summary>
        public static void CopyArray<T>(IntPtr src, T[] dest) => throw JniRuntime.NoVm(nameof(CopyArray));

        /// <summary>Releases a global reference (the stand-in keeps its Java objects).</summary>
        public static void DeleteGlobalRef(IntPtr jobject)
        {
        }

        /// <summary>Releases a local reference (the stand-in keeps its Java objects).</summary>
        public static void DeleteLocalRef(IntPtr jobject)
        {
        }

        /// <summary>A Java array as a managed array of the element type.</summary>
        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type) => throw JniRuntime.NoVm(nameof(GetArray));

        /// <summary>The class name of a Java object.</summary>
        public static string GetClassNameFromInstance(IntPtr jobject) => throw JniRuntime.NoVm(nameof(GetClassNameFromInstance));

        /// <summary>Looks up a method of a class.</summary>
        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) => throw JniRuntime.NoVm(nameof(GetMethodID) + " " + name);

        /// <summary>The class of a Java object.</summary>
        public static IntPtr GetObjectClass(IntPtr jobject) => throw JniRuntime.NoVm(nameof(GetObjectClass));

        /// <summary>A Java string as a managed string.</summary>
        public static string GetString(IntPtr value, JniHandleOwnership transfer) => value == IntPtr.Zero ? null : (string)JniRuntime.Value(value);

        /// <summary>Whether a Java object is an instance of a class.</summary>
        public static bool IsInstanceOf(IntPtr obj, IntPtr clazz) => throw JniRuntime.NoVm(nameof(IsInstanceOf));

        /// <summary>A Java array holding the elements.</summary>
        public static IntPtr NewArray<T>(T[] array) => throw JniRuntime.NoVm(nameof(NewArray));

        /// <summary>A global reference to a Java object.</summary>
        public static IntPtr NewGlobalRef(IntPtr jobject) => throw JniRuntime.NoVm(nameof(NewGlobalRef));

        /// <summary>A Java string holding the text.</summary>
        public static IntPtr NewString(string text) => text == null ? IntPtr.Zero : JniRuntime.NewObject(text);

        /// <summary>A new local reference to a platform object.</summary>
        public static IntPtr ToLocalJniHandle(IJavaObject value) => throw JniRuntime.NoVm(nameof(ToLocalJniHandle));
    }

    /// <summary>
    /// Wraps the managed methods that Java calls.
    /// </summary>
    public static class JNINativeWrapper
    {
        /// <summary>
        /// The delegate Java calls for a managed method (no wrapping needed without a Java VM to return to).
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg)
        {
            return dlg;
        }
    }

    /// <summary>
    /// A java.util.Set seen as a managed collection.
    /// </summary>
    public sealed class JavaSet<T>
    {
        private JavaSet()
        {
        }

        /// <summary>The Java set behind a handle.</summary>
        public static ICollection<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => throw JniRuntime.NoVm("java/util/Set");

        /// <summary>A Java set holding the items.</summary>
        public static IntPtr ToLocalJniHandle(ICollection<T> items) => throw JniRuntime.NoVm("java/util/Set");
    }

    /// <summary>
    /// A java.util.Collection seen as a managed collection.
    /// </summary>
    public sealed class JavaCollection<T>
    {
        private JavaCollection()
        {
        }

        /// <summary>The Java collection behind a handle.</summary>
        public static ICollection<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => throw JniRuntime.NoVm("java/util/Collection");

        /// <summary>A Java collection holding the items.</summary>
        public static IntPtr ToLocalJniHandle(IEnumerable<T> items) => throw JniRuntime.NoVm("java/util/Collection");
    }

    /// <summary>
    /// Java character sequences.
    /// </summary>
    public static class CharSequence
    {
        /// <summary>A local reference to the sequence.</summary>
        public static IntPtr ToLocalJniHandle(Java.Lang.ICharSequence value) => value == null ? IntPtr.Zero : value.Handle;
    }
}

namespace Java.Lang
{
    /// <summary>
    /// The JNI side of the platform base object: each one made here gets a new Java object behind it.
    /// </summary>
    public partial class Object : IJavaObject, IJavaPeerable
    {
        private static readonly JniPeerMembers _objectMembers = new XAPeerMembers("java/lang/Object", typeof(Object));
        private IntPtr _handle;

        /// <summary>
        /// A new object, with its Java object.
        /// </summary>
        public Object()
        {
            _handle = JniRuntime.NewObject(new WeakReference(this));
        }

        /// <summary>
        /// The wrapper of a Java object.
        /// </summary>
        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            SetHandle(handle, transfer);
        }

        /// <summary>
        /// The JNI handle; zero when no Java object stands behind.
        /// </summary>
        public IntPtr Handle => _handle;

        /// <summary>
        /// The reference of the Java object.
        /// </summary>
        public JniObjectReference PeerReference => new JniObjectReference(_handle);

        /// <summary>
        /// The peer members of the object's class.
        /// </summary>
        public virtual JniPeerMembers JniPeerMembers => _objectMembers;

        /// <summary>
        /// The Java class of the bound type (needs the Java VM).
        /// </summary>
        protected virtual IntPtr ThresholdClass => throw JniRuntime.NoVm("java/lang/Object");

        /// <summary>
        /// The bound type.
        /// </summary>
        protected virtual Type ThresholdType => typeof(Object);

        /// <summary>
        /// Pairs this wrapper with a Java object.
        /// </summary>
        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            if (value != IntPtr.Zero)
            {
                JniRuntime.Bind(value, this);
            }
            _handle = value;
        }

        /// <summary>
        /// The wrapper of a Java object: null for none, else its managed peer, made by the wrapping constructor when
        /// it has none.
        /// </summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            if (handle == IntPtr.Zero)
            {
                return null;
            }
            return JniRuntime.Value(handle) as T ?? (T)Activator.CreateInstance(typeof(T), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, new object[] { handle, transfer }, null);
        }

        /// <summary>
        /// The wrapper of a Java object a Java call hands over.
        /// </summary>
        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            return GetObject<T>(handle, transfer);
        }
    }

    /// <summary>
    /// The JNI side of a platform exception: a plain .NET exception has no Java object behind it.
    /// </summary>
    public partial class Exception : IJavaObject, IJavaPeerable
    {
        private static readonly JniPeerMembers _throwableMembers = new XAPeerMembers("java/lang/Throwable", typeof(Exception));
        private IntPtr _handle;

        /// <summary>
        /// The wrapper of a Java exception.
        /// </summary>
        public Exception(IntPtr handle, JniHandleOwnership transfer) : base(null)
        {
            SetHandle(handle, transfer);
        }

        /// <summary>
        /// The JNI handle; zero when no Java object stands behind.
        /// </summary>
        public IntPtr Handle => _handle;

        /// <summary>
        /// The reference of the Java exception.
        /// </summary>
        public JniObjectReference PeerReference => new JniObjectReference(_handle);

        /// <summary>
        /// The peer members of the exception's class.
        /// </summary>
        public virtual JniPeerMembers JniPeerMembers => _throwableMembers;

        /// <summary>
        /// The Java class of the bound type (needs the Java VM).
        /// </summary>
        protected virtual IntPtr ThresholdClass => throw JniRuntime.NoVm("java/lang/Throwable");

        /// <summary>
        /// The bound type.
        /// </summary>
        protected virtual Type ThresholdType => typeof(Exception);

        /// <summary>
        /// Pairs this wrapper with a Java exception; only none can be paired without the Java VM.
        /// </summary>
        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            if (value != IntPtr.Zero)
            {
                throw JniRuntime.NoVm(nameof(SetHandle));
            }
            _handle = value;
        }
    }

    /// <summary>
    /// A Java enum constant.
    /// </summary>
    public abstract class Enum : Object
    {
        /// <summary>
        /// The wrapper of a Java enum constant.
        /// </summary>
        protected Enum(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }

    /// <summary>
    /// A Java character sequence.
    /// </summary>
    public interface ICharSequence : IJavaObject
    {
    }

    /// <summary>
    /// A Java iterable.
    /// </summary>
    public interface IIterable : IJavaObject
    {
    }

    /// <summary>
    /// A Java string.
    /// </summary>
    public sealed class String : Object, ICharSequence
    {
        /// <summary>
        /// A Java string holding the text.
        /// </summary>
        public String(string text) : base(JNIEnv.NewString(text), JniHandleOwnership.TransferLocalRef)
        {
        }
    }

    /// <summary>
    /// A boxed Java int.
    /// </summary>
    public sealed class Integer : Object
    {
        private Integer()
        {
        }
    }
}

namespace Java.Util
{
    /// <summary>
    /// A java.util.Optional.
    /// </summary>
    public sealed class Optional : Java.Lang.Object
    {
        private Optional()
        {
        }
    }
}

namespace Java.Util.Regex
{
    /// <summary>
    /// A compiled Java regular expression.
    /// </summary>
    public sealed class Pattern : Java.Lang.Object
    {
        private Pattern()
        {
        }
    }
}

namespace Java.Net
{
    /// <summary>
    /// A Java internet address.
    /// </summary>
    public class InetAddress : Java.Lang.Object
    {
        private InetAddress()
        {
        }
    }
}
