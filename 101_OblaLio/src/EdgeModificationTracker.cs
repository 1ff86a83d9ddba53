/*
 * Forwards every edge modification event from the modeler's tracker interfaces to the generic
 * handlers of ModificationTrackerBase typed for edges. Each Track property returns true, so every
 * kind of edge event is requested, and each On method passes its arguments unchanged to the
 * matching base method. Nothing is stored here; any recording happens in the base handlers.
 */
namespace OblaLio
{
    /// <summary>
    /// A class to track edge modification events.
    /// </summary>
    public class EdgeModificationTracker : ModificationTrackerBase<OblaLio.Modeler.IEdge>, Modeler.ICreateEdgeTracker, Modeler.ITracker, Modeler.IDeleteEdgeTracker, Modeler.ISplitEdgeTracker, Modeler.IMergeEdgeTracker, Modeler.ICopyEdgeTracker, Modeler.IChangeEdgeTracker
    {
        /// <summary>
        /// Creates a new instance of  EdgeModificationTracker.
        /// </summary>
        public EdgeModificationTracker()
        {
        }

        /// <summary>
        /// The constant true means creation events are always requested, and the other Track
        /// properties follow the same pattern.
        /// </summary>
        public bool TrackCreateEdge
        {
            get
            {
                return true;
            }
        }

        public void OnCreateEdge(Modeler.IEdge edge)
        {
            base.OnCreateItem(edge);
        }

        public bool TrackDeleteEdge
        {
            get
            {
                return true;
            }
        }

        public void OnDeleteEdge(Modeler.IEdge edge)
        {
            base.OnDeleteItem(edge);
        }

        public bool TrackSplitEdge
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The fragments collection goes to the base as received, with no copy and no check for
        /// null or empty.
        /// </summary>
        public void OnSplitEdge(Modeler.IEdge original, System.Collections.Generic.ICollection<Modeler.IEdge> fragments)
        {
            base.OnSplitItem(original, fragments);
        }

        public bool TrackMergeEdge
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The consumed edges come first and the single resulting edge second, the reverse of the
        /// split order.
        /// </summary>
        public void OnMergeEdge(System.Collections.Generic.ICollection<Modeler.IEdge> consumed, Modeler.IEdge result)
        {
            base.OnMergeItem(consumed, result);
        }

        public bool TrackCopyEdge
        {
            get
            {
                return true;
            }
        }

        public void OnCopyEdge(Modeler.IEdge oldEdge, Modeler.IEdge newEdge)
        {
            base.OnCopyItem(oldEdge, newEdge);
        }

        public bool TrackChangeEdge
        {
            get
            {
                return true;
            }
        }

        public void OnChangeEdge(Modeler.IEdge edge)
        {
            base.OnChangeItem(edge);
        }
    }
}
