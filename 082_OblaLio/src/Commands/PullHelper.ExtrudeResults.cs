/*
 * Turns an extruded solid into nominal bodies in a part and combines them with the bodies the
 * extrusion touches, recording what happened in a PullResults. ProcessExtrudeResults first snaps
 * the tracked face, and its mirror face when one exists, to a target surface, then picks the
 * receiving part through GetExtrudePart. It splits the extrusion into pieces and copies them for
 * other occurrences of the source part's master. It wraps each piece in a nominal body and, unless
 * faces are only being copied, passes it to CombineBodies. CombineBodies does a subtract-then-add
 * pass, a merge with the piece's own body, or a boolean against the affected body, optionally
 * cutting other solids first. OffsetFacesByExtruding reuses the same unite step to offset faces
 * along their normals, and the remaining helpers group or test faces and edges by their parent
 * part or body.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    public partial class PullHelper
    {
        /// <summary>
        /// Combines nomBody, the nominal body built from one extrusion piece, with the body the
        /// extrusion affects, as op decides. results is created when null and its ExtrudeType is
        /// set to op first; several branches switch it for a single call and then restore it. When
        /// op is ForceIndependent and there is no usable affected body, the method returns after
        /// setting only the op.
        /// </summary>
        public static void CombineBodies(OblaLio.UserInterface.IDesignContext context, ExtrudeInfo extrudeInfo, ExtrudeType op, bool cutOtherBodies, bool showTransparentTempBody, OblaLio.INominalBody nomBody, OblaLio.INominalBodyTracker nomBodyTracker, PullResults results, OblaLio.INominalBody originalBody = null)
        {
            // Stops here if the user aborted the command, before any body is created, changed or
            // deleted.
            Session.Current.CheckCommandAborted();

            // Never reassigned, so the Merge calls, MergeSubtract and DoBooleanOnlyIfIntersect
            // below always receive false.
            bool breakContact = false;
            INominalBody extBody = null;
            // A deleted affected body is treated as absent and leaves extBody null.
            if (extrudeInfo != null && !NominalBody.IsNullOrDeleted(extrudeInfo.AffectedBody))
            {
                extBody = extrudeInfo.AffectedBody;
            }
            if (results == null)
            {
                results = new PullResults();
            }
            results.ExtrudeType = op;

            // True when there is no affected body to combine with: none exists, it is hidden in
            // this context, or it is locked. In that case the piece is merged through Merge or
            // MergeSubtract instead of UniteBodies, or nothing is done for ForceIndependent.
            bool nomBodyAffected = false;
            if (extBody == null)
            {
                nomBodyAffected = true;
            }
            else
            {
                if (!IsVisibleInSpecificContext(context, extBody, null) || NominalHelper.IsLocked(extBody))
                {
                    nomBodyAffected = true;
                }
            }

            // Always true, so both CollectTargets calls and both merge calls receive true.
            bool joinIndependent = true;
            INominalBody copyBody = null;
            // Receives the bodies produced by whichever combine step runs; at the end each one
            // still alive is added to results.
            ICollection<INominalBody> dependentsWereCreated = new List<INominalBody>();
            // fusion holds the success of the last combine step that ran; cutOtherBody becomes
            // true once any other solid was cut with a copy of nomBody.
            bool fusion = false;
            bool cutOtherBody = false;

            //create a separate body
            if (op == ExtrudeType.ForceIndependent)
            {
                // ForceIndependent needs a real, visible and unlocked affected body; otherwise no
                // geometry changes.
                if (nomBodyAffected)
                {
                    return;
                }

                //subtract and then add
                //transaction is needed to undo an addition operation of subtracting path
                using (Transaction transaction = new Transaction())
                {
                    //subtract extrusion body
                    results.ExtrudeType = ExtrudeType.ForceCut;
                    // First pass subtracts the piece from the affected body with ExtrudeType set
                    // to ForceCut for this call only. The transaction is committed only when
                    // UniteBodies reports a change.
                    if (UniteBodies(extrudeInfo, extBody, nomBody, results, out dependentsWereCreated))
                    {
                        transaction.Commit();
                        fusion = true;
                    }
                    results.ExtrudeType = op;
                }

                //if the extruded body was not deleted by the subraction action
                if (!nomBody.IsDeleted)
                {
                    //add extruded body
                    results.ExtrudeType = ExtrudeType.ForceAdd;
                    // Second pass adds the piece with ForceAdd. fusion takes this pass's result,
                    // replacing the first pass's, and is left from the first pass only when the
                    // subtraction consumed nomBody.
                    fusion = UniteBodies(extrudeInfo, extBody, nomBody, results, out dependentsWereCreated);
                    results.ExtrudeType = op;
                }
            }
            //combine extrusion with the nominal body created by the "AddTo" method
            else
            {
                if (nomBodyAffected)
                {
                    //extrude sketch
                    if (!OpToBool(results.ExtrudeType))
                    {
                        // results.ExtrudeType still equals op here, so OpToBool of op decides
                        // between MergeSubtract and Merge.
                        fusion = MergeSubtract(nomBody, breakContact, results, context, joinIndependent, true, nomBodyTracker, out dependentsWereCreated);
                    }
                    else
                    {
                        fusion = Merge(nomBody, breakContact, results, context, joinIndependent, nomBodyTracker, out dependentsWereCreated, true);
                    }
                }
                //draw on existing body
                else
                {
                    // Collects the master bodies altered when other solids are cut; they are
                    // appended to dependentsWereCreated at the end so they also reach results.
                    Set<INominalBody> changedBodies = new Set<INominalBody>();
                    // apply the operation to the entire line of action.
                    // if extrude info has extrusion, combine will only be called once, to combine the faces.
                    if (cutOtherBodies && nomBody.Type == DesignBodyType.Solid)
                    {
                        if (op == ExtrudeType.Cut || op == ExtrudeType.ForceCut)
                        {
                            BooleanOptions booleanOptions = new BooleanOptions();
                            booleanOptions.DoBooleanOnlyIfIntersect = breakContact;
                            booleanOptions.DoCleanSubtract = true;

                            // Targets come from two CollectTargets calls that differ only in the
                            // last flag; the Set drops bodies returned by both.
                            Set<INominalBody> bodyList = new Set<INominalBody>(CollectTargets(nomBody, context, joinIndependent, true, true));
                            bodyList.AddRange(CollectTargets(nomBody, context, joinIndependent, true, false));

                            INominalBody tempBody = null;
                            foreach (INominalBody body in bodyList)
                            {
                                // Skips locked bodies, non-solids and bodies sharing the affected
                                // body's master, since UniteBodies handles that one below.
                                if (!NominalHelper.IsLocked(body) && Occurrence.GetMaster(body) != Occurrence.GetMaster(extBody) && body.Type == DesignBodyType.Solid)
                                {
                                    // When originalBody is alive, only bodies with its master are
                                    // cut; otherwise every remaining candidate is.
                                    if (!NominalHelper.IsAlive(originalBody) || Occurrence.GetMaster(originalBody) == Occurrence.GetMaster(body))
                                    {
                                        INominalBody tempBodyParent = null;
                                        // For a target in another part, the occurrence body for
                                        // nomBody is looked up so the collision test and transform
                                        // use its placement; nomBody itself is the fallback.
                                        if (body.Parent != nomBody.Parent)
                                        {
                                            tempBodyParent = TryGetOccurrenceNomBody(context, nomBody as INominalBody, true);
                                        }
                                        if (tempBodyParent == null)
                                        {
                                            tempBodyParent = (INominalBody)nomBody;
                                        }
                                        // The quick collision test screens each candidate before
                                        // any copy is made; a candidate that fails it is left
                                        // uncut.
                                        if (QuickCollisionTest(body, tempBodyParent))
                                        {
                                            // The copy of nomBody's geometry is created lazily and
                                            // recreated only after a subtraction consumed it, so
                                            // one copy serves every target in turn.
                                            if (tempBody == null || tempBody.IsDeleted)
                                            {
                                                tempBody = NominalBody.Create(nomBody.Parent, ((IBodyForm)nomBody.Form).Body.Copy(null));
                                            }
                                            // Maps the copy from tempBodyParent's placement into
                                            // the target's master space. For example, with
                                            // tempBodyParent at identity and the target occurrence
                                            // shifted +10 in X from its master, the product is the
                                            // inverse shift, moving the copy -10 in X.
                                            Matrix transform = TransformOcc.GetTransformFromMaster(body).Inverse;
                                            transform *= TransformOcc.GetTransformFromMaster(tempBodyParent);
                                            tempBody.Transform(transform);

                                            // The subtraction acts on the target's master body, so
                                            // every occurrence of that master changes.
                                            if (SubtractNomBody(Occurrence.GetMaster(body), tempBody, true, nomBodyTracker, changedBodies))
                                            {
                                                cutOtherBody = true;
                                            }
                                            // The copy is moved back so the next target starts
                                            // from the original placement; this is skipped when
                                            // the subtraction consumed it.
                                            if (!tempBody.IsDeleted)
                                            {
                                                tempBody.Transform(transform.Inverse);
                                            }
                                        }
                                    }
                                }
                            }

                            // Drops the temporary copy's evaluation after all targets; tempBody is
                            // still null here when no target collided.
                            EvaluationHelper.DeleteEvaluation(tempBody);
                        }
                    }

                    // delete all results generated by this extruded so far
                    foreach (SmoothEdgeGroup group in extrudeInfo.SmoothEdgeGroups)
                    {
                        group.Remove();
                    }
                    // For a ForceCut that cut no other body with a transparent preview requested,
                    // a copy of nomBody is kept so the tool can still be shown if UniteBodies
                    // consumes nomBody.
                    if (!cutOtherBody && op == ExtrudeType.ForceCut && showTransparentTempBody)
                    {
                        copyBody = CopyNominalBody(nomBody, nomBody.Parent, false);
                    }
                    fusion = UniteBodies(extrudeInfo, extBody, nomBody, results, out dependentsWereCreated);

                    // An affected body that the boolean left without geometry is deleted rather
                    // than kept empty.
                    if (!extBody.IsDeleted && ((IBodyInternal)((IBodyForm)extBody.Form).Body).IsEmpty)
                    {
                        extBody.Delete();
                    }

                    // Each group is reapplied to the bodies the union created and then completed;
                    // this order undoes the removal above.
                    foreach (SmoothEdgeGroup group in extrudeInfo.SmoothEdgeGroups)
                    {
                        group.Reapply(dependentsWereCreated);
                        group.Complete();
                    }
                    CollectionHelper.AddRange(dependentsWereCreated, changedBodies);
                }
            }

            // preview results
            bool extrudedSomething = fusion && !nomBodyAffected && NominalHelper.IsAlive(extBody);
            if (extrudedSomething)
            {
                results.AddBody(extBody);
                if (results.ExtrudeType == ExtrudeType.Cut)
                {
                    results.ExtrudeType = ExtrudeType.ForceCut;
                }
            }
            // Once something was cut or united, the preview copy is no longer needed and is
            // deleted.
            if ((cutOtherBody || fusion) && copyBody != null)
            {
                copyBody.Delete();
                copyBody = null;
            }
            foreach (INominalBody affectedBody in dependentsWereCreated)
            {
                if (!affectedBody.IsDeleted)
                {
                    results.AddBody(affectedBody);
                }
            }
            // A surviving nomBody is deleted when it served as the tool for cutting other bodies.
            // For ForceCut it stays as a temp body with the Feature fill style, and any copy is
            // removed because nomBody itself shows the tool.
            if (!nomBody.IsDeleted)
            {
                if (cutOtherBody)
                {
                    nomBody.Delete();
                }
                else
                {
                    //if the result body is not deleted, set its fill style to feature
                    if (op == ExtrudeType.ForceCut)
                    {
                        nomBody.OverrideFillStyle = FillStyle.Feature;
                        results.ExtrudeType = ExtrudeType.ForceCut;
                        results.AddTempBody(nomBody);
                        if (copyBody != null && !copyBody.IsDeleted)
                        {
                            copyBody.Delete();
                            copyBody = null;
                        }
                    }
                }
            }


            // A copy reaches this point only when fusion failed and nomBody no longer exists; the
            // copy then stands in as the transparent temp body.
            if (copyBody != null && op == ExtrudeType.ForceCut && showTransparentTempBody)
            {
                copyBody.OverrideFillStyle = FillStyle.Feature;
                results.ExtrudeType = ExtrudeType.ForceCut;
                results.AddTempBody(copyBody);
            }
        }

        /// <summary>
        /// Picks the part that receives the extruded result. It chooses the affected solid body's
        /// parent unless faces are copied. Otherwise it chooses the source body's parent when that
        /// body is not a solid, every one of its faces is extruded and op is not a cut. Otherwise
        /// it chooses context.MasterPart with extrudedInMasterPart set to true.
        /// </summary>
        public static IPart GetExtrudePart(OblaLio.UserInterface.IDesignContext context, ExtrudeInfo extrudeInfo, bool copyFaces, ExtrudeType op, out bool extrudedInMasterPart)
        {
            IPart part;
            if (!NominalBody.IsNullOrDeleted(extrudeInfo.AffectedBody) && extrudeInfo.AffectedBody.Type == DesignBodyType.Solid && !copyFaces)
            {
                part = extrudeInfo.AffectedBody.Parent;
                extrudedInMasterPart = false;
            }
            else
            {
                // test for etrude source
                if (!NominalBody.IsNullOrDeleted(extrudeInfo.SourceBody) && extrudeInfo.SourceBody.Type != DesignBodyType.Solid && !copyFaces && extrudeInfo.AllFaces.Count == extrudeInfo.SourceBody.Faces.Count && op != ExtrudeType.Cut && op != ExtrudeType.ForceCut)
                {
                    part = extrudeInfo.SourceBody.Parent;
                    extrudedInMasterPart = false;
                }
                else
                {

                    part = context.MasterPart;
                    extrudedInMasterPart = true;
                }
            }
            return part;
        }

        /// <summary>
        /// Uses forceSnapped false, cutOtherBodies true, showTransparentTempBody false, copyFaces
        /// false, shapeModelerSurface true and no original body.
        /// </summary>
        public static bool ProcessExtrudeResults(UserInterface.IDesignContext context, IPart sourcePart, ExtrudeInfo extrudeInfo, ExtrudeType op, IFace draggedFace, ISurface snapSurface, Point3D? seedPoint, PullResults results)
        {
            return ProcessExtrudeResults(context, sourcePart, extrudeInfo, op, draggedFace, snapSurface, seedPoint, results, false, true, false, false, true, null);
        }
        /// <summary>
        /// Returns false when forceSnapped is set and snapping failed, or when a piece's source
        /// body is not alive. Otherwise it returns true, including the early exit taken when the
        /// result is moved into the current occurrence. extrudeInfo is checked under the argument
        /// name "tool".
        /// </summary>
        public static bool ProcessExtrudeResults(UserInterface.IDesignContext context, IPart sourcePart, ExtrudeInfo extrudeInfo, ExtrudeType op, IFace draggedFace, ISurface snapSurface, Point3D? seedPoint, PullResults results, bool forceSnapped, bool cutOtherBodies, bool showTransparentTempBody, bool copyFaces, bool shapeModelerSurface, INominalBody originalBody = null)
        {
            Argument.IsNotNull("context", context);
            Argument.IsNotNull("sourcePart", sourcePart);
            Argument.IsNotNull("tool", extrudeInfo);
            Argument.IsNotNull("draggedFace", draggedFace);
            Session.Current.CheckCommandAborted();

            bool snapped = false;
            IFace trackedFace;
            // The tracker maps the dragged face to its counterpart in the extrusion; snapping is
            // tried only when that counterpart exists and is not deleted.
            if (extrudeInfo.Tracker.TryGetNewFace(draggedFace, out trackedFace))
            {
                if (!trackedFace.IsDeleted)
                {
                    //test whether we're on the right face
                    if (snapSurface != null && seedPoint.HasValue && !trackedFace.ContainsPoint(seedPoint.Value))
                    {
                        foreach (IFace face in extrudeInfo.Extrusion.Faces)
                        {
                            if (face.ContainsPoint(seedPoint.Value))
                            {
                                trackedFace = face;
                                break;
                            }
                        }
                    }

                    IFace mirrorTrackedFace = null;
                    ISurface mirrorSurface = null;
                    Point3D? mirrorSeedPoint = default(Point3D?);
                    if (snapSurface != null)
                    {
                        //see if there's a mirror face
                        if (extrudeInfo.Tracker.TryGetNewFace(trackedFace, out mirrorTrackedFace))
                        {
                            IList<IPlane> mirrorPlanes;
                            MirrorRelationshipHelper.GetMirrorPlanesFrom2Faces(trackedFace, mirrorTrackedFace, out mirrorPlanes);
                            foreach (IPlane mirrorPlane in mirrorPlanes)
                            {
                                if (MirrorRelationshipHelper.CheckMirrorFaces(trackedFace, mirrorTrackedFace, mirrorPlane))
                                {
                                    mirrorSurface = snapSurface.Mirror(mirrorPlane);
                                    if (!seedPoint.HasValue)
                                        break;
                                    mirrorSeedPoint = mirrorPlane.MirrorPoint(seedPoint.Value);
                                    break;
                                }

                            }
                        }
                    }

                    // The mirror face is snapped only after the main snap succeeded, and its
                    // result does not affect snapped.
                    snapped = SnapToFace(extrudeInfo.Tracker, trackedFace, snapSurface, seedPoint);
                    if (snapped)
                    {
                        SnapToFace(extrudeInfo.Tracker, mirrorTrackedFace, mirrorSurface, mirrorSeedPoint);
                    }
                }
            }
            if (forceSnapped && !snapped)
                return false;

            if (extrudeInfo.AffectedBody != null)
            {
                // Shaping uses the snapped tracked face, falling back to the dragged face when
                // snapping did not happen.
                IFace face = snapped ? trackedFace : draggedFace;
                ShapeByTool(context, extrudeInfo, face, shapeModelerSurface);
            }

            bool extrudeInCurrent;
            IPart part = GetExtrudePart(context, extrudeInfo, copyFaces, op, out extrudeInCurrent);

            //find the sub-bodies for operations
            List<ISolidBody> bodies = new List<ISolidBody>();
            bodies.Add(extrudeInfo.Extrusion);
            if (extrudeInfo.Extrusion.PieceCount != 1)
            {
                bodies.AddRange(extrudeInfo.Extrusion.SeparateDisjoint(false));
            }

            IPart master = Occurrence.GetMaster(sourcePart);
            Dictionary<ISolidBody, Matrix> additionalBodies = new Dictionary<ISolidBody, Matrix>();
            // When the receiving part has another master than the source part, each other
            // occurrence of the source master under it gets a copy of every body. The copy is
            // keyed to that occurrence's transform, so three bodies and two other occurrences give
            // six copies.
            if (master != Occurrence.GetMaster(part))
            {
                Matrix tInv = TransformOcc.GetTransformFromMaster(sourcePart).Inverse;
                foreach (IPart p in part.WalkParts)
                {
                    if (p != sourcePart && Occurrence.GetMaster(p) == master)
                    {
                        // Relative transform from the source occurrence to occurrence p, both
                        // taken from the shared master.
                        Matrix t = tInv * TransformOcc.GetTransformFromMaster(p);
                        foreach (ISolidBody body in bodies)
                        {
                            ISolidBody copyBody = body.Copy(null);
                            additionalBodies.Add(copyBody, t);
                        }
                    }
                }
            }
            bodies.AddRange(additionalBodies.Keys);

            // Each entry becomes a complete nominal body in the chosen part. The loop can end
            // early with false or true before the later entries are reached.
            for (int i = 0; i < bodies.Count; ++i)
            {
                // Prefers the source body and falls back to the parent of the source face when the
                // body is gone.
                INominalBody affectedBody = extrudeInfo.SourceBody;

                if (!NominalHelper.IsAlive(affectedBody) && NominalHelper.IsAlive(extrudeInfo.SourceFace))
                    affectedBody = extrudeInfo.SourceFace.Parent;

                INominalBody existingBody = null;
                // Finds a part body already holding this same solid object, keeping the last
                // match; it is deleted after the new nominal body is created so the solid has one
                // owner.
                foreach (INominalBody partBody in part.Bodies)
                {
                    if (((IBodyForm)partBody.Form).Body == bodies[i])
                    {
                        existingBody = partBody;
                    }
                }

                //if source body is invalid
                if (!NominalHelper.IsAlive(affectedBody))
                    return false;
                #region NominalBody
                // cut all source faces from preview
                INominalBody resultBody = NominalBody.CreateComplete(part, bodies[i], affectedBody);
                if (existingBody != null)
                {
                    existingBody.Delete();
                }
                if (results != null)
                {
                    results.AddFaces(resultBody, extrudeInfo);
                }

                // transfrom the new body, so it looks like it's in the current occurrence
                if (!(master == Occurrence.GetMaster(part)))
                {
                    Matrix m = TransformOcc.GetTransformFromMaster(extrudeInCurrent ? context.CurrentPart : Occurrence.GetEquivalentOccurrence<IPart>(context.CurrentPart, part));
                    Matrix transform = (m.Inverse * TransformOcc.GetTransformFromMaster(sourcePart) * m);

                    if (additionalBodies.ContainsKey(bodies[i]))
                    {
                        transform *= additionalBodies[bodies[i]];
                    }
                    resultBody.Transform(transform);
                    // In the master part with any op but ForceCut, the call ends after the first
                    // entry without combining, and Cut is reported as Add.
                    if (extrudeInCurrent && op != ExtrudeType.ForceCut)
                    {
                        results.ExtrudeType = op == ExtrudeType.Cut ? ExtrudeType.Add : op;
                        return true;
                    }
                }

                // Overwritten on each pass, so it ends as the last body processed.
                extrudeInfo.CreatedBody = resultBody;

                // With copyFaces the new bodies are left uncombined; otherwise CombineBodies runs
                // with no tracker.
                if (!copyFaces)
                {
                    CombineBodies(context, extrudeInfo, op, cutOtherBodies, showTransparentTempBody, resultBody, null, results, originalBody);
                }
                #endregion
            }
            return true;
        }

        /// <summary>
        /// Offsets faces by extruding each sweep group along the normal of its first face by the
        /// offset's length and uniting the result with the affected body. It returns true when any
        /// unite succeeded and false for a zero offset or no alive faces. It works on the masters
        /// of the alive faces and edges, so an occurrence-level selection edits the master. results
        /// must be non-null because its ExtrudeType is set before any other use.
        /// </summary>
        public static bool OffsetFacesByExtruding(ICollection<INominalFace> nomFaces, ICollection<INominalEdge> nomSplitEdges, double offset, PullResults results)
        {
            nomFaces = OblaLio.NominalHelper.GetAliveObjects<INominalFace>(nomFaces);
            nomSplitEdges = OblaLio.NominalHelper.GetAliveObjects<INominalEdge>(nomSplitEdges);
            ICollection<INominalFace> masterNomFaces = OblaLio.Occurrence.GetMasters<INominalFace>(nomFaces);
            ICollection<INominalEdge> masterNomEdges = OblaLio.Occurrence.GetMasters<INominalEdge>(nomSplitEdges);
            if (OblaLio.Geometry.Accuracy.LengthIsZero(offset) || CollectionHelper.IsEmpty(masterNomFaces))
            {
                return false;
            }

            // Determine extrude op.
            ExtrudeType op = ExtrudeType.Add;
            // A positive offset adds material and a negative offset cuts it.
            if (OblaLio.Geometry.Accuracy.LengthIsNegative(offset))
                op = ExtrudeType.Cut;
            results.ExtrudeType = op;

            OblaLio.Modeler.IModel model = OblaLio.Modeler.DefaultModeler.Modeler.CreateModel();
            // BodiesToSweep turns the master faces and split edges into ExtrudeInfo items; only
            // items with an affected body are extruded below.
            IList<ExtrudeInfo> bodiesToSweep = BodiesToSweep(null, masterNomFaces, masterNomEdges, null, op, results, true);

            bool sweptSomething = false;
            foreach (ExtrudeInfo extrudeInfo in bodiesToSweep)
            {
                if (extrudeInfo.AffectedBody != null)
                {
                    // The profile starts at the first face's midpoint. For example, an offset of
                    // -2 gives a line along the reversed normal trimmed to [0, 2], so its length
                    // is always positive and the direction carries the sign.
                    IFace face = CollectionHelper.GetFirstMember(extrudeInfo.Body.Faces);
                    Point3D point = FaceGeometry.MidPoint(face);
                    Direction dir = FaceGeometry.Normal(face);
                    ITrimmedCurve profile = new TrimmedCurve(new Line(point, offset > 0 ? dir : -dir), new Interval(0, Math.Abs(offset)));

                    // Create extrusion of the offset of the given face.
                    extrudeInfo.Extrusion = model.ExtrudeSketch(CollectionHelper.Create(profile), extrudeInfo.Body, extrudeInfo.Tracker, true, 1e-8, true, null);
                    List<IFace> newFaces = new List<IFace>(extrudeInfo.Tracker.NewFaces);

                    // Height keeps the signed offset even though the profile length is its
                    // absolute value.
                    extrudeInfo.Height = offset;
                    extrudeInfo.RetireBody();

                    if (extrudeInfo.Extrusion != null && !extrudeInfo.Extrusion.IsDeleted)
                    {
                        IFace newFace = null;
                        extrudeInfo.Tracker.TryGetNewFace(face, out newFace);

                        ShapeByTool(null, extrudeInfo, newFace, true);

                        // This nominal body serves only as the tool for UniteBodies and is deleted
                        // if it survives the union.
                        INominalBody newNominalBody = NominalBody.Create(extrudeInfo.AffectedBody.Parent, extrudeInfo.Extrusion);
                        if (results != null)
                        {
                            results.AddFaces(newNominalBody, extrudeInfo);
                        }

                        ICollection<INominalBody> affectedNomBodies = new List<INominalBody>();
                        if (UniteBodies(extrudeInfo, extrudeInfo.AffectedBody, newNominalBody, results, out affectedNomBodies))
                        {
                            sweptSomething = true;
                        }
                        if (!newNominalBody.IsDeleted)
                        {
                            newNominalBody.Delete();
                        }
                    }
                }
            }
            return sweptSomething;
        }

        /// <summary>
        /// Returns the part shared by all live faces and edges. It returns null when a live item
        /// lies in a different part. It returns null when nothing is alive.
        /// </summary>
        public static IPart TryGetCommonPart(ICollection<INominalFace> nomFaces, ICollection<INominalEdge> nomEdges)
        {
            IPart commonPart = null;

            foreach (INominalFace nomFace in nomFaces)
            {
                if (!nomFace.IsDeleted)
                {
                    IPart part = nomFace.GetParent<IPart>();
                    // An item whose part is null leaves commonPart unset, so the next item's part
                    // is taken; a null part met after commonPart is set counts as a different part
                    // and returns null.
                    if (commonPart == null)
                    {
                        commonPart = part;
                    }
                    else if (part != commonPart)
                    {
                        // Found at least 2 different parts.
                        return null;
                    }
                }
            }
            foreach (INominalEdge nomEdge in nomEdges)
            {
                if (!nomEdge.IsDeleted)
                {
                    IPart part = nomEdge.GetParent<IPart>();
                    if (commonPart == null)
                    {
                        commonPart = part;
                    }
                    else if (part != commonPart)
                    {
                        // Found at least 2 different parts.
                        return null;
                    }
                }
            }
            return commonPart;
        }

        /// <summary>
        /// Same rule for edges and sketch curves; either collection may be null and is then
        /// skipped. It returns null when nothing is alive or two live items lie in different parts.
        /// </summary>
        public static IPart TryGetCommonPart(ICollection<INominalEdge> nomEdges, ICollection<ISketchCurve> nomCurves)
        {
            IPart commonPart = null;

            if (nomEdges != null)
            {
                foreach (INominalEdge nomEdge in nomEdges)
                {
                    if (!nomEdge.IsDeleted)
                    {
                        IPart part = nomEdge.GetParent<IPart>();
                        if (commonPart == null)
                        {
                            commonPart = part;
                        }
                        else if (part != commonPart)
                        {
                            // Found at least 2 different parts.
                            return null;
                        }
                    }
                }
            }

            if (nomCurves != null)
            {
                foreach (ISketchCurve nomEdge in nomCurves)
                {
                    if (!nomEdge.IsDeleted)
                    {
                        IPart part = nomEdge.GetParent<IPart>();
                        if (commonPart == null)
                        {
                            commonPart = part;
                        }
                        else if (part != commonPart)
                        {
                            // Found at least 2 different parts.
                            return null;
                        }
                    }
                }
            }
            return commonPart;
        }

        /// <summary>
        /// Groups alive faces under their parent part; deleted faces and faces without a part are
        /// dropped, and empty input gives an empty map.
        /// </summary>
        public static MultiValueDictionary<IPart, INominalFace> GroupFacesByTheirPart(ICollection<INominalFace> nomFaces)
        {
            MultiValueDictionary<IPart, INominalFace> map = new MultiValueDictionary<IPart, INominalFace>();
            foreach (INominalFace nomFace in nomFaces)
            {
                if (!nomFace.IsDeleted)
                {
                    IPart part = nomFace.GetParent<IPart>();
                    if (part != null)
                    {
                        map.Add(part, nomFace);
                    }
                }
            }
            return map;
        }

        /// <summary>
        /// Groups alive edges under their parent part; deleted edges and edges without a part are
        /// dropped.
        /// </summary>
        public static MultiValueDictionary<IPart, INominalEdge> GroupEdgesByTheirPart(ICollection<INominalEdge> nomEdges)
        {
            MultiValueDictionary<IPart, INominalEdge> map = new MultiValueDictionary<IPart, INominalEdge>();
            foreach (INominalEdge nomEdge in nomEdges)
            {
                if (!nomEdge.IsDeleted)
                {
                    IPart part = nomEdge.GetParent<IPart>();
                    if (part != null)
                    {
                        map.Add(part, nomEdge);
                    }
                }
            }
            return map;
        }

        public static bool AreNominalFacesInSameBody(ICollection<INominalFace> nomFaces)
        {
            INominalBody body;
            return AreNominalFacesInSameBody(nomFaces, out body);
        }

        /// <summary>
        /// Returns false for an empty collection and false as soon as an alive face has another
        /// parent. When every face is deleted it returns true with nomBody null.
        /// </summary>
        public static bool AreNominalFacesInSameBody(ICollection<INominalFace> nomFaces, out INominalBody nomBody)
        {
            nomBody = null;
            if (nomFaces.Count == 0)
            {
                return false;
            }

            foreach (INominalFace nomFace in nomFaces)
            {
                if (!nomFace.IsDeleted)
                {
                    if (nomBody == null)
                    {
                        nomBody = nomFace.Parent;
                    }

                    if (nomFace.Parent != nomBody)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// True when two distinct alive entries share a parent body; every pair is compared, and
        /// fewer than two entries give false.
        /// </summary>
        public static bool AreTwoNominalFacesInSameBody(ICollection<INominalFace> nomFaces)
        {
            if (nomFaces.Count < 2)
            {
                return false;
            }

            foreach (INominalFace nomFace in nomFaces)
            {
                if (!nomFace.IsDeleted)
                {
                    foreach (INominalFace nomFace2 in nomFaces)
                    {
                        if (!nomFace2.IsDeleted)
                        {
                            if (nomFace2 != nomFace && nomFace2.Parent == nomFace.Parent)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// An alive face counts as a layout face when its body has exactly one face or is a surface
        /// body; the first such face ends the search with true.
        /// </summary>
        public static bool IsLayoutFaceSelected(ICollection<INominalFace> nomFaces)
        {
            foreach (INominalFace nomFace in nomFaces)
            {
                if (!nomFace.IsDeleted)
                {
                    if (nomFace.Parent.Faces.Count == 1 || NominalBody.IsSurface(nomFace.Parent))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Takes the alive dragged faces and asks FindLayoutsToDelete which layouts go, honouring
        /// keepMirror. It adds the redundant layout faces found against newNomBodies and then
        /// deletes them all, mapping survivors as recorded.
        /// </summary>
        public static void CleanupLayoutSurfaces(ICollection<INominalFace> nomFaces, ICollection<INominalBody> newNomBodies, bool keepMirror)
        {
            Set<INominalFace> draggedLayoutFaces = new Set<INominalFace>();
            foreach (INominalFace nomFace in nomFaces)
            {
                if (!nomFace.IsDeleted)
                {
                    draggedLayoutFaces.Add(nomFace);
                }
            }

            Set<INominalFace> nomLayoutsToDelete = new Set<INominalFace>();
            nomLayoutsToDelete.AddRange(FindLayoutsToDelete(keepMirror, draggedLayoutFaces));

            Set<INominalBody> nomBodies = new Set<INominalBody>();
            foreach (INominalFace nomFace in nomLayoutsToDelete)
            {
                if (nomFace != null && !nomFace.IsDeleted)
                {
                    nomBodies.Add(nomFace.Parent);
                }
            }

            Dictionary<INominalFace, INominalFace> nomFacesToMap = new Dictionary<INominalFace, INominalFace>();
            FindRedundantLayoutSurfaces(nomLayoutsToDelete, newNomBodies, nomFacesToMap);
            // Faces being mapped onto others are added to the deletion set, so each redundant face
            // is removed as well as remapped.
            nomLayoutsToDelete.AddRange(nomFacesToMap.Keys);

            DeleteLayoutsAndMapSurvivors(nomLayoutsToDelete, nomFacesToMap);
        }
    }
}
