/*
 * Changes the physics type of a solution as a session command and brings the solution's contents
 * in line with the new type. Execute builds the command and runs it through
 * Session.Current.ExecuteCommand. The constructor records the old type, Apply makes its model
 * changes inside one Transaction, and Complete registers the undo step with both the new and old
 * types. Apply adds the new type's default items and, for a type that is not multiphysics, removes
 * the boundary conditions and calculators the new type cannot use. It then reports the change,
 * checks materials and reinitializes the session.
 */
using ApolloAdapter;
using ApolloSolutionDefinitionManaged;
using OblaLio.Commands;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.SpecialResultsFoundation.Commands
{
    public class SpecialResultsChangeSolutionTypeCommand : DesignCommand, OblaLio.Commands.ICommand
    {
        public static bool Execute(IInteractionWindow window, ISpecialResultsSolution targetSolution, SrSolutionType newSolutionType)
        {
            var command = new SpecialResultsChangeSolutionTypeCommand(window, targetSolution, newSolutionType);
            return Session.Current.ExecuteCommand(command);
        }

        private SpecialResultsChangeSolutionTypeCommand(IInteractionWindow window, ISpecialResultsSolution targetSolution, SrSolutionType newSolutionType)
            : base(window)
        {
            this.targetSolution = targetSolution;
            // Read before Apply changes it, so Complete can record the type to return to.
            this.oldSolutionType = targetSolution.SolutionWrapper.SolutionType;
            this.newSolutionType = newSolutionType;
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IApolloSolution solution = targetSolution.SolutionWrapper;
            using (var defaultEvaluationMode = new Transaction())
            {
                IPart rootPart = CurrentPartHelper.GetRootPart(Window);

                solution.SolutionType = newSolutionType;
                bool multiPhysics = ApolloAdapter.MultiPhysics.IsMultiPhysics(solution.SolutionType);
                // A multiphysics type cannot stay transient, so the behavior is switched to Static
                // before the default items are fetched, and that lookup uses the adjusted
                // behavior.
                if (multiPhysics && solution.SolutionBehavior == SrTimeIntegrationType.Transient)
                {
                    solution.SolutionBehavior = SrTimeIntegrationType.Static;
                }
                var internalSolution = solution.GetInternalType<SolutionWrapper>();
                                var buildItems = ApolloDocumentHelper.CurrentDocument.GetDefaultSolutionItems((SolutionType)newSolutionType, (SolutionBehavior)solution.SolutionBehavior);
                                // Only user-created items count. The query is deferred, so it is
                                // evaluated afresh on each Contains call.
                                var currentItems = ApolloSolutionDefinitionContextHelper.GetSolutionItems(internalSolution)
                    .Where(s => s.Creator == SolutionItemCreator.UserCreated).Select(i => i.ItemType);
                foreach (var item in buildItems)
                {
                    // Material assignments are never added here, and an item whose type the
                    // solution already has is skipped so no duplicate is created.
                    if (item.Item1 is MaterialAssignmentWrapper)
                        continue;
                    if (currentItems.Contains(item.Item1.ItemType))
                        continue;
                    var location = item.Item2;
                    ApolloSolutionDefinitionContextHelper.AddSolutionItemAndLocation(item.Item1, location, internalSolution);
                    // Each added item also gets its default boundary condition through a nested
                    // command.
                    SpecialResultsCreateDefaultBCCommand.Execute(Window, targetSolution, item.Item1);
                }
                // Cleanup runs only when the new type is not multiphysics.
                if (!multiPhysics)
                {
                                        foreach (INominalBoundaryCondition bc in rootPart.GetChildren<INominalBoundaryCondition>())
                    {
                        ICollection<ApolloSolutionDefinitionManaged.SolutionType> bcSolutionTypes;
                        // A boundary condition is deleted only if it belongs to this solution, its
                        // type has an entry in the compatibility table, and the new solution type
                        // is not in that entry; conditions with no table entry are kept. An undo
                        // action is registered before each delete.
                        if (bc.Solution.Equals(solution) &&
                            MultiPhysicsHelper.TryGetCompatibleSolutionTypesFromBcType(bc.Type, out bcSolutionTypes) &&
                            !bcSolutionTypes.Contains((SolutionType)solution.SolutionType))
                        {
                            SolutionItemDeleteUndoAction.AddUndoAction(bc, UndoActionType.Command);
                            bc.Delete();
                        }
                    }
                                        // Evaluations that are not calculations, or whose
                                        // calculator is not a data calculator, are kept. A data
                                        // calculator is deleted when its result type is not among
                                        // the available results.
                                        var validResults = ApolloResultMetadata.GetAvailableResults().Select(r => r.Type);
                    foreach (IEvaluation ev in targetSolution.GetChildren<IEvaluation>())
                    {
                        if (ev is ISpecialResultsCalculation srCalc)
                        {
                            if (srCalc.Monitor.Calculator is IApolloDataCalculator dataCalc)
                            {
                                if (!validResults.Contains(dataCalc.ResultType))
                                {
                                    DeleteCalculatorCommand.Execute(Window, srCalc);
                                }
                            }
                        }
                    }
                }

                defaultEvaluationMode.Commit();
            }
            // Status reporting, the material check and the session reinitialization happen after
            // the Transaction has been committed.
            string physicsType = GetSimulationString((SolutionType)solution.SolutionType);
            Session.Current.StatusQueue.ReportStatus(string.Format(Properties.Resources.PhysicsTypeChangeMessage, physicsType), StatusMessageType.Information);
            //check to see that the body materials are properly defined for the new phsyics
            ApolloMaterialHelper.CheckSolutionMaterialsForMissingElectricalProperties(targetSolution);
            ApolloDocumentHelper.ReinitializeSession();
        }

        private string GetSimulationString(SolutionType solutionType)
        {
            // Six types have a display string; any other value yields the literal UNKNOWN.
            if (solutionType == SolutionType.Thermal)
                return Properties.Resources.ThermalSimulation;
            else if (solutionType == SolutionType.Structural)
                return Properties.Resources.StructuralSimulation;
            else if (solutionType == SolutionType.ElectricConduction)
                return Properties.Resources.ElectricConductionSimulation;
            else if (solutionType == SolutionType.ThermalStress)
                return Properties.Resources.ThermalStressSimulation;
            else if (solutionType == SolutionType.ElectroThermal)
                return Properties.Resources.ElectroThermalSimulation;
            else if (solutionType == SolutionType.ElectroThermalStress)
                return Properties.Resources.ElectroThermalStressSimulation;
            return "UNKNOWN";
        }

        public void Complete()
        {
            // Records the current, new type alongside the old one, then raises the shared flag
            // that says the type or behavior changed.
            SolutionTypeChangeUndoAction.AddUndoAction(targetSolution, targetSolution.SolutionWrapper.SolutionType, oldSolutionType, UndoActionType.Command);
            SpecialResultsUtilities.SolutionTypeOrBehaviorChanged = true;
        }

        public void Finally(bool succeeded)
        {
        }

        public string Name
        {
            get { return Properties.Resources.PhysicsTypeChangeCommandName; }
        }

        #region Fields
        ISpecialResultsSolution targetSolution;
        SrSolutionType newSolutionType;
        SrSolutionType oldSolutionType;
        #endregion
    }
}
