using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Inference;

namespace OblaLio.UserInterface
{
    ///<summary>
    /// An IHasSelection that converts a specified subset of entities from the parent IHasSelection.
    ///</summary>
    public abstract class ConvertingSelectionBase : HasPresentation, IHasSelection
    {
        /// <summary>
        /// Override to determine the source IHasSelection.
        /// </summary>
        protected abstract IHasSelection SourceSelection { get; }

        /// <summary>
        /// Override to convert an evaluation from the source to evaluations in this context.
        /// </summary>
        protected abstract TEvaluation ConvertFromSource<TEvaluation>(TEvaluation eval, bool assertOnInvalid) where TEvaluation : class, IEvaluation;

        /// <summary>
        /// Override to convert an evaluation from this context to evaluations in the source context.
        /// </summary>
        protected abstract TEvaluation ConvertToSource<TEvaluation>(TEvaluation eval, bool assertOnInvalid) where TEvaluation : class, IEvaluation;

        /// <summary>
        /// Create a new Converting context with a IPresentation.
        /// </summary>
        protected ConvertingSelectionBase(IPresentation presentation)
            : base(presentation)
        {
        }

        /// <summary>
        /// Create a new Converting context with another Converting context.
        /// </summary>
        protected ConvertingSelectionBase(HasPresentation master)
            : base(master)
        {
        }

        /// <summary>
        /// Override to update this context before its selection is read.
        /// </summary>
        public virtual void CheckUpdate()
        {
        }

        /// <summary>
        /// Convert from the source context to this context.
        /// </summary>
        protected virtual SelectionHit ConvertFromSource(SelectionHit hit, bool assertOnInvalid)
        {
            // A null or empty hit is passed through unchanged, so callers can feed the source's
            // hit straight in without checking it first.
            if (hit == null || hit.IsEmpty) return hit;

            IEvaluation eval = hit.TargetEvaluation;
            // A hit without a target evaluation has nothing to convert and is kept as it is.
            if (eval == null) return hit;

            // A null conversion means the target has no counterpart in this context, so the hit
            // becomes SelectionHit.Empty rather than null.
            IEvaluation convEval = ConvertFromSource(eval, assertOnInvalid);
            if (convEval == null) return SelectionHit.Empty;
            // When conversion yields the same object the original hit is returned, so no new
            // SelectionHit is allocated.
            if (convEval == hit.Target) return hit;

            // The new hit is built from convEval, so its target is the converted one.
            return new SelectionHit(
                    convEval,
                    hit.ApproximatePoint,
                    hit.DistanceAlong,
                    hit.DistanceAway
                );
        }

        /// <summary>
        /// Convert from the source context to this context.
        /// </summary>
        protected virtual SelectionPoint ConvertFromSource(SelectionPoint sel, bool assertOnInvalid)
        {
            // The point keeps its other data from sel and takes only the converted target.
            return new SelectionPoint(sel, ConvertFromSource(sel.Target, assertOnInvalid));
        }

        /// <summary>
        /// Convert from this context to the source context.
        /// </summary>
        protected virtual SelectionHit ConvertToSource(SelectionHit hit, bool assertOnInvalid)
        {
            // Mirrors the source-to-context conversion: null or empty hits pass through unchanged.
            if (hit == null || hit.IsEmpty) return hit;

            IEvaluation eval = hit.TargetEvaluation;
            if (eval == null) return hit;

            IEvaluation convEval = ConvertToSource(eval, assertOnInvalid);
            // No counterpart in the source context gives SelectionHit.Empty.
            if (convEval == null) return SelectionHit.Empty;
            if (convEval == hit.Target) return hit;

            // As in the other direction, the new hit is built from the converted evaluation.
            return new SelectionHit(
                    convEval,
                    hit.ApproximatePoint,
                    hit.DistanceAlong,
                    hit.DistanceAway
                );
        }

        /// <summary>
        /// Convert from this context to the source context.
        /// </summary>
        protected virtual SelectionPoint ConvertToSource(SelectionPoint sel, bool assertOnInvalid)
        {
            return new SelectionPoint(sel, ConvertToSource(sel.Target, assertOnInvalid));
        }

