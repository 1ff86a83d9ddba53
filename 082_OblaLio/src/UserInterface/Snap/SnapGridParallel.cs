/*
 * Offers snap points that keep the sketch axis-aligned from the sketch anchor. It uses two lines
 * through the anchor, along the sketching plane's X and Y directions, and projects the cursor onto
 * each. Snap needs both an anchor point and a sketching plane, and yields at most two instances, X
 * first. Each instance draws nothing itself. It only exposes its line as an intersection track and
 * refuses to move its snap point onto the anchor.
 */
#region Using directives

using System.Collections.Generic;

using OblaLio.Geometry;
using OblaLio.UserInterface;

using OblaLio.Properties;

#endregion

namespace OblaLio.UserInterface.Snap
{
    class SnapGridParallel : SnapProvider
    {
        public SnapGridParallel(IInteractionContext context) : base(context)
        {
        }

        public override IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo)
        {
            // Without an anchor there is nothing to be parallel from, so no snaps are produced.
            if (!snapInfo.SketchAnchorPoint.HasValue)
            {
                yield break;
            }
            var sketchStart = snapInfo.SketchAnchorPoint.Value;
            var gridPlane = CurrentContext.SketchingPlane;
            if (gridPlane == null)
            {
                yield break;
            }
            ILine curve = new Line(sketchStart, gridPlane.DirX);
            // With the anchor at (0,0,0) on the XY plane and the cursor at (3,4,0), the X line
            // gives (3,0,0) and the Y line below gives (0,4,0).
            var point = curve.ProjectPoint(cursorPoint).Point;
            // A projection equal to the anchor would be a zero-length move, so it is skipped. The
            // same check guards the Y line.
            if (point != sketchStart)
            {
                yield return new SnapGridParallelInstance(point, curve, Category);
            }
            curve = new Line(sketchStart, gridPlane.DirY);
            point = curve.ProjectPoint(cursorPoint).Point;
            if (point != sketchStart)
            {
                yield return new SnapGridParallelInstance(point, curve, Category);
            }
        }

        public override bool NeedsCurve
        {
            get { return false; }
        }

        public override SnapCategory Category
        {
            get { return SnapCategory.SnapGridParallel; }
        }
    }

    /// <summary>
    /// SnapInstance for parallel to a grid line.
    /// </summary>
    class SnapGridParallelInstance : SnapInstance
    {
        readonly ILine line;

        public SnapGridParallelInstance(Point3D snapPoint, ILine line, SnapCategory category)
            : base(snapPoint, category)
        {
            this.line = line;
        }

        /// <summary>
        /// The line is cloned only when present, so a copy does not share the original's line
        /// object.
        /// </summary>
        protected SnapGridParallelInstance(SnapGridParallelInstance other) : base(other.SnapPoint, other.Category)
        {
            if (other.line != null)
            {
                line = other.line.Clone();
            }
        }

        /// <summary>
        /// Moving the snap point onto the line's origin, the sketch anchor, is rejected; any other
        /// point is left to the base rule.
        /// </summary>
        public override bool TrySetSnapPoint(Point3D newValue)
        {
            if (newValue == line.Origin)
            {
                return false;
            }
            return base.TrySetSnapPoint(newValue);
        }

        public override void Render(IGraphics render, RenderMode renderMode)
        {
        }

        /// <summary>
        /// The line through the anchor is the track other snaps can be intersected with.
        /// </summary>
        public override IHasCurve IntersectionTrack
        {
            get { return line; }
        }

        public override SnapInstance Clone()
        {
            return new SnapGridParallelInstance(this);
        }

        /// <summary>
        /// The snap point and the line are both mapped by the same transform.
        /// </summary>
        public override SnapInstance ConvertToContext(IInteractionContext context)
        {
            return new SnapGridParallelInstance(context.TransformToContext * SnapPoint, line.CreateTransformedCopy(context.TransformToContext), Category);
        }

        public override SnapInstance ConvertToWindow(IInteractionContext context)
        {
            return new SnapGridParallelInstance(context.TransformToWindow * SnapPoint, line.CreateTransformedCopy(context.TransformToWindow), Category);
        }

        public override string Name
        {
            get { return Resources.SnapGridParallel; }
        }

    }
}
