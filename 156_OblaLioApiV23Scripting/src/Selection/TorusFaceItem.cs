/*
 * Face item that holds the torus geometry passed at construction and exposes its frame origin,
 * axis and two radii as read-only properties.
 */
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Selection
{
    public class TorusFaceItem : FaceItem, ITorusFaceItem
    {
        internal TorusFaceItem(IDesignFace face, Torus torus) : base(face)
        {
            Torus = torus;
        }

        public Torus Torus { get; }
        public Point Origin => Torus.Frame.Origin;
        public Line Axis => Torus.Axis;
        public double MinorRadius => Torus.MinorRadius;
        public double MajorRadius => Torus.MajorRadius;
    }
}
