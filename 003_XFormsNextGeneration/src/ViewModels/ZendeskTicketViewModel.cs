/*
 * Holds one ticket and its HTML for the ticket detail page. It also offers a command that opens
 * the ticket form as a reply to this ticket.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Forms;

using BrilaNor.Core.Models;
using BrilaNor.Core.Utils;
using BrilaNor.Core.Services;

using XFormsNextGeneration.Models;


namespace XFormsNextGeneration.ViewModels
{

    class ZendeskTicketViewModel : BaseViewModel
    {

        #region Attributes

        private ZendeskTicket _ticket;
        private string _html;

        private Command _updateRequest;

        #endregion

        #region Constructor

        public ZendeskTicketViewModel(INavigation iNavigation, ZendeskTicket iTicket, string iTicketHtml)
        {
            _navigation = iNavigation;

            _ticket = iTicket;
            _html = iTicketHtml;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Read from the stored ticket on each access.
        /// </summary>
        public string TicketSubject
        {
            get
            {
                return _ticket.Subject;
            }
        }

        #endregion

        #region Commands

        public Command UpdateRequest
        {
            get
            {
                if (_updateRequest == null)
                    _updateRequest = new Command(
                        async () => await UpdateRequestAsync());

                return _updateRequest;
            }
        }

        async Task UpdateRequestAsync()
        {
            try
            {
                // The payload carries a clone of this ticket with RequestType Reply, which the
                // submit form uses for the subject and the reply target id. Any exception,
                // including a failed push, is swallowed with no log and no alert.
                CreateTicketPayload lPayload = new CreateTicketPayload() { RequestType = ZendeskRequestType.Reply, Ticket = _ticket.Clone() };

                await _navigation.PushAsync(new Views.ZendeskSubmitTicketView(lPayload));

            }
            catch (Exception)
            {
            }
        }

        #endregion

    }
}
