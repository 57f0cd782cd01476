// Stand-in for Enterprise Library Logging (Microsoft.Practices.EnterpriseLibrary.Logging), which
// is not served here. It holds only what PrileVia.Components.Logging.Logger calls, and hands each
// entry on to System.Diagnostics.Trace, so the trace listeners in App.config decide where it goes.
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public class LogEntry
    {
        public string Title { get; set; }
        public int Priority { get; set; }
        public string Message { get; set; }
    }

    public static class Logger
    {
        public static void Write(LogEntry log)
        {
            Trace.WriteLine(log.Message, string.Format("{0} ({1})", log.Title, log.Priority));
        }
    }
}
