/*
 * Holds one snapshot of network settings and link state as a protocol buffer message with sixteen
 * fields: ten strings, five integers and one enum. A reader gets an instance from Parser, which
 * fills a fresh object through MergeFrom(CodedInputStream) tag by tag, while WriteTo and
 * CalculateSize turn the same fields back into bytes and must agree on which fields they skip. Any
 * field still at its default (empty string, zero or Disconnected) is left off the wire, ignored by
 * MergeFrom(NetworkStatus) and GetHashCode, and reads back as that default. Tags the parser does
 * not recognise are kept in _unknownFields so they survive parsing, cloning, merging and
 * rewriting.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Networkstatus {

  #region Messages
  /// <summary>
  /// Mutable message object: nothing here locks, so an instance that one thread writes while
  /// another reads or serializes can be seen half-updated.
  /// </summary>
  public sealed class NetworkStatus : pb::IMessage<NetworkStatus> {
    /// <summary>
    /// Stays null until parsing meets an unrecognised tag or a merge brings some in, which is why
    /// WriteTo, CalculateSize and GetHashCode test it for null before use.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Each wire tag is the field number shifted left three bits, OR'd with the wire type: strings
    /// use type 2, so field 1 gives 10, and varints use type 0, so field 7 gives 56. Changing a
    /// number here alone does not change the hard-coded tags in WriteTo, CalculateSize and the
    /// MergeFrom switch.
    /// </summary>
    public const int IPADDRESSFieldNumber = 1;

    public const int IPSUBNETMASKFieldNumber = 2;

    public const int IPDEFAULTGATEWAYFieldNumber = 3;

    public const int IPPRIMARYDNSFieldNumber = 4;

    public const int IPSECONDARYDNSFieldNumber = 5;

    public const int WIFISSIDFieldNumber = 6;

    public const int WIFIRSSIFieldNumber = 7;
    /// <summary>
    /// Unsigned, so it is written as a plain varint and can never hold a negative reading.
    /// </summary>
    private uint wIFIRSSI_;

    public const int WIFICONNECTIONMODEFieldNumber = 8;
    private uint wIFICONNECTIONMODE_;

    public const int MOBILESERVICETYPEFieldNumber = 9;
    /// <summary>
    /// Starts at Disconnected, whose value is 0, so a fresh message passes the zero checks and
    /// leaves this field off the wire.
    /// </summary>
    private global::Networkstatus.NetworkStatus.Types.ENUM_MOBILE_SERVICE_TYPE mOBILESERVICETYPE_ = global::Networkstatus.NetworkStatus.Types.ENUM_MOBILE_SERVICE_TYPE.Disconnected;

    public const int MOBILERSSIFieldNumber = 10;
    /// <summary>
    /// Signed: a negative value goes through WriteInt32 as a sign-extended varint, which takes ten
    /// bytes however small the number is.
    /// </summary>
    private int mOBILERSSI_;

    public const int CONNECTIONTYPEFieldNumber = 11;
    private uint cONNECTIONTYPE_;

    public const int NETWORKSTATUSFieldNumber = 12;
    private uint nETWORKSTATUS_;

    public const int MOBILESTATUSFieldNumber = 13;

    public const int MOBILEOPERATORFieldNumber = 14;

    public const int ETHERNETSTATUSFieldNumber = 15;

    public const int WIFISTATUSFieldNumber = 16;

    /// <summary>
    /// The factory lambda gives each parse its own empty instance, so parsed messages share no
    /// state.
    /// </summary>
    private static readonly pb::MessageParser<NetworkStatus> _parser = new pb::MessageParser<NetworkStatus>(() => new NetworkStatus());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<NetworkStatus> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 ties this class to the first message type in the reflection descriptor; reordering
      // that list would break this lookup.
      get { return global::Networkstatus.NetworkstatusReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    /// <summary>
    /// String fields start as empty strings rather than null, and the setters reject null, so every
    /// Length and GetHashCode call on them below can rely on a non-null value.
    /// </summary>
    private string iPADDRESS_ = "";

    private string iPSUBNETMASK_ = "";

    private string iPDEFAULTGATEWAY_ = "";

    private string iPPRIMARYDNS_ = "";

    private string iPSECONDARYDNS_ = "";

    private string wIFISSID_ = "";

    private string mOBILESTATUS_ = "";

    private string mOBILEOPERATOR_ = "";

    private string eTHERNETSTATUS_ = "";

    private string wIFISTATUS_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NetworkStatus() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NetworkStatus(NetworkStatus other) : this() {
      // Strings are immutable, so sharing the references between the two instances is enough to
      // make an independent copy.
      iPADDRESS_ = other.iPADDRESS_;
      iPSUBNETMASK_ = other.iPSUBNETMASK_;
      iPDEFAULTGATEWAY_ = other.iPDEFAULTGATEWAY_;
      iPPRIMARYDNS_ = other.iPPRIMARYDNS_;
      iPSECONDARYDNS_ = other.iPSECONDARYDNS_;
      wIFISSID_ = other.wIFISSID_;
      wIFIRSSI_ = other.wIFIRSSI_;
      wIFICONNECTIONMODE_ = other.wIFICONNECTIONMODE_;
      mOBILESERVICETYPE_ = other.mOBILESERVICETYPE_;
      mOBILERSSI_ = other.mOBILERSSI_;
      cONNECTIONTYPE_ = other.cONNECTIONTYPE_;
      nETWORKSTATUS_ = other.nETWORKSTATUS_;
      mOBILESTATUS_ = other.mOBILESTATUS_;
      mOBILEOPERATOR_ = other.mOBILEOPERATOR_;
      eTHERNETSTATUS_ = other.eTHERNETSTATUS_;
      wIFISTATUS_ = other.wIFISTATUS_;
      // Unknown fields go through UnknownFieldSet.Clone instead of being assigned directly.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NetworkStatus Clone() {
      return new NetworkStatus(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string IPADDRESS {
      get { return iPADDRESS_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, keeping the non-null rule for every
        // string property; to clear a field, assign an empty string.
        iPADDRESS_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string IPSUBNETMASK {
      get { return iPSUBNETMASK_; }
      set {
        iPSUBNETMASK_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string IPDEFAULTGATEWAY {
      get { return iPDEFAULTGATEWAY_; }
      set {
        iPDEFAULTGATEWAY_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string IPPRIMARYDNS {
      get { return iPPRIMARYDNS_; }
      set {
        iPPRIMARYDNS_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string IPSECONDARYDNS {
      get { return iPSECONDARYDNS_; }
      set {
        iPSECONDARYDNS_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string WIFISSID {
      get { return wIFISSID_; }
      set {
        wIFISSID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint WIFIRSSI {
      get { return wIFIRSSI_; }
      set {
        wIFIRSSI_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint WIFICONNECTIONMODE {
      get { return wIFICONNECTIONMODE_; }
      set {
        wIFICONNECTIONMODE_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Networkstatus.NetworkStatus.Types.ENUM_MOBILE_SERVICE_TYPE MOBILESERVICETYPE {
      get { return mOBILESERVICETYPE_; }
      set {
        // Any int cast to the enum is stored as is, including values that match no declared
        // member.
        mOBILESERVICETYPE_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MOBILERSSI {
      get { return mOBILERSSI_; }
      set {
        mOBILERSSI_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CONNECTIONTYPE {
      get { return cONNECTIONTYPE_; }
      set {
        cONNECTIONTYPE_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint NETWORKSTATUS {
      get { return nETWORKSTATUS_; }
      set {
        nETWORKSTATUS_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MOBILESTATUS {
      get { return mOBILESTATUS_; }
      set {
        mOBILESTATUS_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MOBILEOPERATOR {
      get { return mOBILEOPERATOR_; }
      set {
        mOBILEOPERATOR_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ETHERNETSTATUS {
      get { return eTHERNETSTATUS_; }
      set {
        eTHERNETSTATUS_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string WIFISTATUS {
      get { return wIFISTATUS_; }
      set {
        wIFISTATUS_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast turns any object that is not a NetworkStatus into null, and the typed overload
      // returns false for null.
      return Equals(other as NetworkStatus);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(NetworkStatus other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Strings are compared by value, so two instances built separately with the same text are
      // equal.
      if (IPADDRESS != other.IPADDRESS) return false;
      if (IPSUBNETMASK != other.IPSUBNETMASK) return false;
      if (IPDEFAULTGATEWAY != other.IPDEFAULTGATEWAY) return false;
      if (IPPRIMARYDNS != other.IPPRIMARYDNS) return false;
      if (IPSECONDARYDNS != other.IPSECONDARYDNS) return false;
      if (WIFISSID != other.WIFISSID) return false;
      if (WIFIRSSI != other.WIFIRSSI) return false;
      if (WIFICONNECTIONMODE != other.WIFICONNECTIONMODE) return false;
      if (MOBILESERVICETYPE != other.MOBILESERVICETYPE) return false;
      if (MOBILERSSI != other.MOBILERSSI) return false;
      if (CONNECTIONTYPE != other.CONNECTIONTYPE) return false;
      if (NETWORKSTATUS != other.NETWORKSTATUS) return false;
      if (MOBILESTATUS != other.MOBILESTATUS) return false;
      if (MOBILEOPERATOR != other.MOBILEOPERATOR) return false;
      if (ETHERNETSTATUS != other.ETHERNETSTATUS) return false;
      if (WIFISTATUS != other.WIFISTATUS) return false;
      // The static object.Equals is true when both sets are null, so two messages that never met
      // an unknown tag stay equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Skipping defaults keeps the hash in line with Equals. Because the parts are XOR'd, equal
      // parts cancel: with IPADDRESS and WIFISSID both "x" and everything else at default, the
      // result is back to 1.
      int hash = 1;
      if (IPADDRESS.Length != 0) hash ^= IPADDRESS.GetHashCode();
      if (IPSUBNETMASK.Length != 0) hash ^= IPSUBNETMASK.GetHashCode();
      if (IPDEFAULTGATEWAY.Length != 0) hash ^= IPDEFAULTGATEWAY.GetHashCode();
      if (IPPRIMARYDNS.Length != 0) hash ^= IPPRIMARYDNS.GetHashCode();
      if (IPSECONDARYDNS.Length != 0) hash ^= IPSECONDARYDNS.GetHashCode();
      if (WIFISSID.Length != 0) hash ^= WIFISSID.GetHashCode();
      if (WIFIRSSI != 0) hash ^= WIFIRSSI.GetHashCode();
      if (WIFICONNECTIONMODE != 0) hash ^= WIFICONNECTIONMODE.GetHashCode();
      if (MOBILESERVICETYPE != 0) hash ^= MOBILESERVICETYPE.GetHashCode();
      if (MOBILERSSI != 0) hash ^= MOBILERSSI.GetHashCode();
      if (CONNECTIONTYPE != 0) hash ^= CONNECTIONTYPE.GetHashCode();
      if (NETWORKSTATUS != 0) hash ^= NETWORKSTATUS.GetHashCode();
      if (MOBILESTATUS.Length != 0) hash ^= MOBILESTATUS.GetHashCode();
      if (MOBILEOPERATOR.Length != 0) hash ^= MOBILEOPERATOR.GetHashCode();
      if (ETHERNETSTATUS.Length != 0) hash ^= ETHERNETSTATUS.GetHashCode();
      if (WIFISTATUS.Length != 0) hash ^= WIFISTATUS.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces JSON meant for logs and debugging, not a form to parse back.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields are written in ascending field-number order, and each one is skipped while it holds
      // its default.
      if (IPADDRESS.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(IPADDRESS);
      }
      if (IPSUBNETMASK.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(IPSUBNETMASK);
      }
      if (IPDEFAULTGATEWAY.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(IPDEFAULTGATEWAY);
      }
      if (IPPRIMARYDNS.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(IPPRIMARYDNS);
      }
      if (IPSECONDARYDNS.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(IPSECONDARYDNS);
      }
      if (WIFISSID.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(WIFISSID);
      }
      if (WIFIRSSI != 0) {
        output.WriteRawTag(56);
        output.WriteUInt32(WIFIRSSI);
      }
      if (WIFICONNECTIONMODE != 0) {
        output.WriteRawTag(64);
        output.WriteUInt32(WIFICONNECTIONMODE);
      }
      if (MOBILESERVICETYPE != 0) {
        output.WriteRawTag(72);
        output.WriteEnum((int) MOBILESERVICETYPE);
      }
      if (MOBILERSSI != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(MOBILERSSI);
      }
      if (CONNECTIONTYPE != 0) {
        output.WriteRawTag(88);
        output.WriteUInt32(CONNECTIONTYPE);
      }
      if (NETWORKSTATUS != 0) {
        output.WriteRawTag(96);
        output.WriteUInt32(NETWORKSTATUS);
      }
      if (MOBILESTATUS.Length != 0) {
        output.WriteRawTag(106);
        output.WriteString(MOBILESTATUS);
      }
      if (MOBILEOPERATOR.Length != 0) {
        output.WriteRawTag(114);
        output.WriteString(MOBILEOPERATOR);
      }
      if (ETHERNETSTATUS.Length != 0) {
        output.WriteRawTag(122);
        output.WriteString(ETHERNETSTATUS);
      }
      if (WIFISTATUS.Length != 0) {
        // Field 16 with wire type 2 gives tag 130, which is above 127, so as a varint it takes two
        // bytes: 130 (low seven bits 2 plus the continuation bit) and then 1.
        output.WriteRawTag(130, 1);
        output.WriteString(WIFISTATUS);
      }
      if (_unknownFields != null) {
        // Unknown fields are appended after the known ones, so a field number this class lacks is
        // passed on unchanged when the message is rewritten.
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Each present field adds its tag bytes plus its encoded value. For IPADDRESS "abc": 1 tag
      // byte plus ComputeStringSize (1 length byte plus 3 content bytes) makes 5.
      int size = 0;
      if (IPADDRESS.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(IPADDRESS);
      }
      if (IPSUBNETMASK.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(IPSUBNETMASK);
      }
      if (IPDEFAULTGATEWAY.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(IPDEFAULTGATEWAY);
      }
      if (IPPRIMARYDNS.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(IPPRIMARYDNS);
      }
      if (IPSECONDARYDNS.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(IPSECONDARYDNS);
      }
      if (WIFISSID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(WIFISSID);
      }
      if (WIFIRSSI != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(WIFIRSSI);
      }
      if (WIFICONNECTIONMODE != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(WIFICONNECTIONMODE);
      }
      if (MOBILESERVICETYPE != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) MOBILESERVICETYPE);
      }
      if (MOBILERSSI != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MOBILERSSI);
      }
      if (CONNECTIONTYPE != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(CONNECTIONTYPE);
      }
      if (NETWORKSTATUS != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(NETWORKSTATUS);
      }
      if (MOBILESTATUS.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(MOBILESTATUS);
      }
      if (MOBILEOPERATOR.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(MOBILEOPERATOR);
      }
      if (ETHERNETSTATUS.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ETHERNETSTATUS);
      }
      if (WIFISTATUS.Length != 0) {
        // Two bytes here match the two-byte tag WriteTo emits for field 16.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(WIFISTATUS);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(NetworkStatus other) {
      // A null source is a no-op, not an error.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so merging can never reset a field here back to an
      // empty string or zero.
      if (other.IPADDRESS.Length != 0) {
        IPADDRESS = other.IPADDRESS;
      }
      if (other.IPSUBNETMASK.Length != 0) {
        IPSUBNETMASK = other.IPSUBNETMASK;
      }
      if (other.IPDEFAULTGATEWAY.Length != 0) {
        IPDEFAULTGATEWAY = other.IPDEFAULTGATEWAY;
      }
      if (other.IPPRIMARYDNS.Length != 0) {
        IPPRIMARYDNS = other.IPPRIMARYDNS;
      }
      if (other.IPSECONDARYDNS.Length != 0) {
        IPSECONDARYDNS = other.IPSECONDARYDNS;
      }
      if (other.WIFISSID.Length != 0) {
        WIFISSID = other.WIFISSID;
      }
      if (other.WIFIRSSI != 0) {
        WIFIRSSI = other.WIFIRSSI;
      }
      if (other.WIFICONNECTIONMODE != 0) {
        WIFICONNECTIONMODE = other.WIFICONNECTIONMODE;
      }
      if (other.MOBILESERVICETYPE != 0) {
        MOBILESERVICETYPE = other.MOBILESERVICETYPE;
      }
      if (other.MOBILERSSI != 0) {
        MOBILERSSI = other.MOBILERSSI;
      }
      if (other.CONNECTIONTYPE != 0) {
        CONNECTIONTYPE = other.CONNECTIONTYPE;
      }
      if (other.NETWORKSTATUS != 0) {
        NETWORKSTATUS = other.NETWORKSTATUS;
      }
      if (other.MOBILESTATUS.Length != 0) {
        MOBILESTATUS = other.MOBILESTATUS;
      }
      if (other.MOBILEOPERATOR.Length != 0) {
        MOBILEOPERATOR = other.MOBILEOPERATOR;
      }
      if (other.ETHERNETSTATUS.Length != 0) {
        ETHERNETSTATUS = other.ETHERNETSTATUS;
      }
      if (other.WIFISTATUS.Length != 0) {
        WIFISTATUS = other.WIFISTATUS;
      }
      // Unknown fields from both instances are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 once the input is exhausted, which ends the loop; a later duplicate of a
      // tag overwrites the earlier value.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed, including a known field number sent with a different wire type,
            // is stored whole in _unknownFields instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            IPADDRESS = input.ReadString();
            break;
          }
          case 18: {
            IPSUBNETMASK = input.ReadString();
            break;
          }
          case 26: {
            IPDEFAULTGATEWAY = input.ReadString();
            break;
          }
          case 34: {
            IPPRIMARYDNS = input.ReadString();
            break;
          }
          case 42: {
            IPSECONDARYDNS = input.ReadString();
            break;
          }
          case 50: {
            WIFISSID = input.ReadString();
            break;
          }
          case 56: {
            WIFIRSSI = input.ReadUInt32();
            break;
          }
          case 64: {
            WIFICONNECTIONMODE = input.ReadUInt32();
            break;
          }
          case 72: {
            // This writes the backing field directly, and the cast accepts any int read, so an
            // undeclared enum number is kept as it came.
            mOBILESERVICETYPE_ = (global::Networkstatus.NetworkStatus.Types.ENUM_MOBILE_SERVICE_TYPE) input.ReadEnum();
            break;
          }
          case 80: {
            // A negative value arrives as a ten-byte sign-extended varint and comes back as the
            // same negative int.
            MOBILERSSI = input.ReadInt32();
            break;
          }
          case 88: {
            CONNECTIONTYPE = input.ReadUInt32();
            break;
          }
          case 96: {
            NETWORKSTATUS = input.ReadUInt32();
            break;
          }
          case 106: {
            MOBILESTATUS = input.ReadString();
            break;
          }
          case 114: {
            MOBILEOPERATOR = input.ReadString();
            break;
          }
          case 122: {
            ETHERNETSTATUS = input.ReadString();
            break;
          }
          // ReadTag has already decoded the two bytes 130, 1 into the single value 130, so one
          // case label is enough.
          case 130: {
            WIFISTATUS = input.ReadString();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the NetworkStatus message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static class Types {
      /// <summary>
      /// Disconnected has value 0, so it is the default and is never written to the wire; the other
      /// three names are numbered 1 to 3.
      /// </summary>
      public enum ENUM_MOBILE_SERVICE_TYPE {
        [pbr::OriginalName("ENUM_MOBILE_SERVICE_TYPE_DISCONNECTED")] Disconnected = 0,
        [pbr::OriginalName("ENUM_MOBILE_SERVICE_TYPE_4G")] _4G = 1,
        [pbr::OriginalName("ENUM_MOBILE_SERVICE_TYPE_3G")] _3G = 2,
        [pbr::OriginalName("ENUM_MOBILE_SERVICE_TYPE_2G")] _2G = 3,
      }

    }
    #endregion

  }

  #endregion

}

#endregion Designer generated code
