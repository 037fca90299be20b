/*
 * Builds the protobuf file descriptor for Report.proto once per process and exposes it through
 * Descriptor. The static constructor decodes an embedded serialized descriptor into bytes. It
 * passes those bytes to FromGeneratedCode together with the descriptors of the imported Timestamp
 * and Gatewayconfiguration2 files and a tree of type info. That tree binds ReportActionsData, its
 * nested SensorAction and GatewayAction messages and its three enums to their parsers and property
 * names. Reading the imported Descriptor properties runs their static constructors, so those
 * dependencies are built first.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace NextGenerationDataService {

  /// <summary>Holder for reflection information generated from Report.proto</summary>
  public static class ReportReflection {

    #region Descriptor
    /// <summary>File descriptor for Report.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Any access to this property runs the static constructor first, so callers always receive
      // the built descriptor rather than null.
      get { return descriptor; }
    }
    /// <summary>
    /// Only the static constructor below assigns this field.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this exactly once, before the first static member access; if it throws,
    /// every later access to this class throws TypeInitializationException.
    /// </summary>
    static ReportReflection() {
      // The Base64 chunks are concatenated before decoding. Altering any chunk corrupts the
      // descriptor or makes it disagree with the type info below.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CgxSZXBvcnQucHJvdG8SGU5leHRHZW5lcmF0aW9uRGF0YVNlcnZpY2UaH2dv",
            "b2dsZS9wcm90b2J1Zi90aW1lc3RhbXAucHJvdG8aMEdhdGV3YXkvR2F0ZXdh",
            "eVByb3RvL2dhdGV3YXljb25maWd1cmF0aW9uMi5wcm90byLtCAoRUmVwb3J0",
            "QWN0aW9uc0RhdGESUwoQQWxsU2Vuc29yQWN0aW9ucxgBIAMoCzI5Lk5leHRH",
            "ZW5lcmF0aW9uRGF0YVNlcnZpY2UuUmVwb3J0QWN0aW9uc0RhdGEuU2Vuc29y",
            "QWN0aW9uElUKEUFsbEdhdGV3YXlBY3Rpb25zGAIgAygLMjouTmV4dEdlbmVy",
            "YXRpb25EYXRhU2VydmljZS5SZXBvcnRBY3Rpb25zRGF0YS5HYXRld2F5QWN0",
            "aW9uGuoDCgxTZW5zb3JBY3Rpb24SDAoESFdJRBgBIAEoCRIMCgROYW1lGAIg",
            "ASgJEkMKBFR5cGUYAyABKA4yNS5OZXh0R2VuZXJhdGlvbkRhdGFTZXJ2aWNl",
            "LlJlcG9ydEFjdGlvbnNEYXRhLk5vZGVUeXBlEigKBFRpbWUYBCABKAsyGi5n",
            "b29nbGUucHJvdG9idWYuVGltZXN0YW1wElAKBlJlc3VsdBgFIAEoDjJALk5l",
            "eHRHZW5lcmF0aW9uRGF0YVNlcnZpY2UuUmVwb3J0QWN0aW9uc0RhdGEuQ29t",
            "bWlzc2lvbmluZ1Jlc3VsdBIcChRGdW5jdGlvbmFsTG9jYXRpb25JRBgGIAEo",
            "BRIeChZGdW5jdGlvbmFsTG9jYXRpb25OYW1lGAcgASgJEg8KB0Fzc2V0SUQY",
            "CCABKAUSEQoJQXNzZXROYW1lGAkgASgJEhEKCUdhdGV3YXlJRBgKIAEoBRIT",
            "CgtHYXRld2F5TmFtZRgLIAEoCRIbChNCYXR0ZXJ5TGV2ZWxQZXJjZW50GAwg",
            "ASgFElYKD0hhc0JhdHRlcnlMZXZlbBgNIAEoDjI9Lk5leHRHZW5lcmF0aW9u",
            "RGF0YVNlcnZpY2UuUmVwb3J0QWN0aW9uc0RhdGEuQmF0dGVyeUF2YWlsYWJs",
            "ZRqNAgoNR2F0ZXdheUFjdGlvbhIMCgRIV0lEGAEgASgJEgwKBG5hbWUYAiAB",
            "KAkSKAoEVGltZRgDIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXAS",
            "UAoGUmVzdWx0GAQgASgOMkAuTmV4dEdlbmVyYXRpb25EYXRhU2VydmljZS5S",
            "ZXBvcnRBY3Rpb25zRGF0YS5Db21taXNzaW9uaW5nUmVzdWx0Eh8KF0Z1bmN0",
            "aW9uYWxMb2NhdGlvbk5hbWVzGAUgAygJEkMKDU5ldHdvcmtDb25maWcYBiAB",
            "KAsyLC5nYXRld2F5Y29uZmlndXJhdGlvbjIuR2F0ZXdheUNvbmZpZ3VyYXRp",
            "b24yIjUKCE5vZGVUeXBlEgwKCE1lc2hOb2RlEAASDAoITGVhZk5vZGUQARIN",
            "CglSZWxheU5vZGUQAiJTChNDb21taXNzaW9uaW5nUmVzdWx0EhAKDENvbW1p",
            "c3Npb25lZBAAEhIKDkRlY29tbWlzc2lvbmVkEAESCQoFRmF1bHQQAhILCgdV",
            "cGRhdGVkEAMiIwoQQmF0dGVyeUF2YWlsYWJsZRIGCgJObxAAEgcKA1llcxAB",
            "QhyqAhlOZXh0R2VuZXJhdGlvbkRhdGFTZXJ2aWNlYgZwcm90bzM="));
      // Positions must line up with the decoded descriptor. Dependencies follow the file's import
      // order, property names follow each message's field order, and nested entries follow
      // declaration order. The null first argument means the file has no top-level enums, and the
      // null oneof-name slots mean no message declares a oneof.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Gatewayconfiguration2.Gatewayconfiguration2Reflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::NextGenerationDataService.ReportActionsData), global::NextGenerationDataService.ReportActionsData.Parser, new[]{ "AllSensorActions", "AllGatewayActions" }, null, new[]{ typeof(global::NextGenerationDataService.ReportActionsData.Types.NodeType), typeof(global::NextGenerationDataService.ReportActionsData.Types.CommissioningResult), typeof(global::NextGenerationDataService.ReportActionsData.Types.BatteryAvailable) }, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::NextGenerationDataService.ReportActionsData.Types.SensorAction), global::NextGenerationDataService.ReportActionsData.Types.SensorAction.Parser, new[]{ "HWID", "Name", "Type", "Time", "Result", "FunctionalLocationID", "FunctionalLocationName", "AssetID", "AssetName", "GatewayID", "GatewayName", "BatteryLevelPercent", "HasBatteryLevel" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::NextGenerationDataService.ReportActionsData.Types.GatewayAction), global::NextGenerationDataService.ReportActionsData.Types.GatewayAction.Parser, new[]{ "HWID", "Name", "Time", "Result", "FunctionalLocationNames", "NetworkConfig" }, null, null, null)})
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
