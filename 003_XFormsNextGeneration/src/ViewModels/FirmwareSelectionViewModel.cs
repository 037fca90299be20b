/*
 * Lets the user view, share and delete an application log, and keeps a local store of gateway
 * firmware in step with a back end. LogViewModel reads a log file once and exposes its lines. It
 * leaves actual deletion to subscribers of a MessagingCenter message. FirmwareSelector wraps one
 * stored NGFirmware with a selection flag for list binding. ManageFirmwareViewModel loads stored
 * gateway firmware, queries the back end after a short delay for versions not yet stored, then
 * downloads them one fragment at a time, each request issued from the previous fragment's
 * callback, before unzipping and saving each image. A shared State value drives the spinning
 * refresh graphic and blocks deletion while work is in progress.
 */
using Xamarin.Forms;
using System.Timers;
using System.Collections.Generic;
using NextGenerationDataService;
using System.Threading.Tasks;
using XFormsNextGeneration.Models;
using XFormsNextGeneration.Views;
using XFormsNextGeneration.Models.UI;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System;
using static NextGenerationDataService.NGEnums;
using XFormsNextGeneration.ExtensionMethods;
using System.Linq;
using Xamarin.Essentials;
using System.IO;
using System.IO.Compression;
using Timer = System.Timers.Timer;

namespace XFormsNextGeneration.ViewModels
{
    /// <summary>
    /// View model for one log file; the constructor reads the whole file synchronously, so
    /// File.ReadAllText throws if the path does not exist or cannot be read.
    /// </summary>
    class LogViewModel : BaseViewModel
    {
        Command _cancelCommand, _shareCommand;
        /// <summary>
        /// Message key sent by DeleteThisLog; this class never touches the file itself, so the file
        /// is only removed if some subscriber listening for this key acts on it.
        /// </summary>
        public const string DELETE_LOG_FILE = "DELETE_LOG_FILE";
        private string _fileName;
        private string _logContents;
        private Command _deleteFile;
        private bool _showDelete;

        public LogViewModel(INavigation iNavigation, string iFileName)
        {
            _navigation = iNavigation;
            _fileName = iFileName;
            // Starts true, so the delete control is shown unless a caller sets ShowDelete to false
            // afterwards.
            _showDelete = true;
            _logContents = File.ReadAllText(iFileName);
            // Splits the text on a single character taken from Environment.NewLine; every piece,
            // including empty ones such as the one after a trailing separator, becomes one LogLine
            // in file order.
            string[] s = _logContents.Split(Convert.ToChar(Environment.NewLine));
            LogValues = new List<LogLine>();
            foreach (var l in s.ToList())
            {
                LogValues.Add(new LogLine(l));
            }
       }

        /// <summary>
        /// Get-only list, filled once in the constructor; later changes to the file are not
        /// reflected.
        /// </summary>
        public List<LogLine> LogValues { get; }
        public string HeaderText => Resources.APPLICATION_LOGS;
        public string LogViewName
        {
            get { return Path.GetFileNameWithoutExtension(_fileName); }
        }

        public string LogContents
        {
            get { return _logContents; }
        }
        

        public Command ShareCommand
        {
            get
            {
                // Created lazily on first access and cached, so the same Command instance is
                // always returned; it can only run while IsBusy is false.
                return _shareCommand = _shareCommand ?? new Command(async () => await ShareLog(), () => !IsBusy);

            }
        }

        /// <summary>
        /// Resolves the platform IShare service and hands it a title, the log name, a formatted
        /// message body and the file path; if no service is registered, nothing is shown. A failure
        /// is written to the global logger when one exists and reported to the user with an alert.
        /// </summary>
        private async Task ShareLog()
        {
            IsBusy = true;
            var share = DependencyService.Get<IShare>();
            if (share != null)
            {
                try
                {
                    // Falls back to the application name when no user is logged in, so the message
                    // body always has a sender name.
                    string username = Globals.User != null ? Globals.User.FullName : AppInfo.Name;
                    await share.Show(Resources.SHARE_LOG_FILE, LogViewName, string.Format(Resources.SHARE_LOG_MESSAGE_BODY, 
                    Environment.NewLine,AppInfo.Name, Path.GetFileNameWithoutExtension(_fileName), username), _fileName);
                }
                catch (Exception e)
                {
                    if (Globals.Logger != null) Globals.Logger.Add(string.Format("Cannot share file: {0}", e.Message));
                    await Application.Current.MainPage.DisplayAlert(null, Resources.CANNOT_SHARE, Resources.CLOSE);
                }
                IsBusy = false;
            }
        }

