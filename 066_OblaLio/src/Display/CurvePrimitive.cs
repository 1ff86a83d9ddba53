/*
 * Displays a trimmed curve as a polyline that is sampled once, at construction, with fine
 * accuracy. Rendering, overlay drawing, ray picking, box picking and the bounding box all work
 * from that one point array. Rendering either hands the primitive to a scene-graph cache or draws
 * it directly on pass 0 or on passes 3 and up. Direct drawing swaps in a blend state and restores
 * it afterwards.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Display
{
    [System.Serializable]
    public sealed class CurvePrimitive : Primitive, ILineList
    {
        private CurvePrimitive() { }

        public CurvePrimitive(ITrimmedCurve segment)
        {
            trimmedCurve = segment;
            // The curve is sampled only here; every later drawing, picking and bounds call uses
            // this array, not the curve.
            points = segment.GetPolyline(PolylineAccuracy.Fine);
        }
        public ITrimmedCurve Curve { get { return trimmedCurve; } }

        internal override bool HasRendering(RenderState state)
        {
            return !state.LineColor.IsEmpty;
        }
        internal override void Render(IGraphics render, double pixelSize, RenderState state, SceneGraphCache cache, int pass)
        {
            if (state.LineColor.IsEmpty)
                return;
            // With a cache the primitive is queued there and nothing is drawn here, whatever the
            // pass.
            if (cache != null)
                cache.AddLinePrimitive(this, render, state);
            else if (pass == 0 || pass >= 3)
            {
                // SetBlendState returns the previous state, which is restored right after drawing
                // so that other primitives find the device unchanged.
                int blendState = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
                render.DrawLines(new Point3D[][] { points }, state.LineWidth, state.LineColor);
                DxWrapper.Gx.Device.SetBlendState(blendState);
            }
        }
        internal override void RenderOverlay(IGraphics render, RenderState state, int pass)
        {
            if (pass == 0 || pass >= 3)
            {
                if (!state.LineColor.IsEmpty)
                {
                    int blendState = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
                    render.DrawScreenLine(points, state.LineWidth, -1, 1f, state.LineColor);
                    DxWrapper.Gx.Device.SetBlendState(blendState);
                }
            }
        }

        internal override bool TrySelect(ICursorRay cursorRay, out Point3D point)
        {
            return CurveHelper.SelectPolyline(points, cursorRay.Ray, cursorRay.HitRadius, out point);
        }
        internal override bool? TryPickBoxSelect(IPickBoxEngine pickBoxEngine, Matrix trans)
        {
            // Each consecutive pair of polyline points becomes one segment for the pick-box
            // engine.
            return pickBoxEngine.TrySelectCurves(from segment in Segments select OblaLio.Geometry.LineSegment.Create(segment.Start, segment.End), trans);
        }

        public override Box GetBoundingBox(Matrix transform)
        {
            // The untransformed box is cached on first use, and each call applies the transform to
            // that cached copy; because the field is not serialized, it is rebuilt after
            // deserialization.
            if (box == null)
                box = new Box(points);

            return transform * (Box)box;
        }
        public IEnumerable<LineSegment> Segments
        {
            get
            {
                // A polyline of n points yields n-1 segments, so one point or none yields nothing.
                for (int i = 1, n = points.Length; i < n; i++)
                    yield return new LineSegment(points[i - 1], points[i]);
            }
        }

        readonly ITrimmedCurve trimmedCurve;
        readonly Point3D[] points;
        [System.NonSerialized]
        Box? box;
    }
}
