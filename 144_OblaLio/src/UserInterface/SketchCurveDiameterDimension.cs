/*
 * Provides a callout dimension for the diameter of a planar sketch curve during a drag, with
 * polygons handled through their radius. SetupDiameterDimension creates it, adds it to the
 * window's root UI object and focuses its text. UpdateDimensionFromEval positions it using the
 * curve's plane, a ray through the view centre and the plane's origin, and sets radiusFactor.
 * MoveCurve rescales the curve, the selected sketch curves and matching pattern members to the
 * entered value times radiusFactor. It then applies the drag operations, runs constraint
 * evaluation for constraint-managed curves, executes a modification command and clears the drag
 * context.
 */
#region Using directives

using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface.Snap;

#endregion

namespace OblaLio.UserInterface
{
    internal class SketchCurveDiameterDimension : SketchModificationDimension
    {
        /// <summary>
        /// Starts true and is passed to DCMDragHelper.DynamicEvaluate, then cleared after the first
        /// such evaluation, so only the first value change counts as the first drag.
        /// </summary>
        private bool inFirstDrag;

        public static void SetupDiameterDimension(IInteractionWindow window, ISketchCurve curve, SketchDragContext dragContext)
        {
            UIDimension diameter = new SketchCurveDiameterDimension(window.RootUIObject, curve, true, dragContext);
            window.RootUIObject.Add(diameter);
            window.RootUIObject.SetFocus(diameter.DimensionText);
        }

        private readonly ISketchCurve curve;
        private readonly SketchDragContext dragContext;
        /// <summary>
        /// Converts the entered value before rescaling: 1 for non-polygons or when the polygon
        /// handler uses the internal radius, otherwise cos(π/n). For a hexagon, cos(π/6) ≈ 0.866,
        /// so an entry of 10 becomes about 8.66.
        /// </summary>
        private double radiusFactor;

        /// <summary>
        /// The flag is handed to the base as its callout flag (the only flag the base takes).
        /// </summary>
        public SketchCurveDiameterDimension(UIObject parent, ISketchCurve curve, bool isCallout, SketchDragContext dragContext)
            : base(parent, curve, null, null, isCallout)
        {
            this.curve = curve;
            this.dragContext = dragContext;
            this.inFirstDrag = true;
            // Called only after curve and dragContext are stored, because UpdateDimensionFromEval
            // reads this.curve.
            UpdateDimensionFromEval();
        }

        public override bool AllowReanchoring
        {
            get { return false; }
        }

        public override ISketchCurve Curve
        {
            get { return this.curve; }
        }

        protected override bool IsEnabledUIDimension
        {
            // Enabled only while the curve exists and its trimmed geometry has a plane.
            get { return !this.curve.IsDeleted && this.curve.TrimmedCurve.IsGeometry<IHasPlaneGeometry>(); }
        }

        protected override void UpdateDimensionFromEval()
        {
            GraphicsScene scene = Window.ActiveView;
            // A ray through the centre of the active view, moved into the context's coordinates,
            // is what gets intersected with the curve's plane below.
            var ray = new CursorRay(scene, scene.Width / 2, scene.Height / 2, true).Ray.CreateTransformedCopy(CurrentContext.TransformToContext);
            var curveTrimmed = this.curve.TrimmedCurve;
            var hasPlane = curveTrimmed.GetGeometry<IHasPlaneGeometry>();
            if (hasPlane == null)
            {
                return;
            }
            Point3D point;
            hasPlane.Plane.TryGetPointInPlane(ray, out point);
            var polygon = curveTrimmed.GetGeometry<IPolygon>();
            radiusFactor = 1;
            Point3D point3d;
            if (polygon != null)
            {
                bool useInternalRadius = false;
                var handler = Window.InteractionHandler as PolygonHandler;
                if(handler != null)
                {
                    useInternalRadius = handler.UseInternalRadius;
                }
                if (!useInternalRadius)
                {
                    // The factor is reset to 1 above on every update, so it is recomputed each
                    // time rather than carried over.
                    radiusFactor = Math.Cos(Math.PI / polygon.NumSides);
                }
                // For polygons, PolygonHandler chooses the leader point from the plane point and
                // the internal-radius mode.
                point3d = PolygonHandler.GetLeaderPoint(curveTrimmed.Interval, point, polygon, useInternalRadius);
            }
            else
            {
                // For other curves, the plane point is projected onto the trimmed curve and
                // clamped below if the projection lands outside the trim.
                point3d = curveTrimmed.ProjectPoint(point).Point;
                if (!curveTrimmed.ContainsPoint(point3d))
                {
                    var projectedParameter = curveTrimmed.ProjectPoint(point).Param;
                    // Clamps the projected parameter to the interval bounds when the projection
                    // falls off the trimmed curve.
                    if (projectedParameter > curveTrimmed.Interval.End)
                    {
                        // For example, with an interval from 0 to π and a projected parameter of
                        // 4, the point is evaluated at π, the curve's end.
                        projectedParameter = curveTrimmed.Interval.End;
                    }
                    if (projectedParameter < curveTrimmed.Interval.Start)
                    {
                        projectedParameter = curveTrimmed.Interval.Start;
                    }
                    point3d = curveTrimmed.Evaluate(projectedParameter).Point;
                }
            }
            
            // The dimension measures the shortest distance from the plane's origin to the leader
            // point set as TargetPoint.
            Geometry = new ShortestDistanceUIDimensionGeometry(hasPlane.Origin);
            TargetPoint = point3d;
        }

        protected override ITrimmedCurve GetSnapCurve(Point3D point, SnapInfo info, double desiredValue)
        {
            // No snap curve is offered for this dimension.
            return null;
        }

