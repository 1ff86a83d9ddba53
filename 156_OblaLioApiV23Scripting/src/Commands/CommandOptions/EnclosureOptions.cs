/*
 * Describes an enclosure to build around geometry: its shape, padding proportion, explicit
 * padding, frame, optional custom body and whether shared topology is created. The file also
 * defines three cushion shapes that give the padding on each side. Each cushion is built from the
 * matching internal OblaLio cushion by Create, turned back into one by GetConvertedCushion, and
 * reshaped into another cushion class by ConvertFrom. ConvertFrom returns the same instance when
 * the shape already matches, and returns null for null or an unknown cushion type.
 */
using OblaLio.Api.V23.Geometry;
using OblaLio.Scripting;
using Frame = OblaLio.Api.V23.Geometry.Frame;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class EnclosureOptions
    {
        [LocalizedParameter("Subtract", "ScriptSubtract")]
        public bool Subtract { get; set; }

        [LocalizedParameter("EnclosureType", "ScriptEnclosureType")]
        public EnclosureType EnclosureType { get; set; }

        [ValueParameter("CushionProportion", ScriptValueType.Scalar, double.MinValue, double.MaxValue, true, "ScriptCushionProportion")]
        public double CushionProportion { get; set; }

        /// <summary>
        /// The constructor does not assign this, so it starts null until a script sets one of the
        /// cushion classes below.
        /// </summary>
        [LocalizedParameter("EnclosureCushion", "ScriptEnclosureCushion")]
        public IEnclosureCushion EnclosureCushion { get; set; }

        [LocalizedParameter("Frame", "ScriptFrame")]
        public Frame Frame { get; set; }

        [LocalizedParameter("CustomBody", "ScriptCustomBody")]
        public IDesignBody CustomBody { get; set; }

        [LocalizedParameter("CreateShareTopology", "ScriptCreateShareTopology")]
        public bool CreateShareTopology { get; set; }

        /// <summary>
        /// A default enclosure is a box in the world frame with a 0.25 cushion proportion. It is
        /// subtracted, uses no custom body and creates no shared topology.
        /// </summary>
        public EnclosureOptions()
        {
            Subtract = true;
            EnclosureType = EnclosureType.Box;
            CushionProportion = 0.25;
            Frame = Frame.World;
            CustomBody = null;
            CreateShareTopology = false;
        }
    }

    /// <summary>
    /// Padding along one axis, split into the low side and the high side. Values are stored as
    /// given, with no sign or ordering check.
    /// </summary>
    public class AxisCushion
    {
        public AxisCushion(double low, double high)
        {
            Low = low;
            High = high;
        }

        public double Low { get; set; }
        public double High { get; set; }
    }

    public class BoxEnclosureCushion : IEnclosureCushion
    {
        /// <summary>
        /// Returns null when the internal cushion is not a box, null included. The cylinder and
        /// sphere Create methods follow the same pattern for their own shapes.
        /// </summary>
        internal static IEnclosureCushion Create(OblaLio.IEnclosureCushion other)
        {
            var enclosureCushion = other as OblaLio.BoxEnclosureCushion;
            if (enclosureCushion == null)
                return null;

            return new BoxEnclosureCushion(enclosureCushion.X.Low, enclosureCushion.X.High, enclosureCushion.Y.Low, enclosureCushion.Y.High, enclosureCushion.Z.Low, enclosureCushion.Z.High);
        }

        /// <summary>
        /// Uniform padding: new BoxEnclosureCushion(2) gives low 2 and high 2 on X, Y and Z.
        /// </summary>
        public BoxEnclosureCushion(double value) : this(value, value, value, value, value, value)
        {
        }

        public BoxEnclosureCushion(double xLow, double xHigh, double yLow, double yHigh, double zLow, double zHigh)
        {
            XAxis = new AxisCushion(xLow, xHigh);
            YAxis = new AxisCushion(yLow, yHigh);
            ZAxis = new AxisCushion(zLow, zHigh);
        }

        public AxisCushion XAxis { get; set; }
        public AxisCushion YAxis { get; set; }
        public AxisCushion ZAxis { get; set; }

        /// <summary>
        /// A cylinder or sphere radius becomes uniform padding on all six sides, e.g. a sphere of
        /// radius 0.5 yields 0.5 low and high on every axis. A box input is returned itself, not
        /// copied, so edits to the result also change the source.
        /// </summary>
        public static BoxEnclosureCushion ConvertFrom(IEnclosureCushion other)
        {
            var box = other as BoxEnclosureCushion;
            if (box != null)
                return box;
            var cylinder = other as CylinderEnclosureCushion;
            if (cylinder != null)
                return new BoxEnclosureCushion(cylinder.Radius);
            var sphere = other as SphereEnclosureCushion;
            if (sphere != null)
                return new BoxEnclosureCushion(sphere.Radius);
            return null;
        }

        /// <summary>
        /// Builds a new internal box from the current axis values. Later edits to XAxis, YAxis or
        /// ZAxis don't reach a cushion that was already converted.
        /// </summary>
        internal OblaLio.IEnclosureCushion GetConvertedCushion()
        {
            return new OblaLio.BoxEnclosureCushion(XAxis.Low, XAxis.High, YAxis.Low, YAxis.High, ZAxis.Low, ZAxis.High);
        }
    }
    
    public class CylinderEnclosureCushion : IEnclosureCushion
    {
        public CylinderEnclosureCushion(double axisLow, double axisHigh, double radius)
        {
            Axis = new AxisCushion(axisLow, axisHigh);
            Radius = radius;
        }

        internal static IEnclosureCushion Create(OblaLio.IEnclosureCushion other)
        {
            var enclosureCushion = other as OblaLio.CylinderEnclosureCushion;
            if (enclosureCushion == null)
                return null;

            return new CylinderEnclosureCushion(enclosureCushion.Axis.Low, enclosureCushion.Axis.High, enclosureCushion.Radius);
        }
        public AxisCushion Axis { get; set; }
        public double Radius { get; set; }

        /// <summary>
        /// A cylinder input is returned itself rather than a copy.
        /// </summary>
        public static CylinderEnclosureCushion ConvertFrom(IEnclosureCushion other)
        {
            var box = other as BoxEnclosureCushion;
            if (box != null)
            {
                // Only the box's Z axis is used. Its low and high become the cylinder's axis
                // padding and the smaller of the two becomes the radius, e.g. Z low 3 and high 5
                // give axis 3..5 and radius 3. X and Y padding are dropped.
                var radius = System.Math.Min(box.ZAxis.Low, box.ZAxis.High);
                return new CylinderEnclosureCushion(box.ZAxis.Low, box.ZAxis.High, radius);
            }
            var cylinder = other as CylinderEnclosureCushion;
            if (cylinder != null)
                return cylinder;
            var sphere = other as SphereEnclosureCushion;
            if (sphere != null)
                return new CylinderEnclosureCushion(sphere.Radius, sphere.Radius, sphere.Radius);
            return null;
        }

        /// <summary>
        /// Copies the axis padding and radius into a new internal cylinder cushion.
        /// </summary>
        internal OblaLio.IEnclosureCushion GetConvertedCushion()
        {
            return new OblaLio.CylinderEnclosureCushion(Axis.Low, Axis.High, Radius);
        }
    }

    public class SphereEnclosureCushion : IEnclosureCushion
    {
        public SphereEnclosureCushion(double radius)
        {
            Radius = radius;
        }

        internal static IEnclosureCushion Create(OblaLio.IEnclosureCushion other)
        {
            var enclosureCushion = other as OblaLio.SphereEnclosureCushion;
            if (enclosureCushion == null)
                return null;

            return new SphereEnclosureCushion(enclosureCushion.Radius);
        }
        public double Radius { get; set; }

        /// <summary>
        /// A sphere input is returned itself rather than a copy.
        /// </summary>
        public static SphereEnclosureCushion ConvertFrom(IEnclosureCushion other)
        {
            var box = other as BoxEnclosureCushion;
            // As in the cylinder conversion, the smaller Z padding of a box becomes the radius, so
            // Z low 1 and high 4 give radius 1. The other axes are ignored.
            if (box != null)
                return new SphereEnclosureCushion(System.Math.Min(box.ZAxis.Low, box.ZAxis.High));
            var cylinder = other as CylinderEnclosureCushion;
            // A cylinder's axis padding is discarded and only its radius carries over.
            if (cylinder != null)
                return new SphereEnclosureCushion(cylinder.Radius);
            var sphere = other as SphereEnclosureCushion;
            if (sphere != null)
                return sphere;
            return null;
        }

        internal OblaLio.IEnclosureCushion GetConvertedCushion()
        {
            return new OblaLio.SphereEnclosureCushion(Radius);
        }
    }
}
