/*
 * Code-behind for a XAML-defined tile that exposes its caption, image resource id and command as
 * bindable properties, so a page can set or bind them. Each CLR property only wraps GetValue and
 * SetValue on its BindableProperty, so a binding and a direct assignment share one stored value.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XFormsNextGeneration.CustomComponents
{
	/// <summary>
	/// A tile of the main menu: an icon above a caption; tapping anywhere on it runs TapCommand.
	/// </summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DashboardButton : ContentView
	{
		/// <summary>
		/// The propertyName string must match the CLR property name, or XAML bindings to Text will
		/// not find it.
		/// </summary>
		public static readonly BindableProperty TextProperty = BindableProperty.Create(
			propertyName: "Text",
			returnType: typeof(string),
			declaringType: typeof(DashboardButton),
			defaultValue: default(string));

		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		/// <summary>
		/// Defaults to null; the value is a resource id string, not a file path.
		/// </summary>
		public static readonly BindableProperty ImageResourceIdProperty = BindableProperty.Create(
			propertyName: "ImageResourceId",
			returnType: typeof(string),
			declaringType: typeof(DashboardButton),
			defaultValue: default(string));

		public string ImageResourceId
		{
			get { return (string)GetValue(ImageResourceIdProperty); }
			set { SetValue(ImageResourceIdProperty, value); }
		}

		/// <summary>
		/// Holds any ICommand; defaults to null until a page binds one.
		/// </summary>
		public static readonly BindableProperty TapCommandProperty = BindableProperty.Create(
			propertyName: "TapCommand",
			returnType: typeof(ICommand),
			declaringType: typeof(DashboardButton),
			defaultValue: default(ICommand));

		public ICommand TapCommand
		{
			get { return (ICommand)GetValue(TapCommandProperty); }
			set { SetValue(TapCommandProperty, value); }
		}

		public DashboardButton()
		{
			// Builds the child views from the compiled XAML; without it the tile would be empty.
			InitializeComponent();
		}
	}
}
