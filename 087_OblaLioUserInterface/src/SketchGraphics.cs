using System;
using System.Threading;
using DxWrapper;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The device buffers of one sketch's curves: the vertex blocks (dxCurves), one run into them per
    /// curve (dxRanges) and the number of vertices written (elementCount, -1 until the buffers are
    /// first built). Each instance has its own id, so a render item sees when the graphics it
    /// walked were replaced.
    /// </summary>
    internal class SketchGraphics : IDisposable
    {
        static int lastId;

        internal readonly int id = Interlocked.Increment(ref lastId);
        internal VertexBuffer[] dxCurves;
        internal RenderingRun[] dxRanges;
        internal int elementCount = -1;

        /// <summary>
        /// True once the device let go of the buffers (their first block is disposed), so they
        /// must be built again.
        /// </summary>
        public bool NeedUpdate
        {
            get { return this.dxCurves != null && this.dxCurves.Length > 0 && this.dxCurves[0].IsDisposed; }
        }

        public void Dispose()
        {
            Gx.Delete(ref this.dxCurves);
            this.dxRanges = null;
        }
    }
}
