using OblaLio.Api.V16.Geometry;

#pragma warning disable 1591
namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    using System;
    using SCUserInterface = OblaLio;

    /// <summary>
    /// Options for the Enclosure command
    /// </summary>
    public class EnclosureOptions
    {
        /// <summary>
        /// Creates an instance of EnclosureOptions
        /// </summary>
        public EnclosureOptions()
        {
            // The default is a box enclosure that is subtracted, with a cushion proportion of
            // 0.25, in the world frame. EnclosureCushion is left null, so only the proportion
            // describes the padding unless a cushion is set.
            Subtract = true;
            EnclosureType = CommandOptions.EnclosureType.Box;
            CushionProportion = 0.25;
            Frame = Frame.World;
            CustomBody = null;
        }

        /// <inheritdoc cref="SCUserInterface.EnclosureOptions.Subtract"/>
        public bool Subtract { get; set; }

        /// <inheritdoc cref="SCUserInterface.EnclosureOptions.Type"/>
        public EnclosureType EnclosureType { get; set; }

        /// <inheritdoc cref="SCUserInterface.EnclosureOptions.CushionProportion"/>
        public double CushionProportion { get; set; }

        /// <inheritdoc cref="SCUserInterface.EnclosureOptions.Cushion"/>
        public IEnclosureCushion EnclosureCushion { get; set; }

        /// <inheritdoc cref="SCUserInterface.EnclosureOptions.Frame"/>
        public Frame Frame { get; set; }

        /// <inheritdoc cref="SCUserInterface.EnclosureOptions.CustomBody"/>
        public IDesignBody CustomBody { get; set; }
    }

    /// <summary>
    /// Represents the cushion along an axis
    /// </summary>
    public class AxisCushion
    {
        /// <summary>
        /// Creates an instance of AxisCushion
        /// </summary>
        public AxisCushion(double low, double high)
        {
            // Low and high are the cushions on the two ends of one axis. No ordering or sign check
            // is made.
            Low = low;
            High = high;
        }

        /// <inheritdoc cref="SCUserInterface.AxisCushion.Low"/>
        public double Low { get; set; }

        /// <inheritdoc cref="SCUserInterface.AxisCushion.High"/>
        public double High { get; set; }
    }

    /// <summary>
    /// Represents the cushions along the X,Y,Z axes of a box
    /// </summary>
    public class BoxEnclosureCushion : IEnclosureCushion
    {
        /// <summary>
        /// Wraps an application cushion only if it is a box cushion. Any other type, including
        /// null, returns null, so callers try each Create in turn.
        /// </summary>
        internal static IEnclosureCushion Create(SCUserInterface.IEnclosureCushion other)
        {
            var obj = other as OblaLio.BoxEnclosureCushion;
            if (obj == null)
                return null;
            // The six values are copied in X, Y, Z order, low before high. This is the same
            // argument order as the six-value constructor.
            return new BoxEnclosureCushion(obj.X.Low, obj.X.High, obj.Y.Low, obj.Y.High, obj.Z.Low,
                obj.Z.High);
        }

        /// <summary>
        /// Creates an instance of BoxEnclosureCushion using the single value for the values
        /// across all 6 sides
        /// </summary>
        public BoxEnclosureCushion(double value)
            : this(value, value, value, value, value, value)
        {
        }

        /// <summary>
        /// Creates an instance of BoxEnclosureCushion
        /// </summary>
        public BoxEnclosureCushion(double xLow, double xHigh, double yLow, double yHigh,
            double zLow, double zHigh)
        {
            XAxis = new AxisCushion(xLow, xHigh);
            YAxis = new AxisCushion(yLow, yHigh);
            ZAxis = new AxisCushion(zLow, zHigh);
        }

        /// <summary>
        /// Cushion along the X axis
        /// </summary>
        public AxisCushion XAxis { get; set; }

        /// <summary>
        /// Cushion along the Y axis
        /// </summary>
        public AxisCushion YAxis { get; set; }

        /// <summary>
        /// Cushion along the Z axis
        /// </summary>
        public AxisCushion ZAxis { get; set; }

        /// <summary>
        /// Automatically convert from an instance of a different IEnclosureCushion
        /// </summary>
        public static BoxEnclosureCushion ConvertFrom(IEnclosureCushion other)
        {
            // An existing box cushion is returned as the same instance, not copied, so edits to
            // the result change the input.
            var box = other as BoxEnclosureCushion;
            if (box != null)
                return box;
            var cyl = other as CylinderEnclosureCushion;
            // A cylinder or sphere radius fills all six sides. For example, a radius of 2 gives a
            // box with 2 on every face, and a cylinder's axis cushion is dropped.
            if (cyl != null)
                return new BoxEnclosureCushion(cyl.Radius);
            var sphere = other as SphereEnclosureCushion;
            if (sphere != null)
                return new BoxEnclosureCushion(sphere.Radius);
            // Null, or an unknown cushion type, gives null.
            return null;
        }

        internal SCUserInterface.IEnclosureCushion GetConvertedCushion()
        {
            // Creates a new application cushion each time. Null axes cause a
            // NullReferenceException here.
            return new OblaLio.BoxEnclosureCushion(XAxis.Low, XAxis.High, YAxis.Low,
                YAxis.High, ZAxis.Low, ZAxis.High);
        }
    }

    /// <summary>
    /// Represents a cushion for a cylinder enclosure box
    /// </summary>
    public class CylinderEnclosureCushion : IEnclosureCushion
    {
        /// <summary>
        /// Creates an instance of CylinderEnclosureCushion
        /// </summary>
        public CylinderEnclosureCushion(double axisLow, double axisHigh, double radius)
        {
            Axis = new AxisCushion(axisLow, axisHigh);
            Radius = radius;
        }

        /// <summary>
        /// Returns null unless the application cushion is a cylinder cushion.
        /// </summary>
        internal static IEnclosureCushion Create(SCUserInterface.IEnclosureCushion other)
        {
            var cyl = other as OblaLio.CylinderEnclosureCushion;
            if (cyl == null)
                return null;
            return new CylinderEnclosureCushion(cyl.Axis.Low, cyl.Axis.High, cyl.Radius);
        }

        /// <summary>
        /// The cushion along the axis of the cylinder
        /// </summary>
        public AxisCushion Axis { get; set; }

        /// <summary>
        /// The cushion along the radius of the cylinder
        /// </summary>
        public double Radius { get; set; }

        /// <summary>
        /// Automatically convert from an instance of a different IEnclosureCushion
        /// </summary>
        public static CylinderEnclosureCushion ConvertFrom(IEnclosureCushion other)
        {
            var box = other as BoxEnclosureCushion;
            if (box != null)
            {
                // Only the box's Z cushions are used. The axis keeps both Z values and the radius
                // takes the smaller one. For example, Z low 1 and high 3 give axis (1, 3) and
                // radius 1, and the X and Y cushions are ignored.
                var radius = Math.Min(box.ZAxis.Low, box.ZAxis.High);
                return new CylinderEnclosureCushion(box.ZAxis.Low, box.ZAxis.High, radius);
            }

            var cyl = other as CylinderEnclosureCushion;
            // An existing cylinder cushion is returned as the same instance, not a copy.
            if (cyl != null)
                return cyl;
            var sphere = other as SphereEnclosureCushion;
            if (sphere != null)
                return new CylinderEnclosureCushion(sphere.Radius, sphere.Radius, sphere.Radius);
            return null;
        }

        internal SCUserInterface.IEnclosureCushion GetConvertedCushion()
        {
            return new OblaLio.CylinderEnclosureCushion(Axis.Low, Axis.High, Radius);
        }
    }

    /// <summary>
    /// Represents a cushion for a spherical enclosure box
    /// </summary>
    public class SphereEnclosureCushion : IEnclosureCushion
    {
        /// <summary>
        /// Creates an instance of SphereEnclosureCuchion
        /// </summary>
        public SphereEnclosureCushion(double radius)
        {
            Radius = radius;
        }

        /// <summary>
        /// Returns null unless the application cushion is a sphere cushion.
        /// </summary>
        internal static IEnclosureCushion Create(SCUserInterface.IEnclosureCushion other)
        {
            var sphere = other as OblaLio.SphereEnclosureCushion;
            if (sphere == null)
                return null;
            return new SphereEnclosureCushion(sphere.Radius);
        }

        /// <summary>
        /// The cushion for the radius of the sphere
        /// </summary>
        public double Radius { get; set; }

        /// <summary>
        /// Automatically convert from an instance of a different IEnclosureCushion
        /// </summary>
        public static SphereEnclosureCushion ConvertFrom(IEnclosureCushion other)
        {
            var box = other as BoxEnclosureCushion;
            if (box != null)
                return new SphereEnclosureCushion(Math.Min(box.ZAxis.Low, box.ZAxis.High));
            var cyl = other as CylinderEnclosureCushion;
            if (cyl != null)
                return new SphereEnclosureCushion(cyl.Radius);
            var sphere = other as SphereEnclosureCushion;
            if (sphere != null)
                return sphere;
            return null;
        }

        internal SCUserInterface.IEnclosureCushion GetConvertedCushion()
        {
            return new OblaLio.SphereEnclosureCushion(Radius);
        }
    }
}
