using ScriptFoundation.Source;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Scripting.Extensions;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Scripting.Extensions
{
    /// <summary>
    /// Helper methods for accessing MidSurfaces.
    /// </summary>
    [ScriptIntellisenseUsage(UsageFilter.Hidden)]
    public static class MidsurfaceAspectExtensions
    {

        /// <summary>
        /// Gets the thickness of a MidSurface Aspect Body.
        /// </summary>
        public static double GetThickness(this MidSurfaceAspect surface)
        {
            // The value is read straight from the subject body, with no unit conversion or range
            // check.
            return surface.Subject.BodyThickness;
        }

        /// <summary>
        /// Sets the thickness of a MidSurface Aspect Body.
        /// </summary>
        public static void SetThickness(this MidSurfaceAspect surface, double thickness)
        {
            // The value is written as given, and nothing here checks it against zero or negative
            // numbers.
            surface.Subject.BodyThickness = thickness;
        }
    }
}
