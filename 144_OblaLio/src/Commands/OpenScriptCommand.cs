using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Provides a command to open a journal file
    /// </summary>
    public sealed class OpenScriptCommand : ICommand, IJournalCommand
    {
        private readonly string fileName;

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenScriptCommand"/> class.
        /// </summary>
        /// <param name="fileName">The name of the file to open.</param>
        public OpenScriptCommand(string fileName)
        {
            Argument.IsNotNull("fileName", fileName);
            // Stored as given. Name and Signature both format it.
            this.fileName = fileName;
        }

        #region IJournalCommand Members

        /// <summary>
        /// Gets the name of the command.
        /// </summary>
        /// <value>The name of the command.</value>
        public string Name =>
            string.Format(Resources.OpenDocumentCommandName2, fileName);

        /// <summary>
        /// Called post recorded.
        /// </summary>
        public void Prepare()
        {
        }
        public void Apply()
        {
            // If there is no script file manager, nothing is opened, but recording is still turned
            // off.
            var scriptFileManager = Session.Current.ScriptingContext.ScriptFileManager;
            scriptFileManager?.OpenFile(fileName, out var scriptState, null);
            // Runs after the open attempt whatever its outcome. The returned script state is not
            // used.
            Session.Current.ScriptingContext.ActiveEnvironment.RecordEnabled = false;

        }

        /// <summary>
        /// Called when the command is completed.
        /// </summary>
        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }


        /// <summary>
        /// Gets a value indicating whether this instance is aborted.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is aborted; otherwise, <c>false</c>.
        /// </value>
        public bool IsAborted { get; private set; }


        /// <summary>
        /// Gets the signature.
        /// </summary>
        /// <value>The signature.</value>
        public string Signature
        {
            get
            {
                string fileNameLocal = fileName;
                // A null fileName gives an empty signature. Otherwise the quoted name goes into
                // the options string.
                return fileNameLocal == null ? string.Empty : Journal.JournalHelper.BuildOptionsString(fileNameLocal.Quote());
            }
        }

        /// <summary>
        /// Always false for this command.
        /// </summary>
        public bool IsJournaledBeforeExecuted => false;
        #endregion
    }
}
