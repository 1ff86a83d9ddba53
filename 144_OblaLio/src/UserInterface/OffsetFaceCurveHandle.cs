/*
 * Builds a drag handle for offsetting sketch curves that lie on faces of model bodies. Create
 * checks the pull tool's selection and looks for a face on a visible, non-subdivision body that
 * holds each selected sketch curve. It returns null if any item fails this check. Otherwise the
 * constructor places the handle on the first curve and sets its track across that curve, within
 * its face. Render draws an arrow along the line that GetLineChain builds around the transformed
 * location.
 */
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    internal partial class OffsetFaceCurveHandle : TrackTransformHandle
    {
        /// <summary>
        /// Maps each selected curve to the face found to contain it; the constructor reads only the
        /// first entry to place and orient the handle.
        /// </summary>
        private IDictionary<ISketchCurve, INominalFace> faceCurvesToOffset;

        public IDictionary<ISketchCurve, INominalFace> FaceCurvesToOffset => faceCurvesToOffset;

        public OffsetFaceCurveHandle(IInteractionWindow window, IDictionary<ISketchCurve, INominalFace> faceCurvesToOffset)
            : base(window, GetHandleLocation(faceCurvesToOffset))
        {
            this.faceCurvesToOffset = faceCurvesToOffset;
            // The handle pulls across the first curve, in its face and perpendicular to the curve.
            KeyValuePair<ISketchCurve, INominalFace> first = System.Linq.Enumerable.First(faceCurvesToOffset);
            Geometry.Direction tangent = first.Key.TrimmedCurve.ProjectPoint(Location).Tangent;
            // The cross product of the face normal and the curve tangent is perpendicular to both.
            // It therefore lies in the face's tangent plane and points across the curve; swapping
            // the operands would reverse the track.
            Geometry.Direction normal = first.Value.ModelerFace.ProjectPoint(Location).Normal;
            SetTrack(Geometry.TrimmedCurve.Create(new Geometry.Line(Location, Geometry.Vector.Cross(normal, tangent).Direction)), true);
        }

        private static Geometry.Point3D GetHandleLocation(IDictionary<ISketchCurve, INominalFace> faceCurvesToOffset)
        {
            Geometry.ITrimmedCurve curve = System.Linq.Enumerable.First(faceCurvesToOffset.Keys).TrimmedCurve;
            // Projects the chord midpoint back onto the curve so the handle sits on the curve
            // itself: an arc from (0,0,0) to (10,0,0) gives (5,0,0), which then moves onto the
            // arc.
            return curve.ProjectPoint(curve.StartPoint + (curve.EndPoint - curve.StartPoint) * 0.5).Point;
        }

        public static OffsetFaceCurveHandle Create(PullTool tool)
        {
            // A null result means no offset handle is offered for this selection.
            if (!tool.IsPullingSketchCurves || tool.SelectionCache.SecondarySelectedPoints.Count > 0)
                return null;

            IDictionary<ISketchCurve, INominalFace> offsetFaces = new Dictionary<ISketchCurve, INominalFace>();
            IInteractionWindow window = tool.Window;
            IDesignContext activeContext = window.GetActiveContext<IDesignContext>();
            IPart rootPart = null;
            if (activeContext != null)
                rootPart = activeContext.RootPart;
            // Boxes for bodies and faces share one cache keyed by IEvaluation, so the per-curve
            // search below reuses them instead of recomputing them for every selected curve.
            IDictionary<IEvaluation, Geometry.Box> bboxCache = new Dictionary<IEvaluation, Geometry.Box>();
            foreach (INominalBody body in WalkVisibleTargetBodies(window, rootPart))
            {
                bboxCache[body] = body.GetBoundingBox(Geometry.Matrix.Identity);
                foreach (INominalFace bodyFace in body.Faces)
                    bboxCache[bodyFace] = bodyFace.GetBoundingBox(Geometry.Matrix.Identity);
            }
            foreach (IEvaluation evaluation in tool.SelectionCache.SelectionOrPreselection)
            {
                // A single selected item that is not a sketch curve cancels the handle for the
                // whole selection.
                if (!(evaluation is ISketchCurve sketchCurve))
                    return null;
                Geometry.ITrimmedCurve trimmedCurve = sketchCurve.TrimmedCurve;
                // Point curves and curves made of subcurves cannot be offset this way.
                if (trimmedCurve.IsGeometry<Geometry.IPointCurve>() || trimmedCurve.SubCurves.Count > 0)
                    return null;
                Geometry.Box box = trimmedCurve.GetBoundingBox(Geometry.Matrix.Identity);
                INominalFace face = null;
                
                foreach (INominalBody visibleTargetBody in WalkVisibleTargetBodies(window, rootPart))
                {
                    // The cheap box overlap test runs before any face checks, and subdivision
                    // bodies are skipped entirely.
                    if (!Geometry.Box.Intersect(bboxCache[visibleTargetBody], box).IsEmpty && !(visibleTargetBody.Form.Body is Modeler.ISubDivBody))
                    {
                        foreach (INominalFace bodyFace in visibleTargetBody.Faces)
                        {
                            if (!Geometry.Box.Intersect(bboxCache[bodyFace], box).IsEmpty)
                            {
                                Modeler.IFace modelerFace = bodyFace.ModelerFace;
                                // The face must hold the curve and both of its endpoints; the
                                // first face that does is used, and the search stops.
                                if (modelerFace.ContainsCurve(trimmedCurve, true) && modelerFace.ContainsPoint(trimmedCurve.StartPoint) && modelerFace.ContainsPoint(trimmedCurve.EndPoint))
                                {
                                    face = bodyFace;
                                    break;
                                }
                            }
                        }
                        if (face != null)
                            break;
                    }
                }
                if (face == null)
                    return null;
                offsetFaces.Add(sketchCurve, face);
            }
            return new OffsetFaceCurveHandle(window, offsetFaces);
        }

        private static IEnumerable<INominalBody> WalkVisibleTargetBodies(
          IInteractionWindow window,
          IPart rootPart)
        {
            // Yields nothing without a window, an active view or a live root part, so every curve
            // then fails to find a face.
            if (window != null && window.ActiveView != null && (rootPart != null && !((IDeleteStateProvider)rootPart).IsDeleted))
            {
                IHasVisualOverride overrides = ((IHasVisualOverrideProvider)window).VisualOverrides;
                foreach (INominalBody body in rootPart.WalkAllBodies)
                {
                    // Visibility takes the window's visual overrides into account, so bodies
                    // hidden there are never matched.
                    if (AppearanceHelper.IsVisible((IHasVisibility)body, overrides))
                        yield return body;
                }
            }
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            double? hitRadius;
            Geometry.ITrimmedCurve lineChain = GetLineChain(render, pixelSize, 1.0, out hitRadius);
            Color handleColor = PullToolHelper.GetHandleColor(IsHandleSelected, highLight);
            double lineLength = PullToolHelper.GetLineLength(render, pixelSize);
            CursorHintFlags dragFlags = CursorHintFlags.None;
            if (IsHandleSelected)
                dragFlags = CursorHintFlags.Selected;
            // The arrow spans the chain returned by GetLineChain, and its cursor hint carries the
            // handle's selection state.
            PullToolHelper.DrawArrow(render, lineChain.StartPoint, lineChain.EndPoint, Direction, lineLength, handleColor, dragFlags, IsEffectivelyLocked);
            return true;
        }

        protected override Geometry.ITrimmedCurve GetLineChain(
          IGraphics render,
          double pixelSize,
          double scale,
          out double? hitRadius)
        {
            Geometry.Direction direction = Direction;
            // Applying the current Transformation keeps the arrow on the handle while it is being
            // dragged.
            Geometry.Point3D centerPoint = Transformation * Location;
            Geometry.ITrimmedCurve arrowLine = PullToolHelper.GetArrowLine(render, false, centerPoint, direction);
            // No explicit hit radius is supplied for this handle.
            hitRadius = new double?();
            return arrowLine;
        }
    }
}
