/*
 * Holds one protocol buffers message of 23 fields and moves it to and from the wire format through
 * the Google.Protobuf runtime. The fields are two fixed32 integers, eleven byte strings and ten
 * varint integers. Values sit in private fields behind properties. WriteTo and CalculateSize walk
 * them in ascending field-number order and skip any field that holds zero or an empty byte string.
 * MergeFrom(CodedInputStream) reads tags back and routes unrecognized ones into _unknownFields, so
 * they survive a read-and-write round trip. Parser makes an empty instance and fills it through
 * MergeFrom, while Equals, GetHashCode and Clone cover all 23 fields plus the unknown-field set.
 */
#region Designer generated code

using pb = global::Google.Protobuf;

namespace Phase1 {
  /// <summary>
  /// Instances are mutable: every setter writes straight into its backing field, so a message
  /// shared between callers changes for all of them. Use Clone before handing out a copy that must
  /// stay independent.
  /// </summary>
  public sealed class Configuration2NBV1 : global::Google.Protobuf.IMessage<Configuration2NBV1>, global::Google.Protobuf.IMessage, global::System.IEquatable<Configuration2NBV1>, global::Google.Protobuf.IDeepCloneable<Configuration2NBV1>  {
    /// <summary>
    /// Stays null until MergeFrom meets a tag that matches no case, or merges another message that
    /// carries unknown data. Every method that reads it either checks for null or passes it to a
    /// runtime helper that takes null.
    /// </summary>
    private global::Google.Protobuf.UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static global::Google.Protobuf.MessageParser<Configuration2NBV1> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
      // Index 6 is this message's position in the file descriptor held by Phase1Reflection. It
      // must match that order, or reflection and JSON formatting would describe the wrong field
      // layout.
      get { return global::Phase1.Phase1Reflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Configuration2NBV1() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Configuration2NBV1(Configuration2NBV1 other) : this() {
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
      // The unknown-field set is cloned rather than shared, because a later MergeFrom on either
      // message would otherwise change both.
      _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Configuration2NBV1 Clone() {
      // Returns a copy built by the copy constructor; later setter calls or merges on the copy
      // leave this instance untouched.
      return new Configuration2NBV1(this);
    }

    /// <summary>Field number for the "CONFIGURATION_2_CRC" field.</summary>
    public const int CONFIGURATION2CRCFieldNumber = 1;
    /// <summary>
    /// Written with wire type 5 (fixed32), so a nonzero value always costs four bytes after its
    /// tag, however small it is.
    /// </summary>
    private uint cONFIGURATION2CRC_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CONFIGURATION2CRC {
      get { return cONFIGURATION2CRC_; }
      set {
        cONFIGURATION2CRC_ = value;
      }
    }

    /// <summary>Field number for the "LOCATION_STRING" field.</summary>
    public const int LOCATIONSTRINGFieldNumber = 2;
    /// <summary>
    /// Starts as Empty and can never become null, because the setter rejects null; a length of zero
    /// is what WriteTo, CalculateSize and MergeFrom treat as absent.
    /// </summary>
    private global::Google.Protobuf.ByteString lOCATIONSTRING_ = global::Google.Protobuf.ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.ByteString LOCATIONSTRING {
      get { return lOCATIONSTRING_; }
      set {
        // CheckNotNull throws ArgumentNullException for null. To clear the field, assign
        // ByteString.Empty instead.
        lOCATIONSTRING_ = global::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "USER_ID" field.</summary>
    public const int USERIDFieldNumber = 3;
    private global::Google.Protobuf.ByteString uSERID_ = global::Google.Protobuf.ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.ByteString USERID {
      get { return uSERID_; }
      set {
        uSERID_ = global::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "TIMESTAMP" field.</summary>
    public const int TIMESTAMPFieldNumber = 4;
    /// <summary>
    /// Also fixed32, like the CRC field, so it takes four bytes on the wire whenever it is nonzero.
    /// </summary>
    private uint tIMESTAMP_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint TIMESTAMP {
      get { return tIMESTAMP_; }
      set {
        tIMESTAMP_ = value;
      }
    }

    /// <summary>Field number for the "DEVICE_UUID" field.</summary>
    public const int DEVICEUUIDFieldNumber = 10;
    /// <summary>
    /// Field numbers jump from 4 to 10 here. Input that carries numbers 5 to 9 matches no case in
    /// MergeFrom and is kept in _unknownFields.
    /// </summary>
    private global::Google.Protobuf.ByteString dEVICEUUID_ = global::Google.Protobuf.ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.ByteString DEVICEUUID {
      get { return dEVICEUUID_; }
      set {
        dEVICEUUID_ = global::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "X_509_CERT" field.</summary>
    public const int X509CERTFieldNumber = 11;
    /// <summary>
    /// Each byte field below has the same rules: never null, and it is written only when its length
    /// is above zero.
    /// </summary>
    private global::Google.Protobuf.ByteString x509CERT_ = global::Google.Protobuf.ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.ByteString X509CERT {
      get { return x509CERT_; }
      set {
        x509CERT_ = global::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "DEVICE_PRIVATE_KEY" field.</summary>
    public const int DEVICEPRIVATEKEYFieldNumber = 12;
    private global::Google.Protobuf.ByteString dEVICEPRIVATEKEY_ = global::Google.Protobuf.ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.ByteString DEVICEPRIVATEKEY {
      get { return dEVICEPRIVATEKEY_; }
      set {
        dEVICEPRIVATEKEY_ = global::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ROOT_CA_CERT" field.</summary>
    public const int ROOTCACERTFieldNumber = 13;
    private global::Google.Protobuf.ByteString rOOTCACERT_ = global::Google.Protobuf.ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.ByteString ROOTCACERT {
      get { return rOOTCACERT_; }
      set {
        rOOTCACERT_ = global::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "IOT_ENDPOINT" field.</summary>
    public const int IOTENDPOINTFieldNumber = 14;
    private global::Google.Protobuf.ByteString iOTENDPOINT_ = global::Google.Protobuf.ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.ByteString IOTENDPOINT {
      get { return iOTENDPOINT_; }
      set {
        iOTENDPOINT_ = global::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "IOT_TELEMETRY_TOPIC" field.</summary>
    public const int IOTTELEMETRYTOPICFieldNumber = 15;
    /// <summary>
    /// Field 15 is the last number whose tag fits in one byte. Fields 16 and up need a two-byte
    /// tag, as WriteTo and CalculateSize show.
    /// </summary>
    private global::Google.Protobuf.ByteString iOTTELEMETRYTOPIC_ = global::Google.Protobuf.ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.ByteString IOTTELEMETRYTOPIC {
      get { return iOTTELEMETRYTOPIC_; }
      set {
        iOTTELEMETRYTOPIC_ = global::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "IOT_EVENTS_TOPIC" field.</summary>
    public const int IOTEVENTSTOPICFieldNumber = 16;
    /// <summary>
    /// Field 16: its tag, (16 &lt;&lt; 3) | 2 = 130, is above 127, so it is written as two varint
    /// bytes.
    /// </summary>
    private global::Google.Protobuf.ByteString iOTEVENTSTOPIC_ = global::Google.Protobuf.ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.ByteString IOTEVENTSTOPIC {
      get { return iOTEVENTSTOPIC_; }
      set {
        iOTEVENTSTOPIC_ = global::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "IOT_SHADOW_TOPIC" field.</summary>
    public const int IOTSHADOWTOPICFieldNumber = 17;
    private global::Google.Protobuf.ByteString iOTSHADOWTOPIC_ = global::Google.Protobuf.ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.ByteString IOTSHADOWTOPIC {
      get { return iOTSHADOWTOPIC_; }
      set {
        iOTSHADOWTOPIC_ = global::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "IOT_JOBS_TOPIC" field.</summary>
    public const int IOTJOBSTOPICFieldNumber = 18;
    private global::Google.Protobuf.ByteString iOTJOBSTOPIC_ = global::Google.Protobuf.ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.ByteString IOTJOBSTOPIC {
      get { return iOTJOBSTOPIC_; }
      set {
        iOTJOBSTOPIC_ = global::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "CFG2_RESERVED1" field.</summary>
    public const int CFG2RESERVED1FieldNumber = 30;
    /// <summary>
    /// Reserved fields use wire type 0 (varint), so smaller values take fewer bytes. Numbers 19 to
    /// 29 are unused and arrive in _unknownFields if present.
    /// </summary>
    private uint cFG2RESERVED1_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFG2RESERVED1 {
      get { return cFG2RESERVED1_; }
      set {
        cFG2RESERVED1_ = value;
      }
    }

    /// <summary>Field number for the "CFG2_RESERVED2" field.</summary>
    public const int CFG2RESERVED2FieldNumber = 31;
    private uint cFG2RESERVED2_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFG2RESERVED2 {
      get { return cFG2RESERVED2_; }
      set {
        cFG2RESERVED2_ = value;
      }
    }

    /// <summary>Field number for the "CFG2_RESERVED3" field.</summary>
    public const int CFG2RESERVED3FieldNumber = 32;
    private uint cFG2RESERVED3_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFG2RESERVED3 {
      get { return cFG2RESERVED3_; }
      set {
        cFG2RESERVED3_ = value;
      }
    }

    /// <summary>Field number for the "CFG2_RESERVED4" field.</summary>
    public const int CFG2RESERVED4FieldNumber = 33;
    private uint cFG2RESERVED4_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFG2RESERVED4 {
      get { return cFG2RESERVED4_; }
      set {
        cFG2RESERVED4_ = value;
      }
    }

    /// <summary>Field number for the "CFG2_RESERVED5" field.</summary>
    public const int CFG2RESERVED5FieldNumber = 34;
    private uint cFG2RESERVED5_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFG2RESERVED5 {
      get { return cFG2RESERVED5_; }
      set {
        cFG2RESERVED5_ = value;
      }
    }

    /// <summary>Field number for the "CFG2_RESERVED6" field.</summary>
    public const int CFG2RESERVED6FieldNumber = 35;
    private uint cFG2RESERVED6_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFG2RESERVED6 {
      get { return cFG2RESERVED6_; }
      set {
        cFG2RESERVED6_ = value;
      }
    }

    /// <summary>Field number for the "CFG2_RESERVED7" field.</summary>
    public const int CFG2RESERVED7FieldNumber = 36;
    private uint cFG2RESERVED7_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFG2RESERVED7 {
      get { return cFG2RESERVED7_; }
      set {
        cFG2RESERVED7_ = value;
      }
    }

    /// <summary>Field number for the "CFG2_RESERVED8" field.</summary>
    public const int CFG2RESERVED8FieldNumber = 37;
    private uint cFG2RESERVED8_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFG2RESERVED8 {
      get { return cFG2RESERVED8_; }
      set {
        cFG2RESERVED8_ = value;
      }
    }

    /// <summary>Field number for the "CFG2_RESERVED9" field.</summary>
    public const int CFG2RESERVED9FieldNumber = 38;
    private uint cFG2RESERVED9_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFG2RESERVED9 {
      get { return cFG2RESERVED9_; }
      set {
        cFG2RESERVED9_ = value;
      }
    }

    /// <summary>Field number for the "CFG2_RESERVED10" field.</summary>
    public const int CFG2RESERVED10FieldNumber = 39;
    /// <summary>
    /// Field 39 gives tag (39 &lt;&lt; 3) | 0 = 312, the largest tag this class reads.
    /// </summary>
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
      // The as cast turns any object of another type into null, which the typed overload reports
      // as unequal.
      return Equals(other as Configuration2NBV1);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Configuration2NBV1 other) {
      // A null argument is never equal, even to a default-valued message.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same instance is equal to itself without a field-by-field walk.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (CONFIGURATION2CRC != other.CONFIGURATION2CRC) return false;
      // ByteString overloads ==, so this compares byte content, not references.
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
      // Static object.Equals covers both sets being null. Two messages that differ only in
      // unrecognized data therefore compare unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only fields with non-default values, so equal messages give equal
      // hashes. XOR also lets identical values cancel: CRC 5 and TIMESTAMP 5 give 1 ^ 5 ^ 5 = 1,
      // the same as an empty message, and Equals still tells them apart.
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
      // The null check is needed because _unknownFields stays null until unknown data is seen.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces JSON through the descriptor, with byte fields shown as base64 text, meant for
      // logs and debugging rather than for parsing back.
      return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
      // Writes fields in ascending number order and skips defaults. Each tag is (field number <<
      // 3) | wire type: here (1 << 3) | 5 = 13, fixed32.
      if (CONFIGURATION2CRC != 0) {
        output.WriteRawTag(13);
        output.WriteFixed32(CONFIGURATION2CRC);
      }
      if (LOCATIONSTRING.Length != 0) {
        // (2 << 3) | 2 = 18, length-delimited. WriteBytes writes a varint length and then the raw
        // bytes.
        output.WriteRawTag(18);
        output.WriteBytes(LOCATIONSTRING);
      }
      if (USERID.Length != 0) {
        output.WriteRawTag(26);
        output.WriteBytes(USERID);
      }
      if (TIMESTAMP != 0) {
        // (4 << 3) | 5 = 37, fixed32, the same encoding as the CRC field.
        output.WriteRawTag(37);
        output.WriteFixed32(TIMESTAMP);
      }
      if (DEVICEUUID.Length != 0) {
        // (10 << 3) | 2 = 82; the numbers 5 to 9 are skipped, matching the property declarations.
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
        // Tag 130 takes two varint bytes: 130 has its low seven bits 2 with the continuation bit
        // set (0x82), then 130 >> 7 = 1.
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
        // (30 << 3) | 0 = 240, a varint field; 240 also needs two bytes, 240 and then 240 >> 7 =
        // 1.
        output.WriteRawTag(240, 1);
        output.WriteUInt32(CFG2RESERVED1);
      }
      if (CFG2RESERVED2 != 0) {
        output.WriteRawTag(248, 1);
        output.WriteUInt32(CFG2RESERVED2);
      }
      if (CFG2RESERVED3 != 0) {
        // (32 << 3) | 0 = 256: the low seven bits are 0 with the continuation bit set, giving 128,
        // then 256 >> 7 = 2.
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
      // Unknown fields always go last, after all known fields, whatever position they had in the
      // input.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must skip exactly the same fields as WriteTo, and must count the same bytes. Serialization
      // sizes its output buffer from this result, so any mismatch breaks the write.
      int size = 0;
      if (CONFIGURATION2CRC != 0) {
        // One tag byte plus four fixed bytes. For example, a CRC of 1 still costs 5 bytes.
        size += 1 + 4;
      }
      if (LOCATIONSTRING.Length != 0) {
        // ComputeBytesSize counts the varint length prefix plus the content. A 5-byte value costs
        // 1 + (1 + 5) = 7, and a 200-byte value costs 1 + (2 + 200) = 203.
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
        // Two tag bytes from here on, matching the two-byte tags that WriteTo writes for fields 16
        // and above.
        size += 2 + pb::CodedOutputStream.ComputeBytesSize(IOTEVENTSTOPIC);
      }
      if (IOTSHADOWTOPIC.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeBytesSize(IOTSHADOWTOPIC);
      }
      if (IOTJOBSTOPIC.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeBytesSize(IOTJOBSTOPIC);
      }
      if (CFG2RESERVED1 != 0) {
        // Two tag bytes plus the varint length of the value. For example, 300 needs 2 varint
        // bytes, so the field costs 4 bytes.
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
        // Adds the stored bytes of unrecognized fields, which WriteTo copies out unchanged.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Configuration2NBV1 other) {
      // Merging from null is a no-op and does not throw.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can never reset a field to 0 or empty. If
      // this CRC is 7 and the other's is 0, this CRC stays 7.
      if (other.CONFIGURATION2CRC != 0) {
        CONFIGURATION2CRC = other.CONFIGURATION2CRC;
      }
      if (other.LOCATIONSTRING.Length != 0) {
        // Assigns the other message's ByteString instance; since it is immutable, both messages
        // can share it safely.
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
      // Combines the two unknown-field sets, and stays null when both are null.
      _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. Each tag is the full
      // (field << 3) | wire type value, so a known field number sent with another wire type
      // matches no case.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Keeps fields this class does not know, including numbers 5 to 9, 19 to 29 and above
            // 39, so WriteTo can emit them again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 13: {
            // A field that appears more than once is overwritten each time, so the last occurrence
            // in the input wins.
            CONFIGURATION2CRC = input.ReadFixed32();
            break;
          }
          case 18: {
            // The setter's null check passes here, because ReadBytes returns a ByteString, and a
            // zero-length one leaves the field looking unset.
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
          // ReadTag has already decoded the two bytes 130, 1 back into 130, so the case matches
          // the number WriteTo encoded.
          case 130: {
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
            // Tag 240 is field 30 with wire type 0, read as a varint the same way WriteUInt32
            // wrote it.
            CFG2RESERVED1 = input.ReadUInt32();
            break;
          }
          case 248: {
            CFG2RESERVED2 = input.ReadUInt32();
            break;
          }
          // Matches the bytes 128, 2 written for field 32, which decode to (32 << 3) | 0 = 256.
          case 256: {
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
            // Field 39: 312 arrives on the wire as 184, 2. No case reads beyond this, so any
            // higher field falls to default.
            CFG2RESERVED10 = input.ReadUInt32();
            break;
          }
        }
      }
    }

    /// <summary>
    /// The factory makes a fresh empty message for each parse, and the parser then fills it through
    /// MergeFrom(CodedInputStream). Any field absent from the input keeps its default.
    /// </summary>
    private static readonly pb::MessageParser<Configuration2NBV1> _parser = new pb::MessageParser<Configuration2NBV1>(() => new Configuration2NBV1());
  }

}

#endregion Designer generated code
