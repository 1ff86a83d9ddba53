namespace OblaLio
{
    /// <summary>
    /// Writes a diagnostic line to the debug output in a debug build and to the trace listeners in a
    /// release build, so the line is kept in both.
    /// </summary>
    public static class DebugOrTrace
    {
        public static void WriteLine(string message)
        {
#if DEBUG
            System.Diagnostics.Debug.WriteLine(message);
#else
            System.Diagnostics.Trace.WriteLine(message);
#endif
        }
    }
}
