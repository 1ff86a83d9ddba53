/*
 * Takes a dimension at a point on a block edge, along with two flags.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public interface ISupportSplitBlockDemensionScheme
    {
        void OnSetDimension(bool entered, Point3D point, IBlockEdge edge, bool absolute);
    }
}