        public Command CancelCommand
        {
            get
            {
                return _cancelCommand = _cancelCommand ?? new Command(async () => await CloseView(), () => !IsBusy);

            }
        }

        /// <summary>
        /// Sets IsBusy first so the commands' can-execute checks report false, then sends
        /// LISTVIEW_ENABLE_MESSAGE before popping the modal page; IsBusy is not reset because the
        /// page is being closed.
        /// </summary>
        private async Task CloseView()
        {
            IsBusy = true;
            MessagingCenter.Send(this, LISTVIEW_ENABLE_MESSAGE);
            await _navigation.PopModalAsync();
        }

        public Command DeleteFile
        {
            get
            {
                return _deleteFile = _deleteFile ?? new Command(async () => await DeleteThisLog(), () => !IsBusy);

            }
        }

        public bool ShowDelete
        {
            get
            {
                return _showDelete;
            }
            set
            {
                _showDelete = value;
                OnPropertyChanged("ShowDelete");
            }
        }

        /// <summary>
        /// The message is sent only after the user confirms; choosing Cancel leaves the page open
        /// and sends nothing.
        /// </summary>
        private async Task DeleteThisLog()
        {
            bool ok = await Application.Current.MainPage.DisplayAlert(Resources.CONFIRM, Resources.CONFIRM_DELETE_FILE, Resources.BUTTON_DELETE, Resources.CANCEL);
            if (ok)
            {
                MessagingCenter.Send(this, DELETE_LOG_FILE);
                await CloseView();
            }
        }

        /// <summary>
        /// Wraps one line of the log text so each line can be bound as a separate list item.
        /// </summary>
        public class LogLine
        {
            public string Line { get; private set; }

            public LogLine(string s)
            {
                Line = s;
            }
        }

        
    }

    /// <summary>
    /// Bindable wrapper around one stored firmware; both name properties read through Firmware, so
    /// Firmware must not be null when they are read.
    /// </summary>
    class FirmwareSelector : INotifyPropertyChanged
    {
        bool _isSelected;

        public NGFirmware Firmware { get; set; }

        public string FirmwareVersionName
        {
            get { return Firmware.FirmwareVersionName; }
        }

        public string FirmwareName
        {
            get { return Firmware.FirmwareName; }
        }

        public FirmwareSelector(NGFirmware iFirmware)
        {
            Firmware = iFirmware;
        }
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                // Raises the change explicitly so a bound list row updates its highlight when
                // UpdateGatewaySelectionState changes the flag.
                OnPropertyChanged("IsSelected");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// CallerMemberName fills in the calling property's name when no name is passed.
        /// </summary>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string name = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }


    /// <summary>
    /// Drives the firmware management page: local list, back-end comparison, fragment-by-fragment
    /// download and delete, all gated by IsBusy and _state.
    /// </summary>
    class ManageFirmwareViewModel : BaseViewModel
    {
        /// <summary>
        /// File name used in the cache directory for the downloaded zip archive before extraction.
        /// </summary>
        private const string TEMP_FIRMWARE_NAME = "TEMP_FIRMWARE";
#pragma warning disable IDE1006 // Naming Styles
        private const string CRC_FILE_NAME = "checksum.txt";
#pragma warning restore IDE1006 // Naming Styles
        /// <summary>
        /// Archive entry searched for in ExtractFirmwareImage; entry names are lower-cased before
        /// comparison, so "Firmware.PKG" also matches.
        /// </summary>
        private const string PACKAGE_FILE_NAME = "firmware.pkg";
#pragma warning disable IDE1006 // Naming Styles
        private const string METADATA_FILE_NAME = "firmware_info.txt";
#pragma warning restore IDE1006 // Naming Styles
        private Command _downloadFirmwareCommand, _deleteFirmwareCommand, _refreshViewCommand;
        /// <summary>
        /// Idle, Refreshing or Downloading; the rotate timer keeps ticking only while not Idle, and
        /// DeleteFirmware does nothing unless Idle.
        /// </summary>
        State _state;
        BackendFirmwareAccess _access; //used to log on to broker
        string _activityLabelText;

