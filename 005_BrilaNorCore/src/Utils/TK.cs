/*
 * Provides a fixed catalogue of XString values that UI code reads by name, grouped into nested
 * static classes by screen area: login, password reset, routes, devices, points, support, live
 * reading and others. Most entries are static fields, each built once by passing a string literal
 * to XString.FromString when the runtime initializes the class that declares it. Readers then
 * share the instance stored in that field. Entries that need a runtime value are methods, plus one
 * delegate field, that call XString.FromString with that value as a second argument, so each call
 * produces its own result. One entry, Empty, is built with XString.Literal instead. No member
 * keeps other state, and no order of calls is required.
 */
using System;

namespace BrilaNor.Core.Utils
{
    /// <summary>
    /// Holds the top-level entries used across screens and encloses every area class. Because a
    /// static class cannot be instantiated, access is always through the type name. The runtime
    /// initializes each class's static fields independently, no later than the first access to one
    /// of them. Reading TK.Login.LoginButtonTitle therefore does not require the TK.Routes fields,
    /// or the top-level fields here, to have been built.
    /// </summary>
    public static class TK
    {
        /// <summary>
        /// Wraps any caller-supplied string with XString.FromString at the moment of the call, so
        /// callers can get an entry without a named field being added here. Nothing is cached:
        /// passing the same string twice makes two separate FromString calls. A null argument is
        /// handed on unchecked.
        /// </summary>
        public static XString TBD(string key) => XString.FromString(key);

        /// <summary>
        /// Each initializer passes its literal to XString.FromString. That literal, not the field
        /// name, is the input. Renaming a field leaves its value alone, while editing the literal
        /// changes what every reader of the field receives. These fields are public, static and not
        /// readonly, so an assignment anywhere replaces the stored instance for every later reader.
        /// </summary>
        public static XString OKButtonTitle = XString.FromString("OK");
        public static XString CancelButtonTitle = XString.FromString("Cancel");
        public static XString SaveButtonTitle = XString.FromString("Save");
        /// <summary>
        /// The literal keeps its own casing and underscore, "App_name", rather than matching the
        /// field name. Later literals such as "Mm_per_sec" and "Enveloped_acceleration" follow the
        /// same pattern, so search by the exact literal when tracing an entry.
        /// </summary>
        public static XString AppName = XString.FromString("App_name");
        public static XString ErrorOccurred = XString.FromString("ErrorOccurred");
        public static XString Yes = XString.FromString("Yes");
        public static XString No = XString.FromString("No");
        public static XString NoNetworkConnectionTitle = XString.FromString("NoNetworkConnectionTitle");
        /// <summary>
        /// DeleteButtonTitle here, Delete further down and Routes.Delete all pass "Delete". They
        /// receive equal input through separate FromString calls, and changing one literal makes
        /// that field diverge from the others.
        /// </summary>
        public static XString DeleteButtonTitle = XString.FromString("Delete");
        public static XString Loading = XString.FromString("Loading");
        public static XString Attention = XString.FromString("Attention");
        /// <summary>
        /// This is the only entry built with XString.Literal rather than XString.FromString, so it
        /// does not take the FromString path that every other field here uses.
        /// </summary>
        public static XString Empty = XString.Literal(string.Empty);
        public static XString Retry = XString.FromString("Retry");
        public static XString Done = XString.FromString("Done");
        public static XString Delete = XString.FromString("Delete");
        /// <summary>
        /// Field name and literal differ: Continue passes "ContinueText". The same holds for
        /// Devices.Default, which passes "DefaultText". Go by the literal when following an entry
        /// to its string.
        /// </summary>
        public static XString Continue = XString.FromString("ContinueText");

        /// <summary>
        /// Holds the sign-in screen entries, all plain fields. Several literals are worded
        /// differently from their fields. For example, CouldNotLoginTitle passes
        /// "LoginFailedCouldNotLogin", UsernamePlaceholder passes "EnterUsername" and
        /// ShowPasswordLabel passes "ShowPassword".
        /// </summary>
        public static class Login
        {
            public static XString CouldNotLoginTitle = XString.FromString("LoginFailedCouldNotLogin");
            public static XString InvalidCredentialsTitle = XString.FromString("InvalidCredentials");
            public static XString LoginButtonTitle = XString.FromString("Login");
            public static XString LoginInstruction = XString.FromString("LoginInstruction");
            public static XString ShowPasswordLabel = XString.FromString("ShowPassword");
            public static XString ForgotPasswordTitle = XString.FromString("ForgotPassword");
            public static XString MissingRole = XString.FromString("MissingRole");
            public static XString LoginNotInspector = XString.FromString("LoginNotInspector");
            public static XString NeedsInternetToLogin = XString.FromString("NeedsInternetToLogin");
            public static XString UsernamePlaceholder = XString.FromString("EnterUsername");
            public static XString PasswordPlaceholder = XString.FromString("EnterPassword");
            /// <summary>
            /// The mismatch title and message are separate fields with distinct literals, so a
            /// caller that shows both has to read each one.
            /// </summary>
            public static XString PasswordsDoNotMatchTitle = XString.FromString("PasswordsDoNotMatchTitle");
            public static XString PasswordsDoNotMatchMessage = XString.FromString("PasswordsDoNotMatchMessage");
        }

        /// <summary>
        /// Holds the password reset and verification flow entries. Here too the literals do not
        /// always follow the field names. ResetPasswordDescription passes
        /// "ResetPasswordInstruction", ResetButtonText passes "SendResetLink" and
        /// BackToLoginButtonTitle passes "BackToLogin".
        /// </summary>
        public static class ResetPassword
        {
            public static XString ResetPasswordTitle = XString.FromString("ResetPassword");
            public static XString ResetPasswordDescription = XString.FromString("ResetPasswordInstruction");
            public static XString ResetButtonText = XString.FromString("SendResetLink");
            public static XString CheckEmail = XString.FromString("CheckEmail");
            public static XString CheckEmailInstruction = XString.FromString("CheckEmailInstruction");
            public static XString VerificationCode = XString.FromString("VerificationCode");
            public static XString Verify = XString.FromString("Verify");
            public static XString DidntGetTheCode = XString.FromString("DidntGetTheCode");
            public static XString ResendCode = XString.FromString("ResendCode");
            /// <summary>
            /// The expired and incorrect code cases each come as a Title and Body pair with their
            /// own literals. A caller picks the pair for the case it hit, because nothing here
            /// chooses between them.
            /// </summary>
            public static XString VerificationCodeExpiredTitle = XString.FromString("VerificationCodeExpiredTitle");
            public static XString VerificationCodeExpiredBody = XString.FromString("VerificationCodeExpiredBody");
            public static XString VerificationCodeIncorrectTitle = XString.FromString("VerificationCodeIncorrectTitle");
            public static XString VerificationCodeIncorrectBody = XString.FromString("VerificationCodeIncorrectBody");
            public static XString PasswordInstruction = XString.FromString("PasswordInstruction");
            public static XString YourEmail = XString.FromString("YourEmail");
            public static XString SetAPassword = XString.FromString("SetAPassword");
            public static XString NewPasswordPlaceholder = XString.FromString("NewPasswordPlaceholder");
            public static XString ConfirmPasswordPlaceholder = XString.FromString("ConfirmPasswordPlaceholder");
            public static XString UpdateAndLogin = XString.FromString("UpdateAndLogin");
            public static XString BackToLoginButtonTitle = XString.FromString("BackToLogin");
        }

