/*
 * Backs a support page whose view model gets the page's navigation. Taps on list items are routed
 * by item type, either to a web view with the item's link or to another view. Settings are saved
 * through the view model whenever the page disappears.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFormsNextGeneration.ViewModels;
using XFormsNextGeneration.CustomRenderers;

namespace XFormsNextGeneration.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SupportView : ContentPage
    {
        public SupportView()
        {
            InitializeComponent();

            // The page's Navigation is passed in, so the view model can move between pages without
            // holding a reference to this page.
            BindingContext = new SupportViewModel(Navigation);
        }


        void Handle_ItemTapped(object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            (sender as ListView).SelectedItem = null;
            var item = e.Item as SupportViewItem;
            var vm = BindingContext as SupportViewModel;

            // Item types other than these two cases are ignored after the selection is cleared.
            switch (item.Type)
            {
                case SupportItemType.OpenBrowser:
                    vm.GoToWebView(item.LinkUri);
                    break;

                case SupportItemType.OpenView:
                    vm.IsBusy = true;
                    vm.GoToNextView(item);
                    break;
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            (BindingContext as SupportViewModel).SaveSettings();
        }
    }
}
