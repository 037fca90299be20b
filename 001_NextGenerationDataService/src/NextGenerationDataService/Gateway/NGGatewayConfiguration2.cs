/*
 * Converts the gateway's network, mesh, backend, MQTT broker and NTP settings, plus identity and
 * version fields, to and from the Gatewayconfiguration2 protobuf message. WriteToFrame fills the
 * top-level message and calls one Write helper for each sub-message. Serialize frames that message
 * with SerializingTools, and CalculateCRC32 passes a freshly built copy to NGCRC32. Deserialize
 * checks the frame header and CRC, parses the bytes and hands the message to ReadFromFrame, which
 * uses empty sub-messages in place of missing ones and calls the matching Read helper for each.
 * Several byte fields are Base64 text on the object side and raw bytes in the message.
 */
using System;
using System.Text;
using NextGenerationDataService.Utils;

namespace NextGenerationDataService.Gateway
{
    public class NGGatewayConfiguration2
    {
        /// <summary>
        /// Copied as-is into GATEWAYCONFIGURATION2CRC32. CalculateCRC32 returns a value but never
        /// assigns this property, and the property is separate from the frame CRC that Serialize
        /// adds.
        /// </summary>
        public UInt32 GatewayConfiguration2CRC { get; set; }
        /// <summary>
        /// Written through a (uint) cast and read back through an (int) cast, so negative values
        /// wrap and come back unchanged, for example -1 is written as 4294967295.
        /// </summary>
        public int VirtualID { get; set; }
        /// <summary>
        /// Written as the 16 bytes of Guid.ToByteArray. ReadFromFrame accepts only a 16-byte value
        /// and otherwise falls back to Guid.Empty, which also covers a missing field.
        /// </summary>
        public Guid UserID { get; set; } = Guid.Empty;
        /// <summary>
        /// Only Ticks are stored, so DateTimeKind is lost: the value read back always has Kind
        /// Unspecified.
        /// </summary>
        public DateTime Timestamp { get; set; }
        public string LocationString { get; set; } = "";
        public string GatewayName { get; set; } = "";
        public NGNetworkConfiguration NGNetworkConfiguration { get; set; } = new NGNetworkConfiguration();
        public NGMeshConfiguration NGMeshConfiguration { get; set; } = new NGMeshConfiguration();
        public NGBackendConfiguration NGBackendConfiguration { get; set; } = new NGBackendConfiguration();
        public NGMqttBrokerConfiguration NGMqttBrokerConfiguration { get; set; } = new NGMqttBrokerConfiguration();
        public NGNtpConfiguration NGNtpConfiguration { get; set; } = new NGNtpConfiguration();
        public string MinimumFirmwareVersion { get; set; } = "";
        /// <summary>
        /// Cast to UInt32 for MinHwVersion and cast back to int on read.
        /// </summary>
        public int MinimumHardwareVersion { get; set; }

        /// <summary>
        /// Rebuilds the message through WriteToFrame on each call and passes it to
        /// NGCRC32.calcCrc_GatewayConfiguration2 with a uint.MaxValue seed.
        /// </summary>
        public uint CalculateCRC32()
        {
            return NGCRC32.calcCrc_GatewayConfiguration2(this.WriteToFrame(), uint.MaxValue);
        }

        public byte[] Serialize()
        {
            // Produces the header byte, big-endian CRC and protobuf bytes that Deserialize checks.
            return SerializingTools.WriteProtoFrameToBuffer(WriteToFrame());
        }

