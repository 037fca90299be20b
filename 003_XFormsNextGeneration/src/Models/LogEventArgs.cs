/*
 * Event arguments carrying one log message string, fixed at construction because the setter is
 * private.
 */
using System;

namespace XFormsNextGeneration.Models
{
    public class LogEventArgs : EventArgs
    {
        public LogEventArgs(string iMsg)
        {
            LogMessage = iMsg;
        }

        public string LogMessage
        {
            get;
            private set;
        }
    }
}