        /// <summary>
        /// Returns whether a given target is selectable in this context.
        /// </summary>
        protected bool SelectableInContext(IEvaluation eval)
        {
            // A null target counts as selectable; only a non-null target that fails to convert is
            // rejected.
            if (eval == null) return true;
            // Selectable means the round trip through the source's ConvertToContext and then
            // ConvertFromSource yields a non-null result.
            return ConvertToContext(eval) != null;
        }

        /// <summary>
        /// Converts evaluations from the source context, skipping those that do not convert.
        /// </summary>
        protected IEnumerable<TEvaluation> WalkFilterFromSource<TEvaluation>(IEnumerable<TEvaluation> collection) where TEvaluation : class, IEvaluation
        {
            // A null source collection yields an empty sequence instead of throwing.
            if (collection == null) yield break;

            foreach (TEvaluation eval in collection)
            {
                // Reading uses assertOnInvalid false, since source items with no counterpart here
                // are expected and are silently dropped.
                TEvaluation convEval = ConvertFromSource(eval, false);
                if (convEval != null) yield return convEval;
            }
        }

        /// <summary>
        /// Converts selection points from the source context, skipping those that do not convert.
        /// </summary>
        protected IEnumerable<SelectionPoint> WalkFilterFromSource(IEnumerable<SelectionPoint> collection)
        {
            if (collection == null) yield break;

            foreach (SelectionPoint sel in collection)
            {
                SelectionPoint convSel = ConvertFromSource(sel, false);
                // Unconvertible points come back empty, not null, so emptiness is the filter test.
                if (!convSel.IsEmpty) yield return convSel;
            }
        }

        /// <summary>
        /// Converts selection points to the source context, skipping those that do not convert.
        /// </summary>
        protected IEnumerable<SelectionPoint> WalkFilterToSource(IEnumerable<SelectionPoint> collection)
        {
            if (collection == null) yield break;

            foreach (SelectionPoint sel in collection)
            {
                // Writing back uses assertOnInvalid true: an item set in this context is expected
                // to have a source counterpart.
                SelectionPoint convSel = ConvertToSource(sel, true);
                if (!convSel.IsEmpty) yield return convSel;
            }
        }

        private ICollection<TEvaluation> FilterFromSource<TEvaluation>(IEnumerable<TEvaluation> collection) where TEvaluation : class, IEvaluation
        {
            // Wraps the lazy walk so the filtered collection is produced from the enumerator on
            // demand instead of eagerly.
            return new LazyList<TEvaluation>(WalkFilterFromSource(collection)).List;
        }

        private ICollection<SelectionPoint> FilterToSource(IEnumerable<SelectionPoint> collection)
        {
            return new LazyList<SelectionPoint>(WalkFilterToSource(collection)).List;
        }

        /// <summary>
        /// Left null until PowerSelections is first read; the Selection setter clears it only if it
        /// exists.
        /// </summary>
        public ICollection<IInferredRelationGroup> powerSelections;

        /// <summary>
        /// One cached filtered list per bucket, reused across reads and cleared when that bucket is
        /// written.
        /// </summary>
        private readonly Dictionary<SelectionBucket, FilteredSelectionList> filteredSelectionLists =
            new Dictionary<SelectionBucket, FilteredSelectionList>();

