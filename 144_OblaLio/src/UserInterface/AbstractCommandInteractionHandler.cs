using System;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// An interaction handler for interactions that are to be converted into commands
    /// </summary>
    public abstract class AbstractCommandInteractionHandler : AbstractInteractionHandler
    {
        /// <summary>
        /// Creates a new CommandInteractionHandler
        /// </summary>
        /// <param name="interactionWindow">the interactionWindow in which the interaction handler is to operate</param>
        public AbstractCommandInteractionHandler(IInteractionWindow interactionWindow)
            : base(interactionWindow)
        {            
        }

        /// <summary>
        /// Event handler to raise the dragged event while the mouse moves
        /// </summary>
        public override bool MouseMoved(ILine cursorRay)
        {
            // The dragged event is raised before the base handler sees the move.
            OnDragged(DragEventArgs.Empty);
            return base.MouseMoved(cursorRay);
        }

        /// <summary>
        /// Event handler to close the command if interaction is successfully completed
        /// </summary>
        public override void EndDrag(ILine cursorRay)
        {
            // Listeners are told first, then the command is completed, and only then does the base
            // drag end.
            OnMouseOperationCompleted(EventArgs.Empty);
            Window.Session.CompleteCommand(false, false);
            base.EndDrag(cursorRay);
        }

        /// <summary>
        /// Event handler to abort the command if interaction is aborted
        /// </summary>
        public override bool AbortMouseOperation()
        {
            OnMouseOperationAborted(EventArgs.Empty);
            // The command is aborted before the scenes are redrawn, so the redraw shows the state
            // without it.
            Window.Session.AbortCommand(false, false);
            Window.UpdateScenes();
            return base.AbortMouseOperation();
        }
    }
}
