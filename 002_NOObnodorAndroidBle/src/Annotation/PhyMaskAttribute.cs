/*
 * Marks .NET members that stand for the Java PhyMask annotation; it holds no data.
 */
namespace NO.Obnodor.Android.Ble.Annotation
{
	[global::Android.Runtime.Annotation ("no.obnodor.android.ble.annotation.PhyMask")]
	public class PhyMaskAttribute : global::System.Attribute
	{
		public PhyMaskAttribute ()
		{
		}
	}
}
