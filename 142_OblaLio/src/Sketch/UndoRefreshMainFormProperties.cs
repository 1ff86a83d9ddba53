/*
 * Undo action that refreshes the main form's properties. It does so on undo and on redo alike,
 * because its redo action is a fresh identical instance.
 */
using OblaLio.UserInterface;

namespace OblaLio.Sketch
{
    public class UndoRefreshMainFormProperties : IUndoAction
    {
        #region IUndoAction implementation

        public IUndoAction GetRedoAction()
        {
            return new UndoRefreshMainFormProperties();
        }

        public void Apply()
        {
            Session.ApplicationContext.RefreshMainFormProperties();
        }

        #endregion
    }
}
