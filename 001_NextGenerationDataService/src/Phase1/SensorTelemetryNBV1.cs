/*
 * Holds one sensor telemetry record of thirty scalar fields and converts it to and from the
 * protobuf binary wire format. Parsing goes through Parser, which creates an empty instance and
 * passes it to MergeFrom(CodedInputStream); that loop sends each tag to a property setter and
 * keeps unrecognized tags in _unknownFields. Serializing pairs CalculateSize with WriteTo, and the
 * two must agree byte for byte, because the library sizes its output from the first before the
 * second fills it. A field at its default (zero or empty bytes) is never written, never merged
 * from another instance and never hashed, so an explicit zero looks the same as an absent field.
 * The copy constructor, Equals and GetHashCode all walk the same thirty fields plus the
 * unknown-field set.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Phase1 {
  #region Messages
  /// <summary>
  /// Sealed message type with one backing field per wire field plus an unknown-field set. Every
  /// field number lies between 3000 and 3029, so every tag takes three bytes as a varint; that is
  /// where the constant 3 in CalculateSize comes from.
  /// </summary>
  public sealed class SensorTelemetryNBV1 : pb::IMessage<SensorTelemetryNBV1> {
    /// <summary>
    /// Shared parser whose factory lambda returns a fresh instance for each parse, so every parse
    /// starts from all-default fields rather than from a previous result.
    /// </summary>
    private static readonly pb::MessageParser<SensorTelemetryNBV1> _parser = new pb::MessageParser<SensorTelemetryNBV1>(() => new SensorTelemetryNBV1());
    /// <summary>
    /// Collects wire fields whose tag matched no case in MergeFrom(CodedInputStream). It stays null
    /// until the first such field arrives, and WriteTo emits it after the known fields, so
    /// unrecognized data survives a parse-then-write round trip.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// DebuggerNonUserCode makes the debugger step over these members by default; it has no effect
    /// on run-time behaviour.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<SensorTelemetryNBV1> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Picks this type's descriptor by position 0 in the file descriptor's message list, so that
      // index has to match where this message sits in the schema behind TelemetryReflection.
      get { return global::Phase1.TelemetryReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit interface implementation, so code that holds only an IMessage still reaches the
      // same static descriptor.
      get { return Descriptor; }
    }

    /// <summary>
    /// The field initializers leave every uint at 0 and every ByteString at ByteString.Empty.
    /// WriteTo, CalculateSize, MergeFrom and GetHashCode all treat that state as absent.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SensorTelemetryNBV1() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SensorTelemetryNBV1(SensorTelemetryNBV1 other) : this() {
      // The ByteString references are shared rather than duplicated, which is enough because
      // ByteString is immutable; the uint fields are copied by value.
      dEVICEUUID_ = other.dEVICEUUID_;
      tIMESTAMP_ = other.tIMESTAMP_;
      dEVICETYPE_ = other.dEVICETYPE_;
      mESSAGECONTENT_ = other.mESSAGECONTENT_;
      fMAXCONFIG_ = other.fMAXCONFIG_;
      aCCPPVALUE_ = other.aCCPPVALUE_;
      aCCNUMSAMPLES_ = other.aCCNUMSAMPLES_;
      aCCTWF_ = other.aCCTWF_;
      vELRMSVALUE_ = other.vELRMSVALUE_;
      vELNUMSAMPLES_ = other.vELNUMSAMPLES_;
      vELTWF_ = other.vELTWF_;
      eNV1PPVALUE_ = other.eNV1PPVALUE_;
      eNV1NUMSAMPLES_ = other.eNV1NUMSAMPLES_;
      eNV1TWF_ = other.eNV1TWF_;
      eNV2PPVALUE_ = other.eNV2PPVALUE_;
      eNV2NUMSAMPLES_ = other.eNV2NUMSAMPLES_;
      eNV2TWF_ = other.eNV2TWF_;
      eNV3PPVALUE_ = other.eNV3PPVALUE_;
      eNV3NUMSAMPLES_ = other.eNV3NUMSAMPLES_;
      eNV3TWF_ = other.eNV3TWF_;
      eNV4PPVALUE_ = other.eNV4PPVALUE_;
      eNV4NUMSAMPLES_ = other.eNV4NUMSAMPLES_;
      eNV4TWF_ = other.eNV4TWF_;
      tEMPERATUREHISTORY_ = other.tEMPERATUREHISTORY_;
      aLARMSTATE_ = other.aLARMSTATE_;
      tEMPERATURE_ = other.tEMPERATURE_;
      tOTALFRAGMENTS_ = other.tOTALFRAGMENTS_;
      fRAGMENTID_ = other.fRAGMENTID_;
      tELEMETRYMESSAGEID_ = other.tELEMETRYMESSAGEID_;
      tELEMETRYCRC32_ = other.tELEMETRYCRC32_;
      // The unknown-field set is cloned rather than shared, so a later merge into the copy does
      // not reach back into the original's set.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SensorTelemetryNBV1 Clone() {
      // Goes through the copy constructor, so setter calls or merges on either object afterwards
      // leave the other unchanged.
      return new SensorTelemetryNBV1(this);
    }

    /// <summary>Field number for the "DEVICEUUID" field.</summary>
    public const int DEVICEUUIDFieldNumber = 3000;
    /// <summary>
    /// Every ByteString field starts as ByteString.Empty, not null, so the Length checks in
    /// WriteTo, CalculateSize, MergeFrom and GetHashCode can read Length without a null test.
    /// </summary>
    private pb::ByteString dEVICEUUID_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString DEVICEUUID {
      get { return dEVICEUUID_; }
      set {
        // CheckNotNull throws ArgumentNullException for null and so keeps the non-null rule the
        // Length checks rely on; to clear the field, assign ByteString.Empty.
        dEVICEUUID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "TIMESTAMP" field.</summary>
    public const int TIMESTAMPFieldNumber = 3001;
    /// <summary>
    /// Held as a plain uint, but sent as fixed32 (see WriteTo and case 24013), so a non-zero value
    /// always costs four payload bytes whatever its size.
    /// </summary>
    private uint tIMESTAMP_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint TIMESTAMP {
      get { return tIMESTAMP_; }
      set {
        tIMESTAMP_ = value;
      }
    }

    /// <summary>Field number for the "DEVICETYPE" field.</summary>
    public const int DEVICETYPEFieldNumber = 3002;
    private pb::ByteString dEVICETYPE_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString DEVICETYPE {
      get { return dEVICETYPE_; }
      set {
        dEVICETYPE_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "MESSAGECONTENT" field.</summary>
    public const int MESSAGECONTENTFieldNumber = 3003;
    private pb::ByteString mESSAGECONTENT_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString MESSAGECONTENT {
      get { return mESSAGECONTENT_; }
      set {
        mESSAGECONTENT_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "FMAXCONFIG" field.</summary>
    public const int FMAXCONFIGFieldNumber = 3004;
    private pb::ByteString fMAXCONFIG_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString FMAXCONFIG {
      get { return fMAXCONFIG_; }
      set {
        fMAXCONFIG_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ACCPPVALUE" field.</summary>
    public const int ACCPPVALUEFieldNumber = 3005;
    /// <summary>
    /// Sent as a varint, so small values take fewer bytes than the fixed32 fields; zero is not sent
    /// at all.
    /// </summary>
    private uint aCCPPVALUE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ACCPPVALUE {
      get { return aCCPPVALUE_; }
      set {
        aCCPPVALUE_ = value;
      }
    }

    /// <summary>Field number for the "ACCNUMSAMPLES" field.</summary>
    public const int ACCNUMSAMPLESFieldNumber = 3006;
    private uint aCCNUMSAMPLES_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ACCNUMSAMPLES {
      get { return aCCNUMSAMPLES_; }
      set {
        aCCNUMSAMPLES_ = value;
      }
    }

    /// <summary>Field number for the "ACCTWF" field.</summary>
    public const int ACCTWFFieldNumber = 3007;
    /// <summary>
    /// Like the other ByteString fields, this one takes any bytes; the class sets no length or
    /// format for the content.
    /// </summary>
    private pb::ByteString aCCTWF_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString ACCTWF {
      get { return aCCTWF_; }
      set {
        aCCTWF_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "VELRMSVALUE" field.</summary>
    public const int VELRMSVALUEFieldNumber = 3008;
    private uint vELRMSVALUE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint VELRMSVALUE {
      get { return vELRMSVALUE_; }
      set {
        vELRMSVALUE_ = value;
      }
    }

    /// <summary>Field number for the "VELNUMSAMPLES" field.</summary>
    public const int VELNUMSAMPLESFieldNumber = 3009;
    private uint vELNUMSAMPLES_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint VELNUMSAMPLES {
      get { return vELNUMSAMPLES_; }
      set {
        vELNUMSAMPLES_ = value;
      }
    }

    /// <summary>Field number for the "VELTWF" field.</summary>
    public const int VELTWFFieldNumber = 3010;
    private pb::ByteString vELTWF_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString VELTWF {
      get { return vELTWF_; }
      set {
        vELTWF_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ENV1PPVALUE" field.</summary>
    public const int ENV1PPVALUEFieldNumber = 3011;
    private uint eNV1PPVALUE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV1PPVALUE {
      get { return eNV1PPVALUE_; }
      set {
        eNV1PPVALUE_ = value;
      }
    }

    /// <summary>Field number for the "ENV1NUMSAMPLES" field.</summary>
    public const int ENV1NUMSAMPLESFieldNumber = 3012;
    private uint eNV1NUMSAMPLES_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV1NUMSAMPLES {
      get { return eNV1NUMSAMPLES_; }
      set {
        eNV1NUMSAMPLES_ = value;
      }
    }

    /// <summary>Field number for the "ENV1TWF" field.</summary>
    public const int ENV1TWFFieldNumber = 3013;
    private pb::ByteString eNV1TWF_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString ENV1TWF {
      get { return eNV1TWF_; }
      set {
        eNV1TWF_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ENV2PPVALUE" field.</summary>
    public const int ENV2PPVALUEFieldNumber = 3014;
    private uint eNV2PPVALUE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV2PPVALUE {
      get { return eNV2PPVALUE_; }
      set {
        eNV2PPVALUE_ = value;
      }
    }

    /// <summary>Field number for the "ENV2NUMSAMPLES" field.</summary>
    public const int ENV2NUMSAMPLESFieldNumber = 3015;
    private uint eNV2NUMSAMPLES_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV2NUMSAMPLES {
      get { return eNV2NUMSAMPLES_; }
      set {
        eNV2NUMSAMPLES_ = value;
      }
    }

    /// <summary>Field number for the "ENV2TWF" field.</summary>
    public const int ENV2TWFFieldNumber = 3016;
    private pb::ByteString eNV2TWF_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString ENV2TWF {
      get { return eNV2TWF_; }
      set {
        eNV2TWF_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ENV3PPVALUE" field.</summary>
    public const int ENV3PPVALUEFieldNumber = 3017;
    private uint eNV3PPVALUE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV3PPVALUE {
      get { return eNV3PPVALUE_; }
      set {
        eNV3PPVALUE_ = value;
      }
    }

    /// <summary>Field number for the "ENV3NUMSAMPLES" field.</summary>
    public const int ENV3NUMSAMPLESFieldNumber = 3018;
    private uint eNV3NUMSAMPLES_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV3NUMSAMPLES {
      get { return eNV3NUMSAMPLES_; }
      set {
        eNV3NUMSAMPLES_ = value;
      }
    }

    /// <summary>Field number for the "ENV3TWF" field.</summary>
    public const int ENV3TWFFieldNumber = 3019;
    private pb::ByteString eNV3TWF_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString ENV3TWF {
      get { return eNV3TWF_; }
      set {
        eNV3TWF_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ENV4PPVALUE" field.</summary>
    public const int ENV4PPVALUEFieldNumber = 3020;
    private uint eNV4PPVALUE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV4PPVALUE {
      get { return eNV4PPVALUE_; }
      set {
        eNV4PPVALUE_ = value;
      }
    }

    /// <summary>Field number for the "ENV4NUMSAMPLES" field.</summary>
    public const int ENV4NUMSAMPLESFieldNumber = 3021;
    private uint eNV4NUMSAMPLES_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV4NUMSAMPLES {
      get { return eNV4NUMSAMPLES_; }
      set {
        eNV4NUMSAMPLES_ = value;
      }
    }

    /// <summary>Field number for the "ENV4TWF" field.</summary>
    public const int ENV4TWFFieldNumber = 3022;
    private pb::ByteString eNV4TWF_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString ENV4TWF {
      get { return eNV4TWF_; }
      set {
        eNV4TWF_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "TEMPERATUREHISTORY" field.</summary>
    public const int TEMPERATUREHISTORYFieldNumber = 3023;
    /// <summary>
    /// One more opaque byte field. Its content is stored, compared and hashed as raw bytes, and
    /// nothing here interprets it.
    /// </summary>
    private pb::ByteString tEMPERATUREHISTORY_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString TEMPERATUREHISTORY {
      get { return tEMPERATUREHISTORY_; }
      set {
        tEMPERATUREHISTORY_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ALARMSTATE" field.</summary>
    public const int ALARMSTATEFieldNumber = 3024;
    /// <summary>
    /// Unlike the varint fields around it, this one is sent as fixed32, so a non-zero value always
    /// adds seven bytes in all.
    /// </summary>
    private uint aLARMSTATE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ALARMSTATE {
      get { return aLARMSTATE_; }
      set {
        aLARMSTATE_ = value;
      }
    }

    /// <summary>Field number for the "TEMPERATURE" field.</summary>
    public const int TEMPERATUREFieldNumber = 3025;
    /// <summary>
    /// Unsigned, so a negative reading cannot be stored here as is; whatever the sender puts in
    /// arrives as a uint.
    /// </summary>
    private uint tEMPERATURE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint TEMPERATURE {
      get { return tEMPERATURE_; }
      set {
        tEMPERATURE_ = value;
      }
    }

    /// <summary>Field number for the "TOTALFRAGMENTS" field.</summary>
    public const int TOTALFRAGMENTSFieldNumber = 3026;
    /// <summary>
    /// This field and FRAGMENTID are plain numbers to this class; nothing here checks that
    /// FRAGMENTID stays below TOTALFRAGMENTS or groups messages by them.
    /// </summary>
    private uint tOTALFRAGMENTS_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint TOTALFRAGMENTS {
      get { return tOTALFRAGMENTS_; }
      set {
        tOTALFRAGMENTS_ = value;
      }
    }

    /// <summary>Field number for the "FRAGMENTID" field.</summary>
    public const int FRAGMENTIDFieldNumber = 3027;
    private uint fRAGMENTID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint FRAGMENTID {
      get { return fRAGMENTID_; }
      set {
        fRAGMENTID_ = value;
      }
    }

    /// <summary>Field number for the "TELEMETRYMESSAGEID" field.</summary>
    public const int TELEMETRYMESSAGEIDFieldNumber = 3028;
    private uint tELEMETRYMESSAGEID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint TELEMETRYMESSAGEID {
      get { return tELEMETRYMESSAGEID_; }
      set {
        tELEMETRYMESSAGEID_ = value;
      }
    }

    /// <summary>Field number for the "TELEMETRYCRC32" field.</summary>
    public const int TELEMETRYCRC32FieldNumber = 3029;
    /// <summary>
    /// Stored and sent exactly as set. No code in this class computes this value or compares it
    /// with the other fields.
    /// </summary>
    private uint tELEMETRYCRC32_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint TELEMETRYCRC32 {
      get { return tELEMETRYCRC32_; }
      set {
        tELEMETRYCRC32_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast turns an object of any other type into null, and the typed overload then
      // returns false for it, just as for a real null.
      return Equals(other as SensorTelemetryNBV1);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(SensorTelemetryNBV1 other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same reference skips the thirty field comparisons below.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // ByteString's == compares contents, not references, so two separately parsed messages
      // holding identical bytes compare equal.
      if (DEVICEUUID != other.DEVICEUUID) return false;
      if (TIMESTAMP != other.TIMESTAMP) return false;
      if (DEVICETYPE != other.DEVICETYPE) return false;
      if (MESSAGECONTENT != other.MESSAGECONTENT) return false;
      if (FMAXCONFIG != other.FMAXCONFIG) return false;
      if (ACCPPVALUE != other.ACCPPVALUE) return false;
      if (ACCNUMSAMPLES != other.ACCNUMSAMPLES) return false;
      if (ACCTWF != other.ACCTWF) return false;
      if (VELRMSVALUE != other.VELRMSVALUE) return false;
      if (VELNUMSAMPLES != other.VELNUMSAMPLES) return false;
      if (VELTWF != other.VELTWF) return false;
      if (ENV1PPVALUE != other.ENV1PPVALUE) return false;
      if (ENV1NUMSAMPLES != other.ENV1NUMSAMPLES) return false;
      if (ENV1TWF != other.ENV1TWF) return false;
      if (ENV2PPVALUE != other.ENV2PPVALUE) return false;
      if (ENV2NUMSAMPLES != other.ENV2NUMSAMPLES) return false;
      if (ENV2TWF != other.ENV2TWF) return false;
      if (ENV3PPVALUE != other.ENV3PPVALUE) return false;
      if (ENV3NUMSAMPLES != other.ENV3NUMSAMPLES) return false;
      if (ENV3TWF != other.ENV3TWF) return false;
      if (ENV4PPVALUE != other.ENV4PPVALUE) return false;
      if (ENV4NUMSAMPLES != other.ENV4NUMSAMPLES) return false;
      if (ENV4TWF != other.ENV4TWF) return false;
      if (TEMPERATUREHISTORY != other.TEMPERATUREHISTORY) return false;
      if (ALARMSTATE != other.ALARMSTATE) return false;
      if (TEMPERATURE != other.TEMPERATURE) return false;
      if (TOTALFRAGMENTS != other.TOTALFRAGMENTS) return false;
      if (FRAGMENTID != other.FRAGMENTID) return false;
      if (TELEMETRYMESSAGEID != other.TELEMETRYMESSAGEID) return false;
      if (TELEMETRYCRC32 != other.TELEMETRYCRC32) return false;
      // With two arguments this binds to the static object.Equals, which counts two null sets as
      // equal and a null set against a non-null one as unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the non-default fields, the same ones Equals can tell apart,
      // so equal messages hash alike. XOR cancels equal terms: uint.GetHashCode is the value
      // itself, so ACCNUMSAMPLES = 5 and VELNUMSAMPLES = 5 give 1 ^ 5 ^ 5 = 1.
      int hash = 1;
      if (DEVICEUUID.Length != 0) hash ^= DEVICEUUID.GetHashCode();
      if (TIMESTAMP != 0) hash ^= TIMESTAMP.GetHashCode();
      if (DEVICETYPE.Length != 0) hash ^= DEVICETYPE.GetHashCode();
      if (MESSAGECONTENT.Length != 0) hash ^= MESSAGECONTENT.GetHashCode();
      if (FMAXCONFIG.Length != 0) hash ^= FMAXCONFIG.GetHashCode();
      if (ACCPPVALUE != 0) hash ^= ACCPPVALUE.GetHashCode();
      if (ACCNUMSAMPLES != 0) hash ^= ACCNUMSAMPLES.GetHashCode();
      if (ACCTWF.Length != 0) hash ^= ACCTWF.GetHashCode();
      if (VELRMSVALUE != 0) hash ^= VELRMSVALUE.GetHashCode();
      if (VELNUMSAMPLES != 0) hash ^= VELNUMSAMPLES.GetHashCode();
      if (VELTWF.Length != 0) hash ^= VELTWF.GetHashCode();
      if (ENV1PPVALUE != 0) hash ^= ENV1PPVALUE.GetHashCode();
      if (ENV1NUMSAMPLES != 0) hash ^= ENV1NUMSAMPLES.GetHashCode();
      if (ENV1TWF.Length != 0) hash ^= ENV1TWF.GetHashCode();
      if (ENV2PPVALUE != 0) hash ^= ENV2PPVALUE.GetHashCode();
      if (ENV2NUMSAMPLES != 0) hash ^= ENV2NUMSAMPLES.GetHashCode();
      if (ENV2TWF.Length != 0) hash ^= ENV2TWF.GetHashCode();
      if (ENV3PPVALUE != 0) hash ^= ENV3PPVALUE.GetHashCode();
      if (ENV3NUMSAMPLES != 0) hash ^= ENV3NUMSAMPLES.GetHashCode();
      if (ENV3TWF.Length != 0) hash ^= ENV3TWF.GetHashCode();
      if (ENV4PPVALUE != 0) hash ^= ENV4PPVALUE.GetHashCode();
      if (ENV4NUMSAMPLES != 0) hash ^= ENV4NUMSAMPLES.GetHashCode();
      if (ENV4TWF.Length != 0) hash ^= ENV4TWF.GetHashCode();
      if (TEMPERATUREHISTORY.Length != 0) hash ^= TEMPERATUREHISTORY.GetHashCode();
      if (ALARMSTATE != 0) hash ^= ALARMSTATE.GetHashCode();
      if (TEMPERATURE != 0) hash ^= TEMPERATURE.GetHashCode();
      if (TOTALFRAGMENTS != 0) hash ^= TOTALFRAGMENTS.GetHashCode();
      if (FRAGMENTID != 0) hash ^= FRAGMENTID.GetHashCode();
      if (TELEMETRYMESSAGEID != 0) hash ^= TELEMETRYMESSAGEID.GetHashCode();
      if (TELEMETRYCRC32 != 0) hash ^= TELEMETRYCRC32.GetHashCode();
      // The unknown fields count only once at least one has been read, which matches the null
      // handling in Equals.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text through the protobuf JsonFormatter for logs and
      // debugging; byte fields appear base64-encoded, as JSON mapping requires.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes the fields in ascending field number, each as a fixed tag followed by its value, and
    /// skips defaults. An all-default message with no unknown fields writes nothing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (DEVICEUUID.Length != 0) {
        // These bytes are the varint of 3000 × 8 + 2 = 24002, where wire type 2 means
        // length-delimited. 24002 & 127 = 66, which with the continuation bit is 194; 24002 >> 7 =
        // 187, whose low seven bits 59 with the continuation bit are also 187; 187 >> 7 = 1 ends
        // the tag.
        output.WriteRawTag(194, 187, 1);
        // WriteBytes writes a varint length prefix and then the raw bytes.
        output.WriteBytes(DEVICEUUID);
      }
      if (TIMESTAMP != 0) {
        // Wire type 5 (fixed32): 3001 × 8 + 5 = 24013, encoded as 205, 187, 1. The value follows
        // as four little-endian bytes.
        output.WriteRawTag(205, 187, 1);
        output.WriteFixed32(TIMESTAMP);
      }
      if (DEVICETYPE.Length != 0) {
        output.WriteRawTag(210, 187, 1);
        output.WriteBytes(DEVICETYPE);
      }
      if (MESSAGECONTENT.Length != 0) {
        output.WriteRawTag(218, 187, 1);
        output.WriteBytes(MESSAGECONTENT);
      }
      if (FMAXCONFIG.Length != 0) {
        output.WriteRawTag(226, 187, 1);
        output.WriteBytes(FMAXCONFIG);
      }
      if (ACCPPVALUE != 0) {
        // Wire type 0 (varint): 3005 × 8 = 24040, encoded as 232, 187, 1. WriteUInt32 then uses
        // one to five bytes, depending on the value.
        output.WriteRawTag(232, 187, 1);
        output.WriteUInt32(ACCPPVALUE);
      }
      if (ACCNUMSAMPLES != 0) {
        output.WriteRawTag(240, 187, 1);
        output.WriteUInt32(ACCNUMSAMPLES);
      }
      if (ACCTWF.Length != 0) {
        output.WriteRawTag(250, 187, 1);
        output.WriteBytes(ACCTWF);
      }
      if (VELRMSVALUE != 0) {
        // Field 3008 starts a new 128-block: 3008 × 8 = 24064 = 188 × 128, so the low byte is 0
        // plus the continuation bit (128) and the middle byte moves up to 188.
        output.WriteRawTag(128, 188, 1);
        output.WriteUInt32(VELRMSVALUE);
      }
      if (VELNUMSAMPLES != 0) {
        output.WriteRawTag(136, 188, 1);
        output.WriteUInt32(VELNUMSAMPLES);
      }
      if (VELTWF.Length != 0) {
        output.WriteRawTag(146, 188, 1);
        output.WriteBytes(VELTWF);
      }
      if (ENV1PPVALUE != 0) {
        output.WriteRawTag(152, 188, 1);
        output.WriteUInt32(ENV1PPVALUE);
      }
      if (ENV1NUMSAMPLES != 0) {
        output.WriteRawTag(160, 188, 1);
        output.WriteUInt32(ENV1NUMSAMPLES);
      }
      if (ENV1TWF.Length != 0) {
        output.WriteRawTag(170, 188, 1);
        output.WriteBytes(ENV1TWF);
      }
      if (ENV2PPVALUE != 0) {
        output.WriteRawTag(176, 188, 1);
        output.WriteUInt32(ENV2PPVALUE);
      }
      if (ENV2NUMSAMPLES != 0) {
        output.WriteRawTag(184, 188, 1);
        output.WriteUInt32(ENV2NUMSAMPLES);
      }
      if (ENV2TWF.Length != 0) {
        output.WriteRawTag(194, 188, 1);
        output.WriteBytes(ENV2TWF);
      }
      if (ENV3PPVALUE != 0) {
        output.WriteRawTag(200, 188, 1);
        output.WriteUInt32(ENV3PPVALUE);
      }
      if (ENV3NUMSAMPLES != 0) {
        output.WriteRawTag(208, 188, 1);
        output.WriteUInt32(ENV3NUMSAMPLES);
      }
      if (ENV3TWF.Length != 0) {
        output.WriteRawTag(218, 188, 1);
        output.WriteBytes(ENV3TWF);
      }
      if (ENV4PPVALUE != 0) {
        output.WriteRawTag(224, 188, 1);
        output.WriteUInt32(ENV4PPVALUE);
      }
      if (ENV4NUMSAMPLES != 0) {
        output.WriteRawTag(232, 188, 1);
        output.WriteUInt32(ENV4NUMSAMPLES);
      }
      if (ENV4TWF.Length != 0) {
        output.WriteRawTag(242, 188, 1);
        output.WriteBytes(ENV4TWF);
      }
      if (TEMPERATUREHISTORY.Length != 0) {
        output.WriteRawTag(250, 188, 1);
        output.WriteBytes(TEMPERATUREHISTORY);
      }
      if (ALARMSTATE != 0) {
        // 3024 × 8 + 5 = 24197 = 189 × 128 + 5, so the low byte is 5 + 128 = 133 and the middle
        // byte is 189.
        output.WriteRawTag(133, 189, 1);
        output.WriteFixed32(ALARMSTATE);
      }
      if (TEMPERATURE != 0) {
        output.WriteRawTag(136, 189, 1);
        output.WriteUInt32(TEMPERATURE);
      }
      if (TOTALFRAGMENTS != 0) {
        output.WriteRawTag(144, 189, 1);
        output.WriteUInt32(TOTALFRAGMENTS);
      }
      if (FRAGMENTID != 0) {
        output.WriteRawTag(152, 189, 1);
        output.WriteUInt32(FRAGMENTID);
      }
      if (TELEMETRYMESSAGEID != 0) {
        // The last two fields are fixed32 as well, with tags 24229 and 24237.
        output.WriteRawTag(165, 189, 1);
        output.WriteFixed32(TELEMETRYMESSAGEID);
      }
      if (TELEMETRYCRC32 != 0) {
        output.WriteRawTag(173, 189, 1);
        output.WriteFixed32(TELEMETRYCRC32);
      }
      // Unknown fields always go after the known ones, so if they were mixed in with known fields
      // in the parsed input, the re-serialized bytes come out in a different order.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    /// <summary>
    /// Mirrors WriteTo field by field: each present field adds three tag bytes plus its payload
    /// size. A change to which fields are written or how they are encoded must be made in both
    /// methods.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (DEVICEUUID.Length != 0) {
        // ComputeBytesSize counts the length prefix plus the bytes: a 16-byte DEVICEUUID gives 1 +
        // 16 = 17, so this field adds 3 + 17 = 20.
        size += 3 + pb::CodedOutputStream.ComputeBytesSize(DEVICEUUID);
      }
      if (TIMESTAMP != 0) {
        // Fixed32 payloads are always four bytes, so TIMESTAMP = 1 still adds 7.
        size += 3 + 4;
      }
      if (DEVICETYPE.Length != 0) {
        size += 3 + pb::CodedOutputStream.ComputeBytesSize(DEVICETYPE);
      }
      if (MESSAGECONTENT.Length != 0) {
        size += 3 + pb::CodedOutputStream.ComputeBytesSize(MESSAGECONTENT);
      }
      if (FMAXCONFIG.Length != 0) {
        size += 3 + pb::CodedOutputStream.ComputeBytesSize(FMAXCONFIG);
      }
      if (ACCPPVALUE != 0) {
        // Varint size grows with the value: ACCPPVALUE = 300 needs two bytes (at least 128, below
        // 16384) and adds 5; 4294967295 needs five bytes and adds 8.
        size += 3 + pb::CodedOutputStream.ComputeUInt32Size(ACCPPVALUE);
      }
      if (ACCNUMSAMPLES != 0) {
        size += 3 + pb::CodedOutputStream.ComputeUInt32Size(ACCNUMSAMPLES);
      }
      if (ACCTWF.Length != 0) {
        size += 3 + pb::CodedOutputStream.ComputeBytesSize(ACCTWF);
      }
      if (VELRMSVALUE != 0) {
        size += 3 + pb::CodedOutputStream.ComputeUInt32Size(VELRMSVALUE);
      }
      if (VELNUMSAMPLES != 0) {
        size += 3 + pb::CodedOutputStream.ComputeUInt32Size(VELNUMSAMPLES);
      }
      if (VELTWF.Length != 0) {
        size += 3 + pb::CodedOutputStream.ComputeBytesSize(VELTWF);
      }
      if (ENV1PPVALUE != 0) {
        size += 3 + pb::CodedOutputStream.ComputeUInt32Size(ENV1PPVALUE);
      }
      if (ENV1NUMSAMPLES != 0) {
        size += 3 + pb::CodedOutputStream.ComputeUInt32Size(ENV1NUMSAMPLES);
      }
      if (ENV1TWF.Length != 0) {
        size += 3 + pb::CodedOutputStream.ComputeBytesSize(ENV1TWF);
      }
      if (ENV2PPVALUE != 0) {
        size += 3 + pb::CodedOutputStream.ComputeUInt32Size(ENV2PPVALUE);
      }
      if (ENV2NUMSAMPLES != 0) {
        size += 3 + pb::CodedOutputStream.ComputeUInt32Size(ENV2NUMSAMPLES);
      }
      if (ENV2TWF.Length != 0) {
        size += 3 + pb::CodedOutputStream.ComputeBytesSize(ENV2TWF);
      }
      if (ENV3PPVALUE != 0) {
        size += 3 + pb::CodedOutputStream.ComputeUInt32Size(ENV3PPVALUE);
      }
      if (ENV3NUMSAMPLES != 0) {
        size += 3 + pb::CodedOutputStream.ComputeUInt32Size(ENV3NUMSAMPLES);
      }
      if (ENV3TWF.Length != 0) {
        size += 3 + pb::CodedOutputStream.ComputeBytesSize(ENV3TWF);
      }
      if (ENV4PPVALUE != 0) {
        size += 3 + pb::CodedOutputStream.ComputeUInt32Size(ENV4PPVALUE);
      }
      if (ENV4NUMSAMPLES != 0) {
        size += 3 + pb::CodedOutputStream.ComputeUInt32Size(ENV4NUMSAMPLES);
      }
      if (ENV4TWF.Length != 0) {
        size += 3 + pb::CodedOutputStream.ComputeBytesSize(ENV4TWF);
      }
      if (TEMPERATUREHISTORY.Length != 0) {
        size += 3 + pb::CodedOutputStream.ComputeBytesSize(TEMPERATUREHISTORY);
      }
      if (ALARMSTATE != 0) {
        size += 3 + 4;
      }
      if (TEMPERATURE != 0) {
        size += 3 + pb::CodedOutputStream.ComputeUInt32Size(TEMPERATURE);
      }
      if (TOTALFRAGMENTS != 0) {
        size += 3 + pb::CodedOutputStream.ComputeUInt32Size(TOTALFRAGMENTS);
      }
      if (FRAGMENTID != 0) {
        size += 3 + pb::CodedOutputStream.ComputeUInt32Size(FRAGMENTID);
      }
      if (TELEMETRYMESSAGEID != 0) {
        size += 3 + 4;
      }
      if (TELEMETRYCRC32 != 0) {
        size += 3 + 4;
      }
      if (_unknownFields != null) {
        // Adds the unknown fields' own size, their tags included, to match what WriteTo emits for
        // them.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(SensorTelemetryNBV1 other) {
      // A null source is ignored rather than rejected.
      if (other == null) {
        return;
      }
      // Each field is copied from other only when it is non-default. The assignment goes through
      // the setter, whose null check always passes here because other's ByteString fields are
      // never null.
      if (other.DEVICEUUID.Length != 0) {
        DEVICEUUID = other.DEVICEUUID;
      }
      if (other.TIMESTAMP != 0) {
        TIMESTAMP = other.TIMESTAMP;
      }
      if (other.DEVICETYPE.Length != 0) {
        DEVICETYPE = other.DEVICETYPE;
      }
      if (other.MESSAGECONTENT.Length != 0) {
        MESSAGECONTENT = other.MESSAGECONTENT;
      }
      if (other.FMAXCONFIG.Length != 0) {
        FMAXCONFIG = other.FMAXCONFIG;
      }
      if (other.ACCPPVALUE != 0) {
        ACCPPVALUE = other.ACCPPVALUE;
      }
      if (other.ACCNUMSAMPLES != 0) {
        ACCNUMSAMPLES = other.ACCNUMSAMPLES;
      }
      if (other.ACCTWF.Length != 0) {
        ACCTWF = other.ACCTWF;
      }
      if (other.VELRMSVALUE != 0) {
        VELRMSVALUE = other.VELRMSVALUE;
      }
      if (other.VELNUMSAMPLES != 0) {
        VELNUMSAMPLES = other.VELNUMSAMPLES;
      }
      if (other.VELTWF.Length != 0) {
        VELTWF = other.VELTWF;
      }
      if (other.ENV1PPVALUE != 0) {
        ENV1PPVALUE = other.ENV1PPVALUE;
      }
      if (other.ENV1NUMSAMPLES != 0) {
        ENV1NUMSAMPLES = other.ENV1NUMSAMPLES;
      }
      if (other.ENV1TWF.Length != 0) {
        ENV1TWF = other.ENV1TWF;
      }
      if (other.ENV2PPVALUE != 0) {
        ENV2PPVALUE = other.ENV2PPVALUE;
      }
      if (other.ENV2NUMSAMPLES != 0) {
        ENV2NUMSAMPLES = other.ENV2NUMSAMPLES;
      }
      if (other.ENV2TWF.Length != 0) {
        ENV2TWF = other.ENV2TWF;
      }
      if (other.ENV3PPVALUE != 0) {
        ENV3PPVALUE = other.ENV3PPVALUE;
      }
      if (other.ENV3NUMSAMPLES != 0) {
        ENV3NUMSAMPLES = other.ENV3NUMSAMPLES;
      }
      if (other.ENV3TWF.Length != 0) {
        ENV3TWF = other.ENV3TWF;
      }
      if (other.ENV4PPVALUE != 0) {
        ENV4PPVALUE = other.ENV4PPVALUE;
      }
      if (other.ENV4NUMSAMPLES != 0) {
        ENV4NUMSAMPLES = other.ENV4NUMSAMPLES;
      }
      if (other.ENV4TWF.Length != 0) {
        ENV4TWF = other.ENV4TWF;
      }
      if (other.TEMPERATUREHISTORY.Length != 0) {
        TEMPERATUREHISTORY = other.TEMPERATUREHISTORY;
      }
      if (other.ALARMSTATE != 0) {
        ALARMSTATE = other.ALARMSTATE;
      }
      // If this.TEMPERATURE is 25 and other.TEMPERATURE is 0, the result keeps 25, since a zero
      // here cannot be told apart from an absent value.
      if (other.TEMPERATURE != 0) {
        TEMPERATURE = other.TEMPERATURE;
      }
      if (other.TOTALFRAGMENTS != 0) {
        TOTALFRAGMENTS = other.TOTALFRAGMENTS;
      }
      if (other.FRAGMENTID != 0) {
        FRAGMENTID = other.FRAGMENTID;
      }
      if (other.TELEMETRYMESSAGEID != 0) {
        TELEMETRYMESSAGEID = other.TELEMETRYMESSAGEID;
      }
      if (other.TELEMETRYCRC32 != 0) {
        TELEMETRYCRC32 = other.TELEMETRYCRC32;
      }
      // Unknown fields from both sides are combined, whereas for the known fields other's value
      // replaces this one's.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Merges into the current values rather than resetting them: fields absent from the input keep
    /// whatever this instance already held. To read a fresh message, use Parser, which starts from
    /// an empty instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag without a case ends up here, including a known field number sent with
            // another wire type. For example, TIMESTAMP sent as a varint has tag 3001 × 8 + 0 =
            // 24008, matches no case and is kept as an unknown field, while TIMESTAMP keeps its
            // earlier value.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 24002: {
            // Each case assigns, so if a field appears more than once the last occurrence wins. A
            // length prefix that runs past the end of the input makes ReadBytes throw
            // InvalidProtocolBufferException.
            DEVICEUUID = input.ReadBytes();
            break;
          }
          case 24013: {
            // Case 24013 accepts only the fixed32 form and reads four little-endian bytes.
            TIMESTAMP = input.ReadFixed32();
            break;
          }
          case 24018: {
            DEVICETYPE = input.ReadBytes();
            break;
          }
          case 24026: {
            MESSAGECONTENT = input.ReadBytes();
            break;
          }
          case 24034: {
            FMAXCONFIG = input.ReadBytes();
            break;
          }
          case 24040: {
            // Case values are decimal tags: 3005 × 8 + 0 = 24040 is the number that WriteTo emits
            // as the varint bytes 232, 187, 1.
            ACCPPVALUE = input.ReadUInt32();
            break;
          }
          case 24048: {
            ACCNUMSAMPLES = input.ReadUInt32();
            break;
          }
          case 24058: {
            ACCTWF = input.ReadBytes();
            break;
          }
          case 24064: {
            VELRMSVALUE = input.ReadUInt32();
            break;
          }
          case 24072: {
            VELNUMSAMPLES = input.ReadUInt32();
            break;
          }
          case 24082: {
            VELTWF = input.ReadBytes();
            break;
          }
          case 24088: {
            ENV1PPVALUE = input.ReadUInt32();
            break;
          }
          case 24096: {
            ENV1NUMSAMPLES = input.ReadUInt32();
            break;
          }
          case 24106: {
            ENV1TWF = input.ReadBytes();
            break;
          }
          case 24112: {
            ENV2PPVALUE = input.ReadUInt32();
            break;
          }
          case 24120: {
            ENV2NUMSAMPLES = input.ReadUInt32();
            break;
          }
          case 24130: {
            ENV2TWF = input.ReadBytes();
            break;
          }
          case 24136: {
            ENV3PPVALUE = input.ReadUInt32();
            break;
          }
          case 24144: {
            ENV3NUMSAMPLES = input.ReadUInt32();
            break;
          }
          case 24154: {
            ENV3TWF = input.ReadBytes();
            break;
          }
          case 24160: {
            ENV4PPVALUE = input.ReadUInt32();
            break;
          }
          case 24168: {
            ENV4NUMSAMPLES = input.ReadUInt32();
            break;
          }
          case 24178: {
            ENV4TWF = input.ReadBytes();
            break;
          }
          case 24186: {
            TEMPERATUREHISTORY = input.ReadBytes();
            break;
          }
          case 24197: {
            // Read as fixed32 (tag 24197), so the sender must use the four-byte form for the value
            // to land in ALARMSTATE.
            ALARMSTATE = input.ReadFixed32();
            break;
          }
          case 24200: {
            TEMPERATURE = input.ReadUInt32();
            break;
          }
          case 24208: {
            TOTALFRAGMENTS = input.ReadUInt32();
            break;
          }
          case 24216: {
            FRAGMENTID = input.ReadUInt32();
            break;
          }
          case 24229: {
            TELEMETRYMESSAGEID = input.ReadFixed32();
            break;
          }
          case 24237: {
            // The highest tag recognized here is 3029 × 8 + 5 = 24237; anything else, including
            // higher field numbers, goes to the default branch.
            TELEMETRYCRC32 = input.ReadFixed32();
            break;
          }
        }
      }
    }

  }

  #endregion

}
