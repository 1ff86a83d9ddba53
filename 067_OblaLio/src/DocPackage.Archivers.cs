/*
 * The archiver classes each bind to one DocPackagePartId through the base constructor and override
 * Load and Save to move that part between the package and Manager.Document. MainDocumentArchiver
 * parses the main document XML, runs the document's postreads and then the static
 * globalPostreadTasks, and publishes the result as Manager.DeserializedDocument.
 * LightweightDocumentArchiver loads a second document in lightweight mode and assigns its contents
 * into the manager's existing document. LockBoxArchiver and ForeignArchiver share
 * Document.PreservedStorages, holding storages kept as they were read, and the property and schema
 * archivers handle package metadata. SaveLoadResult and SaveLoadException carry outcomes, and
 * SaveLoadException keeps its most recent instance in static state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using OblaLio.Xml;
using OblaLio.Collections;
using Debug = OblaLio.Debug;
using Resources = OblaLio.Properties.Resources;

namespace OblaLio
{
    #region MainDocumentArchiver

    public class MainDocumentArchiver : PackagePartArchiver
    {
        /// <summary>
        /// Static and shared by every MainDocumentArchiver, so a task registered once runs on every
        /// later main-document load in insertion order; nothing here removes entries.
        /// </summary>
        private static readonly List<DocumentPostread> globalPostreadTasks = new List<DocumentPostread>();

        ///<summary>
        /// Add a task that is done immediately after a document is created from the main document storage.
        /// Tasks can add to the list as well, either for previously undone work or for dependencies of previously done work.
        ///</summary>
        public static void AddMainDocumentArchiverPostRead(DocumentPostread postread)
        {
            // Null is dropped here so the list never holds an entry that Load would invoke and
            // throw on.
            if (postread == null)
                return;

            globalPostreadTasks.Add(postread);
        }

        internal MainDocumentArchiver(PackagePartArchiverManager manager)
            : base(manager, DocPackagePartId.MainDocument)
        {
        }

        public override void Save(IDocPackagePart part)
        {
            // The nested usings dispose the XML document before the stream it wrote to.
            using (Stream stream = OpenForWrite(part))
            {
                using (var xmlDocument = Document.XmlDocument.Create(Manager.Document))
                {
                    // The manager configures the field serializer before Save so that its settings
                    // govern what is written.
                    Manager.SetupSerializer(xmlDocument.XmlFieldSerializer);
                    xmlDocument.Save(stream);
                }
            }
        }

        /// <summary>
        /// The steps run in a fixed order: parse, attach version history, PostLoad, document
        /// postreads, global tasks, optional lightweight conversion, unknown-data log, then
        /// publish. An exception at any step leaves Manager.DeserializedDocument unchanged.
        /// </summary>
        public override void Load(IDocPackagePart part)
        {
            using (Stream stream = OpenForRead(part))
            {
                using (var xmlDocument = new Document.XmlDocument(Manager.Document))
                {
                    Manager.SetupSerializer(xmlDocument.XmlFieldSerializer);
                    xmlDocument.Load(stream);
                    IList<DocumentVersion> originalVersionHistory;
                    IDictionary<Guid, int> highestSavedFromReleaseVersionTable, highestSavedFromReleaseVersionTableOriginal;
                    // Of the three values the package returns, only the original release-version
                    // table is stored on the manager, and that stored table is what both postread
                    // passes receive.
                    part.Package.GetVersionAndReleaseHistory(out originalVersionHistory, 
                                                                out highestSavedFromReleaseVersionTable, 
                                                                    out highestSavedFromReleaseVersionTableOriginal);

                    Manager.HighestSavedFromReleaseVersionTableOriginal = highestSavedFromReleaseVersionTableOriginal;
                    
                    // If the parsed object is not a Document, the cast yields null and the rest of
                    // Load is skipped, so nothing is published.
                    var newDocument = xmlDocument.Document as Document;
                    if (newDocument != null)
                    {
                        // The history comes from the manager's current document and is set before
                        // PostLoad, so PostLoad already sees it.
                        newDocument.VersionHistory = Manager.Document.VersionHistory;

                        xmlDocument.PostLoad();

                        // Read once after PostLoad, so both postread passes and the two branches
                        // below use the same value even if a postread changes the document.
                        bool isCompletable = newDocument.IsCompletable;

                        int version;
                        // The success flag is ignored; version is whatever the out parameter
                        // received, and it is cast to MajorReleaseVersions for both postread
                        // passes.
                        Document.TryGetSavedVersion(newDocument, out version);

                        newDocument.DoPostreads(Manager.HighestSavedFromReleaseVersionTableOriginal,
                                                xmlDocument.obsoleteFields,
                                                part.Package, !isCompletable, (BuildVersion.MajorReleaseVersions)version);

                        // The archiver's own tasks run next, in the same mode; the count is read on
                        // each pass, so tasks that a task adds run too.
                        using (new SetFlag(Definition.DisableLockedDocumentCheck, true, true))
                        {
                            // A task that throws ends the loop and the whole Load, so later tasks
                            // do not run and no document is published; the SetFlag scope is still
                            // disposed by the using.
                            for (int i = 0; i < globalPostreadTasks.Count; i++)
                                globalPostreadTasks[i](Manager.HighestSavedFromReleaseVersionTableOriginal, newDocument, xmlDocument.obsoleteFields,
                                                       part.Package, !isCompletable, (BuildVersion.MajorReleaseVersions)version);
                        }

                        // Conversion runs only after every postread, so all tasks see the loaded
                        // document before it is made lightweight.
                        if (!isCompletable)
                            newDocument.ConvertToLightweight(isCompletable);

                        // The log is completed with the path of DocPackage.CurrentDocPackage, not
                        // of part.Package.
                        if(isCompletable)
                            xmlDocument.CompleteUnknownDataLog(DocPackage.CurrentDocPackage.Path);

                        // Published last, only once every earlier step has finished.
                        Manager.DeserializedDocument = newDocument;
                    }
                }
            }
        }
        /// <summary>
        /// This method is used to deserialize a Document from a binary representation of the document where the IDocPackage is not available to
        /// load from, but the Document can be retrieved as a stream. 
        /// </summary>
        public static Document LoadStandalone(Stream documentStream, DocumentVersion[] versionHistory = null, IDictionary<Guid, int> highestSavedFromReleaseVersionTable = null)
        {
            // A null stream returns null before either flag is touched.
            if (documentStream == null)
                return null;

            // Both flags are saved here and restored in the finally block, even when loading
            // throws.
            bool oldRuntimeState = RuntimeHelper.IsStandalone;
            bool oldAssertState = Debug.AssertsAsExceptions;
            try
            {
                RuntimeHelper.IsStandalone = true;
                Debug.AssertsAsExceptions = true;

                // With no manager available, the seed is a fresh incomplete document and no
                // serializer setup is done.
                using (var xmlDocument = new Document.XmlDocument(Document.CreateIncomplete()))
                {
                    xmlDocument.Load(documentStream);

                    var newDocument = xmlDocument.Document as Document;
                    if (newDocument != null)
                    {
                        // a null version history tells the document to ensure that its version history 
                        // is up to date. This should usually be the case for standalone 'bundling' scenarios.
                        if (versionHistory == null)
                        {
                            newDocument.ResetVersions(clearHistory: false);
                        }
                        else // otherwise set the version history manually
                        {
                            newDocument.VersionHistory = versionHistory;

                            // The table is applied only together with an explicit history; a table
                            // passed without a history is ignored.
                            if (highestSavedFromReleaseVersionTable != null)
                                newDocument.HighestSavedFromReleaseVersionTable = highestSavedFromReleaseVersionTable;
                        }

                        xmlDocument.PostLoad();
                    }

                    // This can return null when the parsed object is not a Document; in that case
                    // PostLoad is skipped.
                    return newDocument;
                }
            }
            finally
            {
                RuntimeHelper.IsStandalone = oldRuntimeState;
                Debug.AssertsAsExceptions = oldAssertState;
            }
        }
    }
    #endregion

    #region LightweightDocumentArchiver

    class LightweightDocumentArchiver : PackagePartArchiver
    {
        public LightweightDocumentArchiver(PackagePartArchiverManager manager)
            : base(manager, DocPackagePartId.LightweightDocument)
        {
        }

        /// <summary>
        /// Save writes nothing for this part.
        /// </summary>
        public override void Save(IDocPackagePart part)
        {
        }

		public override void Load(IDocPackagePart part)
		{
			using (Stream stream = OpenForRead(part))
			{
			    // Unlike the main archiver, no seed document is passed here; the loaded copy is
			    // separate from Manager.Document.
			    using (var xmlDocument = new Document.XmlDocument())
				{
				    Manager.SetupSerializer(xmlDocument.XmlFieldSerializer);
                    // Lightweight mode is switched on after the manager's setup and before Load,
                    // so the parse runs in that mode.
                    xmlDocument.XmlFieldSerializer.SetLightweightMode();
                    xmlDocument.Load(stream);
					var newDocument = xmlDocument.Document as Document;
					if (newDocument != null)
					{
						newDocument.VersionHistory = Manager.Document.VersionHistory;

						xmlDocument.PostLoad();

						int version;
						Document.TryGetSavedVersion(newDocument, out version);
						// Cast from an int, the nullable always has a value, so the .Value below
						// cannot throw.
						var earliestOpenableVersion = (BuildVersion.MajorReleaseVersions?)version;

						// The lightweight argument is always true here, where the main archiver
						// passes the negated completable flag.
						newDocument.DoPostreads(Manager.HighestSavedFromReleaseVersionTableOriginal,
												xmlDocument.obsoleteFields,
												part.Package, true, earliestOpenableVersion.Value);

						// Contents go into the manager's existing document rather than replacing
						// it, so references to Manager.Document stay valid.
						Manager.Document.AssignLightweightContents(newDocument);
					}
				}
			}
		}
    }
    #endregion

    #region LockBoxArchiver

    class LockBoxArchiver : PackagePartArchiver
    {
        public LockBoxArchiver(PackagePartArchiverManager manager)
            : base(manager, DocPackagePartId.LockBox)
        {
        }

        public override void Load(IDocPackagePart part)
        {
            // LazyList is used here as a growable list; its Count stays zero when no storage is
            // added.
            LazyList<PreservedStorage> storages = new LazyList<PreservedStorage>();

            foreach (string name in part.StorageNames)
            {
                // Names whose storage lookup returns null are skipped rather than preserved.
                DocPackageStorage storage = part.GetStorage(name, false);
                if (storage == null)
                    continue;

                storages.Add(PreservedStorage.Create(storage));
            }

            // The document's list is replaced only when this part produced at least one storage.
            // New storages come first, followed by those already held, for example from
            // ForeignArchiver.
            if (storages.Count > 0)
            {
                storages.AddRange(PreservedStorages);
                Manager.Document.PreservedStorages = storages.List;
            }
        }

        IList<PreservedStorage> PreservedStorages
        {
            // A null list reads as an empty one, so callers can use Count and enumerate without a
            // null check.
            get { return Manager.Document.PreservedStorages ?? EmptyList<PreservedStorage>.Default; }
        }

        /// <summary>
        /// Always false, so the lock box is never written out; Save is empty to match.
        /// </summary>
        public override bool HasContentsToSave
        {
            get { return false; }
        }

        public override void Save(IDocPackagePart part)
        {
        }
    }

    #endregion

    #region ForeignArchiver

    // Saves the contents of a document whose version is less than the version
    // whose OpenableFormat was used to save the document, in the hopes that
    // even though this document can't be opened, we can at least not destroy
    // its contents.
    class ForeignArchiver : PackagePartArchiver
    {
        public ForeignArchiver(PackagePartArchiverManager manager)
            : base(manager, DocPackagePartId.Foreign)
        {
        }

        public override void Load(IDocPackagePart part)
        {
            LazyList<PreservedStorage> storages = new LazyList<PreservedStorage>();

            // Every storage of the part is preserved, with no name lookup or null filtering.
            foreach (DocPackageStorage storage in part.Storages)
                storages.Add(PreservedStorage.Create(storage));

            if (storages.Count > 0)
            {
                storages.AddRange(PreservedStorages);
                Manager.Document.PreservedStorages = storages.List;
            }
        }

        IList<PreservedStorage> PreservedStorages
        {
            get { return Manager.Document.PreservedStorages ?? EmptyList<PreservedStorage>.Default; }
        }

        public override bool HasContentsToSave
        {
            // Counts the shared list, so entries added by LockBoxArchiver also cause this part to
            // be saved.
            get { return PreservedStorages.Count > 0; }
        }

        public override void Save(IDocPackagePart part)
        {
            // Each preserved storage replicates itself into this part, including any collected by
            // LockBoxArchiver, since both archivers read the same list.
            foreach (var storage in PreservedStorages)
                storage.Replicate(part);
        }
    }
    #endregion

    #region AppPropertiesArchiver

    /// <summary>
    /// Saves version information about the application generating the
    /// document.
    /// </summary>
    class AppPropertiesArchiver : PackagePartArchiver
    {
        public AppPropertiesArchiver(PackagePartArchiverManager manager)
            : base(manager, DocPackagePartId.AppProperties)
        {
        }

        public override bool HasContentsToSave
        {
            // Always true, so application properties are written on every save.
            get { return true; }
        }

        public override void Save(IDocPackagePart part)
        {
            using (Stream stream = OpenForWrite(part))
            {
                XmlSerializer<ExtendedProperties> xmlSerializer = new XmlSerializer<ExtendedProperties>();
                // The properties object is built from the document at save time, not kept from the
                // last load.
                xmlSerializer.Serialize(stream, ExtendedProperties.Create(Manager.Document));
            }
        }

        public override void Load(IDocPackagePart part)
        {
            using (Stream stream = OpenForRead(part))
            {
                // A null stream leaves SavedBy as it was.
                if (stream != null)
                {
                    Document document = Manager.Document;
                    if (document != null)
                    {
                        XmlSerializer<ExtendedProperties> xmlSerializer = new XmlSerializer<ExtendedProperties>();
                        document.SavedBy = xmlSerializer.Deserialize(stream);
                    }
                }
            }
        }
    }
    #endregion

    #region CorePropertiesArchiver

    /// <summary>
    /// Saves/loads the Dublin Core properties as defined by the metadata
    /// standard ISO 15836:2003.
    /// </summary>
    class CorePropertiesArchiver : PackagePartArchiver
    {
        public CorePropertiesArchiver(PackagePartArchiverManager manager)
            : base(manager, DocPackagePartId.CoreProperties)
        {
        }

        public override bool HasContentsToSave
        {
            get { return true; }
        }

        public override void Save(IDocPackagePart part)
        {
            // No stream is opened; the package itself stores the document's properties.
            part.Package.SetDocumentProperties(Manager.Document.Properties);
        }

        public override void Load(IDocPackagePart part)
        {
            // The package fills the existing Properties object in place instead of returning a new
            // one.
            part.Package.GetDocumentProperties(Manager.Document.Properties);
        }
    }
    #endregion

    #region CustomPropertiesArchiver

    /// <summary>
    /// Saves/loads any document properties that are custom defined.
    /// </summary>
    class CustomPropertiesArchiver : PackagePartArchiver
    {
        public CustomPropertiesArchiver(PackagePartArchiverManager manager)
            : base(manager, DocPackagePartId.CustomProperties)
        {
        }

        public override bool HasContentsToSave
        {
            get
            {
                Document document = Manager.Document;
                if (document == null)
                    return false;

                // The part is saved only when there is a document with at least one custom
                // property; a null document counts as nothing to save.
                return document.CustomProperties.Properties.Count > 0;
            }
        }

        public override void Save(IDocPackagePart part)
        {
            using (Stream stream = OpenForWrite(part))
            {
                Document document = Manager.Document;
                if (document == null)
                    return;

                XmlSerializer<CustomDocumentProperties> xmlSerializer = new XmlSerializer<CustomDocumentProperties>();
                xmlSerializer.Serialize(stream, document.CustomProperties);
            }
        }

        public override void Load(IDocPackagePart part)
        {
            using (Stream stream = OpenForRead(part))
            {
                if (stream != null)
                {
                    Document document = Manager.Document;
                    if (document != null)
                    {
                        XmlSerializer<CustomDocumentProperties> xmlSerializer = new XmlSerializer<CustomDocumentProperties>();
                        // The deserialized object replaces the whole CustomProperties instance
                        // rather than being merged into it.
                        document.CustomProperties = xmlSerializer.Deserialize(stream);
                    }
                }
            }
        }
    }
    #endregion

    class DocumentCompletionPlaceholderArchiver : PackagePartArchiver
    {
        public DocumentCompletionPlaceholderArchiver(PackagePartArchiverManager manager)
            : base(manager, DocPackagePartId.DocumentCompletionPlaceholder)
        {
        }

        public override bool HasContentsToSave
        {
            get { return false; }
        }

        public override void Save(IDocPackagePart part)
        {
        }

        public override void Load(IDocPackagePart part)
        {
            // Loading this part only triggers completion of the manager's document; the part holds
            // nothing and is never saved.
            Manager.CompleteDocument();
        }
    }

    #region SaveLoadResult

    public class SaveLoadResult
    {
        private bool success;
        private LazyList<SaveLoadError> errorList;

        public bool IsSuccess
        {
            // Both conditions are required: a result created from true still reports failure once
            // any error has been reported to it.
            get { return success && Errors.Count == 0; }
            protected set { success = value; }
        }

        public void ReportError(SaveLoadError error)
        {
            errorList.Add(error);
        }

        public ICollection<SaveLoadError> Errors
        {
            get { return errorList.AsReadOnly(); }
        }

        public void Accumulate(SaveLoadResult other)
        {
            // The other result's errors are also copied in, so this result fails if the other one
            // had either a false flag or any error.
            success &= other.IsSuccess;
            foreach (var error in other.Errors)
                ReportError(error);
        }

        /// <summary>
        /// Lets a plain bool be returned where a SaveLoadResult is expected; the new result starts
        /// with no errors.
        /// </summary>
        public static implicit operator SaveLoadResult(bool success)
        {
            return new SaveLoadResult()
            {
                success = success,
            };
        }

        public static implicit operator bool(SaveLoadResult result)
        {
            // A null result converts to false.
            return result != null && result.IsSuccess;
        }
    }
    #endregion

    #region SchemaArchiver

    /// <summary>
    /// Saves/loads the XML Schema information that lists out which XML encoded
    /// classes are saved by a given document right now.
    /// </summary>
    class SchemaArchiver : PackagePartArchiver
    {
        public SchemaArchiver(PackagePartArchiverManager manager)
            : base(manager, DocPackagePartId.Schema)
        {
        }

        public override void Save(IDocPackagePart part)
        {
            using (Stream stream = OpenForWrite(part))
            {
                // There are documents in the wild without a schema
                // because some older versions of the document would
                // sometimes generate documents without a schema in
                // them.
                DocumentSchema schema = Manager.Document.Schema ?? new DocumentSchema();
                // Derive the version of the schema from the version
                // of the document so that we fully represent all
                // possible types that will be written out to the
                // document so that we don't end up with serialization
                // errors.
                schema.Upgrade();
                // The upgraded schema is what gets written, including the substitute created when
                // the document had none.
                schema.XmlSchema.Write(stream);
            }
        }

        public override void Load(IDocPackagePart part)
        {
            using (Stream stream = OpenForRead(part))
            {
                // A stream that yields no schema ends the load with no validation; even a valid
                // schema is only validated here and not stored.
                DocumentSchema schema = DocumentSchema.Load(stream);
                if (schema == null)
                    return;

                schema.Validate();
            }
        }
    }
    #endregion

    public class SaveLoadException : Exception
    {
        /// <summary>
        /// Holds the most recently constructed instance; it is static, so it is shared across the
        /// whole process.
        /// </summary>
        private static SaveLoadException lastSaveLoadException;

        public SaveLoadException(string message, IDocPackage package, Exception inner)
            : this(message, package == null ? null : package.TargetPath, inner)
        {
        }

        public SaveLoadException(string message, string fileName, Exception inner) : base(message, inner)
        {
            this.fileName = fileName;

            // Every construction overwrites the static slot, so only the newest exception is kept.
            lastSaveLoadException = this;
        }

        public static SaveLoadException LastSaveLoadException
        {
            get
            {
                // Reading clears the slot, so a second read returns null until another
                // SaveLoadException is constructed.
                SaveLoadException saveLoadException = lastSaveLoadException;
                lastSaveLoadException = null;
                return saveLoadException;
            }
        }

        private readonly string fileName;
        public string FileName
        {
            // Never null; a missing file name reads as an empty string.
            get { return fileName ?? string.Empty; }
        }

        public override string StackTrace
        {
            get
            {
                // if there is a containing exception, the stack trace of the inner
                // exception is considered to be more important
                Exception inner = InnerException;
                if (inner != null)
                    return inner.StackTrace;
                return base.StackTrace;
            }
        }

        public static SaveLoadException CreateSaveException(string fileName, Exception inner = null)
        {
            // The inner exception is optional for save failures but must be passed explicitly for
            // load failures.
            return new SaveLoadException(Resources.FailedToSaveDocument, fileName, inner);
        }

        public static SaveLoadException CreateLoadException(string fileName, Exception inner)
        {
            return new SaveLoadException(Resources.FailedToOpenDocument, fileName, inner);
        }
    }

    #region SearchScope
    public struct SearchScope
    {
        public SearchScope(string searchFolder, string searchPattern, SearchOption searchOption)
        {
            // Both strings are checked before any field is set; default(SearchScope) skips this
            // constructor and leaves both strings null.
            StringArgument.IsNotEmpty("searchFolder", searchFolder);
            StringArgument.IsNotEmpty("searchPattern", searchPattern);

            this.searchFolder = searchFolder;
            this.searchPattern = searchPattern;
            this.searchOption = searchOption;
        }

        private string searchFolder;
        public string SearchFolder
        {
            get { return searchFolder; }
        }

        private string searchPattern;
        public string SearchPattern
        {
            get { return searchPattern; }
        }

        private SearchOption searchOption;
        public SearchOption SearchOption
        {
            get { return searchOption; }
        }
    }
    #endregion

    #region DocumentTransaction

    public class DocumentTransaction : Transaction
    {
        private readonly IDocument _doc;
        private readonly int _inputTarget;

        /// <summary>
        /// endTransaction runs first; base.Dispose and the restore of
        /// UndoManagerBase.Instance.ActiveTarget sit in the finally block, so both still happen if
        /// endTransaction throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                endTransaction();
            }
            finally
            {
                base.Dispose(disposing);
                UndoManagerBase.Instance.ActiveTarget = _inputTarget;
            }
        }
    }
    #endregion
}
