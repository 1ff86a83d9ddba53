using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Geometry;

namespace OblaLio
{
    // __________________ NominalThreadTableCachedDataState _________________

    /// <summary>
    /// Cached data state on a NominalThreadTable.
    /// </summary>
    /// <seealso cref="OblaLio.NominalBodyCachedDataState" />
    internal struct NominalThreadTableCachedDataState
    {
        #region Private Data

        private IUpdateState updateState;
        private DefinitionGlobalUpdateState globalThreadUpdateState;

        #endregion

        #region CachedDataState Methods

        /// <summary>
        /// Check if the update state of the data has changed, and if so, update the evaluation.
        /// </summary>
        /// <param name="evaluation">Thread table evaluation to check.</param>
        public void CheckUpdate(IEvaluation evaluation)
        {
            // One global state covers all thread definitions. It is compared first because it
            // costs far less than the per-evaluation state.
            DefinitionGlobalUpdateState globalState = NominalThreadDef.GlobalUpdateState;

            // If the global update state is equal to the last known, don't need any more checks.
            // Don't even need to do the expensive update state comparisons.
            if (globalState == globalThreadUpdateState)
            {
                return;
            }

            // See if this thread's local update state has changed.
            IUpdateState localState = evaluation.Context.GetUpdateState(evaluation);
            // Equal local state means nothing this table depends on has changed, even though some
            // thread elsewhere did.
            if (updateState == localState)
            {
                return;
            }

            // The first time we are associated with a document we aren't forced to do any
            // work to get local chache data. This avoids unnecessary updates on a new document.
            if (updateState != null || !globalState.IsEmpty)
            {
                // See if we need to update.
                evaluation.Update();
            }

            // Remember what we've evaluated.
            updateState = localState;
            // Both states are saved together, so the next call can take the fast exit only when
            // nothing changed anywhere. On the first attachment with an empty global state, they
            // are saved without running Update().
            globalThreadUpdateState = globalState;
        }

        #endregion
    };

    // ____________________________ NominalThreadTable ____________________________

    /// <summary>
    /// Implementation of the <see cref="INominalThreadTable"/> interface.
    /// </summary>
    public class NominalThreadTable : ImplicitEvaluation<INominalThreadTable>, INominalThreadTable
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">Part that owns this thread table.</param>
        public NominalThreadTable(IPart parent)
            : base(parent)
        {
        }

        #endregion

        #region Moniker

