/*
 * Exposes wire renderings as point arrays paired with trimmed curves, optionally with visibility,
 * plus a count and extended renderings.
 */
using System.Collections.Generic;

using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public interface IWireRendering
    {
        ICollection<KeyValuePair<KeyValuePair<Point3D[], ITrimmedCurve>, Visibility>> WireRenderingAndVisibility { get; }
        ICollection<KeyValuePair<Point3D[], ITrimmedCurve>> WireRendering { get; }
        int WireRenderingCount { get; }
        ICollection<ExtendedWireRendering> ExtendedWireRenderings { get; }
    }

    /// <summary>
    /// Wraps another rendering, which can be replaced through BaseRendering.
    /// </summary>
    public interface IWireRenderingWrapper : IWireRendering
    {
        IWireRendering BaseRendering { get; set; }
    }
}