        /// <summary>
        /// Per-bucket view of selection points. Bucket membership, adding and removing go to the
        /// source's SelectionBuckets, and values are converted on every read and write.
        /// </summary>
        private class FilteredSelectionBucketPointDictionary :
            IDictionary<SelectionBucket, ICollection<SelectionPoint>>
        {
            private readonly ConvertingSelectionBase context;

            public FilteredSelectionBucketPointDictionary(ConvertingSelectionBase context)
            {
                this.context = context;
            }

            public bool ContainsKey(SelectionBucket key)
            {
                return context.SelectionBuckets.Contains(key);
            }

            public void Add(SelectionBucket key, ICollection<SelectionPoint> value)
            {
                // The bucket must exist in the source before the indexer setter stores points
                // under it.
                context.SelectionBuckets.Add(key);
                this[key] = value;
            }

            public bool Remove(SelectionBucket key)
            {
                // Removes only the bucket from the source; the cached filtered list for the key is
                // kept.
                return context.SelectionBuckets.Remove(key);
            }

            public bool TryGetValue(SelectionBucket key, out ICollection<SelectionPoint> value)
            {
                if (!context.SelectionBuckets.Contains(key))
                {
                    // Reports failure for buckets the source does not have, rather than returning
                    // an empty collection.
                    return TryGetHelper.Failed(out value);
                }
                value = this[key];
                return true;
            }

            public ICollection<SelectionPoint> this[SelectionBucket key]
            {
                get
                {
                    // Runs CheckUpdate first so a derived context can bring itself up to date
                    // before the source is read.
                    context.CheckUpdate();
                    // A bucket missing in the source reads as a shared empty collection and
                    // creates no cache entry.
                    if (!context.SourceSelection.SelectionBuckets.Contains(key)) return EmptyCollection<SelectionPoint>.Default;
                    // This walk is lazy; nothing is converted until the filtered list enumerates
                    // it.
                    IEnumerable<SelectionPoint> collection = context.WalkFilterFromSource(context.SourceSelection.BucketSelectionPoints[key]);
                    // The cache entry is created on first read of a bucket, which is what lets
                    // GetUpdateState find it afterwards.
                    if (!context.filteredSelectionLists.ContainsKey(key))
                    {
                        context.filteredSelectionLists[key] = new FilteredSelectionList();
                    }
                    // Passing the source's update state lets the cached list decide whether to
                    // rebuild from the walk or reuse its contents.
                    return context.filteredSelectionLists[key].GetFilteredSelections(collection, context.SourceSelection.GetUpdateState(key));
                }
                set
                {
                    // Points are converted to the source and stored there; this view holds no
                    // state of its own beyond the cache.
                    context.SourceSelection.BucketSelectionPoints[key] = context.FilterToSource(value);
                    FilteredSelectionList filtered;
                    if (context.filteredSelectionLists.TryGetValue(key, out filtered))
                    {
                        // Clearing the cache stops a later read from returning the list filtered
                        // before this write.
                        filtered.Clear();
                    }
                }
            }

            public ICollection<SelectionBucket> Keys
            {
                // Keys come from the source's dictionary, while ContainsKey and Count use
                // SelectionBuckets, so both must agree for the view to be consistent.
                get { return context.SourceSelection.BucketSelectionPoints.Keys; }
            }

            public ICollection<ICollection<SelectionPoint>> Values
            {
                // Each value goes through the indexer, so reading Values converts every bucket.
                get { return CollectionHelper.ConvertAll(Keys, k => this[k]); }
            }

            public void Add(KeyValuePair<SelectionBucket, ICollection<SelectionPoint>> item)
            {
                Add(item.Key, item.Value);
            }

            public void Clear()
            {
                context.SelectionBuckets.Clear();
            }

            public bool Contains(KeyValuePair<SelectionBucket, ICollection<SelectionPoint>> item)
            {
                // Compares by reference against the collection the getter returns.
                return this[item.Key] == item.Value;
            }

            public void CopyTo(KeyValuePair<SelectionBucket, ICollection<SelectionPoint>>[] array, int arrayIndex)
            {
                // Writes past the array end throw; there is no bounds check against Count.
                foreach (KeyValuePair<SelectionBucket, ICollection<SelectionPoint>> kvp in this)
                {
                    array[arrayIndex++] = kvp;
                }
            }

            public bool Remove(KeyValuePair<SelectionBucket, ICollection<SelectionPoint>> item)
            {
                return context.SelectionBuckets.Remove(item.Key);
            }

            public int Count
            {
                get { return context.SelectionBuckets.Count; }
            }

            public bool IsReadOnly
            {
                get { return false; }
            }

            IEnumerator<KeyValuePair<SelectionBucket, ICollection<SelectionPoint>>>
                IEnumerable<KeyValuePair<SelectionBucket, ICollection<SelectionPoint>>>.GetEnumerator()
            {
                foreach (SelectionBucket key in Keys)
                {
                    yield return new KeyValuePair<SelectionBucket, ICollection<SelectionPoint>>(key, this[key]);
                }
            }

            public System.Collections.IEnumerator GetEnumerator()
            {
                return ((IEnumerable<KeyValuePair<SelectionBucket, ICollection<SelectionPoint>>>)this).GetEnumerator();
            }
        }

