/*
 * Shows the log for a given file name through a LogViewModel, and lets a button jump the list to
 * its last entry.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using XFormsNextGeneration.ViewModels;

namespace XFormsNextGeneration.Views {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LogView : ContentPage {
        public LogView(string iFileName) {
            InitializeComponent();

            // The scroll handler casts BindingContext back to LogViewModel, so it must stay that
            // type.
            BindingContext = new LogViewModel(this.Navigation, iFileName);
        }

        private void OnScrollButtonPressed(System.Object sender, System.EventArgs e) {
            LogViewModel _context = (LogViewModel)BindingContext;
            _context.IsBusy = true;
            try {
                // An empty list is skipped, since index Count - 1 would be -1.
                if (_context.LogValues.Count > 0) {
                    LogListView.ScrollTo(_context.LogValues[_context.LogValues.Count - 1], ScrollToPosition.End, false);
                }
            }
            finally {
                // Runs even if ScrollTo throws, so IsBusy is always reset.
                _context.IsBusy = false;
            }
        }
    }
}
