using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;

namespace OblaLio
{
    /// <summary>
    /// Represents an instance of one face that has some relationship with another face.
    /// </summary>
    public abstract partial class FaceRelationship : Evaluation, IFaceRelationship
    {
        /// <summary>
        /// Helper method for TryApplyOptions. Gets the entire collection of face offsets that need to be applied, including
        /// any other faces that might be composite with a given face offset.
        /// </summary>
        /// <param name="nomBody">The body to which the faces belong.</param>
        /// <param name="nomFaceOffsets">The set of faces to offset and offset values that are to be used.</param>
        /// <param name="option">The OffsetFaceOption used to determine whether to include composite faces.</param>
        public static ICollection<KeyValuePair<INominalFace, double>> GetTotalFaceRelationships(INominalBody nomBody, ICollection<KeyValuePair<INominalFace, double>> nomFaceOffsets, OffsetFaceOption option)
        {
            // With composite faces turned off, the input collection is returned as it is, not a
            // copy.
            if (!option.KeepCompositeFace)
            {
                return nomFaceOffsets;
            }

            // Start with a dictionary that is a copy of the planned faces and offset distances.
            var totalFacesAndDistances = new Dictionary<INominalFace, Double>();

            // Add throws if the input holds the same face twice, so the caller must pass each face
            // once.
            foreach (var faceOffset in nomFaceOffsets)
            {
                totalFacesAndDistances.Add(faceOffset.Key, faceOffset.Value);
            }

            // Go through the face/offset pairs in the copy looking for composite faces.
            foreach (var faceOffset in nomFaceOffsets)
            {
                // See if the given faces are composite faces, add any other composite faces to the collection and offset by the same amount.
                ICompositeFaceRelationship relationship = CompositeRelationshipHelper.FindFaceRelationship(faceOffset.Key);
                // Each face in the composite group takes this planned face's offset. When two
                // planned faces share a group, the later one in the input wins, and even a planned
                // face's own offset is overwritten.
                if (relationship != null)
                {
                    // Even though all composite faces were added to the dictionary, we only used the planned face for use
                    // in determining if they are composite. We need to add all faces in the composite relationship that might
                    // not have been there already.
                    foreach (INominalFace compFace in relationship.Faces)
                    {
                        if (compFace != null)
                        {
                            // Remove then Add lets the latest offset replace any earlier entry for
                            // that face, including the planned one.
                            if (totalFacesAndDistances.ContainsKey(compFace))
                                totalFacesAndDistances.Remove(compFace);

                            totalFacesAndDistances.Add(compFace, faceOffset.Value);
                        }
                    }
                }
            }

            return totalFacesAndDistances;
        }


        /// <summary>
        /// Helper method for TryApplyOptions. Gets the entire collection of face/offset pairs that need to be applied, including
        /// any other faces that might be mirror relationship with a given face offset.
        /// </summary>
        /// <param name="nomBody">The body to which the faces belong.</param>
        /// <param name="nomFaceOffsets">The set of faces to offset and offset values that are to be used.</param>
        private static ICollection<KeyValuePair<INominalFace, double>> GetTotalMirrorFaces(INominalBody nomBody, ICollection<KeyValuePair<INominalFace, double>> nomFaceOffsets)
        {
            // Start with a dictionary that is a copy of the planned faces and offset distances.
            var totalFacesAndDistances = new Dictionary<INominalFace, Double>();

            foreach (var faceOffset in nomFaceOffsets)
            {
                totalFacesAndDistances.Add(faceOffset.Key, faceOffset.Value);
            }

            var mirrorRelationships = nomBody.Parent.GetChildren<IMirrorRelationship>();
            var facesAlreadyProcessed = new List<INominalFace>();
            var done = false;

            while (!done)
            {
                done = true;

                // Changes made through toBeChecked land in the dictionary only when the modifier
                // is disposed, so faces added in this pass are first examined on the next pass.
                using (var toBeChecked = totalFacesAndDistances.GetModifier())
                {
                    // Go through the list of faces and offset amounts.
                    foreach (var faceOffset in totalFacesAndDistances)
                    {
                        // We need to see if any of the faces with offsets are mirror faces.
                        // Look through our relationships looking for face/mirror pairs.
                        foreach (IMirrorRelationship relationship in mirrorRelationships)
                        {
                            if (relationship.FirstFace != null &&
                                !relationship.FirstFace.IsDeleted &&
                                relationship.SecondFace != null &&
                                !relationship.SecondFace.IsDeleted)
                            {
                                // See if we have one of our faces (the original stored in faceOffsets) matches, taking into account that the first or
                                // the second face might be our face in the face/offset pairs.
                                var otherFace = relationship.GetOtherFace(faceOffset.Key);
                                // A face seen for the first time takes the offset of the face it
                                // mirrors, and the loop runs again so that mirrors of that new
                                // face are also collected.
                                if (otherFace != null && !totalFacesAndDistances.ContainsKey(otherFace))
                                {
                                    // Add the new face and offset, mark that we need to go through the loop again.
                                    toBeChecked.Add(otherFace, faceOffset.Value);
                                    done = false;
                                }
                                // We have two mirror faces each in the face list in the planned operation. Change the distance so that they both
                                // have the same offset. We don't do any addition logic here.
                                else if (otherFace != null && totalFacesAndDistances.ContainsKey(otherFace) && !facesAlreadyProcessed.Contains(faceOffset.Key))
                                {
                                    // Add the face to the list of faces we've already processed.
                                    facesAlreadyProcessed.Add(otherFace);
                                    // Remove comes before Add so that the face's entry is replaced
                                    // rather than added a second time.
                                    toBeChecked.Remove(otherFace);
                                    toBeChecked.Add(otherFace, faceOffset.Value);
                                }
                            }
                        }
                    }
                }
            }

            return totalFacesAndDistances;
        }

