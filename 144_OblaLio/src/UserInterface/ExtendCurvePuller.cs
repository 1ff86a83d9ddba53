/*
 * Lets the user pull a curve end point to lengthen the curve. SetupHandles builds one handle from
 * the first selected end point, pairing an extension of the underlying curve with a linear
 * extension off that end. Drag, full pull and pull-up-to all work from initialPullingPoints, a
 * table of selected end points rebuilt from the selection by StartPull, TryFullPull and
 * TryPullUpTo, and hand it to ExtendCurvePullerHelper or SketchCurveModificationCommand to build
 * the sketch update. Pull therefore relies on StartPull having filled the table at the start of
 * the drag.
 */
using System;
using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    internal class ExtendCurvePuller : BasePuller
    {
        /// <summary>
        /// Maps each selected curve end point to its owning trimmed curve and the parameter of that
        /// end, as captured before pulling.
        /// </summary>
        private readonly Dictionary<ICurvePoint, Pair<ITrimmedCurve, double>> initialPullingPoints = new Dictionary<ICurvePoint, Pair<ITrimmedCurve, double>>();

        public ExtendCurvePuller(PullTool tool) : base(tool)
        {
        }

        public override void SetupHandles()
        {
            base.SetupHandles();
            IEvaluation evaluation;
            // Only the first selected member gets a handle; anything that is not a curve end point
            // leaves Handles empty.
            if (CollectionHelper.TryGetFirstMember(SelectionCache.SelectionOrPreselection, out evaluation))
            {
                var curvePoint = evaluation as ICurvePoint;
                if (curvePoint == null)
                    return;
                var endPoint = curvePoint.Evaluation as EndPoint;
                if (endPoint == null)
                    return;
                var curve = curvePoint.Evaluation.Curve;
                var helix = curve as IHelix;
                // Returning here leaves no handle, so helix ends cannot be pulled under that
                // modeler.
                if (DefaultModeler.IsParasolid && helix != null)
                {
                    // do not extend curves of type helix due to instability of the modeler methods (TD-23035)
                    return;
                }

                var tc = curvePoint.Evaluation.TrimmedCurveOwner;
                ITrimmedCurve extended = null;
                ITrimmedCurve linear = null;
                var spline = curve as ISpline;
                if (spline != null)
                {
                    // The interval passed to Extend depends on which end was picked: a start point
                    // gives (-10, 1), an end point gives (0, 10).
                    var flags = endPoint.IsStart ? new Interval(-10, 1) : new Interval(0, 10);
                    var splineExtended = spline.Extend(flags);
                    if (splineExtended != null)
                        extended = TrimmedCurve.Create(splineExtended);
                    // When the trimmed curve covers only part of the spline, the linear extension
                    // is built from that subset so it continues from the visible end; a null
                    // subset keeps the whole spline.
                    if (spline.GetInterval() != tc.Interval)
                    {
                        var subsetSpline = spline.Subset(tc.Interval);
                        if (subsetSpline != null)
                            spline = subsetSpline;
                    }
                    splineExtended = spline.Extend(flags, true);
                    // The linear extension is kept only if Extend actually changed the interval;
                    // otherwise linear stays null and the handle gets no linear track.
                    if (splineExtended != null && splineExtended.GetInterval() != spline.GetInterval())
                        linear = TrimmedCurve.Create(splineExtended);
                }
                else
                {
                    extended = TrimmedCurve.Create(curve);
                    IHelix helixtensional = null;
                    // A line is its own linear extension, so one curve serves both roles.
                    if (curve is ILine)
                    {
                        linear = extended;
                    }
                    else if (helix != null)
                    {
                        var interval = tc.Interval;
                        // Adds nine spans on each side, e.g. interval [0, 2] with span 2 becomes
                        // [-18, 20].
                        var extInterval = new Interval(interval.Start - 9*interval.Span, interval.End + 9*interval.Span);
                        helixtensional = helix.Extend(extInterval);
                        if (helixtensional != null)
                            extended = new TrimmedCurve(helixtensional, helixtensional.GetInterval());
                    }
                    if (linear == null)
                    {
                        // Fallback linear extension nine times the trimmed length, negated at a
                        // start point: length 3 gives 27, or -27 from the start.
                        double smallLen = tc.Length*9;
                        linear = ExtendCurvePullerHelper.SimpleLinearExtendCurve(tc, endPoint.IsStart, endPoint.IsStart ? -smallLen : smallLen, false);
                    }
                }
                if (extended != null)
                    Handles.Add(new ExtendCurveHandle(Window, extended, linear, curvePoint.Point, endPoint.IsStart));
            }
        }

        public override string Text
        {
            get { return HintResources.PullExtendCurve; }
        }

        public override bool AllowRulerDimensions
        {
            get { return true; }
        }

        private void CollectingPullingPoints()
        {
            // Cleared first so the table holds only the current selection; Add would throw on a
            // key left from an earlier collection.
            this.initialPullingPoints.Clear();
            foreach (IEvaluation evaluation in SelectionCache.SelectionOrPreselection)
            {
                ICurvePoint curvePoint = evaluation as ICurvePoint;
                if (curvePoint != null)
                {
                    EndPoint endPoint = curvePoint.Evaluation as EndPoint;
                    if (endPoint != null)
                    {
                        this.initialPullingPoints.Add(curvePoint, new OblaLio.Collections.Pair<ITrimmedCurve, double>(endPoint.TrimmedCurveOwner, endPoint.Param));
                    }
                }
            }
        }

        public override void StartPull(IInteractionHandler handle)
        {
            base.StartPull(handle);
            this.CollectingPullingPoints();
        }

        public override OblaLio.Commands.ICommand Pull(IInteractionHandler handle, double distance, OblaLio.Commands.PullResults pullResults)
        {
            ExtendCurveHandle handle2 = handle as ExtendCurveHandle;
            // Linear mode needs an ExtendCurveHandle that reports linear extending; any other
            // handle falls back to non-linear extension.
            bool linear = (handle2 != null) && handle2.LinearExtending;
            Point3D? linearExtendedPoint = null;
            if (linear)
            {
                var curve = ((IHasCurve)handle2.Track).Curve;
                var proj = curve.ProjectPoint(handle2.Location);
                // The drag distance is added to the handle location's projected parameter on the
                // track curve, e.g. parameter 4 plus distance 1.5 evaluates at 5.5.
                double param = proj.Param + distance;
                linearExtendedPoint = curve.Evaluate(param).Point;
            }
            // Uses the end points captured by StartPull, not the selection as it stands now.
            return ExtendCurvePullerHelper.BuildExtendCurvePullerCommand(this.initialPullingPoints, distance, linear, (handle2 != null) && handle2.IsReverse, base.Window, this.CurrentContext, Resources.TrimBothCommandName, null, linearExtendedPoint);
        }

        public override bool IsFullPullEnabled
        {
            get { return true; }
        }

        public override bool IsValidPullUpToTarget(IEvaluation target)
        {
            // Any geometric target is accepted for pull-up-to.
            return (target is IGeometric);
        }

        public override bool TryFullPull()
        {
            this.CollectingPullingPoints();
            ModifiedCurveTable modifiedCurvesTable = new ModifiedCurveTable();
            foreach (ICurvePoint point in this.initialPullingPoints.Keys)
            {
                Pair<ITrimmedCurve, double> sketchPoint = this.initialPullingPoints[point];
                var extCurve = sketchPoint.First;
                // Only periodic curves take part: their trim is replaced by the whole curve, and
                // non-periodic curves add nothing.
                if (extCurve.Parameterization.IsPeriodic)
                {
                    var wholeCurve = TrimmedCurve.Create(extCurve.Curve);
                    modifiedCurvesTable.Add(point.GetParent<ISketchCurve>(), wholeCurve);
                }
            }
            // With no periodic curve selected there is nothing to apply, so the full pull is
            // refused.
            if (modifiedCurvesTable.IsEmpty)
                return false;
            SketchCurveModificationCommand.DoModification((Window.RootContext), CurrentContext, Resources.TrimBothCommandName, SketchCommandType.UpdateCurve, modifiedCurvesTable, (ISketchCurveModifiedOptions)null);
            return true;
        }

        public override bool TryPullUpTo(IInteractionHandler handle, IEvaluation target, PullResults pullResults, out ICommand command)
        {
            this.CollectingPullingPoints();
            command = ExtendCurvePullerHelper.BuildPullUpTo(initialPullingPoints, target, Window, CurrentContext, Resources.TrimBothCommandName, SketchCommandType.UpdateCurve);
            // A null command means the helper could not extend the points to the target, so the
            // pull-up-to reports failure.
            if (command == null)
                return false;
            return true;
        }

        public override PullAction Action
        {
            get { return PullAction.ExtendCurve; }
        }
    }
}
