/*
 * Connects the blocking menu commands to their actions. Most Execute handlers read the active
 * window's selection, filter it to blockings, block volumes, block materials or analysis mesh
 * aspects, build the matching command object and pass it to Session.Current.ExecuteCommand. Each
 * Update handler receives its UICommand as sender and sets Enabled, Visible, Checked or Hint from
 * that same selection, so it decides when the paired Execute can run. Several handlers build one
 * command per selected blocking and wrap them in a single composite command. The edge tool's
 * original hint is cached in a static field so it can be restored after being replaced.
 */
using OblaLio.ElroNia;
using OblaLio.Commands;
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    internal partial class MelmedexMeshingModule : BaseModule, IMelmedexModelingNotifications, ICyroTraUpdateNotifications
    {
        /// <summary>
        /// Only blockings in the selection are used. An empty filtered list issues no command. The
        /// command receives false as its flag value.
        /// </summary>
        private void SetExportAsBodyMesh_Execute(object sender, UICommandEventArgs e)
        {
            ICollection<IBlocking> collection = ActiveWindow.RootContext.Selection.OfType<IBlocking>().ToList();
            if (collection.Any<IBlocking>())
            {
                Session.Current.ExecuteCommand(new SetExportAsEngineeringTopologyCommand(ActiveWindow, collection, false));
            }
        }

        /// <summary>
        /// Hides and disables the command unless at least one selected blocking already has
        /// ExportAsEngineeringTopology set and the application is not embedded. For example, two
        /// selected blockings with the flag false and true make it visible.
        /// </summary>
        private void SetExportAsBodyMesh_Update(object sender, EventArgs e)
        {
            UICommand uicommand = (UICommand)sender;
            // With no active window the list stays null, and the command is hidden rather than
            // just disabled.
            ICollection<IBlocking> collection = (ActiveWindow != null) ? ActiveWindow.RootContext.Selection.OfType<IBlocking>().ToList() : null;
            if (collection == null)
            {
                uicommand.Enabled = (uicommand.Visible = false);
                return;
            }
            // Stops at the first blocking that has the flag set, because one match is enough to
            // show the command.
            bool anyExportsTopology = false;
            foreach (IBlocking blocking in collection)
            {
                if (blocking.ExportAsEngineeringTopology)
                {
                    anyExportsTopology = true;
                    break;
                }
            }
            uicommand.Visible = (collection.Count > 0 && anyExportsTopology && !ApplicationHelper.Instance.IsEmbedded);
            uicommand.Enabled = uicommand.Visible;
        }

        /// <summary>
        /// The command gets the blocking list even when it is empty, which happens when only the
        /// stale-mesh condition let it through. The true/false arguments are passed as they are.
        /// </summary>
        private void ComputeBlockingMesh_Execute(object sender, UICommandEventArgs e)
        {
            ICollection<IBlocking> collection = ActiveWindow.RootContext.Selection.OfType<IBlocking>().ToList();
            if (collection.Any<IBlocking>() || !BlockingHelper.BlockingMeshUpToDate(ActiveWindow.Document as Document))
            {
                // Runs when at least one blocking is selected or the blocking mesh is out of date.
                // Execute handlers assume an active window because the update handlers disable the
                // command without one.
                Session.Current.ExecuteCommand(new ComputeBlockingMeshCommand(ActiveWindow, collection, false, true, true));
            }
        }

        /// <summary>
        /// Mirrors the condition in ComputeBlockingMesh_Execute so the menu state matches what
        /// Execute will accept: enabled with one or more selected blockings, or with none while
        /// BlockingHelper reports the document's blocking mesh as not up to date.
        /// </summary>
        private void ComputeBlockingMesh_Update(object sender, EventArgs e)
        {
            UICommand uicommand = (UICommand)sender;
            ICollection<IEvaluation> selection = (ActiveWindow != null) ? ActiveWindow.RootContext.Selection : null;
            ICollection<IBlocking> blockings = (selection != null) ? selection.OfType<IBlocking>().ToList<IBlocking>() : null;
            // Short-circuits on a null window, so the helper is only queried when a document
            // exists. The document is cast with 'as' and may reach the helper as null.
            bool meshOutOfDate = ActiveWindow != null && !BlockingHelper.BlockingMeshUpToDate(ActiveWindow.Document as Document);
            uicommand.Enabled = ((blockings != null && blockings.Count > 0) || meshOutOfDate);
        }

        /// <summary>
        /// Unlike most handlers here, this one passes the selected blockings without checking
        /// whether the list is empty.
        /// </summary>
        private void MergeBlockings_Execute(object sender, UICommandEventArgs e)
        {
            ICollection<IBlocking> blockings = ActiveWindow.RootContext.Selection.OfType<IBlocking>().ToList<IBlocking>();
            Session.Current.ExecuteCommand(new MergeBlockingsCommand(ActiveWindow, blockings));
        }

        /// <summary>
        /// Uses the same enabling rule as ComputeBlockingMesh_Update, including the
        /// out-of-date-mesh case, so it can be enabled with no blocking selected.
        /// </summary>
        private void MergeBlockings_Update(object sender, EventArgs e)
        {
            UICommand uicommand = (UICommand)sender;
            ICollection<IEvaluation> selection = (ActiveWindow != null) ? ActiveWindow.RootContext.Selection : null;
            ICollection<IBlocking> blockings = (selection != null) ? selection.OfType<IBlocking>().ToList<IBlocking>() : null;
            bool meshOutOfDate = ActiveWindow != null && !BlockingHelper.BlockingMeshUpToDate(ActiveWindow.Document as Document);
            uicommand.Enabled = ((blockings != null && blockings.Count > 0) || meshOutOfDate);
        }

        /// <summary>
        /// Sends the selected block volumes with a null name collection, leaving any naming to the
        /// command.
        /// </summary>
        private void CreateBlockMaterial_Execute(object sender, UICommandEventArgs e)
        {
            ICollection<IBlockVolume> blockVolumes = ActiveWindow.RootContext.Selection.OfType<IBlockVolume>().ToList<IBlockVolume>();
            Session.Current.ExecuteCommand(new CreateBlockMaterialCommand(ActiveWindow, blockVolumes, (ICollection<string>)null));
        }

        /// <summary>
        /// ToList never returns null, so this enables the command whenever there is an active
        /// window, even when no block volume is selected.
        /// </summary>
        private void CreateBlockMaterial_Update(object sender, EventArgs e)
        {
            UICommand uicommand = (UICommand)sender;
            ICollection<IEvaluation> selection = (ActiveWindow != null) ? ActiveWindow.RootContext.Selection : null;
            ICollection<IBlockVolume> blockVolumes = (selection != null) ? selection.OfType<IBlockVolume>().ToList<IBlockVolume>() : null;
            uicommand.Enabled = (blockVolumes != null);
        }

        private void SelectBlockVolumeBody_Execute(object sender, UICommandEventArgs e)
        {
            ICollection<IBlockVolume> blockVolumes = ActiveWindow.RootContext.Selection.OfType<IBlockVolume>().ToList<IBlockVolume>();
            Session.Current.ExecuteCommand(new SelectBlockVolumeBodyCommand(ActiveWindow, blockVolumes));
        }

        /// <summary>
        /// Same rule as CreateBlockMaterial_Update: enabled whenever an active window exists,
        /// whatever the count of selected block volumes.
        /// </summary>
        private void SelectBlockVolumeBody_Update(object sender, EventArgs e)
        {
            UICommand uicommand = (UICommand)sender;
            ICollection<IEvaluation> collection = (ActiveWindow != null) ? ActiveWindow.RootContext.Selection : null;
            ICollection<IBlockVolume> collection2 = (collection != null) ? collection.OfType<IBlockVolume>().ToList<IBlockVolume>() : null;
            uicommand.Enabled = (collection2 != null);
        }

        /// <summary>
        /// Builds one Convert3DTo2DCommand per selected blocking and runs them together through one
        /// ExecuteCommand call. The composite takes the first command's name. With no blockings
        /// selected, nothing is executed.
        /// </summary>
        private void Convert3DTo2D_Execute(object sender, UICommandEventArgs e)
        {
            List<IBlocking> blockings = ActiveWindow.RootContext.Selection.OfType<IBlocking>().ToList<IBlocking>();
            List<ICommand> commands = new List<ICommand>();
            using (List<IBlocking>.Enumerator enumerator = blockings.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    IBlocking blocking = enumerator.Current;
                    Convert3DTo2DCommand command = new Convert3DTo2DCommand(ActiveWindow, blocking);
                    commands.Add(command);
                }
            }
            // First() needs a non-empty list, which is why the composite is only made when at
            // least one command exists.
            if (commands.Any<ICommand>())
            {
                Session.Current.ExecuteCommand(CommandArrayCommand.MakeCommandFromCommands(commands, commands.First<ICommand>().Name));
            }
        }

        /// <summary>
        /// Visible and enabled when at least one selected blocking has BlockingDimension 3 and the
        /// application is not embedded. For example, selecting one 2D and one 3D blocking shows
        /// this command and hides the 2D-to-3D one.
        /// </summary>
        private void Convert3DTo2D_Update(object sender, EventArgs e)
        {
            UICommand uicommand = (UICommand)sender;
            ICollection<IBlocking> collection = (ActiveWindow != null) ? ActiveWindow.RootContext.Selection.OfType<IBlocking>().ToList<IBlocking>() : null;
            if (collection == null)
            {
                uicommand.Enabled = (uicommand.Visible = false);
                return;
            }
            bool any3D = false;
            foreach (IBlocking blocking in collection)
            {
                if (blocking.BlockingDimension == 3)
                {
                    any3D = true;
                    break;
                }
            }
            // An empty selection leaves any3D false, so this command is hidden when nothing is
            // selected.
            uicommand.Visible = (any3D && !ApplicationHelper.Instance.IsEmbedded);
            uicommand.Enabled = uicommand.Visible;
        }

        /// <summary>
        /// Same batching pattern as Convert3DTo2D_Execute, with one Convert2DTo3DCommand per
        /// selected blocking. Each selected blocking gets a command, whatever its current
        /// dimension.
        /// </summary>
        private void Convert2DTo3D_Execute(object sender, UICommandEventArgs e)
        {
            List<IBlocking> blockings = ActiveWindow.RootContext.Selection.OfType<IBlocking>().ToList<IBlocking>();
            List<ICommand> commands = new List<ICommand>();
            using (List<IBlocking>.Enumerator enumerator = blockings.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    IBlocking blocking = enumerator.Current;
                    Convert2DTo3DCommand command = new Convert2DTo3DCommand(ActiveWindow, blocking);
                    commands.Add(command);
                }
            }
            if (commands.Any<ICommand>())
            {
                Session.Current.ExecuteCommand(CommandArrayCommand.MakeCommandFromCommands(commands, commands.First<ICommand>().Name));
            }
        }

        /// <summary>
        /// The opposite test of Convert3DTo2D_Update: shown only when no selected blocking is 3D.
        /// That includes an empty selection, so with nothing selected and not embedded this command
        /// is visible and enabled.
        /// </summary>
        private void Convert2DTo3D_Update(object sender, EventArgs e)
        {
            UICommand uicommand = (UICommand)sender;
            ICollection<IBlocking> collection = (ActiveWindow != null) ? ActiveWindow.RootContext.Selection.OfType<IBlocking>().ToList<IBlocking>() : null;
            if (collection == null)
            {
                uicommand.Enabled = (uicommand.Visible = false);
                return;
            }
            bool any3D = false;
            foreach (IBlocking blocking in collection)
            {
                if (blocking.BlockingDimension == 3)
                {
                    any3D = true;
                    break;
                }
            }
            uicommand.Visible = (!any3D && !ApplicationHelper.Instance.IsEmbedded);
            uicommand.Enabled = uicommand.Visible;
        }

        /// <summary>
        /// Wraps one CheckFixBlocksCommand per selected blocking in a composite named after the
        /// first. Nothing runs when no blocking is selected.
        /// </summary>
        private void CheckFixSubMenu_Execute(object sender, UICommandEventArgs e)
        {
            List<IBlocking> blockings = ActiveWindow.RootContext.Selection.OfType<IBlocking>().ToList<IBlocking>();
            List<ICommand> commands = new List<ICommand>();
            using (List<IBlocking>.Enumerator enumerator = blockings.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    IBlocking blocking = enumerator.Current;
                    CheckFixBlocksCommand command = new CheckFixBlocksCommand(ActiveWindow, blocking);
                    commands.Add(command);
                }
            }
            if (commands.Any<ICommand>())
            {
                Session.Current.ExecuteCommand(CommandArrayCommand.MakeCommandFromCommands(commands, commands.First<ICommand>().Name));
            }
        }

        /// <summary>
        /// Visibility depends only on an active window existing, because the filtered list is never
        /// null once the window is present.
        /// </summary>
        private void CheckFixSubMenu_Update(object sender, EventArgs e)
        {
            UICommand uicommand = (UICommand)sender;
            ICollection<IBlocking> collection = (ActiveWindow != null) ? ActiveWindow.RootContext.Selection.OfType<IBlocking>().ToList<IBlocking>() : null;
            uicommand.Enabled = (uicommand.Visible = (collection != null));
        }

        /// <summary>
        /// Same batching as CheckFixSubMenu_Execute, but with FixInvertedBlocksCommand.
        /// </summary>
        private void FixInvertedSubMenu_Execute(object sender, UICommandEventArgs e)
        {
            List<IBlocking> blockings = ActiveWindow.RootContext.Selection.OfType<IBlocking>().ToList<IBlocking>();
            List<ICommand> commands = new List<ICommand>();
            using (List<IBlocking>.Enumerator enumerator = blockings.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    IBlocking blocking = enumerator.Current;
                    FixInvertedBlocksCommand command = new FixInvertedBlocksCommand(ActiveWindow, blocking);
                    commands.Add(command);
                }
            }
            if (commands.Any<ICommand>())
            {
                Session.Current.ExecuteCommand(CommandArrayCommand.MakeCommandFromCommands(commands, commands.First<ICommand>().Name));
            }
        }

        private void FixInvertedSubMenu_Update(object sender, EventArgs e)
        {
            UICommand uicommand = (UICommand)sender;
            ICollection<IBlocking> collection = (ActiveWindow != null) ? ActiveWindow.RootContext.Selection.OfType<IBlocking>().ToList<IBlocking>() : null;
            uicommand.Enabled = (uicommand.Visible = (collection != null));
        }

        /// <summary>
        /// Acts on selected block volumes, not blockings, and skips the command when there are
        /// none.
        /// </summary>
        private void InvertSelected_Execute(object sender, UICommandEventArgs e)
        {
            ICollection<IBlockVolume> collection = ActiveWindow.RootContext.Selection.OfType<IBlockVolume>().ToList<IBlockVolume>();
            if (collection != null && collection.Any<IBlockVolume>())
            {
                Session.Current.ExecuteCommand(new InvertSelectedBlocksCommand(ActiveWindow, collection));
            }
        }

        /// <summary>
        /// The visibility test filters for IBlocking while Execute works on IBlockVolume. Either
        /// way the result is true whenever an active window exists.
        /// </summary>
        private void InvertSelected_Update(object sender, EventArgs e)
        {
            UICommand uicommand = (UICommand)sender;
            ICollection<IBlocking> collection = (ActiveWindow != null) ? ActiveWindow.RootContext.Selection.OfType<IBlocking>().ToList<IBlocking>() : null;
            uicommand.Enabled = (uicommand.Visible = (collection != null));
        }

        /// <summary>
        /// Makes a new BlockEdgeShapeOrLinkEdgeTool for the active window the current tool, using
        /// the menu text as the operation label.
        /// </summary>
        private void BlockEdgeShapeOrLinkTool_Execute(object sender, UICommandEventArgs e)
        {
            UICommand uicommand = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new BlockEdgeShapeOrLinkEdgeTool(ActiveWindow), uicommand.Text, SetToolOperation.Set);
        }

        /// <summary>
        /// Enabled only while the mesh is shown and a blocking exists. Checked reflects whether the
        /// active tool is already this tool type.
        /// </summary>
        private void BlockEdgeShapeOrLinkTool_Update(object sender, EventArgs e)
        {
            UICommand uicommand = (UICommand)sender;
            uicommand.Enabled = (ShowMesh && HasBlocking());
            uicommand.Checked = (ActiveTool is BlockEdgeShapeOrLinkEdgeTool);
            // The first time the static field equals string.Empty, it caches the command's current
            // hint, so the normal hint can be put back after being swapped for the disabled-tool
            // hint below.
            if (MelmedexMeshingModule.shapeOrLinkToolHint == string.Empty)
            {
                MelmedexMeshingModule.shapeOrLinkToolHint = uicommand.Hint;
            }
            // Without a blocking, the hint explains why the tool is disabled. Otherwise the cached
            // hint is restored.
            if (!HasBlocking())
            {
                uicommand.Hint = Resources.DisableBlockingToolHint;
                return;
            }
            uicommand.Hint = MelmedexMeshingModule.shapeOrLinkToolHint;
        }

        /// <summary>
        /// Queues one ValidateBlockingCommand per selected blocking, then one ValidateMeshCommand
        /// per selected analysis mesh aspect. All of them run as a single composite named after the
        /// first queued command, which is a blocking validation when any blocking is selected. The
        /// numeric arguments are passed unchanged.
        /// </summary>
        private void BlockingValidate_Execute(object sender, UICommandEventArgs e)
        {
            List<IBlocking> blockings = ActiveWindow.RootContext.Selection.OfType<IBlocking>().ToList<IBlocking>();
            ICollection<IAnalysisMeshAspect> meshAspects = ActiveWindow.RootContext.Selection.OfType<IAnalysisMeshAspect>().ToList<IAnalysisMeshAspect>();
            List<ICommand> commands = new List<ICommand>();
            using (List<IBlocking>.Enumerator enumerator = blockings.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    IBlocking blocking = enumerator.Current;
                    ValidateBlockingCommand command = new ValidateBlockingCommand(ActiveWindow, blocking, 0, 0, 0, -1, -1, -1, -1, -1, -1, 0, 0, 0.0, 0.05);
                    commands.Add(command);
                }
            }
            foreach (IAnalysisMeshAspect meshAspect in meshAspects)
            {
                ValidateMeshCommand meshCommand = new ValidateMeshCommand(ActiveWindow, meshAspect, 0, 0, 0.0, 0.05);
                commands.Add(meshCommand);
            }
            if (commands.Any<ICommand>())
            {
                Session.Current.ExecuteCommand(CommandArrayCommand.MakeCommandFromCommands(commands, commands.First<ICommand>().Name));
            }
        }

        /// <summary>
        /// Both lists are non-null whenever an active window exists, so the command is shown and
        /// enabled in that case, even with neither type selected.
        /// </summary>
        private void BlockingValidate_Update(object sender, EventArgs e)
        {
            UICommand uicommand = (UICommand)sender;
            ICollection<IBlocking> blockings = (ActiveWindow != null) ? ActiveWindow.RootContext.Selection.OfType<IBlocking>().ToList<IBlocking>() : null;
            IInteractionWindow activeWindow = ActiveWindow;
            List<IAnalysisMeshAspect> meshAspects;
            if (activeWindow == null)
            {
                meshAspects = null;
            }
            else
            {
                meshAspects = activeWindow.RootContext.Selection.OfType<IAnalysisMeshAspect>().ToList<IAnalysisMeshAspect>();
            }
            ICollection<IAnalysisMeshAspect> selectedMeshAspects = meshAspects;
            uicommand.Enabled = (uicommand.Visible = (blockings != null || selectedMeshAspects != null));
        }

        /// <summary>
        /// Toggles the lock state based on the selection's common value. When every selected volume
        /// is locked, the common value is true and the command sends false to unlock them. When the
        /// helper yields no common value, false is used and the command sends true.
        /// </summary>
        private void LockBlockVolumes_Execute(object sender, UICommandEventArgs e)
        {
            UICommand uicommand = (UICommand)sender;
            ICollection<IBlockVolume> collection = ActiveWindow.RootContext.Selection.OfType<IBlockVolume>().ToList<IBlockVolume>();
            // Evaluated before the emptiness check, so GetCommonLockType is also called on an
            // empty list.
            bool commonValue = GetCommonLockType(collection);
            if (collection != null && collection.Any())
            {
                Session.Current.ExecuteCommand(new LockBlockVolumesCommand(ActiveWindow, collection, !commonValue));
            }
        }

        /// <summary>
        /// Returns without touching the command when there is no window, so it keeps whatever state
        /// it had from the last update.
        /// </summary>
        private void LockBlockVolumes_Update(object sender, EventArgs e)
        {
            if (ActiveWindow == null)
            {
                return;
            }
            UICommand uicommand = (UICommand)sender;
            ICollection<IBlockVolume> collection = (ActiveWindow != null) ? ActiveWindow.RootContext.Selection.OfType<IBlockVolume>().ToList<IBlockVolume>() : null;
            uicommand.Enabled = (uicommand.Visible = (collection != null));
            // A disabled command is also unchecked, so it never shows a stale lock state.
            if (!uicommand.Enabled)
            {
                uicommand.Checked = false;
                return;
            }
            uicommand.Checked = GetCommonLockType(collection);
        }

        /// <summary>
        /// Asks CollectionHelper for a Locked value shared across the given volumes. When the
        /// helper reports one it is returned, otherwise false. Both the Checked state and the
        /// Execute toggle rely on this.
        /// </summary>
        private bool GetCommonLockType(ICollection<IBlockVolume> blocks)
        {
            bool result;
            if (CollectionHelper.TryGetCommonValue<IBlockVolume, bool>(blocks, (IBlockVolume block) => block.Locked, out result))
            {
                return result;
            }
            return false;
        }

        /// <summary>
        /// The first selected material is the merge target. The volumes of every selected material,
        /// the target's own included, are gathered and added to it with one
        /// AddToBlockMaterialCommand. An empty material selection returns early.
        /// </summary>
        private void MergeBlockMaterials_Execute(object sender, UICommandEventArgs e)
        {
            ICollection<IBlockMaterial> collection = ActiveWindow.RootContext.Selection.OfType<IBlockMaterial>().ToList<IBlockMaterial>();
            List<IBlockVolume> blockVolumes = new List<IBlockVolume>();
            IBlockMaterial blockMaterial = collection.FirstOrDefault<IBlockMaterial>();
            if (blockMaterial == null)
            {
                return;
            }
            foreach (IBlockMaterial material in collection)
            {
                foreach (IBlockVolume blockVolume in material.BlockVolumes)
                {
                    blockVolumes.Add(blockVolume);
                }
            }
            Session.Current.ExecuteCommand(new AddToBlockMaterialCommand(ActiveWindow, blockVolumes, blockMaterial));
        }

        /// <summary>
        /// Needs at least two selected materials that all share the first one's Parent blocking.
        /// For example, three materials under one blocking enable it, but one material from a
        /// different blocking hides it.
        /// </summary>
        private void MergeBlockMaterials_Update(object sender, EventArgs e)
        {
            UICommand uicommand = (UICommand)sender;
            ICollection<IEvaluation> selection = (ActiveWindow != null) ? ActiveWindow.RootContext.Selection : null;
            ICollection<IBlockMaterial> materials = (selection != null) ? selection.OfType<IBlockMaterial>().ToList<IBlockMaterial>() : null;
            if (materials != null && materials.Count > 1)
            {
                IBlocking blocking = materials.First<IBlockMaterial>().Parent;
                // The query looks for any material whose parent differs from the first one's. The
                // command is visible and enabled only when none is found.
                uicommand.Visible = (uicommand.Enabled = !(from mat in materials
                where mat.Parent != blocking
                select mat).Any<IBlockMaterial>());
                return;
            }
            uicommand.Visible = (uicommand.Enabled = false);
        }

        /// <summary>
        /// The handler performs no action, and its Update handler always enables it.
        /// </summary>
        private void BlockingDisplayRoot_Execute(object sender, UICommandEventArgs e)
        {
        }

        private void BlockingDisplayRoot_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = true;
        }
    }
}
