/*
 * Undoes one modeling command by applying a stored undo reference to the model manager. It then
 * refreshes the active window's scenes, notifies listeners and signals the model as modified, in
 * that order. The redo action is built from the reverse of the same reference and keeps the
 * manager, notifications and command name.
 */
using OblaLio.ElroNia;
using OblaLio.ElroNia.StateManagement;
using OblaLio.UserInterface;

namespace OblaLio
{
    public class MelmedexModelingUndoAction : IDeletableUndoAction
    {
        public MelmedexModelingUndoAction(IMelmedexModelingUndoReference undoReference, ICyroTra modelManager, IMelmedexUndoRedoNotifications undoRedoNotifications, string commandName)
        {
            _undoReference = undoReference;
            _modelManager = modelManager;
            _undoRedoNotifications = undoRedoNotifications;
            _commandName = commandName;
        }

        public IUndoAction GetRedoAction()
        {
            return new MelmedexModelerRedoAction(_undoReference.GetReverse(), _modelManager, _undoRedoNotifications, _commandName);
        }

        public void Apply()
        {
            // A null reference makes Apply do nothing at all, not even log.
            if (_undoReference != null)
            {
                if (_modelManager.Logger != null)
                {
                    _modelManager.Logger.WriteLogEntryLine("\nUNDO EXECUTED for command |" + _commandName + "|", LogEntryOptions.StripHeader);
                }

                _modelManager.ApplyUndoReference(_undoReference);

                ((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes();

                if (_undoRedoNotifications != null)
                {
                    _undoRedoNotifications.OnUndo(_modelManager);
                }

                // The modified signal comes last, after the undo, the scene update and the
                // listener notification.
                _modelManager.SignalModelModified();
            }
        }

        public void Delete()
        {
        }

        private readonly IMelmedexModelingUndoReference _undoReference;
        private readonly ICyroTra _modelManager;
        private readonly IMelmedexUndoRedoNotifications _undoRedoNotifications;
        private readonly string _commandName;
    }
}
