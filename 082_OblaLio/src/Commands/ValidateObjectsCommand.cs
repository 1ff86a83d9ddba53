/*
 * Adds a command that changes nothing when run: its Prepare, Apply, Complete and Finally methods
 * are empty. The static ForceValidation entry point builds an instance around the given
 * evaluations, stores it on the journal manager, and then hands the same evaluations to
 * ValidationHelper so the validation data is written to the journal.
 */
using System.Collections.Generic;

namespace OblaLio.Commands
{
    [CommandAttribute(ModifiesDocument = false)]
    public sealed class ValidateObjectsCommand : ICommand
    {
        private readonly ICollection<IEvaluation> evals;

        private ValidateObjectsCommand(ICollection<IEvaluation> evals)
        {
            this.evals = evals;
        }

        public string Name
        {
            get { return "ValidateObjectsCommand"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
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

        /// <summary>
        /// Builds the info with false as the second argument; ValidationHelper builds its journal
        /// info with true instead.
        /// </summary>
        public ValidationInfo ValidationInfo()
        {
            return new ValidationInfo(evals, false);
        }
        /// <summary>
        /// The private constructor means instances come only from here, and each call replaces the
        /// command held by the journal manager.
        /// </summary>
        public static void ForceValidation (ICollection<IEvaluation> evals)
        {
            var cmd = new ValidateObjectsCommand(evals);
            Journal.JournalManager.Instance.JournalValidateClassOnly = cmd;
            ValidationHelper.WriteXmlValidationInfo(cmd.GetType(), evals);
        }
    }
}
