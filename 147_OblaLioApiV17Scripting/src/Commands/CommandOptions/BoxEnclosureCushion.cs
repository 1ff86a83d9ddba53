using SBoxEnclosureCushion = OblaLio.BoxEnclosureCushion;
using SCylinderEnclosureCushion = OblaLio.CylinderEnclosureCushion;
using SSphereEnclosureCushion = OblaLio.SphereEnclosureCushion;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{

    /// <summary>
    /// Low and high cushion values along one axis.
    /// </summary>
    public class AxisCushion
    {
        /// <summary>
        /// Create a default cushion.
        /// </summary>
        public AxisCushion(double low , double high)
        {
            Low = low;
            High = high;
        }

        /// <summary>
        /// The cushion low value.
        /// </summary>
        public double Low { get; set; }

        /// <summary>
        /// The cushion high value.
        /// </summary>
        public double High { get; set; }
    }
    /// <summary>
    /// A box enclosure cushion containing a set of values for the size of a box axes.
    /// </summary>
    public class BoxEnclosureCushion : IEnclosureCushion
    {
        /// <summary>
        /// Returns null, and does not throw, when the core cushion is not a box, so callers can try
        /// each shape's Create in turn.
        /// </summary>
        internal static IEnclosureCushion Create(OblaLio.IEnclosureCushion other)
        {
            SBoxEnclosureCushion otherCushion = other as SBoxEnclosureCushion;
            if (otherCushion == null)
            {
                return null;
            }
            // Copies the values into a new object, so later edits on either side do not affect the
            // other.
            return new BoxEnclosureCushion(otherCushion.X.Low, otherCushion.X.High, otherCushion.Y.Low, otherCushion.Y.High, otherCushion.Z.Low, otherCushion.Z.High);
        }

        /// <summary>
        /// Create a default cushion containing cushion values for each axis.

        /// </summary>
        public BoxEnclosureCushion(double value)
            :this(value, value, value, value, value, value)
        {
        }
        /// <summary>
        /// Create a default cushion containing cushion values for each axis.

        /// </summary>
        public BoxEnclosureCushion(double xLow, double xHigh, double yLow, double yHigh, double zLow, double zHigh)
        {
            // Each axis gets its own AxisCushion instance, so editing one axis never changes
            // another.
            XAxis = new AxisCushion(xLow, xHigh);
            YAxis = new AxisCushion(yLow, yHigh);
            ZAxis = new AxisCushion(zLow, zHigh);
        }

        /// <summary>
        /// The cushion values for the X axis.
        /// </summary>
      public AxisCushion XAxis { get; set; }

        /// <summary>
        /// The cushion values for the Y axis.
        /// </summary>
        public AxisCushion YAxis { get; set; }

        /// <summary>
        /// The cushion values for the Z axis.
        /// </summary>
        public AxisCushion ZAxis { get; set; }

        /// <summary>
        /// Converts from base enclosure.
        /// </summary>
        public static BoxEnclosureCushion ConvertFrom(IEnclosureCushion other)
        {
            // A box input is returned as the same instance, not a copy, so edits to the result
            // also change the input.
            BoxEnclosureCushion box = other as BoxEnclosureCushion;
            if (box != null)
            {
                return box;
            }
            CylinderEnclosureCushion cylinder = other as CylinderEnclosureCushion;
            if (cylinder != null)
            {
                // A cylinder or sphere becomes a uniform box where all six sides equal the radius;
                // a radius of 2 gives 2 on every low and high side.
                return new BoxEnclosureCushion(cylinder.Radius);
            }
            SphereEnclosureCushion sphere = other as SphereEnclosureCushion;
            if (sphere != null)
            {
                return new BoxEnclosureCushion(sphere.Radius);
            }
            // A null or unknown cushion type gives null.
            return null;
        }

        /// <summary>
        /// Reads XAxis, YAxis and ZAxis directly, so setting any of them to null makes this throw.
        /// </summary>
        internal OblaLio.IEnclosureCushion GetConvertedCushion()
        {
            return new OblaLio.BoxEnclosureCushion(XAxis.Low, XAxis.High, YAxis.Low, YAxis.High, ZAxis.Low, ZAxis.High);
        }
    }

    /// <summary>
    /// A cylinder enclosure cushion containing a set of values for the size of a cylinder axis.
    /// </summary>
    public class CylinderEnclosureCushion : IEnclosureCushion
    {
        /// <summary>
        /// Create a default cushion containing cushion values for cushion locations.

        /// </summary>
        public CylinderEnclosureCushion(double axisLow, double axisHigh, double radius)
        {
            Axis = new AxisCushion(axisLow, axisHigh);
            Radius = radius;
        }

        internal static IEnclosureCushion Create(OblaLio.IEnclosureCushion other)
        {
            SCylinderEnclosureCushion scylinder = other as SCylinderEnclosureCushion;
            if (scylinder == null)
            {
                return null;
            }
            return new CylinderEnclosureCushion(scylinder.Axis.Low, scylinder.Axis.High, scylinder.Radius);
        }

        /// <summary>
        /// The cushion values for the axis.
        /// </summary>
        public AxisCushion Axis { get; set; }

        /// <summary>
        /// The cushion value for the radius.
        /// </summary>
        public double Radius { get; set; }

        /// <summary>
        /// Converts from base enclosure.
        /// </summary>
        public static CylinderEnclosureCushion ConvertFrom(IEnclosureCushion other)
        {
            BoxEnclosureCushion box = other as BoxEnclosureCushion;
            if (box != null)
            {
                // For Cylinder axis, use the min Z value for the radius. 
                var radius = System.Math.Min(box.ZAxis.Low, box.ZAxis.High);
                return new CylinderEnclosureCushion(box.ZAxis.Low, box.ZAxis.High, radius);
            }
            CylinderEnclosureCushion cylinder = other as CylinderEnclosureCushion;
            if (cylinder != null)
            {
                // The same cylinder instance is returned, not a copy.
                return cylinder;
            }
            SphereEnclosureCushion sphere = other as SphereEnclosureCushion;
            if (sphere != null)
            {
                // A sphere of radius r becomes a cylinder with r on both axis ends and r as its
                // radius.
                return new CylinderEnclosureCushion(sphere.Radius, sphere.Radius, sphere.Radius);
            }
            return null;
        }

        internal OblaLio.IEnclosureCushion GetConvertedCushion()
        {
            return new OblaLio.CylinderEnclosureCushion(Axis.Low, Axis.High, Radius);
        }
    }

    /// <summary>
    /// A sphere enclosure cushion containing a radius
    /// </summary>
    public class SphereEnclosureCushion : IEnclosureCushion
    {
        /// <summary>
        /// Create a default cushion containing cushion values for each axis.
        /// 
        /// </summary>
        public SphereEnclosureCushion(double radius)
        {
            Radius = radius;
        }
        internal static IEnclosureCushion Create(OblaLio.IEnclosureCushion other)
        {
            SSphereEnclosureCushion sphere = other as SSphereEnclosureCushion;
            if (sphere == null)
            {
                return null;
            }
            return new SphereEnclosureCushion(sphere.Radius);
        }

        /// <summary>
        /// The cushion value for the radius.
        /// </summary>
        public double Radius { get; set; }

        /// <summary>
        /// Converts from base enclosure.
        /// </summary>
        public static SphereEnclosureCushion ConvertFrom(IEnclosureCushion other)
        {
            BoxEnclosureCushion box = other as BoxEnclosureCushion;
            if (box != null)
            {
                // Only the Z axis is used here too: the smaller of Z low and high becomes the
                // radius, and X and Y are ignored.
                return new SphereEnclosureCushion(System.Math.Min(box.ZAxis.Low, box.ZAxis.High));
            }
            CylinderEnclosureCushion cylinder = other as CylinderEnclosureCushion;
            if (cylinder != null)
            {
                return new SphereEnclosureCushion(cylinder.Radius);
            }
            SphereEnclosureCushion sphere = other as SphereEnclosureCushion;
            if (sphere != null)
            {
                // The same sphere instance is returned, not a copy.
                return sphere;
            }
            return null;
        }
        internal OblaLio.IEnclosureCushion GetConvertedCushion()
        {
            return new OblaLio.SphereEnclosureCushion(Radius);
        }
    }

    /// <summary>
    /// Helper class for related to the creation location type
    /// </summary>
    internal static class CreationLocationHelper
    {
        /// <summary>
        /// Only ActiveComponent and SameComponent are mapped; any other core value throws
        /// ArgumentException.
        /// </summary>
        public static CreationLocation GetExternal(this OblaLio.Commands.CreateMidsurfaceCommand.CreationLocation location)
        {
            switch (location)
            {
                case OblaLio.Commands.CreateMidsurfaceCommand.CreationLocation.ActiveComponent:
                    return CreationLocation.ActiveComponent;
                case OblaLio.Commands.CreateMidsurfaceCommand.CreationLocation.SameComponent:
                    return CreationLocation.SameComponent;
                default:
                    throw new System.ArgumentException("CreationLocation not supported");
            }
        }

        /// <summary>
        /// This is the reverse of GetExternal; both must change together when a location is added.
        /// </summary>
        public static OblaLio.Commands.CreateMidsurfaceCommand.CreationLocation GetInternal(this CreationLocation location)
        {
            switch (location)
            {
                case CreationLocation.ActiveComponent:
                    return OblaLio.Commands.CreateMidsurfaceCommand.CreationLocation.ActiveComponent;
                case CreationLocation.SameComponent:
                    return OblaLio.Commands.CreateMidsurfaceCommand.CreationLocation.SameComponent;
                default:
                    throw new System.ArgumentException("CreationLocation not supported");
            }
        }
    }
}
