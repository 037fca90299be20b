/*
 * Lets the user pick report dates and generate a commissioning report PDF for them. The
 * constructor turns each date's device list from ReportActions into a ReportItem row, drops dates
 * with no devices, pre-selects today and sorts the rows newest first. GenerateReport can run only
 * while not busy and while EnableGenerateButton is set. It passes the selected rows to EcPdfReport
 * and opens PdfView on success, and IsBusy stays set until the PDF view reports through
 * MessagingCenter.
 */
namespace XFormsNextGeneration.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using NextGenerationDataService;
    using Xamarin.Forms;
    using Models;
    using Views;
    using Utils;

    public class ReportSelectionViewModel : BaseViewModel
    {
        private ReportActions   _report;
        private Command         _generateReport;
        private bool            _enableGenerateButton;
        public  bool            SettingDefaultDate { get; set; }

        /// <summary>
        /// One selectable date row. It builds three text columns, for event result, device name and
        /// time, each with one line per device in the same order, so the lines match up when shown
        /// side by side.
        /// </summary>
        public class ReportItem : INotifyPropertyChanged
        {
            private const string REPORT_DATE_FORMAT = "d MMM, yyyy";
            private const string REPORT_TIME_FORMAT = "HH:mm";
            private const int NAME_LENGTH_LIMIT = 20;
            private const string DOTS = "...";

            private DateTime    _reportDate;
            private readonly List<ReportSelectionItem>   _devices;
            private bool        _dateSelected;
            private bool        _detailsVisible;

            public event PropertyChangedEventHandler PropertyChanged;

            protected void OnPropertyChanged([CallerMemberName]string name = "")
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            }

            public DateTime Date => _reportDate;
            public string DateName { get; set; }
            public string NumberOfDevices { get; set; }
            public string SensorEvent { get; set; }
            public string LocationName { get; set; }
            public string Time { get; set; }

            public bool DetailsVisible
            {
                get { return _detailsVisible; }
                set { _detailsVisible = value; OnPropertyChanged(nameof(DetailsVisible)); }
            }

            public bool DownArrowVisible
            {
                get { return !DetailsVisible; }
                // The getter is the inverse of DetailsVisible, and the setter only raises a change
                // notification for this property.
                set { OnPropertyChanged(nameof(DownArrowVisible)); }
            }

            public Color ListViewItemColour => Color.Black;

            public Color DevicesColour => BaseViewModel._defaultTextColour;

            public ReportItem ListViewItem => this;

            public ReportItem(DateTime iDate, List<ReportSelectionItem> iDevices)
            {
                _reportDate = iDate;
                _devices = iDevices;

                DateName = iDate.ToString(REPORT_DATE_FORMAT);
                NumberOfDevices = String.Format(Resources.NUMBER_OF_DEVICES, _devices.Count);

                SensorEvent = String.Empty;
                LocationName = String.Empty;
                Time = String.Empty;
                foreach (ReportSelectionItem item in _devices)
                {
                    string result = PdfHelpers.GetCommissioningResultString(item.result);
                    SensorEvent = SensorEvent + result + Environment.NewLine;

                    string nameTruncatedSuffix = item.name;
                    // A name over 20 characters is cut to 20 and gets "..." added, so a
                    // 25-character name becomes 23 characters. Shorter names stay as they are.
                    if (nameTruncatedSuffix.Length > NAME_LENGTH_LIMIT)
                        nameTruncatedSuffix = nameTruncatedSuffix.Remove(NAME_LENGTH_LIMIT) + DOTS;
                    LocationName = LocationName + nameTruncatedSuffix + Environment.NewLine;

                    // HH:mm gives a 24-hour time, so a device commissioned at 2:05 pm shows 14:05.
                    string commissioningTime = item.date.ToString(REPORT_TIME_FORMAT);
                    Time = Time + commissioningTime + Environment.NewLine;
                }
            }

            public int DeviceCount => _devices.Count;

            public bool DateSelected
            {
                get { return _dateSelected; }
                set
                {
                    _dateSelected = value;
                    OnPropertyChanged(nameof(DateSelected));
                }
            }
        }

        public ReportSelectionViewModel(INavigation navigation, ReportActions iReport) : base()
        {
            _navigation = navigation;
            _report = iReport;
            ReportDates = new ObservableCollection<ReportItem>();

            foreach (KeyValuePair<int, List<ReportSelectionItem>> keyvaluepair in _report.AllReportSelectionItemsByDate())
            {
                // The key is an OLE Automation date number, and a whole number gives midnight of
                // that day, so the row date has no time part.
                var reportItem = new ReportItem(DateTime.FromOADate(keyvaluepair.Key), keyvaluepair.Value);
                
                // Pre-select today.
                if (reportItem.Date.Date == DateTime.Now.Date)
                {
                    SettingDefaultDate = true;
                    reportItem.DateSelected = true;
                }

                // A date with no devices is not added, even when it is today.
                if (reportItem.DeviceCount != 0)
                    ReportDates.Add(reportItem);
            }

            // Replaces the collection with a new one sorted newest first. ReportDateComparer
            // compares ascending, and OrderByDescending reverses it.
            ReportDates = OrderByDescendingDate(ReportDates);
        }

        public void ReportSelectionViewModel_Appearing()
        {
            // When today was pre-selected, each appearance selects today's row again and clears
            // every other selection.
            if(SettingDefaultDate)
            foreach (var reportItem in ReportDates)
                reportItem.DateSelected = reportItem.Date.Date == DateTime.Now.Date;
        }

        public ObservableCollection<ReportItem> ReportDates { get; set; }

        public Command GenerateReport
        {
            get
            {
                // Created once on first read. EnableGenerateButton and SetControlIsBusy both call
                // ChangeCanExecute on it, so the button follows both flags.
                _generateReport = _generateReport ?? new Command(() =>
                {
                    GenerateReportToPdf();
                }, () => {
                    return (!IsBusy && EnableGenerateButton);
                });
                return _generateReport;
            }
        }

        private bool OneOrMoreDatesSelected()
        {
            // Returns true at the first selected row, and false when no row is selected or the
            // list is empty.
            foreach (ReportItem reportItem in ReportDates)
            {
                if (reportItem.DateSelected)
                    return true;
            }

            return false;
        }

        private void GenerateReportToPdf()
        {
            IsBusy = true;

            // IsBusy stays true until the PDF view sends its busy message or generation fails;
            // the handler unsubscribes itself so it runs only once.
            MessagingCenter.Subscribe<PdfViewModel>(this, PDF_VIEW_BUSY_MESSAGE, s => 
            {
                IsBusy = false;
                MessagingCenter.Unsubscribe<PdfViewModel>(this, PDF_VIEW_BUSY_MESSAGE);
            });

            EcPdfReport report = new EcPdfReport(_report);
            // Only rows with DateSelected set go into the report.
            if (report.GeneratePdf(ReportDates.ToList().FindAll(r => r.DateSelected)))
            {
                PdfView view = new PdfView(report.ReportTitle);
                Device.BeginInvokeOnMainThread(() =>
                {
                    _navigation.PushAsync(view);
                });
            }
            else
            {
                // On failure no PDF view will send the busy message, so the one-shot subscription
                // is removed and IsBusy is cleared here.
                MessagingCenter.Unsubscribe<PdfViewModel>(this, PDF_VIEW_BUSY_MESSAGE);
                IsBusy = false;
                Device.BeginInvokeOnMainThread(() =>
                {
                    Application.Current.MainPage.DisplayAlert(null,  Resources.GENERATE_REPORT_ERROR, Resources.OK);
                });
            }
        }

        public bool EnableGenerateButton
        {
            get { return _enableGenerateButton; }
            set
            {
                _enableGenerateButton = value;
                GenerateReport.ChangeCanExecute();
                OnPropertyChanged(nameof(EnableGenerateButton));
            }
        }

        protected override void SetControlIsBusy()
        {
            GenerateReport.ChangeCanExecute();
        }

        private ObservableCollection<ReportItem> OrderByDescendingDate(ObservableCollection<ReportItem> reportDates)
        {
            return new ObservableCollection<ReportItem>(
                reportDates.OrderByDescending(num => num, new ReportDateComparer())
            );
        }
    }

    /// <summary>
    /// Orders report rows by their full date and time, earliest first.
    /// </summary>
    public class ReportDateComparer : IComparer<ReportSelectionViewModel.ReportItem>
    {
        public int Compare(ReportSelectionViewModel.ReportItem d1, ReportSelectionViewModel.ReportItem d2)
        {
            return d1.Date.CompareTo(d2.Date);
        }
    }

    /// <summary>
    /// Orders sensor locations and gateways by commissioning time, newest first, because it
    /// compares d2 against d1. Any other NGBase type counts as DateTime.MinValue, so it sorts after
    /// all dated items.
    /// </summary>
    public class CommissioningDateComparer : IComparer<NGBase>
    {
        public int Compare(NGBase d1, NGBase d2)
        {
            // Compare device dates not object dates.
            DateTime d1date = DateTime.MinValue;
            DateTime d2date = DateTime.MinValue;

            if (d1 is NGSensorLocation sensorLocatiom1)
                d1date = sensorLocatiom1.CommissioningDateTime;

            if (d1 is NGGateway gw1)
                d1date = gw1.CommissioningDateTime;

            if (d2 is NGSensorLocation sensorLocatiom2)
                d2date = sensorLocatiom2.CommissioningDateTime;

            if (d2 is NGGateway gw2)
                d2date = gw2.CommissioningDateTime;

            return d2date.CompareTo(d1date);
        }
    }
}
