using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.DocumentArchive;

namespace OblaLio
{
    public partial class LoadDocumentWorker
    {
        /// <summary>
        /// The database all packages are opened from.
        /// </summary>
        private readonly IDocPackageDatabase database;
        private readonly List<IDocument> docsLoaded;
        private readonly SaveLoadResult result;
        private readonly Dictionary<string, string> originalsToReplacements;
        private readonly IList<string> previousPaths;
        /// <summary>
        /// Autosave files restored during LoadDocument, deleted once the load has finished.
        /// </summary>
        private List<string> restoredFiles;
        protected readonly DocPackagePartId[] specialLoadOrder;
        RestorePromptResult promptResult;
        /// <summary>
        /// Documents already completed by CompleteDocumentTree.
        /// </summary>
        Set<IDocument> done;

        /// <summary>
        /// A worker that opens packages from the database, loading their parts in the given order (the
        /// package's own order when null). The result it accumulates starts as a success.
        /// </summary>
        public LoadDocumentWorker(IDocPackageDatabase database, DocPackagePartId[] specialLoadOrder)
        {
            this.database = database;
            this.specialLoadOrder = specialLoadOrder;
            docsLoaded = new List<IDocument>();
            result = true;
            originalsToReplacements = new Dictionary<string, string>();
            previousPaths = new List<string>();
            restoredFiles = new List<string>();
            done = new Set<IDocument>();
        }
    }
}
