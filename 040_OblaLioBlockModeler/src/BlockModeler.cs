using System;
using System.Collections.Generic;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;

namespace OblaLio.BlockModeler
{
    /// <summary>
    /// Keeps the live and saved blocking registries. Also holds per-instance caches of topology and
    /// failed mesh regions, plus static settings that every instance shares.
    /// </summary>
    public class BlockModeler : IBlockModeler
    {

        #region GLOBAL_SQU_PROJECT
        public IList<IEvaluation> CachedTopos
        {
            get { return _cachedTopos; }
        }

        public IList<IEvaluation> CachedToposToCopy
        {
            get { return _cachedToposToCopy; }
        }

        public IList<IEvaluation> CachedAddedTopos
        {
            get { return _cachedAddedTopos; }
        }

        public IList<IHexaBlocking> CachedHexaBlockingToCopy
        {
            get { return _cachedHexaBlockingToCopy; }
        }

        public IList<List<IEvaluation>> CachedEdgesToComposite
        {
            get { return _cachedEdgesToComposite; }
        }

        /// <summary>
        /// Static, so the value is shared by every BlockModeler. The explicit interface member
        /// below reads and writes the same field.
        /// </summary>
        public static bool DoCacheBlkFileName
        {
            get { return _doCacheBlkFileName; }
            set { _doCacheBlkFileName = value; }
        }

        bool IBlockModeler.DoCacheBlkFileName
        {
            get { return BlockModeler.DoCacheBlkFileName; }
            set { BlockModeler._doCacheBlkFileName = value; }
        }

        public static string CachedBlkFileName
        {
            get { return _cachedBlkFileName; }
            set { _cachedBlkFileName = value; }
        }

        string IBlockModeler.CachedBlkFileName
        {
            get { return BlockModeler.CachedBlkFileName; }
            set { BlockModeler._cachedBlkFileName = value; }
        }

        public static int? CachedMeshMethod
        {
            get { return _meshMethod; }
            set { _meshMethod = value; }
        }

        int? IBlockModeler.CachedMeshMethod
        {
            get { return BlockModeler.CachedMeshMethod; }
            set { BlockModeler._meshMethod = value; }
        }

        public static string CachedCommandName
        {
            get { return _cachedCommandName; }
            set { _cachedCommandName = value; }
        }

        string IBlockModeler.CachedCommandName
        {
            get { return _cachedCommandName; }
            set { _cachedCommandName = value; }
        }

        public static bool SkipBlockingMeshFailureHandling
        {
            get { return _skipBlockingMeshFailureHandling; }
            set { _skipBlockingMeshFailureHandling = value; }
        }

        bool IBlockModeler.SkipBlockingMeshFailureHandling
        {
            get { return BlockModeler.SkipBlockingMeshFailureHandling; }
            set { BlockModeler._skipBlockingMeshFailureHandling = value; }
        }

        public IDictionary<IEvaluation, IEvaluation> DictToposCopyDestinationToTopo
        {
            get
            {
                return _dictToposCopyDestinationToTopo;
            }
        }

        public IDictionary<IEvaluation, BlockingInitType> DictBodyToBlockingInitType
        {
            get
            {
                return _dictBodyToBlockingInitType;
            }
        }

        public IList<IEvaluation> CachedBlockingSweepFaces
        {
            get
            {
                return _cachedBlockingSweepFaces;
            }
        }
        #endregion //GLOBAL_SQU_PROJECT

        #region MESH_MODEL_RELATION
        /// <inheritdoc />
        public IDictionary<IMelmedexTopologyReference, IEvaluation> DictOldAnsRefsToNewTopos
        {
            get { return _dictOldAnsRefsToNewTopos; }
        }

        /// <inheritdoc />
        public IDictionary<uint, IList<int>> DictPartIdToFailedBlockVolumes
        {
            get { return _DictPartIdToFailedBlockVolumes; }
        }