        /// <summary>
        /// Holds only gateway firmware from the local store; rebuilt from scratch by every
        /// LoadFirmwareListFromDatabase call.
        /// </summary>
        public ObservableCollection<FirmwareSelector> FirmwareList { get; } = new ObservableCollection<FirmwareSelector>();

        /// <summary>
        /// Loads the local list immediately, then starts a one-shot 500 ms timer whose handler
        /// performs the back-end query, so the constructor returns without waiting for the network.
        /// </summary>
        public ManageFirmwareViewModel(INavigation navigation)
        {
            _navigation = navigation;

            LoadFirmwareListFromDatabase();
            //set pull to refresh text
            ActivityLabelText = Resources.QUERY_FOR_FIRMWARE_MSG;

            //checking for firmware in back end is quite slow - initiate this in a timer
            _checkFwTimer = new Timer(500.0d);
            _checkFwTimer.AutoReset = false;
            _checkFwTimer.Elapsed += CheckFwTimer_Elapsed;
            _checkFwTimer.Start();
        }

        void LoadFirmwareListFromDatabase()
        {
            // Reads firmware stored for the current endpoint URL, port and user, and keeps only
            // entries whose DeviceType is Gateway.
            List<NGFirmware> firmware = _persistent.GetFirmware(Globals.EndPoint.URL, Globals.EndPoint.Port, Globals.User).
                FindAll(fw => fw.DeviceType == NGFirmware.DeviceTypes.Gateway);
            FirmwareList.Clear();
            foreach (var fw in firmware)
            {
                FirmwareList.Add(new FirmwareSelector(fw));
            }
            // Going through the setter clears every IsSelected flag and notifies
            // IsDeleteButtonEnabled, so no stale selection survives a reload.
            SelectedFirmware = null;
        }

        private FirmwareSelector _selected;
        private Timer _checkFwTimer;
        /// <summary>
        /// Bytes of the image currently being downloaded, built up fragment by fragment and set to
        /// null when a run ends or fails.
        /// </summary>
        private byte[] _receiverArray;
        /// <summary>
        /// Fragments received so far across every image in the current download run; reset to 0 at
        /// the start of each run.
        /// </summary>
        private int _fragmentCount;
        /// <summary>
        /// Total fragments of all pending images, summed in DownloadFirmware; used as the
        /// denominator of DownloadProgress.
        /// </summary>
        private uint _downloadSteps;
        /// <summary>
        /// Last "firmware is available" message, shown again when a download or login fails.
        /// </summary>
        private string _firmwareAvailableText;

        public FirmwareSelector SelectedFirmware
        {
            get { return _selected; }

            set
            {
                _selected = value;
                // Selection flags are updated before IsDeleteButtonEnabled is notified, so the
                // list and the button change together.
                UpdateGatewaySelectionState();
                OnPropertyChanged("IsDeleteButtonEnabled");
            }
        }

        void UpdateGatewaySelectionState()
        {
            foreach (var fw in FirmwareList)
            {
                // Reference comparison, so at most one entry is flagged; a null selection clears
                // every flag.
                fw.IsSelected = fw == SelectedFirmware;
            }
        }

        public string ActivityLabelText
        {
            get { return _activityLabelText; }
            private set
            { 
                // Every status text is also written to the global logger when one exists.
                _activityLabelText = value;
                Globals.Logger?.Add(value);
                OnPropertyChanged("ActivityLabelText");
            }
        }

