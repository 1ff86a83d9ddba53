/*
 * Detaches a chosen set of faces from their body, either by separating them in place or by copying
 * them into a new body and removing them from the original. It also copies faces with optional cap
 * faces, deletes faces with optional healing of the openings left behind, and finds a frame on
 * selected faces for a drag spin cursor. DetachFaces is the main entry: it resolves the one
 * nominal body that owns the faces, then uses CopyFacesAndCap followed by DeleteFacesAndCap or
 * DeleteFaces unless the in-place ACIS path applies. For protrusions, caps come from
 * CreatePatchSheetBody, which copies the adjacent faces found by FindProtrusionCapFaces, closes
 * their openings with HealFace and cuts the result. Work is wrapped in tracker blocks and
 * transactions whose Commit is reached only on success, so every early return leaves them
 * uncommitted.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;

namespace OblaLio.Commands
{
    /// <summary>
    /// Every member is static and works only on its arguments, so calls share no state apart from
    /// the modeler and nominal objects passed in.
    /// </summary>
    public static class DetachFacesHelper
    {
        /// <summary>
        /// Marked Conditional("DEBUG"), so calls to this overload, and to the one below, are
        /// removed from builds that do not define DEBUG.
        /// </summary>
        [Conditional("DEBUG")]
        static void Validate( INominalBody nomBody, ICollection<INominalFace> nomFaces)
        {
        }

        [Conditional("DEBUG")]
        static void Validate(ICollection<INominalFace> nomFaces)
        {
        }

        /// <summary>
        /// Reads the tracker's ChangedFaces and CreatedEdges counts only so that any exception
        /// thrown while computing them becomes a debug assertion carrying the exception text; a
        /// null tracker returns at once, and outside DEBUG builds the call is removed.
        /// </summary>
        [Conditional("DEBUG")]
        static void AssertNoDuplicatesInTracker(BodyTracker tracker)
        {
            try
            {
                if (tracker == null)
                    return;
                int changedfaces_count = tracker.ChangedFaces.Count;
                int createdEdges_count = tracker.CreatedEdges.Count; 
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Assert(false, "AssertNoDuplicatesInTracker assert, usually due to O(n^2) , reported exception: " + ex.ToString());
            }
        }

        /// <summary>
        /// Converts faces in a nominal body to a set of separate new nominal bodies.
        /// </summary>
        /// <param name="nomFaces">
        /// The set of faces that could be combined to form one or more closed
        /// volumes, ideally with at least one planar face.
        /// </param>
        /// <param name="tryMakeSolid">
        /// True to try and make a solid from the faces.
        /// </param>
        /// <param name="nomBodyTracker">
        /// A tracker for the DetachedEach bodies and faces that are created, modified or deleted.
        /// </param>
        /// <param name="detachedNomBody">
        /// The detached body.
        /// </param>
        /// <returns>
        /// Whether faces are successfully detached from a body.
        /// </returns>
        public static bool DetachFaces(ICollection<INominalFace> nomFaces, bool tryMakeSolid, INominalBodyTracker nomBodyTracker, out INominalBody detachedNomBody)
        {
            // An out parameter must be set on every path, so it is assigned first; each of the
            // three false returns below happens before any later assignment, so callers get null
            // whenever the result is false.
            detachedNomBody = null; // unchanged on cancel.

            INominalBody nomBody;
            // All faces must belong to one common nominal body; if they do not, nothing is changed
            // and false is returned.
            if (!NominalHelper.TryGetCommonNominalBody(nomFaces, out nomBody))
                return false;

            ICollection<IFace> modFaces = NominalHelper.GetModelerFaces(nomFaces);

            // The in-place path is taken only when all three tests hold: the body is closed, the
            // faces form a protrusion and the modeler is ACIS. Any other case, such as an open
            // body or a depression, uses the copy-then-delete path in the else branch.
            if (nomBody.Form.Body.IsClosedBody
                && GeometryHelper.IsProtrusion(modFaces) 
                // Note that this is still specific to ACIS.
                && DefaultModeler.IsAcis)
            {
                // Every edit on this path happens inside this transaction; the return false inside
                // the SeparateFaces block leaves the using before Commit is reached.
                using (Transaction transaction = new Transaction(nomBodyTracker))
                {
                    // Built from the original body before any change, and then applied to each
                    // body that results, so the new bodies take the original body's appearance.
                    var bodyAppearanceHelper = new BodyAppearanceHelper(nomBody);

                    BodyTracker bodyTracker = new BodyTracker(nomBody, nomBodyTracker, Array.Empty<INominalBody>());
                    // Because of short-circuit evaluation, MakeSolidFromFaces is not called when
                    // tryMakeSolid is false, and a false result from it also falls through to
                    // SeparateFaces.
                    if (tryMakeSolid && nomBody.Form.Body.MakeSolidFromFaces(modFaces, bodyTracker))
                    {
                        // SeparateBodies returns the bodies that the tracker recorded as split off
                        // by MakeSolidFromFaces; only those get the appearance here, not nomBody
                        // itself.
                        foreach (var nomNewBody in bodyTracker.SeparateBodies())
                        {
                            bodyAppearanceHelper.Apply(nomNewBody);
                        }
                    }
                    else
                    {
                        // SeparateFaces reports failure by returning null; the block is then
                        // cancelled and the method returns false without committing the outer
                        // transaction.
                        using (var block = new CopyToSplitConvertingTrackerBlock(new BodyModificationAndCreationTracker(nomBody, nomBodyTracker, Array.Empty<INominalBody>())))
                        {
                            if (nomBody.Form.Body.SeparateFaces(modFaces, block.Tracker) == null)
                            {
                                block.Cancel();
                                return false;
                            }
                            block.Commit();
                        } 

                        // On the SeparateFaces path only the original body gets its appearance
                        // reapplied.
                        bodyAppearanceHelper.Apply(nomBody);
                    }

                    // On the in-place path the reported detached body is the original nominal body
                    // itself, not a new one.
                    detachedNomBody = nomBody;
                    transaction.Commit();
                }
            }
            else
            {
                // This tracker is created outside the block so that its CreatedBodies list can
                // still be read after the block is disposed.
                BodyModificationAndCreationTracker bodyModCreateTracker
                    = new BodyModificationAndCreationTracker(nomBody, nomBodyTracker, Array.Empty<INominalBody>());

                ISolidBody newBody;
                // The modeler transaction and the tracker block are committed only when
                // CopyFacesAndCap returns a body; the created-bodies count read below then decides
                // whether the method goes on.
                using (var block = new CopyToSplitConvertingTrackerBlock(bodyModCreateTracker))
                {
                    using (var modelerTransaction = new ModelerTransaction())
                    {
                        // Passing false selects the non-ACIS-specific branch inside
                        // CopyFacesAndCap for protrusions.
                        newBody = CopyFacesAndCap(nomBody.Form.Body, modFaces, false, block.Tracker);
                        if (newBody != null)
                        {
                            modelerTransaction.Commit();
                        }
                    }
                    if (newBody != null)
                    {
                        block.Commit();
                    }
                }

                // With no created bodies the method returns false before any face is removed from
                // the original, since deletion happens only inside the loop below.
                ICollection<INominalBody> createdNomBodies = bodyModCreateTracker.CreatedBodies;
                if (createdNomBodies.Count < 1)
                {
                    return false;
                }

                // Starts false and is set true on the first pass, so the block guarded by !isFirst
                // removes the original faces exactly once, whatever the number of created bodies.
                bool isFirst = false;
                foreach (var nomNewBody in createdNomBodies)
                {
                    ISolidBody body = nomNewBody.Form.Body;

                    if (!isFirst)
                    {
                        // GetSurvivors maps the requested faces to their current survivors, and
                        // only those whose immediate parent is still nomBody are kept for
                        // deletion.
                        List<INominalFace> protFaces = new List<INominalFace>(nomFaces.Count);
                        foreach (var f in NominalHelper.GetSurvivors(nomFaces))
                        {
                            if (nomBody.IsImmediateParentOf(f))
                                protFaces.Add(f);
                        }

                        isFirst = true;
                        // A closed new body or a depression among the remaining faces sends the
                        // faces through DeleteFacesAndCap, which also heals the openings;
                        // otherwise they are deleted plainly and the opening stays.
                        if (body.IsClosedBody || GeometryHelper.IsDepression(NominalHelper.GetModelerFaces(protFaces)))
                        {
                            DeleteFacesAndCap(nomBody, protFaces, newDetachFacesImplementation: false);
                        }
                        else
                        {
                            DeleteFaces(nomBody, protFaces);
                        }
                    }
                    // Overwritten on each pass, so after the loop it holds the last created body.
                    detachedNomBody = nomNewBody;

                    // Faces of the original that are identical to any face of the new body are
                    // collected and deleted in one call; the test compares every pair, so an
                    // original with 20 faces and a new body with 6 takes 120 comparisons.
                    if (nomBody.IsDeleted == false)
                    {
                        Set<IEvaluation> survivorsToDelete = new Set<IEvaluation>();
                        foreach (var detbyFace in nomBody.Faces)
                        {
                            foreach (var newBodiesCreatedFace in nomNewBody.Faces)
                            {
                                if (PullHelper.AreIdenticalFaces(detbyFace.ModelerFace, newBodiesCreatedFace.ModelerFace))
                                {
                                    survivorsToDelete.Add(detbyFace);
                                }
                            }
                        }
                        if (survivorsToDelete.Count > 0)
                            DeleteHelper.DeleteObjects(SelectionHelper.CompressSelection(survivorsToDelete));
                    }

                    // Face normals are fixed on each surviving new body inside the loop, and on
                    // the original once after the loop.
                    if ((detachedNomBody != null) && !detachedNomBody.IsDeleted)
                    {
                        detachedNomBody.Form.Body.FixFaceNormals(null);
                    }
                }

                if ((nomBody != null) && !nomBody.IsDeleted)
                {
                    nomBody.Form.Body.FixFaceNormals(null);
                }
            }
            return true;
        }

        /// <summary>
        /// Converts mutiple faces in a nominal body to a set of separate new nominal bodies.
        /// </summary>
        /// <param name="nomBody">
        /// The parent nominal body.
        /// </param>
        /// <param name="nomBodies">
        /// The set of nominal bodies that gets populated using detachEachFace.
        /// </param>
        /// <param name="nomBodyTracker">
        /// A tracker for the DetachedEach bodies and faces that are created, modified or deleted.
        /// </param>
        public static bool DetachEachFace(INominalBody nomBody, ICollection<INominalBody> nomBodies, INominalBodyTracker nomBodyTracker)
        {
            // Both helpers are created before any change, so the appearance reapplied below is the
            // original body's appearance.
            var bodyAppearanceHelper = new BodyAppearanceHelper(nomBody);
            BodyModificationAndCreationTracker bodyModificationAndCreationTracker = new BodyModificationAndCreationTracker(nomBody, nomBodyTracker, Array.Empty<INominalBody>());

            // Subdivision bodies are converted to CAD bodies first.
            if (nomBody.Form.Body is ISubDivBody)
            {
                // A subdivision body is converted to CAD bodies, each is wrapped in a new complete
                // nominal body, given the appearance and added to nomBodies, and then the original
                // is deleted, so nomBodies receives the converted bodies but not nomBody. This
                // path returns true even when the conversion yields no bodies.
                List<INominalBody> nomPartsToRemove = new List<INominalBody>();
                foreach (ISolidBody subbody in (nomBody.Form.Body as ISubDivBody).ConvertToCAD(null, bodyModificationAndCreationTracker, null, true))
                {
                    INominalBody newNomBody = NominalBody.CreateComplete(nomBody, subbody);
                    nomPartsToRemove.Add(newNomBody);
                }
                foreach (var newBody in nomPartsToRemove)
                {
                    bodyAppearanceHelper.Apply(newBody);
                    nomBodies.Add(newBody);
                }
                nomBody.Delete();
            }
            else
            {
                // If SeparateEachFace fails, the block is cancelled and false is returned before
                // anything is added to nomBodies.
                using (CopyToSplitConvertingTrackerBlock block = new CopyToSplitConvertingTrackerBlock(bodyModificationAndCreationTracker))
                {
                    if (!nomBody.Form.Body.SeparateEachFace(CompoundTracker.Create(block.Tracker)))
                    {
                        block.Cancel();
                        return false;
                    }
                    block.Commit();
                }
                // The separated bodies are added first and the original body last, each with the
                // original appearance.
                foreach (var nomNewBody in bodyModificationAndCreationTracker.SeparateBodies())
                {
                    bodyAppearanceHelper.Apply(nomNewBody);
                    nomBodies.Add(nomNewBody);
                }
                bodyAppearanceHelper.Apply(nomBody);
                nomBodies.Add(nomBody);
            }
            return true;
        }

        /// <summary>
        /// Plain copy of the given faces into a new modeler body, with no cap handling; the result
        /// is whatever the modeler's CopyFaces returns.
        /// </summary>
        public static ISolidBody CopyFaces(INominalBody nomBody, ICollection<INominalFace> nomFaces, CopyTracker copyTracker)
        {
            ICollection<IFace> modFaces = NominalHelper.GetModelerFaces(nomFaces);
            return nomBody.Form.Body.CopyFaces(modFaces, copyTracker);
        }

        /// <summary>
        /// If the body is protruding or made of multiple regions, CopyFaces will not give
        /// a body with those faces and caps. This method is a variant of CopyFaces that
        /// will return that body.
        /// </summary>
        public static ISolidBody CopyFacesAndCap(INominalBody nomBody, ICollection<INominalFace> nomFaces, bool newDetachFacesImplementation, CopyTracker copyTracker)
        {
            // Converts the nominal arguments to modeler ones and delegates to the overload below,
            // with the CopyTracker passed as its ITracker.
            var body = nomBody.Form.Body;
            ICollection<IFace> modFaces = NominalHelper.GetModelerFaces(nomFaces);

            return CopyFacesAndCap(body, modFaces, newDetachFacesImplementation, copyTracker);
        }

        /// <summary>
        /// If the body is protruding or made of multiple regions, CopyFaces will not give
        /// a body with those faces and caps. This method is a variant of CopyFaces that
        /// will return that body.
        /// </summary>
        public static ISolidBody CopyFacesAndCap(ISolidBody body, ICollection<IFace> faces, bool newDetachFacesImplementation, ITracker tracker)
        {
            // The tests run in order: a subdivision body or a depression gets a plain copy, a
            // protrusion gets the cap handling, and anything else gets a plain copy. A face set
            // that passes both the depression and protrusion tests is therefore treated as a
            // depression.
            using (new TrackerBlock(tracker))
            {
                if ((body is ISubDivBody) || GeometryHelper.IsDepression(faces))
                {
                    return body.CopyFaces(faces, tracker);
                }

                else if (GeometryHelper.IsProtrusion(faces))
                {
                    // On the ACIS path the whole body is copied, the copies of the given faces are
                    // made into a solid, and the disjoint pieces split off are disposed, so the
                    // returned body is what stays in the copy.
                    if (DefaultModeler.IsAcis && newDetachFacesImplementation)
                    {
                        using (Transaction transaction = new Transaction())
                        {
                            ISolidBody bodyCopy;
                            {
                                // The CopyTracker is combined with the caller's tracker so both
                                // observe the copy, and GetNewFace then maps each given face to
                                // its counterpart in the copy.
                                CopyTracker copyTracker = new CopyTracker(TrackerOptions.AddDeletedFaces);
                                ITracker bodyTracker = CompoundTracker.Create(tracker, copyTracker);
                                {
                                    ISolidBody copiedBody = body.Copy(bodyTracker);
                                    List<IFace> newFaces = new List<IFace>();

                                    foreach (var f in faces)
                                    {
                                        newFaces.Add(copyTracker.GetNewFace(f));
                                    }
                                    // The result of MakeSolidFromFaces is not checked, and it
                                    // reports to the caller's tracker rather than the combined
                                    // one.
                                    copiedBody.MakeSolidFromFaces(newFaces, tracker);

                                    // SeparateDisjoint(false) splits the disjoint pieces out of
                                    // copiedBody; each is disposed, so only the part left in
                                    // copiedBody is returned.
                                    foreach (var s in copiedBody.SeparateDisjoint(false))
                                    {
                                        s.Dispose();
                                    }

                                    bodyCopy = copiedBody;
                                }

                                transaction.Commit();
                            }
                            return bodyCopy;
                        }
                    }
                    else
                    {
                        // The faces are copied first and the cap is attempted afterwards. A null
                        // copy is returned as is, and so is a copy with no cap faces, which is
                        // always the case for an open body because FindProtrusionCapFaces returns
                        // an empty collection for it.
                        ISolidBody copy = body.CopyFaces(faces, tracker);
                        ICollection<IFace> protrusionCaps = FindProtrusionCapFaces(body, faces);
                        if (copy == null || protrusionCaps.Count == 0)
                            return copy;

                        // Each failure below (no usable cap, fuse failure, failed check) returns
                        // the uncapped copy and leaves both the transaction and the buffered block
                        // without Commit; only a fully checked fused body reaches both commits.
                        using (BufferedTrackerBlock block = new BufferedTrackerBlock(tracker))
                        {
                            using (Transaction transaction = new Transaction())
                            {
                                ISolidBody cap = CreatePatchSheetBody(body, faces, block.Tracker);
                                if (cap == null || cap.IsDeleted)
                                    return copy;

                                cap.Reverse(block.Tracker);

                                bool fused = copy.Fuse(CollectionHelper.Create(cap), false, false, true, block.Tracker, null);
                                if (!fused)
                                    return copy;

                                List<CheckMessage> checkMessages = new List<CheckMessage>();
                                // A full modeler check must pass on the fused body before the
                                // capped result is committed.
                                bool check = copy.Check(ModelerCheckLevel.Full, false, checkMessages);
                                if (!check)
                                    return copy;

                                transaction.Commit();
                            }
                            block.Commit();
                        }

                        return copy;
                    }
                }
                else
                    return body.CopyFaces(faces, tracker);
            }
        }

        /// <summary>
        /// Deletes faces.
        /// </summary>
        public static void DeleteFaces(INominalBody nomBody, ICollection<INominalFace> nomFaces)
        {
            // The appearance is captured before the faces go and is reapplied only when nomBody
            // still exists afterwards.
            var bodyAppearanceHelper = new BodyAppearanceHelper(nomBody);

            nomBody.DeleteFaces(nomFaces);

            if (nomBody.IsDeleted == false)
            {
                bodyAppearanceHelper.Apply(nomBody);                
            }
        }

        /// <summary>
        /// If the body is a depression, and we delete its entry faces, this method
        /// will fill in the exposed area to create a protrusion. Similarly, if the body
        /// is a protrusion, the cavity will be filled in.  
        /// Note: this function requires the cap surface to fit perfectly.
        /// </summary>
        public static void DeleteFacesAndCap(INominalBody nomBody, ICollection<INominalFace> nomFaces, bool newDetachFacesImplementation)
        {
            var bodyAppearanceHelper = new BodyAppearanceHelper(nomBody);
            // On the ACIS path with the new implementation, the work is done on a copy. The copies
            // of the chosen faces are made into a solid, each disjoint piece and the remainder are
            // wrapped as new nominal bodies in the same part with the original appearance, and the
            // original is deleted, all within one committed transaction.
            if (DefaultModeler.IsAcis && newDetachFacesImplementation)
            {
                using (Transaction transaction = new Transaction())
                {
                    CopyTracker copyTracker = new CopyTracker(TrackerOptions.AddDeletedFaces);
                    // make a copy of current body
                    ISolidBody copiedBody = nomBody.Form.Body.Copy(copyTracker);
                    // Detach faces on copied body instead and then separate results and
                    // then delete initial body
                    ICollection<IFace> modFaces = NominalHelper.GetModelerFaces(nomFaces);
                    List<IFace> newFaces = new List<IFace>();

                    foreach (var f in modFaces)
                    {
                        newFaces.Add(copyTracker.GetNewFace(f));
                    }
                    // No tracker is passed here, and the result of MakeSolidFromFaces is not
                    // checked.
                    copiedBody.MakeSolidFromFaces(newFaces, null);
                    var resultBodies = copiedBody.SeparateDisjoint(false);

                    foreach (ISolidBody result in resultBodies)
                    {
                        INominalBody newNomBody = NominalBody.Create(nomBody.GetParent<IPart>(), result);
                        bodyAppearanceHelper.Apply(newNomBody);
                    }
                    // The part left in the copied body is wrapped as a new nominal body as well.
                    INominalBody remainingNomBody = NominalBody.Create(nomBody.GetParent<IPart>(), copiedBody);
                    bodyAppearanceHelper.Apply(remainingNomBody);
                    nomBody.Delete();
                    transaction.Commit();
                }
            }
            else
            {
                // The edges of the faces to be deleted are gathered before deletion, because they
                // are needed afterwards to tell which laminar chains bound the openings.
                ICollection<IFace> faces = NominalHelper.GetModelerFaces(nomFaces);
                Set<INominalEdge> nomEdges = new Set<INominalEdge>();
                foreach (INominalFace nomFace in nomFaces)
                {
                    nomEdges.AddRange(nomFace.Edges);
                }
                Set<INominalBody> nomBodies = new Set<INominalBody>();
                nomBodies.Add(nomBody);

                // The original body and any bodies split off by the deletion are collected so each
                // can be healed below.
                BodyTracker bodyTracker = new BodyTracker(nomBody);
                nomBody.Form.Body.DeleteFaces(faces, bodyTracker, null);

                foreach (var newNomBody in bodyTracker.SeparateBodies())
                {
                    bodyAppearanceHelper.Apply(newNomBody);
                    nomBodies.Add(newNomBody);
                }

                // For each body, every gathered edge is mapped to its current edge: a deleted edge
                // is replaced by its first survivor, or skipped if it has none, and it is kept
                // only when nb is its immediate parent.
                foreach (var nb in nomBodies)
                {
                    Set<IEdge> filteredEdges = new Set<IEdge>();
                    foreach (var ne in nomEdges)
                    {
                        INominalEdge edgeNow = ne;
                        if (edgeNow.IsDeleted)
                        {
                            if (edgeNow.Survivors.Count == 0)
                                continue;
                            edgeNow = edgeNow.Survivors.GetFirstMember() as INominalEdge;
                        }
                        if (nb.IsImmediateParentOf(edgeNow))
                        {
                            filteredEdges.Add(edgeNow.ModelerEdge);
                        }
                    }
                    // A laminar chain is queued for healing only when the ^ of its edge set with
                    // filteredEdges has any members.
                    List<ICollection<IEdge>> laminarLoops = new List<ICollection<IEdge>>();
                    foreach (IList<IEdge> loop in nb.Form.Body.GetLaminarEdgeChains())
                    {
                        if ((new Set<IEdge>(loop) ^ filteredEdges).Count > 0)
                        {
                            laminarLoops.Add(loop);
                        }
                    }
                    // Healing runs with a new tracker per body; any bodies split off by healing
                    // get their superposition faces removed and the original appearance.
                    if (laminarLoops.Count > 0)
                    {
                        BodyTracker btracker = new BodyTracker(nb);
                        Heal(nb.Form.Body, laminarLoops, btracker);
                        ICollection<INominalBody> newNomBodies = btracker.SeparateBodies();
                        bodyAppearanceHelper.Apply(nb);
                        foreach (var newBody in newNomBodies)
                        {
                            PullHelper.DeleteSuperpositionFace(newBody);
                            bodyAppearanceHelper.Apply(newBody);
                        }
                    }
                    PullHelper.DeleteSuperpositionFace(nb);
                }

                // The original body is handled again after the loop, and its superposition face
                // removal and appearance run only if it still exists.
                if (nomBody.IsDeleted == false)
                {
                    PullHelper.DeleteSuperpositionFace(nomBody);
                    bodyAppearanceHelper.Apply(nomBody);
                }
            }
        }

        /// <summary>
        /// Attempts to create a frame on the surface of a body that would make the good
        /// attachment point for a drag spin cursor. The origin is always a point on the body.
        /// The direction is the normal of the body. Null is returned if no useful frame can
        /// be created.
        /// </summary>
        public static IFrame GetAttachmentFrame(IRootContext rootContext, ICollection<INominalFace> nomFaces)
        {
            // Faces that do not share one nominal body give null at once.
            INominalBody nomBody;
            if (!NominalHelper.TryGetCommonNominalBody(nomFaces, out nomBody))
                return null;

            ICollection<IFace> modFaces = NominalHelper.GetModelerFaces(nomFaces);

            // Depression is tested before protrusion, as in CopyFacesAndCap; a face set that is
            // neither gives null.
            if (GeometryHelper.IsDepression(modFaces))
            {
                return GetAttachmentFrameForDepression(rootContext, nomBody, nomFaces);
            }
            else if (GeometryHelper.IsProtrusion(modFaces))
            {
                return GetAttachmentFrameForProtrusion(nomBody.Form.Body, modFaces);
            }

            return null;
        }

        /// <summary>
        /// Creates a body of the same shape and location as the protrusion caps of <paramref name="body"/> made of <paramref name="detachedFaces"/>.
        /// </summary>
        private static ISolidBody CreatePatchSheetBody(ISolidBody body, ICollection<IFace> detachedFaces, ITracker tracker)
        {
            // When the worker returns null the tracker block is cancelled, so the partial changes
            // it recorded are dropped from the block.
            using (TrackerBlock block = new TrackerBlock(tracker))
            {
                ISolidBody patchedBody = CreatePatchSheetBodyWorker(body, detachedFaces, block.Tracker);

                if (patchedBody == null)
                    block.Cancel();

                return patchedBody;
            }
        }

        /// <summary>
        /// Copies the cap faces next to the detached faces, closes the openings where they met the
        /// detached faces, and cuts the result by an unhealed copy of itself as an open body. Null
        /// means no usable patch, and any body made on the way is disposed first.
        /// </summary>
        private static ISolidBody CreatePatchSheetBodyWorker(ISolidBody body, ICollection<IFace> detachedFaces, ITracker tracker)
        {
            // For an open body this is empty, and CopyFaces then gets no faces to copy.
            ICollection<IFace> capFaces = FindProtrusionCapFaces(body, detachedFaces);
            CopyTracker copyTracker = new CopyTracker(TrackerOptions.CreateFaceMapping);
            ITracker bodyTracker = CompoundTracker.Create(tracker, copyTracker);
            ISolidBody copiedBody = body.CopyFaces(capFaces, bodyTracker);
            if (copiedBody == null)
                return null;

            // The cap is copied before HealFace runs, so it keeps the openings that copiedBody
            // then has closed.
            ISolidBody cap = copiedBody.Copy(tracker);
            ICollection<ICollection<IEdge>> capEdgeLoops = new List<ICollection<IEdge>>();
            foreach (IList<IEdge> edgeLoop in copiedBody.GetLaminarEdgeChains())
            {
                // Each chain is judged by its first edge only: the chain is kept when that edge,
                // mapped back through the face mapping to the original body, is an edge of one of
                // the detached faces.
                IEdge capEdge = edgeLoop.GetFirstMember();
                IEdge copiedCapEdge = copyTracker.GetOldEdge(capEdge);
                if (FacesContainEdge(detachedFaces, copiedCapEdge))
                {
                    capEdgeLoops.Add(edgeLoop);
                }
            }
            if (!HealFace(copiedBody, capEdgeLoops, tracker))
            {
                return null;
            }

            BooleanOperation boolOp = BooleanOperation.Cut;
            // The flag is set only when the tracker is a BodyTracker; other trackers are used as
            // they are.
            BodyTracker btracker = tracker as BodyTracker;
            if (btracker != null)
                btracker.IgnoreToolFaceColor = true;

            // AllowDisjoint comes from NominalBody for a Cut, imprinted edges are not merged, and
            // OpenBody lets the cut work on sheet bodies.
            BooleanOptions options2 = new BooleanOptions();
            options2.AllowDisjoint = NominalBody.GetAllowDisjoint(boolOp);
            options2.MergeImprintedEdges = false;
            options2.OpenBody = true;
            // On failure both copiedBody and cap are disposed unless they are already deleted.
            if (!copiedBody.Boolean(cap, boolOp, options2, tracker, null))
            {
                if (!copiedBody.IsDeleted)
                {
                    copiedBody.Dispose();
                }

                if (!cap.IsDeleted)
                {
                    cap.Dispose();
                }

                return null;
            }
            // A cut that leaves copiedBody deleted or with no faces also counts as failure.
            if (copiedBody.IsDeleted || copiedBody.Faces.Count == 0)
            {
                if (!copiedBody.IsDeleted)
                {
                    copiedBody.Dispose();
                }
                return null;
            }
            return copiedBody;
        }

        /// <summary>
        /// Closes each loop in turn. An inner loop of a face is removed from that face; otherwise
        /// the opening is capped. When capping yields nothing, a loop made of one circular edge is
        /// filled with a trimmed planar sheet on the circle's plane and sewn on. A successful sew
        /// returns true at once, leaving any later loops unprocessed, and every other failure
        /// returns false.
        /// </summary>
        private static bool HealFace(ISolidBody body, ICollection<ICollection<IEdge>> loops, ITracker tracker)
        {
            foreach (ICollection<IEdge> loop in loops)
            {
                if (body.EdgeListIsInnerLoop(loop) is ILoop innerLoop)
                {
                    innerLoop.Face.RemoveInternalLoop(innerLoop, tracker);
                }
                else
                {
                    ICollection<IFace> loopCapFaces = body.CapOpening(loop, null, true, tracker);
                    if (loopCapFaces.Count <= 0)
                    {
                        if (loop.Count == 1)
                        {
                            ITrimmedCurve curveSegment = loop.GetFirstMember();
                            if ((!(curveSegment is null)) && (curveSegment.IsGeometry<ICircle>()))
                            {
                                ICircle circle = curveSegment.GetGeometry<ICircle>();
                                if (circle == null)
                                    return false;
                                IPlane plane = new Plane(circle.Origin, circle.DirZ);
                                // The same length accuracy is used to build the trimmed sheet and
                                // to sew it.
                                double accuracy = Accuracy.LengthAccuracy;
                                ISolidBody sheet = DefaultModeler.Modeler.CreateModel().CreateTrimmedSheet(plane, CollectionHelper.Create(curveSegment), accuracy);
                                if (body.Sew(CollectionHelper.Create(sheet), accuracy, false, tracker, null))
                                    return true;
                            }
                        }
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Assume that loops are connected between body and the face
        /// outside the  <paramref name="body"/>, and therefore see if the solver can heal the surface, i.e. delete the open part of
        /// surface.
        /// </summary>
        private static bool Heal(ISolidBody body, ICollection<ICollection<IEdge>> loops, ITracker tracker)
        {
            // Same loop handling as HealFace, but the cap faces made for an outer loop are deleted
            // again with HealAction.Heal. If that fails, they are deleted plainly and false is
            // returned, leaving any later loops unprocessed. An opening that yields no cap faces
            // is skipped without failing.
            foreach (ICollection<IEdge> loop in loops)
            {
                if (body.EdgeListIsInnerLoop(loop) is ILoop innerLoop)
                {
                    innerLoop.Face.RemoveInternalLoop(innerLoop, tracker);
                }
                else
                {
                    ICollection<IFace> loopCapFaces = body.CapOpening(loop, null, true, tracker);
                    if (loopCapFaces.Count > 0)
                    {
                        if (!body.DeleteFaces(loopCapFaces, HealAction.Heal, tracker))
                        {
                            body.DeleteFaces(loopCapFaces, tracker);
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Linear scan that stops at the first face whose edges include the edge; an empty
        /// collection gives false.
        /// </summary>
        private static bool FacesContainEdge(ICollection<IFace> faces, IEdge edge)
        {
            foreach (IFace face in faces)
            {
                if (face.Edges.Contains(edge))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// An open body has no depression caps, so an empty collection is returned; for a closed
        /// body the caps are the faces adjacent to the selection.
        /// </summary>
        private static ICollection<INominalFace> FindDepressionCapFaces(INominalBody nomBody, ICollection<INominalFace> nomFaces)
        {
            if (!nomBody.Form.Body.IsClosedBody)
                return EmptyCollection<INominalFace>.Default;

            return ConnectivityHelper.GetAdjacentFaces(nomFaces);
        }

        /// <summary>
        /// Same rule as FindDepressionCapFaces at the modeler level; callers treat an empty result
        /// as having no protrusion cap.
        /// </summary>
        private static ICollection<IFace> FindProtrusionCapFaces(ISolidBody body, ICollection<IFace> faces)
        {
            if (!body.IsClosedBody)
                return EmptyCollection<IFace>.Default;

            return GeometryHelper.GetAdjacentFaces(faces);
        }

        /// <summary>
        /// Uses the cap faces around the depression. With one cap, the centre of the selection's
        /// bounding box is projected onto the cap and the frame takes the cap's normal direction,
        /// unless the box is empty. With two caps, a single axial face picks the cap whose normal
        /// is parallel to the axis, and several faces need two planar caps with parallel normals.
        /// Any other cap count gives null.
        /// </summary>
        private static IFrame GetAttachmentFrameForDepression(IRootContext rootContext, INominalBody nomBody, ICollection<INominalFace> nomFaces)
        {
            ICollection<INominalFace> capNomFaces = FindDepressionCapFaces(nomBody, nomFaces);

            if (capNomFaces.Count == 1)
            {
                INominalFace capNomFace = capNomFaces.GetFirstMember();
                ILine line = FaceGeometry.NormalLine(capNomFace.ModelerFace);
                Box bbox = GetFaceBoundingBox(nomFaces);
                if (!bbox.IsEmpty)
                    return new Frame(capNomFace.ModelerFace.ProjectPointToSurface(bbox.Center).Point, line.Direction);
            }
            else if (capNomFaces.Count == 2)
            {
                INominalFace capNomFace1 = capNomFaces.GetFirstMember();
                INominalFace capNomFace2 = capNomFaces.GetLastMember();
                IFace capFace1 = capNomFace1.ModelerFace;
                IFace capFace2 = capNomFace2.ModelerFace;
                ILine line1 = FaceGeometry.NormalLine(capFace1);
                ILine line2 = FaceGeometry.NormalLine(capFace2);

                // When exactly one face is selected, it is treated as the axial face; GetGeometry
                // returns null for a face without axis geometry, which gives null.
                if (nomFaces.TryGetSingleMember(out INominalFace nomCylindricalFace))
                {
                    IHasAxis axis = nomCylindricalFace.ModelerFace.GetGeometry<IHasAxisGeometry>();
                    if (axis != null)
                    {
                        // The single face's own bounding box centre is projected here, and the
                        // first cap is preferred when both normals are parallel to the axis.
                        Box bb = nomCylindricalFace.ModelerFace.GetBoundingBox(Matrix.Identity);
                        if (line1.Direction.IsParallelTo(axis.Direction))
                            return new Frame(capFace1.ProjectPointToSurface(bb.Center).Point, line1.Direction);
                        if (line2.Direction.IsParallelTo(axis.Direction))
                            return new Frame(capFace2.ProjectPointToSurface(bb.Center).Point, line2.Direction);
                    }
                }
                else if ((capFace1.SurfaceType == SurfaceType.Plane) && (capFace2.SurfaceType == SurfaceType.Plane))
                {
                    Box bb = GetFaceBoundingBox(nomFaces);

                    if (line1.Direction.IsParallelTo(line2.Direction))
                    {
                        // Only the occlusion out values are used; the second cap is chosen only
                        // when its occlusion is Exact, otherwise the first cap is used.
                        rootContext.ActiveGraphics.IsFaceVisible(capNomFace1, out FaceOcclusion occlusion1);
                        rootContext.ActiveGraphics.IsFaceVisible(capNomFace2, out FaceOcclusion occlusion2);
                        IFace capFaceBest = capNomFace1.ModelerFace;
                        ILine lineBest = line1;
                        if (occlusion2 == FaceOcclusion.Exact)
                        {
                            capFaceBest = capNomFace2.ModelerFace;
                            lineBest = line2;
                        }
                        return new Frame(capFaceBest.ProjectPointToSurface(bb.Center).Point, lineBest.Direction);
                    }
                }
            }

            return null;
        }

        private static Box GetFaceBoundingBox(ICollection<INominalFace> nomFaces)
        {
            // Starts from an empty box and joins each face's box under the identity transform; no
            // faces gives an empty box, which the one-cap case checks through IsEmpty.
            Box bb = new Box();
            foreach (var nomFace in nomFaces)
            {
                bb += nomFace.ModelerFace.GetBoundingBox(Matrix.Identity);
            }

            return bb;
        }

        private static IFrame GetAttachmentFrameForProtrusion(ISolidBody body, ICollection<IFace> faces)
        {
            // Returns early without building a patch when the body has no protrusion cap faces,
            // for example when it is open.
            if (FindProtrusionCapFaces(body, faces).Count == 0)
                return null;

            // The transaction is disposed without Commit, and only the patch's normal is read,
            // with no tracker passed.
            using (new Transaction())
            {
                var cap = CreatePatchSheetBody(body, faces, null);
                if ((cap == null) || cap.IsDeleted)
                    return null;

                // A frame is made only when the patch has exactly one face; its origin is the
                // origin of that face's normal line.
                if (cap.Faces.Count == 1)
                {
                    ILine normal = FaceGeometry.NormalLine(cap.Faces.GetFirstMember());
                    return new Frame(normal.Origin, normal.Direction);
                }
            }

            return null;
        }
    }
}