        /// <summary>
        /// Holds the route list entries. Most are fields, and the members that take a route name,
        /// error code or count are methods that build a new XString on every call.
        /// </summary>
        public static class Routes
        {
            public static XString RoutesTitle = XString.FromString("RoutesTitle");
            public static XString OngoingTabTitle = XString.FromString("Ongoing");
            public static XString CompletedTabTitle = XString.FromString("Completed");
            public static XString Download = XString.FromString("Download");
            public static XString Downloading = XString.FromString("Downloading");
            public static XString DownloadCompleted = XString.FromString("DownloadCompleted");
            public static XString Upload = XString.FromString("Upload");
            public static XString Uploading = XString.FromString("Uploading");
            public static XString UploadCompleted = XString.FromString("UploadCompleted");
            public static XString Checking = XString.FromString("Checking");
            public static XString ForceCompleteRouteTitle = XString.FromString("ForceCompleteRoute");
            public static XString CompleteRoute = XString.FromString("CompleteRoute");
            public static XString DeleteRouteTitle = XString.FromString("DeleteRoute");
            public static XString CompleteRouteConfirmation = XString.FromString("CompleteRouteText");


            public static XString DeleteRouteConfirmationWithArg(string routeName) => XString.FromString("DeleteRouteTextWithArg", routeName);
            public static XString RewalkRoute = XString.FromString("RewalkRoute");
            /// <summary>
            /// Follows the same pattern as the delete confirmation above. The route name becomes
            /// the second FromString argument after "CreateRewalkRouteTextWithArg", and a fresh
            /// call is made every time.
            /// </summary>
            public static XString CreateRewalkRouteConfirmationWithArg(string routeName) => XString.FromString("CreateRewalkRouteTextWithArg", routeName);

            public static XString EmptyStateOngoingHeader = XString.FromString("NoOngoingRoutesHeader");
            public static XString EmptyStateOngoingText = XString.FromString("NoOngoingRoutesText");
            /// <summary>
            /// The completed empty-state fields pass literals that start with "LandingPage", unlike
            /// the ongoing pair above, which pass "NoOngoingRoutes..." literals.
            /// </summary>
            public static XString EmptyStateCompletedHeader = XString.FromString("LandingPageCompletedHeader");
            public static XString EmptyStateCompletedText = XString.FromString("LandingPageFinishedText");
            public static XString UploadErrorsEncountered = XString.FromString("UploadErrorsEncountered");
            public static XString UploadErrorsEncounteredMessage = XString.FromString("UploadErrorsEncounteredMessage");
            public static XString RouteDownloadErrorTitle = XString.FromString("RouteDownloadErrorTitle");
            /// <summary>
            /// Passes the int code straight through as FromString's second argument. For example,
            /// RouteDownloadErrorMessage(3) runs XString.FromString("RouteDownloadErrorMessage",
            /// 3). Zero and negative values are forwarded unchanged, because no range check exists
            /// here.
            /// </summary>
            public static XString RouteDownloadErrorMessage(int code) => XString.FromString("RouteDownloadErrorMessage", code);
            /// <summary>
            /// This literal and the two WaitUntilRoutesDownloadCompleted literals below are
            /// repeated word for word in the Upload class.
            /// </summary>
            public static XString MustHaveInternetAccessToSync = XString.FromString("MustHaveInternetAccessToSync");
            public static XString WaitUntilRoutesDownloadCompletedTitle = XString.FromString("WaitUntilRoutesDownloadCompletedTitle");
            public static XString WaitUntilRoutesDownloadCompletedMessage = XString.FromString("WaitUntilRoutesDownloadCompletedMessage");
            public static XString NoNetworkRoutesDescription = XString.FromString("NoNetworkRoutesDescription");
            public static XString NoMeasurements = XString.FromString("NoMeasurements");
            public static XString NothingToSync = XString.FromString("NothingToSync");
            /// <summary>
            /// The count is forwarded without a check. SomeMeasurementsFailedUpload(0) still makes
            /// the FromString call with 0, so a caller that wants to skip the message for zero
            /// failures has to test the count itself.
            /// </summary>
            public static XString SomeMeasurementsFailedUpload(int count) => XString.FromString("SomeMeasurementsFailedUpload", count);
            /// <summary>
            /// Routes.Delete passes the same "Delete" literal as the top-level Delete and
            /// DeleteButtonTitle, through its own field.
            /// </summary>
            public static XString Delete = XString.FromString("Delete");
            public static XString IncompleteRoute = XString.FromString("IncompleteRoute");
            /// <summary>
            /// Takes the route name the same way as the delete and rewalk methods above. The
            /// literal "IncompleteRouteMessage" is used with the name as the second argument.
            /// </summary>
            public static XString IncompleteRouteMessage(string routeName) => XString.FromString("IncompleteRouteMessage", routeName);

            public static XString Synced = XString.FromString("Synced");
            public static XString Finished = XString.FromString("Finished");
            public static XString Overdue = XString.FromString("Overdue");
            /// <summary>
            /// DueBy takes no argument, unlike the methods above. A due date is not passed into
            /// FromString here, so any date text has to be combined by the caller.
            /// </summary>
            public static XString DueBy = XString.FromString("DueBy");
            public static XString FilterTitle = XString.FromString("Filter");
            public static XString ClearFilter = XString.FromString("Clear");
        }

