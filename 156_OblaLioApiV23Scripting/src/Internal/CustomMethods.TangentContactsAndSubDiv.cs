/*
 * Script-facing static helpers that unwrap API wrappers such as IDesignFace, IDesignBody,
 * IDesignMesh and DesignCurve into internal nominal objects, work on them, and wrap the results
 * back for the caller. The work runs inside a delegate passed to
 * ScriptHelper.ExecuteAllOnMainThread or Session.Current.ExecuteCommand, or both nested. The
 * values a method returns are locals captured and assigned inside that delegate, so they hold
 * results only if the call has run the delegate before it returns. TangentContacts turns a flat
 * list of colliding face pairs into pairs of smoothly connected contact regions. The other methods
 * import, create, save and crease subdivision cages, flip a mesh edge, export a grouped OBJ,
 * sweep, bend, warp bodies and attach vertex displacements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Api.V23.Scripting.Selection;
using Point = OblaLio.Api.V23.Geometry.Point;
using Vector = OblaLio.Api.V23.Geometry.Vector;
using OblaLio.Api.V23.Geometry;
using Geo = OblaLio.Geometry;
using Mod = OblaLio.Modeler;

namespace OblaLio.Api.V23.Scripting.Internal
{
    using Session = OblaLio.UserInterface.Session;
    public static partial class CustomMethods
    {
        /// <summary>
        /// Groups contact faces into regions of faces joined by smooth edges and pairs each region
        /// with the regions it touches on other bodies. It works in three passes: index the
        /// contacts, flood-fill regions per body, then match regions across bodies. Each result
        /// Pair holds a region on one body and a region on another body it contacts.
        /// </summary>
        public static ICollection<Pair<ICollection<IDesignFace>, ICollection<IDesignFace>>> TangentContacts(IList<IDesignFace> collisionPairs, bool showPairs = false)
        {
            // Stays null, rather than becoming an empty list, when no tangent pair is found.
            ICollection<Pair<ICollection<IDesignFace>, ICollection<IDesignFace>>> returnTangentContacts = null;
            // For each body, the set of its faces that take part in at least one contact; the
            // flood fill empties these sets as it goes.
            Dictionary<INominalBody, HashSet<INominalFace>> contactsPerBody = new Dictionary<INominalBody, HashSet<INominalFace>>();
            // For each body, every distinct contact region found on it, each a set of faces.
            MultiValueDictionary<INominalBody, HashSet<INominalFace>> tangentFaceRegions = new MultiValueDictionary<INominalBody, HashSet<INominalFace>>();
            // Maps each contact face to every face it touches; a face in several contacts gets
            // several values.
            MultiValueDictionary<INominalFace, INominalFace> faceToFaceMap = new MultiValueDictionary<INominalFace, INominalFace>();

            // All collections here are read and written only inside this main-thread delegate, and
            // the result is read after it returns.
            ScriptHelper.ExecuteAllOnMainThread(delegate
            {
                // We have a list of contacts (each pair of entries in the list is a contact) and we need to create a data structure
                // that makes it easy to determine if two faces are a contacts or not. So start by creating a list of contacts for every body
                for (int i = 0; i < collisionPairs.Count; i += 2)
                {
                    // Entries i and i+1 form one contact, so the list is read two at a time; an
                    // odd count makes the last i+1 index past the end.
                    INominalFace firstFace = DesignFaceGeneral.Unwrap("designFace", collisionPairs[i]);
                    INominalFace secondFace = DesignFaceGeneral.Unwrap("designFace", collisionPairs[i + 1]);

                    HashSet<INominalFace> contactList = null;
                    HashSet<INominalFace> contactList2 = null;
                    // Finds or creates the body's face set; since it is a HashSet, a face named in
                    // several contacts is stored once.
                    if (!contactsPerBody.TryGetValue(firstFace.Parent, out contactList))
                    {
                        contactList = new HashSet<INominalFace>();
                        contactList.Add(firstFace);
                        contactsPerBody.Add(firstFace.Parent, contactList);
                    }
                    else
                    {
                        contactList.Add(firstFace);
                    }

                    if (!contactsPerBody.TryGetValue(secondFace.Parent, out contactList2))
                    {
                        contactList2 = new HashSet<INominalFace>();
                        contactList2.Add(secondFace);
                        contactsPerBody.Add(secondFace.Parent, contactList2);
                    }
                    else
                    {
                        contactList2.Add(secondFace);
                    }

                    // Stored in both directions so either face of a contact can find its partner.
                    faceToFaceMap.Add(firstFace, secondFace);
                    faceToFaceMap.Add(secondFace, firstFace);
                }

                // It then goes through each body looking for regions of contact.  Since each body may have multiple regions of contact,
                // the routine actually stores these values in Pairs where the first Pair item is the body itself and the secondary item is
                // a HashSet representing a collection of faces comprising the contact region.  This value is put into tangentFaceRegions. 
                // Then, faceToFaceMap is updated to store muliple mappings from a face to the contact region face hash set for that face.

                MultiValueDictionary<INominalFace, HashSet<INominalFace>> faceToFaceRegionsMap = new MultiValueDictionary<INominalFace, HashSet<INominalFace>>();
                // Each body's contact faces are split into regions independently of the other
                // bodies.
                foreach (KeyValuePair<INominalBody, HashSet<INominalFace>> facePair in contactsPerBody)
                {
                    // copy this for later tests
                    HashSet<INominalFace> originalFaces = new HashSet<INominalFace>(facePair.Value);

                    // Each pass of this loop builds one region; it ends once every contact face of
                    // the body belongs to a region.
                    while (!CollectionHelper.IsEmpty(facePair.Value))
                    {
                        HashSet<INominalFace> tangentFaceSet = new HashSet<INominalFace>();
                        // Any remaining face seeds the next region, so the order in which regions
                        // are found follows HashSet enumeration order.
                        INominalFace firstFace = facePair.Value.First();
                        tangentFaceSet.Add(firstFace);

                        HashSet<INominalFace> facesToTest = new HashSet<INominalFace>();
                        facesToTest.Add(firstFace);

                        // Breadth-first growth: faces are taken from facesToTest until no new
                        // neighbour is queued.
                        while (!CollectionHelper.IsEmpty(facesToTest))
                        {
                            INominalFace face = facesToTest.First();

                            // the faces we need to test again from within this loop
                            facesToTest.Remove(face);

                            tangentFaceSet.Add(face);
                            // Removing the face from the body's pending set keeps it from seeding
                            // another region later.
                            facePair.Value.Remove(face);

                            // for each face look for a tangent edge
                            foreach (INominalEdge edge in face.Edges)
                            {
                                // Only smooth edges join faces into one region; a sharp edge ends
                                // the region there.
                                if (edge.ModelerEdge.IsSmooth)
                                {
                                    // and where the edge connects two faces with the correct infleunce requirements
                                    bool allFacesAccounted = true;
                                    INominalFace[] edgeFaces = edge.Faces.ToArray();
                                    for (int ff = 0; ff < edgeFaces.Length; ++ff)
                                    {
                                        // Every face on the edge must itself be a contact face of
                                        // this body, checked against the copy made before the sets
                                        // were emptied. So a smooth edge to a face that is not in
                                        // contact does not pull that face in.
                                        if (!originalFaces.Contains(edgeFaces[ff]))
                                        {
                                            allFacesAccounted = false;
                                            break;
                                        }
                                    }
                                    if (allFacesAccounted)
                                    {
                                        foreach (INominalFace edgeFace in edge.Faces)
                                        {
                                            if (!tangentFaceSet.Contains(edgeFace))
                                            {
                                                facesToTest.Add(edgeFace);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // we need to create a test hashset of faces here because the faceToFaceMap might change and we would then end up with keys without a matching value
                        Dictionary<INominalBody, HashSet<INominalFace>> allApplicableKeys = new Dictionary<INominalBody, HashSet<INominalFace>>();
                        // For every foreign body touched by any face of the region, stores one
                        // copy of the whole region, so the region is offered once per contacting
                        // body.
                        foreach (INominalFace tangentFace in tangentFaceSet)
                        {
                            ICollection<INominalFace> mapCorrespondence = null;
                            if (faceToFaceMap.TryGetValues(tangentFace, out mapCorrespondence))
                            {
                                foreach (INominalFace key in mapCorrespondence)
                                {
                                    HashSet<INominalFace> bodyContactsList = null;
                                    if (!allApplicableKeys.TryGetValue(key.Parent, out bodyContactsList))
                                    {
                                        bodyContactsList = new HashSet<INominalFace>(tangentFaceSet);
                                        allApplicableKeys.Add(key.Parent, bodyContactsList);
                                    }
                                }
                            }
                        }

                        // Before a region is recorded, it is compared with every region already
                        // recorded that shares a face with it.
                        foreach (KeyValuePair<INominalBody, HashSet<INominalFace>> bodyMapPair in allApplicableKeys)
                        {
                            // see if the tangent contact is the same as another tangent contact we have detected
                            bool add = true;
                            List<HashSet<INominalFace>> possibleMatches = new List<HashSet<INominalFace>>();
                            foreach (INominalFace face in bodyMapPair.Value)
                            {
                                ICollection<HashSet<INominalFace>> faceListHashSet = null;
                                if (faceToFaceRegionsMap.TryGetValues(face, out faceListHashSet))
                                {
                                    possibleMatches.AddRange(faceListHashSet);
                                }
                            }
                            foreach (HashSet<INominalFace> possibleMatch in possibleMatches)
                            {
                                // Two regions match only when their sizes are equal and every face
                                // of one is in the other. For example, if {f1,f2} is already
                                // recorded, {f2,f1} is skipped, while {f1,f2,f3} is added. Because
                                // every entry of allApplicableKeys is the same region, a region
                                // touching two foreign bodies is recorded for the first body and
                                // skipped for the second.
                                if (possibleMatch.Count == bodyMapPair.Value.Count)
                                {
                                    bool allMatch = true;
                                    foreach (INominalFace matchFace in possibleMatch)
                                    {
                                        if (!bodyMapPair.Value.Contains(matchFace))
                                        {
                                            allMatch = false;
                                            break;
                                        }
                                    }
                                    if (allMatch)
                                    {
                                        add = false;
                                        break;
                                    }
                                }
                            }

                            if (add)
                            {
                                // A fresh copy becomes the stored region; later passes compare
                                // against this exact instance.
                                HashSet<INominalFace> bodyHashCopy = new HashSet<INominalFace>(bodyMapPair.Value);
                                // When requested, draws all of the body's edges in green and the
                                // region's edges in red.
                                if (showPairs)
                                {
                                    using (VisualBreakpoint visualFaceRegions = new VisualBreakpoint(true))
                                    {
                                        foreach (INominalEdge bodyEdge in facePair.Key.Edges)
                                        {
                                            visualFaceRegions.Add(bodyEdge.ModelerEdge, System.Drawing.Color.Green);
                                        }
                                        foreach (INominalFace selectFace in bodyHashCopy)
                                        {
                                            foreach (INominalEdge edge in selectFace.Edges)
                                            {
                                                visualFaceRegions.Add(edge.ModelerEdge, System.Drawing.Color.Red, -5f);
                                            }
                                        }
                                    }
                                }


                                // The region is listed under its body and indexed by each of its
                                // faces, so later lookups from any face find it.
                                tangentFaceRegions.Add(facePair.Key, bodyHashCopy);
                                foreach (INominalFace key in bodyHashCopy)
                                {
                                    faceToFaceRegionsMap.Add(key, bodyHashCopy);
                                }
                            }
                        }
                    }
                }

                // finally go through the list of tangent faces and determine which pairs are really tangent. Mulitple pairs will show up in tangentFaceRegions at least twice (once will the body is a 
                // part of the pair and once when it is the body that instersects it). Only add tangent contacts the first time a contact is found on a foreign body.
                Dictionary<HashSet<INominalFace>, HashSet<HashSet<INominalFace>>> actualTangentPairs = new Dictionary<HashSet<INominalFace>, HashSet<HashSet<INominalFace>>>();
                // Bodies whose regions have already been paired. A pair found from body A to body
                // B is therefore not found again from B to A.
                HashSet<INominalBody> bodiesAlreadyProcessed = new HashSet<INominalBody>();
                // Outer loop over bodies, each with the list of regions recorded for it.
                foreach (KeyValuePair<INominalBody, ICollection<HashSet<INominalFace>>> bodyPair in tangentFaceRegions)
                {
                    foreach (HashSet<INominalFace> faceSet in bodyPair.Value)
                    {
                        // The bodies that this region contacts and that have not been processed
                        // yet.
                        HashSet<INominalBody> thisBodyPairBodies = null;
                        foreach (INominalFace tangentFace in faceSet)
                        {
                            ICollection<INominalFace> mapCorrespondence = null;
                            if (faceToFaceMap.TryGetValues(tangentFace, out mapCorrespondence))
                            {
                                if (thisBodyPairBodies == null)
                                {
                                    thisBodyPairBodies = new HashSet<INominalBody>();
                                }
                                foreach (INominalFace key in mapCorrespondence)
                                {
                                    if (!bodiesAlreadyProcessed.Contains(key.Parent))
                                    {
                                        thisBodyPairBodies.Add(key.Parent);
                                    }
                                }
                            }
                        }
                        // Second pass over the same faces: for each partner face on one of those
                        // bodies, every region holding that partner face is paired with this
                        // region.
                        foreach (INominalFace tangentFace in faceSet)
                        {
                            ICollection<INominalFace> mapCorrespondence = null;
                            if (faceToFaceMap.TryGetValues(tangentFace, out mapCorrespondence))
                            {
                                foreach (INominalFace key in mapCorrespondence)
                                {
                                    // Not null when reached: the same face already had a mapping
                                    // in the first pass, which created the set.
                                    if (thisBodyPairBodies.Contains(key.Parent))
                                    {
                                        ICollection<HashSet<INominalFace>> faceListHashSet = null;
                                        if (faceToFaceRegionsMap.TryGetValues(key, out faceListHashSet))
                                        {
                                            foreach (HashSet<INominalFace> addThis in faceListHashSet)    // when this happens we are pretty much guarenteed that a 1 to 1 match exists so it is no need to check anymore
                                            {
                                                HashSet<HashSet<INominalFace>> actualPairsValue = null;
                                                // The dictionary and the inner HashSet compare
                                                // region sets by reference. Keys and values are the
                                                // instances stored earlier, so the same region
                                                // always finds the same entry, and a partner region
                                                // reached through several faces is added once.
                                                if (actualTangentPairs.TryGetValue(faceSet, out actualPairsValue))
                                                {
                                                    actualPairsValue.Add(addThis);
                                                }
                                                else
                                                {
                                                    actualPairsValue = new HashSet<HashSet<INominalFace>>();
                                                    actualPairsValue.Add(addThis);
                                                    actualTangentPairs.Add(faceSet, actualPairsValue);

                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Marked only after all of its regions are handled, so pairs within the same
                    // body's loop are not filtered.
                    bodiesAlreadyProcessed.Add(bodyPair.Key);
                }

                // hooray, now we have actualTangentPairs. convert it to a Pair. we do it this way so we can change the methodology to make
                // the code more efficient if needed in the future without modifying the public inteface
                if (!CollectionHelper.IsEmpty(actualTangentPairs))
                {
                    // One output Pair per region and partner region. A region with three partners
                    // yields three Pairs that share one first set.
                    returnTangentContacts = new List<Pair<ICollection<IDesignFace>, ICollection<IDesignFace>>>();
                    foreach (KeyValuePair<HashSet<INominalFace>, HashSet<HashSet<INominalFace>>> actualPair in actualTangentPairs)
                    {
                        // Built once per key and reused as the first item of each of that key's
                        // Pairs.
                        HashSet<IDesignFace> designFaceSet1 = new HashSet<IDesignFace>();
                        foreach (INominalFace nominalFace in actualPair.Key)
                        {
                            designFaceSet1.Add(DesignFaceGeneral.Wrap(nominalFace));
                        }
                        foreach (HashSet<INominalFace> innerPair in actualPair.Value)
                        {
                            HashSet<IDesignFace> designFaceSet2 = new HashSet<IDesignFace>();
                            foreach (INominalFace nominalFace in innerPair)
                            {
                                designFaceSet2.Add(DesignFaceGeneral.Wrap(nominalFace));
                            }
                            returnTangentContacts.Add(new Pair<ICollection<IDesignFace>, ICollection<IDesignFace>>(designFaceSet1, designFaceSet2));
                            // When requested, draws the key region's edges in magenta and the
                            // partner region's edges in green.
                            if (showPairs)
                            {
                                using (VisualBreakpoint visualFaceRegions = new VisualBreakpoint(true))
                                {
                                    foreach (INominalFace selectFace in actualPair.Key)
                                    {
                                        foreach (INominalEdge edge in selectFace.Edges)
                                        {
                                            visualFaceRegions.Add(edge.ModelerEdge, System.Drawing.Color.Magenta, -5f);
                                        }
                                    }

                                    foreach (INominalFace selectFaceInner in innerPair)
                                    {
                                        foreach (INominalEdge edge in selectFaceInner.Edges)
                                        {
                                            visualFaceRegions.Add(edge.ModelerEdge, System.Drawing.Color.Green, -5f);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            });
            return returnTangentContacts;
        }

        /// <summary>
        /// Builds a subdivision body from an OBJ file inside one named command and returns it
        /// wrapped; the body is whatever the helper returned inside the delegate.
        /// </summary>
        public static IDesignBody ReadSubDivCageFromObj(string filename)
        {
            INominalBody nomBody = null;

            Session.Current.ExecuteCommand("Import subD file", delegate
            {
                nomBody = SubDivHelper.CreateSubDivBodyFromObjFile(filename);
            });

            return DesignBodyGeneral.Wrap(nomBody);
        }

        /// <summary>
        /// Creates a subdivision cage body from a mesh, then hides the source mesh in the same
        /// command.
        /// </summary>
        public static IDesignBody CreateSubDivCageFromMesh(IDesignMesh idm)
        {
            INominalBody inb = null;
            Session.Current.ExecuteCommand("CreateSubDivCageFromMesh", delegate
            {
                IMesh unwrapMesh = DesignMeshGeneral.Unwrap("IDesignMesh", idm);
                inb = SubDivHelper.CreateSubDivBodyFromMesh(unwrapMesh);
                // Runs after the body is created, so the mesh is hidden only once the cage exists.
                AppearanceHelper.SetVisible(unwrapMesh, false, null);
            });
            return DesignBodyGeneral.Wrap(inb);
        }

        /// <summary>
        /// Writes the subdivision control cage of a body to a VTK file. It does nothing when the
        /// unwrap gives null or when the master body's modeler body is not a subdivision body.
        /// </summary>
        public static void SaveSubDivToVTK(IDesignBody designBody, string filename)
        {
            INominalBody nomBody = DesignBodyGeneral.Unwrap("designBody", designBody);
            if (nomBody != null)
            {
                // The master body is tested and saved, not the instance the caller passed in.
                INominalBody nomBody2 = nomBody.GetMaster();
                if (nomBody2.Form.Body is OblaLio.Modeler.ISubDivBody)
                {
                    SubDivHelper.SaveSubDivControlCageVTK(nomBody2, filename);
                }
            }
        }

        /// <summary>
        /// Flips a mesh edge only when the unwrapped selection is a mesh point; any other selection
        /// is ignored without error.
        /// </summary>
        public static void FlipDiagonal(IDesignMeshTopology meshEdge)
        {
            var eval = WrapperHelper.RemoveWrapper(meshEdge);
            if (eval is IMeshPoint)
            {
                Session.Current.ExecuteCommand("Flip edge", ()=>Flip((IMeshPoint)eval));
            }
        }

        /// <summary>
        /// Flips the diagonal of the two facets that share the mesh point's edge (the side of its
        /// facet that Edge0 to Edge2 name): the quad they make is split along its other diagonal,
        /// and the mesh takes the result. A point that is no edge, or an edge with no second facet,
        /// changes nothing.
        /// </summary>
        private static void Flip(IMeshPoint meshPoint)
        {
            // Turns the point code into the facet side 0, 1 or 2; codes outside Edge0 to Edge2
            // fall out of that range and are rejected below.
            int side = meshPoint.Code - MeshPointCode.Edge0;
            MeshDisplay display = GraphicsSceneContext.GetMeshDisplay(meshPoint.Parent);
            if (side < 0 || side > 2 || display == null || display.ConnectedMesh == null)
                return;

            double[] coordinates;
            int[] triangles;
            // Coordinates come as flat x, y, z triples and triangles as flat triples of vertex
            // indices, three per facet.
            display.ConnectedMesh.IndexedMeshData(out coordinates, out triangles);
            int facet = meshPoint.FacetIndex;
            // Vertex a to b is the selected side and c the opposite corner. For example, facet
            // (7,4,9) with side 1 gives a=4, b=9, c=7.
            int a = triangles[3 * facet + side];
            int b = triangles[3 * facet + (side + 1) % 3];
            int c = triangles[3 * facet + (side + 2) % 3];
            // Linear scan over every facet for the neighbour.
            for (int other = 0; other < triangles.Length / 3; other++)
            {
                for (int corner = 0; corner < 3; corner++)
                {
                    // The neighbour must run the shared side in the reverse direction, b then a,
                    // which matches consistently wound facets sharing that edge.
                    if (other == facet || triangles[3 * other + corner] != b || triangles[3 * other + (corner + 1) % 3] != a)
                        continue;

                    // d is the neighbour's corner opposite the shared side. For example, facet
                    // (0,1,2) with side 0 and neighbour (1,0,3) give a=0, b=1, c=2, d=3. The
                    // facets become (0,3,2) and (3,1,2), so the diagonal 0–1 becomes 2–3 and the
                    // winding is kept.
                    int d = triangles[3 * other + (corner + 2) % 3];
                    triangles[3 * facet] = a;
                    triangles[3 * facet + 1] = d;
                    triangles[3 * facet + 2] = c;
                    triangles[3 * other] = d;
                    triangles[3 * other + 1] = b;
                    triangles[3 * other + 2] = c;

                    // Rebuilds point objects from the flat coordinate triples to feed
                    // SetFromIndexedMesh.
                    var points = new Geo.Point3D[coordinates.Length / 3];
                    for (int i = 0; i < points.Length; i++)
                        points[i] = new Geo.Point3D(coordinates[3 * i], coordinates[3 * i + 1], coordinates[3 * i + 2]);
                    // The edited indices go into a clone of the connected mesh, which then
                    // replaces the mesh body's mesh.
                    ConnectedMesh flipped = display.ConnectedMesh.Clone(true);
                    flipped.SetFromIndexedMesh(points, triangles);
                    MeshBodyHelper.ReplaceMesh(meshPoint.Parent, flipped);
                    // Only the first neighbour found is used.
                    return;
                }
            }
        }

        /// <summary>
        /// Unwraps every edge first, then creases them all with one factor inside a single command.
        /// </summary>
        public static void SubDCreaseEdges(IList<IDesignEdge> designEdges, int creaseFactor)
        {
            List<INominalEdge> nomEdges = new List<INominalEdge>();
            foreach (var objEdge in designEdges)
            {
                var nomEdge = DesignEdgeGeneral.Unwrap("edge", objEdge);
                nomEdges.Add(nomEdge);
            }
            Session.Current.ExecuteCommand("Crease edge", delegate { SubDivHelper.CreaseEdges(nomEdges, creaseFactor); });
        }

        /// <summary>
        /// Writes the mesh as OBJ with one group per persistent mesh point that names facets.
        /// Facets not in any such group are put in one unnamed leading group. Nothing is written
        /// when the mesh has no display or connected mesh.
        /// </summary>
        public static void SaveObjWithGroups(IDesignMesh designMesh, string filename)
        {
            IMesh mesh = DesignMeshGeneral.Unwrap("mesh", designMesh);
            MeshDisplay md = GraphicsSceneContext.GetMeshDisplay(mesh);
            if (md != null && md.ConnectedMesh != null)
            {
                ConnectedMesh connMesh = md.ConnectedMesh;
                // Persistent mesh points give the group names and facet lists.
                var ppmps = NamedSelectionHelper.FindPersistentMeshPoints(mesh);
                var mpmps = NamedSelectionHelper.FindMeshNamedSelection(mesh);

                List<string> groupList = new List<string>();

                List<List<int>> allGroups = new List<List<int>>();

                // Starts with every face index; faces are removed as groups claim them, leaving
                // the ungrouped ones.
                var allFaces = new HashSet<int>();
                for (var i = 0; i < connMesh.FaceCount(); i++)
                {
                    allFaces.Add(i);
                }

                foreach (var ppmp in ppmps)
                {
                    var name = CaptionHelper.GetName(ppmp, true);
                    var cns = new List<int>();
                    // A facet-type point contributes all its facets and a point-type point
                    // contributes the one facet it lies on; other codes add nothing.
                    if (ppmp.Code == MeshPointCode.Facet)
                    {
                        cns.AddRange(ppmp.Facets);
                    }
                    else if (ppmp.Code == MeshPointCode.Point)
                    {
                        cns.Add(ppmp.FacetIndex);
                    }

                    // A point with no facets makes no group. A facet can still appear in more than
                    // one named group, since claiming a face only removes it from the leftover
                    // set.
                    if (cns.Count > 0)
                    {
                        groupList.Add(name);
                        allGroups.Add(cns);
                        foreach (var cn in cns)
                        {
                            allFaces.Remove(cn);
                        }
                    }
                }

                // For example, with 10 faces and one group holding faces 2 and 3, group 0 is a
                // null-named group of the other 8 faces. The named group follows it, and the names
                // stay aligned with the groups by index.
                if (allFaces.Count > 0)
                {
                    List<int> newNs = new List<int>();
                    newNs.AddRange(allFaces);
                    allGroups.Insert(0, newNs);
                    groupList.Insert(0, null);
                }

                connMesh.DebugDumpObjWithGroups(filename, allGroups, groupList);
            }
        }

        public static void RemeshFaces(IDesignMesh[] designMeshes)
        {
            ScriptHelper.ExecuteAllOnMainThread(()=>RemeshFaces(designMeshes));
        }

        /// <summary>
        /// Sweeps the profile curves along the path with a guide curve by building a
        /// SweepFacesCommand inside a named command.
        /// </summary>
        public static IDesignBody SweepWithGuide(
            IList<DesignCurve> profile,
            DesignCurve path,
            DesignCurve guide)
        {
            Session.Current.ExecuteCommand(
                "Sweep with Guide", delegate
                {
                    ICollection<OblaLio.Sketch.ISketchCurve> unwrapedProfile = new List<OblaLio.Sketch.ISketchCurve>();
                    foreach (var designCurve in profile)
                    {
                        OblaLio.Sketch.ISketchCurve unWrapped = DesignCurve.Unwrap("designCurve", designCurve);
                        unwrapedProfile.Add(unWrapped);
                    }

                    OblaLio.Sketch.ISketchCurve unwrapedPath = DesignCurve.Unwrap("designCurve", path);

                    OblaLio.Sketch.ISketchCurve unwrapedGuide = DesignCurve.Unwrap("designCurve", guide);

                    var result = new PullResults();
                    // The sweep acts in the active window's root context.
                    var context = InteractionWindow.ActiveWindow.GetActiveContext<IRootContext>();
                    var options = new GeometryCommandOptions(false, false, false);

                    ICollection<OblaLio.INominalFace> sweepFaces = new Set<OblaLio.INominalFace>();
                    ICollection<OblaLio.IEvaluation> addFaces = new Set<OblaLio.IEvaluation>();
                    // The sweep distance is the full trimmed length of the path curve.
                    double dist = unwrapedPath.TrimmedCurve.Length;
                    // The face collections passed in are new and empty, and the extrude type
                    // forces an add.
                    ICommand myCursor = new SweepFacesCommand(
                        context,
                        sweepFaces,
                        unwrapedProfile,
                        addFaces,
                        new[] { unwrapedPath },
                        dist,
                        null,
                        OblaLio.Commands.ExtrudeType.ForceAdd,
                        true,
                        options,
                        result,
                        true,
                        unwrapedGuide);

                    // The sweep command runs inside the outer "Sweep with Guide" command.
                    Session.Current.ExecuteCommand(myCursor);
                });
            return null;
        }

        /// <summary>
        /// Sweeps profile curves along the first selected edge, using the first selected face. It
        /// returns false only when the modeler gives no body.
        /// </summary>
        public static bool SweepEdge(IList<DesignCurve> profile, OblaLio.Api.V23.Scripting.Selection.ISelection sweepEdge, OblaLio.Api.V23.Scripting.Selection.ISelection sweepFace)
        {
            bool success = true;

            Session.Current.ExecuteCommand(
                "Sweep along Edge", delegate
                {
                    // Selections are filtered to edges and faces and mapped to their master
                    // objects before use.
                    var sEdges = sweepEdge.TryGetEvaluations().Filter<OblaLio.INominalEdge>();
                    List<OblaLio.INominalEdge> sweepE = new List<OblaLio.INominalEdge>();
                    foreach (var sEdge in sEdges)
                    {
                        sweepE.Add(sEdge.GetMaster());
                    }
                    var sFaces = sweepFace.TryGetEvaluations().Filter<OblaLio.INominalFace>();
                    List<OblaLio.INominalFace> sweepF = new List<OblaLio.INominalFace>();
                    foreach (var sFace in sFaces)
                    {
                        sweepF.Add(sFace.GetMaster());
                    }

                    // Only the first edge and the first face are used; an empty selection makes
                    // First() throw inside the command.
                    OblaLio.Modeler.IEdge startEdge = sweepE.First().ModelerEdge;
                    OblaLio.Modeler.IFace startFace = sweepF.First().ModelerFace;

                    ICollection<Geo.ITrimmedCurve> profileCurves = new List<Geo.ITrimmedCurve>();

                    foreach (var curve in profile)
                    {
                        OblaLio.Sketch.ISketchCurve sketchCurve = DesignCurve.Unwrap("designCurve", curve);
                        Geo.ITrimmedCurve trimmed = null;
                        // Profile curves without a trimmed curve are skipped.
                        if (sketchCurve.TryGetTrimmedCurve(out trimmed))
                        {
                            profileCurves.Add(trimmed);
                        }
                    }

                    // A new modeler model is created for the sweep.
                    Mod.IModel model = Mod.DefaultModeler.Modeler.CreateModel();
                    Mod.SweepOptions sweepOptions = new Mod.SweepOptions();

                    Mod.ISolidBody result = model.SweepEdge(profileCurves, startEdge, startFace, sweepOptions, null);

                    // On success the new body is created from the first face's parent and named
                    // "SweepResult".
                    if(result != null)
                    {
                        CaptionHelper.SetName(OblaLio.NominalBody.CreateComplete(sweepF.First().Parent, result), "SweepResult");
                    }
                    else
                    {
                        success = false;
                    }
                });
            return success;
        }

        /// <summary>
        /// Bends a body about an axis taken from the curve's start and end points. The new body
        /// replaces the original, and the method returns false when the modeler gives no result.
        /// </summary>
        public static bool Bend(IDesignBody designBody, IDesignCurve axis, Vector bendVector, double angle, double radius)
        {
            OblaLio.INominalBody destinationBody = DesignBodyGeneral.Unwrap("designBody", designBody);
            // Casting the axis to DesignCurve gives null for any other IDesignCurve
            // implementation.
            OblaLio.Sketch.ISketchCurve curve = DesignCurve.Unwrap("designCurve", axis as DesignCurve);

            bool success = true;

            // The command runs on the main thread, and the success flag it sets is read after that
            // call returns.
            ScriptHelper.ExecuteAllOnMainThread(()=> Session.Current.ExecuteCommand(
                                                  "Bend body", delegate
                                                  {
                                                      OblaLio.Modeler.ISolidBody body2 = destinationBody.Form.Body;
                                                      OblaLio.Geometry.Vector vector = new OblaLio.Geometry.Vector(bendVector.X, bendVector.Y, bendVector.Z);
                                                      // The tracker is built from the destination body
                                                      // with an empty list of other bodies.
                                                      OblaLio.Modeler.ITracker tracker = new OblaLio.BodyTracker(destinationBody, Array.Empty<OblaLio.INominalBody>());

                                                      OblaLio.Modeler.ISolidBody solidBody = OblaLio.Modeler.DefaultModeler.Modeler.BendBody(
                                                          body2, 
                                                          curve.StartPoint, 
                                                          curve.EndPoint,
                                                          vector, 
                                                          angle, 
                                                          radius, 
                                                          tracker);
                                                      // The original is deleted only after the bent body
                                                      // has been created and named "BentBody"; on failure
                                                      // the original is left in place.
                                                      if (solidBody != null)
                                                      {
                                                          CaptionHelper.SetName(OblaLio.NominalBody.CreateComplete(destinationBody, solidBody), "BentBody");
                                                          destinationBody.Delete();
                                                      }
                                                      else
                                                      {
                                                          success = false;
                                                      }
                                                  }));
            return success;
        }

        /// <summary>
        /// Warps a CAD body by a mesh and returns the resulting bodies wrapped, plus a map between
        /// modeler faces produced by the helper. negateDeformation and fitTol are passed through
        /// unchanged.
        /// </summary>
        public static IList<IDesignBody> WarpBodyByMeshNew(IDesignBody originalCAD, IDesignMesh originalMesh, out IDictionary<OblaLio.Modeler.IFace, OblaLio.Modeler.IFace> faceMapOut, bool negateDeformation = false, double fitTol = -1.0)
        {
            IList<IDesignBody> retVal = new List<IDesignBody>();
            // C# lambdas cannot assign an out parameter, so the map goes into this local and is
            // copied out afterwards.
            IDictionary<OblaLio.Modeler.IFace, OblaLio.Modeler.IFace> faceMap = null;
            ScriptHelper.ExecuteAllOnMainThread(()=>{

                OblaLio.INominalBody orgBody = DesignBodyGeneral.Unwrap("designBody", originalCAD);
                OblaLio.IMesh orgMesh = DesignMeshGeneral.Unwrap("designMesh", originalMesh);
                IList<OblaLio.INominalBody> outputBodies = MeshBodyHelper.WarpBodyNew(orgBody, orgMesh, negateDeformation, fitTol, out faceMap);
                for (int i=0; i<outputBodies.Count; i++)
                {
                    retVal.Add(DesignBodyGeneral.Wrap(outputBodies[i]));
                }
            });
            // faceMapOut stays null if the delegate did not set the map.
            faceMapOut = faceMap;
            return retVal;
        }

        /// <summary>
        /// Attaches one displacement vector per mesh vertex as a vertex displacement aspect. It
        /// returns true only when the inputs pass the checks and the main-thread work has run.
        /// </summary>
        public static bool AddDisplacementValuesToMeshBody(IDesignMesh designMesh, Vector[] displacements)
        {
            bool success = false;

            // first of all, see if we have the correct inputs
            OblaLio.IEvaluation originalMesh = DocObjectGeneral.Unwrap("designMesh", designMesh) as OblaLio.IEvaluation;
            OblaLio.UserInterface.MeshDisplay md = OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay(originalMesh as OblaLio.IMesh);
            // The mesh needs a display with a connected mesh, and the number of displacements must
            // be above zero and equal to its vertex count. Otherwise nothing is changed and false
            // is returned.
            if (md != null && md.ConnectedMesh != null && displacements.Length > 0 && displacements.Length == md.ConnectedMesh.VertexCount())
            {
                // success is set inside this delegate, so the returned value reflects it only once
                // the call has run the delegate.
                ScriptHelper.ExecuteAllOnMainThread(delegate {
                    success = true;
                    OblaLio.Geometry.Vector[] myVectors = Vector.Unwrap("vectors", displacements).ToArray();
                    for (int ff = 0; ff < displacements.Length; ff++)
                    {
                        // Each entry is rebuilt as a geometry vector from the API vector's X, Y
                        // and Z, keeping the input order.
                        myVectors[ff] = new OblaLio.Geometry.Vector(displacements[ff].X, displacements[ff].Y, displacements[ff].Z);
                    }

                    if (success)
                    {
                        // The aspect is created on the unwrapped mesh evaluation with the
                        // converted vectors.
                        OblaLio.VertexDisplacementAspect.Create(originalMesh, myVectors);             //displacements are ready to go now
                    }
                });
            }


            return success;
        }
    }
}
