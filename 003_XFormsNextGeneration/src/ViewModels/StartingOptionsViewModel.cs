/*
 * Drives the start screen: three commands open the sensor scan, gateway scan and report pages, a
 * fourth refreshes the route, and a cloud icon shows sync and network state. IsBusy gates all four
 * commands. GlobalAppStates.LastSync is stamped when a sync starts and again when the
 * "RouteRefreshed" message arrives; it both blocks rapid repeat taps and decides how long the icon
 * shows "synced". SyncStatus is written by connectivity events, by SyncNowAsync and by the cloud
 * timer, and read by the icon properties. The view re-reads those properties after
 * UpdateSessionInfo raises change notifications. CheckLoginRefreshAsync starts a one-shot timer
 * whose handler calls it again, so the session check keeps repeating until the session expires,
 * settings are missing or StopSessionTimer is called.
 */
using Microsoft.AppCenter.Analytics;
using NextGenerationDataService;
using SqlCache;
using System;
using System.Threading.Tasks;
using System.Timers;
using Xamarin.Forms;
using Xamarin.Essentials;
using XFormsNextGeneration.Models;
using XFormsNextGeneration.Utils;
using XFormsNextGeneration.Views;

namespace XFormsNextGeneration.ViewModels
{
    public class StartingOptionsViewModel : BaseViewModel
    {
        /// <summary>
        /// Used when more than a minute of session remains; under a minute, CheckLoginRefreshAsync
        /// checks every 1000 ms instead.
        /// </summary>
        const double SESSION_CHECK_INTERVAL_MS = 5000.0;   // 5 seconds
        /// <summary>
        /// CanSyncNow refuses a sync until more than this many milliseconds have passed since
        /// LastSync, and SyncNowAsync stamps LastSync before it starts.
        /// </summary>
        const int SYNC_NOW_BLOCK_PERIOD_MS = 200;       // Button refreshing period somehow registers two clicks
        /// <summary>
        /// Used twice: as the cloud timer delay (6 × 1000 = 6000 ms) and as the window in which
        /// DetermineCloudStatus still reports Synced.
        /// </summary>
        const int LAST_SYNCED_CLEAR_INTERVAL_SECONDS = 6;   // 6 seconds
        const string CLOUD_ICON_ROOT = "XFormsNextGeneration.Resources.Cloud.";
        /// <summary>
        /// Embedded resource names returned by CloudIconName, one for each CloudStatus value.
        /// </summary>
        const string CLOUD_ICON_NORMAL = "XFormsNextGeneration.Resources.Cloud.cloud_black_24dp.svg";
        const string CLOUD_ICON_SYNCING = "XFormsNextGeneration.Resources.Cloud.cloud_download_black_24dp.svg";
        const string CLOUD_ICON_SYNCED = "XFormsNextGeneration.Resources.Cloud.cloud_done_black_24dp.svg";
        const string CLOUD_ICON_NO_NETWORK = "XFormsNextGeneration.Resources.Cloud.cloud_off_black_24dp.svg";

        /// <summary>
        /// A new one-shot timer is created on each check, so this field holds only the most recent
        /// one.
        /// </summary>
        private System.Timers.Timer _sessionTimer;  // a timer used to check session state

        /// <summary>
        /// Current state of the cloud icon; CloudIconName and CloudIconColour map it to an image
        /// and a colour.
        /// </summary>
        enum CloudStatus { Normal, Syncing, Synced, NoNetwork };
        CloudStatus SyncStatus;
        TimeSpan _syncNowBlockPeriod = TimeSpan.FromMilliseconds(SYNC_NOW_BLOCK_PERIOD_MS);
        TimeSpan _syncNowWaitPeriod = TimeSpan.FromSeconds(LAST_SYNCED_CLEAR_INTERVAL_SECONDS);

        Command _syncNow;
        /// <summary>
        /// One instance is shared by both scan paths and the sync path.
        /// </summary>
        readonly RouteRefresh _routeRefresh;
        Command _scanSensorCommand;
        Command _scanGatewayCommand;
        Command _reportCommand;
        /// <summary>
        /// Created anew for each completed sync; it fires once to move the icon out of the Synced
        /// state.
        /// </summary>
        System.Timers.Timer _cloudTimer;

        public StartingOptionsViewModel(INavigation navigation)
        {
            _navigation = navigation;
            _routeRefresh = new RouteRefresh();

            // MinValue makes Now minus LastSync very large, so CanSyncNow passes the 200 ms block
            // at start and DetermineCloudStatus does not report Synced.
            GlobalAppStates.LastSync = DateTime.MinValue;

            // When a route refresh finishes, this clears busy and re-stamps LastSync, so the block
            // period and the Synced window count from completion rather than from the start of the
            // sync.
            MessagingCenter.Subscribe<RouteRefresh>(this, "RouteRefreshed", (s) =>
            {
                IsBusy = false;
                GlobalAppStates.LastSync = DateTime.Now;
                OnPropertyChanged("SessionInfo");
            });


            // Handles Cloud Icon while WiFi is connecting
            Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;
            // Sets the first icon state from the current network access before any sync has run.
            SyncStatus = DetermineCloudStatus();

            UpdateSessionInfo();
        }