        /// <summary>
        /// Repeats entries from Routes under shorter names. The first three fields pass the same
        /// literals as the matching Routes fields. NothingToSyncTitle and NothingToSyncMessage pass
        /// "NoMeasurements" and "NothingToSync", the literals behind Routes.NoMeasurements and
        /// Routes.NothingToSync. The two classes hold separate fields, so editing a literal in one
        /// class leaves the other unchanged.
        /// </summary>
        public static class Upload
        {
            public static XString MustHaveInternetAccessToSync = XString.FromString("MustHaveInternetAccessToSync");
            public static XString WaitUntilRoutesDownloadCompletedTitle = XString.FromString("WaitUntilRoutesDownloadCompletedTitle");
            public static XString WaitUntilRoutesDownloadCompletedMessage = XString.FromString("WaitUntilRoutesDownloadCompletedMessage");
            public static XString NothingToSyncTitle = XString.FromString("NoMeasurements");
            public static XString NothingToSyncMessage = XString.FromString("NothingToSync");
        }

        /// <summary>
        /// Holds the settings and "more" menu entries. Several come as a short form and a Title
        /// form with distinct literals, such as Support with "Support" and SupportTitle with
        /// "SupportTitle", or DownloadSettings and DownloadSettingsTitle.
        /// </summary>
        public static class More
        {
            public static XString MoreTitle = XString.FromString("MoreTitle");
            public static XString CompanyTitle = XString.FromString("CompanyTitle");
            public static XString DownloadSettingsTitle = XString.FromString("DownloadSettingsTitle");
            public static XString UnitSelectionTitle = XString.FromString("UnitSelectionTitle");
            public static XString UserLicenseAgreementTitle = XString.FromString("UserLicenseAgreementTitle");
            /// <summary>
            /// Metric and Imperial are two independent fields. Nothing here tracks which unit
            /// system is active.
            /// </summary>
            public static XString Metric = XString.FromString("Metric");
            public static XString Imperial = XString.FromString("Imperial");
            public static XString Logout = XString.FromString("Logout");
            public static XString SettingsTitle = XString.FromString("SettingsTitle");
            public static XString NoHomeCompanyFound = XString.FromString("NoHomeCompanyFound");
            public static XString Company = XString.FromString("Company");
            public static XString CompanySelectionFooter = XString.FromString("CompanySelectionFooter");
            public static XString MeasurementUnit = XString.FromString("MeasurementUnit");
            public static XString DownloadSettings = XString.FromString("DownloadSettings");
            public static XString SupportTitle = XString.FromString("SupportTitle");
            public static XString Support = XString.FromString("Support");
            /// <summary>
            /// SendLogs passes "SendLogFiles". That literal is different from "SendLogFilesTitle"
            /// and "SendLogFilesContent" further down, so the three fields are separate inputs.
            /// </summary>
            public static XString SendLogs = XString.FromString("SendLogFiles");
            public static XString UserLicenseAgreement = XString.FromString("UserLicenseAgreement");
            public static XString Acknowledgments = XString.FromString("Acknowledgments");
            public static XString Version = XString.FromString("Version");
            public static XString SendingLogs = XString.FromString("SendingLogs");
            public static XString DownloadSettingsDescription = XString.FromString("DownloadSettingsDescription");
            public static XString AdditionalFiles = XString.FromString("AdditionalFiles");
            public static XString AssetImages = XString.FromString("AssetImages");
            public static XString NoNetworkSendLogFiles = XString.FromString("NoNetworkSendLogFiles");
            public static XString NoLogFilesToSendTitle = XString.FromString("NoLogFilesToSendTitle");
            public static XString NoLogFilesToSendContent = XString.FromString("NoLogFilesToSendContent");
            public static XString SendLogFilesTitle = XString.FromString("SendLogFilesTitle");
            public static XString SendLogFilesContent = XString.FromString("SendLogFilesContent");
            public static XString SendFilesButtonTitle = XString.FromString("SendFiles");
            /// <summary>
            /// Logout confirmation comes as a title and content pair. CannotLogout and
            /// DownloadNeedsToBeComplete below are separate fields that a caller may show instead.
            /// </summary>
            public static XString ConfirmLogoutTitle = XString.FromString("ConfirmLogoutTitle");
            public static XString ConfirmLogoutContent = XString.FromString("ConfirmLogoutContent");
            public static XString UnableToSendLogs = XString.FromString("UnableToSendLogs");
            public static XString CannotLogout = XString.FromString("CannotLogout");
            public static XString DownloadNeedsToBeComplete = XString.FromString("DownloadNeedsToBeComplete");
        }

