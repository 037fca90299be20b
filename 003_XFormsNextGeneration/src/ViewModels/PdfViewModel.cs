/*
 * Shows a generated commissioning report and lets the user close it or share it. Both commands are
 * created on first read and share the IsBusy flag: each can run only while IsBusy is false, and
 * each sets it while working. Sharing copies the PDF at PdfHelpers.PdfFilename into a per-day file
 * in the reports subfolder of the cache folder, after deleting earlier PDFs there. It then hands
 * that copy to the IShare service from the DependencyService.
 */
namespace XFormsNextGeneration.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System.IO;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Models;
    using Utils;

    internal class PdfViewModel : BaseViewModel
    {
        public const string APP_PDF_FOLDER_NAME = "reports";

        private readonly string _reportTitle;
        private Command _cancelCommand;
        private Command _shareCommand;

        public PdfViewModel(INavigation navigation, string reportTitle) : base()
        {
            _navigation = navigation;
            _reportTitle = reportTitle;
        }

        public string HeaderText => Resources.COMMISSIONING_REPORT;

        public Command CancelCommand
        {
            get
            {
                // Created once and reused, so the binding always sees the same Command instance.
                _cancelCommand = _cancelCommand ?? new Command(async () =>
                {
                    await CloseView();
                }, () => !IsBusy);
                return _cancelCommand;
            }
        }

        private async Task CloseView()
        {
            // IsBusy is left set because the page is being removed, so the !IsBusy checks of both
            // commands stay false while the pop runs.
            IsBusy = true;
            await _navigation.PopModalAsync();
        }

        public Command Share
        {
            get
            {
                _shareCommand = _shareCommand ?? new Command(async () =>
                {
                    await SharePdf();
                }, () => !IsBusy);
                return _shareCommand;
            }
        }

        public async Task SharePdf()
        {
            IsBusy = true;
            IShare shareDialog = DependencyService.Get<IShare>();
            // With no IShare service registered this clears IsBusy and returns.
            if (shareDialog == null) { IsBusy = false; return; }

            try
            {
                // The name is the report title, a space, today's date in the current culture's
                // long date form, then .pdf, so sharing twice on one day gives the same name.
                string    pdfName = _reportTitle + " " + DateTime.Now.Date.ToLongDateString() + ".pdf";
                pdfName = Path.Combine(FileSystem.CacheDirectory, APP_PDF_FOLDER_NAME, pdfName);
                string    dir     = Path.GetDirectoryName(pdfName);

                // Creates the reports folder on first use and does nothing if it already exists.
                Directory.CreateDirectory(dir);

                // Purge old report files
                IEnumerable<string> existingPdfFiles = Directory.EnumerateFiles(Path.GetDirectoryName(pdfName), 
                                                                       "*.pdf", 
                                                                       SearchOption.TopDirectoryOnly);
                var deleted = new List<string>();
                // Every PDF in the folder is deleted, including one with today's name, so the
                // FileMode.CreateNew below can succeed on a repeated share.
                foreach (string pdf in existingPdfFiles)
                {
                    deleted.Add(pdf);
                    File.Delete(pdf);
                    Models.Globals.Logger?.Add($"   > {pdf}");
                }
                Models.Globals.Logger?.Add($"{dir} contained {deleted.Count} previous report files");

                // FileMode.Open throws if the generated report file is absent, and the catch below
                // turns that into an alert.
                using (FileStream fs = new FileStream(PdfHelpers.PdfFilename, FileMode.Open))
                {
                    using (FileStream output = new FileStream(pdfName, FileMode.CreateNew))
                        fs.CopyTo(output);
                }

                if (File.Exists(pdfName))
                    await shareDialog.Show(Resources.SHARE_COMMISSIONING_REPORT, 
                                           _reportTitle, 
                                           string.Format(Resources.SHARE_COMMISSIONING_REPORT_MESSAGE_BODY, 
                                                        Environment.NewLine, 
                                                        AppInfo.Name, 
                                                        Path.GetFileNameWithoutExtension(pdfName),
                                                        Models.Globals.User.FullName),
                                          pdfName);
            }
            catch (Exception e)
            {
                // A failure in naming, purging, copying or showing the dialog ends here, and the
                // finally block still clears IsBusy.
                await Application.Current.MainPage.DisplayAlert(null, Resources.CANNOT_SHARE, Resources.OK);
                Models.Globals.Logger?.Add("Cannot share file: " + e.Message);
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
