/*
 * Wraps a native filter handle that is created from a voxel grid's native grid pointer, and
 * forwards each filtering call and its numeric parameters to a native function acting on that
 * handle. The object owns the handle: Dispose releases it and sets the pointer to null, so any
 * filtering call made after Dispose passes a null handle to the native side.
 */
using System;
using System.Runtime.InteropServices;

namespace OblaLio
{
    public class VolumetricFilter : IDisposable, OblaLio.Commands.IVolumetricFilter
    {
        internal unsafe VDBUtilsAPI.Filter* mFilter;

        /// <summary>
        /// levelsetFilter is marshalled as a one-byte boolean and handed unchanged to the native
        /// constructor.
        /// </summary>
        public static unsafe VolumetricFilter Create(VoxelGrid grid, [MarshalAs(UnmanagedType.U1)] bool levelsetFilter) => new VolumetricFilter(grid.mGrid, levelsetFilter);

        public unsafe void SetMask(VoxelGrid mask, int smoothLevel)
        {
            Module1.wkn(this.mFilter, mask.mGrid, smoothLevel);
        }

        public unsafe void ClearMask()
        {
            Module1.wkm(this.mFilter);
        }

        public unsafe void Offset(float offset, IProgressTrackerTask progressTracker)
        {
            Module1.wjc(this.mFilter, offset);
        }

        public unsafe void Gaussian(int width, int numIter, IProgressTrackerTask progressTracker)
        {
            Module1.wkl(this.mFilter, width, numIter);
        }

        public unsafe void Mean(int width, int numIter, IProgressTrackerTask progressTracker)
        {
            Module1.wkk(this.mFilter, width, numIter);
        }

        public unsafe void Median(int width, int numIter, IProgressTrackerTask progressTracker)
        {
            Module1.wkj(this.mFilter, width, numIter);
        }

        public unsafe void Laplacian(IProgressTrackerTask progressTracker)
        {
            Module1.wki(this.mFilter);
        }

        public unsafe void MeanCurvature(IProgressTrackerTask progressTracker)
        {
            Module1.wjb(this.mFilter);
        }

        internal unsafe VolumetricFilter(VDBUtilsAPI.Grid* grid, [MarshalAs(UnmanagedType.U1)] bool levelsetFilter)
        {
            this.mFilter = Module1.wjd(grid, levelsetFilter);
        }
        internal unsafe void destroy()
        {
            // The null check, together with the reset below, makes a second destroy or Dispose
            // call do nothing.
            if (this.mFilter != null)
            {
                Module1.wiq(this.mFilter);
            }
            this.mFilter = null;
        }
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // Only the disposing path releases the handle; a call with false leaves it untouched.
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
