/*
 * Holds fallback data for a nominal thread size choice in one of two forms: a single radius, or a
 * pair of major and minor diameters. Both keep their values in private fields set only by the
 * public constructors, and the protected parameterless constructors leave them at 0.0. Equals
 * compares the values exactly, while SameDiameters on the diameter form compares them with the
 * Accuracy length tolerance.
 */
using System;

using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
    /// <exclude />
    [Serializable]
    class NominalThreadStandardSizeChoiceFallbackData : ExtensibleBase, INominalThreadSizeChoiceFallbackData
    {
        /// <exclude />
        public NominalThreadStandardSizeChoiceFallbackData(double radius)
        {
            this.radius = radius;
        }

        /// <exclude />
        protected NominalThreadStandardSizeChoiceFallbackData() { }

        /// <exclude />
        public double Radius
        {
            get { return this.radius; }
        }

        /// <exclude />
        public bool Equals(INominalThreadSizeChoiceFallbackData other)
        {
            var obj = other as NominalThreadStandardSizeChoiceFallbackData;
            if (obj == null)
            {
                return false;
            }
            // The exact type check keeps a derived instance from equalling a base one even when
            // the cast succeeds.
            if (this.GetType() != obj.GetType())
            {
                return false;
            }
            // This is an exact double comparison, so lengths that differ only by rounding count as
            // different here.
            if (this.radius != obj.radius)
            {
                return false;
            }
            // Matching values are not enough: the unknown XML data kept by the base must also
            // match through SameXmlUnknownData.
            if (!this.SameXmlUnknownData(obj))
            {
                return false;
            }
            return true;
        }

        private double radius;
    }

    [Serializable]
    class SmartNominalThreadStandardSizeChoiceFallbackData : ExtensibleBase, INominalThreadSizeChoiceFallbackData
    {
        /// <exclude />
        public SmartNominalThreadStandardSizeChoiceFallbackData(double majorDiameter, double minorDiameter)
        {
            this.majorDiameter = majorDiameter;
            this.minorDiameter = minorDiameter;
        }

        /// <exclude />
        protected SmartNominalThreadStandardSizeChoiceFallbackData() { }

        /// <exclude />
        public double MajorDiameter
        {
            get { return this.majorDiameter; }
        }

        /// <exclude />
        public double MinorDiameter
        {
            get { return this.minorDiameter; }
        }

        /// <summary>
        /// Unlike Equals, this compares against the given diameters with a tolerance: both must
        /// pass Accuracy.EqualLengths. The major diameter is checked first, so a mismatch there
        /// returns false without testing the minor one.
        /// </summary>
        public bool SameDiameters(double majorDiameter, double minorDiameter)
        {
            if (!Accuracy.EqualLengths(majorDiameter, this.majorDiameter))
                return false;
            if (!Accuracy.EqualLengths(minorDiameter, this.minorDiameter))
                return false;
            return true;
        }

        /// <exclude />
        public bool Equals(INominalThreadSizeChoiceFallbackData other)
        {
            var obj = other as SmartNominalThreadStandardSizeChoiceFallbackData;
            if (obj == null)
            {
                return false;
            }
            if (this.GetType() != obj.GetType())
            {
                return false;
            }
            if (this.majorDiameter != obj.majorDiameter)
            {
                return false;
            }
            if (this.minorDiameter != obj.minorDiameter)
            {
                return false;
            }
            if (!this.SameXmlUnknownData(obj))
            {
                return false;
            }
            return true;
        }

        private double majorDiameter;
        private double minorDiameter;
    }
}
