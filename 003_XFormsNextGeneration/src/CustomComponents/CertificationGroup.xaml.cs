/*
 * A reusable content view that holds three string values (an SVG resource identifier and two
 * certification texts) as bindable properties, so callers can set or bind them from XAML or code.
 * Each CLR property wraps GetValue/SetValue on its static BindableProperty field.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XFormsNextGeneration.CustomComponents
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CertificationGroup : ContentView
    {
        /// <summary>
        /// One-way binding with a null default: values flow from a binding source into this view,
        /// and an unset property reads as null.
        /// </summary>
        public static readonly BindableProperty SvgResourceIdProperty = BindableProperty.Create(
            "SvgResourceId", typeof(string), typeof(CertificationGroup), null, BindingMode.OneWay, null);
        public string SvgResourceId
        {
            get { return (string)GetValue(SvgResourceIdProperty); }
            // Keep the wrapper to SetValue only, because bindings write through the
            // BindableProperty and skip this setter.
            set { SetValue(SvgResourceIdProperty, value); }
        }

        public static readonly BindableProperty CertificationText1Property = BindableProperty.Create(
            "CertificationText1", typeof(string), typeof(CertificationGroup), null, BindingMode.OneWay, null);
        public string CertificationText1
        {
            get { return (string)GetValue(CertificationText1Property); }
            set { SetValue(CertificationText1Property, value); }
        }

        public static readonly BindableProperty CertificationText2Property = BindableProperty.Create(
            "CertificationText2", typeof(string), typeof(CertificationGroup), null, BindingMode.OneWay, null);
        public string CertificationText2
        {
            get { return (string)GetValue(CertificationText2Property); }
            set { SetValue(CertificationText2Property, value); }
        }

        public CertificationGroup()
        {
            // Builds the view's child elements from the compiled XAML.
            InitializeComponent();
        }
    }
}
