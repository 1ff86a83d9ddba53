/*
 * A box-shaped workpiece cushion holds a low and a high margin for each of the X, Y and Z axes,
 * and is copied to and from the core OblaLio.BoxWorkpieceCushion. Create builds one from a core
 * cushion. GetConvertedCushion goes the other way, passing the same six values in the same X, Y, Z
 * low-then-high order. ConvertFrom reshapes a scripting box, cylinder or sphere cushion into a
 * box.
 */
using OblaLio.Geometry;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class BoxWorkpieceCushion : IWorkpieceCushion
    {
        /// <summary>
        /// Arguments follow the six-value constructor order xLow, xHigh, yLow, yHigh, zLow, zHigh.
        /// A null or non-box core cushion yields null.
        /// </summary>
        internal static IWorkpieceCushion Create(OblaLio.IWorkpieceCushion other)
        {
            OblaLio.BoxWorkpieceCushion cushion = other as OblaLio.BoxWorkpieceCushion;
            return cushion != null ? new BoxWorkpieceCushion(cushion.X.Low, cushion.X.High, cushion.Y.Low, cushion.Y.High, cushion.Z.Low, cushion.Z.High) : null;
        }

        /// <summary>
        /// Gives a uniform margin: 0.5 becomes 0.5 low and high on every axis. The cylinder and
        /// sphere conversions use this with their radius.
        /// </summary>
        public BoxWorkpieceCushion(double value) : this(value, value, value, value, value, value)
        {
        }

        public BoxWorkpieceCushion(double xLow, double xHigh, double yLow, double yHigh, double zLow, double zHigh)
        {
            XAxis = new AxisCushion(xLow, xHigh);
            YAxis = new AxisCushion(yLow, yHigh);
            ZAxis = new AxisCushion(zLow, zHigh);
        }

        public AxisCushion XAxis { get; set; }

        public AxisCushion YAxis { get; set; }

        public AxisCushion ZAxis { get; set; }

        /// <summary>
        /// A box input comes back as the same instance, not a copy, so edits to the result also
        /// change the input. A cylinder or sphere becomes a uniform box of its radius, so radius 2
        /// gives 2 on all six sides, and a cylinder's axis bounds are dropped. Null or any other
        /// type returns null.
        /// </summary>
        public static BoxWorkpieceCushion ConvertFrom(IWorkpieceCushion other)
        {
            BoxWorkpieceCushion self = other as BoxWorkpieceCushion;
            if (self != null)
                return self;

            CylinderWorkpieceCushion cylinder = other as CylinderWorkpieceCushion;
            if (cylinder != null)
                return new BoxWorkpieceCushion(cylinder.Radius);

            SphereWorkpieceCushion sphere = other as SphereWorkpieceCushion;
            return sphere != null ? new BoxWorkpieceCushion(sphere.Radius) : null;
        }

        /// <summary>
        /// Builds a new core object on each call, so later edits to this instance do not reach one
        /// already returned.
        /// </summary>
        internal OblaLio.IWorkpieceCushion GetConvertedCushion()
        {
            return new OblaLio.BoxWorkpieceCushion(XAxis.Low, XAxis.High, YAxis.Low, YAxis.High, ZAxis.Low, ZAxis.High);
        }
    }
}
