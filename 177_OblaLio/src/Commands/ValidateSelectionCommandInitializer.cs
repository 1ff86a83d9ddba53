using System.Collections.Generic;
using OblaLio.Commands;

namespace OblaLio.Command
{
    /// <summary>
    /// Records a check of the current selection for a test script; it runs no command of its own.
    /// </summary>
    public class ValidateSelectionCommandInitializer : CommandInitializer
    {
        /// <summary>
        /// Without info, the check is made over the whole selection.
        /// </summary>
        public ValidateSelectionCommandInitializer(ICollection<IEvaluation> selection, ValidationInfo info = null)
        {
            Selection = selection;
            Info = info ?? new ValidationInfo(selection, true);
        }

        public ICollection<IEvaluation> Selection { get; }

        public ValidationInfo Info { get; }

        public override ICommand GetCommand()
        {
            return null;
        }
    }
}
