/*
 * Selects mesh facets inside a screen-space box or polygon by rendering facet marks on the GPU and
 * reading them back. Both selection entry points build or reuse a cached table of visible mesh
 * displays, and facets are numbered one after another across that table in walk order. Render
 * passes write a mark per selected facet into a square R16F texture held in paintSelectData, which
 * has at least one texel per facet. GetMeshPaintSelection then reads that texture and maps each
 * marked texel back to its mesh and local facet index, building one mesh point per mesh.
 * meshPaintSelectTable, meshPaintSelectFacetCount, initPaintSelectData, paintSelectClearDepth and
 * meshSelectionBox are shared between the calls, so the table must still match the visible meshes
 * when the marks are read.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using System.Drawing;
using OblaLio.Collections;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using System.Drawing.Imaging;
using System.Diagnostics;

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable {
        /// <summary>
        /// Read once when the type is initialised; when the DEBUGFACETS environment variable is
        /// set, both selection paths dump or trace the intermediate hit surface.
        /// </summary>
        private static bool debugSelectFacets = Environment.GetEnvironmentVariable("DEBUGFACETS") != null;

        /// <summary>
        /// Projects the box corners to screen space, marks facets in paintSelectData either by
        /// testing each facet as a point (Crossing) or by painting facet ids and translating
        /// covered pixels (other methods), then decodes the marks. The result is empty when no
        /// visible mesh has facets or the scene cannot begin.
        /// </summary>
        public ICollection<IEvaluation> BoxSelectMeshFacets(IPart part, Point3D p0, Point3D p1, PickboxFaceSelectionMethod selectionMethod, bool partialSelect) {
            for (; ;) {
                int facetCount = 0;
                // A pending request for a full depth and stencil clear is taken once and then
                // reset, so only this call acts on it.
                bool clearDepth = paintSelectClearDepth;
                paintSelectClearDepth = false;
                // The table is built only when it is null, so repeated box selections reuse it
                // until GetMeshPaintSelection is called with clearTable set. Meshes without a
                // display are left out, matching the render loops below, which skip the same
                // bodies.
                if(meshPaintSelectTable == null) {
                    meshPaintSelectTable = new List<Triple<IMesh, MeshDisplay, IMeshPoint>>();
                    foreach(RenderBodyItem renderBody in WalkVisibleMeshes(part)) {
                        MeshDisplay display = (MeshDisplay)renderBody.actualBodyDisplay;
                        if(display != null) {
                            meshPaintSelectTable.Add(new Triple<IMesh, MeshDisplay, IMeshPoint>((IMesh)renderBody.Evaluation, display, null));
                            // Running total of facets; for displays with 100 and 50 facets it ends
                            // at 150, which later sizes the mark texture.
                            facetCount += display.FacetCount;
                        }
                    }
                    this.meshPaintSelectFacetCount = facetCount;
                    // Requests that the mark texture be sized and the depth prepass run on the
                    // next scene that begins.
                    this.initPaintSelectData = this.meshPaintSelectFacetCount > 0;
                }
                // Zero facets (or an empty table) skips all rendering and returns the empty
                // collection.
                if(this.meshPaintSelectFacetCount > 0) {
                    if(BeginScene(false)) {
                        // Set while the passes below draw and cleared after EndScene.
                        drawOffScreen = true;
                        // initPaintSelectData stays set until a scene has begun after the table
                        // was built, so the stored facet total is used here.
                        if(initPaintSelectData) {
                            // Smallest power of two whose square holds every facet: for 1000
                            // facets sqrt is about 31.6, log2 about 4.98, the ceiling 5, so pow2
                            // is 32 and the 32 by 32 texture has 1024 texels.
                            int pow2 = 1 << (int)(Math.Ceiling(Math.Log(Math.Sqrt(this.meshPaintSelectFacetCount), 2)));
                            // The texture is only replaced when absent, disposed or too narrow, so
                            // a larger existing texture is kept and reused.
                            if(paintSelectData.Texture == null || paintSelectData.Texture.IsDisposed || paintSelectData.Texture.Width < pow2) {
                                paintSelectData.Delete();
                                paintSelectData.Texture = Gx.Device.CreateTexture(pow2, pow2, 1, Usage.TEXTUREUSAGE_RENDERTARGET, Format.FMT_R16F);
                                paintSelectData.Surface = paintSelectData.Texture.GetSurfaceLevel(0);
                            }
                            // A new table or texture forces the depth prepass in the window path.
                            clearDepth = true;
                            initPaintSelectData = false;
                        }
                        // Both corners are turned into screen coordinates in place;
                        // meshSelectionBox and the readback test work in these coordinates.
                        Project(ref p0);
                        Project(ref p1);
                        // Crossing tests every facet directly in a shader; the other methods go
                        // through a depth and facet id pass over the screen.
                        if(selectionMethod == PickboxFaceSelectionMethod.Crossing) {
                            int size = paintSelectData.Texture.Width;
                            // Marks go straight into the square mark texture, with a viewport of
                            // its full size so each facet can address its own texel.
                            Gx.Device.SetRenderTarget(0, paintSelectData.Surface);
                            Gx.Device.Viewport = new Viewport(size, size);
                            EffectHandle oldProgram = Gx.Device.Program;
                            // The previous depth state is returned here and restored after the
                            // loop.
                            int oldDepthState = Gx.Device.SetDepthState(Device.DepthState0);
                            Gx.Device.Clear(ClearFlags.Target, 0, 1, 0);
                            // Normalises the box to (minX, minY, maxX, maxY): corners (100, 50)
                            // and (20, 80) give X=20, Y=50, Z=100, W=80.
                            meshSelectionBox.X = (float)p0.X;
                            meshSelectionBox.Y = (float)p0.Y;
                            meshSelectionBox.Z = (float)p1.X;
                            if(meshSelectionBox.Z < meshSelectionBox.X) {
                                meshSelectionBox.X = meshSelectionBox.Z;
                                meshSelectionBox.Z = (float)p0.X;
                            }
                            meshSelectionBox.W = (float)p1.Y;
                            if(meshSelectionBox.W < meshSelectionBox.Y) {
                                meshSelectionBox.Y = meshSelectionBox.W;
                                meshSelectionBox.W = (float)p0.Y;
                            }
                            // partialSelect picks between the partial and the full box shader;
                            // both receive the box and the texture size.
                            EffectHandle program = partialSelect ? Device.ShaderPartialBoxSelectMesh : Device.ShaderBoxSelectMesh;
                            Gx.Device.SetProgram(program);
                            Gx.Device.SetBoxSelectMeshInfo(meshSelectionBox, size);
                            Gx.Device.BeginProgram();
                            RenderPartItem lastRenderPartItem = null;
                            bool isTransformed = false;
                            facetCount = 0;
                            PushTransform();
                            foreach(RenderBodyItem renderBody in WalkVisibleMeshes(part)) {
                                BodyDisplay display = renderBody.actualBodyDisplay;
                                if(display == null) {
                                    continue;
                                }
                                display.EnsureGraphics();
                                // The part transform is only reset when the render part item
                                // changes; identity is reapplied only if an earlier item set a
                                // non-identity transform, which avoids redundant SetTransform
                                // calls for consecutive bodies of one item.
                                if((object)lastRenderPartItem != renderBody.item) {
                                    lastRenderPartItem = renderBody.item;
                                    if(!lastRenderPartItem.TransformIsIdentity) {
                                        isTransformed = true;
                                        SetTransform(lastRenderPartItem.Transform);
                                    }
                                    else if(isTransformed) {
                                        isTransformed = false;
                                        SetTransform(Matrix.Identity);
                                    }
                                }
                                bool pushedTransform = false;
                                // A mesh master transform is layered on top of the part transform
                                // for this body only and popped after its runs are drawn.
                                Matrix masterTransform = renderBody.eval.mesh.MasterTransform;
                                if(!masterTransform.IsIdentity) {
                                    pushedTransform = true;
                                    PushTransform();
                                    AddTransform(masterTransform);
                                }
                                // Each run draws one point per step through its vertex data rather
                                // than triangles, so the shader sees one point per facet.
                                foreach(MeshRenderingRun run in display.bodyRendering) {
                                    VertexBuffer buffer = display.partDisplay.dxFaces.Vertices[(int)run.bufferIndex];
                                    // The stride is three PositionNormalTextured3 vertices, so
                                    // each point advances by three vertices in the buffer.
                                    Gx.Device.SetVertexBuffer(0, buffer, 0, CustomVertex.PositionNormalTextured3.StrideSize * 3);
                                    Gx.Device.DrawPrimitives(PrimitiveType.POINTLIST, (int)run.startIndex, (int)run.primitiveCount);
                                }
                                if(pushedTransform) {
                                    PopTransform();
                                }
                                // The running total is passed after each body, so the next body's
                                // facets are numbered after the facets already drawn, in the same
                                // order as the table.
                                facetCount += display.FacetCount;
                                Gx.Device.SetMeshSelectFacetCount(facetCount);
                            }
                            // Closes the PushTransform made before the loop.
                            PopTransform(isTransformed);
                            Gx.Device.EndProgram();
                            Gx.Device.SetDepthState(oldDepthState);
                            Gx.Device.SetProgram(oldProgram);
                        }
                        else {
                            // Window path: facet ids are painted into the temporary screen-sized
                            // target using the hit test depth buffer, then translated into the
                            // mark texture.
                            Texture hitZTexture = TmpTexture;
                            Surface hitZSurface = TmpSurface;
                            Surface zBuffer = hitTestZBuffer;
                            // The mark texture is cleared first so facets that receive no mark
                            // stay at zero.
                            Gx.Device.SetRenderTarget(0, paintSelectData.Surface);
                            Gx.Device.Clear(ClearFlags.Target, 0, 1, 0);
                            Gx.Device.SetRenderTarget(0, hitZSurface);
                            Gx.Device.SetDepthTarget(zBuffer);
                            Gx.Device.Viewport = viewPort;
                            // Stencil is cleared only on the call that also runs the depth
                            // prepass.
                            ClearFlags flags = clearDepth ? (ClearFlags.Target | ClearFlags.ZBuffer | ClearFlags.Stencil) : (ClearFlags.Target | ClearFlags.ZBuffer);
                            Gx.Device.Clear(flags, 0, 1, 0);
                            EffectHandle oldProgram = Gx.Device.Program;
                            int oldDepthState = Gx.Device.DepthState;
                            // The old blend state is returned and restored before the facet paint
                            // pass.
                            int oldBlendState = Gx.Device.SetBlendState(Device.BlendStateNoBlendNoWrite);
                            RenderPartItem lastRenderPartItem = null;
                            bool isTransformed = false;
                            // Depth prepass: all visible meshes are drawn flat under DepthState3
                            // so the later paint pass is tested against the nearest surfaces.
                            if(clearDepth) {
                                Gx.Device.SetDepthState(Device.DepthState3);
                                Gx.Device.SetProgram(Device.ShaderBodyFlat);
                                Gx.Device.BeginProgram();
                                lastRenderPartItem = null;
                                isTransformed = false;
                                PushTransform();
                                foreach(RenderBodyItem renderBody in WalkVisibleMeshes(part)) {
                                    BodyDisplay display = renderBody.actualBodyDisplay;
                                    if(display == null) {
                                        continue;
                                    }
                                    display.EnsureGraphics();
                                    if((object)lastRenderPartItem != renderBody.item) {
                                        lastRenderPartItem = renderBody.item;
                                        if(!lastRenderPartItem.TransformIsIdentity) {
                                            isTransformed = true;
                                            SetTransform(lastRenderPartItem.Transform);
                                        }
                                        else if(isTransformed) {
                                            isTransformed = false;
                                            SetTransform(Matrix.Identity);
                                        }

                                    }
                                    bool pushedTransform = false;
                                    Matrix masterTransform = renderBody.eval.mesh.MasterTransform;
                                    if(!masterTransform.IsIdentity) {
                                        pushedTransform = true;
                                        PushTransform();
                                        AddTransform(masterTransform);
                                    }
                                    foreach(MeshRenderingRun run in display.bodyRendering) {
                                        int runBufferIndex = run.bufferIndex;
                                        VertexBuffer faceBuffer = display.partDisplay.dxFaces.Vertices[(int)runBufferIndex];
                                        Gx.Device.SetVertexBuffer(0, faceBuffer, 0, display.strideSize);
                                        Gx.Device.SetIndexBuffer(display.partDisplay.dxFaces.Indices[runBufferIndex]);
                                        // The vertex count is the buffer size divided by the
                                        // display stride: a 96000 byte buffer with a 32 byte
                                        // stride gives 3000 vertices.
                                        Gx.Device.DrawIndexedTriangleList(faceBuffer.Size / display.strideSize, (int)run.startIndex, (int)run.primitiveCount);
                                    }
                                    if(pushedTransform) {
                                        PopTransform();
                                    }
                                }
                                PopTransform(isTransformed);
                                Gx.Device.EndProgram();
                            }
                            // Draws the projected box as a four-vertex triangle strip of
                            // pre-transformed vertices at depth 0, while the blend state set above
                            // is still in effect.
                            Gx.Device.SetDepthState(Device.DepthState8);
                            Gx.Device.SetProgram(Device.ShaderTransformedColored);
                            Gx.Device.BeginProgram();
                            GraphicsBufferTransformedColored points = Gx.Device.DynamicTransformedColored;
                            Gx.Device.Dynamic.Lock(4, points);
                            // Corners in strip order: (p0.X,p0.Y), (p1.X,p0.Y), (p0.X,p1.Y),
                            // (p1.X,p1.Y), which covers the rectangle with two triangles.
                            points[0] = new CustomVertex.TransformedColored((float)p0.X, (float)p0.Y, 0, 1, -1);
                            points[1] = new CustomVertex.TransformedColored((float)p1.X, (float)p0.Y, 0, 1, -1);
                            points[2] = new CustomVertex.TransformedColored((float)p0.X, (float)p1.Y, 0, 1, -1);
                            points[3] = new CustomVertex.TransformedColored((float)p1.X, (float)p1.Y, 0, 1, -1);
                            Gx.Device.Dynamic.Unlock();
                            Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.TransformedColored.StrideSize);
                            Gx.Device.DrawPrimitives(PrimitiveType.TRIANGLESTRIP, 0, 4);
                            Gx.Device.EndProgram();
                            // Same min/max normalisation as in the Crossing branch; the box
                            // translate shader and the readback vertex test both use it.
                            meshSelectionBox.X = (float)p0.X;
                            meshSelectionBox.Y = (float)p0.Y;
                            meshSelectionBox.Z = (float)p1.X;
                            if(meshSelectionBox.Z < meshSelectionBox.X) {
                                meshSelectionBox.X = meshSelectionBox.Z;
                                meshSelectionBox.Z = (float)p0.X;
                            }
                            meshSelectionBox.W = (float)p1.Y;
                            if(meshSelectionBox.W < meshSelectionBox.Y) {
                                meshSelectionBox.Y = meshSelectionBox.W;
                                meshSelectionBox.W = (float)p0.Y;
                            }
                            // Facet paint pass: blending is restored and each facet is drawn with
                            // its id under DepthState9.
                            Gx.Device.SetDepthState(Device.DepthState9);
                            Gx.Device.SetBlendState(oldBlendState);
                            Gx.Device.SetProgram(Device.ShaderPaintMeshFacets);
                            // Numbering starts at zero and advances by each body's facet count,
                            // matching the table order decoded in GetMeshPaintSelection.
                            Gx.Device.SetMeshSelectFacetCount(0);
                            Gx.Device.BeginProgram();
                            lastRenderPartItem = null;
                            isTransformed = false;
                            facetCount = 0;
                            PushTransform();
                            foreach(RenderBodyItem renderBody in WalkVisibleMeshes(part)) {
                                BodyDisplay display = renderBody.actualBodyDisplay;
                                if(display == null) {
                                    continue;
                                }
                                // Same per-item transform caching as in the prepass.
                                if((object)lastRenderPartItem != renderBody.item) {
                                    lastRenderPartItem = renderBody.item;
                                    if(!lastRenderPartItem.TransformIsIdentity) {
                                        isTransformed = true;
                                        SetTransform(lastRenderPartItem.Transform);
                                    }
                                    else if(isTransformed) {
                                        isTransformed = false;
                                        SetTransform(Matrix.Identity);
                                    }

                                }
                                bool pushedTransform = false;
                                Matrix masterTransform = renderBody.eval.mesh.MasterTransform;
                                if(!masterTransform.IsIdentity) {
                                    pushedTransform = true;
                                    PushTransform();
                                    AddTransform(masterTransform);
                                }
                                foreach(MeshRenderingRun run in display.bodyRendering) {
                                    int runBufferIndex = run.bufferIndex;
                                    VertexBuffer faceBuffer = display.partDisplay.dxFaces.Vertices[(int)runBufferIndex];
                                    Gx.Device.SetVertexBuffer(0, faceBuffer, 0, display.strideSize);
                                    Gx.Device.SetIndexBuffer(display.partDisplay.dxFaces.Indices[runBufferIndex]);
                                    Gx.Device.DrawIndexedTriangleList(faceBuffer.Size / display.strideSize, (int)run.startIndex, (int)run.primitiveCount);
                                }
                                if(pushedTransform) {
                                    PopTransform();
                                }
                                // After the last body this equals meshPaintSelectFacetCount when
                                // the visible meshes still match the table.
                                facetCount += display.FacetCount;
                                Gx.Device.SetMeshSelectFacetCount(facetCount);
                            }
                            PopTransform(isTransformed);
                            Gx.Device.EndProgram();
                            Gx.Device.SetDepthState(Device.DepthState10);
                            // Copies the hit surface into a 32-bit ARGB offscreen surface and
                            // saves it as a PNG image for inspection.
                            if(debugSelectFacets) {
                                using(Surface surface = Gx.Device.CreateOffscreenPlainSurface(hitZTexture.Width, hitZTexture.Height, Format.FMT_A8R8G8B8)) {
                                    if(surface != null) {
                                        Gx.Device.GetRenderTargetData(hitZSurface, surface);
                                        using(GraphicsBuffer buffer = surface.Lock(null, LockFlags.DISCARD)) {
                                            if(buffer.Pitch != 0) {
                                                Bitmap bitmap = new Bitmap(hitZTexture.Width, hitZTexture.Height, buffer.Pitch, PixelFormat.Format32bppArgb, buffer.DataBuffer);
                                                bitmap.Save("c:/000.png", ImageFormat.Png);
                                            }
                                            surface.Unlock();
                                        }
                                    }
                                }
                            }
                            // The depth target is detached because the translate pass draws into
                            // the square mark texture instead.
                            Gx.Device.SetDepthTarget(null);
                            int size = paintSelectData.Texture.Width;
                            Gx.Device.SetRenderTarget(0, paintSelectData.Surface);
                            Gx.Device.Viewport = new Viewport(size, size);
                            // ShaderBoxTranslate reads the hit texture at slot 0 and writes marks
                            // into the mark texture using the box and texture size.
                            Gx.Device.SetProgram(Device.ShaderBoxTranslate);
                            Gx.Device.SetBoxTranslateMeshFacetsInfo(meshSelectionBox, size);
                            Texture oldHitTestTexture = Gx.Device.SetTexture(0, hitZTexture);
                            // No vertex data is read; a zero stride and the point index drive the
                            // shader.
                            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, 0);
                            Gx.Device.BeginProgram();
                            // One point per screen pixel: an 800 by 600 view draws 480000 points.
                            int pointCount = Width * Height;
                            Gx.Device.DrawPrimitives(PrimitiveType.POINTLIST, 0, pointCount);
                            Gx.Device.EndProgram();
                            Gx.Device.SetTexture(0, oldHitTestTexture);
                            Gx.Device.SetProgram(oldProgram);
                            Gx.Device.SetDepthState(oldDepthState);
                        }
                        // drawOffScreen is cleared only after the scene ends.
                        EndScene();
                        drawOffScreen = false;
                        // Crossing always decodes with partialSelect false; GetMeshPaintSelection
                        // skips its vertex test for Crossing anyway. The table is kept for later
                        // calls.
                        return GetMeshPaintSelection(selectionMethod, partialSelect && !(selectionMethod == PickboxFaceSelectionMethod.Crossing), false);
                    }
                }
                // Reached when there are no facets to mark or BeginScene fails.
                return EmptyCollection<IEvaluation>.Default;
            }
        }

        /// <summary>
        /// Like the window path of BoxSelectMeshFacets but without a box: facet ids are painted to
        /// the hit surface and translated into the mark texture, and GetMeshPolySelection turns
        /// them into the selection using the polygon and its plane transform.
        /// </summary>
        public ICollection<IEvaluation> PolySelectMeshFacets(IPart part, ICollection<IList<Point3D>> poly, Matrix transformToPolygonPlane, PickboxFaceSelectionMethod selectionMethod, bool partialSelect) {
            for(; ;) {
                int facetCount = 0;
                bool clearDepth = paintSelectClearDepth;
                paintSelectClearDepth = false;
                // Crossing is not handled here and returns an empty collection without touching
                // the table.
                if(selectionMethod != PickboxFaceSelectionMethod.Crossing) {
                    if(meshPaintSelectTable == null) {
                        meshPaintSelectTable = new List<Triple<IMesh, MeshDisplay, IMeshPoint>>();
                        foreach(RenderBodyItem renderBody in WalkVisibleMeshes(part)) {
                            MeshDisplay display = (MeshDisplay)renderBody.actualBodyDisplay;
                            if(display != null) {
                                meshPaintSelectTable.Add(new Triple<IMesh, MeshDisplay, IMeshPoint>((IMesh)renderBody.Evaluation, display, null));
                                facetCount += display.FacetCount;
                            }
                        }
                        this.meshPaintSelectFacetCount = facetCount;
                        this.initPaintSelectData = this.meshPaintSelectFacetCount > 0;
                    }
                    if(this.meshPaintSelectFacetCount > 0) {
                        if(BeginScene(false)) {
                            drawOffScreen = true;
                            Surface zBuffer = hitTestZBuffer;
                            // Same texture sizing as in BoxSelectMeshFacets: for 1000 facets the
                            // texture is 32 by 32.
                            if(initPaintSelectData) {
                                int pow2 = 1 << (int)(Math.Ceiling(Math.Log(Math.Sqrt(this.meshPaintSelectFacetCount), 2)));
                                if(paintSelectData.Texture == null || paintSelectData.Texture.IsDisposed || paintSelectData.Texture.Width < pow2) {
                                    paintSelectData.Delete();
                                    paintSelectData.Texture = Gx.Device.CreateTexture(pow2, pow2, 1, Usage.TEXTUREUSAGE_RENDERTARGET, Format.FMT_R16F);
                                    paintSelectData.Surface = paintSelectData.Texture.GetSurfaceLevel(0);
                                }
                                clearDepth = true;
                                initPaintSelectData = false;
                            }
                            Texture hitZTexture = TmpTexture;
                            Surface hitZSurface = TmpSurface;
                            // The previous render target is kept and restored after the translate
                            // pass, together with the scene viewport.
                            Surface old = Gx.Device.SetRenderTarget(0, paintSelectData.Surface);
                            Gx.Device.Clear(ClearFlags.Target, 0, 1, 0);
                            Gx.Device.SetRenderTarget(0, hitZSurface);
                            Gx.Device.SetDepthTarget(zBuffer);
                            Gx.Device.Viewport = viewPort;
                            ClearFlags flags = clearDepth ? (ClearFlags.Target | ClearFlags.ZBuffer | ClearFlags.Stencil) : (ClearFlags.Target | ClearFlags.ZBuffer);
                            Gx.Device.Clear(flags, 0, 1, 0);
                            EffectHandle oldProgram = Gx.Device.Program;
                            int oldDepthState = Gx.Device.DepthState;
                            // No-write blend state for the depth prepass; the old state is
                            // restored before painting.
                            int oldBlendState = Gx.Device.SetBlendState(Device.BlendStateNoBlendNoWrite);
                            RenderPartItem lastRenderPartItem = null;
                            bool isTransformed = false;
                            // Depth prepass, run only on the first scene after the table or
                            // texture was set up, or when a clear was requested.
                            if(clearDepth) {
                                Gx.Device.SetDepthState(Device.DepthState3);
                                Gx.Device.SetProgram(Device.ShaderBodyFlat);
                                Gx.Device.BeginProgram();
                                lastRenderPartItem = null;
                                isTransformed = false;
                                PushTransform();
                                foreach(RenderBodyItem renderBody in WalkVisibleMeshes(part)) {
                                    BodyDisplay display = renderBody.actualBodyDisplay;
                                    if(display == null) {
                                        continue;
                                    }
                                    display.EnsureGraphics();
                                    if((object)lastRenderPartItem != renderBody.item) {
                                        lastRenderPartItem = renderBody.item;
                                        if(!lastRenderPartItem.TransformIsIdentity) {
                                            isTransformed = true;
                                            SetTransform(lastRenderPartItem.Transform);
                                        }
                                        else if(isTransformed) {
                                            isTransformed = false;
                                            SetTransform(Matrix.Identity);
                                        }

                                    }
                                    bool pushedTransform = false;
                                    Matrix masterTransform = renderBody.eval.mesh.MasterTransform;
                                    if(!masterTransform.IsIdentity) {
                                        pushedTransform = true;
                                        PushTransform();
                                        AddTransform(masterTransform);
                                    }
                                    foreach(MeshRenderingRun run in display.bodyRendering) {
                                        int runBufferIndex = run.bufferIndex;
                                        VertexBuffer faceBuffer = display.partDisplay.dxFaces.Vertices[(int)runBufferIndex];
                                        Gx.Device.SetVertexBuffer(0, faceBuffer, 0, display.strideSize);
                                        Gx.Device.SetIndexBuffer(display.partDisplay.dxFaces.Indices[runBufferIndex]);
                                        Gx.Device.DrawIndexedTriangleList(faceBuffer.Size / display.strideSize, (int)run.startIndex, (int)run.primitiveCount);
                                    }
                                    if(pushedTransform) {
                                        PopTransform();
                                    }
                                }
                                PopTransform(isTransformed);
                                Gx.Device.EndProgram();
                            }
                            // Paint pass under DepthState2; there is no box quad here, so the
                            // whole viewport is eligible.
                            Gx.Device.SetDepthState(Device.DepthState2);
                            Gx.Device.SetBlendState(oldBlendState);
                            // Facet ids are numbered from zero in table order, the same numbering
                            // used by the box path.
                            Gx.Device.SetProgram(Device.ShaderPaintMeshFacets);
                            Gx.Device.SetMeshSelectFacetCount(0);
                            Gx.Device.BeginProgram();
                            lastRenderPartItem = null;
                            isTransformed = false;
                            facetCount = 0;
                            PushTransform();
                            foreach(RenderBodyItem renderBody in WalkVisibleMeshes(part)) {
                                BodyDisplay display = renderBody.actualBodyDisplay;
                                if(display == null) {
                                    continue;
                                }
                                if((object)lastRenderPartItem != renderBody.item) {
                                    lastRenderPartItem = renderBody.item;
                                    if(!lastRenderPartItem.TransformIsIdentity) {
                                        isTransformed = true;
                                        SetTransform(lastRenderPartItem.Transform);
                                    }
                                    else if(isTransformed) {
                                        isTransformed = false;
                                        SetTransform(Matrix.Identity);
                                    }

                                }
                                bool pushedTransform = false;
                                Matrix masterTransform = renderBody.eval.mesh.MasterTransform;
                                if(!masterTransform.IsIdentity) {
                                    pushedTransform = true;
                                    PushTransform();
                                    AddTransform(masterTransform);
                                }
                                foreach(MeshRenderingRun run in display.bodyRendering) {
                                    int runBufferIndex = run.bufferIndex;
                                    VertexBuffer faceBuffer = display.partDisplay.dxFaces.Vertices[(int)runBufferIndex];
                                    Gx.Device.SetVertexBuffer(0, faceBuffer, 0, display.strideSize);
                                    Gx.Device.SetIndexBuffer(display.partDisplay.dxFaces.Indices[runBufferIndex]);
                                    Gx.Device.DrawIndexedTriangleList(faceBuffer.Size / display.strideSize, (int)run.startIndex, (int)run.primitiveCount);
                                }
                                if(pushedTransform) {
                                    PopTransform();
                                }
                                facetCount += display.FacetCount;
                                Gx.Device.SetMeshSelectFacetCount(facetCount);
                            }
                            PopTransform(isTransformed);
                            Gx.Device.EndProgram();
                            // Traces the first texel of the hit surface whose alpha is non-zero,
                            // then stops scanning.
                            if(debugSelectFacets) {
                                using(Surface surface = Gx.Device.CreateOffscreenPlainSurface(hitZTexture.Width, hitZTexture.Height, Format.FMT_A8R8G8B8)) {
                                    if(surface != null) {
                                        Gx.Device.GetRenderTargetData(hitZSurface, surface);
                                        GraphicsBufferRGBA buffer;
                                        if(surface.Lock(null, LockFlags.DISCARD, out buffer)) {
                                            for(int i = 0; i < hitZTexture.Width * hitZTexture.Height; i++) {
                                                RGBA buf = buffer[i];
                                                if(buf.Alpha != 0) {
                                                    Trace.WriteLine(string.Format("{0}", buf.ToString()));
                                                    break;
                                                }
                                            }
                                            surface.Unlock();
                                        }
                                    }
                                }
                            }
                            // Depth target is detached before rendering into the square mark
                            // texture.
                            Gx.Device.SetDepthTarget(null);

                            int size = paintSelectData.Texture.Width;
                            Gx.Device.SetRenderTarget(0, paintSelectData.Surface);
                            Gx.Device.Viewport = new Viewport(size, size);
                            // ShaderPolyTranslate takes only the texture size; the polygon itself
                            // is applied later in GetMeshPolySelection.
                            Gx.Device.SetProgram(Device.ShaderPolyTranslate);
                            Gx.Device.SetTranslateMeshFacetsInfo(size);
                            Texture oldHitTestTexture = Gx.Device.SetTexture(0, hitZTexture);
                            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, 0);
                            Gx.Device.BeginProgram();
                            // One point per screen pixel, reading the hit texture at slot 0.
                            int pointCount = Width * Height;
                            Gx.Device.DrawPrimitives(PrimitiveType.POINTLIST, 0, pointCount);
                            Gx.Device.EndProgram();
                            Gx.Device.SetTexture(0, oldHitTestTexture);
                            Gx.Device.SetProgram(oldProgram);
                            Gx.Device.SetDepthState(oldDepthState);
                            // Unlike the box path, the previous render target and the scene
                            // viewport are put back before the scene ends.
                            Gx.Device.SetRenderTarget(0, old);
                            Gx.Device.Viewport = this.viewPort;
                            EndScene();
                            drawOffScreen = false;
                            // The table is not cleared here, so later calls reuse it.
                            return GetMeshPolySelection(poly, transformToPolygonPlane);
                        }
                    }
                }
                // Reached for Crossing, for zero facets, or when BeginScene fails.
                return EmptyCollection<IEvaluation>.Default;
            }
        }

        /// <summary>
        /// Reads the R16F mark texture back to the CPU and turns every marked texel into a facet of
        /// one mesh point per mesh. It needs a non-empty table built by a selection call, because
        /// it indexes the table from its first entry, and meshSelectionBox set by the box path when
        /// the vertex test runs. clearTable set to true drops the table so the next selection
        /// rebuilds it.
        /// </summary>
        public ICollection<IEvaluation> GetMeshPaintSelection(PickboxFaceSelectionMethod selectionMethod, bool partialSelect, bool clearTable) {
            for(; ;) {
                List<IEvaluation> selection = new List<IEvaluation>();
                // The mark texture is square, so its width is also the number of facets per row.
                int size = paintSelectData.Texture.Width;
                using(Surface surface = Gx.Device.CreateOffscreenPlainSurface(size, size, Format.FMT_R16F)) {
                    if(surface != null) {
                        // Copies the render target into a CPU-lockable surface of the same size
                        // and format.
                        Gx.Device.GetRenderTargetData(paintSelectData.Surface, surface);
                        GraphicsBufferR16 buffer;
                        if(surface.Lock(null, LockFlags.DISCARD, out buffer)) {
                            IMeshPoint selectPoint = null;
                            // Decoding starts on the first table entry; endCount is the first
                            // facet number past the current mesh and facetStep is the first facet
                            // number of it.
                            IMesh cur = meshPaintSelectTable[0].First;
                            MeshDisplay display = meshPaintSelectTable[0].Second;
                            int endCount = display.FacetCount;
                            int facetStep = 0;
                            // Facet vertices are mapped to world space by the master transform,
                            // preceded by the occurrence's TransformFromMaster when the mesh is an
                            // occurrence.
                            Matrix matrix = cur.MasterTransform;
                            ITransformOcc transformOccurrence = cur as ITransformOcc;
                            if(transformOccurrence != null) {
                                matrix = transformOccurrence.TransformFromMaster * matrix;
                            }
                            // The locked pitch is in bytes; dividing by the 2-byte texel size
                            // gives texels per row.
                            int pitch = buffer.Pitch / sizeof(ushort);
                            for(int facet = 0, listIndex = 0; facet < meshPaintSelectFacetCount; ++facet) {
                                // Facet f lives at row f / size, column f % size: with size 32,
                                // facet 70 reads row 2, column 6, at index 2 * pitch + 6. Only
                                // values above zero count as marked.
                                if(buffer[(facet / size) * pitch + (facet % size)] > 0)
                                {
                                    // Facets are scanned in ascending order, so the table is only
                                    // ever walked forward, and only when a marked facet passes the
                                    // current mesh.
                                    if(facet >= endCount) {
                                        do {
                                            ++listIndex;
                                            cur = meshPaintSelectTable[listIndex].First;
                                            matrix = cur.MasterTransform;
                                            transformOccurrence = cur as ITransformOcc;
                                            if(transformOccurrence != null) {
                                                matrix = transformOccurrence.TransformFromMaster * matrix;
                                            }
                                            display = meshPaintSelectTable[listIndex].Second;
                                            // With meshes of 100, 50 and 200 facets, facet 170
                                            // moves past endCount 100 and then 150, landing on the
                                            // third mesh with facetStep 150 and endCount 350.
                                            facetStep = endCount;
                                            endCount += display.FacetCount;
                                        } while(facet >= endCount);
                                        selectPoint = null;
                                    }
                                    // Local facet index within the current mesh: 170 - 150 = 20 in
                                    // the example above.
                                    int index = facet - facetStep;
                                    Point3D p0, p1, p2;
                                    // For full window selection every vertex must project inside
                                    // the box, or the facet is skipped; partial selection and
                                    // Crossing rely only on the GPU mark. Vertices are transformed
                                    // and tested one at a time so that an outside vertex stops the
                                    // work early.
                                    if(!partialSelect && selectionMethod != PickboxFaceSelectionMethod.Crossing && display.TryGetMeshFacet(index, out p0, out p1, out p2)) {
                                        p0 = matrix * p0;
                                        Project(ref p0);
                                        if(p0.X < meshSelectionBox.X || p0.X > meshSelectionBox.Z || p0.Y < meshSelectionBox.Y || p0.Y > meshSelectionBox.W) {
                                            continue;
                                        }
                                        p1 = matrix * p1;
                                        Project(ref p1);
                                        if(p1.X < meshSelectionBox.X || p1.X > meshSelectionBox.Z || p1.Y < meshSelectionBox.Y || p1.Y > meshSelectionBox.W) {
                                            continue;
                                        }
                                        p2 = matrix * p2;
                                        Project(ref p2);
                                        if(p2.X < meshSelectionBox.X || p2.X > meshSelectionBox.Z || p2.Y < meshSelectionBox.Y || p2.Y > meshSelectionBox.W) {
                                            continue;
                                        }
                                    }
                                    // The first accepted facet of each mesh creates its mesh point
                                    // at that facet's centre; selectPoint is reset whenever the
                                    // mesh changes, so each mesh yields one entry in the result.
                                    if(selectPoint == null) {
                                        Point3D center = display.GetMeshFacetCenter(index);
                                        MeshHitInfoInternal hitInfo = MeshHitInfoInternal.CreateAreaHitInfo(center, 0, index);
                                        ITrimmedCurve curve = TrimmedCurve.Create(new PointGeometryCurve(center));
                                        selectPoint = (IMeshPoint)MeshPoint.Create(cur, hitInfo, curve);
                                        // The point is mapped to the equivalent occurrence of the
                                        // current mesh before it is added.
                                        selectPoint = Occurrence.GetEquivalentOccurrence(cur, selectPoint);
                                        selection.Add(selectPoint);
                                    }
                                    // Every accepted facet, including the first, is recorded on
                                    // the mesh's point by its local index.
                                    selectPoint.AddFacet(index);
                                }
                            }
                            surface.Unlock();
                        }
                    }
                }
                // Dropping the table makes the next box or polygon selection rebuild it and redo
                // the texture sizing and depth prepass.
                if(clearTable) {
                    meshPaintSelectTable = null;
                }
                return selection;
            }
        }
    }
}
