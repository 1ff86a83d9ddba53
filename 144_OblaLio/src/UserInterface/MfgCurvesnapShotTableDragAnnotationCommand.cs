/*
 * A drag-annotation command for a manufacturing curve table that cancels the active tool once the
 * drag completes. When the drag fails, it aborts the session command and undoes back to the undo
 * depth that the handler recorded.
 */
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Controls;
using OblaLio.SessionCore;

namespace OblaLio.UserInterface
{
    internal class MfgCurvesnapShotTableDragAnnotationCommand : DragAnnotationCommand
    {
        private readonly MfgCurveTableHandler handler;
        private bool aborted;

        public MfgCurvesnapShotTableDragAnnotationCommand(MfgCurveTableHandler handler,
            Geometry.Vector translation, double? selectionEps, ICollection<IAnnotation> annotations)
            : base(translation, selectionEps, annotations)
        {
            this.handler = handler;
        }

        public override void Complete()
        {
            // Runs after the drag finishes and cancels the active window's current tool, if there
            // is an active window.
            if (InteractionWindow.ActiveWindow != null)
            {
                ToolManager.Instance.CancelTool(((IHostWindow)InteractionWindow.ActiveWindow).ActiveTool,
                    InteractionWindow.ActiveWindow);
            }
        }

        public override void Finally(bool succeeded)
        {
            // The aborted flag makes the rollback run at most once, even if Finally is called
            // again.
            if (succeeded || this.aborted)
            {
                return;
            }

            this.aborted = true;
            if (InteractionWindow.ActiveWindow != null)
            {
                ((ISessionCore)((IHostWindow)InteractionWindow.ActiveWindow).Session).AbortCommand(false, false);
            }

            // For example, 5 steps recorded at the start and 8 now gives n = 3. With no recorded
            // list, or no growth in the step count, one step is undone.
            int n = 1;
            IList<string> undoSteps = UndoManagerBase.Instance.UndoSteps;
            if (handler.InitialUndoSteps != null && undoSteps.Count > handler.InitialUndoSteps.Count)
            {
                n = undoSteps.Count - handler.InitialUndoSteps.Count;
            }

            Session.Current.Undo(n);
            // Removes the future steps left behind by the undo, passing a null document.
            UndoManagerBase.Instance.RemoveFutureSteps((IDocument)null);

            if (InteractionWindow.ActiveWindow != null)
            {
                ToolManager.Instance.CancelTool(((IHostWindow)InteractionWindow.ActiveWindow).ActiveTool,
                    InteractionWindow.ActiveWindow);
            }
        }
        
        public override bool IsAborted { get { return this.aborted; } }
    }
}