        public bool IsDeleteButtonEnabled
        {
            get { return SelectedFirmware != null; }
        }

        public bool IsDownloadButtonEnabled
        {
            get { return DifferentFirmwareAvailable(); }
        }

        //set while downloading a firmware image
        public bool IsDownloadingFirmware
        {
            get { return _state == State.Downloading; }
        }

        /// <summary>
        /// Ratio of fragments received to total fragments. For example, two pending images with 10
        /// and 30 fragments give _downloadSteps 40; after 12 fragments the value is 0.3 and
        /// DownloadProgressText shows "30.0%".
        /// </summary>
        public double DownloadProgress
        {
            get
            {
                if (_downloadSteps == 0) return 0.0d; //avoid division by zero errors
                else return (double)_fragmentCount / _downloadSteps;
            }
        }

        public string DownloadProgressText
        {
            get
            {
                return string.Format("{0:0.0}%", DownloadProgress * 100);
            }
        }

        double _refreshGraphicAngle;
        //drives the rotation of the refresh graphic
        public double RefreshGraphicAngle
        {
            get
            {
                return _refreshGraphicAngle;
            }
            set
            {
                _refreshGraphicAngle = value;
                OnPropertyChanged("RefreshGraphicAngle");
            }
        }


        public Command RefreshViewCommand
        {
            get
            {
                // Pull-to-refresh command; it can run only while not busy.
                return _refreshViewCommand = _refreshViewCommand ??
                new Command(async () => await RefreshView(), () => IsNotBusy);
            }
        }

        public Command DeleteFirmwareCommand
        {
            get
            {
                // Needs a selected entry as well as a non-busy view model.
                return  _deleteFirmwareCommand = _deleteFirmwareCommand ??
                new Command(async () => await DeleteFirmware(), () => (IsNotBusy && SelectedFirmware != null));

            }
        }

        public Command DownloadFirmwareCommand
        {
            get
            {
                // Enabled only while not busy and while the back end offers at least one version
                // that is not stored locally.
                return _downloadFirmwareCommand = _downloadFirmwareCommand ??
                new Command(async () => await DownloadFirmware(), () => IsNotBusy && DifferentFirmwareAvailable());
            }
        }
        List<BackendFirmwareAccess.BackEndFirmwareInfo> _firmwareInBackend = new List<BackendFirmwareAccess.BackEndFirmwareInfo>();
        /// <summary>
        /// Returns true as soon as one back-end entry's version has no match in FirmwareList;
        /// returns false when the back-end list is empty or every version is already stored.
        /// </summary>
        private bool DifferentFirmwareAvailable()
        {
            //while gateway and slave devices have different firmware images, both images are of the same type
            //and installed versions can be compared
            bool result = _firmwareInBackend.Count != 0;
            if (result)
            {
                foreach (var fwMeta in _firmwareInBackend)
                {
                    Version v = fwMeta.Info.FirmwareVersion();
                    if (FirmwareList.FirstOrDefault(fw => fw.Firmware.FirmwareVersion == v) == null)
                    {
                        // simply return the value of result here
                        return result;
                    }
                }
                //nothing found -return false
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Runs on a timer thread; RefreshView's task is not awaited, so the handler continues once
        /// RefreshView reaches its first await.
        /// </summary>
        private void CheckFwTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            RefreshView();
            _checkFwTimer.Stop();
        }

        /// <summary>
        /// Logs in to the broker if needed and gives up, clearing IsBusy, when login fails. On
        /// success it sets Refreshing, starts the spinning graphic and requests the list. IsBusy
        /// and _state are reset later in FirmwareMetaDataRequestCompleted, not here.
        /// </summary>
        private async Task RefreshView()
        {
            IsBusy = true;
            ActivityLabelText = "Please wait: checking back end for available firmware...";
            _access = _access ?? new BackendFirmwareAccess();
            if (!_access.IsLoggedIn())
            {
                await _access.LoginToBroker();
            }

            if (_access.IsLoggedIn())
            {
                _state = State.Refreshing;
                StartGraphicRotateTimer();
                await _access.RefreshFirmwareList(FirmwareMetaDataRequestCompleted);
            }
            else
            {
                IsBusy = false;
            }

        }

        /// <summary>
        /// Replaces _checkFwTimer with a 100 ms one-shot timer; its handler restarts it while work
        /// is in progress, so the graphic turns about ten times a second until _state returns to
        /// Idle.
        /// </summary>
        private void StartGraphicRotateTimer()
        {
            _checkFwTimer = new Timer(100.0d);
            _checkFwTimer.AutoReset = false;
            _checkFwTimer.Elapsed += _checkFwTimer_Elapsed;
            _checkFwTimer.Start();
        }

        private void _checkFwTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Both comparisons are always evaluated because of the non-short-circuit operator; the
            // result is the same as with ||.
            if ((_state == State.Refreshing) |  (_state == State.Downloading))
            {
                RotateRefreshGraphic();
                _checkFwTimer?.Start();
            }
        }

