/*
 * Exposes a Java annotation type to C# as an interface with a registered invoker.
 */
namespace NO.Obnodor.Android.Ble.Annotation {
	[global::Android.Runtime.Register ("no/obnodor/android/ble/annotation/WriteType", "", "NO.Obnodor.Android.Ble.Annotation.IWriteTypeInvoker")]
	public interface IWriteType : global::Java.Lang.Annotation.IAnnotation {

	}
}
