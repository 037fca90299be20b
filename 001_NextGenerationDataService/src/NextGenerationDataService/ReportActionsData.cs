/*
 * Holds a report of sensor and gateway commissioning actions as protocol buffer messages and
 * converts it to and from the protobuf binary wire format. The outer ReportActionsData is only two
 * repeated lists, one of SensorAction and one of GatewayAction. Each nested message keeps its
 * values in private backing fields exposed through properties. Encoding runs CalculateSize and
 * WriteTo, which skip any field still at its default (empty string, zero or null). Decoding runs
 * MergeFrom(CodedInputStream), which dispatches on each wire tag and stores unrecognised tags in
 * _unknownFields so that WriteTo can emit them again.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace NextGenerationDataService {

#region Messages
/// <summary>
/// Represents all the actions to commission a node and a gateway
/// from the time of discovery to the push of the network configuration
/// Note that this message will be sent as a byte[] and in order to read the fields you must use
/// google's protoc.exe to create the c#/java classes
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public sealed class ReportActionsData : pb::IMessage<ReportActionsData> {
  /// <summary>
  /// One shared parser whose factory makes an empty ReportActionsData for each parse, so callers
  /// can decode through Parser.ParseFrom without building an instance first.
  /// </summary>
  private static readonly pb::MessageParser<ReportActionsData> _parser = new pb::MessageParser<ReportActionsData>(() => new ReportActionsData());
  /// <summary>
  /// Holds fields read from input whose tags this class does not handle. It stays null until the
  /// first such field arrives, which is why each use either checks for null or goes through the
  /// static UnknownFieldSet helpers.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<ReportActionsData> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // Takes entry 0 of the message types listed by ReportReflection's file descriptor; the
    // SensorAction and GatewayAction descriptors are then read from this one by index.
    get { return global::NextGenerationDataService.ReportReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    // Routes the IMessage interface to the static descriptor, so reflection-based code such as the
    // JSON formatter sees the same metadata as direct callers.
    get { return Descriptor; }
  }

  /// <summary>
  /// Both lists come from their field initialisers and are never replaced, so AllSensorActions and
  /// AllGatewayActions are never null, even on an empty message.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public ReportActionsData() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public ReportActionsData(ReportActionsData other) : this() {
    // The lists are cloned, so adding to or removing from one instance's list leaves the other's
    // unchanged.
    allSensorActions_ = other.allSensorActions_.Clone();
    allGatewayActions_ = other.allGatewayActions_.Clone();
    // Unknown fields are copied as well, so a cloned report writes the same bytes as its source.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public ReportActionsData Clone() {
    return new ReportActionsData(this);
  }

  /// <summary>Field number for the "allSensorActions" field.</summary>
  public const int AllSensorActionsFieldNumber = 1;
  /// <summary>
  /// Tag 10 is field 1 with wire type 2 (1 &lt;&lt; 3 | 2 = 10). Each SensorAction is written as
  /// its own length-delimited record, once per list element.
  /// </summary>
  private static readonly pb::FieldCodec<global::NextGenerationDataService.ReportActionsData.Types.SensorAction> _repeated_allSensorActions_codec
      = pb::FieldCodec.ForMessage(10, global::NextGenerationDataService.ReportActionsData.Types.SensorAction.Parser);
  /// <summary>
  /// Readonly, so callers change the contents through AllSensorActions but cannot swap the list
  /// itself; an empty list writes nothing.
  /// </summary>
  private readonly pbc::RepeatedField<global::NextGenerationDataService.ReportActionsData.Types.SensorAction> allSensorActions_ = new pbc::RepeatedField<global::NextGenerationDataService.ReportActionsData.Types.SensorAction>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public pbc::RepeatedField<global::NextGenerationDataService.ReportActionsData.Types.SensorAction> AllSensorActions {
    // Getter only; to replace the contents, clear the list and add to it.
    get { return allSensorActions_; }
  }

  /// <summary>Field number for the "allGatewayActions" field.</summary>
  public const int AllGatewayActionsFieldNumber = 2;
  /// <summary>
  /// Tag 18 is field 2 with wire type 2 (2 &lt;&lt; 3 | 2 = 18), so gateway records use the same
  /// length-delimited layout as sensor records.
  /// </summary>
  private static readonly pb::FieldCodec<global::NextGenerationDataService.ReportActionsData.Types.GatewayAction> _repeated_allGatewayActions_codec
      = pb::FieldCodec.ForMessage(18, global::NextGenerationDataService.ReportActionsData.Types.GatewayAction.Parser);
  private readonly pbc::RepeatedField<global::NextGenerationDataService.ReportActionsData.Types.GatewayAction> allGatewayActions_ = new pbc::RepeatedField<global::NextGenerationDataService.ReportActionsData.Types.GatewayAction>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public pbc::RepeatedField<global::NextGenerationDataService.ReportActionsData.Types.GatewayAction> AllGatewayActions {
    get { return allGatewayActions_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    // The as cast yields null for any other type, and the typed overload returns false for null.
    return Equals(other as ReportActionsData);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(ReportActionsData other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // RepeatedField equality compares the counts and then the elements in order, so the same
    // actions in a different order make two reports unequal.
    if(!allSensorActions_.Equals(other.allSensorActions_)) return false;
    if(!allGatewayActions_.Equals(other.allGatewayActions_)) return false;
    // object.Equals treats two null sets as equal, so two reports that carry no unknown fields can
    // still compare equal here.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    // Starts at 1 and XORs in each part's hash. Every part that Equals compares is fed in, so
    // equal reports produce equal hashes.
    int hash = 1;
    hash ^= allSensorActions_.GetHashCode();
    hash ^= allGatewayActions_.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    // Renders the message as JSON text through the library's diagnostic formatter, for logging and
    // debugging.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    // Sensor records go out before gateway records, each in list order. A reader accepts the
    // records in any order, because MergeFrom dispatches on tags.
    allSensorActions_.WriteTo(output, _repeated_allSensorActions_codec);
    allGatewayActions_.WriteTo(output, _repeated_allGatewayActions_codec);
    if (_unknownFields != null) {
      // Unknown fields are written last, so data from fields this class does not know survives a
      // read-then-write round trip.
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    // Must total exactly the bytes WriteTo emits. The result sizes the output buffer and becomes
    // the length prefix when this message is nested in another.
    size += allSensorActions_.CalculateSize(_repeated_allSensorActions_codec);
    size += allGatewayActions_.CalculateSize(_repeated_allGatewayActions_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(ReportActionsData other) {
    if (other == null) {
      return;
    }
    // Appends the other report's actions after the existing ones instead of matching them up, so
    // merging the same report twice duplicates every entry.
    allSensorActions_.Add(other.allSensorActions_);
    allGatewayActions_.Add(other.allGatewayActions_);
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, or at the end of the enclosing length limit when
    // this message is nested, and that ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Tags other than 10 and 18 are kept rather than dropped, so the message can be written
          // out again without losing them.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          // Each tag-10 record appends one SensorAction, so records accumulate in the order they
          // arrive.
          allSensorActions_.AddEntriesFrom(input, _repeated_allSensorActions_codec);
          break;
        }
        case 18: {
          allGatewayActions_.AddEntriesFrom(input, _repeated_allGatewayActions_codec);
          break;
        }
      }
    }
  }

  #region Nested types
  /// <summary>Container for nested types declared in the report_actions_data message type.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static class Types {
    /// <summary>
    /// MeshNode has wire value 0 and is the default, so a MeshNode type is never written; it reads
    /// back as MeshNode because the field starts at 0.
    /// </summary>
    public enum NodeType {
      [pbr::OriginalName("MeshNode")] MeshNode = 0,
      [pbr::OriginalName("LeafNode")] LeafNode = 1,
      [pbr::OriginalName("RelayNode")] RelayNode = 2,
    }

    /// <summary>
    /// Commissioned is 0 and therefore the default, so a newly made action reports Commissioned
    /// until Result is set.
    /// </summary>
    public enum CommissioningResult {
      [pbr::OriginalName("Commissioned")] Commissioned = 0,
      [pbr::OriginalName("Decommissioned")] Decommissioned = 1,
      [pbr::OriginalName("Fault")] Fault = 2,
      [pbr::OriginalName("Updated")] Updated = 3,
    }

    /// <summary>
    /// No is 0 and is the default, so only Yes ever appears on the wire for this enum's named
    /// values.
    /// </summary>
    public enum BatteryAvailable {
      [pbr::OriginalName("No")] No = 0,
      [pbr::OriginalName("Yes")] Yes = 1,
    }

    /// <summary>
    /// Time Format: "2018-11-15T15:09:13.494Z"
    /// Time Zone: UTC
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class SensorAction : pb::IMessage<SensorAction> {
      /// <summary>
      /// Parser for single sensor records; the outer report's list codec uses it to decode each
      /// tag-10 record.
      /// </summary>
      private static readonly pb::MessageParser<SensorAction> _parser = new pb::MessageParser<SensorAction>(() => new SensorAction());
      /// <summary>
      /// Same role as the report's unknown-field set: null until an unhandled tag is read, then
      /// written back after the known fields.
      /// </summary>
      private pb::UnknownFieldSet _unknownFields;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public static pb::MessageParser<SensorAction> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public static pbr::MessageDescriptor Descriptor {
        // The first nested type of the report descriptor; GatewayAction takes index 1.
        get { return global::NextGenerationDataService.ReportActionsData.Descriptor.NestedTypes[0]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public SensorAction() {
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public SensorAction(SensorAction other) : this() {
        // Strings and enums are assigned directly, because strings are immutable. Only Time, which
        // is a message, is cloned, so the copy does not share a mutable Timestamp.
        hWID_ = other.hWID_;
        name_ = other.name_;
        type_ = other.type_;
        // A null Time stays null instead of becoming an empty Timestamp, which keeps an unset time
        // distinct from the epoch.
        time_ = other.time_ != null ? other.time_.Clone() : null;
        result_ = other.result_;
        functionalLocationID_ = other.functionalLocationID_;
        functionalLocationName_ = other.functionalLocationName_;
        assetID_ = other.assetID_;
        assetName_ = other.assetName_;
        gatewayID_ = other.gatewayID_;
        gatewayName_ = other.gatewayName_;
        batteryLevelPercent_ = other.batteryLevelPercent_;
        hasBatteryLevel_ = other.hasBatteryLevel_;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public SensorAction Clone() {
        return new SensorAction(this);
      }

      /// <summary>Field number for the "HWID" field.</summary>
      public const int HWIDFieldNumber = 1;
      /// <summary>
      /// Starts as the empty string, not null, so the Length checks in WriteTo, CalculateSize,
      /// GetHashCode and MergeFrom never meet a null string.
      /// </summary>
      private string hWID_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public string HWID {
        get { return hWID_; }
        set {
          // CheckNotNull throws on null, which keeps every string field non-null. To clear a
          // field, assign an empty string instead.
          hWID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "Name" field.</summary>
      public const int NameFieldNumber = 2;
      private string name_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public string Name {
        get { return name_; }
        set {
          name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "Type" field.</summary>
      public const int TypeFieldNumber = 3;
      /// <summary>
      /// The setter accepts any int cast to NodeType, and parsing keeps unlisted numbers as they
      /// are. Code that switches on Type should therefore allow for values outside the three named
      /// members.
      /// </summary>
      private global::NextGenerationDataService.ReportActionsData.Types.NodeType type_ = 0;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public global::NextGenerationDataService.ReportActionsData.Types.NodeType Type {
        get { return type_; }
        set {
          type_ = value;
        }
      }

      /// <summary>Field number for the "Time" field.</summary>
      public const int TimeFieldNumber = 4;
      /// <summary>
      /// Null means no time. The field is written only after a Timestamp is assigned, and the check
      /// is on null, not on value, so even an all-default Timestamp is then written.
      /// </summary>
      private global::Google.Protobuf.WellKnownTypes.Timestamp time_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public global::Google.Protobuf.WellKnownTypes.Timestamp Time {
        get { return time_; }
        set {
          time_ = value;
        }
      }

      /// <summary>Field number for the "Result" field.</summary>
      public const int ResultFieldNumber = 5;
      private global::NextGenerationDataService.ReportActionsData.Types.CommissioningResult result_ = 0;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public global::NextGenerationDataService.ReportActionsData.Types.CommissioningResult Result {
        get { return result_; }
        set {
          result_ = value;
        }
      }

      /// <summary>Field number for the "FunctionalLocationID" field.</summary>
      public const int FunctionalLocationIDFieldNumber = 6;
      /// <summary>
      /// A plain int with no range check. Zero is the default and is never written, so a reader
      /// sees 0 both for ID 0 and for an ID that was never set.
      /// </summary>
      private int functionalLocationID_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public int FunctionalLocationID {
        get { return functionalLocationID_; }
        set {
          functionalLocationID_ = value;
        }
      }

      /// <summary>Field number for the "FunctionalLocationName" field.</summary>
      public const int FunctionalLocationNameFieldNumber = 7;
      private string functionalLocationName_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public string FunctionalLocationName {
        get { return functionalLocationName_; }
        set {
          functionalLocationName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "AssetID" field.</summary>
      public const int AssetIDFieldNumber = 8;
      /// <summary>
      /// Same rules as FunctionalLocationID: any int is accepted, and 0 is indistinguishable from
      /// unset.
      /// </summary>
      private int assetID_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public int AssetID {
        get { return assetID_; }
        set {
          assetID_ = value;
        }
      }

      /// <summary>Field number for the "AssetName" field.</summary>
      public const int AssetNameFieldNumber = 9;
      private string assetName_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public string AssetName {
        get { return assetName_; }
        set {
          assetName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "GatewayID" field.</summary>
      public const int GatewayIDFieldNumber = 10;
      /// <summary>
      /// Same zero-means-unset behaviour as the other ID fields.
      /// </summary>
      private int gatewayID_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public int GatewayID {
        get { return gatewayID_; }
        set {
          gatewayID_ = value;
        }
      }

      /// <summary>Field number for the "GatewayName" field.</summary>
      public const int GatewayNameFieldNumber = 11;
      private string gatewayName_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public string GatewayName {
        get { return gatewayName_; }
        set {
          gatewayName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "BatteryLevelPercent" field.</summary>
      public const int BatteryLevelPercentFieldNumber = 12;
      /// <summary>
      /// Any int is accepted, including values outside 0 to 100. Zero is not written, so this field
      /// alone cannot tell a reading of 0 from no reading; HasBatteryLevel is a separate field 13.
      /// </summary>
      private int batteryLevelPercent_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public int BatteryLevelPercent {
        get { return batteryLevelPercent_; }
        set {
          batteryLevelPercent_ = value;
        }
      }

      /// <summary>Field number for the "HasBatteryLevel" field.</summary>
      public const int HasBatteryLevelFieldNumber = 13;
      /// <summary>
      /// Defaults to No and is written only when it holds any other value.
      /// </summary>
      private global::NextGenerationDataService.ReportActionsData.Types.BatteryAvailable hasBatteryLevel_ = 0;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public global::NextGenerationDataService.ReportActionsData.Types.BatteryAvailable HasBatteryLevel {
        get { return hasBatteryLevel_; }
        set {
          hasBatteryLevel_ = value;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public override bool Equals(object other) {
        return Equals(other as SensorAction);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public bool Equals(SensorAction other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        // In C#, != on strings compares their text ordinally, so two separate instances with the
        // same text count as equal.
        if (HWID != other.HWID) return false;
        if (Name != other.Name) return false;
        if (Type != other.Type) return false;
        // object.Equals treats two null times as equal and a single null as unequal before it
        // calls Timestamp equality.
        if (!object.Equals(Time, other.Time)) return false;
        if (Result != other.Result) return false;
        if (FunctionalLocationID != other.FunctionalLocationID) return false;
        if (FunctionalLocationName != other.FunctionalLocationName) return false;
        if (AssetID != other.AssetID) return false;
        if (AssetName != other.AssetName) return false;
        if (GatewayID != other.GatewayID) return false;
        if (GatewayName != other.GatewayName) return false;
        if (BatteryLevelPercent != other.BatteryLevelPercent) return false;
        if (HasBatteryLevel != other.HasBatteryLevel) return false;
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public override int GetHashCode() {
        int hash = 1;
        // Fields at their defaults are left out of the hash. Equals still compares them, and equal
        // messages hash alike either way.
        if (HWID.Length != 0) hash ^= HWID.GetHashCode();
        if (Name.Length != 0) hash ^= Name.GetHashCode();
        if (Type != 0) hash ^= Type.GetHashCode();
        if (time_ != null) hash ^= Time.GetHashCode();
        if (Result != 0) hash ^= Result.GetHashCode();
        if (FunctionalLocationID != 0) hash ^= FunctionalLocationID.GetHashCode();
        if (FunctionalLocationName.Length != 0) hash ^= FunctionalLocationName.GetHashCode();
        if (AssetID != 0) hash ^= AssetID.GetHashCode();
        if (AssetName.Length != 0) hash ^= AssetName.GetHashCode();
        if (GatewayID != 0) hash ^= GatewayID.GetHashCode();
        if (GatewayName.Length != 0) hash ^= GatewayName.GetHashCode();
        if (BatteryLevelPercent != 0) hash ^= BatteryLevelPercent.GetHashCode();
        if (HasBatteryLevel != 0) hash ^= HasBatteryLevel.GetHashCode();
        if (_unknownFields != null) {
          hash ^= _unknownFields.GetHashCode();
        }
        return hash;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public override string ToString() {
        return pb::JsonFormatter.ToDiagnosticString(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public void WriteTo(pb::CodedOutputStream output) {
        // Each field is written as a one-byte tag followed by its value, in field-number order,
        // and only when it differs from the default. For example, an HWID of "A1" becomes tag 10,
        // length 2, then the two bytes.
        if (HWID.Length != 0) {
          output.WriteRawTag(10);
          output.WriteString(HWID);
        }
        if (Name.Length != 0) {
          output.WriteRawTag(18);
          output.WriteString(Name);
        }
        if (Type != 0) {
          // Tag 24 is field 3 with the varint wire type (3 << 3 | 0); an enum is written as its
          // int value.
          output.WriteRawTag(24);
          output.WriteEnum((int) Type);
        }
        if (time_ != null) {
          // Tag 34 is field 4 and is length-delimited, so the Timestamp is preceded by its own
          // size.
          output.WriteRawTag(34);
          output.WriteMessage(Time);
        }
        if (Result != 0) {
          output.WriteRawTag(40);
          output.WriteEnum((int) Result);
        }
        if (FunctionalLocationID != 0) {
          // Tag 48 is field 6 as a varint. A negative ID takes 10 bytes, because int32 values are
          // sign-extended to 64 bits on the wire.
          output.WriteRawTag(48);
          output.WriteInt32(FunctionalLocationID);
        }
        if (FunctionalLocationName.Length != 0) {
          // Tag 58 is field 7, length-delimited (7 << 3 | 2).
          output.WriteRawTag(58);
          output.WriteString(FunctionalLocationName);
        }
        if (AssetID != 0) {
          output.WriteRawTag(64);
          output.WriteInt32(AssetID);
        }
        if (AssetName.Length != 0) {
          output.WriteRawTag(74);
          output.WriteString(AssetName);
        }
        if (GatewayID != 0) {
          // Tag 80 is field 10 as a varint (10 << 3 = 80).
          output.WriteRawTag(80);
          output.WriteInt32(GatewayID);
        }
        if (GatewayName.Length != 0) {
          output.WriteRawTag(90);
          output.WriteString(GatewayName);
        }
        if (BatteryLevelPercent != 0) {
          // Tag 96 is field 12 as a varint (12 << 3 = 96).
          output.WriteRawTag(96);
          output.WriteInt32(BatteryLevelPercent);
        }
        if (HasBatteryLevel != 0) {
          // Tag 104 is field 13, the highest in this message. Every tag here still fits in one
          // byte because each is below 128.
          output.WriteRawTag(104);
          output.WriteEnum((int) HasBatteryLevel);
        }
        if (_unknownFields != null) {
          _unknownFields.WriteTo(output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public int CalculateSize() {
        int size = 0;
        if (HWID.Length != 0) {
          // The leading 1 is the one-byte tag, and ComputeStringSize adds the length prefix plus
          // the UTF-8 byte count. For example, "A1" costs 1 + 1 + 2 = 4 bytes.
          size += 1 + pb::CodedOutputStream.ComputeStringSize(HWID);
        }
        if (Name.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
        }
        if (Type != 0) {
          size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Type);
        }
        if (time_ != null) {
          // ComputeMessageSize already includes the length prefix of the nested Timestamp.
          size += 1 + pb::CodedOutputStream.ComputeMessageSize(Time);
        }
        if (Result != 0) {
          size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Result);
        }
        if (FunctionalLocationID != 0) {
          // ComputeInt32Size gives 1 byte for 1 to 127, 2 bytes for 128 to 16383 and 10 bytes for
          // any negative value, which matches what WriteInt32 emits.
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(FunctionalLocationID);
        }
        if (FunctionalLocationName.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(FunctionalLocationName);
        }
        if (AssetID != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(AssetID);
        }
        if (AssetName.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(AssetName);
        }
        if (GatewayID != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(GatewayID);
        }
        if (GatewayName.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(GatewayName);
        }
        if (BatteryLevelPercent != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(BatteryLevelPercent);
        }
        if (HasBatteryLevel != 0) {
          size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) HasBatteryLevel);
        }
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public void MergeFrom(SensorAction other) {
        if (other == null) {
          return;
        }
        // Only non-default values overwrite, so a merge can never reset a field to empty or zero.
        // To clear a field, assign to it directly.
        if (other.HWID.Length != 0) {
          HWID = other.HWID;
        }
        if (other.Name.Length != 0) {
          Name = other.Name;
        }
        if (other.Type != 0) {
          Type = other.Type;
        }
        // Time is merged field by field into this action's own Timestamp, which is created first
        // if needed, rather than taken by reference. The two actions therefore never share an
        // instance.
        if (other.time_ != null) {
          if (time_ == null) {
            time_ = new global::Google.Protobuf.WellKnownTypes.Timestamp();
          }
          Time.MergeFrom(other.Time);
        }
        if (other.Result != 0) {
          Result = other.Result;
        }
        if (other.FunctionalLocationID != 0) {
          FunctionalLocationID = other.FunctionalLocationID;
        }
        if (other.FunctionalLocationName.Length != 0) {
          FunctionalLocationName = other.FunctionalLocationName;
        }
        if (other.AssetID != 0) {
          AssetID = other.AssetID;
        }
        if (other.AssetName.Length != 0) {
          AssetName = other.AssetName;
        }
        if (other.GatewayID != 0) {
          GatewayID = other.GatewayID;
        }
        if (other.GatewayName.Length != 0) {
          GatewayName = other.GatewayName;
        }
        if (other.BatteryLevelPercent != 0) {
          BatteryLevelPercent = other.BatteryLevelPercent;
        }
        if (other.HasBatteryLevel != 0) {
          HasBatteryLevel = other.HasBatteryLevel;
        }
        // Unknown fields from the other action are added to this one's set, so none are lost in a
        // merge.
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public void MergeFrom(pb::CodedInputStream input) {
        uint tag;
        // Each case matches a whole tag, meaning field number and wire type together. A known
        // field number that arrives with a different wire type falls to default and lands in the
        // unknown set.
        while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
            default:
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
              break;
            case 10: {
              // If a scalar field appears more than once in the input, each occurrence overwrites
              // the previous one, so the last one wins.
              HWID = input.ReadString();
              break;
            }
            case 18: {
              Name = input.ReadString();
              break;
            }
            case 24: {
              // Cast with no range check and stored straight into the backing field, so numbers
              // that NodeType does not name are kept.
              type_ = (global::NextGenerationDataService.ReportActionsData.Types.NodeType) input.ReadEnum();
              break;
            }
            case 34: {
              // A second tag-34 record merges into the Timestamp already read instead of replacing
              // it.
              if (time_ == null) {
                time_ = new global::Google.Protobuf.WellKnownTypes.Timestamp();
              }
              input.ReadMessage(time_);
              break;
            }
            case 40: {
              result_ = (global::NextGenerationDataService.ReportActionsData.Types.CommissioningResult) input.ReadEnum();
              break;
            }
            case 48: {
              FunctionalLocationID = input.ReadInt32();
              break;
            }
            case 58: {
              FunctionalLocationName = input.ReadString();
              break;
            }
            case 64: {
              AssetID = input.ReadInt32();
              break;
            }
            case 74: {
              AssetName = input.ReadString();
              break;
            }
            case 80: {
              GatewayID = input.ReadInt32();
              break;
            }
            case 90: {
              GatewayName = input.ReadString();
              break;
            }
            case 96: {
              BatteryLevelPercent = input.ReadInt32();
              break;
            }
            case 104: {
              // The same open-enum handling as Type and Result: any number read is stored
              // unchanged.
              hasBatteryLevel_ = (global::NextGenerationDataService.ReportActionsData.Types.BatteryAvailable) input.ReadEnum();
              break;
            }
          }
        }
      }

    }

    /// <summary>
    /// Time Format: "2018-11-15T15:09:13.494Z"
    /// Time Zone: UTC
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class GatewayAction : pb::IMessage<GatewayAction> {
      /// <summary>
      /// Parser for gateway records, used by the outer report's list codec for each tag-18 record.
      /// </summary>
      private static readonly pb::MessageParser<GatewayAction> _parser = new pb::MessageParser<GatewayAction>(() => new GatewayAction());
      /// <summary>
      /// Null until an unhandled tag is read; its contents are written back after NetworkConfig.
      /// </summary>
      private pb::UnknownFieldSet _unknownFields;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public static pb::MessageParser<GatewayAction> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public static pbr::MessageDescriptor Descriptor {
        // Index 1 among the report's nested types, after SensorAction at index 0.
        get { return global::NextGenerationDataService.ReportActionsData.Descriptor.NestedTypes[1]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public GatewayAction() {
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public GatewayAction(GatewayAction other) : this() {
        hWID_ = other.hWID_;
        name_ = other.name_;
        time_ = other.time_ != null ? other.time_.Clone() : null;
        result_ = other.result_;
        // The name list and the network configuration are cloned, so the copy can be changed
        // without touching the source.
        functionalLocationNames_ = other.functionalLocationNames_.Clone();
        networkConfig_ = other.networkConfig_ != null ? other.networkConfig_.Clone() : null;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public GatewayAction Clone() {
        return new GatewayAction(this);
      }

      /// <summary>Field number for the "HWID" field.</summary>
      public const int HWIDFieldNumber = 1;
      private string hWID_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public string HWID {
        get { return hWID_; }
        set {
          hWID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "Name" field.</summary>
      public const int NameFieldNumber = 2;
      private string name_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public string Name {
        get { return name_; }
        set {
          name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "Time" field.</summary>
      public const int TimeFieldNumber = 3;
      private global::Google.Protobuf.WellKnownTypes.Timestamp time_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public global::Google.Protobuf.WellKnownTypes.Timestamp Time {
        get { return time_; }
        set {
          time_ = value;
        }
      }

      /// <summary>Field number for the "Result" field.</summary>
      public const int ResultFieldNumber = 4;
      private global::NextGenerationDataService.ReportActionsData.Types.CommissioningResult result_ = 0;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public global::NextGenerationDataService.ReportActionsData.Types.CommissioningResult Result {
        get { return result_; }
        set {
          result_ = value;
        }
      }

      /// <summary>Field number for the "FunctionalLocationNames" field.</summary>
      public const int FunctionalLocationNamesFieldNumber = 5;
      private static readonly pb::FieldCodec<string> _repeated_functionalLocationNames_codec
          = pb::FieldCodec.ForString(42);
      private readonly pbc::RepeatedField<string> functionalLocationNames_ = new pbc::RepeatedField<string>();
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public pbc::RepeatedField<string> FunctionalLocationNames {
        get { return functionalLocationNames_; }
      }

      /// <summary>Field number for the "NetworkConfig" field.</summary>
      public const int NetworkConfigFieldNumber = 6;
      /// <summary>
      /// A nested configuration message held by reference. The setter accepts null, which means the
      /// field is not written.
      /// </summary>
      private global::Gatewayconfiguration2.GatewayConfiguration2 networkConfig_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public global::Gatewayconfiguration2.GatewayConfiguration2 NetworkConfig {
        get { return networkConfig_; }
        set {
          networkConfig_ = value;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public override bool Equals(object other) {
        return Equals(other as GatewayAction);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public bool Equals(GatewayAction other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        if (HWID != other.HWID) return false;
        if (Name != other.Name) return false;
        if (!object.Equals(Time, other.Time)) return false;
        if (Result != other.Result) return false;
        // The name lists must match in count and order.
        if(!functionalLocationNames_.Equals(other.functionalLocationNames_)) return false;
        // A null configuration on both sides counts as equal; a null on only one side makes the
        // actions unequal.
        if (!object.Equals(NetworkConfig, other.NetworkConfig)) return false;
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public override int GetHashCode() {
        int hash = 1;
        if (HWID.Length != 0) hash ^= HWID.GetHashCode();
        if (Name.Length != 0) hash ^= Name.GetHashCode();
        if (time_ != null) hash ^= Time.GetHashCode();
        if (Result != 0) hash ^= Result.GetHashCode();
        // The list hash is XORed in even when the list is empty, unlike the single fields, which
        // are skipped at their defaults.
        hash ^= functionalLocationNames_.GetHashCode();
        if (networkConfig_ != null) hash ^= NetworkConfig.GetHashCode();
        if (_unknownFields != null) {
          hash ^= _unknownFields.GetHashCode();
        }
        return hash;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public override string ToString() {
        return pb::JsonFormatter.ToDiagnosticString(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public void WriteTo(pb::CodedOutputStream output) {
        if (HWID.Length != 0) {
          output.WriteRawTag(10);
          output.WriteString(HWID);
        }
        if (Name.Length != 0) {
          output.WriteRawTag(18);
          output.WriteString(Name);
        }
        if (time_ != null) {
          // Time is field 3 here, so its tag is 26 rather than the 34 used in SensorAction; the
          // two message types number their fields differently.
          output.WriteRawTag(26);
          output.WriteMessage(Time);
        }
        if (Result != 0) {
          output.WriteRawTag(32);
          output.WriteEnum((int) Result);
        }
        // Writes one tag-42 string per name, in list order, after Result and before NetworkConfig.
        functionalLocationNames_.WriteTo(output, _repeated_functionalLocationNames_codec);
        if (networkConfig_ != null) {
          output.WriteRawTag(50);
          // Tag 50 is field 6, length-delimited, and is preceded by the configuration message's
          // size.
          output.WriteMessage(NetworkConfig);
        }
        if (_unknownFields != null) {
          _unknownFields.WriteTo(output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public int CalculateSize() {
        int size = 0;
        if (HWID.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(HWID);
        }
        if (Name.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
        }
        if (time_ != null) {
          size += 1 + pb::CodedOutputStream.ComputeMessageSize(Time);
        }
        if (Result != 0) {
          size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Result);
        }
        // The codec counts one tag byte plus a length-prefixed string for every name, and nothing
        // for an empty list.
        size += functionalLocationNames_.CalculateSize(_repeated_functionalLocationNames_codec);
        if (networkConfig_ != null) {
          size += 1 + pb::CodedOutputStream.ComputeMessageSize(NetworkConfig);
        }
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public void MergeFrom(GatewayAction other) {
        if (other == null) {
          return;
        }
        if (other.HWID.Length != 0) {
          HWID = other.HWID;
        }
        if (other.Name.Length != 0) {
          Name = other.Name;
        }
        if (other.time_ != null) {
          if (time_ == null) {
            time_ = new global::Google.Protobuf.WellKnownTypes.Timestamp();
          }
          Time.MergeFrom(other.Time);
        }
        if (other.Result != 0) {
          Result = other.Result;
        }
        // Names are appended, not replaced, so merging two actions joins their lists and keeps any
        // duplicates.
        functionalLocationNames_.Add(other.functionalLocationNames_);
        if (other.networkConfig_ != null) {
          if (networkConfig_ == null) {
            // A new configuration is created only when this action has none, and the other
            // action's values are then merged into it field by field.
            networkConfig_ = new global::Gatewayconfiguration2.GatewayConfiguration2();
          }
          NetworkConfig.MergeFrom(other.NetworkConfig);
        }
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public void MergeFrom(pb::CodedInputStream input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
            default:
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
              break;
            case 10: {
              HWID = input.ReadString();
              break;
            }
            case 18: {
              Name = input.ReadString();
              break;
            }
            // Tag 26 reads Time for this message. A repeated record merges into the same
            // Timestamp.
            case 26: {
              if (time_ == null) {
                time_ = new global::Google.Protobuf.WellKnownTypes.Timestamp();
              }
              input.ReadMessage(time_);
              break;
            }
            case 32: {
              // Tag 32 is field 4 as a varint; unlisted numbers are kept as they arrive.
              result_ = (global::NextGenerationDataService.ReportActionsData.Types.CommissioningResult) input.ReadEnum();
              break;
            }
            case 42: {
              // Each tag-42 record adds one name to the end of the list.
              functionalLocationNames_.AddEntriesFrom(input, _repeated_functionalLocationNames_codec);
              break;
            }
            case 50: {
              // A second tag-50 record merges into the configuration already read instead of
              // replacing it.
              if (networkConfig_ == null) {
                networkConfig_ = new global::Gatewayconfiguration2.GatewayConfiguration2();
              }
              input.ReadMessage(networkConfig_);
              break;
            }
          }
        }
      }

    }

  }
  #endregion

}

#endregion

}

#endregion Designer generated code