        /// <inheritdoc />
        public IDictionary<uint, IList<int>> DictPartIdToFailedBlockFaces
        {
            get { return _DictPartIdToFailedBlockFaces; }
        }
        public IDictionary<uint, IList<int>> DictPartIdToAllQuadBlockFacesWithTris
        {
            get { return _DictPartIdToAllQuadBlockFacesWithTris; }
        }

        /// <inheritdoc />
        public IDictionary<uint, IList<int>> DictPartIdToPeridocErrorSBlockFaces
        {
            get { return _DictPartIdToPeridocErrorSBlockFaces; }
        }

        public IDictionary<uint, IList<int[]>> DictPartIdToPeridocErrorSuperFaceCorners
        {
            get { return _DictPartIdToPeridocErrorSuperFaceCorners; }
        }

        /// <inheritdoc />
        public IList<IEvaluation> FacesMultiZone2DFailed
        {
            get { return _facesMultiZone2DFailed; }
        }

        /// <inheritdoc />
        public IList<IEvaluation> BodiesMultiZoneFailed
        {
            get { return _bodiesMultiZoneFailed; }
        }

        /// <inheritdoc />
        public IList<IEvaluation> BodiesOnlySurfaceCreated
        {
            get { return _bodiesOnlySurfaceCreated; }
        }

        IDictionary<IMelmedexTopologyReference, IEvaluation> IBlockModeler.DictOldAnsRefsToNewTopos
        {
            get { return DictOldAnsRefsToNewTopos; }
        }

        IDictionary<IMelmedexTopologyReference, IEvaluation> IBlockModeler.ToposToDelete
        {
            get { return BlockModeler.ToposToDelete; }
        }

        /// <summary>
        /// Static, so topologies queued for deletion are shared across instances.
        /// DictOldAnsRefsToNewTopos is per instance.
        /// </summary>
        public static IDictionary<IMelmedexTopologyReference, IEvaluation> ToposToDelete
        {
            get { return _toposToDelete; }
        }

        public IList<IMelmedexTopologyReference> CachedBlockedTopos
        {
            get { return _cachedBlockedTopos; }
        }

        public IList<IMelmedexTopologyReference> ModifiedBodies
        {
            get { return _modifiedBodies; }
        }

        public IList<IMelmedexTopologyReference> ModifiedFaces
        {
            get { return _modifiedFaces; }
        }

        public IList<IMelmedexTopologyReference> ModifiedEdges
        {
            get { return _modifiedEdges; }
        }
        public IList<IEvaluation> BlockingToUpdateGraphics {
            get { return blockingToUpdateGraphics; }
        }
        #endregion //MESH_MODEL_RELATION

        private readonly List<IEvaluation> _cachedTopos = new List<IEvaluation>();
        private readonly List<IEvaluation> _cachedToposToCopy = new List<IEvaluation>();
        private readonly List<IEvaluation> _cachedAddedTopos = new List<IEvaluation>();
        private readonly List<IHexaBlocking> _cachedHexaBlockingToCopy = new List<IHexaBlocking>();
        private readonly List<List<IEvaluation>> _cachedEdgesToComposite = new List<List<IEvaluation>>();

        private readonly Dictionary<IEvaluation, IEvaluation> _dictToposCopyDestinationToTopo = new Dictionary<IEvaluation, IEvaluation>();
        private readonly Dictionary<IEvaluation, BlockingInitType> _dictBodyToBlockingInitType = new Dictionary<IEvaluation, BlockingInitType>();
        private readonly List<IEvaluation> _cachedBlockingSweepFaces = new List<IEvaluation>();

        #region CACHED_VARIABLES_FOR_ACCESS

        private static bool _doCacheBlkFileName = false;
        private static bool _skipBlockingMeshFailureHandling = false;
        private static string _cachedBlkFileName = null;
        private static int? _meshMethod = null;
        private static string _cachedCommandName = null;
        #endregion //CACHED_VARIABLES_FOR_ACCESS


