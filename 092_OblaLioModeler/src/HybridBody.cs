/*
 * Wraps a list of inner solid bodies, which can come from different modelers, as one solid body.
 * Each instance built by the list constructor gets an outer key from HybridModeler and stores it
 * in two static dictionaries guarded by a lock, which the static Resolve uses to find the instance
 * again. Most operations take hybrid faces, edges or vertices and map them to inner topology
 * through geomFace, geomEdge or geomVertex. They give each inner body only the items it holds,
 * wrap the caller's tracker in a HybridTracker, and map results back through the Resolve methods
 * of HybridFace, HybridEdge and HybridVertex. Boolean and SewNew convert sub-d faces to CAD and
 * run the operation there. They add the resulting bodies to the inner list and link each sub-d
 * hybrid face, edge and vertex to its CAD partner through TopoFace, TopoEdge and TopoVertex.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Modeler
{
    // Class HybridBody represents hybrid body that is composed of inner bodies.
    public class HybridBody : IHybridBody
    {
        // Store all bodies in a body
        [NonSerialized]
        protected List<ISolidBody> modelerBodies;

        // The key used for resolve
        protected int key;

        #region Resolve
        // Dictionary used to resolve hybrid body

        // Stores a pair of (Inner Modeler Key, Hybrid Body Outer Key)
        static Dictionary<long, int> innerKeyDictionary = new Dictionary<long, int>();

        // Stores a pair of (Hybrid Body Outer Key, Hybrid Body)
        static Dictionary<int, HybridBody> hybridKeyDictionary = new Dictionary<int, HybridBody>();

        // Constructor
        protected HybridBody(List<ISolidBody> solidBodies)
        {
            // The caller's list becomes the inner list itself, because the assignment copies only
            // the reference. Boolean and SewNew later add bodies to that same list object, so the
            // caller sees those additions too. modelerBodies is assigned before AddTopology is
            // called. The key AddTopology returns is the value both dictionaries store, so
            // registration has to come before the lock block.
            isDisposing = false;

            modelerBodies = solidBodies;

            // Adding hybrid body in HybridModeler
            key = HybridModeler.Instance.AddTopology(this);

            // Set the outer key in modeler bodies
            lock (innerKeyDictionary)
            {
                // Every inner body is recorded under the outer key of this hybrid body, and then
                // the outer key is mapped to this instance. Both writes use the indexer, not Add.
                // An inner body whose packed key repeats one registered earlier therefore
                // overwrites that entry with this body's key instead of throwing.
                foreach (ISolidBody solidBody in solidBodies)
                {
                    // The modeler of the inner key goes into the upper 32 bits and the key value
                    // into the lower ones, so keys from different modelers cannot collide.
                    // Example: a modeler that converts to 1 and a non-negative key value of 7 give
                    // 4294967296 + 7 = 4294967303.
                    long modelerKey = ((long)solidBody.Key.Modeler << 32) | solidBody.Key.Value;
                    innerKeyDictionary[modelerKey] = key;
                }

                // Set Dictionary
                hybridKeyDictionary[key] = this;
            }
        }

        // Create a hybrid solid bodies - creates hybrid sub-d bodies if possible
        public static HybridBody Create(List<ISolidBody> solidBodies)
        {
            // One sub-d inner body is enough to pick HybridSubDBody for the whole list. An empty
            // list contains no sub-d body and gives a plain HybridBody. Copy, Mirror and
            // CreateFrom build their results through this method, so they get the same choice.
            if (solidBodies.Any(p => p is ISubDivBody))
            {
                return new HybridSubDBody(solidBodies);
            }
            else
            {
                return new HybridBody(solidBodies);
            }
        }

        // Resolve the hybrid body using key
        public static HybridBody Resolve(int key)
        {
            // Only hybridKeyDictionary is read here. A key that was never registered by the list
            // constructor gives null, and the caller has to check for it.
            HybridBody resolvedBody;

            // The read takes the same lock the constructor takes on innerKeyDictionary, so it
            // never sees the dictionary part way through a write.
            lock (innerKeyDictionary)
            {
                if (hybridKeyDictionary.TryGetValue(key, out resolvedBody))
                {
                    return resolvedBody;
                }
            }

            return null;
        }
        #endregion

        /// <summary>
        /// The flag is not serialized, like modelerBodies. The list constructor sets it to false
        /// explicitly, and Dispose raises it through a SetFlag scope. IsDisposing reports it
        /// through the flag's conversion to bool.
        /// </summary>
        [NonSerialized]
        Flag isDisposing = false;

        /// <summary>
        /// This constructor creates no inner list and registers nothing. modelerBodies stays null,
        /// key keeps its default of zero, and Resolve cannot find a body built this way. Every
        /// member that walks modelerBodies needs the list to be assigned first.
        /// </summary>
        protected HybridBody()
        {
        }

        // Resolve inner face
        public IHybridFace ResolveInnerFace(IFace innerFace)
        {
            // The lookup is keyed by this body together with the inner face, so the same inner
            // face under another hybrid body resolves separately.
            return HybridFace.Resolve(this, innerFace);
        }

        // Resolve hybrid face
        public IHybridEdge ResolveInnerEdge(IEdge innerEdge)
        {
            // The edge counterpart of ResolveInnerFace, keyed the same way by this body and the
            // inner edge.
            return HybridEdge.Resolve(this, innerEdge);
        }

        // Setups the partner on load
        public void SetupPartnersOnLoad()
        {
            // Partner links are rebuilt from attributes. Every face and edge of every inner body
            // is grouped by its Partner attribute string, so two items that carry the same string
            // are taken to be the two sides of one hybrid entity. Faces and edges are grouped
            // separately, so a face and an edge with the same string never pair.
            var faces = new MultiValueDictionary<string, IFace>();
            var edges = new MultiValueDictionary<string, IEdge>();

            foreach (ISolidBody body in modelerBodies)
            {
                foreach (IFace face in body.Faces)
                {
                    string key = face.GetAttribute(AttributeType.Partner);

                    faces.Add(key, face);
                }
                foreach (IEdge edge in body.Edges)
                {
                    string key = edge.GetAttribute(AttributeType.Partner);

                    edges.Add(key, edge);
                }
            }

            // Only groups of exactly two are linked, so a group of one, or of three or more, is
            // left as it is. The member whose modeler is Nemo is resolved as the hybrid face and
            // the other member becomes its TopoFace. When both members are Nemo, the first one
            // wins. A pair with no Nemo member is skipped.
            foreach (KeyValuePair<string, ICollection<IFace>> pair in faces)
            {
                if (pair.Value.Count == 2)
                {
                    if (pair.Value.First().Key.Modeler == ModelerImplementation.Nemo)
                    {
                        HybridFace.Resolve(this, pair.Value.First()).TopoFace = pair.Value.Last();
                    }
                    else if (pair.Value.Last().Key.Modeler == ModelerImplementation.Nemo)
                    {
                        HybridFace.Resolve(this, pair.Value.Last()).TopoFace = pair.Value.First();
                    }
                }
            }
            // Edge pairs follow the same rule as faces: exactly two per Partner string, with the
            // Nemo member resolved as the hybrid edge and the other set as its TopoEdge.
            foreach (KeyValuePair<string, ICollection<IEdge>> pair in edges)
            {
                if (pair.Value.Count == 2)
                {
                    if (pair.Value.First().Key.Modeler == ModelerImplementation.Nemo)
                    {
                        HybridEdge.Resolve(this, pair.Value.First()).TopoEdge = pair.Value.Last();
                    }
                    else if (pair.Value.Last().Key.Modeler == ModelerImplementation.Nemo)
                    {
                        HybridEdge.Resolve(this, pair.Value.Last()).TopoEdge = pair.Value.First();
                    }
                }
            }

            // Set topological edge/vertex inside hybrid vertex/edge
            foreach (var edge in this.Edges)
            {
                // The cast assumes every hybrid edge of this body is a HybridEdge. Edges that
                // gained a TopoEdge above get their end vertices linked. The vertices of the
                // geometric edge are resolved, and each end of the TopoEdge is matched to one of
                // them by position.
                HybridEdge hybridEdge = (HybridEdge)edge;

                if (hybridEdge.TopoEdge != null)
                {
                    // Distances are compared squared, so the tolerance is squared once instead of
                    // taking a root for every test. Example: a FitTolerance of 0.001 gives
                    // 0.000001, and a point 0.0005 away has a squared distance of 0.00000025,
                    // which matches.
                    double squareTol = Accuracy.FitTolerance * Accuracy.FitTolerance;

                    HybridVertex hyStart = HybridVertex.Resolve(this, hybridEdge.geomEdge.Start);
                    HybridVertex hyEnd = HybridVertex.Resolve(this, hybridEdge.geomEdge.End);

                    // Check if each hybridVertex has topoVertex
                    if (Point3D.GetDistanceSquaredOfTwoPoints(hybridEdge.TopoEdge.StartVertexPoint, hyStart.Position) < squareTol)
                    {
                        // The start of the TopoEdge is tried against the hybrid start first and
                        // only then against the hybrid end. A start point within tolerance of both
                        // therefore goes to the start vertex. A hybrid vertex that already has a
                        // TopoVertex keeps it, so the first edge to reach a shared vertex decides
                        // its partner.
                        if (hyStart.TopoVertex == null)
                        {
                            hyStart.TopoVertex = hybridEdge.TopoEdge.Start;
                        }
                    }
                    else if (Point3D.GetDistanceSquaredOfTwoPoints(hybridEdge.TopoEdge.StartVertexPoint, hyEnd.Position) < squareTol)
                    {
                        if (hyEnd.TopoVertex == null)
                            hyEnd.TopoVertex = hybridEdge.TopoEdge.Start;
                    }

                    // The end of the TopoEdge is matched on its own, whatever happened to the
                    // start. For a TopoEdge that runs the other way, its start fills the hybrid
                    // end and its end fills the hybrid start. An end that is near neither vertex
                    // links nothing.
                    if (Point3D.GetDistanceSquaredOfTwoPoints(hybridEdge.TopoEdge.EndVertexPoint, hyStart.Position) < squareTol)
                    {
                        if (hyStart.TopoVertex == null)
                            hyStart.TopoVertex = hybridEdge.TopoEdge.End;
                    }
                    else if (Point3D.GetDistanceSquaredOfTwoPoints(hybridEdge.TopoEdge.EndVertexPoint, hyEnd.Position) < squareTol)
                    {
                        if (hyEnd.TopoVertex == null)
                            hyEnd.TopoVertex = hybridEdge.TopoEdge.End;
                    }
                }
            }
        }

        // Get all inner bodies from specified modeler
        public ICollection<ISolidBody> GetBodiesFromModeler(ModelerImplementation modeler)
        {
            // The filter uses the modeler stored in each inner body's key and keeps list order. A
            // new, empty list comes back when no inner body comes from that modeler.
            List<ISolidBody> resultBodies = new List<ISolidBody>();

            foreach (ISolidBody body in modelerBodies)
            {
                if (body.Key.Modeler == modeler)
                {
                    resultBodies.Add(body);
                }
            }
            return resultBodies;
        }

        // Get all inner bodies - userful for debugging
        public ICollection<ISolidBody> GetAllInnerBodies()
        {
            // AsReadOnly wraps the live list instead of copying it. Bodies that Boolean or SewNew
            // add later therefore show up in a collection obtained earlier, and callers cannot add
            // or remove through it.
            return modelerBodies.AsReadOnly();
        }

        // Test for equality
        public override bool Equals(object other)
        {
            // List<T> does not override Equals, so this compares list references. Two hybrid
            // bodies are equal only when they hold the very same list object, not merely the same
            // inner bodies. GetHashCode uses the same list, which keeps the two consistent.
            var otherBody = other as HybridBody;
            return (otherBody != null) && (modelerBodies.Equals(otherBody.modelerBodies));
        }

        // Get the hash code
        public override int GetHashCode()
        {
            return modelerBodies.GetHashCode();
        }
        #region ITopology Members

        // Gets a value indicating whether the ITopology is valid
        public bool IsValid
        {
            get
            {
                // The check stops at the first invalid inner body. With no inner bodies the body
                // counts as valid.
                foreach (ISolidBody innerBody in modelerBodies)
                {
                    if (!innerBody.IsValid)
                        return false;
                }
                return true;
            }
        }

        // Gets the body this topology directly belongs to.
        IBody ITopology.Body { get { return this; } }

        // Gets a value indicating whether this ITopology is deleted.
        public bool IsDeleted
        {
            get
            {
                // The hybrid body is deleted as soon as any one inner body is deleted. With no
                // inner bodies it is false.
                foreach (ISolidBody innerBody in modelerBodies)
                {
                    if (innerBody.IsDeleted)
                        return true;
                }
                return false;
            }
        }

        // Gets the associated model.
        [Obsolete]
        public IModel Model
        {
            get
            {
                // The loop keeps the first non-null model it meets and ignores the ones after it.
                // The result is null when every inner body has none or the list is empty.
                IModel model = null;

                foreach (ISolidBody innerBody in modelerBodies)
                {
                    if (model == null)
                    {
                        model = innerBody.Model;
                    }
                }

                return model;
            }
        }

        #endregion

        #region Inherited from IBody

        // Shells (Hybrid)
        public ICollection<IShell> Shells
        {
            get
            {
                // Returns a single shell holding all faces
                List<IShell> allShells = new List<IShell>();

                // Inner faces, not hybrid faces, are gathered here and handed to
                // HybridShell.Resolve with this body. Repeats are not removed, and the result
                // always holds exactly one shell, even with no faces.
                List<IFace> allFaces = new List<IFace>();

                foreach (ISolidBody innerBody in modelerBodies)
                {
                    foreach (IFace innerFace in innerBody.Faces)
                    {
                        allFaces.Add(innerFace);
                    }
                }

                HybridShell resultShell = HybridShell.Resolve(this, allFaces);
                allShells.Add(resultShell);

                return allShells;
            }
        }

        // Faces (Hybrid)
        public ICollection<IFace> Faces
        {
            // Get all the faces
            get
            {
                // Each inner face is resolved to its hybrid face, and a hybrid face reached from
                // several inner faces is listed once. Contains is a linear search, so the cost
                // grows with the square of the face count.
                List<IFace> allFaces = new List<IFace>();

                foreach (ISolidBody innerBody in modelerBodies)
                {
                    foreach (IFace innerFace in innerBody.Faces)
                    {
                        HybridFace hybridFace = HybridFace.Resolve(this, innerFace);

                        // Skip faces that were already added
                        if (!allFaces.Contains(hybridFace))
                        {
                            allFaces.Add(hybridFace);
                        }
                    }
                }

                return allFaces;
            }
        }

        // Whether this body is a closed body
        public bool IsClosedBody
        {
            // Sub-D body currently is created only for closed bodies
            get
            {
                // The value is fixed and the inner bodies are never asked, so a body with open
                // inner bodies also reports true.
                return true;
            }
        }

        // Get all rubber-body-edit faces
        [Obsolete]
        public ICollection<IFace> RubberFaces
        {
            // Get all the faces
            get
            {
                // Unlike Faces, this list does not remove repeats, so a hybrid face reached from
                // two inner rubber faces appears twice.
                List<IFace> allFaces = new List<IFace>();

                foreach (ISolidBody innerBody in modelerBodies)
                {
                    foreach (IFace innerFace in innerBody.RubberFaces)
                    {
                        HybridFace hybridFace = HybridFace.Resolve(this, innerFace);
                        allFaces.Add(hybridFace);
                    }
                }

                return allFaces;
            }
        }

        // Edges (Hybrid)
        public ICollection<IEdge> Edges
        {
            // Get all the edges
            get
            {
                // Edges are resolved and deduplicated the same way as Faces, with the same linear
                // Contains test for each edge.
                List<IEdge> allEdges = new List<IEdge>();

                foreach (ISolidBody innerBody in modelerBodies)
                {
                    foreach (IEdge innerEdge in innerBody.Edges)
                    {
                        HybridEdge hybridEdge = HybridEdge.Resolve(this, innerEdge);
                        {
                            if (!allEdges.Contains(hybridEdge))
                            {
                                allEdges.Add(hybridEdge);
                            }
                        }
                    }
                }

                return allEdges;
            }
        }

        // Vertices (Hybrid)
        public ICollection<IVertex> Vertices
        {
            // Get all the vertices
            get
            {
                // There is no duplicate check here, unlike Faces and Edges. A hybrid vertex
                // reached from two inner vertices appears twice in the result.
                List<IVertex> allVertices = new List<IVertex>();

                foreach (ISolidBody innerBody in modelerBodies)
                {
                    foreach (IVertex innerVertex in innerBody.Vertices)
                    {
                        HybridVertex hybridVertex = HybridVertex.Resolve(this, innerVertex);
                        allVertices.Add(hybridVertex);
                    }
                }

                return allVertices;
            }
        }

        // Number of pieces; always returns '1'
        public int PieceCount
        {
            get
            {
                return 1;
            }
        }

        // Whether this is empty
        public bool IsEmpty
        {
            // Evaluates based on sub-bodies.
            get
            {
                // The body is empty only when every inner body is empty. The loop returns at the
                // first one that is not, and an empty inner list counts as empty.
                foreach (ISolidBody innerBody in modelerBodies)
                {
                    if (!innerBody.IsEmpty)
                        return false;
                }

                return true;
            }
        }

        // Whether this is manifold
        public bool IsManifold
        {
            // Evaluates based on sub-bodies.
            get
            {
                // Every inner body must be manifold. An empty inner list counts as manifold.
                foreach (ISolidBody innerBody in modelerBodies)
                {
                    if (!innerBody.IsManifold)
                        return false;
                }

                return true;
            }
        }

        /// <summary>
        /// This identifies the body as hybrid whatever modelers its inner bodies use. Every key
        /// property of this class pairs this value with the key registered at construction, so all
        /// of them carry the same number.
        /// </summary>
        public ModelerImplementation ModelerImplementation { get { return ModelerImplementation.HybridModeler; } }

        #region IKey Members

        // Gets the key for this instance.
        Key<ITopology> ITopology.Key { get { return new Key<ITopology>(this.key, this.ModelerImplementation); } }

        // Gets the key for this instance.
        Key<IBodyInternal> IBodyInternal.Key { get { return new Key<IBodyInternal>(this.key, this.ModelerImplementation); } }

        // Gets the key for this instance.
        Key<IBody> IBody.Key { get { return new Key<IBody>(this.key, this.ModelerImplementation); } }

        // Gets the key for this instance.
        Key<ISolidBodyInternal> ISolidBodyInternal.Key { get { return new Key<ISolidBodyInternal>(this.key, this.ModelerImplementation); } }

        // Gets the key for this instance.
        public Key<ISolidBody> Key { get { return new Key<ISolidBody>(this.key, this.ModelerImplementation); } }

        #endregion

        #endregion

        #region Inherited from ISolidBody

        // Blends the given edges. Cross-sectional shape defaults to a rolling ball blend.
        public ICollection<IBlendedEdge> BlendEdges(ICollection<IBlendDetails> details, ITracker tracker)
        {
            // The tracker is always wrapped here, even when it is null, unlike the WrapTracker
            // helper used by later members. Each inner body receives its own version of every
            // blend detail, cut down to the edges it holds.
            HybridTracker hybridTracker = new HybridTracker(this, tracker);
            List<IBlendedEdge> newEdges = new List<IBlendedEdge>();

            foreach (ISolidBody innerBody in modelerBodies)
            {
                List<IBlendDetails> newDetails = new List<IBlendDetails>();
                foreach (IBlendDetails detail in details)
                {
                    // The hybrid edges of the detail are mapped to their geometric inner edges,
                    // and only those whose body is this inner body are kept. The cast requires
                    // every edge in a detail to be a HybridEdge.
                    List<IEdge> innerEdges = new List<IEdge>();
                    foreach (var edge in detail.Edges)
                    {
                        IEdge innerEdge = ((HybridEdge)edge).geomEdge;
                        if (innerEdge.Body == innerBody)
                        {
                            innerEdges.Add(innerEdge);
                        }
                    }

                    // Chamfer stops stay null when the detail has none. Otherwise only the stops
                    // of edges that lie in this inner body are carried over, each under its inner
                    // edge.
                    MultiValueDictionary<IEdge, IChamferStop> innerChamferToStop = null;
                    if (detail.EdgeToChamferStops != null)
                    {
                        innerChamferToStop = new MultiValueDictionary<IEdge, IChamferStop>();
                        foreach (KeyValuePair<IEdge, ICollection<IChamferStop>> pair in detail.EdgeToChamferStops)
                        {
                            IEdge innerEdge = ((HybridEdge)pair.Key).geomEdge;
                            if (innerEdge.Body == innerBody)
                            {
                                foreach (IChamferStop stop in pair.Value)
                                {
                                    innerChamferToStop.Add(innerEdge, stop);
                                }
                            }
                        }
                    }

                    // A detail with no edges on this inner body is dropped, and an inner body left
                    // with no details is not called at all. The left and right distances are
                    // copied unchanged into each new detail.
                    if (innerEdges.Any())
                    {
                        BlendDetails newDetail = new BlendDetails(innerEdges, detail.LeftDistance, detail.RightDistance, innerChamferToStop);
                        newDetails.Add(newDetail);
                    }
                }

                if (newDetails.Any())
                {
                    // Each inner blend result is resolved back to a hybrid face and a hybrid edge,
                    // and a null face or edge stays null. Results from all inner bodies are
                    // concatenated in list order.
                    foreach (IBlendedEdge newEdge in ((ISolidBodyInternal)innerBody).BlendEdges(newDetails, hybridTracker))
                    {
                        HybridFace hybridFace = newEdge.Face == null ? null : HybridFace.Resolve(this, newEdge.Face);
                        IEdge hybridEdge = newEdge.Edge == null ? null : HybridEdge.Resolve(this, newEdge.Edge);

                        // Contributing faces are not tracked
                        BlendedEdge hybridNewEdge = new BlendedEdge(hybridFace, hybridEdge, null);

                        newEdges.Add(hybridNewEdge);
                    }
                }
            }

            return newEdges;
        }

        // Perform a Boolean operation between this body and the specified tool body.
        public bool Boolean(ISolidBody tool, BooleanOperation operation, BooleanOptions options, ITracker tracker, IModelerStatus status)
        {
            // The failure details are gathered into a local and then dropped, so only the success
            // flag reaches the caller.
            BooleanFailureInfo failInfo = new BooleanFailureInfo();

            return this.Boolean(tool, operation, options, tracker, status, ref failInfo);
        }

        // Perform a Boolean operation between this body and the specified tool body.
        public bool Boolean(ISolidBody tool, BooleanOperation operation, BooleanOptions options, ITracker tracker, IModelerStatus status, ref BooleanFailureInfo failInfo)
        {
            // The failure type is reset to None before any work. The inner Boolean calls may then
            // set it through the same ref, so after several pairs it shows what the last of them
            // wrote.
            failInfo.ErrorType = BooleanFailure.None;

            HybridTracker hybridTracker = new HybridTracker(this, tracker);

            // Everything below runs inside a TrackerBlock built on the caller's tracker, which the
            // using ends on return or on an exception.
            using (TrackerBlock trackerBlock = new TrackerBlock(tracker))
            {
                // Only a hybrid tool is handled. Any other tool skips the block, and the method
                // returns false without touching either body.
                HybridBody toolBody = tool as HybridBody;
                if (toolBody != null)
                {
                    // Collect faces of sub-d that intersect with cad
                    MultiValueDictionary<ISolidBody, IFace> subdBodyFaces = new MultiValueDictionary<ISolidBody, IFace>();

                    // Mapping for faces with modified geometry on sub-d 
                    Dictionary<IFace, ISubDivFace> facesMap = new Dictionary<IFace, ISubDivFace>();

                    // Mapping for sub-d edges
                    Dictionary<IEdge, ISubDivEdge> edgesMap = new Dictionary<IEdge, ISubDivEdge>();

                    // deleteTool records that some Boolean used up its copy of a tool inner body.
                    // success becomes true when at least one inner Boolean reported success.
                    bool deleteTool = false;
                    bool success = false;

                    // Every pair of an inner body of this body with an inner body of the tool is
                    // tried. Pairs whose collision type is Nowhere are skipped before any copying
                    // or conversion is done.
                    foreach (ISolidBody subdBody in modelerBodies)
                    {
                        foreach (ISolidBody cadBody in toolBody.modelerBodies)
                        {
                            // Check for collision real quick before proceeding
                            if (subdBody.GetCollisionType(cadBody, Matrix.Identity, Matrix.Identity) != CollisionType.Nowhere)
                            {
                                // Only a sub-d inner body of this body is processed. A CAD inner
                                // body of this body is left as it is, even when it collides with
                                // the tool.
                                ISubDivBody subdIntBody = subdBody as ISubDivBody;

                                if (subdIntBody != null)
                                {
                                    // The copy, the conversion and the Boolean all run inside a
                                    // SetPartition scope for Partition.HighReconIntermediate,
                                    // which the using ends after the face bookkeeping.
                                    using (new SetPartition(Partition.HighReconIntermediate))
                                    {
                                        // The tool inner body is copied, so the Boolean works on
                                        // the copy and not on the tool itself.
                                        ISolidBody nemoToolBody = cadBody.Copy(null);
                                        // The copy tracker keeps parents in both directions, which
                                        // lets every converted face and edge be traced back to its
                                        // sub-d source through TryGetOldFace and TryGetOldEdge.
                                        var copyTracker = new CopyTracker(TrackerOptions.OldEntityParent | TrackerOptions.NewEntityParent);

                                        // The sub-d body is converted to CAD, and only the first
                                        // converted body is used for the Boolean.
                                        ISolidBody cadIntBody = subdIntBody.ConvertToCAD(null, copyTracker, null, true).First();

                                        FaceModificationTracker mFaceTracker = new FaceModificationTracker();

                                        // For a unite with SplitBody set, SplitBody is cleared on
                                        // the options passed in. The change also holds for every
                                        // later pair in these loops.
                                        if (operation == BooleanOperation.Unite && options.SplitBody == true)
                                        {
                                            // We don't have to split the sub-d body, if it's union instead of intersect
                                            options.SplitBody = false;
                                        }

                                        // The Boolean runs on the converted body against the tool
                                        // copy. Its face tracker records which faces were
                                        // modified, created and deleted. The ref failInfo is
                                        // shared by all pairs, and the |= keeps success true once
                                        // any pair succeeds.
                                        success |= cadIntBody.Boolean(nemoToolBody, operation, options, mFaceTracker, status, ref failInfo);

                                        // Get the stored faces
                                        foreach (IFace modifiedFace in mFaceTracker.ModifiedItems)
                                        {
                                            // Check if stored faces have edited geometry
                                            IFace oldFace;
                                            // A modified face that traces back to a sub-d face is
                                            // recorded together with that face. Each of its edges
                                            // that traces back to a sub-d edge is recorded too, at
                                            // most once per edge. The copy step further down uses
                                            // these maps to link hybrid sub-d entities to their
                                            // new CAD partners.
                                            if (copyTracker.TryGetOldFace(modifiedFace, out oldFace))
                                            {
                                                // Preserve information of geom geometry (old face on sub-d)
                                                facesMap.Add(modifiedFace, (ISubDivFace)oldFace);

                                                // Get edges from modified faces 
                                                foreach (IEdge faceEdge in modifiedFace.Edges)
                                                {
                                                    IEdge oldEdge;
                                                    // Get old edge & check if value is already added
                                                    if (!edgesMap.ContainsKey(faceEdge) && copyTracker.TryGetOldEdge(faceEdge, out oldEdge))
                                                    {
                                                        // If the value is not added, add it in the dictionary
                                                        edgesMap.Add(faceEdge, (ISubDivEdge)oldEdge);
                                                    }
                                                }
                                            }
                                            // Every modified face, traced or not, is filed under
                                            // the converted body, so it is copied out into a new
                                            // inner body later.
                                            subdBodyFaces.Add(cadIntBody, modifiedFace);
                                        }

                                        // Created faces are filed the same way. The old-face
                                        // lookup result is not used for them, so they never enter
                                        // facesMap.
                                        foreach (IFace addedFace in mFaceTracker.CreatedItems)
                                        {
                                            IFace oldFace;
                                            copyTracker.TryGetOldFace(addedFace, out oldFace);
                                            subdBodyFaces.Add(cadIntBody, addedFace);
                                        }

                                        // A deleted face that traces back to a sub-d face marks
                                        // that sub-d face as a hole. When the caller's tracker
                                        // also accepts face changes, it is told about the hybrid
                                        // face of that sub-d face.
                                        foreach (IFace deletedFace in mFaceTracker.DeletedItems)
                                        {
                                            IFace oldFace;
                                            if (copyTracker.TryGetOldFace(deletedFace, out oldFace))
                                            {
                                                ((ISubDivFace)oldFace).IsHole = true;

                                                IChangeFaceTracker changeTracker = tracker as IChangeFaceTracker;
                                                if (changeTracker != null)
                                                {
                                                    // The sub-d face belongs to this body, so it is
                                                    // resolved against this body.
                                                    changeTracker.OnChangeFace(HybridFace.Resolve(this, oldFace));
                                                }
                                            }
                                        }

                                        // When the Boolean used up the tool copy, the real tool is
                                        // marked for disposal. The disposal waits until every pair
                                        // has been handled, so later pairs can still read the
                                        // tool's inner bodies.
                                        if (nemoToolBody.IsDeleted)
                                        {
                                            deleteTool = true;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The caller's tool is disposed here, after the loops and before the collected
                    // faces are copied out.
                    if (deleteTool)
                    {
                        tool.Dispose();
                    }

                    // Copy the collected faces into new inner bodies
                    foreach (KeyValuePair<ISolidBody, ICollection<IFace>> pair in subdBodyFaces)
                    {
                        // Each converted body contributes only the faces filed under it. They are
                        // copied into a new body that joins the inner list, while the converted
                        // body itself is not added. The copy tracker maps each new face and edge
                        // back to the converted one, and facesMap and edgesMap lead from there to
                        // the sub-d face or edge.
                        CopyTracker copyFacesTracker = new CopyTracker(TrackerOptions.NewEntityParent | TrackerOptions.OldEntityParent);

                        ISolidBody newCADBody = pair.Key.CopyFaces(pair.Value, copyFacesTracker);
                        modelerBodies.Add(newCADBody);

                        foreach (IFace face in newCADBody.Faces)
                        {
                            IFace oldFace = copyFacesTracker.GetOldFace(face);

                            ISubDivFace geom;
                            // A new face whose source is in facesMap becomes the TopoFace of the
                            // hybrid face of its sub-d face. New faces made from created or
                            // untraced faces get no link.
                            if (facesMap.TryGetValue(oldFace, out geom))
                            {
                                HybridFace hyFace = (HybridFace)HybridFace.Resolve(this, (IFace)geom);
                                ((HybridSubDFace)hyFace).TopoFace = face;
                            }
                        }

                        // Apply same algorithm for edge and vertices as before
                        {
                            // The vertex test is the same squared tolerance test as in
                            // SetupPartnersOnLoad. Here the hybrid vertices come from the hybrid
                            // sub-d edge itself, and an edge with no start vertex is skipped.
                            double squareTol = Accuracy.FitTolerance * Accuracy.FitTolerance;

                            foreach (IEdge edge in newCADBody.Edges)
                            {
                                IEdge oldEdge = copyFacesTracker.GetOldEdge(edge);

                                ISubDivEdge geom;

                                // A new edge whose source is in edgesMap becomes the TopoEdge of
                                // the hybrid sub-d edge of its sub-d edge. The cast requires that
                                // hybrid edge to be a HybridSubDEdge.
                                if (edgesMap.TryGetValue(oldEdge, out geom))
                                {
                                    HybridSubDEdge hyEdge = (HybridSubDEdge)HybridEdge.Resolve(this, (IEdge)geom);

                                    hyEdge.TopoEdge = edge;

                                    // The start and the end of the new edge are each compared with
                                    // the hybrid start first, then with the hybrid end. Only
                                    // vertices that have no TopoVertex yet are filled.
                                    if (edge.Start != null)
                                    {
                                        HybridVertex hyStart = hyEdge.Start as HybridVertex;
                                        HybridVertex hyEnd = hyEdge.End as HybridVertex;

                                        // Check if each hybridVertex has topoVertex
                                        if (Point3D.GetDistanceSquaredOfTwoPoints(edge.StartVertexPoint, hyStart.Position) < squareTol)
                                        {
                                            if (hyStart.TopoVertex == null)
                                                hyStart.TopoVertex = edge.Start;
                                        }
                                        else if (Point3D.GetDistanceSquaredOfTwoPoints(edge.StartVertexPoint, hyEnd.Position) < squareTol)
                                        {
                                            if (hyEnd.TopoVertex == null)
                                                hyEnd.TopoVertex = edge.Start;
                                        }

                                        if (Point3D.GetDistanceSquaredOfTwoPoints(edge.EndVertexPoint, hyStart.Position) < squareTol)
                                        {
                                            if (hyStart.TopoVertex == null)
                                                hyStart.TopoVertex = edge.End;
                                        }
                                        else if (Point3D.GetDistanceSquaredOfTwoPoints(edge.EndVertexPoint, hyEnd.Position) < squareTol)
                                        {
                                            if (hyEnd.TopoVertex == null)
                                                hyEnd.TopoVertex = edge.End;
                                        }
                                    }
                                }
                            }
                        }

                        // Notify the created faces / creaed edges if tracker is given
                        {
                            // When the tracker takes face-creation reports and asks for them,
                            // every face of the new body is reported, resolved to its hybrid face.
                            // This includes faces made from modified faces, not only created ones.
                            ICreateFaceTracker createFaceTracker = tracker as ICreateFaceTracker;
                            if (createFaceTracker != null)
                            {
                                if (createFaceTracker.TrackCreateFace)
                                {
                                    foreach (IFace modFace in newCADBody.Faces)
                                    {
                                        createFaceTracker.OnCreateFace(HybridFace.Resolve(this, modFace));
                                    }
                                }
                            }

                            // Edges are reported the same way, every edge of the new body resolved
                            // to its hybrid edge, when the tracker takes edge-creation reports and
                            // asks for them.
                            ICreateEdgeTracker createEdgeTracker = tracker as ICreateEdgeTracker;
                            if (createEdgeTracker != null)
                            {
                                if (createEdgeTracker.TrackCreateEdge)
                                {
                                    foreach (IEdge modEdge in newCADBody.Edges)
                                    {
                                        createEdgeTracker.OnCreateEdge(HybridEdge.Resolve(this, modEdge));
                                    }
                                }
                            }
                        }
                    }

                    // The result is false when no colliding sub-d pair was found or when every
                    // inner Boolean failed. New inner bodies may still have been added in the
                    // second case.
                    return success;
                }
            }
            // This is reached only for a tool that is not a HybridBody.
            return false;
        }

        // Cap a laminar edge loop with a fill sheet
        public ICollection<IFace> CapOpening(ICollection<IEdge> laminarEdgeLoop, ISolidBody fillSheet, bool tryRemoveLoop, ITracker tracker)
        {
            // Loop edges are split by inner body as in BlendEdges. The fill sheet is handed only
            // to an inner body from the same modeler as the sheet, so loop edges on inner bodies
            // of other modelers are skipped. Faces created by the fill are resolved to hybrid
            // faces.
            List<IFace> outputFaces = new List<IFace>();
            HybridTracker hybridTracker = new HybridTracker(this, tracker);

            foreach (ISolidBody innerBody in modelerBodies)
            {
                List<IEdge> innerEdges = new List<IEdge>();
                foreach (var edge in laminarEdgeLoop)
                {
                    IEdge innerEdge = ((HybridEdge)edge).geomEdge;
                    if (innerEdge.Body == innerBody)
                    {
                        innerEdges.Add(innerEdge);
                    }
                }

                if (innerEdges.Any())
                {
                    if (fillSheet.Key.Modeler == innerBody.Key.Modeler)
                    {
                        foreach (var outputFace in innerBody.CapOpening(innerEdges, fillSheet, tryRemoveLoop, hybridTracker))
                        {
                            outputFaces.Add(HybridFace.Resolve(this, outputFace));
                        }
                    }
                }
            }

            return outputFaces;
        }

        // Fill in a hole.
        public bool CapOpening(ICollection<IEdge> laminarEdgeLoop, ITracker tracker, Box box)
        {
            // The result is true when any called inner body reported new edges. Inner bodies
            // holding none of the loop edges are not called.
            bool newInnerEdges = false;
            HybridTracker hybridTracker = new HybridTracker(this, tracker);

            foreach (ISolidBody innerBody in modelerBodies)
            {
                List<IEdge> innerEdges = new List<IEdge>();
                foreach (var edge in laminarEdgeLoop)
                {
                    IEdge innerEdge = ((HybridEdge)edge).geomEdge;
                    if (innerEdge.Body == innerBody)
                    {
                        innerEdges.Add(innerEdge);
                    }
                }

                if (innerEdges.Any())
                {
                    newInnerEdges |= innerBody.CapOpening(innerEdges, hybridTracker, box);
                }
            }

            return newInnerEdges;
        }

        // Fill in a hole
        public bool CapOpening(ICollection<IEdge> laminarEdgeLoop, ITracker tracker, Box box, bool useCoverOnFailure)
        {
            // This works like the form above, with useCoverOnFailure passed unchanged to each
            // inner body that holds loop edges.
            bool newInnerEdges = false;
            HybridTracker hybridTracker = new HybridTracker(this, tracker);

            foreach (ISolidBody innerBody in modelerBodies)
            {
                List<IEdge> innerEdges = new List<IEdge>();
                foreach (var edge in laminarEdgeLoop)
                {
                    IEdge innerEdge = ((HybridEdge)edge).geomEdge;
                    if (innerEdge.Body == innerBody)
                    {
                        innerEdges.Add(innerEdge);
                    }
                }

                if (innerEdges.Any())
                {
                    newInnerEdges |= innerBody.CapOpening(innerEdges, hybridTracker, box, useCoverOnFailure);
                }
            }

            return newInnerEdges;
        }

        // Create a copy of the body.
        public ISolidBody Copy(ITracker tracker)
        {
            // Each inner body is copied through the shared wrapped tracker. Create then builds a
            // new registered hybrid body, a HybridSubDBody when any copy is a sub-d body. The
            // order of the inner list is kept.
            HybridTracker hybridTracker = new HybridTracker(this, tracker);
            List<ISolidBody> newBodies = new List<ISolidBody>();

            foreach (ISolidBody innerBody in modelerBodies)
            {
                // Create new copy with tracker
                ISolidBody newBody = innerBody.Copy(hybridTracker);

                newBodies.Add(newBody);
            }

            return HybridBody.Create(newBodies);
        }

        // Create a copy of the faces specified and places them in a new solid body.
        // Returns null unless all faces come from a single kind of inner body.
        public ISolidBody CopyFaces(ICollection<IFace> faces, ITracker tracker)
        {
            // Each hybrid face contributes its CAD partner when it has one and otherwise its
            // geometric face. The face then goes into the sub-d group or the CAD group by its
            // type. The cast requires every face to be a HybridFace.
            ISolidBody returnBody = null;
            List<IFace> subdFaces = new List<IFace>();
            List<IFace> cadFaces = new List<IFace>();

            foreach (IFace innerFace in faces)
            {
                HybridFace hybridFace = (HybridFace)innerFace;
                IFace topo = hybridFace.TopoFace == null ? hybridFace.GeomFace : hybridFace.TopoFace;

                if (topo is ISubDivFace)
                {
                    subdFaces.Add(topo);
                }
                else
                {
                    cadFaces.Add(topo);
                }
            }

            ISolidBody subdBodyResult = null;
            ISolidBody cadBodyResult = null;

            // Each group is copied by the body of its first face, so all faces of a group are
            // expected to share one body. An empty input leaves both results null, and the method
            // returns null.
            if (subdFaces.Count > 0)
            {
                subdBodyResult = ((ISolidBodyInternal)(subdFaces[0].Body as ISubDivBody)).CopyFaces(subdFaces, tracker);
            }
            if (cadFaces.Count > 0)
            {
                cadBodyResult = ((ISolidBodyInternal)(cadFaces[0].Body as ISolidBody)).CopyFaces(cadFaces, tracker);
            }

            // When both groups exist, the sub-d copy is sewn into the CAD copy. The sub-d copy is
            // disposed unless the sew deleted it, and neither copy is returned.
            if (subdBodyResult != null && cadBodyResult != null)
            {
                List<ISolidBody> remainingBody = new List<ISolidBody>();
                remainingBody.Add(subdBodyResult);
                cadBodyResult.Sew(remainingBody, Accuracy.FitTolerance, false, null, null);

                foreach (ISolidBody eraseRemainingBody in remainingBody)
                {
                    if (!eraseRemainingBody.IsDeleted)
                    {
                        eraseRemainingBody.Dispose();
                    }
                }

                return null;
            }
            else if (subdBodyResult != null)
            {
                returnBody = subdBodyResult;
            }
            else if (cadBodyResult != null)
            {
                returnBody = cadBodyResult;
            }

            return returnBody;
        }

        // Delete faces in the body
        public bool DeleteFaces(ICollection<IFace> faces, ITracker tracker, IModelerStatus status)
        {
            // Faces are routed to the inner body that holds their geometric face. Bodies holding
            // none are not called, and the result is true when any called body succeeded. Many
            // members below follow the same pattern through AnyInner.
            bool isSuccess = false;
            HybridTracker hybridTracker = new HybridTracker(this, tracker);

            foreach (ISolidBody innerBody in modelerBodies)
            {
                List<IFace> innerFaces = new List<IFace>();
                foreach (var face in faces)
                {
                    IFace innerFace = ((HybridFace)face).geomFace;
                    if (innerFace.Body == innerBody)
                    {
                        innerFaces.Add(innerFace);
                    }
                }

                if (innerFaces.Any())
                {
                    isSuccess |= innerBody.DeleteFaces(innerFaces, hybridTracker, status);
                }
            }

            return isSuccess;
        }

        // Delete faces in the body
        public bool DeleteFaces(ICollection<IFace> faces, HealAction healAction, ITracker tracker, IModelerStatus status)
        {
            // This works like the form above, with the heal action passed unchanged to each inner
            // body that holds some of the faces.
            bool isSuccess = false;
            HybridTracker hybridTracker = new HybridTracker(this, tracker);

            foreach (ISolidBody innerBody in modelerBodies)
            {
                List<IFace> innerFaces = new List<IFace>();
                foreach (var face in faces)
                {
                    IFace innerFace = ((HybridFace)face).geomFace;
                    if (innerFace.Body == innerBody)
                    {
                        innerFaces.Add(innerFace);
                    }
                }

                if (innerFaces.Any())
                {
                    isSuccess |= innerBody.DeleteFaces(innerFaces, healAction, hybridTracker, status);
                }
            }

            return isSuccess;
        }

        // Delete fillet faces from the body
        public IMultiValueDictionary<IFace, IEdge> DeleteFilletFaces(ICollection<IFace> fillets, RemoveFilletOptions rfo, ITracker tracker, IModelerStatus status, out ICollection<IEdge> unmanagedEdges, bool doFailSafe, out ICollection<ITopology> failSafeEntities)
        {
            // Both out collections start null and are created only when some inner body returns
            // entries. A caller can therefore get null for either one even on success.
            HybridTracker hybridTracker = new HybridTracker(this, tracker);
            unmanagedEdges = null;
            failSafeEntities = null;

            MultiValueDictionary<IFace, IEdge> collectCapInfo = new MultiValueDictionary<IFace, IEdge>();

            foreach (ISolidBody innerBody in modelerBodies)
            {
                List<IFace> innerFillets = new List<IFace>();
                foreach (var fillet in fillets)
                {
                    IFace innerFillet = ((HybridFace)fillet).geomFace;
                    if (innerFillet.Body == innerBody)
                    {
                        innerFillets.Add(innerFillet);
                    }
                }

                if (innerFillets.Any())
                {
                    // The ghost collection is read through a null-conditional access, so a null
                    // rfo is allowed here.
                    var innerFgs = rfo?.AllFacesEdgesToOwnedGhosts;

                    ICollection<IEdge> innerEdges;
                    ICollection<ITopology> innerEntities;
                    IMultiValueDictionary<IFace, IEdge> result = innerBody.DeleteFilletFaces(innerFillets, rfo, hybridTracker, status, out innerEdges, doFailSafe, out innerEntities);

                    // A null result from any inner body makes the whole call return null at once.
                    // Inner bodies earlier in the list have already run, and later ones are not
                    // called.
                    if (result == null)
                    {
                        return null;
                    }

                    foreach (KeyValuePair<IFace, ICollection<IEdge>> pair in result)
                    {
                        foreach (IEdge edge in pair.Value)
                        {
                            // Every cap pair from the inner body is resolved on both sides and
                            // added to the shared result, so keys from different inner bodies mix
                            // in one dictionary.
                            collectCapInfo.Add(HybridFace.Resolve(this, pair.Key), HybridEdge.Resolve(this, edge));
                        }
                    }

                    if (innerEdges != null)
                    {
                        if (unmanagedEdges == null)
                        {
                            unmanagedEdges = new List<IEdge>();
                        }

                        foreach (IEdge innerEdge in innerEdges)
                        {
                            unmanagedEdges.Add(HybridEdge.Resolve(this, innerEdge));
                        }
                    }

                    if (innerEntities != null)
                    {
                        if (failSafeEntities == null)
                        {
                            failSafeEntities = new List<ITopology>();
                        }

                        // Only faces, edges and vertices are resolved into the fail-safe list.
                        // Inner entities of any other kind are dropped.
                        foreach (ITopology entity in innerEntities)
                        {
                            IFace innerFace = entity as IFace;

                            if (innerFace != null)
                            {
                                failSafeEntities.Add(HybridFace.Resolve(this, innerFace));
                            }
                            else
                            {
                                IEdge innerEdge = entity as IEdge;
                                if (innerEdge != null)
                                {
                                    failSafeEntities.Add(HybridEdge.Resolve(this, innerEdge));
                                }
                                else
                                {
                                    IVertex innerVertex = entity as IVertex;

                                    if (innerVertex != null)
                                    {
                                        failSafeEntities.Add(HybridVertex.Resolve(this, innerVertex));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return collectCapInfo;
        }

        // Delete mergeable edges
        public void DeleteMergeableEdges(ICollection<IEdge> edges, ITracker tracker)
        {
            // Edges are routed by body as in DeleteFaces. There is no result, so a failure in one
            // inner body is not reported.
            HybridTracker hybridTracker = new HybridTracker(this, tracker);

            foreach (ISolidBody innerBody in modelerBodies)
            {
                List<IEdge> innerEdges = new List<IEdge>();
                foreach (var edge in edges)
                {
                    IEdge innerEdge = ((HybridEdge)edge).geomEdge;
                    if (innerEdge.Body == innerBody)
                    {
                        innerEdges.Add(innerEdge);
                    }
                }

                if (innerEdges.Any())
                {
                    innerBody.DeleteMergeableEdges(innerEdges, hybridTracker);
                }
            }
        }

        // Delete sliver faces
        public bool DeleteSliverFaces(ICollection<IFace> faces, double tolerance, ITracker tracker, IModelerStatus status)
        {
            // The same tolerance goes to every called inner body, and the result is true when any
            // of them succeeded.
            bool isSuccess = false;
            HybridTracker hybridTracker = new HybridTracker(this, tracker);

            foreach (ISolidBody innerBody in modelerBodies)
            {
                List<IFace> innerFaces = new List<IFace>();
                foreach (var face in faces)
                {
                    IFace innerFace = ((HybridFace)face).geomFace;
                    if (innerFace.Body == innerBody)
                    {
                        innerFaces.Add(innerFace);
                    }
                }

                if (innerFaces.Any())
                {
                    isSuccess |= innerBody.DeleteSliverFaces(innerFaces, tolerance, hybridTracker, status);
                }
            }

            return isSuccess;
        }

        // Detects badly trimmed faces
        public ICollection<IFace> DetectSliverFaces(double tolerance)
        {
            // Every inner body is searched with the same tolerance, and each result is resolved.
            // There is no duplicate check across inner bodies.
            List<IFace> sliverHybridFaces = new List<IFace>();

            foreach (ISolidBody innerBody in modelerBodies)
            {
                foreach (IFace innerFace in innerBody.DetectSliverFaces(tolerance))
                {
                    sliverHybridFaces.Add(HybridFace.Resolve(this, innerFace));
                }
            }

            return sliverHybridFaces;
        }

        // Return whether this body is in disposing phase
        public bool IsDisposing => isDisposing;

        // Dispose this body
        public void Dispose()
        {
            // The inner bodies are disposed one by one inside a SetFlag scope on isDisposing,
            // whose value IsDisposing reports.
            using (new SetFlag(isDisposing, true, true))
            {
                foreach (ISolidBody innerBody in modelerBodies)
                {
                    innerBody.Dispose();
                }
            }
        }

        // Determine if the laminar edges form a simple inner loop
        public ILoop EdgeListIsInnerLoop(ICollection<IEdge> edges)
        {
            // Each inner body that holds some of the edges is asked. The answer of the last such
            // body replaces earlier ones, even a non-null one, and the result is null when no
            // inner body holds any edge.
            ILoop resultLoop = null;

            foreach (ISolidBody innerBody in modelerBodies)
            {
                List<IEdge> innerEdges = new List<IEdge>();
                foreach (var edge in edges)
                {
                    IEdge innerEdge = ((HybridEdge)edge).geomEdge;
                    if (innerEdge.Body == innerBody)
                    {
                        innerEdges.Add(innerEdge);
                    }
                }

                if (innerEdges.Any())
                {
                    ILoop innerLoop = innerBody.EdgeListIsInnerLoop(innerEdges);
                    resultLoop = HybridLoop.Resolve(this, innerLoop);
                }
            }

            return resultLoop;
        }

        // Gets a specified string attribute, returning null if it isn't present or is the wrong type (not a string).
        public string GetAttribute(AttributeType type)
        {
            // The first non-null value in list order wins. Later inner bodies are still visited by
            // the loop but are no longer asked.
            string attribute = null;

            foreach (ISolidBody innerBody in modelerBodies)
            {
                if (attribute == null)
                {
                    attribute = innerBody.GetAttribute(type);
                }
            }

            return attribute;
        }

        // Gets the bounding box of this body.
        public Box GetBoundingBox(Matrix transf)
        {
            // The box starts from Box.Empty and grows by each inner box taken under the same
            // transform. With no inner bodies the result is Box.Empty.
            Box body = Box.Empty;

            foreach (ISolidBody innerBody in modelerBodies)
            {
                body = body + innerBody.GetBoundingBox(transf);
            }

            return body;
        }

        // Gets the facet rendering based on the modeler's library.
        public IBodyRendering GetFacetRendering(ICollection<IFace> faces, TessellationInfo tessellationInfo)
        {
            // HybridBodyRendering contains mapping between (inner) modeler and rendering data
            HybridBodyRendering resultRenderings = new HybridBodyRendering();

            // With faces null, innerFaces stays null and every inner body renders all its faces.
            // With a list, an inner body renders only when at least one given face maps to it.
            foreach (ISolidBody innerBody in modelerBodies)
            {
                List<IFace> innerFaces = null;
                bool skipBody = false;

                if (faces != null)
                {
                    skipBody = true;
                    innerFaces = new List<IFace>();

                    foreach (var face in faces)
                    {
                        IFace innerFace;

                        // Get original face if SubD
                        // Bypass IsSubD check because it can cause crashes
                        HybridSubDFace subdFace = face as HybridSubDFace;

                        // A sub-d hybrid face that has a CAD partner is routed to the partner's
                        // body and rendered through the partner. Any other face uses its geometric
                        // face.
                        if (subdFace != null && subdFace.TopoFace != null)
                        {
                            innerFace = subdFace.TopoFace;
                        }
                        else
                        {
                            innerFace = ((HybridFace)face).geomFace;
                        }

                        if (innerFace.Body == innerBody)
                        {
                            skipBody = false;
                            innerFaces.Add(innerFace);
                        }
                    }
                }

                if (!skipBody)
                {
                    // Add face rendering to hybrid result
                    foreach (KeyValuePair<IFace, IFaceRendering> innerFaceRendering in innerBody.GetFacetRendering(innerFaces, tessellationInfo).FaceRendering)
                    {
                        // Each inner face rendering is keyed by its hybrid face and tagged with
                        // the modeler of the inner face. Faces rendered through a CAD partner
                        // therefore resolve through the partner face.
                        HybridFace innerHybridFace = HybridFace.Resolve(this, innerFaceRendering.Key);
                        resultRenderings.AddFaceRendering(innerHybridFace, innerFaceRendering.Value, innerFaceRendering.Key.Key.Modeler);
                    }
                }
            }

            // Hybrid can return rendering object with modeler-dependent data
            return resultRenderings;
        }

        // Gets the set of non-manifold topology in the body. Returns true if any non-manifold is found.
        public bool GetNonManifoldTopology(out ICollection<IEdge> edges, out ICollection<IVertex> vertices)
        {
            // edges and vertices are always new lists, filled with the resolved results of every
            // inner body. The flag is true when any inner body found non-manifold topology. Each
            // inner call is expected to give non-null lists.
            bool isFound = false;

            // Temporary collections
            ICollection<IEdge> tempEdges;
            ICollection<IVertex> tempVertices;

            edges = new List<IEdge>();
            vertices = new List<IVertex>();

            foreach (ISolidBody innerBody in modelerBodies)
            {
                isFound |= innerBody.GetNonManifoldTopology(out tempEdges, out tempVertices);

                foreach (IEdge innerEdge in tempEdges)
                {
                    edges.Add(HybridEdge.Resolve(this, innerEdge));
                }

                foreach (IVertex innerVertex in tempVertices)
                {
                    vertices.Add(HybridVertex.Resolve(this, innerVertex));
                }
            }

            return isFound;
        }

        // Adjusts the specified faces by the amounts indicated and perform rubber body editing on the rest of the shape. Returns true if changes succeeded
        public bool OffsetFaces(ICollection<KeyValuePair<IFace, double>> faceOffsets, bool allowNonManifold, bool doRBI, ITracker tracker, IModelerStatus status)
        {
            // Each offset amount stays paired with its face after the face is mapped to its inner
            // face. Only inner bodies holding some of the faces are called.
            bool isSuccess = false;
            HybridTracker hybridTracker = new HybridTracker(this, tracker);

            foreach (ISolidBody innerBody in modelerBodies)
            {
                List<KeyValuePair<IFace, double>> innerFaceOffsets = new List<KeyValuePair<IFace, double>>();
                foreach (var pair in faceOffsets)
                {
                    IFace innerFace = ((HybridFace)pair.Key).geomFace;
                    if (innerFace.Body == innerBody)
                    {
                        innerFaceOffsets.Add(new KeyValuePair<IFace, double>(innerFace, pair.Value));
                    }
                }

                if (innerFaceOffsets.Any())
                {
                    isSuccess |= innerBody.OffsetFaces(innerFaceOffsets, allowNonManifold, doRBI, hybridTracker, status);
                }
            }

            return isSuccess;
        }

        // Removes attributes from this body.
        public void RemoveAttributes(Traversal traversal)
        {
            // Every inner body gets the same traversal. There is no result to combine.
            foreach (ISolidBody innerBody in modelerBodies)
            {
                innerBody.RemoveAttributes(traversal);
            }
        }

        // Performs a repair and updates the body with given edges and faces.
        public bool ReplaceFaceGeometry(ICollection<IFaceGeometry> faceGeometries, ICollection<IEdgeGeometry> edgeGeometries, ICollection<IVertexGeometry> vertexGeometries, ReplaceGeometryHints hints, RepairOptions repairOptions, ITracker tracker, IModelerStatus status)
        {
            // For each inner body, face, edge and vertex geometries are picked by the body of
            // their geometric entity. They are wrapped so that the inner modeler sees its own
            // face, edge or vertex together with the new geometry. The body is called only when at
            // least one geometry belongs to it.
            bool isSuccess = false;
            HybridTracker hybridTracker = new HybridTracker(this, tracker);

            foreach (ISolidBody innerBody in modelerBodies)
            {
                bool innerGeometry = false;
                List<IFaceGeometry> innerFaceGeometries = new List<IFaceGeometry>();
                List<IEdgeGeometry> innerEdgeGeometries;
                List<IVertexGeometry> innerVertexGeometries;
                ReplaceGeometryHints innerHints;

                foreach (var faceGeom in faceGeometries)
                {
                    if (((HybridFace)faceGeom.Face).geomFace.Body == innerBody)
                    {
                        innerGeometry = true;
                        innerFaceGeometries.Add(new HybridFaceGeometry(faceGeom));
                    }
                }

                innerEdgeGeometries = new List<IEdgeGeometry>();
                foreach (var edgeGeom in edgeGeometries)
                {
                    if (((HybridEdge)edgeGeom.Edge).geomEdge.Body == innerBody)
                    {
                        innerGeometry = true;
                        innerEdgeGeometries.Add(new HybridEdgeGeometry(edgeGeom));
                    }
                }

                // A null vertex list stays null for every inner body, while face and edge lists
                // are always built, even when empty.
                innerVertexGeometries = null;
                if (vertexGeometries != null)
                {
                    innerVertexGeometries = new List<IVertexGeometry>();

                    foreach (var vertexGeom in vertexGeometries)
                    {
                        if (((HybridVertex)vertexGeom.Vertex).geomVertex.Body == innerBody)
                        {
                            innerGeometry = true;
                            innerVertexGeometries.Add(new HybridVertexGeometry(vertexGeom));
                        }
                    }
                }

                // Hints are rebuilt for each body with only the move entries whose face lies in
                // that body. Null hints stay null. Hints alone do not make a body get called.
                innerHints = null;
                if (hints != null)
                {
                    Dictionary<IFaceGeometry, Matrix> innerMoveFacesList = new Dictionary<IFaceGeometry, Matrix>();
                    foreach (var pair in hints.MoveFacesList)
                    {
                        if (((HybridFace)pair.Key.Face).geomFace.Body == innerBody)
                        {
                            innerMoveFacesList.Add(new HybridFaceGeometry(pair.Key), pair.Value);
                        }
                    }

                    innerHints = new ReplaceGeometryHints(innerMoveFacesList);
                }

                if (innerGeometry)
                {
                    isSuccess |= innerBody.ReplaceFaceGeometry(innerFaceGeometries, innerEdgeGeometries, innerVertexGeometries, innerHints, repairOptions, hybridTracker, status);
                }
            }

            return isSuccess;
        }

        // Cast ray through the body to the specified faces (all faces if faces == null); returns the selected geometry of each inner body.
        public IList<ISelectedGeometry> SelectGeometry(ILine ray, ICollection<IFace> faces, double maxDist, bool needUV = false)
        {
            // Selections are appended body by body in list order. They are neither resolved to
            // hybrid topology nor merged across inner bodies.
            List<ISelectedGeometry> geometryFound = new List<ISelectedGeometry>();

            foreach (ISolidBody innerBody in modelerBodies)
            {
                // Each inner body receives only its own inner faces; a null list is passed as is.
                List<IFace> innerFaces = InnerFaces(faces, innerBody);
                if (innerFaces != null && !innerFaces.Any())
                    continue;

                IList<ISelectedGeometry> selected = innerBody.SelectGeometry(ray, innerFaces, maxDist, needUV);
                geometryFound.AddRange(selected);
            }

            return geometryFound;
        }

        // Separates a solid body into bodies which don't overlap - returns an empty collection
        public ICollection<ISolidBody> SeparateDisjoint(bool rearrangeLumps)
        {
            return new List<ISolidBody>();
        }

        // Sets a string attribute on this body.
        public void SetAttribute(AttributeType type, string value)
        {
            // The value is written to every inner body. GetAttribute then reads it back from the
            // first body that returns a value.
            foreach (ISolidBody innerBody in modelerBodies)
            {
                innerBody.SetAttribute(type, value);
            }
        }

        // Set attribute to edges that references a given edge. Returns true if any inner body succeeded.
        public bool SetEdgeAttributes(AttributeType type, IDictionary<IEdge, string> edgeToValue)
        {
            // Each value stays with its edge after the edge is mapped to its inner edge. The cast
            // requires every key to be a HybridEdge.
            bool isSuccess = false;

            foreach (ISolidBody innerBody in modelerBodies)
            {
                Dictionary<IEdge, string> innerEdgeToValue = new Dictionary<IEdge, string>();
                foreach (var pair in edgeToValue)
                {
                    IEdge innerEdge = ((HybridEdge)pair.Key).geomEdge;
                    if (innerEdge.Body == innerBody)
                    {
                        innerEdgeToValue.Add(innerEdge, pair.Value);
                    }
                }

                if (innerEdgeToValue.Any())
                {
                    isSuccess |= innerBody.SetEdgeAttributes(type, innerEdgeToValue);
                }
            }

            return isSuccess;
        }

        // Set attribute to faces that references a given face. Returns true if any inner body succeeded.
        public bool SetFaceAttributes(AttributeType type, IDictionary<IFace, string> faceToValue)
        {
            // This works like SetEdgeAttributes, for faces.
            bool isSuccess = false;

            foreach (ISolidBody innerBody in modelerBodies)
            {
                Dictionary<IFace, string> innerFaceToValue = new Dictionary<IFace, string>();
                foreach (var pair in faceToValue)
                {
                    IFace innerFace = ((HybridFace)pair.Key).geomFace;
                    if (innerFace.Body == innerBody)
                    {
                        innerFaceToValue.Add(innerFace, pair.Value);
                    }
                }

                if (innerFaceToValue.Any())
                {
                    isSuccess |= innerBody.SetFaceAttributes(type, innerFaceToValue);
                }
            }

            return isSuccess;
        }

        // Sew this body together with others
        public bool SewNew(ICollection<ISolidBody> tools, double gapWidth, bool allowNonManifold, ITracker tracker, IProgressTrackerTask progressTask)
        {
            // success stays false on every path that does not reach the sew.
            bool success = false;

            // Sewing with a tracker is not supported
            if (tracker != null)
            {
                return false;
            }

            // Only handles a single sub-d inner body sewn to hybrid tools
            if (modelerBodies.Count == 1 && tools.First() is HybridBody)
            {
                // Only a body whose single inner body is sub-d can be sewn. The tools must be
                // non-empty, and the check looks only at the first tool. An inner body that is not
                // sub-d gives false.
                var subDivBody = modelerBodies.First() as ISubDivBody;
                if (subDivBody != null)
                {
                    // Before converting, collect faces that need to be sewn
                    HashSet<IFace> facesToSew = new HashSet<IFace>();

                    // First, collect the faces that need sewing
                    foreach (IEdge innerEdge in subDivBody.Edges)
                    {
                        // Only sew faces that have boundary edge
                        if (innerEdge.Faces.Count == 1)
                        {
                            // CAD should be able to sew the shell containing the boundary edge, so collect faces of both vertices
                            foreach (IFace boundaryStart in innerEdge.Start.Faces)
                            {
                                // The faces around both end vertices are taken, not only the face
                                // on the edge. The whole ring of faces next to the open boundary
                                // is therefore converted, and the set removes faces met more than
                                // once.
                                facesToSew.Add(boundaryStart);
                            }
                            foreach (IFace boundaryEnd in innerEdge.End.Faces)
                            {
                                facesToSew.Add(boundaryEnd);
                            }
                        }
                    }

                    // Second, get the cad objects
                    CopyTracker tracker1 = new CopyTracker(TrackerOptions.NewEntityParent | TrackerOptions.OldEntityParent);

                    // Only the collected faces are converted, through a tracker that links each
                    // CAD face and edge back to its sub-d source. Example: a boundary edge whose
                    // two vertices each touch three faces adds at most six faces, and fewer when
                    // some of them are shared.
                    List<IFace> convFaces = new List<IFace>(facesToSew);
                    var cadBodies = subDivBody.ConvertToCAD(convFaces, tracker1, null, true);

                    // Third, Collect the relevant faces
                    HashSet<IFace> convertedFaces = new HashSet<IFace>();
                    {
                        List<ISolidBody> sewBodies = new List<ISolidBody>();

                        // Every face of every converted body is remembered, so after the sew the
                        // faces that came from the sub-d body can be told apart.
                        foreach (ISolidBody eachCad in cadBodies)
                        {
                            foreach (IFace face in eachCad.Faces)
                            {
                                convertedFaces.Add(face);
                            }
                        }

                        sewBodies.AddRange(cadBodies);

                        // Include target cad body in sew
                        foreach (ISolidBody otherBody in tools)
                        {
                            // The inner bodies of each hybrid tool are sewn as well. A tool that
                            // is not hybrid adds nothing to the sew.
                            HybridBody target = otherBody as HybridBody;

                            if (target != null)
                            {
                                sewBodies.AddRange(target.modelerBodies);
                            }
                        }

                        // Sew with the default modeler
                        success = DefaultModeler.Modeler.CreateModel().SewNoTracking(sewBodies, gapWidth, allowNonManifold);

                        // Since Sew modifies outer bodies, we need to transfer partner in the new bodies
                        if (success)
                        {
                            // Every sewn body that survives is added to this body's inner list,
                            // including the tools' inner bodies. The sub-d body stays first in the
                            // list.
                            double squareTol = Accuracy.FitTolerance * Accuracy.FitTolerance;

                            // Transfer outer bodies to inner bodies, and set hyFace[i].TopoFace
                            foreach (ISolidBody innerBody in sewBodies)
                            {
                                // Keep only the bodies that remain after sewing
                                if (!innerBody.IsDeleted)
                                {
                                    modelerBodies.Add(innerBody);

                                    HashSet<IEdge> checkedEdges = new HashSet<IEdge>();

                                    foreach (IFace face in innerBody.Faces)
                                    {
                                        if (convertedFaces.Contains(face))
                                        {
                                            // Only faces that came from the conversion and trace
                                            // back to a sub-d face are linked. Each becomes the
                                            // TopoFace of its sub-d face's hybrid face, and the
                                            // cast requires that hybrid face to be a
                                            // HybridSubDFace.
                                            ISubDivFace sdFace = tracker1.GetOldFace(face) as ISubDivFace;

                                            if (sdFace != null)
                                            {
                                                // Preserve the partner
                                                ((HybridSubDFace)HybridFace.Resolve(this, (IFace)sdFace)).TopoFace = face;

                                                // Let the edge / vertex has partner
                                                foreach (IEdge innerEdge in face.Edges)
                                                {
                                                    // Each edge is handled at most once per surviving
                                                    // body.
                                                    if (!checkedEdges.Contains(innerEdge))
                                                    {
                                                        checkedEdges.Add(innerEdge);

                                                        // An edge is linked only when every face around it
                                                        // came from the conversion. Edges on the seam with
                                                        // the tools' faces therefore get no sub-d partner.
                                                        bool needCheck = true;

                                                        // Only check edge that is contained in set of faces
                                                        foreach (IFace neighbor in innerEdge.Faces)
                                                        {
                                                            if (!convertedFaces.Contains(neighbor))
                                                            {
                                                                needCheck = false;
                                                                break;
                                                            }
                                                        }

                                                        if (needCheck)
                                                        {
                                                            // The sub-d edge behind the CAD edge is found
                                                            // through the conversion tracker, and its hybrid
                                                            // edge, cast to HybridSubDEdge, gets the CAD edge as
                                                            // its TopoEdge.
                                                            var old = tracker1.GetOldEdge(innerEdge) as ISubDivEdge;
                                                            var hyEdge = (HybridSubDEdge)HybridEdge.Resolve(this, (IEdge)old);

                                                            // Set the partner
                                                            hyEdge.TopoEdge = innerEdge;

                                                            // Set the partner of vertices
                                                            var hyStart = hyEdge.Start as HybridVertex;
                                                            var hyEnd = hyEdge.End as HybridVertex;

                                                            if (innerEdge.Start != null)
                                                            {
                                                                // The vertices are linked only while at least one of
                                                                // them is still unlinked. When the edge start lies
                                                                // within tolerance of the hybrid start, the ends
                                                                // pair directly. Otherwise they pair crosswise, with
                                                                // no distance test for the crosswise case. An edge
                                                                // with no start vertex is skipped.
                                                                if (hyStart.TopoVertex == null || hyEnd.TopoVertex == null)
                                                                {
                                                                    if (Point3D.GetDistanceSquaredOfTwoPoints(innerEdge.StartVertexPoint, hyStart.Position) < squareTol)
                                                                    {
                                                                        if (hyStart.TopoVertex == null)
                                                                            hyStart.TopoVertex = innerEdge.Start;
                                                                        if (hyEnd.TopoVertex == null)
                                                                            hyEnd.TopoVertex = innerEdge.End;
                                                                    }
                                                                    else
                                                                    {
                                                                        if (hyStart.TopoVertex == null)
                                                                            hyStart.TopoVertex = innerEdge.End;
                                                                        if (hyEnd.TopoVertex == null)
                                                                            hyEnd.TopoVertex = innerEdge.Start;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The result is true only when the sew ran and succeeded. A sew that failed leaves the
            // inner list unchanged.
            return success;
        }

        // Returns a string representation of the body
        public override string ToString()
        {
            // Every body gives the same fixed text. DebugToString lists the inner bodies instead.
            return "Hybrid Body: todo";
        }

        // Performs a rigid transform of this body by the given matrix.
        public void Transform(Matrix transform)
        {
            // Every inner body gets the same matrix. Hybrid entities stay tied to the same inner
            // entities.
            foreach (ISolidBody innerBody in modelerBodies)
            {
                innerBody.Transform(transform);
            }
        }

        #endregion

        #region Handed to the inner bodies

        // A null tracker stays null, as in HybridSubDBody, so the inner body runs with no tracking
        private HybridTracker WrapTracker(ITracker tracker)
        {
            return tracker != null ? new HybridTracker(this, tracker) : null;
        }

        // The inner faces of the given hybrid faces that lie in the inner body; null stays null
        private static List<IFace> InnerFaces(IEnumerable<IFace> faces, ISolidBody innerBody)
        {
            // Every face must be a HybridFace, or the cast throws. An empty result, as opposed to
            // null, means the inner body holds none of the faces.
            return faces?.Select(face => ((HybridFace)face).geomFace).Where(face => face.Body == innerBody).ToList();
        }

        // The inner edges of the given hybrid edges that lie in the inner body; null stays null
        private static List<IEdge> InnerEdges(IEnumerable<IEdge> edges, ISolidBody innerBody)
        {
            // Every edge must be a HybridEdge. Callers that pass null get null and must handle it
            // before calling Any.
            return edges?.Select(edge => ((HybridEdge)edge).geomEdge).Where(edge => edge.Body == innerBody).ToList();
        }

        // The inner vertices of the given hybrid vertices that lie in the inner body
        private static List<IVertex> InnerVertices(IEnumerable<IVertex> vertices, ISolidBody innerBody)
        {
            // Unlike the face and edge forms, this one does not accept a null input, since Select
            // on null throws.
            return vertices.Select(vertex => ((HybridVertex)vertex).geomVertex).Where(vertex => vertex.Body == innerBody).ToList();
        }

        // The inner face, edge or vertex of a hybrid one; other topology is passed as is
        private static ITopology Inner(ITopology topology)
        {
            // The checks try face, edge and vertex in turn. Any other topology, a body for
            // instance, comes back as it was given.
            if (topology is HybridFace face)
                return face.geomFace;
            if (topology is HybridEdge edge)
                return edge.geomEdge;
            if (topology is HybridVertex vertex)
                return vertex.geomVertex;
            return topology;
        }

        // The inner body that holds the inner topology of a hybrid face, edge or vertex
        private static ISolidBody InnerBody(ITopology topology)
        {
            // The cast expects the body of the inner entity to be a solid body. Topology that is
            // not hybrid is routed by its own body.
            return (ISolidBody)Inner(topology).Body;
        }

        // The hybrid face, edge or vertex of an inner one; other topology is dropped
        private ITopology ResolveInner(ITopology innerTopology)
        {
            // Face, edge and vertex are tested in that order, so an inner entity implementing more
            // than one of them resolves as the first.
            if (innerTopology is IFace face)
                return HybridFace.Resolve(this, face);
            if (innerTopology is IEdge edge)
                return HybridEdge.Resolve(this, edge);
            if (innerTopology is IVertex vertex)
                return HybridVertex.Resolve(this, vertex);
            return null;
        }

        // The inner results of every inner body, resolved to hybrid topology
        private List<T> ResolveAll<T>(Func<ISolidBody, IEnumerable<T>> call) where T : class, ITopology
        {
            // A null result from an inner call counts as empty. The resolved items are
            // deduplicated, so two inner items with the same hybrid counterpart give one entry.
            return modelerBodies.SelectMany(innerBody => call(innerBody) ?? Enumerable.Empty<T>()).Select(inner => (T)ResolveInner(inner)).Distinct().ToList();
        }

        // Calls every inner body; true if any inner body succeeded
        private bool AnyInner(Func<ISolidBody, bool> call)
        {
            // The |= operator always evaluates the call, so every inner body runs even after one
            // has succeeded. With no inner bodies the result is false.
            bool isSuccess = false;

            foreach (ISolidBody innerBody in modelerBodies)
            {
                isSuccess |= call(innerBody);
            }

            return isSuccess;
        }

        // Calls each inner body that holds some of the faces with its own faces; true if any succeeded
        private bool AnyInner(IEnumerable<IFace> faces, Func<ISolidBody, List<IFace>, bool> call)
        {
            // The faces must not be null, since Any is called on the mapped list. A body holding
            // none of them is skipped by the && and counts as not succeeded.
            return AnyInner(innerBody => { List<IFace> innerFaces = InnerFaces(faces, innerBody); return innerFaces.Any() && call(innerBody, innerFaces); });
        }

        // Calls each inner body that holds some of the edges with its own edges; true if any succeeded
        private bool AnyInner(IEnumerable<IEdge> edges, Func<ISolidBody, List<IEdge>, bool> call)
        {
            // The same rules as the face form apply: the edges must not be null, and a body
            // holding none of them counts as not succeeded.
            return AnyInner(innerBody => { List<IEdge> innerEdges = InnerEdges(edges, innerBody); return innerEdges.Any() && call(innerBody, innerEdges); });
        }

        // Calls every inner body; true only if every inner body passed
        private bool AllInner(Func<ISolidBody, bool> call)
        {
            // The &= operator also evaluates every call, so a failure does not stop later bodies.
            // With no inner bodies the result is true.
            bool isSuccess = true;

            foreach (ISolidBody innerBody in modelerBodies)
            {
                isSuccess &= call(innerBody);
            }

            return isSuccess;
        }

        // A new hybrid body of the inner results, or null when no inner body gave one
        private static ISolidBody CreateFrom(IEnumerable<ISolidBody> newBodies)
        {
            // Example: inner results A, null, B give a new hybrid body over A and B, while two
            // nulls give null.
            List<ISolidBody> bodies = newBodies.Where(body => body != null).ToList();
            return bodies.Any() ? HybridBody.Create(bodies) : null;
        }

        // The inner bodies of a hybrid body, or the body itself
        private static IEnumerable<ISolidBody> InnerBodiesOf(IBody body)
        {
            // A body that is not hybrid must be a solid body for the cast. It then stands alone as
            // the single item.
            return body is HybridBody hybridBody ? hybridBody.modelerBodies : new List<ISolidBody> { (ISolidBody)body };
        }

        /// <summary>
        /// Each inner body holding some of the faces separates its own faces. Because of the
        /// filter, the body of the first inner face is that inner body. The separated bodies are
        /// gathered into one new hybrid body, or null when no inner body returns one.
        /// </summary>
        public ISolidBody SeparateFaces(ICollection<IFace> faces, ITracker tracker)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            return CreateFrom(modelerBodies.Select(innerBody => InnerFaces(faces, innerBody)).Where(innerFaces => innerFaces.Any()).Select(innerFaces => ((ISolidBody)innerFaces[0].Body).SeparateFaces(innerFaces, hybridTracker)).ToList());
        }

        /// <summary>
        /// Every inner body separates each of its faces. The result is true when any of them
        /// succeeded.
        /// </summary>
        public bool SeparateEachFace(ITracker tracker)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            return AnyInner(innerBody => innerBody.SeparateEachFace(hybridTracker));
        }

        /// <summary>
        /// The copies are returned directly as inner bodies, concatenated in inner-body order, and
        /// are not wrapped in a hybrid body.
        /// </summary>
        public ICollection<ISolidBody> CopyFaces2(ICollection<IFace> faces, ITracker tracker)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            return modelerBodies.Select(innerBody => InnerFaces(faces, innerBody)).Where(innerFaces => innerFaces.Any()).SelectMany(innerFaces => ((ISolidBody)innerFaces[0].Body).CopyFaces2(innerFaces, hybridTracker)).ToList();
        }

        /// <summary>
        /// This is the same as CopyFaces with no tracker, including its null result when faces come
        /// from both a sub-d and a CAD body.
        /// </summary>
        public ISolidBody CopyFacesIntoNewBody(ICollection<IFace> faces)
        {
            return CopyFaces(faces, null);
        }

        public bool FormsBaffle(IBody surface, Matrix transform, Matrix surfaceTransform, double tol)
        {
            // Every inner body is asked with the same surface and transforms, and the result is
            // true if any of them forms a baffle.
            return AnyInner(innerBody => innerBody.FormsBaffle(surface, transform, surfaceTransform, tol));
        }

        public bool HasIntersections(IBody surface, double tol)
        {
            // Every inner body is tested against the surface, and the result is true if any of
            // them intersects it.
            return AnyInner(innerBody => innerBody.HasIntersections(surface, tol));
        }

        public bool UncoverFaces(ICollection<IFace> faces)
        {
            // Each inner body uncovers only its own faces. Bodies holding none are skipped.
            return AnyInner(faces, (innerBody, innerFaces) => innerBody.UncoverFaces(innerFaces));
        }

        public ISolidBody RemoveFaces(ICollection<IFace> faces, HealAction parentHealAction, HealAction childHealAction)
        {
            // This works like SeparateFaces. Both heal actions go unchanged to each inner body
            // that holds faces, and non-null results are gathered into a new hybrid body.
            return CreateFrom(modelerBodies.Select(innerBody => InnerFaces(faces, innerBody)).Where(innerFaces => innerFaces.Any()).Select(innerFaces => ((ISolidBody)innerFaces[0].Body).RemoveFaces(innerFaces, parentHealAction, childHealAction)).ToList());
        }

        // As CapOpening with a fill sheet: only inner bodies of the sheet's modeler are changed.
        public bool ReplaceFacesWithSheet(ICollection<IFace> faces, ISolidBody sheet, ITracker tracker)
        {
            // The modeler check comes first, so an inner body of another modeler is not called
            // even when it holds some of the faces.
            HybridTracker hybridTracker = WrapTracker(tracker);
            return AnyInner(faces, (innerBody, innerFaces) => sheet.Key.Modeler == innerBody.Key.Modeler && innerBody.ReplaceFacesWithSheet(innerFaces, sheet, hybridTracker));
        }

        /// <summary>
        /// The wire is projected onto every inner body. The new edges of all of them are resolved
        /// into one list, which is empty when there are none, and the flag is true if any
        /// projection succeeded.
        /// </summary>
        public bool ProjectAndImprintWireBody(IBody wireToProject, out IList<IEdge> newEdges, ITracker tracker)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            List<IEdge> hybridEdges = new List<IEdge>();
            bool isSuccess = AnyInner(innerBody =>
            {
                IList<IEdge> innerEdges;
                bool innerSuccess = innerBody.ProjectAndImprintWireBody(wireToProject, out innerEdges, hybridTracker);
                hybridEdges.AddRange((innerEdges ?? new List<IEdge>()).Select(innerEdge => (IEdge)HybridEdge.Resolve(this, innerEdge)));
                return innerSuccess;
            });

            newEdges = hybridEdges;
            return isSuccess;
        }

        /// <summary>
        /// This works like the form above, with the tolerance passed unchanged to each inner body.
        /// </summary>
        public bool ProjectAndImprintWireBody(IBody wireToProject, out IList<IEdge> newEdges, ITracker tracker, double tolerance)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            List<IEdge> hybridEdges = new List<IEdge>();
            bool isSuccess = AnyInner(innerBody =>
            {
                IList<IEdge> innerEdges;
                bool innerSuccess = innerBody.ProjectAndImprintWireBody(wireToProject, out innerEdges, hybridTracker, tolerance);
                hybridEdges.AddRange((innerEdges ?? new List<IEdge>()).Select(innerEdge => (IEdge)HybridEdge.Resolve(this, innerEdge)));
                return innerSuccess;
            });

            newEdges = hybridEdges;
            return isSuccess;
        }

        // Sewing is done by SewNew only
        public bool Sew(ICollection<ISolidBody> tools, double gapWidth, bool allowNonManifold, ITracker tracker, IProgressTrackerTask progressTask)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The handle-based sew is not supported either. Its apply step below throws the same way.
        /// </summary>
        public ISewHandle SewInit(ICollection<ISolidBody> tools, double gapWidth, bool allowNonManifold, bool doPreview, ITracker tracker, IProgressTrackerTask progressTask)
        {
            throw new NotSupportedException();
        }

        public bool SewApply(ISewHandle handle, bool doClean, ITracker tracker, IProgressTrackerTask progressTask)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Non-manifold sewing throws as well, so SewNew is the only sewing member that does work.
        /// </summary>
        public bool SewNonManifold(ICollection<ISolidBody> tools, double gapWidth, ITracker tracker, IProgressTrackerTask progressTask)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The ghost lists stay with their face after the face is mapped to its inner face. A body
        /// whose faces carry no ghosts is skipped.
        /// </summary>
        public bool AssignGhostSurfaces(IMultiValueDictionary<IFace, FilletGhost> allFacesEdgesToOwnedGhosts)
        {
            return AnyInner(innerBody =>
            {
                MultiValueDictionary<IFace, FilletGhost> innerGhosts = new MultiValueDictionary<IFace, FilletGhost>();
                foreach (KeyValuePair<IFace, ICollection<FilletGhost>> pair in allFacesEdgesToOwnedGhosts)
                {
                    IFace innerFace = ((HybridFace)pair.Key).geomFace;
                    if (innerFace.Body == innerBody)
                    {
                        innerGhosts.AddRange(innerFace, pair.Value);
                    }
                }

                return innerGhosts.KeyCount > 0 && innerBody.AssignGhostSurfaces(innerGhosts);
            });
        }

        // When several inner bodies hold edges, the message of the last one is returned.
        public bool CoverByAdvanced(IDictionary<IEdge, bool> loopEdgesWithTangEnforcement, bool isTangent, IList<Pair<ITrimmedCurve, bool>> guideCurves, ITracker bodyTracker, out string message)
        {
            // The edge flags are remapped to inner edges, while the guide curves go unchanged to
            // every called body. An inner body holding none of the edges is not called and leaves
            // the message as it was.
            HybridTracker hybridTracker = WrapTracker(bodyTracker);
            string innerMessage = null;
            bool isSuccess = AnyInner(innerBody =>
            {
                Dictionary<IEdge, bool> innerEdges = loopEdgesWithTangEnforcement.Where(pair => ((HybridEdge)pair.Key).geomEdge.Body == innerBody).ToDictionary(pair => ((HybridEdge)pair.Key).geomEdge, pair => pair.Value);
                return innerEdges.Any() && innerBody.CoverByAdvanced(innerEdges, isTangent, guideCurves, hybridTracker, out innerMessage);
            });

            message = innerMessage;
            return isSuccess;
        }

        /// <summary>
        /// The attribute is marked as an error, so any call to this member fails to compile. The
        /// body throws as well.
        /// </summary>
        [Obsolete("No longer necessary since solid bodies can be incomplete", true)]
        public void ConvertToSheet()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This member and the related simplify, identify, facet, opening, fan, grille and
        /// enclosure members that follow all throw on a hybrid body.
        /// </summary>
        public IList<ISolidBody> IcepakSimplify(ITracker bodyTracker, int simplifyLevel, Matrix transform, bool cleanup, bool split, int enforceAxis, int pointsOnArc, double lengthThreshold)
        {
            throw new NotSupportedException();
        }

        public int IcepakIdentify(ITracker bodyTracker, bool searchForExtrusionWithCurvedEdges, Matrix transform, bool allowShelledBox)
        {
            throw new NotSupportedException();
        }

        public bool IcepakFacets(ITracker tracker, int facetQuality, Matrix transform, out int numNodes, out IList<double> nodes, out int numFacets, out IList<int> facets)
        {
            throw new NotSupportedException();
        }

        public IList<ISolidBody> IcepakOpening(ITracker tracker, IFace face, bool createValidIcepakOpenings)
        {
            throw new NotSupportedException();
        }

        public ISolidBody IcepakFan(ITracker tracker, IFace face1, IFace face2, Matrix face1BodyTransform, Matrix face2BodyTransform, ISolidBody otherBody, out int errorCode)
        {
            throw new NotSupportedException();
        }

        public ISolidBody IcepakGrilleFromOpenings(ITracker tracker, IList<ISolidBody> openings, int grilleType, out double freeAreaRatio)
        {
            throw new NotSupportedException();
        }

        public ISolidBody IcepakGrilleFromPolygonalSheet(ITracker tracker, IFace face, out double freeAreaRatio)
        {
            throw new NotSupportedException();
        }

        public ISolidBody IcepakEnclosure(ITracker tracker, IList<bool> thinOptions, out bool warningNeeded)
        {
            throw new NotSupportedException();
        }

        public bool IcepakEnclosureParameters(ITracker tracker, Matrix transform, out IList<bool> openSides, out IList<double> sidesThickness)
        {
            throw new NotSupportedException();
        }

        // Every inner body is shelled, each with its own pierce faces.
        public IDictionary<IFace, IFace> Shell(double offset, ICollection<IFace> pierceFaces, ITracker tracker, IModelerStatus status)
        {
            // Every inner body is shelled, even one with no pierce faces, and a null pierceFaces
            // reaches each body as null. When two inner pairs resolve to the same hybrid face, the
            // later one overwrites the earlier one.
            HybridTracker hybridTracker = WrapTracker(tracker);
            Dictionary<IFace, IFace> offsetFaces = new Dictionary<IFace, IFace>();

            foreach (ISolidBody innerBody in modelerBodies)
            {
                IDictionary<IFace, IFace> innerOffsetFaces = innerBody.Shell(offset, InnerFaces(pierceFaces, innerBody), hybridTracker, status);
                if (innerOffsetFaces != null)
                {
                    foreach (KeyValuePair<IFace, IFace> pair in innerOffsetFaces)
                    {
                        offsetFaces[HybridFace.Resolve(this, pair.Key)] = HybridFace.Resolve(this, pair.Value);
                    }
                }
            }

            return offsetFaces;
        }

        /// <summary>
        /// A pair is kept only when both faces lie in this inner body. A pair whose faces are in
        /// different inner bodies reaches no body at all.
        /// </summary>
        public bool SelectivelySplit(ICollection<Pair<IFace, IFace>> facePairs, ITracker tracker)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            return AnyInner(innerBody =>
            {
                List<Pair<IFace, IFace>> innerPairs = facePairs.Select(pair => new Pair<IFace, IFace>(((HybridFace)pair.First).geomFace, ((HybridFace)pair.Second).geomFace)).Where(pair => pair.First.Body == innerBody && pair.Second.Body == innerBody).ToList();
                return innerPairs.Any() && innerBody.SelectivelySplit(innerPairs, hybridTracker);
            });
        }

        public bool Prune(ITracker tracker)
        {
            // Every inner body is pruned, and the result is true when any of them changed.
            HybridTracker hybridTracker = WrapTracker(tracker);
            return AnyInner(innerBody => innerBody.Prune(hybridTracker));
        }

        // Passes only when every inner body passes, as IsValid.
        public bool Check(ModelerCheckLevel level, bool showWarnings, IList<CheckMessage> checkMessages)
        {
            // Every inner body is checked even after a failure, so the messages from each one are
            // added to the same list.
            return AllInner(innerBody => innerBody.Check(level, showWarnings, checkMessages));
        }

        public bool CheckEntities(ICollection<ITopology> entities, ModelerCheckLevel level, bool showWarnings, IList<CheckMessage> checkMessages)
        {
            return AllInner(innerBody =>
            {
                // Entities are mapped to inner topology and routed by their body. A body with none
                // of them counts as passing. An entity that is not hybrid is routed by its own
                // body, and it is dropped when that body is not an inner body.
                List<ITopology> innerEntities = entities.Select(Inner).Where(entity => entity.Body == innerBody).ToList();
                return !innerEntities.Any() || innerBody.CheckEntities(innerEntities, level, showWarnings, checkMessages);
            });
        }

        public bool CheckDiscontinuities(IList<IFace> errorFaces, IList<IEdge> errorEdges)
        {
            // Each inner body fills fresh lists, which are resolved and appended to the caller's
            // lists. Errors are therefore added after whatever the caller passed in.
            return AnyInner(innerBody =>
            {
                List<IFace> innerFaces = new List<IFace>();
                List<IEdge> innerEdges = new List<IEdge>();
                bool isFound = innerBody.CheckDiscontinuities(innerFaces, innerEdges);

                foreach (IFace innerFace in innerFaces)
                {
                    errorFaces.Add(HybridFace.Resolve(this, innerFace));
                }
                foreach (IEdge innerEdge in innerEdges)
                {
                    errorEdges.Add(HybridEdge.Resolve(this, innerEdge));
                }

                return isFound;
            });
        }

        public bool Repair(int repairLevel, double repairTolerance, ITracker tracker)
        {
            // Every inner body is repaired at the same level and tolerance, and the result is true
            // when any repair succeeded.
            HybridTracker hybridTracker = WrapTracker(tracker);
            return AnyInner(innerBody => innerBody.Repair(repairLevel, repairTolerance, hybridTracker));
        }

        public bool RemoveTinyEdges(double tolerance, ITracker tracker)
        {
            // Every inner body removes its own tiny edges with the same tolerance.
            HybridTracker hybridTracker = WrapTracker(tracker);
            return AnyInner(innerBody => innerBody.RemoveTinyEdges(tolerance, hybridTracker));
        }

        public bool Warp(string lawString, ITracker tracker)
        {
            // The law string goes unchanged to every inner body.
            HybridTracker hybridTracker = WrapTracker(tracker);
            return AnyInner(innerBody => innerBody.Warp(lawString, hybridTracker));
        }

        public bool Warp(ISurface surfaceToWarp, ISurface warpLawSurface, ITracker tracker)
        {
            // Both surfaces go unchanged to every inner body.
            HybridTracker hybridTracker = WrapTracker(tracker);
            return AnyInner(innerBody => innerBody.Warp(surfaceToWarp, warpLawSurface, hybridTracker));
        }

        public bool Warp(ICollection<IFace> bendFaceCopies, ICollection<IEdge> fixedEdges, ICollection<IFace> adjFaceCopies, double bendAllowance, double chordLength, ITracker tracker)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            // The bend faces decide which bodies are called. The fixed edges and adjacent faces
            // are filtered to the same body, and null stays null for them.
            return AnyInner(bendFaceCopies, (innerBody, innerFaces) => innerBody.Warp(innerFaces, InnerEdges(fixedEdges, innerBody), InnerFaces(adjFaceCopies, innerBody), bendAllowance, chordLength, hybridTracker));
        }

        public ICollection<Quadruple<IFace, Point3D[], int, int>> FindFacesToReduce(double complexity, int maxKnotNumber)
        {
            // Only the face of each entry is resolved. The points and the two counts pass through
            // as they are.
            return modelerBodies.SelectMany(innerBody => innerBody.FindFacesToReduce(complexity, maxKnotNumber)).Select(found => new Quadruple<IFace, Point3D[], int, int>(HybridFace.Resolve(this, found.First), found.Second, found.Third, found.Fourth)).ToList();
        }

        public bool ReduceFace(IFace face, ITracker tracker, double shapeValue, bool keepParameterization, int subsubDivisions)
        {
            // The face is routed to the one inner body holding it, and only that body changes.
            return InnerBody(face).ReduceFace((IFace)Inner(face), WrapTracker(tracker), shapeValue, keepParameterization, subsubDivisions);
        }

        public bool ReplaceEdgesWithTVertices(ICollection<IEdge> edgesToCollapse, double tolerance, ITracker tracker)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            // Edges are routed by body, and the tolerance goes unchanged to each called body.
            return AnyInner(edgesToCollapse, (innerBody, innerEdges) => innerBody.ReplaceEdgesWithTVertices(innerEdges, tolerance, hybridTracker));
        }

        public ISolidBody ConvertToSpline()
        {
            // Inner bodies that give null are dropped, and the result is null when all of them do.
            return CreateFrom(modelerBodies.Select(innerBody => innerBody.ConvertToSpline()).ToList());
        }

        public ICollection<ITrimmedCurve> IntersectCurve(ITrimmedCurve curve)
        {
            // Curves need no resolving, so the inner results are concatenated as they are.
            return modelerBodies.SelectMany(innerBody => innerBody.IntersectCurve(curve)).ToList();
        }

        // The face boxes are given by index into one body's faces
        public ICollection<IFace> CheckForGapFaces(double clearance, Box box, Box[] faceBoxes, ProgressTrackerTask progressTask, int stepSize, ref int counter, ref int nextStep)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// A null inner list counts as empty, and every inner body is checked. The flag is true
        /// when any of them found bad faceting.
        /// </summary>
        public bool CheckForBadFaceting(TessellationInfo tessellationInfo, out ICollection<IFace> badFaces, out ICollection<IEdge> badEdges)
        {
            List<IFace> hybridFaces = new List<IFace>();
            List<IEdge> hybridEdges = new List<IEdge>();
            bool isFound = AnyInner(innerBody =>
            {
                ICollection<IFace> innerFaces;
                ICollection<IEdge> innerEdges;
                bool innerFound = innerBody.CheckForBadFaceting(tessellationInfo, out innerFaces, out innerEdges);
                hybridFaces.AddRange((innerFaces ?? new List<IFace>()).Select(innerFace => (IFace)HybridFace.Resolve(this, innerFace)));
                hybridEdges.AddRange((innerEdges ?? new List<IEdge>()).Select(innerEdge => (IEdge)HybridEdge.Resolve(this, innerEdge)));
                return innerFound;
            });

            badFaces = hybridFaces;
            badEdges = hybridEdges;
            return isFound;
        }

        // A hybrid body is no wire (beam) body
        public ISolidBody SplitBeamAtPoints(Point3D[] splitPts)
        {
            throw new NotSupportedException();
        }

        public ICollection<IFace> GetFaces(Box box)
        {
            // Inner faces inside the box are resolved and deduplicated by ResolveAll.
            return ResolveAll(innerBody => innerBody.GetFaces(box));
        }

        public ICollection<IFace> GetNonAdjacentFaces(IFace seedFace, Box box)
        {
            // Only the inner body of the seed face is searched. Faces in other inner bodies never
            // appear in the result.
            return InnerBody(seedFace).GetNonAdjacentFaces((IFace)Inner(seedFace), box).Select(innerFace => (IFace)HybridFace.Resolve(this, innerFace)).ToList();
        }

        public IAssociation<IFace, int> CreateFaceIdentifiers()
        {
            // Face identifiers cannot be created for a hybrid body; the edge form further down
            // throws the same way.
            throw new NotSupportedException();
        }

        public bool DebugBody(DebugBodyOptions options, ITracker tracker)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            // Every inner body gets the same options, and the result is true when any of them
            // reported true.
            return AnyInner(innerBody => innerBody.DebugBody(options, hybridTracker));
        }

        public void Reverse(ITracker tracker = null)
        {
            // Every inner body is reversed. With the default null tracker, the inner bodies also
            // get null.
            HybridTracker hybridTracker = WrapTracker(tracker);
            foreach (ISolidBody innerBody in modelerBodies)
            {
                innerBody.Reverse(hybridTracker);
            }
        }

        public bool FixFaceNormals(ITracker tracker)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            // Every inner body fixes its own normals, and the result is true when any of them
            // changed.
            return AnyInner(innerBody => innerBody.FixFaceNormals(hybridTracker));
        }

        public ICollection<IBodyIntersectionResult> GetIntersections(Matrix targetTransform, ICollection<IFace> targetFaces, IBodyWithFaces toolBody, Matrix toolTransform, ICollection<IFace> toolFaces, double tolerance = 0.0)
        {
            // The intersection, slice and chop members are not supported on a hybrid body and
            // throw.
            throw new NotSupportedException();
        }

        public bool GetSliceIntersections(ISurface slicePlaneOrCyl, out IBodyIntersectionGraph intGraph)
        {
            throw new NotSupportedException();
        }

        public bool FinishChop(ICollection<IBodyIntersectionGraph> intersectionGraphs, ICollection<IFace> selectedFaces, ICollection<IEdge> selectedEdges, ITracker tracker)
        {
            throw new NotSupportedException();
        }

        public CollisionType GetCollisionType(ISolidBody toolBody)
        {
            // Both bodies are taken untransformed.
            return GetCollisionType(toolBody, Matrix.Identity, Matrix.Identity);
        }

        // The first collision found between an inner body and an inner body of the tool
        public CollisionType GetCollisionType(ISolidBody toolBody, Matrix transform, Matrix toolTransform)
        {
            // Inner bodies are tried in list order against each inner body of the tool, or against
            // the tool itself when it is not hybrid. The first result other than None is returned,
            // so the list order decides which collision is reported.
            foreach (ISolidBody innerBody in modelerBodies)
            {
                foreach (ISolidBody innerTool in InnerBodiesOf(toolBody))
                {
                    CollisionType collision = innerBody.GetCollisionType(innerTool, transform, toolTransform);
                    if (collision != CollisionType.None)
                    {
                        return collision;
                    }
                }
            }

            return CollisionType.None;
        }

        public ICollection<IImprintFaceResult> ImprintFaces(ICollection<IFace> targetFaces, IBodyWithFaces toolBody, ICollection<IFace> toolFaces, ITracker tracker)
        {
            // Face and body imprinting against another body throw. The obsolete forms below throw
            // the same way.
            throw new NotSupportedException();
        }

        public bool ImprintBodies(IBodyWithFaces toolBody, ITracker tracker)
        {
            throw new NotSupportedException();
        }

        [Obsolete("Not implemented for ACIS. Use other form of ImprintFaces instead.")]
        public ICollection<IEdgePair> ImprintFaces(ICollection<IFace> targetFaces, ICollection<IFace> toolFaces, bool imprintOnTool, ITracker tracker)
        {
            throw new NotSupportedException();
        }

        [Obsolete("Not implemented for ACIS. Use GetIntersections or ImprintFaces instead.")]
        public ICollection<IEdgePair> ImprintBody(IBodyWithFaces tool, bool imprintOnTool, ITracker tracker)
        {
            throw new NotSupportedException();
        }

        public bool ImprintWire(ISolidBody tool)
        {
            // Only inner bodies of the tool's modeler are imprinted, each with the whole tool. The
            // result is true when any of them succeeded.
            return AnyInner(innerBody => tool.Key.Modeler == innerBody.Key.Modeler && innerBody.ImprintWire(tool));
        }

        // As CapOpening with a fill sheet: only inner bodies of the tool's modeler are imprinted.
        public bool ImprintWire(ISolidBody tool, double tol, ITracker tracker)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            return AnyInner(innerBody => tool.Key.Modeler == innerBody.Key.Modeler && innerBody.ImprintWire(tool, tol, hybridTracker));
        }

        public IMultiValueDictionary<ITrimmedCurve, IEdge> ImprintCurves(IEnumerable<ITrimmedCurve> curves)
        {
            // This forwards with no faces, no tracker and no progress task, so every inner body is
            // imprinted.
            return ImprintCurves(curves, null, null, null);
        }

        public IMultiValueDictionary<ITrimmedCurve, IEdge> ImprintCurves(IEnumerable<ITrimmedCurve> curves, ICollection<IFace> facesToUse, ITracker tracker)
        {
            // This forwards with no progress task.
            return ImprintCurves(curves, facesToUse, tracker, null);
        }

        // A null facesToUse imprints on every inner body.
        public IMultiValueDictionary<ITrimmedCurve, IEdge> ImprintCurves(IEnumerable<ITrimmedCurve> curves, ICollection<IFace> facesToUse, ITracker tracker, IProgressTrackerTask progressTracker)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            MultiValueDictionary<ITrimmedCurve, IEdge> imprinted = new MultiValueDictionary<ITrimmedCurve, IEdge>();

            foreach (ISolidBody innerBody in modelerBodies)
            {
                List<IFace> innerFaces = InnerFaces(facesToUse, innerBody);
                // With a list, only bodies holding some of its faces are called. Each curve
                // gathers the resolved edges from every inner body that imprinted it.
                if (innerFaces == null || innerFaces.Any())
                {
                    IMultiValueDictionary<ITrimmedCurve, IEdge> innerImprinted = innerBody.ImprintCurves(curves, innerFaces, hybridTracker, progressTracker);
                    if (innerImprinted != null)
                    {
                        foreach (KeyValuePair<ITrimmedCurve, ICollection<IEdge>> pair in innerImprinted)
                        {
                            imprinted.AddRange(pair.Key, pair.Value.Select(innerEdge => (IEdge)HybridEdge.Resolve(this, innerEdge)));
                        }
                    }
                }
            }

            return imprinted;
        }

        public ICollection<ITrimmedCurve> GetImprintedCurves(IEnumerable<ITrimmedCurve> curves, ICollection<IFace> facesToUse)
        {
            // The filter is the same as in ImprintCurves, and the inner faces are computed again
            // for the call. Curves from all bodies are concatenated.
            return modelerBodies.Where(innerBody => facesToUse == null || InnerFaces(facesToUse, innerBody).Any()).SelectMany(innerBody => innerBody.GetImprintedCurves(curves, InnerFaces(facesToUse, innerBody))).ToList();
        }

        public bool TightenEdges(ICollection<IEdge> edges)
        {
            // Edges are routed by body, and the result is true when any called body tightened an
            // edge.
            return AnyInner(edges, (innerBody, innerEdges) => innerBody.TightenEdges(innerEdges));
        }

        [Obsolete("Not implemented for ACIS.")]
        public bool ProjectCurve(ITrimmedCurve curve, double accuracy, ITracker tracker)
        {
            // Every inner body projects the curve with the same accuracy.
            HybridTracker hybridTracker = WrapTracker(tracker);
            return AnyInner(innerBody => innerBody.ProjectCurve(curve, accuracy, hybridTracker));
        }

        // As the single-ray SelectGeometry: each ray's selections of every inner body, each inner body given only its own faces.
        public IList<IList<ISelectedGeometry>> SelectGeometry(Direction rayDirection, double rayRadius, ICollection<Point3D> rayOrigins, ICollection<IFace> faces = null, bool tightTolerance = false, double maxDist = -1.0, bool needUV = false)
        {
            // There is one result list per ray origin, and each inner body's list for ray i is
            // appended to slot i.
            List<IList<ISelectedGeometry>> geometryFound = rayOrigins.Select(origin => (IList<ISelectedGeometry>)new List<ISelectedGeometry>()).ToList();

            foreach (ISolidBody innerBody in modelerBodies)
            {
                List<IFace> innerFaces = InnerFaces(faces, innerBody);
                if (innerFaces != null && !innerFaces.Any())
                    continue;

                IList<IList<ISelectedGeometry>> selected = innerBody.SelectGeometry(rayDirection, rayRadius, rayOrigins, innerFaces, tightTolerance, maxDist, needUV);
                // The loop stops at the shorter of the two counts. Example: with three origins and
                // an inner result of two lists, only the first two slots grow.
                for (int i = 0; i < selected.Count && i < geometryFound.Count; i++)
                {
                    ((List<ISelectedGeometry>)geometryFound[i]).AddRange(selected[i]);
                }
            }

            return geometryFound;
        }

        public bool IsGeometrySelected(ILine ray, ICollection<IFace> faces, double maxDist)
        {
            // A null face list asks every body; otherwise only bodies holding some of the faces
            // are asked. Every body is called, even after a hit.
            return AnyInner(innerBody => { List<IFace> innerFaces = InnerFaces(faces, innerBody); return (innerFaces == null || innerFaces.Any()) && innerBody.IsGeometrySelected(ray, innerFaces, maxDist); });
        }

        public bool SewEdges(ICollection<IEdge> edges, double tol, ITracker tracker, bool combineFirst, bool runMultiThreaded = false, bool removeSplitVertices = false)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            // Edges are routed by body, and every flag goes unchanged to each called body.
            return AnyInner(edges, (innerBody, innerEdges) => innerBody.SewEdges(innerEdges, tol, hybridTracker, combineFirst, runMultiThreaded, removeSplitVertices));
        }

        public bool SewEdges(ICollection<KeyValuePair<IEdge, IEdge>> edgepairs, double tol, ITracker tracker, bool combineFirst, bool runMultiThreaded = false, bool removeSplitVertices = false)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            return AnyInner(innerBody =>
            {
                // A pair is kept only when both edges lie in this inner body.
                List<KeyValuePair<IEdge, IEdge>> innerPairs = edgepairs.Select(pair => new KeyValuePair<IEdge, IEdge>(((HybridEdge)pair.Key).geomEdge, ((HybridEdge)pair.Value).geomEdge)).Where(pair => pair.Key.Body == innerBody && pair.Value.Body == innerBody).ToList();
                return innerPairs.Any() && innerBody.SewEdges(innerPairs, tol, hybridTracker, combineFirst, runMultiThreaded, removeSplitVertices);
            });
        }

        public ICollection<IList<IEdge>> GetLaminarEdgeChains()
        {
            // Chains stay per inner body, so a chain is never joined with one from another inner
            // body.
            return modelerBodies.SelectMany(innerBody => innerBody.GetLaminarEdgeChains()).Select(chain => (IList<IEdge>)chain.Select(innerEdge => (IEdge)HybridEdge.Resolve(this, innerEdge)).ToList()).ToList();
        }

        public ICollection<IEdge> GetLaminarEdges()
        {
            // The laminar edges of all inner bodies are resolved and deduplicated by ResolveAll.
            return ResolveAll(innerBody => innerBody.GetLaminarEdges());
        }

        public ICollection<ICollection<IFace>> GetInnerFaces()
        {
            // Each inner face group is resolved on its own, and groups from different inner bodies
            // are never merged.
            return modelerBodies.SelectMany(innerBody => innerBody.GetInnerFaces()).Select(faces => (ICollection<IFace>)faces.Select(innerFace => (IFace)HybridFace.Resolve(this, innerFace)).ToList()).ToList();
        }

        public bool Extend(ICollection<IEdge> edges, double distance, ICollection<IEdge> outEdges = null, ITracker tracker = null)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            // New edges go through AddResolved, so outEdges receives hybrid edges from each called
            // body.
            return AnyInner(edges, (innerBody, innerEdges) => AddResolved(outEdges, innerOutEdges => innerBody.Extend(innerEdges, distance, innerOutEdges, hybridTracker)));
        }

        public bool Extend(ICollection<IEdge> edges, double distance, SheetExtendOptions options, ICollection<IEdge> outEdges = null, ITracker tracker = null)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            // This works like the form above, with the sheet extend options passed through.
            return AnyInner(edges, (innerBody, innerEdges) => AddResolved(outEdges, innerOutEdges => innerBody.Extend(innerEdges, distance, options, innerOutEdges, hybridTracker)));
        }

        // Runs the call with a list for its inner out edges, then adds them resolved to outEdges (if given)
        private bool AddResolved(ICollection<IEdge> outEdges, Func<ICollection<IEdge>, bool> call)
        {
            // With no outEdges, the inner call gets null as well and is not asked to report edges.
            List<IEdge> innerOutEdges = outEdges == null ? null : new List<IEdge>();
            bool isSuccess = call(innerOutEdges);

            if (outEdges != null)
            {
                foreach (IEdge innerEdge in innerOutEdges)
                {
                    outEdges.Add(HybridEdge.Resolve(this, innerEdge));
                }
            }

            return isSuccess;
        }

        // The inner loops of the given hybrid loops that lie in the inner body
        private static List<IList<IEdge>> InnerLoops(IEnumerable<IList<IEdge>> loops, ISolidBody innerBody)
        {
            // Loops with no edge in the body are dropped, so the positions of the loops no longer
            // match the input.
            return loops.Select(loop => (IList<IEdge>)InnerEdges(loop, innerBody)).Where(loop => loop.Any()).ToList();
        }

        public bool ExtendEdgesUpToBox(ICollection<IList<IEdge>> laminarLoops, Box pastBox, ITracker tracker, out ICollection<IFace> newPlanarFaces)
        {
            // innerFaces stays null when the body is skipped, and null counts as no faces.
            HybridTracker hybridTracker = WrapTracker(tracker);
            List<IFace> hybridFaces = new List<IFace>();
            bool isSuccess = AnyInner(innerBody =>
            {
                List<IList<IEdge>> innerLoops = InnerLoops(laminarLoops, innerBody);
                ICollection<IFace> innerFaces = null;
                bool innerSuccess = innerLoops.Any() && innerBody.ExtendEdgesUpToBox(innerLoops, pastBox, hybridTracker, out innerFaces);
                hybridFaces.AddRange((innerFaces ?? new List<IFace>()).Select(innerFace => (IFace)HybridFace.Resolve(this, innerFace)));
                return innerSuccess;
            });

            newPlanarFaces = hybridFaces;
            return isSuccess;
        }

        public bool ExtendLaminarLoops(ICollection<IList<IEdge>> laminarLoops, double extendDistance, SheetExtendOptions extendOptions, ITracker tracker)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            // Loops are filtered to each body's edges, and only bodies with at least one loop are
            // extended.
            return AnyInner(innerBody => { List<IList<IEdge>> innerLoops = InnerLoops(laminarLoops, innerBody); return innerLoops.Any() && innerBody.ExtendLaminarLoops(innerLoops, extendDistance, extendOptions, hybridTracker); });
        }

        public bool CombineLaminarLoops(IList<IEdge> loopOne, IList<IEdge> loopTwo, ITracker tracker)
        {
            // The inner body is taken from the first edge of loopOne. Edges of either loop outside
            // that body are filtered away.
            ISolidBody innerBody = InnerBody(loopOne.First());
            return innerBody.CombineLaminarLoops(InnerEdges(loopOne, innerBody), InnerEdges(loopTwo, innerBody), WrapTracker(tracker));
        }

        public bool SimplifyFaceSurface(IFace targetFace, SimplifySurfaceOptions simpOptions, out SimplifySurfaceResults simpResults)
        {
            // The face is routed to the inner body holding it, and the results come straight from
            // that body.
            return InnerBody(targetFace).SimplifyFaceSurface((IFace)Inner(targetFace), simpOptions, out simpResults);
        }

        public bool ReplaceFaceSurface(IFace targetFace, ReplaceFaceOptions options, ITracker tracker)
        {
            // The face is routed to its inner body, with the tracker wrapped.
            return InnerBody(targetFace).ReplaceFaceSurface((IFace)Inner(targetFace), options, WrapTracker(tracker));
        }

        public bool SimplifyFaceSurfaceModeler(IFace targetFace, ITracker tracker, double tol)
        {
            // The face is routed to its inner body, with the tolerance passed through.
            return InnerBody(targetFace).SimplifyFaceSurfaceModeler((IFace)Inner(targetFace), WrapTracker(tracker), tol);
        }

        public bool MakeFaceNormalConsistentWithSurface()
        {
            // Every inner body is asked, and the result is true when any of them changed.
            return AnyInner(innerBody => innerBody.MakeFaceNormalConsistentWithSurface());
        }

        public bool ReplaceEdgeGeometry(ICollection<IEdgeGeometry> edgeGeometries, ITracker tracker)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            return AnyInner(innerBody =>
            {
                // Edge geometries are picked and wrapped as in ReplaceFaceGeometry, so each inner
                // body sees its own edges.
                List<IEdgeGeometry> innerEdgeGeometries = edgeGeometries.Where(edgeGeom => ((HybridEdge)edgeGeom.Edge).geomEdge.Body == innerBody).Select(edgeGeom => (IEdgeGeometry)new HybridEdgeGeometry(edgeGeom)).ToList();
                return innerEdgeGeometries.Any() && innerBody.ReplaceEdgeGeometry(innerEdgeGeometries, hybridTracker);
            });
        }

        public bool TransformFaces(ICollection<IFace> facesToTransform, Matrix matrix, RepairOptions transformOptions, ITracker tracker, IModelerStatus status)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            // Faces are routed by body, and the same matrix goes to each called body.
            return AnyInner(facesToTransform, (innerBody, innerFaces) => innerBody.TransformFaces(innerFaces, matrix, transformOptions, hybridTracker, status));
        }

        // Each loop goes with its concavity to the inner body that holds it.
        public bool ExtendEdgesUptoBody(ICollection<IList<IEdge>> laminarLoops, ICollection<bool> laminarLoopConcavities, ExtendFacesetType extendType, IList<ICollection<IEdge>> resultLaminarLoops, ITracker tracker)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            return AnyInner(innerBody =>
            {
                List<IList<IEdge>> innerLoops = new List<IList<IEdge>>();
                List<bool> innerConcavities = new List<bool>();
                // Zip pairs each loop with its concavity by position and stops at the shorter
                // input. Loops with no edges in this body are dropped together with their
                // concavity, so the two inner lists stay aligned.
                foreach (var loop in laminarLoops.Zip(laminarLoopConcavities, (edges, concavity) => new { Edges = InnerEdges(edges, innerBody), Concavity = concavity }).Where(loop => loop.Edges.Any()))
                {
                    innerLoops.Add(loop.Edges);
                    innerConcavities.Add(loop.Concavity);
                }

                List<ICollection<IEdge>> innerResultLoops = new List<ICollection<IEdge>>();
                bool innerSuccess = innerLoops.Any() && innerBody.ExtendEdgesUptoBody(innerLoops, innerConcavities, extendType, innerResultLoops, hybridTracker);
                foreach (ICollection<IEdge> innerLoop in innerResultLoops)
                {
                    // resultLaminarLoops may be null, in which case the results are not reported.
                    resultLaminarLoops?.Add(innerLoop.Select(innerEdge => (IEdge)HybridEdge.Resolve(this, innerEdge)).ToList());
                }

                return innerSuccess;
            });
        }

        // As DeleteFilletFaces: any inner failure gives null.
        public IMultiValueDictionary<IFace, IEdge> DeleteFilletFaces2(ICollection<IFace> fillets, RemoveFilletOptions rfo, ITracker tracker, IModelerStatus status, IMultiValueDictionary<IFace, IEdge> capInfo)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            MultiValueDictionary<IFace, IEdge> collectCapInfo = new MultiValueDictionary<IFace, IEdge>();

            foreach (ISolidBody innerBody in modelerBodies)
            {
                List<IFace> innerFillets = InnerFaces(fillets, innerBody);
                if (innerFillets.Any())
                {
                    // Cap info is filtered to this body's faces, with the edges of each face
                    // filtered to this body too. Null cap info stays null.
                    MultiValueDictionary<IFace, IEdge> innerCapInfo = null;
                    if (capInfo != null)
                    {
                        innerCapInfo = new MultiValueDictionary<IFace, IEdge>();
                        foreach (KeyValuePair<IFace, ICollection<IEdge>> pair in capInfo)
                        {
                            if (((HybridFace)pair.Key).geomFace.Body == innerBody)
                            {
                                innerCapInfo.AddRange(((HybridFace)pair.Key).geomFace, InnerEdges(pair.Value, innerBody));
                            }
                        }
                    }

                    // A null result from any inner body ends the whole call at once with null.
                    IMultiValueDictionary<IFace, IEdge> result = innerBody.DeleteFilletFaces2(innerFillets, rfo, hybridTracker, status, innerCapInfo);
                    if (result == null)
                    {
                        return null;
                    }

                    foreach (KeyValuePair<IFace, ICollection<IEdge>> pair in result)
                    {
                        collectCapInfo.AddRange(HybridFace.Resolve(this, pair.Key), pair.Value.Select(edge => (IEdge)HybridEdge.Resolve(this, edge)));
                    }
                }
            }

            return collectCapInfo;
        }

        public bool MakeSolidFromFaces(ICollection<IFace> faceList, ITracker tracker)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            // Faces are routed by body, and the result is true when any called body built a solid.
            return AnyInner(faceList, (innerBody, innerFaces) => innerBody.MakeSolidFromFaces(innerFaces, hybridTracker));
        }

        public BodyVolume FaceEncloseVolume(IFace seedFace, bool seedForward, bool fixFaceSideUse)
        {
            // The seed face is routed to its inner body, so the volume is computed within that
            // body only.
            return InnerBody(seedFace).FaceEncloseVolume((IFace)Inner(seedFace), seedForward, fixFaceSideUse);
        }

        public bool RepairSelfIntersections(ICollection<IFace> faces, ITracker tracker)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            // Faces are routed by body, and each called body repairs only its own faces.
            return AnyInner(faces, (innerBody, innerFaces) => innerBody.RepairSelfIntersections(innerFaces, hybridTracker));
        }

        public void OffsetByThicken(double distance, ITracker tracker, IModelerStatus status)
        {
            // Every inner body is thickened by the same distance, and nothing is reported back.
            HybridTracker hybridTracker = WrapTracker(tracker);
            foreach (ISolidBody innerBody in modelerBodies)
            {
                innerBody.OffsetByThicken(distance, hybridTracker, status);
            }
        }

        public bool Offset(double offset, bool allowNonManifold, ITracker tracker, IModelerStatus status)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            // Every inner body is offset by the same amount, and the result is true when any of
            // them succeeded.
            return AnyInner(innerBody => innerBody.Offset(offset, allowNonManifold, hybridTracker, status));
        }

        public bool TaperFaces(ICollection<IFace> faces, IPlane partingPlane, double taperAngle, ITracker tracker)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            // Faces are routed by body, and the plane and angle go unchanged to each called body.
            return AnyInner(faces, (innerBody, innerFaces) => innerBody.TaperFaces(innerFaces, partingPlane, taperAngle, hybridTracker));
        }

        public bool EdgeTaperFaces(ICollection<KeyValuePair<IFace, IEdge>> faceEdges, Direction taperDirection, double taperAngle, ITracker tracker)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            return AnyInner(innerBody =>
            {
                // Pairs are routed by the body of the face only. The edge is mapped but not
                // checked against that body.
                List<KeyValuePair<IFace, IEdge>> innerFaceEdges = faceEdges.Select(pair => new KeyValuePair<IFace, IEdge>(((HybridFace)pair.Key).geomFace, ((HybridEdge)pair.Value).geomEdge)).Where(pair => pair.Key.Body == innerBody).ToList();
                return innerFaceEdges.Any() && innerBody.EdgeTaperFaces(innerFaceEdges, taperDirection, taperAngle, hybridTracker);
            });
        }

        public bool ShadowTaperFaces(ICollection<IFace> faces, Direction taperDirection, double taperAngle, ITracker tracker)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            // Faces are routed by body, and the direction and angle go unchanged to each called
            // body.
            return AnyInner(faces, (innerBody, innerFaces) => innerBody.ShadowTaperFaces(innerFaces, taperDirection, taperAngle, hybridTracker));
        }

        public bool Thicken(double distance, bool bothSides, ITracker tracker, IModelerStatus status, bool checkRemoteFaceFaceIntersections = true, bool checkResult = true)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            // Every inner body is thickened with the same flags.
            return AnyInner(innerBody => innerBody.Thicken(distance, bothSides, hybridTracker, status, checkRemoteFaceFaceIntersections, checkResult));
        }

        public bool Thicken(double distance, ThickenOptions options = null, ITracker tracker = null, IModelerStatus status = null, ThickenErrorInfo errorInfo = null)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            // Every inner body gets the same options, status and error info object.
            return AnyInner(innerBody => innerBody.Thicken(distance, options, hybridTracker, status, errorInfo));
        }

        public IWireRendering GetWireRendering(RenderingMode renderingMode, Matrix transform, Visibility? visibility)
        {
            // Wire rendering is not available for a hybrid body.
            throw new NotSupportedException();
        }

        // As GetFacetRendering: each inner body renders its own faces, keyed by hybrid face.
        public IBodyRendering GetFacetRendering(TessellationInfo bodyTessInfo, IEnumerable<KeyValuePair<IFace, TessellationInfo>> tessellationInfo)
        {
            HybridBodyRendering resultRenderings = new HybridBodyRendering();

            foreach (ISolidBody innerBody in modelerBodies)
            {
                // Unlike the face-list form, every inner body renders here. A null
                // tessellationInfo reaches each body as null.
                List<KeyValuePair<IFace, TessellationInfo>> innerInfo = tessellationInfo?.Select(pair => new KeyValuePair<IFace, TessellationInfo>(((HybridFace)pair.Key).geomFace, pair.Value)).Where(pair => pair.Key.Body == innerBody).ToList();
                foreach (KeyValuePair<IFace, IFaceRendering> innerFaceRendering in innerBody.GetFacetRendering(bodyTessInfo, innerInfo).FaceRendering)
                {
                    resultRenderings.AddFaceRendering(HybridFace.Resolve(this, innerFaceRendering.Key), innerFaceRendering.Value, innerFaceRendering.Key.Key.Modeler);
                }
            }

            return resultRenderings;
        }

        public IBodyRendering GetFacetRenderingWithText(IEnumerable<KeyValuePair<IFace, IList<IList<ISolidBody>>>> faceToText, Dictionary<IFace, Pair<bool, ICollection<ITrimmedCurve>>> creases, TessellationInfo tessellationInfo)
        {
            // Rendering with text is not available for a hybrid body.
            throw new NotSupportedException();
        }

        public void RepairEdges(ICollection<IEdge> edges)
        {
            // The lambda returns true only to fit AnyInner, and the result is discarded.
            AnyInner(edges, (innerBody, innerEdges) => { innerBody.RepairEdges(innerEdges); return true; });
        }

        // The facet body holds one mesh
        public bool GetGlobalMesh(IFacetBody fb, TessellationInfo tessellationInfo)
        {
            throw new NotSupportedException();
        }

        public bool RepairFins(ICollection<IFace> faces, ITracker tracker)
        {
            // Faces are routed by body, and each called body repairs only its own faces.
            HybridTracker hybridTracker = WrapTracker(tracker);
            return AnyInner(faces, (innerBody, innerFaces) => innerBody.RepairFins(innerFaces, hybridTracker));
        }

        public bool SimplifyEdgeCurves(ITracker tracker)
        {
            // Every inner body simplifies its own edge curves.
            HybridTracker hybridTracker = WrapTracker(tracker);
            return AnyInner(innerBody => innerBody.SimplifyEdgeCurves(hybridTracker));
        }

        public bool DeleteEdges(ICollection<IEdge> edges, ITracker tracker)
        {
            // Edges are routed by body, and the result is true when any called body deleted edges.
            HybridTracker hybridTracker = WrapTracker(tracker);
            return AnyInner(edges, (innerBody, innerEdges) => innerBody.DeleteEdges(innerEdges, hybridTracker));
        }

        // The inner blended edges resolved as in BlendEdges (contributing faces are not tracked)
        private IEnumerable<IBlendedEdge> ResolveBlended(IEnumerable<IBlendedEdge> innerBlendedEdges)
        {
            return innerBlendedEdges.Select(newEdge => (IBlendedEdge)new BlendedEdge(newEdge.Face == null ? null : HybridFace.Resolve(this, newEdge.Face), newEdge.Edge == null ? null : HybridEdge.Resolve(this, newEdge.Edge), null));
        }

        public ICollection<IBlendedEdge> VertexBlendEdges(ICollection<IEdge> edges, double radius, ITracker tracker)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            // The results of each inner body holding edges are resolved and concatenated.
            return modelerBodies.Select(innerBody => InnerEdges(edges, innerBody)).Where(innerEdges => innerEdges.Any()).SelectMany(innerEdges => ResolveBlended(((ISolidBody)innerEdges[0].Body).VertexBlendEdges(innerEdges, radius, hybridTracker))).ToList();
        }

        // As BlendEdges: each detail keeps the edges and chamfer stops of the inner body.
        public ICollection<IBlendedEdge> ChamferEdges(ICollection<IBlendDetails> details, ITracker tracker)
        {
            // The tracker goes through WrapTracker here, unlike BlendEdges, so a null tracker
            // reaches the inner bodies as null.
            HybridTracker hybridTracker = WrapTracker(tracker);
            List<IBlendedEdge> newEdges = new List<IBlendedEdge>();

            foreach (ISolidBody innerBody in modelerBodies)
            {
                List<IBlendDetails> newDetails = new List<IBlendDetails>();
                foreach (IBlendDetails detail in details)
                {
                    MultiValueDictionary<IEdge, IChamferStop> innerChamferToStop = null;
                    if (detail.EdgeToChamferStops != null)
                    {
                        innerChamferToStop = new MultiValueDictionary<IEdge, IChamferStop>();
                        foreach (KeyValuePair<IEdge, ICollection<IChamferStop>> pair in detail.EdgeToChamferStops.Where(pair => ((HybridEdge)pair.Key).geomEdge.Body == innerBody))
                        {
                            innerChamferToStop.AddRange(((HybridEdge)pair.Key).geomEdge, pair.Value);
                        }
                    }

                    List<IEdge> innerEdges = InnerEdges(detail.Edges, innerBody);
                    if (innerEdges.Any())
                    {
                        newDetails.Add(new BlendDetails(innerEdges, detail.LeftDistance, detail.RightDistance, innerChamferToStop));
                    }
                }

                if (newDetails.Any())
                {
                    newEdges.AddRange(ResolveBlended(innerBody.ChamferEdges(newDetails, hybridTracker)));
                }
            }

            return newEdges;
        }

        public ICollection<IFace> BlendFaces(ICollection<IFace> supports1, ICollection<IFace> supports2, double radius, EdgeConvexity convexity, Point3D? helpPos, ITracker tracker)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            // A body is called only when it holds faces of both support sets. The null returned
            // for other bodies counts as empty in ResolveAll.
            return ResolveAll(innerBody => InnerFaces(supports1, innerBody).Any() && InnerFaces(supports2, innerBody).Any() ? innerBody.BlendFaces(InnerFaces(supports1, innerBody), InnerFaces(supports2, innerBody), radius, convexity, helpPos, hybridTracker) : null);
        }

        public ICollection<IFace> ApplyEntityEntityBlend(ITopology ent1, ITopology ent2, double radius, Point3D? helpPnt, ITracker tracker)
        {
            // The call is routed to the body of the first entity. The second entity is mapped to
            // inner topology but not checked against that body.
            return InnerBody(ent1).ApplyEntityEntityBlend(Inner(ent1), Inner(ent2), radius, helpPnt, WrapTracker(tracker)).Select(innerFace => (IFace)HybridFace.Resolve(this, innerFace)).ToList();
        }

        // Each face goes with its sense to the inner body that holds it.
        public bool FacesContainPoint(Point3D point, IList<IFace> facesList, IList<int> facesSense)
        {
            return AnyInner(innerBody =>
            {
                // Zip pairs each face with its sense by position. Pairs whose face lies in another
                // body are dropped, keeping faces and senses aligned.
                var innerFaces = facesList.Zip(facesSense, (face, sense) => new { Face = ((HybridFace)face).geomFace, Sense = sense }).Where(pair => pair.Face.Body == innerBody).ToList();
                return innerFaces.Any() && innerBody.FacesContainPoint(point, innerFaces.Select(pair => pair.Face).ToList(), innerFaces.Select(pair => pair.Sense).ToList());
            });
        }

        public bool Tolerize(ITracker tracker)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            // Every inner body is asked, and the result is true when any of them changed.
            return AnyInner(innerBody => innerBody.Tolerize(hybridTracker));
        }

        public bool MoveSeams(ITracker tracker)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            // Every inner body moves its own seams.
            return AnyInner(innerBody => innerBody.MoveSeams(hybridTracker));
        }

        public IList<IList<IFace>> PatternFaces(IList<IFace> faces, IList<Matrix> transforms, int seedIndex, ITracker tracker)
        {
            // The inner body comes from the first face. Every face is mapped with Inner without
            // checking its body.
            return ResolvePattern(InnerBody(faces.First()).PatternFaces(faces.Select(face => (IFace)Inner(face)).ToList(), transforms, seedIndex, WrapTracker(tracker)));
        }

        public IList<IList<IFace>> PatternFaces(IList<IFace> faces, IList<Matrix> transforms, int seedIndex, bool bPatternFacesConnected, ITracker tracker)
        {
            // This works like the form above, with the connected flag passed through.
            return ResolvePattern(InnerBody(faces.First()).PatternFaces(faces.Select(face => (IFace)Inner(face)).ToList(), transforms, seedIndex, bPatternFacesConnected, WrapTracker(tracker)));
        }

        // The inner faces of each pattern instance resolved to hybrid faces
        private IList<IList<IFace>> ResolvePattern(IList<IList<IFace>> innerPattern)
        {
            // A null pattern stays null. Each instance keeps its position and its face order.
            return innerPattern?.Select(instance => (IList<IFace>)instance.Select(innerFace => (IFace)HybridFace.Resolve(this, innerFace)).ToList()).ToList();
        }

        public ICollection<IEdge> GetEdges(Box box)
        {
            // The edges of all inner bodies inside the box are resolved and deduplicated.
            return ResolveAll(innerBody => innerBody.GetEdges(box));
        }

        public IAssociation<IEdge, int> CreateEdgeIdentifiers()
        {
            // Edge identifiers cannot be created for a hybrid body.
            throw new NotSupportedException();
        }

        public void SetEdgesMergeAttribute(ICollection<IEdge> edges, bool merge)
        {
            // As with RepairEdges, the true returned by the lambda only fits AnyInner.
            AnyInner(edges, (innerBody, innerEdges) => { innerBody.SetEdgesMergeAttribute(innerEdges, merge); return true; });
        }

        public void DeleteMergeableVertices(ITracker tracker)
        {
            // Every inner body deletes its own mergeable vertices.
            HybridTracker hybridTracker = WrapTracker(tracker);
            foreach (ISolidBody innerBody in modelerBodies)
            {
                innerBody.DeleteMergeableVertices(hybridTracker);
            }
        }

        public void DeleteMergeableVertices(ICollection<IVertex> vertices, ITracker tracker)
        {
            // The vertices must not be null, since InnerVertices does not accept null.
            HybridTracker hybridTracker = WrapTracker(tracker);
            foreach (ISolidBody innerBody in modelerBodies)
            {
                List<IVertex> innerVertices = InnerVertices(vertices, innerBody);
                if (innerVertices.Any())
                {
                    innerBody.DeleteMergeableVertices(innerVertices, hybridTracker);
                }
            }
        }

        public void SetVerticesMergeAttribute(ICollection<IVertex> vertices, bool merge)
        {
            // Only inner bodies holding some of the vertices are changed.
            foreach (ISolidBody innerBody in modelerBodies)
            {
                List<IVertex> innerVertices = InnerVertices(vertices, innerBody);
                if (innerVertices.Any())
                {
                    innerBody.SetVerticesMergeAttribute(innerVertices, merge);
                }
            }
        }

        // The nearest projection over the inner bodies
        public Point3D ProjectPoint(Point3D point, out ITopology topy)
        {
            // The search starts from the input point with no topology. An inner projection
            // replaces the best only when it is strictly nearer, so the first of equally near
            // bodies wins. Example: squared distances of 4 and then 1 pick the second body. With
            // no inner bodies, the input point and a null topology come back.
            Point3D nearest = point;
            ITopology nearestTopology = null;
            double nearestDistance = double.MaxValue;

            foreach (ISolidBody innerBody in modelerBodies)
            {
                ITopology innerTopology;
                Point3D projected = innerBody.ProjectPoint(point, out innerTopology);
                double distance = Point3D.GetDistanceSquaredOfTwoPoints(point, projected);
                if (distance < nearestDistance)
                {
                    nearest = projected;
                    nearestTopology = innerTopology;
                    nearestDistance = distance;
                }
            }

            // The topology is resolved to hybrid topology. Topology that is not a face, edge or
            // vertex gives null.
            topy = nearestTopology == null ? null : ResolveInner(nearestTopology);
            return nearest;
        }

        Point3D ISpatial.ProjectPoint(Point3D point)
        {
            ITopology topy;
            // The topology is discarded, and the point is the nearest one over all inner bodies.
            return ProjectPoint(point, out topy);
        }

        public bool ContainsPoint(Point3D point)
        {
            // The result is true when any inner body contains the point. Every body is asked.
            return AnyInner(innerBody => innerBody.ContainsPoint(point));
        }

        public void Scale(NonUniformScale scale, ITracker tracker)
        {
            // Every inner body is scaled the same way.
            HybridTracker hybridTracker = WrapTracker(tracker);
            foreach (ISolidBody innerBody in modelerBodies)
            {
                innerBody.Scale(scale, hybridTracker);
            }
        }

        public void MirrorInPlace(IPlane plane, ITracker tracker)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            // Every inner body is mirrored in the same plane, and the body keeps its key.
            foreach (ISolidBody innerBody in modelerBodies)
            {
                innerBody.MirrorInPlace(plane, hybridTracker);
            }
        }

        public void DeleteMergeableTopology(ITracker tracker)
        {
            // Every inner body deletes its own mergeable topology.
            HybridTracker hybridTracker = WrapTracker(tracker);
            foreach (ISolidBody innerBody in modelerBodies)
            {
                innerBody.DeleteMergeableTopology(hybridTracker);
            }
        }

        // Read from the first inner body, written to all, as the attributes
        public int RGB
        {
            // FirstOrDefault gives 0 when there are no inner bodies.
            get { return modelerBodies.Select(innerBody => innerBody.RGB).FirstOrDefault(); }
            // The same colour is written to every inner body.
            set { modelerBodies.ForEach(innerBody => innerBody.RGB = value); }
        }

        // Read from the first inner body, written to all, as the attributes
        public double Transparency
        {
            // The value is read from the first inner body, and it is 0 when there are none.
            get { return modelerBodies.Select(innerBody => innerBody.Transparency).FirstOrDefault(); }
            // The same transparency is written to every inner body.
            set { modelerBodies.ForEach(innerBody => innerBody.Transparency = value); }
        }

        public Box GetExactCostlyBoundingBox(Matrix trans)
        {
            // The box is built like GetBoundingBox, using the exact boxes of the inner bodies.
            Box body = Box.Empty;

            foreach (ISolidBody innerBody in modelerBodies)
            {
                body = body + innerBody.GetExactCostlyBoundingBox(trans);
            }

            return body;
        }

        public bool DoubleOut(out double x)
        {
            // This is not available for a hybrid body.
            throw new NotSupportedException();
        }

        // Inner bodies may overlap (a sub-d body and its CAD partners), so their properties do not add up
        public bool TryGetMassProperties(out double volumeOrArea, out Point3D centerOfMass, bool doAxes, out IList<Pair<double, Direction>> principalMomentsAndAxes, out double relAccy)
        {
            throw new NotSupportedException();
        }

        public bool JournalMassProperties(string journalName)
        {
            // Journalling mass properties is not available for the same reason as
            // TryGetMassProperties.
            throw new NotSupportedException();
        }

        // The first inner body's properties, as GetAttribute
        public IList<Triple<string, string, string>> GetMaterialProperties()
        {
            // The first non-null list wins, and the result is null when no inner body has one.
            return modelerBodies.Select(innerBody => innerBody.GetMaterialProperties()).FirstOrDefault(properties => properties != null);
        }

        public void SetMaterialProperties(IList<Triple<string, string, string>> materialProperties)
        {
            // Every inner body gets the same list instance.
            modelerBodies.ForEach(innerBody => innerBody.SetMaterialProperties(materialProperties));
        }

        public bool QAPreciseFacetCount(out int count)
        {
            int total = 0;
            // Counts are summed over all inner bodies, and a failing body's count is still added.
            // Success requires every body to succeed. Example: 120 and 30 facets give 150.
            bool isSuccess = AllInner(innerBody => { int innerCount; bool innerSuccess = innerBody.QAPreciseFacetCount(out innerCount); total += innerCount; return innerSuccess; });
            count = total;
            return isSuccess;
        }

        public bool QASurfaceControlPointCount(out int count)
        {
            int total = 0;
            // Counts are summed the same way as facets.
            bool isSuccess = AllInner(innerBody => { int innerCount; bool innerSuccess = innerBody.QASurfaceControlPointCount(out innerCount); total += innerCount; return innerSuccess; });
            count = total;
            return isSuccess;
        }

        // Medians of the inner bodies do not give the median of the whole
        public bool QAMedianEdgeTol(out double medianTol, out double maxTol)
        {
            throw new NotSupportedException();
        }

        public bool QAVertexTolMaxAndMedian(out double maxTol, out double medianTol)
        {
            // The maximum and median of the vertex tolerances throw, like the edge medians.
            throw new NotSupportedException();
        }

        /// <summary>
        /// The median dihedral angle throws as well.
        /// </summary>
        public bool QAMedianEdgeDihedralAngleDeg(out double ang)
        {
            throw new NotSupportedException();
        }

        public bool QACheckFaces(int level, out ICollection<IFace> badFaces)
        {
            List<IFace> hybridFaces = new List<IFace>();
            // Every inner body is checked, and its bad faces are resolved into one list. Success
            // requires every body to pass.
            bool isSuccess = AllInner(innerBody =>
            {
                ICollection<IFace> innerFaces;
                bool innerSuccess = innerBody.QACheckFaces(level, out innerFaces);
                hybridFaces.AddRange((innerFaces ?? new List<IFace>()).Select(innerFace => (IFace)HybridFace.Resolve(this, innerFace)));
                return innerSuccess;
            });

            badFaces = hybridFaces;
            return isSuccess;
        }

        public bool QueryEdgesWithBigDihedralAngle(double angTolDegrees, out ICollection<IEdge> edges)
        {
            List<IEdge> hybridEdges = new List<IEdge>();
            // The edges of every inner body are gathered, and the flag is true when any body found
            // some.
            bool isFound = AnyInner(innerBody =>
            {
                ICollection<IEdge> innerEdges;
                bool innerFound = innerBody.QueryEdgesWithBigDihedralAngle(angTolDegrees, out innerEdges);
                hybridEdges.AddRange((innerEdges ?? new List<IEdge>()).Select(innerEdge => (IEdge)HybridEdge.Resolve(this, innerEdge)));
                return innerFound;
            });

            edges = hybridEdges;
            return isFound;
        }

        public bool QueryEdgesWithBigGap(double gapTol, out ICollection<IEdge> edges, out IList<double> gaps)
        {
            List<IEdge> hybridEdges = new List<IEdge>();
            List<double> hybridGaps = new List<double>();
            // Edges and gaps are appended side by side per body. Index i of gaps belongs to edge i
            // as long as each inner body returns them aligned.
            bool isFound = AnyInner(innerBody =>
            {
                ICollection<IEdge> innerEdges;
                IList<double> innerGaps;
                bool innerFound = innerBody.QueryEdgesWithBigGap(gapTol, out innerEdges, out innerGaps);
                hybridEdges.AddRange((innerEdges ?? new List<IEdge>()).Select(innerEdge => (IEdge)HybridEdge.Resolve(this, innerEdge)));
                hybridGaps.AddRange(innerGaps ?? new List<double>());
                return innerFound;
            });

            edges = hybridEdges;
            gaps = hybridGaps;
            return isFound;
        }

        // The type of the first inner body
        [Obsolete("Use interface type instead")]
        public BodyType Type
        {
            // This needs at least one inner body, since First throws on an empty list.
            get { return modelerBodies.First().Type; }
        }

        public ITopologyExtreme GetExtreme(IFrame frame)
        {
            // Extremes are not available for a hybrid body.
            throw new NotSupportedException();
        }

        // Prefixed as for hybrid edges, with the text of every inner body
        public string DebugToString()
        {
            // Example: two inner bodies whose texts are A and B give "Hybrid Body: A, B".
            return "Hybrid Body: " + string.Join(", ", modelerBodies.Select(innerBody => innerBody.DebugToString()));
        }

        public void DebugWrite()
        {
            // Each inner body writes its own debug output in list order.
            foreach (ISolidBody innerBody in modelerBodies)
            {
                innerBody.DebugWrite();
            }
        }

        /// <summary>
        /// A named delegate is needed because the inner call has an out parameter, which Func
        /// cannot express.
        /// </summary>
        private delegate bool InnerExtremePoint(ISolidBody innerBody, out Point3D point);

        // The most extreme of the inner bodies' extreme points: furthest along dir1, then dir2, then dir3
        private bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, InnerExtremePoint innerExtremePoint, out Point3D extremePoint)
        {
            bool isFound = false;
            extremePoint = default(Point3D);

            foreach (ISolidBody innerBody in modelerBodies)
            {
                Point3D point;
                if (innerExtremePoint(innerBody, out point))
                {
                    // The offset from the current best is measured along dir1. When that is zero
                    // within accuracy, dir2 decides, and then dir3. Example: best at (0,0,0),
                    // candidate at (0,5,0), dir1 along X and dir2 along Y: the X offset is 0 and
                    // the Y offset is 5, so the candidate wins.
                    Vector offset = point - extremePoint;
                    double along = Vector.Dot(offset, dir1);
                    if (Accuracy.LengthIsZero(along))
                        along = Vector.Dot(offset, dir2);
                    if (Accuracy.LengthIsZero(along))
                        along = Vector.Dot(offset, dir3);

                    // The first point found is taken without comparison. Later points replace it
                    // only when they lie further out by more than LengthAccuracy.
                    if (!isFound || along > Accuracy.LengthAccuracy)
                    {
                        extremePoint = point;
                        isFound = true;
                    }
                }
            }

            return isFound;
        }

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            // The lambda hands the same three directions to each inner body.
            return TryGetExtremePoint(dir1, dir2, dir3, (ISolidBody innerBody, out Point3D point) => innerBody.TryGetExtremePoint(dir1, dir2, dir3, out point), out extremePoint);
        }

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            // This works like the form above, with the modeler behaviour passed to each inner
            // body.
            return TryGetExtremePoint(dir1, dir2, dir3, (ISolidBody innerBody, out Point3D point) => innerBody.TryGetExtremePoint(dir1, dir2, dir3, modelerBehavior, out point), out extremePoint);
        }

        public bool HasAttribute(string attribName)
        {
            // The result is true when any inner body has the attribute.
            return AnyInner(innerBody => innerBody.HasAttribute(attribName));
        }

        // The first inner body's value, as GetAttribute
        public string GetStringAttribute(string attribName, string defaultAttrib = null)
        {
            // Bodies without the attribute are skipped. The default comes back when no body has
            // the attribute or the value found is null.
            return modelerBodies.Where(innerBody => innerBody.HasAttribute(attribName)).Select(innerBody => innerBody.GetStringAttribute(attribName, defaultAttrib)).FirstOrDefault() ?? defaultAttrib;
        }

        // Written to every inner body, as SetAttribute
        public bool SetStringAttribute(string attribName, string value)
        {
            // The result is true when any inner body accepted the value.
            return AnyInner(innerBody => innerBody.SetStringAttribute(attribName, value));
        }

        // The nearest distance over the inner bodies for each point
        public bool PointDistance(IEnumerable<Point3D> pts, int numPts, out IList<double> ditances, out IList<Point3D> outPts, ProgressTrackerTask progressTracker, TessellationInfo ti)
        {
            // Distances start at double.MaxValue and points at the inputs, one slot per point. A
            // failed inner call changes nothing. A successful one replaces slot i when its
            // distance is smaller. Example: 3.0 from one body and 1.5 from the next leave 1.5 with
            // the second body's point.
            List<double> nearestDistances = Enumerable.Repeat(double.MaxValue, numPts).ToList();
            List<Point3D> nearestPoints = pts.Take(numPts).ToList();
            bool isSuccess = AnyInner(innerBody =>
            {
                IList<double> innerDistances;
                IList<Point3D> innerPoints;
                bool innerSuccess = innerBody.PointDistance(pts, numPts, out innerDistances, out innerPoints, progressTracker, ti);
                for (int i = 0; innerSuccess && i < numPts; i++)
                {
                    if (innerDistances[i] < nearestDistances[i])
                    {
                        nearestDistances[i] = innerDistances[i];
                        nearestPoints[i] = innerPoints[i];
                    }
                }

                return innerSuccess;
            });

            ditances = nearestDistances;
            outPts = nearestPoints;
            return isSuccess;
        }

        // As SeparateDisjoint - returns an empty collection
        public ICollection<ISolidBody> SeparateManifold(SeparateOptions options)
        {
            return new List<ISolidBody>();
        }

        public bool Merge(ICollection<ISolidBody> tools, MergeBodiesOptions mergeOptions, ITracker tracker, IModelerStatus modelerStatus)
        {
            // Merging and fusing with other bodies are not available for a hybrid body.
            throw new NotSupportedException();
        }

        public bool Merge(ICollection<ISolidBody> tools, MergeBodiesOptions mergeOptions, ITracker tracker, IModelerStatus modelerStatus, ref BooleanFailureInfo failInfo)
        {
            throw new NotSupportedException();
        }

        public bool Fuse(ICollection<ISolidBody> tools, bool allowNonManifold, bool allowDisjoint, bool mergeImprinted, ITracker tracker, IModelerStatus modelerStatus)
        {
            throw new NotSupportedException();
        }

        public bool Fuse(ICollection<ISolidBody> tools, bool allowNonManifold, bool allowDisjoint, bool mergeImprinted, ITracker tracker, out bool wouldBeNonManifold, IModelerStatus modelerStatus)
        {
            throw new NotSupportedException();
        }

        public int RegionCount
        {
            // The region count is not available for a hybrid body.
            get { throw new NotSupportedException(); }
        }

        public bool DeletePieces(ICollection<IFace> seedFaces, ITracker tracker)
        {
            // Seed faces are routed by body, and each called body deletes its own pieces.
            HybridTracker hybridTracker = WrapTracker(tracker);
            return AnyInner(seedFaces, (innerBody, innerFaces) => innerBody.DeletePieces(innerFaces, hybridTracker));
        }

        public bool CombineDisjoint(ICollection<ISolidBody> tools, bool keepTargetFirst, ITracker tracker)
        {
            // Combining disjoint bodies is not available for a hybrid body.
            throw new NotSupportedException();
        }

        // A mirrored copy of every inner body, as Copy
        public ISolidBody Mirror(IPlane plane, ITracker tracker)
        {
            HybridTracker hybridTracker = WrapTracker(tracker);
            return HybridBody.Create(modelerBodies.Select(innerBody => innerBody.Mirror(plane, hybridTracker)).ToList());
        }

        public bool Glue(ISolidBody tool, ICollection<IFace> toolFaces, ICollection<IFace> targetFaces, ITracker tracker, IModelerStatus modelerStatus)
        {
            throw new NotSupportedException();
        }

        public bool AnyRubberTopology(ICollection<ITopology> topology)
        {
            // Entities are mapped to inner topology and routed by body. Only bodies holding some
            // of them are asked.
            return AnyInner(innerBody =>
            {
                List<ITopology> innerTopology = topology.Select(Inner).Where(entity => entity.Body == innerBody).ToList();
                return innerTopology.Any() && innerBody.AnyRubberTopology(innerTopology);
            });
        }

        public bool DeformableMovePoint(ICollection<IFace> affectedFaces, IFace pointFace, Point3D point, Point3D targetPoint, ITracker tracker)
        {
            // The body comes from the point face, and the affected faces are filtered to that
            // body.
            ISolidBody innerBody = InnerBody(pointFace);
            return innerBody.DeformableMovePoint(InnerFaces(affectedFaces, innerBody), (IFace)Inner(pointFace), point, targetPoint, WrapTracker(tracker));
        }

        public bool DeformableReplaceEdge(IEdge edge, ITrimmedCurve target, ITracker tracker)
        {
            // The edge is routed to its inner body.
            return InnerBody(edge).DeformableReplaceEdge((IEdge)Inner(edge), target, WrapTracker(tracker));
        }

        public bool SnapTangnet(IFace face1, IFace face2, ITracker tracker)
        {
            // The body comes from the first face. The second face is mapped without checking its
            // body.
            return InnerBody(face1).SnapTangnet((IFace)Inner(face1), (IFace)Inner(face2), WrapTracker(tracker));
        }

        #endregion

        #region BlendedEdge
        // Class that wraps blendedEdge generated from CAD
        private class BlendedEdge : IBlendedEdge
        {
            // Constructor
            public BlendedEdge(
                IFace face,
                IEdge edge,
                ICollection<IFace> contributingFaces)
            {
                // The three values are stored as given. The interface members are explicit, so
                // they are reached only through IBlendedEdge.
                this.face = face;
                this.edge = edge;
                this.contributingFaces = contributingFaces;
            }

            IFace IBlendedEdge.Face
            {
                get { return this.face; }
            }

            IEdge IBlendedEdge.Edge
            {
                get { return this.edge; }
            }

            ICollection<IFace> IBlendedEdge.ContributingFaces
            {
                get { return this.contributingFaces; }
            }

            private IFace face;
            private IEdge edge;
            private ICollection<IFace> contributingFaces;
        }
        #endregion

        #region IFaceGeometry
        // Class that wraps FaceGeometry generated from CAD
        private class HybridFaceGeometry : IFaceGeometry, IFaceGeometryReplacement
        {
            // Constructor
            public HybridFaceGeometry(IFaceGeometry hybridGeometry)
            {
                // This holds the caller's hybrid geometry and presents it with the inner face in
                // place of the hybrid face.
                this.hybridGeometry = hybridGeometry;
            }

            // The face to be changed
            public IFace Face
            {
                // Wraps the hybrid geometry so the inner modeler receives the inner face and the
                // new surface.
                get { return ((HybridFace)this.hybridGeometry.Face).geomFace; }
            }

            // The new surface for the face
            public ISurface Surface
            {
                // The surface, reversal flag and extend flag pass straight through.
                get { return this.hybridGeometry.Surface; }
            }

            // Whether or not the surface is reversed with regards to the edges
            public bool IsReversed
            {
                get { return this.hybridGeometry.IsReversed; }
            }

            // Whether or not to extend the edges of the faces to dead ends, just before recalculating the edges of the faces
            public bool ExtendFlag
            {
                get { return this.hybridGeometry.ExtendFlag; }
            }

            public bool FixEdgesVertices
            {
                get
                {
                    // Both get and set go straight to the wrapped geometry, so a change made by
                    // the inner modeler is seen through the caller's object.
                    return this.hybridGeometry.FixEdgesVertices;
                }

                set
                {
                    this.hybridGeometry.FixEdgesVertices = value;
                }
            }

            // Optional evaluator to map existing points on new surface during repair
            public Func<Point3D, Point3D> PointMapping
            {
                get
                {
                    // This is null when the wrapped geometry does not implement
                    // IFaceGeometryReplacement.
                    return (this.hybridGeometry as IFaceGeometryReplacement)?.PointMapping;
                }
            }

            // Optional evaluator to map existing points on new surface during repair
            public Func<ParamUV, ParamUV> ParamMapping
            {
                get
                {
                    // This is null under the same condition as PointMapping.
                    return (this.hybridGeometry as IFaceGeometryReplacement)?.ParamMapping;
                }
            }

            // Wrapping hybrid geometry
            private IFaceGeometry hybridGeometry;
        }
        #endregion

        #region IEdgeGeometry
        // Class that wraps EdgeGeometry generated from CAD
        private class HybridEdgeGeometry : IEdgeGeometry
        {
            // Ctor passes in the inner edge geometry
            public HybridEdgeGeometry(IEdgeGeometry hybridGeometry)
            {
                // This holds the caller's hybrid edge geometry and presents it with the inner
                // edge.
                this.hybridGeometry = hybridGeometry;
            }

            // The edge to be changed
            public IEdge Edge
            {
                // Gives the inner edge in place of the hybrid edge, with the new curve.
                get { return ((HybridEdge)this.hybridGeometry.Edge).geomEdge; }
            }
            public ICurve Curve
            {
                // The curve, reversal flag and tolerance pass straight through.
                get { return this.hybridGeometry.Curve; }
            }

            // Whether or not the curve is reversed with regards to the original edge
            public bool IsReversed
            {
                get { return this.hybridGeometry.IsReversed; }
            }

            // Whether the edge is fixed during repair or not
            public bool EdgeFixed
            {
                get
                {
                    // EdgeFixed reads and writes the wrapped geometry directly.
                    return this.hybridGeometry.EdgeFixed;
                }

                set
                {
                    this.hybridGeometry.EdgeFixed = value;
                }
            }

            // Let the modeler know how close it needs to be during repair.
            public double Tolerance
            {
                get { return this.hybridGeometry.Tolerance; }
            }

            // Wrapping hybrid geometry
            private IEdgeGeometry hybridGeometry;
        }
        #endregion

        #region IVertexGeometry
        // Class that wraps VertexGeometry generated from CAD
        private class HybridVertexGeometry : IVertexGeometry
        {
            // Ctor passes in the inner vertex geometry
            public HybridVertexGeometry(IVertexGeometry hybridGeometry)
            {
                // This holds the caller's hybrid vertex geometry and presents it with the inner
                // vertex.
                this.hybridGeometry = hybridGeometry;
            }

            // The vertex to be changed
            public IVertex Vertex
            {
                // Gives the inner vertex in place of the hybrid vertex, with the new position.
                get { return ((HybridVertex)this.hybridGeometry.Vertex).geomVertex; }
            }

            // The new position for the vertex
            public Point3D Point
            {
                // The point and tolerance pass straight through.
                get { return this.hybridGeometry.Point; }
            }

            // Whether the vertex is fixed during repair or not
            public bool VertexFixed
            {
                get
                {
                    // VertexFixed reads and writes the wrapped geometry directly.
                    return this.hybridGeometry.VertexFixed;
                }

                set
                {
                    this.hybridGeometry.VertexFixed = value;
                }
            }

            // Let the modeler know how close it needs to be during repair
            public double Tolerance
            {
                get { return this.hybridGeometry.Tolerance; }
            }

            // Wrapping hybrid geometry
            private IVertexGeometry hybridGeometry;
        }
        #endregion
    }
}
