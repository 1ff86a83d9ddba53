using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.ElroNia.ComponentReferences;
using Melmedex.Common.Interop.IcemGateway;
using Melmedex.Common.Interop.AnsCoreObjects;
using OblaLio.Geometry;

namespace OblaLio.BlockModeler
{
    public partial class HexaBlocking : IHexaBlocking
    {
        /// <summary>
        /// Builds a block edge for each super edge of the engine. The vertices must exist first
        /// (CreateBlockVertices), as CreateBlockEdge looks its end vertices up in the table.
        /// </summary>
        public void CreateBlockEdges()
        {
            if (icemHexaBlocking == null)
            {
                return;
            }
            lock (initLock)
            {
                int numSuperEdges = 0;
                icemHexaBlocking.GetNumSuperEdges(ref numSuperEdges);
                for (int i = 0; i < numSuperEdges; i++)
                {
                    _sIcemHexaEdge superEdge = new _sIcemHexaEdge();
                    icemHexaBlocking.GetSuperEdge(i, ref superEdge);
                    CreateBlockEdge(superEdge);
                }
            }
        }

        #region Undo

        /// <summary>
        /// Adds an undo step to the blocking's document that rolls the engine back (and forward on redo).
        /// </summary>
        public void AddUndoAction()
        {
            IBlocking blocking = ScmBlocking;
            IBlockingDef blockingDef = ScmBlockingDef;
            if (blocking == null || blockingDef == null || blockingDef.Document == null)
            {
                return;
            }
            blockingDef.Document.AddUndoAction(new HexaBlkUndoAction(blocking));
        }

        /// <summary>
        /// Undoes (or redoes) the engine's last operation and rebuilds the block entities from it.
        /// </summary>
        public void RollBack(bool redo)
        {
            if (icemHexaBlocking == null)
            {
                return;
            }
            if (redo)
            {
                icemHexaBlocking.Redo();
            }
            else
            {
                icemHexaBlocking.Undo();
            }
            if (ScmBlocking != null)
            {
                UpdateBlockEntities(true);
            }
        }

        public void UndoGroupBegin()
        {
            if (icemHexaBlocking != null)
            {
                icemHexaBlocking.UndoGroupBegin();
            }
        }

        public void UndoGroupEnd()
        {
            if (icemHexaBlocking != null)
            {
                icemHexaBlocking.UndoGroupEnd();
            }
        }

        public void SuspendUndo()
        {
            if (icemHexaBlocking != null)
            {
                icemHexaBlocking.SuspendUndo();
            }
        }

        public void ResumeUndo()
        {
            if (icemHexaBlocking != null)
            {
                icemHexaBlocking.ResumeUndo();
            }
        }

        public bool IsUndoSuspended()
        {
            if (icemHexaBlocking == null)
            {
                return false;
            }
            int state = 0;
            icemHexaBlocking.UndoSuspended(ref state);
            return state != 0;
        }

        #endregion Undo

        #region Mesh info

        /// <summary>
        /// The mesh is computed fully when every block mesh is up to date and no body failed to mesh.
        /// </summary>
        public bool MeshComputedFully()
        {
            if (!BlockMeshUpToDate(-1))
            {
                return false;
            }
            return bodiesWithFailedMesh == null || bodiesWithFailedMesh.Count == 0;
        }

        /// <summary>
        /// Asks the engine for the pre-mesh summary (node and element counts, minimum quality) and
        /// keeps it for the GetNum... members. False when the engine reports a failure.
        /// </summary>
        public bool GetPreMeshInfo()
        {
            if (icemHexaBlocking == null)
            {
                return false;
            }
            int stat = 0;
            icemHexaBlocking.ComputePreMeshInfo(ref stat);
            if (stat != 0)
            {
                return false;
            }
            _sIcemHexaMeshInfo preMeshInfo = new _sIcemHexaMeshInfo();
            preMeshInfo.numElementsPerType = new int[(int)eIcemElemTypes.eIElem_count];
            icemHexaBlocking.GetMeshInfo(ref preMeshInfo, ref stat);
            if (stat != 0 || preMeshInfo.numElementsPerType == null)
            {
                return false;
            }
            if (meshInfo == null)
            {
                meshInfo = new BlockingMeshInfo();
            }
            meshInfo.SetMeshInfo(preMeshInfo);
            return true;
        }

