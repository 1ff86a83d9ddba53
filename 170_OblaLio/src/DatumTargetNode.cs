/*
 * Tree node for a datum target. The first instance constructed registers a shared
 * ShowDatumTargetCallout command with the global command manager. Executing that command runs the
 * InsertDatumTarget command with a temporary tag and caption. UpdateCore labels the node with the
 * target's name, or with a resource default, and sets the visibility state, which GetImage maps to
 * a dimmed, failed or normal icon.
 */
namespace OblaLio
{
	using System;
	using System.Collections.Generic;
	using OblaLio.Collections;
	using OblaLio.UICommands;
	using OblaLio.UserInterface;

	internal class DatumTargetNode : EvaluationNode<IDatumTarget>
	{
		private const string showDatumTargetCalloutCommandName = "ShowDatumTargetCallout";

		public DatumTargetNode(StructureTreeView treeView, IDatumTarget obj) : base(treeView, obj)
		{
			UICommand command;
			// Registration happens only once per command manager: later nodes find the command by
			// name and reuse it. The handlers are static, so the shared command holds no reference
			// to any node.
			if (!UICommandManager.Instance.UICommands.UICommandNameToCommands.TryGetValue(showDatumTargetCalloutCommandName, out command))
			{
				command = new UICommand
				{
					CommandName = showDatumTargetCalloutCommandName,
					Text = Properties.Resources.ShowDatumTargetCallout,
					Hint = Properties.Resources.ShowDatumTargetCalloutTooltip
				};
				command.Execute += ShowDatumTargetCallout_Execute;
				command.Update += ShowDatumTargetCallout_Update;
				UICommandManager.Instance.UICommands.Add(command);
			}
		}

		public override System.Collections.Generic.ICollection<IEvaluation> GetChildren()
		{
            return CollectionHelper.Collection((IEvaluation) Evaluation);
        }

		public override bool CanHaveChildren
		{
			get { return false; }
		}

		public override void MenuOpening(MenuEventArgs e, int index)
		{
			// Both items are inserted every time, each advancing index, whatever the target's
			// state.
			e.InsertMenuItem(index++, showDatumTargetCalloutCommandName);
			e.InsertMenuItem(index++, "DeleteNode");
			e.Cancel = false; // We can always do the command
		}

		protected override bool UpdateCore(UpdateChildren updateChildren, IDatumTarget evaluation, IInteractionContext nativeContext)
		{
			base.UpdateCore(updateChildren, evaluation, nativeContext);
			IDatumTarget datumTarget = evaluation;
			// The null check comes after the base call, so base.UpdateCore runs even for a null
			// target.
			if (datumTarget == null)
			{
				return false;
			}
			Text = string.IsNullOrEmpty(datumTarget.Name) ? Properties.Resources.DatumTargetNodeName : datumTarget.Name;
			State = TreeView.GetVisibilityOrLayerVisibility(datumTarget);
			return true;
		}

		public override int GetImage(out int overlayIndex)
		{
			// Stays -1 for a null or deleted target, and that is the value returned in those
			// cases.
			int image = -1;
			overlayIndex = -1;
            IDatumTarget datumTarget = Evaluation;
			if ((datumTarget != null) && (!datumTarget.IsDeleted))
			{
				if (State == CheckState.No)
				{
					image = StructureViewImages.DatumTargetDimmed;
				}
				else if (State == CheckState.NoByLayer || State == CheckState.NoAndNoByLayer)
				{
					image = StructureViewImages.DatumTargetDimmedByLayer;
				}
				else if (!Occurrence.GetMaster<IDatumTarget>(datumTarget).IsValid)
				{
					image = StructureViewImages.DatumTargetFailed;
				}
				else
				{
					image = StructureViewImages.DatumTarget;
				}
			}
			return image;
		}

		private static void ShowDatumTargetCallout_Execute(object sender, UICommandEventArgs e)
		{
			UICommand myCommand = (UICommand)sender;
			UICommand insertCommand;
			// When no InsertDatumTarget command is registered, executing this command does
			// nothing.
			if (UICommandManager.Instance.UICommands.UICommandNameToCommands.TryGetValue("InsertDatumTarget", out insertCommand))
			{
				var oldText = insertCommand.Text;
				// The finally block restores the tag and text even if OnExecute throws, so the
				// borrowed command does not keep this command's name or caption.
				try
				{
					insertCommand.Tag = showDatumTargetCalloutCommandName;
					insertCommand.Text = myCommand.Text;
					insertCommand.OnExecute();
				}
				finally
				{
					insertCommand.Tag = null;
					insertCommand.Text = oldText;
				}
			}
		}

		private static void ShowDatumTargetCallout_Update(object sender, EventArgs e)
		{
		}
	}
}
