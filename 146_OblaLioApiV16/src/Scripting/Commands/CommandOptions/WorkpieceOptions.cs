using OblaLio.Api.V16.Geometry;

namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Stores the option WorkpieceType.
    /// </summary>
    public class WorkpieceOptions
    {
        /// <summary>
        /// Get or set the WorkpieceType value to be used for Structure Creation command.
        /// </summary>
        public WorkpieceType WorkpieceType { get; set; }

        /// <summary>
        /// Get or set the Cushion proportion value. 
        /// </summary>
        public double CushionProportion { get; set; }

        /// <summary>
        /// Get or set IWorkpieceCushion. 
        /// Null if user does not want to override default cushion.
        /// </summary>
        public IWorkpieceCushion WorkpieceCushion { get; set; }

        /// <summary>
        /// Get or set the Frame. 
        /// </summary>
        public Frame Frame { get; set; }

        /// <summary>
        /// Create an instance of WorkpieceOptions.
        /// </summary>
        public WorkpieceOptions()
        {
            // Defaults are a box workpiece with a cushion proportion of 0.25; WorkpieceCushion and
            // Frame stay null.
            WorkpieceType = WorkpieceType.Box;
            CushionProportion = 0.25;
        }
    }

    /// <summary>
    /// Stores the definition of a Box Workpiece Cushion.
    /// </summary>
    public class BoxWorkpieceCushion : IWorkpieceCushion
    {
        /// <summary>
        /// Returns null when the other cushion is not a box, so callers can try each shape's Create
        /// in turn.
        /// </summary>
        internal static IWorkpieceCushion Create(OblaLio.IWorkpieceCushion other)
        {
            var cushion = other as OblaLio.BoxWorkpieceCushion;
            return cushion == null ? null : new BoxWorkpieceCushion(cushion.X.Low, cushion.X.High, cushion.Y.Low,
                        cushion.Y.High, cushion.Z.Low, cushion.Z.High);
        }

        /// <summary>
        /// Create a box-shaped cushion.
        /// </summary>
        public BoxWorkpieceCushion(double value) : this(value, value, value, value, value, value)
        {
        }

        /// <summary>
        /// Create a box-shaped cushion.
        /// </summary>
        public BoxWorkpieceCushion(double xLow, double xHigh, double yLow, double yHigh, double zLow, double zHigh)
        {
            XAxis = new AxisCushion(xLow, xHigh);
            YAxis = new AxisCushion(yLow, yHigh);
            ZAxis = new AxisCushion(zLow, zHigh);
        }

        /// <summary>
        /// X-axis values to apply to the cushion.
        /// </summary>
        public AxisCushion XAxis { get; set; }

        /// <summary>
        /// Y-axis values to apply to the cushion.
        /// </summary>
        public AxisCushion YAxis { get; set; }

        /// <summary>
        /// Z-axis values to apply to the cushion.
        /// </summary>
        public AxisCushion ZAxis { get; set; }

        /// <summary>
        /// Convert a cushion into a box cushion.
        /// </summary>
        public static BoxWorkpieceCushion ConvertFrom(IWorkpieceCushion other)
        {
            // A box is returned as the same instance, not a copy, so changes to the result also
            // change the input.
            var box = other as BoxWorkpieceCushion;
            if (box != null)
                return box;
            var cylinder = other as CylinderWorkpieceCushion;
            if (cylinder != null)
                return new BoxWorkpieceCushion(cylinder.Radius);
            var sphere = other as SphereWorkpieceCushion;
            // Any other or null input gives null.
            return sphere != null ? new BoxWorkpieceCushion(sphere.Radius) : null;
        }

        internal OblaLio.IWorkpieceCushion GetConvertedCushion()
        {
            return new OblaLio.BoxWorkpieceCushion(XAxis.Low, XAxis.High, YAxis.Low, YAxis.High, ZAxis.Low, ZAxis.High);
        }
    }

    /// <summary>
    /// Stores the definition of a cylindrically-shaped Workpiece Cushion.
    /// </summary>
    public class CylinderWorkpieceCushion : IWorkpieceCushion
    {
        /// <summary>
        /// Create a cylindrically-shaped cushion.
        /// </summary>
        public CylinderWorkpieceCushion(double axisLow, double axisHigh, double radius)
        {
            Axis = new AxisCushion(axisLow, axisHigh);
            Radius = radius;
        }

        internal static IWorkpieceCushion Create(OblaLio.IWorkpieceCushion other)
        {
            var cushion = other as OblaLio.CylinderWorkpieceCushion;
            return cushion == null ? null : new CylinderWorkpieceCushion(cushion.Axis.Low,
                cushion.Axis.High, cushion.Radius);
        }

        /// <summary>
        /// Cushion offsets along the cylinder axis.
        /// </summary>
        public AxisCushion Axis { get; set; }

        /// <summary>
        /// Radial offset.
        /// </summary>
        public double Radius { get; set; }

        /// <summary>
        /// Convert a cushion into a cylinder cushion.
        /// </summary>
        public static CylinderWorkpieceCushion ConvertFrom(IWorkpieceCushion other)
        {
            var box = other as BoxWorkpieceCushion;
            if (box != null)
            {
                // use the Z values for the cylinder length.
                var zMin = System.Math.Min(box.ZAxis.Low, box.ZAxis.High);
                return new CylinderWorkpieceCushion(box.ZAxis.Low, box.ZAxis.High, zMin);
            }
            var cylinder = other as CylinderWorkpieceCushion;
            // A cylinder is returned as the same instance.
            if (cylinder != null)
                return cylinder;
            var sphere = other as SphereWorkpieceCushion;
            // The sphere radius is used for both axis offsets and the radius.
            return sphere != null ? new CylinderWorkpieceCushion(sphere.Radius, sphere.Radius, sphere.Radius) : null;
        }

        internal OblaLio.IWorkpieceCushion GetConvertedCushion()
        {
            return new OblaLio.CylinderWorkpieceCushion(Axis.Low, Axis.High, Radius);
        }
    }

    /// <summary>
    /// Stores the definition of a sphere-shaped Workpiece Cushion.
    /// </summary>
    public class SphereWorkpieceCushion : IWorkpieceCushion
    {
        /// <summary>
        /// Create a sphere-shaped cushion.
        /// </summary>
        public SphereWorkpieceCushion(double radius)
        {
            Radius = radius;
        }

        internal static IWorkpieceCushion Create(OblaLio.IWorkpieceCushion other)
        {
            var cushion = other as OblaLio.SphereWorkpieceCushion;
            return cushion == null ? null : new SphereWorkpieceCushion(cushion.Radius);
        }

        /// <summary>
        /// Cushion offset.
        /// </summary>
        public double Radius { get; set; }

        /// <summary>
        /// Convert a cushion into a sphere cushion.
        /// </summary>
        public static SphereWorkpieceCushion ConvertFrom(IWorkpieceCushion other)
        {
            var box = other as BoxWorkpieceCushion;
            if (box != null)
            {
                // Use the smaller Z value for the radius.
                return new SphereWorkpieceCushion(
                    System.Math.Min(box.ZAxis.Low, box.ZAxis.High));
            }
            var cylinder = other as CylinderWorkpieceCushion;
            if (cylinder != null)
                return new SphereWorkpieceCushion(cylinder.Radius);
            var sphere = other as SphereWorkpieceCushion;
            // A sphere is returned as the same instance; any other input gives null.
            return sphere != null ? sphere : null;
        }

        internal OblaLio.IWorkpieceCushion GetConvertedCushion()
        {
            return new OblaLio.SphereWorkpieceCushion(Radius);
        }
    }
}
