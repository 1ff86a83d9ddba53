/*
 * Paints a screen-space brush stroke onto the visible meshes and records the touched facets in a
 * square single-channel float texture. That texture is sized so each facet can have one texel.
 * UpdateMeshPaintSelection builds a table of visible mesh displays and their total facet count on
 * first use and sizes the texture from that count. It then either paints facets straight into the
 * texture, or rasterizes the brush against the scene with a depth pre-pass and copies the hit
 * pixels into the texture. PreviewMeshPaintSelection redraws the meshes with a shader that samples
 * the same texture. Both methods share paintSelectData and walk the visible meshes in the same
 * order, sending the device a running facet total after each mesh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Interop;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Tools;

namespace OblaLio.UserInterface
{

    public abstract partial class GraphicsScene : IDisposable, ISpinnable, IHasVisualOverrideProvider, IGraphics,
        IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed
    {
        #region MeshPaintSelection

        /// <summary>
        /// Adds one brush segment from p0 to p1 in screen coordinates, with selectRadius in pixels,
        /// to the facet selection texture. A pending clear request or a freshly sized texture wipes
        /// earlier marks first; otherwise marks accumulate across calls. Nothing is drawn when no
        /// visible mesh has facets or when BeginScene fails.
        /// </summary>
        public void UpdateMeshPaintSelection(Point3D p0, Point3D p1, int selectRadius, List<Point3D> brushPath,
    PickboxFaceSelectionMethod selectionMethod)
        {
            // The body runs once, because the break at the end is reached on every path.
            while (true)
            {
                int count = 0;

                // The clear request is consumed here whether or not anything is drawn, so it
                // applies to this call only and must be set again for a later call to clear.
                bool clearData = paintSelectClearDepth;
                paintSelectClearDepth = false;
                // The mesh table and facet total are built only while the table is null; later
                // calls reuse them, so the total changes only after the table is reset to null.
                if (this.meshPaintSelectTable == null)
                {
                    this.meshPaintSelectTable =
                        new List<Triple<IMesh, MeshDisplay, IMeshPoint>>();

                    foreach (var meshData in WalkVisibleMeshes(null))
                    {
                        // The cast yields null for displays that are not a MeshDisplay, and those
                        // are left out of both the table and the total.
                        MeshDisplay display = meshData.actualBodyDisplay as MeshDisplay;

                        if (display != null)
                        {
                            // The third slot of each entry is left null here.
                            this.meshPaintSelectTable.Add(
                                   new Triple<IMesh, MeshDisplay, IMeshPoint>(
                                            (IMesh)meshData.Evaluation,
                                            display, null));

                            count += display.FacetCount;
                        }
                    }

                    this.meshPaintSelectFacetCount = count;
                    // Texture sizing below is requested only when at least one facet was found.
                    this.initPaintSelectData = (this.meshPaintSelectFacetCount > 0);
                }

                // With zero facets the whole stroke is skipped, including the clear request
                // consumed above.
                if (this.meshPaintSelectFacetCount > 0)
                {
                    if (BeginScene(false))
                    {
                        {
                            // The current render target is saved because both paths switch to
                            // other surfaces and must put it back at the end.
                            Surface prevSurface = Gx.Device.RenderTarget;
                            if (initPaintSelectData)
                            {
                                // The texture side is the smallest power of two whose square holds
                                // every facet. For 1000 facets, sqrt is about 31.6 and log2 of
                                // that is about 4.98, which rounds up to 5, giving a side of 32
                                // and 1024 texels.
                                int textWidth = 1 << ((int)Math.Ceiling(Math.Log(Math.Sqrt(this.meshPaintSelectFacetCount), 2)));

                                // A live texture that is at least this wide is kept, so the
                                // texture never shrinks; otherwise a new one is made.
                                if (paintSelectData.Texture == null ||
                                    paintSelectData.Texture.IsDisposed ||
                                    paintSelectData.Texture.Width < textWidth)
                                {
                                    paintSelectData.Delete();
                                    // Delete releases the old texture and surface before
                                    // replacement. The new one is a single-level 16-bit float
                                    // render target, so surface level 0 is its only level.
                                    paintSelectData.Texture = Gx.Device.CreateTexture(textWidth, textWidth, 1, Usage.RenderTarget, Format.R16F);
                                    paintSelectData.Surface = paintSelectData.Texture.GetSurfaceLevel(0);
                                }
                                // Sizing always forces a clear, so stale marks in a reused texture
                                // do not survive into the new selection.
                                clearData = true;
                                initPaintSelectData = false;
                            }

                            // drawOffScreen stays set through both paths and is reset after
                            // EndScene.
                            this.drawOffScreen = true;
                            // FacetRegion2 paints facets directly into the facet texture. The
                            // shader gets the segment endpoints, the texture width and the radius,
                            // and every visible mesh is drawn with that texture as the target.
                            if (selectionMethod == PickboxFaceSelectionMethod.FacetRegion2)
                            {
                                int textWidth = paintSelectData.Texture.Width;
                                Gx.Device.SetRenderTarget(0, paintSelectData.Surface);
                                // The viewport covers the whole square texture, for example 32 by
                                // 32 for the case above.
                                Gx.Device.Viewport = new Viewport(textWidth, textWidth);
                                var lastProgram = Gx.Device.Program;
                                if (clearData)
                                {
                                    // Clear color 0 marks every facet as unselected; only the
                                    // color is cleared, even though depth 1.0 and stencil 0 are
                                    // passed.
                                    Gx.Device.Clear(ClearFlags.Color, 0, 1.0f, 0);
                                }

                                Gx.Device.SetProgram(Device.ShaderPaintSelectMesh);
                                // Only X and Y of each endpoint reach the shader on this path.
                                Gx.Device.SetPaintSelectMeshInfo(
                                    new Vector4(p0.X, p0.Y, p1.X, p1.Y), textWidth, (float)selectRadius);
                                Gx.Device.BeginProgram();

                                // Consecutive meshes from the same render item share its
                                // transform, so the transform is set only when the item changes.
                                // An identity item after a non-identity one resets with
                                // SetTransform() so the earlier transform does not carry over.
                                RenderPartItem lastTransformRenderItem = null;

                                bool transformSet = false;
                                count = 0;
                                // The transform pushed here is popped after the loop, with
                                // transformSet passed to say whether a part transform is still in
                                // place.
                                PushTransform();
                                foreach (var renderItem in WalkVisibleMeshes(null))
                                {
                                    var meshDisplay = renderItem.actualBodyDisplay;
                                    if (meshDisplay != null)
                                    {
                                        meshDisplay.EnsureGraphics();

                                        if (lastTransformRenderItem != renderItem.item)
                                        {
                                            lastTransformRenderItem = renderItem.item;
                                            if (!lastTransformRenderItem.TransformIsIdentity)
                                            {
                                                transformSet = true;
                                                SetTransform(lastTransformRenderItem.Transform);
                                            }
                                            else if (transformSet)
                                            {
                                                transformSet = false;
                                                SetTransform();
                                            }
                                        }

                                        bool subTransformPushed = false;
                                        // The mesh's own MasterTransform is composed on top of the
                                        // part transform in a nested push and popped right after
                                        // this mesh, so it never applies to the next one.
                                        Matrix m = renderItem.eval.mesh.MasterTransform;
                                        if (!m.IsIdentity)
                                        {
                                            subTransformPushed = true;
                                            PushTransform();
                                            AddTransform(m);
                                        }
                                        foreach (var b in meshDisplay.bodyRendering)
                                        {
                                            // The vertex buffer is bound with a stride three
                                            // vertices wide, and each range is drawn non-indexed
                                            // from its start index.
                                            var vBuffer = meshDisplay.partDisplay.dxFaces.Vertices[(int)b.bufferIndex];
                                            Gx.Device.SetVertexBuffer(
                                                0,
                                                vBuffer,
                                                0,
                                                CustomVertex.PositionNormalTextured3.StrideSize * 3);
                                            Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, (int)b.startIndex, (int)b.primitiveCount);
                                        }

                                        if (subTransformPushed)
                                        {
                                            PopTransform();
                                        }
                                        count += meshDisplay.FacetCount;
                                        // The total is sent after each mesh, so the next mesh is
                                        // drawn while the device holds the facet count of all
                                        // meshes before it.
                                        Gx.Device.SetMeshSelectFacetCount(count);
                                    }
                                }

                                PopTransform(transformSet);

                                Gx.Device.EndProgram();
                                // The program that was active before the stroke is restored so
                                // later scene drawing is unaffected.
                                Gx.Device.SetProgram(lastProgram);

                                if (GraphicsScene.debugSelectFacets)
                                {
                                    textWidth = paintSelectData.Texture.Width;
                                    var facetData = Gx.Device.CreateOffscreenPlainSurface(
                                        textWidth, textWidth, Format.R16F);
                                    if (facetData != null)
                                    {
                                        Gx.Device.GetRenderTargetData(paintSelectData.Surface, facetData);

                                        if (facetData.Lock(null, LockFlags.ReadOnly, out GraphicsBufferR16 lockedData))
                                        {
                                            int p = lockedData.Pitch / 2;
                                            for (int y = 0; y < textWidth; y++)
                                            {
                                                for (int x = 0; x < textWidth; x++)
                                                {
                                                    if (lockedData[(y * p) + x] > 0)
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                            facetData.Unlock();
                                        }
                                        facetData.Dispose();
                                    }
                                }
                            }
                            else
                            {
                                // This path rasterizes the brush in screen space. A scratch color
                                // target and the hit-test depth buffer receive the draws, and the
                                // result is then copied into the facet texture.
                                var rt = TmpTexture;
                                var s = TmpSurface;

                                var zbuff = hitTestZBuffer;

                                // On clear, the facet texture is reset to 0 and the scratch target
                                // and depth buffer are fully cleared. Without a clear, both keep
                                // their contents and the depth pre-pass below is skipped, so its
                                // earlier result is reused.
                                if (clearData)
                                {
                                    Gx.Device.SetRenderTarget(0, paintSelectData.Surface);
                                    Gx.Device.Clear(ClearFlags.Color, 0, 1.0f, 0);

                                    Gx.Device.SetRenderTarget(0, s);
                                    Gx.Device.SetDepthTarget(zbuff);
                                    Gx.Device.Clear(ClearFlags.All, 0, 1.0f, 0);
                                }
                                else
                                {
                                    Gx.Device.SetRenderTarget(0, s);
                                    Gx.Device.SetDepthTarget(zbuff);
                                }

                                // The scene's own viewport is used so that scratch pixels line up
                                // with the screen coordinates p0 and p1.
                                Gx.Device.Viewport = viewPort;

                                var lastProgram = Gx.Device.Program;
                                int lastDepthState = Gx.Device.DepthState;
                                // SetBlendState returns the previous state, which is put back
                                // before the facet pass.
                                int oldBlend = Gx.Device.SetBlendState(Device.BlendStateNoBlendNoWrite);

                                //Draw back faces into z texture
                                if (clearData)
                                {
                                    // The depth pre-pass runs only on clear. It fills the depth
                                    // buffer from all visible meshes with the flat shader under
                                    // depth state 3 and the no-write blend state.
                                    Gx.Device.SetDepthState(Device.DepthState3);
                                    Gx.Device.SetProgram(Device.ShaderBodyFlat);
                                    Gx.Device.BeginProgram();
                                    RenderPartItem lastRenderPartData = null;

                                    // This uses the same per-item transform caching and per-mesh
                                    // MasterTransform nesting as the FacetRegion2 loop.
                                    bool backTransformSet = false;
                                    PushTransform();
                                    foreach (var renderItem in WalkVisibleMeshes(null))
                                    {
                                        var meshDisplay = renderItem.actualBodyDisplay;
                                        if (meshDisplay != null)
                                        {
                                            meshDisplay.EnsureGraphics();

                                            if (lastRenderPartData != renderItem.item)
                                            {
                                                lastRenderPartData = renderItem.item;

                                                if (!lastRenderPartData.TransformIsIdentity)
                                                {
                                                    backTransformSet = true;
                                                    SetTransform(lastRenderPartData.Transform);
                                                }
                                                else if (backTransformSet)
                                                {
                                                    backTransformSet = false;
                                                    SetTransform();
                                                }
                                            }

                                            bool subTransformPushed = false;
                                            Matrix m = renderItem.eval.mesh.MasterTransform;
                                            if (!m.IsIdentity)
                                            {
                                                subTransformPushed = true;
                                                PushTransform();
                                                AddTransform(m);
                                            }

                                            foreach (var indexRange in meshDisplay.bodyRendering)
                                            {
                                                var bufferindex = indexRange.bufferIndex;
                                                var vertexBuffer = meshDisplay.partDisplay.dxFaces.Vertices[bufferindex];
                                                Gx.Device.SetVertexBuffer(
                                                    0,
                                                    vertexBuffer,
                                                    0,
                                                    meshDisplay.strideSize);
                                                Gx.Device.SetIndexBuffer(
                                                meshDisplay.partDisplay.dxFaces.Indices[bufferindex]);

                                                // The vertex count is the buffer's byte size divided
                                                // by the stride; for example, 48000 bytes at a
                                                // 32-byte stride gives 1500 vertices.
                                                Gx.Device.DrawIndexedTriangleList(
                                                    vertexBuffer.Size / meshDisplay.strideSize,
                                                    (int)indexRange.startIndex,
                                                (int)indexRange.primitiveCount);
                                            }

                                            if (subTransformPushed)
                                            {
                                                PopTransform();
                                            }
                                        }
                                    }
                                    PopTransform(backTransformSet);

                                    Gx.Device.EndProgram();
                                }

                                // Depth state 8 applies to the brush line drawn next, which tests
                                // against the depth written by the pre-pass.
                                Gx.Device.SetDepthState(Device.DepthState8);

                                // Both slots are overwritten below with the unprojected endpoints.
                                Point3D[] brush = {p0, p1};
                                {
                                    int brushCount = 0;

                                    Point3D p;
                                    p = p0;
                                    // Each screen endpoint is unprojected at depth 0.5 to get the
                                    // world point that the thick line is drawn through.
                                    p.Z = 0.5;
                                    Unproject(ref p);
                                    brush[brushCount++] = p;

                                    p = p1;
                                    p.Z = 0.5;
                                    Unproject(ref p);
                                    brush[brushCount++] = p;

                                    Gx.Device.BeginThickLine(true, false, false);
                                    Gx.Device.DrawThickPolyLine(
                                        brush, -selectRadius * 2, Color.Red);
                                    Gx.Device.EndThickLine();
                                }

                                // meshSelectionBox holds the stroke's screen bounds, with X and Y
                                // as the minimum and Z and W as the maximum. Each axis is ordered
                                // and then grown by the radius. For p0 (100,50), p1 (40,80) and
                                // radius 5, X 100 and Z 40 swap to 40 and 100, Y 50 and W 80 stay,
                                // and the result is (35,45,105,85).
                                meshSelectionBox.X = (float)p0.X;
                                meshSelectionBox.Y = (float)p0.Y;
                                meshSelectionBox.Z = (float)p1.X;
                                if (meshSelectionBox.Z < meshSelectionBox.X)
                                {
                                    meshSelectionBox.X = meshSelectionBox.Z;
                                    meshSelectionBox.Z = (float)p0.X;
                                }
                                meshSelectionBox.W = (float)p1.Y;
                                if (meshSelectionBox.W < meshSelectionBox.Y)
                                {
                                    meshSelectionBox.Y = meshSelectionBox.W;
                                    meshSelectionBox.W = (float)p0.Y;
                                }
                                meshSelectionBox.X -= selectRadius;
                                meshSelectionBox.Y -= selectRadius;
                                meshSelectionBox.Z += selectRadius;
                                meshSelectionBox.W += selectRadius;

                                //Draw front faces to paint faces to return dehit
                                Gx.Device.SetDepthState(Device.DepthState9);
                                // The facet pass restores the blend state saved before the
                                // pre-pass so its output reaches the scratch target, and it starts
                                // the device facet total at 0 for the first mesh.
                                Gx.Device.SetBlendState(oldBlend);
                                Gx.Device.SetProgram(Device.ShaderPaintMeshFacets);
                                Gx.Device.SetMeshSelectFacetCount(0);
                                Gx.Device.BeginProgram();

                                RenderPartItem lastRenderPart = null;
                                bool transformSet = false;
                                // The front faces are drawn with the same transform handling as
                                // before, under depth state 9, which was set just above.
                                count = 0;
                                PushTransform();
                                foreach (var renderItem in WalkVisibleMeshes(null))
                                {
                                    var meshDisplay = renderItem.actualBodyDisplay;
                                    if (meshDisplay != null)
                                    {
                                        if (lastRenderPart != renderItem.item)
                                        {
                                            lastRenderPart = renderItem.item;

                                            if (!lastRenderPart.TransformIsIdentity)
                                            {
                                                transformSet = true;
                                                SetTransform(lastRenderPart.Transform);
                                            }
                                            else if (transformSet)
                                            {
                                                transformSet = false;
                                                SetTransform();
                                            }
                                        }

                                        bool subTransformPushed = false;
                                        Matrix m = renderItem.eval.mesh.MasterTransform;
                                        if (!m.IsIdentity)
                                        {
                                            subTransformPushed = true;
                                            PushTransform();
                                            AddTransform(m);
                                        }

                                        foreach (var indexRange in meshDisplay.bodyRendering)
                                        {
                                            var bufferindex = indexRange.bufferIndex;
                                            var vertexBuffer = meshDisplay.partDisplay.dxFaces.Vertices[bufferindex];
                                            Gx.Device.SetVertexBuffer(
                                                0,
                                                vertexBuffer,
                                                0,
                                                meshDisplay.strideSize);
                                            Gx.Device.SetIndexBuffer(
                                            meshDisplay.partDisplay.dxFaces.Indices[bufferindex]);

                                            Gx.Device.DrawIndexedTriangleList(
                                                vertexBuffer.Size / meshDisplay.strideSize,
                                                (int)indexRange.startIndex,
                                            (int)indexRange.primitiveCount);
                                        }

                                        if (subTransformPushed)
                                        {
                                            PopTransform();
                                        }
                                        count += meshDisplay.FacetCount;
                                        // As in the other path, the total after each mesh is the
                                        // count the device holds while the next mesh is drawn.
                                        Gx.Device.SetMeshSelectFacetCount(count);
                                    }
                                }

                                PopTransform(transformSet);

                                Gx.Device.EndProgram();

                                Gx.Device.SetDepthState(Device.DepthState10);

                                if (GraphicsScene.debugSelectFacets)
                                {
                                    var facetData = Gx.Device.CreateOffscreenPlainSurface(
                                       rt.Width, rt.Height, Format.A8R8G8B8);
                                    if (facetData != null)
                                    {
                                        Gx.Device.GetRenderTargetData(s, facetData);
                                        if (facetData.Lock(null, LockFlags.ReadOnly, out GraphicsBufferRGBA lockedData))
                                        {
                                            for (int i = 0; i < rt.Width * rt.Height; i++)
                                            {
                                                RGBA data = lockedData[i];

                                                if (data.Alpha != 0)
                                                {
                                                    Trace.WriteLine($"{data.ToString()}");
                                                    break;
                                                }
                                            }
                                            facetData.Unlock();
                                        }
                                        facetData.Dispose();
                                    }
                                }
                                // The depth buffer is unbound before the copy, which draws into
                                // the facet texture with no depth target.
                                Gx.Device.SetDepthTarget(null);

                                {
                                    // The copy pass moves the scratch image into the facet
                                    // texture. ShaderBoxTranslate gets the selection box and
                                    // texture width, the scratch texture is bound as input, and
                                    // draws come from the dynamic vertex buffer with stride 0.
                                    int textWidth = paintSelectData.Texture.Width;
                                    Gx.Device.SetRenderTarget(0, paintSelectData.Surface);
                                    Gx.Device.Viewport = new Viewport(textWidth, textWidth);
                                    Gx.Device.SetProgram(Device.ShaderBoxTranslate);
                                    Gx.Device.SetBoxTranslateMeshFacetsInfo(
                                        meshSelectionBox, textWidth);

                                    var texture = Gx.Device.SetTexture(0, rt);
                                    Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, 0);
                                    Gx.Device.BeginProgram();
                                    // One primitive is drawn per scene pixel; for example, an 800
                                    // by 600 scene gives 480000 primitives.
                                    int pixelcount = this.Width * this.Height;
                                    Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, pixelcount);
                                    Gx.Device.EndProgram();

                                    // The texture, program and depth state saved before the passes
                                    // are restored here.
                                    Gx.Device.SetTexture(0, texture);
                                    Gx.Device.SetProgram(lastProgram);
                                    Gx.Device.SetDepthState(lastDepthState);
                                }
                            }
                            // Both paths end by putting back the saved render target and the scene
                            // viewport.
                            Gx.Device.SetRenderTarget(0, prevSurface);
                            Gx.Device.Viewport = viewPort;
                        }

                        // EndScene pairs with the BeginScene that succeeded above, and only then
                        // is drawOffScreen cleared.
                        EndScene();
                        this.drawOffScreen = false;
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Draws the visible meshes over the scene with a preview shader that samples the facet
        /// texture filled by UpdateMeshPaintSelection, blending on top under depth state 2.
        /// paintSelectData.Texture must already exist, because its width is read unconditionally.
        /// The texture, program, blend and depth state are restored afterwards.
        /// </summary>
        public void PreviewMeshPaintSelection(List<Point3D> brushPath, int radius)
        {
            // The body runs once, because the break at the end ends the loop.
            while (true)
            {
                RenderPartItem lastTransformRenderItem = null;
                bool transformSet = false;
                if (GraphicsScene.debugSelectFacets)
                {
                    int textWidth = paintSelectData.Texture.Width;
                    var facetData = Gx.Device.CreateOffscreenPlainSurface(
                        textWidth, textWidth, Format.R16F);
                    if (facetData != null)
                    {
                        var readCount = 0;

                        Gx.Device.GetRenderTargetData(paintSelectData.Surface, facetData);

                        if (facetData.Lock(null, LockFlags.ReadOnly, out GraphicsBufferR16 lockedData))
                        {
                            int p = lockedData.Pitch / 2;
                            for (int y = 0; y < textWidth; y++)
                            {
                                for (int x = 0; x < textWidth; x++)
                                {
                                    if (lockedData[(y * p) + x] > 0)
                                    {
                                        readCount++;
                                    }
                                }
                            }

                            facetData.Unlock();
                        }
                        facetData.Dispose();
                    }
                }

                // Each setter returns the prior state, which is kept for restoring at the end.
                int blend = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                int depth = Gx.Device.SetDepthState(Device.DepthState2);

                int textureWidth = paintSelectData.Texture.Width;
                var prog = Gx.Device.SetProgram(Device.ShaderPaintSelectMeshPreview);
                // The shader gets the same texture width that was used when the facets were
                // written.
                Gx.Device.SetPaintSelectMeshPreviewInfo(textureWidth);
                var tex = Gx.Device.SetTexture(0, paintSelectData.Texture);
                Gx.Device.BeginProgram();

                int count = 0;
                // Meshes are walked in the same order as when painting, and the running total is
                // sent after each one in the same way, so the counts line up with those used to
                // fill the texture.
                PushTransform();
                foreach (var renderItem in WalkVisibleMeshes(null))
                {
                    var meshDisplay = renderItem.actualBodyDisplay;
                    if (meshDisplay != null)
                    {
                        if (lastTransformRenderItem != renderItem.item)
                        {
                            lastTransformRenderItem = renderItem.item;

                            if (!lastTransformRenderItem.TransformIsIdentity)
                            {
                                transformSet = true;
                                SetTransform(lastTransformRenderItem.Transform);
                            }
                            else if (transformSet)
                            {
                                transformSet = false;
                                SetTransform();
                            }
                        }

                        bool subtransformPushed = false;
                        Matrix m = renderItem.eval.mesh.MasterTransform;
                        if (!m.IsIdentity)
                        {
                            subtransformPushed = true;
                            PushTransform();
                            AddTransform(m);
                        }

                        foreach (var indexRange in meshDisplay.bodyRendering)
                        {
                            var bufferindex = indexRange.bufferIndex;
                            var vertexBuffer = meshDisplay.partDisplay.dxFaces.Vertices[bufferindex];
                            Gx.Device.SetVertexBuffer(
                                0,
                                vertexBuffer,
                                0,
                                meshDisplay.strideSize);
                            Gx.Device.SetIndexBuffer(
                            meshDisplay.partDisplay.dxFaces.Indices[bufferindex]);

                            Gx.Device.DrawIndexedTriangleList(
                                vertexBuffer.Size / meshDisplay.strideSize,
                                (int)indexRange.startIndex,
                                (int)indexRange.primitiveCount);
                        }

                        if (subtransformPushed)
                        {
                            PopTransform();
                        }
                        count += meshDisplay.FacetCount;
                        Gx.Device.SetMeshSelectFacetCount(count);
                    }
                }
                PopTransform(transformSet);

                Gx.Device.EndProgram();

                // The state is restored in this order: texture, program, blend, then depth.
                Gx.Device.SetTexture(0, tex);
                Gx.Device.SetProgram(prog);
                Gx.Device.SetBlendState(blend);
                Gx.Device.SetDepthState(depth);
                break;
            }
        }

        #endregion
    }
}
