/*
 * Builds and draws GPU vertex buffers for line segments. AddPrimitive copies each segment's two
 * endpoints into the shared SceneGraphCache.lineVertexArray staging array and flushes it into a
 * new write-only VertexBuffer whenever it fills. Finish flushes the remainder, moves the caller's
 * buffer and run lists into arrays, and clears those lists so they can be reused. Render picks a
 * blend state and shader by technique, walks the runs to find the one holding the requested start
 * segment, issues DrawCurves per run, and then restores the previous device states. Calls go
 * AddPrimitive, then Finish, then Render, and Reset or Dispose releases the buffers.
 */
using DxWrapper;
using static DxWrapper.CustomVertex;
using OblaLio.Geometry;

namespace OblaLio.Display
{
    using System.Collections.Generic;

    internal static class LineCacheExtension
    {
        /// <summary>
        /// Returns true for any non-null cache with a positive count; it does not look at the
        /// cache's runs.
        /// </summary>
        internal static bool HasRuns(this LineCache cache, int count) => cache != null && count > 0;
    }

    internal class LineCache : Disposable
    {
        /// <summary>
        /// Number of vertices written to the staging array since the last flush; it returns to 0
        /// after each flush in AddPrimitive, so it is also the vertex count CreateBuffer uses.
        /// </summary>
        private int vertexCnt;
        /// <summary>
        /// Total segments added since the last Reset, across all buffers; Render clamps start +
        /// count against it.
        /// </summary>
        private int elementCnt;
        /// <summary>
        /// Null until Finish receives at least one buffer; IsEmpty and NeedUpdate test it, and
        /// Render indexes it directly, so Render requires Finish to have produced buffers.
        /// </summary>
        private VertexBuffer[] buffers;
        /// <summary>
        /// Set by Finish from the run list; each Run gives a buffer index, a segment start and a
        /// segment count.
        /// </summary>
        internal LineCache.Run[] runs;
        /// <summary>
        /// Run being built; AddPrimitive only increases its count, and Finish appends it to the run
        /// list when that count is non-zero.
        /// </summary>
        private LineCache.Run currentRun;

        internal LineCache()
        {
            
        }

        internal bool IsEmpty => this.buffers == null;

        /// <summary>
        /// Disposes every buffer and drops runs only when buffers exist; the counters and current
        /// run are cleared in every case, so the next AddPrimitive writes from index 0 of the
        /// staging array.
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

            this.currentRun.Reset();
            this.vertexCnt = 0;
            this.elementCnt = 0;
        }

        /// <summary>
        /// Appends each segment as two PositionOnly vertices; bufferList receives every full
        /// staging array, while runList, render and state are not used here.
        /// </summary>
        internal void AddPrimitive(
            ILineList lineList,
            List<VertexBuffer> bufferList,
            List<LineCache.Run> runList,
            IGraphics render,
            RenderState state)
        {
            foreach (LineSegment lineSegment in lineList.Segments)
            {
                SceneGraphCache.lineVertexArray[this.vertexCnt++] = new PositionOnly(lineSegment.Start);
                SceneGraphCache.lineVertexArray[this.vertexCnt++] = new PositionOnly(lineSegment.End);
                ++this.currentRun.count;
                // Flushes once the staging array is full: with a length of 1000 the flush happens
                // after 500 segments, and the next segment writes at index 0 again.
                if (this.vertexCnt >= SceneGraphCache.lineVertexArrayLength)
                {
                    bufferList.Add(this.CreateBuffer());
                    this.vertexCnt = 0;
                }

                ++this.elementCnt;
            }
        }

        private VertexBuffer CreateBuffer()
        {
            // Byte size is the vertices written times the vertex stride, so each buffer holds only
            // the filled prefix of the staging array.
            int size = this.vertexCnt * PositionOnly.StrideSize;
            VertexBuffer vertexBuffer = Gx.Device.CreateVertexBuffer(size, Usage.WriteOnly);
            // Copies that prefix into the locked buffer; Unlock follows before the buffer is
            // returned for drawing.
            vertexBuffer.Lock(size, LockFlags.None).Write(SceneGraphCache.lineVertexArray, size);
            vertexBuffer.Unlock();
            return vertexBuffer;
        }

        /// <summary>
        /// Called once after the last AddPrimitive. It flushes a partly filled staging array, then
        /// transfers both lists into arrays and clears them; when a list is empty the matching
        /// field keeps its previous value.
        /// </summary>
        internal void Finish(IGraphics render, List<VertexBuffer> bufferList, List<LineCache.Run> runList)
        {
            if (this.vertexCnt > 0)
                bufferList.Add(this.CreateBuffer());
            if (bufferList.Count > 0)
            {
                this.buffers = bufferList.ToArray();
                bufferList.Clear();
            }

            if (this.currentRun.count > 0)
                runList.Add(this.currentRun);
            if (runList.Count <= 0)
                return;
            this.runs = runList.ToArray();
            runList.Clear();
        }

