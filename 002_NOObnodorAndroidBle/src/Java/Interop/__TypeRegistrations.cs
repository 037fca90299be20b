/*
 * Registers a resolver with TypeManager for the Java package no/obnodor/android/ble/error so its
 * class names map to .NET types. The mapping table is built on the first lookup. Lookup returns
 * null when a class has no entry or when Type.GetType cannot find the named type.
 */
using System;

namespace Java.Interop {
	internal class __TypeRegistrations {
		static string[] package_no_obnodor_android_ble_error_mappings;

		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (new string [] {
				"no/obnodor/android/ble/error",
			}, new Converter<string, Type> [] {
				lookup_no_obnodor_android_ble_error_package,
			});
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			string managedName = TypeManager.LookupTypeMapping (mappings, javaType);
			if (managedName == null) {
				return null;
			}
			return Type.GetType (managedName);
		}

		static Type lookup_no_obnodor_android_ble_error_package (string klass)
		{
			if (package_no_obnodor_android_ble_error_mappings == null) {
				package_no_obnodor_android_ble_error_mappings = new string [] {
					"no/obnodor/android/ble/error/GattError:NO.Obnodor.Android.Ble.Error.GattErrors",
				};
			}
			return Lookup (package_no_obnodor_android_ble_error_mappings, klass);
		}
	}
}
