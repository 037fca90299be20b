/*
 * Builds the message shown after a ticket is sent and a command to leave the page, using the
 * payload handed over by the submit page.
 */
using System.Threading.Tasks;
using Xamarin.Forms;
using BrilaNor.Core.Models;
using BrilaNor.Core.Utils;
using XFormsNextGeneration.Models;


namespace XFormsNextGeneration.ViewModels
{

    class ZendeskTicketConfirmationViewModel : BaseViewModel
    {

        #region Attributes

        private Command _backToSupport;
        private CreateTicketPayload _createTicketPayload;
        #endregion

        #region Constructor

        public ZendeskTicketConfirmationViewModel(INavigation iNavigation, CreateTicketPayload iCreateTicketPayload)
        {
            _navigation = iNavigation;

            _createTicketPayload = iCreateTicketPayload;
        }

        #endregion

        public string Confirmation
        {
            get
            {
                // Only NewRequest uses the first message; every other request type, Reply
                // included, uses the third. In both cases the ticket id fills the format
                // placeholder.
                if (_createTicketPayload.RequestType == ZendeskRequestType.NewRequest)
                {
                    return string.Format(Resources.TICKET_CONFIRMATION_1, _createTicketPayload?.Ticket.Id);
                }
                else
                {
                    return string.Format(Resources.TICKET_CONFIRMATION_3, _createTicketPayload?.Ticket.Id);
                }
            }
        }

        /// <summary>
        /// No CanExecute delegate is given, so the command stays enabled even while busy.
        /// </summary>
        public Command BackToSupport
        {
            get
            {
                if (_backToSupport == null)
                    _backToSupport = new Command(
                        async () => await BackToSupportAsync());

                return _backToSupport;
            }
        }

        async Task BackToSupportAsync()
        {
            await ReturnToThirdStepPage();
        }

    }
}
