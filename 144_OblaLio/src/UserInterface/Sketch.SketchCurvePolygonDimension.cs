/*
 * On-screen dimensions for editing an existing sketch polygon: one instance edits its size and a
 * second edits its side count. Setup adds both and focuses the size box. When the view changes,
 * the label is moved to the polygon point that GetLeaderPoint picks near the view centre. An
 * edited value rescales the polygon together with any selected curves and pattern copies, runs the
 * D-Cubed constraint step when it applies, and then executes a sides or a scale command. The
 * polygon geometry is read again after each edit, so the side count shown stays current.
 */
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Sketch;
using System;
using System.Collections.Generic;
using System.Linq;
using Vector = OblaLio.Geometry.Vector;

namespace OblaLio.UserInterface
{
    partial class SketchCurvePolygonDimension : SketchModificationDimension
    {
        public static void SetupPolygonDimension(IInteractionWindow window, ISketchCurve curve, SketchDragContext dragContext)
        {
            // Radius dimension
            UIDimension rDim = new SketchCurvePolygonDimension(window.RootUIObject, curve, false, dragContext);
            // Sides dimension
            UIDimension sDim = new SketchCurvePolygonDimension(window.RootUIObject, curve, true, dragContext);
            window.RootUIObject.Add(rDim);
            window.RootUIObject.Add(sDim);
            // Focus goes to the size dimension's text, so typing edits the size first.
            window.RootUIObject.SetFocus(rDim.DimensionText);
        }

        public override double PixelLineOffset
        {
            // The side-count instance is offset three times further so the two labels, which share
            // the same origin, do not overlap.
            get { return isSides ? (3 * base.PixelLineOffset) : base.PixelLineOffset; }
        }

        public override double Value
        {
            // The side-count instance reports the polygon's NumSides; without polygon geometry it
            // falls back to the base value.
            get { return isSides && polygon != null ? polygon.NumSides : base.Value; }
        }

        public override bool AllowReanchoring { get { return false; } }

        public override ISketchCurve Curve { get { return curve; } }
        protected override bool IsEnabledUIDimension
        {
            // Editing is possible only while the curve still exists and has planar geometry.
            get { return !curve.IsDeleted && curve.TrimmedCurve.IsGeometry<IHasPlaneGeometry>(); }
        }

        private readonly ISketchCurve curve;
        private readonly SketchDragContext dragContext;
        private bool inFirstDrag;
        private bool isSides;
        private IPolygon polygon;
        /// <summary>
        /// Multiplier applied to the entered value before rescaling: 1, or cos(π/n) when the
        /// external radius is in use.
        /// </summary>
        private double radiusFactor;

        /// <summary>
        /// The radius dimension, or with isSides the side count (a count value).
        /// </summary>
        public SketchCurvePolygonDimension(UIObject parent, ISketchCurve curve, bool isSides, SketchDragContext dragContext)
            : base(parent, curve, null, isSides ? CountValueInfo.Instance : null, false)
        {
            this.curve = curve;
            this.isSides = isSides;
            this.dragContext = dragContext;
            inFirstDrag = true;
            // May be null when the curve has no polygon geometry; Value, leader placement and the
            // sides command all check for that.
            polygon = curve.TrimmedCurve.GetGeometry<IPolygon>();
            UpdateDimensionFromEval();
        }

        protected override void UpdateDimensionFromEval()
        {
            GraphicsScene scene = Window.ActiveView;
            // A ray through the centre of the active view, moved into the current context, gives a
            // reference point on the polygon's plane for placing the leader.
            ILine ray = new CursorRay(scene, scene.Width / 2, scene.Height / 2, true).Ray.CreateTransformedCopy(CurrentContext.TransformToContext);
            ITrimmedCurve polyline = curve.TrimmedCurve;
            IHasPlane hasPlane = polyline.GetGeometry<IHasPlaneGeometry>();
            if (hasPlane == null) return;
            Point3D refPoint;
            // The success flag is not checked, so refPoint is used as the call leaves it.
            hasPlane.Plane.TryGetPointInPlane(ray, out refPoint);

            radiusFactor = 1;
            if (polygon != null)
            {
                bool useInternalRadius = false;
                PolygonHandler h = Window.InteractionHandler as PolygonHandler;
                if (h != null)
                    useInternalRadius = h.UseInternalRadius;

                if (!useInternalRadius)
                    radiusFactor = Math.Cos(Math.PI / polygon.NumSides);

                Point3D newValue = PolygonHandler.GetLeaderPoint(polyline.Interval, refPoint, polygon, useInternalRadius);
                TargetPoint = newValue;
            }

            // The dimension always measures from the plane origin of the curve.
            Geometry = new ShortestDistanceUIDimensionGeometry(hasPlane.Origin);
        }

        protected override ITrimmedCurve GetSnapCurve(Point3D point, SnapInfo info, double desiredValue)
        {
            // Returning null gives the dimension no snap curve.
            return null;
        }

