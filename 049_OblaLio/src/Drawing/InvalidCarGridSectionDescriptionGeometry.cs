using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Xml.Serialization;
using System;

namespace OblaLio.Drawing
{
    /// <summary>
    /// This provides a singleton begging that means something is no longer
    /// valid.  If this gets used describe description to be used then it should
    /// not draw anything.
    /// </summary>
    public class InvalidCarGridSectionDescriptionGeometry : ExtensibleBase, ICarGridSectionDescriptionGeometry, IEquatable<ICarGridSectionDescriptionGeometry>
    {
        /// <summary>
        /// Static instance of this class
        /// </summary>
        public static InvalidCarGridSectionDescriptionGeometry Instance
        {
            get
            {
                // Every caller gets the same shared instance, so it can be recognised by type, as
                // the Equals methods here do.
                return Singleton<InvalidCarGridSectionDescriptionGeometry>.Instance;
            }
        }

        /// <summary>
        /// The constructor is private so new instances cannot be made with "new" from outside.
        /// Callers use Instance instead.
        /// </summary>
        private InvalidCarGridSectionDescriptionGeometry()
        {
        }

        /// <summary>
        /// This is the derived-type constructor that carries unknown XML data from another object.
        /// It sets no state of its own, because every member returns a fixed value.
        /// </summary>
        protected InvalidCarGridSectionDescriptionGeometry(IHasXmlUnknownData other) : base(other)
        {
        }

        /// <summary>
        /// Determines if this is still valid for displaying. This is used to determine if the
        /// drawing needs to get updated.  Should include things like it belongs to a valid view.
        /// </summary>
        public bool IsValid
        {
            get
            {
                // This is always false, so anything drawing from this description should draw
                // nothing.
                return false;
            }
        }

        /// <summary>
        /// Specifies the axis the describes the direction of the cars and their orientation.
        /// This will return a 'null' value because this is invalid.
        /// </summary>
        public ILine Axis
        {
            get
            {
                // Callers must handle a null axis and null units before using them for geometry.
                return null;
            }
        }

        /// <summary>
        /// Gives the units the elevator cars are orientated in.
        /// This will return a 'null' value because this is invalid.
        /// </summary>
        public IUnits Units
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Totals up the distance the elevators are running
        /// </summary>
        public double TotalDistance
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// How many intervals are going to be added along the centerline
        /// </summary>
        public int Intervals
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// The remainder is because the center doesn't divide nicely by the amount of
        /// intervals that need to go into the middle, this makes sure that the end
        /// point gets placed
        /// </summary>
        public double Remainder
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// The interval amount in string format will give a pretty representation of what is being done to 
        /// split up the cars.
        /// </summary>
        public string IntervalAmount
        {
            get
            {
                // The labels are empty rather than null. The valid class's IsValid treats the two
                // the same way through string.IsNullOrEmpty.
                return string.Empty;
            }
        }

        /// <summary>
        /// Gives the nice name of the axis name to be used in the description
        /// </summary>
        public string AxisName
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gives the scalar amount of what the remainder is.
        /// </summary>
        public string RemainderAmount
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gives the space between cars, not like like
        /// <seealso cref="CarGridSectionDescriptionGeometry.Remainder"/>
        /// </summary>
        public double CarGridInterval
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Determines if this instance of <see cref="InvalidCarGridSectionDescriptionGeometry"/>
        /// is considered equal to an instance of another <see cref="ICarGridSectionDescriptionGeometry"/>.
        /// </summary>
        /// <param name="other"></param>
        /// <returns>false if <paramref name="other"/> is null or valid; otherwise true.</returns>
        public bool Equals(ICarGridSectionDescriptionGeometry other)
        {
            // Another instance of this type compares equal right away, without reading any of its
            // members.
            if (other is InvalidCarGridSectionDescriptionGeometry)
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            // Only a description that is also invalid compares equal to this one; a valid
            // description does not.
            return !other.IsValid;
        }
    }
}
