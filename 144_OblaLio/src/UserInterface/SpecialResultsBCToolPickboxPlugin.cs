/*
 * Adapts pickbox selection for the special-results boundary-condition tool. When the tool's
 * condition type is Mapping, picked faces and mesh points are replaced by their parents. After
 * every pickbox selection the tool is told that its selection changed.
 */
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.UserInterface
{
	internal class SpecialResultsBCToolPickboxPlugin : PickboxPlugin
	{
		private readonly SpecialResultsBCTool tool;

		public SpecialResultsBCToolPickboxPlugin(SpecialResultsBCTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate)
			: base(tool, pickBoxFilter, showDelegate, true)
		{
			this.tool = tool;
		}

		protected override ICollection<SelectionPoint> Upselect(ICollection<SelectionPoint> selection)
		{
			// Lifting happens only for Mapping. For other types, or when no face or mesh point is
			// picked, the selection is returned as it came.
			if (selection.Any(s => tool.BcType == BoundaryConditionType.Mapping && (s.Target is INominalFace || s.Target is IMeshPoint)))
				return selection.Select(s => s.Target is IMeshPoint || s.Target is INominalFace ? new SelectionPoint(s.Target.Parent, s.SelectionInfo) : s).Distinct().ToList();

			return selection;
		}

		protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
		{
			base.Select(pickBox, originalSelection, pickboxSelection);

			// Runs after the base selection, so the tool sees the updated selection.
			tool.HandleSelectionChanged();
		}
	}
}