        public BlockModeler(ICyroTra modelManager)
        {
            // Subscribes to a static event, so the static event keeps a reference to this
            // instance. Every copy of a nominal body then passes its blocking to the copy through
            // this modeler.
            NominalBody.NominalBodyCopied += NominalBodyOnNominalBodyCopied;

            _modelManager = modelManager;
        }

        /// <summary>
        /// reset the internal states
        /// </summary>
        public void Delete()
        {
            // Deletes every blocking that is not already deleted before clearing the table. The
            // table itself is not changed inside the loop. Saved blockings are kept.
            foreach (IHexaBlocking hexaBlk in blockingTable.HexaBlockings)
            {
                if (!hexaBlk.IsDeleted)
                {
                    hexaBlk.Delete();
                }
            }
            blockingTable.ResetHexaBlockings();

            CachedBlockedTopos.Clear();
        }

        /// <summary>
        /// This function is called when user request to create/update a Hexa Blocking
        /// </summary>
        /// <param name="scmBlkId">Model Manager side ID for the Hexa Blocking</param>
        /// <param name="hexaBlk">Pointer to BlockModelHexa object</param>
        public void SetHexaBlocking(SCObjectId scmBlkId, IHexaBlocking hexaBlk)
        {
            blockingTable.SetHexaBlocking(scmBlkId, hexaBlk);
        }

        /// <summary>
        /// Get the hexa block object from the ID, which can both be a project side
        /// ID or Model Manager Side ID
        /// </summary>
        /// <param name="scmBlkId"></param>
        /// <returns></returns>
        public IHexaBlocking GetHexaBlocking(SCObjectId scmBlkId)
        {
            IHexaBlocking hexaBlk = null;

            blockingTable.GetHexaBlocking(scmBlkId, out hexaBlk);

            return hexaBlk;
        }

        /// <summary>
        ///  Return all the hexa blocking objects for the document.
        ///  If document is null, return all of them
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public ICollection<IHexaBlocking> HexaBlockings(IDocument doc = null)
        {
            if (doc == null)
            {
                // Returns the live value collection, not a copy. A caller that enumerates it while
                // blockings are set or removed will throw.
                return blockingTable.HexaBlockings;
            }

            // Filters by reference equality on the document and returns a new list, so later table
            // changes do not affect it.
            ICollection<IHexaBlocking> hexaBlocks = new List<IHexaBlocking>();
            foreach (IHexaBlocking hexaBlock in blockingTable.HexaBlockings)
            {
                if (hexaBlock.GetDocument() == doc)
                {
                    hexaBlocks.Add(hexaBlock);
                }
            }

            return hexaBlocks;
        }

        /// <summary>
        /// This function can be called when user intentionally delete the hex blocking
        /// </summary>
        /// <param name="scmBlkId">the SCObjectId</param>
        public void RemoveHexaBlocking(SCObjectId scmBlkId, bool saveHexaBlk)
        {
            IHexaBlocking hexaBlk = null;
            blockingTable.GetHexaBlocking(scmBlkId, out hexaBlk);
            if (hexaBlk != null)
            {

                if (saveHexaBlk)
                {
                    // first save the hexa blocking
                    savedBlockingsTable.SetHexaBlocking(scmBlkId, hexaBlk);
                }

                blockingTable.RemoveHexaBlocking(scmBlkId);
            }

        }
        /// <summary>
        /// Information on the deleted ones is saved as well,
        /// so it is safe to call this function even when there were no deleted ones
        /// </summary>
        /// <param name="scmBlkId">the SCObjectId</param>
        public void RestoreHexaBlocking(SCObjectId scmBlkId)
        {
            IHexaBlocking hexaBlk = null;
            savedBlockingsTable.GetHexaBlocking(scmBlkId, out hexaBlk);
            // Writes the blocking back into the saved table, where it is already stored. The entry
            // stays there after restoring, so the same id can be restored again.
            if (hexaBlk != null)
            {
                savedBlockingsTable.SetHexaBlocking(scmBlkId, hexaBlk);
                blockingTable.SetHexaBlocking(scmBlkId, hexaBlk);
            }
        }

