using OblaLio.Serialization;
using System;

namespace OblaLio
{
    /// <summary>
    /// A transferrable representation of cushion data for a Box enclosure
    /// </summary>
    [Serializable]
    public class BoxEnclosureCushion : IEnclosureCushion
    {
        /// <summary>
        /// Identifies an axis, X, Y, or Z
        /// </summary>
        public enum Axis
        {
            /// <summary>
            /// Represents the X axis
            /// </summary>
            X = 0,
            /// <summary>
            /// Represents the Y axis
            /// </summary>
            Y = 1,
            /// <summary>
            /// Represents the Z axis
            /// </summary>
            Z = 2,
        }

        /// <summary>
        /// Identifies whether something is on a low end or a high end
        /// </summary>
        public enum End
        {
            /// <summary>
            /// Identifies either the X low end, Y low end, or Z low end
            /// </summary>
            Low = 0,
            /// <summary>
            /// Identifies either the X high end, Y high end, or Z high end
            /// </summary>
            High = 1,
            /// <summary>
            /// The same end as <see cref="Low"/>.
            /// </summary>
            Negative = Low,
            /// <summary>
            /// The same end as <see cref="High"/>.
            /// </summary>
            Positive = High,
        }

        private readonly AxisCushion x;
        private readonly AxisCushion y;
        private readonly AxisCushion z;

        /// <summary>
        /// Parameterless constructor that leaves every axis null; only reachable from inside the
        /// class, so callers always go through the value constructors.
        /// </summary>
        private BoxEnclosureCushion()
        { }

        /// <summary>
        /// Create a new BoxEnclosureCushion with the given value in all
        /// axes and ends
        /// </summary>
        public BoxEnclosureCushion(double value)
            : this(value, value, value, value, value, value)
        {
        }

        /// <summary>
        /// Create a new BoxEnclosureCushion with the given values
        /// </summary>
        public BoxEnclosureCushion(double xLow, double xHigh, double yLow, double yHigh, double zLow, double zHigh)
        {
            // Each axis keeps its own low/high pair, so opposite faces of the box can carry
            // different cushion distances.
            this.x = new AxisCushion(xLow, xHigh);
            this.y = new AxisCushion(yLow, yHigh);
            this.z = new AxisCushion(zLow, zHigh);
        }

        /// <summary>
        /// Create a new BoxEnclosureCushion starting with the cushion provided,
        /// and changing the end on the axis to be the new value.
        /// </summary>
        public static BoxEnclosureCushion CreateModified(BoxEnclosureCushion cushion, Axis axis, End end, double newValue)
        {
            // Exactly one of the six values is replaced; the other five are copied from the
            // source, which is left as it was. Example: axis Y, end High, 5 on a uniform 2 cushion
            // gives (2, 2, 2, 5, 2, 2).
            double xLow = axis == Axis.X && end == End.Low ? newValue : cushion.X.Low;
            double xHigh = axis == Axis.X && end == End.High ? newValue : cushion.X.High;
            double yLow = axis == Axis.Y && end == End.Low ? newValue : cushion.Y.Low;
            double yHigh = axis == Axis.Y && end == End.High ? newValue : cushion.Y.High;
            double zLow = axis == Axis.Z && end == End.Low ? newValue : cushion.Z.Low;
            double zHigh = axis == Axis.Z && end == End.High ? newValue : cushion.Z.High;
            return new BoxEnclosureCushion(xLow, xHigh, yLow, yHigh, zLow, zHigh);
        }

        /// <summary>
        /// Create a new BoxEnclosureCushion starting with the cushion provided,
        /// and changing the axis on both ends to be the new value.
        /// </summary>
        public static BoxEnclosureCushion CreateModified(BoxEnclosureCushion cushion, Axis axis, double newValue)
        {
            // Both ends of the chosen axis become newValue and the other two axes are copied
            // unchanged; a null cushion throws here on its first read.
            double xLow = axis == Axis.X ? newValue : cushion.X.Low;
            double xHigh = axis == Axis.X ? newValue : cushion.X.High;
            double yLow = axis == Axis.Y ? newValue : cushion.Y.Low;
            double yHigh = axis == Axis.Y ? newValue : cushion.Y.High;
            double zLow = axis == Axis.Z ? newValue : cushion.Z.Low;
            double zHigh = axis == Axis.Z ? newValue : cushion.Z.High;
            return new BoxEnclosureCushion(xLow, xHigh, yLow, yHigh, zLow, zHigh);
        }

        /// <summary>
        /// X axis cushion distance
        /// </summary>
        public AxisCushion X
        {
            get { return x; }
        }
        /// <summary>
        /// Y axis cushion distance
        /// </summary>
        public AxisCushion Y
        {
            get { return y; }
        }
        /// <summary>
        /// Z axis cushion distance
        /// </summary>
        public AxisCushion Z
        {
            get { return z; }
        }

        /// <summary>
        /// Returns the same instance for a box, a new box for the other shapes, and null for any
        /// other type or a null argument, so callers must check the result.
        /// </summary>
        public static BoxEnclosureCushion ConvertFrom(IEnclosureCushion other)
        {
            if (other is BoxEnclosureCushion)
                return (BoxEnclosureCushion)other;
            // A cylinder's axial cushion is dropped; only its radius is kept, on all six faces.
            // Example: axial 1/4 with radius 3 gives 3 on every face.
            if (other is CylinderEnclosureCushion)
            {
                CylinderEnclosureCushion rBounds = (CylinderEnclosureCushion)other;
                return new BoxEnclosureCushion(rBounds.Radius);
            }
            // The sphere radius becomes a uniform cushion on all six box faces.
            if (other is SphereEnclosureCushion)
            {
                SphereEnclosureCushion cushion = (SphereEnclosureCushion)other;
                return new BoxEnclosureCushion(cushion.Radius);
            }
            return null;
        }
    }
}
