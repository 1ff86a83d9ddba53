using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;

namespace OblaLio
{
    /// <summary>
    /// Contains mesh settings inputs provided by analysis add in's, and the outputs (section clip planes) of
    /// meshing. This is the top level object in the settings tree: one container a document, made over the
    /// document's root part and held by the session model manager (IModelingData.DocumentMeshDataContainer).
    /// It is not stored with the document: it maps the master parts, bodies, faces, edges and beams to their
    /// master settings, and its mapping changes go to the document's undo list as
    /// AnalysisMeshDataContainerUndoAction.
    /// </summary>
    public class AnalysisMeshDataContainer : ImplicitEvaluationBase, IAnalysisMeshDataContainer, IAnalysisMeshDataContainerUndoRedo
    {
        private readonly IPart rootPart;

        private readonly Dictionary<IPart, IAnalysisMeshPartSettings> partSettingsMap = new Dictionary<IPart, IAnalysisMeshPartSettings>();
        private readonly Dictionary<INominalBody, IAnalysisMeshBodySettings> bodySettingsMap = new Dictionary<INominalBody, IAnalysisMeshBodySettings>();
        private readonly Dictionary<INominalFace, IAnalysisMeshFaceSettings> faceSettingsMap = new Dictionary<INominalFace, IAnalysisMeshFaceSettings>();
        private readonly Dictionary<INominalEdge, IAnalysisMeshEdgeSettings> edgeSettingsMap = new Dictionary<INominalEdge, IAnalysisMeshEdgeSettings>();
        private readonly Dictionary<IBeam, IAnalysisMeshBeamBodySettings> beamSettingsMap = new Dictionary<IBeam, IAnalysisMeshBeamBodySettings>();
        private readonly Dictionary<INominalEdge, IAnalysisMeshEdgeControl> edgeControlMap = new Dictionary<INominalEdge, IAnalysisMeshEdgeControl>();

        // Sweepable master bodies, each with the master part it was found on.
        private readonly Dictionary<INominalBody, IPart> sweepableBodies = new Dictionary<INominalBody, IPart>();

        private readonly Dictionary<int, IPlanarEvaluation> clipPlanes = new Dictionary<int, IPlanarEvaluation>();
        private int nextClipPlaneId = 1;

        // Mapping changes since the last undo action: for each entity, the settings it had before the first
        // change (removed) and the settings it has now (added).
        private readonly MappingChanges<IPart, IAnalysisMeshPartSettings> partChanges = new MappingChanges<IPart, IAnalysisMeshPartSettings>();
        private readonly MappingChanges<INominalBody, IAnalysisMeshBodySettings> bodyChanges = new MappingChanges<INominalBody, IAnalysisMeshBodySettings>();
        private readonly MappingChanges<INominalFace, IAnalysisMeshFaceSettings> faceChanges = new MappingChanges<INominalFace, IAnalysisMeshFaceSettings>();
        private readonly MappingChanges<IBeam, IAnalysisMeshBeamBodySettings> beamChanges = new MappingChanges<IBeam, IAnalysisMeshBeamBodySettings>();

        // Mappings an undo or redo hands over; written to the maps by ProcessStoredEntries once the session's
        // undo or redo has completed.
        private readonly List<Action> storedEntries = new List<Action>();

        // Entities whose mappings an undo or redo failed to restore.
        private readonly List<IMoniker<IPart>> failedParts = new List<IMoniker<IPart>>();
        private readonly List<IMoniker<INominalBody>> failedBodies = new List<IMoniker<INominalBody>>();
        private readonly List<IMoniker<INominalFace>> failedFaces = new List<IMoniker<INominalFace>>();
        private readonly List<IMoniker<IBeam>> failedBeams = new List<IMoniker<IBeam>>();

        private bool recordChanges = true;

        private AnalysisMeshDataContainer(IPart rootPart)
        {
            this.rootPart = rootPart;
        }

