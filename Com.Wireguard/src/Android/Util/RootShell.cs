/*
 * Gives managed code access to a Java root-shell class, its nested exception and that exception's
 * reason enum, all through JNI. Each managed call turns its arguments into JNI references and
 * invokes the Java method through the cached peer members. It then converts the result back and
 * frees the local references it made. For Run, Start and Stop there is also a reverse path. When
 * Java calls one of these virtual methods on an object backed by a managed subclass, an n_
 * callback wraps the raw handles and dispatches to the managed override. The exception exposes its
 * reason and format arguments the same way, and Reason reads each constant from a static Java
 * field.
 */
using System;
using System.Collections.Generic;

namespace Com.Wireguard.Android.Util;

[global::Android.Runtime.Register ("com/wireguard/android/util/RootShell", DoNotGenerateAcw=true)]
public class RootShell : global::Java.Lang.Object {
	/// <summary>
	/// Binds this managed type to its Java class name, and method IDs looked up through it are
	/// cached. Each signature string below must match the Java declaration exactly, or the lookup
	/// fails when the member is first used.
	/// </summary>
	static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/wireguard/android/util/RootShell", typeof (RootShell));

	/// <summary>
	/// These delegates are handed to the runtime when Java calls a managed override. Each one is
	/// created on first request by its matching Get…Handler method and reused afterwards.
	/// </summary>
	static Delegate cb_run_Ljava_util_Collection_Ljava_lang_String_;
	static Delegate cb_start;
	static Delegate cb_stop;

	/// <summary>
	/// Raw JNI handle of the Java class, resolved through the peer members.
	/// </summary>
	internal static IntPtr class_ref {
		get { return _members.JniPeerType.PeerReference.Handle; }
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
	protected override Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Wraps an existing Java object. The transfer value decides whether this wrapper takes over
	/// the given reference or leaves it alone.
	/// </summary>
	protected RootShell (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	/// <summary>
	/// Creates a new Java instance around the given context. A null context reaches Java as a null
	/// reference.
	/// </summary>
	[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;)V", "")]
	public unsafe RootShell (global::Android.Content.Context context) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
	{
		const string __id = "(Landroid/content/Context;)V";

		// If Java created this object first and is now activating its managed peer, a handle is
		// already set. In that case no second Java instance is made.
		if (Handle != IntPtr.Zero)
			return;

		try {
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (context == null ? IntPtr.Zero : context.Handle);
			// Allocation and construction are split into three steps. StartCreateInstance creates
			// the object for the runtime type, which may be a managed subclass. SetHandle then
			// takes ownership of its local reference, and FinishCreateInstance runs the Java
			// constructor with the same arguments.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
			SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		} finally {
			// Only the context's raw handle was passed, so the context is kept alive until the JNI
			// call has returned.
			GC.KeepAlive (context);
		}
	}

	static Delegate GetRun_Ljava_util_Collection_Ljava_lang_String_Handler ()
	{
		// The delegate is created lazily without a lock. Two racing threads can at worst each
		// build an equivalent delegate, and the last one stored is kept.
		if (cb_run_Ljava_util_Collection_Ljava_lang_String_ == null)
			cb_run_Ljava_util_Collection_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_I (n_Run_Ljava_util_Collection_Ljava_lang_String_));
		return cb_run_Ljava_util_Collection_Ljava_lang_String_;
	}

	/// <summary>
	/// Entry point for Java calls to run on a managed subclass. The references arrive borrowed,
	/// hence DoNotTransfer. The output collection is wrapped rather than copied, so strings the
	/// override adds stay in the Java collection the caller passed.
	/// </summary>
	static int n_Run_Ljava_util_Collection_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_output, IntPtr native_command)
	{
		var __this = global::Java.Lang.Object.GetObject<RootShell> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
		var output = global::Android.Runtime.JavaCollection<string>.FromJniHandle (native_output, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
		var command = global::Android.Runtime.JNIEnv.GetString (native_command, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
		return __this.Run (output, command);
	}

	[global::Android.Runtime.Register ("run", "(Ljava/util/Collection;Ljava/lang/String;)I", "GetRun_Ljava_util_Collection_Ljava_lang_String_Handler")]
	public virtual unsafe int Run (ICollection<string> output, string command)
	{
		const string __id = "run.(Ljava/util/Collection;Ljava/lang/String;)I";
		// Both arguments become local references, and the finally block deletes them whether or
		// not the Java call throws.
		IntPtr native_output = global::Android.Runtime.JavaCollection<string>.ToLocalJniHandle (output);
		IntPtr native_command = global::Android.Runtime.JNIEnv.NewString (command);
		try {
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue (native_output);
			__args [1] = new global::Java.Interop.JniArgumentValue (native_command);
			// Dispatch is virtual, so a Java subclass's run implementation is reached as well.
			return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
		} finally {
			// Deleting the references here keeps them from piling up in the current JNI frame. The
			// output collection is kept alive because the handle passed to Java came from it.
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_output);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_command);
			GC.KeepAlive (output);
		}
	}

