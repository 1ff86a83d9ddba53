/*
 * Holds three parallel arrays: vertex buffers, index buffers and rendering runs. It disposes the
 * buffers when it is itself disposed. The constructor allocates only the run array, and the two
 * buffer arrays are assigned from outside. Dispose frees every buffer and then nulls all three
 * arrays, so a second call does nothing.
 */
using System;
using DxWrapper;

namespace OblaLio.UserInterface
{
    class BodyWireRendering : IDisposable
    {
        internal VertexBuffer[] dxVertex;
        internal IndexBuffer[] dxVertexIndex;
        internal RenderingRun[] dxRange;

        internal BodyWireRendering(int size)
        {
            // Only dxRange is allocated here; dxVertex and dxVertexIndex stay null until assigned,
            // and Dispose skips them while null.
            this.dxRange = new RenderingRun[size];
        }

        public void Dispose()
        {
            while (true)
            {
                if (this.dxVertex != null)
                {
                    VertexBuffer[] dxVertex = this.dxVertex;
                    int index = 0;
                    while (index < dxVertex.Length)
                    {
                        // Every element must be non-null: a null entry throws here and leaves the
                        // later buffers undisposed.
                        dxVertex[index].Dispose();
                        index++;
                    }
                    this.dxVertex = null;
                }
                if (this.dxVertexIndex != null)
                {
                    IndexBuffer[] dxVertexIndex = this.dxVertexIndex;
                    int index = 0;
                    while (index < dxVertexIndex.Length)
                    {
                        dxVertexIndex[index].Dispose();
                        index++;
                    }
                    this.dxVertexIndex = null;
                }
                this.dxRange = null;
                break;
            }
        }
    }
}
