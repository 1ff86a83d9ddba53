/*
 * Provides debug-only drawing helpers and the path that renders mesh bodies and mesh edges for the
 * graphics scene. Methods marked Conditional("DEBUG") have their call sites compiled only in debug
 * builds. DebugDrawStuff hands its argument list to DebugDrawSomething, which leads to
 * DoDebugDrawStuff. DrawMeshes picks one shader program and then draws a range of RenderBodyItems
 * through DrawMeshItemInternal; DrawMeshItemEdgesInternal does the same for edges through
 * DrawMeshEdges. These routines share cached device state in fields such as lastBodyColor,
 * lastBodyTexture, lastFinishStyle and lastEdgeColor, so repeated settings are skipped. DrawMeshes
 * changes bodyAlpha while it runs and restores it at the end. The file also writes selected facets
 * to a binary file, saves the scene as glTF and creates mesh point displays on demand, caching
 * them.
 */
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        // These are for debugging purposes only
        [Conditional("DEBUG")]
        public void DoDebugDrawTrimmedCurve(Matrix trans, ITrimmedCurve trimCurve, Color color, float width)
        {
            // A null curve returns before any work is done. The rest runs inside a try, so any
            // modeler exception is swallowed and a debug call cannot disturb its caller.
            if (trimCurve == null)
                return;

            try
            {
                // The curve may also be an edge, and a deleted edge returns before any of its
                // geometry is queried.
                var edge = trimCurve as IEdge;
                if (edge != null && edge.IsDeleted)
                    return;

                trimCurve.GetPolyline(PolylineAccuracy.Preview);
            }
            catch (Exception)
            {
                // do nothing
            }
        }

        /// <summary>
        /// With Conditional("DEBUG"), both the call and the evaluation of its arguments disappear
        /// from builds without the DEBUG symbol.
        /// </summary>
        [Conditional("DEBUG")]
        public void DoDebugDrawFace(Matrix trans, IFace face, Color color)
        {
            // A null or deleted face returns before the try block is entered.
            if (face == null || face.IsDeleted)
                return;

            try
            {
                foreach (var edge in face.Edges)
                {
                }

                // Silhouette edges are requested only for faces whose surface type is valid.
                if (face.SurfaceType != SurfaceType.Invalid)
                {
                    // The combined transform (trans times Projection) is inverted and applied to
                    // the screen Z axis, which gives the viewing direction in the face's own
                    // coordinates.
                    var view = (trans * Projection).Inverse * Direction.DirZ;

                    // The returned collection may be null, so it is checked before it is
                    // enumerated.
                    ICollection<ITrimmedCurve> silhouetteEdges = face.GetSilhouetteEdges(view);
                    if (silhouetteEdges != null)
                    {
                        foreach (var edge in silhouetteEdges)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
                // do nothing
            }
        }

        [Conditional("DEBUG")]
        public void DoDebugDrawSurfaceGrid(Matrix trans, IFace face, Color color)
        {
            if (face == null || face.IsDeleted)
                return;
        }

        [Conditional("DEBUG")]
        public void DoDebugDrawBody(Matrix trans, ISolidBody body, Color color)
        {
        }

        /// <summary>
        /// An InvalidCastException from the cast to IBodyWithEdgesInternal, or any modeler failure,
        /// is caught by the handler at the end.
        /// </summary>
        [Conditional("DEBUG")]
        public void DoDebugDrawBody(Matrix trans, ISolidBody body, Color color, float width)
        {
            if (body == null || body.IsDeleted)
                return;

            try
            {
                foreach (var edge in ((IBodyWithEdgesInternal)body).Edges)
                {
                }


                // CreateWire works on a list of BodyWithTransformation entries and stores its
                // result on each entry, so bodyTrans is kept in order to read WireRendering
                // afterwards.
                var list = new List<BodyWithTransformation>();

                var bodyTrans = new BodyWithTransformation(body);
                list.Add(bodyTrans);

                RenderingModeQualityFlags nextQualityFlags;
                // Wires are built in cross-section mode, using only the rotation part of the
                // object-to-projection transform. The out quality flags are required by the call
                // signature.
                DefaultModeler.Modeler.CreateWire(RenderingMode.CrossSection, 0, (trans * Projection).RotationElement, false, true, false, null, list, out nextQualityFlags);

                // The null-conditional yields null when no wire rendering was produced, and the
                // loop is then skipped.
                var wires = bodyTrans.WireRendering?.WireRendering;
                if (wires != null)
                {
                    foreach (var kvp in wires)
                    {
                    }
                }
            }
            catch (Exception)
            {
                // do nothing
            }
        }

        /// <summary>
        /// Works through the arguments from left to right. A Color or Matrix becomes the current
        /// state for the items after it, starting from Wheat and identity. For example, (Color.Red,
        /// face1, Color.Blue, face2) draws face1 in red and face2 in blue.
        /// </summary>
        protected void DoDebugDrawStuff(params object[] itemsOrColors)
        {
            var colors = System.Drawing.Color.Wheat;
            var trans = Matrix.Identity;
            foreach (var obj in itemsOrColors)
            {
                // Each item has its own try, so an exception from one item does not stop the items
                // after it.
                try
                {
                    // The checks are separate ifs rather than an else-if chain, so one object can
                    // pass through several branches in this order.
                    if (obj is Color) colors = (Color)obj;
                    if (obj is Matrix) trans = (Matrix)obj;

                    if (obj is IEvaluation)
                    {
                        var eval = (IEvaluation)obj;
                        // A deleted evaluation continues to the next item, which also skips the
                        // enumerable branch below for it.
                        if (eval.IsDeleted)
                            continue;
                        // Evaluations are highlighted with a face-type selection style in the
                        // current color and the device's highlight shader.
                        var selstel = new SelectionStyle(SelectionType.Face, colors, GraphicsScene.graphicsDevice.ShaderHighLight);

                        this.DrawObject(eval, selstel);
                    }

                    if (obj is CompositeCurve)
                    {
                        var cCurve = (CompositeCurve)obj;

                        if (cCurve.TrimmedCurves != null)
                            foreach (var trimmedCurve in cCurve.TrimmedCurves)
                            {
                            }
                    }

                    // Point arrays continue here, before the IEnumerable branch at the end, so
                    // they are not recursed into point by point.
                    if (obj is Point3D[])
                        continue;

                    if (obj is IFin)
                    {
                        var fin = obj as IFin;
                        if (fin.IsDeleted)
                            continue;
                    }

                    if (obj is IModelerSurface)
                    {
                        // Modeler surfaces are shown by drawing their control points.
                        DebugDrawControlPoints(obj as IModelerSurface);
                    }

                    if (obj is IPlane)
                    {
                        try
                        {
                            var plane = obj as IPlane;

                            // The viewport centre is taken at depth 0 and at depth 1 and
                            // unprojected, which gives two points on the view ray through the
                            // middle of the screen.
                            var pt = new Point3D(Width / 2, Height / 2, 0.0);
                            var ptFar = new Point3D(Width / 2, Height / 2, 1.0);
                            Unproject(ref pt);
                            Unproject(ref ptFar);

                            // The pixel size is measured at the near point. Then both points are
                            // moved into the frame of trans by its inverse, and the pixel size is
                            // divided by its scale, so all three share one coordinate system.
                            var psize = GetPixelSize(pt);
                            pt = trans.Inverse * pt;
                            ptFar = trans.Inverse * ptFar;
                            psize = psize / trans.Scale;
                            var dir = (ptFar - pt).Direction;

                            // A zero direction happens when both points unproject to the same
                            // place; no grid is built then.
                            if (!dir.IsZero)
                            {
                                Point3D p;
                                // The grid is centred where the view ray meets the plane. When
                                // there is no intersection, the near point is projected onto the
                                // plane instead.
                                if (!plane.TryGetPointInPlane(new Line(pt, dir), out p))
                                {
                                    p = plane.ProjectPoint(pt).Point;
                                }

                                // Each step is a tenth of the viewport's larger side in model
                                // units. For example, a 1000 by 800 viewport with psize 0.01 gives
                                // step 1.0. With nStep 2, i runs from -2 to 2, giving five lines
                                // in each direction across a 4 by 4 cell square.
                                var step = 0.1 * psize * Math.Max(Width, Height);
                                var nStep = 2;

                                for (var i = -nStep; i <= nStep; i++)
                                {
                                    var px = p + (i * step) * plane.DirX;
                                    var py = p + (i * step) * plane.DirY;

                                    // lineX passes through px, which is offset along DirX, and
                                    // runs parallel to DirY for nStep steps each way; lineY is the
                                    // same with the axes swapped.
                                    var lineX = new[] { px + nStep * step * plane.DirY, px - nStep * step * plane.DirY };
                                    var lineY = new[] { py + nStep * step * plane.DirX, py - nStep * step * plane.DirX };
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // do nothing
                        }
                    }

                    // Each element is drawn by a recursive call that first receives the current
                    // matrix and color. Nested elements therefore inherit the state, while Color
                    // or Matrix values inside them do not leak back to this level.
                    if (obj is System.Collections.IEnumerable)
                        foreach (var single in (obj as System.Collections.IEnumerable))
                        {
                            DoDebugDrawStuff(trans, colors, single);
                        }
                }
                catch (Exception)
                {
                    // do nothing
                }
            }
        }

        /// <summary>
        /// The ping runs first and any exception from it is swallowed. A null argument array then
        /// returns, and otherwise drawing is deferred through DebugDrawSomething with a lambda that
        /// captures the array.
        /// </summary>
        [Conditional("DEBUG")]
        public void DebugDrawStuff(params object[] itemsOrColors)
        {
            try
            {
                Pinger.Ping();
            }
            catch (Exception)
            {
                // do nothing
            }

            if (itemsOrColors == null)
                return;

            DebugDrawSomething(scene =>
            {
                DoDebugDrawStuff(itemsOrColors);

                return;
            });
        }

        [Conditional("DEBUG")]
        public void DebugDrawWireBody(IBody body)
        {
        }

        [Conditional("DEBUG")]
        public void DebugDrawWireBody(Color color, IBody body)
        {
        }

        /// <summary>
        /// True exactly while a FacetOverlapTest instance is held.
        /// </summary>
        public bool FacetOverlapTestRunning => this.facetOverlapTest != null;

        /// <summary>
        /// Reuses an existing test object if there is one, runs it against this scene, then redraws
        /// everything.
        /// </summary>
        public void StartFacetOverlapTest()
        {
            if (this.facetOverlapTest == null)
                this.facetOverlapTest = new GraphicsScene.FacetOverlapTest();

            this.facetOverlapTest.Test(this);
            this.UpdateScene(UpdateSceneType.RedrawAll);
        }

        /// <summary>
        /// Dropping the test object stops the test. A redraw happens only if a test was running.
        /// </summary>
        public void StopFacetOverlapTest()
        {
            if (this.facetOverlapTest != null)
            {
                this.facetOverlapTest = null;
                this.UpdateScene(UpdateSceneType.RedrawAll);
            }
        }

        /// <summary>
        /// Writes the facets of the selected nominal bodies. The layout is: an int count of
        /// vertices, an int count of indices, then eight values per vertex (position XYZ, normal
        /// XYZ, texture UV), then every index as a short. The selection is walked three times in
        /// the same order, so the counts, vertices and rebased indices line up.
        /// </summary>
        private void DebugSaveBodyFacets()
        {
            string path = "c:/tmp/facets.bin";
            // FileMode.Create replaces any existing file. The stream is closed when the
            // BinaryWriter that wraps it is disposed.
            FileStream file = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);
            using (BinaryWriter writer = new BinaryWriter(file))
            {
                // faces accumulates the vertex count from GetFacetsVertices, and indices
                // accumulates the index count.
                int faces = 0;
                int indices = 0;
                var selection = this.HostWindow.RootContext.Selection;
                foreach (var eval in selection)
                {
                    INominalBody body = eval as INominalBody;
                    if (body != null)
                    {
                        // Each nominal body in the selection must also be an IDesignBody, and its
                        // display an IBodyFaceting, or the cast throws; no handler surrounds this
                        // method.
                        IBodyFaceting facting = (IBodyFaceting)GraphicsSceneContext.GetBodyDisplay((IDesignBody)body);
                        foreach (FaceInfo info in facting.PerFaceInfo.Values)
                        {
                            var d = ((FaceInfoInternal)info).GetFacetsVertices();
                            var i = ((FaceInfoInternal)info).GetFacetsIndices();
                            faces += d.Count;
                            indices += i.Count;
                        }
                    }
                }
                writer.Write(faces);
                writer.Write(indices);
                // The second pass writes vertices face by face, in the same dictionary order the
                // first pass counted them.
                foreach (var eval in selection)
                {
                    INominalBody body = eval as INominalBody;
                    if (body != null)
                    {
                        IBodyFaceting facting = (IBodyFaceting)GraphicsSceneContext.GetBodyDisplay((IDesignBody)body);
                        foreach (var info in facting.PerFaceInfo.Values)
                        {
                            var ifaceting = (FaceInfoInternal)(FaceInfo)(object)info;
                            var d = ifaceting.GetFacetsVertices();
                            for (var i = 0; i < d.Count; ++i)
                            {
                                var fv = d[i];
                                writer.Write(fv.P.X);
                                writer.Write(fv.P.Y);
                                writer.Write(fv.P.Z);
                                writer.Write(fv.N.X);
                                writer.Write(fv.N.Y);
                                writer.Write(fv.N.Z);
                                writer.Write(fv.T.U);
                                writer.Write(fv.T.V);
                            }
                        }
                    }
                }
                // facesStart is the offset of the current face's first vertex in the combined
                // vertex block. It turns each face's local indices into global ones: if the first
                // face has 4 vertices, local index 2 of the second face is written as 6.
                int facesStart = 0;
                foreach (var eval in selection)
                {
                    INominalBody body = eval as INominalBody;
                    if (body != null)
                    {
                        IBodyFaceting facting = (IBodyFaceting)GraphicsSceneContext.GetBodyDisplay((IDesignBody)body);
                        foreach (var kv in facting.PerFaceInfo)
                        {
                            var info = (FaceInfoInternal)(FaceInfo)(object)kv.Value;
                            var faceIndices = info.GetFacetsIndices();
                            for (var i = 0; i < faceIndices.Count; ++i)
                            {
                                // The sum is narrowed to a short. In an unchecked context, values
                                // above 32767 wrap to negative numbers.
                                var ii = (short)(faceIndices[i] + facesStart);
                                writer.Write(ii);
                            }
                            // The offset advances by FacetsVerticesCount, which must match the
                            // vertex count written in the second pass for the indices to point at
                            // the right vertices.
                            facesStart += info.FacetsVerticesCount;
                        }
                    }
                }
            }
        }

        private void SaveAsGltf() 
        {
            string name = "d:/tmp/test";
            // gltfBin chooses between the binary .glb extension and the text .gltf extension.
            if (gltfBin)
                name += ".glb";
            else
                name += ".gltf";
            // The scene's glTF writer takes the view's render list from its root part.
            IAbstractView view = this as IAbstractView;
            // If this scene does not implement IAbstractView, the cast gives null, and that null
            // is passed as the view.
            new GltfWriter(HostWindow.GetRenderListRootPart(view), this, view, null, false).Save(name);

        }

        /// <summary>
        /// Chooses a shader program from the device technique, the technique argument and the
        /// clipping, cross-section, hidden-line, reflection and clip-view flags. It then draws
        /// items from range.Start for range.Count entries, switching transforms, textures and clip
        /// state only when they change. At the end it restores the previous program, sampler state
        /// and bodyAlpha.
        /// </summary>
        private void DrawMeshes(RenderBodyItem[] items, Technique technique, ref Range range)
        {
            // When hardware hidden-line drawing is on, this method draws nothing.
            if (useHardwareHiddenLine)
                return;

            // When the cross-section and the full body are both drawn, bodyAlpha drops to 180 with
            // a deferred section or 80 otherwise. An item with alpha 255 is then drawn at 80, for
            // example, and the saved value is restored on exit.
            int oldBodyAlpha = bodyAlpha;
            if (drawCrossSection && drawFullBody)
            {
                if (HostWindow.DeferSection)
                {
                    bodyAlpha = 180;
                }
                else
                {
                    bodyAlpha = 80;
                }
            }

            int i2;
            EffectHandle program;
            // The device's Points, Outline and Edges techniques take priority over the technique
            // argument. Within each family, the clipping and clip-view flags pick among the plain,
            // clip, clip-view and combined variants.
            if (Device.TechniqueInternal == Technique.Points)
            {
                if (isClipping)
                {
                    if (HostWindow.IsClipViewSet)
                        program = Device.ShaderSetPointClipClipView;
                    else
                        program = Device.ShaderSetPointClip;
                }
                else
                {
                    if (HostWindow.IsClipViewSet)
                        program = Device.ShaderSetPointClipView;
                    else
                        program = Device.ShaderSetPoint;
                }
            }
            else if (Device.TechniqueInternal == Technique.Outline)
            {
                program = Gx.Device.Program;
            }
            else if (Device.TechniqueInternal == Technique.Edges)
            {
                if (isClipping)
                {
                    if (HostWindow.IsClipViewSet)
                        program = Device.ShaderEdgeClipClipView;
                    else
                        program = Device.ShaderEdgeClip;
                }
                else
                {
                    if (HostWindow.IsClipViewSet)
                        program = Device.ShaderEdgeClipView;
                    else
                        program = Device.ShaderEdge;
                }
            }
            else if (technique == Technique.Flat)
            {
                if (isClipping)
                    program = Device.ShaderBodyFlatClip;
                else
                    program = Device.ShaderBodyFlat;
            }
            else if (technique == Technique.Glossy)
            {
                if (isClipping)
                {
                    // While clipping, a cross-section or hidden-line drawing falls back to the
                    // flat clipping shader instead of the glossy one. The Sketch, Hatch and mesh
                    // branches below follow the same rule.
                    if (drawCrossSection || useHardwareHiddenLine)
                    {
                        program = Device.ShaderBodyFlatClip;
                    }
                    else
                    {
                        if (showReflection)
                            program = Device.ShaderBodyMetalCubedClip;
                        else
                            program = Device.ShaderBodyMetalClip;
                    }
                }
                else
                {
                    if (useHardwareHiddenLine)
                    {
                        program = Device.ShaderBodyFlat;
                    }
                    else
                    {
                        if (showReflection)
                            program = Device.ShaderBodyMetalCubed;
                        else
                            program = Device.ShaderBodyMetal;
                    }
                }

                // The glossy shaders read the aniso strand texture from slot 0, so it is bound
                // here, whichever variant was chosen.
                Gx.Device.SetTexture(0, GraphicsDevice.anisoStrand);
            }
            else if (technique == Technique.Sketch)
            {
                if (isClipping)
                {
                    if (drawCrossSection || useHardwareHiddenLine)
                    {
                        program = Device.ShaderBodyFlatClip;
                    }
                    else
                    {
                        program = Device.ShaderBodySketchClip;
                    }
                }
                else
                {
                    if (useHardwareHiddenLine)
                    {
                        program = Device.ShaderBodyFlat;
                    }
                    else
                    {
                        program = Device.ShaderBodySketch;
                    }
                }
            }
            else if (technique == Technique.Hatch)
            {
                if (isClipping)
                {
                    if (drawCrossSection || useHardwareHiddenLine)
                    {
                        program = Device.ShaderBodyFlatClip;
                    }
                    else
                    {
                        program = Device.ShaderBodyHatchClip;
                    }
                }
                else
                {
                    if (useHardwareHiddenLine)
                    {
                        program = Device.ShaderBodyFlat;
                    }
                    else
                    {
                        program = Device.ShaderBodyHatch;
                    }
                }
            }
            else if (technique == Technique.MeshColored)
            {
                if (isClipping)
                {
                    if (drawCrossSection || useHardwareHiddenLine)
                    {
                        program = Device.ShaderBodyFlatClip;
                    }
                    else
                    {
                        if (HostWindow.IsClipViewSet)
                            program = Device.ShaderMeshColoredClipClipView;
                        else
                            program = Device.ShaderMeshColoredClip;
                    }
                }
                else
                {
                    if (useHardwareHiddenLine)
                    {
                        program = Device.ShaderBodyFlat;
                    }
                    else
                    {
                        if (HostWindow.IsClipViewSet)
                            program = Device.ShaderMeshColoredClipView;
                        else
                            program = Device.ShaderMeshColored;
                    }
                }
            }
            else if (technique == Technique.MeshTextured)
            {
                if (isClipping)
                {
                    if (drawCrossSection || useHardwareHiddenLine)
                    {
                        program = Device.ShaderBodyFlatClip;
                    }
                    else
                    {
                        if (HostWindow.IsClipViewSet)
                            program = Device.ShaderMeshTexturedClipClipView;
                        else
                            program = Device.ShaderMeshTexturedClip;
                    }
                }
                else
                {
                    if (useHardwareHiddenLine)
                    {
                        program = Device.ShaderBodyFlat;
                    }
                    else
                    {
                        if (HostWindow.IsClipViewSet)
                            program = Device.ShaderMeshTexturedClipView;
                        else
                            program = Device.ShaderMeshTextured;
                    }
                }
            }
            else
            {
                // The default Phong family: clipping with a cross-section uses flat clip,
                // reflection uses the cubed shaders, and otherwise mesh Phong is used. Without
                // clipping, occlusion shading picks the AO shader, or the occlusion-only body
                // shader when showOcclusionOnly is set.
                if (this.isClipping)
                {
                    if (drawCrossSection)
                        program = Device.ShaderBodyFlatClip;
                    else if (showReflection)
                    {
                        if (HostWindow.IsClipViewSet)
                            program = Device.ShaderBodyPhongCubedClipClipView;
                        else
                            program = Device.ShaderBodyPhongCubedClip;
                    }
                    else
                    {
                        if (HostWindow.IsClipViewSet)
                            program = Device.ShaderMeshPhongClipClipView;
                        else
                            program = Device.ShaderMeshPhongClip;
                    }
                }
                else
                {
                    if (useHardwareHiddenLine)
                        program = Device.ShaderBodyFlat;
                    else if (showReflection)
                    {
                        if (HostWindow.IsClipViewSet)
                            program = Device.ShaderBodyPhongCubedClipView;
                        else
                            program = Device.ShaderBodyPhongCubed;
                    }
                    else if (HostWindow.IsClipViewSet)
                        program = Device.ShaderMeshPhongClipView;
                    else if (occShading)
                        program = showOcclusionOnly ? Device.ShaderBodyAO : Device.ShaderMeshPhongAO;
                    else
                        program = Device.ShaderMeshPhong;
                }
            }

            // SetProgram returns the previously active program. It is kept in program and set
            // again after EndProgram, so the caller's program is active once this method returns.
            program = Gx.Device.SetProgram(program);
            Gx.Device.BeginProgram();
            // For Gradient, the sampler state is swapped and the old one is restored after the
            // loop. The -1 value is used only when no swap happened.
            var prevSamplerState = -1;
            if (Device.TechniqueInternal == Technique.Gradient)
                prevSamplerState = Gx.Device.SetSamplerState(0, Device.SamplerStateUcVcFlA1);

            RenderPartItem prevItem = null;
            var transformIsSet = false;
            // A cross-section draws each item in two passes with state changes in between, so no
            // triangle-list batch is opened around the loop.
            if (!drawCrossSection)
                Gx.Device.BeginDrawTriangleList();

            bool prevSkipCut = false;
            // draw regular bodies
            var antiAlias = (RenderingMode)HostWindow.RenderingMode is RenderingMode.Shaded or RenderingMode.PartialVisibility && !drawCrossSection;
            // This push is balanced by PopTransform(transformIsSet) after the loop, which also
            // handles a part transform still being set.
            PushTransform();
            for (i2 = range.Start; i2 < range.Start + range.Count; ++i2)
            {
                var subItem = items[i2];
                // Only solid bodies take part in a cross-section.
                if (drawCrossSection && subItem.bodyType != DesignBodyType.Solid)
                    continue;

                // A disposed texture is replaced by the display's facet color texture. On any
                // texture change, queued primitives are flushed before binding, and the cached
                // color and finish are cleared so that the next item sets its material again.
                if (subItem.texture != null && Device.TechniqueInternal == Technique.Gradient)
                {
                    if (subItem.texture.IsDisposed)
                        subItem.texture = ((MeshDisplay)subItem.actualBodyDisplay).facetColorTexture;
                    if (!ReferenceEquals(lastBodyTexture, subItem.texture))
                    {
                        Gx.Device.FlushDrawPrimitives();
                        lastBodyTexture = subItem.texture;
                        lastBodyColor = ColorValue.Empty;
                        lastFinishStyle = FinishStyle.Default;
                        Gx.Device.SetTexture(0, subItem.texture);
                        Gx.Device.SetTexSize(subItem.textureScale);
                    }
                }

                // Plane clipping is switched per item only when skipCut differs from the previous
                // item. It starts from false, meaning clipping is applied.
                if (isClipping && prevSkipCut != subItem.skipCut)
                {
                    Gx.Device.SkipPlaneClip(subItem.skipCut ? 1f : 0f);
                    prevSkipCut = subItem.skipCut;
                }

                // This check comes after the clip-state update, so an item left out of the cut
                // still updates prevSkipCut while being skipped in cross-section drawing.
                if (drawCrossSection && subItem.skipCut)
                    continue;

                // Items of the same RenderPartItem share one transform, so it is set only when the
                // part changes. Identity is restored only after a non-identity transform was set.
                if (!ReferenceEquals(prevItem, subItem.item))
                {
                    prevItem = subItem.item;

                    if (!prevItem.TransformIsIdentity)
                    {
                        transformIsSet = true;
                        SetTransform(prevItem.Transform);
                    }
                    else if (transformIsSet)
                    {
                        transformIsSet = false;
                        SetTransform(1);   // identity
                    }
                }

                if (drawCrossSection)
                {
                    // The first cross-section pass writes no color and runs the clearZ path. The
                    // second pass keeps the current bias and slope but culls clockwise for
                    // mirrored parts and counter-clockwise otherwise, because mirroring reverses
                    // triangle winding. The previous render state is restored afterwards.
                    Gx.Device.SetBlendState(Device.BlendStateNoBlendNoWrite);
                    DrawMeshItemInternal(subItem, true, false);
                    var rs = Gx.Device.RenderState;
                    if (prevItem.isMirrored)
                    {
                        if (rs == Device.RenderStateBias64Slope0Cullnone)
                            rs = Device.RenderStateBias64Slope0Cullcw;
                        else if (rs == Device.RenderStateBias64Slope5Cullnone)
                            rs = Device.RenderStateBias64Slope5Cullcw;
                        else
                            rs = Device.RenderStateBias0Slope0Cullcw;
                    }
                    else
                    {
                        if (rs == Device.RenderStateBias64Slope0Cullnone)
                            rs = Device.RenderStateBias64Slope0Cullccw;
                        else if (rs == Device.RenderStateBias64Slope5Cullnone)
                            rs = Device.RenderStateBias64Slope5Cullccw;
                        else
                            rs = Device.RenderStateBias0Slope0Cullccw;
                    }
                    rs = Gx.Device.SetRenderState(rs);
                    Gx.Device.SetBlendState(Device.BlendStateNoBlendDoWrite);
                    DrawMeshItemInternal(subItem, false, useClipFaceColor);
                    Gx.Device.SetRenderState(rs);
                }
                else
                {
                    // Outside a cross-section, each item is drawn once with its color set.
                    DrawMeshItemInternal(subItem, false, true);
                }
            }
            if (!drawCrossSection)
                Gx.Device.EndDrawPrimitives();
            PopTransform(transformIsSet);

            Gx.Device.EndProgram();
            if (Device.TechniqueInternal == Technique.Gradient)
                Gx.Device.SetSamplerState(0, prevSamplerState);

            Gx.Device.SetProgram(program);

            bodyAlpha = oldBodyAlpha;
        }

        /// <summary>
        /// Draws one body mesh inside the current part transform. The mesh's master transform is
        /// pushed on top when it is not identity, and popped at the end. Item and facet counters
        /// are updated for every drawn display.
        /// </summary>
        private void DrawMeshItemInternal(RenderBodyItem bi, bool clearZ, bool setColor)
        {
            var display = (MeshDisplay)bi.actualBodyDisplay;
            if (display != null)
            {
                display.EnsureGraphics();
                bool transformIsSet = false;
                var trans = bi.eval.mesh.MasterTransform;
                if (!trans.IsIdentity)
                {
                    transformIsSet = true;
                    PushTransform();
                    AddTransform(trans);
                }

                if (Device.TechniqueInternal == Technique.Gradient)
                {
                    // The material is set only in a coloring pass, and only when the color or
                    // finish differs from the cached values. The alpha is scaled by bodyAlpha
                    // using integer math: A 200 with bodyAlpha 80 gives 16000 / 255 = 62.
                    if (!clearZ && setColor)
                    {
                        if (this.lastBodyColor != bi.bodyColor || this.lastFinishStyle != bi.finishStyle)
                        {
                            var alpha = (bi.bodyColor.A * bodyAlpha) / 255;
                            var origCol = UpdateBodyColor(bi.bodyColor.Color, alpha);
                            SetBodyMaterial(origCol, bi.finishStyle, alpha);
                            Gx.Device.SetMaterial(material);
                            this.lastBodyColor = bi.bodyColor;
                            this.lastFinishStyle = bi.finishStyle;
                        }
                    }

                    // The clearZ path draws the body's bounding box with slope-scaled bias 10,
                    // culling chosen by mirroring and depth state 4. The render and depth states
                    // are restored immediately after.
                    if (clearZ)
                    {
                        int rs;
                        if (bi.item != null && bi.item.isMirrored)
                            rs = Gx.Device.SetRenderState(Device.RenderStateBias0Slope10Cullcw);
                        else
                            rs = Gx.Device.SetRenderState(Device.RenderStateBias0Slope10Cullccw);
                        var ds = Gx.Device.SetDepthState(Device.DepthState4);
                        display.DrawBodyBox();
                        Gx.Device.SetDepthState(ds);
                        Gx.Device.SetRenderState(rs);
                    }
                }
                else if (Device.TechniqueInternal == Technique.Edges && this.lastBodyColor != bi.edgeColor)
                {
                    this.lastBodyColor = bi.edgeColor;
                    var clr = ColorValue.FromColorValue((bi.bodyColor.A == 255) ? 50 : 30, this.lastBodyColor);
                    Gx.Device.SetLineColor(clr);
                }

                display.DrawMesh();
                // Lattice edges are computed once and cached on the display. Pending primitives
                // are flushed before the cylinders are drawn, and lattices are not drawn during a
                // cross-section.
                if (!this.drawCrossSection && display.lattice != null)
                {
                    Gx.Device.FlushDrawPrimitives();
                    if (display.latticeEdges == null)
                        display.latticeEdges = display.lattice.EdgePairsWithRadius();
                    this.DrawCylinders(display.latticeEdges);
                }
                renderedBodyCnt++;
                renderedFacetCnt += display.FacetCount;
                if (transformIsSet)
                    PopTransform();
            }
        }

        /// <summary>
        /// Draws edges for count items starting at start, inside one line-list batch. lastEdgeColor
        /// is cleared so the first item always sets a line color. prevClip tracks whether plane
        /// clipping is active, and after the loop the clip is switched back on if the last item
        /// turned it off.
        /// </summary>
        private void DrawMeshItemEdgesInternal(RenderBodyItem[] subItems, int start, int count)
        {
            RenderPartItem prevItem = null;
            var transformIsSet = false;
            var prevClip = isClipping;
            lastEdgeColor = ColorValue.Empty;

            // draw edges
            var edgeDisplayOptions = this.HostWindow.EdgeDisplayOptions;
            Gx.Device.BeginDrawLineList();
            PushTransform();
            for (var i = start; i < start + count; i++)
            {
                var subItem = subItems[i];
                if (isClipping)
                {
                    if (subItem.skipCut)
                    {
                        if (prevClip)
                        {
                            prevClip = false;
                            Gx.Device.SkipPlaneClip(1f);
                        }
                    }
                    else
                    {
                        if (!prevClip)
                        {
                            prevClip = true;
                            Gx.Device.SkipPlaneClip(0f);
                        }
                    }
                }

                if (!ReferenceEquals(prevItem, subItem.item))
                {
                    prevItem = subItem.item;

                    if (!prevItem.TransformIsIdentity)
                    {
                        transformIsSet = true;
                        SetTransform(prevItem.Transform);
                    }
                    else if (transformIsSet)
                    {
                        transformIsSet = false;
                        SetTransform(1);   // identity
                    }
                }

                if (this.lastEdgeColor != subItem.edgeColor)
                {
                    // The line alpha is the edge alpha scaled by bodyAlpha, so edges fade with the
                    // body during section display.
                    var color = ColorValue.FromColorValue((subItem.edgeColor.A * bodyAlpha) / 255, subItem.edgeColor);
                    lastEdgeColor = color;
                    Gx.Device.SetLineColor(color);
                }

                // The edge options are read once before the loop and passed by reference to every
                // item.
                DrawMeshEdges(subItem, ref edgeDisplayOptions);
            }
            Gx.Device.EndDrawPrimitives();
            if (isClipping && !prevClip)
                Gx.Device.SkipPlaneClip(0f);
            PopTransform(transformIsSet);
        }

        /// <summary>
        /// Draws regular, open and non-manifold mesh edges according to the options, inside the
        /// mesh's master transform. For open and non-manifold edges, the current line color is
        /// reused with its alpha replaced by the body color's alpha.
        /// </summary>
        private void DrawMeshEdges(RenderBodyItem subItem, ref EdgeDisplayOptions edgeDisplayOptions)
        {
            var display = subItem.actualBodyDisplay;

            if (display != null)
            {
                display.EnsureGraphics();
                var trans = subItem.eval.mesh.MasterTransform;
                bool transformIsSet = !trans.IsIdentity;
                if (transformIsSet)
                {
                    PushTransform();
                    AddTransform(trans);
                }

                if (edgeDisplayOptions.ShowMeshEdges)
                    display.DrawRegularEdges();

                if (edgeDisplayOptions.ShowMeshOpenEdges)
                {
                    this.lastEdgeColor = ColorValue.FromColorValue(subItem.bodyColor.A, this.lastEdgeColor);
                    Gx.Device.SetLineColor(this.lastEdgeColor);
                    display.DrawLaminarEdges();
                }

                if (edgeDisplayOptions.ShowMeshNonManifoldEdges)
                {
                    this.lastEdgeColor = ColorValue.FromColorValue(subItem.bodyColor.A, this.lastEdgeColor);
                    Gx.Device.SetLineColor(this.lastEdgeColor);
                    display.DrawNonManifoldEdges();
                }

                if (transformIsSet)
                    PopTransform();
            }
        }

        /// <summary>
        /// Only persistent mesh points get a display. It is cached per master point in
        /// meshPointToDisplay, and created only when the parent has a mesh display and the master
        /// has facets. In every other case a null display is passed on to the overload.
        /// </summary>
        internal void DrawMeshPoint(IMeshPoint meshPoint, Matrix transformFromMaster, SelectionStyle selectionStyle)
        {
            MeshPointDisplay mpd = null;
            IPersistentMeshPoint persistentMeshPoint = meshPoint as IPersistentMeshPoint;
            if (persistentMeshPoint != null)
            {
                var master = Occurrence.GetMaster(persistentMeshPoint);
                if (!GraphicsSceneContext.meshPointToDisplay.TryGetValue(master, out mpd))
                {
                    var meshDisplay = GraphicsSceneContext.GetMeshDisplay(master.Parent);
                    if (meshDisplay != null && master.Facets != null)
                    {
                        mpd = MeshPointDisplay.Create(meshDisplay, master);
                        GraphicsSceneContext.meshPointToDisplay.Add(master, mpd);
                    }
                }
            }
            this.DrawMeshPoint(meshPoint, mpd, transformFromMaster, selectionStyle);
        }
    }
}
