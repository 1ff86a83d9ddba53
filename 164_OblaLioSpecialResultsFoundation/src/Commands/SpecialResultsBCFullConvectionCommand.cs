/*
 * Applies a full convection boundary condition, made of a film coefficient and a temperature, to
 * the selected geometry. It does this either by editing the conditions passed in editBcs or by
 * creating new ones. Apply first sorts the selection with
 * SpecialResultsBCCommandHelper.ProcessSelections into the inherited selectedRefsWithoutBc and
 * selectedMeshPoints collections, and stops if both are empty. All changes then run inside one
 * Transaction that is committed at the end. Every condition edited or created is gathered in
 * resultBcs, and Name chooses the edit or create label from IsEdit.
 */
using System.Collections.Generic;
using System.Linq;

using JetBrains.Annotations;

using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.SpecialResultsFoundation.Properties;
using OblaLio.UserInterface;

namespace OblaLio.SpecialResultsFoundation.Commands
{
    public class SpecialResultsBCFullConvectionCommand : SpecialResultsBCCommandBase
    {
        /// <summary>
        /// Written to Value on each edited condition and passed to CreateFullConvection for new
        /// ones. It is protected so the convection-radiation subclass can reuse it.
        /// </summary>
        [NotNull] protected readonly double filmCoefficient;
        [NotNull] protected readonly double temperature;

        public SpecialResultsBCFullConvectionCommand(
            [NotNull] IInteractionWindow window,
            [NotNull] ISpecialResultsSolution solutionEval,
            [NotNull] ICollection<INominalBoundaryCondition> editBcs,
            [NotNull] ICollection<IEvaluation> selection,
            double filmCoefficient,
            double temperature) : base(window, solutionEval, editBcs, selection, BoundaryConditionType.FullConvection)
        {
            // Both values are only stored here; nothing touches the model until Apply runs inside
            // its transaction.
            this.filmCoefficient = filmCoefficient;
            this.temperature = temperature;
        }

        public override void Apply()
        {
            // New conditions are created under this root part, and the selection matching below
            // also uses it.
            IPart rootPart = CurrentPartHelper.GetRootPart(Window);

            // The two output collections are read right after this call, so this call must run
            // first in Apply.
            SpecialResultsBCCommandHelper.ProcessSelections(
                BoundaryConditionType.FullConvection, solution, rootPart, editBcs, selection, selectedRefsWithoutBc, selectedMeshPoints);

            // Nothing was matched, so the method returns before a transaction is opened, and
            // resultBcs is left as it was.
            if (selectedRefsWithoutBc.Count == 0 && selectedMeshPoints.Count == 0)
            {
                return;
            }

            using (Transaction trans = new Transaction())
            {
                if (editBcs.Any())
                {
                    // Faces are replaced only when exactly one condition is being edited. With two
                    // or more, their geometry is kept and only their values change.
                    if (editBcs.Count == 1)
                    {
                        ICollection<IEvaluation> newRefs = null;
                        if (selectedRefsWithoutBc.Any())
                        {
                            newRefs = selectedRefsWithoutBc;
                        }
                        // If both collections hold items, the mesh points win because this check
                        // runs second. For example, two faces and one mesh point give UpdateFaces
                        // only the mesh point.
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
                        // Conditions of any other kind in editBcs are skipped and are not added to
                        // resultBcs.
                        if (bc is IFullConvectionCondition
                            fullConvectionBc)
                        {
                            fullConvectionBc.Value = filmCoefficient;
                            fullConvectionBc.FullConvectionTemperature = temperature;
                            resultBcs.AddUnique(bc);
                        }
                    }
                }
                else
                {
                    // In create mode, references and mesh points each get their own
                    // CreateFullConvection call, references first, so resultBcs lists them in that
                    // order.
                    if (selectedRefsWithoutBc.Any())
                    {
                        ICollection<INominalBoundaryCondition> nominalBoundaryConditions
                            = NominalBoundaryCondition.CreateFullConvection(rootPart, solutionEval, selectedRefsWithoutBc, filmCoefficient, temperature);
                        resultBcs.AddUnique(nominalBoundaryConditions);
                    }
                    if (selectedMeshPoints.Any())
                    {
                        ICollection<INominalBoundaryCondition> nominalBoundaryConditions
                            = NominalBoundaryCondition.CreateFullConvection(rootPart, solutionEval, selectedMeshPoints, filmCoefficient, temperature);
                        resultBcs.AddUnique(nominalBoundaryConditions);
                    }
                }

                // This is reached only if no step above threw, so a partial edit is never
                // committed from here.
                trans.Commit();
            }
        }

        public override string Name
        {
            get
            {
                return
                    IsEdit
                        ? Resources.EditConvectionCommandName
                        : Resources.CreateConvectionCommandName;
            }
        }
    }
}
