/*
 * Builds the protobuf file descriptor for the NetworkStatus message once per process and exposes
 * it through Descriptor. The static constructor decodes a base64 text into descriptor bytes. It
 * passes them to FromGeneratedCode together with the NetworkStatus type, its Parser, sixteen
 * property names and the nested ENUM_MOBILE_SERVICE_TYPE enum, so the descriptor is bound to those
 * CLR types.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Networkstatus {

  /// <summary>Holder for reflection information generated from networkstatus.proto</summary>
  public static partial class NetworkstatusReflection {

    #region Descriptor
    /// <summary>File descriptor for networkstatus.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Always returns the value set by the static constructor, because C# runs that constructor
      // before the first access to any member of the class.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, on first use of the class. If decoding or building the descriptor throws, the
    /// type initializer fails and every later access raises TypeInitializationException.
    /// </summary>
    static NetworkstatusReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChNuZXR3b3Jrc3RhdHVzLnByb3RvEg1uZXR3b3Jrc3RhdHVzIvAECg1OZXR3",
            "b3JrU3RhdHVzEhIKCklQX0FERFJFU1MYASABKAkSFgoOSVBfU1VCTkVUX01B",
            "U0sYAiABKAkSGgoSSVBfREVGQVVMVF9HQVRFV0FZGAMgASgJEhYKDklQX1BS",
            "SU1BUllfRE5TGAQgASgJEhgKEElQX1NFQ09OREFSWV9ETlMYBSABKAkSEQoJ",
            "V0lGSV9TU0lEGAYgASgJEhEKCVdJRklfUlNTSRgHIAEoDRIcChRXSUZJX0NP",
            "Tk5FQ1RJT05fTU9ERRgIIAEoDRJSChNNT0JJTEVfU0VSVklDRV9UWVBFGAkg",
            "ASgOMjUubmV0d29ya3N0YXR1cy5OZXR3b3JrU3RhdHVzLkVOVU1fTU9CSUxF",
            "X1NFUlZJQ0VfVFlQRRITCgtNT0JJTEVfUlNTSRgKIAEoBRIXCg9DT05ORUNU",
            "SU9OX1RZUEUYCyABKA0SFgoOTkVUV09SS19TVEFUVVMYDCABKA0SFQoNTU9C",
            "SUxFX1NUQVRVUxgNIAEoCRIXCg9NT0JJTEVfT1BFUkFUT1IYDiABKAkSFwoP",
            "RVRIRVJORVRfU1RBVFVTGA8gASgJEhMKC1dJRklfU1RBVFVTGBAgASgJIqgB",
            "ChhFTlVNX01PQklMRV9TRVJWSUNFX1RZUEUSKQolRU5VTV9NT0JJTEVfU0VS",
            "VklDRV9UWVBFX0RJU0NPTk5FQ1RFRBAAEh8KG0VOVU1fTU9CSUxFX1NFUlZJ",
            "Q0VfVFlQRV80RxABEh8KG0VOVU1fTU9CSUxFX1NFUlZJQ0VfVFlQRV8zRxAC",
            "Eh8KG0VOVU1fTU9CSUxFX1NFUlZJQ0VfVFlQRV8yRxADYgZwcm90bzM="));
      // The empty array says the descriptor imports no other proto files. The property names are
      // matched by position to the fields in the descriptor, so their order must follow the field
      // order; a swap would bind a field to the wrong accessor.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Networkstatus.NetworkStatus), global::Networkstatus.NetworkStatus.Parser, new[]{ "IPADDRESS", "IPSUBNETMASK", "IPDEFAULTGATEWAY", "IPPRIMARYDNS", "IPSECONDARYDNS", "WIFISSID", "WIFIRSSI", "WIFICONNECTIONMODE", "MOBILESERVICETYPE", "MOBILERSSI", "CONNECTIONTYPE", "NETWORKSTATUS", "MOBILESTATUS", "MOBILEOPERATOR", "ETHERNETSTATUS", "WIFISTATUS" }, null, new[]{ typeof(global::Networkstatus.NetworkStatus.Types.ENUM_MOBILE_SERVICE_TYPE) }, null)
          }));
    }
    #endregion

  }
}
#endregion Designer generated code
