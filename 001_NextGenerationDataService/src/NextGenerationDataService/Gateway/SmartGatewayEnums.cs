/*
 * ConnectionStatus is a bit-flag set with aliases that share values, and AddressingMethod has two
 * values.
 */
using System;

namespace NextGenerationDataService.Gateway
{
    [Flags]
    public enum ConnectionStatus : int
    {
        ConnectedToBackend = 1 << 0,
        UnknownError = 1 << 1,
        UnacceptableProtocol = 1 << 2,
        IdentifierRejected = 1 << 3,
        ServerUnavailable = 1 << 4,
        BadUsernameOrPassword = 1 << 5,
        NotAuthorized = 1 << 6,
        Timeout = 1 << 7,
        TcpError = 1 << 8,
        /// <summary>
        /// Zero means no flag is set, and with Flags, HasFlag(Undefined) is true for any value.
        /// </summary>
        Undefined = 0,
        // Other names used by the app for the same values.
        Connected = ConnectedToBackend,
        BadUsernamePassword = BadUsernameOrPassword,
        TCPError = TcpError
    }

    public enum AddressingMethod
    {
        DHCP = 0,
        Static = 1
    }
}
