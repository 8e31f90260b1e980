using System;
using System.Threading;

namespace Evmeria.Orpheus.Service.Logging
{
    /// <summary>
    /// Writes the service's log entries, one line each, to standard output.
    /// </summary>
    public static class LogWriter
    {
        private static int lastEntryNumber;

        /// <summary>
        /// Logs a message of the given type from the given source.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="source"></param>
        /// <param name="type"></param>
        public static void Log(string message, string source, EventLogEntryType type)
        {
            int? logItemId = null;
            Log(message, source, type, ref logItemId);
        }

        /// <summary>
        /// Logs a message and hands back the number of its entry in logItemId.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="source"></param>
        /// <param name="type"></param>
        /// <param name="logItemId"></param>
        public static void Log(string message, string source, EventLogEntryType type, ref int? logItemId)
        {
            logItemId = Interlocked.Increment(ref lastEntryNumber);
            Console.WriteLine(string.Format("{0} {1:yyyy-MM-dd HH:mm:ss} {2} [{3}] {4}", logItemId, DateTime.Now, type, source, message));
        }

        /// <summary>
        /// Logs an information message from the given source.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="source"></param>
        public static void LogInfomationMsg(string message, string source)
        {
            Log(message, source, EventLogEntryType.Information);
        }
    }
}
