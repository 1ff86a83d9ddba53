/*
 * Combines two voxel grids in place by handing their native mGrid values to one Module1 routine
 * per operation; each method accepts a progress tracker but passes null to the native call
 * instead.
 */
namespace OblaLio
{
    public class VolumetricOp
    {
        public static unsafe void Unite(VoxelGrid gridA, VoxelGrid gridB, IProgressTrackerTask progressTracker)
        {
            Module1.wiv(gridA.mGrid, gridB.mGrid, null);
        }
        public static unsafe void Subtract(VoxelGrid gridA, VoxelGrid gridB, IProgressTrackerTask progressTracker)
        {
            Module1.wit(gridA.mGrid, gridB.mGrid, null);
        }
        public static unsafe void Intersect(VoxelGrid gridA, VoxelGrid gridB, IProgressTrackerTask progressTracker)
        {
            Module1.wje(gridA.mGrid, gridB.mGrid, null);

        }

        public static void Transform(VoxelGrid grid, OblaLio.Geometry.Matrix t)
        {
        }

        public delegate float Func1Callback(float x);
    }
}
