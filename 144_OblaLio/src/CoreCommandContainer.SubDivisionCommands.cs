/*
 * Handles ribbon and menu commands for subdivision surfaces, reverse engineering, several
 * manufacturing tools and mesh-to-solid conversion, as handler pairs of one partial
 * CoreCommandContainer. Each command has an Update handler that sets Enabled, Checked or Visible
 * from UpdateInfo flags, the current selection, ActiveTool or UserSettings.Default, and an Execute
 * handler that does the work. Execute takes one of three paths: it hands a fresh tool instance to
 * SetToolCommand.Execute, it wraps the work in an unstarted Task given to
 * Session.Current.ExecuteCommand, or it builds a command object and defers its execution through
 * InvokeHelper.BeginInvoke. The two reverse-engineering tool commands get their handlers only
 * through AddReverseEngineeringRibbonUICommandHandlers, which also creates their tab and groups.
 */
namespace OblaLio
{
    using Component = System.ComponentModel.Component;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using OblaLio.Commands;
    using OblaLio.Modeler;
    using OblaLio.Properties;
    using OblaLio.UICommands;
    using OblaLio.UserInterface;

    /// <summary>
    /// Container for OblaLio commands
    /// </summary>
    public partial class CoreCommandContainer : Component
    {
        #region SubDivision Ribbon UICommand Handlers

        /// <summary>
        /// Gives a new SubDCreateTool, bound to the active window, to SetToolCommand.Execute and
        /// uses the clicked command's text as its label. It does nothing when there is no active
        /// window.
        /// </summary>
        private void SubDCreateToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (OblaLio.UserInterface.InteractionWindow.ActiveWindow == null)
            {
                return;
            }
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(this.ActiveWindow, new SubDCreateTool(this.ActiveWindow), command.Text, SetToolOperation.None);
        }

        /// <summary>
        /// Returning early with no active window leaves Enabled and Checked as they were last set.
        /// Otherwise the command is always enabled, and it shows as checked only while a
        /// SubDCreateTool is active.
        /// </summary>
        private void SubDCreateToolCommand_Update(object sender, EventArgs e)
        {
            if (OblaLio.UserInterface.InteractionWindow.ActiveWindow == null)
            {
                return;
            }
            UICommand command = (UICommand)sender;
            command.Enabled = (this.ActiveWindow != null);
            // The is test is also false when ActiveTool is null, so no tool means unchecked.
            command.Checked = this.ActiveTool is SubDCreateTool;
        }

        /// <summary>
        /// Turns each selected mesh into a subdivision body inside one unit of work. Nothing
        /// happens when no mesh is selected or when IncubatorOptions.UseOpenSubDiv is off, even
        /// though the Update handler can still enable the command.
        /// </summary>
        private void subdivisionSurfConvertMeshToSubDCommand_Execute(object sender, UICommandEventArgs e)
        {
            var window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            if (window == null)
            {
                return;
            }
            // Copies the selected meshes into a list now, so later changes to the selection do not
            // change which meshes the task converts. Items that are not IMesh are dropped, so a
            // selection of three bodies and one mesh gives a list of one.
            var selectedMeshes = new List<IMesh>(window.RootContext.Selection.OfType<IMesh>());
            if (selectedMeshes.Count > 0 && IncubatorOptions.UseOpenSubDiv)
            {
                // The task is created but not started, and Session.Current.ExecuteCommand decides
                // how it runs. All meshes are converted inside this single command, one after
                // another in selection order.
                Task task = new Task(() =>
                {
                    foreach (IMesh selectedMesh in selectedMeshes)
                    {
                        SubDivHelper.CreateSubDivBodyFromMesh(selectedMesh);
                    }
                });
                Session.Current.ExecuteCommand("Convert Mesh to SubD", task);
            }
        }

