/*
 * Holds a planar placement as a UV location and a rotation angle in radians. It converts to and
 * from a geometry Matrix: the internal constructor reads the translation and the rotation of the X
 * axis from a matrix, and Transform builds a matrix that maps onto a frame at that location,
 * turned by that angle in the XY plane.
 */
using System;
using System.Linq;
using OblaLio.Api.V19;
using OblaLio.Api.V19.Modeler;
using OblaLio.Geometry;
 
namespace OblaLio.Api.V19.Geometry
{
    /// <summary>
    /// Represents a <c>PlacementUV</c> in the Geometry library.
    /// </summary>
    [Serializable]
    public struct PlacementUV
    {
        /// <summary>
        /// PlacementUV constructor
        /// </summary>
        public PlacementUV(PointUV location, double angle = 0.0)
        {
            // A struct constructor must fully assign this before it can call the auto-property
            // setters, so it is set to default first.
            this = default(PlacementUV);
            this.Angle = angle;
            this.Location = location;
        }

        /// <summary>
        /// Gets the PlacementUV location.
        /// </summary>
        public PointUV Location { get; private set; }

        /// <summary>
        /// Gets the PlacementUV angle.
        /// </summary>
        public double Angle { get; private set; }

        /// <summary>
        /// Create a new PlacementUV from the provided <paramref name="trans"/>.
        /// </summary>
        internal PlacementUV(OblaLio.Geometry.Matrix trans)
        {
            this = default(PlacementUV);
            // Only X and Y of the moved origin are kept, so any Z offset in the matrix is dropped.
            Point3D center = trans * Point3D.Origin;
            this.Location = PointUV.Create(center.X, center.Y);
            OblaLio.Geometry.Direction dirX = trans * OblaLio.Geometry.Direction.DirX;
            // The Y and X components of the transformed X axis serve as sine and cosine; a quarter
            // turn maps DirX onto DirY, which gives sin 1, cos 0 and Angle π/2.
            double sin = OblaLio.Geometry.Vector.Dot(OblaLio.Geometry.Direction.DirY, dirX);
            double cos = OblaLio.Geometry.Vector.Dot(OblaLio.Geometry.Direction.DirX, dirX);
            this.Angle = Math.Atan2(sin, cos);
        }

        internal OblaLio.Geometry.Matrix Transform
        {
            get
            {
                ParamUV paramUV = PointUV.Unwrap("Location", Location);
                double sin = Math.Sin(Angle);
                double cos = Math.Cos(Angle);
                // The frame axes (cos, sin) and (-sin, cos) are the X and Y axes turned by Angle,
                // and Z stays along the world Z axis.
                OblaLio.Geometry.Frame frame = new OblaLio.Geometry.Frame(new Point3D(paramUV.U, paramUV.V, 0.0), new OblaLio.Geometry.Direction(cos, sin, 0.0), new OblaLio.Geometry.Direction(-sin, cos, 0.0));
                return OblaLio.Geometry.Matrix.CreateTransformToFrame(frame);
            }
        }
    }
}
