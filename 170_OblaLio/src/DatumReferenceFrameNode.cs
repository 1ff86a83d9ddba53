/*
 * Tree node for a datum reference frame, with no child nodes. UpdateCore copies the caption into
 * the label and tooltip, sets the font and sets the visibility state. GetImage always shows the
 * coordinate-system icon, adding an error overlay when any datum feature in the frame's primary,
 * secondary or tertiary set is invalid. Text reads the frame's Name, and a changed value is
 * followed by Evaluation.Update.
 */
namespace OblaLio
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using OblaLio.Collections;
	using OblaLio.UICommands;
	using OblaLio.UserInterface;

	internal class DatumReferenceFrameNode : EvaluationNode<IDatumReferenceFrameEval>
	{
		public DatumReferenceFrameNode(StructureTreeView treeView, IDatumReferenceFrameEval obj) : base(treeView, obj) { }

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
			NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);
			e.Cancel = (index == 0);
		}

		protected override bool UpdateCore(UpdateChildren updateChildren, IDatumReferenceFrameEval evaluation, IInteractionContext nativeContext)
		{
			base.UpdateCore(updateChildren, evaluation, nativeContext);
			IDatumReferenceFrameEval datumReferenceFrame = evaluation;
			ICaption caption = datumReferenceFrame.GetCaption();
			Text = caption.Name;
			ToolTipText = caption.Description;
			NodeFont = StructureViewPanel.RegularFont;
			State = TreeView.GetVisibilityOrLayerVisibility(datumReferenceFrame);
			return true;
		}

		public override int GetImage(out int overlayIndex)
		{
			// The three scans run in order, and each later one runs only while no invalid feature
			// has been found. With a valid primary and an invalid secondary, the tertiary set is
			// never read. Empty sets leave the overlay at -1.
			overlayIndex = -1;
            foreach (IDatumFeature datumFeature in Evaluation.Primary)
            {
                if (!datumFeature.IsValid)
                {
                    overlayIndex = StructureViewImages.ErrorOverlay;
                    break;
                }
            }

            if (overlayIndex == -1)
            {
                foreach (IDatumFeature datumFeature in Evaluation.Secondary)
                {
                    if (!datumFeature.IsValid)
                    {
                        overlayIndex = StructureViewImages.ErrorOverlay;
                        break;
                    }
                }
            }

            if (overlayIndex == -1)
            {
                foreach (IDatumFeature datumFeature in Evaluation.Tertiary)
                {
                    if (!datumFeature.IsValid)
                    {
                        overlayIndex = StructureViewImages.ErrorOverlay;
                        break;
                    }
                }
            }

			return StructureViewImages.CoordinateSystem;
		}

		public override string Text
		{
			get
			{
				// Displayed text always comes from the evaluation's Name, not from the stored base
				// text.
				return Evaluation.Name;
			}
			set
			{
				// Compares against the stored base text, not against the getter's Name, and calls
				// Evaluation.Update only when that stored text changes.
				if (value != base.Text)
				{
					base.Text = value;
					Evaluation.Update();
				}
			}
		}
	}
}
