/*
 * Shows a page whose binding context is a GeneralSelectorViewModel built from the page's
 * Navigation, title, info text, items and next page type; tapping an item clears the view model's
 * LocationListEnabled and then calls StepToNextSelectionAsync.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFormsNextGeneration.ViewModels;

namespace XFormsNextGeneration.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class GeneralSelectView : ContentPage
    {
        public GeneralSelectView(string iTitle, string iSelectionInfo, List<string> iItems, Type iNextPage)
        {
            InitializeComponent();

            BindingContext = new GeneralSelectorViewModel(Navigation, iTitle, iSelectionInfo, iItems, iNextPage);
        }

        private void SelectedLocation_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            GeneralSelectorViewModel vm = this.BindingContext as GeneralSelectorViewModel;
            vm.LocationListEnabled = false;

            // The returned task is not awaited, so the handler returns straight away.
            vm.StepToNextSelectionAsync();
        }
    }
}