        /// <summary>
        /// Created lazily on first read. The can-execute check reads IsBusy, but it is re-queried
        /// only when SetControlIsBusy calls ChangeCanExecute.
        /// </summary>
        public Command ScanSensorCommand
        {
            get
            {
                _scanSensorCommand = _scanSensorCommand ?? new Command(async (obj) =>
                {
                    await ScanSensorAsync();
                },
                (obj) => !IsBusy);
                return _scanSensorCommand;
            }
        }

        public Command ScanGatewayCommand
        {
            get
            {
                _scanGatewayCommand = _scanGatewayCommand ?? new Command(async (obj) =>
                {
                    await ScanGatewayAsync();
                },
                (obj) => !IsBusy);
                return _scanGatewayCommand;
            }
        }
        public Command ReportCommand
        {
            get
            {
                _reportCommand = _reportCommand ?? new Command(async (obj) =>
                {
                    await ReviewAsync();
                },
                (obj) => !IsBusy);
                return _reportCommand;
            }
        }

        /// <summary>
        /// Unlike the other commands, availability depends on CanSyncNow, which also needs a
        /// network and the block period to have passed.
        /// </summary>
        public Command SyncNow
        {
            get
            {
                _syncNow = _syncNow ?? new Command(async () =>
                {
                    await SyncNowAsync();
                },
                () => CanSyncNow);
                return _syncNow;
            }
        }

        /// <summary>
        /// Example: if LastSync was 100 ms ago, used is 100 ms, which is not more than 200 ms, so
        /// this is false even when idle and online.
        /// </summary>
        public bool CanSyncNow
        {
            get {
                var used = DateTime.Now.Subtract(GlobalAppStates.LastSync);
                return !IsBusy &&
                NetworkAvailable() &&
                used > _syncNowBlockPeriod;
            }
        }

        public Color SyncNowColour
        {
            get
            {
                return CanSyncNow ?
                    (Color)Xamarin.Forms.Application.Current.Resources["CalnoraPrimaryBlue"] :
                    (Color)Xamarin.Forms.Application.Current.Resources["Dark50"];
            }
        }

        /// <summary>
        /// Starts a background route refresh, then opens the sensor scan page only if both
        /// Bluetooth and NFC permission checks pass; busy is cleared afterwards either way.
        /// </summary>
        async Task ScanSensorAsync()
        {
            IsBusy = true;

            // Pausing the session check here stops it from logging the user out while they are on
            // the scan page.
            StopSessionTimer();

            // The refresh is discarded rather than awaited, so the permission prompts and
            // navigation do not wait for it.
            _ = Task.Run(() => _routeRefresh.RefreshRoute());

            var permissions = DependencyService.Get<IAppPermissions>();
            // If no IAppPermissions implementation is registered, no page is pushed and the method
            // just clears busy.
            if(permissions != null)
            {
                if(await permissions.CheckBluetoothPermissions())
                {
                    if(await permissions.CheckNfcPermissions())
                    {
                        await _navigation.PushAsync(new SensorScanView());
                    }
                }
            }
            IsBusy = false;
        }

        /// <summary>
        /// Same flow as the sensor scan, but only the Bluetooth permission is required.
        /// </summary>
        async Task ScanGatewayAsync()
        {
            IsBusy = true;
            StopSessionTimer();

            _ = Task.Run(() => _routeRefresh.RefreshRoute());

            var permissions = DependencyService.Get<IAppPermissions>();
            if (permissions != null)
            {
                if (await permissions.CheckBluetoothPermissions())
                {
                    await _navigation.PushAsync(new GatewayScanView());
                }
            }
            IsBusy = false;
        }

        async Task ScanAreaAsync()
        {
            IsBusy = true;
            StopSessionTimer();
            await Application.Current.MainPage.DisplayAlert("SCAN", "Scan not implemented yet", "Continue");
            IsBusy = false;
        }

        /// <summary>
        /// Uses the global report, or a mock report on a virtual device. When no report is
        /// available it shows an alert instead of navigating, and IsBusy is set only around the
        /// push.
        /// </summary>
        async Task ReviewAsync()
        {
            StopSessionTimer();
            ReportActions report = Globals.Report;

            if (Xamarin.Essentials.DeviceInfo.DeviceType == DeviceType.Virtual)
                report = MockReport.GetMock();

            if (report != null)
            {
                IsBusy = true;
                await _navigation.PushAsync(new ReportSelectionView(report));
                IsBusy = false;
            }
            else
            {
                await Application.Current.MainPage.DisplayAlert(XFormsNextGeneration.Resources.REVIEW_ASSET,
                    XFormsNextGeneration.Resources.REPORT_NOT_AVAILABLE, 
                    XFormsNextGeneration.Resources.CONTINUE);
            }

        }

