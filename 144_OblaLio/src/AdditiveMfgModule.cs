/*
 * Connects the additive-manufacturing and facet-selection ribbon commands to what they do. The
 * private constructor, reached through TryCreate, subscribes an Execute handler for every command
 * on the shared CommandContainer, and an Update handler for all but three of them. Update handlers
 * set each command's Enabled, Checked or Visible state from UpdateInfo, the active tool and the
 * current selection. Execute handlers either install a new interactive tool through
 * SetToolCommand.Execute or build an ICommand and run it through Session.Current.ExecuteCommand.
 * Selection helpers reduce selected meshes and mesh points to one entry per mesh for export, and
 * RibbonXml picks the ribbon markup from the embedding state and the license.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Core;
using OblaLio.Tools;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
#pragma warning disable 1591
    internal partial class AdditiveMfgModule : BaseModule
    {
    /// <summary>
    /// Returns a new module on every call and never yields null here. Construction subscribes
    /// handlers to the shared command objects, so creating two modules on the same container would
    /// run every handler twice per click or update.
    /// </summary>
    public static AdditiveMfgModule TryCreate(DesignManager designManager, CoreCommandContainer commandContainer)
        {
            return new AdditiveMfgModule(designManager, commandContainer);
        }

        /// <summary>
        /// Private, so modules are only created through TryCreate. AddUICommandHandlers reads
        /// CommandContainer, so it runs here after the base constructor has taken the container.
        /// </summary>
        private AdditiveMfgModule(DesignManager designManager, CoreCommandContainer commandContainer)
            : base(designManager, commandContainer)
        {
            AddUICommandHandlers();
        }

        /// <summary>
        /// Picks the ribbon markup. Outside embedding, the full additive ribbon is always returned.
        /// When embedded, the full ribbon needs both the facets tab to be visible and the
        /// AdditiveMfg license. If either is false, for example a licensed host with the facets tab
        /// hidden, the reduced ribbon resource is returned instead.
        /// </summary>
        public override string RibbonXml
        {
            get
            {
                if (ApplicationHelper.Instance.IsEmbedded)
                {
                    if (FullEmbedding.FacetsTabVisible && License.Instance.AdditiveMfg)
                    {
                        return Properties.Resources.AdditiveMfgRibbon;
                    }
                    else
                    {
                        return Properties.Resources.AdditiveMfgRibbonNoPolygonica;
                    }
                }
                else
                {
                    return Properties.Resources.AdditiveMfgRibbon;
                }
            }
        }

        /// <summary>
        /// Collects the directly selected meshes plus the parent mesh of every selected mesh point,
        /// and Distinct drops repeats. Example: selecting mesh A, two points on A and one point on
        /// mesh B yields A, then B, once each. Directly selected meshes come first. An empty
        /// selection gives an empty sequence. The query is deferred and only runs when it is
        /// enumerated, as Any() does in the export update.
        /// </summary>
        public static IEnumerable<IMesh> GetSelectedMeshes(IInteractionWindow window)
        {
            
            return window.RootContext.Selection.OfType<IMesh>().Concat(window.RootContext.Selection.OfType<IMeshPoint>().Select(meshPoint => meshPoint.Parent)).Distinct();
        }

        /// <summary>
        /// Reduces the selection points to at most one per mesh, keeping the first point that
        /// refers to each mesh. A point whose target is a mesh is kept as it is. A point on a mesh
        /// point is replaced by a new SelectionPoint that targets the parent mesh but keeps the
        /// original SelectionInfo. Example: points [p1 on A, A itself, p2 on B] give [A with p1's
        /// info, B with p2's info]; the second entry is dropped because A is already recorded.
        /// Targets of any other type are skipped.
        /// </summary>
        public static IEnumerable<SelectionPoint> GetSelectedMeshePoints(IInteractionWindow window)
        {
            var selectionPoints = new List<SelectionPoint>();

            // Records the meshes already represented in the result. Both branches check and fill
            // it, so a mesh and a point on that mesh never both produce an entry.
            var meshSet = new Set<IMesh>();
            foreach (var p in window.RootContext.SelectionPoints)
            {
                if (p.Target is IMesh && !meshSet.Contains(p.Target))
                {
                    selectionPoints.Add(p);
                    meshSet.Add((IMesh)p.Target);
                }
                if (p.Target is IMeshPoint && !meshSet.Contains(p.Target.Parent))
                {
                    // Retargets the entry to the parent mesh, so the export command receives
                    // meshes, while the point's SelectionInfo is carried over unchanged.
                    selectionPoints.Add(new SelectionPoint(p.Target.Parent, p.SelectionInfo));
                    meshSet.Add(p.Target.Parent as IMesh);
                }
            }

            return selectionPoints;
        }

        /// <summary>
        /// Every command in the first block gets an Execute handler. The second block gives Update
        /// handlers to all of them except the two detach-piece context-menu commands and the
        /// reverse-normals command, whose state is never adjusted by this module. Enablement is
        /// decided only in Update handlers, so a new command needs an entry in both blocks to be
        /// greyed out when it cannot run.
        /// </summary>
        private void AddUICommandHandlers()
        {
            CommandContainer.additiveMfgAutoFixToolCommand.Execute += additiveMfgAutoFixToolCommand_Execute;
            CommandContainer.additiveMfgCheckMeshToolCommand.Execute += additiveMfgCheckMeshToolCommand_Execute;
            CommandContainer.additiveMfgDeviationToolCommand.Execute += additiveMfgDeviationToolCommand_Execute;
            CommandContainer.additiveMfgExportToolCommand.Execute += additiveMfgExportToolCommand_Execute;
            CommandContainer.additiveMfgHolesToolCommand.Execute += additiveMfgHolesToolCommand_Execute;
            CommandContainer.additiveMfgIntersectToolCommand.Execute += additiveMfgIntersectToolCommand_Execute;
            CommandContainer.additiveMfgIntersectionsToolCommand.Execute += additiveMfgIntersectionsToolCommand_Execute;
            CommandContainer.additiveMfgMergeToolCommand.Execute += additiveMfgMergeToolCommand_Execute;
            CommandContainer.additiveMfgOverhangsToolCommand.Execute += additiveMfgOverhangsToolCommand_Execute;
            CommandContainer.additiveMfgPreviewToolCommand.Execute += additiveMfgPreviewToolCommand_Execute;
            CommandContainer.additiveMfgReduceToolCommand.Execute += additiveMfgReduceToolCommand_Execute;
            CommandContainer.additiveMfgScaleToolCommand.Execute += additiveMfgScaleToolCommand_Execute;
            CommandContainer.additiveMfgSettingsToolCommand.Execute += additiveMfgSettingsToolCommand_Execute;
            CommandContainer.additiveMfgShellToolCommand.Execute += additiveMfgShellToolCommand_Execute;
            CommandContainer.additiveMfgThickenToolCommand.Execute += additiveMfgThickenToolCommand_Execute;
            CommandContainer.additiveMfgSmoothToolCommand.Execute += additiveMfgSmoothToolCommand_Execute;
            CommandContainer.additiveMfgSplitToolCommand.Execute += additiveMfgSplitToolCommand_Execute;
            CommandContainer.additiveMfgSubtractToolCommand.Execute += additiveMfgSubtractToolCommand_Execute;
            CommandContainer.additiveMfgThicknessToolCommand.Execute += additiveMfgThicknessToolCommand_Execute;
            CommandContainer.additiveMfgWorkingAreaToolCommand.Execute += additiveMfgWorkingAreaToolCommand_Execute;
            CommandContainer.meshDetachPieceContextMenuCommand.Execute += meshDetachPieceContextMenuCommand_Execute;
            // The handler name drops "Context". It is the mesh-or-point variant further down, not
            // the tool variant wired on the next line.
            CommandContainer.meshDetachPiecesContextMenuCommand.Execute += meshDetachPiecesMenuCommand_Execute;
            CommandContainer.meshDetachPiecesToolCommand.Execute += meshDetachPiecesToolCommand_Execute;
            CommandContainer.additiveMfgConvertToolCommand.Execute += additiveMfgConvertToolCommand_Execute;
            CommandContainer.additiveMfgShrinkwrapToolCommand.Execute += additiveMfgShrinkwrapToolCommand_Execute;
            CommandContainer.meshSplitAllToolCommand.Execute += meshSplitAllToolCommand_Execute;
            CommandContainer.meshJoinToolCommand.Execute += meshJoinToolCommand_Execute;
            CommandContainer.additiveMfgRegularizeToolCommand.Execute += additiveMfgRegularizeToolCommand_Execute;
            CommandContainer.additiveMfgFixSharpsToolCommand.Execute += additiveMfgFixSharpsToolCommand_Execute;
            CommandContainer.meshReverseFacetNormalsCommand.Execute += meshReverseFacetNormalsCommand_Execute;
            CommandContainer.additiveMfgMeshClearanceToolCommand.Execute += additiveMfgMeshClearanceToolCommand_Execute;
            CommandContainer.additiveMfgFixNonManifoldCommand.Execute += additiveMfgFixNonManifoldCommand_Execute;
            // The wrap-mesh handlers are named without the additiveMfg prefix, and their Update
            // only controls visibility.
            CommandContainer.additiveMfgWrapMeshToolCommand.Execute += this.wrapMeshToolCommand_Execute;
            CommandContainer.facetsFillSelectionCommand.Execute += facetsFillSelectionCommand_Execute;
            CommandContainer.facetsExpandSelectionCommand.Execute += facetsExpandSelectionCommand_Execute;
            CommandContainer.facetsShrinkSelectionCommand.Execute += facetsShrinkSelectionCommand_Execute;
            CommandContainer.facetsExtendSelectionToolCommand.Execute += facetsExtendSelectionToolCommand_Execute;
            CommandContainer.facetsSelectBySourceGeometryCommand.Execute += facetsSelectBySourceGeometryCommand_Execute;
            CommandContainer.findFacetsCavityCommand.Execute += findFacetsCavityCommand_Execute;
            CommandContainer.findSharpsToolCommand.Execute += findSharpsToolCommand_Execute;

            // Update handlers are called by the command framework to refresh ribbon state. Each
            // one reads UpdateInfo, the active tool or the selection at that moment and keeps
            // nothing between calls.
            CommandContainer.additiveMfgAutoFixToolCommand.Update += additiveMfgAutoFixToolCommand_Update;
            CommandContainer.additiveMfgCheckMeshToolCommand.Update += additiveMfgCheckMeshToolCommand_Update;
            CommandContainer.additiveMfgDeviationToolCommand.Update += additiveMfgDeviationToolCommand_Update;
            CommandContainer.additiveMfgExportToolCommand.Update += additiveMfgExportToolCommand_Update;
            CommandContainer.additiveMfgHolesToolCommand.Update += additiveMfgHolesToolCommand_Update;
            CommandContainer.additiveMfgIntersectToolCommand.Update += additiveMfgIntersectToolCommand_Update;
            CommandContainer.additiveMfgIntersectionsToolCommand.Update += additiveMfgIntersectionsToolCommand_Update;
            CommandContainer.additiveMfgMergeToolCommand.Update += additiveMfgMergeToolCommand_Update;
            CommandContainer.additiveMfgOverhangsToolCommand.Update += additiveMfgOverhangsToolCommand_Update;
            CommandContainer.additiveMfgPreviewToolCommand.Update += additiveMfgPreviewToolCommand_Update;
            CommandContainer.additiveMfgReduceToolCommand.Update += additiveMfgReduceToolCommand_Update;
            CommandContainer.additiveMfgScaleToolCommand.Update += additiveMfgScaleToolCommand_Update;
            CommandContainer.additiveMfgSettingsToolCommand.Update += additiveMfgSettingsToolCommand_Update;
            CommandContainer.additiveMfgShellToolCommand.Update += additiveMfgShellToolCommand_Update;
            CommandContainer.additiveMfgThickenToolCommand.Update += additiveMfgThickenToolCommand_Update;
            CommandContainer.additiveMfgSmoothToolCommand.Update += additiveMfgSmoothToolCommand_Update;
            CommandContainer.additiveMfgSplitToolCommand.Update += additiveMfgSplitToolCommand_Update;
            CommandContainer.additiveMfgSubtractToolCommand.Update += additiveMfgSubtractToolCommand_Update;
            CommandContainer.additiveMfgThicknessToolCommand.Update += additiveMfgThicknessToolCommand_Update;
            CommandContainer.additiveMfgWorkingAreaToolCommand.Update += additiveMfgWorkingAreaToolCommand_Update;
            CommandContainer.additiveMfgConvertToolCommand.Update += additiveMfgConvertToolCommand_Update;
            CommandContainer.additiveMfgShrinkwrapToolCommand.Update += additiveMfgShrinkwrapToolCommand_Update;
            CommandContainer.meshDetachPiecesToolCommand.Update += meshDetachPiecesToolCommand_Update;
            CommandContainer.meshSplitAllToolCommand.Update += meshSplitAllToolCommand_Update;
            CommandContainer.meshJoinToolCommand.Update += meshJoinToolCommand_Update;
            CommandContainer.additiveMfgRegularizeToolCommand.Update += additiveMfgRegularizeToolCommand_Update;
            CommandContainer.additiveMfgFixSharpsToolCommand.Update += additiveMfgFixSharpsToolCommand_Update;
            CommandContainer.additiveMfgMeshClearanceToolCommand.Update += additiveMfgMeshClearanceToolCommand_Update;
            CommandContainer.additiveMfgFixNonManifoldCommand.Update += additiveMfgFixNonManifoldCommand_Update;
            CommandContainer.additiveMfgWrapMeshToolCommand.Update += this.wrapMeshToolCommand_Update;
            CommandContainer.facetsFillSelectionCommand.Update += facetsFillSelectionCommand_Update;
            CommandContainer.facetsExpandSelectionCommand.Update += facetsExpandSelectionCommand_Update;
            CommandContainer.facetsShrinkSelectionCommand.Update += facetsShrinkSelectionCommand_Update;
            CommandContainer.facetsExtendSelectionToolCommand.Update += facetsExtendSelectionToolCommand_Update;
            CommandContainer.facetsSelectBySourceGeometryCommand.Update += facetsSelectBySourceGeometryCommand_Update;
            CommandContainer.findFacetsCavityCommand.Update += findFacetsCavityCommand_Update;
            CommandContainer.findSharpsToolCommand.Update += findSharpsToolCommand_Update;
        }

        /// <summary>
        /// Applies the fill-gaps change straight away to the chosen selection. Only when IsDisco is
        /// set does it also install FacetsFillSelectionTool. The selection change always comes
        /// first, so the tool is built after the selection has already been modified.
        /// </summary>
        private void facetsFillSelectionCommand_Execute(object sender, UICommandEventArgs e)
        {
            this.ModifySelection(MeshModifySelectionCommandType.FillGaps);

            if (ApplicationHelper.Instance.IsDisco)
            {
                var command = (UICommand)sender;
                SetToolCommand.Execute(ActiveWindow, new FacetsFillSelectionTool(ActiveWindow), command.Text, SetToolOperation.Default);
            }
        }

        /// <summary>
        /// Enabled only when a facet-coded mesh point is selected, the same rule that shrink uses.
        /// </summary>
        private void facetsFillSelectionCommand_Update(object sender, EventArgs e)
        {
            var command = (UICommand)sender;
            this.UpdateCommandEnabled(command);
        }

        /// <summary>
        /// Same order as fill: ModifySelection grows the selection first, and the tool is installed
        /// afterwards only when IsDisco is set.
        /// </summary>
        private void facetsExpandSelectionCommand_Execute(object sender, UICommandEventArgs e)
        {
            this.ModifySelection(MeshModifySelectionCommandType.Expand);

            if (ApplicationHelper.Instance.IsDisco)
            {
                var command = (UICommand)sender;
                SetToolCommand.Execute(ActiveWindow, new FacetsExpandSelectionTool(ActiveWindow), command.Text, SetToolOperation.Default);
            }
        }

        /// <summary>
        /// Looser than UpdateCommandEnabled: a mesh point of any code enables it, in either the
        /// primary or the secondary selection. Execute acts on only one of the two selections,
        /// chosen by NextSelectionAlt. The command can therefore be enabled while the selection it
        /// will use holds no mesh points; in that case ModifySelection issues no commands.
        /// </summary>
        private void facetsExpandSelectionCommand_Update(object sender, EventArgs eventArgs)
        {
            ((UICommand)sender).Enabled = this.UpdateInfo.HasMeshes &&
                (InteractionWindow.ActiveWindow.RootContext.Selection.OfType<IMeshPoint>().Any() ||
                 InteractionWindow.ActiveWindow.RootContext.SecondarySelection.OfType<IMeshPoint>().Any());
        }

        /// <summary>
        /// Shrinks the chosen selection first, then installs FacetsShrinkSelectionTool only when
        /// IsDisco is set.
        /// </summary>
        private void facetsShrinkSelectionCommand_Execute(object sender, UICommandEventArgs e)
        {
            this.ModifySelection(MeshModifySelectionCommandType.Shrink);

            if (ApplicationHelper.Instance.IsDisco)
            {
                var command = (UICommand)sender;
                SetToolCommand.Execute(ActiveWindow, new FacetsShrinkSelectionTool(ActiveWindow), command.Text, SetToolOperation.Default);
            }
        }

        private void facetsShrinkSelectionCommand_Update(object sender, EventArgs e)
        {
            var command = (UICommand)sender;
            this.UpdateCommandEnabled(command);
        }

        /// <summary>
        /// Works on the primary selection unless the window's NextSelectionAlt is set, in which
        /// case it uses the secondary selection, and passes that choice on as the primary flag. One
        /// MeshModifySelectionCommand runs through the session for each selected mesh point. Other
        /// selected objects are skipped, and an empty selection runs nothing. Example: two selected
        /// facet points on mesh A plus one selected body yield two commands, one per point.
        /// </summary>
        private void ModifySelection(MeshModifySelectionCommandType type)
        {
            var primary = !ActiveWindow.NextSelectionAlt;

            foreach (IEvaluation selected in primary ? ActiveWindow.RootContext.Selection : ActiveWindow.RootContext.SecondarySelection)
            {
                var meshPoint = selected as IMeshPoint;
                if (meshPoint != null)
                {
                    ICommand command = new MeshModifySelectionCommand(ActiveWindow, meshPoint, type, primary);
                    // Each point's command goes through the session on its own, one command per
                    // point rather than one for the whole selection.
                    Session.Current.ExecuteCommand(command);
                }
            }

        }

        /// <summary>
        /// Enables the command only when meshes exist and at least one selected mesh point, in
        /// either selection, has code Facet. Points with any other code do not count. Fill and
        /// shrink both use this rule.
        /// </summary>
        private void UpdateCommandEnabled(UICommand command)
        {
            command.Enabled = this.UpdateInfo.HasMeshes &&
                (InteractionWindow.ActiveWindow.RootContext.Selection.OfType<IMeshPoint>().Any(m => m.Code == MeshPointCode.Facet) ||
                 InteractionWindow.ActiveWindow.RootContext.SecondarySelection.OfType<IMeshPoint>().Any(m => m.Code == MeshPointCode.Facet));
        }

        private void facetsExtendSelectionToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            // If the active tool is facetsExtendSelectionTool, keep extending the selection. Otherwise, activate the tool.
            var currentContext = InteractionWindow.ActiveWindow?.GetActiveContext<IInteractionContext>();
            // A true result from ExtendSelection means the current context has taken a further
            // extension step, so the tool is not reinstalled. With no active window, the
            // null-conditional gives a null context, and the tool is installed directly.
            if (currentContext != null && FacetsExtendSelectionTool.ExtendSelection(currentContext))
            {
                return;
            }

            var command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new FacetsExtendSelectionTool(ActiveWindow), command.Text, SetToolOperation.Default);
        }

        /// <summary>
        /// Only meshes are needed here, not a selection, unlike fill and shrink. Checked shows
        /// whether the extend tool is the active one.
        /// </summary>
        private void facetsExtendSelectionToolCommand_Update(object sender, EventArgs e)
        {
            var command = (UICommand)sender;
            command.Enabled = this.UpdateInfo.HasMeshes;
            command.Checked = this.ActiveTool is FacetsExtendSelectionTool;
        }

        /// <summary>
        /// Builds the inputs for MeshSelectBySourceGeometryCommand: the selected faces, bodies,
        /// meshes and mesh points, and the visible meshes not already involved in that selection.
        /// The command's result then becomes the root selection. Example: with face F and mesh M1
        /// selected, and visible meshes M1 and M2 plus a hidden M3 in the design, the command
        /// receives {F, M1} and [M2].
        /// </summary>
        private void facetsSelectBySourceGeometryCommand_Execute(object sender, UICommandEventArgs e)
        {
            // get the active context - uneditable tool contexts are not supported
            var currentContext = InteractionWindow.ActiveWindow?.GetActiveContext<IInteractionContext>();
            if (currentContext == null)
            {
                return;
            }

            // A HashSet, so an object that appears more than once in the selection is passed only
            // once.
            var geometryInQuestion = new HashSet<IEvaluation>();

            // add all faces, bodies and meshes from the selection
            //   ~ all the types of objects that are supported by the facetsSelectBySourceGeometryCommand
            foreach (var evaluation in currentContext.Selection.Where(s => s is INominalFace || s is INominalBody || s is IMesh || s is IMeshPoint))
            {
                geometryInQuestion.Add(evaluation);
            }

            // convert meshes from the current root context into a list for further elimination
            var meshesToSelect = new List<IMesh>(UpdateInfo.DesignContext.RootPart.WalkChildren<IMesh>());

            // no need to add invisible meshes to selection
            meshesToSelect = meshesToSelect.Where(s => s.IsVisible(null)).ToList();

            // remove all selected meshes and meshes of selected points
            foreach (var evaluation in geometryInQuestion)
            {
                var eval = evaluation as IMesh;
                if (eval != null)
                {
                    // List.Remove takes out the first match only. It does nothing for a mesh that
                    // is absent, such as one already dropped because it is invisible.
                    meshesToSelect.Remove(eval);
                }
                else
                {
                    var meshPoint = evaluation as IMeshPoint;
                    if (meshPoint != null)
                    {
                        // A selected point excludes its whole parent mesh from the candidates.
                        meshesToSelect.Remove(meshPoint.Parent);
                    }
                }
            }

            // Both collections must be non-empty. With nothing relevant selected, or with every
            // visible mesh already involved, no command runs and the selection stays as it was.
            if (geometryInQuestion.Count > 0 && meshesToSelect.Count > 0)
            {
                ICommand command = new MeshSelectBySourceGeometryCommand(ActiveWindow, geometryInQuestion, meshesToSelect);
                Session.Current.ExecuteCommand(command);
                // The command's Selection is read after ExecuteCommand returns and is assigned to
                // the root context, replacing the previous root selection. Input is gathered from
                // the active context, but the result goes to the root context.
                InteractionWindow.ActiveWindow.RootContext.Selection = ((MeshSelectBySourceGeometryCommand)command).Selection;
            }
            
            // This runs whether or not the command above ran, so when IsDisco is set the tool is
            // installed even when nothing was selected.
            if (ApplicationHelper.Instance.IsDisco)
            {
                var command = (UICommand)sender;
                SetToolCommand.Execute(ActiveWindow, new FacetsSelectBySourceGeometryTool(ActiveWindow), command.Text, SetToolOperation.Default);
            }
        }

        /// <summary>
        /// With no active context, it returns without touching Enabled, so the command keeps the
        /// state it had after the last update. Otherwise it needs meshes and at least one selected
        /// object of the four types that the execute handler collects.
        /// </summary>
        private void facetsSelectBySourceGeometryCommand_Update(object sender, EventArgs e)
        {
            var currentContext = InteractionWindow.ActiveWindow?.GetActiveContext<IInteractionContext>();
            if (currentContext == null)
            {
                return;
            }

            ((UICommand)sender).Enabled = UpdateInfo.HasMeshes && currentContext.Selection.Any(s => s is INominalFace || s is INominalBody || s is IMesh || s is IMeshPoint);
        }

        /// <summary>
        /// Installs a new FindCavityTool on every click. Its Update allows this with either meshes
        /// or nominal bodies.
        /// </summary>
        private void findFacetsCavityCommand_Execute(object sender, UICommandEventArgs e)
        {
            var command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new FindCavityTool(ActiveWindow), command.Text, SetToolOperation.Default);
        }

        private void findFacetsCavityCommand_Update(object sender, EventArgs eventArgs)
        {
            var command = (UICommand)sender;
            command.Enabled = this.UpdateInfo.HasMeshes || this.UpdateInfo.HasNomBodies;
            command.Checked = this.ActiveTool is FindCavityTool;
        }

        /// <summary>
        /// The tool commands below follow the same Update pattern. Enabled follows what geometry
        /// UpdateInfo reports. Checked is true while the active tool is an instance of the type
        /// this command installs, which marks the button as the current tool.
        /// </summary>
        private void additiveMfgCheckMeshToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = this.UpdateInfo.HasMeshes;
            command.Checked = this.ActiveTool is CheckMeshTool;
        }

        /// <summary>
        /// The tool commands below follow the same Execute pattern. A new tool instance is built
        /// for the active window on every click and handed to SetToolCommand.Execute with the
        /// command's text and the default operation.
        /// </summary>
        private void additiveMfgCheckMeshToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new CheckMeshTool(ActiveWindow), command.Text, SetToolOperation.Default);
        }

        private void additiveMfgAutoFixToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = this.UpdateInfo.HasMeshes;
            command.Checked = this.ActiveTool is MeshAutoFixTool;
        }

        private void additiveMfgAutoFixToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new MeshAutoFixTool(ActiveWindow), command.Text, SetToolOperation.Default);
        }

        private void additiveMfgHolesToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = this.UpdateInfo.HasMeshes;
            command.Checked = this.ActiveTool is MeshHolesTool;
        }

        private void additiveMfgHolesToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new MeshHolesTool(ActiveWindow), command.Text, SetToolOperation.Default);
        }

        private void additiveMfgIntersectionsToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = this.UpdateInfo.HasMeshes;
            command.Checked = this.ActiveTool is MeshFindIntersectionsTool;
        }

        private void additiveMfgIntersectionsToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new MeshFindIntersectionsTool(ActiveWindow), command.Text, SetToolOperation.Default);
        }

        private void additiveMfgMergeToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = this.UpdateInfo.HasMeshes;
            command.Checked = this.ActiveTool is MeshMergeTool;
        }

        /// <summary>
        /// If sender is null, the cast yields null, and the select command's text is used instead,
        /// so command.Text can still be read.
        /// </summary>
        private void additiveMfgMergeToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            if (command == null)
                command = CommandContainer.selectCommand;
            
            SetToolCommand.Execute(ActiveWindow, new MeshMergeTool(ActiveWindow), command.Text, SetToolOperation.Default);
        }

        private void additiveMfgSubtractToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = this.UpdateInfo.HasMeshes;
            command.Checked = this.ActiveTool is MeshSubtractTool;
        }

        private void additiveMfgSubtractToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new MeshSubtractTool(ActiveWindow), command.Text, SetToolOperation.Default);
        }

        private void additiveMfgIntersectToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = this.UpdateInfo.HasMeshes;
            command.Checked = this.ActiveTool is MeshIntersectTool;
        }

        private void additiveMfgIntersectToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new MeshIntersectTool(ActiveWindow), command.Text, SetToolOperation.Default);
        }

        private void additiveMfgSplitToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = this.UpdateInfo.HasMeshes;
            command.Checked = this.ActiveTool is MeshSplitTool;
        }

        private void additiveMfgSplitToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new MeshSplitTool(ActiveWindow), command.Text, SetToolOperation.Default);
        }

        /// <summary>
        /// Shell accepts nominal bodies as well as meshes, unlike most of the mesh tools here.
        /// </summary>
        private void additiveMfgShellToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = this.UpdateInfo.HasMeshes || this.UpdateInfo.HasNomBodies;
            command.Checked = this.ActiveTool is MeshShellTool;
        }

        private void additiveMfgShellToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new MeshShellTool(ActiveWindow), command.Text, SetToolOperation.Default);
        }

        private void additiveMfgThickenToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new MeshThickenTool(ActiveWindow), command.Text, SetToolOperation.Default);
        }

        private void additiveMfgThickenToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = this.UpdateInfo.HasMeshes;
            command.Checked = this.ActiveTool is MeshThickenTool;
        }

        private void additiveMfgSmoothToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = this.UpdateInfo.HasMeshes;
            command.Checked = this.ActiveTool is MeshSmoothTool;
        }

        private void additiveMfgSmoothToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new MeshSmoothTool(ActiveWindow), command.Text, SetToolOperation.Default);
        }

        private void additiveMfgReduceToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = this.UpdateInfo.HasMeshes;
            command.Checked = this.ActiveTool is MeshReduceTool;
        }

        private void additiveMfgReduceToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new MeshReduceTool(ActiveWindow), command.Text, SetToolOperation.Default);
        }

        private void additiveMfgScaleToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = this.UpdateInfo.HasMeshes;
            command.Checked = this.ActiveTool is MeshScaleTool;
        }

        private void additiveMfgScaleToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new MeshScaleTool(ActiveWindow), command.Text, SetToolOperation.Default);
        }

        /// <summary>
        /// Thickness analysis is allowed with nominal bodies alone, as well as with meshes.
        /// </summary>
        private void additiveMfgThicknessToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = this.UpdateInfo.HasMeshes || this.UpdateInfo.HasNomBodies;
            command.Checked = this.ActiveTool is MeshThicknessTool;
        }

        private void additiveMfgThicknessToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new MeshThicknessTool(ActiveWindow), command.Text, SetToolOperation.Default);
        }

        private void additiveMfgMeshClearanceToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new AnalysisMeshClearanceTool(ActiveWindow), command.Text, SetToolOperation.Default);
        }

        /// <summary>
        /// Shown only when the MeshClearance incubator option is on. It is enabled whenever any
        /// geometry exists, not only meshes.
        /// </summary>
        private void additiveMfgMeshClearanceToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Visible = IncubatorOptions.MeshClearance;
            command.Enabled = !this.UpdateInfo.IsGeometryEmpty;
            command.Checked = this.ActiveTool is AnalysisMeshClearanceTool;
        }

        private void additiveMfgDeviationToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = this.UpdateInfo.HasMeshes;
            command.Checked = this.ActiveTool is MeshDeviationTool;
        }

        private void additiveMfgDeviationToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new MeshDeviationTool(ActiveWindow), command.Text, SetToolOperation.Default);
        }

        private void additiveMfgPreviewToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = this.UpdateInfo.HasMeshes;
            command.Checked = this.ActiveTool is MeshPreviewTool;
        }

        private void additiveMfgPreviewToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new MeshPreviewTool(ActiveWindow), command.Text, SetToolOperation.Default);
        }

        /// <summary>
        /// Enabled when the active window has at least one selected mesh, either directly or
        /// through a mesh point. A null window disables it. Execute builds its list from
        /// SelectionPoints instead, through GetSelectedMeshePoints.
        /// </summary>
        private void additiveMfgExportToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            IInteractionWindow window = ActiveWindow;
            command.Enabled = (window != null) && GetSelectedMeshes(window).Any();
        }

        /// <summary>
        /// Asks for a file name only when there is something to export, and exports only when the
        /// dialog returns a path. Cancelling gives an empty string and ends the handler with no
        /// command run. MeshExportCommand receives each mesh once, as a point targeting that mesh.
        /// </summary>
        private void additiveMfgExportToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = ActiveWindow;
            if (window != null)
            {
                IEnumerable<SelectionPoint> points = GetSelectedMeshePoints(window);
                if (points.Any())
                {
                    // Waits for the save dialog to close before going on.
                    string fullPath = PromptForMeshSaveFilename();
                    if (!string.IsNullOrEmpty(fullPath))
                    {
                        MeshExportCommand command = new MeshExportCommand(window, points.ToList(), fullPath);
                        Session.Current.ExecuteCommand(command);
                    }
                }
            }
        }

        private void meshJoinToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = this.UpdateInfo.HasMeshes;
            command.Checked = this.ActiveTool is MeshJoinPiecesTool;
        }

        /// <summary>
        /// Returns when no window is active, so no tool is built for a null window. Most of the
        /// other tool handlers here pass ActiveWindow without this check.
        /// </summary>
        private void meshJoinToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (ActiveWindow == null)
            {
                return;
            }

            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new MeshJoinPiecesTool(ActiveWindow), command.Text, SetToolOperation.Default);
        }

        private void meshDetachPiecesToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new MeshDetachPiecesTool(ActiveWindow), command.Text, SetToolOperation.Default);
        }

        private void meshDetachPiecesToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = this.UpdateInfo.HasMeshes;
            command.Checked = this.ActiveTool is MeshDetachPiecesTool;
        }

        /// <summary>
        /// Runs one MeshDetachAllPiecesCommand for the whole window instead of installing a tool,
        /// which is why its Update sets no Checked state.
        /// </summary>
        private void meshSplitAllToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (ActiveWindow != null)
            {
                Session.Current.ExecuteCommand(new MeshDetachAllPiecesCommand(ActiveWindow));
            }
        }

        private void meshSplitAllToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = this.UpdateInfo.HasMeshes;
        }

        /// <summary>
        /// Stays enabled while MeshConvertTool is active, even when no nominal bodies exist. If
        /// there are no bodies and the tool is active, it is enabled and checked and the window is
        /// switched back to the select tool. On the next update, neither bodies nor the convert
        /// tool are present, so the command becomes disabled. If bodies exist, it is enabled and
        /// checked only while the tool is active.
        /// </summary>
        private void additiveMfgConvertToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            bool checkCommand = this.ActiveTool is MeshConvertTool;
            command.Enabled = this.UpdateInfo.HasNomBodies || checkCommand;
            command.Checked = checkCommand;
            if (!this.UpdateInfo.HasNomBodies && checkCommand)
            {
                SelectionToolHelper.SetSelectTool(ActiveWindow);
            }
        }

        private void additiveMfgConvertToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new MeshConvertTool(ActiveWindow), command.Text, SetToolOperation.Default);
        }

        /// <summary>
        /// Hidden unless the Shrinkwrap incubator option is on. Visibility is recomputed on every
        /// update, so changing the option takes effect on the next refresh.
        /// </summary>
        private void additiveMfgShrinkwrapToolCommand_Update(object sender, EventArgs e)

        {
            UICommand command = (UICommand)sender;
            command.Visible = IncubatorOptions.Shrinkwrap;
            command.Enabled = this.UpdateInfo.HasNomBodies || this.UpdateInfo.HasMeshes;
            command.Checked = this.ActiveTool is MeshShrinkwrapTool;
        }

        private void additiveMfgShrinkwrapToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new MeshShrinkwrapTool(ActiveWindow), command.Text, SetToolOperation.Default);
        }

        /// <summary>
        /// Enabled with meshes. Execute shows the not-implemented message and does no mesh work.
        /// </summary>
        private void additiveMfgSettingsToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = this.UpdateInfo.HasMeshes;
        }

        /// <summary>
        /// Passes the command's display text, so the message names the button that was pressed.
        /// </summary>
        private void additiveMfgSettingsToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            this.ShowPolygonicaCommandNotImplementedMessage(command.Text);
        }

        /// <summary>
        /// Enabled with meshes. Like settings, Execute only reports that the command is not
        /// implemented.
        /// </summary>
        private void additiveMfgWorkingAreaToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = this.UpdateInfo.HasMeshes;
        }

        private void additiveMfgWorkingAreaToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            this.ShowPolygonicaCommandNotImplementedMessage(command.Text);
        }

        private void additiveMfgOverhangsToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = this.UpdateInfo.HasMeshes || this.UpdateInfo.HasNomBodies;
            command.Checked = this.ActiveTool is MeshOverhangTool;
        }

        private void additiveMfgOverhangsToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new MeshOverhangTool(ActiveWindow), command.Text, SetToolOperation.Default);
        }

        /// <summary>
        /// Queues one MeshDetachPieceCommand for each selected mesh point through
        /// InvokeHelper.BeginInvoke instead of running it inside this handler. Other selected
        /// objects are ignored. Because command is declared inside the loop, each lambda captures
        /// its own instance, not the last one. It reads InteractionWindow.ActiveWindow directly and
        /// stops when that is null.
        /// </summary>
        private void meshDetachPieceContextMenuCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
            {
                return;
            }

            // The count check only skips the loop; an empty selection would queue nothing either
            // way.
            if (window.RootContext.Selection.Count > 0)
            {
                foreach (IEvaluation selected in window.RootContext.Selection)
                {
                    var meshPoint = selected as IMeshPoint;
                    if (meshPoint != null)
                    {
                        MeshDetachPieceCommand command = new MeshDetachPieceCommand(window, meshPoint);
                        InvokeHelper.BeginInvoke(new MethodInvoker(() => Session.Current.ExecuteCommand(command)));
                    }
                }
            }
        }

        /// <summary>
        /// Resolves each selected object to a mesh, taking the parent mesh for a mesh point, and
        /// queues one MeshDetachPiecesCommand for each resolved entry. Entries are not
        /// de-duplicated, so selecting mesh A together with a point on A queues two commands for A.
        /// Objects that are neither meshes nor mesh points are skipped.
        /// </summary>
        private void meshDetachPiecesMenuCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
            {
                return;
            }

            if (window.RootContext.Selection.Count > 0)
            {
                foreach (IEvaluation selected in window.RootContext.Selection)
                {
                    IMesh target = selected as IMesh;
                    if (target == null)
                    {
                        var meshPoint = selected as IMeshPoint;
                        if (meshPoint != null)
                        {
                            target = meshPoint.Parent;
                        }
                    }
                    if (target != null)
                    {
                        MeshDetachPiecesCommand command = new MeshDetachPiecesCommand(window, target);
                        InvokeHelper.BeginInvoke(new MethodInvoker(() => Session.Current.ExecuteCommand(command)));
                    }
                }
            }
        }

        /// <summary>
        /// Proceeds only when the active design context's selection holds at least one mesh. The
        /// command receives only the window, so which meshes it changes is left to the command
        /// itself. Like the detach commands, it is queued through InvokeHelper.BeginInvoke rather
        /// than run inline.
        /// </summary>
        private void meshReverseFacetNormalsCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
            {
                return;
            }

            if (!window.GetActiveContext<IDesignContext>().Selection.Any(eval => eval is IMesh))
            {
                return;
            }

            MeshReverseFacetNormalsCommand command = new MeshReverseFacetNormalsCommand(window);
            InvokeHelper.BeginInvoke(new MethodInvoker(() => Session.Current.ExecuteCommand(command)));
        }

        /// <summary>
        /// Builds the message around cmdName in quotes and shows it over MainForm with the asterisk
        /// icon.
        /// </summary>
        public void ShowPolygonicaCommandNotImplementedMessage(string cmdName)
        {
            string message = "This Additive Manufacturing command \"" + cmdName + "\" has not been implemented yet";

            UIMessageBox.Show(this.MainForm, message, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Returns the chosen path, or an empty string when the dialog closes with anything other
        /// than OK; the export handler treats an empty string as cancel. The filter offers only
        /// .stl files, and DefaultExt supplies the stl extension when the user types a name without
        /// one. The using block disposes the dialog on both return paths.
        /// </summary>
        private string PromptForMeshSaveFilename()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "STL Files (*.stl)|*.stl";
                dialog.DefaultExt = "stl";
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return string.Empty;
                }
                return dialog.FileName;
            }
        }

        /// <summary>
        /// Enabled with meshes; checked while MeshRegularizeTool is the active tool.
        /// </summary>
        private void additiveMfgRegularizeToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = this.UpdateInfo.HasMeshes;
            command.Checked = this.ActiveTool is MeshRegularizeTool;
        }

        private void additiveMfgRegularizeToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new MeshRegularizeTool(ActiveWindow), command.Text, SetToolOperation.Default);
        }

        /// <summary>
        /// Installs a new FindSharpsTool. Its Update allows this for nominal bodies as well as
        /// meshes.
        /// </summary>
        private void findSharpsToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            var command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new FindSharpsTool(ActiveWindow), command.Text, SetToolOperation.Default);
        }

        private void findSharpsToolCommand_Update(object sender, EventArgs eventArgs)
        {
            var command = (UICommand)sender;
            command.Enabled = this.UpdateInfo.HasMeshes || this.UpdateInfo.HasNomBodies;
            command.Checked = this.ActiveTool is FindSharpsTool;
        }

        /// <summary>
        /// Fixing sharps needs meshes. Bodies alone do not enable it, unlike the find-sharps
        /// command above.
        /// </summary>
        private void additiveMfgFixSharpsToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand) sender;
            command.Enabled = this.UpdateInfo.HasMeshes;
            command.Checked = this.ActiveTool is MeshFixSharpsTool;
        }

        private void additiveMfgFixSharpsToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand) sender;
            SetToolCommand.Execute(ActiveWindow, new MeshFixSharpsTool(ActiveWindow), command.Text, SetToolOperation.Default);
        }

        /// <summary>
        /// Enabled with meshes; checked while MeshFixNonManifoldTool is active.
        /// </summary>
        private void additiveMfgFixNonManifoldCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = this.UpdateInfo.HasMeshes;
            command.Checked = this.ActiveTool is MeshFixNonManifoldTool;
        }

        private void additiveMfgFixNonManifoldCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new MeshFixNonManifoldTool(ActiveWindow), command.Text, SetToolOperation.Default);
        }

        /// <summary>
        /// Only visibility is set, from the ShowRemoteTasks incubator option. Enabled and Checked
        /// are never set here, so the command's enabled state does not depend on geometry.
        /// </summary>
        private void wrapMeshToolCommand_Update(object sender, EventArgs e)
        {
            var command = (UICommand)sender;
            command.Visible = IncubatorOptions.ShowRemoteTasks;
        }

        /// <summary>
        /// Installs a new WrapMeshTool whenever the command is invoked, with no geometry or window
        /// check of its own.
        /// </summary>
        private void wrapMeshToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            var command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new WrapMeshTool(ActiveWindow), command.Text, SetToolOperation.Default);
        }
    }
#pragma warning restore 1591
}
