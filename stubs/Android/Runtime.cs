// A stand-in for the Android.Runtime and Java.Interop parts of Mono.Android, written for this
// project. There is no Java VM here: JNI calls do nothing and give default values.
using System;

namespace Android.Runtime
{
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Constructor, AllowMultiple = false)]
	public sealed class RegisterAttribute : Attribute
	{
		// The names are for Android's build tools; nothing reads them here.
		public RegisterAttribute (string name) {}
		public RegisterAttribute (string name, string signature, string connector) {}
		public bool DoNotGenerateAcw { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class AnnotationAttribute : Attribute
	{
		public AnnotationAttribute (string javaName) {}
	}

	[AttributeUsage (AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	public sealed class GeneratedEnumAttribute : Attribute
	{
	}

	public enum JniHandleOwnership
	{
		DoNotTransfer = 0,
		TransferLocalRef = 1,
	}

	public interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}

	public struct JValue
	{
		readonly long value;
		public JValue (int value) { this.value = value; }
		public JValue (IntPtr value) { this.value = (long) value; }
	}

	public static class JNINativeWrapper
	{
		// With no VM to catch exceptions for, the delegate is handed back as it is.
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	public class XAPeerMembers : Java.Interop.JniPeerMembers
	{
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType) : base (jniPeerTypeName, managedPeerType) {}
	}

	public static unsafe class JNIEnv
	{
		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz) => false;
		public static string GetClassNameFromInstance (IntPtr jobject) => null;
		public static IntPtr GetObjectClass (IntPtr jobject) => IntPtr.Zero;
		public static IntPtr NewGlobalRef (IntPtr jobject) => IntPtr.Zero;
		public static void DeleteGlobalRef (IntPtr jobject) {}
		public static void DeleteLocalRef (IntPtr jobject) {}
		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => IntPtr.Zero;
		public static IntPtr ToLocalJniHandle (IJavaObject value) => IntPtr.Zero;
		public static IntPtr NewString (string text) => IntPtr.Zero;
		public static string GetString (IntPtr value, JniHandleOwnership transfer) => null;
		public static IntPtr NewArray<T> (T[] array) => IntPtr.Zero;
		public static Array GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type) => null;
		public static void CopyArray<T> (T[] src, IntPtr dest) {}
		public static void CopyArray<T> (IntPtr src, T[] dest) {}
		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) {}
		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => false;
		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod) => 0;
		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod) => IntPtr.Zero;
	}
}

namespace Java.Interop
{
	// Only the type is used (by the binding's interfaces).
	public interface IJavaPeerable
	{
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method)]
	public sealed class JavaTypeParametersAttribute : Attribute
	{
		public JavaTypeParametersAttribute (string[] typeParameters) {}
	}

	public struct JniObjectReference
	{
		public IntPtr Handle { get; }
	}

	public struct JniArgumentValue
	{
		readonly long value;
		public JniArgumentValue (int value) { this.value = value; }
		public JniArgumentValue (long value) { this.value = value; }
		public JniArgumentValue (IntPtr value) { this.value = (long) value; }
	}

	public sealed class JniType
	{
		// No class is loaded from a VM, so the reference stays null.
		public JniObjectReference PeerReference { get; }
	}

	public class JniPeerMembers
	{
		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			ManagedPeerType = managedPeerType;
			JniPeerType = new JniType ();
			InstanceMethods = new JniInstanceMethods ();
		}
		public Type ManagedPeerType { get; }
		public JniType JniPeerType { get; }
		public JniInstanceMethods InstanceMethods { get; }
	}

	public sealed unsafe class JniInstanceMethods
	{
		public void InvokeNonvirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) {}
		public JniObjectReference InvokeAbstractObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
	}

	public static class TypeManager
	{
		// No Java class is ever resolved here, so the package lookups are not kept.
		public static void RegisterPackages (string[] packages, Converter<string, Type>[] lookups) {}

		// Each mapping reads "java/class/Name:Managed.Type.Name"; gives the managed name or null.
		public static string LookupTypeMapping (string[] mappings, string javaType)
		{
			foreach (var mapping in mappings) {
				int colon = mapping.IndexOf (':');
				if (colon == javaType.Length && string.CompareOrdinal (mapping, 0, javaType, 0, colon) == 0)
					return mapping.Substring (colon + 1);
			}
			return null;
		}
	}
}
