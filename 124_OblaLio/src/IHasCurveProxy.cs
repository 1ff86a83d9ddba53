/*
 * Evaluation exposing curve proxies: one per datum, the full list, and the trimmed curve behind
 * them.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
namespace OblaLio{
    public partial interface IHasCurveProxy : IEvaluation, IHasMoniker<IHasCurveProxy>{
        IGenericCurveProxy CurveProxy(IDatum datum);
        IList<IGenericCurveProxy> CurveProxies { get; }
        ITrimmedCurve ProxyTrimmedCurve { get; }
        
        /// <summary>
        /// Redeclared so the moniker is typed as IHasCurveProxy.
        /// </summary>
        new IMoniker<IHasCurveProxy> Moniker { get; }    
    }
}
