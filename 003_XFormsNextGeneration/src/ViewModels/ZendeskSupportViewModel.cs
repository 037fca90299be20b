/*
 * Drives the support hub page with three commands: loading knowledge base articles into an FAQ
 * page, opening an empty ticket form, and listing the logged-in user's tickets. Each command is
 * disabled while IsBusy is set, and SetControlIsBusy re-queries all three so their buttons follow
 * that flag. A failure in any command is logged and shown as a generic try-later alert instead of
 * being passed on.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;

using Xamarin.Forms;

using BrilaNor.Core.Models;
using BrilaNor.Core.Services;
using BrilaNor.Core.Utils;

using XFormsNextGeneration.Models;
using XFormsNextGeneration.Views;


namespace XFormsNextGeneration.ViewModels
{

    public class ZendeskSupportViewModel : BaseViewModel
    {

        #region Attributes

        private Command _zendeskFaq;
        private Command _submitRequest;
        private Command _viewMyRequests;

        /// <summary>
        /// Shared service instance taken from ZendeskSupport and passed to the article fetch.
        /// </summary>
        private ZendeskSupportService _supportService;

        /// <summary>
        /// Set from Debugger.IsAttached when the view model is built, so the URL shows only when a
        /// debugger was attached then.
        /// </summary>
        public bool ShowUrl { get; } = Debugger.IsAttached;

        #endregion

        #region Constructor

        public ZendeskSupportViewModel(INavigation iNavigation)
        {
            _navigation = iNavigation;

            _supportService = ZendeskSupport.SupportService;
        }

        #endregion

        #region Commands

        public Command ZendeskFaq
        {
            get
            {
                if (_zendeskFaq == null)
                    _zendeskFaq = new Command(
                        async () => await FaqAsync(), 
                        () => !IsBusy);

                return _zendeskFaq;
            }
        }

        /// <summary>
        /// Articles are fetched before navigation, so a failed fetch shows the alert and pushes no
        /// FAQ page. IsBusy is cleared in finally on every path.
        /// </summary>
        async Task FaqAsync()
        {
            IsBusy = true;

            try
            {
                List<KnowledgeBaseArticle> lArticles = await ZendeskSupport.FetchArticles(_supportService);
                await _navigation.PushAsync(new ZendeskFaqView(lArticles));
            }
            catch (Exception e)
            {
                Globals.Logger?.Add($"Exception viewing FAQ: {e.Message}");
                await Application.Current.MainPage.DisplayAlert(Resources.ERROR, Resources.ERROR_TRY_LATER, Resources.CLOSE);
            }
            finally
            {
                IsBusy = false;
            }


        }

        public Command SubmitRequest
        {
            get
            {
                if (_submitRequest == null)
                    _submitRequest = new Command(
                        async () => await SubmitRequestAsync(),
                        () => !IsBusy);

                return _submitRequest;
            }
        }

        /// <summary>
        /// Pushes the ticket form with no existing ticket. IsBusy is not set here; the last line
        /// only clears it, and it also runs after a caught exception.
        /// </summary>
        async Task SubmitRequestAsync()
        {

            try
            {
                await _navigation.PushAsync(new ZendeskSubmitTicketView(null));

            }
            catch (Exception e)
            {
                Globals.Logger?.Add($"Exception submitting a request: {e.Message}");
                await Application.Current.MainPage.DisplayAlert(Resources.ERROR, Resources.ERROR_TRY_LATER, Resources.CLOSE);
            }

            IsBusy = false;
        }


        public Command ViewMyRequests
        {
            get
            {
                if (_viewMyRequests == null)
                    _viewMyRequests = new Command(
                        async () => await ViewMyRequestsAsync(), 
                        () => !IsBusy);

                return _viewMyRequests;
            }
        }

        /// <summary>
        /// A failed fetch, a null list and an empty list all lead to the no-ticket page; only a
        /// successful, non-empty result shows the ticket list. The outer try means IsBusy is
        /// cleared even if the alert itself throws.
        /// </summary>
        async Task ViewMyRequestsAsync()
        {
            IsBusy = true;

            try
            {
                try
                {
                    (bool lRequest, List<ZendeskTicket> tickets) = await ZendeskSupport.Utils.GetTicketsForLoggedInUser();

                    if (lRequest && tickets != null && tickets.Count > 0)
                    {
                        await _navigation.PushAsync(new ZendeskTicketsView(tickets));
                    }
                    else
                    {
                        await _navigation.PushAsync(new ZendeskNoTicketView());
                    }
                }
                catch (Exception e)
                {
                    Globals.Logger?.Add($"Exception viewing requests: {e.Message}");
                    await Application.Current.MainPage.DisplayAlert(Resources.ERROR, Resources.ERROR_TRY_LATER, Resources.CLOSE);
                }
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Read from ZendeskUrls.BaseUrl on each access; the view model keeps no copy.
        /// </summary>
        public string ZendeskUrl
        {
            get
            {
                return ZendeskUrls.BaseUrl;
            }
        }

        #endregion

        #region Private methods

        protected override void SetControlIsBusy()
        {
            ZendeskFaq.ChangeCanExecute();
            SubmitRequest.ChangeCanExecute();
            ViewMyRequests.ChangeCanExecute();
        }

        #endregion

    }
}
