/*
 * A selection handler for splitting subdivision edges. The only valid targets are those whose
 * master is an edge backed by a subdivision modeler edge. Enabling or disabling registers or
 * removes the complete command's handlers. Execute passes the current selection to a
 * SubDSplitEdgeCommand, and the update handler enables the command once any selected item's master
 * is a subdivision edge.
 */
using System;
using DevComponents.DotNetBar;
using Unity;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Geometry;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    internal class SubDSplitHandler : BaseSubDSelectHandler
	{
        public SubDSplitHandler(IInteractionWindow window) : base(window)
		{
		}

        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            if (target is null) return false;
            // The target is resolved to its master first, so an occurrence of an edge is judged by
            // the master edge.
            INominalEdge edge = target.GetMaster<IEvaluation>() as INominalEdge;
            if (edge != null)
            {
                if (edge?.ModelerEdge is Modeler.ISubDivEdge)
                {
                    return true;
                }
            }
            return false;
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }

            set
            {
                if (value == base.IsEnabled)
                {
                    return;
                }
                base.IsEnabled = value;
                SetCommandHandlers(value);
            }
        }

		public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton((UICommand)UICommandManager.Instance.GetUICommand("SubDSplitToolSelect"));
            dialog.AddButton((UICommand)UICommandManager.Instance.GetUICommand("SubDSplitToolComplete"));
        }



        protected void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("SubDSplitToolComplete", SubDSplitToolComplete_Execute, SubDSplitToolComplete_Update, add);
        }

        private void SubDSplitToolComplete_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;

            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null) return;

            // The whole selection is passed as it is, with no filtering in this handler.
            SubDSplitEdgeCommand cmd = new SubDSplitEdgeCommand(window, window.RootContext.Selection);
            Session.Current.ExecuteCommand((ICommand)cmd);
        }

        private void SubDSplitToolComplete_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;

            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null) return;
            UICommand command = (UICommand)sender;

            bool enabled = false;
            foreach (IEvaluation eval in window.RootContext.Selection)
            {
                INominalEdge edge = eval.GetMaster<IEvaluation>() as INominalEdge;
                if (edge != null)
                {
                    // An edge that is not an IDesignEdge yields null here and is skipped. The loop
                    // stops at the first match.
                    if ((edge as IDesignEdge)?.ModelerEdge is Modeler.ISubDivEdge)
                    {
                        enabled = true;
                        break;
                    }
                }
            }

            command.Enabled = enabled;
        }
    }
}
