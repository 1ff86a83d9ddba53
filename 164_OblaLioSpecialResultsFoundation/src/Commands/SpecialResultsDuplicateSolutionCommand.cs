/*
 * Duplicates a special-results solution as a session command. Apply clones the solution's wrapper,
 * registers the copy as a new solution with an undo step, and can make it current. It then copies
 * the original's boundary conditions onto the matching items of the clone. It also copies the
 * original's visualization evaluations and, if requested, its calculators. Execute returns the new
 * solution only when the session reports success.
 */
using ApolloAdapter;
using OblaLio.Collections;
using OblaLio.UserInterface;
using System.Linq;
using static OblaLio.SpecialResultsFoundation.Properties.Resources;

namespace OblaLio.SpecialResultsFoundation.Commands
{
    public class SpecialResultsDuplicateSolutionCommand : OblaLio.Commands.DesignCommand, OblaLio.Commands.ICommand
    {
        private bool setActive;
        private bool duplicateCalcs;
        private ISpecialResultsSolution originalSolution;
        private ISpecialResultsSolution newSolution;

        public static ISpecialResultsSolution Execute(IInteractionWindow window, ISpecialResultsSolution originalSolution, bool duplicateCalcs = true, bool setActive = true)
        {
            var command = new SpecialResultsDuplicateSolutionCommand(window, originalSolution, duplicateCalcs, setActive);
            if (Session.Current.ExecuteCommand(command))
                return command.newSolution;

            return null;
        }

        private SpecialResultsDuplicateSolutionCommand(IInteractionWindow window, ISpecialResultsSolution originalSolution, bool duplicateCalcs, bool setActive)
            : base(window)
        {
            this.originalSolution = originalSolution;
            this.duplicateCalcs = duplicateCalcs;
            this.setActive = setActive;
        }

        public ISpecialResultsSolution NewSolution
        {
            get { return newSolution; }
        }

        #region ICommand Members

        public void Prepare()
        {
        }

        public void Apply()
        {
            var rt = CurrentPartHelper.GetRootPart(Window);
            var originalSolutionWrapper = originalSolution.SolutionWrapper.GetInternalType<ApolloSolutionDefinitionManaged.SolutionWrapper>();

            // duplicate the original solution
            var duplicateSolutionWrapper = originalSolutionWrapper.CloneSolution();
            // Example: a solution named "Base" becomes "Base - " followed by the copied-solution
            // suffix resource.
            duplicateSolutionWrapper.Name = originalSolution.Name + $" - {Properties.Resources.CopiedSolutionSuffix}";

            newSolution = SpecialResultsSolution.Create(rt, originalSolution, ApolloSolutionUtility.Create(duplicateSolutionWrapper));

            // Recorded right after creation, so the undo snapshot holds the cloned items and
            // locations as they exist before any boundary conditions are copied.
            SolutionCreateUndoAction.AddUndoAction(newSolution, newSolution.SolutionWrapper.GetInternalType<ApolloSolutionDefinitionManaged.SolutionWrapper>());
            if (setActive)
                SrSolutionManager.Manager.ExecuteSetCurrentSolutionCommand(newSolution);

            // Collects the boundary conditions under the active window's root part whose solution
            // wrapper equals the original one; note that this uses InteractionWindow.ActiveWindow
            // rather than the command's Window.
            var sourceBcs = CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow).GetChildren<INominalBoundaryCondition>().Where(b => originalSolutionWrapper.Equals(b.Solution.GetInternalType<ApolloSolutionDefinitionManaged.SolutionWrapper>())).ToList();

            foreach (var item in duplicateSolutionWrapper.GetSolutionItems())
            {
                // Material assignments are skipped because only boundary conditions are matched to
                // cloned items here.
                if (item is ApolloSolutionDefinitionManaged.MaterialAssignmentWrapper)
                    continue;

                // find items with same setup, based on location.
                var itemLocations = item.GetSolutionItemLocations(duplicateSolutionWrapper).ToList();

                foreach (var bc in sourceBcs)
                {
                    // for boundary conitions, create duplicate boundary condition, using the location of the item it refers to
                    if (bc.SolutionItem.ItemType == (BoundaryConditionType)item.ItemType)
                    {
                        var bcLocations = bc.SolutionItem.GetInternalType<ApolloSolutionDefinitionManaged.SolutionItemWrapper>().GetSolutionItemLocations(originalSolutionWrapper).ToList();
                        if (bcLocations.Count == itemLocations.Count)
                        {
                            var remoteBcLoc = bcLocations.OfType<ApolloSolutionDefinitionManaged.RemoteSourceLocationWrapper>().FirstOrDefault();
                            var remoteItemLoc = itemLocations.OfType<ApolloSolutionDefinitionManaged.RemoteSourceLocationWrapper>().FirstOrDefault();

                            // When both sides have a remote source location, only the first one of
                            // each is compared, by source and target list. If only one side has
                            // one, the full location lists are compared instead.
                            if ((remoteItemLoc != null) && (remoteBcLoc != null))
                            {
                                if (!remoteItemLoc.Source.Equals(remoteBcLoc.Source))
                                    continue;
                                if (!CollectionHelper.Equals<ApolloSolutionDefinitionManaged.LocationBase>(remoteItemLoc.Targets.ToList<ApolloSolutionDefinitionManaged.LocationBase>(), remoteBcLoc.Targets.ToList<ApolloSolutionDefinitionManaged.LocationBase>()))
                                    continue;
                            }
                            else if (!CollectionHelper.Equals<ApolloSolutionDefinitionManaged.LocationBase>(itemLocations, bcLocations))
                                continue;

                            // Makes a copy of the matched condition with the same context and
                            // definition, bound to the new solution and the cloned item.
                            NominalBoundaryCondition.CreateCopy(bc.Context, bc.Definition, newSolution, ApolloSolutionItemFactory.Create(item));
                            // Stops at the first match, so each cloned item gets at most one
                            // copied boundary condition.
                            break;
                        }
                    }
                }
            }

            // duplicate Results evaluations
            foreach (var item in originalSolution.GetChildren<IEvaluation>())
            {
                // Visualization data is copied whatever duplicateCalcs is, and each copy starts
                // hidden.
                if (item is ISrVisualizationToolData rt2)
                {
                    rt2.Copy(newSolution).Visible = false;
                }
                // duplicate calculators which are children of originalSolution
                else if (duplicateCalcs)
                {
                    if (item is ISpecialResultsCalculation calc)
                    {
                        // catch exception if error - we just continue to next calculator
                        try
                        {
                            DuplicateCalculatorCommand.Execute(Window, newSolution, calc);
                        }
                        catch (CommandException exc)
                        {
                            // Only a CommandException is caught: it is reported with the
                            // calculator's name and the loop moves on, while any other exception
                            // stops Apply.
                            Session.Current.StatusQueue.ReportStatus(exc.Message + " (" + calc.Name + ")");
                        }
                    }
                }
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public string Name
        {
            get { return Properties.Resources.SrDuplicateSolutionCommandName; }
        }

        #endregion
    }
}
