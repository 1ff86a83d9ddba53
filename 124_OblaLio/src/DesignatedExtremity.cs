/*
 * Identifies an extremity point on a datum feature by a face, an edge that gives its direction,
 * and a label. The face and the edge are persisted only as monikers taken from their masters,
 * while the live objects are resolved lazily from the parent feature control frame and cached in
 * non-serialized fields. When the parent is an occurrence, resolution goes through its master's
 * context and the result is mapped back into the occurrence. Otherwise the parent's own context is
 * used, and in both cases a miss falls back to walking the parent's part masters. Setting
 * FeatureControlFrame clears both caches so they resolve again.
 */
using System;
using System.Linq;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// An extremity point on a datum feature.
    /// </summary>
    [Serializable]
    public class DesignatedExtremity : IDesignatedExtremity
    {
        /// <summary>
        /// Only the monikers and the label are serialized. After deserialization the cached face
        /// and edge and the parent are null, and the parent must be set before either getter can
        /// resolve anything.
        /// </summary>
        private readonly IMoniker<INominalFace> nominalFaceMoniker;
        private readonly IMoniker<INominalEdge> directionEdgeMoniker;
        private readonly string label;
        [NonSerialized]
        private IFeatureControlFrame featureControlFrame;
        [NonSerialized]
        private INominalFace nominalFace;
        [NonSerialized]
        private INominalEdge directionEdge;

        /// <summary>
        /// Initializes a new instance of a DesignatedExtremity
        /// </summary>
        public DesignatedExtremity() { }

        /// <summary>
        /// Initializes a new instance of  a extremity point on a datum feature.
        /// </summary>
        /// <param name="nominalFace">The face that has the extremity point.</param>
        /// <param name="directionEdge">The edge that defines the direction for the extremity point.</param>
        /// <param name="label">A label to indicate the extremity point.</param>
        public DesignatedExtremity(INominalFace nominalFace, INominalEdge directionEdge, string label)
        {
            Argument.IsNotNull("nominalFace", nominalFace);
            Argument.IsNotNull("directionEdge", directionEdge);
            Argument.IsNotNull("label", label);

            // Storing the master's moniker keeps the link the same whichever occurrence was passed
            // in; the caches stay empty until a getter fills them.
            nominalFaceMoniker = Occurrence.GetMaster(nominalFace).Moniker;
            directionEdgeMoniker = Occurrence.GetMaster(directionEdge).Moniker;
            this.label = label;
        }

        /// <summary>
        /// Creates an instance of a DesignatedExtremity.
        /// </summary>
        /// <param name="other">The other DesignatedExtremity to clone the object from.</param>
        public DesignatedExtremity(IDesignatedExtremity other)
        {
            Argument.IsNotNull("other", other);
            DesignatedExtremity extremity = other as DesignatedExtremity;

            // The clone copies the caches and the parent as well, so it reuses the source's
            // resolved face and edge until its parent is changed.
            nominalFace = extremity.nominalFace;
            nominalFaceMoniker = extremity.nominalFaceMoniker;
            directionEdge = extremity.directionEdge;
            directionEdgeMoniker = extremity.directionEdgeMoniker;
            label = extremity.label;
            featureControlFrame = extremity.featureControlFrame;
        }

        /// <summary>
        /// Gets the face that has the extremity point.
        /// </summary>
        public INominalFace NominalFace
        {
            get
            {
                // Nothing is resolved without a parent, and a face that is already cached is not
                // resolved again.
                if (nominalFace == null && featureControlFrame != null)
                {
                    IOccurrence occurrence = featureControlFrame as IOccurrence;
                    if (occurrence != null)
                    {
                        // The master's context is tried first, and a hit is then translated into
                        // the equivalent face within this occurrence.
                        nominalFace = nominalFaceMoniker.Resolve(occurrence.Master.Context);
                        if (nominalFace == null)
                        {
                            // On a miss, each part master reached from the parent's Parent is
                            // tried in walk order, and the first live result ends the walk.
                            foreach (IPart part in featureControlFrame.Parent.WalkPartMasters)
                            {
                                nominalFace = nominalFaceMoniker.Resolve(part.Context);
                                if (NominalHelper.IsAlive(nominalFace))
                                    break;
                            }
                        }
                        else
                        {
                            nominalFace = occurrence.GetEquivalentOccurrence(nominalFace);
                        }
                    }
                    else
                    {
                        // A parent that is not an occurrence resolves in its own context, with the
                        // same part-master fallback but no occurrence mapping.
                        nominalFace = nominalFaceMoniker.Resolve(featureControlFrame.Context);
                        if (nominalFace == null)
                        {
                            foreach (IPart part in featureControlFrame.Parent.WalkPartMasters)
                            {
                                nominalFace = nominalFaceMoniker.Resolve(part.Context);
                                if (NominalHelper.IsAlive(nominalFace))
                                    break;
                            }
                        }
                    }
                }
                // A cached face that is not alive yields null rather than the stale object.
                if (NominalHelper.IsAlive(nominalFace))
                    return nominalFace;
                return null;
            }
        }

        /// <summary>
        /// The edge that defines the direction for the extremity point.
        /// </summary>
        public INominalEdge DirectionEdge
        {
            get
            {
                // Follows the same steps as NominalFace, using the edge moniker and the edge
                // cache.
                if (directionEdge == null && featureControlFrame != null)
                {
                    IOccurrence occurrence = featureControlFrame as IOccurrence;
                    if (occurrence != null)
                    {
                        // Master context first; a hit is mapped to the equivalent edge within the
                        // occurrence.
                        directionEdge = directionEdgeMoniker.Resolve(occurrence.Master.Context);
                        if (directionEdge == null)
                        {
                            // On a miss, the first live edge found by walking the parent's part
                            // masters is kept.
                            foreach (IPart part in featureControlFrame.Parent.WalkPartMasters)
                            {
                                directionEdge = directionEdgeMoniker.Resolve(part.Context);
                                if (NominalHelper.IsAlive(directionEdge))
                                    break;
                            }
                        }
                        else
                        {
                            directionEdge = occurrence.GetEquivalentOccurrence(directionEdge);
                        }
                    }
                    else
                    {
                        // A non-occurrence parent resolves in its own context, and the part
                        // masters are walked if that fails.
                        directionEdge = directionEdgeMoniker.Resolve(featureControlFrame.Context);
                        if (directionEdge == null)
                        {
                            foreach (IPart part in featureControlFrame.Parent.WalkPartMasters)
                            {
                                directionEdge = directionEdgeMoniker.Resolve(part.Context);
                                if (NominalHelper.IsAlive(directionEdge))
                                    break;
                            }
                        }
                    }
                }
                // An edge that is not alive is reported as null.
                if (NominalHelper.IsAlive(directionEdge))
                    return directionEdge;
                return null;
            }
        }

        /// <summary>
        /// Gets the label that indicates what the extremity point is.
        /// </summary>
        public string Label { get { return label; } }

        internal IFeatureControlFrame FeatureControlFrame
        {
            get
            {
                return featureControlFrame;
            }
            set
            {
                // Changing the parent clears the cached face and edge, so they are resolved again
                // against the new parent.
                if (featureControlFrame != value)
                {
                    featureControlFrame = value;
                    nominalFace = null;
                    directionEdge = null;
                }
            }
        }
    }
}
