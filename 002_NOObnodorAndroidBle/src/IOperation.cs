/*
 * Exposes a Java interface to C#; Java objects are wrapped through the registered invoker type.
 */
namespace NO.Obnodor.Android.Ble {
	[global::Android.Runtime.Register ("no/obnodor/android/ble/Operation", "", "NO.Obnodor.Android.Ble.IOperationInvoker")]
	public interface IOperation : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

	}
}
