namespace NO.Obnodor.Android.Ble.Data
{
	// Metadata.xml XPath class reference: path="/api/package[@name='no.obnodor.android.ble.data']/class[@name='DataStream']"
	[global::Android.Runtime.Register ("no/obnodor/android/ble/data/DataStream", DoNotGenerateAcw=true)]
	public class DataStream : global::Java.Lang.Object {
	}
}
