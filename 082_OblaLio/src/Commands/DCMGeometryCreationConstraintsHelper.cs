/*
 * Adds DCM sketch constraints to curves that were just created: fixed axis, parallel,
 * perpendicular and coincident constraints for a four-line rectangle, a circular pattern for a
 * regular polygon, and coincident ends for a set of curves. Each helper first checks the curves
 * and finds the owning DCM sketch and its datum, which every SketchSelection is built against.
 * Constraints are then created one at a time through CreateDCMConstraintsCommand. A constraint is
 * skipped where DCMConstraintHelper reports that it already exists. The rectangle path stops at
 * the first failed command and returns false, without undoing the constraints it has already
 * created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using IDatum = OblaLio.IDatum;
using IDatumLine = OblaLio.IDatumLine;
using ILine = OblaLio.Geometry.ILine;
using IRootContext = OblaLio.UserInterface.IRootContext;

namespace OblaLio.Commands
{
    public class DCMGeometryCreationConstraintsHelper
    {
        /// <summary>
        /// The curves are expected in loop order, so 0 and 2 are opposite sides, 1 and 3 are
        /// opposite sides, and the end of each side meets the start of the next. Returns false
        /// unless there are exactly four line curves in a DCubed sketch.
        /// </summary>
        public static bool CreateRectangleGeometryConstraints(IList<ISketchCurve> sketchCurves, IRootContext rootContext, IInteractionContext currentContext)
        {
            if (sketchCurves.Count != 4) return false;
            if (!sketchCurves.First().Parent.IsDCubedSketch) return false;
            var sketch = sketchCurves.First().Parent as IDCMSketchCurveContainer;
            if (sketch == null) return false;
            var xCurves = new List<ISketchCurve>();
            var yCurves = new List<ISketchCurve>();
            foreach (var sketchCurve in sketchCurves)
            {
                var line = sketchCurve.TrimmedCurve.Geometry as ILine;
                if (line == null) return false;

                // Directions are compared in the DCM plane, so the check against PlaneXY axes
                // works for any sketch orientation. A line may land in neither list when it is
                // tilted.
                var lineDirection = sketch.TransformToDCMPlane * line.Direction;
                if (lineDirection.IsParallelTo(Geometry.Plane.PlaneXY.DirX))
                {
                    xCurves.Add(sketchCurve);
                }
                if (lineDirection.IsParallelTo(Geometry.Plane.PlaneXY.DirY))
                {
                    yCurves.Add(sketchCurve);
                }
            }

            // The relational fallback runs only when neither list has two members. For example, a
            // rectangle rotated by 30 degrees gives both lists zero members, so sides 0 and 2 are
            // made parallel, sides 1 and 3 are made parallel, and sides 0 and 1 are made
            // perpendicular.
            if (xCurves.Count != 2 && yCurves.Count != 2)
            {
                var s = DCMSketchCurveProxyHelper.CreateSketchSelections((IDatum)sketch.Parent, sketchCurves[0], null, sketchCurves[2], null);
                if (!CreateDCMConstraintsCommand.Execute(rootContext, currentContext, DCMConstraintCreationData.CreateConstraintCreationData(s[0], new List<SketchSelection> { s[1] },
                    ConstraintType.Parallel))) return false;
                s = DCMSketchCurveProxyHelper.CreateSketchSelections((IDatum)sketch.Parent, sketchCurves[1], null, sketchCurves[3], null);
                if (!CreateDCMConstraintsCommand.Execute(rootContext, currentContext, DCMConstraintCreationData.CreateConstraintCreationData(s[0], new List<SketchSelection> { s[1] },
                    ConstraintType.Parallel))) return false;
                s = DCMSketchCurveProxyHelper.CreateSketchSelections((IDatum)sketch.Parent, sketchCurves[0], null, sketchCurves[1], null);
                if (!CreateDCMConstraintsCommand.Execute(rootContext, currentContext, DCMConstraintCreationData.CreateConstraintCreationData(s[0], new List<SketchSelection> { s[1] },
                    ConstraintType.Perpendicular))) return false;
            }
            // First() throws if the sketch has no datum line with AxisType SketchX. The axis
            // selection is used only to check whether a constraint already exists, not to create
            // one.
            var sketchXAxis = new SketchSelection((IDatum)sketch.Parent, sketch.GetChildren<IDatumLine>().First(p => p.Master().Definition.AxisType == AxisType.SketchX));
            foreach (var curve in xCurves)
            {
                var temp = new SketchSelection((IDatum)sketch.Parent, curve);
                if (Sketch.DCMConstraintHelper.DoesConstraintExist(new List<SketchSelection> { temp, sketchXAxis }, ConstraintType.PerpendicularToSketchX)) continue;

                var additionalData = DCMConstraintCreationData.CreateSingleSinglectionConstraintData(temp, ConstraintType.PerpendicularToSketchX, null, true, false);
                if (!CreateDCMConstraintsCommand.Execute(rootContext, currentContext, additionalData)) return false;
            }
            var sketchYAxis = new SketchSelection((IDatum)sketch.Parent, sketch.GetChildren<IDatumLine>().First(p => p.Master().Definition.AxisType == AxisType.SketchY));
            foreach (var curve in yCurves)
            {
                var temp = new SketchSelection((IDatum)sketch.Parent, curve);
                if (Sketch.DCMConstraintHelper.DoesConstraintExist(new List<SketchSelection> { temp, sketchYAxis }, ConstraintType.PerpendicularToSketchY)) continue;

                var additionalData = DCMConstraintCreationData.CreateSingleSinglectionConstraintData(new SketchSelection((IDatum)sketch.Parent, curve), ConstraintType.PerpendicularToSketchY, null, true, false);
                if (!CreateDCMConstraintsCommand.Execute(rootContext, currentContext, additionalData)) return false;
            }

            // Closes the loop by joining the start of curve 0 to the end of curve 3. Here a
            // missing point just skips the step, while a missing point in the chain below returns
            // false.
            var firstPoint = sketchCurves[0].GetCurvePoint(sketchCurves[0].StartPoint);
            var lastPoint = sketchCurves[3].GetCurvePoint(sketchCurves[3].EndPoint);
            if (firstPoint != null && lastPoint != null)
            {
                var s = DCMSketchCurveProxyHelper.CreateSketchSelections((IDatum)sketch.Parent, sketchCurves[0], firstPoint, sketchCurves[3], lastPoint);
                if (!Sketch.DCMConstraintHelper.DoesConstraintExist(s, ConstraintType.Coincident))
                {
                    if (!CreateDCMConstraintsCommand.Execute(rootContext, currentContext, DCMConstraintCreationData.CreateConstraintCreationData(s[0], new List<SketchSelection> { s[1] }, ConstraintType.Coincident,
                        null, true, false))) return false;
                }
            }

            // Three iterations join end(0) to start(1), end(1) to start(2), and end(2) to
            // start(3). Together with the closing step above, this gives four corner coincidences.
            for (var i = 0; i < 3; i++)
            {
                var endPoint = sketchCurves[i].GetCurvePoint(sketchCurves[i].EndPoint);
                var startPoint = sketchCurves[i + 1].GetCurvePoint(sketchCurves[i + 1].StartPoint);
                if (endPoint == null || startPoint == null) return false;

                var s = DCMSketchCurveProxyHelper.CreateSketchSelections((IDatum)sketch.Parent, sketchCurves[i], endPoint, sketchCurves[i + 1], startPoint);
                if (!Sketch.DCMConstraintHelper.DoesConstraintExist(s, ConstraintType.Coincident))
                {
                    if (!CreateDCMConstraintsCommand.Execute(rootContext, currentContext, DCMConstraintCreationData.CreateConstraintCreationData(s[0], new List<SketchSelection> { s[1] }, ConstraintType.Coincident,
                    null, true, false))) return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Both handlers receive the same rootContext. The constraint data is computed from the
        /// curves for the given datum, and DefineConstraints then applies all of it in one call
        /// after every item has been added. Returns false for an empty collection, for any curve
        /// that is not DCubed, or when no coincident data is found.
        /// </summary>
        public static bool ConstrainCoincidentEnds(IRootContext rootContext, IDatum datum, ICollection<ISketchCurve> sketchCurves)
        {
            if (sketchCurves.IsEmpty() || !sketchCurves.All(x => x.IsDCubed())) return false;

            var handler = new ConstraintIdentificationHandler(rootContext, sketchCurves);
            var constrData = handler.GetCoincidentConstraintCreationData(datum);
            if (constrData.IsEmpty())
                return false;

            var provider = new ConstraintPropagationHandler(rootContext, datum);
            foreach (var creationData in constrData)
                provider.AddConstraintCreationData(creationData);

            provider.DefineConstraints();
            return true;
        }

        /// <summary>
        /// The pattern angle is a full turn divided by the edge count. For a hexagon this is 2π/6,
        /// about 1.047 rad, with a count of 6. A null DCM provider for the created pattern counts
        /// as failure. The result of the end-coincidence step does not affect the return value.
        /// </summary>
        public static bool DefinePolygonConstraints(IRootContext rootContext, IInteractionContext currentContext, IList<ISketchCurve> edgesOfPolygon, IEvaluation polygonCenter, bool endCoincidence = true, bool fromFeatureTrack = false)
        {
            var polygonSize = edgesOfPolygon.Count;
            if (polygonSize < 3)
                return false;

            // The sketch is taken from the first edge only, so all edges are assumed to share that
            // parent.
            var sketch = edgesOfPolygon.GetFirstMember().GetParent<IDCMSketchCurveContainer>();
            if (sketch == null)
                return false;

            var datum = (IDatum)sketch.Parent;
            var sketchSelections =
                edgesOfPolygon.Select(polygonCurve => SketchSelection.Create(datum, polygonCurve)).ToList();

            // The pattern is anchored by the moniker of the center's master. The paste variant
            // below receives the moniker directly.
            var owner = polygonCenter.Master();
            var pattern = CircularPatternConstraintProxy.Create(sketchSelections, owner.Moniker, Math.PI * 2 / polygonSize , polygonSize);
            if (DCMSketchCurveProxyHelper.GetDCMProvider(pattern) == null)
                return false;

            if (endCoincidence)
            {
                ConstrainCoincidentPolygonEnd(rootContext, currentContext, edgesOfPolygon);
            }
            return true;
        }

        /// <summary>
        /// Does the same as DefinePolygonConstraints but returns the created pattern instead of a
        /// flag, and null on any failure. It never adds end coincidence.
        /// </summary>
        public static ICircularPatternConstraintProxy DefinePolygonConstraintsOnPaste(IRootContext rootContext, IInteractionContext currentContext, IList<ISketchCurve> edgesOfPolygon, IMoniker<IEvaluation> polygonCenter)
        {
            var polygonSize = edgesOfPolygon.Count;
            if (polygonSize < 3)
                return null;

            var sketch = edgesOfPolygon.GetFirstMember().GetParent<IDCMSketchCurveContainer>();
            if (sketch == null)
                return null;

            var datum = (IDatum)sketch.Parent;
            var sketchSelections =
                edgesOfPolygon.Select(polygonCurve => SketchSelection.Create(datum, polygonCurve)).ToList();

            var pattern = CircularPatternConstraintProxy.Create(sketchSelections, polygonCenter, Math.PI * 2 / polygonSize, polygonSize);
            if (DCMSketchCurveProxyHelper.GetDCMProvider(pattern) == null)
                return null;
            return pattern;
        }

        /// <summary>
        /// The first curve is the origin, and its StartPoint is used as the location to query on
        /// every other curve. At most one coincident constraint is created: the loop breaks after
        /// the first data that is not null is executed, whatever Execute returns. Returns true
        /// whenever the sketch datum is found, even if nothing was created.
        /// </summary>
        private static bool ConstrainCoincidentPolygonEnd(IRootContext rootContext, IInteractionContext currentContext, ICollection<ISketchCurve> sketchCurves)
        {
            if (sketchCurves.IsEmpty()) return false;

            var origin = sketchCurves.GetFirstMember();
            var sketch = origin?.GetParent<IDatum>();
            if (sketch == null)
                return false;

            var originPoint = origin.StartPoint;
            foreach (var curve in sketchCurves)
            {
                // Deleted curves and the origin itself are skipped, so an edge is never made
                // coincident with itself.
                if (curve.IsDeleted || curve.Equals(origin))
                    continue;
                var endPoint = curve.GetCurvePoint(originPoint);
                if (endPoint == null)
                    continue;

                var s1 = SketchSelection.Create(sketch, endPoint);
                if (s1 == null)
                    continue;

                // Asked inside the loop, so the origin's own point is looked up again for each
                // candidate curve.
                var startPoint = origin.GetCurvePoint(originPoint);
                if (startPoint == null)
                    continue;

                var s2 = SketchSelection.Create(sketch, startPoint);
                if (s2 == null)
                    continue;

                // An existing coincidence moves on to the next curve instead of ending the loop.
                if (Sketch.DCMConstraintHelper.DoesConstraintExist(new List<SketchSelection> { s2, s1 }, ConstraintType.Coincident)) continue;
                var data = DCMConstraintCreationData.CreateConstraintCreationData(s2, new List<SketchSelection> { s1 }, ConstraintType.Coincident, null, true, false);
                if (data != null)
                {
                    CreateDCMConstraintsCommand.Execute(rootContext, currentContext, data);
                    break;
                }
            }

            return true;
        }
    }
}