        /// <summary>
        /// Sets every sub-message from the nested configuration objects. Those objects must not be
        /// null, because each Write helper reads their properties directly.
        /// </summary>
        public Gatewayconfiguration2.GatewayConfiguration2 WriteToFrame()
        {
            Gatewayconfiguration2.GatewayConfiguration2 iGatewayConfiguration = new Gatewayconfiguration2.GatewayConfiguration2()
            {
                GATEWAYCONFIGURATION2CRC32 = this.GatewayConfiguration2CRC,
                VIRTUALID = (uint)this.VirtualID,
                USERID = Google.Protobuf.ByteString.CopyFrom(this.UserID.ToByteArray()),
                TIMESTAMP = this.Timestamp.Ticks,
                LOCATIONSTRING = this.LocationString,
                GATEWAYNAME = this.GatewayName,
                NetworkConfiguration = WriteNetworkConfigurationToFrame(this.NGNetworkConfiguration),
                MeshConfiguration = WriteMeshConfigurationToFrame(this.NGMeshConfiguration),
                BackendConfiguration = WriteBackendConfigurationToFrame(this.NGBackendConfiguration),
                MQTTBrokerConfiguration = WriteMQTTBrokerConfigurationToFrame(this.NGMqttBrokerConfiguration),
                NtpConfiguration = WriteNTPConfigurationToFrame(this.NGNtpConfiguration),
                MinFwVersion = this.MinimumFirmwareVersion,
                MinHwVersion = (UInt32)this.MinimumHardwareVersion
            };
            return iGatewayConfiguration;
        }

        /// <summary>
        /// Copies the four addresses and two report values from the nested NGNtpConfiguration
        /// object in matching order.
        /// </summary>
        private Ntpconfiguration.NtpConfiguration WriteNTPConfigurationToFrame(NGNtpConfiguration nGNtpConfiguration)
        {
            Ntpconfiguration.NtpConfiguration ntpConfiguration = new Ntpconfiguration.NtpConfiguration()
            {
                ADDRESS1 = nGNtpConfiguration.Address1,
                ADDRESS2 = nGNtpConfiguration.Address2,
                ADDRESS3 = nGNtpConfiguration.Address3,
                ADDRESS4 = nGNtpConfiguration.Address4,
                NTPREPORTADJ = nGNtpConfiguration.NtpReportAdjust,
                NTPREPORTTIMEOUT = nGNtpConfiguration.NtpReportTimeOut,
            };

            return ntpConfiguration;
        }

        /// <summary>
        /// The broker password is written as UTF-8 text bytes and read back with ToStringUtf8,
        /// unlike the backend password, which is handled as Base64.
        /// </summary>
        private static Mqttbrokerconfiguration.MQTTBrokerConfiguration WriteMQTTBrokerConfigurationToFrame(NGMqttBrokerConfiguration nGMqttBrokerConfiguration)
        {
            return new Mqttbrokerconfiguration.MQTTBrokerConfiguration()
            {
                PASSWORD = Google.Protobuf.ByteString.CopyFromUtf8(nGMqttBrokerConfiguration.Password)
            };
        }

        /// <summary>
        /// Password must hold Base64 text because it is decoded into raw bytes here;
        /// ReadBackendConfigurationFromFrame re-encodes those bytes, so reading gives Base64 text
        /// back. Ports are cast from int to uint, and the trust store is converted by
        /// GatewayProtoConvertHelper.
        /// </summary>
        static private Backendconfiguration.BackendConfiguration WriteBackendConfigurationToFrame(NGBackendConfiguration nGBackendConfiguration)
        {
            return new Backendconfiguration.BackendConfiguration()
            {
                USERNAME = nGBackendConfiguration.Username,
                PASSWORD = Google.Protobuf.ByteString.FromBase64(nGBackendConfiguration.Password),
                ADDRESS1 = nGBackendConfiguration.MqttBackendAddress,
                PORT = (uint)nGBackendConfiguration.MqttBackendPort,
                TRUSTSTORE = GatewayProtoConvertHelper.ConvertTrustStoreToProto(nGBackendConfiguration.TrustStore),
                PROXYADDRESS = nGBackendConfiguration.ProxyAddress,
                PROXYPORT = (uint)nGBackendConfiguration.ProxyPort
            };
        }

