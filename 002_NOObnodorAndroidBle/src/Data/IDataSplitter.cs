/*
 * Maps the Java DataSplitter interface to .NET; Chunk receives a byte array and two ints and
 * returns a byte array.
 */
namespace NO.Obnodor.Android.Ble.Data {
	[global::Android.Runtime.Register ("no/obnodor/android/ble/data/DataSplitter", "", "NO.Obnodor.Android.Ble.Data.IDataSplitterInvoker")]
	public interface IDataSplitter : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		[global::Android.Runtime.Register ("chunk", "([BII)[B", "GetChunk_arrayBIIHandler:NO.Obnodor.Android.Ble.Data.IDataSplitterInvoker, PrivoTo")]
		byte[] Chunk (byte[] p0, int p1, int p2);

	}
}
