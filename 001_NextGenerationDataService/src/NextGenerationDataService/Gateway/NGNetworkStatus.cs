/*
 * Holds the reported state of the network links. This covers addressing for the active
 * ConnectionType, status text and ConnectionStatus for each of Ethernet, Wi-Fi and mobile, and
 * signal strengths. It also mirrors the Wi-Fi EAP fields of NGNetworkConfiguration.
 * NGGatewayStatus.FindNetworkStatus reads EthernetStatus, WiFiStatus or MobileStatus from it.
 */
namespace NextGenerationDataService.Gateway
{
    public class NGNetworkStatus
    {
        public NGEnums.NetworkType ConnectionType { get; set; }
        public string IPAddress { get; set; } = "";
        public string SubnetMask { get; set; } = "";
        public string DefaultGateway { get; set; } = "";
        public string PrimaryDNS { get; set; } = "";
        public string SecondaryDNS { get; set; } = "";
        /// <summary>
        /// Empty by default, which NGGatewayStatus.NetworkStatusGood counts as good for a wired
        /// link.
        /// </summary>
        public string EthernetStatus { get; set; } = "";
        public ConnectionStatus WiredConnectionStatus { get; set; }
        public string WifiSSID { get; set; } = "";
        public string WiFiStatus { get; set; } = "";
        public ConnectionStatus WifiConnectionStatus { get; set; }
        public int WifiRSSI { get; set; }
        public uint WifiConnectionMode { get; set; }
        public string WIFISUBJECTMATCH { get; set; } = string.Empty;
        public string WIFIALTERNATIVESUBJECTMATCH { get; set; } = string.Empty;
        public string WIFIDOMAINMATCH { get; set; } = string.Empty;
        public string WIFIDOMAINSUFFIXMATCH { get; set; } = string.Empty;
        public string WIFIEAPANONYMOUSID { get; set; } = string.Empty;
        public NGEnums.eWiFiEAPAuthentication WIFIEAPAUTHENTICATIONTYPE { get; set; } = NGEnums.eWiFiEAPAuthentication.PEAP;
        public string WIFIEAPIDENTITY { get; set; } = string.Empty;
        public byte[] WIFICACERTIFICATE { get; set; } = new byte[0];
        public string WIFIPHASE2AUTHENTICATIONTYPE { get; set; } = "MSCHAPV2";
        public NGEnums.CM_WiFiSecurity WIFISECURITYMODE { get; set; } = NGEnums.CM_WiFiSecurity.WPA2;
        public byte[] WIFICLIENTCERTIFICATE { get; set; }
        public byte[] WIFIPRIVATEKEY { get; set; }
        public byte[] WIFIPRIVATEKEYPASSPHRASE { get; set; }
        /// <summary>
        /// Held as an int here, while NGNetworkConfiguration uses NGEnums.eFSID, so copying between
        /// the two needs a cast.
        /// </summary>
        public int WIFIPRIVATEKEYPASSPHRASEFSID { get; set; }
        /// <summary>
        /// Starts as Disconnected, unlike the ThreeGFourG default in NGNetworkConfiguration.
        /// </summary>
        public NGEnums.MobileServiceType MobileServiceType { get; set; } = NGEnums.MobileServiceType.Disconnected;
        public string MobileOperator { get; set; } = "";
        public string MobileStatus { get; set; } = "";
        public ConnectionStatus MobileLinkConnectionStatus { get; set; }
        public int MobileRSSI { get; set; }
    }
}
