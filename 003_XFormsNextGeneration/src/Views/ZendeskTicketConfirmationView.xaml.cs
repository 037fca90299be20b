/*
 * Confirmation page that hands its ticket payload and navigation to a view model, which the XAML
 * bindings then read from.
 */
using BrilaNor.Core.Models;
using XFormsNextGeneration.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XFormsNextGeneration.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZendeskTicketConfirmationView : ContentPage
    {
        public ZendeskTicketConfirmationView(CreateTicketPayload iCreateTicketPayload)
        {
            InitializeComponent();
            // Passing this page's Navigation gives the view model access to the page's navigation
            // stack.
            BindingContext = new ZendeskTicketConfirmationViewModel(this.Navigation, iCreateTicketPayload);
        }
    }
}
