/*
 * Handles the Update and Execute events for the block, standard-hole and CAE repair commands of
 * the command container. Each Update handler sets its command's Enabled, Checked, Visible or Text
 * from the active window, active tool, selection, document units or license. Most Execute handlers
 * install a new interaction tool on the active window through SetToolCommand.Execute, usually
 * labelled with the command's text. The two standard-hole edits instead run a session command
 * built from the current selection. Block library imports go through a journal action created in
 * InitializeSymbolJournalActions, and the library commands add or remove paths in BlockManager's
 * external symbol file list.
 */
#pragma warning disable 1634, 1691
#pragma warning disable 162
#pragma warning disable 429

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Journal;
using OblaLio.Properties;
using OblaLio.Ribbon;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Numeric;

namespace OblaLio
{
	using Component = System.ComponentModel.Component;
	public partial class CoreCommandContainer : Component
	{
		/// <summary>
		/// Asks the window's block manager for an insert-symbol command for the given block, wired
		/// to this container's block-selection handlers, and wraps it in a large-image button.
		/// Returns null when no command is produced; the out command then holds whatever
		/// TryGetInsertSymbolCommand assigned.
		/// </summary>
		private ButtonItem MakeBlockButton(IInteractionWindow window, IEvalContext context, Pair<bool, Pair<IMoniker<IBlock>, string>> block, int index, out UICommand command)
		{
			UICommand uiCommand;
			ButtonItem buttonItem;
			if (!window.BlockManager.TryGetInsertSymbolCommand(0, 0, context, block, new UICommandEventHandler(this.selectBlockCommand_Execute), new EventHandler(this.selectBlockCommand_Update), out command))
			{
				return null;
			}
			uiCommand = command;
			buttonItem = new TruncatedButtonItem();

			buttonItem.Style = eDotNetBarStyle.StyleManagerControlled;
			buttonItem.ButtonStyle = eButtonStyle.ImageAndText;
			buttonItem.ImagePosition = eImagePosition.Top;
			buttonItem.Stretch = false;
			// The button name is the command name plus a suffix, so a command named "Gear" yields
			// "GearButtonItem".
			buttonItem.Name = string.Concat(command.CommandName, "ButtonItem");
			buttonItem.Tag = UICommandFormatAttributes.LargeImage;
			buttonItem.CanCustomize = false;
			(buttonItem as TruncatedButtonItem).MaxTextLength = 12;
			// Binds the button to the command so the command manager drives its text, image and
			// state from then on.
			UICommandManager.Instance.SetUICommand(buttonItem, uiCommand);
			return buttonItem;
		}

		/// <summary>
		/// Does nothing unless there is an active window with a current block. It then starts the
		/// same InsertBlockTool as the Insert command and uses blockInsertCommand's text as the
		/// label rather than the sender's.
		/// </summary>
		private void blockGalleryCommand_Execute(object sender, UICommandEventArgs e)
		{
			IInteractionWindow activeWindow = this.ActiveWindow;
			if (activeWindow == null)
			{
				return;
			}
			if (activeWindow.BlockManager.CurrentBlock == null)
			{
				return;
			}
			UICommand uICommand = (UICommand)sender;
			SetToolCommand.Execute(this.ActiveWindow, new InsertBlockTool(this.ActiveWindow), this.blockInsertCommand.Text);
		}

		/// <summary>
		/// Switches the command between its Create and Edit forms, depending on whether a block
		/// instance is selected for editing.
		/// </summary>
		private void blockCreateCommand_Update(object sender, EventArgs e)
		{
			MainForm instance = MainForm.Instance;
			if (instance == null)
			{
				return;
			}
			UICommand uICommand = sender as UICommand;
			IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
			if (activeWindow == null)
			{
				// With no active window the command is both disabled and unchecked.
				uICommand.Checked = uICommand.Enabled = false;
				return;
			}
			uICommand.Enabled = true;
			uICommand.Checked = this.ActiveTool is CreateBlockTool;
			// Without a root context the Create/Edit form is left as it was.
			if (activeWindow.RootContext == null)
			{
				return;
			}
			if (BlockUIHelper.GetSelectedBlockInstanceForEdit(activeWindow) == null)
			{
				// Text and image are written only when the text actually differs, so the ribbon
				// relayout below runs once per switch and not on every update pass.
				if (uICommand.Text != Resources.Create)
				{
					uICommand.Text = Resources.Create;
					// The image is loaded on first use and kept in the field for later switches.
					if (this.createBlockImage == null)
					{
						this.createBlockImage = ImageResources.BlockCreate;
					}
					uICommand.Image = this.createBlockImage;
					// A change of text and image can resize the button, so the Blocks ribbon bar
					// and its parent lay out again.
					instance.BlocksRibbonBar.RecalcLayout();
					instance.BlocksRibbonBar.Parent.PerformLayout();
				}
			}
			else if (uICommand.Text != Resources.Edit)
			{
				uICommand.Text = Resources.Edit;
				if (this.editBlockImage == null)
				{
					this.editBlockImage = ImageResources.BlockEdit;
				}
				uICommand.Image = this.editBlockImage;
				instance.BlocksRibbonBar.RecalcLayout();
				instance.BlocksRibbonBar.Parent.PerformLayout();
			}
		}