        /// <summary>
        /// Evaluation view of each bucket, built on this context's own point view, so conversion
        /// and caching happen there.
        /// </summary>
        private class FilteredSelectionBucketEvalDictionary :
            IDictionary<SelectionBucket, ICollection<IEvaluation>>
        {
            private readonly ConvertingSelectionBase context;

            public FilteredSelectionBucketEvalDictionary(ConvertingSelectionBase context)
            {
                this.context = context;
            }

            public bool ContainsKey(SelectionBucket key)
            {
                return context.SelectionBuckets.Contains(key);
            }

            public void Add(SelectionBucket key, ICollection<IEvaluation> value)
            {
                context.SelectionBuckets.Add(key);
                this[key] = value;
            }

            public bool Remove(SelectionBucket key)
            {
                return context.SelectionBuckets.Remove(key);
            }

            public bool TryGetValue(SelectionBucket key, out ICollection<IEvaluation> value)
            {
                if (!context.SelectionBuckets.Contains(key))
                {
                    return TryGetHelper.Failed(out value);
                }
                value = this[key];
                return true;
            }

            public ICollection<IEvaluation> this[SelectionBucket key]
            {
                get
                {
                    // Reads go through this context's BucketSelectionPoints, so the evaluations
                    // are already converted and filtered.
                    return SelectionPoint.Evaluations(context.BucketSelectionPoints[key]);
                }
                set
                {
                    // Evaluations are wrapped as points with a null second argument, then
                    // converted to the source by the point view's setter.
                    context.BucketSelectionPoints[key] = SelectionPoint.CreateCollection(value, null);
                }
            }

            public ICollection<SelectionBucket> Keys
            {
                get { return context.SourceSelection.BucketSelectionPoints.Keys; }
            }

            public ICollection<ICollection<IEvaluation>> Values
            {
                get { return CollectionHelper.ConvertAll(Keys, k => this[k]); }
            }

            public void Add(KeyValuePair<SelectionBucket, ICollection<IEvaluation>> item)
            {
                Add(item.Key, item.Value);
            }

            public void Clear()
            {
                context.SelectionBuckets.Clear();
            }

            public bool Contains(KeyValuePair<SelectionBucket, ICollection<IEvaluation>> item)
            {
                return this[item.Key] == item.Value;
            }

            public void CopyTo(KeyValuePair<SelectionBucket, ICollection<IEvaluation>>[] array, int arrayIndex)
            {
                foreach (KeyValuePair<SelectionBucket, ICollection<IEvaluation>> kvp in this)
                {
                    array[arrayIndex++] = kvp;
                }
            }

            public bool Remove(KeyValuePair<SelectionBucket, ICollection<IEvaluation>> item)
            {
                return context.SelectionBuckets.Remove(item.Key);
            }

            public int Count
            {
                get { return context.SelectionBuckets.Count; }
            }

            public bool IsReadOnly
            {
                get { return false; }
            }

            IEnumerator<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>>
                IEnumerable<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>>.GetEnumerator()
            {
                foreach (SelectionBucket key in Keys)
                {
                    yield return new KeyValuePair<SelectionBucket, ICollection<IEvaluation>>(key, this[key]);
                }
            }

            public System.Collections.IEnumerator GetEnumerator()
            {
                return ((IEnumerable<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>>)this).GetEnumerator();
            }
        }

        #region IHasSelection Implementation

