using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace OblaLio
{
    /// <summary>
    /// Owns one native grid pointer, which disposal releases at most once.
    /// </summary>
    public class VoxelGrid : IDisposable
    {
        internal unsafe VDBUtilsAPI.Grid* mGrid;

        internal unsafe VoxelGrid(VDBUtilsAPI.Grid* grid)
        {
            mGrid = grid;
        }

        // Callback to generate values for voxels. Given (x, y, z) in space, return
        // a distance to the surface (0 on the surface, positive outside, negative
        // inside).
        public delegate float Func3Callback(float x, float y, float z);

        /// <summary>
        /// Clears the pointer after release so a second call skips the native free.
        /// </summary>
        internal unsafe void destroy()
        {
            if (this.mGrid != null)
            {
                Module1.wip(this.mGrid);
            }
            this.mGrid = null;
        }
        /// <summary>
        /// Only the disposing path frees the native grid; a false argument leaves it untouched.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                this.destroy();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
