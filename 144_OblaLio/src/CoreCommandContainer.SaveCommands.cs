/*
 * Handlers for the insert-symbol, create-note and save/export commands of the command container.
 * Each Update handler runs on a UI refresh and sets Enabled, Visible or Checked from the active
 * window, its selection, the active tool, licence flags and the active design context. The Execute
 * handlers close the application menu popup, check the save licence, resolve a window through
 * GetWindowToSave and, when a document has no native path, ask the user for one before passing the
 * options to MainForm.ExecuteSave or SaveAllDesignsCommand. The insert-symbol Initialize handler
 * fills its gallery the first time the button is expanded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Fonts;
using OblaLio.Scripting;
using OblaLio.SheetMetal;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
	using Component = System.ComponentModel.Component;
	/// <summary>
	/// Provides handlers for the commands and lists availability for
	/// commands that are closely related to the core functionality of OblaLio
	/// </summary>
	public partial class CoreCommandContainer : Component
	{
		/// <summary>
		/// Fills the symbol gallery under the insert-symbol button. The while loop runs at most
		/// once because every path ends in break, so it acts as a block that can be left early. The
		/// gallery is sized for six cells 25 wide plus 16 (25 * 6 + 16 = 166) and is 34 high per
		/// row.
		/// </summary>
		private void insertSymbolCommand_Initialize(object sender, UICommandEventArgs e)
		{
			// Leaves without changes unless the component is a ButtonItem that has at least one
			// sub-item.
			while (e.Component is ButtonItem item && item.SubItems.Count != 0)
			{
				// The first sub-item must be a GalleryContainer; any other item ends the handler.
				if (item.SubItems[0] is not GalleryContainer gallery)
					break;
				// Items are added only while the button is expanded and the gallery is still
				// empty, so later expansions keep the existing symbols instead of adding them
				// twice.
				if (item.Expanded && gallery.SubItems.Count == 0)
				{
					gallery.IncrementalSizing = false;
					const int widthStandard = 25;
					const int height = 34;
					gallery.StretchGallery = true;
					int width = widthStandard * 6 + 16;
					int nHeight;

					// If no note is selected, nothing is added and no size is set, so the gallery
					// stays empty and is filled on a later expansion.
					if (InsertSymbolCommand.TryGetSelectedNote(out var note))
					{
						// TryGetSelectedNote can succeed with a null note; in that case the
						// symbols are added with GdtStandard.Unknown rather than a standard read
						// from the note's detail settings.
						var gtolGdtStandard = GdtStandard.Unknown;
						if (note != null)
							gtolGdtStandard = DetailSettingsHelper.GetSettings(note).DefaultGtolFontGdtStandard;
						// A surface finish note whose ImplicitEvalIndex is "DirectionOfLay" gets
						// only the surface texture direction symbols. Any other note gets the
						// general list of tolerance and feature symbols.
						if (note is ISurfaceFinishNote surfaceFinish && surfaceFinish.ImplicitEvalIndex == "DirectionOfLay")
						{
							// Seven direction symbols need two rows of six, so the height is 34 *
							// 2 = 68.
							nHeight = (int)(height * 2);
							// Here the enum values are cast straight to char, while the other
							// branch takes the first character of the string from
							// GDTSymbolUnicodeHelper.GetGDTString.
							SymbolHelper.AddSymbol(gallery, (char)GDTSymbolUnicode.GdtSurfaceTextureDirectionParallel, insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, (char)GDTSymbolUnicode.GdtSurfaceTextureDirectionCrossed, insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, (char)GDTSymbolUnicode.GdtSurfaceTextureDirectionMultiDirected, insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, (char)GDTSymbolUnicode.GdtSurfaceTextureDirectionParticular, insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, (char)GDTSymbolUnicode.GdtSurfaceTextureDirectionParticularBoth, insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, (char)GDTSymbolUnicode.GdtSurfaceTextureDirectionRadial, insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, (char)GDTSymbolUnicode.GdtSurfaceTextureDirectionRadialAxis, insertSymbolExecute, gtolGdtStandard);
						}
						else
						{
							// Forty-two symbols follow, which fill seven rows of six, so the
							// height is 34 * 7 = 238.
							nHeight = (int)(height * 7);
							// Symbols appear in the gallery in the order they are added. Each one
							// is wired to insertSymbolExecute, which reads the symbol back from
							// the command's Tag.
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.ANGULARITY)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.PERPENDICULARITY)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.PROFILE_OF_A_SURFACE)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.CIRCULARITY)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.CYLINDRICITY)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.CIRCULAR_RUNOUT)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.SYMMETRY)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.POSITION)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.PROFILE_OF_A_LINE)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.DIAMETER)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.SQUARE)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.GdtCenterline)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.STRAIGHTNESS)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.COUNTERBORE)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.AT_MAXIMUM_MATERIAL_CONDITION)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.AT_LEAST_MATERIAL_CONDITION)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.PROJECTED_TOLERANCE_ZONE)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.PARALLELISM)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.TOTAL_RUNOUT)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.COUNTERSINK)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.STATISTICAL_TOLERANCE)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.FREE_STATE)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.TANGENT_PLANE)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.GdtAllAround)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.GdtAllOver)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.CONTINUOUS_FEATURE)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.GdtUpwardsArrow)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.TRANSLATION)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.PLUS_MINUS)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.DEGREE)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.GdtDatumFeature)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.GdtDatumTarget)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.GdtStatisticalToleranceMMD)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.GdtSimilarFeatures)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.GdtIdenticalFeatures)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.BETWEEN)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.GdtCylindricGrade_Minus)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.GdtSpheroError_Minus)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.GdtSpheroExcess_Minus)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.GdtCylindricGrade_Plus)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.GdtSpheroError_Plus)[0], insertSymbolExecute, gtolGdtStandard);
							SymbolHelper.AddSymbol(gallery, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.GdtSpheroExcess_Plus)[0], insertSymbolExecute, gtolGdtStandard);
						}
						// MinimumSize and DefaultSize are both set to the computed size before
						// RecalcSize, so the popup lays out at 166 wide and either 68 or 238 high.
						gallery.MinimumSize = new System.Drawing.Size(width, nHeight);
						gallery.DefaultSize = gallery.MinimumSize;
						gallery.RecalcSize();
					}
				}
				break;
			}
		}

		/// <summary>
		/// Enabled starts as true, so with no active window the command stays enabled. With a
		/// window, it follows SelectionIsEmptyOrNotBlockInstancesOnly for the root selection. The
		/// single-pass loop ends in break.
		/// </summary>
		private void insertSymbolCommand_Update(object sender, EventArgs e)
		{
			while (sender is UICommand command)
			{
				bool enabled = true;
				var window = InteractionWindow.ActiveWindow;
				if (window != null)
					enabled = AnnotationsEditTool.SelectionIsEmptyOrNotBlockInstancesOnly(window.RootContext.Selection);

				// Writes the property only when the value differs, so an unchanged state does not
				// reassign Enabled on every refresh.
				if (command.Enabled != enabled)
					command.Enabled = enabled;

				if (window?.RootContext?.Selection != null)
				{
					// Overrides the result above. Selecting any note whose parent is a dimension
					// presentation with a DimensionProxy disables the command, even when the
					// selection check just enabled it.
					if (window.RootContext.Selection.Any(p => p is INote note && note.Parent is IDimensionPresentation presentation && presentation.DimensionProxy != null))
					{
						command.Enabled = false;
					}
				}
				break;
			}
		}

		/// <summary>
		/// The Tag must hold a boxed int, because it is unboxed to int before the cast to char. A
		/// Tag of any other boxed type makes the unboxing throw.
		/// </summary>
		private static void insertSymbolExecute(object sender, UICommandEventArgs e)
		{
			InsertSymbolCommand.Execute((char)(int)(sender as UICommand).Tag);
		}

		/// <summary>
		/// Switches to a NotesEditTool in CreateAndEdit mode, using the command text as the
		/// operation name. If such a tool is already active, the loop breaks and nothing changes.
		/// </summary>
		private void createNoteCommand_Execute(object sender, UICommandEventArgs e)
		{
			while (true)
			{
				var command = (UICommand)sender;
				if (ActiveTool is NotesEditTool tool && tool.ToolMode == NotesEditToolMode.CreateAndEdit)
					break;
				SetToolOperation op;
				// The LegacyBehavior.IsCurrent check chooses between replacing the current tool
				// (ReplaceCurrent) and the normal set-tool operation.
				if (LegacyBehavior.IsCurrent(1.188))
					op = SetToolOperation.ReplaceCurrent;
				else
					op = SetToolOperation.Normal;
				SetToolCommand.Execute(ActiveWindow, new NotesEditTool(ActiveWindow, NotesEditToolMode.CreateAndEdit), command.Text, op);
				break;
			}
		}

		/// <summary>
		/// True only while an IInteractionContext is available; it gates every note-creation
		/// command.
		/// </summary>
		private bool AnnotationToolsEnabled
		{
			get { return this.HasInteractionContext<IInteractionContext>(); }
		}

		/// <summary>
		/// Shared Update logic for the note commands. Enabled starts from AnnotationToolsEnabled.
		/// Only for CreateAndEditField mode is it turned off when the active NotesEditTool has
		/// selected notes and one of them is a surface finish note or hangs off a dimension
		/// presentation with a DimensionProxy. A disabled command is also unchecked. An enabled
		/// command is checked only while the active tool is a NotesEditTool in the same mode;
		/// otherwise it is unchecked and its enablement is taken again from the selection.
		/// </summary>
		private void CreateNoteCommandUpdateByMode(UICommand command, NotesEditToolMode mode)
		{
			while (true)
			{
				var enabled = AnnotationToolsEnabled;
				if (enabled && mode == NotesEditToolMode.CreateAndEditField)
				{
					// The property pattern skips the loop when the tool has no selected notes, so
					// an empty selection leaves the command enabled.
					if (ActiveTool is NotesEditTool { SelectedNotes.Length: not 0 } tool)
					{
						foreach (var item in tool.SelectedNotes)
						{
							if (item is ISurfaceFinishNote)
							{
								enabled = false;
								break;
							}
							else if (item.Parent is IDimensionPresentation presentation && presentation.DimensionProxy != null)
							{
								enabled = false;
								break;
							}
						}
					}
				}
				// This is a first value only. In the enabled branch, bEnabled replaces it.
				command.Enabled = enabled;
				var isChecked = command.Checked;
				if (!enabled)
				{
					if (isChecked)
					{
						command.Checked = false;
					}
				}
				else
				{
					var bEnabled = true;
					// Example: with the mode set to CreateAndEdit and a CreateAndEdit
					// NotesEditTool already active, bEnabled stays true and the command is
					// checked. With a different tool active, the command is unchecked and bEnabled
					// comes from the selection check, which is true when there is no window.
					if (ActiveTool is not NotesEditTool ntt || ntt.ToolMode != mode)
					{
						var window = InteractionWindow.ActiveWindow;
						if (window != null)
							bEnabled = AnnotationsEditTool.SelectionIsEmptyOrNotBlockInstancesOnly(window.RootContext.Selection);
						if (isChecked)
							command.Checked = false;
					}
					else if (!isChecked)
						command.Checked = true;
					if (command.Enabled != bEnabled)
						command.Enabled = bEnabled;
				}
				break;
			}
		}

		/// <summary>
		/// Uses CreateAndEdit mode, so the surface-finish and dimension checks that apply only to
		/// CreateAndEditField mode never run for this command.
		/// </summary>
		private void createNoteCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			CreateNoteCommandUpdateByMode(command, NotesEditToolMode.CreateAndEdit);
		}

		private string LicenceID => License.Instance.LicenseID;

		/// <summary>
		/// Does nothing when MainForm.Instance is null. Otherwise it lets the main form resize the
		/// file popup of the save command.
		/// </summary>
		private void saveCommand_Initialize(object sender, EventArgs e)
		{
			MainForm.Instance?.UpdateSaveCommandFilePopupContainerSize();
		}

		private void saveAsCommand_Initialize(object sender, EventArgs e)
		{
			MainForm.Instance?.UpdateSaveAsCommandFilePopupContainerSize();
		}

		/// <summary>
		/// Enabled needs an active window, while Visible depends only on an active IRedlineContext.
		/// The two can therefore disagree, for example visible but disabled.
		/// </summary>
		private void saveAs3DPdfCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;

			command.Enabled = ActiveWindow != null;
			command.Visible = this.GetActiveContext<IRedlineContext>() != null;
		}

		/// <summary>
		/// Here Enabled does not look at the window at all. It depends only on
		/// Session.PowerPointType being non-null.
		/// </summary>
		private void saveAsPptCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;

			command.Visible = this.GetActiveContext<IRedlineContext>() != null;
			command.Enabled = Session.PowerPointType != null;
		}

		private void saveAsXpsCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;

			command.Enabled = ActiveWindow != null;
			command.Visible = this.GetActiveContext<IRedlineContext>() != null;
		}

		/// <summary>
		/// Starts disabled and stays disabled without an active window. Otherwise it is enabled
		/// when the root part of the active design context is not empty.
		/// </summary>
		private void exportOptionsRootCommand_Update(object sender, EventArgs e)
		{
			var command = (UICommand)sender;
			command.Enabled = false;

			if (ActiveWindow == null)
				return;

			command.Enabled = !PartHelper.IsEmpty(this.GetActiveContext<IDesignContext>().RootPart);
		}

		private void saveAsThreeDPdfCommand_Update(object sender, EventArgs e)
		{
			var command = (UICommand)sender;
			command.Enabled = false;

			if (ActiveWindow == null)
				return;

			command.Enabled = !PartHelper.IsEmpty(this.GetActiveContext<IDesignContext>().RootPart);
		}

		/// <summary>
		/// Unlike the other export commands, STL needs the scene of the root part to contain bodies
		/// or meshes, not merely a non-empty part.
		/// </summary>
		private void saveAsStlCommand_Update(object sender, EventArgs e)
		{
			var command = (UICommand)sender;
			command.Enabled = false;

			if (ActiveWindow == null)
				return;

			command.Enabled = MainFormHelper.SceneHasBodiesOrMeshes(this.GetActiveContext<IDesignContext>().RootPart);
		}

		/// <summary>
		/// Disabled without a window. With one, it is enabled only under either of the two licence
		/// flags. The single-pass loop ends in break.
		/// </summary>
		private void saveAsStepCommand_Update(object sender, EventArgs e)
		{
			while (true)
			{
				var command = (UICommand)sender;
				command.Enabled = false;

				if (ActiveWindow == null)
				{
					break;
				}

				command.Enabled = License.Instance.IsGardaTraPremium || License.Instance.IsGardaTraExchange;
				break;
			}
		}

		/// <summary>
		/// Uses the same rule as the STEP command: an active window plus either of the two licence
		/// flags.
		/// </summary>
		private void saveAsIGESCommand_Update(object sender, EventArgs e)
		{
			while (true)
			{
				var command = (UICommand)sender;
				command.Enabled = false;

				if (ActiveWindow == null)
				{
					break;
				}

				command.Enabled = License.Instance.IsGardaTraPremium || License.Instance.IsGardaTraExchange;
				break;
			}
		}

		/// <summary>
		/// Follows the same non-empty root part rule as the export options and 3D PDF commands.
		/// </summary>
		private void saveAsDxfCommand_Update(object sender, EventArgs e)
		{
			var command = (UICommand)sender;
			command.Enabled = false;

			if (ActiveWindow == null)
				return;

			command.Enabled = !PartHelper.IsEmpty(this.GetActiveContext<IDesignContext>().RootPart);
		}

		/// <summary>
		/// Save flow: close the menu popup, check the save licence, resolve the window and its eval
		/// context, then look up the document path. If the path is not a native file, the document
		/// counts as new and the user is asked for a name. Cancelling the dialog or choosing a
		/// non-native file ends the command silently.
		/// </summary>
		private void saveCommand_Execute(object sender, UICommandEventArgs e)
		{
			while (true)
			{
				MainForm.Instance?.AppMenuButtonItem.ClosePopup();

				// Without a save licence, a message box is shown and nothing else happens.
				if (MainForm.NotLicensedForSaving())
				{
					MessageBox.Show(Properties.Resources.NotLicensedForSave);
					return;
				}

				var window = GetWindowToSave();
				if (window == null)
					return;

				var evalContext = window.EvalContext;
				if (evalContext == null)
					return;

				var doc = evalContext.Document;

				var path = DocManager.Instance.GetDocumentPath(doc);
				var newDoc = !FileName.IsNativeFile(path);
				if (newDoc)
				{
					var activeContext = this.GetActiveContext<IDesignContext>();
					IPart rootPart = null;
					if (activeContext != null)
						rootPart = activeContext.RootPart;
					// The suggested file name is the root part's name when a design context is
					// active; otherwise it is the document name.
					if (!FileHelper.TryGetSaveFileNameFromUser(rootPart != null ? Part.GetPartName(rootPart) : DocManager.Instance.GetDocumentName(doc), out path))
						return;
					if (!FileName.IsNativeFile(path))
						return;
				}

				// For a new document, null is passed instead of the document.
				if (SpecialResultsModule.CannotSaveSpecialResultsSampleModel(newDoc ? null : doc))
				{
					return;
				}

				var savePath = path;
				// A Torbefen path is kept only under the IsTorbeFen licence. Otherwise savePath is
				// rebuilt from the file name without its extension, followed by the OblaLio file
				// extension.
				if (FileName.IsTorbefenFile(path))
				{
					if (!License.Instance.IsTorbeFen)
						savePath = Path.GetFileNameWithoutExtension(savePath) + FileName.OblaLioFileExtension;
				}

				var options = SaveDesignOptions.CreateSaveOptions(doc, savePath, true);
				MainForm.ExecuteSave(window, options);
				// UpdateUIAfterSave runs only when the user chose a location in this call.
				if (newDoc)
				{
					UpdateUIAfterSave(window);
				}
				break;
			}
		}

		/// <summary>
		/// Enabled whenever GetWindowToSave finds a window. The sketching check below applies only
		/// when the active scripting environment is an IFeatureTrackEnvironment that has a
		/// FeatureTrackManager; any other case keeps the command enabled.
		/// </summary>
		private void saveCommand_Update(object sender, EventArgs e)
		{
			while (true)
			{
				var command = (UICommand)sender;
				command.Enabled = GetWindowToSave() != null;

				if (!command.Enabled)
				{
					break;
				}

				if (!Session.Current.ScriptingContext.HasEnvironment)
				{
					break;
				}

				var environment = Session.Current.ScriptingContext.ActiveEnvironment as IFeatureTrackEnvironment;
				if (environment == null || environment.FeatureTrackManager == null)
				{
					break;
				}

				// The save command is disabled while sketching.
				command.Enabled = !environment.FeatureTrackManager.IsSketching;
				break;
			}
		}

		/// <summary>
		/// Resolves the window that a save applies to. It prefers the active interaction window and
		/// falls back to the window related to the active custom dock item. It returns null when
		/// neither exists or when the window has no RootContext, and every save handler treats null
		/// as "nothing to save".
		/// </summary>
		private IInteractionWindow GetWindowToSave()
		{
			var window = ActiveWindow;
			if (window == null)
			{
				var activeItem = CustomWindowDockItem.ActiveDockItem;
				if (activeItem != null)
				{
					window = activeItem.RelatedWindow;
				}
			}
			if (window == null)
				return null;

			if (window.RootContext == null)
				return null;
			else
				return window;
		}

		/// <summary>
		/// Takes the root part from the window's active design context. If there is none, it uses
		/// the root part of the design found from the eval context, then reports whether that part
		/// is an unfolded sheet metal part.
		/// </summary>
		private bool IsActiveUnfoldPartWindow(IInteractionWindow window, IEvalContext evalContext)
		{
			var activeDesignContext = window.GetActiveContext<IDesignContext>();

			IPart selectedPart = null;
			if (activeDesignContext != null)
			{
				selectedPart = activeDesignContext.RootPart;
			}
			else
			{
				selectedPart = Design.GetDesign(evalContext).RootPart;
			}
			return SheetMetalHelper.IsUnfoldedSheetMetalPart(selectedPart);
		}

		private void saveAllCommand_Execute(object sender, UICommandEventArgs e)
		{
			ExecuteSaveAll(false);
		}

		/// <summary>
		/// Needs a window to save and at least one modified document in the session. Force
		/// save-all, below, needs only the window.
		/// </summary>
		private void saveAllCommand_Update(object sender, EventArgs e)
		{
			var command = (UICommand)sender;
			command.Enabled = GetWindowToSave() != null && DocManager.GetModifiedDocumentsInSession().Any();
		}

		private void forceSaveCommand_Execute(object sender, UICommandEventArgs e)
		{
		}

		private void forceSaveCommand_Update(object sender, EventArgs e)
		{
		}

		private void forceSaveAllCommand_Execute(object sender, UICommandEventArgs e)
		{
			ExecuteSaveAll(true);
		}

		private void forceSaveAllCommand_Update(object sender, EventArgs e)
		{
			((UICommand)sender).Enabled = GetWindowToSave() != null;
		}

		/// <summary>
		/// Saves many documents in one command. With force set, every document known to DocManager
		/// is included; otherwise only the modified ones in the session.
		/// </summary>
		private void ExecuteSaveAll(bool force)
		{
			while (true)
			{
				if (MainForm.NotLicensedForSaving())
				{
					MessageBox.Show(Properties.Resources.NotLicensedForSave);
					return;
				}

				var window = GetWindowToSave();
				if (window == null)
					return;

				var locationDefined = false;
				IList<IDocument> docs = force ? CollectionHelper.ToList(DocManager.Instance.Documents) : DocManager.GetModifiedDocumentsInSession();

				// While special results are active or under the student licence, sample models are
				// dropped from the list. The status message is reported only for the first sample
				// model, however many are found.
				if (ApplicationHelper.Instance.SpecialResultsActive || License.Instance.MelmedexStudent)
				{
					var filteredDocs = new List<IDocument>();
					var showSampleModelSaveCancelledMessage = true;
					foreach (var doc in docs)
					{
						if (SpecialResultsModule.IsSampleModel(doc))
						{
							if (showSampleModelSaveCancelledMessage)
							{
								Session.Current.StatusQueue.ReportStatus(Properties.Resources.AttemptToSaveSrSampleModel);
								showSampleModelSaveCancelledMessage = false;
							}
						}
						else
						{
							filteredDocs.Add(doc);
						}
					}
					docs = filteredDocs;
				}

				// If nothing is left after filtering, the method ends without prompting or saving.
				if (!docs.Any())
					break;

				var saveAllInfoItems = new List<SaveAllInfoItem>();
				foreach (var doc in docs)
				{
					// Each document without a native path gets its own save dialog. Cancelling any
					// dialog returns before SaveAllDesignsCommand runs, so no document is saved,
					// including those whose names were already chosen.
					var path = DocManager.Instance.GetDocumentPath(doc);
					if (!FileName.IsNativeFile(path))
					{
						if (!FileHelper.TryGetSaveFileNameFromUser(Session.GetDefaultFileName(doc), out path))
							return;
						locationDefined = true;
					}

					var options = SaveDesignOptions.CreateSaveOptions(doc, path, true);
					// Only the journal part of the save options goes into each item. Items are
					// built in the same order as docs, which is passed alongside them.
					saveAllInfoItems.Add(new SaveAllInfoItem { Filename = path, Options = options.JournalOptions });
				}

				var saveAllInfo = new SaveAllInfo { Force = force, Items = saveAllInfoItems.ToArray() };

				SaveAllDesignsCommand.Execute(window, docs, saveAllInfo);
				// The UI is updated when at least one document got a location chosen by the user
				// in this run.
				if (locationDefined)
				{
					UpdateUIAfterSave(window);
				}

				break;
			}
		}

		/// <summary>
		/// Each save-as variant closes the menu popup and then passes its own sender and arguments
		/// to OnSaveAs.
		/// </summary>
		private void saveAsCommand_Execute(object sender, UICommandEventArgs e)
		{
			MainForm.Instance?.AppMenuButtonItem.ClosePopup();
			OnSaveAs(sender, e);
		}

		private void saveAsThreeDPdfCommand_Execute(object sender, UICommandEventArgs e)
		{
			MainForm.Instance?.AppMenuButtonItem.ClosePopup();
			OnSaveAs(sender, e);
		}

		private void saveAsStlCommand_Execute(object sender, UICommandEventArgs e)
		{
			MainForm.Instance?.AppMenuButtonItem.ClosePopup();
			OnSaveAs(sender, e);
		}

		private void saveAsStepCommand_Execute(object sender, UICommandEventArgs e)
		{
			MainForm.Instance?.AppMenuButtonItem.ClosePopup();
			OnSaveAs(sender, e);
		}

		private void saveAsIGESCommand_Execute(object sender, UICommandEventArgs e)
		{
			MainForm.Instance?.AppMenuButtonItem.ClosePopup();
			OnSaveAs(sender, e);
		}
	}
}
