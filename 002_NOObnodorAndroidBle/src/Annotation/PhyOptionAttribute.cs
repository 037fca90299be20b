/*
 * Marks .NET members that stand for the Java PhyOption annotation; it holds no data.
 */
namespace NO.Obnodor.Android.Ble.Annotation
{
	[global::Android.Runtime.Annotation ("no.obnodor.android.ble.annotation.PhyOption")]
	public class PhyOptionAttribute : global::System.Attribute
	{
		public PhyOptionAttribute ()
		{
		}
	}
}
