/*
 * Draws physics-condition markers (anchor spheres, instanced arrow shapes and glowing or
 * two-coloured faces) and picks them under the cursor; it also draws and picks single-sphere
 * marker collections and holds shared-face caches and edge records. Every physics-condition entry
 * point first calls GetGraphics, which builds the spheres and arrows for a display once and keeps
 * them in GraphicsSceneContext.physicsConditionGraphics. Arrows are stored as consecutive groups,
 * one group per sphere, and both DrawConditions and GetSelectionHit address a group by sphere
 * index times group size. Marker sizes come from the scene's pixel size and DPI scale, and shrink
 * once zoom passes 2.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using Modeler = OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    using Mesh = DxWrapper.Mesh;

    internal partial class PhysicsConditionsRenderItem
    {
        /// <summary>
        /// Shared by every instance; the first constructor to run replaces StubType with that
        /// display's runtime type, and later constructors leave it as it is.
        /// </summary>
        static internal Type type = typeof(StubType);
        internal PcGraphics graphics;
        public IPhysicsConditionDisplay Display;

        internal PhysicsConditionsRenderItem(IPhysicsConditionDisplay display)
        {
            this.Display = display;
            if (type == typeof(StubType)) type = Display.GetType();
        }

        /// <summary>
        /// Only a highlighted display, or one being modified, is drawn; any other call returns
        /// after GetGraphics has run.
        /// </summary>
        static internal void DrawFaces(IPhysicsConditionDisplay pc, SelectionStyle selectionStyle, GraphicsScene scene)
        {
            PcGraphics graphics;
            GetGraphics(pc, out graphics);
            bool isDrawn = selectionStyle.IsHighlightOrCustomHighlight;
            if (isDrawn || pc.EditMode == EditMode.Modifying)
            {
                // Paired locations take precedence: when there are any, the cached face glow below
                // is not used.
                IList<AssociatedPair> locationPairs = pc.LocationPairs;
                if (locationPairs?.Count > 0)
                {
                    // Side 1 of each pair is drawn in aquamarine and side 2 in fuchsia, both with
                    // alpha 100 so the model shows through.
                    SelectionStyle selectionStyle1 = new SelectionStyle(SelectionType.CustomHighlight, Color.FromArgb(100, Color.Aquamarine));
                    SelectionStyle selectionStyle2 = new SelectionStyle(SelectionType.CustomHighlight, Color.FromArgb(100, Color.Fuchsia));
                    IHostWindow window = scene.HostWindow; SelectionHit hit = window.RootContext.PreselectionHit;
                    // All pairs are drawn when nothing is preselected, or when anchors are hidden
                    // and automatic contact setup is off; otherwise only the pair under the
                    // hovered anchor is drawn.
                    if (hit.IsEmpty || (!window.ShowPhysicsConditionsAnchors && !window.IsDiscoSetupAutomaticContact))
                    {
                        foreach (AssociatedPair loc in locationPairs)
                        {
                            foreach (IEvaluation eval in loc.Side1Evals)
                            {
                                scene.DrawObject(eval, selectionStyle1);
                            }
                            foreach (IEvaluation eval in loc.Side2Evals)
                            {
                                scene.DrawObject(eval, selectionStyle2);
                            }
                        }
                    }
                    else
                    {
                        // here if individual anchor
                        Point3D anchor = hit.RefinedPoint;
                        foreach (AssociatedPair loc in locationPairs)
                        {
                            // The hovered point must equal a pair's anchor exactly; only the first
                            // matching pair is drawn, and if none matches nothing is drawn.
                            if (loc.Anchor == anchor)
                            {
                                foreach (IEvaluation eval in loc.Side1Evals)
                                {
                                    scene.DrawObject(eval, selectionStyle1);
                                }
                                foreach (IEvaluation eval in loc.Side2Evals)
                                {
                                    scene.DrawObject(eval, selectionStyle2);
                                }
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // The grouped face data is computed only while graphics.faces is still null;
                    // GetFaces returns an empty array rather than null, so the length test that
                    // follows is safe.
                    if (graphics.faces == null) graphics.faces = GetFaces(pc);
                    if (graphics.faces.Length == 0) return;
                    // A highlight glows with thickness 13; a display that is only being modified
                    // glows with thickness 7.
                    int thickness = isDrawn ? 13 : 7;
                    // A style that also counts as primary, secondary or custom selection uses the
                    // selected highlight colour; otherwise the plain highlight colour is used.
                    Color selectColor = selectionStyle.IsPrimaryOrSecondaryOrCustom ? GraphicsScene.facePrimaryHighlightSelected : GraphicsScene.facePrimaryHighlightColor;
                    scene.GlowFaces(graphics.faces, selectColor, thickness);
                }
            }
        }

        /// <summary>
        /// Draws anchor spheres first, then the arrows as instanced meshes, with device states
        /// saved beforehand and restored in reverse order at the end.
        /// </summary>
        static internal void DrawConditions(IPhysicsConditionDisplay pc, SelectionStyle selectionStyle, GraphicsScene scene)
        {
            PcGraphics graphics;
            GetGraphics(pc, out graphics);
            IHostWindow window = scene.HostWindow;
            bool noglow = selectionStyle.IsHighlightOrCustomHighlight;
            double screenScale = 1;
            double maxZoom = 2;
            // Above zoom 2 the scale falls as zoom rises, so markers stop growing on screen; for
            // example zoom 4 gives screenScale 2 / 4 = 0.5.
            if (scene.Zoom > maxZoom) screenScale = maxZoom / scene.Zoom;
            double screenSize = screenScale * scene.PixelSize * scene.DpiScale;
            double sphereRadius = screenSize * 2.2;
            // Stays unset unless a hovered or singly selected point is found; when set, it limits
            // the opaque sphere and the arrows to that one anchor.
            Point3D highlightOrSelectedAnchor = Point3D.UnDefined;
            bool transparentSphere = true;
            // A highlight takes the anchor from the preselection hit, and a primary selection
            // takes it from the single selection point's refined point; in both cases the spheres
            // are opaque.
            if (selectionStyle.IsHighlightOrCustomHighlight)
            {
                transparentSphere = false;
                SelectionHit hit = window.RootContext.PreselectionHit;
                if (hit != null && !hit.IsEmpty)
                {
                    highlightOrSelectedAnchor = hit.RefinedPoint;
                }
            }
            else if (selectionStyle.IsPrimary)
            {
                transparentSphere = false;
                SelectionPoint selection = window.RootContext.SingleSelectionPoint;
                if (!selection.IsEmpty)
                {
                    if (selection.RefinedPoint.HasValue)
                    {
                        highlightOrSelectedAnchor = selection.RefinedPoint.Value;
                    }
                }
            }
            // True when all anchors are shown, or when automatic contact setup is on; otherwise
            // only the sphere and arrows recorded for this display in
            // scene.screenPhysicsConditions are drawn.
            bool showPcAnchor = window.ShowPhysicsConditionsAnchors || window.IsDiscoSetupAutomaticContact;
            if (graphics.spheres != null)
            {
                Color sphereColor;
                // All three colours use alpha 150; the choice depends on highlight alone,
                // highlight that is also a selection, or no highlight.
                if (selectionStyle.IsHighlightOrCustomHighlight && !selectionStyle.IsPrimaryOrSecondaryOrCustom)
                    sphereColor = Color.FromArgb(150, GraphicsScene.facePrimaryHighlightColor);
                else if (selectionStyle.IsHighlightOrCustomHighlight && selectionStyle.IsPrimaryOrSecondaryOrCustom)
                    sphereColor = Color.FromArgb(150, GraphicsScene.facePrimaryHighlightSelected);
                else
                    sphereColor = Color.FromArgb(150, GraphicsScene.facePrimarySelectColor);
                // Every anchor gets a translucent small sphere; a second, opaque and larger sphere
                // is added only at the hovered or selected anchor.
                if (showPcAnchor == true)
                {
                    foreach (PcSphere sm in graphics.spheres)
                    {
                        scene.DrawSphere(sm.Anchor,
                            sphereRadius, sphereColor,
                            DepthBuffer.In,
                            transparentSphere,
                            false, true);
                    }
                    // The same colour made fully opaque, with a radius of PcRadius + 0.5 screen
                    // units, marks the active anchor.
                    sphereColor = Color.FromArgb(255, sphereColor);
                    sphereRadius = screenSize * (GraphicsScene.PcRadius + .5);
                    foreach (PcSphere sm in graphics.spheres)
                    {
                        if (highlightOrSelectedAnchor.IsSet && highlightOrSelectedAnchor == sm.Anchor)
                        {
                            scene.DrawSphere(sm.Anchor,
                                sphereRadius, sphereColor,
                                DepthBuffer.On,
                                true, true, true);
                        }
                    }
                }
                else
                {
                    GraphicsScene.AnchorLocation anchorLoc;
                    // The scene records one anchor location per display on screen; a display
                    // missing from it draws no sphere here and no arrows below.
                    if (scene.screenPhysicsConditions.TryGetValue(pc, out anchorLoc))
                    {
                        sphereColor = Color.FromArgb(255, sphereColor);
                        sphereRadius = screenSize * (GraphicsScene.PcRadius + .5);
                        scene.DrawSphere(anchorLoc.anchor,
                            sphereRadius, sphereColor,
                            DepthBuffer.On,
                            transparentSphere, true, true);
                    }
                }
            }
            // Arrows need spheres, because the arrow array is divided into one group per sphere;
            // with either array missing, only the spheres are drawn.
            if (graphics.spheres == null || graphics.arrows == null)
                return;
            // Each setter returns the previous state or program, which is put back at the end of
            // the method.
            int oldBlendStateId = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
            int oldDepthStateId = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState3);
            int oldRenderStateId = DxWrapper.Gx.Device.SetRenderState(DxWrapper.Device.RenderStateBias0Slope0Cullcw);
            DxWrapper.EffectHandle previousEffect = DxWrapper.Gx.Device.SetProgram(DxWrapper.Device.ShaderPhongColoredInstanced);
            scene.SetBodyMaterial(Color.White, FinishStyle.Plastic, 100);
            DxWrapper.Gx.Device.SetMaterial(scene.material);
            DxWrapper.Gx.Device.BeginProgram();
            // Up to 500 arrow instances are written into the locked dynamic buffer before it must
            // be flushed.
            int bufferCount = 500;
            GraphicsBufferPosDixDiyClrFlipSize buffer = DxWrapper.Gx.Device.DynamicPositionNormalColorColorFlipSize;
            DxWrapper.Gx.Device.Dynamic.Lock(bufferCount, buffer);
            CustomVertex.PosDixDiyClrFlipSize vertexInfo;
            vertexInfo = new CustomVertex.PosDixDiyClrFlipSize();
            // Matches the size of 40 * 2 screen units that GetSelectionHit uses, so an arrow is
            // picked where it is drawn.
            vertexInfo.Size = (float)(screenSize * 40 * 2);
            // Starts at zero; the first arrow with a mesh only sets mesh, so nothing is flushed
            // before it.
            int bufferIndex = 0; //stores lock index of current buffer, counts each arrow in buffer
            DxWrapper.Mesh mesh = null;
            //store count of arrows that can appear at a time, so don't have to loop array
            int gridPointsCount = graphics.spheres.Length;
            // Integer division gives the group size; for example 6 arrows over 3 spheres gives 2
            // per sphere, with sphere 1 owning arrows 2 and 3.
            int arrowsCountPerGridPoint = graphics.arrows.Length / gridPointsCount;
            if (showPcAnchor)
            {
                // Spheres are walked from last to first, skipping any that are not the active
                // anchor or that are off screen.
                for (int i = gridPointsCount - 1; i >= 0; i--)
                {
                    PcSphere sphere = graphics.spheres[i];
                    if (highlightOrSelectedAnchor.IsSet && sphere.Anchor != highlightOrSelectedAnchor)
                        continue;
                    if (scene.IsPointVisible(sphere.Anchor) == false)
                        continue;
                    for (int j = 0, arrowIndex = i * arrowsCountPerGridPoint; j < arrowsCountPerGridPoint; j++, arrowIndex++)
                    {
                        PcArrow arrow = graphics.arrows[arrowIndex];
                        // The mesh comes from the arrow's shape id and the noglow flag; arrows
                        // whose shape has no mesh are skipped.
                        Mesh newMesh = GraphicsSceneContext.GetBcShape(arrow.ShapeId, noglow);
                        if (newMesh != null)
                        {
                            // Instances share one draw call while they use the same mesh; a change
                            // of mesh, or a full buffer of 500, flushes the pending instances with
                            // DrawShapes and relocks the buffer from index zero.
                            if (newMesh != mesh || bufferIndex >= bufferCount)
                            {
                                if (mesh != null)
                                {
                                    DxWrapper.Gx.Device.Dynamic.Unlock();
                                    DrawShapes(mesh, bufferIndex);
                                    DxWrapper.Gx.Device.Dynamic.Lock(bufferCount, buffer);
                                    bufferIndex = 0;
                                }
                                mesh = newMesh;
                            }
                            vertexInfo.Pos = new Vector3(arrow.Anchor);
                            vertexInfo.DiX = new Vector3(arrow.DirX);
                            vertexInfo.DiY = new Vector3(arrow.DirY);
                            // Suppressed arrows take their suppressed colour, all others their
                            // active colour.
                            vertexInfo.Argb = (arrow.IsSuppressed ? arrow.SuppressedColor : arrow.ActiveColor).Value;
                            vertexInfo.Flip = arrow.Flip;
                            buffer[bufferIndex++] = vertexInfo;
                        }
                    }
                    // Once any sphere has written arrows the loop stops, so arrows are drawn for
                    // at most one sphere: the highest-indexed visible one, or the active anchor.
                    if (bufferIndex > 0)
                    {
                        break;
                    }
                }
            }
            else
            {
                GraphicsScene.AnchorLocation anchorLoc;
                if (scene.screenPhysicsConditions.TryGetValue(pc, out anchorLoc))
                {
                    // The index stored with the on-screen anchor selects this display's arrow
                    // group; for example index 2 with 3 arrows per sphere reads arrows 6 to 8.
                    int index = anchorLoc.index;
                    for (int j = 0, arrowIndex = index * arrowsCountPerGridPoint; j < arrowsCountPerGridPoint; j++, arrowIndex++)
                    {
                        PcArrow arrow = graphics.arrows[arrowIndex];
                        Mesh newMesh = GraphicsSceneContext.GetBcShape(arrow.ShapeId, noglow);
                        if (newMesh != null)
                        {
                            if (newMesh != mesh || bufferIndex >= bufferCount)
                            {
                                if (mesh != null)
                                {
                                    DxWrapper.Gx.Device.Dynamic.Unlock();
                                    DrawShapes(mesh, bufferIndex);
                                    DxWrapper.Gx.Device.Dynamic.Lock(bufferCount, buffer);
                                    bufferIndex = 0;
                                }
                                mesh = newMesh;
                            }
                            vertexInfo.Pos = new Vector3(arrow.Anchor);
                            vertexInfo.DiX = new Vector3(arrow.DirX);
                            vertexInfo.DiY = new Vector3(arrow.DirY);
                            vertexInfo.Argb = (arrow.IsSuppressed ? arrow.SuppressedColor : arrow.ActiveColor).Value;
                            vertexInfo.Flip = arrow.Flip;
                            buffer[bufferIndex++] = vertexInfo;
                        }
                    }
                }
            }
            // The buffer is unlocked whether or not anything was written; the last pending batch
            // is drawn only if it holds at least one instance.
            DxWrapper.Gx.Device.Dynamic.Unlock();
            if (bufferIndex > 0)
            {
                DrawShapes(mesh, bufferIndex);
            }
            DxWrapper.Gx.Device.EndProgram();
            DxWrapper.Gx.Device.SetProgram(previousEffect);
            DxWrapper.Gx.Device.SetRenderState(oldRenderStateId);
            DxWrapper.Gx.Device.SetDepthState(oldDepthStateId);
            DxWrapper.Gx.Device.SetBlendState(oldBlendStateId);
        }

        /// <summary>
        /// Binds the mesh geometry to stream 0 and the per-instance arrow data to stream 1, then
        /// draws cnt copies of the mesh's triangles in one instanced call.
        /// </summary>
        static void DrawShapes(DxWrapper.Mesh mesh, int cnt)
        {
            DxWrapper.Gx.Device.SetVertexBuffer(0, mesh.VertexBuffer, 0, CustomVertex.PositionNormal.StrideSize);
            DxWrapper.Gx.Device.SetVertexBuffer(1, DxWrapper.Gx.Device.Dynamic, 0, CustomVertex.PosDixDiyClrFlipSize.StrideSize);
            DxWrapper.Gx.Device.SetIndexBuffer(mesh.IndexBuffer);
            DxWrapper.Gx.Device.DrawIndexedTriangleListInstanced(mesh.VertexCount, 0, mesh.FaceCount, cnt);
        }

        /// <summary>
        /// Builds the sphere and arrow lists for a display on its first request and returns the
        /// stored entry on every later request; this method never replaces an existing entry.
        /// </summary>
        static internal void GetGraphics(IPhysicsConditionDisplay pc, out PcGraphics gx)
        {
            if (GraphicsSceneContext.physicsConditionGraphics == null)
                GraphicsSceneContext.physicsConditionGraphics = new Dictionary<IPhysicsConditionDisplay, PcGraphics>();
            if (GraphicsSceneContext.physicsConditionGraphics.TryGetValue(pc, out gx) == false)
            {
                {
                    gx = new PcGraphics();
                    List<PcArrow> arrows = new List<PcArrow>();
                    List<PcSphere> spheres = new List<PcSphere>();
                    // The display's own anchor, when set, becomes sphere 0 and contributes at most
                    // one arrow, and that arrow is never flipped.
                    if (pc.Anchor.IsSet)
                    {
                        spheres.Add(new PcSphere(pc.Anchor));
                        if (pc.Direction.IsZero == false)
                        {
                            arrows.Add(new PcArrow(pc.Anchor, pc.Direction, pc.DisplayType, pc.AnnotationColor, pc.IsSuppressed, false));
                        }
                    }
                    // Each location adds one sphere, plus one arrow for every shape location whose
                    // direction is not zero.
                    foreach (AnnotationLocation loc in pc.Locations)
                    {
                        spheres.Add(new PcSphere(loc.Anchor));
                        foreach (ILocationDisplayInfo shapeLoc in loc.ShapeLocations)
                        {
                            Direction direction = shapeLoc.Direction;
                            if (direction.IsZero == false)
                            {
                                Color arrowColor = shapeLoc.AnnotationColor;
                                AnnotationDisplayType displayType = shapeLoc.DisplayType;
                                // A shape location without its own anchor uses its location's
                                // anchor; suppression always comes from the display itself.
                                Point3D anchor = shapeLoc.Anchor.IsSet ? shapeLoc.Anchor : loc.Anchor;
                                arrows.Add(new PcArrow(anchor, direction, displayType, arrowColor, pc.IsSuppressed, shapeLoc.IsArrowFlipped));
                            }
                        }
                    }
                    // An empty list leaves its array null, which is why every reader checks
                    // spheres and arrows for null.
                    if (spheres.Count > 0) gx.spheres = spheres.ToArray();
                    if (arrows.Count > 0) gx.arrows = arrows.ToArray();
                    GraphicsSceneContext.physicsConditionGraphics.Add(pc, gx);
                }
            }
        }

        /// <summary>
        /// Groups the faces of the display's locations by part and then by body, collecting each
        /// face's facet runs and each edge's run once; returns the shared empty array when nothing
        /// is found.
        /// </summary>
        static internal SelectedFacePartItem[] GetFaces(IPhysicsConditionDisplay pc)
        {
            SelectedFacePartItem[] items = Collections.EmptyArray<SelectedFacePartItem>.Default;
            if (pc.Locations.Count > 0)
            {
                // Shared across all faces, so an edge common to two faces adds its run only once.
                HashSet<Modeler.IEdge> edgeTable = new HashSet<Modeler.IEdge>();
                Dictionary<IPart, SelectedFacePartItem> partTable = new Dictionary<IPart, SelectedFacePartItem>();
                Dictionary<INominalBody, SelectedFaceBodyItem> bodyTable = new Dictionary<INominalBody, SelectedFaceBodyItem>();
                foreach (AnnotationLocation loc in pc.Locations)
                {
                    INominalFace nFace;
                    // Locations whose evaluation is not a nominal face are ignored.
                    if ((nFace = loc.Eval as INominalFace) != null)
                    {
                        INominalBody body = nFace.Parent;
                        SelectedFaceBodyItem bodyItem;
                        if (bodyTable.TryGetValue(body, out bodyItem) == false)
                        {
                            bodyItem = new SelectedFaceBodyItem();
                            BodyDisplay displayBody;
                            // A body enters the body table only when it has a display; a body
                            // without one is skipped with its faces.
                            if (GraphicsSceneContext.TryGetActualBodyDisplay(body, out displayBody))
                            {
                                displayBody.EnsureGraphics();
                                bodyItem.display = displayBody;
                                bodyItem.facets = new List<MeshRenderingRun>();
                                bodyItem.edges = new List<RenderingRun>();
                                bodyTable.Add(body, bodyItem);
                            }
                            else
                                continue;
                            // A body is added to its part's list only the first time it is met, so
                            // no body appears twice in a part.
                            IPart part = body.Parent;
                            SelectedFacePartItem partItem;
                            if (partTable.TryGetValue(part, out partItem) == false)
                            {
                                partTable.Add(part, partItem = new SelectedFacePartItem());
                                partItem.items = new List<SelectedFaceBodyItem>();
                                // The transform is stored only when it is not the identity, so a
                                // null transform on an entry means no transform.
                                Matrix transform = (part as ITransformOcc)?.TransformFromMaster;
                                if (transform != null && transform.IsIdentity == false)
                                {
                                    partItem.transform = transform;
                                }
                            }
                            partItem.items.Add(bodyItem);
                        }
                        // The modeler face of the master is used as the key into the body
                        // display's per-face table.
                        Modeler.IFace face = nFace.GetMaster().ModelerFace;
                        Modeler.IFaceInfo faceInfo;
                        // Facets are added only when the face has an entry in the table and its
                        // FaceRendering is not null.
                        if (bodyItem.display.perFaceInfo.TryGetValue(face, out faceInfo) && ((FaceInfo)faceInfo).FaceRendering != null)
                        {
                            bodyItem.facets.AddRange(((FaceInfo)faceInfo).FaceRendering);
                        }
                        foreach (Modeler.IEdge edge in face.Edges)
                        {
                            if (edgeTable.Add(edge))
                            {
                                EdgeInfo edgeInfo;
                                // Edges are looked up in the per-edge table by their key value; an
                                // edge missing from it adds no run.
                                if (bodyItem.display.perEdgeInfo.TryGetValue(edge.Key.Value, out edgeInfo))
                                {
                                    bodyItem.edges.Add(edgeInfo.renderingRun);
                                }
                            }
                        }
                    }
                }
                if (bodyTable.Count > 0)
                {
                    // The result is one entry per part that had at least one body with a display.
                    items = partTable.Values.ToArray();
                }
            }
            return items;
        }

        /// <summary>
        /// Returns the nearest hit on this display: an anchor sphere if any is hit, otherwise an
        /// arrow, otherwise SelectionHit.Empty.
        /// </summary>
        static internal SelectionHit GetSelectionHit(IPhysicsConditionDisplay pc, int index, GraphicsScene scene, ICursorRay cursorRay, bool checkAnchor, bool checkArrow)
        {
            PcGraphics graphics;
            GetGraphics(pc, out graphics);
            double noZoomSizeMult = 1;
            double maxZoom = 2;
            if (scene.Zoom > maxZoom) noZoomSizeMult = maxZoom / scene.Zoom;
            double screenSize = noZoomSizeMult * scene.PixelSize * scene.DpiScale;
            // Spheres are picked with a radius of 8 screen units, larger than the 2.2 units they
            // are drawn with.
            double screenLength = screenSize * 4 * 2;
            int minSmInd = -1;
            double dist; double minDist = double.MaxValue;
            // When any sphere is hit, arrows are not tested at all, so an anchor wins even over a
            // nearer arrow.
            if (checkAnchor && graphics.spheres != null)
            {
                int sphereInd = 0;
                foreach (PcSphere sp in graphics.spheres)
                {
                    if (scene.GetSphereIntersection(sp.Anchor,
                        screenLength,
                        cursorRay.Ray, out dist))
                    {
                        if (minDist > dist)
                        {
                            minSmInd = sphereInd;
                            minDist = dist;
                        }
                    }
                    sphereInd++;
                }
                if (minSmInd >= 0)
                {
                    return new SelectionHit(pc, graphics.spheres[minSmInd].Anchor, minDist);
                }
            }
            // here if we couldn't get pc anchor
            if (checkArrow && graphics.arrows != null)
            {
                // The cast requires the ray to be a concrete CursorRay, so the ray can be
                // transformed by a matrix below.
                CursorRay pickRay = (CursorRay)cursorRay;
                int arrowEnd = graphics.arrows.Length;
                int arrowBegin = 0;
                // A negative index tests every arrow; a non-negative one tests only that sphere's
                // group, for example index 1 with 6 arrows over 3 spheres tests arrows 2 and 3.
                if (index >= 0)
                {
                    //previous check ensures that spheres.Count > 0
                    arrowEnd = arrowEnd / graphics.spheres.Length;
                    //convert index to begin and end for arrows
                    arrowBegin = index * arrowEnd;
                    arrowEnd = arrowBegin + arrowEnd;
                }
                for (int i = arrowBegin; i < arrowEnd; i++)
                {
                    PcArrow arrow = graphics.arrows[i];
                    //create from world bounding box to local ray transformation
                    double size = screenSize * 40 * 2;
                    Direction dirZ = Direction.Cross(arrow.DirX, arrow.DirY);
                    // The arrow mesh is placed half its size along the normal of DirX and DirY;
                    // because Flip multiplies the offset, a negative Flip moves it to the other
                    // side.
                    Point3D offsetedAnchor = arrow.Anchor + (dirZ * size * arrow.Flip / 2);
                    // Inverting translation times rotation times scale takes the ray into the
                    // mesh's own unit space, so the mesh can be tested without being moved.
                    Matrix matWorldToLocal = (Matrix.CreateTranslation(offsetedAnchor.X, offsetedAnchor.Y, offsetedAnchor.Z) *
                        Matrix.CreateRotation(arrow.DirX, arrow.DirY) * Matrix.CreateScale(size)).Inverse;
                    CursorRay localRay = matWorldToLocal * pickRay;
                    Mesh shape = GraphicsSceneContext.GetBcShape(arrow.ShapeId, false);
                    if (shape == null) continue;
                    Vector3 origin = new Vector3(localRay.Ray.Origin);
                    Vector3 direction = new Vector3(localRay.Ray.Direction);
                    var intersectInformation = shape.GetClosestIntersection(origin, direction);
                    if (intersectInformation.FaceIndex >= 0)
                    {
                        // The hit distance is measured in the unit space, so it is multiplied by
                        // size to bring it back to world units before it is compared.
                        dist = size * intersectInformation.Distance;
                        if (minDist > dist)
                        {
                            minDist = dist;
                            // minSmInd is reused here; it is still -1 when the sphere test missed
                            // or did not run, so it now holds an arrow index.
                            minSmInd = i;
                        }
                    }
                }
                if (minSmInd >= 0)
                {
                    // An arrow hit reports the arrow's anchor, not the mesh point that was hit.
                    return new SelectionHit(pc, graphics.arrows[minSmInd].Anchor, minDist);
                }
            }
            return SelectionHit.Empty;
        }
    }

    internal partial class MarkerCollectionsRenderItem
    {
        static internal Type type = typeof(StubType);
        /// <summary>
        /// Copied once in the constructor; selection and drawing below read the display's current
        /// anchor instead.
        /// </summary>
        internal readonly Point3D Anchor;
        internal readonly IMarkerCollectionDisplay Display;

        internal MarkerCollectionsRenderItem(IMarkerCollectionDisplay display)
        {
            this.Display = display;
            this.Anchor = display.Anchor;
            if (type == typeof(StubType)) type = Display.GetType();
        }

        /// <summary>
        /// A marker collection is a single sphere picked with a radius of 8 screen units around its
        /// anchor; the distance reported is the one from the sphere intersection.
        /// </summary>
        static internal SelectionHit GetSelectionHit(IMarkerCollectionDisplay mc, GraphicsScene scene, ICursorRay cursorRay)
        {
            double noZoomSizeMult = 1;
            double maxZoom = 2;
            if (scene.Zoom > maxZoom) noZoomSizeMult = maxZoom / scene.Zoom;
            double screenSize = noZoomSizeMult * scene.PixelSize * scene.DpiScale;
            double sphereRadius = screenSize * 4 * 2;

            double dist;
            if (scene.GetSphereIntersection(mc.Anchor,
                sphereRadius,
                cursorRay.Ray, out dist))
            {
                return new SelectionHit(mc, mc.Anchor, dist);
            }
            return SelectionHit.Empty;
        }

        /// <summary>
        /// Always draws two spheres at the anchor: a translucent one of 2.2 screen units, then an
        /// opaque one of PcRadius + 0.5 units, coloured by the same rules that DrawConditions uses
        /// for anchors.
        /// </summary>
        internal static void Draw(IMarkerCollectionDisplay mc, SelectionStyle selectionStyle, GraphicsScene scene)
        {
            IHostWindow window = scene.HostWindow;
            double noZoomSizeMult = 1;
            double maxZoom = 2;
            if (scene.Zoom > maxZoom) noZoomSizeMult = maxZoom / scene.Zoom;
            double screenSize = noZoomSizeMult * scene.PixelSize * scene.DpiScale;
            double sphereRadius = screenSize * 2.2;

            Color sphereColor;
            if (selectionStyle.IsHighlightOrCustomHighlight && !selectionStyle.IsPrimaryOrSecondaryOrCustom)
                sphereColor = Color.FromArgb(150, GraphicsScene.facePrimaryHighlightColor);
            else if (selectionStyle.IsHighlightOrCustomHighlight && selectionStyle.IsPrimaryOrSecondaryOrCustom)
                sphereColor = Color.FromArgb(150, GraphicsScene.facePrimaryHighlightSelected);
            else
                sphereColor = Color.FromArgb(150, GraphicsScene.facePrimarySelectColor);

            scene.DrawSphere(mc.Anchor,
                sphereRadius, sphereColor,
                DepthBuffer.In,
                true,
                false, true);
            sphereColor = Color.FromArgb(255, sphereColor);
            sphereRadius = screenSize * (GraphicsScene.PcRadius + .5);
            scene.DrawSphere(mc.Anchor,
                sphereRadius, sphereColor,
                DepthBuffer.On,
                true, true, true);
        }
    }

    //it holds info for shared faces, exactly as physicsConditionsGraphics, when nodes for this area of glue changes, info must be reset
    partial class SharedContextInfo
    {
        //faces graphics
        internal List<INominalFace> sharedFaces;
        internal D3DHelper.MeshBuildInfo.FaceInfoWithTransform[] sharedFacesInfo;
        internal bool updateFacesGx;//true if faces graphics must be updated
        internal RenderingRun sharedFacesRun; //this is used because we could have the same representation for drawing with two different runs, unless we use RenderingRunBC bool representation
        internal MeshRenderingSet sharedFacesSet; // we decide to use mesh because we need to draw it with lighting and in order to do that we need normals and this way we can reuse buffer for selection
                                                  //ends faces graphics;            
                                                  //edges graphics.
        internal bool hasEdges;//has edges or only faces
        /// <summary>
        /// Edge lists are kept separately for single-shared, not-shared, double-shared,
        /// triple-shared and multi-shared edges, and each list has its own rendering run below.
        /// </summary>
        internal List<INominalEdge> sSharedEdge;
        internal List<INominalEdge> nSharedEdge;
        internal List<INominalEdge> dSharedEdge;
        internal List<INominalEdge> tSharedEdge;
        internal List<INominalEdge> mSharedEdge;
        internal bool updateEdgesGx;//true if edges graphics must be updated
        /// <summary>
        /// Holds the edge vertex buffers only so that DisposeGraphics can delete them.
        /// </summary>
        internal VertexBuffer[] edgesVb;//just used to dispose graphics at the end.
        internal RenderingRun nSharedEdgeRun;
        internal RenderingRun sSharedEdgeRun;
        internal RenderingRun dSharedEdgeRun;
        internal RenderingRun tSharedEdgeRun;
        internal RenderingRun mSharedEdgeRun;
        //end edges graphics
        internal Dictionary<IBeam, SharedBeamInfo> sharedBeams;
        internal Dictionary<ISharedBeamVertexConnection, SharedVertexInfo> sharedVertices;

        /// <summary>
        /// The sglSharedEdge list becomes sSharedEdge and notSharedEdge becomes nSharedEdge; the graphics
        /// start empty and are built on first use.
        /// </summary>
        private SharedContextInfo(List<INominalFace> sharedFaces, List<INominalEdge> sglSharedEdge, List<INominalEdge> notSharedEdge, List<INominalEdge> dblSharedEdge,
            List<INominalEdge> tplSharedEdge, List<INominalEdge> mtlSharedEdge, Dictionary<IBeam, SharedBeamInfo> sharedBeams, Dictionary<ISharedBeamVertexConnection, SharedVertexInfo> sharedVertices)
        {
            this.sharedFaces = sharedFaces;
            this.sSharedEdge = sglSharedEdge;
            this.nSharedEdge = notSharedEdge;
            this.dSharedEdge = dblSharedEdge;
            this.tSharedEdge = tplSharedEdge;
            this.mSharedEdge = mtlSharedEdge;
            this.sharedBeams = sharedBeams;
            this.sharedVertices = sharedVertices;
        }

        //call constructor
        internal static SharedContextInfo Create(List<INominalFace> sharedFaces, List<INominalEdge> sglSharedEdge, List<INominalEdge> notSharedEdge, List<INominalEdge> dblSharedEdge,
            List<INominalEdge> tplSharedEdge, List<INominalEdge> mtlSharedEdge, Dictionary<IBeam, SharedBeamInfo> sharedBeams, Dictionary<ISharedBeamVertexConnection, SharedVertexInfo> sharedVertices)
        {
            // Only a wrapper over the private constructor; it adds no checks.
            return new SharedContextInfo(sharedFaces, sglSharedEdge, notSharedEdge, dblSharedEdge, tplSharedEdge, mtlSharedEdge, sharedBeams, sharedVertices);
        }

        //resets cache info and replaces it with a new one
        internal static void CheckReset(ref SharedContextInfo info, List<INominalFace> sharedFaces, List<INominalEdge> sglSharedEdge, List<INominalEdge> notSharedEdge, List<INominalEdge> dblSharedEdge,
            List<INominalEdge> tplSharedEdge, List<INominalEdge> mtlSharedEdge, Dictionary<IBeam, SharedBeamInfo> sharedBeams, Dictionary<ISharedBeamVertexConnection, SharedVertexInfo> sharedVertices)
        {
            // The old graphics are disposed before the reference is replaced, so info must not be
            // null when this is called.
            info.Reset();
            info = new SharedContextInfo(sharedFaces, sglSharedEdge, notSharedEdge, dblSharedEdge, tplSharedEdge, mtlSharedEdge, sharedBeams, sharedVertices);
        }

        //dispose unmanaged memory and stored memory structures for drawing
        internal void DisposeGraphics()
        {
            // Frees the face vertex and index buffers and the edge vertex buffers, and sets both
            // update flags so the next draw rebuilds the face and edge graphics.
            Gx.Delete(ref sharedFacesSet.Vertices);
            Gx.Delete(ref sharedFacesSet.Indices);
            this.updateFacesGx = true;
            Gx.Delete(ref this.edgesVb);
            this.updateEdgesGx = true;
        }

        //set default values to all pointers
        internal void Reset()
        {
            // Clears the edge flag, every edge and face list, the face info and both tables; the
            // rendering runs and the face rendering set keep their values.
            this.DisposeGraphics();
            this.hasEdges = false;
            this.sSharedEdge = null;
            this.nSharedEdge = null;
            this.dSharedEdge = null;
            this.tSharedEdge = null;
            this.mSharedEdge = null;
            this.sharedFaces = null;
            this.sharedFacesInfo = null;
            this.sharedBeams = null;
            this.sharedVertices = null;
        }
    }

    /// <summary>
    /// Links an edge to its face, its index in that face's edge table, its edge type and the run
    /// that draws it; GetFaces reads renderingRun through the per-edge table.
    /// </summary>
    struct EdgeInfo
    {
        internal FaceInfo faceInfo;
        internal int faceEdgeTableIndex;
        internal EdgeByType type;
        internal RenderingRun renderingRun;

        /// <summary>
        /// Starts with a new, empty rendering run.
        /// </summary>
        internal EdgeInfo(FaceInfo faceInfo, EdgeByType edgeType, int faceEdgeTableIndex)
        {
            this.faceInfo = faceInfo;
            this.faceEdgeTableIndex = faceEdgeTableIndex;
            this.type = edgeType;
            this.renderingRun = new RenderingRun();
        }

        /// <summary>
        /// Takes the face, index and type from the temporary record and the run from the caller.
        /// </summary>
        internal EdgeInfo(ref EdgeInfoTmp otherEdgeInfo, RenderingRun renderingRun)
        {
            this.faceInfo = otherEdgeInfo.faceInfo;
            this.faceEdgeTableIndex = otherEdgeInfo.faceEdgeTableIndex;
            this.type = otherEdgeInfo.type;
            this.renderingRun = renderingRun;
        }

        /// <summary>
        /// Keeps the other record's index, type and run, and points it at a different face.
        /// </summary>
        internal EdgeInfo(FaceInfo faceInfo, ref EdgeInfo otherEdgeInfo)
        {
            this.faceInfo = faceInfo;
            this.faceEdgeTableIndex = otherEdgeInfo.faceEdgeTableIndex;
            this.type = otherEdgeInfo.type;
            this.renderingRun = otherEdgeInfo.renderingRun;
        }
    }
}
