/*
 * Creates a manufacturing workpiece by handing nearly all work to a WorkpieceCreationHandler
 * created in the constructor. This handler supplies selection validity, hints, tree clicks, escape
 * handling and option panels. Enabling the tool turns the handler on and pushes the tool as a
 * selection post-filter, and disabling turns it off and pops the filter. Completion runs through a
 * named UI command, whose enabled state also decides whether completion is possible. Holding the
 * window's alternate-selection mode sends the next pick to the secondary bucket.
 */
using System;
using System.Windows;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;


namespace OblaLio.UserInterface
{
	internal class WorkpieceCreationTool : WindowTool, ISelectionPostFilter, IToolGuide, IHasToolHints, IHasToolOptions, ITreeHandler, ISupportToolComplete, ICustomSelectionBucket
    {
		readonly WorkpieceCreationHandler handler;

		public WorkpieceCreationTool(IInteractionWindow window)
			: base(window)
		{
			handler = new WorkpieceCreationHandler(window);
			completeCommandName = "ToolGuideMfgWorkpieceCreationComplete";
		}

        public override bool IsEnabled
        {
            get => base.IsEnabled;
            set
            {
                if(value == IsEnabled)
                    return;

                base.IsEnabled = value;

                EnableHandler(handler, value);

                if(value)
                {
                    // The flag is set only for the duration of the push. Any validity check made
                    // during the push therefore tells the handler that the filter is being
                    // installed.
                    using(new SetFlag(creatingSelectionFilter, true))
                    {
                        Window.PushSelectionPostFilter(this);
                    }
                }
                else
                {
                    Window.PopSelectionPostFilter(this);
                }
            }
        }

        public override SectionMode SupportedModes
        {
            get
            {
                return SectionMode.ThreeD;
            }
        }

        public override bool CancelInteraction()
        {
			var result = base.CancelInteraction();

			// Escape is still offered to the handler after the base cancels. The result is true if
			// either of them consumed it.
			if (handler.ProcessEscape())
				result = true;
            return result;
        }

        readonly Flag creatingSelectionFilter = new Flag();

        bool ISelectionPostFilter.IsValid(IEvaluation selection, bool preselection)
        {
            // Null and deleted evaluations are rejected before the handler is consulted.
            if(selection is null || selection.IsDeleted)
                return false;
			return this.handler.IsValid(selection, (bool)creatingSelectionFilter);
        }

		/// <summary> Supports automatic display of tool info </summary>
		void IToolGuide.InitializeToolGuideDialog(IToolGuideDialog dialog)
		{
            // The dialog is filled only when the current interaction handler implements the tool
            // guide. Otherwise it is left untouched.
            if(base.InteractionHandler is IToolGuide handler)
            {
                handler.InitializeToolGuideDialog(dialog);
            }
		}

		/// <summary> Indicates if the tool content should be protected from user actions </summary>
		public bool Locked
		{
			get { return false; }
		}

		/// <summary> Event for notification about tool reset</summary>
		public event EventHandler Reset;

		/// <summary> Raise Reset </summary>
		public void OnReset()
		{
			if (Reset != null)
				Reset(this, EventArgs.Empty);
		}

		/// <summary>This property implements IHasToolHints.Hint</summary>
		string IHasToolHints.Hint
		{
			get { return this.handler.Hint(); }
		}

		/// <summary>This method implements ITreeHandler.TreeClicked</summary>
		bool ITreeHandler.TreeClicked(IEvaluation obj) {
			return this.handler.TreeClicked(obj);
		}

		bool ISupportToolComplete.CanComplete
		{
			// Completion is possible exactly when the completion command is enabled, so the tool
			// and the command cannot disagree.
			get { return UICommands.UICommandManager.Instance.IsUICommandEnabled(completeCommandName, true); }
		}

		void ISupportToolComplete.Complete()
		{
			UICommands.UICommandManager.Instance.ExecuteUICommand(completeCommandName, false);
		}

		string ISupportToolComplete.CompleteCommandName
		{
			get { return completeCommandName; }
		}

		private string completeCommandName;

		/// <summary>
		/// In alternate-selection mode picks go to the secondary bucket and control selection is
		/// switched off. Otherwise picks go to the primary bucket with control selection on.
		/// </summary>
		SelectionBucket ICustomSelectionBucket.NextSelectionBucket => Window.NextSelectionAlt ? SelectionBucket.Secondary : SelectionBucket.Primary;

		bool? ICustomSelectionBucket.ControlSelection => !Window.NextSelectionAlt;

		/// <summary>
		/// No fixed panel is supplied, because the handler fills the dynamic options panel through
		/// InitializeToolOptions.
		/// </summary>
		UserControl IHasToolOptions.OptionsPanel => null;

		string IHasToolOptions.OptionsPanelName => Properties.Resources.MfgWorkpieceToolOptionsTitle;

		public event EventHandler PanelChanged;

		private void OnPanelChanged(EventArgs e)
		{
			if (PanelChanged != null)
			{
				PanelChanged(this, e);
			}
		}

		public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
		{
			handler.InitializeToolOptions(optionsPanel, enable);
		}
	}
}
