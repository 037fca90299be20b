/*
 * Lets the user pick one firmware image from a list and hands the choice back to an awaiting
 * caller through a TaskCompletionSource. SelectedFirmware creates the pending task, and OnSelected
 * or CancelCommand completes it.
 */
using NextGenerationDataService;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace XFormsNextGeneration.ViewModels
{
    class SelectFirmwareViewModel : BaseViewModel
    {
        public string HeaderText { get; } = Resources.SELECT_FIRMWARE_TITLE;
        private Command _cancel;
        private TaskCompletionSource<NGFirmware> _taskCompletionSource;

        public SelectFirmwareViewModel(INavigation navigation, List<NGFirmware> iFirmware)
        {
            _navigation = navigation;
            FirmwareList = iFirmware;
        }

        public Command CancelCommand
        {
            get
            {
                // Cancelling completes the pending task with null, which the caller treats as no
                // selection.
                _cancel = _cancel ?? new Command(() => OnSelected(default));
                return _cancel;
            }
        }

        public List<NGFirmware> FirmwareList { get; private set; }

        public Task<NGFirmware> SelectedFirmware()
        {
            _taskCompletionSource = new TaskCompletionSource<NGFirmware>();
            return _taskCompletionSource.Task;
        }

        public void OnSelected(NGFirmware iFirmware)
        {
            if (_taskCompletionSource != null)
            {
                // The source is cleared after completing, so later selections are ignored until
                // SelectedFirmware is called again.
                _taskCompletionSource.SetResult(iFirmware);
                _taskCompletionSource = null;
            }
        }
    }
}
