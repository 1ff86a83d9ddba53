/*
 * Stands between the kernel and a caller's tracker. It receives kernel events, wraps each reported
 * face and edge through the hybrid resolvers with its parent body, and forwards each event only
 * when the inner tracker implements that event's interface. When a changed face has a TopoFace,
 * the face is also collected into outOfDateFacesWithPartners, whether or not the inner tracker
 * wants change events. Start, Stop and Cancel pass straight through, and WantRawEvents and most
 * Track flags report what the inner tracker asks for.
 */
using System.Collections.Generic;

namespace OblaLio.Modeler
{
    public class HybridTracker : IFullTracker
    {
        /// <summary>
        /// The caller's tracker, where every forwarded event and control call ends.
        /// </summary>
        ITracker innerTracker;
        /// <summary>
        /// Body passed to each Resolve, so every face and edge handed on is tied to it.
        /// </summary>
        HybridBody parent;

        /// <summary>
        /// Grows by one entry for each change event on a face with a TopoFace; a face changed twice
        /// is listed twice, since List.Add does not check for duplicates, and this class never
        /// clears the list.
        /// </summary>
        internal List<HybridFace> outOfDateFacesWithPartners;

        public HybridTracker(HybridBody parent, ITracker innerTracker)
        {
            this.parent = parent;
            this.innerTracker = innerTracker;
            outOfDateFacesWithPartners = new List<HybridFace>();
        }

        public bool WantRawEvents => innerTracker.WantRawEvents;

        /// <summary>
        /// Each Track flag except TrackChangeFace is false unless the inner tracker implements the
        /// matching interface, so a tracker that only handles some events never asks for the others.
        /// TrackChangeFace is always true so that changed faces are recorded.
        /// </summary>
        public bool TrackChangeFace => true;

        public bool TrackCreateFace => innerTracker is ICreateFaceTracker faceTracker ? faceTracker.TrackCreateFace : false;

        public bool TrackDeleteFace => innerTracker is IDeleteFaceTracker faceTracker ? faceTracker.TrackDeleteFace : false;

        public bool TrackSplitFace => innerTracker is ISplitFaceTracker faceTracker ? faceTracker.TrackSplitFace : false;

        public bool TrackMergeFace => innerTracker is IMergeFaceTracker faceTracker ? faceTracker.TrackMergeFace : false;

        public bool TrackCopyFace => innerTracker is ICopyFaceTracker faceTracker ? faceTracker.TrackCopyFace : false;

        public bool TrackChangeEdge => innerTracker is IChangeEdgeTracker edgeTracker ? edgeTracker.TrackChangeEdge : false;

        public bool TrackCreateEdge => innerTracker is ICreateEdgeTracker edgeTracker ? edgeTracker.TrackCreateEdge : false;

        public bool TrackDeleteEdge => innerTracker is IDeleteEdgeTracker edgeTracker ? edgeTracker.TrackDeleteEdge : false;

        public bool TrackSplitEdge => innerTracker is ISplitEdgeTracker edgeTracker ? edgeTracker.TrackSplitEdge : false;

        public bool TrackMergeEdge => innerTracker is IMergeEdgeTracker edgeTracker ? edgeTracker.TrackMergeEdge : false;

        public bool TrackCopyEdge => innerTracker is ICopyEdgeTracker edgeTracker ? edgeTracker.TrackCopyEdge : false;

        public bool TrackCreateBody => innerTracker is ICreateBodyTracker bodyTracker ? bodyTracker.TrackCreateBody : false;

        public void Cancel()
        {
            this.innerTracker.Cancel();
        }

        public void OnChangeEdge(IEdge edge)
        {
            // Only the interface is checked, not TrackChangeEdge, so the event is forwarded
            // whatever that flag says; the other forwarders below, except OnChangeFace, follow the
            // same rule.
            if (this.innerTracker is IChangeEdgeTracker edgeTracker)
            {
                edgeTracker.OnChangeEdge(HybridEdge.Resolve(parent, edge));
            }
        }

        public void OnChangeFace(IFace face)
        {
            // The face is wrapped before any check, so the same wrapper serves both the list and
            // the forwarded call.
            HybridFace changedFace = HybridFace.Resolve(parent, face);
            // Faces without a TopoFace are not recorded, but they are still forwarded below.
            if (changedFace.TopoFace != null)
            {
                outOfDateFacesWithPartners.Add(changedFace);
            }

            // Unlike the other forwarders, this one also checks the inner tracker's own
            // TrackChangeFace, because this tracker reports true for that flag whatever the inner
            // tracker wants.
            if (this.innerTracker is IChangeFaceTracker faceTracker && faceTracker.TrackChangeFace)
            {
                faceTracker.OnChangeFace(changedFace);
            }
        }

