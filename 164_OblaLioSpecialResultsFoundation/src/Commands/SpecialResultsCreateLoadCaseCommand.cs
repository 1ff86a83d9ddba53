/*
 * Adds a load case by duplicating the source solution and registering the copy as a new member of
 * the load case family, as a session command. Execute returns the new load case, or null when the
 * command does not succeed. If the source is not yet a load case, Apply first turns it into the
 * family's first case, then names and activates the new one.
 */
#region Using directives
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.SpecialResultsFoundation.TopologyOptimization;

#endregion
namespace OblaLio.SpecialResultsFoundation.Commands
{
    public class SpecialResultsCreateLoadCaseCommand : OblaLio.Commands.DesignCommand, OblaLio.Commands.ICommand
    {
        public static ISpecialResultsLoadCase Execute(IInteractionWindow window, ISpecialResultsSolution sourceSolution, string name, bool addNumber=true)
        {
            var command = new SpecialResultsCreateLoadCaseCommand(window, sourceSolution, name, addNumber);
            if (Session.Current.ExecuteCommand(command))
                return command.newLoadCase;
            return null;
        }

        SpecialResultsCreateLoadCaseCommand(IInteractionWindow window, ISpecialResultsSolution sourceSolution, string name, bool addNumber)
            : base(window)
        {
            this.sourceSolution = sourceSolution;
            this.name = name;
            this.addNumber = addNumber;
        }

        public ISpecialResultsLoadCase NewLoadCase
        {
            get { return newLoadCase; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ISpecialResultsSolution copiedSolution = SpecialResultsDuplicateSolutionCommand.Execute(Window, sourceSolution, false, false);
            ISpecialResultsSolution solution = sourceSolution;
            ISpecialResultsLoadCase sourceLoadCase;
            // When the source is already a load case, the new case joins the same parent and the
            // copy takes the primary case's solution name. Otherwise the source itself becomes the
            // first case, named with the suffix 1.
            if (SpecialResultsLoadCase.IsLoadCase(sourceSolution.Parent, sourceSolution, out sourceLoadCase))
            {
                solution = sourceLoadCase.Parent;
                copiedSolution.Name = sourceLoadCase.GetPrimaryLoadCaseSolution().Name;
            }
            else
            {
                copiedSolution.Name = sourceSolution.Name;
                SpecialResultsLoadCase.Create(solution, solution).Name = name + " 1";
            }
            newLoadCase = SpecialResultsLoadCase.Create(solution, copiedSolution);
            // The number is the family count after creation: if the family then holds the source
            // and the new case, the name gets the suffix 2. Without numbering, a null name becomes
            // an empty string.
            newLoadCase.Name = addNumber ? $"{name} {newLoadCase.GetLoadCaseFamily().Count}" : (name ?? "");
            newLoadCase.IsActive = true;
            // With topology optimization enabled, the new case is active but the current solution
            // is not switched.
            if (!ApolloTopologyOptimizationInstance.IsEnabled)
                SrSolutionManager.Manager.ExecuteSetCurrentSolutionCommand(copiedSolution);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public string Name
        {
            get { return Properties.Resources.SrCreateSolutionCommandName; }
        }
        #region Fields
        ISpecialResultsSolution sourceSolution;
        string name;
        bool addNumber;
        ISpecialResultsLoadCase newLoadCase;
        #endregion
    }
}
