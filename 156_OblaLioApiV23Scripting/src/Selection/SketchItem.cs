/*
 * Pairs a sketch design curve with its wrapped trimmed curve and derives its constraints from the
 * curve's sketch proxies, wrapping each one as a constraint item.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.Api.V23.Scripting.Selection
{
    public class SketchItem : CurveItem, ISketchItem
    {
        internal SketchItem(IDesignCurve curve, OblaLio.Api.V23.Geometry.IHasTrimmedCurve sketchCurve) : base(curve)
        {
            SketchCurve = curve;
            Object = sketchCurve;
        }

        public IDesignCurve SketchCurve { get; }

        public ICollection<IConstraintItem> Constraints
        {
            get
            {
                var constraints = new List<ISketchConstraintProxy>();
                var proxy = WrapperHelper.RemoveWrapper(SketchCurve) as IHasCurveProxy;
                // A curve that is not a proxy holder, or has no curve proxies, gives an empty list
                // rather than null.
                if (proxy?.CurveProxies == null || !proxy.CurveProxies.Any())
                {
                    return new List<IConstraintItem>();
                }

                foreach (var curveProxy in proxy.CurveProxies)
                {
                    // Each curve proxy is cast directly, so a proxy that is not a sketch curve
                    // proxy throws.
                    var cst = (ISketchCurveProxy) curveProxy;
                    constraints.AddUnique(cst.ConstraintProxies);
                }

                // Each call builds a new list of new ConstraintItem wrappers.
                return constraints.Select(p => (IConstraintItem) new ConstraintItem(DocObjectGeneral.Wrap(p))).ToList();
            }
        }

        /// <summary>
        /// The parent is read from the design curve, not from the wrapped Object.
        /// </summary>
        public IDocObject Parent => SketchCurve.Parent;

        public IDocObject Object { get; }
    }
}
