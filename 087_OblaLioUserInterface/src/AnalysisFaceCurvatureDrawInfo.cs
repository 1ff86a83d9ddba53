/*
 * Holds one face's curvature render state: a PagedArray of values, the Direct3D vertex and index
 * buffers with their mesh rendering runs, the absolute curvature minimum and maximum, and two
 * positions.
 */
using System;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

using DxWrapper;

namespace OblaLio.UserInterface
{
    public class AnalysisFaceCurvatureDrawInfo : IDisposable
    {
        // hidden members are for internal use
        internal PagedArray<double> gaussValues = null;

        internal VertexBuffer[] dxVertexBuffer = null;
        internal IndexBuffer[] dxIndexBuffer = null;
        internal MeshRenderingRun[] faceRendering = null;

        internal double absMinCurvature;
        internal double absMaxCurvature;
        internal Point3D minPosition;
        internal Point3D maxPosition;

        /// <summary>
        /// Disposes every buffer and nulls both arrays, so a second call disposes nothing; the
        /// values, range and positions are kept.
        /// </summary>
        internal void DisposeGraphics()
        {
            if (dxVertexBuffer != null)
            {
                foreach (VertexBuffer vb in dxVertexBuffer)
                    vb.Dispose();
                dxVertexBuffer = null;
            }
            if (dxIndexBuffer != null)
            {
                foreach (IndexBuffer ib in dxIndexBuffer)
                    ib.Dispose();
                dxIndexBuffer = null;
            }
            faceRendering = null;
        }
        /// <summary>
        /// Releases the graphics first, then drops the values array.
        /// </summary>
        public virtual void Dispose()
        {

            DisposeGraphics();
            gaussValues = null;
        }

    }
}
