using OblaLio.Journal;
using OblaLio.UserInterface;
using System;
using System.Windows.Input;

namespace OblaLio.ViewModels.Overlay
{
    /// <summary>
    /// A command that gets set from an <see cref="IOption"/>
    /// </summary>
    internal class SetOptionCommand : ICommand
    {
        /// <inheritdoc/>
        public event EventHandler CanExecuteChanged;

        /// <inheritdoc/>
        protected virtual void OnCanExecuteChanged()
        {
            // Raised only when there are subscribers, so a command with no listeners does not
            // fail.
            if (CanExecuteChanged != null)
            {
                CanExecuteChanged(this, EventArgs.Empty);
            }
        }

        /// <inheritdoc/>
        public event EventHandler Executed;

        /// <inheritdoc/>
        protected virtual void OnExecuted()
        {
            // Executed handlers run before the journal line is written.
            if (Executed != null)
            {
                Executed(this, EventArgs.Empty);
            }

            // Empty here. Subclasses override it to record the change in the journal.
            WriteJournalLine();
        }

        /// <summary>
        /// Writes the journal line describing this change
        /// </summary>
        protected virtual void WriteJournalLine()
        {
        }

        /// <inheritdoc/>
        public virtual bool CanExecute(object parameter)
        {
            // Always executable unless overridden. An override that can change its answer has to
            // call OnCanExecuteChanged so bound controls re-query.
            return true;
        }

        /// <inheritdoc/>
        public virtual void Execute(object parameter)
        {
            // The parameter is ignored. Subclasses that need it must override Execute.
            OnExecuted();
        }

        /// <summary>
        /// Gets the <see cref="SpecialResultsModule"/>
        /// </summary>
        protected SpecialResultsModule SpecialResults => MainForm.Instance.SpecialResults;
    }
}