        public int GetNumMeshNodes()
        {
            return meshInfo == null ? 0 : meshInfo.NumMeshNodes;
        }

        public int GetNumNodeElements()
        {
            return meshInfo == null ? 0 : meshInfo.NumNodeElements;
        }

        public int GetNumBarElements()
        {
            return meshInfo == null ? 0 : meshInfo.NumBarElements;
        }

        public int GetNumTriElements()
        {
            return meshInfo == null ? 0 : meshInfo.NumTriElements;
        }

        public int GetNumQuadElements()
        {
            return meshInfo == null ? 0 : meshInfo.NumQuadElements;
        }

        public int GetNumTetraElements()
        {
            return meshInfo == null ? 0 : meshInfo.NumTetraElements;
        }

        public int GetNumPyraElements()
        {
            return meshInfo == null ? 0 : meshInfo.NumPyraElements;
        }

        public int GetNumPrismElements()
        {
            return meshInfo == null ? 0 : meshInfo.NumPrismElements;
        }

        public int GetNumHexaElements()
        {
            return meshInfo == null ? 0 : meshInfo.NumHexaElements;
        }

        /// <summary>
        /// The sum of the per-type counts above.
        /// </summary>
        public int GetNumElements()
        {
            return GetNumNodeElements() + GetNumBarElements() + GetNumTriElements() + GetNumQuadElements()
                + GetNumTetraElements() + GetNumPyraElements() + GetNumPrismElements() + GetNumHexaElements();
        }

        public double GetMinElementQuality()
        {
            return meshInfo == null ? 0.0 : meshInfo.MinElementQuality;
        }

        #endregion Mesh info

        #region Mesh setting updates

        /// <summary>
        /// True when a body, face or edge is waiting with updated mesh settings or mesh controls.
        /// </summary>
        public bool HasEvalsWithMeshSizeUpdates()
        {
            return bodiesWithUpdatedMeshSettings.Count > 0 || facesWithUpdatedMeshSettings.Count > 0
                || bodiesWithUpdatedMeshControl.Count > 0 || facesWithUpdatedMeshControl.Count > 0
                || edgesWithUpdatedMeshControl.Count > 0;
        }

        public void ClearMeshSettingsUpdates()
        {
            bodiesWithUpdatedMeshSettings.Clear();
            facesWithUpdatedMeshSettings.Clear();
        }

        public void ClearMeshControlUpdates()
        {
            bodiesWithUpdatedMeshControl.Clear();
            facesWithUpdatedMeshControl.Clear();
            edgesWithUpdatedMeshControl.Clear();
        }

        #endregion Mesh setting updates

        #region Part manager ids

        /// <summary>
        /// The part reference ids of the given bodies' parts (each once, in the bodies' order): the parts the
        /// blocking server's assembly is filtered to.
        /// </summary>
        private void SetActivePartRefIds(IPart rootPart, ICollection<INominalBody> bodies)
        {
            List<int> partRefIds = new List<int>();
            if (modelManager != null)
            {
                foreach (INominalBody body in bodies)
                {
                    IMelmedexTopologyReference bodyRef = modelManager.QueryHelper.GetTopologyReferenceFromEvaluation(body);
                    if (bodyRef == null)
                    {
                        continue;
                    }
                    IMelmedexPartReference partRef = modelManager.QueryHelper.GetParentPartReference(bodyRef);
                    if (partRef != null && !partRefIds.Contains((int)partRef.Id))
                    {
                        partRefIds.Add((int)partRef.Id);
                    }
                }
            }
            activePartRefIds = partRefIds.ToArray();
        }

        /// <summary>
        /// Fills the part manager ids of a mapped entity: its projection name, its dimension (as eDormantType
        /// numbers them), its topology reference id and its topo id. False when the entity has no projection or no
        /// topology reference.
        /// </summary>
        private bool GetNameAndIds(IEvaluation entity, ref _sIcemPMEntityIDs entityId)
        {
            return GetNameAndIds(entity, null, ref entityId);
        }

