/*
 * Maps the Java DataMerger interface to .NET; Merge receives a DataStream, a byte array and an
 * int, and returns a bool.
 */
namespace NO.Obnodor.Android.Ble.Data {
	[global::Android.Runtime.Register ("no/obnodor/android/ble/data/DataMerger", "", "NO.Obnodor.Android.Ble.Data.IDataMergerInvoker")]
	public interface IDataMerger : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		[global::Android.Runtime.Register ("merge", "(Lno/obnodor/android/ble/data/DataStream;[BI)Z", "GetMerge_Lno_obnodor_android_ble_data_DataStream_arrayBIHandler:NO.Obnodor.Android.Ble.Data.IDataMergerInvoker, PrivoTo")]
		bool Merge (global::NO.Obnodor.Android.Ble.Data.DataStream p0, byte[] p1, int p2);

	}
}
