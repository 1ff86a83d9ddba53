namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    using System;
    using System.Diagnostics;

    /// <summary>
    /// Scripting-side box cushion holding a separate low and high offset for each of the X, Y and Z
    /// axes. It converts to and from the internal OblaLio cushion type.
    /// </summary>
    [DebuggerDisplay("Display = {((object)this).ToString()}")]
    public class BoxWorkpieceCushion : IWorkpieceCushion
    {
        /// <summary>
        /// Returns null when the internal cushion is not a box, so callers can try each shape's
        /// Create in turn until one gives a result.
        /// </summary>
        internal static IWorkpieceCushion Create(OblaLio.IWorkpieceCushion other)
        {
            OblaLio.BoxWorkpieceCushion otherAs = other as OblaLio.BoxWorkpieceCushion;
            if (otherAs == null)
            {
                return null;
            }
            // Copies the six axis bounds value by value, so the new object shares no AxisCushion
            // instances with the internal cushion.
            return new BoxWorkpieceCushion(otherAs.X.Low, otherAs.X.High, otherAs.Y.Low, otherAs.Y.High, otherAs.Z.Low, otherAs.Z.High);
        }

        /// <summary>
        /// Create the box workpiece cushion.
        /// </summary>
        /// <param name="value">The value.</param>
        public BoxWorkpieceCushion(double value) : this(value, value, value, value, value, value)
        {
        }

        /// <summary>
        /// Create the box workpiece cushion
        /// </summary>
        /// <param name="xLow">The x low.</param>
        /// <param name="xHigh">The x high.</param>
        /// <param name="yLow">The y low.</param>
        /// <param name="yHigh">The y high.</param>
        /// <param name="zLow">The z low.</param>
        /// <param name="zHigh">The z high.</param>
        public BoxWorkpieceCushion(double xLow, double xHigh, double yLow, double yHigh, double zLow, double zHigh)
        {
            // Every axis gets its own AxisCushion instance, so setting one axis's bounds later
            // never changes the others.
            this.XAxis = new AxisCushion(xLow, xHigh);
            this.YAxis = new AxisCushion(yLow, yHigh);
            this.ZAxis = new AxisCushion(zLow, zHigh);
        }

        /// <summary>
        /// Gets the x-axis
        /// </summary>
        /// <value>The x axis.</value>
        public AxisCushion XAxis { get; set; }

        /// <summary>
        /// Gets the y-axis
        /// </summary>
        /// <value>The y axis.</value>
        public AxisCushion YAxis { get; set; }

        /// <summary>
        /// Gets the z-axis
        /// </summary>
        /// <value>The z axis.</value>
        public AxisCushion ZAxis { get; set; }

        /// <summary>
        /// Default approach for CommandOptionsBase that converts from the V17 type to the super type in the case that they are not the same
        /// </summary>
        /// <param name="other">CommandOptionsBase passed in by the user</param>
        /// <returns>Super type converted from the other passed in</returns>
        public static BoxWorkpieceCushion ConvertFrom(IWorkpieceCushion other)
        {
            // A box is returned as the same instance, not a copy, so later edits to the result
            // also change the argument.
            BoxWorkpieceCushion otherAs1 = other as BoxWorkpieceCushion;
            if (otherAs1 != null)
                return otherAs1;
            CylinderWorkpieceCushion otherAs2 = other as CylinderWorkpieceCushion;
            // A cylinder's radius becomes all six box offsets, and its axis bounds are dropped.
            // For example, radius 0.005 gives a box of 0.005 on every side.
            if (otherAs2 != null)
                return new BoxWorkpieceCushion(otherAs2.Radius);
            SphereWorkpieceCushion otherAs3 = other as SphereWorkpieceCushion;
            // A sphere's radius also becomes all six box offsets.
            if (otherAs3 != null)
                return new BoxWorkpieceCushion(otherAs3.Radius);
            // Null input, or any other cushion shape, returns null.
            return null;
        }

        /// <summary>
        /// Builds a new internal box cushion from the current axis values. Null axes are not
        /// checked, so XAxis, YAxis and ZAxis must be set before this is called.
        /// </summary>
        internal OblaLio.IWorkpieceCushion GetConvertedCushion()
        {
            return new OblaLio.BoxWorkpieceCushion(XAxis.Low, XAxis.High, YAxis.Low, YAxis.High, ZAxis.Low, ZAxis.High);
        }
    }

    /// <summary>
    /// Scripting-side cylinder cushion made of one low and high axis offset plus a radius.
    /// </summary>
    [DebuggerDisplay("Display = {((object)this).ToString()}")]
    public class CylinderWorkpieceCushion : IWorkpieceCushion
    {
        /// <summary>
        /// Create the cylinder workpiece cushion.
        /// </summary>
        /// <param name="axisLow">The axis low.</param>
        /// <param name="axisHigh">The axis high.</param>
        /// <param name="radius">The radius.</param>
        public CylinderWorkpieceCushion(double axisLow, double axisHigh, double radius)
        {
            this.Axis = new AxisCushion(axisLow, axisHigh);
            this.Radius = radius;
        }

        /// <summary>
        /// Returns null when the internal cushion is not a cylinder.
        /// </summary>
        internal static IWorkpieceCushion Create(OblaLio.IWorkpieceCushion other)
        {
            OblaLio.CylinderWorkpieceCushion otherAs = other as OblaLio.CylinderWorkpieceCushion;
            if (otherAs == null)
            {
                return null;
            }
            return new CylinderWorkpieceCushion(otherAs.Axis.Low, otherAs.Axis.High, otherAs.Radius);
        }

        /// <summary>
        /// Gets the axis
        /// </summary>
        /// <value>The axis.</value>
        public AxisCushion Axis { get; set; }

        /// <summary>
        /// Gets the radius.
        /// </summary>
        /// <value>The radius.</value>
        public double Radius { get; set; }

        /// <summary>
        /// Default approach for CommandOptionsBase that converts from the V17 type to the super type in the case that they are not the same
        /// </summary>
        /// <param name="other">CommandOptionsBase passed in by the user</param>
        /// <returns>Super type converted from the other passed in</returns>
        public static CylinderWorkpieceCushion ConvertFrom(IWorkpieceCushion other)
        {
            BoxWorkpieceCushion boxOther = other as BoxWorkpieceCushion;
            if (boxOther != null)
            {
                // The cylinder axis comes from the box's Z bounds, and the radius is the smaller
                // of the two Z offsets. For example, Z low 0.002 and Z high 0.005 give radius
                // 0.002. The box's X and Y values are dropped.
                var radius = Math.Min(boxOther.ZAxis.Low, boxOther.ZAxis.High);
                return new CylinderWorkpieceCushion(boxOther.ZAxis.Low, boxOther.ZAxis.High, radius);
            }
            CylinderWorkpieceCushion orgOther = other as CylinderWorkpieceCushion;
            // A cylinder is returned as the same instance, not a copy.
            if (orgOther != null)
                return orgOther;

            SphereWorkpieceCushion sphereOther = other as SphereWorkpieceCushion;
            if (sphereOther != null)
                return new CylinderWorkpieceCushion(sphereOther.Radius, sphereOther.Radius, sphereOther.Radius);

            // Null input, or any other shape, returns null.
            return null;
        }

        /// <summary>
        /// Dereferences Axis, so Axis must not be null when this is called.
        /// </summary>
        internal OblaLio.IWorkpieceCushion GetConvertedCushion()
        {
            return new OblaLio.CylinderWorkpieceCushion(this.Axis.Low, this.Axis.High, this.Radius);
        }
    }

    /// <summary>
    /// Scripting-side sphere cushion described by its radius alone.
    /// </summary>
    [DebuggerDisplay("Display = {((object)this).ToString()}")]
    public class SphereWorkpieceCushion : IWorkpieceCushion
    {
        /// <summary>
        /// Create the sphere workpiece cushion
        /// </summary>
        /// <param name="radius">The radius of the sphere</param>
        public SphereWorkpieceCushion(double radius)
        {
            this.Radius = radius;
        }

        /// <summary>
        /// Returns null when the internal cushion is not a sphere.
        /// </summary>
        internal static IWorkpieceCushion Create(OblaLio.IWorkpieceCushion other)
        {
            OblaLio.SphereWorkpieceCushion otherAs = other as OblaLio.SphereWorkpieceCushion;
            if (otherAs == null)
            {
                return null;
            }
            return new SphereWorkpieceCushion(otherAs.Radius);
        }

        /// <summary>
        /// Gets the radius.
        /// </summary>
        /// <value>The radius.</value>
        public double Radius { get; set; }

        /// <summary>
        /// Default approach for CommandOptionsBase that converts from the V17 type to the super type in the case that they are not the same
        /// </summary>
        /// <param name="other">CommandOptionsBase passed in by the user</param>
        /// <returns>Super type converted from the other passed in</returns>
        public static SphereWorkpieceCushion ConvertFrom(IWorkpieceCushion other)
        {
            BoxWorkpieceCushion boxOther = other as BoxWorkpieceCushion;
            if (boxOther != null)
            {
                // The sphere radius is the smaller of the box's Z offsets. The X and Y values are
                // ignored.
                return new SphereWorkpieceCushion(Math.Min(boxOther.ZAxis.Low, boxOther.ZAxis.High));
            }

            CylinderWorkpieceCushion cylOther = other as CylinderWorkpieceCushion;
            if (cylOther != null)
                return new SphereWorkpieceCushion(cylOther.Radius);
            SphereWorkpieceCushion orgOther = other as SphereWorkpieceCushion;
            // A sphere is returned as the same instance, not a copy.
            if (orgOther != null)
                return orgOther;
            // Null input, or any other shape, returns null.
            return null;
        }

        internal OblaLio.IWorkpieceCushion GetConvertedCushion()
        {
            return new OblaLio.SphereWorkpieceCushion(Radius);
        }
    }

    /// <summary>
    /// Conversion options used in remeshing a facet body.
    /// </summary>
    [DebuggerDisplay("Display = {((object)this).ToString()}")]
    public class FacetRemeshOptions
    {
        /// <summary>
        /// Gets or sets the max edge length to use when facet remeshing a body.
        /// </summary>
        public double MaxEdgeLength { get; set; }
        /// <summary>
        /// Gets or sets the angle tolerance to use when tessellation
        /// </summary>
        public double AngleTolerance { get; set; }

        /// <summary>
        /// Create a FacetRemeshOptions.
        /// </summary>
        public FacetRemeshOptions()
        {
            // The defaults are static readonly fields, so every new instance starts from the same
            // values.
            MaxEdgeLength = DefaultMaxEdgeLength;
            AngleTolerance = DefaultAngleTolerance;
        }

        /// <summary>
        /// Default angle tolerance to use in tessellating.
        /// </summary>
        public static readonly double DefaultAngleTolerance = Math.PI / 3.0; // 60 Degrees
        /// <summary>
        /// Default edge length to use in building a facet mesh.
        /// </summary>
        public static readonly double DefaultMaxEdgeLength = 0.01; // 10 mm
    }

    /// <summary>
    /// Settings to use when you merge adjacent MeshBodies.
    /// </summary>
    [DebuggerDisplay("Display = {((object)this).ToString()}")]
    public class MergeBodiesOptions {
        /// <summary>
        /// Should we stop execution on failure?
        /// </summary>
        public bool AbortOnError { get; set; }

        /// <summary>
        /// Should we make the merged body independent or join to other independent geometry?
        /// </summary>
        public bool CanMakeIndependent { get; set; }

        /// <summary>
        /// Create a MergeBodiesOptions.
        /// </summary>
        public MergeBodiesOptions() {
            // By default, a failure stops execution and the merged body may be made independent.
            AbortOnError = true;
            CanMakeIndependent = true;
        }
    }

    /// <summary>
    /// The options for mirroring a mesh body.
    /// </summary>
    [DebuggerDisplay("Display = {((object)this).ToString()}")]
    public class MirrorOptions
    {
        /// <summary>
        /// Gets or sets whether to merge the objects before mirroring (default is true).
        /// </summary>
        public bool MergeObjects { get; set; }
        /// <summary>
        /// Gets or sets whether to add relationships between the objects and their mirror duplicate (default is true).
        /// </summary>
        public bool CreateRelationships { get; set; }

        /// <summary>
        /// Constructor for MirrorOptions.
        /// </summary>
        /// <returns>Instance of MirrorOptions class</returns>
        public MirrorOptions()
        {
            // Both options default to true, which matches what the property summaries say.
            this.MergeObjects = true;
            this.CreateRelationships = true;
        }
    }
}
