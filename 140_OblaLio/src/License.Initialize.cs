namespace OblaLio
{
    public partial class License
    {
        /// <summary>
        /// The form the embedded main window (FullEmbedding.Start) calls: the edition flags and
        /// licence preferences only. The exe folder falls back to the running executable's, and
        /// the rest takes the defaults of the full form, which this hands on to.
        /// </summary>
        public static void Initialize(bool runAsMelmedex, bool runAsDisco, int licPref1, int licPref2, bool discoCommandLine)
        {
            Initialize(null, false, false, false, runAsMelmedex, runAsDisco, licPref1, licPref2, discoCommandLine);
        }
    }
}