        /// <summary>
        /// Rebuilds _firmwareInBackend from the back-end reply, keeping only versions missing from
        /// FirmwareList. For example, if the back end lists versions A and B and A is stored, only
        /// B is kept and described. This callback ends the refresh: it clears IsBusy and sets
        /// _state to Idle, which stops the spinning graphic.
        /// </summary>
        private void FirmwareMetaDataRequestCompleted(object sender, BackendFirmwareAccess.FirmwareListEventArgs e)
        {
            List<BackendFirmwareAccess.BackEndFirmwareInfo> backEndMetadata = e.FirmwareMetaData;
            IsBusy = false;
            _firmwareInBackend.Clear();
            string fwAvailable = string.Empty;
            foreach (var fwMeta in backEndMetadata)
            {
                if (FirmwareList.FirstOrDefault(fw => fw.Firmware.FirmwareVersion == fwMeta.Info.FirmwareVersion()) == null)
                {
                    // Whether a separator is added depends on the entry's position in the full
                    // back-end list, not among the entries kept.
                    fwAvailable += string.Format("Version {0}{1} ({2})", fwMeta.Info.Version,
                        backEndMetadata.IndexOf(fwMeta) == (backEndMetadata.Count - 1) ? string.Empty : ", ",
                        BackendFirmwareAccess.FirmwareTypeFirmwareType(fwMeta.FirmwareType));
                    _firmwareInBackend.Add(fwMeta);
                }
            }

            // The download button's state depends on _firmwareInBackend, which has just been
            // rebuilt.
            OnPropertyChanged("IsDownloadButtonEnabled");
            _state = State.Idle;

            if (!string.IsNullOrEmpty(fwAvailable))
            {
                ActivityLabelText = string.Format("The following firmware is available: {0}. Click on the DOWNLOAD button to get this firmware from the back end",
                    fwAvailable);
                _firmwareAvailableText = ActivityLabelText;
            }
            else
            {
                // An empty back-end reply is reported as a retrieval failure; a non-empty reply
                // with nothing new means the local list is current.
                if (backEndMetadata.Count == 0) ActivityLabelText = "Unable to retrieve firmware list from back end - please try again later";
                else ActivityLabelText = "Firmware list is already up to date";
            }
        }

        /// <summary>
        /// Works only when Idle and an entry is selected and confirmed. The store reports 1 on
        /// success; the list is then reloaded and the back end queried again, so the deleted
        /// version can show up as downloadable.
        /// </summary>
        private async Task DeleteFirmware()
        {
            if (_state != State.Idle) return;
            bool ok = SelectedFirmware != null;
            if (ok)
            {
                ok = await Application.Current.MainPage.DisplayAlert(null, 
                    string.Format(Resources.CONFIRM_DELETE_FIRMWARE, SelectedFirmware.FirmwareVersionName),
                    Resources.OK, Resources.CANCEL);
            }

            if (ok)
            {
                IsBusy = true;
                if (_persistent.DeleteFirmware(_selected.Firmware, Globals.EndPoint.URL, Globals.EndPoint.Port, Globals.User) == 1)
                {
                    LoadFirmwareListFromDatabase();
                    await RefreshView();
                }
                else
                {
                    await Application.Current.MainPage.DisplayAlert("ERROR", "There was an error removing the firmware image!", "Close");
                }
            }
            IsBusy = false;
        }

