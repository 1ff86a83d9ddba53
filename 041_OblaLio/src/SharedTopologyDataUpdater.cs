namespace OblaLio
{
    using Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Allows for updating of assemblies using groups of shared topology connections.
    /// </summary>
    public class SharedTopologyDataUpdater : Evaluation, ISharedTopologyDataUpdater
    {
        private CachedDataState cachedDataState;

        /// <summary>
        /// Internal constructor.
        /// </summary>
        protected internal SharedTopologyDataUpdater(IEvalContext context, ISharedTopologyDataUpdaterDef def) : base(context, def) { }

        /// <summary>
        /// Creates an occurrence of this evaluation.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Occurrences are only built under transform instances; any other instance kind fails
            // this cast.
            return new SharedTopologyDataUpdaterOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Records the update state for this evaluation.
        /// </summary>
        public void RecordUpdateState(IUpdateState state)
        {
            // Only the base state is recorded, so changes to the face, edge or vertex groups do
            // not feed into this updater's state here.
            base.RecordUpdateState(state);
        }

        /// <summary>
        /// Gets a target moniker from the specified context.
        /// </summary>
        public IMoniker<ISharedTopologyDataUpdater> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISharedTopologyDataUpdater>(sourceContext);
        }

        /// <summary>
        /// Gets the <see cref="IMoniker{ISharedTopologyDataUpdater}"/>.
        /// </summary>
        public IMoniker<ISharedTopologyDataUpdater> Moniker
        {
            get { return GetMoniker<ISharedTopologyDataUpdater>(Context); }
        }

        /// <summary>
        /// Gets the instance of <see cref="ISharedTopologyDataUpdaterDef"/> that defines the evaluation.
        /// </summary>
        public ISharedTopologyDataUpdaterDef Definition { get { return ((ISharedTopologyDataUpdaterDef)(base.Definition)); } }
        /// <summary>
        /// Specifies the part to which the evaluation belongs.
        /// </summary>
        public IPart Parent { get { return ((IPart)(base.Parent)); } set { base.Parent = value; } }
        /// <summary>
        /// Checks that the cached data for this evaluation is up to date.
        /// </summary>
        protected void CheckUpdate()
        {
            cachedDataState.CheckUpdate(this);
        }

        /// <summary>
        /// Updates this evaluation.
        /// </summary>
        public void Update()
        {
            base.Update();
        }

        /// <summary>
        /// Gets an instance of <see cref="ISharedTopologyDataUpdater"/>. 
        /// </summary>
        /// <param name="rootPart"> Part from which to get the updater.   
        /// When the updater does not yet exist, it will be created.
        /// This is something to keep in mind when calling get from const view. </param>
        /// <returns> Returns the updater. </returns>
        public static ISharedTopologyDataUpdater GetSharedTopologyDataUpdater(IPart rootPart)
        {
            Argument.IsNotNull("rootPart", rootPart);

            // At most one updater per root part is expected. If there are several, the first child
            // returned is used.
            IList<ISharedTopologyDataUpdater> updaters = rootPart.GetChildren<ISharedTopologyDataUpdater>(); 

            if (!CollectionHelper.IsEmpty(updaters))
                return CollectionHelper.GetFirstMember(updaters);

            // When none exists, the updater is created in the master part, which changes the model
            // even though the call reads like a getter.
            IPart master = (IPart)Occurrence.GetMaster(rootPart);
            ISharedTopologyDataUpdater evaluation = new SharedTopologyDataUpdaterDef(master.Definition).GetEvaluation(master.Context);
            // The master-level updater is mapped back to the occurrence the caller passed in.
            return Occurrence.GetEquivalentOccurrence<ISharedTopologyDataUpdater>(rootPart, evaluation);
        }

        /// <summary>
        /// A collection containing all the <see cref="ISharedTopologyFaceGroup"/>s that belong to this updater.
        /// </summary>
        public ICollection<ISharedTopologyFaceGroupDef> SharedFaces
        {
            // This returns the definition's group objects, not evaluations, so the caller works
            // with definitions directly.
            get { return Definition.SharedFaces; }
        }

        /// <summary>
        /// A collection containing all the <see cref="ISharedTopologyEdgeGroup"/>s that belong to this updater.
        /// </summary>
        public ICollection<ISharedTopologyEdgeGroupDef> SharedEdges
        {
            get { return Definition.SharedEdges; }
        }

        /// <summary>
        /// A collection containing all the <see cref="ISharedBeamVertexConnection"/>s that belong to this updater.
        /// </summary>
        public ICollection<ISharedBeamVertexConnectionDef> SharedVertices
        {
            get { return Definition.SharedVertices; }
        }

        /// <summary>
        /// Clears the replay-cached evaluation objects and removes them from the program cache.
        /// </summary>
        public void ClearCache()
        {
            ((IReplayCached)Definition).ClearCache();
        }
    }
}
