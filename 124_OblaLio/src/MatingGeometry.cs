using System;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// What a mate last saw of one of its references: the geometry, the kind of object it came
    /// from, and (for a face) its loop count and orientation. A mate whose reference no longer
    /// resolves falls back on it, and replacing a component looks for matching geometry by it.
    /// </summary>
    [Serializable]
    public sealed partial class MatingGeometry
    {
        private readonly IGeometry geometry;
        private readonly Type referenceType;
        private readonly int loopCount;
        private readonly bool isReversed;

        public MatingGeometry(IGeometry geometry, Type referenceType, int loopCount, bool isReversed)
        {
            this.geometry = geometry;
            this.referenceType = referenceType;
            this.loopCount = loopCount;
            this.isReversed = isReversed;
        }

        /// <summary>
        /// The reference's geometry as last evaluated.
        /// </summary>
        public IGeometry Geometry
        {
            get { return geometry; }
        }

        /// <summary>
        /// The type of the object the reference was (a face, an edge...).
        /// </summary>
        public Type ReferenceType
        {
            get { return referenceType; }
        }

        /// <summary>
        /// The number of loops of the reference face.
        /// </summary>
        public int LoopCount
        {
            get { return loopCount; }
        }

        /// <summary>
        /// Whether the reference face was reversed.
        /// </summary>
        public bool IsReversed
        {
            get { return isReversed; }
        }
    }
}
