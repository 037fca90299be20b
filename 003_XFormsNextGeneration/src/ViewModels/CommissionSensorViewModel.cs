namespace XFormsNextGeneration.ViewModels
{
    using System;
    using System.Threading.Tasks;
    using NextGenerationDataService;
    using Phase1;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Command = Xamarin.Forms.Command;
    using XFormsNextGeneration.Models;

    /// <summary>
    /// code behind for commission/decommission popup
    /// </summary>
    internal class CommissionSensorViewModel : BaseViewModel
    {
        /// <summary>
        /// number of retries of commissioning allowed
        /// </summary>
        private const int RETRIES_ALLOWED = 1;

        /// <summary>
        /// the scanned device sensor state item
        /// </summary>
        private readonly SensorState _sensorState;

        /// <summary>
        /// command for commissioning
        /// </summary>
        private Command _commission;

        /// <summary>
        /// Command for changing a sensor to leaf node
        /// </summary>
        private Command _changeLeafNode;

        /// <summary>
        /// the current view state - preparing to comnission
        /// working commissioning or completed commissioning either ok or not ok
        /// </summary>
        private Stages _stage;

        /// <summary>
        /// is the view showing commissioning
        /// </summary>
        private readonly bool _commissioning;

        /// <summary>
        /// working and feedback label text backing field
        /// </summary>
        private string _outcomeLabel;

        /// <summary>
        /// backing field for cancel command
        /// </summary>
        private Command _cancel;

        /// <summary>
        /// how retries have been used
        /// </summary>
        private int _tries;

        /// <summary>
        /// debug label text backing field
        /// </summary>
        private string _debugInfo;

        /// <summary>
        /// backing field for marking a sensor as a leac node
        /// </summary>
        private bool _isLeafNode;

        /// <summary>
        /// the hierarchy Id of the device in the data base to be
        /// decommissioned
        /// </summary>
        private int _originalHierarchyId;

        /// <summary>
        /// the hardware MAC id for the device to be decommissioned
        /// </summary>
        private string _originalHardwareId;

        /// <summary>
        /// The Breadcrumb trail backing field 
        /// </summary>
        private string _breadcrumb;

        /// <summary>
        /// the percentage of packets that have been transferred so far
        /// </summary>
        private double _progress;

        /// <summary>
        /// textual version of progress
        /// </summary>
        private string _progressValue;

        /// <summary>
        /// time remaining backing field
        /// </summary>
        private string _timeRemainingLabel;

        /// <summary>
        /// Reads the variant from the BLE payload on every get, so the payload must be set before
        /// the page binds to this property.
        /// </summary>
        public string DeviceName => Utils.Utils.DeviceNameBySensorVariant(_sensorState.BLEPayload.SensorVariant);

        /// <summary>
        /// Initializes a new instance of the <see cref="CommissionSensorViewModel"/> class.
        /// </summary>
        /// <param name="navigation">The navigation service from the View</param>
        /// <param name="iSensorState">Current sensor state item</param>
        public CommissionSensorViewModel(INavigation navigation, SensorState iSensorState)
        {
            // The navigation is kept so that the close, done and give-up paths can pop this modal
            // page.
            _navigation = navigation;
            _sensorState = iSensorState;
            _stage = Stages.Start;
            // A location already marked as a leaf node starts the leaf node toggle as set. A
            // missing location leaves it cleared, so the device will be written as a router unless
            // the user changes it.
            if (_sensorState.SensorLocation != null &&
                _sensorState.SensorLocation.TypeOfSensor == NodeType.LeafNode)
            {
                IsLeafNode = true;
            }

            // The mode is fixed for the life of the page. A device with no hierarchy assignment is
            // commissioned, and one that has an assignment is decommissioned. A retry reruns the
            // same mode and never switches it.
            _commissioning = !_sensorState.HasHierarchyAssignment();

            // A device with no location still gets a readable tag, so the breadcrumb and labels
            // never show an empty location.
            string locationTag = _sensorState.SensorLocation != null ? _sensorState.SensorLocation.Name : Resources.DEVICE_NOT_IN_ROUTE;
            IDLabelText = $"ID: {_sensorState.DeviceInformation.ShortId}".ToUpper();
            // Null-conditional access keeps a missing gateway, functional location or asset from
            // throwing. For a relay a missing gateway yields an empty label, and for a sensor it
            // yields "FL: " with nothing after it.
            FLLabelText = IsRelay ? $"{_sensorState?.Gateway?.Name ?? ""}" : $"FL: {_sensorState?.FunctionalLocation?.Name}";

            // A relay has no asset or LT line, so LTLabelText stays null for relays. The
            // breadcrumb builder receives that null.
            if (IsRelay)
            {
                AssetLabelText = $"Relay: {locationTag}";
            }
            else
            {
                AssetLabelText = $"Asset: {_sensorState?.Asset?.Name}";
                LTLabelText = $"LT: {locationTag}";
            }
            

            Breadcrumb = Utils.Utils.BuildBreadcrumb(FLLabelText, AssetLabelText, LTLabelText);

            // The progress handler is attached on appearing and detached on disappearing. This
            // keeps the shared BLE payload from holding this view model after the page has gone.
            // Keep the two subscriptions paired.
            ThisPage().Appearing += CommissionSensorViewModel_Appearing;
            ThisPage().Disappearing += CommissionSensorViewModel_Disappearing;
        }

        private void CommissionSensorViewModel_Appearing(object sender, EventArgs e)
        {
            // Must be undone in the disappearing handler, or every later visit would add another
            // subscription and each progress message would update the label more than once.
            _sensorState.BLEPayload.RaiseProgressEvent += ProgressInfoReceived;
        }

        private void CommissionSensorViewModel_Disappearing(object sender, EventArgs e)
        {
            _sensorState.BLEPayload.RaiseProgressEvent -= ProgressInfoReceived;
        }

        #region Properties exposed to XAML via Data Bindings
        /// <summary>
        /// Accesses the current view's stage
        /// </summary>
        private Stages Stage
        {
            // Only Stage raises a change notification. The many properties derived from the stage
            // must be raised by hand wherever the stage moves, as GoToCommissionAsync and
            // CommissioningDataWrittenEvent do.
            get => _stage;
            set 
            {
                _stage = value;
                OnPropertyChanged(nameof(Stage));
            }
        }

        /// <summary>
        /// Accesses the flag indicating the mode - used for binding
        /// with visibility on the sensor image
        /// </summary>
        public bool IsCommissioning => _commissioning;

        public bool IsDecommissioning => !_commissioning;

        /// <summary>
        /// Accesses the flag indicating the mode - used for binding
        /// with visibility on the leaf node feature
        /// </summary>
        public bool ShowLeafNode => _commissioning && (Stage == Stages.Start) && !IsRelay;


        /// <summary>
        /// A null sensor state gives a null type, so the device counts as not a relay.
        /// </summary>
        public bool IsRelay => _sensorState?.Type == NodeType.RelayNode;

        /// <summary>
        /// Gets the header text into being Commissioning or Decommissioning
        /// </summary>
        public string HeaderText => _commissioning 
                                    ? Resources.COMMISSIONING 
                                    : Resources.DECOMMISSIONING;

        /// <summary>
        /// label data: 'id'
        /// </summary>
        public string IDLabelText { get; internal set; }

        /// <summary>
        /// label data: 'FL number'
        /// </summary>
        public string FLLabelText { get; internal set; }

        /// <summary>
        /// label data: 'asset'
        /// </summary>
        public string AssetLabelText { get; internal set; }

        /// <summary>
        /// label data: 'LT number'
        /// </summary>
        public string LTLabelText { get; internal set; }

        /// <summary>
        /// Gets or sets a value indicating whether the sensor/relay is a leaf node.
        /// </summary>
        public bool IsLeafNode 
        { 
            // Setting this raises only LeafNodeText, because the text is the only binding that
            // depends on the flag.
            get => _isLeafNode;
            set
            {
                _isLeafNode = value;
                OnPropertyChanged(nameof(LeafNodeText));
            }
        }

        /// <summary>
        /// the leaf node label text
        /// </summary>
        public string LeafNodeText
        {
            get
            {
                if (IsLeafNode)
                {
                    return Resources.LEAF_NODE_YES;
                }

                return Resources.LEAF_NODE_NO;
            }
        }

        /// <summary>
        /// Accesses the colour of the leaf node label, 
        /// it's light grey if commissioning underway
        /// </summary>
        public Color LeafNodeTextColour => _stage == Stages.Start
                                            ? (Color)Application.Current.Resources["ButtonPrimaryBackground"]
                                            : Color.LightGray;

        /// <summary>
        /// gets a value indicating whether commissioning / decommissioning completed ok,
        /// used in to indicate if communication should show the cancel button
        /// </summary>
        public bool OperationCompletedSuccessfully { get; private set; }

        /// <summary>
        /// Accesses whether the the cancel button should be shown for BaseViewModel
        /// </summary>
        public override bool ShouldShowCancelButton
        {
            // The setter stores nothing. Assigning any value only tells the view to re-read the
            // getter, which is derived from OperationCompletedSuccessfully.
            get => !OperationCompletedSuccessfully;
            set { OnPropertyChanged(nameof(ShouldShowCancelButton)); }
        }

        /// <summary>
        /// Accesses the flag to inidicaste whether the commissioning sensor image is visible
        /// in the view.  Used in data binding, hence get and public also
        /// </summary>
        public bool CommissionSensorImageVisible
        {
            // Derived from the stage, so the setter exists only to raise the change notification.
            get => _stage == Stages.Start;
            set 
            { 
                OnPropertyChanged(nameof(CommissionSensorImageVisible));
            }
        }

        /// <summary>
        /// Accesses whether the decommission prompt should be visible
        /// </summary>
        public bool DecommissionPromptVisible => (!_commissioning && (_stage == Stages.Start));

        /// <summary>
        /// Accesses the colour of the decommission prompt - changes depending 
        /// on wether commissioning is underway
        /// </summary>
        public Color DecommissionPromptColour => (_stage == Stages.Start && !_commissioning) 
                                                    ? (Color)Application.Current.Resources["CalnoraPrimaryRed"] 
                                                    : Color.LightGray;

        /// <summary>
        /// Accesses the flag to indicate whether the activity indicator i.e. 'the 
        /// spinner' should be visible
        /// </summary>
        public bool ActivityIndicatorVisible
        {
            // Derived from the stage, and like the image flag the setter only raises the
            // notification.
            get => _stage == Stages.Working;
            set 
            {
                OnPropertyChanged(nameof(ActivityIndicatorVisible)); 
            }
        }

        /// <summary>
        /// Accesses the progress bar progress for the view to indicate
        /// percentage bar loaded - used for binding
        /// </summary>
        public double ProgressBarProgress
        {
            get => _progress;
            set
            {
                _progress = value; OnPropertyChanged(nameof(ProgressBarProgress));
            }
        }

        /// <summary>
        /// Accesses the progress bar string value for the view to indicate
        /// the percentage progress - <see cref="ProgressBarProgress"/>
        /// </summary>
        public string ProgressValueLabel
        {
            get => _progressValue;
            set
            {
                _progressValue = value; OnPropertyChanged(nameof(ProgressValueLabel));
            }
        }

        /// <summary>
        /// Accesses time remaining backing field
        /// </summary>
        public string TimeRemainingLabel
        {
            get => _timeRemainingLabel;
            set
            {
                _timeRemainingLabel = value; OnPropertyChanged(nameof(TimeRemainingLabel));
            }
        }

        /// <summary>
        /// Accesses the flag to indicate the sensor has been nominally
        /// commissioned ok - used in data binding. 
        /// </summary>
        public bool CommissionedOK => _stage == Stages.Done && _sensorState.CommissioningResult != CommissioningResult.Failed;

        /// <summary>
        /// Accesses the flag to indicate the sensor has not been commissioned OK
        /// - used in data binding
        /// </summary>
        public bool CommissionedNotOK => _stage == Stages.Done && _sensorState.CommissioningResult == CommissioningResult.Failed;

        /// <summary>
        /// Accesses the flag indicating that the system is closing on a Blue tooth connected sensor
        /// down loading data. 
        /// </summary>
        public bool IsDownloading => IsBusy 
                                     && _stage == Stages.Working 
                                     && _sensorState.SensorLocation != null 
                                     && _sensorState.SensorLocation.SensorVariant.RequiresLargeCommissioningData();

        public bool ShowDownloadProgress => false;

        /// <summary>
        /// Accesses the flag showing whether the work of commissioning has completed,
        /// used in data binding. NB says completed not whether sucessfully completed.
        /// </summary>
        public bool WorkFinished => _stage == Stages.Done;

        /// <summary>
        /// Gets a value indicating whether this is a commissioning in offline mode.
        /// </summary>
        public bool CommissioningInOfflineMode => _commissioning && Globals.User.OfflineCommissioning && (_stage != Stages.Working); 

        /// <summary>
        /// Gets a value indicating whether to show offline commissioning header.
        /// </summary>
        public bool ShowOfflineCommissioningHeader => _commissioning && (_stage == Stages.Start);

        /// <summary>
        /// Gets the offline commissioning label.
        /// </summary>
        public string OfflineCommissioningLabel
        {
            get
            {
                // Only the Start and Done stages have offline text. During the Working stage the
                // label is empty.
                switch (_stage)
                {
                    case (Stages.Start):
                        return Resources.SENSOR_WILL_BE_OFFLINE_COMM;
                    case (Stages.Done):
                        return Resources.SENSOR_HAS_BEEN_OFFLINE_COMM;
                    default:
                        return string.Empty;
                }
            }
        } 

        /// <summary>
        /// Gets the offline just commissioned label.
        /// </summary>
        public string OfflineJustCommissionedLabel => Resources.SENSOR_INTO_FLIGHT_MODE;

        /// <summary>
        /// Accesses the Breadcrumb trail backing field 
        /// </summary>
        public string Breadcrumb
        {
            get => _breadcrumb;
            set
            {
                _breadcrumb = value;
                OnPropertyChanged(nameof(Breadcrumb));
            }
        }

        /// <summary>
        /// Accesses the label indicating the outcome of the commissioning process
        /// </summary>
        public string OutcomeLabel
        {
            // While the work runs, the label shows the last progress message from the BLE layer.
            // Once the stage leaves Working, the label is rebuilt from the mode and the outcome,
            // and the stored text is ignored.
            get
            {
                if (_stage == Stages.Working)
                {
                    return _outcomeLabel;
                }

                if (_commissioning)
                {
                    return OperationCompletedSuccessfully ? Resources.COMMISSIONING_SUCCESSFUL : Resources.COMMISSIONING_UNSUCCESSFUL;
                }

                return OperationCompletedSuccessfully ? Resources.DECOMMISSIONING_SUCCESSFUL : Resources.DECOMMISSIONING_UNSUCCESSFUL;
            }

            set
            {
                _outcomeLabel = value;
                // Every progress message is also logged, so the log records the full commissioning
                // sequence and not only the final outcome.
                Globals.Logger?.Add(value);
                OnPropertyChanged(nameof(OutcomeLabel));
            }
        }

        /// <summary>
        /// Gets a value indicating whether to show just commissioned label.
        /// </summary>
        public bool ShowJustCommissionedLabel
        {
            get => _stage == Stages.Done && _commissioning && OperationCompletedSuccessfully && !Globals.User.OfflineCommissioning;
        }

        /// <summary>
        /// Gets a value indicating whether to show just commissioned offline label..
        /// </summary>
        public bool ShowJustCommissionedForOfflineLabel
        {
            get => _stage == Stages.Done && _commissioning && OperationCompletedSuccessfully && Globals.User.OfflineCommissioning;
        }


        /// <summary>
        /// Accesses the colour of the outcome label, red if not commission ok - used in 
        /// data binding..
        /// </summary>
        public Color OutcomeLabelColour
        { 
            get => _stage == Stages.Done 
                    ? (OperationCompletedSuccessfully ? (Color)Application.Current.Resources["GreenSuccess"] : (Color)Application.Current.Resources["CalnoraPrimaryRed"])
                    : _defaultTextColour;
        }

        /// <summary>
        /// Accesses the text of the debug dialog - used in data binding
        /// </summary>
        public string DebugInfo
        {
            get => _debugInfo;
            internal set
            {
                _debugInfo = value;
                CommsLog(value);
                OnPropertyChanged(nameof(DebugInfo));
            }
        }

        /// <summary>
        /// Accesses the text of the main button that either proceeds to the commissioning process or
        /// once completed replaces their selves to offer either confirmation or a chance to retry
        /// </summary>
        public string MainButtonText
        {
            get
            {
                // Before the work starts, the button names the operation. After it finishes, the
                // button offers Done on success and Try Again while a retry is left. Once the
                // retries are used up it offers Finish. With RETRIES_ALLOWED at 1, only one retry
                // is offered.
                string commissionedBtnTxt = _commissioning
                                            ? Resources.COMMISSION
                                            : Resources.DECOMMISSION;
                string doneBtnTxt = OperationCompletedSuccessfully
                                    ? Resources.DONE
                                    : _tries < RETRIES_ALLOWED
                                        ? Resources.TRY_AGAIN
                                        : Resources.FINISH;

                return (_stage == Stages.Start) ? commissionedBtnTxt : doneBtnTxt;
            }
        }

        #endregion

        #region Commands exposed to XAML
        /// <summary>
        /// Gets the command linked to the main button on the view.  When clicked 
        /// spawns the commissioning process itself in a separate thread.
        /// </summary>
        public Command Commission
        {
            get
            {
                // The command is created once and cached, so that SetControlIsBusy re-evaluates
                // the same instance the view is bound to. It is disabled while busy so that a
                // second press cannot start an overlapping write.
                _commission = _commission ?? new Command(
                    async () => await HandleButtonAsync(),
                    () => !IsBusy);
                return _commission;
            }
        }

        /// <summary>
        /// Accesses the command to dismiss the view 
        /// </summary>
        public Command CancelCommand
        {
            get
            {
                // Also disabled while busy, so the page cannot be closed in the middle of a BLE
                // write.
                _cancel = _cancel ?? new Command(
                    async () => await CloseView(),
                    () => !IsBusy);
                return _cancel;
            }
        }

        /// <summary>
        /// Accesses the command to change the leaf node check box
        /// </summary>
        public Command ChangeLeafNode
        {
            get
            {
                _changeLeafNode = _changeLeafNode ?? new Command(
                    async () => await ShowChangeLeafNodeDialog(),
                    () => !IsBusy);
                return _changeLeafNode;
            }
        }

        /// <summary>
        /// Shows a dialog box asking the user to confirm changing a sensor to leaf node
        /// </summary>
        /// <returns>awaitable task</returns>
        private async Task ShowChangeLeafNodeDialog()
        {
            // The toggle only changes after the user confirms. Cancel leaves the current choice as
            // it was.
            if (await Application.Current.MainPage.DisplayAlert(null, Resources.CHANGE_LEAF_NODE_TEXT, Resources.CHANGE, Resources.CANCEL))
            {
                IsLeafNode = !IsLeafNode;
            }
        }

        /// <summary>
        /// Handles the closing of the popup associated with this view model
        /// </summary>
        /// <returns>awaitable task</returns>
        private async Task CloseView()
        {
            // Closing without finishing resets the result, so the caller does not see a stale
            // result from an earlier attempt.
            _sensorState.CommissioningResult = CommissioningResult.Unknown;
            await _navigation.PopModalAsync();
        }

        /// <summary>
        /// Handles the main button press event on the View.
        /// </summary>
        /// <returns>awaitable task</returns>
        private async Task HandleButtonAsync()
        {
            // One button drives the whole flow. It starts the work, then after the work either
            // confirms success, retries, or disconnects and closes.
            if (_stage == Stages.Start)
            {
                await GoToCommissionAsync();
            }
            else if (OperationCompletedSuccessfully)
            {
                // The location just handled is remembered globally so that the next screen can
                // refer to it.
                Globals.LastLocationTag = _sensorState.SensorLocation;

                // new item added on scanned page update, commission page closed by scanned page so no
                // need to do it here
                Xamarin.Forms.MessagingCenter.Send(this, SCANNED_SENSOR_VIEW_UPDATE_MESSAGE);

                await _navigation.PopModalAsync();
            }
            else if (_tries < RETRIES_ALLOWED && _sensorState.BLEPayload.IsConnected)
            {
                // The retry needs the BLE link to still be up. The stage goes back to Start
                // directly, without raising a notification, because GoToCommissionAsync moves it
                // to Working at once.
                _stage = Stages.Start;
                ++_tries;
                await GoToCommissionAsync();
            }
            else
            {
                // Giving up drops the BLE connection before the page closes.
                await _sensorState.BLEPayload.Disconnect();
                await _navigation.PopModalAsync();
            }
        }

        #endregion

        /// <summary>
        /// Setups the commissioning process itself - <see cref="CommissionSensor"/>
        /// </summary>
        /// <returns>awaitable task</returns>
        private async Task GoToCommissionAsync()
        {
            // This is true only when decommissioning a device that has no location in the route.
            // In that case the user is asked to confirm before it goes ahead.
            bool doCommission = !_commissioning && _sensorState.SensorLocation == null;

            if (doCommission)
            {
                // The flag is inverted here. Answering yes clears it, so the work proceeds, and
                // answering no keeps it set, so the method returns early.
                doCommission = !await Application.Current.MainPage.DisplayAlert(Resources.WARNING, Resources.FOREIGN_SENSOR_WARNING, Resources.YES, Resources.NO);
            }

            if (doCommission)
            {
                return;
            }

            // IsBusy is set before the stage change so that the commands are disabled before any
            // awaited work begins.
            IsBusy = true;
            Stage = Stages.Working;

            // These values are all derived from the stage, so each one has to be raised by hand
            // here.
            OnPropertyChanged(nameof(CommissionSensorImageVisible));
            OnPropertyChanged(nameof(DecommissionPromptVisible));
            OnPropertyChanged(nameof(ActivityIndicatorVisible));
            OnPropertyChanged(nameof(WorkFinished));
            OnPropertyChanged(nameof(CommissionedNotOK));
            OnPropertyChanged(nameof(ShowLeafNode));
            OnPropertyChanged(nameof(CommissioningInOfflineMode));
            OnPropertyChanged(nameof(ShowOfflineCommissioningHeader));

            // The leaf node choice is written into both the sensor state and its location before
            // the data is sent, because the write uses the location's node type. A relay keeps its
            // gateway type. This path reads SensorLocation without a null check.
            if (_commissioning && _sensorState.Type != NodeType.RelayNode)
            {
                // update the leaf node state here
                _sensorState.Type = IsLeafNode ? NodeType.LeafNode : NodeType.MeshNode;
                _sensorState.SensorLocation.TypeOfSensor = _sensorState.Type;
            }

            await CommissionSensor();
        }

        /// <summary>
        /// Perform the communication to write the new location tag's information to the device
        /// </summary>
        /// <returns>awaitable task</returns>
        private async Task CommissionSensor()
        {
            // With no BLE payload, nothing is written and IsBusy stays set. Only the completion
            // event or a failed start clears it.
            BLESensor ble = _sensorState.BLEPayload;

            if (ble != null)
            {
                ble.UserID = Globals.User.UserID;

                // The original hierarchy and hardware ids are captured before the write, because a
                // successful decommission clears them from the sensor state. They are later used
                // for the report and for the placeholder location.
                if (!_commissioning)
                {
                    _originalHierarchyId = ble.HierarchyId;
                    _originalHardwareId = ble.ConnectedDevice.SuperShortId;
                }

                OnPropertyChanged(nameof(IsDownloading));
                OnPropertyChanged(nameof(ShowDownloadProgress));

                // A false return means the write never started, so no completion event will
                // arrive. Busy is cleared here so that the buttons are usable again.
                if (!await ble.WriteCustomData(CommissioningDataWrittenEvent, ProgressEvent, _sensorState.SensorLocation, _commissioning))
                {
                    IsBusy = false;
                }
            }
        }


        /// <summary>
        /// Handles the progress update event -  i.e. the percentage upoad progress from
        /// <see cref="CommissionSensor"/>
        /// </summary>
        /// <param name="sender">who sent it</param>
        /// <param name="e">the event argument</param>
        private void ProgressEvent(object sender, ProgressEventArgs e)
        {
            ProgressBarProgress = e.ProgressValue;
            ProgressValueLabel = e.ProgressMessage;
        }

        /// <summary>
        /// Handles the "time remaining" event - i.e. the time remaining for upload progress from
        /// <see cref="CommissionSensor"/>
        /// </summary>
        /// <param name="sender">who sent it</param>
        /// <param name="e">the event argument</param>
        private void RemainingEvent(object sender, ProgressEventArgs e)
        {
            TimeRemainingLabel = e.ProgressMessage;
        }

        /// <summary>
        /// Handles the download commissioning results event, hides the activity indicator and populates the ui with the results.
        /// </summary>
        /// <param name="sender">who sent it</param>
        /// <param name="e">the event argument</param>
        private void CommissioningDataWrittenEvent(object sender, SuccessEventArgs e)
        {
            // The completion event can arrive off the UI thread. All state and binding changes are
            // therefore marshalled to the main thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                bool success = e.Success;
                IsBusy = false;
                var ble = _sensorState.BLEPayload;

                // Any failure maps to Failed, whatever the mode. Success maps to Commissioned or
                // Decommissioned, depending on the mode.
                _sensorState.CommissioningResult = success
                                                    ? _commissioning
                                                        ? CommissioningResult.Commissioned
                                                        : CommissioningResult.Decommissioned
                                                    : CommissioningResult.Failed;

                // in case configuration2 was not downloaded create it and add it to the sensor
                // so the commissioning can still proceed.
                // This is a bit of a hack. It exploits the fact that the newly created location
                // only has to pass a hard ware ID test, and that field can be obtained from the
                // ble device.

                if (!_commissioning && _sensorState.SensorLocation == null)
                {
                    // This builds a placeholder location for a device that has no location in the
                    // route. Its id is 2147418112 plus the original hierarchy id, so an original
                    // id of 5 gives 2147418117. The sum stays within the range of int only while
                    // the original id is at most 65535.
                    _sensorState.SensorLocation = new NGSensorLocation(
                        Globals.Route,
                        2147418112 + _originalHierarchyId,
                        string.Format("Foreign sensor {0} [{1}]", _sensorState.HierarchyID, _sensorState.BLEPayload.ShortDeviceID()));

                    // Every field that is not needed is zero. The key and user fields are filled
                    // from fresh GUID text.
                    _sensorState.SensorLocation.Config2 = new Configuration2
                    {
                        Configuration2V1 = new Configuration2V1
                        { 
                            VIRTUALID = 0,
                            CONFIGURATION2CRC = 0,
                            MESHPANID = 0,
                            MESHENCRYPTIONKEY = Google.Protobuf.ByteString.CopyFromUtf8(Guid.NewGuid().ToString()),
                            NODETYPE = 0,
                            LOCATIONSTRING = Google.Protobuf.ByteString.CopyFromUtf8("CALNORA"),
                            USERID = Google.Protobuf.ByteString.CopyFromUtf8(Guid.NewGuid().ToString()),
                            TIMESTAMP = 0
                        }
                    };
                }

                // Read after the placeholder step, so loc is never null for a decommission.
                // UpdateSensorProperties may then clear SensorLocation, but loc still holds the
                // location.
                NGSensorLocation loc = _sensorState.SensorLocation;

                UpdateSensorProperties(success, ble, loc);

                // Success is taken from the stored result, so it must be set after the result
                // assignment above.
                OperationCompletedSuccessfully = _sensorState.CommissioningResult != CommissioningResult.Failed;

                // The stage moves to Done before the outcome label is cleared below. This way the
                // label shows the outcome text and not the stored progress text.
                Stage = Stages.Done;

                if (OperationCompletedSuccessfully)
                {
                    // get the battery level from the advert - if it has been included if not then set
                    // to 255 which is an invalid value.
                    byte batteryLevel = byte.MaxValue;

                    if (_sensorState.DeviceInformation.Advert is SensorAdvert advert)
                    {
                        if (advert.BatteryLevelAvailable)
                        {
                            batteryLevel = advert.BatteryLevel;
                        }
                    }

                    // The original hardware id is only captured when decommissioning. For a
                    // commission it is null, or whatever a previous attempt left in it.
                    Globals.Report.AddCommissionedSensorLocation(loc, Globals.Route.FunctionalLocations, Globals.Route.Gateways, _originalHardwareId, batteryLevel);

                    // A failure to update the report is only shown in the debug text. The route is
                    // still saved, and the outcome stays successful.
                    if (!UpdateReport(Globals.EndPoint.URL, Globals.EndPoint.Port))
                    {
                        DebugInfo = "There was an error updating the sensor commissioning report";
                    }

                    SaveOrUpdateRoute(Globals.EndPoint.URL, Globals.EndPoint.Port);
                }
   
                // Assigning this raises the notification and logs an empty entry. Because the
                // stage is now Done, the visible text comes from the outcome.
                OutcomeLabel = string.Empty;

                // The value is ignored by the setter. This line only refreshes the cancel button
                // against the new outcome.
                ShouldShowCancelButton = true;

                OnPropertyChanged(nameof(WorkFinished));
                OnPropertyChanged(nameof(CommissionedOK));
                OnPropertyChanged(nameof(CommissionedNotOK));
                OnPropertyChanged(nameof(OutcomeLabelColour));
                OnPropertyChanged(nameof(DecommissionPromptColour));
                OnPropertyChanged(nameof(MainButtonText));
                OnPropertyChanged(nameof(LeafNodeTextColour));
                OnPropertyChanged(nameof(DecommissionPromptVisible));
                OnPropertyChanged(nameof(ShowLeafNode));
                OnPropertyChanged(nameof(IsDownloading));
                OnPropertyChanged(nameof(ShowDownloadProgress));
                OnPropertyChanged(nameof(ShowJustCommissionedLabel));
                OnPropertyChanged(nameof(OfflineCommissioningLabel));
                OnPropertyChanged(nameof(ShowOfflineCommissioningHeader));
                OnPropertyChanged(nameof(CommissioningInOfflineMode));
                OnPropertyChanged(nameof(OfflineJustCommissionedLabel));
                OnPropertyChanged(nameof(ShowJustCommissionedForOfflineLabel));

                // new item added on scanned page update, commission page closed by scanned page so no
                // need to do it here
                Xamarin.Forms.MessagingCenter.Send(this, SCANNED_SENSOR_VIEW_UPDATE_MESSAGE);
            });
        }

        /// <summary>
        /// updates the sensor BLE and location objects from the communication results
        /// </summary>
        /// <param name="iSuccess">whether communication successful or not</param>
        /// <param name="iBle">sensor comms object to be updated</param>
        /// <param name="iSensorLocation">location object to be updated</param>
        private void UpdateSensorProperties(bool iSuccess, BLESensor iBle, NGSensorLocation iSensorLocation)
        {
            // On failure, neither the sensor state nor the location is touched, so a retry starts
            // from the same data.
            if (iSuccess)
            {
                _sensorState.CommissionedDateTime = DateTime.Now;

                iSensorLocation.Result = _sensorState.CommissioningResult;
                iSensorLocation.CommissioningDateTime = _sensorState.CommissionedDateTime;
                iSensorLocation.ModifiedBy = Globals.User.UserID;
                // The UID is set from the device id first. On a decommission it is then cleared
                // below, so only a commission keeps it.
                iSensorLocation.SensorUID = MacAddressUtils.MacAddressAsString(_sensorState.DeviceInformation.DeviceId, false);
                iSensorLocation.TypeOfSensor = _sensorState.Type;
                iSensorLocation.Modified = true;

                if (_commissioning)
                {
                    _sensorState.HierarchyID = iSensorLocation.ID;
                    // An NB sensor's assignment is its device UUID (HasHierarchyAssignment), which was left unset
                    _sensorState.DeviceUUID = (iSensorLocation.CommissioningData as NextGenerationDataService.Gateway.NGSensorCommissioningNBV1)?.DeviceUUID;
                }
                else
                {
                    // A decommission clears every link from the sensor state to the hierarchy, so
                    // HasHierarchyAssignment would report it as unassigned. The location object
                    // passed in stays filled, apart from its UID.
                    iSensorLocation.SensorUID = string.Empty;
                    _sensorState.FunctionalLocation = null;
                    _sensorState.Asset = null;
                    _sensorState.SensorLocation = null;
                    _sensorState.GatewayID = 0;
                    _sensorState.HierarchyID = 0;
                }
            }
        }

        /// <summary>
        /// event handler on BLE commissioning debug information passing
        /// </summary>
        /// <param name="sender">who sent it</param>
        /// <param name="e">the event's data</param>
        private void Ble_RaiseDebugEvent(object sender, BleProgressEventArgs e)
        {
            DebugInfo = e.ProgressInfo;
        }

        /// <summary>
        /// Receive information event from the BLE function
        /// </summary>
        /// <param name="sender">who sent the information</param>
        /// <param name="e">event's data</param>
        private void ProgressInfoReceived(object sender, BleProgressEventArgs e)
        {
            OutcomeLabel = e.ProgressInfo;
        }

        /// <summary>
        /// Call to allow comission button to work
        /// </summary>
        protected override void SetControlIsBusy()
        {
            // Both commands read IsBusy in their can-execute check, so both must be re-evaluated
            // whenever busy changes.
            Commission.ChangeCanExecute();
            CancelCommand.ChangeCanExecute();
        }

        /// <summary>
        /// view states
        /// </summary>
        private enum Stages
        {
            /// <summary>
            /// The default state
            /// </summary>
            Start,

            /// <summary>
            /// In the midst of commissioning
            /// </summary>
            Working,

            /// <summary>
            /// Commissioning finished
            /// </summary>
            Done,
        }
    }
}
