using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    /// <summary>
    /// A modeler curve held in procedural form (defined by its construction, not by NURBS data).
    /// </summary>
    public interface IModelerProceduralCurve : IModelerCurve, ICurve, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasCurve, IDisposable
    {
    }
}
