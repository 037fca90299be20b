/*
 * Logs at five levels, each with and without an exception, using a message template plus params
 * arguments, and carries named parameters that GetParam and GetParams read back.
 */
using System;
using System.Collections.Generic;

namespace BrilaNor.Core.Utils.Logging
{
    public interface ILogger
    {
        string Name { get; set; }

        ILogParameter GetParam(string name);

        IEnumerable<ILogParameter> GetParams();

        /// <summary>
        /// AddParam returns nothing, while WithParam returns an ILogger, so only WithParam can be
        /// chained inside a single expression.
        /// </summary>
        void AddParam(string name, object value);

        ILogger WithParam(string name, object value);

        /// <summary>
        /// Each level has two overloads; the one that takes an Exception puts it first, ahead of
        /// the template and its arguments.
        /// </summary>
        void Debug(string message, params object[] args);

        void Debug(Exception ex, string message, params object[] args);

        void Info(string message, params object[] args);

        void Info(Exception ex, string message, params object[] args);

        void Warn(string message, params object[] args);

        void Warn(Exception ex, string message, params object[] args);

        void Error(string message, params object[] args);

        void Error(Exception ex, string message, params object[] args);

        void Trace(string message, params object[] args);

        void Trace(Exception ex, string message, params object[] args);
    }
}
