/*
 * Turns a left click on a hovered face into a new hole table and then switches the window to a
 * table editing tool for that table. OnMouseDown cancels the active tool, takes the annotation
 * parent and plane from DynamicDatumTool, runs CreateHoleTableCommand with the face as its
 * preselection, and hands the resulting table to a TableEditTool set through SetToolCommand. The
 * three keyboard handlers always return true, and the clipboard members do nothing.
 * AbortHoleTableEditTool clears the command highlights and cancels the active tool, with a static
 * flag that stops it from re-entering itself.
 */
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Annotations;

namespace OblaLio.UserInterface
{
    // Nominal equivalent of SketchEditInteractionHandler, and AnnotationsEditInteractionHandler
    internal class HoleTableEditInteractionHandler : AnnotationsEditInteractionHandler, IKeyboardHandler
    {
        private IHoleTable holeTable;
        /// <summary>
        /// Static, so it is shared by every instance; it is true only while AbortHoleTableEditTool
        /// is cancelling the tool, and any call made in that time returns early.
        /// </summary>
        private static bool abortHoleTableEditToolInProgress;

        public HoleTableEditInteractionHandler(IInteractionWindow window) : base(window)
        {
        }

        public bool ProcessKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            return true;
        }

        public bool ProcessKeyPress(System.Windows.Forms.KeyPressEventArgs e)
        {
            return true;
        }

        public bool ProcessKeyUp(System.Windows.Forms.KeyEventArgs e)
        {
            return true;
        }

        public override bool HasSelection => true;
        public override bool HasClipboard => false;

        public override void CopyToClipboard()
        {
        }

        public override void CutToClipboard()
        {
        }

        public override void PasteFromClipboard()
        {
        }

        public override void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // Only the left button starts a table; other buttons leave the active tool running.
            if (eventArgs.Button != MouseButtons.Left)
            {
                return;
            }

            // Check if the user is hovering over a face, if they are over anything else return
            if (!(CurrentContext.Preselection is INominalFace targetFace))
            {
                return;
            }

            // Abort current tool before we start using the other Nominal functions
            ToolManager.Instance.CancelTool(Window.ActiveTool, Window);

            // Get the parent and plane for the table
            IFramedEvaluation targetParent = DynamicDatumTool.GetAnnotationParentAsFramed(Window, true);
            IPlane targetPlane = DynamicDatumTool.GetAnnotationPlane(Window);

            // Passing true makes the command work out the X and Y faces, circular pattern and
            // datum features from the clicked face itself; the null layer means no layer is
            // assigned, and the bool result is discarded.
            _ = Commands.CreateHoleTableCommand.Execute(true, targetParent, targetPlane, targetFace, null, out holeTable);

            // The table is passed as an IEvaluation through an as cast, and SetToolCommand then
            // puts this edit tool on the same window.
            var tableEditTool = new TableEditTool(Window, holeTable as IEvaluation, true, null);
            Commands.SetToolCommand.Execute(Window, tableEditTool);
        }

        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
        }

        public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
        }

        public void AbortHoleTableEditTool()
        {
            if (Window == null)
            {
                return;
            }

            // Highlights are cleared before the re-entry check, so a nested call or one with no
            // active window still clears them.
            Window.ActiveView.ApplyCommandHighlightList.Clear();
            if (abortHoleTableEditToolInProgress || InteractionWindow.ActiveWindow == null)
            {
                return;
            }

            try
            {
                abortHoleTableEditToolInProgress = true;
                if (InteractionWindow.ActiveWindow != null && Window != null)
                {
                    ToolManager.Instance.CancelTool(Window.ActiveTool, Window);
                }
            }
            finally
            {
                // Resetting in finally means an exception from CancelTool cannot leave the flag
                // set and block every later abort.
                abortHoleTableEditToolInProgress = false;
            }
        }
    }
}
