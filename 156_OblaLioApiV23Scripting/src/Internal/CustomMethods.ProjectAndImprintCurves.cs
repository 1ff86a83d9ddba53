/*
 * Projects a planar set of sketch curves onto a body, against their plane's normal, and reports
 * how long the projection took. On the main thread, it takes the trimmed form of each curve and
 * tests those curves for a common plane. It then passes them to the default modeler together with
 * a fixed distance and a tracker on the body.
 */
namespace OblaLio.Api.V23.Scripting.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using OblaLio.Sketch;
    using OblaLio.UserInterface;
    using SM = OblaLio.Modeler;
    using SG = OblaLio.Geometry;

    using OblaLio.Api.V23;
    using OblaLio.Api.V23.Scripting;

    public static partial class CustomMethods
    {
        // Project and imprint curves (using staggered normal) onto a body.
        public static void ProjectAndImprintCurves(IDesignBody body, ICollection<IDesignCurve> designCurves)
        {
            ScriptHelper.ExecuteAllOnMainThread(delegate
                    {
                        IList<ITrimmedCurve> trimCurves = new List<ITrimmedCurve>();

                        // first, get all trimmed curves on the wire edge and check if they are planar.
                        foreach (OblaLio.Api.V23.IDesignCurve curve in designCurves)
                        {
                            OblaLio.Sketch.ISketchCurve sketchCurve = DesignCurve.Unwrap("designCurve", curve as OblaLio.Api.V23.DesignCurve);
                            ITrimmedCurve trimmedCurve = null;
                            // A curve with no trimmed form is dropped without error.
                            if (sketchCurve.TryGetTrimmedCurve(out trimmedCurve))
                            {
                                trimCurves.Add(trimmedCurve);
                            }
                        }

                        OblaLio.Geometry.IPlane plane;
                        // Dropped curves take no part in the plane test; if the remaining curves
                        // do not share one plane, the whole call throws.
                        if (false == (OblaLio.Geometry.TrimmedCurve.IsPlanarSet(trimCurves, out plane)))
                        {
                            throw new ArgumentException("Unable to get plane from curves");
                        }

                        OblaLio.Api.V23.Geometry.Plane wplane = OblaLio.Api.V23.Geometry.Plane.Wrap(plane);

                        OblaLio.INominalBody origBody = DesignBodyGeneral.Unwrap("nomBody", body);
                        {
                            OblaLio.Modeler.ISolidBody nominalBody = origBody.Form.Body;
                            {
                                OblaLio.Modeler.ITracker tracker = new OblaLio.BodyTracker(origBody);

                                // The direction is the negated Z axis of the plane's frame, so the
                                // curves are projected opposite to that normal.
                                Direction dir = -(OblaLio.Api.V23.Geometry.Direction.Unwrap("dir", wplane.Frame.DirZ));
                                double distance = 3.0;

                                // TickCount counts milliseconds, so the reported figure is the
                                // projection's elapsed time in milliseconds.
                                int beginTime2 = System.Environment.TickCount;
                                OblaLio.Modeler.DefaultModeler.Modeler.ProjectPlanarCurvesOnBody(trimCurves, dir, distance, nominalBody, tracker);

                                int curTime2 = System.Environment.TickCount;
                                ValdanoDebug.ReportTime(string.Format("Projection time ({0} curves)", trimCurves.Count), curTime2 - beginTime2);
                            }
                        }
                    }
                );
        }
    }
}
