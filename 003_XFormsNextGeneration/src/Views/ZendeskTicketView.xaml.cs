/*
 * Shows a Zendesk ticket. The constructor builds the page, binds a view model made from the page's
 * navigation, the ticket and its HTML, and then loads that same HTML string into the web view. A
 * failure while setting the web view source is logged, not thrown.
 */
using BrilaNor.Core.Models;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFormsNextGeneration.ViewModels;

namespace XFormsNextGeneration.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZendeskTicketView : ContentPage
    {
        #region -- Constructors --

        /// <summary>
        /// Generic view constructor.
        /// </summary>
        public ZendeskTicketView(ZendeskTicket iTicket, string iTicketHtml)
        {
            InitializeComponent();

            // Setup binding to the viewmodal and all bindable actions.
            BindingContext = new ZendeskTicketViewModel(this.Navigation, iTicket, iTicketHtml);

            // This runs after InitializeComponent so that TicketViewerControl exists when its
            // source is set.
            DisplayContent(iTicketHtml);
        }


        #endregion

        /// <summary>
        /// Reload the webview.
        /// </summary>
        void DisplayContent(string iUrl)
        {
            try
            {
                // The parameter is used as inline HTML markup, not as an address to load.
                TicketViewerControl.Source = new HtmlWebViewSource() { Html = iUrl};
            }
            catch (Exception e)
            {
                Models.Globals.Logger?.Add("Could not load URL: " + e.Message);
            }
        }
    }
}
