#pragma warning disable 1591

namespace OblaLio.Api.V16.Scripting.Extensions
{
    /// <summary>
    /// General extension methods for API Copies of MidSurfaceAspect
    /// </summary>
    public static class MidsurfaceAspectExtensions
    {
        /// <summary>
        /// Gets the thickness of the MidSurfaceAspect Body
        /// </summary>
        /// <param name="surface">The MidSurface Aspect</param>
        /// <returns>A double</returns>
        public static double GetThickness(this MidSurfaceAspect surface)
        {
            // Reads straight from the subject body; no unit conversion is applied.
            return surface.Subject.BodyThickness;
        }

        /// <summary>
        /// Sets the thickness of the MidSurfaceAspect Body
        /// </summary>
        /// <param name="surface">The MidSurface Aspect</param>
        /// <param name="thickness">The desired thickness in meters</param>
        public static void SetThickness(this MidSurfaceAspect surface, double thickness)
        {
            // The value is stored unchanged, so zero or negative thickness is not rejected here.
            surface.Subject.BodyThickness = thickness;
        }
    }
}