        /// <summary>
        /// A non-empty EncryptionKey is parsed as GUID text into 16 bytes, so it must be in a form
        /// the Guid constructor accepts. Null or empty gives an empty byte field, which
        /// ReadMeshConfigurationFromFrame turns back into an empty string.
        /// </summary>
        static private Meshconfiguration.MeshConfiguration WriteMeshConfigurationToFrame(NGMeshConfiguration nGMeshConfiguration)
        {
            return new Meshconfiguration.MeshConfiguration()
            {
                PANID = nGMeshConfiguration.PANID,
                ENCRYPTIONKEY = String.IsNullOrEmpty(nGMeshConfiguration.EncryptionKey) ? Google.Protobuf.ByteString.Empty : Google.Protobuf.ByteString.CopyFrom(new Guid(nGMeshConfiguration.EncryptionKey).ToByteArray())
            };
        }

        /// <summary>
        /// Builds the network sub-message. IP, Wi-Fi, mobile and connection settings are copied or
        /// converted field by field, and each enumerated setting goes through its own
        /// GatewayProtoConvertHelper converter.
        /// </summary>
        static private Networkconfiguration.NetworkConfiguration WriteNetworkConfigurationToFrame(NGNetworkConfiguration iNGNetworkConfiguration)
        {
            byte[] emptyNonce = new byte[0];

            // WifiPassword and MobilePIN become empty bytes when null or empty and are otherwise
            // decoded from Base64. MobilePassword is decoded from Base64 as given. The
            // certificate, private-key and passphrase arrays become empty bytes when null, and the
            // three report timeouts are cast from int to uint.
            return new Networkconfiguration.NetworkConfiguration()
            {
                IPADDRESSINGMETHOD = NextGenerationDataService.Utils.GatewayProtoConvertHelper.ConvertAddressingMethodToProto(iNGNetworkConfiguration.AddressingMethod),
                IPADDRESS = iNGNetworkConfiguration.IPAddress,
                IPSUBNETMASK = iNGNetworkConfiguration.SubnetMask,
                IPDEFAULTGATEWAY = iNGNetworkConfiguration.DefaultGateway,
                IPPRIMARYDNS = iNGNetworkConfiguration.PrimaryDNS,
                IPSECONDARYDNS = iNGNetworkConfiguration.SecondaryDNS,
                WIFISSID = iNGNetworkConfiguration.WifiSSID,
                WIFIPASSWORD = String.IsNullOrEmpty(iNGNetworkConfiguration.WifiPassword) ? Google.Protobuf.ByteString.Empty : Google.Protobuf.ByteString.FromBase64(iNGNetworkConfiguration.WifiPassword),
                WIFIALTERNATIVESUBJECTMATCH = iNGNetworkConfiguration.WIFIALTERNATIVESUBJECTMATCH,
                WIFICACERTIFICATE = iNGNetworkConfiguration.WIFICACERTIFICATE == null ?  Google.Protobuf.ByteString.Empty : Google.Protobuf.ByteString.CopyFrom(iNGNetworkConfiguration.WIFICACERTIFICATE ?? emptyNonce),
                WIFICLIENTCERTIFICATE = iNGNetworkConfiguration.WIFICLIENTCERTIFICATE == null ? Google.Protobuf.ByteString.Empty : Google.Protobuf.ByteString.CopyFrom(iNGNetworkConfiguration.WIFICLIENTCERTIFICATE ?? emptyNonce),
                WIFIDOMAINMATCH = iNGNetworkConfiguration.WIFIDOMAINMATCH,
                WIFIDOMAINSUFFIXMATCH = iNGNetworkConfiguration.WIFIDOMAINSUFFIXMATCH,
                WIFIEAPANONYMOUSIDSTRING = iNGNetworkConfiguration.WIFIEAPANONYMOUSID,
                WIFIEAPAUTHENTICATIONTYPE = NextGenerationDataService.Utils.GatewayProtoConvertHelper.ConvertWifiEAPAuthenticationToProto(iNGNetworkConfiguration.WIFIEAPAUTHENTICATIONTYPE),
                WIFIEAPIDENTITYSTRING = iNGNetworkConfiguration.WIFIEAPIDENTITY,
                WIFIPHASE2AUTHENTICATIONTYPE = iNGNetworkConfiguration.WIFIPHASE2AUTHENTICATIONTYPE,
                WIFIPRIVATEKEY = iNGNetworkConfiguration.WIFIPRIVATEKEY == null ? Google.Protobuf.ByteString.Empty : Google.Protobuf.ByteString.CopyFrom(iNGNetworkConfiguration.WIFIPRIVATEKEY ?? emptyNonce),
                WIFIPRIVATEKEYPASSPHRASE = iNGNetworkConfiguration.WIFIPRIVATEKEYPASSPHRASE == null ? Google.Protobuf.ByteString.Empty : Google.Protobuf.ByteString.CopyFrom(iNGNetworkConfiguration.WIFIPRIVATEKEYPASSPHRASE ?? emptyNonce),
                WIFIPRIVATEKEYPASSPHRASEFSID = NextGenerationDataService.Utils.GatewayProtoConvertHelper.ConvertWifiPrivatePassphraseToProto(iNGNetworkConfiguration.WIFIPRIVATEKEYPASSPHRASEFSID),
                WIFISECURITYMODE = NextGenerationDataService.Utils.GatewayProtoConvertHelper.ConvertWifiSecurityModeToProto(iNGNetworkConfiguration.WIFISECURITYMODE),
                WIFISUBJECTMATCH = iNGNetworkConfiguration.WIFISUBJECTMATCH,

                COUNTRYCODE = iNGNetworkConfiguration.CountryCode,
                MOBILESERVICETYPE = NextGenerationDataService.Utils.GatewayProtoConvertHelper.ConvertMobileServiceTypeConfigToProto(iNGNetworkConfiguration.MobileServiceType),
                MOBILEPIN = String.IsNullOrEmpty(iNGNetworkConfiguration.MobilePIN) ? Google.Protobuf.ByteString.Empty : Google.Protobuf.ByteString.FromBase64(iNGNetworkConfiguration.MobilePIN),
                MOBILEAPN = iNGNetworkConfiguration.MobileAPN,
                MOBILEAUTHTYPE = NextGenerationDataService.Utils.GatewayProtoConvertHelper.ConvertMobileAuthTypeToProto(iNGNetworkConfiguration.MobileAuthType),
                MOBILEUSERNAME = iNGNetworkConfiguration.MobileUsername,
                MOBILEPASSWORD = Google.Protobuf.ByteString.FromBase64(iNGNetworkConfiguration.MobilePassword),

                CONNECTIONTYPE = NextGenerationDataService.Utils.GatewayProtoConvertHelper.ConvertConnectionTypeToProto(iNGNetworkConfiguration.ConnectionType),
                ETHERNETREPORTTIMEOUT = (uint)iNGNetworkConfiguration.EthernetReportTimeout,
                WIFIREPORTTIMEOUT = (uint)iNGNetworkConfiguration.WifiReportTimeout,
                MOBILEREPORTTIMEOUT = (uint)iNGNetworkConfiguration.MobileReportTimeout,
                MOBILESIMSELECTION = NextGenerationDataService.Utils.GatewayProtoConvertHelper.ConvertMobileSimCardConfigToProto(iNGNetworkConfiguration.MobileSimSelection)
            };
        }

