/*
 * Applies a rotating wall condition to the selected geometry, using a vector value plus an
 * optional origin reference and an optional origin point. It either edits existing rotating wall
 * conditions or creates new ones. Apply matches the selection into selectedRefsWithoutBc and
 * selectedMeshPoints, returns when both are empty, and otherwise performs all changes in one
 * committed Transaction. Edits write the vector, capture the old KeepOriginUpdated state, and then
 * set the origin. Creation splits the vector into its X, Y and Z components for
 * CreateRotatingWall.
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
    public class SpecialResultsBCRotatingWallCommand : SpecialResultsBCVectorCommand
    {
        /// <summary>
        /// May be null. It is assigned as-is to edited conditions and passed as-is to
        /// CreateRotatingWall.
        /// </summary>
        [CanBeNull] private readonly IEvaluation originReference;
        /// <summary>
        /// Nullable point. On edits a null becomes Point3D.UnDefined, while on creation it is
        /// passed through unchanged.
        /// </summary>
        [CanBeNull] private readonly Point3D? origin;
        /// <summary>
        /// Drives the SetOrigin flag on edits and is inverted for the keep-updated argument on
        /// creation.
        /// </summary>
        [CanBeNull] private readonly bool unsetKeepOriginUpdated;

        public SpecialResultsBCRotatingWallCommand(
            [NotNull] IInteractionWindow window,
            [NotNull] ISpecialResultsSolution solutionEval,
            [NotNull] ICollection<INominalBoundaryCondition> editBcs,
            [NotNull] ICollection<IEvaluation> selection,
            Vector bcValue,
            [CanBeNull] IEvaluation originReference,
            [CanBeNull] Point3D? origin,
            bool unsetKeepOriginUpdated
        )
            : base(window, solutionEval, editBcs, selection, BoundaryConditionType.RotatingWall, bcValue)
        {
            this.originReference = originReference;
            this.origin = origin;
            this.unsetKeepOriginUpdated = unsetKeepOriginUpdated;
        }

        public override void Apply()
        {
            IPart rootPart = CurrentPartHelper.GetRootPart(Window);

            // Selections are matched as rotating wall, the same type that is passed to the base.
            SpecialResultsBCCommandHelper.ProcessSelections(
                BoundaryConditionType.RotatingWall, solution, rootPart, editBcs, selection, selectedRefsWithoutBc, selectedMeshPoints);

            // Returns before any transaction when nothing was matched, so no condition is changed
            // or created.
            if (selectedRefsWithoutBc.Count == 0 && selectedMeshPoints.Count == 0)
            {
                return;
            }

            using (Transaction trans = new Transaction())
            {
                if (editBcs.Any())
                {
                    // Faces are replaced only for a single edited condition. With several, only
                    // values and origins change.
                    if (editBcs.Count == 1)
                    {
                        ICollection<IEvaluation> newRefs = null;
                        if (selectedRefsWithoutBc.Any())
                        {
                            newRefs = selectedRefsWithoutBc;
                        }
                        // If both references and mesh points exist, the mesh points are the ones
                        // used, because this assignment runs second.
                        if (selectedMeshPoints.Any())
                        {
                            newRefs = selectedMeshPoints;
                        }
                        if (newRefs != null)
                        {
                            editBcs.First().Definition.UpdateFaces(newRefs);
                        }
                    }

                    foreach (INominalBoundaryCondition bc in editBcs)
                    {
                        // Conditions that are not rotating walls are skipped and not reported in
                        // resultBcs.
                        if (bc is IRotatingWallCondition rotatingWallCondition)
                        {
                            rotatingWallCondition.VectorValue = bcValue;

                            // Read after the vector is set but before the origin reference and
                            // point are changed, so it reflects the condition's prior origin
                            // setting.
                            var originKeepUpdated = rotatingWallCondition.KeepOriginUpdated;

                            rotatingWallCondition.OriginReference = originReference;
                            // The flag is false only when the condition kept its origin updated
                            // and no unset was asked for. For example, true and false give false,
                            // while false and false give true.
                            rotatingWallCondition.SetOrigin(origin ?? Point3D.UnDefined, unsetKeepOriginUpdated || !originKeepUpdated);

                            resultBcs.AddUnique(bc);
                        }
                    }
                }
                else
                {
                    // References are handled before mesh points, so their conditions are listed
                    // first in resultBcs.
                    if (selectedRefsWithoutBc.Any())
                    {
                        ICollection<INominalBoundaryCondition> nominalBoundaryConditions
                            = NominalBoundaryCondition.CreateRotatingWall(rootPart, solutionEval, selectedRefsWithoutBc,
                                                                          bcValue.X, bcValue.Y, bcValue.Z, originReference, origin, !unsetKeepOriginUpdated);
                        resultBcs.AddUnique(nominalBoundaryConditions);
                    }
                    if (selectedMeshPoints.Any())
                    {
                        ICollection<INominalBoundaryCondition> nominalBoundaryConditions
                            = NominalBoundaryCondition.CreateRotatingWall(rootPart, solutionEval, selectedMeshPoints,
                                                                          bcValue.X, bcValue.Y, bcValue.Z, originReference, origin, !unsetKeepOriginUpdated);
                        resultBcs.AddUnique(nominalBoundaryConditions);
                    }
                }

                // Commit is reached only when every step above finished without an exception.
                trans.Commit();
            }
        }

        /// <summary>
        /// Uses the rotating wall labels for edit and create.
        /// </summary>
        public override string Name
        {
            get
            {
                return
                    IsEdit
                        ? Resources.EditRotatingWallCommandName
                        : Resources.CreateRotatingWallCommandName;
            }
        }
    }
}
