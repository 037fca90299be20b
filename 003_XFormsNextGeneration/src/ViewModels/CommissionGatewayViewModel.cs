/*
 * Drives a modal page that commissions, decommissions or updates a Bluetooth gateway kept in a
 * shared GatewayState, and exposes the texts, colours and visibility flags the page binds to. The
 * constructor picks the operation from whether the gateway is already commissioned. The main
 * button then moves Stage from Start to Working and passes the gateway record to the Bluetooth
 * layer's WriteCommissioningData, along with a progress callback and a completion callback. The
 * completion callback runs on the main thread. It writes the result back into GatewayState and the
 * gateway record, moves Stage to Done, raises notifications for the derived properties, and on
 * success posts the commissioning report in the background. A failed commissioning can offer one
 * retry, and it may also subscribe to a gateway-scan message so that a later scan can still record
 * the gateway in the report.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using XFormsNextGeneration.Models;

using static XFormsNextGeneration.Models.GatewayCommunications;
using NextGenerationDataService;
using XFormsNextGeneration.ViewModels;

namespace XFormsNextGeneration.ViewModels
{
    public class CommissionGatewayViewModel : BaseViewModel
    {
        /// <summary>
        /// Number of extra attempts allowed after the first failure. _tries starts at 0, so after
        /// one failure _tries &lt; 1 and the button offers Try Again. The retry raises _tries to 1,
        /// so a second failure offers Finish.
        /// </summary>
        private const int RETRIES_ALLOWED = 1;

        // These constants make it easier to change the message format for
        // an alternative approach to receiving commissioned gateway information...
        public const char COMMISSION_MESSAGE_DELIMITER = '-';
        /// <summary>
        /// Format of the MessagingCenter message name that InitiateRecoveryScan subscribes to:
        /// gateway ID, the delimiter, then the hardware ID string. For gateway ID 42 and hardware
        /// string H it gives "42-H", which splits back on '-' into "42" and "H".
        /// </summary>
        public const string COMMISSION_MESSAGE = "{0}-{1}";

        /// <summary>
        /// Source of the device, the gateway record and the Bluetooth link, and the place where the
        /// commissioning result is written back for other holders of the same object to read.
        /// </summary>
        private readonly GatewayState _gatewayState;

        public CommissionGatewayViewModel(INavigation navigation, GatewayState iGatewayState, bool iUpdate = false)
        {
            _navigation = navigation;
            _gatewayState = iGatewayState;
            Stage = Stages.Start;

            // An already-commissioned gateway is updated when iUpdate is true and decommissioned
            // otherwise; an uncommissioned one is commissioned. Commissioning is get-only, so this
            // choice is fixed for the life of the page.
            if (_gatewayState.GatewayIsCommissioned())
            {
                Commissioning = iUpdate ?
                    GatewayCommunications.CommissionType.Update
                    : GatewayCommunications.CommissionType.Decommissioning;
            }
            else {
                Commissioning = GatewayCommunications.CommissionType.Commissioning;
            }

            // string.Format turns a null gateway name from the null-conditional into an empty
            // string, so a missing gateway record gives a blank name instead of an exception.
            IDLabelText = string.Format("ID: {0}", MacAddressUtils.MacAddressAsString(_gatewayState.GatewayDevice.HardwareId, true));
            GatewayNameText = string.Format("{0}", _gatewayState.Gateway?.Name);

            // Notifies MessagingCenter subscribers of LISTVIEW_ENABLE_MESSAGE as soon as the view
            // model is built.
            MessagingCenter.Send(this, LISTVIEW_ENABLE_MESSAGE);

            // Progress listening follows page visibility: Appearing attaches ProgressInfoReceived
            // to the Bluetooth progress event and Disappearing detaches it, so a hidden page
            // receives no progress text.
            ThisPage().Appearing += CommissionGatewayViewModel_Appearing;
            ThisPage().Disappearing += CommissionGatewayViewModel_Disappearing;
        }

        void CommissionGatewayViewModel_Appearing(object sender, EventArgs e)
        {
            // This page needs to listen in on status messages from the BLE classes...
            _gatewayState.Bluetooth.RaiseProgressEvent += ProgressInfoReceived;
        }
        
        void CommissionGatewayViewModel_Disappearing(object sender, EventArgs e)
        {
            // Release progress event listener
            _gatewayState.Bluetooth.RaiseProgressEvent -= ProgressInfoReceived;
        }
        
        /// <summary>
        /// Start shows the prompt and main button, Working shows the activity indicator and
        /// progress, and Done shows the outcome. Try Again goes from Done back to Start and
        /// straight on into Working.
        /// </summary>
        enum Stages {
            Start,
            Working,
            Done
        }

        /// <summary>
        /// The setter notifies only Stage itself. Each property derived from Stage has to be raised
        /// by the caller after a change, as GoToCommissionAsync and CommissioningSuccessCallback
        /// do.
        /// </summary>
        Stages Stage {
            get => _stage;
            set {
                _stage = value;
                OnPropertyChanged(nameof(Stage));
            }
        }
        Stages _stage;

        /// <summary>
        /// True only while work is running for Commissioning or Update, never for Decommissioning.
        /// The non-short-circuit | gives the same result as || here, because both sides are plain
        /// comparisons.
        /// </summary>
        public bool IsCommissioning => Stage == Stages.Working
                                        && (Commissioning == GatewayCommunications.CommissionType.Commissioning
                                            | Commissioning == GatewayCommunications.CommissionType.Update);

        public bool IsDecommissioning => Commissioning == GatewayCommunications.CommissionType.Decommissioning;

        public string HeaderText
        {
            get
            {
                // Update has no case of its own and falls to the default.
                switch(Commissioning) {
                    case CommissionType.Commissioning: return Resources.COMMISSION_GATEWAY;
                    case CommissionType.Decommissioning: return Resources.DECOMMISSION_GATEWAY;
                    default: return Resources.UPDATE_GATEWAY;
                }
            }
        }

        public string IDLabelText { get; internal set; }
        public string GatewayNameText { get; internal set; }
        /// <summary>
        /// Set only in the completion callback and false until a callback reports success. It
        /// drives the outcome text, colour, button text and Cancel visibility.
        /// </summary>
        public bool OperationCompletedSuccessfully { get; private set; }

        public bool CommissionSensorImageVisible => Stage == Stages.Start;

        public bool DecommissionPromptVisible =>
            Commissioning == GatewayCommunications.CommissionType.Decommissioning
            && Stage == Stages.Start;

        /// <summary>
        /// Red only while the decommission prompt is on screen at Start; light grey in every other
        /// state.
        /// </summary>
        public Color DecommissionPromptColour =>
            (Stage == Stages.Start
            && Commissioning == GatewayCommunications.CommissionType.Decommissioning)
            ?
            (Color)Application.Current.Resources["CalnoraPrimaryRed"]
            : Color.LightGray;

        public bool ActivityIndicatorVisible => Stage == Stages.Working;

        /// <summary>
        /// These read the result from the shared GatewayState rather than
        /// OperationCompletedSuccessfully, so once Stage is Done, CommissionedOK holds for any
        /// result other than Failed.
        /// </summary>
        public bool CommissionedOK => Stage == Stages.Done && _gatewayState.CommissioningResult != CommissioningResult.Failed;
        public bool CommissionedNotOK => Stage == Stages.Done && _gatewayState.CommissioningResult == CommissioningResult.Failed;

        /// <summary>
        /// The setter ignores its value and only raises the notification; the value always comes
        /// from Stage.
        /// </summary>
        public bool WorkFinished
        {
            get => Stage == Stages.Done;
            set => OnPropertyChanged(nameof(WorkFinished));
        }
        /// <summary>
        /// Written by ProgressEvent. Bindings see new values only through the explicit
        /// OnPropertyChanged calls there and in CommissionGateway.
        /// </summary>
        public double DownloadProgress { get; set; }

        /// <summary>
        /// While Working, the getter returns the last progress text from the Bluetooth layer. At
        /// Start or Done it ignores that field and picks a resource by operation type and success;
        /// for example, a failed Update gives UPDATE_UNSUCCESSFUL.
        /// </summary>
        public string OutcomeLabel
        {
            get
            {
                if (Stage == Stages.Working)
                {
                    return _outcomeLabel;
                }
                switch (Commissioning) {
                    case GatewayCommunications.CommissionType.Commissioning:
                        if (!OperationCompletedSuccessfully)
                        {
                            return Resources.COMMISSIONING_UNSUCCESSFUL;
                        }
                        return Resources.COMMISSIONING_SUCCESSFUL;
                    case GatewayCommunications.CommissionType.Decommissioning:
                        if (!OperationCompletedSuccessfully)
                        {
                            return Resources.DECOMMISSIONING_UNSUCCESSFUL;
                        }
                        return Resources.DECOMMISSIONING_SUCCESSFUL;
                    default:
                        if (!OperationCompletedSuccessfully)
                        {
                            return Resources.UPDATE_UNSUCCESSFUL;
                        }
                        return Resources.UPDATE_SUCCESSFUL;
                }
            }
            set
            {
                _outcomeLabel = value;
                OnPropertyChanged(nameof(OutcomeLabel));
            }
        }

        /// <summary>
        /// Uses _defaultTextColour until Done; at Done it is green on success and red otherwise.
        /// </summary>
        public Color OutcomeLabelColour =>
            (Stage != Stages.Done) ?
                _defaultTextColour :
                (
                    (OperationCompletedSuccessfully) ?
                    (Color)Application.Current.Resources["GreenSuccess"]
                    : (Color)Application.Current.Resources["CalnoraPrimaryRed"]
                );

        /// <summary>
        /// Fills the prompt resource with the number of sensors and relays allocated to the
        /// gateway, or 0 when there is no gateway record.
        /// </summary>
        public string DecommissioningWarning {
            get
            {
                return string.Format(Resources.GATEWAY_DECOMMISSION_PROMPT,
                    NumberOfSensors());
            }
        }

        int NumberOfSensors()
        {
            if (_gatewayState.Gateway == null)
            {
                return 0;
            }
            return _gatewayState.Gateway.NumberOfSensorsAndRelaysAllocated();
        }

        /// <summary>
        /// At Start the button shows the operation verb. Afterwards it shows Done on success, Try
        /// Again while _tries &lt; RETRIES_ALLOWED, and Finish otherwise.
        /// </summary>
        public string MainButtonText {
            get {
                string beginningText = string.Empty;
                switch (Commissioning)
                {
                    case GatewayCommunications.CommissionType.Commissioning:
                        beginningText = Resources.COMMISSION;
                        break;
                    case GatewayCommunications.CommissionType.Decommissioning:
                        beginningText = Resources.DECOMMISSION;
                        break;
                    case GatewayCommunications.CommissionType.Update:
                        beginningText = Resources.UPDATE_GATEWAY;
                        break;
                }

                var endingText =
                    OperationCompletedSuccessfully ? Resources.DONE
                    : _tries < RETRIES_ALLOWED ? Resources.TRY_AGAIN
                    : Resources.FINISH;
                if (Stage == Stages.Start)
                {
                    return beginningText;
                }
                else {
                    return endingText;
                }
            }
        }

        /// <summary>
        /// The getter hides Cancel only after success; the setter ignores its value and only raises
        /// the notification.
        /// </summary>
        public override bool ShouldShowCancelButton
        {
            get
            {
                return !OperationCompletedSuccessfully;
            }
            set
            {
                OnPropertyChanged(nameof(ShouldShowCancelButton));
            }
        }

        /// <summary>
        /// Both commands are created on first read and are disabled while IsBusy is true;
        /// SetControlIsBusy refreshes their CanExecute.
        /// </summary>
        public Command Commission
        {
            get
            {
                _commission = _commission ?? new Command(
                    async () => await HandleMainButtonAsync(), () => !IsBusy);
                return _commission;
            }
        }

        public Command CancelCommand
        {
            get
            {
                _cancel = _cancel ?? new Command(
                    async () => await CloseView(), () => !IsBusy);
                return _cancel;
            }
        }

        /// <summary>
        /// Marks the shared state AbortedByUser before closing, so a cancel after a failed attempt
        /// replaces the stored Failed result.
        /// </summary>
        async Task CloseView()
        {
            _gatewayState.CommissioningResult = CommissioningResult.AbortedByUser;
            await _navigation.PopModalAsync();
        }

        /// <summary>
        /// Dispatches by state. Start begins the operation. After success it sends
        /// SCANNED_GATEWAY_VIEW_UPDATE_MESSAGE and closes. After a failure with a retry left, it
        /// resets to Start, counts the try and starts again. Otherwise it closes with the stored
        /// result.
        /// </summary>
        async Task HandleMainButtonAsync()
        {
            if (Stage == Stages.Start)
            {
                await GoToCommissionAsync();
            }
            else if (OperationCompletedSuccessfully)
            {
                MessagingCenter.Send(this, SCANNED_GATEWAY_VIEW_UPDATE_MESSAGE);
                await _navigation.PopModalAsync();
            }
            else if (_tries < RETRIES_ALLOWED)
            {
                // Try Again
                Stage = Stages.Start;
                // Counted before the retry starts, so MainButtonText sees the new count once this
                // attempt ends.
                _tries++;
                await GoToCommissionAsync();
            }
            else
            {
                // No more tries
                await _navigation.PopModalAsync();
            }
        }

        public async Task GoToCommissionAsync()
        {
            // Decommissioning needs a gateway record for its UID; without one nothing is started
            // and the page stays as it is.
            if (Commissioning == GatewayCommunications.CommissionType.Decommissioning && _gatewayState.Gateway == null)
            {
                return;
            }

            // IsBusy is set first so both commands are disabled before any Bluetooth work; then
            // Stage moves to Working and the properties that depend on it are raised.
            IsBusy = true;
            Stage = Stages.Working;
            OnPropertyChanged(nameof(CommissionSensorImageVisible));
            OnPropertyChanged(nameof(ActivityIndicatorVisible));
            OnPropertyChanged(nameof(CommissionedNotOK));
            OnPropertyChanged(nameof(WorkFinished));
            OnPropertyChanged(nameof(DecommissionPromptVisible));

            if (Commissioning == GatewayCommunications.CommissionType.Decommissioning)
            {
                // Keeps the record's current UID, which the callback later clears, so
                // UpdateCommissioningReport can pass it to the report. For Commissioning and
                // Update the field is left as it was: null on a first attempt.
                _originalHardwareId = _gatewayState.Gateway.GatewayUID;
            }

            await CommissionGateway();
        }

        /// <summary>
        /// Returns false without touching Stage or IsBusy when the state has no Bluetooth link; the
        /// caller ignores the result.
        /// </summary>
        private async Task<bool> CommissionGateway()
        {
            var bluetooth = _gatewayState.Bluetooth;

            if (bluetooth != null)
            {
                OperationBegun = true;

                if (Commissioning != GatewayCommunications.CommissionType.Decommissioning)
                {
                    // Tells the Bluetooth layer which record the gateway belongs to, or 0 when
                    // there is none. Decommissioning leaves the previous value.
                    bluetooth.DeviceHierarchyId = _gatewayState.Gateway != null ? _gatewayState.Gateway.ID : 0;
                }
                OnPropertyChanged(nameof(IsCommissioning));
                OnPropertyChanged(nameof(DownloadProgress));

                // The outcome is delivered through CommissioningSuccessCallback and progress
                // through ProgressEvent, not through the awaited task's result.
                await bluetooth.WriteCommissioningData(_gatewayState.Gateway, Commissioning, CommissioningSuccessCallback, ProgressEvent);
                return true;
            }
            return false;
        }

        void ProgressEvent(object sender, ProgressEventArgs e)
        {
            DownloadProgress = e.ProgressValue;
            OnPropertyChanged(nameof(DownloadProgress));
        }

        /// <summary>
        /// Completion handler for the Bluetooth write and for BLE_DeviceDiscoveredEvent. Without a
        /// gateway record it only logs and returns; otherwise every state change runs on the main
        /// thread, because these values drive bound properties.
        /// </summary>
        void CommissioningSuccessCallback(object sender, SuccessEventArgs e)
        {
            DebugInfo = string.Format("CommissioningSuccessCallback: {0} {1}", e.Success ? "success" : "failure", e.Reason);

            if (_gatewayState.Gateway == null)
            {
                // Occasionally we seem to go through this routine twice.
                DebugInfo = "Second pass call to CommissioningSuccessCallback";
                return;
            }
            Device.BeginInvokeOnMainThread(() =>
            {
                IsBusy = false;

                bool commissionedOk = e.Success;

                if (Commissioning == GatewayCommunications.CommissionType.Commissioning && !commissionedOk)
                {
                    // Commissioning failed so it may be because config2 has already been set because
                    // the terminating BLE disconnect has not been received correctly in the previous attempt.
                    // Status 516 indicates that the rejection is because config2 has already been set.
                    // As it's not correctable do not try again.

                    if (e.Status == 516)
                    {
                        DebugInfo = "Commissioning failed due to rejection of config2";
                        // Status 516 counts as a used try, so the button shows Finish instead of
                        // Try Again: with RETRIES_ALLOWED = 1, _tries goes from 0 to 1.
                        _tries++;
                    }
                    else
                    {
                        // Any other commissioning failure is shown as failed, while the scan
                        // message that InitiateRecoveryScan listens for can still record the
                        // gateway if the configuration was taken after all.
                        InitiateRecoveryScan();
                    }
                }

                // Success maps to Commissioned for Commissioning and Update, and to Decommissioned
                // for Decommissioning; any failure maps to Failed. The same value is copied onto
                // the gateway record.
                _gatewayState.CommissioningResult = commissionedOk
                                                    ? ((Commissioning != CommissionType.Decommissioning)
                                                       ? CommissioningResult.Commissioned
                                                       : CommissioningResult.Decommissioned)
                                                    : CommissioningResult.Failed;

                _gatewayState.Gateway.Result = _gatewayState.CommissioningResult;

                OperationCompletedSuccessfully = commissionedOk;
                if (commissionedOk)
                {
                    // Drops any recovery subscription left by an earlier failed attempt. The
                    // message name is rebuilt from the same gateway ID and hardware ID, so it
                    // matches.
                    ClearRecoveryScan();
                }

                NGGateway gateway = _gatewayState.Gateway;

                if (commissionedOk)
                {
                    // Stamps the record with the local time and the current user, and flags it as
                    // modified.
                    gateway.CommissioningDateTime = DateTime.Now;
                    gateway.ModifiedBy = Globals.User.UserID;
                    gateway.Modified = true;

                    if (Commissioning != GatewayCommunications.CommissionType.Decommissioning)
                    {
                        // If config2 has been received, set these parameters
                        if (!_gatewayState.Bluetooth.ConnectionMade())
                        {
                            // When the Bluetooth link is no longer connected, the state is flagged
                            // as having the second configuration, a disconnect is started without
                            // awaiting it, and subscribers to SCANNED_GATEWAY_VIEW_UPDATE_MESSAGE
                            // are notified.
                            _gatewayState.HasConfiguration2 = true;
                            _gatewayState.Bluetooth.DisconnectGatewayAsync("CommissionGatewayViewModel.CommissioningSuccessCallback");
                            MessagingCenter.Send(this, SCANNED_GATEWAY_VIEW_UPDATE_MESSAGE);
                        }
                        _gatewayState.UpdateCommissioning(gateway);
                        // After commissioning or update, the record's UID becomes the device
                        // hardware ID string. Decommissioning instead passes null to
                        // UpdateCommissioning and clears the UID to empty.
                        gateway.GatewayUID = MacAddressUtils.MacAddressAsString(_gatewayState.GatewayDevice.HardwareId, false);
                    }
                    else
                    {
                        _gatewayState.UpdateCommissioning(null);
                        gateway.GatewayUID = string.Empty;
                    }
                }
                else
                {
                    MessagingCenter.Send(this, SCANNED_GATEWAY_VIEW_UPDATE_MESSAGE);
                }

                Stage = Stages.Done;
                if (OperationCompletedSuccessfully) {
                    // The report is written on a background task only after success, so the UI
                    // updates below don't wait on it; its errors end up in DebugInfo.
                    Task.Run(() => {
                        UpdateCommissioningReport(gateway);
                    });
                }
                // Stage is now Done, so these notifications refresh everything derived from Stage
                // and the result. The OutcomeLabel assignment only raises its notification, since
                // the getter ignores the field at Done. Cancel stays visible only when the
                // operation failed.
                WorkFinished = true;
                OnPropertyChanged(nameof(ActivityIndicatorVisible));
                OnPropertyChanged(nameof(DecommissionPromptVisible));
                OnPropertyChanged(nameof(DecommissionPromptColour));
                OnPropertyChanged(nameof(CommissionedOK));
                OnPropertyChanged(nameof(CommissionedNotOK));
                OnPropertyChanged(nameof(OutcomeLabelColour));
                OnPropertyChanged(nameof(MainButtonText));
                OnPropertyChanged(nameof(IsCommissioning));
                OnPropertyChanged(nameof(DownloadProgress));
                OutcomeLabel = string.Empty;
                ShouldShowCancelButton = true;

            });
        }

        /// <summary>
        /// Listens for the message from the gateway scan announcing that this gateway
        /// has been commissioned, and records the commissioning in the report.
        /// </summary>
        void InitiateRecoveryScan()
        {
            // Recovery through the commissioning report
            var iGatewayMessage = GenerateGatewayMessageString();
            // The subscription is keyed by this gateway's message name, and the handler parses the
            // gateway ID and hardware ID back out of that name, not from the sender. It then marks
            // the route's gateway as commissioned, adds it to the report and unsubscribes itself.
            MessagingCenter.Subscribe<GatewayScanViewModel>(this, iGatewayMessage, s =>
            {
                DebugInfo = "Received commissioned gateway message: " + iGatewayMessage;

                // Parse gateway ID and hardware ID out of the message data
                // format is <GatewayID>-<hardware ID>

                string[] commissionInfo = iGatewayMessage.Split(COMMISSION_MESSAGE_DELIMITER);

                int id = Convert.ToInt32(commissionInfo[0]);
                string hardwareId = commissionInfo[1];

                NGGateway gateway = Globals.Route.FindGateway(id);

                gateway.CommissioningDateTime = DateTime.Now;
                gateway.ModifiedBy = Globals.User.UserID;
                gateway.Modified = true;

                gateway.GatewayUID = hardwareId;
                gateway.Result = CommissioningResult.Commissioned;

                try
                {
                    // A recovered gateway is added with an empty original hardware ID and the
                    // Update flag false.
                    Globals.Report.AddCommissionedGateway(gateway, string.Empty, false);
                    if (!UpdateReport(Globals.EndPoint.URL, Globals.EndPoint.Port))
                    {
                        DebugInfo = "There was an error updating the gateway commissioning report";
                    }
                    
                }
                catch (Exception ex)
                {
                    DebugInfo = string.Format("Error saving to commissioning report: {0}", ex.Message);
                }

                MessagingCenter.Unsubscribe<GatewayScanViewModel>(this, iGatewayMessage);
            }, null);
        }

        private void ClearRecoveryScan()
        {
            var iGatewayMessage = GenerateGatewayMessageString();
            MessagingCenter.Unsubscribe<GatewayScanViewModel>(this, iGatewayMessage);
        }

        string GenerateGatewayMessageString()
        {
            // InitiateRecoveryScan and ClearRecoveryScan both build their names here, so they
            // refer to the same subscription. It reads Gateway.ID, so it needs a gateway record.
            return string.Format(COMMISSION_MESSAGE, _gatewayState.Gateway.ID, MacAddressUtils.MacAddressAsString(_gatewayState.GatewayDevice.HardwareId, false));
        }

        /// <summary>
        /// Event handler can be invoked multiple times - so guard appropriately in the handler.
        /// </summary>
        void BLE_DeviceDiscoveredEvent(object sender, DeviceDiscoveredEventArgs e)
        {
            bool bootloading = false;

            // Reads the gateway's default advertisement. Only a GatewayAdvert sets the flag and
            // logs its hardware ID, BLE address, virtual ID and status.
            if ((BLEBase.DefaultAdvert(_gatewayState.GatewayDevice)) is GatewayAdvert gwresp)
            {
                bootloading = gwresp.IsCommissioned();
                DebugInfo = string.Format("Gateway: hardware ID {0} BLE address {1} virtual ID {2}, status [{3}]",
                    MacAddressUtils.MacAddressAsString(gwresp.HardwareId, false),
                    MacAddressUtils.MacAddressAsString(e.Peripheral.DeviceId, false),
                    gwresp.VirtualID,
                    gwresp.Status);
            }

            // The advertised commissioned state is passed on as success or failure with status 0
            // and an empty reason. On success the handler detaches itself, cancels the scan and
            // starts a disconnect.
            var args = new SuccessEventArgs(_gatewayState.GatewayDevice, bootloading, 0, "");
            CommissioningSuccessCallback(this, args);

            if (bootloading)
            {
                // Unsubscribe and release subscription - prevents CommissioningSuccessCallback being invoked multiple times.
                _gatewayState.Bluetooth.BLE.DeviceDiscoveredEvent -= BLE_DeviceDiscoveredEvent;
                _gatewayState.Bluetooth.BLE.CancelScan();
                _gatewayState.Bluetooth.DisconnectGatewayAsync("InitiateRecoveryScan => BLE_DeviceDiscoveredEvent");
            }
        }

        private string _originalHardwareId;
        private string _outcomeLabel;
        private int _tries;
        private Command _commission;
        private Command _cancel;

        /// <summary>
        /// Passes _originalHardwareId and whether this was an Update to the report, then calls
        /// UpdateReport with the configured endpoint. A false return or any exception is only
        /// logged to DebugInfo.
        /// </summary>
        void UpdateCommissioningReport(NGGateway gateway)
        {
            try
            {
                Globals.Report.AddCommissionedGateway(gateway, _originalHardwareId, Commissioning == CommissionType.Update);
                if (!UpdateReport(Globals.EndPoint.URL, Globals.EndPoint.Port))
                {
                    DebugInfo = "There was an error updating the gateway commissioning report";
                }
            }
            catch (Exception ex)
            {
                DebugInfo = string.Format("Error saving to commissioning report: {0}", ex.Message);
            }
        }

        private string _debugInfo;

        /// <summary>
        /// Stores the text with a "dbg: " prefix for binding, while the logger, when present, gets
        /// the raw text.
        /// </summary>
        public string DebugInfo
        {
            get => _debugInfo;
            internal set
            {
                _debugInfo = "dbg: " + value;
                Globals.Logger?.Add(value);
                OnPropertyChanged(nameof(DebugInfo));
            }
        }

        /// <summary>
        /// Runs only while the page is shown; the text is visible in OutcomeLabel only while Stage
        /// is Working.
        /// </summary>
        void ProgressInfoReceived(object sender, BluetoothProgressEventArgs e)
        {
            OutcomeLabel = e.ProgressInfo;
        }

        public CommissionType Commissioning { get; }
        public bool OperationBegun { get; private set; }

        /// <summary>
        /// Takes the same event arguments as ProgressInfoReceived but routes the text to DebugInfo.
        /// </summary>
        void DebugInfoReceived(object sender, BluetoothProgressEventArgs e)
        {
            DebugInfo = e.ProgressInfo;
        }

        /// <summary>
        /// Refreshes CanExecute on both commands so their enabled state follows IsBusy.
        /// </summary>
        protected override void SetControlIsBusy()
        {
            Commission.ChangeCanExecute();
            CancelCommand.ChangeCanExecute();
        }
    }
}
