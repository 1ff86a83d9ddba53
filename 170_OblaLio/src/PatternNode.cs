/*
 * Shows a pattern as a leaf node with a fixed label and no children. The context menu offers a
 * pattern update when a fill-pattern generator is stored on the pattern, a cutout toggle when the
 * pattern has sheet-metal behaviour, and then delete and rename. The icon follows the visibility
 * State.
 */
using Resources = OblaLio.Properties.Resources;
using OblaLio.Collections;
using OblaLio.UICommands;
using OblaLio.UserInterface;

using System.Collections.Generic;
using System.Windows.Forms;

namespace OblaLio
{
  class PatternNode : EvaluationNode<IPattern>
  {
    public PatternNode(StructureTreeView treeView, IPattern obj) : base(treeView, obj) { }

    public override ICollection<IEvaluation> GetChildren()
    {
      return EmptyCollection<IEvaluation>.Default;
    }

    public override bool CanHaveChildren
    {
      get { return false; }
    }

    public override void MenuOpening(MenuEventArgs e, int index)
    {
      // The menu target comes from the event arguments, not from Evaluation; if the target is not
      // a pattern, both pattern-specific items are skipped.
      IPattern pattern = e.Target as IPattern;
      if (pattern != null)
      {
        FillPatternGenerator gen = PatternBaseHelper.GetStoredGenerator<FillPatternGenerator>(pattern);
        if (gen != null)
        {
          e.InsertMenuItem(index++, "UpdatePattern");
        }

        //Feature: Cutout Patterns
        if (SheetMetal.SheetMetalBehavior.GetBehavior(pattern) != null)
        {
          e.InsertMenuItem(index++, "ToggleCutoutPattern");
        }
      }

      NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);
      // Unlike the other nodes, this node never cancels its menu, even when no item was inserted.
      e.Cancel = false;
    }

    protected override bool UpdateCore(UpdateChildren updateChildren, IPattern evaluation, IInteractionContext nativeContext)
    {
      base.UpdateCore(updateChildren, evaluation, nativeContext);
      Text = Resources.PatternLabel;
      // The node is marked checked on every update.
      Checked = true;

      return true;
    }

		public override int GetImage(out int overlay)
		{
			overlay = -1;
			CheckState state = State;
			if (state == CheckState.No)
				return StructureViewImages.PatternDimmed;
			if (state == CheckState.NoByLayer || state == CheckState.NoAndNoByLayer)
				return StructureViewImages.PatternDimmedByLayer;
			return StructureViewImages.Pattern;
		}
  }
}
