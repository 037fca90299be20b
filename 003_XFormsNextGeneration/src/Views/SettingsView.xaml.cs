/*
 * Settings page code-behind: binds a SettingsViewModel built from the page's navigation, pops the
 * page on logout and then skips base layout on later size changes.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFormsNextGeneration.ViewModels;

namespace XFormsNextGeneration.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsView : ContentPage
    {
        /// <summary>
        /// Set only by the logout handler and never cleared.
        /// </summary>
        private bool _willLogout = false;

        public SettingsView()
        {
            InitializeComponent();

            BindingContext = new SettingsViewModel(Navigation);
        }

        void Handle_LogoutClicked(object sender, EventArgs e)
        {
            _willLogout = true;
            Navigation.PopAsync();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            // After a logout click, base layout no longer runs.
            if (_willLogout)
            {
                return;
            }

            base.OnSizeAllocated(width, height);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ((SettingsViewModel)BindingContext).IsBusy = false;
        }
    }
}
