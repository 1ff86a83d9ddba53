/*
 * Builds and draws GPU vertex buffers of points, with one PositionIndexed vertex per point that
 * holds the position and four times the radius. The two AddPrimitive overloads write single points
 * or point lists into the shared SceneGraphCache.pointVertexArray and flush it into a new buffer
 * when it fills. Finish flushes the remainder and moves the caller's lists into arrays. Render
 * picks a blend state and shader by technique, sets the fill color, finds the run holding the
 * start point, issues DrawPoints per run, and then restores the prior device states. Calls go
 * Reset, AddPrimitive, Finish, then Render.
 */
using DxWrapper;
using static DxWrapper.CustomVertex;
using OblaLio.Geometry;

namespace OblaLio.Display
{
    using System;
    using System.Collections.Generic;

    internal class PointCache : Disposable
    {
        /// <summary>
        /// Vertices in the staging array since the last flush; it is also the vertex count
        /// CreateBuffer copies.
        /// </summary>
        private int bufVrtxCnt;
        /// <summary>
        /// Points in the current staging pass; it rises and resets together with bufVrtxCnt because
        /// each point is one vertex.
        /// </summary>
        private int bufElemCnt;
        /// <summary>
        /// Total points since Reset; Render clamps its range against it.
        /// </summary>
        internal int elemCnt;
        private VertexBuffer[] buffers;
        internal PointCache.Run[] runs;
        /// <summary>
        /// Only its count is increased while points are added; Finish appends it to the run list
        /// when that count is non-zero.
        /// </summary>
        private PointCache.Run currentRun;

        internal PointCache()
        {
            
        }

        internal bool IsEmpty => this.buffers == null;

        /// <summary>
        /// Disposes buffers when present and clears every counter and the current run; runs stay as
        /// they are until Finish replaces them.
        /// </summary>
        internal void Reset()
        {
            if (this.buffers != null)
            {
                foreach (VertexBuffer vertexBuffer in this.buffers)
                    vertexBuffer.Dispose();
                this.buffers = null;
            }

            this.currentRun.Reset();
            this.bufVrtxCnt = 0;
            this.bufElemCnt = 0;
            this.elemCnt = 0;
        }

        /// <summary>
        /// Adds one point. The fullness check runs after the write, so a full staging array becomes
        /// a buffer and writing restarts at 0.
        /// </summary>
        internal void AddPrimitive(
            PointPrimitive point,
            List<VertexBuffer> bufferList,
            List<PointCache.Run> runList,
            IGraphics render,
            RenderState state)
        {
            Point3D point3d = point.point;
            // The vertex's size value is four times the radius, so a radius of 1.5 gives 6.
            float number = point.radius * 4f;
            SceneGraphCache.pointVertexArray[this.bufVrtxCnt++] = new PositionIndexed(point3d, number);
            ++this.bufElemCnt;
            ++this.currentRun.count;
            ++this.elemCnt;
            if (this.bufVrtxCnt < SceneGraphCache.pointVertexArray.Length)
                return;
            bufferList.Add(this.CreateBuffer());
            this.bufVrtxCnt = 0;
            this.bufElemCnt = 0;
        }

        /// <summary>
        /// Adds every point of the list with one shared size and flushes the staging array each
        /// time it fills, so a single list can span several buffers.
        /// </summary>
        internal void AddPrimitive(
            PolypointPrimitive point,
            List<VertexBuffer> bufferList,
            List<PointCache.Run> runList,
            IGraphics render,
            RenderState state)
        {
            float number = point.radius * 4f;
            foreach (Point3D point3d in point.points)
            {
                SceneGraphCache.pointVertexArray[this.bufVrtxCnt++] = new PositionIndexed(point3d, number);
                ++this.bufElemCnt;
                ++this.currentRun.count;
                ++this.elemCnt;
                if (this.bufVrtxCnt >= SceneGraphCache.pointVertexArray.Length)
                {
                    bufferList.Add(this.CreateBuffer());
                    this.bufVrtxCnt = 0;
                    this.bufElemCnt = 0;
                }
            }
        }

