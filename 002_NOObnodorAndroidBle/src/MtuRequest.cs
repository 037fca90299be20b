/*
 * Wraps a Java request class whose one bound method, With, attaches a callback and returns a
 * request object. The call goes through the class's static member table by an id of method name
 * and JNI signature, and the Java result is wrapped as an MtuRequest.
 */
using System;
using System.ComponentModel;
using Android.Runtime;
using Java.Interop;

namespace NO.Obnodor.Android.Ble
{
	// Metadata.xml XPath class reference: path="/api/package[@name='no.obnodor.android.ble']/class[@name='MtuRequest']"
	[global::Android.Runtime.Register ("no/obnodor/android/ble/MtuRequest", DoNotGenerateAcw=true)]
	public sealed class MtuRequest : global::NO.Obnodor.Android.Ble.SimpleValueRequest, global::NO.Obnodor.Android.Ble.IOperation {
		static readonly JniPeerMembers _members = new XAPeerMembers ("no/obnodor/android/ble/MtuRequest", typeof (MtuRequest));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Internal, so code outside this assembly gets instances only by wrapping Java references,
		/// for example the result of With.
		/// </summary>
		internal MtuRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='no.obnodor.android.ble']/class[@name='MtuRequest']/method[@name='with' and count(parameter)=1 and parameter[1][@type='no.obnodor.android.ble.callback.MtuCallback']"
		[Register ("with", "(Lno/obnodor/android/ble/callback/MtuCallback;)Lno/obnodor/android/ble/MtuRequest;", "")]
		public unsafe global::NO.Obnodor.Android.Ble.MtuRequest With (global::NO.Obnodor.Android.Ble.Callback.IMtuCallback callback)
		{
			const string __id = "with.(Lno/obnodor/android/ble/callback/MtuCallback;)Lno/obnodor/android/ble/MtuRequest;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null callback reaches Java as null; whether with accepts that is decided on
				// the Java side.
				__args [0] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				// Unlike the callback class's non-virtual calls, this uses dispatch for abstract
				// methods, so the Java object's own implementation of with runs.
				global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				// TransferLocalRef hands the local reference from the call to the wrapper, which
				// then owns and frees it; a null result gives a null MtuRequest.
				return global::Java.Lang.Object.GetObject<global::NO.Obnodor.Android.Ble.MtuRequest> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (callback);
			}
		}
	}
}
