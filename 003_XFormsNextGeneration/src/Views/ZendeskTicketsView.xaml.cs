using System.Collections.Generic;
using BrilaNor.Core.Models;
using XFormsNextGeneration.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XFormsNextGeneration.Views
{
    /// <summary>
    /// View for Zendesk tickets.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZendeskTicketsView : ContentPage
    {
        /// <summary>
        /// The view model receives this page's Navigation, so anything it opens is pushed onto this
        /// page's navigation stack.
        /// </summary>
        public ZendeskTicketsView(List<ZendeskTicket> iTickets)
        {
            InitializeComponent();

            BindingContext = new ZendeskTicketsViewModel(Navigation, iTickets);
        }

        /// <summary>
        /// Method that executes when a ticket is tapped on the request list.
        /// </summary>
        private void SelectedRequest_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Relies on BindingContext still being the view model assigned in the constructor.
            ZendeskTicketsViewModel vZendeskTicketsViewModel = BindingContext as ZendeskTicketsViewModel;

            var vSelectedTicket = vZendeskTicketsViewModel.SelectedTicket;

            // The tapped ticket reaches the view model through the two-way SelectedItem binding,
            // not through the event args.
            vZendeskTicketsViewModel.DisplayTicket();
        }
    }
}