        /// <summary>
        /// Sums the fragment counts of every pending image, logs in if needed, and requests
        /// fragment 0 of the first pending image. All later requests are made from
        /// FirmwareFragmentReceived. The command's can-execute check ensures _firmwareInBackend is
        /// not empty here.
        /// </summary>
        private async Task DownloadFirmware()
        {
            IsBusy = true;
            _downloadSteps = 0;
            _fragmentCount = 0;
            foreach (var fwMeta in _firmwareInBackend)
            {
                _downloadSteps += fwMeta.NumberOfFragments;
            }

            ActivityLabelText = "Please wait: downloading firmware...";
            OnPropertyChanged("IsBusy");
            //first, log on to the firmware sharing server if this hasn't happened yet
            _access = _access ?? new BackendFirmwareAccess();
            if (!_access.IsLoggedIn())
            {
                await _access.LoginToBroker();
            }

            if (_access.IsLoggedIn())
            {
                _state = State.Downloading;
                StartGraphicRotateTimer();
                //as fragment request output is fetched in an async, donot 
                //call request until previous fragment has been received & processed
                OnPropertyChanged("IsDownloadingFirmware");
                // Images are always taken from the head of the list; finished ones are removed
                // from the front in FirmwareFragmentReceived.
                BackendFirmwareAccess.BackEndFirmwareInfo fwMeta = _firmwareInBackend[0];
                await _access.RequestFirmwareFragment(fwMeta.Info.FirmwareVersion(), fwMeta.FirmwareType, 0, FirmwareFragmentReceived);
            }
            else
            {
                // On login failure the view returns to the last availability message and the
                // pending list is kept for another attempt.
                IsBusy = false;
                ActivityLabelText = _firmwareAvailableText;
            }
        }

