/*
 * Batches a graphic's geometry into shared vertex buffers and replays it when drawing. An update
 * calls Start, feeds primitives through the Add methods, then calls Finish. Meshes are split by
 * vertex layout into three MeshCache instances, lines and points go to LineCache and PointCache,
 * and any other primitive is kept in a plain array and drawn one by one. The run lists, buffer
 * lists, staging vertex arrays and fill positions are static and shared by every instance, so one
 * instance's Start-to-Finish sequence must complete before another's begins. Render picks a shader
 * per vertex layout, draws meshes in passes below 3 and draws lines and points in pass 0 and
 * passes 3 and up.
 */
using System.Collections.Generic;
using DxWrapper;
using static DxWrapper.CustomVertex;
using OblaLio.Xml;

#pragma warning disable 1591

namespace OblaLio.Display
{
    internal class SceneGraphCache : Disposable
    {
        /// <summary>
        /// Builds one mesh cache per vertex layout, each sized from that layout's stride and the
        /// length of its static staging array, and decodes the parent's texture bytes into a device
        /// texture when the parent has any; needUpdate lets the caller make NeedUpdate report true
        /// until the first Finish.
        /// </summary>
        internal SceneGraphCache(Graphic parent, bool needUpdate = false)
        {
            this.parent = parent;
            meshCache = new MeshCache(PositionNormal.StrideSize, meshVertexArray.Length);
            meshColoredCache = new MeshCache(PositionNormalColored.StrideSize, meshColoredVertexArray.Length);
            meshTexturedCache = new MeshCache(PositionNormalTextured.StrideSize, meshTexturedVertexArray.Length);
            lineCache = new LineCache();
            pointCache = new PointCache();

            if (this.parent.texture != null)
            {
                using (var stream = new System.IO.MemoryStream(parent.texture))
                {
                    texture = Gx.Device.CreateTexture(stream, true);
                }
            }
            if (this.parent.textureStyle != null)
            {
                textureInfo = new TextureStyleInternal(this.parent.textureStyle);
            }
            this.needUpdate = needUpdate;
        }

        /// <summary>
        /// Rebuilds the device texture from the parent's bytes when the existing texture has been
        /// disposed; when no texture was ever created, nothing happens.
        /// </summary>
        internal void CheckUpdateTexture()
        {
            if (texture != null && texture.IsDisposed)
            {
                Gx.Delete(ref texture);
                using (var stream = new System.IO.MemoryStream(parent.texture))
                {
                    texture = Gx.Device.CreateTexture(stream, true);
                }
            }
        }

        // Meshes
        internal void AddMeshPrimitive(MeshPrimitive mesh, IGraphics render)
        {
            // Textured primitives are recognised by type first, then any mesh that carries
            // per-vertex colours; the rest fall back to position-normal vertices, so each mesh
            // goes into exactly one of the three caches.
            PositionNormalTexturedMeshPrimitive primitive = mesh as PositionNormalTexturedMeshPrimitive;
            if (primitive != null)
            {
                // The fill position is passed by reference so the cache can advance it in the
                // shared staging array.
                meshTexturedCache.AddPrimitive(primitive, primitive.VerticesTextured, meshTexturedRunList, meshTexturedBufferList, meshTexturedVertexArray, ref meshTexturedVertexIndex, render);
                return;
            }

            var coloredVertices = mesh.VerticesColored;
            if (coloredVertices != null)
            {
                meshColoredCache.AddPrimitive(mesh, coloredVertices, meshColoredRunList, meshColoredBufferList, meshColoredVertexArray, ref meshColoredVertexIndex, render);
                return;
            }

            meshCache.AddPrimitive(mesh, mesh.Vertices, meshRunList, meshBufferList, meshVertexArray, ref meshVertexIndex, render);
        }

        // Lines
        internal void AddLinePrimitive(ILineList lineList, IGraphics render, RenderState state)
        {
            lineCache.AddPrimitive(lineList, lineBufferList, lineRunList, render, state);
        }

        // Points
        internal void AddPointPrimitive(PointPrimitive pointPrimitive, IGraphics render, RenderState state)
        {
            pointCache.AddPrimitive(pointPrimitive, pointBufferList, pointRunList, render, state);
        }
        internal void AddPointPrimitive(PolypointPrimitive pointPrimitive, IGraphics render, RenderState state)
        {
            pointCache.AddPrimitive(pointPrimitive, pointBufferList, pointRunList, render, state);
        }

        // Other
        internal void AddPrimitive(Primitive primitive, IGraphics render, RenderState state)
        {
            // Primitives with no batched form are only collected in the shared static list here;
            // Finish moves them into this instance's array.
            primitiveList.Add(primitive);
        }

