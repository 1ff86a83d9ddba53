/*
 * Holds tessellation limits: surface and angle deviation, plus an aspect-ratio limit and an
 * edge-length limit that stay 0 unless the four-argument constructor sets them. Each constructor
 * that takes values checks their ranges before storing them.
 */
using System;

namespace OblaLio.Api.V19.Modeler
{
    [Serializable]
    public class TessellationOptions
    {
        public double SurfaceDeviation { get; private set; }

        public double AngleDeviation { get; private set; }

        public double MaximumAspectRatio { get; private set; }

        public double MaximumEdgeLength { get; private set; }

        public TessellationOptions()
        {
            SurfaceDeviation = 0.00075;
            // Preset values, set without the checks that the other constructors run.
            AngleDeviation = 0.3490658503988659;
        }

        public TessellationOptions(double surfaceDeviation, double angleDeviation)
        {
            Argument.LengthIsPositive("surfaceDeviation", surfaceDeviation);
            Argument.AngleIsPositive("angleDeviation", angleDeviation);
            SurfaceDeviation = surfaceDeviation;
            AngleDeviation = angleDeviation;
        }

        public TessellationOptions(double surfaceDeviation, double angleDeviation, double maxAspectRatio, double maxEdgeLength)
            : this(surfaceDeviation, angleDeviation)
        {
            // Zero is let through, since it is the value the other constructors leave. Otherwise
            // the ratio must be at least 1, so 0.5 throws and 1.0 passes. The chained constructor
            // has already checked the two deviations.
            if (maxAspectRatio != 0.0 && maxAspectRatio < 1.0)
                throw new ArgumentOutOfRangeException("maxAspectRatio", "Maximum aspect ratio must be at least 1.");

            if (maxEdgeLength != 0.0)
                Argument.LengthIsPositive("maxEdgeLength", maxEdgeLength);

            MaximumAspectRatio = maxAspectRatio;
            MaximumEdgeLength = maxEdgeLength;
        }

        public static readonly TessellationOptions Default = new TessellationOptions();
    }
}
