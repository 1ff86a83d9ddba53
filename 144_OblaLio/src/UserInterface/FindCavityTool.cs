/*
 * A mesh tool with FindCavityHandler as its handler. It reports the "FindFacetsCavity" command
 * name and has no gesture hints and no primary or expanded options. Its extended options group is
 * built around the handler and listens to the group's max opening input, and it is unhooked and
 * disposed when options are disabled.
 */
using System;
using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UICommands;
using System.Linq;
namespace OblaLio.UserInterface
{
	class FindCavityTool : BaseMeshTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo
	{

		#region Old PropertyView
		/// <summary>
		/// Exists only between an enable and a disable call of InitializeExtendedOptions.
		/// </summary>
		public HudFindCavityToolExtendedOptionsGroup thicknessToolExtendedOptionsGroup;
		#endregion

		#region PropertyView Guide implementation
		public override string CommandName
		{
			get
			{
				return "FindFacetsCavity";
			}
		}

		public override string ToolState
		{
			get
			{
				return string.Empty;
			}
		}

		public override IList<UICommand> GestureHints
		{
			get
			{
				return Collections.EmptyCollection<UICommand>.Default.ToList();
			}
		}

		public override void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
		{
			if (enable)
			{
				// The as-cast yields null if Handler was replaced by another type. The constructor
				// sets a FindCavityHandler.
				FindCavityHandler handler = Handler as FindCavityHandler;
				thicknessToolExtendedOptionsGroup = new HudFindCavityToolExtendedOptionsGroup(extended, handler);
				thicknessToolExtendedOptionsGroup.AddInputControls(extended);
				// The group's own method handles the input's changes. The tool forwards nothing
				// itself.
				thicknessToolExtendedOptionsGroup.maxOpeningInput.ValueChanged += new EventHandler(thicknessToolExtendedOptionsGroup.SpaceSamplingInput_ValueChanged);
			}
			else
			{
				// A new delegate still unsubscribes because delegates compare by target and
				// method. It must run before Dispose while the group still exists.
				thicknessToolExtendedOptionsGroup.maxOpeningInput.ValueChanged -= new EventHandler(thicknessToolExtendedOptionsGroup.SpaceSamplingInput_ValueChanged);
				thicknessToolExtendedOptionsGroup.Dispose();
				thicknessToolExtendedOptionsGroup = null;
			}
		}

		public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
		{
		}

		public override void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
		{
		}
		#endregion

		public FindCavityTool(IInteractionWindow window) : base(window)
		{
			Handler = new FindCavityHandler(window);
		}
	}
}
