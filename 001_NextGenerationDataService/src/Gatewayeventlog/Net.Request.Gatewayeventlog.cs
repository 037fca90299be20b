/*
 * Defines GatewayEventlog, a message that holds one event record. The record has a timestamp, type
 * and subtype codes, a signed count, two double values and an unsigned 64-bit source value.
 * Instances are parsed from a CodedInputStream through MergeFrom, usually via Parser, or merged
 * from another instance. WriteTo and CalculateSize produce and measure the same byte layout,
 * writing each field only when it differs from its default. Tags the reader does not recognise are
 * held in _unknownFields and written back out unchanged.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Gatewayeventlog {

  /// <summary>
  /// \brief This holds an event record
  /// </summary>
  public sealed class GatewayEventlog : pb::IMessage<GatewayEventlog> {
    /// <summary>
    /// One parser is shared by all parse calls; its factory supplies a new, empty record for each
    /// parse to merge into.
    /// </summary>
    private static readonly pb::MessageParser<GatewayEventlog> _parser = new pb::MessageParser<GatewayEventlog>(() => new GatewayEventlog());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged, which is why WriteTo, CalculateSize
    /// and GetHashCode test it first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GatewayEventlog> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 relies on this message being the first type in its file descriptor.
      get { return global::Gatewayeventlog.GatewayeventlogReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GatewayEventlog() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GatewayEventlog(GatewayEventlog other) : this() {
      // Every field is a value type, so plain assignment gives a fully independent copy; only the
      // unknown field set needs cloning.
      eVENTTIMESTAMP_ = other.eVENTTIMESTAMP_;
      eVENTTYPE_ = other.eVENTTYPE_;
      eVENTSUBTYPE_ = other.eVENTSUBTYPE_;
      eVENTCOUNT_ = other.eVENTCOUNT_;
      eVENTVALUE1_ = other.eVENTVALUE1_;
      eVENTVALUE2_ = other.eVENTVALUE2_;
      eVENTSOURCE_ = other.eVENTSOURCE_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GatewayEventlog Clone() {
      return new GatewayEventlog(this);
    }

    /// <summary>Field number for the "EVENT_TIMESTAMP" field.</summary>
    public const int EVENTTIMESTAMPFieldNumber = 1;
    private long eVENTTIMESTAMP_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long EVENTTIMESTAMP {
      get { return eVENTTIMESTAMP_; }
      set {
        eVENTTIMESTAMP_ = value;
      }
    }

    /// <summary>Field number for the "EVENT_TYPE" field.</summary>
    public const int EVENTTYPEFieldNumber = 2;
    private uint eVENTTYPE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint EVENTTYPE {
      get { return eVENTTYPE_; }
      set {
        eVENTTYPE_ = value;
      }
    }

    /// <summary>Field number for the "EVENT_SUBTYPE" field.</summary>
    public const int EVENTSUBTYPEFieldNumber = 3;
    private uint eVENTSUBTYPE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint EVENTSUBTYPE {
      get { return eVENTSUBTYPE_; }
      set {
        eVENTSUBTYPE_ = value;
      }
    }

    /// <summary>Field number for the "EVENT_COUNT" field.</summary>
    public const int EVENTCOUNTFieldNumber = 4;
    /// <summary>
    /// This count is read and written with the zigzag SInt32 encoding, which keeps small negative
    /// counts short on the wire.
    /// </summary>
    private int eVENTCOUNT_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int EVENTCOUNT {
      get { return eVENTCOUNT_; }
      set {
        eVENTCOUNT_ = value;
      }
    }

    /// <summary>Field number for the "EVENT_VALUE1" field.</summary>
    public const int EVENTVALUE1FieldNumber = 5;
    private double eVENTVALUE1_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double EVENTVALUE1 {
      get { return eVENTVALUE1_; }
      set {
        eVENTVALUE1_ = value;
      }
    }

    /// <summary>Field number for the "EVENT_VALUE2" field.</summary>
    public const int EVENTVALUE2FieldNumber = 6;
    private double eVENTVALUE2_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double EVENTVALUE2 {
      get { return eVENTVALUE2_; }
      set {
        eVENTVALUE2_ = value;
      }
    }

    /// <summary>Field number for the "EVENT_SOURCE" field.</summary>
    public const int EVENTSOURCEFieldNumber = 7;
    private ulong eVENTSOURCE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ulong EVENTSOURCE {
      get { return eVENTSOURCE_; }
      set {
        eVENTSOURCE_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GatewayEventlog);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GatewayEventlog other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (EVENTTIMESTAMP != other.EVENTTIMESTAMP) return false;
      if (EVENTTYPE != other.EVENTTYPE) return false;
      if (EVENTSUBTYPE != other.EVENTSUBTYPE) return false;
      if (EVENTCOUNT != other.EVENTCOUNT) return false;
      // Doubles are compared by their bit patterns. Two NaN values with the same bits are
      // therefore equal, and 0.0 differs from -0.0, unlike with the == operator.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(EVENTVALUE1, other.EVENTVALUE1)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(EVENTVALUE2, other.EVENTVALUE2)) return false;
      if (EVENTSOURCE != other.EVENTSOURCE) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Zero fields are skipped, so a record with every field at its default hashes to 1. The
      // double hashes come from the same bitwise comparer that Equals uses.
      if (EVENTTIMESTAMP != 0L) hash ^= EVENTTIMESTAMP.GetHashCode();
      if (EVENTTYPE != 0) hash ^= EVENTTYPE.GetHashCode();
      if (EVENTSUBTYPE != 0) hash ^= EVENTSUBTYPE.GetHashCode();
      if (EVENTCOUNT != 0) hash ^= EVENTCOUNT.GetHashCode();
      if (EVENTVALUE1 != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(EVENTVALUE1);
      if (EVENTVALUE2 != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(EVENTVALUE2);
      if (EVENTSOURCE != 0UL) hash ^= EVENTSOURCE.GetHashCode();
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
      // Each tag is the field number times eight plus the wire type. 8, 16, 24, 32 and 56 are
      // varint fields 1, 2, 3, 4 and 7, while 41 and 49 are fields 5 and 6 with wire type 1, a
      // fixed 8-byte value.
      if (EVENTTIMESTAMP != 0L) {
        output.WriteRawTag(8);
        // A negative timestamp is encoded as a ten-byte varint, because its sign bit makes the
        // unsigned varint value very large.
        output.WriteInt64(EVENTTIMESTAMP);
      }
      if (EVENTTYPE != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(EVENTTYPE);
      }
      if (EVENTSUBTYPE != 0) {
        output.WriteRawTag(24);
        output.WriteUInt32(EVENTSUBTYPE);
      }
      if (EVENTCOUNT != 0) {
        output.WriteRawTag(32);
        // Zigzag maps -1 to 1, 1 to 2 and -2 to 3, so a count of -1 is written as the single byte
        // 1 after its tag.
        output.WriteSInt32(EVENTCOUNT);
      }
      // The != 0D test treats -0.0 as zero, so a negative zero is not written and reads back as
      // positive zero. NaN is not equal to zero, so it is written.
      if (EVENTVALUE1 != 0D) {
        output.WriteRawTag(41);
        output.WriteDouble(EVENTVALUE1);
      }
      if (EVENTVALUE2 != 0D) {
        output.WriteRawTag(49);
        output.WriteDouble(EVENTVALUE2);
      }
      if (EVENTSOURCE != 0UL) {
        output.WriteRawTag(56);
        output.WriteUInt64(EVENTSOURCE);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (EVENTTIMESTAMP != 0L) {
        // Each size step mirrors the matching branch of WriteTo. The leading 1 is the tag byte,
        // which stays one byte for field numbers up to 15.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(EVENTTIMESTAMP);
      }
      if (EVENTTYPE != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(EVENTTYPE);
      }
      if (EVENTSUBTYPE != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(EVENTSUBTYPE);
      }
      if (EVENTCOUNT != 0) {
        // For example, an EVENTCOUNT of -1 zigzags to 1, ComputeSInt32Size returns 1, and the
        // field adds 2 bytes in all.
        size += 1 + pb::CodedOutputStream.ComputeSInt32Size(EVENTCOUNT);
      }
      if (EVENTVALUE1 != 0D) {
        // A double always takes its tag byte plus eight bytes, whatever the value.
        size += 1 + 8;
      }
      if (EVENTVALUE2 != 0D) {
        size += 1 + 8;
      }
      if (EVENTSOURCE != 0UL) {
        size += 1 + pb::CodedOutputStream.ComputeUInt64Size(EVENTSOURCE);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GatewayEventlog other) {
      if (other == null) {
        return;
      }
      // Only non-default source values overwrite, so a zero in other never clears a value already
      // set here. Likewise, a -0.0 in either double field of other is ignored.
      if (other.EVENTTIMESTAMP != 0L) {
        EVENTTIMESTAMP = other.EVENTTIMESTAMP;
      }
      if (other.EVENTTYPE != 0) {
        EVENTTYPE = other.EVENTTYPE;
      }
      if (other.EVENTSUBTYPE != 0) {
        EVENTSUBTYPE = other.EVENTSUBTYPE;
      }
      if (other.EVENTCOUNT != 0) {
        EVENTCOUNT = other.EVENTCOUNT;
      }
      if (other.EVENTVALUE1 != 0D) {
        EVENTVALUE1 = other.EVENTVALUE1;
      }
      if (other.EVENTVALUE2 != 0D) {
        EVENTVALUE2 = other.EVENTVALUE2;
      }
      if (other.EVENTSOURCE != 0UL) {
        EVENTSOURCE = other.EVENTSOURCE;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop runs until ReadTag returns 0 at the end of input. A field that appears more than
      // once keeps its last value.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags, including a known field number sent with another wire type, go
            // into _unknownFields so that WriteTo can emit them again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            EVENTTIMESTAMP = input.ReadInt64();
            break;
          }
          case 16: {
            EVENTTYPE = input.ReadUInt32();
            break;
          }
          case 24: {
            EVENTSUBTYPE = input.ReadUInt32();
            break;
          }
          case 32: {
            // ReadSInt32 undoes the zigzag mapping, so wire value 3 becomes -2, matching what
            // WriteSInt32 produced.
            EVENTCOUNT = input.ReadSInt32();
            break;
          }
          case 41: {
            EVENTVALUE1 = input.ReadDouble();
            break;
          }
          case 49: {
            EVENTVALUE2 = input.ReadDouble();
            break;
          }
          case 56: {
            EVENTSOURCE = input.ReadUInt64();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
