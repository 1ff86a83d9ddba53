/*
 * Tree node for a feature, the only node type here with children built from its own parts.
 * GetChildren gathers the feature's dimension representations, datum targets, optional datum
 * feature and feature control frames. UpdateCore sets caption and visibility, then syncs the child
 * tree nodes to that list through UpdateNodes. GetImage picks the overlay from validity and lock
 * state, and the icon from the feature's surface type. Setting a new name clears the cached name
 * on the master Feature.
 */
namespace OblaLio
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using OblaLio.Collections;
	using OblaLio.UICommands;
	using OblaLio.UserInterface;

	internal class FeatureNode : EvaluationNode<IFeature>
	{
		public FeatureNode(StructureTreeView treeView, IFeature obj) : base(treeView, obj)
		{
		}

		public override System.Collections.Generic.ICollection<IEvaluation> GetChildren()
		{
            // Child order is: dimension representations first, then datum targets in reverse, then
            // the datum feature when present, then feature control frames. UpdateNodes receives
            // the list in this order.
            List<IEvaluation> children = new List<IEvaluation>(Evaluation.GetChildren<IDimensionRepresentation>());
			children.AddRange(Evaluation.GetChildren<IDatumTarget>().Reverse());
            IDatumFeature datumFeature;
            if(Evaluation.TryGetDatumFeature(out datumFeature))
			    children.Add(datumFeature);
			children.AddRange(Evaluation.FeatureControlFrames);
			return children;
		}

		public override bool CanHaveChildren
		{
			get { return true; }
		}

		public override void MenuOpening(MenuEventArgs e, int index)
		{
			// Lock or Unlock is chosen from the current lock state. ShowBasicDimensions and the
			// helper's items are inserted at the same, unadvanced index.
			e.InsertMenuItem(index, this.Evaluation.Locked ? "UnlockFeature" : "LockFeature");
            if(Evaluation.CanShowBasicDimensions() )
            {
                e.InsertMenuItem(index, "ShowBasicDimensions");
            }
    
			NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);
			e.Cancel = (index == 0);
		}

		protected override bool UpdateCore(UpdateChildren updateChildren, IFeature evaluation, IInteractionContext nativeContext)
		{
			base.UpdateCore(updateChildren, evaluation, nativeContext);
            IFeature feature = evaluation;
			ICaption caption = feature.GetCaption();
			Text = caption.Name;
			ToolTipText = caption.Description;
			NodeFont = StructureViewPanel.RegularFont;
			State = TreeView.GetVisibilityOrLayerVisibility(feature);
			// The child list is rebuilt on every update. The expansion list passed is empty, and
			// the last argument is true when updateChildren is No.
			List<IEvaluation> newChildren = new List<IEvaluation>(GetChildren());
            List<ExpansionNode> expansionNodes = new List<ExpansionNode>();
            UpdateNodes(TreeView, this, nativeContext, this.Nodes, newChildren, expansionNodes, updateChildren == UpdateChildren.No);
			return true;
		}

		public override int GetImage(out int overlayIndex)
		{
			// An invalid feature gets the error overlay even when locked; the lock overlay appears
			// only on a valid feature.
			if (this.Evaluation.IsValid)
			{
				if (this.Evaluation.Locked)
				{
					overlayIndex = StructureViewImages.LockOverlay;
				}
				else
				{
					overlayIndex = -1;
				}
			}
			else
			{
				overlayIndex = StructureViewImages.ErrorOverlay;
			}
			int image = StructureViewImages.Feature;
			// The first matching type wins. For a cylinder, more than one nominal face gives
			// Coaxial before IsShaft is consulted. Otherwise IsShaft true or false selects Shaft
			// or Bore, and null leaves CylindricalSurface. For example, a cylinder with two
			// nominal faces and IsShaft true shows Coaxial.
			if (this.Evaluation is IPlanarSurfaceFeature)
			{
				image = StructureViewImages.PlanarSurface;
			}
			else if (this.Evaluation is ISphericalSurfaceFeature)
			{
				image = StructureViewImages.SphericalSurface;
			}
			else if (this.Evaluation is ICylindricalSurfaceFeature)
			{
				if (this.Evaluation.NominalFacesCount > 1)
				{
					image = StructureViewImages.Coaxial;
				}
				else if (this.Evaluation.IsShaft().HasValue)
				{
					if (this.Evaluation.IsShaft().Value)
						image = StructureViewImages.Shaft;
					else
						image = StructureViewImages.Bore;
				}
				else
				{
					image = StructureViewImages.CylindricalSurface;
				}
			}
			else if (this.Evaluation is IWidthFeature)
			{
				// Within the width branch, a non-null IsSlab selects Slab or Slot. Only when
				// IsSlab is null are the pattern, conical and coaxial types checked. A width
				// feature matching none of them keeps the Feature icon.
				if (this.Evaluation.IsSlab().HasValue)
				{
					if (this.Evaluation.IsSlab().Value)
						image = StructureViewImages.Slab;
					else
						image = StructureViewImages.Slot;
				}
				else if (this.Evaluation is IPatternFeature)
				{
					image = StructureViewImages.PatternOfFeatures;
				}
				else if (this.Evaluation is IConicalSurfaceFeature)
				{
					image = StructureViewImages.ConicalSurface;
				}
				else if (this.Evaluation is ICoaxialFeature)
				{
					image = StructureViewImages.Coaxial;
				}
			}
			return image;
		}

		public override string Text
		{
			get
			{
				return Evaluation.Name;
			}
			set
			{
				if (value != base.Text)
				{
					// The master occurrence must be a Feature instance for ClearCachedName to be
					// reached. The getter reads Evaluation.Name, not this stored text.
					base.Text = value;
                    
					(Occurrence.GetMaster<IFeature>(Evaluation) as Feature).ClearCachedName();
				}
			}
		}
	}
}