        /// <summary>
        /// Enabled when at least one selected item is an IMesh. With no active window the state is
        /// left as it was.
        /// </summary>
        private void subdivisionSurfConvertMeshToSubDCommand_Update(object sender, EventArgs e)
        {
            var window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            if (window == null)
            {
                return;
            }
            UICommand command = (UICommand)sender;
            command.Enabled = window.RootContext.Selection.Any(s => s is IMesh);
        }

        /// <summary>
        /// Saves the subdivision control cage of the one selected body as an OBJ file. The command
        /// does nothing unless exactly one item is selected, that item is an INominalBody and its
        /// form holds an ISubDivBody.
        /// </summary>
        private void subdivisionSurfFileSaveCommand_Execute(object sender, UICommandEventArgs e)
        {
            var window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            if (window == null)
            {
                return;
            }
            // Count == 1 together with OfType<INominalBody>().Any() means the one selected item is
            // itself the nominal body, so First below cannot fail.
            if (window.RootContext.Selection.Count == 1 && window.RootContext.Selection.OfType<INominalBody>().Any())
            {
                INominalBody nominalBody = window.RootContext.Selection.OfType<INominalBody>().First();
                //protection against GAD edits
                if (nominalBody.Form.Body is ISubDivBody)
                {
                    // The using block disposes the dialog when the block exits, on every path. If
                    // the user cancels, nothing is written.
                    using (var saveFileDialog1 = new SaveFileDialog())
                    {
                        // Suggests "SubDiv" as the file name. DefaultExt adds .obj when the user
                        // types a name without an extension.
                        saveFileDialog1.FileName = "SubDiv";
                        saveFileDialog1.DefaultExt = ".obj";
                        saveFileDialog1.Filter = "Obj documents (.obj)|*.obj";
                        if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            string exportPath = saveFileDialog1.FileName;
                            SubDivHelper.SaveSubDivControlCage(nominalBody, exportPath);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Repeats the Execute handler's checks (one selected item, an INominalBody whose form body
        /// is an ISubDivBody) so the button is enabled only when saving would really happen.
        /// </summary>
        private void subdivisionSurfFileSaveCommand_Update(object sender, EventArgs e)
        {
            var window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            if (window == null)
            {
                return;
            }
            UICommand command = (UICommand)sender;
            bool hasSubDBody = false;
            if (window.RootContext.Selection.Count == 1 && window.RootContext.Selection.OfType<INominalBody>().Any())
            {
                INominalBody nominalBody = window.RootContext.Selection.OfType<INominalBody>().First();
                //protection against GAD edits
                if (nominalBody.Form.Body is ISubDivBody)
                {
                    hasSubDBody = true;
                }
            }
            // Enabled is set on every call that has an active window, so a selection that no
            // longer qualifies disables the command again.
            command.Enabled = hasSubDBody;
        }

        /// <summary>
        /// Asks for an OBJ file and builds a subdivision body from it. Choosing All files lets any
        /// extension through, and what the file holds is checked only by SubDivHelper.
        /// </summary>
        private void subdivisionSurfFileOpenCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (OblaLio.UserInterface.InteractionWindow.ActiveWindow == null)
            {
                return;
            }

            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "obj files (*.obj)|*.obj|All files (*.*)|*.*";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // The file name is read into a local before the lambda is built, so the task
                    // gets a plain string and does not need the disposed dialog.
                    string filename = dialog.FileName;
                    Task task = new Task(() =>
                    {
                        SubDivHelper.CreateSubDivBodyFromObjFile(filename);
                    });
                    // As with mesh conversion, the unstarted task runs under a named session
                    // command.
                    Session.Current.ExecuteCommand("Open SubDiv from File", task);
                }
            }
        }
        private void subdivisionSurfFileOpenCommand_Update(object sender, EventArgs e)
        {
            var window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            if (window == null)
            {
                return;
            }
        }

        /// <summary>
        /// Activates a new SubDCreaseTool for the active window, using the command text as its
        /// label. This is the same pattern as the other tool commands.
        /// </summary>
        private void SubDCreaseToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (OblaLio.UserInterface.InteractionWindow.ActiveWindow == null)
            {
                return;
            }
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(this.ActiveWindow, new SubDCreaseTool(this.ActiveWindow), command.Text, SetToolOperation.None);
        }