        /// <summary>
        /// Holds the sensor and device management entries. The firmware-update members use literals
        /// beginning with "Ota" even where the field name does not. For example,
        /// UpdateSensorFirmware passes "OtaUpdateButtonTitle" and DoNotTurnOffDevice passes
        /// "OtaPopupWarningText".
        /// </summary>
        public static class Devices
        {
            public static XString DevicesTitle = XString.FromString("Devices");
            public static XString PullToRefreshDevices = XString.FromString("PullToSearchAvailableSensors");
            public static XString DefaultDeviceInfo = XString.FromString("DefaultDeviceInfo");
            public static XString SetAsDefault = XString.FromString("SetAsDefault");
            public static XString Disconnect = XString.FromString("Disconnect");
            public static XString UpdateSensorFirmware = XString.FromString("OtaUpdateButtonTitle");
            public static XString CheckingForFwUpdates = XString.FromString("CheckingForUpdatedFw");
            public static XString DeviceDisconnected = XString.FromString("DeviceDisconnected");
            /// <summary>
            /// The low-battery pair passes "SensorBatteryLowOta..." literals, which tie them to the
            /// firmware-update flow rather than to a general battery warning.
            /// </summary>
            public static XString LowBatteryLevelTitle = XString.FromString("SensorBatteryLowOtaTitle");
            public static XString LowBatteryLevelMsg = XString.FromString("SensorBatteryLowOtaMsg");
            public static XString DisconnectSensor = XString.FromString("DisconnectSensor");
            /// <summary>
            /// The sensor name becomes FromString's second argument after
            /// "DisconnectSensorInformation". The method name ends in "BodyArg", but the literal it
            /// passes does not.
            /// </summary>
            public static XString DisconnectSensorBodyArg(string sensorName) => XString.FromString("DisconnectSensorInformation", sensorName);
            public static XString Default = XString.FromString("DefaultText");
            public static XString QuickCollect = XString.FromString("QuickCollect");
            public static XString GreaseGun = XString.FromString("GreaseGun");
            /// <summary>
            /// Forwards the minute count as given. OtaInfoText(5) runs
            /// XString.FromString("OtaInfoText", 5). No rounding or bounds check happens here.
            /// </summary>
            public static XString OtaInfoText(int minutes) => XString.FromString("OtaInfoText", minutes);
            public static XString OtaFail = XString.FromString("OtaFail");
            public static XString OtaFailTitle = XString.FromString("OtaFailTitle");
            public static XString OtaSuccessful = XString.FromString("OtaSuccessful");
            public static XString DoNotTurnOffDevice = XString.FromString("OtaPopupWarningText");
            public static XString UpdatingFirmware = XString.FromString("OtaUpdatingFirmware");
            /// <summary>
            /// NoBluetoothConnection passes "BluetoothRequired" and EnableBluetoothToScan passes
            /// "BluetoothMessage". Points.BluetoothMessage uses that same "BluetoothMessage"
            /// literal.
            /// </summary>
            public static XString NoBluetoothConnection = XString.FromString("BluetoothRequired");
            public static XString EnableBluetoothToScan = XString.FromString("BluetoothMessage");
            public static XString EnableBluetooth = XString.FromString("EnableBluetooth");
            public static XString SystemSettings = XString.FromString("SystemSettings");
            public static XString LocationPermissionRequired = XString.FromString("LocationPermissionRequired");
            public static XString LocationPermissionRequiredMessage = XString.FromString("LocationPermissionRequiredMessage");
            public static XString LocationPermissionEnable = XString.FromString("LocationPermissionEnable");
            public static XString NoDeviceConnected = XString.FromString("NoDeviceConnected");
            public static XString NotConnectedPleaseConnect = XString.FromString("NotConnectedPleaseConnect");
            /// <summary>
            /// Here the method name and literal both end in "Arg". Points.ConnectingTo passes
            /// "ConnectingToArg" under a name without that suffix.
            /// </summary>
            public static XString ReconnectingToArg(string sensorName) => XString.FromString("ReconnectingToArg", sensorName);
            public static XString SensorInfoTitle = XString.FromString("SensorInfo");
            public static XString DeviceSerialNumber = XString.FromString("DeviceSerialNumber");
            public static XString BtFwRevision = XString.FromString("BtFwRevision");
            public static XString CoreFwRevision = XString.FromString("CoreFwRevision");
            /// <summary>
            /// BatteryPercentage is also declared in Points with the same literal, as separate
            /// fields.
            /// </summary>
            public static XString BatteryPercentage = XString.FromString("BatteryPercentage");
            public static XString DeviceModel = XString.FromString("DeviceModel");
            public static XString GreaseDenomination = XString.FromString("GreaseDenomination");
            public static XString Lubricant = XString.FromString("Lubricant");
        }

        /// <summary>
        /// Holds the measurement point screen entries. Five methods come first, each taking a
        /// string and forwarding it as FromString's second argument. The plain fields follow, and
        /// then the nested Lubrication class.
        /// </summary>
        public static class Points
        {
            public static XString ConnectingTo(string sensorName) => XString.FromString("ConnectingToArg", sensorName);
            public static XString UnsupportedSensorModelMessage(string sensorModelNumber) => XString.FromString("UnsupportedSensorModelMessage", sensorModelNumber);
            public static XString CouldNotConnectTo(string sensorName) => XString.FromString("CouldNotConnectTo", sensorName);
            /// <summary>
            /// Takes the timestamp already as a string, so its format is whatever the caller
            /// produced. No date handling happens here. LiveReading.DataCollected passes the same
            /// "DataCollected" literal with no second argument.
            /// </summary>
            public static XString DataCollectedTimestamp(string timestamp) => XString.FromString("DataCollected", timestamp);
            /// <summary>
            /// The grease type arrives as a plain string and is forwarded unchanged after
            /// "ConnectedToGreaseGunWith".
            /// </summary>
            public static XString ConnectedToGreaseGunWith(string greaseType) => XString.FromString("ConnectedToGreaseGunWith", greaseType);

            public static XString ViewTrend = XString.FromString("ViewPastMeasurements");
            public static XString ViewTrendNoNetworkErrorMessage = XString.FromString("ViewTrendNoNetworkErrorMessage");
            /// <summary>
            /// DangerAlarmTriggered and AlertAlarmTriggered pass the same literals as
            /// PointPastDangerThreshold and PointPastAlertThreshold further down. Each pair yields
            /// equal FromString input through two fields.
            /// </summary>
            public static XString DangerAlarmTriggered = XString.FromString("PointPastDangerThreshold");
            public static XString AlertAlarmTriggered = XString.FromString("PointPastAlertThreshold");
            public static XString BatteryPercentage = XString.FromString("BatteryPercentage");
            public static XString NoSensorResponseMessage = XString.FromString("NoSensorResponseMessage");
            public static XString NoSensorResponseTitle = XString.FromString("NoSensorResponseTitle");
            public static XString RPM = XString.FromString("RPM");
            public static XString RetryConnectionMsg = XString.FromString("RetryConnectionMsg");
            /// <summary>
            /// DeviceDisconnected repeats the Devices field of the same name and literal.
            /// </summary>
            public static XString DeviceDisconnected = XString.FromString("DeviceDisconnected");
            public static XString SendingSettingsToDevice = XString.FromString("WritingSensorSettings");
            public static XString CollectingData = XString.FromString("CollectingData");
            public static XString DeviceNotConnected = XString.FromString("DeviceNotConnected");
            public static XString ConnectToQuickCollectToCollectMeasurement = XString.FromString("ConnectToQuickCollectToCollectMeasurement");
            public static XString Connect = XString.FromString("Connect");
            public static XString ExtensionSensorNotConnectedTitle = XString.FromString("ExtensionSensorNotConnectedTitle");
            public static XString ExtensionSensorNotConnectedMessage = XString.FromString("ExtensionSensorNotConnectedMessage");
            public static XString DisconnectExtensionSensorTitle = XString.FromString("DisconnectExtensionSensor");
            public static XString DisconnectExtensionSensorMessage = XString.FromString("DisconnectExtensionSensorMessage");
            /// <summary>
            /// ExtensionSensorConnectionErrorMessage passes "ExtensionSensorNotConnectedMessage",
            /// the same literal as ExtensionSensorNotConnectedMessage above. Both fields therefore
            /// give FromString identical input.
            /// </summary>
            public static XString ExtensionSensorConnectionErrorMessage = XString.FromString("ExtensionSensorNotConnectedMessage");
            public static XString ExtensionSensorConnectionFaultTitle = XString.FromString("ExtensionSensorConnectionFaultTitle");
            public static XString ExtensionSensorConnectionFaultMessage = XString.FromString("ExtensionSensorConnectionFaultMessage");
            public static XString UnsupportedSensorModelTitle = XString.FromString("UnsupportedSensorModelTitle");
            public static XString BluetoothMessage = XString.FromString("BluetoothMessage");
            /// <summary>
            /// Field names and literals diverge here. ViewCollectedData passes
            /// "VibrationDataCollected" and MeasureButtonTitle passes "CollectData", which is also
            /// the literal of LiveReading.CollectData.
            /// </summary>
            public static XString ViewCollectedData = XString.FromString("VibrationDataCollected");
            public static XString MeasureButtonTitle = XString.FromString("CollectData");
            public static XString CouldNotConnectToGreaseGun = XString.FromString("CouldNotConnectToGreaseGun");
            public static XString TryingToConnectToDefaultDevice = XString.FromString("TryingToConnectToDefaultSensor");
            /// <summary>
            /// The field name is kept as spelled. Its literal is "MeasurementResults".
            /// </summary>
            public static XString MeasurementReslults = XString.FromString("MeasurementResults");
            public static XString UnsupportedPointTitle = XString.FromString("UnsupportedPoint");
            public static XString UnsupportedMessage = XString.FromString("UnsupportedMessage");
            public static XString ValueOutOfRange = XString.FromString("ValueOutOfRange");
            public static XString PointPastDangerThreshold = XString.FromString("PointPastDangerThreshold");
            public static XString PointPastAlertThreshold = XString.FromString("PointPastAlertThreshold");
            /// <summary>
            /// The numeric save and delete errors are separate fields. A caller chooses one by the
            /// operation that failed.
            /// </summary>
            public static XString NumericSaveError = XString.FromString("NumericSaveError");
            public static XString NumericDeleteError = XString.FromString("NumericDeleteError");
            public static XString LubricateInstruction = XString.FromString("LubricateInstruction");
            public static XString Lubricating = XString.FromString("Lubricating");
            public static XString NoGreaseTypeSet = XString.FromString("NoGreaseTypeSet");
            /// <summary>
            /// Single-choice and multiple-choice questions have separate title fields, and nothing
            /// here decides which applies.
            /// </summary>
            public static XString SingleChoiceQuestionTitle = XString.FromString("SingleChoiceQuestionTitle");
            public static XString MultipleChoiceQuestionTitle = XString.FromString("MultipleChoiceQuestionTitle");
            public static XString InstructionsTitle = XString.FromString("InstructionsTitle");
            public static XString InstructionTitle = XString.FromString("InstructionTitle");
            public static XString ViewInfo = XString.FromString("ViewInfo");

