/*
 * Wraps a Java object that implements the Java ILogger interface so that managed code can call its
 * two log overloads. It also supplies the static handlers that let Java call into a managed
 * ILogger. The constructor checks the handle and holds the object's Java class with a global
 * reference, which Dispose releases. Each Log call looks up its JNI method ID on that class the
 * first time and caches it. For calls from Java, a handler getter builds its delegate once and
 * stores it statically, and that delegate finds the managed peer and forwards the arguments.
 */
using System;
using Android.Runtime;

namespace NO.Obnodor.Android.Ble.Utils {
	// Metadata.xml XPath interface reference: path="/api/package[@name='no.obnodor.android.ble.utils']/interface[@name='ILogger']"
	[global::Android.Runtime.Register ("no/obnodor/android/ble/utils/ILogger", DoNotGenerateAcw=true)]
	internal class ILoggerInvoker : global::Java.Lang.Object, global::NO.Obnodor.Android.Ble.Utils.ILogger {
		/// <summary>
		/// Global reference to the runtime class of the wrapped object. It is created in the
		/// constructor, used for the method ID lookups and deleted in Dispose.
		/// </summary>
		IntPtr class_ref;
		static Delegate cb_log_IIarrayLjava_lang_Object_;
		/// <summary>
		/// Per-instance cache of the method ID for log(int, int, Object[]); it stays zero until the
		/// first call.
		/// </summary>
		IntPtr id_log_IIarrayLjava_lang_Object_;
		static Delegate cb_log_ILjava_lang_String_;
		IntPtr id_log_ILjava_lang_String_;
		static IntPtr java_class_ref {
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
		protected override global::System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static new global::NO.Obnodor.Android.Ble.Utils.ILogger GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::NO.Obnodor.Android.Ble.Utils.ILogger> (handle, transfer);
		}

		/// <summary>
		/// This runs inside the base initializer, before any wrapper state exists. A handle whose
		/// object is not an instance of the Java ILogger throws InvalidCastException here.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "no.obnodor.android.ble.utils.ILogger"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// class_ref is set to zero after it is deleted, so a second Dispose does not delete
			// the same global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ILoggerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass gives a local reference that is valid only in the current native
			// frame. It is promoted to a global reference for later calls and then the local one
			// is freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate GetLog_IIarrayLjava_lang_Object_Handler ()
		{
			if (cb_log_IIarrayLjava_lang_Object_ == null)
				cb_log_IIarrayLjava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIL_V) n_Log_IIarrayLjava_lang_Object_);
			return cb_log_IIarrayLjava_lang_Object_;
		}

		/// <summary>
		/// Called when Java invokes log on a managed implementation. The Java array is copied into
		/// a managed array and the call is forwarded. The array is then copied back, so element
		/// changes made by the managed method reach the Java caller.
		/// </summary>
		static void n_Log_IIarrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, int p0, int p1, IntPtr native_p2)
		{
			global::NO.Obnodor.Android.Ble.Utils.ILogger __this = global::Java.Lang.Object.GetObject<global::NO.Obnodor.Android.Ble.Utils.ILogger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object[] p2 = (global::Java.Lang.Object[]) JNIEnv.GetArray (native_p2, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Lang.Object));
			__this.Log (p0, p1, p2);
			if (p2 != null)
				JNIEnv.CopyArray (p2, native_p2);
		}

		public unsafe void Log (int p0, int p1, params global::Java.Lang.Object[] p2)
		{
			if (id_log_IIarrayLjava_lang_Object_ == IntPtr.Zero)
				id_log_IIarrayLjava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "log", "(II[Ljava/lang/Object;)V");
			// The managed params array is copied into a new Java array. When p2 is not null, the
			// contents are copied back into p2 after the call and the local reference is freed.
			IntPtr native_p2 = JNIEnv.NewArray (p2);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (native_p2);
			JNIEnv.CallVoidMethod (Handle, id_log_IIarrayLjava_lang_Object_, __args);
			if (p2 != null) {
				JNIEnv.CopyArray (native_p2, p2);
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		static Delegate GetLog_ILjava_lang_String_Handler ()
		{
			if (cb_log_ILjava_lang_String_ == null)
				cb_log_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_V) n_Log_ILjava_lang_String_);
			return cb_log_ILjava_lang_String_;
		}

		static void n_Log_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::NO.Obnodor.Android.Ble.Utils.ILogger __this = global::Java.Lang.Object.GetObject<global::NO.Obnodor.Android.Ble.Utils.ILogger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Log (p0, p1);
		}

		public unsafe void Log (int p0, string p1)
		{
			if (id_log_ILjava_lang_String_ == IntPtr.Zero)
				id_log_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "log", "(ILjava/lang/String;)V");
			// This Java string is a local reference made for this call only, and it is deleted as
			// soon as the call returns.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			JNIEnv.CallVoidMethod (Handle, id_log_ILjava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p1);
		}

		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("no/obnodor/android/ble/utils/ILogger", typeof (ILoggerInvoker));
	}
}
