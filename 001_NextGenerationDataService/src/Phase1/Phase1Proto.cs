/*
 * Defines two protobuf message classes in the Phase1 namespace: CommandV1, with five 32-bit
 * unsigned fields, and Status2V1, with nine 32-bit fields and one 64-bit field. Each class follows
 * the same cycle. MergeFrom(CodedInputStream) fills fields from tagged wire data. CalculateSize
 * predicts the byte count that WriteTo then emits. Equals, GetHashCode, Clone and MergeFrom(other)
 * work on the same field set. Fields equal to zero count as absent everywhere: they are not
 * written, not sized, not merged and not hashed. Tags the switch does not recognise are kept in
 * _unknownFields and written back out unchanged.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Phase1 {
  #region Messages

  /// <summary>
  /// Message of five uint fields (numbers 1 to 5); field 5 uses fixed32 encoding and the rest use
  /// varint.
  /// </summary>
  public sealed class CommandV1 : pb::IMessage<CommandV1> {
    /// <summary>
    /// One parser is shared by all callers; its factory makes an empty CommandV1, which the library
    /// then fills through MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<CommandV1> _parser = new pb::MessageParser<CommandV1>(() => new CommandV1());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in, so every use below checks for
    /// null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<CommandV1> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Resolves by position, so it depends on this message being entry 3 in the generated file
      // descriptor's message list.
      get { return global::Phase1.Phase1Reflection.Descriptor.MessageTypes[3]; }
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
      // The returned instance shares no mutable state with this one, so changing either leaves the
      // other unchanged.
      return new CommandV1(this);
    }

    /// <summary>Field number for the "SENSORCOMMAND" field.</summary>
    public const int SENSORCOMMANDFieldNumber = 1;
    private uint sENSORCOMMAND_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint SENSORCOMMAND {
      get { return sENSORCOMMAND_; }
      set {
        sENSORCOMMAND_ = value;
      }
    }

    /// <summary>Field number for the "MEASUREMENTCMDPARAM" field.</summary>
    public const int MEASUREMENTCMDPARAMFieldNumber = 2;
    private uint mEASUREMENTCMDPARAM_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint MEASUREMENTCMDPARAM {
      get { return mEASUREMENTCMDPARAM_; }
      set {
        mEASUREMENTCMDPARAM_ = value;
      }
    }

    /// <summary>Field number for the "SENDMEASUREDDATAPARAM" field.</summary>
    public const int SENDMEASUREDDATAPARAMFieldNumber = 3;
    private uint sENDMEASUREDDATAPARAM_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint SENDMEASUREDDATAPARAM {
      get { return sENDMEASUREDDATAPARAM_; }
      set {
        sENDMEASUREDDATAPARAM_ = value;
      }
    }

    /// <summary>Field number for the "SENDMEASUREDDATAFRAGMENTID" field.</summary>
    public const int SENDMEASUREDDATAFRAGMENTIDFieldNumber = 4;
    private uint sENDMEASUREDDATAFRAGMENTID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint SENDMEASUREDDATAFRAGMENTID {
      get { return sENDMEASUREDDATAFRAGMENTID_; }
      set {
        sENDMEASUREDDATAFRAGMENTID_ = value;
      }
    }

    /// <summary>Field number for the "WHEN" field.</summary>
    public const int WHENFieldNumber = 5;
    /// <summary>
    /// Sent as fixed32, so any nonzero value costs exactly 4 payload bytes on the wire, whatever
    /// its size.
    /// </summary>
    private uint wHEN_;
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
      // Compares the raw field values in field-number order and returns false at the first
      // difference.
      if (SENSORCOMMAND != other.SENSORCOMMAND) return false;
      if (MEASUREMENTCMDPARAM != other.MEASUREMENTCMDPARAM) return false;
      if (SENDMEASUREDDATAPARAM != other.SENDMEASUREDDATAPARAM) return false;
      if (SENDMEASUREDDATAFRAGMENTID != other.SENDMEASUREDDATAFRAGMENTID) return false;
      if (WHEN != other.WHEN) return false;
      // Two messages that both have a null unknown-field set compare equal here; if only one is
      // null, they differ.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each nonzero field, so a message with every field zero and no
      // unknown fields hashes to 1.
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
      // A zero value is skipped entirely, which is why a reader cannot tell an explicit 0 from a
      // field that was never set.
      if (SENSORCOMMAND != 0) {
        // A tag is the field number shifted left 3 bits, ORed with the wire type: field 1, varint
        // (0) gives 1<<3|0 = 8.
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
        // Field 5 with wire type 5 (fixed32) gives 5<<3|5 = 45, and MergeFrom must match on this
        // same value.
        output.WriteRawTag(45);
        output.WriteFixed32(WHEN);
      }
      // Unknown fields go after every known field, so the original bytes of unrecognised fields
      // pass through unchanged.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (SENSORCOMMAND != 0) {
        // Every field number here is at most 15, so each tag fits in one byte; the value adds 1
        // byte per 7 bits, e.g. 300 needs 2 bytes, giving 3 in total.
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
        // One tag byte plus four fixed bytes; e.g. SENSORCOMMAND=1 and WHEN=7 give (1+1)+(1+4) = 7
        // bytes.
        size += 1 + 4;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(CommandV1 other) {
      // A null source is ignored rather than raising an error.
      if (other == null) {
        return;
      }
      // Only nonzero source values overwrite, so a merge can never reset a field back to zero.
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
      // Combines both unknown-field sets; the result may stay null if neither message has any.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop; if a tag occurs more than
      // once, the last value read wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // The switch matches the full tag, including its wire type, so a known field number
          // arriving with an unexpected wire type lands here as an unknown field.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // Field 1 as varint; ReadUInt32 consumes bytes until one has its high bit clear.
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
          // Field 5 as fixed32; ReadFixed32 always consumes exactly 4 bytes.
          case 45: {
            WHEN = input.ReadFixed32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Message of ten fields. Numbers 1, 6 and 8 use fixed32, number 2 is a 64-bit varint, and the
  /// rest are 32-bit varints.
  /// </summary>
  public sealed class Status2V1 : pb::IMessage<Status2V1> {
    private static readonly pb::MessageParser<Status2V1> _parser = new pb::MessageParser<Status2V1>(() => new Status2V1());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Status2V1> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Resolves by position, so it depends on this message being entry 4 in the generated
      // descriptor's message list.
      get { return global::Phase1.Phase1Reflection.Descriptor.MessageTypes[4]; }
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
      // All ten fields are copied by value; only the unknown-field set is deep-cloned.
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
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Status2V1 Clone() {
      return new Status2V1(this);
    }

    /// <summary>Field number for the "VIRTUALID" field.</summary>
    public const int VIRTUALIDFieldNumber = 1;
    private uint vIRTUALID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint VIRTUALID {
      get { return vIRTUALID_; }
      set {
        vIRTUALID_ = value;
      }
    }

    /// <summary>Field number for the "SENSORHWID" field.</summary>
    public const int SENSORHWIDFieldNumber = 2;
    /// <summary>
    /// The only 64-bit field; as a varint it takes 1 to 10 bytes depending on magnitude.
    /// </summary>
    private ulong sENSORHWID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ulong SENSORHWID {
      get { return sENSORHWID_; }
      set {
        sENSORHWID_ = value;
      }
    }

    /// <summary>Field number for the "HARDWAREVERSION" field.</summary>
    public const int HARDWAREVERSIONFieldNumber = 3;
    private uint hARDWAREVERSION_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint HARDWAREVERSION {
      get { return hARDWAREVERSION_; }
      set {
        hARDWAREVERSION_ = value;
      }
    }

    /// <summary>Field number for the "FIRMWAREVERSION" field.</summary>
    public const int FIRMWAREVERSIONFieldNumber = 4;
    private uint fIRMWAREVERSION_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint FIRMWAREVERSION {
      get { return fIRMWAREVERSION_; }
      set {
        fIRMWAREVERSION_ = value;
      }
    }

    /// <summary>Field number for the "DEVICETYPE" field.</summary>
    public const int DEVICETYPEFieldNumber = 5;
    private uint dEVICETYPE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint DEVICETYPE {
      get { return dEVICETYPE_; }
      set {
        dEVICETYPE_ = value;
      }
    }

    /// <summary>Field number for the "TIMESTAMP" field.</summary>
    public const int TIMESTAMPFieldNumber = 6;
    private uint tIMESTAMP_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint TIMESTAMP {
      get { return tIMESTAMP_; }
      set {
        tIMESTAMP_ = value;
      }
    }

    /// <summary>Field number for the "NODETYPE" field.</summary>
    public const int NODETYPEFieldNumber = 7;
    private uint nODETYPE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint NODETYPE {
      get { return nODETYPE_; }
      set {
        nODETYPE_ = value;
      }
    }

    /// <summary>Field number for the "CONFIGURATIONCRC" field.</summary>
    public const int CONFIGURATIONCRCFieldNumber = 8;
    private uint cONFIGURATIONCRC_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CONFIGURATIONCRC {
      get { return cONFIGURATIONCRC_; }
      set {
        cONFIGURATIONCRC_ = value;
      }
    }

    /// <summary>Field number for the "TEMPERATUREMAX" field.</summary>
    public const int TEMPERATUREMAXFieldNumber = 9;
    private uint tEMPERATUREMAX_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint TEMPERATUREMAX {
      get { return tEMPERATUREMAX_; }
      set {
        tEMPERATUREMAX_ = value;
      }
    }

    /// <summary>Field number for the "TEMPERATUREMIN" field.</summary>
    public const int TEMPERATUREMINFieldNumber = 10;
    private uint tEMPERATUREMIN_;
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
      // Each field is compared directly; the first mismatch returns false, and unknown fields are
      // compared last.
      if (SENSORHWID != other.SENSORHWID) return false;
      if (HARDWAREVERSION != other.HARDWAREVERSION) return false;
      if (FIRMWAREVERSION != other.FIRMWAREVERSION) return false;
      if (DEVICETYPE != other.DEVICETYPE) return false;
      if (TIMESTAMP != other.TIMESTAMP) return false;
      if (NODETYPE != other.NODETYPE) return false;
      if (CONFIGURATIONCRC != other.CONFIGURATIONCRC) return false;
      if (TEMPERATUREMAX != other.TEMPERATUREMAX) return false;
      if (TEMPERATUREMIN != other.TEMPERATUREMIN) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (VIRTUALID != 0) hash ^= VIRTUALID.GetHashCode();
      // The 0UL literal matches the ulong type; a zero value again contributes nothing to the
      // hash.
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
        // Field 1 with wire type fixed32: 1<<3|5 = 13.
        output.WriteRawTag(13);
        output.WriteFixed32(VIRTUALID);
      }
      // Field 2 with wire type varint: 2<<3|0 = 16.
      if (SENSORHWID != 0UL) {
        output.WriteRawTag(16);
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
        // Field 6 as fixed32: 6<<3|5 = 53.
        output.WriteRawTag(53);
        output.WriteFixed32(TIMESTAMP);
      }
      if (NODETYPE != 0) {
        output.WriteRawTag(56);
        output.WriteUInt32(NODETYPE);
      }
      if (CONFIGURATIONCRC != 0) {
        // Field 8 as fixed32: 8<<3|5 = 69, followed by 4 bytes.
        output.WriteRawTag(69);
        output.WriteFixed32(CONFIGURATIONCRC);
      }
      if (TEMPERATUREMAX != 0) {
        // Field 9 as varint: 9<<3|0 = 72.
        output.WriteRawTag(72);
        output.WriteUInt32(TEMPERATUREMAX);
      }
      if (TEMPERATUREMIN != 0) {
        // Field 10 as varint: 10<<3|0 = 80; this is still below 128, so the tag stays one byte.
        output.WriteRawTag(80);
        output.WriteUInt32(TEMPERATUREMIN);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Sums the tag byte plus payload for each nonzero field, mirroring WriteTo branch by branch;
      // the two methods must change together, or buffers sized from this will not match the bytes
      // written.
      int size = 0;
      if (VIRTUALID != 0) {
        // VIRTUALID, TIMESTAMP and CONFIGURATIONCRC are fixed32, so each costs 1+4 = 5 bytes when
        // nonzero.
        size += 1 + 4;
      }
      if (SENSORHWID != 0UL) {
        // A varint of a ulong: a value of 1 gives 1 byte and ulong.MaxValue gives 10, plus 1 tag
        // byte.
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
      // A null source leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Field-by-field overwrite, skipping zeros, so values already set here survive wherever the
      // source has zero.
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
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tag/value pairs until ReadTag returns 0 at the end of input.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed below, including a known field number with a different wire type,
            // is stored as unknown and not applied to a property.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // Matches the fixed32 tag of field 1, the same value WriteTo emits.
          case 13: {
            VIRTUALID = input.ReadFixed32();
            break;
          }
          // Field 2 as a 64-bit varint.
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
          // Field 6 as fixed32.
          case 53: {
            TIMESTAMP = input.ReadFixed32();
            break;
          }
          case 56: {
            NODETYPE = input.ReadUInt32();
            break;
          }
          // Field 8 as fixed32.
          case 69: {
            CONFIGURATIONCRC = input.ReadFixed32();
            break;
          }
          // Field 9 as varint.
          case 72: {
            TEMPERATUREMAX = input.ReadUInt32();
            break;
          }
          // Field 10 as varint; the switch does not require fields to arrive in number order.
          case 80: {
            TEMPERATUREMIN = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
