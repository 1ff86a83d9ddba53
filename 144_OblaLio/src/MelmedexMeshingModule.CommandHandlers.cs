/*
 * Binds ribbon mesh commands to execute and update handlers and implements those handlers for the
 * meshing module. Each update handler recomputes Enabled, Checked, Visible, image or hint from
 * module state such as ShowMesh, IsMeshingPossible, ActiveTool, incubator options and per-window
 * flags. Execute handlers either flip that state or pass a new tool, built for the active window,
 * to SetToolCommand. Display toggles pair a private flag with a Show… setter that takes an
 * updateScenes argument. Dock-panel toggles keep a main form dock item in step with a flag on the
 * active window, and static helpers scan the current selection for attached mesh controls.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Forms.Design;
using Unity;
using OblaLio;
using OblaLio.ElroNia;
using OblaLio.Commands;
using OblaLio.Core;
using OblaLio.SessionCore;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Ribbon;
using System.IO;
using LorlaLin;
using OblaLio.Properties;

namespace OblaLio
{
    #region MelmedexMeshingModule

    internal partial class MelmedexMeshingModule : BaseModule, IMelmedexModelingNotifications, ICyroTraUpdateNotifications
    {
        #region Advanced Tools Handlers
        /// <summary>
        /// Binds handlers for only three command ids through UICommandHelper; none of the other
        /// handlers in this file are registered by this method.
        /// </summary>
        internal void AddDiscoMeshTabCommand()
        {
            UICommandHelper.SetCommandHandlers("Ami.Connect", AmiConnect_Execute, AmiConnect_Update);
            UICommandHelper.SetCommandHandlers("Ami.MeshBodiesTool", AmiMeshBodiesTool_Execute, AmiMeshBodiesTool_Update);
            UICommandHelper.SetCommandHandlers("Ami.DeleteMeshTool", AmiDeleteMeshTool_Execute, AmiDeleteMeshTool_Update);
        }

        #endregion


        #region Command Handlers

        /// <summary>
        /// Turns the mesh on the first time the tab is activated, using initShowMesh as a one-shot
        /// flag. When LegacyBehavior.IsLegacy is true this happens unconditionally. Otherwise it
        /// happens only while delayed loading is off, so with delayed loading on the flag stays set
        /// and a later activation can still perform the first show.
        /// </summary>
        private void AmiControlsRibbonTab_Execute(object sender, UICommandEventArgs e)
        {
            if (LegacyBehavior.IsLegacy(1.33))
            {
                if (initShowMesh)
                {
                    // The flag is cleared before SetShowMesh so the first-show step cannot run
                    // twice, even if activation repeats.
                    initShowMesh = false;
                    SetShowMesh(true, true);
                }
            }
            else if (initShowMesh && !MelmedexModelingModule.DelayedLoadEnabled)
            {
                initShowMesh = false;
                SetShowMesh(true, true);
            }

            // Background meshing is re-enabled on every activation, whichever first-show branch
            // was taken.
            AmiMeshHelper.SetDisableMeshingBackground(false);

            UpdateMeshStateButtonInDesignWindow();

            // The tab command is looked up by id rather than taken from sender, and that looked-up
            // command is what gets activated.
            UICommand mesh = UICommandManager.Instance.GetUICommand("Ami.ControlsRibbonTab");
            UICommandManager.Instance.IsUICommandEnabled(mesh);
            RibbonManager.Instance.ActivateRibbonTab(mesh, true);
        }
        
        /// <summary>
        /// The tab is visible if the user setting or incubator option is on, or any meshing
        /// document is open. For example, both switches off with MeshingDocumentsOpened at 2 gives
        /// true. The result is also kept in MeshTabVisibility.
        /// </summary>
        private void AmiControlsRibbonTab_Update(object sender, EventArgs e)
        {
            UICommand ribbonCommand = (UICommand)sender;
            MeshTabVisibility = (UserSettings.Default.ShowAmiControlsRibbonTab || IncubatorOptions.ShowMeshTab || MeshingDocumentsOpened > 0);
            ribbonCommand.Visible = MeshTabVisibility;
        }

        private void AmiPhysicsRoot_Execute(object sender, UICommandEventArgs e)
        {

        }

        private void AmiPhysicsRoot_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            // The physics image and text are refreshed only while enabled, so a disabled command
            // keeps whatever image it last had.
            command.Enabled = ShowMesh && IsMeshingPossible();
            if (command.Enabled)
            {
                UpdatePhysicsImageAndText(command);
            }
        }

        private void AmiStructural_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            // Structural, Fluid and Explicit differ only in the PhysicsType they pass to
            // SwitchPhysicsOption along with the event args.
            SwitchPhysicsOption(command, PhysicsType.Structural, e);
        }

        private void AmiStructural_Update(object sender, EventArgs e)
        {
        }

        private void AmiFluidDynamics_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SwitchPhysicsOption(command, PhysicsType.Fluid, e);
        }

        private void AmiFluidDynamics_Update(object sender, EventArgs e)
        {
        }

        private void AmiExplicit_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SwitchPhysicsOption(command, PhysicsType.Explicit, e);
        }

        private void AmiExplicit_Update(object sender, EventArgs e)
        {
            // This handler only ever hides the command; it never sets Visible back to true, even
            // after either option is turned on.
            if (!(UserSettings.Default.BetaOptions || IncubatorOptions.BlockingPlus))
                (sender as UICommand).Visible = false;
        }

        private void AmiContactDetectionTool_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            // With the option on, the command is forced visible, enabled and unchecked on every
            // update. With it off, the reset runs only while the command is still visible, so an
            // already hidden command is left untouched.
            if (IncubatorOptions.ContactDetectionTools)
            {
                command.Visible = true;
                command.Enabled = true;
                command.Checked = false;
            }
            else
            {
                if (command.Visible)
                {
                    command.Visible = false;
                    command.Checked = false;
                    command.Enabled = false;
                }
            }
        }

        private void AmiSizeControlTool_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            // Enabled is checked again here so an execute arriving while the command is disabled
            // starts no tool. The tool is constructed for ActiveWindow and labelled with the
            // command text.
            if (command.Enabled)
            {
                SetToolCommand.Execute(ActiveWindow, new AmiSizeControlTool(ActiveWindow), command.Text);
            }
        }

        private void AmiSizeControlTool_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = ShowMesh && IsMeshingPossible();
            // Checked is true only while the running tool is an instance of the class this command
            // starts, so the button shows which tool is active; the same pattern is used by the
            // other tool commands below.
            command.Checked = ActiveTool is AmiSizeControlTool;
        }

        private void AmiInflationTool_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (command.Enabled)
            {
                // The inflation command starts the boundary-layers control tool.
                SetToolCommand.Execute(ActiveWindow, new AmiBoundaryLayersControlTool(ActiveWindow), command.Text);
            }
        }

        private void AmiInflationTool_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = ShowMesh && IsMeshingPossible();
            command.Checked = ActiveTool is AmiBoundaryLayersControlTool;
        }

        private void AmiMethodControlTool_Execute(object sender, UICommandEventArgs e)
        {

        }

        private void AmiMethodControlTool_Update(object sender, EventArgs e)
        {
            // Always disabled and hidden, and its execute handler is empty.
            UICommand command = (UICommand)sender;
            command.Enabled = false;
            command.Visible = false;
        }

        private void AmiFaceStyleTool_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (command.Enabled)
            {
                SetToolCommand.Execute(ActiveWindow, new AmiFaceStyleControlTool(ActiveWindow), command.Text);
            }
        }

        private void AmiFaceStyleTool_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = ShowMesh && IsMeshingPossible();
            command.Checked = ActiveTool is AmiFaceStyleControlTool;
        }

        private void AmiSolidStyleTool_Execute(object sender, UICommandEventArgs e)
        {

        }

        private void AmiSolidStyleTool_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = false;
            command.Visible = false;
        }

        private void AmiMatchTool_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (command.Enabled)
            {
                SetToolCommand.Execute(ActiveWindow, new AmiMatchControlTool(ActiveWindow), command.Text);
            }
        }

        private void AmiMatchTool_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            // The incubator option gates both visibility and enabling, so when it is off the
            // command is hidden and disabled together.
            command.Enabled = IncubatorOptions.MelmedexMatchTool && ShowMesh && IsMeshingPossible();
            command.Checked = ActiveTool is AmiMatchControlTool;
            command.Visible = IncubatorOptions.MelmedexMatchTool;
        }

        private void AmiMeshBodiesTool_Execute(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            // Unlike the size-control tool, this execute does not check Enabled before starting
            // the tool.
            SetToolCommand.Execute(ActiveWindow, new AmiAddMeshToolCombined(ActiveWindow), command.Text);
        }

        private void AmiMeshBodiesTool_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = ShowMesh && IsMeshingPossible();
            command.Checked = ActiveTool is AmiAddMeshToolCombined;
        }

        private void AmiContactDetectionTool_Execute(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new ContactDetectionTool(ActiveWindow), command.Text);
        }

        /// <summary>
        /// Toggles ShowMesh, then sets image and Checked immediately rather than waiting for the
        /// next update. The image needs both ShowMesh and IsMeshingPossible, so switching on while
        /// meshing is impossible leaves Checked true but shows the off image.
        /// </summary>
        private void AmiConnect_Execute(object sender, UICommandEventArgs e)
        {
            SetShowMesh(!ShowMesh, true);
            UpdateMeshStateButtonInDesignWindow();

            UICommand mesh = (UICommand)sender;
            bool isMeshing = ShowMesh && IsMeshingPossible();
            mesh.Image = isMeshing ? meshOnImage : meshOffImage;
            mesh.Checked = ShowMesh;
        }

        private void AmiConnect_Update(object sender, EventArgs e)
        {
            UICommand mesh = (UICommand)sender;
            mesh.Visible = true;
            // Enabling depends only on IsMeshingPossible, so the toggle stays usable while the
            // mesh is off. Hint, image and image resource name are all chosen from the same
            // isMeshing value.
            mesh.Enabled = IsMeshingPossible();
            mesh.Checked = ShowMesh;
            bool isMeshing = ShowMesh && IsMeshingPossible();
            mesh.Hint = isMeshing ? Resources.AmiMeshingOnHint : Resources.AmiMeshingOffHint;
            mesh.Image = isMeshing ? meshOnImage : meshOffImage;
            mesh.ImageResource = isMeshing ? "MeshOn" : "MeshOff";
        }

        private void AmiEnableMeshing_Execute(object sender, UICommandEventArgs e)
        {
            // The mesh is switched on before any checks, so it stays on even when there is no
            // active window or document.
            SetShowMesh(true, true);
            OblaLio.UserInterface.IInteractionWindow selectedWindow = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            if (null == selectedWindow)
            {
                return;
            }
            Document document = ((IHostWindow)selectedWindow).Document as Document;
            if (document == null)
            {
                return;
            }
            IModelingData docModelingData = MelmedexSessionModelManager.Instance.GetDocModelingData(document);
            // A document model manager is created only when the document has none, so repeated
            // execution never replaces an existing one.
            if (docModelingData.DocumentModelManager != null)
            {
                return;
            }
            ICyroTra model_manager = MelmedexSessionModelManager.Instance.ModelManagerCore.CreateDocumentModelManager();
            docModelingData.DocumentModelManager = model_manager;
        }

        private void AmiEnableMeshing_Update(object sender, EventArgs e)
        {

        }

        private void AmiMeshPlayTool_Execute(object sender, EventArgs e)
        {
            // The new auto-update state is the negation of the current one, and it is applied
            // through a session command rather than by setting AutoUpdate directly.
            bool autoUpdate = !AutoUpdate;
            AmiPlayPauseCommand command = new AmiPlayPauseCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow, autoUpdate);
            Session.Current.ExecuteCommand(command);
        }

        private void AmiMeshPlayTool_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = ShowMesh && IsMeshingPossible();
            // A running auto-update shows the pause image, and the hint offers resume when paused
            // and pause when running.
            command.Image = AutoUpdate ? meshPauseImage : meshPlayImage;
            command.Hint = !AutoUpdate ? Resources.AmiMeshPlayToolCommandHintResume : Resources.AmiMeshPlayToolCommandHintPause;
        }

        private void AmiDeleteMeshTool_Execute(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new AmiDeleteMeshTool(ActiveWindow), command.Text);
        }

        private void AmiDeleteMeshTool_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = ShowMesh && IsMeshingPossible();
            command.Checked = ActiveTool is AmiDeleteMeshTool;
        }

        private void AmiSuppressTopologyTool_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (command.Enabled)
            {
                SetToolCommand.Execute(ActiveWindow, new AmiSuppressTopologyTool(ActiveWindow), command.Text);
            }
        }

        private void AmiSuppressTopologyTool_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            // Always hidden, though Enabled and Checked are still computed each update.
            command.Visible = false;
            command.Enabled = ShowMesh && IsMeshingPossible();
            command.Checked = ActiveTool is AmiSuppressTopologyTool;
        }

        /// <summary>
        /// Writes three files with fixed names into the system temp folder. It returns without
        /// writing anything when the active window has no mesh modeler.
        /// </summary>
        private void AmiExport_Execute(object sender, UICommandEventArgs e)
        {
            string root_dir = Path.GetTempPath();
            string surf_mesh_file_path = Path.Combine(root_dir, "aim-modeler.acmo");
            string mesh_topology_file_path = Path.Combine(root_dir, "aim-modeler.pmdb");
            string mesh_state_file_path = Path.Combine(root_dir, "aim-modeler.mshst");
            ILorlaLin mesh_modeler = AmiMeshHelper.GetMeshModeler(InteractionWindow.ActiveWindow);
            if (null == mesh_modeler)
            {
                return;
            }
            // Files are written in order: region mesh config, part manager topology for the export
            // assembly id, then the mesh state engine.
            LorlaLinWriter.WriteAssemblyMeshData(surf_mesh_file_path, mesh_modeler.RegionMeshConfig);
            uint ass_id = AmiMeshHelper.GetAssemblyIdForExport(InteractionWindow.ActiveWindow);
            //写Part Manager生成拓扑结构
            LorlaLinWriter.WritePartManagerData(mesh_topology_file_path, mesh_modeler.ModelManager.PartManager, ass_id, null, System.Guid.NewGuid(), null);
            // A fresh Guid is passed on each call, so two exports of the same model carry
            // different identifiers.
            LorlaLinWriter.WriteMeshStateEngine(mesh_state_file_path, mesh_modeler.MeshStateEngine);
        }

        private void AmiExport_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            // Short-circuit evaluation means the two helper queries on the active window run only
            // after ShowMesh, IsMeshingPossible and IsMeshDataExists all pass; either an export
            // mesh or a part manager is enough.
            bool enable = ShowMesh && IsMeshingPossible() && IsMeshDataExists()
                && (AmiMeshHelper.GetHasExportMesh(InteractionWindow.ActiveWindow) || AmiMeshHelper.GetHasPartManager(InteractionWindow.ActiveWindow));
            command.Enabled = enable;
        }

        private void AmiShowMeshGraphics_Execute(object sender, UICommandEventArgs e)
        {
            // Toggling mesh graphics also overwrites both the face-specified and body-specified
            // scene flags, as shown in ShowMeshGraphics below.
            ShowMeshGraphics(!MeshGraphicsVisible, true);
        }

        private void AmiShowMeshGraphics_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Checked = MeshGraphicsVisible;
        }

        private void AmiShowFaceSpecifiedMesh_Execute(object sender, UICommandEventArgs e)
        {
            // Only the face scene flag changes here; the redraw passes false as its second
            // argument, unlike ShowMeshGraphics, which passes true. ShowMeshGraphics sets the
            // scene flag directly without touching this field.
            showFaceSpecifiedMeshes = !showFaceSpecifiedMeshes;
            GraphicsSceneContext.AmiShowFaceSpecifiMesh = showFaceSpecifiedMeshes;
            ActiveWindow.UpdateScenes(UpdateSceneType.All, false);
        }

        private void AmiShowFaceSpecifiedMesh_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Checked = showFaceSpecifiedMeshes;
        }

        private void AmiShowBodySpecifiedMesh_Execute(object sender, UICommandEventArgs e)
        {
            // Mirrors the face-specified toggle for bodies, affecting only the body scene flag.
            showBodySpecifiedMeshes = !showBodySpecifiedMeshes;
            GraphicsSceneContext.AmiShowBodySpecifiMesh = showBodySpecifiedMeshes;
            ActiveWindow.UpdateScenes(UpdateSceneType.All, false);
        }

        private void AmiShowBodySpecifiedMesh_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Checked = showBodySpecifiedMeshes;
        }

        private void AmiShowMeshed_Execute(object sender, UICommandEventArgs e)
        {
            // The show-meshed, failed, dirty and defeatured toggles all negate their private flag
            // and pass it to the matching setter with a redraw requested.
            ShowMeshed(!showMeshed, true);
        }

        private void AmiShowMeshed_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Checked = showMeshed;
        }

        private void AmiShowFullMesh_Execute(object sender, UICommandEventArgs e)
        {
            ShowFullMesh(!showFullMesh, true);
        }

        private void AmiShowFullMesh_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Checked = showFullMesh;
        }

        private void AmiDisplayRoot_Execute(object sender, UICommandEventArgs e)
        {
            var activeWindow = InteractionWindow.ActiveWindow;
            if (null == activeWindow)
            {
                return;
            }
            (ApplicationHelper.Instance.MainForm as MainForm).ShowMeshDisplayDockItem(!activeWindow.ShowAmiMeshDisplayOptions);
            activeWindow.ShowAmiMeshDisplayOptions = !activeWindow.ShowAmiMeshDisplayOptions;
        }

        private void AmiDisplayRoot_Update(object sender, EventArgs e)
        {
            var mainForm = (ApplicationHelper.Instance.MainForm as MainForm);
            bool visible = false;
            var activeWindow = InteractionWindow.ActiveWindow;
            if (null != activeWindow)
            {
                visible = activeWindow.ShowAmiMeshDisplayOptions;
            }
            // The dock item is reconciled to the window flag only when they differ. With no active
            // window, visible is false and an open dock item is closed.
            if (mainForm.MeshVisibilityDockItemVisible != visible)
            {
                mainForm.ShowMeshDisplayDockItem(visible);
            }
            UICommand command = (UICommand)sender;
            command.Checked = visible;
        }

        private void AmiShowFailed_Execute(object sender, UICommandEventArgs e)
        {
            ShowFailed(!showFailed, true);
        }

        private void AmiShowFailed_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Checked = showFailed;
        }

        private void AmiShowDirty_Execute(object sender, UICommandEventArgs e)
        {
            ShowDirty(!showDirty, true);
        }

        private void AmiShowDirty_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Checked = showDirty;
        }

        private void AmiShowDefeatured_Execute(object sender, UICommandEventArgs e)
        {
            ShowDefeatured(!showDefeatured, true);
        }

        private void AmiShowDefeatured_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Checked = showDefeatured;
        }

        private void AmiShowPeriscope_Execute(object sender, UICommandEventArgs e)
        {
            var activeWindow = InteractionWindow.ActiveWindow;
            if (null != activeWindow)
            {
                // The negated value is applied through the window setter with updateScenes true;
                // the update handler below reads the flag from the active view instead.
                activeWindow.SetShowPeriscope(!activeWindow.ShowPeriscope, true);
            }
        }

        private void AmiShowPeriscope_Update(object sender, EventArgs e)
        {
            bool showPeriscope = false;
            var activeWindow = InteractionWindow.ActiveWindow;
            if (null != activeWindow)
            {
                showPeriscope = activeWindow.ActiveView.ShowPeriscope;
            }
            UICommand command = (UICommand)sender;
            command.Checked = showPeriscope;
        }

        private void AmiShowMeshControls_Execute(object sender, UICommandEventArgs e)
        {
            // ShowAll becomes HideAll, and any other state becomes ShowAll; a partly shown state
            // therefore goes to ShowAll on the first click.
            MelmedexMeshControlVisibility newValue = (ActiveWindow.MelmedexMeshControlVisibility == MelmedexMeshControlVisibility.ShowAll) ? MelmedexMeshControlVisibility.HideAll : MelmedexMeshControlVisibility.ShowAll;
            ActiveWindow.SetMelmedexMeshControlVisibility(newValue, true);
        }
                
        private void AmiShowMeshControls_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            var activeWindow = ActiveWindow;
            if (null != activeWindow)
            {
                command.Checked = (activeWindow.MelmedexMeshControlVisibility == MelmedexMeshControlVisibility.ShowAll);
                command.Enabled = true;
            }
            else
            {
                // With no active window, the command is disabled and Checked keeps its previous
                // value.
                command.Enabled = false;
            }
        }

        private void AmiShowConnectivityEdges_Execute(object sender, UICommandEventArgs e)
        {
            ShowConnectivityEdges(!showConnectivityEdges, true);
        }

        private void AmiShowConnectivityEdges_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            // Both Checked and Visible depend on the advanced-tools setting, while the underlying
            // flag is kept. Turning the setting back on restores the previous checked state.
            command.Checked = UserSettings.Default.BlockingSettings.EnableAdvancedTools && showConnectivityEdges;
            command.Visible = UserSettings.Default.BlockingSettings.EnableAdvancedTools;
        }

        private void AmiShowConnectivityFaces_Execute(object sender, UICommandEventArgs e)
        {
            ShowConnectivityFaces(!showConnectivityFaces, true);
        }

        private void AmiShowConnectivityFaces_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Checked = UserSettings.Default.BlockingSettings.EnableAdvancedTools && showConnectivityFaces;
            command.Visible = UserSettings.Default.BlockingSettings.EnableAdvancedTools;
        }

        private void AmiMeshQualityTool_Execute(object sender, UICommandEventArgs e)
        {
            var activeWindow = InteractionWindow.ActiveWindow;
            if (null == activeWindow)
            {
                return;
            }
            (ApplicationHelper.Instance.MainForm as MainForm).ShowMeshQualityDockItem(!activeWindow.ShowAmiMeshQuality);
            activeWindow.SetShowAmiMeshQuality(!activeWindow.ShowAmiMeshQuality, false);
            if (activeWindow.ShowAmiMeshQuality)
            {
                AmiMeshHelper.UpdateMetrics();
            }
            else
            {
                AmiMeshHelper.ClearMetrics();
            }
            activeWindow.UpdateScenes(UpdateSceneType.All, true);
        }
        /// <summary>
        /// Reconciles the quality dock item to the window flag in the same way as the display root.
        /// Enabling is computed separately from mesh availability.
        /// </summary>
        private void AmiMeshQualityTool_Update(object sender, EventArgs e)
        {
            var mainForm = (ApplicationHelper.Instance.MainForm as MainForm);
            bool visible = false;
            var activeWindow = InteractionWindow.ActiveWindow;
            if (null != activeWindow)
            {
                visible = activeWindow.ShowAmiMeshQuality;
            }
            if (mainForm.MeshMetricOptionsDockItemVisible != visible)
            {
                mainForm.ShowMeshQualityDockItem(visible);
            }
            UICommand command = (UICommand)sender;
            command.Enabled = ShowMesh && IsMeshingPossible();
            command.Checked = visible;
        }

        #endregion

        #region Misc methods

        /// <summary>
        /// Returns true if any selected entity carries a size, boundary-layer or face-style
        /// control. The checks run in that order and stop at the first hit; with no root context
        /// the result is false.
        /// </summary>
        static bool GetMeshControl()
        {
            var rootInteractionContext = MainForm.ActiveRootContext;
            if (null == rootInteractionContext)
            {
                return false;
            }
            if (GetSizeControl())
            {
                return true;
            }
            if (GetBoundaryLayersControl())
            {
                return true;
            }
            if (GetMappedMeshControl())
            {
                return true;
            }
            return false;
        }

        static bool GetSizeControl()
        {
            var activeWindow = MainForm.ActiveRootContext;
            if (null == activeWindow)
            {
                return false;
            }

            // For each selected item this returns true on the first match. A match is a nominal
            // face with a face control, a nominal edge with an edge control, or an item that is
            // itself an edge or face control object. An edge without a control does not match, so
            // the scan moves on to the next item.
            foreach (var selEval in activeWindow.Selection)
            {
                if (TypeHelper.IsType<INominalFace>(selEval))
                {
                    var face = selEval as INominalFace;
                    if (null != face && null != AnalysisMeshFaceControl.GetControl(face))
                    {
                        return true;
                    }
                }
                if (TypeHelper.IsType<INominalEdge>(selEval))
                {
                    var edge = selEval as INominalEdge;
                    if (null != edge && null != AnalysisMeshEdgeControl.GetControl(edge))
                    {
                        return true;
                    }
                }
                if (TypeHelper.IsType<AnalysisMeshEdgeControl>(selEval) ||
                    TypeHelper.IsType<AnalysisMeshFaceControl>(selEval))
                {
                    return true;
                }
            }
            return false;
        }

        static bool GetBoundaryLayersControl()
        {
            var activeWindow = MainForm.ActiveRootContext;
            if (null == activeWindow)
            {
                return false;
            }
            foreach (var selEval in activeWindow.Selection)
            {
                // Only faces are considered; for any other selected item the as cast yields null
                // and the item is skipped.
                var face = selEval as INominalFace;
                if (null != face && null != AnalysisMeshBoundaryLayersControl.GetControl(face))
                {
                    return true;
                }
            }
            return false;
        }

        static bool GetMappedMeshControl()
        {
            var activeWindow = MainForm.ActiveRootContext;
            if (null == activeWindow)
            {
                return false;
            }
            foreach (var selEval in activeWindow.Selection)
            {
                var face = selEval as INominalFace;
                // Despite the method name, the lookup is for a face-style control on each selected
                // face.
                if (null != face && null != AnalysisMeshFaceStyleControl.GetControl(face))
                {
                    return true;
                }
            }
            return false;
        }

        void ShowMeshGraphics(bool value, bool updateScenes)
        {
            // Returns early when the value is unchanged, so no scene flags are rewritten and no
            // redraw happens.
            if (MeshGraphicsVisible == value) return;

            MeshGraphicsVisible = value;
            GraphicsSceneContext.AmiShowBodySpecifiMesh = value;
            GraphicsSceneContext.AmiShowFaceSpecifiMesh = value;
            // The redraw happens only when requested and when an active window exists; the flags
            // are set either way.
            if (updateScenes && (null != ActiveWindow))
            {
                ActiveWindow.UpdateScenes(UpdateSceneType.All, true);
            }
        }

        void ShowFullMesh(bool value, bool updateScenes)
        {
            // The early return compares only showFullMesh. If the four sub-flags were changed
            // individually, setting the same full-mesh value again does not bring them back into
            // line.
            if (showFullMesh == value) return;

            showFullMesh = value;
            // The same value and updateScenes are forwarded to four setters, so with updateScenes
            // true each setter may redraw on its own.
            ShowMeshed(value, updateScenes);
            ShowFailed(value, updateScenes);
            ShowDirty(value, updateScenes);
            ShowDefeatured(value, updateScenes);
        }
        #endregion
    }

    #endregion
} //namespace OblaLio
