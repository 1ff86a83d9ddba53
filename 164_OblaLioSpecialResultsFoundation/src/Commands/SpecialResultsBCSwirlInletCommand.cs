/*
 * Applies a swirl inlet condition to the selected geometry, using a vector value, a scalar
 * velocity, an optional origin reference and an optional origin point. It either edits the swirl
 * inlet conditions in editBcs or creates new ones. Apply fills selectedRefsWithoutBc and
 * selectedMeshPoints through ProcessSelections, stops when both are empty, and otherwise runs
 * everything in one committed Transaction. On edits, the condition's KeepOriginUpdated value is
 * captured before the origin is reset, and that value shapes the SetOrigin flag. On creation, the
 * vector is passed as separate X, Y and Z components together with the velocity.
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
    public class SpecialResultsBCSwirlInletCommand : SpecialResultsBCVectorCommand
    {
        /// <summary>
        /// A scalar velocity kept separately from the inherited vector. It is written to Velocity
        /// on edits and passed to CreateSwirlInlet.
        /// </summary>
        [NotNull] private readonly double velocity;
        /// <summary>
        /// May be null. It is assigned directly to each edited condition.
        /// </summary>
        [CanBeNull] private readonly IEvaluation originReference;
        /// <summary>
        /// A missing origin becomes Point3D.UnDefined on edits but is passed as null on creation.
        /// </summary>
        [CanBeNull] private readonly Point3D? origin;
        /// <summary>
        /// Drives the SetOrigin flag on edits and is inverted as the keep-updated argument on
        /// creation.
        /// </summary>
        [CanBeNull] private readonly bool unsetKeepOriginUpdated;

        public SpecialResultsBCSwirlInletCommand(
            [NotNull] IInteractionWindow window,
            [NotNull] ISpecialResultsSolution solutionEval,
            [NotNull] ICollection<INominalBoundaryCondition> editBcs,
            [NotNull] ICollection<IEvaluation> selection,
            Vector bcValue,
            double velocity,
            [CanBeNull] IEvaluation originReference,
            [CanBeNull] Point3D? origin,
            bool unsetKeepOriginUpdated
        )
            : base(window, solutionEval, editBcs, selection, BoundaryConditionType.SwirlInlet, bcValue)
        {
            this.velocity = velocity;
            this.originReference = originReference;
            this.origin = origin;
            this.unsetKeepOriginUpdated = unsetKeepOriginUpdated;
        }

        public override void Apply()
        {
            IPart rootPart = CurrentPartHelper.GetRootPart(Window);

            // The two output collections filled here are what the early return and both branches
            // below read.
            SpecialResultsBCCommandHelper.ProcessSelections(
                BoundaryConditionType.SwirlInlet, solution, rootPart, editBcs, selection, selectedRefsWithoutBc, selectedMeshPoints);

            // When nothing was matched, no transaction is opened and nothing changes.
            if (selectedRefsWithoutBc.Count == 0 && selectedMeshPoints.Count == 0)
            {
                return;
            }

            using (Transaction trans = new Transaction())
            {
                if (editBcs.Any())
                {
                    // Only one edited condition at a time receives the new faces. Multiple edited
                    // conditions keep theirs.
                    if (editBcs.Count == 1)
                    {
                        ICollection<IEvaluation> newRefs = null;
                        if (selectedRefsWithoutBc.Any())
                        {
                            newRefs = selectedRefsWithoutBc;
                        }
                        // When both collections are non-empty, the mesh points replace the
                        // references here, so only they reach UpdateFaces.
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
                        // Only swirl inlet conditions are updated and reported. Any other kind in
                        // editBcs is passed over.
                        if (bc is ISwirlInletCondition
                            swirlBc)
                        {
                            swirlBc.VectorValue = bcValue;
                            swirlBc.Velocity = velocity;

                            // Captured after the vector and velocity are written but before the
                            // origin is touched, so it holds the value from before this edit.
                            var originKeepUpdated = swirlBc.KeepOriginUpdated;

                            swirlBc.OriginReference = originReference;
                            // For example, KeepOriginUpdated true with unsetKeepOriginUpdated
                            // false passes false, and any other combination passes true.
                            swirlBc.SetOrigin(origin ?? Point3D.UnDefined, unsetKeepOriginUpdated || !originKeepUpdated);

                            resultBcs.AddUnique(bc);
                        }
                    }
                }
                else
                {
                    // References are created first, so resultBcs lists their conditions ahead of
                    // the mesh point ones.
                    if (selectedRefsWithoutBc.Any())
                    {
                        ICollection<INominalBoundaryCondition> nominalBoundaryConditions
                            = NominalBoundaryCondition.CreateSwirlInlet(rootPart, solutionEval, selectedRefsWithoutBc,
                                                                        bcValue.X, bcValue.Y, bcValue.Z, velocity, originReference, origin, !unsetKeepOriginUpdated);
                        resultBcs.AddUnique(nominalBoundaryConditions);
                    }
                    if (selectedMeshPoints.Any())
                    {
                        ICollection<INominalBoundaryCondition> nominalBoundaryConditions
                            = NominalBoundaryCondition.CreateSwirlInlet(rootPart, solutionEval, selectedMeshPoints,
                                                                        bcValue.X, bcValue.Y, bcValue.Z, velocity, originReference, origin, !unsetKeepOriginUpdated);
                        resultBcs.AddUnique(nominalBoundaryConditions);
                    }
                }

                // Commit is reached only if all edits or creations above completed.
                trans.Commit();
            }
        }

        public override string Name
        {
            get
            {
                return
                    IsEdit
                        ? Resources.EditSwirlInletCommandName
                        : Resources.CreateSwirlInletCommandName;
            }
        }
    }
}