        /// <summary>
        /// Handles one fragment and then requests the next, so only one request is outstanding at a
        /// time. Null data aborts the whole run through FirmwareSaveError.
        /// </summary>
        private void FirmwareFragmentReceived(object sender, BackendFirmwareAccess.FirmwareFragmentEventArgs e)
        {
            if (e.FirmwareData != null)
            {//fragment has been received
                _fragmentCount++;
                var fwMeta = _firmwareInBackend[0];
                // FRAGMENTNR is zero-based, so 1 is added for display; the total is the current
                // image's own fragment count.
                ActivityLabelText = string.Format("Received fragment {0} of {1} {2} {3} firmware version {4}",
                    e.FirmwareData.FRAGMENTNR + 1, fwMeta.NumberOfFragments, BackendFirmwareAccess.FirmwareTypeFirmwareType(fwMeta.FirmwareType).ToLower(),
                    BackendFirmwareAccess.FirmwareTypeDeviceName(fwMeta.FirmwareType).ToLower(), fwMeta.Info.FirmwareVersion());
                OnPropertyChanged("DownloadProgress");
                OnPropertyChanged("DownloadProgressText");
                byte[] data = e.FirmwareData.DATA.ToByteArray();


                //append to array
                if (e.FirmwareData.FRAGMENTNR == 0)
                {
                    // Fragment 0 starts a new buffer, replacing any bytes left from the previous
                    // image.
                    _receiverArray = data;
                }
                else
                {
                    // Later fragments are appended in arrival order. For example, with 1000 bytes
                    // held and 500 arriving, the array grows to 1500 and the new bytes fill
                    // positions 1000 to 1499.
                    int oldSize = _receiverArray.Length;
#pragma warning disable SA1010 // Opening square brackets should not be preceded by a space
                    Array.Resize<byte>(ref _receiverArray, oldSize + data.Length);
#pragma warning restore SA1010 // Opening square brackets should not be preceded by a space
                    Array.Copy(data, 0, _receiverArray, oldSize, data.Length);
                }

                // The last fragment is the one numbered NumberOfFragments - 1; only then is the
                // buffer unpacked and saved.
                if (e.FirmwareData.FRAGMENTNR == (fwMeta.NumberOfFragments - 1))
                {//last received
                    NGFirmware firmware = ExtractFirmwareImage(fwMeta.FirmwareType);
                    bool ok = firmware != null;
                    if (ok)
                    {
                        // The store reports 1 on success; anything else aborts the run, so the
                        // remaining images are not requested.
                        if (_persistent.AddFirmware(firmware, Globals.EndPoint.URL, Globals.EndPoint.Port, Globals.User) == 1)
                        {
                            ActivityLabelText = String.Format("Saved firmware {0}", firmware.FirmwareName);
                        }
                        else
                        {
                            FirmwareSaveError(Resources.FIRMWARE_SAVE_FAILED);
                            return;
                        }
                    }
                    else
                    {
                        FirmwareSaveError(Resources.FIRMWARE_SAVE_FAILED);
                        return;
                    }
                    // The finished image is removed so that index 0 now refers to the next image,
                    // which starts again at fragment 0.
                    _firmwareInBackend.RemoveAt(0);
                    if (_firmwareInBackend.Count != 0)
                    {//not the last downloaded firmware image
                        fwMeta = _firmwareInBackend[0];
                        // The returned task is not awaited; the next fragment arrives through this
                        // same callback.
                        _access.RequestFirmwareFragment(fwMeta.Info.FirmwareVersion(), fwMeta.FirmwareType, 0, FirmwareFragmentReceived);
                    }
                    else
                    {//downloading is complete
                        // Blocks the callback thread for 500 ms and yields before the list is
                        // reloaded.
                        Thread.Sleep(500);
                        Thread.Yield();
                        // Reloading shows the new images; _firmwareInBackend is now empty, so
                        // DifferentFirmwareAvailable returns false.
                        LoadFirmwareListFromDatabase();
                        Application.Current.MainPage.DisplayAlert(string.Empty, Resources.FIRMWARE_DOWNLOAD_COMPLETED, Resources.CLOSE);
                        IsBusy = false;
                        // Returning to Idle makes the rotate timer's next tick stop restarting
                        // itself.
                        _state = State.Idle;
                        _receiverArray = null;
                        OnPropertyChanged("IsDownloadingFirmware");
                        ActivityLabelText = Resources.QUERY_FOR_FIRMWARE_MSG;
                    }
                }
                else
                {
                    _access.RequestFirmwareFragment(fwMeta.Info.FirmwareVersion(), fwMeta.FirmwareType, e.FirmwareData.FRAGMENTNR + 1, FirmwareFragmentReceived);
                }
            }
            else
            {
                FirmwareSaveError(Resources.FIRMWARE_DOWNLOAD_FAILED);
            }
        }

        private void RotateRefreshGraphic()
        {
            // Cycles 0, 60, ..., 360, then back to 0; the exact comparison with 360 holds because
            // every step adds exactly 60 starting from 0.
            RefreshGraphicAngle = (RefreshGraphicAngle == 360) ? 0.0d : RefreshGraphicAngle + 60.0d;
        }

        /// <summary>
        /// firmware save/download failed - close all and return to general command view
        /// </summary>
        /// <param name="iMessage"></param>
        private void FirmwareSaveError(string iMessage)
        {
            // The alert is shown only when this page is on top, so no alert appears over another
            // page.
            if (ThisIsTopPage())
            {
                Application.Current.MainPage.DisplayAlert(Resources.ERROR, iMessage, Resources.CLOSE);
            }
            IsBusy = false;
            // Resets to Idle, which stops the rotation timer, and drops the partial buffer.
            // _firmwareInBackend is kept, so a retry starts the head image from fragment 0.
            _state = State.Idle;
            _receiverArray = null;
            OnPropertyChanged("IsDownloadingFirmware");
            ActivityLabelText = _firmwareAvailableText;

        }

