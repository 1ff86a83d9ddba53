/*
 * A fix tool built on MeshHolesHandler. It offers two fill choices as command combos: patch or cap
 * in the extended options, and together or separately in the expanded options. Each combo starts
 * at the index that matches the handler's current FillOption1 or FillOption2. Pickbox selections
 * are turned into boundary loops: picked mesh points go to MeshBodyHelper, and the loop points it
 * returns become the new selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.UICommands;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
	internal class MeshHolesTool : BaseFixTool<MeshHolesHandler>, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo
	{
		/// <summary>
		/// The four commands are looked up by name once in the constructor and reused for every
		/// combo the tool builds.
		/// </summary>
		private readonly UICommand holesPatchCommand;
		private readonly UICommand holesCapCommand;
		private readonly UICommand holesTogetherCommand;
		private readonly UICommand holesSeparatelyCommand;

		public MeshHolesTool(IInteractionWindow window) : base(window)
		{
			holesPatchCommand = UICommandManager.Instance.GetUICommand("MeshHolesPatch");
			holesCapCommand = UICommandManager.Instance.GetUICommand("MeshHolesCap");
			holesTogetherCommand = UICommandManager.Instance.GetUICommand("MeshHolesTogether");
			holesSeparatelyCommand = UICommandManager.Instance.GetUICommand("MeshHolesSeparately");
		}

		#region PropertyView Guide implementation

		public string CommandName
		{
			get
			{
				return "AdditiveMfgHolesTool";
			}
		}

	    public string ToolState
		{
			get
			{
                return string.Empty;		   
			}
		}

		public IList<UICommand> GestureHints
		{
			get
			{
				return Collections.EmptyCollection<UICommand>.Default.ToList();
			}
		}

		private bool _isExpanded;
		public bool IsExpanded
		{
			get
			{
				return _isExpanded;
			}
			set
			{
				if (_isExpanded == value)
					return;
				_isExpanded = value;
			}
		}

		/// <summary>
		/// Only the enable call builds anything. Disabling creates and releases nothing here.
		/// </summary>
		public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
		{
			if (enable)
			{
				var root = extended.CreateGroup(true);
				// Collection order fixes the combo indices: patch is 0 and cap is 1.
				var commands = new System.Collections.ObjectModel.Collection<UICommand>() { this.holesPatchCommand, this.holesCapCommand };
				var comboExtendedOption = root.CreateCommandListInput(root.SubItems, () => "", commands, this, 0, 0, false);
				comboExtendedOption.UpdateItems(commands);
                // Cap selects index 1 and Patch selects index 0. Any other FillOption1 value
                // leaves the combo index unset.
                if (this.Handler.FillOption1 == MeshBodyHelper.FillOption1.Cap)
                    comboExtendedOption.UpdateIndex(commands.IndexOf(this.holesCapCommand));
                else if (this.Handler.FillOption1 == MeshBodyHelper.FillOption1.Patch)
                    comboExtendedOption.UpdateIndex(commands.IndexOf(this.holesPatchCommand));
			}
		}

		public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
		{
			if (enable)
			{
				var root = expandedOptionsPanel.CreateGroup(true);
				// Together is index 0 and separately is index 1, in the same order as this list.
				var commands = new System.Collections.ObjectModel.Collection<UICommand>() { this.holesTogetherCommand, this.holesSeparatelyCommand };
				var comboExtendedOption = root.CreateCommandListInput(root.SubItems, () => "", commands,this, 0, 0, false);
				comboExtendedOption.UpdateItems(commands);
                // Together or Separately picks the matching index. Other FillOption2 values leave
                // the index unset.
                if (this.Handler.FillOption2 == MeshBodyHelper.FillOption2.Together)
                    comboExtendedOption.UpdateIndex(commands.IndexOf(this.holesTogetherCommand));
                else if (this.Handler.FillOption2 == MeshBodyHelper.FillOption2.Separately)
                    comboExtendedOption.UpdateIndex(commands.IndexOf(this.holesSeparatelyCommand));
			}
		}

		public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
		{

		}
        #endregion

        #region Hole Selection

        public override ICollection<SelectionPoint> UpselectPickbox(ICollection<SelectionPoint> selection)
        {
            // Targets that are not mesh points are dropped before the loop search.
            var meshPoints = selection.Select(s => s.Target).OfType<IMeshPoint>().ToList();

            // check for holes along a mesh for loop selections
            ICollection<IMeshPoint> meshBoundary = new List<IMeshPoint>();
            // The initial empty list is replaced by the out value from the helper.
            MeshBodyHelper.GetBoundaryLoopFromSelection(meshPoints, out meshBoundary);

            List<SelectionPoint> applicableSelections = new List<SelectionPoint>();

            // Each boundary point is wrapped with null SelectionInfo, so the original pick details
            // are not carried over. When no loop is found, the result is empty.
            applicableSelections.AddRange(meshBoundary.Select(l => new SelectionPoint(l, null)));
            return applicableSelections;
        }
        #endregion
    }
}