            /// <summary>
            /// Nested inside Points, so it is initialized apart from Points and from TK. Reading a
            /// Lubrication field does not require the Points fields to be built. Lubricant and
            /// GreaseDenomination repeat the literals of the Devices fields of the same names.
            /// </summary>
            public static class Lubrication
            {
                public static XString Lubricant = XString.FromString("Lubricant");
                public static XString PlannedAmount = XString.FromString("PlannedAmount");
                public static XString ActualAmount = XString.FromString("ActualAmount");
                public static XString Unit = XString.FromString("Unit");
                /// <summary>
                /// MachineOn and MachineOff are two fields. LubricationMachineState below is its
                /// own literal and does not combine either of them.
                /// </summary>
                public static XString MachineOn = XString.FromString("MachineOn");
                public static XString MachineOff = XString.FromString("MachineOff");
                public static XString LubricationInstructions = XString.FromString("LubricationInstructions");
                public static XString LubricationMachineState = XString.FromString("LubricationMachineState");
                public static XString GreaseDenomination = XString.FromString("GreaseDenomination");
            }
        }

        /// <summary>
        /// Holds a single field whose literal is written "QrScanCode", with a casing that differs
        /// from the class name.
        /// </summary>
        public static class QRScanner
        {
            public static XString QRScanCode = XString.FromString("QrScanCode");
        }

        /// <summary>
        /// Holds the asset lookup by QR code entries. One method takes a count, and the rest are
        /// fields.
        /// </summary>
        public static class FunctionalLocations
        {
            public static XString ScanAssetQRCode = XString.FromString("ScanAssetQRCode");
            /// <summary>
            /// The count of matched assets is forwarded unchanged. QRScanLinkedToMultipleAssets(2)
            /// runs XString.FromString("QRScanLinkedToMultipleAssets", 2). The method does not
            /// require the count to exceed one.
            /// </summary>
            public static XString QRScanLinkedToMultipleAssets(int count) => XString.FromString("QRScanLinkedToMultipleAssets", count);
            public static XString AssetNotFound = XString.FromString("AssetNotFound");
            public static XString QRCodeNotLinkedMessage = XString.FromString("QRCodeNotLinkedMessage");
            /// <summary>
            /// The two select-asset fields have near-identical names but distinct literals, so they
            /// are not interchangeable inputs.
            /// </summary>
            public static XString QRScanSelectAssetToMeasure = XString.FromString("QRScanSelectAssetToMeasure");
            public static XString QRScanSelectAssetYouWantToMeasure = XString.FromString("QRScanSelectAssetYouWantToMeasure");
        }

        /// <summary>
        /// Holds the asset detail and editing entries. Link and unlink come as separate fields.
        /// </summary>
        public static class AssetPage
        {
            public static XString AssetName = XString.FromString("AssetName");
            public static XString AssetInformationSectionHeader = XString.FromString("AssetInformationSectionHeader");
            public static XString QRCode = XString.FromString("QRCode");
            public static XString EditAssetTitle = XString.FromString("EditAssetTitle");
            public static XString LinkAssetQRCode = XString.FromString("LinkAssetQRCode");
            public static XString UnlinkAssetQRCode = XString.FromString("UnlinkAssetQRCode");
            public static XString InsufficientData = XString.FromString("InsufficientData");
        }

        /// <summary>
        /// Holds one camera entry. It is a different class from Permissions further down, which has
        /// its own camera fields with other literals.
        /// </summary>
        public static class PermissionRequests
        {
            public static XString RequestCameraAccessReason = XString.FromString("RequestCameraAccessReason");
        }

