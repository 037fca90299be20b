/*
 * Event argument types for two notifications: Bluetooth progress, carrying a text message plus an
 * optional BluetoothProgressData value that defaults to NoInformation and is read-only after
 * construction, and gateway status, carrying one NGGatewayStatus value.
 */
using System;

namespace XFormsNextGeneration.Models
{
	public class BluetoothProgressEventArgs : EventArgs
    {
		public BluetoothProgressEventArgs(string iInfo, BluetoothProgressData iData = BluetoothProgressData.NoInformation)
        {
            ProgressInfo = iInfo;
            Data = iData;
		}
        public string ProgressInfo { get; set; }
        public BluetoothProgressData Data { get; private set; }
    }

    public class GatewayStatusEventArgs : EventArgs
    {
        public GatewayStatusEventArgs(NextGenerationDataService.Gateway.NGGatewayStatus iGateway)
        {
            GatewayStatus = iGateway;
        }
        public NextGenerationDataService.Gateway.NGGatewayStatus GatewayStatus { get; set; }
    }
}
