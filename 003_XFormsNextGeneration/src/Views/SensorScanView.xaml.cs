/*
 * Page that hands its navigation to a scan view model, binds to it, and on every appearance has it
 * enable NFC events, restore scanned sensors and refresh offline commissioning bindings before
 * marking the view active. A completed UID entry decides whether commissioning is enabled.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFormsNextGeneration.ViewModels;

namespace XFormsNextGeneration.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SensorScanView : ContentPage
    {
        SensorScanViewModel viewModel;

        public SensorScanView()
        {
            this.InitializeComponent();
            this.viewModel = new SensorScanViewModel(this.Navigation);
            this.BindingContext = viewModel;
            this.LayoutChanged += NFCView_LayoutChanged;
        }

        void UID_Completed(object sender, EventArgs e)
        {
            var entry = (Entry)sender;
            string entryText = entry.Text;
            // Null or empty text disables commissioning; any other text enables it.
            viewModel.CommissionEnabled = !string.IsNullOrEmpty(entryText);
        }

        void NFCView_LayoutChanged(object sender, EventArgs e)
        {
            // The exact type is compared, so this handler is removed after the first layout change
            // raised by this page.
            if (sender.GetType().Equals(typeof(SensorScanView)))
            {
                this.LayoutChanged -= NFCView_LayoutChanged;
            }
        }

        protected override void OnAppearing()
        {
            viewModel.EnableNFCEvents();
            viewModel.RestoreScannedSensors();
            viewModel.UpdateOfflineCommissioningBindings();
            // The view is marked active only after restoring and rebinding.
            viewModel.IsViewActive = true;
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }
    }
}
