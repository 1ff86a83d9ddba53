/*
 * Keeps stable ObjectIds for the components, bodies, faces and edges of one imported file, keyed
 * by the unique names a TranslatorLabeler gives them, so an unchanged name gets the same id again
 * on each re-import. AssignObjectIdsToEntities labels the translated data, then reuses or creates
 * ids in four maps, and GetBodyObjectId, GetFaceObjectId and GetEdgeObjectId read them back later.
 * SaveToStream and LoadFromStream write and read the maps, the root and last ids and the labeler
 * in one fixed order, and the ISerializable members wrap that same format in a byte array. The
 * parameter, update and settings members pass through to the labeler when it implements the
 * matching interface.
 */
using System;
using System.Collections.Generic;
using System.IO;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.Translator;

namespace OblaLio.Commands
{
    using System.Linq;
    using System.Runtime.Serialization;
    using PersistenceMapInterfaces;
    using TranslatorUtilities;

    [Serializable]
    public partial class ImportFilePersistenceData : ICommandBinaryData, ISerializable,
        IParameterTracker
    {
        /// <summary>
        /// Each map goes from a unique name made by TranslatorLabeler to the ObjectId handed out
        /// for it; the code here only adds entries and never removes them.
        /// </summary>
        readonly IDictionary<string, ObjectId> dictCompUniqueIdToObjectId;
        readonly IDictionary<string, ObjectId> dictBodyUniqueIdToObjectId;
        readonly IDictionary<string, ObjectId> dictFaceUniqueIdToObjectId;
        readonly IDictionary<string, ObjectId> dictEdgeUniqueIdToObjectId;
        /// <summary>
        /// The last id created by AssignObjectIdsToEntities; the next call passes it to
        /// objectIdReserver before it creates any new id. It is saved and loaded with the maps.
        /// </summary>
        ObjectId lastDocumentObjectId;

        /// <summary>
        /// Created by the first AssignObjectIdsToEntities that finds it empty, then kept on later
        /// calls and through save and load.
        /// </summary>
        public ObjectId RootComponentId { get; private set; }

        public ITranslatorLabeler TranslatorLabeler { get; set; }

        public bool UpdateParameters
        {
            // Without a labeler that implements IParameterTracker this reads true, and the setter
            // drops the value.
            get { return (TranslatorLabeler as IParameterTracker)?.UpdateParameters ?? true; }
            set
            {
                if (TranslatorLabeler is IParameterTracker component)
                    component.UpdateParameters = value;
            }
        }

        /// <summary>
        /// The file that this content is loaded from
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Persistence Id of this data.
        /// </summary>
        public string FilePersistenceId { get; set; }

        /// <summary>
        /// Empty maps for the file the content is loaded from; ids come with the first import.
        /// </summary>
        public ImportFilePersistenceData(string fileName)
        {
            // The maps are only created here; the deserializing constructor chains to this one so
            // that they exist before LoadFromStream adds to them.
            dictCompUniqueIdToObjectId = new Dictionary<string, ObjectId>();
            dictBodyUniqueIdToObjectId = new Dictionary<string, ObjectId>();
            dictFaceUniqueIdToObjectId = new Dictionary<string, ObjectId>();
            dictEdgeUniqueIdToObjectId = new Dictionary<string, ObjectId>();
            FileName = fileName;
        }

        /// <summary>
        /// Reads back what GetObjectData stores: the stream format under "thisByte".
        /// </summary>
        protected ImportFilePersistenceData(SerializationInfo info, StreamingContext context)
            : this((string)null)
        {
            byte[] data = (byte[])info.GetValue("thisByte", typeof(byte[]));
            using (MemoryStream stream = new MemoryStream(data))
            {
                // FileName stays null from the chained constructor unless the stream starts with
                // the -2 marker; the UTF8 encoding matches the writer in GetObjectData.
                LoadFromStream(new BinaryReader(stream, System.Text.Encoding.UTF8));
            }
        }

        public static ImportFilePersistenceData CreatePersistenceData(string fileName)
        {
            return new ImportFilePersistenceData(fileName);
        }

        /// <summary>
        /// Writes, in order: an optional -2 and FileName, then the component, body, face and edge
        /// maps (each a count, then for each entry the key, VersionIndex and Value as Int32), the
        /// root id, the last document id, and the labeler type followed by the labeler's own data.
        /// LoadFromStream reads the same order, so the two must change together.
        /// </summary>
        public void SaveToStream(BinaryWriter path)
        {
            if (!string.IsNullOrEmpty(FileName))
            {
                // Written only for a non-empty FileName; a map count is never negative, so a
                // leading -2 cannot be taken for one. Example: FileName "a.stp" with one component
                // writes -2, "a.stp", 1, then that entry.
                path.Write(-2); // invalid ObjectId value
                path.Write(FileName);
            }
            path.Write(dictCompUniqueIdToObjectId.Count);
            foreach (var item in dictCompUniqueIdToObjectId)
            {
                path.Write(item.Key);
                path.Write(item.Value.VersionIndex);
                path.Write((Int32)item.Value.Value);
            }
            path.Write(dictBodyUniqueIdToObjectId.Count);
            foreach (var item in dictBodyUniqueIdToObjectId)
            {
                path.Write(item.Key);
                path.Write(item.Value.VersionIndex);
                path.Write((Int32)item.Value.Value);
            }
            path.Write(dictFaceUniqueIdToObjectId.Count);
            foreach (var item in dictFaceUniqueIdToObjectId)
            {
                path.Write(item.Key);
                path.Write(item.Value.VersionIndex);
                path.Write((Int32)item.Value.Value);
            }
            path.Write(dictEdgeUniqueIdToObjectId.Count);
            foreach (var item in dictEdgeUniqueIdToObjectId)
            {
                path.Write(item.Key);
                path.Write(item.Value.VersionIndex);
                path.Write((Int32)item.Value.Value);
            }
            path.Write(RootComponentId.VersionIndex);
            path.Write((Int32)RootComponentId.Value);
            path.Write(lastDocumentObjectId.VersionIndex);
            path.Write((Int32)lastDocumentObjectId.Value);

            if (TranslatorLabeler != null)
            {
                path.Write((int)TranslatorLabeler.LabelerType);
                TranslatorLabeler.SaveToStream(path);
            }
            else
            {
                // None is written with no labeler data after it, and LoadFromStream reads that as
                // no labeler.
                path.Write((int)TranslatorLabelerType.None);
            }
        }

        /// <summary>
        /// Any exception while reading, such as a duplicate key in Add, an unknown labeler type or
        /// the end of the stream, is caught below and ends loading, and the entries already added
        /// are kept.
        /// </summary>
        public void LoadFromStream(BinaryReader path)
        {
            try
            {
                var size = path.ReadInt32();
                if (size == -2) // invalid ObjectId
                {
                    FileName = path.ReadString();
                    size = path.ReadInt32();
                }
                // A negative component count ends reading here, so the body, face and edge maps,
                // root id, last document id and labeler are not read for such data.
                if (size < 0) return;

                for (int i = 0; i < size; i++)
                {
                    // C# evaluates the two ReadInt32 arguments left to right, so the first int
                    // read, the one written as VersionIndex, is the first constructor argument.
                    dictCompUniqueIdToObjectId.Add(path.ReadString()
                        , new ObjectId(path.ReadInt32(), path.ReadInt32()));
                }

                size = path.ReadInt32();
                for (int i = 0; i < size; i++)
                {
                    dictBodyUniqueIdToObjectId.Add(path.ReadString()
                        , new ObjectId(path.ReadInt32(), path.ReadInt32()));
                }

                size = path.ReadInt32();
                for (int i = 0; i < size; i++)
                {
                    dictFaceUniqueIdToObjectId.Add(path.ReadString()
                        , new ObjectId(path.ReadInt32(), path.ReadInt32()));
                }

                size = path.ReadInt32();
                for (int i = 0; i < size; i++)
                {
                    dictEdgeUniqueIdToObjectId.Add(path.ReadString()
                        , new ObjectId(path.ReadInt32(), path.ReadInt32()));
                }

                RootComponentId = new ObjectId(path.ReadInt32(), path.ReadInt32());
                lastDocumentObjectId = new ObjectId(path.ReadInt32(), path.ReadInt32());

                // Read after both ids, as SaveToStream writes it; the labeler is created empty
                // here and then fills itself from the rest of the stream.
                var type = (TranslatorLabelerType)path.ReadInt32();
                switch (type)
                {
                    case TranslatorLabelerType.WelsaZaLabeler:
                        TranslatorLabeler = new WelsaZaLabeler();
                        break;
                    case TranslatorLabelerType.SpatialIOpTranslatorLabeler:
                        TranslatorLabeler = new SpatialIOpTranslatorLabeler();
                        break;
                    case TranslatorLabelerType.None:
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                TranslatorLabeler?.LoadFromStream(path); // AAD cannot open files saved from SCDS2016P1 if we dont try-catch everything.
            }
            catch
            {
            }
        }

        /// <summary>
        /// Does nothing without a labeler. An id already held for a unique name is reused, so
        /// re-importing a file with unchanged names gives the old ids, and a name not seen before
        /// gets a fresh id from ObjectIdCreator. Only the component ids are written back into the
        /// data entries; body, face and edge ids stay in the maps for the Get*ObjectId methods.
        /// </summary>
        public void AssignObjectIdsToEntities(
            IList<TranUtil.DataArray> datas,
            bool appendPartNameForPName,
            GetNewObjectId ObjectIdCreator,
            TryBumpingObjectId objectIdReserver)
        {
            if (TranslatorLabeler == null)
                return;

            // Skipped while no last id has been created or loaded yet.
            if (!lastDocumentObjectId.IsEmpty)
            {
                objectIdReserver(lastDocumentObjectId);
            }

            // Labeling (edges too) must happen before the lookups below, because the Get*UniqueName calls rely
            // on the labels it sets.
            TranslatorLabeler.LabelEntities((System.Collections.IList)datas, true, appendPartNameForPName);

            // The bodies of all data entries are gathered first, so the edge, face and body loops
            // below run only after every component has its id.
            var modelerBodies = new Collections.Set<ISolidBody>();

            // Assign Object ids to all components
            for (int i = 0; i < datas.Count(); i++)
            {
                var data = datas[i];
                var compUniqueName = data.ComponenetUniqueName;

                // An entry without a component unique name keeps its ComponenetObjectId unchanged
                // but still adds its bodies.
                if (!string.IsNullOrEmpty(compUniqueName))
                {
                    ObjectId objectId;
                    if (!dictCompUniqueIdToObjectId.TryGetValue(compUniqueName, out objectId))
                    {
                        objectId = ObjectIdCreator();
                        dictCompUniqueIdToObjectId.Add(compUniqueName, objectId);
                    }
                    data.ComponenetObjectId = objectId;
                }

                modelerBodies.AddRange(data.PartGeometryContainer.Bodies);
            }

            foreach (var modelerBody in modelerBodies)
            {
                // Assign Edge Ids
                foreach (var edge in modelerBody.Edges)
                {
                    // An edge or face the labeler gives no name gets no id, and the matching
                    // Get*ObjectId later returns Empty for it.
                    string edgeUniqueName = TranslatorLabeler.GetEdgeUniqueName(edge);
                    if (!string.IsNullOrEmpty(edgeUniqueName))
                    {
                        ObjectId objectId;
                        if (!dictEdgeUniqueIdToObjectId.TryGetValue(edgeUniqueName, out objectId))
                        {
                            objectId = ObjectIdCreator();
                            dictEdgeUniqueIdToObjectId.Add(edgeUniqueName, objectId);
                        }
                    }
                }

                // Assign Face Ids
                foreach (var face in modelerBody.Faces)
                {
                    string faceUniqueName = TranslatorLabeler.GetFaceUniqueName(face);
                    if (!string.IsNullOrEmpty(faceUniqueName))
                    {
                        ObjectId objectId;
                        if (!dictFaceUniqueIdToObjectId.TryGetValue(faceUniqueName, out objectId))
                        {
                            objectId = ObjectIdCreator();
                            dictFaceUniqueIdToObjectId.Add(faceUniqueName, objectId);
                        }
                    }
                }

                // Assign Body Ids
                {
                    string bodyUniqueName = TranslatorLabeler.GetBodyUniqueName(modelerBody);
                    if (!string.IsNullOrEmpty(bodyUniqueName))
                    {
                        ObjectId objectId;
                        if (!dictBodyUniqueIdToObjectId.TryGetValue(bodyUniqueName, out objectId))
                        {
                            objectId = ObjectIdCreator();
                            dictBodyUniqueIdToObjectId.Add(bodyUniqueName, objectId);
                        }
                    }
                }
            }

            // Assign Object ids to root component
            if (RootComponentId.IsEmpty)
            {
                // Created only while empty, so it stays the same across re-imports and after a
                // load that restored it.
                RootComponentId = ObjectIdCreator();
            }

            // Replaced on every call, after all other ids, so it is the newest id this call
            // created.
            lastDocumentObjectId = ObjectIdCreator();
        }

        /// <summary>
        /// Returns ObjectId.Empty when there is no labeler or no unique name. For a name missing
        /// from the map, TryGetValue overwrites objectId with default(ObjectId). GetFaceObjectId
        /// and GetEdgeObjectId work the same way.
        /// </summary>
        public ObjectId GetBodyObjectId(ISolidBody modelerBody)
        {
            ObjectId objectId = ObjectId.Empty;
            if (TranslatorLabeler != null)
            {
                string bodyUniqueName = TranslatorLabeler.GetBodyUniqueName(modelerBody);
                if (!string.IsNullOrEmpty(bodyUniqueName))
                {
                    dictBodyUniqueIdToObjectId.TryGetValue(bodyUniqueName, out objectId);
                    return objectId;
                }
            }
            return objectId;
        }

        public ObjectId GetFaceObjectId(IFace modelerFace)
        {
            ObjectId objectId = ObjectId.Empty;
            if (TranslatorLabeler != null)
            {
                string faceUniqueName = TranslatorLabeler.GetFaceUniqueName(modelerFace);
                if (!string.IsNullOrEmpty(faceUniqueName))
                {
                    dictFaceUniqueIdToObjectId.TryGetValue(faceUniqueName, out objectId);
                    return objectId;
                }
            }
            return objectId;
        }

        public ObjectId GetEdgeObjectId(IEdge modelerEdge)
        {
            ObjectId objectId = ObjectId.Empty;
            if (TranslatorLabeler != null)
            {
                string edgeUniqueName = TranslatorLabeler.GetEdgeUniqueName(modelerEdge);
                if (!string.IsNullOrEmpty(edgeUniqueName))
                {
                    dictEdgeUniqueIdToObjectId.TryGetValue(edgeUniqueName, out objectId);
                    return objectId;
                }
            }
            return objectId;
        }

        /// <summary>
        /// Only the face and edge maps count, so data that holds component or body ids but no face
        /// or edge ids still reads as empty.
        /// </summary>
        public bool IsEmpty()
        {
            return dictFaceUniqueIdToObjectId.IsEmpty() && dictEdgeUniqueIdToObjectId.IsEmpty();
        }

        /// <summary>
        /// Stores the whole SaveToStream output as one byte array under "thisByte", the key the
        /// protected constructor reads.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter writer = new BinaryWriter(stream, System.Text.Encoding.UTF8);
                SaveToStream(writer);
                byte[] data = stream.ToArray();
                info.AddValue("thisByte", data, typeof(byte[]));
            }
        }

