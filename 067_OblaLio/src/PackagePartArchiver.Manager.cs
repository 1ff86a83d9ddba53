using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Properties;
using System.Diagnostics;
using System;
using System.Xml;
using System.IO;
using System.Threading;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// Used to save and load data from a part in an OPC document.
    /// </summary>
    public class PackagePartArchiverManager
    {
        /// <summary>
        /// an event that will be raised when a "Save" is about to occur so that add-ins
        /// can be notified and add their DocPackageParts
        /// </summary>
        public static event ArchiversRequestedHandler ArchiversRequested;
        /// <summary>
        /// A method type for the ArchiversRequested event
        /// </summary>
        public delegate ICollection<PackagePartArchiver> ArchiversRequestedHandler(PackagePartArchiverManager manager);

        private readonly Document doc;
        private Document deserializedDoc;
        private readonly PackagePartArchiver[] archivers;

        /// <summary>
        /// A slot for each part id; the archivers of the document's own parts (built only here: the main
        /// document archiver's constructor is internal) and those the ArchiversRequested handlers give are
        /// registered first, then those of the subclass.
        /// </summary>
        public PackagePartArchiverManager(Document doc)
        {
            this.doc = doc;
            int count = 0;
            foreach (DocPackagePartId id in Enum.GetValues(typeof(DocPackagePartId)))
                count = Math.Max(count, (int)id + 1);
            archivers = new PackagePartArchiver[count];
            RegisterArchiver(new SchemaArchiver(this));
            RegisterArchiver(new LockBoxArchiver(this));
            RegisterArchiver(new ForeignArchiver(this));
            RegisterArchiver(new VersionHistoryArchiver(this));
            RegisterArchiver(new MainDocumentArchiver(this));
            RegisterArchiver(new LightweightDocumentArchiver(this));
            RegisterArchiver(new DocumentCompletionPlaceholderArchiver(this));
            RegisterArchiver(new AppPropertiesArchiver(this));
            RegisterArchiver(new CorePropertiesArchiver(this));
            RegisterArchiver(new CustomPropertiesArchiver(this));

            ArchiversRequestedHandler requested = ArchiversRequested;
            if (requested == null)
                return;
            foreach (ArchiversRequestedHandler handler in requested.GetInvocationList())
            {
                ICollection<PackagePartArchiver> requestedArchivers = handler(this);
                if (requestedArchivers == null)
                    continue;
                foreach (PackagePartArchiver archiver in requestedArchivers)
                    RegisterArchiver(archiver);
            }
        }

        /// <summary>
        /// Filled only through the property setter, which copies the values into a new dictionary.
        /// </summary>
        private IDictionary<System.Guid, int> highestSavedFromReleaseVersionTableOriginal;
        /// <summary>
        /// The original document's highestSavedFromReleaseVersionTable
        /// </summary>
        public IDictionary<System.Guid, int> HighestSavedFromReleaseVersionTableOriginal
        {
            get { return highestSavedFromReleaseVersionTableOriginal; }
            set
            {
                // Copies into a fresh dictionary so later changes to the caller's table do not
                // show here; a null value gives an empty table, never null.
                highestSavedFromReleaseVersionTableOriginal = new Dictionary<Guid, int>();
                if (value != null)
                    DictionaryHelper.AddRange(highestSavedFromReleaseVersionTableOriginal, value);
            }
        }

        /// <summary>
        /// Parts are saved in this order; parts not listed here, such as LightweightDocument, are
        /// never saved even when an archiver is registered for them.
        /// </summary>
        static readonly DocPackagePartId[] saveOrder = new DocPackagePartId[] {
            DocPackagePartId.Schema,
            DocPackagePartId.LockBox,
            DocPackagePartId.Foreign,
            DocPackagePartId.AppProperties,
            DocPackagePartId.VersionHistory,
            DocPackagePartId.RefImage,
            DocPackagePartId.CustomImage,
            DocPackagePartId.SpecialResults,
            DocPackagePartId.DiscoMetaData,
            DocPackagePartId.MainDocument,
            DocPackagePartId.LightweightBodyGeometry,
            DocPackagePartId.SubDBodyGeometry,
            DocPackagePartId.BodyGeometry,
            DocPackagePartId.ThreadBodyGeometry,
            DocPackagePartId.PartBodyGeometry,
            DocPackagePartId.PartThreadBodyGeometry,
            DocPackagePartId.ThreadShellGeometry,
            DocPackagePartId.CoreProperties,
            DocPackagePartId.CustomProperties,
            DocPackagePartId.Blockings,
            DocPackagePartId.MelmedexModelingIntegration,
            DocPackagePartId.MelmedexMeshingIntegration,
            DocPackagePartId.BodyFacets,
            DocPackagePartId.HiddenLines,
            DocPackagePartId.RenderLists,
            DocPackagePartId.Windows,
            DocPackagePartId.DocThumbnail,
            DocPackagePartId.SheetThumbnail,
            DocPackagePartId.Replay,
            DocPackagePartId.Addin,
            DocPackagePartId.PersistenceMap
        };

        /// <summary>
        /// HACK: do not call this method (it's for hacking into the load logic)
        /// </summary>
        public Document Document => doc;

        /// <summary>
        /// HACK: do not set this (it's for hacking into the load logic)
        /// </summary>
        public Document DeserializedDocument
        {
            get
            {
                return deserializedDoc;
            }
            internal set
            {
                deserializedDoc = value;
            }
        }

        /// <summary>
        /// updates the Document with the contents of the DeserializedDocument
        /// </summary>
        public void CompleteDocument()
        {
            // Assumes deserializedDoc has been set; the load paths call this only after checking
            // IsCompletable.
            doc.AssignCompleteContents(deserializedDoc, true);
        }

        /// <summary>
        /// Registers a <see cref="PackagePartArchiver"/> with this
        /// <see cref="PackagePartArchiverManager"/>.  This tells this
        /// document manager what the archiver is responsible for
        /// serializing and deserializing.
        /// </summary>
        /// <param name="archiver">
        /// The <see cref="PackagePartArchiver"/> being registered
        /// with this <see cref="PackagePartArchiverManager"/>.
        /// </param>
        protected void RegisterArchiver(PackagePartArchiver archiver)
        {
            // The part id is used as an array index, so archivers must be large enough for every
            // DocPackagePartId value.
            int index = (int)archiver.Id;
            // Only one archiver per part id is allowed; in release builds a second registration
            // silently replaces the first.
            System.Diagnostics.Debug.Assert(archivers[index] == null, $"Archiver {archiver.Id} already exists");
            archivers[index] = archiver;
        }

        /// <summary>
        /// Yields archivers in the given order and skips ids with no registered archiver; the
        /// sequence is lazy, so it reads the array while it is being walked.
        /// </summary>
        private IEnumerable<PackagePartArchiver> GetRegisteredArchivers(DocPackagePartId[] order)
        {
            foreach (DocPackagePartId id in order)
            {
                PackagePartArchiver archiver = archivers[(int)id];
                if (archiver != null)
                    yield return archiver;
            }
        }

        /// <summary>
        /// Called after the document has been saved.  Overriding this is
        /// a method to do cleanup.
        /// </summary>
        protected virtual void OnDocumentSaved(IDocPackage package)
        {
        }

        /// <summary>
        /// A null parts collection saves every registered part; otherwise only the listed ids are
        /// saved. CurrentDocPackage is set for the archivers and always cleared in finally.
        /// </summary>
        private void ExecuteSaveActions(IDocPackage package, ICollection<DocPackagePartId> parts = null)
        {
            DocPackage.CurrentDocPackage = package;
            try
            {
                foreach (PackagePartArchiver archiver in GetRegisteredArchivers(saveOrder))
                {
                    try
                    {
                        // The filter and the skips sit inside the try, so a failure while checking
                        // one part is handled the same way as a failed save.
                        if (parts != null && !parts.Contains(archiver.Id))
                            continue;
                        if (!archiver.HasContentsToSave)
                            continue;
                        IDocPackagePart part = package.GetPart(archiver.Id);
                        if (part == null)
                            continue;
                        Pinger.Ping();
                        // The part is disposed even when Save throws.
                        using (part)
                        using (new SetStringValue(XmlSerializationDebugHelper.CurrentDebugSerializationFileName, package.Path))
                        {
                            archiver.Save(part);
                        }
                    }
                    catch (Exception e)
                    {
                        string message = string.Format("Failed to save part {0} of file", archiver.Id);
                        Trace.WriteLine(package.Path, message);
                        Trace.WriteLine(string.Format("{0}: {1}", e.GetType().Name, e.Message), "Reason");
                        Trace.WriteLine(e.StackTrace, "Stack");

                        // Required parts and out-of-memory failures stop the whole save; any other
                        // part failure is only traced, and the loop goes on to the next part.
                        if (archiver.IsRequired || e is OutOfMemoryException)
                        {
                            if (RuntimeHelper.Current == RuntimeEnvironment.Service)
                            {
                                // On a service the failure is also recorded for the user, because
                                // the trace alone would not reach them.
                                SerializationError.Add(String.Format(Resources.FileSaveError, package.TargetPath), StatusMessageType.Error);
                            }
                            throw new SaveLoadException(Resources.FailedToSaveDocument, package, e);
                        }
                        else if (archiver.Id == DocPackagePartId.DiscoMetaData)
                        {
                            SerializationError.Add(String.Format(Resources.SomePhysicsInformationWasNotSaved, package.TargetPath), StatusMessageType.Warning);
                        }
                    }
                }

                // Called only when no required part failed, because any such failure throws before
                // this point.
                OnDocumentSaved(package);
            }
            finally
            {
                DocPackage.CurrentDocPackage = null;
            }
        }

        /// <summary>
        /// Save the package
        /// </summary>
        public void SaveDocument(IDocPackage package)
        {
            Argument.IsNotNull("package", package);
            ExecuteSaveActions(package);
        }

        /// <summary>
        /// Save the package parts specified
        /// </summary>
        public void SaveDocument(IDocPackage package, ICollection<DocPackagePartId> parts)
        {
            Argument.IsNotNull("package", package);
            ExecuteSaveActions(package, parts);
        }


        /// <summary>
        /// First foreground phase; the LightweightOnlyLoadOrder slice depends on
        /// LightweightDocument staying in this list.
        /// </summary>
        private static readonly DocPackagePartId[] ForegroundLoadOrderPart1 = new DocPackagePartId[] {
            DocPackagePartId.Schema,
            DocPackagePartId.AppProperties,
            DocPackagePartId.VersionHistory,
            DocPackagePartId.LightweightDocument,
            DocPackagePartId.BodyFacets,
            DocPackagePartId.SpecialResults,
            DocPackagePartId.MelmedexModelingIntegration,
            DocPackagePartId.MelmedexMeshingIntegration,
            DocPackagePartId.Blockings
        };

        /// <summary>
        /// The load order used to load the document on a background thread.
        /// </summary>
        public static readonly DocPackagePartId[] BackgroundLoadOrder = new DocPackagePartId[] {
            DocPackagePartId.RefImage,
            DocPackagePartId.CustomImage,
            DocPackagePartId.MainDocument,
            DocPackagePartId.LightweightBodyGeometry,
            DocPackagePartId.SubDBodyGeometry,
            DocPackagePartId.BodyGeometry,
            DocPackagePartId.ThreadBodyGeometry,
            DocPackagePartId.ThreadShellGeometry,
            DocPackagePartId.PartBodyGeometry,
            DocPackagePartId.PartThreadBodyGeometry,
            DocPackagePartId.CoreProperties,
            DocPackagePartId.CustomProperties,
            DocPackagePartId.DocumentCompletionPlaceholder,
            DocPackagePartId.LockBox,
            DocPackagePartId.Foreign
        };

        /// <summary>
        /// HACK: exposed only for the helpviewer.
        /// </summary>
        public static bool UseBackgroundThread
        {
            // Any one of the debug flag, recovery mode or legacy behavior turns background loading
            // off before the user setting is checked.
            get
            {
                if (DisableBackgroundLoading) return false;

                if (Options.Default.EnableRecoveryModeWhenLoadingDocument)
                    return false;

                // Use the foreground thread with the legacy behavior.
                if (LegacyBehavior.IsLegacy(1.108))
                    return false;

                return (UserSettings.Default.UseBackgroundLoading);
            }
        }

        /// <summary>
        /// Background loading needs a RenderLists part with a default storage; autosave restores
        /// always load in the foreground.
        /// </summary>
        private static bool PackageSupportsBackgroundLoading(IDocPackage package)
        {
            // This causes problems in Delivery-NormalUser #11288.
            // We are not sure why and we are not sure if we should even keep this check.
            // I am not removing it for now since it might be protecting a scenario we
            // don't know about and it's also needed to avoid regressing the fix for #8982.
            if (Autosave.Instance.IsAutosave(package.TargetPath, null, AutosaveDirection.Restoring))
                return false;

            // The part is disposed after the check; the storage lookup passes false.
            using (IDocPackagePart part = package.GetPart(DocPackagePartId.RenderLists))
                return ((part != null) && (part.GetStorage(string.Empty, false) != null));
        }


        /// <summary>
        /// Second foreground phase, loaded after the background parts in TotalLoadOrder.
        /// </summary>
        private static readonly DocPackagePartId[] ForegroundLoadOrderPart2 = new DocPackagePartId[] {
            DocPackagePartId.HiddenLines,
            DocPackagePartId.RenderLists,
            DocPackagePartId.Windows,
            DocPackagePartId.DocThumbnail,
            DocPackagePartId.SheetThumbnail,
            DocPackagePartId.Replay,
            DocPackagePartId.Addin,
            DocPackagePartId.PersistenceMap,
            DocPackagePartId.DiscoMetaData
        };

        /// <summary>
        /// The complete list of parts, in an order, that will maximize loading performance
        /// </summary>
        public static readonly DocPackagePartId[] TotalLoadOrder = ArrayHelper.Concatenate(new DocPackagePartId[][] {
            ForegroundLoadOrderPart1,
            BackgroundLoadOrder,
            ForegroundLoadOrderPart2
        });

        /// <summary>
        /// HACK: exposed only for the helpviewer.
        /// </summary>
        public static readonly DocPackagePartId[] LightweightOnlyLoadOrder = ArrayHelper.Slice(ForegroundLoadOrderPart1, 0, ArrayHelper.IndexOf(ForegroundLoadOrderPart1, DocPackagePartId.LightweightDocument) + 1);

        /// <summary>
        /// HACK: exposed only for the helpviewer.
        /// </summary>
        public static readonly DocPackagePartId[] ForegroundLoadOrder = ArrayHelper.Concatenate(new DocPackagePartId[][] {
            ForegroundLoadOrderPart1,
            ForegroundLoadOrderPart2
        });

        /// <summary>
        /// HACK: exposed only for the helpviewer.
        /// </summary>
        public static readonly DocPackagePartId[] PartialLoadOrder = new DocPackagePartId[] {
            DocPackagePartId.Schema,
            DocPackagePartId.AppProperties,
            DocPackagePartId.VersionHistory,
            DocPackagePartId.MainDocument,
            DocPackagePartId.LightweightBodyGeometry,
            DocPackagePartId.SubDBodyGeometry,
            DocPackagePartId.BodyGeometry,
            DocPackagePartId.ThreadBodyGeometry,
            DocPackagePartId.ThreadShellGeometry,
            DocPackagePartId.PartBodyGeometry,
            DocPackagePartId.PartThreadBodyGeometry
        };

        /// <summary>
        /// Progress weight given to Pinger before each part loads; every id that can be loaded
        /// needs an entry, or the dictionary lookup throws KeyNotFoundException, which is caught
        /// and counts as a failure of that part.
        /// </summary>
        static Dictionary<DocPackagePartId, double> archiversWeight = new Dictionary<DocPackagePartId, double>() {
            { DocPackagePartId.Schema , 0.00207863 },
            { DocPackagePartId.LockBox , 0.00021829 },
            { DocPackagePartId.Foreign , 0.00005326 },
            { DocPackagePartId.VersionHistory , 0.00194302 },
            { DocPackagePartId.MainDocument , 25.68894466 },
            { DocPackagePartId.LightweightDocument , 0.0 },
            { DocPackagePartId.BodyGeometry , 0.00490688 },
            { DocPackagePartId.LightweightBodyGeometry , 0.0 },
            { DocPackagePartId.SubDBodyGeometry , 0.0 },
            { DocPackagePartId.ThreadBodyGeometry , 0.00006405 },
            { DocPackagePartId.ThreadShellGeometry , 0.00002516 },
            { DocPackagePartId.PartBodyGeometry , 18.01953433 },
            { DocPackagePartId.PartThreadBodyGeometry , 0.00012679 },
            { DocPackagePartId.DocumentCompletionPlaceholder , 47.89259625 },
            { DocPackagePartId.AppProperties , 0.04260356 },
            { DocPackagePartId.CoreProperties , 0.00062937 },
            { DocPackagePartId.CustomProperties , 0.00006536 },
            { DocPackagePartId.BodyFacets , 1.73808538 },
            { DocPackagePartId.HiddenLines , 0.00005653 },
            { DocPackagePartId.RenderLists , 0.08214391 },
            { DocPackagePartId.RefImage , 0.03413611 },
            { DocPackagePartId.Blockings , 0.001628 },
            { DocPackagePartId.SpecialResults , 0.00023201 },
            { DocPackagePartId.MelmedexMeshingIntegration , 0.00013038 },
            { DocPackagePartId.MelmedexModelingIntegration , 0.00634666 },
            { DocPackagePartId.DocThumbnail , 0.00018005 },
            { DocPackagePartId.SheetThumbnail , 0.00006960 },
            { DocPackagePartId.CustomImage , 0.0 },
            { DocPackagePartId.Windows , 6.30218652 },
            { DocPackagePartId.Replay , 0.00024345 },
            { DocPackagePartId.Addin , 0.00012777 },
            { DocPackagePartId.PersistenceMap , 0.00012940 },
            { DocPackagePartId.DiscoMetaData , 0.18051459 }
        };

        /// <summary>
        /// Determines if the package can be loaded with the optimal load order
        /// </summary>
        /// <param name="package"></param>
        /// <param name="wantBackgroundActions"></param>
        /// <param name="specialLoadOrder">
        /// If non-null then the background thread is ignored and the load order is assumed to be foreground only.
        /// </param>
        /// <returns>
        /// True if successful, false if disposed.  Exceptions are rethrown.  Load errors are handled through a callback.
        /// </returns>
        public SaveLoadResult LoadDocument(IDocPackage package, bool wantBackgroundActions, DocPackagePartId[] specialLoadOrder)
        {
            // PartialBody load mode takes priority over background loading and over any
            // specialLoadOrder.
            Argument.IsNotNull("package", package);
            if (RuntimeHelper.LoadMode == LoadModeType.PartialBody)
            {
                SaveLoadResult saveLoadPartialResult = ExecuteLoadActions(package, package, PartialLoadOrder);
                // The document is completed only when it is not already complete and can be
                // completed.
                if (!doc.IsComplete)
                {
                    if (doc.IsCompletable)
                    {
                        CompleteDocument();
                    }
                }
                return saveLoadPartialResult;
            }
            else
            {
                // Background loading is used only when no specialLoadOrder was given.
                if (UseBackgroundThread && PackageSupportsBackgroundLoading(package) && specialLoadOrder == null)
                {
                    // One result object is shared with the background task, so every access to it
                    // is locked.
                    SaveLoadResult result = true;

                    if (wantBackgroundActions)
                    {
                        // The usage keeps the package open until the background task disposes it.
                        var packageUsage = package.AddUsage();
                        if (!BackgroundLoading.StartBackgroundLoadingThread(new Task(() =>
                        {
                            using (packageUsage)
                            {
                                SaveLoadResult backgroundResult = ExecuteLoadActions(package, package, BackgroundLoadOrder);
                                // Background results are merged under the lock, because the caller
                                // may already hold or read this result.
                                lock (result)
                                {
                                    result.Accumulate(backgroundResult);
                                }
                            }
                        })))
                        {
                            // False is returned if the thread could not start. In that case the
                            // task never runs, so packageUsage is disposed here.
                            packageUsage.Dispose();
                            return false;
                        }
                    }
                    else
                    {
                        // With no background actions wanted, the foreground order is loaded on
                        // this thread; the background parts are left to another call.
                        SaveLoadResult foregroundResult = ExecuteLoadActions(package, package, ForegroundLoadOrder);
                        lock (result)
                        {
                            result.Accumulate(foregroundResult);
                        }
                    }

                    return result;
                }
                else
                {
                    if (specialLoadOrder == null)
                    {
                        // The complete load runs every phase in one pass and then completes the
                        // document.
                        SaveLoadResult saveLoadResult = ExecuteLoadActions(package, package, TotalLoadOrder);
                        if (!doc.IsComplete)
                        {
                            if (doc.IsCompletable)
                            {
                                CompleteDocument();
                            }
                        }
                        return saveLoadResult;
                    }
                    // A special order skips the completion step.
                    return ExecuteLoadActions(package, package, specialLoadOrder);
                }
            }
        }

        /// <summary>
        /// Loads the parts of the registered archivers in the given order.
        /// </summary>
        private SaveLoadResult ExecuteLoadActions(IDocPackage currentPackage, IDocPackage packageToLoad, DocPackagePartId[] loadOrder, ICollection<DocPackagePartId> parts = null)
        {
            DocPackage.CurrentDocPackage = currentPackage;
            // Starts as Schema so the catch block has an id to report.
            DocPackagePartId id = DocPackagePartId.Schema;
            string pingTrackedFilename = Pinger.TrackedObject as string;
            // The load mode is saved so that finally can restore it, even after the client flag
            // was added.
            var prevLoadMode = RuntimeHelper.LoadMode;
            if (RuntimeHelper.Current == RuntimeEnvironment.Client)
            {
                RuntimeHelper.LoadMode = prevLoadMode | LoadModeType.ClientLoad;
            }

            try
            {
                Thread currentThread = Thread.CurrentThread;
                // The tracker starts only when the load runs off the UI path or background loading
                // is off, and only for the file that Pinger is tracking.
                if (!UserSettings.Default.UseBackgroundLoading || currentThread.IsBackground || currentThread.IsThreadPoolThread)
                {
                    if (pingTrackedFilename == currentPackage.Path)
                    {
                        Pinger.TrackerText = Path.GetFileName(currentPackage.Path);
                        Pinger.StartTracker();
                    }
                }
                foreach (PackagePartArchiver archiver in GetRegisteredArchivers(loadOrder))
                {
                    if (parts != null && !parts.Contains(archiver.Id))
                        continue;
                    // LightweightDocument is loaded only when background loading is on.
                    if (UserSettings.Default.UseBackgroundLoading == false && archiver.Id == DocPackagePartId.LightweightDocument)
                        continue;

                    id = archiver.Id;
                    try
                    {
                        IDocPackagePart part = packageToLoad.GetPart(id);
                        if (part == null)
                            continue;

                        using (part)
                        using (new SetStringValue(XmlSerializationDebugHelper.CurrentDebugSerializationFileName, currentPackage.Path))
                        {
                            // The weight must be set before Load, so Ping(true) advances progress
                            // by this part's share.
                            Pinger.NextStep = archiversWeight[id];
                            archiver.Load(part);
                            Pinger.Ping(true);
                        }
                    }
                    catch (Exception e)
                    {
                        string message = string.Format("Failed to load part {0} of file in thread ({1})", id, ThreadHelper.DebugThreadString());
                        Trace.WriteLine(currentPackage.Path, message);
                        Trace.WriteLine(string.Format("{0}: {1}", e.GetType().Name, e.Message), "Reason");
                        Trace.WriteLine(e.StackTrace, "Stack");
                        // Required parts, out of memory, the two named load exceptions, and
                        // XmlException (unless the user setting allows XML errors) abort the load;
                        // every other failure is traced and skipped.
                        if (archiver.IsRequired || e is OutOfMemoryException || e is TorbeFenLoadException || e is RSDocLoadException || (!UserSettings.Default.AllowXMLErrors && e is XmlException))
                        {
                            throw new SaveLoadException(Resources.FailedToOpenDocument, currentPackage, e);
                        }
                    }
                }
                // Reached only when no fatal failure happened; optional parts may still have
                // failed.
                return true;
            }
            finally
            {
                // Restored on every exit, including a throw, so the client flag and the current
                // package do not leak into later loads.
                RuntimeHelper.LoadMode = prevLoadMode;
                DocPackage.CurrentDocPackage = null;
                if (pingTrackedFilename == currentPackage.Path)
                {
                    Pinger.StopTracker();
                }
            }
        }

        /// <summary>
        /// Used only for debugging to disable background loading
        /// </summary>
        public static readonly Flag DisableBackgroundLoading = false;

        /// <summary>
        /// Allows the document manager to load a document. 
        /// </summary>
        /// <param name="package">
        /// The <see cref="IDocPackage"/> that represents the file to open.
        /// </param>
        public SaveLoadResult LoadDocument(IDocPackage package, ICollection<DocPackagePartId> parts)
        {
            // Loads only the listed parts, in TotalLoadOrder; unlike the full load, it never
            // completes the document.
            return ExecuteLoadActions(package, package, PackagePartArchiverManager.TotalLoadOrder, parts);
        }

        /// <summary>
        /// override this method to add additional sub serializers for data the is not on the document's properties
        /// </summary>
        /// <param name="serializer"></param>
        protected internal virtual void SetupSerializer(XmlFieldSerializer serializer)
        {
        }
    }

    internal class VersionHistoryArchiver : PackagePartArchiver
    {
        public VersionHistoryArchiver(PackagePartArchiverManager manager)
            : base(manager, DocPackagePartId.VersionHistory)
        {
        }

        public override void Save(IDocPackagePart part)
        {
            part.Package.SetVersionAndReleaseHistory(Manager.Document.VersionHistory, Manager.Document.HighestSavedFromReleaseVersionTable);
        }

        public override void Load(IDocPackagePart part)
        {
            // The package supplies both the current release table and the original table; the
            // original one is kept on the manager, copied by its setter.
            part.Package.GetVersionAndReleaseHistory(out var versionHistory, out var highestSavedFromReleaseVersionTable, out var highestSavedFromReleaseVersionTableOriginal);
            Manager.Document.VersionHistory = versionHistory;
            Manager.Document.HighestSavedFromReleaseVersionTable = highestSavedFromReleaseVersionTable;
            Manager.HighestSavedFromReleaseVersionTableOriginal = highestSavedFromReleaseVersionTableOriginal;
        }
    }
}
