/*
 * Declares contracts for clearing cached data and for exposing an active curve proxy, all curve
 * proxies and a proxy trimmed curve.
 */
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio
{
    public interface IHasCachedData
    {
        void ClearCache();
    }

    public interface IHasCurveProxy
    {
        IGenericCurveProxy CurveProxy { get; }
        IList<IGenericCurveProxy> CurveProxies { get; }

        ITrimmedCurve ProxyTrimmedCurve { get; }
    }
}