        /// <summary>
        /// Creates the mesh data container of a document, made over its root part; null when the document has
        /// no evaluation context or root part.
        /// </summary>
        public static IAnalysisMeshDataContainer TryCreateMeshDataContainer(IDocument document)
        {
            if (document == null)
                return null;
            IEvalContext context = DocManager.Instance.GetContext(document);
            if (context == null)
                return null;
            IDesign design = Design.GetDesign(context);
            if (design == null || design.RootPart == null)
                return null;
            return new AnalysisMeshDataContainer(Occurrence.GetMaster(design.RootPart));
        }

        /// <summary>
        /// The mesh inputs of a document (the container the session model manager holds for it), or null.
        /// </summary>
        public static IAnalysisMeshInputs GetInputs(IDocument document)
        {
            if (document == null)
                return null;
            return MelmedexSessionModelManager.Instance.GetDocMeshDataContainer(document) as IAnalysisMeshInputs;
        }

        /// <summary>
        /// The mesh outputs of a document (the container the session model manager holds for it), or null.
        /// </summary>
        public static IAnalysisMeshOutputs GetOutputs(IDocument document)
        {
            if (document == null)
                return null;
            return MelmedexSessionModelManager.Instance.GetDocMeshDataContainer(document) as IAnalysisMeshOutputs;
        }

        #region Evaluation

        /// <summary>
        /// The document's root part; the container is deleted with it.
        /// </summary>
        public override IEvaluation Parent
        {
            get { return rootPart; }
            set { throw ErrorNotSupported; }
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new AnalysisMeshDataContainerOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// The container is not stored with the document, so its moniker resolves to nothing.
        /// </summary>
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new AnalysisMeshDataContainerMoniker<TEvaluation>();
        }

        public IMoniker<IAnalysisMeshDataContainer> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IAnalysisMeshDataContainer>(sourceContext);
        }

        #endregion

        #region IAnalysisMeshInputs

        public void AddPartSettings(IAnalysisMeshPartSettings partSettings)
        {
            IAnalysisMeshPartSettings master = Occurrence.GetMaster(partSettings);
            foreach (IPart part in master.Parts)
                SetMapping(partSettingsMap, partChanges, Occurrence.GetMaster(part), master);
        }

        public void AddBodySettings(IAnalysisMeshBodySettings bodySettings)
        {
            IAnalysisMeshBodySettings master = Occurrence.GetMaster(bodySettings);
            foreach (INominalBody body in master.Bodies)
                SetMapping(bodySettingsMap, bodyChanges, Occurrence.GetMaster(body), master);
        }

        public void AddBeamSettings(IAnalysisMeshBeamBodySettings beamSettings)
        {
            IAnalysisMeshBeamBodySettings master = Occurrence.GetMaster(beamSettings);
            foreach (IBeam beam in master.Beams)
                SetMapping(beamSettingsMap, beamChanges, Occurrence.GetMaster(beam), master);
        }

        public void AddFaceSettings(IAnalysisMeshFaceSettings faceSettings)
        {
            IAnalysisMeshFaceSettings master = Occurrence.GetMaster(faceSettings);
            foreach (INominalFace face in master.Faces)
                SetMapping(faceSettingsMap, faceChanges, Occurrence.GetMaster(face), master);
        }

        public void AddEdgeSettings(IAnalysisMeshEdgeSettings edgeSettings)
        {
            IAnalysisMeshEdgeSettings master = Occurrence.GetMaster(edgeSettings);
            foreach (INominalEdge edge in master.Edges)
                SetMapping(edgeSettingsMap, null, Occurrence.GetMaster(edge), master);
        }

        public IAnalysisMeshPartSettings FindSettings(IPart part)
        {
            return Find(partSettingsMap, part);
        }

        public IAnalysisMeshBodySettings FindSettings(INominalBody body)
        {
            return Find(bodySettingsMap, body);
        }

        public IAnalysisMeshFaceSettings FindSettings(INominalFace face)
        {
            return Find(faceSettingsMap, face);
        }

        public IAnalysisMeshEdgeSettings FindSettings(INominalEdge edge)
        {
            return Find(edgeSettingsMap, edge);
        }

