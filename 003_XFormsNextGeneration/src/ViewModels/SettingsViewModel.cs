/*
 * Backs the settings page. Each of four commands opens another page: network settings by a normal
 * push; the password change, application log and reset pages as modals. Every command can run only
 * while IsBusy is false, and SetControlIsBusy makes them re-check that. The modal openers set
 * _modalFormOpen, so ClearModalForm knows whether there is a modal to pop.
 */
using SqlCache;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using XFormsNextGeneration.Models;
using XFormsNextGeneration.Views;

namespace XFormsNextGeneration.ViewModels
{
    public class SettingsViewModel : BaseViewModel
    {
        public SettingsViewModel(INavigation navigation)
        {
            _navigation = navigation;
        }

        #region Command Handlers
        private Command _networkSettings;
        public Command NetworkSettings
        {
            get
            {
                _networkSettings = _networkSettings ?? new Command(async() => await NetworkSettingsAsync(), () => 
                {
                    return !IsBusy;
                });
                return _networkSettings;
            }
        }

        /// <summary>
        /// Loads the connection list and user settings from _persistent and passes them to the
        /// network settings page.
        /// </summary>
        private async Task NetworkSettingsAsync()
        {
            List<ServerEndpoint> conns = _persistent.GetConnections(false);
            UserSettings userSettings = _persistent.GetUserSetting();
            await _navigation.PushAsync(new NetworkSettingsView(conns, userSettings));
        }

        private Command _changeAdminPassword;
        public Command ChangeAdminPassword
        {
            get
            {
                _changeAdminPassword = _changeAdminPassword ?? new Command(async () => await ChangeAdminPasswordAsync(), () =>
                {
                    return !IsBusy;
                });
                return _changeAdminPassword;
            }
        }

        private async Task ChangeAdminPasswordAsync()
        {
            // PushModalAsync finishes once the page is shown, so IsBusy is true only while the
            // push runs, not while the modal stays open.
            IsBusy = true;
            _modalFormOpen = true;
            await _navigation.PushModalAsync(new ChangePasswordView(ModalOption.Edit), true);
            IsBusy = false;
        }

        private Command _viewApplicationLog;
        public Command ViewApplicationLog
        {
            get
            {
                _viewApplicationLog = _viewApplicationLog ?? new Command(async () => await ViewApplicationLogAsync(), () =>
                {
                    return !IsBusy;
                });
                return _viewApplicationLog;
            }
        }

        private async Task ViewApplicationLogAsync()
        {
            // FlushLogs runs before the file is looked up. If the file does not exist, nothing
            // opens and IsBusy is unchanged.
            FlushLogs();
            string appLogFile = Globals.ApplicationLog.LogFileName();
            if (File.Exists(appLogFile))
            {
                IsBusy = true;
                _modalFormOpen = true;
                // The cast of the view's BindingContext to LogViewModel throws if it is another
                // type; ShowDelete is set false before the page is pushed.
                LogView lv = new LogView(appLogFile);
                ((LogViewModel)lv.BindingContext).ShowDelete = false;
                await _navigation.PushModalAsync(lv, true);
                IsBusy = false;
            }
        }

        private Command _resetApplication;
        public Command ResetApplication
        {
            get
            {
                _resetApplication = _resetApplication ?? new Command(async () => await ResetApplicationAsync(), () =>
                {
                    return !IsBusy;
                });
                return _resetApplication;
            }
        }

        private async Task ResetApplicationAsync()
        {
            IsBusy = true;
            _modalFormOpen = true;
            await _navigation.PushModalAsync(new ApplicationResetView(), true);
            IsBusy = false;
        }

        private bool _modalFormOpen;
        public bool ModalFormOpen { get { return _modalFormOpen; } }

        /// <summary>
        /// Pops only when one of the modal commands marked a form open, so a second call does not
        /// pop again. IsBusy is cleared either way.
        /// </summary>
        internal async Task ClearModalForm()
        {
            if (_modalFormOpen)
            {
                await _navigation.PopModalAsync(true);
                _modalFormOpen = false;
            }
            IsBusy = false;
        }

        /// <summary>
        /// Makes all four commands re-check CanExecute against the new IsBusy value.
        /// </summary>
        protected override void SetControlIsBusy()
        {
            NetworkSettings.ChangeCanExecute(); 
            ChangeAdminPassword.ChangeCanExecute(); 
            ViewApplicationLog.ChangeCanExecute(); 
            ResetApplication.ChangeCanExecute();
        }

        #endregion
    }
}
