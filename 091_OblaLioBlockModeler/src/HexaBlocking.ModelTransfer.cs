/*
 * Moves CAD geometry into the hexa blocking kernel reached through icemHexaBlocking, then links
 * the kernel's projection entity names back to document entities in docProjTopoMap.
 * TransferCADModel resolves each transferred body to a topology reference id and a part reference
 * id. For non-platform servers it saves and reloads a part database file, then passes the sorted
 * part ids through unmanaged memory to initialize or update the projection model assembly. It then
 * rebuilds the map with CreateDocProjMap, decides DoParametricUpdate after a full update, and
 * refreshes the part transform. TransferFacetedModel sends one triangle mesh as a mesh surface and
 * maps its face name, and both transfers end with ResetSetUpPartManagerInfoFlag when they get past
 * their early returns.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.IcemGateway;
using Melmedex.Common.Interop.DSPartMgr;
using Melmedex.Common.Interop.DSPartMgrTypes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.Collections;
using OblaLio.Geometry;
using System.IO;

namespace OblaLio.BlockModeler
{
    public partial class HexaBlocking : IHexaBlocking
    {
        /// <summary>
        /// Transfer CAD model from DesignModeler to Blocking server
        /// initialize the CAD model and to create connectivity with Entities by passing in
        /// information for NominalBodies for the CAD model
        /// </summary>
        public void TransferCADModel(IPart rootPart, System.Collections.Generic.ICollection<INominalBody> transferBodies, 
                bool update = false, bool incremental = false, bool invokeSeperateThread = true, bool noOrient = false, bool fromExternalDoc = false)
        {
            // Without a model manager there is no query helper, connectivity manager or part
            // manager to resolve bodies with, so the call returns before touching any state.
            if (modelManager == null)
                return;

            // The class's own PartManager is preferred and the model manager's is the fallback;
            // this is the manager that is reinitialized, loaded from file and handed to the kernel
            // below.
            IPmPartMgr partManager =this.PartManager;
            if (partManager == null)
                partManager = modelManager.PartManager;
            // partRefIds gathers distinct part reference ids through AddUnique, while topoRefIds
            // gathers the topology reference id of every body to activate; a body can add a
            // topology id without adding a part id.
            List<int> partRefIds = new List<int>();
            IAnsUINTColl topoRefIds = new AnsUINTColl();
            foreach (INominalBody nBody in transferBodies)
            {
                // All checks are made against the master, so several occurrences of one body
                // resolve to the same definition and topology.
                INominalBody master = Occurrence.GetMaster<INominalBody>(nBody);
                // A deleted master is dropped from the bodies to block and its geometry is removed
                // from the blocking before the body is skipped, so it never reaches the kernel.
                if (master.IsDeleted)
                {
                    this.bodiesToBlock.Remove(nBody);
                    this.ScmBlocking.RemoveGeometry(new INominalBody[] { master}, new List<IMesh>());
                    continue;
                }
                INominalBodyDef nBodyDef = master.Definition;
                // First case: the body's own moniker resolves directly to a topology reference.
                IMelmedexTopologyReference topoRef = modelManager.QueryHelper.GetTopologyReferenceFromMoniker(nBody.Moniker);
                if (topoRef != null)
                {
                    // In incremental mode a body whose topology already has a projection id in the
                    // kernel is skipped, so it is not added a second time; a topology id of zero
                    // skips the check and the body is always added.
                    if (incremental)
                    {
                        uint topoId = modelManager.QueryHelper.GetTopoIdFromTopologyReference(topoRef);
                        if (topoId > 0) // projImportId is 0 for default body in every part.
                        {
                            int projImportId = -1;
                            // A failed lookup is treated like a missing one: projImportId falls
                            // back to -1 and the body is transferred.
                            try
                            {
                                icemHexaBlocking.GetProjIdForTopo(topoRef.PartId, topoId, ref projImportId);
                            }
                            catch (Exception e)
                            {
                                projImportId = -1;
                            }
                            if (projImportId > -1) // These topologies already exist in the FORTRAN side
                            {
                                continue;
                            }
                        }
                    }
                    topoRefIds.Add(topoRef.ReferenceId);
                    // Only positive part reference ids are kept, but the topology id was already
                    // added above, so the body is still activated.
                    int partRefId = GetPartReferenceId(nBody);
                    if (partRefId > 0)
                        partRefIds.AddUnique(partRefId);
                }
                else if (update || master.Definition.Document != modelManager.Document || fromExternalDoc || nBody == master)
                {
                    // hold on if the body is deleted. Because fencing code lately will not fence 
                    // against deleted bodies.
                    if (master.IsDeleted)
                        continue;
                    // Second case, no direct topology reference: it is only taken on update, when
                    // the master's document is not the model manager's document, for an external
                    // document, or when the body is its own master. The blocking document's
                    // context is requested before the data-model queries that follow.
                    IDocument blockingDoc = ScmBlockingDef.Document;
                    DocManager.Instance.GetContext(blockingDoc);
                    // The definition id is turned into an SCObjectId so the part references that
                    // contain this body definition can be looked up.
                    SCObjectId scObject = new SCObjectId(nBodyDef.Id.VersionIndex, nBodyDef.Id.Value);
                    //identify nominalbody in data model
                    ICollection<IMelmedexPartReference> references = modelManager.QueryHelper.GetPartReferencesForNominalBodyDefinition(scObject);
                    // For each part reference, its entity monikers are searched for one whose
                    // evaluation has the same master. A match with a positive part id ends both
                    // loops through bFoundPart. A match without one only adds the topology id, and
                    // the search goes on.
                    if (references != null)
                    {
                        bool bFoundPart = false;
                        foreach (IMelmedexPartReference partRef in references)
                        {
                            IList<IMoniker> monikers = modelManager.ConnectivityManager.PartReferenceDictionary.GetEntityByPartReference(partRef);
                            if (monikers != null)
                            {
                                foreach (IMoniker moniker in monikers)
                                {
                                    topoRef = modelManager.QueryHelper.GetTopologyReferenceFromMoniker(moniker);
                                    if (topoRef == null)
                                        continue;
                                    IEvaluation body = modelManager.QueryHelper.GetEvaluationFromReferenceId(topoRef.ReferenceId);
                                    if (Occurrence.GetMaster<IEvaluation>(body) == master)
                                    {
                                        topoRefIds.Add(topoRef.ReferenceId);
                                        int partRefId = (int)partRef.Id;
                                        if (partRefId > 0)
                                        {
                                            partRefIds.AddUnique(partRefId);
                                            bFoundPart = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            // Stops scanning further part references once one of them has supplied
                            // a positive part id for this body.
                            if (bFoundPart) break;
                        }
                    }
                    else
                    {
                        //idmData transferBody is a NominalBody with the same NominalBodyDef with the tool body (the body being used 
                        //in the blocking
                        ICollection<IMelmedexTopologyReference> bodyRefs = modelManager.QueryHelper.GetAllBodyTopologyReferences();
                        // When no part references come back, every body topology reference in the
                        // model is scanned. The first one whose evaluation has the same master
                        // adds its topology id, and its PartId is recorded only if positive.
                        // Either way the scan stops at that first match.
                        foreach (IMelmedexTopologyReference tpRef in bodyRefs)
                        {
                            uint nRefId = tpRef.ReferenceId;
                            IEvaluation evalBody = modelManager.QueryHelper.GetEvaluationFromReferenceId(nRefId);
                            if (Occurrence.GetMaster(evalBody) == master)
                            {
                                topoRefIds.Add(nRefId);
                                int partRefIdInner = (int)tpRef.PartId;
                                if (partRefIdInner <= 0)
                                    break;
                                partRefIds.AddUnique(partRefIdInner);
                                break;
                            }
                        }
                    }
                }
            }
            // If no body produced a positive part id, nothing is sent to the kernel and the map is
            // not rebuilt, even if some topology ids were collected.
            if (partRefIds.Count <= 0)
                return; // Nothing to do

            // Sorting puts the smallest id first, which the rest of the method treats as the
            // active part for the file name and the transform lookup. Example: collected ids {7,
            // 3, 5} become pRefIds [3, 5, 7] with partOrder [0, 1, 2].
            partRefIds.Sort();
            //NOTE partRefIds[0] is the active/edit part reference
            int count = partRefIds.Count;
            int[] pRefIds = new int[count];
            int[] partOrder = new int[count];  //order of the parts
            //The index of partId (1,2, ...) in the full parts at partManager (after reload). 
            //The active part is always 1

            for (int i = 0; i < count; i++)
            {
                // partOrder starts as the plain position index; for non-platform servers it is
                // overwritten with the part's 1-based position in the assembly.
                partOrder[i] = i;
                pRefIds[i] = partRefIds.GetMemberByIndex(i);
            }

            // Non-platform servers receive the parts through a saved part database file, and the
            // part order is read from the server's assembly.
            if (this.BlockingServerType != BlockingServerType.Platform)
            {
                // Once the server has started, a full (non-incremental) transfer ignores the ids
                // just collected and reuses the ids saved when the server first started. partOrder
                // is rebuilt to that length.
                if (this.BlkServerStarted && !incremental)
                {
                    pRefIds = activePartRefIds;
                    count = activePartRefIds.Length;
                    partOrder = new int[count];
                    for (int i = 0; i < count; i++)
                        partOrder[i] = i;
                }
                bool isBlkServerActivePart = true;
                IPmPartMgr blkServerPartMgr = modelManager.PartManager;
                // For the BlockingGUI server the file name is built from the non-active document
                // name; every other server uses the active one.
                if (this.BlockingServerType == BlockingServerType.BlockingGUI)
                {
                    isBlkServerActivePart = false;
                }
                uint assemblyId = modelManager.RootAssembly.Id;
                // allPartIds is a 1-based collection. Each assembly part that is also in pRefIds
                // writes its position j into partOrder. Example: assembly ids [2, 3, 5, 7] with
                // pRefIds [3, 5, 7] give partOrder [2, 3, 4]. A part absent from the assembly
                // keeps its 0-based index.
                IAnsUINTColl allPartIds = blkServerPartMgr.get_AssemblyById(assemblyId).GetPartIds((int)GeomOutpuFlag.eGeomAll);
                for (uint j = 1; j <= allPartIds.Count; j++)
                {
                    uint pId = allPartIds[j];
                    int index = pRefIds.IndexOf((int)pId);
                    if (index > -1)
                        partOrder[index] = (int)j;
                }
                
                // The file name joins the document file name, the first part id and the root part
                // id; with first part 3 and root part 12 the suffix is "-Part-3-12.pmdb".
                string filePath = DocumentFileName(isBlkServerActivePart) + "-Part-" + pRefIds[0] + "-" + rootPart.Id.Value + ".pmdb";
                // On first start the chosen parts are marked only for the duration of the save and
                // cleared afterwards. The file is written with binaryToo set to 1 and all entity
                // states.
                if (!this.BlkServerStarted)
                {

                    for (int i = 0; i < count; i++)
                    {
                        ((blkServerPartMgr.get_PartById((uint)pRefIds[i])) as IPmComponent).IsMarked = 1;
                    }
                    int binaryToo = 1;
                    blkServerPartMgr.SaveToFile(filePath, binaryToo, eEntityState.esAll);

                    for (int i = 0; i < count; i++)
                    {
                        ((blkServerPartMgr.get_PartById((uint)pRefIds[i])) as IPmComponent).IsMarked = 0;
                    }
                    // A separate array is filled element by element, so later reassignments of
                    // pRefIds do not change the remembered ids.
                    activePartRefIds = new int[count];
                    for (int i = 0; i < count; i++)
                        activePartRefIds[i] = pRefIds[i];

                    // BladeGen returns right after saving the file. Nothing is loaded or sent to
                    // the kernel, and the map, transform and flag reset further down are not run.
                    if (this.BlockingServerType == BlockingServerType.BladeGen)
                        return;
                }
                //needed regardless of if(!BlkServerStarted)
                //since the startserver prints the order of the loaded parts 
                {
                    // The part manager is reinitialized and filled from the file, and the
                    // temporary file is then deleted.
                    partManager.Initialize();
                    partManager.LoadFromFile(filePath);
                    System.IO.File.Delete(filePath); // Delete this file when not needed.
                }
            }
            //Always on (because topologies also need to be constructed in FORTRAN)
            IntPtr pRefIdsPtr = Marshal.AllocHGlobal(Marshal.SizeOf(pRefIds[0])*count);
            // The ids are copied into unmanaged memory of count ints (four bytes each, so three
            // ids take twelve bytes). The finally block frees that memory whatever the kernel
            // calls do.
            try
            {
                Marshal.Copy(pRefIds, 0, pRefIdsPtr, count);
                
                uint assemblyId = modelManager.RootAssembly.Id;
                // Update or incremental transfer: the same id buffer serves as added ids, updated
                // ids and add order. Incremental sets addCount to count and updCount to 0, while
                // an update without incremental sets updCount to count and addCount to 0.
                if (update | incremental) // Incremental transfer
                {
                    IntPtr addIdsPtr = pRefIdsPtr;
                    IntPtr addOrderPtr = pRefIdsPtr;
                    int addCount = incremental ? count : 0;
                    int updCount = update & !incremental ? count : 0;
                    IntPtr updIdsPtr = pRefIdsPtr;

                    // assemblyBuildAll is 1 only when parts are being added, so a pure update does
                    // not request an assembly build.
                    int assemblyBuildAll = addCount <= 0 ? 0 : 1; //Only call Assembly_Build on the FORTRAN side 
                    icemHexaBlocking.SetActiveBodiesForProjModel(topoRefIds, assemblyBuildAll);
                    icemHexaBlocking.UpdateProjModelAssembly(partManager, assemblyId, addCount, addIdsPtr, 0, updIdsPtr, updCount, addOrderPtr);
                }
                else
                {
                    // Full transfer: noOrient becomes the integer flag 1 or 0, and the active
                    // bodies are set with the build flag 0.
                    int noOrientInt = 0;
                    if (noOrient)
                        noOrientInt = 1;
                    int newProjectModel = 0; //Don't call Assembly_Build in FORTRAN 
                    icemHexaBlocking.SetActiveBodiesForProjModel(topoRefIds, newProjectModel);//needed globally for the FORTRAN side

                    // The platform server takes the raw id pointer. Other servers take managed
                    // collections of the ids and of their partOrder positions.
                    if (this.blkServerType == BlockingServerType.Platform)
                        icemHexaBlocking.InitializeProjModelAssembly2(partManager, assemblyId, count, pRefIdsPtr, noOrientInt);
                    else
                    {
                        IAnsUINTColl pRefIdsColl = new AnsUINTColl();
                        IAnsUINTColl pOrderColl = new AnsUINTColl();
                        for (int j = 0; j < count; j++)
                        {
                            pRefIdsColl.Add((uint)pRefIds[j]);
                            pOrderColl.Add((uint)partOrder[j]);
                        }
                        icemHexaBlocking.InitializeProjModelAssemblyForBlkServer2(partManager, assemblyId, pRefIdsColl, pOrderColl, noOrientInt);
                    }
                }
            }
            catch (Exception)
            {
                // Hmm, if we had a logging system.
            }
            finally
            {
                Marshal.FreeHGlobal(pRefIdsPtr);
            }

            //an update could result in every vertex/curve/face being deleted or recreated. 
            //The previous map is now invalid.
            IDictionary<string, IEvaluation> previousProjToDocMap = new Dictionary<string, IEvaluation>();
            // Before the map is reset on a full update, a copy of its projection-to-document
            // entries is kept so it can be compared after the rebuild.
            if (update && !incremental)
            {
                docProjTopoMap.GetProjToDocCopy(ref previousProjToDocMap);

                docProjTopoMap.Reset();
            }

            docProjTopoMap.Reset(); //this resets the map. Occs/ProjectModel Documents may have changed.
            // Rebuilds the map from the current bodies, with the same update and incremental flags
            // as this transfer.
            CreateDocProjMap(update, incremental);

            // After a full update, DoParametricUpdate is true when ProjToDocContains reports all
            // previous entries as still present. Otherwise it is false only if a block vertex tied
            // to an edge point or nominal edge appears among the entities that call listed in
            // projCurveChecks.
            if (update && !incremental)
            {
                DoParametricUpdate = false;
                //the update process could have completely change? the FORTRAN side. Need to check if the vtx/edge/face projects are still around.
                //Must check for curves before created edges (since edge is dependent on 1-3 curves).
                ICollection<IEvaluation> projCurveChecks = new List<IEvaluation>();
                if (!docProjTopoMap.ProjToDocContains(previousProjToDocMap, ref projCurveChecks))
                {
                    bool edgeGeometryChanged = false;
                    // Only vertices whose associated design entity is an edge point or a nominal
                    // edge can mark the edge geometry as changed; vertices on any other entity are
                    // ignored.
                    foreach (IBlockVertex blkVertex in blockVertexTable.BlockVertices)
                    {
                        if (blkVertex.AssocDesign is IEdgePoint)
                        {
                            if (projCurveChecks.Contains(blkVertex.AssocDesign))
                            {
                                edgeGeometryChanged = true;
                            }
                        }
                        else if (blkVertex.AssocDesign is INominalEdge)
                        {
                            if (projCurveChecks.Contains(blkVertex.AssocDesign))
                            {
                                edgeGeometryChanged = true;
                            }
                        }
                    }
                    // Example: one vertex on an edge listed in projCurveChecks sets
                    // edgeGeometryChanged, so DoParametricUpdate becomes false.
                    this.DoParametricUpdate = !edgeGeometryChanged;
                }
                else
                {
                    this.DoParametricUpdate = true;
                }
            }

            // The transform is read only for a positive first part id. Its sixteen values are
            // passed to Matrix in array order.
            if (pRefIds[0] > 0)
            {
                //probably calling GetPartReferenceById multiple times is due to reconnection after an update.
                IMelmedexPartReference partRef = modelManager.QueryHelper.GetPartReferenceById((uint)pRefIds[0]);
                double[] pointerToTransformArray = modelManager.QueryHelper.GetComponentTransform(partRef);

                if (pointerToTransformArray != null)
                {
                    Matrix melmedexTransformMatrix = new Matrix(pointerToTransformArray[0], pointerToTransformArray[1], pointerToTransformArray[2], pointerToTransformArray[3], pointerToTransformArray[4], pointerToTransformArray[5],
                    pointerToTransformArray[6], pointerToTransformArray[7], pointerToTransformArray[8], pointerToTransformArray[9], pointerToTransformArray[10], pointerToTransformArray[11],
                    pointerToTransformArray[12], pointerToTransformArray[13], pointerToTransformArray[14], pointerToTransformArray[15]);

                    // Only a non-identity transform is stored; an identity result leaves the
                    // earlier MelmedexPartTransform in place.
                    if (melmedexTransformMatrix != Matrix.Identity)
                    {
                        //need to update the block transform
                        this.ScmBlockingDef.MelmedexPartTransform = melmedexTransformMatrix;
                    }
                }
            }
            
            // transformToMaster is replaced by the inverse only when the stored transform is not
            // identity; otherwise it keeps its previous value.
            Matrix blkToMasterMatrix = this.ScmBlockingDef.MelmedexPartTransform;
            if (blkToMasterMatrix != Matrix.Identity)
                transformToMaster = blkToMasterMatrix.Inverse;
            // Reached only by transfers that pass every early return, including the BladeGen
            // return.
            this.ResetSetUpPartManagerInfoFlag();
        }

        /// <summary>
        /// Transfer geometry info from DesignModeler to Blocking server as facets of geometry
        /// </summary>
        public int TransferFacetedModel(IMesh mesh, double[] vlocs, int[] tris)
        {
            // Returns 0 on success, and 1 when there is no kernel or when no mesh surface id comes
            // back.
            int projImportId = -1;
            if (icemHexaBlocking == null)
                return 1;

            // A new projection model keyed by the mesh moniker's hash code is opened before the
            // surface is created.
            icemHexaBlocking.NewProjModel(mesh.Moniker.GetHashCode());
            _sIcemHexaFacetMesh f_mesh = new _sIcemHexaFacetMesh();
            // vlocs holds x, y, z triples and tris holds vertex index triples; integer division
            // drops a partial triple, so ten doubles give three vertices. Both arrays need at
            // least one element, because the element size is read from index 0.
            int num_verts = vlocs.Length / 3;
            int num_tris = tris.Length / 3;
            IntPtr vlocsPtr = Marshal.AllocHGlobal(Marshal.SizeOf(vlocs[0]) * vlocs.Length);
            IntPtr trisPtr = Marshal.AllocHGlobal(Marshal.SizeOf(tris[0]) * tris.Length);
            try
            {
                Marshal.Copy(vlocs, 0, vlocsPtr, vlocs.Length);
                Marshal.Copy(tris, 0, trisPtr, tris.Length);

                // The struct carries counts and unmanaged pointers. The buffers exist only until
                // the finally block runs after CreateMeshSurface returns.
                f_mesh.nverts = num_verts;
                f_mesh.ntris = num_tris;
                f_mesh.vlocs = vlocsPtr;
                f_mesh.tris = trisPtr;

                icemHexaBlocking.CreateMeshSurface(CaptionHelper.GetName(mesh, true), ref f_mesh, ref projImportId);
            }
            finally
            {
                Marshal.FreeHGlobal(vlocsPtr);
                Marshal.FreeHGlobal(trisPtr);
            }
            // A negative projImportId means the surface was not created.
            if (projImportId < 0)
                return 1;
            int newProjImportId = 0;
            _sIcemEntityName faceName = new _sIcemEntityName();
            // Type code 2 is the face code, as in CreateDocProjMap. The name is mapped and the
            // SCObjectId set only when newProjImportId, used here as the error output, stays 0.
            icemHexaBlocking.GetProjName(2, projImportId, ref faceName, ref newProjImportId);
            if (newProjImportId == 0)
            {
                string str = CNameToString(faceName.val);
                docProjTopoMap.AddEntityToMap(mesh, str);
                ObjectId mesh_id = mesh.Definition.Id;
                icemHexaBlocking.SetSCObjectId(2, projImportId, mesh_id.VersionIndex, mesh_id.Value);
            }
            // The flag is reset whether or not the face name was mapped, as long as a surface id
            // came back.
            ResetSetUpPartManagerInfoFlag();
            return 0;
        }

        /// <summary>Connect assigned associate entities in the CAE platform with the proj/doc map in BladeGen/BlockModeler</summary>
        public void CreateDocProjMap(bool update = false, bool incremental = false)
        {

            // The map is created on first use and otherwise extended in place; callers reset it
            // beforehand.
            if (docProjTopoMap == null)
            {
                docProjTopoMap = new DocProjTopoMap();
            }
            //Collect all unique bodies that contain the blocking.
            Collection<INominalBody> uniqueBodies = new Collection<INominalBody>();
            IDictionary<INominalBody, INominalBody> relatedMasters = new Dictionary<INominalBody, INominalBody>();
            // A full update walks the blocking's current Bodies; other calls walk BodiesToBlock.
            // uniqueBodies holds each master once, and relatedMasters links a master to one of its
            // occurrences.
            if(update && !incremental)
            {
                foreach(INominalBody body in ScmBlocking.Bodies)
                {
                    uniqueBodies.AddUnique(Occurrence.GetMaster<INominalBody>(body));
                    //identify nominalbody in data model
                    INominalBody masterBody = Occurrence.GetMaster<INominalBody>(body);
                    INominalBodyOcc occ = body as INominalBodyOcc;
                    // If two occurrences share one master, the last one seen is kept.
                    if (occ != null) relatedMasters[masterBody] = occ; 
                }
            } else
            {
                foreach(INominalBody body in BodiesToBlock)
                {
                    INominalBody master = Occurrence.GetMaster<INominalBody>(body);
                    uniqueBodies.AddUnique(master);
                    INominalBodyOcc occ = body as INominalBodyOcc;
                    if (occ != null) relatedMasters[master] = occ;
                }
            }

            //Use a collection to avoid entering/retrieving the same moniker value into the datamodel twice.
            IList<IMoniker> delayedMonikers = new List<IMoniker>();

            // Each master is matched to its kernel body through the monikers of the entities in
            // the part references that contain its definition.
            foreach (INominalBody body in uniqueBodies)
            {
                INominalBodyDef nBodyDef = body.Definition;
                if (nBodyDef == null)
                    continue;
                IList<IMoniker> monikers = new List<IMoniker>();
                SCObjectId scObject = new SCObjectId(nBodyDef.Id.VersionIndex, nBodyDef.Id.Value);
                // All entity monikers of every part reference holding this definition are pooled
                // without duplicates.
                ICollection<IMelmedexPartReference> references = modelManager.QueryHelper.GetPartReferencesForNominalBodyDefinition(scObject);
                if (references != null)
                {
                    foreach (IMelmedexPartReference partRef in references)
                    {
                        IList<IMoniker> tmpMonikers = modelManager.ConnectivityManager.PartReferenceDictionary.GetEntityByPartReference(partRef);
                        if (tmpMonikers != null)
                        {
                            foreach (IMoniker moniker in tmpMonikers)
                            {
                                monikers.AddUnique(moniker);
                            }
                        }
                    }
                }

                INominalBody compParent = null;
                // With no part-reference monikers, candidates are the master's own moniker, one
                // related occurrence's moniker if any, and every body evaluation in the model
                // whose master is this body.
                if (monikers.Count == 0)
                {
                    monikers.Add(body.Moniker);
                    INominalBody occ;
                    relatedMasters.TryGetValue(body, out occ);
                    if(occ != null) monikers.Add(occ.Moniker);
                    //idmData transferBody is a NominalBody with the same NominalBodyDef with the tool body (the body being used 
                    //in the blocking
                    ICollection<IMelmedexTopologyReference> bodyRefs = modelManager.QueryHelper.GetAllBodyTopologyReferences();
                    foreach (IMelmedexTopologyReference tpRef in bodyRefs)
                    {
                        uint nRefId = tpRef.ReferenceId;
                        IEvaluation evalBody = modelManager.QueryHelper.GetEvaluationFromReferenceId(nRefId);
                        if (Occurrence.GetMaster(evalBody) == body)
                        {
                            monikers.Add(evalBody.Moniker);
                        }
                    }
                }

                // The first candidate that resolves to a body with the same master, has a kernel
                // projection id and returns a name for type code 3 (body) maps the master. It also
                // sets the SCObjectId and compParent, then ends the search. delayedMonikers keeps
                // a moniker that matched once from being processed again for a later body.
                foreach (IMoniker moniker in monikers)
                {
                    if (!delayedMonikers.Contains(moniker))
                    {
                        IMelmedexTopologyReference topoRef;
                        topoRef = modelManager.QueryHelper.GetTopologyReferenceFromMoniker(moniker);
                        if (topoRef != null)
                        {
                            INominalBody projBody = modelManager.QueryHelper.GetEvaluationFromTopologyReference(topoRef) as INominalBody;
                            if (projBody != null && Occurrence.GetMaster(projBody) == body)
                            {
                                uint projTopoId = modelManager.QueryHelper.GetTopoIdFromTopologyReference(topoRef);
                                if (projTopoId > 0) // projImportId is 0 for default body in every part
                                {
                                    int projImportId = -1;
                                    icemHexaBlocking.GetProjIdForTopo(topoRef.PartId, projTopoId, ref projImportId);
                                    if (projImportId > -1) // These toplogies already exist in the FORTRAN side
                                    {
                                        _sIcemEntityName projName = new _sIcemEntityName();
                                        int error = 0;
                                        icemHexaBlocking.GetProjName(3, projImportId, ref projName, ref error); //3 body
                                        if (error == 0)
                                        {
                                            string str = CNameToString(projName.val);
                                            docProjTopoMap.AddEntityToMap(body, str);
                                            icemHexaBlocking.SetSCObjectId(3, projImportId, scObject.VersionIndex, scObject.Value);
                                            // compParent is the resolved body, so its faces and
                                            // edges are walked rather than the master's, and
                                            // masters are taken per entity below.
                                            compParent = projBody;
                                            delayedMonikers.Add(moniker);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                //now for compParent (if found)
                if (compParent != null)
                {
                    // Each face with an existing kernel projection gets its face name (type code
                    // 2) mapped to the master face, and its definition id is written back to the
                    // kernel.
                    foreach (INominalFace face in compParent.Faces)
                    {
                        IMelmedexTopologyReference topoRef = modelManager.QueryHelper.GetTopologyReferenceFromMoniker(face.Moniker);
                        if (topoRef != null)
                        {
                            uint projTopoId = modelManager.QueryHelper.GetTopoIdFromTopologyReference(topoRef);
                            if (projTopoId > 0) // projImportId is 0 for default body in every part.
                            {
                                int projImportId = -1;

                                icemHexaBlocking.GetProjIdForTopo(topoRef.PartId, projTopoId, ref projImportId);
                                if (projImportId > -1) // These vtx/curve/face toplogies already exist in the FORTRAN side
                                {
                                    _sIcemEntityName projName = new _sIcemEntityName();
                                    int error = 0;
                                    icemHexaBlocking.GetProjName(2, projImportId, ref projName, ref error);
                                    if (error == 0)
                                    {
                                        string str = CNameToString(projName.val);
                                        INominalFace docFace = Occurrence.GetMaster<INominalFace>(face);
                                        docProjTopoMap.AddEntityToMap(docFace, str);
                                        SCObjectId scID = ElroNia.SCObjectIdUtilities.ToSCObjectId(docFace.Definition.Id);
                                        icemHexaBlocking.SetSCObjectId(2, projImportId, scID.VersionIndex, scID.Value);
                                    }
                                }
                            }
                        }

                    }
                    // skippedEdgePoints collects endpoints whose kernel point could not be found
                    // from a single curve; they are resolved from adjacent edges after all edges
                    // are done.
                    IList<IEdgePoint> skippedEdgePoints = new List<IEdgePoint>();
                    foreach (INominalEdge edge in compParent.Edges)
                    {
                        IMelmedexTopologyReference topoRef = modelManager.QueryHelper.GetTopologyReferenceFromMoniker(edge.Moniker);
                        if (topoRef != null)
                        {
                            uint projTopoId = modelManager.QueryHelper.GetTopoIdFromTopologyReference(topoRef);
                            if (projTopoId > 0) // projImportId is 0 for default body in every part.
                            {
                                IAnsUINTColl projImportIds = new AnsUINTColl();
                                // One edge may correspond to several projection curves; the id
                                // collection is 1-based and each curve name uses type code 1.
                                icemHexaBlocking.GetProjIdsForTopo(topoRef.PartId, projTopoId, projImportIds);
                                uint count = projImportIds.Count;
                                for (uint j = 1; j <= count; j++)
                                {
                                    int projImportId = (int)projImportIds[j];
                                    _sIcemEntityName projName = new _sIcemEntityName();
                                    int error = 0;
                                    icemHexaBlocking.GetProjName(1, projImportId, ref projName, ref error);
                                    if (error == 0)
                                    {
                                        string str = CNameToString(projName.val);
                                        INominalEdge docEdge = Occurrence.GetMaster<INominalEdge>(edge);
                                        docProjTopoMap.AddEntityToMap(docEdge, str);
                                        SCObjectId scID = ElroNia.SCObjectIdUtilities.ToSCObjectId(docEdge.Definition.Id);
                                        icemHexaBlocking.SetSCObjectId(1, projImportId, scID.VersionIndex, scID.Value);
                                        //set all adjacent edge endpoints to points
                                        ICollection<IEdgePoint> adjacentEdgePoints = edge.GetChildren<IEdgePoint>();
                                        foreach (IEdgePoint point in adjacentEdgePoints)
                                        {
                                            string projPointName = null;
                                            if (docProjTopoMap.GetProjForDoc(point, out projPointName))
                                            {
                                                continue;
                                            }
                                            _sIcemHexaVertex pnt = new _sIcemHexaVertex();
                                            pnt.x = point.Point.X;
                                            pnt.y = point.Point.Y;
                                            pnt.z = point.Point.Z;
                                            _sIcemEntityName pointName = new _sIcemEntityName();
                                            icemHexaBlocking.GetProjCurveEndAt(str, ref pnt, ref pointName, ref error);
                                            projPointName = CNameToString(pointName.val);
                                            if (error == 0)
                                            {
                                                IEdgePoint docPoint = Occurrence.GetMaster<IEdgePoint>(point);
                                                docProjTopoMap.AddEntityToMap(docPoint, projPointName);
                                            }
                                            else
                                            {
                                                skippedEdgePoints.AddUnique(point);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Second pass: up to two adjacent edges that already have projection names
                    // fill the points array, and unfilled slots stay empty strings.
                    foreach (IEdgePoint point in skippedEdgePoints)
                    {
                        string[] points = new string[2] { string.Empty, string.Empty };
                        int counter = 0;
                        foreach (INominalEdge edgeOfPoint in point.AdjacentEdges)
                        {
                            string projEdgeName = null;
                            docProjTopoMap.GetProjForDoc(edgeOfPoint, out projEdgeName);
                            if (projEdgeName != null)
                            {
                                points[counter++] = projEdgeName;
                            }
                            // Stops at two names, the size of the array.
                            if (counter == 2)
                                break;
                        }
                        _sIcemEntityName projName = new _sIcemEntityName();
                        _sIcemEntityName pointName = new _sIcemEntityName();
                        // error starts at 1, so a kernel call that does not write it counts as
                        // failure.
                        int error = 1;
                        icemHexaBlocking.GetCommonProjCurvesEndpoints(points, ref projName, ref pointName, ref error);
                        if (error == 0)
                        {
                            string projPointName1 = CNameToString(projName.val);
                            string projPointName2 = CNameToString(pointName.val);
                            // When only one edge name was found, or a second common endpoint came
                            // back, the end of the first curve at the point's coordinates decides.
                            // If it matches neither returned name the point is skipped; if it
                            // matches the second name, that name is used.
                            if (counter == 1 || projPointName2 != string.Empty)
                            {
                                //like the doc,proj vtx map, we are not sure which vertex is desired from getting the projPointName2 (other options include projPointName1)
                                //Convert to SCVertex and check geometrically which projection is desired.
                                _sIcemHexaVertex pnt = new _sIcemHexaVertex();
                                pnt.x = point.Point.X;
                                pnt.y = point.Point.Y;
                                pnt.z = point.Point.Z;
                                _sIcemEntityName projPointName = new _sIcemEntityName();
                                icemHexaBlocking.GetProjCurveEndAt(points[0], ref pnt, ref projPointName, ref error);
                                if (error != 0)
                                    continue;
                                string commonProjVertex = CNameToString(projPointName.val);
                                if (commonProjVertex != projPointName1)
                                {
                                    if (projPointName2 == string.Empty || commonProjVertex != projPointName2)
                                    {
                                        continue; // in case intersection of edges are more than 1, then you don't know which to pick
                                    }
                                    projPointName1 = projPointName2;
                                }
                            }

                            //could just add in this edges projection vertices to the edgemap, but if those edges have a vertices that need to be 
                            //reprojected, then this endpoint could be the wrong vertex value.
                            if (projPointName1 != string.Empty)
                            {
                                // The point itself, not its master, is mapped here, and only when
                                // that projection name is not already mapped to a document entity,
                                // so one kernel vertex never gets a second document point.
                                IEvaluation orgValue = null;
                                docProjTopoMap.GetDocForProj(projPointName1, out orgValue);
                                if (orgValue == null)
                                {
                                    docProjTopoMap.AddEntityToMap(point, projPointName1);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
