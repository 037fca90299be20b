/*
 * Defines the NtpConfiguration protobuf message, with four address strings and two unsigned
 * integers, along with the reflection holder that builds its descriptor from base64 descriptor
 * bytes. NtpConfiguration.Descriptor reads the first message type of that file descriptor, so
 * touching it triggers the holder's static constructor. WriteTo, CalculateSize and both MergeFrom
 * overloads treat "" and 0 as unset and skip them, following proto3 rules. Bytes they do not
 * recognise are kept in _unknownFields and written back out, so a round trip keeps fields that
 * this class does not know.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Ntpconfiguration {

  /// <summary>Holder for reflection information generated from ntpconfiguration.proto</summary>
  public static partial class NtpconfigurationReflection {

    #region Descriptor
    /// <summary>File descriptor for ntpconfiguration.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before Descriptor is first read. The descriptor imports no other files and
    /// registers no nested enums or messages.
    /// </summary>
    static NtpconfigurationReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChZudHBjb25maWd1cmF0aW9uLnByb3RvEhBudHBjb25maWd1cmF0aW9uIpIB",
            "ChBOdHBDb25maWd1cmF0aW9uEhEKCUFERFJFU1NfMRgBIAEoCRIRCglBRERS",
            "RVNTXzIYAiABKAkSEQoJQUREUkVTU18zGAMgASgJEhEKCUFERFJFU1NfNBgE",
            "IAEoCRIWCg5OVFBfUkVQT1JUX0FEShgFIAEoDRIaChJOVFBfUkVQT1JUX1RJ",
            "TUVPVVQYBiABKA1iBnByb3RvMw=="));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Ntpconfiguration.NtpConfiguration), global::Ntpconfiguration.NtpConfiguration.Parser, new[]{ "ADDRESS1", "ADDRESS2", "ADDRESS3", "ADDRESS4", "NTPREPORTADJ", "NTPREPORTTIMEOUT" }, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  public sealed partial class NtpConfiguration : pb::IMessage<NtpConfiguration> {
    /// <summary>
    /// The shared parser creates each instance through the parameterless constructor and then fills
    /// it from the input through MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<NtpConfiguration> _parser = new pb::MessageParser<NtpConfiguration>(() => new NtpConfiguration());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in; every use checks for null or
    /// passes it to UnknownFieldSet helpers.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<NtpConfiguration> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 is the first message type in the file descriptor built by
      // NtpconfigurationReflection.
      get { return global::Ntpconfiguration.NtpconfigurationReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtpConfiguration() {
      OnConstruction();
    }

    /// <summary>
    /// A partial hook with no body here; if no implementation is supplied, the call in the
    /// constructor compiles away.
    /// </summary>
    partial void OnConstruction();

    /// <summary>
    /// Strings are immutable, so the copy can share them. The unknown-field set is passed through
    /// UnknownFieldSet.Clone, so later merges into one object leave the other unchanged.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtpConfiguration(NtpConfiguration other) : this() {
      aDDRESS1_ = other.aDDRESS1_;
      aDDRESS2_ = other.aDDRESS2_;
      aDDRESS3_ = other.aDDRESS3_;
      aDDRESS4_ = other.aDDRESS4_;
      nTPREPORTADJ_ = other.nTPREPORTADJ_;
      nTPREPORTTIMEOUT_ = other.nTPREPORTTIMEOUT_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NtpConfiguration Clone() {
      return new NtpConfiguration(this);
    }

    /// <summary>Field number for the "ADDRESS_1" field.</summary>
    public const int ADDRESS1FieldNumber = 1;
    /// <summary>
    /// Starts as "" rather than null, so Length checks elsewhere never hit a null reference.
    /// </summary>
    private string aDDRESS1_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ADDRESS1 {
      get { return aDDRESS1_; }
      set {
        // Rejects null with an exception, which keeps the non-null rule for every string field in
        // this class.
        aDDRESS1_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ADDRESS_2" field.</summary>
    public const int ADDRESS2FieldNumber = 2;
    private string aDDRESS2_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ADDRESS2 {
      get { return aDDRESS2_; }
      set {
        aDDRESS2_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ADDRESS_3" field.</summary>
    public const int ADDRESS3FieldNumber = 3;
    private string aDDRESS3_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ADDRESS3 {
      get { return aDDRESS3_; }
      set {
        aDDRESS3_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ADDRESS_4" field.</summary>
    public const int ADDRESS4FieldNumber = 4;
    private string aDDRESS4_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ADDRESS4 {
      get { return aDDRESS4_; }
      set {
        aDDRESS4_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "NTP_REPORT_ADJ" field.</summary>
    public const int NTPREPORTADJFieldNumber = 5;
    private uint nTPREPORTADJ_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint NTPREPORTADJ {
      get { return nTPREPORTADJ_; }
      set {
        nTPREPORTADJ_ = value;
      }
    }

    /// <summary>Field number for the "NTP_REPORT_TIMEOUT" field.</summary>
    public const int NTPREPORTTIMEOUTFieldNumber = 6;
    private uint nTPREPORTTIMEOUT_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint NTPREPORTTIMEOUT {
      get { return nTPREPORTTIMEOUT_; }
      set {
        nTPREPORTTIMEOUT_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A non-NtpConfiguration argument becomes null through 'as', so the typed overload returns
      // false for it.
      return Equals(other as NtpConfiguration);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(NtpConfiguration other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Each field is compared by value, so two separate instances with the same addresses and
      // numbers are equal. Unknown fields must also match.
      if (ADDRESS1 != other.ADDRESS1) return false;
      if (ADDRESS2 != other.ADDRESS2) return false;
      if (ADDRESS3 != other.ADDRESS3) return false;
      if (ADDRESS4 != other.ADDRESS4) return false;
      if (NTPREPORTADJ != other.NTPREPORTADJ) return false;
      if (NTPREPORTTIMEOUT != other.NTPREPORTTIMEOUT) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // XORs in only non-default fields. An instance with every field at "" or 0 and no unknown
      // fields therefore hashes to 1, which matches Equals treating such instances as equal.
      int hash = 1;
      if (ADDRESS1.Length != 0) hash ^= ADDRESS1.GetHashCode();
      if (ADDRESS2.Length != 0) hash ^= ADDRESS2.GetHashCode();
      if (ADDRESS3.Length != 0) hash ^= ADDRESS3.GetHashCode();
      if (ADDRESS4.Length != 0) hash ^= ADDRESS4.GetHashCode();
      if (NTPREPORTADJ != 0) hash ^= NTPREPORTADJ.GetHashCode();
      if (NTPREPORTTIMEOUT != 0) hash ^= NTPREPORTTIMEOUT.GetHashCode();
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
      // Tag 10 is (field 1 << 3) | wire type 2 (length-delimited); likewise 18, 26 and 34 are
      // fields 2 to 4. An empty string is not written at all, which is the proto3 default.
      if (ADDRESS1.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(ADDRESS1);
      }
      if (ADDRESS2.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ADDRESS2);
      }
      if (ADDRESS3.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(ADDRESS3);
      }
      if (ADDRESS4.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(ADDRESS4);
      }
      // Tag 40 is (5 << 3) | wire type 0 (varint), and 48 is field 6. A zero value is omitted, so
      // a reader sees it as 0 anyway.
      if (NTPREPORTADJ != 0) {
        output.WriteRawTag(40);
        output.WriteUInt32(NTPREPORTADJ);
      }
      if (NTPREPORTTIMEOUT != 0) {
        output.WriteRawTag(48);
        output.WriteUInt32(NTPREPORTTIMEOUT);
      }
      // Unknown fields are written after the known ones, so data from a newer sender survives
      // re-serialisation.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Each tag costs 1 byte because field numbers below 16 fit in one varint byte. For example,
      // "abc" costs 1 tag byte, 1 length byte and 3 data bytes, which is 5.
      if (ADDRESS1.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ADDRESS1);
      }
      if (ADDRESS2.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ADDRESS2);
      }
      if (ADDRESS3.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ADDRESS3);
      }
      if (ADDRESS4.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ADDRESS4);
      }
      if (NTPREPORTADJ != 0) {
        // A varint holds 7 bits per byte. NTPREPORTADJ = 300 needs 2 bytes, so this field adds 3
        // to size, while a value of 100 adds 2.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(NTPREPORTADJ);
      }
      if (NTPREPORTTIMEOUT != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(NTPREPORTTIMEOUT);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(NtpConfiguration other) {
      // A null source is ignored rather than raising an error.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite. A merge can therefore never clear a field back to "" or
      // 0; assign the property directly to do that.
      if (other.ADDRESS1.Length != 0) {
        ADDRESS1 = other.ADDRESS1;
      }
      if (other.ADDRESS2.Length != 0) {
        ADDRESS2 = other.ADDRESS2;
      }
      if (other.ADDRESS3.Length != 0) {
        ADDRESS3 = other.ADDRESS3;
      }
      if (other.ADDRESS4.Length != 0) {
        ADDRESS4 = other.ADDRESS4;
      }
      if (other.NTPREPORTADJ != 0) {
        NTPREPORTADJ = other.NTPREPORTADJ;
      }
      if (other.NTPREPORTTIMEOUT != 0) {
        NTPREPORTTIMEOUT = other.NTPREPORTTIMEOUT;
      }
      // Combines both unknown-field sets, keeping this object's entries and adding the other's.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. A field that appears twice
      // is assigned twice, so the last occurrence wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Any tag not listed is stored whole in _unknownFields. This includes a known field
          // number arriving with another wire type, such as tag 8 (field 1 as a varint).
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            ADDRESS1 = input.ReadString();
            break;
          }
          case 18: {
            ADDRESS2 = input.ReadString();
            break;
          }
          case 26: {
            ADDRESS3 = input.ReadString();
            break;
          }
          case 34: {
            ADDRESS4 = input.ReadString();
            break;
          }
          // Tag 40 is field 5 read as a varint. ReadUInt32 fills the uint property, and 0 here is
          // the same as the field being absent.
          case 40: {
            NTPREPORTADJ = input.ReadUInt32();
            break;
          }
          case 48: {
            NTPREPORTTIMEOUT = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
