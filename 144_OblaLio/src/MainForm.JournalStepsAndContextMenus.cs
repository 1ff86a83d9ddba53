/*
 * Handles journal commands and context-menu setup for the main form through static members that
 * act on shared singletons such as Session, JournalManager, JournalRunner and MenuManager. Journal
 * handlers replay steps under the legacy behavior version read from the journal, save the current
 * or previous journal under a file the user picks, queue a numbered range of chapter files, and
 * build an import validation test by opening a file, optionally exporting it, importing it again
 * and saving the journal. Context-menu setup registers menu strips and extensions, then hooks an
 * initialized event. For the graphics scene menu, that event inserts visibility, suppression and
 * tree-location items just after the select submenu.
 */
#region Using directives

using DevComponents.DotNetBar;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.ContextMenu;
using OblaLio.Drawing;
using OblaLio.Forms;
using OblaLio.Journal;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace OblaLio
{
	public partial class MainForm : Office2007RibbonForm, IMainFormManager, IJournalAdapter, IHelpSystem, IStatusText, INotifyDisposed, IDisposable, ILoupe, IScreenKeys, IRadialMenu, IMainForm
	{
		/// <summary>
		/// Converts a point in the active view's client coordinates to screen coordinates. It
		/// returns null when IsDisco is false or when there is no undisposed active window, so
		/// callers must handle a null result.
		/// </summary>
		public static global::System.Drawing.Point? ActiveViewPointToScreen(int x, int y)
		{
			global::System.Drawing.Point? result = null;
			if (ApplicationHelper.Instance.IsDisco)
			{
				IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
				if (activeWindow != null && !activeWindow.IsDisposed)
				{
					result = new global::System.Drawing.Point?(activeWindow.ActiveView.PointToScreen(new global::System.Drawing.Point(x, y)));
				}
			}
			return result;
		}

		internal static void JournalShowCursorCommand_Execute(object sender, UICommandEventArgs e)
		{
			try
			{
				// ActiveWindow is dereferenced without a check, so a missing window throws here,
				// the catch below takes the exception, and no dialog is shown.
				using (ShowCursorAtXYForm showCursorAtXYForm = new ShowCursorAtXYForm(InteractionWindow.ActiveWindow.Control))
				{
					showCursorAtXYForm.ShowDialog(ApplicationHelper.Instance.TopWindow);
					// Every result other than Cancel moves the cursor, not only OK.
					if (showCursorAtXYForm.DialogResult != DialogResult.Cancel)
					{
						showCursorAtXYForm.ShowCursor();
					}
				}
			}
			catch (Exception ex)
			{
			}
		}

		internal static void JournalAutoUpdateValidationsCommand_Execute(object sender, UICommandEventArgs e)
		{
			// Create may return null, and then nothing is shown. The form opens modeless, so this
			// handler returns at once.
			AmendValidationBetweenModelersForm amendValidationBetweenModelersForm = AmendValidationBetweenModelersForm.Create();
			if (amendValidationBetweenModelersForm != null)
			{
				amendValidationBetweenModelersForm.Show(ApplicationHelper.Instance.TopWindow);
			}
		}

		/// <summary>
		/// Replay resumes only when the reader has a current line and the runner holds
		/// original-window-size items. With a current line but no such items, nothing happens. With
		/// no reader or no current line, the journal is reported as completed.
		/// </summary>
		public static void ExecuteJournalSaveAndContinue(object sender, UICommandEventArgs e)
		{
			if (Session.JournalReader != null && Session.JournalReader.CurrentLine != null)
			{
				if (JournalRunner.Instance.HasOriginalWindowSizeItems && Session.JournalReader != null)
				{
					// The order matters: clear the interrupt flag, activate and record the
					// journal's legacy version, apply the window size change, then replay up to
					// Session.BreakVal.
					JournalRunner.Instance.InterruptJournal = false;
					LegacyBehavior.SetActiveVersion(LegacyBehavior.LastReadInJournalVersion);
					JournalManager.Instance.WriteLegacyBehaviorVersion();
					JournalRunner.Instance.DoWindowSizeChangeJournalIn();
					JournalRunner.Instance.ReplayJournal(Session.BreakVal);
				}
			}
			else
			{
				string message = string.Format(OblaLio.Properties.Resources.JournalAlreadyCompleted, Path.GetFileNameWithoutExtension(JournalManager.Instance.CurrentRunningJournalFile));
				// Without a main form instance, the status text is skipped and the message box is
				// parented to the top window.
				if (MainForm.Instance != null)
				{
					MainForm.Instance.SetStatusText(message, true);
					UIMessageBox.Show(MainForm.Instance, message);
				}
				else
				{
					UIMessageBox.Show(ApplicationHelper.Instance.TopWindow, message);
				}
			}
		}

		/// <summary>
		/// Saves the current journal to a file the user chooses, then copies baseline images from
		/// the current journal's folder to the target folder.
		/// </summary>
		internal static void ExecuteJournalSaveCurrent(object sender, UICommandEventArgs e)
		{
			DirectoryInfo directoryInfo = new DirectoryInfo(Path.GetDirectoryName(UserSettings.Default.CurrentJournalLocation));
			// This is true only when the current journal's folder exists and holds at least one
			// file matching ImageGuid, any text, then ImageExtension. It controls both the extra
			// options panel and the file-name suffix.
			bool anyImagesToSave = directoryInfo.Exists && directoryInfo.GetFiles(AbstractValidateImageCommand.ImageGuid + "*" + AbstractValidateImageCommand.ImageExtension).Length > 0;
			// The delegate configures the dialog before it is shown. An empty result means the
			// user cancelled, and nothing is saved.
			string journalFile = FileHelper.GetSaveFileNameFromUserEx(string.Empty, delegate(SaveFileDialogEx dialog)
			{
				FileDialogHelper.SetInitialDirectory(dialog, UserSettings.Default.JournalFileDialogInitialDirectory);
				dialog.Filter = MainForm.JournalFileDialogFilter;
				dialog.DefaultExt = "scjournal";
				dialog.Title = OblaLio.Properties.Resources.SaveJournalFileDialogTitle;
				if (anyImagesToSave)
				{
					SaveJournalOptionsControl saveJournalOptionsControl = new SaveJournalOptionsControl(dialog);
					dialog.AddPanel(saveJournalOptionsControl);
					dialog.AddUserPanel(saveJournalOptionsControl);
				}
			});
			if (!string.IsNullOrEmpty(journalFile))
			{
				if (anyImagesToSave && Options.Default.AddImageIdSuffixToJournalFilenames)
				{
					// The suffix is the part of ImageGuid before the first '-'. For example,
					// "abc-def" with a chosen file "D:\j\test.scjournal" yields
					// "D:\j\test_abc.scjournal".
					string imageId = AbstractValidateImageCommand.ImageGuid.Split(new char[]
					{
						'-'
					})[0];
					string directoryName = Path.GetDirectoryName(journalFile);
					string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(journalFile);
					string extension = Path.GetExtension(journalFile);
					journalFile = Path.Combine(directoryName, string.Format("{0}_{1}{2}", fileNameWithoutExtension, imageId, extension));
				}
				// The journal is written first. SaveBaselineImageCommand receives the source and
				// target directories, not file paths.
				SaveJournalCommand.Execute(UserSettings.Default.CurrentJournalLocation, journalFile);
				SaveBaselineImageCommand.Execute(Path.GetDirectoryName(UserSettings.Default.CurrentJournalLocation), Path.GetDirectoryName(journalFile));
			}
		}

		/// <summary>
		/// Saves the journal stored at PreviousJournalLocation to a file the user chooses. Unlike
		/// the current-journal save, no images are involved.
		/// </summary>
		internal static void ExecuteJournalSavePrevious(object sender, UICommandEventArgs e)
		{
			string journalFile = FileHelper.GetSaveFileNameFromUser(string.Empty, delegate(SaveFileDialog dialog)
			{
				FileDialogHelper.SetInitialDirectory(dialog, UserSettings.Default.JournalFileDialogInitialDirectory);
				dialog.Filter = MainForm.JournalFileDialogFilter;
				dialog.DefaultExt = "scjournal";
				dialog.Title = "Saving " + UserSettings.Default.PreviousJournalLocation + " To";
			});
			if (!string.IsNullOrEmpty(journalFile))
			{
				SaveJournalCommand.Execute(UserSettings.Default.PreviousJournalLocation, journalFile);
			}
		}

		/// <summary>
		/// Replays to one past the current replay step, so step 4 passes 5. The journal's legacy
		/// version is active during the replay, then LatestVersion is restored, and each switch is
		/// written to the journal.
		/// </summary>
		public static void ExecuteJournalStep(object sender, UICommandEventArgs e)
		{
			LegacyBehavior.SetActiveVersion(LegacyBehavior.LastReadInJournalVersion);
			JournalManager.Instance.WriteLegacyBehaviorVersion();
			JournalRunner.Instance.ReplayJournal(JournalManager.Instance.JournalReplayingStepNumber + 1L);
			LegacyBehavior.SetActiveVersion(LegacyBehavior.LatestVersion);
			JournalManager.Instance.WriteLegacyBehaviorVersion();
		}

		internal static void ExecuteJournalCreateBook(object sender, UICommandEventArgs e)
		{
		}

		internal static void ExecuteJournalInsertChapter(object sender, UICommandEventArgs e)
		{
		}

		/// <summary>
		/// Shows the chaptering dialog with the session's book name and chapters 0 to 0. On OK,
		/// each file from bookName_start to bookName_end with the .scjournal extension is handed to
		/// ReplayJournalFileLater, followed by a New command with the original sender and args.
		/// Book "B" with chapters 1 to 3 queues B_1, B_2 and B_3.
		/// </summary>
		internal static void runChapterCommand_Execute(object sender, UICommandEventArgs e)
		{
			int startChapter = 0;
			int endChapter = 0;
			string bookName = string.Empty;
			try
			{
				// IsRunningChapter stays set while the dialog is open and the files are queued. It
				// is cleared on both the normal path and the exception path.
				JournalHelper.IsRunningChapter = true;
				using (ChapteringForm chapteringForm = new ChapteringForm())
				{
					chapteringForm.BookName = Session.JournalFileSaveName;
					chapteringForm.StartChapterNumber = "0";
					chapteringForm.EndChapterNumber = "0";
					chapteringForm.ShowDialog(ApplicationHelper.Instance.TopWindow);
					if (chapteringForm.DialogResult == DialogResult.OK)
					{
						try
						{
							bookName = chapteringForm.BookName;
							// A failed conversion is only traced, so earlier values remain. Start
							// "2" with end "x" gives 2 and 0, and the loop runs zero times. A bad
							// start leaves both at 0, so chapter 0 is queued once.
							startChapter = Convert.ToInt32(chapteringForm.StartChapterNumber);
							endChapter = Convert.ToInt32(chapteringForm.EndChapterNumber);
						}
						catch (Exception ex)
						{
							Trace.WriteLine(ex.Message);
						}
						for (int i = startChapter; i <= endChapter; i++)
						{
							string filePath = bookName + "_" + Convert.ToString(i) + ".scjournal";
							JournalRunner.Instance.ReplayJournalFileLater(filePath, Session.BreakVal, false, 0, 0);
							MainForm.commandContainer.OnNew(sender, e);
						}
					}
				}
			}
			catch (Exception ex2)
			{
				JournalHelper.IsRunningChapter = false;
			}
			JournalHelper.IsRunningChapter = false;
		}

		/// <summary>
		/// Rewrites the journal file in place, replacing each occurrence of the export path with
		/// the literal text %TEMP% joined to the file name. Path.Combine does not expand the token,
		/// so "D:\tmp\part.jt" becomes "%TEMP%\part.jt". It returns false if the read or the write
		/// throws.
		/// </summary>
		private static bool ReplaceFilePathWithTempDir(string journalFileName, string exportImportFileName)
		{
			try
			{
				string tempPath = Path.Combine("%TEMP%", Path.GetFileName(exportImportFileName));
				StreamReader streamReader = new StreamReader(journalFileName);
				string journalText = streamReader.ReadToEnd();
				streamReader.Close();
				// string.Replace with string arguments is ordinal and case-sensitive, so the same
				// path written with different casing is left unchanged.
				journalText = journalText.Replace(exportImportFileName, tempPath);
				StreamWriter streamWriter = new StreamWriter(journalFileName);
				streamWriter.Write(journalText);
				streamWriter.Close();
				return true;
			}
			catch (Exception ex)
			{
			}
			return false;
		}

		/// <summary>
		/// Creates an import validation test: an _Expect.xml file and a saved .scjournal next to
		/// the file the user selects.
		/// </summary>
		internal static void debugCreateImportGroupTestCommand_Execute(object sender, UICommandEventArgs e)
		{
			if (MainForm.runningJournalProblematic())
			{
				UIMessageBox.Show("Please restart OblaLio before creating Import Group Test");
			}
			else
			{
				IDictionary<string, ICustomFileOpenHandler> fileOpenHandlers;
				IDictionary<string, string> fileOptions;
				string[] selectedFiles = FileHelper.ShowOpenFileDialog(out fileOpenHandlers, out fileOptions);
				// Only a single selected file proceeds. Choosing none or several does nothing.
				if (selectedFiles.Length == 1)
				{
					string fileToImport = selectedFiles[0];
					string directoryName = Path.GetDirectoryName(selectedFiles[0]);
					string extension = Path.GetExtension(selectedFiles[0]);
					string exportedFile = "";
					// Only native OblaLio files are opened and exported first. Other files go
					// straight to the import step below with fileToImport as selected.
					if (!string.IsNullOrEmpty(extension) && string.Compare(extension, FileName.OblaLioFileExtension, true) == 0)
					{
						string nativeFile = selectedFiles.First<string>();
						// The native file must finish background loading before it can be
						// exported.
						Session.Current.ExecuteCommand(new OpenDocumentCommand(selectedFiles, ImportFilePersistenceData.CreatePersistenceData(selectedFiles.FirstOrDefault<string>()), null));
						BackgroundLoading.WaitForCompleted();
						List<TaskDialogButton> buttons = new List<TaskDialogButton>();
						List<string> exportExtensions = new List<string>();
						exportExtensions.Add(".3dm");
						exportExtensions.Add(".dwg");
						exportExtensions.Add(".dxf");
						exportExtensions.Add(".CATProduct");
						exportExtensions.Add(".CATPart");
						exportExtensions.Add(".igs");
						exportExtensions.Add(".jt");
						exportExtensions.Add(".pdf");
						exportExtensions.Add(".skp");
						exportExtensions.Add(".stp");
						exportExtensions.Add(".vda");
						exportExtensions.Add(".x_t");
						exportExtensions.Add(".tgf");
						// Each button id equals its list index, so the returned choice indexes
						// exportExtensions directly. An out-of-range choice leaves exportedFile
						// empty, and the native file itself is imported below.
						for (int i = 0; i < exportExtensions.Count; i++)
						{
							buttons.Add(new TaskDialogButton(i, exportExtensions[i]));
						}
						int choice = UITaskDialog.ShowRadioBox(null, string.Empty, "Please select export format:", buttons);
						if (choice >= 0 && choice < exportExtensions.Count)
						{
							// The export goes to the system temp folder under the native file's
							// base name. For example, "gear" with ".stp" becomes the temp path
							// plus "gear.stp".
							exportedFile = Path.GetTempPath() + Path.GetFileNameWithoutExtension(nativeFile) + exportExtensions[choice];
							// For .tgf, the expected-results file is generated during the export
							// itself, and the later import step is skipped.
							if (string.Compare(exportExtensions[choice], ".tgf", true) == 0)
							{
								JournalManager.Instance.JournalValidateOp = "Generate";
								string exportExpectFile = directoryName + "\\" + Path.GetFileNameWithoutExtension(fileToImport) + "_Expect.xml";
								JournalManager.Instance.JournalActualValidationName = exportExpectFile;
								SaveDesignCommand.Execute(InteractionWindow.ActiveWindow, exportedFile);
								JournalManager.Instance.WriteJournalCommentLine("Export validation properties file created: " + exportExpectFile);
							}
							else
							{
								SaveDesignCommand.Execute(InteractionWindow.ActiveWindow, exportedFile);
							}
							fileToImport = exportedFile;
						}
					}
					if (!string.IsNullOrEmpty(fileToImport))
					{
						JournalManager.Instance.JournalValidateOp = "Generate";
						// basePath keeps the selected file's folder but takes fileToImport's base
						// name. Importing "gear.stp" from D:\m gives D:\m\gear_Expect.xml and
						// D:\m\gear.scjournal.
						string basePath = directoryName + "\\" + Path.GetFileNameWithoutExtension(fileToImport);
						string expectFile = basePath + "_Expect.xml";
						JournalManager.Instance.JournalActualValidationName = expectFile;
						// With no export, exportedFile is empty, its extension is empty, and the
						// comparison is nonzero, so the import runs.
						if (string.Compare(Path.GetExtension(exportedFile), ".tgf", true) != 0)
						{
							ImportFilePersistenceData persistenceData = null;
							// Persistence data is attached only while script recording is enabled.
							// Otherwise null is passed.
							if (Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
							{
								persistenceData = new ImportFilePersistenceData(fileToImport);
							}
							Session.Current.ExecuteCommand(new OpenDocumentCommand(CollectionHelper.Create<string>(fileToImport), persistenceData, null));
							BackgroundLoading.WaitForCompleted();
							JournalManager.Instance.WriteJournalCommentLine("Import validation properties file created: " + expectFile);
						}
						// The journal stream is flushed so the saved copy includes the lines just
						// written.
						JournalManager.Instance.JournalStream.Flush();
						string journalFile = basePath + ".scjournal";
						SaveJournalCommand.Execute(UserSettings.Default.CurrentJournalLocation, journalFile);
						// Success needs both output files to exist. After an export, the temp-path
						// rewrite must also succeed.
						bool created = File.Exists(expectFile) && File.Exists(journalFile);
						if (created)
						{
							created = true;
							if (!string.IsNullOrEmpty(exportedFile))
							{
								created = MainForm.ReplaceFilePathWithTempDir(journalFile, exportedFile);
							}
						}
						if (created)
						{
							UIMessageBox.Show("Created validation files: \n1." + expectFile + "\n2." + journalFile);
						}
						else
						{
							UIMessageBox.Show("Validation file creation failed.");
						}
					}
				}
			}
		}

		/// <summary>
		/// Registers a fresh strip for each of the six menu ids, then adds the object-specific
		/// extensions.
		/// </summary>
		private static void InitializeContextMenus()
		{
			MenuManager.Instance.AddContextMenu(new UICommandContextMenuStrip(), MenuId.GraphicsScene);
			MenuManager.Instance.AddContextMenu(new UICommandContextMenuStrip(), MenuId.StructureTree);
			MenuManager.Instance.AddContextMenu(new UICommandContextMenuStrip(), MenuId.Layers);
			MenuManager.Instance.AddContextMenu(new UICommandContextMenuStrip(), MenuId.Selection);
			MenuManager.Instance.AddContextMenu(new UICommandContextMenuStrip(), MenuId.Groups);
			MenuManager.Instance.AddContextMenu(new UICommandContextMenuStrip(), MenuId.Views);
			MainForm.InitializeContextMenuExtensions();
		}

		/// <summary>
		/// Adds every context menu extension to MenuManager, then subscribes the initialized
		/// handler. That handler acts only on the graphics scene menu.
		/// </summary>
		internal static void InitializeContextMenuExtensions()
		{
			MenuManager.Instance.AddExtension(new ComponentContextMenuExtension());
			MenuManager.Instance.AddExtension(new FaceContextMenuExtension());
			MenuManager.Instance.AddExtension(new EdgeContextMenuExtension());
			MenuManager.Instance.AddExtension(new BodyContextMenuExtension());
			MenuManager.Instance.AddExtension(new DatumAxisContextMenuExtension());
			MenuManager.Instance.AddExtension(new DatumPlaneContextMenuExtension());
			MenuManager.Instance.AddExtension(new DatumLineContextMenuExtension());
			MenuManager.Instance.AddExtension(new DatumPointContextMenuExtension());
			MenuManager.Instance.AddExtension(new CoordinateSystemContextMenuExtension());
			MenuManager.Instance.AddExtension(new CoordinateSystemAxisContextMenuExtension());
			MenuManager.Instance.AddExtension(new NoteContextMenuExtension());
			MenuManager.Instance.AddExtension(new DimensionLeaderPointContextMenuExtension());
			MenuManager.Instance.AddExtension(new LeaderContextMenuExtension());
			MenuManager.Instance.AddExtension(new DimensionCurveHandleContextMenuExtension());
			MenuManager.Instance.AddExtension(new ExternalTerminalLeaderPointContextMenuExtension());
			MenuManager.Instance.AddExtension(new SketchCurveContextMenuExtension());
			MenuManager.Instance.AddExtension(new SketchCurveGroupContextMenuExtension());
			MenuManager.Instance.AddExtension(new CurvePointContextMenuExtension());
			MenuManager.Instance.AddExtension(new SketchConstraintTipContextMenuExtension());
			MenuManager.Instance.AddExtension(new EvaluationContextMenuExtension());
			MenuManager.Instance.AddExtension(new SpotWeldContextMenuExtension());
			MenuManager.Instance.AddExtension(new BlockInstanceContextMenuExtension());
			MenuManager.Instance.AddExtension(new BlockInstanceHandleContextMenuExtension());
			MenuManager.Instance.AddExtension(new SheetMetalJoggleContextMenuExtension());
			MenuManager.Instance.AddExtension(new SheetMetalJunctionContextMenuExtension());
			MenuManager.Instance.AddExtension(new SheetMetalNotchContextMenuExtension());
			MenuManager.Instance.AddExtension(new SheetMetalTabContextMenuExtension());
			MenuManager.Instance.AddExtension(new SheetMetalHingeContextMenuExtension());
			MenuManager.Instance.AddExtension(new SheetMetalFormContextMenuExtension());
			MenuManager.Instance.AddExtension(new SheetMetalMiterContextMenuExtension());
			MenuManager.Instance.AddExtension(new SheetMetalObjectContextMenuExtension());
			MenuManager.Instance.AddExtension(new MeshContextMenuExtension());
			MenuManager.Instance.AddExtension(new MeshPointContextMenuExtension());
			MenuManager.Instance.AddExtension(new MeshEdgeSizeContextMenuExtension());
			MenuManager.Instance.AddExtension(new MeshFaceSizeContextMenuExtension());
			MenuManager.Instance.AddExtension(new MeshBoundaryLayersContextMenuExtension());
			MenuManager.Instance.AddExtension(new MeshMapMeshContextMenuExtension());
			MenuManager.Instance.AddExtension(new BlockVolumeContextMenuExtension());
			MenuManager.Instance.AddExtension(new BlockFaceContextMenuExtension());
			MenuManager.Instance.AddExtension(new BlockEdgeContextMenuExtension());
			MenuManager.Instance.AddExtension(new BlockVertexContextMenuExtension());
			MenuManager.Instance.AddExtension(new MeshMatchContextMenuExtension());
			MenuManager.Instance.AddExtension(new HoleTableContextMenuExtension());
			MenuManager.Instance.AddExtension(new HoleTableHandleContextMenuExtension());
			MenuManager.Instance.AddExtension(new NominalHoleContextMenuExtension());
			MenuManager.Instance.AddExtension(new PatternMemberContextMenuExtension());
			MenuManager.Instance.AddExtension(new TableContextMenuExtension());
			MenuManager.Instance.AddExtension(new AnnotationSelectionHandleContextMenuExtension());
			MenuManager.Instance.HandleContextMenuInitialized(MenuManager.Instance, new MenuEventHandler(MainForm.MenuManager_ContextMenuInitialized));
		}

		private static void MenuManager_ContextMenuInitialized(object sender, MenuEventArgs e)
		{
			if (e.MenuInfo.Id == MenuId.GraphicsScene)
			{
				MainForm.GraphicsSceneMenuStripOpening(e);
			}
		}

		private static void GraphicsSceneMenuStripOpening(MenuEventArgs e)
		{
			ContextMenuStrip contextMenu = e.MenuInfo.ContextMenu;
			IEvaluation evaluation = e.Target as IEvaluation;
			// With special results active and a target that is not an evaluation, only a separator
			// and ShowAll are appended at the end.
			if (ApplicationHelper.Instance.SpecialResultsActive && evaluation == null)
			{
				e.AppendMenuSeparator();
				e.AppendMenuItem("ShowAll");
			}
			else
			{
				// When SelectSubmenu is not a ToolStripMenuItem, nothing is added.
				ToolStripMenuItem toolStripMenuItem = UICommandHelper.GetSingleComponent("SelectSubmenu") as ToolStripMenuItem;
				if (toolStripMenuItem != null)
				{
					// IndexOf returns -1 when the submenu is not in this menu, which makes index 0,
					// so items are inserted at the top.
					int index = contextMenu.Items.IndexOf(toolStripMenuItem) + 1;
					// A target that is not an evaluation gets the suppressed show/hide items,
					// InvertVisibility and ShowAll.
					if (evaluation == null)
					{
						MainForm.AddShowHideAllSuppressedItems(e, ref index);
						e.InsertMenuItem(index++, "InvertVisibility");
						// The last insert does not advance index, because nothing is inserted after
						// it in this branch.
						e.InsertMenuItem(index, "ShowAll");
					}
					else
					{
						// The highlight object is used only to decide whether LocateInTree is
						// offered.
						IEvaluation highlightObject = MainForm.GetHighlightObject(evaluation);
						MainForm.AddSuppressContextMenuItems(e, ref index);
						MainForm.AddShowHideAllSuppressedItems(e, ref index);
						e.InsertMenuItem(index++, "Hide");
						if (InteractionWindow.ActiveWindow is IDrawingWindow)
						{
							e.InsertMenuItem(index++, "HideInSelectedView");
						}
						// A target shown in a drawing view gets IsolateInView instead of Isolate
						// and InvertVisibility.
						if (DrawingSheetHelper.TryGetViewOfOccurrence(evaluation, false) != null)
						{
							e.InsertMenuItem(index++, "IsolateInView");
						}
						else
						{
							e.InsertMenuItem(index++, "Isolate");
							e.InsertMenuItem(index++, "InvertVisibility");
						}
						e.InsertMenuItem(index++, "ShowAll");
						// LocateInTree is left out under a viewer license and for composite
						// aligned cross-section views.
						bool flag6 = !License.Instance.IsViewer;
						if (flag6)
						{
							bool offerLocateInTree = true;
							IDrawingView view = DrawingViewHelper.TryGetView(highlightObject);
							if (view != null && view.IsCompositeAlignedCrossSectionView)
							{
								offerLocateInTree = false;
							}
							if (offerLocateInTree)
							{
								e.InsertMenuItem(index, "LocateInTree");
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Walks the suppressed children of the active window's root part. HideAllSuppressed is
		/// added if any child is visible, and ShowAllSuppressed if any is hidden, so both can
		/// appear. The sequence is enumerated once for each check, and index moves past each insert
		/// so the caller's next item follows.
		/// </summary>
		private static void AddShowHideAllSuppressedItems(MenuEventArgs menuEventArgs, ref int index)
		{
			if (MainForm.ShowSuppressMensuItems)
			{
				IEnumerable<IEvaluation> enumerable = SuppressCommandHelper.WalkAllSuppressedChildrenInPart(CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow));
				if (enumerable.Any(delegate(IEvaluation s) { return AppearanceHelper.IsVisible(s as IHasVisibility, InteractionWindow.ActiveWindow.VisualOverrides); }))
				{
					menuEventArgs.InsertMenuItem(index++, "HideAllSuppressed");
				}
				if (enumerable.Any(delegate(IEvaluation s) { return !AppearanceHelper.IsVisible(s as IHasVisibility, InteractionWindow.ActiveWindow.VisualOverrides); }))
				{
					menuEventArgs.InsertMenuItem(index++, "ShowAllSuppressed");
				}
			}
		}

		/// <summary>
		/// False when suppression is disabled, when the active window is a drawing window, or when
		/// the active document's design is a redline design.
		/// </summary>
		private static bool ShowSuppressMensuItems
		{
			get
			{
				bool result;
				if (!ApplicationHelper.Instance.EnableSuppress)
				{
					result = false;
				}
				else
				{
					IInteractionWindow activeWindow = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
					if (activeWindow is IDrawingWindow)
					{
						result = false;
					}
					else
					{
						result = !(Design.GetDesign(DocManager.Instance.GetContext(activeWindow.Document)) is IRedlineDesign);
					}
				}
				return result;
			}
		}

		/// <summary>
		/// Returns the target's nearest nominal body, counting the target itself. Failing that, it
		/// tries a coordinate system, then a mesh point's parent, then an indirect parent body, and
		/// finally the target itself. A null target gives null.
		/// </summary>
		private static IEvaluation GetHighlightObject(IEvaluation target)
		{
			IEvaluation result;
			if (target == null)
			{
				result = null;
			}
			else
			{
				IEvaluation evaluation = target.GetParentOrSelf<INominalBody>();
				if (evaluation == null)
				{
					evaluation = target.GetParentOrSelf<ICoordinateSystem>();
				}
				if (evaluation == null)
				{
					IMeshPoint meshPoint = target as IMeshPoint;
					if (meshPoint != null)
					{
						evaluation = meshPoint.Parent;
					}
				}
				if (evaluation == null)
				{
					IHasIndirectParentBody hasIndirectParentBody = target as IHasIndirectParentBody;
					if (hasIndirectParentBody != null)
					{
						evaluation = hasIndirectParentBody.ParentBody;
					}
				}
				if (evaluation == null)
				{
					evaluation = target;
				}
				result = evaluation;
			}
			return result;
		}

		/// <summary>
		/// For a part or component, the component resolves to its SourceOccurrence, and the
		/// suppressable children of a non-solid part with an attribute table are scanned. A child
		/// counts as active unless its attribute says IsSuppressed is true. The scan stops once
		/// both states are seen, and each state found adds its item. Any other target gets one
		/// toggle item, unless it cannot be suppressed or lies in a beam profile.
		/// </summary>
		public static void AddSuppressContextMenuItems(MenuEventArgs menuEventArgs, ref int index)
		{
			if (MainForm.ShowSuppressMensuItems)
			{
				IEvaluation target = menuEventArgs.Target as IEvaluation;
				if (target is IPart || target is IComponent)
				{
					bool anySuppressed = false;
					bool anyActive = false;
					IPart part = target as IPart ?? (target as IComponent).SourceOccurrence;
					if (part != null && part.Type != PartType.Solid)
					{
						IAttributeTable attributeTable = SuppressAttributeHelper.GetAttributeTable(part);
						if (attributeTable != null)
						{
							foreach (IEvaluation child in SuppressCommandHelper.WalkAllSuppressableChildrenInPart(part))
							{
								SuppressedAttribute attribute = attributeTable.GetAttribute<SuppressedAttribute>(child);
								if (attribute != null && attribute.IsSuppressed != null && attribute.IsSuppressed.Value)
								{
									anySuppressed = true;
								}
								else
								{
									anyActive = true;
								}
								if (anySuppressed && anyActive)
								{
									break;
								}
							}
						}
					}
					if (anySuppressed)
					{
						menuEventArgs.InsertMenuItem(index++, "ActivateForAnalysis");
					}
					if (anyActive)
					{
						menuEventArgs.InsertMenuItem(index++, "SuppressForAnalysis");
					}
				}
				else
				{
					IEvaluation evaluation = SuppressCommandHelper.ProcessSelectedEvalForSuppress(target);
					if (SuppressAttributeHelper.CanSuppress(evaluation) && !SuppressCommandHelper.IsEvalInBeamProfile(evaluation))
					{
						menuEventArgs.InsertMenuItem(index++, SuppressAttributeHelper.IsSuppressed(evaluation) ? "ActivateForAnalysis" : "SuppressForAnalysis");
					}
				}
			}
		}

		/// <summary>
		/// Creates one Form on first access, keeps it in helpForm, and returns that same instance
		/// afterwards.
		/// </summary>
		private static System.Windows.Forms.Form HelpForm
		{
			get
			{
				return MainForm.helpForm ?? (MainForm.helpForm = new System.Windows.Forms.Form());
			}
		}
	}
}
