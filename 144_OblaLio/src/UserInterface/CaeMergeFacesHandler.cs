using System;

using OblaLio;
using OblaLio.Commands;
using OblaLio.Geometry;

using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.UICommands;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// An interaction handler to call ReplaceWithSingleFace.
	/// </summary>
	internal class CaeMergeFacesHandler : AbstractInteractionHandler, IToolGuide
	{
		/// <summary>
		/// Modal handling. The initial mode after Merge Faces is selected is Primary Select.
		/// </summary>
		public enum ToolMode
		{
			/// <summary>
			/// Primary Select gathers the main faces, while Alt Select routes later picks into the
			/// secondary selection that Complete passes to the merge command.
			/// </summary>
			PrimarySelect,
			AltSelect
		}

		/// <summary>
		/// Every tool session starts in Primary Select, and Select and Complete both put the mode
		/// back here.
		/// </summary>
		ToolMode mode = ToolMode.PrimarySelect;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="window"></param>
		public CaeMergeFacesHandler(IInteractionWindow window) : base(window)
		{
		}

		/// <summary>
		/// Allows enabling and disabling the handler.
		/// </summary>
		public override bool IsEnabled
		{
			get
			{
				return base.IsEnabled;
			}
			set
			{
				// Returning early when the state is unchanged stops the command handlers from
				// being added or removed twice.
				if (value == this.IsEnabled)
					return;
				base.IsEnabled = value;
				SetCommandHandlers(value); // to enable and disable the command handlers and show ToolGuide
                // Enabling subscribes to SelectionChanged and disabling unsubscribes, so at most
                // one subscription exists at a time.
                if (value)
                    Window.SelectionChanged += Window_SelectionChanged;
                else
                    Window.SelectionChanged -= Window_SelectionChanged;
			}
		}

		private void Window_SelectionChanged(object sender, SelectionEventArgs e)
		{
			// The mode check is deferred through the journal on the view's control, so the alt
			// flag is set again after the selection change has been processed.
			JournalManager.Instance.JournalBeginInvoke((System.Windows.Forms.Control)Window.ActiveView.Host.Control, new System.Windows.Forms.MethodInvoker(() =>
			{
				if (this.mode == ToolMode.AltSelect)
				{
					// Setting NextSelectionAlt again after each selection keeps every following
					// pick in Alt Select, not just the first one.
					Window.NextSelectionAlt = true;
				}
			}));
		}

		/// <summary>
		/// Excape cancels the dialog so users can Escape in the middle of using the tool
		/// without exiting the tool.
		/// </summary>
		/// <returns></returns>
		public bool ProcessEscape()
		{
			// Returning false leaves Escape unhandled here.
			return false;
		}

		/// <summary>
		/// Virtual function that may be overridden to check if a selection is valid.
		/// </summary>
		/// <param name="selection"></param>
		/// <returns></returns>
		public virtual bool IsValid(IEvaluation selection)
		{
			// must be a nom face
			if (selection is INominalFace)
				return true;
			// Only nominal faces are accepted, and anything else, including null, is rejected.
			return false;
		}

		#region IToolGuide Members

		/// <summary>
		/// Add buttons and handlers to this dialog in this function.
		/// </summary>
		/// <param name="dialog"></param>
		public void InitializeToolGuideDialog(IToolGuideDialog dialog)
		{
			// This Tool Guide has 3 buttons: Select, AltSelect, Complete.
			
			// Create the commands
			dialog.AddButton(UICommandManager.Instance.GetUICommand(nameof(CommandId.ToolGuideMergeFacesSelect)));
			// After this button is used, the following selected faces are added to the first face
			// and the Select button is no longer checked.
			dialog.AddButton(UICommandManager.Instance.GetUICommand(nameof(CommandId.ToolGuideMergeFacesAltSelect)));// the next selected faces will be added to the first face, the former button will be not checked
			dialog.AddButton(UICommandManager.Instance.GetUICommand(nameof(CommandId.ToolGuideMergeFacesComplete)));
		}

		/// <summary>
		/// True if you want to lock the dialog open after Enter is pressed.
		/// </summary>
		public bool Locked
		{
			get
			{
				return false; // no lock for this tool
			}
		}

		public event EventHandler Reset;

		/// <summary>
		/// Call this function to reset the dialog back to its initial state. This function
		/// raises the Reset event.
		/// </summary>
		public void OnReset()
		{
			if (Reset != null)
			{
				Reset(this, EventArgs.Empty);
			}
		}

		public string Hint()
		{
			// Outside Primary Select the tangent hint is shown whatever modifier keys are held.
			if (mode != ToolMode.PrimarySelect)
			{
				return HintResources.CaeMergeFacesTangentSelect;
			}
			else
			{
				// The modifier keys are checked before the Complete state, so holding Ctrl or Alt
				// overrides the completion hint.
				if (ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control))
				{
					return HintResources.CaeMergeFacesCtrlSelect;
				}
				else if (ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Alt))
				{
					return HintResources.CaeMergeFacesTangentSelect;
				}
				else if (UICommandManager.Instance.GetUICommand(nameof(CommandId.ToolGuideMergeFacesComplete)).Enabled)
				{
					return HintResources.CaeMergeFacesComplete;
				}
				else
				{
					return HintResources.CaeMergeFacesSelect;
				}
			}
		}

		#endregion

		#region UI Command Helpers

		/// <summary>
		/// Adds or removes the command handlers of the tool guide buttons.
		/// </summary>
		/// <param name="add"></param>
		private void SetCommandHandlers(bool add)
		{
			// If any commands disabled in this dialog are also used on other toolbars or have hotkey bindings
			// we must clear these handlers or they will be invoked after the dialog is closed.
			UICommandHelper.SetCommandHandlers(nameof(CommandId.ToolGuideMergeFacesSelect),    new UICommandEventHandler(this.ToolGuideMergeFacesSelect_Execute),    new EventHandler(this.ToolGuideMergeFacesSelect_Update),    add);
			// The same add flag is passed for all three commands so their handlers are attached
			// and detached together.
			UICommandHelper.SetCommandHandlers(nameof(CommandId.ToolGuideMergeFacesAltSelect), new UICommandEventHandler(this.ToolGuideMergeFacesAltSelect_Execute), new EventHandler(this.ToolGuideMergeFacesAltSelect_Update), add);
			UICommandHelper.SetCommandHandlers(nameof(CommandId.ToolGuideMergeFacesComplete),  new UICommandEventHandler(this.ToolGuideMergeFacesComplete_Execute),  new EventHandler(this.ToolGuideMergeFacesComplete_Update),	 add);
		}

		private void ToolGuideMergeFacesSelect_Execute(object sender, UICommandEventArgs e)
		{
			// Every command handler returns early when the tool is inactive, because these
			// commands can still reach this handler from other toolbars or hotkeys.
			if (!IsActive)
				return;
            
			mode = ToolMode.PrimarySelect;
			Window.NextSelectionAlt = false;
		}

		private void ToolGuideMergeFacesSelect_Update(object sender, EventArgs e)
		{
			if (!IsActive)
				return;
			UICommand c = (UICommand)sender;
			c.Checked = mode == ToolMode.PrimarySelect;
		}

		private void ToolGuideMergeFacesAltSelect_Execute(object sender, UICommandEventArgs e)
		{
			if (!IsActive)
				return;
			Window.NextSelectionAlt = true;
            mode = ToolMode.AltSelect;
		}

		private void ToolGuideMergeFacesAltSelect_Update(object sender, EventArgs e)
		{
			if (!IsActive)
				return;
			UICommand c = (UICommand)sender;
			c.Checked = mode == ToolMode.AltSelect;
		}

		private void ToolGuideMergeFacesComplete_Execute(object sender, UICommandEventArgs e)
		{
			if (!IsActive)
				return;
			// The mode is reset before the command is built, so even a failed merge leaves the
			// tool back in Primary Select.
			Window.NextSelectionAlt = false;
			mode = ToolMode.PrimarySelect;
			// Returning null is how TryCreate signals that the selection cannot be merged, and the
			// status bar then reports the error.
			ICommand command = ReplaceWithSingleFaceCommand.TryCreate(this.Window.RootContext, this.CurrentContext.Selection, this.CurrentContext.SecondarySelection);
			if (command != null)
			{
				Session.Current.ExecuteCommand(command);
			}
			else
			{
				Session.Current.StatusQueue.ReportStatus(ReplaceWithSingleFaceCommand.ErrorMessage, StatusMessageType.Default);
			}
		}

		private void ToolGuideMergeFacesComplete_Update(object sender, EventArgs e)
		{
			// Only Enable if something is selected
			UICommand c = (UICommand)sender;
			// Only the primary selection matters here, so Complete stays disabled while only
			// secondary faces are picked, and it is updated even when the tool is inactive.
			if (this.CurrentContext.Selection.Count > 0)
				c.Enabled = true;
			else
				c.Enabled = false;
		}
		#endregion
	}
}
