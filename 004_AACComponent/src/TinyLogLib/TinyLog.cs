using System;
using System.Diagnostics;

namespace TinyLogLib
{
    /// <summary>
    /// Provides a TinyLog object useful for all *actual* error loggging.
    /// </summary>
    public class TinyLog
    {
        /// <summary>
        /// Single shared instance; the private constructor prevents any other.
        /// </summary>
        public static readonly TinyLog Singleton = new TinyLog();

        // @HACK because console apps cannot create an event source.
        // See https://docs.microsoft.com/en-us/dotnet/api/system.diagnostics.eventlog.sourceexists?view=dotnet-plat-ext-2.2.
        private const string source = "Advanced Access Control";

        private TinyLog() { }
        
        /// <summary>
        /// Logs a message with severity DEBUG
        /// </summary>
        /// <param name="message">Message to log</param>
        public void LogDebug(string message)
        {
            // Debug messages go only to trace output, never to the event log.
            Trace.WriteLine($"{DateTime.Now}\tDEBUG\t\t{message}");
        }

        /// <summary>
        /// Logs a message with severity INFO.
        /// </summary>
        /// <param name="message">Message to log</param>
        public void LogInfo(string message)
        {
            LogMessage(message, EventLogEntryType.Information);
            Trace.WriteLine($"{DateTime.Now}\tINFO\t\t{message}");
        }

        /// <summary>
        /// Logs a message with severity WARNING.
        /// </summary>
        /// <param name="message">Message to log</param>
        public void LogWarning(string message)
        {
            LogMessage(message, EventLogEntryType.Warning);
            Trace.WriteLine($"{DateTime.Now}\tWARNING\t\t{message}");
        }

        /// <summary>
        /// Logs a message with severity ERROR.
        /// </summary>
        /// <param name="message">Message to log</param>
        public void LogError(string message)
        {
            LogMessage(message, EventLogEntryType.Error);
            Trace.WriteLine($"{DateTime.Now}\tERROR\t\t{message}");
        }

        /// <summary>
        /// Logs a message with error severity using the ToString representation of the
        /// exception.
        /// </summary>
        /// <param name="ex">Exception to log</param>
        public void LogException(Exception ex)
        {
            string message = string.Empty;
            if (ex != null)
            {
                message = $"Exception: {ex.Message}{Environment.NewLine}{ex.ToString()}";
            }
            else
            {
                message = "Exception was null";
            }
            LogError(message);
        }

        /// <summary>
        /// Writes to the event log under the fixed source. Null messages are skipped, and any
        /// failure, such as a source the process cannot create, is swallowed so logging never
        /// throws.
        /// </summary>
        private void LogMessage(string message, EventLogEntryType logType)
        {
            try
            {
                if (message != null)
                {
                    EventLog.WriteEntry(source, message, logType);
                }
            }
            catch { }
        }
    }
}
