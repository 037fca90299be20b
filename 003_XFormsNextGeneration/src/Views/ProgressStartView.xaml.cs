/*
 * Shows a Xamarin.Forms page for a route, whose view model receives the page's navigation and that
 * route; tapping a row marks the view model busy, then hands it the tapped item.
 */
using Xamarin.Forms;
using XFormsNextGeneration.ViewModels;
using NextGenerationDataService;


namespace XFormsNextGeneration.Views
{
    public partial class ProgressStartView : ContentPage
    {
        public ProgressStartView(NGRoute route)
        {
            this.InitializeComponent();
            // Set after InitializeComponent, so the page's XAML bindings resolve against this view
            // model.
            BindingContext = new ProgressStartViewModel(this.Navigation, route);
        }

        void Row_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var viewModel = this.BindingContext as ProgressStartViewModel;
            viewModel.IsBusy = true;

            viewModel.SelectItem(e.Item as ProgressStartItem);
        }
    }
}
