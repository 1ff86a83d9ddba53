/*
 * Records the copy that each face and edge became, as two original-to-copy associations that are
 * searched in both directions. Modeler operations report copies through OnCopyFace and OnCopyEdge,
 * and TransferSplitMergeToCopyTracker can fold split and merge results into the same maps
 * afterwards. Lookups either take one step, follow a copy chain to its oldest or newest end, or
 * skip forward past deleted copies to a live one. The options flags decide what TrackCopyFace and
 * TrackCopyEdge report.
 */
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Thrown with a fixed message taken from the resources.
    /// </summary>
    public class MixedModelerException : NotPossibleException
    {
        public MixedModelerException() : base(Properties.Resources.MixedModelingException) { }
    }

    /// <summary>
    /// Copy Tracker
    /// </summary>
    public partial class CopyTracker : ICopyFaceTracker, ITracker, ICopyEdgeTracker
    {
        //IFace oldFace -> IFace newFace
        private TrackerOptions options;
        /// <summary>
        /// Keys are original faces and values are their copies, so the GetKey and TryGetKey calls
        /// search from copy back to original.
        /// </summary>
        private Association<IFace, IFace> oldFaceToNewFace;
        private Association<IEdge, IEdge> oldEdgeToNewEdge;
        /// <summary>
        /// A tracker of copied faces and edges.
        /// </summary>
        public CopyTracker()
            : this(TrackerOptions.EdgesAndFaces)
        {
        }
        public CopyTracker(TrackerOptions options)
            : this(options, 17)
        {
        }
        /// <summary>
        /// The same capacity sizes both associations, and the shorter constructors pass 17.
        /// </summary>
        public CopyTracker(TrackerOptions options, int capacity)
        {
            this.options = options;
            this.oldFaceToNewFace = new Association<IFace, IFace>(capacity);
            this.oldEdgeToNewEdge = new Association<IEdge, IEdge>(capacity);
        }
        public TrackerOptions Options { get { return this.options; } }
        /// <summary>
        /// True only when neither faces nor edges have been recorded.
        /// </summary>
        public bool IsEmpty()
        {
            return this.oldFaceToNewFace.Count == 0 && this.oldEdgeToNewEdge.Count == 0;
        }
        public bool TryGetOldFace(IFace newFace, out IFace oldFace)
        {
            return this.oldFaceToNewFace.TryGetKey(newFace, out oldFace);
        }
        public bool TryGetNewFace(IFace oldFace, out IFace newFace)
        {
            return this.oldFaceToNewFace.TryGetValue(oldFace, out newFace);
        }
        public IFace GetOldFace(IFace newFace)
        {
            return oldFaceToNewFace.GetKey(newFace);
        }
        public IFace GetNewFace(IFace oldFace)
        {
            return oldFaceToNewFace.GetValue(oldFace);
        }
        public System.Collections.Generic.ICollection<IFace> OldFaces { get { return this.oldFaceToNewFace.Keys; } }
        public System.Collections.Generic.ICollection<IFace> NewFaces { get { return this.oldFaceToNewFace.Values; } }
        public System.Collections.Generic.ICollection<IEdge> OldEdges { get { return this.oldEdgeToNewEdge.Keys; } }
        public System.Collections.Generic.ICollection<IEdge> NewEdges { get { return this.oldEdgeToNewEdge.Values; } }
        public bool TryGetOldEdge(IEdge newEdge, out IEdge oldEdge)
        {
            return this.oldEdgeToNewEdge.TryGetKey(newEdge, out oldEdge);
        }
        public bool TryGetNewEdge(IEdge oldEdge, out IEdge newEdge)
        {
            return this.oldEdgeToNewEdge.TryGetValue(oldEdge, out newEdge);
        }
        public IEdge GetOldEdge(IEdge newEdge)
        {
            return oldEdgeToNewEdge.GetKey(newEdge);
        }
        public IEdge GetNewEdge(IEdge oldEdge)
        {
            return oldEdgeToNewEdge.GetValue(oldEdge);
        }

        /// <summary>
        /// Walks back from newFace one copy step at a time and keeps the last original it reaches.
        /// For example, if A was copied to B and B to C, passing C visits B and then A, yielding A
        /// and true, while passing A yields null and false. The loop also stops when it returns to
        /// newFace, so a face mapped to itself ends after one step.
        /// </summary>
        public bool TryGetOldestFace(IFace newFace, out IFace oldestFace)
        {
            oldestFace = null;
            bool foundFace = false;
            IFace check = newFace;
            while (TryGetOldFace(check, out check) && check != null)
            {
                oldestFace = check;
                foundFace = true;
                if (check == newFace)
                    break;  //catches cycles
            }

            return foundFace;
        }

        /// <summary>
        /// Forward version of TryGetOldestFace: with A copied to B and B to C, passing A visits B
        /// and then C, yielding C and true. A face that maps back to the starting face stops the
        /// loop.
        /// </summary>
        public bool TryGetNewestFace(IFace oldFace, out IFace newestFace)
        {
            newestFace = null;
            bool foundFace = false;
            IFace check = oldFace;
            while (TryGetNewFace(check, out check) && check != null)
            {
                newestFace = check;
                foundFace = true;
                if (check == oldFace)
                    break; //catches cycles
            }
                
            return foundFace;
        }

        /// <summary>
        /// Edge version of TryGetOldestFace, walking from copy back to original until no earlier
        /// edge is recorded.
        /// </summary>
        public bool TryGetOldestEdge(IEdge newEdge, out IEdge oldestEdge)
        {
            oldestEdge = null;
            bool foundEdge = false;
            IEdge check = newEdge;
            while (TryGetOldEdge(check, out check) && check != null)
            {
                oldestEdge = check;
                foundEdge = true;
                if (check == newEdge)
                    break;  //catches cycles
            }

            return foundEdge;
        }

        /// <summary>
        /// Edge version of TryGetNewestFace, walking from original forward to the last recorded
        /// copy.
        /// </summary>
        public bool TryGetNewestEdge(IEdge oldEdge, out IEdge newestEdge)
        {
            newestEdge = null;
            bool foundEdge = false;
            IEdge check = oldEdge;
            while (TryGetNewEdge(check, out check) && check != null)
            {
                newestEdge = check;
                foundEdge = true;
                if (check == oldEdge)
                    break; //catches cycles
            }
                
            return foundEdge;
        }

        /// <summary>
        /// Follows copies forward from originaFace and skips deleted ones, stopping at the first
        /// live copy or at a deleted copy mapped to itself, which is then returned. For example,
        /// with A copied to B (deleted) and B copied to C (live), passing A checks B, moves on, and
        /// yields C. A null start returns false without any lookup.
        /// </summary>
        public bool TryGetNextNewAliveFace(IFace originaFace, out IFace newFace)
        {
            newFace = null;
            if (originaFace == null) return false;
            var nextFace = originaFace;
            while (this.TryGetNewFace(nextFace, out newFace) && newFace != null) //a new face exists
            {
                if (!newFace.IsDeleted || ReferenceEquals(newFace, nextFace)) //current new face is still good OR the new face is deleted but it is mapped to itself (so there is no other new face to get and we must return the deleted face)
                    break;
                nextFace = newFace; //otherwise get the next new face
            }
            return newFace != null;
        }

        /// <summary>
        /// Edge version of TryGetNextNewAliveFace, with the same skipping of deleted copies and the
        /// same self-mapping stop.
        /// </summary>
        public bool TryGetNextNewAliveEdge(IEdge originaEdge, out IEdge newEdge)
        {
            newEdge = null;
            if (originaEdge == null) return false;
            var nextEdge = originaEdge;
            while (this.TryGetNewEdge(nextEdge, out newEdge) && newEdge != null) //a new edge exists
            {
                if (!newEdge.IsDeleted || ReferenceEquals(newEdge, nextEdge)) //current new edge is still good OR the new edge is deleted but it is mapped to itself (so there is no other new edge to get and we must return the deleted edge)
                    break;
                nextEdge = newEdge; //otherwise get the next new edge
            }
            return newEdge != null;
        }


        protected ICopyFaceTracker ICopyFaceTracker { get { return this; } }
        /// <summary>
        /// True when the TrackFaces bit is set in the options.
        /// </summary>
        bool ICopyFaceTracker.TrackCopyFace { get { return (this.options & TrackerOptions.TrackFaces) != 0; } }
        public void OnCopyFace(IFace oldFace, IFace newFace)
        {
            IFace oldNewFace = null;
            // A live copy already recorded is not replaced by a deleted one. In every other case
            // the pair is added, even when oldFace already has a copy.
            if (this.oldFaceToNewFace.TryGetValue(oldFace, out oldNewFace) && !oldNewFace.IsDeleted && newFace.IsDeleted)
                return;
            this.oldFaceToNewFace.Add(oldFace, newFace);
        }

        protected ICopyEdgeTracker ICopyEdgeTracker { get { return this; } }
        /// <summary>
        /// True when the TrackEdges bit is set in the options.
        /// </summary>
        bool ICopyEdgeTracker.TrackCopyEdge { get { return (this.options & TrackerOptions.TrackEdges) != 0; } }
        public void OnCopyEdge(IEdge oldEdge, IEdge newEdge)
        {
            IEdge oldNewEdge = null;
            // Same rule as for faces: a deleted edge never replaces a live recorded copy.
            if(this.oldEdgeToNewEdge.TryGetValue(oldEdge, out oldNewEdge) && !oldNewEdge.IsDeleted && newEdge.IsDeleted)
                return;
            this.oldEdgeToNewEdge.Add(oldEdge, newEdge);
        }

        protected ITracker ITracker { get { return this; } }
        public bool WantRawEvents { get { return false; } }
        void ITracker.Start(IModeler modeler)
        {
            if (IncubatorOptions.SubdivisionSurfaces)
            {
            }
        }

        void ITracker.Stop(IModeler modeler)
        {
            if (IncubatorOptions.SubdivisionSurfaces)
            {
            }
        }
        public void Cancel()
        {
        }

        /// <summary>
        /// Adds a pair only when the original has no copy yet. Mappings already recorded therefore
        /// take precedence over both trackers, and split results take precedence over merge
        /// results.
        /// </summary>
        public void TransferSplitMergeToCopyTracker(SplitTracker splitTracker, MergeTracker mergeTracker)
        {
            //necessary to map the face in the current split first because we want to
            //allow other pieces in the current operation map to the ones in the copy tracker
            //without messing up the current fragment tracker indexes
            foreach(var facePair in splitTracker.FaceFragmentToOriginal)
            {
                // The split map runs from fragment to original, so the pair is read in reverse.
                // When one original split into several fragments, only the first fragment
                // enumerated is kept, because the later ones find the original already mapped.
                var oldFace = facePair.Value;
                var newFace = facePair.Key;
                IFace tempFace;
                if (TryGetNewFace(oldFace, out tempFace) == false)
                {
                    OnCopyFace(oldFace, newFace);
                }
            }
            // Edges follow the same fragment-first rule as the faces above.
            foreach (var edgePair in splitTracker.EdgeFragmentToOriginal)
            {
                var oldEdge = edgePair.Value;
                var newEdge = edgePair.Key;
                IEdge tempEdge;
                if (TryGetNewEdge(oldEdge, out tempEdge) == false)
                {
                    OnCopyEdge(oldEdge, newEdge);
                }
            }
            //because we don't allow transfers to map to multi-faces faces or edges on copies merge comes after the split fragment
            //has been handled.
            foreach (var facePair in mergeTracker.OriginalFaceToMergedFace)
            {
                // Merge entries run from original to merged result. An original that already
                // received a split fragment above keeps that fragment.
                var oldFace = facePair.Key;
                var newFace = facePair.Value;
                IFace tempFace;
                if (TryGetNewFace(oldFace, out tempFace) == false)
                {
                    OnCopyFace(oldFace, newFace);
                }
            }
            foreach (var edgePair in mergeTracker.OriginalEdgeToMergedEdge)
            {
                var oldEdge = edgePair.Key;
                var newEdge = edgePair.Value;
                IEdge tempEdge;
                if (TryGetNewEdge(oldEdge, out tempEdge) == false)
                {
                    OnCopyEdge(oldEdge, newEdge);
                }
            }
        }
    }
}
