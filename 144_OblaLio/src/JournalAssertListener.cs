using System.Diagnostics;

namespace OblaLio
{
    /// <summary>
    /// The debug listener used while a journal runs: a failed assertion is written to the trace log
    /// instead of opening the assert dialog, so the replay goes on unattended and the failure shows
    /// in the log.
    /// </summary>
    public class JournalAssertListener : DefaultTraceListener
    {
        public static readonly JournalAssertListener Instance = new JournalAssertListener();

        public static void Setup()
        {
            System.Diagnostics.Debug.Listeners.Remove("Default");
            System.Diagnostics.Debug.Listeners.Add(JournalAssertListener.Instance);
        }

        public override void Fail(string message, string detailMessage)
        {
            Trace.WriteLine(string.IsNullOrEmpty(detailMessage) ? "Assert failed: " + message : "Assert failed: " + message + " - " + detailMessage);
        }
    }
}
