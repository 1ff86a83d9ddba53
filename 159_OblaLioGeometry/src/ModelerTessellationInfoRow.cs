/*
 * One editable quality level of a tessellation setting: a fixed level number plus a length
 * deviation, a face angle deviation and an edge factor, which ModelerTessellationInfoProxy fills
 * from the modeler tables and reads back in Apply. Setters ignore negative values, and Equals
 * compares the level exactly and the three doubles with Accuracy.EqualDoubles.
 */
using System;

namespace OblaLio.Geometry
{
    public sealed class ModelerTessellationInfoRow : IEquatable<ModelerTessellationInfoRow>
    {
        /// <summary>
        /// Stores its arguments as given, with no negative check, so a negative value can enter
        /// here even though the setters reject one.
        /// </summary>
        public ModelerTessellationInfoRow(int quality, double lengthDeviation, double faceAngleDeviation, double edgeFactor)
        {
            this.quality = quality;
            this.lengthDeviation = lengthDeviation;
            this.faceAngleDeviation = faceAngleDeviation;
            this.edgeFactor = edgeFactor;
        }

        /// <summary>
        /// Read-only; the proxy sets it to the row's position, 0 to 10.
        /// </summary>
        public int Quality
        {
            get { return quality; }
        }

        public double MaxDeviationAsPercentOfBodySize
        {
            get { return lengthDeviation; }
            set
            {
                if (value < 0) return;
                lengthDeviation = value;
            }
        }

        public double FaceAngleDeviation
        {
            get { return faceAngleDeviation; }
            set
            {
                if (value < 0) return;
                faceAngleDeviation = value;
            }
        }

        public double EdgeFactor
        {
            get { return edgeFactor; }
            set
            {
                if (value < 0) return;
                edgeFactor = value;
            }
        }

        public bool Equals(ModelerTessellationInfoRow other)
        {
            if (ReferenceEquals(this, other)) return true;

            if (other == null) return false;

            if (quality != other.quality) return false;
            if (!Accuracy.EqualDoubles(lengthDeviation, other.lengthDeviation)) return false;
            if (!Accuracy.EqualDoubles(faceAngleDeviation, other.faceAngleDeviation)) return false;
            if (!Accuracy.EqualDoubles(edgeFactor, other.edgeFactor)) return false;

            return true;
        }

        private double lengthDeviation;
        private double faceAngleDeviation;
        private double edgeFactor;
        private int quality;
    }
}
