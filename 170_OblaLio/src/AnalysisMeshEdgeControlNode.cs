/*
 * Shows an analysis mesh edge control as a leaf in the structure tree. Its label is the control's
 * caption name, or a fixed fallback text when there is no caption, its check state is set to
 * visible by layer on every update, and its context menu offers only delete and rename.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio
{
	class AnalysisMeshEdgeControlNode : EvaluationNode<IAnalysisMeshEdgeControl>
	{
		public AnalysisMeshEdgeControlNode(StructureTreeView treeView, IAnalysisMeshEdgeControl obj)
			: base(treeView, obj)
		{
		}

		public override ICollection<IEvaluation> GetChildren()
		{
			return CollectionHelper.Collection<IEvaluation>(Evaluation);
		}


		public override bool CanHaveChildren
		{
			get
			{
				return false;
			}
		}

		public override void MenuOpening(MenuEventArgs e, int index)
		{
			NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);
			// If the index is still zero after the delete and rename items are added, the menu
			// would be empty, so it is cancelled.
			e.Cancel = index == 0;
		}

		protected override bool UpdateCore(UpdateChildren updateChildren, IAnalysisMeshEdgeControl evaluation, IInteractionContext nativeContext)
		{
			base.UpdateCore(updateChildren, evaluation, nativeContext);
			
			ICaption caption = CaptionHelper.GetCaption(evaluation);
			Text = caption != null ? caption.Name : "Mesh Edge Control";
			State = CustomTreeNode.CheckState.YesByLayer;

			return true;
		}
		public override int GetImage(out int overlayIndex)
		{
			overlayIndex = -1;
			return StructureViewImages.TemporaryPlaceholder;
		}
	}

}
