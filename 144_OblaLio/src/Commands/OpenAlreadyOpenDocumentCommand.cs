using OblaLio.AddInLibrary;
using OblaLio.Properties;
using OblaLio.UserInterface;
namespace OblaLio.Commands
{
    /// <summary>
    /// Undo action for opening a file from disk.
    /// </summary>
    public sealed class OpenAlreadyOpenDocumentCommand : ICommand
    {
        /// <summary>
        /// Creates the command.
        /// </summary>
        public OpenAlreadyOpenDocumentCommand(IDocument document)
        {
            // The document must not be null; it is used in Apply to find the design.
            Argument.IsNotNull("document", document);

            this.document = document;
        }

        /// <summary>
        /// The name of the command.
        /// </summary>
        public string Name
        {
            get { return Resources.OpenDocumentCommandName; }
        }

        /// <summary>
        /// Does nothing.
        /// </summary>
        public void Prepare()
        {
        }

        /// <summary>
        /// Apply the undo.
        /// </summary>
        public void Apply()
        {
            // Opens another design window on the root part of a document that is already loaded.
            var initial = new CreateDesignWindowInfo(Design.GetDesign(DocManager.Instance.GetContext(document)).RootPart);
            // The second argument is passed as false.
            MainForm.MainFormManager.CreateDesignWindow(initial,false);
        }
        #region ICommand Members

        /// <summary>
        /// Does nothing.
        /// </summary>
        public void Complete()
        { 
            //nothing to do
        }

        /// <summary>
        /// Does nothing.
        /// </summary>
        public void Finally(bool succeeded)
        {
            //nothing to do
        }

        /// <summary>
        /// Returns false always.
        /// </summary>
        public bool IsAborted
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region private data
        private IDocument document = null;
        #endregion
    }
}
