namespace SyreNor.Processing.Timestamps
{
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Linq;
    using OblaLio.Api.V23;
    using OblaLio.Api.V23.Extensibility;
    using OblaLio.Api.V23.Modeler;
    using OblaLio.Api.V23.Unsupported.Internal;
    using OblaLio.Collections;

    /// <summary>
    /// Xml serialization class used to transfer data for comparison
    /// </summary>
    [XmlType(TypeName = "ShareTopoGroups")]
    public struct ShareTopoGroupsTimestamp : IEquatable<ShareTopoGroupsTimestamp>
    {
        /// <summary>
        /// DocObjectS Timestamp
        /// </summary>
        private ObjectTimestamp[] _trackedDocObjects;

        /// <summary>
        /// Sorted so that the order of tracked objects in the collection does not affect equality.
        /// </summary>
        public ShareTopoGroupsTimestamp(ICollection<IDocObject> trackedDocObjects)
        {
            this._trackedDocObjects = trackedDocObjects.ToArray(docObject => new ObjectTimestamp(docObject));
            Array.Sort(this._trackedDocObjects);
        }

        /// <summary>
        /// Gets or sets the ObjectTimestamps for TrackedDocObjects
        /// </summary>
        [XmlElement(ElementName = "TrackedDocObjects")]
        public ObjectTimestamp[] TrackedDocObjects
        {
            get
            {
                return this._trackedDocObjects;
            }
            set
            {
                // A null from XML becomes an empty array, so Equals can count elements without a
                // null check.
                this._trackedDocObjects = value ?? OblaLio.Collections.EmptyArray<ObjectTimestamp>.Default;
            }
        }

        /// <summary>
        /// Check if xml original loaded timestamp equals other xml one.
        /// </summary>
        /// <param name="other">Compared xml</param>
        /// <returns>Bool equals</returns>
        public bool Equals(ShareTopoGroupsTimestamp other)
        {
            // The count check returns early when the lengths differ. An instance created by
            // default(), which has a null array, would fail here.
            return _trackedDocObjects.Count() == other._trackedDocObjects.Count() &&
                   ListHelper.Equals(this._trackedDocObjects, other._trackedDocObjects);
        }
    }
}