        public IAnalysisMeshBeamBodySettings FindSettings(IBeam beam)
        {
            return Find(beamSettingsMap, beam);
        }

        public IDictionary<IPart, IAnalysisMeshPartSettings> FindSettings(ICollection<IPart> parts)
        {
            return FindAll(partSettingsMap, parts);
        }

        public IDictionary<INominalBody, IAnalysisMeshBodySettings> FindSettings(ICollection<INominalBody> bodies)
        {
            return FindAll(bodySettingsMap, bodies);
        }

        public IDictionary<INominalFace, IAnalysisMeshFaceSettings> FindSettings(ICollection<INominalFace> faces)
        {
            return FindAll(faceSettingsMap, faces);
        }

        public IDictionary<IBeam, IAnalysisMeshBeamBodySettings> FindSettings(ICollection<IBeam> beams)
        {
            return FindAll(beamSettingsMap, beams);
        }

        public void UpdatePartSettingsMappings(IAnalysisMeshPartSettings partSettings, ICollection<IPart> addedParts, ICollection<IPart> removedParts)
        {
            UpdateMappings(partSettingsMap, partChanges, partSettings, addedParts, removedParts);
        }

        public void UpdateBodySettingsMappings(IAnalysisMeshBodySettings bodySettings, ICollection<INominalBody> addedBodies, ICollection<INominalBody> removedBodies)
        {
            UpdateMappings(bodySettingsMap, bodyChanges, bodySettings, addedBodies, removedBodies);
        }

        public void UpdateBeamSettingsMappings(IAnalysisMeshBeamBodySettings beamSettings, ICollection<IBeam> addedBeams, ICollection<IBeam> removedBeams)
        {
            UpdateMappings(beamSettingsMap, beamChanges, beamSettings, addedBeams, removedBeams);
        }

        public void UpdateFaceSettingsMappings(IAnalysisMeshFaceSettings faceSettings, ICollection<INominalFace> addedFaces, ICollection<INominalFace> removedFaces)
        {
            UpdateMappings(faceSettingsMap, faceChanges, faceSettings, addedFaces, removedFaces);
        }

        public void UpdateEdgeSettingsMappings(IAnalysisMeshEdgeSettings edgeSettings, ICollection<INominalEdge> addedEdges, ICollection<INominalEdge> removedEdges)
        {
            UpdateMappings(edgeSettingsMap, null, edgeSettings, addedEdges, removedEdges);
        }

        /// <summary>
        /// Removes the mappings of a settings evaluation (all entities mapped to it), or of a deleted part,
        /// body, face, edge or beam (its own mapping).
        /// </summary>
        public void RemoveSettings(IEvaluation eval)
        {
            if (eval == null)
                return;
            IEvaluation master = Occurrence.GetMaster(eval);
            if (master is IAnalysisMeshPartSettings)
                RemoveValue(partSettingsMap, partChanges, (IAnalysisMeshPartSettings)master);
            else if (master is IAnalysisMeshBodySettings)
                RemoveValue(bodySettingsMap, bodyChanges, (IAnalysisMeshBodySettings)master);
            else if (master is IAnalysisMeshFaceSettings)
                RemoveValue(faceSettingsMap, faceChanges, (IAnalysisMeshFaceSettings)master);
            else if (master is IAnalysisMeshEdgeSettings)
                RemoveValue(edgeSettingsMap, null, (IAnalysisMeshEdgeSettings)master);
            else if (master is IAnalysisMeshBeamBodySettings)
                RemoveValue(beamSettingsMap, beamChanges, (IAnalysisMeshBeamBodySettings)master);
            else if (master is IPart)
                RemoveKey(partSettingsMap, partChanges, (IPart)master);
            else if (master is INominalBody)
                RemoveKey(bodySettingsMap, bodyChanges, (INominalBody)master);
            else if (master is INominalFace)
                RemoveKey(faceSettingsMap, faceChanges, (INominalFace)master);
            else if (master is INominalEdge)
                RemoveKey(edgeSettingsMap, null, (INominalEdge)master);
            else if (master is IBeam)
                RemoveKey(beamSettingsMap, beamChanges, (IBeam)master);
        }