        /// <summary>
        /// Resets each cache still present and zeroes the shared fill positions so the next batch
        /// fills each staging array from the front; the plain-primitive array from the previous
        /// update is dropped.
        /// </summary>
        internal void Start()
        {
            if (meshCache != null)
            {
                meshCache.Reset();
            }
            if (meshColoredCache != null)
            {
                meshColoredCache.Reset();
            }
            if (meshTexturedCache != null)
            {
                meshTexturedCache.Reset();
            }
            if (lineCache != null)
            {
                lineCache.Reset();
            }
            if (pointCache != null)
            {
                pointCache.Reset();
            }
            primitives = null;
            meshVertexIndex = meshColoredVertexIndex = meshTexturedVertexIndex = 0;
        }

        /// <summary>
        /// Flushes each cache's pending vertices from the shared staging arrays, then drops any
        /// cache that ended up empty so Render and NeedUpdate skip it. Collected plain primitives
        /// become this instance's array and the shared list is cleared for the next instance; when
        /// none were collected the array stays null as Start left it.
        /// </summary>
        internal void Finish(IGraphics render)
        {
            if (meshCache != null)
            {
                meshCache.Finish(render, meshRunList, meshBufferList, meshVertexArray, meshVertexIndex);
                if (meshCache.IsEmpty)
                {
                    meshCache = null;
                }
            }
            if (meshColoredCache != null)
            {
                meshColoredCache.Finish(render, meshColoredRunList, meshColoredBufferList, meshColoredVertexArray, meshColoredVertexIndex);
                if (meshColoredCache.IsEmpty)
                {
                    meshColoredCache = null;
                }
            }
            if (meshTexturedCache != null)
            {
                meshTexturedCache.Finish(render, meshTexturedRunList, meshTexturedBufferList, meshTexturedVertexArray, meshTexturedVertexIndex);
                if (meshTexturedCache.IsEmpty)
                {
                    meshTexturedCache = null;
                }
            }
            if (lineCache != null)
            {
                lineCache.Finish(render, lineBufferList, lineRunList);
                if (lineCache.IsEmpty)
                {
                    lineCache = null;
                }
            }
            if (pointCache != null)
            {
                pointCache.Finish(render, pointBufferList, pointRunList);
                if (pointCache.IsEmpty)
                {
                    pointCache = null;
                }
            }
            if (primitiveList.Count > 0)
            {
                primitives = primitiveList.ToArray();
                primitiveList.Clear();
            }
            needUpdate = false;
        }

        internal void Render(IGraphics render, RenderState state, int start, int count, Texture texture, TextureStyleInternal textureInfo, int pass)
        {
            // A negative count means no limit and a negative start is clamped to zero, so passing
            // -1 for both draws everything.
            if (count < 0)
            {
                count = int.MaxValue;
            }
            if (start < 0)
            {
                start = 0;
            }
            if (pass < 3)
            {
                if (MeshCacheExtension.HasRuns(meshCache))
                {
                    // Under the set technique every mesh layout uses the set-point shader.
                    EffectHandle shader = Device.TechniqueInternal == Technique.Set ? Device.ShaderSetPoint : Device.ShaderBodyPhong;
                    meshCache.Render(render, state, start, count, shader, null, null, pass);
                }
                if (MeshCacheExtension.HasRuns(meshColoredCache))
                {
                    EffectHandle shader = Device.TechniqueInternal == Technique.Set ? Device.ShaderSetPoint : Device.ShaderBodyPhongColored;
                    meshColoredCache.Render(render, state, start, count, shader, null, null, pass);
                }
                if (MeshCacheExtension.HasRuns(meshTexturedCache))
                {
                    EffectHandle shader;
                    if (Device.TechniqueInternal == Technique.Set)
                    {
                        shader = Device.ShaderSetPoint;
                        // The set technique draws textured meshes without their texture; this
                        // clears only the arguments, not the instance's texture fields.
                        texture = null;
                        textureInfo = null;
                    }
                    else
                    {
                        // Without a texture argument, textured meshes are drawn with the
                        // untextured Phong shader.
                        shader = texture != null ? Device.ShaderBodyTextured : Device.ShaderBodyPhong;
                    }
                    meshTexturedCache.Render(render, state, start, count, shader, texture, textureInfo, pass);
                }
            }

            // Lines and points draw only in pass 0 or from pass 3 up: pass 0 draws meshes, lines
            // and points, passes 1 and 2 only meshes, pass 3 and later only lines and points.
            if (pass == 0 || pass >= 3)
            {
                if (LineCacheExtension.HasRuns(lineCache, count))
                {
                    lineCache.Render(render, state, start, count);
                }
                if (PointCacheExtension.HasRuns(pointCache, count, start))
                {
                    pointCache.Render(render, state, start, count);
                }
            }

            // Plain primitives are drawn in every pass and receive the pass number to decide for
            // themselves.
            if (primitives != null)
            {
                // Pixel size is read once and shared by all plain primitives in this call.
                double pixelSize = render.PixelSize;
                foreach (Primitive primitive in primitives)
                {
                    primitive.Render(render, pixelSize, state, null, pass);
                }
            }
        }

