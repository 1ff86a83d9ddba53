/*
 * Deletes a load case, or its whole family, as a session command and then moves the current
 * solution to a surviving case. The static Execute overloads build the command for the active
 * window and pass it to Session.Current.ExecuteCommand, which drives Prepare, Apply, Complete and
 * Finally; only Apply does work here. The constructor settles whether the whole family goes. Apply
 * then either deletes every member and returns to the primary solution, or deletes one case and
 * reactivates the last live sibling.
 */
#region Using directives
using OblaLio.Commands;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.Linq;
using OblaLio.SpecialResultsFoundation.TopologyOptimization;

#endregion
namespace OblaLio.SpecialResultsFoundation.Commands
{
    public class DeleteLoadCaseCommand : ICommand
    {
        #region Static methods
        public static bool Execute(ISpecialResultsSolution solution, bool deleteAll)
        {
            ISpecialResultsLoadCase loadCase;
            // Returns false without running a command when the solution is not a load case of its
            // parent.
            if (!SpecialResultsLoadCase.IsLoadCase(solution.Parent, solution, out loadCase))
                return false;
            return Session.Current.ExecuteCommand(new DeleteLoadCaseCommand(InteractionWindow.ActiveWindow, loadCase, deleteAll));
        }

        public static bool Execute(ISpecialResultsLoadCase loadCase, bool deleteAll)
        {
            return Session.Current.ExecuteCommand(new DeleteLoadCaseCommand(InteractionWindow.ActiveWindow, loadCase, deleteAll));
        }
        #endregion
        #region Constructors
        DeleteLoadCaseCommand(IInteractionWindow window, ISpecialResultsLoadCase loadCase, bool deleteAll)
        {
            this.window = window;
            this.loadCase = loadCase;
            // A family of two is always deleted whole, so removing either member never leaves a
            // lone case behind.
            this.deleteAll = loadCase.GetLoadCaseFamily().Count == 2 ? true : deleteAll;
        }
        #endregion
        #region ICommand interface
        public string Name
        {
            get
            {
                // Follows the constructor's decision, so a two-member family always shows the
                // delete-all name.
                return deleteAll ? Properties.Resources.DeleteAllLoadCases : Properties.Resources.DeleteLoadCase;
            }
        }
        public void Prepare()
        {
        }
        public void Apply()
        {
            // The primary solution and the active flag are read before any Delete call.
            ISpecialResultsSolution primarySolution = loadCase.GetPrimaryLoadCase().LoadCaseSolution;
            bool wasActive = loadCase.IsActive;
            ICollection<ISpecialResultsLoadCase> loadCaseFamily = loadCase.GetLoadCaseFamily();
            if (deleteAll || loadCaseFamily.Count == 2)
            {
                foreach (ISpecialResultsLoadCase lc in loadCaseFamily)
                {
                    lc.Delete();
                }
                SrSolutionManager.Manager.ExecuteSetCurrentSolutionCommand(primarySolution);
                return;
            }
            loadCase.Delete();
            if (wasActive)
            {
                // The family was captured before the delete, so IsAlive filters out the case just
                // removed. The last live member is picked, and if none remains nothing is
                // activated.
                ISpecialResultsLoadCase previousSelected = loadCaseFamily.Where(f => NominalHelper.IsAlive(f)).LastOrDefault();
                if (previousSelected != null)
                {
                    previousSelected.IsActive = true;
                    // With topology optimization enabled, the sibling is marked active but the
                    // current solution is left as it is.
                    if (!ApolloTopologyOptimizationInstance.IsEnabled)
                        SrSolutionManager.Manager.ExecuteSetCurrentSolutionCommand(previousSelected.LoadCaseSolution);
                }
            }
        }
        public void Complete()
        {
        }
        public void Finally(bool succeeded)
        {
        }
        public bool IsAborted
        {
            get { return false; }
        }
        #endregion
        #region Fields
        OblaLio.UserInterface.IInteractionWindow window;
        ISpecialResultsLoadCase loadCase;
        bool deleteAll;
        #endregion
    }
}
