/*
 * Backs a modal reset screen: the confirm command clears the stored settings, passing whether
 * monitors are kept, and then pops the modal page. The cancel command only pops it. Both commands
 * mark the view model busy before navigating, and each reports it can run only while the view
 * model is not busy.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using XFormsNextGeneration.Models;

namespace XFormsNextGeneration.ViewModels
{
    /// <summary>
    /// The viewmodel for the reset view where the user can clear the stored settings of the application.
    /// </summary>
    class ApplicationResetViewModel : BaseViewModel
    {   
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="navigation"> Navigation to be used. </param>
        public ApplicationResetViewModel(INavigation navigation) : base()
        {
            _navigation = navigation;
            // Monitors are kept by default, and this value is what ClearAllSetttings receives when
            // the user confirms.
            KeepMonitors = true;
        }

        private Command _confirm;
        private Command _cancel;
        #region -- Public properties --

        public string HeaderText { get { return Resources.SYSTEM_RESET; } }

        public bool KeepMonitors { get; set; } 

        public Command ConfirmCommand
        {
            get
            {
                // The command is created on first read and reused afterwards; its can-execute
                // check reads IsBusy whenever it is asked.
                _confirm = _confirm ?? new Command(async () => await UpdateAndCloseAsync(),
                                                   () => !IsBusy);
                return _confirm;
            }
        }

        public Command CancelCommand
        {
            get
            {
                _cancel = _cancel ?? new Command(async () => await CloseView(),
                                                 () => !IsBusy);
                return _cancel;
            }
        }

        #endregion -- Public properties --

        #region -- Private helpers --

        private async Task UpdateAndCloseAsync()
        {
            // Set before clearing so that both commands report they cannot run while the reset and
            // navigation are under way.
            IsBusy = true;

            _persistent.ClearAllSetttings(KeepMonitors);

            await _navigation.PopModalAsync();
        }
            
        private async Task CloseView()
        {
            // Marks the view model busy for the same reason as the confirm path, so neither
            // command reports it can run while the page closes.
            IsBusy = true;
            await _navigation.PopModalAsync();
        }

        #endregion -- Private helpers --
    }
}