        public void OnCopyEdge(IEdge oldEdge, IEdge newEdge)
        {
            if (this.innerTracker is ICopyEdgeTracker edgeTracker)
            {
                // Old and new edges are both wrapped with the same parent, so a copy is reported
                // as two edges of one hybrid body.
                edgeTracker.OnCopyEdge(HybridEdge.Resolve(parent, oldEdge), HybridEdge.Resolve(parent, newEdge));
            }
        }

        public void OnCopyFace(IFace oldFace, IFace newFace)
        {
            if (this.innerTracker is ICopyFaceTracker faceTracker)
            {
                // As for edges, both faces of the copy are wrapped with the same parent.
                faceTracker.OnCopyFace(HybridFace.Resolve(parent, oldFace), HybridFace.Resolve(parent, newFace));
            }
        }

        public void OnCreateEdge(IEdge edge)
        {
            if (this.innerTracker is ICreateEdgeTracker edgeTracker)
            {
                edgeTracker.OnCreateEdge(HybridEdge.Resolve(parent, edge));
            }
        }

        public void OnCreateFace(IFace face)
        {
            if (this.innerTracker is ICreateFaceTracker faceTracker)
            {
                faceTracker.OnCreateFace(HybridFace.Resolve(parent, face));

            }
        }

        public void OnDeleteEdge(IEdge edge)
        {
            if (this.innerTracker is IDeleteEdgeTracker edgeTracker)
            {
                edgeTracker.OnDeleteEdge(HybridEdge.Resolve(parent, edge));
            }
        }

        public void OnDeleteFace(IFace face)
        {
            if (this.innerTracker is IDeleteFaceTracker faceTracker)
            {
                faceTracker.OnDeleteFace(HybridFace.Resolve(parent, face));
            }
        }

        public void OnMergeEdge(ICollection<IEdge> consumed, IEdge result)
        {
            if (this.innerTracker is IMergeEdgeTracker edgeTracker)
            {
                // Consumed edges are wrapped into a new list in the order the kernel gave them,
                // and the merged result is wrapped separately; an empty collection is forwarded as
                // an empty list.
                List<IEdge> newConsumed = new List<IEdge>();
                foreach (var innerEdge in consumed)
                {
                    var edge = HybridEdge.Resolve(parent, innerEdge);
                    newConsumed.Add(edge);
                }
                edgeTracker.OnMergeEdge(newConsumed, HybridEdge.Resolve(parent, result));
            }
        }

        public void OnMergeFace(ICollection<IFace> consumed, IFace result)
        {
            if (this.innerTracker is IMergeFaceTracker faceTracker)
            {
                // Same wrapping as for merged edges, applied to faces.
                List<IFace> newConsumed = new List<IFace>();
                foreach (var innerFace in consumed)
                {
                    var face = HybridFace.Resolve(parent, innerFace);
                    newConsumed.Add(face);
                }
                faceTracker.OnMergeFace(newConsumed, HybridFace.Resolve(parent, result));
            }
        }

        public void OnSplitEdge(IEdge original, ICollection<IEdge> fragments)
        {
            if (this.innerTracker is ISplitEdgeTracker edgeTracker)
            {
                // Fragments keep the kernel's order in the new list, and the original edge is
                // wrapped on its own.
                List<IEdge> hybridFragments = new List<IEdge>();
                foreach (var innerEdge in fragments)
                {
                    var edge = HybridEdge.Resolve(parent, innerEdge);
                    hybridFragments.Add(edge);
                }
                edgeTracker.OnSplitEdge(HybridEdge.Resolve(parent, original), hybridFragments);
            }
        }

        public void OnSplitFace(IFace original, ICollection<IFace> fragments)
        {
            if (this.innerTracker is ISplitFaceTracker faceTracker)
            {
                // Face fragments are wrapped in the kernel's order, as for split edges.
                List<IFace> hybridFragments = new List<IFace>();
                foreach (var innerFace in fragments)
                {
                    var face = HybridFace.Resolve(parent, innerFace);
                    hybridFragments.Add(face);
                }
                faceTracker.OnSplitFace(HybridFace.Resolve(parent, original), hybridFragments);
            }
        }

        public void Start(IModeler modeler)
        {
            // The modeler argument is passed on as received, not replaced by a hybrid one.
            this.innerTracker.Start(modeler);
        }

        public void Stop(IModeler modeler)
        {
            this.innerTracker.Stop(modeler);
        }

        /// <summary>
        /// A body made by the kernel has no hybrid body, so it is passed on as it is.
        /// </summary>
        public void OnCreateBody(IBody body)
        {
            if (this.innerTracker is ICreateBodyTracker bodyTracker)
            {
                bodyTracker.OnCreateBody(body);
            }
        }
    }
}
