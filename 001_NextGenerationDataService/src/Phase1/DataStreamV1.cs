/*
 * DataStreamV1 is a Protocol Buffers message with seven unsigned integer fields and a "stream"
 * oneof that holds at most one of seven byte payloads. The payloads share one object slot, and a
 * case tag records which payload is active. WriteTo and CalculateSize must agree byte for byte,
 * because callers size buffers from CalculateSize before writing. The two MergeFrom overloads are
 * the only way data enters from another instance or from the wire. Clone, Equals and GetHashCode
 * all rely on the same rule: zero scalars and inactive oneof cases count as absent.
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
/// Message DataStreamV1
/// </summary>
public sealed class DataStreamV1 : pb::IMessage<DataStreamV1> {
  /// <summary>
  /// Stays null until MergeFrom reads a tag that no case handles, or merges from an instance that
  /// has one; WriteTo and CalculateSize skip it while null.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>
  /// Each field-number constant is shifted left by three and combined with a wire type to give the
  /// tags in WriteTo and MergeFrom; for example 1 &lt;&lt; 3 | 0 gives tag 8.
  /// </summary>
  public const int OVERALLVALUEFieldNumber = 1;
  private uint oVERALLVALUE_;

  public const int ALARMSTATEFieldNumber = 2;
  private uint aLARMSTATE_;

  public const int TEMPERATUREFieldNumber = 3;
  private uint tEMPERATURE_;

  public const int TIMESTAMPFieldNumber = 4;
  private uint tIMESTAMP_;

  public const int TOTALFRAGMENTSFieldNumber = 5;
  private uint tOTALFRAGMENTS_;

  public const int FRAGMENTIDFieldNumber = 6;
  private uint fRAGMENTID_;

  public const int DATASTREAMCRC32FieldNumber = 7;
  private uint dATASTREAMCRC32_;



  /// <summary>
  /// Field numbers 8 to 14 belong to the oneof, so setting any of them replaces whatever payload
  /// was stored before.
  /// </summary>
  public const int ACCTWFFieldNumber = 8;
  public const int VELTWFFieldNumber = 9;
  public const int ENV1TWFFieldNumber = 10;
  public const int ENV2TWFFieldNumber = 11;
  public const int ENV3TWFFieldNumber = 12;
  public const int ENV4TWFFieldNumber = 13;
  public const int TEMPHISTORYFieldNumber = 14;
  /// <summary>
  /// Holds the active oneof payload as a ByteString, or null when streamCase_ is None; the getters
  /// cast it only after checking streamCase_.
  /// </summary>
  private object stream_;
  /// <summary>Enum of possible cases for the "stream" oneof.</summary>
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
  public static pb::MessageParser<DataStreamV1> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 2 selects the third message type in the Phase1Reflection file descriptor, so the
    // message order in that descriptor must stay in step with this index.
    get { return global::Phase1.Phase1Reflection.Descriptor.MessageTypes[2]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  /// <summary>
  /// The factory gives each parse a fresh, empty instance, so parsed values never leak between
  /// calls.
  /// </summary>
  private static readonly pb::MessageParser<DataStreamV1> _parser = new pb::MessageParser<DataStreamV1>(() => new DataStreamV1());

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public DataStreamV1() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public DataStreamV1(DataStreamV1 other) : this() {
    // The scalar fields are copied directly. The oneof is copied through its property setter, so
    // the case tag is set along with the payload.
    oVERALLVALUE_ = other.oVERALLVALUE_;
    aLARMSTATE_ = other.aLARMSTATE_;
    tEMPERATURE_ = other.tEMPERATURE_;
    tIMESTAMP_ = other.tIMESTAMP_;
    tOTALFRAGMENTS_ = other.tOTALFRAGMENTS_;
    fRAGMENTID_ = other.fRAGMENTID_;
    dATASTREAMCRC32_ = other.dATASTREAMCRC32_;
    // ByteString is immutable, so the copy can share the payload instance with other without risk
    // of aliasing changes.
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

    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public DataStreamV1 Clone() {
    return new DataStreamV1(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint OVERALLVALUE {
    get { return oVERALLVALUE_; }
    set {
      oVERALLVALUE_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint ALARMSTATE {
    get { return aLARMSTATE_; }
    set {
      aLARMSTATE_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint TEMPERATURE {
    get { return tEMPERATURE_; }
    set {
      tEMPERATURE_ = value;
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
  public uint TOTALFRAGMENTS {
    get { return tOTALFRAGMENTS_; }
    set {
      tOTALFRAGMENTS_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint FRAGMENTID {
    get { return fRAGMENTID_; }
    set {
      fRAGMENTID_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint DATASTREAMCRC32 {
    get { return dATASTREAMCRC32_; }
    set {
      dATASTREAMCRC32_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString ACCTWF {
    // Reading a case that is not active returns ByteString.Empty rather than null or the other
    // case's bytes. Callers must check StreamCase to tell "unset" from "set to empty".
    get { return streamCase_ == StreamOneofCase.ACCTWF ? (pb::ByteString) stream_ : pb::ByteString.Empty; }
    set {
      // CheckNotNull throws on null, so a null can never be stored as an active payload. Use
      // ClearStream to unset the oneof.
      stream_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      streamCase_ = StreamOneofCase.ACCTWF;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString VELTWF {
    // Same pattern as ACCTWF: Empty unless VELTWF is the active case, and assigning switches the
    // case and drops the previous payload.
    get { return streamCase_ == StreamOneofCase.VELTWF ? (pb::ByteString) stream_ : pb::ByteString.Empty; }
    set {
      stream_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      streamCase_ = StreamOneofCase.VELTWF;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString ENV1TWF {
    // Assigning ENV1TWF to an empty ByteString still makes ENV1TWF the active case, and WriteTo
    // then emits it.
    get { return streamCase_ == StreamOneofCase.ENV1TWF ? (pb::ByteString) stream_ : pb::ByteString.Empty; }
    set {
      stream_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      streamCase_ = StreamOneofCase.ENV1TWF;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString ENV2TWF {
    get { return streamCase_ == StreamOneofCase.ENV2TWF ? (pb::ByteString) stream_ : pb::ByteString.Empty; }
    set {
      stream_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      streamCase_ = StreamOneofCase.ENV2TWF;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString ENV3TWF {
    get { return streamCase_ == StreamOneofCase.ENV3TWF ? (pb::ByteString) stream_ : pb::ByteString.Empty; }
    set {
      stream_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      streamCase_ = StreamOneofCase.ENV3TWF;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString ENV4TWF {
    get { return streamCase_ == StreamOneofCase.ENV4TWF ? (pb::ByteString) stream_ : pb::ByteString.Empty; }
    set {
      stream_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      streamCase_ = StreamOneofCase.ENV4TWF;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString TEMPHISTORY {
    get { return streamCase_ == StreamOneofCase.TEMPHISTORY ? (pb::ByteString) stream_ : pb::ByteString.Empty; }
    set {
      stream_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      streamCase_ = StreamOneofCase.TEMPHISTORY;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public StreamOneofCase StreamCase {
    get { return streamCase_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void ClearStream() {
    // Resetting the case alone would already make every getter return Empty. Nulling stream_ as
    // well releases the payload reference.
    streamCase_ = StreamOneofCase.None;
    stream_ = null;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as DataStreamV1);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(DataStreamV1 other) {
    // A null argument, including one produced by the failed "as" cast in the object overload,
    // compares unequal.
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
    // Comparing all seven getters is enough for the payloads, because inactive cases all read as
    // Empty.
    if (ACCTWF != other.ACCTWF) return false;
    if (VELTWF != other.VELTWF) return false;
    if (ENV1TWF != other.ENV1TWF) return false;
    if (ENV2TWF != other.ENV2TWF) return false;
    if (ENV3TWF != other.ENV3TWF) return false;
    if (ENV4TWF != other.ENV4TWF) return false;
    if (TEMPHISTORY != other.TEMPHISTORY) return false;
    // This check catches instances whose payload bytes match but whose case differs. For example,
    // ACCTWF set to Empty and an unset oneof both read Empty everywhere, but their cases are
    // ACCTWF and None.
    if (StreamCase != other.StreamCase) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Fields are XORed into a seed of 1, and zero scalars are skipped, so a zero field hashes the
    // same as one never set, which matches Equals.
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
    // Mixing in the case number keeps an empty payload in different cases from producing the same
    // hash.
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

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Scalars at zero are left out of the output, so a reader cannot tell an explicit zero from an
    // absent field.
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
      // Tag 37 is field 4 with wire type 5, so TIMESTAMP is always written as four little-endian
      // bytes rather than as a varint. DATASTREAMCRC32 at tag 61 is field 7, written the same way.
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
    // The oneof is written whenever its case is active, even if the payload is empty. Tag 66 is
    // field 8 with wire type 2, a length-prefixed byte block.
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
    // Unknown fields go after all known ones, so a message that passes through this type keeps
    // fields it does not understand.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // Each tag is counted as one byte, because the largest tag here, 114, is below 128 and fits in
    // a single varint byte. This breaks if a field number above 15 is added.
    int size = 0;
    if (OVERALLVALUE != 0) {
      // The size here is 1 plus the varint length. For example, OVERALLVALUE = 300 encodes as two
      // varint bytes, so this adds 3.
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(OVERALLVALUE);
    }
    if (ALARMSTATE != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ALARMSTATE);
    }
    if (TEMPERATURE != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(TEMPERATURE);
    }
    if (TIMESTAMP != 0) {
      // Fixed32 fields always cost one tag byte plus four data bytes, whatever the value.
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
      // ComputeBytesSize includes the length prefix. For example, a 10-byte ACCTWF adds 1 + (1 +
      // 10) = 12.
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
    // Merging from null does nothing, and this instance is left unchanged.
    if (other == null) {
      return;
    }
    // Only nonzero values overwrite, so a merge can set a scalar but never clear one back to zero.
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
    // If other has an active case, it replaces this instance's payload even when the case differs.
    // For example, this with VELTWF merged with other holding ACCTWF ends with ACCTWF only. If
    // other has None, this instance's payload is kept.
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

    // Unknown fields from both sides are combined rather than replaced.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of input, which ends the loop. Fields may arrive in any order,
    // and a repeated tag overwrites the earlier value.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // An unrecognised tag is stored rather than dropped. This includes a known field number
          // sent with an unexpected wire type, for example field 4 sent as a varint with tag 32
          // instead of 37.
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
        case 37: {
          // The read method must match the wire type in the tag. Tag 37 is fixed32, so ReadFixed32
          // takes exactly four bytes.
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
        case 66: {
          // Each oneof tag goes through its property setter, so when several payload tags appear
          // in one stream, the last one read decides both the case and the bytes.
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
          // TEMPHISTORY, tag 114, is field 14 with wire type 2. Like the other payload tags, it
          // replaces any earlier oneof value read from this stream.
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