        /// <summary>
        /// As above, with the topology reference given (an edge point is named by its vertex's reference).
        /// </summary>
        private bool GetNameAndIds(IEvaluation entity, IMelmedexTopologyReference topoRef, ref _sIcemPMEntityIDs entityId)
        {
            if (entity == null || modelManager == null)
            {
                return false;
            }
            string projName;
            if (!docProjTopoMap.GetProjForDoc(entity, out projName) || projName == null)
            {
                return false;
            }
            if (topoRef == null)
            {
                topoRef = modelManager.QueryHelper.GetTopologyReferenceFromEvaluation(entity);
            }
            if (topoRef == null)
            {
                return false;
            }
            if (entity is INominalBody)
            {
                entityId.dim = (int)eDormantType.V;
            }
            else if (entity is INominalFace)
            {
                entityId.dim = (int)eDormantType.S;
            }
            else if (entity is INominalEdge)
            {
                entityId.dim = (int)eDormantType.E;
            }
            else
            {
                entityId.dim = (int)eDormantType.P;
            }
            entityId.name = projName;
            entityId.refId = topoRef.ReferenceId;
            entityId.topoId = modelManager.QueryHelper.GetTopoIdFromTopologyReference(topoRef);
            return true;
        }

        /// <summary>
        /// The part manager ids of a vertex known only by its topology reference (no document entity, so no
        /// projection name).
        /// </summary>
        private bool GetNameAndIdsFromVertexReference(IMelmedexTopologyReference vertexRef, ref _sIcemPMEntityIDs entityId)
        {
            if (vertexRef == null || modelManager == null)
            {
                return false;
            }
            entityId.dim = (int)eDormantType.P;
            entityId.name = string.Empty;
            entityId.refId = vertexRef.ReferenceId;
            entityId.topoId = modelManager.QueryHelper.GetTopoIdFromTopologyReference(vertexRef);
            return true;
        }

        /// <summary>
        /// The reference id and the part manager (topology) id of the document entity a projected name stands
        /// for; both are left as they are when the name maps to no entity.
        /// </summary>
        private void GetPartManagerIdsFromName(string projName, ref uint refId, ref uint pmId)
        {
            IEvaluation entity;
            if (modelManager == null || !docProjTopoMap.GetDocForProj(projName, out entity) || entity == null)
            {
                return;
            }
            IMelmedexTopologyReference topoRef = modelManager.QueryHelper.GetTopologyReferenceFromEvaluation(entity);
            if (topoRef == null)
            {
                return;
            }
            refId = topoRef.ReferenceId;
            pmId = modelManager.QueryHelper.GetTopoIdFromTopologyReference(topoRef);
        }

        /// <summary>
        /// True when the mesh modeler holds region mesh data for the body.
        /// </summary>
        private bool IsBodyWithBlockingRegionMesh(IMelmedexTopologyReference bodyRef, IMelmedexPartReference partRef)
        {
            ILorlaLin modeler = MeshModeler;
            return bodyRef != null && modeler != null && modeler.MeshStatistics != null && modeler.MeshStatistics.HasRegionMeshData(bodyRef);
        }

        /// <summary>
        /// Keeps the bodies whose region mesh is to be made again (ModifiedRegionMeshBodyRefsByPartRef) and marks
        /// them for meshing in the mesh modeler, so the display shows them waiting until the mesh is regenerated;
        /// the region mesh is then no longer up to date.
        /// </summary>
        private void UpdateBlockingRegionMeshDisplay(MelmedexMeshState state, IDictionary<IMelmedexPartReference, Set<IMelmedexTopologyReference>> bodyRefsByPartRef)
        {
            ModifiedRegionMeshBodyRefsByPartRef = bodyRefsByPartRef;
            IsRegionMeshUpToDate = false;
            ILorlaLin modeler = MeshModeler;
            if (modeler == null || bodyRefsByPartRef == null)
            {
                return;
            }
            List<IMelmedexTopologyReference> bodyRefs = new List<IMelmedexTopologyReference>();
            foreach (Set<IMelmedexTopologyReference> partBodyRefs in bodyRefsByPartRef.Values)
            {
                bodyRefs.AddRange(partBodyRefs);
            }
            modeler.SetBodiesListToNeedsMeshed(bodyRefs);
        }

