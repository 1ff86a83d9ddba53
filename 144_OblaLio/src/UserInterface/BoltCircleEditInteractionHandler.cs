using System.Windows.Forms;
using OblaLio;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Drawing;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Single-click tool: a left click on a qualifying preselected pattern creates a bolt circle
    /// and ends the tool.
    /// </summary>
    internal class BoltCircleEditInteractionHandler : AnnotationsEditInteractionHandler, IKeyboardHandler
    {
        private static bool abortBoltCircleEditToolInProgress;

        /// <summary>
        /// Initializes a new instance of the <see cref="BoltCircleEditInteractionHandler"/> class.
        /// </summary>
        public BoltCircleEditInteractionHandler(IInteractionWindow window)
            : base(window)
        {
        }

        /// <summary>
        /// Process a key down event.
        /// </summary>
        /// <param name="e">keyboard event arguments</param>
        /// <returns>true if the event was handled</returns>
        public bool ProcessKeyDown(KeyEventArgs e)
        {
            // Every key event is reported handled, so keys do not reach other handlers while this
            // tool is active.
            return true;
        }

        /// <summary>
        /// Processes keystrokes.
        /// </summary>
        /// <param name="e">keyboard event arguments</param>
        /// <returns>true, if the condition was handled and should be passed to the next handler</returns>
        public bool ProcessKeyPress(KeyPressEventArgs e)
        {
            return true;
        }

        /// <summary>
        /// Processes key up events.
        /// </summary>
        /// <param name="e">keyboard event arguments</param>
        /// <returns>true, if the condition was handled and should be passed to the next handler</returns>
        public bool ProcessKeyUp(KeyEventArgs e)
        {
            return true;
        }

        /// <summary>
        /// The current selection within the handler.
        /// </summary>
        public override bool HasSelection
        {
            get
            {
                // Always reports a selection although the handler holds none of its own.
                return true;
            }
        }

        /// <summary>
        /// Does the control have focus?
        /// </summary>
        public override bool HasClipboard
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Copy the selected text to the clipboard.
        /// </summary>
        public override void CopyToClipboard()
        {
        }

        /// <summary>
        /// Cut the selected text to the clipboard.
        /// </summary>
        public override void CutToClipboard()
        {
        }

        /// <summary>
        /// Update the clipboard with the current content.
        /// </summary>
        public override void PasteFromClipboard()
        {
        }

        /// <summary>
        /// Creates a bolt circle on the preselected pattern.
        /// </summary>
        /// <param name="eventArgs">mouse event arguments</param>
        /// <param name="cursorRay">ray at the cursor location</param>
        public override void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // Only the left button creates; other buttons are ignored and leave the tool running.
            if (eventArgs.Button != MouseButtons.Left)
            {
                return;
            }

            IFramedEvaluation parent = DynamicDatumTool.GetAnnotationParentAsFramed(this.Window, true);
            IPlane plane = DynamicDatumTool.GetAnnotationPlane(this.Window);
            IPattern pattern;
            if (BoltCircleHelper.TryGetBoltCirclePattern(CurrentContext.Preselection, plane, out pattern))
            {
                // Preselection and selection are cleared before the command so the new bolt circle
                // is not created while the pattern is still selected.
                CurrentContext.Preselection = null;
                CurrentContext.ClearSelection();
                IBoltCircle newBoltCircle;
                // The tool ends after the command whether or not creation succeeded.
                OblaLio.Commands.CreateBoltCircleCommand.Execute(parent, pattern, null, out newBoltCircle);
                AbortBoltCircleEditTool();
            }
        }

        /// <summary>
        /// Mouse Move Handler
        /// </summary>
        /// <param name="eventArgs">mouse event arguments</param>
        /// <param name="cursorRay">ray at the cursor location</param>
        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
        }

        /// <summary>
        /// Mouse Up Handler
        /// </summary>
        /// <param name="eventArgs">mouse event arguments</param>
        /// <param name="cursorRay">ray at the cursor location</param>
        public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
        }

        /// <summary>
        /// Tells the host that this tool is no longer necessary.
        /// </summary>
        public void AbortBoltCircleEditTool()
        {
            if (this.Window == null) return;
            // Highlights are cleared before the reentry check, so even a nested call removes them.
            this.Window.ActiveView.ApplyCommandHighlightList.Clear();
            if (abortBoltCircleEditToolInProgress || InteractionWindow.ActiveWindow == null)
            {
                return;
            }

            try
            {
                // CancelTool may call back into this method; the static flag makes such reentry
                // return at once.
                abortBoltCircleEditToolInProgress = true;
                
                if (InteractionWindow.ActiveWindow != null && this.Window != null)
                    ToolManager.Instance.CancelTool(this.Window.ActiveTool, this.Window);
            }
            finally
            {
                // Reset in finally so a throwing CancelTool does not leave the tool impossible to
                // abort later.
                abortBoltCircleEditToolInProgress = false;
            }
        }
    }
}
