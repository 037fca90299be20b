/*
 * Exposes the Java WaitForValueChangedRequest to managed code. Every method forwards to its Java
 * counterpart through the static _members table, keyed by the method name and JNI signature. The
 * Java type parameter of the AwaitValid overloads is bounded by ProfileReadResponse, but their
 * result arrives typed as Java.Lang.Object, so callers must convert it; the overloads that also
 * take a long timeout are marked obsolete. Filter, Merge, Trigger and With pass the argument's
 * handle, or null, and wrap the returned Java object as a WaitForValueChangedRequest, so
 * configuration calls can be written one after another before awaiting.
 */
using System;
using System.ComponentModel;

using Android.Runtime;
using Java.Interop;

namespace NO.Obnodor.Android.Ble {
	[global::Android.Runtime.RegisterAttribute ("no/obnodor/android/ble/WaitForValueChangedRequest", DoNotGenerateAcw=true)]
	public sealed class WaitForValueChangedRequest : global::NO.Obnodor.Android.Ble.TimeoutableValueRequest, global::NO.Obnodor.Android.Ble.IOperation {
		/// <summary>
		/// Handle of the Java class, read from _members. The new modifier hides the inherited
		/// member of the same name, so code using this type gets this class's handle.
		/// </summary>
		internal static new IntPtr class_ref {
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
			// The class is known from the static _members table, so no per-instance class
			// reference is kept.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when an existing Java reference is wrapped. The transfer argument tells the base
		/// constructor whether this wrapper takes ownership of that reference.
		/// </summary>
		internal WaitForValueChangedRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		[global::Android.Runtime.Register ("awaitValid", "(Lno/obnodor/android/ble/callback/profile/ProfileReadResponse;)Lno/obnodor/android/ble/callback/profile/ProfileReadResponse;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"E extends no.obnodor.android.ble.callback.profile.ProfileReadResponse"})]
		public unsafe global::Java.Lang.Object AwaitValid (global::Java.Lang.Object response)
		{
			// The key joins the Java method name and its JNI signature. It must match the Java
			// method exactly, or the method cannot be found.
			const string __id = "awaitValid.(Lno/obnodor/android/ble/callback/profile/ProfileReadResponse;)Lno/obnodor/android/ble/callback/profile/ProfileReadResponse;";
			// The response is turned into a new local reference, which the Class overloads do not
			// need. The finally block deletes it whether or not the call throws.
			var native_response = JNIEnv.ToLocalJniHandle (response);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_response);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				// TransferLocalRef gives the returned local reference to the new managed wrapper,
				// so it is not deleted here. The result still needs a conversion to the concrete
				// response type.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_response);
				// This keeps the managed response reachable until the Java call has returned, so
				// finalization cannot release its Java object during the call.
				global::System.GC.KeepAlive (response);
			}
		}

		[global::Android.Runtime.Register ("awaitValid", "(Lno/obnodor/android/ble/callback/profile/ProfileReadResponse;J)Lno/obnodor/android/ble/callback/profile/ProfileReadResponse;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"E extends no.obnodor.android.ble.callback.profile.ProfileReadResponse"})]
		[global::System.Obsolete ("deprecated")]
		public unsafe global::Java.Lang.Object AwaitValid (global::Java.Lang.Object response, long timeout)
		{
			const string __id = "awaitValid.(Lno/obnodor/android/ble/callback/profile/ProfileReadResponse;J)Lno/obnodor/android/ble/callback/profile/ProfileReadResponse;";
			var native_response = JNIEnv.ToLocalJniHandle (response);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_response);
				// The timeout is passed as a Java long, which is the J in the signature; apart
				// from this argument the overload works like the one above.
				__args [1] = new JniArgumentValue (timeout);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_response);
				global::System.GC.KeepAlive (response);
			}
		}

