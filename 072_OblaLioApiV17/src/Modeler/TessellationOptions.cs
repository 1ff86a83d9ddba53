/*
 * Holds the accuracy limits for tessellating surfaces and converts them to the geometry kernel's
 * TessellationInfo. The options cannot change after construction, and Default uses the
 * parameterless constructor.
 */
using System;
using OblaLio.Numeric;

namespace OblaLio.Api.V17.Modeler
{
    [Serializable]
    public class TessellationOptions
    {
        public static readonly TessellationOptions Default = new TessellationOptions();

        /// <summary>
        /// Sets fixed default deviations without validation and leaves the aspect ratio and edge
        /// length at zero.
        /// </summary>
        public TessellationOptions()
        {
            SurfaceDeviation = 0.00075;
            AngleDeviation = 0.3490658503988659;
        }

        public TessellationOptions(double surfaceDeviation, double angleDeviation)
        {
            Argument.LengthIsPositive("surfaceDeviation", surfaceDeviation);
            // The angle is kept in radians here, and ToInternal converts it to degrees.
            Argument.AngleIsPositive("angleDeviation", angleDeviation);
            SurfaceDeviation = surfaceDeviation;
            AngleDeviation = angleDeviation;
        }

        public TessellationOptions(double surfaceDeviation, double angleDeviation, double maxAspectRatio, double maxEdgeLength)
            : this(surfaceDeviation, angleDeviation)
        {
            // Zero passes both checks, so either value may be zero. A nonzero aspect ratio must be
            // at least 1: 0.5 throws, while 1.0 or 4.0 pass. A nonzero edge length must be
            // positive.
            if (maxAspectRatio != 0.0 && maxAspectRatio < 1.0)
                throw new ArgumentOutOfRangeException("maxAspectRatio", "Maximum aspect ratio must be at least 1.");
            if (maxEdgeLength != 0.0)
                Argument.LengthIsPositive("maxEdgeLength", maxEdgeLength);
            MaximumAspectRatio = maxAspectRatio;
            MaximumEdgeLength = maxEdgeLength;
        }

        public double SurfaceDeviation { get; private set; }
        public double AngleDeviation { get; private set; }
        public double MaximumAspectRatio { get; private set; }
        public double MaximumEdgeLength { get; private set; }
    }

    internal static class TessellationOptionsHelper
    {
        public static OblaLio.Geometry.TessellationInfo ToInternal(this TessellationOptions options)
        {
            // The last argument is fixed at false.
            return new OblaLio.Geometry.TessellationInfo(options.SurfaceDeviation, Angle.ToDegrees(options.AngleDeviation),
                options.MaximumAspectRatio, options.MaximumEdgeLength, false);
        }
    }
}