        public void RemoveSettings(ICollection<IEvaluation> evals)
        {
            foreach (IEvaluation eval in evals)
                RemoveSettings(eval);
        }

        public void AddSweepableBodyMappings(IPart newPart)
        {
            if (newPart == null)
                return;
            IPart masterPart = Occurrence.GetMaster(newPart);
            foreach (INominalBody body in FindSweepableBodies(masterPart))
                sweepableBodies[body] = masterPart;
        }

        public void AddSweepableBodyMappings(ICollection<INominalBody> newBodies)
        {
            foreach (IGrouping<IPart, INominalBody> bodiesOfPart in newBodies.Select(b => Occurrence.GetMaster(b)).GroupBy(b => b.GetParent<IPart>()))
            {
                if (bodiesOfPart.Key == null)
                    continue;
                ICollection<INominalBody> sweepable = FindSweepableBodies(bodiesOfPart.Key);
                foreach (INominalBody body in bodiesOfPart)
                {
                    if (sweepable.Contains(body))
                        sweepableBodies[body] = bodiesOfPart.Key;
                }
            }
        }

        public bool IsBodySweepable(INominalBody body)
        {
            return body != null && sweepableBodies.ContainsKey(Occurrence.GetMaster(body));
        }

        public void RemoveSweepableBodyMappings(IPart deletedPart)
        {
            if (deletedPart == null)
                return;
            IPart masterPart = Occurrence.GetMaster(deletedPart);
            foreach (INominalBody body in sweepableBodies.Where(p => p.Value == masterPart).Select(p => p.Key).ToList())
                sweepableBodies.Remove(body);
        }

        public void RemoveSweepableBodyMappings(ICollection<INominalBody> deletedBodies)
        {
            foreach (INominalBody body in deletedBodies)
                sweepableBodies.Remove(Occurrence.GetMaster(body));
        }

        public void AddEdgeControl(IAnalysisMeshEdgeControl edgeControl)
        {
            IAnalysisMeshEdgeControl master = Occurrence.GetMaster(edgeControl);
            foreach (INominalEdge edge in master.Edges)
                edgeControlMap[Occurrence.GetMaster(edge)] = master;
        }

        public IAnalysisMeshEdgeControl FindControl(INominalEdge edge)
        {
            return Find(edgeControlMap, edge);
        }

        /// <summary>
        /// Removes the mappings of an edge control (all edges mapped to it), or of a deleted edge.
        /// </summary>
        public void RemoveControl(IEvaluation eval)
        {
            if (eval == null)
                return;
            IEvaluation master = Occurrence.GetMaster(eval);
            if (master is IAnalysisMeshEdgeControl)
                RemoveValue(edgeControlMap, null, (IAnalysisMeshEdgeControl)master);
            else if (master is INominalEdge)
                RemoveKey(edgeControlMap, null, (INominalEdge)master);
        }

        #endregion

        #region IAnalysisMeshOutputs

        public void ClearClipPlanes()
        {
            clipPlanes.Clear();
        }

        public int AddClipPlane(IPlanarEvaluation plane)
        {
            int? id = GetIdForClipPlane(plane);
            if (id.HasValue)
                return id.Value;
            int newId = nextClipPlaneId++;
            clipPlanes[newId] = plane;
            return newId;
        }

        public int? GetIdForClipPlane(IPlanarEvaluation plane)
        {
            foreach (KeyValuePair<int, IPlanarEvaluation> pair in clipPlanes)
            {
                if (Equals(pair.Value, plane))
                    return pair.Key;
            }
            return null;
        }

        public int? GetIdForClipPlane(OblaLio.Geometry.IPlane plane)
        {
            foreach (KeyValuePair<int, IPlanarEvaluation> pair in clipPlanes)
            {
                if (!pair.Value.IsDeleted && Equals(pair.Value.Plane, plane))
                    return pair.Key;
            }
            return null;
        }

