/*
 * Extends the journal tree view so that a click on an evaluation node is first offered to the
 * active tool of the current interaction window. Drag-over and drop are forwarded to typed helpers
 * for DragNodeWrapper payloads. A journal-invoked step writes a line and then raises an instance
 * event, and key presses are rebroadcast through static events.
 */
using System;
using System.Windows.Forms;
using OblaLio.Journal;
using OblaLio.UserInterface;
using DragEventArgs = System.Windows.Forms.DragEventArgs;

namespace OblaLio
{
    public class CustomTreeView : JournalTreeView
    {
        protected override void OnJournalNodeClick(int x, int y, TreeNode node)
        {
            var vgInstance = InteractionWindow.ActiveWindow;
            if (vgInstance != null)
            {
                var activeWindow = vgInstance;
                // Only a tool implementing ITreeHandler gets first claim on the click; every other
                // case falls through to the base handling at the end.
                if (((IHostWindow)vgInstance).ActiveTool is ITreeHandler handler)
                {
                    if (node is EvaluationNodeBase evalNode)
                    {
                        var eval = evalNode.GetEvaluationForSelection();
                        if (eval != null)
                        {
                            // The same tool is cast to IHasCurrentContext, so a tool on this path
                            // must implement both interfaces; a non-null context converts the
                            // evaluation before it is offered.
                            var currentContext = ((IHasCurrentContext)((IHostWindow)activeWindow).ActiveTool).CurrentContext;
                            if (currentContext != null)
                            {
                                eval = ((IHasSelection)currentContext).ConvertToContext(eval);
                            }
                        }
                        // When the handler accepts, the node is selected inside a SetFlag scope
                        // over isOnAfterSelectDisabled and the base click handling is skipped.
                        if (eval != null && handler.TreeClicked(eval))
                        {
                            using (new SetFlag(isOnAfterSelectDisabled, true, true))
                            {
                                base.SelectedNode = node;
                            }
                            return;
                        }
                    }
                }
            }
            base.OnJournalNodeClick(x, y, node);
        }

        protected override void OnDragOver(DragEventArgs dragEvent)
        {
            this.OnDragOverType(dragEvent, typeof(DragNodeWrapper));
        }

        protected override void OnDragDrop(DragEventArgs dragEvent)
        {
            this.OnDragDropType(dragEvent, typeof(DragNodeWrapper));
        }

        public event EventHandler JournalStructureHandlePending;

        protected void OnJournalStructureHandlePending()
        {
            if (JournalStructureHandlePending != null)
            {
                JournalStructureHandlePending(this, EventArgs.Empty);
            }
        }

        [JournalMethod("StructureHandlePending")]
        public void OnJournalStepStructureHandlePending()
        {
            try
            {
                // The line is written before notifying, so a failure while writing leaves the
                // event unraised; exceptions are reduced to their message in trace output and not
                // rethrown.
                WriteJournalStructureHandlePendingLine();
                OnJournalStructureHandlePending();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Static, so subscribers hear keys from every instance, with that instance as sender; base
        /// handling runs before them.
        /// </summary>
        public static event EventHandler KeyDownHandler;
        public static event EventHandler KeyUpHandler;

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (KeyDownHandler != null)
            {
                KeyDownHandler(this, e);
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (KeyUpHandler != null)
            {
                KeyUpHandler(this, e);
            }
        }
    }
}
