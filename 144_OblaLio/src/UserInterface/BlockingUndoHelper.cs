using System.Collections.Generic;
using OblaLio.BlockModeler;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Undo of edits made on a blocking's engine outside a blocking command: a group brackets the
    /// engine steps of one drag, and an undo action puts the engine's step on the document's undo
    /// list. A blocking without an engine does nothing.
    /// </summary>
    internal static class BlockingUndoHelper
    {
        public static void BlockingUndoGroupBegin(IBlocking blocking)
        {
            IHexaBlocking hexaBlocking = blocking?.GetHexaBlocking();
            if (hexaBlocking != null)
                hexaBlocking.UndoGroupBegin();
        }

        public static void BlockingUndoGroupEnd(IBlocking blocking)
        {
            IHexaBlocking hexaBlocking = blocking?.GetHexaBlocking();
            if (hexaBlocking != null)
                hexaBlocking.UndoGroupEnd();
        }

        /// <summary>
        /// Adds the engine's last step to the document's undo list. The step rolls the whole engine
        /// state back, so the operation and the changed entities only name what was done. With
        /// updateMesh the block mesh is marked modified and rebuilt, as the blocking commands do
        /// after their undo action.
        /// </summary>
        public static void AddBlockingUndoAction(IBlocking blocking, bool updateMesh, BlockingOperation operation, ICollection<IEvaluation> changedEntities)
        {
            IHexaBlocking hexaBlocking = blocking?.GetHexaBlocking();
            if (hexaBlocking == null)
                return;
            hexaBlocking.AddUndoAction();
            if (updateMesh)
            {
                hexaBlocking.SetBlockMeshModified();
                hexaBlocking.UpdateBlockMesh();
            }
        }
    }
}
