namespace NO.Obnodor.Android.Ble.Data
{
	// Metadata.xml XPath class reference: path="/api/package[@name='no.obnodor.android.ble.data']/class[@name='Data']"
	[global::Android.Runtime.Register ("no/obnodor/android/ble/data/Data", DoNotGenerateAcw=true)]
	public class Data : global::Java.Lang.Object {
	}
}
