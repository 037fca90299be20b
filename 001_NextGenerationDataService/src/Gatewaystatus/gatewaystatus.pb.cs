/*
 * Holds one gateway status record and converts it to and from the protocol buffers binary format.
 * WriteTo writes each non-default field as a one-byte tag followed by its value, and CalculateSize
 * must predict exactly those bytes. MergeFrom(CodedInputStream) reads tags back until the input
 * ends and puts tags it does not recognise into _unknownFields, so they survive a later WriteTo.
 * Three fields hold nested messages that are created on demand and merged rather than replaced.
 * Clone, Equals and GetHashCode treat every field, including unknown ones, as part of the value.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Gatewaystatus {

  /// <summary>
  /// Main Gateway status message
  /// </summary>
  public sealed class GatewayStatus : pb::IMessage<GatewayStatus> {
    /// <summary>
    /// Shared parser. Its factory supplies a fresh, empty GatewayStatus for each parse, which is
    /// then filled from the input.
    /// </summary>
    private static readonly pb::MessageParser<GatewayStatus> _parser = new pb::MessageParser<GatewayStatus>(() => new GatewayStatus());
    /// <summary>
    /// Holds fields read from the wire whose tag matches no case in MergeFrom. It stays null until
    /// the first such field arrives, which is why each use checks for null or goes through the
    /// static UnknownFieldSet helpers.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GatewayStatus> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Returns the first message type in the file descriptor held by GatewaystatusReflection; the
      // index must stay in step with that descriptor's message order.
      get { return global::Gatewaystatus.GatewaystatusReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GatewayStatus() {
    }

    /// <summary>
    /// Makes a deep copy. Scalars and the immutable string are assigned directly, while the three
    /// nested messages and the unknown-field set are cloned, so changing the copy's MeshStatus
    /// leaves the source untouched.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GatewayStatus(GatewayStatus other) : this() {
      gWVIRTUALID_ = other.gWVIRTUALID_;
      gWHWUID_ = other.gWHWUID_;
      gWDEVICETYPE_ = other.gWDEVICETYPE_;
      gWHARDWAREVERSION_ = other.gWHARDWAREVERSION_;
      gWFIRMWAREVERSIONMAJOR_ = other.gWFIRMWAREVERSIONMAJOR_;
      gWFIRMWAREVERSIONMINOR_ = other.gWFIRMWAREVERSIONMINOR_;
      gWCURRENTTIMESTAMP_ = other.gWCURRENTTIMESTAMP_;
      gWCONFIGURATIONCRC32_ = other.gWCONFIGURATIONCRC32_;
      gWCONFIGURATION2CRC32_ = other.gWCONFIGURATION2CRC32_;
      gWSTATUS_ = other.gWSTATUS_;
      gWINTERNALTEMPERATURE_ = other.gWINTERNALTEMPERATURE_;
      meshStatus_ = other.meshStatus_ != null ? other.meshStatus_.Clone() : null;
      networkStatus_ = other.networkStatus_ != null ? other.networkStatus_.Clone() : null;
      backendStatus_ = other.backendStatus_ != null ? other.backendStatus_.Clone() : null;
      gWFIRMWAREVERSIONSTRING_ = other.gWFIRMWAREVERSIONSTRING_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GatewayStatus Clone() {
      return new GatewayStatus(this);
    }

    /// <summary>Field number for the "GW_VIRTUAL_ID" field.</summary>
    public const int GWVIRTUALIDFieldNumber = 1;
    /// <summary>
    /// Sent as fixed32 (tag 13 = 1 &lt;&lt; 3 | 5), so it always costs four value bytes whatever
    /// its magnitude.
    /// </summary>
    private uint gWVIRTUALID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint GWVIRTUALID {
      get { return gWVIRTUALID_; }
      set {
        gWVIRTUALID_ = value;
      }
    }

    /// <summary>Field number for the "GW_HW_UID" field.</summary>
    public const int GWHWUIDFieldNumber = 2;
    /// <summary>
    /// Sent as a varint (tag 16 = 2 &lt;&lt; 3 | 0), so small values take one byte and values with
    /// the top bit set take ten.
    /// </summary>
    private ulong gWHWUID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ulong GWHWUID {
      get { return gWHWUID_; }
      set {
        gWHWUID_ = value;
      }
    }

    /// <summary>Field number for the "GW_DEVICE_TYPE" field.</summary>
    public const int GWDEVICETYPEFieldNumber = 3;
    private uint gWDEVICETYPE_;
    /// <summary>
    /// Sent as a varint (tag 24 = 3 &lt;&lt; 3 | 0). Fields 4, 5, 6 and 10 use the same wire type,
    /// with tags 32, 40, 48 and 80.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint GWDEVICETYPE {
      get { return gWDEVICETYPE_; }
      set {
        gWDEVICETYPE_ = value;
      }
    }

    /// <summary>Field number for the "GW_HARDWARE_VERSION" field.</summary>
    public const int GWHARDWAREVERSIONFieldNumber = 4;
    private uint gWHARDWAREVERSION_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint GWHARDWAREVERSION {
      get { return gWHARDWAREVERSION_; }
      set {
        gWHARDWAREVERSION_ = value;
      }
    }

    /// <summary>Field number for the "GW_FIRMWARE_VERSION_MAJOR" field.</summary>
    public const int GWFIRMWAREVERSIONMAJORFieldNumber = 5;
    private uint gWFIRMWAREVERSIONMAJOR_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint GWFIRMWAREVERSIONMAJOR {
      get { return gWFIRMWAREVERSIONMAJOR_; }
      set {
        gWFIRMWAREVERSIONMAJOR_ = value;
      }
    }

    /// <summary>Field number for the "GW_FIRMWARE_VERSION_MINOR" field.</summary>
    public const int GWFIRMWAREVERSIONMINORFieldNumber = 6;
    private uint gWFIRMWAREVERSIONMINOR_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint GWFIRMWAREVERSIONMINOR {
      get { return gWFIRMWAREVERSIONMINOR_; }
      set {
        gWFIRMWAREVERSIONMINOR_ = value;
      }
    }

    /// <summary>Field number for the "GW_CURRENT_TIMESTAMP" field.</summary>
    public const int GWCURRENTTIMESTAMPFieldNumber = 7;
    /// <summary>
    /// Sent as a plain varint without zigzag encoding, so any negative value takes 10 bytes, while
    /// a value such as 300 takes 2.
    /// </summary>
    private long gWCURRENTTIMESTAMP_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long GWCURRENTTIMESTAMP {
      get { return gWCURRENTTIMESTAMP_; }
      set {
        gWCURRENTTIMESTAMP_ = value;
      }
    }

    /// <summary>Field number for the "GW_CONFIGURATION_CRC32" field.</summary>
    public const int GWCONFIGURATIONCRC32FieldNumber = 8;
    private uint gWCONFIGURATIONCRC32_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint GWCONFIGURATIONCRC32 {
      get { return gWCONFIGURATIONCRC32_; }
      set {
        gWCONFIGURATIONCRC32_ = value;
      }
    }

    /// <summary>Field number for the "GW_CONFIGURATION_2_CRC32" field.</summary>
    public const int GWCONFIGURATION2CRC32FieldNumber = 9;
    private uint gWCONFIGURATION2CRC32_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint GWCONFIGURATION2CRC32 {
      get { return gWCONFIGURATION2CRC32_; }
      set {
        gWCONFIGURATION2CRC32_ = value;
      }
    }

    /// <summary>Field number for the "GW_STATUS" field.</summary>
    public const int GWSTATUSFieldNumber = 10;
    private uint gWSTATUS_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint GWSTATUS {
      get { return gWSTATUS_; }
      set {
        gWSTATUS_ = value;
      }
    }

    /// <summary>Field number for the "GW_INTERNAL_TEMPERATURE" field.</summary>
    public const int GWINTERNALTEMPERATUREFieldNumber = 11;
    /// <summary>
    /// Sent as sfixed32, so a negative value costs the same four bytes as a positive one; 0 is the
    /// default and is not written.
    /// </summary>
    private int gWINTERNALTEMPERATURE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int GWINTERNALTEMPERATURE {
      get { return gWINTERNALTEMPERATURE_; }
      set {
        gWINTERNALTEMPERATURE_ = value;
      }
    }

    /// <summary>Field number for the "MeshStatus" field.</summary>
    public const int MeshStatusFieldNumber = 12;
    /// <summary>
    /// Nested message that is null when absent. Unlike the scalars, its presence is tracked by the
    /// null check rather than by a zero value.
    /// </summary>
    private global::Meshstatus.MeshStatus meshStatus_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Meshstatus.MeshStatus MeshStatus {
      get { return meshStatus_; }
      set {
        meshStatus_ = value;
      }
    }

    /// <summary>Field number for the "NetworkStatus" field.</summary>
    public const int NetworkStatusFieldNumber = 13;
    private global::Networkstatus.NetworkStatus networkStatus_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Networkstatus.NetworkStatus NetworkStatus {
      get { return networkStatus_; }
      set {
        networkStatus_ = value;
      }
    }

    /// <summary>Field number for the "BackendStatus" field.</summary>
    public const int BackendStatusFieldNumber = 14;
    private global::Backendstatus.BackendStatus backendStatus_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Backendstatus.BackendStatus BackendStatus {
      get { return backendStatus_; }
      set {
        backendStatus_ = value;
      }
    }

    /// <summary>Field number for the "GW_FIRMWARE_VERSION_STRING" field.</summary>
    public const int GWFIRMWAREVERSIONSTRINGFieldNumber = 15;
    /// <summary>
    /// Starts as the empty string, and the setter rejects null, so code that reads Length needs no
    /// null check; an empty value counts as unset.
    /// </summary>
    private string gWFIRMWAREVERSIONSTRING_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string GWFIRMWAREVERSIONSTRING {
      get { return gWFIRMWAREVERSIONSTRING_; }
      set {
        gWFIRMWAREVERSIONSTRING_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// Forwards to the typed overload; an argument that is not a GatewayStatus becomes null there
    /// and compares unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GatewayStatus);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GatewayStatus other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Scalars and the string compare by value. The nested messages use object.Equals, which
      // treats two nulls as equal and a null against a present message as different.
      if (GWVIRTUALID != other.GWVIRTUALID) return false;
      if (GWHWUID != other.GWHWUID) return false;
      if (GWDEVICETYPE != other.GWDEVICETYPE) return false;
      if (GWHARDWAREVERSION != other.GWHARDWAREVERSION) return false;
      if (GWFIRMWAREVERSIONMAJOR != other.GWFIRMWAREVERSIONMAJOR) return false;
      if (GWFIRMWAREVERSIONMINOR != other.GWFIRMWAREVERSIONMINOR) return false;
      if (GWCURRENTTIMESTAMP != other.GWCURRENTTIMESTAMP) return false;
      if (GWCONFIGURATIONCRC32 != other.GWCONFIGURATIONCRC32) return false;
      if (GWCONFIGURATION2CRC32 != other.GWCONFIGURATION2CRC32) return false;
      if (GWSTATUS != other.GWSTATUS) return false;
      if (GWINTERNALTEMPERATURE != other.GWINTERNALTEMPERATURE) return false;
      if (!object.Equals(MeshStatus, other.MeshStatus)) return false;
      if (!object.Equals(NetworkStatus, other.NetworkStatus)) return false;
      if (!object.Equals(BackendStatus, other.BackendStatus)) return false;
      if (GWFIRMWAREVERSIONSTRING != other.GWFIRMWAREVERSIONSTRING) return false;
      // Unknown fields count as well, so two messages that differ only in fields this type does
      // not recognise are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only non-default fields. Equals treats a default field as equal
      // only to another default, so equal messages still produce the same hash.
      int hash = 1;
      if (GWVIRTUALID != 0) hash ^= GWVIRTUALID.GetHashCode();
      if (GWHWUID != 0UL) hash ^= GWHWUID.GetHashCode();
      if (GWDEVICETYPE != 0) hash ^= GWDEVICETYPE.GetHashCode();
      if (GWHARDWAREVERSION != 0) hash ^= GWHARDWAREVERSION.GetHashCode();
      if (GWFIRMWAREVERSIONMAJOR != 0) hash ^= GWFIRMWAREVERSIONMAJOR.GetHashCode();
      if (GWFIRMWAREVERSIONMINOR != 0) hash ^= GWFIRMWAREVERSIONMINOR.GetHashCode();
      if (GWCURRENTTIMESTAMP != 0L) hash ^= GWCURRENTTIMESTAMP.GetHashCode();
      if (GWCONFIGURATIONCRC32 != 0) hash ^= GWCONFIGURATIONCRC32.GetHashCode();
      if (GWCONFIGURATION2CRC32 != 0) hash ^= GWCONFIGURATION2CRC32.GetHashCode();
      if (GWSTATUS != 0) hash ^= GWSTATUS.GetHashCode();
      if (GWINTERNALTEMPERATURE != 0) hash ^= GWINTERNALTEMPERATURE.GetHashCode();
      if (meshStatus_ != null) hash ^= MeshStatus.GetHashCode();
      if (networkStatus_ != null) hash ^= NetworkStatus.GetHashCode();
      if (backendStatus_ != null) hash ^= BackendStatus.GetHashCode();
      if (GWFIRMWAREVERSIONSTRING.Length != 0) hash ^= GWFIRMWAREVERSIONSTRING.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text for diagnostics, not in its binary form.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each field is written only when it differs from its default (0, null or empty), so after
      // serialization a field set to 0 cannot be told apart from one never set. Fields are written
      // in field-number order.
      if (GWVIRTUALID != 0) {
        // Tag byte 13 is field 1 with wire type 5 (fixed32): 1 << 3 = 8, plus 5 gives 13.
        output.WriteRawTag(13);
        output.WriteFixed32(GWVIRTUALID);
      }
      if (GWHWUID != 0UL) {
        output.WriteRawTag(16);
        output.WriteUInt64(GWHWUID);
      }
      if (GWDEVICETYPE != 0) {
        output.WriteRawTag(24);
        output.WriteUInt32(GWDEVICETYPE);
      }
      if (GWHARDWAREVERSION != 0) {
        output.WriteRawTag(32);
        output.WriteUInt32(GWHARDWAREVERSION);
      }
      if (GWFIRMWAREVERSIONMAJOR != 0) {
        output.WriteRawTag(40);
        output.WriteUInt32(GWFIRMWAREVERSIONMAJOR);
      }
      if (GWFIRMWAREVERSIONMINOR != 0) {
        output.WriteRawTag(48);
        output.WriteUInt32(GWFIRMWAREVERSIONMINOR);
      }
      if (GWCURRENTTIMESTAMP != 0L) {
        output.WriteRawTag(56);
        output.WriteInt64(GWCURRENTTIMESTAMP);
      }
      if (GWCONFIGURATIONCRC32 != 0) {
        // 69 = 8 << 3 | 5 and 77 = 9 << 3 | 5, so both checksum fields use fixed32 at four bytes
        // each.
        output.WriteRawTag(69);
        output.WriteFixed32(GWCONFIGURATIONCRC32);
      }
      if (GWCONFIGURATION2CRC32 != 0) {
        output.WriteRawTag(77);
        output.WriteFixed32(GWCONFIGURATION2CRC32);
      }
      if (GWSTATUS != 0) {
        output.WriteRawTag(80);
        output.WriteUInt32(GWSTATUS);
      }
      if (GWINTERNALTEMPERATURE != 0) {
        // 93 = 11 << 3 | 5. WriteSFixed32 stores the int's two's-complement bits, so -5 is sent as
        // four bytes rather than a ten-byte varint.
        output.WriteRawTag(93);
        output.WriteSFixed32(GWINTERNALTEMPERATURE);
      }
      if (meshStatus_ != null) {
        // 98 = 12 << 3 | 2 (length-delimited): WriteMessage writes the nested message's size as a
        // varint, then its bytes.
        output.WriteRawTag(98);
        output.WriteMessage(MeshStatus);
      }
      if (networkStatus_ != null) {
        output.WriteRawTag(106);
        output.WriteMessage(NetworkStatus);
      }
      if (backendStatus_ != null) {
        output.WriteRawTag(114);
        output.WriteMessage(BackendStatus);
      }
      if (GWFIRMWAREVERSIONSTRING.Length != 0) {
        // 122 = 15 << 3 | 2. Field 15 is the highest field number whose tag still fits in one
        // byte, which is why every size term in CalculateSize starts with 1.
        output.WriteRawTag(122);
        output.WriteString(GWFIRMWAREVERSIONSTRING);
      }
      // Unknown fields are appended after the known ones, so a record read with fields this type
      // lacks is written back out with them intact.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must count exactly the bytes WriteTo emits, using the same default checks; a change to
      // either method needs the matching change in the other.
      int size = 0;
      if (GWVIRTUALID != 0) {
        // One tag byte plus four fixed bytes; the same 1 + 4 applies to fields 8, 9 and 11.
        size += 1 + 4;
      }
      if (GWHWUID != 0UL) {
        // The varint length depends on the value: 127 takes 1 byte and 128 takes 2, so this term
        // adds 2 or 3 in those cases.
        size += 1 + pb::CodedOutputStream.ComputeUInt64Size(GWHWUID);
      }
      if (GWDEVICETYPE != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(GWDEVICETYPE);
      }
      if (GWHARDWAREVERSION != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(GWHARDWAREVERSION);
      }
      if (GWFIRMWAREVERSIONMAJOR != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(GWFIRMWAREVERSIONMAJOR);
      }
      if (GWFIRMWAREVERSIONMINOR != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(GWFIRMWAREVERSIONMINOR);
      }
      if (GWCURRENTTIMESTAMP != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(GWCURRENTTIMESTAMP);
      }
      if (GWCONFIGURATIONCRC32 != 0) {
        size += 1 + 4;
      }
      if (GWCONFIGURATION2CRC32 != 0) {
        size += 1 + 4;
      }
      if (GWSTATUS != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(GWSTATUS);
      }
      if (GWINTERNALTEMPERATURE != 0) {
        size += 1 + 4;
      }
      if (meshStatus_ != null) {
        // ComputeMessageSize counts the length prefix as well as the nested body, matching what
        // WriteMessage writes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MeshStatus);
      }
      if (networkStatus_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(NetworkStatus);
      }
      if (backendStatus_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BackendStatus);
      }
      if (GWFIRMWAREVERSIONSTRING.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(GWFIRMWAREVERSIONSTRING);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GatewayStatus other) {
      // Merging from null does nothing rather than throwing.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite. Merging an other with GWSTATUS 0 into this with
      // GWSTATUS 5 keeps 5, so MergeFrom cannot reset a field to zero.
      if (other.GWVIRTUALID != 0) {
        GWVIRTUALID = other.GWVIRTUALID;
      }
      if (other.GWHWUID != 0UL) {
        GWHWUID = other.GWHWUID;
      }
      if (other.GWDEVICETYPE != 0) {
        GWDEVICETYPE = other.GWDEVICETYPE;
      }
      if (other.GWHARDWAREVERSION != 0) {
        GWHARDWAREVERSION = other.GWHARDWAREVERSION;
      }
      if (other.GWFIRMWAREVERSIONMAJOR != 0) {
        GWFIRMWAREVERSIONMAJOR = other.GWFIRMWAREVERSIONMAJOR;
      }
      if (other.GWFIRMWAREVERSIONMINOR != 0) {
        GWFIRMWAREVERSIONMINOR = other.GWFIRMWAREVERSIONMINOR;
      }
      if (other.GWCURRENTTIMESTAMP != 0L) {
        GWCURRENTTIMESTAMP = other.GWCURRENTTIMESTAMP;
      }
      if (other.GWCONFIGURATIONCRC32 != 0) {
        GWCONFIGURATIONCRC32 = other.GWCONFIGURATIONCRC32;
      }
      if (other.GWCONFIGURATION2CRC32 != 0) {
        GWCONFIGURATION2CRC32 = other.GWCONFIGURATION2CRC32;
      }
      if (other.GWSTATUS != 0) {
        GWSTATUS = other.GWSTATUS;
      }
      if (other.GWINTERNALTEMPERATURE != 0) {
        GWINTERNALTEMPERATURE = other.GWINTERNALTEMPERATURE;
      }
      // The nested message is merged into this message's own instance, which is created empty
      // first if absent; other's instance is not stored here.
      if (other.meshStatus_ != null) {
        if (meshStatus_ == null) {
          meshStatus_ = new global::Meshstatus.MeshStatus();
        }
        MeshStatus.MergeFrom(other.MeshStatus);
      }
      if (other.networkStatus_ != null) {
        if (networkStatus_ == null) {
          networkStatus_ = new global::Networkstatus.NetworkStatus();
        }
        NetworkStatus.MergeFrom(other.NetworkStatus);
      }
      if (other.backendStatus_ != null) {
        if (backendStatus_ == null) {
          backendStatus_ = new global::Backendstatus.BackendStatus();
        }
        BackendStatus.MergeFrom(other.BackendStatus);
      }
      if (other.GWFIRMWAREVERSIONSTRING.Length != 0) {
        GWFIRMWAREVERSIONSTRING = other.GWFIRMWAREVERSIONSTRING;
      }
      // Combines both unknown-field sets. The result is assigned back because the static helper
      // may return a different set than the one passed in.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. A message therefore
      // consumes all remaining bytes of its stream or, when nested, of its length-limited section.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Any tag not matched below is kept in _unknownFields instead of being dropped. That
          // includes a known field number arriving with an unexpected wire type, such as field 1
          // as varint tag 8.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 13: {
            // A scalar that appears more than once keeps the last value read, overwriting any
            // value set before parsing.
            GWVIRTUALID = input.ReadFixed32();
            break;
          }
          case 16: {
            GWHWUID = input.ReadUInt64();
            break;
          }
          case 24: {
            GWDEVICETYPE = input.ReadUInt32();
            break;
          }
          case 32: {
            GWHARDWAREVERSION = input.ReadUInt32();
            break;
          }
          case 40: {
            GWFIRMWAREVERSIONMAJOR = input.ReadUInt32();
            break;
          }
          case 48: {
            GWFIRMWAREVERSIONMINOR = input.ReadUInt32();
            break;
          }
          case 56: {
            GWCURRENTTIMESTAMP = input.ReadInt64();
            break;
          }
          case 69: {
            GWCONFIGURATIONCRC32 = input.ReadFixed32();
            break;
          }
          case 77: {
            GWCONFIGURATION2CRC32 = input.ReadFixed32();
            break;
          }
          case 80: {
            GWSTATUS = input.ReadUInt32();
            break;
          }
          case 93: {
            GWINTERNALTEMPERATURE = input.ReadSFixed32();
            break;
          }
          // A repeated occurrence of a nested field merges into the instance from the earlier
          // occurrence instead of replacing it.
          case 98: {
            if (meshStatus_ == null) {
              meshStatus_ = new global::Meshstatus.MeshStatus();
            }
            input.ReadMessage(meshStatus_);
            break;
          }
          case 106: {
            if (networkStatus_ == null) {
              networkStatus_ = new global::Networkstatus.NetworkStatus();
            }
            input.ReadMessage(networkStatus_);
            break;
          }
          case 114: {
            if (backendStatus_ == null) {
              backendStatus_ = new global::Backendstatus.BackendStatus();
            }
            input.ReadMessage(backendStatus_);
            break;
          }
          case 122: {
            // ReadString returns a string rather than null, so the setter's null check does not
            // throw during parsing.
            GWFIRMWAREVERSIONSTRING = input.ReadString();
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
