/*
 * Loads a document package from disk, first loading the packages its relationships point to, and
 * registers each resulting document with the document manager. Each target package is found
 * through a chain of fallbacks: forced resolvers, the recorded relative and absolute paths, the
 * referencing folder, system folders, earlier replacements, remembered folders, ordinary
 * resolvers, user search folders and finally user prompts. Before a path is opened,
 * CheckForNewerAutosavedFile may swap it for a newer autosave file. Incomplete documents can later
 * be completed from their packages, and complete ones turned back into lightweight form. The
 * shared result, done set, replacement map and prompt answer persist across calls on one worker.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using OblaLio.Collections;
using OblaLio.DocumentArchive;
using OblaLio.Properties;

namespace OblaLio
{
    public partial class LoadDocumentWorker
    {
        /// <summary>
        /// Opens the package at the given path, which may first be swapped for a newer autosave,
        /// and loads it with the worker's load order. Returns null if the database cannot open the
        /// package; otherwise it returns the shared accumulated result. Restored autosave files are
        /// deleted only after the whole tree is loaded, because LoadPackage records a restored file
        /// for each package it restores, targets included.
        /// </summary>
        public virtual SaveLoadResult LoadDocument(string packagePath, out IEvalContext context)
        {
            while (true)
            {
                // Cleared first so that the out value is null when the package cannot be opened.
                context = null;

                // Resetting the answer stops a "to all" choice from an earlier call from carrying
                // into this load, while answers given during this load still apply to every target
                // it loads.
                promptResult = RestorePromptResult.Unknown;

                packagePath = CheckForNewerAutosavedFile(packagePath);

                using (IDocPackage package = database.OpenPackage(packagePath, FileMode.Open, FileAccess.Read))
                {
                    if (package == null)
                        return null;

                    Pinger.TrackedObject = package.Path;

                    context = LoadPackage(package, specialLoadOrder);
                }

                // Whether a context was produced is fed into the shared result, so an earlier
                // failure recorded during part loading stays in it.
                result.Accumulate(context != null);

                cleanRestoredFiles();

                return result;
            }
        }

        /// <summary>
        /// Deletes each autosave file recorded as restored and empties the list. A failed delete is
        /// only traced, so one locked file neither stops the remaining deletes nor fails the load.
        /// </summary>
        void cleanRestoredFiles()
        {         
            while (true)
            {
                foreach (string fileName in restoredFiles)
                {
                    try
                    {
                        File.Delete(fileName);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine("Error deleting file after restore: " + ex.Message);
                    }
                }

                restoredFiles.Clear();

                return;
            }
        }

        /// <summary>
        /// A fresh default options object is built on each access; subclasses can override it to
        /// change how part managers are created for each document.
        /// </summary>
        protected virtual SaveLoadOptions LoadOptions
        {
            get
            {
                return new SaveLoadOptions();
            }
        }

        /// <summary>
        /// Loads one package into a new document after loading every relationship target, so the
        /// new document can resolve them. A document already open at the same path is reused rather
        /// than loaded twice, except for template files, which are always loaded anew. It recurses
        /// through LoadTargetPackage, so a target's own targets load before the target does.
        /// Returns the new or reused evaluation context.
        /// </summary>
        protected virtual IEvalContext LoadPackage(IDocPackage package, DocPackagePartId[] specialLoadOrder)
        {
            string packagePath = package.Path;

            if (!FileName.IsOblaLioTemplateFile(packagePath))
            {
                // Example: if both components of an assembly reference one part at the same path,
                // the part is loaded once and the second reference gets the existing context.
                IDocument existingDoc = DocManager.Instance.GetDocument(packagePath);
                if (existingDoc != null)
                    return DocManager.Instance.GetContext(existingDoc);
            }

            Dictionary<string, IDocument> relationshipIdToTargetDoc = null;

            var rels = package.Relationships;

            // Set when any target had to be found somewhere other than its recorded place. The
            // completed document is then marked modified, so the changed relationship counts as an
            // unsaved edit.
            bool targetsChanged = false;

            if (rels.Count > 0)
            {
                // The probe runs only when background part loading is on, no special load order is
                // given and the load mode is Advanced. It looks for any target package with a
                // non-empty Blockings part, and the first one found ends the scan.
                bool backgroundLoadingOfTargets = false;
                if (PackagePartArchiverManager.UseBackgroundThread &&
                    specialLoadOrder == null &&
                    RuntimeHelper.LoadMode == LoadModeType.Advanced)
                {
                    foreach (IDocPackageRelationship rel in rels)
                    {
                        if (rel.DocumentId == Guid.Empty)
                            continue;

                        bool changed;
                        // The probe uses the same search as the real load, so a target it finds in
                        // a new place also sets targetsChanged.
                        using (IDocPackage targetPackage = LocateTargetPackage(packagePath, rel, out changed))
                        {
                            if (changed)
                                targetsChanged = true;

                            if (targetPackage == null)
                                continue;

                            using (IDocPackagePart blockings = targetPackage.GetPart(DocPackagePartId.Blockings))
                            {
                                if (blockings != null && blockings.Storages != null && blockings.Storages.Count > 0)
                                {
                                    backgroundLoadingOfTargets = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                // When a target has blockings, the targets are loaded inside a scope that sets
                // DisableBackgroundLoading. Otherwise the same loop runs with the flag left as it
                // is.
                if (backgroundLoadingOfTargets)
                {
                    using (new SetFlag(PackagePartArchiverManager.DisableBackgroundLoading, true, true))
                    {
                        // Maps a package relationship id to its loaded target document.
                        // Relationships with an empty DocumentId are skipped, so the map may hold
                        // fewer entries than its capacity.
                        relationshipIdToTargetDoc = new Dictionary<string, IDocument>(rels.Count);
                        foreach (IDocPackageRelationship rel in rels)
                        {
                            if (rel.DocumentId == Guid.Empty)
                                continue;

                            bool changed;
                            // A target that cannot be found comes back as a stub document, so the
                            // relationship still has a document to point at.
                            IEvalContext ctx = LoadTargetPackage(packagePath, rel, specialLoadOrder, out changed);
                            if (changed)
                                targetsChanged = true;

                            relationshipIdToTargetDoc[rel.Id] = ctx.Document;
                        }
                    }
                }
                else
                {
                    relationshipIdToTargetDoc = new Dictionary<string, IDocument>(rels.Count);
                    foreach (IDocPackageRelationship rel in rels)
                    {
                        if (rel.DocumentId == Guid.Empty)
                            continue;

                        bool changed;
                        IEvalContext ctx = LoadTargetPackage(packagePath, rel, specialLoadOrder, out changed);
                        if (changed)
                            targetsChanged = true;

                        relationshipIdToTargetDoc[rel.Id] = ctx.Document;
                    }
                }
            }

            // The document starts incomplete. The part manager loads parts into it, and work that
            // needs the whole document waits in WhenCompleted.
            var doc = Document.CreateIncomplete();
            // AddDocument also records the document in docsLoaded and stores its path with the
            // template flag.
            IEvalContext context = AddDocument(doc, package.Path);

            // The undo target guard is only created when the modeler environment is known. A
            // null in a using statement is allowed and is simply not disposed.
            using (ModelerEnvironment.Current != ModelerImplementation.Unknown ?
                       new UndoManager.TargetGuard((int)doc.RuntimeKey) :
                       null)
            {
                // The target map is handed over before the parts load so part loading can resolve
                // relationships to these documents. It is cleared again once the document
                // completes.
                if (relationshipIdToTargetDoc != null)
                    DocManager.Instance.SetTargetDocuments(doc, relationshipIdToTargetDoc);

                // Taken from LoadOptions so that a subclass override applies to every document
                // this worker loads.
                PackagePartArchiverManager manager = LoadOptions.CreatePartManager(doc);

                // Traces the start line now. The matching end line is written by the completion
                // callback below, not at the end of this block.
                LogStartStopTimes logLoadTimes = new LogStartStopTimes("load " + package.Path);
                result.Accumulate(manager.LoadDocument(package, false, specialLoadOrder));

                // The callback may run after this method returns, and it uses the captured
                // targetsChanged flag and target map.
                doc.WhenCompleted(a => 
                                  {
                                      logLoadTimes.Dispose();
                                      // The modified flag is cleared with reason Loaded only when
                                      // nothing changed after the root mark, so edits made during
                                      // loading stay flagged. SetModified runs after it, so a
                                      // relocated target leaves the document modified.
                                      if (!doc.AnyChangesAfterRootMark)
                                          SetInitialUndoMark(doc);
                                      if (targetsChanged)
                                          doc.SetModified();
                                      if (relationshipIdToTargetDoc != null)
                                          DocManager.Instance.ClearTargetDocuments(doc);
                                  });
            }

            // When the package is an autosave being restored, loading must finish first. The
            // document is then renamed and pointed back at its original file instead of the
            // autosave file.
            if (Autosave.Instance.IsAutosave(package.Path, null, AutosaveDirection.Restoring))
            {
                // Pushes the item that CurrentRestoringItem reads below; RemoveRestoringItem at
                // the end of this block removes it again.
                Autosave.Instance.AddRestoringItem(new AutosaveItem(package.Path, Autosave.Instance.DecodeFilename(package.Path), Autosave.Instance.GetOriginalFilename(package.Path)));
                Trace.WriteLine("Restore: Before WaitForCompleted");
                // Blocks until background loading is done, so the name and path are changed only
                // on a fully loaded document.
                BackgroundLoading.WaitForCompleted();
                Trace.WriteLine("Restore: After WaitForCompleted");

                IDocument restoredDoc = context.Document;
                // The display name is the decoded name without its extension.
                string restoredDocName = Path.GetFileNameWithoutExtension(Autosave.Instance.CurrentRestoringItem.DecodedName);

                DocManager.Instance.SetDocumentName(restoredDoc, restoredDocName);
                // With no original name the document keeps no path at all, rather than the
                // autosave file's path.
                if (string.IsNullOrEmpty(Autosave.Instance.CurrentRestoringItem.OriginalName))
                    DocManager.Instance.RemoveDocumentPath(restoredDoc);
                else
                    DocManager.Instance.SetDocumentPath(restoredDoc, Autosave.Instance.CurrentRestoringItem.OriginalName);

                // Marked modified so the restored content counts as unsaved compared with the
                // original file.
                restoredDoc.SetModified();

                Trace.WriteLine("Updated document after restore: " + Autosave.Instance.CurrentRestoringItem.OriginalName);

                // The autosave file is queued for deletion, which cleanRestoredFiles does once the
                // top-level LoadDocument finishes.
                restoredFiles.Add(Autosave.Instance.CurrentRestoringItem.FullName);

                Autosave.Instance.RemoveRestoringItem();
            }

            return context;
        }

        /// <summary>
        /// Public entry point for completion; the top document is never treated as a drawing
        /// format.
        /// </summary>
        public SaveLoadResult CompleteDocument(IDocument doc, IImportedDocumentCompleter importedDocCompleter, CompletionFilters filters, bool recursive)
        {
            return CompleteDocumentTree(doc, importedDocCompleter, filters, recursive, false);
        }

        /// <summary>
        /// Completes a document from its package, first completing its targets when recursive is
        /// set. Documents already in done are skipped. The return values of recursive calls are not
        /// checked, but failures they record through the shared result remain in it. A bool
        /// returned here becomes a SaveLoadResult through the same conversion the constructor uses.
        /// </summary>
        private SaveLoadResult CompleteDocumentTree(IDocument doc, IImportedDocumentCompleter importedDocCompleter, CompletionFilters filters, bool recursive, bool drawingFormat)
        {
            while (true)
            {
                if (done.Contains(doc))
                    return result;

                // A document that is not completable is passed to the imported-document completer
                // when the filter accepts it, and a false answer ends the call with failure.
                if (importedDocCompleter != null && !doc.IsCompletable && FilterDocument(doc, filters, drawingFormat))
                {
                    if (!importedDocCompleter.CompleteDocument(doc))
                        return false;
                }

                // A complete or non-completable document is not read from disk; only its in-memory
                // relationships are walked.
                if (doc.IsComplete || !doc.IsCompletable)
                {
                    if (recursive)
                    {
                        foreach (var rel in doc.Relationships)
                        {
                            CompleteDocumentTree(rel.Target, importedDocCompleter, filters, recursive, rel.Type == DocumentRelationshipType.DrawingFormat);
                        }
                    }
                    return result;
                }

                string packagePath = DocManager.Instance.GetDocumentPath(doc);
                // A document without a path cannot be completed from disk, and this counts as
                // success.
                if (PathHelper.IsPathEmpty(packagePath))
                    return result;

                using (IDocPackage package = database.OpenPackage(packagePath, FileMode.Open, FileAccess.Read))
                {
                    if (package == null)
                        return false;

                    // Fails when the file at the path now holds a different document, or a version
                    // other than the ones PackageMatchesDocument accepts.
                    if (!PackageMatchesDocument(package, doc))
                        return false;

                    if (recursive)
                    {
                        bool targetsChanged = false;
                        foreach (IDocPackageRelationship packageRel in package.Relationships)
                        {
                            if (packageRel.DocumentId == Guid.Empty)
                                continue;

                            // A target already given through SetTargetDocuments is used directly.
                            // Otherwise the target is loaded from disk now, with no special load
                            // order.
                            IDocument targetDoc = DocManager.Instance.GetTargetDocument(doc, packageRel.Id);
                            if (targetDoc != null)
                            {
                                CompleteDocumentTree(targetDoc, importedDocCompleter, filters, recursive, packageRel.Type == DocumentRelationshipType.DrawingFormat);
                            }
                            else
                            {
                                bool changed;
                                IEvalContext ctx = LoadTargetPackage(packagePath, packageRel, null, out changed);
                                if (changed)
                                    targetsChanged = true;
                                CompleteDocumentTree(ctx.Document, importedDocCompleter, filters, recursive, packageRel.Type == DocumentRelationshipType.DrawingFormat);
                            }
                        }

                        if (targetsChanged)
                            doc.WhenCompleted(SetModified);
                    }

                    // The filter limits only the completion of this document; its targets were
                    // already walked above regardless of it.
                    if (FilterDocument(doc, filters, drawingFormat))
                        DoCompleteDocument(doc, package);
                }

                // Added only on success. An early failure leaves the document out of done, so a
                // later call tries it again.
                done.Add(doc);
                
                return result;
            }
        }

        static void SetModified(IDocument doc)
        {
            doc.SetModified();
        }

        /// <summary>
        /// A drawing-format target depends only on the DrawingFormat flag. Otherwise, with neither
        /// piece nor assembly flag the answer is false, and with both it is true. With exactly one
        /// flag, the answer depends on whether the document has component relationships. Example:
        /// with Assembly only, an assembly gives true == true, so true, and a part gives true ==
        /// false, so false. With PiecePart only, a part gives false == false, so true.
        /// </summary>
        static bool FilterDocument(IDocument doc, CompletionFilters filters, bool drawingFormat)
        {
            if (drawingFormat)
                return (filters & CompletionFilters.DrawingFormat) != 0;

            bool checkPieces = (filters & CompletionFilters.PiecePart) != 0;
            bool checkAssemblies = (filters & CompletionFilters.Assembly) != 0;

            if (!checkPieces && !checkAssemblies)
                return false;

            if (checkPieces && checkAssemblies)
                return true;

            return checkAssemblies == DocumentHasComponentRelationships(doc);
        }

        /// <summary>
        /// Returns true at the first AssemblyComponent relationship, and false for a document with
        /// none.
        /// </summary>
        public static bool DocumentHasComponentRelationships(IDocument doc)
        {
            while (true)
            {
                foreach (DocumentRelationship rel in doc.Relationships)
                {
                    if (rel.Type == DocumentRelationshipType.AssemblyComponent)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// The package matches when its document id equals the document's and its version is either
        /// the document's current version or the PreviousVersion of the entry returned by GetTail.
        /// Example: if the package holds V1 and the in-memory document has moved to V2 with
        /// previous V1, they still match.
        /// </summary>
        private static bool PackageMatchesDocument(IDocPackage package, IDocument doc)
        {
            while (true)
            {
                if (package.DocumentId != doc.Id)
                    return false;

                Guid version = package.DocumentVersion;
                DocumentVersion headVersion = doc.VersionHistory.GetTail();

                if (version == doc.Version)
                    return true;

                if (version == headVersion.PreviousVersion)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Loads the remaining parts into the existing document, passing true where LoadPackage
        /// passes false. The cast needs the concrete Document type, or it throws
        /// InvalidCastException.
        /// </summary>
        void DoCompleteDocument(IDocument doc, IDocPackage package)
        {
            PackagePartArchiverManager manager = LoadOptions.CreatePartManager((Document)doc);
            result.Accumulate(manager.LoadDocument(package, true, null));
        }

        /// <summary>
        /// Supplies a target when no package is found. A document already open at the target's
        /// absolute path is reused; otherwise a StubDocument with the relationship's id and version
        /// is registered under that path.
        /// </summary>
        private IEvalContext CreateTargetStub(IDocPackageRelationship rel)
        {
            while (true)
            {
                IDocument targetDoc = DocManager.Instance.GetDocument(rel.TargetAbsolutePath);

                if (targetDoc != null)
                    return DocManager.Instance.GetContext(targetDoc);

                var doc = new StubDocument(rel.DocumentId, rel.DocumentVersion);

                return AddDocument(doc, rel.TargetAbsolutePath);
            }
        }

        /// <summary>
        /// Every loaded or stub document goes through here, so docsLoaded lists all documents this
        /// worker added.
        /// </summary>
        IEvalContext AddDocument(IDocument doc, string packagePath)
        {
            docsLoaded.Add(doc);
            IEvalContext context = DocManager.Instance.AddDocument(doc);
            DocManager.Instance.SetDocumentPath(doc, packagePath, FileName.IsOblaLioTemplateFile(packagePath));
            return context;
        }

        /// <summary>
        /// Marks the document unmodified with reason Loaded.
        /// </summary>
        private static void SetInitialUndoMark(IDocument doc)
        {
            doc.ClearModified(ClearModifiedReason.Loaded);
        }

        /// <summary>
        /// A missing target becomes a stub, and a found one is loaded recursively through
        /// LoadPackage. The located package is disposed as soon as LoadPackage returns.
        /// </summary>
        private IEvalContext LoadTargetPackage(string packagePath, IDocPackageRelationship rel, DocPackagePartId[] specialLoadOrder, out bool targetChanged)
        {
            IEvalContext result;
            using (IDocPackage package = LocateTargetPackage(packagePath, rel, out targetChanged))
            {
                if (package == null)
                    result = CreateTargetStub(rel);
                else
                    result = LoadPackage(package, specialLoadOrder);
            }

            return result;
        }

        /// <summary>
        /// For a non-native drawing format file, a native file at the matching native path is
        /// preferred, but only when its document id matches the relationship. Otherwise, and for
        /// every other relationship type, the given path is opened after the autosave check. An
        /// empty name gives null. The caller owns the returned package and must dispose it.
        /// </summary>
        internal IDocPackage OpenPreferredTargetPackage(IDocPackageDatabase db, IDocPackageRelationship rel, string pkgFileName)
        {
            if (String.IsNullOrEmpty(pkgFileName))
                return null;

            if (rel.Type == DocumentRelationshipType.DrawingFormat)
            {
                if (!FileName.IsNativeFile(pkgFileName))
                {
                    // non-native drawing format template
                    // try for native equivalent, with same document Id, fail back to original file name
                    string nativeFileName = FileName.MakeNativeFilePath(pkgFileName);
                    IDocPackage nativeFile = db.OpenPackage(nativeFileName, FileMode.Open, FileAccess.Read);
                    if (nativeFile != null)
                    {
                        Trace.WriteLine("Resolving reference to non-native drawing format document " + pkgFileName);
                        // A native file with a different document id is disposed rather than
                        // returned, and the given file name is used instead.
                        if (nativeFile.DocumentId == rel.DocumentId)
                        {
                            Trace.WriteLine("...using native drawing format reference document " + nativeFile.Path);
                            return nativeFile;
                        }
                        Trace.WriteLine("...discarding Native Drawing format template file " + nativeFileName + " as it does not match expected non-native template document Id.");
                        // discard native file with wrong DocId
                        nativeFile.Dispose();
                    }
                }
            }

            // The autosave check applies only to this fallback path, not to the native file above.
            string packagePath = CheckForNewerAutosavedFile(pkgFileName);
            return db.OpenPackage(packagePath, FileMode.Open, FileAccess.Read);
        }

        /// <summary>
        /// Each fallback is tried only when the earlier ones found nothing. targetChanged is set
        /// when the package came from a remembered folder or from the user, and the
        /// original-to-found mapping is then stored so later relationships to the same original
        /// reuse it. Returns null for a self-reference or when nothing is found. A package with a
        /// mismatched id is returned only when SearchForCorrectDocument says to keep it.
        /// </summary>
        private IDocPackage LocateTargetPackage(string packagePath, IDocPackageRelationship rel, out bool targetChanged)
        {
            targetChanged = false;

            IDocPackage package = null;

            string relPath;

            // Forced resolvers override every path search, while the others are used only after
            // the built-in searches fail.
            LazyList<IFileLoadResolver> resolvers = new LazyList<IFileLoadResolver>();
            LazyList<IFileLoadResolver> forceResolvers = new LazyList<IFileLoadResolver>();
            foreach (IFileLoadResolver resolver in DocManager.Instance.FileLoadResolvers)
            {
                if (resolver.Force)
                    forceResolvers.Add(resolver);
                else
                    resolvers.Add(resolver);
            }

            string dir = Path.GetDirectoryName(packagePath);

            string pathRel = rel.TargetRelativePath;
            // A relative path is combined with the referencing package's folder and simplified.
            // With no relative path, the absolute one is used as it is.
            if (PathHelper.IsPathEmpty(pathRel))
            {
                relPath = rel.TargetAbsolutePath;
            }
            else
            {
                relPath = PathHelper.Simplify(Path.Combine(dir, pathRel));
            }

            // A relationship that points back at the referencing package returns null, which
            // LoadTargetPackage turns into a stub, so the package is never loaded inside itself.
            // The comparison is plain string equality.
            if (relPath == packagePath)
                return null;

            // With any forced resolver, the last non-null answer wins. If all answers are null,
            // the method returns null without trying any other search.
            if (forceResolvers.Any())
            {
                string externalTarget = rel.TargetAbsolutePath;
                string forcedPath = null;
                foreach (IFileLoadResolver resolver in forceResolvers)
                {
                    string candidatePath = resolver.ResolvePath(packagePath, externalTarget);
                    if (candidatePath != null)
                        forcedPath = candidatePath;
                }
                if (forcedPath == null)
                    return null;

                forcedPath = CheckForNewerAutosavedFile(forcedPath);
                package = database.OpenPackage(forcedPath, FileMode.Open, FileAccess.Read);
                return package;
            }

            // try for preferred target type version in directory
            // e.g. requested 'foo.scdrw', get 'foo.scdrw', find 'foo$drawing.scdoc'
            package = OpenPreferredTargetPackage(database, rel, relPath);

            // Following block added to handle relationships to Autosave files.
            // They should always be resolvable if they are targets. But the target is normally
            // saved with the original file name in the relationship.
            if (package == null && Autosave.Instance.IsAutosave(relPath, null, AutosaveDirection.Restoring))
            {
                // Maps an autosave path in the relationship to its original file name, which is
                // opened without an autosave check.
                string originalFileName = Autosave.Instance.GetOriginalFilename(relPath);
                package = database.OpenPackage(originalFileName, FileMode.Open, FileAccess.Read);
            }

            // maybe the file was moved to the same folder -- try that now
            if (package == null)
            {
                // Tries the target's file name in the referencing package's own folder.
                string siblingPath = Path.Combine(dir, Path.GetFileName(rel.TargetAbsolutePath));
                package = OpenPreferredTargetPackage(database, rel, siblingPath);
            }

            // see if the exact path with file name is where we expect it to be.
            if (package == null)
            {
                package = OpenPreferredTargetPackage(database, rel, rel.TargetAbsolutePath);
            }

            // Didn't find it where expected - search target paths now
            if (package == null)
            {
                string fileName = Path.GetFileName(rel.TargetAbsolutePath);
                // Only drawing-format relationships have a system search path, so for other types
                // this loop does nothing.
                foreach (string folder in GetSystemSearchPath(rel.Type))
                {
                    string filePath = Path.Combine(folder, fileName);
                    package = OpenPreferredTargetPackage(database, rel, filePath);
                    if (package != null)
                        break;
                }
            }

            // did not open target package, or not a match and target has been replaced
            if (package == null || (package.DocumentId != rel.DocumentId))
            {
                // A replacement stored earlier for the same original absolute path is used both
                // when the package is missing and when its id does not match. A mismatched package
                // is disposed first.
                string replacementPath;
                if (originalsToReplacements.TryGetValue(rel.TargetAbsolutePath, out replacementPath))
                {
                    // found a matching package that we replaced, use it
                    if (package != null)
                        package.Dispose();

                    replacementPath = CheckForNewerAutosavedFile(replacementPath);
                    package = database.OpenPackage(replacementPath, FileMode.Open, FileAccess.Read);
                }
            }

            // previousPaths holds file paths of packages the user picked, so GetDirectoryName
            // gives their folders. Only a package with a matching id is kept, and finding one sets
            // targetChanged.
            if (package == null)
            {
                // try remembered search directories
                foreach (string prevDir in previousPaths)
                {
                    string siblingPath = Path.Combine(Path.GetDirectoryName(prevDir),
                                                      Path.GetFileName(rel.TargetAbsolutePath));
                    package = OpenPreferredTargetPackage(database, rel, siblingPath);
                    if (package != null)
                    {
                        if (package.DocumentId == rel.DocumentId)
                        {
                            targetChanged = true;
                            break;
                        }

                        // id mismatch, keep looking
                        package.Dispose();
                        package = null;
                    }
                }
            }

            // As with forced resolvers, the last non-null answer wins. If all answers are null,
            // the method returns null and skips the user folders and prompts.
            if (package == null && resolvers.Any())
            {
                string externalTarget = rel.TargetAbsolutePath;
                string resolvedPath = null;
                foreach (IFileLoadResolver resolver in resolvers)
                {
                    string candidatePath = resolver.ResolvePath(packagePath, externalTarget);
                    if (candidatePath != null)
                        resolvedPath = candidatePath;
                }
                if (resolvedPath == null)
                    return null;

                resolvedPath = CheckForNewerAutosavedFile(resolvedPath);
                package = database.OpenPackage(resolvedPath, FileMode.Open, FileAccess.Read);
            }

            // Searches the support folders that exist on disk, only when the user setting allows
            // it.
            if (package == null && UserSettings.Default.SearchSpecialFolders)
            {
                // Special case: use any search path specified by the user
                foreach (string folder in SupportFileSearchPath)
                {
                    string filePath = Path.Combine(folder, Path.GetFileName(rel.TargetAbsolutePath));
                    package = OpenPreferredTargetPackage(database, rel, filePath);
                    if (package != null)
                        break;
                }
            }

            // Searches the symbol folders under the same setting.
            if (package == null && UserSettings.Default.SearchSpecialFolders)
            {
                // Special case: use any Symbols search path specified by the user
                foreach (string folder in UserSettings.Default.SymbolFileSearchPath)
                {
                    string filePath = Path.Combine(folder, Path.GetFileName(rel.TargetAbsolutePath));
                    package = OpenPreferredTargetPackage(database, rel, filePath);
                    if (package != null)
                        break;
                }
            }

            // Loops until a package with a matching id is found, the user gives up, or the
            // subclass keeps a mismatch. With the base defaults, a missing package ends as null,
            // and a mismatched one is disposed and the loop runs again, which then ends with null.
            while (package == null || (package.DocumentId != rel.DocumentId))
            {
                if (package == null)
                {
                    // allow user to manually find file
                    if (!AskFileNotFound(relPath))
                        break;

                    // The base version returns an empty path, which ends the loop.
                    string newTarget = FindMissingPackage(relPath, rel.DocumentId, rel.DocumentVersion);
                    if (PathHelper.IsPathEmpty(newTarget))
                        break;

                    // Avoid file load loops.  Rare, but can happen if package name
                    // has changed recently on disk.
                    if (PathHelper.EqualPaths(packagePath, newTarget))
                        continue;
                    newTarget = CheckForNewerAutosavedFile(newTarget);
                    package = database.OpenPackage(newTarget, FileMode.Open, FileAccess.Read);
                }

                if (package != null)
                {
                    if (package.DocumentId != rel.DocumentId)
                    {
                        // True disposes the mismatched package and asks again; false keeps it and
                        // returns it.
                        if (SearchForCorrectDocument(package.Path))
                        {
                            package.Dispose();
                            package = null;
                        }
                        else
                            break;
                    }
                    else
                    {
                        // The folder of a package the user picked is remembered when the setting
                        // is on, so the search of remembered folders above finds later targets
                        // there.
                        targetChanged = true;
                        if (UserSettings.Default.FileSettings.RememberMissingFileDirectories)
                            previousPaths.Add(package.Path);
                        break;
                    }
                }
            }

            // targetChanged is only set where package is non-null. The stored mapping lets later
            // relationships with the same original path open the replacement without prompting.
            if (targetChanged)
            {
                originalsToReplacements.Add(rel.TargetAbsolutePath, package.Path);
            }

            return package;
        }

        /// <summary>
        /// Returns an autosave file's path in place of targetPath when its original is targetPath,
        /// it was written later, and the user agrees or has already answered "Yes to all". Nothing
        /// is checked for a viewer license, with autosave off, while the journal runs, after "No to
        /// all", or when the file is absent. Example: a target written at 10:00 with an autosave
        /// from 10:05 prompts, Yes returns the autosave, and No goes on through the remaining
        /// autosaves.
        /// </summary>
        string CheckForNewerAutosavedFile(string targetPath)
        {
            while (true)
            {
                if (License.Instance.IsViewer)
                    return targetPath;

                if (!UserSettings.Default.Autosave)
                    return targetPath;

                // In the middle of restoring, don't need to check for newer autosaves.
                // The plan is that user has deliberately chosen not to restore, to save all at once.
                if (Autosave.Instance.IsJournalRunning)
                    return targetPath;

                // A "No to all" from an earlier prompt in this load skips every later check.
                if (promptResult == RestorePromptResult.NoToAll)
                    return targetPath;

                if (!File.Exists(targetPath))
                    return targetPath;

                // Refreshes the autosave file list before scanning it.
                Autosave.Instance.LoadAutosaveFileInfo();

                DateTime saved = new FileInfo(targetPath).LastWriteTime;
                Console.Write(saved);

                string targetFileName = Path.GetFileName(targetPath);

                foreach (FileInfo file in Autosave.Instance.AutosaveFiles)
                {
                    // The match is exact string equality between the recorded original name and
                    // targetPath.
                    if (Autosave.Instance.GetOriginalFilename(file.FullName) == targetPath)
                    {
                        DateTime autoSaveWriteTime = file.LastWriteTime;
                        if (autoSaveWriteTime > saved)
                        {
                            // Prompt to restore the autosave file
                            if (promptResult == RestorePromptResult.YesToAll)
                                return file.FullName;
                            string prompt = string.Format(Resources.NewerAutosave,
                                                          targetFileName,
                                                          autoSaveWriteTime.ToShortTimeString(),
                                                          autoSaveWriteTime.ToShortDateString());
                            // The answer is kept in the field so later calls in the same load
                            // honour "Yes to all" or "No to all". The prompt is told whether more
                            // than one autosave file exists.
                            promptResult = PromptForRestore(prompt, Autosave.Instance.NumberOfAutosaveFiles > 1);
                            if (promptResult == RestorePromptResult.Yes || promptResult == RestorePromptResult.YesToAll)
                                return file.FullName;
                        }
                    }
                }

                return targetPath;
            }
        }

        /// <summary>
        /// The base version never searches and returns an empty path. A subclass returns the path
        /// the user chose.
        /// </summary>
        protected virtual string FindMissingPackage(string targetPath, Guid docId, Guid docVersion)
        {
            return string.Empty;
        }

        /// <summary>
        /// The base version always discards a package with a mismatched id.
        /// </summary>
        protected virtual bool SearchForCorrectDocument(string targetPath)
        {
            return true;
        }

        /// <summary>
        /// The base version never asks, so a missing target becomes a stub.
        /// </summary>
        protected virtual bool AskFileNotFound(string targetPath)
        {
            return false;
        }

        /// <summary>
        /// The base version answers No, so without an override no autosave is ever restored.
        /// </summary>
        protected virtual RestorePromptResult PromptForRestore(string prompt, bool multipleFiles)
        {
            return RestorePromptResult.No;
        }

        /// <summary>
        /// Each of these search paths is a new list: the existing support folders followed by the
        /// folder for that file kind, which is not checked for existence.
        /// </summary>
        public static ICollection<string> DrawingFormatSearchPath
        {
            get
            {
                List<string> result = new List<string>(SupportFileSearchPath);
                result.AddUnique(UserSettings.Default.FileSettings.DrawingFormatsFolder);
                return result;
            }
        }

        public static ICollection<string> BendTableSearchPath
        {
            get
            {
                List<string> result = new List<string>(SupportFileSearchPath);
                result.AddUnique(UserSettings.Default.FileSettings.BendTableFolder);
                return result;
            }
        }

        public static ICollection<string> ThreadTableSearchPath
        {
            get
            {
                List<string> result = new List<string>(SupportFileSearchPath);
                result.AddUnique(UserSettings.Default.FileSettings.ThreadTableFolder);
                return result;
            }
        }

        public static ICollection<string> HoleTableSearchPath
        {
            get
            {
                List<string> result = new List<string>(SupportFileSearchPath);
                result.AddUnique(UserSettings.Default.FileSettings.HoleTableFolder);
                return result;
            }
        }

        public static ICollection<string> DrillSizeTableSearchPath
        {
            get
            {
                List<string> result = new List<string>(SupportFileSearchPath);
                result.AddUnique(UserSettings.Default.FileSettings.DrillSizeTableFolder);
                return result;
            }
        }

        public static ICollection<string> BeamProfileSearchPath
        {
            get
            {
                List<string> result = new List<string>(SupportFileSearchPath);
                result.AddUnique(UserSettings.Default.FileSettings.BeamProfilesFolder);
                return result;
            }
        }

        /// <summary>
        /// Keeps only the entries for which Directory.Exists is true.
        /// </summary>
        static IEnumerable<string> SupportFileSearchPath
        {
            get
            {
                return UserSettings.Default.FileSettings.SupportFileSearchPath.Filter<string>().Filter(Directory.Exists);
            }
        }

        /// <summary>
        /// Only drawing-format relationships get a system search path; every other type gets an
        /// empty collection.
        /// </summary>
        protected static ICollection<string> GetSystemSearchPath(string relationshipType)
        {
            if (relationshipType == DocumentRelationshipType.DrawingFormat)
                return DrawingFormatSearchPath;

            return EmptyCollection<string>.Default;
        }

        // EXTRACT BEGIN -- Don't remove this line!

        public static String OblaLioCommonAppDataFolder
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\OblaLio";
            }
        }

        public static String OblaLioLibraryFolder
        {
            get
            {
                // The library folder comes from the install-directory environment variable. When
                // it is unset the result is empty, and the library materials folder is then just
                // the "\Materials" suffix.
                string installFolder = Environment.GetEnvironmentVariable("OBLALIOINSTALLDIR");
                if (!string.IsNullOrEmpty(installFolder))
                    return installFolder + @"\library";

                return String.Empty;
            }
        }

        public static String OblaLioLibraryMaterialsFolder
        {
            get
            {
                return OblaLioLibraryFolder + @"\Materials";
            }
        }

        public static String OblaLioCommonAppDataMaterialsFolder
        {
            get
            {
                return OblaLioCommonAppDataFolder + @"\Materials";
            }
        }

        public static String OblaLioCustomMaterialsFolder
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\OblaLio\Materials";
            }
        }

        public static String OblaLioCustomMaterialsPath
        {
            get
            {
                return OblaLioCustomMaterialsFolder + @"\Custom.xml";
            }
        }

        /// <summary>
        /// The order is library materials, common materials, the common data root and per-user
        /// custom materials, followed by the existing support folders. The first four are not
        /// checked for existence.
        /// </summary>
        public static ICollection<string> OblaLioLibraryMaterialsSearchPaths
        {
            get
            {
                List<string> result = new List<string>(new [] { OblaLioLibraryMaterialsFolder,
                                                                OblaLioCommonAppDataMaterialsFolder,
                                                                OblaLioCommonAppDataFolder,
                                                                OblaLioCustomMaterialsFolder
                                                              });
                result.AddRange(SupportFileSearchPath);
                return result;
            }
        }

        // EXTRACT END -- Don't remove this line!

        public enum RestorePromptResult
        {
            Yes,
            No,
            YesToAll,
            NoToAll,
            /// <summary>
            /// Each LoadDocument call starts with this value, meaning no answer has been given yet.
            /// </summary>
            Unknown
        }

        /// <summary>
        /// Among the document's in-memory relationships with the same type and target id, returns
        /// the first target whose version matches the package version or the previous version of
        /// its tail. Failing that, it returns the last target whose path contains the relative path
        /// minus its first character, or null if there is none.
        /// </summary>
        private static IDocument FindTargetDocument(IDocument doc, IDocPackageRelationship packageRel)
        {
            while (true)
            {
                IDocument result = null;
                foreach (var rel in doc.Relationships)
                {
                    if (rel.Type != packageRel.Type)
                        continue;

                    var targetDoc = rel.Target;
                    if (targetDoc.Id != packageRel.DocumentId)
                        continue;

                    Guid version = packageRel.DocumentVersion;
                    DocumentVersion headVersion = targetDoc.VersionHistory.GetTail();

                    if (version == targetDoc.Version)
                        return targetDoc;

                    if (version == headVersion.PreviousVersion)
                        return targetDoc;

                    string pathRel = packageRel.TargetRelativePath;
                    if (string.IsNullOrEmpty(pathRel))
                        continue;

                    string tdocPath = DocManager.Instance.GetDocumentPath(targetDoc);
                    if (string.IsNullOrEmpty(tdocPath))
                        continue;

                    // Substring(1) drops the first character of the relative path; an empty path
                    // never reaches here because of the check above.
                    if (tdocPath.Contains(pathRel.Substring(1)))
                        result = targetDoc;
                }

                return result;
            }
        }

        /// <summary>
        /// Acts only on a complete document with a path and a package that opens. After converting
        /// it, the target map is rebuilt from targets already in memory, without loading anything
        /// from disk, and stays registered until the document completes again.
        /// </summary>
        public void ConvertToLightweight(IDocument doc)
        {
            if (!doc.IsComplete)
                return;

            string packagePath = DocManager.Instance.GetDocumentPath(doc);
            if (String.IsNullOrEmpty(packagePath))
                return;

            using (IDocPackage package = database.OpenPackage(packagePath, FileMode.Open, FileAccess.Read))
            {
                if (package == null)
                    return;

                doc.ConvertToLightweight(true);

                Dictionary<string, IDocument> relationshipIdToTargetDoc = null;
                var rels = package.Relationships;
                if (rels.Count > 0)
                {
                    relationshipIdToTargetDoc = new Dictionary<string, IDocument>(rels.Count);
                    foreach (IDocPackageRelationship rel in rels)
                    {
                        if (rel.DocumentId == Guid.Empty)
                            continue;

                        // A relationship with no matching in-memory target is simply left out of
                        // the map.
                        IDocument target = FindTargetDocument(doc, rel);

                        if (target != null)
                        {
                            relationshipIdToTargetDoc[rel.Id] = target;
                        }
                    }
                }

                if (relationshipIdToTargetDoc != null)
                    DocManager.Instance.SetTargetDocuments(doc, relationshipIdToTargetDoc);

                doc.WhenCompleted(a =>
                                  {
                                      // Once my document is complete, the targets are no longer needed,
                                      // as haulers to my doc will always find their own targets asynchronously
                                      if (relationshipIdToTargetDoc != null)
                                          DocManager.Instance.ClearTargetDocuments(doc);

                                      // clear modified -- undo mark is already set
                                      doc.ClearModified(ClearModifiedReason.Loaded);
                                  });
            }
        }
    }
}
