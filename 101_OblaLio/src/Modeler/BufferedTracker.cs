/*
 * Holds modeling events in a list instead of passing them straight to a wrapped tracker. The
 * events cover creates, deletes, splits, merges, copies and changes of faces and edges, plus body
 * creation. Flush replays them onto that tracker in the order they were recorded, then empties the
 * list. Until then the buffer can be queried and rewritten: split fragments traced back to an
 * original or forward through chained splits, merge partners and survivors looked up, create and
 * split entries removed, and split entries turned into create entries. The Track* properties ask
 * the wrapped tracker through TrackerHelper, while the On* callbacks append without checking them.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Modeler
{
    public class BufferedTracker : IFullTracker, IFullFaceAndEdgeTracker
    {
        /// <summary>
        /// Receives the buffered events on Flush. It is also handed to TrackerHelper by every
        /// Track* property and receives Start, Stop and Cancel directly.
        /// </summary>
        private readonly ITracker tracker;
        /// <summary>
        /// Pending events in arrival order. The query methods scan it front to back, so where
        /// several events match, the earliest one decides the answer.
        /// </summary>
        private readonly List<TrackerEvent> trackerEvents = new List<TrackerEvent>();
        public BufferedTracker(ITracker tracker)
        {
            this.tracker = tracker;
        }


        /// <summary>
        /// Seeds the buffer with preEvents ahead of anything recorded later, so they are replayed
        /// first on Flush.
        /// </summary>
        public BufferedTracker(ITracker tracker, IList<TrackerEvent> preEvents)
        {
            this.tracker = tracker;
            trackerEvents.AddRange(preEvents);
        }


        public ITracker OriginalTracker => tracker;


        protected IList<TrackerEvent> TrackerEvents => trackerEvents;


        protected void ClearEvents()
        {
            trackerEvents.Clear();
        }


        /// <summary>
        /// Filter that Flush applies to each buffered event. The base skips only null entries, and
        /// subclasses can override it to drop more.
        /// </summary>
        protected virtual bool ShouldApplyEvent(TrackerEvent trackerEvent)
        {
            return trackerEvent != null;
        }


        /// <summary>
        /// Applies events in buffer order. Events rejected by ShouldApplyEvent are still discarded
        /// by ClearEvents, not kept for a later flush.
        /// </summary>
        public virtual void Flush()
        {
            foreach (var current in trackerEvents)
                if (ShouldApplyEvent(current))
                {
                    current.Apply(tracker);
                }

            ClearEvents();
        }


        /// <summary>
        /// Returns every buffered event whose Contains reports the item, in buffer order. A null
        /// item gets the shared empty list without scanning.
        /// </summary>
        protected IList<TrackerEvent> GetTrackerEventsForItem(ITopology item)
        {
            if (item == null)
                return EmptyList<TrackerEvent>.Default;
            LazyList<TrackerEvent> lazyList = new LazyList<TrackerEvent>();
            foreach (var current in trackerEvents)
                if (current.Contains(item))
                    lazyList.Add(current);
            return lazyList.List;
        }


        /// <summary>
        /// Removes only the first create-face or create-edge event that contains the item, then
        /// returns true. Returning right after Remove means the foreach never advances over the
        /// changed list. Other event kinds that mention the item stay untouched.
        /// </summary>
        public bool RemoveCreateEvent(ITopology item)
        {
            foreach (var current in trackerEvents)
                if (((current is CreateEdgeEvent) || (current is CreateFaceEvent)) && current.Contains(item))
                {
                    trackerEvents.Remove(current);
                    return true;
                }

            return false;
        }


        /// <summary>
        /// Takes the item out of the first split event that lists it as a fragment. The old event
        /// is removed, and a replacement holding the remaining fragments is appended at the end of
        /// the buffer, so its position changes. Example: F split into {G, H}, removing G appends
        /// F→{H}. F split into {F, G}, removing G leaves only F itself, so no replacement is added.
        /// </summary>
        public bool RemoveFragmentInSplitEvents(ITopology item)
        {
            foreach (var current in trackerEvents)
            {
                if ((item is IFace) && (current is SplitFaceEvent))
                {
                    SplitFaceEvent splitFaceEvent = current as SplitFaceEvent;
                    if (splitFaceEvent.Fragments.Contains(item as IFace))
                    {
                        var remainingFragments = (ICollection<IFace>) new List<IFace>(splitFaceEvent.Fragments);
                        remainingFragments.Remove(item as IFace);
                        trackerEvents.Remove(current);
                        IFace iFace = null;
                        // Keep the reduced event unless nothing is left or the single survivor is
                        // the original, which would be a split of a face into itself. The
                        // comparison is by reference.
                        if (remainingFragments.Count > 0 && (!CollectionHelper.TryGetSingleMember(remainingFragments, out iFace) ||
                                               (iFace != (IFace) splitFaceEvent.Original)))
                        {
                            trackerEvents.Add(new SplitFaceEvent(splitFaceEvent.Original, remainingFragments));
                        }

                        return true;
                    }
                }

                if ((item is IEdge) && (current is SplitEdgeEvent))
                {
                    SplitEdgeEvent splitEdgeEvent = current as SplitEdgeEvent;
                    if (splitEdgeEvent.Fragments.Contains(item as IEdge))
                    {
                        var remainingFragments = (ICollection<IEdge>)new List<IEdge>(splitEdgeEvent.Fragments);
                        remainingFragments.Remove(item as IEdge);
                        trackerEvents.Remove(current);
                        IEdge iEdge = null;
                        if (remainingFragments.Count > 0 && (!CollectionHelper.TryGetSingleMember(remainingFragments, out iEdge) ||
                                                (iEdge != (IEdge) splitEdgeEvent.Original)))
                        {
                            trackerEvents.Add(new SplitEdgeEvent(splitEdgeEvent.Original, remainingFragments));
                        }

                        return true;
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Follows chained split events breadth-first. The list grows while the index loop walks
        /// it, so fragments of fragments are visited too, and the Contains check keeps each
        /// topology once. Example: A split into {B, C} and B split into {D} gives [A, B, C, D]
        /// before the RemoveDeletedTopology pass. The item itself starts the list, and the item's
        /// own type decides whether face or edge splits are followed.
        /// </summary>
        public ICollection<ITopology> GetTotalFragments(ITopology item)
        {
            List<ITopology> list = new List<ITopology>();
            list.Add(item);
            for (int i = 0; i < list.Count; i++)
            {
                var itopology = list[i];
                foreach (var current in trackerEvents)
                {
                    if ((item is IFace) && (current is SplitFaceEvent))
                    {
                        SplitFaceEvent splitFaceEvent = current as SplitFaceEvent;
                        if (splitFaceEvent.Original == itopology)
                        {
                            foreach (var fragment in splitFaceEvent.Fragments)
                                if (!list.Contains(fragment))
                                    list.Add(fragment);
                        }
                    }

                    if ((item is IEdge) && (current is SplitEdgeEvent))
                    {
                        SplitEdgeEvent splitEdgeEvent = current as SplitEdgeEvent;
                        if (splitEdgeEvent.Original == itopology)
                        {
                            foreach (var fragment in splitEdgeEvent.Fragments)
                                if (!list.Contains(fragment))
                                    list.Add(fragment);
                        }
                    }
                }
            }

            CombineHelper.RemoveDeletedTopology(list);
            return list;
        }


        /// <summary>
        /// Same breadth-first closure as the instance overload, but over a map already built, such
        /// as one filled by GetOrigin2SplitFragments, so repeated lookups need not rescan the
        /// events. An item with no entry yields a list holding just the item before the
        /// RemoveDeletedTopology pass.
        /// </summary>
        public static ICollection<ITopology> GetTotalFragments(ITopology item,
            Dictionary<ITopology, Set<ITopology>> origin2Fragments)
        {
            List<ITopology> list = new List<ITopology>();
            list.Add(item);
            Set<ITopology> set = null;
            for (int i = 0; i < list.Count; i++)
            {
                if (origin2Fragments.TryGetValue(list[i], out set))
                {
                    foreach (var current in set)
                        if (!list.Contains(current))
                            list.Add(current);
                }
            }

            CombineHelper.RemoveDeletedTopology(list);
            return list;
        }


        /// <summary>
        /// Clears the map and rebuilds it from face and edge split events. Several events with the
        /// same original add into one set. With wantAliveFragment, fragments whose IsDeleted is
        /// true are skipped, but the original still gets an entry, possibly an empty set.
        /// </summary>
        public void GetOrigin2SplitFragments(Dictionary<ITopology, Set<ITopology>> origin2Fragments,
            bool wantAliveFragment)
        {
            origin2Fragments.Clear();
            foreach (var current in trackerEvents)
            {
                Set<ITopology> set;
                if (current is SplitFaceEvent)
                {
                    SplitFaceEvent splitFaceEvent = current as SplitFaceEvent;
                    set = null;
                    if (!origin2Fragments.TryGetValue(splitFaceEvent.Original, out set))
                    {
                        set = new Set<ITopology>();
                        origin2Fragments.Add(splitFaceEvent.Original, set);
                    }

                    foreach (IFace fragment in splitFaceEvent.Fragments)
                        if (!wantAliveFragment || !((ITopology) fragment).IsDeleted)
                            set.Add(fragment);
                }
                else if (current is SplitEdgeEvent)
                {
                    SplitEdgeEvent splitEdgeEvent = current as SplitEdgeEvent;
                    set = null;
                    if (!origin2Fragments.TryGetValue(splitEdgeEvent.Original, out set))
                    {
                        set = new Set<ITopology>();
                        origin2Fragments.Add(splitEdgeEvent.Original, set);
                    }

                    foreach (IEdge fragment in splitEdgeEvent.Fragments)
                        if (!wantAliveFragment || !((ITopology) fragment).IsDeleted)
                            set.Add(fragment);
                }
            }
        }


        /// <summary>
        /// Returns the original of the first split event that lists the item as a fragment, going
        /// one level only. Returns null when no event matches or the item is neither a face nor an
        /// edge.
        /// </summary>
        public ITopology GetDirectSplitter(ITopology item)
        {
            foreach (var current in trackerEvents)
            {
                if (((item is IFace) && (current is SplitFaceEvent)))
                {
                    SplitFaceEvent splitFaceEvent = current as SplitFaceEvent;
                    if (splitFaceEvent.Fragments.Contains(item as IFace))
                        return splitFaceEvent.Original;
                }

                if (((item is IEdge) && (current is SplitEdgeEvent)))
                {
                    SplitEdgeEvent splitEdgeEvent = current as SplitEdgeEvent;
                    if (splitEdgeEvent.Fragments.Contains(item as IEdge))
                        return splitEdgeEvent.Original;
                }
            }

            return null;
        }


        /// <summary>
        /// Replaces each selected split event by create events for those of its fragments whose
        /// IsDeleted is false. The original is not recorded, and deleted fragments leave no event.
        /// All removals and additions go through a modifier obtained for trackerEvents while that
        /// same list is being enumerated.
        /// </summary>
        public void ConvertSplitEventsToCreateEvents(bool convertFace, bool convertEdge)
        {
            using (CollectionModifier<TrackerEvent> collectionModifier =
                    CollectionHelper.GetModifier<TrackerEvent>(trackerEvents))
            {
                foreach (var current in trackerEvents)
                {
                    if (convertFace && (current is SplitFaceEvent))
                    {
                        collectionModifier.Remove(current);
                        foreach (IFace fragment in ((SplitFaceEvent) current).Fragments)
                        {
                            if (fragment.IsDeleted == false)
                            {
                                collectionModifier.Add(new CreateFaceEvent(fragment));
                            }
                        }
                    }

                    if (convertEdge && (current is SplitEdgeEvent))
                    {
                        collectionModifier.Remove(current);
                        foreach (IEdge fragment in ((SplitEdgeEvent) current).Fragments)
                        {
                            if (fragment.IsDeleted == false)
                            {
                                collectionModifier.Add(new CreateEdgeEvent(fragment));
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Returns the result of the first merge event that contains the item as a member other
        /// than the result. Returns null when the item was not merged or is itself the result of
        /// every matching event.
        /// </summary>
        public ITopology GetSurvivorFromMergeEvents(ITopology item)
        {
            foreach (var current in trackerEvents)
            {
                if (((item is IFace) && (current is MergeFaceEvent)))
                {
                    MergeFaceEvent mergeFaceEvent = current as MergeFaceEvent;
                    // ReferenceEquals skips an event where the item is the result, so the search
                    // moves on to later events.
                    if (mergeFaceEvent.Contains(item as IFace) && (ReferenceEquals(mergeFaceEvent.Result, item) == false))
                        return mergeFaceEvent.Result;
                }

                if ((item is IEdge) && (current is MergeEdgeEvent))
                {
                    MergeEdgeEvent mergeEdgeEvent = current as MergeEdgeEvent;
                    if (mergeEdgeEvent.Contains(item as IEdge) && (ReferenceEquals(mergeEdgeEvent.Result, item) == false))
                        return mergeEdgeEvent.Result;
                }
            }

            return null;
        }


        /// <summary>
        /// Gathers the result and consumed members of every merge event containing the item into
        /// one set, so duplicates collapse. Only directly recorded merges count, with no chaining
        /// through results. A null item returns the shared empty list.
        /// </summary>
        public ICollection<ITopology> GetMergedItems(ITopology item)
        {
            if (item == null)
                return EmptyList<ITopology>.Default;
            Set<ITopology> set = new Set<ITopology>();
            foreach (var current in trackerEvents)
            {
                if (((item is IFace) && (current is MergeFaceEvent)))
                {
                    MergeFaceEvent mergeFaceEvent = current as MergeFaceEvent;
                    if (mergeFaceEvent.Contains(item as IFace))
                    {
                        set.Add(mergeFaceEvent.Result);
                        set.AddRange(mergeFaceEvent.Consumed);
                    }
                }

                if ((item is IEdge) && (current is MergeEdgeEvent))
                {
                    MergeEdgeEvent mergeEdgeEvent = current as MergeEdgeEvent;
                    if (mergeEdgeEvent.Contains(item as IEdge))
                    {
                        set.Add(mergeEdgeEvent.Result);
                        set.AddRange(mergeEdgeEvent.Consumed);
                    }
                }
            }

            return set;
        }


        /// <summary>
        /// True when the buffer holds no split or merge event for faces or edges. Create, delete,
        /// copy, change and body events are ignored, and an empty buffer yields true.
        /// </summary>
        public bool NoSplitMergeEvents()
        {
            foreach (var current in trackerEvents)
            {
                if ((current is SplitEdgeEvent) || (current is SplitFaceEvent) || (current is MergeEdgeEvent) ||
                    (current is MergeFaceEvent))
                {
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// Each Track* property below asks TrackerHelper about the wrapped tracker. Each On* method
        /// appends its event without consulting that property.
        /// </summary>
        public virtual bool TrackCreateFace
        {
            get { return TrackerHelper.TrackCreateFace(tracker); }
        }
        public virtual void OnCreateFace(IFace face)
        {
            trackerEvents.Add(new CreateFaceEvent(face));
        }

        public virtual bool TrackCreateEdge => TrackerHelper.TrackCreateEdge(tracker);

        public virtual void OnCreateEdge(IEdge edge)
        {
            trackerEvents.Add(new CreateEdgeEvent(edge));
        }


        public virtual bool TrackDeleteFace => TrackerHelper.TrackDeleteFace(tracker);

        public virtual void OnDeleteFace(IFace face)
        {
            trackerEvents.Add(new DeleteFaceEvent(face));
        }


        public virtual bool TrackDeleteEdge => TrackerHelper.TrackDeleteEdge(tracker);

        public virtual void OnDeleteEdge(IEdge edge)
        {
            trackerEvents.Add(new DeleteEdgeEvent(edge));
        }


        public virtual bool TrackSplitFace => TrackerHelper.TrackSplitFace(tracker);

        public virtual void OnSplitFace(IFace original, ICollection<IFace> fragments)
        {
            trackerEvents.Add(new SplitFaceEvent(original, fragments));
        }


        public virtual bool TrackSplitEdge => TrackerHelper.TrackSplitEdge(tracker);

        public virtual void OnSplitEdge(IEdge original, ICollection<IEdge> fragments)
        {
            trackerEvents.Add(new SplitEdgeEvent(original, fragments));
        }


        public virtual bool TrackMergeFace => TrackerHelper.TrackMergeFace(tracker);

        public virtual void OnMergeFace(ICollection<IFace> consumed, IFace result)
        {
            trackerEvents.Add(new MergeFaceEvent(consumed, result));
        }


        public virtual bool TrackMergeEdge => TrackerHelper.TrackMergeEdge(tracker);

        public virtual void OnMergeEdge(ICollection<IEdge> consumed, IEdge result)
        {
            trackerEvents.Add(new MergeEdgeEvent(consumed, result));
        }


        public virtual bool TrackCopyFace => TrackerHelper.TrackCopyFace(tracker);

        public virtual void OnCopyFace(IFace oldFace, IFace newFace)
        {
            trackerEvents.Add(new CopyFaceEvent(oldFace, newFace));
        }


        public virtual bool TrackCopyEdge => TrackerHelper.TrackCopyEdge(tracker);

        public virtual void OnCopyEdge(IEdge oldEdge, IEdge newEdge)
        {
            trackerEvents.Add(new CopyEdgeEvent(oldEdge, newEdge));
        }


        public virtual bool TrackChangeEdge => TrackerHelper.TrackChangeEdge(tracker);

        public virtual void OnChangeEdge(IEdge changedEdge)
        {
            trackerEvents.Add(new ChangeEdgeEvent(changedEdge));
        }


        public virtual bool TrackChangeFace => TrackerHelper.TrackChangeFace(tracker);

        public virtual void OnChangeFace(IFace changedFace)
        {
            trackerEvents.Add(new ChangeFaceEvent(changedFace));
        }

        /// <summary>
        /// Unlike the other pairs, these two body members are not virtual, so subclasses cannot
        /// change them.
        /// </summary>
        public bool TrackCreateBody => TrackerHelper.TrackCreateBody(tracker);

        public void OnCreateBody(IBody body)
        {
            trackerEvents.Add(new CreateBodyEvent(body));
        }

        public bool WantRawEvents => false;

        /// <summary>
        /// Start, Stop and Cancel act on the wrapped tracker at once. They neither flush nor clear
        /// the buffer, so pending events remain after a Cancel.
        /// </summary>
        public virtual void Start(IModeler modeler)
        {
            tracker.Start(modeler);
        }

        public virtual void Stop(IModeler modeler)
        {
            tracker.Stop(modeler);
        }

        public virtual void Cancel()
        {
            tracker.Cancel();
        }
    }
}
