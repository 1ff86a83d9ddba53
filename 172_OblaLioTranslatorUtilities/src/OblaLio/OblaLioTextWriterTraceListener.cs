using System.Diagnostics;
using System.IO;

namespace OblaLio
{
    /// <summary>
    /// The trace listener of the program's and the translators' log files: it writes the trace to
    /// the log's writer and flushes each line, so the log holds every line written even when the
    /// process ends without closing it.
    /// </summary>
    public class OblaLioTextWriterTraceListener : TextWriterTraceListener
    {
        public OblaLioTextWriterTraceListener(TextWriter writer)
            : base(writer)
        {
        }

        public override void WriteLine(string message)
        {
            base.WriteLine(message);
            Flush();
        }
    }
}
