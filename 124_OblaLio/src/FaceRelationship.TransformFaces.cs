using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.Geometry;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows;
using OblaLio.Drawing;
using OblaLio.Collections;
using OblaLio.SheetMetal;
using Math = System.Math;
using Object = System.Object;

namespace OblaLio
{
    /// <summary>
    /// Abstract base class for face relationships.
    /// </summary>
    public abstract partial class FaceRelationship : Evaluation, IFaceRelationship
    {
        // Try to figure out patterns on a part.
        private static bool TryGetPatternReplacements(IPart part
            ,ICollection<NominalFaceGeometry> nomFaceGeometries
            ,IList<NominalFaceGeometry> extraNomFaceGeometries)
        {
            // The table maps each face to every pattern member holding it, so a face in several
            // patterns yields candidates from each of them.
            IMultiValueDictionary<INominalFace,IPatternMember> faceToMemberTable = Pattern.GetFaceToMemberTable(part);
            bool anyPatternedFaces = false;
            foreach (NominalFaceGeometry nomFaceGeometry in nomFaceGeometries)
            {
                // Get any patterns pair tags associated with the faces
                IDictionary<INominalFace,Matrix> memberTransforms =
                    Pattern.GetAllOtherPatternedFaces(faceToMemberTable,nomFaceGeometry.Face,Matrix.Identity
                        ,null,delegate(IPatternMember member
                            ,IPatternMember otherMember,Matrix seedTrans)
                        {
                            // Carries geometry from the seed member into the other member: undo
                            // this member's placement, then apply the other's. With member at +10
                            // along X and other at +30, a surface moves +20 along X.
                            return otherMember.Transform*member.Transform.Inverse*seedTrans;
                        });
                // For each available match, create a corresponding NominalFaceGeometry
                foreach (INominalFace patternFace in memberTransforms.Keys)
                {
                    // True as soon as any counterpart is found, even one that duplicates a face
                    // already in the input; callers get only a yes/no plus appended entries.
                    anyPatternedFaces = true;
                    Matrix trans = memberTransforms[patternFace];
                    // The counterpart keeps the seed's reversal flag, so the transform is assumed
                    // not to flip orientation.
                    ISurface modifiedSurface = nomFaceGeometry.Surface.CreateTransformedCopy(trans);
                    extraNomFaceGeometries.Add(new NominalFaceGeometry(patternFace
                        ,modifiedSurface,nomFaceGeometry.IsReversed));
                }
            }
            // False leaves extraNomFaceGeometries untouched; true means at least one entry was
            // appended to it.
            return anyPatternedFaces;
        }

        /// <summary>
        /// Checks the keyboard and logs wether the user has pressed escape.
        /// </summary>
        /// <remarks>Clients of the face relationship api should only call this method. It is the
        /// only safe way to check for user interrupt.</remarks>
        public static bool CheckEscape()
        {
            // Every long-running step below polls this between modeler calls, so cancelling takes
            // effect only at those points and not partway through a modeler call.
            return KeysHelper.IsEscapeKeyDown();
        }

