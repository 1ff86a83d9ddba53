using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    /// <summary>
    /// A surface held as a NURBS: a face's geometry when it is neither analytic nor procedural.
    /// </summary>
    public interface INurbsSurface : ISurface, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasSurface
    {
        /// <summary>
        /// The knots, control points and weights, or null while the data is not available.
        /// </summary>
        NurbsSurfaceData GetNurbsData(bool needClamped);
    }
}
