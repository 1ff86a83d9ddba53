/*
 * Converts TessellationOptions into the internal TessellationInfo, passing AngleDeviation through
 * ToDegrees, so the angle is held in radians here and in degrees there.
 */
namespace OblaLio.Api.V19.Modeler
{
    using TessellationInfo = global::OblaLio.Geometry.TessellationInfo;

    internal static class TessellationOptionsHelper
    {
        public static TessellationInfo ToInternal(this TessellationOptions options)
        {
            return new TessellationInfo(options.SurfaceDeviation,
                Numeric.Angle.ToDegrees(options.AngleDeviation), options.MaximumAspectRatio, options.MaximumEdgeLength,
                false);
        }
    }
}
