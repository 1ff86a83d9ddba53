/*
 * Fans modeling events out to one inner tracker per body, so that each body's tracker hears only
 * about its own faces and edges. Each forwarding handler scans bodyToTracker for the entry whose
 * key is the owning body. It then passes the event on only if that tracker implements the matching
 * narrower interface and its Track flag is true. Create and change events take the owner from the
 * entity's Body. Delete and split events take the owner from the faceToBody and edgeToBody maps
 * instead. Start, Stop and Cancel go to every inner tracker.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public class ParallelImprintTracker : IFullFaceAndEdgeTracker
    {
        /// <summary>
        /// One inner tracker per body. Because IBody is an interface, the != tests in the handlers
        /// compare body references, not values.
        /// </summary>
        private readonly IDictionary<IBody, ITracker> bodyToTracker;
        /// <summary>
        /// Owner lookup for delete and split edge events, used in place of the Body property read
        /// by the create and change handlers.
        /// </summary>
        private IDictionary<IEdge,IBody> edgeToBody;
        private IDictionary<IFace, IBody> faceToBody;

        #region new Members

        public virtual bool TrackCreateFace
        {
            get { return true; }
        }

        /// <summary>
        /// With two bodies A and B and a face whose Body is B, the loop skips A's entry and offers
        /// the face to B's tracker alone.
        /// </summary>
        public virtual void OnCreateFace(IFace face)
        {
            foreach (var kv in bodyToTracker)
            {
                if (face.Body != kv.Key)
                    continue;

                // The as cast yields null for a tracker lacking ICreateFaceTracker, so inner
                // trackers may implement any subset of the event interfaces and simply miss the
                // rest.
                var tracker = kv.Value as ICreateFaceTracker;
                if (tracker != null && tracker.TrackCreateFace)
                    tracker.OnCreateFace(face);
            }
        }

        public virtual bool TrackCreateEdge
        {
            get { return true; }
        }

        public virtual void OnCreateEdge(IEdge edge)
        {
            foreach (var kv in bodyToTracker)
            {
                if (edge.Body != kv.Key)
                    continue;

                var tracker = kv.Value as ICreateEdgeTracker;
                if (tracker != null && tracker.TrackCreateEdge)
                    tracker.OnCreateEdge(edge);
            }
        }

        #endregion // new Members

        public virtual bool TrackDeleteFace
        {
            get { return true; }
        }
        /// <summary>
        /// Routes by the body recorded in faceToBody rather than by face.Body.
        /// </summary>
        public virtual void OnDeleteFace(IFace face)
        {
            foreach (var kv in bodyToTracker)
            {
                IBody body;
                // A face absent from the map leaves body null, so it matches no entry unless a key
                // is itself null. The lookup gives the same result on every pass of the loop.
                faceToBody.TryGetValue(face, out body);
                
                if (body != kv.Key)
                    continue;

                var tracker = kv.Value as IDeleteFaceTracker;
                if (tracker != null && tracker.TrackDeleteFace)
                    tracker.OnDeleteFace(face);
            }
        }

        public virtual bool TrackDeleteEdge
        {
            get { return true; }
        }

        public virtual void OnDeleteEdge(IEdge edge)
        {
            foreach (var kv in bodyToTracker)
            {
                IBody body;
                edgeToBody.TryGetValue(edge, out body);

                if (body != kv.Key)
                    continue;

                var tracker = kv.Value as IDeleteEdgeTracker;
                if (tracker != null && tracker.TrackDeleteEdge)
                    tracker.OnDeleteEdge(edge);
            }
        }
        
        public virtual bool TrackSplitFace
        {
            get { return true; }
        }
        /// <summary>
        /// The fragments collection is handed on as given. Routing depends only on the original
        /// face's recorded body.
        /// </summary>
        public virtual void OnSplitFace(IFace original, ICollection<IFace> fragments)
        {
            foreach (var kv in bodyToTracker)
            {        
                IBody body;
                faceToBody.TryGetValue(original, out body);

                if (body != kv.Key)
                    continue;

                var tracker = kv.Value as ISplitFaceTracker;
                if (tracker != null && tracker.TrackSplitFace)
                    tracker.OnSplitFace(original, fragments);
            }
        }

        public virtual bool TrackSplitEdge
        {
            get { return true; }
        }
        public virtual void OnSplitEdge(IEdge original, ICollection<IEdge> fragments)
        {
            foreach (var kv in bodyToTracker)
            {   
                IBody body;
                // When the original edge is not in edgeToBody, body stays null and no non-null key
                // matches.
                edgeToBody.TryGetValue(original, out body);

                if (body != kv.Key)
                    continue;

                var tracker = kv.Value as ISplitEdgeTracker;
                if (tracker != null && tracker.TrackSplitEdge)
                    tracker.OnSplitEdge(original, fragments);
            }
        }

        /// <summary>
        /// Reports merges as untracked, and the empty handler forwards nothing, whatever the inner
        /// trackers want.
        /// </summary>
        public virtual bool TrackMergeFace { get { return false; } }
        public virtual void OnMergeFace(ICollection<IFace> consumed, IFace result)
        {
        }

        public virtual bool TrackMergeEdge { get { return false; } }

        public virtual void OnMergeEdge(ICollection<IEdge> consumed, IEdge result)
        {
        }

        /// <summary>
        /// Copies are not tracked either, so inner trackers never receive copy events through this
        /// class.
        /// </summary>
        public virtual bool TrackCopyFace { get { return false; } }
        public virtual void OnCopyFace(IFace oldFace, IFace newFace)
        {
        }

        public virtual bool TrackCopyEdge { get { return false; } }
        public virtual void OnCopyEdge(IEdge oldEdge, IEdge newEdge)
        {
        }

        public virtual bool TrackChangeEdge
        {
            get { return true; }
        }

        /// <summary>
        /// Uses the edge's current Body, as the create handlers do, not the edgeToBody map.
        /// </summary>
        public virtual void OnChangeEdge(IEdge changedEdge)
        {
            foreach (var kv in bodyToTracker)
            {
                if (changedEdge.Body != kv.Key)
                    continue;

                var tracker = kv.Value as IChangeEdgeTracker;
                if (tracker != null && tracker.TrackChangeEdge)
                    tracker.OnChangeEdge(changedEdge);
            }
        }

        public virtual bool TrackChangeFace
        {
            get { return true; }
        }
        public virtual void OnChangeFace(IFace changedFace)
        {
            foreach (var kv in bodyToTracker)
            {
                if (changedFace.Body != kv.Key)
                    continue;

                var tracker = kv.Value as IChangeFaceTracker;
                if (tracker != null && tracker.TrackChangeFace)
                    tracker.OnChangeFace(changedFace);
            }
        }

        /// <summary>
        /// Always false. Unlike the other members it is not virtual, so subclasses cannot change
        /// it.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public bool WantRawEvents
        {
            get { return false; }
        }

        /// <summary>
        /// Starts each inner tracker in the dictionary's enumeration order.
        /// </summary>
        public virtual void Start(IModeler modeler)
        {
            foreach (var kv in bodyToTracker)
                kv.Value.Start(modeler);
        }

        public virtual void Stop(IModeler modeler)
        {
            foreach (var kv in bodyToTracker)
                kv.Value.Stop(modeler);
        }

        /// <summary>
        /// Cancel, like Start and Stop, reaches every inner tracker regardless of which event
        /// interfaces it implements.
        /// </summary>
        public virtual void Cancel()
        {
            foreach (var kv in bodyToTracker)
                kv.Value.Cancel();
        }
    }
}
