using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;
using OblaLio.Collections;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.Linq;
using Geom = OblaLio.Geometry;
using ISM = OblaLio.Modeler;
using IU = OblaLio.UserInterface;

namespace OblaLio.Api.V19.Unsupported
{
    internal class FinMethodsStatic : RemoteStatic
    {
        /// <summary>
        /// Each fin's edge is turned into a polyline in fin direction and then fitted. The result
        /// is the concatenation of the fitted curves across all fins.
        /// </summary>
        public IList<ITrimmedCurve> ApproximateChain(double tolerance, IList<Fin> fins, FitMethod method)
        {
            // Matched from OffEdgeWorker, intermediate lengths less than this accuracy are used
            const double maxPolylineAccuracy = 0.147262155637;

            return GetValue(access: Access.ImmutableValue,
                            thread: UseThread.Any,
                            getValue: () =>
                            {
                                // Currently the 'tracker accuracy' is the default edge set low tolerance from the op settings
                                // The accuracy concept feels arbitrary and wrong for this scenario on first glance
                                // Divide by 10 to get closer to calling the edge geometry directly
                                // This inaccuracy results from applying detailed mesh conditions to a curve approximation
                                double accuracy = tolerance / 10;

                                return                           fins.Unwrap("fins")                           
                                    .SelectMany(fin =>
                                    {
                                        // A reversed fin runs opposite to its edge. Reversing the
                                        // points keeps the chain going in fin order, so
                                        // consecutive fits join end to start.
                                        IEnumerable<Geom.Point3D> polyline =
                                            !fin.IsReversed
                                            ? ((Geom.ITrimmedCurve)fin.Edge).GetPolyline(new Geom.PolylineAccuracy(maxPolylineAccuracy, accuracy, 0))
                                            : ((Geom.ITrimmedCurve)fin.Edge).GetPolyline(new Geom.PolylineAccuracy(maxPolylineAccuracy, accuracy, 0)).Reverse();

                                        return
                                            OblaLio.Modeler.FitCurveHelper.FitPolyline(polyline,
                                                                                          tolerance,
                                                                                          method.ToInternal(),
                                                                                          null);                
                                    })
                                    .Select(TrimmedCurve.Wrap)
                                    .ToList();                                    
                            });
        }
    }
}
