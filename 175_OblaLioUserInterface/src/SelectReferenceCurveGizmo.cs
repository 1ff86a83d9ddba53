/*
 * Drags a UIDimension onto a new reference. Each move replaces its geometry with a
 * shortest-distance geometry to the preselected object's curve, or to the drag point when no curve
 * is taken. The base class's separate flag is set to true, so only the dimension the gizmo was
 * created for is edited. The base class snapshots that dimension through GetInitialState and rolls
 * back through RestoreInitialState. Once no drag is in progress, hit testing in the primary view
 * removes the gizmo.
 */
using System;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    public class SelectReferenceCurveGizmo : UIDimensionChangingGizmo
    {
        /// <summary>
        /// Selecting this evaluation or one of its children yields no reference curve, so the drag
        /// point is used instead.
        /// </summary>
        private readonly IEvaluation currentEval;

        public SelectReferenceCurveGizmo(UIDimension firstDimension, IEvaluation currentEval)
            : base(firstDimension, true)
        {
            this.currentEval = currentEval;
        }

        /// <summary>
        /// Snapshot of the first dimension's geometry, special value info and callout flag, held
        /// boxed by the base class and written back to every dimension on restore.
        /// </summary>
        private struct State
        {
            public readonly IUIDimensionGeometry Geometry;
            public readonly ValueInfo SpecialValueInfo;
            public readonly bool IsCallout;

            public State(IUIDimensionGeometry geometry, ValueInfo valueInfo, bool isCallout)
            {
                Geometry = geometry;
                SpecialValueInfo = valueInfo;
                IsCallout = isCallout;
            }
        }
        protected override object GetInitialState()
        {
            foreach (var dimension in Dimensions)
            {
                return new State(dimension.Geometry, dimension.SpecialValueInfo, dimension.IsCalloutDimension);
            }

            return null;
        }

        protected override void RestoreInitialState(object state)
        {
            // Also returns when no snapshot was taken, since GetInitialState returns null when
            // there is no dimension.
            if (!(state is State)) return;

            State oldState = (State)state;
            var oldGeometry = oldState.Geometry;

            if (oldGeometry == null) return;

            foreach (var dimension in Dimensions)
            {
                dimension.Geometry = oldGeometry;
                dimension.SpecialValueInfo = oldState.SpecialValueInfo;
                dimension.IsCalloutDimension = oldState.IsCallout;
            }
        }

        protected override bool SetPosition(Point3D movePoint, IEvaluation selection)
        {
            ICurve second = null;
            // A curve is looked up only when there is no current evaluation or the selection is
            // neither it nor one of its children.
            if (currentEval == null || 
                selection != currentEval &&
                !currentEval.GetChildren<IEvaluation>().Contains(selection))
            {
                var temp = ToolPlaneFactory.GetCurvesFromObjectRespectingSectioning(CurrentContext, selection).SingleMemberOrDefault();
                if (temp != null)
                    second = temp.Curve;
            }

            if (second == null)
            {
                second = new PointGeometryCurve(movePoint);
            }
            foreach (var dimension in Dimensions)
            {
                dimension.SpecialValueInfo = null;
                dimension.IsCalloutDimension = false;
                dimension.Geometry = new ShortestDistanceUIDimensionGeometry(
                    second,
                    false);
                dimension.StartAnchorSelection = selection;
            }

            // Always true, so the base Move never rolls back on its own.
            return true;
        }

        public override bool SupportsOperation(UIDimension dimension)
        {
            return true;
        }

        public override void ExitReanchor()
        {
            ExitReanchor<SelectReferenceCurveGizmo>();
        }

        public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            if (!renderer.IsPrimaryView)
            {
                return SelectionHit.Empty;
            }

            // Never reports a hit; once no drag is running the gizmo removes itself.
            if (MouseOperation == MouseOperation.None)
            {
                ExitReanchor();
            }
            return SelectionHit.Empty;
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            var thePoint = GetLocation(Dimensions);
            if (thePoint == null)
            {
                return false;
            }

            var plane = CurrentContext.SketchingPlane;
            if (plane != null)
            {
                // The radius scales with pixel size, so it stays 10 pixels on screen; pixelSize
                // 0.5 gives 0.5 × 10 = 5.
                ICircle circle = new Circle(thePoint.Value, plane.DirZ, pixelSize * PixelRadius);
                render.DrawLine(circle.GetPolyline(circle.Parameterization.Range,
                    PolylineAccuracy.Low), LineAppearance.MirrorPlaneBorder);
            }
            else
            {
                render.DrawSphere(thePoint.Value, pixelSize * 3, System.Drawing.Color.Khaki, DepthBuffer.InFront, false, false, false);
            }
            return true;
        }
    }
}
