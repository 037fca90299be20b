/*
 * Converts between the protobuf messages exchanged with the backend and the service's NG storage
 * objects, in both directions. Read methods parse a byte array into a new protobuf message and
 * copy its fields into a new NG object; Write methods build a protobuf message from an NG object,
 * allocate exactly CalculateSize bytes and write into them. Routes are the nested case: gateways,
 * functional locations with their assets and sensor locations, and relay nodes are walked in turn,
 * with the enum mappers translating commissioning results and node types. Timestamps travel as
 * UTC; route times are turned into local time on read.
 */
using System;
using System.Linq;
using Phase1;
using Google.Protobuf.WellKnownTypes;
using Google.Protobuf;
using NextGenerationDataService;

namespace NextGenerationDataService
{
    /// <summary>
    /// This class implements all the mapping and convertion between the 
    /// Protobuf NGData objects types and the NextGeneration datbase storage model
    /// </summary>
    public class ProtobufConverter
    {
        /// <summary>
        /// Ok and RssiError both count as success, and the sensor UID decides which outcome: Ok
        /// with UID "A1" gives Commissioned, Ok with an empty or null UID gives Decommissioned.
        /// Error becomes Fault, and every other value, including NotDone and any unnamed number,
        /// becomes NotDone.
        /// </summary>
        public static CommissioningResult ConvertFromProtobufCommissioningResult(Route.Types.CommissioningResult iResult, string iSensorUid)
        {
            switch (iResult)
            {
                case Route.Types.CommissioningResult.Ok:
                case Route.Types.CommissioningResult.RssiError:
                    if (!string.IsNullOrEmpty(iSensorUid))
                    {
                        return CommissioningResult.Commissioned;
                    }
                    else
                    {
                        return CommissioningResult.Decommissioned;
                    }
                case Route.Types.CommissioningResult.Error:
                    return CommissioningResult.Fault;
                default: // NotDone...
                    return CommissioningResult.NotDone;
            }

        }

        /// <summary>
        /// The reverse mapping is many-to-one: Commissioned and Decommissioned are both sent as Ok,
        /// so a reader tells them apart only through the UID, and an RssiError read earlier goes
        /// back out as Ok.
        /// </summary>
        public static Route.Types.CommissioningResult ConvertToProtobufCommissioningResult(CommissioningResult iResult)
        {
            switch (iResult)
            {
                case CommissioningResult.Commissioned:
                case CommissioningResult.Decommissioned:
                    return Route.Types.CommissioningResult.Ok;
                case CommissioningResult.Fault:
                    return Route.Types.CommissioningResult.Error;
                default: // NotDone...
                    return Route.Types.CommissioningResult.NotDone;
            }
        }

        public static NodeType ConvertFromProtobufNodeType(Route.Types.SensorLocation.Types.NodeType iNodeType)
        {
            switch (iNodeType)
            {
                case Route.Types.SensorLocation.Types.NodeType.MeshNode:
                    return NodeType.MeshNode;
                case Route.Types.SensorLocation.Types.NodeType.LeafNode:
                    return NodeType.LeafNode;
                case Route.Types.SensorLocation.Types.NodeType.RelayNode:
                    return NodeType.RelayNode;
                // The default arm covers RootNode and any value outside the named members.
                default: //  Route.Types.SensorLocation.Types.NodeType.RootNode
                    return NodeType.RootNode;
            }
        }
        public static NodeType ConvertFromProtobufNodeType(int iNodeType)
        {
            // The cast does no range check; an out-of-range number such as 99 falls to the default
            // arm and becomes RootNode.
            return ConvertFromProtobufNodeType((Route.Types.SensorLocation.Types.NodeType)iNodeType);
        }
        public static Route.Types.SensorLocation.Types.NodeType ConvertToProtobufNodeType(NodeType iNodeType)
        {
            switch (iNodeType)
            {
                case NodeType.MeshNode:
                    return Route.Types.SensorLocation.Types.NodeType.MeshNode;
                case NodeType.LeafNode:
                    return Route.Types.SensorLocation.Types.NodeType.LeafNode;
                case NodeType.RelayNode:
                    return Route.Types.SensorLocation.Types.NodeType.RelayNode;
                default: // NodeType.RootNode
                    return Route.Types.SensorLocation.Types.NodeType.RootNode;
            }
        }