        protected override void MoveCurve(object sender, ValueChangedEventArgs<double> e)
        {
            double radius = e.NewValue;
            CurveDraggingOperationList operationList = new CurveDraggingOperationList();
            // Selected sketch curves move along with the dimensioned curve; a set keeps the curve
            // from being added twice if it is also selected.
            Collections.Set<ISketchCurve> curves = new Collections.Set<ISketchCurve>(CurrentContext.Selection.Filter<ISketchCurve>());
            curves.Add(curve);
            IPatternBase pattern = PatternCommandHelper.GetPattern(new List<IEvaluation>() { curve });
            // When the curve belongs to an evaluation pattern, the curves at the same position in
            // the other pattern members are rescaled too.
            if (pattern != null && pattern is IEvaluationPattern)
            {
                ICollection<ISketchCurve> patternCurves = GetPatternCurves(pattern as IEvaluationPattern, curve);
                curves.AddRange(patternCurves);
            }
            operationList.BuildOperations(() =>
            {
                // The first factor is the entered value scaled by radiusFactor; the same rescale
                // runs for both instances.
                double[] factors = { radiusFactor * radius, 0.123 };
                return SketchDragHelper.RescaleCurve(curves, factors, CurrentContext.ModificationOptions.MaintainConnectivity, dragContext);
            }, dragContext, CurrentContext.BucketSelections[SelectionBucket.SketchMirror], curve.Over());
            IList<IEvaluation> preliersToUpdate = new List<IEvaluation>();
            if (!operationList.IsEmpty)
            {
                var modifiedCurveTable = operationList.ApplyCurrentOperations(curve, CurrentContext.BucketSelections[SelectionBucket.SketchMirror], Matrix.Identity, false, CurrentContext.ModificationOptions.MaintainConnectivity, CurrentContext.ModificationOptions.SplineProfileOptions, dragContext);
                // Attempt to modify DCM constraints
                if (DCMSketchCurveProxyHelper.IsDCubedEntity(curve))
                {
                    IEvaluation container = DCMDragHelper.GetDCMContainerFromSelection(curve);
                    if (container != null && container.Parent != null)
                    {
                        DCMDragHelper.DynamicEvaluate(ref modifiedCurveTable, Matrix.Identity, inFirstDrag, new List<IEvaluation>() { curve }, out preliersToUpdate, false);
                        inFirstDrag = false;
                    }
                }

                bool wasSectionMode = Window.SectionMode == SectionMode.Move && curve is ISectionCurve;
                // For a section curve in Move mode, section mode is switched to Modify while the
                // command runs and restored afterwards.
                if (wasSectionMode) Window.SectionMode = SectionMode.Modify;
                // The side-count instance runs a sides command using the entered value cast to
                // int; the size instance runs a scale modification command.
                if (isSides && polygon != null)
                {
                    ICommand cmd = new SetPolygonSidesCommand(Window.RootContext, (int)e.NewValue, modifiedCurveTable);
                    Session.Current.ExecuteCommand(cmd);
                }
                else
                {
                    ICommand cmd = new SketchCurveModificationCommand(Window.RootContext, Properties.Resources.CurveOffsetCommandName, SketchCommandType.Scale, false, modifiedCurveTable);
                    Session.Current.ExecuteCommand(cmd);
                }
                if (wasSectionMode) Window.SectionMode = SectionMode.Move;
            }
            // The geometry is read again because the command may have replaced it, such as after a
            // side-count change.
            polygon = curve.TrimmedCurve.GetGeometry<IPolygon>();

            // Drag caches and temporary data are cleared after every edit, even when no operation
            // was built.
            dragContext.ClearCache();
            dragContext.ClearAllTemporaryInformation();
            DCMDragHelper.CleanUpAfterDrag(preliersToUpdate);
        }

        static ICollection<ISketchCurve> GetPatternCurves(IEvaluationPattern evaluationPattern, ISketchCurve sketchCurve)
        {
            if (evaluationPattern == null)
                return Collections.EmptyCollection<ISketchCurve>.Default;

            //Find which pattern member the curve we want to move belongs to, store the index
            int evalIndex = -1;
            IEvaluationPatternMember evalMember = null;
            for (int i = 0; i < evaluationPattern.Members.Count; i++)
            {
                IEvaluationPatternMember member = evaluationPattern.Members[i];
                // Only the first member containing the curve is used, and the curve's position
                // within that member is recorded.
                if (member.Evaluations.Contains(sketchCurve))
                {
                    evalIndex = member.Evaluations.IndexOf(sketchCurve);
                    evalMember = member;
                    break;
                }
            }

            //If curve is not in any pattern member, return empty
            if (evalMember == null)
                return Collections.EmptyCollection<ISketchCurve>.Default;

            //Get the same curve index in all the other pattern members
            Collections.Set<ISketchCurve> result = new Collections.Set<ISketchCurve>();
            for (int i = 0; i < evaluationPattern.Members.Count; i++)
            {
                IEvaluationPatternMember member = evaluationPattern.Members[i];
                if (evalMember != member)
                {
                    // Reading evalIndex in the other members relies on each one having an
                    // evaluation at that position; entries that are not sketch curves are skipped.
                    ISketchCurve pc = member.Evaluations[evalIndex] as ISketchCurve;
                    if (pc != null)
                    {
                        result.Add(pc);
                    }
                }
            }
            return result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Window.ActiveViewProjectionChanged -= OnSessionUpdated;
            base.Dispose(disposing);
        }
    }
}
