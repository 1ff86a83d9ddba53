using OblaLio.AddInLibrary;
using ScDocument = OblaLio.IDocument;
using ScUserInterface = OblaLio.UserInterface;
using SC = OblaLio;
using OblaLio.Api.V17.Scripting.Commands;

namespace OblaLio.Commands
{
    /// <summary>
    /// Command for processing multiple file names to insert into the open file as documents.
    /// </summary>

    public class InsertManyFilesWrapperCommandInitializer : ScriptInsertManyFilesWrapperCommandInitializer
    {
        /// <summary>
        /// Create a command for inserting files.
        /// </summary>
        /// <param name="fileNames">Create a command that inserts several file names</param>
        /// <param name="importOntoDrawing">If true, command triggers the drawing UI when activated (will not work in batch mode from a script command file.</param>
        public InsertManyFilesWrapperCommandInitializer(string[] fileNames,
                                                        bool importOntoDrawing,
                                                        ImportFilePersistenceData melmedexIdToObjectId)
        {
            FileNames = fileNames;
            this.melmedexIdToObjectId = melmedexIdToObjectId;
            this.importOntoDrawing = importOntoDrawing;
        }

        /// <summary>
        /// The file names to be inserted.
        /// </summary>
        public override string[] FileNames { get; protected set; }


        /// <summary>
        /// When true, activating the command triggers the drawing UI.
        /// </summary>
        private bool importOntoDrawing = false;

        /// <summary>
        /// Returns the persistence data as it is, even when it is empty or null.
        /// </summary>
        public override ICommandBinaryData GetCommandBinaryData()
        {
            return melmedexIdToObjectId;
        }

        public override ICommand GetCommand()
        {
            // The last argument is always passed as false here.
            return new InsertManyFilesWrapperCommand(FileNames, importOntoDrawing, melmedexIdToObjectId, false);
        }

        // This is not required on batch operations, just interactive import.
        private ImportFilePersistenceData melmedexIdToObjectId;
    }
}
