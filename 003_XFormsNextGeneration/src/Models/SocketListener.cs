namespace XFormsNextGeneration.Models
{
  using System;
  using System.Linq;
  using System.Net;
  using System.Net.Sockets;
  using System.Threading;
  using Xamarin.Forms;

  /// <summary>
  /// Singleton TCP listener on loopback. It serves its client through one shared _state, so at most
  /// one connection is tracked at a time.
  /// </summary>
  internal class SocketListener
  {
    const string MSG_SOCKET_EXCEPTION = "SocketException caught in SocketListener.StartListening: {0}";
    const string MSG_EXCEPTION_START_LISTENING = "Exception caught in SocketListener.StartListening: {0}";
    const string MSG_EXCEPTION_ERROR_CALLBACK = "Exception caught in TCP socket Receive method: {0}";
    const string MSG_RECEIVE_CALLBACK = "SocketListener.ReceiveCallback{0}: {1}";
    const string MSG_WORKSOCKET_NULL = "state.workSocket is null";
    const string MSG_SYNC_STATE_NULL = "ar.AsyncState is null";
    const string MSG_BYTES_RECEIVED = "{0} bytes received from MQTT client";
    const string MSG_EXCEPTION_RECEIVE_CALLBACK = "SocketException caught in SocketListener.ReceiveCallback: {0}";
    const string MSG_SEND_DATA_ERROR = "SocketListener.SendData: {0}";
    const string MSG_FIRMWARE_BYTES_SENT = "{0} bytes sent to MQTT client";

    private static readonly object _socketListenerSync = new object();
    private Socket _socketListener;
    private int _listenerPort;
    private bool _listening;
    private StateObject _state = null;

    private static SocketListener instance;

    public class StateObject
    {
      public Socket WorkSocket;
      public EndPoint LastRemoteEndPoint;
      /// <summary>
      /// Each receive delivers at most 1024 bytes. Longer messages reach DataReceivedEvent in
      /// several pieces, and no framing is applied here.
      /// </summary>
      public const int BufferSize = 1024;
      public int BytesReceived;
      public byte[] ReceivedData;
      public byte[] Buffer = new byte[BufferSize];
      public EventHandler<ListenerSuccessEventArgs> DataSentEvent;

      public Thread StateThread
      {
        get => Thread.CurrentThread;
      }
    }

    public class PacketEventArgs : EventArgs
    {
      public PacketEventArgs(byte[] p)
      {
        Packet = p;
      }

      public byte[] Packet { get; set; }
      public string RemoteAddress { get; }
    }

    public event EventHandler<PacketEventArgs> DataReceivedEvent;
    protected virtual void OnRaiseUserEvent(PacketEventArgs e)
    {
      DataReceivedEvent?.Invoke(this, e);
    }

    public class ListenerSuccessEventArgs : EventArgs
    {
      public ListenerSuccessEventArgs(bool iSuccess)
      {
        Success = iSuccess;
      }

      public bool Success { get; }
    }

    public class LoggingEventArgs : EventArgs
    {
      public LoggingEventArgs(string iInfo)
      {
        LogInfo = iInfo;
      }

      public string LogInfo { get; set;}
    }

    public event EventHandler<LoggingEventArgs> LogEvent;
    protected virtual void OnRaiseLogEvent(LoggingEventArgs e)
    {
      LogEvent?.Invoke(this, e);
    }


    /// <summary>
    /// Returns number of handlers subscribers to  the data received event
    /// </summary>
    /// <returns>Number of handlers or 0 if none</returns>
    public int DataEventCount()
    {
      if (DataReceivedEvent == null)
      {
        return 0;
      }

      return DataReceivedEvent.GetInvocationList().Count();
    }


    /// <summary> 
    /// Singleton constructor 
    /// </summary> 
    private SocketListener() 
    {
    } 

    /// <summary> 
    /// Static (singleton) property for a single instance of this class 
    /// </summary> 
    /// <returns>Singleton instance of this SocketListener</returns> 
    public static SocketListener Instance 
    { 
      get 
      { 
        // Creation is double-checked under syncRoot. syncRoot is static, so it is initialised
        // before any Instance access.
        if (instance == null) 
        { 
          lock (syncRoot) 
          { 
            if (instance == null) 
            {
              instance = new SocketListener(); 
            }
          } 
        } 

        return instance; 
      } 
    }

    /// <summary>
    /// Releases resources and removes the singleton instance
    /// </summary>
    public void Release()
    {
      CloseListener();
      // The next Instance call creates a fresh listener. Handlers subscribed on the released
      // instance are not carried over.
      instance = null;
    }

    /// <summary>
    /// Checks of the listener instance has been closed
    /// </summary>
    /// <returns>True if listener closed.</returns>
    public bool IsListenerClosed()
    {
      return _socketListener == null;
    }

    /// <summary>
    /// Checks of the listener instance is currently accepting connections
    /// </summary>
    /// <returns>True if listener is running</returns>
    public bool IsListening()
    {
      return ((_socketListener != null) && _listening);
    }

    /// <summary>
    /// Closes any existing socket connection and preserves the listener
    /// </summary>
    public void CloseCurrentConnection()
    {
      CloseSocket();
    }

    /// <summary>
    /// Initiates a listener channel on the IMST loopback IP address
    /// </summary>
    /// <param name="iPort">Port of the listener</param>
    /// <returns>true if success</returns>
    public bool StartListener(int iPort)
    {
      try
      {
        lock (_socketListenerSync)
        {
          _socketListener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

          IPEndPoint myEndpoint = new IPEndPoint(IPAddress.Loopback, iPort);

          DebugOutput($"Local IP address for listener socket: {myEndpoint}");

          _socketListener.Bind(myEndpoint);
          // A backlog of 1 queues at most one pending connection.
          _socketListener.Listen(1);
          _listening = true;
          _listenerPort = iPort;
          // Each completed accept starts the next BeginAccept in ProcessConnection, which keeps
          // the accept chain going.
          _socketListener.BeginAccept(new AsyncCallback(ProcessConnection), _socketListener);
          return _listening;          
        }
      }
      catch (SocketException e)
      {
        // Process exception.
        DebugOutput(string.Format(MSG_SOCKET_EXCEPTION, e.ToString()));
        return false;
      }
      catch (Exception e)
      {
        // Process exception.
        DebugOutput(string.Format(MSG_EXCEPTION_START_LISTENING, e.ToString()));
        return false;
      }
    }

    /// <summary>
    /// Sends data back to the connector app
    /// </summary>
    /// <param name="iData">The data to be sent</param>
    /// <param name="iDataSentEvent">The success listener event</param>
    /// <returns></returns>
    public bool SendData(Byte[] iData, EventHandler<ListenerSuccessEventArgs> iDataSentEvent)
    {
      try
      {
        // With no connected client this returns false, and the sent-event is never raised.
        if (_state == null)
        {
          return false;
        }

        Socket s = _state.WorkSocket;
        if (s == null)
        {
          DebugOutput(string.Format(MSG_SEND_DATA_ERROR, MSG_WORKSOCKET_NULL));
          return false;
        }

        // Only one sent-handler is kept. A second SendData before the first completes replaces it
        // for both sends.
        _state.DataSentEvent = iDataSentEvent;

        // True only means the send was started. The outcome arrives later through iDataSentEvent.
        s.BeginSend(iData, 0, iData.Length, SocketFlags.None, callback: SendDataCallback, state: _state);
        return true;
      }
      catch (SocketException e)
      {
        // Process exception.
        DebugOutput(string.Format(MSG_SEND_DATA_ERROR, e.ToString()));
        RecoverFromSocketError(_state);
        return false;
      }
      catch (Exception e)
      {
        DebugOutput(string.Format(MSG_SEND_DATA_ERROR, e.ToString()));
        return false;
      }
    }


    /// <summary>
    /// Removes the event delegate invocation list to prevent any further callbacks
    /// </summary>
    public void ClearAllHandlers()
    {
      LogEvent = null;

      DataReceivedEvent = null;
    }

    /// <summary>
    /// Checks if listener has been initialized
    /// </summary>
    /// <returns>True if instance has been initialized</returns>
    internal static bool HasInstance()
    {
      return instance != null;
    }

    /// <summary>
    /// Asynchronous callback to receive package and process
    /// </summary>
    /// <param name="result">Async result</param>
    private void ProcessConnection(IAsyncResult result)
    {
      try
      {
        // This callback also fires when the listener closes. These checks turn that case into a
        // silent return.
        if (!_listening)
        {
          return;
        }

        Socket clientChannel;

        lock (_socketListenerSync)
        { 
          // The thread has still has exclusive use of the object via the lock
          // but the object has just been released so can be set to null
          if (_socketListener == null)
          {
            return;
          }
          // EndAccept on a closed socket throws ObjectDisposedException, which the outer catch
          // logs.
          clientChannel = _socketListener.EndAccept(result);
          Receive(clientChannel);
          _socketListener.BeginAccept(new AsyncCallback(ProcessConnection), _socketListener);
        }
      }
      catch (Exception e)
      {
        // Process exception.
        DebugOutput(string.Format(MSG_SOCKET_EXCEPTION, e.Message));
      }
    }

    /// <summary>
    /// Wait for incoming data from the service
    /// </summary>
    /// <param name="client">Current connection</param>
    private void Receive(Socket client)
    {
      try
      {
        // Only one connection is tracked: an earlier one still held is closed, so the new client
        // gets a state of its own.
        if (_state != null && _state.WorkSocket != client)
        {
          CloseSocket();
        }

        // Create the state object and assign work socket  
        if (_state == null)
        {
          // A new state is created only after CloseSocket has cleared the previous one.
          _state = new StateObject();
          _state.WorkSocket = client;
        }

        try
        {
          lock (_state)
          {
            client.BeginReceive(_state.Buffer, 0, StateObject.BufferSize, SocketFlags.None, new AsyncCallback(ReceiveCallback), state: _state);
          }
        }
        catch (SocketException e)
        {
          DebugOutput(string.Format(MSG_EXCEPTION_ERROR_CALLBACK, e.Message));
          RecoverFromSocketError(_state);
        }
      }
      catch (Exception e)
      {
        DebugOutput(string.Format(MSG_EXCEPTION_ERROR_CALLBACK, e.Message));
      }
    }

    /// <summary>
    /// Completes data receipt from a Socket
    /// </summary>
    /// <param name="ar">Asynchronous result</param>
    private void ReceiveCallback(IAsyncResult ar)
    {
      try
      {
        StateObject state = (StateObject)ar.AsyncState;

        if (state == null)
        {
          DebugOutput(string.Format(MSG_RECEIVE_CALLBACK, "A", MSG_SYNC_STATE_NULL));
          return;
        }

        lock (state)
        {
          Socket handler = state.WorkSocket;

          if (handler == null)
          {
            DebugOutput(string.Format(MSG_RECEIVE_CALLBACK, "B", MSG_WORKSOCKET_NULL));
            return;
          }

          // A socket closed meanwhile gives nothing, so the bytes of its last receive are not
          // handed on again.
          state.BytesReceived = 0;
          if (handler.Connected)
          {
            try
            {
              state.LastRemoteEndPoint = handler.RemoteEndPoint;
              // Zero bytes means the peer closed its side; the connection is then closed.
              state.BytesReceived = handler.EndReceive(ar);
              DebugOutput(string.Format(MSG_BYTES_RECEIVED, state.BytesReceived));
            }
            catch (SocketException e)
            {
              DebugOutput(string.Format(MSG_EXCEPTION_RECEIVE_CALLBACK, e.Message));
              RecoverFromSocketError(state);
            }
          }

          if (state.BytesReceived > 0)
          {
            // Handle incommming data stream packet
            byte[] b = new byte[state.BytesReceived];
            Array.Copy(state.Buffer, 0, b, 0, state.BytesReceived);
            // Handlers run on the socket callback thread while the state lock is held. A slow
            // handler delays the next receive and any send completion.
            OnRaiseUserEvent(new PacketEventArgs(b));

            DebugOutput($"Socket listener: {state.BytesReceived} bytes received from input stream");

            try
            {
              if (handler.Connected)
              {
                handler.BeginReceive(state.Buffer, 0, StateObject.BufferSize, SocketFlags.None, new AsyncCallback(ReceiveCallback), state: state);
              }
              else
              {
                var msg = "Socket not connected - attempting reconnection";
                DebugOutput(msg);
                // The exception is thrown locally so the catch below closes the connection through
                // the same recovery path.
                throw new SocketException();
              }
            }
            catch (SocketException e)
            {
              DebugOutput(string.Format(MSG_RECEIVE_CALLBACK, "C", e.ToString()));
              RecoverFromSocketError(state);
            }
          }
          else
          {
            DebugOutput(string.Format(MSG_BYTES_RECEIVED, 0));
            RecoverFromSocketError(state);
          }
        }
      }
      catch (Exception e)
      {
        DebugOutput(string.Format(MSG_RECEIVE_CALLBACK, "D", e.ToString()));
      }
    }

    /// <summary>
    /// Send the data asynchronously through the channel
    /// </summary>
    /// <param name="ar">Async result class</param>
    private void SendDataCallback(IAsyncResult ar)
    {
      try
      {
        StateObject state = (StateObject)ar.AsyncState;

        if (state == null)
        {
          DebugOutput(string.Format(MSG_SEND_DATA_ERROR, MSG_SYNC_STATE_NULL));
          return;
        }

        lock (state)
        {
          Socket s = state.WorkSocket;

          if (s == null)
          {
            DebugOutput(string.Format(MSG_SEND_DATA_ERROR, MSG_WORKSOCKET_NULL));
            return;
          }

          // Up to two attempts are made, and each failure closes the connection through
          // RecoverFromSocketError. If both fail, the sent-event reports false after the lock is
          // released.
          for (int i = 0; i < 2; i++)
          {
            try
            {
              if (!s.Connected)
              { 
                DebugOutput("Reconnecting socket to remote end point");
                s.Connect(state.LastRemoteEndPoint);
              }

              int dataBytesSent = s.EndSend(ar);

              DebugOutput(string.Format(MSG_FIRMWARE_BYTES_SENT, dataBytesSent));
              state.DataSentEvent?.Invoke(this, new ListenerSuccessEventArgs(true));

              return;
            }
            catch (Exception e)
            {
              DebugOutput(string.Format(MSG_SEND_DATA_ERROR, e.ToString()));
              RecoverFromSocketError(state);
            }
          }
        }

        // Notify callback that send data to client failed
        state.DataSentEvent?.Invoke(this, new ListenerSuccessEventArgs(false));
      }
      catch (Exception e)
      {
        DebugOutput(string.Format(MSG_SEND_DATA_ERROR, e.ToString()));
      }
    }

    /// <summary>
    /// Debugging console method
    /// </summary>
    /// <param name="iMsg">Debug line</param>
    private void DebugOutput(string iMsg)
    {
      OnRaiseLogEvent(new LoggingEventArgs(iMsg));
    }

    private void RecoverFromSocketError(StateObject state)
    {
      // Only the connection the state belongs to is closed, not one accepted after it.
      if (state == null || state != _state)
      {
        return;
      }

      // Only the client connection is closed here. The listener keeps accepting new connections.
      lock (state)
      {
        // Release socket
        CloseSocket();
      }
    }

    private void CloseSocket()
    {
      if (_state != null)
      {
        lock (_state)
        {
          try
          {
            // _state is checked again inside the lock because another thread may have cleared the
            // field meanwhile.
            if (_state != null && _state.WorkSocket != null && _state.WorkSocket.Connected)
            {

              // On Android only, linger is enabled with one second, so Close waits up to that long
              // for queued data.
              if (Device.RuntimePlatform == "Android")
              {
                // Shuts down the socket but does not send any remaining unsent bytes until socket closed
                _state.WorkSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Linger, new LingerOption(true, 1));
              }

              _state.WorkSocket.Close();
            }
          }
          catch (Exception e)
          {
            DebugOutput($"CloseListener error shutting down the socket: {e.ToString()}");
          }
        }
      }

      // _state is cleared even if closing failed, so the next accepted connection gets a fresh
      // state.
      _state = null;
    }

    /// <summary>
    /// Cleanly closes the listener and any sockets currently listening
    /// </summary>
    private void CloseListener()
    {
      if (_socketListener != null)
      {
        // A listening socket reports Connected as false, so Close alone stops it and ends the
        // accept chain.
        if (_socketListener.Connected)
        {
          _socketListener.Shutdown(SocketShutdown.Both);
        }

        _socketListener.Close();
      }

      _socketListener = null;
      _listenerPort = 0;
      // Clearing _listening makes any pending ProcessConnection return without accepting.
      _listening = false;
    }

    private static object syncRoot = new Object(); 
  }
}