        private VertexBuffer CreateBuffer()
        {
            // Size covers only the vertices written, times the PositionIndexed stride.
            int size = this.bufVrtxCnt * PositionIndexed.StrideSize;
            VertexBuffer vertexBuffer = Gx.Device.CreateVertexBuffer(size, Usage.WriteOnly);
            vertexBuffer.Lock(size, LockFlags.None).Write(SceneGraphCache.pointVertexArray, size);
            vertexBuffer.Unlock();
            return vertexBuffer;
        }

        /// <summary>
        /// Flushes a partly filled staging array, appends the current run if it holds points, and
        /// moves both lists into arrays, clearing the lists; when a list is empty the matching
        /// field is left as it was.
        /// </summary>
        internal void Finish(IGraphics render, List<VertexBuffer> bufferList, List<PointCache.Run> runList)
        {
            if (this.bufVrtxCnt > 0)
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
        /// Draws count points from point start, with count clamped so start + count does not exceed
        /// elemCnt.
        /// </summary>
        internal void Render(IGraphics render, RenderState state, int start, int count)
        {
            if (start + count > this.elemCnt)
                count = this.elemCnt - start;
            int handle;
            EffectHandle effectHandle;
            // Flat technique draws without blending; other techniques blend and use the point
            // shader. The prior blend, program and depth states are kept for restoring.
            if (Device.TechniqueInternal == Technique.Flat)
            {
                handle = Device.BlendStateNoBlendDoWrite;
                effectHandle = Device.ShaderLine1FindPoint;
            }
            else
            {
                handle = Device.BlendStateDoBlendDoWrite;
                effectHandle = Device.ShaderFlatPoint2;
            }

            int previousDepthState = Gx.Device.SetDepthState(state.EnableDepthBuffer ? Device.DepthState2 : Device.DepthState0);
            handle = Gx.Device.SetBlendState(handle);
            effectHandle = Gx.Device.SetProgram(effectHandle);
            Gx.Device.SetFillColor(state.FillColor);
            Gx.Device.BeginProgram();
            int countBefore = 0;
            // Point indices map straight to vertices: with a staging length of 1000, point 2500
            // falls in buffer 2 at offset 500.
            int startElement = start;
            int bufferIndex = startElement / SceneGraphCache.pointVertexArray.Length;
            int bufferOffset = startElement % SceneGraphCache.pointVertexArray.Length;
            // Nothing is drawn if start lies past the last buffer or past the filled part of its
            // buffer; the program is still ended and the states restored.
            if (bufferIndex < this.buffers.Length)
            {
                if (bufferOffset < this.buffers[bufferIndex].Size / PositionIndexed.StrideSize)
                {
                    int runIndex = 0;
                    PointCache.Run run = new PointCache.Run();
                    // Finds the first run whose cumulative end reaches start. countBefore holds the
                    // number of elements in the runs before it.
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
                        // runStart is the run's absolute first point: its buffer index times the
                        // staging length, plus its start. The run is moved to the requested buffer
                        // and offset, and its count is reduced by bufferOffset minus runStart.
                        int runStart = run.buffr * SceneGraphCache.pointVertexArray.Length + run.start;
                        run.start = bufferOffset;
                        run.count -= bufferOffset - runStart;
                        run.buffr = bufferIndex;
                        int drawnCount = 0;
                        // Draws one run per iteration, capping the chunk so the total stays at
                        // count, and stops when count is reached or the runs are used up.
                        while (true)
                        {
                            int chunkCount = run.count;
                            if (chunkCount + drawnCount > count)
                                chunkCount = count - drawnCount;
                            Gx.Device.DrawPoints(run.buffr, run.start, chunkCount, this.buffers,
                                PositionIndexed.StrideSize);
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
        /// buffr is the buffer index, start is the point offset in it, and count is the number of
        /// points.
        /// </summary>
        internal struct Run
        {
            internal int buffr;
            internal int start;
            internal int count;

            internal void Reset()
            {
                this.buffr = 0;
                this.start = 0;
                this.count = 0;
            }
        }
    }
}