        public IPlanarEvaluation GetClipPlaneById(int id)
        {
            IPlanarEvaluation plane;
            return clipPlanes.TryGetValue(id, out plane) ? plane : null;
        }

        public IPlanarEvaluation GetClipPlaneById(ObjectId id)
        {
            foreach (IPlanarEvaluation plane in clipPlanes.Values)
            {
                if (!plane.IsDeleted && plane.Id.Equals(id))
                    return plane;
            }
            return null;
        }

        /// <summary>
        /// Removes the clip planes deleted in the tree; returns their ids.
        /// </summary>
        public ICollection<int> RefreshClipPlaneMap()
        {
            List<int> deletedIds = clipPlanes.Where(p => p.Value == null || p.Value.IsDeleted).Select(p => p.Key).ToList();
            foreach (int id in deletedIds)
                clipPlanes.Remove(id);
            return deletedIds;
        }

        public ICollection<int> GetCurrentClipPlaneIds()
        {
            return clipPlanes.Keys.ToList();
        }

        public void RemoveClipPlane(ObjectId id)
        {
            foreach (int key in clipPlanes.Where(p => !p.Value.IsDeleted && p.Value.Id.Equals(id)).Select(p => p.Key).ToList())
                clipPlanes.Remove(key);
        }

        public void RemoveClipPlane(int id)
        {
            clipPlanes.Remove(id);
        }

        public void RemoveClipPlane(IPlanarEvaluation plane)
        {
            int? id = GetIdForClipPlane(plane);
            if (id.HasValue)
                clipPlanes.Remove(id.Value);
        }

        #endregion

        #region IAnalysisMeshDataContainerUndoRedo

        /// <summary>
        /// Puts the part, body, face and beam mapping changes made since the last call on the document's undo
        /// list as one AnalysisMeshDataContainerUndoAction; nothing when there are none.
        /// </summary>
        public void AddAnalysisMeshDataContainerUndoAction()
        {
            if (IsDeleted)
                return;
            var addedParts = partChanges.GetAdded(); var removedParts = partChanges.GetRemoved();
            var addedBodies = bodyChanges.GetAdded(); var removedBodies = bodyChanges.GetRemoved();
            var addedFaces = faceChanges.GetAdded(); var removedFaces = faceChanges.GetRemoved();
            var addedBeams = beamChanges.GetAdded(); var removedBeams = beamChanges.GetRemoved();
            ClearChanges();
            if (addedParts.Count + removedParts.Count + addedBodies.Count + removedBodies.Count +
                addedFaces.Count + removedFaces.Count + addedBeams.Count + removedBeams.Count == 0)
                return;
            rootPart.Definition.Document.AddUndoAction(new AnalysisMeshDataContainerUndoAction(this,
                    addedParts, removedParts, addedBodies, removedBodies,
                    addedFaces, removedFaces, addedBeams, removedBeams));
        }

        public void UpdatePartSettingsMapForUndoRedo(IDictionary<IMoniker<IPart>, IAnalysisMeshPartSettings> mappingsToAdd, IDictionary<IMoniker<IPart>, IAnalysisMeshPartSettings> mappingsToRemove)
        {
            StoreEntries(partSettingsMap, mappingsToAdd, mappingsToRemove);
        }

        public void UpdateBodySettingsMapForUndoRedo(IDictionary<IMoniker<INominalBody>, IAnalysisMeshBodySettings> mappingsToAdd, IDictionary<IMoniker<INominalBody>, IAnalysisMeshBodySettings> mappingsToRemove)
        {
            StoreEntries(bodySettingsMap, mappingsToAdd, mappingsToRemove);
        }

        public void UpdateFaceSettingsMapForUndoRedo(IDictionary<IMoniker<INominalFace>, IAnalysisMeshFaceSettings> mappingsToAdd, IDictionary<IMoniker<INominalFace>, IAnalysisMeshFaceSettings> mappingsToRemove)
        {
            StoreEntries(faceSettingsMap, mappingsToAdd, mappingsToRemove);
        }

