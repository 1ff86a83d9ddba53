/*
 * Creates a new solution as a session command. It builds a solution definition for the given type,
 * behavior and name, wraps it as a solution on the root part, assigns the bodies, and creates a
 * nominal boundary condition for each user-created definition item. Execute returns the new
 * solution, or null when the command fails. Apply also registers the undo step and can make the
 * solution current.
 */
using ApolloAdapter;
using ApolloSolutionDefinitionManaged;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.SpecialResultsFoundation.Commands
{
    public class SpecialResultsCreateSolutionCommand : DesignCommand, OblaLio.Commands.ICommand
    {
        public static ISpecialResultsSolution Execute(IInteractionWindow window, SrSolutionType type, SrTimeIntegrationType solutionBehavior, string name, ICollection<IEvaluation> bodies, bool setActive = true)
        {
            var command = new SpecialResultsCreateSolutionCommand(window, type, solutionBehavior, name, bodies, setActive);
            if (Session.Current.ExecuteCommand(command))
                return command.newSolution;
            return null;
        }

        private SpecialResultsCreateSolutionCommand(IInteractionWindow window, SrSolutionType type, SrTimeIntegrationType solutionBehavior, string name, ICollection<IEvaluation> bodies, bool setActive)
            : base(window)
        {
            this.type = type;
            this.solutionBehavior = solutionBehavior;
            this.name = name;
            this.bodies = bodies;
            this.setActive = setActive;
        }

        public ISpecialResultsSolution NewSolution
        {
            get { return newSolution; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IPart rootPart = CurrentPartHelper.GetRootPart(Window);
            // The body and face tables are requested for the document before any solution is
            // created.
            SpecialResultsBodyTable.DemandTable(Window.Document);
            SpecialResultsFaceTable.DemandTable(Window.Document);

            var solutionDef = ApolloSolutionHelper.CreateSolution(type, solutionBehavior, name);
            // The solution starts with no bodies, and a null bodies collection keeps it that way.
            newSolution = SpecialResultsSolution.Create(rootPart, EmptyCollection<IEvaluation>.Default, ApolloSolutionUtility.Create(solutionDef));
            if (bodies != null)
                newSolution.SetBodies(bodies);
                foreach (SolutionItemWrapper buildItem in ApolloSolutionDefinitionContextHelper.GetSolutionItems(solutionDef).Where(s => s.Creator == SolutionItemCreator.UserCreated))
            {


                // Material assignments get no boundary condition.
                if (buildItem is MaterialAssignmentWrapper)
                    continue;

            INominalBoundaryCondition bc = NominalBoundaryCondition.Create(rootPart, newSolution, ApolloSolutionItemFactory.Create(buildItem));

                // Heat flux conditions start with the value 10.0; every other type keeps the value
                // it was created with.
                if (bc.SolutionItem.ItemType == BoundaryConditionType.HeatFlux)
                {
                    bc.Value = 10.0;
                }
            }
    


            // The undo action is added after all boundary conditions exist.
            SolutionCreateUndoAction.AddUndoAction(newSolution, newSolution.SolutionWrapper.GetInternalType<SolutionWrapper>(), UndoActionType.Command);
            // With setActive false, the solution is created but the current solution is left
            // unchanged.
            if (setActive)
                SrSolutionManager.Manager.ExecuteSetCurrentSolutionCommand(newSolution);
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
        SrSolutionType type;
        SrTimeIntegrationType solutionBehavior;
        string name;
        ICollection<IEvaluation> bodies;
        bool setActive;
        ISpecialResultsSolution newSolution;
        #endregion
    }
}
