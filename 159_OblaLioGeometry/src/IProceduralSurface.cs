using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    /// <summary>
    /// A surface that the modeler evaluates by a procedure rather than holding as an analytic form
    /// or a NURBS; callers reach it as a face's geometry and use the surface members.
    /// </summary>
    public interface IProceduralSurface : ISurface, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasSurface
    {
    }
}