        public void UpdateBeamSettingsMapForUndoRedo(IDictionary<IMoniker<IBeam>, IAnalysisMeshBeamBodySettings> mappingsToAdd, IDictionary<IMoniker<IBeam>, IAnalysisMeshBeamBodySettings> mappingsToRemove)
        {
            StoreEntries(beamSettingsMap, mappingsToAdd, mappingsToRemove);
        }

        public bool DidUndoOrRedoFail
        {
            get { return failedParts.Count + failedBodies.Count + failedFaces.Count + failedBeams.Count > 0; }
        }

        public void AddMonikersForFailedUndoOrRedoAction(ICollection<IMoniker<IPart>> addParts, ICollection<IMoniker<IPart>> removeParts, ICollection<IMoniker<INominalBody>> addBodies, ICollection<IMoniker<INominalBody>> removeBodies,
                    ICollection<IMoniker<INominalFace>> addFaces, ICollection<IMoniker<INominalFace>> removeFaces, ICollection<IMoniker<IBeam>> addBeams, ICollection<IMoniker<IBeam>> removeBeams)
        {
            failedParts.AddRange(addParts.Concat(removeParts));
            failedBodies.AddRange(addBodies.Concat(removeBodies));
            failedFaces.AddRange(addFaces.Concat(removeFaces));
            failedBeams.AddRange(addBeams.Concat(removeBeams));
        }

        /// <summary>
        /// Maps each entity of a failed undo or redo again from the settings of the document that hold it, and
        /// drops the entries stored by the failed action.
        /// </summary>
        public void TryRecoverFromUndoRedoFailure()
        {
            IEvalContext context = Context;
            recordChanges = false;
            try
            {
                Remap(context, partSettingsMap, failedParts, s => s.Parts);
                Remap(context, bodySettingsMap, failedBodies, s => s.Bodies);
                Remap(context, faceSettingsMap, failedFaces, s => s.Faces);
                Remap(context, beamSettingsMap, failedBeams, s => s.Beams);
            }
            finally
            {
                recordChanges = true;
            }
            failedParts.Clear();
            failedBodies.Clear();
            failedFaces.Clear();
            failedBeams.Clear();
            storedEntries.Clear();
        }

        /// <summary>
        /// Writes the mappings handed over by undo or redo to the maps. The mapping changes made while the
        /// undo or redo ran belong to it, not to a new command, so they are not recorded for undo.
        /// </summary>
        public void ProcessStoredEntries()
        {
            recordChanges = false;
            try
            {
                foreach (Action entry in storedEntries)
                    entry();
            }
            finally
            {
                recordChanges = true;
            }
            storedEntries.Clear();
            ClearChanges();
        }

        #endregion

        #region Helpers

        private void ClearChanges()
        {
            partChanges.Clear();
            bodyChanges.Clear();
            faceChanges.Clear();
            beamChanges.Clear();
        }

        private static TValue Find<TKey, TValue>(Dictionary<TKey, TValue> map, TKey entity)
            where TKey : class, IEvaluation
            where TValue : class, IEvaluation
        {
            if (entity == null)
                return null;
            TValue value;
            if (!map.TryGetValue(Occurrence.GetMaster(entity), out value))
                return null;
            // The settings are given in the entity's own occurrence.
            return Occurrence.GetEquivalentOccurrence(entity, value);
        }

        private static IDictionary<TKey, TValue> FindAll<TKey, TValue>(Dictionary<TKey, TValue> map, ICollection<TKey> entities)
            where TKey : class, IEvaluation
            where TValue : class, IEvaluation
        {
            var result = new Dictionary<TKey, TValue>();
            foreach (TKey entity in entities)
            {
                TValue value = Find(map, entity);
                if (value != null)
                    result[entity] = value;
            }
            return result;
        }

        private void SetMapping<TKey, TValue>(Dictionary<TKey, TValue> map, MappingChanges<TKey, TValue> changes, TKey key, TValue value)
            where TKey : class, IEvaluation
            where TValue : class, IEvaluation
        {
            TValue oldValue;
            map.TryGetValue(key, out oldValue);
            map[key] = value;
            if (changes != null && recordChanges)
                changes.Changed(key, oldValue, value);
        }

