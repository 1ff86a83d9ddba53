/*
 * Holds the module's display toggles and its physics-selection helpers. Each Show* setter keeps a
 * module field and the matching GraphicsSceneContext flag in step and can refresh the active
 * window's selection scenes. SwitchPhysicsOption copies the chosen command's image and hint onto
 * the "Ami.PhysicsRoot" command, stores the new physics type and resets the active mesh tool.
 * UpdatePhysicsImageAndText works the other way, mapping the stored physics type back to a command
 * and copying that command's image and hint onto a given root command.
 */
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.Commands;
using OblaLio.Core;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using Point = OblaLio.Geometry.Point3D;
using System.Linq;

namespace OblaLio
{
    internal partial class MelmedexMeshingModule : BaseModule, IMelmedexModelingNotifications, ICyroTraUpdateNotifications
    {
        #region View Methods
        /// <summary>
        /// Returning early on an unchanged value avoids a needless scene refresh. Passing
        /// updateScenes as false lets a caller change several flags and then refresh once.
        /// </summary>
        private void ShowMeshed(bool value, bool updateScenes)
        {
            if (showMeshed == value)
                return;

            showMeshed = value;
            GraphicsSceneContext.AmiShowMeshed = value;

            // This refresh passes two extra arguments, true and false, while the other Show*
            // setters call UpdateScenes with the selection type alone.
            if (updateScenes)
                ActiveWindow.UpdateScenes(UpdateSceneType.Selection, true, false);
        }

        /// <summary>
        /// Follows the same guard, store and optional refresh steps as ShowMeshed, as do the
        /// remaining Show* setters below, each for its own flag.
        /// </summary>
        private void ShowNotMeshed(bool value, bool updateScenes)
        {
            if (showNotMeshed == value)
                return;

            showNotMeshed = value;
            GraphicsSceneContext.AmiShowNotMeshed = value;

            if (updateScenes)
                ActiveWindow.UpdateScenes(UpdateSceneType.Selection);
        }

        private void ShowFailed(bool value, bool updateScenes)
        {
            if (showFailed == value)
                return;

            showFailed = value;
            GraphicsSceneContext.AmiShowFailed = value;

            if (updateScenes)
                ActiveWindow.UpdateScenes(UpdateSceneType.Selection);
        }

        private void ShowDirty(bool value, bool updateScenes)
        {
            if (showDirty == value)
                return;

            showDirty = value;

            GraphicsSceneContext.AmiShowDirty = value;

            if (updateScenes)
                ActiveWindow.UpdateScenes(UpdateSceneType.Selection);
        }

        private void ShowDefeatured(bool value, bool updateScenes)
        {
            if (showDefeatured == value)
                return;

            showDefeatured = value;

            GraphicsSceneContext.AmiShowDefeatured = value;

            if (updateScenes)
                ActiveWindow.UpdateScenes(UpdateSceneType.Selection);
        }

        private void ShowConnectivityEdges(bool value, bool updateScenes)
        {
            if (showConnectivityEdges == value)
                return;

            showConnectivityEdges = value;

            GraphicsSceneContext.AmiShowConnectivityEdges = value;

            if (updateScenes)
                ActiveWindow.UpdateScenes(UpdateSceneType.Selection);
        }

        private void ShowConnectivityFaces(bool value, bool updateScenes)
        {
            if (showConnectivityFaces == value)
                return;

            showConnectivityFaces = value;

            GraphicsSceneContext.AmiShowConnectivityFaces = value;

            if (updateScenes)
                ActiveWindow.UpdateScenes(UpdateSceneType.Selection);
        }
        #endregion

        private bool isMeshTestIncubatorOn()
        {
            return IncubatorOptions.MelmedexMeshingTestTools;
        }

        /// <summary>
        /// The event arguments e are not read. The tool reset runs after SetPhysicsType, so it sees
        /// the new physics type.
        /// </summary>
        private void SwitchPhysicsOption(UICommand setCommand, PhysicsType physicsType, UICommandEventArgs e)
        {
            UICommand physicsRootCommand = UICommandManager.Instance.GetUICommand("Ami.PhysicsRoot");
            physicsRootCommand.Image = setCommand.Image;
            physicsRootCommand.Hint = setCommand.Hint;

            AmiMeshHelper.SetPhysicsType(physicsType);

            // The as-cast gives null when the active tool is not an IAmiBaseMeshTool, and then no
            // settings are reset.
            IAmiBaseMeshTool meshTool = ActiveTool as IAmiBaseMeshTool;
            if (meshTool != null)
                meshTool.ResetCurrentSettings(ActiveWindow);
        }
        
        /// <summary>
        /// Any physics type other than the three listed falls back to the "Ami.PhysicsRoot"
        /// command. For example, FluidDynamics selects "Ami.FluidDynamics", and that command's
        /// image and hint are copied onto rootCommand.
        /// </summary>
        private static void UpdatePhysicsImageAndText(UICommand rootCommand)
        {
            bool result;
            // do not update anything if there is no geometry present
            result = CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow).WalkAllBodies.Any();
            // With no bodies under the root part, the method returns and rootCommand keeps its
            // current image and hint.
            if (!result) return;

            PhysicsType currentPhysics = AmiMeshHelper.GetPhysicsType();
            UICommand updatedCommand;
            switch (currentPhysics)
            {
                case PhysicsType.Structural:
                    updatedCommand = UICommandManager.Instance.GetUICommand("Ami.Structural");
                    break;
                case PhysicsType.FluidDynamics:
                    updatedCommand = UICommandManager.Instance.GetUICommand("Ami.FluidDynamics");
                    break;
                case PhysicsType.ExplicitDynamics:
                    updatedCommand = UICommandManager.Instance.GetUICommand("Ami.Explicit");
                    break;
                default:
                    updatedCommand = UICommandManager.Instance.GetUICommand("Ami.PhysicsRoot");
                    break;
            }

            // A failed command lookup also leaves rootCommand unchanged.
            if (updatedCommand == null)
                return;

            rootCommand.Image = updatedCommand.Image;            
            rootCommand.Hint = updatedCommand.Hint;
        }

    }
}