        /// <summary>
        /// Replaces face geometry on a particular nominal body.  This method treats the NominalBody object
        /// as logically immutable - it will not change the underlying data in the NominalBody, nor its NominalForm.
        /// </summary>
        /// <param name="nomBody">The nominal body whose faces will be modified.</param>
        /// <param name="nomFaceGeometries">Geometries with which the faces should be replaced.</param>
        /// <param name="options">Options to use when replacing the geometries.</param>
        /// <returns>Modification result.</returns>
        public static ModificationResult ReplaceFaceGeometriesWithoutRemoveAdjacentFillets(
            INominalBody nomBody,
            ICollection<NominalFaceGeometry> nomFaceGeometries,
            ModificationOptions options,
            out ICollection<INominalBody> additionalBodies)
        {
            additionalBodies = EmptyCollection<INominalBody>.Default;
            if (nomFaceGeometries.Count == 0)
            {
                // An empty request counts as success with no split-off bodies, and the escape key
                // is not polled.
                return new ModificationResult(true);
            }
            if (FaceRelationship.CheckEscape())
            {
                // Cancellation is reported as a failed result with the termination message and no
                // evaluations, not as an exception.
                return new ModificationResult(false,Properties.Resources.UserTermination,EmptyCollection<IEvaluation>.Default);
            }
            if (options.MaintainOffsetRelationships || options.MaintainMirrorRelationships)
            {
                // The offset or mirror expansion can add faces, so the moving set built next has to
                // come from the expanded collection.
                nomFaceGeometries = FaceRelationship.GetTotalFaceGeometries(nomBody,nomFaceGeometries,options);
            }
            // Faces that move are excluded from the fillet scan below; a fillet that moves itself
            // needs no smoothness check afterwards.
            Set<INominalFace> movingFaces = new Set<INominalFace>();
            foreach (NominalFaceGeometry nomFaceGeometry in nomFaceGeometries)
            {
                movingFaces.Add(nomFaceGeometry.Face);
            }
            MultiValueDictionary<INominalFace,INominalFace> adjacentFilletsToBeModified = new MultiValueDictionary<INominalFace,INominalFace>();
            // Check if any adjacent fillet surface is in tangent-continuous with the to-be-deleted face surface
            List<IFaceGeometryReplacement> faceGeometries = new List<IFaceGeometryReplacement>();
            foreach (NominalFaceGeometry nominalFaceGeometry in nomFaceGeometries)
            {
                INominalFace nomFace = nominalFaceGeometry.Face;
                foreach (INominalFace adjacentFace in nomFace.AdjacentFaces)
                {
                    // Only non-moving fillet neighbours matter, because only they can lose
                    // tangency when their support moves.
                    if (movingFaces.Contains(adjacentFace) || !Fillet3DHelper.IsFilletFace(adjacentFace))
                    {
                        continue;
                    }
                    // TestAll returns null when there are no shared edges, so a face that only
                    // touches at a vertex is never recorded.
                    bool? isConnected = CollectionHelper.TestAll(CollectionHelper.GetCommonValues(adjacentFace.Edges,nomFace.Edges),delegate(INominalEdge commonEdge)
                        {return commonEdge.ModelerEdge.IsSmooth;});
                    if (isConnected != null && isConnected.Value)
                    {
                        // The key is the moving face and the value is the fillet, so in the final
                        // loop the name "fillet" refers to the moving face.
                        adjacentFilletsToBeModified.Add(nomFace,adjacentFace);
                    }
                }
                faceGeometries.Add(nominalFaceGeometry.GetFaceGeometry());
            }
            List<INominalBody> additionalBodiesList = new List<INominalBody>();
            using (ReusableLabelTracker tracker = new ReusableLabelTracker(nomBody,Array.Empty<INominalBody>()))
            {
                ICollection<IEdgeGeometry> newVertexEdges = EmptyCollection<IEdgeGeometry>.Default;
                ModelerStatus modelerStatus = new ModelerStatus(false);
                // newVertexEdges is the shared empty collection, so no vertex-edge geometry is
                // passed to the modeler.
                if (!ReplaceFaceHelper.ReplaceFaceGeometry(nomBody.Form.Body,faceGeometries,newVertexEdges,tracker,modelerStatus))
                {
                    // On modeler failure the tracker is disposed without Complete, and
                    // additionalBodies stays empty.
                    return new ModificationResult(nomBody,modelerStatus);
                }
                // A second check after the expensive replace lets a cancel during the modeler call
                // still abort before labels are committed.
                if (FaceRelationship.CheckEscape())
                {
                    return new ModificationResult(false,Properties.Resources.UserTermination,EmptyCollection<IEvaluation>.Default);
                }
                // Complete must come before SeparateBodies so that split-off lumps get their
                // labels before they become separate bodies.
                tracker.Complete();
                additionalBodiesList.AddRange(tracker.SeparateBodies(true));
            }
            additionalBodies = additionalBodiesList;
            // Tangency is checked only after replacement; one shared edge that is no longer smooth
            // fails the whole call, even though the geometry has already changed.
            foreach (KeyValuePair<INominalFace,ICollection<INominalFace>> keyItem in adjacentFilletsToBeModified)
            {
                INominalFace fillet = keyItem.Key;
                // Either face may have been consumed by the replacement; deleted faces cannot be
                // checked and are skipped rather than treated as a failure.
                if (fillet.IsDeleted)
                {
                    continue;
                }
                ICollection<INominalFace> adjacentSupFaces = keyItem.Value;
                foreach (INominalFace supFace in adjacentSupFaces)
                {
                    if (supFace.IsDeleted)
                    {
                        continue;
                    }
                    foreach (INominalEdge edge in CollectionHelper.GetCommonValues(fillet.Edges,supFace.Edges))
                    {
                        if (!edge.ModelerEdge.IsSmooth)
                        {
                            return new ModificationResult(false);
                        }
                    }
                }
            }
            return new ModificationResult(true);
        }

        /// <summary>
        /// The first transform that is a pure rotation supplies the axis; if none is, the axis is
        /// null.
        /// </summary>
        private static FilletSearchHelper GetFilletSearchHelper(ICollection<KeyValuePair<INominalFace,Matrix>> faceCollection)
        {
            ILine line = null;
            double angle;
            foreach (KeyValuePair<INominalFace,Matrix> pair in faceCollection)
            {
                if (pair.Value.TryGetRotation(out line,out angle))
                {
                    break;
                }
                // TryGetRotation may write to line even when it fails, so it is cleared to avoid
                // passing a partial axis along.
                line = null;
            }
            // The rotation axis is handed over as the axis the fillet search is to avoid.
            return new FilletSearchHelper(false,line,FilletSearchType.Both,true);
        }

