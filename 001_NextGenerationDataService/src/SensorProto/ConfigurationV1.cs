/*
 * Holds one flat record of 106 unsigned 32-bit values, numbered 1 to 106, and moves it to and from
 * the Protocol Buffers binary format through the Google.Protobuf runtime. Bytes come in through
 * the static Parser or MergeFrom(CodedInputStream), which assigns fields tag by tag. They go out
 * through WriteTo, whose byte count CalculateSize must predict exactly. Proto3 rules hold
 * throughout: zero is the default, is never written, never overwrites during a message-to-message
 * merge and adds nothing to the hash. Tags it cannot match are kept in _unknownFields, so they
 * survive a parse-and-write round trip and count in equality, hashing, copying and size.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SensorProto {

  #region Messages
  public sealed partial class ConfigurationV1 : pb::IMessage<ConfigurationV1> {
    /// <summary>
    /// One parser is shared by every caller. Its factory lambda gives each parse a fresh default
    /// instance, which the runtime then fills through MergeFrom(CodedInputStream). A parsed message
    /// therefore starts from all zeros and never inherits values from an earlier parse.
    /// </summary>
    private static readonly pb::MessageParser<ConfigurationV1> _parser = new pb::MessageParser<ConfigurationV1>(() => new ConfigurationV1());
    /// <summary>
    /// Stays null until a parse meets a tag outside the switch, or a merge brings unknown fields
    /// from another instance. GetHashCode, WriteTo and CalculateSize test for null before using it,
    /// and Equals treats two null sets as equal.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// The attribute makes debuggers step over this accessor and every other member carrying it.
    /// Stepping through calling code therefore passes straight over these plain accessors.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ConfigurationV1> Parser { get { return _parser; } }

    /// <summary>
    /// Static descriptor for this message type. It is fetched from the reflection class on each
    /// access rather than stored in a field of this class.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The index is positional: this message is entry 1, the second top-level message, in the
      // file descriptor exposed by SensorProto.SensorReflection. Reflection-based tools, including
      // the JSON formatter behind ToString, take field names and numbers from this descriptor.
      get { return global::SensorProto.SensorReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit interface member that forwards to the static Descriptor. Code holding the message
      // only as pb::IMessage therefore sees the same descriptor object as code using the concrete
      // type.
      get { return Descriptor; }
    }

    /// <summary>
    /// Parameterless constructor, used by the parser factory and chained to by the copy
    /// constructor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ConfigurationV1() {
      // No field needs initialising here, because every uint already starts at 0, the proto3
      // default. Running the hook is the only work this constructor does.
      OnConstruction();
    }

    /// <summary>
    /// Copy constructor used by Clone. It first chains to the parameterless constructor, which
    /// already runs OnConstruction once, then copies every field from other.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ConfigurationV1(ConfigurationV1 other) : this() {
      // Every field is a uint, so plain assignment yields an independent value, and a later change
      // to either instance never shows in the other. If other is null, the first dereference here
      // throws NullReferenceException.
      cONFIGURATIONCRC_ = other.cONFIGURATIONCRC_;
      tMEASSLOT_ = other.tMEASSLOT_;
      fMAXCONFIG_ = other.fMAXCONFIG_;
      aCCMEASRATE_ = other.aCCMEASRATE_;
      aCCNUMSAMPLES_ = other.aCCNUMSAMPLES_;
      aCCTWFSAVERATE_ = other.aCCTWFSAVERATE_;
      aCCPPHIGHTRH_ = other.aCCPPHIGHTRH_;
      aCCPPHIGHHIGHTRH_ = other.aCCPPHIGHHIGHTRH_;
      aCCPPLOWTRH_ = other.aCCPPLOWTRH_;
      aCCPPLOWLOWTRH_ = other.aCCPPLOWLOWTRH_;
      aCCPPALARMHYS_ = other.aCCPPALARMHYS_;
      aCCPPALARMN_ = other.aCCPPALARMN_;
      aCCPPALARMM_ = other.aCCPPALARMM_;
      aCCPPSTATUSFRAMETRIGGER_ = other.aCCPPSTATUSFRAMETRIGGER_;
      aCCPPTWFTRIGGER_ = other.aCCPPTWFTRIGGER_;
      vELMEASRATE_ = other.vELMEASRATE_;
      vELNUMSAMPLES_ = other.vELNUMSAMPLES_;
      vELTWFSAVERATE_ = other.vELTWFSAVERATE_;
      vELRMSHIGHTRH_ = other.vELRMSHIGHTRH_;
      vELRMSHIGHHIGHTRH_ = other.vELRMSHIGHHIGHTRH_;
      vELRMSLOWTRH_ = other.vELRMSLOWTRH_;
      vELRMSLOWLOWTRH_ = other.vELRMSLOWLOWTRH_;
      vELRMSALARMHYS_ = other.vELRMSALARMHYS_;
      vELRMSALARMN_ = other.vELRMSALARMN_;
      vELRMSALARMM_ = other.vELRMSALARMM_;
      vELRMSSTATUSFRAMETRIGGER_ = other.vELRMSSTATUSFRAMETRIGGER_;
      vELRMSTWFTRIGGER_ = other.vELRMSTWFTRIGGER_;
      eNV1MEASRATE_ = other.eNV1MEASRATE_;
      eNV1NUMSAMPLES_ = other.eNV1NUMSAMPLES_;
      eNV1TWFSAVERATE_ = other.eNV1TWFSAVERATE_;
      eNV1PPHIGHTRH_ = other.eNV1PPHIGHTRH_;
      eNV1PPHIGHHIGHTRH_ = other.eNV1PPHIGHHIGHTRH_;
      eNV1PPLOWTRH_ = other.eNV1PPLOWTRH_;
      eNV1PPLOWLOWTRH_ = other.eNV1PPLOWLOWTRH_;
      eNV1PPALARMHYS_ = other.eNV1PPALARMHYS_;
      eNV1PPALARMN_ = other.eNV1PPALARMN_;
      eNV1PPALARMM_ = other.eNV1PPALARMM_;
      eNV1STATUSFRAMETRIGGER_ = other.eNV1STATUSFRAMETRIGGER_;
      eNV1TWFTRIGGER_ = other.eNV1TWFTRIGGER_;
      eNV2MEASRATE_ = other.eNV2MEASRATE_;
      eNV2NUMSAMPLES_ = other.eNV2NUMSAMPLES_;
      eNV2TWFSAVERATE_ = other.eNV2TWFSAVERATE_;
      eNV2PPHIGHTRH_ = other.eNV2PPHIGHTRH_;
      eNV2PPHIGHHIGHTRH_ = other.eNV2PPHIGHHIGHTRH_;
      eNV2PPLOWTRH_ = other.eNV2PPLOWTRH_;
      eNV2PPLOWLOWTRH_ = other.eNV2PPLOWLOWTRH_;
      eNV2PPALARMHYS_ = other.eNV2PPALARMHYS_;
      eNV2PPALARMN_ = other.eNV2PPALARMN_;
      eNV2PPALARMM_ = other.eNV2PPALARMM_;
      eNV2STATUSFRAMETRIGGER_ = other.eNV2STATUSFRAMETRIGGER_;
      eNV2TWFTRIGGER_ = other.eNV2TWFTRIGGER_;
      eNV3MEASRATE_ = other.eNV3MEASRATE_;
      eNV3NUMSAMPLES_ = other.eNV3NUMSAMPLES_;
      eNV3TWFSAVERATE_ = other.eNV3TWFSAVERATE_;
      eNV3PPHIGHTRH_ = other.eNV3PPHIGHTRH_;
      eNV3PPHIGHHIGHTRH_ = other.eNV3PPHIGHHIGHTRH_;
      eNV3PPLOWTRH_ = other.eNV3PPLOWTRH_;
      eNV3PPLOWLOWTRH_ = other.eNV3PPLOWLOWTRH_;
      eNV3PPALARMHYS_ = other.eNV3PPALARMHYS_;
      eNV3PPALARMN_ = other.eNV3PPALARMN_;
      eNV3PPALARMM_ = other.eNV3PPALARMM_;
      eNV3STATUSFRAMETRIGGER_ = other.eNV3STATUSFRAMETRIGGER_;
      eNV3TWFTRIGGER_ = other.eNV3TWFTRIGGER_;
      eNV4MEASRATE_ = other.eNV4MEASRATE_;
      eNV4NUMSAMPLES_ = other.eNV4NUMSAMPLES_;
      eNV4TWFSAVERATE_ = other.eNV4TWFSAVERATE_;
      eNV4PPHIGHTRH_ = other.eNV4PPHIGHTRH_;
      eNV4PPHIGHHIGHTRH_ = other.eNV4PPHIGHHIGHTRH_;
      eNV4PPLOWTRH_ = other.eNV4PPLOWTRH_;
      eNV4PPLOWLOWTRH_ = other.eNV4PPLOWLOWTRH_;
      eNV4PPALARMHYS_ = other.eNV4PPALARMHYS_;
      eNV4PPALARMN_ = other.eNV4PPALARMN_;
      eNV4PPALARMM_ = other.eNV4PPALARMM_;
      eNV4STATUSFRAMETRIGGER_ = other.eNV4STATUSFRAMETRIGGER_;
      eNV4TWFTRIGGER_ = other.eNV4TWFTRIGGER_;
      // From here the copy list has ten TEMP entries rather than the twelve of the blocks above,
      // matching the declared fields. Each of the 106 fields is copied exactly once.
      tEMPMEASRATE_ = other.tEMPMEASRATE_;
      tEMPHIGHTRH_ = other.tEMPHIGHTRH_;
      tEMPHIGHHIGHTRH_ = other.tEMPHIGHHIGHTRH_;
      tEMPLOWTRH_ = other.tEMPLOWTRH_;
      tEMPLOWLOWTRH_ = other.tEMPLOWLOWTRH_;
      tEMPALARMHYS_ = other.tEMPALARMHYS_;
      tEMPALARMN_ = other.tEMPALARMN_;
      tEMPALARMM_ = other.tEMPALARMM_;
      tEMPSTATUSFRAMETRIGGER_ = other.tEMPSTATUSFRAMETRIGGER_;
      tEMPTWFTRIGGER_ = other.tEMPTWFTRIGGER_;
      sTATUSTXRATE_ = other.sTATUSTXRATE_;
      sTATUS2TXRATE_ = other.sTATUS2TXRATE_;
      aCCMEASRATENOTNORMAL_ = other.aCCMEASRATENOTNORMAL_;
      vELMEASRATENOTNORMAL_ = other.vELMEASRATENOTNORMAL_;
      eNV1MEASRATENOTNORMAL_ = other.eNV1MEASRATENOTNORMAL_;
      eNV2MEASRATENOTNORMAL_ = other.eNV2MEASRATENOTNORMAL_;
      eNV3MEASRATENOTNORMAL_ = other.eNV3MEASRATENOTNORMAL_;
      eNV4MEASRATENOTNORMAL_ = other.eNV4MEASRATENOTNORMAL_;
      tEMPMEASRATENOTNORMAL_ = other.tEMPMEASRATENOTNORMAL_;
      sTILLALIVEHEARTBEATTIME_ = other.sTILLALIVEHEARTBEATTIME_;
      fWUPDATETIMEOUT_ = other.fWUPDATETIMEOUT_;
      // The reserved fields are copied like all the others, so a clone keeps whatever values a
      // parse or a caller put there.
      cFGRESERVED1_ = other.cFGRESERVED1_;
      cFGRESERVED2_ = other.cFGRESERVED2_;
      cFGRESERVED3_ = other.cFGRESERVED3_;
      cFGRESERVED4_ = other.cFGRESERVED4_;
      cFGRESERVED5_ = other.cFGRESERVED5_;
      cFGRESERVED6_ = other.cFGRESERVED6_;
      cFGRESERVED7_ = other.cFGRESERVED7_;
      cFGRESERVED8_ = other.cFGRESERVED8_;
      cFGRESERVED9_ = other.cFGRESERVED9_;
      cFGRESERVED10_ = other.cFGRESERVED10_;
      // Gives the copy its own unknown-field set instead of sharing the source's reference. A
      // later merge into one instance then leaves the other's preserved tags unchanged.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      // Second run of the hook for a copied instance. The chained constructor ran it before any
      // field was copied; this call runs after all fields and unknown fields are in place.
      OnConstruction();
    }

    /// <summary>
    /// Partial method with no body in this declaration. C# omits every call to it unless some part
    /// of the partial class supplies an implementation, which would then run from both
    /// constructors.
    /// </summary>
    partial void OnConstruction();

    /// <summary>
    /// Required by IMessage&lt;ConfigurationV1&gt;, which includes the runtime's deep-cloning
    /// contract for messages.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ConfigurationV1 Clone() {
      // Deep copy through the copy constructor. All other state is value-typed and the
      // unknown-field set is cloned, so the clone is Equal to this instance and shares nothing
      // mutable with it.
      return new ConfigurationV1(this);
    }

    /// <summary>Field number for the "CONFIGURATION_CRC" field.</summary>
    public const int CONFIGURATIONCRCFieldNumber = 1;
    /// <summary>
    /// The only field with fixed-width encoding. WriteTo emits it as wire type 5, always four bytes
    /// after a one-byte tag, and the parser accepts it only under tag 13. The property itself is an
    /// ordinary uint with no check on its value.
    /// </summary>
    private uint cONFIGURATIONCRC_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CONFIGURATIONCRC {
      get { return cONFIGURATIONCRC_; }
      // Setters across this class accept any uint without validation. Assigning 0 makes a field
      // indistinguishable from one never set, since zero is skipped on write and ignored by
      // MergeFrom(ConfigurationV1).
      set {
        cONFIGURATIONCRC_ = value;
      }
    }

    /// <summary>Field number for the "TMEAS_SLOT" field.</summary>
    public const int TMEASSLOTFieldNumber = 2;
    /// <summary>
    /// Fields 2 to 15 are varints whose tags fit in one byte, so each costs one tag byte plus one
    /// to five value bytes when nonzero. Field 2 travels under tag 16, which is 2 shifted left by
    /// three with wire type 0.
    /// </summary>
    private uint tMEASSLOT_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint TMEASSLOT {
      get { return tMEASSLOT_; }
      set {
        tMEASSLOT_ = value;
      }
    }

    /// <summary>Field number for the "FMAX_CONFIG" field.</summary>
    public const int FMAXCONFIGFieldNumber = 3;
    /// <summary>
    /// Field 3 travels under tag 24 (3 × 8 + 0) and has no special handling: varint encoding,
    /// skipped when zero, copied only when nonzero during a merge.
    /// </summary>
    private uint fMAXCONFIG_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint FMAXCONFIG {
      get { return fMAXCONFIG_; }
      set {
        fMAXCONFIG_ = value;
      }
    }

    /// <summary>Field number for the "ACC_MEAS_RATE" field.</summary>
    public const int ACCMEASRATEFieldNumber = 4;
    /// <summary>
    /// Start of a run of twelve fields, numbers 4 to 15. VEL (16 to 27) and each ENV block repeat
    /// the same twelve-entry layout. Only the field numbers, and hence the tags, differ from block
    /// to block.
    /// </summary>
    private uint aCCMEASRATE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ACCMEASRATE {
      get { return aCCMEASRATE_; }
      set {
        aCCMEASRATE_ = value;
      }
    }

    /// <summary>Field number for the "ACC_NUM_SAMPLES" field.</summary>
    public const int ACCNUMSAMPLESFieldNumber = 5;
    private uint aCCNUMSAMPLES_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ACCNUMSAMPLES {
      get { return aCCNUMSAMPLES_; }
      set {
        aCCNUMSAMPLES_ = value;
      }
    }

    /// <summary>Field number for the "ACC_TWF_SAVERATE" field.</summary>
    public const int ACCTWFSAVERATEFieldNumber = 6;
    private uint aCCTWFSAVERATE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ACCTWFSAVERATE {
      get { return aCCTWFSAVERATE_; }
      set {
        aCCTWFSAVERATE_ = value;
      }
    }

    /// <summary>Field number for the "ACC_P_P_HIGH_TRH" field.</summary>
    public const int ACCPPHIGHTRHFieldNumber = 7;
    /// <summary>
    /// Fields 7 to 10 carry no ordering check against one another. Any combination of values
    /// serializes, parses, compares and merges unchanged, so any relation between them has to be
    /// kept by whoever sets them.
    /// </summary>
    private uint aCCPPHIGHTRH_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ACCPPHIGHTRH {
      get { return aCCPPHIGHTRH_; }
      set {
        aCCPPHIGHTRH_ = value;
      }
    }

    /// <summary>Field number for the "ACC_P_P_HIGH_HIGH_TRH" field.</summary>
    public const int ACCPPHIGHHIGHTRHFieldNumber = 8;
    private uint aCCPPHIGHHIGHTRH_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ACCPPHIGHHIGHTRH {
      get { return aCCPPHIGHHIGHTRH_; }
      set {
        aCCPPHIGHHIGHTRH_ = value;
      }
    }

    /// <summary>Field number for the "ACC_P_P_LOW_TRH" field.</summary>
    public const int ACCPPLOWTRHFieldNumber = 9;
    private uint aCCPPLOWTRH_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ACCPPLOWTRH {
      get { return aCCPPLOWTRH_; }
      set {
        aCCPPLOWTRH_ = value;
      }
    }

    /// <summary>Field number for the "ACC_P_P_LOW_LOW_TRH" field.</summary>
    public const int ACCPPLOWLOWTRHFieldNumber = 10;
    private uint aCCPPLOWLOWTRH_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ACCPPLOWLOWTRH {
      get { return aCCPPLOWLOWTRH_; }
      set {
        aCCPPLOWLOWTRH_ = value;
      }
    }

    /// <summary>Field number for the "ACC_P_P_ALARM_HYS" field.</summary>
    public const int ACCPPALARMHYSFieldNumber = 11;
    /// <summary>
    /// Fields 11 to 13 are likewise standalone varints. No relation between the N and M entries, or
    /// to the fields above, is enforced anywhere in this class.
    /// </summary>
    private uint aCCPPALARMHYS_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ACCPPALARMHYS {
      get { return aCCPPALARMHYS_; }
      set {
        aCCPPALARMHYS_ = value;
      }
    }

    /// <summary>Field number for the "ACC_P_P_ALARM_N" field.</summary>
    public const int ACCPPALARMNFieldNumber = 12;
    private uint aCCPPALARMN_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ACCPPALARMN {
      get { return aCCPPALARMN_; }
      set {
        aCCPPALARMN_ = value;
      }
    }

    /// <summary>Field number for the "ACC_P_P_ALARM_M" field.</summary>
    public const int ACCPPALARMMFieldNumber = 13;
    private uint aCCPPALARMM_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ACCPPALARMM {
      get { return aCCPPALARMM_; }
      set {
        aCCPPALARMM_ = value;
      }
    }

    /// <summary>Field number for the "ACC_P_P_STATUS_FRAME_TRIGGER" field.</summary>
    public const int ACCPPSTATUSFRAMETRIGGERFieldNumber = 14;
    private uint aCCPPSTATUSFRAMETRIGGER_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ACCPPSTATUSFRAMETRIGGER {
      get { return aCCPPSTATUSFRAMETRIGGER_; }
      set {
        aCCPPSTATUSFRAMETRIGGER_ = value;
      }
    }

    /// <summary>Field number for the "ACC_P_P_TWF_TRIGGER" field.</summary>
    public const int ACCPPTWFTRIGGERFieldNumber = 15;
    private uint aCCPPTWFTRIGGER_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ACCPPTWFTRIGGER {
      get { return aCCPPTWFTRIGGER_; }
      set {
        aCCPPTWFTRIGGER_ = value;
      }
    }

    /// <summary>Field number for the "VEL_MEAS_RATE" field.</summary>
    public const int VELMEASRATEFieldNumber = 16;
    /// <summary>
    /// Field 16 is the first whose tag, 128, needs two bytes on the wire. From here on WriteTo
    /// passes two tag bytes, and CalculateSize counts 2 instead of 1 for each field.
    /// </summary>
    private uint vELMEASRATE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint VELMEASRATE {
      get { return vELMEASRATE_; }
      set {
        vELMEASRATE_ = value;
      }
    }

    /// <summary>Field number for the "VEL_NUM_SAMPLES" field.</summary>
    public const int VELNUMSAMPLESFieldNumber = 17;
    private uint vELNUMSAMPLES_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint VELNUMSAMPLES {
      get { return vELNUMSAMPLES_; }
      set {
        vELNUMSAMPLES_ = value;
      }
    }

    /// <summary>Field number for the "VEL_TWF_SAVERATE" field.</summary>
    public const int VELTWFSAVERATEFieldNumber = 18;
    private uint vELTWFSAVERATE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint VELTWFSAVERATE {
      get { return vELTWFSAVERATE_; }
      set {
        vELTWFSAVERATE_ = value;
      }
    }

    /// <summary>Field number for the "VEL_RMS_HIGH_TRH" field.</summary>
    public const int VELRMSHIGHTRHFieldNumber = 19;
    private uint vELRMSHIGHTRH_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint VELRMSHIGHTRH {
      get { return vELRMSHIGHTRH_; }
      set {
        vELRMSHIGHTRH_ = value;
      }
    }

    /// <summary>Field number for the "VEL_RMS_HIGH_HIGH_TRH" field.</summary>
    public const int VELRMSHIGHHIGHTRHFieldNumber = 20;
    private uint vELRMSHIGHHIGHTRH_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint VELRMSHIGHHIGHTRH {
      get { return vELRMSHIGHHIGHTRH_; }
      set {
        vELRMSHIGHHIGHTRH_ = value;
      }
    }

    /// <summary>Field number for the "VEL_RMS_LOW_TRH" field.</summary>
    public const int VELRMSLOWTRHFieldNumber = 21;
    private uint vELRMSLOWTRH_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint VELRMSLOWTRH {
      get { return vELRMSLOWTRH_; }
      set {
        vELRMSLOWTRH_ = value;
      }
    }

    /// <summary>Field number for the "VEL_RMS_LOW_LOW_TRH" field.</summary>
    public const int VELRMSLOWLOWTRHFieldNumber = 22;
    private uint vELRMSLOWLOWTRH_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint VELRMSLOWLOWTRH {
      get { return vELRMSLOWLOWTRH_; }
      set {
        vELRMSLOWLOWTRH_ = value;
      }
    }

    /// <summary>Field number for the "VEL_RMS_ALARM_HYS" field.</summary>
    public const int VELRMSALARMHYSFieldNumber = 23;
    private uint vELRMSALARMHYS_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint VELRMSALARMHYS {
      get { return vELRMSALARMHYS_; }
      set {
        vELRMSALARMHYS_ = value;
      }
    }

    /// <summary>Field number for the "VEL_RMS_ALARM_N" field.</summary>
    public const int VELRMSALARMNFieldNumber = 24;
    private uint vELRMSALARMN_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint VELRMSALARMN {
      get { return vELRMSALARMN_; }
      set {
        vELRMSALARMN_ = value;
      }
    }

    /// <summary>Field number for the "VEL_RMS_ALARM_M" field.</summary>
    public const int VELRMSALARMMFieldNumber = 25;
    private uint vELRMSALARMM_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint VELRMSALARMM {
      get { return vELRMSALARMM_; }
      set {
        vELRMSALARMM_ = value;
      }
    }

    /// <summary>Field number for the "VEL_RMS_STATUS_FRAME_TRIGGER" field.</summary>
    public const int VELRMSSTATUSFRAMETRIGGERFieldNumber = 26;
    private uint vELRMSSTATUSFRAMETRIGGER_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint VELRMSSTATUSFRAMETRIGGER {
      get { return vELRMSSTATUSFRAMETRIGGER_; }
      set {
        vELRMSSTATUSFRAMETRIGGER_ = value;
      }
    }

    /// <summary>Field number for the "VEL_RMS_TWF_TRIGGER" field.</summary>
    public const int VELRMSTWFTRIGGERFieldNumber = 27;
    private uint vELRMSTWFTRIGGER_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint VELRMSTWFTRIGGER {
      get { return vELRMSTWFTRIGGER_; }
      set {
        vELRMSTWFTRIGGER_ = value;
      }
    }

    /// <summary>Field number for the "ENV1_MEAS_RATE" field.</summary>
    public const int ENV1MEASRATEFieldNumber = 28;
    /// <summary>
    /// ENV1 block, fields 28 to 39, tags 224 to 312. ENV2, ENV3 and ENV4 follow with the same
    /// twelve-entry layout at fields 40 to 51, 52 to 63 and 64 to 75.
    /// </summary>
    private uint eNV1MEASRATE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV1MEASRATE {
      get { return eNV1MEASRATE_; }
      set {
        eNV1MEASRATE_ = value;
      }
    }

    /// <summary>Field number for the "ENV1_NUM_SAMPLES" field.</summary>
    public const int ENV1NUMSAMPLESFieldNumber = 29;
    private uint eNV1NUMSAMPLES_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV1NUMSAMPLES {
      get { return eNV1NUMSAMPLES_; }
      set {
        eNV1NUMSAMPLES_ = value;
      }
    }

    /// <summary>Field number for the "ENV1_TWF_SAVERATE" field.</summary>
    public const int ENV1TWFSAVERATEFieldNumber = 30;
    private uint eNV1TWFSAVERATE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV1TWFSAVERATE {
      get { return eNV1TWFSAVERATE_; }
      set {
        eNV1TWFSAVERATE_ = value;
      }
    }

    /// <summary>Field number for the "ENV1_P_P_HIGH_TRH" field.</summary>
    public const int ENV1PPHIGHTRHFieldNumber = 31;
    private uint eNV1PPHIGHTRH_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV1PPHIGHTRH {
      get { return eNV1PPHIGHTRH_; }
      set {
        eNV1PPHIGHTRH_ = value;
      }
    }

    /// <summary>Field number for the "ENV1_P_P_HIGH_HIGH_TRH" field.</summary>
    public const int ENV1PPHIGHHIGHTRHFieldNumber = 32;
    private uint eNV1PPHIGHHIGHTRH_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV1PPHIGHHIGHTRH {
      get { return eNV1PPHIGHHIGHTRH_; }
      set {
        eNV1PPHIGHHIGHTRH_ = value;
      }
    }

    /// <summary>Field number for the "ENV1_P_P_LOW_TRH" field.</summary>
    public const int ENV1PPLOWTRHFieldNumber = 33;
    private uint eNV1PPLOWTRH_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV1PPLOWTRH {
      get { return eNV1PPLOWTRH_; }
      set {
        eNV1PPLOWTRH_ = value;
      }
    }

    /// <summary>Field number for the "ENV1_P_P_LOW_LOW_TRH" field.</summary>
    public const int ENV1PPLOWLOWTRHFieldNumber = 34;
    private uint eNV1PPLOWLOWTRH_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV1PPLOWLOWTRH {
      get { return eNV1PPLOWLOWTRH_; }
      set {
        eNV1PPLOWLOWTRH_ = value;
      }
    }

    /// <summary>Field number for the "ENV1_P_P_ALARM_HYS" field.</summary>
    public const int ENV1PPALARMHYSFieldNumber = 35;
    private uint eNV1PPALARMHYS_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV1PPALARMHYS {
      get { return eNV1PPALARMHYS_; }
      set {
        eNV1PPALARMHYS_ = value;
      }
    }

    /// <summary>Field number for the "ENV1_P_P_ALARM_N" field.</summary>
    public const int ENV1PPALARMNFieldNumber = 36;
    private uint eNV1PPALARMN_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV1PPALARMN {
      get { return eNV1PPALARMN_; }
      set {
        eNV1PPALARMN_ = value;
      }
    }

    /// <summary>Field number for the "ENV1_P_P_ALARM_M" field.</summary>
    public const int ENV1PPALARMMFieldNumber = 37;
    private uint eNV1PPALARMM_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV1PPALARMM {
      get { return eNV1PPALARMM_; }
      set {
        eNV1PPALARMM_ = value;
      }
    }

    /// <summary>Field number for the "ENV1_STATUS_FRAME_TRIGGER" field.</summary>
    public const int ENV1STATUSFRAMETRIGGERFieldNumber = 38;
    private uint eNV1STATUSFRAMETRIGGER_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV1STATUSFRAMETRIGGER {
      get { return eNV1STATUSFRAMETRIGGER_; }
      set {
        eNV1STATUSFRAMETRIGGER_ = value;
      }
    }

    /// <summary>Field number for the "ENV1_TWF_TRIGGER" field.</summary>
    public const int ENV1TWFTRIGGERFieldNumber = 39;
    private uint eNV1TWFTRIGGER_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV1TWFTRIGGER {
      get { return eNV1TWFTRIGGER_; }
      set {
        eNV1TWFTRIGGER_ = value;
      }
    }

    /// <summary>Field number for the "ENV2_MEAS_RATE" field.</summary>
    public const int ENV2MEASRATEFieldNumber = 40;
    /// <summary>
    /// ENV2 block, fields 40 to 51, tags 320 to 408. From field 48 onward the second tag byte
    /// becomes 3, as the WriteTo calls show.
    /// </summary>
    private uint eNV2MEASRATE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV2MEASRATE {
      get { return eNV2MEASRATE_; }
      set {
        eNV2MEASRATE_ = value;
      }
    }

    /// <summary>Field number for the "ENV2_NUM_SAMPLES" field.</summary>
    public const int ENV2NUMSAMPLESFieldNumber = 41;
    private uint eNV2NUMSAMPLES_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV2NUMSAMPLES {
      get { return eNV2NUMSAMPLES_; }
      set {
        eNV2NUMSAMPLES_ = value;
      }
    }

    /// <summary>Field number for the "ENV2_TWF_SAVERATE" field.</summary>
    public const int ENV2TWFSAVERATEFieldNumber = 42;
    private uint eNV2TWFSAVERATE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV2TWFSAVERATE {
      get { return eNV2TWFSAVERATE_; }
      set {
        eNV2TWFSAVERATE_ = value;
      }
    }

    /// <summary>Field number for the "ENV2_P_P_HIGH_TRH" field.</summary>
    public const int ENV2PPHIGHTRHFieldNumber = 43;
    private uint eNV2PPHIGHTRH_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV2PPHIGHTRH {
      get { return eNV2PPHIGHTRH_; }
      set {
        eNV2PPHIGHTRH_ = value;
      }
    }

    /// <summary>Field number for the "ENV2_P_P_HIGH_HIGH_TRH" field.</summary>
    public const int ENV2PPHIGHHIGHTRHFieldNumber = 44;
    private uint eNV2PPHIGHHIGHTRH_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV2PPHIGHHIGHTRH {
      get { return eNV2PPHIGHHIGHTRH_; }
      set {
        eNV2PPHIGHHIGHTRH_ = value;
      }
    }

    /// <summary>Field number for the "ENV2_P_P_LOW_TRH" field.</summary>
    public const int ENV2PPLOWTRHFieldNumber = 45;
    private uint eNV2PPLOWTRH_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV2PPLOWTRH {
      get { return eNV2PPLOWTRH_; }
      set {
        eNV2PPLOWTRH_ = value;
      }
    }

    /// <summary>Field number for the "ENV2_P_P_LOW_LOW_TRH" field.</summary>
    public const int ENV2PPLOWLOWTRHFieldNumber = 46;
    private uint eNV2PPLOWLOWTRH_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV2PPLOWLOWTRH {
      get { return eNV2PPLOWLOWTRH_; }
      set {
        eNV2PPLOWLOWTRH_ = value;
      }
    }

    /// <summary>Field number for the "ENV2_P_P_ALARM_HYS" field.</summary>
    public const int ENV2PPALARMHYSFieldNumber = 47;
    private uint eNV2PPALARMHYS_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV2PPALARMHYS {
      get { return eNV2PPALARMHYS_; }
      set {
        eNV2PPALARMHYS_ = value;
      }
    }

    /// <summary>Field number for the "ENV2_P_P_ALARM_N" field.</summary>
    public const int ENV2PPALARMNFieldNumber = 48;
    private uint eNV2PPALARMN_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV2PPALARMN {
      get { return eNV2PPALARMN_; }
      set {
        eNV2PPALARMN_ = value;
      }
    }

    /// <summary>Field number for the "ENV2_P_P_ALARM_M" field.</summary>
    public const int ENV2PPALARMMFieldNumber = 49;
    private uint eNV2PPALARMM_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV2PPALARMM {
      get { return eNV2PPALARMM_; }
      set {
        eNV2PPALARMM_ = value;
      }
    }

    /// <summary>Field number for the "ENV2_STATUS_FRAME_TRIGGER" field.</summary>
    public const int ENV2STATUSFRAMETRIGGERFieldNumber = 50;
    private uint eNV2STATUSFRAMETRIGGER_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV2STATUSFRAMETRIGGER {
      get { return eNV2STATUSFRAMETRIGGER_; }
      set {
        eNV2STATUSFRAMETRIGGER_ = value;
      }
    }

    /// <summary>Field number for the "ENV2_TWF_TRIGGER" field.</summary>
    public const int ENV2TWFTRIGGERFieldNumber = 51;
    private uint eNV2TWFTRIGGER_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV2TWFTRIGGER {
      get { return eNV2TWFTRIGGER_; }
      set {
        eNV2TWFTRIGGER_ = value;
      }
    }

    /// <summary>Field number for the "ENV3_MEAS_RATE" field.</summary>
    public const int ENV3MEASRATEFieldNumber = 52;
    /// <summary>
    /// ENV3 block, fields 52 to 63, tags 416 to 504. All of them are written with a second tag byte
    /// of 3.
    /// </summary>
    private uint eNV3MEASRATE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV3MEASRATE {
      get { return eNV3MEASRATE_; }
      set {
        eNV3MEASRATE_ = value;
      }
    }

    /// <summary>Field number for the "ENV3_NUM_SAMPLES" field.</summary>
    public const int ENV3NUMSAMPLESFieldNumber = 53;
    private uint eNV3NUMSAMPLES_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV3NUMSAMPLES {
      get { return eNV3NUMSAMPLES_; }
      set {
        eNV3NUMSAMPLES_ = value;
      }
    }

    /// <summary>Field number for the "ENV3_TWF_SAVERATE" field.</summary>
    public const int ENV3TWFSAVERATEFieldNumber = 54;
    private uint eNV3TWFSAVERATE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV3TWFSAVERATE {
      get { return eNV3TWFSAVERATE_; }
      set {
        eNV3TWFSAVERATE_ = value;
      }
    }

    /// <summary>Field number for the "ENV3_P_P_HIGH_TRH" field.</summary>
    public const int ENV3PPHIGHTRHFieldNumber = 55;
    private uint eNV3PPHIGHTRH_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV3PPHIGHTRH {
      get { return eNV3PPHIGHTRH_; }
      set {
        eNV3PPHIGHTRH_ = value;
      }
    }

    /// <summary>Field number for the "ENV3_P_P_HIGH_HIGH_TRH" field.</summary>
    public const int ENV3PPHIGHHIGHTRHFieldNumber = 56;
    private uint eNV3PPHIGHHIGHTRH_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV3PPHIGHHIGHTRH {
      get { return eNV3PPHIGHHIGHTRH_; }
      set {
        eNV3PPHIGHHIGHTRH_ = value;
      }
    }

    /// <summary>Field number for the "ENV3_P_P_LOW_TRH" field.</summary>
    public const int ENV3PPLOWTRHFieldNumber = 57;
    private uint eNV3PPLOWTRH_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV3PPLOWTRH {
      get { return eNV3PPLOWTRH_; }
      set {
        eNV3PPLOWTRH_ = value;
      }
    }

    /// <summary>Field number for the "ENV3_P_P_LOW_LOW_TRH" field.</summary>
    public const int ENV3PPLOWLOWTRHFieldNumber = 58;
    private uint eNV3PPLOWLOWTRH_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV3PPLOWLOWTRH {
      get { return eNV3PPLOWLOWTRH_; }
      set {
        eNV3PPLOWLOWTRH_ = value;
      }
    }

    /// <summary>Field number for the "ENV3_P_P_ALARM_HYS" field.</summary>
    public const int ENV3PPALARMHYSFieldNumber = 59;
    private uint eNV3PPALARMHYS_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV3PPALARMHYS {
      get { return eNV3PPALARMHYS_; }
      set {
        eNV3PPALARMHYS_ = value;
      }
    }

    /// <summary>Field number for the "ENV3_P_P_ALARM_N" field.</summary>
    public const int ENV3PPALARMNFieldNumber = 60;
    private uint eNV3PPALARMN_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV3PPALARMN {
      get { return eNV3PPALARMN_; }
      set {
        eNV3PPALARMN_ = value;
      }
    }

    /// <summary>Field number for the "ENV3_P_P_ALARM_M" field.</summary>
    public const int ENV3PPALARMMFieldNumber = 61;
    private uint eNV3PPALARMM_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV3PPALARMM {
      get { return eNV3PPALARMM_; }
      set {
        eNV3PPALARMM_ = value;
      }
    }

    /// <summary>Field number for the "ENV3_STATUS_FRAME_TRIGGER" field.</summary>
    public const int ENV3STATUSFRAMETRIGGERFieldNumber = 62;
    private uint eNV3STATUSFRAMETRIGGER_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV3STATUSFRAMETRIGGER {
      get { return eNV3STATUSFRAMETRIGGER_; }
      set {
        eNV3STATUSFRAMETRIGGER_ = value;
      }
    }

    /// <summary>Field number for the "ENV3_TWF_TRIGGER" field.</summary>
    public const int ENV3TWFTRIGGERFieldNumber = 63;
    private uint eNV3TWFTRIGGER_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV3TWFTRIGGER {
      get { return eNV3TWFTRIGGER_; }
      set {
        eNV3TWFTRIGGER_ = value;
      }
    }

    /// <summary>Field number for the "ENV4_MEAS_RATE" field.</summary>
    public const int ENV4MEASRATEFieldNumber = 64;
    /// <summary>
    /// ENV4 block, fields 64 to 75, tags 512 to 600, the last of the twelve-entry blocks. Every tag
    /// here is written with a second tag byte of 4.
    /// </summary>
    private uint eNV4MEASRATE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV4MEASRATE {
      get { return eNV4MEASRATE_; }
      set {
        eNV4MEASRATE_ = value;
      }
    }

    /// <summary>Field number for the "ENV4_NUM_SAMPLES" field.</summary>
    public const int ENV4NUMSAMPLESFieldNumber = 65;
    private uint eNV4NUMSAMPLES_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV4NUMSAMPLES {
      get { return eNV4NUMSAMPLES_; }
      set {
        eNV4NUMSAMPLES_ = value;
      }
    }

    /// <summary>Field number for the "ENV4_TWF_SAVERATE" field.</summary>
    public const int ENV4TWFSAVERATEFieldNumber = 66;
    private uint eNV4TWFSAVERATE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV4TWFSAVERATE {
      get { return eNV4TWFSAVERATE_; }
      set {
        eNV4TWFSAVERATE_ = value;
      }
    }

    /// <summary>Field number for the "ENV4_P_P_HIGH_TRH" field.</summary>
    public const int ENV4PPHIGHTRHFieldNumber = 67;
    private uint eNV4PPHIGHTRH_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV4PPHIGHTRH {
      get { return eNV4PPHIGHTRH_; }
      set {
        eNV4PPHIGHTRH_ = value;
      }
    }

    /// <summary>Field number for the "ENV4_P_P_HIGH_HIGH_TRH" field.</summary>
    public const int ENV4PPHIGHHIGHTRHFieldNumber = 68;
    private uint eNV4PPHIGHHIGHTRH_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV4PPHIGHHIGHTRH {
      get { return eNV4PPHIGHHIGHTRH_; }
      set {
        eNV4PPHIGHHIGHTRH_ = value;
      }
    }

    /// <summary>Field number for the "ENV4_P_P_LOW_TRH" field.</summary>
    public const int ENV4PPLOWTRHFieldNumber = 69;
    private uint eNV4PPLOWTRH_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV4PPLOWTRH {
      get { return eNV4PPLOWTRH_; }
      set {
        eNV4PPLOWTRH_ = value;
      }
    }

    /// <summary>Field number for the "ENV4_P_P_LOW_LOW_TRH" field.</summary>
    public const int ENV4PPLOWLOWTRHFieldNumber = 70;
    private uint eNV4PPLOWLOWTRH_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV4PPLOWLOWTRH {
      get { return eNV4PPLOWLOWTRH_; }
      set {
        eNV4PPLOWLOWTRH_ = value;
      }
    }

    /// <summary>Field number for the "ENV4_P_P_ALARM_HYS" field.</summary>
    public const int ENV4PPALARMHYSFieldNumber = 71;
    private uint eNV4PPALARMHYS_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV4PPALARMHYS {
      get { return eNV4PPALARMHYS_; }
      set {
        eNV4PPALARMHYS_ = value;
      }
    }

    /// <summary>Field number for the "ENV4_P_P_ALARM_N" field.</summary>
    public const int ENV4PPALARMNFieldNumber = 72;
    private uint eNV4PPALARMN_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV4PPALARMN {
      get { return eNV4PPALARMN_; }
      set {
        eNV4PPALARMN_ = value;
      }
    }

    /// <summary>Field number for the "ENV4_P_P_ALARM_M" field.</summary>
    public const int ENV4PPALARMMFieldNumber = 73;
    private uint eNV4PPALARMM_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV4PPALARMM {
      get { return eNV4PPALARMM_; }
      set {
        eNV4PPALARMM_ = value;
      }
    }

    /// <summary>Field number for the "ENV4_STATUS_FRAME_TRIGGER" field.</summary>
    public const int ENV4STATUSFRAMETRIGGERFieldNumber = 74;
    private uint eNV4STATUSFRAMETRIGGER_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV4STATUSFRAMETRIGGER {
      get { return eNV4STATUSFRAMETRIGGER_; }
      set {
        eNV4STATUSFRAMETRIGGER_ = value;
      }
    }

    /// <summary>Field number for the "ENV4_TWF_TRIGGER" field.</summary>
    public const int ENV4TWFTRIGGERFieldNumber = 75;
    private uint eNV4TWFTRIGGER_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV4TWFTRIGGER {
      get { return eNV4TWFTRIGGER_; }
      set {
        eNV4TWFTRIGGER_ = value;
      }
    }

    /// <summary>Field number for the "TEMP_MEAS_RATE" field.</summary>
    public const int TEMPMEASRATEFieldNumber = 76;
    /// <summary>
    /// TEMP block, fields 76 to 85, with ten entries. Compared with the twelve-entry blocks it has
    /// no NUMSAMPLES or TWFSAVERATE entry, and its later entries have no PP or RMS part in their
    /// names.
    /// </summary>
    private uint tEMPMEASRATE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint TEMPMEASRATE {
      get { return tEMPMEASRATE_; }
      set {
        tEMPMEASRATE_ = value;
      }
    }

    /// <summary>Field number for the "TEMP_HIGH_TRH" field.</summary>
    public const int TEMPHIGHTRHFieldNumber = 77;
    private uint tEMPHIGHTRH_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint TEMPHIGHTRH {
      get { return tEMPHIGHTRH_; }
      set {
        tEMPHIGHTRH_ = value;
      }
    }

    /// <summary>Field number for the "TEMP_HIGH_HIGH_TRH" field.</summary>
    public const int TEMPHIGHHIGHTRHFieldNumber = 78;
    private uint tEMPHIGHHIGHTRH_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint TEMPHIGHHIGHTRH {
      get { return tEMPHIGHHIGHTRH_; }
      set {
        tEMPHIGHHIGHTRH_ = value;
      }
    }

    /// <summary>Field number for the "TEMP_LOW_TRH" field.</summary>
    public const int TEMPLOWTRHFieldNumber = 79;
    private uint tEMPLOWTRH_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint TEMPLOWTRH {
      get { return tEMPLOWTRH_; }
      set {
        tEMPLOWTRH_ = value;
      }
    }

    /// <summary>Field number for the "TEMP_LOW_LOW_TRH" field.</summary>
    public const int TEMPLOWLOWTRHFieldNumber = 80;
    private uint tEMPLOWLOWTRH_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint TEMPLOWLOWTRH {
      get { return tEMPLOWLOWTRH_; }
      set {
        tEMPLOWLOWTRH_ = value;
      }
    }

    /// <summary>Field number for the "TEMP_ALARM_HYS" field.</summary>
    public const int TEMPALARMHYSFieldNumber = 81;
    private uint tEMPALARMHYS_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint TEMPALARMHYS {
      get { return tEMPALARMHYS_; }
      set {
        tEMPALARMHYS_ = value;
      }
    }

    /// <summary>Field number for the "TEMP_ALARM_N" field.</summary>
    public const int TEMPALARMNFieldNumber = 82;
    private uint tEMPALARMN_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint TEMPALARMN {
      get { return tEMPALARMN_; }
      set {
        tEMPALARMN_ = value;
      }
    }

    /// <summary>Field number for the "TEMP_ALARM_M" field.</summary>
    public const int TEMPALARMMFieldNumber = 83;
    private uint tEMPALARMM_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint TEMPALARMM {
      get { return tEMPALARMM_; }
      set {
        tEMPALARMM_ = value;
      }
    }

    /// <summary>Field number for the "TEMP_STATUS_FRAME_TRIGGER" field.</summary>
    public const int TEMPSTATUSFRAMETRIGGERFieldNumber = 84;
    private uint tEMPSTATUSFRAMETRIGGER_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint TEMPSTATUSFRAMETRIGGER {
      get { return tEMPSTATUSFRAMETRIGGER_; }
      set {
        tEMPSTATUSFRAMETRIGGER_ = value;
      }
    }

    /// <summary>Field number for the "TEMP_TWF_TRIGGER" field.</summary>
    public const int TEMPTWFTRIGGERFieldNumber = 85;
    private uint tEMPTWFTRIGGER_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint TEMPTWFTRIGGER {
      get { return tEMPTWFTRIGGER_; }
      set {
        tEMPTWFTRIGGER_ = value;
      }
    }

    /// <summary>Field number for the "STATUS_TX_RATE" field.</summary>
    public const int STATUSTXRATEFieldNumber = 86;
    /// <summary>
    /// Fields 86 and 87 stand outside the blocks above. Each is an independent varint with no link
    /// in this class to any other field.
    /// </summary>
    private uint sTATUSTXRATE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint STATUSTXRATE {
      get { return sTATUSTXRATE_; }
      set {
        sTATUSTXRATE_ = value;
      }
    }

    /// <summary>Field number for the "STATUS2_TX_RATE" field.</summary>
    public const int STATUS2TXRATEFieldNumber = 87;
    /// <summary>
    /// Field 87 travels under tag 696. On the wire that is 696 &amp; 127 = 56 plus the continuation
    /// bit, giving 184, then 696 &gt;&gt; 7 = 5.
    /// </summary>
    private uint sTATUS2TXRATE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint STATUS2TXRATE {
      get { return sTATUS2TXRATE_; }
      set {
        sTATUS2TXRATE_ = value;
      }
    }

    /// <summary>Field number for the "ACC_MEAS_RATE_NOT_NORMAL" field.</summary>
    public const int ACCMEASRATENOTNORMALFieldNumber = 88;
    /// <summary>
    /// Fields 88 to 94 give one entry per prefix used above (ACC, VEL, ENV1 to ENV4, TEMP), in that
    /// same order. Nothing in this class ties any of them to the MEASRATE field with the same
    /// prefix.
    /// </summary>
    private uint aCCMEASRATENOTNORMAL_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ACCMEASRATENOTNORMAL {
      get { return aCCMEASRATENOTNORMAL_; }
      set {
        aCCMEASRATENOTNORMAL_ = value;
      }
    }

    /// <summary>Field number for the "VEL_MEAS_RATE_NOT_NORMAL" field.</summary>
    public const int VELMEASRATENOTNORMALFieldNumber = 89;
    private uint vELMEASRATENOTNORMAL_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint VELMEASRATENOTNORMAL {
      get { return vELMEASRATENOTNORMAL_; }
      set {
        vELMEASRATENOTNORMAL_ = value;
      }
    }

    /// <summary>Field number for the "ENV1_MEAS_RATE_NOT_NORMAL" field.</summary>
    public const int ENV1MEASRATENOTNORMALFieldNumber = 90;
    private uint eNV1MEASRATENOTNORMAL_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV1MEASRATENOTNORMAL {
      get { return eNV1MEASRATENOTNORMAL_; }
      set {
        eNV1MEASRATENOTNORMAL_ = value;
      }
    }

    /// <summary>Field number for the "ENV2_MEAS_RATE_NOT_NORMAL" field.</summary>
    public const int ENV2MEASRATENOTNORMALFieldNumber = 91;
    private uint eNV2MEASRATENOTNORMAL_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV2MEASRATENOTNORMAL {
      get { return eNV2MEASRATENOTNORMAL_; }
      set {
        eNV2MEASRATENOTNORMAL_ = value;
      }
    }

    /// <summary>Field number for the "ENV3_MEAS_RATE_NOT_NORMAL" field.</summary>
    public const int ENV3MEASRATENOTNORMALFieldNumber = 92;
    private uint eNV3MEASRATENOTNORMAL_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV3MEASRATENOTNORMAL {
      get { return eNV3MEASRATENOTNORMAL_; }
      set {
        eNV3MEASRATENOTNORMAL_ = value;
      }
    }

    /// <summary>Field number for the "ENV4_MEAS_RATE_NOT_NORMAL" field.</summary>
    public const int ENV4MEASRATENOTNORMALFieldNumber = 93;
    private uint eNV4MEASRATENOTNORMAL_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint ENV4MEASRATENOTNORMAL {
      get { return eNV4MEASRATENOTNORMAL_; }
      set {
        eNV4MEASRATENOTNORMAL_ = value;
      }
    }

    /// <summary>Field number for the "TEMP_MEAS_RATE_NOT_NORMAL" field.</summary>
    public const int TEMPMEASRATENOTNORMALFieldNumber = 94;
    private uint tEMPMEASRATENOTNORMAL_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint TEMPMEASRATENOTNORMAL {
      get { return tEMPMEASRATENOTNORMAL_; }
      set {
        tEMPMEASRATENOTNORMAL_ = value;
      }
    }

    /// <summary>Field number for the "STILL_ALIVE_HEARTBEAT_TIME" field.</summary>
    public const int STILLALIVEHEARTBEATTIMEFieldNumber = 95;
    /// <summary>
    /// Fields 95 and 96 are ordinary varints like the rest. The class applies no unit, range or
    /// default other than zero to either.
    /// </summary>
    private uint sTILLALIVEHEARTBEATTIME_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint STILLALIVEHEARTBEATTIME {
      get { return sTILLALIVEHEARTBEATTIME_; }
      set {
        sTILLALIVEHEARTBEATTIME_ = value;
      }
    }

    /// <summary>Field number for the "FW_UPDATE_TIMEOUT" field.</summary>
    public const int FWUPDATETIMEOUTFieldNumber = 96;
    private uint fWUPDATETIMEOUT_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint FWUPDATETIMEOUT {
      get { return fWUPDATETIMEOUT_; }
      set {
        fWUPDATETIMEOUT_ = value;
      }
    }

    /// <summary>Field number for the "CFG_RESERVED1" field.</summary>
    public const int CFGRESERVED1FieldNumber = 97;
    /// <summary>
    /// Fields 97 to 106 are serialized, compared, hashed and merged exactly like every other field.
    /// Values put here round-trip even though no other member of this class reads them.
    /// </summary>
    private uint cFGRESERVED1_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFGRESERVED1 {
      get { return cFGRESERVED1_; }
      set {
        cFGRESERVED1_ = value;
      }
    }

    /// <summary>Field number for the "CFG_RESERVED2" field.</summary>
    public const int CFGRESERVED2FieldNumber = 98;
    private uint cFGRESERVED2_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFGRESERVED2 {
      get { return cFGRESERVED2_; }
      set {
        cFGRESERVED2_ = value;
      }
    }

    /// <summary>Field number for the "CFG_RESERVED3" field.</summary>
    public const int CFGRESERVED3FieldNumber = 99;
    private uint cFGRESERVED3_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFGRESERVED3 {
      get { return cFGRESERVED3_; }
      set {
        cFGRESERVED3_ = value;
      }
    }

    /// <summary>Field number for the "CFG_RESERVED4" field.</summary>
    public const int CFGRESERVED4FieldNumber = 100;
    private uint cFGRESERVED4_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFGRESERVED4 {
      get { return cFGRESERVED4_; }
      set {
        cFGRESERVED4_ = value;
      }
    }

    /// <summary>Field number for the "CFG_RESERVED5" field.</summary>
    public const int CFGRESERVED5FieldNumber = 101;
    private uint cFGRESERVED5_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFGRESERVED5 {
      get { return cFGRESERVED5_; }
      set {
        cFGRESERVED5_ = value;
      }
    }

    /// <summary>Field number for the "CFG_RESERVED6" field.</summary>
    public const int CFGRESERVED6FieldNumber = 102;
    private uint cFGRESERVED6_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFGRESERVED6 {
      get { return cFGRESERVED6_; }
      set {
        cFGRESERVED6_ = value;
      }
    }

    /// <summary>Field number for the "CFG_RESERVED7" field.</summary>
    public const int CFGRESERVED7FieldNumber = 103;
    private uint cFGRESERVED7_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFGRESERVED7 {
      get { return cFGRESERVED7_; }
      set {
        cFGRESERVED7_ = value;
      }
    }

    /// <summary>Field number for the "CFG_RESERVED8" field.</summary>
    public const int CFGRESERVED8FieldNumber = 104;
    private uint cFGRESERVED8_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFGRESERVED8 {
      get { return cFGRESERVED8_; }
      set {
        cFGRESERVED8_ = value;
      }
    }

    /// <summary>Field number for the "CFG_RESERVED9" field.</summary>
    public const int CFGRESERVED9FieldNumber = 105;
    private uint cFGRESERVED9_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFGRESERVED9 {
      get { return cFGRESERVED9_; }
      set {
        cFGRESERVED9_ = value;
      }
    }

    /// <summary>Field number for the "CFG_RESERVED10" field.</summary>
    public const int CFGRESERVED10FieldNumber = 106;
    private uint cFGRESERVED10_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFGRESERVED10 {
      get { return cFGRESERVED10_; }
      set {
        cFGRESERVED10_ = value;
      }
    }

    /// <summary>
    /// Object override that forwards to the typed Equals, so collections and callers holding an
    /// object reference get value equality.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as-cast yields null for any object that is not a ConfigurationV1, and the typed
      // overload then returns false for it.
      return Equals(other as ConfigurationV1);
    }

    /// <summary>
    /// Typed overload required by IMessage&lt;ConfigurationV1&gt;, which extends
    /// IEquatable&lt;ConfigurationV1&gt;. It gives value equality over all 106 fields plus the
    /// preserved unknown data.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ConfigurationV1 other) {
      // Null never equals an instance, so Equals(null) is false as the object contract requires.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same reference is equal by definition, which skips the 106 comparisons below.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Comparison runs in field-number order and returns at the first differing field. Unset
      // fields are simply 0, so an instance whose field was never set equals one where it was
      // explicitly set to 0.
      if (CONFIGURATIONCRC != other.CONFIGURATIONCRC) return false;
      if (TMEASSLOT != other.TMEASSLOT) return false;
      if (FMAXCONFIG != other.FMAXCONFIG) return false;
      if (ACCMEASRATE != other.ACCMEASRATE) return false;
      if (ACCNUMSAMPLES != other.ACCNUMSAMPLES) return false;
      if (ACCTWFSAVERATE != other.ACCTWFSAVERATE) return false;
      if (ACCPPHIGHTRH != other.ACCPPHIGHTRH) return false;
      if (ACCPPHIGHHIGHTRH != other.ACCPPHIGHHIGHTRH) return false;
      if (ACCPPLOWTRH != other.ACCPPLOWTRH) return false;
      if (ACCPPLOWLOWTRH != other.ACCPPLOWLOWTRH) return false;
      if (ACCPPALARMHYS != other.ACCPPALARMHYS) return false;
      if (ACCPPALARMN != other.ACCPPALARMN) return false;
      if (ACCPPALARMM != other.ACCPPALARMM) return false;
      if (ACCPPSTATUSFRAMETRIGGER != other.ACCPPSTATUSFRAMETRIGGER) return false;
      if (ACCPPTWFTRIGGER != other.ACCPPTWFTRIGGER) return false;
      if (VELMEASRATE != other.VELMEASRATE) return false;
      if (VELNUMSAMPLES != other.VELNUMSAMPLES) return false;
      if (VELTWFSAVERATE != other.VELTWFSAVERATE) return false;
      if (VELRMSHIGHTRH != other.VELRMSHIGHTRH) return false;
      if (VELRMSHIGHHIGHTRH != other.VELRMSHIGHHIGHTRH) return false;
      if (VELRMSLOWTRH != other.VELRMSLOWTRH) return false;
      if (VELRMSLOWLOWTRH != other.VELRMSLOWLOWTRH) return false;
      if (VELRMSALARMHYS != other.VELRMSALARMHYS) return false;
      if (VELRMSALARMN != other.VELRMSALARMN) return false;
      if (VELRMSALARMM != other.VELRMSALARMM) return false;
      if (VELRMSSTATUSFRAMETRIGGER != other.VELRMSSTATUSFRAMETRIGGER) return false;
      if (VELRMSTWFTRIGGER != other.VELRMSTWFTRIGGER) return false;
      // The ENV blocks are compared in the same order as they are declared. Order only affects how
      // soon a mismatch returns, never the result.
      if (ENV1MEASRATE != other.ENV1MEASRATE) return false;
      if (ENV1NUMSAMPLES != other.ENV1NUMSAMPLES) return false;
      if (ENV1TWFSAVERATE != other.ENV1TWFSAVERATE) return false;
      if (ENV1PPHIGHTRH != other.ENV1PPHIGHTRH) return false;
      if (ENV1PPHIGHHIGHTRH != other.ENV1PPHIGHHIGHTRH) return false;
      if (ENV1PPLOWTRH != other.ENV1PPLOWTRH) return false;
      if (ENV1PPLOWLOWTRH != other.ENV1PPLOWLOWTRH) return false;
      if (ENV1PPALARMHYS != other.ENV1PPALARMHYS) return false;
      if (ENV1PPALARMN != other.ENV1PPALARMN) return false;
      if (ENV1PPALARMM != other.ENV1PPALARMM) return false;
      if (ENV1STATUSFRAMETRIGGER != other.ENV1STATUSFRAMETRIGGER) return false;
      if (ENV1TWFTRIGGER != other.ENV1TWFTRIGGER) return false;
      if (ENV2MEASRATE != other.ENV2MEASRATE) return false;
      if (ENV2NUMSAMPLES != other.ENV2NUMSAMPLES) return false;
      if (ENV2TWFSAVERATE != other.ENV2TWFSAVERATE) return false;
      if (ENV2PPHIGHTRH != other.ENV2PPHIGHTRH) return false;
      if (ENV2PPHIGHHIGHTRH != other.ENV2PPHIGHHIGHTRH) return false;
      if (ENV2PPLOWTRH != other.ENV2PPLOWTRH) return false;
      if (ENV2PPLOWLOWTRH != other.ENV2PPLOWLOWTRH) return false;
      if (ENV2PPALARMHYS != other.ENV2PPALARMHYS) return false;
      if (ENV2PPALARMN != other.ENV2PPALARMN) return false;
      if (ENV2PPALARMM != other.ENV2PPALARMM) return false;
      if (ENV2STATUSFRAMETRIGGER != other.ENV2STATUSFRAMETRIGGER) return false;
      if (ENV2TWFTRIGGER != other.ENV2TWFTRIGGER) return false;
      if (ENV3MEASRATE != other.ENV3MEASRATE) return false;
      if (ENV3NUMSAMPLES != other.ENV3NUMSAMPLES) return false;
      if (ENV3TWFSAVERATE != other.ENV3TWFSAVERATE) return false;
      if (ENV3PPHIGHTRH != other.ENV3PPHIGHTRH) return false;
      if (ENV3PPHIGHHIGHTRH != other.ENV3PPHIGHHIGHTRH) return false;
      if (ENV3PPLOWTRH != other.ENV3PPLOWTRH) return false;
      if (ENV3PPLOWLOWTRH != other.ENV3PPLOWLOWTRH) return false;
      if (ENV3PPALARMHYS != other.ENV3PPALARMHYS) return false;
      if (ENV3PPALARMN != other.ENV3PPALARMN) return false;
      if (ENV3PPALARMM != other.ENV3PPALARMM) return false;
      if (ENV3STATUSFRAMETRIGGER != other.ENV3STATUSFRAMETRIGGER) return false;
      if (ENV3TWFTRIGGER != other.ENV3TWFTRIGGER) return false;
      if (ENV4MEASRATE != other.ENV4MEASRATE) return false;
      if (ENV4NUMSAMPLES != other.ENV4NUMSAMPLES) return false;
      if (ENV4TWFSAVERATE != other.ENV4TWFSAVERATE) return false;
      if (ENV4PPHIGHTRH != other.ENV4PPHIGHTRH) return false;
      if (ENV4PPHIGHHIGHTRH != other.ENV4PPHIGHHIGHTRH) return false;
      if (ENV4PPLOWTRH != other.ENV4PPLOWTRH) return false;
      if (ENV4PPLOWLOWTRH != other.ENV4PPLOWLOWTRH) return false;
      if (ENV4PPALARMHYS != other.ENV4PPALARMHYS) return false;
      if (ENV4PPALARMN != other.ENV4PPALARMN) return false;
      if (ENV4PPALARMM != other.ENV4PPALARMM) return false;
      if (ENV4STATUSFRAMETRIGGER != other.ENV4STATUSFRAMETRIGGER) return false;
      if (ENV4TWFTRIGGER != other.ENV4TWFTRIGGER) return false;
      if (TEMPMEASRATE != other.TEMPMEASRATE) return false;
      if (TEMPHIGHTRH != other.TEMPHIGHTRH) return false;
      if (TEMPHIGHHIGHTRH != other.TEMPHIGHHIGHTRH) return false;
      if (TEMPLOWTRH != other.TEMPLOWTRH) return false;
      if (TEMPLOWLOWTRH != other.TEMPLOWLOWTRH) return false;
      if (TEMPALARMHYS != other.TEMPALARMHYS) return false;
      if (TEMPALARMN != other.TEMPALARMN) return false;
      if (TEMPALARMM != other.TEMPALARMM) return false;
      if (TEMPSTATUSFRAMETRIGGER != other.TEMPSTATUSFRAMETRIGGER) return false;
      if (TEMPTWFTRIGGER != other.TEMPTWFTRIGGER) return false;
      if (STATUSTXRATE != other.STATUSTXRATE) return false;
      if (STATUS2TXRATE != other.STATUS2TXRATE) return false;
      if (ACCMEASRATENOTNORMAL != other.ACCMEASRATENOTNORMAL) return false;
      if (VELMEASRATENOTNORMAL != other.VELMEASRATENOTNORMAL) return false;
      if (ENV1MEASRATENOTNORMAL != other.ENV1MEASRATENOTNORMAL) return false;
      if (ENV2MEASRATENOTNORMAL != other.ENV2MEASRATENOTNORMAL) return false;
      if (ENV3MEASRATENOTNORMAL != other.ENV3MEASRATENOTNORMAL) return false;
      if (ENV4MEASRATENOTNORMAL != other.ENV4MEASRATENOTNORMAL) return false;
      if (TEMPMEASRATENOTNORMAL != other.TEMPMEASRATENOTNORMAL) return false;
      if (STILLALIVEHEARTBEATTIME != other.STILLALIVEHEARTBEATTIME) return false;
      if (FWUPDATETIMEOUT != other.FWUPDATETIMEOUT) return false;
      // The reserved fields take part in equality, so two instances that differ only in a
      // CFGRESERVED value are not Equal.
      if (CFGRESERVED1 != other.CFGRESERVED1) return false;
      if (CFGRESERVED2 != other.CFGRESERVED2) return false;
      if (CFGRESERVED3 != other.CFGRESERVED3) return false;
      if (CFGRESERVED4 != other.CFGRESERVED4) return false;
      if (CFGRESERVED5 != other.CFGRESERVED5) return false;
      if (CFGRESERVED6 != other.CFGRESERVED6) return false;
      if (CFGRESERVED7 != other.CFGRESERVED7) return false;
      if (CFGRESERVED8 != other.CFGRESERVED8) return false;
      if (CFGRESERVED9 != other.CFGRESERVED9) return false;
      if (CFGRESERVED10 != other.CFGRESERVED10) return false;
      // Static object.Equals treats two null unknown-field sets as equal and a null set against a
      // non-null one as unequal; otherwise it defers to the sets' own Equals. Two parses that
      // differ only by an unrecognised tag are therefore not Equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// The hash is consistent with Equals. Equal instances have identical fields and unknown sets,
    /// so they reach the same XOR result.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // The seed of 1 is also the final hash of an instance with every field 0 and no unknown
      // fields, since every step below is then skipped.
      int hash = 1;
      // For a uint, GetHashCode returns the same 32 bits reinterpreted as an int, so each nonzero
      // field XORs its raw value in. Example: CONFIGURATIONCRC 7 and TMEASSLOT 3, all else zero,
      // give 1 ^ 7 = 6, then 6 ^ 3 = 5.
      if (CONFIGURATIONCRC != 0) hash ^= CONFIGURATIONCRC.GetHashCode();
      if (TMEASSLOT != 0) hash ^= TMEASSLOT.GetHashCode();
      if (FMAXCONFIG != 0) hash ^= FMAXCONFIG.GetHashCode();
      if (ACCMEASRATE != 0) hash ^= ACCMEASRATE.GetHashCode();
      if (ACCNUMSAMPLES != 0) hash ^= ACCNUMSAMPLES.GetHashCode();
      if (ACCTWFSAVERATE != 0) hash ^= ACCTWFSAVERATE.GetHashCode();
      if (ACCPPHIGHTRH != 0) hash ^= ACCPPHIGHTRH.GetHashCode();
      if (ACCPPHIGHHIGHTRH != 0) hash ^= ACCPPHIGHHIGHTRH.GetHashCode();
      if (ACCPPLOWTRH != 0) hash ^= ACCPPLOWTRH.GetHashCode();
      if (ACCPPLOWLOWTRH != 0) hash ^= ACCPPLOWLOWTRH.GetHashCode();
      if (ACCPPALARMHYS != 0) hash ^= ACCPPALARMHYS.GetHashCode();
      if (ACCPPALARMN != 0) hash ^= ACCPPALARMN.GetHashCode();
      if (ACCPPALARMM != 0) hash ^= ACCPPALARMM.GetHashCode();
      if (ACCPPSTATUSFRAMETRIGGER != 0) hash ^= ACCPPSTATUSFRAMETRIGGER.GetHashCode();
      if (ACCPPTWFTRIGGER != 0) hash ^= ACCPPTWFTRIGGER.GetHashCode();
      // XOR is commutative, so reordering these lines leaves the hash unchanged. Two fields
      // holding the same value cancel: ACCMEASRATE 4 and VELMEASRATE 4 alone give 1 ^ 4 ^ 4 = 1,
      // the same hash as a default instance, though Equals still tells them apart.
      if (VELMEASRATE != 0) hash ^= VELMEASRATE.GetHashCode();
      if (VELNUMSAMPLES != 0) hash ^= VELNUMSAMPLES.GetHashCode();
      if (VELTWFSAVERATE != 0) hash ^= VELTWFSAVERATE.GetHashCode();
      if (VELRMSHIGHTRH != 0) hash ^= VELRMSHIGHTRH.GetHashCode();
      if (VELRMSHIGHHIGHTRH != 0) hash ^= VELRMSHIGHHIGHTRH.GetHashCode();
      if (VELRMSLOWTRH != 0) hash ^= VELRMSLOWTRH.GetHashCode();
      if (VELRMSLOWLOWTRH != 0) hash ^= VELRMSLOWLOWTRH.GetHashCode();
      if (VELRMSALARMHYS != 0) hash ^= VELRMSALARMHYS.GetHashCode();
      if (VELRMSALARMN != 0) hash ^= VELRMSALARMN.GetHashCode();
      if (VELRMSALARMM != 0) hash ^= VELRMSALARMM.GetHashCode();
      if (VELRMSSTATUSFRAMETRIGGER != 0) hash ^= VELRMSSTATUSFRAMETRIGGER.GetHashCode();
      if (VELRMSTWFTRIGGER != 0) hash ^= VELRMSTWFTRIGGER.GetHashCode();
      if (ENV1MEASRATE != 0) hash ^= ENV1MEASRATE.GetHashCode();
      if (ENV1NUMSAMPLES != 0) hash ^= ENV1NUMSAMPLES.GetHashCode();
      if (ENV1TWFSAVERATE != 0) hash ^= ENV1TWFSAVERATE.GetHashCode();
      if (ENV1PPHIGHTRH != 0) hash ^= ENV1PPHIGHTRH.GetHashCode();
      if (ENV1PPHIGHHIGHTRH != 0) hash ^= ENV1PPHIGHHIGHTRH.GetHashCode();
      if (ENV1PPLOWTRH != 0) hash ^= ENV1PPLOWTRH.GetHashCode();
      if (ENV1PPLOWLOWTRH != 0) hash ^= ENV1PPLOWLOWTRH.GetHashCode();
      if (ENV1PPALARMHYS != 0) hash ^= ENV1PPALARMHYS.GetHashCode();
      if (ENV1PPALARMN != 0) hash ^= ENV1PPALARMN.GetHashCode();
      if (ENV1PPALARMM != 0) hash ^= ENV1PPALARMM.GetHashCode();
      if (ENV1STATUSFRAMETRIGGER != 0) hash ^= ENV1STATUSFRAMETRIGGER.GetHashCode();
      if (ENV1TWFTRIGGER != 0) hash ^= ENV1TWFTRIGGER.GetHashCode();
      if (ENV2MEASRATE != 0) hash ^= ENV2MEASRATE.GetHashCode();
      if (ENV2NUMSAMPLES != 0) hash ^= ENV2NUMSAMPLES.GetHashCode();
      if (ENV2TWFSAVERATE != 0) hash ^= ENV2TWFSAVERATE.GetHashCode();
      if (ENV2PPHIGHTRH != 0) hash ^= ENV2PPHIGHTRH.GetHashCode();
      if (ENV2PPHIGHHIGHTRH != 0) hash ^= ENV2PPHIGHHIGHTRH.GetHashCode();
      if (ENV2PPLOWTRH != 0) hash ^= ENV2PPLOWTRH.GetHashCode();
      if (ENV2PPLOWLOWTRH != 0) hash ^= ENV2PPLOWLOWTRH.GetHashCode();
      if (ENV2PPALARMHYS != 0) hash ^= ENV2PPALARMHYS.GetHashCode();
      if (ENV2PPALARMN != 0) hash ^= ENV2PPALARMN.GetHashCode();
      if (ENV2PPALARMM != 0) hash ^= ENV2PPALARMM.GetHashCode();
      if (ENV2STATUSFRAMETRIGGER != 0) hash ^= ENV2STATUSFRAMETRIGGER.GetHashCode();
      if (ENV2TWFTRIGGER != 0) hash ^= ENV2TWFTRIGGER.GetHashCode();
      if (ENV3MEASRATE != 0) hash ^= ENV3MEASRATE.GetHashCode();
      if (ENV3NUMSAMPLES != 0) hash ^= ENV3NUMSAMPLES.GetHashCode();
      if (ENV3TWFSAVERATE != 0) hash ^= ENV3TWFSAVERATE.GetHashCode();
      if (ENV3PPHIGHTRH != 0) hash ^= ENV3PPHIGHTRH.GetHashCode();
      if (ENV3PPHIGHHIGHTRH != 0) hash ^= ENV3PPHIGHHIGHTRH.GetHashCode();
      if (ENV3PPLOWTRH != 0) hash ^= ENV3PPLOWTRH.GetHashCode();
      if (ENV3PPLOWLOWTRH != 0) hash ^= ENV3PPLOWLOWTRH.GetHashCode();
      if (ENV3PPALARMHYS != 0) hash ^= ENV3PPALARMHYS.GetHashCode();
      if (ENV3PPALARMN != 0) hash ^= ENV3PPALARMN.GetHashCode();
      if (ENV3PPALARMM != 0) hash ^= ENV3PPALARMM.GetHashCode();
      if (ENV3STATUSFRAMETRIGGER != 0) hash ^= ENV3STATUSFRAMETRIGGER.GetHashCode();
      if (ENV3TWFTRIGGER != 0) hash ^= ENV3TWFTRIGGER.GetHashCode();
      if (ENV4MEASRATE != 0) hash ^= ENV4MEASRATE.GetHashCode();
      if (ENV4NUMSAMPLES != 0) hash ^= ENV4NUMSAMPLES.GetHashCode();
      if (ENV4TWFSAVERATE != 0) hash ^= ENV4TWFSAVERATE.GetHashCode();
      if (ENV4PPHIGHTRH != 0) hash ^= ENV4PPHIGHTRH.GetHashCode();
      if (ENV4PPHIGHHIGHTRH != 0) hash ^= ENV4PPHIGHHIGHTRH.GetHashCode();
      if (ENV4PPLOWTRH != 0) hash ^= ENV4PPLOWTRH.GetHashCode();
      if (ENV4PPLOWLOWTRH != 0) hash ^= ENV4PPLOWLOWTRH.GetHashCode();
      if (ENV4PPALARMHYS != 0) hash ^= ENV4PPALARMHYS.GetHashCode();
      if (ENV4PPALARMN != 0) hash ^= ENV4PPALARMN.GetHashCode();
      if (ENV4PPALARMM != 0) hash ^= ENV4PPALARMM.GetHashCode();
      if (ENV4STATUSFRAMETRIGGER != 0) hash ^= ENV4STATUSFRAMETRIGGER.GetHashCode();
      if (ENV4TWFTRIGGER != 0) hash ^= ENV4TWFTRIGGER.GetHashCode();
      if (TEMPMEASRATE != 0) hash ^= TEMPMEASRATE.GetHashCode();
      if (TEMPHIGHTRH != 0) hash ^= TEMPHIGHTRH.GetHashCode();
      if (TEMPHIGHHIGHTRH != 0) hash ^= TEMPHIGHHIGHTRH.GetHashCode();
      if (TEMPLOWTRH != 0) hash ^= TEMPLOWTRH.GetHashCode();
      if (TEMPLOWLOWTRH != 0) hash ^= TEMPLOWLOWTRH.GetHashCode();
      if (TEMPALARMHYS != 0) hash ^= TEMPALARMHYS.GetHashCode();
      if (TEMPALARMN != 0) hash ^= TEMPALARMN.GetHashCode();
      if (TEMPALARMM != 0) hash ^= TEMPALARMM.GetHashCode();
      if (TEMPSTATUSFRAMETRIGGER != 0) hash ^= TEMPSTATUSFRAMETRIGGER.GetHashCode();
      if (TEMPTWFTRIGGER != 0) hash ^= TEMPTWFTRIGGER.GetHashCode();
      if (STATUSTXRATE != 0) hash ^= STATUSTXRATE.GetHashCode();
      if (STATUS2TXRATE != 0) hash ^= STATUS2TXRATE.GetHashCode();
      if (ACCMEASRATENOTNORMAL != 0) hash ^= ACCMEASRATENOTNORMAL.GetHashCode();
      if (VELMEASRATENOTNORMAL != 0) hash ^= VELMEASRATENOTNORMAL.GetHashCode();
      if (ENV1MEASRATENOTNORMAL != 0) hash ^= ENV1MEASRATENOTNORMAL.GetHashCode();
      if (ENV2MEASRATENOTNORMAL != 0) hash ^= ENV2MEASRATENOTNORMAL.GetHashCode();
      if (ENV3MEASRATENOTNORMAL != 0) hash ^= ENV3MEASRATENOTNORMAL.GetHashCode();
      if (ENV4MEASRATENOTNORMAL != 0) hash ^= ENV4MEASRATENOTNORMAL.GetHashCode();
      if (TEMPMEASRATENOTNORMAL != 0) hash ^= TEMPMEASRATENOTNORMAL.GetHashCode();
      if (STILLALIVEHEARTBEATTIME != 0) hash ^= STILLALIVEHEARTBEATTIME.GetHashCode();
      if (FWUPDATETIMEOUT != 0) hash ^= FWUPDATETIMEOUT.GetHashCode();
      if (CFGRESERVED1 != 0) hash ^= CFGRESERVED1.GetHashCode();
      if (CFGRESERVED2 != 0) hash ^= CFGRESERVED2.GetHashCode();
      if (CFGRESERVED3 != 0) hash ^= CFGRESERVED3.GetHashCode();
      if (CFGRESERVED4 != 0) hash ^= CFGRESERVED4.GetHashCode();
      if (CFGRESERVED5 != 0) hash ^= CFGRESERVED5.GetHashCode();
      if (CFGRESERVED6 != 0) hash ^= CFGRESERVED6.GetHashCode();
      if (CFGRESERVED7 != 0) hash ^= CFGRESERVED7.GetHashCode();
      if (CFGRESERVED8 != 0) hash ^= CFGRESERVED8.GetHashCode();
      if (CFGRESERVED9 != 0) hash ^= CFGRESERVED9.GetHashCode();
      if (CFGRESERVED10 != 0) hash ^= CFGRESERVED10.GetHashCode();
      // Unknown fields are mixed in only when present, matching Equals, which also compares those
      // sets.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      // The result stays stable only while the instance is unchanged. Changing any field after
      // adding the message to a hash-based collection leaves it stored under the old hash.
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Returns the JSON text produced by the runtime's diagnostic formatter, which names fields
      // from Descriptor. This suits logs, but it is not the binary form that WriteTo produces.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Serializes every nonzero field in ascending field-number order, each as its tag followed by
    /// its value, then appends any preserved unknown fields.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Zero is skipped for every field, so an all-default instance writes no bytes at all unless
      // unknown fields are present.
      if (CONFIGURATIONCRC != 0) {
        // Tag 13 is field 1 shifted left by three, giving 8, plus wire type 5 for fixed32. The
        // parser's case 13 matches only this pairing of field and wire type.
        output.WriteRawTag(13);
        // Writes exactly four bytes, least significant first, whatever the value. That is why
        // CalculateSize counts 1 + 4 for this field without computing anything.
        output.WriteFixed32(CONFIGURATIONCRC);
      }
      if (TMEASSLOT != 0) {
        // Tag 16 is field 2 shifted left by three with wire type 0, varint. One byte suffices
        // because tags below 128 fit in seven bits.
        output.WriteRawTag(16);
        // WriteUInt32 emits a varint: seven value bits per byte, with the high bit set on every
        // byte except the last. For example, 300 becomes the two bytes 172, 2.
        output.WriteUInt32(TMEASSLOT);
      }
      if (FMAXCONFIG != 0) {
        output.WriteRawTag(24);
        output.WriteUInt32(FMAXCONFIG);
      }
      if (ACCMEASRATE != 0) {
        // Field 4 gives 4 << 3 = 32, still a single byte. One-byte tags run up to 120 for field
        // 15.
        output.WriteRawTag(32);
        output.WriteUInt32(ACCMEASRATE);
      }
      if (ACCNUMSAMPLES != 0) {
        output.WriteRawTag(40);
        output.WriteUInt32(ACCNUMSAMPLES);
      }
      if (ACCTWFSAVERATE != 0) {
        output.WriteRawTag(48);
        output.WriteUInt32(ACCTWFSAVERATE);
      }
      if (ACCPPHIGHTRH != 0) {
        output.WriteRawTag(56);
        output.WriteUInt32(ACCPPHIGHTRH);
      }
      if (ACCPPHIGHHIGHTRH != 0) {
        output.WriteRawTag(64);
        output.WriteUInt32(ACCPPHIGHHIGHTRH);
      }
      if (ACCPPLOWTRH != 0) {
        output.WriteRawTag(72);
        output.WriteUInt32(ACCPPLOWTRH);
      }
      if (ACCPPLOWLOWTRH != 0) {
        output.WriteRawTag(80);
        output.WriteUInt32(ACCPPLOWLOWTRH);
      }
      if (ACCPPALARMHYS != 0) {
        output.WriteRawTag(88);
        output.WriteUInt32(ACCPPALARMHYS);
      }
      if (ACCPPALARMN != 0) {
        output.WriteRawTag(96);
        output.WriteUInt32(ACCPPALARMN);
      }
      if (ACCPPALARMM != 0) {
        output.WriteRawTag(104);
        output.WriteUInt32(ACCPPALARMM);
      }
      if (ACCPPSTATUSFRAMETRIGGER != 0) {
        output.WriteRawTag(112);
        output.WriteUInt32(ACCPPSTATUSFRAMETRIGGER);
      }
      if (ACCPPTWFTRIGGER != 0) {
        output.WriteRawTag(120);
        output.WriteUInt32(ACCPPTWFTRIGGER);
      }
      if (VELMEASRATE != 0) {
        // Field 16 gives tag 128, which needs two varint bytes: the low seven bits, 0, plus the
        // continuation bit make 128, then 128 >> 7 = 1. For tags 128 to 255 the first byte equals
        // the tag itself, hence the run of pairs up to 248, 1.
        output.WriteRawTag(128, 1);
        output.WriteUInt32(VELMEASRATE);
      }
      if (VELNUMSAMPLES != 0) {
        output.WriteRawTag(136, 1);
        output.WriteUInt32(VELNUMSAMPLES);
      }
      if (VELTWFSAVERATE != 0) {
        output.WriteRawTag(144, 1);
        output.WriteUInt32(VELTWFSAVERATE);
      }
      if (VELRMSHIGHTRH != 0) {
        output.WriteRawTag(152, 1);
        output.WriteUInt32(VELRMSHIGHTRH);
      }
      if (VELRMSHIGHHIGHTRH != 0) {
        output.WriteRawTag(160, 1);
        output.WriteUInt32(VELRMSHIGHHIGHTRH);
      }
      if (VELRMSLOWTRH != 0) {
        output.WriteRawTag(168, 1);
        output.WriteUInt32(VELRMSLOWTRH);
      }
      if (VELRMSLOWLOWTRH != 0) {
        output.WriteRawTag(176, 1);
        output.WriteUInt32(VELRMSLOWLOWTRH);
      }
      if (VELRMSALARMHYS != 0) {
        output.WriteRawTag(184, 1);
        output.WriteUInt32(VELRMSALARMHYS);
      }
      if (VELRMSALARMN != 0) {
        output.WriteRawTag(192, 1);
        output.WriteUInt32(VELRMSALARMN);
      }
      if (VELRMSALARMM != 0) {
        output.WriteRawTag(200, 1);
        output.WriteUInt32(VELRMSALARMM);
      }
      if (VELRMSSTATUSFRAMETRIGGER != 0) {
        output.WriteRawTag(208, 1);
        output.WriteUInt32(VELRMSSTATUSFRAMETRIGGER);
      }
      if (VELRMSTWFTRIGGER != 0) {
        output.WriteRawTag(216, 1);
        output.WriteUInt32(VELRMSTWFTRIGGER);
      }
      if (ENV1MEASRATE != 0) {
        // Field 28, ENV1MEASRATE, has tag 28 << 3 = 224. As a varint that is 224 & 127 = 96 plus
        // the continuation bit, giving 224, then 224 >> 7 = 1.
        output.WriteRawTag(224, 1);
        output.WriteUInt32(ENV1MEASRATE);
      }
      if (ENV1NUMSAMPLES != 0) {
        output.WriteRawTag(232, 1);
        output.WriteUInt32(ENV1NUMSAMPLES);
      }
      if (ENV1TWFSAVERATE != 0) {
        output.WriteRawTag(240, 1);
        output.WriteUInt32(ENV1TWFSAVERATE);
      }
      if (ENV1PPHIGHTRH != 0) {
        output.WriteRawTag(248, 1);
        output.WriteUInt32(ENV1PPHIGHTRH);
      }
      if (ENV1PPHIGHHIGHTRH != 0) {
        // Field 32 gives tag 256. Its low seven bits are 0, so the first byte is only the
        // continuation bit, 128, and the second is 256 >> 7 = 2. Every 16 fields the second byte
        // rises by one and the first byte restarts at 128.
        output.WriteRawTag(128, 2);
        output.WriteUInt32(ENV1PPHIGHHIGHTRH);
      }
      if (ENV1PPLOWTRH != 0) {
        output.WriteRawTag(136, 2);
        output.WriteUInt32(ENV1PPLOWTRH);
      }
      if (ENV1PPLOWLOWTRH != 0) {
        output.WriteRawTag(144, 2);
        output.WriteUInt32(ENV1PPLOWLOWTRH);
      }
      if (ENV1PPALARMHYS != 0) {
        output.WriteRawTag(152, 2);
        output.WriteUInt32(ENV1PPALARMHYS);
      }
      if (ENV1PPALARMN != 0) {
        output.WriteRawTag(160, 2);
        output.WriteUInt32(ENV1PPALARMN);
      }
      if (ENV1PPALARMM != 0) {
        output.WriteRawTag(168, 2);
        output.WriteUInt32(ENV1PPALARMM);
      }
      if (ENV1STATUSFRAMETRIGGER != 0) {
        output.WriteRawTag(176, 2);
        output.WriteUInt32(ENV1STATUSFRAMETRIGGER);
      }
      if (ENV1TWFTRIGGER != 0) {
        output.WriteRawTag(184, 2);
        output.WriteUInt32(ENV1TWFTRIGGER);
      }
      if (ENV2MEASRATE != 0) {
        output.WriteRawTag(192, 2);
        output.WriteUInt32(ENV2MEASRATE);
      }
      if (ENV2NUMSAMPLES != 0) {
        output.WriteRawTag(200, 2);
        output.WriteUInt32(ENV2NUMSAMPLES);
      }
      if (ENV2TWFSAVERATE != 0) {
        output.WriteRawTag(208, 2);
        output.WriteUInt32(ENV2TWFSAVERATE);
      }
      if (ENV2PPHIGHTRH != 0) {
        output.WriteRawTag(216, 2);
        output.WriteUInt32(ENV2PPHIGHTRH);
      }
      if (ENV2PPHIGHHIGHTRH != 0) {
        output.WriteRawTag(224, 2);
        output.WriteUInt32(ENV2PPHIGHHIGHTRH);
      }
      if (ENV2PPLOWTRH != 0) {
        output.WriteRawTag(232, 2);
        output.WriteUInt32(ENV2PPLOWTRH);
      }
      if (ENV2PPLOWLOWTRH != 0) {
        output.WriteRawTag(240, 2);
        output.WriteUInt32(ENV2PPLOWLOWTRH);
      }
      if (ENV2PPALARMHYS != 0) {
        output.WriteRawTag(248, 2);
        output.WriteUInt32(ENV2PPALARMHYS);
      }
      if (ENV2PPALARMN != 0) {
        // Field 48, tag 384, follows the same rule: 384 & 127 = 0 gives 128, and 384 >> 7 = 3.
        output.WriteRawTag(128, 3);
        output.WriteUInt32(ENV2PPALARMN);
      }
      if (ENV2PPALARMM != 0) {
        output.WriteRawTag(136, 3);
        output.WriteUInt32(ENV2PPALARMM);
      }
      if (ENV2STATUSFRAMETRIGGER != 0) {
        output.WriteRawTag(144, 3);
        output.WriteUInt32(ENV2STATUSFRAMETRIGGER);
      }
      if (ENV2TWFTRIGGER != 0) {
        output.WriteRawTag(152, 3);
        output.WriteUInt32(ENV2TWFTRIGGER);
      }
      if (ENV3MEASRATE != 0) {
        output.WriteRawTag(160, 3);
        output.WriteUInt32(ENV3MEASRATE);
      }
      if (ENV3NUMSAMPLES != 0) {
        output.WriteRawTag(168, 3);
        output.WriteUInt32(ENV3NUMSAMPLES);
      }
      if (ENV3TWFSAVERATE != 0) {
        output.WriteRawTag(176, 3);
        output.WriteUInt32(ENV3TWFSAVERATE);
      }
      if (ENV3PPHIGHTRH != 0) {
        output.WriteRawTag(184, 3);
        output.WriteUInt32(ENV3PPHIGHTRH);
      }
      if (ENV3PPHIGHHIGHTRH != 0) {
        output.WriteRawTag(192, 3);
        output.WriteUInt32(ENV3PPHIGHHIGHTRH);
      }
      if (ENV3PPLOWTRH != 0) {
        output.WriteRawTag(200, 3);
        output.WriteUInt32(ENV3PPLOWTRH);
      }
      if (ENV3PPLOWLOWTRH != 0) {
        output.WriteRawTag(208, 3);
        output.WriteUInt32(ENV3PPLOWLOWTRH);
      }
      if (ENV3PPALARMHYS != 0) {
        output.WriteRawTag(216, 3);
        output.WriteUInt32(ENV3PPALARMHYS);
      }
      if (ENV3PPALARMN != 0) {
        output.WriteRawTag(224, 3);
        output.WriteUInt32(ENV3PPALARMN);
      }
      if (ENV3PPALARMM != 0) {
        output.WriteRawTag(232, 3);
        output.WriteUInt32(ENV3PPALARMM);
      }
      if (ENV3STATUSFRAMETRIGGER != 0) {
        output.WriteRawTag(240, 3);
        output.WriteUInt32(ENV3STATUSFRAMETRIGGER);
      }
      if (ENV3TWFTRIGGER != 0) {
        output.WriteRawTag(248, 3);
        output.WriteUInt32(ENV3TWFTRIGGER);
      }
      if (ENV4MEASRATE != 0) {
        // ENV4MEASRATE is field 64, tag 512, so its bytes are 128 and 512 >> 7 = 4.
        output.WriteRawTag(128, 4);
        output.WriteUInt32(ENV4MEASRATE);
      }
      if (ENV4NUMSAMPLES != 0) {
        output.WriteRawTag(136, 4);
        output.WriteUInt32(ENV4NUMSAMPLES);
      }
      if (ENV4TWFSAVERATE != 0) {
        output.WriteRawTag(144, 4);
        output.WriteUInt32(ENV4TWFSAVERATE);
      }
      if (ENV4PPHIGHTRH != 0) {
        output.WriteRawTag(152, 4);
        output.WriteUInt32(ENV4PPHIGHTRH);
      }
      if (ENV4PPHIGHHIGHTRH != 0) {
        output.WriteRawTag(160, 4);
        output.WriteUInt32(ENV4PPHIGHHIGHTRH);
      }
      if (ENV4PPLOWTRH != 0) {
        output.WriteRawTag(168, 4);
        output.WriteUInt32(ENV4PPLOWTRH);
      }
      if (ENV4PPLOWLOWTRH != 0) {
        output.WriteRawTag(176, 4);
        output.WriteUInt32(ENV4PPLOWLOWTRH);
      }
      if (ENV4PPALARMHYS != 0) {
        output.WriteRawTag(184, 4);
        output.WriteUInt32(ENV4PPALARMHYS);
      }
      if (ENV4PPALARMN != 0) {
        output.WriteRawTag(192, 4);
        output.WriteUInt32(ENV4PPALARMN);
      }
      if (ENV4PPALARMM != 0) {
        output.WriteRawTag(200, 4);
        output.WriteUInt32(ENV4PPALARMM);
      }
      if (ENV4STATUSFRAMETRIGGER != 0) {
        output.WriteRawTag(208, 4);
        output.WriteUInt32(ENV4STATUSFRAMETRIGGER);
      }
      if (ENV4TWFTRIGGER != 0) {
        output.WriteRawTag(216, 4);
        output.WriteUInt32(ENV4TWFTRIGGER);
      }
      if (TEMPMEASRATE != 0) {
        // Field 76 has tag 608: 608 & 127 = 96, plus the continuation bit gives 224, and 608 >> 7
        // = 4.
        output.WriteRawTag(224, 4);
        output.WriteUInt32(TEMPMEASRATE);
      }
      if (TEMPHIGHTRH != 0) {
        output.WriteRawTag(232, 4);
        output.WriteUInt32(TEMPHIGHTRH);
      }
      if (TEMPHIGHHIGHTRH != 0) {
        output.WriteRawTag(240, 4);
        output.WriteUInt32(TEMPHIGHHIGHTRH);
      }
      if (TEMPLOWTRH != 0) {
        output.WriteRawTag(248, 4);
        output.WriteUInt32(TEMPLOWTRH);
      }
      if (TEMPLOWLOWTRH != 0) {
        // Field 80, tag 640, is the next to restart the first byte at 128, with 640 >> 7 = 5 as
        // the second byte.
        output.WriteRawTag(128, 5);
        output.WriteUInt32(TEMPLOWLOWTRH);
      }
      if (TEMPALARMHYS != 0) {
        output.WriteRawTag(136, 5);
        output.WriteUInt32(TEMPALARMHYS);
      }
      if (TEMPALARMN != 0) {
        output.WriteRawTag(144, 5);
        output.WriteUInt32(TEMPALARMN);
      }
      if (TEMPALARMM != 0) {
        output.WriteRawTag(152, 5);
        output.WriteUInt32(TEMPALARMM);
      }
      if (TEMPSTATUSFRAMETRIGGER != 0) {
        output.WriteRawTag(160, 5);
        output.WriteUInt32(TEMPSTATUSFRAMETRIGGER);
      }
      if (TEMPTWFTRIGGER != 0) {
        output.WriteRawTag(168, 5);
        output.WriteUInt32(TEMPTWFTRIGGER);
      }
      if (STATUSTXRATE != 0) {
        output.WriteRawTag(176, 5);
        output.WriteUInt32(STATUSTXRATE);
      }
      if (STATUS2TXRATE != 0) {
        // Tag 696 for field 87 splits into 56 | 128 = 184 and 696 >> 7 = 5, which is the pair
        // passed here.
        output.WriteRawTag(184, 5);
        output.WriteUInt32(STATUS2TXRATE);
      }
      if (ACCMEASRATENOTNORMAL != 0) {
        // Field 88 gives tag 704: 704 & 127 = 64, plus 128 gives 192, and 704 >> 7 = 5.
        output.WriteRawTag(192, 5);
        output.WriteUInt32(ACCMEASRATENOTNORMAL);
      }
      if (VELMEASRATENOTNORMAL != 0) {
        output.WriteRawTag(200, 5);
        output.WriteUInt32(VELMEASRATENOTNORMAL);
      }
      if (ENV1MEASRATENOTNORMAL != 0) {
        output.WriteRawTag(208, 5);
        output.WriteUInt32(ENV1MEASRATENOTNORMAL);
      }
      if (ENV2MEASRATENOTNORMAL != 0) {
        output.WriteRawTag(216, 5);
        output.WriteUInt32(ENV2MEASRATENOTNORMAL);
      }
      if (ENV3MEASRATENOTNORMAL != 0) {
        output.WriteRawTag(224, 5);
        output.WriteUInt32(ENV3MEASRATENOTNORMAL);
      }
      if (ENV4MEASRATENOTNORMAL != 0) {
        output.WriteRawTag(232, 5);
        output.WriteUInt32(ENV4MEASRATENOTNORMAL);
      }
      if (TEMPMEASRATENOTNORMAL != 0) {
        output.WriteRawTag(240, 5);
        output.WriteUInt32(TEMPMEASRATENOTNORMAL);
      }
      if (STILLALIVEHEARTBEATTIME != 0) {
        output.WriteRawTag(248, 5);
        output.WriteUInt32(STILLALIVEHEARTBEATTIME);
      }
      if (FWUPDATETIMEOUT != 0) {
        // Field 96, tag 768, starts the last group of second bytes, 6, which lasts through field
        // 106.
        output.WriteRawTag(128, 6);
        output.WriteUInt32(FWUPDATETIMEOUT);
      }
      if (CFGRESERVED1 != 0) {
        output.WriteRawTag(136, 6);
        output.WriteUInt32(CFGRESERVED1);
      }
      if (CFGRESERVED2 != 0) {
        output.WriteRawTag(144, 6);
        output.WriteUInt32(CFGRESERVED2);
      }
      if (CFGRESERVED3 != 0) {
        output.WriteRawTag(152, 6);
        output.WriteUInt32(CFGRESERVED3);
      }
      if (CFGRESERVED4 != 0) {
        output.WriteRawTag(160, 6);
        output.WriteUInt32(CFGRESERVED4);
      }
      if (CFGRESERVED5 != 0) {
        output.WriteRawTag(168, 6);
        output.WriteUInt32(CFGRESERVED5);
      }
      if (CFGRESERVED6 != 0) {
        output.WriteRawTag(176, 6);
        output.WriteUInt32(CFGRESERVED6);
      }
      if (CFGRESERVED7 != 0) {
        output.WriteRawTag(184, 6);
        output.WriteUInt32(CFGRESERVED7);
      }
      if (CFGRESERVED8 != 0) {
        output.WriteRawTag(192, 6);
        output.WriteUInt32(CFGRESERVED8);
      }
      if (CFGRESERVED9 != 0) {
        output.WriteRawTag(200, 6);
        output.WriteUInt32(CFGRESERVED9);
      }
      if (CFGRESERVED10 != 0) {
        // The highest field, 106, has tag 848, which splits into 848 & 127 = 80, plus 128 giving
        // 208, and 848 >> 7 = 6.
        output.WriteRawTag(208, 6);
        output.WriteUInt32(CFGRESERVED10);
      }
      // Unknown fields go out last, after all known fields in ascending order. Re-serializing
      // parsed input keeps the same content, but bytes can move if unknown tags were interleaved
      // with known ones.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    /// <summary>
    /// Computes the exact number of bytes WriteTo would emit for the current state, without writing
    /// anything.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // This must equal WriteTo's output byte for byte, because the runtime sizes its buffer from
      // this result before writing. Each field therefore needs the same zero test here as in
      // WriteTo.
      int size = 0;
      if (CONFIGURATIONCRC != 0) {
        // A fixed32 value is always four bytes, and its tag 13 takes one. This field costs five
        // bytes when nonzero and nothing when zero.
        size += 1 + 4;
      }
      if (TMEASSLOT != 0) {
        // One tag byte plus the varint length of the value: 1 byte for 1 to 127, 2 up to 16383, 3
        // up to 2097151, 4 up to 268435455, and 5 above that. Example: TMEASSLOT = 300 adds 1 + 2
        // = 3.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(TMEASSLOT);
      }
      if (FMAXCONFIG != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(FMAXCONFIG);
      }
      if (ACCMEASRATE != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ACCMEASRATE);
      }
      if (ACCNUMSAMPLES != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ACCNUMSAMPLES);
      }
      if (ACCTWFSAVERATE != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ACCTWFSAVERATE);
      }
      if (ACCPPHIGHTRH != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ACCPPHIGHTRH);
      }
      if (ACCPPHIGHHIGHTRH != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ACCPPHIGHHIGHTRH);
      }
      if (ACCPPLOWTRH != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ACCPPLOWTRH);
      }
      if (ACCPPLOWLOWTRH != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ACCPPLOWLOWTRH);
      }
      if (ACCPPALARMHYS != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ACCPPALARMHYS);
      }
      if (ACCPPALARMN != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ACCPPALARMN);
      }
      if (ACCPPALARMM != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ACCPPALARMM);
      }
      if (ACCPPSTATUSFRAMETRIGGER != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ACCPPSTATUSFRAMETRIGGER);
      }
      if (ACCPPTWFTRIGGER != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ACCPPTWFTRIGGER);
      }
      if (VELMEASRATE != 0) {
        // From field 16 on, tags take two bytes, so the constant is 2. Example: VELMEASRATE = 100
        // adds 2 + 1 = 3 bytes.
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(VELMEASRATE);
      }
      if (VELNUMSAMPLES != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(VELNUMSAMPLES);
      }
      if (VELTWFSAVERATE != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(VELTWFSAVERATE);
      }
      if (VELRMSHIGHTRH != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(VELRMSHIGHTRH);
      }
      if (VELRMSHIGHHIGHTRH != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(VELRMSHIGHHIGHTRH);
      }
      if (VELRMSLOWTRH != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(VELRMSLOWTRH);
      }
      if (VELRMSLOWLOWTRH != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(VELRMSLOWLOWTRH);
      }
      if (VELRMSALARMHYS != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(VELRMSALARMHYS);
      }
      if (VELRMSALARMN != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(VELRMSALARMN);
      }
      if (VELRMSALARMM != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(VELRMSALARMM);
      }
      if (VELRMSSTATUSFRAMETRIGGER != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(VELRMSSTATUSFRAMETRIGGER);
      }
      if (VELRMSTWFTRIGGER != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(VELRMSTWFTRIGGER);
      }
      if (ENV1MEASRATE != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV1MEASRATE);
      }
      if (ENV1NUMSAMPLES != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV1NUMSAMPLES);
      }
      if (ENV1TWFSAVERATE != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV1TWFSAVERATE);
      }
      if (ENV1PPHIGHTRH != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV1PPHIGHTRH);
      }
      if (ENV1PPHIGHHIGHTRH != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV1PPHIGHHIGHTRH);
      }
      if (ENV1PPLOWTRH != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV1PPLOWTRH);
      }
      if (ENV1PPLOWLOWTRH != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV1PPLOWLOWTRH);
      }
      if (ENV1PPALARMHYS != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV1PPALARMHYS);
      }
      if (ENV1PPALARMN != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV1PPALARMN);
      }
      if (ENV1PPALARMM != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV1PPALARMM);
      }
      if (ENV1STATUSFRAMETRIGGER != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV1STATUSFRAMETRIGGER);
      }
      if (ENV1TWFTRIGGER != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV1TWFTRIGGER);
      }
      // Example: ENV2MEASRATE = 20000 is above 16383 but below 2097151, so its varint is 3 bytes
      // and the field adds 2 + 3 = 5.
      if (ENV2MEASRATE != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV2MEASRATE);
      }
      if (ENV2NUMSAMPLES != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV2NUMSAMPLES);
      }
      if (ENV2TWFSAVERATE != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV2TWFSAVERATE);
      }
      if (ENV2PPHIGHTRH != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV2PPHIGHTRH);
      }
      if (ENV2PPHIGHHIGHTRH != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV2PPHIGHHIGHTRH);
      }
      if (ENV2PPLOWTRH != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV2PPLOWTRH);
      }
      if (ENV2PPLOWLOWTRH != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV2PPLOWLOWTRH);
      }
      if (ENV2PPALARMHYS != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV2PPALARMHYS);
      }
      if (ENV2PPALARMN != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV2PPALARMN);
      }
      if (ENV2PPALARMM != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV2PPALARMM);
      }
      if (ENV2STATUSFRAMETRIGGER != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV2STATUSFRAMETRIGGER);
      }
      if (ENV2TWFTRIGGER != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV2TWFTRIGGER);
      }
      if (ENV3MEASRATE != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV3MEASRATE);
      }
      if (ENV3NUMSAMPLES != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV3NUMSAMPLES);
      }
      if (ENV3TWFSAVERATE != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV3TWFSAVERATE);
      }
      if (ENV3PPHIGHTRH != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV3PPHIGHTRH);
      }
      if (ENV3PPHIGHHIGHTRH != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV3PPHIGHHIGHTRH);
      }
      if (ENV3PPLOWTRH != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV3PPLOWTRH);
      }
      if (ENV3PPLOWLOWTRH != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV3PPLOWLOWTRH);
      }
      if (ENV3PPALARMHYS != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV3PPALARMHYS);
      }
      if (ENV3PPALARMN != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV3PPALARMN);
      }
      if (ENV3PPALARMM != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV3PPALARMM);
      }
      if (ENV3STATUSFRAMETRIGGER != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV3STATUSFRAMETRIGGER);
      }
      if (ENV3TWFTRIGGER != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV3TWFTRIGGER);
      }
      if (ENV4MEASRATE != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV4MEASRATE);
      }
      if (ENV4NUMSAMPLES != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV4NUMSAMPLES);
      }
      if (ENV4TWFSAVERATE != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV4TWFSAVERATE);
      }
      if (ENV4PPHIGHTRH != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV4PPHIGHTRH);
      }
      if (ENV4PPHIGHHIGHTRH != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV4PPHIGHHIGHTRH);
      }
      if (ENV4PPLOWTRH != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV4PPLOWTRH);
      }
      if (ENV4PPLOWLOWTRH != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV4PPLOWLOWTRH);
      }
      if (ENV4PPALARMHYS != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV4PPALARMHYS);
      }
      if (ENV4PPALARMN != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV4PPALARMN);
      }
      if (ENV4PPALARMM != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV4PPALARMM);
      }
      if (ENV4STATUSFRAMETRIGGER != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV4STATUSFRAMETRIGGER);
      }
      if (ENV4TWFTRIGGER != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV4TWFTRIGGER);
      }
      if (TEMPMEASRATE != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(TEMPMEASRATE);
      }
      if (TEMPHIGHTRH != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(TEMPHIGHTRH);
      }
      if (TEMPHIGHHIGHTRH != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(TEMPHIGHHIGHTRH);
      }
      if (TEMPLOWTRH != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(TEMPLOWTRH);
      }
      if (TEMPLOWLOWTRH != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(TEMPLOWLOWTRH);
      }
      if (TEMPALARMHYS != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(TEMPALARMHYS);
      }
      if (TEMPALARMN != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(TEMPALARMN);
      }
      if (TEMPALARMM != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(TEMPALARMM);
      }
      if (TEMPSTATUSFRAMETRIGGER != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(TEMPSTATUSFRAMETRIGGER);
      }
      if (TEMPTWFTRIGGER != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(TEMPTWFTRIGGER);
      }
      // Even the largest value, 4294967295, needs only a 5-byte varint, so one of these fields
      // never adds more than 2 + 5 = 7 bytes.
      if (STATUSTXRATE != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(STATUSTXRATE);
      }
      if (STATUS2TXRATE != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(STATUS2TXRATE);
      }
      if (ACCMEASRATENOTNORMAL != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ACCMEASRATENOTNORMAL);
      }
      if (VELMEASRATENOTNORMAL != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(VELMEASRATENOTNORMAL);
      }
      if (ENV1MEASRATENOTNORMAL != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV1MEASRATENOTNORMAL);
      }
      if (ENV2MEASRATENOTNORMAL != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV2MEASRATENOTNORMAL);
      }
      if (ENV3MEASRATENOTNORMAL != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV3MEASRATENOTNORMAL);
      }
      if (ENV4MEASRATENOTNORMAL != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(ENV4MEASRATENOTNORMAL);
      }
      if (TEMPMEASRATENOTNORMAL != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(TEMPMEASRATENOTNORMAL);
      }
      if (STILLALIVEHEARTBEATTIME != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(STILLALIVEHEARTBEATTIME);
      }
      if (FWUPDATETIMEOUT != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(FWUPDATETIMEOUT);
      }
      // Two-byte tags cover tag values up to 16383, which means field numbers up to 2047. The
      // constant 2 therefore holds for every field through 106.
      if (CFGRESERVED1 != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(CFGRESERVED1);
      }
      if (CFGRESERVED2 != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(CFGRESERVED2);
      }
      if (CFGRESERVED3 != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(CFGRESERVED3);
      }
      if (CFGRESERVED4 != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(CFGRESERVED4);
      }
      if (CFGRESERVED5 != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(CFGRESERVED5);
      }
      if (CFGRESERVED6 != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(CFGRESERVED6);
      }
      if (CFGRESERVED7 != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(CFGRESERVED7);
      }
      if (CFGRESERVED8 != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(CFGRESERVED8);
      }
      if (CFGRESERVED9 != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(CFGRESERVED9);
      }
      if (CFGRESERVED10 != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(CFGRESERVED10);
      }
      if (_unknownFields != null) {
        // Adds the encoded size of the preserved unknown fields, matching what WriteTo emits for
        // them last.
        size += _unknownFields.CalculateSize();
      }
      // Example: CONFIGURATIONCRC nonzero, TMEASSLOT = 300, VELMEASRATE = 100 and nothing else set
      // gives 5 + 3 + 3 = 11 bytes.
      return size;
    }

    /// <summary>
    /// Folds another instance into this one field by field under proto3 merge rules, then combines
    /// the two unknown-field sets.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ConfigurationV1 other) {
      // Merging null does nothing and raises no error.
      if (other == null) {
        return;
      }
      // Only nonzero source fields overwrite, so a merge can set a field but never clear one. With
      // this TMEASSLOT at 5, a source holding 0 leaves 5, while a source holding 9 gives 9. To
      // reset a field to 0, assign its property directly.
      if (other.CONFIGURATIONCRC != 0) {
        CONFIGURATIONCRC = other.CONFIGURATIONCRC;
      }
      if (other.TMEASSLOT != 0) {
        TMEASSLOT = other.TMEASSLOT;
      }
      if (other.FMAXCONFIG != 0) {
        FMAXCONFIG = other.FMAXCONFIG;
      }
      if (other.ACCMEASRATE != 0) {
        ACCMEASRATE = other.ACCMEASRATE;
      }
      if (other.ACCNUMSAMPLES != 0) {
        ACCNUMSAMPLES = other.ACCNUMSAMPLES;
      }
      if (other.ACCTWFSAVERATE != 0) {
        ACCTWFSAVERATE = other.ACCTWFSAVERATE;
      }
      if (other.ACCPPHIGHTRH != 0) {
        ACCPPHIGHTRH = other.ACCPPHIGHTRH;
      }
      if (other.ACCPPHIGHHIGHTRH != 0) {
        ACCPPHIGHHIGHTRH = other.ACCPPHIGHHIGHTRH;
      }
      if (other.ACCPPLOWTRH != 0) {
        ACCPPLOWTRH = other.ACCPPLOWTRH;
      }
      if (other.ACCPPLOWLOWTRH != 0) {
        ACCPPLOWLOWTRH = other.ACCPPLOWLOWTRH;
      }
      if (other.ACCPPALARMHYS != 0) {
        ACCPPALARMHYS = other.ACCPPALARMHYS;
      }
      if (other.ACCPPALARMN != 0) {
        ACCPPALARMN = other.ACCPPALARMN;
      }
      if (other.ACCPPALARMM != 0) {
        ACCPPALARMM = other.ACCPPALARMM;
      }
      if (other.ACCPPSTATUSFRAMETRIGGER != 0) {
        ACCPPSTATUSFRAMETRIGGER = other.ACCPPSTATUSFRAMETRIGGER;
      }
      if (other.ACCPPTWFTRIGGER != 0) {
        ACCPPTWFTRIGGER = other.ACCPPTWFTRIGGER;
      }
      // Assignments run in field-number order, but each touches only its own field, so the order
      // has no effect on the result.
      if (other.VELMEASRATE != 0) {
        VELMEASRATE = other.VELMEASRATE;
      }
      if (other.VELNUMSAMPLES != 0) {
        VELNUMSAMPLES = other.VELNUMSAMPLES;
      }
      if (other.VELTWFSAVERATE != 0) {
        VELTWFSAVERATE = other.VELTWFSAVERATE;
      }
      if (other.VELRMSHIGHTRH != 0) {
        VELRMSHIGHTRH = other.VELRMSHIGHTRH;
      }
      if (other.VELRMSHIGHHIGHTRH != 0) {
        VELRMSHIGHHIGHTRH = other.VELRMSHIGHHIGHTRH;
      }
      if (other.VELRMSLOWTRH != 0) {
        VELRMSLOWTRH = other.VELRMSLOWTRH;
      }
      if (other.VELRMSLOWLOWTRH != 0) {
        VELRMSLOWLOWTRH = other.VELRMSLOWLOWTRH;
      }
      if (other.VELRMSALARMHYS != 0) {
        VELRMSALARMHYS = other.VELRMSALARMHYS;
      }
      if (other.VELRMSALARMN != 0) {
        VELRMSALARMN = other.VELRMSALARMN;
      }
      if (other.VELRMSALARMM != 0) {
        VELRMSALARMM = other.VELRMSALARMM;
      }
      if (other.VELRMSSTATUSFRAMETRIGGER != 0) {
        VELRMSSTATUSFRAMETRIGGER = other.VELRMSSTATUSFRAMETRIGGER;
      }
      if (other.VELRMSTWFTRIGGER != 0) {
        VELRMSTWFTRIGGER = other.VELRMSTWFTRIGGER;
      }
      if (other.ENV1MEASRATE != 0) {
        ENV1MEASRATE = other.ENV1MEASRATE;
      }
      if (other.ENV1NUMSAMPLES != 0) {
        ENV1NUMSAMPLES = other.ENV1NUMSAMPLES;
      }
      if (other.ENV1TWFSAVERATE != 0) {
        ENV1TWFSAVERATE = other.ENV1TWFSAVERATE;
      }
      if (other.ENV1PPHIGHTRH != 0) {
        ENV1PPHIGHTRH = other.ENV1PPHIGHTRH;
      }
      if (other.ENV1PPHIGHHIGHTRH != 0) {
        ENV1PPHIGHHIGHTRH = other.ENV1PPHIGHHIGHTRH;
      }
      if (other.ENV1PPLOWTRH != 0) {
        ENV1PPLOWTRH = other.ENV1PPLOWTRH;
      }
      if (other.ENV1PPLOWLOWTRH != 0) {
        ENV1PPLOWLOWTRH = other.ENV1PPLOWLOWTRH;
      }
      if (other.ENV1PPALARMHYS != 0) {
        ENV1PPALARMHYS = other.ENV1PPALARMHYS;
      }
      if (other.ENV1PPALARMN != 0) {
        ENV1PPALARMN = other.ENV1PPALARMN;
      }
      if (other.ENV1PPALARMM != 0) {
        ENV1PPALARMM = other.ENV1PPALARMM;
      }
      if (other.ENV1STATUSFRAMETRIGGER != 0) {
        ENV1STATUSFRAMETRIGGER = other.ENV1STATUSFRAMETRIGGER;
      }
      if (other.ENV1TWFTRIGGER != 0) {
        ENV1TWFTRIGGER = other.ENV1TWFTRIGGER;
      }
      if (other.ENV2MEASRATE != 0) {
        ENV2MEASRATE = other.ENV2MEASRATE;
      }
      if (other.ENV2NUMSAMPLES != 0) {
        ENV2NUMSAMPLES = other.ENV2NUMSAMPLES;
      }
      if (other.ENV2TWFSAVERATE != 0) {
        ENV2TWFSAVERATE = other.ENV2TWFSAVERATE;
      }
      if (other.ENV2PPHIGHTRH != 0) {
        ENV2PPHIGHTRH = other.ENV2PPHIGHTRH;
      }
      if (other.ENV2PPHIGHHIGHTRH != 0) {
        ENV2PPHIGHHIGHTRH = other.ENV2PPHIGHHIGHTRH;
      }
      if (other.ENV2PPLOWTRH != 0) {
        ENV2PPLOWTRH = other.ENV2PPLOWTRH;
      }
      if (other.ENV2PPLOWLOWTRH != 0) {
        ENV2PPLOWLOWTRH = other.ENV2PPLOWLOWTRH;
      }
      if (other.ENV2PPALARMHYS != 0) {
        ENV2PPALARMHYS = other.ENV2PPALARMHYS;
      }
      if (other.ENV2PPALARMN != 0) {
        ENV2PPALARMN = other.ENV2PPALARMN;
      }
      if (other.ENV2PPALARMM != 0) {
        ENV2PPALARMM = other.ENV2PPALARMM;
      }
      if (other.ENV2STATUSFRAMETRIGGER != 0) {
        ENV2STATUSFRAMETRIGGER = other.ENV2STATUSFRAMETRIGGER;
      }
      if (other.ENV2TWFTRIGGER != 0) {
        ENV2TWFTRIGGER = other.ENV2TWFTRIGGER;
      }
      if (other.ENV3MEASRATE != 0) {
        ENV3MEASRATE = other.ENV3MEASRATE;
      }
      if (other.ENV3NUMSAMPLES != 0) {
        ENV3NUMSAMPLES = other.ENV3NUMSAMPLES;
      }
      if (other.ENV3TWFSAVERATE != 0) {
        ENV3TWFSAVERATE = other.ENV3TWFSAVERATE;
      }
      if (other.ENV3PPHIGHTRH != 0) {
        ENV3PPHIGHTRH = other.ENV3PPHIGHTRH;
      }
      if (other.ENV3PPHIGHHIGHTRH != 0) {
        ENV3PPHIGHHIGHTRH = other.ENV3PPHIGHHIGHTRH;
      }
      if (other.ENV3PPLOWTRH != 0) {
        ENV3PPLOWTRH = other.ENV3PPLOWTRH;
      }
      if (other.ENV3PPLOWLOWTRH != 0) {
        ENV3PPLOWLOWTRH = other.ENV3PPLOWLOWTRH;
      }
      if (other.ENV3PPALARMHYS != 0) {
        ENV3PPALARMHYS = other.ENV3PPALARMHYS;
      }
      if (other.ENV3PPALARMN != 0) {
        ENV3PPALARMN = other.ENV3PPALARMN;
      }
      if (other.ENV3PPALARMM != 0) {
        ENV3PPALARMM = other.ENV3PPALARMM;
      }
      if (other.ENV3STATUSFRAMETRIGGER != 0) {
        ENV3STATUSFRAMETRIGGER = other.ENV3STATUSFRAMETRIGGER;
      }
      if (other.ENV3TWFTRIGGER != 0) {
        ENV3TWFTRIGGER = other.ENV3TWFTRIGGER;
      }
      if (other.ENV4MEASRATE != 0) {
        ENV4MEASRATE = other.ENV4MEASRATE;
      }
      if (other.ENV4NUMSAMPLES != 0) {
        ENV4NUMSAMPLES = other.ENV4NUMSAMPLES;
      }
      if (other.ENV4TWFSAVERATE != 0) {
        ENV4TWFSAVERATE = other.ENV4TWFSAVERATE;
      }
      if (other.ENV4PPHIGHTRH != 0) {
        ENV4PPHIGHTRH = other.ENV4PPHIGHTRH;
      }
      if (other.ENV4PPHIGHHIGHTRH != 0) {
        ENV4PPHIGHHIGHTRH = other.ENV4PPHIGHHIGHTRH;
      }
      if (other.ENV4PPLOWTRH != 0) {
        ENV4PPLOWTRH = other.ENV4PPLOWTRH;
      }
      if (other.ENV4PPLOWLOWTRH != 0) {
        ENV4PPLOWLOWTRH = other.ENV4PPLOWLOWTRH;
      }
      if (other.ENV4PPALARMHYS != 0) {
        ENV4PPALARMHYS = other.ENV4PPALARMHYS;
      }
      if (other.ENV4PPALARMN != 0) {
        ENV4PPALARMN = other.ENV4PPALARMN;
      }
      if (other.ENV4PPALARMM != 0) {
        ENV4PPALARMM = other.ENV4PPALARMM;
      }
      if (other.ENV4STATUSFRAMETRIGGER != 0) {
        ENV4STATUSFRAMETRIGGER = other.ENV4STATUSFRAMETRIGGER;
      }
      if (other.ENV4TWFTRIGGER != 0) {
        ENV4TWFTRIGGER = other.ENV4TWFTRIGGER;
      }
      if (other.TEMPMEASRATE != 0) {
        TEMPMEASRATE = other.TEMPMEASRATE;
      }
      if (other.TEMPHIGHTRH != 0) {
        TEMPHIGHTRH = other.TEMPHIGHTRH;
      }
      if (other.TEMPHIGHHIGHTRH != 0) {
        TEMPHIGHHIGHTRH = other.TEMPHIGHHIGHTRH;
      }
      if (other.TEMPLOWTRH != 0) {
        TEMPLOWTRH = other.TEMPLOWTRH;
      }
      if (other.TEMPLOWLOWTRH != 0) {
        TEMPLOWLOWTRH = other.TEMPLOWLOWTRH;
      }
      if (other.TEMPALARMHYS != 0) {
        TEMPALARMHYS = other.TEMPALARMHYS;
      }
      if (other.TEMPALARMN != 0) {
        TEMPALARMN = other.TEMPALARMN;
      }
      if (other.TEMPALARMM != 0) {
        TEMPALARMM = other.TEMPALARMM;
      }
      if (other.TEMPSTATUSFRAMETRIGGER != 0) {
        TEMPSTATUSFRAMETRIGGER = other.TEMPSTATUSFRAMETRIGGER;
      }
      if (other.TEMPTWFTRIGGER != 0) {
        TEMPTWFTRIGGER = other.TEMPTWFTRIGGER;
      }
      if (other.STATUSTXRATE != 0) {
        STATUSTXRATE = other.STATUSTXRATE;
      }
      if (other.STATUS2TXRATE != 0) {
        STATUS2TXRATE = other.STATUS2TXRATE;
      }
      if (other.ACCMEASRATENOTNORMAL != 0) {
        ACCMEASRATENOTNORMAL = other.ACCMEASRATENOTNORMAL;
      }
      if (other.VELMEASRATENOTNORMAL != 0) {
        VELMEASRATENOTNORMAL = other.VELMEASRATENOTNORMAL;
      }
      if (other.ENV1MEASRATENOTNORMAL != 0) {
        ENV1MEASRATENOTNORMAL = other.ENV1MEASRATENOTNORMAL;
      }
      if (other.ENV2MEASRATENOTNORMAL != 0) {
        ENV2MEASRATENOTNORMAL = other.ENV2MEASRATENOTNORMAL;
      }
      if (other.ENV3MEASRATENOTNORMAL != 0) {
        ENV3MEASRATENOTNORMAL = other.ENV3MEASRATENOTNORMAL;
      }
      if (other.ENV4MEASRATENOTNORMAL != 0) {
        ENV4MEASRATENOTNORMAL = other.ENV4MEASRATENOTNORMAL;
      }
      if (other.TEMPMEASRATENOTNORMAL != 0) {
        TEMPMEASRATENOTNORMAL = other.TEMPMEASRATENOTNORMAL;
      }
      if (other.STILLALIVEHEARTBEATTIME != 0) {
        STILLALIVEHEARTBEATTIME = other.STILLALIVEHEARTBEATTIME;
      }
      if (other.FWUPDATETIMEOUT != 0) {
        FWUPDATETIMEOUT = other.FWUPDATETIMEOUT;
      }
      // The reserved fields merge under the same nonzero rule, so a source with CFGRESERVED values
      // of 0 never wipes values already held here.
      if (other.CFGRESERVED1 != 0) {
        CFGRESERVED1 = other.CFGRESERVED1;
      }
      if (other.CFGRESERVED2 != 0) {
        CFGRESERVED2 = other.CFGRESERVED2;
      }
      if (other.CFGRESERVED3 != 0) {
        CFGRESERVED3 = other.CFGRESERVED3;
      }
      if (other.CFGRESERVED4 != 0) {
        CFGRESERVED4 = other.CFGRESERVED4;
      }
      if (other.CFGRESERVED5 != 0) {
        CFGRESERVED5 = other.CFGRESERVED5;
      }
      if (other.CFGRESERVED6 != 0) {
        CFGRESERVED6 = other.CFGRESERVED6;
      }
      if (other.CFGRESERVED7 != 0) {
        CFGRESERVED7 = other.CFGRESERVED7;
      }
      if (other.CFGRESERVED8 != 0) {
        CFGRESERVED8 = other.CFGRESERVED8;
      }
      if (other.CFGRESERVED9 != 0) {
        CFGRESERVED9 = other.CFGRESERVED9;
      }
      if (other.CFGRESERVED10 != 0) {
        CFGRESERVED10 = other.CFGRESERVED10;
      }
      // Combines the unknown-field sets rather than replacing this one, so tags preserved in
      // either instance are kept.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Parses wire-format input into this instance one tag at a time until the input ends,
    /// assigning each recognised field and keeping the rest.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // The method reads into the existing instance without clearing it first. Fields absent from
      // the input keep whatever values this instance already held; Parser avoids this by always
      // starting from a new instance.
      uint tag;
      // ReadTag returns 0 once the input, or the current length limit, is exhausted, and that ends
      // the loop.
      while ((tag = input.ReadTag()) != 0) {
        // The switch keys are full decoded tags, field number shifted left by three plus wire
        // type, not raw bytes. Field 16 therefore matches as 128 even though it arrived as the two
        // bytes 128, 1.
        switch(tag) {
          // Anything not listed lands here, including a known field number arriving with an
          // unexpected wire type. For example, field 2 sent as fixed32 has tag 21, so it is kept
          // as unknown data and TMEASSLOT stays unchanged.
          default:
            // MergeFieldFrom consumes the field's value from input as well as recording it, which
            // keeps the stream aligned for the next ReadTag. When no set exists yet, one is
            // created to hold the field.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // Tag 13 accepts field 1 only in its fixed32 form, matching what WriteTo emits.
          case 13: {
            // Reads exactly four bytes, least significant first.
            CONFIGURATIONCRC = input.ReadFixed32();
            break;
          }
          // Varint cases like this one assign even a zero value, so an explicit 0 on the wire does
          // reset the field, unlike MergeFrom(ConfigurationV1). When the same tag appears more
          // than once, the last occurrence wins.
          case 16: {
            TMEASSLOT = input.ReadUInt32();
            break;
          }
          case 24: {
            FMAXCONFIG = input.ReadUInt32();
            break;
          }
          // 32 = 4 × 8, which is ACCMEASRATE, the first of the twelve ACC tags that run up to 120
          // for field 15.
          case 32: {
            ACCMEASRATE = input.ReadUInt32();
            break;
          }
          case 40: {
            ACCNUMSAMPLES = input.ReadUInt32();
            break;
          }
          case 48: {
            ACCTWFSAVERATE = input.ReadUInt32();
            break;
          }
          case 56: {
            ACCPPHIGHTRH = input.ReadUInt32();
            break;
          }
          case 64: {
            ACCPPHIGHHIGHTRH = input.ReadUInt32();
            break;
          }
          case 72: {
            ACCPPLOWTRH = input.ReadUInt32();
            break;
          }
          case 80: {
            ACCPPLOWLOWTRH = input.ReadUInt32();
            break;
          }
          case 88: {
            ACCPPALARMHYS = input.ReadUInt32();
            break;
          }
          case 96: {
            ACCPPALARMN = input.ReadUInt32();
            break;
          }
          case 104: {
            ACCPPALARMM = input.ReadUInt32();
            break;
          }
          case 112: {
            ACCPPSTATUSFRAMETRIGGER = input.ReadUInt32();
            break;
          }
          case 120: {
            ACCPPTWFTRIGGER = input.ReadUInt32();
            break;
          }
          // Tag 128 is field 16, the first tag that arrives as two wire bytes.
          case 128: {
            VELMEASRATE = input.ReadUInt32();
            break;
          }
          case 136: {
            VELNUMSAMPLES = input.ReadUInt32();
            break;
          }
          case 144: {
            VELTWFSAVERATE = input.ReadUInt32();
            break;
          }
          case 152: {
            VELRMSHIGHTRH = input.ReadUInt32();
            break;
          }
          case 160: {
            VELRMSHIGHHIGHTRH = input.ReadUInt32();
            break;
          }
          case 168: {
            VELRMSLOWTRH = input.ReadUInt32();
            break;
          }
          case 176: {
            VELRMSLOWLOWTRH = input.ReadUInt32();
            break;
          }
          case 184: {
            VELRMSALARMHYS = input.ReadUInt32();
            break;
          }
          case 192: {
            VELRMSALARMN = input.ReadUInt32();
            break;
          }
          case 200: {
            VELRMSALARMM = input.ReadUInt32();
            break;
          }
          case 208: {
            VELRMSSTATUSFRAMETRIGGER = input.ReadUInt32();
            break;
          }
          case 216: {
            VELRMSTWFTRIGGER = input.ReadUInt32();
            break;
          }
          // 224 is field 28 shifted left by three. The same arithmetic, tag divided by 8, recovers
          // the field number in every case below.
          case 224: {
            ENV1MEASRATE = input.ReadUInt32();
            break;
          }
          case 232: {
            ENV1NUMSAMPLES = input.ReadUInt32();
            break;
          }
          case 240: {
            ENV1TWFSAVERATE = input.ReadUInt32();
            break;
          }
          case 248: {
            ENV1PPHIGHTRH = input.ReadUInt32();
            break;
          }
          // 256 = 32 × 8, so this is field 32, ENV1PPHIGHHIGHTRH.
          case 256: {
            ENV1PPHIGHHIGHTRH = input.ReadUInt32();
            break;
          }
          case 264: {
            ENV1PPLOWTRH = input.ReadUInt32();
            break;
          }
          case 272: {
            ENV1PPLOWLOWTRH = input.ReadUInt32();
            break;
          }
          case 280: {
            ENV1PPALARMHYS = input.ReadUInt32();
            break;
          }
          case 288: {
            ENV1PPALARMN = input.ReadUInt32();
            break;
          }
          case 296: {
            ENV1PPALARMM = input.ReadUInt32();
            break;
          }
          case 304: {
            ENV1STATUSFRAMETRIGGER = input.ReadUInt32();
            break;
          }
          case 312: {
            ENV1TWFTRIGGER = input.ReadUInt32();
            break;
          }
          case 320: {
            ENV2MEASRATE = input.ReadUInt32();
            break;
          }
          case 328: {
            ENV2NUMSAMPLES = input.ReadUInt32();
            break;
          }
          case 336: {
            ENV2TWFSAVERATE = input.ReadUInt32();
            break;
          }
          case 344: {
            ENV2PPHIGHTRH = input.ReadUInt32();
            break;
          }
          case 352: {
            ENV2PPHIGHHIGHTRH = input.ReadUInt32();
            break;
          }
          case 360: {
            ENV2PPLOWTRH = input.ReadUInt32();
            break;
          }
          case 368: {
            ENV2PPLOWLOWTRH = input.ReadUInt32();
            break;
          }
          case 376: {
            ENV2PPALARMHYS = input.ReadUInt32();
            break;
          }
          case 384: {
            ENV2PPALARMN = input.ReadUInt32();
            break;
          }
          case 392: {
            ENV2PPALARMM = input.ReadUInt32();
            break;
          }
          case 400: {
            ENV2STATUSFRAMETRIGGER = input.ReadUInt32();
            break;
          }
          case 408: {
            ENV2TWFTRIGGER = input.ReadUInt32();
            break;
          }
          case 416: {
            ENV3MEASRATE = input.ReadUInt32();
            break;
          }
          case 424: {
            ENV3NUMSAMPLES = input.ReadUInt32();
            break;
          }
          case 432: {
            ENV3TWFSAVERATE = input.ReadUInt32();
            break;
          }
          case 440: {
            ENV3PPHIGHTRH = input.ReadUInt32();
            break;
          }
          case 448: {
            ENV3PPHIGHHIGHTRH = input.ReadUInt32();
            break;
          }
          case 456: {
            ENV3PPLOWTRH = input.ReadUInt32();
            break;
          }
          case 464: {
            ENV3PPLOWLOWTRH = input.ReadUInt32();
            break;
          }
          case 472: {
            ENV3PPALARMHYS = input.ReadUInt32();
            break;
          }
          case 480: {
            ENV3PPALARMN = input.ReadUInt32();
            break;
          }
          case 488: {
            ENV3PPALARMM = input.ReadUInt32();
            break;
          }
          case 496: {
            ENV3STATUSFRAMETRIGGER = input.ReadUInt32();
            break;
          }
          case 504: {
            ENV3TWFTRIGGER = input.ReadUInt32();
            break;
          }
          // 512 = 64 × 8, so this is field 64, ENV4MEASRATE.
          case 512: {
            ENV4MEASRATE = input.ReadUInt32();
            break;
          }
          case 520: {
            ENV4NUMSAMPLES = input.ReadUInt32();
            break;
          }
          case 528: {
            ENV4TWFSAVERATE = input.ReadUInt32();
            break;
          }
          case 536: {
            ENV4PPHIGHTRH = input.ReadUInt32();
            break;
          }
          case 544: {
            ENV4PPHIGHHIGHTRH = input.ReadUInt32();
            break;
          }
          case 552: {
            ENV4PPLOWTRH = input.ReadUInt32();
            break;
          }
          case 560: {
            ENV4PPLOWLOWTRH = input.ReadUInt32();
            break;
          }
          case 568: {
            ENV4PPALARMHYS = input.ReadUInt32();
            break;
          }
          case 576: {
            ENV4PPALARMN = input.ReadUInt32();
            break;
          }
          case 584: {
            ENV4PPALARMM = input.ReadUInt32();
            break;
          }
          case 592: {
            ENV4STATUSFRAMETRIGGER = input.ReadUInt32();
            break;
          }
          case 600: {
            ENV4TWFTRIGGER = input.ReadUInt32();
            break;
          }
          // 608 = 76 × 8, the first field of the TEMP block.
          case 608: {
            TEMPMEASRATE = input.ReadUInt32();
            break;
          }
          case 616: {
            TEMPHIGHTRH = input.ReadUInt32();
            break;
          }
          case 624: {
            TEMPHIGHHIGHTRH = input.ReadUInt32();
            break;
          }
          case 632: {
            TEMPLOWTRH = input.ReadUInt32();
            break;
          }
          case 640: {
            TEMPLOWLOWTRH = input.ReadUInt32();
            break;
          }
          case 648: {
            TEMPALARMHYS = input.ReadUInt32();
            break;
          }
          case 656: {
            TEMPALARMN = input.ReadUInt32();
            break;
          }
          case 664: {
            TEMPALARMM = input.ReadUInt32();
            break;
          }
          case 672: {
            TEMPSTATUSFRAMETRIGGER = input.ReadUInt32();
            break;
          }
          case 680: {
            TEMPTWFTRIGGER = input.ReadUInt32();
            break;
          }
          // 688 = 86 × 8, so this is field 86, STATUSTXRATE.
          case 688: {
            STATUSTXRATE = input.ReadUInt32();
            break;
          }
          case 696: {
            STATUS2TXRATE = input.ReadUInt32();
            break;
          }
          // 704 = 88 × 8, the first of the seven NOTNORMAL fields, which end at tag 752.
          case 704: {
            ACCMEASRATENOTNORMAL = input.ReadUInt32();
            break;
          }
          case 712: {
            VELMEASRATENOTNORMAL = input.ReadUInt32();
            break;
          }
          case 720: {
            ENV1MEASRATENOTNORMAL = input.ReadUInt32();
            break;
          }
          case 728: {
            ENV2MEASRATENOTNORMAL = input.ReadUInt32();
            break;
          }
          case 736: {
            ENV3MEASRATENOTNORMAL = input.ReadUInt32();
            break;
          }
          case 744: {
            ENV4MEASRATENOTNORMAL = input.ReadUInt32();
            break;
          }
          case 752: {
            TEMPMEASRATENOTNORMAL = input.ReadUInt32();
            break;
          }
          case 760: {
            STILLALIVEHEARTBEATTIME = input.ReadUInt32();
            break;
          }
          // 768 = 96 × 8, so this is field 96, FWUPDATETIMEOUT.
          case 768: {
            FWUPDATETIMEOUT = input.ReadUInt32();
            break;
          }
          // 776 = 97 × 8, the first reserved field. The reserved fields run in steps of 8 up to
          // 848.
          case 776: {
            CFGRESERVED1 = input.ReadUInt32();
            break;
          }
          case 784: {
            CFGRESERVED2 = input.ReadUInt32();
            break;
          }
          case 792: {
            CFGRESERVED3 = input.ReadUInt32();
            break;
          }
          case 800: {
            CFGRESERVED4 = input.ReadUInt32();
            break;
          }
          case 808: {
            CFGRESERVED5 = input.ReadUInt32();
            break;
          }
          case 816: {
            CFGRESERVED6 = input.ReadUInt32();
            break;
          }
          case 824: {
            CFGRESERVED7 = input.ReadUInt32();
            break;
          }
          case 832: {
            CFGRESERVED8 = input.ReadUInt32();
            break;
          }
          case 840: {
            CFGRESERVED9 = input.ReadUInt32();
            break;
          }
          // 848 = 106 × 8 is the highest tag handled. Any tag above it goes to the default branch
          // and is kept as unknown data.
          case 848: {
            CFGRESERVED10 = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
