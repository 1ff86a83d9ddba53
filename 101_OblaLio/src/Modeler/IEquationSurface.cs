/*
 * Surface defined by an equation that can also be cloned; it exposes its modeler surface, an
 * expression cache, name and value parameter pairs, a transform and a validity check.
 */
using OblaLio.Geometry;
using System;
using System.Collections.Generic;

namespace OblaLio.Modeler
{
    public interface IEquationSurface : ISurface, ICloneable, IHasSurface
    {
        IModelerSurface GetModelerSurface();
        IExpressionBundle GetEquationCache();
        IList<Tuple<string, double>> GetParameters();
        Matrix GetTransform();
        bool ValidState();
    }
}