        /// <summary>
        /// Clears only the live table. Deleted blockings are not deleted on each object, and the
        /// saved table is kept.
        /// </summary>
        public void ResetHexaBlockings()
        {
            blockingTable.ResetHexaBlockings();
        }
        
        /// <summary>
        /// Suspend the undo history for the blocking model
        /// </summary>
        public void SuspendUndo()
        {
            // only need one element to suspend the Undo history for the entire blocking model
            foreach (IHexaBlocking hexaBlk in HexaBlockings())
            {
                // Only the first blocking is used. An empty registry suspends nothing.
                hexaBlk.SuspendUndo();
                break;
            }
        }

        /// <summary>
        /// Resume undo system for the blocking model
        /// </summary>
        public void ResumeUndo()
        {
            // only need one element to suspend/resume the Undo history for the entire blocking model
            // because mesh model cache Undo
            foreach (IHexaBlocking hexaBlk in HexaBlockings())
            {
                // Resumes only when the first blocking reports suspended undo, so calling this
                // twice is harmless.
                ResumeUndo(hexaBlk);
                break;
            }
        }

        /// <summary>
        /// Throws on a null hexaBlk.
        /// </summary>
        public void ResumeUndo(IHexaBlocking hexaBlk)
        {
            if (hexaBlk.IsUndoSuspended())
            {
                hexaBlk.ResumeUndo();
            }
        }

        /// <summary>
        /// Unknown ids are ignored. The redo flag is passed through unchanged.
        /// </summary>
        public void RollBack(SCObjectId scmBlkId, bool redo)
        {
            // find the blocking model and roll back the last operation on it
            IHexaBlocking hexaBlk = GetHexaBlocking(scmBlkId);
            if (hexaBlk != null)
            {
                hexaBlk.RollBack(redo);
            }

        }
        /// <summary>
        /// This function will be called whenever the ComponentDef is about to be saved down as part of the project file.
        /// </summary>
        public void SignalModelModified()
        {
            // The event is static, so handlers fire for changes from any instance. The sender is
            // always null.
            if (BlockModelChanged != null)
            {
                BlockModelChanged(null, EventArgs.Empty);
            }
        }


        public ICyroTra ModelManager
        {
            get { return _modelManager; }
        }


        /// <summary>
        /// clear the list of existing modified mesh geometry.
        /// </summary>
        /// <remarks>NOTE: It should be called at the end of each command_execute() call.</remarks>
        public void ClearModifiedGeometry()
        {
            _modifiedBodies.Clear();
            _modifiedFaces.Clear();
            _modifiedEdges.Clear();
        }


        /// <summary>
        /// Hexa Blocking related variable
        /// </summary>
        public int CurrentBlockinghKey { get => _undoBlockingKey; set => _undoBlockingKey = value; }

        public bool DocumentActive { get => documentActive; set => documentActive = value; }

        public static event EventHandler BlockModelChanged;

        /// <summary>
        /// Deleted blockings map to SCObjectId.Empty, so they never match a live table entry.
        /// Otherwise the id comes from the master's definition, so every instance of one definition
        /// shares an id.
        /// </summary>
        public static SCObjectId GetSCObjectID(IBlocking scmBlk)
        {
            if (scmBlk.IsDeleted)
            {
                return SCObjectId.Empty;
            }
            return GetSCObjectID(scmBlk.GetMaster().Definition);
        }

        public static SCObjectId GetSCObjectID(IBlockingDef scmBlkDef)
        {
            return SCObjectIdUtilities.ToSCObjectId(scmBlkDef.Id);
        }

        private readonly ICyroTra _modelManager;
        private bool documentActive = false;
        private int _undoBlockingKey = 0;
        /// <summary>
        /// Live blockings, keyed by SCObjectId.
        /// </summary>
        private BlockingTable blockingTable = BlockingTable.Create();
        /// <summary>
        /// Blockings saved on removal and kept so they can be restored. Delete and
        /// ResetHexaBlockings never clear this table.
        /// </summary>
        private BlockingTable savedBlockingsTable = BlockingTable.Create();

