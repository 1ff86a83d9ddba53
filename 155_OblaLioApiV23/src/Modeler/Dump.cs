namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// The debug output of the tracker's DUMP-only methods: one formatted line to the debug listeners.
    /// </summary>
    internal static class Dump
    {
        public static void WriteLine(string format, params object[] args)
        {
            System.Diagnostics.Debug.WriteLine(args.Length == 0 ? format : string.Format(format, args));
        }
    }
}
