namespace OblaLio.Api.V19
{
    /// <summary>
    /// Provides access to a version of the OblaLio API.
    /// </summary>
    [System.Serializable]
    public struct ApplicationVersion
    {
        int majorReleaseNumber;
        int minorReleaseNumber;
        int servicePack;
        /// <summary>
        /// The numbers are stored as given. Negative or out-of-range values are not rejected.
        /// </summary>
        public ApplicationVersion(int majorReleaseNumber, int minorReleaseNumber, int servicePack)
        {
            this.majorReleaseNumber = majorReleaseNumber;
            this.minorReleaseNumber = minorReleaseNumber;
            this.servicePack = servicePack;
        }
        /// <summary>
        /// Gets the major release number of the OblaLio API.
        /// </summary>
        public int MajorReleaseNumber
        {
            get
            {
                return this.majorReleaseNumber;
            }
        }
        /// <summary>
        /// Gets the minor release number of the OblaLio API.
        /// </summary>
        public int MinorReleaseNumber
        {
            get
            {
                return this.minorReleaseNumber;
            }
        }
        /// <summary>
        /// Gets the service pack version of the OblaLio API.
        /// </summary>
        public int ServicePack
        {
            get
            {
                return this.servicePack;
            }
        }
    }
}
