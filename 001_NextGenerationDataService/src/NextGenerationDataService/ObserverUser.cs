/*
 * Defines a protobuf message holding one user's account and session data, with the copy, equality,
 * hashing and wire encoding and decoding methods that Google.Protobuf expects of an IMessage.
 * Values live in private fields behind properties whose string setters reject null, so every
 * string field is either empty or set. WriteTo and CalculateSize walk the same fields in the same
 * order and both skip defaults, so the computed size matches the bytes written; callers size a
 * buffer with CalculateSize before calling WriteTo. Parsing runs through
 * MergeFrom(CodedInputStream), which keeps unrecognised tags in an unknown-field set so they are
 * written back out.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace NextGenerationDataService {

  /// <summary>
  /// Holds an individual Observer user with email / password for validation
  /// </summary>
  public sealed class ObserverUser : pb::IMessage<ObserverUser> {
    /// <summary>
    /// Shared parser; the factory lambda gives it a fresh empty ObserverUser to fill for each
    /// message it parses, so parsed instances never share state.
    /// </summary>
    private static readonly pb::MessageParser<ObserverUser> _parser = new pb::MessageParser<ObserverUser>(() => new ObserverUser());
    /// <summary>
    /// Holds wire fields whose tags this class does not recognise; stays null until the first such
    /// field arrives, and every method that touches it checks for null or passes it to
    /// UnknownFieldSet helpers.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ObserverUser> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is looked up as the first message type in ObserverUserReflection's file
      // descriptor, so this class has to stay the first message declared there.
      get { return global::NextGenerationDataService.ObserverUserReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ObserverUser() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ObserverUser(ObserverUser other) : this() {
      // Strings are immutable, so copying the references is enough; the Timestamp below is the one
      // mutable field and gets its own clone, so changing one user's expiry does not alter the
      // other's.
      userID_ = other.userID_;
      userName_ = other.userName_;
      fullName_ = other.fullName_;
      roleName_ = other.roleName_;
      email_ = other.email_;
      accessRights_ = other.accessRights_;
      companyName_ = other.companyName_;
      sessionID_ = other.sessionID_;
      sessionExpires_ = other.sessionExpires_ != null ? other.sessionExpires_.Clone() : null;
      passwordHash_ = other.passwordHash_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ObserverUser Clone() {
      // Goes through the copy constructor, so the clone has its own SessionExpires Timestamp.
      return new ObserverUser(this);
    }

    /// <summary>Field number for the "UserID" field.</summary>
    public const int UserIDFieldNumber = 1;
    /// <summary>
    /// Defaults to empty rather than null; proto3 treats the empty string as unset, which is why
    /// WriteTo and CalculateSize skip it.
    /// </summary>
    private string userID_ = "";
    /// <summary>
    /// UUID of the user account in the backend
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string UserID {
      get { return userID_; }
      set {
        // Null is rejected with ArgumentNullException; to clear the field, assign an empty string
        // instead.
        userID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "UserName" field.</summary>
    public const int UserNameFieldNumber = 2;
    private string userName_ = "";
    /// <summary>
    /// Unique Observer user name - in email format
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string UserName {
      get { return userName_; }
      set {
        userName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "FullName" field.</summary>
    public const int FullNameFieldNumber = 3;
    private string fullName_ = "";
    /// <summary>
    /// Full display name of the user
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string FullName {
      get { return fullName_; }
      set {
        fullName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "RoleName" field.</summary>
    public const int RoleNameFieldNumber = 4;
    private string roleName_ = "";
    /// <summary>
    /// Title of the user's role in the company
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string RoleName {
      get { return roleName_; }
      set {
        roleName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Email" field.</summary>
    public const int EmailFieldNumber = 5;
    private string email_ = "";
    /// <summary>
    /// Contact email of the user
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Email {
      get { return email_; }
      set {
        email_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "AccessRights" field.</summary>
    public const int AccessRightsFieldNumber = 6;
    /// <summary>
    /// Zero is the unset value: it is neither written nor merged from another message, so a merge
    /// cannot reset rights back to zero.
    /// </summary>
    private ulong accessRights_;
    /// <summary>
    /// Bitfield of access rights - will vary in use for different systems
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ulong AccessRights {
      get { return accessRights_; }
      set {
        accessRights_ = value;
      }
    }

    /// <summary>Field number for the "CompanyName" field.</summary>
    public const int CompanyNameFieldNumber = 7;
    private string companyName_ = "";
    /// <summary>
    /// Name of the user's company
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string CompanyName {
      get { return companyName_; }
      set {
        companyName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "SessionID" field.</summary>
    public const int SessionIDFieldNumber = 8;
    private string sessionID_ = "";
    /// <summary>
    /// UUID of the user's current session
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string SessionID {
      get { return sessionID_; }
      set {
        sessionID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "SessionExpires" field.</summary>
    public const int SessionExpiresFieldNumber = 9;
    /// <summary>
    /// The only field that can be null; null means absent and suppresses tag 74, whereas a
    /// Timestamp object holding zero is still written.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp sessionExpires_;
    /// <summary>
    /// Date/Time of when the session expires
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Timestamp SessionExpires {
      get { return sessionExpires_; }
      set {
        // Unlike the string setters this accepts null, which clears the expiry.
        sessionExpires_ = value;
      }
    }

    /// <summary>Field number for the "PasswordHash" field.</summary>
    public const int PasswordHashFieldNumber = 10;
    private string passwordHash_ = "";
    /// <summary>
    /// Current password hash - never converted directly into user data
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string PasswordHash {
      get { return passwordHash_; }
      set {
        passwordHash_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ObserverUser);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ObserverUser other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Strings compare by ordinal value, so a case difference in UserName or Email makes two
      // users unequal.
      if (UserID != other.UserID) return false;
      if (UserName != other.UserName) return false;
      if (FullName != other.FullName) return false;
      if (RoleName != other.RoleName) return false;
      if (Email != other.Email) return false;
      if (AccessRights != other.AccessRights) return false;
      if (CompanyName != other.CompanyName) return false;
      if (SessionID != other.SessionID) return false;
      // object.Equals handles either side being null and otherwise defers to Timestamp value
      // equality.
      if (!object.Equals(SessionExpires, other.SessionExpires)) return false;
      if (PasswordHash != other.PasswordHash) return false;
      // Unknown fields take part too, so two users with equal known fields still differ if one
      // carried extra wire data.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Fields at their default are left out of the hash, and two defaults always compare equal in
      // Equals, so equal users always get equal hashes.
      int hash = 1;
      if (UserID.Length != 0) hash ^= UserID.GetHashCode();
      if (UserName.Length != 0) hash ^= UserName.GetHashCode();
      if (FullName.Length != 0) hash ^= FullName.GetHashCode();
      if (RoleName.Length != 0) hash ^= RoleName.GetHashCode();
      if (Email.Length != 0) hash ^= Email.GetHashCode();
      if (AccessRights != 0UL) hash ^= AccessRights.GetHashCode();
      if (CompanyName.Length != 0) hash ^= CompanyName.GetHashCode();
      if (SessionID.Length != 0) hash ^= SessionID.GetHashCode();
      if (sessionExpires_ != null) hash ^= SessionExpires.GetHashCode();
      if (PasswordHash.Length != 0) hash ^= PasswordHash.GetHashCode();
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
      // Each tag is (field number << 3) | wire type: 10 is field 1 with wire type 2, a
      // length-prefixed string; fields still at their default are omitted entirely.
      if (UserID.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(UserID);
      }
      if (UserName.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(UserName);
      }
      if (FullName.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(FullName);
      }
      if (RoleName.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(RoleName);
      }
      if (Email.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Email);
      }
      // Tag 48 is field 6 with wire type 0, a varint, because AccessRights is an integer rather
      // than length-prefixed data.
      if (AccessRights != 0UL) {
        output.WriteRawTag(48);
        output.WriteUInt64(AccessRights);
      }
      if (CompanyName.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(CompanyName);
      }
      if (SessionID.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(SessionID);
      }
      // Tag 74 is field 9, length-prefixed; the Timestamp is written as a nested message carrying
      // its own length.
      if (sessionExpires_ != null) {
        output.WriteRawTag(74);
        output.WriteMessage(SessionExpires);
      }
      if (PasswordHash.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(PasswordHash);
      }
      // Unknown fields go last, after all known fields, so data under tags this class does not
      // know survives a read and write round trip.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Has to mirror WriteTo field for field, since callers allocate exactly this many bytes
      // before writing.
      int size = 0;
      if (UserID.Length != 0) {
        // Every tag in this message is below 128 and fits in one varint byte, hence the 1;
        // ComputeStringSize adds the length prefix and the UTF-8 bytes, so UserID "abc" costs 1 +
        // 1 + 3 = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(UserID);
      }
      if (UserName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(UserName);
      }
      if (FullName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FullName);
      }
      if (RoleName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RoleName);
      }
      if (Email.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Email);
      }
      if (AccessRights != 0UL) {
        // A varint takes one byte per seven bits, so rights of 5 add 1 + 1 = 2 bytes, while a
        // value using the top bit needs 10 varint bytes.
        size += 1 + pb::CodedOutputStream.ComputeUInt64Size(AccessRights);
      }
      if (CompanyName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CompanyName);
      }
      if (SessionID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SessionID);
      }
      if (sessionExpires_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SessionExpires);
      }
      if (PasswordHash.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PasswordHash);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ObserverUser other) {
      // A null source is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so merging in a user whose UserID is empty leaves this
      // UserID untouched.
      if (other.UserID.Length != 0) {
        UserID = other.UserID;
      }
      if (other.UserName.Length != 0) {
        UserName = other.UserName;
      }
      if (other.FullName.Length != 0) {
        FullName = other.FullName;
      }
      if (other.RoleName.Length != 0) {
        RoleName = other.RoleName;
      }
      if (other.Email.Length != 0) {
        Email = other.Email;
      }
      if (other.AccessRights != 0UL) {
        AccessRights = other.AccessRights;
      }
      if (other.CompanyName.Length != 0) {
        CompanyName = other.CompanyName;
      }
      if (other.SessionID.Length != 0) {
        SessionID = other.SessionID;
      }
      // The expiry is merged field by field into an existing Timestamp, created first if absent,
      // instead of being replaced; under proto3 merge rules zero seconds or nanos in the source
      // leave this side's values in place.
      if (other.sessionExpires_ != null) {
        if (sessionExpires_ == null) {
          sessionExpires_ = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        SessionExpires.MergeFrom(other.SessionExpires);
      }
      if (other.PasswordHash.Length != 0) {
        PasswordHash = other.PasswordHash;
      }
      // Unknown fields from both sides are combined, not replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; a field that appears twice
      // is read twice and the later value wins for the strings and the integer.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // The default arm comes first, but C# matches cases by value, not position; an
            // unrecognised tag is stored rather than dropped so it can be written back out.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            UserID = input.ReadString();
            break;
          }
          case 18: {
            UserName = input.ReadString();
            break;
          }
          case 26: {
            FullName = input.ReadString();
            break;
          }
          case 34: {
            RoleName = input.ReadString();
            break;
          }
          case 42: {
            Email = input.ReadString();
            break;
          }
          case 48: {
            AccessRights = input.ReadUInt64();
            break;
          }
          case 58: {
            CompanyName = input.ReadString();
            break;
          }
          case 66: {
            SessionID = input.ReadString();
            break;
          }
          case 74: {
            // A repeated field 9 merges into the Timestamp already read instead of starting fresh.
            if (sessionExpires_ == null) {
              sessionExpires_ = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(sessionExpires_);
            break;
          }
          case 82: {
            PasswordHash = input.ReadString();
            break;
          }
        }
      }
    }

  }

}

#endregion