        /// <summary>
        /// Holds the support and request screen entries. The two methods take a long identifier,
        /// and every other member is a field.
        /// </summary>
        public static class Support
        {
            /// <summary>
            /// Takes a long, so identifiers beyond the int range pass through unchanged.
            /// ConfirmationOk(70000000000) runs XString.FromString("ConfirmationOk", 70000000000).
            /// RequestUpdated below follows the same pattern with its own literal.
            /// </summary>
            public static XString ConfirmationOk(long ticketId) => XString.FromString("ConfirmationOk", ticketId);
            public static XString RequestUpdated(long ticketId) => XString.FromString("RequestUpdated", ticketId);
            public static XString ZendeskDashboardGreetingHeader = XString.FromString("ZendeskDashboardGreetingHeader");
            public static XString ZendeskDashboardGreetingMessage = XString.FromString("ZendeskDashboardGreetingMessage");
            public static XString ZendeskFaq = XString.FromString("ZendeskFAQ");
            public static XString SubmitZendeskRequest = XString.FromString("SubmitRequest");
            public static XString MyZendeskRequests = XString.FromString("MyRequests");
            public static XString CouldNotFetchArticles = XString.FromString("CouldNotFetchArticles");
            public static XString CannotTakePhotoTitle = XString.FromString("CannotTakePhotoTitle");
            public static XString CannotTakePhotoMessage = XString.FromString("CannotTakePhotoMessage");
            /// <summary>
            /// The photo error message comes as a general field and a separate Android field.
            /// Nothing here picks between them.
            /// </summary>
            public static XString CannotTakePhotoMessageAndroid = XString.FromString("CannotTakePhotoMessageAndroid");
            /// <summary>
            /// CreateTicketTitle passes "SubmitRequest", the same literal as the submit-request
            /// field above. Subject passes "SubjectLabel" rather than its own name.
            /// </summary>
            public static XString CreateTicketTitle = XString.FromString("SubmitRequest");
            public static XString Subject = XString.FromString("SubjectLabel");
            public static XString Description = XString.FromString("Description");
            public static XString ZendeskAttachFiles = XString.FromString("ZendeskAttachFiles");
            public static XString SendButtonTitle = XString.FromString("SendButtonTitle");
            public static XString TakePhoto = XString.FromString("TakePhoto");
            public static XString PhotoLibrary = XString.FromString("PhotoLibrary");
            public static XString RequestUpdatedTitle = XString.FromString("RequestUpdatedTitle");
            public static XString RequestSubmitted = XString.FromString("RequestSubmitted");
            public static XString RequestSubmittedInfo = XString.FromString("RequestSubmittedInfo");
            public static XString RequestFailed = XString.FromString("RequestFailed");
            public static XString RequestFailedInfo = XString.FromString("RequestFailedInfo");
            public static XString BackToSupport = XString.FromString("BackToSupport");
            public static XString DeleteAttachment = XString.FromString("DeleteAttachment");
            public static XString ConfirmDeleteAttachment = XString.FromString("ConfirmDeleteAttachment");
            public static XString NoZendeskRequestsFound = XString.FromString("NoRequestsFound");
            public static XString NoZendeskRequestsFoundMessage = XString.FromString("NoRequestsFoundInfo");
            public static XString CouldNotFetchTicket = XString.FromString("CouldNotFetchTicket");
            public static XString UpdateRequest = XString.FromString("UpdateRequest");
            /// <summary>
            /// LimitReached passes the same literal as Metadata.LimitReached. UploadLimitReached
            /// below has a distinct literal.
            /// </summary>
            public static XString LimitReached = XString.FromString("LimitReached");
            public static XString UploadLimitReached = XString.FromString("UploadLimitReached");
            public static XString Attachments = XString.FromString("Attachments");
            public static XString Agent = XString.FromString("Agent");
            public static XString You = XString.FromString("You");
            public static XString NoNetworkMyRequests = XString.FromString("NoNetworkMyRequests");
        }

        /// <summary>
        /// Holds the live reading screen entries. The unit-dependent entries come as Metric and
        /// Imperial pairs: stand-alone velocity, stand-alone temperature and bearing bore size.
        /// Nothing here selects between them, so the caller has to read the field that matches its
        /// unit setting.
        /// </summary>
        public static class LiveReading
        {
            public static XString StandAloneVelocityMetric = XString.FromString("StandAloneVelocityMetric");
            public static XString StandAloneVelocityImperial = XString.FromString("StandAloneVelocityImperial");
            public static XString StandAloneTemperatureMetric = XString.FromString("StandAloneTemperatureMetric");
            public static XString StandAloneTemperatureImperial = XString.FromString("StandAloneTemperatureImperial");
            public static XString Danger = XString.FromString("Danger");
            public static XString Alert = XString.FromString("Alert");
            /// <summary>
            /// Machine size and mounting each come as two option fields, such as LargeMachine and
            /// MediumSizedMachine. Each option has its own description field below, and the two
            /// sets are not linked in code.
            /// </summary>
            public static XString LargeMachine = XString.FromString("LargeMachine");
            public static XString MediumSizedMachine = XString.FromString("MediumSizedMachine");
            public static XString Rigid = XString.FromString("Rigid");
            public static XString Flexible = XString.FromString("Flexible");
            public static XString BearingBoreSizeTitleMetric = XString.FromString("BearingBoreSizeTitleMetric");
            public static XString BearingBoreSizeTitleImperial = XString.FromString("BearingBoreSizeTitleImperial");
            public static XString RotationalSpeedTitle = XString.FromString("RotationalSpeedTitle");
            public static XString BearingDesignationTitle = XString.FromString("BearingDesignationTitle");
            public static XString Thresholds = XString.FromString("Thresholds");
            /// <summary>
            /// The literal spells "Celcius", so it has to be matched exactly as written.
            /// </summary>
            public static XString TemperatureCelciusSign = XString.FromString("TemperatureCelciusSign");
            public static XString TemperatureFahrenheitSign = XString.FromString("TemperatureFahrenheitSign");
            public static XString MachineSizeTitle = XString.FromString("MachineSizeTitle");
            public static XString MountingTitle = XString.FromString("MountingTitle");
            public static XString MachineId = XString.FromString("MachineId");
            public static XString ResetSettings = XString.FromString("ResetSettings");
            public static XString ResetMessage = XString.FromString("ResetSettingsInfo");
            public static XString LargeMachineDescription = XString.FromString("LargeMachineDescription");
            public static XString MediumMachineDescription = XString.FromString("MediumMachineDescription");
            public static XString RigidMachineDescription = XString.FromString("RigidMachineDescription");
            public static XString FlexibleMachineDescription = XString.FromString("FlexibleMachineDescription");
            /// <summary>
            /// DataCollected passes "DataCollected" with no second argument, unlike
            /// Points.DataCollectedTimestamp, which adds a timestamp to the same literal.
            /// </summary>
            public static XString DataCollected = XString.FromString("DataCollected");
            public static XString Velocity = XString.FromString("Velocity");
            public static XString Acceleration = XString.FromString("Acceleration");
            /// <summary>
            /// The numbered variants pass "Enveloped_acceleration_2" and
            /// "Enveloped_acceleration_3". EnvelopedAccelerationGe below uses a literal without
            /// underscores.
            /// </summary>
            public static XString EnvelopedAcceleration = XString.FromString("Enveloped_acceleration");
            public static XString EnvelopedAcceleration2 = XString.FromString("Enveloped_acceleration_2");
            public static XString EnvelopedAcceleration3 = XString.FromString("Enveloped_acceleration_3");
            public static XString EnvelopedAccelerationGe = XString.FromString("EnvelopedAccelerationGe");
            public static XString Temperature = XString.FromString("Temperature");
            public static XString CollectData = XString.FromString("CollectData");
            public static XString LiveReadingTitle = XString.FromString("LiveReading");
            public static XString Settings = XString.FromString("Settings");
            public static XString MachineInfoTitle = XString.FromString("MachineInfoTitle");
            /// <summary>
            /// The velocity unit labels come as two fields, "Mm_per_sec" and "In_per_sec", with no
            /// selection logic here.
            /// </summary>
            public static XString MmPerSec = XString.FromString("Mm_per_sec");
            public static XString InPerSec = XString.FromString("In_per_sec");
            public static XString Collected = XString.FromString("Collected");
            public static XString SendEmail = XString.FromString("SendEmail");
            public static XString Close = XString.FromString("Close");
            public static XString GeUnit = XString.FromString("GEUnit");
            public static XString SendEmailFailed = XString.FromString("SendEmailFailed");
            public static XString VelocityDescription = XString.FromString("VelocityDescription");
            /// <summary>
            /// The not-connected pair passes "NoConnectedSensor" and "StandAloneMeasurementInfo",
            /// neither of which matches its field name.
            /// </summary>
            public static XString NotConnectedTitle = XString.FromString("NoConnectedSensor");
            public static XString NotConnectedMessage = XString.FromString("StandAloneMeasurementInfo");
        }

