using System;
using System.ComponentModel;
using Android.Runtime;
using Java.Interop;

namespace NO.Obnodor.Android.Ble.Data
{
	// Metadata.xml XPath class reference: path="/api/package[@name='no.obnodor.android.ble.data']/class[@name='Data']"
	[global::Android.Runtime.Register ("no/obnodor/android/ble/data/Data", DoNotGenerateAcw=true)]
	public class Data : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("no/obnodor/android/ble/data/Data", typeof (Data));

		internal static IntPtr class_ref {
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

		protected Data (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