        /// <summary>
        /// Runs the same checks as NGGatewayConfiguration.Deserialize in the same order: non-empty
        /// input, a proto3 header byte, then the CRC over the bytes after the five-byte prefix.
        /// Each failure throws a plain Exception.
        /// </summary>
        public static NGGatewayConfiguration2 Deserialize(byte[] iInputBytes)
        {
            if (iInputBytes == null || iInputBytes.Length == 0)
            {
                throw new Exception("No input array specified for NGGatewayConfiguration2");
            }

            // Byte 0 must equal the proto3 value, or the method throws before the CRC is read.
            SerializingTools.PayloadEncoding encoding = SerializingTools.GetPayloadEncoding(iInputBytes);
            if (encoding != SerializingTools.PayloadEncoding.proto3)
            {
                throw new Exception($"Unsupported Encoding: {encoding}");
            }

            // The stored CRC comes from bytes 1 to 4, most-significant byte first; input shorter
            // than five bytes throws here or in StripPayload.
            UInt32 receivedCRC = SerializingTools.GetPayloadCRCValue(iInputBytes);
            byte[] strippedOfHeaders = SerializingTools.StripPayload(iInputBytes);

            // The check recomputes the CRC with the same uint.MaxValue seed that PrependPayloadCRC
            // used when the frame was written, so an unaltered frame from Serialize passes.
            if (NGCRC32.calculateByteBuffer(uint.MaxValue, strippedOfHeaders, strippedOfHeaders.Length) != receivedCRC)
            {
                throw new Exception("Recived payload CRC check failed: NGGatewayConfiguration");
            }

            Gatewayconfiguration2.GatewayConfiguration2 newConfig = new Gatewayconfiguration2.GatewayConfiguration2();
            // MergeFrom throws if the bytes are not a valid encoding. Missing fields keep protobuf
            // defaults, and missing sub-messages stay null for ReadFromFrame to replace.
            newConfig.MergeFrom(new Google.Protobuf.CodedInputStream(strippedOfHeaders));

            return ReadFromFrame(newConfig);
        }

