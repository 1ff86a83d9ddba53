/*
 * Holds an anchor point and a three-axis frame for drawing a boundary condition. The frame is
 * built either from one normal direction or from two in-plane directions.
 */
using OblaLio.Geometry;

namespace OblaLio
{
    public struct BcRenderInfo
    {
        public readonly Point3D Anchor;
        public readonly Direction DirZ;
        public readonly Direction DirX;
        public readonly Direction DirY;

        public BcRenderInfo(Point3D anchor, Direction dirZ)
        {
            Anchor = anchor;
            DirZ = dirZ;
            // A zero Z has no perpendicular, so both other axes are set to zero instead.
            if (!dirZ.IsZero)
            {
                DirX = dirZ.ArbitraryPerpendicular;
                DirY = Direction.Cross(dirZ, DirX);
            }
            else
            {
                DirX = Direction.Zero;
                DirY = Direction.Zero;
            }
        }
        public BcRenderInfo(Point3D anchor, Direction dirX, Direction dirY)
        {
            Anchor = anchor;
            DirX = dirX;
            DirY = dirY;
            DirZ = Direction.Cross(dirX, dirY);
        }
    }
}
