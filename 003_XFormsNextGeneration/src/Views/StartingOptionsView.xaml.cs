/*
 * Drives the starting options page: it binds a StartingOptionsViewModel built with the page's
 * Navigation and, on each appearance, disconnects BLE and refreshes session and login state before
 * it may show expiration info.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFormsNextGeneration.Models;
using XFormsNextGeneration.ViewModels;

namespace XFormsNextGeneration.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StartingOptionsView : ContentPage
    {
        /// <summary>
        /// True only until the first OnAppearing after construction, so the expiration notice can
        /// follow a login at most once per page instance.
        /// </summary>
        private bool _userDidLogIn;


        public StartingOptionsView(bool userDidLogIn)
        {
            _userDidLogIn = userDidLogIn;
            InitializeComponent();

            //Need the navigation page for when the user chooses to Log in
            BindingContext = new StartingOptionsViewModel(Navigation);

            CustomContentPage.TrimToolbarOnPlatform(this, new[] { iOSToolbarItem, ViewFirmwareToolbarItem }.ToList(), new[] { SupportToolbarItem, OfflineCommissioningToolbarItem, LogOutToolbarItem, ViewFirmwareToolbarItem }.ToList());

        }

        void iOSToolbarItem_Clicked(object sender, EventArgs e)
        {
            CustomContentPage.StartingoptionsIOSToolbarItemClicked(this);
        }

        protected override void OnAppearing()
        {

            base.OnAppearing();

            BaseViewModel.DisconnectBle();
            var vm = BindingContext as StartingOptionsViewModel;
            vm?.UpdateSessionInfo();
            vm?.CheckLoginRefreshAsync();

            if (_userDidLogIn && !Application.Current.Properties.ContainsKey("hideExpirationInfo"))
            {
                vm?.ShowExpirationInfo();
            }

            // Reset so that coming back to this page later, such as by popping back from another
            // page, does not show the expiration notice again.
            _userDidLogIn = false;
        }
    }
}
