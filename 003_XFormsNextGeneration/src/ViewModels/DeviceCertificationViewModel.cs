namespace XFormsNextGeneration.ViewModels
{
    using Xamarin.Forms;

    /// <summary>
    /// Contains data model mapping for the certifications supported by a particular version of the application
    /// special text and logos for those certifications need to be provided - that's what this class is for.
    /// </summary>
    internal class DeviceCertificationViewModel : BaseViewModel
    {
        /// <summary>
        /// The sensor IMX-1 label text
        /// </summary>
        private const string SENSOR_LABEL = "IMx-1 Sensor (CMWA6100)";

        /// <summary>
        /// The validity of the IMX-1 Sensor
        /// </summary>
        private const string SENSOR_VALIDITY = "Valid for hardware Edition 4 and firmware v3.3";

        /// <summary>
        /// The gateway IMX-1 Gateway label
        /// </summary>
        private const string GATEWAY_LABEL = "IMx-1 Gateway (CMWA6600)";

        /// <summary>
        /// How long the gateway will be valid for
        /// </summary>
        private const string GATEWAY_VALIDITY = "Valid for hardware v10 and firmware v3.4";

        /// <summary>
        /// The Logo for the 'Ce' symbol
        /// </summary>
        private const string CE_LOGO = "XFormsNextGeneration.Resources.Certifications.ce_logo.svg";

        /// <summary>
        /// The Logo for the 'Waste Electrical and Electronic Equipment'
        /// </summary>
        private const string DISPOSAL_LOGO = "XFormsNextGeneration.Resources.Certifications.WEEE_symbol_vectors.svg";


        #region Fcc Certification
        /// <summary>
        /// The Fcc logo - for USA.
        /// </summary>
        private const string FCC_LOGO = "XFormsNextGeneration.Resources.Certifications.fcc_logo.svg";

        /// <summary>
        ///  The identity of the Fcc certifying body 
        /// </summary>
        private const string FCC_COUNTRY_TEXT = "USA";

        /// <summary>
        ///  The identity of the Fcc certification sensor number
        /// </summary>
        private const string FCC_SENSOR_TEXT = "FCC ID: 2AJ99-CMWA-6100";

        /// <summary>
        ///The identity of the  Fcc certification gateway number 
        /// </summary>
        private const string FCC_GATEWAY_TEXT = "FCC ID: 2AVQ2-CMWA6600";

        #endregion Fcc Certification


        #region Ic Certification
        /// <summary>
        /// This logo - for Canada.
        /// </summary>
        private const string IC_LOGO = "XFormsNextGeneration.Resources.Certifications.ic_logo.svg";

        /// <summary>
        ///  The identity of the Fic certifying body 
        /// </summary>
        private const string IC_COUNTRY_TEXT = "Canada";

        /// <summary>
        ///  The identity of the Ic certification sensor number
        /// </summary>
        private const string IC_SENSOR_TEXT = "IC ID: 26053-CMWA6100";

        /// <summary>
        ///The identity of the Ic certification gateway number 
        /// </summary>
        private const string IC_GATEWAY_TEXT = "IC ID: 25894-CMWA6600";

        #endregion Ic Certification


        #region Anatel Certification
        /// <summary>
        /// This logo - for Brazil.
        /// </summary>
        private const string ANATEL_LOGO = "XFormsNextGeneration.Resources.Certifications.anatel_logo.svg";

        /// <summary>
        ///  The identity of the Anatel certifying body 
        /// </summary>
        private const string ANATEL_COUNTRY_TEXT = "Brazil";

        /// <summary>
        ///  The identity of the Anatel certification sensor number
        /// </summary>
        private const string ANATEL_SENSOR_TEXT = "ID: 10315-20-02798";

        /// <summary>
        ///The identity of the Anatel certification gateway number
        /// </summary>
        private const string ANATEL_GATEWAY_TEXT = "ID: 13589-20-02789";

        #endregion Anatel Certification


        #region KcCertification
        /// <summary>
        /// This logo - for Korea
        /// </summary>
        private const string KCC_LOGO = "XFormsNextGeneration.Resources.Certifications.kc_logo.svg";

        /// <summary>
        ///  The identity of the Kcc certifying body 
        /// </summary>
        private const string KCC_COUNTRY_TEXT = "Korea";

        /// <summary>
        ///  The identity of the KCC certification sensor number
        /// </summary>
        private const string KCC_SENSOR_TEXT = "ID: R-R-S2F-CMWA_6100";

        /// <summary>
        ///The identity of the KCC certification gateway number
        /// </summary>
        private const string KCC_GATEWAY_TEXT = "ID: R-R-S2F-CMWA_6600";

        #endregion KcCertification


        #region ATEX
        /// <summary>
        /// This logo - for Zone 1
        /// </summary>
        private const string ATEX_LOGO = "XFormsNextGeneration.Resources.Certifications.ex_logo.svg";

        /// <summary>
        ///  The identity of the ATEX certifying body 
        /// </summary>
        private const string ATEX_LOGO_TEXT = "ATEX";

        /// <summary>
        ///  The identity of the ATEX certification sensor number
        /// </summary>
        private const string ATEX_SENSOR_TEXT = "ID: To be advised";

        /// <summary>
        ///The identity of the ATEX certification gateway number
        /// </summary>
        private const string ATEX_GATEWAY_TEXT = "ID: To be advised";

        #endregion ATEX


        #region Giteki
        /// <summary>
        /// This logo - for Giteki
        /// </summary>
        private const string GITEKI_LOGO = "XFormsNextGeneration.Resources.Certifications.Giteki_logo.svg";

        /// <summary>
        ///  The identity of the Giteki certifying body 
        /// </summary>
        private const string GITEKI_LOGO_TEXT = "Japan";

        /// <summary>
        ///  The identity of the Giteki certification sensor number
        /// </summary>
        private const string GITEKI_SENSOR_TEXT = "ID: 003-210247";

        /// <summary>
        ///The identity of the Giteki certification gateway number
        /// </summary>
        private const string GITEKI_GATEWAY_TEXT = "ID: 003-210248";


        #endregion Giteki

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceCertificationViewModel"/> class.
        /// </summary>
        /// <param name="iNavigation">Interface to navigate with.</param>
        public DeviceCertificationViewModel(INavigation iNavigation)
        {
            // The page has no other state. Every value below is a fixed constant.
            _navigation = iNavigation;
        }

        /// <summary>
        /// Gets the sensor label.
        /// </summary>
        /// <value>
        /// The sensor label.
        /// </value>
        public string SensorLabel => SENSOR_LABEL;

        /// <summary>
        /// Gets the sensor validity.
        /// </summary>
        /// <value>
        /// The sensor validity.
        /// </value>
        public string SensorValidity => SENSOR_VALIDITY;

        /// <summary>
        /// Gets the gateway label.
        /// </summary>
        /// <value>
        /// The gateway label.
        /// </value>
        public string GatewayLabel => GATEWAY_LABEL;

        /// <summary>
        /// Gets the gateway validity.
        /// </summary>
        /// <value>
        /// The gateway validity.
        /// </value>
        public string GatewayValidity => GATEWAY_VALIDITY;

        /// <summary>
        /// Gets the ce logo.
        /// </summary>
        /// <value>
        /// The ce logo.
        /// </value>
        public string CeLogo => CE_LOGO;

        /// <summary>
        /// Gets the weee logo.
        /// </summary>
        /// <value>
        /// The weee logo.
        /// </value>
        public string WeeeLogo => DISPOSAL_LOGO;

        /// <summary>
        /// Gets the FCC logo.
        /// </summary>
        /// <value>
        /// The FCC logo.
        /// </value>
        public string FccLogo => FCC_LOGO;

        /// <summary>
        /// Gets the FCC country text.
        /// </summary>
        /// <value>
        /// The FCC country text.
        /// </value>
        public string FccCountryText => FCC_COUNTRY_TEXT;

        /// <summary>
        /// Gets the FCC sensor text.
        /// </summary>
        /// <value>
        /// The FCC sensor text.
        /// </value>
        public string FccSensorText => FCC_SENSOR_TEXT;

        /// <summary>
        /// Gets the FCC gateway text.
        /// </summary>
        /// <value>
        /// The FCC gateway text.
        /// </value>
        public string FccGatewayText => FCC_GATEWAY_TEXT;

        /// <summary>
        /// Gets the ic logo.
        /// </summary>
        /// <value>
        /// The ic logo.
        /// </value>
        public string IcLogo => IC_LOGO;

        /// <summary>
        /// Gets the ic country text.
        /// </summary>
        /// <value>
        /// The ic country text.
        /// </value>
        public string IcCountryText => IC_COUNTRY_TEXT;

        /// <summary>
        /// Gets the ic sensor text.
        /// </summary>
        /// <value>
        /// The ic sensor text.
        /// </value>
        public string IcSensorText => IC_SENSOR_TEXT;

        /// <summary>
        /// Gets the ic gateway text.
        /// </summary>
        /// <value>
        /// The ic gateway text.
        /// </value>
        public string IcGatewayText => IC_GATEWAY_TEXT;

        /// <summary>
        /// Gets the anatel logo.
        /// </summary>
        /// <value>
        /// The anatel logo.
        /// </value>
        public string AnatelLogo => ANATEL_LOGO;

        /// <summary>
        /// Gets the anatel country text.
        /// </summary>
        /// <value>
        /// The anatel country text.
        /// </value>
        public string AnatelCountryText => ANATEL_COUNTRY_TEXT;

        /// <summary>
        /// Gets the anatel sensor text.
        /// </summary>
        /// <value>
        /// The anatel sensor text.
        /// </value>
        public string AnatelSensorText => ANATEL_SENSOR_TEXT;

        /// <summary>
        /// Gets the anatel gateway text.
        /// </summary>
        /// <value>
        /// The anatel gateway text.
        /// </value>
        public string AnatelGatewayText => ANATEL_GATEWAY_TEXT;

        /// <summary>
        /// Gets the kcc logo.
        /// </summary>
        /// <value>
        /// The kcc logo.
        /// </value>
        public string KccLogo => KCC_LOGO;

        /// <summary>
        /// Gets the kcc country text.
        /// </summary>
        /// <value>
        /// The kcc country text.
        /// </value>
        public string KccCountryText => KCC_COUNTRY_TEXT;

        /// <summary>
        /// Gets the kcc sensor text.
        /// </summary>
        /// <value>
        /// The kcc sensor text.
        /// </value>
        public string KccSensorText => KCC_SENSOR_TEXT;

        /// <summary>
        /// Gets the kcc gateway text.
        /// </summary>
        /// <value>
        /// The kcc gateway text.
        /// </value>
        public string KccGatewayText => KCC_GATEWAY_TEXT;

        /// <summary>
        /// Gets the atex logo.
        /// </summary>
        /// <value>
        /// The atex logo.
        /// </value>
        public string AtexLogo => ATEX_LOGO;

        /// <summary>
        /// Gets the atex logo text.
        /// </summary>
        /// <value>
        /// The atex logo text.
        /// </value>
        public string AtexLogoText => ATEX_LOGO_TEXT;

        /// <summary>
        /// Gets the atex sensor text.
        /// </summary>
        /// <value>
        /// The atex sensor text.
        /// </value>
        public string AtexSensorText => "ID: To be advised";

        /// <summary>
        /// Gets the atex gateway text.
        /// </summary>
        /// <value>
        /// The atex gateway text.
        /// </value>
        public string AtexGatewayText => "ID: To be advised";

        /// <summary>
        /// Gets the giteki logo.
        /// </summary>
        /// <value>
        /// The giteki logo.
        /// </value>
        public string GitekiLogo => GITEKI_LOGO;

        /// <summary>
        /// Gets the giteki country text.
        /// </summary>
        /// <value>
        /// The giteki country text.
        /// </value>
        public string GitekiCountryText => GITEKI_LOGO_TEXT;

        /// <summary>
        /// Gets the giteki sensor text.
        /// </summary>
        /// <value>
        /// The giteki sensor text.
        /// </value>
        public string GitekiSensorText => GITEKI_SENSOR_TEXT;

        /// <summary>
        /// Gets the giteki gateway text.
        /// </summary>
        /// <value>
        /// The giteki gateway text.
        /// </value>
        public string GitekiGatewayText => GITEKI_GATEWAY_TEXT;
    }
}
