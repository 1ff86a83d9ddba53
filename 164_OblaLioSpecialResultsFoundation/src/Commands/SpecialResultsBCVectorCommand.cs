/*
 * Applies a boundary condition whose value is a vector, for any BoundaryConditionType given to it,
 * and serves as the base for the remote force, rotating wall, swirl inlet and rotational velocity
 * commands. Execute builds a command and hands it to Session.Current.ExecuteCommand. Apply matches
 * the selection into selectedRefsWithoutBc and selectedMeshPoints, returns if both are empty, and
 * then edits or creates conditions inside one committed Transaction. Edited conditions receive the
 * vector without any type check. New conditions come from NominalBoundaryCondition.Create, with
 * the vector split into its X, Y and Z components. Name maps Velocity, Displacement and Force to
 * specific labels and every other type to a generic label.
 */
using System.Collections.Generic;
using System.Linq;

using JetBrains.Annotations;

using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.SpecialResultsFoundation.Properties;
using OblaLio.UserInterface;

namespace OblaLio.SpecialResultsFoundation.Commands
{
    public class SpecialResultsBCVectorCommand : SpecialResultsBCCommandBase
    {
        /// <summary>
        /// The vector value is protected so subclasses can write it to their conditions or split it
        /// into components.
        /// </summary>
        [NotNull] protected readonly Vector bcValue;

        public static bool Execute(
            [NotNull] IInteractionWindow window,
            [NotNull] ISpecialResultsSolution solutionEval,
            [NotNull] ICollection<INominalBoundaryCondition> editBcs,
            [NotNull] ICollection<IEvaluation> selection,
            BoundaryConditionType bcType,
            Vector bcValue)
        {
            // Execute always builds this base class, never a subclass, and uses the bcType it was
            // given.
            var command = new SpecialResultsBCVectorCommand(window, solutionEval, editBcs, selection, bcType, bcValue);

            // The result is whatever the session's ExecuteCommand returns for this command.
            return Session.Current.ExecuteCommand(command);
        }

        public SpecialResultsBCVectorCommand(
            [NotNull] IInteractionWindow window,
            [NotNull] ISpecialResultsSolution solutionEval,
            [NotNull] ICollection<INominalBoundaryCondition> editBcs,
            [NotNull] ICollection<IEvaluation> selection,
            BoundaryConditionType bcType,
            Vector bcValue) : base(window, solutionEval, editBcs, selection, bcType)
        {
            this.bcValue = bcValue;
        }

        public override void Apply()
        {
            IPart rootPart = CurrentPartHelper.GetRootPart(Window);

            SpecialResultsBCCommandHelper.ProcessSelections(
                bcType, solution, rootPart, editBcs, selection, selectedRefsWithoutBc, selectedMeshPoints);

            // An empty match ends Apply before any transaction is opened.
            if (selectedRefsWithoutBc.Count == 0 && selectedMeshPoints.Count == 0)
            {
                return;
            }

            using (Transaction trans = new Transaction())
            {
                if (editBcs.Any())
                {
                    // Faces are replaced only for a single edited condition. When several are
                    // edited, only their vector values change.
                    if (editBcs.Count == 1)
                    {
                        ICollection<IEvaluation> newRefs = null;
                        if (selectedRefsWithoutBc.Any())
                        {
                            newRefs = selectedRefsWithoutBc;
                        }
                        // Mesh points win over references when both are present, because this
                        // assignment runs second.
                        if (selectedMeshPoints.Any())
                        {
                            newRefs = selectedMeshPoints;
                        }
                        if (newRefs != null)
                        {
                            editBcs.First().Definition.UpdateFaces(newRefs);
                        }
                    }

                    // There is no type filter here, so every condition in editBcs gets the vector
                    // and is added to resultBcs.
                    foreach (INominalBoundaryCondition bc in editBcs)
                    {
                        bc.VectorValue = bcValue;
                        resultBcs.AddUnique(bc);
                    }
                }
                else
                {
                    // Mesh points are created before references, so resultBcs lists the mesh point
                    // conditions first.
                    if (selectedMeshPoints.Any())
                    {
                        ICollection<INominalBoundaryCondition> nominalBoundaryConditions = NominalBoundaryCondition.Create(rootPart, solutionEval, selectedMeshPoints, bcType, bcValue.X, bcValue.Y, bcValue.Z);
                        resultBcs.AddUnique(nominalBoundaryConditions);
                    }

                    if (selectedRefsWithoutBc.Any())
                    {
                        // Only the reference selection goes through CreateGroupForReferences, and
                        // it does so before its conditions are created. The mesh point path above
                        // skips this call.
                        AimRhDemoHelper.CreateGroupForReferences(selectedRefsWithoutBc.ToList(), false);
                        var nominalBoundaryConditions = NominalBoundaryCondition.Create(rootPart, solutionEval, selectedRefsWithoutBc, bcType, bcValue.X, bcValue.Y, bcValue.Z);
                        resultBcs.AddUnique(nominalBoundaryConditions);
                    }
                }                

                // Commit runs only when every edit or creation above succeeded.
                trans.Commit();
            }
        }

        public override string Name
        {
            get
            {
                // Subclasses override Name, so this switch covers only commands built directly
                // from this class.
                switch (bcType)
                {
                    case BoundaryConditionType.Velocity:
                        return
                            IsEdit
                                ? Resources.EditVelocityCommandName
                                : Resources.CreateVelocityCommandName;
                    case BoundaryConditionType.Displacement:
                        return
                            IsEdit
                                ? Resources.EditDisplacementCommandName
                                : Resources.CreateDisplacementCommandName;
                    case BoundaryConditionType.Force:
                        return
                            IsEdit
                                ? Resources.EditForceCommandName
                                : Resources.CreateForceCommandName;
                    // Every type other than Velocity, Displacement and Force, such as
                    // RotationalVelocity, falls back to the generic labels.
                    default:
                        return
                            IsEdit
                                ? Resources.EditBoundaryConditionCommandName
                                : Resources.CreateBoundaryConditionCommandName;
                }
            }
        }
    }
}
