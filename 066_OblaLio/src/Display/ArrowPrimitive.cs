namespace OblaLio.Display
{
    using System;
    using OblaLio.Geometry;

    /// <summary>
    /// A flat arrow head in the fill colour: a triangle in the frame's XY plane, its tip at the
    /// frame's origin, pointing along the frame's X direction, length long and width wide at its
    /// back.
    /// </summary>
    [Serializable]
    public sealed class ArrowPrimitive : PlanarMeshPrimitive
    {
        public ArrowPrimitive(IFrame frame, double length, double width)
            : base(new[]
                {
                    new PositionFacetVertex(frame.Origin),
                    new PositionFacetVertex(frame.Origin - length * frame.DirX + 0.5 * width * frame.DirY),
                    new PositionFacetVertex(frame.Origin - length * frame.DirX - 0.5 * width * frame.DirY)
                },
                frame.DirZ,
                new[] { new Facet(0, 1, 2) })
        {
        }
    }
}
