/*
 * Builds, once per process, the reflection descriptor for the GatewayEventlog message type. A
 * static constructor decodes an embedded Base64 block into bytes and passes them to
 * FromGeneratedCode, together with the CLR type, its parser and its property names, so
 * reflection-based code can inspect the message.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Gatewayeventlog {

  /// <summary>Holder for reflection information generated from gatewayeventlog.proto</summary>
  public static class GatewayeventlogReflection {
    #region Descriptor
    /// <summary>File descriptor for gatewayeventlog.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this before Descriptor is first read, so the getter always sees an
    /// initialized value. The empty FileDescriptor array means this descriptor is built without
    /// depending on any other descriptor.
    /// </summary>
    static GatewayeventlogReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChVnYXRld2F5ZXZlbnRsb2cucHJvdG8SD2dhdGV3YXlldmVudGxvZyKsAQoP",
            "R2F0ZXdheUV2ZW50bG9nEhcKD0VWRU5UX1RJTUVTVEFNUBgBIAEoAxISCgpF",
            "VkVOVF9UWVBFGAIgASgNEhUKDUVWRU5UX1NVQlRZUEUYAyABKA0SEwoLRVZF",
            "TlRfQ09VTlQYBCABKBESFAoMRVZFTlRfVkFMVUUxGAUgASgBEhQKDEVWRU5U",
            "X1ZBTFVFMhgGIAEoARIUCgxFVkVOVF9TT1VSQ0UYByABKARiBnByb3RvMw=="));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Gatewayeventlog.GatewayEventlog), global::Gatewayeventlog.GatewayEventlog.Parser, new[]{ "EVENTTIMESTAMP", "EVENTTYPE", "EVENTSUBTYPE", "EVENTCOUNT", "EVENTVALUE1", "EVENTVALUE2", "EVENTSOURCE" }, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
