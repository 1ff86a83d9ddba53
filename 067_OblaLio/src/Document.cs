/*
 * Keeps a document's definitions in one table keyed by ObjectId, where each id pairs an index into
 * the document's version list with a counter value that restarts for each version. New ids come
 * from nextId under the current version; each new id also advances the shared session change count
 * and the document's update state, which NeedsUpdate and callers compare to detect change. Changes
 * are recorded as undo actions through DocumentUndoable, and per-mark backup tables make sure only
 * the first change to a definition in a mark copies it; they are cleared whenever the current mark
 * changes. Update runs the registered update workers over definitions that need updating, in
 * passes, with cycle detection and requeueing. Merge, clone and the assign-contents methods copy
 * or move definitions, families, versions and the replacement table between documents, and the
 * nested XmlDocument, XmlRootElement and edition classes load and save the document as XML with an
 * encrypted edition element.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.Xml;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
    [Serializable,
    XmlRoot]
    [Lightweight]
    public partial class Document : DocumentBase, IReplayDocument, IInternalDocument, IDocument, IUndoable, IBranchableUndoable, ICloneable<IDocument>, ICloneable, ISerializable
    {
        #region Fields

        /// <summary>
        /// Timestamp part of ImportData, kept with importPath and importComponentName; the copy
        /// constructor, AssignContents, ReAssignContents and UndoDocumentContents all carry it over
        /// with them.
        /// </summary>
        [XmlIntroducedIn(OblaLio.BuildVersion.MajorReleaseVersions.Release2)]
        private DateTime importTimestamp;
        /// <summary>
        /// Records which ids and monikers were replaced by which survivors. Every constructor
        /// creates an empty one; clone and assign paths replace it with a new table built from the
        /// other document's table.
        /// </summary>
        private ReplacementTable replacementTable;
        /// <summary>
        /// Owns the undo mark list and the current mark. Created by InitUndoMarks only when null;
        /// AssignContents and UndoDocumentContents swap in a clone bound to this document.
        /// </summary>
        private DocumentUndoable undoHelper;
        /// <summary>
        /// The undo mark at which the document was last unmodified. IsModified compares it with the
        /// current mark; SetModified sets it to null so IsModified stays true until ClearModified
        /// records a new one.
        /// </summary>
        private IUndoMark unchangedMark;
        /// <summary>
        /// True once the global update state list has been backed up in the current undo mark;
        /// AfterSettingCurrentUndoMark resets it so the first change in the next mark backs the
        /// list up again.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        private bool definitionGlobalUpdateStatesBackedUp;
        /// <summary>
        /// While true, AddUndoAction drops every action. Set around content assignment and around
        /// adds or removes done without backup, and always put back to its earlier value
        /// afterwards.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        private bool disableAddUndoAction;
        /// <summary>
        /// Read and written through IsLocked, whose setter records an undo action; serialized under
        /// the name "locked".
        /// </summary>
        private bool locked;
        /// <summary>
        /// Shared by all documents and restorable by undo; BumpSessionDocumentChangeCount sets it
        /// from the next counter, and UpdateStateOfAllDocuments exposes it.
        /// </summary>
        [XmlIgnore]
        private static volatile int sessionDocumentChangeCount = 1;
        /// <summary>
        /// Shared counter that only grows; it is incremented on every change, undoable or not, and
        /// undo never restores it, so NonUndoableUpdateStateOfAllDocuments never goes back.
        /// </summary>
        [XmlIgnore]
        private static volatile int nextSessionDocumentChangeCount = 1;
        /// <summary>
        /// True once the shared count was saved as an undo action for the current mark of
        /// DocumentRelatedUndoableTable; the CurrentMarkSet handler clears it.
        /// </summary>
        [XmlIgnore]
        private static volatile bool sessionDocumentChangeCountIsBackedUp;
        /// <summary>
        /// Guards the check-and-set of the backed-up flag so only one thread adds the backup action
        /// per mark.
        /// </summary>
        [XmlIgnore]
        private static object sessionDocumentChangeCountIsBackedUpPadlock = new object();
        /// <summary>
        /// True once BackupDocumentUpdateStates was added in the current mark; cleared on mark
        /// change and when UndoDocumentContents is applied.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        private bool docUpdateStatesAreBackedUp;
        /// <summary>
        /// Exposed through the internal Schema property and copied by CloneContents.
        /// </summary>
        private DocumentSchema schema;
        /// <summary>
        /// Exposed as PreservedStorages; clone and assign paths share the other document's list
        /// object instead of copying it.
        /// </summary>
        private IList<PreservedStorage> lockboxes;
        /// <summary>
        /// Exposed as SavedBy; CheckCompatibility reads its AppVersion when the root version
        /// attribute does not settle the saved release.
        /// </summary>
        private ExtendedProperties savedBy;
        /// <summary>
        /// Stored inverted so the default false means completable; IsCompletable negates it.
        /// </summary>
        private bool isNotCompletable;
        /// <summary>
        /// Exposed as LoadTime and carried over by the copy constructor and the assign paths.
        /// </summary>
        private int loadTime;
        /// <summary>
        /// Set by OnClose and exposed as Closed; nothing shown clears it.
        /// </summary>
        private bool closed;
        /// <summary>
        /// Object locked by the assign-start and assign-complete tracking methods.
        /// </summary>
        [XmlIgnore]
        private static readonly object assigningContentsThreadPadlock = new object();
        /// <summary>
        /// Raised and lowered by AssertOnDocumentCompletion instances;
        /// ShouldAssertOnDocumentCompletion is true while it is above zero.
        /// </summary>
        private static int doAssertCount;
        /// <summary>
        /// One lock shared by every document; recursion is allowed so a thread holding it may take
        /// it again. TraversalLock wraps it for read, write or traversal use.
        /// </summary>
        private static readonly ReaderWriterLockSlim traversalLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        /// <summary>
        /// Held false, so BackupDefinition backs up the passed definition itself and
        /// SetupSerializer installs no proxy type generator.
        /// </summary>
        private static readonly bool createDefinitionProxies = false;
        /// <summary>
        /// Read by SetupSerializer through ExtensibleDataSupport; when true the serializer keeps
        /// unknown XML data.
        /// </summary>
        private static bool supportExtensibleData = true;
        /// <summary>
        /// Callback set by SetReportUnknownDataLogMethod; CompleteUnknownDataLog calls it with the
        /// file path and the log.
        /// </summary>
        private static UnknownDataLog.ReportStatistics reportUnknownDataLogStatistics;

        /// <summary>
        /// Records family backups and creations made in the current undo mark; cleared when the
        /// current mark changes.
        /// </summary>
        [XmlIgnore]
        private FamilyBackupTable familyBackups = new FamilyBackupTable();
        /// <summary>
        /// Knows which definition ids already have a full backup, or are new, in the current mark,
        /// so BackupDefinition copies each definition at most once per mark.
        /// </summary>
        [XmlIgnore]
        private readonly FullBackupTable fullBackups = new FullBackupTable();
        /// <summary>
        /// Ids backed up only by a caller-supplied undo action; they satisfy
        /// DefinitionIsMinimallyBackedUp but not the full-backup check.
        /// </summary>
        [XmlIgnore]
        private readonly OblaLio.Collections.Set<ObjectId> incrementalBackups = new OblaLio.Collections.Set<ObjectId>();
        /// <summary>
        /// Indexed by DocSection.Key; an empty ObjectId at an index means that section has no root.
        /// SetRootSectionIdNoLockAssertNotFound grows it as needed.
        /// </summary>
        private List<ObjectId> sectionToRootId = new List<ObjectId>(5);
        [NonSerialized]
        [XmlIgnore]
        private ObjectId updateState = new ObjectId(0, 1);
        [NonSerialized]
        [XmlIgnore]
        private ObjectId lastDefinitionRemovedUpdateState = ObjectId.Empty;
        [NonSerialized]
        [XmlIgnore]
        private ObjectId lastDefinitionAddedUpdateState = ObjectId.Empty;
        [NonSerialized]
        [XmlIgnore]
        private ObjectId lastDocumentUpdatedUpdateState = ObjectId.Empty;
        /// <summary>
        /// Main table of definitions by id. The DefDictionary also groups definitions that need
        /// updating by their update worker and tracks changed definitions.
        /// </summary>
        [XmlIgnore]
        private DefDictionary idToDef = new DefDictionary(40);
        /// <summary>
        /// Callbacks waiting for the document to become complete. The list object is also the lock
        /// that WhenCompleted and AssignCompleteContents share, so a callback is either queued or
        /// run, never missed.
        /// </summary>
        private readonly List<Action<IDocument>> whenCompletedActions = new List<Action<IDocument>>();
        /// <summary>
        /// True by default; CreateIncomplete and ConvertToLightweight make it false, and
        /// AssignCompleteContents sets it back to true for completable documents.
        /// </summary>
        private bool isComplete = true;
        /// <summary>
        /// The getter of Properties attaches this document to the object before returning it; the
        /// same holds for the custom properties below.
        /// </summary>
        private DocumentProperties coreProperties = new DocumentProperties();
        private CustomDocumentProperties customProperties = new CustomDocumentProperties();

        #endregion

        #region Events

        /// <summary>
        /// Lets callers skip building event arguments when nobody listens.
        /// </summary>
        public static bool AnyDocumentChangedHandlers
        {
            get
            {
                return documentChanged != null;
            }
        }

        private static event EventHandler<DocumentChangedEventArgs> documentChanged;
        /// <summary>
        /// Static event; adding a handler also raises DocumentChangedAdded with typeof(Document) as
        /// sender, so others learn that a listener appeared. Removing a handler raises nothing.
        /// </summary>
        public static event EventHandler<DocumentChangedEventArgs> DocumentChanged
        {
            add
            {
                documentChanged += value;
                if (DocumentChangedAdded != null)
                    DocumentChangedAdded(typeof(Document), EventArgs.Empty);
            }
            remove
            {
                documentChanged -= value;
            }
        }

        /// <summary>
        /// Sender is typeof(Document) because the event is static and tied to no single document.
        /// </summary>
        public static void OnDocumentChanged(DocumentChangedEventArgs args)
        {
            if (documentChanged != null)
                documentChanged(typeof(Document), args);
        }

        public static event EventHandler<EventArgs> DocumentChangedAdded;

        /// <summary>
        /// Lets callers skip building event arguments when nobody listens.
        /// </summary>
        public static bool AnyCustomPropertiesChangedHandlers
        {
            get
            {
                return customPropertiesChanged != null;
            }
        }

        private static event EventHandler<PropertiesChangedEventArgs> customPropertiesChanged;
        /// <summary>
        /// Same pattern as DocumentChanged: adding a handler raises CustomPropertiesChangedAdded,
        /// removing raises nothing.
        /// </summary>
        public static event EventHandler<PropertiesChangedEventArgs> CustomPropertiesChanged
        {
            add
            {
                customPropertiesChanged += value;
                if (CustomPropertiesChangedAdded != null)
                    CustomPropertiesChangedAdded(typeof(Document), EventArgs.Empty);
            }
            remove
            {
                customPropertiesChanged -= value;
            }
        }

        /// <summary>
        /// Raised with typeof(Document) as sender.
        /// </summary>
        public static void OnCustomPropertiesChanged(PropertiesChangedEventArgs args)
        {
            if (customPropertiesChanged != null)
                customPropertiesChanged(typeof(Document), args);
        }

        public static event EventHandler<EventArgs> CustomPropertiesChangedAdded;

        #endregion

        #region documentMerge

        /// <summary>
        /// Serializes each definition to XML text, rewriting the "original" BasicMoniker fields of
        /// OccurrenceMoniker objects whose version GUID is a key of converter, then reloads the
        /// text and lets the reloaded definition take over the old one's identity. Only definitions
        /// with ids above lastReplacementId, or listed in idsWithMonikers, are visited; afterwards
        /// lastReplacementId holds the highest id visited, so a later call only sees newer
        /// definitions plus those known to hold occurrence monikers.
        /// </summary>
        public void ReplaceGuidsInReferences(Dictionary<Guid, Guid> converter, 
            HashSet<ObjectId> idsWithMonikers, HashSet<IDefinition> skippedDefinitions,
            ref ObjectId lastReplacementId,
            Predicate<IMoniker<IInstance>> instanceFilter = null, Predicate<IDefinition> definitionFilter = null)
        {
            Dictionary<IDefinition, IDefinition> replacements;

            do
            {
                replacements = new Dictionary<IDefinition, IDefinition>();
                ObjectId newLastId = lastReplacementId;
                // Definition.SaveChildrenHierarchically is held false during the whole walk and
                // put back when the using block ends.
                using (new SetFlag(Definition.SaveChildrenHierarchically, false, true))
                {
                    foreach (IDefinition def in Definitions)
                    {
                        // Example: with lastReplacementId at value 40, a definition at 35 is
                        // skipped unless idsWithMonikers lists it, and one at 41 is visited.
                        if (def.Id <= lastReplacementId && !idsWithMonikers.Contains(def.Id))
                            continue;

                        // The highest id is tracked before filtering, so filtered definitions
                        // still advance lastReplacementId.
                        if (def.Id > newLastId)
                            newLastId = def.Id;

                        // A true filter result means skip; the definition is handed back to the
                        // caller through skippedDefinitions.
                        if (definitionFilter != null && definitionFilter(def))
                        {
                            skippedDefinitions.Add(def);
                            continue;
                        }

                        using (CopyWrapper defCopy = new CopyWrapper(def))
                        {
                            // DocPackage.CurrentDocPackage is static state; it is swapped to a
                            // FakeDocPackage for this document while serializing and restored in
                            // the finally block even when serialization throws or the loop
                            // continues.
                            IDocPackage oldPackage = DocPackage.CurrentDocPackage;
                            ICollection<object> newDocDef = null;
                            IDocPackage newPackage = null;
                            try
                            {
                                newPackage = new FakeDocPackage(this);
                                DocPackage.CurrentDocPackage = newPackage;

                                XmlClipboardDocument<CopyWrapper> doc = XmlClipboardDocument<CopyWrapper>.Create(new object[] { defCopy });
                                bool hasOccurrenceMoniker = false;
                                bool anyFound = false;
                                // Runs for every field the serializer writes; it acts only on
                                // fields whose name starts with "original", whose parent type name
                                // starts with "OccurrenceMoniker" and whose value is a
                                // BasicMoniker.
                                doc.XmlFieldSerializer.SerializingField += (sender, args) =>
                                {
                                    if (!args.Parent.GetType().Name.StartsWith("OccurrenceMoniker"))
                                        return;

                                    if (!args.FieldName.StartsWith("original"))
                                        return;

                                    BasicMoniker moniker = args.FieldValue as BasicMoniker;
                                    if (moniker == null)
                                        return;

                                    // Set before the filter and the GUID lookup, so the definition
                                    // is remembered in idsWithMonikers even when nothing in it is
                                    // rewritten.
                                    hasOccurrenceMoniker = true;

                                    if (instanceFilter != null)
                                    {
                                        // The instance moniker is read by reflection from the
                                        // parent's InstanceMoniker property; a false filter result
                                        // leaves the field as it is.
                                        IMoniker<IInstance> instanceMoniker = (IMoniker<IInstance>)args.Parent.GetType().GetProperty("InstanceMoniker").GetValue(args.Parent, new object[0]);
                                        if (!instanceFilter(instanceMoniker))
                                            return;
                                    }

                                    Guid newGuid;
                                    // Only the version GUID changes; the value part is kept.
                                    // Example: a moniker with version G1 and value 7, with
                                    // converter mapping G1 to G2, is written as G2 with value 7.
                                    if (converter.TryGetValue(moniker.Id.Version, out newGuid))
                                    {
                                        anyFound = true;
                                        args.FieldValue = new BasicMoniker(new PersistentId(newGuid, moniker.Id.Value));
                                        // ChangeValue tells the serializer to write the
                                        // replacement moniker instead of the original field value.
                                        args.ChangeValue = true;
                                    }
                                };
                                string text = doc.SaveWithReferences();
                                if (hasOccurrenceMoniker)
                                    idsWithMonikers.Add(def.Id);

                                // Nothing was rewritten, so no replacement is needed; continue
                                // still runs the finally block, which restores the package.
                                if (!anyFound)
                                    continue;

                                XmlClipboardDocument<CopyWrapper> result = new XmlClipboardDocument<CopyWrapper>();
                                // Loading the rewritten text builds a fresh definition whose
                                // moniker fields carry the new GUIDs.
                                result.LoadWithReferences(text);

                                newDocDef = (ICollection<object>)result.RealDocument;
                                foreach (object obj in newDocDef)
                                {
                                    CopyWrapper wrapper = obj as CopyWrapper;
                                    if (wrapper != null)
                                    {
                                        // Each CopyWrapper's ImportedDefinition becomes the
                                        // replacement for the definition that was serialized.
                                        replacements.Add(def, wrapper.ImportedDefinition);
                                    }
                                }
                            }
                            finally
                            {
                                // The loaded collection and the fake package are disposed when
                                // possible before the next definition.
                                Disposable.DisposeIfPossible(newDocDef);

                                DocPackage.CurrentDocPackage = oldPackage;
                                Disposable.DisposeIfPossible(newPackage);
                            }
                        }
                    }
                }

                // Replacements are applied only after the walk over Definitions is finished.
                foreach (KeyValuePair<IDefinition, IDefinition> replacement in replacements)
                {
                    ReplaceDefinition(replacement.Key, replacement.Value);
                }
                // Usage counts are recomputed and ObjectsSerialized raised once per call, and only
                // when at least one definition was replaced.
                if (replacements.Any())
                {
                    InitializeUsageCounts();
                    OnObjectsSerialized(EventArgs.Empty);
                }

                lastReplacementId = newLastId;

            } while (false);
        }

        /// <summary>
        /// Finds every 36-character window of text equal to the ToString form of a key of
        /// oldToNewGuid and rebuilds the text with each match swapped for the mapped new GUID. Keys
        /// are bucketed by the hash of their string, so each window is fully compared only with
        /// keys sharing its hash. unusedGuids starts as all keys and loses each key that is
        /// matched.
        /// </summary>
        public static string MultipleGuidSearchAndReplace(string text, Dictionary<Guid, Guid> oldToNewGuid, out HashSet<Guid> unusedGuids)
        {
            do
            {
                unusedGuids = new HashSet<Guid>(oldToNewGuid.Keys);
                MultiValueDictionary<int, Guid> hashCodeBucket = new MultiValueDictionary<int, Guid>();
                foreach (Guid oldGuid in oldToNewGuid.Keys)
                {
                    // Guid.ToString gives the lowercase hyphenated form, so only that spelling of
                    // a GUID in the text is matched.
                    hashCodeBucket.Add(oldGuid.ToString().GetHashCode(), oldGuid);
                }

                List<Tuple<int, Guid>> matches = new List<Tuple<int, Guid>>();
                // Example: for text of length 100 the windows start at 0 through 64; text shorter
                // than 36 characters has no windows and is returned unchanged by the tail append.
                for (int index = 0; index <= text.Length - 36; index++)
                {
                    string str = text.Substring(index, 36);
                    // Equal hashes do not prove equal strings, so each candidate is still compared
                    // in full.
                    foreach (Guid oldGuid in hashCodeBucket.GetValues(str.GetHashCode()))
                    {
                        if (oldGuid.ToString() == str)
                        {
                            const string monikerStart = "<source sctype=\"OblaLio.ExternalMoniker`1[[OblaLio.IEvaluation, Core]], Core\" refId=\"";
                            int start = monikerStart.Length;
                            // A GUID directly preceded by this ExternalMoniker source prefix is
                            // left as it is and does not count as used.
                            if (index >= start && text.Substring(index - start, start) == monikerStart)
                                break;

                            unusedGuids.Remove(oldGuid);
                            matches.Add(new Tuple<int, Guid>(index, oldGuid));

                            // At most one key can equal a given window, so the search stops at the
                            // first match.
                            break;
                        }
                    }
                }

                // Rebuilds the text from the match list, which is in ascending position order.
                // Example: a single match at position 10 appends characters 0 to 9, then the new
                // GUID, and continues from position 46.
                StringBuilder builder = new StringBuilder();
                int nextIndex = 0;
                foreach (Tuple<int, Guid> match in matches)
                {
                    builder.Append(text.Substring(nextIndex, match.Item1 - nextIndex));
                    builder.Append(oldToNewGuid[match.Item2]);
                    nextIndex = match.Item1 + 36;
                }
                // Appends whatever follows the last match, or the whole text when nothing matched.
                builder.Append(text.Substring(nextIndex, text.Length - nextIndex));

                return builder.ToString();
            } while (false);
        }

        /// <summary>
        /// Produces a copy whose version GUIDs are all replaced by fresh ones: the document is
        /// saved to XML text, every GUID in the text is replaced, the text is reloaded and its
        /// version history rebuilt with the new GUIDs. oldToNewGuid returns the mapping for every
        /// version of this document.
        /// </summary>
        public IDocument CopyWithNewGuids(out Dictionary<Guid, Guid> oldToNewGuid)
        {
            do
            {
                oldToNewGuid = new Dictionary<Guid, Guid>();
                foreach (Guid version in versions)
                    oldToNewGuid[version] = Guid.NewGuid();
                // Maps only known GUIDs; any other GUID, such as an empty previous version, passes
                // through unchanged.
                GuidConverter converter = new GuidConverter(oldToNewGuid);
                IDocPackage oldPackage = DocPackage.CurrentDocPackage;
                try
                {
                    // The save runs against a fake package for this document; the earlier package
                    // is restored in the finally block.
                    DocPackage.CurrentDocPackage = new FakeDocPackage(this);
                    string text;
                    using (Document.XmlDocument doc = Document.XmlDocument.Create(this))
                    {
                        text = doc.Save();
                    }
                    // fix %GUID% mentions as well as occurrence monikers
                    HashSet<Guid> unusedGuids;
                    text = MultipleGuidSearchAndReplace(text, oldToNewGuid, out unusedGuids);
                    // Ids store version indices rather than GUIDs, so a GUID absent from the text
                    // can still be in use. Version indices used by the definitions and by a
                    // forced-updated copy of the replacement table are gathered, and their GUIDs
                    // removed from unusedGuids.
                    ReplacementTable tableCopy = new ReplacementTable(this, replacementTable, true);
                    tableCopy.ForceUpdate(false);
                    ObjectId[] objectIdKeys;
                    ObjectId[][] objectIdValues;
                    IMoniker[] monikerKeys;
                    IMoniker[][] monikerValues;
                    tableCopy.GetArraysForSerialization(out objectIdKeys, out objectIdValues, out monikerKeys, out monikerValues);
                    var usedIndices = GetUsedVersionIndices(objectIdKeys, objectIdValues);
                    foreach (int usedIndex in usedIndices)
                    {
                        unusedGuids.Remove(GetVersion(usedIndex));
                    }
                    using (Document.XmlDocument doc = new Document.XmlDocument())
                    {
                        doc.Load(text);
                        Document copy = (Document)doc.Document;

                        List<DocumentVersion> versionHistory = new List<DocumentVersion>();
                        foreach (DocumentVersion documentVersion in VersionHistory)
                        {
                            DocumentVersion newVersion;
                            // A version nothing uses becomes an entry with empty GUIDs, so one
                            // entry is still added per version and the list keeps its length.
                            if (unusedGuids.Contains(documentVersion.Version))
                                newVersion = new DocumentVersion(Guid.Empty, Guid.Empty);
                            else
                                newVersion = new DocumentVersion(converter.ConvertGuid(documentVersion.Version), converter.ConvertGuid(documentVersion.PreviousVersion));
                            versionHistory.Add(newVersion);
                        }
                        // The version history is set before PostLoad, then usage counts are
                        // computed on the copy.
                        copy.VersionHistory = versionHistory;
                        doc.PostLoad();
                        copy.InitializeUsageCounts();
                        return copy;
                    }
                }
                finally
                {
                    DocPackage.CurrentDocPackage = oldPackage;
                }
            }
            while (false);
        }

        /// <summary>
        /// Maps each GUID found in the dictionary to its new value and returns any other GUID
        /// unchanged.
        /// </summary>
        private class GuidConverter
        {
            readonly Dictionary<Guid, Guid> oldToNewGuid;
            public GuidConverter(Dictionary<Guid, Guid> oldToNewGuid)
            {
                this.oldToNewGuid = oldToNewGuid;
            }

            public Guid ConvertGuid(Guid g)
            {
                Guid newGuid;
                if (oldToNewGuid.TryGetValue(g, out newGuid))
                    return newGuid;
                return g;
            }
        }

        /// <summary>
        /// Collects every version index reachable from ids: each definition's key, its update state
        /// unless it is a singleton, every id the definition walks, and all keys and values of the
        /// given replacement arrays. A HashSet collapses duplicates.
        /// </summary>
        ICollection<int> GetUsedVersionIndices(ObjectId[] objectIdKeys, ObjectId[][] objectIdValues)
        {
            HashSet<int> usedIndices = new HashSet<int>();
            foreach (KeyValuePair<ObjectId, IDefinition> definitionPair in idToDef)
            {
                usedIndices.Add(definitionPair.Key.VersionIndex);
                if (!((Definition)definitionPair.Value).IsSingleton)
                    usedIndices.Add(definitionPair.Value.UpdateState.VersionIndex);
                ((Definition)definitionPair.Value).WalkObjectIds(id => usedIndices.Add(id.VersionIndex));
            }

            foreach (ObjectId objectIdKey in objectIdKeys)
            {
                usedIndices.Add(objectIdKey.VersionIndex);
            }
            foreach (ObjectId[] objectIdValue in objectIdValues)
            {
                foreach (ObjectId objectId in objectIdValue)
                {
                    usedIndices.Add(objectId.VersionIndex);
                }
            }
            return usedIndices;
        }

        #endregion

        #region mergingDocuments

        /// <summary>
        /// Works on a clone of other from DocManager: renumbers the clone's version indices into
        /// this document's list, rekeys its definitions, deletes those that should not merge,
        /// checks for conflicts, then moves the rest into this document under its section roots and
        /// merges the replacement table. Returns the converter that maps ids from the other
        /// document to ids valid here, so callers can translate ids they held.
        /// </summary>
        public Converter<ObjectId, ObjectId> Merge(IDocument other, ObjectId[] mergeDefs, bool overrideDefinitionLock)
        {
            do
            {
                Converter<ObjectId, ObjectId> convertOldIdToNewId;

                Document otherDoc = DocManager.Instance.CloneDocument(other as Document, null, false);
                lock (access)
                {
                    Dictionary<int, int> oldVersionToNewVersion = new Dictionary<int, int>(otherDoc.versions.Count);

                    // Each version GUID of the other document is found here or appended. Example:
                    // other versions [A, B] and this [A, C]: A keeps index 0 with no map entry, B
                    // is appended at index 2 and the map records 1 to 2.
                    for (int j = 0; j < otherDoc.versions.Count; j++)
                    {
                        Guid guid = otherDoc.versions[j];
                        if (guid == Guid.Empty)
                            continue;
                        int i = GetVersionIndex(guid);

                        // IF GUID not found in versions create a new one
                        if (i < 0)
                        {
                            i = versions.Count;
                            versions.Add(guid);

                            int itemPreviousVersion = otherDoc.previousVersions[j];
                            // The previous version index is translated through its GUID; a
                            // negative value, meaning no previous version, is kept as it is.
                            int prev = itemPreviousVersion >= 0
                                ? GetVersionIndex(otherDoc.versions[itemPreviousVersion])
                                : itemPreviousVersion;
                            previousVersions.Add(prev);
                        }

                        // Only indices that change are stored, so ids in matching versions pass
                        // through the converter unchanged.
                        if (i != j)
                            oldVersionToNewVersion[j] = i;
                    }

                    // The clone now uses copies of this document's version lists, so its adjusted
                    // ids resolve in the same numbering as this document.
                    otherDoc.versions = new FastIndexList<Guid>(versions);
                    otherDoc.previousVersions = new List<int>(previousVersions);

                    convertOldIdToNewId = oldId => oldId.GetAdjustedObjectId(oldVersionToNewVersion);

                    ICollection<KeyValuePair<ObjectId, IDefinition>> otherIdAndDefCopy = CollectionHelper.Copy(otherDoc.idToDef);
                    otherDoc.idToDef.Clear();
                    Dictionary<Definition, ObjectId> originalUpdateStates = new Dictionary<Definition, ObjectId>();
                    // Rebuilds the clone's table under adjusted ids. Each definition's adjusted
                    // update state is saved before its family's update state is cleared, since the
                    // conflict check and Merge need the original value.
                    foreach (KeyValuePair<ObjectId, IDefinition> definitionPair in otherIdAndDefCopy)
                    {
                        Definition dependentDef = (Definition)definitionPair.Value;
                        originalUpdateStates[dependentDef] = convertOldIdToNewId(dependentDef.UpdateState);
                        dependentDef.Family.ClearUpdateState();
                        if (overrideDefinitionLock)
                        {
                            try
                            {
                                // OverrideLock is set only for the adjustment and reset in the
                                // finally block even if adjustment throws.
                                dependentDef.OverrideLock = true;
                                dependentDef.AdjustObjectIds(convertOldIdToNewId);
                            }
                            finally
                            {
                                dependentDef.OverrideLock = false;
                            }
                        }
                        else
                        {
                            dependentDef.AdjustObjectIds(convertOldIdToNewId);
                        }
                        ObjectId dependentDefNewId = dependentDef.Id;
                        otherDoc.idToDef[dependentDefNewId] = dependentDef;
                        // Keeps the clone's nextId above every id it holds. Example: an adjusted
                        // id with value 57 and nextId 40 makes nextId 58.
                        if (otherDoc.nextId <= dependentDefNewId.Value)
                            otherDoc.nextId = dependentDefNewId.Value + 1;
                    }

                    HashSet<Definition> skippedDefs;
                    using (Transaction transaction = new Transaction())
                    {
                        // Delete any definitions in the other doc that should not be merged
                        // This is to be done before the conflict checking, because
                        // undefined definitions will not have an updatestate to check against
                        LazyList<IDefinition> deleteDefs = new LazyList<IDefinition>();
                        // Walks a copy of the values; PrepareForMerge runs on every definition
                        // before any is deleted.
                        foreach (Definition otherDef in CollectionHelper.Copy(otherDoc.idToDef.Values))
                        {
                            otherDef.PrepareForMerge(this);
                            if (otherDef.ShouldMerge(this))
                                continue;

                            deleteDefs.Add(otherDef);
                        }
                        foreach (IDefinition deleteDef in deleteDefs)
                        {
                            deleteDef.Delete();
                        }

                        // On conflict, unmanaged data of every definition still in the clone is
                        // deleted, then ArgumentException is thrown before Commit is reached.
                        if (CheckConflictingDefs(originalUpdateStates, otherDoc, mergeDefs, out skippedDefs))
                        {
                            foreach (KeyValuePair<ObjectId, IDefinition> definitionPair in otherDoc.idToDef)
                            {
                                ((Definition)definitionPair.Value).DeleteUnmanagedData();
                            }
                            throw new ArgumentException();
                        }

                        transaction.Commit();
                    }

                    // Section root ids of the clone are translated so they match the rekeyed
                    // table.
                    for (int i = 0; i < otherDoc.sectionToRootId.Count; ++i)
                    {
                        var copyId = otherDoc.sectionToRootId[i];
                        var newId = convertOldIdToNewId(copyId);
                        otherDoc.sectionToRootId[i] = newId;
                    }

                    // Merge dependents
                    Dictionary<ObjectId, IDefinition> mergedDefs = new Dictionary<ObjectId, IDefinition>();
                    // The requested merge ids are translated so they match the rekeyed
                    // definitions.
                    ObjectId[] mergedIds = mergeDefs.Select(id => convertOldIdToNewId(id)).ToArray();
                    foreach (KeyValuePair<DocSection, ObjectId> documentSection in otherDoc.DocumentSections)
                    {
                        Definition otherRoot = (Definition)otherDoc.idToDef[documentSection.Value];
                        ObjectId rootId;
                        // A section with a root in the other document but none here is skipped, so
                        // its children are not adopted here.
                        if (!TryGetRootSectionIdNoLock(documentSection.Key, out rootId))
                            continue;
                        Definition thisRoot = (Definition)idToDef[rootId];
                        // The existing root here adopts the children of the other root;
                        // mergedDefs, skippedDefs and the merge ids are passed to AdoptChildren.
                        thisRoot.AdoptChildren(otherRoot, mergedDefs, mergeDefs, mergedIds, skippedDefs);
                    }
                    otherDoc.idToDef.UnlinkAll();
                    // Moves every remaining definition of the clone here, except skipped ones,
                    // configuration section definitions without children, and those already merged
                    // by AdoptChildren.
                    foreach (KeyValuePair<ObjectId, IDefinition> definitionPair in otherDoc.idToDef)
                    {
                        Definition def = (Definition)definitionPair.Value;
                        if (skippedDefs.Contains(def))
                            continue;
                        // A config can't be setup correctly without at least one section
                        if (def is OblaLio.Configurations.IConfigurationSectionDef && def.ChildIds.Count == 0)
                            continue;
                        ObjectId id = def.Id;
                        if (mergedDefs.ContainsKey(id))
                            continue;

                        ObjectId updateState;
                        // Uses the update state recorded before the family was cleared; a
                        // definition missing from that record keeps its current update state.
                        if (!originalUpdateStates.TryGetValue(def, out updateState))
                            updateState = def.UpdateState;
                        def.Merge(this, updateState);
                        Family family = def.Family;
                        IDefinition familyHead;
                        // A definition whose family head was merged joins the head's family here;
                        // otherwise a family head is reparented when its parent family's head was
                        // merged, and the family is moved to this document with the saved update
                        // state.
                        if (mergedDefs.TryGetValue(family.HeadId, out familyHead))
                        {
                            def.Family = family = familyHead.Family;
                        }
                        else
                        {
                            if (family.IsHead(def))
                            {
                                Family parentFamily = family.Parent;
                                if (parentFamily != null && mergedDefs.TryGetValue(parentFamily.HeadId, out familyHead))
                                {
                                    parentFamily = familyHead.Family;
                                    family.Parent = parentFamily;
                                }
                            }
                            family.Document = this;
                            family.SetUpdateState(updateState);
                        }
                        def.OnDocumentChanged(otherDoc, this);
                        IInstanceDef inst = def as IInstanceDef;
                        if (inst != null)
                        {
                            try
                            {
                                ExternalMoniker<IEvalSpace> moniker = inst.Source as ExternalMoniker<IEvalSpace>;
                                // An external moniker pointing at this document becomes an
                                // internal BasicMoniker with the same id, since the source now
                                // lives in the same document.
                                if (moniker != null && moniker.Document == this)
                                    inst.Source = new BasicMoniker<IEvalSpace>(moniker.Id);
                            }
                            catch (InvalidOperationException)
                            {
                                // document not available or incomplete...can't handle this yet.
                            }
                        }
                    }
                    // The clone's replacement entries are merged in with ids translated through
                    // the converter.
                    replacementTable.MergeIn(otherDoc.replacementTable, convertOldIdToNewId);

                    UndoManagerBase.Instance.OnDocumentMerged(this, otherDoc);
                }
                return convertOldIdToNewId;
            }
            while (false);
        }

        /// <summary>
        /// Throws before changing anything if any recorded id already names a definition here; then
        /// lets the parent rewrite its child ids and drops replacement entries recorded for each
        /// new id.
        /// </summary>
        void IReplayDocument.ReplaceDefinitionIds(IReplayDefinition parentDefinition, Dictionary<ObjectId, IEvalIdSwitchInfo> idMap)
        {
            do
            {
                foreach (IEvalIdSwitchInfo info in idMap.Values)
                {
                    if (GetDefinition(info.RecordedId) != null)
                        throw Error.UnexpectedCaseException("doc.GetDefinition(newId) != null");
                }
                if (parentDefinition != null)
                    parentDefinition.UpdateChildrenIds(idMap);
                foreach (KeyValuePair<ObjectId, IEvalIdSwitchInfo> pair in idMap)
                {
                    ((IReplayReplacementTable)replacementTable)?.RemoveReplacements(pair.Value.RecordedId);
                }
            } while (false);
        }

        /// <summary>
        /// Empties the table under the access lock; ReAssignRootPart and ReAssignContents call it
        /// on the source document after taking its definitions.
        /// </summary>
        void IReplayDocument.ClearDocument()
        {
            do
            {
                lock (access)
                {
                    idToDef.Clear();
                    idToDef.UnlinkAll();
                }
            } while (false);
        }

        IList<Guid> IReplayDocument.GetVersions()
        {
            return versions;
        }

        IList<int> IReplayDocument.GetPrevVersions()
        {
            return previousVersions;
        }

        /// <summary>
        /// Overwrites version GUIDs position by position up to the shorter length; it never adds
        /// entries. Example: with 3 versions here and 5 in other, the first 3 are replaced. Null
        /// does nothing.
        /// </summary>
        void IReplayDocument.MergeVersions(IList<Guid> other)
        {
            do
            {
                if (other == null)
                    break;
                for (int i = 0; i < other.Count; i++)
                {
                    if (versions.Count <= i)
                        break;
                    versions[i] = other[i];
                }
            } while (false);
        }

        /// <summary>
        /// Returns true as soon as any definition would overwrite a changed one. The dictionary is
        /// keyed by the source definition and holds the target definition with the same id;
        /// singletons and requested merge ids are left out. skipDefs collects definitions that can
        /// be merged without conflict.
        /// </summary>
        private bool CheckConflictingDefs(Dictionary<Definition, ObjectId> updateStates, Document source,
            ICollection<ObjectId> mergeDefs, out HashSet<Definition> skipDefs)
        {
            do
            {
                Dictionary<IDefinition, IDefinition> targetToSourceDefs = new Dictionary<IDefinition, IDefinition>();
                foreach (KeyValuePair<ObjectId, IDefinition> pair in source.idToDef)
                {
                    if (((Definition)pair.Value).IsSingleton || mergeDefs.Contains(pair.Key))
                        continue;

                    IDefinition def;
                    if (!idToDef.TryGetValue(pair.Key, out def))
                        continue;

                    targetToSourceDefs.Add(pair.Value, def);
                }

                skipDefs = new HashSet<Definition>();
                foreach (IDefinition sourceDef in targetToSourceDefs.Keys)
                {
                    // A definition already found safe as part of an earlier subtree is not checked
                    // again.
                    if (skipDefs.Contains(sourceDef))
                        continue;

                    List<IDefinition> allDefinitions = new List<IDefinition> { sourceDef };
                    allDefinitions.AddRange(WalkChildrenRecursively(sourceDef));

                    foreach (IDefinition def in allDefinitions)
                    {
                        // A singleton whose id already holds a definition of the same type here is
                        // skipped rather than counted as a conflict.
                        if (((Definition)def).IsSingleton)
                        {
                            IDefinition oldDef;
                            if (idToDef.TryGetValue(def.Id, out oldDef))
                            {
                                if (oldDef.GetType() == def.GetType())
                                {
                                    skipDefs.Add((Definition)def);
                                    continue;
                                }
                            }
                        }

                        IDefinition targetDef;
                        if (targetToSourceDefs.TryGetValue(def, out targetDef))
                        {
                            // The target has not changed since the source was split off, so its
                            // state equals the source's original update state and the source can
                            // be skipped.
                            if (targetDef.UpdateState == updateStates[(Definition)def])
                            {
                                skipDefs.Add((Definition)def);
                                continue;
                            }

                            IMergeableDefinition mergeDef = def as IMergeableDefinition;
                            IMergeableDefinition targetMergeDef = targetDef as IMergeableDefinition;
                            // Two mergeable definitions that report a match and have the same
                            // number of children are treated as the same and skipped.
                            if (mergeDef != null && targetMergeDef != null
                                && mergeDef.IsMatchingDefinition(targetMergeDef)
                                && def.ChildIds.Count == targetDef.ChildIds.Count)
                            {
                                skipDefs.Add((Definition)def);
                                continue;
                            }
                        }

                        // None of the rules applied, so this definition is a conflict.
                        return true;
                    }
                }

                return false;
            } while (false);
        }

        /// <summary>
        /// Yields descendants lazily in depth-first order: each child, then its whole subtree,
        /// before the next child.
        /// </summary>
        private static IEnumerable<IDefinition> WalkChildrenRecursively(IDefinition definition)
        {
            foreach (IDefinition child in definition.WalkChildren<IDefinition>())
            {
                yield return child;
                foreach (IDefinition grandChild in WalkChildrenRecursively(child))
                    yield return grandChild;
            }
        }

        #endregion

        #region importPath

        // Not serialized in Document so it is faster to look it up here.
        private string importPath = string.Empty;
        /// <summary>
        /// Component half of ImportData; copied together with the path and timestamp.
        /// </summary>
        [XmlIntroducedIn(OblaLio.BuildVersion.MajorReleaseVersions.Release2)]
        private string importComponentName = string.Empty;

        /// <summary>
        /// Paths are passed through GetUniqueImportPathString against the last stored path, so a
        /// path equal to the previous import reuses that one string instance.
        /// </summary>
        private string ImportPath
        {
            get
            {
                return importPath;
            }
            set
            {
                string lastUsedImportPathString = string.Empty;

                // exchange items out of the stack. This prevents a possible race condition
                // that could result in sharing of refs across non-sharabled documetns.
                // The only way that a the file could be missing is if two imports were happening
                // and the only shared data here is the file path. In that case a paart would
                // flop between the most recent path and the previous one. 
                Interlocked.Exchange(ref lastUsedImportPathString, Document.lastImportPathString);

                // Example: if the last stored path equals the new value, the stored instance is
                // kept; null stays null and empty stays empty.
                importPath = GetUniqueImportPathString(value, lastUsedImportPathString);

                // Only non-empty paths become the last stored path, so an empty path never
                // replaces it.
                if (!string.IsNullOrEmpty(importPath))
                {
                    // replace item into the stack.
                    Interlocked.Exchange(ref Document.lastImportPathString, importPath);
                }
            }
        }

        /// <summary>
        /// Returns null for null, empty for empty, the earlier instance when equal to the last
        /// path, and otherwise the value itself.
        /// </summary>
        private static string GetUniqueImportPathString(string value, string lastImportPathString)
        {
            if (value == null)
                return null;
            if (string.IsNullOrEmpty(value))
                return string.Empty;
            if( value == lastImportPathString)
                return lastImportPathString;

            return value;
        }

        private static volatile string lastImportPathString = string.Empty;

        #endregion

        #region importSource

        /// <summary>
        /// The getter turns the path into the id of a package relationship of type ImportSource, or
        /// empty when there is no path; the setter resolves such an id back to a path.
        /// </summary>
        private string ImportSource
        {
            get
            {
                if (string.IsNullOrEmpty(ImportPath))
                    return string.Empty;
                return CurrentDocPackage.CreateRelationship(ImportPath, DocumentRelationshipType.ImportSource).Id;
            }
            set
            {
                // Resolution is skipped when running standalone or when the id is empty or
                // unknown, and the path is then cleared.
                if (!RuntimeHelper.IsStandalone && !string.IsNullOrEmpty(value))
                {
                    IDocPackage docPackage = CurrentDocPackage;
                    IDocPackageRelationship rel = docPackage.GetRelationship(value);
                    if (rel != null)
                    {
                        ImportPath = LocateImportPath(docPackage, rel);
                        return;
                    }
                }

                ImportPath = string.Empty;
            }
        }

        /// <summary>
        /// Tries three places in order: the relative target resolved against the package folder, a
        /// file with the same name next to the package, and finally the recorded absolute path.
        /// </summary>
        private static string LocateImportPath(IDocPackage package, IDocPackageRelationship rel)
        {
            do
            {
                string docPath = Path.GetDirectoryName(package.Path);
                // Example: a package inside folder "work" with relative target "..\lib\part"
                // resolves to "part" in the sibling folder "lib".
                string importName = PathHelper.Simplify(Path.Combine(docPath, rel.TargetRelativePath));

                if (File.Exists(importName))
                    return importName;

                // If the file was not in the expected place, see if it was moved adjacent
                // to the working file.

                string newImportPath = Path.Combine(docPath, Path.GetFileName(rel.TargetAbsolutePath));
                if (File.Exists(newImportPath))
                    return newImportPath;

                // Finally, fall back to the absolute path, which we know didn't exist.

                return rel.TargetAbsolutePath;
            } while (false);
        }

        #endregion

        #region CurrentDocPackage

        internal static IDocPackage CurrentDocPackage
        {
            get
            {
                return DocPackage.CurrentDocPackage;
            }
        }

        #endregion

        #region ImportData

        /// <summary>
        /// The getter builds a new ImportData from the three fields on each call; the setter routes
        /// the path through ImportPath.
        /// </summary>
        public ImportData ImportData
        {
            get
            {
                return new ImportData(ImportPath, importComponentName, importTimestamp);
            }
            set
            {
                ImportPath = value.Path;
                importComponentName = value.ComponentName;
                importTimestamp = value.Timestamp;
            }
        }

        #endregion

        #region backUpFamily

        /// <summary>
        /// Adds the undo action through the helper directly, so it is recorded even while
        /// disableAddUndoAction is set; no action is added when the table returns none.
        /// </summary>
        public void BackupFamily(Family family)
        {
            IUndoAction undoAction = familyBackups.Backup(family);
            if (undoAction != null)
                undoHelper.AddUndoAction(undoAction);
        }

        #endregion

        #region createFamily

        /// <summary>
        /// Records the new family with the backup table so it is known as created in the current
        /// undo mark.
        /// </summary>
        public Family CreateRootFamily(IDefinition head)
        {
            Family family = new Family(this, head);
            familyBackups.RecordCreation(family);
            return family;
        }

        public Family CreateNestedFamily(Family parent, IDefinition head)
        {
            Family family = new Family(parent, head);
            familyBackups.RecordCreation(family);
            return family;
        }

        #endregion

        #region PostDeserializeContents

        /// <summary>
        /// Rebuilds families after loading, walking each section root and its descendants; empty
        /// root slots are skipped.
        /// </summary>
        void PostDeserializeContents()
        {
            foreach (ObjectId rootId in sectionToRootId)
            {
                if (rootId.IsEmpty)
                    continue;
                PostSerializeDef(rootId, null);
            }
        }

        /// <summary>
        /// The root gets a new root family, each family head below it starts a nested family, and
        /// every other definition joins its parent's family before its children are visited.
        /// </summary>
        internal void PostSerializeDef(ObjectId id, Family family)
        {
            Definition def = (Definition)idToDef[id];
            if (family == null)
            {
                family = CreateRootFamily(def);
            }
            else if (Family.IsFamilyHead(def))
            {
                family = CreateNestedFamily(family, def);
            }
            def.Family = family;
            foreach (ObjectId childId in def.ChildIds)
                PostSerializeDef(childId, family);
        }

        #endregion

        #region Replacements

        ReplacementTable IInternalDocument.ReplacementTable
        {
            get
            {
                return replacementTable;
            }
        }

        /// <summary>
        /// The overloads without definitions pass null for the original and survivor definitions.
        /// </summary>
        public void LogReplacement(IMoniker original, ICollection<IMoniker> survivors)
        {
            replacementTable.LogReplacement(original, survivors);
        }

        public void LogReplacement(ObjectId original, ICollection<ObjectId> survivors)
        {
            replacementTable.LogReplacement(original, survivors, null, null);
        }

        public void LogReplacement(ObjectId original, ICollection<ObjectId> survivors,
            Definition originalDef, ICollection<Definition> survivorDefs)
        {
            replacementTable.LogReplacement(original, survivors, originalDef, survivorDefs);
        }

        /// <summary>
        /// The single survivor is passed as a one-item sequence.
        /// </summary>
        public void AddReplacement(IMoniker original, IMoniker survivor)
        {
            replacementTable.AddReplacements(original, Collections.Walk.Over(survivor));
        }

        public void AddReplacement(ObjectId original, ObjectId survivor)
        {
            replacementTable.AddReplacements(original, Collections.Walk.Over(survivor), null, null);
        }

        public void ChangeReplacement(ObjectId original, ObjectId survivor)
        {
            replacementTable.ChangeReplacement(original, survivor);
        }

        public IList<ObjectId> GetExplicitOriginalsOnly(ObjectId id)
        {
            return replacementTable.GetExplicitOriginalsOnly(id);
        }

        public IList<IMoniker> GetOriginals(IMoniker moniker)
        {
            return replacementTable.GetOriginals(moniker);
        }

        public bool IsOriginalOf(ObjectId possibleOriginal, ObjectId possibleDescendant)
        {
            return replacementTable.IsOriginalOf(possibleOriginal, possibleDescendant);
        }

        public IList<ObjectId> GetExplicitSurvivorsOnly(ObjectId id)
        {
            return replacementTable.GetExplicitSurvivorsOnly(id);
        }

        public IList<Tuple<ObjectId, int>> GetExplicitSurvivorsAndGenerationsOnly(ObjectId id)
        {
            // Passes 0 as the second argument of the replacement table call.
            return replacementTable.GetExplicitSurvivorsAndGenerationsOnly(id, 0);
        }

        public IList<IMoniker> GetSurvivors(ObjectId id)
        {
            return replacementTable.GetSurvivors(id);
        }

        public bool HasSurvivors(IMoniker moniker)
        {
            return replacementTable.HasSurvivors(moniker);
        }

        public IList<IMoniker> GetSurvivors(IMoniker moniker)
        {
            return replacementTable.GetSurvivors(moniker);
        }

        /// <summary>
        /// True for any id not in the table, including ids that were never created.
        /// </summary>
        public bool IdIsDeleted(ObjectId id)
        {
            return !idToDef.ContainsKey(id);
        }

        #endregion

        #region UndoMarks

        private DocumentUndoable UndoHelper
        {
            get
            {
                return undoHelper;
            }
        }

        /// <summary>
        /// The undo mark members below forward to the helper, which InitUndoMarks creates.
        /// </summary>
        public IUndoMark CreateUndoMark()
        {
            return UndoHelper.CreateUndoMark();
        }

        public IUndoMark CurrentUndoMark
        {
            get
            {
                return UndoHelper.CurrentUndoMark;
            }
        }

        public IList<IUndoMark> UndoMarks
        {
            get
            {
                return UndoHelper.UndoMarks;
            }

        }

        public void GotoMark(IUndoMark mark)
        {
            UndoHelper.GotoMark(mark);
        }

        public bool Recover()
        {
            return UndoHelper.Recover();
        }

        public void DeleteMarkAndOlder(IUndoMark mark)
        {
            UndoHelper.DeleteMarkAndOlder(mark);
        }

        public void DeleteAllMarks(int target, bool force)
        {
            UndoHelper.DeleteAllMarks(target, force);
        }

        public IUndoMark RootMark
        {
            get
            {
                return UndoHelper.RootMark;
            }
        }

        public bool AnyChangesAfterRootMark
        {
            get
            {
                return UndoHelper.AnyChangesAfterRootMark;
            }
        }

        public int? CompareOrderOfMark(IUndoMark mark1, IUndoMark mark2)
        {
            return UndoHelper.CompareOrderOfMark(mark1, mark2);
        }

        public bool DoesContainUndoMark(IUndoMark mark)
        {
            return UndoHelper.DoesContainUndoMark(mark);
        }

        #endregion

        #region Transaction

        public ITransaction CreateTransaction()
        {
            return UndoHelper.CreateTransaction();
        }

        public void ReattachFutureMarks(LazyList<BasicUndoMark> futureMarks)
        {
            undoHelper.ReattachFutureMarks(futureMarks);
        }

        public void RemoveFutureMarks()
        {
            undoHelper.RemoveFutureMarks();
        }

        public LazyList<BasicUndoMark> DetachFutureMarks()
        {
            return undoHelper.DetachFutureMarks();
        }

        /// <summary>
        /// Safe to call more than once; an existing helper is kept.
        /// </summary>
        void InitUndoMarks()
        {
            if (undoHelper == null)
                undoHelper = new DocumentUndoable(this);
        }

        private partial class DocumentUndoable : BasicUndoable
        {
            /// <summary>
            /// The document whose AfterSettingCurrentUndoMark runs whenever the current mark is
            /// set.
            /// </summary>
            Document document;
            List<IUndoMark> undoMarks;
            BasicUndoMark currentMark;

            /// <summary>
            /// The list of marks starts with one mark, which is also the current mark.
            /// </summary>
            public DocumentUndoable(Document document)
            {
                this.document = document;
                undoMarks = new List<IUndoMark>();
                currentMark = new BasicUndoMark();
                undoMarks.Add(currentMark);
            }

            /// <summary>
            /// Setting the mark also runs AfterSettingCurrentUndoMark, which clears the per-mark
            /// backup tables; a mark that is not a BasicUndoMark is stored as null.
            /// </summary>
            public override IUndoMark CurrentUndoMark
            {
                get
                {
                    return currentMark;
                }
                set
                {
                    currentMark = value as BasicUndoMark;
                    document.AfterSettingCurrentUndoMark();
                }
            }

            public override IList<IUndoMark> UndoMarks
            {
                get { return undoMarks; }
            }

            /// <summary>
            /// Returns a helper for other that shares this helper's mark list and current mark.
            /// </summary>
            public DocumentUndoable Clone(Document other, Document unused)
            {
                return new DocumentUndoable(this, other);
            }

            /// <summary>
            /// The mark list object is shared, so marks added through either helper are visible to
            /// both.
            /// </summary>
            DocumentUndoable(DocumentUndoable from, Document other)
            {
                this.undoMarks = from.undoMarks;
                this.currentMark = from.currentMark;
                this.document = other;
            }
        }

        #endregion

        #region AddUndoAction

        /// <summary>
        /// Dropped while disableAddUndoAction is set; null actions are passed on, and ClearModified
        /// relies on that.
        /// </summary>
        public void AddUndoAction(IUndoAction action)
        {
            if (disableAddUndoAction)
                return;

            UndoHelper.AddUndoAction(action);
        }

        /// <summary>
        /// Builds a new exception on each read; thrown by modifying paths when IsComplete is false.
        /// </summary>
        private static Exception AttemptToModifyIncompleteDoc
        {
            get
            {
                return new NotPossibleException(OblaLio.Properties.Resources.AttemptToModifyIncompleteDocException);
            }
        }

        #endregion

        #region FullBackupTable

        /// <summary>
        /// Tracks, for the current undo mark, which definition ids need no further full backup. Ids
        /// at or above the first id created in the mark are new and count as backed up unless
        /// removed; older ids count only after Add. Example: with the first created id at 100, 105
        /// is backed up until Remove(105), and 50 is not until Add(50).
        /// </summary>
        private class FullBackupTable
        {
            readonly OblaLio.Collections.Set<ObjectId> fullModifiedBackups = new OblaLio.Collections.Set<ObjectId>();
            OblaLio.Collections.Set<ObjectId> removedCreatedBackups;
            ObjectId firstCreatedId = ObjectId.Empty;

            /// <summary>
            /// The first id seen becomes the boundary; a later id below it is added to the modified
            /// set so it counts as backed up too.
            /// </summary>
            internal void OnDefinitionIdCreated(ObjectId id)
            {
                if (firstCreatedId.IsEmpty)
                    firstCreatedId = id;
                else if (id < firstCreatedId)
                    Add(id);
            }

            internal void Add(ObjectId id)
            {
                // New ids normally count already, so adding only undoes an earlier Remove; older
                // ids go into the modified set.
                if (!firstCreatedId.IsEmpty && id >= firstCreatedId)
                {
                    if (removedCreatedBackups != null)
                        removedCreatedBackups.Remove(id);
                }
                else
                {
                    fullModifiedBackups.Add(id);
                }
                DebugOnAdd(id);
            }

            internal bool IsNewOrBackedUp(ObjectId id)
            {
                bool result;
                // Ids at or above the boundary count unless removed; older ids count only if
                // added.
                if (!firstCreatedId.IsEmpty && id >= firstCreatedId)
                    result = removedCreatedBackups == null || !removedCreatedBackups.Contains(id);
                else
                    result = fullModifiedBackups.Contains(id);
                return result;
            }

            internal void Remove(ObjectId id)
            {
                // For new ids the removal is kept in a set created on first use; for older ids the
                // entry is dropped from the modified set.
                if (!firstCreatedId.IsEmpty && id >= firstCreatedId)
                {
                    if (removedCreatedBackups == null)
                        removedCreatedBackups = new OblaLio.Collections.Set<ObjectId>();

                    removedCreatedBackups.Add(id);
                }
                else
                {
                    fullModifiedBackups.Remove(id);
                }
                DebugOnRemove(id);
            }

            /// <summary>
            /// Resets the boundary too, so the first id created after a mark change sets a new one.
            /// </summary>
            internal void Clear()
            {
                fullModifiedBackups.Clear();
                if (removedCreatedBackups != null)
                    removedCreatedBackups.Clear();
                firstCreatedId = ObjectId.Empty;
                DebugOnClear();
            }

            [Conditional("DEBUG")]
            private void AssertCorrect(ObjectId id, bool contains)
            {
            }

            [Conditional("DEBUG")]
            private void DebugOnClear()
            {
            }

            [Conditional("DEBUG")]
            private void DebugOnAdd(ObjectId id)
            {
            }

            [Conditional("DEBUG")]
            private void DebugOnRemove(ObjectId id)
            {
            }
        }

        #endregion
        #region LoggingRootIds

        /// <summary>
        /// Increased each time the current undo mark is set and on content assignment; exposed as
        /// CurrentUndoMarkSetCounter.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        int currentMarkCounter = 1;
        /// <summary>
        /// Readonly; changed in place with CopyFrom by undo and assignment, so references to the
        /// list stay valid.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        readonly DefinitionGlobalUpdateStateList definitionGlobalUpdateStates = new DefinitionGlobalUpdateStateList();

        #endregion

        #region DefinitionGlobalUpdateStates

        /// <summary>
        /// Under the access lock the list is backed up first, once per mark, and only then changed,
        /// so undo restores the state before the first change.
        /// </summary>
        public void SetDefinitionGlobalUpdateState(DefinitionGlobalUpdateStateKey key, DefinitionGlobalUpdateStateIncrement flags, DefinitionGlobalUpdateState value)
        {
            ThreadHelper.Monitor.Enter(access);
            try
            {
                TryBackupDefinitionGlobalUpdateStates();
                definitionGlobalUpdateStates.SetDefinitionGlobalUpdateState(key, flags, value);
            }
            finally
            {
                ThreadHelper.Monitor.Exit(access);
            }
        }

        /// <summary>
        /// Backs up only once per mark, only for complete documents, not while deserializing and
        /// not while undo actions are disabled. The action goes to DocumentRelatedUndoableTable,
        /// not to the document's own undo helper.
        /// </summary>
        private void TryBackupDefinitionGlobalUpdateStates()
        {
            do
            {
                if (definitionGlobalUpdateStatesBackedUp)
                    break;
                if (!IsComplete)
                    break;
                if (IsDeserializing)
                    break;
                if (disableAddUndoAction)
                    break;

                DocumentRelatedUndoableTable.Instance.AddUndoAction(new BackupDefinitionGlobalUpdateStates(this));
                definitionGlobalUpdateStatesBackedUp = true;
            }
            while (false);
        }

        /// <summary>
        /// Snapshots the list when created (a clone, or null when the list is empty); Apply copies
        /// the snapshot back, and the redo action snapshots the list as it is at that time.
        /// </summary>
        private class BackupDefinitionGlobalUpdateStates : IUndoAction
        {
            readonly Document doc;
            readonly DefinitionGlobalUpdateStateList definitionGlobalUpdateStates;

            public BackupDefinitionGlobalUpdateStates(Document doc)
            {
                this.doc = doc;
                this.definitionGlobalUpdateStates = doc.definitionGlobalUpdateStates.Count < 1 ? null : doc.definitionGlobalUpdateStates.Clone();
            }

            public IUndoAction GetRedoAction()
            {
                return new BackupDefinitionGlobalUpdateStates(doc);
            }

            public void Apply()
            {
                doc.definitionGlobalUpdateStates.CopyFrom(this.definitionGlobalUpdateStates);
            }

            private int Id
            {
                get
                {
                    // Always 0; only used in ToString.
                    return 0;
                }
            }

            public override string ToString()
            {
                return base.ToString() + " id,= " + Id;
            }
        }

        /// <summary>
        /// An empty key fails at once without taking the lock; otherwise the lookup runs under the
        /// access lock.
        /// </summary>
        public bool TryGetDefinitionGlobalUpdateState(
            DefinitionGlobalUpdateStateKey key, DefinitionGlobalUpdateStateIncrement flag,
            out DefinitionGlobalUpdateState state)
        {
            do
            {
                if (key.IsEmpty)
                    break;

                ThreadHelper.Monitor.Enter(access);
                try
                {
                    return definitionGlobalUpdateStates.TryGetDefinitionGlobalUpdateState(key, flag, out state);
                }
                finally
                {
                    ThreadHelper.Monitor.Exit(access);
                }
            } while (false);

            return TryGetHelper.Failed(out state);
        }

        /// <summary>
        /// Returns DefinitionGlobalUpdateState.Empty when nothing is stored for the key and flag.
        /// </summary>
        public DefinitionGlobalUpdateState GetDefinitionGlobalUpdateState(
            DefinitionGlobalUpdateStateKey key, DefinitionGlobalUpdateStateIncrement flag)
        {
            DefinitionGlobalUpdateState result;
            if (TryGetDefinitionGlobalUpdateState(key, flag, out result))
                return result;
            return DefinitionGlobalUpdateState.Empty;
        }

        DefinitionGlobalUpdateStateList IInternalDocument.DefinitionGlobalUpdateStateList
        {
            get { return definitionGlobalUpdateStates; }
        }

        #endregion

        #region UndoData

        #region BackupDefinition

        /// <summary>
        /// Makes a full copy of a definition before its first change in the current mark. Skipped
        /// while deserializing, throws when the document is incomplete, and returns early for ids
        /// already backed up or created in this mark, so later changes in the same mark add
        /// nothing.
        /// </summary>
        public void BackupDefinition(IDefinition def)
        {
            do
            {
                if (IsDeserializing)
                    break;

                if (!IsComplete)
                    throw AttemptToModifyIncompleteDoc;

                ObjectId id = def.Id;
                if (fullBackups.IsNewOrBackedUp(id))
                    break;

                if (createDefinitionProxies)
                    def = GetDefinition(id);

                // The copy is taken before the id is marked, so undo puts back the state from
                // before the first change.
                Definition defCopy = ((Definition)def).CreateBackup();
                AddUndoAction(new BackupChangeDefinition(this, defCopy));
                fullBackups.Add(id);
            }
            while (false);
        }

        /// <summary>
        /// Apply puts the backed-up copy back under its id; the redo action captures the definition
        /// stored under that id at that time.
        /// </summary>
        private class BackupChangeDefinition : IUndoAction
        {
            Document doc;
            IDefinition def;
            public BackupChangeDefinition(Document doc, IDefinition def)
            {
                this.doc = doc;
                this.def = def;
            }
            public IUndoAction GetRedoAction()
            {
                return new BackupChangeDefinition(doc, doc.idToDef[def.Id]);
            }
            public void Apply()
            {
                doc.idToDef[def.Id] = def;
            }
            public override string ToString()
            {
                return $"{GetType().Name} (def={def})";
            }
        }

        #endregion

        /// <summary>
        /// Same checks as the full backup, but the caller's factory builds the undo action and is
        /// only invoked when a backup is still needed. The id is recorded as incremental, so a
        /// later full backup still makes a full copy.
        /// </summary>
        public void BackupDefinition(IDefinition def, Func<IUndoAction> createUndoAction)
        {
            do
            {
                if (IsDeserializing)
                    break;

                if (!IsComplete)
                    throw AttemptToModifyIncompleteDoc;

                ObjectId id = def.Id;
                if (fullBackups.IsNewOrBackedUp(id))
                    break;

                AddUndoAction(createUndoAction());
                incrementalBackups.Add(id);
            }
            while (false);
        }
        /// <summary>
        /// Always adds the given action when it is not null, and drops the id from the full-backup
        /// table so the next BackupDefinition makes a fresh full copy.
        /// </summary>
        public void ForceBackupDefinition(IDefinition def, IUndoAction undoAction)
        {
            do
            {
                if (IsDeserializing)
                    break;
                if (!IsComplete)
                    throw AttemptToModifyIncompleteDoc;
                ObjectId id = def.Id;
                if (undoAction != null)
                {
                    AddUndoAction(undoAction);
                    incrementalBackups.Add(id);
                }
                fullBackups.Remove(id);
            }
            while (false);
        }

        public bool DefinitionIsMaximallyBackedUp(IDefinition def)
        {
            return fullBackups.IsNewOrBackedUp(def.Id);
        }

        /// <summary>
        /// True when the definition has a full backup, is new in this mark, or has an incremental
        /// backup.
        /// </summary>
        public bool DefinitionIsMinimallyBackedUp(IDefinition def)
        {
            ObjectId id = def.Id;
            return fullBackups.IsNewOrBackedUp(id) || incrementalBackups.Contains(id);
        }

        #endregion

        #region ClearModified

        /// <summary>
        /// Records the current mark as the unchanged mark, first making a new mark when the current
        /// one has actions or when there are no changes after the root mark. Example: with changes
        /// after the root mark and an empty current mark, that mark itself is recorded and
        /// IsModified becomes false.
        /// </summary>
        public void ClearModified(ClearModifiedReason reason)
        {
            do
            {
                if (!AnyChangesAfterRootMark || !CurrentUndoMark.IsEmpty)
                {
                    if (CurrentUndoMark.IsEmpty)
                        AddUndoAction(null);
                    CreateUndoMark();
                }

                unchangedMark = CurrentUndoMark;

                // Created sets the secondary update states; Saved and ConvertedToLightweight make
                // the next new id start a new version; Loaded only records the mark.
                switch (reason)
                {
                    case ClearModifiedReason.Created:
                        InitializesSecondaryUpdateStates();
                        break;
                    case ClearModifiedReason.Saved:
                        newVersionPending = true;
                        break;
                    case ClearModifiedReason.ConvertedToLightweight:
                        newVersionPending = true;
                        break;
                    case ClearModifiedReason.Loaded:
                        break;
                    default:
                        break;
                }
            }
            while (false);
        }

        #endregion

        #region SetModified

        /// <summary>
        /// Does nothing when the state already matches. Otherwise it adds a mergeable undo action
        /// that restores the unchanged mark, changes the state and advances the session change
        /// count.
        /// </summary>
        public void SetModifiedUndoable(bool modified)
        {
            do
            {
                if (IsModified == modified)
                    break;

                UndoManagerBase.Instance.AddUndoAction(new Document.UndoSetModified(this), UndoActionType.Mergeable);

                if (modified)
                    SetModified();
                else
                    ClearModified(ClearModifiedReason.Loaded);

                BumpSessionDocumentChangeCount();
            }
            while (false);
        }

        /// <summary>
        /// Captures the unchanged mark at creation; Apply restores it, and the redo action captures
        /// whatever is current then.
        /// </summary>
        class UndoSetModified : IUndoAction
        {
            readonly Document doc;
            readonly IUndoMark unchangedMark;
            public UndoSetModified(Document doc)
            {
                this.doc = doc;
                this.unchangedMark = doc.unchangedMark;
            }
            public IUndoAction GetRedoAction()
            {
                return new UndoSetModified(doc);
            }
            public void Apply()
            {
                doc.unchangedMark = unchangedMark;
            }
        }

        /// <summary>
        /// Clearing the unchanged mark makes IsModified true until ClearModified runs.
        /// </summary>
        public void SetModified()
        {
            unchangedMark = null;
        }

        /// <summary>
        /// False only when the unchanged mark is the current mark and that mark is still empty;
        /// adding an action or moving to another mark makes it true.
        /// </summary>
        public bool IsModified
        {
            get
            {
                do
                {
                    if (unchangedMark == null)
                        break;
                    if (unchangedMark == CurrentUndoMark && CurrentUndoMark.IsEmpty)
                        return false;
                }
                while (false);
                return true;
            }
        }

        #endregion

        /// <summary>
        /// The setter ignores an unchanged value; otherwise it records the old value for undo
        /// before changing it.
        /// </summary>
        public bool IsLocked
        {
            get
            {
                return locked;
            }
            set
            {
                if (value == locked)
                    return;
                AddUndoAction(new UndoLocked(this));
                locked = value;
            }
        }

        /// <summary>
        /// Captures the lock state at creation; Apply writes it back directly, without recording
        /// another undo action.
        /// </summary>
        class UndoLocked : IUndoAction
        {
            readonly Document doc;
            readonly bool locked;
            public UndoLocked(Document doc)
            {
                this.doc = doc;
                this.locked = doc.IsLocked;
            }
            public IUndoAction GetRedoAction()
            {
                return new UndoLocked(doc);
            }
            public void Apply()
            {
                doc.locked = locked;
            }
        }

        #region oldAddUndoAction

        /// <summary>
        /// Unlike AddUndoAction, null actions are dropped here before reaching the helper.
        /// </summary>
        public void oldAddUndoAction(IUndoAction action)
        {
            do
            {
                if (action == null)
                    break;
                if (disableAddUndoAction)
                    break;
                AddUndoAction(action);
            } while (false);
        }

        #endregion

        #region CurrentUndoMarkSetCounter

        public int CurrentUndoMarkSetCounter
        {
            get
            {
                return currentMarkCounter;
            }
        }

        private void AssertNotDeserializing()
        {
        }

        #endregion

        #region DeleteUnmanagedData

        /// <summary>
        /// Calls DeleteUnmanagedData on every definition in the table.
        /// </summary>
        internal void DeleteUnmanagedData()
        {
            foreach (IDefinition def in idToDef.Values)
            {
                ((Definition)def).DeleteUnmanagedData();
            }
        }

        #endregion
        #region AfterSetCurrentUndoMark

        /// <summary>
        /// Raised by OnDocumentStateChanging with the document as sender.
        /// </summary>
        public static event EventHandler DocumentStateChanging;
        internal static void OnDocumentStateChanging(IDocument doc)
        {
            if (DocumentStateChanging != null)
                DocumentStateChanging(doc, EventArgs.Empty);
        }

        /// <summary>
        /// Starts a new mark: counts the change and clears every per-mark backup record, so the
        /// first change in the new mark is backed up again.
        /// </summary>
        public void AfterSettingCurrentUndoMark()
        {
            do
            {
                currentMarkCounter++;
                fullBackups.Clear();
                incrementalBackups.Clear();
                familyBackups.Clear();
                docUpdateStatesAreBackedUp = false;
                definitionGlobalUpdateStatesBackedUp = false;
            }
            while (false);
        }

        #endregion

        #region CheckUpdate

        public void CheckUpdate()
        { }

        #endregion

        #region InitializeUsageCounts

        /// <summary>
        /// Under the access lock all usage counts are cleared and then set again from the users;
        /// clearing after setting would leave every count at zero.
        /// </summary>
        public void InitializeUsageCounts()
        {
            lock (access)
            {
                UsageCountHelper.ClearUsageCounts(Collections.Walk.Filter<IUsageCounted>(Definitions));
                UsageCountHelper.SetUsageCounts(Collections.Walk.Filter<IUsageCountUser>(Definitions));
            }
        }

        #endregion

        #region TryGetDefinitionUpdateWorker

        /// <summary>
        /// Fails when no worker is registered for the key or when the worker is of another type.
        /// </summary>
        public bool TryGetDefinitionUpdateWorker<TDefinitionUpdateWorker>(DefinitionUpdateWorkerKey key, out TDefinitionUpdateWorker worker)
            where TDefinitionUpdateWorker : DefinitionUpdateWorker
        {
            DefinitionUpdateWorker temp;
            if (idToDef.TryGetDefinitionUpdateWorker(key, out temp))
            {
                worker = temp as TDefinitionUpdateWorker;
                return worker != null;
            }

            return TryGetHelper.Failed(out worker);
        }

        #endregion

        #region UpdateDefinitionsWithUpdate

        #region InUpdate

        /// <summary>
        /// True only while DoUpdate runs; GetDefinition then updates definitions on demand.
        /// </summary>
        [NonSerialized]
        bool inUpdate;
        internal bool InUpdate
        {
            get
            {
                return inUpdate;
            }
        }

        #endregion

        #region BeingUpdated

        /// <summary>
        /// The updating flag lives on the definition; the stack gives the chain reported by
        /// CyclicDependencyException. Each set is paired with a clear in DoUpdateDefinition.
        /// </summary>
        private bool IsBeingUpdated(IDefinitionWithUpdate def)
        {
            return ((Definition)def).IsUpdating;
        }

        private void SetBeingUpdated(IDefinitionWithUpdate def)
        {
            ((Definition)def).SetUpdating();
            defsBeingUpdated.Push(def);
        }

        private void ClearBeingUpdated(IDefinitionWithUpdate def)
        { 
            ((Definition)def).ClearUpdating();
            defsBeingUpdated.Pop();
        }

        private bool IsBeingUpdated(Definition def)
        {
            return (def.IsUpdating);
        }

        private void SetBeingUpdated(Definition def)
        {
            def.SetUpdating();
            defsBeingUpdated.Push(def);
        }

        private void ClearBeingUpdated(Definition def)
        {
            def.ClearUpdating();
            defsBeingUpdated.Pop();
        }

        [NonSerialized]
        Stack<IDefinition> defsBeingUpdated;
        /// <summary>
        /// Returns a copy so the exception keeps the chain as it was when thrown; outside an update
        /// it is an empty list.
        /// </summary>
        IList<IDefinition> DefsBeingUpdated
        {
            get
            {
                if (defsBeingUpdated == null)
                    return EmptyList<IDefinition>.Default;
                IList<IDefinition> copy = new List<IDefinition>(defsBeingUpdated);

                return copy;
            }
        }

        #endregion

        #region DefUpdateStatus
        
        /// <summary>
        /// Not null only while DoUpdate re-updates requeued definitions; statuses are then kept
        /// here rather than on the definitions, so each requeued definition starts as NotUpdated
        /// without touching the stored statuses.
        /// </summary>
        [NonSerialized]
        Dictionary<IDefinition, DefUpdateStatus> defsUpdated;
        private DefUpdateStatus GetDefUpdateStatus(IDefinitionWithUpdate def)
        {
            if (defsUpdated != null)
            {
                DefUpdateStatus status;
                if (defsUpdated.TryGetValue(def, out status))
                    return status;

                return DefUpdateStatus.NotUpdated;
            }

            return ((Definition)def).DefUpdateStatus;
        }

        /// <summary>
        /// Setting NotUpdated removes the entry, which reads back as NotUpdated.
        /// </summary>
        internal void SetDefUpdateStatus(IDefinitionWithUpdate def, DefUpdateStatus status)
        {
            if (defsUpdated != null)
            {
                if (status == DefUpdateStatus.NotUpdated)
                    defsUpdated.Remove(def);
                else
                    defsUpdated[def] = status;
            }
            else
                ((Definition)def).DefUpdateStatus = status;
        }

        private void ClearDefUpdateStatus(IDefinitionWithUpdate def)
        {
            if (defsUpdated != null)
            {
                defsUpdated.Remove(def);
            }
            else
                ((Definition)def).DefUpdateStatus = DefUpdateStatus.NotUpdated;
        }

        private DefUpdateStatus GetDefUpdateStatus(Definition def)
        {
            if (defsUpdated != null)
            {
                DefUpdateStatus status;
                if (defsUpdated.TryGetValue(def, out status))
                    return status;

                return DefUpdateStatus.NotUpdated;
            }

            return (def.DefUpdateStatus);
        }

        internal void SetDefUpdateStatus(Definition def, DefUpdateStatus status)
        {
            if (defsUpdated != null)
            {
                if (status == DefUpdateStatus.NotUpdated)
                    defsUpdated.Remove(def);
                else
                    defsUpdated[def] = status;
            }
            else
                def.DefUpdateStatus = status;
        }

        private void ClearDefUpdateStatus(Definition def)
        {
            if (defsUpdated != null)
            {
                defsUpdated.Remove(def);
            }
            else
                def.DefUpdateStatus = DefUpdateStatus.NotUpdated;
        }

        #endregion

        #region GetDefinition

        /// <summary>
        /// Under the access lock, and during an update, a definition that can update is brought up
        /// to date before being returned; if the update deleted it, null is returned.
        /// </summary>
        public IDefinition GetDefinition(ObjectId id)
        {
            do
            {
                IDefinition def;
                lock (access)
                {
                    if (idToDef.TryGetValue(id, out def))
                    {
                        if (InUpdate)
                        {
                            IDefinitionWithUpdate updatable = def as IDefinitionWithUpdate;
                            if (updatable != null)
                            {
                                UpdateDefinitionAndParent(updatable);
                                if (def.IsDeleted)
                                    def = null;
                            }
                        }
                    }
                    else
                        def = null;
                }
                return def;
            }
            while (false);
        }

        #region DebugValidateDefinition

        [Conditional("DEBUG")]
        private void DebugValidateDefinition(ObjectId id, IDefinition def)
        {
            if (def != null)
            {
                IDocument docFromDef = def.Document;
                bool idMismatch = def.Id != id;
                bool isDeleted = def.IsDeleted;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Plain lookup under the lock that never starts an update.
        /// </summary>
        internal IDefinition GetDefinitionQuick(ObjectId id)
        {
            lock (access)
            {
                IDefinition def;
                if (idToDef.TryGetValue(id, out def))
                    return def;

                return null;
            }
        }

        #region RequeueForUpdate
        /// <summary>
        /// Only works during DoUpdate and only for definitions already updated in the current
        /// round. Each definition can be requeued four times; the fifth attempt throws
        /// CyclicDependencyException, since the stored count goes 0, 1, 2, 3, 4 and a count above 3
        /// fails.
        /// </summary>
        public void RequeueForUpdate(IDefinitionWithUpdate def)
        {
            do
            {
                if (defsToUpdateAgain == null)
                    break;

                if (def == null)
                    break;

                if (GetDefUpdateStatus(def) == DefUpdateStatus.NotUpdated)
                    break; // Who are you?  And why were you dirty before we requeued for update?

                // A definition already waiting is not queued twice and its count is not raised.
                if (!defsToUpdateAgain.Contains(def))
                {
                    int count;
                    if (!multipleUpdateCountTable.TryGetValue(def, out count))
                    {
                        count = 0;
                    }

                    if (count > 3)
                    {
                        throw new CyclicDependencyException(new IDefinitionWithUpdate[] { def });
                    }

                    multipleUpdateCountTable[def] = count + 1;

                    defsToUpdateAgain.Add(def);
                }
            }
            while (false);
        }

        [NonSerialized]
        Set<IDefinitionWithUpdate> defsToUpdateAgain;
        [NonSerialized]
        Dictionary<IDefinitionWithUpdate, int> multipleUpdateCountTable;

        #endregion

        #region GetDefinitionsWithUpdate

        /// <summary>
        /// Collects, under the access lock, every node in every worker's list that is of the
        /// requested type; the list nodes are the definitions themselves.
        /// </summary>
        public ICollection<TDefinitionWithUpdate> GetDefinitionsWithUpdate<TDefinitionWithUpdate>()
            where TDefinitionWithUpdate : class, IDefinitionWithUpdate
        {
            do
            {
                ThreadHelper.Monitor.Enter(access);
                try
                {
                    LazyList<TDefinitionWithUpdate> defsWithUpdate = new LazyList<TDefinitionWithUpdate>();
                    foreach (Pair<DefinitionUpdateWorker, LinkedListHeader<IDefinitionWithUpdate>> entry in idToDef.DefinitionsWithUpdate)
                    {
                        for (ILinkedListNode<IDefinitionWithUpdate> node = entry.Second.First; node != null; node = node.Next)
                        {
                            TDefinitionWithUpdate def = node as TDefinitionWithUpdate;
                            if (def == null)
                                continue;

                            defsWithUpdate.Add(def);
                        }
                    }

                    return defsWithUpdate.List;
                }
                finally
                {
                    ThreadHelper.Monitor.Exit(access);
                }
            }
            while (false);
        }

        #endregion

        #region Update

        /// <summary>
        /// Takes the evaluation context's SyncRoot first when there is a context, then DoUpdate
        /// takes the access lock, so the locks are always taken in that order.
        /// </summary>
        public void Update(bool force = false)
        {
            do
            {
                EvalContext context = (EvalContext)Context;
                if (context != null)
                {
                    lock (context.SyncRoot)
                    {
                        DoUpdate(force);
                    }
                }
                else
                {
                    DoUpdate(force);
                }
            }
            while (false);
        }

        /// <summary>
        /// Runs update rounds until no definition is requeued. Each round first re-updates requeued
        /// definitions, clears update flags, then runs passes over the workers by their status.
        /// After the last round every worker gets PostUpdate, the replacement table is cleaned up
        /// and the updated state recorded. The finally block resets all per-update state even when
        /// an update throws.
        /// </summary>
        private void DoUpdate(bool force = false)
        {
            do
            {
                lock (access)
                {
                    try
                    {
                        inUpdate = true;

                        defsBeingUpdated = new Stack<IDefinition>();
                        defsToUpdateAgain = new Set<IDefinitionWithUpdate>();
                        multipleUpdateCountTable = new Dictionary<IDefinitionWithUpdate, int>();
                        List<IDefinitionWithUpdate> currentDefinitions = null;
                        do
                        {
                            defsBeingUpdated.Clear();

                            if (defsToUpdateAgain.Count > 0)
                            {
                                // The status dictionary is cleared before each requeued
                                // definition, so its dependencies are updated again even if an
                                // earlier requeued definition already updated them.
                                defsUpdated = new Dictionary<IDefinition, DefUpdateStatus>(defsToUpdateAgain.Count);
                                try
                                {
                                    while (defsToUpdateAgain.Count > 0)
                                    {
                                        defsUpdated.Clear();
                                        IDefinitionWithUpdate def = defsToUpdateAgain.First();
                                        defsToUpdateAgain.Remove(def);

                                        if (!def.IsDeleted)
                                            UpdateDefinitionAndParent(def);
                                    }
                                }
                                finally
                                {
                                    defsUpdated = null;
                                }
                            }

                            var definitionsWithUpdate = idToDef.DefinitionsWithUpdate;

                            if (currentDefinitions == null)
                            {
                                // Sized once to the longest worker list plus one and reused for
                                // every later pass.
                                int maxNodeCount = 0;
                                foreach (Pair<DefinitionUpdateWorker, LinkedListHeader<IDefinitionWithUpdate>> entry in definitionsWithUpdate)
                                {
                                    maxNodeCount = Math.Max(maxNodeCount, entry.Second.Count);
                                }
                                currentDefinitions = new List<IDefinitionWithUpdate>(maxNodeCount + 1);
                            }
                            else
                                currentDefinitions.Clear();

                            foreach (Pair<DefinitionUpdateWorker, LinkedListHeader<IDefinitionWithUpdate>> entry in definitionsWithUpdate)
                            {
                                LinkedListHeader<IDefinitionWithUpdate> defs = entry.Second;
                                for (ILinkedListNode<IDefinitionWithUpdate> node = defs.First; node != null; node = node.Next)
                                {
                                    ((Definition)node).ClearUpdateFlags();
                                }
                            }

                            // Pass rules: DeclineUpdate marks its definitions as updated;
                            // DeferUpdateForOnePass forces exactly one more pass;
                            // DeferUpdateForFirstPass waits on the first pass and updates on any
                            // later one; ReadyToUpdate updates now. Example: one
                            // deferring-for-one-pass worker makes pass 1 set looping, pass 2 run
                            // with populating false, and the loop stop unless some worker is still
                            // pending.
                            bool looping = false;
                            bool populating = true;
                            bool foundReadyToUpdate = true;
                            bool pendingPostUpdate;
                            do
                            {
                                pendingPostUpdate = false;
                                populating = !looping;
                                foreach (Pair<DefinitionUpdateWorker, LinkedListHeader<IDefinitionWithUpdate>> entry in definitionsWithUpdate)
                                {
                                    DefinitionUpdateWorker worker = entry.First;
                                    LinkedListHeader<IDefinitionWithUpdate> defs = entry.Second;

                                    DefinitionUpdateWorkerStatus status = worker.GetStatus(this);
                                    switch (status)
                                    {
                                        case DefinitionUpdateWorkerStatus.DeclineUpdate:
                                            {
                                                // This works since the update never proceed to DefinitionUpdateWorkerStatus.ReadyToUpdate
                                                for (ILinkedListNode<IDefinitionWithUpdate> node = defs.First; node != null; node = node.Next)
                                                    SetDefUpdateStatus((Definition)node, DefUpdateStatus.SelfUpdated);
                                            }
                                            break;
                                        case DefinitionUpdateWorkerStatus.DeferUpdateForOnePass:
                                            looping = true;
                                            break;
                                        case DefinitionUpdateWorkerStatus.DeferUpdateForFirstPass:
                                            if (!foundReadyToUpdate)
                                                goto case DefinitionUpdateWorkerStatus.ReadyToUpdate;
                                            pendingPostUpdate = true;
                                            break;
                                        case DefinitionUpdateWorkerStatus.ReadyToUpdate:
                                            currentDefinitions.Clear();
                                            currentDefinitions.AddRange(defs.WalkNodeData);
                                            worker.Update(this, currentDefinitions);
                                            break;
                                    }
                                }
                                
                                // After the first pass, first-pass deferrals run on the next pass.
                                foundReadyToUpdate = false;
                            }
                            while (pendingPostUpdate || (populating && looping));
                        }
                        while (defsToUpdateAgain.Count > 0);

                        // PostUpdate runs only after no definition is waiting to be updated again.
                        foreach (Pair<DefinitionUpdateWorker, LinkedListHeader<IDefinitionWithUpdate>> entry in idToDef.DefinitionsWithUpdate)
                        {
                            DefinitionUpdateWorker worker = entry.First;
                            LinkedListHeader<IDefinitionWithUpdate> defs = entry.Second;

                            worker.PostUpdate(this, defs.WalkNodeData);
                        }

                        replacementTable.CleanupReplacementTable(true);
                        OnDocumentUpdated();
                    }
                    finally
                    {
                        inUpdate = false;
                        defsUpdated = null;
                        defsBeingUpdated = null;
                        defsToUpdateAgain = null;
                        multipleUpdateCountTable = null;
                    }
                }
            }
            while (false);
        }

        /// <summary>
        /// Lazy and lock-free; an unknown key yields nothing.
        /// </summary>
        public IEnumerable<IDefinitionWithUpdate> WalkDefinitionsWithUpdate(DefinitionUpdateWorkerKey key)
        {
            LinkedListHeader<IDefinitionWithUpdate> defs;
            if (idToDef.TryGetDefinitions(key, out defs))
            {
                foreach (ILinkedListNode<IDefinitionWithUpdate> node in defs)
                {
                    yield return node.Data;
                }
            }
        }

        /// <summary>
        /// Moves a definition to SelfAndParentUpdated: one not updated is updated now; one already
        /// self-updated is promoted, unless it was deleted, when its status is cleared. A
        /// definition found already in progress throws CyclicDependencyException.
        /// </summary>
        internal void UpdateDefinitionAndParent(IDefinitionWithUpdate iDef)
        {
            do
            {
                Definition def = (Definition)iDef;

                if (IsBeingUpdated(def))
                    throw new CyclicDependencyException(DefsBeingUpdated);

                DefUpdateStatus defStatus = GetDefUpdateStatus(def);
                if (defStatus == DefUpdateStatus.SelfAndParentUpdated)
                    break;

                IDefinition parent = iDef.Parent;

                if (defStatus == DefUpdateStatus.NotUpdated)
                {
                    DoUpdateDefinition(iDef, def, DefUpdateStatus.SelfAndParentUpdated, null);
                }
                else
                {
                    if (defStatus == DefUpdateStatus.SelfUpdated && def.IsDeleted)
                    {
                        ClearDefUpdateStatus(def);
                        break;
                    }

                    SetDefUpdateStatus(def, DefUpdateStatus.SelfAndParentUpdated);
                }
            }
            while (false);
        }

        internal void UpdateDefinitionWithoutParent(IDefinitionWithUpdate def)
        {
            UpdateDefinitionWithoutParent(def, null);
        }

        /// <summary>
        /// Updates only a definition not yet updated and leaves it SelfUpdated; a caller may
        /// replace the definition's own Update call. A definition in progress throws
        /// CyclicDependencyException.
        /// </summary>
        internal void UpdateDefinitionWithoutParent(IDefinitionWithUpdate iDef, IDefinitionUpdateCaller caller)
        {
            Definition def = (Definition)iDef;

            if (IsBeingUpdated(def))
                throw new CyclicDependencyException(DefsBeingUpdated);

            if (GetDefUpdateStatus(def) != DefUpdateStatus.NotUpdated)
                return;

            DoUpdateDefinition(iDef, def, DefUpdateStatus.SelfUpdated, caller);
        }

        /// <summary>
        /// Deleted definitions are skipped. The in-progress flag is cleared in the finally block
        /// even if Update throws. An Update result of false means the definition should not remain:
        /// it is deleted when still present and its status cleared.
        /// </summary>
        private void DoUpdateDefinition(IDefinitionWithUpdate iDef, Definition realDef, DefUpdateStatus newStatus, IDefinitionUpdateCaller caller)
        {
            while (true)
            {
                if (realDef.IsDeleted)
                    break;

                bool force;
                try
                {
                    SetBeingUpdated(realDef);

                    if (caller != null)
                        force = caller.CallUpdate(iDef);
                    else
                        force = iDef.Update();
                }
                finally
                {
                    ClearBeingUpdated(realDef);
                }


                SetDefUpdateStatus(realDef, newStatus);
                if (!force)
                {
                    IDefinition realParent = realDef.GetParent<IDefinition>();

                    if (!realDef.IsDeleted)
                        iDef.Delete();

                    ClearDefUpdateStatus(realDef);
                }
                break;
            }
        }
        #endregion

        #endregion

        #region CurrentMajorReleaseVersion

        /// <summary>
        /// Can be set once: the first value of 1 or more stays, later different values are ignored.
        /// Example: -1, then set to 3 gives 3, then set to 4 stays 3. Values below 1 are ignored.
        /// </summary>
        private static int currentMajorReleaseVersion = -1;
        public static int CurrentMajorReleaseVersion
        {
            get
            {
                return currentMajorReleaseVersion;
            }
            set
            {
                if (currentMajorReleaseVersion != -1 && currentMajorReleaseVersion != value)
                    return;
                if (value >= 1)
                    currentMajorReleaseVersion = value;
            }
        }

        #endregion

        #region Versions

        /// <summary>
        /// Index of the newest version; -1 while the list is empty.
        /// </summary>
        int CurrentVersionIndex
        {
            get
            {
                return versions.Count - 1;
            }
        }

        /// <summary>
        /// With clearHistory the lists are emptied first; either way a new version is started.
        /// </summary>
        public void ResetVersions(bool clearHistory)
        {
            if (clearHistory)
            {
                versions.Clear();
                previousVersions.Clear();
            }
            CreateVersion(false);
        }

        /// <summary>
        /// Index in this list is the version index stored in each ObjectId.
        /// </summary>
        [XmlIgnore]
        private FastIndexList<Guid> versions = new FastIndexList<Guid>();
        /// <summary>
        /// Parallel to versions: the index of each version's previous version, -1 for the first.
        /// </summary>
        [XmlIgnore]
        private List<int> previousVersions = new List<int>();
        /// <summary>
        /// Maps a version GUID to the highest release number that saved it; read by the
        /// future-release checks.
        /// </summary>
        [XmlIgnore]
        private IDictionary<Guid, int> highestSavedFromReleaseVersionTable = EmptyDictionary<Guid, int>.Default;

        /// <summary>
        /// When true, the next id creation first starts a new version; set after saving, converting
        /// to lightweight and deserializing.
        /// </summary>
        [XmlIgnore]
        private bool newVersionPending = false;

        /// <summary>
        /// Appends a new GUID whose previous index is the old newest index and restarts ids at 1.
        /// Example: versions [A] become [A, B] with previous indices [-1, 0], and the next id is
        /// version 1, value 1. Throws for an incomplete document unless forced.
        /// </summary>
        private void CreateVersion(bool force = false)
        {
            do
            {
                if (!IsComplete && !force)
                    throw AttemptToModifyIncompleteDoc;

                Guid newGuid = Guid.NewGuid();
                int previousIndex = CurrentVersionIndex;
                versions.Add(newGuid);
                previousVersions.Add(previousIndex);
                nextId = 1;
            }
            while (false);
        }

        /// <summary>
        /// Maps GUIDs not found in versions to ones that are; set by SetVersionMap and
        /// ReAssignContents.
        /// </summary>
        [XmlIgnore]
        private Dictionary<Guid, Guid> _replayVersionMap = null;

        void IReplayDocument.SetVersionMap(Dictionary<Guid, Guid> map)
        {
            this._replayVersionMap = map;
        }

        /// <summary>
        /// An empty GUID gives index 0. A GUID not in the list is followed through the replay map,
        /// recursively, and gives -1 when it cannot be resolved.
        /// </summary>
        private int GetVersionIndex(Guid version)
        {
            do
            {
                if (version == Guid.Empty)
                    break;

                int index = versions.IndexOf(version);
                if (index <= -1 && _replayVersionMap != null)
                {
                    Guid qDash;
                    if (_replayVersionMap.TryGetValue(version, out qDash))
                        return GetVersionIndex(qDash);
                }

                return index;
            }
            while (false);
            return 0;
        }

        /// <summary>
        /// Indices out of range give Guid.Empty.
        /// </summary>
        private Guid GetVersion(int versionIndex)
        {
            return versionIndex >= 0 && versionIndex < versions.Count ? versions[versionIndex] : Guid.Empty;
        }

        /// <summary>
        /// Tells the full-backup table about the id so definitions created from here on count as
        /// new in this mark.
        /// </summary>
        private ObjectId CreateDefinitionObjectId()
        {
            ObjectId id = CreateObjectId();
            fullBackups.OnDefinitionIdCreated(id);
            return id;
        }

        /// <summary>
        /// Registers the definition, or null, with ChangedDefinitions before an id exists, starts a
        /// pending version first so the id carries the new version index, then takes the next
        /// value.
        /// </summary>
        private ObjectId CreateObjectId(IDefinition def = null)
        {
            ChangedDefinitions.Add(def, default(ObjectId?));
            if (newVersionPending)
            {
                CreateVersion();
                newVersionPending = false;
            }
            return new ObjectId(CurrentVersionIndex, CreateNewId());
        }

        /// <summary>
        /// The setter appends the given history. When FTVersions is set, the leading entries are
        /// overwritten by FTVersions and FTPrevVersions and a new version is then forced.
        /// </summary>
        public IList<DocumentVersion> VersionHistory
        {
            get
            {
                return DocumentVersionHelper.ConvertToExternalForm(versions, previousVersions);
            }
            internal set
            {
                Guid[] newVersions;
                int[] prevIndices;

                DocumentVersionHelper.ConvertToInternalForm(value, out newVersions, out prevIndices);

                versions.AddRange(newVersions);
                previousVersions.AddRange(prevIndices);
                
                if (FTVersions != null)
                {
                    for (int i = 0; i < FTVersions.Count; ++i)
                    {
                        if (versions.Count <= i)
                        {
                            versions.Add(FTVersions[i]);
                        }
                        else
                        {
                            versions[i] = FTVersions[i];
                        }

                        if (previousVersions.Count <= i)
                        {
                            previousVersions.Add(FTPrevVersions[i]);
                        }
                        else
                            previousVersions[i] = FTPrevVersions[i];

                    }
                    CreateVersion(true);
                }
            }
        }

        /// <summary>
        /// Static version lists that Create and the VersionHistory setter use as the start of a
        /// document's versions when set.
        /// </summary>
        public static IList<Guid> FTVersions { get; set; }
        public static IList<int> FTPrevVersions { get; set; }

        /// <summary>
        /// The first version's GUID identifies the document; Version gives the newest one.
        /// </summary>
        public Guid Id
        {
            get
            {
                return GetVersion(0);
            }
        }

        public Guid Version
        {
            get
            {
                return GetVersion(CurrentVersionIndex);
            }
        }

        /// <summary>
        /// Replaces the version index with its GUID. Example: id (2, 15) with versions [A, B, C]
        /// gives (C, 15); an empty id or unknown index gives PersistentId.Empty.
        /// </summary>
        public PersistentId GetPersistentId(ObjectId id)
        {
            do
            {
                if (id == ObjectId.Empty)
                    break;

                Guid version = GetVersion(id.VersionIndex);
                if (version == Guid.Empty)
                    break;

                return new PersistentId(version, id.Value);
            }
            while (false);
            return PersistentId.Empty;
        }

        /// <summary>
        /// Reverse of GetPersistentId; a GUID that cannot be resolved gives ObjectId.Empty.
        /// </summary>
        public ObjectId GetObjectId(PersistentId id)
        {
            do
            {
                if (id == PersistentId.Empty)
                    break;

                int index = GetVersionIndex(id.Version);
                if (index < 0)
                    break;

                return new ObjectId(index, id.Value);
            }
            while (false);
            return ObjectId.Empty;
        }

        /// <summary>
        /// Runs when DocumentRelatedUndoableTable sets a new current mark, so the next bump backs
        /// the shared count up again.
        /// </summary>
        static void DocumentRelatedUndoableTable_CurrentMarkSet(object sender, EventArgs e)
        {
            DisposableLock.StartTryingToAcquireLock();
            try
            {
                ThreadHelper.Monitor.Enter(sessionDocumentChangeCountIsBackedUpPadlock);
                try
                {
                    sessionDocumentChangeCountIsBackedUp = false;
                }
                finally
                {
                    ThreadHelper.Monitor.Exit(sessionDocumentChangeCountIsBackedUpPadlock);
                }
            }
            finally
            {
                DisposableLock.DoneTryingToAcquireLock();
            }
        }

        /// <summary>
        /// Backs up the shared count once per mark, with a second check under the padlock so two
        /// threads cannot both add the action, then sets it to the next counter's increment.
        /// Example: next counter 10 becomes 11 and the count becomes 11.
        /// </summary>
        private static void BumpSessionDocumentChangeCount()
        {
            if (!sessionDocumentChangeCountIsBackedUp)
            {
                ThreadHelper.Monitor.Enter(sessionDocumentChangeCountIsBackedUpPadlock);
                try
                {
                    if (!sessionDocumentChangeCountIsBackedUp)
                    {
                        DocumentRelatedUndoableTable.Instance.AddUndoAction(new UndoSessionDocumentChangeCount(sessionDocumentChangeCount));
                        sessionDocumentChangeCountIsBackedUp = true;
                    }
                }
                finally
                {
                    ThreadHelper.Monitor.Exit(sessionDocumentChangeCountIsBackedUpPadlock);
                }
            }
            sessionDocumentChangeCount = Interlocked.Increment(ref nextSessionDocumentChangeCount);
        }

        /// <summary>
        /// Advances only the non-undoable counter; the undoable count is not changed.
        /// </summary>
        private static void BumpNextSessionDocumentChangeCount()
        {
            Interlocked.Increment(ref nextSessionDocumentChangeCount);
        }

        /// <summary>
        /// Compares version histories entry by entry: a first entry that differs means unrelated, a
        /// later difference means different branches, and when one history is a prefix of the other
        /// the shorter one is older. Example: [A, B] against [A, B, C] gives AolderThanB.
        /// </summary>
        public DocumentVersionComparison CompareByAge(IDocument otherDocument)
        {
            do
            {
                IList<DocumentVersion> thisVersionHistory = VersionHistory;
                IList<DocumentVersion> otherVersionHistory = otherDocument.VersionHistory;

                int i = 0;
                for (; i < thisVersionHistory.Count && i < otherVersionHistory.Count; ++i)
                {
                    if (thisVersionHistory[i].Version != otherVersionHistory[i].Version)
                    {
                        if (i == 0)
                            return DocumentVersionComparison.Unrelated;
                        else
                            return DocumentVersionComparison.DifferentBranches;
                    }
                }
                if (i == thisVersionHistory.Count && i == otherVersionHistory.Count)
                    return DocumentVersionComparison.SameVersion;
                if (i == thisVersionHistory.Count)
                    return DocumentVersionComparison.AolderThanB;

                return DocumentVersionComparison.BolderThanA;
            } while (false);
        }

        /// <summary>
        /// True only when the table records a release for the id's version GUID that is higher than
        /// the current one; while CurrentMajorReleaseVersion is unset at -1, any recorded value of
        /// 0 or more counts as higher.
        /// </summary>
        public bool ObjectIdWasSavedFromFutureReleaseVersion(ObjectId id)
        {
            do
            {
                Guid documentVersion = GetVersion(id.VersionIndex);
                if (documentVersion == Guid.Empty)
                    break;

                int maximumReleaseVersionThatCanSaveThisDocument;
                if (!highestSavedFromReleaseVersionTable.TryGetValue(documentVersion, out maximumReleaseVersionThatCanSaveThisDocument))
                    break;

                return maximumReleaseVersionThatCanSaveThisDocument > CurrentMajorReleaseVersion;
            }
            while (false);
            return false;
        }

        /// <summary>
        /// True when any recorded release is higher than the current one.
        /// </summary>
        public bool WasSavedFromFutureReleaseVersion
        {
            get
            {
                do
                {
                    if (highestSavedFromReleaseVersionTable == null)
                        break;
                    bool foundSomethingFromAFutureRelease = false;
                    foreach (int maximumReleaseVersionThatCanSaveThisDocument in highestSavedFromReleaseVersionTable.Values)
                    {
                        if (maximumReleaseVersionThatCanSaveThisDocument > CurrentMajorReleaseVersion)
                        {
                            foundSomethingFromAFutureRelease = true;
                            break;
                        }
                    }
                    if (!foundSomethingFromAFutureRelease)
                        break;
                    return true;
                }
                while (false);
                return false;
            }
        }

        public IDictionary<Guid, int> HighestSavedFromReleaseVersionTable
        {
            get
            {
                return highestSavedFromReleaseVersionTable;
            }
            // Copies the given entries into a new dictionary; null gives an empty one.
            set
            {
                highestSavedFromReleaseVersionTable = new Dictionary<Guid, int>();
                if (value != null)
                    CollectionHelper.AddRange(highestSavedFromReleaseVersionTable, value);
            }

        }

        #endregion

        #region NextId

        /// <summary>
        /// Lock for the definition table and related state; taken with lock and with
        /// ThreadHelper.Monitor.
        /// </summary>
        readonly object access = new object();
        /// <summary>
        /// Next value to hand out in the current version; CreateVersion resets it to 1.
        /// </summary>
        int nextId = 1;

        public int NextId
        {
            get
            {
                return nextId;
            }
            set
            {
                nextId = value;
            }
        }

        /// <summary>
        /// Order matters: the shared count is advanced and the update states backed up before
        /// anything changes, then the value is taken and updateState moves one past it. Example:
        /// nextId 7 returns 7 and updateState becomes (current version, 8).
        /// </summary>
        private int CreateNewId()
        {
            BumpSessionDocumentChangeCount();
            BackupDocumentUpdateStatesIfNeeded();
            int id = nextId++;
            SetUpdateStateFromNextId();
            return id;
        }

        /// <summary>
        /// Only raises nextId. Example: nextId 5 with id 9 becomes 9; with id 3 it stays 5. The
        /// non-undoable counter is advanced either way.
        /// </summary>
        private void BumpToId(int id)
        {
            BumpNextSessionDocumentChangeCount();
            do
            {
                if (nextId >= id)
                    break;
                nextId = id;
            }
            while (false);
        }

        private void BumpNextId()
        {
            BumpNextSessionDocumentChangeCount();
            nextId++;
        }

        /// <summary>
        /// Debug-only log of each id about to be handed out, written only when its debug key
        /// exists. A key value starting with the include-traceback value adds a stack trace, either
        /// always or only when the upcoming id lies in a "[first-last]" range of ids; any failure
        /// is swallowed so logging never stops id creation.
        /// </summary>
        [Conditional("DEBUG")]
        private void DebugNextIdCreated()
        {
            do
            {
                try
                {
                    if (DebugKeys.ContainsKey(DebugKeys.DebugLogChangeTracebacks))
                    {
                        StringBuilder sendToDebugOut = new StringBuilder();
                        string operationName = null;
                        if (operationNameProvider != null)
                            operationName = operationNameProvider();
                        sendToDebugOut.AppendFormat("Doc {0}", this);
                        if (!string.IsNullOrEmpty(operationName))
                            sendToDebugOut.AppendFormat("({0})", operationName);
                        sendToDebugOut.Append(": ");
                        IDefinition defBeingCreated = DebugDefinitionBeingCreated;
                        if (defBeingCreated != null)
                        {
                            sendToDebugOut.Append(defBeingCreated.GetType().Name);
                            sendToDebugOut.Append(" ");
                        }
                        sendToDebugOut.AppendFormat("nextId {0}:{1} will be incremented.", CurrentVersionIndex, nextId);
                        string debugLogTracebackValue = DebugKeys.KeyValue<string>(DebugKeys.DebugLogChangeTracebacks);
                        if(debugLogTracebackValue != null)
                        {
                            debugLogTracebackValue = debugLogTracebackValue.ToLower();
                            bool okToTraceback = false;
                            try
                            {
                                if (debugLogTracebackValue.StartsWith(DebugKeys.KeyValueIncludeTraceback))
                                {
                                    if (debugLogTracebackValue == DebugKeys.KeyValueIncludeTraceback)
                                    {
                                        okToTraceback = true;
                                    }
                                    else
                                    {
                                        try
                                        {
                                            string limits = debugLogTracebackValue.Substring(DebugKeys.KeyValueIncludeTraceback.Length);
                                            if (!string.IsNullOrEmpty(limits))
                                            {
                                                limits = limits.Trim();

                                                if (limits.StartsWith("[") && limits.EndsWith("]"))
                                                {
                                                    limits = limits.Trim(new char[] { '[',  ']'});
                                                    string[] values = limits.Split(new char[] { '-' });
                                                    if(values.Length == 2)
                                                    {
                                                        System.ComponentModel.TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(ObjectId));
                                                        ObjectId idA = (ObjectId)converter.ConvertFromInvariantString(values[0]);
                                                        ObjectId idB = (ObjectId)converter.ConvertFromInvariantString(values[1]);
                                                        ObjectId candidate = new ObjectId(CurrentVersionIndex, nextId);
                                                        if(candidate >= idA && candidate <= idB)
                                                        {
                                                            okToTraceback = true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            okToTraceback = false;
                                        }
                                    }

                                }
                            }
                            catch (Exception)
                            { }

                            if (okToTraceback)
                            {
                                try
                                {
                                    sendToDebugOut.Append("  Traceback:");
                                    string traceback = new StackTrace(true).ToString().Replace(Environment.NewLine, Environment.NewLine + "   ");

                                    sendToDebugOut.AppendLine();
                                    sendToDebugOut.Append("   ");
                                    sendToDebugOut.Append(traceback);
                                }
                                catch (Exception e)
                                {
                                    sendToDebugOut.AppendLine(Debug.FormatExceptionDebugOutput(e, "Error getting traceback: ", "      "));
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                { }
            }
            while (false);
        }

        #endregion

        #region CloneContents

        /// <summary>
        /// Fills a new copy from other: sections and version lists are copied, skipped ids are
        /// widened to whole subtrees, every kept definition is cloned with its family, and the
        /// replacement table and properties are copied. With createNewVersion the next id starts a
        /// new version.
        /// </summary>
        private void CloneContents(Document other, HashSet<ObjectId> skipIds, bool createNewVersion)
        {
            BumpSessionDocumentChangeCount();
            sectionToRootId = new List<ObjectId>(other.sectionToRootId);
            versions = new FastIndexList<Guid>(other.versions);
            previousVersions = new List<int>(other.previousVersions);
            MultiValueDictionary<ObjectId, ObjectId> skipChildIds = null;
            // Top skipped ids, those whose parent is not skipped, are recorded by parent so that
            // parent's clone can leave them out; every descendant of such an id is then added to
            // skipIds, which grows the caller's set.
            if (skipIds != null)
            {
                skipChildIds = new MultiValueDictionary<ObjectId, ObjectId>();
                foreach (ObjectId skipId in skipIds)
                {
                    IDefinition skipDef = other.GetDefinition(skipId);
                    if (!skipIds.Contains(skipDef.ParentId))
                        skipChildIds.Add(skipDef.ParentId, skipId);
                }

                Dictionary<ObjectId, IList<ObjectId>> parentToChild = other.idToDef.Values.ToDictionary(def => def.Id, def => def.ChildIds);
                foreach (ObjectId skipRootId in skipChildIds.Values)
                {
                    foreach (ObjectId descendantId in Walk.WalkRecursively(skipRootId, id => parentToChild[id]))
                        skipIds.Add(descendantId);
                }
            }

            // GetNewDefinition may already have cloned a definition while building a family, so it
            // returns that clone instead of cloning again.
            foreach (KeyValuePair<ObjectId, IDefinition> pair in other.idToDef)
            {
                if (skipIds == null || !skipIds.Contains(pair.Key))
                    GetNewDefinition(pair.Value, skipChildIds);
            }

            replacementTable = new ReplacementTable(this, other.replacementTable, true);
            Edition = other.Edition;
            lockboxes = other.lockboxes;
            savedBy = other.savedBy;
            schema = other.schema;
            customProperties = new CustomDocumentProperties(other.CustomProperties);
            coreProperties = new DocumentProperties(other.Properties);
            InitUndoMarks();
            if (createNewVersion)
                ClearModified(ClearModifiedReason.Saved);
            InitializesSecondaryUpdateStates();
        }

        /// <summary>
        /// Clones a definition once per id and rebuilds its family: a head gets a new root family
        /// or a family nested under the clone of its parent family's head, and any other definition
        /// joins the family of its head's clone, which is cloned first when needed.
        /// </summary>
        private IDefinition GetNewDefinition(IDefinition oldDef, MultiValueDictionary<ObjectId, ObjectId> skipChildIds)
        {
            ObjectId id = oldDef.Id;
            IDefinition newDef;
            if (!idToDef.TryGetValue(id, out newDef))
            {
                idToDef[id] = newDef = ((Definition)oldDef).Clone(skipChildIds == null ? null : skipChildIds.GetValues(id));
                Family oldFamily = oldDef.Family;
                Family newFamily;
                IDefinition oldHead = oldFamily.Head;
                if (oldHead == oldDef)
                {
                    Family oldParentFamily = oldFamily.Parent;
                    if (oldParentFamily != null)
                    {
                        Family newParentFamily = GetNewDefinition(oldParentFamily.Head, skipChildIds).Family;
                        newFamily = CreateNestedFamily(newParentFamily, newDef);
                    }
                    else
                    {
                        newFamily = CreateRootFamily(newDef);
                    }
                }
                else
                {
                    newFamily = GetNewDefinition(oldHead, skipChildIds).Family;
                }

                Definition newDefinition = (Definition)newDef;
                newDefinition.Family = newFamily;
                newDefinition.OnDocumentChanged(oldFamily.Document, newFamily.Document);
            }
            return newDef;
        }

        [Conditional("DEBUG")]
        public static void DebugValidateDocument(IDocument doc)
        {
        }

        [Conditional("DEBUG")]
        private void DebugValidate()
        {
            Thread thread = Thread.CurrentThread;
            if (thread.IsBackground || thread.IsThreadPoolThread)
                return;

            try
            {
                foreach (KeyValuePair<ObjectId, IDefinition> pair in idToDef)
                {
                    bool isDeleted = pair.Value.IsDeleted;
                    bool idMismatch = pair.Key != pair.Value.Id;
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Returns empty for null and when ToString throws.
        /// </summary>
        private static string SafeToString(object obj)
        {
            if (obj == null)
                return string.Empty;
            try
            {
                return obj.ToString();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        #endregion

        #region Creation

        /// <summary>
        /// A new complete document with one fresh version, placed after FTVersions when those are
        /// set, no pending version, undo marks and the edition stamp for new files.
        /// </summary>
        public static Document Create()
        {
            Document doc = new Document();
            if (FTVersions != null && FTVersions.Any())
            {
                doc.versions = new FastIndexList<Guid>(FTVersions);
                doc.previousVersions = new List<int>(FTPrevVersions);
                doc.CreateVersion(false);
            }
            else
            {
                doc.CreateVersion(false);
            }
            doc.newVersionPending = false;
            doc.InitUndoMarks();
            doc.Edition = NewEdition;
            return doc;
        }

        /// <summary>
        /// Order matters: create, name, register with DocManager to get a context, build the root,
        /// then ClearModified(Created), so the freshly built root counts as the unmodified state.
        /// </summary>
        public static TRootEvaluation CreateDesignWithRoot<TRootEvaluation>(string documentName, Converter<IEvalContext, TRootEvaluation> rootCreator)
            where TRootEvaluation : class, IRootEvaluation
        {
            IDocument doc = Create();
            DocManager.Instance.SetDocumentName(doc, documentName);
            IEvalContext context = DocManager.Instance.AddDocument(doc);
            TRootEvaluation root = rootCreator(context);
            SetInitialUndoMark(doc);
            return root;
        }

        private static void SetInitialUndoMark(IDocument doc)
        {
            doc.ClearModified(ClearModifiedReason.Created);
        }

        /// <summary>
        /// No versions or undo marks; since it is incomplete, modifying calls throw until contents
        /// are assigned.
        /// </summary>
        public static Document CreateIncomplete()
        {
            return new Document() { isComplete = false };
        }

        #endregion

        #region DocumentProperties

        internal IList<PreservedStorage> PreservedStorages
        {
            get
            {
                return lockboxes;
            }
            set
            {
                lockboxes = value;
            }
        }

        internal ExtendedProperties SavedBy
        {
            get
            {
                return savedBy;
            }
            set
            {
                savedBy = value;
            }
        }

        internal DocumentSchema Schema
        {
            get
            {
                return schema;
            }
            set
            {
                schema = value;
            }
        }

        /// <summary>
        /// The document is attached on every read, so a value set through the internal setter gets
        /// attached before it is returned.
        /// </summary>
        public DocumentProperties Properties
        {
            get
            {
                coreProperties.Document = this;
                return coreProperties;
            }
            internal set
            {
                coreProperties = value;
            }
        }

        public CustomDocumentProperties CustomProperties
        {
            get
            {
                customProperties.Document = this;
                return customProperties;
            }
            internal set
            {
                customProperties = value;
            }
        }

        /// <summary>
        /// The context is closed first; each container is cleared and then replaced by a new empty
        /// one, and the document is marked closed.
        /// </summary>
        public void OnClose()
        {
            Context.OnClose();
            replacementTable.Clear();
            replacementTable = new ReplacementTable(this);
            idToDef.Clear();
            idToDef = new DefDictionary();
            versions.Clear();
            versions = new FastIndexList<Guid>();
            previousVersions.Clear();
            previousVersions = new List<int>();
            undoHelper = new DocumentUndoable(this);
            unchangedMark = null;
            fullBackups.Clear();
            incrementalBackups.Clear();
            closed = true;
        }

        public bool Closed
        {
            get
            {
                return closed;
            }
        }

        #endregion

        #region AssignContents

        [Conditional("DEBUG")]
        internal static void AssertNotAssigningContentsInAnotherThread(IDocument iDoc)
        {
        }

        private static void DebugTrackDocumentsAssignStarted(Document target, Document other)
        {
            lock (assigningContentsThreadPadlock)
            {
            }
        }

        private static void DebugTrackDocumentsAssignCompleted(Document target, Document other)
        {
            lock (assigningContentsThreadPadlock)
            {
            }
        }

        /// <summary>
        /// Moves the direct children of rootPart from their document into this one. Returns false
        /// with nothing changed when any child id is missing or not a Definition. Entries here with
        /// the same ids are unlinked, the source is cleared, roots are stored directly and other
        /// definitions recorded with backup.
        /// </summary>
        bool IReplayDocument.ReAssignRootPart(IDefinition rootPart)
        {
            Document other = (rootPart != null ? rootPart.Document : null) as Document;
            if (other == null)
                return false;

            DebugTrackDocumentsAssignStarted(this, other);
            try
            {
                lock (access)
                {
                    Dictionary<ObjectId, Definition> childDefs = new Dictionary<ObjectId, Definition>();
                    foreach (ObjectId childId in rootPart.ChildIds)
                    {
                        IDefinition childDef;
                        if (!other.idToDef.TryGetValue(childId, out childDef))
                            return false;
                        Definition child = childDef as Definition;
                        if (child == null)
                            return false;
                        childDefs[childId] = child;
                    }

                    foreach (Definition child in childDefs.Values)
                    {
                        child.Family.Document = this;
                        child.OnDocumentChanged(other, this);
                    }

                    foreach (KeyValuePair<ObjectId, IDefinition> pair in idToDef)
                    {
                        Definition existing;
                        if (childDefs.TryGetValue(pair.Key, out existing))
                            idToDef.Unlink(pair.Value);
                    }

                    ((IReplayDocument)other).ClearDocument();

                    foreach (KeyValuePair<ObjectId, Definition> pair in childDefs)
                    {
                        if (pair.Value.IsRoot)
                            idToDef[pair.Key] = pair.Value;
                        else
                            ((IReplayDocument)this).SetDefinition(pair.Value);
                    }
                }
            }
            finally
            {
                DebugTrackDocumentsAssignCompleted(this, other);
            }
            return true;
        }

        /// <summary>
        /// Puts each definition and, recursively, its children into the family of the first
        /// section's root and adds them under their own ids; roots are also registered for their
        /// section.
        /// </summary>
        void IReplayDocument.ReAssignContents(IList<Definition> definitions)
        {
            Family rootFamily = GetRoot(DocumentSections.First().Key).Family;
            foreach (Definition def in definitions)
            {
                def.Family = rootFamily;
                def.Family.Document = this;
                if (def.IsRoot)
                    AddRoot(GetRootDocSectionNoLock(def.Id), def);
                AddDefinition(def, def.Id);
                ((IReplayDocument)this).ReAssignContents(def.GetChildren<Definition>());
            }
        }

        /// <summary>
        /// Moves every definition of other into this document with undo disabled. Version positions
        /// that exist in both are recorded in versionMap as other GUID to this GUID, so lookups of
        /// the other's GUIDs resolve through the replay map; extra versions are appended. Counters
        /// and state are copied, a new version is forced, other is closed and replay hooks run.
        /// </summary>
        IEvalContext IReplayDocument.ReAssignContents(Document other, Action closeOtherDoc, Dictionary<Guid, Guid> versionMap)
        {
            DebugTrackDocumentsAssignStarted(this, other);
            try
            {
                lock (access)
                {
                    bool oldDisableAddUndoAction = disableAddUndoAction;
                    try
                    {
                        disableAddUndoAction = true;
                        foreach (KeyValuePair<ObjectId, IDefinition> pair in other.idToDef)
                        {
                            Definition def = (Definition)pair.Value;
                            def.Family.Document = this;
                            def.OnDocumentChanged(other, this);
                        }
                        idToDef.UnlinkAll();
                        idToDef = new DefDictionary();

                        // The other table is copied before ClearDocument empties it.
                        Dictionary<ObjectId, IDefinition> otherDefs = new Dictionary<ObjectId, IDefinition>();
                        foreach (KeyValuePair<ObjectId, IDefinition> pair in other.idToDef)
                            otherDefs[pair.Key] = pair.Value;

                        ((IReplayDocument)other).ClearDocument();

                        foreach (KeyValuePair<ObjectId, IDefinition> pair in otherDefs)
                        {
                            if (pair.Value.IsRoot)
                                idToDef[pair.Key] = pair.Value;
                            else
                                ((IReplayDocument)this).SetDefinition(pair.Value);
                        }

                        _replayVersionMap = versionMap;
                        int lastVersionIndex = CurrentVersionIndex;
                        for (int i = 0; i < other.versions.Count; i++)
                        {
                            Guid otherVersion = other.versions[i];
                            if (i == versions.Count)
                                versions.Add(otherVersion);
                            else
                                versionMap[otherVersion] = versions[i];
                        }
                        for (int i = 0; i < other.previousVersions.Count; i++)
                        {
                            if (i == previousVersions.Count)
                                previousVersions.Add(other.previousVersions[i]);
                        }

                        sectionToRootId = other.sectionToRootId;
                        nextId = other.nextId;
                        updateState = other.updateState;
                        replacementTable = new ReplacementTable(this, other.replacementTable, false);
                        definitionGlobalUpdateStates.CopyFrom(other.definitionGlobalUpdateStates);
                        newVersionPending = other.newVersionPending;
                        currentMarkCounter++;
                        Edition = other.Edition;
                        lockboxes = other.lockboxes;
                        isNotCompletable = other.isNotCompletable;
                        ImportPath = other.ImportPath;
                        importComponentName = other.importComponentName;
                        importTimestamp = other.importTimestamp;
                        loadTime = other.loadTime;
                        base.XmlUnknownData = other.XmlUnknownData;
                        InitializesSecondaryUpdateStates();
                        definitionGlobalUpdateStatesBackedUp = false;
                        foreach (Pair<DefinitionUpdateWorker, LinkedListHeader<IDefinitionWithUpdate>> entry in idToDef.DefinitionsWithUpdate)
                        {
                            if (entry.First != null)
                                entry.First.OnDocumentContentsAssigned(this, entry.Second.WalkNodeData, false);
                        }
                        locked = other.locked;
                        BumpSessionDocumentChangeCount();
                        // Ensures at least one version newer than the last one before the merge.
                        // Example: last index 2 and nothing appended creates index 3; if two were
                        // appended, none is created.
                        while (CurrentVersionIndex <= lastVersionIndex)
                            CreateVersion(false);

                        closeOtherDoc();
                        disableAddUndoAction = true;
                        foreach (IReplayDefinition replayDef in Definitions.OfType<IReplayDefinition>())
                        {
                            replayDef.OnReplayDocFinalized();
                            IReplayDefinitionWithUpdate replayDefWithUpdate = replayDef as IReplayDefinitionWithUpdate;
                            if (replayDefWithUpdate != null)
                                replayDefWithUpdate.UpdateAfterDocChange();
                        }
                    }
                    finally
                    {
                        disableAddUndoAction = oldDisableAddUndoAction;
                    }
                }
            }
            finally
            {
                DebugTrackDocumentsAssignCompleted(this, other);
            }
            return Context;
        }

        /// <summary>
        /// Takes over other's definition table object itself, its sections, counters and optionally
        /// its version lists, with undo actions disabled. Unless lightweight, an
        /// UndoDocumentContents snapshot is recorded first so the old contents can be restored.
        /// Lightweight also marks each definition lightweight and skips the replacement table
        /// cleanup.
        /// </summary>
        private void AssignContents(Document other, bool lightweight, bool assignVersionHistory)
        {
            DebugTrackDocumentsAssignStarted(this, other);
            try
            {
                lock (access)
                {
                    if (!lightweight)
                        UndoManagerBase.Instance.AddUndoAction(new UndoDocumentContents(this), UndoActionType.Command);

                    bool oldDisableAddUndoAction = disableAddUndoAction;
                    try
                    {
                        disableAddUndoAction = true;
                        int defCount = other.idToDef.Count();
                        int pingInterval = 0;
                        int counter = 0;
                        double pingStep = 0d;
                        // Reports progress about 50 times. Example: 1000 definitions ping every 20
                        // with step NextStep/50; under 50 definitions the interval is 0 and the
                        // counter never matches it, so nothing is reported.
                        if (defCount > 0)
                        {
                            pingInterval = defCount / 50;
                            pingStep = Pinger.NextStep / 50d;
                        }
                        foreach (KeyValuePair<ObjectId, IDefinition> pair in other.idToDef)
                        {
                            Definition def = (Definition)pair.Value;
                            def.Family.Document = this;
                            def.OnDocumentChanged(other, this);
                            if (pingStep > 0d)
                            {
                                if (++counter == pingInterval)
                                {
                                    counter = 0;
                                    Pinger.Ping(true, pingStep);
                                }
                            }
                            if (lightweight)
                                def.SetLightweight();
                        }

                        idToDef.UnlinkAll();
                        idToDef = other.idToDef;
                        sectionToRootId = other.sectionToRootId;
                        nextId = other.nextId;
                        updateState = other.updateState;
                        replacementTable = new ReplacementTable(this, other.replacementTable, false);
                        if (!lightweight)
                            replacementTable.CleanupReplacementTable(false);
                        definitionGlobalUpdateStates.CopyFrom(other.definitionGlobalUpdateStates);
                        if (assignVersionHistory)
                        {
                            versions = other.versions;
                            previousVersions = other.previousVersions;
                        }
                        newVersionPending = other.newVersionPending;
                        undoHelper = other.undoHelper.Clone(this, this);
                        currentMarkCounter++;
                        Edition = other.Edition;
                        lockboxes = other.lockboxes;
                        isNotCompletable = other.isNotCompletable;
                        ImportPath = other.ImportPath;
                        importComponentName = other.importComponentName;
                        importTimestamp = other.importTimestamp;
                        loadTime = other.loadTime;
                        base.XmlUnknownData = other.XmlUnknownData;
                        InitializesSecondaryUpdateStates();
                        definitionGlobalUpdateStatesBackedUp = false;
                        foreach (Pair<DefinitionUpdateWorker, LinkedListHeader<IDefinitionWithUpdate>> entry in idToDef.DefinitionsWithUpdate)
                        {
                            if (entry.First != null)
                                entry.First.OnDocumentContentsAssigned(this, entry.Second.WalkNodeData, lightweight);
                        }
                        locked = other.locked;
                        BumpSessionDocumentChangeCount();
                        if (UndoManagerBase.Instance.DocumentLevelUndoRedo)
                            UndoManagerBase.Instance.OnDocumentMerged(this, other);
                    }
                    finally
                    {
                        disableAddUndoAction = oldDisableAddUndoAction;
                    }
                }
            }
            finally
            {
                DebugTrackDocumentsAssignCompleted(this, other);
            }
        }

        [Conditional("DEBUG")]
        private void AssertNoMissingDefsInOtherDocument(Document other)
        {
        }

        [Conditional("DEBUG")]
        private static void CheckOtherDefinitions(Document other)
        {
        }

        [Conditional("DEBUG")]
        private void CheckDefinitions()
        {
            foreach (IDefinition def in idToDef.Values)
            {
                foreach (ObjectId childId in def.ChildIds)
                {
                    IDefinition child = GetDefinition(childId);
                    if (child != null)
                    {
                        IDefinition parent = child.Parent;
                    }
                }
            }
        }

        /// <summary>
        /// Assigns with version history and then records the result as unmodified.
        /// </summary>
        internal void AssignLightweightContents(Document other)
        {
            AssignContents(other, true, true);
            ClearModified(ClearModifiedReason.Loaded);
        }

        /// <summary>
        /// Under the write traversal lock, assigns the contents; for a completable document it
        /// marks it complete with an undo action and runs the waiting callbacks under the same lock
        /// WhenCompleted uses, then takes the table away from other and removes other from
        /// DocManager when registered there. A non-completable document returns early without
        /// raising DocumentCompleted.
        /// </summary>
        internal void AssignCompleteContents(Document other, bool assignVersionHistory)
        {
            using (new TraversalLock(LockType.Write))
            {
                AssignContents(other, false, assignVersionHistory);
                if (!IsCompletable)
                    return;

                lock (whenCompletedActions)
                {
                    UndoManagerBase.Instance.AddUndoAction(new UndoCompleteDocument(this), UndoActionType.Command);
                    isComplete = true;
                    foreach (Action<IDocument> action in whenCompletedActions)
                        action(this);
                    whenCompletedActions.Clear();
                }

                if (DocManager.Instance.ContainsDocument(other))
                {
                    UndoManagerBase.Instance.AddUndoAction(new UndoDocumentDefTable(other), UndoActionType.Command);
                    other.idToDef = new DefDictionary();
                    DocManager.Instance.RemoveDocument(other, true);
                }
            }
            // Raised after the traversal lock is released.
            OnDocumentCompleted(new SubjectEventArgs<IDocument>(this));
        }

        /// <summary>
        /// Rejects merging into itself and merging a document that has a relationship targeting
        /// this one; the result is left modified after a new unchanged mark is recorded.
        /// </summary>
        public void Complete(Document other)
        {
            if (other == this)
                throw Error.UnexpectedCaseException("Cannot merge document to itself");
            if (other.Relationships.Any(rel => rel.Target == this))
                throw Error.UnexpectedCaseException("Cannot merge document as it would create cyclic dependency");

            AssignCompleteContents(other, false);
            ClearModified(ClearModifiedReason.Loaded);
            SetModified();
        }

        /// <summary>
        /// Does nothing for an incomplete document. Otherwise it records the contents, deletes
        /// every definition whose type lacks the lightweight attribute, records the completion
        /// state, becomes incomplete and, through ClearModified, makes the next id start a new
        /// version.
        /// </summary>
        public void ConvertToLightweight(bool isCompletable)
        {
            if (!isComplete)
                return;

            using (new TraversalLock(LockType.Write))
            {
                lock (access)
                {
                    newVersionPending = false;
                    UndoManagerBase.Instance.AddUndoAction(new UndoDocumentContents(this), UndoActionType.Command);
                    DoConvertToLightweight();
                    UndoManagerBase.Instance.AddUndoAction(new UndoCompleteDocument(this), UndoActionType.Command);
                    isComplete = false;
                    IsCompletable = isCompletable;
                    ClearModified(ClearModifiedReason.ConvertedToLightweight);
                }
            }
        }

        private void DoConvertToLightweight()
        {
            // Walks a copy because deleting changes the table.
            foreach (IDefinition def in CollectionHelper.Copy(idToDef.Values))
            {
                if (!def.IsDeleted && Attribute.GetCustomAttribute<LightweightAttribute>(def.GetType()) == null)
                    def.Delete();
            }
        }

        public static IDisposable EnableAssertOnDocumentCompletion()
        {
            return null;
        }

        private static bool ShouldAssertOnDocumentCompletion
        {
            get
            {
                return doAssertCount > 0;
            }
        }

        /// <summary>
        /// Per-thread check of the shared traversal lock.
        /// </summary>
        public static bool IsTraversalLockedInThisThread
        {
            get
            {
                return traversalLock.IsReadLockHeld || traversalLock.IsWriteLockHeld;
            }
        }

        /// <summary>
        /// Takes the traversal lock for reading until disposed, so that background loading does not
        /// change documents during the traversal.
        /// </summary>
        public static TraversalLock ReadLock()
        {
            return new TraversalLock(LockType.Read);
        }

        public static event EventHandler<SubjectEventArgs<IDocument>> DocumentCompleted;

        /// <summary>
        /// The sender is typeof(PackagePartArchiver); the watermark cache is purged after the
        /// handlers run.
        /// </summary>
        protected static void OnDocumentCompleted(SubjectEventArgs<IDocument> args)
        {
            if (DocumentCompleted != null)
                DocumentCompleted(typeof(PackagePartArchiver), args);
            DocManager.PurgeWatermarkCache();
        }

        /// <summary>
        /// The handler is removed when the subscriber is disposed; an already disposed subscriber
        /// is rejected.
        /// </summary>
        public static void HandleDocumentCompleted(INotifyDisposed subscriber, EventHandler<SubjectEventArgs<IDocument>> handler)
        {
            Argument.IsNotNull("subscriber", subscriber);
            Argument.IsNotNull("handler", handler);
            Argument.IsTrue("!subscriber.IsDisposed", !subscriber.IsDisposed);
            DocumentCompleted += handler;
            subscriber.Disposed += (sender, e) => DocumentCompleted -= handler;
        }

        public static event EventHandler ObjectsSerialized;

        protected static void OnObjectsSerialized(EventArgs e)
        {
            ObjectsSerialized?.Invoke(null, e);
        }

        #endregion

        #region State

        public bool IsComplete
        {
            get
            {
                return isComplete;
            }
        }

        public bool IsCompletable
        {
            get
            {
                return !isNotCompletable;
            }
            private set
            {
                isNotCompletable = !value;
            }
        }

        public int LoadTime
        {
            get
            {
                return loadTime;
            }
            set
            {
                loadTime = value;
            }
        }

        public bool IsRemoved
        {
            get
            {
                return !DocManager.Instance.ContainsDocument(this);
            }
        }

        public bool IsStub
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Runs the action at once, under the list lock, when complete; otherwise queues it for
        /// AssignCompleteContents.
        /// </summary>
        public void WhenCompleted(Action<IDocument> action)
        {
            lock (whenCompletedActions)
            {
                if (IsComplete)
                {
                    action(this);
                    return;
                }
                whenCompletedActions.Add(action);
            }
        }

        /// <summary>
        /// True while this thread's current XmlDocument, set on construction and cleared on
        /// Dispose, belongs to this document; that covers saving as well as loading.
        /// </summary>
        private bool IsDeserializing
        {
            get
            {
                Document.XmlDocument xmlDoc;
                return TryGetXmlDocument(this, out xmlDoc);
            }
        }

        public bool IsFeatureTrackEnabled { get; set; }

        public bool IsFeatureTrackRegenerating { get; set; }

        public ICollection<IDefinition> Definitions
        {
            get
            {
                return idToDef.Values;
            }
        }

        void IReplayDocument.RemoveDef(IDefinition def)
        {
            // Finds the key by scanning for the same object.
            ObjectId id = idToDef.FirstOrDefault(pair => pair.Value == def).Key;
            idToDef.Remove(id);
        }

        /// <summary>
        /// Collects, under the access lock, distinct relationships from definitions that define
        /// them, ignoring missing sources, targets that are this document, and derived documents
        /// whose source is this document.
        /// </summary>
        public ICollection<DocumentRelationship> Relationships
        {
            get
            {
                lock (access)
                {
                    Set<DocumentRelationship> relationships = new Set<DocumentRelationship>();
                    foreach (IInterDocRelationshipDefiningDef def in idToDef.Values.OfType<IInterDocRelationshipDefiningDef>())
                    {
                        IMoniker<IEvaluation> source = def.RelationshipSource;
                        if (source == null)
                            continue;
                        InterDocRelationship relationship = source.InterDocRelationship;
                        if (relationship == null || relationship.TargetDocument == this)
                            continue;
                        DerivedDocument derived = relationship.TargetDocument as DerivedDocument;
                        if (derived != null && derived.SourceDocument == this)
                            continue;
                        relationships.Add(new DocumentRelationship(def.RelationshipType, relationship.TargetDocument));
                    }
                    return relationships;
                }
            }
        }

        /// <summary>
        /// A document never depends on itself; Indirect also follows each target's own
        /// dependencies.
        /// </summary>
        public bool DependsOn(IDocument otherDoc, DependencyNature nature)
        {
            Argument.IsNotNull("otherDoc", otherDoc);
            if (otherDoc == this)
                return false;

            return Relationships.Select(rel => rel.Target).Any(targetDoc =>
                targetDoc == otherDoc || (nature == DependencyNature.Indirect && targetDoc.DependsOn(otherDoc, nature)));
        }

        #endregion

        #region Roots

        /// <summary>
        /// Throws when the section already has a root; otherwise the root gets a new definition id,
        /// is recorded with backup, gets an undo entry unless deserializing, and is stored for the
        /// section.
        /// </summary>
        public ObjectId AddRoot(DocSection section, IDefinition def)
        {
            lock (access)
            {
                if (ContainsRootSectionNoLock(section))
                    throw new ArgumentException(string.Format(OblaLio.Properties.Resources.RootAlreadyExixtsException, section));

                ObjectId id = CreateDefinitionObjectId();
                RecordDefinition(def, id);
                if (!IsDeserializing)
                    undoHelper.AddUndoAction(new UndoAddRoot(this, section));
                SetRootSectionIdNoLockAssertNotFound(section, id);
                return id;
            }
        }

        /// <summary>
        /// Builds a list from the non-empty slots, mapping each slot index back to its section.
        /// </summary>
        private ICollection<KeyValuePair<DocSection, ObjectId>> DocumentSections
        {
            get
            {
                List<KeyValuePair<DocSection, ObjectId>> sections = new List<KeyValuePair<DocSection, ObjectId>>(sectionToRootId.Count);
                for (int i = 0, count = sectionToRootId.Count; i < count; i++)
                {
                    if (!sectionToRootId[i].IsEmpty)
                        sections.Add(new KeyValuePair<DocSection, ObjectId>(DocSection.GetDocSectionByKey(i), sectionToRootId[i]));
                }
                return sections;
            }
        }

        private bool ContainsRootSectionNoLock(DocSection section)
        {
            if (section.Key >= 0 && section.Key < sectionToRootId.Count)
                return !sectionToRootId[section.Key].IsEmpty;
            return false;
        }

        private ObjectId GetRootSectionIdNoLock(DocSection section)
        {
            ObjectId rootId;
            if (TryGetRootSectionIdNoLock(section, out rootId))
                return rootId;
            throw new KeyNotFoundException();
        }

        /// <summary>
        /// Fails for keys outside the list and for empty slots.
        /// </summary>
        private bool TryGetRootSectionIdNoLock(DocSection section, out ObjectId rootId)
        {
            if (section.Key < 0)
                return TryGetHelper.Failed(out rootId);
            if (section.Key >= sectionToRootId.Count)
                return TryGetHelper.Failed(out rootId);

            rootId = sectionToRootId[section.Key];
            return !rootId.IsEmpty;
        }

        /// <summary>
        /// Throws KeyNotFoundException for an empty id or one that is no section's root.
        /// </summary>
        private DocSection GetRootDocSectionNoLock(ObjectId rootId)
        {
            if (rootId.IsEmpty)
                throw new KeyNotFoundException();

            for (int i = 0, count = sectionToRootId.Count; i < count; i++)
            {
                if (sectionToRootId[i] == rootId)
                    return DocSection.GetDocSectionByKey(i);
            }
            throw new KeyNotFoundException();
        }

        private bool TryGetRootDocSectionNoLock(ObjectId rootId, out DocSection docSection)
        {
            if (rootId.IsEmpty)
                return TryGetHelper.Failed(out docSection);

            for (int i = 0, count = sectionToRootId.Count; i < count; i++)
            {
                if (sectionToRootId[i] == rootId)
                {
                    docSection = DocSection.GetDocSectionByKey(i);
                    return true;
                }
            }
            return TryGetHelper.Failed(out docSection);
        }

        /// <summary>
        /// An empty id is written only when the slot exists. Otherwise the list grows with empty
        /// slots. Example: count 5 and key 7 inserts 7 - 5 + 3 = 5 empty slots, giving count 10,
        /// then slot 7 is set.
        /// </summary>
        private void SetRootSectionIdNoLockAssertNotFound(DocSection section, ObjectId rootId)
        {
            if (rootId.IsEmpty)
            {
                if (section.Key < sectionToRootId.Count)
                    sectionToRootId[section.Key] = rootId;
            }
            else
            {
                if (section.Key >= sectionToRootId.Count)
                    ListHelper.InsertMultiple(sectionToRootId, ObjectId.Empty, sectionToRootId.Count, section.Key - sectionToRootId.Count + 3);
                sectionToRootId[section.Key] = rootId;
            }
        }

        /// <summary>
        /// Slots past the end are left alone.
        /// </summary>
        private void RemoveRootSectionIdNoLockAssertFound(DocSection section)
        {
            if (section.Key < sectionToRootId.Count)
                sectionToRootId[section.Key] = ObjectId.Empty;
        }

        [Conditional("DEBUG")]
        private void AssertNotRootNoLock(ObjectId id)
        {
        }

        /// <summary>
        /// Goes through GetDefinition, so during an update the root is brought up to date first.
        /// </summary>
        public IDefinition GetRoot(DocSection section)
        {
            lock (access)
            {
                ObjectId rootId;
                if (TryGetRootSectionIdNoLock(section, out rootId))
                    return GetDefinition(rootId);
                return null;
            }
        }

        #endregion

        #region Definitions

        /// <summary>
        /// Not a definition id, so the full-backup table is not told about it.
        /// </summary>
        public ObjectId GetNewObjectId()
        {
            return CreateObjectId(null);
        }

        /// <summary>
        /// Only the value is used; the version index of the given id is ignored.
        /// </summary>
        public void TryBumpingToObjectId(ObjectId objectId)
        {
            BumpToId(objectId.Value);
        }

        void IReplayDocument.SetDefinition(IDefinition def)
        {
            RecordDefinition(def, def.Id);
        }

        public ObjectId AddDefinition(IDefinition def)
        {
            return AddDefinition(def, default(ObjectId?));
        }

        public ObjectId AddDefinition(IDefinition def, ObjectId? objectIdToUse)
        {
            return AddDefinition(def, objectIdToUse, true);
        }

        public ObjectId AddDefinitionNoBackup(IDefinition def, ObjectId? objectIdToUse)
        {
            return AddDefinition(def, objectIdToUse, false);
        }

        /// <summary>
        /// A requested id that already names a definition is dropped and a fresh id created
        /// instead.
        /// </summary>
        private ObjectId AddDefinition(IDefinition def, ObjectId? objectIdToUse, bool doBackup)
        {
            if (objectIdToUse.HasValue)
            {
                if (!objectIdToUse.Value.IsEmpty && GetDefinition(objectIdToUse.Value) != null)
                    objectIdToUse = null;
            }

            lock (access)
            {
                ObjectId id = objectIdToUse.HasValue ? objectIdToUse.Value : CreateDefinitionObjectId();
                RecordDefinition(def, id, doBackup);
                return id;
            }
        }

        internal void RecordDefinition(IDefinition def, ObjectId id)
        {
            RecordDefinition(def, id, true);
        }

        /// <summary>
        /// With backup and outside deserialization, an undo entry that removes the definition is
        /// added and the id marked backed up; otherwise undo actions are disabled during the add so
        /// its side effects are not recorded either, and the flag is restored afterwards.
        /// </summary>
        internal void RecordDefinition(IDefinition def, ObjectId id, bool doBackup)
        {
            bool oldDisableAddUndoAction = disableAddUndoAction;
            if (doBackup && !IsDeserializing)
            {
                undoHelper.AddUndoAction(new BackupAddDefinition(this, def));
                fullBackups.Add(id);
            }
            else
            {
                disableAddUndoAction = true;
            }

            DictionaryHelper.AddAssertNotFound(idToDef, id, def);
            OnDefinitionAdded(def);
            disableAddUndoAction = oldDisableAddUndoAction;
            // Keeps nextId above every stored value. Example: a definition added at value 12 while
            // nextId is 10 makes nextId 13.
            if (id.Value >= nextId)
                nextId = id.Value + 1;
            ChangedDefinitions.Add(def, id);
        }

        /// <summary>
        /// Forces a backup whose undo removes the definition again, then stores it under its
        /// existing id.
        /// </summary>
        internal void RecordDefinitionAgain(IDefinition def)
        {
            ForceBackupDefinition(def, new BackupAddDefinition(this, def));
            DictionaryHelper.AddAssertNotFound(idToDef, def.Id, def);
            OnDefinitionAdded(def);
        }

        /// <summary>
        /// Without backup, or while deserializing, undo actions are disabled for the whole removal
        /// and restored afterwards. A root first clears its section, with an undo entry when
        /// backing up.
        /// </summary>
        internal void RemoveDefinition(IDefinition def, bool doBackup)
        {
            bool oldDisableAddUndoAction = disableAddUndoAction;
            if (!doBackup || IsDeserializing)
                disableAddUndoAction = true;

            lock (access)
            {
                ObjectId id = def.Id;
                if (def.IsRoot)
                {
                    DocSection section = GetRootDocSectionNoLock(id);
                    if (doBackup && !IsDeserializing)
                        undoHelper.AddUndoAction(new UndoRemoveRoot(this, section, id));
                    RemoveRootSectionIdNoLockAssertFound(section);
                }
                if (doBackup && !IsDeserializing)
                    undoHelper.AddUndoAction(new BackupRemoveDefinition(this, def));
                // Runs before the table entry is removed.
                OnDefinitionRemoved(def);
                idToDef.Remove(id);
            }
            disableAddUndoAction = oldDisableAddUndoAction;
        }

        /// <summary>
        /// Gives the definition the new id and drops any replacement entries recorded for that id.
        /// </summary>
        public void ReplaceDefinitionId(IDefinition def, ObjectId newId)
        {
            ((Definition)def).AssumeId(newId);
            ((IReplayReplacementTable)replacementTable)?.RemoveReplacements(newId);
        }

        /// <summary>
        /// The new definition takes over the old one's identity; the same object passed twice does
        /// nothing.
        /// </summary>
        public void ReplaceDefinition(IDefinition oldDef, IDefinition newDef)
        {
            if (newDef == oldDef)
                return;
            ((Definition)newDef).AssumeIdentity((Definition)oldDef);
        }

        #endregion

        #region UpdateStates

        /// <summary>
        /// Uses up an id of the current version and returns it as the update state.
        /// </summary>
        public ObjectId CreateUpdateState(IDefinition def)
        {
            return CreateObjectId(def);
        }

        /// <summary>
        /// Version index int.MaxValue - 1 paired with the undoable session count;
        /// NonUndoableUpdateStateOfAllDocuments uses the other counter.
        /// </summary>
        public static ObjectId UpdateStateOfAllDocuments
        {
            get
            {
                return new ObjectId(int.MaxValue - 1, sessionDocumentChangeCount);
            }
        }

        public static ObjectId NonUndoableUpdateStateOfAllDocuments
        {
            get
            {
                return new ObjectId(int.MaxValue - 1, nextSessionDocumentChangeCount);
            }
        }

        /// <summary>
        /// An incomplete document reports (0, int.MaxValue); the update state properties below
        /// follow the same rule.
        /// </summary>
        public ObjectId NonUndoableUpdateState
        {
            get
            {
                if (IsComplete)
                    return new ObjectId(CurrentVersionIndex, nextId);
                return new ObjectId(0, int.MaxValue);
            }
        }

        public ObjectId UpdateState
        {
            get
            {
                if (IsComplete)
                    return updateState;
                return new ObjectId(0, int.MaxValue);
            }
        }

        public ObjectId LastDefinitionAddedUpdateState
        {
            get
            {
                if (IsComplete)
                    return lastDefinitionAddedUpdateState;
                return new ObjectId(0, int.MaxValue);
            }
        }

        public ObjectId LastDefinitionRemovedUpdateState
        {
            get
            {
                if (IsComplete)
                    return lastDefinitionRemovedUpdateState;
                return new ObjectId(0, int.MaxValue);
            }
        }

        /// <summary>
        /// The later of the add and remove snapshots.
        /// </summary>
        public ObjectId LastDefinitionAddedOrRemovedUpdateState
        {
            get
            {
                return ObjectId.Max(LastDefinitionAddedUpdateState, LastDefinitionRemovedUpdateState);
            }
        }

        private void SetLastDefinitionAddedUpdateState()
        {
            lastDefinitionAddedUpdateState = updateState;
        }

        private void SetLastDefinitionRemovedUpdateState()
        {
            lastDefinitionRemovedUpdateState = updateState;
        }

        private void SetLastDefinitionAddedAndRemovedUpdateState()
        {
            lock (access)
            {
                SetLastDefinitionAddedUpdateState();
                SetLastDefinitionRemovedUpdateState();
            }
        }

        private void SetLastDocumentUpdatedUpdateState()
        {
            lastDocumentUpdatedUpdateState = updateState;
        }

        /// <summary>
        /// Sets all three snapshots to the current update state, so NeedsUpdate is false right
        /// after.
        /// </summary>
        private void InitializesSecondaryUpdateStates()
        {
            SetLastDefinitionAddedAndRemovedUpdateState();
            SetLastDocumentUpdatedUpdateState();
        }

        private void SetUpdateStateFromNextId()
        {
            updateState = new ObjectId(CurrentVersionIndex, nextId);
        }

        /// <summary>
        /// Not during undo or redo, not while deserializing and not while undo actions are
        /// disabled.
        /// </summary>
        private bool CanRecordDefinitionAddedOrRemovedUpdateState
        {
            get
            {
                return !UndoManagerBase.Instance.IsRolling && !IsDeserializing && !disableAddUndoAction;
            }
        }

        /// <summary>
        /// Backs up the snapshots once per mark before any of them changes.
        /// </summary>
        private void BackupDocumentUpdateStatesIfNeeded()
        {
            if (!docUpdateStatesAreBackedUp && CanRecordDefinitionAddedOrRemovedUpdateState)
            {
                AddUndoAction(new BackupDocumentUpdateStates(this));
                docUpdateStatesAreBackedUp = true;
            }
        }

        /// <summary>
        /// The snapshot and the definition's Added callback happen only when recording is allowed.
        /// </summary>
        private void OnDefinitionAdded(IDefinition def)
        {
            if (CanRecordDefinitionAddedOrRemovedUpdateState)
            {
                BackupDocumentUpdateStatesIfNeeded();
                SetLastDefinitionAddedUpdateState();
                Definition definition = def as Definition;
                if (definition != null)
                    definition.Added(this);
            }
        }

        private void OnDefinitionRemoved(IDefinition def)
        {
            if (CanRecordDefinitionAddedOrRemovedUpdateState)
            {
                BackupDocumentUpdateStatesIfNeeded();
                SetLastDefinitionRemovedUpdateState();
            }
        }

        /// <summary>
        /// False for incomplete documents and during undo or redo; otherwise true until Update
        /// records the current state.
        /// </summary>
        public bool NeedsUpdate
        {
            get
            {
                if (!IsComplete)
                    return false;
                if (UndoManagerBase.Instance.IsRolling)
                    return false;
                return updateState != lastDocumentUpdatedUpdateState;
            }
        }

        /// <summary>
        /// Records the updated state without the recording checks or a backup.
        /// </summary>
        private void OnDocumentUpdatedAfterCreation()
        {
            if (lastDocumentUpdatedUpdateState == UpdateState)
                return;
            SetLastDocumentUpdatedUpdateState();
        }

        /// <summary>
        /// Records only when recording is allowed, backing up the snapshots first; an unchanged
        /// state does nothing.
        /// </summary>
        private void OnDocumentUpdated()
        {
            if (lastDocumentUpdatedUpdateState == UpdateState)
                return;
            if (CanRecordDefinitionAddedOrRemovedUpdateState)
            {
                BackupDocumentUpdateStatesIfNeeded();
                SetLastDocumentUpdatedUpdateState();
            }
        }

        #endregion

        #region Clone

        public IDocument Clone()
        {
            return Clone(null, true);
        }

        /// <summary>
        /// Builds the copy under the access lock; CloneContents runs inside UndoManager.TargetGuard
        /// for the copy's key.
        /// </summary>
        public Document Clone(HashSet<ObjectId> skipDefs, bool createNewVersion)
        {
            Document copy = null;
            lock (access)
            {
                copy = new Document(this);
                using (new UndoManager.TargetGuard(copy.Key))
                {
                    copy.CloneContents(this, skipDefs, createNewVersion);
                }
            }
            return copy;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Adds the name and, only when false, the completion flags; any exception falls back to
        /// the base format.
        /// </summary>
        protected override StringFormat StringFormat
        {
            get
            {
                try
                {
                    StringFormat format = base.StringFormat;
                    string name = DocManager.Instance.GetDocumentName(this);
                    if (!string.IsNullOrEmpty(name))
                        format.AddProperty("name", name);
                    if (!IsComplete)
                        format.AddProperty("IsComplete", IsComplete);
                    if (!IsCompletable)
                        format.AddProperty("IsCompletable", IsCompletable);
                    return format;
                }
                catch (Exception)
                {
                    return base.StringFormat;
                }
            }
        }

        public ChangedDefinitions ChangedDefinitions
        {
            get
            {
                return idToDef.ChangedDefinitions;
            }
        }

        public void Dispose()
        {
        }

        #endregion

        #region Edition

        /// <summary>
        /// Set only through Edition, which swaps the value for a shared standard instance when one
        /// is known.
        /// </summary>
        private string edition;
        private string Edition
        {
            get
            {
                return edition;
            }
            set
            {
                edition = GetStandardString(value);
            }
        }

        private static string GetStandardString(string value)
        {
            return StringHelper.GetStandardString(standardStringDictionary, value);
        }

        static readonly LittleDictionary<string, string> standardStringDictionary = new LittleDictionary<string, string>();
        /// <summary>
        /// Registers the empty string and the new-file stamp as standard values.
        /// </summary>
        static Document()
        {
            StringHelper.AddStandardString(standardStringDictionary, string.Empty);
            StringHelper.AddStandardString(standardStringDictionary, NewEdition);
        }

        #endregion

        #region DebugValue

        /// <summary>
        /// Debug-only provider of the current operation name for the id log.
        /// </summary>
        private static GetValue<string> operationNameProvider;
        [ThreadStatic]
        private static WeakReference<IDefinition> debugDefinitionBeingCreated;
        private static IDefinition DebugDefinitionBeingCreated
        {
            get
            {
                if (debugDefinitionBeingCreated == null)
                    return null;
                return debugDefinitionBeingCreated.Target;
            }
        }

        /// <summary>
        /// Does not allocate a weak reference just to store null.
        /// </summary>
        [Conditional("DEBUG")]
        private static void DebugSetDefinitionBeingCreated(IDefinition def)
        {
            if (debugDefinitionBeingCreated == null && def == null)
                return;
            if (debugDefinitionBeingCreated == null)
                debugDefinitionBeingCreated = new WeakReference<IDefinition>();
            debugDefinitionBeingCreated.Target = def;
        }

        [Conditional("DEBUG")]
        public static void DebugSetOperationNameProvider(GetValue<string> operationNameProvider)
        {
            Document.operationNameProvider = operationNameProvider;
        }

        #endregion

        #region Conversions

        /// <summary>
        /// Starts with an empty replacement table; callers add versions and undo marks.
        /// </summary>
        protected internal Document()
        {
            this.replacementTable = new ReplacementTable(this);
        }

        /// <summary>
        /// A copy of the other document's counters and import data; CloneContents then copies its
        /// definitions, versions and tables.
        /// </summary>
        protected internal Document(Document other) : base(other)
        {
            // Copies counters, import data and flags; the release table object is shared rather
            // than copied. CloneContents fills the rest.
            this.nextId = other.nextId;
            this.updateState = other.updateState;
            this.definitionGlobalUpdateStates.CopyFrom(other.definitionGlobalUpdateStates);
            this.newVersionPending = other.newVersionPending;
            this.isComplete = other.isComplete;
            this.isNotCompletable = other.isNotCompletable;
            this.importPath = other.importPath;
            this.importComponentName = other.importComponentName;
            this.importTimestamp = other.importTimestamp;
            this.loadTime = other.loadTime;
            this.highestSavedFromReleaseVersionTable = other.highestSavedFromReleaseVersionTable;
            this.replacementTable = new ReplacementTable(this);
        }

        /// <summary>
        /// Marks a new version pending so the first id made after loading starts a new version.
        /// </summary>
        protected internal Document(IDeserializationProxy proxy) : base(proxy)
        {
            this.newVersionPending = true;
            this.replacementTable = new ReplacementTable(this);
        }

        #endregion

        /// <summary>
        /// Writes the counters, import data and lock state, flattens the replacement table into
        /// four arrays and sets Document_v2 as the type to read back.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            do
            {
                info.AddValue("nextId", nextId);

                if (context.Context != null) // if not serializing for undo/redo
                {
                    info.AddValue("undoMarks", undoHelper.UndoMarks.ToArray());
                    info.AddValue("currentMark", undoHelper.CurrentUndoMark);
                }

                info.AddValue("isNotCompletable", isNotCompletable);
                info.AddValue("importSource", ImportSource);
                info.AddValue("importPath", ImportPath);
                info.AddValue("importComponentName", importComponentName);
                info.AddValue("importTimestamp", importTimestamp);

                info.AddValue("loadTime", loadTime);

                ObjectId[] originalKeys;
                ObjectId[][] replacementValues;
                IMoniker[] monikerKeys;
                IMoniker[][] monikerValues;
                replacementTable.GetArraysForSerialization(out originalKeys, out replacementValues, out monikerKeys, out monikerValues);

                info.AddValue("originalToReplacements_Keys", originalKeys);
                info.AddValue("originalToReplacements_Values", replacementValues);
                info.AddValue("monikerOriginalToReplacements_Keys", monikerKeys);
                info.AddValue("monikerOriginalToReplacements_Values", monikerValues);
                info.AddValue("locked", locked);
                DeserializationProxy.SetType(info, typeof(Serialization.Document_v2));
            } while (false);
        }

        /// <summary>
        /// Restores the fields written by GetObjectData. The import path is resolved from the
        /// relationship first; the stored path is used only when a relationship id was stored but
        /// did not resolve to a path.
        /// </summary>
        internal void SetObjectData(OblaLio.Serialization.Document_v2 data)
        {
            nextId = data.nextId;

            // Undo marks are created only when none were stored.
            if (data.undoMarks == null)
            {
                InitUndoMarks();
            }

            isNotCompletable = data.isNotCompletable;

            loadTime = data.loadTime;

            ImportSource = data.importSource;
            if(!string.IsNullOrEmpty(data.importSource) && string.IsNullOrEmpty(ImportPath))
                ImportPath = data.importPath;
            importComponentName = data.importComponentName;
            importTimestamp = data.importTimestamp;

            replacementTable.RestoreFromArrays(data.originalToReplacements_Keys, data.originalToReplacements_Values, data.monikerOriginalToReplacements_Keys, data.monikerOriginalToReplacements_Values);
            locked = data.locked;
        }

        /// <summary>
        /// Order matters: families are rebuilt, updateState is set from nextId, then the snapshots
        /// are made equal so the loaded document does not need an update.
        /// </summary>
        public void PostDeserialize()
        {
            PostDeserializeContents();
            SetUpdateStateFromNextId();
            InitializesSecondaryUpdateStates();
        }

        /// <summary>
        /// Registers a global task run for every document in DoPostreads; null is ignored.
        /// </summary>
        public static void AddPostread(DocumentPostread postread)
        {
            if (postread == null)
                return;

            globalPostreadTasks.Add(postread);
        }

        static readonly List<DocumentPostread> globalPostreadTasks = new List<DocumentPostread>();

        /// <summary>
        /// Tasks run in registration order with the locked-document check disabled, then usage
        /// counts are rebuilt.
        /// </summary>
        public void DoPostreads(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, bool isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            using (new SetFlag(Definition.DisableLockedDocumentCheck, true, true))
            {
                foreach (DocumentPostread postread in globalPostreadTasks)
                {
                    postread(highestSavedFromReleaseVersionTableOriginal, this, obsoleteFields, docPackage, isLightweight, lastSavedVersion);
                }
            }

            InitializeUsageCounts();
        }

        #region GetRelationshipClosure

        /// <summary>
        /// Null for anything that is not a complete Document.
        /// </summary>
        static Document GetCompleteDocument(IDocument doc)
        {
            Document lightDoc = doc as Document;
            if (null == lightDoc || !lightDoc.IsComplete)
                return null;

            return lightDoc;
        }

        /// <summary>
        /// Adds doc and, recursively, every document it targets; the set stops revisits, so cycles
        /// end, and incomplete documents are neither added nor followed.
        /// </summary>
        static ICollection<IDocument> GetRelationshipClosure(IDocument doc, Set<IDocument> closure)
        {
            do
            {
                Document lightDoc = GetCompleteDocument(doc);
                if (lightDoc == null)
                    break;

                if (closure.Contains(lightDoc))
                    break;

                closure.Add(lightDoc);

                foreach (DocumentRelationship relationship in lightDoc.Relationships)
                {
                    if (relationship.Target == null)
                        continue;

                    GetRelationshipClosure(relationship.Target, closure);
                }
            } while (false);
            return closure;
        }

        /// <summary>
        /// Expands the given set in place; the loop walks a copy since the set grows while it runs.
        /// </summary>
        public static void GetRelationshipClosure(Set<IDocument> documents)
        {
            do
            {
                if (documents == null)
                    break;

                if (documents.Count < 1)
                    break; 

                // copy docs
                foreach( IDocument doc in CollectionHelper.Copy( documents ) )
                {
                    Document lightDoc = GetCompleteDocument( doc );
                    if( lightDoc == null )
                        continue;

                    foreach (DocumentRelationship relationship in lightDoc.Relationships)
                    {
                        if (relationship.Target == null)
                            continue;

                        GetRelationshipClosure(relationship.Target, documents);
                    }
                }
            } while (false);
        }

        #endregion

        #region GetWatermarkForDocument

        /// <summary>
        /// Null gives the default watermark; with watermarks in the session, the lowest watermark
        /// over the editions of the whole relationship closure is used, otherwise an empty string
        /// is passed.
        /// </summary>
        public static string GetWatermarkForDocument(IDocument doc)
        {
            do
            {
                if (doc == null)
                    return License.Instance.GetDefaultWatermarkString();

                string minWatermark;
                if (DocManager.AnyWatermarksInSession)
                {
                    minWatermark = License.Instance.GetLowestWatermark(
                        CollectionHelper.ConvertAll(GetRelationshipClosure(doc), 
                        delegate(IDocument oneDoc)
                        {
                            return GetEditionString(oneDoc);
                        }));
                }
                else
                {
                    minWatermark = "";
                }
                
                return License.Instance.GetWatermarkForDocument(minWatermark);
            } while (false);
        }
        #endregion

        #region Stubbing

        public static ICollection<IDocument> GetRelationshipClosure(IDocument doc)
        {
            return GetRelationshipClosure(doc, new Set<IDocument>());
        }

        /// <summary>
        /// Empty for documents that are not complete.
        /// </summary>
        public static string GetEditionString(IDocument doc)
        {
            Document lightDoc = GetCompleteDocument(doc);
            if (lightDoc != null)
                return lightDoc.Edition;

            return string.Empty;
        }

        // Some parts of the file, such as Edition, are serialized outside of
        // the object hierarchy rooted at Document.
        //
        // At save time, thses fields are all set via XmlRootElement.) by the
        // XmlDocument.  This is warty, but it lets us be sure of the save
        // environment.
        //
        // In theory, Document would instead set all these fields itself at save
        // time.  But for now the environment is technically different, although
        // close enough

        private static string NewEdition
        {
            // Read again on each call rather than cached.
            get
            {
                return License.Instance.GetNewFileStampString();
            }
        }

        #region XmlUnknown

        private static DynamicProxy.TypeGenerator TypeGenerator
        {
            get
            {
                return DefintionProxy.TypeGenerator;
            }
        }

        /// <summary>
        /// Returns default when no XmlDocument is current on this thread.
        /// </summary>
        internal static T GetCurrentSerializationObject<T>()
        {
            if (XmlDocument.Current != null)
                return XmlDocument.Current.GetSerializationObject<T>();

            return default(T);
        }

        /// <summary>
        /// Proxy that keeps unknown XML data with a definition; cloning through the proxy clones
        /// the real definition and wraps the clone with the same unknown data.
        /// </summary>
        public class DefintionProxy : XmlUnknownProxy
        {
            static DynamicProxy.TypeGenerator<DefintionProxy> typeGeneratorInstance;

            public DefintionProxy(IDefinition def, XmlUnknownData data)
                : base(def, data)
            { }

            public IDefinition UserObject
            {
                get
                {
                    return DynamicProxy.GetUserObject<IDefinition>(this);
                }
            }

            public IDefinition CloneDefinition()
            {
                return (IDefinition)TypeGenerator.CreateProxy(
                    UserObject.Clone(), XmlUnknownData);
            }

            /// <summary>
            /// Configured on first use: only IDefinition types are proxied, and IDefinition.Clone
            /// is redirected to CloneDefinition.
            /// </summary>
            public static DynamicProxy.TypeGenerator<DefintionProxy> TypeGenerator
            {
                get
                {
                    do
                    {
                        if (typeGeneratorInstance == null)
                        {
                            typeGeneratorInstance = DynamicProxy.TypeGenerator<DefintionProxy>.Instance;
                            typeGeneratorInstance.IncludeTypes = type => TypeHelper.IsType<IDefinition>(type);
                            typeGeneratorInstance.OverrideMethod(typeof(IDefinition).GetMethod("Clone"), typeof(DefintionProxy).GetMethod("CloneDefinition"));
                        }
                        return typeGeneratorInstance;
                    }
                    while (false);
                }
            }
        }

        public static bool ExtensibleDataSupport
        {
            get
            {
                return supportExtensibleData;
            }
            set
            {
                supportExtensibleData = value;
            }
        }

        public static void SetReportUnknownDataLogMethod(UnknownDataLog.ReportStatistics method)
        {
            reportUnknownDataLogStatistics = method;
        }

        /// <summary>
        /// With extensible data on, unknown data is kept and untyped elements default to
        /// IDefinition.
        /// </summary>
        internal static void SetupSerializer(XmlFieldSerializer serializer)
        {
            if (ExtensibleDataSupport)
            {
                serializer.UnknownDataSupport = true;
                serializer.ElementTypeDefault = typeof(IDefinition);
                if (createDefinitionProxies)
                    serializer.TypeGenerator = TypeGenerator;
            }
        }

        /// <summary>
        /// Succeeds only when the thread's current XmlDocument holds this document.
        /// </summary>
        private static bool TryGetXmlDocument(IDocument doc, out Document.XmlDocument xmlDoc)
        {
            xmlDoc = Document.XmlDocument.Current;
            return (xmlDoc != null && xmlDoc.Document == doc) || TryGetHelper.Failed(out xmlDoc);
        }

        /// <summary>
        /// Available only while the document's XmlDocument is current.
        /// </summary>
        public static bool TryGetSavedVersion(IDocument doc, out int version)
        {
            Document.XmlDocument xmlDoc;
            if (TryGetXmlDocument(doc, out xmlDoc))
                return xmlDoc.TryGetSavedVersion(out version);
            return TryGetHelper.Failed(out version);
        }
        #endregion

        #endregion

        #region UndoActions

        private class UndoSessionDocumentChangeCount : IUndoAction
        {
            /// <summary>
            /// The count at the time the backup was made.
            /// </summary>
            readonly int sessionDocumentChangeCount;

            /// <summary>
            /// Subscribes the mark handler the first time the type is used, before the first backup
            /// is created.
            /// </summary>
            static UndoSessionDocumentChangeCount()
            {
                DocumentRelatedUndoableTable.Instance.CurrentMarkSet += Document.DocumentRelatedUndoableTable_CurrentMarkSet;
            }

            public UndoSessionDocumentChangeCount(int sessionDocumentChangeCount)
            {
                this.sessionDocumentChangeCount = sessionDocumentChangeCount;
            }

            public IUndoAction GetRedoAction()
            {
                return new UndoSessionDocumentChangeCount(Document.sessionDocumentChangeCount);
            }

            public void Apply()
            {
                Document.sessionDocumentChangeCount = sessionDocumentChangeCount;
            }

            public override string ToString()
            {
                return string.Format("UndoSessionDocumentChangeCount: Count {0}", sessionDocumentChangeCount);
            }
        }

        [ContiguousUndoAction]
        private partial class UndoDocumentContents : IUndoAction
        {
            /// <summary>
            /// Snapshot taken before contents are assigned; the assign paths replace the table,
            /// lists and replacement table rather than change them, so these references still hold
            /// the earlier contents.
            /// </summary>
            readonly Document doc;
            readonly DefDictionary idToDef;
            readonly List<ObjectId> sectionToRootId;
            readonly int nextId;
            readonly ObjectId updateState;
            readonly ReplacementTable replacementTable;
            readonly FastIndexList<Guid> versions;
            readonly List<int> previousVersions;
            readonly bool newVersionPending;
            readonly DocumentUndoable undoHelper;
            readonly int currentMarkCounter;
            readonly string edition;
            readonly IList<PreservedStorage> lockboxes;
            readonly bool isNotCompletable;
            readonly string importPath;
            readonly string importComponentName;
            readonly DateTime importTimestamp;
            readonly XmlUnknownData xmlUnknownData;
            readonly ObjectId lastDefinitionAddedUpdateState;
            readonly ObjectId lastDefinitionRemovedUpdateState;
            readonly DefinitionGlobalUpdateStateList definitionGlobalUpdateStates;
            readonly bool locked;

            /// <summary>
            /// Keeps the contents the document holds now; the global update states are copied,
            /// since the document changes its own list in place.
            /// </summary>
            public UndoDocumentContents(Document doc)
            {
                this.doc = doc;
                idToDef = doc.idToDef;
                sectionToRootId = doc.sectionToRootId;
                nextId = doc.nextId;
                updateState = doc.updateState;
                replacementTable = doc.replacementTable;
                versions = doc.versions;
                previousVersions = doc.previousVersions;
                newVersionPending = doc.newVersionPending;
                undoHelper = doc.undoHelper;
                currentMarkCounter = doc.currentMarkCounter;
                edition = doc.edition;
                lockboxes = doc.lockboxes;
                isNotCompletable = doc.isNotCompletable;
                importPath = doc.ImportPath;
                importComponentName = doc.importComponentName;
                importTimestamp = doc.importTimestamp;
                xmlUnknownData = doc.XmlUnknownData;
                lastDefinitionAddedUpdateState = doc.lastDefinitionAddedUpdateState;
                lastDefinitionRemovedUpdateState = doc.lastDefinitionRemovedUpdateState;
                definitionGlobalUpdateStates = doc.definitionGlobalUpdateStates.Clone();
                locked = doc.locked;
            }

            public IUndoAction GetRedoAction()
            {
                return new UndoDocumentContents(doc);
            }

            /// <summary>
            /// Relinks the saved table, restores every field, gives the document a clone of the
            /// saved undo helper, resets the backup flags and advances the non-undoable counter so
            /// change checks see a difference.
            /// </summary>
            public void Apply()
            {
                doc.idToDef.UnlinkAll();
                idToDef.LinkAll();
                doc.idToDef = idToDef;
                doc.sectionToRootId = sectionToRootId;
                doc.nextId = nextId;
                doc.updateState = updateState;
                doc.replacementTable = replacementTable;
                doc.versions = versions;
                doc.previousVersions = previousVersions;
                doc.newVersionPending = newVersionPending;
                doc.undoHelper = undoHelper.Clone(doc, doc);
                doc.currentMarkCounter = currentMarkCounter;
                doc.edition = edition;
                doc.lockboxes = lockboxes;
                doc.isNotCompletable = isNotCompletable;
                doc.ImportPath = importPath;
                doc.importComponentName = importComponentName;
                doc.importTimestamp = importTimestamp;
                doc.XmlUnknownData = xmlUnknownData;
                doc.lastDefinitionAddedUpdateState = lastDefinitionAddedUpdateState;
                doc.lastDefinitionRemovedUpdateState = lastDefinitionRemovedUpdateState;
                doc.docUpdateStatesAreBackedUp = false;
                doc.definitionGlobalUpdateStates.CopyFrom(definitionGlobalUpdateStates);
                doc.definitionGlobalUpdateStatesBackedUp = false;
                doc.locked = locked;
                Document.BumpNextSessionDocumentChangeCount();
            }

            public override string ToString()
            {
                return string.Format("UndoDocumentContents: doc={0}", doc);
            }
        }

        [ContiguousUndoAction]
        private class UndoDocumentDefTable : IUndoAction
        {
            /// <summary>
            /// Saves the table object of a document whose table is about to be replaced; Apply puts
            /// it back.
            /// </summary>
            readonly Document doc;
            readonly DefDictionary idToDef;

            public UndoDocumentDefTable(Document doc)
            {
                this.doc = doc;
                this.idToDef = doc.idToDef;
            }

            public IUndoAction GetRedoAction()
            {
                return new UndoDocumentDefTable(doc);
            }

            public void Apply()
            {
                doc.idToDef = idToDef;
                Document.BumpNextSessionDocumentChangeCount();
            }
        }

        [ContiguousUndoAction]
        private partial class UndoCompleteDocument : IUndoAction
        {
            /// <summary>
            /// Saves the completion flags and relationship targets; Apply restores both.
            /// </summary>
            readonly Document doc;
            readonly bool isComplete;
            readonly bool isNotCompletable;
            readonly IDictionary<string, IDocument> relationshipIdToTargetDoc;

            public UndoCompleteDocument(Document doc)
            {
                this.doc = doc;
                isComplete = doc.isComplete;
                isNotCompletable = doc.isNotCompletable;
                relationshipIdToTargetDoc = DocManager.Instance.GetRelationships(doc);
            }

            public IUndoAction GetRedoAction()
            {
                return new UndoCompleteDocument(doc);
            }

            public void Apply()
            {
                doc.isComplete = isComplete;
                doc.isNotCompletable = isNotCompletable;
                if (relationshipIdToTargetDoc != null)
                    DocManager.Instance.SetTargetDocuments(doc, relationshipIdToTargetDoc);
            }

            public override string ToString()
            {
                return string.Format("UndoCompleteDocument: doc={0}, isComplete={1}, isNotCompletable={2}", doc, isComplete, isNotCompletable);
            }
        }

        /// <summary>
        /// Counts live instances through doAssertCount; Dispose lowers the count before the base
        /// disposal.
        /// </summary>
        private class AssertOnDocumentCompletion : Disposable
        {
            internal AssertOnDocumentCompletion()
            {
                Interlocked.Increment(ref Document.doAssertCount);
            }

            protected override void Dispose(bool disposing)
            {
                try
                {
                    Interlocked.Decrement(ref Document.doAssertCount);
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        /// <summary>
        /// Every constructor wraps the single static traversal lock.
        /// </summary>
        public class TraversalLock : DisposableReaderWriterLock
        {
            /// <summary>
            /// A lock for traversing the documents: they are only read.
            /// </summary>
            public TraversalLock()
                : this(LockType.Traversal)
            { }

            public TraversalLock(LockType lockType)
                : base(Document.traversalLock, "Document.TraversalLock", lockType)
            { }

            public TraversalLock(LockType lockType, int timeout)
                : base(Document.traversalLock, "Document.TraversalLock", lockType, timeout)
            { }
        }

        /// <summary>
        /// Apply clears the section slot; the redo action restores it with the root id stored at
        /// that time.
        /// </summary>
        private class UndoAddRoot : IUndoAction
        {
            readonly Document doc;
            readonly DocSection section;

            public UndoAddRoot(Document doc, DocSection section)
            {
                this.doc = doc;
                this.section = section;
            }

            public IUndoAction GetRedoAction()
            {
                return new UndoRemoveRoot(doc, section, doc.GetRootSectionIdNoLock(section));
            }

            public void Apply()
            {
                lock (doc.access)
                {
                    doc.RemoveRootSectionIdNoLockAssertFound(section);
                }
            }
        }

        /// <summary>
        /// Apply puts the saved root id back into the section slot.
        /// </summary>
        private class UndoRemoveRoot : IUndoAction
        {
            readonly Document doc;
            readonly DocSection section;
            readonly ObjectId id;

            public UndoRemoveRoot(Document doc, DocSection section, ObjectId id)
            {
                this.doc = doc;
                this.section = section;
                this.id = id;
            }

            public IUndoAction GetRedoAction()
            {
                return new UndoAddRoot(doc, section);
            }

            public void Apply()
            {
                lock (doc.access)
                {
                    doc.SetRootSectionIdNoLockAssertNotFound(section, id);
                }
            }
        }

        /// <summary>
        /// Apply removes the added definition; the redo action re-adds the definition currently
        /// stored under the id if the kept one is no longer current.
        /// </summary>
        private class BackupAddDefinition : IUndoAction
        {
            readonly Document doc;
            IDefinition def;

            public BackupAddDefinition(Document doc, IDefinition def)
            {
                this.doc = doc;
                this.def = def;
            }

            public IUndoAction GetRedoAction()
            {
                if (!def.IsCurrent)
                    def = doc.idToDef[def.Id];
                return new BackupRemoveDefinition(doc, def);
            }

            public void Apply()
            {
                DictionaryHelper.RemoveAssertFound(doc.idToDef, def.Id);
            }

            public override string ToString()
            {
                return string.Format("BackupAddDefinition (doc={0}, def={1})", doc, def);
            }
        }

        /// <summary>
        /// Apply puts the removed definition back under its id.
        /// </summary>
        private class BackupRemoveDefinition : IUndoAction
        {
            readonly Document doc;
            readonly IDefinition def;

            public BackupRemoveDefinition(Document doc, IDefinition def)
            {
                this.doc = doc;
                this.def = def;
            }

            public IUndoAction GetRedoAction()
            {
                return new BackupAddDefinition(doc, def);
            }

            public void Apply()
            {
                DictionaryHelper.AddAssertNotFound(doc.idToDef, def.Id, def);
            }

            public override string ToString()
            {
                return string.Format("BackupRemoveDefinition( doc={0}, def={1})", doc, def);
            }
        }

        private partial class BackupDocumentUpdateStates : IUndoAction
        {
            /// <summary>
            /// Saves the update state and the three snapshots; Apply restores all four.
            /// </summary>
            readonly Document doc;
            readonly ObjectId lastDefinitionRemovedUpdateState;
            readonly ObjectId lastDefinitionAddedUpdateState;
            readonly ObjectId lastDocumentUpdatedUpdateState;
            readonly ObjectId updateState;

            public BackupDocumentUpdateStates(Document doc)
            {
                this.doc = doc;
                lastDefinitionRemovedUpdateState = doc.lastDefinitionRemovedUpdateState;
                lastDefinitionAddedUpdateState = doc.lastDefinitionAddedUpdateState;
                lastDocumentUpdatedUpdateState = doc.lastDocumentUpdatedUpdateState;
                updateState = doc.updateState;
            }

            public IUndoAction GetRedoAction()
            {
                return new BackupDocumentUpdateStates(doc);
            }

            public void Apply()
            {
                doc.lastDefinitionRemovedUpdateState = lastDefinitionRemovedUpdateState;
                doc.lastDefinitionAddedUpdateState = lastDefinitionAddedUpdateState;
                doc.lastDocumentUpdatedUpdateState = lastDocumentUpdatedUpdateState;
                doc.updateState = updateState;
            }

            public override string ToString()
            {
                return string.Format("BackupDocumentUpdateStates: Doc={0}, lastDefRemovedUpdateState {1}, lastDefAddedUpdateState {2}, lastDocumentUpdateState {3} updateState {4}",
                    doc, lastDefinitionRemovedUpdateState, lastDefinitionAddedUpdateState, lastDocumentUpdatedUpdateState, updateState);
            }
        }

        #endregion

        #region Milestone
        /// <summary>
        /// XML reader and writer for a document. The instance is the thread's Current from
        /// construction until Dispose, and IsDeserializing depends on that; the finalizer clears
        /// Current only when it is still this instance.
        /// </summary>
        public class XmlDocument : XmlSerializerDocument<IDocument>, IDisposable
        {
            [ThreadStatic]
            private static Document.XmlDocument currentInstance;

            public static Document.XmlDocument Current
            {
                get { return currentInstance; }
                private set { currentInstance = value; }
            }

            internal DocumentObsoleteFields obsoleteFields;
            #region Finalization/Destruction
            ~XmlDocument()
            {
                Dispose(false);
            }
            [Browsable(false)]
            public bool IsDisposed
            {
                get { return disposed; }
            }
            protected virtual void Dispose(bool disposing)
            {
                try
                {
                    if (disposing)
                        Current = null;
                    else if (Current == this)
                        Current = null;
                }
                finally
                {
                    disposed = true;
                }
            }
            public void Dispose()
            {
                if (disposed)
                    return;

                try
                {
                    Dispose(true);
                }
                finally
                {
                    GC.SuppressFinalize(this);
                }
            }
            #endregion
            #region XmlDocument

            /// <summary>
            /// Set only by the constructor that takes a document; used for the future-release and
            /// saved-version checks.
            /// </summary>
            private readonly  Document incompleteDoc;
            private int? savedReleaseVersion;

            public XmlDocument()
            {
                Current = this;
                OblaLio.Document.SetupSerializer(this.XmlFieldSerializer);
            }

            /// <summary>
            /// Used when loading into an existing document so its SavedBy and release table can be
            /// checked.
            /// </summary>
            public XmlDocument(Document doc) : this()
            {
                incompleteDoc = doc;
            }

            /// <summary>
            /// Used for saving: the document becomes the real document to write.
            /// </summary>
            public static Document.XmlDocument Create(IDocument doc)
            {
                Argument.IsNotNull("doc", doc);
                return new Document.XmlDocument()
                {
                    RealDocument = doc
                };
            }
            #endregion

            #region Document

            public IDocument Document
            {
                get
                {
                    return RealDocument;
                }
            }
            #endregion

            #region State
            [NonSerialized]
            bool disposed;
            #endregion


            #region UnknownDataLog

            public IUnknownDataLog UnknownDataLog
            {
                get
                {
                    return unknownDataLog;
                }
            }

            public bool WasSavedFromFutureReleaseVersion
            {
                get
                {
                    return incompleteDoc != null && incompleteDoc.WasSavedFromFutureReleaseVersion;
                }
            }

            /// <summary>
            /// Logs every stub definition as unknown, then reports statistics only for files saved
            /// from a future release or when the debug key says to treat them so.
            /// </summary>
            internal void CompleteUnknownDataLog(string path)
            {
                if (Document == null || unknownDataLog == null)
                    return;

                foreach(var def in Walk.Filter<SerializationStubDef>(Document.Definitions))
                    unknownDataLog.LogUnknownDefinition(def);

                if (WasSavedFromFutureReleaseVersion || DebugKeys.ContainsKey(DebugKeys.DebugTreatAllFilesWithUnknownDataAsFutureFiles))
                {
                    if (reportUnknownDataLogStatistics != null)
                        reportUnknownDataLogStatistics(path, unknownDataLog);
                }
            }

            [Conditional("DEBUG")]
            void AssertNoUnknownObjects()
            {
                do
                {
                    if (unknownDataLog.UnknownObjects.Count == 0)
                        break;

                    StringBuilder sb = new StringBuilder();
                    sb.Append("Since this document was not saved from a future release, it is not supposed to have unknown data.");
                    sb.AppendLine();
                    sb.Append("If you obsoleted a field from a serialized class WITHOUT a proxy, try adding [XmlIgnoredObsoleteField(\"obsoleteFieldName\")] as an attribute to your class");
                    sb.AppendLine();
                    sb.Append("If you obsoleted a field from a serialized class WITH a proxy, try adding it as a member IN THE PROXY with the [XmlObsoleteField()] attribute");
                }
                while (false);
            }

            private readonly UnknownDataLog unknownDataLog = new UnknownDataLog();

            [Conditional("DEBUG")]
            void DebugWriteUnknownData(string path, IDocument doc)
            {
                do
                {
                    try
                    {
                        if (unknownDataLog == null || unknownDataLog.UnknownObjects == null || unknownDataLog.UnknownObjects.Count < 1)
                            break;

                        try
                        {
                            foreach (ObjectId id in unknownDataLog.UnknownObjects.Keys)
                            {
                            }
                        }
                        finally
                        {
                        }
                    }
                    catch(Exception)
                    { }
                }
                while (false);
            }

            /// <summary>
            /// Holds a value only when CheckCompatibility found one.
            /// </summary>
            public bool TryGetSavedVersion(out int version)
            {
                version = savedReleaseVersion.GetValueOrDefault();
                return savedReleaseVersion.HasValue;
            }
            #endregion

            #region CreateElement

            /// <summary>
            /// Stub definitions are also definitions, so they are checked first; documents get the
            /// root element.
            /// </summary>
            public override XmlSerializerElement CreateElement(Type type)
            {
                do
                {
                    if (TypeHelper.IsType<SerializationStubDef>(type))
                        return new XmlUnknownDefinition(type, this);
                    if (TypeHelper.IsType<IDefinition>(type))
                        return new Definition.XmlElement(type, this);
                    if (TypeHelper.IsType<IDocument>(type))
                        return new XmlRootElement(type, this);
                }
                while (false);

                return base.CreateElement(type);
            }
            #endregion

            #region Edition
            XmlNode edition;
            internal XmlNode Edition
            {
                get { return edition; }
            }
            /// <summary>
            /// Finds the EncryptedData element in the XML encryption namespace and detaches it, so
            /// normal loading does not see it; PostLoadElement later decrypts it.
            /// </summary>
            private void SetEdition()
            {
                string encryptionTagName = XmlSerializerElement.GetLocalName(typeof(EncryptedData));
                edition = GetLoadingSource(encryptionTagName, "http://www.w3.org/2001/04/xmlenc#");

                XmlNode parent = (edition == null) ? null : edition.ParentNode;
                if (parent != null)
                    parent.RemoveChild(edition);
            }
            #endregion

            private const int PreReleaseVersionNumber = -1;
            private const int InvalidVersionNumber = -1111;

            /// <summary>
            /// Accepts "1.N" and returns N. Examples: "1.5" gives 5 and true; "2.5" gives false
            /// with -1111; empty gives false with -1. NumberStyles.None rejects signs and spaces;
            /// "1.x" fails with the value left at 0.
            /// </summary>
            private static bool TryParseReleaseVersionNumber(string version, out int value)
            {
                do
                {
                    value = InvalidVersionNumber;

                    if (string.IsNullOrEmpty(version))
                    {
                        value = PreReleaseVersionNumber;
                        break;
                    }

                    string[] parts = version.Split('.');
                    if (parts.Length != 2)
                        break;

                    int major;
                    if (!int.TryParse(parts[0], NumberStyles.None, CultureInfo.InvariantCulture, out major) || major != 1)
                    {
                        break;
                    }

                    return int.TryParse(parts[1], NumberStyles.None, CultureInfo.InvariantCulture, out value);
                }
                while (false);
                return false;
            }

            /// <summary>
            /// Returns the second part of a four-part version, such as 1 for "w.1.y.z"; anything
            /// else gives 0.
            /// </summary>
            private static int GetSavedBySchemaId(string version)
            {
                if (!string.IsNullOrEmpty(version))
                {
                    string[] parts = version.Split('.');
                    int schemaId;
                    if (parts.Length == 4 && int.TryParse(parts[1], out schemaId))
                        return schemaId;
                }
                return 0;
            }

            /// <summary>
            /// A "1.N" attribute with N above 0 sets the saved release. A negative result stops,
            /// except that an empty attribute with "constraint" in the inner XML throws
            /// ConvertDocumentException. A zero result, as from "1.0" or "1.x", falls back to
            /// SavedBy: schema 0 gives release 0, schema 1 gives Release2, anything else leaves it
            /// unset.
            /// </summary>
            private void CheckCompatibility()
            {
                do
                {
                    System.Xml.XmlDocument doc = GetLoadingSource();

                    XmlElement root = doc == null ? null : doc.DocumentElement;

                    if (root == null)
                        break;

                    int version;
                    string versionAttribute = root.GetAttribute("version");

                    if (TryParseReleaseVersionNumber(versionAttribute, out version) && version > 0)
                    {
                        savedReleaseVersion = version;
                        break;
                    }

                    if (version < 0)
                    {
                        if (version == PreReleaseVersionNumber && (root.InnerXml.IndexOf("constraint", StringComparison.InvariantCultureIgnoreCase)) > 0)
                        {
                            DebugOnThrowingConvertDocumentException(root, version);
                            throw new ConvertDocumentException();
                        }

                        break;
                    }

                    if (incompleteDoc == null || incompleteDoc.SavedBy == null)
                        break;

                    switch (GetSavedBySchemaId(incompleteDoc.SavedBy.AppVersion))
                    {
                        default:
                            break;
                        case 0:
                            savedReleaseVersion = 0;
                            break;
                        case 1:
                            savedReleaseVersion = (int)BuildVersion.MajorReleaseVersions.Release2;
                            break;
                    }
                } while (false);
            }

            [Conditional("DEBUG")]
            private static void DebugOnThrowingConvertDocumentException(XmlElement root, int version)
            {
                do
                {
                    try
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append("Throwing new ConvertDocumentException(): ");
                        sb.AppendLine();
                        sb.Append("   This document appears to be in a no-longer-supported, non-open-packaging-convention format from before OblaLio 2007 shipped.");
                        sb.AppendLine();
                        sb.Append("   If this is an older OblaLio machine, perhaps there is a pre-release installation that needs to be removed?  See bug 23854 for an example.");
                        sb.AppendLine();
                        sb.Append("   Doc: ");
                        sb.Append(Xml.Serialization.XmlSerializationDebugHelper.CurrentDebugSerializationFileName);
                        sb.AppendLine();
                        sb.Append("   root: ");
                        sb.Append(OblaLio.XmlFieldSerializer.XmlElementDebugString(root));
                        sb.AppendFormat("   version={0}, PreReleaseVersionNumber={1}, root.InnerXml.IndexOf(\"constraint\", StringComparison.InvariantCultureIgnoreCase)={2}, root.InnerXml.Length={3}", version, PreReleaseVersionNumber, root.InnerXml.IndexOf("constraint", StringComparison.InvariantCultureIgnoreCase), root.InnerXml.Length);
                        sb.AppendLine();
                        try
                        {
                            string path = Xml.Serialization.XmlSerializationDebugHelper.CurrentDebugSerializationFileName;
                            FileInfo fInfo = new FileInfo(path);
                            sb.Append("   Doc FileInfo: Length=");
                            sb.Append(fInfo.Length);
                            sb.Append(", Attributes=");
                            sb.Append(fInfo.Attributes);
                            sb.AppendLine();
                        }
                        catch (Exception e)
                        {
                            sb.Append("Error getting FileInfo: " + e.ToString());
                        }
                    }
                    catch (Exception)
                    { }
                }
                while (false);
            }

            #region Document->Document

            /// <summary>
            /// Compatibility is checked before anything loads, so an unsupported file throws early;
            /// the edition is detached before the base load.
            /// </summary>
            protected override void OnLoad()
            {
                CheckCompatibility();
                SetEdition();
                obsoleteFields = new DocumentObsoleteFields();
                base.OnLoad();
            }

            #endregion

            internal Definition.XmlElement PostLoadingDefinition
            {
                get { return this.CurrentPostLoadingElement as Definition.XmlElement; }
            }
        }
        #endregion
        #region XmlRootElement

        /// <summary>
        /// On save writes the edition element first, then each section root with a sectionId
        /// attribute, folding each section GUID into the key data; on load restores roots and
        /// definitions, folds the same GUIDs, then decrypts the edition. The edition is encrypted
        /// only in WriteTo and decrypted only after all children are read, so both sides use the
        /// key built from every section.
        /// </summary>
        private class XmlRootElement : XmlSerializerElement<Document>
        {
            private RgbData rgbData;

            public new XmlDocument OwnerDocument
            {
                get { return (XmlDocument)base.OwnerDocument; }
            }

            Document Document
            {
                get { return RealObject; }
            }

            void SetRootSectionObjectIdNoLockAssertNotFound(DocSection section, ObjectId rootId)
            {
                Document.SetRootSectionIdNoLockAssertNotFound(section, rootId);
            }

            ICollection<KeyValuePair<DocSection, ObjectId>> DocumentSections
            {
                get { return Document.DocumentSections; }
            }

            protected internal XmlRootElement(Type type, XmlDocument xmlDoc)
                : base(type, xmlDoc)
            { }

            /// <summary>
            /// Key data restarts for each save, and the edition is replaced by the stamp for saving
            /// before it is written.
            /// </summary>
            protected override ICollection<XmlSerializerElement> CreateChildNodes()
            {
                ICollection<KeyValuePair<DocSection, ObjectId>> docSections = DocumentSections;
                List<XmlSerializerElement> elements = new List<XmlSerializerElement>(docSections.Count + 1);

                InitRgbData();
                Document.Edition = License.Instance.GetFileStampStringForSave(this.Document.Edition);
                elements.Add(new XmlEditionElement(Document.Edition, OwnerDocument));

                string sectionIdNamespace = string.Empty;
                foreach (KeyValuePair<DocSection, ObjectId> rootId in docSections)
                {
                    // Sections whose root cannot be found are left out and their GUID is not
                    // folded in, matching what load sees.
                    IDefinition catIDic = Document.GetDefinition(rootId.Value);
                    if (catIDic != null)
                    {
                        XmlSerializerElement catIElem = Definition.XmlElement.Create(catIDic, OwnerDocument);
                        catIElem.SetAttribute("sectionId", sectionIdNamespace, rootId.Key.ToString());
                        elements.Add(catIElem);
                        rgbData.AddBytes(rootId.Key.Guid.ToByteArray());
                    }
                }
                return elements;
            }

            /// <summary>
            /// Stores the element's definition and, recursively, every nested definition element
            /// under its id.
            /// </summary>
            void AddDefinition(Definition.XmlElement element)
            {
                do
                {
                    Document.idToDef[element.DefinitionId] = element.RealObject;

                    foreach (Definition.XmlElement child in element.WalkChildElements<Definition.XmlElement>())
                        AddDefinition(child);

                } while (false);
            }

            /// <summary>
            /// Writes "1.R", where R is CurrentMajorReleaseVersion or the build's release when
            /// unset; TryParseReleaseVersionNumber reads it back. Example: release 3 writes "1.3".
            /// </summary>
            public override void WriteContentTo(XmlWriter w)
            {
                do
                {
                    int serializationVersion = 1;
                    int releaseVersion = Document.CurrentMajorReleaseVersion;
                    if (releaseVersion < 0)
                        releaseVersion = BuildVersion.Instance.MajorReleaseVersionNumber;

                    w.WriteAttributeString("version", string.Format(CultureInfo.InvariantCulture, "{0}.{1}", serializationVersion, releaseVersion));
                    base.WriteContentTo(w);
                } while (false);
            }

            private void InitRgbData()
            {
                rgbData = new RgbData(RealObject);
            }

            /// <summary>
            /// Null when the key data was never set up.
            /// </summary>
            internal SymmetricAlgorithm CreateRgb()
            {
                if (rgbData != null)
                    return rgbData.CreateRgb();

                return null;
            }

            /// <summary>
            /// Children without a sectionId are not roots. PostDeserialize runs after every
            /// definition is in the table; an edition that License rejects throws one of two load
            /// exceptions.
            /// </summary>
            public override void PostLoadElement()
            {
                do
                {
                    InitRgbData();

                    foreach (Definition.XmlElement child in WalkChildElements<Definition.XmlElement>())
                    {
                        AddDefinition(child);
                        string sectionId = child.GetAttribute("sectionId");
                        if (string.IsNullOrEmpty(sectionId))
                            continue;
                        Guid guid = new Guid(sectionId);
                        SetRootSectionObjectIdNoLockAssertNotFound(DocSection.DemandDocSection(guid), child.DefinitionId);
                        rgbData.AddBytes(guid.ToByteArray());
                    }
                    
                    Document.PostDeserialize();
                    XmlElement eEdition = OwnerDocument.Edition as XmlElement;
                    if (eEdition != null)
                    {
                        XmlEditionElement xEdition = new XmlEditionElement(eEdition, OwnerDocument);
                        Document.Edition = xEdition.RealObject;
                        if (!License.Instance.IsValidEdition(Document.Edition))
                        {
                            if (License.Instance.IsTorbeFen)
                                throw new TorbeFenLoadException();
                            else
                                throw new RSDocLoadException();
                        }
                    }
                } while (false);
            }
        }

        private partial class RgbData
        {
            /// <summary>
            /// rgb1 gives the IV and rgb2 the key. AddBytes XORs each section GUID into rgb2, and
            /// XOR does not depend on order, so the same set of sections gives the same key on save
            /// and load.
            /// </summary>
            readonly BitArray rgb1;
            readonly BitArray rgb2;

            /// <summary>
            /// Copies the bits into a new 16-byte buffer, the size of a GUID's byte form.
            /// </summary>
            static byte[] GetBytes(BitArray rgb)
            {
                byte[] result = GetRgbBytes();
                rgb.CopyTo(result, 0);
                return result;
            }

            static byte[] GetRgbBytes()
            {
                Guid docGuid = Guid.Empty;
                return docGuid.ToByteArray();
            }

            static BitArray CreateRgbArray()
            {
                return new BitArray(GetRgbBytes());
            }

            public void AddBytes(byte[] rgb)
            {
                this.rgb2.Xor(new BitArray(rgb));
            }

            /// <summary>
            /// Yields each bit; null yields nothing.
            /// </summary>
            static IEnumerable<bool> WalkBitArray(BitArray array)
            {
                if (array != null)
                {
                    foreach (bool b in array)
                        yield return b;
                }
            }

            /// <summary>
            /// With the FIPS compliance setting the AES provider is used, otherwise
            /// RijndaelManaged; callers dispose the result.
            /// </summary>
            internal SymmetricAlgorithm CreateRgb()
            {
                if (UserSettings.Default.FIPSCompliance)
                    return new AesCryptoServiceProvider() { IV = GetBytes(rgb1), Key = GetBytes(rgb2) };

                return new RijndaelManaged() { IV = GetBytes(rgb1), Key = GetBytes(rgb2) };
            }
        }
        #endregion
        /// <summary>
        /// Carries the edition string as an EncryptedData element, encoded as ASCII and encrypted
        /// with the root element's algorithm.
        /// </summary>
        class XmlEditionElement : XmlSerializerElement<string>
        {
            readonly EncryptedData data = new EncryptedData();
            readonly Encoding encoding = new ASCIIEncoding();
            readonly EncryptedXml exml = new EncryptedXml();

            protected internal XmlEditionElement(string edition, XmlDocument doc)
                : base(edition, doc)
            { }

            protected internal XmlEditionElement(XmlElement edition, XmlDocument doc)
                : base(typeof(string), doc)
            {
                // Without a root element of this kind nothing is decrypted and the value stays
                // unset.
                XmlRootElement root = base.OwnerDocument.DocumentElement as XmlRootElement;
                if (root == null)
                    return;

                data.LoadXml(edition);
                // The method is set to AES-128 in CBC mode before decrypting with the root's
                // algorithm.
                data.EncryptionMethod = new EncryptionMethod("http://www.w3.org/2001/04/xmlenc#aes128-cbc");
                using (SymmetricAlgorithm rgb = root.CreateRgb())
                    RealObject = encoding.GetString(exml.DecryptData(data, rgb));
            }

            /// <summary>
            /// Without a root element of this kind nothing is written; otherwise the edition is
            /// encrypted and written as EncryptedData XML.
            /// </summary>
            public override void WriteTo(XmlWriter w)
            {
                do
                {
                    XmlRootElement root = base.OwnerDocument.DocumentElement as XmlRootElement;
                    if (root == null)
                        break;

                    this.data.Type = "http://www.w3.org/2001/04/xmlenc#Element";
                    byte[] editionData = this.encoding.GetBytes(RealObject);
                    using (SymmetricAlgorithm rgb = root.CreateRgb())
                        data.CipherData.CipherValue = this.exml.EncryptData(editionData, rgb);
                    data.GetXml().WriteTo(w);
                } while (false);
            }
        }
    }
}