        /// <summary>
        /// Moves the blocking's mesh into the region mesh: the block mesh is written as an unstructured mesh
        /// (the domain file) and the engine reads it into RegionMeshConfig for the scoped parts. With initialize
        /// the region mesh is started afresh. False, with the warning set, when there is no region mesh config or
        /// the mesh could not be written or read.
        /// </summary>
        private bool TransferToRegionMesh(IPart rootPart, ref string warning, bool initialize)
        {
            if (RegionMeshConfig == null && MeshModeler != null)
            {
                RegionMeshConfig = MeshModeler.RegionMeshConfig;
            }
            if (RegionMeshConfig == null)
            {
                warning = "There is no region mesh to take the blocking mesh.";
                return false;
            }
            string temp = System.IO.Path.GetTempFileName();
            string domainFile = System.IO.Path.ChangeExtension(temp, ".uns");
            System.IO.File.Delete(temp);
            int error = 0;
            try
            {
                if (!WriteUnstructMesh(domainFile, ref error) || error != 0)
                {
                    warning = "The blocking mesh could not be written.";
                    return false;
                }
                IAnsUINTColl partRefIds = new AnsUINTColl();
                if (ScopedBodyRefsByPartRef != null)
                {
                    foreach (IMelmedexPartReference partRef in ScopedBodyRefsByPartRef.Keys)
                    {
                        partRefIds.Add(partRef.Id);
                    }
                }
                icemHexaBlocking.DomainToRegionMesh(RegionMeshConfig, domainFile, Matrix.Identity.ToDouble(), partRefIds, partRefIds, initialize ? 1 : 0, 1, Accuracy.LengthAccuracy, ref error);
            }
            catch (Exception)
            {
                error = 1;
            }
            finally
            {
                if (System.IO.File.Exists(domainFile))
                {
                    System.IO.File.Delete(domainFile);
                }
            }
            if (error != 0)
            {
                warning = "The blocking mesh could not be moved into the region mesh.";
                return false;
            }
            HasRegionMesh = true;
            IsRegionMeshUpToDate = true;
            return true;
        }

        #endregion Part manager ids

        #region Mesh display

        /// <summary>
        /// The meshed face elements of a material for display, in the form GetCutPlaneMesh gives: the vertices,
        /// the polygons (for each element its face id, -1, -2..., its triangle count and three vertex indices a
        /// triangle) and the element edges as vertex index pairs. Triangles and quadrilaterals only; false when the
        /// material has no meshed face elements.
        /// </summary>
        public bool GetFaceElements(OblaLio.IBlockMaterial blkMatl, out OblaLio.Geometry.Point3D[] verts, out int[] polys, out int[] edges)
        {
            verts = null;
            polys = null;
            edges = null;
            if (icemHexaBlocking == null || blkMatl == null)
            {
                return false;
            }
            int numElements = 0;
            icemHexaBlocking.GetNumMeshedFacesInMatl(blkMatl.HexaId, ref numElements);
            if (numElements <= 0)
            {
                return false;
            }
            var vertList = new List<OblaLio.Geometry.Point3D>();
            var polyList = new List<int>();
            var edgeList = new List<int>();
            int curFaceId = -1;
            int chunkSize = (int)eIcemElementChunk.kIcemElementChunkSize;
            for (int from = 0; from < numElements; from += chunkSize)
            {
                _sIcemHexaFaceElementArray faceElements = new _sIcemHexaFaceElementArray();
                faceElements.elems = new _sIcemHexaFaceElement[chunkSize];
                icemHexaBlocking.GetFaceElements(from, Math.Min(chunkSize, numElements - from), ref faceElements);
                if (faceElements.nelems <= 0 || faceElements.elems == null)
                {
                    break;
                }
                for (int iel = 0; iel < faceElements.nelems && iel < faceElements.elems.Length; iel++)
                {
                    _sIcemHexaFaceElement faceElement = faceElements.elems[iel];
                    int nv;
                    if (faceElement.type == eIcemElemTypes.eITri)
                    {
                        nv = 3;
                    }
                    else if (faceElement.type == eIcemElemTypes.eIQuad)
                    {
                        nv = 4;
                    }
                    else
                    {
                        continue;
                    }
                    AddDisplayElement(faceElement.verts, nv, curFaceId, vertList, polyList, edgeList);
                    --curFaceId;
                }
            }
            verts = vertList.ToArray();
            polys = polyList.ToArray();
            edges = edgeList.ToArray();
            return (polys.Length > 0);
        }