        /// <summary>
        /// Reads an array into a protobuf route object and then populates an NG Route object from it.
        /// </summary>
        /// <param name="iInputBytes">The array of bytes to parse</param>
        /// <returns></returns>
        public static NGRoute ReadRouteFromBuffer(byte[] iInputBytes, string iURL, int iPort, Guid iUserID)
        {
            // Null input throws, but an empty array is accepted as an empty route.
            if (iInputBytes == null) throw new Exception("No input array specified in ProtobufConverter.ReadRouteFromBuffer");
            // Broker URL, port and user ID come from the caller, not the buffer, so they are set
            // even when the buffer is empty.
            NGRoute route = new NGRoute(iUserID) { BrokerURL = iURL, BrokerPort = iPort };
            if (iInputBytes.Length == 0)
            {
                return route;
            }

            Route backendRoute = new Route();
            // Malformed bytes make MergeFrom throw, and the exception reaches the caller uncaught.
            backendRoute.MergeFrom(iInputBytes);
            ConvertToNGRoute(route, backendRoute);
            return route;
        }

        /// <summary>
        /// Copies the protobuf data into the covert our database route object, so we can use it
        /// </summary>
        /// <param name="iRoute"></param>
        /// <param name="iInputRoute"></param>
        private static void ConvertToNGRoute(NGRoute iRoute, Route iInputRoute)
        {
            foreach (Route.Types.SmartGateway gateway in iInputRoute.Gateways)
            {
                // Gateways without a configuration are dropped without being counted in
                // SkippedDevices.
                if (gateway.Configuration != null)
                {
                    // Wire timestamps are UTC, so ToDateTime yields a UTC DateTime that is then
                    // shifted to local time; ModifiedBy has to be a GUID string or the Guid
                    // constructor throws.
                    NGGateway smartGateway = new NGGateway(iRoute, gateway.Id, gateway.Name)
                    {
                        GatewayUID = gateway.UID,
                        Result = ConvertFromProtobufCommissioningResult(gateway.Result, gateway.UID),
                        CommissioningDateTime = gateway.CommissioningDateTime.ToDateTime().ToLocalTime(),
                        ModifiedBy = new Guid(gateway.ModifiedBy),
                        Modified = gateway.Modified
                    };
                    smartGateway.Config2 = gateway.Configuration;
                    iRoute.Gateways.Add(smartGateway);
                }
            }
            foreach (Route.Types.FunctionalLocation functionalLocation in iInputRoute.FunctionalLocations)
            {
                // Functional locations with no assets are left out, whereas an asset with no
                // sensor locations is still added.
                if (functionalLocation.Assets.Count > 0)
                {
                    NGFunctionalLocation funcLoc = new NGFunctionalLocation(iRoute, functionalLocation.Id, functionalLocation.Name);
                    foreach (Route.Types.FunctionalLocation.Types.Asset asset in functionalLocation.Assets)
                    {
                        NGAsset assetLoc = new NGAsset(funcLoc, asset.Id, asset.Name);
                        foreach (Route.Types.SensorLocation sensorLocation in asset.Sensorlocations)
                        {
                            NGSensorLocation senseLoc = new NGSensorLocation(assetLoc, sensorLocation.Id, sensorLocation.Name)
                            {
                                GatewayID = sensorLocation.GatewayId,
                                Result = ConvertFromProtobufCommissioningResult(sensorLocation.Result, sensorLocation.SensorUID),
                                CommissioningDateTime = sensorLocation.CommissioningDateTime.ToDateTime().ToLocalTime(),
                                SensorUID = sensorLocation.SensorUID,
                                TypeOfSensor = ConvertFromProtobufNodeType(sensorLocation.TypeOfSensor),
                                ModifiedBy = new Guid(sensorLocation.ModifiedBy),
                                Modified = sensorLocation.Modified
                            };
                            // A sensor location with no configuration is kept, with SensorVariant
                            // left at its default.
                            if (sensorLocation.Configuration != null)
                            {
                                // The configuration's oneof case picks the variant; the two known
                                // versions map to V1 and NB_IoT_V1.
                                switch (sensorLocation.Configuration.VersionCase)
                                {
                                    case Configuration2.VersionOneofCase.Configuration2V1:
                                        senseLoc.SensorVariant = IMx1SensorTypes.V1;
                                        break;
                                    case Configuration2.VersionOneofCase.Configuration2NBV1:
                                        senseLoc.SensorVariant = IMx1SensorTypes.NB_IoT_V1;
                                        break;
                                    default:
                                        // Any other version, or none set, is counted, and the
                                        // continue leaves the sensor out of the asset, because
                                        // inside a switch continue moves on to the next foreach
                                        // item.
                                        iRoute.SkippedDevices++;
                                        // We cannot handle the sensor types, so skip it
                                        continue;
                                }
                                senseLoc.Config2 = sensorLocation.Configuration;
                            }
                            assetLoc.SensorLocations.Add(senseLoc);
                        }
                        funcLoc.Assets.Add(assetLoc);
                    }

                    iRoute.FunctionalLocations.Add(funcLoc);
                }
            }
            foreach (Route.Types.SensorLocation sensorLocation in iInputRoute.RelayNodes)
            {
                // Relay nodes are built with the route itself as first argument, not an asset.
                NGSensorLocation senseLoc = new NGSensorLocation(iRoute, sensorLocation.Id, sensorLocation.Name)
                {
                    GatewayID = sensorLocation.GatewayId,
                    Result = ConvertFromProtobufCommissioningResult(sensorLocation.Result, sensorLocation.SensorUID),
                    CommissioningDateTime = sensorLocation.CommissioningDateTime.ToDateTime().ToLocalTime(),
                    SensorUID = sensorLocation.SensorUID,
                    TypeOfSensor = ConvertFromProtobufNodeType(sensorLocation.TypeOfSensor),
                    ModifiedBy = new Guid(sensorLocation.ModifiedBy),
                    Modified = sensorLocation.Modified
                };
                if (sensorLocation.Configuration != null)
                {
                    // Only Configuration2V1 is accepted here; an NB V1 or any other configuration
                    // is counted as skipped and the relay node is not added.
                    if (sensorLocation.Configuration.VersionCase == Configuration2.VersionOneofCase.Configuration2V1)
                    {
                        senseLoc.SensorVariant = IMx1SensorTypes.V1;
                    } else
                    {
                        iRoute.SkippedDevices++;
                        continue;
                    }
                    senseLoc.Config2 = sensorLocation.Configuration;
                }
                iRoute.RelayNodes.Add(senseLoc);
            }
        }

