namespace OblaLio.Api.V9
{
    /// <summary>
    /// Provides access to a version of the OblaLio API: its major release number and service pack.
    /// </summary>
    [System.Serializable]
    public struct ApplicationVersion
    {
        int majorReleaseNumber;
        int servicePack;

        /// <summary>
        /// The numbers are stored as given.
        /// </summary>
        public ApplicationVersion(int majorReleaseNumber, int servicePack)
        {
            this.majorReleaseNumber = majorReleaseNumber;
            this.servicePack = servicePack;
        }

        /// <summary>
        /// Gets the major release number of the OblaLio API.
        /// </summary>
        public int MajorReleaseNumber
        {
            get { return this.majorReleaseNumber; }
        }

        /// <summary>
        /// Gets the service pack number.
        /// </summary>
        public int ServicePack
        {
            get { return this.servicePack; }
        }
    }
}
