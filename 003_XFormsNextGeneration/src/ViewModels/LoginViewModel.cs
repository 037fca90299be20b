/*
 * Drives the login screen: it restores a previous session at start-up, opens the admin settings
 * pages, and logs a user in either online over MQTT or offline from the local cache. An online
 * attempt subscribes to user and route events, then waits on a shared completion source that is
 * finished by whichever comes first: both payloads arriving, a failed payload, or a timeout task.
 * Only after both payloads arrive does it log out of the broker, cache the user, route and report
 * for offline use, and navigate to the main menu. Offline login checks the typed password against
 * the cached hash and loads the cached route and report. Session data is shared with the rest of
 * the app through Globals, and IsBusy gates both commands and the input fields.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;
using MQTTnet;
using MQTTnet.Protocol;
using XFormsNextGeneration.Models;
using XFormsNextGeneration.Views;
using NextGenerationDataService;
using Xamarin.Essentials;
using SqlCache;

namespace XFormsNextGeneration.ViewModels
{
    public class LoginViewModel : BaseViewModel
    {
        const int LOG_IN_INFO_TIMEOUT_MS = 30000;

        /// <summary>
        /// One instance is created per online attempt in OnlineLogIn; its ErrorInfo and LogInResult
        /// are read later by the login handler.
        /// </summary>
        MQTTCommunications _mQTTCommunications = null;

        private string _username = string.Empty;
        private string _password = string.Empty;
        private double _opacity;
        private bool _fieldsEnabled = true;

        /// <summary>
        /// Set by the user and route event handlers under _allInfoLock and reset at the start of
        /// each online attempt; when both are true the attempt can complete successfully.
        /// </summary>
        private bool _userInfofReceived = false;
        private bool _routeInfoReceived = false;
        /// <summary>
        /// Completed exactly once per online attempt with true (user and route both received) or
        /// false (null payload or timeout); LogInEventHandler awaits it.
        /// </summary>
        private TaskCompletionSource<bool> _allInfoReceivedSource;
        /// <summary>
        /// Cancelled by CompleteAllInfo when a result is set, which stops the timeout delay started
        /// in LogInEventHandler.
        /// </summary>
        private CancellationTokenSource _allInfoCancellationSource;
        private readonly object _allInfoLock = new object();
        /// <summary>
        /// Loaded from persistence by LoadSettings and re-read in several methods before use, so it
        /// holds whatever was last fetched.
        /// </summary>
        UserSettings _settings = null;
        private bool _rememberMe = false;
        private bool _enableLogIn = false;
        private string _UrlSummary;

        /// <summary>
        /// On a first construction, before the database exists, this creates the log and database
        /// and restores the globals of an unexpired session whose user was left logged in, so
        /// ProcessLoginSession can skip the form. Otherwise it reloads settings and uses the
        /// passed-in name unless the remembered name applies. Any exception clears Globals.User so
        /// no half-restored session is used.
        /// </summary>
        public LoginViewModel(INavigation navigation, string iCurrentUserName)
        {
            _navigation = navigation;

            try
            {
                if (!_persistent.DatabaseCreated)
                {
                    InitiateApplicationLog();

                    InitialiseDatabase();

                    ServerEndpoint selectedEndpoint = GetSelectedEndpoint(true);
                    // Both flags are evaluated, and the stored session is looked up only when the
                    // session has not expired and the user was marked logged in.
                    if (!_settings.SessionExpired & _settings.UserLoggedIn)
                    {
                        Globals.User = _persistent.GetUserSession(selectedEndpoint.URL, selectedEndpoint.Port, _settings.LastUser);
                        if (Globals.User != null)
                        {
                            Globals.Settings = _settings;
                            Globals.Route = _persistent.GetRoute(selectedEndpoint.URL, selectedEndpoint.Port, Globals.User.UserID);
                            Globals.Report = _persistent.GetReport(selectedEndpoint.URL, selectedEndpoint.Port, Globals.User.UserID);
                            Globals.EndPoint = selectedEndpoint;
                            ZendeskSupport.InitialiseZendeskSupportService(Globals.User);
                        }
                    }

                    // The last-run version and build written here are what InitialiseDatabase
                    // reads on a later run.
                    SetApplicationValue(LAST_RUN_TIME, DateTime.Now.ToString());
                    SetApplicationValue(LAST_RUN_VERSION, AppInfo.VersionString);
                    SetApplicationValue(LAST_RUN_BUILD, AppInfo.BuildString);
                }
                else
                {
                    LoadSettings();
                    if (!_settings.RememberUser)
                    {
                        // When RememberUser is set, LoadSettings has already filled the name from
                        // LastUser, so the caller's name is used only otherwise.
                        UserName = iCurrentUserName.Trim();
                    }
                }
            }
            catch (Exception e)
            {
                Globals.User = null;
                Globals.ApplicationLog?.Add("Exception loading previous session: " + e.Message + " [" + e.StackTrace + "]");
            }

            Opacity = 1.0;

            if (RunningInDebug)
            {
                // In debug runs the password field is prefilled, which also enables login once a
                // user name is present.
                Password = "<debug-password>";
            }
        }

        Command _serverLogin;
        public Command ServerLogin
        {
            get
            {
                // Created once on first access; it can run only while not busy and while both
                // credentials are filled in, and EnableLogIn and SetControlIsBusy call
                // ChangeCanExecute to refresh that.
                return _serverLogin = _serverLogin ?? new Command(async () => await LoginUser(), () => !IsBusy && EnableLogIn);
            }
        }

        public bool SetRememberMe
        {
            get { return _rememberMe; }
            set
            {
                _rememberMe = value;
                OnPropertyChanged(nameof(SetRememberMe));
            }
        }

        /// <summary>
        /// False when no endpoint has been selected yet.
        /// </summary>
        public bool SecureConnection => Globals.EndPoint?.UseTLS ?? false;

        public bool iOSBannerVisible => (Device.RuntimePlatform == "iOS");

        /// <summary>
        /// Reads the default font size of a freshly created Label on every access.
        /// </summary>
        public double SmallFontHeight => new Label().FontSize;

        public double SettingsButtonHeight => 40;

        public string VersionInfo => $"v{AppInfo.VersionString} (build {AppInfo.BuildString}) ";

        Command _launchSettings;
        public Command LaunchSettings
        {
            get
            {
                return _launchSettings = _launchSettings ?? new Command(async () => await LaunchSettingsAsync(), () => !IsBusy);
            }
        }

        Command _showServer;
        public Command ShowServerDetails
        {
            get
            {
                return _showServer = _showServer ?? new Command(async () => await ShowServerDetailsAsync(), () => !IsBusy);
            }
        }

        public string URLSummary
        {
            get { return _UrlSummary; }
            set
            {
                _UrlSummary = value;
                OnPropertyChanged(nameof(URLSummary));
            }
        }

        private async Task ShowServerDetailsAsync()
        {
            UpdateURL();
            await Application.Current.MainPage.DisplayAlert(Resources.MONITOR_ADDRESS, URLSummary, Resources.CLOSE);
        }

        /// <summary>
        /// With no admin password set, the user is offered the chance to create one unless they
        /// previously declined; declining is remembered and opens the settings directly. With an
        /// admin password set, the security login page is shown instead. IsBusy stays true for the
        /// whole flow.
        /// </summary>
        private async Task LaunchSettingsAsync()
        {
            IsBusy = true;
            InitialiseDatabase();

            if (!_persistent.DatabaseCreated)
            {
                IsBusy = false;
                return;
            }

            InitiateApplicationLog();

            if (string.IsNullOrEmpty(_settings.AdminPassword))
            {
                // A missing key counts as not declined, so the first visit asks the question.
                bool wantsAdminPassword = !(Application.Current.Properties.ContainsKey("DontAskAdminPassword") && (bool)Application.Current.Properties["DontAskAdminPassword"]);

                if (wantsAdminPassword)
                {
                    wantsAdminPassword = await Application.Current.MainPage.DisplayAlert(null, Resources.ENTER_ADMIN_PASSWORD, Resources.YES, Resources.NO);
                }

                if (wantsAdminPassword)
                {
                    // The auto-reset handle is set when the modal page disappears; the wait runs
                    // on a thread-pool thread so the UI thread is not blocked.
                    EventWaitHandle waitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
                    ChangePasswordView cbpv = new ChangePasswordView(ModalOption.Edit);
                    cbpv.Disappearing += (sender2, e2) =>
                    {
                        waitHandle.Set();
                    };

                    await _navigation.PushModalAsync(cbpv, true);

                    await Task.Run(() =>
                    {
                        return waitHandle.WaitOne();
                    });

                    // Settings are re-read because the modal page may have stored a new admin
                    // password; the settings page opens only if one now exists.
                    _settings = _persistent.GetUserSetting();

                    if (!string.IsNullOrEmpty(_settings.AdminPassword))
                    {
                        _ = _persistent.GetConnections(false);
                        await _navigation.PushAsync(new SettingsView());
                        UpdateURL();
                    }
                }
                else
                {
                    // Persisting the flag means later visits go straight to the settings page
                    // without asking.
                    Application.Current.Properties["DontAskAdminPassword"] = true;
                    await Application.Current.SavePropertiesAsync();
                    _ = _persistent.GetConnections(false);
                    await _navigation.PushAsync(new SettingsView());
                    UpdateURL();
                }
            }
            else
            {
                await _navigation.PushAsync(new SecurityLoginView());
                UpdateURL();
            }

            IsBusy = false;
        }

        /// <summary>
        /// Runs only while the database does not exist. The logger delegate is attached before
        /// creation so database messages reach the application log. On success the user settings
        /// are loaded.
        /// </summary>
        private void InitialiseDatabase()
        {
            if (!_persistent.DatabaseCreated)
            {
                _persistent.LoggerDelegate = LogDelegate;

                Version installedVersion = AppInfo.Version;
                string savedVersionString = GetApplicationValue(LAST_RUN_VERSION) as string;
                if (savedVersionString != null)
                {
                    installedVersion = new Version(savedVersionString);

                    string buildString = GetApplicationValue(LAST_RUN_BUILD) as string;
                    if (buildString != null && Int32.TryParse(buildString, out int build))
                    {
                        installedVersion = new Version(installedVersion.Major, installedVersion.Minor, build);
                    }
                }

                if (!_persistent.CreateDatabase())
                {
                    // The alert is not awaited, and returning here skips LoadSettings; callers
                    // detect the failure by checking DatabaseCreated afterwards.
                    Application.Current.MainPage.DisplayAlert(Resources.ERROR, "Unable to create database", Resources.CLOSE);
                    return;
                }

                LoadSettings();
            }
        }

        /// <summary>
        /// Creates a new logger only when there is none or it cannot write, so repeated calls reuse
        /// a working log. Failures while writing the start-up lines are written to the log rather
        /// than thrown.
        /// </summary>
        static void InitiateApplicationLog()
        {
            if (Globals.ApplicationLog == null || !Globals.ApplicationLog.WritingEnabled)
            {
                string logDir = SimpleLogger.LogDirectory();
                string logFileName = Path.Combine(logDir, SimpleLogger.LogFileName(APPLICATION_LOG_ID));
                Globals.ApplicationLog = new SimpleLogger(logFileName);

                if (!Directory.Exists(logDir))
                {
                    Directory.CreateDirectory(logDir);
                }

                if (Directory.Exists(logDir))
                {
                    try
                    {
                        if (File.Exists(logFileName))
                        {
                            // An existing log file gets a blank, separator, blank block so each
                            // run's entries stand apart.
                            Globals.ApplicationLog.AddRange(new List<string> { string.Empty, "=================", string.Empty }, true);
                        }

                        Globals.ApplicationLog?.FirstWrite();
                        Globals.ApplicationLog?.Add($"Little Endian? {BitConverter.IsLittleEndian}");
                        Globals.ApplicationLog?.Add($"Using FileSystem.CacheDirectory: {FileSystem.CacheDirectory}");
                        Globals.ApplicationLog?.TrimReport(100);
                    }
                    catch (Exception e)
                    {
                        string eMessage = $"LOG EXCEPTION AT START: {e.Message}";
                        Globals.ApplicationLog?.Add(eMessage);
                    }
                }
            }
        }

        private void Log(string iMessage)
        {
            Globals.ApplicationLog?.Add(iMessage);
        }

        /// <summary>
        /// Passed to the persistence layer as its logger, so its messages go through Log.
        /// </summary>
        private void LogDelegate(string iMessage)
        {
            Log(iMessage);
        }

        private void UpdateURL()
        {
            // For FriendlyName "Main", URL "host" and Port 1883 this gives "Monitor: Main
            // (host:1883)"; with no endpoint it is empty. SecureConnection is re-raised because it
            // also depends on Globals.EndPoint.
            URLSummary = (Globals.EndPoint != null) ? $"Monitor: {Globals.EndPoint.FriendlyName} ({Globals.EndPoint.URL}:{Globals.EndPoint.Port})" : string.Empty;
            OnPropertyChanged(nameof(SecureConnection));
        }

        /// <summary>
        /// Falls back to the unnamed-monitor text when there is no endpoint or its friendly name is
        /// empty.
        /// </summary>
        public string SelectedMonitorText =>
            string.Format(Resources.SELECTED_MONITOR, Globals.EndPoint != null && !string.IsNullOrEmpty(Globals.EndPoint.FriendlyName) ? Globals.EndPoint.FriendlyName : Resources.SELECTED_MONITOR_UNNAMED);

        public bool FieldsEnabled
        {
            get { return _fieldsEnabled; }
            set
            {
                _fieldsEnabled = value;
                OnPropertyChanged();
            }
        }

        void UpdateLoginState()
        {
            // Called from both credential setters, so the login command is refreshed on every
            // keystroke in either field.
            EnableLogIn = !string.IsNullOrEmpty(_username) & !string.IsNullOrEmpty(_password);
        }

        public string UserName
        {
            get { return _username; }
            set
            {
                _username = value;
                UpdateLoginState();
                OnPropertyChanged(nameof(UserName));
            }
        }

        public string Password
        {
            // Only the getter trims, so "  abc " is stored as typed but "abc" is what login,
            // hashing and offline verification use.
            get { return _password.Trim(); }
            set
            {
                _password = value;
                UpdateLoginState();
                OnPropertyChanged(nameof(Password));
            }
        }

        public bool EnableLogIn
        {
            get { return _enableLogIn; }
            set
            {
                _enableLogIn = value;
                // Tells the bound button to re-evaluate ServerLogin's CanExecute, which reads this
                // value.
                ServerLogin.ChangeCanExecute();
                OnPropertyChanged(nameof(EnableLogIn));
            }
        }

        public double Opacity
        {
            get { return _opacity; }
            set
            {
                // SetControlIsBusy sets this to 0.5 while busy and 1.0 otherwise to dim the form.
                _opacity = value;
                OnPropertyChanged(nameof(Opacity));
            }
        }

        bool _popUpViewVisible = false;
        public bool PopUpViewVisible
        {
            get { return _popUpViewVisible; }
            set
            {
                _popUpViewVisible = value;
                OnPropertyChanged(nameof(PopUpViewVisible));
            }
        }

        /// <summary>
        /// Created by CertificateTrustDelegate for each certificate prompt and completed by
        /// UserHasResponded.
        /// </summary>
        TaskCompletionSource<CertificateTrustResponses> _trustTaskCompletionSource;
        public string CertificateSummary { get; set; }

        /// <summary>
        /// Shows a configuration alert and returns false when no endpoint is marked selected; the
        /// callers then clear IsBusy and stop.
        /// </summary>
        private async Task<bool> CheckSelectedEndpoint()
        {
            if (!UpdateBrokerDetails())
            {
                await Application.Current.MainPage.DisplayAlert("Missing monitor server configuration", "Enter system settings to set up a configuration.", "OK");
                return false;
            }

            return true;
        }

        public bool UpdateBrokerDetails()
        {
            // Uses the first endpoint with Selected set; if it exists it becomes Globals.EndPoint
            // and the displayed server texts are refreshed.
            List<ServerEndpoint> endpoints = _persistent.GetConnections(false);

            ServerEndpoint selectedEndpoint = endpoints.Find(x => x.Selected);
            if (selectedEndpoint != null)
            {
                Globals.EndPoint = selectedEndpoint;
                UpdateURL();
                OnPropertyChanged("SelectedMonitorText");
                return true;
            }

            return false;
        }

        /// <summary>
        /// When RememberUser is set, the name field is filled from the trimmed LastUser and the
        /// remember-me box is ticked.
        /// </summary>
        private void LoadSettings()
        {
            _settings = _persistent.GetUserSetting();

            if (_settings.RememberUser)
            {
                UserName = _settings.LastUser.Trim();
                OnPropertyChanged(nameof(LoadSettings));
                SetRememberMe = true;
            }
        }

        /// <summary>
        /// Returns null when there are no stored connections; otherwise the first selected one,
        /// with its URL trimmed in place on the returned object.
        /// </summary>
        private ServerEndpoint GetSelectedEndpoint(bool iListToLog = false)
        {
            List<ServerEndpoint> connections = _persistent.GetConnections(iListToLog);

            if (connections.Count == 0)
            {
                return null;
            }

            ServerEndpoint endpoint = connections.Find(x => x.Selected);

            endpoint.URL = endpoint.URL.Trim();

            return endpoint;
        }

        /// <summary>
        /// Checks only EnableLogIn, the credential half of ServerLogin's CanExecute, before running
        /// the same login flow.
        /// </summary>
        public async Task AccessLoginUserRemotely()
        {
            if (!EnableLogIn)
            {
                return;
            }

            await LoginUser();
        }

        /// <summary>
        /// Ensures the database exists and an endpoint is selected, then saves the remember-me
        /// choice and user name before connecting so they persist even if login fails. Without
        /// network it goes straight to the offline path. IsBusy is left true for OnlineLogIn or
        /// LogInEventHandler to clear on the online path.
        /// </summary>
        private async Task LoginUser()
        {
            IsBusy = true;

            InitialiseDatabase();

            if (!_persistent.DatabaseCreated)
            {
                IsBusy = false;
                return;
            }

            await Application.Current.SavePropertiesAsync();

            bool blnValidConfig = await CheckSelectedEndpoint();
            if (!blnValidConfig)
            {
                IsBusy = false;
                return;
            }

            InitiateApplicationLog();

            _settings = _persistent.GetUserSetting();
            _settings.RememberUser = _rememberMe;
            _settings.LastUser = UserName.Trim();

            _persistent.UpdateUserSetting(_settings);

            // The endpoint is re-read and its URL trimmed before checking it is non-empty.
            Globals.EndPoint = GetSelectedEndpoint();
            Log($"Selected end point: {URLSummary}");

            if (!string.IsNullOrEmpty(Globals.EndPoint.URL))
            {
                if (!NetworkAvailable())
                {
                    await OfflineLogInAsync();
                }
                else
                {
                    await OnlineLogIn();
                }
            }
            else
            {
                await Application.Current.MainPage.DisplayAlert("Error", "End point is not specified", Resources.CLOSE);
                IsBusy = false;
            }
        }

        private async Task OnlineLogIn()
        {
            try
            {
                Log(string.Format("Beginning online log in to MQTT broker at backend: {0}:{1}",
                                  Globals.EndPoint.URL, Globals.EndPoint.Port));

                // Event handlers are attached before LogIn so user and route messages arriving
                // during connection are caught.
                _mQTTCommunications = new MQTTCommunications(Globals.EndPoint, _settings.ApplicationID);

                _mQTTCommunications.RaiseUserEvent += UserInfoReceived;
                _mQTTCommunications.RaiseRouteEvent += RouteInfoReceived;

                // Globals from any earlier session are cleared so stale user or route objects
                // cannot satisfy this attempt.
                Globals.Settings = null;
                Globals.User = null;
                Globals.Route = null;

                _routeInfoReceived = false;
                _userInfofReceived = false;

                Log("Logging in user: " + UserName.Trim());
                // A fresh completion source and cancellation source are made per attempt; the
                // event handlers and CompleteAllInfo use whichever pair is current.
                _allInfoReceivedSource = new TaskCompletionSource<bool>();
                _allInfoCancellationSource = new CancellationTokenSource();
                await _mQTTCommunications.LogIn(UserName.Trim(), Password, LogInEventHandler, CertificateTrustDelegate);
            }
            catch (Exception e)
            {
                // Errors are often wrapped, so the message and type checks use the inner exception
                // when there is one.
                Exception inner = e.InnerException != null ? e.InnerException : e;

                string errorMsg = inner.Message;

                if (e is MQTTnet.Exceptions.MqttCommunicationTimedOutException || inner is MQTTnet.Exceptions.MqttCommunicationTimedOutException)
                {
                    errorMsg = $"{Resources.TIMEOUT_CONNECTING_TO_BACKEND}{Environment.NewLine}{Environment.NewLine}{Resources.VERIFY_BACKEND}";
                }
                else if (inner is System.Net.Sockets.SocketException se)
                {                 
                    // For socket error code 11001 a hint to contact the administrator about the
                    // broker URL is appended to the socket message.
                    if (se.ErrorCode == 11001)
                    {
                        errorMsg += $"{Environment.NewLine}{Environment.NewLine}{Resources.BROKER_URL_CONTACT_ADMIN}";
                    }
                }

                await Application.Current.MainPage.DisplayAlert(Resources.LOGIN_FAILED, errorMsg, Resources.CLOSE);
                Log($"Error logging in: {errorMsg}");
                Log($"Application ID: {_settings.ApplicationID}");
                Log($"Exception details: {e.ToString()}");

                if (e != inner)
                {
                    Log($"Inner exception details: {inner.ToString()}");
                }

                // IsBusy is cleared here only on an exception; after a normal LogIn return,
                // LogInEventHandler clears it.
                IsBusy = false;
            }
        }

        /// <summary>
        /// Called by the MQTT layer with a certificate summary; it shows the trust popup and
        /// returns a task that stays pending until UserHasResponded supplies the choice.
        /// </summary>
        private Task<CertificateTrustResponses> CertificateTrustDelegate(string iCertificateSummary)
        {
            CertificateSummary = iCertificateSummary;
            OnPropertyChanged(nameof(CertificateSummary));

            Log($"Server certificate information: {CertificateSummary}");

            _trustTaskCompletionSource = new TaskCompletionSource<CertificateTrustResponses>();

            PopUpViewVisible = true;

            return _trustTaskCompletionSource.Task;
        }

        /// <summary>
        /// Hides the popup, logs the choice and completes the pending trust task. SetResult throws
        /// if that task already has a result, so one response is expected per prompt.
        /// </summary>
        public void UserHasResponded(CertificateTrustResponses iResponse)
        {
            PopUpViewVisible = false;

            switch (iResponse)
            {
                case CertificateTrustResponses.TrustOnce:
                    Log("User trusts the server this time only");
                    break;

                case CertificateTrustResponses.TrustAlways:
                    Log("User trusts the server always");
                    break;

                case CertificateTrustResponses.DoNotTrust:
                    Log("User does not trust the server - log in cancelled");
                    break;
            }

            _trustTaskCompletionSource.SetResult(iResponse);
        }

        string ObfuscateUserName(string iUserName)
        {
            // Keeps the first character and adds four asterisks, so "Anna" becomes "A****"; null
            // or empty gives "!".
            return !string.IsNullOrEmpty(iUserName) ? iUserName[0].ToString() + "****" : "!";
        }

        /// <summary>
        /// The result is handled on the main thread because it updates bound properties, shows
        /// alerts and navigates. Every branch ends by clearing IsBusy.
        /// </summary>
        private void LogInEventHandler(object sender, LogInSuccessEventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (e.Success)
                {
                    Log($"User {UserName.Trim()} logged in");
                    Globals.UserPassword = Password;

                    // These in-memory values mark the user as not logged in until the full data
                    // set arrives; they are written to storage only on the complete path below.
                    _settings.LastLoginTime = DateTime.MinValue;
                    _settings.UserLoggedIn = false;

                    // The token is captured now so the delay task uses this attempt's cancellation
                    // source.
                    CancellationToken allInfoToken = _allInfoCancellationSource.Token;

                    Task.Run(async () =>
                    {
                        // If user and route data have not both arrived within this delay, the wait
                        // below resolves to false. A completed user/route pair cancels the token,
                        // so Task.Delay throws and the completion with false is never reached.
                        await Task.Delay(TimeSpan.FromMilliseconds(MQTTCommunications.GETTING_ROUTE_TIMEOUT_MS), allInfoToken);

                        // If the user and route have already completed the source, TrySetResult
                        // inside CompleteAllInfo fails and this false is ignored.
                        CompleteAllInfo(false);
                    });

                    // True only when both the user and route events delivered data before the
                    // timeout.
                    if (await _allInfoReceivedSource.Task)
                    {
                        if (Globals.User != null && Globals.Route != null)
                        {
                            Log($"Company: {Globals.User.CompanyName}");
                            Log("Route and user info received; logging out from monitor");

                            // The broker connection is closed before caching and navigation
                            // because all needed data is now in Globals.
                            await LogOutAsync();

                            // updating Globals.Settings needs to be deferred until after check for cached data has been completed
                            // otherwise we will skip caching and be unable to work offline - problem happens when AutoRefresh
                            // setting is false

                            _settings.LastLoginTime = DateTime.Now;
                            _settings.UserLoggedIn = true;

                            _persistent.UpdateUserSetting(_settings);
                            Globals.Settings = _settings;

                            // if we've got this far, then we've logged in and received settings, user and route information, so now
                            // read in any non-backend user settings that haven't previously been cached by this application for this endpoint/user
                            // combination
                            _persistent.ReadNonBackendUserSettings(Globals.EndPoint.URL, Globals.EndPoint.Port, Globals.User);

                            SetUpUserLogging();

                            // The hash stored with the user is what OfflineLogInAsync verifies
                            // against on a later offline login.
                            Globals.User.PasswordHash = SecurePasswordHasher.HashPassword(Password);

                            await BaseViewModel.StorePassword(Password);

                            SaveOrUpdateUser(Globals.EndPoint.URL, Globals.EndPoint.Port);

                            // A previously cached route for this endpoint and user is merged into
                            // the freshly received one before the merged route is saved.
                            NextGenerationDataService.NGRoute lastRoute = _persistent.GetRoute(Globals.EndPoint.URL, Globals.EndPoint.Port, Globals.User.UserID);
                            if (lastRoute != null)
                            {
                                Globals.Route.Update(lastRoute);
                            }

                            SaveOrUpdateRoute(Globals.EndPoint.URL, Globals.EndPoint.Port);
                            // The route has just been saved, so it is marked unmodified.
                            Globals.Route.Modified = false;

                            // Route problems are shown as a warning here, but the result does not
                            // stop the online login.
                            await RouteHasProblems();

                            try
                            {
                                Globals.Report = _persistent.GetReport(Globals.EndPoint.URL, Globals.EndPoint.Port,
                                                                       Globals.User.UserID); // get report for use when offline

                                UpdateReport(Globals.EndPoint.URL, Globals.EndPoint.Port);
                            }
                            catch (Exception e2)
                            {
                                // If the cached report cannot be read or updated, an empty report
                                // is used so the session can still continue.
                                Globals.Report = new ReportActions();
                                Log($"Error loading last report2: {e2.Message}");
                            }

                            Globals.IsWorkingOffline = false;
                            ZendeskSupport.InitialiseZendeskSupportService(Globals.User);

                            Log($"Online login complete: navigating to main menu...");

                            await _navigation.PushAsync(new StartingOptionsView(true));
                            BaseViewModel.DropPageFromStack(0);

                            lock (_allInfoLock)
                            {
                                // Disposed under the same lock CompleteAllInfo uses, so it cannot
                                // be disposed while Cancel is running.
                                _allInfoCancellationSource.Dispose();
                            }
                        }
                        else
                        {
                            // Reached when the source reported true but the user or route global
                            // is missing; any broker error text is appended to the alert.
                            await LogOutAsync();

                            string tempErrMsg1 = Resources.LOGIN_FAILED;
                            string tempErrMsg2 = Resources.ROUTE_NOT_RECEIVED;
                            if (!string.IsNullOrEmpty(_mQTTCommunications.ErrorInfo))
                            {
                                tempErrMsg2 += $"{Environment.NewLine}{Environment.NewLine}{_mQTTCommunications.ErrorInfo}";
                            }

                            Log($"{tempErrMsg1}: {tempErrMsg2}");
                            await Application.Current.MainPage.DisplayAlert(tempErrMsg1, tempErrMsg2, Resources.CLOSE);
                        }
                    }
                    else
                    {
                        // Reached on timeout or when either event delivered a null payload.
                        await LogOutAsync();

                        Log($"{Resources.LOGIN_FAILED}: {Resources.ROUTE_NOT_RECEIVED}");
                        await Application.Current.MainPage.DisplayAlert(Resources.LOGIN_FAILED, Resources.ROUTE_NOT_RECEIVED, Resources.CLOSE);
                    }
                }
                else
                {
                    string errorTitle = Resources.LOGIN_FAILED;
                    string errorMessage = _mQTTCommunications.ErrorInfo;
                    MqttClientConnectResultCode logInResult = _mQTTCommunications.LogInResult;
                    Log($"{errorTitle}: {errorMessage}");
                    Log($"MQTTCommunications LogInResult: {_mQTTCommunications.LogInResult}");

                    // Falls back to offline login only when the server was not rejected as
                    // untrusted, the broker did not report bad credentials, and a cached session
                    // exists for this endpoint and user.
                    if (errorMessage != Resources.SERVER_NOT_TRUSTED && logInResult != MqttClientConnectResultCode.BadUserNameOrPassword && _persistent.UserSessionExists(Globals.EndPoint.URL, Globals.EndPoint.Port, UserName.Trim()))
                    {
                        await OfflineLogInAsync();
                    }
                    else
                    {
                        await Application.Current.MainPage.DisplayAlert(Resources.LOGIN_FAILED, errorMessage, Resources.CLOSE);
                    }
                }

                IsBusy = false;
            });
        }

        /// <summary>
        /// Refuses an expired session, then looks up the cached session for this endpoint and user
        /// and verifies the typed password against its hash. On success it loads the cached route,
        /// refuses it if it has problems, then loads the cached report, marks the app as working
        /// offline and navigates to the main menu.
        /// </summary>
        private async Task OfflineLogInAsync()
        {
            if (_settings.SessionExpired)
            {
                Log(Resources.LOGIN_REFUSED_USER_SESSION_HAS_EXPIRED);
                await Application.Current.MainPage.DisplayAlert(Resources.COULD_NOT_LOGIN, Resources.LOGIN_REFUSED_USER_SESSION_HAS_EXPIRED, Resources.OK);
                IsBusy = false;
                return;
            }

            Log("Attempting offline login");
            NGUser storedUser = _persistent.GetUserSession(Globals.EndPoint.URL, Globals.EndPoint.Port, UserName.Trim());

            if (storedUser != null)
            {
                if (SecurePasswordHasher.Verify(Password, storedUser.PasswordHash))
                {
                    Globals.User = storedUser;
                    Globals.UserPassword = Password;
                    Globals.Settings = _settings;

                    // The password store task is started without awaiting.
                    _ = BaseViewModel.StorePassword(Password);
                    SetUpUserLogging();

                    try
                    {
                        Globals.Route = _persistent.GetRoute(Globals.EndPoint.URL, Globals.EndPoint.Port, storedUser.UserID);
                        if (await RouteHasProblems())
                        {
                            Log(Resources.CACHED_ROUTE_PROBLEMS);
                            await Application.Current.MainPage.DisplayAlert(Resources.OFFLINE_LOGIN_FAILED, Resources.CACHED_ROUTE_PROBLEMS, Resources.CLOSE);
                            // Globals.User is cleared so a route that failed validation leaves no
                            // logged-in user behind.
                            Globals.User = null;
                            IsBusy = false;
                            return;
                        }
                        else
                        {
                            Globals.Report = _persistent.GetReport(Globals.EndPoint.URL, Globals.EndPoint.Port, storedUser.UserID);
                            Globals.IsWorkingOffline = true;

                            Log(Resources.OFFLINE_LOGIN_MESSAGE);
                            await Application.Current.MainPage.DisplayAlert(Resources.OFFLINE_LOGIN,
                                Resources.OFFLINE_LOGIN_MESSAGE, Resources.OK);
                            ZendeskSupport.InitialiseZendeskSupportService(Globals.User);
                            await _navigation.PushAsync(new StartingOptionsView(true));

                            DropPageFromStack(0);
                        }
                    }
                    catch (Exception e)
                    {
                        Log($"{Resources.CANNOT_LOAD_CACHED_ROUTE}: {e.Message}");
                        await Application.Current.MainPage.DisplayAlert(Resources.OFFLINE_LOGIN_FAILED, Resources.CANNOT_LOAD_CACHED_ROUTE, Resources.CLOSE);
                    }
                }
                else
                {
                    Log(Resources.OFFLINE_LOGIN_FAILS_VALIDATION);
                    await Application.Current.MainPage.DisplayAlert(Resources.LOGIN_FAILED, Resources.OFFLINE_LOGIN_FAILS_VALIDATION, Resources.CLOSE);
                }

            }
            else
            {
                Log(Resources.OFFLINE_LOGIN_NO_CACHE);
                await Application.Current.MainPage.DisplayAlert(Resources.LOGIN_FAILED, Resources.OFFLINE_LOGIN_NO_CACHE, Resources.CLOSE);
            }

            IsBusy = false;
        }

        /// <summary>
        /// Returns true and shows a warning listing the problems when the current global route
        /// fails validation; the lines are also written to Globals.Logger when one exists. Problems
        /// "A" and "B" are shown as a newline, A, a newline, B after the heading.
        /// </summary>
        private static async Task<bool> RouteHasProblems()
        {
            List<string> routeProblems = new List<string>();

            if (Globals.Route.RouteHasProblems(routeProblems))
            {
                Globals.Logger?.AddRange(routeProblems, false);
                string tempProblems = string.Empty;
                foreach (string errorLine in routeProblems)
                {
                    tempProblems += Environment.NewLine + errorLine;
                }

                await Application.Current.MainPage.DisplayAlert(Resources.WARNING, Resources.ROUTE_FAILS_VALIDATION + Environment.NewLine + tempProblems, Resources.OK);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Does nothing unless a client exists and is connected. Handlers are removed before
        /// logging out so late messages do not overwrite the user or route globals.
        /// </summary>
        internal async Task LogOutAsync()
        {
            if (_mQTTCommunications != null && _mQTTCommunications.ClientConnected())
            {
                Log("Logging out from MQTT monitor");
                _mQTTCommunications.RaiseUserEvent -= UserInfoReceived;
                _mQTTCommunications.RaiseRouteEvent -= RouteInfoReceived;
                await _mQTTCommunications.LogOut();
            }
        }

        /// <summary>
        /// Disables and dims the fields while busy and refreshes both commands whose CanExecute
        /// depends on IsBusy.
        /// </summary>
        protected override void SetControlIsBusy()
        {
            FieldsEnabled = !IsBusy;
            Opacity = IsBusy ? 0.5 : 1.0;
            ServerLogin.ChangeCanExecute();
            LaunchSettings.ChangeCanExecute();
        }

        /// <summary>
        /// The user is stored globally, then its flag is set under the lock; whichever of the user
        /// and route events arrives second sees both flags and completes the attempt with true. A
        /// null user fails the attempt at once.
        /// </summary>
        private void UserInfoReceived(object sender, UserEventArgs e)
        {
            if (e.User != null)
            {
                Globals.User = e.User;
                lock (_allInfoLock)
                {
                    _userInfofReceived = true;

                    // Example: the route arrives first, leaving the user flag false, so nothing
                    // completes; when the user arrives both are true. The nested lock in
                    // CompleteAllInfo is allowed because C# locks are re-entrant on the same
                    // thread.
                    if (_userInfofReceived & _routeInfoReceived)
                    {
                        CompleteAllInfo(true);
                    }
                }
            }
            else
            {
                CompleteAllInfo(false);
                Log($"Error getting user info: {e.Status}");
            }
        }

        /// <summary>
        /// Mirrors UserInfoReceived for the route: it stores the route, sets the route flag under
        /// the lock, and completes with true once both flags are set, or with false at once on a
        /// null route.
        /// </summary>
        private void RouteInfoReceived(object sender, RouteEventArgs e)
        {
            if (e.Route != null)
            {
                Globals.Route = e.Route;
                lock (_allInfoLock)
                {
                    _routeInfoReceived = true;

                    if (_userInfofReceived & _routeInfoReceived)
                    {
                        CompleteAllInfo(true);
                    }
                }
            }
            else
            {
                CompleteAllInfo(false);
                Log($"Error getting route info: {e.Status}");
            }
        }

        /// <summary>
        /// The first result set wins; only that caller cancels the token, which stops the pending
        /// timeout delay. Later calls, such as the timeout after success, change nothing.
        /// </summary>
        private void CompleteAllInfo(bool iResult)
        {
            lock (_allInfoLock)
            {
                if (_allInfoReceivedSource.TrySetResult(iResult))
                {
                    _allInfoCancellationSource.Cancel();
                }
            }
        }

        /// <summary>
        /// If the constructor restored an unexpired session and set Globals.User, the login form is
        /// skipped and the main menu opens with false passed instead of true.
        /// </summary>
        internal void ProcessLoginSession()
        {
            Globals.ApplicationLog?.Add($"ProcessLoginSession: _settings {_settings}");

            if (_settings != null)
            {
                if (!_settings.SessionExpired && Globals.User != null)
                {
                    Globals.ApplicationLog?.Add("ProcessLoginSession: user logged in from before");
                    SetUpUserLogging();
                    _navigation.PushAsync(new StartingOptionsView(false));
                    DropPageFromStack(0);
                }
            }
        }

        /// <summary>
        /// The RememberUser check uses the settings already loaded; only then are they re-read and
        /// the name field refilled with the trimmed last user.
        /// </summary>
        internal void UpdateUserName()
        {
            if (_settings.RememberUser)
            {
                _settings = _persistent.GetUserSetting();
                UserName = _settings.LastUser.Trim();
            }
        }
    }
}
