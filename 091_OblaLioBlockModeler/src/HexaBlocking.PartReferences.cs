using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using Melmedex.Common.Interop.IcemGateway;
using Melmedex.Common.Interop.AnsCoreObjects;
using DSPartMgr = Melmedex.Common.Interop.DSPartMgr;

namespace OblaLio.BlockModeler
{
    public partial class HexaBlocking : IHexaBlocking
    {
        /// <summary>
        /// Returns the topology reference of the given body
        /// </summary>
        /// <param name="nomBody"></param>
        /// <param name="rootPart"></param>
        /// <returns></returns>
        public IMelmedexTopologyReference GetBodyReference(INominalBody nomBody, IPart rootPart = null)
        {
            // Return null if modelmanager is not set
            if (modelManager == null)
            {
                // Without a model manager no topology reference can be looked up, so callers must
                // treat null as "no reference found".
                return null;
            }

            IMelmedexTopologyReference nbref = null;

            if (rootPart == null)
            {
                // Defaults the search root to the parent part of the blocking master, so the part
                // walk below stays inside that part's subtree.
                rootPart = scmBlkMaster.Parent;
            }

            INominalBody nbTemp = nomBody;
            // The master is kept as a second key. An occurrence body may have no reference of its
            // own while its master does.
            INominalBody nomMaster = nbTemp.GetMaster();
            IPart partMaster = scmBlkMaster.Parent.GetMaster();

            // The lookup runs in three stages: the body as given, then its master, then any body
            // in a part that shares the blocking parent's master. Each stage runs only when the
            // stage before it gave null.
            nbref = modelManager.QueryHelper.GetTopologyReferenceFromEvaluation(nbTemp);
            if (nbref == null && (nbTemp != nomMaster))
            {
                nbTemp = nomMaster;
                nbref = modelManager.QueryHelper.GetTopologyReferenceFromEvaluation(nbTemp);
            }
            if (nbref == null)
            {
                // Only parts whose master equals the blocking parent's master are searched. Bodies
                // of the same master under unrelated parts are never matched.
                foreach (IPart part in rootPart.WalkParts)
                {
                    if (partMaster == part.GetMaster())
                    {
                        // The inner loop stops at the first matching body that gives a reference.
                        foreach (INominalBody pbody in part.WalkAllBodies.ToList())
                        {
                            if (nbTemp.GetMaster().Equals(pbody.GetMaster()))
                            {
                                nbref = modelManager.QueryHelper.GetTopologyReferenceFromEvaluation(pbody);
                                if (nbref != null)
                                {
                                    break;
                                }
                            }
                        }
                        // The outer walk stops at the first qualifying part that produced a
                        // reference.
                        if (nbref != null)
                        {
                            break;
                        }
                    }
                }
            }
            return nbref;
        }

