/*
 * Defines the SensorMeasurementConfiguration protobuf message, with one string, two fixed-width
 * 32-bit integers and three varint integers, along with the reflection holder that builds its
 * descriptor from base64 descriptor bytes. Descriptor reads the first message type of that file
 * descriptor, so touching it triggers the holder's static constructor. Serialisation, size
 * calculation, merging and hashing all skip fields left at "" or 0. Tags that the switch in
 * MergeFrom does not know are kept in _unknownFields and written back after the known fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Sensormeasurementconfiguration {

  /// <summary>Holder for reflection information generated from sensormeasurementconfiguration.proto</summary>
  public static partial class SensormeasurementconfigurationReflection {

    #region Descriptor
    /// <summary>File descriptor for sensormeasurementconfiguration.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before Descriptor is first read. If decoding fails, the class cannot be
    /// initialised and every later access throws.
    /// </summary>
    static SensormeasurementconfigurationReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiRzZW5zb3JtZWFzdXJlbWVudGNvbmZpZ3VyYXRpb24ucHJvdG8SHnNlbnNv",
            "cm1lYXN1cmVtZW50Y29uZmlndXJhdGlvbiLcAQoeU2Vuc29yTWVhc3VyZW1l",
            "bnRDb25maWd1cmF0aW9uEhQKDFNFTlNPUl9IV19JRBgBIAEoCRIZChFTRU5T",
            "T1JfVklSVFVBTF9JRBgCIAEoBxIlCh1GVU5DVElPTkFMX0xPQ0FUSU9OX0NP",
            "TkZJR19JRBgDIAEoBxIdChVNRUFTVVJFTUVOVF9DTURfUEFSQU0YBCABKA0S",
            "HgoWU0VOU09SX01JU1NJTkdfVElNRU9VVBgFIAEoDRIjChtTRU5TT1JfU1RB",
            "VFVTMl9SRVFVRVNUX1JBVEUYBiABKA1iBnByb3RvMw=="));
      // No imported files and no nested enums or messages. The six property names are matched by
      // position to the descriptor's fields.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Sensormeasurementconfiguration.SensorMeasurementConfiguration), global::Sensormeasurementconfiguration.SensorMeasurementConfiguration.Parser, new[]{ "SENSORHWID", "SENSORVIRTUALID", "FUNCTIONALLOCATIONCONFIGID", "MEASUREMENTCMDPARAM", "SENSORMISSINGTIMEOUT", "SENSORSTATUS2REQUESTRATE" }, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  public sealed partial class SensorMeasurementConfiguration : pb::IMessage<SensorMeasurementConfiguration> {
    /// <summary>
    /// Parser.ParseFrom builds an empty instance through this factory and fills it through
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<SensorMeasurementConfiguration> _parser = new pb::MessageParser<SensorMeasurementConfiguration>(() => new SensorMeasurementConfiguration());
    /// <summary>
    /// Null until an unrecognised tag is read or merged in; every use either checks for null or
    /// goes through UnknownFieldSet helpers.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<SensorMeasurementConfiguration> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Takes message type 0 of the file descriptor built by
      // SensormeasurementconfigurationReflection.
      get { return global::Sensormeasurementconfiguration.SensormeasurementconfigurationReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SensorMeasurementConfiguration() {
      OnConstruction();
    }

    partial void OnConstruction();

    /// <summary>
    /// Value fields and the immutable string are copied directly. Unknown fields go through
    /// UnknownFieldSet.Clone so the two instances do not share that set.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SensorMeasurementConfiguration(SensorMeasurementConfiguration other) : this() {
      sENSORHWID_ = other.sENSORHWID_;
      sENSORVIRTUALID_ = other.sENSORVIRTUALID_;
      fUNCTIONALLOCATIONCONFIGID_ = other.fUNCTIONALLOCATIONCONFIGID_;
      mEASUREMENTCMDPARAM_ = other.mEASUREMENTCMDPARAM_;
      sENSORMISSINGTIMEOUT_ = other.sENSORMISSINGTIMEOUT_;
      sENSORSTATUS2REQUESTRATE_ = other.sENSORSTATUS2REQUESTRATE_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SensorMeasurementConfiguration Clone() {
      return new SensorMeasurementConfiguration(this);
    }

    /// <summary>Field number for the "SENSOR_HW_ID" field.</summary>
    public const int SENSORHWIDFieldNumber = 1;
    /// <summary>
    /// Starts as "" so the Length checks in WriteTo, CalculateSize, MergeFrom and GetHashCode never
    /// see null.
    /// </summary>
    private string sENSORHWID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string SENSORHWID {
      get { return sENSORHWID_; }
      set {
        // Null is refused with an exception, so SENSORHWID is never null.
        sENSORHWID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "SENSOR_VIRTUAL_ID" field.</summary>
    public const int SENSORVIRTUALIDFieldNumber = 2;
    /// <summary>
    /// Stored as a uint but written as fixed32, so on the wire it always takes 4 bytes regardless
    /// of its value.
    /// </summary>
    private uint sENSORVIRTUALID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint SENSORVIRTUALID {
      get { return sENSORVIRTUALID_; }
      set {
        sENSORVIRTUALID_ = value;
      }
    }

    /// <summary>Field number for the "FUNCTIONAL_LOCATION_CONFIG_ID" field.</summary>
    public const int FUNCTIONALLOCATIONCONFIGIDFieldNumber = 3;
    private uint fUNCTIONALLOCATIONCONFIGID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint FUNCTIONALLOCATIONCONFIGID {
      get { return fUNCTIONALLOCATIONCONFIGID_; }
      set {
        fUNCTIONALLOCATIONCONFIGID_ = value;
      }
    }

    /// <summary>Field number for the "MEASUREMENT_CMD_PARAM" field.</summary>
    public const int MEASUREMENTCMDPARAMFieldNumber = 4;
    /// <summary>
    /// MEASUREMENTCMDPARAM, SENSORMISSINGTIMEOUT and SENSORSTATUS2REQUESTRATE are varints, so their
    /// encoded size grows with the value, unlike the two fixed32 fields above.
    /// </summary>
    private uint mEASUREMENTCMDPARAM_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint MEASUREMENTCMDPARAM {
      get { return mEASUREMENTCMDPARAM_; }
      set {
        mEASUREMENTCMDPARAM_ = value;
      }
    }

    /// <summary>Field number for the "SENSOR_MISSING_TIMEOUT" field.</summary>
    public const int SENSORMISSINGTIMEOUTFieldNumber = 5;
    private uint sENSORMISSINGTIMEOUT_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint SENSORMISSINGTIMEOUT {
      get { return sENSORMISSINGTIMEOUT_; }
      set {
        sENSORMISSINGTIMEOUT_ = value;
      }
    }

    /// <summary>Field number for the "SENSOR_STATUS2_REQUEST_RATE" field.</summary>
    public const int SENSORSTATUS2REQUESTRATEFieldNumber = 6;
    private uint sENSORSTATUS2REQUESTRATE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint SENSORSTATUS2REQUESTRATE {
      get { return sENSORSTATUS2REQUESTRATE_; }
      set {
        sENSORSTATUS2REQUESTRATE_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // Any object that is not a SensorMeasurementConfiguration becomes null, so the typed
      // overload returns false.
      return Equals(other as SensorMeasurementConfiguration);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(SensorMeasurementConfiguration other) {
      // A null argument is never equal. The same reference is equal without any field checks.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (SENSORHWID != other.SENSORHWID) return false;
      if (SENSORVIRTUALID != other.SENSORVIRTUALID) return false;
      if (FUNCTIONALLOCATIONCONFIGID != other.FUNCTIONALLOCATIONCONFIGID) return false;
      if (MEASUREMENTCMDPARAM != other.MEASUREMENTCMDPARAM) return false;
      if (SENSORMISSINGTIMEOUT != other.SENSORMISSINGTIMEOUT) return false;
      if (SENSORSTATUS2REQUESTRATE != other.SENSORSTATUS2REQUESTRATE) return false;
      // After all six fields match by value, the unknown-field sets must also be equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Only non-default fields are XORed in, so instances that are equal under Equals hash the
      // same. An all-default instance with no unknown fields gives 1.
      int hash = 1;
      if (SENSORHWID.Length != 0) hash ^= SENSORHWID.GetHashCode();
      if (SENSORVIRTUALID != 0) hash ^= SENSORVIRTUALID.GetHashCode();
      if (FUNCTIONALLOCATIONCONFIGID != 0) hash ^= FUNCTIONALLOCATIONCONFIGID.GetHashCode();
      if (MEASUREMENTCMDPARAM != 0) hash ^= MEASUREMENTCMDPARAM.GetHashCode();
      if (SENSORMISSINGTIMEOUT != 0) hash ^= SENSORMISSINGTIMEOUT.GetHashCode();
      if (SENSORSTATUS2REQUESTRATE != 0) hash ^= SENSORSTATUS2REQUESTRATE.GetHashCode();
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
      // Tag 10 is (1 << 3) | 2, a length-delimited string; an empty SENSORHWID writes nothing.
      if (SENSORHWID.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(SENSORHWID);
      }
      if (SENSORVIRTUALID != 0) {
        // Tag 21 is (2 << 3) | 5, wire type 5 being fixed 32-bit. WriteFixed32 emits exactly 4
        // little-endian bytes.
        output.WriteRawTag(21);
        output.WriteFixed32(SENSORVIRTUALID);
      }
      if (FUNCTIONALLOCATIONCONFIGID != 0) {
        // Tag 29 is (3 << 3) | 5, the second fixed32 field.
        output.WriteRawTag(29);
        output.WriteFixed32(FUNCTIONALLOCATIONCONFIGID);
      }
      if (MEASUREMENTCMDPARAM != 0) {
        // Tag 32 is (4 << 3) | 0, a varint; tags 40 and 48 below are fields 5 and 6 in the same
        // form.
        output.WriteRawTag(32);
        output.WriteUInt32(MEASUREMENTCMDPARAM);
      }
      if (SENSORMISSINGTIMEOUT != 0) {
        output.WriteRawTag(40);
        output.WriteUInt32(SENSORMISSINGTIMEOUT);
      }
      if (SENSORSTATUS2REQUESTRATE != 0) {
        output.WriteRawTag(48);
        output.WriteUInt32(SENSORSTATUS2REQUESTRATE);
      }
      // Unknown fields follow the known ones, so bytes this class does not understand are passed
      // on unchanged.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // One tag byte plus the string's length prefix and data. For example, "ab" gives 1 + (1 + 2)
      // = 4.
      if (SENSORHWID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SENSORHWID);
      }
      if (SENSORVIRTUALID != 0) {
        // A fixed32 field always costs 1 tag byte plus 4 data bytes, which is why no size helper
        // is called.
        size += 1 + 4;
      }
      if (FUNCTIONALLOCATIONCONFIGID != 0) {
        size += 1 + 4;
      }
      if (MEASUREMENTCMDPARAM != 0) {
        // Varint size depends on the value: 5 takes 1 byte, 1000 takes 2 (more than 127, less than
        // 16384), so the field adds 2 or 3.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(MEASUREMENTCMDPARAM);
      }
      if (SENSORMISSINGTIMEOUT != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(SENSORMISSINGTIMEOUT);
      }
      if (SENSORSTATUS2REQUESTRATE != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(SENSORSTATUS2REQUESTRATE);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(SensorMeasurementConfiguration other) {
      // A null source leaves this instance unchanged.
      if (other == null) {
        return;
      }
      // Only non-default source values overwrite. Merging cannot reset a field to "" or 0, so set
      // the property directly for that.
      if (other.SENSORHWID.Length != 0) {
        SENSORHWID = other.SENSORHWID;
      }
      if (other.SENSORVIRTUALID != 0) {
        SENSORVIRTUALID = other.SENSORVIRTUALID;
      }
      if (other.FUNCTIONALLOCATIONCONFIGID != 0) {
        FUNCTIONALLOCATIONCONFIGID = other.FUNCTIONALLOCATIONCONFIGID;
      }
      if (other.MEASUREMENTCMDPARAM != 0) {
        MEASUREMENTCMDPARAM = other.MEASUREMENTCMDPARAM;
      }
      if (other.SENSORMISSINGTIMEOUT != 0) {
        SENSORMISSINGTIMEOUT = other.SENSORMISSINGTIMEOUT;
      }
      if (other.SENSORSTATUS2REQUESTRATE != 0) {
        SENSORSTATUS2REQUESTRATE = other.SENSORSTATUS2REQUESTRATE;
      }
      // Appends the source's unknown fields to this instance's own set.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tags until ReadTag returns 0 at the end of the input. Repeated tags overwrite
      // earlier values, so the last one wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Unlisted tags are kept in _unknownFields. So is a known field number with an
          // unexpected wire type, such as tag 16 (field 2 as a varint instead of fixed32).
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            SENSORHWID = input.ReadString();
            break;
          }
          case 21: {
            // Tag 21 must be read with ReadFixed32 to match the 4-byte encoding that WriteTo uses.
            SENSORVIRTUALID = input.ReadFixed32();
            break;
          }
          case 29: {
            FUNCTIONALLOCATIONCONFIGID = input.ReadFixed32();
            break;
          }
          case 32: {
            // Tag 32 is field 4 as a varint. ReadUInt32 decodes it, and a stored 0 is the same as
            // the field being absent.
            MEASUREMENTCMDPARAM = input.ReadUInt32();
            break;
          }
          case 40: {
            SENSORMISSINGTIMEOUT = input.ReadUInt32();
            break;
          }
          case 48: {
            // Tag 48 is field 6 as a varint; its value replaces any earlier
            // SENSORSTATUS2REQUESTRATE read from the same input.
            SENSORSTATUS2REQUESTRATE = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
