/*
 * Holds one drill size as a serializable record: a name, a diameter and two display strings, with
 * the XML type name and namespace fixed by XmlType. Equality and hashing use only Name, while
 * ordering uses Diameter and then Name. So two sizes with the same name but different diameters
 * count as equal, yet CompareTo still orders them apart.
 */
using System;
using System.Xml.Serialization;

namespace OblaLio
{
    /// <summary>
    /// A drill size which has a name, diameter, and its imperial and metric displayed equivalent.
    /// </summary>
    [Serializable]
    [XmlType(TypeName = "DrillSize", Namespace = "http://www.vendor.example/drillSizeTableVersion1")]
    public class DrillSize : IEquatable<DrillSize>, IComparable<DrillSize>
    {
        string name;
        double diameter;
        string imperialDisplay;
        string metricDisplay;

        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Diameter
        /// </summary>
        public double Diameter
        {
            get { return diameter; }
            set { diameter = value; }
        }

        /// <summary>
        /// ImperialDisplay
        /// </summary>
        public string ImperialDisplay
        {
            get { return imperialDisplay; }
            set { imperialDisplay = value; }
        }

        /// <summary>
        /// MetricDisplay
        /// </summary>
        public string MetricDisplay
        {
            get { return metricDisplay; }
            set { metricDisplay = value; }
        }

        /// <summary>
        /// Construct a DrillSize.
        /// </summary>
        protected DrillSize()
        {
        }

        #region IEquatable<DrillSize> Members

        public bool Equals(DrillSize other)
        {
            if (ReferenceEquals(this, other)) { return true; }
            // The exact-type check makes an instance of a derived type unequal to a base DrillSize
            // with the same Name.
            if (other == null || other.GetType() != GetType()) { return false; }
            return Name == other.Name;
        }

        public override bool Equals(Object obj)
        {
            // Any object that is not a DrillSize becomes null through the cast, so the overload
            // above returns false.
            return Equals(obj as DrillSize);
        }

        public override int GetHashCode()
        {
            // Hashing on Name alone keeps equal objects' hash codes equal, because Equals compares
            // only Name.
            return Name.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("Name={0}, Diameter={1} ImperialDisplay={2}, MetricDisplay={3}", Name, Diameter, ImperialDisplay, MetricDisplay);
        }
        #endregion

        #region IComparable<DrillSize> Members

        public int CompareTo(DrillSize other)
        {
            //Sort on Diameter, breaking ties with Name.
            int comparisonValue = Diameter.CompareTo(other.Diameter);
            // For example, diameters 3.0 and 3.5 return a negative value here, and Name is never
            // consulted.
            if (comparisonValue != 0)
            {
                return comparisonValue;
            }
            // Only exactly equal diameters reach this line, where the ordering falls back to a
            // culture-sensitive string comparison of the names.
            comparisonValue = Name.CompareTo(other.Name);
            return comparisonValue;
        }
        #endregion
    }
}
