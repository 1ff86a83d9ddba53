namespace OblaLio
{
    using System;
    using System.Security.Cryptography.X509Certificates;

    /// <summary>
    /// Version history information embedded in all saved files
    /// </summary>
    public class VersionHistory
    {
        /// <summary>
        /// Public arrays with no checks; the class itself does not enforce that the lengths agree.
        /// </summary>
        public Guid[] Versions;
        public int[] History;
        public int[] HighestSavedFromMajorReleases;
    }
}
