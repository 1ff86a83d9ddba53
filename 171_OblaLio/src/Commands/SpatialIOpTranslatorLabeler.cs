/*
 * Gives bodies, faces and component paths of translated part data numeric ids, and reuses the ids
 * already recorded for names or matching face and body sets. LabelEntities first prefixes part
 * names onto face and edge names. It then numbers named faces, keeps ids for named bodies, and
 * matches the other bodies through a persistence map keyed by their face-id sets. It passes the
 * resulting body ids to AssignObjectdIdToComponenet, which does the same for component paths and
 * writes "SC:" names onto the data items. The counters, dictionaries and both maps live across
 * calls and are saved and loaded as one binary block, which must be read in the order it was
 * written.
 */
namespace OblaLio.Commands
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using OblaLio;
    using OblaLio.Collections;
    using OblaLio.DefIdPersistenceMap;
    using OblaLio.DefIdMonikerHolder;
    using OblaLio.Modeler;
    using OblaLio.PersistenceMapInterfaces;
    using OblaLio.Translator;
    using OblaLio.TranslatorUtilities;

    public class SpatialIOpTranslatorLabeler : OblaLio.ITranslatorLabeler, IParameterTracker, ICommandBinaryData, IHasWorkbenchSettings
    {
        /// <summary>
        /// Maps a body's name attribute to the id it was given. It is filled only when every body
        /// is an IStrideBody, and it is kept across calls so a body with the same name gets its old
        /// id again.
        /// </summary>
        IDictionary<string, int> dictBodyUniqueIdToObjectId = new Dictionary<string, int>();
        /// <summary>
        /// Maps a face name attribute to its face id, and keeps that id across calls.
        /// </summary>
        IDictionary<string, int> dictFaceUniqueIdToObjectId = new Dictionary<string, int>();
        IPersistenceMap bodyNamePersistenceMap = new DefIdPersistenceMap();
        IPersistenceMap compIdsPersistenceMap = new DefIdPersistenceMap();
        /// <summary>
        /// Maps a component-path id to one object id per element of that path, in the same order as
        /// the path.
        /// </summary>
        IDictionary<int, ICollection<int>> dictCompPathIdToObjectIds = new Dictionary<int, ICollection<int>>();

        public IDictionary<string, ICADParameter> Parameters { get; } = new Dictionary<string, ICADParameter>();

        /// <summary>
        /// The counters hold the next free id in each sequence. They only grow and are saved, so an
        /// id is not handed out twice after a reload.
        /// </summary>
        int bodyLocalIdCounter;
        int faceLocalIdCounter;
        int compLocalIdCounter;
        int componentPathIdCounter;

        public OblaLio.TranslatorLabelerType LabelerType => OblaLio.TranslatorLabelerType.Labeler;

        public bool HasData { get; private set; }

        public string FilePersistenceId { get; set; }

        /// <summary>
        /// SaveToStream writes the fields in the exact order that LoadFromStream reads them back.
        /// </summary>
        public void SaveToStream(BinaryWriter path)
        {
            // The -1 marker and the body dictionary are written only when that dictionary has
            // entries. Otherwise the stream starts straight with the body counter, which
            // LoadFromStream tells apart by checking for -1.
            if (dictBodyUniqueIdToObjectId.Count > 0)
            {
                path.Write(-1);
                path.Write(dictBodyUniqueIdToObjectId.Count);
                foreach (var pair in dictBodyUniqueIdToObjectId)
                {
                    path.Write(pair.Key);
                    path.Write(pair.Value);
                }
            }

            path.Write(bodyLocalIdCounter);
            path.Write(faceLocalIdCounter);

            path.Write(dictFaceUniqueIdToObjectId.Count);
            foreach (var pair in dictFaceUniqueIdToObjectId)
            {
                path.Write(pair.Key);
                path.Write(pair.Value);
            }

            // Each persistence map writes its own block here, between the face table and the
            // component counters.
            bodyNamePersistenceMap.SaveToStream(path);
            compIdsPersistenceMap.SaveToStream(path);

            path.Write(compLocalIdCounter);
            path.Write(componentPathIdCounter);

            path.Write(dictCompPathIdToObjectIds.Count);
            foreach (var pair in dictCompPathIdToObjectIds)
            {
                path.Write(pair.Key);
                path.Write(pair.Value.Count);
                foreach (var value in pair.Value)
                {
                    path.Write(value);
                }
            }
        }

        /// <summary>
        /// Entries are added with Add to the existing dictionaries, so a key already present, or
        /// repeated in the stream, throws.
        /// </summary>
        public void LoadFromStream(BinaryReader path)
        {
            bodyLocalIdCounter = path.ReadInt32();
            // If the first int is -1, it is the marker from SaveToStream: the body table follows,
            // and only then the real body counter.
            if (bodyLocalIdCounter == -1)
            {
                var customDataCount = path.ReadInt32();
                for (var i = 0; i < customDataCount; i++)
                {
                    dictBodyUniqueIdToObjectId.Add(path.ReadString(), path.ReadInt32());
                }
                bodyLocalIdCounter = path.ReadInt32();
            }

            faceLocalIdCounter = path.ReadInt32();
            {
                var faceCustomDataCount = path.ReadInt32();
                for (var i = 0; i < faceCustomDataCount; i++)
                {
                    dictFaceUniqueIdToObjectId.Add(path.ReadString(), path.ReadInt32());
                }
            }

            bodyNamePersistenceMap.LoadFromStream(path);
            compIdsPersistenceMap.LoadFromStream(path);

            compLocalIdCounter = path.ReadInt32();
            componentPathIdCounter = path.ReadInt32();

            {
                var compPathIdsCount = path.ReadInt32();
                for (var i = 0; i < compPathIdsCount; i++)
                {
                    // Each record is a path id, an element count, then that many object ids.
                    var key = path.ReadInt32();
                    var value = path.ReadInt32();
                    var values = new List<int>();
                    for (var j = 0; j < value; j++)
                    {
                        values.Add(path.ReadInt32());
                    }
                    dictCompPathIdToObjectIds.Add(key, values);
                }
            }
        }

        /// <summary>
        /// Each item's ParentId indexes into the same list, and -1 marks a root. When
        /// partNameOverride is given, it is indexed by item position, so it needs an entry for each
        /// item that has bodies.
        /// </summary>
        public void LabelEntities(IList data, bool labelEdges, bool appendPartName, string[] partNameOverride = null)
        {
            var dataItems = data.Cast<TranUtil.DataArray>().ToList();

            var dictPathToBodies = new Dictionary<int[], ICollection<ISolidBody>>(new PathEqualityComparer());
            var uniqueSolidBody = new List<ISolidBody>();
            for (int i = 0; i < dataItems.Count(); i++)
            {
                var dataItem = dataItems[i];
                if (!dataItem.PartGeometryContainer.Bodies.IsEmpty())
                {
                    var bodies = dataItem.PartGeometryContainer.Bodies;

                    if (appendPartName || partNameOverride != null)
                    {
                        // Example: when appendPartName is set, labelEdges is not, the item is
                        // named "Bolt" and its parent "Asm" is a root, partName becomes "BoltAsm"
                        // and face "F1" becomes "BoltAsmF1".
                        var partName = appendPartName ? dataItem.Name : string.Empty;
                        if (partNameOverride != null)
                        {
                            partName = partNameOverride[i];
                        }
                        if (!labelEdges && appendPartName)
                        {
                            int parentId = dataItem.ParentId;
                            while (parentId != -1)
                            {
                                partName += dataItems[parentId].Name;
                                parentId = dataItems[parentId].ParentId;
                            }
                        }

                        foreach (ISolidBody body in bodies)
                        {
                            // Only faces that already carry a name attribute are prefixed; unnamed
                            // faces stay unnamed.
                            foreach (IFace face in ((IBodyWithFacesInternal) body).Faces.Where((f) => !string.IsNullOrEmpty((f).GetAttribute(AttributeType.CmFaceName))))
                            {
                                ((IHasAttributes) face).SetAttribute(AttributeType.CmFaceName, partName + ((IHasAttributes) face).GetAttribute(AttributeType.CmFaceName));
                            }

                            if (labelEdges)
                            {
                                foreach (IEdge edge in ((IBodyWithEdgesInternal) body).Edges.Where((e) => !string.IsNullOrEmpty((e).GetAttribute(AttributeType.CmFaceName))))
                                {
                                    ((IHasAttributes) edge).SetAttribute(AttributeType.CmFaceName, partName + ((IHasAttributes) edge).GetAttribute(AttributeType.CmFaceName));
                                }
                            }
                        }
                    }

                    // Builds the path from this item up to its root, for example [3, 1] when item
                    // 3's parent is 1 and 1 is a root. This array keys the item's bodies.
                    int itemId = i;
                    IList<int> path = new List<int>();
                    while (itemId != -1)
                    {
                        path.Add(itemId);
                        itemId = dataItems[itemId].ParentId;
                    }
                    // AddUnique keeps a body shared by several items from being labelled twice.
                    uniqueSolidBody.AddUnique(dataItem.PartGeometryContainer.Bodies);
                    dictPathToBodies.Add(path.Cast<int>().ToArray(), dataItem.PartGeometryContainer.Bodies);
                }
            }
            // The map is cleared before this call's characteristic sets are added.
            bodyNamePersistenceMap.Reset();

            var hashPreserverBodies = new HashSet<ISolidBody>();
            var dictSolidBodyToUniquId = new Dictionary<ISolidBody, int>();
            // Named bodies keep name-based ids only when every body is an IStrideBody. For an
            // empty list, All returns true and the loop does nothing.
            if (uniqueSolidBody.All((b) => b is IStrideBody))
            {
                foreach (ISolidBody body in uniqueSolidBody)
                {
                    var bodyUniqueName = body.GetAttribute(AttributeType.CmFaceName);
                    if (!string.IsNullOrEmpty(bodyUniqueName))
                    {
                        // A name seen before gets its earlier id back; a new name takes the next
                        // counter value.
                        if (!dictBodyUniqueIdToObjectId.TryGetValue(bodyUniqueName, out var labeledBodyId))
                        {
                            labeledBodyId = bodyLocalIdCounter++;
                            dictBodyUniqueIdToObjectId[bodyUniqueName] = labeledBodyId;
                        }

                        hashPreserverBodies.Add(body);

                        // The body's name attribute is replaced by "SC:" plus its id. It is also
                        // added to hashPreserverBodies so it skips the persistence-map step below.
                        body.SetAttribute(AttributeType.CmFaceName, "SC:" + labeledBodyId);
                        dictSolidBodyToUniquId[body] = labeledBodyId;
                    }
                }
            }

            var dictNewBodiesToCreateMap = new Dictionary<IMonikerHolder, ISolidBody>();
            foreach (ISolidBody body in uniqueSolidBody)
            {
                // A body's characteristic is the set of ids of its named faces. The persistence
                // map compares these sets to recognise the body.
                ICollection<IMonikerHolder> characteristic = new List<IMonikerHolder>();
                foreach (IFace face in ((IBodyWithFacesInternal) body).Faces)
                {
                    var faceUniqieName = face.GetAttribute(AttributeType.CmFaceName);
                    if (!string.IsNullOrEmpty(faceUniqieName))
                    {
                        if (!dictFaceUniqueIdToObjectId.TryGetValue(faceUniqieName, out var faceId))
                        {
                            faceId = faceLocalIdCounter++;
                            dictFaceUniqueIdToObjectId.Add(faceUniqieName, faceId);
                        }

                        characteristic.Add(new DefIdMonikerHolder(faceId));
                        HasData = true;
                    }
                }

                if (!hashPreserverBodies.Contains(body))
                {
                    // Each remaining body gets a provisional id from the body counter as its
                    // moniker, which it keeps if the map finds no match.
                    var monikerholder = new DefIdMonikerHolder(bodyLocalIdCounter++);
                    bodyNamePersistenceMap.AddCharacteristicSet(monikerholder, characteristic);
                    dictNewBodiesToCreateMap.Add(monikerholder, body);
                }
            }

            bodyNamePersistenceMap.GenerateMapping();

            // For a matched body, pair.Value holds the earlier entity, and that entity's id
            // becomes the body's id.
            foreach (var pair in bodyNamePersistenceMap.MappedEntities)
            {
                var body = dictNewBodiesToCreateMap[pair.Key];
                var id = pair.Value.Value;
                var bodyUniqueName = "SC:" + id;
                body.SetAttribute(AttributeType.CmFaceName, bodyUniqueName);
                dictSolidBodyToUniquId.Add(body, id);
            }
            var unmappedEntities = bodyNamePersistenceMap.UnMappedEntities;
            // A body with no match keeps the provisional id taken at the moniker step.
            foreach (var unmappedEntity in unmappedEntities)
            {
                var body = dictNewBodiesToCreateMap[unmappedEntity];
                var id = unmappedEntity.Value;
                var bodyUniqueName = "SC:" + id;
                body.SetAttribute(AttributeType.CmFaceName, bodyUniqueName);
                dictSolidBodyToUniquId.Add(body, id);
            }

            bodyNamePersistenceMap.Update(unmappedEntities);

            // Every body in dictPathToBodies needs an entry in dictSolidBodyToUniquId, because
            // AssignObjectdIdToComponenet indexes it without checking.
            AssignObjectdIdToComponenet(dataItems, dictPathToBodies, dictSolidBodyToUniquId);
        }

        /// <summary>
        /// Does for components what LabelEntities does for bodies. Each path is described by the
        /// set of its body ids, matched against earlier paths, and each item index gets an object
        /// id written as "SC:" plus that id.
        /// </summary>
        private void AssignObjectdIdToComponenet(IList<TranUtil.DataArray> datas, IDictionary<int[], ICollection<ISolidBody>> dictPathToBodies, Dictionary<ISolidBody, int> dictSolidBodyToUniquId)
        {
            var dictPathToBodiesIds = new Dictionary<int[], ICollection<int>>(new PathEqualityComparer());
            var dictCompPathIdToPath = new Dictionary<int, ICollection<int>>();

            compIdsPersistenceMap.Reset();
            foreach (var keyValuePair in dictPathToBodies)
            {
                ICollection<int> bodyIds = new List<int>();
                ICollection<IMonikerHolder> characteristic = new List<IMonikerHolder>();
                foreach (var sldBody in keyValuePair.Value)
                {
                    var bodyId = dictSolidBodyToUniquId[sldBody];
                    bodyIds.Add(bodyId);
                    characteristic.Add(new DefIdMonikerHolder(bodyId));
                }

                dictPathToBodiesIds.Add(keyValuePair.Key, bodyIds);

                // Every path gets a fresh path id on each call, so a matched earlier path is
                // recognised by the map rather than by this number.
                var compPathId = componentPathIdCounter++;
                dictCompPathIdToPath.Add(compPathId, keyValuePair.Key);
                var monikerholder = new DefIdMonikerHolder(compPathId);
                compIdsPersistenceMap.AddCharacteristicSet(monikerholder, characteristic);
            }

            compIdsPersistenceMap.GenerateMapping();

            var mappedEntities = compIdsPersistenceMap.MappedEntities;
            var newCompPathIdToObjectId = new Dictionary<int, int>();

            foreach (var mappedEntity in mappedEntities)
            {
                // Key is this call's path id and Value is the earlier one, whose stored object ids
                // are reused element by element.
                var path = dictCompPathIdToPath[mappedEntity.Key.Value];
                var objectIds = dictCompPathIdToObjectIds[mappedEntity.Value.Value];

                // Ids are copied only when the two paths have the same length. The first mapping
                // that reaches an item index decides its id.
                if (path.Count == objectIds.Count)
                {
                    for (var i = 0; i < path.Count; i++)
                    {
                        if (!newCompPathIdToObjectId.TryGetValue(path.GetMemberByIndex(i), out var objId))
                        {
                            newCompPathIdToObjectId.Add(path.GetMemberByIndex(i), objectIds.GetMemberByIndex(i));
                        }
                    }
                }
            }

            var unMappedEntities = compIdsPersistenceMap.UnMappedEntities;

            foreach (var unMappedEntity in unMappedEntities)
            {
                var path = dictCompPathIdToPath[unMappedEntity.Value];
                var newObjectIds = new List<int>();

                // An item that already has an id keeps it, and any other item takes the next
                // component counter value. Example: for path [3, 1], where item 1 already holds 7
                // and the counter is 12, the ids are [12, 7].
                for (var i = 0; i < path.Count; i++)
                {
                    if (!newCompPathIdToObjectId.TryGetValue(path.GetMemberByIndex(i), out var newObjectId))
                    {
                        newObjectId = compLocalIdCounter++;
                        newCompPathIdToObjectId.Add(path.GetMemberByIndex(i), newObjectId);
                        newObjectIds.Add(newObjectId);
                    }
                    else
                    {
                        newObjectIds.Add(newObjectId);
                    }
                }

                // The ids are stored under this call's path id, so a later call can reuse them
                // when it matches this path.
                dictCompPathIdToObjectIds.Add(unMappedEntity.Value, newObjectIds);
            }

            compIdsPersistenceMap.Update(unMappedEntities);


            foreach (var keyValuePair in newCompPathIdToObjectId)
            {
                // Keys are item indexes, so each data item gets one component name.
                datas[keyValuePair.Key].ComponenetUniqueName = "SC:" + keyValuePair.Value;
            }
        }

        public string GetBodyUniqueName(ISolidBody body)
        {
            return body.GetAttribute(AttributeType.CmFaceName);
        }

        public string GetFaceUniqueName(IFace face)
        {
            return face.GetAttribute(AttributeType.CmFaceName);
        }

        public string GetEdgeUniqueName(IEdge edge)
        {
            return edge.GetAttribute(AttributeType.CmFaceName);
        }

        /// <summary>
        /// Compares paths element by element. The XOR hash ignores order, so [3, 1] and [1, 3] hash
        /// alike, but Equals still tells them apart.
        /// </summary>
        private class PathEqualityComparer : IEqualityComparer<int[]>
        {
            public bool Equals(int[] x, int[] y)
            {
                if (x.Length != y.Length)
                {
                    return false;
                }
                for (uint i = 0; i < x.Length; i++)
                {
                    if (x[i] != y[i])
                    {
                        return false;
                    }

                }
                return true;
            }

            public int GetHashCode(int[] obj)
            {
                var hash = 1;
                for (var i = 0; i < obj.Length; i++)
                {
                    hash = obj[i] ^ hash;
                }
                return hash;
            }
        }

        public WorkbenchSettings Settings { get; set; }

        public string UpdateError { get; set; }

        public bool ForceUpdate { get; set; }

        public bool UpdateParameters { get; set; } = true;
    }
}
