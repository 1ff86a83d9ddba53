/*
 * Displays a fixed set of independent line segments stored in an array. Drawing goes through a
 * scene-graph cache when one is given. Otherwise it happens directly on pass 0 or on passes 3 and
 * up, under a blend state that is swapped in and then restored. Overlay drawing sends each segment
 * as its own screen line. Picking tests the segments one at a time, and the bounding box is built
 * lazily from all their endpoints.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace OblaLio.Display
{
    [System.Serializable]
    public sealed class LinePrimitive : Primitive, ILineList
    {
        private LinePrimitive() { }
        public LinePrimitive(IList<LineSegment> segments)
        {
            this.segments = CollectionHelper.ToArray(segments);
        }
        IEnumerable<Point3D[]> Lines
        {
            get
            {
                // One two-element array is reused for every segment, so each yielded line is
                // overwritten at the next step; consumers must use it before advancing and must
                // not keep it.
                var line = new Point3D[2];
                foreach (var segment in segments)
                {
                    line[0] = segment.Start;
                    line[1] = segment.End;
                    yield return line;
                }
            }
        }

        internal override void Render(IGraphics render, double pixelSize, RenderState state, SceneGraphCache cache, int pass)
        {
            Color color = state.LineColor;
            if (color.IsEmpty)
                return;
            // With a cache the primitive is only queued there, whatever the pass.
            if (cache != null)
                cache.AddLinePrimitive(this, render, state);
            else if (pass == 0 || pass >= 3)
            {
                // The previous blend state is returned and restored after drawing, leaving the
                // device as it was for other primitives.
                int blendState = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
                render.DrawLines(Lines, state.LineWidth, color);
                DxWrapper.Gx.Device.SetBlendState(blendState);
            }
        }

        internal override bool HasRendering(RenderState state)
        {
            return !state.LineColor.IsEmpty;
        }
        internal override void RenderOverlay(IGraphics render, RenderState state, int pass)
        {
            if (pass == 0 || pass >= 3)
            {
                if (!state.LineColor.IsEmpty)
                {
                    float lineWidth = state.LineWidth;
                    foreach (Point3D[] line in Lines)
                        render.DrawScreenLine(line, lineWidth, -1, 1f, state.LineColor);
                }
            }
        }
        internal override bool TrySelect(ICursorRay cursorRay, out Point3D point)
        {
            ILine ray = cursorRay.Ray;
            Point3D origin = ray.Origin;
            Direction direction = ray.Direction;
            double hitRadius = cursorRay.HitRadius;
            // The first segment within the hit radius wins, in array order, which is not
            // necessarily the one nearest the ray origin.
            foreach (LineSegment segment in segments)
            {
                if (CurveHelper.SelectSegment(origin, direction, hitRadius, segment.Start, segment.End, out point))
                    return true;
            }
            return TryGetHelper.Failed(out point);
        }
        internal override bool? TryPickBoxSelect(IPickBoxEngine pickBoxEngine, Matrix trans)
        {
            // Segments for which Create returns null are dropped before the pick-box test.
            var seg = from segment in segments select OblaLio.Geometry.LineSegment.Create(segment.Start, segment.End) into tSeg where tSeg != null select tSeg;
            return pickBoxEngine.TrySelectCurves(seg, trans);
        }

        public override Box GetBoundingBox(Matrix trans)
        {
            // The untransformed box is cached from every segment endpoint, and each call applies
            // its own transform; the cache is not serialized, so it is rebuilt after
            // deserialization.
            if (box == null)
                box = new Box(Points);

            return trans * (Box)box;
        }
        IEnumerable<Point3D> Points
        {
            get
            {
                foreach (LineSegment segment in segments)
                {
                    yield return segment.Start;
                    yield return segment.End;
                }
            }
        }
        public IEnumerable<LineSegment> Segments { get { return segments; } }

        readonly LineSegment[] segments;
        [System.NonSerialized]
        Box? box;
    }
}
