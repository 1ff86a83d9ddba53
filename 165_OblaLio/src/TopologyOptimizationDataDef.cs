/*
 * Holds the settings and result bookkeeping for a topology optimization feature: the objective,
 * geometry constraints, per-solution settings, boundary-condition inflation size, result meshes
 * with a smoothed flag, and excluded bodies. The typed properties such as TargetVolume and
 * ComplianceIncrease are views over the constraint lists: they read the first constraint of a type
 * and rewrite the list when set. Result meshes and their old-to-new reference maps are kept as
 * monikers so they survive cloning and serialization, and a runtime map of resolved evaluations is
 * rebuilt from them whenever a lookup misses or the moniker maps change. Update prunes solution
 * settings and result bodies whose references no longer resolve, then defers to the base update.
 * GetObjectData writes the state under fixed keys and SetObjectData restores it from the
 * deserialized data object.
 */
namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    /// <summary>
    /// Deprecated. This definition is used to upgrade Topology Optimization features in V18 ad earlier in Scripting (ASC1.01) and VisualScript (ASC2.01) pathways.
    /// </summary>
    [Serializable]
    public class TopologyOptimizationDataDef : DefinitionWithUpdate, ITopologyOptimizationDataDef, ISerializable
    {
        /// <summary>
        /// New definitions start with the stiffness objective; the public constructor leaves it
        /// unchanged.
        /// </summary>
        private ExtensibleEnum<ObjectiveType> objectiveType = OblaLio.ObjectiveType.MaximizeStiffness;
        /// <summary>
        /// Mixed list of constraint kinds; the typed accessors below use the first entry of each
        /// kind, so the order of entries decides which value is reported.
        /// </summary>
        private IList<GeometryConstraintData> geometryConstraints = new List<GeometryConstraintData>();
        private IList<TopoOptSolutionSettingsData> solutionSettings = new List<TopoOptSolutionSettingsData>();
        private bool isActive;

        /// <summary>
        /// Result mesh moniker to its smoothed flag; the keys are what ResultMeshes exposes and
        /// what Update checks for dead bodies.
        /// </summary>
        private IDictionary<IMoniker<IEvaluation>, bool> resultBodyInfo = new Dictionary<IMoniker<IEvaluation>, bool>();
        /// <summary>
        /// Persisted form of the boundary-condition reference map: for each result mesh moniker, an
        /// inner map from the old reference moniker to the new reference moniker.
        /// </summary>
        private IDictionary<IMoniker<IEvaluation>, IDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>> bcRefToNewRefMap = new Dictionary<IMoniker<IEvaluation>, IDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>>();
        /// <summary>
        /// Set by Update when a target solution no longer resolves; cleared by reading
        /// TargetSolutionsUpdated.
        /// </summary>
        private bool targetSolutionsUpdated;
        /// <summary>
        /// Resolved counterpart of bcRefToNewRefMap. It is neither serialized nor cloned, and
        /// BuildRuntimeMap replaces it with a fresh dictionary each time.
        /// </summary>
        private IDictionary<IEvaluation, IDictionary<IEvaluation, IEvaluation>> runtimeMap = new Dictionary<IEvaluation, IDictionary<IEvaluation, IEvaluation>>();
        /// <summary>
        /// Replaced wholesale by ExcludeBodies, IncludeBodies and IncludeAllBodies, so any
        /// enumeration of the set handed out earlier keeps its old contents.
        /// </summary>
        private IEnumerable<IMoniker<IEvaluation>> excludedBodies = new OblaLio.Collections.Set<IMoniker<IEvaluation>>();
        private double bcInflationSize;
        /// <summary>
        /// Only set by the upgrade constructor; consumed and cleared by the SolutionSettings getter
        /// once it has an evaluation context.
        /// </summary>
        private ISpecialResultsSolutionDef oldSettingsSolutionDef;
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

        /// <inheritdoc cref="ITopologyOptimizationDataDef.IsActive"/>
        public bool IsActive
        {
            get { return this.isActive; }
            set
            {
                if (this.isActive == value)
                    return;
                this.isActive = value;
            }
        }

        /// <inheritdoc cref="ITopologyOptimizationDataDef.TargetSolutionsUpdated"/>
        public bool TargetSolutionsUpdated
        {
            // Read-and-clear: the first read after Update dropped a dead target returns true, and
            // every later read returns false until Update drops another.
            get
            {
                var result = this.targetSolutionsUpdated;
                this.targetSolutionsUpdated = false;
                return result;
            }
        }

        /// <inheritdoc cref="ITopologyOptimizationDataDef.ObjectiveType"/>
        public ExtensibleEnum<ObjectiveType> ObjectiveType
        {
            get { return this.objectiveType; }
            set
            {
                if (this.objectiveType == value)
                    return;
                this.objectiveType = value;
            }
        }

        /// <inheritdoc cref="ITopologyOptimizationDataDef.GeometryConstraints"/>
        public IList<GeometryConstraintData> GeometryConstraints
        {
            get { return geometryConstraints; }
            set { geometryConstraints = value; }
        }

        /// <inheritdoc cref="ITopologyOptimizationDataDef.SolutionSettings"/>
        public IList<TopoOptSolutionSettingsData> SolutionSettings
        {
            // Lazy conversion: it runs only while the list is empty and an upgrade solution
            // definition is pending. Without a context nothing changes and the attempt repeats on
            // the next read. With a context the pending definition is cleared whether or not the
            // solution was alive, so a dead solution leaves the list empty for good.
            get
            {
                // HACK to upgrade follower features from V18 - where SpecialResultsSolution is only available at runtime.  
                // If the solution constraints is not set yet, try to create and/or upgrade it from the target special results solution
                if (solutionSettings != null && !solutionSettings.Any() && this.oldSettingsSolutionDef != null)
                {
                    var context = DocManager.GetEvalContext(Document);
                    if (context != null)
                    {
                        var solution = this.oldSettingsSolutionDef.GetEvaluation(context);
                        if (solution.IsAlive())
                        {
                            solutionSettings.Add(TopoOptSolutionSettingsData.Create(solution));
                        }

                        this.oldSettingsSolutionDef = null;
                    }
                }

                return solutionSettings;
            }

            set
            {
                solutionSettings = value;
            }
        }

        /// <inheritdoc cref="ITopologyOptimizationDataDef.TargetVolume"/>
        public double? TargetVolume
        {
            get { return this.GetGeometryConstraintValue<TargetVolumeConstraintData>(); }
            set { this.SetGeoemtryConstraintValue<TargetVolumeConstraintData>(value); }
        }

        /// <inheritdoc cref="ITopologyOptimizationDataDef.VolumeReduction"/>
        public double? VolumeReduction
        {
            get { return this.GetGeometryConstraintValue<PercentReductionConstraintData>(); }
            set { this.SetGeoemtryConstraintValue<PercentReductionConstraintData>(value); }
        }

        /// <inheritdoc cref="ITopologyOptimizationDataDef.MaximumThickness"/>
        public double? MaximumThickness
        {
            get { return this.GetGeometryConstraintValue<MaximumThicknessConstraintData>(); }
            set { this.SetGeoemtryConstraintValue<MaximumThicknessConstraintData>(value); }
        }

        /// <inheritdoc cref="ITopologyOptimizationDataDef.PullDirection"/>
        public Geometry.Direction? PullDirection
        {
            get { return this.GetGeometryConstraintDirection<PullDirectionConstraintData>(); }
            set { this.SetGeometryConstraintDirection<PullDirectionConstraintData>(value); }
        }

        /// <inheritdoc cref="ITopologyOptimizationDataDef.OneSidedPullDirection"/>
        public Geometry.Direction? OneSidedPullDirection
        {
            get { return this.GetGeometryConstraintDirection<OneSidedPullDirectionConstraintData>(); }
            set { this.SetGeometryConstraintDirection<OneSidedPullDirectionConstraintData>(value); }
        }

        /// <summary>
        /// Returns the value of the first constraint of type T, or null when the list holds none;
        /// TargetVolume, VolumeReduction and MaximumThickness all read through here.
        /// </summary>
        private double? GetGeometryConstraintValue<T>()
            where T : GeometryConstraintData
        {
            var constraint = this.geometryConstraints.OfType<T>().FirstOrDefault();
            if (constraint != null)
                return constraint.Value;
            return null;
        }

        /// <summary>
        /// A null value removes every constraint of type T. A non-null value is written in place
        /// into each existing T constraint, and none is added when the list has no T entry.
        /// Example: for [PercentReduction 30, MaximumThickness 5], setting VolumeReduction to null
        /// yields [MaximumThickness 5], and setting it to 40 updates the PercentReduction entry in
        /// place.
        /// </summary>
        private void SetGeoemtryConstraintValue<T>(double? value)
            where T : GeometryConstraintData
        {
            var constraints = new List<GeometryConstraintData>();
            var changed = false;
            foreach (var item in this.geometryConstraints)
            {
                var typedItem = item as T;
                if (typedItem != null)
                {
                    if (value == null)
                    {
                        changed = true;
                        continue;
                    }

                    if (typedItem.Value != value)
                    {
                        typedItem.Value = value.Value;
                        changed = true;
                    }
                }

                constraints.Add(item);
            }

            // The field only gets the rebuilt list when something was removed or changed; a call
            // that changes nothing leaves the original list instance in place.
            if (changed)
                this.geometryConstraints = constraints;
        }

        /// <summary>
        /// Same first-match lookup as GetGeometryConstraintValue, for the direction-carrying
        /// constraints behind PullDirection and OneSidedPullDirection.
        /// </summary>
        private Geometry.Direction? GetGeometryConstraintDirection<T>()
            where T : IHasDirectionConstrainData
        {
            var constraint = this.geometryConstraints.OfType<T>().FirstOrDefault();
            if (constraint != null)
                return constraint.Direction;
            return null;
        }

        /// <summary>
        /// Follows the same remove-on-null, update-in-place rule as SetGeoemtryConstraintValue, but
        /// for constraint direction.
        /// </summary>
        private void SetGeometryConstraintDirection<T>(Geometry.Direction? value)
            where T : IHasDirectionConstrainData
        {
            var constraints = new List<GeometryConstraintData>();
            var changed = false;
            foreach (var item in this.geometryConstraints)
            {
                // T is constrained only to an interface, so an "as T" cast is not allowed here;
                // the type test is followed by a cast to the interface instead.
                if (item is T)
                {
                    if (value == null)
                    {
                        changed = true;
                        continue;
                    }

                    var typedItem = item as IHasDirectionConstrainData;
                    if (typedItem.Direction != value)
                    {
                        typedItem.Direction = value.Value;
                        changed = true;
                    }
                }

                constraints.Add(item);
            }

            if (changed)
                this.geometryConstraints = constraints;
        }

        /// <inheritdoc cref="ITopologyOptimizationDataDef.BCInflationSize"/>
        public double BCInflationSize
        {
            get { return this.bcInflationSize; }
            set
            {
                if (this.bcInflationSize == value)
                    return;
                this.bcInflationSize = value;
            }
        }

        /// <inheritdoc cref="ITopologyOptimizationDataDef.ComplianceIncrease"/>
        public double? ComplianceIncrease
        {
            get { return this.GetSolutionConstraintValue<PercentComplianceIncreaseConstraintData>(); }
            set { this.SetSolutionConstraintValue<PercentComplianceIncreaseConstraintData>(value); }
        }

        /// <inheritdoc cref="ITopologyOptimizationDataDef.TargetFrequency"/>
        public double? TargetFrequency
        {
            get { return this.GetSolutionConstraintValue<TargetFrequencyConstraintData>(); }
            set { this.SetSolutionConstraintValue<TargetFrequencyConstraintData>(value); }
        }

        /// <summary>
        /// Scans the settings in list order and returns the first T constraint found in any of
        /// them, or null. It reads the field directly, so it does not trigger the lazy conversion
        /// in the SolutionSettings getter.
        /// </summary>
        private double? GetSolutionConstraintValue<T>()
            where T : SolutionConstraintData
        {
            foreach (var item in solutionSettings)
            {
                foreach (var constraint in item.Constraints)
                {
                    var typedConstraint = constraint as T;
                    if (typedConstraint != null)
                        return typedConstraint.Value;
                }
            }

            return null;
        }

        /// <summary>
        /// Every settings entry is rebuilt through TopoOptSolutionSettingsData.Create with its
        /// filtered constraints, but the rebuilt list is only kept when something changed. A null
        /// value drops T constraints from all entries. A non-null value updates each existing one
        /// in place, e.g. two entries with ComplianceIncrease 5 both become 10. Entries without a T
        /// constraint get none added.
        /// </summary>
        private void SetSolutionConstraintValue<T>(double? value)
            where T : SolutionConstraintData
        {
            var changed = false;
            var constraints = new List<TopoOptSolutionSettingsData>();
            foreach (var item in solutionSettings)
            {
                var subConstraints = new List<SolutionConstraintData>();
                foreach (var constraint in item.Constraints)
                {
                    var typedConstraint = constraint as T;
                    if (typedConstraint != null)
                    {
                        if (value == null)
                        {
                            changed = true;
                            continue;
                        }

                        if (typedConstraint.Value != value)
                        {
                            typedConstraint.Value = value.Value;
                            changed = true;
                        }
                    }

                    subConstraints.Add(constraint);
                }

                constraints.Add(TopoOptSolutionSettingsData.Create(item.Solution, subConstraints));
            }

            if (changed)
                solutionSettings = constraints;
        }

        /// <inheritdoc cref="ITopologyOptimizationDataDef.ResultMeshes"/>
        public ICollection<IMoniker<IEvaluation>> ResultMeshes
        {
            get { return this.resultBodyInfo.Keys; }
        }

        private IDictionary<IEvaluation, IDictionary<IEvaluation, IEvaluation>> RuntimeMap
        {
            get { return this.runtimeMap; }
        }

        /// <summary>
        /// Starts from an empty map before the context check, so with no context the runtime map
        /// ends up empty. Meshes that no longer resolve are left out entirely. Inner pairs are left
        /// out when either side no longer resolves, so a mesh can map to an empty dictionary.
        /// </summary>
        private void BuildRuntimeMap()
        {
            runtimeMap = new Dictionary<IEvaluation, IDictionary<IEvaluation, IEvaluation>>();
            var context = DocManager.Instance.GetContext(Document);
            if (context == null)
                return;
            foreach (var item in this.bcRefToNewRefMap)
            {
                var mesh = item.Key.Resolve(context);
                if (!mesh.IsAlive())
                    continue;
                var newMap = new Dictionary<IEvaluation, IEvaluation>();
                foreach (var pair in item.Value)
                {
                    var oldRef = pair.Key.Resolve(context);
                    if (!oldRef.IsAlive())
                        continue;
                    var newRef = pair.Value.Resolve(context);
                    if (!newRef.IsAlive())
                        continue;
                    newMap.Add(oldRef, newRef);
                }

                this.runtimeMap.Add(mesh, newMap);
            }
        }

        /// <inheritdoc cref="ITopologyOptimizationDataDef.TryGetBcRefToNewRefsMap"/>
        public bool TryGetBcRefToNewRefsMap(IEvaluation keyMesh, out IDictionary<IEvaluation, IEvaluation> map)
        {
            // A miss can mean the map was never built for this definition, for example after a
            // clone or a load, so the whole map is rebuilt once from the monikers before false is
            // returned.
            if (!this.runtimeMap.TryGetValue(keyMesh, out map))
            {
                //Possible of being saved and restored from a file. the moniker will still be there but the map needs to be rebuild.
                BuildRuntimeMap();
                if (!this.runtimeMap.TryGetValue(keyMesh, out map))
                {
                    return false;
                }
            }

            return true;
        }

        /// <inheritdoc cref="ITopologyOptimizationDataDef.AddBcRefToNewRefsMap"/>
        public void AddBcRefToNewRefsMap(IEvaluation keyMesh, IDictionary<IEvaluation, IEvaluation> newMap)
        {
            // Converts the caller's evaluation map to monikers so it can be persisted. Two keys
            // with the same moniker make Dictionary.Add throw an ArgumentException.
            var keyMoniker = keyMesh.Moniker;
            var newMonikerMap = new Dictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>();
            foreach (var pair in newMap)
            {
                newMonikerMap.Add(pair.Key.Moniker, ((IMoniker)pair.Value.Moniker).ConvertToTypedMoniker<IEvaluation>());
            }

            IDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>> existing;
            // An existing entry for the same mesh is replaced, not merged; the old pairs for that
            // mesh are discarded.
            if (!this.bcRefToNewRefMap.TryGetValue(keyMoniker, out existing))
            {
                this.bcRefToNewRefMap.Add(keyMoniker, newMonikerMap);
            }
            else
            {
                this.bcRefToNewRefMap[keyMoniker] = newMonikerMap;
            }

            // Rebuilding keeps the resolved map in step with the moniker map just changed.
            BuildRuntimeMap();
        }

        /// <inheritdoc cref="ITopologyOptimizationDataDef.IsMeshSmoothed"/>
        public bool IsMeshSmoothed(IMesh mesh)
        {
            // Meshes that are not alive and meshes never registered through AddResultBody both
            // report false.
            if (!mesh.IsAlive())
            {
                return false;
            }

            var moniker = ((IMoniker)mesh.Moniker).ConvertToTypedMoniker<IEvaluation>();
            bool isSmoothed;
            if (!this.resultBodyInfo.TryGetValue(moniker, out isSmoothed))
            {
                return false;
            }

            return isSmoothed;
        }

        /// <inheritdoc cref="ITopologyOptimizationDataDef.AddResultBody"/>
        public void AddResultBody(IEvaluation mesh, bool isSmoothed)
        {
            if (!mesh.IsAlive())
            {
                return;
            }

            var moniker = ((IMoniker)mesh.Moniker).ConvertToTypedMoniker<IEvaluation>();
            // The first registration wins; a later call with a different smoothed flag does not
            // change the stored one.
            if (this.resultBodyInfo.ContainsKey(moniker))
            {
                // body was added already. ignore it.
                return;
            }

            this.resultBodyInfo.Add(moniker, isSmoothed);
        }

        /// <inheritdoc cref="ITopologyOptimizationDataDef.RemoveResultBody"/>
        public void RemoveResultBody(IMoniker<IEvaluation> moniker, bool rebuildRuntimeMap = false)
        {
            // Drops the mesh's smoothed flag and its reference map together. Callers removing
            // several meshes pass false and rebuild once at the end, as Update does.
            this.resultBodyInfo.Remove(moniker);
            this.bcRefToNewRefMap.Remove(moniker);
            if (rebuildRuntimeMap)
                BuildRuntimeMap();
        }

        /// <inheritdoc cref="ITopologyOptimizationDataDef.ExcludedBodies"/>
        public IEnumerable<IMoniker<IEvaluation>> ExcludedBodies
        {
            get
            {
                return this.excludedBodies;
            }
        }

        /// <inheritdoc cref="ITopologyOptimizationDataDef.ExcludeBodies"/>
        public void ExcludeBodies(IEnumerable<IEvaluation> bodies)
        {
            // The union is copied into a concrete set, so later changes to the caller's collection
            // do not change the exclusions.
            this.excludedBodies = new OblaLio.Collections.Set<IMoniker<IEvaluation>>(this.excludedBodies.Union(bodies.Select(b => b.Moniker)));
        }

        /// <inheritdoc cref="ITopologyOptimizationDataDef.IncludeBodies"/>
        public void IncludeBodies(IEnumerable<IEvaluation> bodies)
        {
            // Except removes every matching moniker from the current set; monikers that were not
            // excluded are ignored.
            this.excludedBodies = new OblaLio.Collections.Set<IMoniker<IEvaluation>>(this.excludedBodies.Except(bodies.Select(b => b.Moniker)));
        }

        /// <inheritdoc cref="ITopologyOptimizationDataDef.IncludeAllBodies"/>
        public void IncludeAllBodies()
        {
            // Clears every exclusion by swapping in a new empty set.
            this.excludedBodies = new OblaLio.Collections.Set<IMoniker<IEvaluation>>();
        }

        /// <inheritdoc/>
        public override DefinitionUpdateWorkerKey UpdateWorkerKey { get { return definitionUpdateWorkerKey; } }

        /// <inheritdoc/>
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        /// <inheritdoc/>
        public override bool Update()
        {
            // delete the results with missing targets or body references.
            var missingMeshes = new HashSet<IMoniker<IEvaluation>>();
            // Collects the settings whose solution still resolves; the field is replaced only when
            // at least one was dropped.
            var validTargets = new List<TopoOptSolutionSettingsData>();

            var context = DocManager.Instance.GetContext(Document);
            // With no context nothing is resolved, so no settings or result bodies are pruned and
            // only the base update runs.
            if (context != null)
            {
                foreach (var setting in this.solutionSettings)
                {
                    var solution = setting.Solution.Resolve(context);
                    if (!solution.IsAlive())
                    {
                        // Dead targets set the flag and are dropped from solutionSettings below.
                        this.targetSolutionsUpdated = true;
                    }
                    else
                    {
                        validTargets.Add(setting);
                    }
                }

                if (validTargets.Count != this.solutionSettings.Count)
                    this.solutionSettings = validTargets;

                // Dead bodies are collected first and removed after the loop, because removing
                // keys from resultBodyInfo while enumerating its Keys would invalidate the
                // enumeration.
                foreach (var item in this.resultBodyInfo.Keys)
                {
                    var body = item.Resolve(context);
                    if (!body.IsAlive())
                        missingMeshes.Add(item);
                }
            }

            // remove the results found with missing refs.
            var changed = missingMeshes.Any();
            foreach (var item in missingMeshes)
            {
                this.RemoveResultBody(item, false);
            }

            if (changed)
            {
                // map needs to be updated after removal.
                BuildRuntimeMap();
            }

            return base.Update();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="targetSolutions"></param>
        public TopologyOptimizationDataDef(IPartDef parent, ICollection<ISpecialResultsSolution> targetSolutions)
            : base(parent)
        {
            // New features start with a single percent-reduction constraint built with the default
            // arguments of PercentReductionConstraintData.Create.
            geometryConstraints = new List<GeometryConstraintData>() { PercentReductionConstraintData.Create() };

            solutionSettings = new List<TopoOptSolutionSettingsData>();
            // Each target solution gets its own settings entry, in the order the collection
            // enumerates them.
            foreach (var target in targetSolutions)
            {
                solutionSettings.Add(TopoOptSolutionSettingsData.Create(target));
            };
        }

        /// <summary>
        /// Upgrade according to old TopologyOptimizationSettings Def.
        /// </summary>
        internal static TopologyOptimizationDataDef Upgrade(IPartDef parent, ISpecialResultsSolutionDef targetSolutionDef, ITopologyOptimizationSettingsDef oldSettings, bool isActive)
        {
            return new TopologyOptimizationDataDef(parent, targetSolutionDef, oldSettings, isActive);
        }

        /// <summary>
        /// The old settings choose one starting constraint from their reduction type. Any other
        /// reduction type keeps the empty list from the field initializer, so the converted feature
        /// has no geometry constraint. The target solution definition is held so that the
        /// SolutionSettings getter can convert it once a context exists.
        /// </summary>
        private TopologyOptimizationDataDef(IPartDef parent, ISpecialResultsSolutionDef targetSolutionDef, ITopologyOptimizationSettingsDef oldSettings, bool isActive)
            : base(parent)
        {
            this.isActive = isActive;
            objectiveType = OblaLio.ObjectiveType.MaximizeStiffness;

            GeometryConstraintData geoConstraint = null;
            if (oldSettings.ReductionType == ApolloAdapter.TopologyOptimizationReductionType.PercentReduction)
                geoConstraint = PercentReductionConstraintData.Create(oldSettings.PercentReduction);
            else if (oldSettings.ReductionType == ApolloAdapter.TopologyOptimizationReductionType.TargetVolume)
                geoConstraint = TargetVolumeConstraintData.Create(oldSettings.TargetVolume);
            if (geoConstraint != null)
                geometryConstraints = new List<GeometryConstraintData>() { geoConstraint };

            this.oldSettingsSolutionDef = targetSolutionDef;
            this.bcInflationSize = oldSettings.BCInflationSize;

            // Result meshes and their reference maps are taken from the old settings; the runtime
            // map stays empty until the first lookup or change rebuilds it.
            this.resultBodyInfo = TopologyOptimizationSettingsDef.GetResultMeshInfo(oldSettings);
            this.bcRefToNewRefMap = TopologyOptimizationSettingsDef.GetBcRefToPersistentMeshPointsMap(oldSettings);
        }

        /// <summary>
        /// Clone.
        /// </summary>
        /// <param name="other"></param>
        protected TopologyOptimizationDataDef(TopologyOptimizationDataDef other) : base(other)
        {
            if (other == null)
                throw new ArgumentNullException("other");

            this.isActive = other.IsActive;
            this.objectiveType = other.objectiveType;

            // The new lists hold the same constraint and settings objects as the source. The value
            // setters write into those objects in place, so such a change is visible through both
            // definitions.
            this.geometryConstraints = new List<GeometryConstraintData>(other.geometryConstraints);
            this.solutionSettings = new List<TopoOptSolutionSettingsData>(other.solutionSettings);

            this.bcInflationSize = other.bcInflationSize;
            this.excludedBodies = new OblaLio.Collections.Set<IMoniker<IEvaluation>>(other.excludedBodies);

            // Both moniker maps are copied level by level so later adds and removes on the clone
            // don't touch the source. The runtime map is not copied, leaving the clone with an
            // empty runtime map rebuilt on demand.
            this.resultBodyInfo = new Dictionary<IMoniker<IEvaluation>, bool>();
            foreach (var pair in other.resultBodyInfo)
            {
                this.resultBodyInfo.Add(pair.Key, pair.Value);
            }

            this.bcRefToNewRefMap = new Dictionary<IMoniker<IEvaluation>, IDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>>();
            foreach (var pair in other.bcRefToNewRefMap)
            {
                var innerMap = new Dictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>();
                foreach (var innerPair in pair.Value)
                {
                    innerMap.Add(innerPair.Key, innerPair.Value);
                }

                this.bcRefToNewRefMap.Add(pair.Key, innerMap);
            }
        }

        /// <inheritdoc/>
        protected internal override bool ShouldMerge(IDocument newDoc) => false;

        /// <inheritdoc cref="ITopologyOptimizationDataDef.GetEvaluation"/>
        public new ITopologyOptimizationData GetEvaluation(IEvalContext context)
        {
            // Narrows the base evaluation to the topology optimization data type; it returns what
            // CreateEvaluation produced for this context.
            return (ITopologyOptimizationData)base.GetEvaluation(context);
        }

        /// <inheritdoc/>
        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            // Each evaluation context gets its own data object built from this definition.
            return new TopologyOptimizationData(context, this);
        }

        /// <inheritdoc/>
        public override IDefinition Clone()
        {
            // Delegates to the copy constructor, so the clone has no runtime map and no pending
            // upgrade solution definition.
            return new TopologyOptimizationDataDef(this);
        }

        /// <inheritdoc/>
        protected internal TopologyOptimizationDataDef(OblaLio.Serialization.IDeserializationProxy proxy) : base(proxy)
        {
        }

        /// <inheritdoc/>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("isActive", isActive);

            info.AddValue("objectiveType", objectiveType);
            // Empty or null constraint and settings lists are not written at all; SetObjectData
            // turns a missing entry back into an empty list.
            if (this.geometryConstraints != null && this.geometryConstraints.Any())
                info.AddValue("geometryConstraints", geometryConstraints.ToArray());

            if (this.solutionSettings != null && this.solutionSettings.Any())
                info.AddValue("solutionSettings", this.solutionSettings.ToArray());

            info.AddValue("bcInflationSize", bcInflationSize);

            // The pending upgrade solution definition and the runtime map are not written; only
            // moniker-based state is saved.
            info.AddValue("resultBodyInfo", this.resultBodyInfo.ToArray());

            // The nested dictionary is flattened into an array of mesh-moniker keys, each paired
            // with an array of old-to-new moniker pairs, the shape SetObjectData reads back from
            // data.map.
            var bcRefToPersistentMeshPointsMapArray = new List<KeyValuePair<IMoniker<IEvaluation>, KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>>[]>>();
            foreach (var meshToMapPair in this.bcRefToNewRefMap)
            {
                var list = new List<KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>>>();
                foreach (var oldNewPair in meshToMapPair.Value)
                {
                    list.Add(new KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>>(oldNewPair.Key, oldNewPair.Value));
                }

                bcRefToPersistentMeshPointsMapArray.Add(new KeyValuePair<IMoniker<IEvaluation>, KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>>[]>(meshToMapPair.Key, list.ToArray()));
            }

            info.AddValue("map", bcRefToPersistentMeshPointsMapArray.ToArray());
            info.AddValue("excludedBodies", this.excludedBodies.ToArray());

            // Records the versioned data type that the stored values are read back into.
            OblaLio.Serialization.DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.TopologyOptimizationDataDef_v1));
        }

        /// <summary>
        /// Mirrors GetObjectData key for key. Collections are copied into new instances here, so
        /// later edits on this definition do not affect the data object.
        /// </summary>
        internal void SetObjectData(OblaLio.Serialization.TopologyOptimizationDataDef_v1 data)
        {
            this.isActive = data.isActive;

            this.objectiveType = data.objectiveType;
            this.geometryConstraints = (data.geometryConstraints == null) ? new List<GeometryConstraintData>() : new List<GeometryConstraintData>(data.geometryConstraints);
            this.solutionSettings = (data.solutionSettings == null) ? new List<TopoOptSolutionSettingsData>() : new List<TopoOptSolutionSettingsData>(data.solutionSettings);

            this.bcInflationSize = data.bcInflationSize;

            this.resultBodyInfo = new Dictionary<IMoniker<IEvaluation>, bool>();
            // When the saved array repeats a mesh moniker, the later pair overwrites the earlier
            // one.
            foreach (var pair in data.resultBodyInfo)
            {
                bool resultVal;
                if (!this.resultBodyInfo.TryGetValue(pair.Key, out resultVal))
                {
                    this.resultBodyInfo.Add(pair.Key, pair.Value);
                }
                else
                {
                    this.resultBodyInfo[pair.Key] = pair.Value;
                }
            }

            this.bcRefToNewRefMap = new Dictionary<IMoniker<IEvaluation>, IDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>>();
            // Rebuilt with Add, so a mesh moniker that appears twice in the saved map, or an inner
            // key that appears twice for one mesh, throws an ArgumentException.
            for (int i = 0; i < data.map.Length; ++i)
            {
                var innerMap = new Dictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>();
                for (int j = 0; j < data.map[i].Value.Length; ++j)
                {
                    innerMap.Add(data.map[i].Value[j].Key, data.map[i].Value[j].Value);
                }

                this.bcRefToNewRefMap.Add(data.map[i].Key, innerMap);
            }

            // The runtime map is left as it was here; it is rebuilt on the first failed lookup
            // through TryGetBcRefToNewRefsMap.
            this.excludedBodies = new OblaLio.Collections.Set<IMoniker<IEvaluation>>(data.excludedBodies);
        }
    }
}
