/*
 * Draws and queries the edge lines of a faceted body and builds that faceting. BuildBodyFaceting
 * tessellates the solid body, reusing cached per-face data when it can, and fills perFaceInfo and
 * perEdgeInfo. It then counts edges by kind and sets isFacetingReady. The draw methods send either
 * a whole category range (laminar, soft, other, flat bend, non-manifold) or one face's edges from
 * the part's shared partDisplay.dxEdges set to the device. The TryGet methods and
 * BuildBodyVertexGraphics read the per-face vertex and edge index tables through perEdgeInfo, so
 * they return nothing until a successful BuildBodyFaceting has run.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using Box = OblaLio.Geometry.Box;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Inference;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.Nominal;
using OblaLio.Properties;
using OblaLio.SheetMetal;

#endregion

namespace OblaLio.UserInterface
{
    public partial class BodyDisplay : DisposableWithNotify, IBodyDisplay, IBodyFaceting, ISelectable
    {
        internal void DrawMeshTangentEdges()
        {
        }

        /// <summary>
        /// Draws every laminar edge in one call from the range kept in laminarEdgesRange; when that
        /// range is null, no laminar edges were recorded and nothing is drawn.
        /// </summary>
        internal void DrawLaminarEdges()
        {
            if (laminarEdgesRange != null)
            {
                Gx.Device.DrawLines(ref partDisplay.dxEdges, laminarEdgesRange, CustomVertex.PositionOnly.StrideSize);
            }
        }

        /// <summary>
        /// Chooses between the body-based and mesh-based laminar drawing; the body path draws the
        /// same range as DrawLaminarEdges.
        /// </summary>
        internal void DrawLaminarEdges(bool useBody)
        {
            if (useBody)
            {
                DrawBodyLaminarEdges();
            }
            else
            {
                DrawMeshLaminarEdges();
            }
        }

        internal void DrawBodyLaminarEdges()
        {
            if (laminarEdgesRange != null)
            {
                Gx.Device.DrawLines(ref partDisplay.dxEdges, laminarEdgesRange, CustomVertex.PositionOnly.StrideSize);
            }
        }

        internal void DrawMeshLaminarEdges()
        {
        }

        /// <summary>
        /// Draws the soft (rounded) edge category from the shared edge set; a null range draws
        /// nothing.
        /// </summary>
        internal void DrawSoftEdges()
        {
            if (softEdgesRange != null)
            {
                Gx.Device.DrawLines(ref partDisplay.dxEdges, softEdgesRange, CustomVertex.PositionOnly.StrideSize);
            }
        }

        /// <summary>
        /// Chooses between the body-based and mesh-based soft edge drawing.
        /// </summary>
        internal void DrawSoftEdges(bool useBody)
        {
            if (useBody)
            {
                DrawBodySoftEdges();
            }
            else
            {
                DrawMeshSoftEdges();
            }
        }

        internal void DrawBodySoftEdges()
        {
            if (softEdgesRange != null)
            {
                Gx.Device.DrawLines(ref partDisplay.dxEdges, softEdgesRange, CustomVertex.PositionOnly.StrideSize);
            }
        }

        internal void DrawMeshSoftEdges()
        {
        }

        /// <summary>
        /// Draws the catch-all "other" edge category from the shared edge set; a null range draws
        /// nothing.
        /// </summary>
        internal void DrawOtherEdges()
        {
            if (otherEdgesRange != null)
            {
                Gx.Device.DrawLines(ref partDisplay.dxEdges, otherEdgesRange, CustomVertex.PositionOnly.StrideSize);
            }
        }

        /// <summary>
        /// Chooses between the body-based and mesh-based drawing of the other edges.
        /// </summary>
        internal void DrawOtherEdges(bool useBody)
        {
            if (useBody)
            {
                DrawBodyOtherEdges();
            }
            else
            {
                DrawMeshOtherEdges();
            }
        }

        internal void DrawBodyOtherEdges()
        {
            if (otherEdgesRange != null)
            {
                Gx.Device.DrawLines(ref partDisplay.dxEdges, otherEdgesRange, CustomVertex.PositionOnly.StrideSize);
            }
        }

        internal void DrawMeshOtherEdges()
        {
        }

        /// <summary>
        /// Draws the sheet metal flat bend edges from the shared edge set; a null range draws
        /// nothing.
        /// </summary>
        internal void DrawFlatBendEdges()
        {
            if (flatBendEdgesRange != null)
            {
                Gx.Device.DrawLines(ref partDisplay.dxEdges, flatBendEdgesRange, CustomVertex.PositionOnly.StrideSize);
            }
        }

        /// <summary>
        /// Chooses between the body-based and mesh-based flat bend drawing.
        /// </summary>
        internal void DrawFlatBendEdges(bool useBody)
        {
            if (useBody)
            {
                DrawBodyFlatBendEdges();
            }
            else
            {
                DrawMeshFlatBendEdges();
            }
        }

        internal void DrawBodyFlatBendEdges()
        {
            if (flatBendEdgesRange != null)
            {
                Gx.Device.DrawLines(ref partDisplay.dxEdges, flatBendEdgesRange, CustomVertex.PositionOnly.StrideSize);
            }
        }

        internal void DrawMeshFlatBendEdges()
        {
        }

        /// <summary>
        /// Draws the non-manifold edge category from the shared edge set; a null range draws
        /// nothing.
        /// </summary>
        internal void DrawNonManifoldEdges()
        {
            if (nonManifoldEdgesRange != null)
            {
                Gx.Device.DrawLines(ref partDisplay.dxEdges, nonManifoldEdgesRange, CustomVertex.PositionOnly.StrideSize);
            }
        }

        /// <summary>
        /// Draws only the edges of one design face by looking up each edge's rendering run in
        /// perEdgeInfo; it does nothing before faceting is ready or when the face has no modeler
        /// face.
        /// </summary>
        internal void DrawFaceEdges(IDesignFace designFace)
        {
            Modeler.IFace key = designFace.ModelerFace;
            if (key != null && this.isFacetingReady && this.perEdgeInfo != null && this.perFaceInfo.TryGetValue(key, out var value))
            {
                MeshRenderingSet dxEdges = partDisplay.dxEdges;
                EdgesRanges edgesRanges = ((FaceInfoInternal)(FaceInfo)value).GetEdgesRanges();
                for (int i = 0; i < edgesRanges.Count; i++)
                {
                    // Edges that have no entry in perEdgeInfo are skipped silently.
                    if (this.perEdgeInfo.TryGetValue(edgesRanges[i].Key, out var value2))
                    {
                        int linesLeft = value2.renderingRun.entryCount;
                        int blockIndex = value2.renderingRun.blockIndex;
                        int startIndex = value2.renderingRun.startIndex;
                        // Index buffer sizes are in bytes and each index is treated as two bytes,
                        // so Size / 2 - startIndex is the number of indices left in the block and
                        // halving that gives line segments. For example, a 4000-byte block with
                        // startIndex 1000 leaves 500 lines.
                        int linesInBlock = (dxEdges.Indices[blockIndex].Size / 2 - startIndex) / 2;
                        // A run can cross several blocks. Each pass binds the current block's
                        // buffers and draws either the rest of the run or everything left in the
                        // block, then moves on to the next block from index 0. With 700 lines and
                        // 500 left in the first block, the loop draws 500, then 200 from the next
                        // block.
                        while (true)
                        {
                            Gx.Device.SetVertexBuffer(0, dxEdges.Vertices[blockIndex], 0, CustomVertex.PositionOnly.StrideSize);
                            Gx.Device.SetIndexBuffer(dxEdges.Indices[blockIndex]);
                            if (linesLeft <= linesInBlock)
                            {
                                Gx.Device.DrawIndexedLineList(dxEdges.Vertices[blockIndex].Size / CustomVertex.PositionOnly.StrideSize, startIndex, linesLeft);
                                break;
                            }
                            Gx.Device.DrawIndexedLineList(dxEdges.Vertices[blockIndex].Size / CustomVertex.PositionOnly.StrideSize, startIndex, linesInBlock);
                            linesLeft -= linesInBlock;
                            // A full following block holds Size / 4 lines: bytes divided by two
                            // bytes per index, divided by two indices per line.
                            linesInBlock = dxEdges.Indices[++blockIndex].Size / 4;
                            startIndex = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the edge as a point array with two points per line segment, taken from the owning
        /// face's vertex table through its edge index range. A range of Count 3 gives 6 points,
        /// with shared segment ends repeated. It returns false when faceting is not ready, the edge
        /// is null or the edge is unknown.
        /// </summary>
        public bool TryGetEdgeRendering(Modeler.IEdge edge, out Point3D[] rendering)
        {
            rendering = null;
            if (edge != null && isFacetingReady && perEdgeInfo != null && perEdgeInfo.TryGetValue(edge.Key.Value, out var value))
            {
                FaceInfo faceInfo = value.faceInfo;
                EdgeRange edgeRange = ((FaceInfoInternal)faceInfo).GetEdgesRanges()[value.faceEdgeTableIndex];
                FacetsVertices facetsVertices = ((FaceInfoInternal)faceInfo).GetFacetsVertices();
                EdgesIndices edgesIndices = ((FaceInfoInternal)faceInfo).GetEdgesIndices();
                rendering = new Point3D[edgeRange.Count * 2];
                int i = 0;
                int index = edgeRange.Start;
                for (; i < edgeRange.Count * 2; i++)
                {
                    rendering[i] = facetsVertices[edgesIndices[index++]].Position;
                }
            }
            return rendering != null;
        }

        /// <summary>
        /// Same walk as TryGetEdgeRendering but yields device Vector3 values built from the face
        /// vertices, again two per segment.
        /// </summary>
        public bool TryGetEdgeDxRendering(Modeler.IEdge edge, out Vector3[] rendering)
        {
            rendering = null;
            if (edge != null && isFacetingReady && perEdgeInfo != null && perEdgeInfo.TryGetValue(edge.Key.Value, out var value))
            {
                FaceInfo faceInfo = value.faceInfo;
                EdgeRange edgeRange = ((FaceInfoInternal)faceInfo).GetEdgesRanges()[value.faceEdgeTableIndex];
                FacetsVertices facetsVertices = ((FaceInfoInternal)faceInfo).GetFacetsVertices();
                EdgesIndices edgesIndices = ((FaceInfoInternal)faceInfo).GetEdgesIndices();
                rendering = new Vector3[edgeRange.Count * 2];
                int i = 0;
                int index = edgeRange.Start;
                for (; i < edgeRange.Count * 2; i++)
                {
                    rendering[i] = new Vector3(facetsVertices[edgesIndices[index++]]);
                }
            }
            return rendering != null;
        }

        /// <summary>
        /// Returns the edge as a connected polyline of Count + 1 points, oriented to match the fin
        /// on the face that stored the edge.
        /// </summary>
        public bool TryGetEdgePolylineAdj(Modeler.IEdge edge, out Vector3[] rendering)
        {
            rendering = null;
            if (edge != null && isFacetingReady && perEdgeInfo != null)
            {
                // A transformed edge has no entry of its own, so the lookup uses its master edge's
                // key.
                if (edge is TransformedEdge tedge)
                {
                    edge = ((TransformedTopology<Modeler.IEdge>)tedge).Master;
                }
                if (perEdgeInfo.TryGetValue(edge.Key.Value, out var value))
                {
                    FaceInfo faceInfo = value.faceInfo;
                    EdgeRange edgeRange = ((FaceInfoInternal)faceInfo).GetEdgesRanges()[value.faceEdgeTableIndex];
                    FacetsVertices facetsVertices = ((FaceInfoInternal)faceInfo).GetFacetsVertices();
                    EdgesIndices edgesIndices = ((FaceInfoInternal)faceInfo).GetEdgesIndices();
                    int count = edgeRange.Count;
                    rendering = new Vector3[count + 1];
                    // The face that recorded the edge is found through the raw form template by
                    // its id. If no fin of the edge lies on that face, isReversed stays false and
                    // the forward order is used.
                    IFace faceById = ((INominalBody)body).Definition.RawFormTemplate.GetModelerFace(faceInfo.Id);
                    bool isReversed = false;
                    foreach (IFin fin in edge.Fins)
                    {
                        if (fin.Face == faceById)
                        {
                            isReversed = fin.IsReversed;
                            break;
                        }
                    }
                    int index;
                    int index2;
                    // Each segment contributes its first index (stepping index2 by 2), and the
                    // last point is the second index of the final segment. For Start 10 and Count
                    // 3, the forward order is points from indices 10, 12, 14, 15. The reversed
                    // order fills slots 3, 2, 1 from 10, 12, 14 and slot 0 from 15.
                    if (isReversed)
                    {
                        for (index = count, index2 = edgeRange.Start; index > 0; index--, index2 += 2)
                        {
                            rendering[index] = new Vector3(facetsVertices[edgesIndices[index2]]);
                        }
                        // After the loop index2 is Start + 2 * Count; stepping back one lands on
                        // the end point of the last segment.
                        index2--;
                        rendering[index] = new Vector3(facetsVertices[edgesIndices[index2]]);
                    }
                    else
                    {
                        for (index = 0, index2 = edgeRange.Start; index < count; index++, index2 += 2)
                        {
                            rendering[index] = new Vector3(facetsVertices[edgesIndices[index2]]);
                        }
                        index2--;
                        rendering[index] = new Vector3(facetsVertices[edgesIndices[index2]]);
                    }
                }
            }
            return rendering != null;
        }

        /// <summary>
        /// The order of the tests sets precedence. A one-face edge is Laminar even when it is rounded
        /// or smooth, and a rounding attribute wins over seam or smooth. Seams and smooth edges
        /// both count as Tangent.
        /// </summary>
        private static EdgeByType GetEdgeType(Modeler.IEdge edge)
        {
            if (edge.Type == EdgeType.Laminar)
            {
                return EdgeByType.Laminar;
            }
            if (edge.GetAttribute(Modeler.AttributeType.EdgeRounding) != null)
            {
                return EdgeByType.Soft;
            }
            if (edge.IsSeam)
            {
                return EdgeByType.Tangent;
            }
            if (edge.IsSmooth)
            {
                return EdgeByType.Tangent;
            }
            return EdgeByType.Regular;
        }

        /// <summary>
        /// Rewrites every vertex of each incomplete face so its extra channel holds the facet it
        /// belongs to, keeping position and normal. Vertices are taken as consecutive triples, so
        /// vertex 7 gets facet index 2, and the last channel is set to 0.
        /// </summary>
        internal void InitializeMeshFacetIndex()
        {
            foreach (IFaceInfo value in perFaceInfoIncomplete.Values)
            {
                FacetsVertices facetsVertices = ((FaceInfoInternal)(FaceInfo)value).GetFacetsVertices();
                for (int i = 0; i < facetsVertices.Count; i++)
                {
                    int facetIndex = i / 3;
                    FaceVertex faceVertex = facetsVertices[i];
                    facetsVertices[i] = new FaceVertex(faceVertex.P.X, faceVertex.P.Y, faceVertex.P.Z, faceVertex.N.X, faceVertex.N.Y, faceVertex.N.Z, facetIndex, 0f);
                }
            }
        }

        public virtual void BuildBodyFaceting(bool fullTessellation, int quality, double edgeLength, ProgressTrackerTaskProxy progressProxy)
        {
            // Resets the mesh box, counters, edge table and ready flag first, so the draw and
            // query methods see no faceting while the rebuild runs or if the body is missing or
            // deleted.
            meshBox = Box.Empty;
            DisposeBoxMesh();
            DisposeBodyMesh();
            regularEdgesCount = 0;
            laminarEdgesCount = 0;
            tangentEdgesCount = 0;
            softEdgesCount = 0;
            otherEdgesCount = 0;
            flatBendEdgesCount = 0;
            meshVertexCount = 0;
            meshFacetCount = 0;
            perEdgeInfo = null;
            isFacetingReady = false;
            ISolidBody solidBody = SolidBody;
            if (solidBody != null && !((ITopology)solidBody).IsDeleted)
            {
                IBodyForm form = Form;
                IRawFormTemplate rawFormTemplate = (body == null) ? null : ((INominalBody)body).Definition.RawFormTemplate;
                // A positive quality argument sets the tessellation quality. With none given and
                // none set yet, the scene default is used and the whole body is tessellated.
                if (quality > 0)
                {
                    InitTessellationQuality(quality);
                }
                else if (tessellationQuality <= 0)
                {
                    InitTessellationQuality(GraphicsSceneContext.TessellationQuality);
                    fullTessellation = true;
                }
                FaceUpdateStateProxy faceUpdateStateProxy = GetFaceUpdateStateProxy();
                bool sheetMetalText = false;
                ICollection<ISheetMetalText> metalTextToUse = null;
                Dictionary<IFace, Pair<bool, ICollection<ITrimmedCurve>>> dictionary = null;
                ISheetMetalUnfoldInfo unfoldInfo = null;
                // For flat sheet metal the unfold info is kept so it can be passed on when edge
                // renderings are built.
                if (partDisplay.part != null)
                {
                    if (partDisplay.part.Type == PartType.SheetMetalFlat)
                    {
                        unfolded = true;
                        unfoldInfo = SheetMetalUnfoldInfo.GetUnfoldInfo(partDisplay.part);
                    }
                    // Sheet metal text is prepared only when trySheetMetalText is set on a folded
                    // or flat part. Otherwise text handling follows whether a text display already
                    // exists.
                    if (trySheetMetalText && (partDisplay.part.Type == PartType.SheetMetalFolded || partDisplay.part.Type == PartType.SheetMetalFlat))
                    {
                        sheetMetalText = PrepareSheetMetalText(partDisplay.part, solidBody, unfoldInfo, out metalTextToUse, out dictionary);
                    }
                    else
                    {
                        sheetMetalText = metalTextDisplay != null;
                    }
                }
                newFaces = null;
                // Incremental path: a face is reused when its cached entry's update state matches
                // the current one. Reused entries move from perFaceInfo into dictionary2 and add
                // their vertex count, facet count and box to the totals. Faces that changed, are
                // new or carry sheet metal text go to newFaces for re-faceting.
                if (GraphicsSceneContext.IncrementalTessellation && !fullTessellation && !isTransformPending && perFaceInfo != null)
                {
                    Dictionary<IFace, IFaceInfo> dictionary2 = new Dictionary<IFace, IFaceInfo>();
                    newFaces = new List<IFace>();
                    oldFaces = new List<ObjectId>();
                    foreach (IFace key in ((IBodyWithFacesInternal)solidBody).Faces)
                    {
                        if (perFaceInfo.TryGetValue(key, out var value) && ((FaceInfo)value).updateState == faceUpdateStateProxy.GetUpdateState(key, form))
                        {
                            FaceInfoInternal faceInfo = (FaceInfo)value;
                            if (!faceInfo.IsUVReady)
                            {
                                // One reused face without UV data abandons the incremental path
                                // for the whole body.
                                newFaces = null;
                                oldFaces = EmptyList<ObjectId>.Default;
                                break;
                            }
                            if (metalTextDisplay == null || !metalTextDisplay.Contains(key))
                            {
                                meshVertexCount += faceInfo.FacetsVerticesCount;
                                meshFacetCount += faceInfo.FacetsIndicesCount / 3;
                                meshBox += faceInfo.MeshBox;
                                dictionary2.Add(key, value);
                                perFaceInfo.Remove(key);
                            }
                            else
                            {
                                newFaces.Add(key);
                            }
                        }
                        else
                        {
                            newFaces.Add(key);
                        }
                    }
                    // What is left in perFaceInfo now belongs to faces not reused. Their ids are
                    // recorded in oldFaces, their data is cleared, and the reused set becomes the
                    // new perFaceInfo.
                    if (newFaces != null)
                    {
                        if (perFaceInfo != null)
                        {
                            foreach (KeyValuePair<IFace, IFaceInfo> item in perFaceInfo)
                            {
                                FaceInfo faceInfo = (FaceInfo)(item.Value);
                                if (!dictionary2.ContainsKey(item.Key))
                                {
                                    oldFaces.Add(faceInfo.Id);
                                }
                                faceInfo.Clear();
                            }
                        }
                        perFaceInfo = dictionary2;
                    }
                    else
                    {
                        // When the incremental path was abandoned, the entries already moved out
                        // are cleared as well. The totals they added are reset below, because
                        // newFaces is null.
                        foreach (IFaceInfo value2 in dictionary2.Values)
                        {
                            ((FaceInfo)value2).Clear();
                        }
                    }
                }
                // With special results active, a full rebuild is forced when the path is already
                // full, when every face is new, or when the body diameter changed by more than a
                // factor of two. For example, an old diameter of 10 and a new one of 25 give a
                // ratio of 0.4. The new diameter is then stored.
                if (GraphicsSceneContext.SpecialResultsActive)
                {
                    Box boundingBox = ((IBounded)solidBody).GetBoundingBox(Matrix.Identity);
                    if (!boundingBox.IsEmpty)
                    {
                        double newDiameter = boundingBox.Diameter;
                        double ratio = diameter / newDiameter;
                        if (newFaces == null || newFaces.Count == ((IBodyWithFacesInternal)solidBody).Faces.Count || ratio < 0.5 || ratio > 2.0)
                        {
                            newFaces = null;
                            diameter = newDiameter;
                        }
                    }
                }
                // A null newFaces means full tessellation, so all cached face data and the running
                // totals are discarded.
                if (newFaces == null)
                {
                    if (perFaceInfo != null)
                    {
                        foreach (IFaceInfo value3 in perFaceInfo.Values)
                        {
                            ((FaceInfo)value3).Clear();
                        }
                        perFaceInfo.Clear();
                    }
                    meshVertexCount = 0;
                    meshFacetCount = 0;
                    meshBox = Box.Empty;
                }
                // dictionary3 collects edge info keyed by edge key. It is filled by
                // BuildFaceEdgesRendering and by the range scan below, and becomes perEdgeInfo.
                Dictionary<int, EdgeInfo> dictionary3 = new Dictionary<int, EdgeInfo>();
                if (perFaceInfo == null)
                {
                    perFaceInfo = new Dictionary<IFace, IFaceInfo>();
                }
                // Faceting runs on the full path or when some faces need it. If every face was
                // reused, newFaces becomes an empty list and only the edge table is rebuilt.
                if (newFaces == null || newFaces.Count > 0)
                {
                    bool multiThreaded = UserSettings.Default.MultiThreadedFaceting;
                    // The user's multi-threading setting is turned off for standard quality
                    // without special results when fewer than 20 faces are to be faceted or the
                    // body has fewer than 20 faces. For example, 5 changed faces on a 100-face
                    // body are faceted on one thread.
                    if (tessellationQuality != TessellationInfo.CustomTessellationQuality && !GraphicsSceneContext.SpecialResultsActive && ((newFaces != null && newFaces.Count < 20) || ((IBodyWithFacesInternal)solidBody).Faces.Count < 20))
                    {
                        multiThreaded = false;
                    }
                    // Custom quality uses the stored surface, normal, aspect ratio and edge length
                    // tolerances; any other quality uses the preset level.
                    TessellationInfo tessellationInfo = ((tessellationQuality != TessellationInfo.CustomTessellationQuality) ? new TessellationInfo(tessellationQuality, multiThreaded) : new TessellationInfo(surfaceTol, normalTol, aspectRatio, maxEdgeLength, multiThreaded));
                    // A positive edgeLength argument overrides the maximum facet edge length from
                    // either source.
                    if (edgeLength > 0.0)
                    {
                        tessellationInfo.MaximumEdgeLength = edgeLength;
                    }
                    if (GraphicsSceneContext.SpecialResultsActive)
                    {
                        tessellationInfo.BodyDiameter = diameter;
                    }
                    if (partDisplay.part != null)
                    {
                        if (partDisplay.part.Type == PartType.SheetMetalFolded)
                        {
                            UpdateSheetMetalFolded(solidBody, partDisplay.part, tessellationInfo);
                        }
                        else if (partDisplay.part.Type == PartType.SheetMetalFlat)
                        {
                            UpdateSheetMetalFlat(solidBody, partDisplay.part, tessellationInfo);
                        }
                    }
                    if (sheetMetalText || dictionary != null)
                    {
                        UpdateSheetMetalSpecific(solidBody, partDisplay.part, metalTextToUse, dictionary, tessellationInfo);
                    }
                    if (progressProxy != null)
                    {
                        tessellationInfo.ProgressTracker = progressProxy.ProgressTracker;
                        tessellationInfo.ProgressTrackerText = Resources.ProgressTrackerFacetingFace;
                    }
                    // newFaces is passed as is, which is null on the full path and the list of
                    // changed faces on the incremental path.
                    IBodyRendering facetRendering = ((IBodyWithFacesInternal)solidBody).GetFacetRendering(newFaces, tessellationInfo);
                    if (facetRendering != null)
                    {
                        _ = (facetRendering.FaceRendering.Count);
                        INominalForm nominalForm = (INominalForm)form;
                        foreach (KeyValuePair<IFace, IFaceRendering> keyValuePair in facetRendering.FaceRendering)
                        {
                            // Each returned face gets a fresh FaceInfo stamped with its current
                            // update state. Its id comes from a previous entry for the same face,
                            // which is then disposed, or else from the raw form template.
                            FaceInfo faceInfo = new FaceInfo();
                            faceInfo.updateState = faceUpdateStateProxy.GetUpdateState(keyValuePair.Key, form);
                            if (perFaceInfo.TryGetValue(keyValuePair.Key, out var value4))
                            {
                                faceInfo.Id = ((FaceInfo)value4).Id;
                                ((FaceInfoInternal)(FaceInfo)value4).Dispose();
                            }
                            else if (rawFormTemplate != null)
                            {
                                faceInfo.Id = rawFormTemplate.GetDesignFaceId(keyValuePair.Key);
                            }
                            perFaceInfo[keyValuePair.Key] = faceInfo;
                            // Mesh and edge data are built only for faces with at least one facet.
                            // A face covered by the text display is built from its text rendering
                            // instead, and the rendering actually used (value2) supplies the
                            // edges.
                            if (keyValuePair.Value != null && keyValuePair.Value.FacetCount > 0)
                            {
                                IFaceRendering value2;
                                IList<IList<ISolidBody>> metalText;
                                if (metalTextDisplay == null || !metalTextDisplay.TryGetFaceRendering(keyValuePair.Key, out value2, out metalText))
                                {
                                    BuildFaceRendering(keyValuePair.Key, value2 = keyValuePair.Value, faceInfo, ref meshBox, false);
                                }
                                else
                                {
                                    BuildFaceRendering2(keyValuePair.Key, value2, metalText, faceInfo, tessellationInfo, ref meshBox);
                                }
                                if (buildEdgeRendering)
                                {
                                    if (Session.ShowDebugOptions && keyValuePair.Key.Edges.Count != value2.EdgeRendering.Count)
                                    {
                                        Trace.WriteLine($"gx: {keyValuePair.Key} -> face edge count != faceter edge count");
                                    }
                                    if (value2.EdgeRendering.Count > 0)
                                    {
                                        BuildFaceEdgesRendering(value2.EdgeRendering, faceInfo, dictionary3, unfoldInfo, nominalForm);
                                    }
                                }
                                // Only faces that produced facets add to the vertex and facet
                                // totals.
                                meshVertexCount += ((FaceInfoInternal)faceInfo).FacetsVerticesCount;
                                meshFacetCount += ((FaceInfoInternal)faceInfo).FacetsIndicesCount / 3;
                            }
                            else if (Session.ShowDebugOptions)
                            {
                                Trace.WriteLine($"gx: no faceting for {keyValuePair.Key}");
                            }
                            // Progress is reported per face as an integer percentage of Total, and
                            // the tracker is stepped only when that percentage changes. With Total
                            // 400, faces 1 to 3 stay at 0 and face 4 reports 1.
                            if (progressProxy != null)
                            {
                                ProgressTrackerTaskProxy progressTrackerTaskProxy = progressProxy;
                                int faceNumber = ++progressTrackerTaskProxy.Count;
                                int percent = (faceNumber * 100) / progressProxy.Total;
                                if (progressProxy.Step != percent)
                                {
                                    progressProxy.Step = percent;
                                    progressProxy.ProgressTracker.Step(progressProxy.Step);
                                }
                            }
                        }
                    }
                }
                else
                {
                    newFaces = EmptyList<IFace>.Default;
                }
                // Scans every face's edge ranges, reused ones included. An edge shared by two
                // faces is registered once, by the first face with a non-empty range, so each edge
                // is counted once. Keys already in dictionary3 are neither added nor counted
                // again. Counts are indexed by the EdgeByType value.
                int[] edgeCounts = new int[16];
                foreach (KeyValuePair<IFace, IFaceInfo> item2 in perFaceInfo)
                {
                    FaceInfo value5 = (FaceInfo)item2.Value;
                    EdgesRanges edgesRanges = ((FaceInfoInternal)value5).GetEdgesRanges();
                    if (edgesRanges.Count <= 0)
                    {
                        continue;
                    }
                    for (int i = 0; i < edgesRanges.Count; i++)
                    {
                        if (edgesRanges[i].count > 0)
                        {
                            EdgeRange edgeRange = edgesRanges[i];
                            if (!dictionary3.ContainsKey(edgeRange.Key))
                            {
                                EdgeByType type = edgeRange.Type;
                                EdgeInfo value6 = new EdgeInfo(value5, type, i);
                                dictionary3.Add(edgeRange.Key, value6);
                                edgeCounts[(int)type]++;
                            }
                        }
                    }
                }
                // Only slots 0 to 4 and 15 are copied into the category counters, which were reset
                // to zero above.
                regularEdgesCount += edgeCounts[0];
                laminarEdgesCount += edgeCounts[1];
                tangentEdgesCount += edgeCounts[2];
                softEdgesCount += edgeCounts[3];
                flatBendEdgesCount += edgeCounts[4];
                otherEdgesCount += edgeCounts[15];
                // perEdgeInfo stays null when no edges were found, so edge drawing and queries
                // find nothing.
                if (dictionary3.Count > 0)
                {
                    perEdgeInfo = dictionary3;
                }
                isFacetingReady = true;
                isUVReady = true;
                pendingTransform = Matrix.Identity;
                isTransformPending = false;
                // The definition's update and change states are recorded alongside the faceting.
                if (body != null)
                {
                    IDefinition definition = body.Definition;
                    updateState = definition.UpdateState;
                    changeState = definition.ChangeState;
                }
                AssertMeshBoxValid();
                DisposeBodyMesh();
            }
        }

        /// <summary>
        /// Fills a point buffer for body vertices. When all body vertices are shown, or the modeler
        /// is Parasolid, it uses every topological vertex. Otherwise it uses the two end points of
        /// each faceted edge.
        /// </summary>
        internal void BuildBodyVertexGraphics()
        {
            int vertexCount;
            VertexBuffer vertexBuffer = null;
            if (GraphicsSceneContext.ShowAllBodyVertices || DefaultModeler.IsParasolid)
            {
                ICollection<IVertex> vertices = ((IBodyWithVerticesInternal)(SolidBody)).Vertices;
                vertexCount = vertices.Count;
                if (vertexCount > 0)
                {
                    vertexBuffer = Gx.Device.CreateVertexBuffer(vertexCount * CustomVertex.PositionOnly.StrideSize, Usage.WriteOnly);
                    GraphicsBuffer graphicsBuffer = vertexBuffer.Lock(vertexCount * CustomVertex.PositionOnly.StrideSize);
                    // The buffer is sized first and vertexCount is then reused as the write
                    // position, so it ends as the number of points written.
                    vertexCount = 0;
                    foreach (IVertex item in vertices)
                    {
                        graphicsBuffer.SetData(vertexCount++, new CustomVertex.PositionOnly(item.Position));
                    }
                }
            }
            else
            {
                // Space is reserved for two points per edge. Edges whose end points coincide, such
                // as closed loops, are skipped, so fewer may be written.
                vertexCount = (perEdgeInfo == null) ? 0 : perEdgeInfo.Count * 2;
                if (vertexCount > 0)
                {
                    vertexBuffer = Gx.Device.CreateVertexBuffer(vertexCount * CustomVertex.PositionOnly.StrideSize, Usage.WriteOnly);
                    GraphicsBuffer graphicsBuffer2 = vertexBuffer.Lock(vertexCount * CustomVertex.PositionOnly.StrideSize);
                    vertexCount = 0;
                    foreach (EdgeInfo value in perEdgeInfo.Values)
                    {
                        FaceInfo faceInfo = value.faceInfo;
                        EdgeRange edgeRange = ((FaceInfoInternal)faceInfo).GetEdgesRanges()[value.faceEdgeTableIndex];
                        FacetsVertices facetsVertices = ((FaceInfoInternal)faceInfo).GetFacetsVertices();
                        EdgesIndices edgesIndices = ((FaceInfoInternal)faceInfo).GetEdgesIndices();
                        FaceVertex faceVertex = facetsVertices[edgesIndices[edgeRange.Start]];
                        // The end point is the second index of the last segment: Start + Count * 2
                        // - 1.
                        FaceVertex faceVertex2 = facetsVertices[edgesIndices[edgeRange.Start + edgeRange.Count * 2 - 1]];
                        if (faceVertex.Position != faceVertex2.Position)
                        {
                            graphicsBuffer2.SetData(vertexCount++, new CustomVertex.PositionOnly(faceVertex.P.X, faceVertex.P.Y, faceVertex.P.Z));
                            graphicsBuffer2.SetData(vertexCount++, new CustomVertex.PositionOnly(faceVertex2.P.X, faceVertex2.P.Y, faceVertex2.P.Z));
                        }
                    }
                }
            }
            // The buffer is kept, with its count, only when at least one point was written;
            // otherwise it is disposed.
            if (vertexCount > 0)
            {
                vertexBuffer.Unlock();
                bodyVertexGraphics = vertexBuffer;
                bodyVertexGraphicsCnt = vertexCount;
            }
            else
            {
                vertexBuffer?.Dispose();
            }
        }
    }
}
