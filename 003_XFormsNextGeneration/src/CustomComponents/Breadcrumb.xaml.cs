/*
 * A XAML-compiled content view whose Text string lives in a bindable property, so bindings and
 * styles in markup can set it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XFormsNextGeneration.CustomComponents
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Breadcrumb : ContentView
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(InfoGroup));

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Breadcrumb()
        {
            // Builds the controls declared in the paired XAML markup.
            InitializeComponent();
        }
    }
}
