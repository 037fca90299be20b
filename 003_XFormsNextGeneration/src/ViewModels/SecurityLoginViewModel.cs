using System.Threading.Tasks;
using Xamarin.Forms;
using XFormsNextGeneration.Views;

namespace XFormsNextGeneration.ViewModels
{
    public class SecurityLoginViewModel : BaseViewModel
    {
        private Command _settingsLogin;
        private string _password;

        public Command SettingsLogin
        {
            get
            {
                // Login is enabled only for a non-empty password while no other action is running.
                _settingsLogin = _settingsLogin ?? new Command(async () => await AccessSettings(), () => !IsBusy && _password != null && _password.Length > 0);
                return _settingsLogin;
            }
        }

        public async Task AccessSettingsRemotely()
        {
            await AccessSettings();
        }

        private async Task AccessSettings()
        {
            IsBusy = true;

            // A missing user setting compares as null, which never equals the password because the
            // command requires a non-empty one. A call through AccessSettingsRemotely skips the
            // command, so a non-empty password is required here as well.
            if (!string.IsNullOrEmpty(_password) && _persistent.GetUserSetting()?.AdminPassword == _password)
            {
                _persistent.GetConnections(false);
                await _navigation.PushAsync(new SettingsView());
                // Removes the login page from the stack, so going back from Settings skips it.
                DropPageFromStack(1);
            }
            else
            {
                await Application.Current.MainPage.DisplayAlert(null, Resources.INCORRECT_PASSWORD, Resources.OK);
            }

            IsBusy = false;
        }

        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                OnPropertyChanged(nameof(Password));
                SettingsLogin.ChangeCanExecute();
            }
        }

        public SecurityLoginViewModel(INavigation navigation)
        {
            _navigation = navigation;
        }
    }
}
