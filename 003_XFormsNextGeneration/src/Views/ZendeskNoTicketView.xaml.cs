/*
 * Builds a XAML-compiled view whose bindings use a view model given this page's Navigation.
 */
namespace XFormsNextGeneration.Views
{
    using Xamarin.Forms.Xaml;

    using ViewModels;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZendeskNoTicketView
    {
        public ZendeskNoTicketView()
        {
            InitializeComponent();

            // Set after loading the markup so the created elements inherit this binding context.
            BindingContext = new ZendeskNoTicketViewModel(Navigation);
        }
    }
}
