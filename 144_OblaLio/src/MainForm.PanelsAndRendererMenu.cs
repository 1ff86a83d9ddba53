/*
 * Extends the main form with entry points that open or hide the script and replay editors, show
 * the application options dialog, record add-in hooks to the journal, keep the geometric tolerance
 * ribbon controls in step with the active notes tool, create drawing windows and build the
 * renderer switch menu. Replay setup is lazy: InitializeReplay, OpenReplayPanel and feature
 * tracking run together only while _replayInitialized is false. Add-in hook data is gathered per
 * trigger command by the Record methods and later written to the journal by
 * WriteAddInHooksToJournalFile, which then drops that entry. The tolerance text boxes share ignore
 * flags so that text set by code does not re-enter the change handlers and execute
 * FeatureControlFrameCommand.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Forms;
using OblaLio.Journal;
using OblaLio.UICommands;
using OblaLio.UserInterface;

#endregion

namespace OblaLio
{
	public partial class MainForm : Office2007RibbonForm, IMainFormManager, IJournalAdapter, IHelpSystem, IStatusText, INotifyDisposed, ILoupe, IScreenKeys, IRadialMenu, IMainForm
	{
		public void OpenNewHeadlessReplayEditor()
		{
			_ = SwissClock.SecondsTick;
			// A view-only license returns at once, and so does an embedded host unless it allows
			// the script editor.
			if (License.Instance.IsViewOnly)
			{
				return;
			}
			if(ApplicationHelper.Instance.IsEmbedded && !FullEmbedding.ShowScriptEditor)
			{
				return;
			}

			using (new SetWaitCursor(false))
			{
				// The replay infrastructure, its panel and feature tracking are set up as one
				// sequence, the same one OpenReplay uses.
				if (!_replayInitialized)
				{
					InitializeReplay();
					OpenReplayPanel();
					replayEditorDockItem.ViewModel.InitializeFeatureTracking();
				}
				// SetFromTester is called only when the feature-track environment is the active
				// scripting environment.
				if (Session.Current.ScriptingContext.ActiveEnvironment == Session.Current.ScriptingContext.FeatureTrackEnvironment)
				{
					Session.Current.ScriptingContext.FeatureTrackEnvironment.SetFromTester();
				}
			}
		}

		/// <summary>
		/// Opens the given script file in a new script editor.
		/// </summary>
		public void OpenScript(string filePath)
		{
			// The editor is opened first, then the file is handed to the shared script file
			// manager; the cacheKeys output is discarded.
			this.OpenNewScriptEditor();

			Dictionary<string, object> cacheKeys;
			Session.Current.ScriptingContext.ScriptFileManager.OpenFile(filePath, out cacheKeys);
		}

		public void FocusReplayPanel()
		{
			replayEditorDockItem.Focus();
		}

		public void OpenReplay(string filePath, bool openNewWindow = true)
		{
			using (new SetWaitCursor(false))
			{
				// A new empty design window is created only for a non-empty path ending in
				// .screplay, compared without case, and only when openNewWindow is true;
				// "run.SCREPLAY" with the default argument creates one, while another extension or
				// openNewWindow false keeps the current window.
				if (!string.IsNullOrEmpty(filePath) && filePath.EndsWith(".screplay", StringComparison.InvariantCultureIgnoreCase) && openNewWindow)
				{
					CreateEmptyDesignWindow(null);
				}
				if (!_replayInitialized)
				{
					InitializeReplay();
					OpenReplayPanel();
					replayEditorDockItem.ViewModel.InitializeFeatureTracking();
				}
				// A null or empty path only makes sure the replay panel exists; a real path first
				// makes feature tracking the active environment, so it is active when the file
				// manager opens the file.
				if (!string.IsNullOrEmpty(filePath))
				{
					Session.Current.ScriptingContext.ActiveEnvironment = Session.Current.ScriptingContext.FeatureTrackEnvironment;
					Dictionary<string, object> cacheKeys;
					Session.Current.ScriptingContext.ScriptFileManager.OpenFile(filePath, out cacheKeys);
				}
			}
		}

		public void OpenScriptPanel()
		{
			_ = SwissClock.SecondsTick;
			// Preserve original behavior of showing ScriptEditorDockItem in non-embedded scenarios
			if (!License.Instance.IsViewOnly && !ApplicationHelper.Instance.IsEmbedded)
			{
				using (new SetWaitCursor(false))
				{
					this.ShowScriptEditorDockItem();
				}
			}
			else if(ApplicationHelper.Instance.IsEmbedded && FullEmbedding.ShowScriptEditor)
			{
				using (new SetWaitCursor(false))
				{
					FullEmbedding.ScriptEditorVisible = true;
				}
			}
		}

		/// <summary>
		/// Static, so it can be called without a form instance; the guards match those in
		/// OpenNewHeadlessReplayEditor.
		/// </summary>
		public static void OpenReplayPanel()
		{
			_ = SwissClock.SecondsTick;
			if (License.Instance.IsViewOnly)
			{
				return;
			}

			if (ApplicationHelper.Instance.IsEmbedded && !FullEmbedding.ShowScriptEditor)
			{
				return;
			}

			// When no journal is running and super-sketch axes are hidden, a
			// ReplayOverrideSuperSketchShowAxis step with argument true is journaled and then the
			// axes are turned on; while a journal runs neither happens.
			if (!JournalManager.Instance.IsJournalRunning && !Session.ApplicationContext.SuperSketchContext.ShouldRenderSuperSketchAxes)
			{
				JournalManager.Instance.WriteJournalStepLine(string.Empty, "ReplayOverrideSuperSketchShowAxis", new object[] { true });
				Session.ApplicationContext.SuperSketchContext.ShouldRenderSuperSketchAxes = true;
			}
			using (new SetWaitCursor(false))
			{
				ShowReplayEditorDockItem();
			}
		}

		public void HideReplayPanel()
		{
			HideReplayEditorDockItem();
		}

		/// <summary>
		/// Only hides the cached dialog; the instance stays in aof.
		/// </summary>
		public static void HideOptionsForm()
		{
			if (aof != null)
			{
				aof.Hide();
			}
		}

		/// <summary>
		/// Creates an ApplicationOptionsForm instance.
		/// </summary>
		/// <param name="categoryName">Name of category tab to open up by default. If empty, the general category is opened.</param>
		public static void CreateOptionsForm(string categoryName)
		{
			// Sets the shared aof field that ShowOptionsForm reuses; ShowOptionsForm queues a call
			// here with an empty category after disposing each instance it shows.
			aof = new ApplicationOptionsForm(categoryName, CoreCommandContainer.Instance.DebugEnableOptionsPanelValidation);
		}

		/// <summary>
		/// Shows the ApplicationOptionsForm instance.
		/// </summary>
		/// <param name="categoryName">Name of category tab to open up by default. If empty, the general category is opened.</param>
		public static DialogResult ShowOptionsForm(string categoryName)
		{
			System.Diagnostics.Trace.WriteLine("Showing options form");
			if (aof != null)
			{
				// A null or empty category keeps whatever category the cached form already shows.
				if (!string.IsNullOrEmpty(categoryName))
				{
					aof.InitializeCategory(categoryName);
				}

				// Show static application options dialog. This form will need to be regenerated once done with it.
				aof.ShowDialog(ApplicationHelper.Instance.IsEmbedded ? ApplicationHelper.Instance.EmbeddedWindowAppWindow : Instance);

				// The result is captured before disposal; the form is not touched after Dispose.
				var dialogResult = aof.DialogResult;

				// Dispose of the static application options dialog.
				aof.Dispose();
				
				// BeginInvoke queues the rebuild instead of running it inline during this call.
				System.Diagnostics.Trace.WriteLine("Disposing and recreating options form");
				// Create a new application options dialog since we disposed of the original one above
				InvokeHelper.BeginInvoke(new MethodInvoker(() => CreateOptionsForm(string.Empty)));

				// Handle the dialog result from the options form.
				if (dialogResult == DialogResult.OK)
				{
					// Settings are saved and the properties panel refreshed only on OK; Cancel or
					// any other result leaves both untouched.
					SaveUserSettings();
					// Update the properties tab.
					PropertiesDockItem?.UpdateProperties();
				}

				return dialogResult;
			}

			// If we don't have a static options dialog already, create it and do all of the above
			using (ApplicationOptionsForm options = new ApplicationOptionsForm(categoryName, CoreCommandContainer.Instance.DebugEnableOptionsPanelValidation))
			{
				// The owner is the host's app window when embedded, otherwise the main form
				// instance; this temporary form is disposed by the using block and aof is not set.
				options.ShowDialog(ApplicationHelper.Instance.IsEmbedded ? ApplicationHelper.Instance.EmbeddedWindowAppWindow : Instance);
				var dialogResult = options.DialogResult;

				// Handle the dialog result from the options form.
				if (dialogResult == DialogResult.OK)
				{
					SaveUserSettings();
					// Update the properties tab.
					PropertiesDockItem?.UpdateProperties();
				}

				return dialogResult;
			}
		}

		/// <summary>
		/// Stores or updates the manifest info for a trigger command and keeps any settings already
		/// recorded for it; a second call for the same command overwrites the earlier manifest.
		/// </summary>
		public void RecordAutoLoadAddIn(string triggerCommandName, string manifestInfo)
		{
			AddInJournalHookInfo info;
			if (addInJournalHooks.TryGetValue(triggerCommandName, out info))
			{
				info.ManifestInfo = manifestInfo;
			}
			else
			{
				addInJournalHooks[triggerCommandName] = new AddInJournalHookInfo
				{
					ManifestInfo = manifestInfo
				};
			}
		}

		/// <summary>
		/// Stores the settings command and data for the trigger and leaves any recorded manifest
		/// info intact; repeated calls keep only the last pair.
		/// </summary>
		public void RecordAddInSettingsCommand(string triggerCommandName, string settingsCommandName, string data)
		{
			AddInJournalHookInfo info;
			if (addInJournalHooks.TryGetValue(triggerCommandName, out info))
			{
				info.SettingsCommandName = settingsCommandName;
				info.SettingsData = data;
			}
			else
			{
				addInJournalHooks[triggerCommandName] = new AddInJournalHookInfo
				{
					SettingsCommandName = settingsCommandName,
					SettingsData = data
				};
			}
		}

		/// <summary>
		/// Writes to the journal at once, unlike the Record methods, which only store data for
		/// WriteAddInHooksToJournalFile.
		/// </summary>
		public void WriteAddInSettingsCommand(string settingsCommandName, string data)
		{
			WriteAddInSettingsCommandImpl(settingsCommandName, data);
		}
		
		private void WriteAddInHooksToJournalFile(UICommand command)
		{
			AddInJournalHookInfo info;
			// Does nothing when no hook was recorded under the command's name.
			if (!addInJournalHooks.TryGetValue(command.CommandName, out info))
			{
				return;
			}

			if (!string.IsNullOrEmpty(info.ManifestInfo))
			{
				// Builds "{key}=12,LOAD_ADDIN_CMD,{manifest}" when the step number is 12: the
				// post-increment writes the current number and advances the counter to 13 for the
				// next step.
				var loadAddinLine = string.Format("{0}={1},LOAD_ADDIN_CMD,{2}", JournalKeyNames.S, JournalManager.Instance.JournalStepNumber++, info.ManifestInfo);
				JournalManager.Instance.WriteToJournal(loadAddinLine);
			}

			// The settings line is written only when both name and data are non-empty, and always
			// after the load line, so a replay meets the add-in load first.
			if (!string.IsNullOrEmpty(info.SettingsCommandName) && !string.IsNullOrEmpty(info.SettingsData))
			{
				WriteAddInSettingsCommandImpl(info.SettingsCommandName, info.SettingsData);
			}

			// Removing the entry means each recorded hook set is written once; a later run of the
			// same command writes nothing unless new hooks are recorded.
			addInJournalHooks.Remove(command.CommandName);
		}

		private void WriteAddInSettingsCommandImpl(string commandName, string data)
		{
			// The second argument is formatted as UI_CMD key=commandName, and data is passed
			// through as it is.
			JournalManager.Instance.WriteJournalStepLine(null, string.Format("{0}={1}", JournalKeys.UI_CMD, commandName), data);
		}

		/// <summary>
		/// Fills the two feature control frame rows of the tolerance ribbon from the active notes
		/// tool; returns early when there is no form, the tool is not a NotesEditTool, its
		/// tolerance tab is hidden or it has no presentation.
		/// </summary>
		static void UpdateGtolControls()
		{
			MainForm mainForm = Instance;
			if(mainForm == null)
			{
				return;
			}

			// populate the gtol comboboxes for the tool that is being activated
			NotesEditTool notesEditTool = ActiveTool as NotesEditTool;
			if(notesEditTool is null)
			{
				return;
			}
			if(!notesEditTool.ShowGeometricToleranceRibbonTab)
			{
				return;
			}

			IGeometricTolerancePresentation presentation = notesEditTool.GeometricTolerancePresentation;
			if(presentation is null)
			{
				return;
			}
			
			if(presentation.Count > 0)
			{
				UpdateGtolRowData(presentation[0], 0);
			}

			// Second-row boxes are enabled only when a second frame exists; one box's Enabled
			// state stands for all five because they are toggled together here.
			if(presentation.Count > 1)
			{
				if(!mainForm.gtTolerance1_2TextBoxItem.TextBox.Enabled)
				{
					mainForm.gtTolerance1_2TextBoxItem.TextBox.Enabled = true;
					mainForm.gtTolerance2_2TextBoxItem.TextBox.Enabled = true;
					mainForm.gtPrimary2TextBoxItem.TextBox.Enabled = true;
					mainForm.gtSecondary2TextBoxItem.TextBox.Enabled = true;
					mainForm.gtTertiary2TextBoxItem.TextBox.Enabled = true;
				}
				UpdateGtolRowData(presentation[1], 1);
			}
			else
			{
				// With fewer than two frames the second symbol button is reset to enum value 0
				// and, if the row is still enabled, its text is cleared and the row disabled.
				UpdateGtolCharacteristicSymbolButton(mainForm.gtSymbol2ButtonItem, (GDTSymbolUnicode)0);
				if(mainForm.gtTolerance1_2TextBoxItem.TextBox.Enabled)
				{
					try
					{
						// The ignore flags keep the shared TextChanged handlers from issuing frame
						// commands while the boxes are blanked; finally lowers them even if a set
						// throws.
						ignoreGtTolerance1_1TextBoxItemTextChanged = true;
						ignoreGtTolerance2_1TextBoxItemTextChanged = true;
						ignoreGtPrimary1TextBoxItemTextChanged = true;
						ignoreGtSecondary1TextBoxItemTextChanged = true;
						ignoreGtTertiary1TextBoxItemTextChanged = true;

						mainForm.gtTolerance1_2TextBoxItem.TextBox.Text = string.Empty;
						mainForm.gtTolerance2_2TextBoxItem.TextBox.Text = string.Empty;
						mainForm.gtPrimary2TextBoxItem.TextBox.Text = string.Empty;
						mainForm.gtSecondary2TextBoxItem.TextBox.Text = string.Empty;
						mainForm.gtTertiary2TextBoxItem.TextBox.Text = string.Empty;
					}
					finally
					{
						ignoreGtTolerance1_1TextBoxItemTextChanged = false;
						ignoreGtTolerance2_1TextBoxItemTextChanged = false;
						ignoreGtPrimary1TextBoxItemTextChanged = false;
						ignoreGtSecondary1TextBoxItemTextChanged = false;
						ignoreGtTertiary1TextBoxItemTextChanged = false;
					}
					mainForm.gtTolerance1_2TextBoxItem.TextBox.Enabled = false;
					mainForm.gtTolerance2_2TextBoxItem.TextBox.Enabled = false;
					mainForm.gtPrimary2TextBoxItem.TextBox.Enabled = false;
					mainForm.gtSecondary2TextBoxItem.TextBox.Enabled = false;
					mainForm.gtTertiary2TextBoxItem.TextBox.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Row 0 and row 1 write to their own box sets and any other row changes nothing; the
		/// indexing expects at least two tolerances and three datums, and the symbol button takes
		/// the first character of the symbol's GDT string.
		/// </summary>
		static void UpdateGtolRowData(FeatureControlFrame featureControlFrame, int row)
		{
			MainForm mainForm = Instance;
			if(mainForm == null)
			{
				return;
			}
			string[] tolerances = featureControlFrame.Tolerances;
			string[] datums = featureControlFrame.Datums;
			try
			{
				if(row == 0)
				{
					UpdateGtolCharacteristicSymbolButton(mainForm.gtSymbol1ButtonItem, (GDTSymbolUnicode)GDTSymbolUnicodeHelper.GetGDTString(featureControlFrame.Symbol)[0]);

					TrySetTextBoxText(mainForm.gtTolerance1_1TextBoxItem.TextBox, tolerances[0], ref ignoreGtTolerance1_1TextBoxItemTextChanged);
					TrySetTextBoxText(mainForm.gtTolerance2_1TextBoxItem.TextBox, tolerances[1], ref ignoreGtTolerance2_1TextBoxItemTextChanged);
					TrySetTextBoxText(mainForm.gtPrimary1TextBoxItem.TextBox, datums[0], ref ignoreGtPrimary1TextBoxItemTextChanged);
					TrySetTextBoxText(mainForm.gtSecondary1TextBoxItem.TextBox, datums[1], ref ignoreGtSecondary1TextBoxItemTextChanged);
					TrySetTextBoxText(mainForm.gtTertiary1TextBoxItem.TextBox, datums[2], ref ignoreGtTertiary1TextBoxItemTextChanged);
				}
				else if(row == 1)
				{
					UpdateGtolCharacteristicSymbolButton(mainForm.gtSymbol2ButtonItem, (GDTSymbolUnicode)GDTSymbolUnicodeHelper.GetGDTString(featureControlFrame.Symbol)[0]);

					TrySetTextBoxText(mainForm.gtTolerance1_2TextBoxItem.TextBox, tolerances[0], ref ignoreGtTolerance1_1TextBoxItemTextChanged);
					TrySetTextBoxText(mainForm.gtTolerance2_2TextBoxItem.TextBox, tolerances[1], ref ignoreGtTolerance2_1TextBoxItemTextChanged);
					TrySetTextBoxText(mainForm.gtPrimary2TextBoxItem.TextBox, datums[0], ref ignoreGtPrimary1TextBoxItemTextChanged);
					TrySetTextBoxText(mainForm.gtSecondary2TextBoxItem.TextBox, datums[1], ref ignoreGtSecondary1TextBoxItemTextChanged);
					TrySetTextBoxText(mainForm.gtTertiary2TextBoxItem.TextBox, datums[2], ref ignoreGtTertiary1TextBoxItemTextChanged);
				}
			}
			finally
			{
				// All flags are lowered on exit, also after an exception, so later user edits are
				// handled again.
				ignoreGtTolerance1_1TextBoxItemTextChanged = false;
				ignoreGtTolerance2_1TextBoxItemTextChanged = false;
				ignoreGtPrimary1TextBoxItemTextChanged = false;
				ignoreGtSecondary1TextBoxItemTextChanged = false;
				ignoreGtTertiary1TextBoxItemTextChanged = false;
			}
		}

		/// <summary>
		/// Scales the symbol image to 16 by 16 for the ribbon button; the source image is disposed
		/// after scaling while the new bitmap is kept by the button.
		/// </summary>
		internal static void UpdateGtolCharacteristicSymbolButton(ButtonItem button, GDTSymbolUnicode symbol)
		{
			Argument.IsNotNull("button", button);
			using (Image image = GetSymbolImage(symbol, false))
			{
				Bitmap image2 = new Bitmap(image, new Size(16, 16));
				button.Image = image2;
			}
		}

		/// <summary>
		/// Sets text only when it differs, raising the flag around the assignment so the matching
		/// handler ignores the change; unchanged text is not assigned, so no event fires.
		/// </summary>
		static void TrySetTextBoxText(TextBox textBox, string text, ref bool flag)
		{
			if (textBox.Text != text)
			{
				flag = true;
				textBox.Text = text;
				flag = false;
			}
		}

		/// <summary>
		/// Each of the five handlers maps its box to a column: 1 and 2 are the tolerances, 3 to 5
		/// the primary, secondary and tertiary datums. The row is the first character of the box's
		/// Tag, so a Tag starting with "1" targets row 1.
		/// </summary>
		void gtTolerance1TextBoxItem_TextChanged(object sender)
		{
			if (ignoreGtTolerance1_1TextBoxItemTextChanged)
			{
				return;
			}

			NotesEditTool notesEditTool = ActiveTool as NotesEditTool;
			if (notesEditTool != null && notesEditTool.ShowGeometricToleranceRibbonTab)
			{
				TextBoxItem gtolTextBox = sender as TextBoxItem;
				// Parsing one character succeeds only for a digit; any other first character ends
				// the handler without a command.
				if (!int.TryParse((gtolTextBox.Tag as string)[0].ToString(), out int row) || row < 0)
				{
					return;
				}
				FeatureControlFrameCommand.Execute(row, 1, gtolTextBox.TextBox.Text);
			}
		}

		void gtTolerance2TextBoxItem_TextChanged(object sender)
		{
			if (ignoreGtTolerance2_1TextBoxItemTextChanged)
			{
				return;
			}

			NotesEditTool notesEditTool = ActiveTool as NotesEditTool;
			if (notesEditTool != null && notesEditTool.ShowGeometricToleranceRibbonTab)
			{
				TextBoxItem gtolTextBox = sender as TextBoxItem;
				if (!int.TryParse((gtolTextBox.Tag as string)[0].ToString(), out int row) || row < 0)
				{
					return;
				}
				// Column 2 carries the second tolerance value.
				FeatureControlFrameCommand.Execute(row, 2, gtolTextBox.TextBox.Text);
			}
		}

		void gtPrimaryTextBoxItem_TextChanged(object sender)
		{
			if (ignoreGtPrimary1TextBoxItemTextChanged)
			{
				return;
			}

			NotesEditTool notesEditTool = ActiveTool as NotesEditTool;
			if (notesEditTool != null && notesEditTool.ShowGeometricToleranceRibbonTab)
			{
				TextBoxItem gtolTextBox = sender as TextBoxItem;
				if (!int.TryParse((gtolTextBox.Tag as string)[0].ToString(), out int row) || row < 0)
				{
					return;
				}
				// Column 3 carries the primary datum.
				FeatureControlFrameCommand.Execute(row, 3, gtolTextBox.TextBox.Text);
			}
		}

		void gtSecondaryTextBoxItem_TextChanged(object sender)
		{
			if (ignoreGtSecondary1TextBoxItemTextChanged)
			{
				return;
			}

			NotesEditTool notesEditTool = ActiveTool as NotesEditTool;
			if (notesEditTool != null && notesEditTool.ShowGeometricToleranceRibbonTab)
			{
				TextBoxItem gtolTextBox = sender as TextBoxItem;
				if (!int.TryParse((gtolTextBox.Tag as string)[0].ToString(), out int row) || row < 0)
				{
					return;
				}
				// Column 4 carries the secondary datum.
				FeatureControlFrameCommand.Execute(row, 4, gtolTextBox.TextBox.Text);
			}
		}

		void gtTertiaryTextBoxItem_TextChanged(object sender)
		{
			if (ignoreGtTertiary1TextBoxItemTextChanged)
			{
				return;
			}

			NotesEditTool notesEditTool = ActiveTool as NotesEditTool;
			if (notesEditTool != null && notesEditTool.ShowGeometricToleranceRibbonTab)
			{
				TextBoxItem gtolTextBox = sender as TextBoxItem;
				if (!int.TryParse((gtolTextBox.Tag as string)[0].ToString(), out int row) || row < 0)
				{
					return;
				}
				// Column 5 carries the tertiary datum.
				FeatureControlFrameCommand.Execute(row, 5, gtolTextBox.TextBox.Text);
			}
		}


		public DrawingWindow CreateDrawingWindow(CreateDrawingWindowInfo info)
		{
			// Takes both moniker and context from the sheet in info and passes no persistent id.
			return CreateDrawingWindow(info.Sheet.Moniker, info.Sheet.Context, default(PersistentId?), info);
		}

		public DrawingWindow CreateDrawingWindow(IMoniker<IDrawingSheet> sheetMoniker, IEvalContext context, PersistentId? pid)
		{
			// Supplies a fresh CreateDrawingWindowInfo so the static overload always receives one.
			return CreateDrawingWindow(sheetMoniker, context, pid, new CreateDrawingWindowInfo());
		}

		public static DrawingWindow CreateDrawingWindow(IMoniker<IDrawingSheet> sheetMoniker, IEvalContext context, PersistentId? pid, CreateDrawingWindowInfo info)
		{
			IDrawingSheet iDrawingSheet = null;
			if (info != null)
			{
				iDrawingSheet = info.Sheet;
			}
			DrawingWindow drawingWindow = new DrawingWindow(sheetMoniker, iDrawingSheet, context, ToolContext.Instance, info, Session.Current, pid);

			// A nonzero info.Id replaces the id the window was created with; 0 leaves it.
			if (info.Id != 0)
			{
				drawingWindow.Id = info.Id;
			}

			// Creation is added to the undo history only when the undo manager is not rolling, so
			// rolling through the history does not add new entries.
			if (!UndoManagerBase.Instance.IsRolling)
			{
				Session.Current.AddUndoAction(new UndoCreateDrawingWindow(drawingWindow.Id), UndoActionType.Internal);
			}

			// Layout, settings and graphics set-up happen before the window becomes a document
			// tab; the completion callback then attaches events and the selection tool.
			drawingWindow.ViewArrangement = ViewArrangement.Single;
			drawingWindow.LoadSettings();
			drawingWindow.Initialize(OblaLio.Properties.Settings.Default.IncrementalGraphics, OblaLio.Properties.Settings.Default.ShowHatching, false);
			MainFormManager.DockingManager.CreateDocumentTab(drawingWindow);
			drawingWindow.WhenCompleted(delegate (IInteractionWindow window)
			{
				CompleteDrawingWindow(window);
			});

			if (License.Instance.IsGardaTraBase || License.Instance.IsGardaTraExchange)
			{
				// For these two license kinds the window is still created and tabbed, but hidden.
				drawingWindow.Visible = false;
			}

			return drawingWindow;
		}

		/// <summary>
		/// Runs once the window reports completion: hides the section, hooks section-change and
		/// mouse-move events, and selects the selection tool, through ViewEmbedding when IsDisco is
		/// set.
		/// </summary>
		static void CompleteDrawingWindow(IInteractionWindow window)
		{
			((IHasSectionSite)window).ShowSection = false;
			AddSectionChangeAndMouseMoveEvents(window);
			if (ApplicationHelper.Instance.IsDisco)
			{
				ViewEmbedding.SetSelectTool(window);
			}
			else
			{
				SetToolCommand.Execute(window, new SelectionTool(window, SelectionToolMode.Normal), UICommandHelper.SelectCommand.Text, SetToolOperation.ExecuteSet);
			}
		}

		void OnDebugPrint(object sender, EventArgs e)
		{
			// The cast expects ValidatePrintCommandData; any other EventArgs throws
			// InvalidCastException.
			var evtControl = (ValidatePrintCommandData)e;
			DebugValidatePrintCommand.Execute(InteractionWindow.ActiveWindow.ActiveView, evtControl, false);
		}

		public static IDebugDump DebugDump
		{
			get
			{
				// Created for the current Instance on first access; InitializeDebugWindow replaces
				// it with one bound to this form.
				if (debugDump == null)
				{
					debugDump = new DebugDump(Instance);
				}
				return debugDump;
			}
		}

		private void InitializeDebugWindow()
		{
			debugDump = new DebugDump(this);
		}

		void ExecuteFileReport(object sender, EventArgs e)
		{
			string fileReportFormName = "fileReportForm";
			// The form is cached in the components container under a fixed key, so it is built
			// once, reused on later calls and disposed with the container.
			FileReportForm fileReport = (FileReportForm)components.Components[fileReportFormName];
			if (fileReport == null)
			{
				fileReport = new FileReportForm();
				components.Add(fileReport, fileReportFormName);
			}
			fileReport.ShowDialog(this);
			fileReport.StartPosition = FormStartPosition.Manual;
			var dialogResult = fileReport.DialogResult;
		}

		void ExecuteOptionFinder(object sender, EventArgs e)
		{
			string optionFinderFormName = "optionFinderForm";
			// Cached in the components container the same way as the file report form.
			OptionFinderForm optionFinder = (OptionFinderForm)components.Components[optionFinderFormName];
			if (optionFinder == null)
			{
				optionFinder = new OptionFinderForm();
				components.Add(optionFinder, optionFinderFormName);
			}
			optionFinder.ShowDialog(this);
			optionFinder.StartPosition = FormStartPosition.Manual;
			var dialogResult = optionFinder.DialogResult;
		}

		public static void UpdateShowRendererMenuCommand(UICommand command)
		{
			// A null command is looked up by name; the text is cleared so the button shows only
			// the current renderer's icon.
			if (command == null)
			{
				command = UICommandManager.Instance.GetUICommand("ShowRendererMenu");
			}

			command.Text = string.Empty;
			command.Image = GetRendererIcon(DxWrapper.Gx.Device.Renderer);
		}

		public void ShowRendererMenu(bool show)
		{
			var command = UICommandManager.Instance.GetUICommand("ShowRendererMenu");
			if (show)
			{
				// Visibility and ribbon layout change only when the requested state differs from
				// the current one.
				if (!command.Visible)
				{
					command.Visible = true;
					command.Text = string.Empty;
					command.Image = GetRendererIcon(DxWrapper.Gx.Device.Renderer);
					ribbonControl1.RecalcLayout();
				}
			}
			else
			{
				if (command.Visible)
				{
					command.Visible = false;
					ribbonControl1.RecalcLayout();
				}
			}
		}

		/// <summary>
		/// Maps a renderer to its cached icon; any other renderer value yields null.
		/// </summary>
		static Image GetRendererIcon(Renderer type)
		{
			Image image = null;
			if (type == Renderer.Direct3D11)
			{
				image = directx11Image;
			}
			else if (type == Renderer.OpenGL)
			{
				image = openGlImage;
			}
			else if (type == Renderer.WARP)
			{
				image = warpImage;
			}
			else if (type == Renderer.Null)
			{
				image = noRendererImage;
			}
			return image;
		}

		void InitializeRendererMenu()
		{
			rendererButtonItem.AutoCollapseOnClick = true;
			rendererButtonItem.AutoExpandOnClick = true;
			rendererButtonItem.PopupOpen += new DotNetBarManager.PopupOpenEventHandler(rendererButtonItem_PopupOpen);

			//Create a button for each supported renderer.
			Renderer[] rendererValues = new Renderer[] { Renderer.Direct3D11, Renderer.WARP, Renderer.OpenGL };
			// Button names are the enum names, which RendererButton_Click parses back and the
			// popup handler compares with the current renderer.
			foreach (Renderer type in rendererValues)
			{
				Image image = GetRendererIcon(type);
				ButtonItem button = CreateRendererButton(type.ToString(), image);
				button.Click += RendererButton_Click;
				rendererButtonItem.SubItems.Add(button);
			}

			// The command's text is saved in rendererText before the command is switched to an
			// icon-only display.
			rendererText = commandContainer.showRendererMenuCommand.Text;
			commandContainer.showRendererMenuCommand.Image = GetRendererIcon(DxWrapper.Gx.Device.Renderer);
			commandContainer.showRendererMenuCommand.Text = "";
		}

		void rendererButtonItem_PopupOpen(object sender, PopupOpenEventArgs e)
		{
			Renderer renderer = DxWrapper.Gx.Device.Renderer;
			string currentRendererName = renderer.ToString();
			// Hides the entry for the renderer in use so only the alternatives are offered; the
			// cast expects every sub item to be a ButtonItem.
			foreach (BaseItem buttonBase in rendererButtonItem.SubItems)
			{
				ButtonItem button = buttonBase as ButtonItem;
				button.Visible = button.Name != currentRendererName;
			}
		}

		void RendererButton_Click(object sender, EventArgs e)
		{
			ButtonItem button = sender as ButtonItem;
			// Enum.Parse relies on the button Name being the renderer enum name set in
			// CreateRendererButton.
			Renderer type = (Renderer)Enum.Parse(typeof(Renderer), button.Name);
			commandContainer.showRendererMenuCommand.Image = button.Image;
			rendererButtonItem.ClosePopup();

			// The device change is queued with BeginInvoke so the popup closes and the click
			// returns before the switch runs under a wait cursor.
			BeginInvoke(new MethodInvoker(() => ChangeDevice(type)));
		}

		void ChangeDevice(Renderer type)
		{
			using (new SetWaitCursor(true))
			{
				GraphicsSceneContext.ChangeDevice(type);
			}
		}

		ButtonItem CreateRendererButton(string buttonName, Image image)
		{
			// Create a Button
			ButtonItem result = new ButtonItem();
			result.AutoCollapseOnClick = false;
			result.ButtonStyle = eButtonStyle.ImageAndText;
			result.ImagePosition = eImagePosition.Left;
			result.Name = buttonName;
			result.Text = buttonName;
			result.Image = image;
			result.CanCustomize = false;
			// The tag marks the generated button as exempt from key tip validation.
			result.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
			return result;
		}

		public static void ReportBodyErrors(INominalBody body, IList<String> contentStrings)
		{
			// Because && binds tighter than ||, the form is suppressed only when a journal was
			// given on the command line and either exit-after-journal or an image updater run is
			// set; with no journal on the command line it is always shown.
			if (!JournalHelper.ExitAfterRunningJournal && !CommandLine.Instance.RunByImageUpdater || !Session.IsJournalCmdLineSpecified)
			{
				// The modeless form is opened on the main thread through a Task handed to
				// InvokeHelper.
				InvokeHelper.ExecuteOnMainThread( new Task(() =>
				{
					DebugBodyCheckForm.ShowModeless(ApplicationHelper.Instance.TopWindow, body, contentStrings);
				}));
			}
		}
	}
}
