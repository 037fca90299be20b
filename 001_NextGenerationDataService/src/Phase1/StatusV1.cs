/*
 * Holds one status record of fifteen unsigned numeric values as a Protocol Buffers message, and
 * converts it to and from the binary wire format. Parsing starts at the static Parser, which
 * creates an empty instance and feeds the input to MergeFrom(CodedInputStream). That method reads
 * one tag at a time and routes each value to its property setter; tags it does not recognise are
 * kept in _unknownFields. WriteTo emits the non-zero fields in field-number order and then the
 * kept unknown fields, and CalculateSize must predict exactly that many bytes. Clone, Equals and
 * GetHashCode all cover the same fifteen values plus the unknown-field set.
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
  /// Every value is a plain unsigned number whose default is zero, and zero is never written, so on
  /// the wire a zero field and a missing field look the same.
  /// </summary>
  public sealed class StatusV1 : pb::IMessage<StatusV1>
  {
    /// <summary>
    /// Stays null until a parse meets an unrecognised tag; the fields kept here are written back
    /// out, so unknown data survives a read-modify-write cycle.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "RFFRAMETRIGGERSRC" field.</summary>
    public const int RFFRAMETRIGGERSRCFieldNumber = 1;
    private uint rFFRAMETRIGGERSRC_;
    /// <summary>Field number for the "SELFDIAGNOSTIC" field.</summary>
    public const int SELFDIAGNOSTICFieldNumber = 2;
    private uint sELFDIAGNOSTIC_;
    /// <summary>Field number for the "ALARMSTATE" field.</summary>
    public const int ALARMSTATEFieldNumber = 3;
    private uint aLARMSTATE_;
    /// <summary>Field number for the "TEMPERATURE" field.</summary>
    public const int TEMPERATUREFieldNumber = 4;
    private uint tEMPERATURE_;
    /// <summary>Field number for the "PARENTADDRESS" field.</summary>
    public const int PARENTADDRESSFieldNumber = 5;
    /// <summary>
    /// The only 64-bit field; it is sent as fixed64, so it always takes 8 bytes on the wire
    /// whatever its value, unlike the varint fields around it.
    /// </summary>
    private ulong pARENTADDRESS_;
    /// <summary>Field number for the "PARENTLINKMETRIC" field.</summary>
    public const int PARENTLINKMETRICFieldNumber = 6;
    private uint pARENTLINKMETRIC_;

    /// <summary>Field number for the "STATUSFRAMECONTENT" field.</summary>
    public const int STATUSFRAMECONTENTFieldNumber = 7;
    private uint sTATUSFRAMECONTENT_;

    /// <summary>Field number for the "VIBACCPPVALUE" field.</summary>
    public const int VIBACCPPVALUEFieldNumber = 8;
    private uint vIBACCPPVALUE_;

    /// <summary>Field number for the "VELRMSVALUE" field.</summary>
    public const int VELRMSVALUEFieldNumber = 9;
    private uint vELRMSVALUE_;

    /// <summary>Field number for the "ENV1PPVALUE" field.</summary>
    public const int ENV1PPVALUEFieldNumber = 10;
    private uint eNV1PPVALUE_;

    /// <summary>Field number for the "ENV2PPVALUE" field.</summary>
    public const int ENV2PPVALUEFieldNumber = 11;
    private uint eNV2PPVALUE_;

    /// <summary>Field number for the "ENV3PPVALUE" field.</summary>
    public const int ENV3PPVALUEFieldNumber = 12;
    private uint eNV3PPVALUE_;

    /// <summary>Field number for the "ENV4PPVALUE" field.</summary>
    public const int ENV4PPVALUEFieldNumber = 13;
    private uint eNV4PPVALUE_;

    /// <summary>Field number for the "TIMESTAMP" field.</summary>
    public const int TIMESTAMPFieldNumber = 14;
    /// <summary>
    /// Sent as fixed32, so it always takes 4 bytes on the wire, while its neighbours use
    /// variable-length encoding.
    /// </summary>
    private uint tIMESTAMP_;

    /// <summary>Field number for the "BATTERYLEVEL" field.</summary>
    public const int BATTERYLEVELFieldNumber = 15;
    private uint bATTERYLEVEL_;

    /// <summary>
    /// Shared by all callers; it returns the single static parser built from the factory in
    /// _parser.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<StatusV1> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Returns the first message type listed in Phase1Reflection.Descriptor; reflection-based
      // code such as the JSON formatter used by ToString reads field names from it.
      get { return global::Phase1.Phase1Reflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StatusV1() {
    }

    /// <summary>
    /// All fifteen values are value types, so assignment alone gives an independent copy; only the
    /// unknown-field set needs an explicit clone so the two instances do not share it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StatusV1(StatusV1 other) : this() {
      rFFRAMETRIGGERSRC_ = other.rFFRAMETRIGGERSRC_;
      sELFDIAGNOSTIC_ = other.sELFDIAGNOSTIC_;
      aLARMSTATE_ = other.aLARMSTATE_;
      tEMPERATURE_ = other.tEMPERATURE_;
      pARENTADDRESS_ = other.pARENTADDRESS_;
      pARENTLINKMETRIC_ = other.pARENTLINKMETRIC_;
      sTATUSFRAMECONTENT_ = other.sTATUSFRAMECONTENT_;
      vIBACCPPVALUE_ = other.vIBACCPPVALUE_;
      vELRMSVALUE_ = other.vELRMSVALUE_;
      eNV1PPVALUE_ = other.eNV1PPVALUE_;
      eNV2PPVALUE_ = other.eNV2PPVALUE_;
      eNV3PPVALUE_ = other.eNV3PPVALUE_;
      eNV4PPVALUE_ = other.eNV4PPVALUE_;
      tIMESTAMP_ = other.tIMESTAMP_;
      bATTERYLEVEL_ = other.bATTERYLEVEL_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StatusV1 Clone() {
      return new StatusV1(this);
    }

    /// <summary>
    /// The setters do no checks; any uint, including zero, is accepted and simply stored.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint RFFRAMETRIGGERSRC {
      get { return rFFRAMETRIGGERSRC_; }
      set {
        rFFRAMETRIGGERSRC_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint SELFDIAGNOSTIC {
      get { return sELFDIAGNOSTIC_; }
      set {
        sELFDIAGNOSTIC_ = value;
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
    public ulong PARENTADDRESS {
      get { return pARENTADDRESS_; }
      set {
        pARENTADDRESS_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint PARENTLINKMETRIC {
      get { return pARENTLINKMETRIC_; }
      set {
        pARENTLINKMETRIC_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint STATUSFRAMECONTENT {
      get { return sTATUSFRAMECONTENT_; }
      set {
        sTATUSFRAMECONTENT_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint VIBACCPPVALUE {
      get { return vIBACCPPVALUE_; }
      set {
        vIBACCPPVALUE_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint VELRMSVALUE {
      get { return vELRMSVALUE_; }
      set {
        vELRMSVALUE_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV1PPVALUE {
      get { return eNV1PPVALUE_; }
      set {
        eNV1PPVALUE_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV2PPVALUE {
      get { return eNV2PPVALUE_; }
      set {
        eNV2PPVALUE_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV3PPVALUE {
      get { return eNV3PPVALUE_; }
      set {
        eNV3PPVALUE_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV4PPVALUE {
      get { return eNV4PPVALUE_; }
      set {
        eNV4PPVALUE_ = value;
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
    public uint BATTERYLEVEL {
      get { return bATTERYLEVEL_; }
      set {
        bATTERYLEVEL_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A non-null object of another type becomes null through the cast and so compares as
      // unequal.
      return Equals(other as StatusV1);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(StatusV1 other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (RFFRAMETRIGGERSRC != other.RFFRAMETRIGGERSRC) return false;
      if (SELFDIAGNOSTIC != other.SELFDIAGNOSTIC) return false;
      if (ALARMSTATE != other.ALARMSTATE) return false;
      if (TEMPERATURE != other.TEMPERATURE) return false;
      if (PARENTADDRESS != other.PARENTADDRESS) return false;
      if (PARENTLINKMETRIC != other.PARENTLINKMETRIC) return false;
      if (STATUSFRAMECONTENT != other.STATUSFRAMECONTENT) return false;
      if (VIBACCPPVALUE != other.VIBACCPPVALUE) return false;
      if (VELRMSVALUE != other.VELRMSVALUE) return false;
      if (ENV1PPVALUE != other.ENV1PPVALUE) return false;
      if (ENV2PPVALUE != other.ENV2PPVALUE) return false;
      if (ENV3PPVALUE != other.ENV3PPVALUE) return false;
      if (ENV4PPVALUE != other.ENV4PPVALUE) return false;
      if (TIMESTAMP != other.TIMESTAMP) return false;
      if (BATTERYLEVEL != other.BATTERYLEVEL) return false;
      // Uses the static object.Equals, so two messages that both have a null unknown-field set
      // still compare equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the non-zero values, so an instance left at its defaults
      // hashes to 1; equal messages hash equally because the same values feed both methods.
      int hash = 1;
      if (RFFRAMETRIGGERSRC != 0) hash ^= RFFRAMETRIGGERSRC.GetHashCode();
      if (SELFDIAGNOSTIC != 0) hash ^= SELFDIAGNOSTIC.GetHashCode();
      if (ALARMSTATE != 0) hash ^= ALARMSTATE.GetHashCode();
      if (TEMPERATURE != 0) hash ^= TEMPERATURE.GetHashCode();
      if (PARENTADDRESS != 0UL) hash ^= PARENTADDRESS.GetHashCode();
      if (PARENTLINKMETRIC != 0) hash ^= PARENTLINKMETRIC.GetHashCode();
      if (STATUSFRAMECONTENT != 0) hash ^= STATUSFRAMECONTENT.GetHashCode();
      if (VIBACCPPVALUE != 0) hash ^= VIBACCPPVALUE.GetHashCode();
      if (VELRMSVALUE != 0) hash ^= VELRMSVALUE.GetHashCode();
      if (ENV1PPVALUE != 0) hash ^= ENV1PPVALUE.GetHashCode();
      if (ENV2PPVALUE != 0) hash ^= ENV2PPVALUE.GetHashCode();
      if (ENV3PPVALUE != 0) hash ^= ENV3PPVALUE.GetHashCode();
      if (ENV4PPVALUE != 0) hash ^= ENV4PPVALUE.GetHashCode();
      if (TIMESTAMP != 0) hash ^= TIMESTAMP.GetHashCode();
      if (BATTERYLEVEL != 0) hash ^= BATTERYLEVEL.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces a JSON rendering meant for logs and debugging, not for exchange.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each tag byte is the field number shifted left by three, ORed with the wire type; for
      // field 1 as a varint that is 1<<3|0 = 8.
      if (RFFRAMETRIGGERSRC != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(RFFRAMETRIGGERSRC);
      }
      if (SELFDIAGNOSTIC != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(SELFDIAGNOSTIC);
      }
      if (ALARMSTATE != 0) {
        output.WriteRawTag(24);
        output.WriteUInt32(ALARMSTATE);
      }
      if (TEMPERATURE != 0) {
        output.WriteRawTag(32);
        output.WriteUInt32(TEMPERATURE);
      }
      if (PARENTADDRESS != 0UL) {
        // 41 = 5<<3|1, where wire type 1 marks a 64-bit fixed-width value.
        output.WriteRawTag(41);
        output.WriteFixed64(PARENTADDRESS);
      }
      if (PARENTLINKMETRIC != 0) {
        output.WriteRawTag(48);
        output.WriteUInt32(PARENTLINKMETRIC);
      }
      if (STATUSFRAMECONTENT != 0) {
        output.WriteRawTag(56);
        output.WriteUInt32(STATUSFRAMECONTENT);
      }
      if (VIBACCPPVALUE != 0) {
        output.WriteRawTag(64);
        output.WriteUInt32(VIBACCPPVALUE);
      }
      if (VELRMSVALUE != 0) {
        output.WriteRawTag(72);
        output.WriteUInt32(VELRMSVALUE);
      }
      if (ENV1PPVALUE != 0) {
        output.WriteRawTag(80);
        output.WriteUInt32(ENV1PPVALUE);
      }
      if (ENV2PPVALUE != 0) {
        output.WriteRawTag(88);
        output.WriteUInt32(ENV2PPVALUE);
      }
      if (ENV3PPVALUE != 0) {
        output.WriteRawTag(96);
        output.WriteUInt32(ENV3PPVALUE);
      }
      if (ENV4PPVALUE != 0) {
        output.WriteRawTag(104);
        output.WriteUInt32(ENV4PPVALUE);
      }
      if (TIMESTAMP != 0) {
        // 117 = 14<<3|5, where wire type 5 marks a 32-bit fixed-width value.
        output.WriteRawTag(117);
        output.WriteFixed32(TIMESTAMP);
      }
      if (BATTERYLEVEL != 0) {
        // 120 = 15<<3|0; this is still below 128, so every tag in this message fits in one byte.
        output.WriteRawTag(120);
        output.WriteUInt32(BATTERYLEVEL);
      }
      if (_unknownFields != null) {
        // Unknown fields are written after all known ones, so their original position among the
        // known fields is not kept.
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must test the same conditions as WriteTo and count the same bytes; a mismatch would make a
      // buffer sized from this result too small or leave unused bytes in it.
      int size = 0;
      if (RFFRAMETRIGGERSRC != 0) {
        // The leading 1 is the one-byte tag. Varints carry 7 bits per byte, so a value of 100
        // costs 1 byte (field total 2) and a value of 300 costs 2 bytes (field total 3).
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(RFFRAMETRIGGERSRC);
      }
      if (SELFDIAGNOSTIC != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(SELFDIAGNOSTIC);
      }
      if (ALARMSTATE != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ALARMSTATE);
      }
      if (TEMPERATURE != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(TEMPERATURE);
      }
      if (PARENTADDRESS != 0UL) {
        // The one tag byte plus the fixed 8 payload bytes, whatever the value.
        size += 1 + 8;
      }
      if (PARENTLINKMETRIC != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(PARENTLINKMETRIC);
      }
      if (STATUSFRAMECONTENT != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(STATUSFRAMECONTENT);
      }
      if (VIBACCPPVALUE != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(VIBACCPPVALUE);
      }
      if (VELRMSVALUE != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(VELRMSVALUE);
      }
      if (ENV1PPVALUE != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ENV1PPVALUE);
      }
      if (ENV2PPVALUE != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ENV2PPVALUE);
      }
      if (ENV3PPVALUE != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ENV3PPVALUE);
      }
      if (ENV4PPVALUE != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ENV4PPVALUE);
      }
      if (TIMESTAMP != 0) {
        // The one tag byte plus the fixed 4 payload bytes, whatever the value.
        size += 1 + 4;
      }
      if (BATTERYLEVEL != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(BATTERYLEVEL);
      }
      if (_unknownFields != null) {
        // Adds the exact byte length of the kept unknown fields, which WriteTo also emits.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(StatusV1 other) {
      if (other == null) {
        return;
      }
      if (other.RFFRAMETRIGGERSRC != 0) {
        RFFRAMETRIGGERSRC = other.RFFRAMETRIGGERSRC;
      }
      if (other.SELFDIAGNOSTIC != 0) {
        SELFDIAGNOSTIC = other.SELFDIAGNOSTIC;
      }
      if (other.ALARMSTATE != 0) {
        ALARMSTATE = other.ALARMSTATE;
      }
      if (other.TEMPERATURE != 0) {
        TEMPERATURE = other.TEMPERATURE;
      }
      if (other.PARENTADDRESS != 0UL) {
        PARENTADDRESS = other.PARENTADDRESS;
      }
      if (other.PARENTLINKMETRIC != 0) {
        PARENTLINKMETRIC = other.PARENTLINKMETRIC;
      }
      if (other.STATUSFRAMECONTENT != 0) {
        STATUSFRAMECONTENT = other.STATUSFRAMECONTENT;
      }
      if (other.VIBACCPPVALUE != 0) {
        VIBACCPPVALUE = other.VIBACCPPVALUE;
      }
      if (other.VELRMSVALUE != 0) {
        VELRMSVALUE = other.VELRMSVALUE;
      }
      if (other.ENV1PPVALUE != 0) {
        ENV1PPVALUE = other.ENV1PPVALUE;
      }
      if (other.ENV2PPVALUE != 0) {
        ENV2PPVALUE = other.ENV2PPVALUE;
      }
      if (other.ENV3PPVALUE != 0) {
        ENV3PPVALUE = other.ENV3PPVALUE;
      }
      if (other.ENV4PPVALUE != 0) {
        ENV4PPVALUE = other.ENV4PPVALUE;
      }
      if (other.TIMESTAMP != 0) {
        TIMESTAMP = other.TIMESTAMP;
      }
      if (other.BATTERYLEVEL != 0) {
        BATTERYLEVEL = other.BATTERYLEVEL;
      }
      // The other message's unknown fields are combined with this one's instead of replacing them.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 once the input is used up, which ends the loop; a message with no bytes
      // leaves every field unchanged.
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          default:
            // Gets any tag that matches no case, including a known field number sent with another
            // wire type. For example, field 1 sent as fixed32 has tag 13, so its value lands in
            // _unknownFields and RFFRAMETRIGGERSRC is not changed.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // Unlike MergeFrom(StatusV1), an explicit zero on the wire is still assigned, and if a
            // field appears twice the later value wins.
            RFFRAMETRIGGERSRC = input.ReadUInt32();
            break;
          }
          case 16: {
            SELFDIAGNOSTIC = input.ReadUInt32();
            break;
          }
          case 24: {
            ALARMSTATE = input.ReadUInt32();
            break;
          }
          case 32: {
            TEMPERATURE = input.ReadUInt32();
            break;
          }
          case 41: {
            // Reads exactly 8 little-endian bytes, matching the fixed64 encoding used by WriteTo.
            PARENTADDRESS = input.ReadFixed64();
            break;
          }
          case 48: {
            PARENTLINKMETRIC = input.ReadUInt32();
            break;
          }
          case 56: {
            STATUSFRAMECONTENT = input.ReadUInt32();
            break;
          }
          case 64: {
            VIBACCPPVALUE = input.ReadUInt32();
            break;
          }
          case 72: {
            VELRMSVALUE = input.ReadUInt32();
            break;
          }
          case 80: {
            ENV1PPVALUE = input.ReadUInt32();
            break;
          }
          case 88: {
            ENV2PPVALUE = input.ReadUInt32();
            break;
          }
          case 96: {
            ENV3PPVALUE = input.ReadUInt32();
            break;
          }
          case 104: {
            ENV4PPVALUE = input.ReadUInt32();
            break;
          }
          case 117: {
            // Reads exactly 4 little-endian bytes, matching WriteFixed32 in WriteTo.
            TIMESTAMP = input.ReadFixed32();
            break;
          }
          case 120: {
            BATTERYLEVEL = input.ReadUInt32();
            break;
          }
        }
      }
    }

    /// <summary>
    /// The factory lambda gives the parser a fresh empty instance for each parse, which MergeFrom
    /// then fills; as a static readonly field it is set when the type is first used, before Parser
    /// can return it.
    /// </summary>
    private static readonly pb::MessageParser<StatusV1> _parser = new pb::MessageParser<StatusV1>(() => new StatusV1());

  }
  #endregion
}

#endregion Designer generated code
