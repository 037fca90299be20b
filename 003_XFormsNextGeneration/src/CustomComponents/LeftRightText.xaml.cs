/*
 * Code-behind for a XAML-defined row that exposes its two texts and the weight of the right-hand
 * text as bindable properties. Each CLR property only wraps GetValue and SetValue on its
 * BindableProperty, so pages can bind or set them interchangeably. The constructor only loads the
 * compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XFormsNextGeneration.CustomComponents
{
	/// <summary>
	/// One row of a caption on the left and its value on the right.
	/// </summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LeftRightText : ContentView
	{
		/// <summary>
		/// Defaults to null, so an unset caption shows no text.
		/// </summary>
		public static readonly BindableProperty LeftTextProperty = BindableProperty.Create(
			propertyName: "LeftText",
			returnType: typeof(string),
			declaringType: typeof(LeftRightText),
			defaultValue: default(string));

		public string LeftText
		{
			get { return (string)GetValue(LeftTextProperty); }
			set { SetValue(LeftTextProperty, value); }
		}

		/// <summary>
		/// Defaults to null like LeftText; the two texts are independent properties.
		/// </summary>
		public static readonly BindableProperty RightTextProperty = BindableProperty.Create(
			propertyName: "RightText",
			returnType: typeof(string),
			declaringType: typeof(LeftRightText),
			defaultValue: default(string));

		public string RightText
		{
			get { return (string)GetValue(RightTextProperty); }
			set { SetValue(RightTextProperty, value); }
		}

		/// <summary>
		/// Defaults to FontAttributes.None, so the value is plain unless a page sets, for example,
		/// Bold; only the right-hand text has this setting.
		/// </summary>
		public static readonly BindableProperty RightTextFontAttributesProperty = BindableProperty.Create(
			propertyName: "RightTextFontAttributes",
			returnType: typeof(FontAttributes),
			declaringType: typeof(LeftRightText),
			defaultValue: FontAttributes.None);

		public FontAttributes RightTextFontAttributes
		{
			get { return (FontAttributes)GetValue(RightTextFontAttributesProperty); }
			set { SetValue(RightTextFontAttributesProperty, value); }
		}

		public LeftRightText()
		{
			// Builds the child views from the compiled XAML; without it the row would be empty.
			InitializeComponent();
		}
	}
}
