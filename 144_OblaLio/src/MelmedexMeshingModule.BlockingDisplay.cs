/*
 * Partial class of the meshing module that binds ribbon commands to blocking display, saving,
 * testing and logging handlers, and sets up the module's ribbon and session events. Each *_Execute
 * handler flips or reads the shared state in BlockingVisibility, BlockingMeshSettings or the
 * createLogFile field, then passes the result to a session command. The matching *_Update handler
 * reads the same state back to set the button's Enabled, Visible and check state.
 * UpdateMeshHighlightingOverlay rebuilds the mesh highlight overlays from the current highlighting
 * map and clears overlays from bodies that no longer have one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Melmedex.Common.Interop.IcemGateway;
using DevComponents.DotNetBar;
using OblaLio.ElroNia;
using OblaLio.BlockModeler;
using OblaLio.Commands;
using OblaLio.Core;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.SessionCore;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using CheckState = System.Windows.Forms.CheckState;
namespace OblaLio
{
	internal partial class MelmedexMeshingModule : BaseModule, IMelmedexModelingNotifications, ICyroTraUpdateNotifications
	{
		/// <summary>
		/// Acts as a master switch for the block cage. It counts the shown layers (vertices, wire,
		/// shaded volumes), turns vertices and wire on when none is shown, and otherwise turns all
		/// three off.
		/// </summary>
		private void BlockCageVisibility_Execute(object sender, UICommandEventArgs e)
		{
			int shownCount = 0;
			if (BlockingVisibility.ShowVertices)
			{
				shownCount++;
			}
			if (BlockingVisibility.ShowWire)
			{
				shownCount++;
			}
			if (BlockingVisibility.ShowShaded)
			{
				shownCount++;
			}
			bool useProjectedShape = BlockingVisibility.UseProjectedShape;
			bool showWire;
			bool showShaded;
			// For example, with only wire shown the count is 1, so this branch is skipped and
			// wire, vertices and volumes are all switched off. With nothing shown, vertices and
			// wire come on and shaded stays off.
			if (shownCount == 0)
			{
				BlockingVisibility.ShowVertices = (showWire = (BlockingVisibility.ShowWire = true));
				showShaded = BlockingVisibility.ShowShaded;
			}
			else
			{
				BlockingVisibility.ShowVertices = (showWire = (BlockingVisibility.ShowWire = false));
				BlockingVisibility.SetShowBlockVolumes(false, false);
				// ShowShaded is read after SetShowBlockVolumes, so the command gets the shaded
				// state as it stands after the reset.
				showShaded = BlockingVisibility.ShowShaded;
			}
			Session.Current.ExecuteCommand(new BlockingVisibilityCommand(base.ActiveWindow, useProjectedShape, showWire, showShaded));
		}

		/// <summary>
		/// Shows a three-state check: Checked when vertices, wire and shaded are all on, Unchecked
		/// when none is on, Indeterminate for any mix. After the cage switch turns layers on from
		/// nothing, only two are shown, so the button reads Indeterminate.
		/// </summary>
		private void BlockCageVisibility_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			uICommand.Enabled = true;
			int shownCount = 0;
			if (BlockingVisibility.ShowVertices)
			{
				shownCount++;
			}
			if (BlockingVisibility.ShowWire)
			{
				shownCount++;
			}
			if (BlockingVisibility.ShowShaded)
			{
				shownCount++;
			}
			switch (shownCount)
			{
			case 3:
				uICommand.CheckState = CheckState.Checked;
				break;
			case 0:
				uICommand.CheckState = CheckState.Unchecked;
				break;
			default:
				uICommand.CheckState = CheckState.Indeterminate;
				break;
			}
		}

		/// <summary>
		/// Passes the negated current ghosting flag into the command, so the toggle happens in the
		/// command and not in BlockingVisibility here.
		/// </summary>
		private void GhostBlockedGeometry_Execute(object sender, UICommandEventArgs e)
		{
			Session.Current.ExecuteCommand(new GhostBlockedGeometryCommand(base.ActiveWindow, !BlockingVisibility.GhostBlockedGeometry));
		}

		private void GhostBlockedGeometry_Update(object sender, EventArgs e)
		{
			UICommand obj = (UICommand)sender;
			obj.Enabled = true;
			obj.CheckState = (BlockingVisibility.GhostBlockedGeometry ? CheckState.Checked : CheckState.Unchecked);
		}

		/// <summary>
		/// Flips the shared vertex flag before building the command. The command gets the current
		/// projected-shape setting and false for wire and shaded.
		/// </summary>
		private void BlockVertexVisibility_Execute(object sender, UICommandEventArgs e)
		{
			BlockingVisibility.ShowVertices = !BlockingVisibility.ShowVertices;
			bool useProjectedShape = BlockingVisibility.UseProjectedShape;
			bool showWire = false;
			bool showShaded = false;
			Session.Current.ExecuteCommand(new BlockingVisibilityCommand(base.ActiveWindow, useProjectedShape, showWire, showShaded));
		}

		private void BlockVertexVisibility_Update(object sender, EventArgs e)
		{
			UICommand obj = (UICommand)sender;
			obj.Enabled = true;
			obj.Checked = BlockingVisibility.ShowVertices;
		}

		/// <summary>
		/// Flips the wire flag first, so showWire below holds the new state. Shaded is passed as
		/// false.
		/// </summary>
		private void BlockEdgeVisibility_Execute(object sender, UICommandEventArgs e)
		{
			BlockingVisibility.ShowWire = !BlockingVisibility.ShowWire;
			bool useProjectedShape = BlockingVisibility.UseProjectedShape;
			bool showWire = BlockingVisibility.ShowWire;
			bool showShaded = false;
			Session.Current.ExecuteCommand(new BlockingVisibilityCommand(base.ActiveWindow, useProjectedShape, showWire, showShaded));
		}

		private void BlockEdgeVisibility_Update(object sender, EventArgs e)
		{
			UICommand obj = (UICommand)sender;
			obj.Enabled = true;
			obj.Checked = BlockingVisibility.ShowWire;
		}

		/// <summary>
		/// The second argument of SetShowBlockVolumes is the negated shaded state. That makes this
		/// a toggle, and the ShowShaded read below already returns the new value.
		/// </summary>
		private void BlockVolumeVisibility_Execute(object sender, UICommandEventArgs e)
		{
			BlockingVisibility.SetShowBlockVolumes(false, !BlockingVisibility.ShowShaded);
			bool useProjectedShape = BlockingVisibility.UseProjectedShape;
			bool showWire = BlockingVisibility.ShowWire;
			bool showShaded = BlockingVisibility.ShowShaded;
			bool showVertices = false;
			bool recreateBlockMesh = false;
			bool rebuildBlockMesh = false;
			// The block mesh is updated only when projected shape is on, auto-update is enabled
			// and the lite blocking option is off. Otherwise the command gets all three mesh flags
			// as false.
			bool updateBlockMesh = BlockingVisibility.UseProjectedShape && BlockingMeshSettings.AutoUpdate && !IncubatorOptions.BlockingLite;
			Session.Current.ExecuteCommand(new BlockingVisibilityCommand(base.ActiveWindow, useProjectedShape, showWire, showShaded, showVertices, recreateBlockMesh, rebuildBlockMesh, updateBlockMesh));
		}

		private void BlockVolumeVisibility_Update(object sender, EventArgs e)
		{
			((UICommand)sender).Checked = BlockingVisibility.ShowShaded;
		}

		/// <summary>
		/// Toggles projected shape and always asks for a rebuild of the block mesh. An update is
		/// requested only when volumes are shaded, auto-update is on and lite blocking is off.
		/// </summary>
		private void UseProjectedShape_Execute(object sender, UICommandEventArgs e)
		{
			BlockingVisibility.UseProjectedShape = !BlockingVisibility.UseProjectedShape;
			bool useProjectedShape = BlockingVisibility.UseProjectedShape;
			bool showWire = BlockingVisibility.ShowWire;
			bool showShaded = true;
			bool showVertices = false;
			bool recreateBlockMesh = false;
			bool rebuildBlockMesh = true;
			bool updateBlockMesh = BlockingVisibility.ShowShaded && BlockingMeshSettings.AutoUpdate && !IncubatorOptions.BlockingLite;
			Session.Current.ExecuteCommand(new BlockingVisibilityCommand(base.ActiveWindow, useProjectedShape, showWire, showShaded, showVertices, recreateBlockMesh, rebuildBlockMesh, updateBlockMesh));
		}

		private void UseProjectedShape_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			uICommand.Enabled = true;
			uICommand.Checked = BlockingVisibility.UseProjectedShape;
		}

		/// <summary>
		/// Toggles grouping of blocks by body. The scenes are refreshed after the command runs so
		/// the changed grouping is drawn at once.
		/// </summary>
		private void DisplayBlocksByBody_Execute(object sender, UICommandEventArgs e)
		{
			BlockingVisibility.DisplayBlocksByBody = !BlockingVisibility.DisplayBlocksByBody;
			bool useProjectedShape = BlockingVisibility.UseProjectedShape;
			bool showWire = false;
			bool showShaded = false;
			Session.Current.ExecuteCommand(new BlockingVisibilityCommand(base.ActiveWindow, useProjectedShape, showWire, showShaded));
			base.ActiveWindow.UpdateScenes();
		}

		private void DisplayBlocksByBody_Update(object sender, EventArgs e)
		{
			UICommand obj = (UICommand)sender;
			obj.Enabled = true;
			obj.Checked = BlockingVisibility.DisplayBlocksByBody;
		}

		/// <summary>
		/// Toggles quality display. Turning it off resets the criterion to -1. Turning it on
		/// computes the global quality histogram for the stored criterion and copies its min and
		/// max into both the quality range and the slider bounds, so the slider starts at the full
		/// range.
		/// </summary>
		private void BlockingMeshQuality_Execute(object sender, UICommandEventArgs e)
		{
			BlockingMeshSettings.ShowQuality = !BlockingMeshSettings.ShowQuality;
			if (!BlockingMeshSettings.ShowQuality)
			{
				BlockingMeshSettings.QualityCriterion = -1;
			}
			if (BlockingMeshSettings.ShowQuality)
			{
				BlockingHelper.ComputeMeshGlobalQualityHistogram((eIcemHexaQualityType)BlockingMeshSettings.QualityCriterion, out var min, out var max);
				BlockingMeshSettings.MinQuality = (float)min;
				BlockingMeshSettings.MaxQuality = (float)max;
				BlockingMeshSettings.SliderMinQuality = (float)min;
				BlockingMeshSettings.SliderMaxQuality = (float)max;
			}
			Session.Current.ExecuteCommand(new BlockingMeshQualityCommand(base.ActiveWindow));
			base.ActiveWindow.UpdateScenes();
		}

		private void BlockingMeshQuality_Update(object sender, EventArgs e)
		{
			UICommand obj = (UICommand)sender;
			obj.Enabled = true;
			obj.Checked = BlockingMeshSettings.ShowQuality;
		}

		/// <summary>
		/// Saves each selected blocking through a save dialog. Without a selection it only posts a
		/// status message and returns.
		/// </summary>
		private void SaveBlocking_Execute(object sender, UICommandEventArgs e)
		{
			IEnumerable<IBlocking> enumerable = base.ActiveWindow.RootContext.Selection.OfType<IBlocking>();
			if (enumerable.Count() == 0)
			{
				Session.Current.StatusQueue.ReportStatus("No blocking selected.", StatusMessageType.Information);
				return;
			}
			foreach (IBlocking item in enumerable)
			{
				// The master of the selected occurrence gives the owning document and the id that
				// is used in the default file name.
				IBlocking master = Occurrence.GetMaster(item);
				IDocument document = master.Definition.Document;
				string documentPath = DocManager.Instance.GetDocumentPath(document);
				// The default name joins the document name, version index and id value. For
				// document "Part1", version index 2 and id 7 it gives "Part1_2_7".
				string projectName = $"{DocManager.Instance.GetDocumentName(document)}_{master.Id.VersionIndex}_{master.Id.Value}";
				string fileName = null;
				// While a journal is running no dialog is shown and the blocking is skipped, so
				// the loop saves nothing in that case.
				if (Session.Current.IsJournalRunning)
				{
					continue;
				}
				fileName = FileHelper.GetSaveFileNameFromUser(string.Empty, delegate(SaveFileDialog dialog)
				{
					FileDialogHelper.SetInitialDirectory(dialog, documentPath);
					dialog.Filter = "ICEM CFD Blocking (*.blk)|*.blk|ICEM CFD Mesh (*.uns)|*.uns|ICEM CFD Project (*.prj)|*.prj|Fluent Mesh (*.msh)|*.msh|CGNS (*.cgns)|*.cgns|Melmedex (*.inp;*.dat;*.cdb)|*.inp;*.dat;*.cdb|LS-Dyna (*.k)|*.k|Abaqus (*.inp)|*.inp|All files (*.*)|*.*";
					dialog.DefaultExt = "blk";
					dialog.FileName = projectName;
				});
				// A null or empty name from the dialog leaves that blocking unsaved. The save
				// filter stored in user settings is passed along with the chosen name.
				if (!string.IsNullOrEmpty(fileName))
				{
					string filterString = UserSettings.Default.FileSaveDialogFilter;
					Session.Current.ExecuteCommand(new SaveBlockingCommand(base.ActiveWindow, master, fileName, filterString));
				}
			}
		}

		private void SaveBlocking_Update(object sender, EventArgs e)
		{
			((UICommand)sender).Enabled = true;
		}

		/// <summary>
		/// Runs blocking tests in full section mode. "Blocking.TestAll" expands to Blocking.Test1
		/// through Blocking.Test11, and any other command runs only its own test. The current
		/// createLogFile flag is passed to the command.
		/// </summary>
		private void BlockingTesting_Execute(object sender, UICommandEventArgs e)
		{
			base.ActiveWindow.SectionMode = SectionMode.Full;
			UICommand uICommand = (UICommand)sender;
			List<string> list = new List<string>();
			if (uICommand.CommandName == "Blocking.TestAll")
			{
				for (int i = 1; i <= 11; i++)
				{
					list.Add("Blocking.Test" + i);
				}
			}
			else
			{
				list.Add(uICommand.CommandName);
			}
			// When the mesher is inactive, a cylinder is created and a status message is posted
			// instead. The tests do not run in this call.
			if (InteractionWindow.ActiveWindow.MesherState == MesherState.Inactive)
			{
				UICommandManager.Instance.ExecuteUICommand("CreateCylinder");
				Session.Current.StatusQueue.ReportStatus("Failed due to inactive mesher. Let's enforce it with a dummy geometry.");
			}
			else
			{
				Session.Current.ExecuteCommand(new BlockingTestingCommand(base.ActiveWindow, list, createLogFile));
			}
		}

		/// <summary>
		/// Shows and enables test commands only with the BlockingPlus option. Otherwise they are
		/// hidden and disabled, and this is done only while they are still visible. The check is
		/// always cleared.
		/// </summary>
		private void BlockingTesting_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			if (IncubatorOptions.BlockingPlus)
			{
				uICommand.Visible = true;
				uICommand.Enabled = true;
			}
			else if (uICommand.Visible)
			{
				uICommand.Visible = false;
				uICommand.Enabled = false;
			}
			uICommand.Checked = false;
		}

		/// <summary>
		/// Toggles log file creation, stores the new flag in BlockingDebugOptions, and writes or
		/// stops logs with that flag for the selected blockings.
		/// </summary>
		private void BlockingLog_Execute(object sender, UICommandEventArgs e)
		{
			createLogFile = !createLogFile;
			BlockingDebugOptions.CreateLogFile = createLogFile;
			// ToList gives a list that can be appended to, which the fallback below needs.
			ICollection<IBlocking> collection = base.ActiveWindow.RootContext.Selection.OfType<IBlocking>().ToList();
			// Without a selection, every blocking under every part walked from the root part is
			// logged. With no root part the collection stays empty and nothing is written.
			if (!collection.Any())
			{
				IPart rootPart = CurrentPartHelper.GetRootPart(base.ActiveWindow);
				if (rootPart != null)
				{
					foreach (IPart walkPart in rootPart.WalkParts)
					{
						foreach (IBlocking child in walkPart.GetChildren<IBlocking>())
						{
							collection.Add(child);
						}
					}
				}
			}
			foreach (IBlocking item in collection)
			{
				BlockingHelper.WriteLogFile(item, createLogFile);
			}
		}

		/// <summary>
		/// The check mirrors createLogFile only under BlockingPlus. Otherwise a visible command is
		/// hidden, unchecked and disabled once.
		/// </summary>
		private void BlockingLog_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			if (IncubatorOptions.BlockingPlus)
			{
				uICommand.Enabled = true;
				uICommand.Visible = true;
				uICommand.Checked = createLogFile;
			}
			else if (uICommand.Visible)
			{
				uICommand.Visible = false;
				uICommand.Checked = false;
				uICommand.Enabled = false;
			}
		}

		/// <summary>
		/// The tab is shown only when ShowMesh, the meshing integration option and the advanced
		/// tools setting are all true. The result is cached in the static field read by
		/// IsBlockingTabVisible.
		/// </summary>
		private void BlockingRibbonTab_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			bool anysysMeshingIntegration = IncubatorOptions.MelmedexMeshingIntegration;
			uICommand.Visible = (ShowMesh & anysysMeshingIntegration && IncubatorOptions.MelmedexMeshingIntegration && UserSettings.Default.BlockingSettings.EnableAdvancedTools);
			blockingTabVisible = uICommand.Visible;
		}

		public static bool IsBlockingTabVisible => blockingTabVisible;

		/// <summary>
		/// Blocking needs non-empty geometry plus nominal bodies or meshes. Empty geometry returns
		/// false even when meshes are present.
		/// </summary>
		private bool IsBlockingPossible()
		{
			if (!base.UpdateInfo.IsGeometryEmpty)
			{
				if (!base.UpdateInfo.HasNomBodies)
				{
					return base.UpdateInfo.HasMeshes;
				}
				return true;
			}
			return false;
		}

		private bool HasBlocking()
		{
			return base.UpdateInfo.HasBlocking;
		}

		public static bool IsMelmedexMeshTabVisible => isMelmedexMeshTabVisible;

		/// <summary>
		/// Returns null when the module is not enabled, so callers must handle a null module.
		/// </summary>
		public static MelmedexMeshingModule TryCreate(MelmedexModelingModule modelingModule, DesignManager designManager, CoreCommandContainer commandContainer)
		{
			if (!IsEnabled())
			{
				return null;
			}
			return new MelmedexMeshingModule(modelingModule, designManager, commandContainer);
		}

		public override string RibbonXml => Resources.MelmedexMeshingIntegration;

		/// <summary>
		/// Hides the contact detection, testing and edit groups, together with their ribbon bars,
		/// when the matching options are off.
		/// </summary>
		public override void OnRibbonLoaded()
		{
			base.OnRibbonLoaded();
			if (!IncubatorOptions.ContactDetectionTools)
			{
				UICommand uICommand = UICommandManager.Instance.GetUICommand("Ami.DetectContactsGroup");
				if (uICommand != null)
				{
					uICommand.Visible = false;
					if (UICommandHelper.GetSingleComponent(uICommand) is RibbonBar ribbonBar)
					{
						ribbonBar.Visible = false;
					}
				}
			}
			if (!IncubatorOptions.BlockingPlus)
			{
				UICommand uICommand2 = UICommandManager.Instance.GetUICommand("Blocking.TestingGroup");
				if (uICommand2 != null)
				{
					uICommand2.Visible = false;
					if (UICommandHelper.GetSingleComponent(uICommand2) is RibbonBar ribbonBar2)
					{
						ribbonBar2.Visible = false;
					}
				}
			}
			if (!IncubatorOptions.MelmedexMeshingIntegration || !UserSettings.Default.BlockingSettings.EnableAdvancedTools)
			{
				UICommand uICommand3 = UICommandManager.Instance.GetUICommand("Blocking.EditGroup");
				if (uICommand3 != null)
				{
					uICommand3.Visible = false;
					if (UICommandHelper.GetSingleComponent(uICommand3) is RibbonBar ribbonBar3)
					{
						ribbonBar3.Visible = false;
					}
				}
			}
			// Each control beside the edit group's ribbon bar gets its current X position stored
			// in Tag. This only happens when the group resolves to a single RibbonBar.
			UICommand uICommand4 = UICommandManager.Instance.GetUICommand("Blocking.EditGroup");
			if (uICommand4 == null || !(UICommandHelper.GetSingleComponent(uICommand4) is RibbonBar ribbonBar4))
			{
				return;
			}
			Control parent = ribbonBar4.Parent;
			for (int i = 0; i < parent.Controls.Count; i++)
			{
				parent.Controls[i].Tag = parent.Controls[i].Location.X;
			}
		}

		/// <summary>
		/// The setter also copies the value into BlockingMeshSettings, so the two licensing flags
		/// stay equal when set through this property.
		/// </summary>
		public bool MeshingLicensingChecked
		{
			get
			{
				return _meshingLicensingChecked;
			}
			set
			{
				_meshingLicensingChecked = value;
				BlockingMeshSettings.IsMeshingLicensingEnabled = _meshingLicensingChecked;
			}
		}

		public int MeshingDocumentsOpened
		{
			get
			{
				return _meshingDocumentsOpened;
			}
			set
			{
				_meshingDocumentsOpened = value;
			}
		}

		private void AddUICommands()
		{
			// The Disco application gets only its mesh tab command. Otherwise the meshing mode,
			// controls tab, close tab and blocking tool handlers are registered. Both branches
			// then subscribe the same session and UI command events.
			if (ApplicationHelper.Instance.IsDisco)
			{
				AddDiscoMeshTabCommand();
			}
			else
			{
				UICommandHelper.SetCommandHandlers("Ami.MeshingMode", AmiMeshingMode_Execute, AmiMeshingMode_Update, true);
				UICommandHelper.SetCommandHandlers("Ami.ControlsRibbonTab", AmiControlsRibbonTab_Execute, AmiControlsRibbonTab_Update, true);
				AddControlsTabCommands();
				UICommandHelper.SetCommandHandlers("Ami.CloseTab", AmiCloseTab_Execute, AmiCloseTab_Update, true);
				AddBlockingToolsCommands();
			}
			((ISessionCore)Session.Current).CommandCompleted += CurrentCommandCompleted;
			((ISessionCore)Session.Current).CommandApplyNominalBodyTracking += CurrentNominalBodyTracking;
			((ISessionCore)Session.Current).NominalBodyTrackingUpdated += PropagateMesh;
			((ISessionCore)Session.Current).BeforeCommitChanges += UpdateClipPlanesBeforeCommit;
			UICommandManager.Instance.CommandExecuted += UpdateClipPlanesForUICommand;
			((ISessionCore)Session.Current).Updated += UpdateMeshForSessionUpdated;
		}

		/// <summary>
		/// Rebuilds mesh highlight overlays for the window. Body displays that had an overlay
		/// before the rebuild but get none afterwards have their pending mesh state reset and are
		/// redrawn.
		/// </summary>
		public static void UpdateMeshHighlightingOverlay(IInteractionWindow window)
		{
			// This set first holds the displays of all tracked overlays. Each display that
			// receives a new overlay is removed, so what remains are displays that lost theirs.
			HashSet<BodyDisplay> hashSet = new HashSet<BodyDisplay>();
			if (MeshOverlayTracker.Evals.Count > 0)
			{
				foreach (IEvaluation eval in MeshOverlayTracker.Evals)
				{
					INominalBody displayable;
					if ((displayable = eval as INominalBody) != null && GraphicsSceneContext.TryGetActualBodyDisplay(displayable, out BodyDisplay bodyDisplay))
					{
						hashSet.Add(bodyDisplay);
					}
				}
			}
			// The tracker is cleared before the new overlays are applied, so no stale overlay
			// survives a rebuild.
			MeshOverlayTracker.Clear(window);
			// Whole bodies get a single overlay colour. Faces are grouped by parent body, and each
			// group gets one overlay with per-face colour overrides.
			if (IsMelmedexMeshTabVisible && AmiMeshHelper.GetCurrentMeshHighlightingMap(window, out ICollection<INominalBody> bodies, out ICollection<INominalFace> faces))
			{
				foreach (INominalBody item in bodies)
				{
					Color highlightColor = GetHighlightColor(window, item);
					OverlayAppearance appearance = new OverlayAppearance(null, highlightColor);
					MeshOverlayTracker.SetOverlayAppearance(window, item, appearance);
					if (GraphicsSceneContext.TryGetActualBodyDisplay(item, out BodyDisplay bodyDisplay2))
					{
						hashSet.Remove(bodyDisplay2);
					}
				}
				foreach (BodyFaceGroup<INominalBody, List<INominalFace>> item2 in from desFace in faces
					group desFace by desFace.Parent into face
					select new BodyFaceGroup<INominalBody, List<INominalFace>>(face.Key, face.ToList()))
				{
					Color highlightColor2 = GetHighlightColor(window, item2.Body);
					Dictionary<object, OverlayAppearance.ColorOverride> dictionary = new Dictionary<object, OverlayAppearance.ColorOverride>();
					foreach (INominalFace face2 in item2.Faces)
					{
						INominalFace master = Occurrence.GetMaster(face2);
						// Overrides are keyed by the master's modeler face, so faces that share a
						// master map to one entry and the last write wins.
						dictionary[master.ModelerFace] = new OverlayAppearance.ColorOverride
						{
							Color = highlightColor2,
							CanSuppress = true
						};
					}
					OverlayAppearance appearance2 = new OverlayAppearance();
					appearance2.SetColorOverrides(dictionary, true);
					MeshOverlayTracker.SetOverlayAppearance(window, item2.Body, appearance2);
					if (GraphicsSceneContext.TryGetActualBodyDisplay(item2.Body, out BodyDisplay bodyDisplay3))
					{
						hashSet.Remove(bodyDisplay3);
					}
				}
			}
			// When every previous display received a new overlay there is nothing to reset, and
			// the scene update is skipped.
			if (hashSet.Count <= 0)
			{
				return;
			}
			foreach (BodyDisplay item3 in hashSet)
			{
				item3.TrySetMelmedexMeshPending(false);
			}
			window.UpdateScenes(UpdateSceneType.BodyDisplays, true, true);
		}

		/// <summary>
		/// Picks an overlay colour from the body's primary selection colour as reported by the
		/// active view. Closed bodies blend it with their appearance colour at 64. Open bodies get
		/// the selection colour with saturation raised by a factor of 1.4.
		/// </summary>
		private static Color GetHighlightColor(IInteractionWindow window, IEvaluation eval)
		{
			// Green is the fallback when the view leaves the colour unchanged.
			Color black = Color.Green;
			INominalBody nomBody = ((eval is INominalBody) ? (eval as INominalBody) : eval.GetParent<INominalBody>());
			((IHostWindow)window).ActiveView.GetBodyColor((IHasColor)nomBody, SelectionStyle.Primary, ref black);
			if (((IBodyWithFacesInternal)nomBody.Form.Body).IsClosedBody)
			{
				black = ColorHelper.BlendColors(AppearanceHelper.GetColor((IHasColor)nomBody, ((IHasVisualOverrideProvider)window).VisualOverrides), black, 64);
			}
			else
			{
				ColorHsv colorHsv = new ColorHsv(black);
				colorHsv.Saturation *= 1.4f;
				black = colorHsv.Color;
			}
			return black;
		}

		/// <summary>
		/// The context tab group's visibility follows ShowMesh.
		/// </summary>
		private void AmiContextTabGroup_Update(object sender, EventArgs e)
		{
			((UICommand)sender).Visible = ShowMesh;
		}
	}
}
