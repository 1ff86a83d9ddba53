/*
 * Approximates a chain of fins with fitted curves. Each fin's edge is sampled into a polyline,
 * reversed when the fin runs against its edge, then fitted with the chosen method. The curves from
 * all fins are joined in fin order and wrapped for the API. The work runs through
 * RemoteObject.Result, which may use any thread.
 */
using OblaLio.Api.V23.Unsupported.Internal;
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;

using System.Linq;
using SCGeometry = OblaLio.Geometry;
using SCModeler = OblaLio.Modeler;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Geometry;


namespace OblaLio.Api.V23.Unsupported
{
    class FinMethodsStatic : RemoteStatic
    {
        public IList<ITrimmedCurve> ApproximateChain(double tolerance, IList<Fin> fins, FitMethod method) => RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, delegate
        {
            // Sampling is ten times finer than the fit tolerance, so tolerance 0.001 gives 0.0001.
            var accuracy = tolerance / 10.0;
            var curves = Fin.Unwrap("fins", fins).SelectMany(fin =>
            {
                IEnumerable<SCGeometry.Point3D> polyline;
                if (!fin.IsReversed)
                {
                    var polylineA = fin.Edge.GetPolyline(new SCGeometry.PolylineAccuracy(0.147262155637, accuracy, 0.0));
                    polyline = polylineA;
                }
                else
                {
                    // Reversing keeps the points in the fin's direction, so the curves follow the
                    // chain's order.
                    polyline = Enumerable.Reverse(fin.Edge.GetPolyline(new SCGeometry.PolylineAccuracy(0.147262155637, accuracy, 0.0)));
                }
                // One fin may yield several curves, and SelectMany flattens them into one
                // sequence.
                return SCModeler.FitCurveHelper.FitPolyline(polyline, tolerance, FitMethodsHelper.ToInternal(method), null);
            });
            // ToList runs the lazy query inside the delegate, before the result is returned.
            return curves.Select(TrimmedCurve.Wrap).ToList();
        });
    }
}