        public string SessionInfo
        {
            get
            {
                // With null Settings the argument is null, and string.Format renders it as an
                // empty string.
                return string.Format(XFormsNextGeneration.Resources.LAST_SYNC, Globals.Settings?.FormattedTimeSinceLastLogin());
            }
        }

        public string SessionDuration
        {
            get
            {
                // Formats the configured login validity period through the same settings object;
                // the result is empty when Settings is null.
                return string.Format(XFormsNextGeneration.Resources.SESSION_DURATION, Globals.Settings?.FormattedTimeSpan(UserSettings.LoginValidityPediod));
            }
        }

        /// <summary>
        /// Checks whether the session has expired. if yes, logs user out and brings them to login screen
        /// if not, it starts a timer that will call a method to re-check session validity at preset intervals of time.
        /// </summary>
        /// <returns></returns>
        public async Task CheckLoginRefreshAsync()
        {
            // Returning here starts no timer, which ends the repeating session check.
            if (Globals.Settings == null)
                return;

            if (Globals.Settings.SessionExpired == true)
            {
                // log user out and redirect to login page
                await Application.Current.MainPage.DisplayAlert(XFormsNextGeneration.Resources.LOGIN_EXPIRED,
                    XFormsNextGeneration.Resources.LOGGED_OUT_USER_SESSION_HAS_EXPIRED, 
                    XFormsNextGeneration.Resources.OK);
                await LogOutUserAsync(true);
            }
            else
            {
                // Example: 0.5 minutes remaining gives a 1000 ms interval, while 10 minutes gives
                // 5000 ms. The check runs more often near expiry so the logout is not delayed by
                // up to five seconds.
                _sessionTimer = new System.Timers.Timer(Globals.Settings.SessionRemaining.TotalMinutes < 1.0 ? 1000.0 : SESSION_CHECK_INTERVAL_MS);
                _sessionTimer.Elapsed += _sessionTimer_Elapsed;
                // AutoReset false makes the timer fire once; the handler schedules the next check
                // by calling this method again.
                _sessionTimer.AutoReset = false;
                _sessionTimer.Start();
            }
        }

        /// <summary>
        /// if the user has logged in (online) then we show them the information that their session expires after r minutes
        /// since they just can't refresh their token. they can only refresh it by logging back in
        /// </summary>
        public async Task ShowExpirationInfo()
        {
            // only continue if the user is not offline
            if (Globals.IsWorkingOffline == true)
                return;

            // The result is true for the OK button and false for the don't-show-again button.
            var response = await Application.Current.MainPage.DisplayAlert(null,
                    XFormsNextGeneration.Resources.SESSION_EXPIRATION_INFO,
                    XFormsNextGeneration.Resources.OK, Resources.DONT_SHOW_AGAIN);
            // do not bother user about the expiration date again
            if (response == false)
            {
                // The flag goes into the application properties dictionary, and
                // SavePropertiesAsync persists it beyond this run.
                Application.Current.Properties["hideExpirationInfo"] = true;
                await Application.Current.SavePropertiesAsync();
            }
        }

        /// <summary>
        /// Unsubscribes because the timer is replaced on the next check. System.Timers raises
        /// Elapsed on a pool thread, so the property updates and any alert are marshalled to the
        /// main thread.
        /// </summary>
        private void _sessionTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            _sessionTimer.Elapsed -= _sessionTimer_Elapsed;
            Device.BeginInvokeOnMainThread(() =>
            {
                UpdateSessionInfo();
                CheckLoginRefreshAsync();
            });
        }

        /// <summary>
        /// Stops the timer that re-checks the session validity.
        /// </summary>
        internal void StopSessionTimer()
        {
            // The null check covers calls made before any session check has created a timer.
            _sessionTimer?.Stop();
        }
        public string SelectedMonitorText
        {
            get
            {
                // Falls back to the unnamed-monitor text when the endpoint has no friendly name.
                return string.Format(Resources.SELECTED_MONITOR, Globals.EndPoint.FriendlyName ?? XFormsNextGeneration.Resources.SELECTED_MONITOR_UNNAMED);
            }
        }