        /// <summary>
        /// Writes a Route object into a protobuf array for transmission
        /// </summary>
        /// <param name="iRoute"></param>
        /// <returns></returns>
        public static byte[] WriteRouteToBuffer(NGRoute iRoute)
        {
            // A null route throws here; the route's broker URL, port and user ID are not written
            // to the buffer.
            if (iRoute == null) throw new Exception("No input route specified in ProtobufConverter.WriteRouteToBuffer");
            Route backendRoute = new Route();

            ConvertToBackendRoute(iRoute, backendRoute);
            // Reserialise it to the backing array...
            byte[] buffer = new byte[backendRoute.CalculateSize()];
            // The array is exactly CalculateSize bytes long, so WriteTo fills it with no trailing
            // bytes.
            var cos = new CodedOutputStream(buffer);
            backendRoute.WriteTo(cos);
            return buffer;
        }

        /// <summary>
        /// Copies data from our route object, into the Route object
        /// </summary>
        /// <param name="iRoute"></param>
        /// <param name="iOutputRoute"></param>
        private static void ConvertToBackendRoute(NGRoute iRoute, Route iOutputRoute)
        {
            // Functional locations are written even when they have no assets, though the reader
            // drops such ones again.
            foreach (NGFunctionalLocation funcLoc in iRoute.FunctionalLocations)
            {
                Route.Types.FunctionalLocation functionalLocation = new Route.Types.FunctionalLocation
                {
                    Id = funcLoc.ID,
                    Name = funcLoc.Name
                };
                foreach (NGAsset asset in funcLoc.Assets)
                {
                    Route.Types.FunctionalLocation.Types.Asset assetLoc = new Route.Types.FunctionalLocation.Types.Asset
                    {
                        Id = asset.ID,
                        Name = asset.Name
                    };
                    foreach (NGSensorLocation sensorLocation in asset.SensorLocations)
                    {
#pragma warning disable CS0612 // Compatibility
                        // SensorVariant is not written, as the reader derives it again from the
                        // configuration's version case; Timestamp.FromDateTime accepts only
                        // DateTimeKind.Utc and throws otherwise, hence ToUniversalTime, which
                        // treats an Unspecified kind as local time.
                        Route.Types.SensorLocation backendSensorLocation = new Route.Types.SensorLocation
                        {
                            Id = sensorLocation.ID,
                            Name = sensorLocation.Name,
                            GatewayId = sensorLocation.GatewayID,
                            Result = ConvertToProtobufCommissioningResult(sensorLocation.Result),
                            CommissioningDateTime = Timestamp.FromDateTime(sensorLocation.CommissioningDateTime.ToUniversalTime()),
                            SensorUID = sensorLocation.SensorUID,
                            TypeOfSensor = ConvertToProtobufNodeType(sensorLocation.TypeOfSensor),
                            ModifiedBy = sensorLocation.ModifiedBy.ToString(),
                            Modified = sensorLocation.Modified
                        };
#pragma warning restore CS0612 // Type or member is obsolete

                        // Sensor locations are written whatever their configuration version,
                        // including ones the reader would skip.
                        backendSensorLocation.Configuration = sensorLocation.Config2;
                        assetLoc.Sensorlocations.Add(backendSensorLocation);
                    }
                    functionalLocation.Assets.Add(assetLoc);
                }

                iOutputRoute.FunctionalLocations.Add(functionalLocation);
            }

            foreach (NGGateway gateway in iRoute.Gateways)
            {
                // A null UID is sent as "0" and a null name as empty; since "0" is not empty,
                // ConvertFromProtobufCommissioningResult reads an Ok result for this gateway back
                // as Commissioned.
                Route.Types.SmartGateway smartGateway = new Route.Types.SmartGateway
                {
                    Id = gateway.ID,
                    UID = gateway.GatewayUID ?? "0",
                    Name = gateway.Name ?? "",
                    Result = ConvertToProtobufCommissioningResult(gateway.Result),
                    CommissioningDateTime = Timestamp.FromDateTime(gateway.CommissioningDateTime.ToUniversalTime()),
                    ModifiedBy = gateway.ModifiedBy.ToString(),
                    Modified = gateway.Modified,
                    Configuration = gateway.Config2
                };
                iOutputRoute.Gateways.Add(smartGateway);
            }

            // Relay nodes are written with no variant check, the same way as the sensor locations
            // above.
            foreach (NGSensorLocation sensorLocation in iRoute.RelayNodes)
            {
                Route.Types.SensorLocation backendSensorLocation = new Route.Types.SensorLocation
                {
                    Id = sensorLocation.ID,
                    Name = sensorLocation.Name,
                    GatewayId = sensorLocation.GatewayID,
                    Result = ConvertToProtobufCommissioningResult(sensorLocation.Result),
                    CommissioningDateTime = Timestamp.FromDateTime(sensorLocation.CommissioningDateTime.ToUniversalTime()),
                    SensorUID = sensorLocation.SensorUID,
                    TypeOfSensor = ConvertToProtobufNodeType(sensorLocation.TypeOfSensor),
                    ModifiedBy = sensorLocation.ModifiedBy.ToString(),
                    Modified = sensorLocation.Modified
                };
                backendSensorLocation.Configuration = sensorLocation.Config2;
                iOutputRoute.RelayNodes.Add(backendSensorLocation);
            }

        }

