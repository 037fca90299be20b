/*
 * Holds one protobuf message made of seven unsigned 32-bit header fields and at most one byte
 * payload, which is picked from seven alternatives that share a single slot. Bytes are parsed
 * through Parser, which creates an empty instance and fills it with MergeFrom(CodedInputStream).
 * Output comes from WriteTo, and CalculateSize must predict WriteTo's byte count exactly. The
 * payload lives in stream_ and its kind in streamCase_, and every accessor, Equals, GetHashCode
 * and the writers read both together. A scalar holding zero counts as absent, so it is neither
 * written nor merged.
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
  /// Implements IMessage so the protobuf runtime can parse, write, merge, clone and format this
  /// type through the members below.
  /// </summary>
  public sealed class DataStreamV1 : pb::IMessage<DataStreamV1> {
    /// <summary>
    /// Shared parser whose factory always starts from a fresh empty instance, so no state leaks
    /// between parses.
    /// </summary>
    private static readonly pb::MessageParser<DataStreamV1> _parser = new pb::MessageParser<DataStreamV1>(() => new DataStreamV1());
    /// <summary>
    /// Fields whose tags the parse switch does not recognise are kept here so a read-then-write
    /// round trip keeps them. It stays null until the first such field is seen.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<DataStreamV1> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up entry 2 of the reflection descriptor's message list, so this index must match
      // this message's position there.
      get { return global::SensorProto.SensorReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DataStreamV1() {
    }

    /// <summary>
    /// Scalars are copied by value. The payload goes through its property setter, so streamCase_ is
    /// set too. The ByteString instance is shared, which holds because ByteString is immutable.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DataStreamV1(DataStreamV1 other) : this() {
      oVERALLVALUE_ = other.oVERALLVALUE_;
      aLARMSTATE_ = other.aLARMSTATE_;
      tEMPERATURE_ = other.tEMPERATURE_;
      tIMESTAMP_ = other.tIMESTAMP_;
      tOTALFRAGMENTS_ = other.tOTALFRAGMENTS_;
      fRAGMENTID_ = other.fRAGMENTID_;
      dATASTREAMCRC32_ = other.dATASTREAMCRC32_;
      // When the source has no payload (None), nothing is assigned and this copy keeps the default
      // None case.
      switch (other.StreamCase) {
        case StreamOneofCase.ACCTWF:
          ACCTWF = other.ACCTWF;
          break;
        case StreamOneofCase.VELTWF:
          VELTWF = other.VELTWF;
          break;
        case StreamOneofCase.ENV1TWF:
          ENV1TWF = other.ENV1TWF;
          break;
        case StreamOneofCase.ENV2TWF:
          ENV2TWF = other.ENV2TWF;
          break;
        case StreamOneofCase.ENV3TWF:
          ENV3TWF = other.ENV3TWF;
          break;
        case StreamOneofCase.ENV4TWF:
          ENV4TWF = other.ENV4TWF;
          break;
        case StreamOneofCase.TEMPHISTORY:
          TEMPHISTORY = other.TEMPHISTORY;
          break;
      }

      // Unknown fields are cloned rather than shared, so later merges into either message do not
      // affect the other.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DataStreamV1 Clone() {
      return new DataStreamV1(this);
    }

    /// <summary>Field number for the "OVERALLVALUE" field.</summary>
    public const int OVERALLVALUEFieldNumber = 1;
    /// <summary>
    /// A value of 0 is the default and is treated as unset by WriteTo, CalculateSize, MergeFrom and
    /// GetHashCode.
    /// </summary>
    private uint oVERALLVALUE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint OVERALLVALUE {
      get { return oVERALLVALUE_; }
      set {
        oVERALLVALUE_ = value;
      }
    }

    /// <summary>Field number for the "ALARMSTATE" field.</summary>
    public const int ALARMSTATEFieldNumber = 2;
    private uint aLARMSTATE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ALARMSTATE {
      get { return aLARMSTATE_; }
      set {
        aLARMSTATE_ = value;
      }
    }

    /// <summary>Field number for the "TEMPERATURE" field.</summary>
    public const int TEMPERATUREFieldNumber = 3;
    private uint tEMPERATURE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint TEMPERATURE {
      get { return tEMPERATURE_; }
      set {
        tEMPERATURE_ = value;
      }
    }

    /// <summary>Field number for the "TIMESTAMP" field.</summary>
    public const int TIMESTAMPFieldNumber = 4;
    /// <summary>
    /// Unlike the varint scalars, this value is written as fixed32, so it always takes 4 bytes on
    /// the wire whatever its size.
    /// </summary>
    private uint tIMESTAMP_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint TIMESTAMP {
      get { return tIMESTAMP_; }
      set {
        tIMESTAMP_ = value;
      }
    }

    /// <summary>Field number for the "TOTALFRAGMENTS" field.</summary>
    public const int TOTALFRAGMENTSFieldNumber = 5;
    private uint tOTALFRAGMENTS_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint TOTALFRAGMENTS {
      get { return tOTALFRAGMENTS_; }
      set {
        tOTALFRAGMENTS_ = value;
      }
    }

    /// <summary>Field number for the "FRAGMENTID" field.</summary>
    public const int FRAGMENTIDFieldNumber = 6;
    private uint fRAGMENTID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint FRAGMENTID {
      get { return fRAGMENTID_; }
      set {
        fRAGMENTID_ = value;
      }
    }

    /// <summary>Field number for the "DATASTREAMCRC32" field.</summary>
    public const int DATASTREAMCRC32FieldNumber = 7;
    /// <summary>
    /// Also encoded as fixed32, like TIMESTAMP, so its size is a constant 4 bytes.
    /// </summary>
    private uint dATASTREAMCRC32_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint DATASTREAMCRC32 {
      get { return dATASTREAMCRC32_; }
      set {
        dATASTREAMCRC32_ = value;
      }
    }

    /// <summary>Field number for the "ACCTWF" field.</summary>
    public const int ACCTWFFieldNumber = 8;
    /// <summary>
    /// The getter returns ByteString.Empty unless this is the active case. Setting it switches the
    /// case and drops any payload held for another case, because all seven share stream_.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString ACCTWF {
      get { return streamCase_ == StreamOneofCase.ACCTWF ? (pb::ByteString) stream_ : pb::ByteString.Empty; }
      set {
        // A null value throws here before any state changes. Assigning ByteString.Empty still
        // marks this case as active.
        stream_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        streamCase_ = StreamOneofCase.ACCTWF;
      }
    }

    /// <summary>Field number for the "VELTWF" field.</summary>
    public const int VELTWFFieldNumber = 9;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString VELTWF {
      get { return streamCase_ == StreamOneofCase.VELTWF ? (pb::ByteString) stream_ : pb::ByteString.Empty; }
      set {
        stream_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        streamCase_ = StreamOneofCase.VELTWF;
      }
    }

    /// <summary>Field number for the "ENV1TWF" field.</summary>
    public const int ENV1TWFFieldNumber = 10;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString ENV1TWF {
      get { return streamCase_ == StreamOneofCase.ENV1TWF ? (pb::ByteString) stream_ : pb::ByteString.Empty; }
      set {
        stream_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        streamCase_ = StreamOneofCase.ENV1TWF;
      }
    }

    /// <summary>Field number for the "ENV2TWF" field.</summary>
    public const int ENV2TWFFieldNumber = 11;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString ENV2TWF {
      get { return streamCase_ == StreamOneofCase.ENV2TWF ? (pb::ByteString) stream_ : pb::ByteString.Empty; }
      set {
        stream_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        streamCase_ = StreamOneofCase.ENV2TWF;
      }
    }

    /// <summary>Field number for the "ENV3TWF" field.</summary>
    public const int ENV3TWFFieldNumber = 12;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString ENV3TWF {
      get { return streamCase_ == StreamOneofCase.ENV3TWF ? (pb::ByteString) stream_ : pb::ByteString.Empty; }
      set {
        stream_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        streamCase_ = StreamOneofCase.ENV3TWF;
      }
    }

    /// <summary>Field number for the "ENV4TWF" field.</summary>
    public const int ENV4TWFFieldNumber = 13;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString ENV4TWF {
      get { return streamCase_ == StreamOneofCase.ENV4TWF ? (pb::ByteString) stream_ : pb::ByteString.Empty; }
      set {
        stream_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        streamCase_ = StreamOneofCase.ENV4TWF;
      }
    }

    /// <summary>Field number for the "TEMPHISTORY" field.</summary>
    public const int TEMPHISTORYFieldNumber = 14;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString TEMPHISTORY {
      get { return streamCase_ == StreamOneofCase.TEMPHISTORY ? (pb::ByteString) stream_ : pb::ByteString.Empty; }
      set {
        stream_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        streamCase_ = StreamOneofCase.TEMPHISTORY;
      }
    }

    /// <summary>
    /// Holds the active payload as an object. It only has meaning when read together with
    /// streamCase_.
    /// </summary>
    private object stream_;
    /// <summary>
    /// Each member's value equals its field number, which is what lets GetHashCode mix the case in
    /// as an int.
    /// </summary>
    public enum StreamOneofCase {
      None = 0,
      ACCTWF = 8,
      VELTWF = 9,
      ENV1TWF = 10,
      ENV2TWF = 11,
      ENV3TWF = 12,
      ENV4TWF = 13,
      TEMPHISTORY = 14,
    }
    private StreamOneofCase streamCase_ = StreamOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StreamOneofCase StreamCase {
      get { return streamCase_; }
    }

    /// <summary>
    /// Resets the payload to no case. Afterwards every payload getter returns Empty and none is
    /// written.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearStream() {
      streamCase_ = StreamOneofCase.None;
      stream_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as DataStreamV1);
    }

    /// <summary>
    /// Compares through the properties, so two zero scalars match whether or not they were ever
    /// set.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(DataStreamV1 other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (OVERALLVALUE != other.OVERALLVALUE) return false;
      if (ALARMSTATE != other.ALARMSTATE) return false;
      if (TEMPERATURE != other.TEMPERATURE) return false;
      if (TIMESTAMP != other.TIMESTAMP) return false;
      if (TOTALFRAGMENTS != other.TOTALFRAGMENTS) return false;
      if (FRAGMENTID != other.FRAGMENTID) return false;
      if (DATASTREAMCRC32 != other.DATASTREAMCRC32) return false;
      // Inactive cases read as Empty on both sides and so compare equal, leaving only the active
      // payload to decide.
      if (ACCTWF != other.ACCTWF) return false;
      if (VELTWF != other.VELTWF) return false;
      if (ENV1TWF != other.ENV1TWF) return false;
      if (ENV2TWF != other.ENV2TWF) return false;
      if (ENV3TWF != other.ENV3TWF) return false;
      if (ENV4TWF != other.ENV4TWF) return false;
      if (TEMPHISTORY != other.TEMPHISTORY) return false;
      // Needed because the payload getters alone cannot tell an active case holding Empty bytes
      // from no case at all. For example, ACCTWF set to Empty versus None differ only here.
      if (StreamCase != other.StreamCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (OVERALLVALUE != 0) hash ^= OVERALLVALUE.GetHashCode();
      if (ALARMSTATE != 0) hash ^= ALARMSTATE.GetHashCode();
      if (TEMPERATURE != 0) hash ^= TEMPERATURE.GetHashCode();
      if (TIMESTAMP != 0) hash ^= TIMESTAMP.GetHashCode();
      if (TOTALFRAGMENTS != 0) hash ^= TOTALFRAGMENTS.GetHashCode();
      if (FRAGMENTID != 0) hash ^= FRAGMENTID.GetHashCode();
      if (DATASTREAMCRC32 != 0) hash ^= DATASTREAMCRC32.GetHashCode();
      if (streamCase_ == StreamOneofCase.ACCTWF) hash ^= ACCTWF.GetHashCode();
      if (streamCase_ == StreamOneofCase.VELTWF) hash ^= VELTWF.GetHashCode();
      if (streamCase_ == StreamOneofCase.ENV1TWF) hash ^= ENV1TWF.GetHashCode();
      if (streamCase_ == StreamOneofCase.ENV2TWF) hash ^= ENV2TWF.GetHashCode();
      if (streamCase_ == StreamOneofCase.ENV3TWF) hash ^= ENV3TWF.GetHashCode();
      if (streamCase_ == StreamOneofCase.ENV4TWF) hash ^= ENV4TWF.GetHashCode();
      if (streamCase_ == StreamOneofCase.TEMPHISTORY) hash ^= TEMPHISTORY.GetHashCode();
      // Mixing in the case number separates an active but empty payload from None, matching the
      // StreamCase check in Equals.
      hash ^= (int) streamCase_;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes fields in ascending field-number order. Each raw tag is (field number &lt;&lt; 3) |
    /// wire type. For example, OVERALLVALUE is field 1, varint type 0, giving 8. TIMESTAMP is field
    /// 4, fixed32 type 5, giving 37. ACCTWF is field 8, length-delimited type 2, giving 66.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (OVERALLVALUE != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(OVERALLVALUE);
      }
      if (ALARMSTATE != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(ALARMSTATE);
      }
      if (TEMPERATURE != 0) {
        output.WriteRawTag(24);
        output.WriteUInt32(TEMPERATURE);
      }
      if (TIMESTAMP != 0) {
        output.WriteRawTag(37);
        output.WriteFixed32(TIMESTAMP);
      }
      if (TOTALFRAGMENTS != 0) {
        output.WriteRawTag(40);
        output.WriteUInt32(TOTALFRAGMENTS);
      }
      if (FRAGMENTID != 0) {
        output.WriteRawTag(48);
        output.WriteUInt32(FRAGMENTID);
      }
      if (DATASTREAMCRC32 != 0) {
        output.WriteRawTag(61);
        output.WriteFixed32(DATASTREAMCRC32);
      }
      // Only the active case is written, and it is written even when its bytes are empty, which
      // produces the tag followed by a zero length.
      if (streamCase_ == StreamOneofCase.ACCTWF) {
        output.WriteRawTag(66);
        output.WriteBytes(ACCTWF);
      }
      if (streamCase_ == StreamOneofCase.VELTWF) {
        output.WriteRawTag(74);
        output.WriteBytes(VELTWF);
      }
      if (streamCase_ == StreamOneofCase.ENV1TWF) {
        output.WriteRawTag(82);
        output.WriteBytes(ENV1TWF);
      }
      if (streamCase_ == StreamOneofCase.ENV2TWF) {
        output.WriteRawTag(90);
        output.WriteBytes(ENV2TWF);
      }
      if (streamCase_ == StreamOneofCase.ENV3TWF) {
        output.WriteRawTag(98);
        output.WriteBytes(ENV3TWF);
      }
      if (streamCase_ == StreamOneofCase.ENV4TWF) {
        output.WriteRawTag(106);
        output.WriteBytes(ENV4TWF);
      }
      if (streamCase_ == StreamOneofCase.TEMPHISTORY) {
        output.WriteRawTag(114);
        output.WriteBytes(TEMPHISTORY);
      }
      // Unknown fields are appended after the known ones, in the order they were stored.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (OVERALLVALUE != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(OVERALLVALUE);
      }
      if (ALARMSTATE != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ALARMSTATE);
      }
      if (TEMPERATURE != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(TEMPERATURE);
      }
      if (TIMESTAMP != 0) {
        // One tag byte plus the fixed 4-byte value, whatever TIMESTAMP holds.
        size += 1 + 4;
      }
      if (TOTALFRAGMENTS != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(TOTALFRAGMENTS);
      }
      if (FRAGMENTID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(FRAGMENTID);
      }
      if (DATASTREAMCRC32 != 0) {
        size += 1 + 4;
      }
      if (streamCase_ == StreamOneofCase.ACCTWF) {
        // ComputeBytesSize counts the varint length prefix plus the data, so an empty active
        // payload adds 1 + 1 = 2.
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(ACCTWF);
      }
      if (streamCase_ == StreamOneofCase.VELTWF) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(VELTWF);
      }
      if (streamCase_ == StreamOneofCase.ENV1TWF) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(ENV1TWF);
      }
      if (streamCase_ == StreamOneofCase.ENV2TWF) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(ENV2TWF);
      }
      if (streamCase_ == StreamOneofCase.ENV3TWF) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(ENV3TWF);
      }
      if (streamCase_ == StreamOneofCase.ENV4TWF) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(ENV4TWF);
      }
      if (streamCase_ == StreamOneofCase.TEMPHISTORY) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(TEMPHISTORY);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(DataStreamV1 other) {
      if (other == null) {
        return;
      }
      if (other.OVERALLVALUE != 0) {
        OVERALLVALUE = other.OVERALLVALUE;
      }
      if (other.ALARMSTATE != 0) {
        ALARMSTATE = other.ALARMSTATE;
      }
      if (other.TEMPERATURE != 0) {
        TEMPERATURE = other.TEMPERATURE;
      }
      if (other.TIMESTAMP != 0) {
        TIMESTAMP = other.TIMESTAMP;
      }
      if (other.TOTALFRAGMENTS != 0) {
        TOTALFRAGMENTS = other.TOTALFRAGMENTS;
      }
      if (other.FRAGMENTID != 0) {
        FRAGMENTID = other.FRAGMENTID;
      }
      if (other.DATASTREAMCRC32 != 0) {
        DATASTREAMCRC32 = other.DATASTREAMCRC32;
      }
      // If other has an active payload, it replaces whatever payload this message held, even one
      // of a different case. If other is None, the current payload is kept.
      switch (other.StreamCase) {
        case StreamOneofCase.ACCTWF:
          ACCTWF = other.ACCTWF;
          break;
        case StreamOneofCase.VELTWF:
          VELTWF = other.VELTWF;
          break;
        case StreamOneofCase.ENV1TWF:
          ENV1TWF = other.ENV1TWF;
          break;
        case StreamOneofCase.ENV2TWF:
          ENV2TWF = other.ENV2TWF;
          break;
        case StreamOneofCase.ENV3TWF:
          ENV3TWF = other.ENV3TWF;
          break;
        case StreamOneofCase.ENV4TWF:
          ENV4TWF = other.ENV4TWF;
          break;
        case StreamOneofCase.TEMPHISTORY:
          TEMPHISTORY = other.TEMPHISTORY;
          break;
      }

      // Unknown fields from both messages are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // A match needs both the field number and the wire type to agree with the tag. A TIMESTAMP
      // sent as a varint (tag 32 rather than 37) lands in default and is kept as an unknown field,
      // leaving TIMESTAMP unchanged.
      switch(tag) {
          default:
            // Reads or skips the unrecognised field according to its wire type and stores it,
            // creating the set on first use.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            OVERALLVALUE = input.ReadUInt32();
            break;
          }
          case 16: {
            ALARMSTATE = input.ReadUInt32();
            break;
          }
          case 24: {
            TEMPERATURE = input.ReadUInt32();
            break;
          }
          // 37 is field 4 with wire type 5, so exactly 4 bytes are read as a little-endian
          // fixed32.
          case 37: {
            TIMESTAMP = input.ReadFixed32();
            break;
          }
          case 40: {
            TOTALFRAGMENTS = input.ReadUInt32();
            break;
          }
          case 48: {
            FRAGMENTID = input.ReadUInt32();
            break;
          }
          case 61: {
            DATASTREAMCRC32 = input.ReadFixed32();
            break;
          }
          // Assigning through the property also sets streamCase_ to ACCTWF. The later byte cases
          // do the same for their own case.
          case 66: {
            ACCTWF = input.ReadBytes();
            break;
          }
          case 74: {
            VELTWF = input.ReadBytes();
            break;
          }
          case 82: {
            ENV1TWF = input.ReadBytes();
            break;
          }
          case 90: {
            ENV2TWF = input.ReadBytes();
            break;
          }
          case 98: {
            ENV3TWF = input.ReadBytes();
            break;
          }
          case 106: {
            ENV4TWF = input.ReadBytes();
            break;
          }
          case 114: {
            TEMPHISTORY = input.ReadBytes();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