        /// <summary>
        /// Holds the compliance status entries. OK passes "OK", the same literal as
        /// TK.OKButtonTitle. Entries named ComplianceStatus..., Compliance... and
        /// ComplianceDetails... are separate fields, so a status and its detail text are read
        /// individually.
        /// </summary>
        public static class Compliance
        {
            public static XString OK = XString.FromString("OK");
            public static XString ComplianceStatusUnsafeAccess = XString.FromString("ComplianceStatusUnsafeAccess");
            public static XString ComplianceStatusComoSystemMalfunction = XString.FromString("ComplianceStatusComoSystemMalfunction");
            public static XString ComplianceStatusGuardingHazard = XString.FromString("ComplianceStatusGuardingHazard");
            public static XString ComplianceStatusInStandBy = XString.FromString("ComplianceStatusInStandBy");
            public static XString ComplianceStatusNotOperating = XString.FromString("ComplianceStatusNotOperating");
            public static XString ComplianceStatusNoOperator = XString.FromString("ComplianceStatusNoOperator");
            public static XString ComplianceStatusOutOfOperatingRegime = XString.FromString("ComplianceStatusOutOfOperatingRegime");
            public static XString ComplianceStatusRotatingComponentExposed = XString.FromString("ComplianceStatusRotatingComponentExposed");
            public static XString ComplianceStatusUnderMaintenance = XString.FromString("ComplianceStatusUnderMaintenance");
            /// <summary>
            /// The not-monitored and out-of-service cases each have a short field here and a
            /// ComplianceDetails field further down.
            /// </summary>
            public static XString ComplianceNotMonitored = XString.FromString("ComplianceNotMonitored");
            public static XString ComplianceOutOfService = XString.FromString("ComplianceOutOfService");
            public static XString ComplianceDataCantBeCollected = XString.FromString("ComplianceDataCantBeCollected");
            public static XString CanCollectData = XString.FromString("CanCollectData");
            public static XString CannotCollectData = XString.FromString("CannotCollectData");
            public static XString ComplianceDetailsNotMonitored = XString.FromString("ComplianceDetailsNotMonitored");
            public static XString ComplianceDetailsOutOfService = XString.FromString("ComplianceDetailsOutOfService");
        }

        /// <summary>
        /// Holds the notes, photos and audio entries. This class mixes fields, two methods and one
        /// delegate field.
        /// </summary>
        public static class Metadata
        {
            public static XString Notes = XString.FromString("Notes");
            public static XString Photos = XString.FromString("Photos");
            public static XString Audio = XString.FromString("Audio");
            public static XString AddNote = XString.FromString("AddNote");
            /// <summary>
            /// The photo and audio limit messages are separate fields. No limit value is passed
            /// into them.
            /// </summary>
            public static XString PhotosLimit = XString.FromString("PhotosLimit");
            public static XString AudiosLimit = XString.FromString("AudiosLimit");
            public static XString ViewImage = XString.FromString("ViewImage");
            public static XString ImageSmall = XString.FromString("ImageSmall");
            public static XString EditNote = XString.FromString("EditNote");
            public static XString NoteSmall = XString.FromString("NoteSmall");
            public static XString AudioSmall = XString.FromString("AudioSmall");
            public static XString NoteAlreadySynced = XString.FromString("NoteAlreadySynced");
            public static XString ListenToAudio = XString.FromString("ListenToAudio");
            /// <summary>
            /// The image count is forwarded unchanged. ConfirmDeleteMetadataImages(3) runs
            /// XString.FromString("ConfirmDeleteMetadataImages", 3). The singular field
            /// ConfirmDeleteMetadataImage further down passes a different literal.
            /// </summary>
            public static XString ConfirmDeleteMetadataImages(int count) => XString.FromString("ConfirmDeleteMetadataImages", count);
            /// <summary>
            /// A Func field rather than a method. The lambda is created once when the class
            /// initializes, and each invocation calls FromString with the XString it receives. For
            /// example, DeleteMetaConfirmation(Metadata.Photos) passes the Photos XString as the
            /// second argument. Because the field is not readonly, assigning a new delegate changes
            /// the behaviour for every later caller.
            /// </summary>
            public static Func<XString, XString> DeleteMetaConfirmation = metadataType => XString.FromString("DeleteMetaConfirmation", metadataType);
            public static XString MicrophoneRationale = XString.FromString("MicrophoneRationale");
            /// <summary>
            /// Metadata.LimitReached repeats the literal of Support.LimitReached as a separate
            /// field.
            /// </summary>
            public static XString LimitReached = XString.FromString("LimitReached");
            /// <summary>
            /// Start and Stop pass "ClickToRecord" and "ClickToStop", which do not match their
            /// names.
            /// </summary>
            public static XString Start = XString.FromString("ClickToRecord");
            public static XString Stop = XString.FromString("ClickToStop");
            public static XString ConfirmDeleteMetadataImage = XString.FromString("ConfirmDeleteMetadataImage");
            /// <summary>
            /// Makes the same kind of call as DeleteMetaConfirmation, with a different literal, as
            /// an ordinary method that cannot be reassigned. The XString argument is forwarded
            /// without a check.
            /// </summary>
            public static XString DeleteMetadataOfType(XString metadataType) => XString.FromString("DeleteMetadataOfType", metadataType);
        }