		/// <summary>
		/// Passes whatever GetSelectedBlockInstanceForEdit returns, null included, to
		/// CreateBlockTool. The command's current text, Create or Edit as set by the update
		/// handler, labels the tool.
		/// </summary>
		private void blockCreateCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			IBlockInstance selectedBlockInstanceForEdit = BlockUIHelper.GetSelectedBlockInstanceForEdit(InteractionWindow.ActiveWindow);
			SetToolCommand.Execute(this.ActiveWindow, new CreateBlockTool(this.ActiveWindow, selectedBlockInstanceForEdit), uICommand.Text);
		}

		private void blockInsertCommand_Update(object sender, EventArgs e)
		{
			IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
			UICommand uICommand = sender as UICommand;
			if (activeWindow == null)
			{
				uICommand.Checked = uICommand.Enabled = false;
				return;
			}
			// Checked whenever an InsertBlockTool is active, including one started from the block
			// gallery.
			uICommand.Checked = this.ActiveTool is InsertBlockTool;
			uICommand.Enabled = true;
		}

		private void blockInsertCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			SetToolCommand.Execute(this.ActiveWindow, new InsertBlockTool(this.ActiveWindow), uICommand.Text);
		}

		private void blockImportCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			if (this.ActiveWindow == null)
			{
				uICommand.Enabled = false;
				return;
			}
			uICommand.Enabled = true;
		}

		/// <summary>
		/// Lets the user pick several files at once; a null result returns without doing anything.
		/// </summary>
		private void blockImportCommand_Execute(object sender, UICommandEventArgs e)
		{
			if (this.ActiveWindow == null)
			{
				return;
			}
			string[] array = FileOptionsControl.BrowseForFile(delegate(OpenFileDialogEx dialog)
			{
				dialog.Multiselect = true;
			});
			if (array == null)
			{
				return;
			}
			// Hands the chosen paths to the journal action set up in
			// InitializeSymbolJournalActions, which must have run first because this field is null
			// until then.
			this.insertSymbolLibraryAction.OnExecute(array);
		}

		/// <summary>
		/// Looks up each journal action by name and creates, wires and registers it only when the
		/// lookup finds nothing. A repeated call therefore reuses the registered actions and never
		/// attaches a handler twice. An action that was already registered under the name does not
		/// get this container's handler attached here.
		/// </summary>
		internal void InitializeSymbolJournalActions()
		{
			this.insertSymbolLibraryAction = (JournalManager.Instance.JournalActionManager.FindName("InsertExternalSymbolLibrary") as JournalExecutableAction);
			if (this.insertSymbolLibraryAction == null)
			{
				this.insertSymbolLibraryAction = new JournalExecutableAction("InsertExternalSymbolLibrary", false);
				this.insertSymbolLibraryAction.Execute += new JournalActionEventHandler(this.insertSymbolLibraryAction_Execute);
				JournalManager.Instance.JournalActionManager.Add(this.insertSymbolLibraryAction);
			}
			// The lookup name matches the name the action is registered under below, so a repeated
			// call reuses the action added by this method.
			this.selectSymbolLibraryAction = (JournalManager.Instance.JournalActionManager.FindName("SelectSymbolActions") as JournalExecutableAction);
			if (this.selectSymbolLibraryAction == null)
			{
				this.selectSymbolLibraryAction = new JournalExecutableAction("SelectSymbolActions", false);
				this.selectSymbolLibraryAction.Execute += new JournalActionEventHandler(this.selectSymbolLibraryAction_Execute);
				JournalManager.Instance.JournalActionManager.Add(this.selectSymbolLibraryAction);
			}
		}

		/// <summary>
		/// Journal handler for library imports; it needs an active window and at least one path
		/// parameter.
		/// </summary>
		private void insertSymbolLibraryAction_Execute(object sender, JournalActionEventArgs e)
		{
			if (this.ActiveWindow == null)
			{
				return;
			}
			if (e.Parameters == null || e.Parameters.Length < 1)
			{
				return;
			}
			string[] parameters = e.Parameters;
			// While a journal is running, the recorded paths are passed through
			// ConvertArrayToRightPaths before use.
			if (JournalManager.Instance.IsJournalRunning)
			{
				parameters = JournalHelper.ConvertArrayToRightPaths(parameters);
			}
			string[] array = parameters;
			for (int i = 0; i < array.Length; i++)
			{
				string doc = array[i];
				// Paths already listed in ExternalSymbolFiles are skipped rather than added again.
				if (!BlockManager.ExternalSymbolFiles.Contains(doc))
				{
					BlockManager.AddDocPath(doc);
				}
			}
		}

		private void blockEditTabItemGroupCommand_Update(object sender, EventArgs e)
		{
			IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
		}

		/// <summary>
		/// Keeps the block-edit ribbon tab in step with whether a CreateBlockTool is active, and
		/// returns early when the tab's Checked state already matches.
		/// </summary>
		private void blockEditRibbonTabCommand_Update(object sender, EventArgs e)
		{
			if (InteractionWindow.ActiveWindow == null)
			{
				return;
			}
			bool creatingBlock = this.ActiveTool is CreateBlockTool;
			if (creatingBlock == this.blockEditRibbonTabCommand.Checked)
			{
				return;
			}
			// When create mode ends while the block-edit tab is showing, the previous tab is
			// activated first, before the block-edit tab is switched off on the next line.
			if (!creatingBlock && RibbonManager.Instance.GetActiveRibbonTab() == this.blockEditRibbonTabCommand)
			{
				RibbonManager.Instance.ActivateRibbonTab(RibbonManager.Instance.PreviousRibbonTabCommand, true, false, false);
			}
			RibbonManager.Instance.ActivateRibbonTab(this.blockEditRibbonTabCommand, creatingBlock, true, false);
		}

		private void blockEditToolCloseCommand_Update(object sender, EventArgs e)
		{
		}

		private void blockEditToolCloseCommand_Execute(object sender, UICommandEventArgs e)
		{
			// Closing the block editor returns the window to the normal selection tool, labelled
			// with the Select command's text.
			SetToolCommand.Execute(this.ActiveWindow, new SelectionTool(this.ActiveWindow, SelectionToolMode.Normal), UICommandHelper.SelectCommand.Text);
		}

		private void blockRemoveCommand_Execute(object sender, UICommandEventArgs e)
		{
		}

		private void blockRemoveCommand_Initialize(object sender, UICommandEventArgs e)
		{
		}

		/// <summary>
		/// Writes Enabled only when it has to change: the command is off without a window or with
		/// no external libraries, and on otherwise. For example, a Count of 0 while enabled sets it
		/// to false; a Count of 3 while enabled leaves it alone.
		/// </summary>
		private void blockRemoveCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			bool enabled = uICommand.Enabled;
			if (this.ActiveWindow == null)
			{
				if (enabled)
				{
					uICommand.Enabled = false;
				}
				return;
			}
			bool noLibraries = BlockManager.ExternalSymbolFiles.Count < 1;
			if (noLibraries && enabled)
			{
				uICommand.Enabled = false;
				return;
			}
			if (!noLibraries && !enabled)
			{
				uICommand.Enabled = true;
			}
		}

		/// <summary>
		/// Removes the library whose path is stored in the command's Tag. This requires an active
		/// window, a root context and a live, undeleted evaluation object.
		/// </summary>
		private void removeLibraryCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			IInteractionWindow activeWindow = this.ActiveWindow;
			if (activeWindow == null)
			{
				return;
			}
			if (activeWindow.RootContext == null)
			{
				return;
			}
			IEvaluation context = activeWindow.Object;
			if (context == null || context.IsDeleted)
			{
				return;
			}
			// Tag must hold a string or null; null or empty ends the handler.
			string libraryPath = (string)uICommand.Tag;
			if (string.IsNullOrEmpty(libraryPath))
			{
				return;
			}
			// Only paths currently in the external list are removed, so a stale Tag does nothing.
			if (BlockManager.ExternalSymbolFiles.Contains(libraryPath))
			{
				BlockManager.RemoveDocPath(libraryPath);
			}
		}

		private void removeLibraryCommand_Update(object sender, EventArgs e)
		{
		}

		private void editSelectedBlockCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			IBlockInstance blockInstance;
			bool enabled = BlockUIHelper.IsEditSelectedBlockCommandEnabled(out blockInstance);
			// Visibility and enablement follow the same test, so the command is hidden whenever it
			// cannot run.
			uICommand.Visible = (uICommand.Enabled = enabled);
		}

		private void editSelectedBlockCommand_Execute(object sender, UICommandEventArgs e)
		{
			IBlockInstance iblockInstance;
			// The helper is asked again rather than relying on the state set by the last update
			// pass.
			if (!BlockUIHelper.IsEditSelectedBlockCommandEnabled(out iblockInstance))
			{
				return;
			}
			IEvaluation singleSelection = iblockInstance;
			// The instance becomes the root context's single selection before CreateBlockTool is
			// started on it.
			InteractionWindow.ActiveWindow.RootContext.SingleSelection = singleSelection;
			UICommand uICommand = (UICommand)sender;
			SetToolCommand.Execute(this.ActiveWindow, new CreateBlockTool(this.ActiveWindow, iblockInstance), uICommand.Text);
		}

		private void standardHoleToolCommand_Execute(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			SetToolCommand.Execute(this.ActiveWindow, new StandardHoleTool(this.ActiveWindow), uICommand.Text);
		}

		private void standardHoleToolCommand_Update(object sender, EventArgs e)
		{
			// With no active document, noLengthScale is false and only the geometry test applies.
			// With a document whose length scale is None, the tool is disabled even when geometry
			// exists.
			bool noLengthScale = this.ActiveDocument != null && DocumentUnitHelper.GetDocumentLengthScale(DocManager.Instance.GetContext(this.ActiveDocument)) == LengthScale.None;
			UICommand uICommand = (UICommand)sender;
			uICommand.Enabled = (!this.UpdateInfo.IsGeometryEmpty && !noLengthScale);
			uICommand.Checked = (this.ActiveTool is StandardHoleTool);
		}

		private void standardHoleIdentifyToolCommand_Execute(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			SetToolCommand.Execute(this.ActiveWindow, new StandardHoleIdentifyTool(this.ActiveWindow), uICommand.Text);
		}

		private void standardHoleIdentifyToolCommand_Update(object sender, EventArgs e)
		{
			// Uses the same enable rule as the standard hole tool.
			bool noLengthScale = this.ActiveDocument != null && DocumentUnitHelper.GetDocumentLengthScale(DocManager.Instance.GetContext(this.ActiveDocument)) == LengthScale.None;
			UICommand uICommand = (UICommand)sender;
			uICommand.Enabled = (!this.UpdateInfo.IsGeometryEmpty && !noLengthScale);
			uICommand.Checked = (this.ActiveTool is StandardHoleIdentifyTool);
		}

		private void reverseStandardHoleCommand_Execute(object sender, EventArgs e)
		{
			IInteractionWindow activeWindow = this.ActiveWindow;
			if (activeWindow == null)
			{
				return;
			}
			IInteractionContext context = activeWindow.RootContext;
			if (context == null)
			{
				return;
			}
			ICollection<INominalHole> nominalHoles;
			// The selection must yield nominal holes, the same test the update handler applies.
			// The change runs as a session command rather than as an interactive tool.
			if (ReverseStandardHoleCommand.TryGetArguments(context.Selection, out nominalHoles))
			{
				Session.Current.ExecuteCommand(new ReverseStandardHoleCommand(activeWindow, nominalHoles));
			}
		}

		private void reverseStandardHoleCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			bool canReverse = false;
			IInteractionContext activeRootContext = this.ActiveRootContext;
			if (activeRootContext != null)
			{
				ICollection<INominalHole> nominalHoles;
				// Enabled only when the active root context's selection produces arguments for the
				// reverse command.
				canReverse = ReverseStandardHoleCommand.TryGetArguments(activeRootContext.Selection, out nominalHoles);
			}
			uICommand.Enabled = canReverse;
		}

		private void removeStandardHoleAssociationCommand_Execute(object sender, EventArgs e)
		{
			IInteractionWindow activeWindow = this.ActiveWindow;
			if (activeWindow == null)
			{
				return;
			}
			IInteractionContext context = activeWindow.RootContext;
			if (context == null)
			{
				return;
			}
			ICollection<INominalHole> nominalHoles;
			if (RemoveStandardHoleAssociationsCommand.TryGetArguments(context.Selection, out nominalHoles))
			{
				// The options take the context's current mirror-relationship setting.
				GeometryCommandOptions geometryCommandOptions = new GeometryCommandOptions(context.ModificationOptions.MaintainMirrorRelationships, true, true);
				Session.Current.ExecuteCommand(new RemoveStandardHoleAssociationsCommand(activeWindow, geometryCommandOptions, nominalHoles));
			}
		}

		private void removeStandardHoleAssociationCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			bool canRemove = false;
			IInteractionContext activeRootContext = this.ActiveRootContext;
			if (activeRootContext != null)
			{
				ICollection<INominalHole> nominalHoles;
				// Uses the same argument test as the execute handler, so the command is enabled
				// exactly when execution would run.
				canRemove = RemoveStandardHoleAssociationsCommand.TryGetArguments(activeRootContext.Selection, out nominalHoles);
			}
			uICommand.Enabled = canRemove;
		}

		/// <summary>
		/// For the OblaVel or Wellaria licenses, hides the CAE beams ribbon tab and its cached
		/// ribbon bar. For any other license, visibility is left untouched here.
		/// </summary>
		internal void caeBeamsRibbonGroupCommand_Update(object sender, EventArgs e)
		{
			UICommand cmd = sender as UICommand;
			if (License.Instance.IsOblaVel || License.Instance.IsWellaria)
			{
				RibbonManager.Instance.SetRibbonTabVisibility(cmd, false, true);
				this.caeBeamsRibbonBar.Value.Visible = false;
			}
		}

		private void caeGapsCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			SetToolCommand.Execute(this.ActiveWindow, new FixGapsTool(this.ActiveWindow), uICommand.Text);
		}

		/// <summary>
		/// Like every other CAE repair command here except rough faces, it is enabled by the shared
		/// IsCaeToolEnabled test and checked while its own tool type is active.
		/// </summary>
		private void caeGapsCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			uICommand.Enabled = this.IsCaeToolEnabled();
			uICommand.Checked = (this.ActiveTool is FixGapsTool);
		}

		private void caeCurveGapsCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			SetToolCommand.Execute(this.ActiveWindow, new FixCurveGapsTool(this.ActiveWindow), uICommand.Text);
		}

		private void caeCurveGapsCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			uICommand.Enabled = this.IsCaeToolEnabled();
			uICommand.Checked = (this.ActiveTool is FixCurveGapsTool);
		}

		private void caeSmallCurvesCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			SetToolCommand.Execute(this.ActiveWindow, new FixSmallCurvesTool(this.ActiveWindow), uICommand.Text);
		}

		private void caeSmallCurvesCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			uICommand.Enabled = this.IsCaeToolEnabled();
			uICommand.Checked = (this.ActiveTool is FixSmallCurvesTool);
		}

		private void caeDuplicateCurvesCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			SetToolCommand.Execute(this.ActiveWindow, new FixDuplicateCurvesTool(this.ActiveWindow), uICommand.Text);
		}

		private void caeDuplicateCurvesCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			uICommand.Enabled = this.IsCaeToolEnabled();
			uICommand.Checked = (this.ActiveTool is FixDuplicateCurvesTool);
		}

		private void caeFitCurvesCommand_Execute(object sender, UICommandEventArgs e)
		{
			// Unlike the other CAE tools, this one is started with a null label instead of the
			// command's text.
			SetToolCommand.Execute(this.ActiveWindow, new FitCurvesTool(this.ActiveWindow), null);
		}

		private void caeFitCurvesCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			uICommand.Enabled = this.IsCaeToolEnabled();
			uICommand.Checked = (this.ActiveTool is FitCurvesTool);
		}

		private void caeTangencyCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			SetToolCommand.Execute(this.ActiveWindow, new FixTangencyTool(this.ActiveWindow), uICommand.Text);
		}

		private void caeTangencyCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			uICommand.Enabled = this.IsCaeToolEnabled();
			uICommand.Checked = (this.ActiveTool is FixTangencyTool);
		}

		private void caeSplitEdgesCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			SetToolCommand.Execute(this.ActiveWindow, new FixSplitEdgesTool(this.ActiveWindow), uICommand.Text);
		}

		private void caeSplitEdgesCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			uICommand.Enabled = this.IsCaeToolEnabled();
			uICommand.Checked = (this.ActiveTool is FixSplitEdgesTool);
		}

		private void caeSplitFacesCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			SetToolCommand.Execute(this.ActiveWindow, new FixSplitFacesTool(this.ActiveWindow), uICommand.Text);
		}

		private void caeSplitFacesCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			uICommand.Enabled = this.IsCaeToolEnabled();
			uICommand.Checked = (this.ActiveTool is FixSplitFacesTool);
		}

		private void caeTolerantEdgesCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			SetToolCommand.Execute(this.ActiveWindow, new FixTolerantEdgesTool(this.ActiveWindow), uICommand.Text);
		}

		private void caeTolerantEdgesCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			uICommand.Enabled = this.IsCaeToolEnabled();
			uICommand.Checked = (this.ActiveTool is FixTolerantEdgesTool);
		}

		private void caeMissingFacesCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			SetToolCommand.Execute(this.ActiveWindow, new FixMissingFacesTool(this.ActiveWindow), uICommand.Text);
		}

		private void caeMissingFacesCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			uICommand.Enabled = this.IsCaeToolEnabled();
			uICommand.Checked = (this.ActiveTool is FixMissingFacesTool);
		}

		private void caeSmallFacesCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			SetToolCommand.Execute(this.ActiveWindow, new FixSmallFacesTool(this.ActiveWindow), uICommand.Text);
		}

		private void caeSmallFacesCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			uICommand.Enabled = this.IsCaeToolEnabled();
			uICommand.Checked = (this.ActiveTool is FixSmallFacesTool);
		}

		private void caeRoughFacesCommand_Execute(object sender, UICommandEventArgs e)
		{
		}

		/// <summary>
		/// The rough faces command is always disabled, so its empty execute handler is never
		/// reached through the command.
		/// </summary>
		private void caeRoughFacesCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			uICommand.Enabled = false;
		}

		private void caeInterferenceCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			SetToolCommand.Execute(this.ActiveWindow, new FixInterferenceTool(this.ActiveWindow), uICommand.Text);
		}

		private void caeInterferenceCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			uICommand.Enabled = this.IsCaeToolEnabled();
			uICommand.Checked = (this.ActiveTool is FixInterferenceTool);
		}

		private void caeSliceCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			// The slice command starts a CaeSplitBodyTool, and its update handler checks for that
			// same type.
			SetToolCommand.Execute(this.ActiveWindow, new CaeSplitBodyTool(this.ActiveWindow), uICommand.Text);
		}

		private void caeSliceCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			uICommand.Enabled = this.IsCaeToolEnabled();
			uICommand.Checked = (this.ActiveTool is CaeSplitBodyTool);
		}


		/// <summary>
		/// Command for the block-edit ribbon tab; its Checked state is what
		/// blockEditRibbonTabCommand_Update compares against the active tool.
		/// </summary>
		internal UICommand blockEditRibbonTabCommand = new UICommand { CommandName = "BlockEditRibbonTab" };

		/// <summary>
		/// Loaded lazily by blockCreateCommand_Update the first time the command switches to Edit.
		/// </summary>
		private Image editBlockImage;

		/// <summary>
		/// Loaded lazily the first time the command switches to Create.
		/// </summary>
		private Image createBlockImage;

		/// <summary>
		/// Null until InitializeSymbolJournalActions runs; blockImportCommand_Execute calls through
		/// it.
		/// </summary>
		private JournalExecutableAction insertSymbolLibraryAction;


		/// <summary>
		/// Ribbon bar looked up by the name "CaeBeamsRibbonBar" through a cached wrapper and hidden
		/// for the licenses tested in caeBeamsRibbonGroupCommand_Update.
		/// </summary>
		private CachedRibbonItemUsingCommand<RibbonBar> caeBeamsRibbonBar = new CachedRibbonItemUsingCommand<RibbonBar>("CaeBeamsRibbonBar");
	}
}
