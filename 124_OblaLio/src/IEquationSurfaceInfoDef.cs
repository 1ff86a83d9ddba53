/*
 * Definition of equation-surface information. It carries the same expression bundle and named
 * double parameters as the evaluation, and returns an IEquationSurfaceInfo for a context.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
namespace OblaLio{
    
    public partial interface IEquationSurfaceInfoDef : IWrapperDef {
        IExpressionBundle Bundle { get; set; }
        IList<System.Tuple<string,double>> Parameters { get; set; }
        new IEquationSurfaceInfo GetEvaluation(IEvalContext context);
    }
}
