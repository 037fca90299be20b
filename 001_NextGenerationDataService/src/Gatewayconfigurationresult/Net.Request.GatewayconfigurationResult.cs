/*
 * Defines the GatewayConfigurationResult message and its reflection holder; the message carries a
 * CRC32 value, a numeric result code and a text reason. The holder's static constructor builds the
 * file descriptor from embedded bytes, and the message's Descriptor reads the first message type
 * from it. A message is filled either by MergeFrom over a CodedInputStream, usually through
 * Parser, or from another instance. WriteTo and CalculateSize emit and measure the same bytes,
 * skipping any field that holds its default. Fields the reader does not know are kept in
 * _unknownFields, so they survive a read and write round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Gatewayconfigurationresult {

  /// <summary>Holder for reflection information generated from gatewayconfigurationresult.proto</summary>
  public static class GatewayconfigurationresultReflection {

    #region Descriptor
    /// <summary>File descriptor for gatewayconfigurationresult.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static GatewayconfigurationresultReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiBnYXRld2F5Y29uZmlndXJhdGlvbnJlc3VsdC5wcm90bxIaZ2F0ZXdheWNv",
            "bmZpZ3VyYXRpb25yZXN1bHQibQoaR2F0ZXdheUNvbmZpZ3VyYXRpb25SZXN1",
            "bHQSIwobR0FURVdBWV9DT05GSUdVUkFUSU9OX0NSQzMyGAEgASgHEhMKC1JF",
            "U1VMVF9DT0RFGAIgASgNEhUKDVJFU1VMVF9SRUFTT04YAyABKAliBnByb3Rv",
            "Mw=="));
      // The empty dependency array means this descriptor imports no other file, and the property
      // names tie the three fields to GATEWAYCONFIGURATIONCRC32, RESULTCODE and RESULTREASON.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Gatewayconfigurationresult.GatewayConfigurationResult), global::Gatewayconfigurationresult.GatewayConfigurationResult.Parser, new[]{ "GATEWAYCONFIGURATIONCRC32", "RESULTCODE", "RESULTREASON" }, null, null, null)
          }));
    }
    #endregion

  }
  public sealed class GatewayConfigurationResult : pb::IMessage<GatewayConfigurationResult> {
    /// <summary>
    /// One parser is shared by all parse calls; its factory gives each parse a fresh, empty
    /// instance to merge into.
    /// </summary>
    private static readonly pb::MessageParser<GatewayConfigurationResult> _parser = new pb::MessageParser<GatewayConfigurationResult>(() => new GatewayConfigurationResult());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in, which is why WriteTo,
    /// CalculateSize and GetHashCode test it for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GatewayConfigurationResult> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 relies on this message being the first type declared in the file descriptor.
      get { return global::Gatewayconfigurationresult.GatewayconfigurationresultReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GatewayConfigurationResult() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GatewayConfigurationResult(GatewayConfigurationResult other) : this() {
      // The two numbers are value types and the string is immutable, so plain assignment gives an
      // independent copy. The unknown field set is cloned so that the copy and the source do not
      // share it.
      gATEWAYCONFIGURATIONCRC32_ = other.gATEWAYCONFIGURATIONCRC32_;
      rESULTCODE_ = other.rESULTCODE_;
      rESULTREASON_ = other.rESULTREASON_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GatewayConfigurationResult Clone() {
      return new GatewayConfigurationResult(this);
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

    /// <summary>Field number for the "RESULT_CODE" field.</summary>
    public const int RESULTCODEFieldNumber = 2;
    private uint rESULTCODE_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint RESULTCODE {
      get { return rESULTCODE_; }
      set {
        rESULTCODE_ = value;
      }
    }

    /// <summary>Field number for the "RESULT_REASON" field.</summary>
    public const int RESULTREASONFieldNumber = 3;
    private string rESULTREASON_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string RESULTREASON {
      get { return rESULTREASON_; }
      set {
        // A null value throws ArgumentNullException, so RESULTREASON is never null and the Length
        // checks below cannot fail. An empty string stands for the unset value.
        rESULTREASON_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GatewayConfigurationResult);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GatewayConfigurationResult other) {
      // Fields are compared in declaration order, and the first mismatch returns false. The string
      // compares by ordinal value, and the unknown field sets must also match.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GATEWAYCONFIGURATIONCRC32 != other.GATEWAYCONFIGURATIONCRC32) return false;
      if (RESULTCODE != other.RESULTCODE) return false;
      if (RESULTREASON != other.RESULTREASON) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Fields at their default are left out of the XOR, so an instance holding only defaults
      // hashes to 1. Equal instances still get equal hashes, because they share the same
      // non-default fields.
      int hash = 1;
      if (GATEWAYCONFIGURATIONCRC32 != 0) hash ^= GATEWAYCONFIGURATIONCRC32.GetHashCode();
      if (RESULTCODE != 0) hash ^= RESULTCODE.GetHashCode();
      if (RESULTREASON.Length != 0) hash ^= RESULTREASON.GetHashCode();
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
      // Each raw tag is the field number shifted left by three plus the wire type. 13 is field 1
      // with wire type 5, a fixed 4-byte value; 16 is field 2 with varint type 0; 26 is field 3
      // with length-delimited type 2. Zero and empty values are not written, since a reader treats
      // a missing field as its default.
      if (GATEWAYCONFIGURATIONCRC32 != 0) {
        output.WriteRawTag(13);
        output.WriteFixed32(GATEWAYCONFIGURATIONCRC32);
      }
      if (RESULTCODE != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(RESULTCODE);
      }
      if (RESULTREASON.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(RESULTREASON);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (GATEWAYCONFIGURATIONCRC32 != 0) {
        // The fixed32 CRC costs one tag byte plus four bytes whatever its value, so a CRC of 1
        // still takes five bytes. This total must match what WriteTo emits, byte for byte.
        size += 1 + 4;
      }
      if (RESULTCODE != 0) {
        // A varint uses seven bits per byte, so a RESULTCODE of 300 takes 2 bytes, or 3 with its
        // tag.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(RESULTCODE);
      }
      if (RESULTREASON.Length != 0) {
        // ComputeStringSize counts a varint length prefix plus the UTF-8 bytes, so a reason of
        // "ok" adds 1 + 1 + 2 = 4 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RESULTREASON);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GatewayConfigurationResult other) {
      // A null source leaves this instance unchanged.
      if (other == null) {
        return;
      }
      // Only non-default source values overwrite, so a merge can never reset a field here back to
      // zero or to an empty string.
      if (other.GATEWAYCONFIGURATIONCRC32 != 0) {
        GATEWAYCONFIGURATIONCRC32 = other.GATEWAYCONFIGURATIONCRC32;
      }
      if (other.RESULTCODE != 0) {
        RESULTCODE = other.RESULTCODE;
      }
      if (other.RESULTREASON.Length != 0) {
        RESULTREASON = other.RESULTREASON;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. A field that appears twice is
      // simply overwritten, so its last occurrence wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag this message does not define is stored in _unknownFields instead of being
            // dropped. This includes a known field number sent with a different wire type, because
            // that produces a different tag value.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 13: {
            GATEWAYCONFIGURATIONCRC32 = input.ReadFixed32();
            break;
          }
          case 16: {
            RESULTCODE = input.ReadUInt32();
            break;
          }
          case 26: {
            RESULTREASON = input.ReadString();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
