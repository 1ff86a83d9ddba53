/*
 * Describes one named thread size by its major and minor diameters, serialized to XML under the
 * type name "ThreadSize". Value equality compares the runtime type, name and both diameters, while
 * CompareTo orders by major diameter, then minor diameter, then name. The nested SizeOnlyComparer
 * looks at the major diameter alone, so sizes that differ only in name or minor diameter count as
 * equal there. CreateScaledCopy produces a unit-converted copy without touching the original.
 */
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace OblaLio
{
    [Serializable]
    [XmlType(TypeName = "ThreadSize", Namespace = "http://www.oblalio.com/threadSizeTableVersion2")]
    public class NominalThreadSize : IEquatable<NominalThreadSize>, IComparable<NominalThreadSize>
    {
        /// <summary>
        /// Orders thread sizes by major diameter only; nulls sort after every non-null size.
        /// </summary>
        public class SizeOnlyComparer : IComparer<NominalThreadSize>
        {
            /// <summary>
            /// Private so that callers share the one instance exposed through Instance.
            /// </summary>
            private SizeOnlyComparer()
            {
            }

            public static SizeOnlyComparer Instance
            {
                get
                {
                    return Singleton<SizeOnlyComparer>.Instance;
                }
            }

            public int Compare(NominalThreadSize x, NominalThreadSize y)
            {
                // Reference comparison, because the class does not overload ==; it also makes two
                // nulls equal.
                if (x == y)
                {
                    return 0;
                }
                if (x == null)
                {
                    return 1;
                }
                if (y == null)
                {
                    return -1;
                }
                int comparison = x.size.CompareTo(y.size);
                if (comparison != 0)
                {
                    return comparison;
                }
                return 0;
            }
        }

        private string name;

        private double size;

        private double minorDiameter;

        public string Name { get => name; set => name = value; }

        /// <summary>
        /// Serialized as the "Size" element even though the property is named MajorDiameter.
        /// </summary>
        [XmlElement("Size")]
        public double MajorDiameter
        {
            get
            {
                return size;
            }
            set
            {
                size = value;
            }
        }

        public double MinorDiameter
        {
            get
            {
                return minorDiameter;
            }
            set
            {
                minorDiameter = value;
            }
        }

        /// <summary>
        /// True only with a non-empty name, a major diameter that passes both ValidDoubleValue and
        /// LengthIsPositive, and a minor diameter that passes LengthIsPositive.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (string.IsNullOrEmpty(name))
                {
                    return false;
                }
                if (!Accuracy.ValidDoubleValue(size))
                {
                    return false;
                }
                if (!Accuracy.LengthIsPositive(size))
                {
                    return false;
                }
                if (!Accuracy.LengthIsPositive(minorDiameter))
                {
                    return false;
                }
                return true;
            }
        }

        public NominalThreadSize(string name, double size, double minorDiameter)
        {
            this.name = name;
            this.size = size;
            this.minorDiameter = minorDiameter;
        }

        /// <summary>
        /// Builds an unnamed size, which IsValid always rejects because the name is empty.
        /// </summary>
        internal NominalThreadSize(double size, double minorDiameter)
        {
            name = string.Empty;
            this.size = size;
            this.minorDiameter = minorDiameter;
        }

        /// <summary>
        /// Leaves name null and both diameters 0, so the instance is not valid until the properties
        /// are set.
        /// </summary>
        protected NominalThreadSize()
        {
        }

        /// <summary>
        /// Scales both diameters and keeps the name, e.g. scale 2 turns size 10 / minor 8.5 into 20
        /// / 17.
        /// </summary>
        internal NominalThreadSize CreateScaledCopy(double scale)
        {
            return new NominalThreadSize(name, scale * size, minorDiameter * scale);
        }

        public bool Equals(NominalThreadSize other)
        {
            if (this == other)
            {
                return true;
            }
            // The exact type check means an instance of a derived class never equals a base-class
            // instance with the same values.
            if (other == null || other.GetType() != GetType())
            {
                return false;
            }
            return name == other.name && size == other.size && minorDiameter == other.minorDiameter;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as NominalThreadSize);
        }

        public override int GetHashCode()
        {
            // Leaves out the minor diameter; this stays consistent with Equals, since equal
            // objects share name and size.
            return (name != null ? name.GetHashCode() : 0) ^ size.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("Name={0}, Size={1}", name, size);
        }

        /// <summary>
        /// other is dereferenced directly, so it must not be null; the name tie-break uses
        /// string.CompareTo, which is culture-sensitive.
        /// </summary>
        public int CompareTo(NominalThreadSize other)
        {
            int comparison = size.CompareTo(other.size);
            if (comparison != 0)
            {
                return comparison;
            }
            comparison = minorDiameter.CompareTo(other.minorDiameter);
            if (comparison != 0)
            {
                return comparison;
            }
            comparison = name.CompareTo(other.name);
            return comparison;
        }
    }
}
