/*
 * Rebuilds the Select tool's extended options panel on each selection change of a window, between
 * EnableHandlers and DisableHandlers. Each change clears the panel and lets the welding symbol
 * tool add its options; their flag is true only for a single weld or reference-line handle when a
 * select tool was given. The notes tool then initialises its options, flagged only when every
 * selected item is a note.
 */
using System.Linq;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Handles the extended options for the Select Tool.
    /// </summary>
    internal sealed class HudSelectionToolExtendedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private readonly SelectionTool _selectTool;

        public HudSelectionToolExtendedOptionsGroup(IDynamicToolOptionsPanel expandedOptionsPanel, SelectionTool selectTool)
            : base(expandedOptionsPanel)
        {
            _selectTool = selectTool;
        }

        protected override string HeaderText
        {
            get { return string.Empty; }
        }

        public void EnableHandlers(IInteractionWindow window)
        {
            window.SelectionChanged += Window_SelectionChanged;
        }

        /// <summary>
        /// Clears first so no options outlive the handler; the window must be the one passed to
        /// EnableHandlers for the unsubscribe to take effect.
        /// </summary>
        public void DisableHandlers(IInteractionWindow window)
        {
            Panel.Clear();
            window.SelectionChanged -= Window_SelectionChanged;
        }

        private void Window_SelectionChanged(object sender, SelectionEventArgs e)
        {
            // Senders that are not interaction windows are ignored.
            if (!(sender is IInteractionWindow selectionWindow))
                return;

            Panel.Clear();

            IEvaluation singleSelection = selectionWindow.RootContext.SingleSelection;
            WeldingSymbolTool.BuildHudExtendedOptions(selectionWindow, Panel, _selectTool,
                ((singleSelection is OblaLio.WeldHandle ||
                  singleSelection is OblaLio.ReferenceLineHandle) &&
                 _selectTool != null));

            var list = selectionWindow.RootContext.Selection;
            // The Count check is needed because All returns true on an empty selection.
            NotesEditTool.InitExtendedOptions(Panel, list.Count > 0 && list.All(s => s is Annotations.INote));
        }
    }
}
