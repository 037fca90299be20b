#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Phase1 {

  /// <summary>Holder for the reflection information of the phase1 messages.</summary>
  public static class Phase1Reflection {

    #region Descriptor
    /// <summary>File descriptor for the phase1 messages.</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the field set in the static constructor. C# runs that constructor before any
      // static member of the class is first used, so a caller reading Descriptor gets the built
      // descriptor. If construction threw, the read fails with a TypeInitializationException
      // rather than returning null. The property has no setter, so code outside the class cannot
      // replace the shared descriptor.
      get { return descriptor; }
    }
    /// <summary>
    /// Written only by the static constructor and read only by Descriptor. Every caller in the
    /// application domain shares this single FileDescriptor instance for these messages.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before the class is first used, and the runtime makes other threads wait until it
    /// finishes, so the descriptor needs no lock. The two steps must stay in this order, because
    /// FromGeneratedCode parses the bytes that the Base64 decode produces. Any exception here, such
    /// as a malformed Base64 chunk or a table that does not fit the descriptor, surfaces as a
    /// TypeInitializationException. Every later access to Phase1Reflection then fails the same way.
    /// </summary>
    static Phase1Reflection() {
      // The Base64 text is cut into short literals and joined with string.Concat before decoding,
      // and only the joined whole has meaning. Editing, dropping or reordering one chunk gives
      // either a FormatException from Convert.FromBase64String or bytes that no longer parse as a
      // descriptor. The decoded bytes are a serialized FileDescriptorProto naming the message
      // types and their fields. The name table passed to FromGeneratedCode below must describe the
      // same messages and fields, so the blob and the table have to change together.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CgxwaGFzZTEucHJvdG8SBnBoYXNlMSL0AgoIU3RhdHVzVjESHAoUUkZfRlJB",
            "TUVfVFJJR0dFUl9TUkMYASABKA0SFwoPU0VMRl9ESUFHTk9TVElDGAIgASgN",
            "EhMKC0FMQVJNX1NUQVRFGAMgASgNEhMKC1RFTVBFUkFUVVJFGAQgASgNEhYK",
            "DlBBUkVOVF9BRERSRVNTGAUgASgGEhoKElBBUkVOVF9MSU5LX01FVFJJQxgG",
            "IAEoDRIcChRTVEFUVVNfRlJBTUVfQ09OVEVOVBgHIAEoDRIYChBWSUJfQUND",
            "X1BQX1ZBTFVFGAggASgNEhUKDVZFTF9STVNfVkFMVUUYCSABKA0SFQoNRU5W",
            "MV9QUF9WQUxVRRgKIAEoDRIVCg1FTlYyX1BQX1ZBTFVFGAsgASgNEhUKDUVO",
            "VjNfUFBfVkFMVUUYDCABKA0SFQoNRU5WNF9QUF9WQUxVRRgNIAEoDRIRCglU",
            "SU1FU1RBTVAYDiABKAcSFQoNQkFUVEVSWV9MRVZFTBgPIAEoDSLMFgoPQ29u",
            "ZmlndXJhdGlvblYxEhkKEUNPTkZJR1VSQVRJT05fQ1JDGAEgASgHEhMKC1Rf",
            "TUVBU19TTE9UGAIgASgNEhMKC0ZNQVhfQ09ORklHGAMgASgNEhUKDUFDQ19N",
            "RUFTX1JBVEUYBCABKA0SFwoPQUNDX05VTV9TQU1QTEVTGAUgASgNEhkKEUFD",
            "Q19UV0ZfU0FWRV9SQVRFGAYgASgNEhcKD0FDQ19QUF9ISUdIX1RSSBgHIAEo",
            "DRIcChRBQ0NfUFBfSElHSF9ISUdIX1RSSBgIIAEoDRIWCg5BQ0NfUFBfTE9X",
            "X1RSSBgJIAEoDRIaChJBQ0NfUFBfTE9XX0xPV19UUkgYCiABKA0SGAoQQUND",
            "X1BQX0FMQVJNX0hZUxgLIAEoDRIWCg5BQ0NfUFBfQUxBUk1fThgMIAEoDRIW",
            "Cg5BQ0NfUFBfQUxBUk1fTRgNIAEoDRIjChtBQ0NfUFBfU1RBVFVTX0ZSQU1F",
            "X1RSSUdHRVIYDiABKA0SGgoSQUNDX1BQX1RXRl9UUklHR0VSGA8gASgNEhUK",
            "DVZFTF9NRUFTX1JBVEUYECABKA0SFwoPVkVMX05VTV9TQU1QTEVTGBEgASgN",
            "EhkKEVZFTF9UV0ZfU0FWRV9SQVRFGBIgASgNEhgKEFZFTF9STVNfSElHSF9U",
            "UkgYEyABKA0SHQoVVkVMX1JNU19ISUdIX0hJR0hfVFJIGBQgASgNEhcKD1ZF",
            "TF9STVNfTE9XX1RSSBgVIAEoDRIbChNWRUxfUk1TX0xPV19MT1dfVFJIGBYg",
            "ASgNEhkKEVZFTF9STVNfQUxBUk1fSFlTGBcgASgNEhcKD1ZFTF9STVNfQUxB",
            "Uk1fThgYIAEoDRIXCg9WRUxfUk1TX0FMQVJNX00YGSABKA0SJAocVkVMX1JN",
            "U19TVEFUVVNfRlJBTUVfVFJJR0dFUhgaIAEoDRIbChNWRUxfUk1TX1RXRl9U",
            "UklHR0VSGBsgASgNEhYKDkVOVjFfTUVBU19SQVRFGBwgASgNEhgKEEVOVjFf",
            "TlVNX1NBTVBMRVMYHSABKA0SGgoSRU5WMV9UV0ZfU0FWRV9SQVRFGB4gASgN",
            "EhgKEEVOVjFfUFBfSElHSF9UUkgYHyABKA0SHQoVRU5WMV9QUF9ISUdIX0hJ",
            "R0hfVFJIGCAgASgNEhcKD0VOVjFfUFBfTE9XX1RSSBghIAEoDRIbChNFTlYx",
            "X1BQX0xPV19MT1dfVFJIGCIgASgNEhkKEUVOVjFfUFBfQUxBUk1fSFlTGCMg",
            "ASgNEhcKD0VOVjFfUFBfQUxBUk1fThgkIAEoDRIXCg9FTlYxX1BQX0FMQVJN",
            "X00YJSABKA0SIQoZRU5WMV9TVEFUVVNfRlJBTUVfVFJJR0dFUhgmIAEoDRIY",
            "ChBFTlYxX1RXRl9UUklHR0VSGCcgASgNEhYKDkVOVjJfTUVBU19SQVRFGCgg",
            "ASgNEhgKEEVOVjJfTlVNX1NBTVBMRVMYKSABKA0SGgoSRU5WMl9UV0ZfU0FW",
            "RV9SQVRFGCogASgNEhgKEEVOVjJfUFBfSElHSF9UUkgYKyABKA0SHQoVRU5W",
            "Ml9QUF9ISUdIX0hJR0hfVFJIGCwgASgNEhcKD0VOVjJfUFBfTE9XX1RSSBgt",
            "IAEoDRIbChNFTlYyX1BQX0xPV19MT1dfVFJIGC4gASgNEhkKEUVOVjJfUFBf",
            "QUxBUk1fSFlTGC8gASgNEhcKD0VOVjJfUFBfQUxBUk1fThgwIAEoDRIXCg9F",
            "TlYyX1BQX0FMQVJNX00YMSABKA0SIQoZRU5WMl9TVEFUVVNfRlJBTUVfVFJJ",
            "R0dFUhgyIAEoDRIYChBFTlYyX1RXRl9UUklHR0VSGDMgASgNEhYKDkVOVjNf",
            "TUVBU19SQVRFGDQgASgNEhgKEEVOVjNfTlVNX1NBTVBMRVMYNSABKA0SGgoS",
            "RU5WM19UV0ZfU0FWRV9SQVRFGDYgASgNEhgKEEVOVjNfUFBfSElHSF9UUkgY",
            "NyABKA0SHQoVRU5WM19QUF9ISUdIX0hJR0hfVFJIGDggASgNEhcKD0VOVjNf",
            "UFBfTE9XX1RSSBg5IAEoDRIbChNFTlYzX1BQX0xPV19MT1dfVFJIGDogASgN",
            "EhkKEUVOVjNfUFBfQUxBUk1fSFlTGDsgASgNEhcKD0VOVjNfUFBfQUxBUk1f",
            "Thg8IAEoDRIXCg9FTlYzX1BQX0FMQVJNX00YPSABKA0SIQoZRU5WM19TVEFU",
            "VVNfRlJBTUVfVFJJR0dFUhg+IAEoDRIYChBFTlYzX1RXRl9UUklHR0VSGD8g",
            "ASgNEhYKDkVOVjRfTUVBU19SQVRFGEAgASgNEhgKEEVOVjRfTlVNX1NBTVBM",
            "RVMYQSABKA0SGgoSRU5WNF9UV0ZfU0FWRV9SQVRFGEIgASgNEhgKEEVOVjRf",
            "UFBfSElHSF9UUkgYQyABKA0SHQoVRU5WNF9QUF9ISUdIX0hJR0hfVFJIGEQg",
            "ASgNEhcKD0VOVjRfUFBfTE9XX1RSSBhFIAEoDRIbChNFTlY0X1BQX0xPV19M",
            "T1dfVFJIGEYgASgNEhkKEUVOVjRfUFBfQUxBUk1fSFlTGEcgASgNEhcKD0VO",
            "VjRfUFBfQUxBUk1fThhIIAEoDRIXCg9FTlY0X1BQX0FMQVJNX00YSSABKA0S",
            "IQoZRU5WNF9TVEFUVVNfRlJBTUVfVFJJR0dFUhhKIAEoDRIYChBFTlY0X1RX",
            "Rl9UUklHR0VSGEsgASgNEhYKDlRFTVBfTUVBU19SQVRFGEwgASgNEhUKDVRF",
            "TVBfSElHSF9UUkgYTSABKA0SGgoSVEVNUF9ISUdIX0hJR0hfVFJIGE4gASgN",
            "EhQKDFRFTVBfTE9XX1RSSBhPIAEoDRIYChBURU1QX0xPV19MT1dfVFJIGFAg",
            "ASgNEhYKDlRFTVBfQUxBUk1fSFlTGFEgASgNEhQKDFRFTVBfQUxBUk1fThhS",
            "IAEoDRIUCgxURU1QX0FMQVJNX00YUyABKA0SIQoZVEVNUF9TVEFUVVNfRlJB",
            "TUVfVFJJR0dFUhhUIAEoDRIYChBURU1QX1RXRl9UUklHR0VSGFUgASgNEhYK",
            "DlNUQVRVU19UWF9SQVRFGFYgASgNEhcKD1NUQVRVUzJfVFhfUkFURRhXIAEo",
            "DRIgChhBQ0NfTUVBU19SQVRFX05PVF9OT1JNQUwYWCABKA0SIAoYVkVMX01F",
            "QVNfUkFURV9OT1RfTk9STUFMGFkgASgNEiEKGUVOVjFfTUVBU19SQVRFX05P",
            "VF9OT1JNQUwYWiABKA0SIQoZRU5WMl9NRUFTX1JBVEVfTk9UX05PUk1BTBhb",
            "IAEoDRIhChlFTlYzX01FQVNfUkFURV9OT1RfTk9STUFMGFwgASgNEiEKGUVO",
            "VjRfTUVBU19SQVRFX05PVF9OT1JNQUwYXSABKA0SIQoZVEVNUF9NRUFTX1JB",
            "VEVfTk9UX05PUk1BTBheIAEoDRIhChlTVElMTEFMSVZFX0hFQVJUQkVBVF9U",
            "SU1FGF8gASgNEhkKEUZXX1VQREFURV9USU1FT1VUGGAgASgNEhYKDkNGR19S",
            "RVNFUlZFRF8xGGEgASgNEhYKDkNGR19SRVNFUlZFRF8yGGIgASgNEhYKDkNG",
            "R19SRVNFUlZFRF8zGGMgASgNEhYKDkNGR19SRVNFUlZFRF80GGQgASgNEhYK",
            "DkNGR19SRVNFUlZFRF81GGUgASgNEhYKDkNGR19SRVNFUlZFRF82GGYgASgN",
            "EhYKDkNGR19SRVNFUlZFRF83GGcgASgNEhYKDkNGR19SRVNFUlZFRF84GGgg",
            "ASgNEhYKDkNGR19SRVNFUlZFRF85GGkgASgNEhcKD0NGR19SRVNFUlZFRF8x",
            "MBhqIAEoDSLCAgoMRGF0YVN0cmVhbVYxEhUKDU9WRVJBTExfVkFMVUUYASAB",
            "KA0SEwoLQUxBUk1fU1RBVEUYAiABKA0SEwoLVEVNUEVSQVRVUkUYAyABKA0S",
            "EQoJVElNRVNUQU1QGAQgASgHEhcKD1RPVEFMX0ZSQUdNRU5UUxgFIAEoDRIT",
            "CgtGUkFHTUVOVF9JRBgGIAEoDRIYChBEQVRBU1RSRUFNX0NSQzMyGAcgASgH",
            "EhEKB0FDQ19UV0YYCCABKAxIABIRCgdWRUxfVFdGGAkgASgMSAASEgoIRU5W",
            "MV9UV0YYCiABKAxIABISCghFTlYyX1RXRhgLIAEoDEgAEhIKCEVOVjNfVFdG",
            "GAwgASgMSAASEgoIRU5WNF9UV0YYDSABKAxIABIWCgxURU1QX0hJU1RPUlkY",
            "DiABKAxIAEIICgZTdHJlYW0imQEKCUNvbW1hbmRWMRIWCg5TRU5TT1JfQ09N",
            "TUFORBgBIAEoDRIdChVNRUFTVVJFTUVOVF9DTURfUEFSQU0YAiABKA0SIAoY",
            "U0VORF9NRUFTVVJFRF9EQVRBX1BBUkFNGAMgASgNEiUKHVNFTkRfTUVBU1VS",
            "RURfREFUQV9GUkFHTUVOVElEGAQgASgNEgwKBFdIRU4YBSABKAci8QEKCVN0",
            "YXR1czJWMRISCgpWSVJUVUFMX0lEGAEgASgHEhQKDFNFTlNPUl9IV19JRBgC",
            "IAEoBBIYChBIQVJEV0FSRV9WRVJTSU9OGAMgASgNEhgKEEZJUk1XQVJFX1ZF",
            "UlNJT04YBCABKA0SEwoLREVWSUNFX1RZUEUYBSABKA0SEQoJVElNRVNUQU1Q",
            "GAYgASgHEhEKCU5PREVfVFlQRRgHIAEoDRIZChFDT05GSUdVUkFUSU9OX0NS",
            "QxgIIAEoBxIXCg9URU1QRVJBVFVSRV9NQVgYCSABKA0SFwoPVEVNUEVSQVRV",
            "UkVfTUlOGAogASgNIr8DChBDb25maWd1cmF0aW9uMlYxEhoKEkNPTkZJR1VS",
            "QVRJT04yX0NSQxgBIAEoBxITCgtNRVNIX1BBTl9JRBgCIAEoBxIbChNNRVNI",
            "X0VOQ1JZUFRJT05fS0VZGAMgASgMEhIKClZJUlRVQUxfSUQYBCABKAcSEQoJ",
            "Tk9ERV9UWVBFGAUgASgNEhcKD0xPQ0FUSU9OX1NUUklORxgGIAEoDBIPCgdV",
            "U0VSX0lEGAcgASgMEhEKCVRJTUVTVEFNUBgIIAEoBxIXCg9DRkcyX1JFU0VS",
            "VkVEXzEYCSABKA0SFwoPQ0ZHMl9SRVNFUlZFRF8yGAogASgNEhcKD0NGRzJf",
            "UkVTRVJWRURfMxgLIAEoDRIXCg9DRkcyX1JFU0VSVkVEXzQYDCABKA0SFwoP",
            "Q0ZHMl9SRVNFUlZFRF81GA0gASgNEhcKD0NGRzJfUkVTRVJWRURfNhgOIAEo",
            "DRIXCg9DRkcyX1JFU0VSVkVEXzcYDyABKA0SFwoPQ0ZHMl9SRVNFUlZFRF84",
            "GBAgASgNEhcKD0NGRzJfUkVTRVJWRURfORgRIAEoDRIYChBDRkcyX1JFU0VS",
            "VkVEXzEwGBIgASgNIsIEChJDb25maWd1cmF0aW9uMk5CVjESGgoSQ09ORklH",
            "VVJBVElPTjJfQ1JDGAEgASgHEhcKD0xPQ0FUSU9OX1NUUklORxgCIAEoDBIP",
            "CgdVU0VSX0lEGAMgASgMEhEKCVRJTUVTVEFNUBgEIAEoBxITCgtERVZJQ0Vf",
            "VVVJRBgKIAEoDBIRCglYNTA5X0NFUlQYCyABKAwSGgoSREVWSUNFX1BSSVZB",
            "VEVfS0VZGAwgASgMEhQKDFJPT1RfQ0FfQ0VSVBgNIAEoDBIVCg1JT1RfRU5E",
            "X1BPSU5UGA4gASgMEhsKE0lPVF9URUxFTUVUUllfVE9QSUMYDyABKAwSGAoQ",
            "SU9UX0VWRU5UU19UT1BJQxgQIAEoDBIYChBJT1RfU0hBRE9XX1RPUElDGBEg",
            "ASgMEhYKDklPVF9KT0JTX1RPUElDGBIgASgMEhcKD0NGRzJfUkVTRVJWRURf",
            "MRgeIAEoDRIXCg9DRkcyX1JFU0VSVkVEXzIYHyABKA0SFwoPQ0ZHMl9SRVNF",
            "UlZFRF8zGCAgASgNEhcKD0NGRzJfUkVTRVJWRURfNBghIAEoDRIXCg9DRkcy",
            "X1JFU0VSVkVEXzUYIiABKA0SFwoPQ0ZHMl9SRVNFUlZFRF82GCMgASgNEhcK",
            "D0NGRzJfUkVTRVJWRURfNxgkIAEoDRIXCg9DRkcyX1JFU0VSVkVEXzgYJSAB",
            "KA0SFwoPQ0ZHMl9SRVNFUlZFRF85GCYgASgNEhgKEENGRzJfUkVTRVJWRURf",
            "MTAYJyABKA0iOQoGU3RhdHVzEiQKCFN0YXR1c1YxGAEgASgLMhAucGhhc2Ux",
            "LlN0YXR1c1YxSABCCQoHVmVyc2lvbiJOCg1Db25maWd1cmF0aW9uEjIKD0Nv",
            "bmZpZ3VyYXRpb25WMRgBIAEoCzIXLnBoYXNlMS5Db25maWd1cmF0aW9uVjFI",
            "AEIJCgdWZXJzaW9uIkUKCkRhdGFTdHJlYW0SLAoMRGF0YVN0cmVhbVYxGAEg",
            "ASgLMhQucGhhc2UxLkRhdGFTdHJlYW1WMUgAQgkKB1ZlcnNpb24iPAoHQ29t",
            "bWFuZBImCglDb21tYW5kVjEYASABKAsyES5waGFzZTEuQ29tbWFuZFYxSABC",
            "CQoHVmVyc2lvbiI8CgdTdGF0dXMyEiYKCVN0YXR1czJWMRgBIAEoCzIRLnBo",
            "YXNlMS5TdGF0dXMyVjFIAEIJCgdWZXJzaW9uIosBCg5Db25maWd1cmF0aW9u",
            "MhI0ChBDb25maWd1cmF0aW9uMlYxGAEgASgLMhgucGhhc2UxLkNvbmZpZ3Vy",
            "YXRpb24yVjFIABI4ChJDb25maWd1cmF0aW9uMk5CVjEYAiABKAsyGi5waGFz",
            "ZTEuQ29uZmlndXJhdGlvbjJOQlYxSABCCQoHVmVyc2lvbmIGcHJvdG8z"));
      // The empty dependency array means the descriptor imports no other file, and the null enum
      // list means no enum is bound. Each GeneratedClrTypeInfo gives a class, its parser, its
      // property names and its oneof names, then null for nested enums and nested types. The
      // runtime pairs entries with messages, and names with fields and oneofs, by position, so the
      // order matters. For example, Status has one property, StatusV1, and one oneof, Version. A
      // oneof holds at least one field, so StatusV1 is that field, and a Status carries either a
      // StatusV1 or nothing.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(StatusV1), StatusV1.Parser, new[]{ "RFFRAMETRIGGERSRC", "SELFDIAGNOSTIC", "ALARMSTATE", "TEMPERATURE", "PARENTADDRESS", "PARENTLINKMETRIC", "STATUSFRAMECONTENT", "VIBACCPPVALUE", "VELRMSVALUE", "ENV1PPVALUE", "ENV2PPVALUE", "ENV3PPVALUE", "ENV4PPVALUE", "TIMESTAMP", "BATTERYLEVEL" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ConfigurationV1), ConfigurationV1.Parser, new[]{ "CONFIGURATIONCRC", "TMEASSLOT", "FMAXCONFIG", "ACCMEASRATE", "ACCNUMSAMPLES", "ACCTWFSAVERATE", "ACCPPHIGHTRH", "ACCPPHIGHHIGHTRH", "ACCPPLOWTRH", "ACCPPLOWLOWTRH", "ACCPPALARMHYS", "ACCPPALARMN", "ACCPPALARMM", "ACCPPSTATUSFRAMETRIGGER", "ACCPPTWFTRIGGER", "VELMEASRATE", "VELNUMSAMPLES", "VELTWFSAVERATE", "VELRMSHIGHTRH", "VELRMSHIGHHIGHTRH", "VELRMSLOWTRH", "VELRMSLOWLOWTRH", "VELRMSALARMHYS", "VELRMSALARMN", "VELRMSALARMM", "VELRMSSTATUSFRAMETRIGGER", "VELRMSTWFTRIGGER", "ENV1MEASRATE", "ENV1NUMSAMPLES", "ENV1TWFSAVERATE", "ENV1PPHIGHTRH", "ENV1PPHIGHHIGHTRH", "ENV1PPLOWTRH", "ENV1PPLOWLOWTRH", "ENV1PPALARMHYS", "ENV1PPALARMN", "ENV1PPALARMM", "ENV1STATUSFRAMETRIGGER", "ENV1TWFTRIGGER", "ENV2MEASRATE", "ENV2NUMSAMPLES", "ENV2TWFSAVERATE", "ENV2PPHIGHTRH", "ENV2PPHIGHHIGHTRH", "ENV2PPLOWTRH", "ENV2PPLOWLOWTRH", "ENV2PPALARMHYS", "ENV2PPALARMN", "ENV2PPALARMM", "ENV2STATUSFRAMETRIGGER", "ENV2TWFTRIGGER", "ENV3MEASRATE", "ENV3NUMSAMPLES", "ENV3TWFSAVERATE", "ENV3PPHIGHTRH", "ENV3PPHIGHHIGHTRH", "ENV3PPLOWTRH", "ENV3PPLOWLOWTRH", "ENV3PPALARMHYS", "ENV3PPALARMN", "ENV3PPALARMM", "ENV3STATUSFRAMETRIGGER", "ENV3TWFTRIGGER", "ENV4MEASRATE", "ENV4NUMSAMPLES", "ENV4TWFSAVERATE", "ENV4PPHIGHTRH", "ENV4PPHIGHHIGHTRH", "ENV4PPLOWTRH", "ENV4PPLOWLOWTRH", "ENV4PPALARMHYS", "ENV4PPALARMN", "ENV4PPALARMM", "ENV4STATUSFRAMETRIGGER", "ENV4TWFTRIGGER", "TEMPMEASRATE", "TEMPHIGHTRH", "TEMPHIGHHIGHTRH", "TEMPLOWTRH", "TEMPLOWLOWTRH", "TEMPALARMHYS", "TEMPALARMN", "TEMPALARMM", "TEMPSTATUSFRAMETRIGGER", "TEMPTWFTRIGGER", "STATUSTXRATE", "STATUS2TXRATE", "ACCMEASRATENOTNORMAL", "VELMEASRATENOTNORMAL", "ENV1MEASRATENOTNORMAL", "ENV2MEASRATENOTNORMAL", "ENV3MEASRATENOTNORMAL", "ENV4MEASRATENOTNORMAL", "TEMPMEASRATENOTNORMAL", "STILLALIVEHEARTBEATTIME", "FWUPDATETIMEOUT", "CFGRESERVED1", "CFGRESERVED2", "CFGRESERVED3", "CFGRESERVED4", "CFGRESERVED5", "CFGRESERVED6", "CFGRESERVED7", "CFGRESERVED8", "CFGRESERVED9", "CFGRESERVED10" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DataStreamV1), DataStreamV1.Parser, new[]{ "OVERALLVALUE", "ALARMSTATE", "TEMPERATURE", "TIMESTAMP", "TOTALFRAGMENTS", "FRAGMENTID", "DATASTREAMCRC32", "ACCTWF", "VELTWF", "ENV1TWF", "ENV2TWF", "ENV3TWF", "ENV4TWF", "TEMPHISTORY" }, new[]{ "Stream" }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(CommandV1), CommandV1.Parser, new[]{ "SENSORCOMMAND", "MEASUREMENTCMDPARAM", "SENDMEASUREDDATAPARAM", "SENDMEASUREDDATAFRAGMENTID", "WHEN" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(Status2V1), Status2V1.Parser, new[]{ "VIRTUALID", "SENSORHWID", "HARDWAREVERSION", "FIRMWAREVERSION", "DEVICETYPE", "TIMESTAMP", "NODETYPE", "CONFIGURATIONCRC", "TEMPERATUREMAX", "TEMPERATUREMIN" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(Configuration2V1), Configuration2V1.Parser, new[]{ "CONFIGURATION2CRC", "MESHPANID", "MESHENCRYPTIONKEY", "VIRTUALID", "NODETYPE", "LOCATIONSTRING", "USERID", "TIMESTAMP", "CFG2RESERVED1", "CFG2RESERVED2", "CFG2RESERVED3", "CFG2RESERVED4", "CFG2RESERVED5", "CFG2RESERVED6", "CFG2RESERVED7", "CFG2RESERVED8", "CFG2RESERVED9", "CFG2RESERVED10" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(Configuration2NBV1), Configuration2NBV1.Parser, new[]{ "CONFIGURATION2CRC", "LOCATIONSTRING", "USERID", "TIMESTAMP", "DEVICEUUID", "X509CERT", "DEVICEPRIVATEKEY", "ROOTCACERT", "IOTENDPOINT", "IOTTELEMETRYTOPIC", "IOTEVENTSTOPIC", "IOTSHADOWTOPIC", "IOTJOBSTOPIC", "CFG2RESERVED1", "CFG2RESERVED2", "CFG2RESERVED3", "CFG2RESERVED4", "CFG2RESERVED5", "CFG2RESERVED6", "CFG2RESERVED7", "CFG2RESERVED8", "CFG2RESERVED9", "CFG2RESERVED10" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(Status), Status.Parser, new[]{ "StatusV1" }, new[]{ "Version" }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(Configuration), Configuration.Parser, new[]{ "ConfigurationV1" }, new[]{ "Version" }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(DataStream), DataStream.Parser, new[]{ "DataStreamV1" }, new[]{ "Version" }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(Command), Command.Parser, new[]{ "CommandV1" }, new[]{ "Version" }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(Status2), Status2.Parser, new[]{ "Status2V1" }, new[]{ "Version" }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(Configuration2), Configuration2.Parser, new[]{ "Configuration2V1", "Configuration2NBV1" }, new[]{ "Version" }, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
