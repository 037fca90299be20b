/*
 * Builds the app's PDF report from the sample report actions with every date selected, then reads
 * the written file back and looks for expected names in the raw text of its pages. The test first
 * sets the process-wide state the report reads: a fresh data folder, the signed-in user, the
 * endpoint and a colour resource on the current application.
 */
using System;
using System.Linq;
using System.Text;
using NextGenerationDataService;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using SqlCache;
using XFormsNextGeneration.Models;
using XFormsNextGeneration.Utils;
using XFormsNextGeneration.ViewModels;
using Xunit;

namespace Tests.Part003
{
    [Collection("003 app state")]
    public class PdfReportTests
    {
        [Fact]
        public void Report_of_the_sample_actions_is_written_as_a_pdf_naming_them()
        {
            AppState.UseFreshDataFolder();
            Globals.User = new NGUser(Guid.NewGuid()) { UserName = "operator", FullName = "Op Erator" };
            Globals.EndPoint = new ServerEndpoint { URL = "broker.test", Port = 1883 };
            // The report takes its colour from the app's resources; the app itself needs a phone to start.
            if (Xamarin.Forms.Application.Current == null)
                Xamarin.Forms.Application.Current = (Xamarin.Forms.Application)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(Xamarin.Forms.Application));
            Xamarin.Forms.Application.Current.Resources["CalnoraPrimaryBluePdfReport"] = Xamarin.Forms.Color.Blue;

            ReportActions actions = MockReport.GetMock();
            // Each key is an OLE Automation date converted with FromOADate; marking every item
            // selected puts all of the sample dates into the report.
            var dates = actions.AllReportSelectionItemsByDate().Select(d => new ReportSelectionViewModel.ReportItem(DateTime.FromOADate(d.Key), d.Value) { DateSelected = true }).ToList();
            var report = new EcPdfReport(actions);

            Assert.True(report.GeneratePdf(dates));

            // The report is written to the fixed path PdfHelpers.PdfFilename and read back from
            // there.
            string text = PdfText(PdfHelpers.PdfFilename);
            Assert.Contains("Contoso Energy", report.ReportTitle);
            foreach (string name in new[] { report.ReportTitle, "Gateway 1", "Gateway 4", "Functional location name", "Asset name", "Op Erator" })
                Assert.Contains(name, text);
        }

        /// <summary>The text shown by the pages' content streams (literal strings, as the fonts encode them).</summary>
        internal static string PdfText(string path)
        {
            var text = new StringBuilder();
            using (PdfDocument document = PdfReader.Open(path, PdfDocumentOpenMode.Import))
            {
                foreach (PdfPage page in document.Pages)
                    for (int i = 0; i < page.Contents.Elements.Count; i++)
                        text.Append(Encoding.Latin1.GetString(page.Contents.Elements.GetDictionary(i).Stream.UnfilteredValue));
            }
            return text.ToString();
        }
    }
}