        /// <summary>
        /// The material's elements whose quality by the criterion lies between minQuality and maxQuality, for
        /// display: the faces of each element (as GetFaceElements gives them, vertex numbers from start_vertnum),
        /// one quality value per element, and in count the number of elements. The range and count are also
        /// added to the mesh quality summary. False when no element lies in the range.
        /// </summary>
        public bool GetElementsQuality(OblaLio.IBlockMaterial blkMatl, eIcemHexaQualityType criterion, float minQuality, float maxQuality,
            out OblaLio.Geometry.Point3D[] verts, out int[] polys, out int[] edges, out float[] quality, ref int count, int start_vertnum = 0)
        {
            verts = null;
            polys = null;
            edges = null;
            quality = null;
            if (icemHexaBlocking == null || blkMatl == null)
            {
                return false;
            }
            int numElements = 0;
            icemHexaBlocking.GetNumElementsQuality(criterion, minQuality, maxQuality, blkMatl.HexaId, ref numElements);
            if (meshQuality != null)
            {
                meshQuality.SetElementInfo(blkMatl, minQuality, maxQuality, numElements);
            }
            count = numElements;
            if (numElements <= 0)
            {
                return false;
            }
            var vertList = new List<OblaLio.Geometry.Point3D>();
            var polyList = new List<int>();
            var edgeList = new List<int>();
            var qualityList = new List<float>();
            int curFaceId = -1;
            for (int iel = 0; iel < numElements; iel++)
            {
                _sIcemHexaElement hexaElement = new _sIcemHexaElement();
                icemHexaBlocking.GetElementQuality(iel, ref hexaElement);
                MeshElement meshElement = MeshElement.Create(hexaElement);
                if (meshElement == null)
                {
                    continue;
                }
                int curVertNum = start_vertnum + vertList.Count;
                for (int i = 0; i < meshElement.NumVertices; ++i)
                {
                    OblaLio.Geometry.Point3D pt = new OblaLio.Geometry.Point3D(hexaElement.verts[i * 3], hexaElement.verts[(i * 3) + 1], hexaElement.verts[(i * 3) + 2]);
                    if (transformToMaster != OblaLio.Geometry.Matrix.Identity)
                    {
                        pt = transformToMaster * pt;
                    }
                    vertList.Add(pt);
                }
                foreach (int[] face in meshElement.Faces())
                {
                    int t = face.Length == 4 ? 2 : 1;
                    polyList.Add(curFaceId);
                    polyList.Add(t);
                    for (int it = 0; it < t; it++)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            polyList.Add(face[it + i] + curVertNum);
                        }
                    }
                }
                foreach (int[] edge in meshElement.Edges())
                {
                    edgeList.Add(edge[0] + curVertNum);
                    edgeList.Add(edge[1] + curVertNum);
                }
                qualityList.Add(hexaElement.quality);
                --curFaceId;
            }
            verts = vertList.ToArray();
            polys = polyList.ToArray();
            edges = edgeList.ToArray();
            quality = qualityList.ToArray();
            return (polys.Length > 0);
        }

        /// <summary>
        /// Adds one triangle or quadrilateral (coordinates x, y, z per vertex, in loop order) to the display lists:
        /// its vertices, its polygon (a quadrilateral as two triangles) and its edges.
        /// </summary>
        private void AddDisplayElement(double[] coords, int nv, int faceId, List<OblaLio.Geometry.Point3D> vertList, List<int> polyList, List<int> edgeList)
        {
            int curVertNum = vertList.Count;
            for (int i = 0; i < nv; ++i)
            {
                OblaLio.Geometry.Point3D pt = new OblaLio.Geometry.Point3D(coords[i * 3], coords[(i * 3) + 1], coords[(i * 3) + 2]);
                if (transformToMaster != OblaLio.Geometry.Matrix.Identity)
                {
                    pt = transformToMaster * pt;
                }
                vertList.Add(pt);
            }
            polyList.Add(faceId);
            if (nv == 4)
            {
                polyList.Add(2);
                polyList.Add(curVertNum);
                polyList.Add(curVertNum + 1);
                polyList.Add(curVertNum + 2);
                polyList.Add(curVertNum);
                polyList.Add(curVertNum + 2);
                polyList.Add(curVertNum + 3);
            }
            else
            {
                polyList.Add(1);
                polyList.Add(curVertNum);
                polyList.Add(curVertNum + 1);
                polyList.Add(curVertNum + 2);
            }
            for (int i = 0; i < nv; ++i)
            {
                edgeList.Add(curVertNum + i);
                edgeList.Add(curVertNum + ((i + 1) % nv));
            }
        }

        #endregion Mesh display
    }
}
