/*
 * Clears a solution's boundary conditions as one design command. Apply gathers the conditions for
 * the root part of the window's active part, removes each face's color override and deletes each
 * condition. It then clears the unwrapped solution's items and creates a nominal condition on the
 * root part for each solution item still returned, skipping material assignments. The constructor
 * unwraps the solution once for Apply, and Prepare, Complete and Finally do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Commands;


namespace OblaLio.SpecialResultsFoundation.Commands
{
    /// <summary>
    /// Clears all boundary conditions and items
    /// </summary>
    public class ClearBCsCommand : DesignCommand, ICommand
    {
        private readonly ApolloSolutionDefinitionManaged.SolutionWrapper solution;
        private readonly ISpecialResultsSolution solutionEval;

        public ClearBCsCommand(OblaLio.UserInterface.IInteractionWindow window, ISpecialResultsSolution solutionEval) : base(window)
        {
            this.solutionEval = solutionEval;
            this.solution = solutionEval.SolutionWrapper.GetInternalType<ApolloSolutionDefinitionManaged.SolutionWrapper>();
        }

        /// <summary>
        /// Gets the Clear BCs command name.
        /// </summary>
        public string Name
        {
            get { return Properties.Resources.ClearBoundaryConditionsCommandName; }
        }

        public void Prepare()
        {}

        public void Apply()
        {
            IPart activeRoot = CurrentPartHelper.GetRootPart(this.Window);
            ICollection<INominalBoundaryCondition> allBCs = NominalBoundaryConditionHelper.SpecialResultsGetBCInfo(activeRoot, solutionEval);

            foreach (INominalBoundaryCondition nBC in allBCs.Cast<INominalBoundaryCondition>())
            {
                // Faces are walked before Delete, so each override is removed while the condition
                // still exists.
                foreach (INominalFace face in nBC.Faces)
                    ClearBCFaceAttributes(activeRoot, face);

                nBC.Delete();
            }

            ApolloSolutionHelper.ClearSolutionItems(solution);

            foreach (ApolloSolutionDefinitionManaged.SolutionItemWrapper item in ApolloSolutionDefinitionContextHelper.GetSolutionItems(solution))
            {
                // Material assignments get no boundary condition; every other item is wrapped by
                // ApolloSolutionItemFactory and gets a nominal condition on the root part.
                if (item is ApolloSolutionDefinitionManaged.MaterialAssignmentWrapper)
                    continue;

                NominalBoundaryCondition.Create(activeRoot, solutionEval, ApolloSolutionItemFactory.Create(item));
                // Load solution items into the part
            }
        }

        private static void ClearBCFaceAttributes(IPart activePart, INominalFace face)
        {
            // Any exception from removing the override is swallowed, so one failing face does not
            // stop Apply from handling the other faces and deleting the conditions.
            try
            {
                activePart.RemoveFaceColorOverride(face);
            }
            catch (Exception) { }
        }

        public void Complete()
        {}

        public void Finally(bool succeeded)
        {}
    }
}
