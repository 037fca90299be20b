/*
 * Wraps a Java object that implements the WriteType annotation interface so .NET code can call
 * annotationType, equals, hashCode and toString on it. Each outgoing call looks up its JNI method
 * ID on first use against class_ref, which the constructor takes as a global reference to the
 * object's runtime class and Dispose releases. The static n_ methods run the other way. Given a
 * JNI handle, they find the .NET IWriteType peer, forward the call to it and convert the result
 * back to a JNI value. Each n_ method is reached through a delegate that its Get...Handler method
 * builds once and then caches.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Java.Lang.Annotation;

namespace NO.Obnodor.Android.Ble.Annotation
{
	/// <summary>
	/// DoNotGenerateAcw keeps the runtime from producing a Java-side wrapper for this type; it only
	/// wraps Java instances that already exist.
	/// </summary>
	[Register ("no/obnodor/android/ble/annotation/WriteType", DoNotGenerateAcw=true)]
	internal class IWriteTypeInvoker : Java.Lang.Object, IWriteType {
		/// <summary>
		/// Global reference to the wrapped object's own class, so method IDs resolve against the
		/// actual runtime class; this instance owns it and frees it in Dispose.
		/// </summary>
		IntPtr class_ref;

		static Delegate cb_annotationType;
#pragma warning disable 0169
		static Delegate GetAnnotationTypeHandler ()
		{
			// Built on the first request and reused for every later one.
			if (cb_annotationType == null)
				cb_annotationType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_AnnotationType);
			return cb_annotationType;
		}

		static IntPtr n_AnnotationType (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the caller's reference alone; ToLocalJniHandle turns the
			// returned Class into a local reference that Java receives.
			return JNIEnv.ToLocalJniHandle (Java.Lang.Object.GetObject<IWriteType> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).AnnotationType());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached JNI method ID; zero means it has not been looked up yet.
		/// </summary>
		IntPtr id_annotationType;
		public unsafe global::Java.Lang.Class AnnotationType ()
		{
			if (id_annotationType == IntPtr.Zero)
				id_annotationType = JNIEnv.GetMethodID (class_ref, "annotationType", "()Ljava/lang/Class;");
			// TransferLocalRef hands the local reference returned by the call to the new wrapper,
			// which then owns it.
			return Java.Lang.Object.GetObject<global::Java.Lang.Class> (JNIEnv.CallObjectMethod  (Handle, id_annotationType), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_equals_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetEquals_Ljava_lang_Object_Handler ()
		{
			if (cb_equals_Ljava_lang_Object_ == null)
				cb_equals_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_Equals_Ljava_lang_Object_);
			return cb_equals_Ljava_lang_Object_;
		}

		static bool n_Equals_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_obj)
		{
			global::NO.Obnodor.Android.Ble.Annotation.IWriteType __this = global::Java.Lang.Object.GetObject<global::NO.Obnodor.Android.Ble.Annotation.IWriteType> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object obj = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_obj, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.Equals (obj);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_equals_Ljava_lang_Object_;
		public unsafe bool Equals (global::Java.Lang.Object obj)
		{
			if (id_equals_Ljava_lang_Object_ == IntPtr.Zero)
				id_equals_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "equals", "(Ljava/lang/Object;)Z");
			// One JNI argument slot on the stack; a null obj is sent as a null reference
			// (IntPtr.Zero).
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (obj == null ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
			bool __ret =  JNIEnv.CallBooleanMethod (Handle, id_equals_Ljava_lang_Object_, __args);
			return __ret;
		}

		static Delegate cb_hashCode;
#pragma warning disable 0169
		static Delegate GetGetHashCodeHandler ()
		{
			if (cb_hashCode == null)
				cb_hashCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetHashCode);
			return cb_hashCode;
		}

		static int n_GetHashCode (IntPtr jnienv, IntPtr native__this)
		{
			global::NO.Obnodor.Android.Ble.Annotation.IWriteType __this = global::Java.Lang.Object.GetObject<global::NO.Obnodor.Android.Ble.Annotation.IWriteType> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.GetHashCode ();
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_hashCode;
		public unsafe int GetHashCode ()
		{
			// The result comes from the Java object's hashCode, not from the identity of the .NET
			// wrapper.
			if (id_hashCode == IntPtr.Zero)
				id_hashCode = JNIEnv.GetMethodID (class_ref, "hashCode", "()I");
			int __ret =  JNIEnv.CallIntMethod (Handle, id_hashCode);
			return __ret;
		}

		static Delegate cb_toString;
#pragma warning disable 0169
		static Delegate GetToStringHandler ()
		{
			if (cb_toString == null)
				cb_toString = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ToString);
			return cb_toString;
		}

		static IntPtr n_ToString (IntPtr jnienv, IntPtr native__this)
		{
			global::NO.Obnodor.Android.Ble.Annotation.IWriteType __this = global::Java.Lang.Object.GetObject<global::NO.Obnodor.Android.Ble.Annotation.IWriteType> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The .NET string is written into a new Java string, which becomes the return value.
			return JNIEnv.NewString (__this.ToString ());
		}
#pragma warning restore 0169

		IntPtr id_toString;
		public unsafe string ToString ()
		{
			if (id_toString == IntPtr.Zero)
				id_toString = JNIEnv.GetMethodID (class_ref, "toString", "()Ljava/lang/String;");
			// TransferLocalRef lets GetString take over the returned local reference while
			// converting it to a .NET string.
			return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_toString), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Handle of the Java class registered for WriteType, read from _members; Validate checks
		/// instances against it.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static NO.Obnodor.Android.Ble.Annotation.IWriteType GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<NO.Obnodor.Android.Ble.Annotation.IWriteType> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor stores the handle, so a handle of the wrong class
		/// throws InvalidCastException, naming both classes, before any wrapper exists.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
				            JNIEnv.GetClassNameFromInstance (handle), "no.obnodor.android.ble.annotation.WriteType"));
			return handle;
		}

		/// <summary>
		/// Frees the class reference before the base releases the object handle; zeroing it keeps a
		/// second Dispose from deleting it again.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IWriteTypeInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Takes a local reference to the object's class, promotes it to a global one that
			// outlives the current JNI frame, then drops the local one.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Ties the JNI class name to this managed type; java_class_ref, JniPeerMembers and
		/// ThresholdType all read from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("no/obnodor/android/ble/annotation/WriteType", typeof (IWriteTypeInvoker));
	}

}
