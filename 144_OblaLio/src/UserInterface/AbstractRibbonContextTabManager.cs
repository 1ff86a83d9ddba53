/*
 * Base class for a ribbon context tab that follows the active window's selection of one evaluation
 * type. A selection watcher recomputes IsEditing when the filtered selection changes. The tab
 * command's update handler then shows, activates or hides the tab, based on that flag and on
 * whether the active tool is of the tool type. Subclasses decide whether two evaluations can be
 * edited together, fill their controls from the first selected one, and call InitializeCommands to
 * attach or detach the update handler.
 */
namespace OblaLio.UserInterface
{
	using UICommands;
	using Collections;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Ribbon;
	
	internal abstract class AbstractRibbonContextTabManager<TEval, TTool> where TEval : class, IEvaluation where TTool : class, IInteractionTool
	{
		readonly List<TEval> lastSelection = new List<TEval>();

		readonly string tabUICommandName;

		UICommand tabUICommand;

		WatchSelection watchSelection;


		protected AbstractRibbonContextTabManager(string tabUICommandName)
		{
			this.tabUICommandName = tabUICommandName;
			this.watchSelection = new WatchSelection((a, b) => this.SelectionChanged());
		}

		public bool IsEditing { get; protected set; }

		public bool IsEnabled
		{
			protected get
			{
				// Reading the property forces an update of the tab command before returning its
				// visibility.
				this.TabUICommand.OnUpdate(null, UICommandOnUpdateEventArgs.CreateFromAllUpdaters());

				return this.TabUICommand.Visible;
			}
			set
			{
				// Only setting true has an effect, which clears IsEditing; setting false is
				// ignored.
				if (value)
				{
					this.IsEditing = false;
				}
			}
		}


		protected virtual void InitializeCommands(bool add)
		{
			if (add)
			{
				this.TabUICommand.Update += this.ribbonTabCommand_Update;
			}
			else
			{
				this.TabUICommand.Update -= this.ribbonTabCommand_Update;
			}
		}

		void ribbonTabCommand_Update(object sender, EventArgs e)
		{
			IInteractionWindow window = Window;

			bool ribbonActive = window != null && window.ActiveTool is TTool;
			bool toolEditing = window != null && this.IsEditing;
			// An active tool of the tool type takes precedence, so the tab is activated as a
			// create tab rather than shown for editing.
			if (ribbonActive && toolEditing)
			{
				toolEditing = false;
			}

			var command = this.TabUICommand;
			var callingCommand = (UICommand) sender;

			if (ribbonActive)
			{
				callingCommand.Text = Properties.Resources.ShtCreateTabLabel;
			}
			else
			{
				callingCommand.Text = Properties.Resources.ShtEditTabLabel;
			}

			if (ribbonActive)
			{
				if (!command.Checked)
					RibbonManager.Instance.ActivateRibbonTab(command, true, true, false);
			}
			else if (toolEditing)
			{
				if (!command.Visible)
					RibbonManager.Instance.SetRibbonTabVisibility(command, true, true);
			}
			else
			{
				if (command.Visible)
				{
					if (RibbonManager.Instance.GetActiveRibbonTab() == command)
						RibbonManager.Instance.ActivateRibbonTab(RibbonManager.Instance.PreviousRibbonTabCommand, true, false, false);
					RibbonManager.Instance.ActivateRibbonTab(command, false, true, false);
				}
			}
		}

		void SelectionChanged()
		{
			IInteractionWindow window = Window;
			if (window == null)
			{
				this.IsEditing = false;

				return;
			}

			TEval[] evals = window.RootContext.FilterSelection<TEval>().ToArray();
			// An unchanged selection leaves IsEditing and the controls as they are.
			if (CollectionHelper.Equals(this.lastSelection, evals))
				return;

			this.lastSelection.Clear();
			this.lastSelection.AddRange(evals);

			if (this.CanEdit(evals.ToArray()))
			{
				this.IsEnabled = true;

				this.IsEditing = true;

				this.PopulateForSelectedObject(evals[0]);
			}
			else
			{
				this.IsEditing = false;
			}
		}

		bool CanEdit(TEval[] evals)
		{
			if (evals.Length == 0)
				return false;
			if (evals.Length == 1)
				return true;

			// Compares neighbours only, so with evaluations A, B and C the checks are A with B and
			// then B with C.
			for (int i = 0; i < evals.Length - 1; i++)
			{
				if (!HaveSameParameters(evals[i], evals[i + 1]))
					return false;
			}

			return true;
		}


		protected abstract void PopulateForSelectedObject(TEval eval);

		protected abstract bool HaveSameParameters(TEval evalA, TEval evalB);

		protected abstract void InitializeControls(bool add);


		protected static IInteractionWindow Window
		{
			get { return InteractionWindow.ActiveWindow; }
		}

		protected UICommand TabUICommand
		{
			get
			{
				if (this.tabUICommand == null)
				{
					this.tabUICommand = UICommandManager.Instance.GetUICommand(this.tabUICommandName);
				}

				return this.tabUICommand;
			}
		}

	}
}
