/*
 * Wires the blocking ribbon commands to handlers and releases per-document block modelers when a
 * document's last graphics window closes. The constructor registers the instance for modeling
 * notifications, and AddBlockingToolsCommands attaches the execute/update handler pairs and
 * subscribes to the window-removal and document-save events. Most execute handlers toggle an
 * interactive tool in the active window through SetToolCommand. Update handlers set Enabled,
 * Checked, Visible and Hint from ShowMesh, HasBlocking, the active tool and the current selection.
 * Static state is shared by every instance: cached tool hints and a save-in-progress flag that
 * stops block modelers from being deleted while a save removes windows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.IO;

using DevComponents.DotNetBar;

using OblaLio.UICommands;
using OblaLio.Properties;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.Modeler;

namespace OblaLio
{
	internal partial class MelmedexMeshingModule : BaseModule, IMelmedexModelingNotifications, ElroNia.ICyroTraUpdateNotifications
	{
		bool createLogFile = false;

		static bool blockingTabVisible;
		/// <summary>
		/// Each hint field caches a command's own hint the first time its handler runs, before any
		/// replacement. The handler can then restore that hint after showing
		/// Resources.DisableBlockingToolHint. An empty string means nothing has been captured yet.
		/// </summary>
		static string splitToolHint = string.Empty;
		static string mergeToolHint = string.Empty;
		static string associateToolHint = string.Empty;
		static string shapeToolHint = string.Empty;
		static string linkToolHint = string.Empty;
		static string shapeOrLinkToolHint = string.Empty;
		static string alignToolHint = string.Empty;
		/// <summary>
		/// Static, so it is shared by every instance. It is true only between the DocumentSaving
		/// and DocumentSaved events, and GraphicsWindow_AfterLastWindowRemoved reads it to skip
		/// deletion during a save.
		/// </summary>
		static bool inDocumentSave = false;

		bool showMesh = false;
		bool cacheAutoUpdateMesh = false;
		static readonly Dictionary<int, bool> validSettings = new Dictionary<int, bool>();
		static bool isMelmedexMeshTabVisible;
		MelmedexModelingModule modelingModule;
		bool isAutoEnabled;
		bool _meshingLicensingChecked = false;
		int _meshingDocumentsOpened = 0;


		static readonly OverlayAppearanceTracker MeshOverlayTracker = new MeshOverlayAppearanceTracker();

		Flag ensuringSettings;
		bool showMeshed;
		bool showNotMeshed;
		bool showDefeatured;
		bool showFailed;
		bool showDirty;
		bool showFaceSpecifiedMeshes;
		bool showBodySpecifiedMeshes;
		bool showFullMesh;
		bool showConnectivityEdges;
		bool showConnectivityFaces;
		bool initShowMesh;
		Image meshOnImage;
		Image meshOffImage;
		Image meshPauseImage;
		Image meshPlayImage;

		/// <summary>
		/// The meshing module beside the modeling module, which tells it of modeling changes.
		/// </summary>
		private MelmedexMeshingModule(MelmedexModelingModule modelingModule, Core.DesignManager designManager, CoreCommandContainer commandContainer)
			: base(designManager, commandContainer)
		{
			// The reference is stored before registering, so notifications arriving through
			// IMelmedexModelingNotifications can already reach the modeling module.
			this.modelingModule = modelingModule;
			modelingModule.RegisterModelingNotificationHandler(this);
		}

		/// <summary>
		/// Add blocking command to OblaLio 
		/// to implement the blocking process functions.
		/// </summary>
		internal void AddBlockingToolsCommands()
		{
			// Enable blocking ribbon:
			UICommandHelper.SetCommandHandlers("Blocking.RibbonTab", null, BlockingRibbonTab_Update);

			// Each call pairs a command id with an execute handler and an update handler. Where
			// the execute handler is null, as for the ribbon tab above, only the command's state
			// is driven and there is no action.
			UICommandHelper.SetCommandHandlers("Blk.SizeControlTool", AmiSizeControlTool_Execute, AmiSizeControlTool_Update);
			// Create Blocking Command Set
			UICommandHelper.SetCommandHandlers("Blocking.InitBlocking", InitBlocking_Execute, InitBlocking_Update);
			UICommandHelper.SetCommandHandlers("Blocking.DeleteBlocks", DeleteBlocks_Execute, DeleteBlocks_Update);

			// The edit group has no action; its update handler only shows or hides the group from
			// the advanced-tools setting.
			UICommandHelper.SetCommandHandlers("Blocking.EditGroup", null, BlockingEditGroup_Update);
			UICommandHelper.SetCommandHandlers("Blocking.SplitEdge", SplitBlockEdge_Execute, SplitBlockEdge_Update);
			UICommandHelper.SetCommandHandlers("Blocking.MergeVertices", MergeVertices_Execute, MergeVertices_Update);
			UICommandHelper.SetCommandHandlers("Blocking.AssocBlocking", BlockingAssocTool_Execute, BlockingAssocTool_Update);
			UICommandHelper.SetCommandHandlers("Blocking.EditEdgeShapeOrLink", BlockEdgeShapeOrLinkTool_Execute, BlockEdgeShapeOrLinkTool_Update);
			UICommandHelper.SetCommandHandlers("Blocking.AlignVertices", AlignVerticesTool_Execute, AlignVerticesTool_Update);

			UICommandHelper.SetCommandHandlers("Blocking.SetExportAsEngineeringTopology", SetExportAsEngineeringTopology_Execute, SetExportAsEngineeringTopology_Update);
			UICommandHelper.SetCommandHandlers("Blocking.SetExportAsBodyMesh", SetExportAsBodyMesh_Execute, SetExportAsBodyMesh_Update);
			UICommandHelper.SetCommandHandlers("Blocking.ComputeMesh", ComputeBlockingMesh_Execute, ComputeBlockingMesh_Update);
			UICommandHelper.SetCommandHandlers("Blocking.HydraMesh", CreateBlockingHydraMesh_Execute, CreateBlockingHydraMesh_Update);

			UICommandHelper.SetCommandHandlers("Blocking.MergeBlockings", MergeBlockings_Execute, MergeBlockings_Update);
			UICommandHelper.SetCommandHandlers("Blocking.Convert3DTo2D", Convert3DTo2D_Execute, Convert3DTo2D_Update);
			UICommandHelper.SetCommandHandlers("Blocking.Convert2DTo3D", Convert2DTo3D_Execute, Convert2DTo3D_Update);

			UICommandHelper.SetCommandHandlers("Blocking.CheckFixSubMenu", CheckFixSubMenu_Execute, CheckFixSubMenu_Update);
			UICommandHelper.SetCommandHandlers("Blocking.FixInvertedSubMenu", FixInvertedSubMenu_Execute, FixInvertedSubMenu_Update);
			UICommandHelper.SetCommandHandlers("Blocking.InvertSelected", InvertSelected_Execute, InvertSelected_Update);
			UICommandHelper.SetCommandHandlers("Blocking.Validate", BlockingValidate_Execute, BlockingValidate_Update);
			UICommandHelper.SetCommandHandlers("Blocking.MergeMaterials", MergeBlockMaterials_Execute, MergeBlockMaterials_Update);

			UICommandHelper.SetCommandHandlers("Blocking.Lock", LockBlockVolumes_Execute, LockBlockVolumes_Update);
			UICommandHelper.SetCommandHandlers("Blocking.CreateBlockMaterial", CreateBlockMaterial_Execute, CreateBlockMaterial_Update);
			UICommandHelper.SetCommandHandlers("Blocking.SelectBlockVolumeBody", SelectBlockVolumeBody_Execute, SelectBlockVolumeBody_Update);

			UICommandHelper.SetCommandHandlers("Blocking.DisplayRoot", BlockingDisplayRoot_Execute, BlockingDisplayRoot_Update);

			UICommandHelper.SetCommandHandlers("Blocking.BlkCageVisibility", BlockCageVisibility_Execute, BlockCageVisibility_Update);
			UICommandHelper.SetCommandHandlers("Blocking.GhostBlockedGeometry", GhostBlockedGeometry_Execute, GhostBlockedGeometry_Update);
			UICommandHelper.SetCommandHandlers("Blocking.BlkVertexVisibility", BlockVertexVisibility_Execute, BlockVertexVisibility_Update);
			UICommandHelper.SetCommandHandlers("Blocking.BlkVolumeVisibility", BlockVolumeVisibility_Execute, BlockVolumeVisibility_Update);
			UICommandHelper.SetCommandHandlers("Blocking.BlkEdgeVisibility", BlockEdgeVisibility_Execute, BlockEdgeVisibility_Update);

			UICommandHelper.SetCommandHandlers("Blocking.UseProjectedShape", UseProjectedShape_Execute, UseProjectedShape_Update);
			UICommandHelper.SetCommandHandlers("Blocking.DisplayBlocksByBody", DisplayBlocksByBody_Execute, DisplayBlocksByBody_Update);
			UICommandHelper.SetCommandHandlers("BlockingMeshQuality", BlockingMeshQuality_Execute, BlockingMeshQuality_Update);

			// Save blocking
			UICommandHelper.SetCommandHandlers("Blocking.SaveBlocking", SaveBlocking_Execute, SaveBlocking_Update);
			// Test command
			UICommandHelper.CreateInvariantCommand("Blocking.TestingGroup", "Testing", null, null, null);
			// CreateInvariantCommand returns the new UICommand, which goes straight to
			// SetCommandHandlers. The same BlockingTesting handler pair is attached to each test
			// command below.
			UICommandHelper.SetCommandHandlers(
				UICommandHelper.CreateInvariantCommand("Blocking.TestAll", "All tests", ImageResources.Table, "Run all blocking tests"),
				BlockingTesting_Execute, BlockingTesting_Update);

			UICommandHelper.SetCommandHandlers(UICommandHelper.CreateInvariantCommand("Blocking.Test1", "Cylinder"), BlockingTesting_Execute, BlockingTesting_Update);
			// Uses the same text as Test1 but is a separate command carrying the Ctrl+Shift+Alt+M
			// shortcut.
			UICommand cmd = UICommandHelper.CreateInvariantCommand("Blocking.Sample", "Cylinder");
			cmd.Shortcuts.Add(Keys.M | Keys.Control | Keys.Shift | Keys.Alt);
			UICommandHelper.SetCommandHandlers(cmd, BlockingTesting_Execute, BlockingTesting_Update);
			UICommandHelper.SetCommandHandlers(UICommandHelper.CreateInvariantCommand("Blocking.Test2", "Box"), BlockingTesting_Execute, BlockingTesting_Update);
			UICommandHelper.SetCommandHandlers(UICommandHelper.CreateInvariantCommand("Blocking.Test3", "Box with Hole"), BlockingTesting_Execute, BlockingTesting_Update);
			UICommandHelper.SetCommandHandlers(UICommandHelper.CreateInvariantCommand("Blocking.Test4", "Disk"), BlockingTesting_Execute, BlockingTesting_Update);
			UICommandHelper.SetCommandHandlers(UICommandHelper.CreateInvariantCommand("Blocking.Test5", "Rectangle"), BlockingTesting_Execute, BlockingTesting_Update);
			UICommandHelper.SetCommandHandlers(UICommandHelper.CreateInvariantCommand("Blocking.Test6", "Rectangle with Hole"), BlockingTesting_Execute, BlockingTesting_Update);
			UICommandHelper.SetCommandHandlers(UICommandHelper.CreateInvariantCommand("Blocking.Test7", "Board"), BlockingTesting_Execute, BlockingTesting_Update);
			UICommandHelper.SetCommandHandlers(UICommandHelper.CreateInvariantCommand("Blocking.Test8", "Facets"), BlockingTesting_Execute, BlockingTesting_Update);
			UICommandHelper.SetCommandHandlers(UICommandHelper.CreateInvariantCommand("Blocking.Test9", "Shared Face"), BlockingTesting_Execute, BlockingTesting_Update);
			UICommandHelper.SetCommandHandlers(UICommandHelper.CreateInvariantCommand("Blocking.Test10", "Pipe Junction"), BlockingTesting_Execute, BlockingTesting_Update);
			UICommandHelper.SetCommandHandlers(UICommandHelper.CreateInvariantCommand("Blocking.Test11", "Bike Wheel Hub"), BlockingTesting_Execute, BlockingTesting_Update);
			UICommandHelper.SetCommandHandlers(UICommandHelper.CreateInvariantCommand("Blocking.TestingLog", "Log File", null, "Create Debug Log File"),
											   BlockingLog_Execute, BlockingLog_Update);

            // These are subscriptions to static events, so each call of this method adds another
            // handler. The method is expected to run once per instance.
            UserInterface.GraphicsWindow.AfterLastWindowRemoved += GraphicsWindow_AfterLastWindowRemoved;
			SaveDocumentWorker.DocumentSaving += DocumentSaving_InProgress;
			SaveDocumentWorker.DocumentSaved += DocumentSaving_Complete;
        }

		private void DocumentSaving_InProgress(object sender, SaveDocumentEventArgs e)
		{
			inDocumentSave = true;
		}
		private void DocumentSaving_Complete(object sender, SaveDocumentEventArgs e)
		{
			inDocumentSave = false;
		}
		/// <summary>
		/// Walks the document and then, depth first, each document it targets through
		/// Relationships. A relationship pointing back at the document itself is skipped, as is any
		/// target that is not a Document.
		/// </summary>
		private void DeleteAllBlockModeler(Document doc)
		{
			DeleteBlockModeler(doc);
			foreach (var childDoc in doc.Relationships)
			{
				var oth = childDoc.Target as Document;
				if (oth != null && oth != doc)
					DeleteAllBlockModeler(oth);
			}
		}
		private void GraphicsWindow_AfterLastWindowRemoved(object sender, SubjectEventArgs<GraphicsWindow> e)
		{
			// A save can remove windows. Returning here keeps the block modelers alive until the
			// save completes.
			if (inDocumentSave) return;
			var doc = e.Subject.Document as Document;
			if (doc == null) return;

			DeleteAllBlockModeler(doc);
		}
		/// <summary>
		/// Acts only when the model manager's document is the given document itself. It first may
		/// release the meshing license, then either deletes the block modeler or marks it inactive.
		/// </summary>
		private void DeleteBlockModeler(IDocument doc)
		{
			IDocument docModel = null;
			var modelingData = MelmedexSessionModelManager.Instance.GetDocModelingData(doc);

			ElroNia.ICyroTra modelManager = modelingData.DocumentModelManager;
			if (modelManager != null)
			{
				docModel = modelManager.Document;
			}

			IBlockModeler blockModeler = modelingData.DocumentBlockModeler;
			// The license is released only when it was checked out, this is the only open meshing
			// document (count 1, tested before the decrement below) and feature tracking is off.
			// The flag is cleared only if the release succeeds, so a failed release leaves it set
			// for a later attempt.
			if (MeshingLicensingChecked && docModel != null && docModel == doc
				&& MeshingDocumentsOpened == 1 && !UserInterface.Session.Current.ScriptingContext.IsFeatureTrackingActive)
			{
				if (License.Instance.ReleaseMeshingLicense())
				{
					MeshingLicensingChecked = false;
				}
			}
			if (blockModeler != null && docModel != null && docModel == doc)
			{
				// A root document, or a modeler already marked inactive, is deleted and the
				// open-document count drops by one. A child with an active modeler is only
				// deactivated on the first call. For example, a child document is deactivated on
				// the first call and deleted on the second.
				if (MelmedexSessionModelManager.Instance.GetRootOrSelf(doc, true) == doc || !blockModeler.DocumentActive)
				{
					blockModeler.Delete();
					MeshingDocumentsOpened--;
				}
				else
					blockModeler.DocumentActive = false;
			}
		}

		void InitBlocking_Execute(object sender, UICommandEventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			// Toggle means running the command while InitBlockingTool is active turns it off, and
			// otherwise makes it the active tool. The command text is passed along with the new
			// tool.
			SetToolCommand.Execute(ActiveWindow, new InitBlockingTool(ActiveWindow), cmd.Text, SetToolOperation.Toggle);
		}
		void InitBlocking_Update(object sender, EventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			cmd.Enabled = IsBlockingPossible();
			// Checked follows the active tool's type, so the button stays pressed while that tool
			// is active from any source.
			cmd.Checked = ActiveTool is InitBlockingTool;
		}

		void DeleteBlocks_Execute(object sender, UICommandEventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new DeleteBlocksTool(ActiveWindow), cmd.Text, SetToolOperation.Toggle);
		}
		void DeleteBlocks_Update(object sender, EventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			cmd.Checked = ActiveTool is DeleteBlocksTool;
			// Unlike the split and merge tools, this needs only an existing blocking, not
			// ShowMesh.
			cmd.Enabled = HasBlocking();
		}

		void BlockingEditGroup_Update(object sender, EventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			// Repositioning runs only while the group is still hidden and about to be shown by the
			// advanced-tools setting.
			if (!cmd.Visible && (UserSettings.Default.BlockingSettings.EnableAdvancedTools))
			{
				RibbonBar bar = UICommandHelper.GetSingleComponent(cmd) as RibbonBar;
				if (bar != null)
				{
					// An empty size means the bar has never been laid out. It is placed one pixel
					// to the right of the last visible earlier sibling, where earlier means a
					// smaller integer Tag.
					if (((Control)bar).Size.IsEmpty)
					{
						Control parent = ((Control)bar).Parent;
						int x = 0, y = 0;
						// The loop stops at the first sibling whose Tag is not lower, so it relies
						// on Controls being in Tag order. For example, with sibling tags 0, 1 and
						// 2 below the bar's tag 3, where tag 0 is visible at x 0 with width 50,
						// tag 1 is hidden and tag 2 is visible at x 50 with width 40, x ends as 90
						// and the bar goes to (91, y).
						for (int i = 0; (int)parent.Controls[i].Tag < (int)((Control)bar).Tag && i < parent.Controls.Count; i++)
						{
							if (parent.Controls[i].Visible)
							{
								x = parent.Controls[i].Location.X + parent.Controls[i].Width;
								y = parent.Controls[i].Location.Y;
							}
						}
						((Control)bar).Location = new Point(x + 1, y);
					}
				}
			}
			cmd.Visible = UserSettings.Default.BlockingSettings.EnableAdvancedTools;
		}

		void SplitBlockEdge_Execute(object sender, UICommandEventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new SplitBlockTool(ActiveWindow), cmd.Text, SetToolOperation.Toggle);
		}
		void SplitBlockEdge_Update(object sender, EventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			// Editing tools need both a displayed mesh and an existing blocking.
			cmd.Enabled = ShowMesh && HasBlocking();
			cmd.Checked = ActiveTool is SplitBlockTool;
			// The hint is captured before it is first replaced. The later branch then swaps
			// between the disabled-tool text and the cached original as blockings appear or
			// vanish.
			if (splitToolHint == string.Empty)
				splitToolHint = cmd.Hint;
			if (!HasBlocking())
				cmd.Hint = Resources.DisableBlockingToolHint;
			else
				cmd.Hint = splitToolHint;
		}

		void MergeVertices_Execute(object sender, UICommandEventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new MergeBlockVerticesTool(ActiveWindow), cmd.Text, SetToolOperation.Toggle);
		}
		void MergeVertices_Update(object sender, EventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			cmd.Enabled = ShowMesh && HasBlocking();
			cmd.Checked = ActiveTool is MergeBlockVerticesTool;
			if (mergeToolHint == string.Empty)
				mergeToolHint = cmd.Hint;
			if (!HasBlocking())
				cmd.Hint = Resources.DisableBlockingToolHint;
			else
				cmd.Hint = mergeToolHint;
		}

		void BlockingAssocTool_Execute(object sender, UICommandEventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new BlockingAssocTool(ActiveWindow), cmd.Text, SetToolOperation.Toggle);
			// The execute handler repeats the hint refresh, so the hint matches the blocking state
			// right after the tool toggles.
			if (associateToolHint == string.Empty)
				associateToolHint = cmd.Hint;
			if (!HasBlocking())
				cmd.Hint = Resources.DisableBlockingToolHint;
			else
				cmd.Hint = associateToolHint;
		}
		void BlockingAssocTool_Update(object sender, EventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			cmd.Enabled = ShowMesh && HasBlocking();
			cmd.Checked = ActiveTool is BlockingAssocTool;
			if (associateToolHint == string.Empty)
				associateToolHint = cmd.Hint;
			if (!HasBlocking())
				cmd.Hint = Resources.DisableBlockingToolHint;
			else
				cmd.Hint = associateToolHint;
		}
		void AlignVerticesTool_Execute(object sender, UICommandEventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new BlockingAlignTool(ActiveWindow), cmd.Text, SetToolOperation.Toggle);
			if (alignToolHint == string.Empty)
				alignToolHint = cmd.Hint;
			if (!HasBlocking())
				cmd.Hint = Resources.DisableBlockingToolHint;
			else
				cmd.Hint = alignToolHint;
		}
		void AlignVerticesTool_Update(object sender, EventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			cmd.Enabled = ShowMesh && HasBlocking();
			cmd.Checked = ActiveTool is BlockingAlignTool;
			if (alignToolHint == string.Empty)
				alignToolHint = cmd.Hint;
			if (!HasBlocking())
				cmd.Hint = Resources.DisableBlockingToolHint;
			else
				cmd.Hint = alignToolHint;
		}

		void CreateBlockingHydraMesh_Execute(object sender, UICommandEventArgs e)
		{
			// The selection may hold no blockings, because the update handler also enables the
			// command when there is no region mesh. In that case the command receives an empty
			// collection.
			ICollection<IBlocking> blockings = ActiveWindow.RootContext.Selection.OfType<IBlocking>().ToList();
			bool fillHoles = true;

			UserInterface.Session.Current.ExecuteCommand(new ComputeBlockingMeshCommand(ActiveWindow, blockings, fillHoles, true, true));
		}
		void CreateBlockingHydraMesh_Update(object sender, EventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			ICollection<IEvaluation> selection = ActiveWindow != null ? ActiveWindow.RootContext.Selection : null;
			ICollection<IBlocking> blockings = selection != null ? selection.OfType<IBlocking>().ToList() : null;
			// With no active window, both blockings and noRegionMesh fall back to null and false,
			// so the command is disabled. Otherwise the helper checks the document and the
			// selected blockings for region meshes.
			bool noRegionMesh = (ActiveWindow != null) ? !BlockingHelper.HasRegionMeshOnBlockings(ActiveWindow.Document as Document, blockings) : false;
			// Enabled when at least one blocking is selected or when no region mesh was found.
			cmd.Enabled = ((blockings != null && blockings.Count > 0) || noRegionMesh);
		}

		void SetExportAsEngineeringTopology_Execute(object sender, UICommandEventArgs e)
		{
			ICollection<IBlocking> blockings = ActiveWindow.RootContext.Selection.OfType<IBlocking>().ToList();

			// Does nothing when no blocking is selected, so no command reaches the session's
			// command execution.
			if (blockings.Any())
			{
				UserInterface.Session.Current.ExecuteCommand(new SetExportAsEngineeringTopologyCommand(ActiveWindow, blockings, true));
			}
		}

		void SetExportAsEngineeringTopology_Update(object sender, EventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			ICollection<IBlocking> blockings = ActiveWindow != null ? ActiveWindow.RootContext.Selection.OfType<IBlocking>().ToList() : null;
			if (blockings == null)
			{
				// Without an active window the command is both hidden and disabled.
				cmd.Enabled = cmd.Visible = false;
				return;
			}

			bool exportAsEngineeringTopology = false;
			// Looks for the first selected blocking that is not yet exported as engineering
			// topology; one such blocking is enough.
			foreach (IBlocking blocking in blockings)
			{
				if (!blocking.ExportAsEngineeringTopology)
				{
					exportAsEngineeringTopology = true;
					break;
				}
			}
			// Shown and enabled together only when the selection has a blocking still to set and
			// the application is not embedded. For example, two selected blockings with one
			// already set show the command, while a selection where all are set hides it.
			cmd.Visible = cmd.Enabled = (blockings.Count > 0 && exportAsEngineeringTopology && !ApplicationHelper.Instance.IsEmbedded);
		}
	}
}
