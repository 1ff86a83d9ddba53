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
    }
}
