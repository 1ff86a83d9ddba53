/*
 * Shows the node that groups configurations under a fixed Arrangements label, with no check box.
 * Each update rebuilds its child nodes from the section's configurations, its menu offers adding
 * an arrangement, and its icon follows the expanded state.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Configurations;
using OblaLio.UserInterface;
using System.Linq;

namespace OblaLio
{
	class ConfigurationSectionNode : EvaluationNode<IConfigurationSection>
	{
		public ConfigurationSectionNode(StructureTreeView treeView, IConfigurationSection obj)
			: base(treeView, obj)
		{
		}

		public override bool CanHaveChildren
		{
			get
			{
				return true;
			}
		}
		public override void MenuOpening(MenuEventArgs e, int index)
		{
			e.InsertMenuItem(index++, "AddArrangement");
		}

		public override ICollection<IEvaluation> GetChildren()
		{
			// Returns a new array, so later changes to the section's configurations do not show up
			// in it.
			return Evaluation.Configurations.Cast<IEvaluation>().ToArray();
		}

		protected override bool UpdateCore(UpdateChildren updateChildren, IConfigurationSection configuration, IInteractionContext nativeContext)
		{	
			base.UpdateCore(updateChildren, configuration, nativeContext);
	
			Text = "Arrangements";
			CheckBoxes = false;

			ICollection<IEvaluation> children = new CollectionConverter<IConfiguration, IEvaluation>(configuration.Configurations);

			// Syncs the child nodes with the configurations without an interaction context; the
			// children are updated as well only when updateChildren is Yes.
			EvaluationNodeBase.UpdateNodes(TreeView, this, null, Nodes, children, updateChildren == UpdateChildren.Yes);
			return true;
		}

		public override int GetImage(out int overlayIndex)
		{
			overlayIndex = -1;
			return IsExpanded ? StructureViewImages.FolderOpen : StructureViewImages.FolderClosed;
		}
	}
}