        /// <summary>
        /// True when the constructor flag is still set or any remaining cache reports it needs
        /// rebuilding; Finish clears the flag, after which only the caches decide.
        /// </summary>
        internal bool NeedUpdate
        {
            get
            {
                if (needUpdate)
                {
                    return true;
                }
                if (meshCache != null && meshCache.NeedUpdate)
                {
                    return true;
                }
                if (meshColoredCache != null && meshColoredCache.NeedUpdate)
                {
                    return true;
                }
                if (meshTexturedCache != null && meshTexturedCache.NeedUpdate)
                {
                    return true;
                }
                if (lineCache != null && lineCache.NeedUpdate)
                {
                    return true;
                }
                if (pointCache != null && pointCache.NeedUpdate)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Only the per-instance caches and texture are released; the static staging arrays and
        /// lists are shared by all instances and stay alive.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    Gx.Delete(ref meshCache);
                    Gx.Delete(ref meshColoredCache);
                    Gx.Delete(ref meshTexturedCache);
                    Gx.Delete(ref lineCache);
                    Gx.Delete(ref pointCache);
                    Gx.Delete(ref pointCache);
                    Gx.Delete(ref texture);
                }
            }
            finally { base.Dispose(disposing); }
        }

        readonly Graphic parent;
        // Textures
        internal Texture texture;
        /// <summary>
        /// Built from the parent's texture style in the constructor; null when the parent has none.
        /// </summary>
        internal TextureStyleInternal textureInfo;
        MeshCache meshCache;
        MeshCache meshColoredCache;
        MeshCache meshTexturedCache;
        LineCache lineCache;
        PointCache pointCache;
        /// <summary>
        /// Filled by Finish from the shared list; null when the last update collected no plain
        /// primitives.
        /// </summary>
        Primitive[] primitives;
        bool needUpdate;
        /// <summary>
        /// Shared staging list for AddPrimitive; Finish empties it into the current instance's
        /// array.
        /// </summary>
        static List<Primitive> primitiveList = new List<Primitive>();

        // Static caches
        static List<MeshCache.Run> meshRunList = new List<MeshCache.Run>();
        static List<MeshCache.Run> meshColoredRunList = new List<MeshCache.Run>();
        static List<MeshCache.Run> meshTexturedRunList = new List<MeshCache.Run>();
        static List<VertexBuffer> meshBufferList = new List<VertexBuffer>();
        static List<VertexBuffer> meshColoredBufferList = new List<VertexBuffer>();
        static List<VertexBuffer> meshTexturedBufferList = new List<VertexBuffer>();

        // DX9 requires all mesh vertices must be multiple of 3
        static readonly PositionNormal[] meshVertexArray = new PositionNormal[65536 / PositionNormal.StrideSize / 3 * 3];
        /// <summary>
        /// Each staging array holds as many vertices as fit in 65536 bytes, rounded down to a
        /// multiple of 3 so a full array ends on a whole triangle; with a 32-byte stride that is
        /// 2048 / 3 * 3 = 2046 vertices.
        /// </summary>
        static readonly PositionNormalColored[] meshColoredVertexArray = new PositionNormalColored[65536 / PositionNormalColored.StrideSize / 3 * 3];
        static readonly PositionNormalTextured[] meshTexturedVertexArray = new PositionNormalTextured[65536 / PositionNormalTextured.StrideSize / 3 * 3];
        /// <summary>
        /// Fill positions in the staging arrays, zeroed by Start, advanced by the Add calls and
        /// passed to Finish as the pending vertex count.
        /// </summary>
        static int meshVertexIndex;
        static int meshColoredVertexIndex;
        static int meshTexturedVertexIndex;

        // DX9 requires all list vertices be multiple of 2, strips 5
        static List<VertexBuffer> lineBufferList = new List<VertexBuffer>();
        static List<LineCache.Run> lineRunList = new List<LineCache.Run>();
        internal static PositionOnly[] lineVertexArray = new PositionOnly[65536 / PositionOnly.StrideSize];
        /// <summary>
        /// Two usable lengths of the same line array, rounded down to a multiple of 5 and of 2;
        /// with a 12-byte stride 65536 / 12 = 5461 gives 5460 for both.
        /// </summary>
        internal static int lineVertexArrayLengthDx9 = lineVertexArray.Length / 5 * 5;
        internal static int lineVertexArrayLength = lineVertexArray.Length / 2 * 2;

        static List<VertexBuffer> pointBufferList = new List<VertexBuffer>();
        static List<PointCache.Run> pointRunList = new List<PointCache.Run>();
        /// <summary>
        /// Fixed point staging size, not derived from a byte budget like the other arrays.
        /// </summary>
        internal static PositionIndexed[] pointVertexArray = new PositionIndexed[9996];
    }
}