        private void RemoveKey<TKey, TValue>(Dictionary<TKey, TValue> map, MappingChanges<TKey, TValue> changes, TKey key)
            where TKey : class, IEvaluation
            where TValue : class, IEvaluation
        {
            TValue oldValue;
            if (!map.TryGetValue(key, out oldValue))
                return;
            map.Remove(key);
            if (changes != null && recordChanges)
                changes.Changed(key, oldValue, null);
        }

        private void RemoveValue<TKey, TValue>(Dictionary<TKey, TValue> map, MappingChanges<TKey, TValue> changes, TValue value)
            where TKey : class, IEvaluation
            where TValue : class, IEvaluation
        {
            foreach (TKey key in map.Where(p => p.Value == value).Select(p => p.Key).ToList())
                RemoveKey(map, changes, key);
        }

        private void UpdateMappings<TKey, TValue>(Dictionary<TKey, TValue> map, MappingChanges<TKey, TValue> changes, TValue settings, ICollection<TKey> added, ICollection<TKey> removed)
            where TKey : class, IEvaluation
            where TValue : class, IEvaluation
        {
            TValue master = Occurrence.GetMaster(settings);
            if (removed != null)
            {
                foreach (TKey entity in removed)
                {
                    TKey key = Occurrence.GetMaster(entity);
                    TValue current;
                    // Only a mapping to these settings is taken away; an entity since given other settings keeps them.
                    if (map.TryGetValue(key, out current) && current == master)
                        RemoveKey(map, changes, key);
                }
            }
            if (added != null)
            {
                foreach (TKey entity in added)
                    SetMapping(map, changes, Occurrence.GetMaster(entity), master);
            }
        }

        private void StoreEntries<TKey, TValue>(Dictionary<TKey, TValue> map, IDictionary<IMoniker<TKey>, TValue> mappingsToAdd, IDictionary<IMoniker<TKey>, TValue> mappingsToRemove)
            where TKey : class, IEvaluation
            where TValue : class, IEvaluation
        {
            IEvalContext context = Context;
            var toAdd = new List<KeyValuePair<IMoniker<TKey>, TValue>>(mappingsToAdd);
            var toRemove = new List<KeyValuePair<IMoniker<TKey>, TValue>>(mappingsToRemove);
            storedEntries.Add(() =>
            {
                foreach (KeyValuePair<IMoniker<TKey>, TValue> pair in toRemove)
                {
                    TKey entity = pair.Key.Resolve(context);
                    if (entity == null)
                        continue;
                    TKey key = Occurrence.GetMaster(entity);
                    TValue current;
                    if (map.TryGetValue(key, out current) && current == Occurrence.GetMaster(pair.Value))
                        map.Remove(key);
                }
                foreach (KeyValuePair<IMoniker<TKey>, TValue> pair in toAdd)
                {
                    TKey entity = pair.Key.Resolve(context);
                    if (entity != null && pair.Value != null)
                        map[Occurrence.GetMaster(entity)] = Occurrence.GetMaster(pair.Value);
                }
            });
        }

        private static void Remap<TKey, TValue>(IEvalContext context, Dictionary<TKey, TValue> map, ICollection<IMoniker<TKey>> failed, Func<TValue, ICollection<TKey>> entitiesOf)
            where TKey : class, IEvaluation
            where TValue : class, IEvaluation
        {
            if (failed.Count == 0)
                return;
            var entities = new List<TKey>();
            foreach (IMoniker<TKey> moniker in failed)
            {
                TKey entity = moniker.Resolve(context);
                if (entity == null)
                    continue;
                TKey key = Occurrence.GetMaster(entity);
                map.Remove(key);
                entities.Add(key);
            }
            foreach (TValue settings in context.WalkEvaluations<TValue>())
            {
                if (settings.IsDeleted)
                    continue;
                foreach (TKey entity in entitiesOf(settings))
                {
                    TKey key = Occurrence.GetMaster(entity);
                    if (entities.Contains(key))
                        map[key] = settings;
                }
            }
        }

