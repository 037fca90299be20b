using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Essentials;
using NextGenerationDataService;
using XFormsNextGeneration.Models;
using XFormsNextGeneration.Views;
using SqlCache;

namespace XFormsNextGeneration.ViewModels
{
    public class BaseViewModel : INotifyPropertyChanged
    {
        public delegate void ViewResult(object sender, bool success);
        public event ViewResult ViewResultEvent;

        public const string LISTVIEW_ENABLE_MESSAGE = "EnableListView";
        public const string SCANNED_SENSOR_VIEW_UPDATE_MESSAGE = "UpdateScannedSensorView";
        public const string SCANNED_GATEWAY_VIEW_UPDATE_MESSAGE = "UpdateScannedGatewayView";
        public const string PDF_VIEW_BUSY_MESSAGE = "PdfViewBusy";
        public const string OFFLINE_COMM_CHANGE_MESSAGE = "OfflineCommissioningChanged";
        private const int CORE_SCREEN_COUNT = 1;
        private const int WAIT_TIMEOUT_SECONDS = 2;
        public const string APPLICATION_LOG_ID = "application";
        public const string LAST_RUN_TIME = "LastRunTime";
        public const string LAST_RUN_BUILD = "LastRunBuild";
        public const string LAST_RUN_VERSION = "LastRunVersion";
        protected bool _isBusy;

        protected INavigation _navigation;

