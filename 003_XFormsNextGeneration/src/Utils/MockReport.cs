/*
 * Builds a fixed, in-memory commissioning report and turns it into a report-actions object.
 * SimulateReport fills an NGReport with four gateways, three functional locations with assets and
 * sensor locations, and six relay nodes. It stamps every item with the caller's user ID and with
 * times measured back from the current local clock. GetMock calls SimulateReport, then walks only
 * the gateways and relay nodes to build gateway and sensor actions, and appends one hard-coded
 * mesh-node action. Random GUIDs feed the mesh encryption key and every sensor hardware ID, so
 * output differs between calls. SimulateReport also writes to shared global user state.
 */
using System;

namespace XFormsNextGeneration.Utils
{
    /// <summary>
    /// Holds no fields of its own; the only shared state it touches is in Models.Globals, which
    /// SimulateReport both writes and reads.
    /// </summary>
    public static class MockReport
    {
        /// <summary>
        /// Returns a new report whose ModifiedBy fields all carry iUserID. Models.Globals.User and
        /// Models.Globals.EndPoint must be set before the call, because the method dereferences
        /// both. Every child is built with its parent passed to the constructor and is then added
        /// to a collection explicitly, and only what is added to a collection is seen by GetMock or
        /// by any other code walking the report.
        /// </summary>
        public static NextGenerationDataService.NGReport SimulateReport(Guid iUserID)
        {
            // Overwrites the company name on the global user, so every later reader of
            // Models.Globals.User sees this value, not just this report.
            Models.Globals.User.CompanyName = "Contoso Energy";

            // The report is created first because each gateway, functional location and relay node
            // below takes it as its parent.
            NextGenerationDataService.NGReport report = new NextGenerationDataService.NGReport(iUserID);

            // Broker address and port are read from the global endpoint at the moment of the call.
            report.BrokerURL = Models.Globals.EndPoint.URL;
            report.BrokerPort = Models.Globals.EndPoint.Port;

            // Builds one second-stage gateway configuration and serialises it with WriteToFrame
            // into the Gatewayconfiguration2 form. The encryption key is a new random GUID string
            // on each call, the PAN ID is fixed at 12345, and four NTP server addresses are set
            // with report adjust 0 and timeout 5. This single config2 is then assigned to all four
            // gateways.
            Gatewayconfiguration2.GatewayConfiguration2 config2 = new NextGenerationDataService.Gateway.NGGatewayConfiguration2()
            {
                NGMeshConfiguration = new NextGenerationDataService.Gateway.NGMeshConfiguration()
                {
                    EncryptionKey = Guid.NewGuid().ToString(),
                    PANID = 12345,
                },

                NGNtpConfiguration = new NextGenerationDataService.Gateway.NGNtpConfiguration()
                {
                    Address1 = "ntp.uk.net",
                    Address2 = "ntp2.uk.net",
                    Address3 = "ntp3.uk.net",
                    Address4 = "ntp4.uk.net",
                    NtpReportAdjust = 0,
                    NtpReportTimeOut = 5
                }
            }.WriteToFrame();

            // Gateway 1 gets ID 10001. The IDs 10001 to 10004 are the values that sensor locations
            // and relay nodes refer to through GatewayID. The gateway is marked Decommissioned and
            // stamped with the current local time.
            NextGenerationDataService.NGGateway gateway1 = new NextGenerationDataService.NGGateway(report, 10001, "Gateway 1")
            {
                CommissioningDateTime = DateTime.Now,
                GatewayUID = "1355J22250L",
                ModifiedBy = iUserID,
                Result = NextGenerationDataService.CommissioningResult.Decommissioned,
                Config2 = config2,
            };
            // Backend and network settings are applied after construction through the gateway's
            // Configuration object. GetMock later serialises that object as the gateway action's
            // NetworkConfig.
            gateway1.Configuration.NGBackendConfiguration.MqttBackendAddress = "broker-a.example";
            gateway1.Configuration.NGBackendConfiguration.MqttBackendPort = 1883;
            // Gateway 1 uses DHCP over Ethernet, so no IPAddress is set for it.
            gateway1.Configuration.NGNetworkConfiguration.AddressingMethod = NextGenerationDataService.Gateway.AddressingMethod.DHCP;
            gateway1.Configuration.NGNetworkConfiguration.ConnectionType = NextGenerationDataService.NGEnums.NetworkType.Ethernet;
            // Only gateways in report.Gateways become gateway actions in GetMock, and the order of
            // adding here is the order of those actions.
            report.Gateways.Add(gateway1);

            // Gateway 2 differs from gateway 1 in its ID, UID, backend address and port, and
            // network mode. Config2 is the same config2 value built above.
            NextGenerationDataService.NGGateway gateway2 = new NextGenerationDataService.NGGateway(report, 10002, "Gateway 2")
            {
                CommissioningDateTime = DateTime.Now,
                GatewayUID = "1355J22251L",
                ModifiedBy = iUserID,
                Result = NextGenerationDataService.CommissioningResult.Decommissioned,
                Config2 = config2
            };
            gateway2.Configuration.NGBackendConfiguration.MqttBackendAddress = "broker-b.example";
            gateway2.Configuration.NGBackendConfiguration.MqttBackendPort = 8883;
            // Static addressing is paired with an explicit IPAddress on the next line. The Wi-Fi
            // connection type also gets an SSID.
            gateway2.Configuration.NGNetworkConfiguration.AddressingMethod = NextGenerationDataService.Gateway.AddressingMethod.Static;
            gateway2.Configuration.NGNetworkConfiguration.IPAddress = "203.0.113.144";
            gateway2.Configuration.NGNetworkConfiguration.ConnectionType = NextGenerationDataService.NGEnums.NetworkType.WiFi;
            gateway2.Configuration.NGNetworkConfiguration.WifiSSID = "FJAL3AF";
            report.Gateways.Add(gateway2);

            // Gateway 3 is the mobile-connected gateway in the sample.
            NextGenerationDataService.NGGateway gateway3 = new NextGenerationDataService.NGGateway(report, 10003, "Gateway 3")
            {
                CommissioningDateTime = DateTime.Now,
                GatewayUID = "1355J22251K",
                ModifiedBy = iUserID,
                Result = NextGenerationDataService.CommissioningResult.Decommissioned,
                Config2 = config2
            };
            gateway3.Configuration.NGBackendConfiguration.MqttBackendAddress = "broker-c.example";
            gateway3.Configuration.NGBackendConfiguration.MqttBackendPort = 1883;
            // With a mobile connection, the service type and authentication type are set instead
            // of an addressing method or IP. This gateway also sends backend traffic through a
            // proxy on port 5000.
            gateway3.Configuration.NGNetworkConfiguration.ConnectionType = NextGenerationDataService.NGEnums.NetworkType.Mobile;
            gateway3.Configuration.NGNetworkConfiguration.MobileServiceType = NextGenerationDataService.NGEnums.MobileServiceType.G4;
            gateway3.Configuration.NGNetworkConfiguration.MobileAuthType = NextGenerationDataService.NGEnums.MobileAuthType.PAP;
            gateway3.Configuration.NGBackendConfiguration.ProxyAddress = "203.0.113.233";
            gateway3.Configuration.NGBackendConfiguration.ProxyPort = 5000;
            report.Gateways.Add(gateway3);

            // Gateway 4 combines static Ethernet addressing with a backend proxy on port 5000. It
            // uses backend port 2883.
            NextGenerationDataService.NGGateway gateway4 = new NextGenerationDataService.NGGateway(report, 10004, "Gateway 4")
            {
                CommissioningDateTime = DateTime.Now,
                GatewayUID = "2355J22251K",
                ModifiedBy = iUserID,
                Result = NextGenerationDataService.CommissioningResult.Decommissioned,
                Config2 = config2
            };
            gateway4.Configuration.NGBackendConfiguration.MqttBackendAddress = "broker-d.example";
            gateway4.Configuration.NGBackendConfiguration.MqttBackendPort = 2883;
            gateway4.Configuration.NGNetworkConfiguration.ConnectionType = NextGenerationDataService.NGEnums.NetworkType.Ethernet;
            gateway4.Configuration.NGNetworkConfiguration.AddressingMethod = NextGenerationDataService.Gateway.AddressingMethod.Static;
            gateway4.Configuration.NGNetworkConfiguration.IPAddress = "192.168.1.109";
            gateway4.Configuration.NGBackendConfiguration.ProxyAddress = "203.0.113.234";
            gateway4.Configuration.NGBackendConfiguration.ProxyPort = 5000;
            // After this line the report holds four gateways, which GetMock turns into four
            // gateway actions.
            report.Gateways.Add(gateway4);

            // Functional location 1 gets ID 20002. It holds asset1, whose nine sensor locations
            // all report to gateway 1.
            NextGenerationDataService.NGFunctionalLocation functionalLocation1 = new NextGenerationDataService.NGFunctionalLocation(report, 20002, "MOL Pump P2001");
            report.FunctionalLocations.Add(functionalLocation1);

            // Asset1 takes functionalLocation1 as its parent and is added to that location's
            // Assets on the next line.
            NextGenerationDataService.NGAsset asset1 = new NextGenerationDataService.NGAsset(functionalLocation1, 20003, "Main Driveline AC Motor");
            functionalLocation1.Assets.Add(asset1);

            // Sensor location times are offsets from now. For asset1 they fall between 1 and 15
            // minutes ago, so the report shows recent activity. Each SensorUID is built by
            // MacAddressUtils from a fresh random GUID.
            asset1.SensorLocations.Add(new NextGenerationDataService.NGSensorLocation(asset1, 30003, "Motor DE Horizontal")
            {
                GatewayID = gateway1.ID,
                CommissioningDateTime = DateTime.Now.AddMinutes(-15),
                SensorUID = Models.MacAddressUtils.MacAddressAsString(Guid.NewGuid(), true),
                TypeOfSensor = NextGenerationDataService.NodeType.Mesh,
                ModifiedBy = iUserID,
                Result = NextGenerationDataService.CommissioningResult.Decommissioned
            });

            // Second mesh node on asset1, dated 10 minutes ago.
            asset1.SensorLocations.Add(new NextGenerationDataService.NGSensorLocation(asset1, 40004, "Motor DE Axial")
            {
                GatewayID = gateway1.ID,
                CommissioningDateTime = DateTime.Now.AddMinutes(-10),
                SensorUID = Models.MacAddressUtils.MacAddressAsString(Guid.NewGuid(), true),
                TypeOfSensor = NextGenerationDataService.NodeType.Mesh,
                ModifiedBy = iUserID,
                Result = NextGenerationDataService.CommissioningResult.Decommissioned
            });

            // From here on, asset1's sensor locations are Leaf nodes. This one is dated 5 minutes
            // ago.
            asset1.SensorLocations.Add(new NextGenerationDataService.NGSensorLocation(asset1, 50005, "Gearbox DE")
            {
                GatewayID = gateway1.ID,
                CommissioningDateTime = DateTime.Now.AddMinutes(-5),
                SensorUID = Models.MacAddressUtils.MacAddressAsString(Guid.NewGuid(), true),
                TypeOfSensor = NextGenerationDataService.NodeType.Leaf,
                ModifiedBy = iUserID,
                Result = NextGenerationDataService.CommissioningResult.Decommissioned
            });

            // The only sensor location with result Updated, dated 1 minute ago. The next three
            // entries share its name and are Decommissioned at 2, 3 and 4 minutes ago.
            asset1.SensorLocations.Add(new NextGenerationDataService.NGSensorLocation(asset1, 50005, "Gearbox Non-Drive End at Rotor Box")
            {
                GatewayID = gateway1.ID,
                CommissioningDateTime = DateTime.Now.AddMinutes(-1),
                SensorUID = Models.MacAddressUtils.MacAddressAsString(Guid.NewGuid(), true),
                TypeOfSensor = NextGenerationDataService.NodeType.Leaf,
                ModifiedBy = iUserID,
                Result = NextGenerationDataService.CommissioningResult.Updated
            });

            asset1.SensorLocations.Add(new NextGenerationDataService.NGSensorLocation(asset1, 50005, "Gearbox Non-Drive End at Rotor Box")
            {
                GatewayID = gateway1.ID,
                CommissioningDateTime = DateTime.Now.AddMinutes(-2),
                SensorUID = Models.MacAddressUtils.MacAddressAsString(Guid.NewGuid(), true),
                TypeOfSensor = NextGenerationDataService.NodeType.Leaf,
                ModifiedBy = iUserID,
                Result = NextGenerationDataService.CommissioningResult.Decommissioned
            });

            asset1.SensorLocations.Add(new NextGenerationDataService.NGSensorLocation(asset1, 50005, "Gearbox Non-Drive End at Rotor Box")
            {
                GatewayID = gateway1.ID,
                CommissioningDateTime = DateTime.Now.AddMinutes(-3),
                SensorUID = Models.MacAddressUtils.MacAddressAsString(Guid.NewGuid(), true),
                TypeOfSensor = NextGenerationDataService.NodeType.Leaf,
                ModifiedBy = iUserID,
                Result = NextGenerationDataService.CommissioningResult.Decommissioned
            });

            asset1.SensorLocations.Add(new NextGenerationDataService.NGSensorLocation(asset1, 50005, "Gearbox Non-Drive End at Rotor Box")
            {
                GatewayID = gateway1.ID,
                CommissioningDateTime = DateTime.Now.AddMinutes(-4),
                SensorUID = Models.MacAddressUtils.MacAddressAsString(Guid.NewGuid(), true),
                TypeOfSensor = NextGenerationDataService.NodeType.Leaf,
                ModifiedBy = iUserID,
                Result = NextGenerationDataService.CommissioningResult.Decommissioned
            });

            // Leaf node dated 6 minutes ago; the next one is dated 7 minutes ago.
            asset1.SensorLocations.Add(new NextGenerationDataService.NGSensorLocation(asset1, 50005, "Gearbox Drive End Axial")
            {
                GatewayID = gateway1.ID,
                CommissioningDateTime = DateTime.Now.AddMinutes(-6),
                SensorUID = Models.MacAddressUtils.MacAddressAsString(Guid.NewGuid(), true),
                TypeOfSensor = NextGenerationDataService.NodeType.Leaf,
                ModifiedBy = iUserID,
                Result = NextGenerationDataService.CommissioningResult.Decommissioned
            });

            asset1.SensorLocations.Add(new NextGenerationDataService.NGSensorLocation(asset1, 50005, "Gearbox Drive End Vertical")
            {
                GatewayID = gateway1.ID,
                CommissioningDateTime = DateTime.Now.AddMinutes(-7),
                SensorUID = Models.MacAddressUtils.MacAddressAsString(Guid.NewGuid(), true),
                TypeOfSensor = NextGenerationDataService.NodeType.Leaf,
                ModifiedBy = iUserID,
                Result = NextGenerationDataService.CommissioningResult.Decommissioned
            });

            // The last asset1 entry has result Fault and is dated 8 minutes ago. With it, asset1
            // covers the Decommissioned, Updated and Fault results.
            asset1.SensorLocations.Add(new NextGenerationDataService.NGSensorLocation(asset1, 50005, "Gearbox DE Horizontal (fault?)")
            {
                GatewayID = gateway1.ID,
                CommissioningDateTime = DateTime.Now.AddMinutes(-8),
                SensorUID = Models.MacAddressUtils.MacAddressAsString(Guid.NewGuid(), true),
                TypeOfSensor = NextGenerationDataService.NodeType.Leaf,
                ModifiedBy = iUserID,
                Result = NextGenerationDataService.CommissioningResult.Fault
            });

            // Functional location 2 gets ID 21002.
            NextGenerationDataService.NGFunctionalLocation functionalLocation2 = new NextGenerationDataService.NGFunctionalLocation(report, 21002, "MOL Pump P2002");
            report.FunctionalLocations.Add(functionalLocation2);

            NextGenerationDataService.NGAsset asset2 = new NextGenerationDataService.NGAsset(functionalLocation2, 21003, "GE E3245 Electric Motor");
            functionalLocation1.Assets.Add(asset2);

            // These three sensor locations report to gateway 2 and are dated about one day back:
            // one day plus 10 minutes, one day plus 5 minutes, and exactly one day.
            asset2.SensorLocations.Add(new NextGenerationDataService.NGSensorLocation(asset2, 31003, "Motor NDE Axial")
            {
                GatewayID = gateway2.ID,
                CommissioningDateTime = DateTime.Now.AddDays(-1).AddMinutes(-10),
                SensorUID = Models.MacAddressUtils.MacAddressAsString(Guid.NewGuid(), true),
                TypeOfSensor = NextGenerationDataService.NodeType.Mesh,
                ModifiedBy = iUserID,
                Result = NextGenerationDataService.CommissioningResult.Decommissioned
            });

            // A mesh node with result Fault, dated one day and 5 minutes ago.
            asset2.SensorLocations.Add(new NextGenerationDataService.NGSensorLocation(asset1, 41004, "Motor NDE")
            {
                GatewayID = gateway2.ID,
                CommissioningDateTime = DateTime.Now.AddDays(-1).AddMinutes(-5),
                SensorUID = Models.MacAddressUtils.MacAddressAsString(Guid.NewGuid(), true),
                TypeOfSensor = NextGenerationDataService.NodeType.Mesh,
                ModifiedBy = iUserID,
                Result = NextGenerationDataService.CommissioningResult.Fault
            });

            asset2.SensorLocations.Add(new NextGenerationDataService.NGSensorLocation(asset1, 51005, "Motor DE")
            {
                GatewayID = gateway2.ID,
                CommissioningDateTime = DateTime.Now.AddDays(-1),
                SensorUID = Models.MacAddressUtils.MacAddressAsString(Guid.NewGuid(), true),
                TypeOfSensor = NextGenerationDataService.NodeType.Leaf,
                ModifiedBy = iUserID,
                Result = NextGenerationDataService.CommissioningResult.Decommissioned
            });

            // Functional location 3 is built from report like the other two and added to
            // report.FunctionalLocations on the next line.
            NextGenerationDataService.NGFunctionalLocation functionalLocation3 = new NextGenerationDataService.NGFunctionalLocation(report, 21002, "NGL Drive Train A");
            report.FunctionalLocations.Add(functionalLocation3);

            NextGenerationDataService.NGAsset asset3 = new NextGenerationDataService.NGAsset(functionalLocation3, 21003, "Rushton T3000 Turbine");
            functionalLocation1.Assets.Add(asset3);

            // Asset3's six sensor locations all report to gateway 2 and are dated two days back,
            // offset by a further 1 to 10 minutes. They mix Mesh and Leaf types and include two
            // Fault results.
            asset3.SensorLocations.Add(new NextGenerationDataService.NGSensorLocation(asset2, 31003, "Turbine NDE Axial")
            {
                GatewayID = gateway2.ID,
                CommissioningDateTime = DateTime.Now.AddDays(-2).AddMinutes(-10),
                SensorUID = Models.MacAddressUtils.MacAddressAsString(Guid.NewGuid(), true),
                TypeOfSensor = NextGenerationDataService.NodeType.Mesh,
                ModifiedBy = iUserID,
                Result = NextGenerationDataService.CommissioningResult.Decommissioned
            });

            asset3.SensorLocations.Add(new NextGenerationDataService.NGSensorLocation(asset1, 41004, "Turbine NDE")
            {
                GatewayID = gateway2.ID,
                CommissioningDateTime = DateTime.Now.AddDays(-2).AddMinutes(-5),
                SensorUID = Models.MacAddressUtils.MacAddressAsString(Guid.NewGuid(), true),
                TypeOfSensor = NextGenerationDataService.NodeType.Mesh,
                ModifiedBy = iUserID,
                Result = NextGenerationDataService.CommissioningResult.Fault
            });

            asset3.SensorLocations.Add(new NextGenerationDataService.NGSensorLocation(asset1, 51005, "Turbine DE")
            {
                GatewayID = gateway2.ID,
                CommissioningDateTime = DateTime.Now.AddDays(-2).AddMinutes(-3),
                SensorUID = Models.MacAddressUtils.MacAddressAsString(Guid.NewGuid(), true),
                TypeOfSensor = NextGenerationDataService.NodeType.Leaf,
                ModifiedBy = iUserID,
                Result = NextGenerationDataService.CommissioningResult.Decommissioned
            });

            asset3.SensorLocations.Add(new NextGenerationDataService.NGSensorLocation(asset2, 31003, "Turbine NDE Axial")
            {
                GatewayID = gateway2.ID,
                CommissioningDateTime = DateTime.Now.AddDays(-2).AddMinutes(-10),
                SensorUID = Models.MacAddressUtils.MacAddressAsString(Guid.NewGuid(), true),
                TypeOfSensor = NextGenerationDataService.NodeType.Mesh,
                ModifiedBy = iUserID,
                Result = NextGenerationDataService.CommissioningResult.Decommissioned
            });

            // A mesh node with result Fault, dated two days and 5 minutes ago.
            asset3.SensorLocations.Add(new NextGenerationDataService.NGSensorLocation(asset1, 41004, "Turbine NDE Vertical")
            {
                GatewayID = gateway2.ID,
                CommissioningDateTime = DateTime.Now.AddDays(-2).AddMinutes(-5),
                SensorUID = Models.MacAddressUtils.MacAddressAsString(Guid.NewGuid(), true),
                TypeOfSensor = NextGenerationDataService.NodeType.Mesh,
                ModifiedBy = iUserID,
                Result = NextGenerationDataService.CommissioningResult.Fault
            });

            asset3.SensorLocations.Add(new NextGenerationDataService.NGSensorLocation(asset1, 51005, "Turbine DE Horizontal")
            {
                GatewayID = gateway2.ID,
                CommissioningDateTime = DateTime.Now.AddDays(-2).AddMinutes(-1),
                SensorUID = Models.MacAddressUtils.MacAddressAsString(Guid.NewGuid(), true),
                TypeOfSensor = NextGenerationDataService.NodeType.Leaf,
                ModifiedBy = iUserID,
                Result = NextGenerationDataService.CommissioningResult.Decommissioned
            });

            // Relay nodes hang off the report itself, not off an asset, and use NodeType.Relay.
            // These six are the only NGSensorLocation entries that GetMock turns into sensor
            // actions. Relay 1 belongs to gateway 1 and is dated now.
            report.RelayNodes.Add(new NextGenerationDataService.NGSensorLocation(report, 61005, "Relay node 1 GW1")
            {
                GatewayID = gateway1.ID,
                CommissioningDateTime = DateTime.Now.AddDays(0),
                SensorUID = Models.MacAddressUtils.MacAddressAsString(Guid.NewGuid(), true),
                TypeOfSensor = NextGenerationDataService.NodeType.Relay,
                ModifiedBy = iUserID,
                Result = NextGenerationDataService.CommissioningResult.Decommissioned
            });

            // Relays 2 and 3 belong to gateway 2, dated one and two days ago.
            report.RelayNodes.Add(new NextGenerationDataService.NGSensorLocation(report, 61006, "Relay node 2 GW2")
            {
                GatewayID = gateway2.ID,
                CommissioningDateTime = DateTime.Now.AddDays(-1),
                SensorUID = Models.MacAddressUtils.MacAddressAsString(Guid.NewGuid(), true),
                TypeOfSensor = NextGenerationDataService.NodeType.Relay,
                ModifiedBy = iUserID,
                Result = NextGenerationDataService.CommissioningResult.Decommissioned
            });

            report.RelayNodes.Add(new NextGenerationDataService.NGSensorLocation(report, 61007, "Relay node 3 GW2")
            {
                GatewayID = gateway2.ID,
                CommissioningDateTime = DateTime.Now.AddDays(-2),
                SensorUID = Models.MacAddressUtils.MacAddressAsString(Guid.NewGuid(), true),
                TypeOfSensor = NextGenerationDataService.NodeType.Relay,
                ModifiedBy = iUserID,
                Result = NextGenerationDataService.CommissioningResult.Decommissioned
            });

            // Relays 4 to 6 belong to gateway 3 and are all dated two days ago.
            report.RelayNodes.Add(new NextGenerationDataService.NGSensorLocation(report, 61008, "Relay node 4 GW3")
            {
                GatewayID = gateway3.ID,
                CommissioningDateTime = DateTime.Now.AddDays(-2),
                SensorUID = Models.MacAddressUtils.MacAddressAsString(Guid.NewGuid(), true),
                TypeOfSensor = NextGenerationDataService.NodeType.Relay,
                ModifiedBy = iUserID,
                Result = NextGenerationDataService.CommissioningResult.Decommissioned
            });

            report.RelayNodes.Add(new NextGenerationDataService.NGSensorLocation(report, 61009, "Relay node 5 GW3")
            {
                GatewayID = gateway3.ID,
                CommissioningDateTime = DateTime.Now.AddDays(-2),
                SensorUID = Models.MacAddressUtils.MacAddressAsString(Guid.NewGuid(), true),
                TypeOfSensor = NextGenerationDataService.NodeType.Relay,
                ModifiedBy = iUserID,
                Result = NextGenerationDataService.CommissioningResult.Decommissioned
            });

            report.RelayNodes.Add(new NextGenerationDataService.NGSensorLocation(report, 61010, "Relay node 6 GW3")
            {
                GatewayID = gateway3.ID,
                CommissioningDateTime = DateTime.Now.AddDays(-2),
                SensorUID = Models.MacAddressUtils.MacAddressAsString(Guid.NewGuid(), true),
                TypeOfSensor = NextGenerationDataService.NodeType.Relay,
                ModifiedBy = iUserID,
                Result = NextGenerationDataService.CommissioningResult.Decommissioned
            });

            // The caller receives the fully linked report. Its global side effect on
            // Models.Globals.User remains after return.
            return report;
        }