        /// <summary>
        /// Mirrors WriteNetworkConfigurationToFrame. WifiPassword, MobilePIN and MobilePassword are
        /// re-encoded with ToBase64, so an empty byte field comes back as an empty string.
        /// Certificates and key material come back as byte arrays, enums go through the FromProto
        /// or ToEnum converters, and timeouts are cast back to int.
        /// </summary>
        private static NGNetworkConfiguration ReadNetworkConfigurationFromFrame(Networkconfiguration.NetworkConfiguration networkConfiguration)
        {
            return new NGNetworkConfiguration()
            {
                AddressingMethod = GatewayProtoConvertHelper.ConvertAddressingMethodFromProto(networkConfiguration.IPADDRESSINGMETHOD),
                IPAddress = networkConfiguration.IPADDRESS,
                SubnetMask = networkConfiguration.IPSUBNETMASK,
                DefaultGateway = networkConfiguration.IPDEFAULTGATEWAY,
                PrimaryDNS = networkConfiguration.IPPRIMARYDNS,
                SecondaryDNS = networkConfiguration.IPSECONDARYDNS,
                WifiSSID = networkConfiguration.WIFISSID,
                WifiPassword = networkConfiguration.WIFIPASSWORD.ToBase64(),

                CountryCode = networkConfiguration.COUNTRYCODE,
                MobileServiceType = NextGenerationDataService.Utils.GatewayProtoConvertHelper.ConvertMobileServiceTypeConfigFromProto(networkConfiguration.MOBILESERVICETYPE),
                MobilePIN = networkConfiguration.MOBILEPIN != null ? networkConfiguration.MOBILEPIN.ToBase64() : "0",
                MobileAPN = networkConfiguration.MOBILEAPN,
                MobileAuthType = NextGenerationDataService.Utils.GatewayProtoConvertHelper.ConvertMobileAuthTypeFromProto(networkConfiguration.MOBILEAUTHTYPE),
                MobileUsername = networkConfiguration.MOBILEUSERNAME,
                MobilePassword = networkConfiguration.MOBILEPASSWORD != null ? networkConfiguration.MOBILEPASSWORD.ToBase64() : string.Empty,
                ConnectionType = NextGenerationDataService.Utils.GatewayProtoConvertHelper.ConvertConnectionTypeFromProto(networkConfiguration.CONNECTIONTYPE),
                EthernetReportTimeout = (int)networkConfiguration.ETHERNETREPORTTIMEOUT,
                MobileReportTimeout = (int)networkConfiguration.MOBILEREPORTTIMEOUT,
                WifiReportTimeout = (int)networkConfiguration.WIFIREPORTTIMEOUT,
                WIFIALTERNATIVESUBJECTMATCH = networkConfiguration.WIFIALTERNATIVESUBJECTMATCH,
                WIFICACERTIFICATE = networkConfiguration.WIFICACERTIFICATE != null ? networkConfiguration.WIFICACERTIFICATE.ToByteArray() : new byte[]{},
                WIFICLIENTCERTIFICATE = networkConfiguration.WIFICLIENTCERTIFICATE != null ? networkConfiguration.WIFICLIENTCERTIFICATE.ToByteArray() : new byte[]{},
                WIFIDOMAINMATCH = networkConfiguration.WIFIDOMAINMATCH,
                WIFIDOMAINSUFFIXMATCH = networkConfiguration.WIFIDOMAINSUFFIXMATCH,
                WIFIEAPANONYMOUSID = networkConfiguration.WIFIEAPANONYMOUSIDSTRING,
                WIFIEAPAUTHENTICATIONTYPE = NextGenerationDataService.Utils.GatewayProtoConvertHelper.ConvertWifiEAPAuthenticationToEnum(networkConfiguration.WIFIEAPAUTHENTICATIONTYPE),
                WIFIEAPIDENTITY = networkConfiguration.WIFIEAPIDENTITYSTRING,
                WIFIPHASE2AUTHENTICATIONTYPE = networkConfiguration.WIFIPHASE2AUTHENTICATIONTYPE,
                WIFIPRIVATEKEY = networkConfiguration.WIFIPRIVATEKEY != null ? networkConfiguration.WIFIPRIVATEKEY.ToByteArray() : new byte[]{},
                WIFIPRIVATEKEYPASSPHRASE = networkConfiguration.WIFIPRIVATEKEYPASSPHRASE != null ? networkConfiguration.WIFIPRIVATEKEYPASSPHRASE.ToByteArray() : new byte[]{},
                WIFIPRIVATEKEYPASSPHRASEFSID = NextGenerationDataService.Utils.GatewayProtoConvertHelper.ConvertWifiPrivatePassphraseFromProto(networkConfiguration.WIFIPRIVATEKEYPASSPHRASEFSID),
                WIFISECURITYMODE = NextGenerationDataService.Utils.GatewayProtoConvertHelper.ConvertWifiSecurityModeToEnum(networkConfiguration.WIFISECURITYMODE),
                WIFISUBJECTMATCH = networkConfiguration.WIFISUBJECTMATCH
            };
        }
        /// <summary>
        /// Public so that a message parsed elsewhere can be converted without the byte frame. Each
        /// missing sub-message is replaced with a new empty one before its Read helper runs, so a
        /// bare message gives default settings. TIMESTAMP must be a tick count inside DateTime's
        /// range, or the DateTime constructor throws.
        /// </summary>
        public static NGGatewayConfiguration2 ReadFromFrame(Gatewayconfiguration2.GatewayConfiguration2 configuration)
        {
            return new NGGatewayConfiguration2()
            {
                GatewayConfiguration2CRC = configuration.GATEWAYCONFIGURATION2CRC32,
                VirtualID = (int)configuration.VIRTUALID,
                UserID = configuration.USERID.Length == 16 ? new Guid(configuration.USERID.ToByteArray()) : Guid.Empty,
                Timestamp = new DateTime(configuration.TIMESTAMP),
                LocationString = configuration.LOCATIONSTRING,
                GatewayName = configuration.GATEWAYNAME,
                NGNetworkConfiguration = ReadNetworkConfigurationFromFrame(configuration.NetworkConfiguration ?? new Networkconfiguration.NetworkConfiguration()),
                NGMeshConfiguration = ReadMeshConfigurationFromFrame(configuration.MeshConfiguration ?? new Meshconfiguration.MeshConfiguration()),
                NGBackendConfiguration = ReadBackendConfigurationFromFrame(configuration.BackendConfiguration ?? new Backendconfiguration.BackendConfiguration()),
                NGMqttBrokerConfiguration = ReadMQTTBrokerconfigurationFromFrame(configuration.MQTTBrokerConfiguration ?? new Mqttbrokerconfiguration.MQTTBrokerConfiguration()),
                NGNtpConfiguration = ReadNtpConfigurationFromFrame(configuration.NtpConfiguration ?? new Ntpconfiguration.NtpConfiguration()),
                MinimumFirmwareVersion = configuration.MinFwVersion,
                MinimumHardwareVersion = (int)configuration.MinHwVersion
            };
        }

