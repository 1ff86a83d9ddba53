/*
 * Draws an open polyline through its own copy of the points and supports ray picking, box
 * selection and cached bounds. Render either draws in 3D or hands the primitive to a cache;
 * RenderOverlay draws the same points as a screen line. Segments pairs neighboring points, and
 * TryPickBoxSelect reads its segments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DxWrapper;
using Box = OblaLio.Geometry.Box;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Display
{
    [Serializable]
    public sealed class PolylinePrimitive : Primitive, ILineList
    {
        readonly Point3D[] points;
        [NonSerialized()]
        Box? box;

        PolylinePrimitive() { }
        public PolylinePrimitive(IList<Point3D> points)
        {
            // ToArray copies the points, so later changes to the caller's list do not reach this
            // primitive.
            this.points = points.ToArray();
        }
        internal override void Render(IGraphics render, double pixelSize, RenderState state, Display.SceneGraphCache cache, int pass)
        {
            var color = state.LineColor;
            // With no line color there is nothing to draw, and this is checked before any cache
            // hand-off.
            if (color.IsEmpty)
                return;
            if (cache != null)
            {
                cache.AddLinePrimitive(this, render, state);
                return;
            }
            // Only pass 0 and passes 3 and up draw.
            if (pass == 0 || pass >= 3)
            {
                // The previous blend state is restored after the draw.
                var prev = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                render.DrawLines(new[] { this.points }, state.LineWidth, color);
                Gx.Device.SetBlendState(prev);
            }
        }
        /// <summary>
        /// Matches Render's empty-color check, so it is true exactly when a line color is set.
        /// </summary>
        internal override bool HasRendering(RenderState state)
        {
            return !state.LineColor.IsEmpty;
        }
        internal override void RenderOverlay(IGraphics render, RenderState state, int pass)
        {
            if (pass == 0 || pass >= 3)
            {
                if (!state.LineColor.IsEmpty)
                    render.DrawScreenLine(this.points, state.LineWidth, -1, 1, state.LineColor);
            }
        }
        internal override bool TrySelect(ICursorRay cursorRay, out Point3D point)
        {
            // The hit test uses the cursor ray together with its hit radius.
            return CurveHelper.SelectPolyline(this.points, cursorRay.Ray, cursorRay.HitRadius, out point);
        }

        internal override bool? TryPickBoxSelect(IPickBoxEngine pickBoxEngine, Matrix trans)
        {
            // Each segment is converted into the geometry library's line segment for the pick box
            // test.
            return pickBoxEngine.TrySelectCurves(this.Segments.Select(segment => OblaLio.Geometry.LineSegment.Create(segment.Start, segment.End)), trans);
        }

        public override Box GetBoundingBox(Matrix transform)
        {
            // The box is computed from the points once, in untransformed space, and transformed on
            // every call; the field is not serialized, so it is rebuilt after deserialization.
            if (!this.box.HasValue)
                this.box = new Box(this.points);
            return transform * this.box.Value;
        }
        public IEnumerable<LineSegment> Segments
        {
            get
            {
                // n points give n-1 segments: points A, B, C give AB and BC, and zero or one point
                // gives none.
                for (int i = 1, n = this.points.Length; i < n; i++)
                {
                    yield return new LineSegment(this.points[i - 1], this.points[i]);
                }
            }
        }
    }
}
