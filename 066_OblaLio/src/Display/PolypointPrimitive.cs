using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Display
{
    /// <summary>
    /// A set of points, each drawn as a dot of the same radius with the fill colour.
    /// </summary>
    [Serializable]
    public sealed class PolypointPrimitive : Primitive
    {
        internal readonly Point3D[] points;
        internal readonly float radius;

        PolypointPrimitive() { }

        public PolypointPrimitive(IList<Point3D> points, float radius)
        {
            // The points are copied, so later changes to the caller's list do not affect this
            // primitive.
            this.points = points.ToArray();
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
                render.DrawPoints(this.points, 2 * this.radius, state.FillColor);
        }

        /// <summary>
        /// Returns the first point within the hit radius, in array order.
        /// </summary>
        internal override bool TrySelect(ICursorRay cursorRay, out Point3D point)
        {
            double hitDistanceSquared = cursorRay.HitRadiusSquared;
            foreach (Point3D p in this.points)
            {
                if (PointHelper.SelectPoint(p, cursorRay.Ray, hitDistanceSquared))
                {
                    point = p;
                    return true;
                }
            }
            return TryGetHelper.Failed(out point);
        }

        public override Box GetBoundingBox(Matrix transform)
        {
            return transform * new Box(this.points);
        }
    }
}