        /// <summary>
        /// Re-checks CanSyncNow before it runs. LastSync is stamped first, so a second tap within
        /// 200 ms fails the check. The method shows Syncing and awaits the refresh. It then reads
        /// the RouteUpdated outcome to choose Synced or NoNetwork, starts the six-second cloud
        /// timer and shows a toast.
        /// </summary>
        private async Task SyncNowAsync()
        {
            if (CanSyncNow)
            {
                GlobalAppStates.LastSync = DateTime.Now;
                IsBusy = true;
                SyncStatus = CloudStatus.Syncing;
                UpdateSessionInfo();

                await Task.Run(() => _routeRefresh.RefreshRoute());

                if (Globals.RouteUpdated != null)
                {
                    // Reading Result waits for the route update task if it has not finished yet;
                    // true means the update succeeded.
                    bool routeUpdated = Globals.RouteUpdated.Task.Result;
                    SyncStatus = routeUpdated? CloudStatus.Synced : CloudStatus.NoNetwork;
                    UpdateSessionInfo();

                    _cloudTimer = new System.Timers.Timer(LAST_SYNCED_CLEAR_INTERVAL_SECONDS * 1000);
                    _cloudTimer.Elapsed += CloudTimer_Elapsed;
                    _cloudTimer.AutoReset = false;
                    _cloudTimer.Start();

                    Models.UI.Toast.Popup(Resources.TOUR_SYNCED, false);
                }
            }
            else
            {
                // Alerts only when the sync is refused for lack of network while idle; a refusal
                // caused by busy or by the block period does nothing.
                if (!IsBusy & !NetworkAvailable())
                {
                    await Application.Current.MainPage.DisplayAlert(null, Resources.WAIT_FOR_ONLINE_BEFORE_SYNC, Resources.OK);
                }
            }
        }

        /// <summary>
        /// Sets the cloud to no longer display that the data has been synced.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloudTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // After the six-second window, the icon returns to Normal if the last route update
            // succeeded, or NoNetwork if it failed. Notifications and the command refresh run on
            // the main thread.
            SyncStatus = Globals.RouteUpdated.Task.Result ? CloudStatus.Normal : CloudStatus.NoNetwork;
            Device.BeginInvokeOnMainThread(() =>
            {
                UpdateSessionInfo();
                SetControlIsBusy();
            });
        }

        public string CloudIconName
        {
            get
            {
                switch (SyncStatus)
                {
                    case CloudStatus.Syncing:
                        return CLOUD_ICON_SYNCING;
                    case CloudStatus.Synced:
                        return CLOUD_ICON_SYNCED;
                    case CloudStatus.NoNetwork:
                        return CLOUD_ICON_NO_NETWORK;
                    default:
                        return CLOUD_ICON_NORMAL;
                }
            }
        }

        public Color CloudIconColour
        {
            get
            {
                switch (SyncStatus)
                {
                    case CloudStatus.Synced:
                        return Color.Green;
                    case CloudStatus.NoNetwork:
                        return Color.Red;
                    default:
                        return (Color)Xamarin.Forms.Application.Current.Resources["Dark70"];
                }
            }
        }

        /// <summary>
        /// Each network change recomputes the icon state and notifies the view.
        /// </summary>
        private void Connectivity_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            SyncStatus = DetermineCloudStatus();
            UpdateSessionInfo();
        }

        /// <summary>
        /// Checks in this order. No Internet or Local access gives NoNetwork. A running route
        /// update gives Syncing. A sync within 6 s gives Synced; for example, 3 s ago gives Synced
        /// and 7 s ago gives Normal.
        /// </summary>
        private CloudStatus DetermineCloudStatus()
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet || Connectivity.NetworkAccess == NetworkAccess.Local)
            {
                if (Globals.RouteUpdated != null &&  Globals.RouteUpdated.Task.Status == TaskStatus.Running)
                {
                    return CloudStatus.Syncing;
                }
 
                if (DateTime.Now.Subtract(GlobalAppStates.LastSync) < _syncNowWaitPeriod) 
                {
                    return CloudStatus.Synced;
                }

                return CloudStatus.Normal;
            }
            else
            {
                return CloudStatus.NoNetwork;
            }

        }

        /// <summary>
        /// Notifies only these four properties; SessionDuration and SelectedMonitorText are not
        /// refreshed here.
        /// </summary>
        public void UpdateSessionInfo()
        {
            OnPropertyChanged("SessionInfo");
            OnPropertyChanged("SyncNowColour");
            OnPropertyChanged("CloudIconName");
            OnPropertyChanged("CloudIconColour");
        }

        /// <summary>
        /// Re-queries the can-execute state of all four commands; reading each getter creates its
        /// command if it does not exist yet.
        /// </summary>
        protected override void SetControlIsBusy()
        {
            ScanSensorCommand.ChangeCanExecute();
            ScanGatewayCommand.ChangeCanExecute();
            ReportCommand.ChangeCanExecute();
            SyncNow.ChangeCanExecute();
        }
    }
}
