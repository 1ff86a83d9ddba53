/*
 * Supplies the shared rendering, hit-testing and pick-box behaviour for triangle meshes.
 * Subclasses provide the facets (index triples), vertex positions, vertex streams and the bounding
 * box. Drawing streams vertices through the device's shared dynamic vertex buffer in chunks of
 * whole triangles, saving and restoring device state around each draw. When a SceneGraphCache is
 * given, the mesh is handed to the cache instead of being drawn here. The bounding box is computed
 * lazily and cached, and it is the only state this class serializes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using DxWrapper;
using Box = OblaLio.Geometry.Box;
using static DxWrapper.CustomVertex;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using Matrix = OblaLio.Geometry.Matrix;

namespace OblaLio.Display
{
    [Serializable]
    public abstract class MeshPrimitive : Primitive, ISerializable
    {
        /// <summary>
        /// Cached bounding box. An empty value means "not yet computed"; deserialization can also
        /// set it.
        /// </summary>
        private Box box;

        protected abstract int FacetCount { get; }
        protected abstract IEnumerable<Facet> Facets { get; }

        internal abstract void ClassifyEdges(
            out ICollection<MeshEdge> externalEdges,
            out ICollection<LineSegment> internalEdges);

        protected abstract Point3D GetVertexPosition(int vertexIndex);
        internal abstract IEnumerable<PositionNormal> Vertices { get; }
        internal abstract IEnumerable<PositionNormalColored> VerticesColored { get; }

        /// <summary>
        /// Returns three points per facet, in V0, V1, V2 order, with shared vertices repeated. For
        /// example, 2 facets give 6 points.
        /// </summary>
        public Point3D[] GetFacetPoints()
        {
            List<Point3D> points = new List<Point3D>();
            foreach (Facet facet in Facets)
            {
                points.Add(GetVertexPosition(facet.V0));
                points.Add(GetVertexPosition(facet.V1));
                points.Add(GetVertexPosition(facet.V2));
            }

            return points.ToArray();
        }

        protected abstract Box GetBoundingBox();

        internal Box Box
        {
            get
            {
                // If GetBoundingBox itself returns an empty box, the cache never sticks and the
                // box is recomputed on every access.
                if (box.IsEmpty)
                    box = GetBoundingBox();
                return box;
            }
        }

        public override Box GetBoundingBox(Matrix transform)
        {
            // The box is cached in local coordinates and transformed on each call, so one cache
            // serves every transform.
            return transform * Box;
        }

        protected abstract TransformedColored GetTransformedColored(int vertexIndex, int color);

        internal override void Render(IGraphics render, double pixelSize, RenderState state, SceneGraphCache cache, int pass)
        {
            // A mesh with no facets or an empty fill colour draws nothing, and is also never
            // registered with the cache.
            if (FacetCount == 0)
                return;

            Color renderColor = state.FillColor;
            if (renderColor.IsEmpty)
                return;

            // With a cache, the pass check below is skipped and no device state is touched here.
            if (cache != null)
                cache.AddMeshPrimitive(this, render);
            else
            {
                // Only passes 0, 1 and 2 draw directly.
                if (pass > 2)
                    return;
                // {{ Compute necessary render states
                ColorValue color = ColorValue.FromColor(renderColor);
                Material material = new Material()
                {
                    Diffuse = color,
                    Ambient = color,
                    Specular = ColorValue.FromArgb(color.A, 100, 100, 100)
                };
                Gx.Device.SetMaterial(material);
                int oldBlendState, oldDepthState, oldRenderState;
                // Translucent colours turn blending on. Opaque ones keep the current blend state,
                // reading it only so the restore at the end has a value.
                if (color.A < 255)
                {
                    oldBlendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                    oldDepthState = Gx.Device.SetDepthState(state.EnableDepthBuffer ? Device.DepthState2 : Device.DepthState0);
                    oldRenderState = Gx.Device.SetRenderState(state.EnableCulling ? Device.RenderStateBias0Slope0Cullcw : Device.RenderStateDefault);
                }
                else
                {
                    oldBlendState = Gx.Device.BlendState; // doesn't require a graphics call
                    oldDepthState = Gx.Device.SetDepthState(state.EnableDepthBuffer ? Device.DepthState3 : Device.DepthState0);
                    oldRenderState = Gx.Device.SetRenderState(state.EnableCulling
                        ? Device.RenderStateBias64Slope5Cullcw
                        : Device.RenderStateBias64Slope5Cullnone);
                }
                // }}

                EffectHandle oldEffect = null;
                // The chunk capacity is rounded down to a multiple of 3 so a chunk never splits a
                // triangle. For example, DynamicSize 1000 gives 999, and 500 facets (1500
                // vertices) draw as chunks of 999 and then 501.
                int dynamicSize = Gx.Device.DynamicSize/3*3;
                int verticesRemaining = FacetCount*3;
                int size = verticesRemaining;
                if (size > dynamicSize)
                    size = dynamicSize;
                // render facet vertices
                IEnumerable<PositionNormalColored> verticesColored = VerticesColored;
                // When the subclass has no per-vertex colours, the uncoloured Vertices stream and
                // plain Phong program are used instead.
                if (verticesColored != null)
                {
                    oldEffect = Gx.Device.SetProgram(Device.ShaderBodyPhongColored);
                    Gx.Device.BeginProgram();
                    GraphicsBufferPositionNormalColored buffer = Gx.Device.DynamicPositionNormalColored;
                    Gx.Device.Dynamic.Lock(size, buffer);
                    int start = 0;
                    // A chunk is drawn only when it fills, and the last chunk is sized to the
                    // remainder. The enumerated vertex count must therefore equal FacetCount*3, or
                    // trailing vertices stay unsubmitted.
                    foreach (PositionNormalColored vertex in verticesColored)
                    {
                        buffer[start++] = vertex;
                        if (start < size)
                            continue;

                        Gx.Device.Dynamic.Unlock();
                        Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, PositionNormalColored.StrideSize);
                        Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, start);
                        verticesRemaining -= start;
                        if (verticesRemaining > 0)
                        {
                            // After a draw, the buffer is relocked for the smaller of the
                            // remaining count and the capacity. When nothing remains, the loop
                            // should end with the buffer unlocked.
                            start = 0;
                            size = verticesRemaining;
                            if (size > dynamicSize)
                                size = dynamicSize;
                            Gx.Device.Dynamic.Lock(size, buffer);
                        }
                    }
                }
                else
                {
                    oldEffect = Gx.Device.SetProgram(Device.ShaderBodyPhong);
                    Gx.Device.BeginProgram();
                    GraphicsBufferPositionNormal buffer = Gx.Device.DynamicPositionNormal;
                    Gx.Device.Dynamic.Lock(size, buffer);
                    int start = 0;
                    foreach (PositionNormal vertex in Vertices)
                    {
                        buffer[start++] = vertex;
                        if (start < size)
                            continue;

                        Gx.Device.Dynamic.Unlock();
                        Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, PositionNormal.StrideSize);
                        Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, start);
                        verticesRemaining -= start;
                        if (verticesRemaining > 0)
                        {
                            start = 0;
                            size = verticesRemaining;
                            if (size > dynamicSize)
                                size = dynamicSize;
                            Gx.Device.Dynamic.Lock(size, buffer);
                        }
                    }
                }

                // reset render state
                Gx.Device.EndProgram();
                // Restores the program, blend, depth and render states saved above, so later
                // primitives see the device unchanged.
                Gx.Device.SetProgram(oldEffect);
                Gx.Device.SetBlendState(oldBlendState);
                Gx.Device.SetDepthState(oldDepthState);
                Gx.Device.SetRenderState(oldRenderState);
            }
        }

        /// <summary>
        /// Keeps hue, saturation and alpha, and clamps the HSV value into [0.15, 0.65]. For
        /// example, white (value 1.0) becomes a grey at 0.65, and black rises to 0.15.
        /// </summary>
        internal static Color ClampValue(Color color)
        {
            ColorHsv colorHsv = color;
            if (colorHsv.Value > 0.65f)
                colorHsv.Value = 0.65f;
            else if (colorHsv.Value < 0.15f)
                colorHsv.Value = 0.15f;
            return Color.FromArgb(color.A, colorHsv);
        }

        internal override void RenderOverlay(IGraphics render, RenderState state, int pass)
        {
            // The overlay draws in pass 0 and in passes 3 and above; passes 1 and 2 are skipped.
            if (pass != 0 && pass < 3)
                return;

            if (state.FillColor.IsEmpty)
                return;

            EffectHandle oldEffect = Gx.Device.SetProgram(Device.ShaderTransformedColored);
            // Every overlay vertex gets the same packed ARGB fill colour, so the overlay is
            // flat-shaded.
            int color = state.FillColor.ToArgb();
            int dynamicSize = Gx.Device.DynamicSize/3*3;
            int verticesRemaining = FacetCount*3;
            int size = verticesRemaining;
            if (size > dynamicSize)
                size = dynamicSize;
            GraphicsBufferTransformedColored buffer = Gx.Device.DynamicTransformedColored;
            Gx.Device.Dynamic.Lock(size, buffer);
            Gx.Device.BeginProgram();
            int start = 0;
            foreach (Facet facet in Facets)
            {
                buffer[start++] = GetTransformedColored(facet.V0, color);
                buffer[start++] = GetTransformedColored(facet.V1, color);
                buffer[start++] = GetTransformedColored(facet.V2, color);
                // The index advances by 3 per facet and the capacity is a multiple of 3, so start
                // lands exactly on size when the chunk is full.
                if (start < size)
                    continue;

                Gx.Device.Dynamic.Unlock();
                Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, TransformedColored.StrideSize);
                Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, start);
                verticesRemaining -= start;
                if (verticesRemaining > 0)
                {
                    start = 0;
                    size = verticesRemaining;
                    if (size > dynamicSize)
                        size = dynamicSize;
                    Gx.Device.Dynamic.Lock(size, buffer);
                }
            }

            Gx.Device.EndProgram();
            Gx.Device.SetProgram(oldEffect);
        }
        #region Select

        internal override bool TrySelect(ICursorRay cursorRay, out Point3D point)
        {
            point = Point3D.Origin;
            // The cheap bounding-box test rejects most misses before any triangle is tested.
            if (cursorRay.QuickReject(Box))
                return false;

            // The legacy path returns the first facet hit in enumeration order, which need not be
            // the hit nearest the cursor.
            if (IncubatorOptions.OldMeshPrimitiveHitTest)
            {
                foreach (Facet facet in Facets)
                {
                    Triangle3D triangle3d =
                        new Triangle3D(GetVertexPosition(facet.V0), GetVertexPosition(facet.V1), GetVertexPosition(facet.V2));
                    if (triangle3d.Intersect(cursorRay.Ray, ref point))
                        return true;
                }
                return false;
            }

            Point3D closePoint = Point3D.Origin;
            double? end = null;
            foreach (Facet facet in Facets)
            {
                Triangle3D triangle3d =
                    new Triangle3D(GetVertexPosition(facet.V0), GetVertexPosition(facet.V1), GetVertexPosition(facet.V2));
                if (triangle3d.Intersect(cursorRay.Ray, ref point))
                {
                    // handle multiple hits on the ray
                    double end2 = ((IHasCurve)cursorRay.Ray).ProjectPoint(point).Param;
                    if (!end.HasValue || Accuracy.CompareLength(end2, end.Value) < 0)
                    {
                        closePoint = point;
                        end = end2;
                    }
                }
            }
            // With no hit, point is reset to the origin, discarding any value a failed Intersect
            // call may have left in it.
            point = closePoint;
            return end.HasValue;
        }

        #endregion

        #region Pick Box Select

        internal override bool? TryPickBoxSelect(IPickBoxEngine pickBoxEngine, Matrix trans)
        {
            // Flattens the facets into three points each, repeating shared vertices. A null result
            // is passed through unchanged from the engine.
            return pickBoxEngine.TrySelectMesh(Facets.SelectMany(GetVertexPositions).ToList(), trans);
        }

        private IEnumerable<Point3D> GetVertexPositions(Facet facet)
        {
            yield return GetVertexPosition(facet.V0);
            yield return GetVertexPosition(facet.V1);
            yield return GetVertexPosition(facet.V2);
        }
        #endregion

        #region Serialization

        internal void SetObjectData(OblaLio.Serialization.MeshPrimitive_v1 data)
        {
            // Only the cached box is restored here. An empty box is simply recomputed on first
            // access.
            box = data.box;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("box", this.box);
            // Writes only the box, and marks the stream so deserialization goes through the
            // MeshPrimitive_v1 proxy type.
            OblaLio.Serialization.DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.MeshPrimitive_v1));
        }

        protected MeshPrimitive()
            : base()
        {
        }

        #endregion
    }
}