        /// <summary>
        /// Draws count segments starting at segment start. count is clamped so start + count does
        /// not pass elementCnt: with 300 segments, start 250 and count 100 draws 50.
        /// </summary>
        internal void Render(IGraphics render, RenderState state, int start, int count)
        {
            if (start + count > this.elementCnt)
                count = this.elementCnt - start;
            int handle;
            EffectHandle effectHandle;
            // The Flat technique draws without blending and other techniques blend. Each Set call
            // below returns the prior value, which is kept in the same variable and restored after
            // EndProgram.
            if (Device.TechniqueInternal == Technique.Flat)
            {
                handle = Device.BlendStateNoBlendDoWrite;
                effectHandle = Device.ShaderLine1FindPoint;
            }
            else
            {
                handle = Device.BlendStateDoBlendDoWrite;
                effectHandle = Device.ShaderLine2;
            }

            int previousDepthState = Gx.Device.SetDepthState(state.EnableDepthBuffer ? Device.DepthState2 : Device.DepthState0);
            handle = Gx.Device.SetBlendState(handle);
            effectHandle = Gx.Device.SetProgram(effectHandle);
            Gx.Device.SetLineColorLSA(new Vector4(1f, 1f, 0.0f, 1f));
            Gx.Device.SetLineColor((ColorValue)state.LineColor);
            Gx.Device.BeginDrawCurves(false, true);
            // Width is passed negated and halved, so a LineWidth of 4 becomes -2.
            Gx.Device.SetLineWidth(-state.LineWidth / 2f);
            Gx.Device.BeginProgram();
            int verticesPerSegment = 2;
            int verticesPerStartSegment = 2;
            int countBefore = 0;
            // verticesPerSegment is the number of vertices per segment. For example, segment start 700 becomes
            // vertex 1400; with an array length of 1000 that is buffer 1, vertex 400.
            int startVertex = start * verticesPerSegment;
            int bufferIndex = startVertex / SceneGraphCache.lineVertexArray.Length;
            int bufferVertexOffset = startVertex % SceneGraphCache.lineVertexArray.Length;
            // These two checks skip drawing when start lies past the last buffer or past the
            // filled part of its buffer; the program is still ended and the states are still
            // restored.
            if (bufferIndex < this.buffers.Length)
            {
                if (bufferVertexOffset < this.buffers[bufferIndex].Size / PositionOnly.StrideSize)
                {
                    int bufferSegmentOffset = bufferVertexOffset / verticesPerSegment;
                    int runIndex = 0;
                    LineCache.Run run = new LineCache.Run();
                    // Stops at the first run whose cumulative end reaches start; countBefore then
                    // holds the segments in the runs before it.
                    while (runIndex < this.runs.Length)
                    {
                        run = this.runs[runIndex];
                        if (run.count + countBefore >= start)
                            break;
                        countBefore += run.count;
                        ++runIndex;
                    }

                    if (runIndex < this.runs.Length)
                    {
                        // runStart is the run's first segment as an absolute index: its buffer
                        // index times segments per buffer, plus its start. The run is then moved
                        // to the requested buffer and offset, and its count is reduced by the
                        // distance between the two positions.
                        int runStart = run.buffr * SceneGraphCache.lineVertexArray.Length / verticesPerSegment + run.start;
                        run.start = bufferSegmentOffset;
                        run.count -= bufferIndex * SceneGraphCache.lineVertexArray.Length / verticesPerSegment + bufferSegmentOffset - runStart;
                        run.buffr = bufferIndex;
                        int drawnCount = 0;
                        // Draws one run at a time and caps the last chunk so the total drawn
                        // equals count; the loop ends when count is reached or no runs are left.
                        while (true)
                        {
                            int chunkCount = run.count;
                            if (chunkCount + drawnCount > count)
                                chunkCount = count - drawnCount;
                            Gx.Device.DrawCurves(run.buffr, run.start * verticesPerStartSegment, chunkCount * verticesPerSegment, this.buffers,
                                PositionOnly.StrideSize);
                            drawnCount += chunkCount;
                            if (drawnCount < count)
                            {
                                ++runIndex;
                                if (runIndex < this.runs.Length)
                                    run = this.runs[runIndex];
                                else
                                    break;
                            }
                            else
                                break;
                        }
                    }
                }
            }

            // Restores program, blend and depth states from the values the Set calls returned.
            Gx.Device.EndProgram();
            Gx.Device.SetProgram(effectHandle);
            Gx.Device.SetBlendState(handle);
            Gx.Device.SetDepthState(previousDepthState);
        }

        /// <summary>
        /// True when buffers exist but the first one has been disposed; only buffer 0 is checked.
        /// </summary>
        internal bool NeedUpdate => this.buffers != null && this.buffers[0].IsDisposed;

        /// <summary>
        /// Releases the runs and every vertex buffer; the finally block makes the base disposal run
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
        /// A contiguous range of segments: buffr is the buffer index, start is the segment offset
        /// within it, and count is the number of segments.
        /// </summary>
        internal struct Run
        {
            internal int buffr;
            internal int start;
            internal int count;

            public void Reset()
            {
                this.buffr = 0;
                this.start = 0;
                this.count = 0;
            }
        }
    }
}
