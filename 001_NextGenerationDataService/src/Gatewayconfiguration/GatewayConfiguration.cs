/*
 * Defines a protobuf message that holds a CRC32 value and two nested messages, one for NTP
 * settings and one for measurement settings, and the static holder that builds the message's type
 * descriptor. The descriptor is built once, from a serialized schema plus the descriptors of the
 * two imported schemas, and GatewayConfiguration.Descriptor reads entry 0 from it. Instances are
 * read through Parser or MergeFrom(CodedInputStream), sized by CalculateSize, written by WriteTo
 * and deep-copied by Clone. WriteTo, CalculateSize, GetHashCode and MergeFrom(other) all treat
 * zero and null as absent. Fields with unknown tags are kept on read and written back out.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Gatewayconfiguration {

  /// <summary>Holder for reflection information generated from gatewayconfiguration.proto</summary>
  public static class GatewayconfigurationReflection {

    #region Descriptor
    /// <summary>File descriptor for gatewayconfiguration.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only by the static constructor below. The runtime runs that constructor before the
    /// first access to Descriptor, so callers never see this field unset.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static GatewayconfigurationReflection() {
      // The schema arrives as base64 text split over several literals and joined by string.Concat.
      // Its bytes are a serialized file descriptor, and the field names, numbers and types it
      // declares must agree with the tags used in WriteTo and MergeFrom below.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChpnYXRld2F5Y29uZmlndXJhdGlvbi5wcm90bxIUZ2F0ZXdheWNvbmZpZ3Vy",
            "YXRpb24aFm50cGNvbmZpZ3VyYXRpb24ucHJvdG8aHm1lYXN1cmVtZW50Y29u",
            "ZmlndXJhdGlvbi5wcm90byLPAQoUR2F0ZXdheUNvbmZpZ3VyYXRpb24SIwob",
            "R0FURVdBWV9DT05GSUdVUkFUSU9OX0NSQzMyGAEgASgHEjwKEE50cENvbmZp",
            "Z3VyYXRpb24YAiABKAsyIi5udHBjb25maWd1cmF0aW9uLk50cENvbmZpZ3Vy",
            "YXRpb24SVAoYTWVhc3VyZW1lbnRDb25maWd1cmF0aW9uGAMgASgLMjIubWVh",
            "c3VyZW1lbnRjb25maWd1cmF0aW9uLk1lYXN1cmVtZW50Q29uZmlndXJhdGlv",
            "bmIGcHJvdG8z"));
      // The dependency array supplies the descriptors of the two imported schemas so that the
      // nested message types of fields 2 and 3 can be resolved. The property-name list maps each
      // schema field, in declaration order, to the C# property that reflection uses to get and set
      // it.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Ntpconfiguration.NtpconfigurationReflection.Descriptor, global::Measurementconfiguration.MeasurementconfigurationReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Gatewayconfiguration.GatewayConfiguration), global::Gatewayconfiguration.GatewayConfiguration.Parser, new[]{ "GATEWAYCONFIGURATIONCRC32", "NtpConfiguration", "MeasurementConfiguration" }, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  public sealed class GatewayConfiguration : pb::IMessage<GatewayConfiguration> {
    /// <summary>
    /// One parser is shared by all callers. Its factory creates a fresh empty instance for each
    /// parse, which is then filled through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<GatewayConfiguration> _parser = new pb::MessageParser<GatewayConfiguration>(() => new GatewayConfiguration());
    /// <summary>
    /// Holds fields read from input whose tags this type does not recognise. It stays null until
    /// such a field appears, and it is carried through the copy constructor, Equals, GetHashCode,
    /// WriteTo and CalculateSize, so those fields survive a read-then-write round trip.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GatewayConfiguration> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 because this is the only message type registered with the descriptor built above.
      get { return GatewayconfigurationReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GatewayConfiguration() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GatewayConfiguration(GatewayConfiguration other) : this() {
      // The uint is copied by value. The nested messages are deep-copied with Clone, so changing
      // the copy never changes the source.
      gATEWAYCONFIGURATIONCRC32_ = other.gATEWAYCONFIGURATIONCRC32_;
      ntpConfiguration_ = other.ntpConfiguration_ != null ? other.ntpConfiguration_.Clone() : null;
      measurementConfiguration_ = other.measurementConfiguration_ != null ? other.measurementConfiguration_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GatewayConfiguration Clone() {
      return new GatewayConfiguration(this);
    }

    /// <summary>Field number for the "GATEWAY_CONFIGURATION_CRC32" field.</summary>
    public const int GATEWAYCONFIGURATIONCRC32FieldNumber = 1;
    private uint gATEWAYCONFIGURATIONCRC32_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint GATEWAYCONFIGURATIONCRC32 {
      get { return gATEWAYCONFIGURATIONCRC32_; }
      set {
        gATEWAYCONFIGURATIONCRC32_ = value;
      }
    }

    /// <summary>Field number for the "NtpConfiguration" field.</summary>
    public const int NtpConfigurationFieldNumber = 2;
    /// <summary>
    /// A null value means the field is absent. WriteTo, CalculateSize and GetHashCode skip it in
    /// that case, and the setter accepts null to clear the field.
    /// </summary>
    private global::Ntpconfiguration.NtpConfiguration ntpConfiguration_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Ntpconfiguration.NtpConfiguration NtpConfiguration {
      get { return ntpConfiguration_; }
      set {
        ntpConfiguration_ = value;
      }
    }

    /// <summary>Field number for the "MeasurementConfiguration" field.</summary>
    public const int MeasurementConfigurationFieldNumber = 3;
    private global::Measurementconfiguration.MeasurementConfiguration measurementConfiguration_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Measurementconfiguration.MeasurementConfiguration MeasurementConfiguration {
      get { return measurementConfiguration_; }
      set {
        measurementConfiguration_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GatewayConfiguration);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GatewayConfiguration other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The CRC is compared first, then each nested message by its own Equals (object.Equals
      // counts two nulls as equal), then the unknown fields. A CRC explicitly set to 0 and one
      // never set compare equal, because both hold 0.
      if (GATEWAYCONFIGURATIONCRC32 != other.GATEWAYCONFIGURATIONCRC32) return false;
      if (!object.Equals(NtpConfiguration, other.NtpConfiguration)) return false;
      if (!object.Equals(MeasurementConfiguration, other.MeasurementConfiguration)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // XORs the hashes of the non-default fields into a start value of 1. An all-default message
      // with no unknown fields therefore hashes to 1, and equal messages hash alike.
      int hash = 1;
      if (GATEWAYCONFIGURATIONCRC32 != 0) hash ^= GATEWAYCONFIGURATIONCRC32.GetHashCode();
      if (ntpConfiguration_ != null) hash ^= NtpConfiguration.GetHashCode();
      if (measurementConfiguration_ != null) hash ^= MeasurementConfiguration.GetHashCode();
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
      if (GATEWAYCONFIGURATIONCRC32 != 0) {
        // Tag 13 is field number 1 shifted left three bits, combined with wire type 5 (fixed
        // 32-bit): (1 << 3) | 5 = 13. The value always takes four bytes.
        output.WriteRawTag(13);
        output.WriteFixed32(GATEWAYCONFIGURATIONCRC32);
      }
      if (ntpConfiguration_ != null) {
        // Tag 18 = (2 << 3) | 2, where wire type 2 marks a length-delimited payload. WriteMessage
        // writes the nested message's size first and then its bytes. Tag 26 below is (3 << 3) | 2.
        output.WriteRawTag(18);
        output.WriteMessage(NtpConfiguration);
      }
      if (measurementConfiguration_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(MeasurementConfiguration);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (GATEWAYCONFIGURATIONCRC32 != 0) {
        // One tag byte plus four fixed bytes. For example, a message with only the CRC set and no
        // unknown fields sizes to 5.
        size += 1 + 4;
      }
      if (ntpConfiguration_ != null) {
        // ComputeMessageSize includes the length prefix. An empty but non-null nested message is
        // still written and costs 1 + 1 = 2 bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(NtpConfiguration);
      }
      if (measurementConfiguration_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MeasurementConfiguration);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GatewayConfiguration other) {
      if (other == null) {
        return;
      }
      // A CRC of 0 in other counts as unset, so it never overwrites a value already held here.
      if (other.GATEWAYCONFIGURATIONCRC32 != 0) {
        GATEWAYCONFIGURATIONCRC32 = other.GATEWAYCONFIGURATIONCRC32;
      }
      if (other.ntpConfiguration_ != null) {
        // A missing local nested message is created empty first, so that other's fields merge into
        // it instead of this object sharing other's instance.
        if (ntpConfiguration_ == null) {
          ntpConfiguration_ = new global::Ntpconfiguration.NtpConfiguration();
        }
        NtpConfiguration.MergeFrom(other.NtpConfiguration);
      }
      if (other.measurementConfiguration_ != null) {
        if (measurementConfiguration_ == null) {
          measurementConfiguration_ = new global::Measurementconfiguration.MeasurementConfiguration();
        }
        MeasurementConfiguration.MergeFrom(other.MeasurementConfiguration);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, or at the end of the current length-limited
      // nested message, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unrecognised tags are stored rather than dropped, so that WriteTo can emit them
            // again unchanged.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 13: {
            // If tag 13 appears more than once, each read overwrites the previous one, so the last
            // value in the stream wins.
            GATEWAYCONFIGURATIONCRC32 = input.ReadFixed32();
            break;
          }
          case 18: {
            // A repeated tag 18 merges into the nested message already held rather than replacing
            // it, following protobuf's rule for message fields.
            if (ntpConfiguration_ == null) {
              ntpConfiguration_ = new global::Ntpconfiguration.NtpConfiguration();
            }
            input.ReadMessage(ntpConfiguration_);
            break;
          }
          case 26: {
            if (measurementConfiguration_ == null) {
              measurementConfiguration_ = new global::Measurementconfiguration.MeasurementConfiguration();
            }
            input.ReadMessage(measurementConfiguration_);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