        /// <summary>
        /// Reads a protobuf array into a protobuf user object
        /// </summary>
        /// <param name="iInputBytes"></param>
        /// <returns></returns>
        public static NGUser ReadUserFromBuffer(byte[] iInputBytes)
        {
            // Unlike the route reader, an empty array is an error here as well as null.
            if ((iInputBytes == null) || (iInputBytes.Length == 0)) throw new Exception("No input array specified in ProtobufConverter.ReadUserFromBuffer");
            ObserverUser backendUser = new ObserverUser();
            backendUser.MergeFrom(iInputBytes);
            // UserID has to be a GUID string or the Guid constructor throws; SessionExpires stays
            // UTC rather than being moved to local time as route timestamps are.
            return new NGUser(new Guid(backendUser.UserID))
            {
                UserName = backendUser.UserName,
                FullName = backendUser.FullName,
                RoleName = backendUser.RoleName,
                Email = backendUser.Email,
                AccessRights = backendUser.AccessRights,
                CompanyName = backendUser.CompanyName,
                SessionID = backendUser.SessionID,
                SessionExpires = backendUser.SessionExpires.ToDateTime(),
                PasswordHash = backendUser.PasswordHash
            };
        }

        /// <summary>
        /// Writes a user object into an array of bytes for transmission to the frontend
        /// </summary>
        /// <param name="iUser"></param>
        /// <returns></returns>
        public static byte[] WriteUserToBuffer(NGUser iUser)
        {
            if (iUser == null) throw new Exception("No input route specified in ProtobufConverter.WriteUserToBuffer");
            // The ObserverUser string setters throw ArgumentNullException on null, so every string
            // property of iUser has to be non-null; UserID is written in the default hyphenated
            // GUID form that ReadUserFromBuffer parses back.
            ObserverUser backendUser = new ObserverUser
            {
                UserID = iUser.UserID.ToString(),
                UserName = iUser.UserName,
                FullName = iUser.FullName,
                RoleName = iUser.RoleName,
                Email = iUser.Email,
                AccessRights = iUser.AccessRights,
                CompanyName = iUser.CompanyName,
                SessionID = iUser.SessionID,
                SessionExpires = Timestamp.FromDateTime(iUser.SessionExpires.ToUniversalTime()),
                PasswordHash = iUser.PasswordHash
            };
            // Reserialise it to the backing array...
            byte[] buffer = new byte[backendUser.CalculateSize()];
            // Same exact-size serialisation as WriteRouteToBuffer.
            var cos = new CodedOutputStream(buffer);
            backendUser.WriteTo(cos);
            return buffer;
        }

