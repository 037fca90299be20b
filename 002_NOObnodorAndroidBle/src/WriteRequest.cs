/*
 * Exposes the Java WriteRequest so managed code can set up a write before it runs. The Split
 * overloads forward to Java with no argument, a progress callback, a splitter, or both, and With
 * attaches a DataSentCallback. Each method looks up its Java counterpart in the static _members
 * table by name and JNI signature. It passes argument handles or null, keeps the managed arguments
 * reachable until the call returns, and wraps the returned Java object as a WriteRequest so that
 * calls can follow one another.
 */
using System;
using System.ComponentModel;

using Android.Runtime;
using Java.Interop;

namespace NO.Obnodor.Android.Ble {
	[global::Android.Runtime.RegisterAttribute ("no/obnodor/android/ble/WriteRequest", DoNotGenerateAcw=true)]
	public sealed class WriteRequest : global::NO.Obnodor.Android.Ble.SimpleValueRequest, global::NO.Obnodor.Android.Ble.IOperation {
		/// <summary>
		/// Class handle read from _members; new hides the inherited member so this type reports its
		/// own Java class.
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
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer decides whether the wrapper owns that
		/// reference.
		/// </summary>
		internal WriteRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register ("split", "()Lno/obnodor/android/ble/WriteRequest;", "")]
		public unsafe global::NO.Obnodor.Android.Ble.WriteRequest Split ()
		{
			const string __id = "split.()Lno/obnodor/android/ble/WriteRequest;";
			// There are no arguments, so a null argument pointer is passed. With nothing to keep
			// alive, no try/finally is needed.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// TransferLocalRef hands the returned local reference to the managed WriteRequest
			// peer.
			return global::Java.Lang.Object.GetObject<global::NO.Obnodor.Android.Ble.WriteRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[global::Android.Runtime.Register ("split", "(Lno/obnodor/android/ble/callback/WriteProgressCallback;)Lno/obnodor/android/ble/WriteRequest;", "")]
		public unsafe global::NO.Obnodor.Android.Ble.WriteRequest Split (global::NO.Obnodor.Android.Ble.Callback.IWriteProgressCallback callback)
		{
			const string __id = "split.(Lno/obnodor/android/ble/callback/WriteProgressCallback;)Lno/obnodor/android/ble/WriteRequest;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null progress callback is sent as a Java null. A non-null callback must be a
				// Java.Lang.Object, or the cast throws InvalidCastException.
				__args [0] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::NO.Obnodor.Android.Ble.WriteRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (callback);
			}
		}

		[global::Android.Runtime.Register ("split", "(Lno/obnodor/android/ble/data/DataSplitter;)Lno/obnodor/android/ble/WriteRequest;", "")]
		public unsafe global::NO.Obnodor.Android.Ble.WriteRequest Split (global::NO.Obnodor.Android.Ble.Data.IDataSplitter splitter)
		{
			const string __id = "split.(Lno/obnodor/android/ble/data/DataSplitter;)Lno/obnodor/android/ble/WriteRequest;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Works like the callback overload, but passes the splitter's handle or a Java
				// null.
				__args [0] = new JniArgumentValue ((splitter == null) ? IntPtr.Zero : ((global::Java.Lang.Object) splitter).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::NO.Obnodor.Android.Ble.WriteRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (splitter);
			}
		}

		[global::Android.Runtime.Register ("split", "(Lno/obnodor/android/ble/data/DataSplitter;Lno/obnodor/android/ble/callback/WriteProgressCallback;)Lno/obnodor/android/ble/WriteRequest;", "")]
		public unsafe global::NO.Obnodor.Android.Ble.WriteRequest Split (global::NO.Obnodor.Android.Ble.Data.IDataSplitter splitter, global::NO.Obnodor.Android.Ble.Callback.IWriteProgressCallback callback)
		{
			const string __id = "split.(Lno/obnodor/android/ble/data/DataSplitter;Lno/obnodor/android/ble/callback/WriteProgressCallback;)Lno/obnodor/android/ble/WriteRequest;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The splitter and the callback are converted on their own, so passing one without
				// the other sends a Java null in its place.
				__args [0] = new JniArgumentValue ((splitter == null) ? IntPtr.Zero : ((global::Java.Lang.Object) splitter).Handle);
				__args [1] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::NO.Obnodor.Android.Ble.WriteRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (splitter);
				// Both handles are borrowed for the call, so both managed objects are kept
				// reachable until it returns.
				GC.KeepAlive (callback);
			}
		}

		[global::Android.Runtime.Register ("with", "(Lno/obnodor/android/ble/callback/DataSentCallback;)Lno/obnodor/android/ble/WriteRequest;", "")]
		public unsafe global::NO.Obnodor.Android.Ble.WriteRequest With (global::NO.Obnodor.Android.Ble.Callback.IDataSentCallback callback)
		{
			const string __id = "with.(Lno/obnodor/android/ble/callback/DataSentCallback;)Lno/obnodor/android/ble/WriteRequest;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The DataSentCallback is passed by handle only; the Java side receives a null
				// when the callback is null.
				__args [0] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::NO.Obnodor.Android.Ble.WriteRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Maps this type to its Java class by JNI name. class_ref, ThresholdClass and every method
		/// lookup in this class depend on it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("no/obnodor/android/ble/WriteRequest", typeof (WriteRequest));
	}
}
