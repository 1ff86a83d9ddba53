/*
 * Reads and changes the state of the ribbon tab registered as "Ami.ControlsRibbonTab" and replaces
 * a context's selection with a select-all result. Each helper gets its commands from the shared
 * UICommandManager and RibbonManager instances.
 */
using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Ribbon;
using OblaLio.UICommands;
namespace OblaLio.UserInterface
{
    public static class AmiToolRibbonHelper
    {
        /// <summary>
        /// Returns true only when the selected tab item's command equals, by ==, the command
        /// registered under the tab's name; a missing ribbon control or command yields false.
        /// </summary>
        public static bool AmiMeshingTabActive()
        {
            if (RibbonManager.Instance.RibbonControl == null)
            {
                return false;
            }
            UICommand uiCommand = UICommandManager.Instance.GetUICommand(RibbonManager.Instance.RibbonControl.SelectedRibbonTabItem);
            if (uiCommand == null)
            {
                return false;
            }
            UICommand uiCommand2 = UICommandManager.Instance.GetUICommand("Ami.ControlsRibbonTab");
            if (uiCommand2 == null)
            {
                return false;
            }
            return uiCommand == uiCommand2;
        }
        public static void SelectAll(IInteractionWindow window, IInteractionContext context, ICollection<IEvaluation> selection)
        {
            // SuspendValidation is set only inside this using block, around the selection
            // assignment.
            using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
            {
                ((IHasSelection)context).Selection = SelectAllHelper.SelectAll(window, context, ((IHasSelection)context).Selection);
            }
        }
        public static void SetAmiMeshingTabVisible()
        {
            // In Disco or AIM mode the tab's visibility is left unchanged.
            if (ApplicationHelper.Instance.IsDisco || ApplicationHelper.Instance.IsAIM)
            {
                return;
            }
            UICommand uiCommand = UICommandManager.Instance.GetUICommand("Ami.ControlsRibbonTab");
            if (uiCommand != null && !uiCommand.Visible)
            {
                uiCommand.Visible = true;
            }
        }
    }
}