	static Delegate GetStartHandler ()
	{
		if (cb_start == null)
			cb_start = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_Start));
		return cb_start;
	}

	/// <summary>
	/// Bridges a Java call to start into the managed override. The method takes no arguments, so
	/// only the instance handle is unwrapped.
	/// </summary>
	static void n_Start (IntPtr jnienv, IntPtr native__this)
	{
		var __this = global::Java.Lang.Object.GetObject<RootShell> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
		__this.Start ();
	}

	[global::Android.Runtime.Register ("start", "()V", "GetStartHandler")]
	public virtual unsafe void Start ()
	{
		const string __id = "start.()V";
		// A Java exception thrown by start surfaces here as a managed exception.
		_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
	}

	static Delegate GetStopHandler ()
	{
		if (cb_stop == null)
			cb_stop = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_Stop));
		return cb_stop;
	}

	static void n_Stop (IntPtr jnienv, IntPtr native__this)
	{
		var __this = global::Java.Lang.Object.GetObject<RootShell> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
		__this.Stop ();
	}

	[global::Android.Runtime.Register ("stop", "()V", "GetStopHandler")]
	public virtual unsafe void Stop ()
	{
		const string __id = "stop.()V";
		_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
	}

	/// <summary>
	/// Its managed peer derives from Java.Lang.Exception, so a RootShellException thrown on the
	/// Java side can be caught by its managed type.
	/// </summary>
	[global::Android.Runtime.Register ("com/wireguard/android/util/RootShell$RootShellException", DoNotGenerateAcw=true)]
	public class RootShellException : global::Java.Lang.Exception {
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/wireguard/android/util/RootShell$RootShellException", typeof (RootShellException));

		/// <summary>
		/// Callbacks for Java calls to isIORelated, getFormat and getReason on a managed subclass,
		/// each built lazily like the outer class's callbacks.
		/// </summary>
		static Delegate cb_isIORelated;
		static Delegate cb_getFormat;
		static Delegate cb_getReason;

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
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
		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected RootShellException (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Builds the Java exception from a reason and format arguments. The params array is first
		/// copied into a new Java Object array, which is passed as the second constructor argument.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Lcom/wireguard/android/util/RootShell$RootShellException$Reason;[Ljava/lang/Object;)V", "")]
		public unsafe RootShellException (Reason reason, params global::Java.Lang.Object[] format) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Lcom/wireguard/android/util/RootShell$RootShellException$Reason;[Ljava/lang/Object;)V";

			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_format = global::Android.Runtime.JNIEnv.NewArray<global::Java.Lang.Object> (format);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (reason == null ? IntPtr.Zero : reason.Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_format);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// After the call, the Java array is copied back into format, so changes Java made
				// to its elements become visible to the caller. The copy and the delete happen
				// only when format is not null.
				if (format != null) {
					global::Android.Runtime.JNIEnv.CopyArray<global::Java.Lang.Object> (native_format, format);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_format);
				}
				// Both arguments are kept alive until the constructor returns, because only their
				// handles crossed into Java.
				GC.KeepAlive (reason);
				GC.KeepAlive (format);
			}
		}

		static Delegate GetIsIORelatedHandler ()
		{
			if (cb_isIORelated == null)
				cb_isIORelated = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsIORelated));
			return cb_isIORelated;
		}

		static bool n_IsIORelated (IntPtr jnienv, IntPtr native__this)
		{
			// Unwraps the Java instance without taking ownership and returns the managed
			// override's answer as a JNI boolean.
			var __this = global::Java.Lang.Object.GetObject<RootShellException> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return __this.IsIORelated;
		}

		/// <summary>
		/// Calls Java's isIORelated on every read, since the managed side caches nothing.
		/// </summary>
		public virtual unsafe bool IsIORelated {
			[global::Android.Runtime.Register ("isIORelated", "()Z", "GetIsIORelatedHandler")]
			get {
				const string __id = "isIORelated.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		static Delegate GetGetFormatHandler ()
		{
			if (cb_getFormat == null)
				cb_getFormat = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetFormat));
			return cb_getFormat;
		}

		static IntPtr n_GetFormat (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<RootShellException> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Builds a new Java array from the override's managed array. That local reference
			// becomes the return value that JNI hands back to the Java caller.
			return global::Android.Runtime.JNIEnv.NewArray<global::Java.Lang.Object> (__this.GetFormat ());
		}

		[global::Android.Runtime.Register ("getFormat", "()[Ljava/lang/Object;", "GetGetFormatHandler")]
		public virtual unsafe global::Java.Lang.Object[] GetFormat ()
		{
			const string __id = "getFormat.()[Ljava/lang/Object;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// With TransferLocalRef, GetArray copies the elements into a managed array and then
			// releases the returned reference, so each call yields a new array.
			return (global::Java.Lang.Object[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef, typeof (global::Java.Lang.Object));
		}

		static Delegate GetGetReasonHandler ()
		{
			if (cb_getReason == null)
				cb_getReason = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetReason));
			return cb_getReason;
		}

		static IntPtr n_GetReason (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<RootShellException> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Converts the override's managed Reason back into a local reference for Java to
			// receive.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetReason ());
		}

		[global::Android.Runtime.Register ("getReason", "()Lcom/wireguard/android/util/RootShell$RootShellException$Reason;", "GetGetReasonHandler")]
		public virtual unsafe Reason GetReason ()
		{
			const string __id = "getReason.()Lcom/wireguard/android/util/RootShell$RootShellException$Reason;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Takes ownership of the returned local reference while looking up or creating the
			// managed Reason peer for it.
			return global::Java.Lang.Object.GetObject<Reason> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}

		[global::Android.Runtime.Register ("com/wireguard/android/util/RootShell$RootShellException$Reason", DoNotGenerateAcw=true)]
		public sealed class Reason : global::Java.Lang.Enum {
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/wireguard/android/util/RootShell$RootShellException$Reason", typeof (Reason));

			[global::Android.Runtime.Register ("CREATE_BIN_DIR_ERROR")]
			public static Reason CreateBinDirError {
				get { return GetField ("CREATE_BIN_DIR_ERROR.Lcom/wireguard/android/util/RootShell$RootShellException$Reason;"); }
			}

			[global::Android.Runtime.Register ("CREATE_TEMP_DIR_ERROR")]
			public static Reason CreateTempDirError {
				get { return GetField ("CREATE_TEMP_DIR_ERROR.Lcom/wireguard/android/util/RootShell$RootShellException$Reason;"); }
			}

			[global::Android.Runtime.Register ("NO_ROOT_ACCESS")]
			public static Reason NoRootAccess {
				get { return GetField ("NO_ROOT_ACCESS.Lcom/wireguard/android/util/RootShell$RootShellException$Reason;"); }
			}

			[global::Android.Runtime.Register ("SHELL_EXIT_STATUS_READ_ERROR")]
			public static Reason ShellExitStatusReadError {
				get { return GetField ("SHELL_EXIT_STATUS_READ_ERROR.Lcom/wireguard/android/util/RootShell$RootShellException$Reason;"); }
			}

			[global::Android.Runtime.Register ("SHELL_MARKER_COUNT_ERROR")]
			public static Reason ShellMarkerCountError {
				get { return GetField ("SHELL_MARKER_COUNT_ERROR.Lcom/wireguard/android/util/RootShell$RootShellException$Reason;"); }
			}

			[global::Android.Runtime.Register ("SHELL_START_ERROR")]
			public static Reason ShellStartError {
				get { return GetField ("SHELL_START_ERROR.Lcom/wireguard/android/util/RootShell$RootShellException$Reason;"); }
			}

			/// <summary>
			/// Shared by every constant property. Each access performs a JNI static field read and
			/// wraps the returned local reference, taking ownership of it.
			/// </summary>
			static Reason GetField (string __id)
			{
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Reason> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}

			internal static IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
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
			protected override Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing enum constant. Callers obtain instances only through the static
			/// properties, ValueOf and Values.
			/// </summary>
			internal Reason (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Looks up a constant by its exact Java name. For example, "NO_ROOT_ACCESS" yields the
			/// same constant as NoRootAccess. A name that matches no constant makes Java's valueOf
			/// throw.
			/// </summary>
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/wireguard/android/util/RootShell$RootShellException$Reason;", "")]
			public static unsafe Reason ValueOf (string name)
			{
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/wireguard/android/util/RootShell$RootShellException$Reason;";
				IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<Reason> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					// The name string is freed even when valueOf throws.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
				}
			}

			[global::Android.Runtime.Register ("values", "()[Lcom/wireguard/android/util/RootShell$RootShellException$Reason;", "")]
			public static unsafe Reason[] Values ()
			{
				const string __id = "values.()[Lcom/wireguard/android/util/RootShell$RootShellException$Reason;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Returns every constant in Java declaration order, as a new managed array on each
				// call.
				return (Reason[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef, typeof (Reason));
			}
		}
	}
}
