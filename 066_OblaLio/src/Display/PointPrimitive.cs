using System;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Display
{
    /// <summary>
    /// A single point drawn as a dot of the given radius with the fill colour.
    /// </summary>
    [Serializable]
    public sealed class PointPrimitive : Primitive
    {
        internal readonly Point3D point;
        internal readonly float radius;

        PointPrimitive() { }

        public PointPrimitive(Point3D point, float radius)
        {
            this.point = point;
            this.radius = radius;
        }

        internal override bool HasRendering(RenderState state)
        {
            return !state.FillColor.IsEmpty;
        }

        /// <summary>
        /// Draws only when a fill colour is set; with a cache, it only registers itself.
        /// </summary>
        internal override void Render(IGraphics render, double pixelSize, RenderState state, SceneGraphCache cache, int pass)
        {
            if (state.FillColor.IsEmpty)
                return;
            if (cache != null)
            {
                cache.AddPointPrimitive(this, render, state);
                return;
            }
            if (pass == 0 || pass >= 3)
                render.DrawPoints(new[] { this.point }, 2 * this.radius, state.FillColor);
        }

        internal override bool TrySelect(ICursorRay cursorRay, out Point3D point)
        {
            if (PointHelper.SelectPoint(this.point, cursorRay.Ray, cursorRay.HitRadiusSquared))
            {
                point = this.point;
                return true;
            }
            return TryGetHelper.Failed(out point);
        }

        public override Box GetBoundingBox(Matrix transform)
        {
            return new Box(transform * this.point);
        }
    }
}
