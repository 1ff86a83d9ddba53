/*
 * Turns a weld's wire geometry into lists of public trimmed curves, one list per wire, with curves
 * in polyline index order.
 */
using OblaLio.Geometry;
using OblaLio.Api.V23.Geometry;
using System.Collections.Generic;

namespace OblaLio.Api.V23
{
    using ITrimmedCurve = OblaLio.Api.V23.Geometry.ITrimmedCurve;
    using TrimmedCurve = OblaLio.Api.V23.Geometry.TrimmedCurve;

    internal static class FilletWeldHelper
    {
        public static IList<IList<ITrimmedCurve>> GetCurveChains(IWeldObject weld)
        {
            IList<IList<ITrimmedCurve>> curveChains = new List<IList<ITrimmedCurve>>();
            foreach (WeldWire wire in weld.Geometry.Wires)
            {
                List<ITrimmedCurve> curveChain = new List<ITrimmedCurve>();
                // The chain is added before it is filled, so a wire with zero polylines still
                // gives an empty list. Two wires with 3 and 1 polylines give [[c0,c1,c2],[c0]].
                curveChains.Add(curveChain);
                for (int i = 0; i < wire.NPolylines; i++)
                {
                    curveChain.Add(TrimmedCurve.Wrap(wire.GetCurve(i)));
                }
            }
            return curveChains;
        }
    }
}
