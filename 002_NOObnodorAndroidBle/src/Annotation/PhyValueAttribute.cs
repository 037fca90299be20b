/*
 * Marks .NET members that stand for the Java PhyValue annotation; it holds no data.
 */
namespace NO.Obnodor.Android.Ble.Annotation
{
	[global::Android.Runtime.Annotation ("no.obnodor.android.ble.annotation.PhyValue")]
	public class PhyValueAttribute : global::System.Attribute
	{
		public PhyValueAttribute ()
		{
		}
	}
}
