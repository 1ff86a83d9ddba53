using System.Collections.Generic;
using System.Diagnostics;
using OblaLio.Collections;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// A base implementation of IInstance.  Instances are contained by other evaluations (belong to the same document)
    /// </summary>
    public class Instance : Evaluation, IInstance, IValueProvider<IEvaluation, IOccurrence>
    {
        #region IInstance static method factory
        /// <summary>
        /// Creates an instance to the specified evaluation.
        /// </summary>
        /// <param name="parent">Parent evaluation of new instance.</param>
        /// <param name="original">Original evaluation of new instance.</param>
        /// <returns>Created instance.</returns>
        public static IInstance Create(IEvaluation parent, IEvaluation original)
        {
            // Argument checkers
            Argument.IsNotNull("parent", parent);

            // Create the instance and return it.
            IEvalContext context = parent.Context;

            // The definition stores a moniker to the original relative to the parent's context,
            // not a direct reference. The original must be non-null, because it is not
            // argument-checked.
            InstanceDef def = new InstanceDef(parent.Definition, original.GetTargetMoniker(context));
            return (IInstance)def.GetEvaluation(context);
        }
        #endregion

        /// <summary>
        /// This table maps each original evaluation to its occurrence inside this instance. It is a
        /// weak dictionary, so entries can be collected, and it also serves as the lock object for
        /// source changes.
        /// </summary>
        WeakDictionary<IEvaluation, IOccurrence> occTable = new WeakDictionary<IEvaluation, IOccurrence>(CompactionPolicy.Square, 100);
        /// <summary>
        /// When this stamp differs from the definition's SourceChangeUpdateState, the cached source
        /// is out of date.
        /// </summary>
        ObjectId lastDefUpdateState = ObjectId.Empty;

        /// <summary>
        /// Constructor for Instance.
        /// </summary>
        /// <param name="context">Context in which evaluation exists.</param>
        /// <param name="def">Definition from which this evaluation comes.</param>
        protected internal Instance(IEvalContext context, IInstanceDef def) :
            base(context, def)
        {
        }

        /// <summary>
        /// Returns the target moniker on the specified evaluation for this evaluation.
        /// </summary>
        /// <param name="sourceContext">Source evaluation context.</param>
        public IMoniker<IInstance> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IInstance>(sourceContext);
        }

        /// <summary>
        /// Returns a moniker to this evaluation - hiding one used for Evaluation.
        /// </summary>
        public new IMoniker<IInstance> Moniker
        {
            get
            {
                return GetMoniker<IInstance>(Context);
            }
        }

        /// <summary>
        /// Definition from which this evaluation was created - overridden here just to clarify documentation.
        /// </summary>
        public new IInstanceDef Definition
        {
            get { return (IInstanceDef)base.Definition; }
        }

        /// <summary>
        /// Records the update state of this instance by passing it to state, any children, and any dependencies.
        /// </summary>
        public override void RecordUpdateState(IUpdateState state)
        {
            // The source's update state is included, so a change in the source also counts as a
            // change to this instance.
            base.RecordUpdateState(state);
            IEvalSpace source = Source;
            if (source != null)
                state.AddState(source.UpdateState);
        }

        #region IInstance Members
        /// <summary>
        /// Creates an occurrence for this instance in the given parent instance.
        /// </summary>
        /// <param name="instance">Instance in which to place the occurrence.</param>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new InstanceOcc(instance, this);
        }

        /// <summary>
        /// The evaluation to which this instance is related.
        /// </summary>
        protected IEvalSpace Source
        {
            get { return ((IInstance)this).Source; }
            set { ((IInstance)this).Source = value; }
        }

        /// <summary>
        /// The depth counter is static and shared by all instances on all threads. It is changed
        /// outside the lock.
        /// </summary>
        static int depth;

        IEvalSpace cachedSource;

        void UpdateCachedSource()
        {
            bool check = false;
            ObjectId sourceChangeUpdateState = Definition.SourceChangeUpdateState;
            // The source is re-resolved only when the definition's source changed or the cached
            // source was deleted. Otherwise the cached value is returned as is.
            if (sourceChangeUpdateState != lastDefUpdateState)
                check = true;
            else if (cachedSource != null && cachedSource.IsDeleted)
                check = true;
            if (!check)
                return;

            depth++;

            lock (occTable)
            {
                // The source is resolved in this instance's context while holding the table lock,
                // so that GetOccurrence never sees a half-rebuilt table.
                IEvalSpace resolvedSource = Definition.Source.Resolve(Context);
                if (cachedSource != null && resolvedSource != null && !ReferenceEquals(resolvedSource, cachedSource))
                {
                    IEvalContext previousContext = cachedSource.Context;
                    IEvalContext currentContext = resolvedSource.Context;

                    // Since && binds tighter than ||, any source configuration on the previous
                    // context alone forces a clear. All occurrences are then recreated on demand.
                    if (!ReferenceEquals(currentContext, previousContext) && currentContext.SourceConfiguration != null ||
                        previousContext.SourceConfiguration != null)
                    {
                        occTable.Clear();
                    }
                    else
                    {
                        // Within the same context the existing entries stay valid, and only a
                        // different context requires rekeying.
                        if (!ReferenceEquals(currentContext, previousContext))
                        {
                            // The rebuilt table copies the compaction policy and threshold of the
                            // old one.
                            WeakDictionary<IEvaluation, IOccurrence> newTable = new WeakDictionary<IEvaluation, IOccurrence>(occTable.CompactionPolicy, occTable.Threshold);
                            foreach (KeyValuePair<IEvaluation, IOccurrence> kvp in occTable)
                            {
                                IOccurrence occ = kvp.Value;
                                if (occ == null)
                                    continue;

                                IEvaluation oldOriginal = kvp.Key;
                                // If the table key and the occurrence's original disagree,
                                // rekeying stops at that point. Entries not yet visited are
                                // dropped with the old table.
                                if (!ReferenceEquals(occ.Original, oldOriginal))
                                {
                                    Trace.WriteLine("NEQ: " + occ.Original + ", original is " + oldOriginal);
                                    break;
                                }

                                // The old original is resolved into the new context through its
                                // moniker. If it cannot be resolved, the entry stays keyed by the
                                // old original.
                                IEvaluation newOriginal = oldOriginal.Moniker.Resolve(currentContext);
                                if (newOriginal != null)
                                    ((Occurrence)occ).Original = oldOriginal = newOriginal;

                                newTable[oldOriginal] = occ;
                            }
                            occTable = newTable;
                        }
                    }
                }

                // These are updated even when no rekeying happened, so the check at the top passes
                // until the next source change.
                lastDefUpdateState = sourceChangeUpdateState;
                cachedSource = resolvedSource;
            }

            depth--;
        }

        IEvalSpace IInstance.Source
        {
            get
            {
                UpdateCachedSource();
                return cachedSource;
            }
            // Only the definition's moniker is changed here. The cache refreshes on the next read
            // once SourceChangeUpdateState moves.
            set { Definition.Source = value.GetTargetMoniker(Context); }
        }

        /// <summary>
        /// The occurrence of the source.
        /// </summary>
        public IEvalSpaceOcc SourceOccurrence
        {
            // Resolving Source may refresh the cache first. A null source yields a null
            // occurrence.
            get { return (IEvalSpaceOcc)GetOccurrence(Source); }
        }

        /// <summary>
        /// Gets the occurrence of the evaluation in this instance.
        /// </summary>
        /// <param name="original">Original evaluation for which to get the occurrence.</param>
        public TEvaluation GetOccurrence<TEvaluation>(TEvaluation original) where TEvaluation : class, IEvaluation
        {
            if (original == null)
                return null;
            // DemandValue creates a missing entry through GetValue below, so the first request
            // builds the occurrence and later requests reuse it.
            lock (occTable)
                return (TEvaluation)occTable.DemandValue(original, this);
        }

        /// <summary>
        /// Whether this instance should increment the usage count of the source/master/target.
        /// </summary>
        public virtual bool IncrementsSourceUsageCount
        {
            get { return true; }
        }

        /// <summary>
        /// Sets active configuration for assembly
        /// </summary>
        public void SetEffectiveAssemblyConfiguration()
        {
        }
        #endregion

        IOccurrence IValueProvider<IEvaluation, IOccurrence>.GetValue(IEvaluation original)
        {
            // Each original produces its own occurrence type inside this instance.
            return original.CreateOccurrence(this);
        }

        /// <summary>
        /// Checks if possibleDependent has possibleDeterminant as a recusive internal dependency.
        /// </summary>
        public static bool FindInternalDependency(IEvaluation possibleDependent, IEvaluation possibleDeterminant)
        {
            // This is reference equality on interfaces, so an evaluation always depends on itself.
            if (possibleDependent == possibleDeterminant)
                return true;

            // Only dependencies within a single context are followed. Anything crossing into
            // another context counts as not found.
            if (!ReferenceEquals(possibleDependent.Context, possibleDeterminant.Context))
                return false;

            // The search recurses through each child instance's source. No visited set is kept, so
            // it relies on the instance graph having no cycles.
            foreach (IInstance instance in possibleDependent.GetChildren<IInstance>())
            {
                IEvaluation source = instance.Source;
                if (source != null && FindInternalDependency(source, possibleDeterminant))
                    return true;
            }
            return false;
        }
    }
}
