/*
 * Applies a remote force, meaning a force vector with an origin point and an origin reference, to
 * the selected geometry. It either edits the remote force conditions in editBcs or creates new
 * ones. Apply matches the selection into selectedRefsWithoutBc and selectedMeshPoints using the
 * bcType inherited from the vector command, returns early when both are empty, and otherwise works
 * inside one committed Transaction. When editing, each condition's current KeepOriginUpdated flag
 * is read before the new origin is set, and that flag decides how SetOrigin is called. When
 * creating, the keep-updated flag is the inverse of unsetKeepOriginUpdated.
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
    public class SpecialResultsBCRemoteForceCommand : SpecialResultsBCVectorCommand
    {
        /// <summary>
        /// The origin reference is assigned to every edited condition and passed to
        /// CreateRemoteForce.
        /// </summary>
        [NotNull] private readonly IEvaluation originReference;
        /// <summary>
        /// The origin point is passed to SetOrigin on edits and to CreateRemoteForce on creation.
        /// </summary>
        [NotNull] private readonly Point3D origin;
        /// <summary>
        /// Defaults to false. It feeds the SetOrigin flag on edits and is inverted for creation, so
        /// the default creates conditions with true.
        /// </summary>
        [NotNull] private readonly bool unsetKeepOriginUpdated;

        public SpecialResultsBCRemoteForceCommand(
            [NotNull] IInteractionWindow window,
            [NotNull] ISpecialResultsSolution solutionEval,
            [NotNull] ICollection<INominalBoundaryCondition> editBcs,
            [NotNull] ICollection<IEvaluation> selection,
            [NotNull] IEvaluation originReference,
            Point3D origin,
            Vector bcValue,
            bool unsetKeepOriginUpdated = false) : base(window, solutionEval, editBcs, selection, BoundaryConditionType.RemoteForce, bcValue)
        {
            this.originReference = originReference;
            this.origin = origin;

            this.unsetKeepOriginUpdated = unsetKeepOriginUpdated;
        }

        public override void Apply()
        {
            IPart rootPart = CurrentPartHelper.GetRootPart(Window);

            // bcType is always RemoteForce here, because the constructor fixes it when calling the
            // base.
            SpecialResultsBCCommandHelper.ProcessSelections(
                bcType, solution, rootPart, editBcs, selection, selectedRefsWithoutBc, selectedMeshPoints);

            // With nothing matched, no transaction opens and nothing changes.
            if (selectedRefsWithoutBc.Count == 0 && selectedMeshPoints.Count == 0)
            {
                return;
            }

            using (Transaction trans = new Transaction())
            {
                if (editBcs.Any())
                {
                    // Only a lone edited condition has its faces swapped for the selection.
                    // Several edited conditions keep their geometry.
                    if (editBcs.Count == 1)
                    {
                        ICollection<IEvaluation> newRefs = null;
                        if (selectedRefsWithoutBc.Any())
                        {
                            newRefs = selectedRefsWithoutBc;
                        }
                        // Mesh points take precedence over references when both are present,
                        // because this check runs last.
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
                        // Edited conditions that are not remote forces are skipped and left out of
                        // resultBcs.
                        if (bc is IRemoteForceCondition remoteForceCondition)
                        {
                            // The flag is captured before OriginReference and SetOrigin are
                            // assigned, so it holds the state before this edit.
                            var originKeepUpdated = remoteForceCondition.KeepOriginUpdated;

                            remoteForceCondition.VectorValue = bcValue;
                            remoteForceCondition.OriginReference = originReference;
                            // The flag passed is true unless the condition was keeping its origin
                            // updated and no unset was requested. For example, KeepOriginUpdated
                            // true with unsetKeepOriginUpdated false passes false, and either one
                            // flipped passes true.
                            remoteForceCondition.SetOrigin(origin, unsetKeepOriginUpdated || !originKeepUpdated);
                            resultBcs.AddUnique(bc);
                        }
                    }
                }
                else
                {
                    // Mesh points are created before references here, so their conditions come
                    // first in resultBcs.
                    if (selectedMeshPoints.Any())
                    {
                        ICollection<INominalBoundaryCondition> nominalBoundaryConditions = NominalBoundaryCondition.CreateRemoteForce(rootPart, solutionEval,
                                                                                                                                     selectedMeshPoints,
                                                                                                                                     originReference, origin, bcValue,
                                                                                                                                     !unsetKeepOriginUpdated);
                        resultBcs.AddUnique(nominalBoundaryConditions);
                    }

                    if (selectedRefsWithoutBc.Any())
                    {
                        ICollection<INominalBoundaryCondition> nominalBoundaryConditions = NominalBoundaryCondition.CreateRemoteForce(rootPart, solutionEval,
                                                                                                                                     selectedRefsWithoutBc,
                                                                                                                                     originReference, origin, bcValue,
                                                                                                                                     !unsetKeepOriginUpdated);
                        resultBcs.AddUnique(nominalBoundaryConditions);
                    }
                }

                // Commit runs only after all edits or creations above have succeeded.
                trans.Commit();
            }
        }

        public override string Name
        {
            get
            {
                return
                    IsEdit
                        ? Resources.EditRemoteForceCommandName
                        : Resources.CreateRemoteForceCommandName;
            }
        }
    }
}