        /// <summary>
        /// Copies the four NTP addresses and two report values back unchanged.
        /// </summary>
        private static NGNtpConfiguration ReadNtpConfigurationFromFrame(Ntpconfiguration.NtpConfiguration ntpConfiguration)
        {
            return new NGNtpConfiguration()
            {
                Address1 = ntpConfiguration.ADDRESS1,
                Address2 = ntpConfiguration.ADDRESS2,
                Address3 = ntpConfiguration.ADDRESS3,
                Address4 = ntpConfiguration.ADDRESS4,
                NtpReportAdjust = ntpConfiguration.NTPREPORTADJ,
                NtpReportTimeOut = ntpConfiguration.NTPREPORTTIMEOUT,
            };
        }

        /// <summary>
        /// ToStringUtf8 reverses the UTF-8 encoding applied in WriteMQTTBrokerConfigurationToFrame.
        /// </summary>
        private static NGMqttBrokerConfiguration ReadMQTTBrokerconfigurationFromFrame(Mqttbrokerconfiguration.MQTTBrokerConfiguration mQTTBrokerConfiguration)
        {
            return new NGMqttBrokerConfiguration()
            {
                Password = mQTTBrokerConfiguration.PASSWORD.ToStringUtf8()
            };
        }

        /// <summary>
        /// Password bytes are returned as Base64 text to match the Base64 decoding on write, and
        /// both ports are cast from uint back to int.
        /// </summary>
        static private NGBackendConfiguration ReadBackendConfigurationFromFrame(Backendconfiguration.BackendConfiguration backendConfiguration)
        {
            return new NGBackendConfiguration()
            {
                Username = backendConfiguration.USERNAME,
                Password = backendConfiguration.PASSWORD != null ? backendConfiguration.PASSWORD.ToBase64() : String.Empty,
                MqttBackendAddress = backendConfiguration.ADDRESS1,
                MqttBackendPort = (int)backendConfiguration.PORT,
                ProxyAddress = backendConfiguration.PROXYADDRESS,
                ProxyPort = (int)backendConfiguration.PROXYPORT,
                TrustStore = backendConfiguration.TRUSTSTORE != null ? GatewayProtoConvertHelper.ConvertTrustStoreToProto(backendConfiguration.TRUSTSTORE) : new System.Security.Cryptography.X509Certificates.X509Certificate2() /* Empty */
            };
        }

        /// <summary>
        /// Only a 16-byte key is turned back into a GUID string through Guid.ToString, which is
        /// lowercase with hyphens. A key first given as uppercase or braced text therefore reads
        /// back in that standard form, and any other length gives an empty string.
        /// </summary>
        static private NGMeshConfiguration ReadMeshConfigurationFromFrame(Meshconfiguration.MeshConfiguration meshConfiguration)
        {
            return new NGMeshConfiguration()
            {
                PANID = meshConfiguration.PANID,
                EncryptionKey = meshConfiguration.ENCRYPTIONKEY.Length == 16 ? new Guid(meshConfiguration.ENCRYPTIONKEY.ToByteArray()).ToString() : String.Empty
            };
        }
    }
}
