/*
 * One log entry: its logger, level and time, an optional exception, the unformatted template with
 * its arguments, and the final Message text.
 */
using System;

namespace BrilaNor.Core.Utils.Logging
{
    public interface ILogMessage
    {
        ILogger Logger { get; }
        LogLevel LogLevel { get; }
        DateTime DateTime { get; }
        Exception Exception { get; }
        string RawMessage { get; }
        object[] RawMessageArgs { get; }
        string Message { get; }
    }
}