        /// <summary>
        /// Null when there is no labeler or it does not implement IParameterTracker.
        /// </summary>
        public IDictionary<string, ICADParameter> Parameters => (TranslatorLabeler as IParameterTracker)?.Parameters;

        public string UpdateError
        {
            get => (TranslatorLabeler as IParameterTracker)?.UpdateError;
            set
            {
                if (TranslatorLabeler is IParameterTracker component)
                    component.UpdateError = value;
            }
        }

        public bool ForceUpdate
        {
            // Reads false without a tracking labeler; as with UpdateParameters, a set value is
            // then dropped.
            get => (TranslatorLabeler as IParameterTracker)?.ForceUpdate ?? false;
            set
            {
                if (TranslatorLabeler is IParameterTracker component)
                    component.ForceUpdate = value;
            }
        }

        /// <summary>
        /// True when the file the content is loaded from is a CATIA V5 file, whose assembly
        /// structure the data is completed with (CompleteCatiaData) after the file is imported.
        /// </summary>
        public bool HasCatiaData
        {
            get
            {
                TranUtil.SuffixAndType entry;
                // False for a null or empty FileName; otherwise FileName is looked up with
                // FindType among the import types, and only a CATIAV5 result gives true.
                return !string.IsNullOrEmpty(FileName) &&
                       TranUtil.SuffixAndType.FindType(FileName, TranUtil.TranslationType.Import, out entry) == FileTypes.CATIAV5;
            }
        }

        /// <summary>
        /// The assembly structure of the CATIA file the content is loaded from (its nodes with the
        /// monikers of the parts and components made for them); null until the data is completed.
        /// It is read from the file on each import, so it is not saved with the data.
        /// </summary>
        public IStructureNode Structure { get; private set; }

        public void CompleteCatiaData(IStructureNode structure)
        {
            // Replaces any structure set earlier.
            Structure = structure;
        }

        public WorkbenchSettings Settings
        {
            // Null, and the setter does nothing, when the labeler does not implement
            // IHasWorkbenchSettings.
            get => (TranslatorLabeler as IHasWorkbenchSettings)?.Settings;
            set
            {
                if (TranslatorLabeler is IHasWorkbenchSettings component)
                    component.Settings = value;
            }
        }
    }
}
