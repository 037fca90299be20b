/*
 * Holds a device configuration record as a protocol-buffer message and moves it to and from the
 * protobuf wire format. MergeFrom(CodedInputStream) reads tags from a stream and stores each value
 * through its property setter. WriteTo writes the values back in field-number order, and
 * CalculateSize must predict WriteTo's output byte for byte. The static Parser creates an empty
 * instance for the library to fill through MergeFrom. Tags it does not recognise go into
 * _unknownFields, which parsing, merging, writing, equality and hashing all use, so such tags
 * survive a read-and-rewrite.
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
  /// Has twenty-three scalar fields, each with a private backing field, a public property and a
  /// FieldNumber constant. A value equal to its default (0 or an empty ByteString) counts as
  /// absent: it is not written, not hashed and not merged.
  /// </summary>
  public sealed class Configuration2NBV1 : pb::IMessage<Configuration2NBV1> {
    /// <summary>
    /// Shared parser whose factory creates an empty message that the library then fills through
    /// MergeFrom(CodedInputStream); being static and readonly, every parse of this type reuses it.
    /// </summary>
    private static readonly pb::MessageParser<Configuration2NBV1> _parser = new pb::MessageParser<Configuration2NBV1>(() => new Configuration2NBV1());
    /// <summary>
    /// Keeps tags read by MergeFrom that match no known case instead of dropping them, so WriteTo
    /// can emit them again. It stays null until the first such tag arrives, which is why every use
    /// either checks for null or goes through an UnknownFieldSet helper.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Configuration2NBV1> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 6 is this message's position in the file descriptor's message list; if messages are
      // added or reordered there, this index must change with them or reflection will describe the
      // wrong type.
      get { return global::SensorProto.SensorReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit interface implementation, so code that holds only an IMessage sees the same
      // descriptor as the static property.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Configuration2NBV1() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Configuration2NBV1(Configuration2NBV1 other) : this() {
      // Copies field by field. ByteString values are immutable in Google.Protobuf, so the copy and
      // the original can share the same instances without affecting each other.
      cONFIGURATION2CRC_ = other.cONFIGURATION2CRC_;
      lOCATIONSTRING_ = other.lOCATIONSTRING_;
      uSERID_ = other.uSERID_;
      tIMESTAMP_ = other.tIMESTAMP_;
      dEVICEUUID_ = other.dEVICEUUID_;
      x509CERT_ = other.x509CERT_;
      dEVICEPRIVATEKEY_ = other.dEVICEPRIVATEKEY_;
      rOOTCACERT_ = other.rOOTCACERT_;
      iOTENDPOINT_ = other.iOTENDPOINT_;
      iOTTELEMETRYTOPIC_ = other.iOTTELEMETRYTOPIC_;
      iOTEVENTSTOPIC_ = other.iOTEVENTSTOPIC_;
      iOTSHADOWTOPIC_ = other.iOTSHADOWTOPIC_;
      iOTJOBSTOPIC_ = other.iOTJOBSTOPIC_;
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
      // Unknown fields are cloned rather than shared, because later merges into one message's set
      // must not show up in the other's.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Configuration2NBV1 Clone() {
      // Delegates to the copy constructor, so Clone and copy construction cannot diverge.
      return new Configuration2NBV1(this);
    }

    /// <summary>
    /// Field number 1; combined with wire type 5 (fixed32) it gives the tag 1 &lt;&lt; 3 | 5 = 13,
    /// which WriteTo emits and MergeFrom switches on.
    /// </summary>
    public const int CONFIGURATION2CRCFieldNumber = 1;
    private uint cONFIGURATION2CRC_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CONFIGURATION2CRC {
      get { return cONFIGURATION2CRC_; }
      set {
        cONFIGURATION2CRC_ = value;
      }
    }

    public const int LOCATIONSTRINGFieldNumber = 2;
    /// <summary>
    /// Starts as ByteString.Empty rather than null, so the Length checks in WriteTo, CalculateSize,
    /// MergeFrom and GetHashCode never meet a null.
    /// </summary>
    private pb::ByteString lOCATIONSTRING_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString LOCATIONSTRING {
      get { return lOCATIONSTRING_; }
      set {
        // CheckNotNull throws on null; to clear the field, assign ByteString.Empty, which also
        // makes it count as absent when the message is written.
        lOCATIONSTRING_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int USERIDFieldNumber = 3;
    private pb::ByteString uSERID_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString USERID {
      get { return uSERID_; }
      set {
        uSERID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// Field 4 is fixed32 like field 1, giving tag 4 &lt;&lt; 3 | 5 = 37. Its payload is always 4
    /// bytes whatever the value, unlike the varint fields 30 to 39.
    /// </summary>
    public const int TIMESTAMPFieldNumber = 4;
    private uint tIMESTAMP_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint TIMESTAMP {
      get { return tIMESTAMP_; }
      set {
        tIMESTAMP_ = value;
      }
    }

    /// <summary>
    /// Field numbers jump from 4 to 10 here; tags are derived from the number, so field 10 with
    /// wire type 2 gives 10 &lt;&lt; 3 | 2 = 82.
    /// </summary>
    public const int DEVICEUUIDFieldNumber = 10;
    private pb::ByteString dEVICEUUID_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString DEVICEUUID {
      get { return dEVICEUUID_; }
      set {
        dEVICEUUID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int X509CERTFieldNumber = 11;
    private pb::ByteString x509CERT_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString X509CERT {
      get { return x509CERT_; }
      set {
        x509CERT_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int DEVICEPRIVATEKEYFieldNumber = 12;
    private pb::ByteString dEVICEPRIVATEKEY_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString DEVICEPRIVATEKEY {
      get { return dEVICEPRIVATEKEY_; }
      set {
        dEVICEPRIVATEKEY_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ROOTCACERTFieldNumber = 13;
    private pb::ByteString rOOTCACERT_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString ROOTCACERT {
      get { return rOOTCACERT_; }
      set {
        rOOTCACERT_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int IOTENDPOINTFieldNumber = 14;
    private pb::ByteString iOTENDPOINT_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString IOTENDPOINT {
      get { return iOTENDPOINT_; }
      set {
        iOTENDPOINT_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int IOTTELEMETRYTOPICFieldNumber = 15;
    private pb::ByteString iOTTELEMETRYTOPIC_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString IOTTELEMETRYTOPIC {
      get { return iOTTELEMETRYTOPIC_; }
      set {
        iOTTELEMETRYTOPIC_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// First field numbered 16 or above. Its tag, 16 &lt;&lt; 3 | 2 = 130, exceeds 127, so as a
    /// varint it takes two bytes (130, 1); this is why WriteTo and CalculateSize count two tag
    /// bytes from here on.
    /// </summary>
    public const int IOTEVENTSTOPICFieldNumber = 16;
    private pb::ByteString iOTEVENTSTOPIC_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString IOTEVENTSTOPIC {
      get { return iOTEVENTSTOPIC_; }
      set {
        iOTEVENTSTOPIC_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int IOTSHADOWTOPICFieldNumber = 17;
    private pb::ByteString iOTSHADOWTOPIC_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString IOTSHADOWTOPIC {
      get { return iOTSHADOWTOPIC_; }
      set {
        iOTSHADOWTOPIC_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int IOTJOBSTOPICFieldNumber = 18;
    private pb::ByteString iOTJOBSTOPIC_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString IOTJOBSTOPIC {
      get { return iOTJOBSTOPIC_; }
      set {
        iOTJOBSTOPIC_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// Field 30 uses wire type 0 (varint), giving tag 30 &lt;&lt; 3 = 240, written as bytes 240, 1.
    /// The value itself takes 1 to 5 bytes depending on its magnitude.
    /// </summary>
    public const int CFG2RESERVED1FieldNumber = 30;
    private uint cFG2RESERVED1_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFG2RESERVED1 {
      get { return cFG2RESERVED1_; }
      set {
        cFG2RESERVED1_ = value;
      }
    }

    public const int CFG2RESERVED2FieldNumber = 31;
    private uint cFG2RESERVED2_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFG2RESERVED2 {
      get { return cFG2RESERVED2_; }
      set {
        cFG2RESERVED2_ = value;
      }
    }

    public const int CFG2RESERVED3FieldNumber = 32;
    private uint cFG2RESERVED3_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFG2RESERVED3 {
      get { return cFG2RESERVED3_; }
      set {
        cFG2RESERVED3_ = value;
      }
    }

    public const int CFG2RESERVED4FieldNumber = 33;
    private uint cFG2RESERVED4_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFG2RESERVED4 {
      get { return cFG2RESERVED4_; }
      set {
        cFG2RESERVED4_ = value;
      }
    }

    public const int CFG2RESERVED5FieldNumber = 34;
    private uint cFG2RESERVED5_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFG2RESERVED5 {
      get { return cFG2RESERVED5_; }
      set {
        cFG2RESERVED5_ = value;
      }
    }

    public const int CFG2RESERVED6FieldNumber = 35;
    private uint cFG2RESERVED6_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFG2RESERVED6 {
      get { return cFG2RESERVED6_; }
      set {
        cFG2RESERVED6_ = value;
      }
    }

    public const int CFG2RESERVED7FieldNumber = 36;
    private uint cFG2RESERVED7_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFG2RESERVED7 {
      get { return cFG2RESERVED7_; }
      set {
        cFG2RESERVED7_ = value;
      }
    }

    public const int CFG2RESERVED8FieldNumber = 37;
    private uint cFG2RESERVED8_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFG2RESERVED8 {
      get { return cFG2RESERVED8_; }
      set {
        cFG2RESERVED8_ = value;
      }
    }

    public const int CFG2RESERVED9FieldNumber = 38;
    private uint cFG2RESERVED9_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFG2RESERVED9 {
      get { return cFG2RESERVED9_; }
      set {
        cFG2RESERVED9_ = value;
      }
    }

    /// <summary>
    /// Last field, number 39: its tag is 39 &lt;&lt; 3 = 312. As a varint that is (312 &amp; 127) |
    /// 128 = 184 followed by 312 &gt;&gt; 7 = 2, matching WriteRawTag(184, 2).
    /// </summary>
    public const int CFG2RESERVED10FieldNumber = 39;
    private uint cFG2RESERVED10_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFG2RESERVED10 {
      get { return cFG2RESERVED10_; }
      set {
        cFG2RESERVED10_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast yields null for an object of any other type, which the typed overload then
      // reports as not equal.
      return Equals(other as Configuration2NBV1);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Configuration2NBV1 other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (CONFIGURATION2CRC != other.CONFIGURATION2CRC) return false;
      // ByteString's != compares contents byte by byte, not references, so two separately parsed
      // messages with identical bytes compare equal.
      if (LOCATIONSTRING != other.LOCATIONSTRING) return false;
      if (USERID != other.USERID) return false;
      if (TIMESTAMP != other.TIMESTAMP) return false;
      if (DEVICEUUID != other.DEVICEUUID) return false;
      if (X509CERT != other.X509CERT) return false;
      if (DEVICEPRIVATEKEY != other.DEVICEPRIVATEKEY) return false;
      if (ROOTCACERT != other.ROOTCACERT) return false;
      if (IOTENDPOINT != other.IOTENDPOINT) return false;
      if (IOTTELEMETRYTOPIC != other.IOTTELEMETRYTOPIC) return false;
      if (IOTEVENTSTOPIC != other.IOTEVENTSTOPIC) return false;
      if (IOTSHADOWTOPIC != other.IOTSHADOWTOPIC) return false;
      if (IOTJOBSTOPIC != other.IOTJOBSTOPIC) return false;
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
      // Unknown fields take part in equality: two messages with the same known fields but
      // different unrecognised tags are not equal. object.Equals covers the case where one or both
      // sets are null.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field. A message with every field at
      // its default and no unknown fields therefore hashes to 1.
      int hash = 1;
      if (CONFIGURATION2CRC != 0) hash ^= CONFIGURATION2CRC.GetHashCode();
      if (LOCATIONSTRING.Length != 0) hash ^= LOCATIONSTRING.GetHashCode();
      if (USERID.Length != 0) hash ^= USERID.GetHashCode();
      if (TIMESTAMP != 0) hash ^= TIMESTAMP.GetHashCode();
      if (DEVICEUUID.Length != 0) hash ^= DEVICEUUID.GetHashCode();
      if (X509CERT.Length != 0) hash ^= X509CERT.GetHashCode();
      if (DEVICEPRIVATEKEY.Length != 0) hash ^= DEVICEPRIVATEKEY.GetHashCode();
      if (ROOTCACERT.Length != 0) hash ^= ROOTCACERT.GetHashCode();
      if (IOTENDPOINT.Length != 0) hash ^= IOTENDPOINT.GetHashCode();
      if (IOTTELEMETRYTOPIC.Length != 0) hash ^= IOTTELEMETRYTOPIC.GetHashCode();
      if (IOTEVENTSTOPIC.Length != 0) hash ^= IOTEVENTSTOPIC.GetHashCode();
      if (IOTSHADOWTOPIC.Length != 0) hash ^= IOTSHADOWTOPIC.GetHashCode();
      if (IOTJOBSTOPIC.Length != 0) hash ^= IOTJOBSTOPIC.GetHashCode();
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
      // Renders the message as JSON for debugging; bytes fields appear base64-encoded in that
      // text.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (CONFIGURATION2CRC != 0) {
        // Tag 13 is field 1 with wire type 5; WriteFixed32 then emits the value as 4 little-endian
        // bytes.
        output.WriteRawTag(13);
        output.WriteFixed32(CONFIGURATION2CRC);
      }
      if (LOCATIONSTRING.Length != 0) {
        // Tag 18 is field 2 with wire type 2 (length-delimited); WriteBytes writes a varint length
        // and then the raw bytes.
        output.WriteRawTag(18);
        output.WriteBytes(LOCATIONSTRING);
      }
      if (USERID.Length != 0) {
        output.WriteRawTag(26);
        output.WriteBytes(USERID);
      }
      if (TIMESTAMP != 0) {
        output.WriteRawTag(37);
        output.WriteFixed32(TIMESTAMP);
      }
      if (DEVICEUUID.Length != 0) {
        output.WriteRawTag(82);
        output.WriteBytes(DEVICEUUID);
      }
      if (X509CERT.Length != 0) {
        output.WriteRawTag(90);
        output.WriteBytes(X509CERT);
      }
      if (DEVICEPRIVATEKEY.Length != 0) {
        output.WriteRawTag(98);
        output.WriteBytes(DEVICEPRIVATEKEY);
      }
      if (ROOTCACERT.Length != 0) {
        output.WriteRawTag(106);
        output.WriteBytes(ROOTCACERT);
      }
      if (IOTENDPOINT.Length != 0) {
        output.WriteRawTag(114);
        output.WriteBytes(IOTENDPOINT);
      }
      if (IOTTELEMETRYTOPIC.Length != 0) {
        output.WriteRawTag(122);
        output.WriteBytes(IOTTELEMETRYTOPIC);
      }
      if (IOTEVENTSTOPIC.Length != 0) {
        // Two-byte varint for tag 130 (field 16): (130 & 127) | 128 = 130, then 130 >> 7 = 1.
        output.WriteRawTag(130, 1);
        output.WriteBytes(IOTEVENTSTOPIC);
      }
      if (IOTSHADOWTOPIC.Length != 0) {
        output.WriteRawTag(138, 1);
        output.WriteBytes(IOTSHADOWTOPIC);
      }
      if (IOTJOBSTOPIC.Length != 0) {
        output.WriteRawTag(146, 1);
        output.WriteBytes(IOTJOBSTOPIC);
      }
      if (CFG2RESERVED1 != 0) {
        // Tag 240 (field 30, varint) also needs two bytes. WriteUInt32 then uses 1 byte for values
        // below 128, 2 bytes below 16384, and up to 5 bytes for the largest uint.
        output.WriteRawTag(240, 1);
        output.WriteUInt32(CFG2RESERVED1);
      }
      if (CFG2RESERVED2 != 0) {
        output.WriteRawTag(248, 1);
        output.WriteUInt32(CFG2RESERVED2);
      }
      if (CFG2RESERVED3 != 0) {
        // Field 32 gives tag 256, encoded as 128 then 2: the low seven bits are 0 with the
        // continuation bit set, and 256 >> 7 = 2.
        output.WriteRawTag(128, 2);
        output.WriteUInt32(CFG2RESERVED3);
      }
      if (CFG2RESERVED4 != 0) {
        output.WriteRawTag(136, 2);
        output.WriteUInt32(CFG2RESERVED4);
      }
      if (CFG2RESERVED5 != 0) {
        output.WriteRawTag(144, 2);
        output.WriteUInt32(CFG2RESERVED5);
      }
      if (CFG2RESERVED6 != 0) {
        output.WriteRawTag(152, 2);
        output.WriteUInt32(CFG2RESERVED6);
      }
      if (CFG2RESERVED7 != 0) {
        output.WriteRawTag(160, 2);
        output.WriteUInt32(CFG2RESERVED7);
      }
      if (CFG2RESERVED8 != 0) {
        output.WriteRawTag(168, 2);
        output.WriteUInt32(CFG2RESERVED8);
      }
      if (CFG2RESERVED9 != 0) {
        output.WriteRawTag(176, 2);
        output.WriteUInt32(CFG2RESERVED9);
      }
      if (CFG2RESERVED10 != 0) {
        output.WriteRawTag(184, 2);
        output.WriteUInt32(CFG2RESERVED10);
      }
      if (_unknownFields != null) {
        // Unrecognised fields read earlier are written last, after every known field. A
        // parse-and-rewrite keeps them, though their position in the stream can change.
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (CONFIGURATION2CRC != 0) {
        // One tag byte plus a fixed 4-byte payload, however small the value.
        size += 1 + 4;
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
      if (DEVICEUUID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(DEVICEUUID);
      }
      if (X509CERT.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(X509CERT);
      }
      if (DEVICEPRIVATEKEY.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(DEVICEPRIVATEKEY);
      }
      if (ROOTCACERT.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(ROOTCACERT);
      }
      if (IOTENDPOINT.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(IOTENDPOINT);
      }
      if (IOTTELEMETRYTOPIC.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(IOTTELEMETRYTOPIC);
      }
      if (IOTEVENTSTOPIC.Length != 0) {
        // Two tag bytes from field 16 onward. ComputeBytesSize includes the varint length prefix:
        // 1 byte for up to 127 bytes of data, 2 bytes for up to 16383.
        size += 2 + pb::CodedOutputStream.ComputeBytesSize(IOTEVENTSTOPIC);
      }
      if (IOTSHADOWTOPIC.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeBytesSize(IOTSHADOWTOPIC);
      }
      if (IOTJOBSTOPIC.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeBytesSize(IOTJOBSTOPIC);
      }
      if (CFG2RESERVED1 != 0) {
        // Example: CFG2RESERVED1 = 300 costs 2 tag bytes plus 2 varint bytes, since 300 needs nine
        // bits, giving 4.
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(CFG2RESERVED1);
      }
      if (CFG2RESERVED2 != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(CFG2RESERVED2);
      }
      if (CFG2RESERVED3 != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(CFG2RESERVED3);
      }
      if (CFG2RESERVED4 != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(CFG2RESERVED4);
      }
      if (CFG2RESERVED5 != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(CFG2RESERVED5);
      }
      if (CFG2RESERVED6 != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(CFG2RESERVED6);
      }
      if (CFG2RESERVED7 != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(CFG2RESERVED7);
      }
      if (CFG2RESERVED8 != 0) {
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

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Configuration2NBV1 other) {
      if (other == null) {
        return;
      }
      if (other.CONFIGURATION2CRC != 0) {
        CONFIGURATION2CRC = other.CONFIGURATION2CRC;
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
      if (other.DEVICEUUID.Length != 0) {
        DEVICEUUID = other.DEVICEUUID;
      }
      if (other.X509CERT.Length != 0) {
        X509CERT = other.X509CERT;
      }
      if (other.DEVICEPRIVATEKEY.Length != 0) {
        DEVICEPRIVATEKEY = other.DEVICEPRIVATEKEY;
      }
      if (other.ROOTCACERT.Length != 0) {
        ROOTCACERT = other.ROOTCACERT;
      }
      if (other.IOTENDPOINT.Length != 0) {
        IOTENDPOINT = other.IOTENDPOINT;
      }
      if (other.IOTTELEMETRYTOPIC.Length != 0) {
        IOTTELEMETRYTOPIC = other.IOTTELEMETRYTOPIC;
      }
      if (other.IOTEVENTSTOPIC.Length != 0) {
        IOTEVENTSTOPIC = other.IOTEVENTSTOPIC;
      }
      if (other.IOTSHADOWTOPIC.Length != 0) {
        IOTSHADOWTOPIC = other.IOTSHADOWTOPIC;
      }
      if (other.IOTJOBSTOPIC.Length != 0) {
        IOTJOBSTOPIC = other.IOTJOBSTOPIC;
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
      // The unknown fields of both messages are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed below goes to _unknownFields rather than being rejected. That
            // includes a known field number arriving with an unexpected wire type, such as field 1
            // as a varint, tag 8.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 13: {
            // The case values are whole tags, not field numbers, so both the number and the wire
            // type must match; 13 accepts field 1 only as fixed32.
            CONFIGURATION2CRC = input.ReadFixed32();
            break;
          }
          case 18: {
            // The value goes through the property setter, so it is stored exactly as it would be
            // by a caller assigning LOCATIONSTRING.
            LOCATIONSTRING = input.ReadBytes();
            break;
          }
          case 26: {
            USERID = input.ReadBytes();
            break;
          }
          case 37: {
            TIMESTAMP = input.ReadFixed32();
            break;
          }
          case 82: {
            DEVICEUUID = input.ReadBytes();
            break;
          }
          case 90: {
            X509CERT = input.ReadBytes();
            break;
          }
          case 98: {
            DEVICEPRIVATEKEY = input.ReadBytes();
            break;
          }
          case 106: {
            ROOTCACERT = input.ReadBytes();
            break;
          }
          case 114: {
            IOTENDPOINT = input.ReadBytes();
            break;
          }
          case 122: {
            IOTTELEMETRYTOPIC = input.ReadBytes();
            break;
          }
          case 130: {
            // The switch matches the decoded tag value 130, not the two raw bytes 130, 1 that
            // WriteTo emits for it.
            IOTEVENTSTOPIC = input.ReadBytes();
            break;
          }
          case 138: {
            IOTSHADOWTOPIC = input.ReadBytes();
            break;
          }
          case 146: {
            IOTJOBSTOPIC = input.ReadBytes();
            break;
          }
          case 240: {
            // From field 30 onward the values are varints, and the tags step by 8: each is number
            // << 3 with wire type 0, running from 240 to 312.
            CFG2RESERVED1 = input.ReadUInt32();
            break;
          }
          case 248: {
            CFG2RESERVED2 = input.ReadUInt32();
            break;
          }
          case 256: {
            // Tag 256 is field 32; WriteTo writes it as the two bytes 128, 2.
            CFG2RESERVED3 = input.ReadUInt32();
            break;
          }
          case 264: {
            CFG2RESERVED4 = input.ReadUInt32();
            break;
          }
          case 272: {
            CFG2RESERVED5 = input.ReadUInt32();
            break;
          }
          case 280: {
            CFG2RESERVED6 = input.ReadUInt32();
            break;
          }
          case 288: {
            CFG2RESERVED7 = input.ReadUInt32();
            break;
          }
          case 296: {
            CFG2RESERVED8 = input.ReadUInt32();
            break;
          }
          case 304: {
            CFG2RESERVED9 = input.ReadUInt32();
            break;
          }
          case 312: {
            // Tag 312, field 39, is the highest case; any larger tag falls to the default branch
            // and is kept as an unknown field.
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
