/*
 * Stores triangle-list geometry of any unmanaged vertex type in a series of GPU vertex buffers and
 * draws a requested range of triangles. AddPrimitive copies one mesh's vertices into a
 * caller-supplied staging array, flushes it into a new buffer each time it fills, and records one
 * Run per mesh. Finish flushes the rest and moves the caller's lists into the buffers and runs
 * arrays. Render sets a material from the fill color and, from its alpha and the pass number,
 * picks the opaque or the transparent set of device states. Both paths share DrawRuns, which finds
 * the starting run and splits draws across buffer boundaries using the stride and bufferSize given
 * at construction.
 */
using DxWrapper;

namespace OblaLio.Display
{
    using System.Collections.Generic;

    internal static class MeshCacheExtension
    {
        /// <summary>
        /// True only for a non-null cache for which Finish has stored at least one run.
        /// </summary>
        internal static bool HasRuns(this MeshCache cache) => cache != null && cache.runs != null;
    }

    internal class MeshCache : Disposable
    {
        /// <summary>
        /// Bytes per vertex; it is used both to size new buffers and to turn a buffer's byte size
        /// back into a vertex count.
        /// </summary>
        internal int stride;
        internal VertexBuffer[] buffers;
        internal Run[] runs;
        /// <summary>
        /// Vertices per full buffer; DrawRuns divides by it to map an absolute vertex index to a
        /// buffer and an offset, so it is meant to match the staging array's length.
        /// </summary>
        internal int bufferSize;
        /// <summary>
        /// Total triangles added since the last Reset; DrawRuns clamps its range against it.
        /// </summary>
        internal int elemCnt;

        internal MeshCache(int stride, int bufferSize)
        {
            this.stride = stride;
            this.bufferSize = bufferSize;
        }

        internal bool IsEmpty => this.buffers == null && this.runs == null;

        /// <summary>
        /// Disposes buffers and clears runs only when buffers exist; elemCnt is zeroed in every
        /// case.
        /// </summary>
        internal void Reset()
        {
            if (this.buffers != null)
            {
                foreach (VertexBuffer vertexBuffer in this.buffers)
                    vertexBuffer.Dispose();
                this.buffers = null;
                this.runs = null;
            }

            this.elemCnt = 0;
        }

        /// <summary>
        /// Records one run per call: input is the index the next flushed buffer will take in
        /// bufferList, and start is the staging index divided by 3. vertexIndex is passed by
        /// reference because the staging position carries over from mesh to mesh until Finish. mesh
        /// and render are not used here.
        /// </summary>
        internal void AddPrimitive<T>(
            MeshPrimitive mesh,
            IEnumerable<T> vertices,
            List<Run> runList,
            List<VertexBuffer> bufferList,
            T[] vertexArray,
            ref int vertexIndex,
            IGraphics render) where T : unmanaged
        {
            Run run;
            run.input = bufferList.Count;
            run.start = vertexIndex / 3;
            int vertexCount = 0;
            foreach (T t in vertices)
            {
                vertexArray[vertexIndex++] = t;
                // When the staging array fills it becomes a buffer and writing restarts at 0, so
                // one mesh can span several buffers while its run still names the buffer where it
                // began.
                if (vertexIndex >= vertexArray.Length)
                {
                    VertexBuffer vertexBuffer = this.CreateBuffer(vertexArray, vertexIndex);
                    bufferList.Add(vertexBuffer);
                    vertexIndex = 0;
                }

                ++vertexCount;
            }

            // Counts are in triangles using integer division, so 7 vertices count as 2 triangles.
            this.elemCnt += vertexCount / 3;
            run.count = vertexCount / 3;
            runList.Add(run);
        }

        private VertexBuffer CreateBuffer<T>(T[] vertexArray, int vertexIndex) where T : unmanaged
        {
            // Size covers only the vertexIndex vertices actually written, times the byte stride.
            int size = vertexIndex * this.stride;
            VertexBuffer vertexBuffer = Gx.Device.CreateVertexBuffer(size, Usage.WriteOnly);
            vertexBuffer.Lock(size, LockFlags.None).Write(vertexArray, size);
            vertexBuffer.Unlock();
            return vertexBuffer;
        }