        ///<summary>
        /// The selection buckets.
        ///</summary>
        public ICollection<SelectionBucket> SelectionBuckets
        {
            get { return SourceSelection.SelectionBuckets; }
        }

        /// <summary>
        /// The selection points per bucket.
        /// </summary>
        public IDictionary<SelectionBucket, ICollection<SelectionPoint>> BucketSelectionPoints
        {
            // A new wrapper is made on each access; it holds only a reference back to this
            // context, and the shared state is in filteredSelectionLists.
            get { return new FilteredSelectionBucketPointDictionary(this); }
        }

        /// <summary>
        /// The selected evaluations per bucket.
        /// </summary>
        public IDictionary<SelectionBucket, ICollection<IEvaluation>> BucketSelections
        {
            get
            {
                return new FilteredSelectionBucketEvalDictionary(this);
            }
        }

        /// <summary>
        /// Gets the state for a bucket.
        /// </summary>
        public SelectionUpdateState GetUpdateState(SelectionBucket bucket)
        {
            // The read is kept for its side effects: it runs CheckUpdate and creates the cached
            // list the lookup below needs.
            var _ = BucketSelectionPoints[bucket];

            FilteredSelectionList list;
            if (filteredSelectionLists.TryGetValue(bucket, out list))
            {
                return list.UpdateState;
            }
            // Thrown when the source has no such bucket, because that read returns early without
            // creating a cache entry.
            throw new KeyNotFoundException();
        }

        /// <summary>
        /// The target and placement currently hovered.
        /// </summary>
        public SelectionHit PreselectionHit
        {
            // A hovered item with no counterpart here reads as an empty hit instead of throwing.
            get { return ConvertFromSource(SourceSelection.PreselectionHit, false); }
        }

        ///<summary>
        /// The state of the preselection hit.
        ///</summary>
        public SelectionUpdateState PreselectionHitUpdateState
        {
            get { return SourceSelection.PreselectionHitUpdateState; }
        }

        /// <summary>
        /// The selection point hovered.
        /// </summary>
        public SelectionPoint PreselectionPoint
        {
            get { return ConvertFromSource(SourceSelection.PreselectionPoint, false); }
        }

        /// <summary>
        /// The target currently hovered.
        /// </summary>
        public IEvaluation Preselection
        {
            get { return PreselectionPoint.Target; }
            // Writes use assertOnInvalid true; the value is expected to exist in the source
            // context.
            set { SourceSelection.Preselection = ConvertToSource(value, true); }
        }

        ///<summary>
        /// The state of the preselected target.
        ///</summary>
        public SelectionUpdateState PreselectionUpdateState
        {
            get { return SourceSelection.PreselectionUpdateState; }
        }

        /// <summary>
        /// List of Evaluations hovered, closest first.
        /// </summary>
        public IEnumerable<IEvaluation> PreselectionList
        {
            get
            {
                // A null source list gives an empty sequence, and dropped items keep the
                // closest-first order of the rest.
                if (SourceSelection.PreselectionList != null)
                {
                    foreach (IEvaluation eval in SourceSelection.PreselectionList)
                    {
                        IEvaluation convEval = ConvertFromSource(eval, false);
                        if (convEval != null) yield return convEval;
                    }
                }
            }
        }

        /// <summary>
        /// The primary selection.
        /// </summary>
        public ICollection<IEvaluation> Selection
        {
            get { return BucketSelections[SelectionBucket.Primary]; }
            set
            {
                // Setting the primary selection discards any inferred power selections built from
                // the old one.
                if (powerSelections != null)
                {
                    powerSelections.Clear();
                }
                BucketSelections[SelectionBucket.Primary] = value;
            }
        }

        /// <summary>
        /// The inferred power selection
        /// </summary>
        public ICollection<IInferredRelationGroup> PowerSelections
        {
            // Created lazily on first read, so the getter never returns null.
            get { return powerSelections ?? (powerSelections = new Collection<IInferredRelationGroup>()); }
            set
            {
                // A null assignment is ignored, so the collection can be replaced but not removed.
                if (value != null)
                {
                    powerSelections = value;
                }
            }
        }

