/*
 * Creates a material assignment for a named library material and, when a solution is given,
 * attaches it to that solution, optionally at specific part locations. Execute converts the
 * locations to wrappers, runs the command in the current session and hands back the created
 * assignment wrapped for callers together with the success flag. Apply builds and attaches the
 * assignment inside one transaction, and Complete afterwards records the creation for undo.
 */
using System.Collections.Generic;
using ApolloSolutionDefinitionManaged;
using OblaLio.Commands;
using OblaLio.SpecialResultsFoundation.Materials;
using OblaLio.SpecialResultsFoundation.Properties;
using OblaLio.UserInterface;

namespace OblaLio.SpecialResultsFoundation.Commands
{
    public class NewMaterialAssignmentCommand : ICommand
    {
        public static bool Execute(IEnumerable<IApolloPartLocation> locations,
            ISpecialResultsSolution solution, string materialName, out IApolloMaterialAssignment materialAssignment)
        {
            // The command always targets the active interaction window.
            var nmaCommand = new NewMaterialAssignmentCommand(
                InteractionWindow.ActiveWindow, ApolloPartLocation.GetLocationWrappers(locations),
                materialName, solution);
            bool success = Session.Current.ExecuteCommand(nmaCommand);
            materialAssignment = new ApolloMaterialAssignment(nmaCommand.materialAssignment);
            return success;
        }

        private NewMaterialAssignmentCommand(IInteractionWindow window, IEnumerable<PartLocationWrapper> locations, 
            string materialName, ISpecialResultsSolution solution)
        {
            this.window = window;
            this.solution = solution;
            this.materialName = materialName;
            this.locations = locations;
        }

        public string Name
        {
            get { return Resources.NewMaterialAssignmentCommandName; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            using (Transaction transaction = new Transaction())
            {
                // The material is identified only by its name, through an XML library identifier.
                materialAssignment = new MaterialAssignmentWrapper
                {
                    MaterialIdentifier =
                        new XmlMaterialLibraryIdentifier(materialName)
                };
                // Without a solution the assignment is created but attached to nothing; a null
                // locations set attaches it to the solution as a whole instead of at specific
                // locations.
                if (solution != null)
                {
                    if (locations != null)
                    {
                        ApolloSolutionDefinitionContextHelper.AddSolutionItemAndLocation(materialAssignment, locations, solution.SolutionWrapper.GetInternalType<SolutionWrapper>());
                    }
                    else
                    {
                        ApolloSolutionDefinitionContextHelper.AddToSolution(materialAssignment, solution.SolutionWrapper.GetInternalType<SolutionWrapper>());
                    }
                }
                transaction.Commit();
            }
        }

        public void Complete()
        {
            // Creation undo is recorded in Complete, after Apply's transaction has committed, and
            // names both the assignment and its solution.
            SolutionItemCreateUndoAction.AddUndoAction(materialAssignment, solution);
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        private IInteractionWindow window;
        private System.Collections.Generic.IEnumerable<ApolloSolutionDefinitionManaged.PartLocationWrapper> locations;
        private string materialName;
        private ISpecialResultsSolution solution;
        private MaterialAssignmentWrapper materialAssignment;
    }
}
