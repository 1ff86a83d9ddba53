using System;
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;


namespace OblaLio.Commands
{
    public partial class PullHelper
    {
        #region public functions
        public static bool IsForceExtrude(ExtrudeType mode)
        {
            switch (mode)
            {
                case ExtrudeType.Force:
                case ExtrudeType.ForceAdd:
                case ExtrudeType.ForceCut:
                case ExtrudeType.ForceIndependent:
                    return true;
            }
            return false;
        }

        public static bool OpToBool(ExtrudeType op)
        {
            // Only Cut and ForceCut map to false. Every other type counts as adding.
            if (op == ExtrudeType.ForceCut || op == ExtrudeType.Cut)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Return an operator from the ExtrudeType.
        /// </summary>
        /// <param name="op"></param>
        /// <returns></returns>
        public static BooleanOperation GetBooleanOperation(ExtrudeType op)
        {
            // Only Cut and ForceCut subtract. Every other type unites.
            if (op == ExtrudeType.ForceCut || op == ExtrudeType.Cut)
                return BooleanOperation.Subtract;
            else
                return BooleanOperation.Unite;
        }

        /// <summary>
        /// Return an reverse extrude type.
        /// </summary>
        /// <param name="op"></param>
        /// <returns></returns>
        public static ExtrudeType ReverseExtrudeType(ExtrudeType op)
        {
            switch (op)
            {
                case ExtrudeType.ForceCut:
                    return ExtrudeType.ForceAdd;
                case ExtrudeType.Cut:
                    return ExtrudeType.Add;
                case ExtrudeType.ForceAdd:
                    return ExtrudeType.ForceCut;
                case ExtrudeType.Add:
                    return ExtrudeType.Cut;
            }
            // Types with no add or cut sense, such as Force and ForceIndependent, come back
            // unchanged.
            return op;
        }

        /// <summary>
        /// Calculate which bodies to sweep.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="nomFaces"></param>
        /// <param name="extrudeOp"></param>
        /// <param name="results"></param>
        /// <param name="ignoreAffectedBody"></param>
        /// <returns></returns>
        public static IList<ExtrudeInfo> BodiesToSweep(IDesignContext context, ICollection<INominalFace> nomFaces,
            ICollection<INominalEdge> nomSplitEdges, ILine revolveLine, ExtrudeType extrudeOp, PullResults results, bool ignoreAffectedBody = true)
        {
            #region Find out which faces and edges will be pulled
            Set<IFace> allFaces = new Set<IFace>();
            IDictionary<IFace, INominalFace> faceToNomFace = new Dictionary<IFace, INominalFace>();
            Set<IEdge> splitEdges = new Set<IEdge>();

            foreach (INominalFace nomFace in nomFaces)
            {
                // Null or deleted faces are skipped and do not join any group.
                if (nomFace == null || nomFace.IsDeleted)
                    continue;

                // Optimize precision
                foreach (INominalEdge nomEdge in nomFace.Edges)
                {
                    // Only edges coarser than 1e-05 are optimized. Each edge gets its own tracker
                    // on the edge's parent body.
                    if (nomEdge.ModelerEdge.Precision > 1e-05)
                    {
                        using (BodyTracker tracker = new BodyTracker(nomEdge.Parent))
                        {
                            nomEdge.ModelerEdge.TryOptimizePrecision(tracker);
                        }
                    }
                }

                IFace face = nomFace.ModelerFace;
                allFaces.Add(face);
                faceToNomFace[face] = nomFace;

                // If it is revolve, need to add the splite line.
                if (revolveLine != null)
                {
                    // Try to find the edge on the pull line
                    foreach (IEdge edge in face.Edges)
                    {
                        // Only allow edges on the revolve line.
                        if (revolveLine.ContainsPoint(edge.MidPoint))
                        {
                            splitEdges.Add(edge);
                            continue;
                        }
                    }
                }
            }

            // Add user selected splite edge.
            foreach (INominalEdge nomEdge in nomSplitEdges)
            {
                // Deleted user split edges are ignored.
                if (!nomEdge.IsDeleted)
                    splitEdges.Add(nomEdge.ModelerEdge);
            }
            #endregion

            #region Get intersect edges
            IDictionary<IEdge, IFace> adjFaces = new Dictionary<IEdge, IFace>();
            foreach (IFace face in allFaces)
            {
                foreach (IEdge adjEdge in face.Edges)
                {
                    adjFaces[adjEdge] = face;
                }
            }

            // Group the pulling faces, find out the edges that need to be
            // further processed.
            IDictionary<IEdge, IFace> edgesToFurtherProcess = new Dictionary<IEdge, IFace>();

            // Edges that bound a pulled face and are also split edges count as accompanied. They
            // leave the split set here and are skipped below, so they are never queued for
            // deletion.
            ICollection<IEdge> accompaniedEdges =
                CollectionHelper.GetCommonValues(adjFaces.Keys, splitEdges);
            splitEdges.RemoveRange(accompaniedEdges);

            foreach (IEdge edge in adjFaces.Keys)
            {
                // Do not check accompanied edges.
                if (accompaniedEdges.Contains(edge))
                    continue;

                #region Check if the new edge is a split line.
                IEdge splitEdge = null;

                foreach (IEdge otherEdge in splitEdges)
                {
                    // Reference comparison: an exact match against the split set is tried before
                    // the slower midpoint containment test.
                    if ((object)otherEdge == (object)edge)
                    {
                        splitEdge = otherEdge;
                        break;
                    }
                }

                // Try to see if this is a split edge.
                if (splitEdge == null)
                {
                    foreach (IEdge otherEdge in splitEdges)
                    {
                        if (otherEdge.ContainsPoint(edge.MidPoint))
                        {
                            splitEdge = otherEdge;
                            break;
                        }
                    }
                }

                // A matched split edge is removed from the set, so each split edge absorbs at most
                // one face edge.
                if (splitEdge != null)
                {
                    splitEdges.Remove(splitEdge);
                    continue;
                }
                #endregion

                // The first owning face is taken arbitrarily, and the code below resolves which
                // side is the pulled face. GetAdjacentFace returns null when no face lies across
                // the edge.
                IFace face = CollectionHelper.GetFirstMember(edge.Faces);
                IFace furtherFace = face.GetAdjacentFace(edge);
                // There might not be adjacent edge when the revolve line intersecting with the edge.
                if (furtherFace == null)
                {
                    // An edge with no face across it is always queued against its one face.
                    edgesToFurtherProcess[edge] = face;
                }
                else if (!allFaces.Contains(face) || !allFaces.Contains(furtherFace))
                {
                    // If the edge is only belongs to one face, use the face..
                    // If the edge belongs to two faces, and only one face will be extruded,
                    // use the extruded face.
                    if (allFaces.Contains(face))
                        edgesToFurtherProcess[edge] = face;
                    else
                        edgesToFurtherProcess[edge] = furtherFace;
                }
            }
            #endregion

            #region Divid into extrude groups
            IList<ExtrudeInfo> result = new List<ExtrudeInfo>();

            ICollection<Set<IFace>> extruderGroup;
            // Each connected set of selected faces becomes its own ExtrudeInfo, so two separate
            // selections on one body give two entries.
            extruderGroup = ConnectivityHelper.FindConnectedGroups(allFaces);

            IDictionary<ISolidBody, CopyTracker> bodyToTracker = new Dictionary<ISolidBody, CopyTracker>();

            foreach (Set<IFace> faces in extruderGroup)
            {
                // Find a modeler body to check for geometric intersection
                IFace firstFace = CollectionHelper.GetFirstMember(faces);
                ISolidBody modBody = firstFace.Body as ISolidBody;
                INominalBody nomBody = faceToNomFace[firstFace].Parent;
                // The design body is resolved to its master, so Type and the underlying body come
                // from the master rather than the occurrence.
                nomBody = Occurrence.GetMaster(nomBody);

                CopyTracker tracker;
                // One CopyTracker is shared by every group copied from the same modeler body, so
                // mappings for all its groups build up in a single tracker.
                if (!bodyToTracker.TryGetValue(modBody, out tracker))
                {
                    bodyToTracker[modBody] = tracker = new CopyTracker(TrackerOptions.Breadcrumbs | TrackerOptions.Mappings);
                }

                // Moves the selected faces to their own temporary body.
                ISolidBody extBody = modBody.CopyFaces(faces, tracker);

                // Since this is to be treated as a layout body, we need to de-mergeable it.
                extBody.DeleteMergeableTopology(tracker);

                INominalBody underlyingBody = null;
                // If this is a layout body, or is not an independent extrude
                // --> we need to check for separation and collisions.
                if (nomBody.Type == DesignBodyType.Solid)
                {
                    underlyingBody = nomBody;
                }
                else if (extrudeOp != ExtrudeType.ForceIndependent)
                {
                    underlyingBody = GetUnderlyingBody(context, extBody);
                }

                ExtrudeInfo info = new ExtrudeInfo(underlyingBody, nomBody, extBody, tracker);
                info.SourceFace = faceToNomFace[firstFace];
                result.Add(info);

                // Add the edge and face information to the extrude info.
                foreach (KeyValuePair<IEdge, IFace> item in edgesToFurtherProcess)
                {
                    // Only queued edges whose owning face is in this group are attached to this
                    // group's info.
                    if (faces.Contains(item.Value))
                    {
                        info.AddEdgeToDelete(item.Value, item.Key);
                    }
                }
            }
            #endregion

            #region Remove the edges and faces created by the current body for next body
            // Remove any edges and faces that are cut by the last created extrude (layout bodies only)
            foreach (ExtrudeInfo layoutBodyExtrudeInfo in result)
            {
                // This pass only trims layout or sheet sources that found an affected body and
                // still have edges queued.
                if (layoutBodyExtrudeInfo.SourceFace.Parent.Type == DesignBodyType.Solid)
                    continue;

                if (layoutBodyExtrudeInfo.AffectedBody == null)
                    continue;

                if (layoutBodyExtrudeInfo.AllFaces.Count == 0)
                    continue;

                // When ignoring affected bodies, skip the bodies
                // that are already part of the results.
                if (ignoreAffectedBody && results != null && results.NominalBodies.Contains(layoutBodyExtrudeInfo.AffectedBody))
                {
                    continue;
                }

                // Works on a copy because RemoveEdgeToDelete may change AllFaces during the loop.
                foreach (IFace item in CollectionHelper.Copy(layoutBodyExtrudeInfo.AllFaces))
                {
                    foreach (IFace otherFace in ((IBodyForm)layoutBodyExtrudeInfo.AffectedBody.Form).Body.Faces)
                    {
                        // A queued face that coincides with any face of the affected body is
                        // dropped from deletion. The first match is enough.
                        if (GeometryComparisonHelper.CoincidentForms(item, otherFace))
                        {
                            layoutBodyExtrudeInfo.RemoveEdgeToDelete(item);
                            break;
                        }
                    }
                }
            }
            #endregion

            return result;
        }

        public static IList<ExtrudeInfo> FacesToBlend(IDesignContext context, IList<IUILoftSection> loftSections,
            ICollection<INominalEdge> nomSplitEdges, ILine revolveLine)
        {
            #region Find out which faces and edges will be pulled
            Set<IFace> allFaces = new Set<IFace>();
            IDictionary<IFace, INominalFace> faceToNomFace = new Dictionary<IFace, INominalFace>();
            foreach (IUILoftSection section in loftSections)
            {
                INominalFace nomFace = section.NominalFace;
                if (nomFace == null || nomFace.IsDeleted)
                    continue;

                IFace face = nomFace.ModelerFace;
                allFaces.Add(face);
                faceToNomFace[face] = nomFace;

                // If it is revolve, need to add the splite line.
                if (revolveLine != null)
                {
                    // Try to find the edge on the pull line
                    foreach (IEdge edge in face.Edges)
                    {
                        // Only allow edges on the revolve line.
                        if (revolveLine.ContainsPoint(edge.MidPoint))
                        {
                            // This adds to the caller's nomSplitEdges collection, so the
                            // revolve-line edges remain in it after the call.
                            nomSplitEdges.Add(nomFace.Parent.Form.GetDesignEdge(edge));
                            continue;
                        }
                    }
                }
            }

            Set<IEdge> splitEdges = new Set<IEdge>();
            foreach (INominalEdge nomEdge in nomSplitEdges)
            {
                splitEdges.Add(nomEdge.ModelerEdge);
            }
            #endregion

            #region Get intersect edges
            IDictionary<IEdge, IFace> adjFaces = new Dictionary<IEdge, IFace>();
            foreach (IFace face in allFaces)
            {
                foreach (IEdge adjEdge in face.Edges)
                {
                    adjFaces[adjEdge] = face;
                }
            }

            // Group the pulling faces, find out the edges that need to be
            // further processed.
            IDictionary<IEdge, IFace> edgesToFurtherProcess = new Dictionary<IEdge, IFace>();

            foreach (IEdge edge in adjFaces.Keys)
            {
                #region Check if the new edge is a split line.
                IEdge splitEdge = null;

                foreach (IEdge otherEdge in splitEdges)
                {
                    if ((object)otherEdge == (object)edge)
                    {
                        splitEdge = otherEdge;
                        break;
                    }
                }

                // Try to see if this is a split edge.
                if (splitEdge == null)
                {
                    foreach (IEdge otherEdge in splitEdges)
                    {
                        if (otherEdge.ContainsPoint(edge.MidPoint))
                        {
                            splitEdge = otherEdge;
                            break;
                        }
                    }
                }

                if (splitEdge != null)
                {
                    splitEdges.Remove(splitEdge);
                    continue;
                }
                #endregion

                IFace face = CollectionHelper.GetFirstMember(edge.Faces);
                IFace furtherFace = face.GetAdjacentFace(edge);

                if (furtherFace == null)
                {
                    edgesToFurtherProcess[edge] = face;
                }
                else if (!allFaces.Contains(face) || !allFaces.Contains(furtherFace))
                {
                    // If the edge is only belongs to one face, use the face..
                    // If the edge belongs to two faces, and only one face will be extruded,
                    // use the extruded face.
                    if (allFaces.Contains(face))
                        edgesToFurtherProcess[edge] = face;
                    else
                        edgesToFurtherProcess[edge] = furtherFace;
                }
            }
            #endregion

            #region Divid into extrude groups
            IList<ExtrudeInfo> result = new List<ExtrudeInfo>();

            ICollection<Set<IFace>> extruderGroup;
            extruderGroup = ConnectivityHelper.FindConnectedGroups(allFaces);

            // Trackers here are keyed by design body, not by modeler body as in BodiesToSweep.
            IDictionary<INominalBody, CopyTracker> bodyToTracker = new Dictionary<INominalBody, CopyTracker>();

            foreach (Set<IFace> faces in extruderGroup)
            {
                // Find a modeler body to check for geometric intersection
                IFace firstFace = CollectionHelper.GetFirstMember(faces);
                INominalBody nomBody = faceToNomFace[firstFace].Parent;

                CopyTracker tracker;
                if (!bodyToTracker.TryGetValue(nomBody, out tracker))
                {
                    bodyToTracker[nomBody] = tracker = new CopyTracker(TrackerOptions.Breadcrumbs | TrackerOptions.Mappings);
                }

                // Moves the selected faces to their own temporary body.
                ISolidBody extBody = (nomBody.Form as IBodyForm).Body.CopyFaces(faces, tracker);

                // Since this is to be treated as a layout body, we need to de-mergeable it.
                extBody.DeleteMergeableTopology(tracker);

                // Only sheet sources look for a colliding solid. Any other type is its own
                // underlying body.
                INominalBody underlyingBody = nomBody.Type == DesignBodyType.OpenForm ? GetUnderlyingBody(context, extBody) : nomBody;

                ExtrudeInfo info = new ExtrudeInfo(underlyingBody, nomBody, extBody, tracker);

                result.Add(info);

                // Add the edge and face information to the extrude info.
                foreach (KeyValuePair<IEdge, IFace> item in edgesToFurtherProcess)
                {
                    if (faces.Contains(item.Value))
                    {
                        info.AddEdgeToDelete(item.Value, item.Key);
                    }
                }
            }
            #endregion

            return result;
        }
        #endregion

        #region Can extrude check
        /// <summary>
        /// Check if a group of faces can be extruded.
        /// </summary>
        /// <param name="nomFaces"></param>
        /// <returns></returns>
        public static bool CanExtrudeAddSheetFaces(ICollection<INominalFace> nomFaces)
        {
            #region Rule out the detached faces or invalid normal faces.
            // Faces are checked on their masters. Faces that are not sheet metal faces never block
            // the result.
            foreach (INominalFace nomFace in Occurrence.GetMasters(nomFaces))
            {
                #region Check if it is sheet metal face.
                if (!SheetMetalHelper.IsSheetFace(nomFace))
                    continue;
                #endregion

                IFace face = nomFace.ModelerFace;
                foreach (ILoop loop in face.Loops)
                {
                    if (!loop.IsOuter)
                        continue;

                    foreach (IEdge edge in loop.Edges)
                    {
                        // Ignore the reintrant edge.
                        if (edge.Loops.Count == 1 || edge.IsConcave)
                            continue;

                        // Return false since the edge can't be extruded,
                        // will result in a thin strip.
                        if (!edge.IsSmooth)
                            return false;

                        IFace adjFace = face.GetAdjacentFace(edge);
                        // A convex smooth edge is only accepted if the face across it is planar.
                        if (adjFace.SurfaceType != SurfaceType.Plane)
                            return false;
                    }
                }
            }
            #endregion

            // An empty collection, or one with no sheet metal faces, returns true.
            return true;
        }
        #endregion

        #region Direction check
        /// <summary>
        /// Check if the pulling direction is estimated correct.
        /// </summary>
        /// <param name="nomFace"></param>
        /// <param name="direction"></param>
        /// <returns></returns>
        public static bool IsExtrude(INominalFace nomFace, Direction direction)
        {
            return IsExtrude(FaceGeometry.Normal(nomFace.ModelerFace), direction);
        }

        public static bool IsExtrude(Direction faceNormal, Direction direction)
        {
            // The test is strictly positive, so a direction perpendicular to the normal counts as
            // not extruding. For example, normal (0,0,1) with direction (1,0,0) gives a dot
            // product of 0 and returns false.
            return Vector.Dot(direction, faceNormal) > 0d;
        }
        #endregion

        #region Trajectory
        public static ITrimmedCurve GetCircularTrajectory(Point3D start, ILine axis, double angle)
        {
            return ModelerPullHelper.GetCircularTrajectory(start, axis, angle, false);
        }

        public static ITrimmedCurve GetCircularTrajectory(Point3D start, ILine axis, double angle, bool symmetric)
        {
            return ModelerPullHelper.GetCircularTrajectory(start, axis, angle, symmetric);
        }

        #endregion

        #region Body
        /// <summary>
        /// Find the corresponding nominal body.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="layoutBody"></param>
        /// <returns></returns>
        public static INominalBody GetUnderlyingBody(IDesignContext context, ISolidBody layoutBody)
        {
            if (context == null)
                return null;

            // The first visible solid in MasterPart.Bodies order that truly intersects wins, so
            // the body order decides which one is returned when several qualify.
            foreach (INominalBody nomBody in context.MasterPart.Bodies)
            {
                // Only check the visible solid bodies.
                if (nomBody.Type != DesignBodyType.Solid || !IsVisibleInSpecificContext(context, nomBody, null))
                    continue;

                CollisionType collision = GetCollisionType(layoutBody, ((IBodyForm)nomBody.Form).Body);
                // Touching is treated like Separate, so a body that only shares a boundary is not
                // chosen.
                if (collision == CollisionType.Separate || collision == CollisionType.Touching)
                    continue;

                return nomBody;
            }

            return null;
        }

        public static INominalBody TryGetOccurrenceNomBody(IDesignContext context, INominalBody nomBody, bool searchSubComponent)
        {
            if (context == null || nomBody == null)
                return null;

            return TryGetOccurrenceNomBody(context.CurrentPart, nomBody, searchSubComponent);
        }

        public static INominalBody TryGetOccurrenceNomBody(IPart part, INominalBody nomBody, bool searchSubComponent)
        {
            if (part == null || nomBody == null)
                return null;

            INominalBody masterBody = Occurrence.GetMaster(nomBody);

            // Without searchSubComponent only the part's direct bodies are searched. With it,
            // WalkAllBodies also reaches bodies in subcomponents.
            if (!searchSubComponent)
            {
                foreach (INominalBody item in part.Bodies)
                {
                    // Occurrences are matched by reference equality of their masters. The first
                    // match is returned.
                    if ((object)Occurrence.GetMaster(item) == (object)masterBody)
                        return item;
                }
            }
            else
            {
                foreach (INominalBody item in part.WalkAllBodies)
                {
                    if ((object)Occurrence.GetMaster(item) == (object)masterBody)
                        return item;
                }
            }

            return null;
        }

        public static bool IsVisibleInSpecificContext(IDesignContext context, INominalBody nomBody, IPart destPart)
        {
            INominalBody occBody = null;

            // Try the destination part first, then the current part.
            if (destPart != null)
                occBody = TryGetOccurrenceNomBody(destPart, nomBody, false);

            if (occBody == null)
                occBody = TryGetOccurrenceNomBody(context, nomBody, false);

            if (occBody != null)
                return AppearanceHelper.IsVisible(occBody, context.VisualOverrides);

            return AppearanceHelper.IsVisible(nomBody, context.VisualOverrides);
        }
        #endregion

        #region Sweep
        public static ICollection<ISolidBody> SweepCurves(ICollection<ITrimmedCurve> curves,
            ICollection<ITrimmedCurve> trajectory, ICollection<IEdge> newEdges, bool sweepNormalTrajectory)
        {
            return ModelerPullHelper.SweepCurves(curves, trajectory, newEdges, sweepNormalTrajectory);
        }

        public static ICollection<ISolidBody> SweepCurves(ICollection<ITrimmedCurve> curves,
            Direction direction, double from, double to, MultiValueDictionary<ITrimmedCurve, IEdge> curveToEdges,
            MultiValueDictionary<ITrimmedCurve, IEdge> curveToExtrudedEdges)
        {
            return ModelerPullHelper.SweepCurves(curves, direction, from, to, curveToEdges, curveToExtrudedEdges);
        }

        public static ICollection<ISolidBody> GroupSheets(ICollection<ISolidBody> sheets)
        {
            return ModelerPullHelper.GroupSheets(sheets);
        }
        #endregion

        #region Transform
        public static void TransformBodies(ICollection<ISolidBody> bodies, Matrix trans)
        {
            foreach (ISolidBody item in bodies)
                item.Transform(trans);
        }
        #endregion

        #region Create nom body
        public static ICollection<INominalBody> CreateNominalBodiesFromSheets(
            IDesignContext context, ICollection<ISolidBody> sheets)
        {
            return CreateNominalBodiesFromSheets(context, sheets, null);
        }

        /// <summary>
        /// Creates new nominal bodies from the new bodies.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sheets"></param>
        /// <returns></returns>
        public static ICollection<INominalBody> CreateNominalBodiesFromSheets(
            IDesignContext context, ICollection<ISolidBody> sheets, BodyAppearanceHelper bodyAppearanceHelper)
        {
            ICollection<INominalBody> resultBodies = new List<INominalBody>();

            // Create nominal bodies for the extrude body.
            foreach (ISolidBody bodyToAdd in sheets)
            {
                // Create the nominal body.
                INominalBody newNomBody;

                // Use appearance helper to make sure we have the appearance correct.
                if (bodyAppearanceHelper != null)
                {
                    newNomBody = NominalBody.CreateComplete(context.MasterPart, bodyToAdd, bodyAppearanceHelper);
                }
                else
                {
                    newNomBody = NominalBody.CreateComplete(context.MasterPart, bodyToAdd, null, context.CurrentLayer,
                                                            context.CreationColor, null, null);
                }

                // The same tracker covers both the overlap cleanup and the topology merge, so both
                // edits are recorded against the new body.
                ITracker bodyTracker = new BodyTracker(newNomBody);

                // Delete the duplicated faces.
                if (((IBodyForm)newNomBody.Form).Body.IsClosedBody)
                {
                    DeleteOverlappedFaces(newNomBody, bodyTracker);
                }

                // De-mergeable the topology if the modeler decided not to.
                bodyToAdd.DeleteMergeableTopology(bodyTracker);

                // A body that ended up deleted is left out, so the result can hold fewer bodies
                // than there were sheets.
                if (!bodyToAdd.IsDeleted)
                    resultBodies.Add(newNomBody);
            }

            return resultBodies;
        }
        #endregion

        #region Delete overlapped faces
        public static bool DeleteOverlappedFaces(INominalBody nomBody, ITracker tracker)
        {
            // A list to save the faces.
            List<IFace> existedFaces = new List<IFace>();

            // A list to save the faces to delete.
            List<IFace> toDeleteFaces = new List<IFace>();

            // Enumerate all the faces, and check if overlapped.
            foreach (INominalFace nomFace in nomBody.Faces)
            {
                bool isOverlapped = false;

                // Check the face to the ones to be created.
                foreach (IFace currFace in existedFaces)
                {
                    if (ModelerPullHelper.FaceFullOverlapped(currFace, nomFace.ModelerFace))
                    {
                        isOverlapped = true;
                    }
                }

                // If overlapped, put it into the last list to be deleted.
                if (isOverlapped)
                {
                    toDeleteFaces.Add(nomFace.ModelerFace);
                }
                else
                {
                    existedFaces.Add(nomFace.ModelerFace);
                }
            }

            // Use common tracker if none specified.
            if (tracker == null)
                tracker = new BodyTracker(nomBody);

            // Delete source faces.
            return (nomBody.Form as IBodyForm).Body.DeleteFaces(toDeleteFaces, tracker, null);
        }
        #endregion

        #region Body fuse
        public static bool FuseTwoBodies(ISolidBody first, ISolidBody second)
        {
            return ModelerPullHelper.FuseTwoBodies(first, second);
        }
        #endregion

        #region Collision test
        public static CollisionType GetCollisionType(INominalBody nomBodyA, INominalBody nomBodyB)
        {
            // Build a bounding box to estimate if doing the collision is really necessary.
            Box boxA = nomBodyA.GetBoundingBox(Matrix.Identity);
            Box boxB = nomBodyB.GetBoundingBox(Matrix.Identity);
            Box boxIntersect = Box.Intersect(boxA, boxB);

            // Disjoint bounding boxes return Separate without running the modeler collision test.
            if (boxIntersect.IsEmpty)
                return CollisionType.Separate;

            // The modeler body.
            ISolidBody bodyA = ((IBodyForm)nomBodyA.Form).Body;
            ISolidBody bodyB = ((IBodyForm)nomBodyB.Form).Body;

            // The matrix.
            Matrix mat1 = TransformOcc.GetTransformFromMaster(nomBodyA);
            Matrix mat2 = TransformOcc.GetTransformFromMaster(nomBodyB);

            // Try collision.
            try
            {
                return bodyA.GetCollisionType(bodyB, mat1, mat2);
            }
            catch (MixedModelerException merror)
            {
                Session.Current.StatusQueue.ReportStatus(merror.Message);
                return CollisionType.Separate;
            }
        }

        /// <summary>
        /// Check the collision between two modeler based nominal body, returns collision type.
        /// </summary>
        /// <param name="bodyA"></param>
        /// <param name="bodyB"></param>
        /// <returns></returns>
        public static CollisionType GetCollisionType(ISolidBody bodyA, ISolidBody bodyB)
        {
            // Build a bounding box to estimate if doing the collision is really necessary.
            Box boxA = bodyA.GetBoundingBox(Matrix.Identity);
            Box boxB = bodyB.GetBoundingBox(Matrix.Identity);
            Box boxIntersect = Box.Intersect(boxA, boxB);

            // Bodies from the legacy modeler are always reported as Separate, even when their
            // boxes overlap.
            if (boxIntersect.IsEmpty || bodyA.Key.Modeler == ModelerImplementation.Legacy
                || bodyB.Key.Modeler == ModelerImplementation.Legacy)
                return CollisionType.Separate;

            // Try collision.
            return bodyA.GetCollisionType(bodyB);
        }

        /// <summary>
        /// Only check the bounding box.
        /// </summary>
        /// <param name="nomBodyA"></param>
        /// <param name="nomBodyB"></param>
        /// <returns></returns>
        public static bool QuickCollisionTest(INominalBody nomBodyA, INominalBody nomBodyB)
        {
            // Build a bounding box to estimate if doing the collision is really necessary.
            Box boxA = nomBodyA.GetBoundingBox(Matrix.Identity);
            Box boxB = nomBodyB.GetBoundingBox(Matrix.Identity);
            Box boxIntersect = Box.Intersect(boxA, boxB);

            // True only means the boxes overlap. The bodies themselves may still be separate.
            return !boxIntersect.IsEmpty;
        }

        /// <summary>
        /// Only check the bounding box.
        /// </summary>
        /// <param name="bodyA"></param>
        /// <param name="bodyB"></param>
        /// <returns></returns>
        public static bool QuickCollisionTest(ISolidBody bodyA, ISolidBody bodyB)
        {
            // Build a bounding box to estimate if doing the collision is really necessary.
            Box boxA = bodyA.GetBoundingBox(Matrix.Identity);
            Box boxB = bodyB.GetBoundingBox(Matrix.Identity);
            Box boxIntersect = Box.Intersect(boxA, boxB);

            return !boxIntersect.IsEmpty;
        }
        #endregion
    }
}
