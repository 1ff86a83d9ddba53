using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Transactions;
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
            // The flag is set before anything else so that IsDisposing reads false even while the
            // constructor registers the body.
            isDisposing = false;

            // The caller's list is stored as is, not copied. Later Add calls in Boolean and SewNew
            // change that same list.
            modelerBodies = solidBodies;

            // Adding hybrid body in HybridModeler
            key = HybridModeler.Instance.AddTopology(this);

            // Set the outer key in modeler bodies
            lock (innerKeyDictionary)
            {
                foreach (ISolidBody solidBody in solidBodies)
                {
                    // Packs the inner body's modeler kind into the upper 32 bits and its key value
                    // into the lower 32, so keys from different kernels never collide. For
                    // example, modeler value 2 with key 7 gives (2 << 32) | 7 = 8589934599. This
                    // relies on Key.Value being non-negative; a negative int would sign-extend and
                    // overwrite the modeler bits.
                    long modelerKey = ((long)solidBody.Key.Modeler << 32) | solidBody.Key.Value;
                    // A later body that takes over the same inner body overwrites this entry, so
                    // the mapping always points at the most recently built hybrid body for that
                    // inner body.
                    innerKeyDictionary[modelerKey] = key;
                }

                // Set Dictionary
                hybridKeyDictionary[key] = this;
            }
        }

        // Create a hybrid solid bodies - creates hybrid sub-d bodies if possible
        public static HybridBody Create(List<ISolidBody> solidBodies)
        {
            // One sub-d inner body is enough to pick the sub-d variant. A list of only CAD bodies,
            // or an empty list, gets a plain HybridBody.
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
            HybridBody resolvedBody;

            // The read runs without the lock the constructor takes on innerKeyDictionary, so a
            // lookup made during another thread's construction can miss the new body.
            if (hybridKeyDictionary.TryGetValue(key, out resolvedBody))
            {
                return resolvedBody;
            }

            // An unknown key gives null rather than throwing, so callers must check the result.
            return null;
        }
        #endregion

        [NonSerialized]
        Flag isDisposing = false;

        protected HybridBody()
        {
        }

        // Resolve inner face
        public IHybridFace ResolveInnerFace(IFace innerFace)
        {
            return HybridFace.Resolve(this, innerFace);
        }

        // Resolve hybrid face
        public IHybridEdge ResolveInnerEdge(IEdge innerEdge)
        {
            return HybridEdge.Resolve(this, innerEdge);
        }

        // Setups the partner on load
        public void SetupPartnersOnLoad()
        {
            var faces = new MultiValueDictionary<string, IFace>();
            var edges = new MultiValueDictionary<string, IEdge>();

            foreach (ISolidBody body in modelerBodies)
            {
                foreach (IFace face in body.Faces)
                {
                    // Faces with no partner attribute all land under the same key, null or
                    // whatever GetAttribute returns. Any count other than exactly two is skipped
                    // below, so these stay unpaired.
                    string key = face.GetAttribute(AttributeType.Partner);

                    faces.Add(key, face);
                }
                foreach (IEdge edge in body.Edges)
                {
                    string key = edge.GetAttribute(AttributeType.Partner);

                    edges.Add(key, edge);
                }
            }

            foreach (KeyValuePair<string, ICollection<IFace>> pair in faces)
            {
                // Only a pair of exactly two faces that share a partner value is linked. Groups of
                // one or three or more are ignored.
                if (pair.Value.Count == 2)
                {
                    // The sub-d face is the one that owns the HybridFace, and the CAD face becomes
                    // its TopoFace. Pairs where neither side is from the Nemo modeler are left
                    // unlinked.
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
            foreach (KeyValuePair<string, ICollection<IEdge>> pair in edges)
            {
                if (pair.Value.Count == 2)
                {
                    // Same pairing rule as for faces: the Nemo edge owns the HybridEdge, and the
                    // other edge becomes its TopoEdge.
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
                HybridEdge hybridEdge = (HybridEdge)edge;

                if (hybridEdge.TopoEdge != null)
                {
                    // The tolerance is squared so it can be compared with squared distances
                    // without a square root. For example, a FitTolerance of 1e-5 gives 1e-10.
                    double squareTol = Accuracy.FitTolerance * Accuracy.FitTolerance;

                    HybridVertex hyStart = HybridVertex.Resolve(this, hybridEdge.geomEdge.Start);
                    HybridVertex hyEnd = HybridVertex.Resolve(this, hybridEdge.geomEdge.End);

                    // Check if each hybridVertex has topoVertex
                    if (Point3D.GetDistanceSquaredOfTwoPoints(hybridEdge.TopoEdge.StartVertexPoint, hyStart.Position) < squareTol)
                    {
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

                    // The end point is tested on its own, not as an else of the start test, so on
                    // a reversed edge both vertices can still get linked.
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
            // Returns a new list, so changes the caller makes to it do not affect modelerBodies.
            // If no inner body comes from that modeler, the list is empty.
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
            // Read-only view of the live list, so bodies added later by Boolean or SewNew show up
            // in it.
            return modelerBodies.AsReadOnly();
        }

        // Test for equality
        public override bool Equals(object other)
        {
            var otherBody = other as HybridBody;
            // List.Equals compares references, so two hybrid bodies are equal only when they share
            // the very same inner-body list object.
            return (otherBody != null) && (modelerBodies.Equals(otherBody.modelerBodies));
        }

        // Get the hash code
        public override int GetHashCode()
        {
            // Hashes the list reference so it stays consistent with Equals.
            return modelerBodies.GetHashCode();
        }
        #region ITopology Members

        // Gets a value indicating whether the ITopology is valid
        public bool IsValid
        {
            get
            {
                // Valid only when every inner body is valid. With no inner bodies, it is valid.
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
                // A single deleted inner body is enough to make the whole hybrid body count as
                // deleted.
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
                IModel model = null;

                // Returns the first non-null Model it finds. The loop keeps running, but later
                // bodies cannot replace that value.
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

                List<IFace> allFaces = new List<IFace>();

                foreach (ISolidBody innerBody in modelerBodies)
                {
                    foreach (IFace innerFace in innerBody.Faces)
                    {
                        allFaces.Add(innerFace);
                    }
                }

                // Every face of every inner body goes into one HybridShell, so Shells always has
                // exactly one entry, even when the inner bodies are disjoint.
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
                List<IFace> allFaces = new List<IFace>();

                foreach (ISolidBody innerBody in modelerBodies)
                {
                    foreach (IFace innerFace in innerBody.Faces)
                    {
                        // A sub-d face and its CAD partner resolve to the same HybridFace, which
                        // is why the duplicate check below is needed.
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
                List<IFace> allFaces = new List<IFace>();

                foreach (ISolidBody innerBody in modelerBodies)
                {
                    // Unlike Faces, this list is not deduplicated, so paired faces can appear
                    // twice.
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
                List<IEdge> allEdges = new List<IEdge>();

                foreach (ISolidBody innerBody in modelerBodies)
                {
                    foreach (IEdge innerEdge in innerBody.Edges)
                    {
                        // Paired edges from both kernels resolve to the same HybridEdge. Contains
                        // removes the duplicates.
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
                List<IVertex> allVertices = new List<IVertex>();

                foreach (ISolidBody innerBody in modelerBodies)
                {
                    foreach (IVertex innerVertex in innerBody.Vertices)
                    {
                        // This list is not deduplicated, so a vertex linked across kernels can
                        // appear more than once.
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
                // Empty only when every inner body is empty. A body with no inner bodies counts as
                // empty.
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
                foreach (ISolidBody innerBody in modelerBodies)
                {
                    if (!innerBody.IsManifold)
                        return false;
                }

                return true;
            }
        }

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
            // Every inner call shares this tracker, which reports inner changes to the caller's
            // tracker in hybrid terms.
            HybridTracker hybridTracker = new HybridTracker(this, tracker);
            List<IBlendedEdge> newEdges = new List<IBlendedEdge>();

            foreach (ISolidBody innerBody in modelerBodies)
            {
                List<IBlendDetails> newDetails = new List<IBlendDetails>();
                foreach (IBlendDetails detail in details)
                {
                    List<IEdge> innerEdges = new List<IEdge>();
                    foreach (var edge in detail.Edges)
                    {
                        // Each requested edge is routed by the body that owns its geomEdge, so an
                        // inner body only ever receives its own edges.
                        IEdge innerEdge = ((HybridEdge)edge).geomEdge;
                        if (innerEdge.Body == innerBody)
                        {
                            innerEdges.Add(innerEdge);
                        }
                    }

                    // Stays null when the caller supplied no chamfer stops, so the inner modeler
                    // receives null rather than an empty map.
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

                    // A detail with no edges in this inner body is dropped here, so the inner
                    // modeler never gets an empty detail.
                    if (innerEdges.Any())
                    {
                        BlendDetails newDetail = new BlendDetails(innerEdges, detail.LeftDistance, detail.RightDistance, innerChamferToStop);
                        newDetails.Add(newDetail);
                    }
                }

                if (newDetails.Any())
                {
                    foreach (IBlendedEdge newEdge in ((ISolidBodyInternal)innerBody).BlendEdges(newDetails, hybridTracker))
                    {
                        // Either part of an inner result may be null; null is passed through
                        // rather than resolved.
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
            BooleanFailureInfo failInfo = new BooleanFailureInfo();

            // Uses a throwaway failure record for callers that do not need the reason.
            return this.Boolean(tool, operation, options, tracker, status, ref failInfo);
        }

        // Perform a Boolean operation between this body and the specified tool body.
        public bool Boolean(ISolidBody tool, BooleanOperation operation, BooleanOptions options, ITracker tracker, IModelerStatus status, ref BooleanFailureInfo failInfo)
        {
            // Reset first, so a call that never reaches an inner Boolean reports no failure.
            failInfo.ErrorType = BooleanFailure.None;

            HybridTracker hybridTracker = new HybridTracker(this, tracker);

            using (TrackerBlock trackerBlock = new TrackerBlock(tracker))
            {
                // Only a hybrid tool is handled. Any other tool falls through and returns false
                // without changing anything.
                HybridBody toolBody = tool as HybridBody;
                if (toolBody != null)
                {
                    // Collect faces of sub-d that intersect with cad
                    MultiValueDictionary<ISolidBody, IFace> subdBodyFaces = new MultiValueDictionary<ISolidBody, IFace>();

                    // Mapping for faces with modified geometry on sub-d 
                    Dictionary<IFace, ISubDivFace> facesMap = new Dictionary<IFace, ISubDivFace>();

                    // Mapping for sub-d edges
                    Dictionary<IEdge, ISubDivEdge> edgesMap = new Dictionary<IEdge, ISubDivEdge>();

                    bool deleteTool = false;
                    bool success = false;

                    foreach (ISolidBody subdBody in modelerBodies)
                    {
                        foreach (ISolidBody cadBody in toolBody.modelerBodies)
                        {
                            // Check for collision real quick before proceeding
                            if (subdBody.GetCollisionType(cadBody, Matrix.Identity, Matrix.Identity) != CollisionType.Nowhere)
                            {
                                ISubDivBody subdIntBody = subdBody as ISubDivBody;

                                if (subdIntBody != null)
                                {
                                    // The copies and conversions made here are created inside the
                                    // HighReconIntermediate partition, which is restored when the
                                    // block ends.
                                    using (new SetPartition(Partition.HighReconIntermediate))
                                    {
                                        // The Boolean runs on a copy of the tool's inner body, so
                                        // the original inner body is left untouched.
                                        ISolidBody nemoToolBody = cadBody.Copy(null);
                                        var copyTracker = new CopyTracker(TrackerOptions.OldEntityParent | TrackerOptions.NewEntityParent);

                                        // The copyTracker records how each converted CAD face and
                                        // edge maps back to its sub-d original. All of the
                                        // remapping below depends on it.
                                        ISolidBody cadIntBody = subdIntBody.ConvertToCAD(null, copyTracker, null, true).First();

                                        FaceModificationTracker mFaceTracker = new FaceModificationTracker();

                                        // This changes the caller's options object, and the change
                                        // is still in effect for every later pair of bodies in
                                        // these loops.
                                        if (operation == BooleanOperation.Unite && options.SplitBody == true)
                                        {
                                            // We don't have to split the sub-d body, if it's union instead of intersect
                                            options.SplitBody = false;
                                        }

                                        // The results are OR-ed, so the call succeeds if any pair
                                        // succeeds. Because failInfo is shared, it keeps whatever
                                        // the last inner Boolean wrote to it.
                                        success |= cadIntBody.Boolean(nemoToolBody, operation, options, mFaceTracker, status, ref failInfo);

                                        // Get the stored faces
                                        foreach (IFace modifiedFace in mFaceTracker.ModifiedItems)
                                        {
                                            // Check if stored faces have edited geometry
                                            IFace oldFace;
                                            // Only faces that trace back to a sub-d face are
                                            // remapped. Faces made entirely by the Boolean have no
                                            // old face and are just collected.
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
                                            subdBodyFaces.Add(cadIntBody, modifiedFace);
                                        }

                                        foreach (IFace addedFace in mFaceTracker.CreatedItems)
                                        {
                                            IFace oldFace;
                                            // The result of this lookup is not used; every created
                                            // face is collected whatever it returns.
                                            copyTracker.TryGetOldFace(addedFace, out oldFace);
                                            subdBodyFaces.Add(cadIntBody, addedFace);
                                        }

                                        foreach (IFace deletedFace in mFaceTracker.DeletedItems)
                                        {
                                            IFace oldFace;
                                            if (copyTracker.TryGetOldFace(deletedFace, out oldFace))
                                            {
                                                ((ISubDivFace)oldFace).IsHole = true;

                                                IChangeFaceTracker changeTracker = tracker as IChangeFaceTracker;
                                                if (changeTracker != null)
                                                {
                                                    // The face is resolved against the tool body here,
                                                    // not against this body.
                                                    changeTracker.OnChangeFace(HybridFace.Resolve(toolBody, oldFace));
                                                }
                                            }
                                        }

                                        // When the Boolean consumed the copy of the tool, the
                                        // whole hybrid tool is disposed once all pairs have been
                                        // processed.
                                        if (nemoToolBody.IsDeleted)
                                        {
                                            deleteTool = true;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (deleteTool)
                    {
                        tool.Dispose();
                    }

                    // Copy the collected faces into new inner bodies
                    foreach (KeyValuePair<ISolidBody, ICollection<IFace>> pair in subdBodyFaces)
                    {
                        CopyTracker copyFacesTracker = new CopyTracker(TrackerOptions.NewEntityParent | TrackerOptions.OldEntityParent);

                        // Each intermediate CAD body gives one new inner body made only from the
                        // collected faces, and that body is added to this hybrid body.
                        ISolidBody newCADBody = pair.Key.CopyFaces(pair.Value, copyFacesTracker);
                        modelerBodies.Add(newCADBody);

                        foreach (IFace face in newCADBody.Faces)
                        {
                            // GetOldFace returns the face in the intermediate body, which is the
                            // key that facesMap uses.
                            IFace oldFace = copyFacesTracker.GetOldFace(face);

                            ISubDivFace geom;
                            if (facesMap.TryGetValue(oldFace, out geom))
                            {
                                // Links the sub-d face to the new CAD face, so one HybridFace
                                // covers both.
                                HybridFace hyFace = (HybridFace)HybridFace.Resolve(this, (IFace)geom);
                                ((HybridSubDFace)hyFace).TopoFace = face;
                            }
                        }

                        // Apply same algorithm for edge and vertices as before
                        {
                            double squareTol = Accuracy.FitTolerance * Accuracy.FitTolerance;

                            foreach (IEdge edge in newCADBody.Edges)
                            {
                                IEdge oldEdge = copyFacesTracker.GetOldEdge(edge);

                                ISubDivEdge geom;

                                if (edgesMap.TryGetValue(oldEdge, out geom))
                                {
                                    HybridSubDEdge hyEdge = (HybridSubDEdge)HybridEdge.Resolve(this, (IEdge)geom);

                                    hyEdge.TopoEdge = edge;

                                    // Vertex linking is skipped for edges without a start vertex,
                                    // such as closed loops.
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
                            ICreateFaceTracker createFaceTracker = tracker as ICreateFaceTracker;
                            if (createFaceTracker != null)
                            {
                                if (createFaceTracker.TrackCreateFace)
                                {
                                    foreach (IFace modFace in newCADBody.Faces)
                                    {
                                        // Every face of the new CAD body is reported as created,
                                        // including ones that trace back to modified sub-d faces.
                                        createFaceTracker.OnCreateFace(HybridFace.Resolve(this, modFace));
                                    }
                                }
                            }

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

                    return success;
                }
            }
            // Also reached for a tool that is not hybrid; in that case nothing is changed.
            return false;
        }

        // Cap a laminar edge loop with a fill sheet
        public ICollection<IFace> CapOpening(ICollection<IEdge> laminarEdgeLoop, ISolidBody fillSheet, bool tryRemoveLoop, ITracker tracker)
        {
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
                    // The fill sheet is applied only to inner bodies from the same modeler as the
                    // sheet. Edges in bodies of any other kernel are ignored.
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
                    // Reports true if any inner body capped something.
                    newInnerEdges |= innerBody.CapOpening(innerEdges, hybridTracker, box);
                }
            }

            return newInnerEdges;
        }

        // Fill in a hole
        public bool CapOpening(ICollection<IEdge> laminarEdgeLoop, ITracker tracker, Box box, bool useCoverOnFailure)
        {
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
            HybridTracker hybridTracker = new HybridTracker(this, tracker);
            List<ISolidBody> newBodies = new List<ISolidBody>();

            foreach (ISolidBody innerBody in modelerBodies)
            {
                // Create new copy with tracker
                ISolidBody newBody = innerBody.Copy(hybridTracker);

                newBodies.Add(newBody);
            }

            // Create chooses the sub-d or plain variant again from the copied bodies.
            return HybridBody.Create(newBodies);
        }

        // Create a copy of the faces specified and places them in a new solid body.
        // Returns null unless all faces come from a single kind of inner body.
        public ISolidBody CopyFaces(ICollection<IFace> faces, ITracker tracker)
        {
            ISolidBody returnBody = null;
            List<IFace> subdFaces = new List<IFace>();
            List<IFace> cadFaces = new List<IFace>();

            foreach (IFace innerFace in faces)
            {
                HybridFace hybridFace = (HybridFace)innerFace;
                // Uses the CAD partner when one is linked, so a paired sub-d face is copied from
                // its CAD side.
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

            if (subdFaces.Count > 0)
            {
                // All sub-d faces are copied from the body of the first one, so faces from
                // different sub-d bodies are assumed to share a body.
                subdBodyResult = ((ISolidBodyInternal)(subdFaces[0].Body as ISubDivBody)).CopyFaces(subdFaces, tracker);
            }
            if (cadFaces.Count > 0)
            {
                cadBodyResult = ((ISolidBodyInternal)(cadFaces[0].Body as ISolidBody)).CopyFaces(cadFaces, tracker);
            }

            // When both kernels contribute faces, the two results are sewn together. The sewn CAD
            // body is not returned; null is returned instead.
            if (subdBodyResult != null && cadBodyResult != null)
            {
                List<ISolidBody> remainingBody = new List<ISolidBody>();
                remainingBody.Add(subdBodyResult);
                cadBodyResult.Sew(remainingBody, Accuracy.FitTolerance, false, null, null);

                // Any body left over in the sew list that was not consumed by sewing is disposed.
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
            bool isSuccess = false;
            HybridTracker hybridTracker = new HybridTracker(this, tracker);

            foreach (ISolidBody innerBody in modelerBodies)
            {
                List<IFace> innerFaces = new List<IFace>();
                foreach (var face in faces)
                {
                    // Faces are routed by geomFace, not by TopoFace.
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
                    // The value read here is not used.
                    var innerFgs = rfo?.AllFacesEdgesToOwnedGhosts;

                    ICollection<IEdge> innerEdges;
                    ICollection<ITopology> innerEntities;
                    IMultiValueDictionary<IFace, IEdge> result = innerBody.DeleteFilletFaces(innerFillets, rfo, hybridTracker, status, out innerEdges, doFailSafe, out innerEntities);

                    // Any inner failure makes the whole call return null, even if earlier inner
                    // bodies already changed.
                    if (result == null)
                    {
                        return null;
                    }

                    foreach (KeyValuePair<IFace, ICollection<IEdge>> pair in result)
                    {
                        foreach (IEdge edge in pair.Value)
                        {
                            collectCapInfo.Add(HybridFace.Resolve(this, pair.Key), HybridEdge.Resolve(this, edge));
                        }
                    }

                    if (innerEdges != null)
                    {
                        // The out lists stay null unless some inner body returns entries.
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

                        foreach (ITopology entity in innerEntities)
                        {
                            // Each inner entity is resolved to the matching hybrid type. Entities
                            // that are not a face, edge or vertex are dropped.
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
            // While the inner bodies are being disposed, IsDisposing reads true so that callbacks
            // can tell. The flag is reset on exit.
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
                    // When several inner bodies hold edges, only the last one's loop is returned.
                    resultLoop = HybridLoop.Resolve(this, innerLoop);
                }
            }

            return resultLoop;
        }

        // Gets a specified string attribute, returning null if it isn't present or is the wrong type (not a string).
        public string GetAttribute(AttributeType type)
        {
            string attribute = null;

            foreach (ISolidBody innerBody in modelerBodies)
            {
                // Returns the first non-null value in inner-body order; later bodies are still
                // queried but cannot replace it.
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
            Box body = Box.Empty;

            foreach (ISolidBody innerBody in modelerBodies)
            {
                // The boxes are merged starting from Box.Empty, so with no inner bodies the result
                // is Box.Empty.
                body = body + innerBody.GetBoundingBox(transf);
            }

            return body;
        }

        // Gets the facet rendering based on the modeler's library.
        public IBodyRendering GetFacetRendering(ICollection<IFace> faces, TessellationInfo tessellationInfo)
        {
            // HybridBodyRendering contains mapping between (inner) modeler and rendering data
            HybridBodyRendering resultRenderings = new HybridBodyRendering();

            foreach (ISolidBody innerBody in modelerBodies)
            {
                List<IFace> innerFaces = null;
                bool skipBody = false;

                // A null faces argument means every face of every inner body. A non-null list
                // skips inner bodies that own none of those faces.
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

                        // For sub-d faces the linked CAD face is rendered, when there is one.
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
                        HybridFace innerHybridFace = HybridFace.Resolve(this, innerFaceRendering.Key);
                        // The rendering is tagged with the inner modeler, so the consumer can read
                        // data that depends on the modeler.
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
            bool isFound = false;

            // Temporary collections
            ICollection<IEdge> tempEdges;
            ICollection<IVertex> tempVertices;

            edges = new List<IEdge>();
            vertices = new List<IVertex>();

            foreach (ISolidBody innerBody in modelerBodies)
            {
                // Relies on each inner call always setting both out collections, since they are
                // enumerated without a null check.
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
            bool isSuccess = false;
            HybridTracker hybridTracker = new HybridTracker(this, tracker);

            foreach (ISolidBody innerBody in modelerBodies)
            {
                List<KeyValuePair<IFace, double>> innerFaceOffsets = new List<KeyValuePair<IFace, double>>();
                foreach (var pair in faceOffsets)
                {
                    // Each offset follows its face to the inner body that owns that face's
                    // geomFace.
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
            foreach (ISolidBody innerBody in modelerBodies)
            {
                innerBody.RemoveAttributes(traversal);
            }
        }

        // Performs a repair and updates the body with given edges and faces.
        public bool ReplaceFaceGeometry(ICollection<IFaceGeometry> faceGeometries, ICollection<IEdgeGeometry> edgeGeometries, ICollection<IVertexGeometry> vertexGeometries, ReplaceGeometryHints hints, RepairOptions repairOptions, ITracker tracker, IModelerStatus status)
        {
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
                    // Each geometry is wrapped so that the inner modeler sees its own face rather
                    // than the hybrid one.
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

                // The vertex list stays null when the caller passed null, which keeps that meaning
                // for the inner call.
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

                innerHints = null;
                // Hints are rebuilt for every inner body, keeping only move entries for faces that
                // body owns. A body that owns none of them gets empty hints.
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

                // Inner bodies that none of the geometries touch are not called at all.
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
            List<ISelectedGeometry> geometryFound = new List<ISelectedGeometry>();

            foreach (ISolidBody innerBody in modelerBodies)
            {
                // The faces are passed through unchanged, so the inner body receives hybrid faces.
                IList<ISelectedGeometry> selected = innerBody.SelectGeometry(ray, faces, maxDist, needUV);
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
            foreach (ISolidBody innerBody in modelerBodies)
            {
                innerBody.SetAttribute(type, value);
            }
        }

        // Set attribute to edges that references a given edge. Returns true if any inner body succeeded.
        public bool SetEdgeAttributes(AttributeType type, IDictionary<IEdge, string> edgeToValue)
        {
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
            bool success = false;

            // Sewing with a tracker is not supported
            if (tracker != null)
            {
                return false;
            }

            // Only handles a single sub-d inner body sewn to hybrid tools
            if (modelerBodies.Count == 1 && tools.First() is HybridBody)
            {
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

                    List<IFace> convFaces = new List<IFace>(facesToSew);
                    // tracker1 maps each converted CAD face and edge back to its sub-d face and
                    // edge; it is used after sewing to link partners.
                    var cadBodies = subDivBody.ConvertToCAD(convFaces, tracker1, null, true);

                    // Third, Collect the relevant faces
                    HashSet<IFace> convertedFaces = new HashSet<IFace>();
                    {
                        List<ISolidBody> sewBodies = new List<ISolidBody>();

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
                                            ISubDivFace sdFace = tracker1.GetOldFace(face) as ISubDivFace;

                                            if (sdFace != null)
                                            {
                                                // Preserve the partner
                                                ((HybridSubDFace)HybridFace.Resolve(this, (IFace)sdFace)).TopoFace = face;

                                                // Let the edge / vertex has partner
                                                foreach (IEdge innerEdge in face.Edges)
                                                {
                                                    if (!checkedEdges.Contains(innerEdge))
                                                    {
                                                        checkedEdges.Add(innerEdge);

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
                                                            var old = tracker1.GetOldEdge(innerEdge) as ISubDivEdge;
                                                            var hyEdge = (HybridSubDEdge)HybridEdge.Resolve(this, (IEdge)old);

                                                            // Set the partner
                                                            hyEdge.TopoEdge = innerEdge;

                                                            // Set the partner of vertices
                                                            var hyStart = hyEdge.Start as HybridVertex;
                                                            var hyEnd = hyEdge.End as HybridVertex;

                                                            if (innerEdge.Start != null)
                                                            {
                                                                // A single distance test sets the orientation: if
                                                                // the start points coincide, start goes to start and
                                                                // end to end; otherwise the two are crossed.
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

            return success;
        }

        // Returns a string representation of the body
        public override string ToString()
        {
            // The text is fixed and the same for every body.
            return "Hybrid Body: todo";
        }

        // Performs a rigid transform of this body by the given matrix.
        public void Transform(Matrix transform)
        {
            foreach (ISolidBody innerBody in modelerBodies)
            {
                innerBody.Transform(transform);
            }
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
                this.hybridGeometry = hybridGeometry;
            }

            // The face to be changed
            public IFace Face
            {
                // Wraps the hybrid geometry so the inner modeler receives the inner face and its
                // surface.
                get { return ((HybridFace)this.hybridGeometry.Face).geomFace; }
            }

            // The surface of the inner face
            public ISurface Surface
            {
                get { return ((HybridFace)this.hybridGeometry.Face).geomFace.Surface; }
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
                    // Null when the wrapped geometry provides no replacement mapping.
                    return (this.hybridGeometry as IFaceGeometryReplacement)?.PointMapping;
                }
            }

            // Optional evaluator to map existing points on new surface during repair
            public Func<ParamUV, ParamUV> ParamMapping
            {
                get
                {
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
                this.hybridGeometry = hybridGeometry;
            }

            // The edge to be changed
            public IEdge Edge
            {
                // Gives the inner edge and curve in place of the hybrid edge.
                get { return ((HybridEdge)this.hybridGeometry.Edge).geomEdge; }
            }
            public ICurve Curve
            {
                get { return ((HybridEdge)this.hybridGeometry.Edge).geomEdge.Curve; }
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
                this.hybridGeometry = hybridGeometry;
            }

            // The vertex to be changed
            public IVertex Vertex
            {
                // Gives the inner vertex and its position in place of the hybrid vertex.
                get { return ((HybridVertex)this.hybridGeometry.Vertex).geomVertex; }
            }

            // The position of the inner vertex
            public Point3D Point
            {
                get { return ((HybridVertex)this.hybridGeometry.Vertex).geomVertex.Position; }
            }

            // Whether the vertex is fixed during repair or not
            public bool VertexFixed
            {
                get
                {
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
