/*
 * Wraps a Java request class that carries PHY mask and option constants plus one bound method,
 * With, which attaches a callback and returns a request object. The three masks are separate bits,
 * 1, 2 and 4, that can be OR-ed together, so PhyLe1mMask | PhyLeCodedMask is 5. The options are
 * plain values 0, 1 and 2 rather than bits. Being const, these values are copied into calling code
 * when it is built, so a change here needs callers rebuilt. With calls the Java method through the
 * class's member table and wraps the returned reference as a PhyRequest.
 */
using System;
using System.ComponentModel;
using Android.Runtime;
using Java.Interop;

namespace NO.Obnodor.Android.Ble
{
	// Metadata.xml XPath class reference: path="/api/package[@name='no.obnodor.android.ble']/class[@name='PhyRequest']"
	[global::Android.Runtime.Register ("no/obnodor/android/ble/PhyRequest", DoNotGenerateAcw=true)]
	public sealed class PhyRequest : global::NO.Obnodor.Android.Ble.SimpleValueRequest, global::NO.Obnodor.Android.Ble.IOperation {
		// Metadata.xml XPath field reference: path="/api/package[@name='no.obnodor.android.ble']/class[@name='PhyRequest']/field[@name='PHY_LE_1M_MASK']"
		[Register ("PHY_LE_1M_MASK")]
		public const int PhyLe1mMask = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='no.obnodor.android.ble']/class[@name='PhyRequest']/field[@name='PHY_LE_2M_MASK']"
		[Register ("PHY_LE_2M_MASK")]
		public const int PhyLe2mMask = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='no.obnodor.android.ble']/class[@name='PhyRequest']/field[@name='PHY_LE_CODED_MASK']"
		[Register ("PHY_LE_CODED_MASK")]
		public const int PhyLeCodedMask = (int) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='no.obnodor.android.ble']/class[@name='PhyRequest']/field[@name='PHY_OPTION_NO_PREFERRED']"
		[Register ("PHY_OPTION_NO_PREFERRED")]
		public const int PhyOptionNoPreferred = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='no.obnodor.android.ble']/class[@name='PhyRequest']/field[@name='PHY_OPTION_S2']"
		[Register ("PHY_OPTION_S2")]
		public const int PhyOptionS2 = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='no.obnodor.android.ble']/class[@name='PhyRequest']/field[@name='PHY_OPTION_S8']"
		[Register ("PHY_OPTION_S8")]
		public const int PhyOptionS8 = (int) 2;
		/// <summary>
		/// Ties this sealed type to its own Java class path; the With call below finds its method
		/// through this table by the __id string.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("no/obnodor/android/ble/PhyRequest", typeof (PhyRequest));

		/// <summary>
		/// Hides the base class_ref with the handle of this class's Java reference rather than the
		/// one of SimpleValueRequest.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns this class's table, so lookups go to the PhyRequest Java class rather than the
		/// base request class.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// Both threshold members come from the same table, so they name this class and its managed
		/// type together.
		/// </summary>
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
		/// Internal, so code outside this assembly gets PhyRequest instances only by wrapping Java
		/// references, for example the result of With.
		/// </summary>
		internal PhyRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='no.obnodor.android.ble']/class[@name='PhyRequest']/method[@name='with' and count(parameter)=1 and parameter[1][@type='no.obnodor.android.ble.callback.PhyCallback']"
		[Register ("with", "(Lno/obnodor/android/ble/callback/PhyCallback;)Lno/obnodor/android/ble/PhyRequest;", "")]
		public unsafe global::NO.Obnodor.Android.Ble.PhyRequest With (global::NO.Obnodor.Android.Ble.Callback.IPhyCallback callback)
		{
			const string __id = "with.(Lno/obnodor/android/ble/callback/PhyCallback;)Lno/obnodor/android/ble/PhyRequest;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null callback is sent as a zero handle and reaches Java as null rather than
				// failing on the managed side.
				__args [0] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				// Calls the Java method with virtual dispatch through the abstract-method path, so
				// the Java object's own implementation of with runs.
				global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				// TransferLocalRef gives the wrapper ownership of the returned local reference; a
				// zero handle gives a null PhyRequest.
				return global::Java.Lang.Object.GetObject<global::NO.Obnodor.Android.Ble.PhyRequest> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the callback wrapper reachable until the Java call has returned, so its
				// handle stays valid while Java still uses it.
				GC.KeepAlive (callback);
			}
		}
	}
}
