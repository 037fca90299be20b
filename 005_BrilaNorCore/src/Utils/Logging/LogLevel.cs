/*
 * Five severities ordered from Trace to Error, with Trace as the default value, 0.
 */
namespace BrilaNor.Core.Utils.Logging
{
    public enum LogLevel
    {
        Trace,
        Debug,
        Info,
        Warn,
        Error
    }
}