        private void NominalBodyOnNominalBodyCopied(object sender, NominalBodyCopiedEventArgs e)
        {
            INominalBody copy = e.CopyBody;
            INominalBody origBody = e.NomBody;
            IDictionary<IEvaluation, IEvaluation> mapTable = e.MapTable;
            // mapTable maps each original topology to its copy and is used to carry the blocking
            // mesh onto the copied body.
            BlockModelerHelper.PropagateBlockingMeshForCopy(origBody, copy, mapTable, this);
        }

        #region MESH_MODEL_RELATION

        /// <summary>
        /// This dictionary contains the new topologies we made for SURFACE/AREA parts. But OLD MelmedexTopologyReferences.
        /// </summary>
        private readonly Dictionary<IMelmedexTopologyReference, IEvaluation> _dictOldAnsRefsToNewTopos = new Dictionary<IMelmedexTopologyReference, IEvaluation>();
        /// <summary>
        /// This dictionary records the distinct blocking volumes that should not be generating 3D elements.
        /// </summary>
        private readonly Dictionary<UInt32, IList<int>> _DictPartIdToFailedBlockVolumes = new Dictionary<uint, IList<int>>();
        /// <summary>
        /// This dictionary records the distinct blocking faces that should not be generating 2D elements.
        /// </summary>
        private readonly Dictionary<UInt32, IList<int>> _DictPartIdToFailedBlockFaces = new Dictionary<uint, IList<int>>();
        private readonly Dictionary<UInt32, IList<int>> _DictPartIdToAllQuadBlockFacesWithTris = new Dictionary<uint, IList<int>>();

        private readonly Dictionary<UInt32, IList<int>> _DictPartIdToPeridocErrorSBlockFaces
            = new Dictionary<uint, IList<int>>();

        private readonly Dictionary<UInt32, IList<int[]>> _DictPartIdToPeridocErrorSuperFaceCorners
            = new Dictionary<uint, IList<int[]>>();
        private static readonly Dictionary<IMelmedexTopologyReference, IEvaluation> _toposToDelete
            = new Dictionary<IMelmedexTopologyReference, IEvaluation>();
        /// <summary>
        /// This a list of failing face-based Multi-Zone meshes
        /// </summary>
        private readonly List<IEvaluation> _facesMultiZone2DFailed = new List<IEvaluation>();
        /// <summary>
        /// This a list of failing body-based Multi-Zone meshes
        /// </summary>
        private readonly List<IEvaluation> _bodiesMultiZoneFailed = new List<IEvaluation>();
        /// <summary>
        /// This a list of body-based Multi-Zone meshing where only the shell mesh was created
        /// </summary>
        private readonly List<IEvaluation> _bodiesOnlySurfaceCreated = new List<IEvaluation>();
        private readonly List<IMelmedexTopologyReference> _cachedBlockedTopos = new List<IMelmedexTopologyReference>();
        private readonly List<IMelmedexTopologyReference> _modifiedBodies = new List<IMelmedexTopologyReference>();
        private readonly List<IMelmedexTopologyReference> _modifiedFaces = new List<IMelmedexTopologyReference>();
        private readonly List<IMelmedexTopologyReference> _modifiedEdges = new List<IMelmedexTopologyReference>();
        private readonly List<IEvaluation> blockingToUpdateGraphics = new List<IEvaluation>();

        #endregion //MESH_MODEL_RELATION

        /// <summary>
        /// False when there is no model manager. Otherwise it also needs the meshing integration
        /// option on and at least one blocking in the manager's document.
        /// </summary>
        public bool HasBlockMesh()
        {
            if (_modelManager == null)
            {
                return false;
            }

            IDocument doc = _modelManager.Document;
            var hexaBlocks = HexaBlockings(doc);

            // Counts only blockings whose document is the manager's document, so blockings from
            // other documents do not count.
            return IncubatorOptions.MelmedexMeshingIntegration && hexaBlocks.Count > 0;
        }
    }
}
