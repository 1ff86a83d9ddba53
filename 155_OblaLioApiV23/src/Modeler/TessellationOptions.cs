using OblaLio.Numeric;
using System;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// The tessellation options used while generating tessellated geometry for faces or curves.
    /// </summary>
    /// <instancetype>immutable</instancetype>
    [Serializable]
    public class TessellationOptions
    {
        /// <summary>
        /// Construct an instance with the default tolerances.
        /// </summary>
        /// <related>Modeler#TessellationOptions.Default</related>
        public TessellationOptions()
        {
            // The defaults are a surface deviation of 0.00075 in length units and an angle of 20
            // degrees stored in radians, about 0.349. Zero for edge length and aspect ratio turns
            // both checks off.
            SurfaceDeviation = 0.00075;
            AngleDeviation = Angle.ToRadians(20);
            MaximumEdgeLength = 0;
            MaximumAspectRatio = 0;
        }


        /// <summary>
        /// Construct an instance with the indicated tolerances.
        /// </summary>
        /// <param name="surfaceDeviation">The tolerance to use between the controlling geometry and the tessellated facet deviation.</param>
        /// <param name="angleDeviation">The tolerance to use between the normals of each tessellated facet and its neighbors.</param>
        public TessellationOptions(double surfaceDeviation, double angleDeviation)
        {
            // Both tolerances are checked before any field is set, so invalid input throws before
            // a partial object can be built.
            Argument.LengthIsPositive(nameof(surfaceDeviation), surfaceDeviation);
            Argument.AngleIsPositive(nameof(angleDeviation), angleDeviation);
            SurfaceDeviation = surfaceDeviation;
            AngleDeviation = angleDeviation;
            MaximumEdgeLength = 0;
            MaximumAspectRatio = 0;
        }

        /// <summary>
        /// Construct an instance with the indicated tolerances.
        /// 
        /// Ideally the tessellator would match these criteria exactly, but that would require it to overtessellate the faces involved.  Reducing the amount of tessellation
        /// improves performance with these criteria taking higher priority.
        /// </summary>
        /// <param name="surfaceDeviation">The tolerance to use between the controlling geometry and the tessellated facet deviation.</param>
        /// <param name="angleDeviation">The tolerance to use between the normals of each tessellated facet and its neighbors.</param>
        /// <param name="maxAspectRatio">The maximum aspect ratio allowed for facets. If 0, aspect ratio is not checked</param>
        /// <param name="maxEdgeLength">The maximum edge length of a tessellated facet.  If 0, edge length is not checked</param>
        /// <exception cref="ArgumentOutOfRangeException">Thrown if <paramref name="maxAspectRatio"/> is not 0 and is less than 1.0"/></exception>
        public TessellationOptions(double surfaceDeviation, double angleDeviation, double maxAspectRatio, double maxEdgeLength)
            : this(surfaceDeviation, angleDeviation)
        {
            // Zero means no limit, so only nonzero values below 1 are rejected; for example, 0 and
            // 1.5 are accepted and 0.5 throws.
            if (maxAspectRatio != 0 && maxAspectRatio < 1)
            {
                throw new ArgumentOutOfRangeException(nameof(maxAspectRatio), "Maximum aspect ratio must be at least 1.");
            }

            // Zero again means no limit; only nonzero lengths go through the positive length
            // check.
            if (maxEdgeLength != 0)
            {
                Argument.LengthIsPositive(nameof(maxEdgeLength), maxEdgeLength);
            }
            MaximumAspectRatio = maxAspectRatio;
            MaximumEdgeLength = maxEdgeLength;
        }

        /// <summary>
        /// The default tessellation options.
        /// </summary>
        /// <related>OblaLio.Api.V21.Modeler#TessellationOptions</related>
        public static readonly TessellationOptions Default = new TessellationOptions();

        /// <summary>
        /// The surface deviation is the distance between the control geometry and the tessellated facet deviation.
        /// </summary>
        public double SurfaceDeviation { get; private set; }

        /// <summary>
        /// The angle deviation is the angle between normals of the tessellated facets.
        /// </summary>
        /// <unitskind>Angle</unitskind>
        public double AngleDeviation { get; private set; }

        /// <summary>
        /// The maximum aspect ratio (ratio of width to height) the facet should have (1 is equilateral). If 0, aspect ratio is not checked.
        /// </summary>
        /// <unitskind>Unitless</unitskind>
        public double MaximumAspectRatio { get; private set; }

        /// <summary>
        /// The maximum edge length allowed for facets.  If 0, edge length is not checked.
        /// </summary>
        /// <unitskind>Length</unitskind>
        public double MaximumEdgeLength { get; private set; }
    }

    internal static class TessellationOptionsHelper
    {
        /// <summary>
        /// The angle is stored in radians but passed to TessellationInfo in degrees, so 20 degrees
        /// is stored as about 0.349 and passed back as 20. ReturnEmptyErrorFaces is always set to
        /// true here.
        /// </summary>
        public static TessellationInfo ToInternal(this TessellationOptions options)
        {
            return new TessellationInfo(options.SurfaceDeviation, Angle.ToDegrees(options.AngleDeviation), options.MaximumAspectRatio,
                options.MaximumEdgeLength, false) { ReturnEmptyErrorFaces = true };
        }
    }
}