        /// <summary>
        /// Finds the imported edges that will become affected by the deleteion of the given nominal
        /// faces.  The edges include only those that will survive the deletion that will be the edges
        /// on the surviving faces.
        /// </summary>
        /// <param name="nomFacesToRemove">The list of nominal faces that will be removed.</param>
        /// <returns>The list of surviving imported edges.</returns>
        /// <remarks>It is assumed that the given list is not from the same body.  Even if they are, the
        /// result will be the same.  So when different bodies are passed in, we do not have to partition
        /// the list of the faces first.  This is just for button click usage, not for an actual API.</remarks>
        public static Set<IEdge> FindAffectedImprintedEdges(ICollection<INominalFace> nomFacesToRemove)
        {
            Set<IEdge> results = new Set<IEdge>();
            Set<IFace> cstFaces = new Set<IFace>();
            foreach (INominalFace nomFace in nomFacesToRemove)
            {
                foreach (INominalFace adjacentFace in nomFace.AdjacentFaces)
                {
                    // Only surviving neighbours are collected; their edges are the ones that can
                    // outlive the deletion.
                    if (!nomFacesToRemove.Contains(adjacentFace))
                    {
                        cstFaces.Add(adjacentFace.ModelerFace);
                    }
                }
            }
            foreach (IFace cstFace in cstFaces)
            {
                foreach (IEdge cstEdge in cstFace.Edges)
                {
                    // The Contains test stops an edge shared by two surviving faces from being
                    // looked at twice.
                    if (results.Contains(cstEdge) || !Fillet3DHelper.IsImprintedEdge(cstEdge))
                    {
                        continue;
                    }
                    results.Add(cstEdge);
                }
            }
            foreach (INominalFace removedFace in nomFacesToRemove)
            {
                // Edges also bounded by a removed face are dropped, so the result holds only edges
                // that are left after the deletion.
                results.RemoveRange(removedFace.ModelerFace.Edges);
            }
            return results;
        }

        /// <summary>
        /// Moves faces on a given body.
        /// </summary>
        /// <param name="nomBody">The selection to be moved.</param>
        /// <param name="options">Command options.</param>
        /// <param name="nomFaceTransforms">Nominal faces on that body to be moved, with their transforms.</param>
        /// <param name="additionalBodies">Bodies that were split off.</param>
        /// <returns>Information on success/failure.</returns>
        public static ModificationResult TransformFaces(INominalBody nomBody, TransformCommandOptions options,
            ICollection<KeyValuePair<INominalFace,Matrix>> nomFaceTransforms,out ICollection<INominalBody> additionalBodies)
        {
            Dictionary<INominalFace,Matrix> totalTransforms;
            // Overload with no radial-offset faces; the zero offset is ignored because
            // radialOffsetFaces is null.
            return FaceRelationship.TransformFaces(nomBody,options,nomFaceTransforms,null,0,out additionalBodies,out totalTransforms);
        }

        /// <summary>
        /// Checks whether RBI should be used when moving given faces.
        /// </summary>
        /// <param name="nomFaces">Set of nominal faces to check.</param>
        /// <returns>True if RBI should be, indeed, used.</returns>
        public static bool ShouldUseRbi(ICollection<INominalFace> nomFaces)
        {
            // Unless the incubator flag is set, RBI is always used; the face-count heuristic below
            // applies only with the flag.
            if (!IncubatorOptions.PullWithoutRBI)
            {
                return true;
            }
            if (nomFaces.Count == 0)
            {
                // With no faces, or only deleted ones, the method falls back to using RBI.
                return true;
            }
            bool anyAlive = false;
            int maxNominalBodyFaceCount = 0;
            foreach (INominalFace nomFace in nomFaces)
            {
                if (!nomFace.IsDeleted)
                {
                    // Only the largest parent body counts: one body of 100 or more faces turns RBI
                    // off for the whole selection.
                    maxNominalBodyFaceCount = Math.Max(maxNominalBodyFaceCount,nomFace.Parent.Faces.Count);
                    anyAlive = true;
                }
            }
            if (!anyAlive)
            {
                return true;
            }
            int nomBodyFacesCountThreshold = 100;

            // Threshold example: bodies of 99 and 40 faces give true, while 100 gives false.
            return !(maxNominalBodyFaceCount >= nomBodyFacesCountThreshold);
        }

