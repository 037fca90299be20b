/*
 * Lists the user's tickets and, once one is selected, loads its HTML and opens the detail page.
 * SelectedTicket has to be set before DisplayTicket runs, because its Id is read first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using BrilaNor.Core.Models;
using XFormsNextGeneration.Models;


namespace XFormsNextGeneration.ViewModels
{

    class ZendeskTicketsViewModel : BaseViewModel
    {

        #region Constructor

        /// <summary>
        /// Copies the given list item by item into a new observable collection; a null list throws
        /// here.
        /// </summary>
        public ZendeskTicketsViewModel(INavigation iNavigation, List<ZendeskTicket> iTickets)
        {
            _navigation = iNavigation;

            Tickets = new ObservableCollection<ZendeskTicket>();

            foreach (ZendeskTicket item in iTickets)
            {
                Tickets.Add(item);
            }
        }

        #endregion

        #region Public Properties

        public ObservableCollection<ZendeskTicket> Tickets { get; set; }

        public ZendeskTicket SelectedTicket { get; set; }

        /// <summary>
        /// A null or empty HTML result is turned into an exception, so it takes the same
        /// log-and-alert path as a failed fetch. IsBusy is cleared in finally either way.
        /// </summary>
        internal async Task DisplayTicket()
        {
            IsBusy = true;

            try
            {
                string lHtml = await ZendeskSupport.SupportService.FetchTicketData(SelectedTicket.Id, ZendeskSupport.TranslationProvider, true);

                if (string.IsNullOrEmpty(lHtml))
                    throw new Exception("Ticket data not found");

                await _navigation.PushAsync(new Views.ZendeskTicketView(SelectedTicket, lHtml));
            }
            catch (Exception e)
            {
                Globals.Logger?.Add($"Exception loading request HTML: {e.Message}");
                await Application.Current.MainPage.DisplayAlert(Resources.ERROR, Resources.ERROR_TRY_LATER, Resources.CLOSE);
            }
            finally
            {
                IsBusy = false;
            }

        }

        #endregion

    }
}