        /// <summary>
        /// Fills offsetTable with every other member of the pattern that holds each planned face,
        /// each taking its source face's offset. Returns true only if at least one pattern face was
        /// found.
        /// </summary>
        private static bool TryGetPatternOffsets(IPart part, ICollection<KeyValuePair<INominalFace, double>> nomFaceOffsets, IDictionary<INominalFace, double> offsetTable)
        {
            var faceMemberDictionary = Pattern.GetFaceToMemberTable(part);
            bool result = false;
            
            foreach (var pair in nomFaceOffsets)
            {
                foreach (INominalFace nomFace in Pattern.GetAllOtherPatternedFaces(faceMemberDictionary, pair.Key, Matrix.Identity, null, null).Keys)
                {
                    result = true;
                    // The indexer overwrites, so a face reached from two planned faces keeps the
                    // offset of the one that comes later.
                    offsetTable[nomFace] = pair.Value;
                }
            }

            return result;
        }
        /// <summary>
        /// Helper method used by offsetFace, moveFace, and tweakFace. All of these operations can
        /// change face geometry. 
        /// This helper method does two things. First, on each of the face geometries passed in,
        /// it changes the surface if we have mirror relationships. Second, if we have outdated
        /// offset relationships
        /// </summary>
        public static void UpdateDependentFacesInBody(INominalBody nomBody, IList<IFaceGeometry> faceGeomList, bool keepMirror, bool ignoreOffset)
        {
            // With mirrors off and offsets ignored, no relationship can pass the filters below, so
            // the method does nothing.
            if (!keepMirror && ignoreOffset)
            {
                return;
            }

            IDictionary<IFace, IFaceGeometry> faceGeomDictionary = new Dictionary<IFace, IFaceGeometry>();

            // Make a dictionary of face to index
            foreach (IFaceGeometry faceGeom in faceGeomList)
            {
                // Add throws if two geometries in the list belong to the same face.
                faceGeomDictionary.Add(faceGeom.Face, faceGeom);
            }

            // Relationships are copied into a set so that dead ones can be dropped through the
            // modifier while it is being walked.
            var relationMembers = new Set<IFaceRelationship>(nomBody.Parent.GetChildren<IFaceRelationship>());
            var done = false;

            // Each geometry made here can drive further relationships, so passes repeat until one
            // adds nothing. Faces are only ever added, so the number of passes is bounded by the
            // number of faces.
            while (!done)
            {
                done = true;

                using (var membersModifier = relationMembers.GetModifier())
                {
                    // Loop through each relationship in the set.
                    foreach (IFaceRelationship relationship in relationMembers)
                    {
                        if (relationship.IsDeleted || relationship.FirstFace == null || relationship.FirstFace.IsDeleted ||
                            relationship.SecondFace == null || relationship.SecondFace.IsDeleted)
                        {
                            // A relationship with a deleted or missing face is dropped from the
                            // set, so it is not checked again on later passes.
                            membersModifier.Remove(relationship);
                            continue;
                        }

                        IMirrorRelationship mirror = relationship as IMirrorRelationship;
                        if (!keepMirror && mirror != null)
                        {
                            continue;
                        }

                        IOffsetRelationship offset = relationship as IOffsetRelationship;
                        if (ignoreOffset && offset != null)
                        {
                            continue;
                        }

                        INominalFace face1 = relationship.FirstFace;
                        // Only relationships with both faces in this body are handled; faces in
                        // other bodies are left alone.
                        if (face1.Parent != nomBody)
                        {
                            continue;
                        }

                        INominalFace face2 = relationship.SecondFace;
                        if (face2.Parent != nomBody || face1.ModelerFace == null || face2.ModelerFace == null)
                        {
                            continue;
                        }

                        // Geometry moves only from a changed face to an unchanged one. When both
                        // faces, or neither, already have new geometry, the relationship is
                        // skipped.
                        if (faceGeomDictionary.ContainsKey(face1.ModelerFace) && !faceGeomDictionary.ContainsKey(face2.ModelerFace))
                        {
                            // Is there any offset between the two faces. If there is, we need to make sure that all the faces that will be affected by
                            // the change are in the dictionary.
                            if (offset != null)
                            {
                                // Get all the faces offset from face2 and see if any of them are not in the dictionary. If they are not in
                                // the dictionary, we cannot make a change and leave this relationship alone for now.
                                bool allFacesInDictionary = faceGeomDictionary.Keys.ContainsAll(NominalHelper.GetModelerFaces(GetAllOffsetFaces(nomBody.Parent, face2)));
                                // Handling is deferred, not dropped: a later pass can apply it
                                // once the other offset faces have been added.
                                if (!allFacesInDictionary)
                                {
                                    continue;
                                }
                            }

                            IFaceGeometry existingCopy;
                            faceGeomDictionary.TryGetValue(face1.ModelerFace, out existingCopy);
                            if (existingCopy == null || existingCopy.Surface == null)
                            {
                                continue;
                            }

                            IFaceGeometry newCopy = relationship.GetSecondFaceGeometry((FaceGeometry)existingCopy);
                            // When the derived surface matches the face as it is now, nothing is
                            // added, which stops endless repeats of unchanged geometry.
                            if (newCopy.Surface != null && GeometryComparisonHelper.CoincidentForms(newCopy.Surface, face2.ModelerFace))
                            {
                                continue;
                            }

                            faceGeomList.Add(newCopy);
                            faceGeomDictionary.Add(face2.ModelerFace, newCopy);
                            done = false;
                        }
                        else if (faceGeomDictionary.ContainsKey(face2.ModelerFace) && !faceGeomDictionary.ContainsKey(face1.ModelerFace))
                        {
                            // Is there any offset between the two faces. If there is, we need to make sure that all the faces that will be affected by
                            // the change are in the dictionary.
                            if (offset != null)
                            {
                                // Get all the faces offset from face1 and see if any of them are not in the dictionary. If they are not in
                                // the dictionary, we cannot make a change and leave this relationship alone for now.
                                bool allFacesInDictionary = faceGeomDictionary.Keys.ContainsAll(NominalHelper.GetModelerFaces(GetAllOffsetFaces(nomBody.Parent, face1)));
                                if (!allFacesInDictionary)
                                {
                                    continue;
                                }
                            }

                            IFaceGeometry existingCopy;
                            faceGeomDictionary.TryGetValue(face2.ModelerFace, out existingCopy);
                            if (existingCopy == null || existingCopy.Surface == null)
                            {
                                continue;
                            }

                            // This is the same as the first branch but in reverse; the condition
                            // is the negation of the skip test used there.
                            IFaceGeometry newCopy = relationship.GetFirstFaceGeometry((FaceGeometry)existingCopy);
                            if (newCopy.Surface == null || !GeometryComparisonHelper.CoincidentForms(newCopy.Surface, face1.ModelerFace))
                            {
                                faceGeomList.Add(newCopy);
                                faceGeomDictionary.Add(face1.ModelerFace, newCopy);
                                done = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Helper method used by all of the operations that move faces. Updates the relationship members with the new offset
        /// value based on the face matching the two sides of the relationship.
        /// </summary>
        public static void UpdateOffsetValuesInBody(INominalBody nomBody, IList<IFaceGeometry> faceGeomList)
        {
            // Add throws if the same face appears twice in faceGeomList.
            IDictionary<IFace, IFaceGeometry> faceGeomDictionary = new Dictionary<IFace, IFaceGeometry>();

            // Make a dictionary of face to index
            foreach (IFaceGeometry faceGeom in faceGeomList)
            {
                faceGeomDictionary.Add(faceGeom.Face, faceGeom);
            }
            
            // Loop through each relationship in the set.
            foreach (IOffsetRelationship relationship in new Set<IOffsetRelationship>(nomBody.Parent.GetChildren<IOffsetRelationship>()))
            {
                if (relationship.IsDeleted || relationship.FirstFace == null || relationship.FirstFace.IsDeleted ||
                    relationship.SecondFace == null || relationship.SecondFace.IsDeleted)
                {
                    continue;
                }

                INominalFace face1 = relationship.FirstFace;
                if (face1.Parent != nomBody)
                {
                    continue;
                }

                INominalFace face2 = relationship.SecondFace;
                if (face2.Parent != nomBody || face1.ModelerFace == null || face2.ModelerFace == null)
                {
                    continue;
                }

                // Only relationships where at least one side has new geometry need their stored
                // offset computed again.
                if (!faceGeomDictionary.ContainsKey(face1.ModelerFace) && !faceGeomDictionary.ContainsKey(face2.ModelerFace))
                {
                    continue;
                }

                // See if we have a new face1 surface in the dictionary. If not, use the current one on the design face.
                ISurface surface1 = null;
                IFaceGeometry fg1;
                // When a face has no new geometry, or its new surface is null, its current surface
                // is used.
                if (faceGeomDictionary.ContainsKey(face1.ModelerFace) && faceGeomDictionary.TryGetValue(face1.ModelerFace, out fg1))
                {
                    surface1 = fg1.Surface;
                }

                if (surface1 == null)
                {
                    surface1 = face1.ModelerFace.Surface;
                }

                // See if we have a new face2 surface in the dictionary. If not, use the current one on the design face.
                ISurface surface2 = null;
                IFaceGeometry fg2;
                if (faceGeomDictionary.ContainsKey(face2.ModelerFace) && faceGeomDictionary.TryGetValue(face2.ModelerFace, out fg2))
                {
                    surface2 = fg2.Surface;
                }

                if (surface2 == null)
                {
                    surface2 = face2.ModelerFace.Surface;
                }

                double offset;
                if (FaceOffsets.TryGetOffsetValue(surface1, surface2, out offset))
                {
                    // Only the size comes from the surfaces; the stored sign is kept. For example,
                    // a stored value of -2 with a new distance of 3 becomes -3.
                    offset = Math.Abs(offset);
                    relationship.Offset = Accuracy.LengthIsPositive(relationship.Offset) ? offset : -offset;
                }
            }
        }


        /// <summary>
        /// Replaces the geometry of the given faces.
        /// </summary>
        public static ModificationResult ReplaceFaceGeometry(INominalBody nomBody, ModificationOptions options, out ICollection<INominalBody> additionalBodies, params NominalFaceGeometry[] nomFaceGeometries)
        {
            // The argument order changes here so the params array can come last.
            return ReplaceFaceGeometry(nomBody, nomFaceGeometries, options, out additionalBodies);
        }

        public static ModificationResult ReplaceFaceGeometry(INominalBody nomBody, ICollection<NominalFaceGeometry> nomFaceGeometries, ICollection<IEdgeGeometry> edgeGeometries, ModificationOptions options, out ICollection<INominalBody> additionalBodies)
        {
            return ReplaceFaceGeometry(nomBody, nomFaceGeometries, edgeGeometries, false, options, out additionalBodies);

        }

        public static ModificationResult ReplaceFaceGeometry(INominalBody nomBody, ICollection<NominalFaceGeometry> nomFaceGeometries, ModificationOptions options, out ICollection<INominalBody> additionalBodies)
        {
            return ReplaceFaceGeometry(nomBody, nomFaceGeometries, EmptyCollection<IEdgeGeometry>.Default, false, options, out additionalBodies);
        }
        public static ModificationResult ReplaceFaceGeometry(INominalBody nomBody, ICollection<NominalFaceGeometry> nomFaceGeometries, bool doNotRemoveContainedFillets, ModificationOptions options, out ICollection<INominalBody> additionalBodies)
        {
            return ReplaceFaceGeometry(nomBody, nomFaceGeometries, EmptyCollection<IEdgeGeometry>.Default, doNotRemoveContainedFillets, options, out additionalBodies);
        }

        public static ModificationResult ReplaceFaceGeometry(INominalBody nomBody, ICollection<NominalFaceGeometry> nomFaceGeometries, ICollection<IEdgeGeometry> edgeGeometries, bool doNotRemoveContainedFillets, ModificationOptions options, out ICollection<INominalBody> additionalBodies)
        {
            // Initialize to an empty collection
            additionalBodies = EmptyCollection<INominalBody>.Default;

            // An empty request counts as success and changes nothing.
            if (nomFaceGeometries.Count == 0)
            {
                return new ModificationResult(true);
            }

            if (CheckEscape())
            {
                return new ModificationResult(false, Properties.Resources.UserTermination, EmptyCollection<IEvaluation>.Default);
            }

            // Fix up the nomFaceGeometries to remove redundant fillets and blends that are between faces being offset.
            if (!doNotRemoveContainedFillets)
            {
                // The fillet sort keeps one entry per face: the first geometry given for a face
                // wins.
                nomFaceGeometries = SortOutBorderFillets(nomFaceGeometries, true);
            }

            // User has turned on MaintainOffsetRelationships or MaintainMirrorRelationships
            if (options.MaintainOffsetRelationships || options.MaintainMirrorRelationships)
            {
                // Gets the entire list of updated geometries, including any switches, mirrors, or offsets involving the given nomFace.
                nomFaceGeometries = GetTotalFaceGeometries(nomBody, nomFaceGeometries, options);
            }

            IMultiValueDictionary<INominalBody, NominalFaceGeometry> facesByBody = new MultiValueDictionary<INominalBody, NominalFaceGeometry>();
            foreach (NominalFaceGeometry ngeom in nomFaceGeometries)
            {
                // Followers may lie in other bodies of the part, so the work is grouped and done
                // one body at a time.
                facesByBody.Add(ngeom.Face.Parent, ngeom);
            }

            // create a list of blends or fillets that have been pulled out of the body
            List<INominalBlends> blendsToReapply = new List<INominalBlends>();
            // create a return value
            List<INominalBody> resultBodies = new List<INominalBody>();

            foreach (var pair in facesByBody)
            {
                INominalBody nomBody2 = pair.Key;
                ICollection<NominalFaceGeometry> ngColl = pair.Value;
                INominalForm form = nomBody2.Form;

                // for each result we should make a copy of the nominal face collection that we use
                // here and store it for later.
                ICollection<INominalFace> facesWithNewGeometry =
                    CollectionHelper.ConvertAll
                    <NominalFaceGeometry, INominalFace>
                    (ngColl,
                    delegate(NominalFaceGeometry nomFaceGeometry)
                    {
                        return nomFaceGeometry.Face;
                    });

                // Only faces whose surface actually changes are used to find adjacent fillets. A
                // face replaced with a coincident surface keeps its fillets.
                ICollection<INominalFace> changedFaces =
                    CollectionHelper.ConvertAll
                    <NominalFaceGeometry, INominalFace>
                    (ngColl,
                    delegate(NominalFaceGeometry nomFaceGeometry)
                    {
                        if (!GeometryComparisonHelper.CoincidentForms(nomFaceGeometry.Face.ModelerFace, nomFaceGeometry.Surface))
                        {
                            return nomFaceGeometry.Face;
                        }
                        return null;
                    });

                // Get rid of null items in the collection
                changedFaces = new List<INominalFace>(Walk.Filter(changedFaces, delegate(INominalFace nomface) { return nomface != null; }));

                // The tracker's changes stay in effect only if Complete is called. An early return
                // leaves them uncompleted, although bodies handled before this point stay
                // completed.
                using (ReusableLabelTracker subTracker = new ReusableLabelTracker(nomBody2))
                {
                    // make a table to contain the translation from nominal face geometry to 
                    // modeler face.
                    IDictionary<NominalFaceGeometry, IFace> faceTable = new Dictionary<NominalFaceGeometry, IFace>();
                    foreach (NominalFaceGeometry ngeom in ngColl)
                    {
                        faceTable[ngeom] = form.GetModelerFace(ngeom.Face);
                    }

                    // pull out the matching fillets and keep the results
                    IList<INominalBlends> resultsFound = GenericFillet3DHelper.RemoveAdjacentFillets(changedFaces, FilletSearchHelper.DefaultBoth,
                        subTracker, null, doNotRemoveContainedFillets ? facesWithNewGeometry : null);

                    if (CheckEscape())
                    {
                        return new ModificationResult(false, Properties.Resources.UserTermination, EmptyCollection<IEvaluation>.Default);
                    }

                    ICollection<IFaceGeometryReplacement> fgeoms =
                        CollectionHelper.ConvertAll
                        <NominalFaceGeometry, IFaceGeometryReplacement>
                        (ngColl,
                        delegate(NominalFaceGeometry nomFaceGeometry)
                        {
                            return nomFaceGeometry.GetFaceGeometry();
                        });

                    // replace all of the surfaces.
                    
                    ModelerStatus result = new ModelerStatus(false);
                    // rule out deleted faces or null faces as well as duplicate replacements
                    ICollection<IFaceGeometryReplacement> verifiedFaces = new Set<IFaceGeometryReplacement>();
                    foreach (IFaceGeometryReplacement fg in fgeoms)
                    {
                        // This skips null replacements and deleted faces; the set collapses
                        // duplicate replacements.
                        if (fg != null && !fg.Face.IsDeleted)
                        {
                            verifiedFaces.Add(fg);
                        }
                    }                    

                    bool replaceResult = ReplaceFaceHelper.ReplaceFaceGeometry(form.Body, verifiedFaces, edgeGeometries, subTracker, result);
                    // reapply the fillets
                    GenericFillet3DHelper.ReapplyFillets(resultsFound, nomBody2, subTracker);

                    if (replaceResult)
                    {
                        if (CheckEscape())
                        {
                            return new ModificationResult(false, Properties.Resources.UserTermination, EmptyCollection<IEvaluation>.Default);
                        }

                        // only complete the modification upon success.
                        subTracker.Complete();
                        resultBodies.AddRange(subTracker.SeparateBodies(true));
                        // Blends are gathered only for bodies that succeeded; edges that could not
                        // be filleted are reported from them at the end.
                        blendsToReapply.AddRange(resultsFound);
                    }
                    else
                    {
                        // did not succeed in replacing a face for some reason.
                        return new ModificationResult(form, result);
                    }
                }
            }
            additionalBodies = resultBodies;
            return ModificationResult.CollectUnfilletedEdges<INominalBlends>(blendsToReapply);
        }

        /// <summary>
        /// From a set of nominal face/nominal face geometry pairs, we want to strip out any of the nominal faces
        /// that are composed of fillet faces and blend faces. Any that are contained within a coaxial
        /// face group will have all of the faces in the group returned.
        /// </summary>
        private static IDictionary<INominalFace, T> SortOutBorderFillets<T>(ICollection<KeyValuePair<INominalFace, T>> faceCollection, bool collectCoaxial)
        {
            IDictionary<INominalFace, T> resultsDictionary = new Dictionary<INominalFace, T>();

            foreach (KeyValuePair<INominalFace, T> value in faceCollection)
            {
                // Add throws on a duplicate face; the wrapper below removes duplicates first.
                resultsDictionary.Add(value);
            }

            Set<INominalFace> nomFaces = new Set<INominalFace>(resultsDictionary.Keys);
            Set<IFace> modFaces = new Set<IFace>();

            foreach (KeyValuePair<INominalFace, T> value in resultsDictionary)
            {
                modFaces.Add(value.Key.ModelerFace);
            }

            // Create a new dictionary to contain our true results.
            Dictionary<INominalFace, T> trueResults = new Dictionary<INominalFace, T>();

            int nomFaceCount = nomFaces.Count;
            foreach (INominalFace nomFace in resultsDictionary.Keys)
            {
                bool exitEarly = false;
                bool exitEarlyCoaxial = false;

                // We are only assuming to remain within the confines of the 
                // body that this face came from, so then the other faces must be
                // the ones that are listed in the input.

                Set<INominalFace> adjacents = new Set<INominalFace>();
                
                // skip null adjacent faces, since modeler data
                // can incorrectly report the faces
                foreach (INominalFace face in nomFace.AdjacentFaces)
                {
                    if (face != null)
                    {
                        adjacents.Add(face);
                    }
                }

                // The planned faces are merged in. If the count stays at the planned total, every
                // non-null adjacent face is itself planned, and so is the face itself. For
                // example, with 3 planned faces and 2 neighbours already among them, the count
                // stays 3.
                adjacents.AddRange(nomFaces);

                if (adjacents.Count == nomFaceCount)
                {
                    // this face was not connected to other adjacent faces
                    exitEarly = true;

                    if (!trueResults.ContainsKey(nomFace))
                    {
                        trueResults.Add(nomFace, resultsDictionary[nomFace]);
                    }
                }

                // A face in a coaxial group brings in every face of that group with the same
                // value, even faces that were not planned. The first value to reach a group face
                // wins.
                if (collectCoaxial)
                {
                    ICoaxialFaceGroup first = FaceGroupHelper.FindGroup<ICoaxialFaceGroup>(nomFace);
                    if (first != null)
                    {
                        exitEarlyCoaxial = true;
                        T arg = resultsDictionary[nomFace];
                        foreach (INominalFace nfg in first.Faces)
                        {
                            if (!trueResults.ContainsKey(nfg))
                            {
                                trueResults.Add(nfg, arg);
                            }
                        }
                    }
                }

                if (!(exitEarly || exitEarlyCoaxial))
                {
                    // Run some more sophisticated checks
                    IFace modFace = nomFace.ModelerFace;

                    if (!FilletFace.IsFilletFace(modFace))
                    {
                        // The face isn't a fillet, so we want to keep it
                        trueResults.Add(nomFace, resultsDictionary[nomFace]);
                    }
                    else
                    {
                        // It was a fillet, look for a reason to exclude it
                        bool exclude = false;
                        foreach (IEdge edge in modFace.Edges)
                        {
                            IFace adjacentFaceFromEdge = modFace.GetAdjacentFace(edge);

                            // A fillet that runs smoothly into an unplanned face that is not a
                            // fillet is dropped. Fillets lying wholly between planned faces are
                            // kept.
                            if (adjacentFaceFromEdge != null &&
                                !modFaces.Contains(adjacentFaceFromEdge) &&
                                !FilletFace.IsFilletFace(adjacentFaceFromEdge) &&
                                EdgeHelper.EdgeIsSmooth(edge))
                            {
                                // If the potential (actually, definite) BorderFillet is connected to a face that's
                                // in NOT our planned facId set and isn't also a smoothly connected fillet face (for legacy bodies),
                                // then we want to return it in the results (otherwise, we'd strip it out)
                                exclude = true;
                                break;
                            }
                        }

                        if (!exclude)
                        {
                            trueResults.Add(nomFace, resultsDictionary[nomFace]);
                        }
                    }
                }
            }

            if (trueResults.Count != 0)
            {
                return trueResults;
            }

            return resultsDictionary;
        }

        /// <summary>
        /// Convenience version of the method for use with facIds and also using
        /// the default dictionary type.
        /// </summary>
        private static ICollection<NominalFaceGeometry> SortOutBorderFillets(IEnumerable<NominalFaceGeometry> nomFaceGeometries, bool collectCoaxialSurface)
        {
            var collection = new Dictionary<INominalFace, NominalFaceGeometry>();

            foreach (NominalFaceGeometry geom in nomFaceGeometries)
            {
                // Only the first geometry given for each face is kept.
                if (!collection.ContainsKey(geom.Face))
                {
                    collection.Add(geom.Face, geom);
                }
            }

            return SortOutBorderFillets<NominalFaceGeometry>(collection, collectCoaxialSurface).Values;
        }

        private static ICollection<NominalFaceGeometry> GetTotalFaceGeometries(INominalBody nomBody, ICollection<NominalFaceGeometry> nomFaceGeometries, ModificationOptions options)
        {
            // Start with any pattern members that are affected
            List<NominalFaceGeometry> list = new List<NominalFaceGeometry>();

            IPart part = nomBody.Parent;

            // This method replaces the planned faces list with the plan that only includes the faces tagged for offset and pattern progenies
            if (TryGetPatternReplacements(part, nomFaceGeometries, list))
            {
                nomFaceGeometries = CompoundCollection<NominalFaceGeometry>.Create(nomFaceGeometries, list);
            }

            // doneSoFar grows while it is being walked. Lookups go by face reference and scan the
            // list in order, so the first geometry found for a face wins.
            List<NominalFaceGeometry> doneSoFar = new List<NominalFaceGeometry>(nomFaceGeometries);

            // Go through all offset relationships to update geometry and faces if necessary
            var relationMembers = new Set<IFaceRelationship>(part.GetChildren<IFaceRelationship>());

            var compositeMembers = CompositeRelationshipHelper.GetRelationships(part);

            var done = false;

            // Each pass can add geometry that drives other relationships. The loop stops when
            // neither the relationship pass nor the composite pass adds anything.
            while (!done)
            {
                done = true;

                using (var relationMembersModifier = relationMembers.GetModifier())
                {
                    // Loop through each relationship in the set.
                    foreach (IFaceRelationship relationship in relationMembers)
                    {
                        if (relationship.IsDeleted || relationship.FirstFace == null || relationship.FirstFace.IsDeleted || relationship.FirstFace.ModelerFace == null ||
                            relationship.SecondFace == null || relationship.SecondFace.IsDeleted || relationship.SecondFace.ModelerFace == null)
                        {
                            relationMembersModifier.Remove(relationship);
                            continue;
                        }

                        INominalFace face1 = relationship.FirstFace;
                        INominalFace face2 = relationship.SecondFace;

                        NominalFaceGeometry geom1, geom2;
                        INominalFace changedFace = null;
                        bool reverseSurface = false;

                        // Only a relationship with exactly one side already changed adds geometry.
                        // reverseSurface means the changed face is the first face, so the second
                        // face's geometry is derived.
                        if (TryGetGeometry(doneSoFar, face1, out geom1))
                        {
                            if (!TryGetGeometry(doneSoFar, face2, out geom2))
                            {
                                changedFace = face1;
                                reverseSurface = true;
                            }
                        }
                        else if (TryGetGeometry(doneSoFar, face2, out geom1))
                        {
                            if (!TryGetGeometry(doneSoFar, face1, out geom2))
                            {
                                changedFace = face2;
                                reverseSurface = false;
                            }
                        }                        

                        if (changedFace != null)
                        {
                            IOffsetRelationship offset = relationship as IOffsetRelationship;

                            if (offset != null)
                            {
                                OffsetRelationshipBaseline baseline = offset.Baseline;

                                // Check to make sure we have the user option turned on
                                if (options.MaintainOffsetRelationships || baseline == OffsetRelationshipBaseline.Center)
                                {
                                    // The center adjustment only runs when
                                    // MaintainOffsetRelationships is off, which happens when the
                                    // caller gathers geometry because only mirror relationships
                                    // are maintained.
                                    if (!options.MaintainOffsetRelationships && baseline == OffsetRelationshipBaseline.Center)
                                    {
                                        double val;
                                        // Adjust the offset evaluation to match up with the new geometry being set - since we are using a
                                        // center baseline.
                                        if (FaceOffsets.TryGetOffsetValue(geom1.Face.ModelerFace.Surface, geom1.Surface, out val))
                                        {
                                            // The amount added is twice the distance the changed
                                            // face moved. For example, a move of 0.5 raises the
                                            // offset by 1.0.
                                            offset.Offset += (2 * val);
                                        }
                                    }

                                    if (reverseSurface)
                                    {
                                        geom2 = relationship.GetSecondFaceGeometry(geom1);
                                    }
                                    else
                                    {
                                        geom2 = relationship.GetFirstFaceGeometry(geom1);
                                    }

                                    if (geom2 != null)
                                    {
                                        doneSoFar.Add(geom2);
                                        done = false;
                                    }
                                }
                            }
                            else if (options.MaintainMirrorRelationships)
                            {
                                if (reverseSurface)
                                {
                                    geom2 = relationship.GetSecondFaceGeometry(geom1);
                                }
                                else
                                {
                                    geom2 = relationship.GetFirstFaceGeometry(geom1);
                                }

                                if (geom2 != null)
                                {
                                    doneSoFar.Add(geom2);
                                    done = false;
                                }
                            }
                        }
                    }
                }

                // Now go through our composite relationships since the user has given us the offset parameter
                using (var compositeModifier = compositeMembers.GetModifier())
                {
                    foreach (ICompositeRelationship relationship in compositeMembers)
                    {
                        ICompositeFaceRelationship compFaceRelationship = relationship as ICompositeFaceRelationship;
                        if (compFaceRelationship == null || compFaceRelationship.IsDeleted)
                        {
                            compositeModifier.Remove(relationship);
                            continue;
                        }

                        // Go through all of the faces, find one that has a geometry change.
                        INominalFace changeFace = null;
                        foreach (INominalFace face in compFaceRelationship.Faces)
                        {
                            if (face != null)
                            {
                                NominalFaceGeometry nomGeom;
                                if (TryGetGeometry(doneSoFar, face, out nomGeom))
                                {
                                    changeFace = face;
                                    foreach (INominalFace otherFace in compFaceRelationship.Faces)
                                    {
                                        // A group is changed only when exactly one member already
                                        // has new geometry. If two members do, the whole group is
                                        // left as it is.
                                        if (otherFace != null && !object.ReferenceEquals(face, otherFace))
                                        {
                                            NominalFaceGeometry otherGeom;
                                            if (TryGetGeometry(doneSoFar, otherFace, out otherGeom))
                                            {
                                                changeFace = null;
                                                break;
                                            }
                                        }
                                    }

                                    if (changeFace != null && nomGeom != null)
                                    {
                                        // Since the others didn't have face geometry changed, go through all of the others and
                                        // modify them
                                        Point3D currentMid = FaceGeometry.MidPoint(changeFace.ModelerFace);
                                        Direction currentNormal = FaceGeometry.Normal(changeFace.ModelerFace);
                                        Frame currentFrame = new Frame(currentMid, currentNormal);

                                        foreach (INominalFace toBeChangedFace in compFaceRelationship.Faces)
                                        {
                                            if (toBeChangedFace != null && !object.ReferenceEquals(changeFace, toBeChangedFace))
                                            {
                                                Point3D toBeChangedMid = FaceGeometry.MidPoint(toBeChangedFace.ModelerFace);
                                                Direction toBeChangedNormal = FaceGeometry.Normal(toBeChangedFace.ModelerFace);
                                                Frame toBeChangedFrame = new Frame(toBeChangedMid, toBeChangedNormal);

                                                Matrix transform = Matrix.CreateTransformFromFrameToFrame(currentFrame, toBeChangedFrame);

                                                ISurface newSurface = nomGeom.Surface.CreateTransformedCopy(transform);

                                                NominalFaceGeometry newNominalFaceGeometry = new NominalFaceGeometry(toBeChangedFace, newSurface,
                                                    nomGeom.IsReversed);

                                                doneSoFar.Add(newNominalFaceGeometry);
                                                done = false;
                                            }
                                        }
                                        // Only one changed face drives each group per pass.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // We don't want the original faces listed twice so remove any of them
            foreach (NominalFaceGeometry geom in nomFaceGeometries)
                doneSoFar.Remove(geom);

            return CompoundCollection<NominalFaceGeometry>.Create(nomFaceGeometries, doneSoFar);
        }

        /// <summary>
        /// Matches faces by reference and returns the first match in the collection's order.
        /// </summary>
        private static bool TryGetGeometry(ICollection<NominalFaceGeometry> nomFaceGeometries, INominalFace nomFace, out NominalFaceGeometry result)
        {
            foreach (NominalFaceGeometry geom in nomFaceGeometries)
            {
                if (object.ReferenceEquals(geom.Face, nomFace))
                {
                    result = geom;
                    return true;
                }
            }

            result = null;
            return false;
        }
    }
}
