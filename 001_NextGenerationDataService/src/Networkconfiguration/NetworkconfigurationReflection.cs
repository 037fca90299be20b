#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Networkconfiguration {

  /// <summary>Holder for reflection information generated from networkconfiguration.proto</summary>
  public static class NetworkconfigurationReflection {

    #region Descriptor
    /// <summary>
    /// The runtime finishes the static constructor before any static member is read, so this getter
    /// never sees the field unset. If decoding or descriptor building fails, every access throws
    /// TypeInitializationException instead.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      // Each read returns the same instance that the static constructor built.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor and never reset, so it holds one shared descriptor
    /// for the life of the process.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this at most once per application domain and blocks other threads until it
    /// finishes, so concurrent first readers all get the same descriptor.
    /// </summary>
    static NetworkconfigurationReflection() {
      // Concat glues the fragments into one base64 string, so their order and exact characters
      // matter: changing a piece makes FromBase64String throw FormatException or yields bytes that
      // the descriptor parser rejects.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChpuZXR3b3JrY29uZmlndXJhdGlvbi5wcm90bxIUbmV0d29ya2NvbmZpZ3Vy",
            "YXRpb24i2xYKFE5ldHdvcmtDb25maWd1cmF0aW9uEmIKFElQX0FERFJFU1NJ",
            "TkdfTUVUSE9EGAEgASgOMkQubmV0d29ya2NvbmZpZ3VyYXRpb24uTmV0d29y",
            "a0NvbmZpZ3VyYXRpb24uRU5VTV9JUF9BRERSRVNTSU5HX01FVEhPRBISCgpJ",
            "UF9BRERSRVNTGAIgASgJEhYKDklQX1NVQk5FVF9NQVNLGAMgASgJEhoKEklQ",
            "X0RFRkFVTFRfR0FURVdBWRgEIAEoCRIWCg5JUF9QUklNQVJZX0ROUxgFIAEo",
            "CRIYChBJUF9TRUNPTkRBUllfRE5TGAYgASgJEhEKCVdJRklfU1NJRBgHIAEo",
            "CRIVCg1XSUZJX1BBU1NXT1JEGAggASgMEmAKE01PQklMRV9TRVJWSUNFX1RZ",
            "UEUYCSABKA4yQy5uZXR3b3JrY29uZmlndXJhdGlvbi5OZXR3b3JrQ29uZmln",
            "dXJhdGlvbi5FTlVNX01PQklMRV9TRVJWSUNFX1RZUEUSEgoKTU9CSUxFX1BJ",
            "ThgKIAEoDBISCgpNT0JJTEVfQVBOGAsgASgJEloKEE1PQklMRV9BVVRIX1RZ",
            "UEUYDCABKA4yQC5uZXR3b3JrY29uZmlndXJhdGlvbi5OZXR3b3JrQ29uZmln",
            "dXJhdGlvbi5FTlVNX01PQklMRV9BVVRIX1RZUEUSFwoPTU9CSUxFX1VTRVJO",
            "QU1FGA0gASgJEhcKD01PQklMRV9QQVNTV09SRBgOIAEoDBIXCg9DT05ORUNU",
            "SU9OX1RZUEUYDyABKA0SHwoXRVRIRVJORVRfUkVQT1JUX1RJTUVPVVQYECAB",
            "KA0SGwoTV0lGSV9SRVBPUlRfVElNRU9VVBgRIAEoDRIdChVNT0JJTEVfUkVQ",
            "T1JUX1RJTUVPVVQYEiABKA0SFAoMQ09VTlRSWV9DT0RFGBMgASgJEmIKFE1P",
            "QklMRV9TSU1fU0VMRUNUSU9OGBQgASgOMkQubmV0d29ya2NvbmZpZ3VyYXRp",
            "b24uTmV0d29ya0NvbmZpZ3VyYXRpb24uRU5VTV9NT0JJTEVfU0lNX1NFTEVD",
            "VElPThJWCg5NT0JJTEVfUk9BTUlORxgVIAEoDjI+Lm5ldHdvcmtjb25maWd1",
            "cmF0aW9uLk5ldHdvcmtDb25maWd1cmF0aW9uLkVOVU1fTU9CSUxFX1JPQU1J",
            "TkcSXgoSV0lGSV9TRUNVUklUWV9NT0RFGBYgASgOMkIubmV0d29ya2NvbmZp",
            "Z3VyYXRpb24uTmV0d29ya0NvbmZpZ3VyYXRpb24uRU5VTV9XSUZJX1NFQ1VS",
            "SVRZX01PREUScgocV0lGSV9FQVBfQVVUSEVOVElDQVRJT05fVFlQRRgXIAEo",
            "DjJMLm5ldHdvcmtjb25maWd1cmF0aW9uLk5ldHdvcmtDb25maWd1cmF0aW9u",
            "LkVOVU1fV0lGSV9FQVBfQVVUSEVOVElDQVRJT05fVFlQRRIfChdXSUZJX0NM",
            "SUVOVF9DRVJUSUZJQ0FURRgYIAEoDBIbChNXSUZJX0NBX0NFUlRJRklDQVRF",
            "GBkgASgMEhgKEFdJRklfUFJJVkFURV9LRVkYGiABKAwSIwobV0lGSV9QUklW",
            "QVRFX0tFWV9QQVNTUEhSQVNFGBsgASgMEnoKIFdJRklfUFJJVkFURV9LRVlf",
            "UEFTU1BIUkFTRV9GU0lEGBwgASgOMlAubmV0d29ya2NvbmZpZ3VyYXRpb24u",
            "TmV0d29ya0NvbmZpZ3VyYXRpb24uRU5VTV9XSUZJX1BSSVZBVEVfS0VZX1BB",
            "U1NQSFJBU0VfRlNJRBIgChhXSUZJX0VBUF9JREVOVElUWV9TVFJJTkcYHSAB",
            "KAkSJAocV0lGSV9FQVBfQU5PTllNT1VTX0lEX1NUUklORxgeIAEoCRInCh9X",
            "SUZJX1BIQVNFMl9BVVRIRU5USUNBVElPTl9UWVBFGB8gASgJEhoKEldJRklf",
            "U1VCSkVDVF9NQVRDSBggIAEoCRImCh5XSUZJX0FMVEVSTkFUSVZFX1NVQkpF",
            "Q1RfTUFUQ0gYISABKAkSGQoRV0lGSV9ET01BSU5fTUFUQ0gYIiABKAkSIAoY",
            "V0lGSV9ET01BSU5fU1VGRklYX01BVENIGCMgASgJElIKDFdJRklfQU5URU5O",
            "QRgkIAEoDjI8Lm5ldHdvcmtjb25maWd1cmF0aW9uLk5ldHdvcmtDb25maWd1",
            "cmF0aW9uLkVOVU1fV0lGSV9BTlRFTk5BElYKDk1PQklMRV9BTlRFTk5BGCUg",
            "ASgOMj4ubmV0d29ya2NvbmZpZ3VyYXRpb24uTmV0d29ya0NvbmZpZ3VyYXRp",
            "b24uRU5VTV9NT0JJTEVfQU5URU5OQSJoChlFTlVNX0lQX0FERFJFU1NJTkdf",
            "TUVUSE9EEiIKHkVOVU1fSVBfQUREUkVTU0lOR19NRVRIT0RfREhDUBAAEicK",
            "I0VOVU1fSVBfQUREUkVTU0lOR19NRVRIT0RfU1RBVElDX0lQEAEifwoYRU5V",
            "TV9NT0JJTEVfU0VSVklDRV9UWVBFEh8KG0VOVU1fTU9CSUxFX1NFUlZJQ0Vf",
            "VFlQRV8zRxAAEh8KG0VOVU1fTU9CSUxFX1NFUlZJQ0VfVFlQRV80RxABEiEK",
            "HUVOVU1fTU9CSUxFX1NFUlZJQ0VfVFlQRV8zRzRHEAIidgoVRU5VTV9NT0JJ",
            "TEVfQVVUSF9UWVBFEh4KGkVOVU1fTU9CSUxFX0FVVEhfVFlQRV9OT05FEAAS",
            "HQoZRU5VTV9NT0JJTEVfQVVUSF9UWVBFX1BBUBABEh4KGkVOVU1fTU9CSUxF",
            "X0FVVEhfVFlQRV9DSEFQEAIiagoZRU5VTV9NT0JJTEVfU0lNX1NFTEVDVElP",
            "ThIlCiFFTlVNX01PQklMRV9TSU1fU0VMRUNUSU9OX0VYVENBUkQQABImCiJF",
            "TlVNX01PQklMRV9TSU1fU0VMRUNUSU9OX0VNQkVEREVEEAEiWAoTRU5VTV9N",
            "T0JJTEVfUk9BTUlORxIfChtFTlVNX01PQklMRV9ST0FNSU5HX0VOQUJMRUQQ",
            "ABIgChxFTlVNX01PQklMRV9ST0FNSU5HX0RJU0FCTEVEEAEiZwoXRU5VTV9X",
            "SUZJX1NFQ1VSSVRZX01PREUSJAogRU5VTV9XSUZJX1NFQ1VSSVRZX01PREVf",
            "UEVSU09OQUwQABImCiJFTlVNX1dJRklfU0VDVVJJVFlfTU9ERV9FTlRFUlBS",
            "SVNFEAEipgEKIUVOVU1fV0lGSV9FQVBfQVVUSEVOVElDQVRJT05fVFlQRRIp",
            "CiVFTlVNX1dJRklfRUFQX0FVVEhFTlRJQ0FUSU9OX1RZUEVfVExTEAASKgom",
            "RU5VTV9XSUZJX0VBUF9BVVRIRU5USUNBVElPTl9UWVBFX1RUTFMQARIqCiZF",
            "TlVNX1dJRklfRUFQX0FVVEhFTlRJQ0FUSU9OX1RZUEVfUEVBUBACIoQBCiVF",
            "TlVNX1dJRklfUFJJVkFURV9LRVlfUEFTU1BIUkFTRV9GU0lEEiwKKEVOVU1f",
            "V0lGSV9QUklWQVRFX0tFWV9QQVNTUEhSQVNFX0ZTSURfT04QABItCilFTlVN",
            "X1dJRklfUFJJVkFURV9LRVlfUEFTU1BIUkFTRV9GU0lEX09GRhABIlMKEUVO",
            "VU1fV0lGSV9BTlRFTk5BEh4KGkVOVU1fV0lGSV9BTlRFTk5BX0lOVEVSTkFM",
            "EAASHgoaRU5VTV9XSUZJX0FOVEVOTkFfRVhURVJOQUwQASJZChNFTlVNX01P",
            "QklMRV9BTlRFTk5BEiAKHEVOVU1fTU9CSUxFX0FOVEVOTkFfSU5URVJOQUwQ",
            "ABIgChxFTlVNX01PQklMRV9BTlRFTk5BX0VYVEVSTkFMEAFiBnByb3RvMw=="));
      // The empty FileDescriptor array means no other proto files are loaded as dependencies. The
      // outer GeneratedClrTypeInfo passes null because there are no file-level enums, and it has
      // one nested entry for the NetworkConfiguration message. That entry supplies the message's
      // Parser and 37 property names, which the library pairs with the descriptor's fields by
      // position, so the first name goes with the first field. Null means the message has no oneof
      // groups, and the ten enum types are matched to the message's nested enums in declaration
      // order. The trailing null means there are no nested message types. If a field or enum is
      // added to the serialized descriptor without changing these arrays to match, names and types
      // get paired with the wrong entries or descriptor building fails.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Networkconfiguration.NetworkConfiguration), global::Networkconfiguration.NetworkConfiguration.Parser, new[]{ "IPADDRESSINGMETHOD", "IPADDRESS", "IPSUBNETMASK", "IPDEFAULTGATEWAY", "IPPRIMARYDNS", "IPSECONDARYDNS", "WIFISSID", "WIFIPASSWORD", "MOBILESERVICETYPE", "MOBILEPIN", "MOBILEAPN", "MOBILEAUTHTYPE", "MOBILEUSERNAME", "MOBILEPASSWORD", "CONNECTIONTYPE", "ETHERNETREPORTTIMEOUT", "WIFIREPORTTIMEOUT", "MOBILEREPORTTIMEOUT", "COUNTRYCODE", "MOBILESIMSELECTION", "MOBILEROAMING", "WIFISECURITYMODE", "WIFIEAPAUTHENTICATIONTYPE", "WIFICLIENTCERTIFICATE", "WIFICACERTIFICATE", "WIFIPRIVATEKEY", "WIFIPRIVATEKEYPASSPHRASE", "WIFIPRIVATEKEYPASSPHRASEFSID", "WIFIEAPIDENTITYSTRING", "WIFIEAPANONYMOUSIDSTRING", "WIFIPHASE2AUTHENTICATIONTYPE", "WIFISUBJECTMATCH", "WIFIALTERNATIVESUBJECTMATCH", "WIFIDOMAINMATCH", "WIFIDOMAINSUFFIXMATCH", "WIFIANTENNA", "MOBILEANTENNA" }, null, new[]{ typeof(global::Networkconfiguration.NetworkConfiguration.Types.ENUM_IP_ADDRESSING_METHOD), typeof(global::Networkconfiguration.NetworkConfiguration.Types.ENUM_MOBILE_SERVICE_TYPE), typeof(global::Networkconfiguration.NetworkConfiguration.Types.ENUM_MOBILE_AUTH_TYPE), typeof(global::Networkconfiguration.NetworkConfiguration.Types.ENUM_MOBILE_SIM_SELECTION), typeof(global::Networkconfiguration.NetworkConfiguration.Types.ENUM_MOBILE_ROAMING), typeof(global::Networkconfiguration.NetworkConfiguration.Types.ENUM_WIFI_SECURITY_MODE), typeof(global::Networkconfiguration.NetworkConfiguration.Types.ENUM_WIFI_EAP_AUTHENTICATION_TYPE), typeof(global::Networkconfiguration.NetworkConfiguration.Types.ENUM_WIFI_PRIVATE_KEY_PASSPHRASE_FSID), typeof(global::Networkconfiguration.NetworkConfiguration.Types.ENUM_WIFI_ANTENNA), typeof(global::Networkconfiguration.NetworkConfiguration.Types.ENUM_MOBILE_ANTENNA) }, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
