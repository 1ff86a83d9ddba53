/*
 * Gives stable identifiers to the components of translated CAD data, so that a later import of
 * changed data can be matched with an earlier one, and keeps the state that makes this possible in
 * a binary stream. LabelEntities collects, for each data entry that holds bodies, the chain of
 * entry indices up to the root and an integer for each body taken from its UniqueId attribute.
 * AssignObjectdIdToComponenet then feeds these sets to a persistence map and writes "SC:" names
 * into the entries. The counters and dictionaries it fills are carried between sessions by
 * SaveToStream and LoadFromStream, which must write and read the fields in the same order, with
 * the part manager's database embedded as a byte block. The constructor also extends PATH and
 * registers an assembly resolver for the interop libraries, and CADParameter holds one numeric
 * parameter that can be re-read or re-evaluated.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Melmedex.Common.Interop.DSPartMgr;
using OblaLio.TranslatorUtilities;
using OblaLio.PersistenceMapInterfaces;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System.Text;
using System.Linq;
using System.Reflection;
using Melmedex.Common.Interop.DSPartMgrTypes;
using System.Xml.Serialization;
using OblaLio.Translator;

namespace OblaLio.Commands
{
    public class WelsaZaLabeler : ITranslatorLabeler, IParameterTracker, ICommandBinaryData, IHasWorkbenchSettings
    {
        /// <summary>
        /// Tags written as the first int of the stream. They are negative so that LoadFromStream
        /// can tell them from the body counter that older streams put first, which starts at zero
        /// and only counts up.
        /// </summary>
        private enum PropertyToRead
        {
            Attributes = -1,
            Parameters = -2,
            Settings = -3,
            Paths = -4
        }

        /// <summary>
        /// Prefix of every component name assigned in AssignObjectdIdToComponenet, e.g. object id 7
        /// becomes "SC:7".
        /// </summary>
        private const string defIdPrefix = "SC:";

        public bool DoRefresh { get; set; } = true;

        /// <summary>
        /// Part manager created in the constructor; SaveToStream embeds its database as bytes and
        /// LoadFromStream restores it from them.
        /// </summary>
        public IPmPartMgr WelsaZa { get; set; }

        /// <summary>
        /// Next integer handed to a body UniqueId not seen before; it is saved with the stream, so
        /// integers stay distinct across sessions.
        /// </summary>
        private int bodyLocalIdCounter;
        
        /// <summary>
        /// Maps a body's UniqueId attribute string to the integer LabelEntities gave it. Entries
        /// are only ever added, so a body seen in an earlier import keeps its integer.
        /// </summary>
        private readonly IDictionary<string, int> dictBodyUniqueIdToObjectId = new Dictionary<string, int>();



        // Maps the components from each file to their unique paths
        // Persistence Map goal is to map components from file 1 and file 2
        private IPersistenceMap compIdsPersistenceMap = new DefIdPersistenceMap.DefIdPersistenceMap();

        // dict to map each component Path with the objectIds for each solid body it contains
        // This is local to each file. Every time an unmatched component path is found, a new local Id for it is created
        // These Ids are used to update the attribute on the nodes
        private IDictionary<string, string> instanceCompMap = new Dictionary<string, string>();

        // Generate a Id for each unique path to a component
        //
        // UI Path1 UI Path 2 
        //
        // Assembly1/cmp1, Assembly1/cmp1  
        // Assembly1/cmp2, Assembly1/cmp2
        // Assembly2/cmp1, Assembly2/cmp2
        // Assembly2/cmp5, Assembly3/cmp1
        private int compLocalIdCounter;

        // Every unique component path generates a persistence Id
        private int componentPathIdCounter;

        /// <summary>
        /// Keyed by the component path id of each set the persistence map left unmapped; the value
        /// lists the object ids given to the entry indices on that path, in path order. A later
        /// import whose set maps back to this key reuses these ids position by position.
        /// </summary>
        readonly IDictionary<int, ICollection<int>> dictCompPathIdToObjectIds = new Dictionary<int, ICollection<int>>();

        /// <summary>
        /// Lets int[] arrays act as dictionary keys by content rather than by reference, so two
        /// arrays holding the same entry indices in the same order select the same entry.
        /// </summary>
        class PathEqualityComparer : IEqualityComparer<int[]>
        {
            public bool Equals(int[] x, int[] y)
            {
                // Arrays of different lengths are unequal at once, which also keeps the loop below
                // inside both arrays.
                if (x.Length != y.Length)
                    return false;

                for (uint i = 0; i < x.Length; i++)
                {
                    if (x[i] != y[i]) return false;
                }

                return true;
            }

            public int GetHashCode(int[] obj)
            {
                // XOR of all elements seeded with 1, so element order does not change the hash:
                // [2,1,0] gives 2^1=3, 1^3=2, 0^2=2, the same as [0,1,2]. Equals still tells such
                // arrays apart by position.
                int hash = 1;
                for (int i = 0; i < obj.Length; i++)
                {
                    hash = obj[i] ^ hash;
                }
                return hash;
            }
        }

        /// <summary>
        /// Extends PATH and registers the resolver before creating the part manager from the
        /// Melmedex interop namespace. Parameters starts empty and sorted by name, so it is not
        /// null on an instance built here.
        /// </summary>
        public WelsaZaLabeler()
        {
            ResolveMissingLibraries();
            WelsaZa = new DSPartMgr();
            Parameters = new SortedList<string, Translator.ICADParameter>();
        }

        public TranslatorLabelerType LabelerType => TranslatorLabelerType.GeometryOnly;
        public bool HasData => true;

        public bool ForceUpdate { get; set; }

        public bool UpdateParameters { get; set; } = true;

        public WorkbenchSettings Settings { get; set; }

        public string FilePersistenceId { get; set; }


        /// <summary>
        /// Writes the state in a fixed order that LoadFromStream reads back: the Paths block, then
        /// either the Settings block or a Parameters tag, the parameters, the body counter and map,
        /// the persistence map, the two component counters, the path-to-object-id lists, and
        /// finally the part manager database as a length-prefixed byte block. Any change here needs
        /// the same change there.
        /// </summary>
        public void SaveToStream(BinaryWriter path)
        {
            if (instanceCompMap != null)
            {
                // Paths block: tag, count, then each ancestry string with the name assigned to it.
                path.Write((int)PropertyToRead.Paths);
                path.Write(instanceCompMap.Count);
                foreach (var kvp in instanceCompMap)
                {
                    path.Write(kvp.Key);
                    path.Write(kvp.Value);
                }
            }

            if (Settings != null)
            {
                // The Settings tag also stands for the parameter section; after the settings
                // LoadFromStream goes straight on to the parameter count, so no second tag is
                // written.
                path.Write((int)PropertyToRead.Settings);
                // Adding Settings functionality
                path.Write(Settings.AlwaysUseSpatialReader);
                path.Write(Settings.SolidBodies);
                path.Write(Settings.SurfaceBodies);
                path.Write(Settings.LineBodies);
                path.Write(Settings.Parameters);
                path.Write(Settings.ParameterKey);
                path.Write(Settings.NamedSelections);
                path.Write(Settings.NamedSelectionsKey);
                path.Write(Settings.Attributes);
                path.Write(Settings.AttributeKey);
                path.Write(Settings.MaterialProperties);
                path.Write(Settings.AnalysisType);
                path.Write(Settings.UseAssociativity);
                path.Write(Settings.CoordinateSystems);
                path.Write(Settings.CoordinateSystemKey);
                path.Write(Settings.WorkPoints);
                path.Write(Settings.MergeBeams);
                path.Write(Settings.ReaderModeSavesUpdatedFile);
                // Comparing with true writes false whenever the value is not true.
                path.Write(Settings.ImportUsingInstances == true);
                path.Write(Settings.SmartCADUpdate == true);
                path.Write(Settings.DecomposeDisjoingGeometry == true);
                path.Write(Settings.MixedImportResolution);
                path.Write((int)Settings.PMDBLengthUnitType);
            }
            else
            {
                // Without settings only the Parameters tag is written, so the reader skips the
                // settings fields.
                path.Write((int)PropertyToRead.Parameters);
            }

            // A null parameter list writes a count of zero and returns without writing anything
            // further.
            int paramCount = (this.Parameters == null) ? 0 : this.Parameters.Count;
            path.Write(paramCount);
            if (this.Parameters == null)
            {
                return;
            }
            foreach (var parameter in Parameters)
            {
                // Six fields per parameter; LoadFromStream reads them back as string, double,
                // double, bool, int, string.
                path.Write(parameter.Key);
                path.Write(parameter.Value.Value);
                path.Write(parameter.Value.OldValue);
                path.Write(parameter.Value.Added);
                path.Write(parameter.Value.AllowEdit);
                path.Write(parameter.Value.ParameterName);
            }

            // This is just local to the particular file
            path.Write(bodyLocalIdCounter);
            path.Write(dictBodyUniqueIdToObjectId.Count);
            foreach (var keyValPair in dictBodyUniqueIdToObjectId)
            {
                path.Write(keyValPair.Key);
                path.Write(keyValPair.Value);
            }
            // The persistence map writes its own section here, between the body map and the
            // component counters, and LoadFromStream reads it at the same place.
            compIdsPersistenceMap.SaveToStream(path);
            path.Write(compLocalIdCounter);
            path.Write(componentPathIdCounter);
            path.Write(dictCompPathIdToObjectIds.Count);
            foreach (var keyValPair in dictCompPathIdToObjectIds)
            {
                path.Write(keyValPair.Key);
                // Each list is written as its length followed by that many object ids.
                path.Write(keyValPair.Value.Count);// number of objectIds
                foreach (var objectId in keyValPair.Value)
                {
                    path.Write(objectId); // each objectId 
                }
            }

            // The part manager saves only to a file, so its database goes through a uniquely named
            // temporary file whose bytes are copied into the stream with a length prefix before
            // the file is deleted.
            var tempPMDBFile = Path.Combine(Path.GetTempPath(), "tempPMDB" + Guid.NewGuid().ToString() + ".pmdb");
            WelsaZa.SaveToFile(tempPMDBFile, 0, eEntityState.Simulation);
            var pmdbFileAsBytes = File.ReadAllBytes(tempPMDBFile);
            File.Delete(tempPMDBFile);
            path.Write(pmdbFileAsBytes.Length);
            path.Write(pmdbFileAsBytes);
        }

        /// <summary>
        /// Reads what SaveToStream wrote and older layouts too, choosing by the first int: the
        /// Paths tag, then the Settings, Parameters or Attributes tag, or any other value, which is
        /// taken as the body counter of a stream with no parameter section. The dictionaries are
        /// filled with Add, which throws on a key already present, so this expects a labeler whose
        /// maps are still empty.
        /// </summary>
        public void LoadFromStream(BinaryReader path)
        {
            var numberOfInstancesInFile = path.ReadInt32();
            if (numberOfInstancesInFile == (int)PropertyToRead.Paths)
            {
                instanceCompMap = new Dictionary<string, string>();
                var count = path.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    var instancePath = path.ReadString();
                    var id = path.ReadString();
                    instanceCompMap[instancePath] = id;
                }
                // After the Paths block the next int is the tag that SaveToStream wrote next.
                numberOfInstancesInFile = path.ReadInt32();
            }

            if (numberOfInstancesInFile == (int)PropertyToRead.Settings)
            {
                Settings = new WorkbenchSettings();
                Settings.AlwaysUseSpatialReader = path.ReadBoolean();
                Settings.SolidBodies = path.ReadBoolean();
                Settings.SurfaceBodies = path.ReadBoolean();
                Settings.LineBodies = path.ReadBoolean();
                Settings.Parameters = path.ReadInt32();
                Settings.ParameterKey = path.ReadString();
                Settings.NamedSelections = path.ReadBoolean();
                Settings.NamedSelectionsKey = path.ReadString();
                Settings.Attributes = path.ReadBoolean();
                Settings.AttributeKey = path.ReadString();
                Settings.MaterialProperties = path.ReadBoolean();
                Settings.AnalysisType = path.ReadInt32();
                Settings.UseAssociativity = path.ReadBoolean();
                Settings.CoordinateSystems = path.ReadBoolean();
                Settings.CoordinateSystemKey = path.ReadString();
                Settings.WorkPoints = path.ReadBoolean();
                Settings.MergeBeams = path.ReadBoolean();
                Settings.ReaderModeSavesUpdatedFile = path.ReadBoolean();
                Settings.ImportUsingInstances = path.ReadBoolean();
                Settings.SmartCADUpdate = path.ReadBoolean();
                Settings.DecomposeDisjoingGeometry = path.ReadBoolean();
                Settings.MixedImportResolution = path.ReadInt32();
                Settings.PMDBLengthUnitType = (Numeric.LengthType)path.ReadInt32();
                // Settings are always followed directly by the parameter count, so the Parameters
                // branch below is chosen without reading another tag.
                numberOfInstancesInFile = (int)PropertyToRead.Parameters;
            }

            if (numberOfInstancesInFile == (int)PropertyToRead.Parameters)
            {
                var paramCount = path.ReadInt32();
                for (int i = 0; i < paramCount; ++i)
                {
                    var name = path.ReadString();
                    var value = path.ReadDouble();
                    var oldValue = path.ReadDouble();
                    var added = path.ReadBoolean();
                    var allowEdit = path.ReadInt32();
                    var parametrName = path.ReadString();
                    var parameter = new CADParameter(name, value, oldValue, added, allowEdit, parametrName);
                    // The indexer replaces a parameter of the same name instead of throwing.
                    this.Parameters[name] = parameter;
                }
                this.bodyLocalIdCounter = path.ReadInt32();
            }
            else if (numberOfInstancesInFile == (int)PropertyToRead.Attributes)
            {
                // This layout has one more boolean per parameter, between the old value and the
                // added flag; it is read and discarded.
                var paramCount = path.ReadInt32();
                for (int i = 0; i < paramCount; ++i)
                {
                    var name = path.ReadString();
                    var value = path.ReadDouble();
                    var oldValue = path.ReadDouble();
                    path.ReadBoolean();
                    var added = path.ReadBoolean();
                    var allowEdit = path.ReadInt32();
                    var parametrName = path.ReadString();
                    var parameter = new CADParameter(name, value, oldValue, added, allowEdit, parametrName);
                    this.Parameters[name] = parameter;
                }
                this.bodyLocalIdCounter = path.ReadInt32();
            }
            else
            {
                // The int just read is not a tag, so it is the body counter itself and the
                // attribute map follows directly.
                this.bodyLocalIdCounter = numberOfInstancesInFile; // Due to legacy files...
            }
            var numAttributes = path.ReadInt32();
            for (int i = 0; i < numAttributes; i++)
            {
                dictBodyUniqueIdToObjectId.Add(path.ReadString(), path.ReadInt32());
            }
            compIdsPersistenceMap.LoadFromStream(path);
            compLocalIdCounter = path.ReadInt32();
            componentPathIdCounter = path.ReadInt32();

            // Each entry is a component path id, a count and that many object ids, matching the
            // nested loop in SaveToStream.
            var numberEntries = path.ReadInt32();
            for (int i = 0; i < numberEntries; i++)
            {
                int pathId = path.ReadInt32();
                var numObjectsIds = path.ReadInt32();
                var objectIds = new List<int>();
                for (int j = 0; j < numObjectsIds; j++)
                {
                    objectIds.Add(path.ReadInt32());
                }
                dictCompPathIdToObjectIds.Add(pathId, objectIds);
            }
            var numberOfBytes = path.ReadInt32();
            var pmdbFileAsBytes = path.ReadBytes(numberOfBytes);
            var tempPMDBFile = Path.Combine(Path.GetTempPath(), "tempPMDB" + Guid.NewGuid().ToString()+".pmdb");
            // File.OpenWrite does not truncate an existing file, so a file already under this name
            // is removed first to keep stale bytes from trailing the database.
            if (File.Exists(tempPMDBFile))
            {
                File.Delete(tempPMDBFile);
            }
            using (var bw = new BinaryWriter(File.OpenWrite(tempPMDBFile)))
            {
                bw.Write(pmdbFileAsBytes);
                bw.Close();
            }
            
            // The part manager loads from a file, so the bytes go to disk first; the file is
            // deleted afterwards.
            WelsaZa.LoadFromFile(tempPMDBFile);

            File.Delete(tempPMDBFile); //Cleaning up temp file.
        }

        // Three main needs of assigning IDs to component 
        // 1) Ids are matched automatically 
        // 2) Need a way of tracking instances
        // 3) Need a way to differentiate between namesakes: Data to files differ only in location of a solid body. Component 1 and 2 in the first file are equivalent to Component 2 and 1 in the second
        // In some scenarios it is impossible to Id them reliably, generate an error if so


        public void LabelEntities(IList data, bool labelEdges, bool appendPartName, string[] partNameOverride = null)
        {
            // Assign a single int for all the solid bodies
            // e.g AssemblyA: Id:1 Body1, Id: 2 Body2
            //     C1: Id:3, Body1, C3: Id:4 Body2
            // First build up list of all paths and components

            var childDataArrays = data.Cast<TranUtil.DataArray>().ToList();

            // Works in two passes: it keys the body collection of each entry that has bodies by
            // that entry's index chain, then gives every body with a UniqueId attribute a
            // persistent integer, and hands both to AssignObjectdIdToComponenet. Every item of
            // data must be a DataArray, as Cast throws otherwise.
            IDictionary<int[], ICollection<ISolidBody>> dictPathToBodies = new Dictionary<int[], ICollection<ISolidBody>>(new PathEqualityComparer());
            var bodies = new List<ISolidBody>();

            for (int i = 0; i < childDataArrays.Count(); i++)
            {
                TranUtil.DataArray curData = childDataArrays[i];
                if (!CollectionHelper.IsEmpty(curData.PartGeometryContainer.Bodies))
                {
                    // The chain starts at the entry itself and follows ParentId until -1; with
                    // entry 0 as root, entry 1 under 0 and entry 2 under 1, entry 2 gets [2,1,0].
                    // Every ParentId chain must end at -1 for this loop to stop.
                    int child = i;
                    IList<int> nodePath = new List<int>();
                    while (child != -1)
                    {
                        nodePath.Add(child);
                        child = childDataArrays[child].ParentId;
                    }

                    // A body object shared by several entries enters this list once, so it gets
                    // one integer below.
                    CollectionHelper.AddUnique(bodies, curData.PartGeometryContainer.Bodies);
                    // Each chain begins with its own entry index, so no two chains are equal and
                    // Add meets no duplicate key.
                    dictPathToBodies.Add(nodePath.Cast<int>().ToArray(), curData.PartGeometryContainer.Bodies);
                }
            }

            var dictSolidBodyToUniquId = new Dictionary<ISolidBody, int>();
            foreach (var body in bodies)
            {
                // Bodies without a UniqueId attribute get no integer and are later left out of
                // their path's characteristic set.
                string bodyId = ((IHasAttributes)body).GetAttribute(AttributeType.UniqueId);
                if (!string.IsNullOrEmpty(bodyId))
                {
                    int bodyLocalId;
                    // A UniqueId seen before, in this or an earlier session, keeps its integer; a
                    // new one takes the counter. If earlier runs gave "a" 0 and "b" 1 and now "b"
                    // and "c" appear, "b" stays 1 and "c" gets 2.
                    if (!dictBodyUniqueIdToObjectId.TryGetValue(bodyId, out bodyLocalId))
                    {
                        bodyLocalId = this.bodyLocalIdCounter++;
                        dictBodyUniqueIdToObjectId.Add(bodyId, bodyLocalId);
                    }
                    dictSolidBodyToUniquId.Add(body, bodyLocalId);
                }
            }

            AssignObjectdIdToComponenet(childDataArrays, dictPathToBodies, dictSolidBodyToUniquId);

        }

        /// <summary>
        /// Matches this import's component sets against the previous ones through the persistence
        /// map and writes the resulting names into the entries' ComponenetUniqueName.
        /// </summary>
        private void AssignObjectdIdToComponenet(IList<TranUtil.DataArray> datas,
                                                IDictionary<int[], ICollection<ISolidBody>> dictPathToBodies,
                                                Dictionary<ISolidBody, int> dictSolidBodyToUniquId)
        {
            IDictionary<int[], ICollection<int>> dictPathToBodyIdInPath = new Dictionary<int[], ICollection<int>>(new PathEqualityComparer());
            IDictionary<int, ICollection<int>> dictCompPathIdToPath = new Dictionary<int, ICollection<int>>();

            // Clears the map's current sets before this import's sets are added.
            compIdsPersistenceMap.Reset();

            foreach (var compPathAndBodies in dictPathToBodies)
            {
                ICollection<int> bodyUniqueIds = new List<int>();
                ICollection<IMonikerHolder> monikerHolders = new List<IMonikerHolder>();
                foreach (var body in compPathAndBodies.Value)
                {
                    int bodyUniqueId;
                    if (dictSolidBodyToUniquId.TryGetValue(body, out bodyUniqueId))
                    {
                        bodyUniqueIds.Add(bodyUniqueId);
                        // Each body integer becomes a moniker with 0 as its second value; together
                        // they form the set that characterises the component.
                        monikerHolders.Add(new DefIdMonikerHolder.DefIdMonikerHolder(bodyUniqueId, 0));
                    }
                }
                dictPathToBodyIdInPath.Add(compPathAndBodies.Key, bodyUniqueIds);

                // Every set gets a fresh component path id from a counter that is saved with the
                // stream, so ids from different imports do not coincide and those stored in
                // dictCompPathIdToObjectIds keep pointing at their own lists.
                var compPathId = componentPathIdCounter++;
                dictCompPathIdToPath.Add(compPathId, compPathAndBodies.Key);
                var defComponentIdMoniker = new DefIdMonikerHolder.DefIdMonikerHolder(compPathId, 0);

                // Now add these paths to persistence map
                compIdsPersistenceMap.AddCharacteristicSet(defComponentIdMoniker, monikerHolders);
            }

            // Every component gets a unique path
            compIdsPersistenceMap.GenerateMapping(false);

            //1) mapped components - corresponds to earlier import
            var mapped = compIdsPersistenceMap.MappedEntities;
            var bodyIdToObjectIdMap = new Dictionary<int, int>();
            foreach (var kvp in mapped)
            {
                // In a mapped pair the key holds this import's component path id and the value the
                // id of the earlier set it matched, under which that import's object ids are
                // stored.
                var persistenceId = kvp.Key.Value;


                var curComponentPath = dictCompPathIdToPath[persistenceId];

                var localId = kvp.Value.Value;

                // The indexer throws if the earlier id has no stored list.
                var bodyIdInThatComponent = dictCompPathIdToObjectIds[localId];

                // This shouldn't be happening
                if (curComponentPath.Count != bodyIdInThatComponent.Count)
                {
                    // Lists of different lengths cannot be paired by position, so this component
                    // contributes no object ids.
                    continue;
                }

                // for each body id in one component, finds its corresponding body id in other component and maps ids of all the bodies together 
                // e.g. cpt 1 b1, b2 and cpt 2 b2,b3, maps obj 10 10 and obj 20 20
                for (int i = 0; i < curComponentPath.Count; i++)
                {
                    // Position i on this path is paired with position i of the stored list, e.g.
                    // path [5,2,0] and stored [10,4,1] give 5 to 10, 2 to 4 and 0 to 1.
                    var bodyUidInInstance = CollectionHelper.GetMemberByIndex(curComponentPath, i);
                    // if it has one, then it is mapped already and no need to update,

                    int objectId;
                    // An entry index shared by several paths, such as a common parent, keeps the
                    // first object id it was given.
                    if (!bodyIdToObjectIdMap.TryGetValue(bodyUidInInstance, out objectId))
                    {
                        var objidForBody = CollectionHelper.GetMemberByIndex(bodyIdInThatComponent, i);
                        bodyIdToObjectIdMap.Add(bodyUidInInstance, objidForBody);
                    }
                }
            }

            //2) unmapped argument components - Just gets a new one 
            var unMapped = compIdsPersistenceMap.UnMappedEntities;
            foreach (var unMap in unMapped)
            {
                // The unmapped value is a component path id from this import; its index chain
                // comes from the local dictionary built above.
                var curComponentPath = dictCompPathIdToPath[unMap.Value];

                ICollection<int> idoffSetCompPath = new List<int>();
                for (int i = 0; i < curComponentPath.Count; i++)
                {
                    var bodyUniqueId = CollectionHelper.GetMemberByIndex(curComponentPath, i);

                    // If it was already mapped to a body from file 1, no need to assign new objectId
                    int objectId;
                    // An index already given an id by a mapped component, or by an earlier
                    // unmapped one in this loop, keeps it; only new indices take the next value of
                    // compLocalIdCounter.
                    if (!bodyIdToObjectIdMap.TryGetValue(bodyUniqueId, out objectId))
                    {
                        //Assign new Ids here (they all use one object Id)
                        objectId = compLocalIdCounter++;
                        bodyIdToObjectIdMap.Add(bodyUniqueId, objectId);
                        idoffSetCompPath.Add(objectId);
                    }
                    else
                    {
                        idoffSetCompPath.Add(objectId);
                    }
                }
                // Storing the list under this path id lets the next import that maps to it reuse
                // the same object ids.
                dictCompPathIdToObjectIds.Add(unMap.Value, idoffSetCompPath);
            }

            // Passes the unmapped sets back to the persistence map after their object ids are
            // stored.
            compIdsPersistenceMap.Update(unMapped);

            foreach (var idpair in bodyIdToObjectIdMap)
            {
                // The keys are entry indices, so each entry on a body path gets "SC:" plus its
                // object id; key 2 with value 7 names datas[2] "SC:7".
                datas[idpair.Key].ComponenetUniqueName = defIdPrefix + idpair.Value;
            }


            // Entries still without a name, those on no body path, are named from their ancestry:
            // their own Name joined by colons with each ancestor's assigned name, or its Name when
            // it has none, e.g. "Bolt:SC:3" for Bolt under an entry named "SC:3".
            var existingCompUid = new Dictionary<string, TranUtil.DataArray>();
            var instanceWarningReported = false;
            foreach (var data in datas)
            {
                StringBuilder compPath = new StringBuilder();

                if (string.IsNullOrEmpty(data.ComponenetUniqueName))
                {
                    // generate name from path
                    var curData = data;
                    compPath.Append(curData.Name);
                    while (curData.ParentId != -1)
                    {
                        curData = datas[curData.ParentId];
                        if (string.IsNullOrEmpty(curData.ComponenetUniqueName))
                        {
                            compPath.Append(@":" + curData.Name);
                        }
                        else
                        {
                            compPath.Append(@":" + curData.ComponenetUniqueName);
                        }
                    }
                    // Two entries giving the same string cannot be told apart; the first keeps the
                    // string, the others stay unnamed, and the error is reported once per call.
                    if (existingCompUid.ContainsKey(compPath.ToString()))
                    {
                        if (!instanceWarningReported)
                        {
                            ((IStatusReporter)Session.Current).ReportError("Unable to uniquely identify components, boundary condition may be lost.");
                            instanceWarningReported = true;
                        }
                    }
                    else
                    {
                        existingCompUid[compPath.ToString()] = data;
                    }
                }
            }
            foreach (var cAndD in existingCompUid)
            {
                var curData = cAndD.Value;
                var path = cAndD.Key;
                // instanceCompMap is saved with the stream, so an ancestry string seen in an
                // earlier import gets its earlier name back.
                if (instanceCompMap.TryGetValue(path, out string cpId))
                {
                    curData.ComponenetUniqueName = cpId;
                }
                else
                {
                    // New strings draw from the same counter as the object ids, so these names do
                    // not coincide with the "SC:" names given above.
                    instanceCompMap[path] = curData.ComponenetUniqueName = defIdPrefix + compLocalIdCounter++;
                }
            }
        }
        
        /// <summary>
        /// The three getters return the UniqueId attribute that LabelEntities also reads; the cast
        /// throws InvalidCastException for an object that does not implement IHasAttributes.
        /// </summary>
        public string GetBodyUniqueName(ISolidBody body)
        {
            return ((IHasAttributes)body).GetAttribute(AttributeType.UniqueId);
        }

        public string GetFaceUniqueName(IFace face)
        {
            return ((IHasAttributes)face).GetAttribute(AttributeType.UniqueId);
        }

        public string GetEdgeUniqueName(IEdge edge)
        {
            return ((IHasAttributes)edge).GetAttribute(AttributeType.UniqueId);
        }


        /// <summary>
        /// Flag shared by all instances; the first constructor sets it to 1 so the resolver is
        /// added once per process.
        /// </summary>
        private static int resolveHandlerAdded;

        /// <summary>
        /// PATH is extended on every construction, while the AssemblyResolve handler is added only
        /// once: Interlocked.Exchange returns the previous flag, so only the first caller sees 0
        /// and goes on.
        /// </summary>
        private void ResolveMissingLibraries()
        {
            Initialize();

            // The resolve handler is registered once per process.
            if (System.Threading.Interlocked.Exchange(ref resolveHandlerAdded, 1) == 1)
            {
                return;
            }

            // Cache of loaded assemblies by full requested name, shared by every call of the
            // handler; ConcurrentDictionary lets those calls run on several threads at once.
            var nameToAssembly = new System.Collections.Concurrent.ConcurrentDictionary<string, Assembly>();
            AppDomain.CurrentDomain.AssemblyResolve += (sender, eventArgs) =>
            {
                string sName = eventArgs.Name;
                var name = new AssemblyName(sName);
                string shortName = name.Name;

                // Interop assemblies are loaded from the aisol bin folder as short name plus
                // ".dll"; if the folder or file is missing the handler returns null and resolution
                // proceeds as it would without it. The folders are read through the instance that
                // added the handler.
                if (shortName.StartsWith(@"Melmedex.Common.Interop"))
                {
                    // check already loaded
                    Assembly result;
                    if (!nameToAssembly.TryGetValue(sName, out result))
                    {
                        if (string.IsNullOrEmpty(AisolFolder))
                        {
                            return null;
                        }
                        var path = Path.Combine(AisolFolder, shortName + @".dll");
                        if (!File.Exists(path))
                        {
                            return null;
                        }
                        result = Assembly.LoadFile(path);

                        nameToAssembly[sName] = result;
                    }

                    return result;
                }
                // Names starting with "Ans." are served only when the requested major and minor
                // numbers equal the build's MelmedexMajor and MelmedexMajorRevision, and are
                // loaded from the framework folder; any mismatch or missing version returns null.
                if (shortName.StartsWith(@"Ans."))
                {
                    // only if it'll help us
                    var version = name.Version;
                    if (version == null || version.Major != BuildVersion.Instance.MelmedexMajor ||
                        version.Minor != BuildVersion.Instance.MelmedexMajorRevision)
                        return null;

                    Trace.WriteLine(@"ResolveMissingLibraries (Melmedex " + BuildVersion.Instance.MelmedexShortVersionString +
                                    @"): " + sName);

                    // check already loaded
                    Assembly result;
                    if (!nameToAssembly.TryGetValue(sName, out result))
                    {
                        if (string.IsNullOrEmpty(FrameworkFolder))
                        {
                            return null;
                        }
                        var path = Path.Combine(FrameworkFolder, shortName + @".dll");
                        if (!File.Exists(path))
                        {
                            return null;
                        }
                        result = Assembly.LoadFile(path);
                        nameToAssembly[sName] = result;
                    }

                    return result;
                }
                // Every other assembly is left to the default resolution.
                return null;
            };
        }

        /// <summary>
        /// Changes the PATH environment variable to include the translator install folder
        /// </summary>
        /// <returns></returns>
        public bool Initialize()
        {
            // Appends the framework and aisol folders, when found, to the process PATH so Windows
            // can find native libraries in them; the Contains check keeps a folder from being
            // added twice. The result is always true.
            string path = Environment.GetEnvironmentVariable("PATH");
            string frameworkFolder = FrameworkFolder;
            if (!string.IsNullOrEmpty(frameworkFolder) && !path.Contains(frameworkFolder))
            {
                path += (@";" + frameworkFolder);
            }

            string aisolFolder = AisolFolder;
            if (!string.IsNullOrEmpty(aisolFolder) && !path.Contains(aisolFolder))
            {
                path += (@";" + aisolFolder);
            }
            Environment.SetEnvironmentVariable("PATH", path);
            return true;
        }
        /// <summary>
        /// Cached install folder, filled from BuildVersion on first use.
        /// </summary>
        protected string _MelmedexInstallDir = null;

        /// <summary>
        /// Location of the Melmedex binaries. e.g. "C:\\Program Files\\MELMEDEX Inc\\MELMEDEX Student\\v121\\"
        /// </summary>
        private string MELMEDEXInstallDir
        {
            get
            {
                // A non-empty cached folder is returned without asking BuildVersion again; an
                // empty AWPRoot is stored but looked up again on the next call.
                if (!string.IsNullOrEmpty(this._MelmedexInstallDir))
                {
                    return this._MelmedexInstallDir;
                }

                // default: AWP_ROOT211
                BuildVersion build = BuildVersion.Instance;
                this._MelmedexInstallDir = build.AWPRoot;

                if (!string.IsNullOrEmpty(this._MelmedexInstallDir))
                {
                    return this._MelmedexInstallDir;
                }

                return null;
            }

        }

        /// <summary>
        /// Framework\bin\Win64 under the install folder, or null when there is no install folder or
        /// the directory does not exist; it is checked on every access.
        /// </summary>
        private string FrameworkFolder
        {
            get
            {
                if (string.IsNullOrEmpty(MELMEDEXInstallDir))
                {
                    return null;
                }
                var r64Folder = Path.Combine(MELMEDEXInstallDir, @"Framework\bin\Win64");
                if (!Directory.Exists(r64Folder))
                {
                    return null;
                }
                return r64Folder;
            }
        }

        /// <summary>
        /// aisol\bin\winx64 under the install folder, with the same null rules as FrameworkFolder.
        /// </summary>
        private string AisolFolder
        {
            get
            {
                if (string.IsNullOrEmpty(MELMEDEXInstallDir))
                {
                    return null;
                }
                var aiSolFolder = Path.Combine(MELMEDEXInstallDir, @"aisol\bin\winx64");
                if (!Directory.Exists(aiSolFolder))
                {
                    return null;
                }
                return aiSolFolder;
            }
        }


        /// <summary>
        /// Set once in the constructor as a SortedList, so SaveToStream writes the parameters in
        /// name order.
        /// </summary>
        public IDictionary<string, Translator.ICADParameter> Parameters { get; }
        public string UpdateError { get; set; }
    }

    /// <summary>
    /// Parameters are also written field by field in WelsaZaLabeler.SaveToStream, so any new
    /// field needs handling there.
    /// </summary>
    [Serializable]
    public class CADParameter : ICADParameter
    {
        /// <summary>
        /// Builds from a part manager parameter: Value is parsed from the value's text only for
        /// numeric types and otherwise stays 0, OldValue starts equal to Value, and ParameterName
        /// is empty, so Refresh does nothing for it.
        /// </summary>
        public CADParameter(IPmParameter parameter, string name)
        {
            Name = name;
            if (ScriptHelper.IsNumericType(parameter.Value.GetType()))
            {
                Value = double.Parse(parameter.Value.ToString());
            }
            AllowEdit = parameter.AllowEdit;
            ParameterName = string.Empty;
            OldValue = Value;

        }

        /// <summary>
        /// Used by LoadFromStream, taking the six saved fields as they are.
        /// </summary>
        public CADParameter(string name, double value, double oldValue, bool isAdded, int allowEdit, string parameterName)
        {
            Name = name;
            Value = value;
            Added = isAdded;
            AllowEdit = allowEdit;
            ParameterName = parameterName;
            OldValue = oldValue;
        }
        public double OldValue { get; set; }
        public bool Added { get; set; }

        public double Value { get; set; }
        public string Name { get; set; }
        public int AllowEdit { get; set; }
        public string ParameterName { get; set; }

        public event EventHandler ValueUpdated;

        /// <summary>
        /// Re-evaluates the scripting expression named by ParameterName in the feature-track
        /// context and stores the result as Value when it runs and parses as a double. Any missing
        /// link, whether no name, no manager, no matching block or no expression, leaves Value
        /// unchanged; OldValue is never touched and ValueUpdated is not raised.
        /// </summary>
        public void Refresh()
        {
            if (string.IsNullOrEmpty(this.ParameterName))
                return;
            var blockManager = Session.Current.ScriptingContext?.FeatureTrackEnvironment?.FeatureTrackManager;
            if (blockManager == null)
                return;
            var block = blockManager.ReplayParameters.FirstOrDefault(b => b.__Name == this.ParameterName) as OblaLio.Scripting.IExpressionBlock;
            if (block?.__Parameter?.Parameter?.Value == null)
                return;
            object result;
            if (block.__Parameter.Parameter.Value.TryRun(
                    Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackContext,
                    out result) && double.TryParse(result.ToString(), out double res))
            {
                Value = res;
            }
        }

        /// <summary>
        /// Re-reads a part manager parameter: Name and AllowEdit are always overwritten, and for
        /// numeric values both Value and OldValue take the new number. ValueUpdated is raised only
        /// when that number differs from the previous Value beyond Accuracy.EqualDoubles, e.g. 2.0
        /// to 2.5 raises it and 2.0 to 2.0 does not. The result is true in every case.
        /// </summary>
        public bool Update(IPmParameter parameter, string name, bool force)
        {
            Name = name;

            var oldValue = Value;
            if (ScriptHelper.IsNumericType(parameter.Value.GetType()))
            {
                Value = double.Parse(parameter.Value.ToString());
                OldValue = Value;
            }
            AllowEdit = parameter.AllowEdit;

            if (!Accuracy.EqualDoubles(oldValue, Value))
            {
                ValueUpdated?.Invoke(this, EventArgs.Empty);
            }

            return true;
        }
    }
}