        /// <summary>
        /// The sweepable bodies of a master part, as the document's mesh modeler finds them; none when the
        /// document has no mesh modeler or the part is not known to it.
        /// </summary>
        private ICollection<INominalBody> FindSweepableBodies(IPart masterPart)
        {
            var result = new List<INominalBody>();
            ILorlaLin modeler = MelmedexSessionModelManager.Instance.GetDocMeshModeler(rootPart.Definition.Document);
            if (modeler == null || modeler.ModelManager == null || modeler.GlobalMeshOptions == null)
                return result;
            IMelmedexTopologyReference partReference = modeler.ModelManager.QueryHelper.GetTopologyReferenceFromEvaluation(masterPart);
            if (partReference == null)
                return result;
            ICollection<IEvaluation> bodies;
            ICollection<IEvaluation> sourceTargetFaces;
            ICollection<IEvaluation> mappableFaces;
            if (!modeler.GlobalMeshOptions.FindAllSweepableBodiesInfoOnParts(new List<uint> { partReference.PartId }, out bodies, out sourceTargetFaces, out mappableFaces) || bodies == null)
                return result;
            foreach (INominalBody body in bodies.OfType<INominalBody>())
                result.Add(Occurrence.GetMaster(body));
            return result;
        }

        private static IMoniker<TEvaluation> GetMonikerOf<TEvaluation>(TEvaluation eval)
            where TEvaluation : class, IEvaluation
        {
            Evaluation evaluation = eval as Evaluation;
            // A mapping whose settings were deleted since is named by its definition, so the undo that brings
            // the settings back can map them again.
            if (evaluation != null && evaluation.IsDeleted)
                return new BasicMoniker<TEvaluation>(evaluation.DefinitionEvenIfDeleted);
            return ((IHasMoniker<IEvaluation>)eval).Moniker.ConvertToTypedMoniker<TEvaluation>();
        }

        /// <summary>
        /// The mapping changes of one kind since the last undo action.
        /// </summary>
        private sealed class MappingChanges<TKey, TValue>
            where TKey : class, IEvaluation
            where TValue : class, IEvaluation
        {
            private readonly Dictionary<TKey, TValue> before = new Dictionary<TKey, TValue>();
            private readonly Dictionary<TKey, TValue> after = new Dictionary<TKey, TValue>();

            public void Changed(TKey key, TValue oldValue, TValue newValue)
            {
                if (!before.ContainsKey(key))
                    before[key] = oldValue;
                after[key] = newValue;
            }

            public void Clear()
            {
                before.Clear();
                after.Clear();
            }

            /// <summary>
            /// Entity to the settings it was given, for entities whose settings changed.
            /// </summary>
            public ICollection<KeyValuePair<IMoniker<TKey>, IMoniker<TValue>>> GetAdded()
            {
                return Pairs(after.Where(p => p.Value != null && !ReferenceEquals(before[p.Key], p.Value)));
            }

            /// <summary>
            /// Entity to the settings it had, for entities whose settings changed.
            /// </summary>
            public ICollection<KeyValuePair<IMoniker<TKey>, IMoniker<TValue>>> GetRemoved()
            {
                return Pairs(before.Where(p => p.Value != null && !ReferenceEquals(after[p.Key], p.Value)));
            }

            private static ICollection<KeyValuePair<IMoniker<TKey>, IMoniker<TValue>>> Pairs(IEnumerable<KeyValuePair<TKey, TValue>> mappings)
            {
                var pairs = new List<KeyValuePair<IMoniker<TKey>, IMoniker<TValue>>>();
                foreach (KeyValuePair<TKey, TValue> mapping in mappings)
                {
                    // An entity deleted since cannot be named again; its mapping is left to the undo of its deletion.
                    if (mapping.Key.IsDeleted)
                        continue;
                    pairs.Add(new KeyValuePair<IMoniker<TKey>, IMoniker<TValue>>(
                        GetMonikerOf(mapping.Key), GetMonikerOf(mapping.Value)));
                }
                return pairs;
            }
        }

        #endregion
    }
}
