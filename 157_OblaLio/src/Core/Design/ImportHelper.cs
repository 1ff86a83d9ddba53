/*
 * Imports files through the Stride translator and plans save paths for the documents an import
 * brings in. TryImportStrideFile checks the import options, creates a target part when the caller
 * gives none, and runs the translator. It then names and, when the setting is on, saves the new
 * document. NeedToCreateExternalPart decides between an external part and a new root part, and
 * CreateNewPart builds the root part. GeneratePathsForImportedDocs walks document relationships
 * recursively and fills a shared map with a unique save path for each imported document.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using OblaLio.Commands;
using OblaLio.Translator;
using OblaLio.TranslatorUtilities;

namespace OblaLio.Core.Design
{
    public static class ImportHelper
    {
        /// <summary>
        /// Returns false when the file type is disabled, when the resolved entry says NoImport, or
        /// when the file has a .cgr extension. Otherwise it returns true after the translator has
        /// run, and importedPart may still be null at that point.
        /// </summary>
        public static bool TryImportStrideFile(string fileName, TranUtil.SuffixAndType entry, string componentName, IPart importOntoThisPart, ImportFilePersistenceData melmedexIdToObjectId, IDesign design, bool strictImport, Action<IPart> savePartDelegate, out IPart importedPart)
        {
            importedPart = null;
            TranslatorOptions.ImportType importType = TranslatorOptions.Instance.GetImportTypeForFileType(entry.Type);
            if (importType == TranslatorOptions.ImportType.Disable)
            {
                return false;
            }

            // Works on a new SuffixAndType built from entry, so the preference check acts on that
            // object rather than on the caller's entry.
            TranUtil.SuffixAndType orig = new TranUtil.SuffixAndType(entry);

            orig.CheckAndHonorCCMPreference(fileName);

            if (orig.ExeType == ExeType.NoImport)
            {
                return false;
            }
            // ID persistence is turned on only for the SecondGen import type.
            bool enableIdPersistence = false;
            if (importType == TranslatorOptions.ImportType.SecondGen)
            {
                enableIdPersistence = true;
            }

            // The extension check ignores case, so ".CGR" is rejected here too.
            if (string.Equals(Path.GetExtension(fileName), ".cgr", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            bool partCreatedInside = false;
            if (importOntoThisPart == null)
            {
                partCreatedInside = true;
            }
            string displayName = PathHelper.GetFileNameWithoutExtension(fileName);
            // A non-empty componentName wins. Otherwise the file name without its extension is
            // used, so "parts\Arm.stp" gives "Arm".
            string finalFileName = (!string.IsNullOrEmpty(componentName)) ? componentName : displayName;

            if (partCreatedInside)
            {
                // HeavyWeight matches none of the lightweight cases, so this comes down to the
                // ImportCreatesExternalAssembly setting or a non-empty componentName.
                if (NeedToCreateExternalPart(DocumentImportType.HeavyWeight, componentName))
                {
                    importOntoThisPart = TranUtil.CreateExternalPart(finalFileName, fileName, string.Empty);
                }
                else
                {
                    // The new part is created as a root part, so its definition's usage count is
                    // raised.
                    importOntoThisPart = CreateNewPart(design, createAsRootPart: true, visibleName: finalFileName);
                }
            }

            // When the caller passes no persistence data, a fresh set is built for this file.
            if (melmedexIdToObjectId == null)
            {
                melmedexIdToObjectId = new ImportFilePersistenceData(fileName);
            }
            if (melmedexIdToObjectId.TranslatorLabeler == null)
            {
                melmedexIdToObjectId.TranslatorLabeler = new SpatialIOpTranslatorLabeler();
            }
            // The design's length-scale flags are passed to the translator alongside the file and
            // part.
            bool designListingIsInSmallUnits = DocumentUnitHelper.IsLengthScaleSmall(design.Context);
            bool designListingIsInLargeUnits = DocumentUnitHelper.IsLengthScaleLarge(design.Context);
            importedPart = StrideTranslator.LoadStrideSolution(fileName, importOntoThisPart, melmedexIdToObjectId, strictImport, enableIdPersistence, orig, designListingIsInSmallUnits, designListingIsInLargeUnits);

            // Naming the document, attaching import data and saving after import happen only when
            // the target part was created here. A part supplied by the caller gets none of these steps.
            if (partCreatedInside)
            {
                if (importedPart != null)
                {
                    IDocument sc_doc = importedPart.Context.Document;
                    // The document gets the final display name and an ImportData record of the
                    // source path.
                    DocManager.Instance.SetDocumentName(sc_doc, finalFileName);
                    sc_doc.ImportData = new ImportData(fileName, finalFileName);
                    // Saving goes through the caller's delegate, and only when SaveAfterImport is
                    // enabled.
                    if (UserSettings.Default.SaveAfterImport)
                    {
                        savePartDelegate(importedPart);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true when the user setting asks for external assemblies, for any of the four
        /// lightweight or featherweight import types, or when a named component is being
        /// re-imported. HeavyWeight and its aliases (ImportNormal, Import, None) return false
        /// unless componentName is non-empty.
        /// </summary>
        public static bool NeedToCreateExternalPart(DocumentImportType documentImportType, string componentName)
        {
            if (UserSettings.Default.ImportCreatesExternalAssembly)
            {
                return true;
            }
            else
            {
                if (documentImportType == DocumentImportType.ImportAsHeavyScdocAndConvertToLightWeight)
                {
                    return true;
                }
                else if (documentImportType == DocumentImportType.ImportAsLightWeight)
                {
                    return true;
                }
                else if (documentImportType == DocumentImportType.ConvertToLightWeight)
                {
                    return true;
                }
                else if (documentImportType == DocumentImportType.FeatherWeight)
                {
                    return true;
                }
                else if (ReImportingComponentAsHeavyWeight(componentName))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Creates a definition part in the design. A root part also gets its definition's usage
        /// count incremented.
        /// </summary>
        public static IPart CreateNewPart(IDesign design, bool createAsRootPart, string visibleName)
        {
            IPart part = Part.Create(design, visibleName, PartType.Definition);
            if (createAsRootPart)
            {
                ((IUsageCounted)part.Definition).UsageCount.Increment();
            }
            return part;
        }

        /// <summary>
        /// Any non-empty component name counts as a re-import.
        /// </summary>
        public static bool ReImportingComponentAsHeavyWeight(string componentName)
        {
            return !string.IsNullOrEmpty(componentName);
        }

        /// <summary>
        /// Depth-first over the document's relationships. docToPath is shared across the recursion
        /// and is both the result and the record of documents already handled.
        /// </summary>
        public static void GeneratePathsForImportedDocs(IDocument doc, string folder, IDictionary<IDocument, string> docToPath)
        {
            ICollection<DocumentRelationship> allDependents = doc.Relationships;
            foreach (DocumentRelationship relationship in allDependents)
            {
                IDocument target = relationship.Target;
                // Stub documents are skipped and are not descended into.
                if (target.IsStub)
                {
                    continue;
                }
                // A derived document is replaced by its source, so the path is planned for the
                // source.
                DerivedDocument temp = target as DerivedDocument;
                if (temp != null)
                {
                    target = temp.SourceDocument;
                }

                if (target == doc)
                {
                    continue; ///don't save path for itself
                }

                // An entry already in the map stops the walk here, which also keeps a document
                // from being processed twice.
                if (docToPath.ContainsKey(target))
                {
                    continue; ///already generated path for this file
                }

                string nativePath = DocManager.Instance.GetDocumentPath(target);
                // A document already saved as a native file gets no new path, but the recursion
                // below still descends from its folder.
                if (!FileName.IsNativeFile(nativePath)) ///a file already saved as native scdoc file needs no generated path
                {
                    // Uses the current path when there is one, and otherwise the path the document
                    // was imported from.
                    string importedPath = (string.IsNullOrEmpty(nativePath)) ? target.ImportData.Path : nativePath;
                    if (!string.IsNullOrEmpty(importedPath)) ///only files with import data get a path
                    {
                        string outputFolder;

                        string pathOfOriginalDocThatSpawedThisSubDocument = DocManager.Instance.GetDocumentPath(doc);
                        // The parent document's own location is resolved the same way, current
                        // path first and import path second.
                        string importedPathOfOriginalDocThatSpawedThisSubDocument = (string.IsNullOrEmpty(pathOfOriginalDocThatSpawedThisSubDocument)) ? doc.ImportData.Path : pathOfOriginalDocThatSpawedThisSubDocument;
                        if (string.IsNullOrEmpty(importedPathOfOriginalDocThatSpawedThisSubDocument))
                        {
                            outputFolder = folder; ///no import data for the original file, use the save as folder
                        }
                        else
                        {
                            ///compute the relative path from the original document to the imported location, and then apply it to the save as folder
                            string partialPathFromDocToImportedLocation = PathHelper.GetRelativePath(Path.GetDirectoryName(importedPathOfOriginalDocThatSpawedThisSubDocument), Path.GetDirectoryName(importedPath));
                            // Keeps the imported folder layout under the save folder. A parent
                            // imported from in\asm with a child from in\asm\sub, saved to out,
                            // places the child in out\sub.
                            outputFolder = PathHelper.ApplyRelativePath(folder, partialPathFromDocToImportedLocation);
                        }

                        nativePath = Path.Combine(outputFolder, DocManager.Instance.GetDocumentName(target)) + FileName.OblaLioFileExtension;
                        // Made unique against all paths planned so far, so two documents with the
                        // same name do not share a file.
                        nativePath = DocManager.Instance.GenerateUniquePath(nativePath, docToPath.Values);
                        docToPath[target] = nativePath;
                    }
                }

                // Recurses from the document's folder. A document with no path at all is not
                // descended into.
                if (!string.IsNullOrEmpty(nativePath))
                {
                    GeneratePathsForImportedDocs(target, Path.GetDirectoryName(nativePath), docToPath);
                }
            }
        }
    }
}