		[global::Android.Runtime.Register ("awaitValid", "(Ljava/lang/Class;)Lno/obnodor/android/ble/callback/profile/ProfileReadResponse;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"E extends no.obnodor.android.ble.callback.profile.ProfileReadResponse"})]
		public unsafe global::Java.Lang.Object AwaitValid (global::Java.Lang.Class responseClass)
		{
			const string __id = "awaitValid.(Ljava/lang/Class;)Lno/obnodor/android/ble/callback/profile/ProfileReadResponse;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null class is passed as a Java null. Otherwise the wrapper's existing handle
				// is passed directly, so no local reference has to be deleted afterwards.
				__args [0] = new JniArgumentValue ((responseClass == null) ? IntPtr.Zero : ((global::Java.Lang.Object) responseClass).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The handle is borrowed from responseClass, so the object must stay reachable
				// until the call ends.
				GC.KeepAlive (responseClass);
			}
		}

		[global::Android.Runtime.Register ("awaitValid", "(Ljava/lang/Class;J)Lno/obnodor/android/ble/callback/profile/ProfileReadResponse;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"E extends no.obnodor.android.ble.callback.profile.ProfileReadResponse"})]
		[global::System.Obsolete ("deprecated")]
		public unsafe global::Java.Lang.Object AwaitValid (global::Java.Lang.Class responseClass, long timeout)
		{
			const string __id = "awaitValid.(Ljava/lang/Class;J)Lno/obnodor/android/ble/callback/profile/ProfileReadResponse;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// This handles null in the same way as the single-argument Class overload.
				__args [0] = new JniArgumentValue ((responseClass == null) ? IntPtr.Zero : ((global::Java.Lang.Object) responseClass).Handle);
				__args [1] = new JniArgumentValue (timeout);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (responseClass);
			}
		}

		[global::Android.Runtime.Register ("filter", "(Lno/obnodor/android/ble/data/DataFilter;)Lno/obnodor/android/ble/WaitForValueChangedRequest;", "")]
		public unsafe global::NO.Obnodor.Android.Ble.WaitForValueChangedRequest Filter (global::NO.Obnodor.Android.Ble.Data.IDataFilter filter)
		{
			const string __id = "filter.(Lno/obnodor/android/ble/data/DataFilter;)Lno/obnodor/android/ble/WaitForValueChangedRequest;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null is forwarded as a Java null. A filter that is not a Java.Lang.Object makes
				// the cast throw InvalidCastException before any Java call.
				__args [0] = new JniArgumentValue ((filter == null) ? IntPtr.Zero : ((global::Java.Lang.Object) filter).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				// GetObject maps the returned Java reference to a managed
				// WaitForValueChangedRequest peer and takes ownership of the local reference.
				return global::Java.Lang.Object.GetObject<global::NO.Obnodor.Android.Ble.WaitForValueChangedRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (filter);
			}
		}

		[global::Android.Runtime.Register ("merge", "(Lno/obnodor/android/ble/data/DataMerger;)Lno/obnodor/android/ble/WaitForValueChangedRequest;", "")]
		public unsafe global::NO.Obnodor.Android.Ble.WaitForValueChangedRequest Merge (global::NO.Obnodor.Android.Ble.Data.IDataMerger merger)
		{
			const string __id = "merge.(Lno/obnodor/android/ble/data/DataMerger;)Lno/obnodor/android/ble/WaitForValueChangedRequest;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The merger's handle is borrowed, so KeepAlive in the finally block covers it.
				__args [0] = new JniArgumentValue ((merger == null) ? IntPtr.Zero : ((global::Java.Lang.Object) merger).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::NO.Obnodor.Android.Ble.WaitForValueChangedRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (merger);
			}
		}

		[global::Android.Runtime.Register ("merge", "(Lno/obnodor/android/ble/data/DataMerger;Lno/obnodor/android/ble/callback/ReadProgressCallback;)Lno/obnodor/android/ble/WaitForValueChangedRequest;", "")]
		public unsafe global::NO.Obnodor.Android.Ble.WaitForValueChangedRequest Merge (global::NO.Obnodor.Android.Ble.Data.IDataMerger merger, global::NO.Obnodor.Android.Ble.Callback.IReadProgressCallback callback)
		{
			const string __id = "merge.(Lno/obnodor/android/ble/data/DataMerger;Lno/obnodor/android/ble/callback/ReadProgressCallback;)Lno/obnodor/android/ble/WaitForValueChangedRequest;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The merger and the callback are each turned into a handle or a Java null on
				// their own, so either one may be null.
				__args [0] = new JniArgumentValue ((merger == null) ? IntPtr.Zero : ((global::Java.Lang.Object) merger).Handle);
				__args [1] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::NO.Obnodor.Android.Ble.WaitForValueChangedRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (merger);
				// Both arguments lend their handles to the call, so both must stay reachable until
				// it returns.
				GC.KeepAlive (callback);
			}
		}

		[global::Android.Runtime.Register ("trigger", "(Lno/obnodor/android/ble/Operation;)Lno/obnodor/android/ble/WaitForValueChangedRequest;", "")]
		public unsafe global::NO.Obnodor.Android.Ble.WaitForValueChangedRequest Trigger (global::NO.Obnodor.Android.Ble.IOperation trigger)
		{
			const string __id = "trigger.(Lno/obnodor/android/ble/Operation;)Lno/obnodor/android/ble/WaitForValueChangedRequest;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Any managed IOperation backed by a Java object can be passed. Only its handle
				// crosses to Java, and the finally block keeps the wrapper alive for that time.
				__args [0] = new JniArgumentValue ((trigger == null) ? IntPtr.Zero : ((global::Java.Lang.Object) trigger).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::NO.Obnodor.Android.Ble.WaitForValueChangedRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (trigger);
			}
		}

		[global::Android.Runtime.Register ("with", "(Lno/obnodor/android/ble/callback/DataReceivedCallback;)Lno/obnodor/android/ble/WaitForValueChangedRequest;", "")]
		public unsafe global::NO.Obnodor.Android.Ble.WaitForValueChangedRequest With (global::NO.Obnodor.Android.Ble.Callback.IDataReceivedCallback callback)
		{
			const string __id = "with.(Lno/obnodor/android/ble/callback/DataReceivedCallback;)Lno/obnodor/android/ble/WaitForValueChangedRequest;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Only a Java handle to the DataReceivedCallback is passed; a null callback is
				// sent as a Java null.
				__args [0] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::NO.Obnodor.Android.Ble.WaitForValueChangedRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Binds this type to its Java class by JNI name. The class handle and every instance
		/// method lookup above go through this table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("no/obnodor/android/ble/WaitForValueChangedRequest", typeof (WaitForValueChangedRequest));
	}
}
