/*
 * Translates between the gateway's protobuf configuration and status messages and the app's own
 * enums and status objects, with one static method for each direction. Most enum conversions match
 * one or two values, and every other input, including values the mapping does not know, falls to a
 * default, so a round trip can change the value. Stream types travel as a bit mask and the trust
 * store as DER bytes. Network status folds three per-link connection states into one status word,
 * chosen by the connection type.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using Google.Protobuf;
using NextGenerationDataService.Gateway;
using NC = Networkconfiguration.NetworkConfiguration.Types;

namespace NextGenerationDataService.Utils
{
    /// <summary>
    /// Conversions between the gateway's protobuf messages and enums and the NG* objects used by
    /// NGGatewayConfiguration(2) and NGGatewayStatus.
    /// </summary>
    public static class GatewayProtoConvertHelper
    {
        public static AddressingMethod ConvertAddressingMethodFromProto(NC.ENUM_IP_ADDRESSING_METHOD iMethod)
        {
            // Any value other than StaticIp, including unknown ones, is read as DHCP.
            return iMethod == NC.ENUM_IP_ADDRESSING_METHOD.StaticIp ? AddressingMethod.Static : AddressingMethod.DHCP;
        }

        public static NC.ENUM_IP_ADDRESSING_METHOD ConvertAddressingMethodToProto(AddressingMethod iMethod)
        {
            return iMethod == AddressingMethod.Static ? NC.ENUM_IP_ADDRESSING_METHOD.StaticIp : NC.ENUM_IP_ADDRESSING_METHOD.Dhcp;
        }

        /// <summary>The connection type travels as its NetworkType number (0 wired, 1 WiFi, 2 mobile).</summary>
        public static NGEnums.NetworkType ConvertConnectionTypeFromProto(uint iConnectionType)
        {
            // A plain cast with no range check: 0, 1 and 2 have names, but 3 gives an unnamed
            // NetworkType value.
            return (NGEnums.NetworkType)iConnectionType;
        }

        public static uint ConvertConnectionTypeToProto(NGEnums.NetworkType iConnectionType)
        {
            return (uint)iConnectionType;
        }

        /// <summary>Each stream type other than None is bit (value - 1) of the parameter.</summary>
        public static List<NGEnums.IMxOneStreamType> ConvertMeasurementCmdParapFromProto(uint iParam)
        {
            List<NGEnums.IMxOneStreamType> types = new List<NGEnums.IMxOneStreamType>();
            // IMxOneStreamType has no aliases, so each bit is tested once, and results come out in
            // enum value order. For example, 0x05 sets bits 0 and 2 and gives AccelerationTWF and
            // Envelope1TWF. Bits 7 and above are ignored.
            foreach (NGEnums.IMxOneStreamType type in System.Enum.GetValues(typeof(NGEnums.IMxOneStreamType)))
            {
                // None is skipped because 0 - 1 would be a shift count of -1, which C# masks to
                // 31, and bit 31 would then be tested.
                if (type != NGEnums.IMxOneStreamType.None && (iParam & (1u << ((int)type - 1))) != 0)
                {
                    types.Add(type);
                }
            }
            return types;
        }

        public static uint ConvertMeasurementCmdParapToProto(List<NGEnums.IMxOneStreamType> iTypes)
        {
            // An empty list gives 0, and a type listed twice sets its bit once. For example,
            // VelocityTWF and TemperatureHistory give 1 << 1 | 1 << 6 = 0x42.
            uint param = 0;
            foreach (NGEnums.IMxOneStreamType type in iTypes)
            {
                if (type != NGEnums.IMxOneStreamType.None)
                {
                    param |= 1u << ((int)type - 1);
                }
            }
            return param;
        }

        public static NGEnums.MobileAuthType ConvertMobileAuthTypeFromProto(NC.ENUM_MOBILE_AUTH_TYPE iType)
        {
            switch (iType)
            {
                case NC.ENUM_MOBILE_AUTH_TYPE.Pap: return NGEnums.MobileAuthType.Pap;
                case NC.ENUM_MOBILE_AUTH_TYPE.Chap: return NGEnums.MobileAuthType.Chap;
                // None and any proto value this switch does not know both become None.
                default: return NGEnums.MobileAuthType.None;
            }
        }

        public static NC.ENUM_MOBILE_AUTH_TYPE ConvertMobileAuthTypeToProto(NGEnums.MobileAuthType iType)
        {
            switch (iType)
            {
                // PAP is an alias with the same value as Pap, so it takes this case too.
                case NGEnums.MobileAuthType.Pap: return NC.ENUM_MOBILE_AUTH_TYPE.Pap;
                case NGEnums.MobileAuthType.Chap: return NC.ENUM_MOBILE_AUTH_TYPE.Chap;
                default: return NC.ENUM_MOBILE_AUTH_TYPE.None;
            }
        }

        public static NGEnums.MobileServiceType ConvertMobileServiceTypeConfigFromProto(NC.ENUM_MOBILE_SERVICE_TYPE iType)
        {
            switch (iType)
            {
                case NC.ENUM_MOBILE_SERVICE_TYPE._3G: return NGEnums.MobileServiceType.ThreeG;
                case NC.ENUM_MOBILE_SERVICE_TYPE._4G: return NGEnums.MobileServiceType.FourG;
                // _3G4G and any unknown value both become ThreeGFourG.
                default: return NGEnums.MobileServiceType.ThreeGFourG;
            }
        }

        /// <summary>The configuration knows 3G, 4G and both; anything else asks for both.</summary>
        public static NC.ENUM_MOBILE_SERVICE_TYPE ConvertMobileServiceTypeConfigToProto(NGEnums.MobileServiceType iType)
        {
            switch (iType)
            {
                case NGEnums.MobileServiceType.ThreeG: return NC.ENUM_MOBILE_SERVICE_TYPE._3G;
                case NGEnums.MobileServiceType.FourG: return NC.ENUM_MOBILE_SERVICE_TYPE._4G;
                // For example, TwoG or Disconnected is sent as _3G4G and comes back as
                // ThreeGFourG.
                default: return NC.ENUM_MOBILE_SERVICE_TYPE._3G4G;
            }
        }

        public static NC.ENUM_MOBILE_SIM_SELECTION ConvertMobileSimCardConfigToProto(NGEnums.MobileSIM iSim)
        {
            // Only Embedded selects the embedded SIM; External and any other value send Extcard.
            return iSim == NGEnums.MobileSIM.Embedded ? NC.ENUM_MOBILE_SIM_SELECTION.Embedded : NC.ENUM_MOBILE_SIM_SELECTION.Extcard;
        }

        public static NGEnums.eWiFiEAPAuthentication ConvertWifiEAPAuthenticationToEnum(NC.ENUM_WIFI_EAP_AUTHENTICATION_TYPE iType)
        {
            switch (iType)
            {
                case NC.ENUM_WIFI_EAP_AUTHENTICATION_TYPE.Tls: return NGEnums.eWiFiEAPAuthentication.TLS;
                case NC.ENUM_WIFI_EAP_AUTHENTICATION_TYPE.Ttls: return NGEnums.eWiFiEAPAuthentication.TTLS;
                // Any value other than Tls or Ttls, including unknown ones, is read as PEAP.
                default: return NGEnums.eWiFiEAPAuthentication.PEAP;
            }
        }

        public static NC.ENUM_WIFI_EAP_AUTHENTICATION_TYPE ConvertWifiEAPAuthenticationToProto(NGEnums.eWiFiEAPAuthentication iType)
        {
            switch (iType)
            {
                case NGEnums.eWiFiEAPAuthentication.TLS: return NC.ENUM_WIFI_EAP_AUTHENTICATION_TYPE.Tls;
                case NGEnums.eWiFiEAPAuthentication.TTLS: return NC.ENUM_WIFI_EAP_AUTHENTICATION_TYPE.Ttls;
                default: return NC.ENUM_WIFI_EAP_AUTHENTICATION_TYPE.Peap;
            }
        }

        public static NGEnums.eFSID ConvertWifiPrivatePassphraseFromProto(NC.ENUM_WIFI_PRIVATE_KEY_PASSPHRASE_FSID iFsid)
        {
            // Only Off maps to Off; every other value, unknown ones included, reads as On.
            return iFsid == NC.ENUM_WIFI_PRIVATE_KEY_PASSPHRASE_FSID.Off ? NGEnums.eFSID.Off : NGEnums.eFSID.On;
        }

        public static NC.ENUM_WIFI_PRIVATE_KEY_PASSPHRASE_FSID ConvertWifiPrivatePassphraseToProto(NGEnums.eFSID iFsid)
        {
            return iFsid == NGEnums.eFSID.Off ? NC.ENUM_WIFI_PRIVATE_KEY_PASSPHRASE_FSID.Off : NC.ENUM_WIFI_PRIVATE_KEY_PASSPHRASE_FSID.On;
        }

        public static NGEnums.CM_WiFiSecurity ConvertWifiSecurityModeToEnum(NC.ENUM_WIFI_SECURITY_MODE iMode)
        {
            // Only Enterprise maps to WPA2_Enterprise; anything else is plain WPA2, which is sent
            // back as Personal.
            return iMode == NC.ENUM_WIFI_SECURITY_MODE.Enterprise ? NGEnums.CM_WiFiSecurity.WPA2_Enterprise : NGEnums.CM_WiFiSecurity.WPA2;
        }

        public static NC.ENUM_WIFI_SECURITY_MODE ConvertWifiSecurityModeToProto(NGEnums.CM_WiFiSecurity iMode)
        {
            return iMode == NGEnums.CM_WiFiSecurity.WPA2_Enterprise ? NC.ENUM_WIFI_SECURITY_MODE.Enterprise : NC.ENUM_WIFI_SECURITY_MODE.Personal;
        }

        /// <summary>The certificate's DER bytes; no certificate (or an empty one) gives no bytes.</summary>
        public static ByteString ConvertTrustStoreToProto(X509Certificate2 iTrustStore)
        {
            // An X509Certificate2 built with no data has a zero Handle. That is what the overload
            // below returns for empty bytes, so an empty certificate goes back out as empty bytes.
            if (iTrustStore == null || iTrustStore.Handle == IntPtr.Zero)
            {
                return ByteString.Empty;
            }
            // RawData holds the encoded certificate, and CopyFrom copies it into an immutable
            // ByteString.
            return ByteString.CopyFrom(iTrustStore.RawData);
        }

        /// <summary>Reads the certificate back; no bytes give an empty certificate.</summary>
        public static X509Certificate2 ConvertTrustStoreToProto(ByteString iTrustStore)
        {
            // A null ByteString is treated the same as an empty one.
            if (iTrustStore == null || iTrustStore.IsEmpty)
            {
                return new X509Certificate2();
            }
            // The constructor parses the bytes and throws if they are not a certificate.
            return new X509Certificate2(iTrustStore.ToByteArray());
        }

        public static NGMeshStatus ConvertMeshStatusFromProto(Meshstatus.MeshStatus iStatus)
        {
            // Only the root node IPv6 address is carried in either direction.
            return new NGMeshStatus() { RootNodeIPv6Address = iStatus.ROOTNODEIPV6ADDRESS };
        }

        public static Meshstatus.MeshStatus ConvertMeshStatusToProto(NGMeshStatus iStatus)
        {
            return new Meshstatus.MeshStatus() { ROOTNODEIPV6ADDRESS = iStatus.RootNodeIPv6Address };
        }

        public static NGBackendStatus ConvertBackendStatusFromProto(Backendstatus.BackendStatus iStatus)
        {
            // The uint is cast straight to ConnectionStatus with no range check.
            return new NGBackendStatus()
            {
                ConnectionStatus = (ConnectionStatus)iStatus.CONNECTIONSTATUS,
                StatusMessage = iStatus.STATUSMESSAGE
            };
        }

        public static Backendstatus.BackendStatus ConvertBackendStatusToProto(NGBackendStatus iStatus)
        {
            // Google.Protobuf string setters reject null, so a missing message is sent as an empty
            // string.
            return new Backendstatus.BackendStatus()
            {
                CONNECTIONSTATUS = (uint)iStatus.ConnectionStatus,
                STATUSMESSAGE = iStatus.StatusMessage ?? string.Empty
            };
        }

        /// <summary>
        /// The frame has one network status word: it is the connection status of the link named by
        /// the connection type, and the other two links read as not connected.
        /// </summary>
        public static NGNetworkStatus ConvertNetworkStatusFromProto(Networkstatus.NetworkStatus iStatus)
        {
            NGEnums.NetworkType type = ConvertConnectionTypeFromProto(iStatus.CONNECTIONTYPE);
            ConnectionStatus status = (ConnectionStatus)iStatus.NETWORKSTATUS;
            // For example, CONNECTIONTYPE 2 and NETWORKSTATUS 1 give MobileLinkConnectionStatus 1,
            // with the wired and WiFi states at 0. The uint WIFIRSSI is cast to int unchecked, so
            // 0xFFFFFFC4 becomes -60.
            return new NGNetworkStatus()
            {
                ConnectionType = type,
                IPAddress = iStatus.IPADDRESS,
                SubnetMask = iStatus.IPSUBNETMASK,
                DefaultGateway = iStatus.IPDEFAULTGATEWAY,
                PrimaryDNS = iStatus.IPPRIMARYDNS,
                SecondaryDNS = iStatus.IPSECONDARYDNS,
                EthernetStatus = iStatus.ETHERNETSTATUS,
                WiredConnectionStatus = type == NGEnums.NetworkType.Wired ? status : 0,
                WifiSSID = iStatus.WIFISSID,
                WiFiStatus = iStatus.WIFISTATUS,
                WifiConnectionStatus = type == NGEnums.NetworkType.Wifi ? status : 0,
                WifiRSSI = (int)iStatus.WIFIRSSI,
                WifiConnectionMode = iStatus.WIFICONNECTIONMODE,
                MobileServiceType = (NGEnums.MobileServiceType)(int)iStatus.MOBILESERVICETYPE,
                MobileOperator = iStatus.MOBILEOPERATOR,
                MobileStatus = iStatus.MOBILESTATUS,
                MobileLinkConnectionStatus = type == NGEnums.NetworkType.Mobile ? status : 0,
                MobileRSSI = iStatus.MOBILERSSI
            };
        }

        public static Networkstatus.NetworkStatus ConvertNetworkStatusToProto(NGNetworkStatus iStatus)
        {
            ConnectionStatus status;
            // Only the state of the link named by ConnectionType is sent. The default branch
            // covers Wired, its aliases and any unnamed type, so the states of the other two links
            // are dropped.
            switch (iStatus.ConnectionType)
            {
                case NGEnums.NetworkType.Wifi: status = iStatus.WifiConnectionStatus; break;
                case NGEnums.NetworkType.Mobile: status = iStatus.MobileLinkConnectionStatus; break;
                default: status = iStatus.WiredConnectionStatus; break;
            }
            // WifiRSSI -60 cast back to uint becomes 0xFFFFFFC4, the reverse of the cast in
            // ConvertNetworkStatusFromProto. The string fields are passed through without the null
            // check used for the backend status message.
            return new Networkstatus.NetworkStatus()
            {
                CONNECTIONTYPE = ConvertConnectionTypeToProto(iStatus.ConnectionType),
                NETWORKSTATUS = (uint)status,
                IPADDRESS = iStatus.IPAddress,
                IPSUBNETMASK = iStatus.SubnetMask,
                IPDEFAULTGATEWAY = iStatus.DefaultGateway,
                IPPRIMARYDNS = iStatus.PrimaryDNS,
                IPSECONDARYDNS = iStatus.SecondaryDNS,
                ETHERNETSTATUS = iStatus.EthernetStatus,
                WIFISSID = iStatus.WifiSSID,
                WIFISTATUS = iStatus.WiFiStatus,
                WIFIRSSI = (uint)iStatus.WifiRSSI,
                WIFICONNECTIONMODE = iStatus.WifiConnectionMode,
                MOBILESERVICETYPE = (Networkstatus.NetworkStatus.Types.ENUM_MOBILE_SERVICE_TYPE)(int)iStatus.MobileServiceType,
                MOBILEOPERATOR = iStatus.MobileOperator,
                MOBILESTATUS = iStatus.MobileStatus,
                MOBILERSSI = iStatus.MobileRSSI
            };
        }
    }
}
