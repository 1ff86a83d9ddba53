/*
 * Base for per-face UV grid drawing state: the face, grid sizing, u and v line counts, and the on
 * and off line vertex arrays, plus an id taken from a shared counter.
 */
namespace OblaLio.UserInterface
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Diagnostics;
    using global::System.Linq;
    using global::DxWrapper;

    public abstract class AnalysisGridFaceDrawInfo : IDisposable
    {
        public bool pending;
        public INominalFace face;
        internal double uvGridPixelSize;
        internal double uvGridStep;
        public uint id;
        public int uCount;
        public int vCount;

        internal Vector3[] uLinesOn;
        internal Vector3[] vLinesOn;
        internal Vector3[] uLinesOff;
        internal Vector3[] vLinesOff;

        public AnalysisGridFaceDrawInfo(INominalFace face)
        {
            this.face = face;
            // Post-increment gives this instance the counter's current value and advances the
            // counter for the next one.
            this.id = GraphicsScene.ComputeUVGridCnt++;
            this.pending = true;
        }

        /// <summary>
        /// Drops only the line arrays; the face, id and counts stay.
        /// </summary>
        internal void Clear()
        {
            this.uLinesOn = null;
            this.vLinesOn = null;
            this.uLinesOff = null;
            this.vLinesOff = null;
        }

        public virtual void Dispose()
        {
            this.Clear();
        }
    }
}
