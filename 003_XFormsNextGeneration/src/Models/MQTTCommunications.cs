/*
 * Wraps an MQTTnet client that logs a user in to a broker, asks the backend for the user's details
 * and route, publishes route, attachment and firmware requests, and turns the replies into events.
 * LogIn builds the connect options, adding TLS and a custom certificate check when the endpoint
 * asks for it. Success is reported later by the ConnectedAsync handler, which subscribes to the
 * response topics and publishes the login and route requests. Incoming messages are dispatched by
 * topic to protobuf or gateway deserialisers, and every result, good or failed, is raised as a
 * user, route or firmware event. Certificate trust answers are stored per endpoint, port, user and
 * thumbprint, and static fields remember this session's trust and whether the backend answers on
 * the legacy topic layout.
 */
using MQTTnet;
using MQTTnet.Adapter;
using MQTTnet.Packets;
using System.Buffers;
using MQTTnet.Exceptions;
using MQTTnet.Protocol;
using System;
using System.Collections.Generic;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using SqlCache;
using NextGenerationDataService;
using NextGenerationDataService.Gateway;
using System.Linq;
using Filedata;
using Filemetadata;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace XFormsNextGeneration.Models
{
  /// <summary>
  /// One instance owns one MQTT client for one endpoint and client ID. LogIn must run before any
  /// publish, and replies can be raised as events as soon as the connect completes.
  /// </summary>
  public class MQTTCommunications
  {
    //https://github.com/dotnet/mqttnet

    public enum LogInResults
    {
      /// <summary>
      /// Values 0 to 5 follow the order of the MQTT 3.1.1 CONNACK return codes.
      /// </summary>
      Accepted,
      UnacceptableProtocol,
      IdentifierRejected,
      ServerUnavailable,
      BadUserNameOrPassword,
      NotAuthorized
    }

    //MQTT Response indicators
    public enum SubscriptionResults
    {
      /// <summary>
      /// Values 0, 1, 2 and 0x80 match the MQTT SUBACK return codes for granted QoS 0 to 2 and for
      /// failure.
      /// </summary>
      Success_QoS0,
      Success_QoS1,
      Success_QoS2,
      Failure = 0x80
    }

    public const int GETTING_ROUTE_TIMEOUT_MS = 20000; //Details retrieved from backend
    /// <summary>
    /// Passed to the client as a TimeSpan of 0 hours, 0 minutes and 60 seconds.
    /// </summary>
    private const int KEEP_ALIVE_SECONDS = 60;
    private const string SERVER_CERTIFICATE = "XFormsNextGeneration.Resources.Certificates.ServerCert.pfx";
    private const string LOG_IN_ACCEPTED = "Log in accepted";
    private const string LOG_IN_UNACCEPTABLE_PROTOCOL = "Connection Refused, unacceptable protocol version";
    private const string LOG_IN_IDENTIFIER_REJECTED = "Connection Refused, identifier rejected";
    private const string LOG_IN_SERVER_UNAVAILABLE = "Connection Refused, server unavailable";
    private const string LOG_IN_BAD_USER_NAME_OR_PASSWORD = "Connection Refused, bad user name or password";
    private const string LOG_IN_NOT_AUTHORIZED = "Connection Refused, not authorized";


    private const string BASE_TOPIC = "CALNORA/NG/APP/";

    /// <summary>
    /// Every template holds {0}, which is always filled with ClientID, so a client ID of abc gives
    /// a topic ending in abc/Login/Response.
    /// </summary>
    private const string LOG_IN_RESPONSE = "CALNORA/NG/APP/{0}/Login/Response";
    private const string ROUTE_RESPONSE = "CALNORA/NG/APP/{0}/Route/Response";
    private const string LOG_IN_REQUEST = "CALNORA/NG/APP/{0}/Login/Request";
    private const string ROUTE_REQUEST = "CALNORA/NG/APP/{0}/Route/Request";

    /// <summary>
    /// Legacy layout puts Response or Request before the subject. Both are route and user replies,
    /// subscribed on the delayed fallback or when the last route came on the legacy topic.
    /// </summary>
    private const string LEGACY_LOG_IN_RESPONSE_REQUEST = "CALNORA/NG/APP/{0}/Response/Login";
    private const string LEGACY_LOG_IN_ROUTE_REQUEST = "CALNORA/NG/APP/{0}/Request/Route";


    /// <summary>
    /// Publish-only topics for commissioning results and attachments; nothing here subscribes to
    /// them.
    /// </summary>
    private const string UPDATE_ROUTE_PUBLISH = "CALNORA/NG/APP/{0}/Route/Update";
    private const string UPDATE_ATTACHMENT_PUBLISH = "CALNORA/NG/APP/{0}/Attachment/Update";

    /// <summary>
    /// Matched with Contains in OnMessageReceived: once formatted, both the FWMETA and the FWREQ
    /// topics contain this prefix, so it catches either firmware reply.
    /// </summary>
    private const string SUBTOPIC_NEXTGEN_APP_FW = "CALNORA/NG/APP/{0}/FW";

    /// <summary>
    /// Checked only after the FW prefix matches: a topic containing META goes to the metadata
    /// parser, anything else to the file data parser.
    /// </summary>
    private const string SUBTOPIC_NEXTGEN_APP_FW_META = "META";
    private const string SUBTOPIC_NEXTGEN_APP_FW_REQ  = "REQ";

    /// <summary>
    /// These topics are both published to with the request and subscribed to for the reply, because
    /// both also appear in _observerTopics.
    /// </summary>
    private const string TOPIC_NEXTGEN_APP_REQUEST_SENSOR_FIRMWARE_META = "CALNORA/NG/APP/{0}/FWMETA";
    private const string TOPIC_NEXTGEN_APP_REQUEST_SENSOR_FIRMWARE      = "CALNORA/NG/APP/{0}/FWREQ";


    private ServerEndpoint _endPoint;
    private string _userName;
    private IMqttClient _mqttClient;
    /// <summary>
    /// Recreated on each LogIn and disposed in LogOut; only its token reaches ConnectAsync.
    /// </summary>
    private CancellationTokenSource _cancellationTokenSource;
    /// <summary>
    /// Callback from the latest LogIn; OnConnected raises success through it, while LogIn raises
    /// failures through its argument directly.
    /// </summary>
    private EventHandler<LogInSuccessEventArgs> _logInEventResults;
    /// <summary>
    /// Receives the text built by SummariseCertificate and returns the user's choice; its task is
    /// waited on synchronously inside certificate validation.
    /// </summary>
    public delegate Task<CertificateTrustResponses> TrustResponseDelegate(string iCertificateSummary);
    private TrustResponseDelegate _trustHandler;
    /// <summary>
    /// Human-readable outcome of the last connect, certificate check or disconnect, returned by
    /// LogInResultInformation.
    /// </summary>
    private string _reason;
    /// <summary>
    /// Set when the server certificate is not yet valid or has expired, so OnDisconnected reports
    /// NotAuthorized.
    /// </summary>
    private bool _invalidDate;
    /// <summary>
    /// Starts as NotAsked, then holds the stored answer for the certificate, and finally the user's
    /// answer if the user was asked.
    /// </summary>
    private CertificateTrustResponses _lastTrustResponse;
    /// <summary>
    /// Static, so shared by every instance: an accepted certificate stays accepted for later
    /// connects with the same key until a LogIn with a trust handler clears it.
    /// </summary>
    private static bool _trustedThisSession;
    private static string _trustedKey;
    /// <summary>
    /// Templates, not topics: {0} is filled in when subscribing and again when unsubscribing.
    /// </summary>
    private readonly List<string> _observerTopics = new List<string>() { LOG_IN_RESPONSE, ROUTE_RESPONSE, TOPIC_NEXTGEN_APP_REQUEST_SENSOR_FIRMWARE_META, TOPIC_NEXTGEN_APP_REQUEST_SENSOR_FIRMWARE };
    /// <summary>
    /// Cleared by LogIn and set by OnMessageReceived; the delayed check in OnConnected reads both
    /// to decide on the legacy topics.
    /// </summary>
    private bool _userReceived;
    private bool _routeReceived;
    private readonly List<string> _legacyObserverTopics = new List<string>() { LEGACY_LOG_IN_RESPONSE_REQUEST, LEGACY_LOG_IN_ROUTE_REQUEST };
    /// <summary>
    /// Templates the broker granted; UnsubscribeAsync formats and unsubscribes each one, then
    /// empties the list.
    /// </summary>
    private List<string> _subscribedTopics = new List<string>();
    /// <summary>
    /// Static: set by the last route reply, true when it came on the legacy topic, so the next
    /// connect of any instance subscribes to the legacy set first.
    /// </summary>
    private static bool _useLegacyTopics;

    //Creation of this class instance also creates a mqtt client instance
    public MQTTCommunications(ServerEndpoint iEndPoint, Guid iClientId)
    {
      ClientID = iClientId.ToString();
      _endPoint = iEndPoint;
      //Connect to a TCP end point
      MqttClientFactory _factory = new MqttClientFactory();
      // Handlers are attached once here, so every later connect and disconnect of this client runs
      // through them.
      _mqttClient = _factory.CreateMqttClient();

      //Set up handlers
      _mqttClient.ConnectedAsync += async e => { await OnConnected(e); };
      _mqttClient.DisconnectedAsync += async e => { await OnDisconnected(e); };
      // The message handler is synchronous: events are raised on the client's receive path and a
      // completed task is returned.
      _mqttClient.ApplicationMessageReceivedAsync += e => { OnMessageReceived(e); return Task.CompletedTask; };

      // Port 0 means unset: UseTLS true gives 8883 and false gives 1883, the standard MQTT ports
      // for TLS and plain TCP.
      if (_endPoint.Port == 0)
      {
        _endPoint.Port = _endPoint.UseTLS ? 8883 : 1883;
      }
      _lastTrustResponse = CertificateTrustResponses.NotAsked;
    }

    //User event Delegate
    public event EventHandler<UserEventArgs> RaiseUserEvent;

    /// <summary>
    /// Raised for every user reply, with a null user and the exception message when parsing fails.
    /// </summary>
    protected virtual void OnRaiseUserEvent(UserEventArgs e)
    {
      RaiseUserEvent?.Invoke(this, e);
    }

    //Route event Delegate
    public event EventHandler<RouteEventArgs> RaiseRouteEvent;

    protected virtual void OnRaiseRouteEvent(RouteEventArgs e)
    {
      RaiseRouteEvent?.Invoke(this, e);
    }

    //Firmware update event Delegate
    public event EventHandler<FirmwareMetaDataEventArgs> FirmwareMetaDataEvent;

    /// <summary>
    /// Raised for replies on the FW topics containing META, with null data when parsing fails.
    /// </summary>
    protected virtual void OnRaiseFirmwareMetaDataEvent(FirmwareMetaDataEventArgs e)
    {
      FirmwareMetaDataEvent?.Invoke(this, e);
    }

    /// <summary>
    /// Raised for replies on the FW topics without META, with null data when parsing fails.
    /// </summary>
    public event EventHandler<FirmwareDataEventArgs> FirmwareDataEvent;

    protected virtual void OnRaiseFirmwareDataEvent(FirmwareDataEventArgs e)
    {
      FirmwareDataEvent?.Invoke(this, e);
    }

    //region Public Interface

    public string ClientID { get; private set; }

    /// <summary>
    /// Set from the last parsed login reply; its UserID is stamped on the route, so a route that
    /// arrives before the user gets Guid.Empty.
    /// </summary>
    public NGUser User { get; private set; }

    public NGRoute Route { get; private set; }

    /// <summary>
    /// Overwritten by the last failing operation and cleared at the start of every received
    /// message.
    /// </summary>
    public string ErrorInfo { get; set; }

    /// <summary>
    /// Written by LogIn, OnConnected and OnDisconnected; LoggedIn reads it.
    /// </summary>
    public MqttClientConnectResultCode LogInResult { get; private set; }

    /// <summary>
    /// Failure is reported through iLogInEventResults here, and success later through the same
    /// callback from OnConnected. Passing a trust handler starts a fresh session by resetting the
    /// legacy-topic choice and the session trust.
    /// </summary>
    public async Task LogIn(string iUserName, string iPassword, EventHandler<LogInSuccessEventArgs> iLogInEventResults, TrustResponseDelegate iTrustHandler = null)
    {
      try
      {
        _logInEventResults = iLogInEventResults;
        _trustHandler = iTrustHandler;
        _userName = iUserName;
        // Every per-attempt value is reset so an earlier failed attempt cannot leak its result,
        // reason or received flags.
        LogInResult = MqttClientConnectResultCode.UnspecifiedError;
        _reason = string.Empty;
        _lastTrustResponse = CertificateTrustResponses.NotAsked;
        _invalidDate = false;
        _routeReceived = false;
        _userReceived = false;
        if (iTrustHandler != null)
        {
          _useLegacyTopics = false;
          _trustedThisSession = false;
        }

        // Chain errors are not ignored but untrusted certificates are allowed, so the final
        // decision rests with CertificateValidationHandler.
        if (_endPoint.UseTLS)
        {
          MqttClientTlsOptions tls = new MqttClientTlsOptions
          {
            UseTls = true,
            IgnoreCertificateChainErrors = false,
            AllowUntrustedCertificates = true,

            //Customised add on.
            CertificateValidationHandler = CertificateValidationHandler,

            SslProtocol = SslProtocols.Tls12
          };
          // Clean session means the broker keeps no subscriptions between connects, which is why
          // OnConnected subscribes every time.
          MqttClientOptions options = new MqttClientOptionsBuilder()
            .WithTcpServer(_endPoint.URL, _endPoint.Port)
            .WithClientId(ClientID)
            .WithCredentials(iUserName, iPassword)
            .WithCleanSession()
            .WithKeepAlivePeriod(new TimeSpan(0, 0, KEEP_ALIVE_SECONDS))
            .WithTlsOptions(tls)
            .Build();
          _cancellationTokenSource = new CancellationTokenSource();
          LogInResult = (await _mqttClient.ConnectAsync(options, _cancellationTokenSource.Token)).ResultCode;
        }
        else
        {
          MqttClientOptions options = new MqttClientOptionsBuilder()
            .WithTcpServer(_endPoint.URL, _endPoint.Port)
            .WithClientId(ClientID)
            .WithCredentials(iUserName, iPassword)
            .WithCleanSession()
            .WithKeepAlivePeriod(new TimeSpan(0, 0, KEEP_ALIVE_SECONDS))
            .Build();
          _cancellationTokenSource = new CancellationTokenSource();
          LogInResult = (await _mqttClient.ConnectAsync(options, _cancellationTokenSource.Token)).ResultCode;
        }
        // Sends a refused result code down the same exception path as other connect failures so
        // one catch maps it.
        if (LogInResult != MqttClientConnectResultCode.Success) throw new MqttConnectingFailedException($"Connecting with MQTT server failed ({LogInResult}).", null); // a refused connect is returned, no longer thrown
      }
      //This exception means that TCP connection is ok
      catch (MqttConnectingFailedException connEx)
      {
        // LogInResult still holds the refusal code here: BadUserNameOrPassword and NotAuthorized
        // get fixed messages, any other code keeps the exception text and becomes
        // UnspecifiedError.
        switch (LogInResult)
        {
          case MqttClientConnectResultCode.BadUserNameOrPassword:
            ErrorInfo = "Bad user name or password";
            LogInResult = MqttClientConnectResultCode.BadUserNameOrPassword;
            break;
          case MqttClientConnectResultCode.NotAuthorized:
            ErrorInfo = "User not authorised";
            LogInResult = MqttClientConnectResultCode.NotAuthorized;
            break;
          default:
            ErrorInfo = connEx.Message;
            LogInResult = MqttClientConnectResultCode.UnspecifiedError;
            break;
        }
        iLogInEventResults?.Invoke(this, new LogInSuccessEventArgs(false, ErrorInfo));
      }
      catch (MqttCommunicationTimedOutException )
      {
        ErrorInfo = $"{Resources.TIMEOUT_CONNECTING_TO_BACKEND}{Environment.NewLine}{Environment.NewLine}{Resources.VERIFY_BACKEND}";
        LogInResult = MqttClientConnectResultCode.ServerUnavailable;
        iLogInEventResults?.Invoke(this, new LogInSuccessEventArgs(false, ErrorInfo));
      }
      catch (MqttCommunicationException )
      {
        // When the last trust answer is DoNotTrust, the saved _reason explains the refusal instead
        // of the generic backend message.
        if (_lastTrustResponse == CertificateTrustResponses.DoNotTrust)
        {
          ErrorInfo = _reason;
          LogInResult = MqttClientConnectResultCode.UnspecifiedError;
        }
        else
        {
          string backEndRefused = Resources.BACK_END_REFUSED;
          ErrorInfo = $"{backEndRefused}{Environment.NewLine}{Environment.NewLine}{Resources.VERIFY_BACKEND}";
          LogInResult = MqttClientConnectResultCode.ServerUnavailable;
        }

        iLogInEventResults?.Invoke(this, new LogInSuccessEventArgs(false, ErrorInfo));
      }
      catch (Exception exception)
      {
        ErrorInfo = $"Exception logging in to {_endPoint.FriendlyName} ({_endPoint.URL}): {exception.Message}";
        LogInResult = MqttClientConnectResultCode.UnspecifiedError;
        iLogInEventResults?.Invoke(this, new LogInSuccessEventArgs(false, ErrorInfo));
      }
    }

    /// <summary>
    /// Unsubscribes first so the recorded topics are released while the connection still exists;
    /// any error is stored in ErrorInfo rather than thrown.
    /// </summary>
    public async Task LogOut()
    {
      try
      {
        await UnsubscribeAsync();

        //This pause appears to resolve problems with authentication at the server
        if (_endPoint.UseTLS)
        {
          Thread.Sleep(100);
        }

        await _mqttClient.DisconnectAsync();
        // The next LogIn creates a new token source.
        _cancellationTokenSource.Dispose();
      }
      catch (Exception exception)
      {
        ErrorInfo = $"Exception logging out of {_endPoint}: {exception.Message}";
      }
    }

    public bool ClientConnected()
    {
      return _mqttClient.IsConnected;
    }

    /// <summary>
    /// True only after a Success result; OnDisconnected may overwrite it.
    /// </summary>
    public bool LoggedIn()
    {
      return LogInResult == MqttClientConnectResultCode.Success;
    }

    public string LogInResultInformation()
    {
      return _reason ?? string.Empty;
    }

    /// <summary>
    /// Serialises the route with protobuf and publishes it at QoS 2 without retain. Returns true
    /// only when the broker reports Success, and false with ErrorInfo set on any exception.
    /// </summary>
    public async Task<bool> PublishCommissioning(NGRoute iRoute)
    {
      try
      {
        byte[] buffer = ProtobufConverter.WriteRouteToBuffer(iRoute);

        MqttApplicationMessage msg = new MqttApplicationMessageBuilder()
          .WithTopic(string.Format(UPDATE_ROUTE_PUBLISH, ClientID))
          .WithPayload(buffer)
          .WithQualityOfServiceLevel(MqttQualityOfServiceLevel.ExactlyOnce)
          .WithRetainFlag(false)
          .Build();
        
        MqttClientPublishResult result =  await _mqttClient.PublishAsync(msg);
        return (result.ReasonCode == MqttClientPublishReasonCode.Success);
      }
      catch (Exception exception)
      {
        ErrorInfo = $"Exception publishing commissioning results to {_endPoint}: {exception.Message}";
        return false;
      }
    }

    /// <summary>
    /// Same pattern as PublishCommissioning, with the attachment serialised instead of a route.
    /// </summary>
    public async Task<bool> PublishAttachment(NGAttachment iAttachment)
    {
      try
      {
        byte[] buffer = ProtobufConverter.WriteAttachmentToBuffer(iAttachment);

        MqttApplicationMessage msg = new MqttApplicationMessageBuilder()
          .WithTopic(string.Format(UPDATE_ATTACHMENT_PUBLISH, ClientID))
          .WithPayload(buffer)
          .WithQualityOfServiceLevel(MqttQualityOfServiceLevel.ExactlyOnce)
          .WithRetainFlag(false)
          .Build();

        MqttClientPublishResult result = await _mqttClient.PublishAsync(msg);
        return (result.ReasonCode == MqttClientPublishReasonCode.Success);
      }
      catch (Exception exception)
      {
        ErrorInfo = $"Exception publishing attachment to {_endPoint}: {exception.Message}";
        return false;
      }
    }

    /// <summary>
    /// The payload is one byte, the firmware type's numeric value; the reply comes back on the same
    /// topic, which is subscribed at connect.
    /// </summary>
    public async Task<bool> PublishFirmwareMetaDataRequest(NGEnums.CM_FirmWareType iFirmwareType)
    {
      try
      {
        string topic = string.Format(TOPIC_NEXTGEN_APP_REQUEST_SENSOR_FIRMWARE_META, ClientID);
        MqttApplicationMessage msg = new MqttApplicationMessageBuilder()
          .WithTopic(topic)
          .WithPayload(new [] { (byte)iFirmwareType })
          .WithQualityOfServiceLevel(MqttQualityOfServiceLevel.ExactlyOnce)
          .WithRetainFlag(false)
          .Build();

        MqttClientPublishResult result = await _mqttClient.PublishAsync(msg);
        return (result.ReasonCode == MqttClientPublishReasonCode.Success);
      }
      catch (Exception exception)
      {
        ErrorInfo = $"Exception publishing sensor firmware meta data request to {_endPoint}: {exception.Message}";
        return false;
      }
    }

    public async Task<bool> PublishFirmwareDataRequest(NGEnums.CM_FirmWareType iFirmwareType, NGGatewayFileRequest iGatewayFirmwareRequest)
    {
      try
      {
        string topic = string.Format(TOPIC_NEXTGEN_APP_REQUEST_SENSOR_FIRMWARE, ClientID);
        
        byte[] firmwareRequestBuffer = iGatewayFirmwareRequest.Serialize();
        // Type byte first, then the serialised request: a 10-byte request becomes an 11-byte
        // buffer with the type at index 0 and the request at 1 to 10.
        byte[] sendBuffer = new byte[firmwareRequestBuffer.Length + 1];
        sendBuffer[0] = (byte)iFirmwareType;
        Array.Copy(firmwareRequestBuffer, 0, sendBuffer, 1, firmwareRequestBuffer.Length );
        
        MqttApplicationMessage msg = new MqttApplicationMessageBuilder()
          .WithTopic(topic)
          .WithPayload(sendBuffer)
          .WithQualityOfServiceLevel(MqttQualityOfServiceLevel.ExactlyOnce)
          .WithRetainFlag(false)
          .Build();

        MqttClientPublishResult result = await _mqttClient.PublishAsync(msg);
        return (result.ReasonCode == MqttClientPublishReasonCode.Success);
      }
      catch (Exception exception)
      {
        ErrorInfo = $"Exception publishing sensor firmware meta data request to {_endPoint}: {exception.Message}";
        return false;
      }
    }

    //endregion

    //region Certificate handling

    /// <summary>
    /// Enforces server to have a valid certificate
    /// </summary>
    private bool CertificateValidationHandler(MqttClientCertificateValidationEventArgs iContext)
    {
      // Checks run in order: dates, then trust already granted this session, then a clean chain,
      // then a stored TrustAlways, and only then the user prompt.
      X509Certificate certificate = iContext.Certificate;
      // Both dates are read from the certificate as strings and compared with local time.
      bool expired = Convert.ToDateTime(certificate.GetExpirationDateString()) < DateTime.Now;
      bool notYetActive = Convert.ToDateTime(certificate.GetEffectiveDateString()) > DateTime.Now;
      if (certificate is X509Certificate2 cert2)
      {
        // The callback must return a bool, so the stored answer is waited for synchronously; a
        // missing or unreadable entry gives DoNotTrust.
        Task<CertificateTrustResponses> responseTask = RetrieveLastResponse(cert2.Thumbprint);
        _lastTrustResponse = responseTask.Result;
      }

      // Date failures reject without asking the user and set _invalidDate so OnDisconnected
      // reports NotAuthorized.
      if (notYetActive)
      {
        _invalidDate = true;
        _reason = string.Format(Resources.CERTIFICATE_NOT_STARTED, certificate.GetEffectiveDateString());
        return false;
      }
      if (expired)
      {
        _invalidDate = true;
        _reason = string.Format(Resources.CERTIFICATE_EXPIRED, certificate.GetExpirationDateString());
        return false;
      }
      // Accepts without asking only when the key from endpoint, port, user name and thumbprint
      // matches the one trusted earlier, so a changed certificate prompts again.
      if (_trustedThisSession && certificate is X509Certificate2 trustedCert && StorageKey(trustedCert.Thumbprint) == _trustedKey)
      {
        return true;
      }
      //Need to give user opportunity to view detail and accept
      var certificateIsGood = iContext.SslPolicyErrors == SslPolicyErrors.None & iContext.Chain.ChainPolicy.VerificationFlags.HasFlag(X509VerificationFlags.NoFlag) & iContext.Chain.ChainStatus.Length == 0;
      // No policy errors and no chain status entries means the certificate is accepted at once.
      if (certificateIsGood)
        return true;
      // A TrustAlways saved earlier for this certificate and key skips the prompt.
      if (_lastTrustResponse == CertificateTrustResponses.TrustAlways)
      {
        return true;
      }

      return ConfirmWithUser(certificate, iContext.Chain.ChainStatus);
    }

    /// <summary>
    /// Without a trust handler the stored answer read during validation decides. Any answer other
    /// than DoNotTrust counts as trusted for the session, and only TrustAlways is persisted.
    /// </summary>
    private bool ConfirmWithUser(X509Certificate iCertificate, X509ChainStatus[] iChainStatus)
    {
      string info = SummariseCertificate(iCertificate, iChainStatus);
      if (_trustHandler != null)
      {
        Task<CertificateTrustResponses> responseTask = _trustHandler(info);
        _lastTrustResponse = responseTask.Result;
      }
      switch (_lastTrustResponse)
      {
        case CertificateTrustResponses.TrustOnce:
          _reason = "User has trusted the server this time only";
          break;
        case CertificateTrustResponses.TrustAlways:
          _reason = "User is trusting the server always";
          break;
        default:
          _reason = Resources.SERVER_NOT_TRUSTED;
          break;
      }
      if (_lastTrustResponse == CertificateTrustResponses.TrustAlways)
      {
        if (iCertificate is X509Certificate2 cert2)
        {
          // Wait blocks because the validation callback is synchronous.
          SaveLastResponse(_lastTrustResponse, cert2.Thumbprint).Wait();
        }

      }
      _trustedThisSession = (_lastTrustResponse != CertificateTrustResponses.DoNotTrust);
      // The key is kept even on refusal, but a false _trustedThisSession stops the shortcut in
      // CertificateValidationHandler.
      _trustedKey = iCertificate is X509Certificate2 confirmedCert ? StorageKey(confirmedCert.Thumbprint) : null;

      return _trustedThisSession;
    }

    /// <summary>
    /// Takes the value of the first comma-separated part of issuer and subject, so CN=host, O=Org
    /// gives host. When issuer and host name match, the Issued by line is left out; chain status
    /// texts are joined with spaces.
    /// </summary>
    private string SummariseCertificate(X509Certificate iCertificate, X509ChainStatus[] iChainStatus)
    {
      string issuerCertificate = iCertificate.Issuer.Split(',').First().Split('=').Last();
      string hostName = iCertificate.Subject.Split(',').First().Split('=').Last();
      string expiry = iCertificate.GetExpirationDateString();

      var stats = string.Empty;
      foreach (var i in iChainStatus)
      {
        stats = $"{stats}{i.StatusInformation} ";
      }
      if (issuerCertificate == hostName)
      {
        return $"Host name: {hostName}{Environment.NewLine}Expires: {expiry}{Environment.NewLine}Status: {stats.Trim()}";
      }
      return $"Issued by: {issuerCertificate}{Environment.NewLine}Host name: {hostName}{Environment.NewLine}Expires: {expiry}{Environment.NewLine}Status: {stats.Trim()}";
    }

    /// <summary>
    /// Opens the current user's personal store, reads each certificate's raw data and keys while
    /// swallowing any exception per certificate, resets each certificate object and closes the
    /// store.
    /// </summary>
    private void EnumerateStore()
    {
      //Allows to view detail on all certificates in the personal store on the device - similar to a page that can be found in IE11
      X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
      // OpenExistingOnly: the store is not created when missing.
      store.Open(OpenFlags.OpenExistingOnly);
      X509Certificate2Collection storeCollection = store.Certificates;
      storeCollection.Find(X509FindType.FindByTimeValid, DateTime.Now, false);
      X509Certificate2Enumerator enumerator = storeCollection.GetEnumerator();
      while (enumerator.MoveNext())
      {
        X509Certificate2 certificate = enumerator.Current;
        try
        {
          _ = certificate.RawData;
          _ = certificate.PrivateKey;
          _ = certificate.PublicKey;
          certificate.Reset();
        }
        catch (Exception)
        {
          // ignored
        }
      }
      store.Close();
    }

    //endregion

    // MQTT Handlers
    private async Task OnConnected(MqttClientConnectedEventArgs e)
    {
      // Runs after a successful connect: records the result, subscribes to the current topic set
      // and, only if every subscription was granted, publishes the user and route requests.
      LogInResult = e.ConnectResult.ResultCode;
      _reason = e.ConnectResult.ReasonString;
      if (await SubscribeAsync(CurrentTopics()))
      {
        //Part 2 of log in - ask for user and route
        await PublishRequestMessages();
      }

      // Not awaited: after 10 seconds, if either the user or the route is still missing, the
      // legacy topics are subscribed too. A route that arrived with no user also triggers it.
      Task.Run( async () =>
      {
        await Task.Delay(TimeSpan.FromMilliseconds(10000));
        if (!_userReceived | !_routeReceived)
        {
          await SubscribeAsync(_legacyObserverTopics);
        }
      });
      //We are there !
      _logInEventResults?.Invoke(this, new LogInSuccessEventArgs(true, ""));
    }

    /// <summary>
    /// Legacy set is chosen when the last route reply came on the legacy topic.
    /// </summary>
    private List<string> CurrentTopics()
    {
      if (_useLegacyTopics)
      {
        return _legacyObserverTopics;
      }

      return _observerTopics;
    }

    /// <summary>
    /// Picks one explanation in order: bad certificate dates, a declined certificate over TLS, the
    /// broker's connect result, then the exception message; then drops the recorded subscriptions.
    /// </summary>
    private async Task OnDisconnected(MqttClientDisconnectedEventArgs e)
    {
      if (_invalidDate)
      {
        LogInResult = MqttClientConnectResultCode.NotAuthorized;
      }
      else if (_endPoint.UseTLS && _lastTrustResponse == CertificateTrustResponses.DoNotTrust)
      {
        LogInResult = MqttClientConnectResultCode.UnspecifiedError;
        _reason = Resources.SERVER_NOT_TRUSTED;
      }
      else if (e.ConnectResult != null)
      {
        LogInResult = e.ConnectResult.ResultCode;
        _reason = e.ConnectResult.ReasonString;
      }
      else if (e.Exception != null)
      {
        _reason = e.Exception.Message;
      }

      await UnsubscribeAsync();
    }

    /// <summary>
    /// Sends all topics in one request at QoS 1. Succeeds only when the broker returns one item per
    /// topic and every item is GrantedQoS1; four topics with one granted at QoS 0 return false and
    /// record none.
    /// </summary>
    private async Task<bool> SubscribeAsync(List<string> iTopics)
    {
      MqttClientSubscribeOptions options = new MqttClientSubscribeOptions();
      foreach (var aTopic in iTopics)
      {
        string topic = string.Format(aTopic, ClientID);
        options.TopicFilters.Add(new MqttTopicFilter
        {
          Topic = topic,
          QualityOfServiceLevel = MqttQualityOfServiceLevel.AtLeastOnce
        });
      }

      MqttClientSubscribeResult subsribeResult = await _mqttClient.SubscribeAsync(options, CancellationToken.None);
      bool result = subsribeResult.Items.Count == iTopics.Count;
      foreach (MqttClientSubscribeResultItem resultItem in subsribeResult.Items)
      {
        if (resultItem.ResultCode != MqttClientSubscribeResultCode.GrantedQoS1)
        {
          result = false;
        }
      }

      if (result)
      {
        // Stored unformatted; UnsubscribeAsync formats them again.
        _subscribedTopics.AddRange(iTopics);
      }
      return result;
    }

    /// <summary>
    /// One unsubscribe per recorded topic, then the record is cleared; an exception midway
    /// propagates before the clear.
    /// </summary>
    private async Task UnsubscribeAsync()
    {
      foreach (string aTopic in _subscribedTopics)
      {
        string topic = string.Format(aTopic, ClientID);
        await _mqttClient.UnsubscribeAsync(topic);
      }

      _subscribedTopics.Clear();
    }

    /// <summary>
    /// Both requests carry no payload, so the topic alone tells the backend what is asked; replies
    /// come on the response topics subscribed just before.
    /// </summary>
    private async Task PublishRequestMessages()
    {
      MqttApplicationMessage msg = new MqttApplicationMessageBuilder()
        .WithTopic(string.Format(LOG_IN_REQUEST, ClientID))
        .WithQualityOfServiceLevel(MqttQualityOfServiceLevel.ExactlyOnce)
        .WithRetainFlag(false)
        .Build();

      await _mqttClient.PublishAsync(msg);

      msg = new MqttApplicationMessageBuilder()
        .WithTopic(string.Format(ROUTE_REQUEST, ClientID))
        .WithQualityOfServiceLevel(MqttQualityOfServiceLevel.ExactlyOnce)
        .WithRetainFlag(false)
        .Build();

      await _mqttClient.PublishAsync(msg);
    }

    /// <summary>
    /// Each message is tested against every group in turn: login reply, route reply, then the
    /// firmware prefix; new and legacy topics are handled alike.
    /// </summary>
    private void OnMessageReceived(MqttApplicationMessageReceivedEventArgs e)
    {
      //Clear any error info - we only want to report if this message is invalid.
      ErrorInfo = string.Empty;
      //Remember the received information
      string topic = string.Format(LOG_IN_RESPONSE, ClientID);
      string legacyTopic = string.Format(LEGACY_LOG_IN_RESPONSE_REQUEST, ClientID);
      if (e.ApplicationMessage.Topic == topic | e.ApplicationMessage.Topic == legacyTopic)
      {
        try
        {
          User = ProtobufConverter.ReadUserFromBuffer(e.ApplicationMessage.Payload.ToArray());
          _userReceived = true;
          OnRaiseUserEvent(new UserEventArgs(User, ""));
        }
        catch (Exception exception)
        {
          ErrorInfo = Resources.INCOMPATIBLE_BACKEND;
          OnRaiseUserEvent(new UserEventArgs(null, exception.Message));
        }

      }
      topic = string.Format(ROUTE_RESPONSE, ClientID);
      legacyTopic = string.Format(LEGACY_LOG_IN_ROUTE_REQUEST, ClientID);
      
      if (e.ApplicationMessage.Topic == topic | e.ApplicationMessage.Topic == legacyTopic)
      {
        try
        {
          // An empty route payload yields an empty route for the current user, bound to this
          // endpoint's broker URL and port.
          if (!e.ApplicationMessage.Payload.IsEmpty)
          {
            // User must already be set for its ID to be used; otherwise Guid.Empty is passed.
            Route = ProtobufConverter.ReadRouteFromBuffer(e.ApplicationMessage.Payload.ToArray(), _endPoint.URL, _endPoint.Port, User != null ? User.UserID : Guid.Empty);
          }
          else
          {
            Route = new NGRoute(User != null ? User.UserID : Guid.Empty)
            {
              BrokerURL = _endPoint.URL,
              BrokerPort = _endPoint.Port
            };
          }
          _routeReceived = true;
          // Remembers which layout the backend answered on, for the next connect.
          _useLegacyTopics = (e.ApplicationMessage.Topic == legacyTopic);
          OnRaiseRouteEvent(new RouteEventArgs(Route, ""));
        }
        catch (Exception exception)
        {
          ErrorInfo = Resources.INCOMPATIBLE_BACKEND;
          OnRaiseRouteEvent(new RouteEventArgs(null, exception.Message));
        }
      }

      string target = string.Format(SUBTOPIC_NEXTGEN_APP_FW, ClientID);

      if ( e.ApplicationMessage.Topic.Contains(target))
      {
        // First payload byte is the firmware type and the rest is the body: a 5-byte payload gives
        // the type from byte 0 and a 4-byte body. These steps run outside the try blocks.
        NGEnums.CM_FirmWareType firmwareType = (NGEnums.CM_FirmWareType)e.ApplicationMessage.Payload.FirstSpan[0];
        byte[] payload = new byte[e.ApplicationMessage.Payload.Length - 1];
        Array.Copy(e.ApplicationMessage.Payload.ToArray(), 1, payload, 0, payload.Length);

        // Tested after the FW prefix: the formatted FWMETA topic contains META, while FWREQ does
        // not.
        if (e.ApplicationMessage.Topic.Contains(SUBTOPIC_NEXTGEN_APP_FW_META))
        {
          try
          {
            NGGatewayFileMetaData fileMetaData = NGGatewayFileMetaData.Deserialize(payload);
            FileMetaData frameData = fileMetaData.WriteToFrame();
            OnRaiseFirmwareMetaDataEvent(new FirmwareMetaDataEventArgs(frameData, firmwareType, ""));
          }
          catch (Exception exception)
          {
            ErrorInfo = Resources.INCOMPATIBLE_BACKEND;
            OnRaiseFirmwareMetaDataEvent(new FirmwareMetaDataEventArgs(null, firmwareType, exception.Message));
          }
        }
        else
        {
          try
          {
            NGGatewayFileData gatewayFileData = NGGatewayFileData.Deserialize(payload);
            FileData frameData = gatewayFileData.WriteToFrame();

            OnRaiseFirmwareDataEvent(new FirmwareDataEventArgs(frameData, firmwareType, ""));
          }
          catch (Exception exception)
          {
            ErrorInfo = Resources.INCOMPATIBLE_BACKEND;
            OnRaiseFirmwareDataEvent(new FirmwareDataEventArgs(null, firmwareType, exception.Message));
          }
        }

      }

    }

    /// <summary>
    /// URL host, port 8883, user user1 and thumbprint AB12 give TrustKeyhost/8883/user1/AB12, so
    /// trust is kept per endpoint, user and certificate.
    /// </summary>
    private string StorageKey(string iThumbprint)
    {
      return $"TrustKey{_endPoint.URL}/{_endPoint.Port}/{_userName}/{iThumbprint}";
    }

    /// <summary>
    /// On a physical device reads secure storage under StorageKey; otherwise reads application
    /// properties keyed by the bare thumbprint. The stored text is parsed as a byte and cast to a
    /// response; missing or non-numeric text gives DoNotTrust.
    /// </summary>
    private async Task<CertificateTrustResponses> RetrieveLastResponse(string iThumbprint)
    {
      string result;
      if (Xamarin.Essentials.DeviceInfo.DeviceType == DeviceType.Physical)
      {
        result = await SecureStorage.GetAsync(StorageKey(iThumbprint));
      }
      else if (Application.Current.Properties.ContainsKey(iThumbprint) && Application.Current.Properties[iThumbprint] is string)
      {
        result = (string) Application.Current.Properties[iThumbprint];
      }
      else
      {
        return CertificateTrustResponses.DoNotTrust;
      }

      if (byte.TryParse(result, out byte responseByte))
      {
        return (CertificateTrustResponses) responseByte;
      }
      return CertificateTrustResponses.DoNotTrust;
    }

    /// <summary>
    /// Writes the response as the text of its byte value, into the same store and under the same
    /// key that RetrieveLastResponse reads for each device type.
    /// </summary>
    private async Task SaveLastResponse(CertificateTrustResponses iResponse, string iThumbprint)
    {
      byte storedResponse = (byte) iResponse;
      if (Xamarin.Essentials.DeviceInfo.DeviceType == DeviceType.Physical)
      {
        await SecureStorage.SetAsync(StorageKey(iThumbprint), storedResponse.ToString());
      }
      else
      {
        Application.Current.Properties[iThumbprint] = storedResponse.ToString();
      }
    }

  }
}
