/*
 * Deletes a results calculator as a session command: the static Execute builds the command for a
 * window, runs it through the current session and returns whether it succeeded, and Apply does the
 * work.
 */
using OblaLio.Commands;
using OblaLio.SpecialResultsFoundation;
using OblaLio.SpecialResultsFoundation.Properties;
using OblaLio.UserInterface;

namespace OblaLio.SpecialResultsFoundation.Commands
{
    public class DeleteCalculatorCommand : DesignCommand, OblaLio.Commands.ICommand
    {
        public static bool Execute(IInteractionWindow window, ISpecialResultsCalculation calculator)
        {
            return Session.Current.ExecuteCommand(new DeleteCalculatorCommand(window, calculator));
        }

        private DeleteCalculatorCommand(IInteractionWindow window, ISpecialResultsCalculation calculator)
            : base(window)
        {
            this.calculator = calculator;
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            // The undo action is recorded before the calculator is deleted, so the undo entry is
            // registered while the calculator still exists.
            SpecialResultDeleteCalcUndoAction.AddUndoAction(calculator);
            calculator.Delete();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public string Name
        {
            get { return Resources.DeleteCalculatorCommandName; }
        }

        private ISpecialResultsCalculation calculator;
    }
}
