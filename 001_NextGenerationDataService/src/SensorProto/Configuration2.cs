/*
 * Implements a Protocol Buffers message whose single "version" oneof holds either a
 * Configuration2V1 or a Configuration2NBV1 message. Both choices share one object field, version_,
 * and the enum field versionCase_ records which one is set. Every operation branches on
 * versionCase_: the typed getters and setters, copying, equality, hashing, serialization, size
 * calculation and both merge paths. Fields that the message does not recognize are kept in
 * _unknownFields, which lets them be written back out unchanged.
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
  /// Holder for configuration versions,
  /// </summary>
  public sealed class Configuration2 : pb::IMessage<Configuration2> {
    /// <summary>
    /// The factory creates empty instances, which the shared Parser fills from input.
    /// </summary>
    private static readonly pb::MessageParser<Configuration2> _parser = new pb::MessageParser<Configuration2>(() => new Configuration2());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pb::MessageParser<Configuration2> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      // Index 12 selects this message's descriptor from the message types of SensorReflection's
      // file, so it must stay in line with that file's message order.
      get { return global::SensorProto.SensorReflection.Descriptor.MessageTypes[12]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public Configuration2() {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public Configuration2(Configuration2 other) : this() {
      // Only the active choice is deep-cloned; when VersionCase is None, the copy stays empty.
      switch (other.VersionCase) {
        case VersionOneofCase.Configuration2V1:
          Configuration2V1 = other.Configuration2V1.Clone();
          break;
        case VersionOneofCase.Configuration2NBV1:
          Configuration2NBV1 = other.Configuration2NBV1.Clone();
          break;
      }

      // The unknown fields are cloned as well, so the copy does not share that set with the
      // original.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public Configuration2 Clone() {
      return new Configuration2(this);
    }

    /// <summary>Field number for the "configuration2_v1" field.</summary>
    public const int Configuration2V1FieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public global::SensorProto.Configuration2V1 Configuration2V1 {
      // The getter returns null whenever the other choice is active, so the cast below is only
      // applied to an object of the matching type.
      get { return versionCase_ == VersionOneofCase.Configuration2V1 ? (global::SensorProto.Configuration2V1) version_ : null; }
      set {
        version_ = value;
        // Both setters write the same version_ slot, so setting one choice replaces the other. For
        // example, setting Configuration2V1 and then Configuration2NBV1 makes the Configuration2V1
        // getter return null. Assigning null clears the oneof to None.
        versionCase_ = value == null ? VersionOneofCase.None : VersionOneofCase.Configuration2V1;
      }
    }

    /// <summary>Field number for the "configuration2_nb_v1" field.</summary>
    public const int Configuration2NBV1FieldNumber = 2;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public global::SensorProto.Configuration2NBV1 Configuration2NBV1 {
      get { return versionCase_ == VersionOneofCase.Configuration2NBV1 ? (global::SensorProto.Configuration2NBV1) version_ : null; }
      set {
        version_ = value;
        versionCase_ = value == null ? VersionOneofCase.None : VersionOneofCase.Configuration2NBV1;
      }
    }

    /// <summary>
    /// Holds whichever message is active, and its type is only known through versionCase_.
    /// </summary>
    private object version_;
    /// <summary>Enum of possible cases for the "version" oneof.</summary>
    public enum VersionOneofCase {
      None = 0,
      Configuration2V1 = 1,
      Configuration2NBV1 = 2,
    }
    private VersionOneofCase versionCase_ = VersionOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public VersionOneofCase VersionCase {
      get { return versionCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void ClearVersion() {
      versionCase_ = VersionOneofCase.None;
      version_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as Configuration2);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(Configuration2 other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The inactive choice yields null on both sides, so these two checks compare only the active
      // payloads.
      if (!object.Equals(Configuration2V1, other.Configuration2V1)) return false;
      if (!object.Equals(Configuration2NBV1, other.Configuration2NBV1)) return false;
      if (VersionCase != other.VersionCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override int GetHashCode() {
      int hash = 1;
      // Only the active message contributes to the hash, and the case number is mixed in after it.
      if (versionCase_ == VersionOneofCase.Configuration2V1) hash ^= Configuration2V1.GetHashCode();
      if (versionCase_ == VersionOneofCase.Configuration2NBV1) hash ^= Configuration2NBV1.GetHashCode();
      hash ^= (int) versionCase_;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      if (versionCase_ == VersionOneofCase.Configuration2V1) {
        // Tag 10 is field 1 with the length-delimited wire type, since (1 << 3) | 2 = 10, and
        // WriteMessage then writes the length prefix followed by the body.
        output.WriteRawTag(10);
        output.WriteMessage(Configuration2V1);
      }
      if (versionCase_ == VersionOneofCase.Configuration2NBV1) {
        // Tag 18 is field 2 with the length-delimited wire type: (2 << 3) | 2 = 18.
        output.WriteRawTag(18);
        output.WriteMessage(Configuration2NBV1);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CalculateSize() {
      int size = 0;
      if (versionCase_ == VersionOneofCase.Configuration2V1) {
        // The added 1 is the one-byte tag, and ComputeMessageSize already includes the length
        // prefix.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Configuration2V1);
      }
      if (versionCase_ == VersionOneofCase.Configuration2NBV1) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Configuration2NBV1);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(Configuration2 other) {
      if (other == null) {
        return;
      }
      // When both messages have the same case, the incoming payload merges into the existing one.
      // When the cases differ, the getter returns null, so a fresh instance replaces the current
      // choice. When other is None, the oneof is left unchanged.
      switch (other.VersionCase) {
        case VersionOneofCase.Configuration2V1:
          if (Configuration2V1 == null) {
            Configuration2V1 = new global::SensorProto.Configuration2V1();
          }
          Configuration2V1.MergeFrom(other.Configuration2V1);
          break;
        case VersionOneofCase.Configuration2NBV1:
          if (Configuration2NBV1 == null) {
            Configuration2NBV1 = new global::SensorProto.Configuration2NBV1();
          }
          Configuration2NBV1.MergeFrom(other.Configuration2NBV1);
          break;
      }

      // The unknown fields of both messages are combined instead of overwritten.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag other than 10 or 18 is kept as an unknown field, so it is not lost.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            global::SensorProto.Configuration2V1 subBuilder = new global::SensorProto.Configuration2V1();
            // If the same field appears more than once, the earlier value is merged into the new
            // builder first, so the later occurrence extends it rather than dropping it.
            if (versionCase_ == VersionOneofCase.Configuration2V1) {
              subBuilder.MergeFrom(Configuration2V1);
            }
            input.ReadMessage(subBuilder);
            // Assigning through the setter switches versionCase_, which drops the other choice if
            // it was set.
            Configuration2V1 = subBuilder;
            break;
          }
          case 18: {
            global::SensorProto.Configuration2NBV1 subBuilder = new global::SensorProto.Configuration2NBV1();
            // Follows the same merge rule as field 1, applied to Configuration2NBV1.
            if (versionCase_ == VersionOneofCase.Configuration2NBV1) {
              subBuilder.MergeFrom(Configuration2NBV1);
            }
            input.ReadMessage(subBuilder);
            Configuration2NBV1 = subBuilder;
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
