/*
 * Draws mesh size control overlays for edges and faces in the scene. RenderMeshEdgeControls first
 * builds per-edge graphics for a render list, once per list, guarded by its ready flag. It then
 * draws them in two thick-line passes: a wide highlight of each edge's base polyline, then the
 * size-control polylines in alternating colors. The two edge preview methods build graphics from
 * the given evaluations, draw them in two depth passes and then draw any preselection. The face
 * preview draws faces through a size-control shader. Each method saves the device blend, depth and
 * render states it changes and restores them before returning.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using BriveVik.MeshModeler;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;


namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        #region Rendering
        /// <summary>
        /// Builds the cached per-edge graphics of renderList when they are not ready, then draws
        /// every visible edge in two passes, each of which walks the render parts in the same
        /// order.
        /// </summary>
        private void RenderMeshEdgeControls(RenderList renderList)
        {

            // The build runs once per render list; setting the flag below makes later frames reuse
            // item.graphics and item.count as they are.
            if (!renderList.meshEdgeControlGraphicsReady)
            {
                IHasVisualOverride designViewControls = VisualOverrides;
                INominalBody bodyOfInterest;
                IBodyDisplay bDisplay = null;
                bool isMeshVisible = false;
                bool isBodyVisible = false;
                // Design-view overrides decide body visibility, while the host window's overrides
                // are used to decide whether the body mesh is shown.
                IHasVisualOverride meshingViewControls = ((IHasVisualOverrideProvider)HostWindow).VisualOverrides;

                foreach (RenderPartItem renderPart in renderList.meshEdgeControlItems)
                {
                    // bodyOfInterest is reset for each render part, so the first alive edge of a
                    // part always recomputes visibility. bDisplay, isBodyVisible and isMeshVisible
                    // carry over from the previous part.
                    bodyOfInterest = null;
                    foreach (MeshEdgeControlRenderItem item in renderPart.meshEdgeControls)
                    {
                        int count = 0;
                        IAnalysisMeshEdgeControl mesh = item.Control;
                        // The array is sized for every edge of the control, but only alive edges
                        // fill it, so item.count and not the array length bounds the drawing
                        // loops.
                        item.graphics = new MeshEdgeControlRenderItem.Graphics[mesh.Edges.Count];

                        foreach (INominalEdge edge in mesh.Edges)
                        {
                            // Edges that are no longer alive get no graphics entry at all, which
                            // leaves any unused slots at the end of the array.
                            if (NominalHelper.IsAlive(edge))
                            {
                                MeshEdgeSizeCtrlDisplay ctrlDisplay = GraphicsSceneContext.GetMeshEdgeSizeCtrlDisplay(edge, item.Control);
                                Vector3[][] poly = ctrlDisplay.bodyGraphics;
                                // Consecutive edges of the same body reuse the visibility and body
                                // display looked up for the first one, so the lookups run only
                                // when the parent body changes.
                                if (!ReferenceEquals(bodyOfInterest, edge.Parent))
                                {
                                    bodyOfInterest = edge.Parent;
                                    // Visibility is checked on the occurrence of the body that
                                    // matches this render part's path, so the same body can be
                                    // visible in one part and hidden in another.
                                    isBodyVisible = renderPart.path
                                        .GetEquivalentOccurrence<INominalBody, IComponent>(bodyOfInterest)
                                        .IsVisible(designViewControls);

                                    IBodyDisplay tempBDisplay = GraphicsSceneContext.GetBodyDisplay(
                                        (IDesignBody)bodyOfInterest);
                                    // isMeshVisible is recomputed only when the body display
                                    // object changes. If a new body maps to the same display, the
                                    // previous value is kept.
                                    if (!ReferenceEquals(bDisplay, tempBDisplay))
                                    {
                                        bDisplay = tempBDisplay;
                                        BodyDisplay bodyDisplay;
                                        // The mesh counts as usable only when both Melmedex mesh
                                        // objects exist and the mesh is no longer pending;
                                        // otherwise the edge falls back to its body polyline.
                                        if (GraphicsSceneContext.TryGetActualBodyDisplay(bodyOfInterest, out bodyDisplay)
                                            && bodyDisplay.melmedexBodyMesh != null && bodyDisplay.melmedexMesh != null
                                            && !bodyDisplay.melmedexMesh.pending)
                                        {
                                            isMeshVisible = true;
                                        }
                                        else
                                        {
                                            isMeshVisible = false;
                                        }
                                    }

                                }

                                // This check runs for every edge, so each edge of a body can
                                // switch to mesh graphics.
                                if (isMeshVisible && ctrlDisplay.meshGraphics != null && GraphicsSceneContext.IsBodyMeshVisible(bodyOfInterest, meshingViewControls))
                                {
                                    poly = ctrlDisplay.meshGraphics;
                                }

                                // Each entry stores the edge, its body visibility, its body
                                // display and the chosen polylines. poly[0] is drawn as the
                                // highlight and the remaining entries as size marks.
                                item.graphics[count++] =
                                    new MeshEdgeControlRenderItem.Graphics(
                                        edge,
                                        isBodyVisible,
                                        bDisplay,
                                        poly
                                    );
                            }
                        }

                        // Records how many slots were filled. For example, a control with 5 edges
                        // of which 4 are alive gets count 4.
                        item.count = count;
                    }
                }

                // Marks the cache built. Anything that changes edges or meshes must clear this
                // flag for the graphics to be rebuilt.
                renderList.meshEdgeControlGraphicsReady = true;
            }// End of mesh edge rendering


            // Each Set call returns the previous state, and the calls at the end of the method
            // restore these in reverse order.
            int prevBlend = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            int prevDepth = Gx.Device.SetDepthState(Device.DepthState2);
            int prevRender = Gx.Device.SetRenderState(Device.RenderStateBiasN4096SlopeN10Cullnone);
            // A single thick-line batch spans both passes and is ended only after the second pass.
            Gx.Device.BeginThickLine(false, isClipping, false);
            const int renderAlpha = 250;
            Color renderPreSelect = Color.FromArgb(renderAlpha, 255, 255, 0);
            // renderCol is indexed by j % 2, so size-mark polylines 1, 2, 3 … alternate Cyan,
            // DarkCyan, Cyan.
            Color[] renderCol = new Color[2] { Color.FromArgb(renderAlpha, Color.DarkCyan), Color.FromArgb(renderAlpha, Color.Cyan) };
            
            
            // The outer push pairs with PopTransform(flush) after the pass, so the per-part
            // SetTransform calls stay inside this level.
            PushTransform();
            bool flush = false;
            foreach (RenderPartItem renderPart in renderList.meshEdgeControlItems)
            {
                // Pending lines are flushed before each transform change so lines queued under one
                // part's transform are not drawn under the next. flush records that a non-identity
                // transform is set, so a later identity part resets it.
                if (!renderPart.TransformIsIdentity)
                {
                    Gx.Device.FlushThickLine();
                    flush = true;
                    SetTransform(renderPart.Transform);
                }
                else if (flush)
                {
                    // An identity part that follows a transformed part has to put the identity
                    // matrix back, or it would be drawn with the previous part's transform.
                    Gx.Device.FlushThickLine();
                    flush = false;
                    SetTransform(Matrix.Identity);
                }

                // transform tracks whether a body display's pending transform is pushed on top of
                // the part transform, so that it is popped exactly once.
                bool transform = false;
                IBodyDisplay bodyDisplay = null;
                foreach (MeshEdgeControlRenderItem item in renderPart.meshEdgeControls)
                {
                    
                    for (int i = 0; i < item.count; i++)
                    {
                        MeshEdgeControlRenderItem.Graphics graph = item.graphics[i];
                        if (graph.isBodyVisible)
                        {
                            // Clip Edge & Highlight Edge

                            if (!ReferenceEquals(bodyDisplay, graph.bodyDisplay))
                            {
                                // Switching body display pops the previous display's pushed
                                // transform before a new one may be pushed, which keeps pushes and
                                // pops balanced.
                                bodyDisplay = graph.bodyDisplay;

                                if (transform)
                                {
                                    Gx.Device.FlushThickLine();
                                    PopTransform();
                                    transform = false;
                                }
                                // A display with a pending transform gets it added on top of the
                                // current one, so its edges follow the body's pending transform.
                                if (bodyDisplay.IsTransformPending)
                                {
                                    Gx.Device.FlushThickLine();
                                    PushTransform();
                                    AddTransform(bodyDisplay.PendingTransform);
                                    transform = true;
                                }
                            }

                            // The first pass draws only poly[0] of each visible edge, wide and in
                            // the yellow preselect color, beneath the size marks drawn in the
                            // second pass.
                            Gx.Device.DrawThickPolyLine(graph.poly[0], -4.5, renderPreSelect);
                        }
                    }
                }

                if (transform)
                {
                    Gx.Device.FlushThickLine();
                    PopTransform();
                }
            }

            // Flushes the remaining first-pass lines before the transform level is popped, so they
            // are drawn with the part transforms that were current when they were queued.
            Gx.Device.FlushThickLine();
            PopTransform(flush);
            //End of clip -highlight edge //

            flush = false;
            // The second pass repeats the same part and body-display transform handling as the
            // first, because the first pass left the transform stack at its outer level.
            PushTransform();
            foreach (RenderPartItem renderPart in renderList.meshEdgeControlItems)
            {
                if (!renderPart.TransformIsIdentity)
                {
                    Gx.Device.FlushThickLine();
                    flush = true;
                    SetTransform(renderPart.Transform);
                }
                else if (flush)
                {
                    Gx.Device.FlushThickLine();
                    flush = false;
                    SetTransform(Matrix.Identity);
                }

                bool transform = false;
                IBodyDisplay bodyDisplay = null;
                foreach (MeshEdgeControlRenderItem item in renderPart.meshEdgeControls)
                {
                    for (int i = 0; i < item.count; i++)
                    {
                        MeshEdgeControlRenderItem.Graphics graph = item.graphics[i];
                        if (graph.isBodyVisible)
                        {
                            // Clip Edge
                            if (!ReferenceEquals(bodyDisplay, graph.bodyDisplay))
                            {
                                bodyDisplay = graph.bodyDisplay;

                                if (transform)
                                {
                                    Gx.Device.FlushThickLine();
                                    PopTransform();
                                    transform = false;
                                }
                                if (bodyDisplay.IsTransformPending)
                                {
                                    Gx.Device.FlushThickLine();
                                    PushTransform();
                                    AddTransform(bodyDisplay.PendingTransform);
                                    transform = true;
                                }
                            }
                            
                            // Edge Size Control
                            Vector3[][] poly = graph.poly;
                            // A single polyline means there are no size marks, so the base edge
                            // alone is drawn in DarkCyan; otherwise only the mark polylines from
                            // index 1 on are drawn, and poly[0] is skipped here.
                            if (poly.Length == 1)
                            {
                                Gx.Device.DrawThickPolyLine(poly[0], -2.0f, renderCol[0]);
                            }
                            else
                            {
                                // For example, with poly.Length 4, polylines 1, 2 and 3 are drawn
                                // in Cyan, DarkCyan and Cyan.
                                for (int j = 1; j < poly.Length; j++)
                                {
                                    Gx.Device.DrawThickPolyLine(poly[j], -3.0f, renderCol[j % 2]);
                                }
                            }
                        }
                    }
                }

                // Pops the body-display transform still pushed when the part ends, so the next
                // part starts from the part-level transform.
                if (transform)
                {
                    Gx.Device.FlushThickLine();
                    PopTransform();
                }
            }

            // Ends the thick-line batch opened before the first pass, then pops the outer
            // transform and restores render, depth and blend states in the reverse order they were
            // set.
            Gx.Device.EndThickLine();
            PopTransform(flush);
            Gx.Device.SetRenderState(prevRender);
            Gx.Device.SetDepthState(prevDepth);
            Gx.Device.SetBlendState(prevBlend);
        }

        /// <summary>
        /// Draws highlight and size-mark polylines for the alive block edges among soureBlockEdges,
        /// in two depth passes, and then draws the preselection if it is a block edge.
        /// </summary>
        public void DrawSourceBlockEdgeBunchung(IEvaluation preselection, ICollection<IEvaluation> soureBlockEdges)
        {

            List<MeshEdgeControlRenderItem.Graphics> graphics = new List<MeshEdgeControlRenderItem.Graphics>();
            IBodyDisplay bodyDisplay = null;
            IMelmedexRegionMesh actBodyDisplay = null;
            List<Vector3[]> newShape = new List<Vector3[]>();

            // Entries that are not alive block edges are skipped, as are block edges whose
            // converted polyline is empty.
            foreach (IEvaluation eval in soureBlockEdges)
            {
                IBlockEdge blockEdge = eval as IBlockEdge;
                if ((blockEdge != null) && (blockEdge.IsAlive()))
                {
                    double length = blockEdge.Length;

                    List<Vector3> poly = new List<Vector3>();
                    poly.AddRange(ConvertPosition.ArrayToDirectX(blockEdge.EdgePolyline));
                    if (poly.Count > 0)
                    {
                        // newShape is reused for every edge. Clearing it is enough because ToArray
                        // below copies its entries into a new array for each graphics entry.
                        newShape.Clear();
                        List<Vector3[]> edgeRenderData = null;
                        if (actBodyDisplay != null)
                        {
                            edgeRenderData = (List<Vector3[]>)actBodyDisplay.EdgeSizeControlRenderData(blockEdge, poly.ToArray());
                        }
                        else 
                        {
                            edgeRenderData = GetBlockEdgeRendering(blockEdge, poly.ToArray());
                        }
                        // When no render data comes back, the plain edge polyline is used.
                        if (edgeRenderData != null && edgeRenderData.Count > 0)
                        {
                            // All entries of the render data are copied in order, so newShape[0]
                            // is the base polyline that the first draw pass highlights.
                            newShape.Add(edgeRenderData[0].ToArray<Vector3>());
                            for (int i = 1; i < edgeRenderData.Count; i++)
                            {
                                newShape.Add(edgeRenderData[i].ToArray<Vector3>());
                            }
                        }
                        else
                        {
                            newShape.Add(poly.ToArray());
                        }
                        
                        // then render (need to add bodydisplay)
                        graphics.Add(new MeshEdgeControlRenderItem.Graphics(
                            blockEdge, 
                            true, 
                            bodyDisplay, 
                            newShape.ToArray()));

                    }
                }
            }

            // Unlike RenderMeshEdgeControls, the first pass here uses DepthState0 and the
            // thick-line batch is started with clipping off.
            int prevBlend = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            int prevRender = Gx.Device.SetRenderState(Device.RenderStateBiasN4096SlopeN10Cullnone);
            int prevDepth = Gx.Device.SetDepthState(Device.DepthState0);
            Gx.Device.BeginThickLine(false, false, false);
            const int drawCount = 2;
            int repeat = 0;
            int preAlpha = 100;
            int postAlpha = 80;

            // The loop runs exactly twice. Pass one uses DepthState0 with alphas 100 and 80; the
            // alphas are then raised to 150 and 180, the depth state becomes DepthState2, and pass
            // two draws the same lines again before the break.
            while (repeat++ < drawCount)
            {


                for (int i = 0; i < graphics.Count; i++)
                {

                    // Transform if needed
                    bool transform = false;
                    // Edges that are transformed occurrences draw under their TransformFromMaster;
                    // pending lines are flushed before the push and after the pop so only this
                    // edge's lines use the transform.
                    ITransformOcc designEdge = graphics[i].edge as ITransformOcc;
                    if (designEdge != null && !designEdge.TransformFromMaster.IsIdentity)
                    {
                        Gx.Device.FlushThickLine();
                        PushTransform();
                        AddTransform(designEdge.TransformFromMaster);
                        transform = true;
                    }

                    // Draw
                    Gx.Device.DrawThickPolyLine(graphics[i].poly[0], -6.5, Color.FromArgb(preAlpha, 255, 216, 0));

                    // Restore
                    if (transform)
                    {
                        Gx.Device.FlushThickLine();
                        PopTransform();
                    }
                }

                // Flushing here finishes all highlight lines before the size marks, so the marks
                // are queued after them in every pass.
                Gx.Device.FlushThickLine();
                // second pass
                Color[] colors = new Color[] { Color.FromArgb(postAlpha, 20, 20, 0), Color.FromArgb(postAlpha, 255, 255, 0) };
                // Same polyline rule as the render-list pass: a lone polyline is drawn in the dark
                // color, and otherwise polylines 1 and up alternate between yellow (odd j) and
                // dark (even j).
                for (int i = 0; i < graphics.Count; i++)
                {

                    // Transform if needed
                    bool transform = false;
                    ITransformOcc designEdge = graphics[i].edge as ITransformOcc;
                    if (designEdge != null && !designEdge.TransformFromMaster.IsIdentity)
                    {
                        Gx.Device.FlushThickLine();
                        PushTransform();
                        AddTransform(designEdge.TransformFromMaster);
                        transform = true;
                    }

                    // Draw
                    Vector3[][] poly = graphics[i].poly;
                    if (poly.Length == 1)
                    {
                        Gx.Device.DrawThickPolyLine(poly[0], -2.0f, colors[0]);
                    }
                    else
                    {
                        for (int j = 1; j < poly.Length; j++)
                        {
                            Gx.Device.DrawThickPolyLine(poly[j], -3.5, colors[j % 2]);
                        }
                    }


                    // Restore
                    if (transform)
                    {
                        Gx.Device.FlushThickLine();
                        PopTransform();
                    }
                }



                // These alphas take effect only in the second iteration; the colors array is
                // rebuilt at the top of each second pass from the current postAlpha.
                preAlpha = 150;
                postAlpha = 180;

                // After the second pass repeat is 2, so the loop exits here without switching the
                // depth state again.
                if (repeat > 1) break;

                Gx.Device.FlushThickLine();
                // The first-pass lines are flushed under DepthState0 before the depth state
                // changes for the second pass.
                Gx.Device.SetDepthState(Device.DepthState2);
            }

            Gx.Device.EndThickLine();
            Gx.Device.SetDepthState(prevDepth);
            Gx.Device.SetRenderState(prevRender);
            Gx.Device.SetBlendState(prevBlend);


            // If we have a VALID (and live) preselection, we also draw it!
            if (preselection != null)
            {
                const OblaLio.UserInterface.SelectionType nominalalSelType = SelectionType.NominalLevelEntity;
                // The preselection is drawn only when the host window's preselection type shares a
                // flag bit with NominalLevelEntity.
                if ((this.HostWindow.PreselectionSelectionType & nominalalSelType) != 0)
                {
                    // Prepare highlight shader with orange color...
                    SelectionStyle preSelectStyle = new SelectionStyle(SelectionType.NominalEdge, Color.FromArgb(80, 255, 106, 0));

                    // Only a block-edge preselection is drawn, using the orange nominal-edge
                    // style.
                    if (preselection is IBlockEdge)
                    {
                        this.DrawObject(preselection, preSelectStyle);
                    }
                }
            }
        }

        /// <summary>
        /// Builds preview graphics for size controls, nominal edges and block edges when
        /// previewGraphics is null, then draws them in two depth passes and draws the preselection.
        /// bPreviewNewSize chooses between the existing size render data and marks computed from
        /// the given size and bias arguments.
        /// </summary>
        public void DrawMeshEdgeSizeControlPreview(IEvaluation preselection, List<IEvaluation> preview, ref IDisposable previewGraphics, BiasOptions biasOption, AnalysisMeshControlBiasType biasType, double dSize, double biasFactor, double leftHeight, double rightHeight, double leftGrowthRatio, double rightGrowthRatio, bool bPreviewNewSize)
        {

            const OblaLio.UserInterface.SelectionType nominalalSelType = SelectionType.NominalLevelEntity;
            List<MeshEdgeControlRenderItem.Graphics> graphics = new List<MeshEdgeControlRenderItem.Graphics>();
            List<Vector3[]> newShape = new List<Vector3[]>();

            // cache for performance
            if (previewGraphics == null)
            {
                // These three values are cached across all evaluations and are refreshed only when
                // a nominal edge's parent body changes.
                INominalBody bodyOfInterest = null;
                IBodyDisplay bodyDisplay = null;
                IMelmedexRegionMesh actBodyDisplay = null;
                
                foreach (IEvaluation eval in preview)
                {
                    if (eval.IsAlive())
                    {
                        // Each evaluation fills at most one of the two lists: a mesh edge control
                        // gives its edges, a nominal edge gives itself, and a block edge goes to
                        // bEdges. Any other type leaves both lists empty and adds nothing.
                        IEnumerable<INominalEdge> edges = EmptyCollection<INominalEdge>.Default;
                        IEnumerable<IBlockEdge> bEdges = EmptyCollection<IBlockEdge>.Default;

                        IAnalysisMeshEdgeControl meshControl = eval as IAnalysisMeshEdgeControl;
                        if (meshControl != null)
                        {
                            edges = meshControl.Edges;
                        }
                        else
                        {
                            INominalEdge edge = eval as INominalEdge;
                            if (edge != null)
                            {
                                edges = new INominalEdge[1] { edge };
                            }
                            else
                            {
                                IBlockEdge bEdge = eval as IBlockEdge;
                                if (bEdge != null)
                                {
                                    bEdges = new IBlockEdge[1] { bEdge };
                                }
                            }
                        }
                        

                        foreach (var edge in edges)
                        {
                            // Body display and mesh lookups run once per run of edges with the
                            // same parent body.
                            if (!ReferenceEquals(bodyOfInterest, edge.Parent))
                            {
                                bodyOfInterest = edge.Parent;
                                bodyDisplay = GraphicsSceneContext.GetBodyDisplay((IDesignBody)bodyOfInterest);
                                BodyDisplay melmedexBodyDisplay;
                                // actBodyDisplay is null when no actual body display is found,
                                // which forces the computed fallback below.
                                actBodyDisplay = GraphicsSceneContext.TryGetActualBodyDisplay(bodyOfInterest, out melmedexBodyDisplay) ? melmedexBodyDisplay.melmedexBodyMesh : null;
                            }
                            IEdge modEdge = ((IDesignEdge)edge).ModelerEdge;

                            Vector3[] poly;
                            // Edges whose adjusted polyline cannot be found are skipped and get no
                            // graphics entry.
                            if (bodyDisplay.TryGetEdgePolylineAdj(modEdge, out poly))
                            {
                                newShape.Clear();
                                List<Vector3[]> edgeRenderData = null; 
                                // The existing render data is used only when a body mesh exists
                                // and the preview is not showing a new size.
                                if (actBodyDisplay != null && !bPreviewNewSize)
                                {
                                    edgeRenderData = (List<Vector3[]>)actBodyDisplay.EdgeSizeControlRenderData(edge, poly);
                                    // An empty list is treated like no data and takes the
                                    // fallback below.
                                    if (edgeRenderData != null && edgeRenderData.Count > 0)
                                    {
                                        
                                        poly = edgeRenderData[0].ToArray<Vector3>();
                                        newShape.Add(poly);

                                        for (int i = 1; i < edgeRenderData.Count; i++)
                                        {
                                            newShape.Add(edgeRenderData[i].ToArray<Vector3>());
                                        }
                                    }
                                }
                                // The fallback covers a new-size preview, a missing body mesh, and
                                // null or empty render data. It uses the edge polyline as poly[0]
                                // and appends marks computed from dSize, the modeler edge length,
                                // biasFactor and biasType.
                                if (edgeRenderData == null || edgeRenderData.Count == 0)
                                {
                                    newShape.Add(poly);
                                    
                                    newShape.AddRange(GetMeshEdgeSizeCtrlRendering(poly, dSize, modEdge.Length, biasFactor, biasType));
                                }
                                graphics.Add(new MeshEdgeControlRenderItem.Graphics(
                                    edge,
                                    true,
                                    bodyDisplay,
                                    newShape.ToArray()
                                ));
                            }
                        }// end of edge loop

                        // Block edges use their own polyline converted to DirectX positions.
                        // bodyDisplay and actBodyDisplay here are the values last set by the
                        // nominal-edge loop, or null if no nominal edge has been seen.
                        foreach (var edge in bEdges)
                        {
                            double length = edge.Length;
                            List<Vector3> poly = new List<Vector3>();
                            poly.AddRange(ConvertPosition.ArrayToDirectX(edge.EdgePolyline));
                            if (poly.Count > 0)
                            {
                                newShape.Clear();
                                // A block edge linked to a bunching source shows its existing
                                // size, not the new one.
                                bool previewNewSize = bPreviewNewSize;
                                if (edge.GetLinkedBunchingSourceEdge() != null)
                                {
                                    previewNewSize = false;
                                }

                                List<Vector3[]> edgeRenderData = null;
                                
                                // When previewNewSize is false, the block edge takes its existing
                                // render data from the body mesh if there is one, and otherwise
                                // from GetBlockEdgeRendering.
                                if (!previewNewSize) 
                                {
                                    if (actBodyDisplay != null)
                                    {
                                        edgeRenderData = (List<Vector3[]>)actBodyDisplay.EdgeSizeControlRenderData(edge, poly.ToArray());
                                    }
                                    else
                                    {
                                        edgeRenderData = GetBlockEdgeRendering(edge, poly.ToArray());
                                    }
                                    if (edgeRenderData != null && edgeRenderData.Count > 0)
                                    {
                                        newShape.Add(edgeRenderData[0].ToArray<Vector3>());
                                        for (int i = 1; i < edgeRenderData.Count; i++)
                                        {
                                            newShape.Add(edgeRenderData[i].ToArray<Vector3>());
                                        }
                                    }
                                }
                                
                                // Computed marks depend on the bias option: Advanced uses the left
                                // and right heights and growth ratios, and any other option uses
                                // dSize, the edge length and biasFactor like nominal edges.
                                if (edgeRenderData == null || edgeRenderData.Count == 0)
                                {
                                    newShape.Add(poly.ToArray());
                                    if (biasOption == BiasOptions.Advanced)
                                    {
                                        newShape.AddRange(GetBlockEdgeSizeCtrlRendering(poly.ToArray(), edge, biasType, dSize, leftHeight, rightHeight, leftGrowthRatio, rightGrowthRatio));
                                    }
                                    else
                                    {
                                        newShape.AddRange(GetMeshEdgeSizeCtrlRendering(poly.ToArray(), dSize, length, biasFactor, biasType));
                                    }
                                }
                                // Every built entry is marked visible, so the draw passes below
                                // draw all of them.
                                graphics.Add(new MeshEdgeControlRenderItem.Graphics(
                                    edge,
                                    true,
                                    bodyDisplay,
                                    newShape.ToArray()
                                ));
                            }

                        }// end of bEdge loop
                    } // end if eval alive
                } // end if loop (preview)
            }// end of mesh edge and blockEdge loop

            // The two-pass drawing that follows matches DrawSourceBlockEdgeBunchung: DepthState0
            // with alphas 100/80 first, then DepthState2 with alphas 150/180.
            int prevBlend = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            int prevRender = Gx.Device.SetRenderState(Device.RenderStateBiasN4096SlopeN10Cullnone);
            int prevDepth = Gx.Device.SetDepthState(Device.DepthState0);
            Gx.Device.BeginThickLine(false, false, false);
            const int drawCount = 2;
            int repeat = 0;
            int preAlpha = 100;
            int postAlpha = 80;

            while (repeat++ < drawCount)
            {


                for (int i = 0; i < graphics.Count; i++)
                {

                    // Transform if needed
                    bool transform = false;
                    ITransformOcc designEdge = graphics[i].edge as ITransformOcc;
                    if (designEdge != null && !designEdge.TransformFromMaster.IsIdentity)
                    {
                        Gx.Device.FlushThickLine();
                        PushTransform();
                        AddTransform(designEdge.TransformFromMaster);
                        transform = true;
                    }

                    // Draw
                    Gx.Device.DrawThickPolyLine(graphics[i].poly[0], -6.5, Color.FromArgb(preAlpha, 255, 216, 0));

                    // Restore
                    if (transform)
                    {
                        Gx.Device.FlushThickLine();
                        PopTransform();
                    }
                }

                Gx.Device.FlushThickLine();
                // second pass
                Color[] colors = new Color[] { Color.FromArgb(postAlpha, 20, 20, 0), Color.FromArgb(postAlpha, 255, 255, 0) };
                for (int i = 0; i < graphics.Count; i++)
                {

                    // Transform if needed
                    bool transform = false;
                    ITransformOcc designEdge = graphics[i].edge as ITransformOcc;
                    if (designEdge != null && !designEdge.TransformFromMaster.IsIdentity)
                    {
                        Gx.Device.FlushThickLine();
                        PushTransform();
                        AddTransform(designEdge.TransformFromMaster);
                        transform = true;
                    }

                    // Draw
                    Vector3[][] poly = graphics[i].poly;
                    if (poly.Length == 1)
                    {
                        Gx.Device.DrawThickPolyLine(poly[0], -2.0f, colors[0]);
                    }
                    else
                    {
                        for (int j = 1; j < poly.Length; j++)
                        {
                            Gx.Device.DrawThickPolyLine(poly[j], -3.5, colors[j % 2]);
                        }
                    }


                    // Restore
                    if (transform)
                    {
                        Gx.Device.FlushThickLine();
                        PopTransform();
                    }
                }



                preAlpha = 150;
                postAlpha = 180;

                // The break after the second pass skips the depth switch, so EndThickLine below
                // finishes the second-pass lines.
                if (repeat > 1) break;

                Gx.Device.FlushThickLine();
                Gx.Device.SetDepthState(Device.DepthState2);
            }


            Gx.Device.EndThickLine();
            Gx.Device.SetDepthState(prevDepth);
            Gx.Device.SetRenderState(prevRender);
            Gx.Device.SetBlendState(prevBlend);



            // If we have a VALID (and live) preselection, we also draw it!
            if (preselection != null)
            {
                // The same flag test as the other methods decides whether the preselection is
                // drawn.
                if ((this.HostWindow.PreselectionSelectionType & nominalalSelType) != 0)
                {
                    // Prepare highlight shader with orange color...
                    SelectionStyle preSelectStyle = new SelectionStyle(SelectionType.NominalEdge, Color.FromArgb(80, 255, 106, 0));


                    // A nominal edge or a block edge is drawn as itself; a mesh edge control is
                    // drawn edge by edge. Any other preselection type is not drawn.
                    if (preselection is INominalEdge)
                    {
                        this.DrawObject(preselection, preSelectStyle);

                    }
                    else if (preselection is IBlockEdge)
                    {
                        this.DrawObject(preselection, preSelectStyle);
                    }
                    else if (preselection is IAnalysisMeshEdgeControl)
                    {
                        IAnalysisMeshEdgeControl meshControl = preselection as IAnalysisMeshEdgeControl;
                        foreach (var edge in meshControl.Edges)
                        {
                            this.DrawObject(edge, preSelectStyle);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Draws the faces of the preview evaluations at half alpha while collecting them, then
        /// redraws each collected face with the face size control shader, whose texture scale comes
        /// from dSize. The preselection is drawn last.
        /// </summary>
        public void DrawMeshFaceSizeControlPreview(IEvaluation preselection, List<IEvaluation> preview, ref IDisposable previewGraphics, double dSize)
        {

            List<MeshFaceControlRenderItem.Graphics> graphics = new List<MeshFaceControlRenderItem.Graphics>();

            // cache for performance
            if (previewGraphics == null)
            {
                INominalBody bodyOfInterest = null;
                IBodyDisplay bodyDisplay = null;
                // The half-alpha nominal-face style is used for the immediate DrawDesignFace calls
                // while faces are collected.
                SelectionStyle style = new SelectionStyle(SelectionType.NominalFace);
                style.AlphaScale = 0.5f;


                // Size controls give their faces and a nominal face gives itself; any other
                // evaluation adds nothing.
                foreach (IEvaluation eval in preview)
                {
                    if (eval.IsAlive())
                    {
                        IEnumerable<INominalFace> faces = EmptyCollection<INominalFace>.Default;

                        IAnalysisMeshFaceControl meshControl = eval as IAnalysisMeshFaceControl;
                        if (meshControl != null)
                        {
                            faces = meshControl.Faces;
                        }
                        else
                        {
                            INominalFace face = eval as INominalFace;
                            if (face != null)
                            {
                                faces = new INominalFace[1] { face };
                            }
                        }

                        foreach (var face in faces)
                        {
                            if (!ReferenceEquals(bodyOfInterest, face.Parent))
                            {
                                bodyOfInterest = face.Parent;
                                bodyDisplay = GraphicsSceneContext.GetBodyDisplay((IDesignBody)bodyOfInterest);
                            }

                            // The face's master is used to look up the modeler face, so
                            // transformed occurrences resolve to the face stored in the body
                            // display's per-face info.
                            IFace modelFace = ((IDesignFace)face.GetMaster()).ModelerFace;
                            if (bodyDisplay.PerFaceInfo.ContainsKey(modelFace))
                            {
                                // The body mesh is validated for the shader's vertex layout before
                                // the face is queued, and only faces found in PerFaceInfo are
                                // queued for the shader pass.
                                bodyDisplay.ValidateBodyMesh(CustomVertex.PositionNormalTextured.StrideSize);
                                graphics.Add(new MeshFaceControlRenderItem.Graphics(
                                    ((IDesignFace)face).ModelerFace,
                                    true,
                                    bodyDisplay
                                ));

                            }

                            // This draw happens for every face, whether or not it was queued for
                            // the shader pass.
                            DrawDesignFace(face, style, true, true);
                        }// end of face loop
                    }//end if eval alive
                }// end if loop (preview)
            }

            // Sets blend, depth, render state and shader program; each previous value is kept and
            // restored after EndProgram.
            int prevBlend = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            int prevDepth = Gx.Device.SetDepthState(Device.DepthState2);
            int prevRender = Gx.Device.SetRenderState(Device.RenderStateDefault);
            EffectHandle prevEffect = Gx.Device.SetProgram(Device.ShaderFaceSizeControl);
            ColorValue reverseColor = ColorValue.FromColor(255, Color.Yellow);
            Gx.Device.SetLineColor(reverseColor);

            Gx.Device.BeginProgram();
            for (int i = 0; i < graphics.Count; i++)
            {

                // Transform if needed
                bool transform = false;
                // A transformed face is unwrapped to its master, and a non-identity transform is
                // pushed for it; it is popped after the face is drawn.
                IFace face = graphics[i].face;
                TransformedFace tface = face as TransformedFace;
                if (tface != null)
                {
                    face = tface.Master;
                    if (!tface.Transform.IsIdentity)
                    {
                        PushTransform();
                        AddTransform(tface.Transform);
                        transform = true;
                    }
                }

                // The texture scale is the inverse of the size, e.g. dSize 0.5 gives 2. A size of
                // zero or less would divide by zero, so it falls back to 1000.
                float texScale = 1000;
                if (dSize > 0)
                {
                    texScale = (float)(1.0 / dSize);
                }
                Vector2 texScaleV2 = new Vector2(texScale, texScale);
                Gx.Device.SetTexScale(texScaleV2);

                IBodyDisplay bodyDisplay = null;


                // Draw
                if (graphics[i].isBodyVisible)
                {

                    if (!ReferenceEquals(bodyDisplay, graphics[i].bodyDisplay))
                    {
                        bodyDisplay = graphics[i].bodyDisplay;
                        bodyDisplay.EnsureGraphics();
                    }

                    // The face is drawn twice, once with counter-clockwise culling and once with
                    // clockwise culling, so triangles of both windings are drawn.
                    Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullccw);
                    bodyDisplay.DrawFace(face);
                    Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullcw);
                    bodyDisplay.DrawFace(face);
                                             

                    // Restore
                    if (transform)
                    {
                        PopTransform();
                    }
                }

            } // end operation for each render item

            // The program is ended before the previous effect and states are put back, in reverse
            // of the order they were set.
            Gx.Device.EndProgram();
            Gx.Device.SetProgram(prevEffect);
            Gx.Device.SetRenderState(prevRender);
            Gx.Device.SetDepthState(prevDepth);
            Gx.Device.SetBlendState(prevBlend);           


            // If we have a VALID (and live) preselection, we also draw it!
            if (preselection != null)
            {
                const OblaLio.UserInterface.SelectionType nominalalSelType = SelectionType.NominalLevelEntity;
                // The face preselection uses a new half-alpha face style and passes only when the
                // host window's preselection type shares a flag with NominalLevelEntity.
                if ((this.HostWindow.PreselectionSelectionType & nominalalSelType) != 0)
                {
                    SelectionStyle preSelectStyle = new SelectionStyle(SelectionType.NominalFace);
                    preSelectStyle.AlphaScale = 0.5f;                    

                    // A nominal face is drawn directly, and a size control has each of its faces
                    // drawn; other preselection types are ignored.
                    if (preselection is INominalFace)
                    {
                        this.DrawDesignFace(preselection as INominalFace, preSelectStyle, true, true);
                    }
                    else if (preselection is IAnalysisMeshFaceControl)
                    {
                        IAnalysisMeshFaceControl meshControl = preselection as IAnalysisMeshFaceControl;
                        foreach (var face in meshControl.Faces)
                        {
                            this.DrawDesignFace(face, preSelectStyle, true, true);
                        }
                    }

                }
            }
        }
        #endregion

    }
}
