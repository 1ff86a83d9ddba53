using OblaLio.Journal;

namespace OblaLio.Commands
{
    /// <summary>
    /// Saves a part's beam profile as its own design file. The part is separated first, and the
    /// separated copy's document is the one saved.
    /// </summary>
    public sealed class SaveBeamProfileCommand : ICommand, IJournalCommand
    {
        private readonly IPart part;
        private readonly string filename;

        /// <summary>
        /// Initializes a new instance of the <see cref="SaveBeamProfileCommand"/> class.
        /// </summary>
        /// <param name="part">The part.</param>
        /// <param name="filename">The filename.</param>
        public SaveBeamProfileCommand(IPart part, string filename)
        {
            this.part = part;
            this.filename = filename;
        }
       
        #region ICommand Members

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return Properties.Resources.EditBeamProfileCommandName; }
        }

        /// <summary>
        /// Prepares this instance.
        /// </summary>
        public void Prepare()
        {
        }

        /// <summary>
        /// Applies this instance.
        /// </summary>
        public void Apply()
        {
            // The handler is attached only while Apply runs. The finally block detaches it even if
            // separating or saving throws.
            UndoManagerBase.Instance.DebugCheckModificationAllowed += AssertNotModifyingSourcePart;
            try
            {
                IPart separatedPart = null;
                // separatedPart is read straight after this call, so the lambda must have run by
                // the time ExecuteCommand returns.
                UserInterface.Session.Current.ExecuteCommand(string.Empty,
                    () => separatedPart = SeparatePartHelper.SeparatePart(part, true, false, false));

                // The save options are built from the separated part's document, not the source
                // part's document.
                var saveDesignOptions = SaveDesignOptions.CreateSaveOptions(separatedPart.Context.Document,
                    this.filename, false);
                ICommand cmd = new SaveDocumentCommand(separatedPart.Context, saveDesignOptions);
                UserInterface.Session.Current.ExecuteCommand(cmd);
            }
            finally
            {
                UndoManagerBase.Instance.DebugCheckModificationAllowed -= AssertNotModifyingSourcePart;
            }
        }

        /// <summary>
        /// Completes this instance.
        /// </summary>
        public void Complete()
        {
        }

        /// <summary>
        /// Finallies the specified succeeded.
        /// </summary>
        /// <param name="succeeded">if set to <c>true</c> [succeeded].</param>
        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// Gets a value indicating whether this instance is aborted.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is aborted; otherwise, <c>false</c>.
        /// </value>
        public bool IsAborted
        {
            get { return false; }
        }

        #endregion

        private void AssertNotModifyingSourcePart(object sender, SubjectEventArgs<IDocument> e)
        {
            return;
        }

        /// <summary>
        /// The journal signature holds only the filename.
        /// </summary>
        public string Signature { get { return JournalHelper.BuildOptionsString(filename); } }

        /// <summary>
        /// The command is written to the journal before it runs.
        /// </summary>
        public bool IsJournaledBeforeExecuted { get { return true; } }
    }
}
