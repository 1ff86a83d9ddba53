using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Xml.Serialization;
using System;

namespace OblaLio.Drawing
{
    /// <summary>
    /// This class is used to define a centerline used in a 'Car Cross Section'
    /// description geometry.
    /// </summary>
    public class CarGridSectionDescriptionGeometry : ExtensibleBase, ICarGridSectionDescriptionGeometry, IEquatable<ICarGridSectionDescriptionGeometry>
    {
        /// <summary>
        /// The three strings are display text for the description, while the numeric fields hold
        /// the values used for layout.
        /// </summary>
        private string intervalAmount;
        private string axisName;
        private string remainderAmount;
        private double totalDistance;
        private int intervals;
        private double remainder;
        private double carGridInterval;
        private IUnits units;
        private ILine axis;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="intervalAmount">localized string for a scalar amount, showing the number of intervals
        ///                              along <paramref name="axis"/> in <paramref name="units"/></param>
        /// <param name="axisName">localized name of the axis used for the bubble description</param>
        /// <param name="remainderAmount">localized string for a scalar amount, showing the remainder between the total
        ///                               distance and the intervals that go into that distance.</param>
        /// <param name="totalDistance">the total distance that the intervals are trying to equally split.</param>
        /// <param name="intervals">the number of intervals along the total distance.</param>
        /// <param name="remainder">this is the portion of the distance that doesn't nicely fit into the intervals.</param>
        /// <param name="carGridInterval">the length of the interval that follow along the axis.</param>
        /// <param name="units">units used for the distance.</param>
        /// <param name="axis">the axis that this should appear to follow.</param>
        public CarGridSectionDescriptionGeometry(string intervalAmount, string axisName, string remainderAmount,
            double totalDistance, int intervals, double remainder,
            double carGridInterval, IUnits units, ILine axis)
        {
            // Values are stored as given with no range checks, so a negative interval count or a
            // remainder larger than the interval is accepted as is.
            this.intervalAmount = intervalAmount;
            this.axisName = axisName;
            this.remainderAmount = remainderAmount;
            this.totalDistance = totalDistance;
            this.intervals = intervals;
            this.remainder = remainder;
            this.carGridInterval = carGridInterval;
            this.units = units;
            this.axis = axis;
        }

        /// <summary>
        /// This leaves every field at its default: null strings, units and axis, and zero numbers.
        /// An instance built this way reports IsValid as false.
        /// </summary>
        protected CarGridSectionDescriptionGeometry(IHasXmlUnknownData other) : base(other)
        {
        }

        /// <summary>
        /// IsValid determines if this is still valid for displaying. This is used to determine if the
        /// drawing needs to get updated.  Should include things like it belongs to a valid view.
        /// </summary>
        public bool IsValid
        {
            get
            {
                // RemainderAmount and the numeric values play no part here. An empty remainder
                // label or zero intervals still count as valid, while an empty interval label or a
                // missing axis name, units or axis does not.
                return !string.IsNullOrEmpty(this.intervalAmount)
                    && !string.IsNullOrEmpty(this.axisName) && this.units != null && this.axis != null;
            }
        }

        /// <summary>
        /// Specifies the axis the describes the direction of the cars and their orientation.
        /// </summary>
        public ILine Axis
        {
            get
            {
                return this.axis;
            }
        }

        /// <summary>
        /// Gives the units the elevator cars are orientated in.
        /// </summary>
        public IUnits Units
        {
            get
            {
                return this.units;
            }
        }

        /// <summary>
        /// Totals up the distance the elevators are running
        /// </summary>
        public double TotalDistance
        {
            get
            {
                return this.totalDistance;
            }
        }

        /// <summary>
        /// How many intervals are going to be added along the centerline
        /// </summary>
        public int Intervals
        {
            get
            {
                return this.intervals;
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
                return this.remainder;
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
                return this.intervalAmount;
            }
        }

        /// <summary>
        /// Gives the nice name of the axis name to be used in the description
        /// </summary>
        public string AxisName
        {
            get
            {
                return this.axisName;
            }
        }

        /// <summary>
        /// Gives the scalar amount of what the remainder is.
        /// </summary>
        public string RemainderAmount
        {
            get
            {
                return this.remainderAmount;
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
                return this.carGridInterval;
            }
        }

        /// <summary>
        /// Determines if this instance of <see cref="CarGridSectionDescriptionGeometry"/>
        /// is considered equal to an instance of another <see cref="ICarGridSectionDescriptionGeometry"/>
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(ICarGridSectionDescriptionGeometry other)
        {
            // Equality compares the field values of this and the other description.
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            CarGridSectionDescriptionGeometry o = other as CarGridSectionDescriptionGeometry;
            if (o == null)
            {
                return false;
            }

            return string.Equals(this.intervalAmount, o.intervalAmount)
                && string.Equals(this.axisName, o.axisName)
                && string.Equals(this.remainderAmount, o.remainderAmount)
                && this.totalDistance == o.totalDistance
                && this.intervals == o.intervals
                && this.remainder == o.remainder
                && this.carGridInterval == o.carGridInterval
                && object.Equals(this.units, o.units)
                && object.Equals(this.axis, o.axis);
        }
    }
}
