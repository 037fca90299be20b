/*
 * Maps the Java DataFilter interface to .NET: Filter takes a byte array and returns a bool to the
 * Java caller.
 */
namespace NO.Obnodor.Android.Ble.Data {
	[global::Android.Runtime.Register ("no/obnodor/android/ble/data/DataFilter", "", "NO.Obnodor.Android.Ble.Data.IDataFilterInvoker")]
	public interface IDataFilter : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		[global::Android.Runtime.Register ("filter", "([B)Z", "GetFilter_arrayBHandler:NO.Obnodor.Android.Ble.Data.IDataFilterInvoker, PrivoTo")]
		bool Filter (byte[] p0);

	}
}
