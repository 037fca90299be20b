/*
 * Decodes the gateway fields that follow the shared header in an advert payload: a state byte at
 * 0x0B, a two-byte status bit field at 0x0C and an identifier at 0x0E. Status feeds the
 * configuration check, the commissioning check and a multi-line text summary, while VirtualID is
 * read only when State is DEFAULT. Every getter reads the stored payload array on demand, so later
 * changes to that array show up in later reads.
 */
using System;

namespace XFormsNextGeneration.Models
{
    public class GatewayAdvert : BaseAdvert
    {
        // constants for Gateway advertising structure
        private const int GW_STATE = 0x0B;
        private const int GW_STATE_SIZE = 1;
        private const int GW_STATUS = 0x0C;
        private const int GW_STATUS_SIZE = 2;
        private const int VIRTUAL_ID = 0x0E;
        private const int VIRTUAL_ID_SIZE = 4;

        public GatewayAdvert(int iManufacturerId, byte[] iData) : base(iManufacturerId, iData)
        {

        }

        /// <summary>
        /// Bits of the big-endian status word at 0x0C; several can be set at once.
        /// </summary>
        [Flags]
        public enum GatewayStatus
        {

            NtpTimeNotSynchronised = 0x0001,
            MissingOrInvalidConfiguration = 0x0002,
            MissingOrInvalidConfiguration2 = 0x0004,
            QspiFault = 0x0008,
            MeshModuleLicenceError = 0x0010,
            eMMCFault = 0x0020,
            BackendNotConnected = 0x0040,
            NotUsed = 0x0080   
        }

        public enum GatewayModuleState
        {
            DEFAULT = 0,
        }

        public GatewayModuleState State
        {
            get
            {
                if (!ValidateIndex(GW_STATE))
                    return GatewayModuleState.DEFAULT;

                // Any byte other than 0 casts to an undefined GatewayModuleState, and VirtualID
                // then returns 0.
                return (GatewayModuleState)Payload[GW_STATE];
            }
        }

        public GatewayStatus Status
        {
            get
            {
                // GetValue joins bytes 0x0C and 0x0D big-endian, so 0x00, 0x42 gives
                // BackendNotConnected plus MissingOrInvalidConfiguration. A payload shorter than
                // 14 bytes reads as 0, meaning no flags.
                return (GatewayStatus)GetValue(GW_STATUS, GW_STATUS_SIZE);
            }
        }

        public int VirtualID
        {
            get
            {
                bool IsDefaultState = (State == GatewayModuleState.DEFAULT);
                // Needs a payload of at least 18 bytes and state DEFAULT; otherwise 0, which
                // IsCommissioned treats as having no virtual id.
                return (ValidateIndex(VIRTUAL_ID + VIRTUAL_ID_SIZE - 1) && IsDefaultState) ? GetValue(VIRTUAL_ID, VIRTUAL_ID_SIZE) : 0;
            }
        }

        /// <summary>
        /// True when bit 0x0004 is clear, so a status of 0 counts as having configuration 2.
        /// </summary>
        public static bool FlagHasConfiguration2(GatewayStatus iStatus) { return !iStatus.HasFlag(GatewayStatus.MissingOrInvalidConfiguration2); }
        //
        // Summary:
        // returns True if the gw has a valid config 2 
        public bool HasConfiguration2()
        {
            return FlagHasConfiguration2(Status);
        }

        //
        // Summary:
        // returns True if the gw has a valid config 2 and has a valid Virtual ID (NB: -> the existence of Virtual ID indicate NextGen+)
        public bool IsCommissioned()
        {
            // Both must hold: for status 0x0004 HasConfiguration2 is false, so the result is false
            // whatever the virtual id.
            return (HasConfiguration2() && (VirtualID != 0));
        }
        //
        // Summary:
        // returns short summary 
        public string StatusSummary()
        {
            return GatewayStatusText(Status);
        }

        //
        // Summary:
        // returns True if the iStatus is normal state - ie has no issues 
        public static bool GatewayStatusGood(GatewayStatus iStatus)
        {
            // Any set bit, including NotUsed (0x0080), makes the status count as not good.
            return (iStatus == 0);
        }

        //
        // Summary:
        // returns summary as a string
        public static string GatewayStatusText(GatewayStatus iStatus)
        {
            // Builds one line per recognised flag, in the fixed order below, joined by
            // Environment.NewLine; each later check adds the separator only when text already
            // exists.
            string result = string.Empty;

            if (iStatus.HasFlag(GatewayStatus.MissingOrInvalidConfiguration2))
            {
                result += Resources.GATEWAY_STATUS_MISSING_CONFIG2;
            }

            if (iStatus.HasFlag(GatewayStatus.MissingOrInvalidConfiguration))
            {
                if (!string.IsNullOrEmpty(result))
                    result += Environment.NewLine;
                result += Resources.GATEWAY_STATUS_MISSING_CONFIG;
            }

            if (iStatus.HasFlag(GatewayStatus.NtpTimeNotSynchronised))
            {
                if (!string.IsNullOrEmpty(result))
                    result += Environment.NewLine;
                result += Resources.GATEWAY_STATUS_NTP_TIME_NOT_SYNCED;
            }

            if (iStatus.HasFlag(GatewayStatus.QspiFault))
            {
                if (!string.IsNullOrEmpty(result))
                    result += Environment.NewLine;
                result += Resources.GATEWAY_STATUS_QSPI_FAULT;
            }

            if (iStatus.HasFlag(GatewayStatus.MeshModuleLicenceError))
            {
                if (!string.IsNullOrEmpty(result))
                    result += Environment.NewLine;
                result += Resources.GATEWAY_STATUS_MESH_MODULE_LICENCE_ERROR;
            }

            if (iStatus.HasFlag(GatewayStatus.eMMCFault))
            {
                if (!string.IsNullOrEmpty(result))
                    result += Environment.NewLine;
                result += Resources.GATEWAY_STATUS_EMMC_FAULT;
            }

            if (iStatus.HasFlag(GatewayStatus.BackendNotConnected))
            {
                if (!string.IsNullOrEmpty(result))
                    result += Environment.NewLine;
                result += Resources.GATEWAY_STATUS_BACKEND_NOT_CONNECTED;
            }

            // When no recognised flag is set, for example 0 or only NotUsed (0x0080), the text
            // stays empty and the no-issues resource is returned instead.
            if(!string.IsNullOrEmpty(result))
                return result;
            
            return Resources.GATEWAY_STATUS_NO_ISSUES;
        }
    }
}
