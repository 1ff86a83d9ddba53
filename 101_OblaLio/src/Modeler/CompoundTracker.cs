/*
 * Fans each modeling event out to several child trackers, with null children removed up front. For
 * every event kind, the constructor reads each child's Track* flag once into a per-child bool
 * array, or leaves it null when no child wants that kind. The compound's own Track* properties are
 * true exactly when that array exists. Each On* callback walks the children in array order and
 * calls only those whose flag is set. Children that skip split, merge or copy events but accept
 * create or delete events get an equivalent in those simpler terms.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Modeler
{
    public partial class CompoundTracker : ICreateFaceTracker, ITracker, IDeleteFaceTracker, ISplitFaceTracker,
        IMergeFaceTracker, IChangeFaceTracker, ICopyFaceTracker, ICreateEdgeTracker, IDeleteEdgeTracker,
        ISplitEdgeTracker, IMergeEdgeTracker, IChangeEdgeTracker, ICopyEdgeTracker
    {
        /// <summary>
        /// Children in the order given, without nulls. Every flag array below is indexed in step
        /// with it.
        /// </summary>
        private readonly ITracker[] trackers;


        /// <summary>
        /// Per-child flags, one array per event kind. Null means no child wants that kind, which is
        /// what each Track* property tests.
        /// </summary>
        private readonly bool[] trackCreateFace;


        private readonly bool[] trackCreateEdge;


        private readonly bool[] trackDeleteFace;


        private readonly bool[] trackDeleteEdge;


        private readonly bool[] trackSplitFace;


        private readonly bool[] trackSplitEdge;


        private readonly bool[] trackMergeFace;


        private readonly bool[] trackMergeEdge;


        private readonly bool[] trackChangeFace;


        private readonly bool[] trackChangeEdge;


        private readonly bool[] trackCopyFace;


        private readonly bool[] trackCopyEdge;


        /// <summary>
        /// Drops nulls and returns the lone remaining tracker itself when exactly one is left, so
        /// no wrapper is built. With none or several left, it builds a compound without filtering
        /// again. Example: Create(null, a) returns a, Create(a, null, b) gives a compound over [a,
        /// b], and Create() gives an empty compound whose Track* properties are all false.
        /// </summary>
        public static ITracker Create(params ITracker[] trackers)
        {
            ITracker[] trackers2 = Array.FindAll(trackers, tracker => tracker != null);
            if (trackers2.Length == 1)
            {
                return trackers2[0];
            }

            return new CompoundTracker(false, trackers2);
        }

        /// <summary>
        /// The public constructor always wraps, even for a single child, and filters nulls itself.
        /// </summary>
        public CompoundTracker(params ITracker[] trackers) : this(true, trackers)
        {
        }

        /// <summary>
        /// With dropNulls the null entries are dropped first (Create has done that already).
        /// </summary>
        private CompoundTracker(bool dropNulls, ITracker[] trackers)
        {
            this.trackers = dropNulls ? Array.FindAll(trackers, tracker => tracker != null) : trackers;
            // Flags are captured here once, so a child whose Track* answer changes later is still
            // called or skipped as it was at construction.
            trackCreateFace = Flags<ICreateFaceTracker>(t => t.TrackCreateFace);
            trackCreateEdge = Flags<ICreateEdgeTracker>(t => t.TrackCreateEdge);
            trackDeleteFace = Flags<IDeleteFaceTracker>(t => t.TrackDeleteFace);
            trackDeleteEdge = Flags<IDeleteEdgeTracker>(t => t.TrackDeleteEdge);
            trackSplitFace = Flags<ISplitFaceTracker>(t => t.TrackSplitFace);
            trackSplitEdge = Flags<ISplitEdgeTracker>(t => t.TrackSplitEdge);
            trackMergeFace = Flags<IMergeFaceTracker>(t => t.TrackMergeFace);
            trackMergeEdge = Flags<IMergeEdgeTracker>(t => t.TrackMergeEdge);
            trackChangeFace = Flags<IChangeFaceTracker>(t => t.TrackChangeFace);
            trackChangeEdge = Flags<IChangeEdgeTracker>(t => t.TrackChangeEdge);
            trackCopyFace = Flags<ICopyFaceTracker>(t => t.TrackCopyFace);
            trackCopyEdge = Flags<ICopyEdgeTracker>(t => t.TrackCopyEdge);
        }

        /// <summary>
        /// One flag per child: it implements T and wants that kind. Null when no child does.
        /// </summary>
        private bool[] Flags<T>(Func<T, bool> wants) where T : class
        {
            // Example: children [a, b] where only a implements ICreateFaceTracker and answers true
            // give [true, false]. If a answered false as well, the all-false array is replaced by
            // null.
            bool[] flags = Array.ConvertAll(trackers, tracker => tracker is T t && wants(t));
            return Array.IndexOf(flags, true) >= 0 ? flags : null;
        }


        bool ICreateFaceTracker.TrackCreateFace => trackCreateFace != null;

        /// <summary>
        /// Indexes trackCreateFace directly, which is non-null whenever TrackCreateFace reports
        /// true. The other single-kind callbacks follow the same pattern.
        /// </summary>
        void ICreateFaceTracker.OnCreateFace(IFace face)
        {
            for (int i = 0; i < trackers.Length; i++)
                if (trackCreateFace[i])
                {
                    ((ICreateFaceTracker) trackers[i]).OnCreateFace(face);
                }
        }


        bool ICreateEdgeTracker.TrackCreateEdge => trackCreateEdge != null;

        void ICreateEdgeTracker.OnCreateEdge(IEdge edge)
        {
            for (int i = 0; i < trackers.Length; i++)
                if (trackCreateEdge[i])
                {
                    ((ICreateEdgeTracker) trackers[i]).OnCreateEdge(edge);
                }
        }


        bool IDeleteFaceTracker.TrackDeleteFace => trackDeleteFace != null;

        void IDeleteFaceTracker.OnDeleteFace(IFace face)
        {
            for (int i = 0; i < trackers.Length; i++)
                if (trackDeleteFace[i])
                {
                    ((IDeleteFaceTracker) trackers[i]).OnDeleteFace(face);
                }
        }


        bool IDeleteEdgeTracker.TrackDeleteEdge => trackDeleteEdge != null;

        void IDeleteEdgeTracker.OnDeleteEdge(IEdge edge)
        {
            for (int i = 0; i < trackers.Length; i++)
                if (trackDeleteEdge[i])
                {
                    ((IDeleteEdgeTracker) trackers[i]).OnDeleteEdge(edge);
                }
        }


        bool ISplitFaceTracker.TrackSplitFace => trackSplitFace != null;

        /// <summary>
        /// A child that skips splits but takes face creation is told about each fragment as a newly
        /// created face, and the original is not reported to it. Example: fragments {G, H} become
        /// OnCreateFace(G) and OnCreateFace(H). The null check is needed because trackCreateFace
        /// can be null while trackSplitFace is not.
        /// </summary>
        void ISplitFaceTracker.OnSplitFace(IFace original, ICollection<IFace> fragments)
        {
            for (int i = 0; i < trackers.Length; i++)
            {
                if (trackSplitFace[i])
                {
                    ((ISplitFaceTracker) trackers[i]).OnSplitFace(original, fragments);
                }
                else if ((trackCreateFace != null) && trackCreateFace[i])
                {
                    ICreateFaceTracker createFaceTracker = (ICreateFaceTracker) trackers[i];
                    foreach (var current in fragments)
                        createFaceTracker.OnCreateFace(current);
                }
            }
        }


        bool ISplitEdgeTracker.TrackSplitEdge => trackSplitEdge != null;

        /// <summary>
        /// Same fallback for edges: each fragment becomes an OnCreateEdge call for children that
        /// track edge creation but not splits.
        /// </summary>
        void ISplitEdgeTracker.OnSplitEdge(IEdge original, ICollection<IEdge> fragments)
        {
            for (int i = 0; i < trackers.Length; i++)
            {
                if (trackSplitEdge[i])
                {
                    ((ISplitEdgeTracker) trackers[i]).OnSplitEdge(original, fragments);
                }
                else if ((trackCreateEdge != null) && trackCreateEdge[i])
                {
                    ICreateEdgeTracker createEdgeTracker = (ICreateEdgeTracker) trackers[i];
                    foreach (var current in fragments)
                        createEdgeTracker.OnCreateEdge(current);
                }
            }
        }


        bool IMergeFaceTracker.TrackMergeFace => trackMergeFace != null;

        /// <summary>
        /// A child that skips merges but tracks face deletion gets OnDeleteFace for each
        /// contributor, and the result face is not reported to it.
        /// </summary>
        void IMergeFaceTracker.OnMergeFace(ICollection<IFace> contributors, IFace result)
        {
            for (int i = 0; i < trackers.Length; i++)
            {
                if (trackMergeFace[i])
                {
                    ((IMergeFaceTracker) trackers[i]).OnMergeFace(contributors, result);
                }
                else if ((trackDeleteFace != null) && trackDeleteFace[i])
                {
                    IDeleteFaceTracker deleteFaceTracker = (IDeleteFaceTracker) trackers[i];
                    foreach (var current in contributors)
                        deleteFaceTracker.OnDeleteFace(current);
                }
            }
        }


        bool IMergeEdgeTracker.TrackMergeEdge => trackMergeEdge != null;

        /// <summary>
        /// Edge counterpart: contributors become OnDeleteEdge calls for children that track
        /// deletion but not merges.
        /// </summary>
        void IMergeEdgeTracker.OnMergeEdge(ICollection<IEdge> contributors, IEdge result)
        {
            for (int i = 0; i < trackers.Length; i++)
            {
                if (trackMergeEdge[i])
                {
                    ((IMergeEdgeTracker) trackers[i]).OnMergeEdge(contributors, result);
                }
                else if ((trackDeleteEdge != null) && trackDeleteEdge[i])
                {
                    IDeleteEdgeTracker deleteEdgeTracker = (IDeleteEdgeTracker) trackers[i];
                    foreach (var current in contributors)
                        deleteEdgeTracker.OnDeleteEdge(current);
                }
            }
        }


        bool IChangeFaceTracker.TrackChangeFace => trackChangeFace != null;

        void IChangeFaceTracker.OnChangeFace(IFace changedFace)
        {
            for (int i = 0; i < trackers.Length; i++)
                if (trackChangeFace[i])
                {
                    ((IChangeFaceTracker) trackers[i]).OnChangeFace(changedFace);
                }
        }


        bool IChangeEdgeTracker.TrackChangeEdge => trackChangeEdge != null;

        void IChangeEdgeTracker.OnChangeEdge(IEdge changedEdge)
        {
            for (int i = 0; i < trackers.Length; i++)
                if (trackChangeEdge[i])
                {
                    ((IChangeEdgeTracker) trackers[i]).OnChangeEdge(changedEdge);
                }
        }


        bool ICopyFaceTracker.TrackCopyFace => trackCopyFace != null;

        /// <summary>
        /// A child that skips copies but tracks creation sees only the new face as created, and the
        /// old face is not mentioned.
        /// </summary>
        void ICopyFaceTracker.OnCopyFace(IFace oldFace, IFace newFace)
        {
            for (int i = 0; i < trackers.Length; i++)
            {
                if (trackCopyFace[i])
                {
                    ((ICopyFaceTracker) trackers[i]).OnCopyFace(oldFace, newFace);
                }
                else if ((trackCreateFace != null) && trackCreateFace[i])
                {
                    ((ICreateFaceTracker) trackers[i]).OnCreateFace(newFace);
                }
            }
        }


        bool ICopyEdgeTracker.TrackCopyEdge => trackCopyEdge != null;

        void ICopyEdgeTracker.OnCopyEdge(IEdge oldEdge, IEdge newEdge)
        {
            for (int i = 0; i < trackers.Length; i++)
            {
                if (trackCopyEdge[i])
                {
                    ((ICopyEdgeTracker) trackers[i]).OnCopyEdge(oldEdge, newEdge);
                }
                else if ((trackCreateEdge != null) && trackCreateEdge[i])
                {
                    ((ICreateEdgeTracker) trackers[i]).OnCreateEdge(newEdge);
                }
            }
        }

        /// <summary>
        /// Always false for the compound, whatever its children report.
        /// </summary>
        public bool WantRawEvents => false;

        /// <summary>
        /// Start, Stop and Cancel reach every child in array order, regardless of the flag arrays.
        /// </summary>
        void ITracker.Start(IModeler modeler)
        {
            for (int i = 0; i < trackers.Length; i++)
                trackers[i].Start(modeler);
        }

        void ITracker.Stop(IModeler modeler)
        {
            for (int i = 0; i < trackers.Length; i++)
                trackers[i].Stop(modeler);
        }

        public void Cancel()
        {
            for (int i = 0; i < trackers.Length; i++)
                trackers[i].Cancel();
        }

        /// <summary>
        /// Builds a fresh list on each get, so changing the returned list does not alter this
        /// compound's children.
        /// </summary>
        public IList<ITracker> Trackers
        {
            get
            {
                IList<ITracker> list = new List<ITracker>();
                for (int i = 0; i < trackers.Length; i++)
                    list.Add(trackers[i]);
                return list;
            }
        }
    }
}
