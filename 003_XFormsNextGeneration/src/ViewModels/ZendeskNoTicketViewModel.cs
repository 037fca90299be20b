using System;
using System.Threading.Tasks;

using Xamarin.Forms;

using XFormsNextGeneration.Views;

namespace XFormsNextGeneration.ViewModels
{
    class ZendeskNoTicketViewModel : BaseViewModel
    {
        Command _submitRequest;

        public ZendeskNoTicketViewModel(INavigation iNavigation)
        {
            _navigation = iNavigation;
        }

        public Command SubmitRequest
        {
            get
            {
                _submitRequest = _submitRequest ?? new Command(async () =>
                {
                    await SubmitRequestAsync();
                },
                () => !IsBusy);
                return _submitRequest;
            }
        }


        /// <summary>
        /// The submit view is pushed with a null argument; once it has been pushed, this page is
        /// dropped from the stack.
        /// </summary>
        private async Task SubmitRequestAsync()
        {
            await _navigation.PushAsync(new ZendeskSubmitTicketView(null));
            DropPageFromStack(_navigation.NavigationStack.Count - 2);
        }
    }
}
