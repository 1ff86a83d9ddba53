/*
 * Exposes hexa-blocking support that maps block faces and edges to their occurrences, reports
 * mesher errors and warnings, and implements undo and redo. It also holds mesh statistics, mesh
 * quality bins and a map between document entities and projected names. FindNominalFaceOcc and
 * FindNominalEdgeOcc collect occurrences of a block entity under a root part. GetIcemErrorWarning
 * uses them to sort the mesher's reported entities into one list per error type. DocProjTopoMap
 * keeps two dictionaries in step, document entity to name and name to entity, so either side can
 * be looked up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.Collections;
using Melmedex.Common.Interop.IcemGateway;

namespace OblaLio.BlockModeler
{
    public partial class HexaBlocking : IHexaBlocking
    {
        /// <summary>
        /// Plain enum with values 0 to 3 and no Flags attribute, so SizesAndTypes is a member of
        /// its own, even though 3 equals Sizes | Types.
        /// </summary>
        public enum UpdateMeshSettings
        {
            None,
            Sizes,
            Types,
            SizesAndTypes
        }

        /// <summary>
        /// These collections are static, so every HexaBlocking instance in the process shares them
        /// rather than each instance owning a copy.
        /// </summary>
        private static System.Collections.Generic.ICollection<INominalBody> bodiesWithUpdatedMeshSettings = new System.Collections.Generic.List<INominalBody>();
        private static System.Collections.Generic.ICollection<INominalFace> facesWithUpdatedMeshSettings = new System.Collections.Generic.List<INominalFace>();

        private static ICollection<INominalBody> bodiesWithUpdatedMeshControl = new List<INominalBody>();
        private static ICollection<INominalFace> facesWithUpdatedMeshControl = new List<INominalFace>();
        private static ICollection<INominalEdge> edgesWithUpdatedMeshControl = new List<INominalEdge>();

        /// <summary>
        /// Sets of the faces and edges treated as shared, held in Set so that AddUnique-style
        /// insertion can keep entries distinct.
        /// </summary>
        private static Set<INominalFace> allSharedFaces = new Set<INominalFace>();
        private static Set<INominalEdge> allSharedEdges = new Set<INominalEdge>();

        /// <summary>
        /// Keyed by shared face or edge name, one double per name; the Min prefixes suggest the
        /// smallest value kept across the owners of a shared entity.
        /// </summary>
        private static IDictionary<string, double> sharedFaceNameToMinMaxSize = new Dictionary<string, double>();
        private static IDictionary<string, double> sharedFaceNameToMinMinSize = new Dictionary<string, double>();
        private static IDictionary<string, double> sharedEdgeNameToMinMaxSize = new Dictionary<string, double>();
        private static IDictionary<string, double> sharedEdgeNameToMinMinSize = new Dictionary<string, double>();

        /// <summary>
        /// Stateless objects whose only use is their identity, as monitor targets for lock
        /// statements.
        /// </summary>
        static object initLock = new object();
        static object muteObj = new object();

        /// <summary>
        /// Undo entry for a blocking change. Apply asks the blocking's HexaBlocking to roll back
        /// one step, forward when redo is true, and then resets the mesh-modified marker.
        /// </summary>
        public class HexaBlkUndoAction : IUndoAction
        {
            private IBlocking blocking;
            private bool redo;
            public HexaBlkUndoAction(IBlocking blocking, bool redo = false)
            {
                this.blocking = blocking;
                this.redo = redo;
            }

            public IUndoAction GetRedoAction()
            {
                // The paired action keeps the same blocking and flips the direction, so undo
                // yields redo and redo yields undo again, without end.
                return new HexaBlkUndoAction(blocking, !redo);
            }

            public void Apply()
            {
                // An action built with a null blocking does nothing when applied, and so does one
                // whose blocking returns no HexaBlocking.
                if (blocking == null)
                {
                    return;
                }
                var hb = blocking.GetHexaBlocking();
                if (hb != null)
                {
                    hb.RollBack(redo);
                    // reset mesh modified so that we use last success mesh for re-generating 
                    hb.SetBlockMeshModified(-1);
                }
            }
        }

        #region BlockModelerInterface functions

        /// <summary>
        /// Adds to nomFaceOccList the occurrences of nomFace's master face that lie in placed
        /// instances of the block definition under rootPart. AddUnique keeps the list free of
        /// duplicates when called again for the same list.
        /// </summary>
        public void FindNominalFaceOcc(IPart rootPart, INominalFace nomFace, System.Collections.Generic.List<IEvaluation> nomFaceOccList)
        {
            IPart blockPart = ScmBlocking.Parent;
            IPart blockDef = blockPart.GetMaster();
            Set<IPart> matchParts = new Set<IPart>();

            bool isMultiple = false;

            // find all designs that contain nomFace and add to matchDesigns
            // ignore any nomFace that is the child of the blockDef
            foreach (IPart part in rootPart.WalkParts)
            {
                // Only occurrences of the block's master count; the master definition itself also
                // reports GetMaster, but it is not an IPartOcc.
                if ((part.GetMaster() == blockDef) && (part is IPartOcc))
                {
                    matchParts.AddUnique(part);
                }
            }

            // No instance under rootPart means the single-design path, where occurrences are
            // searched inside blockPart instead of rootPart.
            if (matchParts.IsEmpty())
                matchParts.AddUnique(blockDef);
            else
                isMultiple = true;

            var nom = nomFace.GetMaster();

            // In the single-design case occurrences are looked up only when the master's moniker
            // resolves to no topology reference; otherwise the list is left unchanged.
            if (!isMultiple)
            {
                // get the face occurrence corresponding to nom
                if (this.modelManager.QueryHelper.GetTopologyReferenceFromMoniker(nom.Moniker) == null)
                {
                    // find any instantiation of the block part.
                    foreach (var part in blockPart.WalkParts)
                    {
                        if (part is IPartOcc)
                        {
                            var nomFaceOccEval = ((IOccurrence)part).GetEquivalentOccurrence(nom);
                            if (nomFaceOccEval != null)
                            {
                                nomFaceOccList.AddUnique(nomFaceOccEval);
                            }
                        }
                    }
                }
            }
            else
            {
                // get the face occurrence corresponding to nom
                foreach (var part in matchParts)
                {
                    // Every entry in matchParts passed the IPartOcc check above when isMultiple is
                    // true, so this cast holds on this branch.
                    var nomFaceOccEval = ((IOccurrence)(IPartOcc)part).GetEquivalentOccurrence(nom);
                    if (nomFaceOccEval != null)
                    {
                        nomFaceOccList.AddUnique(nomFaceOccEval);
                    }
                }
            }
        }

        /// <summary>
        /// Works like FindNominalFaceOcc for an edge, but when no occurrence is found, nomEdge
        /// itself goes into the list so that the caller still gets one entry.
        /// </summary>
        public void FindNominalEdgeOcc(IPart rootPart, IBlockEdge nomEdge, List<IEvaluation> nomEdgeOccList)
        {
            IPart blockPart = ScmBlocking.Parent;
            IPart blockDef = blockPart.GetMaster();
            Set<IPart> matchParts = new Set<IPart>();
            bool isMultiple = false;
            bool found = false;

            // find all designs that contain nomEdge and add to uniqueBlockDef
            // ignore any nomFace that is the child of the blockDef
            foreach (IPart part in rootPart.WalkParts)
            {
                if ((part.GetMaster() == blockDef) && (part is IPartOcc))
                {
                    matchParts.AddUnique(part);
                }
            }

            if (matchParts.IsEmpty())
                matchParts.AddUnique(blockDef);
            else
                isMultiple = true;

            var nom = nomEdge.GetMaster();

            // If the moniker resolves here, no search runs and found stays false, so the fallback
            // below adds nomEdge itself.
            if (!isMultiple)
            {
                if (this.modelManager.QueryHelper.GetTopologyReferenceFromMoniker(nom.Moniker) == null)
                {
                    // find any occurrence of this edge.
                    foreach (var part in blockPart.WalkParts)
                    {
                        if (part is IPartOcc)
                        {
                            var nomEdgeOccEval = ((IOccurrence)part).GetEquivalentOccurrence(nom);
                            if (nomEdgeOccEval != null)
                            {
                                found = true;
                                nomEdgeOccList.AddUnique(nomEdgeOccEval);
                            }
                        }
                    }
                }
            }
            else
            {
                // get the edge occurrence corresponding to nom in all designs
                foreach (var part in matchParts)
                {
                    var nomEdgeOccEval = ((IOccurrence)(IPartOcc)part).GetEquivalentOccurrence(nom);
                    if (nomEdgeOccEval != null)
                    {
                        found = true;
                        nomEdgeOccList.AddUnique(nomEdgeOccEval);
                    }
                }
            }
            // For example, with two block instances and neither yielding an equivalent edge, the
            // list gets nomEdge once instead of staying empty.
            if (!found) // the case of axial edge
            {
                nomEdgeOccList.AddUnique(nomEdge);
            }
        }

        /// <summary>
        /// Callers use this count to size and walk per-type arrays such as errTopoList, one slot
        /// per entry of hexaErrTypes.
        /// </summary>
        public int GetNIcemHexaErrWarnTypes()
        {
            return hexaErrTypes.Length;
        }
        /// <summary>
        /// index selects an entry of hexaErrTypes, and an index at or past its length throws.
        /// Returns true for the five listed message types, which the caller then does not show.
        /// </summary>
        public bool skipIcemHexaWarn(uint index)
        {
            eIcemHexaErrWarnMessageType msg_type = hexaErrTypes[index];
            if ((msg_type == eIcemHexaErrWarnMessageType.eIHexaMeshIOOption) ||
                (msg_type == eIcemHexaErrWarnMessageType.eIHexaModelInfo) ||
                (msg_type == eIcemHexaErrWarnMessageType.eIHexaProcNotAllowed) ||
                (msg_type == (eIcemHexaErrWarnMessageType)8) ||
                (msg_type == eIcemHexaErrWarnMessageType.eIHexaMismatchingProjIds)
            )
                return true;
            return false;
        }

        /// <summary>
        /// Every message type is an error except the eight listed here, which are reported as
        /// warnings.
        /// </summary>
        public StatusMessageType GetErrorMessageType(uint index)
        {
            StatusMessageType statMsgType = StatusMessageType.Error;
            eIcemHexaErrWarnMessageType msg_type = hexaErrTypes[index];
            if ((msg_type == eIcemHexaErrWarnMessageType.eIHexaVertNotUpdated) ||
                (msg_type == eIcemHexaErrWarnMessageType.eIHexaFaceNotUpdated) ||
                (msg_type == eIcemHexaErrWarnMessageType.eIHexaEdgeNotUpdated) ||
                (msg_type == eIcemHexaErrWarnMessageType.eIHexaMismatchingProjIds) ||
                (msg_type == eIcemHexaErrWarnMessageType.eIHexaMeshIOErr) ||
                (msg_type == eIcemHexaErrWarnMessageType.eIHexaInitFailed) ||
                (msg_type == eIcemHexaErrWarnMessageType.eIHexaBlkStrctOutDateWithModel) ||
                (msg_type == eIcemHexaErrWarnMessageType.eIHexaIncompleteStrct)
            )
                statMsgType = StatusMessageType.Warning;
            return statMsgType;
        }

        /// <summary>
        /// Fills errTopoList, one list per index of hexaErrTypes, with the entities named by each
        /// mesher message of that type. It resolves them to occurrences under rootPart where
        /// possible and only on the first call after the mesher's displayed flag was cleared.
        /// </summary>
        public void GetIcemErrorWarning(IPart rootPart, System.Collections.Generic.List<IEvaluation>[] errTopoList)
        {
            if (this.icemHexaBlocking != null)
            {
                int icemErrorWarningDisplayed = 0;
                this.icemHexaBlocking.GetIcemErrorWarningDisplayed(ref icemErrorWarningDisplayed);
                _sIcemMsg msg = new _sIcemMsg();
                // The displayed flag makes the messages reach the lists once; later calls skip
                // straight to clearing the message.
                if (icemErrorWarningDisplayed == 0)
                {
                    // The flag is set before reading, so a throw inside the loop still leaves the
                    // messages marked as displayed.
                    this.icemHexaBlocking.SetIcemErrorWarningDisplayed();
                    int nErr = 0;
                    this.icemHexaBlocking.GetNumberOfIcemErrorWarnings(ref nErr);
                    for (int n = 0; n < nErr; ++n)
                    {
                        this.icemHexaBlocking.GetIcemErrorWarning(n, ref msg);
                        // IndexOf returns -1 for a type not in hexaErrTypes. The edge branch below
                        // would then index errTopoList with -1 and throw. The other branch checks
                        // for greater than 0, so index 0 (kErrorNoError) is also skipped there.
                        int errTopoIdx = Array.IndexOf(hexaErrTypes, msg.msg);
                        // For these two types the failed projection ids come in pairs, ids p and
                        // p+1, and each pair identifies one block edge through GetBlockEdge.
                        if ((msg.msg == eIcemHexaErrWarnMessageType.eIHexaMismatchingGeomIds) ||
                            (msg.msg == eIcemHexaErrWarnMessageType.eIHexaCrvIdxMismatch))
                        {
                            for (int p = 0; p < msg.nprojids; p += 2)
                            {
                                int leftProjId = -1;
                                int rightProjId = -1;
                                this.icemHexaBlocking.GetIcemFailedProjId(n, p, ref leftProjId);
                                this.icemHexaBlocking.GetIcemFailedProjId(n, p + 1, ref rightProjId);
                                var badNomEdge = GetBlockEdge(leftProjId, rightProjId);
                                if (badNomEdge != null)
                                {
                                    // The lock is taken on the target list itself, so other code
                                    // that locks the same list does not add to it at the same
                                    // time.
                                    lock (errTopoList[errTopoIdx])
                                    {
                                        FindNominalEdgeOcc(rootPart, badNomEdge, errTopoList[errTopoIdx]);
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (errTopoIdx > 0)
                            {
                                for (int p = 0; p < msg.nprojids; p++)
                                {
                                    int projId = -1;
                                    this.icemHexaBlocking.GetIcemFailedProjId(n, p, ref projId);

                                    if (projId > -1)
                                    {
                                        // msg.dim picks the kind of entity: 3 resolves to a body
                                        // and 2 to a face. Other dims leave projTopo unresolved to
                                        // occurrences and use only the fallback below.
                                        var projTopo = GetProjTopo(msg.dim, projId);
                                        if (msg.dim == 3)
                                        {
                                            var nomBody = projTopo as INominalBody;
                                            FindNominalBodyOcc(rootPart, nomBody, errTopoList[errTopoIdx]);
                                        }
                                        if (msg.dim == 2)
                                        {
                                            var nomFace = projTopo as INominalFace;
                                            FindNominalFaceOcc(rootPart, nomFace, errTopoList[errTopoIdx]);
                                        }
                                        // If no occurrence was found for this type so far, the
                                        // projected entity itself is recorded. Once the list holds
                                        // anything, later raw entities of the same type are not
                                        // added.
                                        if (projTopo != null && !errTopoList[errTopoIdx].Any())
                                        {
                                            lock (errTopoList[errTopoIdx])
                                            {
                                                errTopoList[errTopoIdx].AddUnique(projTopo);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Runs whether or not the messages were read this time, releasing the message data
                // that msg received.
                this.icemHexaBlocking.ClearIcemErrorWarning(ref msg);
            }
        }

        #endregion BlockModelerInterface functions

        /// <summary>
        /// Mesh statistics: the node count, an element count per eIcemElemTypes value and the worst
        /// element quality, filled from the mesher through SetMeshInfo.
        /// </summary>
        protected class BlockingMeshInfo
        {
            public BlockingMeshInfo()
            {
                numMeshNodes = 0;
                // One slot per element type, indexed by the enum value; the typed properties below
                // each read and write one slot.
                numElementsPerType = new int[(int)eIcemElemTypes.eIElem_count];
                for (int ii = 0; ii < (int)eIcemElemTypes.eIElem_count; ++ii)
                    numElementsPerType[ii] = 0;
                minElementQuality = 0.0;
            }

            public void Reset()
            {
                numMeshNodes = 0;
                for (int ii = 0; ii < (int)eIcemElemTypes.eIElem_count; ++ii)
                    numElementsPerType[ii] = 0;
                minElementQuality = 0.0;
            }

            public int NumMeshNodes { get { return numMeshNodes; } set {numMeshNodes = value;} }
            public int NumNodeElements { get { return numElementsPerType[(int)eIcemElemTypes.eINode]; } set { numElementsPerType[(int)eIcemElemTypes.eINode] = value; } }
            public int NumBarElements { get { return numElementsPerType[(int)eIcemElemTypes.eIBar]; } set { numElementsPerType[(int)eIcemElemTypes.eIBar] = value; } }
            public int NumTriElements { get { return numElementsPerType[(int)eIcemElemTypes.eITri]; } set { numElementsPerType[(int)eIcemElemTypes.eITri] = value; } }
            public int NumQuadElements { get { return numElementsPerType[(int)eIcemElemTypes.eIQuad]; } set { numElementsPerType[(int)eIcemElemTypes.eIQuad] = value; } }
            public int NumTetraElements { get { return numElementsPerType[(int)eIcemElemTypes.eITetra]; } set { numElementsPerType[(int)eIcemElemTypes.eITetra] = value; } }
            public int NumPyraElements { get { return numElementsPerType[(int)eIcemElemTypes.eIPyra]; } set { numElementsPerType[(int)eIcemElemTypes.eIPyra] = value; } }
            public int NumPrismElements { get { return numElementsPerType[(int)eIcemElemTypes.eIPrism]; } set { numElementsPerType[(int)eIcemElemTypes.eIPrism] = value; } }
            public int NumHexaElements { get { return numElementsPerType[(int)eIcemElemTypes.eIHexa]; } set { numElementsPerType[(int)eIcemElemTypes.eIHexa] = value; } }
            public double MinElementQuality { get { return minElementQuality; } set { minElementQuality = value; } }

            /// <summary>
            /// Copies by index up to eIElem_count, so preMeshInfo.numElementsPerType must have at
            /// least that many entries or indexing throws.
            /// </summary>
            public void SetMeshInfo(_sIcemHexaMeshInfo preMeshInfo)
            {
                numMeshNodes = preMeshInfo.numMeshNodes;
                for (int ii = 0; ii < (int)eIcemElemTypes.eIElem_count; ++ii)
                    numElementsPerType[ii] = preMeshInfo.numElementsPerType[ii];
                minElementQuality = preMeshInfo.minElementQuality;
            }

            public int numMeshNodes;
            public int[] numElementsPerType;
            public double minElementQuality;
        };

        /// <summary>
        /// One quality bin of type type between minRatio and maxRatio, counting how many of
        /// numElementsTotal elements fall in it.
        /// </summary>
        protected class BlockingMeshQuality
        {
            public BlockingMeshQuality(eIcemHexaQualityType type, double minRatio, double maxRatio, int numElements)
            {
                this.type = type;
                this.minRatio = minRatio;
                this.maxRatio = maxRatio;
                this.numElementsTotal = numElements;
            }

            /// <summary>
            /// Counts add up over calls, so per-material results sum into one bin; minRange and
            /// maxRange keep only the values from the last call.
            /// </summary>
            public void SetElementInfo(IBlockMaterial blkMatl, double minRange, double maxRange, int numElements)
            {
                this.minRange = minRange;
                this.maxRange = maxRange;
                numElementsInRange += numElements;
            }

            /// <summary>
            /// Only the in-range count is cleared; the type, ratios, ranges and total keep their
            /// values.
            /// </summary>
            public void Reset()
            {
                numElementsInRange = 0;
            }
            public eIcemHexaQualityType type;
            public double minRatio;
            public double maxRatio;
            public double minRange;
            public double maxRange;
            public int numElementsInRange;
            public int numElementsTotal;
        };

        /// <summary>
        /// Pairs a block edge point with the topology reference of the vertex it corresponds to.
        /// </summary>
        struct PointRef
        {
            public PointRef(IEdgePoint ePoint, IMelmedexTopologyReference vertRef)
            {
                edgePoint = ePoint;
                vertexRef = vertRef;
            }
            public IEdgePoint edgePoint;
            public IMelmedexTopologyReference vertexRef;
        };

        /// <summary>
        /// Signatures for the mesher calls that create the mesh and set up a projected model
        /// assembly. The ref parameters carry back the status, the failure details and whether the
        /// mesh was already up to date.
        /// </summary>
        delegate void CreateMeshDelegate(ref int stat, ref _sIcemHexaMeshingFailureInfo meshingFailures,
        ref int meshWasUpToDate);
        delegate void InitializeProjModelAssemblyDelegate(object pm, uint assemblyId, int nParts, IntPtr partIds);
    };

    /// <summary>
    /// Base for mesh element shapes. Each subclass gives its vertex count, its element type and the
    /// vertex index lists of its edges and faces as jagged arrays.
    /// </summary>
    abstract class MeshElement
    {
        private int numVerts;
        private eIcemElemTypes elemType;

        public abstract int[][] Edges();
        public abstract int[][] Faces();

        public MeshElement(int nv, eIcemElemTypes type)
        {
            numVerts = nv;
            elemType = type;
        }

        public int NumVertices { get { return numVerts; } }
        public eIcemElemTypes ElementType { get { return elemType; } }
        /// <summary>
        /// Builds the shape class for a mesher element from its type alone.
        /// </summary>
        public static MeshElement Create(_sIcemHexaElement hexaElem)
        {
            MeshElement retMesh = null;
            switch (hexaElem.type)
            {
                case eIcemElemTypes.eITri:
                    retMesh = new BaseTriangle(hexaElem);
                    break;
                case eIcemElemTypes.eIQuad:
                    retMesh = new BaseQuad(hexaElem);
                    break;
                case eIcemElemTypes.eITetra:
                    retMesh = new BaseTetra(hexaElem);
                    break;
                case eIcemElemTypes.eIPyra:
                    retMesh = new BasePyramid(hexaElem);
                    break;
                case eIcemElemTypes.eIPrism:
                    retMesh = new BasePrism(hexaElem);
                    break;
                case eIcemElemTypes.eIHexa:
                    retMesh = new BaseHexa(hexaElem);
                    break;
                // Node, bar and any other types have no shape class, so the result is null and
                // callers must check for it.
                default:
                    break;
            }
            return retMesh;
        }
    }

    /// <summary>
    /// Map document entities to projected blocking entities.
    /// Projected blocking entity names must match those in corresponding PartHeader objects.
    /// </summary>
    public class DocProjTopoMap
    {
        /// <summary>
        /// Clears both directions together so that they stay in step.
        /// </summary>
        public void Reset()
        {
            docToProj.Clear();
            projToDoc.Clear();
        }

        public bool IsEmpty()
        {
            return ((docToProj.Count == 0) && (projToDoc.Count == 0));
        }

        /// <summary>
        /// Maps entity to projName in both directions. An existing entry for entity is overwritten,
        /// and the reverse entry for projName is replaced.
        /// </summary>
        public void AddEntityToMap(IEvaluation entity, string projName)
        {
            // dont' add Copy edgePoint project entity to map
            INominalEdge nomEdge = entity as INominalEdge;
            if (nomEdge != null)
            {
                bool isCopyEdge = false;
                // Only the part before the first dot is compared. For example, an edge already
                // mapped to "E7.1" and offered "E7.2" matches on "E7", so the call returns with
                // the map unchanged.
                var strIdx = projName.IndexOf(".");
                if (strIdx > 0)
                {
                    string projStr = projName.Substring(0, strIdx);
                    String projStrMatched;
                    if (GetProjForDoc(nomEdge, out projStrMatched))
                    {
                        strIdx = projStrMatched.IndexOf(".");
                        if (strIdx > 0)
                            projStrMatched = projStrMatched.Substring(0, strIdx);
                        if (projStrMatched.Equals(projStr))
                            isCopyEdge = true;
                    }
                }
                if (isCopyEdge)
                    return;
            }

            // Add throws ArgumentException when entity is already a key, and the catch turns the
            // call into an overwrite.
            try
            {
                docToProj.Add(entity, projName);
            }
            catch (ArgumentException)
            {
                docToProj[entity] = projName;
                projToDoc.Remove(projName); //the project old name can have no key or different key. Remove any old mapping
            }
            IEvaluation tmpDoc;
            // After the Remove above, projName is absent, so the reverse entry is always written
            // for an entity that was already mapped.
            if (!GetDocForProj(projName, out tmpDoc))
            {
                try
                {
                    projToDoc.Add(projName, entity);
                }
                catch (ArgumentException)
                {
                    projToDoc[projName] = entity;
                }
            }
        }

        /// <summary>
        /// Replays only the other map's docToProj through AddEntityToMap, so the copy-edge skip and
        /// the overwrite rules apply to every merged pair.
        /// </summary>
        public void Merge(DocProjTopoMap dpTopoMap2)
        {
            String projName;
            IEvaluation dEntity;

            foreach (var kvp in dpTopoMap2.docToProj)
            {
                dEntity = kvp.Key; projName = kvp.Value;
                AddEntityToMap(dEntity, projName);
            }
        }

        public bool GetDocForProj(string projName, out IEvaluation entity)
        {
            entity = null;
            if (projName == null)
                return false;
            bool isFound = projToDoc.TryGetValue(projName, out entity);
            return isFound;
        }

        public bool GetProjForDoc(IEvaluation entity, out string projName)
        {
            projName = null;
            if (entity == null)
                return false;
            bool isFound = docToProj.TryGetValue(entity, out projName);
            return isFound;
        }

        /// <summary>
        /// Copies every name-to-entity pair into projToDocOut, overwriting keys it already has; a
        /// null target does nothing.
        /// </summary>
        public void GetProjToDocCopy(ref IDictionary<string, IEvaluation> projToDocOut)
        {
            if (projToDocOut == null)
                return;
            string projName;
            IEvaluation docEntity;
            foreach (var kvp in projToDoc)
            {
                projName = kvp.Key; docEntity = kvp.Value;
                try
                {
                    projToDocOut.Add(projName, docEntity);
                }
                catch (ArgumentException)
                {
                    projToDocOut[projName] = docEntity;
                }
            }
        }

        /// <summary>
        /// Returns true when every pair of projToDocComp is matched here, and lists each unmatched
        /// entity in missingItems, which must not be null.
        /// </summary>
        public bool ProjToDocContains(IDictionary<string, IEvaluation> projToDocComp,
                                        ref ICollection<IEvaluation> missingItems)
        {
            // The list is cleared before the null check, so a null projToDocComp gives an empty
            // list and true.
            missingItems.Clear();
            if (projToDocComp == null)
                return true;
            string projName;
            IEvaluation docEntity;
            IEvaluation docEntityMatch;
            foreach (var kvp in projToDocComp)
            {
                projName = kvp.Key; docEntity = kvp.Value;
                // A pair matches when projName maps here to the same entity; otherwise the edge
                // point and design edge rules below may still accept it.
                if ((GetDocForProj(projName, out docEntityMatch) == false) || (docEntityMatch != docEntity))
                {
                    bool doesMatch = false;
                    // An edge point that was replaced still matches if it touches every adjacent
                    // edge of the old point. The check applies only when the old value is also an
                    // IEdgePoint.
                    if (docEntityMatch != null && docEntityMatch is IEdgePoint && docEntity is IEdgePoint)
                    {
                        doesMatch = true;
                        var oldEdgePoint = docEntity as IEdgePoint;
                        foreach (var item in oldEdgePoint.AdjacentEdges)
                        {
                            if (!(docEntityMatch as IEdgePoint).AdjacentEdges.Contains(item))
                            {
                                doesMatch = false;
                            }
                        }
                    }

                    {
                        // A design edge also matches when its own current name and projName share
                        // the part before the first dot. Only the loop's copy of projName is
                        // shortened.
                        String projMatched;
                        if (docEntity is IDesignEdge)
                        {
                            if (GetProjForDoc(docEntity, out projMatched))
                            {
                                var strIdx = projName.IndexOf(".");
                                if (strIdx > 0)
                                    projName = projName.Substring(0, strIdx);
                                strIdx = projMatched.IndexOf(".");
                                if (strIdx > 0)
                                    projMatched = projMatched.Substring(0, strIdx);

                                if (projMatched.Equals(projName))
                                    doesMatch = true;
                            }
                        }
                    }
                    if (doesMatch == false)
                    {
                        missingItems.Add(docEntity);
                    }
                }
            }
            // True exactly when no entity was recorded as missing.
            return ((missingItems.Count > 0) ? false : true);
        }

        /// <summary>
        /// For each name-to-entity pair of projToDocComp whose entity is mapped here under a
        /// different name, adds old name to new name to oldToNewProjNameDoc. It returns false for a
        /// null input or when any entity has no name here.
        /// </summary>
        public bool GetOldToNewProjNameDoc(IDictionary<string, IEvaluation> projToDocComp,
                                           ref IDictionary<string, string> oldToNewProjNameDoc)
        {
            if (projToDocComp == null)
                return false;
            string projNameNew;
            IEvaluation docEntity;
            String projNameMatch;
            ICollection<IEvaluation> missingEntity = new List<IEvaluation>();
            foreach (var kvp in projToDocComp)
            {
                projNameNew = kvp.Key; docEntity = kvp.Value;
                // A missing entity clears the pairs gathered so far and is counted, so the method
                // returns false even though the loop goes on.
                if (GetProjForDoc(docEntity, out projNameMatch) == false)
                {
                    // if projNameMatch is not found, we stop here
                    oldToNewProjNameDoc.Clear();
                    missingEntity.Add(docEntity);
                    continue;
                }
                // An equal name needs no renaming, so only changed names are added.
                if (projNameMatch.CompareTo(projNameNew) != 0)
                {
                    oldToNewProjNameDoc.Add(projNameMatch, projNameNew);
                }
            }
            if (missingEntity.Count != 0)
                return false;
            return true;
        }

        /// <summary>
        /// Drops every mapping whose entity is deleted or belongs to a body not in bodiesToBeKept.
        /// Entities with no parent body stay unless they are deleted.
        /// </summary>
        public void CleanMaps(ICollection<INominalBody> bodiesToBeKept)
        {
            // create a list of docEntities to delete because they are not in bodiesToBeKept
            ICollection<IEvaluation> entriesToDelete = new List<IEvaluation>();
            // Keys are gathered first and removed after the loop, because changing docToProj while
            // enumerating it would throw InvalidOperationException.
            foreach (var kvp in docToProj)
            {
                var docEntity = kvp.Key;
                if (docEntity != null)
                {
                    bool doDelete = false;
                    //if nominal entity is deleted or not being kept, delete it from the map
                    if (docEntity.IsDeleted)
                    {
                        doDelete = true;
                    }
                    else
                    {
                        var body = docEntity.GetParentOrSelf<INominalBody>();
                        doDelete = ((body != null) && (bodiesToBeKept.Contains(body) == false));
                    }
                    if (doDelete)
                    {
                        entriesToDelete.Add(docEntity);
                        var projName = kvp.Value;
                        projToDoc.Remove(projName);
                    }
                }
            }
            // now delete it from the docToProj map
            foreach (var entry in entriesToDelete)
            {
                docToProj.Remove(entry);
            }
        }

        /// <summary>
        /// The two dictionaries mirror each other; AddEntityToMap, Reset and CleanMaps change both
        /// together.
        /// </summary>
        private readonly IDictionary<IEvaluation, String> docToProj = new Dictionary<IEvaluation, String>();
        private readonly IDictionary<String, IEvaluation> projToDoc = new Dictionary<string, IEvaluation>();
    };
}
