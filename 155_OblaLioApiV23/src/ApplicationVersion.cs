using System;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// The version of the application.
    /// </summary>
    [Serializable]
    public struct ApplicationVersion
    {
        /// <summary>
        /// The fields are readonly and set only in the constructor, so a value cannot change after
        /// it is built.
        /// </summary>
        private readonly int majorReleaseNumber;
        private readonly int minorReleaseNumber;
        private readonly int servicePack;

        /// <summary>
        /// Initializes a new instance of <see cref="ApplicationVersion"/>.
        /// </summary>
        /// <param name="majorReleaseNumber">The major release number.</param>
        /// <param name="minorReleaseNumber">The minor release number.</param>
        /// <param name="servicePack">The service pack.</param>
        public ApplicationVersion(int majorReleaseNumber, int minorReleaseNumber, int servicePack)
        {
            // No range check is made; zero or negative numbers are stored as given.
            this.majorReleaseNumber = majorReleaseNumber;
            this.minorReleaseNumber = minorReleaseNumber;
            this.servicePack = servicePack;
        }

        /// <summary>
        /// Gets the major release number.
        /// </summary>
        public int MajorReleaseNumber => majorReleaseNumber;

        /// <summary>
        /// Gets the minor release number.
        /// </summary>
        public int MinorReleaseNumber => minorReleaseNumber;

        /// <summary>
        /// Gets the service pack.
        /// </summary>
        public int ServicePack => servicePack;
    }
}
