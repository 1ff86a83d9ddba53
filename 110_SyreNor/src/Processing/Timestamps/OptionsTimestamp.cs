namespace SyreNor.Processing.Timestamps
{
    using System;
    using System.Xml.Serialization;
    using OblaLio.Api.V23;
    using OblaLio.Api.V23.Geometry;
    using SyreNor;

    /// <summary>
    /// Xml serialization class used to transfer options for import
    /// </summary>
    [XmlType(TypeName = "Options")]
    public struct OptionsTimestamp : IEquatable<OptionsTimestamp>
    {
        /// <summary>
        /// Only the constructor writes this field, always to false, so the ShareTopology getter
        /// returns false on every instance.
        /// </summary>
        private bool _oldShareTopology;
        private ShareTopologyType _shareTopology;
        private bool _tolerantStitching;
        private double _tolerance;

        /// <summary>
        /// Initializes a new instance of the OptionsTimestamp struct.
        /// </summary>
        /// <param name="shareTopology">topology</param>
        /// <param name="tolerantStitching">tolerant stitching</param>
        /// <param name="tolerance">tolerance</param>
        public OptionsTimestamp(ShareTopologyType shareTopology, bool tolerantStitching, double tolerance)
        {
            // Equals compares this field, not the bool ShareTopology property, so the Grouping
            // value decides equality.
            this._shareTopology = shareTopology;
            this._tolerantStitching = tolerantStitching;
            this._tolerance = tolerance;
            this._oldShareTopology = false;
        }

        /// <summary>
        /// Gets or sets a value indicating whether share topology is to be used.
        /// </summary>
        [XmlElement(ElementName = "ShareTopology")]
        public bool ShareTopology
        {
            get
            {
                return this._oldShareTopology;
            }
            set
            {
                // Setting false gives None and setting true gives Share; Equals compares the enum
                // this setter writes.
                this._shareTopology = OblaLio.Api.V23.ShareTopologyType.None;
                if (value)
                {
                    this._shareTopology = OblaLio.Api.V23.ShareTopologyType.Share;
                }
            }
        }

        /// <summary>
        /// Carries the full ShareTopology enum, so values other than None and Share survive a round
        /// trip through XML.
        /// </summary>
        [XmlElement(ElementName = "Grouping")]
        public ShareTopologyType Grouping
        {
            get
            {
                return this._shareTopology;
            }
            set
            {
                this._shareTopology = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether tolerant stitching should be performed.
        /// </summary>
        [XmlElement(ElementName = "TolerantStitching")]
        public bool TolerantStitching
        {
            get
            {
                return this._tolerantStitching;
            }
            set
            {
                this._tolerantStitching = value;
            }
        }

        /// <summary>
        /// Gets or sets the tolerance value to be used for stitching faces.
        /// </summary>
        [XmlElement(ElementName = "Tolerance")]
        public double Tolerance
        {
            get
            {
                return this._tolerance;
            }
            set
            {
                this._tolerance = value;
            }
        }

        /// <summary>
        /// Check if two OptionsTimestamps are equal
        /// </summary>
        /// <param name="other">Other OptionsTimestamp</param>
        /// <returns>True if equals</returns>
        public bool Equals(OptionsTimestamp other)
        {
            // The tolerance is compared with a length tolerance, not exact equality, so tiny
            // differences after parsing the XML text do not report a change.
            return this._shareTopology == other._shareTopology &&
                this._tolerantStitching == other._tolerantStitching &&
                Accuracy.EqualLengths(this._tolerance, other._tolerance);
        }
    }
}
