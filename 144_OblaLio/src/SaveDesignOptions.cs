/*
 * Builds and carries the options for saving or exporting a design document. CreateSaveOptions
 * chooses the geometry serialization settings from the file extension. It can also fill a map from
 * each related document to a PathTranslation holding its target path. GetSaveOptions reads that
 * map to set each document's target path, and it records any document not yet in the map. The
 * JournalOptions getter snapshots the options and the current user settings into a journal object,
 * and its setter copies them back and merges path translations into the map.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Microsoft.Win32;
using OblaLio.UserInterface;
using SaveOptions = OblaLio.UserInterface.Session.SaveOptions;
using OblaLio.DocumentArchive;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.UserInterface;
using OblaLio.Core.Design;
using OblaLio.Geometry;
using OblaLio.SessionCore;

namespace OblaLio
{
    public class SaveDesignOptions : SaveOptions
    {
        /// <summary>
        /// Internal flag that travels both ways through JournalOptions.
        /// </summary>
        internal bool SeparatePart;

        /// <summary>
        /// Protected, so outside code gets instances through CreateSaveOptions or a subclass.
        /// </summary>
        protected SaveDesignOptions(GeometrySerializationOptions serializationOptions, IDocument doc, string fileName, FileTypes? fileType)
            : base(serializationOptions, doc)
        {
            FilePath = fileName;
            FileType = fileType;
        }

        /// <summary>
        /// Nullable, and a null value is passed through JournalOptions unchanged in both
        /// directions.
        /// </summary>
        private bool? checkBodiesStatus;
        public bool? CheckBodiesStatus
        {
            get { return this.checkBodiesStatus; }
            set { this.checkBodiesStatus = value; }
        }

        private Size? imageSize; // controlled by Image Export command
        public Size? ImageSize
        {
            get { return this.imageSize; }
            set { this.imageSize = value; }
        }

        private FileTypes? fileType;  // Export File Type
        public FileTypes? FileType
        {
            get { return this.fileType; }
            set { this.fileType = value; }
        }

        /// <summary>
        /// Set directly or through the JournalOptions setter; the JournalOptions getter does not
        /// read it.
        /// </summary>
        public bool? ImageBackgroundTransparent; // image export

        /// <summary>
        /// Caller data for the exporter (a KeyShot export passes the camera to use).
        /// </summary>
        public object Tag { get; set; }


        /// <summary>
        /// A null window gives a null document, so only the extension-based serialization choice
        /// applies and no related documents are set.
        /// </summary>
        public static SaveDesignOptions CreateSaveOptions(IInteractionWindow window, string fileName)
        {
            return CreateSaveOptions(window?.Document, fileName);
        }

        public static SaveDesignOptions CreateSaveOptions(IDocument doc, string fileName, bool setRelatedDocuments = false)
        {
            SaveDesignOptions options;
            // The first matching branch wins. The .dsco branch uses the default modeler's current
            // version, and the .scdoc branch applies only when IsLegacy(1.34) is false. Any other
            // name gets default serialization options and a null FileType.
            if (FileHelper.GetExtension(fileName) == ".dsco")
            {
                IModelerVersion modelerVersion = Modeler.DefaultModeler.Modeler.Version;
                options = new SaveDesignOptions(new GeometrySerializationOptions(ModelerImplementation.Acis, modelerVersion, SessionCore.SessionCore.ModelerBodyExporter), doc, fileName, FileTypes.MELMEDEX);
            }
            else if (!LegacyBehavior.IsLegacy(1.34) && FileHelper.GetExtension(fileName) == ".scdoc")
            {
                options = new SaveDesignOptions(new GeometrySerializationOptions(ModelerImplementation.Parasolid, new ModelerVersion(29, 0, 0), SessionCore.SessionCore.ModelerBodyExporter), doc, fileName, FileTypes.SCDOC);
            }
            else
            {
                options = new SaveDesignOptions(new GeometrySerializationOptions(), doc, fileName, null);
            }
            // Related documents are filled in only for OblaLio files with a non-empty name. The
            // saved document maps to fileName, and imported documents get paths generated under
            // the same directory.
            if (setRelatedDocuments || RuntimeHelper.IsParasolidOblaLio)
            {
                if (doc != null && !string.IsNullOrEmpty(fileName) && FileName.IsOblaLioFile(fileName))
                {
                    string directoryName = Path.GetDirectoryName(fileName);
                    Dictionary<IDocument, string> filePaths = new Dictionary<IDocument, string>();
                    // The saved document is seeded with fileName before the helper is called, so
                    // its own entry is already in the dictionary passed to
                    // GeneratePathsForImportedDocs.
                    filePaths[doc] = fileName;
                    ImportHelper.GeneratePathsForImportedDocs(doc, directoryName, filePaths);
                    options.SetRelatedDocuments(filePaths);
                }
            }
            return options;
        }

        /// <summary>
        /// Keyed by document instance, with at most one translation per document.
        /// </summary>
        private readonly Dictionary<IDocument, PathTranslation> documentToPathTranslation = new Dictionary<IDocument, PathTranslation>(); // Source documents => Target file paths

        /// <summary>
        /// Hides the base member with new, but reads and writes the same base value.
        /// </summary>
        public new bool SaveAsCopy
        {
            get { return base.SaveAsCopy; }
            set { base.SaveAsCopy = value; }
        }

        /// <summary>
        /// Replaces the whole map. A null argument leaves it empty, and Add cannot hit a duplicate
        /// key because the source is itself a dictionary.
        /// </summary>
        public void SetRelatedDocuments(IDictionary<IDocument, string> documentToFilePath)
        {
            documentToPathTranslation.Clear();
            if (documentToFilePath == null)
                return;

            foreach (KeyValuePair<IDocument, string> pair in documentToFilePath)
            {
                IDocument doc = pair.Key;
                string filePath = pair.Value;
                documentToPathTranslation.Add(doc, PathTranslation.Create(doc, filePath));
            }
        }

        public ICollection<IDocument> RelatedDocuments
        {
            get { return documentToPathTranslation.Keys; }
        }

        /// <summary>
        /// Enumerates a copy of the keys because the loop assigns back into the same dictionary.
        /// </summary>
        private void UpdateNewDocumentPaths()
        {
            foreach (IDocument doc in CollectionHelper.Copy(RelatedDocuments))
            {
                PathTranslation pathTranslation = documentToPathTranslation[doc];
                // Entries with an empty target, such as those GetSaveOptions adds, get the
                // document's current path and keep their source path.
                if (string.IsNullOrEmpty(pathTranslation.TargetPath))
                    documentToPathTranslation[doc] = new PathTranslation(pathTranslation.SourcePath, DocManager.Instance.GetDocumentPath(doc));
            }
        }

        private PathTranslation[] PathTranslations
        {
            get
            {
                UpdateNewDocumentPaths();
                // Reading this property changes state, since it first fills empty targets. Only
                // translations that PathTranslation.IsSerialized accepts are returned.
                return ArrayHelper.Create(Walk.Filter(documentToPathTranslation.Values, PathTranslation.IsSerialized));
            }
        }

        // NOTE: need to maintain JournalSaveDesignOptions based on UserSettings.Default.FileSettings
        // to compound the journal
        public JournalSaveDesignOptions JournalOptions
        {
            // Each read builds a new object from the user settings as they are at that moment, and
            // it also fills empty targets through PathTranslations.
            get
            {
                var opts = new JournalSaveDesignOptions
                {
                    SaveAsBlackAndWhite = UserSettings.Default.FileSettings.Autocad.BlackAndWhite,
                    AssociateDimsOnExport = UserSettings.Default.FileSettings.Autocad.AssociateDimsOnExport,
                    ScaleDWGOutput = UserSettings.Default.FileSettings.Autocad.ScaleDWGOutput,
                    SaveAsCopy = SaveAsCopy,
                    VersionChoice = AutocadFileSettings.ExportVersionToString(UserSettings.Default.FileSettings.Autocad.ExportVersion),
                    SeparatePart = SeparatePart,
                    PathTranslations = PathTranslations,
                    CheckBodiesStatus = CheckBodiesStatus,
                    SaveAsNewVersion = SaveAsNewVersion
                };
                return opts;
            }
            set
            {
                SaveAsCopy = value.SaveAsCopy;
                SeparatePart = value.SeparatePart;
                CheckBodiesStatus = value.CheckBodiesStatus;
                ImageSize = value.ImageSize;
                FileType = value.FileType;
                ImageBackgroundTransparent = value.ImageBackgroundTransparent;
                SaveAsNewVersion = value.SaveAsNewVersion;

                // The scalar options are always copied. Path translations are merged only when
                // some are present and the target is a OblaLio file. Existing entries are
                // overwritten per source document and are never cleared.
                if (value.PathTranslations == null || value.PathTranslations.Length == 0)
                    return;

                // Tests this instance's own FilePath, not a path from the incoming value.
                if (!FileName.IsOblaLioFile(FilePath))
                    return;

                foreach (PathTranslation pathTranslation in value.PathTranslations)
                {
                    IDocument sourceDocument = pathTranslation.SourceDocument;
                    // A translation without a source document has no key, so it is skipped.
                    if (sourceDocument == null)
                        continue;
                    documentToPathTranslation[sourceDocument] = pathTranslation;
                }
            }
        }

        public override PackagePartArchiverManager CreatePartManager(Document doc)
        {
            // The part manager gets this instance's serialization options and FilePath, so every
            // part is written for the same target.
            return new SaveLoadManager(serializationOptions, doc, FilePath);
        }

        public override SaveOptions GetSaveOptions(IDocument doc)
        {
            SaveOptions saveOptions;
            // The subclass is chosen by the document's current path, not by its target path.
            if (FileName.HasRhPackage(DocManager.Instance.GetDocumentPath(doc)))
            {
                saveOptions = new SpecialResultsExternalComponentSaveOptions(serializationOptions, doc);
            }
            else
            {
                saveOptions = base.GetSaveOptions(doc);
            }

            PathTranslation pathTranslation;
            // A known document takes its mapped target. An unknown one is added with an empty
            // target, and a later read of PathTranslations replaces that with the document's own
            // path. For example, an unseen document at C:\a.scdoc ends up translated to
            // C:\a.scdoc.
            if (documentToPathTranslation.TryGetValue(doc, out pathTranslation))
                saveOptions.FilePath = pathTranslation.TargetPath;
            else
                documentToPathTranslation.Add(doc, PathTranslation.Create(doc, string.Empty));

            return saveOptions;
        }
    }
}