        /// <summary>
        /// Flushes the partly filled staging array, then transfers both lists to arrays and clears
        /// them for reuse; when a list is empty the matching field is left unchanged.
        /// </summary>
        internal void Finish<T>(
            IGraphics render,
            List<Run> runList,
            List<VertexBuffer> bufferList,
            T[] vertexArray,
            int vertexIndex) where T : unmanaged
        {
            if (vertexIndex > 0)
            {
                VertexBuffer vertexBuffer = this.CreateBuffer(vertexArray, vertexIndex);
                bufferList.Add(vertexBuffer);
            }

            if (bufferList.Count > 0)
            {
                this.buffers = bufferList.ToArray();
                bufferList.Clear();
            }

            if (runList.Count <= 0)
                return;
            this.runs = runList.ToArray();
            runList.Clear();
        }
        internal void Render(
            IGraphics render,
            RenderState state,
            int start,
            int count,
            EffectHandle shader,
            Texture texture,
            TextureStyleInternal textureInfo,
            int pass)
        {
            // The fill color sets diffuse and ambient, and specular uses a fixed faint gray.
            ColorValue x = ColorValue.FromColor(state.FillColor);
            Material material = new Material
            {
                Diffuse = x,
                Ambient = x,
                Specular = ColorValue.FromArgb(40, 100, 100, 100)
            };
            Gx.Device.SetMaterial(material);
            // Treated as opaque when alpha is 255, or when alpha is 0 and the texture info has an
            // alpha X of exactly 1; everything else is transparent. Pass 0 draws either kind, pass
            // 1 draws only opaque meshes, and pass 2 draws only transparent ones.
            if (x.A == byte.MaxValue || x.A == 0 && textureInfo != null && textureInfo.texturedInfo.Alpha.X == 1.0)
            {
                if (pass != 0 && pass != 1)
                    return;
                this.RenderOpaque(render, state, start, count, shader, texture, textureInfo);
            }
            else
            {
                if (pass != 0 && pass != 2)
                    return;
                this.RenderTransparent(render, state, start, count, shader, texture, textureInfo);
            }
        }

        /// <summary>
        /// Turns blending off and uses depth state 3 when the depth buffer is on, plus a biased
        /// render state with clockwise or no culling. The prior states are captured and restored
        /// after drawing.
        /// </summary>
        private void RenderOpaque(
            IGraphics render,
            RenderState state,
            int start,
            int count,
            EffectHandle shader,
            Texture texture,
            TextureStyleInternal textureInfo)
        {
            int previousBlendState = Gx.Device.SetBlendState(Device.BlendStateNoBlendDoWrite);
            int previousDepthState = Gx.Device.SetDepthState(state.EnableDepthBuffer ? Device.DepthState3 : Device.DepthState0);
            int previousRenderState = Gx.Device.SetRenderState(state.EnableCulling
                ? Device.RenderStateBias64Slope5Cullcw
                : Device.RenderStateBias64Slope5Cullnone);
            EffectHandle effectHandle = Gx.Device.SetProgram(shader);
            int handle = 0;
            Texture previousTexture = null;
            // With a texture, the default sampler handle is replaced by one built from the U and V
            // mapping when textureInfo exists, and TexturedInfo.Default is used otherwise.
            // SetSamplerState returns the prior sampler, which is the value restored afterwards.
            if (texture != null)
            {
                handle = Device.SamplerStateUwVwFlA8;
                previousTexture = Gx.Device.SetTexture(0, texture);
                if (textureInfo != null)
                {
                    handle = Gx.SamplerState(textureInfo.mapU, textureInfo.mapV);
                    Gx.Device.SetTexInfo(ref textureInfo.texturedInfo);
                }
                else
                    Gx.Device.SetTexInfo(ref TexturedInfo.Default);

                handle = Gx.Device.SetSamplerState(0, handle);
            }

            Gx.Device.BeginProgram();
            this.DrawRuns(render, start, count);
            Gx.Device.EndProgram();
            Gx.Device.SetProgram(effectHandle);
            if (texture != null)
            {
                Gx.Device.SetTexture(0, previousTexture);
                Gx.Device.SetSamplerState(0, handle);
            }

            Gx.Device.SetBlendState(previousBlendState);
            Gx.Device.SetDepthState(previousDepthState);
            Gx.Device.SetRenderState(previousRenderState);
        }

        /// <summary>
        /// Follows the same sequence as RenderOpaque, but it blends unless the technique is Flat,
        /// uses depth state 2, and uses an unbiased render state: clockwise culling or the default.
        /// </summary>
        private void RenderTransparent(
            IGraphics render,
            RenderState state,
            int start,
            int count,
            EffectHandle shader,
            Texture texture,
            TextureStyleInternal textureInfo)
        {
            int handle = Device.TechniqueInternal == Technique.Flat
                ? Device.BlendStateNoBlendDoWrite
                : Device.BlendStateDoBlendDoWrite;
            int previousBlendState = Gx.Device.SetBlendState(handle);
            int previousDepthState = Gx.Device.SetDepthState(state.EnableDepthBuffer ? Device.DepthState2 : Device.DepthState0);
            int previousRenderState = Gx.Device.SetRenderState(state.EnableCulling
                ? Device.RenderStateBias0Slope0Cullcw
                : Device.RenderStateDefault);
            EffectHandle effectHandle = Gx.Device.SetProgram(shader);
            int samplerHandle = 0;
            Texture previousTexture = null;
            if (texture != null)
            {
                samplerHandle = Device.SamplerStateUwVwFlA8;
                previousTexture = Gx.Device.SetTexture(0, texture);
                if (textureInfo != null)
                {
                    samplerHandle = Gx.SamplerState(textureInfo.mapU, textureInfo.mapV);
                    Gx.Device.SetTexInfo(ref textureInfo.texturedInfo);
                }
                else
                    Gx.Device.SetTexInfo(ref TexturedInfo.Default);

                samplerHandle = Gx.Device.SetSamplerState(0, samplerHandle);
            }

            Gx.Device.BeginProgram();
            this.DrawRuns(render, start, count);
            Gx.Device.EndProgram();
            Gx.Device.SetProgram(effectHandle);
            if (texture != null)
            {
                Gx.Device.SetTexture(0, previousTexture);
                Gx.Device.SetSamplerState(0, samplerHandle);
            }

            Gx.Device.SetBlendState(previousBlendState);
            Gx.Device.SetDepthState(previousDepthState);
            Gx.Device.SetRenderState(previousRenderState);
        }

