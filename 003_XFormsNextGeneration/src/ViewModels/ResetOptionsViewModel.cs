/*
 * Drives three reset actions: fetching the commissioning route again, trimming the commissioning
 * report up to a chosen date, and wiping the app's stored properties and secure storage. Each
 * action is a lazily created Command whose can-execute check is !IsBusy, and the report and
 * storage actions hold IsBusy while they run. Clearing the report persists it through _persistent,
 * stamps the user with the clear time and the cutoff, saves the user, then raises change
 * notifications so the two report text properties re-read Globals.
 */
using System;
using System.Threading.Tasks;
using NextGenerationDataService;
using Xamarin.Essentials;
using Xamarin.Forms;
using XFormsNextGeneration.Models;
using XFormsNextGeneration.Models.UI;

namespace XFormsNextGeneration.ViewModels
{
    internal class ResetOptionsViewModel : BaseViewModel
    {
        private Command _clearReport;
        private Command _resetRoute;
        private Command _resetMessages;

        public ResetOptionsViewModel(INavigation iNavigation)
        {
            _navigation = iNavigation;
            // Opened on 15 March, LatestResetDate holds 15 March and the default cutoff ResetDate
            // is 15 February.
            LatestResetDate = DateTime.Today;
            ResetDate = DateTime.Today.AddMonths(-1);
        }

        public DateTime ResetDate { get; set; }
        public DateTime LatestResetDate { get; set; }
        public string ReportContainsEntries => string.Format(Resources.REPORT_ENTRIES_COUNT, Globals.Report.NumberOfEntries());

        /// <summary>
        /// DateTime.MinValue on the user means no clear has been recorded, so the NONE text is
        /// shown instead of a date.
        /// </summary>
        public string LastClearedDate =>
            string.Format(Resources.REPORT_LAST_CLEARED,
                Globals.User.ReportLastClearedFrom == DateTime.MinValue
                    ? Resources.NONE
                    : Globals.User.ReportLastClearedFrom.ToShortDateString());

        public Command ResetRoute => _resetRoute ?? (_resetRoute = new Command(async () => await ResetCommissioningRoute(), () => !IsBusy));

        private async Task ResetCommissioningRoute()
        {
            // Refreshing needs the network; offline, an alert is shown and Globals.Route is left
            // as it was.
            if (!NetworkAvailable())
            {
                await Application.Current.MainPage.DisplayAlert(Resources.ERROR,
                    Resources.COMMISSIONING_ROUTE_RESET_OFFLINE,
                    Resources.OK);
                return;
            }
            Globals.Route = null;
            await new RouteRefresh().RefreshRoute();
            Globals.Logger?.Add(Resources.ROUTE_RESET);
            Toast.Popup(Resources.COMMISSIONING_ROUTE_RESET, false);
        }


        public Command ClearReport =>
            _clearReport ?? (_clearReport =
                new Command(async () => await ClearCommissioningReport(), () => !IsBusy));

        private async Task ClearCommissioningReport()
        {
            // The cutoff is midnight after ResetDate, so a ResetDate of 15 February 14:00 gives 16
            // February 00:00 and takes in the whole of the chosen day.
            var iDate = ResetDate.AddDays(1).Date;
            // The prompt shows how many entries fall before the cutoff; answering No returns
            // before IsBusy or any data changes.
            var answer = await Application.Current.MainPage.DisplayAlert(null,
                string.Format(Resources.DELETE_COMMISSIONING_REPORT, Globals.Report.NumberOfEntries(iDate)),
                Resources.YES, Resources.NO);

            if (!answer) return;

            IsBusy = true;
            try
            {
                var count = 0;
                // When every entry is older than the cutoff, the whole report is replaced by
                // an empty one, and the count taken just before that is what gets reported.
                if (Globals.Report.NumberOfEntries(iDate) == Globals.Report.NumberOfEntries(DateTime.MaxValue))
                {
                    count = Globals.Report.NumberOfEntries();
                    Globals.Report = new ReportActions();
                }
                else
                {
                    // A failed partial clear is only logged, leaving count at 0, yet the report is
                    // still persisted and the user still stamped as cleared.
                    try
                    {
                        count = Globals.Report.ClearEntriesOlderThan(iDate);
                    }
                    catch (Exception e)
                    {
                        Globals.Logger?.Add("Exception clearing report: " + e.Message);
                    }
                }

                _persistent.UpdateReport(Globals.Report, Globals.EndPoint.URL, Globals.EndPoint.Port,
                    Globals.User.UserID);

                // ReportLastCleared records when the action ran, while ReportLastClearedFrom
                // records the chosen cutoff that LastClearedDate displays.
                Globals.User.ReportLastCleared = DateTime.Now;
                Globals.User.ReportLastClearedFrom = ResetDate;
                SaveOrUpdateUser(Globals.EndPoint.URL, Globals.EndPoint.Port);
                OnPropertyChanged(nameof(LastClearedDate));
                OnPropertyChanged(nameof(ReportContainsEntries));
                Globals.Logger?.Add(string.Format(Resources.COMMISSIONING_REPORT_CLEARED_FROM, count, ResetDate));
                Toast.Popup(string.Format(Resources.COMMISSIONING_REPORT_CLEARED, count), false);
            }
            finally
            {
                IsBusy = false;
            }
        }

        public Command ResetMessages =>
            _resetMessages ?? (_resetMessages =
                new Command(ResetAppMessages, () => !IsBusy));

        private void ResetAppMessages()
        {
            IsBusy = true;
            try
            {
                // Every entry in Application.Current.Properties and every SecureStorage entry is
                // removed, not only message-related keys.
                Xamarin.Forms.Application.Current.Properties.Clear();
                SecureStorage.RemoveAll();
                Globals.Logger?.Add(Resources.APP_MESSAGES_RESET);
                Toast.Popup(Resources.APP_MESSAGES_RESET, false);
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