        protected override void MoveCurve(object sender, ValueChangedEventArgs<double> e)
        {
            double radius = e.NewValue;
            CurveDraggingOperationList operationList = new CurveDraggingOperationList();

            // A Set is used so the dragged curve is not added twice when it is also selected.
            Set<ISketchCurve> curves = new Set<ISketchCurve>(Walk.Filter<ISketchCurve>(CurrentContext.Selection));
            curves.Add(curve);

            IPatternBase pattern = PatternCommandHelper.GetPattern(new List<IEvaluation>() { curve});

            // Counterpart curves are added only for evaluation patterns; any other pattern kind
            // rescales just the selection and the curve.
            if(pattern != null && pattern is IEvaluationPattern)
            {
                ICollection<ISketchCurve> patternCurves = GetPatternCurves(pattern as IEvaluationPattern, curve);
                curves.AddRange(patternCurves);
            }

            operationList.BuildOperations(() =>
            {
                double[] curveValues = new double[]
                {
                    radiusFactor * radius,
                    0.123
                };
                return SketchDragHelper.RescaleCurve(curves, curveValues, this.CurrentContext.ModificationOptions.MaintainConnectivity, dragContext);

            }, dragContext, CurrentContext.BucketSelections[SelectionBucket.SketchMirror],
              Walk.Over<IEvaluation>(this.curve));
            
            IList<IEvaluation> dragConstrainable = new List<IEvaluation>();
            // The operations are applied, evaluated and committed only when BuildOperations
            // produced any.
            if (!operationList.IsEmpty)
            {
                var table = operationList.ApplyCurrentOperations(
                    this.curve,
                    CurrentContext.BucketSelections[SelectionBucket.SketchMirror],
                    Matrix.Identity, false, 
                    this.CurrentContext.ModificationOptions.MaintainConnectivity,
                    this.CurrentContext.ModificationOptions.SplineProfileOptions,
                    this.dragContext);
                // The extra dynamic evaluation runs only for constraint-managed curves that have a
                // container with a parent, and only that path fills dragConstrainable.
                if (DCMSketchCurveProxyHelper.IsDCubedEntity(curve))
                {
                    IDCMSketchCurveContainer container = DCMDragHelper.GetDCMContainerFromSelection(curve);
                    if (container != null && container.Parent != null)
                    {
                        DCMDragHelper.DynamicEvaluate(
                            ref table, 
                            Matrix.Identity, this.inFirstDrag, 
                            new List<IEvaluation>(1) { curve }, 
                            out dragConstrainable, 
                            false);
                        this.inFirstDrag = false;
                    }
                }

                // A section curve in Section mode is edited in EditSection mode, and the window is
                // set back to Section after the command runs.
                bool temporaryChangeSectionMode = this.Window.SectionMode == SectionMode.Section && curve is ISectionCurve;
                if (temporaryChangeSectionMode)
                {
                    Window.SectionMode = SectionMode.EditSection;
                }
                ICommand command = new SketchCurveModificationCommand(
                    ((IHasRootContext)Window).RootContext,
                    OblaLio.Properties.Resources.CurveOffsetCommandName,
                    SketchCommandType.Style, false,
                    table, 
                    null);
                Session.Current.ExecuteCommand(command);
                if(temporaryChangeSectionMode)
                {
                    Window.SectionMode = SectionMode.Section;
                }
            }
            // The cleanup runs whether or not any operations were built, with dragConstrainable
            // left as an empty list unless DCM evaluation filled it.
            dragContext.ClearCache();
            dragContext.ClearAllTemporaryInformation();
            DCMDragHelper.CleanUpAfterDrag(dragConstrainable);
        }

        /// <summary>
        /// Finds the pattern member that contains the curve and the curve's index within it. It
        /// then collects the sketch curve at that same index in every other member. For example,
        /// with three members [a,b] where the curve is b of member 1, the result is the b of
        /// members 0 and 2. A null pattern or a curve found in no member gives an empty collection.
        /// </summary>
        private static ICollection<ISketchCurve> GetPatternCurves(IEvaluationPattern evaluationPattern, ISketchCurve sketchCurve)
        {
            while(true)
            {
                if(evaluationPattern == null )
                {
                    return EmptyCollection<ISketchCurve>.Default;
                }
                int memberIndex = -1;
                IEvaluationPatternMember member = null;
                for(int i=0; i < evaluationPattern.Members.Count; i++)
                {
                    IEvaluationPatternMember thisMember = evaluationPattern.Members[i];

                    if(thisMember.Evaluations.Contains( sketchCurve) )
                    {
                        memberIndex = thisMember.Evaluations.IndexOf(sketchCurve);
                        member = thisMember;
                        break;
                    }
                }

                if( member == null)
                {
                    return EmptyCollection<ISketchCurve>.Default;
                }

                Set<ISketchCurve> sketchCurves = new Set<ISketchCurve>();
                for(int i = 0; i < evaluationPattern.Members.Count; i++)
                {
                    IEvaluationPatternMember eqMember = evaluationPattern.Members[i];
                    if( member != eqMember)
                    {
                        // This assumes every other member has at least memberIndex + 1
                        // evaluations.
                        ISketchCurve curve = eqMember.Evaluations[memberIndex] as ISketchCurve;
                        if(curve != null)
                        {
                            sketchCurves.Add(curve);
                        }
                    }
                }
                return sketchCurves;
            }
        }

        #region Overrides of UIDimension

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                // Detaches OnSessionUpdated from the window's projection-change event before the
                // base disposes.
                this.Window.ActiveViewProjectionChanged -= new EventHandler(this.OnSessionUpdated);
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
