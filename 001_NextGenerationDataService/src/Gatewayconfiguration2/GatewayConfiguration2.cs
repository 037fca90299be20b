/*
 * Defines a protobuf message describing a gateway's identity and settings. It carries a CRC32, a
 * virtual id, user id bytes, a timestamp, location and name strings, five nested configuration
 * messages (network, mesh, backend, MQTT broker and NTP), and minimum firmware and hardware
 * versions. Its descriptor is entry 0 of Gatewayconfiguration2Reflection.Descriptor. Parser and
 * MergeFrom(CodedInputStream) read instances by dispatching on each wire tag, and WriteTo emits
 * fields in field-number order, with CalculateSize following the same steps. Fields left at their
 * default (0, empty or null) are omitted from output, from the hash and from MergeFrom(other).
 * Unrecognised input fields are kept and written back.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Gatewayconfiguration2 {

  #region Messages
  public sealed class GatewayConfiguration2 : pb::IMessage<GatewayConfiguration2> {
    /// <summary>
    /// One parser is shared by all callers. Its factory supplies a fresh empty instance for each
    /// parse, which is then filled by MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<GatewayConfiguration2> _parser = new pb::MessageParser<GatewayConfiguration2>(() => new GatewayConfiguration2());
    /// <summary>
    /// Collects fields with tags that the switch in MergeFrom(CodedInputStream) does not handle. It
    /// stays null until one appears, and it is included in copying, equality, hashing, sizing and
    /// writing, so those fields survive a round trip.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GatewayConfiguration2> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 selects this message type within the descriptor of its schema file.
      get { return Gatewayconfiguration2Reflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GatewayConfiguration2() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GatewayConfiguration2(GatewayConfiguration2 other) : this() {
      // The uint and long fields are copied by value, and the ByteString and strings are shared
      // because they are immutable. Only the five nested messages need Clone to make the copy
      // independent of the source.
      gATEWAYCONFIGURATION2CRC32_ = other.gATEWAYCONFIGURATION2CRC32_;
      vIRTUALID_ = other.vIRTUALID_;
      uSERID_ = other.uSERID_;
      tIMESTAMP_ = other.tIMESTAMP_;
      lOCATIONSTRING_ = other.lOCATIONSTRING_;
      gATEWAYNAME_ = other.gATEWAYNAME_;
      networkConfiguration_ = other.networkConfiguration_ != null ? other.networkConfiguration_.Clone() : null;
      meshConfiguration_ = other.meshConfiguration_ != null ? other.meshConfiguration_.Clone() : null;
      backendConfiguration_ = other.backendConfiguration_ != null ? other.backendConfiguration_.Clone() : null;
      mQTTBrokerConfiguration_ = other.mQTTBrokerConfiguration_ != null ? other.mQTTBrokerConfiguration_.Clone() : null;
      ntpConfiguration_ = other.ntpConfiguration_ != null ? other.ntpConfiguration_.Clone() : null;
      minFwVersion_ = other.minFwVersion_;
      minHwVersion_ = other.minHwVersion_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GatewayConfiguration2 Clone() {
      return new GatewayConfiguration2(this);
    }

    /// <summary>Field number for the "GATEWAY_CONFIGURATION2_CRC32" field.</summary>
    public const int GATEWAYCONFIGURATION2CRC32FieldNumber = 1;
    private uint gATEWAYCONFIGURATION2CRC32_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint GATEWAYCONFIGURATION2CRC32 {
      get { return gATEWAYCONFIGURATION2CRC32_; }
      set {
        gATEWAYCONFIGURATION2CRC32_ = value;
      }
    }

    /// <summary>Field number for the "VIRTUAL_ID" field.</summary>
    public const int VIRTUALIDFieldNumber = 2;
    private uint vIRTUALID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint VIRTUALID {
      get { return vIRTUALID_; }
      set {
        vIRTUALID_ = value;
      }
    }

    /// <summary>Field number for the "USER_ID" field.</summary>
    public const int USERIDFieldNumber = 3;
    /// <summary>
    /// Starts as ByteString.Empty rather than null, so the Length checks in WriteTo, CalculateSize,
    /// GetHashCode and MergeFrom never dereference null. The setter preserves this by throwing on
    /// null through CheckNotNull. An empty value means unset and is not written.
    /// </summary>
    private pb::ByteString uSERID_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString USERID {
      get { return uSERID_; }
      set {
        uSERID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "TIMESTAMP" field.</summary>
    public const int TIMESTAMPFieldNumber = 4;
    private long tIMESTAMP_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long TIMESTAMP {
      get { return tIMESTAMP_; }
      set {
        tIMESTAMP_ = value;
      }
    }

    /// <summary>Field number for the "LOCATION_STRING" field.</summary>
    public const int LOCATIONSTRINGFieldNumber = 5;
    /// <summary>
    /// Follows the same rule as USERID: it starts as "", null is rejected by the setter, and an
    /// empty string counts as unset. LOCATIONSTRING, GATEWAYNAME and MinFwVersion all share this
    /// pattern.
    /// </summary>
    private string lOCATIONSTRING_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string LOCATIONSTRING {
      get { return lOCATIONSTRING_; }
      set {
        lOCATIONSTRING_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "GATEWAY_NAME" field.</summary>
    public const int GATEWAYNAMEFieldNumber = 6;
    private string gATEWAYNAME_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string GATEWAYNAME {
      get { return gATEWAYNAME_; }
      set {
        gATEWAYNAME_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "NetworkConfiguration" field.</summary>
    public const int NetworkConfigurationFieldNumber = 7;
    /// <summary>
    /// The nested configuration fields start null, and null means absent. Unlike the strings, their
    /// setters accept null, which clears the field so that it is no longer written.
    /// </summary>
    private global::Networkconfiguration.NetworkConfiguration networkConfiguration_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Networkconfiguration.NetworkConfiguration NetworkConfiguration {
      get { return networkConfiguration_; }
      set {
        networkConfiguration_ = value;
      }
    }

    /// <summary>Field number for the "MeshConfiguration" field.</summary>
    public const int MeshConfigurationFieldNumber = 8;
    private global::Meshconfiguration.MeshConfiguration meshConfiguration_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Meshconfiguration.MeshConfiguration MeshConfiguration {
      get { return meshConfiguration_; }
      set {
        meshConfiguration_ = value;
      }
    }

    /// <summary>Field number for the "BackendConfiguration" field.</summary>
    public const int BackendConfigurationFieldNumber = 9;
    private global::Backendconfiguration.BackendConfiguration backendConfiguration_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Backendconfiguration.BackendConfiguration BackendConfiguration {
      get { return backendConfiguration_; }
      set {
        backendConfiguration_ = value;
      }
    }

    /// <summary>Field number for the "MQTTBrokerConfiguration" field.</summary>
    public const int MQTTBrokerConfigurationFieldNumber = 10;
    private global::Mqttbrokerconfiguration.MQTTBrokerConfiguration mQTTBrokerConfiguration_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Mqttbrokerconfiguration.MQTTBrokerConfiguration MQTTBrokerConfiguration {
      get { return mQTTBrokerConfiguration_; }
      set {
        mQTTBrokerConfiguration_ = value;
      }
    }

    /// <summary>Field number for the "NtpConfiguration" field.</summary>
    public const int NtpConfigurationFieldNumber = 11;
    private global::Ntpconfiguration.NtpConfiguration ntpConfiguration_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Ntpconfiguration.NtpConfiguration NtpConfiguration {
      get { return ntpConfiguration_; }
      set {
        ntpConfiguration_ = value;
      }
    }

    /// <summary>Field number for the "MIN_FW_VERSION" field.</summary>
    public const int MinFwVersionFieldNumber = 12;
    private string minFwVersion_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MinFwVersion {
      get { return minFwVersion_; }
      set {
        minFwVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "MIN_HW_VERSION" field.</summary>
    public const int MinHwVersionFieldNumber = 13;
    /// <summary>
    /// MinHwVersion is a plain uint written as a varint, whereas MinFwVersion is a length-prefixed
    /// string, so the two are sized and read differently.
    /// </summary>
    private uint minHwVersion_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint MinHwVersion {
      get { return minHwVersion_; }
      set {
        minHwVersion_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GatewayConfiguration2);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GatewayConfiguration2 other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GATEWAYCONFIGURATION2CRC32 != other.GATEWAYCONFIGURATION2CRC32) return false;
      if (VIRTUALID != other.VIRTUALID) return false;
      // ByteString's == compares the bytes, and string != compares characters, so equal contents
      // held in separate instances count as equal. The nested messages are compared through
      // object.Equals, which treats two nulls as equal.
      if (USERID != other.USERID) return false;
      if (TIMESTAMP != other.TIMESTAMP) return false;
      if (LOCATIONSTRING != other.LOCATIONSTRING) return false;
      if (GATEWAYNAME != other.GATEWAYNAME) return false;
      if (!object.Equals(NetworkConfiguration, other.NetworkConfiguration)) return false;
      if (!object.Equals(MeshConfiguration, other.MeshConfiguration)) return false;
      if (!object.Equals(BackendConfiguration, other.BackendConfiguration)) return false;
      if (!object.Equals(MQTTBrokerConfiguration, other.MQTTBrokerConfiguration)) return false;
      if (!object.Equals(NtpConfiguration, other.NtpConfiguration)) return false;
      if (MinFwVersion != other.MinFwVersion) return false;
      if (MinHwVersion != other.MinHwVersion) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // XORs the hashes of the non-default fields into 1. The skips mirror WriteTo, so two
      // messages that serialize to the same fields hash alike.
      int hash = 1;
      if (GATEWAYCONFIGURATION2CRC32 != 0) hash ^= GATEWAYCONFIGURATION2CRC32.GetHashCode();
      if (VIRTUALID != 0) hash ^= VIRTUALID.GetHashCode();
      if (USERID.Length != 0) hash ^= USERID.GetHashCode();
      if (TIMESTAMP != 0L) hash ^= TIMESTAMP.GetHashCode();
      if (LOCATIONSTRING.Length != 0) hash ^= LOCATIONSTRING.GetHashCode();
      if (GATEWAYNAME.Length != 0) hash ^= GATEWAYNAME.GetHashCode();
      if (networkConfiguration_ != null) hash ^= NetworkConfiguration.GetHashCode();
      if (meshConfiguration_ != null) hash ^= MeshConfiguration.GetHashCode();
      if (backendConfiguration_ != null) hash ^= BackendConfiguration.GetHashCode();
      if (mQTTBrokerConfiguration_ != null) hash ^= MQTTBrokerConfiguration.GetHashCode();
      if (ntpConfiguration_ != null) hash ^= NtpConfiguration.GetHashCode();
      if (MinFwVersion.Length != 0) hash ^= MinFwVersion.GetHashCode();
      if (MinHwVersion != 0) hash ^= MinHwVersion.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (GATEWAYCONFIGURATION2CRC32 != 0) {
        // Tag 13 = (1 << 3) | 5, meaning field 1 with wire type 5 (fixed 32-bit). Any nonzero CRC
        // costs exactly four bytes after the tag.
        output.WriteRawTag(13);
        output.WriteFixed32(GATEWAYCONFIGURATION2CRC32);
      }
      if (VIRTUALID != 0) {
        // Tag 21 = (2 << 3) | 5. VIRTUALID is also fixed 32-bit, so even the value 1 takes four
        // bytes.
        output.WriteRawTag(21);
        output.WriteFixed32(VIRTUALID);
      }
      if (USERID.Length != 0) {
        // Tag 26 = (3 << 3) | 2 (length-delimited). WriteBytes writes the length, then the raw
        // bytes.
        output.WriteRawTag(26);
        output.WriteBytes(USERID);
      }
      if (TIMESTAMP != 0L) {
        // Tag 32 = (4 << 3) | 0 (varint). A negative TIMESTAMP is treated as a 64-bit
        // two's-complement value and takes ten bytes; for example, -1 becomes ten bytes on the
        // wire.
        output.WriteRawTag(32);
        output.WriteInt64(TIMESTAMP);
      }
      if (LOCATIONSTRING.Length != 0) {
        // Tags 42 and 50 are (5 << 3) | 2 and (6 << 3) | 2. Each string is written as its UTF-8
        // byte length followed by those bytes.
        output.WriteRawTag(42);
        output.WriteString(LOCATIONSTRING);
      }
      if (GATEWAYNAME.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(GATEWAYNAME);
      }
      if (networkConfiguration_ != null) {
        // Tags 58, 66, 74, 82 and 90 are fields 7 to 11 with wire type 2. Each nested message is
        // written as a length followed by its own serialized bytes.
        output.WriteRawTag(58);
        output.WriteMessage(NetworkConfiguration);
      }
      if (meshConfiguration_ != null) {
        output.WriteRawTag(66);
        output.WriteMessage(MeshConfiguration);
      }
      if (backendConfiguration_ != null) {
        output.WriteRawTag(74);
        output.WriteMessage(BackendConfiguration);
      }
      if (mQTTBrokerConfiguration_ != null) {
        output.WriteRawTag(82);
        output.WriteMessage(MQTTBrokerConfiguration);
      }
      if (ntpConfiguration_ != null) {
        output.WriteRawTag(90);
        output.WriteMessage(NtpConfiguration);
      }
      if (MinFwVersion.Length != 0) {
        // Tag 98 = (12 << 3) | 2, another length-prefixed UTF-8 string.
        output.WriteRawTag(98);
        output.WriteString(MinFwVersion);
      }
      if (MinHwVersion != 0) {
        // Tag 104 = (13 << 3) | 0, a varint. It still fits in one byte because it is below 128,
        // which is why CalculateSize counts 1 for every tag in this message.
        output.WriteRawTag(104);
        output.WriteUInt32(MinHwVersion);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (GATEWAYCONFIGURATION2CRC32 != 0) {
        // One tag byte plus four fixed bytes, for both the CRC and VIRTUALID.
        size += 1 + 4;
      }
      if (VIRTUALID != 0) {
        size += 1 + 4;
      }
      if (USERID.Length != 0) {
        // ComputeBytesSize counts the length prefix plus the data. For example, a 3-byte USERID
        // adds 1 + (1 + 3) = 5.
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(USERID);
      }
      if (TIMESTAMP != 0L) {
        // ComputeInt64Size returns the varint length. For example, TIMESTAMP = 100 needs one byte
        // and adds 2, while TIMESTAMP = 300 needs two bytes and adds 3.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(TIMESTAMP);
      }
      if (LOCATIONSTRING.Length != 0) {
        // ComputeStringSize measures the UTF-8 byte count, not the character count, plus its
        // length prefix. A non-ASCII character therefore adds more than one byte.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LOCATIONSTRING);
      }
      if (GATEWAYNAME.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(GATEWAYNAME);
      }
      if (networkConfiguration_ != null) {
        // ComputeMessageSize includes the nested message's length prefix. An empty but non-null
        // nested message still adds 1 + 1 = 2.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(NetworkConfiguration);
      }
      if (meshConfiguration_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MeshConfiguration);
      }
      if (backendConfiguration_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BackendConfiguration);
      }
      if (mQTTBrokerConfiguration_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MQTTBrokerConfiguration);
      }
      if (ntpConfiguration_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(NtpConfiguration);
      }
      if (MinFwVersion.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(MinFwVersion);
      }
      if (MinHwVersion != 0) {
        // For example, MinHwVersion = 300 needs a two-byte varint and adds 3, while any value
        // below 128 adds 2.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(MinHwVersion);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GatewayConfiguration2 other) {
      if (other == null) {
        return;
      }
      // Scalars and strings from other overwrite this message only when they are non-default.
      // Merging therefore cannot clear a field: a 0 or "" in other leaves the current value
      // unchanged.
      if (other.GATEWAYCONFIGURATION2CRC32 != 0) {
        GATEWAYCONFIGURATION2CRC32 = other.GATEWAYCONFIGURATION2CRC32;
      }
      if (other.VIRTUALID != 0) {
        VIRTUALID = other.VIRTUALID;
      }
      if (other.USERID.Length != 0) {
        USERID = other.USERID;
      }
      if (other.TIMESTAMP != 0L) {
        TIMESTAMP = other.TIMESTAMP;
      }
      if (other.LOCATIONSTRING.Length != 0) {
        LOCATIONSTRING = other.LOCATIONSTRING;
      }
      if (other.GATEWAYNAME.Length != 0) {
        GATEWAYNAME = other.GATEWAYNAME;
      }
      if (other.networkConfiguration_ != null) {
        // Before merging, a missing local nested message is created empty, so that other's fields
        // are merged field by field into this message's own instance rather than shared by
        // reference.
        if (networkConfiguration_ == null) {
          networkConfiguration_ = new global::Networkconfiguration.NetworkConfiguration();
        }
        NetworkConfiguration.MergeFrom(other.NetworkConfiguration);
      }
      if (other.meshConfiguration_ != null) {
        if (meshConfiguration_ == null) {
          meshConfiguration_ = new global::Meshconfiguration.MeshConfiguration();
        }
        MeshConfiguration.MergeFrom(other.MeshConfiguration);
      }
      if (other.backendConfiguration_ != null) {
        if (backendConfiguration_ == null) {
          backendConfiguration_ = new global::Backendconfiguration.BackendConfiguration();
        }
        BackendConfiguration.MergeFrom(other.BackendConfiguration);
      }
      if (other.mQTTBrokerConfiguration_ != null) {
        if (mQTTBrokerConfiguration_ == null) {
          mQTTBrokerConfiguration_ = new global::Mqttbrokerconfiguration.MQTTBrokerConfiguration();
        }
        MQTTBrokerConfiguration.MergeFrom(other.MQTTBrokerConfiguration);
      }
      if (other.ntpConfiguration_ != null) {
        if (ntpConfiguration_ == null) {
          ntpConfiguration_ = new global::Ntpconfiguration.NtpConfiguration();
        }
        NtpConfiguration.MergeFrom(other.NtpConfiguration);
      }
      if (other.MinFwVersion.Length != 0) {
        MinFwVersion = other.MinFwVersion;
      }
      if (other.MinHwVersion != 0) {
        MinHwVersion = other.MinHwVersion;
      }
      // Unknown fields from both messages are combined. The result may stay null when neither side
      // has any.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop ends when ReadTag returns 0, at the end of the input or at the end of the current
      // length-limited nested message.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag not listed below, including a known field number arriving with an unexpected
            // wire type, is kept as an unknown field rather than discarded.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 13: {
            GATEWAYCONFIGURATION2CRC32 = input.ReadFixed32();
            break;
          }
          case 21: {
            // When the same scalar tag appears twice in a stream, the later value overwrites the
            // earlier one, so the last one read wins.
            VIRTUALID = input.ReadFixed32();
            break;
          }
          case 26: {
            // ReadBytes and ReadString read a length prefix, then that many bytes, and ReadString
            // decodes them as UTF-8. The setters never receive null from these calls.
            USERID = input.ReadBytes();
            break;
          }
          case 32: {
            TIMESTAMP = input.ReadInt64();
            break;
          }
          case 42: {
            LOCATIONSTRING = input.ReadString();
            break;
          }
          case 50: {
            GATEWAYNAME = input.ReadString();
            break;
          }
          case 58: {
            // A nested tag that repeats merges into the message already held instead of replacing
            // it, so fields from both occurrences combine.
            if (networkConfiguration_ == null) {
              networkConfiguration_ = new global::Networkconfiguration.NetworkConfiguration();
            }
            input.ReadMessage(networkConfiguration_);
            break;
          }
          case 66: {
            if (meshConfiguration_ == null) {
              meshConfiguration_ = new global::Meshconfiguration.MeshConfiguration();
            }
            input.ReadMessage(meshConfiguration_);
            break;
          }
          case 74: {
            if (backendConfiguration_ == null) {
              backendConfiguration_ = new global::Backendconfiguration.BackendConfiguration();
            }
            input.ReadMessage(backendConfiguration_);
            break;
          }
          case 82: {
            if (mQTTBrokerConfiguration_ == null) {
              mQTTBrokerConfiguration_ = new global::Mqttbrokerconfiguration.MQTTBrokerConfiguration();
            }
            input.ReadMessage(mQTTBrokerConfiguration_);
            break;
          }
          case 90: {
            if (ntpConfiguration_ == null) {
              ntpConfiguration_ = new global::Ntpconfiguration.NtpConfiguration();
            }
            input.ReadMessage(ntpConfiguration_);
            break;
          }
          case 98: {
            MinFwVersion = input.ReadString();
            break;
          }
          case 104: {
            // Reads the varint for tag 104, matching the WriteUInt32 used in WriteTo.
            MinHwVersion = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
