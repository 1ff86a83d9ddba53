/*
 * Holds hexa blockings keyed by SCObjectId, which can be set, fetched, listed per document,
 * removed and restored. Undo can be suspended and resumed, and a blocking can be rolled back. Many
 * cache lists and per-part dictionaries carry topology, copy targets, modified entities and
 * failure data between operations.
 */
using System.Collections.Generic;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.BlockModeler;

namespace OblaLio
{
    public interface IBlockModeler
    {
        void Delete();
        void SetHexaBlocking(SCObjectId scmBlkId, IHexaBlocking hexaBlk);
        IHexaBlocking GetHexaBlocking(SCObjectId scmBlkId);
        ICollection<IHexaBlocking> HexaBlockings(IDocument doc = null);
        /// <summary>
        /// saveHexaBlk defaults to false. RestoreHexaBlocking takes the same SCObjectId key as the
        /// removal.
        /// </summary>
        void RemoveHexaBlocking(SCObjectId scmBlkId, bool saveHexaBlk = false);
        void RestoreHexaBlocking(SCObjectId scmBlkId);
        void ResetHexaBlockings();
        /// <summary>
        /// SuspendUndo pairs with either ResumeUndo overload; the second overload also names the
        /// hexa blocking concerned.
        /// </summary>
        void SuspendUndo();
        void ResumeUndo();
        void ResumeUndo(IHexaBlocking hexaBlk);
        void RollBack(SCObjectId scmBlkId, bool redo);
        ICyroTra ModelManager { get; }
        void ClearModifiedGeometry();
        /// <summary>
        /// This is a settable int, unlike ILorlaLin.CurrentMeshKey, which is a read-only uint, so
        /// the two keys do not share a type.
        /// </summary>
        int CurrentBlockinghKey { get; set; }
        bool DocumentActive { get; set; }
        IList<IEvaluation> CachedTopos { get; }
        IList<IEvaluation> CachedToposToCopy { get; }
        IList<IEvaluation> CachedAddedTopos { get; }
        IList<IHexaBlocking> CachedHexaBlockingToCopy { get; }
        bool DoCacheBlkFileName { get; set; }
        string CachedBlkFileName { get; set; }
        /// <summary>
        /// It is nullable, so an unset cache is distinct from every method number.
        /// </summary>
        int? CachedMeshMethod { get; set; }
        IList<List<IEvaluation>> CachedEdgesToComposite { get; }
        string CachedCommandName { get; set; }
        bool SkipBlockingMeshFailureHandling { get; set; }
        IDictionary<IEvaluation, IEvaluation> DictToposCopyDestinationToTopo { get; }
        IDictionary<IEvaluation, BlockingInitType> DictBodyToBlockingInitType { get; }
        IList<IEvaluation> CachedBlockingSweepFaces { get; }
        /// <summary>
        /// Each topology reference maps to an IEvaluation, whereas ILorlaLin.ToposToDelete is a
        /// plain list of references.
        /// </summary>
        IDictionary<IMelmedexTopologyReference, IEvaluation> ToposToDelete { get; }
        IList<IMelmedexTopologyReference> CachedBlockedTopos { get; }
        IList<IMelmedexTopologyReference> ModifiedBodies { get; }
        IList<IMelmedexTopologyReference> ModifiedFaces { get; }
        IList<IMelmedexTopologyReference> ModifiedEdges { get; }
        IList<IEvaluation> BlockingToUpdateGraphics { get; }
        /// <summary>
        /// These failure maps are keyed by part id as uint, and each part maps to a list of ints.
        /// The super face corner map instead holds one int array per entry.
        /// </summary>
        IDictionary<uint, IList<int>> DictPartIdToFailedBlockVolumes { get; }
        IDictionary<uint, IList<int>> DictPartIdToFailedBlockFaces { get; }
        IDictionary<uint, IList<int>> DictPartIdToAllQuadBlockFacesWithTris { get; }
        IDictionary<uint, IList<int>> DictPartIdToPeridocErrorSBlockFaces { get; }
        IDictionary<uint, IList<int[]>> DictPartIdToPeridocErrorSuperFaceCorners { get; }
        IList<IEvaluation> FacesMultiZone2DFailed { get; }
        IList<IEvaluation> BodiesMultiZoneFailed { get; }
        IList<IEvaluation> BodiesOnlySurfaceCreated { get; }
        IDictionary<IMelmedexTopologyReference, IEvaluation> DictOldAnsRefsToNewTopos { get; }
        void SignalModelModified();
        bool HasBlockMesh();
    }
}