        /// <summary>
        /// Moves faces on a given body.
        /// </summary>
        /// <param name="nomBody">The selection to be moved.</param>
        /// <param name="options">Command options.</param>
        /// <param name="nomFaceTransforms">Nominal faces on that body to be moved, with the transforms to be applied to them.</param>
        /// <param name="radialOffsetFaces">faces on the body that are driven by ROF.</param>
        /// <param name="radialOffset">ROF value, if applicable.</param>
        /// <param name="additionalBodies">Bodies that were split off.</param>
        /// <param name="totalTransforms">Per-face transform of all component faces that be moved.</param>
        /// <returns>Information on success/failure.</returns>
        [MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.NoOptimization)]
        public static ModificationResult TransformFaces(INominalBody nomBody,
            TransformCommandOptions options,
            ICollection<KeyValuePair<INominalFace,Matrix>> nomFaceTransforms,
            ICollection<INominalFace> radialOffsetFaces, double? radialOffset,
            out ICollection<INominalBody> additionalBodies, out Dictionary<INominalFace,Matrix> totalTransforms)
        {
            // totalTransforms is assigned first so that every early return still hands back an
            // empty dictionary.
            totalTransforms = new Dictionary<INominalFace,Matrix>();
            additionalBodies = EmptyCollection<INominalBody>.Default;
            if (nomFaceTransforms.Count == 0)
            {
                return new ModificationResult(true);
            }
            if (FaceRelationship.CheckEscape())
            {
                return new ModificationResult(false,Properties.Resources.UserTermination,EmptyCollection<IEvaluation>.Default);
            }
            if (options.AsWhole)
            {
                // Exit if it's going to turn inside out.
                if (FaceRelationship.CanMoveAsWhole(nomFaceTransforms) == false)
                {
                    return new ModificationResult(false);
                }
            }
            else
            {
                // Disable border fillet merging if the move isn't 'AsWhole'.
                nomFaceTransforms = FaceRelationship.SortOutBorderFillets<Matrix>(nomFaceTransforms,true);
            }
            List<ICompositeFaceRelationship> compositeRelationships = new List<ICompositeFaceRelationship>();
            foreach (KeyValuePair<INominalFace,Matrix> pair in nomFaceTransforms)
            {
                // Relationships found on the faces the user chose are recorded before expansion.
                // Later, only relationships of faces added by expansion get their own transform.
                ICompositeFaceRelationship relationship = CompositeRelationshipHelper.FindFaceRelationship(pair.Key);
                if (relationship != null && !compositeRelationships.Contains(relationship))
                {
                    compositeRelationships.Add(relationship);
                }
            }
            // Expansion must come before grouping, so totalTransforms covers every derived face.
            // Adding a face twice would make Dictionary.Add throw.
            nomFaceTransforms = FaceRelationship.GetTotalFaceTransforms(nomBody,nomFaceTransforms,options);
            // Updates nominal connected patterns (e.g., circular pattern of holes/blind seedings), applicable.
            UpdatePatternFaces(nomBody,radialOffsetFaces);
            // Calculates the list of radial faces to be modified (for example, radial planes in deep cylinder driven off ROF dims), adds new IDs to nomFaceTransforms, applicable.
            AddRadialFacesIntoFaceTransforms(nomBody,nomFaceTransforms,radialOffsetFaces);
            #region Group the face transforms by body
            MultiValueDictionary<INominalBody,INominalFace> groupedFaceTransforms = new MultiValueDictionary<INominalBody,INominalFace>();
            foreach (KeyValuePair<INominalFace,Matrix> pair in nomFaceTransforms)
            {
                groupedFaceTransforms.Add(pair.Key.Parent,pair.Key);
                // totalTransforms is keyed by face across all bodies; the loop below looks up
                // every alive face here.
                totalTransforms.Add(pair.Key,pair.Value);
            }
            #endregion
            // Translate the faces on the nominal version.
            foreach (INominalBody tempNomBody in groupedFaceTransforms.Keys)
            {
                // Creates a list with the current ones so that we can reset and replace them as we discover new ones.
                List<INominalFace> faceList = new List<INominalFace>(groupedFaceTransforms.GetValues(tempNomBody));
                var nomForm = tempNomBody.Form;
                // a move is something we can do quite cheaply if we know that all the faces being considered
                // to be moved are stand alone, or the set of faces that are being considered covers an entire
                // blend or chain.
                bool isOnlyMoveFullRounds = !options.MakeCopy && FaceRelationship.IsOnlyMoveFullRound(faceList);
                using (ReusableLabelTracker tracker = new ReusableLabelTracker(tempNomBody,Array.Empty<INominalBody>()))
                {
                    // Need to know whether we are editing a cheeky sheet metal part.  If it is we need to proceed
                    // a little more carefully.
                    bool isCheekySheetMetal = SheetMetalHelper.IsFoldedSheetMetal(tempNomBody);
                    // The fillet search uses transforms from every body, not only the current one,
                    // to find a rotation axis.
                    FilletSearchHelper searchHelper = GetFilletSearchHelper(nomFaceTransforms);
                    List<INominalBlends> allChanges = new List<INominalBlends>();
                    List<INominalBlends> remainedChains = new List<INominalBlends>();
                    IList<INominalBlends> removable = null;
                    IList<INominalFace> supportFaces = new List<INominalFace>();
                    double supportFacesOffsetValue = 0;
                    // Delete adjacent full rounds per the Generic Blend Move API's requirement
                    if (isOnlyMoveFullRounds)
                    {
                        // This will not remove anything (except maybe revolved full rounds) on basic/advanced modelers
                        removable = FaceRelationship.RemoveFilletChainsWhenOnlyMoveFullRounds(tempNomBody,tracker,faceList,searchHelper);
                    }
                    else
                    {
                        ICollection<INominalFace> selectedFaces = faceList;
                        // For a plane followed by a cylinder, the order is swapped so the blend
                        // tracer sees the cylinder first. Only this exact two-face case is
                        // reordered.
                        if (faceList.Count == 2 && faceList[0].ModelerFace.SurfaceType == SurfaceType.Plane &&
                            faceList[1].ModelerFace.SurfaceType == SurfaceType.Cylinder)
                        {
                            selectedFaces = new List<INominalFace>()
                            {
                                faceList[1],
                                faceList[0]
                            };
                        }
                        // Use off-the-graph, generic blend chain tracing scheme to find affected rounds
                        IList<INominalBlends> supportingBlends = NominalBlendsTracer.SortOutAdjacentFillets(selectedFaces,searchHelper,null);
                        Set<INominalFace> blendingFaces = new Set<INominalFace>();
                        foreach (INominalBlends blend in supportingBlends)
                        {
                            blendingFaces.AddRange(blend.AllFaces);
                        }
                        // find 'imported edges' if presented, which may become affected by the nominal blends being deleted
                        Set<IEdge> mergeableEdges = FindAffectedImprintedEdges(blendingFaces);
                        IDictionary<INominalBlends,Set<INominalFace>> badConnectors = GenericFillet3DHelper.FindBadConnectors(supportingBlends);
                        Set<INominalFace> allCorruptFaces = null;
                        // Support faces and their offset are stored before removal, because the
                        // face-face fillet fallback later needs them once the blends are gone.
                        supportFaces = StoreSupportFaceForFFBlend(supportingBlends,ref supportFacesOffsetValue);
                        // remove the discovered rounds, and their adjacent chains if all the rounds on the chain are being removed
                        using (new MergeAttributeModifier<IEdge>(mergeableEdges))
                        {
                            removable = GenericFillet3DHelper.RemoveChains(supportingBlends,allCorruptFaces,tracker);
                        }
                        GenericFillet3DHelper.RemoveCorruptFaces(removable,badConnectors);
                        allChanges.AddRange(supportingBlends);
                        // allChanges keeps the supporting blends that were not removed, so later
                        // re-tracing can skip blends that are already known.
                        CollectionHelper.RemoveRange(allChanges,removable);
                    }
                    // remainedChains holds every chain removed from the body; the same list drives
                    // both reapplying and failure reporting.
                    remainedChains.AddRange(removable);
                    if (FaceRelationship.CheckEscape())
                    {
                        return new ModificationResult(false,Properties.Resources.UserTermination,EmptyCollection<IEvaluation>.Default);
                    }
                    // **** Edge/face selection is finalized after this point ****
                    // all geometries here will be restored to the model excluding the fillets already removed
                    IList<IFaceGeometry> faceGeometries = new List<IFaceGeometry>(faceList.Count);
                    IList<IEdgeGeometry> nomEdgeGeometries = new List<IEdgeGeometry>();
                    IDictionary<IFaceGeometry,Matrix> variedFaceTransforms = new Dictionary<IFaceGeometry,Matrix>();
                    bool fullRoundMove = true;
                    bool hasRadialOffset = false;
                    // geometries of the cheeky faces we must maintain
                    Dictionary<ICompositeFaceRelationship,Matrix> mirroringRelationshipTransforms = new Dictionary<ICompositeFaceRelationship,Matrix>();
                    foreach (INominalFace tempNomFace in NominalHelper.GetAliveNomFaces(faceList))
                    {
                        IFace cstFace = nomForm.GetModelerFace(tempNomFace);
                        if (cstFace == null)
                        {
                            continue;
                        }
                        // Every alive face here must have an entry in totalTransforms, or the
                        // indexer throws.
                        Matrix trans = totalTransforms[tempNomFace];
                        // Any transform other than a pure translation marks the move as not a
                        // full-round move, which changes how mirrored geometry is expanded.
                        if (fullRoundMove && !trans.IsTranslation(true))
                        {
                            fullRoundMove = false;
                        }
                        bool useROF = false;
                        ISurface surface = null;
                        if (radialOffsetFaces != null && radialOffsetFaces.Contains(tempNomFace) && radialOffset != null)
                        {
                            // With a radial offset, the offset surface replaces the transform; the
                            // transform is still stored as the face's hint.
                            CreateRadialOffsetSurface(cstFace,(double)radialOffset,out surface);
                            // Leave the face as-is
                            if (surface == null)
                            {
                                // A face whose offset surface cannot be made stays as it is, with
                                // no face or edge geometry and no hint.
                                continue;
                            }
                            useROF = true;
                            hasRadialOffset = true;
                        }
                        else
                        {
                            surface = cstFace.SurfaceCreateTransformedCopy(trans);
                        }
                        IFaceGeometry faceGeometry = (new FaceGeometry(cstFace,surface,cstFace.IsReversed));
                        faceGeometries.Add(faceGeometry);
                        variedFaceTransforms[faceGeometry] = trans;
                        IEnumerable<IEdge> edges = cstFace.GetLaminarEdges();
                        foreach (IEdge cstEdge in edges)
                        {
                            // A null curve just leaves that edge out, and the modeler decides its
                            // geometry.
                            ICurve curve = useROF ? GetRadialOffsetCurve(cstEdge,(double)radialOffset,surface) : ((ITrimmedCurve)cstEdge).CurveCreateTransformedCopy(trans);
                            if (curve != null)
                            {
                                nomEdgeGeometries.Add((new EdgeGeometry(cstEdge,curve,cstEdge.IsReversed)));
                            }
                        }
                        ICompositeFaceRelationship relationship = CompositeRelationshipHelper.FindFaceRelationship(tempNomFace);
                        // Only relationships reached through expanded faces are recorded, once
                        // each, with the first face's transform; those the user chose are left as
                        // they are.
                        if (!compositeRelationships.Contains(relationship) && relationship != null && !mirroringRelationshipTransforms.ContainsKey(relationship))
                        {
                            mirroringRelationshipTransforms.Add(relationship,trans);
                        }
                    }
                    IDictionary<IFaceGeometry,Pair<IFaceGeometry,IFaceRelationship>> additionalFaceGeometries = null;
                    // find the all faces shifting by mirror/pattern
                    var mirroringCandidates =
                        options.ModificationOptions.MaintainMirrorRelationships ?
                        FaceRelationship.CheckMirroring(tempNomBody,faceGeometries,out additionalFaceGeometries) :
                        false;
                    // The offset relationship is tried only when mirroring added nothing, so a
                    // face is never driven by both.
                    if ((additionalFaceGeometries == null) || (additionalFaceGeometries.Count == 0))
                    {
                        bool isThinParts =
                            options.ModificationOptions.MaintainOffsetRelationships ?
                            FaceRelationship.CheckThin(tempNomBody,faceGeometries,out additionalFaceGeometries): false;
                    }
                    // The copy lets ExpandGeomList add mirrored or patterned faces without
                    // changing the list used to build the hints.
                    IList<IFaceGeometry> mirroredFaceGeometries = new List<IFaceGeometry>(faceGeometries);
                    bool hasCheekyFace = false;
                    if (additionalFaceGeometries != null)
                    {
                        hasCheekyFace = ExpandGeomList(tempNomBody,fullRoundMove,mirroredFaceGeometries,additionalFaceGeometries,searchHelper);
                    }
                    // update the all blending faces in case of cheeky/patterned faces added or existing  mirroring faces removed by mirror
                    if (hasCheekyFace)
                    {
                        foreach (IFaceGeometry faceGeometry in mirroredFaceGeometries)
                        {
                            // Merging by Contains keeps each geometry once when the expanded list
                            // repeats originals.
                            if (!faceGeometries.Contains(faceGeometry))
                            {
                                faceGeometries.Add(faceGeometry);
                            }
                        }
                        Set<INominalFace> newMovingFaces = new Set<INominalFace>();
                        foreach (IFaceGeometry faceGeometry in mirroredFaceGeometries)
                        {
                            INominalFace nomFace = tempNomBody.Form.GetDesignFace(faceGeometry.Face);
                            if (nomFace == null)
                            {
                                continue;
                            }
                            newMovingFaces.Add(nomFace);
                        }
                        // The new search looks only for fillets and not other blends, so extra
                        // moving faces do not pull in further chamfer-like chains.
                        IList<INominalBlends> newSupportingBlends = NominalBlendsTracer.SortOutAdjacentFillets(newMovingFaces,new FilletSearchHelper(searchHelper.AsIs,searchHelper.AxisToAvoid,FilletSearchType.OnlyFillet,false),null);
                        foreach (INominalBlends currentBlend in allChanges)
                        {
                            // Blends already handled in the first pass are dropped, so only newly
                            // reached rounds are removed.
                            using (CollectionModifier<INominalBlends> modifier = CollectionHelper.GetModifier(newSupportingBlends))
                            {
                                foreach (INominalBlends newBlend in newSupportingBlends)
                                {
                                    if (!CollectionHelper.Equals(newBlend.AllFaces,currentBlend.AllFaces))
                                    {
                                        continue;
                                    }
                                    modifier.Remove(newBlend);
                                    break;
                                }
                            }
                        }
                        // Try to re-remove rounds (inc. shorter chains)
                        IList<INominalBlends> recurrentRemovable = GenericFillet3DHelper.RemoveChains(newSupportingBlends,null,tracker);
                        remainedChains.AddRange(recurrentRemovable);
                        #region  This is to make sure that deleted faces won't be included in the face geometries
                        // Iterating over a copy allows removal during the loop, and faces consumed
                        // by the second removal would otherwise be passed to the modeler.
                        foreach (IFaceGeometry faceGeometry in OblaLio.Collections.ListHelper.Copy<IFaceGeometry>(faceGeometries))
                        {
                            if (faceGeometry.Face.IsDeleted)
                            {
                                faceGeometries.Remove(faceGeometry);
                            }
                        }
                        #endregion
                    }
                    Set<INominalFace> existingFaceFaceFillets = new Set<INominalFace>();
                    foreach (INominalBlends chain in remainedChains)
                    {
                        foreach (INominalEdge edge in chain.AllEdges)
                        {
                            if (!NominalHelper.IsAlive(edge))
                            {
                                continue;
                            }
                            // Faces next to surviving edges of removed chains are kept so that
                            // sheet-metal parts can be checked for round loss after the move.
                            existingFaceFaceFillets.AddRange(new Set<INominalFace>(edge.Faces));
                        }
                    }
                    #region For whole nominal body move, we don't need to maintain the preexisted fillet relationships, and RBI will take care of.
                    ReplaceGeometryHints defaultHints = null;
                    // Hints apply only when every replaced face has its own transform; mirrored
                    // faces without one turn the hints off.
                    if (!options.UseSingleOperation && variedFaceTransforms.Count == faceGeometries.Count)
                    {
                        defaultHints = new ReplaceGeometryHints(variedFaceTransforms);
                    }
                    #endregion
                    ModelerStatus modelerStatus = new ModelerStatus(true);
                    RepairOptions geomRepairOptions = new RepairOptions();
                    // This operation mayn't be expensive when the body doesn't have any existing edge blends, but could be when it does.
                    Set<INominalFace> preExistingFaces = new Set<INominalFace>(tempNomBody.Faces);
                    IList<IFaceGeometry> changedFaces = new List<IFaceGeometry>(faceGeometries.Count);
                    foreach (IFaceGeometry faceGeometry in faceGeometries)
                    {
                        // Unchanged faces are left out of changedFaces, so seam cleanup looks only
                        // at faces whose geometry really changed.
                        if (!GeometryComparisonHelper.EquivalentForms(((IHasGeometry)faceGeometry.Face).CompareGeometry(faceGeometry.Surface)))
                        {
                            changedFaces.Add(faceGeometry);
                        }
                        // preExistingFaces ends up holding only faces that were not replaced;
                        // their edges count as mergeable in the legacy seam cleanup.
                        preExistingFaces.Remove(nomForm.GetDesignFace(faceGeometry.Face));
                    }
                    bool move = false;
                    IList<IVertexGeometry> vertexGeometries = null;
                    ReplaceGeometryHints hints = defaultHints;
                    // This may rewrite the edge list, vertex list and hints; the original default
                    // hints are kept for a retry.
                    Set<IEdge> smoothImprintedEdges = SetSmoothImprintedEdges(tempNomBody,faceGeometries,
                        totalTransforms,ref nomEdgeGeometries,
                        ref vertexGeometries,ref hints);
                    using(new MergeAttributeModifier<IEdge>(smoothImprintedEdges))
                    {
                        if (hasRadialOffset)
                        {
                            // Radial-offset moves never use hints, because their surfaces are not
                            // transforms of the originals.
                            move = ((IBodyWithFacesInternal)nomForm.Body).ReplaceFaceGeometry(faceGeometries,nomEdgeGeometries,vertexGeometries,null,geomRepairOptions,tracker,
                                modelerStatus);
                        }
                        else
                        {
                            if (options.ApplyOnMouseUp)
                            {
                                // A mouse-up apply always repairs intersections; live drags use
                                // the face-count heuristic.
                                options.RepairBodyIntersections = true;
                            }
                            else
                            {
                                options.RepairBodyIntersections = ShouldUseRbi(faceList);
                            }
                            if (!options.RepairBodyIntersections)
                            {
                                geomRepairOptions.CheckRemoteFaceFaceIntersections = false;
                            }
                            // If the hinted replace fails and SetSmoothImprintedEdges changed the
                            // hints, one retry is made with the default hints.
                            move = ((IBodyWithFacesInternal)nomForm.Body).ReplaceFaceGeometry(faceGeometries,nomEdgeGeometries,vertexGeometries,hints,geomRepairOptions,tracker,
                                modelerStatus) || (!ReferenceEquals(hints,defaultHints) && ((IBodyWithFacesInternal)nomForm.Body).ReplaceFaceGeometry(faceGeometries,nomEdgeGeometries,vertexGeometries,defaultHints,geomRepairOptions,tracker,modelerStatus));
                        }
                    }
                    // On folded sheet metal, losing any fillet-adjacent face aborts the command,
                    // even when the replace succeeded.
                    if (isCheekySheetMetal && !NominalHelper.AreAlive(existingFaceFaceFillets))
                    {
                        throw CommandException.Create(Properties.Resources.FailedToReapplyRounds);
                    }
                    if (move)
                    {
                        bool allMoved = true;
                        // Reporting success is not enough: a surviving face whose geometry differs
                        // from the request makes allMoved false, and relationships are then left
                        // untransformed.
                        foreach (IFaceGeometry faceGeometry in faceGeometries)
                        {
                            if (!faceGeometry.Face.IsDeleted && !GeometryComparisonHelper.EquivalentForms(((IHasGeometry)faceGeometry.Face).CompareGeometry(faceGeometry.Surface)))
                            {
                                allMoved = false;
                                break;
                            }
                        }
                        if (allMoved)
                        {
                            foreach (KeyValuePair<ICompositeFaceRelationship,Matrix> pair in mirroringRelationshipTransforms)
                            {
                                // Only now are the expanded relationships transformed, so a
                                // partial move never shifts their stored frames.
                                pair.Key.Transform(pair.Value);
                            }
                            if (FaceRelationship.CheckEscape())
                            {
                                return new ModificationResult(false,Properties.Resources.UserTermination,EmptyCollection<IEvaluation>.Default);
                            }
                            // Seam-edge deletion runs only for non-sheet-metal bodies under the
                            // given legacy behavior.
                            if (!isCheekySheetMetal && LegacyBehavior.IsLegacy(1.346))
                            {
                                Set<IEdge> mergeableEdges = new Set<IEdge>();
                                foreach (INominalFace nomFace in preExistingFaces)
                                {
                                    if (nomFace.IsDeleted)
                                    {
                                        continue;
                                    }
                                    mergeableEdges.AddRange(NominalHelper.GetModelerEdges(nomFace.Edges));
                                }
                                Set<IEdge> deletedSeamEdges = new Set<IEdge>();
                                foreach (IFaceGeometry faceGeometry in changedFaces)
                                {
                                    if (faceGeometry.Face.IsDeleted)
                                    {
                                        continue;
                                    }
                                    foreach (IEdge edge in faceGeometry.Face.Edges)
                                    {
                                        // Skipped: imprinted edges that were deliberately kept,
                                        // laminar edges, and sharp edges.
                                        if (smoothImprintedEdges.Contains(edge) || edge.Faces.Count <= 1 || !edge.IsSmooth)
                                        {
                                            continue;
                                        }
                                        // Without ACIS, only edges of unreplaced faces are merged;
                                        // with ACIS, any smooth shared edge on a changed face is
                                        // merged.
                                        if (!DefaultModeler.IsAcis && !mergeableEdges.Contains(edge))
                                        {
                                            continue;
                                        }
                                        deletedSeamEdges.Add(edge);
                                    }
                                }
                                ((IBodyWithFacesInternal)nomForm.Body).DeleteMergeableEdges(deletedSeamEdges,tracker);
                            }
                            if (options.ShowDraggedFillets)
                            {
                                //Re-attach previously existing adjacent fillets if available after resetting
                                bool isApplied = false;
                                isApplied = GenericFillet3DHelper.ReapplyFillets(remainedChains,tempNomBody,tracker);
                                //Fall back on the old implementation
                                if (!isApplied && remainedChains.Count > 0)
                                {
                                    // An uncommitted transaction rolls back a partial face-face
                                    // fillet when the attempt fails or throws
                                    // NotPossibleException.
                                    using (Transaction transaction = new Transaction())
                                    {
                                        try
                                        {
                                            isApplied = FaceRelationship.TryDoFaceFaceFillet(supportFaces,faceGeometries,supportFacesOffsetValue);
                                        }
                                        catch (NotPossibleException)
                                        {
                                            isApplied = false;
                                        }
                                        if (isApplied)
                                        {
                                            transaction.Commit();
                                        }
                                    }
                                }
                                // Labels are completed and bodies separated only when
                                // ShowDraggedFillets is set; otherwise additionalBodies keeps its
                                // value.
                                tracker.Complete();
                                additionalBodies = additionalBodies.Concat(tracker.SeparateBodies(true)).ToList();
                            }
                        }
                        // Chamfer info is refreshed for every selected face whenever the move
                        // succeeds, even if allMoved was false.
                        foreach (INominalFace nomFace in faceList)
                        {
                            Chamfer3DHelper.UpdateChamferInfo(nomFace);
                        }
                        // Each body is handled on its own; a later body's failure throws after
                        // earlier bodies have already been changed.
                        continue;
                    }
                    // The only reason to fail. fix geometric break/vertices have already been performed when moving geometries.
                    Set<INominalFace> remainedNotRemovedFaces = new Set<INominalFace>();
                    foreach (INominalBlends onFilletChain in remainedChains)
                    {
                        if (onFilletChain.IsRemoved)
                        {
                            continue;
                        }
                        // Chains that are still present show the rounds blocked the move, which is
                        // reported in preference to the modeler status.
                        remainedNotRemovedFaces.AddRange(onFilletChain.NominalFaces);
                    }
                    if (remainedNotRemovedFaces.Count > 0)
                    {
                        throw CommandException.Create<INominalFace>(Properties.Resources.FailedToRemoveRounds,remainedNotRemovedFaces);
                    }
                    // Failures are thrown rather than returned, unlike the escape and inside-out
                    // cases, which return false.
                    throw CommandException.Create(new ModificationResult(nomForm,modelerStatus));
                }
            }
            return new ModificationResult(true);
        }
    }
}
