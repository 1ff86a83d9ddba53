using System;
using System.Collections;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
    class UpdateData
    {
        #region UpdateData_Constructor
        /// <summary>
        /// Construct an UpdateData object
        /// </summary>
        /// <param name="updateState">Contains all the information about whether or not a document has been updated</param>
        /// <param name="contextUpdateState">The version of the DocumentUpdateState last valid for this document</param>
        public UpdateData(UpdateState updateState, int contextUpdateState)
        {
            // Held weakly, so this data does not keep the update state alive. UpdateState returns
            // null once it has been collected.
            this.updateState = new WeakReference<UpdateState>(updateState);
            this.contextUpdateState = contextUpdateState;
        }

        #endregion

        #region updateState

        WeakReference<UpdateState> updateState;

        public UpdateState UpdateState
        {
            get { return updateState.Target; }
        }

        #endregion

        #region contextUpdateState

        int contextUpdateState;

        #endregion

        #region UpdateData.SetContextUpdateState()
        /// <summary>
        /// Used only to confirm that a document is up to date as of a certain context update state
        /// </summary>
        /// <param name="contextUpdateState">The new context update state</param>
        internal void SetContextUpdateState(int contextUpdateState)
        {
            this.contextUpdateState = contextUpdateState;
        }
        #endregion

        #region UpdateData.SetUpdateState()
        /// <summary>
        /// Used to update the update state if necessary
        /// </summary>
        /// <param name="updateState">The new update state</param>
        /// <param name="contextUpdateState">The version of the DocumentUpdateState this document update state is last valid for</param>
        internal void SetUpdateState(UpdateState updateState, int contextUpdateState)
        {
            this.updateState = new WeakReference<UpdateState>(updateState);
            this.contextUpdateState = contextUpdateState;
        }
        #endregion

        #region isAlive

        public bool IsAlive
        {
            // False once the update state has been collected, after which UpdateState is null.
            get { return updateState.IsAlive; }
        }

        #endregion

        #region UpdateData.IsDirty()
        /// <summary>
        /// Is this object's update information last valid for a certain context update state
        /// </summary>
        /// <param name="contextUpdateState">Compare against this context update state</param>
        /// <returns>True if the current context update state has changed</returns>
        public bool IsDirty(int contextUpdateState)
        {
            // Any difference counts as dirty, whether the given state is newer or older.
            return this.contextUpdateState != contextUpdateState;
        }
        #endregion
    }

    #region EvalContextUpdatedEventArgs
    public class EvalContextUpdatedEventArgs : SubjectEventArgs<IEvalContext>
    {
        public EvalContextUpdatedEventArgs(IEvalContext subject, bool updateWorld)
            : base(subject)
        {
            this.IsUpdateWorld = updateWorld;
        }

        public bool IsUpdateWorld { get; private set; }
    }
    #endregion

    class EvalCollectionFromMonikers<TEvaluation> : OblaLio.Collections.ReadOnlyCollection<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        IEvalContext context;
        ICollection<IMoniker<TEvaluation>> monikers;

        public EvalCollectionFromMonikers(IEvalContext context, ICollection<IMoniker<TEvaluation>> monikers)
        {
            this.context = context;
            this.monikers = monikers;
        }

        public override bool Contains(TEvaluation item)
        {
            foreach (IMoniker<TEvaluation> moniker in monikers)
            {
                // Checks the monikers one by one, so the cost grows linearly with the number of
                // monikers.
                if (moniker.ResolvesTo(item))
                    return true;
            }
            return false;
        }

        public override int Count
        {
            get
            {
                // Counts monikers, including ones that no longer resolve. It can therefore be
                // larger than the number of items the enumerator yields.
                return monikers.Count;
            }
        }

        public override IEnumerator<TEvaluation> GetEnumerator()
        {
            //  Intentional: won't return deleted evaluations. This is only done in
            //  monikers, though. Changing this to return all evaluations even if
            //  deleted would change backward compatibility, but isn't a big change.
            foreach (IMoniker<TEvaluation> moniker in monikers)
            {
                // Monikers that resolve to null, such as deleted evaluations, are skipped.
                TEvaluation eval = moniker.Resolve(context);
                if (eval != null)
                    yield return eval;
            }
        }
    }

    class EvalCollectionFromIds<TEvaluation> : OblaLio.Collections.ReadOnlyCollection<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        IEvalContext context;
        ICollection<ObjectId> ids;

        public EvalCollectionFromIds(IEvalContext context, ICollection<ObjectId> ids)
        {
            this.context = context;
            this.ids = ids;
        }

        public override bool Contains(TEvaluation item)
        {
            // Implicit evaluations are reported as not contained even if their Id is in the list.
            if (item.IsImplicit)
                return false;
            return ids.Contains(item.Id);
        }

        public override int Count
        {
            get
            {
                return ids.Count;
            }
        }

        public override IEnumerator<TEvaluation> GetEnumerator()
        {
            //  Intentional: Takes a clean snapshot of all nodes, including deleted ones...
            foreach (ObjectId id in ids)
            {
                // Each id is looked up and cast directly with no null check, so the yielded items
                // can include null or deleted evaluations.
                yield return (TEvaluation)context.GetEvaluation(id);
            }
        }
    }

    #region UpdateState
    [Serializable]
    public class UpdateState : IUpdateState, IComparable<UpdateState>
    {
        private UpdateState() { }
        public UpdateState(ObjectId subjectState)
        {
            this.subjectState = subjectState;
        }

        ObjectId subjectState;
        /// <summary>
        /// Access to the subject ObjectId if and only if updateStates is null.
        /// This object is only used to determine whether or not the subject
        /// state has changed
        /// </summary>
        public ObjectId SubjectState
        {
            get { return subjectState; }
        }

        /// <summary>
        /// Kept sorted by CompareTo so that AddState can find duplicates and insertion points with
        /// a binary search.
        /// </summary>
        UpdateState[] updateStates;

        /// <summary>
        /// Copy the UpdateStates from one UpdateState to another.
        /// </summary>
        /// <param name="other">The UpdateState from which we should copy the UpdateStates.</param>
        public void CopyStates(IUpdateState other)
        {
            if (other is UpdateState otherState)
                updateStates = otherState.updateStates;
        }

        /// <summary>
        /// Add the child 'state' to the 'updateStates'
        /// </summary>
        /// <param name="state"></param>
        public void AddState(IUpdateState state)
        {
            // A cast, not an "as", so passing an IUpdateState of another type throws
            // InvalidCastException.
            UpdateState thisState = (UpdateState)state;
            if (updateStates == null)
            {
                updateStates = new UpdateState[] { thisState };
                return;
            }

            int i = Array.BinarySearch(updateStates, thisState);
            // A child that compares equal to one already present is not added again.
            if (i >= 0)
                return;

            // The complement of a negative BinarySearch result is the insertion index. For
            // example, inserting into a 3-element array where ~i is 1 moves 2 elements up one slot
            // after the resize.
            i = ~i;
            int moveCount = updateStates.Length - i;
            Array.Resize(ref updateStates, updateStates.Length + 1);
            // ConstrainedCopy handles the overlapping range within the same array, moving the tail
            // up by one to open slot i.
            Array.ConstrainedCopy(updateStates, i, updateStates, i + 1, moveCount);
            updateStates[i] = thisState;
        }

        public bool Equals(IUpdateState state)
        {
            return Equals(state, false);
        }

        public bool Equals(IUpdateState state, bool deepTest)
        {
            if (state == this)
                return true;
            // A cast, so comparing against another IUpdateState type throws, and a null state
            // throws when its fields are read.
            UpdateState other = (UpdateState)state;
            if (subjectState != other.subjectState)
                return false;
            if (updateStates == null != (other.updateStates == null))
                return false;
            if (updateStates != null)
            {
                if (updateStates.Length != other.updateStates.Length)
                    return false;
                for (int i = 0; i < updateStates.Length; i++)
                {
                    if (deepTest)
                    {
                        // A deep test compares children by value. The shallow test below compares
                        // only their references.
                        if (!updateStates[i].Equals(other.updateStates[i], true))
                            return false;
                    }
                    else
                    {
                        if (updateStates[i] != other.updateStates[i])
                            return false;
                    }
                }
            }
            return true;
        }

        public int CompareTo(UpdateState other)
        {
            int compare = subjectState.CompareTo(other.subjectState);
            // Children are compared only when both subjects are ObjectId.Empty. States that have a
            // subject are ordered by that subject alone.
            if (compare == 0 && subjectState == ObjectId.Empty)
            {
                //  Intentional: It doesn't make sense to compare update states that are not
                //  connected to a particular node (i.e., only compare the update states of combined
                //  (sub)trees if the subject (root) nodes are the same (i.e., unset)).
                int thisCount = updateStates == null ? 0 : updateStates.Length;
                int compareCount = other.updateStates == null ? 0 : other.updateStates.Length;
                // Fewer children sort first. When the counts are equal, the children are compared
                // pairwise in order.
                compare = thisCount - compareCount;
                if (compare == 0 && thisCount > 0)
                {
                    for (int i = 0; i < updateStates.Length; i++)
                    {
                        compare = updateStates[i].CompareTo(other.updateStates[i]);
                        if (compare != 0)
                            break;
                    }
                }
            }
            return compare;
        }

        int TotalState
        {
            get
            {
                // Adds up the subject values of this state and every descendant, recursing through
                // the children. It is used only in ToString.
                int state = subjectState.Value;
                if (updateStates != null)
                {
                    foreach (UpdateState child in updateStates)
                        state += child.TotalState;
                }
                return state;
            }
        }

        public string DebugString
        {
            get { return subjectState.ToString(); }
        }

        /// <summary>
        /// Defines a string that identifies this object for debugging purposes.
        /// </summary>
        /// <returns>A string that completely describes all aspects of this object.</returns>
        public override string ToString()
        {
            string text;
            try
            {
                text = string.Format("{0}, subjectState: {1}, TotalState: {2}", GetType().Name, subjectState,
                                        TotalState);
            }
            catch
            {
                text = base.ToString();
            }
            return text;
        }
    }
    #endregion
}
