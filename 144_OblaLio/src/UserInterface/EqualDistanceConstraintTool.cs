/*
 * Equal-distance constraint tool that plugs an equal-distance handler into the base tool. It reads
 * the handler's mode to choose the selection bucket and the hint text. Targets go to the primary
 * bucket and anchors to the secondary one.
 */
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UICommands;
using DevComponents.DotNetBar;


namespace OblaLio.UserInterface
{
	internal class EqualDistanceConstraintTool : ConstraintTool, IHasToolHints, ICustomSelectionBucket
	{
		public EqualDistanceConstraintTool(IInteractionWindow window)
			: base(window, DCMConstraintType.dcmConstraintEqualDistance)
		{
			Handler = new EqualDistanceConstraintHandler(window);
			SetHandler(Handler);
		}

		private static UICommand GetUICommand(string commandName)
		{
			return UICommandManager.Instance.GetUICommand(commandName);
		}

		public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
		{
		}

		/// <summary>
		/// Returns true only when a handler exists and it accepted the cancel.
		/// </summary>
		public override bool CancelInteraction()
		{
			if (handler != null && handler.CancelInteraction())
				return true;
			return false;
		}

		public SelectionBucket NextSelectionBucket => ((EqualDistanceConstraintHandler)Handler).Mode == EqualDistanceConstraintHandler.ToolMode.PickingTargets
				? SelectionBucket.Primary
				: SelectionBucket.Secondary;

		public bool? ControlSelection => null;

		string IHasToolHints.Hint
		{
			get
			{
				// The hint asks for the first or the second pick, depending on whether any targets
				// or anchors are already selected; any other mode gives an empty hint.
				switch (((EqualDistanceConstraintHandler)Handler).Mode)
				{
					case EqualDistanceConstraintHandler.ToolMode.PickingTargets:
						return ((EqualDistanceConstraintHandler)Handler).TargetSelections.Count == 0
								? Resources.SelectFirstTargetGeom
								: Resources.SelectSecondTargetGeom;
					case EqualDistanceConstraintHandler.ToolMode.PickingAnchors:
						if (((EqualDistanceConstraintHandler)Handler).AnchorSelections.Count != 0)
						{
							return Resources.SelectSecondAnchorGeom;
						}
						else
						{
							return Resources.SelectFirstAnchorGeom;
						}
					default:
						return string.Empty;
				}
			}
		}
	}
}
