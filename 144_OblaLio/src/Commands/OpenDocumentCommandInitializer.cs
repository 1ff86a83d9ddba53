using System.Collections.Generic;
using OblaLio.AddInLibrary;
using SC = OblaLio;

namespace OblaLio.Commands
{
    /// <summary>
    /// Command spacing for opening a document.
    /// </summary>
    public sealed class OpenDocumentCommandInitializer : ScriptOpenCommandInitializer
    {
        public OpenDocumentCommandInitializer(ICollection<string> fileNames, bool createNewDesign, bool strictImport, bool isTemplate, ImportFilePersistenceData melmedexIdToObjectId)
        {
            FileNames = fileNames;
            this.createNewDesign = createNewDesign;
            this.strictImport = strictImport;
            this.isTemplate = isTemplate;
            this.melmedexIdToObjectId = melmedexIdToObjectId;
        }

        /// <summary>
        /// Names of files to be opened.
        /// </summary>
        public override ICollection<string> FileNames { get; protected set; }
        /// <summary>
        /// Gets the command to be run.
        /// </summary>
        public override ICommand GetCommand()
        {
            return new OpenDocumentCommand(FileNames, createNewDesign, strictImport, isTemplate, melmedexIdToObjectId);
        }

        /// <summary>
        /// Gets the Melmedex-specific data
        /// </summary>
        public override ICommandBinaryData GetCommandBinaryData()
        {
            // Empty persistence data is reported as null so no binary data is stored.
            if (!melmedexIdToObjectId.IsEmpty())
            {
                return melmedexIdToObjectId;
            }
            return null;
        }

        /// <summary>
        /// Holds true if translator should be ignored on replay
        /// </summary>
        public override bool IgnoreReplay
        {
            get
            {
                // Always ignore in replay because the opening of a design is
                // taken care of elsewhere
                return true;
            }
        }

        readonly bool createNewDesign;
        readonly bool strictImport;
        readonly bool isTemplate;
        ImportFilePersistenceData melmedexIdToObjectId;
    }
}
