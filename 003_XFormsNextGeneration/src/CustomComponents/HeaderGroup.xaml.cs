/*
 * Defines a reusable header view with five bindable properties: three text lines, a colour for the
 * third line and an image resource id, settable from XAML or data bindings. Each CLR property only
 * forwards to GetValue and SetValue on its static BindableProperty, so values, change
 * notifications and bindings live in the bindable-property store rather than in fields.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XFormsNextGeneration.CustomComponents
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class HeaderGroup : ContentView
	{
		/// <summary>
		/// Registered under the name "TextLine1"; this string must match the CLR property name for
		/// XAML bindings to resolve it. While unset, it reads as null.
		/// </summary>
		public static readonly BindableProperty TextLine1Property = BindableProperty.Create(
			propertyName: "TextLine1",
			returnType: typeof(string),
			declaringType: typeof(HeaderGroup),
			defaultValue: default(string));

		public string TextLine1
		{
			get { return (string)GetValue(TextLine1Property); }
			set { SetValue(TextLine1Property, value); }
		}

		public static readonly BindableProperty TextLine2Property = BindableProperty.Create(
			propertyName: "TextLine2",
			returnType: typeof(string),
			declaringType: typeof(HeaderGroup),
			defaultValue: default(string));

		public string TextLine2
		{
			get { return (string)GetValue(TextLine2Property); }
			set { SetValue(TextLine2Property, value); }
		}

		public static readonly BindableProperty TextLine3Property = BindableProperty.Create(
			propertyName: "TextLine3",
			returnType: typeof(string),
			declaringType: typeof(HeaderGroup),
			defaultValue: default(string));

		public string TextLine3
		{
			get { return (string)GetValue(TextLine3Property); }
			set { SetValue(TextLine3Property, value); }
		}

		public static readonly BindableProperty TextLine3ColorProperty = BindableProperty.Create(
			propertyName: "TextLine3Color",
			returnType: typeof(Color),
			declaringType: typeof(HeaderGroup),
			defaultValue: default(string));

		public Color TextLine3Color
		{
			get { return (Color)GetValue(TextLine3ColorProperty); }
			set { SetValue(TextLine3ColorProperty, value); }
		}

		public static readonly BindableProperty ImageResourceIdProperty = BindableProperty.Create(
			propertyName: "ImageResourceId",
			returnType: typeof(string),
			declaringType: typeof(HeaderGroup),
			defaultValue: default(string));

		public string ImageResourceId
		{
			get { return (string)GetValue(ImageResourceIdProperty); }
			set { SetValue(ImageResourceIdProperty, value); }
		}

		public HeaderGroup()
		{
			// Loads this view's compiled XAML markup; it must run before any named child elements
			// from that markup are used.
			InitializeComponent();
		}
	}
}