        /// <summary>
        /// Reads an array into a protobuf attachment object and then populates an NG Attachment object from it.
        /// </summary>
        /// <param name="iInputBytes">The array of bytes to parse</param>
        /// <returns></returns>
        public static NGAttachment ReadAttachmentFromBuffer(byte[] iInputBytes)
        {
            // Both null and empty input throw.
            if ((iInputBytes == null) || (iInputBytes.Length == 0)) throw new Exception("No input array specified in ProtobufConverter.ReadAttachmentFromBuffer");

            Attachment backendAttachment = new Attachment();
            backendAttachment.MergeFrom(iInputBytes);

            // FileDateTimeUTC is kept as the UTC DateTime that ToDateTime returns, and the content
            // is turned from a ByteString into a plain byte array.
            NGAttachment attachment = new NGAttachment(backendAttachment.NodeID)
            {
                FileName = backendAttachment.FileName,
                FileDateTimeUTC = backendAttachment.FileDateTimeUTC.ToDateTime(),
                FileType = backendAttachment.FileType,
                Description = backendAttachment.Description,
                Signature = backendAttachment.Signature,
                Content = backendAttachment.Content.ToByteArray()
            };
            return attachment;
        }


        /// <summary>
        /// Writes a Attachment object into a protobuf array for transmission
        /// </summary>
        /// <param name="iUser"></param>
        /// <returns></returns>
        public static byte[] WriteAttachmentToBuffer(NGAttachment iUser)
        {
            if (iUser == null) throw new Exception("No attachment specified in ProtobufConverter.WriteAttachmentToBuffer");

            // FileDateTimeUTC goes through ToUniversalTime to meet Timestamp.FromDateTime's UTC
            // requirement; ByteString.CopyFrom copies the content bytes, so later changes to the
            // caller's array do not alter the message.
            Attachment backendAttachment = new Attachment
            {
                NodeID = iUser.NodeID,
                FileName = iUser.FileName,
                FileDateTimeUTC = Timestamp.FromDateTime(iUser.FileDateTimeUTC.ToUniversalTime()),
                FileType = iUser.FileType,
                Description = iUser.Description,
                Signature = iUser.Signature,
                Content = ByteString.CopyFrom(iUser.Content)
            };
            // Reserialise it to the backing array...
            byte[] buffer = new byte[backendAttachment.CalculateSize()];
            var cos = new CodedOutputStream(buffer);
            backendAttachment.WriteTo(cos);
            return buffer;
        }
    }

} // End of NextGeneration namespace
