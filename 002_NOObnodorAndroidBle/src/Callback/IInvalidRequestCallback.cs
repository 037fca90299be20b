/*
 * Maps the Java InvalidRequestCallback interface to .NET; its one method takes no arguments, so no
 * device is passed.
 */
namespace NO.Obnodor.Android.Ble.Callback {
	[global::Android.Runtime.Register ("no/obnodor/android/ble/callback/InvalidRequestCallback", "", "NO.Obnodor.Android.Ble.Callback.IInvalidRequestCallbackInvoker")]
	public interface IInvalidRequestCallback : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		[global::Android.Runtime.Register ("onInvalidRequest", "()V", "GetOnInvalidRequestHandler:NO.Obnodor.Android.Ble.Callback.IInvalidRequestCallbackInvoker, PrivoTo")]
		void OnInvalidRequest ();

	}
}