        /// <summary>
        /// Converts a simulated report into report actions. Only Gateways and RelayNodes are read,
        /// and the sensor locations under functional locations and assets are not turned into
        /// actions. One fixed mesh action is added at the end, so the report from SimulateReport
        /// yields four gateway actions and seven sensor actions.
        /// </summary>
        public static NextGenerationDataService.ReportActions GetMock()
        {
            // A new random GUID is passed as the user ID on each call.
            NextGenerationDataService.NGReport report = SimulateReport(Guid.NewGuid());
            NextGenerationDataService.ReportActions reportActions = new NextGenerationDataService.ReportActions();

            // Gateways are converted in list order, gateway 1 to gateway 4.
            foreach (var gateway in report.Gateways)
            {
                // Timestamp.FromDateTime accepts only DateTime values of kind Utc. SpecifyKind
                // therefore relabels the local commissioning time as UTC, keeping the clock value
                // instead of converting it. NetworkConfig is the serialised Configuration with the
                // backend and network settings from SimulateReport; Config2 is not part of the
                // action.
                NextGenerationDataService.ReportActionsData.Types.GatewayAction gatewayAction =
                    new NextGenerationDataService.ReportActionsData.Types.GatewayAction()
                    {
                        Name = gateway.Name,
                        Time = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(
                            DateTime.SpecifyKind(gateway.CommissioningDateTime, DateTimeKind.Utc)),
                        NetworkConfig = gateway.Configuration.WriteToFrame()
                    };
                reportActions.AddGatewayAction(gatewayAction);
            }

            // Each relay node becomes a sensor action of type RelayNode. Only the name, hardware
            // ID and time are set, and the functional location, asset and gateway names are left
            // unset.
            foreach (var leaf in report.RelayNodes)
            {
                NextGenerationDataService.ReportActionsData.Types.SensorAction sensorAction =
                    new NextGenerationDataService.ReportActionsData.Types.SensorAction()
                    {
                        Name = leaf.Name,
                        HWID = leaf.SensorUID,
                        Time = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(
                                DateTime.SpecifyKind(leaf.CommissioningDateTime, DateTimeKind.Utc)),
                        Type = NextGenerationDataService.ReportActionsData.Types.NodeType.RelayNode
                    };
                reportActions.AddSensorAction(sensorAction);
            }

            {
                // Adds one extra mesh-node action with fixed name, hardware ID and text fields,
                // timed at the current clock relabelled as UTC. The surrounding braces give this
                // sensorAction its own scope, apart from the loop variable above.
                NextGenerationDataService.ReportActionsData.Types.SensorAction sensorAction =
                    new NextGenerationDataService.ReportActionsData.Types.SensorAction()
                    {
                        Name = "Test",
                        HWID = "12346",
                        Time = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(
                            DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Utc)),
                        Type = NextGenerationDataService.ReportActionsData.Types.NodeType.MeshNode,
                        FunctionalLocationName = "Functional location name",
                        AssetName = "Asset name",
                        GatewayName = "Gateway"
                    };
                reportActions.AddSensorAction(sensorAction);
            }

            // The result holds the gateway actions first, then the relay actions, then the fixed
            // mesh action, in the order they were added.
            return reportActions;
        }
    }
}
