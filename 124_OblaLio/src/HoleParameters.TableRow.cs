using System;
using System.Xml.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Serialized under the XML element name FastenerSize in the given namespace, each instance is
    /// one row of a hole-parameter table for a single fastener size. Equality and hashing go by
    /// FastenerName alone, while ordering goes by BasicDiameter first and then by name.
    /// </summary>
    [Serializable()]
    [XmlType(TypeName = "FastenerSize", Namespace = "http://www.oblalio.com/holeParameterTableVersion1")]
    public class HoleParameters : IEquatable<HoleParameters>, IComparable<HoleParameters>
    {
        public string FastenerName
        {
            get
            {
                return fastenerName;
            }
            set
            {
                fastenerName = value;
            }
        }

        public double BasicDiameter
        {
            get
            {
                return basicDiameter;
            }
            set
            {
                basicDiameter = value;
            }
        }


        public double Thread
        {
            get
            {
                return thread;
            }
            set
            {
                thread = value;
            }
        }

        public string TapDrill
        {
            get
            {
                return tapDrill;
            }
            set
            {
                tapDrill = value;
            }
        }

        /// <summary>
        /// Null when the row has no decimal tap size. The same holds for the other nullable
        /// dimensions below, so readers must check HasValue before using them.
        /// </summary>
        public double? TapDecimal
        {
            get
            {
                return tapDecimal;
            }
            set
            {
                tapDecimal = value;
            }
        }


        public string CloseFitDrill
        {
            get
            {
                return closeFitDrill;
            }
            set
            {
                closeFitDrill = value;
            }
        }

        public double? CloseFitDecimal
        {
            get
            {
                return closeFitDecimal;
            }
            set
            {
                closeFitDecimal = value;
            }
        }


        public string FreeFitDrill
        {
            get
            {
                return freeFitDrill;
            }
            set
            {
                freeFitDrill = value;
            }
        }

        public double? FreeFitDecimal
        {
            get
            {
                return freeFitDecimal;
            }
            set
            {
                freeFitDecimal = value;
            }
        }

        public string MediumFitDrill
        {
            get
            {
                return mediumFitDrill;
            }
            set
            {
                mediumFitDrill = value;
            }
        }

        public double? MediumFitDecimal
        {
            get
            {
                return mediumFitDecimal;
            }
            set
            {
                mediumFitDecimal = value;
            }
        }


        public double? CounterboreDiameter
        {
            get
            {
                return counterBoreDiameter;
            }
            set
            {
                counterBoreDiameter = value;
            }
        }

        public double? CounterboreDepth
        {
            get
            {
                return counterBoreDepth;
            }
            set
            {
                counterBoreDepth = value;
            }
        }


        public double? CountersinkDiameter
        {
            get
            {
                return counterSinkDiameter;
            }
            set
            {
                counterSinkDiameter = value;
            }
        }

        public double? CountersinkAngle
        {
            get
            {
                return counterSinkAngle;
            }
            set
            {
                counterSinkAngle = value;
            }
        }

        public double? BottomCountersinkDiameter
        {
            get
            {
                return bottomCounterSinkDiameter;
            }
            set
            {
                bottomCounterSinkDiameter = value;
            }
        }

        public double? BottomCountersinkAngle
        {
            get
            {
                return bottomCounterSinkAngle;
            }
            set
            {
                bottomCounterSinkAngle = value;
            }
        }

        /// <summary>
        /// Always returns basicDiameter converted to double?, so it is never null. Having no
        /// setter, it is left out when XmlSerializer writes or reads the row.
        /// </summary>
        public double? ThreadMajorDiameter
        {
            get
            {
                return basicDiameter;
            }
        }

        public double? ThreadMinorDiameter
        {
            get
            {
                return threadMinorDiameter;
            }
            set
            {
                threadMinorDiameter = value;
            }
        }

        /// <summary>
        /// Backing fields for the properties above. No setter checks or converts a value, so
        /// whatever is stored comes back unchanged.
        /// </summary>
        private string fastenerName;
        private double basicDiameter;
        private double thread;
        private string tapDrill;
        private double? tapDecimal;
        private string closeFitDrill;
        private double? closeFitDecimal;
        private string freeFitDrill;
        private double? freeFitDecimal;
        private string mediumFitDrill;
        private double? mediumFitDecimal;
        private double? counterBoreDiameter;
        private double? counterBoreDepth;
        private double? counterSinkDiameter;
        private double? counterSinkAngle;
        private double? bottomCounterSinkDiameter;
        private double? bottomCounterSinkAngle;
        private double? threadMinorDiameter;

        /// <summary>
        /// Being protected, only derived classes can call this, so plain HoleParameters instances
        /// cannot be created with new from outside the type hierarchy.
        /// </summary>
        protected HoleParameters()
        {
        }

        public bool Equals(HoleParameters other)
        {
            // With no == overload on this class, this is a reference check, so an object always
            // equals itself.
            if (this == other)
            {
                return true;
            }
            // The exact-type test means instances of two different derived classes are never
            // equal, even when they share a FastenerName.
            if (other == null || other.GetType() != this.GetType())
            {
                return false;
            }
            // Only the name is compared: two rows named "M6" with different diameters or drills
            // still count as equal.
            return this.FastenerName == other.FastenerName;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as HoleParameters);
        }

        public override int GetHashCode()
        {
            // Matches Equals by hashing only FastenerName, so FastenerName must be set before a
            // row goes into a hash-based collection; a null name makes this call throw.
            return this.FastenerName.GetHashCode();
        }

        public override string ToString()
        {
            // Shows only a few of the columns. A null nullable value such as TapDecimal formats as
            // an empty string, giving for example "TapDecimal=, ".
            return string.Format("Name={0}, TapDrill={1}, TapDecimal={2}, Diam={3}, Depth={4}", FastenerName, TapDrill, TapDecimal, BasicDiameter, CounterboreDepth);
        }

        public int CompareTo(HoleParameters other)
        {
            // A smaller diameter sorts first: 0.25 against 0.3125 gives a negative result. NaN
            // sorts before every number.
            int result = BasicDiameter.CompareTo(other.BasicDiameter);
            if (result != 0) { return result; }

            // Only reached when the diameters tie, so "1/4-20" and "1/4-28" at 0.25 are ordered by
            // the culture-sensitive string comparison of their names. The method reads members of
            // other without a null check, so other must not be null.
            result = FastenerName.CompareTo(other.FastenerName);
            return result;
        }
    }
}
