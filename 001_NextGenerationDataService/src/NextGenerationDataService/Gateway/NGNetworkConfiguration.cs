/*
 * Holds the settings a network connection is configured with. These cover static addressing and
 * DNS, the connection type, Wi-Fi credentials and EAP options, mobile SIM and APN details, and a
 * report timeout for each link. It contains no logic, and every string property starts with a
 * non-null default.
 */
namespace NextGenerationDataService.Gateway
{
    public class NGNetworkConfiguration
    {
        public string IPAddress { get; set; } = string.Empty;
        public string SubnetMask { get; set; } = string.Empty;
        public string DefaultGateway { get; set; } = string.Empty;
        public string PrimaryDNS { get; set; } = string.Empty;
        public string SecondaryDNS { get; set; } = string.Empty;
        public AddressingMethod AddressingMethod { get; set; }
        public NGEnums.NetworkType ConnectionType { get; set; }
        public string WifiSSID { get; set; } = string.Empty;
        public string WifiPassword { get; set; } = string.Empty;
        public string CountryCode { get; set; } = string.Empty;
        /// <summary>
        /// Mobile defaults are the ThreeGFourG service type and Chap authentication.
        /// </summary>
        public NGEnums.MobileServiceType MobileServiceType { get; set; } = NGEnums.MobileServiceType.ThreeGFourG;
        public NGEnums.MobileAuthType MobileAuthType { get; set; } = NGEnums.MobileAuthType.Chap;
        public NGEnums.MobileSIM MobileSimSelection { get; set; }
        public string MobilePIN { get; set; } = string.Empty;
        public string MobileAPN { get; set; } = string.Empty;
        public string MobileUsername { get; set; } = string.Empty;
        public string MobilePassword { get; set; } = string.Empty;
        /// <summary>
        /// The Ethernet, Wi-Fi and mobile report timeouts each default to 60.
        /// </summary>
        public int EthernetReportTimeout { get; set; } = 60;
        public int WifiReportTimeout { get; set; } = 60;
        public int MobileReportTimeout { get; set; } = 60;
        public string WIFISUBJECTMATCH { get; set; } = string.Empty;
        public string WIFIALTERNATIVESUBJECTMATCH { get; set; } = string.Empty;
        public string WIFIDOMAINMATCH { get; set; } = string.Empty;
        public string WIFIDOMAINSUFFIXMATCH { get; set; } = string.Empty;
        public string WIFIEAPANONYMOUSID { get; set; } = string.Empty;
        /// <summary>
        /// Wi-Fi enterprise defaults are PEAP, phase-2 text "MSCHAPV2" and WPA2 security.
        /// </summary>
        public NGEnums.eWiFiEAPAuthentication WIFIEAPAUTHENTICATIONTYPE { get; set; } = NGEnums.eWiFiEAPAuthentication.PEAP;
        public string WIFIEAPIDENTITY { get; set; } = string.Empty;
        /// <summary>
        /// Starts as an empty array. The client certificate, private key and passphrase below start
        /// null, so check those for null before use.
        /// </summary>
        public byte[] WIFICACERTIFICATE { get; set; } = new byte[0];
        public string WIFIPHASE2AUTHENTICATIONTYPE { get; set; } = "MSCHAPV2";
        public NGEnums.CM_WiFiSecurity WIFISECURITYMODE { get; set; } = NGEnums.CM_WiFiSecurity.WPA2;
        public byte[] WIFICLIENTCERTIFICATE { get; set; }
        public byte[] WIFIPRIVATEKEY { get; set; }
        public byte[] WIFIPRIVATEKEYPASSPHRASE { get; set; }
        public NGEnums.eFSID WIFIPRIVATEKEYPASSPHRASEFSID { get; set; }
    }
}
