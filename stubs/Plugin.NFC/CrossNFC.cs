// A stand-in for Plugin.NFC (CrossNFC, INFC, ITagInfo, NFCNdefRecord), written for this project.
// The reader is in-process: a platform stand-in (or a test) presents a tag with PresentTag, and the
// listeners get the events a phone's reader would raise.
using System;
using System.Linq;

namespace Plugin.NFC
{
    public delegate void NdefMessageReceivedEventHandler(ITagInfo tagInfo);
    public delegate void NdefMessagePublishedEventHandler(ITagInfo tagInfo);
    public delegate void TagDiscoveredEventHandler(ITagInfo tagInfo, bool format);
    public delegate void OnNfcStatusChangedEventHandler(bool isEnabled);
    public delegate void TagListeningStatusChangedEventHandler(bool isListening);

    public class NFCNdefRecord
    {
        /// <summary>The record's text.</summary>
        public string Message { get; set; }
    }

    public interface ITagInfo
    {
        string SerialNumber { get; }
        bool IsEmpty { get; }
        NFCNdefRecord[] Records { get; }
    }

    public class TagInfo : ITagInfo
    {
        public TagInfo(byte[] identifier, params NFCNdefRecord[] records)
        {
            SerialNumber = string.Join(":", (identifier ?? new byte[0]).Select(b => b.ToString("X2")));
            Records = records ?? new NFCNdefRecord[0];
        }

        public string SerialNumber { get; }
        public bool IsEmpty => Records.Length == 0;
        public NFCNdefRecord[] Records { get; }
    }

    public interface INFC
    {
        bool IsAvailable { get; }
        bool IsEnabled { get; }
        bool IsWritingTagSupported { get; }
        void StartListening();
        void StopListening();
        event NdefMessageReceivedEventHandler OnMessageReceived;
        event NdefMessagePublishedEventHandler OnMessagePublished;
        event TagDiscoveredEventHandler OnTagDiscovered;
        event EventHandler OnTagConnected;
        event EventHandler OnTagDisconnected;
        event EventHandler OniOSReadingSessionCancelled;
        event OnNfcStatusChangedEventHandler OnNfcStatusChanged;
        event TagListeningStatusChangedEventHandler OnTagListeningStatusChanged;
    }

    public class NFCImplementation : INFC
    {
        private bool _listening;
        private bool _enabled = true;

        public bool IsAvailable => true;
        public bool IsEnabled => _enabled;
        public bool IsWritingTagSupported => false;

        public event NdefMessageReceivedEventHandler OnMessageReceived;
        public event NdefMessagePublishedEventHandler OnMessagePublished;
        public event TagDiscoveredEventHandler OnTagDiscovered;
        public event EventHandler OnTagConnected;
        public event EventHandler OnTagDisconnected;
        public event EventHandler OniOSReadingSessionCancelled;
        public event OnNfcStatusChangedEventHandler OnNfcStatusChanged;
        public event TagListeningStatusChangedEventHandler OnTagListeningStatusChanged;

        public void StartListening()
        {
            _listening = true;
            OnTagListeningStatusChanged?.Invoke(true);
        }

        public void StopListening()
        {
            _listening = false;
            OnTagListeningStatusChanged?.Invoke(false);
        }

        /// <summary>Switches the reader on or off, as the phone's settings would.</summary>
        public void SetEnabled(bool enabled)
        {
            _enabled = enabled;
            OnNfcStatusChanged?.Invoke(enabled);
        }

        /// <summary>
        /// A tag comes into the field: while listening and enabled, it connects, its message is
        /// read and it leaves again. Returns false when no one was listening.
        /// </summary>
        public bool PresentTag(ITagInfo tag)
        {
            if (!_listening || !_enabled)
                return false;
            OnTagConnected?.Invoke(this, EventArgs.Empty);
            OnMessageReceived?.Invoke(tag);
            OnTagDisconnected?.Invoke(this, EventArgs.Empty);
            return true;
        }

        /// <summary>Presents a tag holding one text record.</summary>
        public bool PresentTag(byte[] identifier, string text)
        {
            return PresentTag(new TagInfo(identifier, new NFCNdefRecord { Message = text }));
        }
    }

    public static class CrossNFC
    {
        private static readonly Lazy<INFC> _current = new Lazy<INFC>(() => new NFCImplementation());

        public static bool IsSupported => true;

        public static INFC Current => _current.Value;
    }
}