        /// <summary>
        /// Enabled only when UpdateInfo reports a subdivision body. Checked while a SubDCreaseTool
        /// is the active tool.
        /// </summary>
        private void SubDCreaseToolCommand_Update(object sender, EventArgs e)
        {
            if (OblaLio.UserInterface.InteractionWindow.ActiveWindow == null)
            {
                return;
            }
            UICommand command = (UICommand)sender;
            command.Enabled = this.UpdateInfo.HasSubD;
            command.Checked = this.ActiveTool is SubDCreaseTool;
        }

        /// <summary>
        /// Activates a new SubDSubdivideTool for the active window through SetToolCommand.Execute.
        /// </summary>
        private void SubDSubdivideToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (OblaLio.UserInterface.InteractionWindow.ActiveWindow == null)
            {
                return;
            }
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(this.ActiveWindow, new SubDSubdivideTool(this.ActiveWindow), command.Text, SetToolOperation.None);
        }

        /// <summary>
        /// Needs UpdateInfo.HasSubD to be enabled. Checked tracks whether the active tool is a
        /// SubDSubdivideTool.
        /// </summary>
        private void SubDSubdivideToolCommand_Update(object sender, EventArgs e)
        {
            if (OblaLio.UserInterface.InteractionWindow.ActiveWindow == null)
            {
                return;
            }
            UICommand command = (UICommand)sender;
            command.Enabled = this.UpdateInfo.HasSubD;
            command.Checked = this.ActiveTool is SubDSubdivideTool;
        }

        /// <summary>
        /// Activates a new SubDBridgeTool for the active window through SetToolCommand.Execute.
        /// </summary>
        private void SubDBridgeToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (OblaLio.UserInterface.InteractionWindow.ActiveWindow == null)
            {
                return;
            }
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(this.ActiveWindow, new SubDBridgeTool(this.ActiveWindow), command.Text, SetToolOperation.None);
        }

        /// <summary>
        /// Enabled by UpdateInfo.HasSubD alone. Checked while a SubDBridgeTool is active.
        /// </summary>
        private void SubDBridgeToolCommand_Update(object sender, EventArgs e)
        {
            if (OblaLio.UserInterface.InteractionWindow.ActiveWindow == null)
            {
                return;
            }
            UICommand command = (UICommand)sender;
            command.Enabled = this.UpdateInfo.HasSubD;
            command.Checked = this.ActiveTool is SubDBridgeTool;
        }

        /// <summary>
        /// Activates a new SubDSmoothTool for the active window through SetToolCommand.Execute.
        /// </summary>
        private void SubDSmoothToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (OblaLio.UserInterface.InteractionWindow.ActiveWindow == null)
            {
                return;
            }
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(this.ActiveWindow, new SubDSmoothTool(this.ActiveWindow), command.Text, SetToolOperation.None);
        }

        /// <summary>
        /// Stricter than the other subdivision tools: UpdateInfo must report both a subdivision
        /// body and meshes.
        /// </summary>
        private void SubDSmoothToolCommand_Update(object sender, EventArgs e)
        {
            if (OblaLio.UserInterface.InteractionWindow.ActiveWindow == null)
            {
                return;
            }
            UICommand command = (UICommand)sender;
            // If only HasSubD is true, the command stays disabled.
            command.Enabled = this.UpdateInfo.HasSubD && this.UpdateInfo.HasMeshes;
            command.Checked = this.ActiveTool is SubDSmoothTool;
        }

        /// <summary>
        /// Activates a new SubDSnapTool for the active window through SetToolCommand.Execute.
        /// </summary>
        private void SubDSnapToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (OblaLio.UserInterface.InteractionWindow.ActiveWindow == null)
            {
                return;
            }
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(this.ActiveWindow, new SubDSnapTool(this.ActiveWindow), command.Text, SetToolOperation.None);
        }

        /// <summary>
        /// Needs a subdivision body plus at least one of meshes or datums. HasSubD with HasDatum
        /// enables it, while HasMeshes alone does not.
        /// </summary>
        private void SubDSnapToolCommand_Update(object sender, EventArgs e)
        {
            if (OblaLio.UserInterface.InteractionWindow.ActiveWindow == null)
            {
                return;
            }
            UICommand command = (UICommand)sender;
            command.Enabled = this.UpdateInfo.HasSubD && (this.UpdateInfo.HasMeshes || this.UpdateInfo.HasDatum);
            command.Checked = this.ActiveTool is SubDSnapTool;
        }

        /// <summary>
        /// Activates a new SubDSplitTool for the active window through SetToolCommand.Execute.
        /// </summary>
        private void SubDSplitToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (OblaLio.UserInterface.InteractionWindow.ActiveWindow == null)
            {
                return;
            }
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(this.ActiveWindow, new SubDSplitTool(this.ActiveWindow), command.Text, SetToolOperation.None);
        }

        /// <summary>
        /// Enabled by UpdateInfo.HasSubD. Checked while a SubDSplitTool is active.
        /// </summary>
        private void SubDSplitToolCommand_Update(object sender, EventArgs e)
        {
            if (OblaLio.UserInterface.InteractionWindow.ActiveWindow == null)
            {
                return;
            }
            UICommand command = (UICommand)sender;
            command.Enabled = this.UpdateInfo.HasSubD;
            command.Checked = this.ActiveTool is SubDSplitTool;
        }

        /// <summary>
        /// Converts the selected meshes to subdivision bodies in the same way as the ribbon convert
        /// command, with one difference: it runs whether or not IncubatorOptions.UseOpenSubDiv is
        /// set.
        /// </summary>
        private void TopoMeshToSubDToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            var window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            if (window == null)
            {
                return;
            }
            // A snapshot of the selected meshes is taken here, so the deferred task does not
            // depend on the live selection.
            var selectedMeshes = new List<IMesh>(window.RootContext.Selection.OfType<IMesh>());
            if (selectedMeshes.Count > 0)
            {
                Task task = new Task(() =>
                {
                    foreach (IMesh selectedMesh in selectedMeshes)
                    {
                        SubDivHelper.CreateSubDivBodyFromMesh(selectedMesh);
                    }
                });
                Session.Current.ExecuteCommand("Convert Mesh to SubD", task);
            }
        }

        /// <summary>
        /// Flips the proportional radius display setting. The new value is read by the Update
        /// handler the next time it runs.
        /// </summary>
        private void SubDShowProportionalRadiusCommand_Execute(object sender, UICommandEventArgs e)
        {
            UserSettings.Default.ShowProportionalRadius = !UserSettings.Default.ShowProportionalRadius;
        }

        /// <summary>
        /// The as cast gives null for a sender that is not a UICommand, and the next line would
        /// then throw. With no active window the command is disabled and Checked is left unchanged.
        /// </summary>
        private void SubDShowProportionalRadiusCommand_Update(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;
            if (this.ActiveWindow != null)
            {
                command.Checked = UserSettings.Default.ShowProportionalRadius;
                command.Enabled = true;
            }
            else
                command.Enabled = false;
        }

        /// <summary>
        /// Flips the hybrid body color setting and then refreshes the highlighter in every window,
        /// so the change shows at once and not only after the next redraw.
        /// </summary>
        private void SubDShowHybridBodyColorsCommand_Execute(object sender, UICommandEventArgs e)
        {
            UserSettings.Default.ShowHybridBodyColors = !UserSettings.Default.ShowHybridBodyColors;

            // Loops over all interaction windows, not just the active one. Windows that are not
            // GraphicsWindow instances are skipped.
            foreach (IInteractionWindow window in InteractionWindow.AllWindows)
            {
                GraphicsWindow gWindow = window as GraphicsWindow;
                if (gWindow != null)
                    gWindow.UpdateSheetMetalHighlighter();
            }
        }

        /// <summary>
        /// Checked mirrors UserSettings.Default.ShowHybridBodyColors while a window is active.
        /// Without one the command is only disabled.
        /// </summary>
        private void SubDShowHybridBodyColorsCommand_Update(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;
            if (this.ActiveWindow != null)
            {
                command.Checked = UserSettings.Default.ShowHybridBodyColors;
                command.Enabled = true;
            }
            else
                command.Enabled = false;
        }

        /// <summary>
        /// Activates a new SubDConvertTool. The unqualified ActiveWindow is the same member the
        /// other handlers reach through this.
        /// </summary>
        private void SubDConvertToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (OblaLio.UserInterface.InteractionWindow.ActiveWindow == null)
            {
                return;
            }
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new SubDConvertTool(ActiveWindow), command.Text, SetToolOperation.None);
        }

        /// <summary>
        /// Unlike the other subdivision tools, this does not need a subdivision body. It is enabled
        /// when nominal bodies or meshes are present.
        /// </summary>
        private void SubDConvertToolCommand_Update(object sender, EventArgs e)
        {
            if (OblaLio.UserInterface.InteractionWindow.ActiveWindow == null)
            {
                return;
            }
            UICommand command = (UICommand)sender;
            command.Enabled = (UpdateInfo.HasNomBodies || UpdateInfo.HasMeshes);
            command.Checked = ActiveTool is SubDConvertTool;
        }

        #endregion

        /// <summary>
        /// Activates a CutThreadTool. There is no active-window guard here, so this.ActiveWindow is
        /// passed as it is.
        /// </summary>
        private void createCutThreadCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(this.ActiveWindow, new CutThreadTool(this.ActiveWindow), command.Text, SetToolOperation.None);
        }

        /// <summary>
        /// Enabled whenever UpdateInfo reports non-empty geometry, and checked while a
        /// CutThreadTool is active.
        /// </summary>
        private void createCutThreadCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = !this.UpdateInfo.IsGeometryEmpty;
            command.Checked = this.ActiveTool is CutThreadTool;
        }

        /// <summary>
        /// Creates the reverse-engineering tab, its Create and Analysis groups, and the curvature
        /// and curve-fitting tool commands, then wires the tool commands to their Execute and
        /// Update handlers.
        /// </summary>
        internal void AddReverseEngineeringRibbonUICommandHandlers()
        {
            // The tab and group entries are created with no image and with journaling turned off.
            UICommandHelper.CreateTemporaryCommand(
                "ReverseEngineeringRibbonTab", "Reverse-Engineering", null).Journal = false;
            UICommandHelper.CreateTemporaryCommand(
                "RevCreateRibbonGroup", "Create", null).Journal = false;
            UICommandHelper.CreateTemporaryCommand(
                "RevAnalysisRibbonGroup", "Analysis", null).Journal = false;

            // Binds the curvature tool command to its Execute and Update handlers below.
            UICommandHelper.SetCommandHandlers(
                UICommandHelper.CreateTemporaryCommand(
                    "RevMeshCurvatureTool", "Curvature", ImageResources.MeshCurvature),
                    revMeshCurvatureToolCommand_Execute, revMeshCurvatureToolCommand_Update, true);

            // Binds the curve-fitting tool command to its handlers in the same way.
            UICommandHelper.SetCommandHandlers(
                UICommandHelper.CreateTemporaryCommand(
                    "MeshFitCurvesTool", "Curves", ImageResources.MeshFitCurve),
                    revMeshFitCurvesToolCommand_Execute, revMeshFitCurvesToolCommand_Update, true);

            // The Select guide command is only created here and has no handlers bound to it.
            UICommandHelper.CreateTemporaryCommand(
                    "ToolGuideMeshFitCurvesSelect", "Select", ImageResources.Select);
        }

        #region Reverse Engineering

        /// <summary>
        /// Activates a new MeshCurvatureTool for the active window. Its signature takes plain
        /// EventArgs to match the delegates given to SetCommandHandlers.
        /// </summary>
        private void revMeshCurvatureToolCommand_Execute(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(this.ActiveWindow, new MeshCurvatureTool(this.ActiveWindow), command.Text, SetToolOperation.None);
        }

        /// <summary>
        /// Enabled when geometry exists. Checked while a MeshCurvatureTool is active.
        /// </summary>
        private void revMeshCurvatureToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = !this.UpdateInfo.IsGeometryEmpty;
            command.Checked = this.ActiveTool is MeshCurvatureTool;
        }

        /// <summary>
        /// Activates a new MeshFitCurvesTool for the active window through SetToolCommand.Execute.
        /// </summary>
        private void revMeshFitCurvesToolCommand_Execute(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(this.ActiveWindow, new MeshFitCurvesTool(this.ActiveWindow), command.Text, SetToolOperation.None);
        }

        /// <summary>
        /// Uses the same rule as the curvature tool: enabled for non-empty geometry and checked
        /// while its tool is active.
        /// </summary>
        private void revMeshFitCurvesToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = !this.UpdateInfo.IsGeometryEmpty;
            command.Checked = this.ActiveTool is MeshFitCurvesTool;
        }
        #endregion

        /// <summary>
        /// Requires an active window and nominal bodies. This rule is shared by the deburring, turn
        /// profile, blip and copy-edges commands.
        /// </summary>
        private void deburringToolPathCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = this.ActiveWindow != null && this.UpdateInfo.HasNomBodies;
            command.Checked = this.ActiveTool is DeburringToolPathTool;
        }

        /// <summary>
        /// Activates a new DeburringToolPathTool for the active window through
        /// SetToolCommand.Execute.
        /// </summary>
        private void deburringToolPathCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(this.ActiveWindow, new DeburringToolPathTool(this.ActiveWindow), command.Text, SetToolOperation.None);
        }

        /// <summary>
        /// Visible follows IncubatorOptions.LatticeTool. While the command is hidden, Enabled and
        /// Checked are not recomputed and keep their last values.
        /// </summary>
        private void latticeCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Visible = IncubatorOptions.LatticeTool;
            if (command.Visible)
            {
                command.Enabled = this.ActiveWindow != null && this.UpdateInfo.HasNomBodies;
                command.Checked = this.ActiveTool is LatticeTool;
            }
        }

        /// <summary>
        /// Activates a new LatticeTool for the active window through SetToolCommand.Execute.
        /// </summary>
        private void latticeCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(this.ActiveWindow, new LatticeTool(this.ActiveWindow), command.Text, SetToolOperation.None);
        }

        /// <summary>
        /// Enabled with an active window and nominal bodies. Checked while a TurnProfileTool is
        /// active.
        /// </summary>
        private void turnProfileToolPathCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = this.ActiveWindow != null && this.UpdateInfo.HasNomBodies;
            command.Checked = this.ActiveTool is TurnProfileTool;
        }

        /// <summary>
        /// Activates a new TurnProfileTool for the active window through SetToolCommand.Execute.
        /// </summary>
        private void turnProfileToolPathCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(this.ActiveWindow, new TurnProfileTool(this.ActiveWindow), command.Text, SetToolOperation.None);
        }

        /// <summary>
        /// Enabled with an active window and nominal bodies. Checked while a MfgBlipTool is active.
        /// </summary>
        private void mfgBlipToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = this.ActiveWindow != null && this.UpdateInfo.HasNomBodies;
            command.Checked = this.ActiveTool is MfgBlipTool;
        }

        /// <summary>
        /// Activates a new MfgBlipTool for the active window through SetToolCommand.Execute.
        /// </summary>
        private void mfgBlipToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(this.ActiveWindow, new MfgBlipTool(this.ActiveWindow), command.Text, SetToolOperation.None);
        }

        /// <summary>
        /// Enabled with an active window and nominal bodies. Checked while a CopyEdgesTool is
        /// active.
        /// </summary>
        private void copyEdgesCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = this.ActiveWindow != null && this.UpdateInfo.HasNomBodies;
            command.Checked = this.ActiveTool is CopyEdgesTool;
        }

        /// <summary>
        /// Activates a new CopyEdgesTool for the active window through SetToolCommand.Execute.
        /// </summary>
        private void copyEdgesCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(this.ActiveWindow, new CopyEdgesTool(this.ActiveWindow), command.Text, SetToolOperation.None);
        }

        /// <summary>
        /// Opens the help table of contents through MainForm and ignores the sender and arguments.
        /// </summary>
        private void backstageHelpCommand_Execute(object sender, UICommandEventArgs e)
        {
            MainForm.ShowHelpToc();
        }

        #region Mesh menu UICommand Handlers

        /// <summary>
        /// Fits curves to the current selection with one of two command classes. Which one is
        /// picked depends on what LegacyBehavior.IsLegacy returns for the given value. Nothing
        /// happens when the selection is empty.
        /// </summary>
        private void meshFitCurveCommand_Execute(object sender, UICommandEventArgs e)
        {
            var window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            if (window == null)
            {
                return;
            }
            if (window.RootContext.Selection.Count > 0)
            {
                if (LegacyBehavior.IsLegacy(1.275))
                {
                    // The command object is built now, with the window and selection as they are
                    // at the click. Only its execution is deferred.
                    MeshFitCurveLegacyCommand command = new MeshFitCurveLegacyCommand(window, window.RootContext.Selection);
                    InvokeHelper.BeginInvoke(new MethodInvoker(() => Session.Current.ExecuteCommand(command))); //recursively creates a new window, avoid reentrancy
                }
                else
                {
                    MeshFitCurvesCommand command = new MeshFitCurvesCommand(window, window.RootContext.Selection);
                    InvokeHelper.BeginInvoke(new MethodInvoker(() => Session.Current.ExecuteCommand(command))); //recursively creates a new window, avoid reentrancy
                }
            }
        }

        /// <summary>
        /// Converts the selection to a solid without merging faces. The user can cancel a
        /// conversion with a high facet count before anything is journaled or queued.
        /// </summary>
        private void meshConvertToSolidCommand_Execute(object sender, UICommandEventArgs e)
        {
            var window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            if (window == null)
            {
                return;
            }
            if (window.RootContext.Selection.Count > 0)
            {
                // When ContinueConvertHighFacetCount returns false, the method exits before
                // JournalCommand, so a cancelled conversion leaves no journal entry.
                if (!ContinueConvertHighFacetCount(window.RootContext.Selection))
                {
                    return;
                }
                // The click is journaled here, inside the handler. The conversion itself runs
                // later through BeginInvoke, so the journal entry comes before the work is done.
                Session.Current.JournalCommand((UICommand)sender);
                MeshToSolidCommand command = new MeshToSolidCommand(window, window.RootContext.Selection, false);
                InvokeHelper.BeginInvoke(new MethodInvoker(() => Session.Current.ExecuteCommand(command))); //recursively creates a new window, avoid reentrancy
            }
        }

        /// <summary>
        /// Does the same as the plain convert-to-solid handler, except that the last constructor
        /// argument is true, which selects the merge-faces variant of MeshToSolidCommand.
        /// </summary>
        private void meshConvertToSolidMergeFacesCommand_Execute(object sender, UICommandEventArgs e)
        {
            var window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            if (window == null)
            {
                return;
            }
            if (window.RootContext.Selection.Count > 0)
            {
                if (!ContinueConvertHighFacetCount(window.RootContext.Selection))
                {
                    return;
                }
                // Journals the command before the deferred execution is queued. This happens only
                // after the user has accepted a high facet count.
                Session.Current.JournalCommand((UICommand)sender);
                MeshToSolidCommand command = new MeshToSolidCommand(window, window.RootContext.Selection, true);
                InvokeHelper.BeginInvoke(new MethodInvoker(() => Session.Current.ExecuteCommand(command))); //recursively creates a new window, avoid reentrancy
            }
        }
        #endregion
    }
}
