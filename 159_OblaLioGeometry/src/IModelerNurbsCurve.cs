using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    /// <summary>
    /// A modeler curve held in NURBS form.
    /// </summary>
    public interface IModelerNurbsCurve : IModelerCurve, ICurve, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasCurve, IDisposable
    {
    }
}
