/*
 * Forwards the modeler's copy, merge and split edge events to ReplacementTrackerBase. The base
 * links each new edge back to the tracked edge it came from, so OriginalItems can later map a
 * current edge back to the seeded edges.
 */
using OblaLio.Modeler;
using System.Collections.Generic;

namespace OblaLio {
    public class EdgeReplacementTracker : ReplacementTrackerBase<IEdge>, ICopyEdgeTracker, ISplitEdgeTracker, IMergeEdgeTracker {
        /// <summary>
        /// No edges are tracked until AddItemsToTrack is called, and events on untracked edges
        /// leave no link.
        /// </summary>
        public EdgeReplacementTracker() {
        }

        public EdgeReplacementTracker( IEnumerable<IEdge> edges ) : base( edges ) {
        }

        public bool TrackCopyEdge {
            get { return true; }
        }

        public void OnCopyEdge( IEdge oldEdge, IEdge newEdge ) {
            OnCopyItem( oldEdge, newEdge );
        }

        public bool TrackMergeEdge {
            get { return true; }
        }

        public void OnMergeEdge( ICollection<IEdge> consumed, IEdge result ) {
            OnMergeItem( consumed, result );
        }

        public bool TrackSplitEdge {
            get { return true; }
        }

        public void OnSplitEdge( IEdge original, ICollection<IEdge> fragments ) {
            OnSplitItem( original, fragments );
        }
    }
}