        ///<summary>
        /// The update state of the primary selection.
        ///</summary>
        public SelectionUpdateState SelectionUpdateState
        {
            get { return GetUpdateState(SelectionBucket.Primary); }
        }

        /// <summary>
        /// The primary selection.
        /// </summary>
        public ICollection<SelectionPoint> SelectionPoints
        {
            get { return BucketSelectionPoints[SelectionBucket.Primary]; }
            set { BucketSelectionPoints[SelectionBucket.Primary] = value; }
        }

        /// <summary>
        /// The secondary selection.
        /// </summary>
        public ICollection<IEvaluation> SecondarySelection
        {
            get
            {
                return BucketSelections[SelectionBucket.Secondary];
            }
            set
            {
                BucketSelections[SelectionBucket.Secondary] = value;
            }
        }

        ///<summary>
        ///The state of the secondary selection.
        ///</summary>
        public SelectionUpdateState SecondarySelectionUpdateState
        {
            get { return GetUpdateState(SelectionBucket.Secondary); }
        }

        /// <summary>
        /// The secondary selection.
        /// </summary>
        public ICollection<SelectionPoint> SecondarySelectionPoints
        {
            get { return BucketSelectionPoints[SelectionBucket.Secondary]; }
            set { BucketSelectionPoints[SelectionBucket.Secondary] = value; }
        }

        /// <summary>
        /// The highlight.
        /// </summary>
        public ICollection<IEvaluation> Highlight
        {
            get
            {
                return BucketSelections[SelectionBucket.Highlight];
            }
            set
            {
                BucketSelections[SelectionBucket.Highlight] = value;
            }
        }

        ///<summary>
        ///The state of the highlight.
        ///</summary>
        public SelectionUpdateState HighlightUpdateState
        {
            get { return GetUpdateState(SelectionBucket.Highlight); }
        }

        /// <summary>
        /// The highlight.
        /// </summary>
        public ICollection<SelectionPoint> HighlightPoints
        {
            get { return BucketSelectionPoints[SelectionBucket.Highlight]; }
            set { BucketSelectionPoints[SelectionBucket.Highlight] = value; }
        }

        /// <summary>
        /// The selected target, or null.
        /// </summary>
        public IEvaluation SingleSelection
        {
            get { return ConvertFromSource(SourceSelection.SingleSelection, false); }
            set { SourceSelection.SingleSelection = ConvertToSource(value, true); }
        }

        /// <summary>
        /// The primary selection point, or null.
        /// </summary>
        public SelectionPoint SingleSelectionPoint
        {
            get { return ConvertFromSource(SourceSelection.SingleSelectionPoint, false); }
            set { SourceSelection.SingleSelectionPoint = ConvertToSource(value, true); }
        }

        /// <summary>
        /// The preselection if there is one, else the single selection.
        /// </summary>
        public IEvaluation PreselectionOrSingleSelection
        {
            get { return ConvertFromSource(SourceSelection.PreselectionOrSingleSelection, false); }
        }

        /// <summary>
        /// The preselection point if there is one, else the single selection point.
        /// </summary>
        public SelectionPoint PreselectionOrSingleSelectionPoint
        {
            get { return ConvertFromSource(SourceSelection.PreselectionOrSingleSelectionPoint, false); }
        }

        ///<summary>
        /// Deselects an object.
        ///</summary>
        public void Deselect(IEvaluation obj)
        {
            // The object is converted to the source context before it is passed to the source.
            SourceSelection.Deselect(ConvertToSource(obj, false));
        }

        ///<summary>
        /// Recalculates all selection sets.
        ///</summary>
        public void UpdateSelections()
        {
            SourceSelection.UpdateSelections();
        }

        ///<summary>
        /// Clears the primary selection.
        ///</summary>
        public void ClearSelection()
        {
            SourceSelection.ClearSelection();
        }

        ///<summary>
        /// Clears the secondary selection.
        ///</summary>
        public void ClearSecondarySelection()
        {
            SourceSelection.ClearSecondarySelection();
        }

