/*
 * Tree node for a datum point, with no child nodes. UpdateCore copies the caption and the
 * visibility state. GetImage then maps that state to a normal, dimmed or layer-dimmed icon, and
 * adds a pin overlay for pinned points before AddSuppressOverlay can adjust the overlay.
 */
namespace OblaLio
{
	using System.ComponentModel;
	using OblaLio.Collections;
	using OblaLio.UICommands;
	using OblaLio.UserInterface;

	internal class DatumPointNode : EvaluationNode<IDatumPoint>
	{
		public DatumPointNode(StructureTreeView treeView, IDatumPoint obj) : base(treeView, obj)
		{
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
			NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);
			// PlaceInComponent advances index, so the optional CreateSeparateComponents item is
			// inserted after it.
			e.InsertMenuItem(index++, "PlaceInComponent");

			if (UICommandManager.Instance.IsUICommandEnabled("CreateSeparateComponents", true))
			{
				e.InsertMenuItem(index, "CreateSeparateComponents");
			}
			// Because PlaceInComponent always advances index, Cancel is true only when the helper
			// left index at -1.
			e.Cancel = (index == 0);
		}

		protected override bool UpdateCore(UpdateChildren updateChildren, IDatumPoint evaluation, IInteractionContext nativeContext)
		{
			base.UpdateCore(updateChildren, evaluation, nativeContext);
			IDatumPoint datumPoint = evaluation;
			ICaption caption = datumPoint.GetCaption();
			Text = caption.Name;
			ToolTipText = caption.Description;
			State = TreeView.GetVisibilityOrLayerVisibility(datumPoint);
			return true;
		}

		private bool IsPinned(IDatumPoint datumPoint)
		{
			return datumPoint.Pinned;
		}

		public override int GetImage(out int overlayIndex)
		{
			overlayIndex = -1;

            IDatumPoint datumPoint = Evaluation;
			if (IsPinned(datumPoint))
			{
				overlayIndex = StructureViewImages.PinOverlay;
			}

			int image;
			// State is the value set by the last UpdateCore, so the icon reflects visibility as of
			// that update.
			if (State == CheckState.No)
			{
				image = StructureViewImages.DatumPointDimmed;
			}
			else if (State == CheckState.NoByLayer || State == CheckState.NoAndNoByLayer)
			{
				image = StructureViewImages.DatumPointDimmedByLayer;
			}
			else
			{
				image = StructureViewImages.DatumPoint;
			}

			// Runs after the pin overlay is chosen and receives it by reference, so it can keep or
			// replace it.
			AddSuppressOverlay(ref overlayIndex);
			return image;
		}
	}
}
