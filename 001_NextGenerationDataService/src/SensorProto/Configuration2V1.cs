/*
 * Defines a protobuf message of eighteen configuration fields (fifteen uint values and three byte
 * strings) and implements its wire encoding by hand against Google.Protobuf. Values are set
 * through properties. WriteTo serializes them in field-number order and skips zero or empty ones,
 * while CalculateSize predicts the byte count WriteTo produces, so the two must change together.
 * Parsing goes through the static Parser, which supplies an empty instance that MergeFrom fills
 * from the input stream; tags that MergeFrom does not recognise are kept as unknown fields and
 * written back out. Clone, Equals and GetHashCode each cover the same eighteen fields plus the
 * unknown fields.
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
/// Every field starts at zero or ByteString.Empty, and that default is exactly the value WriteTo
/// leaves off the wire, so after a round trip an unset field and a field set to zero cannot be told
/// apart.
/// </summary>
public sealed class Configuration2V1 : pb::IMessage<Configuration2V1>
{
  /// <summary>
  /// One parser is shared by all callers; its factory lambda creates the fresh instance that each
  /// parse merges into.
  /// </summary>
  private static readonly pb::MessageParser<Configuration2V1> _parser = new pb::MessageParser<Configuration2V1>(() => new Configuration2V1());
  /// <summary>
  /// Holds wire fields that match no case in the stream MergeFrom; null means there are none, which
  /// is why WriteTo, CalculateSize and GetHashCode test it before use.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  /// <summary>
  /// Field 1 is carried as fixed32 (wire type 5), so whenever it is nonzero it costs four bytes
  /// after its tag, whatever its value.
  /// </summary>
  private uint cONFIGURATION2CRC_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint CONFIGURATION2CRC {
    get { return cONFIGURATION2CRC_; }
    set {
      cONFIGURATION2CRC_ = value;
    }
  }

  /// <summary>Field number for the "CONFIGURATION2CRC" field.</summary>
  public const int CONFIGURATION2CRCFieldNumber = 1;
  private uint mESHPANID_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint MESHPANID {
    get { return mESHPANID_; }
    set {
      mESHPANID_ = value;
    }
  }

  /// <summary>Field number for the "MESH_PANID" field.</summary>
  public const int MESHPANIDFieldNumber = 2;
  /// <summary>
  /// Byte strings start as ByteString.Empty rather than null, so the Length checks in WriteTo,
  /// CalculateSize, GetHashCode and MergeFrom never meet a null; the setter keeps that rule by
  /// rejecting null through CheckNotNull.
  /// </summary>
  private pb::ByteString mESHENCRYPTIONKEY_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString MESHENCRYPTIONKEY {
    get { return mESHENCRYPTIONKEY_; }
    set {
      mESHENCRYPTIONKEY_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "MESH_ENCRYPTIONKEY" field.</summary>
  public const int MESHENCRYPTIONKEYFieldNumber = 3;
  private uint vIRTUALID_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint VIRTUALID {
    get { return vIRTUALID_; }
    set {
      vIRTUALID_ = value;
    }
  }

  /// <summary>Field number for the "VIRTUALID" field.</summary>
  public const int VIRTUALIDFieldNumber = 4;
  /// <summary>
  /// Unlike the fixed32 fields around it, field 5 is encoded as a varint (wire type 0), so small
  /// values are cheaper: 5 takes one byte and 300 takes two.
  /// </summary>
  private uint nODETYPE_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint NODETYPE {
    get { return nODETYPE_; }
    set {
      nODETYPE_ = value;
    }
  }

  /// <summary>Field number for the "NODETYPE" field.</summary>
  public const int NODETYPEFieldNumber = 5;
  private pb::ByteString lOCATIONSTRING_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString LOCATIONSTRING {
    get { return lOCATIONSTRING_; }
    set {
      lOCATIONSTRING_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "LOCATIONSTRING" field.</summary>
  public const int LOCATIONSTRINGFieldNumber = 6;
  private pb::ByteString uSERID_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString USERID {
    get { return uSERID_; }
    set {
      uSERID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "USERID" field.</summary>
  public const int USERIDFieldNumber = 7;
  /// <summary>
  /// Field 8 is fixed32 again, so it always uses four bytes when nonzero.
  /// </summary>
  private uint tIMESTAMP_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint TIMESTAMP {
    get { return tIMESTAMP_; }
    set {
      tIMESTAMP_ = value;
    }
  }

  /// <summary>Field number for the "TIMESTAMP" field.</summary>
  public const int TIMESTAMPFieldNumber = 8;
  /// <summary>
  /// Fields 9 to 18 are all varints; the same setters and zero-skipping apply to each of them.
  /// </summary>
  private uint cFG2RESERVED1_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint CFG2RESERVED1 {
    get { return cFG2RESERVED1_; }
    set {
      cFG2RESERVED1_ = value;
    }
  }

  /// <summary>Field number for the "CFG2RESERVED1" field.</summary>
  public const int CFG2RESERVED1FieldNumber = 9;
  private uint cFG2RESERVED2_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint CFG2RESERVED2 {
    get { return cFG2RESERVED2_; }
    set {
      cFG2RESERVED2_ = value;
    }
  }

  /// <summary>Field number for the "CFG2RESERVED2" field.</summary>
  public const int CFG2RESERVED2FieldNumber = 10;
  private uint cFG2RESERVED3_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint CFG2RESERVED3 {
    get { return cFG2RESERVED3_; }
    set {
      cFG2RESERVED3_ = value;
    }
  }

  /// <summary>Field number for the "CFG2RESERVED3" field.</summary>
  public const int CFG2RESERVED3FieldNumber = 11;
  private uint cFG2RESERVED4_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint CFG2RESERVED4 {
    get { return cFG2RESERVED4_; }
    set {
      cFG2RESERVED4_ = value;
    }
  }

  /// <summary>Field number for the "CFG2RESERVED4" field.</summary>
  public const int CFG2RESERVED4FieldNumber = 12;
  private uint cFG2RESERVED5_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint CFG2RESERVED5 {
    get { return cFG2RESERVED5_; }
    set {
      cFG2RESERVED5_ = value;
    }
  }

  /// <summary>Field number for the "CFG2RESERVED5" field.</summary>
  public const int CFG2RESERVED5FieldNumber = 13;
  private uint cFG2RESERVED6_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint CFG2RESERVED6 {
    get { return cFG2RESERVED6_; }
    set {
      cFG2RESERVED6_ = value;
    }
  }

  /// <summary>Field number for the "CFG2RESERVED6" field.</summary>
  public const int CFG2RESERVED6FieldNumber = 14;
  private uint cFG2RESERVED7_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint CFG2RESERVED7 {
    get { return cFG2RESERVED7_; }
    set {
      cFG2RESERVED7_ = value;
    }
  }

  /// <summary>Field number for the "CFG2RESERVED7" field.</summary>
  public const int CFG2RESERVED7FieldNumber = 15;
  /// <summary>
  /// Field 16 is the first field whose tag no longer fits in one byte, and WriteTo and
  /// CalculateSize handle it separately for that reason.
  /// </summary>
  private uint cFG2RESERVED8_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint CFG2RESERVED8 {
    get { return cFG2RESERVED8_; }
    set {
      cFG2RESERVED8_ = value;
    }
  }

  /// <summary>Field number for the "CFG2RESERVED8" field.</summary>
  public const int CFG2RESERVED8FieldNumber = 16;
  private uint cFG2RESERVED9_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint CFG2RESERVED9 {
    get { return cFG2RESERVED9_; }
    set {
      cFG2RESERVED9_ = value;
    }
  }

  /// <summary>Field number for the "CFG2RESERVED9" field.</summary>
  public const int CFG2RESERVED9FieldNumber = 17;
  private uint cFG2RESERVED10_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint CFG2RESERVED10 {
    get { return cFG2RESERVED10_; }
    set {
      cFG2RESERVED10_ = value;
    }
  }

  /// <summary>Field number for the "CFG2RESERVED10" field.</summary>
  public const int CFG2RESERVED10FieldNumber = 18;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<Configuration2V1> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 5 selects this message from the message types of the generated file descriptor, so it
    // depends on the position of this message in that list.
    get { return global::SensorProto.SensorReflection.Descriptor.MessageTypes[5]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Configuration2V1() {
  }

  /// <summary>
  /// Fields are copied one by one. The byte strings are shared rather than copied, which
  /// Google.Protobuf's immutable ByteString allows. Unknown fields are cloned, so changing the
  /// copy's set leaves the original untouched.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Configuration2V1(Configuration2V1 other) : this() {
    cONFIGURATION2CRC_ = other.cONFIGURATION2CRC_;
    mESHPANID_ = other.mESHPANID_;
    mESHENCRYPTIONKEY_ = other.mESHENCRYPTIONKEY_;
    vIRTUALID_ = other.vIRTUALID_;
    nODETYPE_ = other.nODETYPE_;
    lOCATIONSTRING_ = other.lOCATIONSTRING_;
    uSERID_ = other.uSERID_;
    tIMESTAMP_ = other.tIMESTAMP_;
    cFG2RESERVED1_ = other.cFG2RESERVED1_;
    cFG2RESERVED2_ = other.cFG2RESERVED2_;
    cFG2RESERVED3_ = other.cFG2RESERVED3_;
    cFG2RESERVED4_ = other.cFG2RESERVED4_;
    cFG2RESERVED5_ = other.cFG2RESERVED5_;
    cFG2RESERVED6_ = other.cFG2RESERVED6_;
    cFG2RESERVED7_ = other.cFG2RESERVED7_;
    cFG2RESERVED8_ = other.cFG2RESERVED8_;
    cFG2RESERVED9_ = other.cFG2RESERVED9_;
    cFG2RESERVED10_ = other.cFG2RESERVED10_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Configuration2V1 Clone() {
    return new Configuration2V1(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // The "as" cast turns an object of any other type into null, which the typed overload then
    // answers with false.
    return Equals(other as Configuration2V1);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(Configuration2V1 other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Each field is compared in turn and the first difference returns false; for the ByteString
    // fields != compares contents, not references.
    if (CONFIGURATION2CRC != other.CONFIGURATION2CRC) return false;
    if (MESHPANID != other.MESHPANID) return false;
    if (MESHENCRYPTIONKEY != other.MESHENCRYPTIONKEY) return false;
    if (VIRTUALID != other.VIRTUALID) return false;
    if (NODETYPE != other.NODETYPE) return false;
    if (LOCATIONSTRING != other.LOCATIONSTRING) return false;
    if (USERID != other.USERID) return false;
    if (TIMESTAMP != other.TIMESTAMP) return false;
    if (CFG2RESERVED1 != other.CFG2RESERVED1) return false;
    if (CFG2RESERVED2 != other.CFG2RESERVED2) return false;
    if (CFG2RESERVED3 != other.CFG2RESERVED3) return false;
    if (CFG2RESERVED4 != other.CFG2RESERVED4) return false;
    if (CFG2RESERVED5 != other.CFG2RESERVED5) return false;
    if (CFG2RESERVED6 != other.CFG2RESERVED6) return false;
    if (CFG2RESERVED7 != other.CFG2RESERVED7) return false;
    if (CFG2RESERVED8 != other.CFG2RESERVED8) return false;
    if (CFG2RESERVED9 != other.CFG2RESERVED9) return false;
    if (CFG2RESERVED10 != other.CFG2RESERVED10) return false;
    // The static object.Equals treats two null unknown-field sets as equal and one null against a
    // non-null set as unequal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Hashes are combined with XOR. Zero and empty fields are skipped, the same values WriteTo
    // leaves out, so two messages that Equals calls equal also hash the same.
    int hash = 1;
    if (CONFIGURATION2CRC != 0) hash ^= CONFIGURATION2CRC.GetHashCode();
    if (MESHPANID != 0) hash ^= MESHPANID.GetHashCode();
    if (MESHENCRYPTIONKEY.Length != 0) hash ^= MESHENCRYPTIONKEY.GetHashCode();
    if (VIRTUALID != 0) hash ^= VIRTUALID.GetHashCode();
    if (NODETYPE != 0) hash ^= NODETYPE.GetHashCode();
    if (LOCATIONSTRING.Length != 0) hash ^= LOCATIONSTRING.GetHashCode();
    if (USERID.Length != 0) hash ^= USERID.GetHashCode();
    if (TIMESTAMP != 0) hash ^= TIMESTAMP.GetHashCode();
    if (CFG2RESERVED1 != 0) hash ^= CFG2RESERVED1.GetHashCode();
    if (CFG2RESERVED2 != 0) hash ^= CFG2RESERVED2.GetHashCode();
    if (CFG2RESERVED3 != 0) hash ^= CFG2RESERVED3.GetHashCode();
    if (CFG2RESERVED4 != 0) hash ^= CFG2RESERVED4.GetHashCode();
    if (CFG2RESERVED5 != 0) hash ^= CFG2RESERVED5.GetHashCode();
    if (CFG2RESERVED6 != 0) hash ^= CFG2RESERVED6.GetHashCode();
    if (CFG2RESERVED7 != 0) hash ^= CFG2RESERVED7.GetHashCode();
    if (CFG2RESERVED8 != 0) hash ^= CFG2RESERVED8.GetHashCode();
    if (CFG2RESERVED9 != 0) hash ^= CFG2RESERVED9.GetHashCode();
    if (CFG2RESERVED10 != 0) hash ^= CFG2RESERVED10.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Renders the message as JSON through the library's diagnostic formatter.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  /// <summary>
  /// Writes fields in ascending field-number order, each as a tag followed by its value, and writes
  /// nothing for a field at its default.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (CONFIGURATION2CRC != 0) {
      // A tag is (field number << 3) | wire type, so field 1 with fixed32 type 5 gives 8 + 5 = 13.
      output.WriteRawTag(13);
      output.WriteFixed32(CONFIGURATION2CRC);
    }
    if (MESHPANID != 0) {
      output.WriteRawTag(21);
      output.WriteFixed32(MESHPANID);
    }
    if (MESHENCRYPTIONKEY.Length != 0) {
      // 26 is (3 << 3) | 2, the length-delimited type; WriteBytes writes a varint length and then
      // the raw bytes.
      output.WriteRawTag(26);
      output.WriteBytes(MESHENCRYPTIONKEY);
    }
    if (VIRTUALID != 0) {
      output.WriteRawTag(37);
      output.WriteFixed32(VIRTUALID);
    }
    if (NODETYPE != 0) {
      // 40 is (5 << 3) | 0, a varint field, to match the varint encoding of field 5.
      output.WriteRawTag(40);
      output.WriteUInt32(NODETYPE);
    }
    if (LOCATIONSTRING.Length != 0) {
      output.WriteRawTag(50);
      output.WriteBytes(LOCATIONSTRING);
    }
    if (USERID.Length != 0) {
      output.WriteRawTag(58);
      output.WriteBytes(USERID);
    }
    if (TIMESTAMP != 0) {
      output.WriteRawTag(69);
      output.WriteFixed32(TIMESTAMP);
    }
    if (CFG2RESERVED1 != 0) {
      output.WriteRawTag(72);
      output.WriteUInt32(CFG2RESERVED1);
    }
    if (CFG2RESERVED2 != 0) {
      output.WriteRawTag(80);
      output.WriteUInt32(CFG2RESERVED2);
    }
    if (CFG2RESERVED3 != 0) {
      output.WriteRawTag(88);
      output.WriteUInt32(CFG2RESERVED3);
    }
    if (CFG2RESERVED4 != 0) {
      output.WriteRawTag(96);
      output.WriteUInt32(CFG2RESERVED4);
    }
    if (CFG2RESERVED5 != 0) {
      output.WriteRawTag(104);
      output.WriteUInt32(CFG2RESERVED5);
    }
    if (CFG2RESERVED6 != 0) {
      output.WriteRawTag(112);
      output.WriteUInt32(CFG2RESERVED6);
    }
    if (CFG2RESERVED7 != 0) {
      output.WriteRawTag(120);
      output.WriteUInt32(CFG2RESERVED7);
    }
    if (CFG2RESERVED8 != 0) {
      // Field 16 gives tag (16 << 3) | 0 = 128, which needs more than seven bits, so its varint
      // form is the two bytes 128 and 1.
      output.WriteRawTag(128, 1);
      output.WriteUInt32(CFG2RESERVED8);
    }
    if (CFG2RESERVED9 != 0) {
      output.WriteRawTag(136, 1);
      output.WriteUInt32(CFG2RESERVED9);
    }
    if (CFG2RESERVED10 != 0) {
      output.WriteRawTag(144, 1);
      output.WriteUInt32(CFG2RESERVED10);
    }
    if (_unknownFields != null) {
      // Unknown fields go out after all known ones, unchanged, so data from fields this class does
      // not define survives a parse-and-write cycle.
      _unknownFields.WriteTo(output);
    }
  }

  /// <summary>
  /// Returns the exact byte count WriteTo will emit, built up with the same conditions field by
  /// field; any change to one method must be mirrored in the other.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (CONFIGURATION2CRC != 0) {
      // One tag byte plus four fixed32 bytes; fields 2, 4 and 8 use the same five-byte cost.
      size += 1 + 4;
    }
    if (MESHPANID != 0) {
      size += 1 + 4;
    }
    if (MESHENCRYPTIONKEY.Length != 0) {
      // ComputeBytesSize includes the length prefix, so a 16-byte key costs 1 + (1 + 16) = 18
      // bytes.
      size += 1 + pb::CodedOutputStream.ComputeBytesSize(MESHENCRYPTIONKEY);
    }
    if (VIRTUALID != 0) {
      size += 1 + 4;
    }
    if (NODETYPE != 0) {
      // Varint cost depends on the value: NODETYPE = 300 adds 1 + 2 = 3 bytes.
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(NODETYPE);
    }
    if (LOCATIONSTRING.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeBytesSize(LOCATIONSTRING);
    }
    if (USERID.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeBytesSize(USERID);
    }
    if (TIMESTAMP != 0) {
      size += 1 + 4;
    }
    if (CFG2RESERVED1 != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(CFG2RESERVED1);
    }
    if (CFG2RESERVED2 != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(CFG2RESERVED2);
    }
    if (CFG2RESERVED3 != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(CFG2RESERVED3);
    }
    if (CFG2RESERVED4 != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(CFG2RESERVED4);
    }
    if (CFG2RESERVED5 != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(CFG2RESERVED5);
    }
    if (CFG2RESERVED6 != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(CFG2RESERVED6);
    }
    if (CFG2RESERVED7 != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(CFG2RESERVED7);
    }
    if (CFG2RESERVED8 != 0) {
      // Two tag bytes for fields 16 to 18, as written by WriteRawTag(128, 1) and its neighbours;
      // CFG2RESERVED8 = 5 therefore costs 2 + 1 = 3.
      size += 2 + pb::CodedOutputStream.ComputeUInt32Size(CFG2RESERVED8);
    }
    if (CFG2RESERVED9 != 0) {
      size += 2 + pb::CodedOutputStream.ComputeUInt32Size(CFG2RESERVED9);
    }
    if (CFG2RESERVED10 != 0) {
      size += 2 + pb::CodedOutputStream.ComputeUInt32Size(CFG2RESERVED10);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  /// <summary>
  /// Copies only the fields of the other message that are nonzero or non-empty, so a merge can
  /// never reset a field here back to zero; a null argument changes nothing.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(Configuration2V1 other) {
    if (other == null) {
      return;
    }
    if (other.CONFIGURATION2CRC != 0) {
      CONFIGURATION2CRC = other.CONFIGURATION2CRC;
    }
    if (other.MESHPANID != 0) {
      MESHPANID = other.MESHPANID;
    }
    if (other.MESHENCRYPTIONKEY.Length != 0) {
      // A non-empty byte string replaces the current one rather than being appended to it.
      MESHENCRYPTIONKEY = other.MESHENCRYPTIONKEY;
    }
    if (other.VIRTUALID != 0) {
      VIRTUALID = other.VIRTUALID;
    }
    if (other.NODETYPE != 0) {
      NODETYPE = other.NODETYPE;
    }
    if (other.LOCATIONSTRING.Length != 0) {
      LOCATIONSTRING = other.LOCATIONSTRING;
    }
    if (other.USERID.Length != 0) {
      USERID = other.USERID;
    }
    if (other.TIMESTAMP != 0) {
      TIMESTAMP = other.TIMESTAMP;
    }
    if (other.CFG2RESERVED1 != 0) {
      CFG2RESERVED1 = other.CFG2RESERVED1;
    }
    if (other.CFG2RESERVED2 != 0) {
      CFG2RESERVED2 = other.CFG2RESERVED2;
    }
    if (other.CFG2RESERVED3 != 0) {
      CFG2RESERVED3 = other.CFG2RESERVED3;
    }
    if (other.CFG2RESERVED4 != 0) {
      CFG2RESERVED4 = other.CFG2RESERVED4;
    }
    if (other.CFG2RESERVED5 != 0) {
      CFG2RESERVED5 = other.CFG2RESERVED5;
    }
    if (other.CFG2RESERVED6 != 0) {
      CFG2RESERVED6 = other.CFG2RESERVED6;
    }
    if (other.CFG2RESERVED7 != 0) {
      CFG2RESERVED7 = other.CFG2RESERVED7;
    }
    if (other.CFG2RESERVED8 != 0) {
      CFG2RESERVED8 = other.CFG2RESERVED8;
    }
    if (other.CFG2RESERVED9 != 0) {
      CFG2RESERVED9 = other.CFG2RESERVED9;
    }
    if (other.CFG2RESERVED10 != 0) {
      CFG2RESERVED10 = other.CFG2RESERVED10;
    }
    // Unknown fields of both messages are combined rather than one set replacing the other.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  /// <summary>
  /// Reads tags until the stream reports the end and assigns each recognised field, so a field that
  /// appears twice in the input keeps the last value read.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 when the input or the current length limit is exhausted, which ends the
    // loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag not listed below, including a known field number arriving with a different
          // wire type, is stored as an unknown field.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 13: {
          CONFIGURATION2CRC = input.ReadFixed32();
          break;
        }
        case 21: {
          MESHPANID = input.ReadFixed32();
          break;
        }
        case 26: {
          // Byte strings are replaced on each occurrence, just as the scalar fields are.
          MESHENCRYPTIONKEY = input.ReadBytes();
          break;
        }
        case 37: {
          VIRTUALID = input.ReadFixed32();
          break;
        }
        case 40: {
          // NODETYPE and the reserved fields are read as varints, matching the WriteUInt32 calls
          // in WriteTo.
          NODETYPE = input.ReadUInt32();
          break;
        }
        case 50: {
          LOCATIONSTRING = input.ReadBytes();
          break;
        }
        case 58: {
          USERID = input.ReadBytes();
          break;
        }
        case 69: {
          TIMESTAMP = input.ReadFixed32();
          break;
        }
        case 72: {
          CFG2RESERVED1 = input.ReadUInt32();
          break;
        }
        case 80: {
          CFG2RESERVED2 = input.ReadUInt32();
          break;
        }
        case 88: {
          CFG2RESERVED3 = input.ReadUInt32();
          break;
        }
        case 96: {
          CFG2RESERVED4 = input.ReadUInt32();
          break;
        }
        case 104: {
          CFG2RESERVED5 = input.ReadUInt32();
          break;
        }
        case 112: {
          CFG2RESERVED6 = input.ReadUInt32();
          break;
        }
        case 120: {
          CFG2RESERVED7 = input.ReadUInt32();
          break;
        }
        // ReadTag returns the decoded tag value, so the two wire bytes 128, 1 arrive here as the
        // single number 128.
        case 128: {
          CFG2RESERVED8 = input.ReadUInt32();
          break;
        }
        case 136: {
          CFG2RESERVED9 = input.ReadUInt32();
          break;
        }
        case 144: {
          // Field 18, tag (18 << 3) | 0 = 144, is the last field this class defines; higher field
          // numbers go to the default branch.
          CFG2RESERVED10 = input.ReadUInt32();
          break;
        }
      }
    }
  }
}

#endregion
}

#endregion Designer generated code
