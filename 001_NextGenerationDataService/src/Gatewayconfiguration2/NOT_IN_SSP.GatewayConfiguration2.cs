/*
 * Holds the protobuf file descriptor for gatewayconfiguration2.proto, built once from embedded
 * serialized bytes when the class is first used. The static constructor decodes the Base64 text
 * and hands the bytes to the protobuf runtime with five dependency descriptors and the CLR type
 * mapping for GatewayConfiguration2. After that, Descriptor only returns the stored result.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Gatewayconfiguration2 {

  /// <summary>Holder for reflection information generated from gatewayconfiguration2.proto</summary>
  public static class Gatewayconfiguration2Reflection {

    #region Descriptor
    /// <summary>File descriptor for gatewayconfiguration2.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this property runs the static constructor first, so callers get the built
      // descriptor rather than null.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor; nothing else in this class writes it.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static Gatewayconfiguration2Reflection() {
      // Malformed Base64 here would make FromBase64String throw FormatException, which surfaces as
      // a TypeInitializationException on first use of this class.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChtnYXRld2F5Y29uZmlndXJhdGlvbjIucHJvdG8SFWdhdGV3YXljb25maWd1",
            "cmF0aW9uMhoabmV0d29ya2NvbmZpZ3VyYXRpb24ucHJvdG8aF21lc2hjb25m",
            "aWd1cmF0aW9uLnByb3RvGhpiYWNrZW5kY29uZmlndXJhdGlvbi5wcm90bxod",
            "bXF0dGJyb2tlcmNvbmZpZ3VyYXRpb24ucHJvdG8aFm50cGNvbmZpZ3VyYXRp",
            "b24ucHJvdG8itgQKFUdhdGV3YXlDb25maWd1cmF0aW9uMhIkChxHQVRFV0FZ",
            "X0NPTkZJR1VSQVRJT04yX0NSQzMyGAEgASgHEhIKClZJUlRVQUxfSUQYAiAB",
            "KAcSDwoHVVNFUl9JRBgDIAEoDBIRCglUSU1FU1RBTVAYBCABKAMSFwoPTE9D",
            "QVRJT05fU1RSSU5HGAUgASgJEhQKDEdBVEVXQVlfTkFNRRgGIAEoCRJIChRO",
            "ZXR3b3JrQ29uZmlndXJhdGlvbhgHIAEoCzIqLm5ldHdvcmtjb25maWd1cmF0",
            "aW9uLk5ldHdvcmtDb25maWd1cmF0aW9uEj8KEU1lc2hDb25maWd1cmF0aW9u",
            "GAggASgLMiQubWVzaGNvbmZpZ3VyYXRpb24uTWVzaENvbmZpZ3VyYXRpb24S",
            "SAoUQmFja2VuZENvbmZpZ3VyYXRpb24YCSABKAsyKi5iYWNrZW5kY29uZmln",
            "dXJhdGlvbi5CYWNrZW5kQ29uZmlndXJhdGlvbhJRChdNUVRUQnJva2VyQ29u",
            "ZmlndXJhdGlvbhgKIAEoCzIwLm1xdHRicm9rZXJjb25maWd1cmF0aW9uLk1R",
            "VFRCcm9rZXJDb25maWd1cmF0aW9uEjwKEE50cENvbmZpZ3VyYXRpb24YCyAB",
            "KAsyIi5udHBjb25maWd1cmF0aW9uLk50cENvbmZpZ3VyYXRpb24SFAoMTWlu",
            "RndWZXJzaW9uGAwgASgJEhQKDE1pbkh3VmVyc2lvbhgNIAEoDWIGcHJvdG8z"));
      // The dependency array holds the descriptors of the five imported configuration files, and
      // reading each one runs that holder's own static constructor first. The single type entry
      // binds the message to GatewayConfiguration2, its Parser and thirteen property names. Its
      // three trailing nulls mean no oneofs, nested enums or nested messages are registered, and
      // the leading null registers no file-level enums.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Networkconfiguration.NetworkconfigurationReflection.Descriptor, global::Meshconfiguration.MeshconfigurationReflection.Descriptor, global::Backendconfiguration.BackendconfigurationReflection.Descriptor, global::Mqttbrokerconfiguration.MqttbrokerconfigurationReflection.Descriptor, global::Ntpconfiguration.NtpconfigurationReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Gatewayconfiguration2.GatewayConfiguration2), global::Gatewayconfiguration2.GatewayConfiguration2.Parser, new[]{ "GATEWAYCONFIGURATION2CRC32", "VIRTUALID", "USERID", "TIMESTAMP", "LOCATIONSTRING", "GATEWAYNAME", "NetworkConfiguration", "MeshConfiguration", "BackendConfiguration", "MQTTBrokerConfiguration", "NtpConfiguration", "MinFwVersion", "MinHwVersion" }, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
