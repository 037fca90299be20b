// A stand-in for the Android.App, Android.Content, Android.OS, Android.Net parts of Mono.Android and
// for AndroidX.Core.Content.FileProvider, written for this project. An Intent keeps what it is
// given; starting an activity writes the intent to the console, as there is no activity manager.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;

namespace Android.App
{
	public class Application : Context
	{
		public static Context Context { get; } = new Application ();
	}
}

namespace Android.Content
{
	public abstract class Context : Java.Lang.Object
	{
		public virtual void StartActivity (Intent intent)
		{
			Console.WriteLine ("StartActivity: " + intent);
		}
	}

	[Flags]
	public enum ActivityFlags
	{
		NewTask = 0x10000000,
	}

	public class Intent : Java.Lang.Object, IParcelable
	{
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionChooser = "android.intent.action.CHOOSER";
		public const string ExtraIntent = "android.intent.extra.INTENT";
		public const string ExtraStream = "android.intent.extra.STREAM";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";
		public const string ExtraText = "android.intent.extra.TEXT";
		public const string ExtraTitle = "android.intent.extra.TITLE";

		readonly Dictionary<string, object> extras = new Dictionary<string, object> ();

		public Intent (string action) { Action = action; }

		public string Action { get; }
		public string Type { get; private set; }
		public ActivityFlags Flags { get; private set; }

		public Intent SetType (string type)
		{
			Type = type;
			return this;
		}

		public Intent AddFlags (ActivityFlags flags)
		{
			Flags |= flags;
			return this;
		}

		public Intent PutExtra (string name, string value)
		{
			extras [name] = value;
			return this;
		}

		public Intent PutExtra (string name, IParcelable value)
		{
			extras [name] = value;
			return this;
		}

		// The chooser is an intent of its own that carries the target and the title as extras.
		public static Intent CreateChooser (Intent target, string title)
		{
			var chooser = new Intent (ActionChooser);
			chooser.PutExtra (ExtraIntent, target);
			if (title != null)
				chooser.PutExtra (ExtraTitle, title);
			return chooser;
		}

		public override string ToString ()
		{
			var parts = new List<string> ();
			if (Action != null)
				parts.Add ("act=" + Action);
			if (Type != null)
				parts.Add ("typ=" + Type);
			if (Flags != 0)
				parts.Add ("flg=0x" + ((int) Flags).ToString ("x"));
			if (extras.Count > 0)
				parts.Add ("extras={" + string.Join (", ", extras.Select (e => e.Key + "=" + e.Value)) + "}");
			return "Intent { " + string.Join (" ", parts) + " }";
		}
	}
}

namespace Android.OS
{
	public interface IParcelable : Android.Runtime.IJavaObject, Java.Interop.IJavaPeerable
	{
	}

	public enum BuildVersionCodes
	{
		P = 28,
		Tiramisu = 33,
	}

	public class Build : Java.Lang.Object
	{
		public class VERSION : Java.Lang.Object
		{
			// The Android version this stand-in reports for the device.
			public static BuildVersionCodes SdkInt { get; } = BuildVersionCodes.Tiramisu;
		}
	}
}

namespace Android.Net
{
	public class Uri : Java.Lang.Object, IParcelable
	{
		readonly string uriString;

		Uri (string uriString) { this.uriString = uriString; }

		public static Uri Parse (string uriString) => new Uri (uriString);

		public override string ToString () => uriString;
	}
}

namespace AndroidX.Core.Content
{
	public class FileProvider : Java.Lang.Object
	{
		// There is no manifest here to map folders to names, so a file is served under the
		// authority by its whole path: content://authority/path/to/file, each segment escaped.
		public static Android.Net.Uri GetUriForFile (Context context, string authority, Java.IO.File file)
		{
			var segments = file.CanonicalPath.Replace ('\\', '/').Split ('/', StringSplitOptions.RemoveEmptyEntries);
			return Android.Net.Uri.Parse ("content://" + authority + "/" + string.Join ("/", segments.Select (System.Uri.EscapeDataString)));
		}
	}
}

namespace Xamarin.Forms.Platform.Android
{
	// Share.cs imports this namespace, from which it uses nothing; a namespace needs a type to exist.
	internal static class NamespaceHolder
	{
	}
}
