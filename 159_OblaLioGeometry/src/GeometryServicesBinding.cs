using System;

namespace OblaLio.Geometry
{
    /// <summary>
    /// Holds the geometry services of the active modeler; the modeler layer sets it when a
    /// modeler becomes the default, and clears it (null) when none is.
    /// </summary>
    public static class GeometryServicesBinding
    {
        public static IGeometryServices Services { get; set; }
    }
}
