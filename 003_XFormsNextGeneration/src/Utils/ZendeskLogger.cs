/*
 * Adapts the ILogger interface onto Globals.Logger. Each Debug, Info, Warn, Error and Trace
 * overload formats its message and adds one line with a fixed text prefix. When Globals.Logger is
 * null, the ?. operator drops the message silently. The parameter-related members keep no state,
 * and WithParam hands back the same instance.
 */
using BrilaNor.Core.Utils.Logging;
using System;
using System.Collections.Generic;


using XFormsNextGeneration.Models;


namespace XFormsNextGeneration.Utils
{
    class ZendeskLogger : ILogger
    {
        /// <summary>
        /// The logging methods do not use this; their prefixes are fixed text.
        /// </summary>
        public string Name { get; set; }

        public void AddParam(string name, object value)
        {
            throw new NotImplementedException();
        }

        public void Debug(string message, params object[] args)
        {
            Globals.Logger?.Add($"Zendesk logger debug: {Format(message, args)}");
        }

        public void Debug(Exception ex, string message, params object[] args)
        {
            // Interpolating ex calls its ToString, so the exception type, message and stack trace
            // all go into the line ahead of the formatted text.
            Globals.Logger?.Add($"Zendesk logger exception: {ex} - {Format(message, args)}");
        }

        public void Error(string message, params object[] args)
        {
            Globals.Logger?.Add($"Zendesk logger error: {Format(message, args)}");
        }

        public void Error(Exception ex, string message, params object[] args)
        {
            Globals.Logger?.Add($"Zendesk logger error: {ex} - {Format(message, args)}");
        }

        public ILogParameter GetParam(string name)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<ILogParameter> GetParams()
        {
            throw new NotImplementedException();
        }

        public void Info(string message, params object[] args)
        {
            Globals.Logger?.Add($"Zendesk logger info: {Format(message, args)}");
        }

        public void Info(Exception ex, string message, params object[] args)
        {
            Globals.Logger?.Add($"Zendesk logger error: {ex} - {Format(message, args)}");
        }

        public void Trace(string message, params object[] args)
        {
            Globals.Logger?.Add($"Zendesk logger trace: {Format(message, args)}");
        }

        public void Trace(Exception ex, string message, params object[] args)
        {
            Globals.Logger?.Add($"Zendesk logger error: {ex} - {Format(message, args)}");
        }

        public void Warn(string message, params object[] args)
        {
            Globals.Logger?.Add($"Zendesk logger warn: {Format(message, args)}");
        }

        public void Warn(Exception ex, string message, params object[] args)
        {
            Globals.Logger?.Add($"Zendesk logger error: {ex} - {Format(message, args)}");
        }

        /// <summary>
        /// A message without arguments is logged as it is, so braces in it need no escaping; with
        /// arguments, string.Format throws FormatException when a placeholder has no match.
        /// </summary>
        private static string Format(string message, object[] args)
        {
            // For example, ("Pump {0} failed", 3) logs "Pump 3 failed"; a null args array is
            // treated the same as an empty one.
            return args == null || args.Length == 0 ? message : string.Format(message, args);
        }

        public ILogger WithParam(string name, object value)
        {
            // name and value are discarded, so parameters added this way never appear in any log
            // line.
            return this;
        }
    }
}
