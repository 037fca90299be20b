/*
 * Login page code-behind: builds its view model around the page's navigation, copies typed
 * password text into it, and asks it to access settings remotely when the entry is completed.
 */
using System;
using XFormsNextGeneration.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XFormsNextGeneration
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SecurityLoginView : ContentPage
    {
        public SecurityLoginView()
        {
            InitializeComponent();
            BindingContext = new SecurityLoginViewModel(Navigation);
        }

        /// <summary>
        /// Copies each keystroke into Password, so the completion handler works with the full
        /// entered text.
        /// </summary>
        void Password_TextChanged(object sender, TextChangedEventArgs e)
        {
            (BindingContext as SecurityLoginViewModel).Password = e.NewTextValue;
        }

        void Entry_Completed(object sender, EventArgs e)
        {
            (BindingContext as SecurityLoginViewModel).AccessSettingsRemotely();
        }
    }
}
