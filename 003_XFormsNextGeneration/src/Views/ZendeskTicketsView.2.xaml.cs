/*
 * Page code-behind that builds its XAML layout, binds it to a view model given the page's
 * Navigation and the ticket list, and on a list tap lets that view model display its selected
 * ticket.
 */
using System.Collections.Generic;
using BrilaNor.Core.Models;
using XFormsNextGeneration.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XFormsNextGeneration.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZendeskTicketsView : ContentPage
    {
        public ZendeskTicketsView(List<ZendeskTicket> iTickets)
        {
            InitializeComponent();

            BindingContext = new ZendeskTicketsViewModel(Navigation, iTickets);
        }

        private void SelectedRequest_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Relies on BindingContext still being the view model set in the constructor.
            ZendeskTicketsViewModel vZendeskTicketsViewModel = BindingContext as ZendeskTicketsViewModel;

            var selectedTicket = vZendeskTicketsViewModel.SelectedTicket;

            vZendeskTicketsViewModel.DisplayTicket();
        }
    }
}
