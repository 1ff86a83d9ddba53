/*
 * Records and performs a toggle of the provider manager's 3D sketch flag as an undoable step.
 * Because flipping the flag is its own inverse, the redo action is just another instance, and
 * Create registers one under the current command and applies one toggle at once.
 */
using OblaLio.DCMSketch;
using OblaLio.UserInterface;

namespace OblaLio.Sketch
{
    public class AdvSketchToggle3DModeUndoAction : IUndoAction
    {
        private AdvSketchToggle3DModeUndoAction()
        {
        }

        public IUndoAction GetRedoAction()
        {
            return new AdvSketchToggle3DModeUndoAction();
        }

        public void Apply()
        {
            DCMProviderManager.Instance.ThreeDSketchEnabled = !DCMProviderManager.Instance.ThreeDSketchEnabled;
        }

        public static AdvSketchToggle3DModeUndoAction Create()
        {
            // Without a current command, nothing is recorded or toggled.
            if (Session.Current.CurrentCommand == null)
            {
                return null;
            }
            AdvSketchToggle3DModeUndoAction advSketchToggle3DModeUndoAction = new AdvSketchToggle3DModeUndoAction();
            Session.Current.AddUndoAction(advSketchToggle3DModeUndoAction, UndoActionType.Command);
            (advSketchToggle3DModeUndoAction.GetRedoAction() as AdvSketchToggle3DModeUndoAction)?.Apply();
            return advSketchToggle3DModeUndoAction;
        }
    }
}
