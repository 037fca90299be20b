/*
 * Defines two protobuf message classes, CommandV1 and Status2V1, whose fields are all unsigned
 * integers and which implement the Google.Protobuf IMessage contract. Each class reads itself from
 * a CodedInputStream with a tag-dispatch loop, writes itself with WriteTo, and reports its encoded
 * length with CalculateSize, so the tags and encodings in those three methods must agree field for
 * field. Zero means absent throughout: a zero field is not written, counted, hashed or copied by
 * MergeFrom. Tags neither class recognizes are kept in _unknownFields, so they survive a
 * read-then-write round trip and take part in equality, hashing, cloning and merging.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SensorProto {

#region Messages
/// <summary>
/// Message with five uint fields. WHEN goes on the wire as a fixed 4-byte value, and the other four
/// go as varints.
/// </summary>
public sealed class CommandV1 : pb::IMessage<CommandV1> {
  /// <summary>
  /// Shared parser whose factory creates a fresh, empty CommandV1 for each parse, so parsed
  /// messages never share state.
  /// </summary>
  private static readonly pb::MessageParser<CommandV1> _parser = new pb::MessageParser<CommandV1>(() => new CommandV1());
  /// <summary>
  /// Holds fields read from input whose tag matched no case in MergeFrom(CodedInputStream). It
  /// stays null until such a field arrives, which is why every use below checks it or passes it to
  /// a null-tolerant UnknownFieldSet helper.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  /// <summary>Field number for the "SENSORCOMMAND" field.</summary>
  public const int SENSORCOMMANDFieldNumber = 1;
  private uint sENSORCOMMAND_;

  /// <summary>Field number for the "MEASUREMENTCMDPARAM" field.</summary>
  public const int MEASUREMENTCMDPARAMFieldNumber = 2;
  private uint mEASUREMENTCMDPARAM_;

  /// <summary>Field number for the "SENDMEASUREDDATAPARAM" field.</summary>
  public const int SENDMEASUREDDATAPARAMFieldNumber = 3;
  private uint sENDMEASUREDDATAPARAM_;

  /// <summary>Field number for the "SENDMEASUREDDATAFRAGMENTID" field.</summary>
  public const int SENDMEASUREDDATAFRAGMENTIDFieldNumber = 4;
  private uint sENDMEASUREDDATAFRAGMENTID_;

  /// <summary>Field number for the "WHEN" field.</summary>
  public const int WHENFieldNumber = 5;
  /// <summary>
  /// Encoded as fixed32, so it takes 4 bytes on the wire whatever its value. Contrast the varint
  /// fields above, where small values take 1 byte.
  /// </summary>
  private uint wHEN_;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<CommandV1> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Looks the descriptor up by position in SensorReflection's message list. Index 3 must stay in
    // step with where this message sits in that list, or reflection and JSON formatting will
    // describe the wrong type.
    get { return global::SensorProto.SensorReflection.Descriptor.MessageTypes[3]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public CommandV1() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public CommandV1(CommandV1 other) : this() {
    sENSORCOMMAND_ = other.sENSORCOMMAND_;
    mEASUREMENTCMDPARAM_ = other.mEASUREMENTCMDPARAM_;
    sENDMEASUREDDATAPARAM_ = other.sENDMEASUREDDATAPARAM_;
    sENDMEASUREDDATAFRAGMENTID_ = other.sENDMEASUREDDATAFRAGMENTID_;
    wHEN_ = other.wHEN_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public CommandV1 Clone() {
    return new CommandV1(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint SENSORCOMMAND {
    get { return sENSORCOMMAND_; }
    set {
      sENSORCOMMAND_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint MEASUREMENTCMDPARAM {
    get { return mEASUREMENTCMDPARAM_; }
    set {
      mEASUREMENTCMDPARAM_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint SENDMEASUREDDATAPARAM {
    get { return sENDMEASUREDDATAPARAM_; }
    set {
      sENDMEASUREDDATAPARAM_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint SENDMEASUREDDATAFRAGMENTID {
    get { return sENDMEASUREDDATAFRAGMENTID_; }
    set {
      sENDMEASUREDDATAFRAGMENTID_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint WHEN {
    get { return wHEN_; }
    set {
      wHEN_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as CommandV1);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(CommandV1 other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (SENSORCOMMAND != other.SENSORCOMMAND) return false;
    if (MEASUREMENTCMDPARAM != other.MEASUREMENTCMDPARAM) return false;
    if (SENDMEASUREDDATAPARAM != other.SENDMEASUREDDATAPARAM) return false;
    if (SENDMEASUREDDATAFRAGMENTID != other.SENDMEASUREDDATAFRAGMENTID) return false;
    if (WHEN != other.WHEN) return false;
    // The static object.Equals handles the case where one or both sets are null, so two messages
    // that never saw an unknown field compare equal here.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each non-zero field. A field set to 0 leaves the hash
    // unchanged, which matches the rule that 0 is the same as absent.
    int hash = 1;
    if (SENSORCOMMAND != 0) hash ^= SENSORCOMMAND.GetHashCode();
    if (MEASUREMENTCMDPARAM != 0) hash ^= MEASUREMENTCMDPARAM.GetHashCode();
    if (SENDMEASUREDDATAPARAM != 0) hash ^= SENDMEASUREDDATAPARAM.GetHashCode();
    if (SENDMEASUREDDATAFRAGMENTID != 0) hash ^= SENDMEASUREDDATAFRAGMENTID.GetHashCode();
    if (WHEN != 0) hash ^= WHEN.GetHashCode();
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
    // Each field is written as a one-byte tag, equal to (field number << 3) | wire type, followed
    // by the value. Fields equal to 0 are skipped entirely. Field 1 as a varint gives (1<<3)|0 =
    // 8.
    if (SENSORCOMMAND != 0) {
      output.WriteRawTag(8);
      output.WriteUInt32(SENSORCOMMAND);
    }
    if (MEASUREMENTCMDPARAM != 0) {
      output.WriteRawTag(16);
      output.WriteUInt32(MEASUREMENTCMDPARAM);
    }
    if (SENDMEASUREDDATAPARAM != 0) {
      output.WriteRawTag(24);
      output.WriteUInt32(SENDMEASUREDDATAPARAM);
    }
    if (SENDMEASUREDDATAFRAGMENTID != 0) {
      output.WriteRawTag(32);
      output.WriteUInt32(SENDMEASUREDDATAFRAGMENTID);
    }
    if (WHEN != 0) {
      // Tag 45 is (5<<3)|5, which means field 5 with wire type 5 (fixed32). It has to pair with
      // WriteFixed32 here and with ReadFixed32 in the parse loop.
      output.WriteRawTag(45);
      output.WriteFixed32(WHEN);
    }
    // Unknown fields are appended after the known ones, so data this class could not interpret is
    // passed on unchanged.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // Must mirror WriteTo exactly: each present field costs its 1-byte tag plus its value bytes.
    // For example, SENSORCOMMAND = 300 needs a 2-byte varint (0xAC 0x02), so it adds 1 + 2 = 3.
    int size = 0;
    if (SENSORCOMMAND != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(SENSORCOMMAND);
    }
    if (MEASUREMENTCMDPARAM != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(MEASUREMENTCMDPARAM);
    }
    if (SENDMEASUREDDATAPARAM != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(SENDMEASUREDDATAPARAM);
    }
    if (SENDMEASUREDDATAFRAGMENTID != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(SENDMEASUREDDATAFRAGMENTID);
    }
    if (WHEN != 0) {
      // A fixed32 value is always 4 bytes, so no size computation is needed: 1 tag byte + 4.
      size += 1 + 4;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(CommandV1 other) {
    if (other == null) {
      return;
    }
    if (other.SENSORCOMMAND != 0) {
      SENSORCOMMAND = other.SENSORCOMMAND;
    }
    if (other.MEASUREMENTCMDPARAM != 0) {
      MEASUREMENTCMDPARAM = other.MEASUREMENTCMDPARAM;
    }
    if (other.SENDMEASUREDDATAPARAM != 0) {
      SENDMEASUREDDATAPARAM = other.SENDMEASUREDDATAPARAM;
    }
    if (other.SENDMEASUREDDATAFRAGMENTID != 0) {
      SENDMEASUREDDATAFRAGMENTID = other.SENDMEASUREDDATAFRAGMENTID;
    }
    if (other.WHEN != 0) {
      WHEN = other.WHEN;
    }
    // Unknown fields from both messages are combined rather than replaced.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // Reads tags until ReadTag returns 0, which signals the end of the input. If the same tag
    // appears twice, the later value overwrites the earlier one.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        // Any tag without a case is stored in _unknownFields. This includes a known field number
        // sent with a different wire type: for example, field 5 sent as a varint arrives as tag 40
        // and does not set WHEN.
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          SENSORCOMMAND = input.ReadUInt32();
          break;
        }
        case 16: {
          MEASUREMENTCMDPARAM = input.ReadUInt32();
          break;
        }
        case 24: {
          SENDMEASUREDDATAPARAM = input.ReadUInt32();
          break;
        }
        case 32: {
          SENDMEASUREDDATAFRAGMENTID = input.ReadUInt32();
          break;
        }
        // Matches tag 45 from WriteTo: field 5 read as 4 little-endian bytes.
        case 45: {
          WHEN = input.ReadFixed32();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Message with ten fields. VIRTUALID, TIMESTAMP and CONFIGURATIONCRC use fixed32, SENSORHWID is a
/// 64-bit varint, and the rest are 32-bit varints. Field numbers run from 1 to 10 with no gaps.
/// </summary>
public sealed class Status2V1 : pb::IMessage<Status2V1> {
  private static readonly pb::MessageParser<Status2V1> _parser = new pb::MessageParser<Status2V1>(() => new Status2V1());
  private pb::UnknownFieldSet _unknownFields;
  /// <summary>Field number for the "VIRTUALID" field.</summary>
  public const int VIRTUALIDFieldNumber = 1;
  private uint vIRTUALID_;

  /// <summary>Field number for the "SENSORHWID" field.</summary>
  public const int SENSORHWIDFieldNumber = 2;
  /// <summary>
  /// The only 64-bit field, so it uses the UInt64 write, read and size calls and the 0UL
  /// comparisons below. As a varint it can take up to 10 bytes.
  /// </summary>
  private ulong sENSORHWID_;

  /// <summary>Field number for the "HARDWAREVERSION" field.</summary>
  public const int HARDWAREVERSIONFieldNumber = 3;
  private uint hARDWAREVERSION_;

  /// <summary>Field number for the "FIRMWAREVERSION" field.</summary>
  public const int FIRMWAREVERSIONFieldNumber = 4;
  private uint fIRMWAREVERSION_;

  /// <summary>Field number for the "DEVICETYPE" field.</summary>
  public const int DEVICETYPEFieldNumber = 5;
  private uint dEVICETYPE_;

  /// <summary>Field number for the "TIMESTAMP" field.</summary>
  public const int TIMESTAMPFieldNumber = 6;
  private uint tIMESTAMP_;

  /// <summary>Field number for the "NODETYPE" field.</summary>
  public const int NODETYPEFieldNumber = 7;
  private uint nODETYPE_;

  /// <summary>Field number for the "CONFIGURATIONCRC" field.</summary>
  public const int CONFIGURATIONCRCFieldNumber = 8;
  private uint cONFIGURATIONCRC_;

  /// <summary>Field number for the "TEMPERATUREMAX" field.</summary>
  public const int TEMPERATUREMAXFieldNumber = 9;
  private uint tEMPERATUREMAX_;

  /// <summary>Field number for the "TEMPERATUREMIN" field.</summary>
  public const int TEMPERATUREMINFieldNumber = 10;
  private uint tEMPERATUREMIN_;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<Status2V1> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 4 in SensorReflection's message list must match this message's position there, in the
    // same way CommandV1 relies on index 3.
    get { return global::SensorProto.SensorReflection.Descriptor.MessageTypes[4]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Status2V1() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Status2V1(Status2V1 other) : this() {
    vIRTUALID_ = other.vIRTUALID_;
    sENSORHWID_ = other.sENSORHWID_;
    hARDWAREVERSION_ = other.hARDWAREVERSION_;
    fIRMWAREVERSION_ = other.fIRMWAREVERSION_;
    dEVICETYPE_ = other.dEVICETYPE_;
    tIMESTAMP_ = other.tIMESTAMP_;
    nODETYPE_ = other.nODETYPE_;
    cONFIGURATIONCRC_ = other.cONFIGURATIONCRC_;
    tEMPERATUREMAX_ = other.tEMPERATUREMAX_;
    tEMPERATUREMIN_ = other.tEMPERATUREMIN_;
    // Each scalar field is copied by assignment, and the unknown-field set is cloned so the two
    // messages do not share it.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Status2V1 Clone() {
    return new Status2V1(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint VIRTUALID {
    get { return vIRTUALID_; }
    set {
      vIRTUALID_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ulong SENSORHWID {
    get { return sENSORHWID_; }
    set {
      sENSORHWID_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint HARDWAREVERSION {
    get { return hARDWAREVERSION_; }
    set {
      hARDWAREVERSION_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint FIRMWAREVERSION {
    get { return fIRMWAREVERSION_; }
    set {
      fIRMWAREVERSION_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint DEVICETYPE {
    get { return dEVICETYPE_; }
    set {
      dEVICETYPE_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint TIMESTAMP {
    get { return tIMESTAMP_; }
    set {
      tIMESTAMP_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint NODETYPE {
    get { return nODETYPE_; }
    set {
      nODETYPE_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint CONFIGURATIONCRC {
    get { return cONFIGURATIONCRC_; }
    set {
      cONFIGURATIONCRC_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint TEMPERATUREMAX {
    get { return tEMPERATUREMAX_; }
    set {
      tEMPERATUREMAX_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint TEMPERATUREMIN {
    get { return tEMPERATUREMIN_; }
    set {
      tEMPERATUREMIN_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as Status2V1);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(Status2V1 other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (VIRTUALID != other.VIRTUALID) return false;
    if (SENSORHWID != other.SENSORHWID) return false;
    if (HARDWAREVERSION != other.HARDWAREVERSION) return false;
    if (FIRMWAREVERSION != other.FIRMWAREVERSION) return false;
    if (DEVICETYPE != other.DEVICETYPE) return false;
    if (TIMESTAMP != other.TIMESTAMP) return false;
    if (NODETYPE != other.NODETYPE) return false;
    if (CONFIGURATIONCRC != other.CONFIGURATIONCRC) return false;
    if (TEMPERATUREMAX != other.TEMPERATUREMAX) return false;
    if (TEMPERATUREMIN != other.TEMPERATUREMIN) return false;
    // Unknown fields take part in equality here just as they do in CommandV1.Equals.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (VIRTUALID != 0) hash ^= VIRTUALID.GetHashCode();
    // Zero fields are left out, so a default message hashes to 1 when it also has no unknown
    // fields.
    if (SENSORHWID != 0UL) hash ^= SENSORHWID.GetHashCode();
    if (HARDWAREVERSION != 0) hash ^= HARDWAREVERSION.GetHashCode();
    if (FIRMWAREVERSION != 0) hash ^= FIRMWAREVERSION.GetHashCode();
    if (DEVICETYPE != 0) hash ^= DEVICETYPE.GetHashCode();
    if (TIMESTAMP != 0) hash ^= TIMESTAMP.GetHashCode();
    if (NODETYPE != 0) hash ^= NODETYPE.GetHashCode();
    if (CONFIGURATIONCRC != 0) hash ^= CONFIGURATIONCRC.GetHashCode();
    if (TEMPERATUREMAX != 0) hash ^= TEMPERATUREMAX.GetHashCode();
    if (TEMPERATUREMIN != 0) hash ^= TEMPERATUREMIN.GetHashCode();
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
    if (VIRTUALID != 0) {
      // Tag 13 is (1<<3)|5: field 1 with fixed32 encoding, so VIRTUALID always costs 5 bytes when
      // it is non-zero.
      output.WriteRawTag(13);
      output.WriteFixed32(VIRTUALID);
    }
    if (SENSORHWID != 0UL) {
      output.WriteRawTag(16);
      // Tag 16 is (2<<3)|0: field 2 as a varint. Both the write call and the read call for this
      // tag must use the 64-bit variant, or values above uint range would be cut off.
      output.WriteUInt64(SENSORHWID);
    }
    if (HARDWAREVERSION != 0) {
      output.WriteRawTag(24);
      output.WriteUInt32(HARDWAREVERSION);
    }
    if (FIRMWAREVERSION != 0) {
      output.WriteRawTag(32);
      output.WriteUInt32(FIRMWAREVERSION);
    }
    if (DEVICETYPE != 0) {
      output.WriteRawTag(40);
      output.WriteUInt32(DEVICETYPE);
    }
    if (TIMESTAMP != 0) {
      // Tag 53 is (6<<3)|5, so TIMESTAMP is written as four raw bytes.
      output.WriteRawTag(53);
      output.WriteFixed32(TIMESTAMP);
    }
    if (NODETYPE != 0) {
      output.WriteRawTag(56);
      output.WriteUInt32(NODETYPE);
    }
    if (CONFIGURATIONCRC != 0) {
      // Tag 69 is (8<<3)|5, so CONFIGURATIONCRC is written as four raw bytes as well.
      output.WriteRawTag(69);
      output.WriteFixed32(CONFIGURATIONCRC);
    }
    if (TEMPERATUREMAX != 0) {
      output.WriteRawTag(72);
      output.WriteUInt32(TEMPERATUREMAX);
    }
    if (TEMPERATUREMIN != 0) {
      output.WriteRawTag(80);
      output.WriteUInt32(TEMPERATUREMIN);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (VIRTUALID != 0) {
      // Fixed32 fields (VIRTUALID, TIMESTAMP, CONFIGURATIONCRC) each add a constant 1 + 4 bytes.
      // The varint fields vary: for example, HARDWAREVERSION = 5 adds 1 + 1 = 2.
      size += 1 + 4;
    }
    if (SENSORHWID != 0UL) {
      // A varint holds 7 bits per byte, so SENSORHWID = 2^40 needs 6 bytes and adds 1 + 6 = 7
      // here.
      size += 1 + pb::CodedOutputStream.ComputeUInt64Size(SENSORHWID);
    }
    if (HARDWAREVERSION != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(HARDWAREVERSION);
    }
    if (FIRMWAREVERSION != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(FIRMWAREVERSION);
    }
    if (DEVICETYPE != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(DEVICETYPE);
    }
    if (TIMESTAMP != 0) {
      size += 1 + 4;
    }
    if (NODETYPE != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(NODETYPE);
    }
    if (CONFIGURATIONCRC != 0) {
      size += 1 + 4;
    }
    if (TEMPERATUREMAX != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(TEMPERATUREMAX);
    }
    if (TEMPERATUREMIN != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(TEMPERATUREMIN);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(Status2V1 other) {
    // As in CommandV1, only non-zero fields of other overwrite this message's values. A null
    // argument leaves the message unchanged.
    if (other == null) {
      return;
    }
    if (other.VIRTUALID != 0) {
      VIRTUALID = other.VIRTUALID;
    }
    if (other.SENSORHWID != 0UL) {
      SENSORHWID = other.SENSORHWID;
    }
    if (other.HARDWAREVERSION != 0) {
      HARDWAREVERSION = other.HARDWAREVERSION;
    }
    if (other.FIRMWAREVERSION != 0) {
      FIRMWAREVERSION = other.FIRMWAREVERSION;
    }
    if (other.DEVICETYPE != 0) {
      DEVICETYPE = other.DEVICETYPE;
    }
    if (other.TIMESTAMP != 0) {
      TIMESTAMP = other.TIMESTAMP;
    }
    if (other.NODETYPE != 0) {
      NODETYPE = other.NODETYPE;
    }
    if (other.CONFIGURATIONCRC != 0) {
      CONFIGURATIONCRC = other.CONFIGURATIONCRC;
    }
    if (other.TEMPERATUREMAX != 0) {
      TEMPERATUREMAX = other.TEMPERATUREMAX;
    }
    if (other.TEMPERATUREMIN != 0) {
      TEMPERATUREMIN = other.TEMPERATUREMIN;
    }
    // Both messages' unknown fields are kept, combined into one set.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // Loops until ReadTag returns 0 at the end of the input. Each case's tag has to match the tag
    // WriteTo emits for the same field.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        // Fixed32 read for field 1, matching WriteRawTag(13) in WriteTo.
        case 13: {
          VIRTUALID = input.ReadFixed32();
          break;
        }
        // 64-bit varint read for field 2. A varint that encodes field 1 would arrive as tag 8 and
        // end up in _unknownFields.
        case 16: {
          SENSORHWID = input.ReadUInt64();
          break;
        }
        case 24: {
          HARDWAREVERSION = input.ReadUInt32();
          break;
        }
        case 32: {
          FIRMWAREVERSION = input.ReadUInt32();
          break;
        }
        case 40: {
          DEVICETYPE = input.ReadUInt32();
          break;
        }
        case 53: {
          TIMESTAMP = input.ReadFixed32();
          break;
        }
        case 56: {
          NODETYPE = input.ReadUInt32();
          break;
        }
        // Fixed32 read for field 8, matching tag 69 in WriteTo.
        case 69: {
          CONFIGURATIONCRC = input.ReadFixed32();
          break;
        }
        case 72: {
          TEMPERATUREMAX = input.ReadUInt32();
          break;
        }
        // Tag 80 is the last known case, for field 10. Higher field numbers fall to the default
        // branch and are preserved as unknown fields.
        case 80: {
          TEMPERATUREMIN = input.ReadUInt32();
          break;
        }
      }
    }
  }

}

#endregion Messages

}
#pragma warning restore 1591, 0612, 3021
#endregion Designer generated code