        public double NavigationBarHeight { get => (double)Xamarin.Forms.Application.Current.Resources["NavigationBarHeight"]; }

        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                _isBusy = value;
                SetControlIsBusy();
                OnPropertyChanged();
            }
        }
        public bool IsNotBusy
        {
            get => !IsBusy;
            set => IsBusy = !value;
        }

        public virtual bool ShouldShowCancelButton
        {
            get => true;
            set => OnPropertyChanged();
        }

        protected virtual void SetControlIsBusy()
        {
        }

        public bool RunningInDebug
        {
            get
            {
                bool debug = false;
#if DEBUG
                debug = true;
#endif
                return debug;
            }
        }

        public bool IsModal()
        {
            Page page = ThisPage();

            if (page.GetType() == typeof(NavigationPage))
            {
                return page.Navigation.ModalStack.Any(p => ((NavigationPage)p).CurrentPage.Equals(page));

            }
            else
            {
                return page.Navigation.ModalStack.Any(p => p.Equals(page));
            }
        }

        public async Task<Page> PopAllModals()
        {
            Page modalPage = null;

            if (_navigation.ModalStack.Count() == 0)
            {
                return null;
            }
            else
            {
                int modalCount = _navigation.ModalStack.Count();
                for (int i = 0; i < modalCount; i++)
                {
                    modalPage = await _navigation.PopModalAsync(false);
                }

                return modalPage;
            }
        }

        /// <summary>
        /// Remove a page from the back of the stack
        /// </summary>
        /// <param name="iPageIndex"></param>
        protected static void DropPageFromStack(int iPageIndex)
        {
            if (Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.Count != 0)
            {
                Xamarin.Forms.Application.Current.MainPage.Navigation.RemovePage(Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack[iPageIndex]);
            }
        }

        async Task ReturnToAPage(int iPagePosition)
        {
            IsBusy = true;

            try
            {
                while ((_navigation.NavigationStack.Count > 0) && (_navigation.NavigationStack.Count > (iPagePosition + 1)))
                {
                    DropPageFromStack(_navigation.NavigationStack.Count - 2);
                }

                await _navigation.PopAsync();
            }
            catch (Exception problemReturningToAPage)
            {
                Globals.Logger?.Add(string.Format("ReturnToAPage: {0}", problemReturningToAPage.Message));
            }
            finally
            {
                IsBusy = false;
            }
        }

        public async Task ReturnToFirstStepPage()
        {
            IsBusy = true;

            while (_navigation.NavigationStack.Count > 2)
            {
                await _navigation.PopAsync();
            }

            IsBusy = false;
        }

        /// <summary>
        /// Go back to the second page on the stack (the first one is Core)
        /// </summary>
        /// <returns>The to second step page.</returns>
        public async Task ReturnToSecondStepPage()
        {
            await ReturnToAPage(2);
        }

        /// <summary>
        /// Go back to the third page on the stack (the first one is Core)
        /// </summary>
        /// <returns>The to third step page.</returns>
        public async Task ReturnToThirdStepPage()
        {
            await ReturnToAPage(3);
        }

        internal async Task ReturnToCorePage()
        {
            DisconnectBle();

            await _navigation.PopToRootAsync();
        }

        /// <summary>
        /// Determens if this is topmost page
        /// </summary>
        /// <returns><c>true</c>, if this page is visible, <c>false</c> otherwise.</returns>
        internal bool ThisIsTopPage()
        {
            return ThisPage().BindingContext == this;
        }

        internal Page ThisPage()
        {
            int topPageIndex = ((App)Xamarin.Forms.Application.Current).MainPage.Navigation.NavigationStack.Count - 1;

            return ((App)Xamarin.Forms.Application.Current).MainPage.Navigation.NavigationStack[topPageIndex];
        }

        internal View ThisView()
        {
            return ((ContentPage)ThisPage()).Content;
        }

        public static void DisconnectBle()
        {
            if (Globals.CurrentBle != null)
            {
                // Hardware types requires explicit disconnect
                Device.BeginInvokeOnMainThread(async () =>
                {
                    if (Globals.CurrentBle is BLESensor sensorBle)
                    {
                        await sensorBle.RestoreCurrentSensorMode(false);
                        await sensorBle.Disconnect();
                        sensorBle.ClearLoggingDelegates();
                    }
                    else if (Globals.CurrentBle is BLEGateway gatewayBle)
                    {
                        await gatewayBle.Disconnect();
                        gatewayBle.ClearLoggingDelegates();
                        Globals.CurrentBle = null;
                    }
                    else if (Globals.CurrentBle is GatewayCommunications gatewayHardware)
                    {
                        await gatewayHardware.DisconnectGatewayAsync("BaseViewModel.DisconnectBle");
                        Globals.CurrentBle = null;
                    }

                });
            }

            if (SocketListener.HasInstance())
            {
                SocketListener.Instance.ClearAllHandlers();
            }
        }

        public static void CommsLog(string iLog)
        {
            Globals.Logger?.Add(iLog);
        }

        protected object GetApplicationValue(string iKey)
        {
            if (Application.Current.Properties.ContainsKey(iKey))
            {
                return Application.Current.Properties[iKey] as string ?? string.Empty;
            }

            return null;
        }

        protected async Task SetApplicationValue(string iKey , object iValue)
        {
            try
            {
                Application.Current.Properties[iKey] = iValue;
                await Application.Current.SavePropertiesAsync();
            }
            catch (Exception x)
            {
                CommsLog(x.Message);
            }
        }

        protected void RaiseViewResultEvent(object sender, bool success)
        {
            if (ViewResultEvent != null)
            {
                ViewResultEvent(sender, success);
            }
        }

        #region INPC
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string name = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        protected static Color _defaultTextColour = (Color)Xamarin.Forms.Application.Current.Resources["Dark50"];
        #endregion

        #region RESOURCE FUNCTIONS
        private string _baseResource;
        public string BaseResource
        {
            get
            {
                _baseResource = _baseResource ?? Assembly.GetExecutingAssembly().FullName.Split(',').FirstOrDefault();
                return _baseResource;
            }
        }

        protected ImageSource PlatformImageResource(string resource)
        {
            return ImageSource.FromResource(BaseResource + "." + resource);
        }

        protected string PlatformImagePath(string resource)
        {
            return BaseResource + "." + resource;
        }
        #endregion

        #region MENU COMMANDS
        Command _support;
        public Command Support
        {
            get
            {
                _support = _support ?? new Command( async () => await GoToSupport(), () => !IsBusy);
                return _support;
            }
        }

        internal async Task GoToSupport()
        {
            IsBusy = true;

            await _navigation.PushAsync(new SupportView());
            IsBusy = false;
        }
        #endregion

        #region MANAGE FIRMWARE COMMAND
        Command _viewFirmware;
        public Command ViewFirmware
        {
            get
            {
                _viewFirmware = _viewFirmware ?? new Command(async () => await GoToViewFirmware(), () => !IsBusy);
                return _viewFirmware;
            }
        }

        internal async Task GoToViewFirmware()
        {
            await _navigation.PushAsync(new ManageFirmwareView());
        }
        #endregion

        #region GATEWAY SETUP COMMAND
        Command _gatewaySetup;
        public Command GatewaySetup
        {
            get
            {
                _gatewaySetup = _gatewaySetup ?? new Command(async () => await GoToGatewaySetup(), () => !IsBusy);
                return _gatewaySetup;
            }
        }

        protected async Task GoToGatewaySetup()
        {
            IsBusy = true;
            await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("NOTE!", "Gateway setup not implemented yet!", "Close");
            IsBusy = false;
        }
        #endregion

        #region VIEW LOGS COMMAND
        Command _viewLogs;
        public Command ViewLogs
        {
            get
            {
                _viewLogs = _viewLogs ?? new Command(async () => await GoToViewLogs(), () => !IsBusy);
                return _viewLogs;
            }
        }

        /// <summary>
        /// List any existing logs and go to the view.
        /// </summary>
        /// <returns></returns>
        internal async Task GoToViewLogs()
        {
            try
            {
                FlushLogs();
                SimpleLogger.LogDirectory(string.Empty); // creates log directory on new devices

                List<string> fileAliases = new List<string>();

                // select a server directory and list its files
                string directoryName = $"{Globals.EndPoint.URL}-{Globals.EndPoint.Port}";

                if (string.IsNullOrEmpty(directoryName) == false)
                {
                    var userFiles = Directory.GetFiles(SimpleLogger.LogDirectory(directoryName), "*.log");

                    var files = userFiles.ToList<string>();
                    if (files.Count > 1)
                    {
                        List<FileEntry> filesOrderedByDate = new List<FileEntry>();

                        foreach (string file in files)
                        {
                            DateTime date = File.GetLastWriteTime(file);
                            filesOrderedByDate.Add(new FileEntry { FileName = file, FileDate = date });
                        }

                        FileEntry.Sort(filesOrderedByDate);

                        files.Clear();
                        foreach (var item in filesOrderedByDate)
                        {
                            files.Add(item.FileName);
                        }
                    }

                    fileAliases.AddRange(files);
                }

                if (fileAliases.Count() != 0)
                {
                    IsBusy = true;
                    string title = Resources.APPLICATION_LOGS;
                    string instruction = Resources.APPLICATION_LOG_SELECT;

                    await _navigation.PushAsync(new GeneralSelectView(title, instruction, fileAliases, typeof(LogView)));
                    IsBusy = false;
                }
                else
                {
                    await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(null, Resources.APPLICATION_LOG_EMPTY, Resources.OK);
                }
            }
            catch (Exception problemReadFromStorage)
            {
                Globals.Logger?.Add(string.Format("Exception listing log files: {0}", problemReadFromStorage.Message));
                await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(null, Resources.NO_ACCESS_TO_STORAGE, Resources.OK);
            }
        }

        internal class FileEntry
        {
            public string FileName { get; set; }
            public DateTime FileDate { get; set; }

            /// <summary>
            /// Order the entries with the newest file first
            /// </summary>
            /// <param name="iList"></param>
            internal static void Sort(List<FileEntry> iList)
            {
                List<FileEntry> sortedEntries = iList.OrderByDescending(entry => entry, new MeasurementDateComparer()).ToList();
                iList.Clear();
                iList.AddRange(sortedEntries);
            }
        }

        private class MeasurementDateComparer : IComparer<FileEntry>
        {
            public int Compare(FileEntry d1, FileEntry d2)
            {
                return d1.FileDate.CompareTo(d2.FileDate);
            }
        }
        #endregion

        #region VIEW PROGRESS COMMANDS

        Command _viewProgress;
        public Command ViewProgress
        {
            get
            {
                _viewProgress = _viewProgress ?? new Command(async () => await GoToViewProgress(), () => !IsBusy);
                return _viewProgress;
            }
        }

        internal async Task GoToViewProgress()
        {
            IsBusy = true;
            await _navigation.PushAsync(new ProgressStartView(Globals.Route));
            IsBusy = false;
        }
        #endregion

        #region LOGOUT COMMANDS

        Command _logOut;
        public Command LogOut
        {
            get
            {
                _logOut = _logOut ?? new Command(async () => await GoToLogOut(), () => !IsBusy);
                return _logOut;
            }
        }

        internal async Task GoToLogOut()
        {
            IsBusy = true;
            await LogOutUserAsync();
            IsBusy = false;
        }

        internal async Task LogOutUserAsync(bool iMaintainUserName=false)
        {
            string lastUser = string.Empty;

            try
            {
                lastUser = iMaintainUserName ? Globals.Settings.LastUser : string.Empty;

                Globals.Settings.UserLoggedIn = false;
                _persistent.UpdateUserSetting(Globals.Settings);

                if (!SaveOrUpdateUser(Globals.EndPoint.URL, Globals.EndPoint.Port))
                {
                    Globals.Logger?.Add("There was an error updating the user information");
                }

                if (!SaveOrUpdateRoute(Globals.EndPoint.URL, Globals.EndPoint.Port))
                {
                    Globals.Logger?.Add("There was an error updating the route");
                }

                if (!UpdateReport(Globals.EndPoint.URL, Globals.EndPoint.Port))
                {
                    Globals.Logger?.Add("There was an error updating the commissioning report");
                }

                StopUserLogging();

                StartingOptionsViewModel startingOptionsViewModel = this as StartingOptionsViewModel;
                if (startingOptionsViewModel != null)
                {
                    startingOptionsViewModel.StopSessionTimer();
                }

                // clear the stored password
                BaseViewModel.ClearPassword();
            }
            catch (Exception unableToLogOut)
            {
                Globals.Logger?.Add($"There was an error logging out: {unableToLogOut.Message}");
            }
            finally
            {
                Globals.User = null;
                Globals.Route = null;
                Globals.Report = null;
                Globals.UserPassword = string.Empty;
            }

            await _navigation.PushAsync(new LoginView(lastUser));
            // reset navigation stack to be just 'login'
            while (Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.Count > 1)
            {
                DropPageFromStack(0);
            }
        }
        #endregion
        protected PersistentStorage _persistent = PersistentStorage.Instance;
        /// <summary>
        /// Add to the User to the cache and link with Server and Port
        /// </summary>
        /// <param name="iBrokerURL"></param>
        /// <param name="iPort"></param>
        /// <returns>True on success</returns>
        internal bool SaveOrUpdateUser(string iBrokerURL, int iPort)
        {
            if ((Globals.User == null) || (Globals.User.UserName == null))
            {
                return false;
            }

            if (_persistent.UserSessionExists(iBrokerURL, iPort, Globals.User.UserName))
            {
                return _persistent.UpdateUserSession(iBrokerURL, iPort, Globals.User) == 1;
            }
            else
            {
                return _persistent.AddUserSession(iBrokerURL, iPort, Globals.User) != null;
            }
        }

        /// <summary>
        /// Add/update route to the cache
        /// 
        /// Route: A route is the user's series of steps around a single site which includes at least one commissioning step. 
        ///        This collates live and complete routes so it’s possible to retrieve incomplete routes (since the user logged in), or 
        ///        a completed route stamped with its completion date. A complete route is a route that has a completion date.
        ///        Since the user may stop commissioning and restart without completing a route, it’s possible to have more than one 
        ///        incomplete route on the server, but the cache is used to store only one (this is accessible with Globals.Route). 
        ///        A new route is created every time the user logs in, and is replaced by the newest active route when one exists.
        /// </summary>
        /// <param name="iBrokerURL"></param>
        /// <param name="iPort"></param>
        /// <returns>True on success</returns>
        internal bool SaveOrUpdateRoute(string iBrokerURL, int iPort)
        {
            if ((Globals.User == null) || (Globals.User.UserName == null))
            {
                return false;
            }

            if (_persistent.RouteExists(iBrokerURL, iPort, Globals.User.UserID) && Globals.Route != null)
            {
                return _persistent.UpdateRoute(Globals.Route) == 1;
            }
            else
            {                
                _persistent.AddRoute(iBrokerURL, iPort, Globals.Route);
                return true;
            }
        }

        /// <summary>
        /// Report: A report is a user's complete or incomplete commissioning "session".
        /// Only one report can exist for one user, can be started offline, and can be exported to JSON and CSV.
        /// Its route is populated with an ID and a site URL by the server when it’s uploaded, so a site can be shared by multiple reports.
        /// </summary>
        /// <param name="iBrokerURL"></param>
        /// <param name="iPort"></param>
        /// <returns></returns>
        internal bool UpdateReport(string iBrokerURL, int iPort)
        {
            if ((Globals.User == null) || (Globals.User.UserName == null))
            {
                return false;
            }

            if (!SaveOrUpdateRoute(iBrokerURL, iPort))
            {
                Globals.Logger?.Add("There was an error updating the route");
            }

            if ((_persistent.ReportExists(iBrokerURL, iPort, Globals.User.UserID)) && Globals.Report != null)
            {
                return _persistent.UpdateReport(Globals.Report, iBrokerURL, iPort, Globals.User.UserID) == 1;
            }
            else
            {
                Globals.Logger?.Add("No commissioning report - creating new one");
                Globals.Report = new ReportActions();

                return _persistent.AddReport(iBrokerURL, iPort, Globals.Report, Globals.User.UserID) != null;
            }
        }

        public bool NetworkAvailable()
        {
            NetworkAccess access = Connectivity.NetworkAccess;
            return access == NetworkAccess.Internet || access == NetworkAccess.Local;
        }

        public static async Task StorePassword(string iPassword)
        {
            string key = Globals.Settings.ApplicationID.ToString();
            if (Xamarin.Essentials.DeviceInfo.DeviceType == DeviceType.Physical)
            {
                await SecureStorage.SetAsync(key, iPassword);
            }
            else
            {
                Application.Current.Properties[key] = iPassword;
                await Application.Current.SavePropertiesAsync();
            }
        }

        public static void ClearPassword()
        {
            string key = Globals.Settings.ApplicationID.ToString();
            if (Xamarin.Essentials.DeviceInfo.DeviceType == DeviceType.Physical)
            {
                SecureStorage.Remove(key);
            }
            else
            {
                Application.Current.Properties.Remove(key);
            }
        }

        public static async Task<string> GetPassword()
        {
            string iKey = Globals.Settings.ApplicationID.ToString();
            if (Xamarin.Essentials.DeviceInfo.DeviceType == DeviceType.Physical)
            {
                return await SecureStorage.GetAsync(iKey);
            }
            else
            {
                return (string)Application.Current.Properties[iKey];
            }
        }

        public double EditHeightRequest
        {
            get
            {
                if(Device.RuntimePlatform == "iOS")
                {
                    return 40D;
                }
                else
                {
                    return 52D;
                }
            }
        }

        public double EditFontSize
        {
            get
            {
                if (Device.RuntimePlatform == "iOS")
                {
                    return 24D;
                }
                else
                {
                    return 14D;
                }
            }
        }

        public double LabelFontSize
        {
            get
            {
                if (Device.RuntimePlatform == "iOS")
                {
                    return 18D;
                }
                else
                {
                    return 14D;
                }
            }
        }

        public double SwitchFontSize
        {
            get
            {
                if (Device.RuntimePlatform == "iOS")
                {
                    return 16D;
                }
                else
                {
                    return 14D;
                }
            }
        }

        /// <summary>
        /// Turn logging on or off
        /// </summary>
        internal void SetUpUserLogging()
        {
            if (Globals.User.Logging)
            {
                string directoryName = $"{Globals.EndPoint.URL}-{Globals.EndPoint.Port}";
                Globals.ApplicationLog?.Add($"User logging started for {Globals.User?.UserName}");

                string directory = SimpleLogger.LogDirectory(directoryName);
                if (Directory.Exists(directory))
                {
                    try
                    {
                        string filename = Path.Combine(directory, SimpleLogger.LogFileName(Globals.User.UserName, Globals.User.CompanyName, Globals.User.DailyLog));
                        Globals.Logger = new SimpleLogger(filename, false);

                        Globals.Logger.Add($"Company: {Globals.User.CompanyName}");
                        Globals.Logger.FirstWrite();
                        Globals.ApplicationLog?.Add($"Log file: {filename}");
                    }
                    catch (Exception problemCreatingFile)
                    {
                        Debug.WriteLine($"There was a problem creating the logging file: {problemCreatingFile}");
                    }
                }

            }
            else
            {
                Globals.ApplicationLog?.Add($"User logging stopped for {Globals.User?.UserName}");
                Globals.Logger?.Finish();
                Globals.Logger = null;
            }
        }

        internal void StopUserLogging()
        {
            if (Globals.User != null && Globals.User.Logging)
            {
                Globals.Logger?.Finish();
                Globals.Logger = null;
            }
        }

        internal void FlushLogs()
        {
            Globals.Logger?.ForceWrite();
            Globals.ApplicationLog?.ForceWrite();
        }
        // offline commissioning
        public Color OfflineCommissioningHeaderColor
        {
            get
            {
                if (!OfflineCommissioningOptionsAreVisible)
                {
                    return (Color)Xamarin.Forms.Application.Current.Resources["PageBackground"];
                }
                else if (!OfflineCommissioningIsActive)
                {
                    return Color.LightGray;
                }
                else
                {
                    return Color.LightGreen;
                }
            }
        }

        public string ActivateIconId
        {
            get
            {
                if (!OfflineCommissioningOptionsAreVisible)
                {
                    return $"{Assembly.GetExecutingAssembly().FullName.Split(',').FirstOrDefault()}.Resources.settings_remote_black_24dp.svg";
                }
                else
                {
                    return $"{Assembly.GetExecutingAssembly().FullName.Split(',').FirstOrDefault()}.Resources.baseline-close-24px.svg";
                }
            }
        }

        public float IconColumnWidth
        {
            get
            {
                if (!OfflineCommissioningOptionsAreVisible)
                {
                    return 200;
                }
                else
                {
                    return 40;
                }
            }
        }

        public Color ActiveIconTintColour
        {
            get
            {
                if (!OfflineCommissioningIsActive || OfflineCommissioningOptionsAreVisible)
                {
                    return (Color)Xamarin.Forms.Application.Current.Resources["Dark70"];
                }
                else
                {
                    return Color.Green;
                }
            }
        }

        Command _offlineCommissioning;
        public Command OfflineCommissioning
        {
            get
            {
                _offlineCommissioning = _offlineCommissioning ?? new Command(async () => await GoToOfflineCommissioning(), () => !IsBusy);
                return _offlineCommissioning;
            }
        }

        internal async Task GoToOfflineCommissioning()
        {
            MessagingCenter.Subscribe<OfflineCommissioningView>(this, OFFLINE_COMM_CHANGE_MESSAGE, (sender) =>
            {
                OfflineCommissioningSelected = Globals.User.OfflineCommissioning;
                SaveOrUpdateUser(Globals.EndPoint.URL, Globals.EndPoint.Port);
                UpdateOfflineCommissioningBindings();

                MessagingCenter.Unsubscribe<OfflineCommissioningView>(this, OFFLINE_COMM_CHANGE_MESSAGE);
            });
            await _navigation.PushAsync(new OfflineCommissioningView());
        }

        public bool OfflineCommissioningIsActive
        {
            get
            {
                return Globals.User.OfflineCommissioning;
            }
            set
            {
                Globals.User.OfflineCommissioning = value;
                SaveOrUpdateUser(Globals.EndPoint.URL, Globals.EndPoint.Port);
                UpdateOfflineCommissioningBindings();
            }
        }

        public bool OfflineCommissioningSelected
        {
            get
            {
                return OfflineCommissioningIsActive;
            }
            set
            {
                OfflineCommissioningIsActive = value;
            }
        }

        public bool OfflineCommissioningOptionsAreVisible
        {
            get
            {
                return Globals.User.OfflineCommissioningBannerOpen;
            }
            set
            {
                Globals.User.OfflineCommissioningBannerOpen = value;
                SaveOrUpdateUser(Globals.EndPoint.URL, Globals.EndPoint.Port);
                UpdateOfflineCommissioningBindings();
            }
        }

        Command _offlineCommissioningToggleDetails;
        public Command OfflineCommissioningToggleDetails
        {
            get
            {
                _offlineCommissioningToggleDetails = _offlineCommissioningToggleDetails ?? new Command(() => ToggleOfflineCommissioningDetails(), () => !IsBusy);
                return _offlineCommissioningToggleDetails;
            }
        }

        private void ToggleOfflineCommissioningDetails()
        {
            OfflineCommissioningOptionsAreVisible = !OfflineCommissioningOptionsAreVisible;
            UpdateOfflineCommissioningBindings();
        }

        public bool ShowDetailsButton
        {
            get { return !(this is CommissionSensorViewModel); }
        }

        public void UpdateOfflineCommissioningBindings()
        {
            OnPropertyChanged(nameof(OfflineCommissioningIsActive));
            OnPropertyChanged(nameof(OfflineCommissioningSelected));
            OnPropertyChanged(nameof(OfflineCommissioningOptionsAreVisible));
            OnPropertyChanged(nameof(OfflineCommissioningHeaderColor));
            OnPropertyChanged(nameof(ActivateIconId));
            OnPropertyChanged(nameof(ActiveIconTintColour));
            OnPropertyChanged(nameof(IconColumnWidth));

            if (this is CommissionSensorViewModel)
            {
                OnPropertyChanged("CommissioningInOfflineMode");
                OnPropertyChanged("ShowOfflineCommissioningHeader");
                OnPropertyChanged(nameof(ShowDetailsButton));
            }
        }
    }
}
