using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// A command that tools apply again and again while the user drags (a dynamic command), whose
    /// Apply names the objects it made as its preview: the tool shows them charcoaled until the
    /// command is completed. Each run of Prepare starts a fresh preview.
    /// </summary>
    public abstract class CharcoaledPreviewCommand : ICommand
    {
        private readonly List<IEvaluation> charcoalPreviewEvals = new List<IEvaluation>();

        protected CharcoaledPreviewCommand()
        {
        }

        protected CharcoaledPreviewCommand(IInteractionWindow window)
        {
            Window = window;
        }

        /// <summary>
        /// The window the command acts in; null when the subclass keeps its own.
        /// </summary>
        public IInteractionWindow Window { get; private set; }

        /// <summary>
        /// The objects the last Apply made, to be shown charcoaled.
        /// </summary>
        public ICollection<IEvaluation> CharcoalPreviewEvals
        {
            get { return charcoalPreviewEvals; }
        }

        /// <summary>
        /// Adds an object the command made to its charcoal preview; null is ignored.
        /// </summary>
        public void AddCharcoalPreviewEval(IEvaluation eval)
        {
            if (eval != null && !charcoalPreviewEvals.Contains(eval))
                charcoalPreviewEvals.Add(eval);
        }

        /// <summary>
        /// Empties the charcoal preview.
        /// </summary>
        public void ClearCharcoalPreview()
        {
            charcoalPreviewEvals.Clear();
        }

        public abstract string Name { get; }

        public virtual void Prepare()
        {
            ClearCharcoalPreview();
        }

        public abstract void Apply();

        public virtual void Complete()
        {
        }

        public virtual void Finally(bool succeeded)
        {
        }

        public virtual bool IsAborted
        {
            get { return false; }
        }
    }
}
