/*
 * Moves solid-body geometry between document package storages and modeler bodies. Each storage's
 * modeler and version come from its content-type attributes, which are the same "modeler" and
 * "version" pair that GetExtensionAndContentTypeAttributes writes, with the file extension (.sab
 * or .x_b) as a fallback. A body whose modeler name equals the current default modeler's type name
 * is loaded natively; any other name is parsed into a ModelerImplementation and handed to a
 * caller-supplied import delegate. For parallel translation, ModelerStream snapshots each storage,
 * all streams are copied into one temporary folder and translated by a single importer call, and
 * the results are matched back by stream name before the folder is deleted. Throughout, a
 * ModelerImplementation cast from -1 is the "unknown modeler" marker.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Xml;

namespace OblaLio
{
    internal static class BodySerializationHelper
    {
        #region Types

        /// <summary>
        /// Snapshot of one body storage for parallel translation. It holds the name, the part id
        /// parsed from the relationship fragment, the detected modeler and version, and a list that
        /// TranslateBodiesInParallel fills with the translated bodies.
        /// </summary>
        internal class ModelerStream
        {
            private DocPackageStorage storage;

            public ModelerStream(string storageName, DocPackageStorage pkgStorage)
            {
                storage = pkgStorage;
                Name = storageName;
                PartId = StringHelper.ConvertFromInvariantStringTo<PersistentId>(storage.RelationshipTypeFragment);
                // Start from the unknown marker. It stays there if the attribute lookup gives no
                // name that parses, or if it throws, and that sends the constructor to the
                // extension fallback below.
                StorageModeler = (ModelerImplementation)(-1);
                try
                {
                    string name;
                    string version;
                    BodySerializationHelper.GetModelerNameAndVersion(storageName, storage, out name, out version);
                    if (!string.IsNullOrEmpty(name))
                    {
                        ModelerImplementation? typeFromString = EnumHelper<ModelerImplementation>.Deserialize(name);
                        if (typeFromString != null)
                        {
                            StorageModeler = (ModelerImplementation)typeFromString;
                            // The version is only taken together with a name that parsed, so the
                            // modeler and version always come from the same source.
                            StorageModelerVersion = version;
                        }
                    }
                }
                catch (Exception)
                {
                    StorageModeler = (ModelerImplementation)(-1);
                }
                if (StorageModeler == (ModelerImplementation)(-1))
                {
                    // Fallback by extension: "part.x_b" gives Parasolid, with a blank version
                    // because the extension carries none. An unrecognised extension leaves the
                    // unknown marker, and TranslateBodiesInParallel then gives up if this is the
                    // first stream.
                    this.StorageModeler = BodySerializationHelper.GetModelerTypeFromFileName(storageName);
                    this.StorageModelerVersion = "";
                }
                RestoredBodies = new List<ISolidBody>();
            }

            public string Name { get; }

            public PersistentId PartId { get; }

            public ModelerImplementation StorageModeler { get; }

            public string StorageModelerVersion { get; }

            public List<ISolidBody> RestoredBodies { get; }

            /// <summary>
            /// Copies the whole storage content into fileName, creating the file or truncating an
            /// existing one. If opening, creating or copying throws, the message is traced and
            /// false is returned.
            /// </summary>
            public bool WriteToFile(string fileName)
            {
                try
                {
                    using (Stream stream = storage.Open(FileMode.Open, FileAccess.Read))
                    {
                        // Rewinds so the copy begins at the first byte of the part.
                        stream.Seek(0, SeekOrigin.Begin);
                        using (var writeStream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                        {
                            StreamHelper.Copy(stream, writeStream);
                            return true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                }
                return false;
            }
        }
        #endregion

        #region Members

        /// <summary>
        /// True when loading may continue after a body's geometry fails to restore: geometry loads
        /// as proxies, a recovery-mode option is on, or the default modeler is Parasolid with the
        /// CGMKI converter. LoadModelerBodyFromStorage checks it to choose between throwing and
        /// quietly dropping the definition.
        /// </summary>
        public static bool AllowTopologyMismatch
        {
            get
            {
                if (RuntimeHelper.GeometryLoadOptions == GeometryLoadOptions.LoadAllAsProxies)
                    return true;
                if (IncubatorOptions.ScdocRecoveryMode || Options.Default.EnableRecoveryModeWhenLoadingDocument)
                    return true;
                if (DefaultModeler.IsParasolid && (DefaultModeler.ConverterType == ConverterType.CGMKI))
                    return true;
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Maps the save options to a file extension and the content-type attributes stored with
        /// the part. For example, Acis gives ".sab" with modeler=Acis and version set to the
        /// SaveVersion text. Any other modeler type throws BodySerializationException with
        /// ModelerMismatch.
        /// </summary>
        public static string GetExtensionAndContentTypeAttributes(GeometrySerializationOptions options, out NameValueCollection attributes)
        {
            attributes = new NameValueCollection();

            string extension=String.Empty;

            switch (options.Type)
            {
                case ModelerImplementation.Acis:
                    extension=".sab";
                    break;
                case ModelerImplementation.Parasolid:
                    extension=".x_b";
                    break;
                default:
                    throw new BodySerializationException(BodySerialization.ModelerMismatch);

            }
            attributes.Add("modeler", options.Type.ToString());
            attributes.Add("version", options.SaveVersion.ToString());
            return extension;
        }

        #region Low Level Helpers
        /// <summary>
        /// Serializes objects implementing ISerializable to a stream.
        /// </summary>
        public static void Serialize(object obj, Stream stream)
        {
            ISerializable serializable = obj as ISerializable;
            if (serializable == null)
                return;
            // Fills a SerializationInfo through GetObjectData, using a File streaming context that
            // carries the target stream. Objects that aren't ISerializable are ignored.
            SerializationInfo info = new SerializationInfo(obj.GetType(), new FormatterConverter());
            StreamingContext context = new StreamingContext(StreamingContextStates.File, stream);
            serializable.GetObjectData(info, context);
        }

        /// <summary>
        /// Builds a body of the default modeler's SolidBodyType through TypeHelper.CreateInstance.
        /// The SerializationInfo holds the source stream under "stream" and, only when the default
        /// modeler is ACIS, the version under "acisVersion".
        /// </summary>
        public static ISolidBody Deserialize(Stream stream, string version)
        {
            Type bodyType = DefaultModeler.Modeler.SolidBodyType;
            SerializationInfo info = new SerializationInfo(bodyType, new FormatterConverter());
            info.AddValue("stream", stream);
            if (DefaultModeler.IsAcis)
                info.AddValue("acisVersion", version);
            try
            {
                return (ISolidBody)TypeHelper.CreateInstance(bodyType, info, null);
            }
            catch (Exception ex)
            {
                // Traces the failure with the thread and exception details. An error while
                // building that text is swallowed, so the bare throw still rethrows the original
                // exception with its stack.
                try
                {
                    StringBuilder builder = new StringBuilder();
                    builder.Append("An exception has been thrown in body deserialization in thread ");
                    builder.Append(ThreadHelper.DebugThreadString());
                    builder.AppendLine();
                    builder.Append(Debug.FormatExceptionDebugOutput(ex, "Exception: "));
                    System.Diagnostics.Trace.WriteLine(builder.ToString());
                }
                catch (Exception) { }
                throw;
            }
        }

        /// <summary>
        /// Tries up to five random names under parentFolder and creates the first one that doesn't
        /// exist yet; an exception only uses up that attempt. After five misses it traces and
        /// returns null, which TranslateBodiesInParallel treats as a failed translation.
        /// </summary>
        public static string CreateTemporaryDirectory(string parentFolder)
        {
            for (int numTries = 0; numTries < 5; ++numTries)
            {
                try
                {
                    string tempFolder = System.IO.Path.Combine(parentFolder, System.IO.Path.GetRandomFileName());
                    if (!System.IO.Directory.Exists(tempFolder))
                    {
                        System.IO.Directory.CreateDirectory(tempFolder);
                        return tempFolder;
                    }
                }
                catch (Exception) {}
            }
            System.Diagnostics.Trace.WriteLine("Could not create unique temp folder at: " + parentFolder);
            return null;
        }
        public static bool DeleteDirectoryRecursive(string directoryPath)
        {
            // Null, empty and already absent paths count as deleted, so cleanup code can call this
            // without checking first.
            if (string.IsNullOrEmpty(directoryPath))
            {
                return true;
            }
            if (!System.IO.Directory.Exists(directoryPath))
            {
                return true;
            }
            // The delete is wrapped in an unstarted Task and passed to RetryHelper.TryExecute with
            // a count of 5; that call's result becomes the return value.
            Task deleteDirectory = new Task(() => System.IO.Directory.Delete(directoryPath, true));
            if (RetryHelper.TryExecute<Exception>(5, deleteDirectory))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Translates all streams with one importer call and stores each stream's bodies in its
        /// RestoredBodies. Every stream is imported with the first stream's modeler and version.
        /// Returns false when there is no importer, the first stream's modeler is unknown, no temp
        /// folder can be made, or anything throws. The temp folder is removed in every case unless
        /// PreserveTemporaryTranslatorFiles is set.
        /// </summary>
        internal static bool TranslateBodiesInParallel(IDocument doc, ImportMultipleModelerBodiesInParallel parallelImporter, IList<ModelerStream> streamsToTranslate, bool smallUnits)
        {
            if (parallelImporter == null)
                return false;

            string outputFilePath = "";
            try
            {
                // use the modeler type of the first stream for importing
                ModelerImplementation storageModeler = (ModelerImplementation)(-1);
                ModelerStream anyStream;
                // If no first member is returned, the marker stays unknown and the method returns
                // false before anyStream is ever read.
                if (CollectionHelper.TryGetFirstMember<ModelerStream>(streamsToTranslate, out anyStream))
                    storageModeler = anyStream.StorageModeler;
                // the first stream has no known modeler
                if (storageModeler == (ModelerImplementation)(-1))
                    return false;

                string storageModelerVersion = anyStream.StorageModelerVersion;
                // save the streams to a temporary folder
                outputFilePath = CreateTemporaryDirectory(System.IO.Path.GetTempPath());
                if (!string.IsNullOrEmpty(outputFilePath))
                {
                    List<string> LOs = new List<string>();
                    foreach (var stream in streamsToTranslate)
                    {
                        // Each stream is written to a file named after the stream. A name that
                        // doesn't resolve inside the folder is skipped and left out of LOs, so the
                        // importer never sees it.
                        string streamFile = GetFilePathInFolder(outputFilePath, stream.Name);
                        if (streamFile == null)
                        {
                            System.Diagnostics.Trace.WriteLine("Stream name does not resolve into the temporary folder: " + stream.Name);
                            continue;
                        }
                        // LOs collects the stream names that were given a file; the importer
                        // receives this list along with the folder path.
                        LOs.Add(stream.Name);
                        stream.WriteToFile(streamFile);
                    }
                    // multi threaded import
                    var importedBodies = parallelImporter((IDocument)doc, storageModeler, storageModelerVersion,
                                                            outputFilePath, LOs, smallUnits);
                    // get translated bodies into their respective streams
                    foreach (var stream in streamsToTranslate)
                    {
                        IList<ISolidBody> translatedBodies;
                        // Results are keyed by stream name. A stream the importer didn't report
                        // gets no bodies and no trace, while a null or empty result is traced.
                        if (importedBodies.TryGetValue(stream.Name, out translatedBodies))
                        {
                            if (translatedBodies != null && translatedBodies.Count > 0)
                            {
                                stream.RestoredBodies.AddRange(translatedBodies);
                            }
                            else
                            {
                                System.Diagnostics.Trace.WriteLine("Could not translate bodies from:" + stream.Name);
                            }
                        }
                    }
                    // True once the importer has run, even if some streams produced no bodies.
                    return true;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message);
            }
            finally
            {
                // clean up the temporary folder files
                if (!string.IsNullOrEmpty(outputFilePath) && !IncubatorOptions.PreserveTemporaryTranslatorFiles)
                {
                    BodySerializationHelper.DeleteDirectoryRecursive(outputFilePath);
                }
            }
            return false;
        }
        /// <summary>
        /// Resolves fileName inside folder and returns null when the result lands outside the
        /// folder or is the folder itself. For example, folder C:\T with "a.sab" gives C:\T\a.sab,
        /// but "..\a.sab" resolves to C:\a.sab, which doesn't start with C:\T\ and is rejected. The
        /// trailing separator keeps C:\T2\x from passing as inside C:\T, and the comparison ignores
        /// case.
        /// </summary>
        private static string GetFilePathInFolder(string folder, string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return null;
            try
            {
                string fullFolder = System.IO.Path.GetFullPath(folder).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
                string fullPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(folder, fileName));
                if (!fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase) || fullPath.Length == fullFolder.Length)
                    return null;
                return fullPath;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Opens one storage, works out its modeler and version, and loads every body in it.
        /// Returns null when the storage opens to no stream or when the loader yields none.
        /// </summary>
        internal static ICollection<ISolidBody> LoadModelerBodiesInPartFromStorage(IDocument doc, string name, DocPackageStorage storage, ImportMultipleModelerBodies import, bool smallUnits)
        {
            ICollection<ISolidBody> bodies;
            using (Stream stream = storage.Open(FileMode.Open, FileAccess.Read))
            {
                if (stream == null)
                    return null;
                string bodyId = storage.RelationshipTypeFragment;
                try
                {
                    string modelerName;
                    string modelerVersion;
                    GetModelerNameAndVersion(name, storage, out modelerName, out modelerVersion);
                    bodies = LoadModelerBodiesFromStream(doc, stream, modelerName, modelerVersion, import, smallUnits);
                }
                finally { }
            }
            return bodies;
        }

        /// <summary>
        /// Loads the body for the definition named by the storage's relationship fragment and
        /// returns true with body and def set. A missing stream or definition fails before the
        /// definition is touched. When no body loads, the definition is deleted and
        /// BodySerializationMissingBodyException is thrown unless AllowTopologyMismatch holds. An
        /// empty body deletes the definition and disposes the body. Every failure fills the out
        /// values through TryGetHelper.Failed.
        /// </summary>
        internal static bool LoadModelerBodyFromStorage<TNominalBodyDef>(IDocument doc,
            IDictionary<PersistentId, TNominalBodyDef> bodies, string name, DocPackageStorage storage,
            ImportModelerBody import, out ISolidBody body, out TNominalBodyDef def, string rel,
            IDocPackagePart packagePart, string suffix, bool smallUnits)
            where TNominalBodyDef : class, INominalBodyDef
        {
            using (Stream stream = storage.Open(FileMode.Open, FileAccess.Read))
            {
                if (stream == null)
                    return TryGetHelper.Failed(out body, out def);
                string bodyId = storage.RelationshipTypeFragment;
                try
                {
                    def = BodySerializationHelper.GetDefinitionFromRelationshipFragment<TNominalBodyDef>(bodies, bodyId);
                    if (def == null)
                        return TryGetHelper.Failed(out body, out def);
                    string modelerName;
                    string modelerVersion;
                    GetModelerNameAndVersion(name, storage, out modelerName, out modelerVersion);
                    body = LoadModelerBodyFromStream(doc, stream, modelerName, modelerVersion, import, smallUnits);
                }
                finally { }
            }
            // A definition without geometry isn't kept: it is deleted before the method either
            // throws or reports failure.
            if (body == null)
            {
                System.Diagnostics.Trace.WriteLine($"Failed to load geometry for {def} ({name})");
                def.Delete();
                if (!AllowTopologyMismatch)
                {
                    throw new BodySerializationMissingBodyException(name);
                }
                return TryGetHelper.Failed(out body, out def);
            }
            // An empty body counts as missing geometry. It is disposed here because the caller
            // never receives it.
            if (((IBodyInternal)body).IsEmpty)
            {
                def.Delete();
                ((IDisposable)body).Dispose();
                return TryGetHelper.Failed(out body, out def);
            }
            return true;
        }

        /// <summary>
        /// Loads all bodies from one stream. A name equal to the default modeler's type name is
        /// read natively through a new model's LoadBodiesInternal. Any other name that parses as a
        /// ModelerImplementation goes to the import delegate; anything else yields null. Disposing
        /// the BufferedStream also closes input.
        /// </summary>
        internal static ICollection<ISolidBody> LoadModelerBodiesFromStream(IDocument doc, Stream input, string modelerName, string modelerVersion, ImportMultipleModelerBodies import, bool smallUnits)
        {
            ICollection<ISolidBody> bodies = null;
            using (Stream buffered = new BufferedStream(input))
            {
                if (modelerName == DefaultModeler.Modeler.Type.ToString())
                {
                    try
                    {
                        if (!DefaultModeler.Modeler.CreateModel().LoadBodiesInternal(buffered, out bodies))
                            throw new BodySerializationException(BodySerialization.BodyRestore);
                    }
                    catch (BodySerializationException)
                    {
                        // A restore failure is rethrown on a background loading thread but becomes
                        // a null result everywhere else.
                        if (BackgroundLoading.IsBackgroundLoadingThread)
                            throw;
                        bodies = null;
                    }
                }
                else
                {
                    ModelerImplementation? typeFromString = EnumHelper<ModelerImplementation>.Deserialize(modelerName);
                    if (typeFromString != null && import != null)
                        bodies = import(doc, (ModelerImplementation)typeFromString, modelerVersion, buffered, smallUnits);
                }
            }
            return bodies;
        }

        /// <summary>
        /// Single-body counterpart of LoadModelerBodiesFromStream: native names go through
        /// Deserialize, other names through import. Only BodySerializationException is turned into
        /// null here; other exception types from Deserialize propagate.
        /// </summary>
        internal static ISolidBody LoadModelerBodyFromStreamImpl(IDocument doc, Stream input, string modelerName, string modelerVersion, ImportModelerBody import, bool smallUnits)
        {
            ISolidBody body = null;
            using (Stream buffered = new BufferedStream(input))
            {
                if (modelerName == DefaultModeler.Modeler.Type.ToString())
                {
                    try
                    {
                        body = Deserialize(buffered, modelerVersion);
                    }
                    catch (BodySerializationException)
                    {
                        if (BackgroundLoading.IsBackgroundLoadingThread)
                            throw;
                        body = null;
                    }
                }
                else
                {
                    ModelerImplementation? typeFromString = EnumHelper<ModelerImplementation>.Deserialize(modelerName);
                    if (typeFromString != null && import != null)
                        body = import(doc, (ModelerImplementation)typeFromString, modelerVersion, buffered, smallUnits);
                }
            }
            return body;
        }

        /// <summary>
        /// With a document and a non-ACIS default modeler, the load runs inside an
        /// UndoManager.TargetGuard keyed by the document's RuntimeKey. For ACIS the using gets
        /// null, which C# allows and which simply runs the block. Without a document the load runs
        /// with no guard.
        /// </summary>
        internal static ISolidBody LoadModelerBodyFromStream(IDocument doc, Stream input,
            string modelerName, string modelerVersion, ImportModelerBody import, bool smallUnits)
        {
            ISolidBody body = null;
            if (doc != null)
            {
                using (DefaultModeler.IsAcis ? null : new UndoManager.TargetGuard((int)doc.RuntimeKey))
                {
                    body = LoadModelerBodyFromStreamImpl(doc, input, modelerName, modelerVersion, import, smallUnits);
                }
            }
            else
                body = LoadModelerBodyFromStreamImpl(doc, input, modelerName, modelerVersion, import, smallUnits);
            return body;
        }
        

        /// <summary>
        /// Parses the relationship fragment into a PersistentId and returns the matching
        /// definition, or null when the dictionary has none.
        /// </summary>
        internal static TNominalBodyDef GetDefinitionFromRelationshipFragment<TNominalBodyDef>(IDictionary<PersistentId, TNominalBodyDef> bodies, string bodyId)
            where TNominalBodyDef : class, INominalBodyDef
        {
            PersistentId persistentBodyId = StringHelper.ConvertFromInvariantStringTo<PersistentId>(bodyId);
            TNominalBodyDef body;
            if (!bodies.TryGetValue(persistentBodyId, out body))
                return null;
            return body;
        }

        /// <summary>
        /// Indexes definitions by Id using ObjectIdComparer. Null or empty input returns the shared
        /// EmptyDictionary instance. Null entries are skipped, and when an id repeats, the last
        /// definition wins.
        /// </summary>
        internal static IDictionary<ObjectId, TDefinition> BuildIdDictionary<TDefinition>(ICollection<TDefinition> defs)
            where TDefinition : class, IDefinition
        {
            if (defs == null || defs.Count == 0)
                return EmptyDictionary<ObjectId, TDefinition>.Default;
            var result = new Dictionary<ObjectId, TDefinition>(defs.Count, ObjectIdComparer.Instance);
            foreach (var def in defs)
            {
                if (def != null)
                    result[def.Id] = def;
            }
            return result;
        }

        /// <summary>
        /// Same rules as BuildIdDictionary, but keyed by PersistentId with the default comparer.
        /// </summary>
        internal static IDictionary<PersistentId, TDefinition> BuildPersistentIdDictionary<TDefinition>(ICollection<TDefinition> defs)
            where TDefinition : class, IDefinition
        {
            if (defs == null || defs.Count == 0)
                return EmptyDictionary<PersistentId, TDefinition>.Default;
            var result = new Dictionary<PersistentId, TDefinition>(defs.Count);
            foreach (var def in defs)
            {
                if (def != null)
                    result[def.PersistentId] = def;
            }
            return result;
        }

        /// <summary>
        /// Takes the modeler name from the storage's "modeler" attribute; a read that throws counts
        /// as no attribute, and a missing name falls back to the one the file extension implies.
        /// The version comes from the "version" attribute.
        /// </summary>
        internal static void GetModelerNameAndVersion(string name, DocPackageStorage storage,
            out string modelerName, out string modelerVersion)
        {
            modelerName = string.Empty;
            try
            {
                if (storage.ContentTypeAttributes != null)
                    modelerName = storage.ContentTypeAttributes["modeler"];
            }
            catch (Exception)
            {
                modelerName = string.Empty;
            }
            if (string.IsNullOrEmpty(modelerName))
            {
                // We can still "guess" from the stream name
                modelerName = BodySerializationHelper.GetModelerTypeFromFileName(name).ToString();
            }
            modelerVersion = storage.ContentTypeAttributes?["version"];
            if (string.IsNullOrEmpty(modelerVersion))
            {
                if (modelerName == ModelerImplementation.Acis.ToString())
                {
                    // Clashing acis bodies are saved without a version, so store we a "dummy" version that is an invalid version for saving.
                    // This will force a resave if opened with current modeler
                    modelerVersion = "dummyVersionToForceNewSerialization";
                }
            }
        }

        /// <summary>
        /// Maps a file extension to a modeler, ignoring case: "Body.SAB" gives Acis and "b.x_b"
        /// gives Parasolid. No name, no extension, any other extension, or an exception from
        /// Path.GetExtension all give the unknown marker.
        /// </summary>
        internal static ModelerImplementation GetModelerTypeFromFileName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return (ModelerImplementation)(-1);
            try
            {
                string extension = Path.GetExtension(name);
                if (string.IsNullOrEmpty(extension))
                    return (ModelerImplementation)(-1);
                extension = extension.ToLower(CultureInfo.InvariantCulture);
                switch (extension)
                {
                    case ".sab":
                        return ModelerImplementation.Acis;
                    case ".x_b":
                        return ModelerImplementation.Parasolid;
                }
            }
            catch (Exception)
            {
            }
            return (ModelerImplementation)(-1);
        }
        #endregion
    }
}
