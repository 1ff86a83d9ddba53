using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Forces the document's model to be synchronized with the analysis model manager: the
    /// modeling module, seeing this command complete, hands the whole model over to its model
    /// manager (HandleForcedSynchronization).
    /// </summary>
    public sealed class ForceModelSynchronizationCommand : ICommand
    {
        public ForceModelSynchronizationCommand(IDocument document)
        {
            Argument.IsNotNull("document", document);
            Document = document;
        }

        /// <summary>The document whose model is synchronized.</summary>
        public IDocument Document { get; private set; }

        public string Name
        {
            get { return "Force Model Synchronization"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            // The synchronization itself is the modeling module's answer to this command's
            // completion; a closed document has nothing left to synchronize.
            if (Document.Closed)
                throw CommandException.Create(Name);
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
    }
}
