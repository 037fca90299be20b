/*
 * Code-behind for a broker settings page: it builds a NetworkSettingsViewModel from the given
 * endpoints and user settings, forwards row taps and edit-icon taps to it as BrokerVM items, and
 * clears its MonitorSavedVisible flag when the page leaves the screen.
 */
using System;
using System.Collections.Generic;
using SqlCache;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFormsNextGeneration.CustomComponents;
using XFormsNextGeneration.CustomRenderers;
using XFormsNextGeneration.ViewModels;

namespace XFormsNextGeneration.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NetworkSettingsView : ContentPage
    {
        public NetworkSettingsView(List<ServerEndpoint> connections, UserSettings user)
        {
            InitializeComponent();
            // Each handler below reads the view model back from BindingContext, so it must be set
            // here.
            BindingContext = new NetworkSettingsViewModel(Navigation, connections, user);
        }

        void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            NetworkSettingsViewModel vm = BindingContext as NetworkSettingsViewModel;
            // The tapped row's bound item is cast to BrokerVM.
            BrokerVM broker = e.Item as BrokerVM;

            vm.SetSelectedBroker(broker);
        }

        void Handle_EditTapped(object sender, EventArgs e)
        {
            SKIcon icon = sender as SKIcon;
            NetworkSettingsViewModel vm = BindingContext as NetworkSettingsViewModel;
            // The icon sits inside a row, so its BindingContext is that row's BrokerVM, not the
            // page's view model.
            BrokerVM broker = icon.BindingContext as BrokerVM;

            vm.EditBroker(broker);
        }

        protected override void OnDisappearing()
        {
            NetworkSettingsViewModel vm = BindingContext as NetworkSettingsViewModel;
            // The flag is reset every time the page disappears.
            vm.MonitorSavedVisible = false;
        }
    }
}
