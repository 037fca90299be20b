/*
 * Shows one knowledge-base article. The constructor builds a view model from the title and URL,
 * then points KbaViewerControl at the URL.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFormsNextGeneration.ViewModels;
using XFormsNextGeneration.Models;

namespace XFormsNextGeneration.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZendeskKbaView : ContentPage
    {
        public ZendeskKbaView(string iTitle, string iUrl)
        {
            InitializeComponent();

            BindingContext = new ZendeskKbaViewModel(Navigation, iTitle, iUrl);

            DisplayContent(iUrl);
        }

        private void DisplayContent(string iUrl)
        {
            try
            {
                // If this throws, the page still opens, and the message is logged only when
                // Globals.Logger is set.
                KbaViewerControl.Source = iUrl;
            }
            catch (Exception e)
            {
                Globals.Logger?.Add("Could not load URL: " + e.Message);
            }
        }
    }
}
