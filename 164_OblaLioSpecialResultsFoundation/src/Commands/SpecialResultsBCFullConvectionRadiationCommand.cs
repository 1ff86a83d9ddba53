/*
 * Extends the full convection command with radiation, adding an emissivity and a far-field
 * temperature to the inherited film coefficient and temperature. Apply replaces the base method
 * completely and does not call it. The flow is the same: ProcessSelections fills
 * selectedRefsWithoutBc and selectedMeshPoints, an empty result ends the method, and everything
 * else happens in one committed Transaction. In edit mode, only conditions that implement
 * IFullConvectionRadiationCondition receive the four values. In create mode,
 * CreateFullConvectionRadiation is called once per non-empty collection, and each resulting
 * condition lands in resultBcs.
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
    public class SpecialResultsBCFullConvectionRadiationCommand : SpecialResultsBCFullConvectionCommand
    {
        /// <summary>
        /// Emissivity set on each edited condition and passed to CreateFullConvectionRadiation.
        /// </summary>
        [NotNull]
        private readonly double emissivity;
        /// <summary>
        /// Far-field temperature, handled the same way as emissivity.
        /// </summary>
        [NotNull]
        private readonly double farfieldTemp;

        public SpecialResultsBCFullConvectionRadiationCommand(
            [NotNull] IInteractionWindow window,
            [NotNull] ISpecialResultsSolution solutionEval,
            [NotNull] ICollection<INominalBoundaryCondition> editBcs,
            [NotNull] ICollection<IEvaluation> selection,
            double filmCoefficient,
            double temperature,
            double emissivity,
            double farfieldTemp) : base(window, solutionEval, editBcs, selection, filmCoefficient, temperature)
        {
            this.emissivity = emissivity;
            this.farfieldTemp = farfieldTemp;
        }

        public override void Apply()
        {
            IPart rootPart = CurrentPartHelper.GetRootPart(Window);

            // This call fills the two inherited output collections, which the count check below
            // depends on.
            SpecialResultsBCCommandHelper.ProcessSelections(
                BoundaryConditionType.FullConvectionRadiation, solution, rootPart, editBcs, selection, selectedRefsWithoutBc, selectedMeshPoints);

            // An empty match returns before any transaction is opened, so the model is untouched.
            if (selectedRefsWithoutBc.Count == 0 && selectedMeshPoints.Count == 0)
            {
                return;
            }

            using (Transaction trans = new Transaction())
            {
                if (editBcs.Any())
                {
                    // The selection is applied as new faces only when a single condition is
                    // edited. Editing several at once changes only their values.
                    if (editBcs.Count == 1)
                    {
                        ICollection<IEvaluation> newRefs = null;
                        if (selectedRefsWithoutBc.Any())
                        {
                            newRefs = selectedRefsWithoutBc;
                        }
                        // Mesh points override references when both are present, because this
                        // assignment comes second. For example, three faces and two mesh points
                        // pass only the two mesh points.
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
                        // The pattern match skips edited conditions of other kinds, such as plain
                        // full convection. Those are then missing from resultBcs.
                        if (bc is IFullConvectionRadiationCondition
                            fullConvectionRadiationBc)
                        {
                            // All four values are assigned before the condition is recorded in
                            // resultBcs.
                            fullConvectionRadiationBc.Value = filmCoefficient;
                            fullConvectionRadiationBc.FullConvectionTemperature = temperature;
                            fullConvectionRadiationBc.Emissivity = emissivity;
                            fullConvectionRadiationBc.FarfieldTemperature = farfieldTemp;
                            resultBcs.AddUnique(bc);
                        }
                    }
                }
                else
                {
                    // References are created before mesh points, so resultBcs holds the
                    // reference-based conditions first.
                    if (selectedRefsWithoutBc.Any())
                    {
                        ICollection<INominalBoundaryCondition> nominalBoundaryConditions
                            = NominalBoundaryCondition.CreateFullConvectionRadiation(rootPart, solutionEval, selectedRefsWithoutBc,
                                                                                     filmCoefficient, temperature, emissivity, farfieldTemp);
                        resultBcs.AddUnique(nominalBoundaryConditions);
                    }
                    if (selectedMeshPoints.Any())
                    {
                        ICollection<INominalBoundaryCondition> nominalBoundaryConditions
                            = NominalBoundaryCondition.CreateFullConvectionRadiation(rootPart, solutionEval, selectedMeshPoints,
                                                                                     filmCoefficient, temperature, emissivity, farfieldTemp);
                        resultBcs.AddUnique(nominalBoundaryConditions);
                    }
                }

                // Commit is reached only when every edit or creation above completed without
                // throwing.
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
