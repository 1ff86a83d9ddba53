using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio
{
    public static class NamedSelectionHelper
    {
        /// <summary>
        /// Check all Named Selections and also all non-Named Selection children for those that refer to the given mesh
        /// </summary>
        /// <param name="originalBodyMaster"></param>
        public static Dictionary<IHasMeshReplaceableReference, ICollection<IEvaluation>> FindReplaceableReferences(IEvaluation originalBodyMaster)
        {
            // Each referencing object maps to the master geometry it refers to. An object found
            // among the stored selection tables is not added again by the tree walk below.
            Dictionary<IHasMeshReplaceableReference, ICollection<IEvaluation>> checkedObjects = new Dictionary<IHasMeshReplaceableReference, ICollection<IEvaluation>>();
            if (originalBodyMaster != null && originalBodyMaster.Definition != null)
            {
                IPart rootPart = Design.GetDesign(DocManager.GetEvalContext(originalBodyMaster.Definition.Document)).RootPart;

                // Find replaceable structures and check them
                // Note that IStoredSelection outside of a StoredSelectionTable seem to not substitute correctly on CaptionChanged and PropertyChanged
                foreach (IStoredSelectionTable table in GetAllStoredSelectionTables(rootPart))
                {
                    foreach (IStoredSelection selection in table.GetChildren<IStoredSelection>())
                    {
                        if (selection is IHasMeshReplaceableReference hasMeshRef)
                        {
                            ICollection<IEvaluation> replaceableRefs = Occurrence.GetMasters(hasMeshRef.GetReplaceableReferences());
                            // A reference matches when its master's parent is the body master
                            // itself, meaning it points at a face or similar child of that body.
                            if (replaceableRefs.Select(r => r.Parent).Contains(originalBodyMaster))
                            {
                                // Found a match
                                checkedObjects.Add(hasMeshRef, replaceableRefs);
                            }
                        }
                    }
                }

                IEnumerable<IEvaluation> objectsToCheck = rootPart.WalkChildren<IEvaluation>();
                foreach (IEvaluation evaluationToCheck in objectsToCheck)
                {
                    if (evaluationToCheck is IHasMeshReplaceableReference hasMeshRef)
                    {
                        ICollection<IEvaluation> replaceableRefs;
                        // Objects not yet seen are tested exactly as in the table pass. Objects
                        // already found only get their references merged in.
                        if (!checkedObjects.TryGetValue(hasMeshRef, out replaceableRefs))
                        {
                            replaceableRefs = hasMeshRef.GetReplaceableReferences();
                            ICollection<IEvaluation> masters = Occurrence.GetMasters(replaceableRefs);
                            if (masters.Select(r => r.Parent).Contains(originalBodyMaster))
                            {
                                // Found a match
                                checkedObjects.Add(hasMeshRef, masters);
                            }
                        }
                        else
                        {
                            // In this branch the parent is also resolved to its master before the
                            // comparison. The raw references are then merged without duplicates.
                            if (Occurrence.GetMasters(hasMeshRef.GetReplaceableReferences()).Select(r => Occurrence.GetMaster(r.Parent)).Contains(originalBodyMaster))
                            {
                                CollectionHelper.AddUnique(replaceableRefs, hasMeshRef.GetReplaceableReferences());
                            }
                        }
                    }
                }
            }

            return checkedObjects;
        }

        /// <summary>
        /// Find the faces of the body that are referenced by replaceable references
        /// </summary>
        /// <param name="originalBodyMaster"></param>
        /// <returns></returns>
        public static HashSet<INominalFace> FindNomFacesToReplace(INominalBody originalBodyMaster)
        {
            HashSet<INominalFace> facesToReplace = new HashSet<INominalFace>();

            Dictionary<IHasMeshReplaceableReference, ICollection<IEvaluation>> replaceableReferences = FindReplaceableReferences(originalBodyMaster);
            foreach (INominalFace face in originalBodyMaster.Faces)
            {
                // check each face
                foreach (KeyValuePair<IHasMeshReplaceableReference, ICollection<IEvaluation>> kvp in replaceableReferences)
                {
                    // A face is kept as soon as any referencing object contains it. The break
                    // avoids checking the remaining entries.
                    if (kvp.Value.Contains(face))
                    {
                        facesToReplace.Add(face);
                        break;
                    }
                }
            }

            return facesToReplace;
        }

        private static void ReplaceNominalFacesWithPersistentMeshPoints(INominalBody originalBodyMaster, IMesh replacementMesh, bool useFaceRanges)
        {
            if (originalBodyMaster != null)
            {
                IDocument doc = originalBodyMaster.Definition.Document;
                IDesign design = Design.GetDesign(DocManager.GetEvalContext(doc));

                if (design != null && design.RootPart != null)
                {
                    // Faces of interest are facets on the mesh
                    ConnectedMesh cmNew = GraphicsSceneContext.GetMeshDisplay(replacementMesh).ConnectedMesh;
                    if (cmNew != null)
                    {
                        // Only faces that some selection references get a persistent mesh point.
                        // All other faces are skipped.
                        HashSet<INominalFace> facesToReplace = FindNomFacesToReplace(originalBodyMaster);
                        if (facesToReplace != null && facesToReplace.Count > 0)
                        {
                            // For each caption, select the associated mesh facets and create a MeshPoint
                            int faceIndexInOriginalBodyMaster = 0;
                            foreach (INominalFace face in originalBodyMaster.Faces)
                            {
                                if (facesToReplace.Contains(face))
                                {
                                    if (useFaceRanges)
                                    {
                                        // Make a copy because the existing array is read-only
                                        int[] faceRanges = cmNew.FaceRanges;
                                        int[] newFaceRanges = new int[faceRanges.Length + 1];

                                        // Copy the values
                                        for (int i = 0; i < faceRanges.Length; i++)
                                        {
                                            newFaceRanges[i] = faceRanges[i];
                                        }
                                        // A sentinel equal to the total facet count is appended so
                                        // that the last face also has an end bound. Example:
                                        // FaceRanges {0, 10, 25} with FaceCount 40 becomes {0, 10,
                                        // 25, 40}, and face index 2 then spans facets 25 to 39.
                                        newFaceRanges[faceRanges.Length] = cmNew.FaceCount();

                                        // The facet count of a face is the difference between
                                        // consecutive range starts. This assumes the faces of the
                                        // original body and the mesh face ranges share the same
                                        // order and count. Example: 25 - 10 = 15 facets for face
                                        // index 1.
                                        int facesInFace = newFaceRanges[faceIndexInOriginalBodyMaster + 1] - newFaceRanges[faceIndexInOriginalBodyMaster];
                                        if (facesInFace > 0)
                                        {
                                            int[] faces = new int[facesInFace];
                                            for (int i = 0; i < faces.Length; i++)
                                            {
                                                // The facet indices are consecutive, starting at the
                                                // face's range start.
                                                faces[i] = newFaceRanges[faceIndexInOriginalBodyMaster] + i;
                                            }
                                            IPersistentMeshPoint persMeshPoint = PersistentMeshPoint.Create(MeshPoint.Create(replacementMesh, faces));
                                            doc.AddReplacement(face.Moniker, persMeshPoint.Moniker);
                                        }
                                    }
                                    else
                                    {
                                        // No support for face ranges and probably not necessary either because it is likely this is only called right after initial connect, however the user may have changed a mesh body's definition to be the same as a master body's definition
                                        // Warning: This code that finds spatially could replace faces that are not exactly in the same plane since they may be small compared to the body extents
                                        if (CollectionHelper.TryGetFirstMember(MeshSelectBySourceGeometry(new HashSet<IMesh>() { replacementMesh }, new HashSet<IEvaluation>() { face }, true), out IMeshPoint meshPoint))
                                        {
                                            IPersistentMeshPoint persMeshPoint = PersistentMeshPoint.Create(meshPoint);
                                            doc.AddReplacement(face.Moniker, persMeshPoint.Moniker);
                                        }
                                    }
                                }
                                // The counter advances for every face, not only the replaced ones,
                                // so it stays equal to the face's position in Faces and therefore
                                // to its face-range slot.
                                faceIndexInOriginalBodyMaster++;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Get all Persistent Mesh Points that are children of the master
        /// </summary>
        /// <param name="originalMaster"></param>
        public static List<IPersistentMeshPoint> FindPersistentMeshPoints(IEvaluation originalMaster)
        {
            // The result is null, not empty, when the master has no persistent mesh points, and
            // callers check for null.
            List<IPersistentMeshPoint> persistentMeshPoints = null;

            foreach (IPersistentMeshPoint captionObject in originalMaster.GetChildren<IPersistentMeshPoint>())
            {
                if (persistentMeshPoints == null)
                {
                    persistentMeshPoints = new List<IPersistentMeshPoint>();
                }
                persistentMeshPoints.Add(captionObject);
            }
            return persistentMeshPoints;
        }

        /// <summary>
        /// Name the persistent mesh points of the master after the named selections that reference them
        /// </summary>
        /// <param name="originalMaster"></param>
        /// <returns></returns>
        public static List<INamedSelection> FindMeshNamedSelection(IEvaluation originalMaster)
        {
            List<INamedSelection> namedSelectionsChanged = new List<INamedSelection>();

            // Find replaceable structures and named selections pointing to current master first
            Dictionary<IHasMeshReplaceableReference, ICollection<IEvaluation>> checkedObjects = FindReplaceableReferences(originalMaster);
            // Nothing is renamed when no object references the master.
            if (checkedObjects != null && checkedObjects.Count > 0)
            {
                // Update named selections to referring to the PMP
                List<IPersistentMeshPoint> persistentMeshPoints = FindPersistentMeshPoints(originalMaster);
                if (persistentMeshPoints != null)
                {
                    foreach (IPersistentMeshPoint pmp in persistentMeshPoints)
                    {
                        foreach (KeyValuePair<IHasMeshReplaceableReference, ICollection<IEvaluation>> kvp in checkedObjects)
                        {
                            if (kvp.Value.Contains(pmp))
                            {
                                // A referencing object that is not a named selection ends the
                                // search for this point without renaming it.
                                if (!(kvp.Key is INamedSelection namedSelection))
                                {
                                    // We should not find Named Selections that were checkedObjects, but we also don't support them anyway
                                    break;
                                }

                                // Safe to save caption here because we assume only one per master
                                CaptionHelper.SetName(pmp, namedSelection.Name, false, true);
                                namedSelectionsChanged.Add(namedSelection);
                                break;
                            }
                        }
                    }
                }
            }
            return namedSelectionsChanged;
        }

        /// <summary>
        /// Given a replacement mesh and a persistent mesh point, compute a mesh point and wrap the point in a persistent mesh point.
        /// Returns true if a persistent mesh point could be found or created, otherwise will return false indicating the persistent mesh point should be deleted.
        /// </summary>
        /// <param name="replacementMaster"></param>
        /// <param name="persistentMeshPoint"></param>
        /// <returns></returns>
        public static bool ReplaceMeshPointGeometrically(IMesh replacementMaster, IPersistentMeshPoint persistentMeshPoint)
        {
            bool replaced = false;

            List<IMesh> masters = new List<IMesh>();
            masters.Add(replacementMaster);

            // Find everything in the replacement mesh that the persistent mesh point overlaps
            IList<IEvaluation> refGeometryList = new List<IEvaluation>();
            IMeshPoint meshPoint = persistentMeshPoint;
            refGeometryList.Add(meshPoint);
            ICollection<IMeshPoint> meshPoints = MeshSelectBySourceGeometry(masters, refGeometryList, false);
            // Only an outcome of exactly one mesh point counts. No match or several matches return
            // false, and the caller then deletes the persistent mesh point.
            if(meshPoints.Count == 1)
            {
                IMeshPoint first = CollectionHelper.GetFirstMember(meshPoints);
                // Only a facet-selection result is accepted. A single-facet or other code leaves
                // the point unreplaced.
                if (first.Code == MeshPointCode.Selection)
                {
                    // Reset persistent mesh point definition to be owned by the new master
                    if (persistentMeshPoint.Definition != null)
                    {
                        // The reparenting happens before the facets are set, so the new facets are
                        // interpreted against the replacement mesh.
                        persistentMeshPoint.Definition.Parent = replacementMaster.Definition;
                    }
                    PersistentMeshPoint.SetFacets(persistentMeshPoint, first.Facets, false);
                    replaced = true;
                }
            }
            return replaced;
        }

        public static List<IPersistentMeshPoint> ReplaceMeshParentforPersistentMeshPoints(IEvaluation original, IMesh replacement, bool replaceMesh = true, bool findMeshSelectionGeometrically = false)
        {
            List<IPersistentMeshPoint> persistentMeshPoints = null;

            if (original != null && replacement != null)
            {
                IEvaluation originalMaster = Occurrence.GetMaster(original);
                IMesh replacementMaster = Occurrence.GetMaster(replacement);
                IDocument doc = originalMaster.Definition.Document;

                // First replace the references directly in the document (needed for outside df mode) and then check the focus doc
                // Only do this when the replacement is happening in another document like having a mesh connected in df mode in Workgroup outside of DMO document
                if (replaceMesh)
                {
                    // The document-level replacement is recorded before any mesh points are
                    // rebuilt, in both branches.
                    doc.AddReplacement(originalMaster.Moniker, replacementMaster.Moniker);

                    // Reset name of caption if was set to the replacement
                    if (original is INominalBody)
                    {
                        ICaption originalBodyCaption = CaptionHelper.GetCaption(original);
                        if (originalBodyCaption != null)
                        {
                            string name = originalBodyCaption.Name;
                            // Only the first word of the format resource is compared. The caption
                            // is reset only when it is exactly that word.
                            string tempName = Properties.Resources.SolidCaptionName.Split(' ')[0]; // With format of "{0} {1}", grab first word and require to be equal
                            if (name == tempName)
                            {
                                CaptionHelper.SetName(original, Mesh.DefaultName, originalBodyCaption.IsMutable, true);
                            }
                        }
                    }
                }

                if (findMeshSelectionGeometrically)
                {
                    // Create persistent mesh points for faces without any mesh selection
                    ReplaceNominalFacesWithPersistentMeshPoints(originalMaster as INominalBody, replacementMaster, false); // No support for face ranges, especially if face ranges change from the master to the connected

                    // Replace the PersistentMeshPoints parent
                    List<IPersistentMeshPoint> pointsToDelete = new List<IPersistentMeshPoint>();
                    // Points that fail are collected and deleted only after the loop, so the child
                    // collection is not changed while it is being enumerated.
                    foreach(IPersistentMeshPoint captionObject in originalMaster.GetChildren<IPersistentMeshPoint>())
                    {
                        if (!ReplaceMeshPointGeometrically(replacementMaster, captionObject))
                        {
                            pointsToDelete.Add(captionObject);
                        }
                    }
                    foreach(IPersistentMeshPoint meshPoint in pointsToDelete)
                    {
                        meshPoint.Delete();
                    }
                }
                else
                {
                    // Otherwise just replace the parent
                    persistentMeshPoints = FindPersistentMeshPoints(originalMaster);
                    if (persistentMeshPoints != null)
                    {
                        foreach (IPersistentMeshPoint captionObject in persistentMeshPoints)
                        {
                            // Each point keeps its facet indices. Only its owner changes, so this
                            // relies on the replacement mesh using the same facet numbering.
                            captionObject.Definition.Parent = replacementMaster.Definition;
                        }
                    }
                }
            }
            // Only the plain reparent branch returns the list. The geometric branch and null
            // inputs return null.
            return persistentMeshPoints;
        }

        /// <summary>
        /// Moves the persistent mesh points (the named selections) of the original mesh onto the
        /// replacement, as the plain reparent of the form above but with no replacement recorded in
        /// the document (the original stays the object), and only the kinds asked for: regions (sets
        /// of facets, edges and every other pick) with transferregionNS, vertex points with
        /// transferPointNS. The others stay on the original. Gives the points moved; null when none.
        /// </summary>
        public static List<IPersistentMeshPoint> ReplaceMeshParentforPersistentMeshPoints(IMesh original, IMesh replacement, bool transferregionNS, bool transferPointNS = false)
        {
            if (original == null || replacement == null)
                return null;

            List<IPersistentMeshPoint> persistentMeshPoints = FindPersistentMeshPoints(Occurrence.GetMaster(original));
            if (persistentMeshPoints == null)
                return null;

            IMesh replacementMaster = Occurrence.GetMaster(replacement);
            List<IPersistentMeshPoint> moved = null;
            foreach (IPersistentMeshPoint persistentMeshPoint in persistentMeshPoints)
            {
                bool isPoint = persistentMeshPoint.Code == MeshPointCode.Vertex0 || persistentMeshPoint.Code == MeshPointCode.Vertex1 ||
                    persistentMeshPoint.Code == MeshPointCode.Vertex2 || persistentMeshPoint.Code == MeshPointCode.MeshVertex ||
                    persistentMeshPoint.Code == MeshPointCode.Vertex;
                if (!(isPoint ? transferPointNS : transferregionNS) || persistentMeshPoint.Definition == null)
                    continue;

                persistentMeshPoint.Definition.Parent = replacementMaster.Definition;
                if (moved == null)
                    moved = new List<IPersistentMeshPoint>();
                moved.Add(persistentMeshPoint);
            }
            return moved;
        }

        public static void UpdatePersistentMeshPoint(IPersistentMeshPoint pmp, IMesh newMaster, int[] newSelections)
        {
            // Note that newSelections are based on mesh points which are zero-based, but the Mesh Editor uses a 1-based model where the index is subtracted when used internally so need to add one to the face index values before calling this
            IMeshPoint newMeshPoint = MeshPoint.Create(newMaster, newSelections);
            // Changes are applied to the master, so every occurrence of the point follows.
            IPersistentMeshPoint masterPersistentMeshPoint = Occurrence.GetMaster(pmp);
            if (masterPersistentMeshPoint.Definition != null)
            {
                masterPersistentMeshPoint.Definition.Parent = newMaster.Definition;
                PersistentMeshPoint.SetFacets(masterPersistentMeshPoint, newMeshPoint.Facets, false);
            }
        }

        public static IPersistentMeshPoint CreatePersistentMeshPoint(IMesh master, int[] selections)
        {
            // Note that newSelections are based on mesh points which are zero-based, but the Mesh Editor uses a 1-based model where the index is subtracted when used internally so need to add one to the face index values before calling this
            IMeshPoint newMeshPoint = MeshPoint.Create(master, selections);
            IPersistentMeshPoint newPersistentMeshPoint = PersistentMeshPoint.Create(newMeshPoint);
            // The new point is reparented and given its facets through its master, mirroring
            // UpdatePersistentMeshPoint.
            IPersistentMeshPoint masterPersistentMeshPoint = Occurrence.GetMaster(newPersistentMeshPoint);
            if (masterPersistentMeshPoint.Definition != null)
            {
                masterPersistentMeshPoint.Definition.Parent = master.Definition;
                PersistentMeshPoint.SetFacets(masterPersistentMeshPoint, newMeshPoint.Facets, false);
            }
            return newPersistentMeshPoint;
        }

        /// <summary>
        /// Get the stored selection tables, including occurrences
        /// </summary>
        /// <param name="rootPart"></param>
        /// <returns></returns>
        static IEnumerable<IStoredSelectionTable> GetAllStoredSelectionTables(IPart rootPart)
        {
            HashSet<IStoredSelectionTable> allTables = new HashSet<IStoredSelectionTable>();

            // A root part that is not alive yields an empty set instead of walking its parts.
            if (!NominalHelper.IsAlive(rootPart))
            {
                return allTables;
            }

            foreach (IPart part in rootPart.WalkParts)
            {
                // Make sure the part is still alive before using it
                if (NominalHelper.IsAlive(part))
                {
                    // Store the table, if there is one
                    if (CollectionHelper.TryGetSingleMember<IStoredSelectionTable>(Occurrence.GetMaster(part).GetChildren<IStoredSelectionTable>(), out IStoredSelectionTable table))
                    {
                        // The set removes duplicates, since several occurrences share one master
                        // and therefore one table.
                        allTables.Add(table);
                    }
                }
            }
            return allTables;
        }

        public static ICollection<IMeshPoint> MeshSelectBySourceGeometry(ICollection<IMesh> meshes, ICollection<IEvaluation> refGeometryList, bool fromSelection = false)
        {
            // Only mesh points are returned. Results from all meshes are flattened into one list.
            List<IMeshPoint> result = new List<IMeshPoint>();
            Dictionary<IEvaluation, ICollection<IEvaluation>> bodiesToSelection = new Dictionary<IEvaluation, ICollection<IEvaluation>>();
            FindSelectedFacets(meshes, refGeometryList, bodiesToSelection, fromSelection);

            foreach (KeyValuePair<IEvaluation, ICollection<IEvaluation>> kvp in bodiesToSelection)
            {
                foreach (IEvaluation ev in kvp.Value)
                {
                    if (ev is IMeshPoint meshPoint)
                    {
                        result.Add(meshPoint);
                    }
                }
            }

            return result;
        }

        private static void FindSelectedFacetsForFacetted(List<IMeshPoint> selectionHelpers, double tol, double tol2, ICollection<IMesh> meshes, Dictionary<IEvaluation, ICollection<IEvaluation>> bodiesToSelection)
        {
            // Loop through all the selection helpers (original mesh points) - get the mesh that underlies the selection helper
            foreach (IMeshPoint sh in selectionHelpers)
            {
                // The source mesh is resolved to its master so that its display and facet indices
                // are those of the master mesh.
                IMesh meshOriginal = Occurrence.GetMaster(sh.Parent);
                MeshDisplay meshOriginalDisplay = GraphicsSceneContext.GetMeshDisplay(meshOriginal);

                // Get the bounding box of the mesh (in world space)
                Box originalMeshBox = meshOriginalDisplay.BoundingBox;
                Box originalMeshBoxUnchanged = originalMeshBox;

                // Find the transform from mesh to master, so have to multiply by both
                Matrix meshTrans = Matrix.Identity;
                // The master transform and any occurrence transform are combined into one matrix,
                // so that a single multiplication places source geometry in world space.
                if (meshOriginal.MasterTransform != Matrix.Identity)
                {
                    meshTrans = meshOriginal.MasterTransform;
                }
                if (sh.Parent is IMeshOcc meshOccOrig)
                {
                    meshTrans = meshTrans * ComponentHelper.GetMatrix(OccurrenceTransform.GetTransformFromMaster(meshOccOrig));
                }
                // The box is moved into world placement and inflated by tol, so that touching or
                // slightly offset meshes still pass the coarse overlap test.
                originalMeshBox = meshTrans * originalMeshBox;
                originalMeshBox = originalMeshBox.Inflate(tol);

                // Determine the selected facets for the selection helper
                if (sh.Code == MeshPointCode.Selection || sh.Code == MeshPointCode.Face)
                {
                    int[] selectedFacets = null;
                    if (sh.Code == MeshPointCode.Selection)
                    {
                        selectedFacets = CollectionHelper.ToArray(sh.Facets);
                    }
                    else
                    {
                        // A face-coded point stands for one facet only.
                        selectedFacets = new int[1] { sh.FacetIndex };
                    }
                    // Only the selected facets are copied, so closest-point queries measure
                    // distance to the selection and not to the whole source mesh.
                    ConnectedMesh cm = meshOriginalDisplay.ConnectedMesh.CopyFacets(selectedFacets);

                    // Loop through candidate meshes that overlap the facets (we tolerantly overlap boxes here as we only need to see if any part of the facet group overlaps the bounding box of the mesh we are testing against) - get the mesh that potentially could overlap the selection helper
                    foreach (IMesh meshNew in meshes)
                    {
                        MeshDisplay meshNewDisplay = GraphicsSceneContext.GetMeshDisplay(meshNew);
                        Box newMeshBox = meshNewDisplay.BoundingBox;
                        ConnectedMesh cmCand = meshNewDisplay.ConnectedMesh;
                        if (originalMeshBox.Overlaps(newMeshBox))
                        {
                            if (cmCand != null)
                            {
                                // Collect all vertices or vertice centroids that overlap the box - loop over them and use BVH to get closest triangle points to see if we overlap the actual mesh and not just the box
                                bool[] overlap = new bool[cmCand.Vertices.Count];
                                List<Point3D> pointsToTest = new List<Point3D>();
                                Matrix meshTransNew = Matrix.Identity;
                                if (meshNew.MasterTransform != Matrix.Identity)
                                {
                                    meshTransNew = meshNew.MasterTransform;
                                }
                                if (meshNew is IMeshOcc meshOccNew)
                                {
                                    meshTransNew = meshTransNew * ComponentHelper.GetMatrix(OccurrenceTransform.GetTransformFromMaster(meshOccNew));
                                }

                                // Get the transform to test points in "original" space (so, transform points in "new" space to "original" space) (unless the original doesn't have a transform, or the "new" has the same transform as the original)
                                if (meshTrans != Matrix.Identity)
                                {
                                    // The inverse of the original transform is composed with the
                                    // new one to map new-mesh vertices into original-mesh space.
                                    // With an identity original, the new transform is used as is.
                                    meshTransNew = meshTrans.Inverse * meshTransNew;
                                }

                                // Note that the point is moved instead of the mesh so that the original mesh does not need to have the transform moniker
                                for (int i = 0; i < cmCand.Vertices.Count; i++)
                                {
                                    Point3D pointToTest = cmCand.Vertices[i].Position;
                                    if (meshTransNew != Matrix.Identity)
                                    {
                                        pointToTest = meshTransNew * pointToTest;
                                    }
                                    // The unchanged box is used here because the candidate points
                                    // have already been moved into the original mesh's own space.
                                    // The transformed, inflated box only serves the rough overlap
                                    // test.
                                    if (originalMeshBoxUnchanged.Contains(pointToTest))
                                    {
                                        overlap[i] = true;
                                        pointsToTest.Add(pointToTest);
                                    }
                                }

                                Point3D[] closestPoints = new Point3D[pointsToTest.Count];
                                double[] closestLengths = new double[pointsToTest.Count];
                                // Closest points are computed only for vertices inside the box.
                                // The result arrays are sized to that subset.
                                cm.ComputeClosestPointsBVH(pointsToTest.ToArray(), closestPoints, closestLengths);
                                int index = 0;
                                for (int i = 0; i < overlap.Length; i++)
                                {
                                    if (overlap[i])
                                    {
                                        // Filter out vertices that are too far away from the orginal facets
                                        if (Math.Abs(closestLengths[index++]) > tol2)
                                        {
                                            overlap[i] = false;
                                        }
                                    }
                                }

                                // Extract all the facets that are robustly contained and use them to create mesh point (or an error box will be shown)
                                List<int> facetsContained = new List<int>();
                                for (int i = 0; i < cmCand.Faces.Count; i++)
                                {
                                    ConnectedMeshFace face = cmCand.Faces[i];
                                    // A facet is kept only when all three of its vertices survived
                                    // both the box test and the distance filter. Facets straddling
                                    // the edge of the selection are dropped.
                                    if (overlap[face.V0] && overlap[face.V1] && overlap[face.V2])
                                    {
                                        facetsContained.Add(i);
                                    }
                                }

                                if (facetsContained.Count > 0)
                                {
                                    IMeshPoint candMeshPoint = MeshPoint.Create(meshNew, CollectionHelper.ToArray(facetsContained));
                                    if (meshNew is IMeshOcc meshOccNew2)
                                    {
                                        // For occurrences, the mesh point is converted to the
                                        // occurrence of the candidate mesh.
                                        candMeshPoint = Occurrence.GetEquivalentOccurrence(meshNew, candMeshPoint);
                                    }
                                    if (!bodiesToSelection.ContainsKey(meshNew))
                                    {
                                        bodiesToSelection.Add(meshNew, CollectionHelper.Create<IEvaluation>(candMeshPoint));
                                    }
                                    else
                                    {
                                        // Each mesh keeps a single mesh point. A new candidate is
                                        // merged into the existing one instead of being added
                                        // alongside it.
                                        if (CollectionHelper.GetFirstMember(bodiesToSelection[meshNew]) is IMeshPoint sel)
                                        {
                                            MeshPoint.Merge(candMeshPoint, sel, MeshPoint.MergeType.Add, out IMeshPoint result);
                                            ICollection<IEvaluation> newRefGeometry = new List<IEvaluation>();
                                            newRefGeometry.Add(result);
                                            bodiesToSelection[meshNew] = newRefGeometry;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        public static List<int[]> FindSelectedFacetsForMesh(ConnectedMesh cmToTest, ConnectedMesh cmToTestAgainst, ICollection<int[]> selectedFacets, double tol, IProgressTrackerTask progressTracker = null)
        {
            List<int[]> facesToSimplify = new List<int[]>();
            foreach (int[] facets in selectedFacets)
            {
                if (progressTracker != null)
                {
                    progressTracker.Step();
                }

                // Check for complete containment - any part of the selection outside is an error (we don't classify as contained if any part is not within in the other mesh)
                List<int> indicesToTest = new List<int>();
                List<Point3D> centerPointsOfSelectionToTest = new List<Point3D>();

                ConnectedMesh meshCopy = cmToTestAgainst.CopyFacets(facets);
                Box meshBox = meshCopy.BoundingBox;
                // The selection's box is inflated by twice tol so that centroids lying just
                // outside, within the tolerance, are still measured by the closest-point test.
                meshBox = meshBox.Inflate(2.0 * tol);

                // Every facet of the mesh under test is scanned for each selection. The cost is
                // the number of selections times the facet count.
                for (int i = 0; i < cmToTest.FaceCount(); i++)
                {
                    Point3D corner0 = cmToTest.Vertices[cmToTest.Faces[i].V0].Position;
                    Point3D corner1 = cmToTest.Vertices[cmToTest.Faces[i].V1].Position;
                    Point3D corner2 = cmToTest.Vertices[cmToTest.Faces[i].V2].Position;

                    // Add center point (centroid)
                    Point3D center = Point3D.GetCentroid(new Point3D[] { corner0, corner1, corner2 });
                    if (meshBox.Contains(center))
                    {
                        centerPointsOfSelectionToTest.Add(center);
                        indicesToTest.Add(i);
                    }
                }

                if (centerPointsOfSelectionToTest.Count > 0)
                {
                    Point3D[] slowPoints = new Point3D[centerPointsOfSelectionToTest.Count];
                    double[] slowDistance = new double[centerPointsOfSelectionToTest.Count];
                    meshCopy.ComputeClosestPointsBVH(centerPointsOfSelectionToTest.ToArray(), slowPoints, slowDistance);

                    // save off closest point if distance near zero, disregard otherwise
                    List<int> indicesOfMatchingFacesfromCandidate = new List<int>();
                    for (int i = 0; i < centerPointsOfSelectionToTest.Count; i++)
                    {
                        // The comparison is strict, so a centroid exactly tol away is rejected. A
                        // selection with no matching centroid adds no entry to the result, so
                        // results do not line up one-to-one with selectedFacets.
                        if (slowDistance[i] < tol)
                        {
                            indicesOfMatchingFacesfromCandidate.Add(indicesToTest[i]);
                        }
                    }

                    if (indicesOfMatchingFacesfromCandidate.Count > 0)
                    {
                        facesToSimplify.Add(indicesOfMatchingFacesfromCandidate.ToArray());
                    }
                }
            }

            return facesToSimplify;
        }


        public static List<int[]> FindSelectedFacetsForMeshUsingMidPoint(ConnectedMesh originalCM, ICollection<int[]> selectedFacets, double tol, ConnectedMesh newCM)
        {
            List<int[]> facesToSimplify = new List<int[]>();
            foreach (int[] facets in selectedFacets)
            {
                // Check for complete containment - any part of the selection outside is an error (we don't classify as contained if any part is not within in the other mesh)
                Point3D[] centerPointsOfSelectionToTest = new Point3D[facets.Length];

                // check for exact match (original to new only and separately new to original only)
                for (int i = 0; i < facets.Length; i++)
                {
                    ConnectedMeshFace face = originalCM.Faces[facets[i]];
                    Point3D corner0 = originalCM.Vertices[face.V0].Position;
                    Point3D corner1 = originalCM.Vertices[face.V1].Position;
                    Point3D corner2 = originalCM.Vertices[face.V2].Position;

                    // Add center point (mid-point)
                    centerPointsOfSelectionToTest[i].X = (corner0.X + corner1.X + corner2.X) / 3.0;
                    centerPointsOfSelectionToTest[i].Y = (corner0.Y + corner1.Y + corner2.Y) / 3.0;
                    centerPointsOfSelectionToTest[i].Z = (corner0.Z + corner1.Z + corner2.Z) / 3.0;
                }

                // All points are checked, now find the closest ones
                Point3D[] slowPoints = new Point3D[facets.Length];
                double[] slowDistance = new double[facets.Length];
                int[] slowIndex = new int[facets.Length];
                // slowIndex returns the facet of newCM closest to each centroid. Several original
                // facets can map to the same new facet, so an entry may contain repeated indices.
                newCM.ComputeClosestPointsBVH(centerPointsOfSelectionToTest, slowPoints, slowDistance, slowIndex);

                // save off closest point if distance near zero, disregard otherwise
                List<int> indicesOfMatchingFacesfromNewCAD = new List<int>();
                for (int i = 0; i < facets.Length; i++)
                {
                    if (slowDistance[i] < tol)
                    {
                        indicesOfMatchingFacesfromNewCAD.Add(slowIndex[i]);
                    }
                }

                // Empty matches are skipped, so the output list can be shorter than selectedFacets
                // and is not positional.
                if (indicesOfMatchingFacesfromNewCAD.Count > 0)
                {
                    facesToSimplify.Add(indicesOfMatchingFacesfromNewCAD.ToArray());
                }
            }

            return facesToSimplify;
        }

        public static void FindSelectedFacetsForCAD(List<INominalFace> selectionHelpers, double tol, double tol2, ICollection<IMesh> meshes, Dictionary<IEvaluation, ICollection<IEvaluation>> bodiesToSelection)
        {
            // Loop through all the selection helpers (original CAD bodies) - get the mesh that underlies the selection helper (note this can a quite a bounding box, so only use this for a rough "overlap" test, not as a robust check that we overlap the mesh as well)
            foreach (INominalFace sh in selectionHelpers)
            {
                IBodyDisplay bodyDisplay = GraphicsSceneContext.GetBodyDisplay(sh.Parent);
                IFaceInfo faceInfo = null;

                INominalFace face = Occurrence.GetMaster(sh);
                // Faces without per-face display information are skipped without any match.
                if (bodyDisplay.PerFaceInfo.TryGetValue(face.ModelerFace, out faceInfo))
                {
                    Box faceBox = faceInfo.MeshBox;
                    Box faceBoxUnchanged = faceBox;

                    Matrix faceTrans = Matrix.Identity;
                    if (sh is INominalFaceOcc faceOcc)
                    {
                        faceTrans = ComponentHelper.GetMatrix(OccurrenceTransform.GetTransformFromMaster(faceOcc));
                        faceBox = faceTrans * faceBox;
                    }
                    faceBox = faceBox.Inflate(tol);
                    // Both boxes are inflated by tol. The transformed box is used for the mesh-box
                    // overlap test, and the unchanged one for containment of transformed vertices.
                    faceBoxUnchanged = faceBoxUnchanged.Inflate(tol);

                    // Loop through candidate meshes that overlap the facets - get the mesh that potentially could overlap the selection helper
                    foreach (IMesh meshNew in meshes)
                    {
                        MeshDisplay meshNewDisplay = GraphicsSceneContext.GetMeshDisplay(meshNew);
                        Box newMeshBox = meshNewDisplay.BoundingBox;
                        ConnectedMesh cmCand = meshNewDisplay.ConnectedMesh;

                        Matrix meshTransNew = Matrix.Identity;
                        if (meshNew.MasterTransform != Matrix.Identity)
                        {
                            meshTransNew = meshNew.MasterTransform;
                        }
                        if (meshNew is IMeshOcc meshNewOcc)
                        {
                            meshTransNew = meshTransNew * ComponentHelper.GetMatrix(OccurrenceTransform.GetTransformFromMaster(meshNewOcc));
                        }

                        // Get the transform to test points in "face" space (so, transform points in "new mesh" space to "face" space) (unless the face doesn't have a transform, or the new mesh has the same transform as the face) 
                        if(faceTrans != Matrix.Identity)
                        {
                            // The same mapping is applied for faces: new-mesh points are taken
                            // into the face's master space, so that the untransformed face box and
                            // the master face geometry can be used.
                            meshTransNew = faceTrans.Inverse * meshTransNew;
                        }

                        if (faceBox.Overlaps(newMeshBox)) // Could use FaceInfo.Radius here as well as check mesh boxes, probably not a huge win since NominalFaces are usually small
                        {
                            if (cmCand != null)
                            {
                                // The tighter tol2 distance filter is applied inside this call
                                // after the box test.
                                ICollection<int> facetsContained = FindSelectedFacesForCAD(cmCand, meshTransNew, faceBoxUnchanged, face, tol2);
                                if (facetsContained.Count > 0)
                                {
                                    IMeshPoint candMeshPoint = MeshPoint.Create(meshNew, CollectionHelper.ToArray(facetsContained));
                                    if (meshNew is IMeshOcc meshNewOcc2)
                                    {
                                        candMeshPoint = Occurrence.GetEquivalentOccurrence(meshNew, candMeshPoint);
                                    }
                                    if (!bodiesToSelection.ContainsKey(meshNew))
                                    {
                                        // The first hit for a mesh creates its entry. Later hits
                                        // are merged below, so each mesh maps to one combined
                                        // selection.
                                        bodiesToSelection.Add(meshNew, CollectionHelper.Create<IEvaluation>(candMeshPoint));
                                    }
                                    else
                                    {
                                        if(CollectionHelper.GetFirstMember(bodiesToSelection[meshNew]) is IMeshPoint sel)
                                        {
                                            MeshPoint.Merge(candMeshPoint, sel, MeshPoint.MergeType.Add, out IMeshPoint result);
                                            ICollection<IEvaluation> newRefGeometry = new List<IEvaluation>();
                                            newRefGeometry.Add(result);
                                            bodiesToSelection[meshNew] = newRefGeometry;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // (end loop for candidate meshes)
                }
            }
            // (end loop for bodies)
        }

        /// <summary>
        /// Given a set of faces, will attempt to find the smallest, containing face for every mesh region in the connected mesh
        /// This is needed because we can not always assume one to one matching between the original CAD and the mesh, especially in the case of rounds
        /// </summary>
        /// <param name="meshPoints"></param>
        /// <param name="faces"></param>
        /// <param name="tol"></param>
        /// <returns></returns>
        public static IFace[] MatchMeshRegionsToFaces(List<IMeshPoint> meshPoints, ICollection<IFace> faces, double tol, ConnectedMesh cmIn = null)
        {
            // Results are positional. Entry i belongs to meshPoints[i] and stays null when no face
            // contains that region.
            IFace[] facesFromRegionMesh = new IFace[meshPoints.Count];

            // Establish the boxes for the faces in local space
            Dictionary<IFace, Box> faceToBox = new Dictionary<IFace, Box>();
            foreach (IFace face in faces)
            {
                // Face boxes are taken in local space with the identity transform, so the mesh
                // points are compared in the same untransformed space.
                Box boxLocal = face.GetBoundingBox(Matrix.Identity).Inflate(tol);
                faceToBox.Add(face, boxLocal);
            }

            // // Loop over all the mesh regions from the mesh (facets to use)
            int i = 0;
            foreach (IMeshPoint meshPoint in meshPoints)
            {
                facesFromRegionMesh[i] = null;
                MeshDisplay meshCurrentDisplay = GraphicsSceneContext.GetMeshDisplay(meshPoint.Parent);

                // When a mesh is supplied, it replaces the display mesh for every region. The
                // facet indices of each mesh point must then index into that mesh.
                if (cmIn != null || (meshCurrentDisplay != null && meshCurrentDisplay.ConnectedMesh != null))
                {
                    ConnectedMesh meshCur;
                    if (cmIn != null)
                    {
                        meshCur = cmIn;
                    }
                    else
                    {
                        meshCur = meshCurrentDisplay.ConnectedMesh;
                    }

                    // Find points from the facets
                    HashSet<int> facesUsingPoints = new HashSet<int>();
                    // The vertices are gathered into a set, so vertices shared between facets are
                    // counted once when building the box.
                    foreach (int facet in meshPoint.Facets)
                    {
                        facesUsingPoints.Add(meshCur.Faces[facet].V0);
                        facesUsingPoints.Add(meshCur.Faces[facet].V1);
                        facesUsingPoints.Add(meshCur.Faces[facet].V2);
                    }

                    // Compute the box for the points
                    Point3D[] points = new Point3D[facesUsingPoints.Count];
                    int j = 0;
                    foreach (int facesUsingPoint in facesUsingPoints)
                    {
                        points[j++] = meshCur.Vertices[facesUsingPoint].Position;
                    }
                    Box boxOfPoinsFromMesh = new Box(points);

                    // Compute the distance to use for the containment test based off of tol
                    double innerTol = tol;
                    // The outer band is five times the inner one. Example: with tol = 0.01, points
                    // within 0.01 of a face pass directly, points between 0.01 and 0.05 go through
                    // the mesh-thickness check, and points beyond 0.05 reject the face.
                    double outerTol = 5.0 * innerTol;

                    // If the mesh region is small, we can't rely on the fixed outerTol
                    // Instead we borrow a small amount from the size of the region
                    if (boxOfPoinsFromMesh.Diameter < tol)
                    {
                        // For tiny regions both bands shrink to half the region diameter. Example:
                        // a diameter of 0.004 with tol 0.01 gives innerTol = outerTol = 0.002.
                        innerTol = boxOfPoinsFromMesh.Diameter / 2.0;
                        outerTol = innerTol;
                    }

                    // Deal with case when the mesh is very small  - this handles only verifying containment if nearly within a short distance, e.g., 5*innerTol
                    if(boxOfPoinsFromMesh.Diameter < outerTol)
                    {
                        // This clamps outerTol to the diameter. After the step above, the diameter
                        // is never less than outerTol, so small regions still reach the
                        // containment test below.
                        outerTol = boxOfPoinsFromMesh.Diameter;
                    }

                    using (VisualBreakpoint vb = new VisualBreakpoint(VisualBreakpoint.MatchFacesToFacetGroups))
                    {
                        ConnectedMesh cm = meshCur.CopyFacets(CollectionHelper.ToArray(meshPoint.Facets));
                        if (boxOfPoinsFromMesh.Diameter > outerTol)
                        {
                            vb.AddFacets(cm, System.Drawing.Color.Aqua, System.Drawing.Color.Plum);
                        }
                        else
                        {
                            vb.AddFacets(cm, System.Drawing.Color.Red, System.Drawing.Color.Plum);
                        }
                    }

                    // Iterate over all these points
                    if (boxOfPoinsFromMesh.Diameter >= outerTol)
                    {
                        // Find the smallest face in the original part that completely contains the facet group
                        bool notCompletelyContainedByFace = false;
                        double diameterOfSmallestContainmentFace = double.MaxValue;

                        foreach (var faceToCheck in faceToBox)
                        {
                            // reset for the next face check
                            double sumDistance = 0.0;
                            notCompletelyContainedByFace = false;

                            using (VisualBreakpoint vb = new VisualBreakpoint(VisualBreakpoint.MatchFacesToFacetGroupsBoxes))
                            {
                                vb.Add(boxOfPoinsFromMesh, System.Drawing.Color.Red);
                                vb.Add(faceToCheck.Value, System.Drawing.Color.Blue);
                            }
                            // The box test is only a cheap prefilter. Containment is then
                            // confirmed point by point by projecting onto the face surface.
                            if (faceToCheck.Value.Contains(boxOfPoinsFromMesh))
                            {
                                notCompletelyContainedByFace = true;
                                for (int k = 0; k < points.Length; k++)
                                {
                                    ISurfaceEvaluation closestPointOnFace = ((IHasSurface)faceToCheck.Key).ProjectPoint(points[k]);
                                    var normal = closestPointOnFace.Normal;
                                    double distanceVertex = Point3D.GetDistanceOfTwoPoints(closestPointOnFace.Point, points[k]);
                                    if (distanceVertex > sumDistance)
                                    {
                                        sumDistance = distanceVertex;
                                    }
                                    // A point between innerTol and outerTol is not rejected
                                    // outright. It is accepted only if the copied mesh region lies
                                    // within innerTol of the projected face point.
                                    if (distanceVertex > innerTol)
                                    {
                                        if (distanceVertex > outerTol) // Return containment to false - i.e., completely contained only up to second stage distance
                                        {
                                            // Any point farther than outerTol disqualifies this
                                            // face for the whole region.
                                            notCompletelyContainedByFace = false;
                                            break;
                                        }
                                        else
                                        {
                                            // When a mesh region is too far away, there may be ghost connections in the mesh that make the thickness and normals not line up 
                                            // In this zone, we refactor the test to be "nearly contained" based on mesh region thickness "post-first-pass removal of rogue facets, e.g., in Aluminum Handle when near Thick0"
                                            ConnectedMesh cm = meshCur.CopyFacets(CollectionHelper.ToArray(meshPoint.Facets));
                                            Point3D closestPointOnMeshRegion = Point3D.Origin;
                                            Vector normalOnMeshRegion = Vector.Zero;
                                            cm.SetThicknessClass();
                                            // The thickness classification is set on the copied
                                            // region before the closest point is computed on it.
                                            cm.ComputeClosestPoint(closestPointOnFace.Point, ref closestPointOnMeshRegion, ref normalOnMeshRegion);

                                            // Verify the closest point - box test from above does not force mesh thickness class relationship
                                            double distanceOppositeTriangle = Point3D.GetDistanceOfTwoPoints(points[k], closestPointOnMeshRegion);
                                            if (distanceOppositeTriangle > sumDistance)
                                            {
                                                sumDistance = distanceOppositeTriangle;
                                            }
                                            if (distanceOppositeTriangle > innerTol)
                                            {
                                                notCompletelyContainedByFace = false;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            // Despite its name, sumDistance holds the largest single point-to-face
                            // distance, not a sum. The face with the smallest such maximum wins,
                            // so among nested containing boxes the tightest-fitting surface is
                            // chosen.
                            if (notCompletelyContainedByFace && diameterOfSmallestContainmentFace > sumDistance)
                            {
                                // Save off the smallest face that completely contains the face group
                                diameterOfSmallestContainmentFace = sumDistance;
                                facesFromRegionMesh[i] = faceToCheck.Key;
                            }
                        }
                    }
                }
                i++;
            }

            return CollectionHelper.ToArray(facesFromRegionMesh);
        }

        public static ICollection<int> FindSelectedFacesForCAD(ConnectedMesh cm, Matrix meshTrans, Box masterFaceBox, INominalFace masterFace, double tol2)
        {
            // Check for complete containment - any part of the selection outside is an error (we don't classify as contained if any part is not within in the other mesh)
            bool[] overlap = new bool[cm.Vertices.Count];
            List<Point3D> pointsToTest = new List<Point3D>();

            // Note that the point is moved instead of the mesh so that the original mesh does not need to have the transform moniker
            for (int i = 0; i < cm.Vertices.Count; i++)
            {
                Point3D pointToTest = cm.Vertices[i].Position;
                if (meshTrans != Matrix.Identity)
                {
                    pointToTest = meshTrans * pointToTest;
                }
                if (masterFaceBox.Contains(pointToTest))
                {
                    overlap[i] = true;
                    pointsToTest.Add(pointToTest);
                }
            }

            // Copy the face into a new body
            ISolidBody faceBody = masterFace.Parent.Form.Body.CopyFacesIntoNewBody(CollectionHelper.Create(masterFace.ModelerFace));

            // Find closest points on the point set to the "selection helpers" (original CAD body faces to be replaced by mesh regions in the imported mesh)
            
            // We might as well get the closest face info while we're at it, so we can use these for caption transfer (not yet relevant for NamedSelections though)
            IList<double> closestLengths = null;             // length
            IList<Point3D> closestPoints = null;             // point on face body

            MeshSettings ms = UserSettings.Default.MeshSettings;
            // The tessellation deviation is capped at tol2 so that faceting error alone cannot
            // push distances past the tol2 filter applied afterwards.
            if(ms.Deviation > tol2)
            {
                ms.Deviation = tol2;
            }
            TessellationInfo createInfo = new TessellationInfo(ms.Deviation, ms.Angle, ms.AspectRatio, ms.MaxEdgeLength, UserSettings.Default.MultiThreadedFaceting);
            // The closest lengths come back in the order of pointsToTest, which is the order the
            // filter loop below relies on.
            faceBody.PointDistance(pointsToTest, pointsToTest.Count, out closestLengths, out closestPoints, null, createInfo);

            // The empty using block disposes the copied face body. It has to stay after
            // PointDistance, which still uses the body.
            using (faceBody)
            {
            }

            int index = 0;
            for (int i = 0; i < overlap.Length; i++)
            {
                if (overlap[i])
                {
                    // Filter out vertices that are too far away from the orginal facets
                    if (Math.Abs(closestLengths[index++]) > tol2)
                    {
                        overlap[i] = false;
                    }
                }
            }

            // Extract all the facets that are robustly contained and use them to create mesh point (or an error box will be shown)
            List<int> facetsContained = new List<int>();
            for (int i = 0; i < cm.Faces.Count; i++)
            {
                ConnectedMeshFace face = cm.Faces[i];
                // As above, a facet counts only when all three vertices are marked, so partial
                // overlaps never enter the selection.
                if (overlap[face.V0] && overlap[face.V1] && overlap[face.V2])
                {
                    facetsContained.Add(i);
                }
            }

            return facetsContained;
        }

        /// <summary>
        /// New version of algorithm able to find mesh selections from different kinds of bodies
        /// Not handling mesh selections on mesh bodies; there are other higher level algorithms to do this
        /// </summary>
        /// <param name="meshes"></param>
        /// <param name="unassociated"></param>
        /// <param name="bodiesToSelection"></param>
        public static void FindSelectedFacets(ICollection<IMesh> meshes, ICollection<IEvaluation> unassociated, Dictionary<IEvaluation, ICollection<IEvaluation>> bodiesToSelection, bool fromSelection = false)
        {
            // Note the fromSelection flag is needed because we need to be able to query "none" as an acceptable answer - if I select nothing and create a mesh selection
            // Similarly if I select more than the remainder of a region - have to we artificially overselect then queries can work

            if (meshes.Count > 0 && unassociated.Count > 0)
            {
                List<INominalFace> originalCADBodies = new List<INominalFace>();
                List<IMeshPoint> originalMeshSelections = new List<IMeshPoint>();

                // Convert to arrays here
                foreach (IEvaluation obj in unassociated)
                {
                    if (obj is INominalBody solidBody) // This is collateral from the API for "Save as mesh" body selection (and works fine)
                    {
                        originalCADBodies.AddRange(solidBody.Faces);
                    }
                    else if (obj is INominalFace solidFace)
                    {
                        originalCADBodies.Add(solidFace);
                    }
                    else if (obj is IMeshPoint selMO)
                    {
                        originalMeshSelections.Add(selMO);
                    }
                    else if (obj is IMesh meshMO) // Same as converting from body to faces, as we need to find the selection these correspond to
                    {
                        MeshDisplay ms = GraphicsSceneContext.GetMeshDisplay(meshMO);
                        if (ms != null && ms.ConnectedMesh != null)
                        {
                            // A whole mesh is treated as a selection of all its facets, so it goes
                            // through the same facetted matching as an explicit mesh point.
                            int[] facetGroup = new int[ms.ConnectedMesh.Faces.Count];
                            for (int i = 0; i < facetGroup.Length; i++)
                            {
                                facetGroup[i] = i;
                            }
                            IMeshPoint meshPointFromMesh = MeshPoint.Create(meshMO, facetGroup);
                            // For an occurrence, the mesh point is converted to the occurrence so
                            // that its transform is taken into account when matching.
                            if (meshMO is IMeshOcc)
                            {
                                meshPointFromMesh = Occurrence.GetEquivalentOccurrence(meshMO, meshPointFromMesh);
                            }
                            originalMeshSelections.Add(meshPointFromMesh);
                        }
                    }
                }

                // CAD faces are matched only inside this branch, so without fromSelection a list
                // holding only bodies or faces produces nothing. With fromSelection the query runs
                // even when there are no mesh selections.
                if (originalMeshSelections.Count > 0 || fromSelection) // Flush bodies to selection if fromSelection - query all parts
                {
                    // Get tolerance used in modeler for ops in a query:
                    double tolModeler = Accuracy.FitTolerance;
                    // The second tolerance is ten times the modeler fit tolerance. It is the
                    // distance filter that decides whether a candidate vertex lies on the source
                    // geometry, while the fit tolerance only inflates boxes.
                    double viewTol10x = Accuracy.FitTolerance * 10.0; // view tolerance for using box only

                    if (originalCADBodies.Count > 0)
                    {
                        FindSelectedFacetsForCAD(originalCADBodies, tolModeler, viewTol10x, meshes, bodiesToSelection);
                    }

                    // This runs even when the list is empty. The loop inside then does nothing, so
                    // the call is harmless.
                    FindSelectedFacetsForFacetted(originalMeshSelections, tolModeler, viewTol10x, meshes, bodiesToSelection);
                }
            }
        }
    }
}
