/*
 * Undo and redo callbacks, each given the model manager involved.
 */
using OblaLio.ElroNia;

namespace OblaLio
{
    public interface IMelmedexUndoRedoNotifications
    {
        void OnUndo(ICyroTra modelManager);

        void OnRedo(ICyroTra modelManager);
    }
}
