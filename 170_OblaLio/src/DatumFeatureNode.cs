/*
 * Tree node for a datum feature, with no child nodes. UpdateCore copies the caption's name and
 * description into the label and tooltip and sets the visibility state. GetImage shows the datum
 * feature icon, with an error overlay when the feature is invalid. Text falls back to the
 * feature's Label while no text has been stored.
 */
namespace OblaLio
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using OblaLio.Collections;
	using OblaLio.UICommands;
	using OblaLio.UserInterface;

	internal class DatumFeatureNode : EvaluationNode<IDatumFeature>
	{
		public DatumFeatureNode(StructureTreeView treeView, IDatumFeature obj) : base(treeView, obj)
		{
		}

		public override System.Collections.Generic.ICollection<IEvaluation> GetChildren()
		{
            return EmptyCollection<IEvaluation>.Default;
		}

		public override bool CanHaveChildren
		{
			get { return false; }
		}

		public override void MenuOpening(MenuEventArgs e, int index)
		{
			// index is not advanced here, so the helper's items are aimed at the same position as
			// this item.
			e.InsertMenuItem(index, "ShowDatumFeatureSymbol");
			NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);
			e.Cancel = (index == 0);
		}

		protected override bool UpdateCore(UpdateChildren updateChildren, IDatumFeature evaluation, IInteractionContext nativeContext)
		{
			base.UpdateCore(updateChildren, evaluation, nativeContext);
			IDatumFeature datumFeature = evaluation;
			ICaption caption = datumFeature.GetCaption();
			Text = caption.Name;
			ToolTipText = caption.Description;
			NodeFont = StructureViewPanel.RegularFont;
			State = TreeView.GetVisibilityOrLayerVisibility(datumFeature);
			return true;
		}

		public override int GetImage(out int overlayIndex)
		{
			overlayIndex = Evaluation.IsValid ? -1 : StructureViewImages.ErrorOverlay;
			return StructureViewImages.DatumFeature;
		}

		public override string Text
		{
			get
			{
				// Fills the stored text lazily from Label. An empty Label leaves it empty, and it
				// is read again on the next get.
				if (string.IsNullOrEmpty(base.Text))
				{
					base.Text = Evaluation.Label;
				}
				return base.Text;
			}
			set
			{
				if (value != base.Text)
				{
					base.Text = value;
				}
			}
		}
	}
}
