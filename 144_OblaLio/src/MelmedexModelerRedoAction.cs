/*
 * Replays a recorded modeling change as a redo step. Apply logs the command name, hands the stored
 * undo reference to the model manager, redraws every scene, notifies any listener and marks the
 * model as modified. GetRedoAction builds the opposite step from the reverse reference, so undo
 * and redo actions alternate around the same change.
 */
using OblaLio.UserInterface;
using OblaLio.Properties;
using OblaLio.ElroNia;
using OblaLio.ElroNia.StateManagement;

namespace OblaLio
{
    public class MelmedexModelerRedoAction : IUndoAction
    {
        private readonly IMelmedexModelingUndoReference _undoReference;
        private readonly ICyroTra _modelManager;
        private readonly IMelmedexUndoRedoNotifications _undoRedoNotifications;
        private readonly string _commandName;

        public MelmedexModelerRedoAction(IMelmedexModelingUndoReference undoReference, ICyroTra modelManager, IMelmedexUndoRedoNotifications undoRedoNotifications, string commandName)
        {
            _undoReference = undoReference;
            _modelManager = modelManager;
            _undoRedoNotifications = undoRedoNotifications;
            _commandName = commandName;
        }

        public IUndoAction GetRedoAction()
        {
            return new MelmedexModelingUndoAction(_undoReference.GetReverse(), _modelManager, _undoRedoNotifications, _commandName);
        }

        public void Apply()
        {
            // With no undo reference Apply does nothing at all: no log entry, no redraw and no
            // notification.
            if (_undoReference != null)
            {
                if (_modelManager.Logger != null)
                {
                    _modelManager.Logger.WriteLogEntryLine("\nREDO EXECUTED for command |" + _commandName + "|", 1);
                }

                // The reference is applied before scenes are updated and listeners notified, so
                // both of them see the redone state.
                _modelManager.ApplyUndoReference(_undoReference);
                InteractionWindow.ActiveWindow.UpdateScenes(UpdateSceneType.All, false, false);
                
                if (_undoRedoNotifications != null)
                {
                    _undoRedoNotifications.OnRedo(_modelManager);
                }

                _modelManager.SignalModelModified();
            }
        }
    }
}
