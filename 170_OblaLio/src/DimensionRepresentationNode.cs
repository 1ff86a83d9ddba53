/*
 * Tree node for a dimension representation, with no child nodes. The menu offers ShowSizeDimension
 * only for non-basic dimensions. UpdateCore copies the caption, font and visibility state.
 * GetImage picks a plain, diameter or spherical-diameter icon from the basic flag and the type of
 * the parent feature, adding an error overlay when the dimension is invalid. Text reads the
 * evaluation's Name, and a changed value is followed by Evaluation.Update.
 */
namespace OblaLio
{
	using System.ComponentModel;
	using OblaLio.Collections;
	using OblaLio.UICommands;
	using OblaLio.UserInterface;

	internal class DimensionRepresentationNode : EvaluationNode<IDimensionRepresentation>
	{
		public DimensionRepresentationNode(StructureTreeView treeView, IDimensionRepresentation obj) : base(treeView, obj)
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
			IDimensionRepresentation dimensionRepresentation = this.Evaluation;
			// index is not advanced after ShowSizeDimension, so the helper's items target the same
			// position.
			if ((dimensionRepresentation != null) && !dimensionRepresentation.IsBasic)
			{
				e.InsertMenuItem(index, "ShowSizeDimension");
			}
			NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);
			e.Cancel = (index == 0);
		}

		protected override bool UpdateCore(UpdateChildren updateChildren, IDimensionRepresentation evaluation, IInteractionContext nativeContext)
		{
			base.UpdateCore(updateChildren, evaluation, nativeContext);
			IDimensionRepresentation dimensionRepresentation = evaluation;
			ICaption caption = dimensionRepresentation.GetCaption();
			Text = caption.Name;
			ToolTipText = caption.Description;
			NodeFont = StructureViewPanel.RegularFont;
			State = TreeView.GetVisibilityOrLayerVisibility(dimensionRepresentation);
			return true;
		}

		public override int GetImage(out int overlayIndex)
		{
			overlayIndex = this.Evaluation.IsValid ? -1 : StructureViewImages.ErrorOverlay;
			int image = StructureViewImages.Dimension;
			// Branch order decides the icon. A basic dimension gets the plain dimension icon
			// whatever its parent; otherwise the first matching parent type wins. A parent
			// implementing both the spherical and cylindrical interfaces therefore shows
			// SphericalDiameter. A parent matching none keeps the default Dimension icon.
			if (this.Evaluation.IsBasic)
			{
				image = StructureViewImages.Dimension;			
			}
			else if (this.Evaluation.Parent is ISphericalSurfaceFeature)
			{
				image = StructureViewImages.SphericalDiameter;
			}
			else if (this.Evaluation.Parent is ICylindricalSurfaceFeature)
			{
				image = StructureViewImages.Diameter;
			}
			else if (this.Evaluation.Parent is IWidthFeature)
			{
				image = StructureViewImages.Dimension;
			}
			else if (this.Evaluation.Parent is IPatternFeature)
			{
				image = StructureViewImages.Diameter;
			}
			else if (this.Evaluation.Parent is ICoaxialFeature)
			{
				image = StructureViewImages.Diameter;
			}

			return image;
		}

		public override string Text
		{
			get
			{
				// Displayed text always comes from Name, while the setter compares against the
				// stored base text.
				return Evaluation.Name;
			}
			set
			{
				if (value != base.Text)
				{
					base.Text = value;
					Evaluation.Update();
				}
			}
		}
	}
}
