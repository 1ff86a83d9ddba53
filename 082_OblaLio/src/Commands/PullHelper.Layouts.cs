#pragma warning disable CS1591

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// This is a helper class for pull and move faces commands.
    /// </summary>
    public partial class PullHelper
    {

        private static void DeleteLayoutsAndMapSurvivors(ICollection<INominalFace> layoutsToDelete, Dictionary<INominalFace, INominalFace> layoutFaceToSolidFace)
        {
            //No need to bother if we have no layouts to delete
            if (layoutsToDelete == null || layoutsToDelete.Count < 1)
                return;

            var facesToMerge = new MultiValueDictionary<INominalFace, INominalFace>(); //Maps masters to masters
            var edgesToMerge = new MultiValueDictionary<INominalEdge, INominalEdge>(); //Maps masters to masters

            foreach (KeyValuePair<INominalFace, INominalFace> kvp in layoutFaceToSolidFace)
            {
                var layoutBodyFace = Occurrence.GetMaster(kvp.Key);
                var solidBodyFace = Occurrence.GetMaster(kvp.Value);

                // Only the pair whose layout face has the lower id is queued for a face merge, so
                // the layout face becomes the key and the solid face its survivor. Pairs with the
                // opposite id order still go on to edge matching below.
                if (layoutBodyFace.Id < solidBodyFace.Id)
                {
                    // Skips a solid face that already appears both as a key and among the values,
                    // so it is not queued again as the survivor of another layout face.
                    if (facesToMerge.ContainsKey(solidBodyFace) && facesToMerge.Values.Contains(solidBodyFace))
                        continue;
                    facesToMerge.Add(layoutBodyFace, solidBodyFace);
                }

                // This is a working copy of the solid face's live edges. A matched edge is removed
                // from it, so each solid edge can pair with at most one layout edge.
                var layoutEdgeList = new List<INominalEdge>(solidBodyFace.Edges.GetAliveNomEdges());
                foreach (INominalEdge layoutBodyEdge in layoutBodyFace.Edges)
                {
                    if (layoutBodyEdge == null || layoutBodyEdge.IsDeleted) continue;
                    var tmpLayoutModeler = layoutBodyEdge.ModelerEdge;
                    if (tmpLayoutModeler == null || tmpLayoutModeler.IsDeleted) continue;
                    var layoutMidPoint = ((ITrimmedCurve)tmpLayoutModeler).MidPoint;

                    // The count is fixed in i when the loop starts. That is safe only because the
                    // loop breaks right after the Remove below.
                    for (int i = layoutEdgeList.Count, j = 0; j < i; j++)
                    {
                        INominalEdge solidBodyEdge = layoutEdgeList[j];
                        // Edges are paired only when their curve midpoints compare exactly equal.
                        // Coincident edges whose midpoints differ by rounding are left unpaired.
                        if (((ITrimmedCurve)solidBodyEdge.ModelerEdge).MidPoint == layoutMidPoint)
                        {
                            if (layoutBodyEdge.Id < solidBodyEdge.Id)
                            {
                                // Unlike the face check, this skip jumps to the next solid edge
                                // without removing the candidate. The layout edge may still pair
                                // with a later match.
                                if (edgesToMerge.ContainsKey(layoutBodyEdge) && edgesToMerge.Values.Contains(solidBodyEdge))
                                    continue;
                                edgesToMerge.Add(layoutBodyEdge, solidBodyEdge);
                            }
                            // The solid edge is removed even when the id order kept it out of
                            // edgesToMerge, so it cannot be matched twice.
                            layoutEdgeList.Remove(solidBodyEdge);
                            break;
                        }
                    }
                }
            }

            // Find the locations of the edges now since we're going to remove the edge from the composite relationship
            var edgeLocations = new Dictionary<INominalEdge, EdgeLocation>(edgesToMerge.KeyCount);
            // Locations must be read while the layout edges still exist. The composite edge
            // removal and the delete below make them unavailable. A failing edge just gets no
            // location, and its survivor is later left unreoriented.
            foreach (var kvp in edgesToMerge)
            {
                try
                {
                    if (kvp.Key == null || kvp.Key.IsDeleted)
                        continue;

                    edgeLocations[kvp.Key] = kvp.Key.GetLocation();
                }
                catch (Exception) { }
            }

            // For each solid face, records whether its orientation is opposite to the layout face
            // it replaces. This is used later to flip edge locations.
            var reversedMap = new Dictionary<INominalFace, bool>(facesToMerge.ValueCount);
            foreach (var kvp in facesToMerge)
            {
                try
                {
                    INominalFace survivingFace = kvp.Key;
                    if (survivingFace.IsDeleted)
                        continue;
                    IFace modelerLayoutFace = survivingFace.ModelerFace;

                    foreach (INominalFace solidBodyFace in kvp.Value)
                    {
                        // The first layout face seen decides a solid face's flag. Later entries
                        // for the same solid face are ignored.
                        if (reversedMap.ContainsKey(solidBodyFace) || solidBodyFace.IsDeleted)
                            continue;

                        IFace modelerSolidFace = solidBodyFace.ModelerFace;
                        if (modelerLayoutFace != null && modelerSolidFace != null)
                        {
                            // Two independent flips cancel each other. Differing IsReversed flags
                            // plus reversed geometry means the same orientation overall.
                            bool isReversed = false;
                            if (modelerLayoutFace.IsReversed != modelerSolidFace.IsReversed)
                                isReversed = !isReversed;
                            if (modelerLayoutFace.CompareGeometry(modelerSolidFace) == GeometryComparison.Reversed)
                                isReversed = !isReversed;

                            reversedMap[solidBodyFace] = isReversed;
                        }
                    }
                }
                catch (Exception) { }
            }

            // Delete the layout faces
            var contexts = new Set<IEvalContext>();
            // lastContext only drops repeats of consecutive faces. The Set still prevents any
            // context from being walked twice.
            IEvalContext lastContext = null;
            foreach (var face in layoutsToDelete)
            {
                if (face == null || face.IsDeleted)
                    continue;

                var context = Occurrence.GetMaster(face).Context;
                if (context != null && context != lastContext)
                {
                    contexts.Add(context);
                    lastContext = context;
                }
            }

            // Remove merged layout surfaces from composite relationships
            var tmpList = new LazyList<INominalEdge>();
            // Layout edges queued for merge are detached from composite relationships before
            // deletion. Removal is collected in tmpList first, because removing while enumerating
            // Edges would change the collection being walked.
            foreach (var compositeRelationship in WalkCompositeEdgeRelationships(contexts))
            {
                tmpList.Clear();
                foreach (var edge in compositeRelationship.Edges)
                {
                    if (edge != null && edgesToMerge.ContainsKey(edge))
                        tmpList.Add(edge);
                }

                foreach (var edge in tmpList)
                    compositeRelationship.RemoveEdge(edge);
            }

            // The layout faces are deleted as one compressed selection, so the faces of a whole
            // body become a single deletion where possible.
            DeleteHelper.DeleteObjects(SelectionHelper.CompressSelection(new CollectionConverter<INominalFace, IEvaluation>(
                layoutsToDelete)));

            // Update the nominal entities with those changes.
            Session.Current.UpdateWorldInCommand(null);

            // After the edges are deleted, re-assign the deleted layout edge to its surviving edge which
            // is the edge on the solid body
            foreach (var kvp in facesToMerge)
            {
                // Identity is handed over only for layout faces that the delete actually removed.
                // Faces that survived keep their own id.
                if (!kvp.Key.IsDeleted)
                    continue;

                // The document comes from the first survivor. It is assumed that all survivors of
                // one key share a document.
                IDocument doc = null;
                var survivors = kvp.Value;
                var ids = new List<ObjectId>(survivors.Count);
                foreach (var survivor in survivors)
                {
                    ids.Add(survivor.Id);
                    if (doc == null)
                        doc = survivor.Context.Document;
                }

                // doc stays null when there are no survivors, and then no replacement is logged.
                if (doc != null)
                    doc.LogReplacement(kvp.Key.Id, ids);
            }

            // This is the same handover for edges, done after UpdateWorldInCommand so that
            // survivors reflect the post-delete topology.
            foreach (var kvp in edgesToMerge)
            {
                if (!kvp.Key.IsDeleted)
                    continue;

                IDocument doc = null;
                var survivors = kvp.Value;
                var ids = new List<ObjectId>(survivors.Count);
                foreach (var survivor in survivors)
                {
                    ids.Add(survivor.Id);
                    if (doc == null)
                        doc = survivor.Context.Document;

                    try
                    {
                        // Reverse the coedge direction if appropriate
                        EdgeLocation location;
                        // The location was captured before deletion. It is flipped when the
                        // survivor's first face found in reversedMap is flagged reversed, so the
                        // coedge keeps the layout edge's sense.
                        if (edgeLocations.TryGetValue(kvp.Key, out location))
                        {
                            foreach (var face in survivor.Faces)
                            {
                                if (reversedMap.TryGetValue(face, out bool isReversed))
                                {
                                    // Only the first matching face is consulted, because of the
                                    // break. Other faces of the survivor never add a second flip.
                                    if (isReversed)
                                        location = location.Reverse();
                                    break;
                                }
                            }

                            survivor.HandleReversed(location);
                        }
                    }
                    catch (Exception) { }
                }

                if (doc != null)
                    doc.LogReplacement(kvp.Key.Id, ids);
            }
        }

        /// <summary>
        /// Walks lazily, yielding one composite edge relationship per definition in each context's
        /// document.
        /// </summary>
        private static IEnumerable<ICompositeEdgeRelationship> WalkCompositeEdgeRelationships(IEnumerable<IEvalContext> contexts)
        {
            if (contexts == null)
                yield break;

            foreach (var context in contexts)
            {
                var doc = context.Document;
                // The caller removes edges while iterating these relationships. The definitions
                // themselves are fetched per context.
                foreach (var def in doc.GetDefinitionsWithUpdate<ICompositeEdgeRelationshipDef>())
                    yield return def.GetEvaluation(context);
            }
        }

        /// <summary>
        /// This method is to find faces can be deleted based on some criteria, user required to delete faces and their datum, or symmetry face and their datum.
        /// </summary>
        /// <param name="deleteSymmetryFaces"></param>
        /// <param name="nomFaces"></param>
        /// <returns></returns>
        public static ICollection<INominalFace> FindLayoutsToDelete(bool deleteSymmetryFaces, ICollection<INominalFace> nomFaces)
        {
            //Make sure we don't try to delete the same face twice if we're deleting the symmetry pair
            var layoutsToDelete = new Set<INominalFace>();

            // Faces whose body is not a surface body are ignored, so solid body faces are never
            // returned for deletion.
            foreach (INominalFace face in nomFaces.OfType<INominalFace>())
            {
                if (face.IsDeleted || !CanConsumeSurface(face.Parent))
                    continue;

                //We've been given this layout's body face, but we need to delete its partner in the layout
                //body if requested.
                if (deleteSymmetryFaces)
                {
                    var mirrorFaces = new Set<INominalFace>();
                    MirrorRelationshipHelper.FindOtherMirrorFaces(Occurrence.GetMaster(face), mirrorFaces);
                    foreach (var mirrorFace in mirrorFaces)
                    {
                        //Delete the mirror in the layout
                        if (mirrorFace.Parent.Type == DesignBodyType.Layout)
                            layoutsToDelete.Add(mirrorFace);
                    }
                }

                // The check uses the master, but the occurrence is what gets added. The Set then
                // de-duplicates a face that was already added as a mirror partner master.
                if (!layoutsToDelete.Contains(Occurrence.GetMaster(face)))
                    layoutsToDelete.Add(face);
            }

            return layoutsToDelete;
        }

        /// <summary>
        /// Look over the faces that were just pulled and see if any of them are exact duplicates for planar faces (like skins)
        /// If found return a mapping of layout -> solid body face for split
        /// </summary>
        /// <param name="layoutBodyFaces"></param>
        /// <param name="nomBodies">Layout bodies</param>
        /// <param name="layoutFaceToSolidFace">Map from layout to other solid body face</param>
        public static void FindRedundantLayoutSurfaces(ICollection<INominalFace> layoutBodyFaces, ICollection<INominalBody> nomBodies, Dictionary<INominalFace, INominalFace> layoutFaceToSolidFace)
        {
            // Only live planar faces are candidates, because AreIdenticalFaces accepts planes
            // only.
            ICollection<INominalFace> solidBodyFaces = new List<INominalFace>();
            foreach (INominalBody body in nomBodies)
            {
                foreach (INominalFace face in body.Faces)
                {
                    if (!NominalHelper.IsAlive(face))
                        continue;

                    if (face.ModelerFace.GetSurface<IPlane>() != null)//only find planar faces for the time being
                        solidBodyFaces.Add(face);
                }
            }

            foreach (INominalFace layoutBodyFace in layoutBodyFaces)
            {
                if (!NominalHelper.IsAlive(layoutBodyFace))
                    continue;
                if (layoutBodyFace.ModelerFace.GetSurface<IPlane>() != null)//only find planar faces for the time being
                {
                    foreach (INominalFace solidBodyFace in solidBodyFaces)
                    {
                        // The first identical solid face wins. Later matches for the same layout
                        // face are skipped, so Add never throws on a duplicate key.
                        if (AreIdenticalFaces(layoutBodyFace.ModelerFace, solidBodyFace.ModelerFace) && !layoutFaceToSolidFace.ContainsKey(layoutBodyFace))
                            layoutFaceToSolidFace.Add(layoutBodyFace, solidBodyFace);
                    }
                }
            }
        }
        /// <summary>
        /// Delete faces of a body when these two faces are the same surface.
        /// </summary>
        /// <param name="bodyWithTwoFaces">The body need to check faces.</param>
        public static void DeleteSuperpositionFace(INominalBody bodyWithTwoFaces)
        {
            ICollection<IEvaluation> faceODeletePassengers = new Set<IEvaluation>();
            IList<INominalFace> faces = new List<INominalFace>(bodyWithTwoFaces.Faces);
            // A closed body made of exactly two identical faces is a doubled sheet. Removing one
            // face leaves a single surface. Any other face count leaves the body untouched.
            if (faces.Count == 2 && bodyWithTwoFaces.Form.Body.IsClosedBody && AreIdenticalFaces(faces[0].ModelerFace, faces[1].ModelerFace))
                faceODeletePassengers.Add(faces[0]);
            if (faceODeletePassengers.Count > 0)
                DeleteHelper.DeleteObjects(SelectionHelper.CompressSelection(faceODeletePassengers));
        }

        /// <summary>
        /// This method to judge whether two faces are the same or not.
        /// </summary>
        /// <param name="faceA"></param>
        /// <param name="faceB"></param>
        /// <returns></returns>
        public static bool AreIdenticalFaces(IFace faceA, IFace faceB)
        {
            if (faceA == null || faceA.IsDeleted)
                return false;

            if (faceB == null || faceB.IsDeleted)
                return false;

            var surfaceA = faceA.GetSurface<IPlane>();
            var surfaceB = faceB.GetSurface<IPlane>();

            if (surfaceA == null || surfaceB == null)
                return false;

            // Equal boxes, area and centroid are required on top of coincident planes. Each
            // distance is compared squared against 1e-12, which is a tolerance of 1e-6 in length.
            if (GeometryComparisonHelper.CoincidentForms(surfaceA, surfaceB))//coincident
            {
                // Boxes are taken in world space with the identity matrix, so both faces are
                // compared in the same frame.
                var boundingBoxA = faceA.GetBoundingBox(Matrix.Identity);
                var boundingBoxB = faceB.GetBoundingBox(Matrix.Identity);
                if (boundingBoxA.IsEmpty || boundingBoxB.IsEmpty)
                    return false;

                var boundMinDistance = (boundingBoxA.Minimum - boundingBoxB.Minimum).MagnitudeSquared;
                var boundMaxDistance = (boundingBoxA.Maximum - boundingBoxB.Maximum).MagnitudeSquared;
                if (boundMinDistance < 1e-12
                    && boundMaxDistance < 1e-12
                    && OblaLio.Geometry.Accuracy.EqualAreas(faceA.Area, faceB.Area)) //the same range and surface
                {
                    var areaDistance = (faceA.GetCenterOfMass() - faceB.GetCenterOfMass()).MagnitudeSquared;//the same area
                    return areaDistance < 1e-12;
                }
            }

            return false;
        }


        private static bool CanConsumeSurface(INominalBody nomBody)
        {
            if (nomBody == null)
                return false;

            return NominalBody.IsSurface(nomBody);
        }

        /// <summary>
        /// This method is to collect mirrors relationship face, using masterDir or the Z direction when none is given.
        /// </summary>
        /// <param name="filteredNomFaces"></param>
        /// <param name="filteredNomEdges"></param>
        /// <param name="masterDir"></param>
        /// <param name="datums"></param>
        /// <param name="relationshipToFaces"></param>
        /// <param name="relationshipToEdges"></param>
        /// <param name="relationshipToDirection"></param>
        /// <param name="possibleEstablishMirrorCase"></param>
        public static void CollectMirrorFaces(ICollection<INominalFace> filteredNomFaces,
            ICollection<INominalEdge> filteredNomEdges, Direction? masterDir,
            Set<IDatum> datums, IMultiValueDictionary<IMirrorRelationship, INominalFace> relationshipToFaces,
            IMultiValueDictionary<IMirrorRelationship, INominalEdge> relationshipToEdges,
            IDictionary<IMirrorRelationship, Direction> relationshipToDirection, out bool possibleEstablishMirrorCase)
        {
            var tmpRelationshipToFaces = new MultiValueDictionary<IMirrorRelationship, INominalFace>();
            var tmpRelationshipToEdges = new MultiValueDictionary<IMirrorRelationship, INominalEdge>();
            // With no master direction, the mirror lookup uses positive Z.
            Direction dirZ = masterDir ?? Direction.DirZ;//By default, positive z direction

            if (MirrorRelationshipHelper.FindOtherMirrorFacesAndEdges(filteredNomFaces, filteredNomEdges, dirZ,
                tmpRelationshipToFaces, tmpRelationshipToEdges, relationshipToDirection))
            {
                foreach (var kvp in tmpRelationshipToFaces)
                {
                    foreach (INominalFace face in kvp.Value)
                    {
                        MirrorRelationshipHelper.FindMirrorDatums(face, datums);
                        // Faces already in the input are not added again. The output holds only
                        // the extra mirror partners.
                        if (!filteredNomFaces.Contains(face))
                            relationshipToFaces.Add(kvp.Key, face);
                    }
                }

                foreach (var kvp in tmpRelationshipToEdges)
                {
                    foreach (var edge in kvp.Value)
                    {
                        if (!filteredNomEdges.Contains(edge))
                            relationshipToEdges.Add(kvp.Key, edge);
                    }
                }
            }

            CheckEnableNewHiddenSketches(filteredNomFaces, datums, out possibleEstablishMirrorCase);
        }

        private static void CheckEnableNewHiddenSketches(ICollection<INominalFace> filteredNomFaces, ICollection<IDatum> datums,
            out bool possibleEstablishMirrorCase)
        {
            // The check runs on masters, so occurrence faces are judged by their master geometry.
            ICollection<INominalFace> nomFaceMasters = Occurrence.GetMasters(filteredNomFaces);
            possibleEstablishMirrorCase = false;
            // The flag can only become true when mirror datums were found. It is set for a planar
            // face with no neighbours, or for one with a coplanar planar neighbour.
            if (datums.Count > 0)
            {
                foreach (INominalFace nomFace in nomFaceMasters)
                {
                    IPlane nomFacePlane = nomFace.ModelerFace.GetSurface<IPlane>();
                    if (nomFacePlane == null)
                        continue;

                    if (nomFace.AdjacentFaces.Count == 0)
                    {
                        possibleEstablishMirrorCase = true;
                    }
                    else
                    {
                        foreach (var nomFaceResult in nomFace.AdjacentFaces)
                        {
                            IPlane nomFaceResultPlane = nomFaceResult.ModelerFace.GetSurface<IPlane>();
                            if (nomFaceResultPlane == null)
                                continue;

                            if (Plane.Coincident(nomFacePlane, nomFaceResultPlane))
                            {
                                possibleEstablishMirrorCase = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method to collect mirrors relationship face
        /// </summary>
        /// <param name="filteredNomFaces"></param>
        /// <param name="nomFaceMasters"></param>
        /// <param name="datums"></param>
        /// <param name="possibleEstablishMirrorCase"></param>
        /// <param name="mirrorDict"></param>
        public static void CollectMirrorFaces(ICollection<INominalFace> filteredNomFaces,
            ICollection<INominalFace> nomFaceMasters, Set<IDatum> datums, IDictionary<INominalFace, IDatum> mirrorDict, out bool possibleEstablishMirrorCase)
        {
            //The way to hack the symmetry curve extrude improperly(no longer finding the original mirror).
            if (MirrorRelationshipHelper.FindOtherMirrorFacesForExtrude(filteredNomFaces, mirrorDict))
            {
                // Input faces are taken out of mirrorDict, so the dictionary keeps only their
                // partners.
                foreach (INominalFace face in filteredNomFaces)
                {
                    mirrorDict.Remove(face);
                    MirrorRelationshipHelper.FindMirrorDatums(face, datums);
                }
            }

            CheckEnableNewHiddenSketches(nomFaceMasters, datums, out possibleEstablishMirrorCase);
        }

        /// <summary>
        /// Update newer masters's transfom when move faces on the body with mirror, overhang or other relationships.
        /// </summary>
        /// <param name="passengers"></param>
        /// <param name="trans"></param>
        public static void UpdatePassengersPosition(ICollection<IEvaluation> passengers, Matrix trans)
        {
            UpdatePassengersPosition(null, passengers, trans);
        }

        /// <summary>
        /// Update newer masters's transfom when move faces on the body with mirror, overhang or other relationships.
        /// </summary>
        /// <param name="part"></param>
        /// <param name="passengers"></param>
        /// <param name="trans"></param>
        public static void UpdatePassengersPosition(IPart part, ICollection<IEvaluation> passengers, Matrix trans)
        {
            // Passengers are transformed at the master level, so each master moves once even when
            // several occurrences point to it.
            foreach (var passenger in Occurrence.GetMasters(passengers))
            {
                var transformable = passenger as ITransformable;
                if (null != transformable)
                {
                    var passengerPart = passenger.GetParent<IPart>();
                    // A null part moves every passenger. Otherwise only passengers in that part,
                    // or with no part, are moved.
                    if (null == passengerPart || null == part || passengerPart == part)
                        transformable.Transform(trans);
                }
            }
        }

        /// <summary>
        /// Group input faces by part/body.
        /// </summary>
        /// <param name="nomFaces">The faces about to group.</param>
        /// <returns>The result is grouped by the body which is a dictionary.</returns>
        public static IMultiValueDictionary<INominalBody, INominalFace> SortFaces(IEnumerable<INominalFace> nomFaces)
        {
            IMultiValueDictionary<INominalBody, INominalFace> faceListMap = new MultiValueDictionary<INominalBody, INominalFace>();
            foreach (var face in nomFaces)
            {
                // Deleted faces are dropped. The cast assumes every face parent is an INominalBody
                // and throws if one is not.
                if (!face.IsDeleted)
                    faceListMap.Add((INominalBody)face.Parent, face);
            }
            return faceListMap;
        }

        /// <summary>
        /// Group input edges by body.
        /// </summary>
        /// <param name="nomEdges">The edges about to group.</param>
        /// <returns>The result is grouped by the body which is a dictionary.</returns>
        public static IMultiValueDictionary<INominalBody, INominalEdge> SortEdges(IEnumerable<INominalEdge> nomEdges)
        {
            IMultiValueDictionary<INominalBody, INominalEdge> edgeListMap = new MultiValueDictionary<INominalBody, INominalEdge>();
            foreach (var edge in nomEdges)
            {
                if (!edge.IsDeleted)
                    edgeListMap.Add((INominalBody)edge.Parent, edge);
            }
            return edgeListMap;
        }

        /// <summary>
        /// Split faces into forward or reversed groups depending on pull direction
        /// </summary>
        /// <param name="nomFaces">Faces</param>
        /// <param name="direction">Pull direction</param>
        /// <param name="forwardNomFaces">Faces that face the pull direction and should be moved</param>
        /// <param name="reverseNomFaces">Faces that face away the pull direction and should be "offset backwards"</param>
        public static void ClassifyFacesByPullDirection(ICollection<INominalFace> nomFaces, Direction? direction, out ICollection<INominalFace> forwardNomFaces, out ICollection<INominalFace> reverseNomFaces)
        {
            forwardNomFaces = null;
            reverseNomFaces = null;
           
            nomFaces = NominalHelper.GetAliveObjects(nomFaces);
            if (nomFaces == null || direction == null || nomFaces.IsEmpty())
                return;

            // The first alive face's body is the reference. Groups on that body, or sheet groups
            // when it is a sheet, are always forward.
            var firstFace = nomFaces.GetFirstMember();
            DesignBodyType firstBodyType = firstFace.Parent.Type;
            forwardNomFaces = new List<INominalFace>();
            reverseNomFaces = new List<INominalFace>();
            var groups = ConnectivityHelper.GetConnectedFaceGroups(nomFaces);
            foreach (var nomFaceGroup in groups)
            {
                var face = nomFaceGroup.GetFirstMember();
                if (face.Parent == firstFace.Parent//same body
                    || (firstBodyType == DesignBodyType.OpenForm && face.Parent.Type == firstBodyType)//Can't offset faces in sheets
                    )
                {
                    foreach (var nomFace in nomFaceGroup)
                    {
                        forwardNomFaces.Add(nomFace);
                    }
                }
                else
                {
                    //determine forward or reverse group
                    double maxDot = double.MinValue;
                    foreach (var nomFace in nomFaceGroup)
                    {
                        // A group is reverse only when even its best-aligned face points against
                        // the direction. With normals at dot products of -0.3 and 0.2, the max is
                        // 0.2 and the group is forward.
                        double dot = Vector.Dot(FaceGeometry.Normal(nomFace.ModelerFace), direction.Value);
                        if (dot > maxDot)
                            maxDot = dot;
                    }

                    foreach (var nomFace in nomFaceGroup)
                    {
                        // A null direction or an empty input leaves both outputs null rather than
                        // empty.
                        if (Accuracy.LengthIsNegative(maxDot))
                        {
                            reverseNomFaces.Add(nomFace);
                        }
                        else
                        {
                            forwardNomFaces.Add(nomFace);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Wrapper for GeometryHelper.
        /// This function will handle multi-body and non-body tools, as well as layout (phantom) bodies.
        /// </summary>
        /// <param name="targetNomBody"></param>
        /// <param name="toolNomBody"></param>
        /// <param name="mergeOnlyIfIntersect">Only do the boolean operation if the bodies actually intersect, or if there are potential adjacencies (i.e. do the boolean operation regardless of intersection)</param>
        /// <param name="nomBodyTracker"></param>
        /// <param name="createdNomBodies"></param>
        /// <returns>TRUE if bodies actually can be subtracted (otherwise they don't interact); FALSE if they don't interact</returns>
        public static bool SubtractNomBody(INominalBody targetNomBody, INominalBody toolNomBody, bool mergeOnlyIfIntersect, INominalBodyTracker nomBodyTracker, 
            ICollection<INominalBody> createdNomBodies)
        {
            var options = new BooleanOptions
            {
                DoBooleanOnlyIfIntersect = mergeOnlyIfIntersect,
                DoCleanSubtract = true,
            };

            //Total the count of "before" objects to see if we have broken topology
            int prevEdgeCount = targetNomBody.Edges.Count;
            int prevFaceCount = targetNomBody.Faces.Count;

            //Total the count of "before" objects on the tool in case they are deleted by the boolean operation
            Set<IFace> modelerFaces = new Set<IFace>(toolNomBody.Form.Body.Faces);
            Set<IEdge> modelerEdges = new Set<IEdge>(toolNomBody.Form.Body.Edges);

            //If the caller didn't give us a collection of designBody's to track, make one
            if (createdNomBodies == null)
            {
                createdNomBodies = new Set<INominalBody>();
            }
            int prevCreateCount = createdNomBodies.Count;

            // Returning early without Commit discards the boolean, so a no-op or adjacency-only
            // subtract leaves the model unchanged.
            using (Transaction transaction = new Transaction(nomBodyTracker))
            {
                BodyTracker bodyTracker = new BodyTracker(targetNomBody, nomBodyTracker, toolNomBody);
                if (!BooleanNominalBodies(targetNomBody, toolNomBody, BooleanOperation.Subtract, options, createdNomBodies, bodyTracker))
                {
                    return false;//no intersection
                }

                bodyTracker.IsOldGeometryDeleted(modelerFaces, modelerEdges);
                bool hasNewGeometry = bodyTracker.IsNewGeometryAdded(modelerFaces, modelerEdges);

                //Bodies adjacent => topology will be bad (and OblaLio prefers that we cancel out whenever possible)
                bool inadvertentClosedAdjacency = 
                    !targetNomBody.IsDeleted //the left body is not deleted
                    && prevCreateCount == createdNomBodies.Count
                    && bodyTracker.CreatedFaces.Count == 0
                    && bodyTracker.CreatedEdges.Count == 0
                    && prevEdgeCount == targetNomBody.Edges.Count
                    && prevFaceCount == targetNomBody.Faces.Count;
                // This cancels when nothing was created, the target is unchanged and the tool was
                // consumed. That pattern points to touching bodies, not an overlap.
                if (!hasNewGeometry
                    && inadvertentClosedAdjacency
                    && toolNomBody.IsDeleted //Right body is deleted (highly suggesting an adjacent case between bodies)
                    )
                    return false;//The "booleaned" body resulted in no actual change

                transaction.Commit();
            }

            return true;
        }

        public static bool IsAngleBelowPullThreshold(double angle)
        {
            return Accuracy.AngleIsZero(angle);
        }

        /// <summary>
        /// This method to get offset way.
        /// </summary>
        /// <param name="nomFace"></param>
        /// <param name="relationship"></param>
        /// <returns></returns>
        public static OffsetMode GetOffsetMode(INominalFace nomFace, IOffsetRelationship relationship)
        {
            // A Start baseline always gives Overhang, before the legacy check.
            if (relationship.Baseline == OffsetRelationshipBaseline.Start)
                return OffsetMode.Overhang;

            if(LegacyBehavior.IsCurrent(1.265))
                return OffsetMode.LegacyBoolean;

            // Boolean is used only when the face is not the relationship's baseline face. Moving
            // the baseline face itself uses LegacyBoolean.
            if (Occurrence.GetMaster(nomFace) != relationship.BaselineFace)
                return OffsetMode.Boolean;

            return OffsetMode.LegacyBoolean;
        }
    }
}