        /// <summary>
        /// Writes the assembled bytes to the cache as a zip, looks for the package entry, extracts
        /// it and builds an NGFirmware whose name, type and version are read by FirmwareUtilities.
        /// Returns null when no matching entry is found. The firmware type maps as follows: GW_APP
        /// or GW_BOOT means Gateway, anything else Slave; GW_APP or SLAVE_APP means App, anything
        /// else Boot. For example, CM_FW_SLAVE_BOOT gives Slave and Boot.
        /// </summary>
        private NGFirmware ExtractFirmwareImage(CM_FirmWareType iFirmwareType)
        {
            string cachePath = FileSystem.CacheDirectory;
            //extract inner zip-file to temp dir
            string innerFile = Path.Combine(cachePath, TEMP_FIRMWARE_NAME);
            File.WriteAllBytes(innerFile, _receiverArray);
            if (File.Exists(innerFile))
            {
                string folder = cachePath;
                // Ensures the folder ends with a separator so the prefix check below matches whole
                // directories. For example, "/cache/x" would otherwise match a folder named
                // "/cache2".
                if (!folder.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
                {
                    folder += Path.DirectorySeparatorChar;
                }

                using (ZipArchive archive = ZipFile.Open(innerFile, ZipArchiveMode.Read))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        if (entry.Name.ToLower() == PACKAGE_FILE_NAME)
                        {
                            // Resolves the entry path to a full path; entries whose resolved path
                            // falls outside the cache folder, for example through ".." segments,
                            // are not extracted.
                            string destinationPath = Path.GetFullPath(Path.Combine(folder, entry.FullName));
                            if (destinationPath.StartsWith(folder, StringComparison.Ordinal))
                            {
                                // ExtractToFile without an overwrite flag throws if the file
                                // already exists; the success path deletes the file again before
                                // returning.
                                entry.ExtractToFile(destinationPath);
                                byte[] image = File.ReadAllBytes(destinationPath);
                                var dT = (iFirmwareType == CM_FirmWareType.CM_FW_GW_APP || iFirmwareType == CM_FirmWareType.CM_FW_GW_BOOT) ? NGFirmware.DeviceTypes.Gateway : NGFirmware.DeviceTypes.Slave;
                                var fT = (iFirmwareType == CM_FirmWareType.CM_FW_GW_APP || iFirmwareType == CM_FirmWareType.CM_FW_SLAVE_APP) ? NGFirmware.FirmwareTypes.App : NGFirmware.FirmwareTypes.Boot;
                                FirmwareUtilities utilities = new FirmwareUtilities(image, dT, fT);
                                NGFirmware result = new NGFirmware();
                                result.DeviceType = NGFirmware.DeviceTypes.Gateway;
                                result.Image = image;
                                result.FirmwareName = utilities.FirmwareName();
                                result.FirmwareType = utilities.FirmwareType();
                                result.FirmwareVersion = utilities.FirmwareVersion();
                                // Both temporary files are removed before the result is returned.
                                File.Delete(destinationPath);
                                File.Delete(innerFile);
                                return result;

                            }
                        }
                        File.Delete(innerFile);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Logs out only if a broker connection object was ever created; the logout task is not
        /// awaited.
        /// </summary>
        internal void LogOutOfBroker()
        {
            if (_access != null) _access.LogOutAsync();
        }

        internal void OnSelected(NGFirmware iFirmwareInfo)
        {
        }
        /// <summary>
        /// Re-evaluates the can-execute state of all three commands so the buttons follow
        /// IsNotBusy, the current selection and back-end availability.
        /// </summary>
        protected override void SetControlIsBusy()
        {
            RefreshViewCommand.ChangeCanExecute();
            DeleteFirmwareCommand.ChangeCanExecute();
            DownloadFirmwareCommand.ChangeCanExecute();
        }

        /// <summary>
        /// Work phase of the view model; any value other than Idle keeps the spinning graphic
        /// running.
        /// </summary>
        private enum State
        {
            Idle,
            Refreshing,
            Downloading
        }
    }
}