        ///<summary>
        /// Clears the highlight.
        ///</summary>
        public void ClearHighlight()
        {
            SourceSelection.ClearHighlight();
        }

        ///<summary>
        /// Filters the primary selection.
        ///</summary>
        public ICollection<TEvaluation> FilterSelection<TEvaluation>() where TEvaluation : class, IEvaluation
        {
            // The source does the type filtering, then items with no counterpart here are dropped.
            return FilterFromSource(SourceSelection.FilterSelection<TEvaluation>());
        }

        ///<summary>
        /// Filters the secondary selection.
        ///</summary>
        public ICollection<TEvaluation> FilterSecondarySelection<TEvaluation>() where TEvaluation : class, IEvaluation
        {
            return FilterFromSource(SourceSelection.FilterSecondarySelection<TEvaluation>());
        }

        ///<summary>
        /// Converts an evaluation from a window context.
        ///</summary>
        public TEvaluation ConvertToContext<TEvaluation>(TEvaluation eval) where TEvaluation : class, IEvaluation
        {
            // Two steps: the source converts from the window into its own context, then this class
            // converts from the source into its own.
            return ConvertFromSource(SourceSelection.ConvertToContext(eval), false);
        }

        ///<summary>
        /// Converts a SelectionHit from a window context.
        ///</summary>
        public SelectionHit ConvertToContext(SelectionHit hit)
        {
            return ConvertFromSource(SourceSelection.ConvertToContext(hit), false);
        }

        ///<summary>
        /// Converts a SelectionPoint from a window context.
        ///</summary>
        public SelectionPoint ConvertToContext(SelectionPoint sel)
        {
            return ConvertFromSource(SourceSelection.ConvertToContext(sel), false);
        }

        /// <summary>
        /// Tries to convert an evaluation to a window context.
        /// </summary>
        public bool TryConvertToWindow<TEvaluation>(TEvaluation eval, out TEvaluation windowEval) where TEvaluation : class, IEvaluation
        {
            // The try form converts with assertOnInvalid false, so a missing counterpart fails
            // quietly rather than asserting.
            return SourceSelection.TryConvertToWindow(ConvertToSource(eval, false), out windowEval);
        }

        /// <summary>
        /// Converts an evaluation to a window context.
        /// </summary>
        public TEvaluation ConvertToWindow<TEvaluation>(TEvaluation eval) where TEvaluation : class, IEvaluation
        {
            return SourceSelection.ConvertToWindow(ConvertToSource(eval, true));
        }

        ///<summary>
        /// Converts a SelectionHit to a window context.
        ///</summary>
        public SelectionHit ConvertToWindow(SelectionHit hit)
        {
            return SourceSelection.ConvertToWindow(ConvertToSource(hit, true));
        }

        ///<summary>
        /// Converts a SelectionPoint to a window context.
        ///</summary>
        public SelectionPoint ConvertToWindow(SelectionPoint sel)
        {
            // Unlike the other ConvertToWindow overloads, this one converts with assertOnInvalid
            // false.
            return SourceSelection.ConvertToWindow(ConvertToSource(sel, false));
        }

        /// <summary>
        /// True if the selection can be reverted, false otherwise.
        /// </summary>
        public bool CanRevertSelection
        {
            get { return SourceSelection.CanRevertSelection; }
        }

        /// <summary>
        /// Revert the primary selection to the previous picks.
        /// </summary>
        public void RevertSelection()
        {
            SourceSelection.RevertSelection();
        }

        /// <summary>
        /// Determines whether selection traversal is possible in the specified direction.
        /// </summary>
        public bool CanTraverseSelection(SelectionTraversalDirection dir)
        {
            return SourceSelection.CanTraverseSelection(dir);
        }

        /// <summary>
        /// Traverses the primary selection in the specified direction.
        /// </summary>
        public void TraverseSelection(SelectionTraversalDirection dir)
        {
            SourceSelection.TraverseSelection(dir);
        }

        #endregion
    }
}