        /// <summary>
        /// Holds camera and measurement-deletion entries. Their camera literals are distinct from
        /// the ones in Permissions and PermissionRequests.
        /// </summary>
        public static class Unsorted
        {
            public static XString NeedToallowCamera = XString.FromString("NeedToallowCamera");
            public static XString CameraUnavailable = XString.FromString("CameraUnavailable");
            public static XString DeleteMeasurementTitle = XString.FromString("DeleteMeasurementTitle");
            public static XString DeleteMeasurementBody = XString.FromString("DeleteMeasurementBody");
        }

        /// <summary>
        /// Holds the CSV email export entries. Machine size and mount type each come as a set of
        /// fields that includes an Unknown member. Mapping a value onto one of them happens outside
        /// this class.
        /// </summary>
        public static class CSV
        {
            /// <summary>
            /// BearingDesignationNotProvided passes the short literal "NotProvided".
            /// </summary>
            public static XString BearingDesignationNotProvided = XString.FromString("NotProvided");
            public static XString CSVEmailTitleStart = XString.FromString("CSVEmailTitleStart");
            public static XString CSVEmailMachineId = XString.FromString("CSVEmailMachineId");
            public static XString StandAloneThresholdAlert = XString.FromString("StandAloneThresholdAlert");
            public static XString StandAloneThresholdDanger = XString.FromString("StandAloneThresholdDanger");
            /// <summary>
            /// The alarm status entries cover a good state and an unknown state. Threshold alert
            /// and danger are the StandAloneThreshold fields above.
            /// </summary>
            public static XString CSVEmailGoodAlarmStatus = XString.FromString("CSVEmailGoodAlarmStatus");
            public static XString CSVEmailUnknownAlarmStatus = XString.FromString("CSVEmailUnknownAlarmStatus");
            public static XString MachineSizeUnknown = XString.FromString("MachineSizeUnknown");
            public static XString MachineSizeMedium = XString.FromString("MachineSizeMedium");
            public static XString MachineSizeLarge = XString.FromString("MachineSizeLarge");
            public static XString MachineMountTypeUnknown = XString.FromString("MachineMountTypeUnknown");
            public static XString MachineMountTypeRigid = XString.FromString("MachineMountTypeRigid");
            public static XString MachineMountTypeFlexible = XString.FromString("MachineMountTypeFlexible");

        }

        /// <summary>
        /// Holds a single entry for a graph with no earlier measurements.
        /// </summary>
        public static class Trend
        {
            public static XString GraphNoPreviousMeasurements = XString.FromString("GraphNoPreviousMeasurements");
        }

        /// <summary>
        /// Repeats four literals already used by LiveReading: "Acceleration",
        /// "Enveloped_acceleration", "Temperature" and "Velocity". The fields here are separate, so
        /// changing a literal in either class leaves the other unchanged.
        /// </summary>
        public static class MeasurementTypes
        {
            public static XString Acceleration = XString.FromString("Acceleration");
            public static XString EnvelopedAcceleration = XString.FromString("Enveloped_acceleration");
            public static XString Temperature = XString.FromString("Temperature");
            public static XString Velocity = XString.FromString("Velocity");
        }

        /// <summary>
        /// Holds the camera and microphone permission entries, with literals distinct from
        /// PermissionRequests and Unsorted. AllowAccess and NotNow pass literals prefixed with
        /// "Permissions".
        /// </summary>
        public static class Permissions
        {
            public static XString AllowAccess = XString.FromString("PermissionsAllowAccess");
            public static XString CameraAccessRequiredMessage = XString.FromString("CameraAccessRequiredMessage");
            public static XString CameraAccessRequiredTitle = XString.FromString("CameraAccessRequiredTitle");
            public static XString MicrophoneAccessRequiredMessage = XString.FromString("MicrophoneAccessRequiredMessage");
            public static XString MicrophoneAccessRequiredTitle = XString.FromString("MicrophoneAccessRequiredTitle");
            public static XString NotNow = XString.FromString("PermissionsNotNow");
        }

        /// <summary>
        /// Holds the asset list entries. Download passes "Download", the same literal as
        /// Routes.Download. SelectPlantFooter, ViewLastMeasurement, NotLinked and FindAsset pass
        /// prefixed literals such as "AssetsPage_FindAsset", so their field names alone do not show
        /// the literal.
        /// </summary>
        public static class Assets
        {
            public static XString Title = XString.FromString("Assets");
            public static XString SelectedPlant = XString.FromString("SelectedPlant");
            public static XString SelectPlant = XString.FromString("SelectPlant");
            public static XString Download = XString.FromString("Download");
            public static XString SelectPlantFooter = XString.FromString("AssetsSelectPlantFooter");
            public static XString Measurement = XString.FromString("Measurement");
            public static XString MeasureAsset = XString.FromString("MeasureAsset");
            public static XString ViewLastMeasurement = XString.FromString("AssetsViewLastMeasurement");
            public static XString AssetDetails = XString.FromString("AssetDetails");
            public static XString NotLinked = XString.FromString("AssetsNotLinked");
            public static XString FindAsset = XString.FromString("AssetsPage_FindAsset");
            /// <summary>
            /// The no-assets title is shared by two separate text fields, one for nothing
            /// downloaded and one for nothing found. A caller chooses between them by its own case.
            /// </summary>
            public static XString NoAssetsTitle = XString.FromString("NoAssetsTitle");
            public static XString NoAssetsDownloadedText = XString.FromString("NoAssetsDownloadedText");
            public static XString NoAssetsFoundText = XString.FromString("NoAssetsFoundText");
        }
    }
}
