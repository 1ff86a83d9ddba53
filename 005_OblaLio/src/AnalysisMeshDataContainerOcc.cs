namespace OblaLio
{
    /// <summary>
    /// Contains mesh settings inputs provided by analysis add in's
    /// This is the top level object in the settings tree.  Add-ins are encouraged to use these interfaces
    /// to store any settings they need in memory without having to serialize them for the native mesher
    /// or external meshers.  Add-ins are free to work in native or external units, and translate at the
    /// last minute.
    /// </summary>
    public class AnalysisMeshDataContainerOcc : TransformOcc, IAnalysisMeshDataContainerOcc, IDeleteStateProvider
    {
        /// <summary>
        /// The instance and the evaluation go to the base unchanged. This class keeps no state of
        /// its own.
        /// </summary>
        public AnalysisMeshDataContainerOcc(ITransformInstance instance, IAnalysisMeshDataContainer eval) : base(instance, eval)
        {
        }

        /// <summary>
        /// Creates occurrences of this evaluation.
        /// </summary>
        /// <param name="instance">Parent instance.</param>
        /// <returns>Created occurrence.</returns>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The occurrence is built over this occurrence, not over the shared container, so an
            // occurrence of an occurrence forwards its calls through this one. The instance cast
            // throws InvalidCastException if the parent instance is not an ITransformInstance.
            return new AnalysisMeshDataContainerOcc((ITransformInstance) instance, this);
        }

        /// <summary>
        /// Adds or replaces settings for part
        /// </summary>
        /// <param name="partSettings">settings to add</param>
        public void AddPartSettings(IAnalysisMeshPartSettings partSettings)
        {
            // Settings are stored in the shared container, not in this occurrence, so every
            // occurrence of the same container sees the change.
            Original.AddPartSettings(partSettings);
        }


        /// <summary>
        /// Adds or replaces settings for body
        /// </summary>
        /// <param name="bodySettings">settings to add</param>
        public void AddBodySettings(IAnalysisMeshBodySettings bodySettings)
        {
            Original.AddBodySettings(bodySettings);
        }

        /// <summary>
        /// Adds or replaces settings for beam
        /// </summary>
        /// <param name="beamSettings">settings to add</param>
        public void AddBeamSettings(IAnalysisMeshBeamBodySettings beamSettings)
        {
            Original.AddBeamSettings(beamSettings);
        }


        /// <summary>
        /// Adds or replaces settings for edge
        /// </summary>
        /// <param name="edgeSettings">settings to add</param>
        public void AddEdgeSettings(IAnalysisMeshEdgeSettings edgeSettings)
        {
            Original.AddEdgeSettings(edgeSettings);
        }

        /// <summary>
        /// Adds or replaces settings for face
        /// </summary>
        /// <param name="faceSettings">settings to add</param>
        public void AddFaceSettings(IAnalysisMeshFaceSettings faceSettings)
        {
            Original.AddFaceSettings(faceSettings);
        }

        /// <summary>
        /// Returns part settings for provided part
        /// </summary>
        /// <param name="part">Part to search against</param>
        /// <returns>matching settings, or null</returns>
        public IAnalysisMeshPartSettings FindSettings(IPart part)
        {
            return Original.FindSettings(part);
        }

        /// <summary>
        /// Returns settings for provided body
        /// </summary>
        /// <param name="body">Body to search against</param>
        /// <returns>matching setting, or null</returns>
        public IAnalysisMeshBodySettings FindSettings(INominalBody body)
        {
            return Original.FindSettings(body);
        }

        /// <summary>
        /// Returns settings for provided face
        /// </summary>
        /// <param name="face">face to search against</param>
        /// <returns>Matching setting or null</returns>
        public IAnalysisMeshFaceSettings FindSettings(INominalFace face)
        {
            return Original.FindSettings(face);
        }

        /// <summary>
        /// Returns settings for provided beam
        /// </summary>
        /// <param name="beam">beam to search against</param>
        /// <returns>Matching setting or null</returns>
        public IAnalysisMeshBeamBodySettings FindSettings(IBeam beam)
        {
            return Original.FindSettings(beam);
        }


        /// <summary>
        /// Returns settings for provided edge
        /// </summary>
        /// <param name="edge">edge to search against</param>
        /// <returns>matching setting, or null</returns>
        public IAnalysisMeshEdgeSettings FindSettings(INominalEdge edge)
        {
            return Original.FindSettings(edge);
        }

        /// <summary>
        /// Returns settings for provided parts
        /// </summary>
        /// <param name="parts">Parts to search against</param>
        /// <returns>Dictionary of settings for all parts found.  If nothing found, result will not
        /// contain an entry for a part</returns>
        public System.Collections.Generic.IDictionary<IPart, IAnalysisMeshPartSettings> FindSettings(System.Collections.Generic.ICollection<IPart> parts)
        {
            // Parts without settings are left out of the result. Look them up with TryGetValue or
            // ContainsKey, because the IDictionary indexer throws KeyNotFoundException for a
            // missing key.
            return Original.FindSettings(parts);
        }


        /// <summary>
        /// Returns settings for provided bodies
        /// </summary>
        /// <param name="bodies">bodies to search against</param>
        /// <returns>Dictionary of settings for all bodies found.</returns>
        public System.Collections.Generic.IDictionary<INominalBody, IAnalysisMeshBodySettings> FindSettings(System.Collections.Generic.ICollection<INominalBody> bodies)
        {
            // Bodies without settings are left out of the result, as in the part lookup.
            return Original.FindSettings(bodies);
        }

        /// <summary>
        /// Returns settings for provided faces
        /// </summary>
        /// <param name="faces">faces to search against</param>
        /// <returns>Dictionary of settings for all faces found.</returns>
        public System.Collections.Generic.IDictionary<INominalFace, IAnalysisMeshFaceSettings> FindSettings(System.Collections.Generic.ICollection<INominalFace> faces)
        {
            // Faces without settings are left out of the result, as in the part lookup.
            return Original.FindSettings(faces);
        }

        /// <summary>
        /// Returns settings for provided beams
        /// </summary>
        /// <param name="beams">beams to search against</param>
        /// <returns>Dictionary of settings for all beams found.</returns>
        public System.Collections.Generic.IDictionary<IBeam, IAnalysisMeshBeamBodySettings> FindSettings(System.Collections.Generic.ICollection<IBeam> beams)
        {
            // Beams without settings are left out of the result, as in the part lookup.
            return Original.FindSettings(beams);
        }

        /// <summary>
        /// Updates mapping from adddedParts to partSettings for lookup
        /// </summary>
        /// <param name="partSettings">settings to update</param>
        /// <param name="addedParts">parts to add</param>
        /// <param name="removedParts">parts to remove</param>
        public void UpdatePartSettingsMappings(IAnalysisMeshPartSettings partSettings, System.Collections.Generic.ICollection<IPart> addedParts, System.Collections.Generic.ICollection<IPart> removedParts)
        {
            // The added and removed collections are applied to the shared container's lookup. The
            // mapping then holds for every occurrence, not only this placement.
            Original.UpdatePartSettingsMappings(partSettings, addedParts, removedParts);
        }

        /// <summary>
        /// Updates mapping from adddedBodies to bodySettings for lookup
        /// </summary>
        /// <param name="bodySettings">settings to update</param>
        /// <param name="addedBodies">bodies to add</param>
        /// <param name="removedBodies">bodies to remove</param>
        public void UpdateBodySettingsMappings(IAnalysisMeshBodySettings bodySettings, System.Collections.Generic.ICollection<INominalBody> addedBodies, System.Collections.Generic.ICollection<INominalBody> removedBodies)
        {
            Original.UpdateBodySettingsMappings(bodySettings, addedBodies, removedBodies);
        }

        /// <summary>
        /// Updates mapping from adddedBeams to beamSettings for lookup
        /// </summary>
        /// <param name="beamSettings">settings to update</param>
        /// <param name="addedBeams">beams to add</param>
        /// <param name="removedBeams">beams to remove</param>
        public void UpdateBeamSettingsMappings(IAnalysisMeshBeamBodySettings beamSettings, System.Collections.Generic.ICollection<IBeam> addedBeams, System.Collections.Generic.ICollection<IBeam> removedBeams)
        {
            Original.UpdateBeamSettingsMappings(beamSettings, addedBeams, removedBeams);
        }

        /// <summary>
        /// Updates mapping from adddedFaces to faceSettings for lookup
        /// </summary>
        /// <param name="faceSettings">settings to update</param>
        /// <param name="addedFaces">faces to add</param>
        /// <param name="removedFaces">faces to remove</param>
        public void UpdateFaceSettingsMappings(IAnalysisMeshFaceSettings faceSettings, System.Collections.Generic.ICollection<INominalFace> addedFaces, System.Collections.Generic.ICollection<INominalFace> removedFaces)
        {
            Original.UpdateFaceSettingsMappings(faceSettings, addedFaces, removedFaces);
        }

        /// <summary>
        /// Updates mapping from adddedEdges to edgeSettings for lookup
        /// </summary>
        /// <param name="edgeSettings">settings to update</param>
        /// <param name="addedEdges">edges to add</param>
        /// <param name="removedEdges">edges to remove</param>
        public void UpdateEdgeSettingsMappings(IAnalysisMeshEdgeSettings edgeSettings, System.Collections.Generic.ICollection<INominalEdge> addedEdges, System.Collections.Generic.ICollection<INominalEdge> removedEdges)
        {
            Original.UpdateEdgeSettingsMappings(edgeSettings, addedEdges, removedEdges);
        }


        /// <summary>
        /// Removes mappings when part, body, surface, or edge is deleted
        /// </summary>
        public void RemoveSettings(IEvaluation eval)
        {
            // The removal reaches the shared container, so the settings disappear for every
            // occurrence.
            Original.RemoveSettings(eval);
        }

        /// <summary>
        /// Removes mappings when part, body, surface, or edge is deleted
        /// </summary>
        /// <param name="evals">evaluations to remove</param>
        public void RemoveSettings(System.Collections.Generic.ICollection<IEvaluation> evals)
        {
            // Bulk form of the single removal. Each evaluation is handled by the shared container.
            Original.RemoveSettings(evals);
        }

        /// <summary>
        /// Adds to the sweepable body hash after a part is created in the DS tree
        /// </summary>
        /// <param name="newPart">newly created part</param>
        public void AddSweepableBodyMappings(IPart newPart)
        {
            // This updates the shared sweepable-body data, so IsBodySweepable answers the same for
            // every occurrence.
            Original.AddSweepableBodyMappings(newPart);
        }

        /// <summary>
        /// Adds to the sweepable body hash after bodies are created in the DS tree
        /// </summary>
        public void AddSweepableBodyMappings(System.Collections.Generic.ICollection<INominalBody> newBodies)
        {
            Original.AddSweepableBodyMappings(newBodies);
        }

        /// <summary>
        /// operation to determine if body is sweepable
        /// </summary>
        /// <param name="body">body to check</param>
        /// <returns>true if body is sweepable</returns>
        public bool IsBodySweepable(INominalBody body)
        {
            // The answer comes from the shared sweepable-body data. It reflects only what the add
            // and remove mapping calls have recorded.
            return Original.IsBodySweepable(body);
        }

        /// <summary>
        /// removes from the sweepable body hash after part is deleted.
        /// </summary>
        /// <param name="deletedPart">newly deleted part</param>
        public void RemoveSweepableBodyMappings(IPart deletedPart)
        {
            Original.RemoveSweepableBodyMappings(deletedPart);
        }

        /// <summary>
        /// removes from the sweepable body hash after bodies are deleted.
        /// </summary>
        /// <param name="deletedBodies">newly deleted bodies</param>
        public void RemoveSweepableBodyMappings(System.Collections.Generic.ICollection<INominalBody> deletedBodies)
        {
            Original.RemoveSweepableBodyMappings(deletedBodies);
        }

        /// <summary>
        /// Adds or replaces the edge mesh control entry for given edge control
        /// </summary>
        public void AddEdgeControl(IAnalysisMeshEdgeControl edgeControl)
        {
            // An edge control is stored in the shared container, so replacing it affects every
            // occurrence.
            Original.AddEdgeControl(edgeControl);
        }

        /// <summary>
        /// Finds control added to an edge
        /// </summary>
        /// <param name="edge">Edge to check</param>
        /// <returns>matching edge mesh control, or null</returns>
        public IAnalysisMeshEdgeControl FindControl(INominalEdge edge)
        {
            return Original.FindControl(edge);
        }

        /// <summary>
        /// Removes all mesh controls assigned for given selection
        /// </summary>
        /// <param name="eval">Selection being removed</param>
        public void RemoveControl(IEvaluation eval)
        {
            // This removes every control tied to the evaluation, not just one control.
            Original.RemoveControl(eval);
        }

        /// <summary>
        /// Usually called by result analysis object.  Clears all the clip planes, but does not remove
        /// any evaluations created.
        /// </summary>
        public void ClearClipPlanes()
        {
            Original.ClearClipPlanes();
        }

        /// <summary>
        /// Adds clip plane, and assigns or returns a unique ID.
        /// </summary>
        public int AddClipPlane(IPlanarEvaluation plane)
        {
            // Clip plane ids are kept by the shared container, so one plane gets the same id no
            // matter which occurrence adds it.
            return Original.AddClipPlane(plane);
        }

        /// <summary>
        /// Returns ID for provided Evaluation, or null if clip plane does not exist.
        /// </summary>
        public int? GetIdForClipPlane(IPlanarEvaluation plane)
        {
            // A null result means the plane is not registered. It does not mean id zero.
            return Original.GetIdForClipPlane(plane);
        }

        /// <summary>
        /// Returns ID for provided plane, or null if clip plane does not exist.
        /// </summary>
        public int? GetIdForClipPlane(OblaLio.Geometry.IPlane plane)
        {
            // Same lookup by plane geometry instead of by evaluation.
            return Original.GetIdForClipPlane(plane);
        }

        /// <summary>
        /// Returns clip plane for provided Id, or null if Id is not found.
        /// </summary>
        public IPlanarEvaluation GetClipPlaneById(int id)
        {
            // Lookup by the number returned from AddClipPlane.
            return Original.GetClipPlaneById(id);
        }

        /// <summary>
        /// Returns clip plane for provided Id, or null if Id is not found.
        /// </summary>
        public IPlanarEvaluation GetClipPlaneById(ObjectId id)
        {
            // Lookup by object id instead of by the numeric clip plane id.
            return Original.GetClipPlaneById(id);
        }

        /// <summary>
        /// Refreshes clip plane map such that any planes deleted in the DS tree
        /// are removed from from the dictionary.
        /// </summary>
        /// <returns>List of clip plane ids that are deleted and removed.</returns>
        public System.Collections.Generic.ICollection<int> RefreshClipPlaneMap()
        {
            // The returned ids have already been removed from the map, so they can no longer be
            // passed to GetClipPlaneById.
            return Original.RefreshClipPlaneMap();
        }

        /// <summary>
        /// Returns a list of current ids for regsitered clip planes.
        /// </summary>
        public System.Collections.Generic.ICollection<int> GetCurrentClipPlaneIds()
        {
            return Original.GetCurrentClipPlaneIds();
        }

        /// <summary>
        /// Removes Clip plane with given id.
        /// </summary>
        public void RemoveClipPlane(int id)
        {
            // Removal by the number returned from AddClipPlane.
            Original.RemoveClipPlane(id);
        }

        /// <summary>
        /// Removes Clip plane with given id.
        /// </summary>
        public void RemoveClipPlane(ObjectId id)
        {
            // Removal by object id instead of by the numeric clip plane id.
            Original.RemoveClipPlane(id);
        }

        /// <summary>
        /// Removes given Clip plane
        /// </summary>
        /// <param name="plane">Clip plane to remove.</param>
        public void RemoveClipPlane(IPlanarEvaluation plane)
        {
            // Removal by the plane evaluation itself.
            Original.RemoveClipPlane(plane);
        }

        public IMoniker<IAnalysisMeshDataContainer> GetTargetMoniker(IEvalContext sourceContext)
        {
            // The moniker is typed to the container interface, so resolving it in another context
            // gives back the shared container rather than this occurrence type.
            return this.GetMoniker<IAnalysisMeshDataContainer>(sourceContext);
        }

        /// <summary>
        /// Hides the base Original with the container type so the forwarding methods can call the
        /// container members without casting.
        /// </summary>
        public new IAnalysisMeshDataContainer Original
        {
            // Every forwarding method depends on this cast. It throws InvalidCastException if the
            // underlying evaluation is not an IAnalysisMeshDataContainer, and the constructor only
            // accepts one.
            get { return (IAnalysisMeshDataContainer) base.Original; }
        }

        public new IAnalysisMeshDataContainer Master
        {
            // Same cast as Original, applied to the base Master. It throws InvalidCastException if
            // the master evaluation is not a container.
            get { return (IAnalysisMeshDataContainer) base.Master; }
        }
        #region IDeleteStateProvider Implementation
 
        /// <summary>
        /// Calling this has no effect. IsDeleted changes only when the parent's state changes.
        /// </summary>
        public void Delete()
        {
        }

        public bool IsDeleted
        {
            // Delete state always comes from the parent. The cast throws InvalidCastException if
            // the parent is not an IDeleteStateProvider, and a null Parent throws
            // NullReferenceException.
            get { return ((IDeleteStateProvider) Parent).IsDeleted; }
        }
 
        #endregion
    }
}
