/*
 * Code-behind for a XAML-defined label control that exposes its text, title and background colour
 * as bindable properties. Each CLR property only wraps GetValue and SetValue on its
 * BindableProperty, so pages can set or bind them. The constructor only loads the compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XFormsNextGeneration.CustomComponents
{
    /// <summary>
    /// The read-only look of MaterialEntryControl: the text in a bordered frame, with the title on
    /// the border once there is text.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MaterialLabelControl : ContentView
    {
        /// <summary>
        /// nameof keeps the registered names in step with the CLR properties below when they are
        /// renamed.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(MaterialLabelControl));
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(MaterialLabelControl));
        /// <summary>
        /// Color components run from 0 to 1, so new Color(1, 1, 1) is opaque white unless a page
        /// sets another colour.
        /// </summary>
        public static readonly BindableProperty BackgroundProperty = BindableProperty.Create(nameof(Background), typeof(Color), typeof(MaterialLabelControl), defaultValue: new Color(1, 1, 1));

        public MaterialLabelControl()
        {
            // Builds the child views from the compiled XAML; without it the control would be
            // empty.
            InitializeComponent();
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public Color Background
        {
            get { return (Color)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
        }
    }
}
