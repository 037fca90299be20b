/*
 * Marks .NET members that stand for the Java WriteType annotation; it holds no data.
 */
namespace NO.Obnodor.Android.Ble.Annotation
{
	[global::Android.Runtime.Annotation ("no.obnodor.android.ble.annotation.WriteType")]
	public class WriteTypeAttribute : global::System.Attribute
	{
		public WriteTypeAttribute ()
		{
		}
	}
}
