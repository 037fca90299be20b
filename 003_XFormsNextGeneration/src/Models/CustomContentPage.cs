/*
 * Provides static helpers that page code calls to adapt toolbars per platform and, on iOS, to
 * replace a toolbar menu with an action sheet. Each iOS handler shows a sheet of localized
 * captions and compares the returned text against those same captions. It then forwards the choice
 * to a navigation method on the page's BindingContext, which must be a BaseViewModel. Dismissing
 * the sheet or choosing cancel does nothing.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using XFormsNextGeneration.ViewModels;

namespace XFormsNextGeneration.Models
{
    internal class CustomContentPage
    {
        /// <summary>
        /// Removes the given items only for the matching platform, and on any other platform
        /// nothing is removed. Items that are not in the toolbar make Remove return false without
        /// an error.
        /// </summary>
        internal static void TrimToolbarOnPlatform(ContentPage iPage, List<ToolbarItem> iToolbarItemsToRemoveForAndroid, List<ToolbarItem> iToolbarItemsToRemoveForIos)
        {
            switch (Device.RuntimePlatform)
            {
                case Device.Android:
                    foreach (var tooltipToRemove in iToolbarItemsToRemoveForAndroid)
                    {
                        iPage.ToolbarItems.Remove(tooltipToRemove);
                    }
                    break;
                case Device.iOS:
                    foreach (var tooltipToRemove in iToolbarItemsToRemoveForIos)
                    {
                        iPage.ToolbarItems.Remove(tooltipToRemove);
                    }
                    break;
            }
        }
        internal static async Task StartingoptionsIOSToolbarItemClicked(ContentPage iPage)
        {
            // The firmware option appears only when this marker is non-zero, and at zero the sheet
            // lists support, offline commissioning and log out.
            var deploymentBuildMarker = 0;
            var option = Resources.OPTIONS;
            var cancel = Resources.CANCEL;
            var firmware = Resources.MANAGE_FIRMWARE_CAPTION;
            var userSettings = Resources.SUPPORT;
            var offlineCommissioning = Resources.SUPPORT_OFFLINE_COMMISSIONING;
            var logOut = Resources.LOG_OUT;

            string selectedLogOption;

            if (deploymentBuildMarker != 0)
            {
                selectedLogOption = await iPage.DisplayActionSheet(option, cancel, null, userSettings, offlineCommissioning, firmware, logOut);
            }
            else
            {
                selectedLogOption = await iPage.DisplayActionSheet(option, cancel, null, userSettings, offlineCommissioning, logOut);
            }

            // DisplayActionSheet yields null when it is dismissed without a choice and yields the
            // cancel caption when cancel is tapped, and both cases end here.
            if (string.IsNullOrEmpty(selectedLogOption) || selectedLogOption == cancel)
            {
                return;
            }

            // Matching is by caption text, so every caption must differ from the others for the
            // right branch to run; the cast throws if the binding context is another type.
            var viewModel = (BaseViewModel)iPage.BindingContext;
            if (selectedLogOption == userSettings)
            {
                await viewModel.GoToSupport();
            }
            else if (selectedLogOption == offlineCommissioning)
            {
                await viewModel.GoToOfflineCommissioning();
            }
            else if (selectedLogOption == firmware)
            {
                await viewModel.GoToViewFirmware();
            }
            else if (selectedLogOption == logOut)
            {
                await viewModel.GoToLogOut();
            }
        }
        /// <summary>
        /// Same pattern with two choices: support, or a return to the core page.
        /// </summary>
        internal static async Task GenericIOSToolbarItemClicked(ContentPage iPage)
        {
            var option = Resources.OPTIONS;
            var cancel = Resources.CANCEL;
            var userSettings = Resources.SUPPORT;
            var home = Resources.HOME;

            var selectedLogOption = await iPage.DisplayActionSheet(option, cancel, null, userSettings, home);

            if (string.IsNullOrEmpty(selectedLogOption) || selectedLogOption == cancel)
            {
                return;
            }

            var viewModel = (BaseViewModel)iPage.BindingContext;
            if (selectedLogOption == userSettings)
            {
                await viewModel.GoToSupport();
            }
            else if (selectedLogOption == home)
            {
                await viewModel.ReturnToCorePage();
            }
        }
        /// <summary>
        /// Share acts only when the view model is a PdfViewModel, and for any other view model
        /// choosing share does nothing.
        /// </summary>
        internal static async Task PdfIOSToolbarItemClicked(ContentPage iPage)
        {
            var option = Resources.OPTIONS;
            var cancel = Resources.CANCEL;
            var share = Resources.SHARE;
            var home = Resources.HOME;

            var selectedLogOption = await iPage.DisplayActionSheet(option, cancel, null, share, home);

            if (string.IsNullOrEmpty(selectedLogOption) || selectedLogOption == cancel)
            {
                return;
            }

            var viewModel = (BaseViewModel)iPage.BindingContext;
            if (selectedLogOption == share)
            {
                if (viewModel is PdfViewModel pdfViewModel)
                {
                    await pdfViewModel.SharePdf();
                }
            }
            else if (selectedLogOption == home)
            {
                await viewModel.ReturnToCorePage();
            }
        }
    }
}
