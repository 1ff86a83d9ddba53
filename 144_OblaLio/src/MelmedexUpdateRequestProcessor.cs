/*
 * Turns a finished command and the changes detected for it into a change record for mesh-modeling
 * updates. The detected added, changed and deleted entities are copied first. The command's type
 * is then tested in a fixed sequence. Some tests add currently selected entities of matching kinds
 * to the changed list. Each matching test overwrites the update hint, so the last match wins. A
 * record is valid when it lists any entity or asks for a reset of all parts.
 */
using OblaLio.ElroNia;
using OblaLio.Commands;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    static class MelmedexUpdateRequestProcessor
    {
        /// <summary>
        /// Every list starts empty and the hint starts as None, so a fresh record is invalid.
        /// </summary>
        public class MelmedexUpdateChangeInfo
        {
            public MelmedexUpdateChangeInfo()
            {
                AddedEntities = new List<IEvaluation>();
                ChangedEntities = new List<IEvaluation>();
                DeletedEntities = new List<IEvaluation>();
                UpdateHint = eUpdateHint.None;
            }

            public List<IEvaluation> AddedEntities { get; set; }

            public List<IEvaluation> ChangedEntities { get; set; }

            public List<IEvaluation> DeletedEntities { get; set; }

            public eUpdateHint UpdateHint { get; set; }
            public bool IsValid
            {
                get
                {
                    // For example, no entities with hint ResetAllParts gives true, two changed
                    // entities with hint None give true, and zero entities with ColorUpdate give
                    // false.
                    return AddedEntities.Count + ChangedEntities.Count +
                        DeletedEntities.Count > 0 || UpdateHint == eUpdateHint.ResetAllParts;
                }
            }
        }

        public static MelmedexUpdateChangeInfo ProcessUpdateData(ICommand command, MelmedexDetectedChanges detectedChanges)
        {
            MelmedexUpdateChangeInfo updateInfo = new MelmedexUpdateChangeInfo();
            updateInfo.AddedEntities.AddRange(detectedChanges.Added);
            updateInfo.ChangedEntities.AddRange(detectedChanges.Changed);
            updateInfo.DeletedEntities.AddRange(detectedChanges.Deleted);

            // Only nominal faces from the active window's selection are added; other selected
            // objects are ignored.
            if (command is SetColorCommand)
            {
                var selected = ((IHasSelection)InteractionWindow.ActiveWindow.RootContext).Selection.Where(selection => selection is INominalFace).ToList();
                updateInfo.ChangedEntities.AddRange(selected);
                updateInfo.UpdateHint = eUpdateHint.ColorUpdate;
            }

            // Layer and style commands only set the hint and add no entities.
            if (command is SetLayerColorCommand)
            {
                updateInfo.UpdateHint = eUpdateHint.ColorUpdate;
            }

            if (command is NewLayerCommand)
            {
                updateInfo.UpdateHint = eUpdateHint.ColorUpdate;
            }

            if (command is MoveToLayerCommand)
            {
                updateInfo.UpdateHint = eUpdateHint.ColorUpdate;
            }

            if (command is DeleteLayerCommand)
            {
                updateInfo.UpdateHint = eUpdateHint.ColorUpdate;
            }

            if (command is ApplyStyleCommand)
            {
                updateInfo.UpdateHint = eUpdateHint.ColorUpdate;
            }

            if (command is RemoveFaceColorOverrideCommand)
            {
                // Removing a face colour override adds whole selected bodies, meshes and beams
                // instead of faces, and uses the body-level colour hint.
                var selected = ((IHasSelection)InteractionWindow.ActiveWindow.RootContext).Selection.Where(selection => selection is INominalBody || selection is IMesh || selection is IBeam).ToList();
                updateInfo.ChangedEntities.AddRange(selected);
                updateInfo.UpdateHint = eUpdateHint.BodyColorUpdate;
            }

            if (command is RenameCommand)
            {
                updateInfo.UpdateHint = eUpdateHint.ComponentRenameUpdate;
            }

            // The hint is set if the selection holds any listed kind, or if the changed list holds
            // a part, coordinate system, planar evaluation or beam; otherwise the earlier hint
            // stays. The selection is only counted here, never added to the changed list.
            if (IsTransformChangedCommand(command))
            {
                var selected = ((IHasSelection)InteractionWindow.ActiveWindow.RootContext).Selection.Where(selection => selection is IPart || selection is INominalBody || selection is IMesh || selection is IBeam || selection is ICoordinateSystem || selection is IPlanarEvaluation).ToList();
                
                if (selected.Count > 0)
                {
                    updateInfo.UpdateHint = eUpdateHint.BodyTransformUpdate;
                }

                if (updateInfo.ChangedEntities.Any(selection => selection is IPart))
                {
                    updateInfo.UpdateHint = eUpdateHint.BodyTransformUpdate;
                }
                if (updateInfo.ChangedEntities.Any(selection => selection is ICoordinateSystem))
                {
                    updateInfo.UpdateHint = eUpdateHint.BodyTransformUpdate;
                }
                if (updateInfo.ChangedEntities.Any(selection => selection is IPlanarEvaluation))
                {
                    updateInfo.UpdateHint = eUpdateHint.BodyTransformUpdate;
                }
                if (updateInfo.ChangedEntities.Any(selection => selection is IBeam))
                {
                    updateInfo.UpdateHint = eUpdateHint.BodyTransformUpdate;
                }
            }

            if (IsObjectSuppressionChangedCommand(command))
            {
                updateInfo.UpdateHint = eUpdateHint.SuppressionChange;
            }

            // Like the face-override case, this adds selected bodies, meshes and beams as changed,
            // but with MaterialChange.
            if (IsMaterialChangedCommand(command))
            {
                var selected = ((IHasSelection)InteractionWindow.ActiveWindow.RootContext).Selection.Where(selection => selection is INominalBody || selection is IMesh || selection is IBeam).ToList();
                updateInfo.ChangedEntities.AddRange(selected);
                updateInfo.UpdateHint = eUpdateHint.MaterialChange;
            }

            if (command is RenameNamedSelectionCommand)
            {
                updateInfo.UpdateHint = eUpdateHint.ComponentRenameUpdate;
            }

            // These reset hints come after most tests, so only the meshing-settings and
            // script-parameter tests can still replace them.
            if (command is InsertManyFilesWrapperCommand )
            {
                updateInfo.UpdateHint = eUpdateHint.ResetAllParts;
            }

            if (command is InsertFromFileCommand)
            {
                updateInfo.UpdateHint = eUpdateHint.ResetAllParts;
            }

            if (IsMeshingAttributeChangedCommand(command))
            {
                updateInfo.UpdateHint = eUpdateHint.MeshingSettingsUpdate;
            }

            if (IsSetScriptParameterCommand(command))
            {
                updateInfo.UpdateHint = eUpdateHint.ResetAssemblyTree;
            }

            return updateInfo;
        }

        /// <summary>
        /// Four command types count as transform changes: plain and animated transforms and both
        /// pattern modifications.
        /// </summary>
        private static bool IsTransformChangedCommand(ICommand command)
        {
            if (command is TransformCommand)
            {
                return true;
            }
            if (command is AssemblyTool.AnimatedTransformCommand)
            {
                return true;
            }
            if (command is ModifyPatternCommand)
            {
                return true;
            }
            if (command is ModifyCircularPatternRadiusCommand)
            {
                return true;
            }
            return false;
        }

        private static bool IsMeshingAttributeChangedCommand(ICommand command)
        {
            // Only AmiCreateMeshModifyCommand counts as a meshing-attribute change.
            bool isRBFMeshingMethodChanged = command is AmiCreateMeshModifyCommand;
            return isRBFMeshingMethodChanged;
        }

        private static bool IsMaterialChangedCommand(ICommand command)
        {
            ExecuteSetterDelegateListCommand executeSetterCommand = command as ExecuteSetterDelegateListCommand;
            // Two generic command types are recognised only by the exact name "Change Material
            // Properties", so any other name does not match.
            if (executeSetterCommand != null && executeSetterCommand.Name == "Change Material Properties")
            {
                return true;
            }

            CustomCommand customCommand = command as CustomCommand;
            if (customCommand != null && customCommand.Name == "Change Material Properties")
            {
                return true;
            }

            if (command is MaterialSelectionApplyChangesCommand)
            {
                return true;
            }

            return false;
        }

        private static bool IsObjectSuppressionChangedCommand(ICommand command)
        {
            if (command is SetSuppressAttributeCommand)
            {
                return true;
            }
            return false;
        }

        private static bool IsSetScriptParameterCommand(ICommand command)
        {
            CustomCommand customCommand = command as CustomCommand;
            // Matched by exact name only; any other custom command leaves the hint unchanged.
            if (customCommand != null && customCommand.Name == "Set Script Parameter")
            {
                return true;
            }

            return false;
        }
    }
}
