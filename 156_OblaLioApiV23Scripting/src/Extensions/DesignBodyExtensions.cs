using System.Linq;
using Scripting = OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Extensions
{
    /// <summary>
    /// Same IntelliSense filter as the other extension classes: only methods are offered to
    /// scripts.
    /// </summary>
    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.MethodsOnly)]
    /// <summary>
    /// Useful extensions for DesignBodies.
    /// </summary>
    public static class DesignBodyExtensions
    {
        /// <summary>
        /// Gets the MidSurface aspect from a DesignBody
        /// </summary>
        /// <param name="body">DesignBody to get MidSurface from</param>
        /// <returns>MidSurface of DesignBody</returns>
        public static MidSurfaceAspect GetMidSurfaceAspect(this IDesignBody body)
        {
            // Reads the mid surface from the body's Master, so all instances sharing that master
            // give the same aspect.
            return body.Master.MidSurface;
        }
    }
}