        /// <summary>
        /// Draws count triangles from triangle start, with count clamped to elemCnt. The start
        /// vertex is split by bufferSize: start 500 with bufferSize 999 gives vertex 1500, buffer
        /// 1, offset 501.
        /// </summary>
        private void DrawRuns(IGraphics render, int start, int count)
        {
            if (start + count > this.elemCnt)
                count = this.elemCnt - start;
            int countBefore = 0;
            int startVertex = start * 3;
            int buffr = startVertex / this.bufferSize;
            int bufferOffset = startVertex % this.bufferSize;
            // Nothing is drawn if start lies past the last buffer or past the filled part of its
            // buffer.
            if (buffr < this.buffers.Length)
            {
                if (bufferOffset < this.buffers[buffr].Size / this.stride)
                {
                    // Converts the offset from vertices to triangles, the unit of Run.start.
                    bufferOffset /= 3;
                    int index = 0;
                    Run run = new Run();
                    // Stops at the first run whose cumulative triangle count reaches start;
                    // countBefore holds the triangles of the earlier runs.
                    while (index < this.runs.Length)
                    {
                        run = this.runs[index];
                        if (run.count + countBefore >= start)
                            break;
                        countBefore += run.count;
                        ++index;
                    }

                    if (index < this.runs.Length)
                    {
                        // The run's absolute start is built in vertex units from bufferSize plus
                        // the triangle offset converted to vertices, matching the requested start.
                        int runStart = run.input * this.bufferSize + run.start * 3;
                        run.start = bufferOffset;
                        // Removes from the run's count the triangles between its own start and the
                        // requested start vertex.
                        run.count -= (startVertex - runStart) / 3;
                        run.input = buffr;
                        int drawnCount = 0;
                        // Draws one run per iteration, capping the chunk so no more than count
                        // triangles are drawn, and moves to the next run until count is met or the
                        // runs are used up.
                        while (true)
                        {
                            int chunkCount = run.count;
                            if (chunkCount + drawnCount > count)
                                chunkCount = count - drawnCount;
                            this.DrawRuns(run.input, run.start * 3, chunkCount * 3, this.buffers, this.stride);
                            drawnCount += chunkCount;
                            if (drawnCount < count)
                            {
                                ++index;
                                if (index < this.runs.Length)
                                    run = this.runs[index];
                                else
                                    break;
                            }
                            else
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws count vertices from vertex start in buffer buffr and carries on into the following
        /// buffers until count is used up; start applies only to the first buffer. Each buffer's
        /// vertex count comes from its byte size divided by stride.
        /// </summary>
        private void DrawRuns(
            int buffr,
            int start,
            int count,
            VertexBuffer[] bufers,
            int strideSize)
        {
            int index = buffr;
            int startVertex = start;
            int verticesLeftInBuffer = this.buffers[index].Size / this.stride - startVertex;
            while (true)
            {
                Gx.Device.SetVertexBuffer(0, this.buffers[index], 0, this.stride);
                if (count <= verticesLeftInBuffer)
                {
                    Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, startVertex, count);
                    break;
                }

                count -= verticesLeftInBuffer;
                Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, startVertex, verticesLeftInBuffer);
                // Moves to the next buffer and draws it from vertex 0, so the remaining count must
                // fit in the buffers that follow.
                verticesLeftInBuffer = this.buffers[++index].Size / this.stride;
                startVertex = 0;
            }
        }

        /// <summary>
        /// True when buffers exist but the first has been disposed; only buffer 0 is checked.
        /// </summary>
        internal bool NeedUpdate => this.buffers != null && this.buffers[0].IsDisposed;

        /// <summary>
        /// Drops the runs and disposes every buffer; the finally block makes the base disposal run
        /// even if a buffer's Dispose throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                this.runs = null;
                if (this.buffers != null)
                {
                    foreach (VertexBuffer vertexBuffer in this.buffers)
                        vertexBuffer.Dispose();
                    this.buffers = null;
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// input is the buffer index where the run begins, start is its triangle offset in that
        /// buffer, and count is its number of triangles.
        /// </summary>
        internal struct Run
        {
            internal int input;
            internal int start;
            internal int count;
        }
    }
}
