/*
 * Binds a solver solution item (scalar, vector or insulated face) to body, face and mesh-point
 * locations in a design, and keeps those locations in step as the geometry changes. The
 * constructors run GenerateLocations and GenerateLocationWrapper, which fill refMonikers, faceIds,
 * locations and bodyId as they go, and then assign SolutionItem, which also files the item in a
 * static per-document table keyed by PersistentId. Update follows survivors of lost faces and
 * compares each face master's update state with the last snapshot to set updateSolutionItem, which
 * ShouldUpdateSolutionItem reads and resets. UpdateSolutionItemLocations rebuilds the locations
 * from refMonikers and writes them back only when they differ. Value, VectorValue and Name setters
 * call Backup before a change, and CreateBackup captures the item's values so RestoreApolloData
 * can write them back.
 */
using ApolloAdapter;
using ApolloSolutionDefinitionManaged;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Versioning;
using System.Security.Permissions;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// Serialized through GetObjectData, which tags the data with the
    /// NominalBoundaryConditionDef_v1 proxy type; that proxy's fields are then read back by
    /// SetObjectData.
    /// </summary>
    [Serializable]
    public class NominalBoundaryConditionDef : DefinitionWithUpdate, INominalBoundaryConditionDef
    {
        /// <summary>
        /// Runs once per type, so the handler is attached a single time and stays attached for
        /// every instance, letting the static solution-item table drop a document's entries when it
        /// closes.
        /// </summary>
        static NominalBoundaryConditionDef()
        {
            DocManager.DocumentRemoved += DocManager_DocumentRemoved;
        }

        /// <summary>
        /// Builds a scalar condition. GenerateLocations fills refMonikers, faceIds, locations and
        /// bodyId from evals as a side effect, and its result is handed to the factory that creates
        /// the item inside apolloSolution.
        /// </summary>
        public NominalBoundaryConditionDef(IPartDef parent, ISpecialResultsSolution solutionEval, ICollection<IEvaluation> evals, BoundaryConditionType bcType, double value)
            : base(parent)
        {
            AssertReferenceCheck(evals, bcType);
            parentSolution = solutionEval.Moniker;
            IApolloSolution apolloSolution = solutionEval.SolutionWrapper;
            var generatedLocations = GenerateLocations(parent, bcType, apolloSolution.SolutionType, evals);
            // Assigning through the property, not the field, clears the cached solution and files
            // the item in the per-document mapping table.
            SolutionItem = ApolloSolutionItem.CreateScalarSolutionItem(bcType, value, generatedLocations, apolloSolution);
        }

        /// <summary>
        /// Same sequence as the scalar constructor, except the item is created as a vector from x,
        /// y and z.
        /// </summary>
        public NominalBoundaryConditionDef(IPartDef parent, ISpecialResultsSolution solutionEval, ICollection<IEvaluation> evals, BoundaryConditionType bcType, double x, double y, double z)
            : base(parent)
        {
            AssertReferenceCheck(evals, bcType);
            parentSolution = solutionEval.Moniker;
            IApolloSolution apolloSolution = solutionEval.SolutionWrapper;
            var generatedLocations = GenerateLocations(parent, bcType, apolloSolution.SolutionType, evals);
            SolutionItem = ApolloSolutionItem.CreateVectorSolutionItem(bcType, x, y, z, generatedLocations, apolloSolution);
        }

        /// <summary>
        /// Leaves SolutionItem unset, so Type reports Unknown, Value reports 0 and most updates
        /// return early until an item is assigned or found in the mapping table.
        /// </summary>
        public NominalBoundaryConditionDef(IPartDef parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Rebuilds a definition around a new item while taking the reference and location data
        /// from an existing one.
        /// </summary>
        protected NominalBoundaryConditionDef(INominalBoundaryConditionDef oldBcDef, IApolloSolution solutionWrapper, IApolloSolutionItem solutionItem)
            : base(((IDefinition)oldBcDef).Parent)
        {
            solutionItemId = oldBcDef.CachedSolutionItemId;
            locations = oldBcDef.Locations;
            refMonikers = oldBcDef.Faces;
            faceIds = oldBcDef.FaceIds;
            bodyId = oldBcDef.BodyId;
            isDefaultBc = oldBcDef.IsDefaultBc;
            isInsulatedFace = oldBcDef.IsInsulatedFace;
            parentSolution = oldBcDef.ParentSolution;
            // SolutionItem must be set before solution, because the setter nulls solution; in the
            // reverse order the solutionWrapper would be lost and fetched again lazily from the
            // item.
            SolutionItem = solutionItem;
            solution = solutionWrapper;
        }

        /// <summary>
        /// Creates an insulated face boundary condition.
        /// </summary>
        public NominalBoundaryConditionDef(IPartDef parent, ISpecialResultsSolution solutionEval, ICollection<IEvaluation> evals)
            : base(parent)
        {
            // The locations are generated as for a heat-flux condition, so UsePartLocationWrapper
            // returns false and bodies map to all-surfaces surface locations.
            BoundaryConditionType bcType = BoundaryConditionType.HeatFlux;
            AssertReferenceCheck(evals, bcType);
            parentSolution = solutionEval.Moniker;
            isInsulatedFace = true;
            IApolloSolutionItem insulatedItem = ApolloSolutionItem.CreateInsulatedFace();
            IApolloSolution apolloSolution = solutionEval.SolutionWrapper;
            var generatedLocations = GenerateLocations(parent, bcType, apolloSolution.SolutionType, evals);
            // The insulated-face factory takes no solution or locations, so the item is attached
            // to the solution in a separate step before it is stored.
            insulatedItem.AddToSolution(apolloSolution, generatedLocations);
            SolutionItem = insulatedItem;
        }

        /// <summary>
        /// Wraps an item that already exists in the solution. Items the user did not create count
        /// as default conditions, which Update and UpdateSolutionItemLocations leave alone.
        /// </summary>
        public NominalBoundaryConditionDef(IPartDef parent, ISpecialResultsSolution solutionEval, IApolloSolutionItem solutionItem)
            : base(parent)
        {
            isDefaultBc = !solutionItem.IsUserCreated;
            parentSolution = solutionEval.Moniker;
            SolutionItem = solutionItem;
            // Set after SolutionItem, because the setter clears solution.
            solution = solutionEval.SolutionWrapper;
        }

        /// <summary>
        /// Copies an existing condition onto another solution with a new item.
        /// </summary>
        public NominalBoundaryConditionDef(IPartDef parent, INominalBoundaryConditionDef origBcDef, ISpecialResultsSolution solution, IApolloSolutionItem solutionItem)
            : base(parent)
        {
            // The cast requires the concrete class; any other INominalBoundaryConditionDef
            // implementation throws InvalidCastException here.
            var origDef = (NominalBoundaryConditionDef)origBcDef;
            parentSolution = solution.Moniker;
            // locations refers to the same collection object as the original, while refMonikers
            // and faceIds below get their own copies.
            locations = origDef.locations;
            foreach (IMoniker face in origDef.refMonikers)
                refMonikers.Add(face);

            faceIds = new List<ObjectId>(origDef.faceIds);
            bodyId = origDef.bodyId;
            isInsulatedFace = origDef.isInsulatedFace;
            isDefaultBc = origDef.isDefaultBc;
            SolutionItem = solutionItem;
            this.solution = solution.SolutionWrapper;
        }

        /// <summary>
        /// Copy constructor used by Clone.
        /// </summary>
        protected NominalBoundaryConditionDef(NominalBoundaryConditionDef other)
            : base(other)
        {
            if (other == null)
                throw new ArgumentNullException("other");

            parentSolution = other.parentSolution;
            locations = other.locations;
            foreach (IMoniker face in other.refMonikers)
                refMonikers.Add(face);

            faceIds = new List<ObjectId>(other.faceIds);
            bodyId = other.bodyId;
            isDefaultBc = other.isDefaultBc;
            isInsulatedFace = other.isInsulatedFace;

            // Copying the face update-state snapshot lets the clone's next Update compare against
            // the same baseline as the source.
            foreach (var kvp in other.lastFaceUpdateStates)
                lastFaceUpdateStates.Add(kvp);

            cachedIsOnMesh = other.cachedIsOnMesh;
            // Assigned to the field rather than through the property, so the clone is not filed in
            // the mapping table and the copied solution below is kept.
            solutionItem = other.solutionItem;
            solution = other.solution;
        }

        private void AssertReferenceCheck(ICollection<IEvaluation> evals, BoundaryConditionType bcType)
        {
        }

        /// <summary>
        /// Turns evaluations into solver locations. Stored selections are expanded to their primary
        /// bucket, and components to the bodies and meshes of their source occurrence. For these
        /// two kinds the container's moniker is recorded once in refMonikers, and isStoredSelection
        /// stops each member from being recorded as well. Evaluations of any other kind are
        /// converted on their own. With updateFields false, GenerateLocationWrapper leaves faceIds,
        /// locations and the per-item monikers unchanged, so the call can be used to compare
        /// locations without side effects on those fields.
        /// </summary>
        internal ICollection<LocationBase> GenerateLocations(IPartDef parent, BoundaryConditionType bcType, SrSolutionType solutionType, ICollection<IEvaluation> evals, Point3D? origin = default(Point3D?), bool updateFields = true)
        {
            // A set, so two evaluations that produce equal locations give one entry.
            var locationSet = new HashSet<LocationBase>();

            PointLocationWrapper pointLocation = null;
            if (origin.HasValue)
                pointLocation = new PointLocationWrapper(origin.Value.X, origin.Value.Y, origin.Value.Z);

            foreach (IEvaluation eval in evals)
            {
                if (eval is IStoredSelection selection)
                {
                    foreach (IEvaluation item in selection.GetSelection(SelectionBucket.Primary))
                    {
                        LocationBase location = GenerateLocationWrapper(item, parent, bcType, solutionType, updateFields, true);
                        if (location != null)
                        {
                            // AddUnique keeps a selection with several valid members from being
                            // recorded more than once.
                            refMonikers.AddUnique(selection.Moniker);
                            locationSet.Add(location);
                        }
                    }
                }
                else if (eval is IComponent component)
                {
                    var validChildren = new List<IEvaluation>();
                    validChildren.AddRange(component.SourceOccurrence.GetChildren<INominalBody>());
                    validChildren.AddRange(component.SourceOccurrence.GetChildren<IMesh>());
                    foreach (IEvaluation item in validChildren)
                    {
                        LocationBase location = GenerateLocationWrapper(item, parent, bcType, solutionType, updateFields, true);
                        if (location != null)
                        {
                            refMonikers.AddUnique(component.Moniker);
                            locationSet.Add(location);
                        }
                    }
                }
                else
                {
                    // A plain evaluation passes isStoredSelection as false, so its own moniker is
                    // recorded when updateFields is set.
                    var location = GenerateLocationWrapper(eval, parent, bcType, solutionType, updateFields);
                    if (location != null)
                    {
                        locationSet.Add(location);
                    }
                }
            }

            if (updateFields)
            {
                // bodyId is taken from whichever location the set enumerates first; locations of
                // other kinds leave bodyId unchanged.
                LocationBase baseLocation = locationSet.FirstOrDefault();
                if (baseLocation != null)
                {
                    if (baseLocation is SurfaceLocationWrapper surfaceLocation)
                        bodyId = surfaceLocation.PartId;
                    else if (baseLocation is PartLocationWrapper partLocation)
                        bodyId = partLocation.PartId;
                }
            }

            // With an origin, all gathered targets are folded into a single remote-source location
            // anchored at that point. With no targets, the origin is dropped and an empty set is
            // returned.
            if (pointLocation != null && locationSet.Any())
            {
                var remoteLocationWrapper = new RemoteSourceLocationWrapper(pointLocation, locationSet);
                locationSet = new HashSet<LocationBase>() { remoteLocationWrapper };
            }

            return locationSet;
        }

        /// <summary>
        /// Maps one evaluation to a location and, when updateFields is set, appends the matching
        /// entries to refMonikers, faceIds and locations. Evaluations of unsupported kinds return
        /// null, and callers skip them.
        /// </summary>
        private LocationBase GenerateLocationWrapper(IEvaluation eval, IPartDef parent, BoundaryConditionType bcType, SrSolutionType solutionType, bool updateFields, bool isStoredSelection = false)
        {
            LocationBase location = null;
            // validBody is the evaluation itself when it is a nominal body or a mesh, otherwise
            // null.
            IEvaluation validBody = (IEvaluation)(eval as INominalBody) ?? eval as IMesh;
            // A body or mesh is looked up by itself; a face or mesh point is looked up by its
            // parent, which gives the id of the body that owns it.
            SpecialResultsBodyTable.TryGetBodyId(parent, validBody ?? eval.Parent, out var bodyId);

            if (validBody != null)
            {
                // Heat flow in a thermal solution and initial temperature apply to the whole part;
                // every other type targets all surfaces of the body.
                if (UsePartLocationWrapper(bcType, solutionType))
                {
                    location = new PartLocationWrapper(bodyId);
                }
                else
                {
                    location = new SurfaceLocationWrapper(bodyId, SurfaceLocationWrapper.AllSurfaces);
                }
                if (updateFields)
                {
                    if (!isStoredSelection)
                        refMonikers.Add(validBody.Moniker);
                    faceIds.Add(validBody.GetMaster().Definition.Id);
                    // The recorded pair is always (bodyId, AllSurfaces), even when a part location
                    // was built.
                    locations.Add(new Pair<uint, uint>(bodyId, SurfaceLocationWrapper.AllSurfaces));
                }
                return location;
            }
            else if (eval is INominalFace || eval is IPersistentMeshPoint)
            {
                // Persistent mesh points are resolved through the face table in the same way as
                // faces.
                SpecialResultsFaceTable.TryGetFaceId(parent, eval, out var surfaceId);
                location = new SurfaceLocationWrapper(bodyId, surfaceId);
                if (updateFields)
                {
                    if (!isStoredSelection)
                        refMonikers.Add(eval.Moniker);
                    faceIds.Add(eval.GetMaster().Definition.Id);
                    locations.Add(new Pair<uint, uint>(bodyId, surfaceId));
                }
            }
            else if (eval is IMeshPoint meshPoint)
            {
                // A plain mesh point has no face-table entry, so this definition's own Id serves
                // as the surface id, and the same Id is added to faceIds.
                location = new SurfaceLocationWrapper(bodyId, (uint)this.Id.Value);
                if (updateFields)
                {
                    if (!isStoredSelection)
                        refMonikers.Add(meshPoint.Moniker);
                    faceIds.Add(this.Id);
                    locations.Add(new Pair<uint, uint>(bodyId, (uint)this.Id.Value));
                }
            }

            // Null for any evaluation that is not a body, mesh, face or mesh point.
            return location;
        }

        /// <summary>
        /// Always false, so this definition never merges into another document.
        /// </summary>
        protected internal override bool ShouldMerge(IDocument newDoc)
        {
            return false;
        }

        /// <summary>
        /// Drops the static solution-item map of a closed document. It first checks that no open
        /// document still has the same Id.
        /// </summary>
        private static void DocManager_DocumentRemoved(object sender, SubjectEventArgs<IDocument> e)
        {
            if (DocManager.Instance.Documents.Select(d => d.Id).Contains(e.Subject.Id))
                return;

            if (idToSolutionItemPerDoc.TryGetValue(e.Subject.Id, out IDictionary<PersistentId, IApolloSolutionItem> solutionItems))
            {
                // Clearing empties the inner map without disposing its items, unlike
                // RemoveFromMappingTable.
                solutionItems.Clear();
                idToSolutionItemPerDoc.Remove(e.Subject.Id);
            }
        }

        /// <summary>
        /// Uses the default worker that has no post-update step, and the key below comes from the
        /// same worker class.
        /// </summary>
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return definitionUpdateWorkerKey; }
        }

        /// <summary>
        /// Read-and-reset. If Update set the flag, the first read returns true and clears it, and
        /// every later read returns false until Update or RestoreApolloData sets it again. Read it
        /// once per update cycle.
        /// </summary>
        public bool ShouldUpdateSolutionItem
        {
            get
            {
                bool result = updateSolutionItem;
                updateSolutionItem = false;
                return result;
            }
        }

        /// <summary>
        /// Reports whether the item's current locations differ from those that the still-alive
        /// references would produce now. It returns false whenever the item, solution, context,
        /// design or root part is missing.
        /// </summary>
        public virtual bool NeedLocationUpdate
        {
            get
            {
                if (SolutionItem == null || Solution == null)
                    return false;

                IEvalContext context = DocManager.Instance.GetContext(Document);
                if (context == null)
                    return false;

                IDesign design = Design.GetDesign(context);
                if (design == null)
                    return false;

                IPart rootPart = design.RootPart;
                if (rootPart == null)
                    return false;

                ICollection<LocationBase> currentLocations = SolutionItem.GetSolutionItemLocations(Solution).ToList();
                var aliveEvals = refMonikers.Select(m => m.Resolve(context)).Where(e => NominalHelper.IsAlive(e)).ToList();
                // updateFields is false here, so regenerating the locations does not add to
                // faceIds or locations; the result is compared with the item's current location
                // list.
                return !CollectionHelper.Equals(GenerateLocations(rootPart.Definition, (BoundaryConditionType)Type, Solution.SolutionType, aliveEvals, null, false), currentLocations);
            }
        }

        public bool IgnoreUpdate { get; set; }

        /// <summary>
        /// Scales a user-entered displacement in mm to the metres the item stores; for example, 5
        /// becomes 0.005. Values for other types pass through unchanged.
        /// </summary>
        public static double ConvertDisplacementValue(double val, BoundaryConditionType newBcType)
        {
            if (newBcType == BoundaryConditionType.Displacement)
            {
                // Need to convert Value Displacement -> RH solution item (expected value: m, InputView value: mm)
                return val / 1000;
            }

            return val;
        }

        /// <summary>
        /// True only for heat flow in a thermal solution and for initial temperature, the cases
        /// that get a whole-part location instead of surface locations.
        /// </summary>
        public static bool UsePartLocationWrapper(BoundaryConditionType bcType, SrSolutionType solutionType)
        {
            if (solutionType == SrSolutionType.ThermalSolutionType && bcType == BoundaryConditionType.HeatFlow)
                return true;
            if (bcType == BoundaryConditionType.InitialTemperature)
                return true;

            return false;
        }

        /// <summary>
        /// Revalidates the condition after a document change and decides, through
        /// updateSolutionItem, whether its solution item needs refreshing. It returns false when
        /// the parent solution is gone or the base update fails.
        /// </summary>
        public override bool Update()
        {
            // Cleared on every update so IsOnMesh resolves its references again.
            cachedIsOnMesh = null;
            if (IgnoreUpdate)
                return true;

            if (Solution == null || IgnoreUpdate)
                return true;

            if (SolutionItem == null)
                return true;

            var doc = Document;
            IEvalContext context = DocManager.Instance.GetContext(doc);
            IEvaluation parentEval = ParentSolution.Resolve(context);
            // A parent solution that no longer resolves to a live evaluation makes this condition
            // invalid, and it is backed up before reporting failure.
            if (!NominalHelper.IsAlive(parentEval))
            {
                Backup();
                return false;
            }

            bool updated = base.Update();
            if (!updated)
            {
                // When the base update fails, the item is detached from its solution.
                this.RemoveImplementor();
                return false;
            }

            // Default and gravity conditions track no faces, so the face bookkeeping below is
            // skipped.
            if (IsDefaultBcOrGravity)
                return updated;

            // Changes are gathered here and applied after the loop, because refMonikers cannot be
            // modified while it is being enumerated.
            var setNewIds = new Collection<IMoniker>();
            var originalFaceIds = new Collection<IMoniker>();
            // Each face master's current update state, computed once per master even when several
            // references share it.
            Dictionary<IEvaluation, ObjectId> faceUpdateStates = new Dictionary<IEvaluation, ObjectId>();
            foreach (IMoniker face in refMonikers)
            {
                ICollection<IMoniker> survivors = doc.GetSurvivors(face);
                IEvaluation resolvedFace = face.Resolve(context);
                // A reference counts as lost when it no longer resolves or the part it sits in is
                // deleted; its survivors, if any, replace it.
                if (resolvedFace == null || ((IDeleteStateProvider)resolvedFace.GetParent<IPart>()).IsDeleted)
                {
                    if (survivors != null)
                    {
                        foreach (IMoniker survivor in survivors)
                        {
                            // Each survivor is queued even when it does not resolve now, so it
                            // stays referenced.
                            setNewIds.Add(survivor);
                            IEvaluation survivorFace = survivor.Resolve(context);
                            if (survivorFace != null)
                            {
                                var master = survivorFace.GetMaster();
                                if (master != null)
                                {
                                    // If survivor exists and is not deleted, get it's current UpdateState.
                                    // If the UpdateState doesn't match with the stored lastFaceUpdateState, set Bc to invalid so it updates again.
                                    ObjectId currentState;
                                    if (faceUpdateStates.TryGetValue(master, out currentState) == false)
                                    {
                                        // A mesh point's update state comes from its parent
                                        // definition; any other master's comes from its own
                                        // definition.
                                        currentState = (master is IMeshPoint) ? master.Parent.Definition.UpdateState : master.Definition.UpdateState;
                                        faceUpdateStates.Add(master, currentState);
                                    }

                                    // A master whose state changed since the last snapshot needs
                                    // an update. A master with no earlier entry does not trigger
                                    // it here, but the count check below may.
                                    if (updateSolutionItem == false &&
                                        lastFaceUpdateStates.ContainsKey(master) &&
                                        lastFaceUpdateStates[master] != currentState)
                                    {
                                        updateSolutionItem = true;
                                    }
                                }
                            }
                        }
                    }
                    // Any lost reference forces an update, whether or not it had survivors.
                    originalFaceIds.Add(face);
                    if (updateSolutionItem == false)
                        updateSolutionItem = true;
                }
                else
                {
                    var master = resolvedFace.GetMaster();
                    if (master != null)
                    {
                        ObjectId currentState;
                        if (faceUpdateStates.TryGetValue(master, out currentState) == false)
                        {
                            currentState = (master is IMeshPoint) ? master.Parent.Definition.UpdateState : master.Definition.UpdateState;
                            faceUpdateStates.Add(master, currentState);
                        }

                        if (updateSolutionItem == false &&
                            lastFaceUpdateStates.ContainsKey(master) &&
                            lastFaceUpdateStates[master] != currentState)
                        {
                            updateSolutionItem = true;
                        }
                    }
                }
            }

            // Backs up once, then swaps lost references for their survivors.
            if (originalFaceIds.Any() || setNewIds.Any())
            {
                Backup();

                foreach (IMoniker originalFace in originalFaceIds)
                {
                    updateSolutionItem = true;
                    refMonikers.Remove(originalFace);
                }

                foreach (IMoniker newFace in setNewIds)
                {
                    updateSolutionItem = true;
                    refMonikers.Add(newFace);
                }

                // With no references left, faceIds is replaced by an empty collection so no stale
                // ids remain.
                if (refMonikers.Any() == false)
                {
                    updateSolutionItem = true;
                    faceIds = new Collection<ObjectId>();
                }
            }

            // If the count of saved faces doesn't match with the count from the current update, set Bc to invalid.
            if (updateSolutionItem == false)
            {
                // Check if LastFaceUpdateStates contains any deleted face
                if (lastFaceUpdateStates.Keys.Any(e => ((IDeleteStateProvider)e).IsDeleted) ||
                    // Check also face count matches if no faces have been deleted.
                    lastFaceUpdateStates.Count != faceUpdateStates.Count)
                {
                    updateSolutionItem = true;
                }
            }

            // Store LastFaceUpdateStates for next update.
            lastFaceUpdateStates.Clear();
            // The snapshot is replaced on every pass, so the next Update compares against this
            // state.
            foreach (var face in faceUpdateStates)
            {
                lastFaceUpdateStates.Add(face);
            }

            return updated;
        }

        /// <summary>
        /// Narrows the base evaluation to the boundary-condition interface; it relies on
        /// CreateEvaluation below producing that type.
        /// </summary>
        public INominalBoundaryCondition GetEvaluation(IEvalContext context)
        {
            return (INominalBoundaryCondition)base.GetEvaluation(context);
        }

        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new NominalBoundaryCondition(context, this);
        }

        /// <summary>
        /// Uses the copy constructor, so the clone shares the item but is not re-filed in the
        /// mapping table.
        /// </summary>
        public override IDefinition Clone() => new NominalBoundaryConditionDef(this);

        protected internal NominalBoundaryConditionDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // With no item, the cached id from earlier data is written again; otherwise a fresh id
            // is taken from the item.
            info.AddValue("solutionItemId", (SolutionItem == null) ? solutionItemId : NominalBoundaryCondition.GetSolutionItemId(this, true));
            // Written through the property, which reads the live vector when there is one and
            // falls back to the remembered direction.
            info.AddValue("vectorDirection", VectorDirection);
            info.AddValue("locations", locations.ToArray());
            info.AddValue("faceIds", faceIds.ToArray());
            info.AddValue("bodyId", bodyId);
            info.AddValue("refMonikers", refMonikers.ToArray());
            info.AddValue("isDefaultBc", isDefaultBc);
            info.AddValue("isInsulatedFace", isInsulatedFace);
            info.AddValue("parentSolution", ParentSolution);

            // Makes the serializer restore a NominalBoundaryConditionDef_v1 proxy, which hands its
            // fields to SetObjectData.
            DeserializationProxy.SetType(info, typeof(NominalBoundaryConditionDef_v1));
        }

        /// <summary>
        /// Restores the fields from the proxy into fresh lists. parentSolution is not restored, and
        /// the ParentSolution getter finds it lazily from the solution.
        /// </summary>
        internal void SetObjectData(NominalBoundaryConditionDef_v1 data)
        {
            solutionItemId = data.solutionItemId;

            locations = new List<Pair<uint, uint>>();
            for (int i = 0; i < data.locations.Length; i++)
            {
                locations.Add(data.locations[i]);
            }

            faceIds = new List<ObjectId>();
            for (int i = 0; i < data.faceIds.Length; i++)
            {
                faceIds.Add(data.faceIds[i]);
            }

            refMonikers = new List<IMoniker>();
            for (int i = 0; i < data.refMonikers.Length; i++)
            {
                refMonikers.Add(data.refMonikers[i]);
            }

            bodyId = data.bodyId;
            isDefaultBc = data.isDefaultBc;
            isGravity = data.isGravity;
            isInsulatedFace = data.isInsulatedFace;
            vectorDirection = data.vectorDirection;
        }

        /// <summary>
        /// Null when no id has been cached.
        /// </summary>
        public uint? CachedSolutionItemId => solutionItemId.HasValue ? solutionItemId.Value : (uint?)null;

        public uint BodyId
        {
            get { return bodyId; }
        }

        public ICollection<Pair<uint, uint>> Locations
        {
            get { return locations; }
        }

        public ICollection<ObjectId> FaceIds
        {
            get { return faceIds; }
        }

        public ICollection<IMoniker> Faces
        {
            get { return refMonikers; }
        }

        /// <summary>
        /// True when any reference resolves to a mesh or mesh point. The answer is cached until the
        /// next Update clears it.
        /// </summary>
        public bool IsOnMesh
        {
            get
            {
                if (cachedIsOnMesh.HasValue)
                    return cachedIsOnMesh.Value;

                foreach (IMoniker m in refMonikers)
                {
                    // When no reference resolves, or there is no context, the result is cached as
                    // false.
                    IEvalContext context = DocManager.GetEvalContext(Document);
                    if (context != null)
                    {
                        IEvaluation e = m.Resolve(context);
                        // Part definition does just contain meshPoint except mesh itself. Thus both checks are needed.
                        if (e is IMeshPoint || e is IMesh)
                        {
                            cachedIsOnMesh = true;
                            return true;
                        }
                    }
                }
                cachedIsOnMesh = false;
                return false;
            }
        }

        /// <summary>
        /// Unknown when there is no item, otherwise the item's own type.
        /// </summary>
        public ExtensibleEnum<BoundaryConditionType> Type
        {
            get
            {
                if (SolutionItem == null)
                    return BoundaryConditionType.Unknown;
                return SolutionItem.Type;
            }
        }

        /// <summary>
        /// True only for an item that yields a vector value.
        /// </summary>
        public virtual bool IsVectorBC
        {
            get
            {
                if (SolutionItem == null)
                    return false;

                Vector value;
                return SolutionItem.TryGetVectorSolutionItemValue(out value);
            }
        }

        /// <summary>
        /// Returns 0 with no item and NaN when the item is not scalar, for example when it holds a
        /// vector.
        /// </summary>
        public virtual double Value
        {
            get
            {
                if (SolutionItem == null)
                    return 0;

                if (SolutionItem.TryGetScalarSolutionItemValue(out double value))
                    return value;

                return double.NaN;
            }
            // Ignored unless the item is scalar, and does nothing when the value is unchanged.
            // Backup runs before the write so undo sees the old value; SetModified runs only after
            // a successful write.
            set
            {
                if (SolutionItem == null)
                    return;

                if (!SolutionItem.TryGetScalarSolutionItemValue(out double val))
                    return;
                if (val == value)
                    return;

                Backup();

                if (!SolutionItem.TrySetScalarSolutionItemValue(value))
                    return;

                SetModified();
            }
        }

        /// <summary>
        /// Returns Vector.Zero with no item and Vector.NaN when the item is not a vector.
        /// </summary>
        public virtual Vector VectorValue
        {
            get
            {
                if (SolutionItem == null)
                    return Vector.Zero;

                if (SolutionItem.TryGetVectorSolutionItemValue(out Vector value))
                {
                    // Reading a vector remembers its direction, unless the direction is zero. A
                    // zero vector such as (0,0,0) keeps the last known direction.
                    if (!value.Direction.IsZero)
                        vectorDirection = value.Direction;

                    return value;
                }

                return Vector.NaN;
            }
            // Follows the same guard, backup and modify sequence as the Value setter, and also
            // remembers a non-zero direction after a successful write.
            set
            {
                if (SolutionItem == null)
                    return;

                if (!SolutionItem.TryGetVectorSolutionItemValue(out Vector val))
                    return;
                if (val.Equals(value))
                    return;

                Backup();

                if (!SolutionItem.TrySetVectorSolutionItemValue(value))
                    return;

                if (!value.Direction.IsZero)
                    vectorDirection = value.Direction;

                SetModified();
            }
        }

        /// <summary>
        /// The live vector's direction when there is one and it is non-zero, otherwise the last
        /// remembered direction, which may be null.
        /// </summary>
        public Direction? VectorDirection
        {
            get
            {
                if (!Vector.IsNaN(VectorValue))
                {
                    if (!VectorValue.Direction.IsZero)
                        return VectorValue.Direction;
                }

                return vectorDirection;
            }
        }

        public bool IsDefaultBc
        {
            get { return isDefaultBc; }
        }

        /// <summary>
        /// True when the item also implements ITimeableObjectWrapper.
        /// </summary>
        public bool IsTimeable => SolutionItem is ITimeableObjectWrapper;

        // using lazy is fine for backup/reverting obsolete part.
        public IMoniker<ISpecialResultsSolution> ParentSolution
        {
            // When parentSolution is missing but a solution exists, this searches the root part's
            // solutions for the one whose wrapper equals Solution and caches its moniker. It stays
            // null if none matches.
            get
            {
                if (parentSolution == null && Solution != null)
                {
                    // When the nominal boundary condition is loaded from scdoc file.
                    IEvalContext context = DocManager.Instance.GetContext(this.Document);
                    var localeRootPart = Design.GetDesign(context).RootPart;
                    foreach (ISpecialResultsSolution nominalEval in localeRootPart.GetChildren<ISpecialResultsSolution>())
                    {
                        if (nominalEval.SolutionWrapper.Equals(Solution))
                        {
                            parentSolution = nominalEval.Moniker;
                            break;
                        }
                    }
                }
                return parentSolution;
            }
        }

        /// <summary>
        /// Sets the moniker and the wrapper together, leaving the item and the mapping table
        /// unchanged.
        /// </summary>
        public void SetParentSolution(ISpecialResultsSolution solutionEval)
        {
            parentSolution = solutionEval.Moniker;
            solution = solutionEval.SolutionWrapper;
        }

        private bool isSessionUpdate = false;
        /// <summary>
        /// Update-state snapshot per face master from the last Update; Update compares against it
        /// to detect geometry changes.
        /// </summary>
        private IDictionary<IEvaluation, ObjectId> lastFaceUpdateStates = new Dictionary<IEvaluation, ObjectId>();
        /// <summary>
        /// (body id, surface id) pairs for each target; whole bodies use
        /// SurfaceLocationWrapper.AllSurfaces as the surface id.
        /// </summary>
        protected ICollection<Pair<uint, uint>> locations = new Collection<Pair<uint, uint>>();
        /// <summary>
        /// Master definition ids of the referenced entities; plain mesh points contribute this
        /// definition's own Id.
        /// </summary>
        protected ICollection<ObjectId> faceIds = new Collection<ObjectId>();
        /// <summary>
        /// The references as selected; stored selections and components are kept as one moniker
        /// each, not expanded into their members.
        /// </summary>
        protected ICollection<IMoniker> refMonikers = new Collection<IMoniker>();
        /// <summary>
        /// Set by Update and RestoreApolloData, and consumed by ShouldUpdateSolutionItem.
        /// </summary>
        protected bool updateSolutionItem;
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
        /// <summary>
        /// Shared by all instances: document id mapped to PersistentId mapped to item. The
        /// SolutionItem getter falls back to it when the field is null, and DocumentRemoved clears
        /// a document's entry.
        /// </summary>
        private static IDictionary<Guid, IDictionary<PersistentId, IApolloSolutionItem>> idToSolutionItemPerDoc =
                    new Dictionary<Guid, IDictionary<PersistentId, IApolloSolutionItem>>();
        /// <summary>
        /// Item id kept from deserialized data, and written again by GetObjectData while no item is
        /// attached.
        /// </summary>
        protected uint? solutionItemId = null;
        protected uint bodyId;
        protected bool? cachedIsOnMesh = null;
        protected Direction? vectorDirection = null;
        protected bool isDefaultBc;
        internal IMoniker<ISpecialResultsSolution> parentSolution;
        protected IApolloSolution solution;
        internal IApolloSolutionItem solutionItem = null;
        /// <summary>
        /// Read only from deserialized data; IsGravity is decided by type instead.
        /// </summary>
        protected bool isGravity;
        protected bool isInsulatedFace;

        /// <summary>
        /// Stores the item in the field and files it under the current document and PersistentId,
        /// replacing any earlier entry. The first item of a document creates that document's inner
        /// map.
        /// </summary>
        protected void AddToMappingTable(IApolloSolutionItem solutionItem)
        {
            this.solutionItem = solutionItem;
            if (idToSolutionItemPerDoc.TryGetValue(Document.Id, out var solutionItems))
            {
                if (!solutionItems.TryGetValue(PersistentId, out var _))
                    solutionItems.Add(PersistentId, solutionItem);
                else
                    solutionItems[PersistentId] = solutionItem;
            }
            else
            {
                idToSolutionItemPerDoc.Add(this.Document.Id,
                    new Dictionary<PersistentId, IApolloSolutionItem>() { { this.PersistentId, solutionItem } });
            }
        }

        /// <summary>
        /// Disposes the filed item and removes its entry. The solutionItem field is left as it was.
        /// </summary>
        protected void RemoveFromMappingTable()
        {
            if (idToSolutionItemPerDoc.TryGetValue(Document.Id, out var solutionItems) &&
                solutionItems.TryGetValue(this.PersistentId, out var solutionItem))
            {
                solutionItem.Dispose();
                solutionItems.Remove(PersistentId);
            }
        }

        /// <summary>
        /// Files the current field value under the current document and PersistentId again; without
        /// an item it does nothing.
        /// </summary>
        public void UpdateMappingTable()
        {
            if (solutionItem != null)
                AddToMappingTable(solutionItem);
        }

        /// <summary>
        /// Fetched lazily from the item and cached. The SolutionItem setter clears it so the next
        /// read refetches it.
        /// </summary>
        public IApolloSolution Solution
        {
            get
            {
                if (solution == null && SolutionItem != null)
                {
                    solution = SolutionItem.GetSolution();
                }
                return solution;
            }
        }

        /// <summary>
        /// The field wins. When it is null, the item filed for this document and PersistentId is
        /// adopted and cached in the field.
        /// </summary>
        public IApolloSolutionItem SolutionItem
        {
            get
            {
                if (solutionItem == null && idToSolutionItemPerDoc.TryGetValue(this.Document.Id, out var solutionItems) &&
                    solutionItems.TryGetValue(this.PersistentId, out IApolloSolutionItem solutionItemTemp))
                    solutionItem = solutionItemTemp;

                return solutionItem;
            }

            // A null value is filed in the table as well, and the cached solution is cleared.
            set
            {
                solutionItem = value;
                solution = null;
                AddToMappingTable(solutionItem);
            }
        }

        /// <summary>
        /// Default conditions and conditions without an item give null instead of a copy.
        /// </summary>
        protected virtual IApolloSolutionItem CopySolutionItemInternal()
        {
            if (SolutionItem == null || IsDefaultBc)
                return null;

            return SolutionItem.CopySolutionItem();
        }

        public virtual IApolloSolutionItem CopySolutionItem()
        {
            return CopySolutionItemInternal();
        }

        /// <summary>
        /// Fills the solution only when none is cached; an existing one is kept.
        /// </summary>
        public void SetSolutionAfterResume(IApolloSolution savedSolution)
        {
            if (solution == null)
                solution = savedSolution;
        }

        /// <summary>
        /// Unused, since only FemFaces are supported now.
        /// </summary>
        public void RemoveFaceId(uint surfaceId)
        {
        }

        /// <summary>
        /// Backs up first, so the removal can be undone. The item is only detached from its
        /// solution and remains in the mapping table.
        /// </summary>
        public void RemoveImplementor()
        {
            Backup();

            // remove link between InnerBc and a solution, in case of the default BC (no self weight) SolutionItem will not available.
            if (Solution != null && SolutionItem != null)
                SolutionItem.RemoveFromSolution(Solution);
        }

        /// <summary>
        /// Changes the BC type.
        /// </summary>
        public virtual void ChangeImplementor(BoundaryConditionType bcType)
        {
            // The requested type is converted first, so the comparison below is made against the
            // item's own type.
            BoundaryConditionType newType = NominalBoundaryCondition.ConvertToRhType(bcType);
            bool isInsulatedFaceBc = (bool)(bcType == BoundaryConditionType.InsulatedFace);
            // Nothing to do when both the converted type and the insulated-face state already
            // match.
            if (SolutionItem.ItemType == newType && isInsulatedFace == isInsulatedFaceBc)
                return;

            // No backup or modified mark while the undo manager is rolling, so replaying undo does
            // not record new history.
            if (!UndoManagerBase.Instance.IsRolling)
                Backup();

            isInsulatedFace = isInsulatedFaceBc;
            var oldLocations = SolutionItem.GetSolutionItemLocations(Solution).ToList();
            var displacementToStructural = (SolutionItem.ItemType == BoundaryConditionType.Displacement);

            // store old values
            bool oldHadVector = SolutionItem.TryGetVectorSolutionItemValue(out var oldVector);
            // A displacement item stores metres, so its values are scaled back by 1000 to user
            // units; ConvertDisplacementValue divides again only if the new type is displacement.
            // For example, 0.002 m becomes 2 for a force, or back to 0.002 for a displacement.
            oldVector = oldHadVector ? displacementToStructural ? VectorValue * 1000 : VectorValue : new Vector(0, 0, 0);

            bool oldHadScalar = SolutionItem.TryGetScalarSolutionItemValue(out var oldScalar);
            oldScalar = oldHadScalar ? displacementToStructural ? Value * 1000 : Value : 0;

            // remove old Bc
            bool usedToBeSimple = NominalBoundaryCondition.IsNoValueBCType(SolutionItem.ItemType);
            // The old item leaves the solution before its replacement is created at the same
            // locations.
            SolutionItem.RemoveFromSolution(Solution);

            // create new Bc
            if (NominalBoundaryCondition.IsVectorBCType(bcType))
            {
                // A vector target keeps the old components, or puts an old scalar into X with Y
                // and Z set to zero.
                if (oldHadVector)
                {
                    double newValueX = ConvertDisplacementValue(oldVector.X, bcType);
                    double newValueY = ConvertDisplacementValue(oldVector.Y, bcType);
                    double newValueZ = ConvertDisplacementValue(oldVector.Z, bcType);

                    SolutionItem = ApolloSolutionItem.CreateVectorSolutionItem(bcType, newValueX, newValueY, newValueZ, oldLocations, Solution);
                }
                else if (oldHadScalar || usedToBeSimple)
                {
                    double newValueX = ConvertDisplacementValue(oldScalar, bcType);
                    int newValueY = 0;
                    int newValueZ = 0;

                    SolutionItem = ApolloSolutionItem.CreateVectorSolutionItem(bcType, newValueX, newValueY, newValueZ, oldLocations, Solution);
                }
            }
            else
            {
                // A scalar target from a vector takes its magnitude; for example, (3,4,0) becomes
                // 5.
                if (oldHadVector)
                {
                    double newValueMagnitude = ConvertDisplacementValue(oldVector.Magnitude, bcType);
                    SolutionItem = ApolloSolutionItem.CreateScalarSolutionItem(bcType, newValueMagnitude, oldLocations, Solution);
                }
                else if (oldHadScalar || usedToBeSimple)
                {
                    SolutionItem = ApolloSolutionItem.CreateScalarSolutionItem(bcType,
                        ConvertDisplacementValue(oldScalar, bcType), oldLocations, Solution);
                }
            }

            if (!UndoManagerBase.Instance.IsRolling)
                SetModified();
        }

        /// <summary>
        /// Replaces the references with a new selection and recomputes locations, which default and
        /// gravity conditions skip. Only a selection made entirely of faces, bodies, components,
        /// stored selections or mesh points is applied; a mixed selection changes nothing. An empty
        /// selection satisfies All, so it clears the references.
        /// </summary>
        public void UpdateFaces(ICollection<IEvaluation> newRefs)
        {
            if (IsDefaultBcOrGravity)
                return;

            // Mesh points in the selection are first passed through ProcessMeshPoints.
            var validSelection = NominalBoundaryCondition.ProcessMeshPoints(newRefs, true);

            if (validSelection.All(e => e is INominalFace)
                || validSelection.All(e => e is INominalBody)
                || validSelection.All(e => e is IComponent)
                || validSelection.All(e => e is IStoredSelection)
                )
            {
                // Only live entities are kept as references.
                var monikers = validSelection.Where(f => NominalHelper.IsAlive(f)).Select(f => (IMoniker)f.Moniker).ToList();

                // remove the faces that are not used anymore from the BC
                UpdateSolutionItemLocations(monikers);
            }

            if (validSelection.All(e => e is IMeshPoint))
            {
                var monikers = validSelection.Where(m => NominalHelper.IsAlive(m)).Select(p => (IMoniker)p.Moniker).ToList();

                // remove the faces that are not used anymore from the BC
                UpdateSolutionItemLocations(monikers);
            }
        }

        /// <summary>
        /// Only user-created items can be deleted by the user; with no item, nothing can.
        /// </summary>
        public bool IsUserDeletable
        {
            get
            {
                if (SolutionItem == null)
                    return false;

                return SolutionItem.IsUserCreated;
            }
        }

        /// <summary>
        /// The flag restored from serialized data, not the type-based check below.
        /// </summary>
        public bool LegacyIsGravity => isGravity;

        public bool IsGravity => this is IGravityConditionDef;

        public bool IsInsulatedFace => isInsulatedFace;

        /// <summary>
        /// Empty with no item. The setter does nothing with no item or an unchanged name; otherwise
        /// it backs up, renames and marks the definition modified.
        /// </summary>
        public string Name
        {
            get
            {
                if (SolutionItem == null)
                    return string.Empty;

                return SolutionItem.Name;
            }
            set
            {
                if (SolutionItem == null || SolutionItem.Name == value)
                    return;

                Backup();
                SolutionItem.Name = value;
                SetModified();
            }
        }

        /// <summary>
        /// Default conditions, and gravity conditions identified by type, skip face tracking in
        /// Update, UpdateFaces and UpdateSolutionItemLocations.
        /// </summary>
        protected bool IsDefaultBcOrGravity
        {
            get
            {
                if (isDefaultBc)
                    return true;

                // for compatibility
                return IsGravity;
            }
        }

        /// <summary>
        /// Requires an item; with none, this dereferences null.
        /// </summary>
        public IEnumerable<LocationBase> GetSolutionItemLocations()
        {
            return SolutionItem.GetSolutionItemLocations(Solution);
        }

        /// <summary>
        /// Updates faces list in bc solution item if faces are changed.
        /// </summary>
        public virtual void UpdateSolutionItemLocations(ICollection<IMoniker> newFaceIds = null)
        {
            // With no item, no solution, or a default or gravity condition, nothing is rebuilt.
            if (SolutionItem == null || Solution == null || IsDefaultBcOrGravity)
                return;

            var usedSurfaces = new List<UsedSurface>();
            BoundaryConditionType type = (BoundaryConditionType)Type;
            // New references replace the old collection only after a backup, so the swap can be
            // undone.
            if (newFaceIds != null)
            {
                this.Backup();
                refMonikers = newFaceIds;
            }
            // faceIds and locations are rebuilt from scratch below, even when the final location
            // set turns out unchanged.
            faceIds.Clear();
            locations = new List<Pair<uint, uint>>();

            var locationSet = new List<LocationBase>();
            var context = DocManager.Instance.GetContext(Document);
            var design = Design.GetDesign(context);
            var rootPart = design.RootPart.Definition;
            var parentSolutionEval = ParentSolution.Resolve(context) as ISpecialResultsSolution;

            IEvaluation previousEval = null;
            bodyId = 0;

            // Only fluid solutions map entities to volume evaluations, using the design's volume
            // bodies that belong to the parent solution; other solution types pass an empty
            // collection.
            ICollection<INominalVolumeBodyInfo> volumeBodies = solution.SolutionType == SrSolutionType.FluidSolutionType ?
                                                                    design.RootPart.WalkAllBodies.OfType<INominalVolumeBodyInfo>().Where(v => parentSolutionEval.Bodies.Contains(v)).ToList()
                                                                    : EmptyCollection<INominalVolumeBodyInfo>.Default;

            foreach (var faceEval in refMonikers)
            {
                IEvaluation entity = faceEval.Resolve(context);
                // References that no longer resolve are skipped without being removed.
                if (entity == null)
                    continue;

                var lastEntities = new List<IEvaluation>();
                if (entity is INominalBody nb)
                {
                    // A body becomes the volume evaluations of its faces; if none map, it falls
                    // back to the body itself below.
                    lastEntities.AddRange(nb.Faces.Select(face => SpecialResultsNominalHelper.GetVolumeEvaluation(face, volumeBodies)).Where(item => item != null));
                }
                else if ((entity is IStoredSelection) || (entity is IComponent))
                {
                    // Members are gathered in a set, so an entity reached twice is processed once.
                    HashSet<IEvaluation> validSelection = new HashSet<IEvaluation>();
                    if (entity is IStoredSelection selection)
                    {
                        validSelection.AddRange(selection.GetSelection(SelectionBucket.Primary).Where(item => (item is INominalBody) || (item is IMesh) || (item is INominalFace) || (item is IMeshPoint)));
                    }
                    else if (entity is IComponent component)
                    {
                        validSelection.AddRange(component.SourceOccurrence.GetChildren<INominalBody>());
                        validSelection.AddRange(component.SourceOccurrence.GetChildren<IMesh>());
                    }
                    foreach (var item in validSelection)
                    {
                        if (item is INominalBody)
                        {
                            var solItems = ((INominalBody)item).Faces.Select(face => SpecialResultsNominalHelper.GetVolumeEvaluation(face, volumeBodies)).Where(i => i != null).ToList();
                            // A body whose faces map to nothing is kept as a body, so it still
                            // gets a whole-body location.
                            if (solItems.Any())
                                lastEntities.AddRange(solItems);
                            else
                                lastEntities.Add(item);
                        }
                        else
                        {
                            var volEval = SpecialResultsNominalHelper.GetVolumeEvaluation(item, volumeBodies);
                            if (volEval != null)
                            {
                                lastEntities.Add(volEval);
                                continue;
                            }
                            lastEntities.Add(item);
                        }
                    }
                }
                else
                {
                    IEvaluation volEval = SpecialResultsNominalHelper.GetVolumeEvaluation(entity, volumeBodies);
                    if (volEval != null)
                        lastEntities.Add(volEval);
                }

                // An entity with no volume mapping is used as it is.
                if (!lastEntities.Any())
                {
                    lastEntities.Add(entity);
                }

                foreach (var lastEntity in lastEntities)
                {
                    uint? surfaceId = null;
                    if (lastEntity is INominalFace || lastEntity is IMeshPoint)
                    {
                        // The body lookup is cached across consecutive entities with the same
                        // parent, so a run of faces on one body needs a single lookup.
                        if (previousEval != lastEntity.Parent)
                        {
                            previousEval = lastEntity.Parent;
                            SpecialResultsBodyTable.TryGetBodyId(rootPart, lastEntity.Parent, out bodyId);
                        }

                        // If Face is ported meshPoint, take master id.
                        ObjectId faceId = (lastEntity is IMeshPoint && (lastEntity is IPersistentMeshPoint) == false) ? Id : lastEntity.GetMaster().Id;
                        faceIds.Add(faceId);

                        if (lastEntity is INominalFace face)
                        {
                            if (SpecialResultsFaceTable.TryGetFaceId(rootPart, lastEntity, out uint faceRefId))
                            {
                                surfaceId = faceRefId;
                            }
                        }
                        //Stored Results
                        else if ((lastEntity is IPersistentMeshPoint) == true)
                        {
                            if (SpecialResultsFaceTable.TryGetFaceId(rootPart, lastEntity, out uint faceRefId))
                                surfaceId = faceRefId;
                        }
                        else if (lastEntity is IMeshPoint meshPoint)
                        {
                            surfaceId = (uint)this.Id.Value;  //discover id for mesh point
                        }

                        // A face or persistent mesh point missing from the face table still adds a
                        // face id but gets no location.
                        if (surfaceId.HasValue)
                        {
                            locationSet.Add(new SurfaceLocationWrapper(bodyId, surfaceId.Value));
                            locations.Add(new Pair<uint, uint>(bodyId, surfaceId.Value));
                        }
                    }
                    else if ((lastEntity is INominalBody) || (lastEntity is IMesh))
                    {
                        // A body overwrites bodyId, and resetting previousEval makes the next face
                        // look up its own body again.
                        SpecialResultsBodyTable.TryGetBodyId(rootPart, lastEntity, out bodyId);
                        previousEval = null;

                        // If Body is ported mesh, take master id.
                        faceIds.Add(lastEntity.GetMaster().Definition.Id);
                        surfaceId = SurfaceLocationWrapper.AllSurfaces;

                        // Part or surface location chosen as in GenerateLocationWrapper, while the
                        // recorded pair always uses AllSurfaces.
                        if (UsePartLocationWrapper(type, parentSolutionEval.SolutionWrapper.SolutionType))
                        {
                            locationSet.Add(new PartLocationWrapper(bodyId));
                        }
                        else
                        {
                            locationSet.Add(new SurfaceLocationWrapper(bodyId, surfaceId.Value));
                        }
                        locations.Add(new Pair<uint, uint>(bodyId, surfaceId.Value));
                    }
                }
            }

            List<LocationBase> oldLocations = SolutionItem.GetSolutionItemLocations(Solution).ToList();
            // An existing remote-source location keeps its source point; only its targets are
            // compared and replaced.
            var oldSurfaceLocation = oldLocations.OfType<RemoteSourceLocationWrapper>().FirstOrDefault();

            bool isSameLocation = false;
            if (oldSurfaceLocation != null)
            {
                // On a difference, the new targets are wrapped under the old source, and bodyId is
                // taken from the first surface target, or else the first part target.
                isSameLocation = CollectionHelper.Equals(oldSurfaceLocation.Targets.ToList(), locationSet);
                if (!isSameLocation)
                {
                    var targets = new List<LocationBase>(locationSet);
                    locationSet = new List<LocationBase>() { new RemoteSourceLocationWrapper(oldSurfaceLocation.Source, targets) };

                    // In case of remote bc, surface locations holds the real part id.
                    var firstLocation = targets.OfType<SurfaceLocationWrapper>().FirstOrDefault();
                    if (firstLocation != null)
                    {
                        bodyId = firstLocation.PartId;
                    }
                    else
                    {
                        var firstPartLocation = targets.OfType<PartLocationWrapper>().FirstOrDefault();
                        if (firstPartLocation != null)
                        {
                            bodyId = firstPartLocation.PartId;
                        }
                    }
                }
            }
            else
            {
                // Without a remote source, the new set is compared directly, and on a difference
                // bodyId comes from the first surface location.
                isSameLocation = CollectionHelper.Equals(oldLocations, locationSet);
                if (!isSameLocation)
                {
                    // get part and body id from first surface location.
                    var firstSurfaceLocation = locationSet.OfType<SurfaceLocationWrapper>().FirstOrDefault();
                    if (firstSurfaceLocation != null)
                    {
                        bodyId = firstSurfaceLocation.PartId;
                    }
                }
            }

            // The item is written only when the location set actually changed.
            if (isSameLocation)
                return;

            SolutionItem.SetSolutionItemLocations(locationSet, Solution);
        }

        private IEnumerable<ObjectId> ConvertMonikersToObjectIds(IEnumerable<IMoniker> monikers)
        {
            bool meshIdReturned = false;
            foreach (IMoniker m in monikers)
            {
                IEvalContext context = DocManager.Instance.GetContext(Document);
                if (context != null)
                {
                    IEvaluation f = m.Resolve(context);
                    if (f != null)
                    {
                        if (!f.IsImplicit)
                        {
                            IEvaluation fMaster = f.GetMaster();
                            if (fMaster != null)
                            {
                                yield return fMaster.Definition.Id;
                            }
                        }
                        else
                        {
                            if (!meshIdReturned)
                            {
                                meshIdReturned = true;
                                yield return Id;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The item's values are captured before the base backup, so undo restores them together
        /// with the definition fields.
        /// </summary>
        protected internal override Definition CreateBackup()
        {
            BackupApolloData();
            return base.CreateBackup();
        }

        /// <summary>
        /// Undo snapshot of the item's name and value. GetUndoData fills Value or VectorValue but
        /// not both.
        /// </summary>
        protected class ApolloBcUndoData : IApolloUndoData
        {
            public string Name { get; set; }
            internal double? Value = null;
            internal Vector? VectorValue = null;
        }

        /// <summary>
        /// The snapshot from the last backup or restore; BackedUpData exposes it.
        /// </summary>
        protected IApolloUndoData backedUpApolloData = null;

        public virtual IApolloUndoData BackedUpData => backedUpApolloData;

        /// <summary>
        /// Overrides must return an ApolloBcUndoData or a subclass of it, since GetUndoData casts
        /// the result with as and then writes to it.
        /// </summary>
        protected virtual IApolloUndoData CreateUndoData()
        {
            return new ApolloBcUndoData();
        }

        /// <summary>
        /// Records the name, then the vector for a vector condition or otherwise the scalar, which
        /// is 0 or NaN when the item gives none.
        /// </summary>
        public virtual IApolloUndoData GetUndoData()
        {
            var res = CreateUndoData() as ApolloBcUndoData;
            res.Name = this.Name;
            if (IsVectorBC)
                res.VectorValue = VectorValue;
            else
                res.Value = Value;
            return res;
        }

        public virtual void BackupApolloData()
        {
            backedUpApolloData = GetUndoData();
        }

        /// <summary>
        /// Writes back whichever value the snapshot holds; the result of each try-set is not
        /// checked.
        /// </summary>
        protected virtual void RestoreApolloDataImpl(IApolloUndoData backedUpData)
        {
            var tmp = (ApolloBcUndoData)backedUpData;
            if (tmp.VectorValue.HasValue)
                SolutionItem.TrySetVectorSolutionItemValue(tmp.VectorValue.Value);
            if (tmp.Value.HasValue)
                SolutionItem.TrySetScalarSolutionItemValue(tmp.Value.Value);
        }

        /// <summary>
        /// The current state is captured before the snapshot is applied and kept as the new backup,
        /// so restoring that backup later swaps the values back. The item is flagged for update
        /// afterwards.
        /// </summary>
        public void RestoreApolloData(IApolloUndoData backedUpData)
        {
            if (backedUpData == null)
                return;

            var oldState = this.GetUndoData();
            SolutionItem.Name = backedUpData.Name;

            RestoreApolloDataImpl(backedUpData);
            backedUpApolloData = oldState;
            updateSolutionItem = true;
        }
    }
}
