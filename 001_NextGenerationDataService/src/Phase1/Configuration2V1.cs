/*
 * Holds one configuration record of eighteen numbered fields, each an unsigned 32-bit value or a
 * byte string, and converts it to and from the protobuf binary wire format through the
 * Google.Protobuf runtime. Parsing goes through the static Parser, which creates an empty instance
 * and feeds it to MergeFrom(CodedInputStream). Serializing calls CalculateSize to size the output
 * and WriteTo to emit the bytes, so the two must agree field by field. Fields left at zero or
 * empty are neither written nor hashed, so an absent field and a zero field read back the same.
 * Unrecognized tags are kept in _unknownFields, which copying, equality, hashing, sizing and
 * writing all carry along.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Designer generated code

namespace Phase1 {
  public sealed class Configuration2V1 : pb::IMessage<Configuration2V1> {
    /// <summary>
    /// Shared by all callers; its factory lambda returns a fresh empty instance for each parse, so
    /// parsed messages never share field state.
    /// </summary>
    private static readonly pb::MessageParser<Configuration2V1> _parser = new pb::MessageParser<Configuration2V1>(() => new Configuration2V1());
    /// <summary>
    /// Stays null until a tag this type does not recognize is read or merged in; the methods below
    /// either check it for null before use or hand it to static UnknownFieldSet helpers.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Configuration2V1> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 5 selects the sixth entry of the file descriptor's message list, which reflection
      // and JSON formatting use to find this type's field names and numbers.
      get { return global::Phase1.Phase1Reflection.Descriptor.MessageTypes[5]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Configuration2V1() {
    }

    /// <summary>
    /// Copies every field from other; ByteString values are immutable, so sharing their references
    /// still gives an independent copy, while the unknown-field set is cloned rather than shared
    /// because MergeFrom can add to it later.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Configuration2V1(Configuration2V1 other) : this() {
      configuration2CRC_ = other.configuration2CRC_;
      meshpanid_ = other.meshpanid_;
      meshencryptionkey_ = other.meshencryptionkey_;
      virtualid_ = other.virtualid_;
      nodetype_ = other.nodetype_;
      locationstring_ = other.locationstring_;
      userid_ = other.userid_;
      timestamp_ = other.timestamp_;
      cfg2Reserved1_ = other.cfg2Reserved1_;
      cfg2Reserved2_ = other.cfg2Reserved2_;
      cfg2Reserved3_ = other.cfg2Reserved3_;
      cfg2Reserved4_ = other.cfg2Reserved4_;
      cfg2Reserved5_ = other.cfg2Reserved5_;
      cfg2Reserved6_ = other.cfg2Reserved6_;
      cfg2Reserved7_ = other.cfg2Reserved7_;
      cfg2Reserved8_ = other.cfg2Reserved8_;
      cfg2Reserved9_ = other.cfg2Reserved9_;
      cfg2Reserved10_ = other.cfg2Reserved10_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Delegates to the copy constructor, so a field added to this type must be copied there too or
    /// Clone will silently drop it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Configuration2V1 Clone() {
      return new Configuration2V1(this);
    }

    /// <summary>Field number for the "CONFIGURATION2CRC" field.</summary>
    public const int CONFIGURATION2CRCFieldNumber = 1;
    /// <summary>
    /// Encoded as fixed32 (wire type 5), so whenever it is nonzero it costs four bytes plus a
    /// one-byte tag regardless of magnitude; MESHPANID, VIRTUALID and TIMESTAMP are encoded the
    /// same way.
    /// </summary>
    private uint configuration2CRC_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CONFIGURATION2CRC {
      get { return configuration2CRC_; }
      set {
        configuration2CRC_ = value;
      }
    }

    /// <summary>Field number for the "MESHPANID" field.</summary>
    public const int MESHPANIDFieldNumber = 2;
    private uint meshpanid_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint MESHPANID {
      get { return meshpanid_; }
      set {
        meshpanid_ = value;
      }
    }

    /// <summary>Field number for the "MESHENCRYPTIONKEY" field.</summary>
    public const int MESHENCRYPTIONKEYFieldNumber = 3;
    /// <summary>
    /// Starts as ByteString.Empty rather than null, and the setter keeps it non-null, so the Length
    /// checks in hashing, sizing, writing and merging need no null test; LOCATIONSTRING and USERID
    /// follow the same rule.
    /// </summary>
    private pb::ByteString meshencryptionkey_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString MESHENCRYPTIONKEY {
      get { return meshencryptionkey_; }
      set {
        // Assigning null throws ArgumentNullException instead of storing it; to clear the field,
        // assign ByteString.Empty, which serialization treats as absent.
        meshencryptionkey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "VIRTUALID" field.</summary>
    public const int VIRTUALIDFieldNumber = 4;
    private uint virtualid_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint VIRTUALID {
      get { return virtualid_; }
      set {
        virtualid_ = value;
      }
    }

    /// <summary>Field number for the "NODETYPE" field.</summary>
    public const int NODETYPEFieldNumber = 5;
    /// <summary>
    /// Unlike the fixed32 fields, this one is a varint (wire type 0): values below 128 take one
    /// byte, so NODETYPE = 5 costs two bytes with its tag, while 300 needs three.
    /// </summary>
    private uint nodetype_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint NODETYPE {
      get { return nodetype_; }
      set {
        nodetype_ = value;
      }
    }

    /// <summary>Field number for the "LOCATIONSTRING" field.</summary>
    public const int LOCATIONSTRINGFieldNumber = 6;
    private pb::ByteString locationstring_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString LOCATIONSTRING {
      get { return locationstring_; }
      set {
        locationstring_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "USERID" field.</summary>
    public const int USERIDFieldNumber = 7;
    private pb::ByteString userid_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString USERID {
      get { return userid_; }
      set {
        userid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "TIMESTAMP" field.</summary>
    public const int TIMESTAMPFieldNumber = 8;
    private uint timestamp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint TIMESTAMP {
      get { return timestamp_; }
      set {
        timestamp_ = value;
      }
    }

    /// <summary>Field number for the "CFG2RESERVED1" field.</summary>
    public const int CFG2RESERVED1FieldNumber = 9;
    /// <summary>
    /// The ten reserved fields are varints numbered 9 through 18, handled exactly like NODETYPE
    /// except that numbers 16 and above need a two-byte tag.
    /// </summary>
    private uint cfg2Reserved1_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFG2RESERVED1 {
      get { return cfg2Reserved1_; }
      set {
        cfg2Reserved1_ = value;
      }
    }

    /// <summary>Field number for the "CFG2RESERVED2" field.</summary>
    public const int CFG2RESERVED2FieldNumber = 10;
    private uint cfg2Reserved2_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFG2RESERVED2 {
      get { return cfg2Reserved2_; }
      set {
        cfg2Reserved2_ = value;
      }
    }

    /// <summary>Field number for the "CFG2RESERVED3" field.</summary>
    public const int CFG2RESERVED3FieldNumber = 11;
    private uint cfg2Reserved3_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFG2RESERVED3 {
      get { return cfg2Reserved3_; }
      set {
        cfg2Reserved3_ = value;
      }
    }

    /// <summary>Field number for the "CFG2RESERVED4" field.</summary>
    public const int CFG2RESERVED4FieldNumber = 12;
    private uint cfg2Reserved4_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFG2RESERVED4 {
      get { return cfg2Reserved4_; }
      set {
        cfg2Reserved4_ = value;
      }
    }

    /// <summary>Field number for the "CFG2RESERVED5" field.</summary>
    public const int CFG2RESERVED5FieldNumber = 13;
    private uint cfg2Reserved5_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFG2RESERVED5 {
      get { return cfg2Reserved5_; }
      set {
        cfg2Reserved5_ = value;
      }
    }

    /// <summary>Field number for the "CFG2RESERVED6" field.</summary>
    public const int CFG2RESERVED6FieldNumber = 14;
    private uint cfg2Reserved6_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFG2RESERVED6 {
      get { return cfg2Reserved6_; }
      set {
        cfg2Reserved6_ = value;
      }
    }

    /// <summary>Field number for the "CFG2RESERVED7" field.</summary>
    public const int CFG2RESERVED7FieldNumber = 15;
    private uint cfg2Reserved7_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFG2RESERVED7 {
      get { return cfg2Reserved7_; }
      set {
        cfg2Reserved7_ = value;
      }
    }

    /// <summary>Field number for the "CFG2RESERVED8" field.</summary>
    public const int CFG2RESERVED8FieldNumber = 16;
    /// <summary>
    /// First field whose number is 16 or higher; its tag (16 &lt;&lt; 3) | 0 = 128 no longer fits
    /// in one varint byte.
    /// </summary>
    private uint cfg2Reserved8_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFG2RESERVED8 {
      get { return cfg2Reserved8_; }
      set {
        cfg2Reserved8_ = value;
      }
    }

    /// <summary>Field number for the "CFG2RESERVED9" field.</summary>
    public const int CFG2RESERVED9FieldNumber = 17;
    private uint cfg2Reserved9_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFG2RESERVED9 {
      get { return cfg2Reserved9_; }
      set {
        cfg2Reserved9_ = value;
      }
    }

    /// <summary>Field number for the "CFG2RESERVED10" field.</summary>
    public const int CFG2RESERVED10FieldNumber = 18;
    private uint cfg2Reserved10_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint CFG2RESERVED10 {
      get { return cfg2Reserved10_; }
      set {
        cfg2Reserved10_ = value;
      }
    }

    /// <summary>
    /// Routes through the typed overload; null or an object of another type becomes null through
    /// the as cast and so yields false.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Configuration2V1);
    }

    /// <summary>
    /// Compares all eighteen fields in declaration order, stopping at the first mismatch, then also
    /// requires the unknown-field sets to match, so two messages that differ only in unrecognized
    /// data are unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Configuration2V1 other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (CONFIGURATION2CRC != other.CONFIGURATION2CRC) return false;
      if (MESHPANID != other.MESHPANID) return false;
      // ByteString overloads != to compare contents, so two distinct instances holding the same
      // bytes count as equal here.
      if (MESHENCRYPTIONKEY != other.MESHENCRYPTIONKEY) return false;
      if (VIRTUALID != other.VIRTUALID) return false;
      if (NODETYPE != other.NODETYPE) return false;
      if (LOCATIONSTRING != other.LOCATIONSTRING) return false;
      if (USERID != other.USERID) return false;
      if (TIMESTAMP != other.TIMESTAMP) return false;
      if (CFG2RESERVED1 != other.CFG2RESERVED1) return false;
      if (CFG2RESERVED2 != other.CFG2RESERVED2) return false;
      if (CFG2RESERVED3 != other.CFG2RESERVED3) return false;
      if (CFG2RESERVED4 != other.CFG2RESERVED4) return false;
      if (CFG2RESERVED5 != other.CFG2RESERVED5) return false;
      if (CFG2RESERVED6 != other.CFG2RESERVED6) return false;
      if (CFG2RESERVED7 != other.CFG2RESERVED7) return false;
      if (CFG2RESERVED8 != other.CFG2RESERVED8) return false;
      if (CFG2RESERVED9 != other.CFG2RESERVED9) return false;
      if (CFG2RESERVED10 != other.CFG2RESERVED10) return false;
      // Static object.Equals returns true when both sets are null, so messages with no unknown
      // fields pass this last step.
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Starts at 1 and XORs in the hash of each nonzero or nonempty field, so default values leave
    /// the hash unchanged and messages that Equals treats as equal hash alike.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (CONFIGURATION2CRC != 0) hash ^= CONFIGURATION2CRC.GetHashCode();
      if (MESHPANID != 0) hash ^= MESHPANID.GetHashCode();
      if (MESHENCRYPTIONKEY.Length != 0) hash ^= MESHENCRYPTIONKEY.GetHashCode();
      if (VIRTUALID != 0) hash ^= VIRTUALID.GetHashCode();
      if (NODETYPE != 0) hash ^= NODETYPE.GetHashCode();
      if (LOCATIONSTRING.Length != 0) hash ^= LOCATIONSTRING.GetHashCode();
      if (USERID.Length != 0) hash ^= USERID.GetHashCode();
      if (TIMESTAMP != 0) hash ^= TIMESTAMP.GetHashCode();
      if (CFG2RESERVED1 != 0) hash ^= CFG2RESERVED1.GetHashCode();
      if (CFG2RESERVED2 != 0) hash ^= CFG2RESERVED2.GetHashCode();
      if (CFG2RESERVED3 != 0) hash ^= CFG2RESERVED3.GetHashCode();
      if (CFG2RESERVED4 != 0) hash ^= CFG2RESERVED4.GetHashCode();
      if (CFG2RESERVED5 != 0) hash ^= CFG2RESERVED5.GetHashCode();
      if (CFG2RESERVED6 != 0) hash ^= CFG2RESERVED6.GetHashCode();
      if (CFG2RESERVED7 != 0) hash ^= CFG2RESERVED7.GetHashCode();
      if (CFG2RESERVED8 != 0) hash ^= CFG2RESERVED8.GetHashCode();
      if (CFG2RESERVED9 != 0) hash ^= CFG2RESERVED9.GetHashCode();
      if (CFG2RESERVED10 != 0) hash ^= CFG2RESERVED10.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Produces the JSON diagnostic form, in which byte fields appear as base64 text; this is not
    /// the binary wire format.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes fields in ascending field-number order, each as a fixed tag followed by its value,
    /// skipping zero and empty values; any change here must be mirrored in CalculateSize and in the
    /// tags MergeFrom accepts.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (CONFIGURATION2CRC != 0) {
        // A tag is the field number shifted left three bits OR'd with the wire type: (1 << 3) | 5
        // = 13 for fixed32, while 26 = (3 << 3) | 2 marks a length-prefixed byte field and 40 = (5
        // << 3) | 0 a varint.
        output.WriteRawTag(13);
        output.WriteFixed32(CONFIGURATION2CRC);
      }
      if (MESHPANID != 0) {
        output.WriteRawTag(21);
        output.WriteFixed32(MESHPANID);
      }
      if (MESHENCRYPTIONKEY.Length != 0) {
        output.WriteRawTag(26);
        output.WriteBytes(MESHENCRYPTIONKEY);
      }
      if (VIRTUALID != 0) {
        output.WriteRawTag(37);
        output.WriteFixed32(VIRTUALID);
      }
      if (NODETYPE != 0) {
        output.WriteRawTag(40);
        output.WriteUInt32(NODETYPE);
      }
      if (LOCATIONSTRING.Length != 0) {
        output.WriteRawTag(50);
        output.WriteBytes(LOCATIONSTRING);
      }
      if (USERID.Length != 0) {
        output.WriteRawTag(58);
        output.WriteBytes(USERID);
      }
      if (TIMESTAMP != 0) {
        output.WriteRawTag(69);
        output.WriteFixed32(TIMESTAMP);
      }
      if (CFG2RESERVED1 != 0) {
        output.WriteRawTag(72);
        output.WriteUInt32(CFG2RESERVED1);
      }
      if (CFG2RESERVED2 != 0) {
        output.WriteRawTag(80);
        output.WriteUInt32(CFG2RESERVED2);
      }
      if (CFG2RESERVED3 != 0) {
        output.WriteRawTag(88);
        output.WriteUInt32(CFG2RESERVED3);
      }
      if (CFG2RESERVED4 != 0) {
        output.WriteRawTag(96);
        output.WriteUInt32(CFG2RESERVED4);
      }
      if (CFG2RESERVED5 != 0) {
        output.WriteRawTag(104);
        output.WriteUInt32(CFG2RESERVED5);
      }
      if (CFG2RESERVED6 != 0) {
        output.WriteRawTag(112);
        output.WriteUInt32(CFG2RESERVED6);
      }
      if (CFG2RESERVED7 != 0) {
        output.WriteRawTag(120);
        output.WriteUInt32(CFG2RESERVED7);
      }
      if (CFG2RESERVED8 != 0) {
        // Tag 128 is written as the two varint bytes 128 and 1; fields 17 and 18 likewise become
        // 136, 1 and 144, 1.
        output.WriteRawTag(128, 1);
        output.WriteUInt32(CFG2RESERVED8);
      }
      if (CFG2RESERVED9 != 0) {
        output.WriteRawTag(136, 1);
        output.WriteUInt32(CFG2RESERVED9);
      }
      if (CFG2RESERVED10 != 0) {
        output.WriteRawTag(144, 1);
        output.WriteUInt32(CFG2RESERVED10);
      }
      // Unrecognized fields read earlier are appended after the known ones, so data this type does
      // not understand passes through a read-write cycle.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    /// <summary>
    /// Mirrors WriteTo branch for branch, counting tag bytes plus value bytes. Example:
    /// CONFIGURATION2CRC = 7 and a 16-byte MESHENCRYPTIONKEY give (1 + 4) + (1 + 1 + 16) = 23,
    /// where ComputeBytesSize adds the one-byte length prefix to the 16 data bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (CONFIGURATION2CRC != 0) {
        // A fixed32 value is always four bytes, so a CRC of 1 still counts 5 with its tag.
        size += 1 + 4;
      }
      if (MESHPANID != 0) {
        size += 1 + 4;
      }
      if (MESHENCRYPTIONKEY.Length != 0) {
        // ComputeBytesSize covers the varint length prefix plus the data, so a 200-byte value
        // counts 1 + 2 + 200 = 203.
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(MESHENCRYPTIONKEY);
      }
      if (VIRTUALID != 0) {
        size += 1 + 4;
      }
      if (NODETYPE != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(NODETYPE);
      }
      if (LOCATIONSTRING.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(LOCATIONSTRING);
      }
      if (USERID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(USERID);
      }
      if (TIMESTAMP != 0) {
        size += 1 + 4;
      }
      if (CFG2RESERVED1 != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(CFG2RESERVED1);
      }
      if (CFG2RESERVED2 != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(CFG2RESERVED2);
      }
      if (CFG2RESERVED3 != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(CFG2RESERVED3);
      }
      if (CFG2RESERVED4 != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(CFG2RESERVED4);
      }
      if (CFG2RESERVED5 != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(CFG2RESERVED5);
      }
      if (CFG2RESERVED6 != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(CFG2RESERVED6);
      }
      if (CFG2RESERVED7 != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(CFG2RESERVED7);
      }
      if (CFG2RESERVED8 != 0) {
        // Two tag bytes, since field 16 encodes its tag as 128, 1; fields 17 and 18 below do the
        // same.
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(CFG2RESERVED8);
      }
      if (CFG2RESERVED9 != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(CFG2RESERVED9);
      }
      if (CFG2RESERVED10 != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(CFG2RESERVED10);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Copies only the fields of other that are nonzero or nonempty, overwriting this message's
    /// values; because zero means unset, a merge can never reset a field to zero or empty.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Configuration2V1 other) {
      // A null source is ignored rather than throwing, leaving this message unchanged.
      if (other == null) {
        return;
      }
      if (other.CONFIGURATION2CRC != 0) {
        CONFIGURATION2CRC = other.CONFIGURATION2CRC;
      }
      if (other.MESHPANID != 0) {
        MESHPANID = other.MESHPANID;
      }
      if (other.MESHENCRYPTIONKEY.Length != 0) {
        MESHENCRYPTIONKEY = other.MESHENCRYPTIONKEY;
      }
      if (other.VIRTUALID != 0) {
        VIRTUALID = other.VIRTUALID;
      }
      if (other.NODETYPE != 0) {
        NODETYPE = other.NODETYPE;
      }
      if (other.LOCATIONSTRING.Length != 0) {
        LOCATIONSTRING = other.LOCATIONSTRING;
      }
      if (other.USERID.Length != 0) {
        USERID = other.USERID;
      }
      if (other.TIMESTAMP != 0) {
        TIMESTAMP = other.TIMESTAMP;
      }
      if (other.CFG2RESERVED1 != 0) {
        CFG2RESERVED1 = other.CFG2RESERVED1;
      }
      if (other.CFG2RESERVED2 != 0) {
        CFG2RESERVED2 = other.CFG2RESERVED2;
      }
      if (other.CFG2RESERVED3 != 0) {
        CFG2RESERVED3 = other.CFG2RESERVED3;
      }
      if (other.CFG2RESERVED4 != 0) {
        CFG2RESERVED4 = other.CFG2RESERVED4;
      }
      if (other.CFG2RESERVED5 != 0) {
        CFG2RESERVED5 = other.CFG2RESERVED5;
      }
      if (other.CFG2RESERVED6 != 0) {
        CFG2RESERVED6 = other.CFG2RESERVED6;
      }
      if (other.CFG2RESERVED7 != 0) {
        CFG2RESERVED7 = other.CFG2RESERVED7;
      }
      if (other.CFG2RESERVED8 != 0) {
        CFG2RESERVED8 = other.CFG2RESERVED8;
      }
      if (other.CFG2RESERVED9 != 0) {
        CFG2RESERVED9 = other.CFG2RESERVED9;
      }
      if (other.CFG2RESERVED10 != 0) {
        CFG2RESERVED10 = other.CFG2RESERVED10;
      }
      // Unknown fields from both messages are combined instead of one replacing the other.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Reads tags until the input ends, assigning each recognized field and keeping the rest; a
    /// field that appears twice ends with its last value, and fields absent from the input keep
    /// whatever this instance already held.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag not listed below, including a known field number arriving with a different
            // wire type (field 1 as a varint would be tag 8), is stored in _unknownFields rather
            // than discarded, so WriteTo can emit it again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 13: {
            CONFIGURATION2CRC = input.ReadFixed32();
            break;
          }
          case 21: {
            MESHPANID = input.ReadFixed32();
            break;
          }
          // Wire type 2: ReadBytes reads the length prefix and then that many bytes, so a zero
          // length yields an empty value.
          case 26: {
            MESHENCRYPTIONKEY = input.ReadBytes();
            break;
          }
          case 37: {
            VIRTUALID = input.ReadFixed32();
            break;
          }
          case 40: {
            NODETYPE = input.ReadUInt32();
            break;
          }
          case 50: {
            LOCATIONSTRING = input.ReadBytes();
            break;
          }
          case 58: {
            USERID = input.ReadBytes();
            break;
          }
          case 69: {
            TIMESTAMP = input.ReadFixed32();
            break;
          }
          case 72: {
            CFG2RESERVED1 = input.ReadUInt32();
            break;
          }
          case 80: {
            CFG2RESERVED2 = input.ReadUInt32();
            break;
          }
          case 88: {
            CFG2RESERVED3 = input.ReadUInt32();
            break;
          }
          case 96: {
            CFG2RESERVED4 = input.ReadUInt32();
            break;
          }
          case 104: {
            CFG2RESERVED5 = input.ReadUInt32();
            break;
          }
          case 112: {
            CFG2RESERVED6 = input.ReadUInt32();
            break;
          }
          case 120: {
            CFG2RESERVED7 = input.ReadUInt32();
            break;
          }
          // ReadTag returns the decoded varint, so the tag written as the bytes 128, 1 arrives
          // here as the single value 128 for field 16.
          case 128: {
            CFG2RESERVED8 = input.ReadUInt32();
            break;
          }
          case 136: {
            CFG2RESERVED9 = input.ReadUInt32();
            break;
          }
          // Field 18's tag is (18 << 3) | 0 = 144, the last known case; anything beyond it falls
          // to the default branch.
          case 144: {
            CFG2RESERVED10 = input.ReadUInt32();
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