        /// <inheritdoc />
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext) =>
            new NominalThreadTableMoniker<TEvaluation>(Parent.Moniker);

        /// <summary>
        /// Get the moniker for this evaluation.
        /// </summary>
        public IMoniker<INominalThreadTable> Moniker => base.GetMoniker<INominalThreadTable>(this.Context);

        /// <summary>
        /// Get the moniker for this evaluation that is valid in a given context.
        /// </summary>
        /// <param name="sourceContext">Context in which to get the moniker.</param>
        /// <returns>Moniker valid in <paramref name="sourceContext" />.</returns>
        public IMoniker<INominalThreadTable> GetTargetMoniker(IEvalContext sourceContext) =>
            base.GetMoniker<INominalThreadTable>(sourceContext);

        #endregion

        #region INominalThreadTable Implementation

        /// <inheritdoc />
        public IPart Parent => (IPart)base.Parent;

        // Two-way mapping between INominalThread and the body threaded by the thread.
        OblaLio.Collections.TwoWayDictionary<INominalThread, INominalBody>? threadedNomBodies;

        // Cached data on this thread table.
        NominalThreadTableCachedDataState cachedDataState;

        /// <summary>
        /// Check if the cached data on this thread table are up-to-date.
        /// If not, then update.
        /// </summary>
        protected void CheckUpdate()
        {
            // The struct is held in a mutable field, so this call updates the stored copy in
            // place. If cachedDataState became readonly or a property, the call would run on a
            // copy, the remembered states would be lost, and every call would repeat the checks.
            cachedDataState.CheckUpdate(this);
        }

        /// <summary>
        /// Reading through this property is the only path that refreshes the table, so callers
        /// never see a stale mapping, provided they don't touch the field directly.
        /// </summary>
        private OblaLio.Collections.TwoWayDictionary<INominalThread, INominalBody> ThreadedNomBodies
        {
            get
            {
                // This must run before the null test. If the state changed, Update() clears the
                // field here, so the same call rebuilds the mapping.
                this.CheckUpdate();

                OblaLio.Collections.TwoWayDictionary<INominalThread, INominalBody>? tempThreadedNomBodies = this.threadedNomBodies;
                if (tempThreadedNomBodies is null)
                {
                    // Several threads can map to one body, hence TolerateMultipleKeys. Each thread
                    // is a single key with one body.
                    this.threadedNomBodies = new OblaLio.Collections.TwoWayDictionary<INominalThread, INominalBody>(
                        OblaLio.Collections.TwoWayDictionaryType.TolerateMultipleKeys);

                    // Initialize the two-way dictionary with mappings.
                    IPart? part = this.Parent;
                    if (part is not null)
                    {
                        foreach (INominalThread thread in part.GetChildren<INominalThread>())
                        {
                            // Threads with no body are left out, so they never show up in any
                            // query on the table.
                            INominalBody? nomBody = thread.ThreadedBody;
                            if (nomBody is not null)
                            {
                                this.threadedNomBodies.Add(thread, nomBody);
                            }
                        }
                    }
                }

                // The table is built once and reused until the next Update() clears it.
                return this.threadedNomBodies;
            }
        }

        /// <inheritdoc />
        public ICollection<INominalThread> GetBodyThreads(INominalBody nomBody)
        {
            // The result can hold several threads for one body. It relies on TolerateMultipleKeys.
            return this.ThreadedNomBodies.GetKeys(nomBody);
        }

        /// <inheritdoc />
        public bool IsNominalBodyThreaded(INominalBody? nomBody)
        {
            if (nomBody is null)
            {
                // A null body is treated as unthreaded, and the mapping is never read for it.
                return false;
            }
            return this.ThreadedNomBodies.ContainsValue(nomBody);
        }

        /// <inheritdoc />
        public bool HasThreadedBodies
        {
            // KeyCount counts threads with a body, so 0 means no body is threaded.
            get { return this.ThreadedNomBodies.KeyCount > 0; }
        }

        #endregion

        #region Deletion

        /// <summary>
        /// Record the update state of this evaluation by combining its current state
        /// with a known state.
        /// </summary>
        /// <param name="state">Reference value to access.</param>
        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);

            IPart? nomPart = this.Parent;
            if (nomPart is null)
            {
                return;
            }
            // Each child thread's state is folded in, so editing any thread changes the table's
            // local state. That makes CheckUpdate rebuild the mapping.
            foreach (INominalThread thread in nomPart.GetChildren<INominalThread>())
            {
                state.AddState(thread.UpdateState);
            }
        }
        #endregion

        /// <summary>
        /// Update the evaluation to reflect any changes in content.
        /// </summary>
        public new void Update()
        {
            base.Update();
            // The field is cleared after the base update, and the mapping is rebuilt lazily on the
            // next read through ThreadedNomBodies.
            this.threadedNomBodies = null;
        }

        /// <inheritdoc />
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Should only have a single instance of the NominalThreadTableOcc associated with the 'evaluation'
            // because not keeping track of multiple mappings at the moment.
            return new NominalThreadTableOcc((ITransformInstance)instance, this); 
        }

        /// <summary>
        /// Delete the evaluation.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
            Justification = "Method shared between both part and component documents.")]
        public override void Delete()
        {
        }

        /// <inheritdoc />
        public bool IsDeleted
        {
            // The table has no deleted state of its own and follows its part.
            get { return this.Parent.IsDeleted; }
        }
    }

    // ______________________________ NominalThreadTableMoniker ______________________________

    [Serializable]
    internal class NominalThreadTableMoniker<TEvaluation> : Moniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        #region Construction

        /// <summary>
        /// Creates a new <see cref="NominalThreadTableMoniker{TEvaluation}"/> 
        /// based on a <see cref="IMoniker{IPart}"/>
        /// </summary>
        public NominalThreadTableMoniker(IMoniker<IPart> partMoniker)
        {
            this.partMoniker = partMoniker;
        }

        /// <summary>
        /// Creates an empty <see cref="NominalThreadTableMoniker{TEvaluation}"/>.
        /// </summary>
        protected NominalThreadTableMoniker()
        {
        }

        #endregion

        #region Base Class Overrides

        /// <summary>
        /// The part moniker is included so monikers for different parts can be told apart in text.
        /// </summary>
        public override string ToString() => $"{base.ToString()}, partMoniker={partMoniker}";

        /// <summary>
        /// Compares this moniker with another to see if they are equal.
        /// </summary>
        public bool Equals(NominalThreadTableMoniker<TEvaluation>? other)
        {
            if (other is null)
            {
                return false;
            }

            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            // A subclass moniker is never equal to this one, even if it points at the same part.
            if (this.GetType() != other.GetType())
            {
                return false;
            }

            // Equality depends only on the part moniker, since each part has a single thread
            // table.
            return object.Equals(partMoniker, other.partMoniker);
        }

        /// <inheritdoc />
        public override bool Equals(object? obj) => this.Equals(obj as NominalThreadTableMoniker<TEvaluation>);

        /// <summary>
        /// Get a hash code value based on the moniker parameters.
        /// </summary>
        public override int GetHashCode()
        {
            // A null part moniker hashes to a fixed constant, so two empty monikers, which Equals
            // treats as equal, also share a hash.
            return this.partMoniker?.GetHashCode() ?? 5261966;
        }

        /// <inheritdoc/>
        public override IEvaluation? Resolve(IEvalContext context)
        {
            // An empty moniker, for example from the protected constructor, never resolves.
            if (this.partMoniker is null)
                return null;
            IPart? part = this.partMoniker.Resolve(context);
            if (part is null)
                return null;
            // The table is found again through its part, not stored, so it follows whatever table
            // the part holds in that context.
            return part!.ThreadTable;
        }

        /// <inheritdoc/>
        public override bool ResolvesTo(IEvaluation eval)
        {
            INominalThreadTable? threadTable = eval as INominalThreadTable;
            // Only thread tables can match, and the match is decided by their parent part.
            if (threadTable is null || this.partMoniker is null)
            {
                return false;
            }
            return this.partMoniker.ResolvesTo(threadTable.Parent!);
        }

        /// <inheritdoc/>
        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            IEvaluation? nom = this.Resolve(context);
            if (nom is null)
            {
                // The result holds at most one survivor, the table of the resolved part.
                return OblaLio.Collections.EmptyCollection<IEvaluation>.Default;
            }
            else
            {
                IEvaluation[] temp = new IEvaluation[] { nom! };
                return temp;
            }
        }

        /// <inheritdoc/>
        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
            => this.partMoniker is not null && this.partMoniker.IsResolvable(doc, def);

        protected sealed override bool HasInterDocRelationshipCore
        {
            get
            {
                // Cross-document links come only from the part moniker. An empty moniker reports
                // none.
                return this.partMoniker is not null && this.partMoniker.HasInterDocRelationship;

            }
        }

        /// <inheritdoc/>
        public sealed override InterDocRelationship? InterDocRelationship
        {
            get
            {
                if (this.partMoniker is null)
                    return null;

                return this.partMoniker.InterDocRelationship;
            }
        }

        /// <inheritdoc/>
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
            => new NominalThreadTableMoniker<TOtherEvaluation>(partMoniker);
        #endregion

        #region Private Data

        /// <summary>
        /// This is the only state of the moniker. It drives equality, hashing and resolution.
        /// </summary>
        private IMoniker<IPart>? partMoniker;

        #endregion
    }
}