        /// <summary>
        /// Setup local Icemcfd part manager
        /// </summary>
        /// <param name="bodiesWithBlocking"></param>
        /// <param name="rootPart"></param>
        /// <returns></returns>
        public bool SetupPartManagerInfo(ICollection<INominalBody> bodiesWithBlocking, IPart rootPart)
        {
            // Return if the part manager info is already set up
            if (hasPartManagerInfo == 1)
            {
                // The result is cached in hasPartManagerInfo. Once it is 1, later calls skip all
                // native setup until the flag is reset, as RemoveFromCADModel does.
                return true;
            }
            // With the blocking data, create the required part manager data to ge the blocking can be SCed into df.cad; also
            // create a cache that keeps track of body topology and include to part id mappings to avoid the need to traverse the
            // dsxml
            // 
            hasPartManagerInfo = 0;
            // The flag is cleared before any early return, so a failed setup is retried on the
            // next call.
            if (modelManager == null)
            {
                return false;
            }
            if (bodiesWithBlocking == null)
            {
                return false;
            }
            if (rootPart == null)
            {
                // Unlike GetBodyReference, this method defaults to the root master, so the part
                // walk covers the whole assembly.
                rootPart = scmBlkMaster.Parent.GetRootPartMaster();
            }
            IDictionary<INominalBody, Pair<IMelmedexTopologyReference, IMelmedexPartReference>> bodyPartRefDict =
                new Dictionary<INominalBody, Pair<IMelmedexTopologyReference, IMelmedexPartReference>>();
            ICollection<INominalBody> validNB = new List<INominalBody>();
            //--Issue:When an unassigned part is added in the design tree, and then the assembly is made as root again, 
            // the setup partMgr step fails to detect the part instance with bodies with blocking in it
            // using GetAllBodyTopologyReferences() from the DCM
            ICollection<IMelmedexTopologyReference> allBodyRefs = modelManager.QueryHelper.GetAllBodyTopologyReferences();
            // Maps each body master to every body reference in the model that evaluates to one of
            // its occurrences. The map is the last fallback when the direct lookups below fail.
            IDictionary<INominalBody, ICollection<IMelmedexTopologyReference>> bodyRefMap =
                new Dictionary<INominalBody, ICollection<IMelmedexTopologyReference>>();
            foreach (IMelmedexTopologyReference bodyRef in allBodyRefs)
            {
                // References that do not evaluate to a nominal body are skipped.
                INominalBody bodyEval = modelManager.QueryHelper.GetEvaluationFromTopologyReference(bodyRef) as INominalBody;
                if (bodyEval != null)
                {
                    INominalBody bodyMaster = bodyEval.GetMaster();
                    if (bodyRefMap.ContainsKey(bodyMaster))
                    {
                        // AddUnique keeps a reference from being listed twice under one master.
                        CollectionHelper.AddUnique(bodyRefMap[bodyMaster], bodyRef);
                    }
                    else
                    {
                        Set<IMelmedexTopologyReference> set = new Set<IMelmedexTopologyReference>() { bodyRef };
                        bodyRefMap.Add(bodyMaster, set);
                    }
                }
            }

            // Traverse the current root part looking for the body given the blk body,
            // sensitive to the parent part of the bodies as well
            // Return if a body topology refererence cannot be obtained for one of the bodies with blocking
            IPart partMaster = scmBlkMaster.Parent.GetMaster();

            foreach (INominalBody nb in bodiesWithBlocking)
            {
                // Get the source body info
                INominalBody nomBodyTemp = nb;
                INominalBody nomMaster = nomBodyTemp.GetMaster();

                IMelmedexPartReference nomPartRef = null;

                // Same staged lookup as GetBodyReference. Here the inner loop breaks on the first
                // hit and switches nomBodyTemp to the matched body, so the dictionary key is the
                // body the reference belongs to.
                IMelmedexTopologyReference bodyRef = modelManager.QueryHelper.GetTopologyReferenceFromEvaluation(nomBodyTemp);
                if (bodyRef == null && (nomBodyTemp != nomMaster))
                {
                    nomBodyTemp = nomMaster;
                    bodyRef = modelManager.QueryHelper.GetTopologyReferenceFromEvaluation(nomBodyTemp);
                }
                if (bodyRef == null)
                {
                    foreach (IPart part in rootPart.WalkParts)
                    {
                        if (partMaster == part.GetMaster())
                        {
                            foreach (INominalBody pbody in part.WalkAllBodies.ToList())
                            {
                                if (nomBodyTemp.GetMaster().Equals(pbody.GetMaster()))
                                {
                                    bodyRef = modelManager.QueryHelper.GetTopologyReferenceFromEvaluation(pbody);
                                    if (bodyRef != null)
                                    {
                                        nomBodyTemp = pbody;
                                        break;
                                    }
                                }
                            }
                            if (bodyRef != null)
                            {
                                break;
                            }
                        }
                    }
                }
                // The last fallback takes the first cached reference whose body's parent shares
                // the blocking parent's master.
                if (bodyRef == null && bodyRefMap.ContainsKey(nomMaster))
                {
                    foreach (IMelmedexTopologyReference inBodyRef in bodyRefMap[nomMaster])
                    {
                        // A reference in the cache may no longer evaluate to a nominal body, in
                        // which case this line throws.
                        if ((modelManager.QueryHelper.GetEvaluationFromTopologyReference(inBodyRef) as INominalBody).Parent.GetMaster() == partMaster)
                        {
                            bodyRef = inBodyRef;
                            break;
                        }
                    }
                }

                // A body is kept only when both a body reference and its parent part reference
                // resolve. Unresolved bodies are dropped silently rather than failing the whole
                // setup.
                if (bodyRef != null)
                {
                    nomPartRef = modelManager.QueryHelper.GetParentPartReference(bodyRef);
                    if (nomPartRef != null && !bodyPartRefDict.ContainsKey(nomBodyTemp))
                    {
                        validNB.Add(nomBodyTemp);
                        // Input bodies that resolve to the same body, for example an occurrence
                        // and its master, are kept once.
                        bodyPartRefDict.Add(nomBodyTemp, new Pair<IMelmedexTopologyReference, IMelmedexPartReference>(bodyRef, nomPartRef));
                    }
                }
            }
            // No resolvable body means nothing to register, so the flag stays 0.
            if (validNB.Count == 0)
            {
                return false;
            }

            // Set the active part reference ids to filter the df.cad assembly using the SCed hole topology
            SetActivePartRefIds(rootPart, validNB);

            // Get the assembly and initialize a Partmanager object using the icemcfd api
            uint partId = modelManager.RootAssembly.Id;
            DSPartMgr.IPmPartMgr partMgr = modelManager.PartManager;
            // The native part manager must already know the root assembly. Otherwise the native
            // setup cannot run.
            if (partMgr.get_AssemblyById(partId) == null)
            {
                return false;
            }
            icemHexaBlocking.InitializePartManager(partMgr, partId);

            // allocate a pointer array ptr to pass to the icemhexa to be populated with a list of part ids that
            // were sced.
            int count = 0;
            // Sized for every resolved body. Only the first count slots are filled, because bodies
            // whose evaluation fails below add no part id. The unused tail stays 0.
            int[] activeParts = new int[bodyPartRefDict.Count()];

            // Traverse the tree to get a list of instance id maps valid for sced blocking. Also get the bodies
            // as nominal bodies if needed and populate bodies, facetopos, edgetopos, and vertextopos in order.
            IList<PointRef> vertexTopos = new List<PointRef>();
            ICollection<INominalEdge> edgeTopos = new List<INominalEdge>();
            ICollection<INominalFace> faceTopos = new List<INominalFace>();
            ICollection<INominalBody> bodies = new List<INominalBody>();
            Set<uint> uniqueParts = new Set<uint>();
            AnsUINTColl partRefIds = new AnsUINTColl();
            // Limiting part selections for entities in blocking projection to sced parts
            icemHexaBlocking.GetScopedPartRefIdsFromFamilyNames(partRefIds);
            // AnsUINTColl is indexed from 1, so the loop runs 1..Count inclusive.
            for (uint i = 1; i <= partRefIds.Count; i++)
            {
                CollectionHelper.AddUnique(uniqueParts, partRefIds[i]);
            }
            AnsUINTColl activeBodyRefIds = new AnsUINTColl();
            foreach (KeyValuePair<INominalBody, Pair<IMelmedexTopologyReference, IMelmedexPartReference>> ap in bodyPartRefDict)
            {
                INominalBody nb = ap.Key;
                IMelmedexTopologyReference br = ap.Value.First;
                IMelmedexPartReference pr = ap.Value.Second;

                // Comment: If the replace operation has to be performed on an externally referenced document,
                // the part reference index returned from DSPartMgr will be wrong because it
                // will be using the global part reference that is optimized over the entire
                // df. For example, if a single row of 2 instances are defined in the blocking project
                // and the LDM also has 3 instances defined adjacent to each other, the DSPartMgr returns 5
                // for the first instance in the LDM
                // For this operation, the count can instead be obtained from the dcm

                INominalBodyDef nbDef = nb.GetMaster().Definition;
                if (nbDef != null)
                {
                    SCObjectId scObjId = new SCObjectId(nbDef.Id.VersionIndex, nbDef.Id.Value);
                    ICollection<IMelmedexPartReference> prs = modelManager.QueryHelper.GetPartReferencesForNominalBodyDefinition(scObjId);
                    // When one body definition is used by several part references, the reference
                    // is replaced by the first one whose id is among the scoped part ids.
                    // Otherwise the global reference from the part manager would be used.
                    if (prs != null && prs.Count > 1)
                    {
                        // body has multiple instances
                        foreach (IMelmedexPartReference imPart in prs)
                        {
                            if (uniqueParts.Contains(imPart.Id))
                            {
                                pr = imPart;
                                break;
                            }
                        }
                    }
                }

                // Populate active body reference Id
                activeBodyRefIds.Add(br.ReferenceId);

                //--Get the topology graph which can be traversed to populate the required cached data
                ICollection<IMoniker> bodyMonikers = modelManager.ConnectivityManager.PartReferenceDictionary.GetEntityByPartReference(pr);
                if (bodyMonikers == null)
                {
                    // Falls back to the body's own moniker when the connectivity manager has no
                    // entities for the part reference.
                    bodyMonikers = new IMoniker<INominalBody>[1] { nb.Moniker };
                }
                INominalBody body = null;
                foreach (IMoniker monk in bodyMonikers)
                {
                    // The monikers only gate the step: the body is always evaluated from br, not
                    // from the moniker. At most one body is added per dictionary entry.
                    if (modelManager.QueryHelper.GetTopologyReferenceFromMoniker(monk) == null)
                        continue;
                    body = modelManager.QueryHelper.GetEvaluationFromTopologyReference(br) as INominalBody;
                    if (body != null)
                    {
                        bodies.Add(body);
                        break;
                    }
                }
                if (body != null)
                {
                    // face topos
                    foreach (INominalFace nf in body.GetChildren<INominalFace>())
                    {
                        faceTopos.Add(nf);
                    }

                    // Vertex reference ids already emitted for this body. Each vertex is sent once
                    // even though adjacent edges share it.
                    HashSet<uint> edgeTopologiesAdded = new HashSet<uint>();
                    // edge, vertex topos
                    HashSet<IVertex> modelerVertices = new HashSet<IVertex>();
                    foreach (INominalEdge nedge in body.GetChildren<INominalEdge>())
                    {
                        edgeTopos.Add(nedge);
                        IEdge me = nedge.ModelerEdge;
                        if (me != null)
                        {
                            IEdgePoint edgePointStart = null;
                            IEdgePoint edgePointEnd = null;
                            int uniqueVertexCount = 0;

                            foreach (IEdgePoint ep in nedge.GetChildren<IEdgePoint>())
                            {
                                IVertex ev = null;
                                // Plain edge points give the vertex directly. Occurrence edge
                                // points give it through their master edge point.
                                EdgePoint ep1 = ep as EdgePoint;
                                if (ep1 != null)
                                {
                                    ev = ep1.Vertex;
                                }
                                else
                                {
                                    EdgePointOcc ep2 = ep as EdgePointOcc;
                                    if (ep2 != null && ep2.Master != null)
                                    {
                                        ev = (ep2.Master as EdgePoint).Vertex;
                                    }
                                }

                                if (ev != null)
                                {
                                    if (modelerVertices.Contains(ev))
                                    {
                                        // Already traversed this vertex and directly added to the vertex topo list
                                        uniqueVertexCount++;
                                    }
                                    else
                                    {
                                        modelerVertices.Add(ev);
                                        // Start is tested before End. A closed edge whose start
                                        // and end are the same vertex records only a start point.
                                        if (ev == me.Start)
                                        {
                                            uniqueVertexCount++;
                                            edgePointStart = ep;
                                        }
                                        else if (ev == me.End)
                                        {
                                            uniqueVertexCount++;
                                            edgePointEnd = ep;
                                        }
                                    }
                                }

                            }
                            // The vertex reference comes from the edge's Start or End slot, not
                            // from the edge point itself. The edge point is carried along with it
                            // in the PointRef.
                            if (edgePointStart != null)
                            {
                                // create a dummy reference
                                IMelmedexTopologyReference atRef = modelManager.QueryHelper.GetVertexReferenceFromEvaluation(nedge, eEdgeVertexTarget.Start);
                                if (atRef != null)
                                {
                                    uint mAtRef = atRef.ReferenceId;
                                    if (!edgeTopologiesAdded.Contains(mAtRef))
                                    {
                                        edgeTopologiesAdded.Add(mAtRef);
                                        PointRef ptr = new PointRef(edgePointStart, atRef);
                                        vertexTopos.Add(ptr);
                                    }
                                }
                            }
                            if (edgePointEnd != null)
                            {
                                // create a dummy reference
                                IMelmedexTopologyReference atRef = modelManager.QueryHelper.GetVertexReferenceFromEvaluation(nedge, eEdgeVertexTarget.End);
                                if (atRef != null)
                                {
                                    uint mAtRef = atRef.ReferenceId;
                                    if (!edgeTopologiesAdded.Contains(mAtRef))
                                    {
                                        edgeTopologiesAdded.Add(mAtRef);
                                        PointRef ptr = new PointRef(edgePointEnd, atRef);
                                        vertexTopos.Add(ptr);
                                    }
                                }
                            }

                            // Case of a Full revolve edge, only one singularity vertex is present in the loop
                            if (uniqueVertexCount < 2)
                            {
                                // For occurrence this data is needed in transformed state to match with wb_bodies
                                if (!(nedge is INominalEdgeOcc) || transformToMaster == Matrix.Identity)
                                {
                                    // If the possibility of the vertex on which the edge point is present having been crossed already is 
                                    // avoided by only adding to the vertex topo list if the number of vertices on the edge is less than 3,
                                    // vertices with direct point primitive topology are not also added to the vertex list, but to the pointTopo list.

                                    // vertex = 0, vertex = 1 are also added to the vertex, this might lead to redundancy in icem
                                    if (me == null
                                        || ((me.Start == null || !(me.Start is TransformedVertex)) &&
                                        (me.End == null || !(me.End is TransformedVertex))))
                                    {
                                        IMelmedexTopologyReference stRef = modelManager.QueryHelper.GetVertexReferenceFromEvaluation(nedge, eEdgeVertexTarget.Start);
                                        IMelmedexTopologyReference edRef = modelManager.QueryHelper.GetVertexReferenceFromEvaluation(nedge, eEdgeVertexTarget.End);
                                        // When start and end resolve to the same reference, it is
                                        // added once.
                                        if (stRef != null && edRef != null && (stRef == edRef))
                                        {
                                            uint mxRef = stRef.ReferenceId;
                                            if (!edgeTopologiesAdded.Contains(mxRef))
                                            {
                                                edgeTopologiesAdded.Add(mxRef);
                                                PointRef ptr = new PointRef(null, stRef);
                                                vertexTopos.Add(ptr);
                                            }
                                        }
                                        else
                                        {
                                            if (stRef != null)
                                            {
                                                uint mxRef = stRef.ReferenceId;
                                                if (!edgeTopologiesAdded.Contains(mxRef))
                                                {
                                                    edgeTopologiesAdded.Add(mxRef);
                                                    PointRef ptr = new PointRef(null, stRef);
                                                    vertexTopos.Add(ptr);
                                                    // The count rises so that a distinct end reference
                                                    // is still added only while fewer than two vertices
                                                    // are known.
                                                    uniqueVertexCount++;     // increment uniqueVertCount in this case
                                                }
                                            }

                                            if (uniqueVertexCount < 2 && edRef != null)
                                            {
                                                uint mxRef = edRef.ReferenceId;
                                                if (!edgeTopologiesAdded.Contains(mxRef))
                                                {
                                                    edgeTopologiesAdded.Add(mxRef);
                                                    PointRef ptr = new PointRef(null, edRef);
                                                    vertexTopos.Add(ptr);
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }

                    // Populate active parts part Id
                    activeParts[count] = (int)pr.Id;
                    count++;
                }
            }

            int totalInputs = bodies.Count + faceTopos.Count + edgeTopos.Count + vertexTopos.Count;
            // Fails when no body was evaluated or when there is nothing at all to send.
            if (count == 0 || (totalInputs == 0))
            {
                return false;
            }

            // filter only parts that have blocking sced on them as shape model parts are sced and kept empty
            int isLowerDimTopology = 0;
            // Switch between tetra or hexa module
            icemHexaBlocking.SetActiveBodiesForProjModel(activeBodyRefIds, isLowerDimTopology);

            // Initialize pmEntity list
            int inputListSize = bodies.Count + faceTopos.Count + edgeTopos.Count + vertexTopos.Count;
            try
            {
                // The native list is sized for every candidate entity. Fewer may be added when
                // name or id lookup fails or when the native side returns a nonzero status.
                icemHexaBlocking.InitializePMEntityIDsList(inputListSize);
            }
            catch
            {
                return false;
            }

            // populate struct with data of all valid body, face, edge, vertex topos into a ptr object to send
            inputListSize = 0;
            // One struct is reused for every entity. GetNameAndIds overwrites it before each add.
            _sIcemPMEntityIDs entityId = new _sIcemPMEntityIDs();
            foreach (INominalBody nb in bodies)
            {
                // Bodies, faces, edges and vertices are added in this order. Any exception from
                // the native add aborts setup and leaves the flag at 0.
                if (GetNameAndIds(nb, entityId: ref entityId))
                {
                    int ret = 1;
                    try
                    {
                        icemHexaBlocking.AddPMEntityIDsToList(entityId, ref ret);
                    }
                    catch { return false; }
                    if (ret == 0)
                    {
                        inputListSize++;
                    }
                }
            }
            foreach (INominalFace nf in faceTopos)
            {
                if (GetNameAndIds(nf, entityId: ref entityId))
                {
                    int ret = 1;
                    try
                    {
                        icemHexaBlocking.AddPMEntityIDsToList(entityId, ref ret);
                    }
                    catch { return false; }
                    if (ret == 0)
                    {
                        inputListSize++;
                    }
                }
            }
            foreach (INominalEdge ne in edgeTopos)
            {
                if (GetNameAndIds(ne, entityId: ref entityId))
                {
                    int ret = 1;
                    try
                    {
                        icemHexaBlocking.AddPMEntityIDsToList(entityId, ref ret);
                    }
                    catch { return false; }
                    if (ret == 0)
                    {
                        inputListSize++;
                    }
                }
            }
            foreach (PointRef ptref in vertexTopos)
            {
                // Vertices with an edge point are named through the edge point and its reference.
                // Vertices without one are named from the reference alone.
                if (ptref.edgePoint != null)
                {
                    if (GetNameAndIds(ptref.edgePoint, ptref.vertexRef, ref entityId))
                    {
                        int ret = 1;
                        try
                        {
                            icemHexaBlocking.AddPMEntityIDsToList(entityId, ref ret);
                        }
                        catch { return false; }
                        if (ret == 0)
                        {
                            inputListSize++;
                        }
                    }
                }
                else if (ptref.vertexRef != null && GetNameAndIdsFromVertexReference(ptref.vertexRef, ref entityId))
                {
                    int ret = 1;
                    try
                    {
                        icemHexaBlocking.AddPMEntityIDsToList(entityId, ref ret);
                    }
                    catch { return false; }
                    if (ret == 0)
                    {
                        inputListSize++;
                    }
                }
            }

            // Setup the PMEntityIDs ptr object with sced inputs
            IntPtr activeParts1 = System.Runtime.InteropServices.Marshal.AllocHGlobal(
                System.Runtime.InteropServices.Marshal.SizeOf(activeParts[0]) * activeParts.Length);
            bool retTemp = true;
            try
            {
                System.Runtime.InteropServices.Marshal.Copy(activeParts, 0, activeParts1, activeParts.Length);
                icemHexaBlocking.SetupPartManager(partMgr, partId, count, activeParts1);
            }
            catch
            {
                retTemp = false;
            }
            finally
            {
                // The unmanaged buffer is freed whether or not the native setup throws.
                System.Runtime.InteropServices.Marshal.FreeHGlobal(activeParts1);
            }
            // Set up flag based on return
            hasPartManagerInfo = retTemp ? 1 : 0;

            return retTemp;
        }

        /// <summary>
        /// Obtains the local part reference Id based on body instance or def
        /// </summary>
        /// <param name="nomBody"></param>
        /// <returns>
        /// (0: Representative for no part reference Id could be obtained. 
        /// These bodies include : 
        /// a) Shape model detected bodies
        /// b) When the body could no longer be mapped to an instance in the DF CAD.)
        /// Any operation on these bodies should fail.
        /// </returns>
        public int GetPartReferenceId(INominalBody nomBody)
        {
            // Tries the instance moniker first, then the master's moniker.
            IMelmedexTopologyReference topoRef = modelManager.QueryHelper.GetTopologyReferenceFromMoniker(nomBody.Moniker);
            if (topoRef == null)
            {
                INominalBody nomBodyMaster = nomBody.GetMaster();
                topoRef = modelManager.QueryHelper.GetTopologyReferenceFromMoniker(nomBodyMaster.Moniker);
            }
            if (topoRef == null)
            {
                return 0;
            }
            IMelmedexPartReference partRef = modelManager.QueryHelper.GetParentPartReference(topoRef);
            if (partRef == null)
            {
                return 0;
            }
            return (int)partRef.Id;
        }

        /// <summary>
        /// Removes all blocking fro mthe CAD model
        /// </summary>
        public void RemoveFromCADModel(ICollection<INominalBody> bodiesToBeRemoved = null)
        {
            // With no model manager there is nothing to remove.
            if (modelManager == null)
            {
                return;
            }
            DSPartMgr.IPmPartMgr partMgr = PartManager;
            if (partMgr == null)
            {
                // Prefers the PartManager property and falls back to the model manager's part
                // manager when it is null.
                partMgr = modelManager.PartManager;
            }
            IDictionary<IMelmedexTopologyReference, IEvaluation> ttd = BlockModeler.ToposToDelete;
            // With no explicit bodies and nothing pending in ToposToDelete, no native call is made
            // and the maps are left untouched.
            if (bodiesToBeRemoved == null && !ttd.Any())
            {
                return;
            }

            // Remove all active parts from UPA
            int count = 0;
            // Sized to the input count. Duplicate or zero part ids are skipped, so only the first
            // count slots are used.
            int[] activeParts = bodiesToBeRemoved == null ? new int[ttd.Count] : new int[bodiesToBeRemoved.Count];

            AnsUINTColl activeBodyRefIds = new AnsUINTColl();
            if (bodiesToBeRemoved == null)
            {
                bodiesToBeRemoved = new List<INominalBody>();
                foreach (var atToDelete in ttd)
                {
                    IMelmedexTopologyReference toposToDelete = atToDelete.Key;
                    if (toposToDelete != null)
                    {
                        if (atToDelete.Value != null)
                        {
                            INominalBody nb = atToDelete.Value as INominalBody;
                            if (nb != null)
                            {
                                CollectionHelper.AddUnique<INominalBody>(bodiesToBeRemoved, nb);
                            }
                        }
                        // The body reference id is added even when the entry's evaluation is not a
                        // nominal body.
                        activeBodyRefIds.Add(toposToDelete.ReferenceId);
                        int partId = (int)toposToDelete.PartId;
                        // Part ids must be positive. This also keeps the array's default zeros
                        // from counting as already present.
                        if (partId > 0 && !activeParts.Contains(partId))
                        {
                            activeParts[count] = partId;
                            count++;
                        }
                    }
                }
            }
            else
            {
                // To handle references that are already been removed from the map and standby bodies, get from the passed collection
                foreach (INominalBody nb in bodiesToBeRemoved)
                {
                    IMelmedexTopologyReference toposToDelete = modelManager.QueryHelper.GetTopologyReferenceFromMoniker(nb.Moniker);
                    if (toposToDelete != null)
                    {
                        activeBodyRefIds.Add(toposToDelete.ReferenceId);
                    }
                    // Bodies that resolve to part reference 0 add no part id, but their body
                    // reference id, when found, is still sent.
                    int partRefId = GetPartReferenceId(nb);
                    if (partRefId > 0 && !activeParts.Contains(partRefId))
                    {
                        activeParts[count] = partRefId;
                        count++;
                    }
                }
            }

            // Switch between Hexa and tetra modules and remove blocking from all valid bodies.
            IntPtr activeParts1 = System.Runtime.InteropServices.Marshal.AllocHGlobal(
                System.Runtime.InteropServices.Marshal.SizeOf(typeof(int)) * count);
            try
            {
                System.Runtime.InteropServices.Marshal.Copy(activeParts, 0, activeParts1, count);
                uint partId = modelManager.RootAssembly.Id;
                IntPtr activeParts2 = activeParts1;
                IntPtr pParts = activeParts1;
                int actParts = 0;
                int numParts = 0;
                // 2 selects the removal mode of the projection model, as opposed to the 0 used
                // during setup.
                int isLowerDimTopology = 2;
                icemHexaBlocking.SetActiveBodiesForProjModel(activeBodyRefIds, isLowerDimTopology);
                icemHexaBlocking.UpdateProjModelAssembly(partMgr, partId, actParts, activeParts2, count, pParts, numParts, pParts);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(activeParts1);
            }

            // Clean map
            ICollection<INominalBody> validNomBodies = new List<INominalBody>();
            // Keeps only blocked bodies that were not removed, checking both the instance and its
            // master, so the projection maps keep entries for the remaining bodies only.
            foreach (INominalBody nb in ScmBlocking.Bodies)
            {
                INominalBody nomMaster = nb.GetMaster();
                if (!bodiesToBeRemoved.Contains(nb) && !bodiesToBeRemoved.Contains(nomMaster))
                {
                    validNomBodies.Add(nb);
                }
            }
            docProjTopoMap.CleanMaps(validNomBodies);

            // Reset the flag to Setup the part manager data
            ResetSetUpPartManagerInfoFlag();
        }

        /// <summary>
        /// Gets the part ref id to part idx in the current assembly.
        /// </summary>
        /// <returns></returns>
        public IDictionary<uint, uint> GetPartRefIdToPartIdxInCurrentAssembly()
        {
            IDictionary<uint, uint> result = new Dictionary<uint, uint>();
            DSPartMgr.IPmPartMgr partMgr = modelManager.PartManager;
            uint partId = modelManager.RootAssembly.Id;
            // Ids are read from the root assembly, which must be known to the part manager or this
            // line throws.
            AnsUINTColl parts = partMgr.get_AssemblyById(partId).GetPartIds(1);
            //--Observations : The part index in the current assembly goes 1, 2, 3, ...
            // The part ids in the current assembly, however, can be arbitrary. For example, an operation was undone
            // which has partRefIds = (12, 13) as part of the current assembly. After the successful undo ooperation, 
            // the part Ids would then be (1, 12), implying that part ref id 13 is no longer part of the current assembly
            for (uint i = 1; i <= parts.Count; i++)
            {
                uint pid = parts[i];
                result[pid] = i;
            }
            return result;
        }
    }
}
