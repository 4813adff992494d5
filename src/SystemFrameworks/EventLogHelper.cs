/*
 * Writes failure-audit messages as errors to the configured Trace listeners.
 */
using System.Diagnostics;

namespace DormeVan.SystemFrameworks
{
    public static class EventLogHelper
    {
        public static void LogFailureAudit(string message)
        {
            Trace.TraceError(message);
        }
    }
}
