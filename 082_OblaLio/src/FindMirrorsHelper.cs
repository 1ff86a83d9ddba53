using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// Works outward from a selection through mirror relationships, adding matched faces and datums
    /// into the caller's sets and recursing for nested symmetry.
    /// </summary>
    public static class FindMirrorsHelper
    {
        // Puts matching datums and other faces from the master mirror relationships which are involved in the masterSelections into the given data structures.
        // Returns true if any faces were added to the otherFaces collection, false otherwise.
        // Does not explicitly mark which datums come from symmetric relationships.
        public static bool FindMirrorsForSelection(IList<IMirrorRelationship> masterMirrorRelationships, Set<IEvaluation> masterSelections, Set<IDatum> datums, Set<INominalFace> otherFaces)
        {
            bool foundSymmetry = false;
            Set<IEvaluation> newSelectedMasters = new Set<IEvaluation>();

            // Special handling is done when only one body is selected.
            bool handled = false;
            // A single selected body takes the per-body path, which collects every relationship
            // touching any of its faces.
            if (masterSelections.Count == 1)
            {
                var firstSelectedMaster = masterSelections.GetFirstMember() as INominalBody;
                if (firstSelectedMaster != null)
                {
                    handled = true;
                    foundSymmetry = FindMirrorsForOneSelectedBody(masterMirrorRelationships, firstSelectedMaster, datums, otherFaces);
                }
            }
            // Also reached for a single selection that is a face rather than a body.
            if (!handled)
            {
                // If there are relationships involving selected faces then we find the relationships where the selected faces are faces of the relationship
                foreach (IMirrorRelationship relationship in masterMirrorRelationships)
                {
                    // Check both sides of the relationship for each Mirror. A selected Face on one side means that we add the face on the other side to the list of otherFaces that need to be found.
                    if (relationship.FirstFace != null && relationship.SecondFace != null)
                    {
                        bool firstFaceSelected = false;
                        bool secondFaceSelected = false;
                        if (masterSelections.Contains(relationship.FirstFace))
                        {
                            firstFaceSelected = true;
                        }
                        else
                        {
                            // A selected body counts as selecting a relationship face when it owns
                            // that face.
                            foreach (INominalBody body in masterSelections.Filter<INominalBody>())
                            {
                                if (body.Faces.Contains(relationship.FirstFace))
                                {
                                    firstFaceSelected = true;
                                    break;
                                }
                            }
                            // Any selected section curve marks the first side as selected,
                            // whichever faces the relationship holds.
                            foreach (OblaLio.Sketch.ISectionCurve curve in masterSelections.Filter<OblaLio.Sketch.ISectionCurve>())
                            {
                                if (curve != null)
                                {
                                    firstFaceSelected = true;
                                    break;
                                }
                            }
                        }
                        if (masterSelections.Contains(relationship.SecondFace))
                        {
                            secondFaceSelected = true;
                        }
                        else
                        {
                            foreach (INominalBody body in masterSelections.Filter<INominalBody>())
                            {
                                if (body.Faces.Contains(relationship.SecondFace))
                                {
                                    secondFaceSelected = true;
                                    break;
                                }
                            }
                            // This loop sets the second-side flag, so a section curve alone adds
                            // both faces.
                            foreach (OblaLio.Sketch.ISectionCurve curve in masterSelections.Filter<OblaLio.Sketch.ISectionCurve>())
                            {
                                if (curve != null)
                                {
                                    secondFaceSelected = true;
                                    break;
                                }
                            }
                        }
                        if (firstFaceSelected)
                        {
                            // The datum goes in once for each side selected; the set check keeps
                            // it from duplicating.
                            if (!datums.Contains(relationship.Datum))
                                datums.Add(relationship.Datum);
                            // Faces already in otherFaces are not queued again, which stops the
                            // recursion from cycling between mirrored faces.
                            if (!otherFaces.Contains(relationship.SecondFace))
                            {
                                otherFaces.Add(relationship.SecondFace);
                                newSelectedMasters.Add(relationship.SecondFace); // We add in case there are nested symmetry relationships
                            }
                            foundSymmetry = true;
                        }
                        if (secondFaceSelected)
                        {
                            if (!datums.Contains(relationship.Datum))
                                datums.Add(relationship.Datum);
                            if (!otherFaces.Contains(relationship.FirstFace))
                            {
                                otherFaces.Add(relationship.FirstFace);
                                newSelectedMasters.Add(relationship.FirstFace); // We add in case there are nested symmetry relationships
                            }
                            foundSymmetry = true;
                        }
                    }
                }
                // The recursion only sees faces first added in this pass, so each call handles a
                // smaller frontier and ends once no new faces appear.
                if (newSelectedMasters.Count > 0) // If we have new faces to check now we recurse
                    FindMirrorsForSelection(masterMirrorRelationships, newSelectedMasters, datums, otherFaces);
            }
            // Reports symmetry only for this level; results of the recursive call go into the
            // shared sets but not into the return value.
            return foundSymmetry;
        }

        // Putting or Pulling a whole body will mean that all relationships for the faces within it will be found
        // Returns true if there is symmetry with the given body (otherwise false). otherFaces will contain the symmetric faces which are not on the given body.
        private static bool FindMirrorsForOneSelectedBody(IList<IMirrorRelationship> masterMirrorRelationships, INominalBody nomBody, Set<IDatum>  datums, Set<INominalFace> otherFaces)
        {
            if (nomBody == null)
                return false;

            bool foundSymmetry = false;
            Set<IEvaluation> newMasters = new Set<IEvaluation>();

            // For performance we want to see whether all datums have been found so that we don't have to go through the rest of the masterMirrorRelationships unnecessarily.
            // Assume that all datums will be found if all datums in the document are already found.
            ICollection<IDatum> containerDatums = new List<IDatum>(nomBody.Parent.WalkDatums);
            int containerDatumsCount = containerDatums.Count;
            int foundContainerDatumsCount = 0;
            bool needToCheckMore = false;
            // With no datums in the container, the skip below is active from the first
            // relationship.
            if (containerDatumsCount == 0)
                needToCheckMore = true;
            foreach (IMirrorRelationship relationship in masterMirrorRelationships)
            {
                // Once the skip is active, relationships whose two faces share a parent are passed
                // over.
                if (needToCheckMore == true && (relationship.FirstFace.Parent == relationship.SecondFace.Parent)) // If only one or no container has unfound datums and this relationship is within that container then just skip to next mirror
                    continue;

                bool firstMatch = false; // It's a match if one side of the mirror relationship is an exact face in the selection.
                bool secondMatch = false; // It's a match if one side of the mirror relationship is an exact face in the selection.
                // The else-if means only one side is tested as a match; if the body owns the first
                // face, the second is not checked.
                if (nomBody.Faces.Contains(relationship.FirstFace))
                    firstMatch = true;
                else if (nomBody.Faces.Contains(relationship.SecondFace))
                    secondMatch = true;
                
                if (firstMatch || secondMatch) // If the Master Body contains a face from this MirrorRelationship
                {
                    foundSymmetry = true; // A mirror relationship touches the body, so symmetry was found.
                    if (!datums.Contains(relationship.Datum))
                    {
                        datums.Add(relationship.Datum);
                        if(containerDatums.Contains(relationship.Datum)) // check whether all body datums have been found
                        {
                            foundContainerDatumsCount++;
                            // When every container datum has been found, the same-parent skip
                            // above starts applying.
                            if(foundContainerDatumsCount == containerDatumsCount)
                                needToCheckMore = true;
                        }
                    }
                    // Mirror pairs within a single container add no faces; only cross-container
                    // pairs do.
                    if (relationship.FirstFace.Parent != relationship.SecondFace.Parent)
                    {
                        if (!nomBody.Faces.Contains(relationship.FirstFace) && !otherFaces.Contains(relationship.FirstFace)) // Have to add both of these, they are in different containers!
                        {
                            otherFaces.Add(relationship.FirstFace);// This will let us include mirror match faces that are not in the selection, because we might want to delete them!
                            newMasters.Add(relationship.FirstFace); // We add in case there are nested symmetry relationships
                        }
                        if (!nomBody.Faces.Contains(relationship.SecondFace) && !otherFaces.Contains(relationship.SecondFace))
                        {
                            otherFaces.Add(relationship.SecondFace);// This will let us include mirror match faces that are not in the selection, because we might want to delete them!
                            newMasters.Add(relationship.SecondFace); // We add in case there are nested symmetry relationships
                        }
                    }
                }
            }
            // Recurses through the general path, treating the newly found faces as the new
            // selection.
            if (newMasters.Count > 0) // If we have new faces to check now we recurse
                FindMirrorsForSelection(masterMirrorRelationships, newMasters, datums, otherFaces); 
            return foundSymmetry;
        }
    }
}
