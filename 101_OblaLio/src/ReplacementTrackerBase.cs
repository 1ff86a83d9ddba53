using OblaLio.Collections;
using OblaLio.Modeler;
using System.Collections.Generic;

namespace OblaLio {
    /// <summary>
    /// Keeps back-links from replacement pieces to the items they came from, so a later item can be
    /// traced to the original items of interest.
    /// </summary>
    public abstract class ReplacementTrackerBase<TTopology> : ITracker where TTopology : class, ITopology {

        readonly Set<TTopology> itemsOfInterest = new Set<TTopology>();

        /// <summary>
        /// Each fragment or copy has exactly one parent; a later event for the same fragment
        /// overwrites its parent.
        /// </summary>
        readonly Dictionary<TTopology, TTopology> fragmentToOriginal = new Dictionary<TTopology, TTopology>();
        /// <summary>
        /// A merged result can have several parents, one for each consumed item that was being
        /// tracked.
        /// </summary>
        readonly MultiValueDictionary<TTopology, TTopology> mergedToOriginals = new MultiValueDictionary<TTopology, TTopology>();

        public ReplacementTrackerBase() {
        }

        public ReplacementTrackerBase( IEnumerable<TTopology> items ) : this() {
            this.AddItemsToTrack( items );
        }

        public bool WantRawEvents {
            get { return false; }
        }

        public void Start( IModeler modeler ) {
        }

        public void Stop( IModeler modeler ) {
        }

        public void Cancel() {
        }

        public void AddItemsToTrack( IEnumerable<TTopology> items ) {
            if( items == null ) {
                return;
            }
            foreach( TTopology item in items ) {
                this.itemsOfInterest.Add( item );
            }
        }

        /// <summary>
        /// Follows fragment links first, then merge links recursively; returns false with an empty
        /// list when no item of interest is reached.
        /// </summary>
        public bool TryGetOriginalItems( TTopology inItem, out IList<TTopology> originalItems ) {
            LazyList<TTopology> results = new LazyList<TTopology>();

            TTopology working = inItem;

            // First look for split fragments that lead back to items we want.
            TTopology original;
            // Walks a chain such as C copied from B, B split from A, ending at A; a cycle in the
            // links would never end.
            while( this.fragmentToOriginal.TryGetValue( working, out original ) ) {
                working = original;
            }
            // Now look for any items that we're interested in that were
            // merged to form this item.
            if( this.itemsOfInterest.Contains( working ) ) {
                results.Add( working );
            } else {
                // Merge links are only consulted for the end of the fragment chain, not for items
                // partway along it.
                ICollection<TTopology> originalsMerged = this.mergedToOriginals.GetValues( working );
                if( originalsMerged.Count > 0 ) {
                    // Go through each original item and look for the item that
                    // we wanted.
                    foreach( TTopology originalMerged in originalsMerged ) {
                        IList<TTopology> originals;
                        if( TryGetOriginalItems( originalMerged, out originals ) ) {
                            results.AddRange( originals );
                        }
                    }
                }
            }

            originalItems = results.List;
            return results.Count > 0;
        }

        /// <summary>
        /// True for items of interest and for any item already linked as a fragment, copy or merge
        /// result.
        /// </summary>
        public bool ContainsItem( TTopology item ) {
            if( item == null ) {
                return false;
            }

            return this.TrackThisItem( item );
        }

        public ICollection<TTopology> OriginalItems( TTopology item ) {
            IList<TTopology> originalEdges;
            if( this.TryGetOriginalItems( item, out originalEdges ) ) {
                return originalEdges;
            }

            return EmptyCollection<TTopology>.Default;
        }

        /// <summary>
        /// Items linked by an earlier event count as tracked, so chains of split, copy and merge
        /// keep growing from the items of interest.
        /// </summary>
        bool TrackThisItem( TTopology item ) {
            if( this.itemsOfInterest.Contains( item ) ) {
                return true;
            }

            if( this.fragmentToOriginal.ContainsKey( item ) ) {
                return true;
            }

            if( this.mergedToOriginals.ContainsKey( item ) ) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A fragment equal to the original is not linked to itself, so the lookup loop ends
        /// for that item.
        /// </summary>
        protected void OnSplitItem( TTopology original, ICollection<TTopology> fragments ) {
            if( this.TrackThisItem( original ) ) {
                // We need to track original item, so track its fragments.
                foreach( TTopology fragment in fragments ) {
                    if( object.Equals( fragment, original ) ) {
                        continue;
                    }
                    this.fragmentToOriginal[ fragment ] = original;
                }
            }
        }

        protected void OnCopyItem( TTopology oldItem, TTopology newItem ) {
            if( this.TrackThisItem( oldItem ) ) {
                // We need to track old item, so track its copy.
                this.fragmentToOriginal[ newItem ] = oldItem;
            }
        }

        /// <summary>
        /// Merges that consume no tracked item add no link.
        /// </summary>
        protected void OnMergeItem( ICollection<TTopology> consumed, TTopology result ) {
            // If one of two items is merged and both originals are wanted, we
            // will track them both despite only wanting one.
            foreach( TTopology item in consumed ) {
                if( this.TrackThisItem( item ) ) {
                    this.mergedToOriginals.Add( result, item );
                }
            }
        }
    }
}
