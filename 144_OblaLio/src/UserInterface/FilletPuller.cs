/*
 * Builds the on-screen handles for pulling fillets, chamfers, variable-radius fillets, face-face
 * blends, 2D vertex fillets and internal rounds, then turns each drag or pull-up-to into one of
 * six long-lived command objects. SetupHandles reads the selection and chooses which handles to
 * create. StartPull resets the command objects and sets the mode flags. Pull, or TryPullUpTo for
 * targets, checks those flags in a fixed order and updates and returns the matching command. The
 * mode flags, the fillet track, the snapshot of fillet points and the two chamfer extent handles
 * are shared fields. SetupHandles must run before StartPull, and StartPull before Pull, because
 * later steps read the state the earlier ones store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;


namespace OblaLio.UserInterface {
    /// <summary>
    /// As an IContextMenu it adds an "EditAsVariableRadiusFillet" item for constant fillet faces.
    /// All drag handling depends on the mode flags below being set before Pull is called.
    /// </summary>
    internal class FilletPuller : BasePuller, OblaLio.IContextMenu {
        /// <summary>
        /// Set by CheckCopyOffset in StartPull and TryPullUpTo. When true, Pull ignores every
        /// fillet command and returns a fresh OffsetFacesCommand, so the faces are copied outward
        /// instead of being re-filleted.
        /// </summary>
        private bool isCopyOffset;
        /// <summary>
        /// Result of CheckForceNewSurface. Pull copies it into the ForceNewSurface property of the
        /// chamfer, entity-entity and constant fillet commands each time it runs.
        /// </summary>
        private bool isForceNewSurface;

        public FilletPuller(PullTool tool)
            : base(tool) {
        }

        /// <summary>
        /// Returns the same ConstantFilletCommand instance on every call. StartPull and TryPullUpTo
        /// reset it, so callers see the state of the latest pull.
        /// </summary>
        public OblaLio.Commands.ConstantFilletCommand FilletCommand {
            get { return filletCommand; }
        }

        /// <summary>
        /// Chooses exactly one handle family from the selection or preselection. It may add an
        /// entity-entity blend handle, a 2D vertex fillet handle, or a PullFilletHandle with
        /// optional chamfer extent handles, chamfer setback handles or fillet point handles. Every
        /// branch returns early once its handles are added, and an empty selection box adds nothing
        /// beyond the base handles.
        /// </summary>
        public override void SetupHandles() {
            base.SetupHandles();
            // The oriented selection box gives both the default handle position and the frame used
            // to map it to world space.
            OrientedBox box = OblaLio.Commands.OrientationHelper.GetSelectionBox(SelectionCache.SelectionOrPreselection);
            Box bounds = box.Box;
            if(bounds.IsEmpty)
                return;
            OblaLio.INominalFace chamferFace = ToolHelper.GetFirstChamferFace(SelectionCache.SelectionOrPreselection);
            OblaLio.INominalFace filletFace = ToolHelper.GetFirstFilletFace(SelectionCache.SelectionOrPreselection);
            OblaLio.INominalEdge edge = ToolHelper.GetFirstObject<OblaLio.INominalEdge>(SelectionCache.SelectionOrPreselection);
            OblaLio.Sketch.ISketchCurve curve = ToolHelper.GetFirstObject<OblaLio.Sketch.ISketchCurve>(SelectionCache.SelectionOrPreselection);
            // An edge or fillet face takes priority over a sketch curve. A curve is kept only when
            // it is one of the window's internal round curves, so ordinary sketch curves never get
            // a fillet handle.
            if(edge != null || filletFace != null)
                curve = null;
            if(curve != null && !Window.InternalRound.RoundSketchCurves.Contains(curve))
                curve = null;
            // A handle face swap is tried only for a pure fillet-face selection: no edge, no
            // chamfer face and no round curve.
            if(filletFace != null && edge == null && chamferFace == null && curve == null) {
                TrySwapHandleFace(ref filletFace);
            }
            // When nothing else qualifies, the chamfer face stands in as the handle face, so
            // chamfers follow the same PullFilletHandle path as fillets.
            if((edge == null) && (filletFace == null) && (curve == null))
                filletFace = chamferFace;
            bool createEdgeFaceFillet = false, createVertexFillet = false;
            // UnusualPullFillet changes which special blend is tried. With it on, an edge-face or
            // face-face blend is tried. With it off, a 2D vertex fillet wins first, and a
            // face-face blend is used only when round-face blends are allowed and every selected
            // item is a fillet.
            if(Tool.Options.UnusualPullFillet) {
                if(Tool.PossibleEdgeFaceBlend() || Tool.PossibleFaceFaceBlend(Tool.AllowRoundFacesBlend)) {
                    createEdgeFaceFillet = true;
                }
            } else {
                if(Tool.PossibleVertexFillet2D()) {
                    createVertexFillet = true;
                } else {
                    if(Tool.AllowRoundFacesBlend && Tool.PossibleFaceFaceBlend(Tool.AllowRoundFacesBlend) && Tool.AreSelectionAllFillets) {
                        createEdgeFaceFillet = true;
                    }
                }
            }
            Point3D handleLoc;
            PullFilletHandle handle;
            if(createEdgeFaceFillet) {
                // what we should do here to maintain our feature velocity is to take the selected faces and build a box around them
                Box faceBox = Box.Empty;
                // Unites the world-space bounding boxes of the selected faces. The centre of the
                // union becomes the single grab point for the blend handle.
                foreach(OblaLio.INominalFace nomFace in SelectionCache.SelectedFaces) {
                    faceBox = Box.Unite(faceBox,nomFace.GetBoundingBox(Matrix.Identity));
                }
                // then use the center point as a grab point
                PullEntityEntityFilletHandle feh = new PullEntityEntityFilletHandle(this.Window, faceBox.Center, SelectionCache.Selection);
                // The entity-entity path adds only this one handle. No chamfer stops or fillet
                // point handles are built for it.
                Handles.Add(feh);
                return;
            } else if (createVertexFillet) {
                ICollection<OblaLio.IEdgePoint> edgePoints = SelectionCache.SelectedOrPreselectedEdgePoints;
                // The first selected or preselected edge point, or null when there is none. The
                // handle itself is tied to the first selected edge.
                OblaLio.IEdgePoint vertexPoint = edgePoints.Count == 0 ? null : Collections.CollectionHelper.GetFirstMember(edgePoints);
                PullVertexFilletHandle filletHandle = new PullVertexFilletHandle(this.Window, SelectionCache.FirstSelectedEdge, vertexPoint);
                Handles.Add(filletHandle);
                return;
            } else {
                // The remaining path needs at least one edge, fillet or chamfer face, or round
                // curve to attach the handle to.
                if(edge == null && filletFace == null && curve == null)
                    return;
                // On a folded sheet metal part, an edge that touches any sheet face gets no fillet
                // handle at all.
                if(SelectionCache.IsFoldedSheetMetalPart && edge != null && filletFace == null && curve == null) {
                    foreach(OblaLio.INominalFace face in edge.Faces) {
                        if(SheetMetalHelper.IsSheetFace(face))
                            return;
                    }
                }
                // The default handle position is the selection box centre, mapped from the box's
                // own frame into world coordinates.
                handleLoc = Matrix.CreateTransformToFrame(box.Frame) * bounds.Center;
                // In section view the handle moves onto the cross section: the section point for
                // an edge, or the midpoint of the section curve for a face. If no cross section
                // can be found, no handle is created.
                if(Window.ShowSection) {
                    if(edge != null) {
                        SelectionPoint selectionPoint = OblaLio.UserInterface.SelectionCache.GetSelectionPoint(CurrentContext,edge);
                        // if we can determine a more appropriate cross section location, use it as the default
                        Point3D crossSectionPoint;
                        if(ToolHelper.TryGetCrossSectionPoint(this.CurrentContext,edge,selectionPoint.ApproximatePoint,out crossSectionPoint))
                            handleLoc = crossSectionPoint;
                        else
                            return;
                    } else if (filletFace != null) {
                        SelectionPoint selectionPoint = OblaLio.UserInterface.SelectionCache.GetSelectionPoint(CurrentContext,filletFace);
                        ITrimmedCurve crossSectionCurve;
                        if(ToolHelper.TryGetCrossSectionCurve(this.CurrentContext,filletFace,selectionPoint.ApproximatePoint,out crossSectionCurve))
                            handleLoc = crossSectionCurve.MidPoint;
                        else
                            return;
                    }
                }
                // Edge, face and curve are passed as found, so any of them may be null. Handles[0]
                // is this handle from here on, which SelectedHandle relies on.
                handle = new PullFilletHandle(Window, handleLoc, edge, filletFace, curve);
                Handles.Add(handle);
                // Chamfer stop extent handles are considered only when the incubator option is on
                // and the handle edge is still alive.
                if(IncubatorOptions.EnableChamferStop && edge.IsAlive()) {
                    isChamfer = CheckChamferType();
                    if(isChamfer) {
                        edgeExtentColor = SheetMetalEdgePuller.GetBodyColor(Window,edge.Parent);
                        // Chains are built from the selected edges. The chain that holds the
                        // handle edge supplies the two ends where the extent handles sit.
                        IList<NominalEdgeChain> chains = NominalEdgeChain.CreateChains(ToolHelper.GetSelectedEdges(SelectionCache.Selection),false);
                        NominalEdgeChain containingChain = null;
                        foreach(NominalEdgeChain chain in chains) {
                            if(chain.Edges.Contains(edge)) {
                                containingChain = chain;
                                break;
                            }
                        }
                        // Extent handles are not offered in UpTo select mode.
                        if(containingChain != null && Tool.PullSelectMode != PullSelectMode.UpTo) {
                            INominalEdge firstEdge = containingChain.FirstNominalEdge;
                            Point3D end = containingChain.StartPosition;
                            // The far-side face type comes from the first edge's preferred type
                            // and is flipped when the ReverseChamferStop option is set.
                            ChamferEdgeExtentHandle.AxisFaceType farSideType = ChamferEdgeExtentHandle.GetPreferredType(firstEdge);
                            if(Tool.Options.ReverseChamferStop)
                                farSideType = ChamferEdgeExtentHandle.ReverseAxisFaceType(farSideType);
                            // An existing start handle is reused, and only re-parented, while it
                            // is undisposed and still on the same edge. The same object, with its
                            // Modified state, is kept across repeated SetupHandles calls.
                            if(edgeExtentHandles[0] == null || edgeExtentHandles[0].IsDisposed || edgeExtentHandles[0].SelectEdge != firstEdge) {
                                // The handle is a Start handle when the chain's start position
                                // equals the edge's modeler start vertex point, and an End handle
                                // otherwise.
                                edgeExtentHandles[0] = new ChamferEdgeExtentHandle(Window,handle,firstEdge,farSideType,end,
                                        firstEdge.ModelerEdge.StartVertexPoint == end ? ChamferEdgeExtentHandle.HandleType.Start : ChamferEdgeExtentHandle.HandleType.End,true);
                            } else
                                edgeExtentHandles[0].ParentHandle = handle;

                            INominalEdge lastEdge = containingChain.LastNominalEdge;
                            end = containingChain.EndPosition;
                            // When the chain runs through its first and last edges in opposite
                            // senses, the far-side type is flipped for the end handle.
                            if(containingChain.EdgeReversed(containingChain.FirstNominalEdge) != containingChain.EdgeReversed(lastEdge))
                                farSideType = ChamferEdgeExtentHandle.ReverseAxisFaceType(farSideType);
                            // The same reuse rule as the start slot, applied to slot 1 and the
                            // chain's last edge.
                            if(edgeExtentHandles[1] == null || edgeExtentHandles[1].IsDisposed || edgeExtentHandles[1].SelectEdge != lastEdge) {
                                bool isStart = lastEdge.ModelerEdge.StartVertexPoint == end;
                                // For a closed single edge (first equals last and its start vertex
                                // is its end vertex), the end handle is forced to End, so the edge
                                // does not get two Start handles when both positions match the
                                // start vertex point.
                                if(lastEdge==containingChain.FirstNominalEdge && lastEdge.ModelerEdge.Start == lastEdge.ModelerEdge.End)
                                    isStart = false;
                                edgeExtentHandles[1] = new ChamferEdgeExtentHandle(Window,handle,lastEdge,farSideType,end,
                                        isStart ? ChamferEdgeExtentHandle.HandleType.Start : ChamferEdgeExtentHandle.HandleType.End,true);
                            } else
                                edgeExtentHandles[1].ParentHandle = handle;

                            // Either slot may still be null when no chain was found earlier, so
                            // each slot is added only when present.
                            if(edgeExtentHandles[0] != null)
                                Handles.Add(edgeExtentHandles[0]);
                            if(edgeExtentHandles[1] != null)
                                Handles.Add(edgeExtentHandles[1]);
                        }
                    }
                } else if(filletFace.IsAlive()) {
                    // The body colour of the fillet face's parent is stored for the extent
                    // cylinder that Render draws.
                    edgeExtentColor = SheetMetalEdgePuller.GetBodyColor(Window,filletFace.Parent);
                }
                // Offset baselines for thin parts are shown only when the incubator option and
                // MaintainThin are both on, a thin face is selected and a handle face exists.
                if(IncubatorOptions.ShowOffsetBaselinesInPullTool && Tool.Options.MaintainThin && SelectionCache.IsThinFaceSelected) {
                    if (filletFace != null)
                        this.SetupThinRendering(filletFace);
                }
                // Everything below needs a face, so edge-only and curve-only selections stop here
                // with just the PullFilletHandle.
                if(filletFace == null)
                    return;

                // A face that carries chamfer info gets left and right setback handles instead of
                // fillet point handles.
                if(Chamfer3DHelper.GetChamferInfo(filletFace) != null) {
                    MakePullChamferEdgeHandles(filletFace);
                    return;
                }
                // When the context has no current derived value and the LegacyBehavior check
                // passes, the handle's default derived value becomes the current one, if it has
                // any.
                if(CurrentContext.CurrentDerivedValue == null && LegacyBehavior.IsCurrent(1.281)) {
                    IDerivedValue derivedValue = handle.DefaultDerivedValue;
                    if(derivedValue != null)
                        CurrentContext.CurrentDerivedValue = derivedValue;
                }

                // Fillet point handles are created only for faces that really vary in radius, or
                // when the user has chosen to edit the fillet as variable.
                if(!IsVariable(filletFace) && !Tool.EditAsVariableCommandChecked)
                    return;

                MakeFilletPointHandles(filletFace);
                return;
            }
        }

        /// <summary>
        /// Colour of the translucent cylinder that Render draws between the two extent handles. It
        /// is set from the edge's or face's body in SetupHandles.
        /// </summary>
        private Color edgeExtentColor;

        /// <summary>
        /// True only when both extent handles exist, both of their edges are alive, both are still
        /// in Handles and at least one has been moved. It blocks pull-up-to targets in
        /// IsValidTarget and turns on the extent line in Render.
        /// </summary>
        private bool EdgeExtentHandlesModified {
            get {
                if(edgeExtentHandles[0] == null || edgeExtentHandles[1] == null)
                    return false;

                if(!edgeExtentHandles[0].SelectEdge.IsAlive() || !edgeExtentHandles[1].SelectEdge.IsAlive())
                    return false;

                return Handles.Contains(edgeExtentHandles[0]) && Handles.Contains(edgeExtentHandles[1]) &&
                    (edgeExtentHandles[0].Modified || edgeExtentHandles[1].Modified);
            }
        }

        /// <summary>
        /// Slot 0 holds the handle at the chain's start and slot 1 the handle at its end. The array
        /// outlives each SetupHandles call, so the handles can be reused instead of rebuilt.
        /// </summary>
        private ChamferEdgeExtentHandle[] edgeExtentHandles = new ChamferEdgeExtentHandle[2] { null,null };

        /// <summary>
        /// Unlike EdgeExtentHandlesModified, this scans the live Handles list rather than the
        /// array. It reports true if any extent handle there is not disposed.
        /// </summary>
        public bool HasChamferExtendHandles {
            get {
                foreach(ChamferEdgeExtentHandle edX in Collections.Walk.Filter<ChamferEdgeExtentHandle>(Handles)) {
                    if(!edX.IsDisposed)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Only stored and exposed through EditFocusedHandleFirst; nothing in this class reads it.
        /// </summary>
        private bool editFocusedHandleFirst;

        /// <summary>
        /// Swaps the handle face for a neighbouring selected fillet face. This happens only when
        /// the face is alive, two or more fillet faces are selected, and every selected fillet is
        /// constant-radius and not a corner. Every candidate must then share exactly one edge with
        /// the reference face, with a spring fin on the reference side and a cross fin on the
        /// candidate side. One failing candidate cancels the swap, otherwise the first candidate is
        /// used.
        /// </summary>
        private void TrySwapHandleFace(ref OblaLio.INominalFace filletFace) {
            if(!filletFace.IsAlive() || SelectionCache.SelectedFilletFaces.Count < 2)
                return;
            // All fin and fillet-info checks work on the master modeler face, not on the
            // occurrence.
            OblaLio.Modeler.IFace faceToMatch = OblaLio.Occurrence.GetMaster(filletFace).ModelerFace;
            OblaLio.Modeler.IFilletInfo refInfo = OblaLio.Modeler.FilletFace.GetFilletInfo(faceToMatch);
            if(!refInfo.BlendRadius.IsConstant || refInfo.IsCorner)
                return;
            // make a list of other selected faces
            Collections.Set<OblaLio.INominalFace> otherFaces = new Collections.Set<OblaLio.INominalFace>(SelectionCache.SelectedFilletFaces);
            // if any other face is variable or a corner, keep the handle face.
            foreach(OblaLio.INominalFace nomFace in otherFaces) {
                if(nomFace.IsAlive() && nomFace != filletFace) {
                    OblaLio.Modeler.IFilletInfo info = OblaLio.Modeler.FilletFace.GetFilletInfo(OblaLio.Occurrence.GetMaster(nomFace).ModelerFace);
                    if(!info.BlendRadius.IsConstant || info.IsCorner)
                        return;
                }
            }
            // otherwise, find a viable candidate
            Collections.Set<OblaLio.INominalFace> candidateFaces = otherFaces ^ new Collections.Set<OblaLio.INominalFace>(filletFace.AdjacentFaces);
            OblaLio.INominalFace betterHandleFace = null;
            foreach(OblaLio.INominalFace candidateFace in candidateFaces) {
                OblaLio.Modeler.IFace candidateModelerFace = OblaLio.Occurrence.GetMaster(candidateFace).ModelerFace;
                ICollection<OblaLio.Modeler.IEdge> commonEdges = candidateModelerFace.GetCommonEdges(faceToMatch);
                // This returns from the whole method, not just from the loop, so one candidate
                // with zero or several shared edges cancels the swap.
                if(commonEdges.Count!=1)
                    return;
                if(!OblaLio.Modeler.FilletFace.IsFilletSpringFin(OblaLio.Modeler.EdgeHelper.GetFin(Collections.CollectionHelper.GetFirstMember(commonEdges),faceToMatch)))
                    return;
                if(!OblaLio.Modeler.FilletFace.IsFilletCrossFin(OblaLio.Modeler.EdgeHelper.GetFin(Collections.CollectionHelper.GetFirstMember(commonEdges),candidateModelerFace),10,0.1))
                    return;
                // Only the first passing candidate is kept, but later candidates are still checked
                // and can still cancel the swap.
                if(betterHandleFace == null)
                    betterHandleFace = candidateFace;
            }
            if(betterHandleFace != null)
                filletFace = betterHandleFace;
        }

        /// <summary>
        /// Maps an occurrence-space point to a rib proportion. The point is moved into master space
        /// with the inverse occurrence transform and projected onto the modeler face. The U or V
        /// parameter is then taken, depending on the fillet direction, and turned into a proportion
        /// of the face's UV box interval. Returns null when the face is not a fillet face.
        /// </summary>
        public static OblaLio.Geometry.ITrimmedCurve CreateFilletArcRib(OblaLio.INominalFace nomFace, OblaLio.Geometry.Point3D pntInOcc) {
            OblaLio.Geometry.ITrimmedCurve tc = null;
            OblaLio.Modeler.IFace modelerFace = nomFace.ModelerFace;
            OblaLio.Modeler.FilletFace filletFace;
            if(!OblaLio.Modeler.FilletFace.GetFilletFace(modelerFace,out filletFace))
                return tc;
            OblaLio.Geometry.Point3D pntInMaster = OblaLio.TransformOcc.GetTransformFromMaster(nomFace.GetParent<IPart>()).Inverse*pntInOcc;
            Geometry.ParamUV param = modelerFace.ProjectPoint(pntInMaster).Param;
            OblaLio.Geometry.BoxUV bxUV = modelerFace.BoxUV;
            // IsAlongU picks which UV interval measures position along the fillet; the other
            // direction runs across the arc.
            double proportion = filletFace.IsAlongU ? bxUV.IntervalU.GetProportion(param.U) : bxUV.IntervalV.GetProportion(param.V);
            return CreateFilletArcRib(nomFace,proportion);
        }

        /// <summary>
        /// Builds the cross-section arc of a fillet face at the given proportion along it. Three
        /// points are evaluated across the face at 0, 0.5 and 1, joined with a three-point arc in
        /// master space, and the curve is copied into occurrence space with the arc's own interval.
        /// Returns null when the face is not a fillet face or no Arc results.
        /// </summary>
        public static OblaLio.Geometry.ITrimmedCurve CreateFilletArcRib(OblaLio.INominalFace nomFace, double proportion) {
            OblaLio.Geometry.ITrimmedCurve tc = null;
            OblaLio.Modeler.IFace modelerFace = nomFace.ModelerFace;
            OblaLio.Modeler.FilletFace filletFace;
            if(!OblaLio.Modeler.FilletFace.GetFilletFace(modelerFace,out filletFace))
                return tc;
            OblaLio.Geometry.Point3D pntMaster1, pntMasterMiddle, pntMaster2;
            // The along-fillet proportion goes in the first evaluation coordinate when the fillet
            // runs along U, and in the second otherwise.
            if(filletFace.IsAlongU) {
                pntMaster1 = modelerFace.EvalProportion(proportion,0).Point;
                pntMasterMiddle = modelerFace.EvalProportion(proportion,0.5).Point;
                pntMaster2 = modelerFace.EvalProportion(proportion,1).Point;
            } else {
                pntMaster1 = modelerFace.EvalProportion(0,proportion).Point;
                pntMasterMiddle = modelerFace.EvalProportion(0.5,proportion).Point;
                pntMaster2 = modelerFace.EvalProportion(1,proportion).Point;
            }
            // The two edge points are the arc's ends and the mid-width point is passed last as the
            // through point. The `as` cast leaves filletArc null if the factory returns something
            // other than an Arc.
            OblaLio.Geometry.Arc filletArc = OblaLio.Geometry.ArcFactory.CreateThreePointArc(pntMaster1,pntMaster2,pntMasterMiddle) as OblaLio.Geometry.Arc;
            if(filletArc != null) {
                OblaLio.Geometry.Matrix matFromMaster = OblaLio.TransformOcc.GetTransformFromMaster(nomFace.GetParent<IPart>());
                tc = new OblaLio.Geometry.TrimmedCurve(filletArc.Curve.CreateTransformedCopy(matFromMaster),filletArc.Interval);
            }
            return tc;
        }

        /// <summary>
        /// Prepares one pull. It clears per-pull state, resets every command that could be
        /// returned, and sets the mode flags that Pull checks. Handle-specific blocks run after the
        /// general checks, so their settings win, and the last matching block decides the final
        /// flags.
        /// </summary>
        public override void StartPull(IInteractionHandler handle) {
            base.StartPull(handle);
            // The fillet point snapshot is rebuilt at the end of this method and only for variable
            // fillets, so stale points from an earlier pull must go first.
            nomFaceToFilletPoints.Clear();
            isFaceFaceFillet = false;
            isVertexFillet2D = false;
            // A setback handle becomes the focused handle. In angle mode, which is not
            // distance-distance mode, it gets an angle dimension once, if it has none yet.
            PullChamferSetbackEdgeHandle csHandle = handle as PullChamferSetbackEdgeHandle;
            if(csHandle != null)
                Tool.FocusedHandle = handle;
            if(csHandle != null && !Tool.ChamferDistanceDistanceMode && csHandle.AngleDimension == null)
                csHandle.CreateAngleDimension(false);
            // All six reusable commands are reset against the current selection for the main
            // fillet handle types. The mode flags are then worked out from the selection.
            if(handle is PullFilletHandle || handle is SelectablePullEdgeHandle || handle is MoveFilletPointHandle || handle is PullFilletPointHandle) {
                filletCommand.Reset(Window, SelectionCache.SelectionOrPreselectionPoints);
                unfoldedSheetMetalFilletCommand.Reset(Window,SelectionCache.SelectionOrPreselection);
                entityEntityFilletCommand.Reset(Window, SelectionCache.Selection);
                variableFilletCommand.Reset(Window, SelectionCache.SelectionOrPreselection);
                chamferCommand.Reset(Window, SelectionCache.SelectionOrPreselectionPoints);
                vertexFilletCommand.Reset(Window,SelectionCache.SelectionOrPreselection);
                isCopyOffset = CheckCopyOffset(handle);
                isForceNewSurface = CheckForceNewSurface(handle,true);
                isVariableFillet = CheckFilletType();
                isChamfer = CheckChamferType();
                isInternalFillet = CheckInternalFillet();
            }
            // Point handles always drive a variable fillet and never a chamfer, whatever
            // CheckFilletType and CheckChamferType decided.
            if(handle is PullFilletPointHandle) {
                isVariableFillet = true;
                isChamfer = false;
            }
            if(handle is MoveFilletPointHandle) {
                isVariableFillet = true;
                isChamfer = false;
            }
            // Blend handles reset the entity-entity command again with their two supports and
            // guide arc. The arc is null when the guide curve is not an Arc. Edges are not checked
            // when forcing a new surface here.
            PullEntityEntityFilletHandle efHandle = handle as PullEntityEntityFilletHandle;
            if(efHandle != null) {
                OblaLio.Geometry.Arc arc = efHandle.GuideCurve as OblaLio.Geometry.Arc;
                entityEntityFilletCommand.Reset(Window,SelectionCache.Selection,efHandle.FirstSupport,efHandle.SecondSupport,arc);
                isForceNewSurface = CheckForceNewSurface(handle, false);
                isFaceFaceFillet = true;
                isChamfer = false;
                isVariableFillet = false;
            }
            // Vertex handles switch to the 2D vertex fillet path and clear the chamfer and
            // variable flags.
            if (handle is PullVertexFilletHandle) {
                isVertexFillet2D = true;
                isChamfer = false;
                isVariableFillet = false;
                vertexFilletCommand.Reset(Window, SelectionCache.SelectionOrPreselection);
            }
            // Takes a snapshot of each face's fillet points before any drag changes them. Radius
            // look-ups for zero-radius move handles use these values first.
            if(isVariableFillet) {
                foreach(OblaLio.INominalFace nf in SelectionCache.SelectedOrPreselectedFaces) {
                    ICollection<OblaLio.Modeler.FilletPoint> filletPoints;
                    if(Fillet3DHelper.GetFilletPoints(nf,out filletPoints))
                        nomFaceToFilletPoints[nf] = filletPoints;
                }
            }
        }

        /// <summary>
        /// Dispatches on the mode flags in a fixed order: copy offset, chamfer, variable, internal
        /// round, face-face, vertex, unfolded sheet metal, then the constant fillet. Except for
        /// copy offset, the returned object is a reused field updated in place. Extent handles
        /// never produce a command.
        /// </summary>
        public OblaLio.Commands.ICommand Pull(IInteractionHandler handle, params double[] offsets) {
            if(handle is ChamferEdgeExtentHandle)
                return null;

            double radius = 0;
            // Only the first offset is used here. The offsets array must have at least one
            // element.
            double offset = offsets[0];

            // The base radius comes only from a PullFilletHandle. For other handles it stays 0, so
            // the offset alone becomes the radius.
            PullFilletHandle fFilletHandle = handle as PullFilletHandle;
            if(fFilletHandle != null)
                radius = fFilletHandle.StartRadius;
            if(isCopyOffset) {
                // CheckCopyOffset returns true only for a PullFilletHandle, so fFilletHandle is
                // set whenever this branch runs. The drag value replaces the offset.
                offset = fFilletHandle.DragValue;
                if(SelectionCache.SelectedOrPreselectedFaces.Count > 0) {
                    // For fillet copy offset we need to adjust the sign of the offset, since if the surface is flipped
                    // due to another face being attached to the fillet, the actual resultant copy offset face will be
                    // the wrong way round.  For ordinary/non-copy fillets, this is fine, since the OffsetFaces internal
                    // logic can work out which side its supposed to be on easily.
                    if(Vector.Dot(Modeler.FaceGeometry.Normal(Collections.CollectionHelper.GetFirstMember(SelectionCache.SelectedOrPreselectedFaces).ModelerFace,fFilletHandle.HandleLocation),fFilletHandle.Direction) < 0)
                        offset = -offset;
                }
                // A new OffsetFacesCommand is made on every call instead of reusing a field, and
                // it uses the tool's current extrude type.
                return new OblaLio.Commands.OffsetFacesCommand(Window,offset,fFilletHandle.Direction,OblaLio.OffsetMode.Offset,SelectionCache.SelectedOrPreselectedFaces,true,Tool.Options.ExtrudeType);
            } else if(isChamfer) {
                // The chamfer command is told whether to force a new surface before
                // GetChamferCommand updates its distances.
                chamferCommand.ForceNewSurface = isForceNewSurface;
                return GetChamferCommand(handle,offsets);
            } else if(isVariableFillet) {
                // Note that the following is kind of a UI translator bug work-around since cases are missed.
                PullFilletHandle handle1 = handle as PullFilletHandle;
                PullFilletPointHandle handle2 = handle as PullFilletPointHandle;
                MoveFilletPointHandle handle3 = handle as MoveFilletPointHandle;
                // Dragging the main handle of a variable fillet changes all radii by the same
                // offset. Point and move handles instead edit single fillet points.
                if(handle1 != null)
                    variableFilletCommand.Update(offset);
                else if(handle2 != null) {
                    // This will fail only if AdjustEndPoints forces us to size a tangent face. Bypass it and just do nothing (prior behavior).
                    if(!UpdateVariableFilletCommand(handle2,offset))
                        return null;
                } else if(handle3 != null) {
                    // This will fail only if AdjustEndPoints forces us to size a tangent face. Bypass it and just do nothing (prior behavior).
                    if(!UpdateVariableFilletCommand(handle3,offset))
                        return null;
                }
                return variableFilletCommand;
            } else if(isInternalFillet) {
                // An internal round becomes a variable fillet with one point at the round curve's
                // midpoint, projected onto the stored track, with radius |offset + radius|. The
                // track must have been set by MakeFilletPointHandles.
                Collections.IMultiValueDictionary<OblaLio.INominalFace,OblaLio.Modeler.FilletPoint> filletPoints = new Collections.MultiValueDictionary<OblaLio.INominalFace,OblaLio.Modeler.FilletPoint>();
                OblaLio.Sketch.ISketchCurve curve;
                GetInternalFillet(out curve);
                OblaLio.INominalFace nomFace;
                // The face comes from the window's curve-to-face map. TryGetValue leaves it null
                // when the curve is not mapped.
                Window.InternalRound.RoundCurveToFace.TryGetValue(curve,out nomFace);
                Point3D pointOnCurve = curve.TrimmedCurve.MidPoint;
                ICurveEvaluation ce = track.ProjectPoint(pointOnCurve);
                // The point's proportion is its projected parameter taken as a share of the track
                // interval.
                double proportion = track.Interval.GetProportion(ce.Param);
                filletPoints.Add(nomFace,new OblaLio.Modeler.FilletPoint(ce.Point,proportion,Math.Abs(offset+radius)));
                variableFilletCommand.Update(filletPoints,false);
                return variableFilletCommand;
            } else if(isFaceFaceFillet) {
                PullEntityEntityFilletHandle efHandle = handle as PullEntityEntityFilletHandle;
                // While the blend handle is dragged, its own start radius replaces the base. The
                // sum is passed signed, without Math.Abs, unlike the other paths.
                if(efHandle!=null && efHandle.IsDragging)
                    radius = efHandle.StartRadius;
                entityEntityFilletCommand.Update(offset+radius);
                entityEntityFilletCommand.ForceNewSurface = isForceNewSurface;
                return entityEntityFilletCommand;
            } else if (isVertexFillet2D) {
                PullVertexFilletHandle vHandle = handle as PullVertexFilletHandle;
                if (vHandle != null)
                    radius = vHandle.StartRadius;
                // The 2D vertex fillet gets the absolute target radius, so dragging past zero
                // gives a positive radius again.
                vertexFilletCommand.Update(Math.Abs(offset+radius));
                return vertexFilletCommand;
            } else if(this.SelectionCache.IsUnfoldedSheetMetalPart) {
                // Unfolded sheet metal parts use their own command, which also receives the
                // absolute target radius.
                unfoldedSheetMetalFilletCommand.Update(Math.Abs(offset+radius));
                return unfoldedSheetMetalFilletCommand;
            } else {
                // The constant fillet gets the absolute start radius and target radius. For
                // example, start 3 and offset −5 give Update(3, 2), since |−5 + 3| = 2.
                filletCommand.Update(Math.Abs(radius),Math.Abs(offset+radius));
                filletCommand.ForceNewSurface = isForceNewSurface;
                return filletCommand;
            }
        }

        /// <summary>
        /// Wraps the single offset in an array and ignores pullResults.
        /// </summary>
        public override OblaLio.Commands.ICommand Pull(IInteractionHandler handle, double offset, OblaLio.Commands.PullResults pullResults) {
            return Pull(handle,new double[] { offset });
        }

        /// <summary>
        /// Applies a drag of a MoveFilletPointHandle, which slides a point along the fillet, to the
        /// variable fillet command. It returns false when no live fillet face is selected or its
        /// master is not a fillet face. One path edits a single point list directly. Otherwise the
        /// points are rebuilt from every move handle, and the method returns true.
        /// </summary>
        private bool UpdateVariableFilletCommand(MoveFilletPointHandle moveHandle, double percentage) {
            if(moveHandle == null)
                return false;
            OblaLio.INominalFace handleFace = ToolHelper.GetFirstFilletFace(SelectionCache.SelectionOrPreselection);
            if(handleFace == null || handleFace.IsDeleted)
                return false;
            OblaLio.INominalFace sketchFace = Occurrence.GetMaster(handleFace);
            OblaLio.Modeler.FilletFace filletFace;
            if(!OblaLio.Modeler.FilletFace.GetFilletFace(sketchFace.ModelerFace,out filletFace))
                return false;
            OblaLio.Geometry.Matrix transform = TransformOcc.GetTransformFromMaster(handleFace.GetParent<IPart>());
            OblaLio.Geometry.SurfaceType surfaceType = ((OblaLio.Geometry.IHasSurface)handleFace.ModelerFace).SurfaceType;
            // Holding Ctrl means the drag inserts a new point instead of moving the existing one.
            bool negative = ModifierKeyHelper.IsPressed(Keys.Control);
            bool handleJustDragged = moveHandle.IsJustDragged && variableFilletCommand.IsAddControl;
            // Because && binds tighter than ||, torus and cone surfaces always take the direct
            // path, even with Ctrl held. Other surfaces take it only for end handles or a
            // just-dragged added point, and only without Ctrl.
            if((moveHandle.IsEnd || handleJustDragged) && !negative || surfaceType == Geometry.SurfaceType.Torus || surfaceType == Geometry.SurfaceType.Cone) {
                List<OblaLio.Modeler.IFilletPoint> filletPoints = new List<Modeler.IFilletPoint>();
                ICollection<OblaLio.Modeler.FilletPoint> solverFilletPoints;
                // The direct path starts from the solver's point list. For a constant face it
                // falls back to the two track end points at proportions 0 and 1 with the face
                // radius. Any other face gives false.
                if(Fillet3DHelper.GetFilletPoints(sketchFace,out solverFilletPoints))
                    filletPoints.AddRange(Collections.Walk.Filter<OblaLio.Modeler.IFilletPoint>(solverFilletPoints));
                else if(filletFace.IsConstant) {
                    Point3D p1, p2;
                    Fillet3DHelper.GetEndPoints(sketchFace,this.track,out p1,out p2);
                    filletPoints.Add(new OblaLio.Modeler.FilletPoint(p1,0,filletFace.Radius));
                    filletPoints.Add(new OblaLio.Modeler.FilletPoint(p2,1,filletFace.Radius));
                } else
                    return false;
                OblaLio.Geometry.Point3D modelPt;
                // When the handle is not being dragged, or its value is being typed, the new
                // position is the track point at the given value, which here is the offset Pull
                // received. During a drag, the handle's transformed location is projected back
                // onto its track instead. Either way the result ends up in master space.
                if(!moveHandle.IsDragging||moveHandle.IsEditing) {
                    modelPt = transform.Inverse*moveHandle.Track.EvalProportion(percentage).Point;
                    moveHandle.UpdateTrackingId(percentage);
                } else {
                    modelPt = (moveHandle.Transformation)*moveHandle.Location;
                    modelPt = moveHandle.ProjectPoint(modelPt);
                    modelPt = transform.Inverse*modelPt;
                }
                double radius, proportion;
                // The face gives both the radius and the proportion at the new point; failure to
                // get them cancels the update.
                if(!filletFace.TryGetRadiusAtMid(modelPt,out radius,out proportion))
                    return false;
                // An end handle appends its new point to the existing list, and the old end points
                // are kept.
                if(moveHandle.IsEnd) {
                    filletPoints.Add(new OblaLio.Modeler.FilletPoint(modelPt,proportion,radius));
                    variableFilletCommand.Update(sketchFace,filletPoints);
                    return true;
                } else if(!negative) {
                    for(int i = 0; i<filletPoints.Count; i++) {
                        if(moveHandle.Proportion == filletPoints[i].Proportion) {
                            filletPoints[i] = new OblaLio.Modeler.FilletPoint(modelPt,proportion,radius);
                            variableFilletCommand.Update(sketchFace,filletPoints);
                            return true;
                        }
                    }
                } else {
                    // With Ctrl, only reachable on torus or cone faces, the point is added with
                    // the handle's stored radius instead of the face's radius.
                    filletPoints.Add(new OblaLio.Modeler.FilletPoint(modelPt,proportion,moveHandle.Radius));
                    variableFilletCommand.Update(sketchFace,filletPoints);
                    return true;
                }
            }
            // Rebuild path: one fillet point is made from each MoveFilletPointHandle, with
            // proportions recomputed against the stored track.
            Collections.IMultiValueDictionary<OblaLio.INominalFace,OblaLio.Modeler.FilletPoint> filletPoints2 = new Collections.MultiValueDictionary<OblaLio.INominalFace,OblaLio.Modeler.FilletPoint>();
            foreach(IInteractionHandler handle in Handles) {
                MoveFilletPointHandle mHandle = handle as MoveFilletPointHandle;
                if(mHandle != null) {
                    double mHandleRadius = mHandle.Radius;
                    if(mHandleRadius == 0) {
                        // A zero radius is looked up. End handles snap to proportion 0 when
                        // |proportion| is at most 0.2 and to 1 otherwise, so 0.15 gives 0 and 0.8
                        // gives 1. Inner handles keep their own proportion. The start-of-pull
                        // snapshot is used first.
                        double pt = mHandle.IsEnd ? (Math.Abs(mHandle.Proportion)<=0.2 ? 0 : 1) : mHandle.Proportion;
                        ICollection<OblaLio.Modeler.FilletPoint> filletPoints;
                        if(nomFaceToFilletPoints.TryGetValue(sketchFace,out filletPoints))
                            mHandleRadius = GetRadius(sketchFace,filletPoints,mHandle.Location,pt);
                        else
                            mHandleRadius = GetRadius(sketchFace,mHandle.Location,pt);
                    }
                    Point3D mHandleLoc2 = mHandle.Location;
                    // The moved handle, and any handle at exactly its proportion, take the new
                    // location instead of their stored one.
                    if(Object.ReferenceEquals(mHandle,moveHandle) || mHandle.Proportion==moveHandle.Proportion) {
                        if(!moveHandle.IsDragging||moveHandle.IsEditing)
                            mHandleLoc2 = moveHandle.Track.EvalProportion(percentage).Point;
                        else {
                            mHandleLoc2 = moveHandle.Transformation*moveHandle.Location;
                            mHandleLoc2 = moveHandle.ProjectPoint(mHandleLoc2);
                        }

                        // With Ctrl, the moved handle's original location is kept as an extra
                        // point, so the drag adds a point and keeps the old one.
                        if(negative && Object.ReferenceEquals(mHandle,moveHandle)) {
                            Point3D mPnt = transform.Inverse*moveHandle.Location;
                            double mPntProportion = this.track.Interval.GetProportion(this.track.ProjectPoint(mPnt).Param);
                            filletPoints2.Add(sketchFace,new OblaLio.Modeler.FilletPoint(mPnt,mPntProportion,mHandleRadius));
                        }
                    }
                    // Locations are moved into master space before projection, because the track
                    // and the fillet points are in master coordinates.
                    mHandleLoc2 = transform.Inverse*mHandleLoc2;
                    double mHandleProportion = this.track.Interval.GetProportion(this.track.ProjectPoint(mHandleLoc2).Param);
                    filletPoints2.Add(sketchFace,new OblaLio.Modeler.FilletPoint(mHandleLoc2,mHandleProportion,mHandleRadius));
                }
            }
            variableFilletCommand.Update(filletPoints2,true);
            return true;
        }

        /// <summary>
        /// Applies a drag of a PullFilletPointHandle, which changes the radius at one point, to the
        /// variable fillet command. Each point handle becomes a fillet point in master space. When
        /// an end is dragged, its radius is also passed to one smooth neighbouring fillet face.
        /// Returns false only when the handle or the fillet face is missing, and true otherwise.
        /// </summary>
        private bool UpdateVariableFilletCommand(PullFilletPointHandle pointHandle, double offset) {
            if(pointHandle == null)
                return false;
            OblaLio.INominalFace handleFace = ToolHelper.GetFirstFilletFace(SelectionCache.SelectionOrPreselection);
            if(handleFace == null || handleFace.IsDeleted)
                return false;
            OblaLio.INominalFace sketchFace = Occurrence.GetMaster(handleFace);
            OblaLio.Modeler.FilletFace filletFace;
            if(!OblaLio.Modeler.FilletFace.GetFilletFace(sketchFace.ModelerFace,out filletFace))
                return false;
            OblaLio.Geometry.Matrix transform = TransformOcc.GetTransformFromMaster(handleFace.GetParent<IPart>());
            Collections.IMultiValueDictionary<OblaLio.INominalFace,OblaLio.Modeler.FilletPoint> filletPoints = new Collections.MultiValueDictionary<OblaLio.INominalFace,OblaLio.Modeler.FilletPoint>();
            // These record the dragged end's signed radius and location and the other end's
            // location. They are the inputs for adjusting the neighbour face below.
            double offsetRadiusSign = 0;
            Point3D offsetLocation = Point3D.Origin;
            Point3D otherEndLocation = Point3D.Origin;
            foreach(IInteractionHandler handle in Handles) {
                PullFilletPointHandle pHandle = handle as PullFilletPointHandle;
                if(pHandle != null) {
                    // sketchFace just has one point being dragged, create the other points
                    Point3D filletEndLocation = transform.Inverse*pHandle.Location;
                    double percentage = 0;
                    if(!Object.ReferenceEquals(pHandle,pointHandle) && pHandle.IsEnd)
                        otherEndLocation = filletEndLocation;
                    double filletEndRadius = pHandle.Radius;
                    if(Object.ReferenceEquals(pHandle,pointHandle)) {
                        // The dragged handle's radius is the offset, negated on concave faces, so
                        // offset 2 on a concave face becomes −2.
                        filletEndRadius = filletFace.IsConcave ? -offset : offset;
                        if(pointHandle.IsEnd) {
                            offsetRadiusSign = filletEndRadius;
                            offsetLocation = filletEndLocation;
                        }
                    } else if(filletEndRadius == 0 && !pHandle.IsEnd) {
                        percentage = pHandle.Proportion;
                        filletEndRadius = GetRadius(sketchFace,pHandle.Location,percentage);
                    }
                    // The proportion is recomputed from the projection onto the track, replacing
                    // the value used for the radius look-up.
                    percentage = this.track.Interval.GetProportion(this.track.ProjectPoint(filletEndLocation).Param);
                    filletPoints.Add(sketchFace,new OblaLio.Modeler.FilletPoint(filletEndLocation,percentage,filletEndRadius));
                }
            }
            // Runs at most once, because every path through the body ends in break. The while acts
            // as a block that can be left early.
            while(pointHandle.IsEnd) {
                // sketchFace may need neighboring fillet faces to be updated
                OblaLio.Modeler.ITopology topology1;
                OblaLio.Modeler.ITopology topology2;
                // AdjustEndPoints may move both locations and reports the topology at each end.
                // Only when the first one is an edge can a neighbour fillet be updated.
                Fillet3DHelper.AdjustEndPoints(sketchFace,ref offsetLocation,ref otherEndLocation,out topology1,out topology2);
                if(!(topology1 is OblaLio.Modeler.IEdge))
                    break;
                OblaLio.Modeler.IEdge edge = topology1 as OblaLio.Modeler.IEdge;
                // Seam edges and sharp edges stop the update; only smooth edges between blends
                // continue.
                if(edge.IsSeam || !edge.IsSmooth) // only handle blend-blend for now.
                    break;
                OblaLio.Modeler.IFace neighborFace = OblaLio.Modeler.EdgeHelper.GetNeighborFace(edge,sketchFace.ModelerFace);
                // The neighbour needs a design face and must itself be a fillet face, or nothing
                // more is changed.
                OblaLio.INominalFace neighborSketchFace = sketchFace.Parent.Form.GetDesignFace(neighborFace);
                if(neighborSketchFace == null) // we're dragging the edge of a thin face
                    break;
                OblaLio.Modeler.FilletFace neighborFilletFace = null;
                if(!OblaLio.Modeler.FilletFace.GetFilletFace(neighborSketchFace.ModelerFace,out neighborFilletFace))
                    break;
                // need to find the pointList for the neighbor face, then the refPoint that is closer to the shared vertex and set it to this value.
                ITrimmedCurve curve = Fillet3DHelper.GetFilletTrack(neighborSketchFace);
                Point3D cStart;
                Point3D cEnd;
                OblaLio.Modeler.ITopology nTop1;
                OblaLio.Modeler.ITopology nTop2;
                Fillet3DHelper.GetEndPoints(neighborSketchFace,curve,out cStart,out cEnd,out nTop1,out nTop2);
                // The neighbour's own end topology must be the same edge, so its matching end can
                // be identified.
                if(!Object.ReferenceEquals(topology1,nTop1) && !Object.ReferenceEquals(topology1,nTop2))
                    break;

                ICollection<OblaLio.Modeler.FilletPoint> neighborFilletPoints;
                // The point list is read from the neighbour; when it exists, its
                // min and max proportion points decide which neighbour end gets the dragged
                // radius, and the other points are copied as they are.
                if(Fillet3DHelper.GetFilletPoints(neighborSketchFace,out neighborFilletPoints)) {
                    // The neighbour's lowest and highest proportion points mark its start and end.
                    OblaLio.Modeler.FilletPoint p1 = null;
                    OblaLio.Modeler.FilletPoint p2 = null;
                    foreach(OblaLio.Modeler.FilletPoint test in neighborFilletPoints) {
                        if(p1 == null || p1.Proportion>test.Proportion)
                            p1 = test;
                        if(p2 == null || p2.Proportion<test.Proportion)
                            p2 = test;
                    }

                    // The point at the shared end is replaced by the neighbour's track end at
                    // proportion 0 or 1 with the dragged radius. All other points are copied
                    // unchanged.
                    foreach(OblaLio.Modeler.FilletPoint nfp in neighborFilletPoints) {
                        if(Object.ReferenceEquals(topology1,nTop1) && Object.ReferenceEquals(nfp,p1)) {
                            filletPoints.Add(neighborSketchFace,new OblaLio.Modeler.FilletPoint(cStart,0,offsetRadiusSign));
                        } else if(Object.ReferenceEquals(topology1,nTop2) && Object.ReferenceEquals(nfp,p2)) {
                            filletPoints.Add(neighborSketchFace,new OblaLio.Modeler.FilletPoint(cEnd,1,offsetRadiusSign));
                        } else
                            filletPoints.Add(neighborSketchFace,new OblaLio.Modeler.FilletPoint(nfp.RefPoint,nfp.Proportion,nfp.SignedRadius));
                    }
                    break;
                } else {
                    // constant case changing values at endpoints. pointHandle values only.
                    if(Object.ReferenceEquals(topology1,nTop1)) {
                        // A constant neighbour becomes two points: the dragged radius at the
                        // shared end and its own signed radius at the far end.
                        filletPoints.Add(neighborSketchFace,new OblaLio.Modeler.FilletPoint(cStart,0,offsetRadiusSign));
                        filletPoints.Add(neighborSketchFace,new OblaLio.Modeler.FilletPoint(cEnd,1,neighborFilletFace.SignedRadius));
                    } else { // topology is the end point.
                        filletPoints.Add(neighborSketchFace,new OblaLio.Modeler.FilletPoint(cStart,0,neighborFilletFace.SignedRadius));
                        filletPoints.Add(neighborSketchFace,new OblaLio.Modeler.FilletPoint(cEnd,1,offsetRadiusSign));
                    }
                    break;
                }
            }
            // One update carries the points for this face and any neighbour together.
            variableFilletCommand.Update(filletPoints,true);
            return true;
        }

        /// <summary>
        /// Works out the two chamfer setbacks for the handle kind and updates the shared chamfer
        /// command. A setback handle drives one side, optionally deriving the other from its angle.
        /// A fillet handle whose sender name contains "Setback" fills both sides from the handles
        /// or offsets. Any other handle gives explicit distances, a normal-offset conversion, or a
        /// symmetric distance with extent stops added.
        /// </summary>
        private OblaLio.Commands.ICommand GetChamferCommand(IInteractionHandler handle, params double[] offsets) {
            PullFilletHandle fFilletHandle = handle as PullFilletHandle;
            PullChamferSetbackEdgeHandle csHandle = handle as PullChamferSetbackEdgeHandle;
            double offset = offsets[0];
            bool isDragging = fFilletHandle != null && fFilletHandle.IsDragging;
            // A setback handle drives only its own side; the other side stays 0 unless the angle
            // rule below sets it.
            if(csHandle != null) {
                isDragging = csHandle.IsDragging;
                double leftSetback = 0, rightSetback = 0;
                if(csHandle.IsOnLeftSetbackEdge)
                    leftSetback = offset;
                else
                    rightSetback = offset;
                // When the LegacyBehavior check passes and an angle dimension exists, the other
                // side is derived as this side × tan(angle), and the drag flag is cleared. A 45°
                // angle with left setback 2 gives right 2. The step is skipped when cos(angle) is
                // zero, where tan is undefined.
                if(LegacyBehavior.IsCurrent(1.301) && csHandle.AngleDimension != null) {
                    isDragging = false;
                    double angle = csHandle.AngleDimension.Value;
                    if(!Geometry.Accuracy.AngleIsZero(Math.Cos(angle))) {
                        if(csHandle.IsOnLeftSetbackEdge)
                            rightSetback = leftSetback*Math.Tan(angle);
                        else
                            leftSetback = rightSetback*Math.Tan(angle);
                    }
                }
                chamferCommand.Update(leftSetback,rightSetback,isDragging);
            } else {
                if(fFilletHandle != null && fFilletHandle.SenderName!=null && fFilletHandle.SenderName.Contains("Setback")) {
                    double leftSetback = 0, rightSetback = 0;
                    var chamferSetBackHandles = Collections.ListHelper.Filter<IInteractionHandler,PullChamferSetbackEdgeHandle>(Handles);
                    // While dragging with exactly two setback handles, the opposite side keeps its
                    // current setback and the dragged side takes the offset.
                    if(isDragging && chamferSetBackHandles.Count==2) {
                        PullChamferSetbackEdgeHandle leftSetbackHandle, rightSetbackHandle;
                        if(chamferSetBackHandles[0].IsOnLeftSetbackEdge) {
                            leftSetbackHandle = chamferSetBackHandles[0];
                            rightSetbackHandle = chamferSetBackHandles[1];
                        } else {
                            leftSetbackHandle = chamferSetBackHandles[1];
                            rightSetbackHandle = chamferSetBackHandles[0];
                        }

                        double oppSetback = 0.0;
                        // A sender name containing "Left" means the right handle is the opposite
                        // one, and any other name means the left handle is.
                        PullChamferSetbackEdgeHandle oppSetbackHandle = fFilletHandle.SenderName.Contains("Left") ? rightSetbackHandle : leftSetbackHandle;
                        var handleUIDimensions = oppSetbackHandle.HandleUIDimensions;
                        // The opposite setback is its dimension value minus its ThisSetback: a
                        // dimension of 5 with ThisSetback 2 gives 3. It stays 0 unless the handle
                        // has exactly one dimension.
                        if(handleUIDimensions.Count == 1) {
                            double distance = handleUIDimensions[0].Value;
                            double setback = oppSetbackHandle.ThisSetback;
                            oppSetback = distance - setback;
                        }

                        if(oppSetbackHandle.IsOnLeftSetbackEdge) {
                            leftSetback = oppSetback;
                            rightSetback = offset;
                        } else {
                            leftSetback = offset;
                            rightSetback = oppSetback;
                        }
                    } else if(offsets.Length == 1) {
                        if(fFilletHandle.SenderName.Contains("Left")) {
                            leftSetback = offset;
                            rightSetback = 0.0;
                        } else {
                            rightSetback = offset;
                            leftSetback = 0.0;
                        }
                    } else if(offsets.Length == 2) {
                        leftSetback = offsets[0];
                        rightSetback = offsets[1];
                    }

                    chamferCommand.Update(leftSetback,rightSetback,isDragging);
                } else {
                    // Two explicit offsets set the left and right distances directly.
                    if(offsets.Length == 2)
                        chamferCommand.Update(offsets[0],offsets[1],isDragging);
                    else {
                        double leftSetback = 0;
                        double rightSetback = 0;
                        // The normal-offset conversion is attempted before the drag test, because
                        // && evaluates in order. Converted distances are used only while dragging;
                        // otherwise the symmetric path below runs.
                        if(LegacyBehavior.IsCurrent(1.301) && OblaLio.Chamfer3DHelper.TryGetChamferEdgeOffsetsAccordingToNormalOffset(fFilletHandle.HandleFace,offset,out leftSetback,out rightSetback) && isDragging)
                            chamferCommand.Update(leftSetback,rightSetback,isDragging);
                        else {
                            chamferCommand.Update(offset,isDragging);

                            // Add any external stops that were picked. We don't know what the edges will be until after the command has started (because of needing a transaction).
                            // So the Start function of the command must detect the edges.
                            chamferCommand.ReverseChamferStop = Tool.Options.ReverseChamferStop;

                            // make a list of the edges selected for this chamfer, so any end handle on the same edge can be ignored.
                            var selectedEdges = new Collections.Set<OblaLio.Modeler.IEdge>();
                            // Master modeler edges of the live selected edges. An extent handle
                            // whose vertex meets only these edges is not treated as hooked.
                            foreach(OblaLio.INominalEdge nomEdge in SelectionCache.SelectedOrPreselectedEdges) {
                                if(nomEdge.IsAlive())
                                    selectedEdges.Add(Occurrence.GetMaster(nomEdge).ModelerEdge);
                            }
                            // One apex offset from the chamfer options is shared by every stop
                            // added below.
                            double apexOffset = Tool.ChamferOptions.ApexOffsetInput.Value;
                            foreach(ChamferEdgeExtentHandle edX in this.edgeExtentHandles) {
                                if(edX != null && edX.SelectEdge.IsAlive() && Handles.Contains(edX)) {
                                    // A stop is considered only when the handle's track is not a
                                    // line, or when its location lies on that line.
                                    if(edX.Track.GetCurve<Geometry.ILine>() == null || edX.Track.ContainsPoint(edX.Location)) {
                                        // A moved handle counts as hooked. An unmoved one counts
                                        // when its vertex has an unselected edge longer than twice
                                        // the fit tolerance that coincides in form with the
                                        // handle's edge.
                                        bool alreadyHooked = edX.Modified;
                                        if(!alreadyHooked) {
                                            OblaLio.Modeler.IEdge mEdge = Occurrence.GetMaster(edX.SelectEdge).ModelerEdge;
                                            OblaLio.Modeler.IVertex vertex = edX.IsStart ? mEdge.Start : mEdge.End;
                                            if(vertex != null) {
                                                foreach(OblaLio.Modeler.IEdge edge in vertex.Edges) {
                                                    if(!selectedEdges.Contains(edge) && edge.Length>2*Geometry.Accuracy.FitTolerance && Geometry.GeometryComparisonHelper.CoincidentForms(mEdge,edge)) {
                                                        alreadyHooked = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        if(alreadyHooked) {
                                            // The stop records the end (start or end), the edge,
                                            // the location, the axis, the apex offset and whether
                                            // the far side is the left face.
                                            OblaLio.Modeler.IChamferStop stop = new OblaLio.Modeler.ChamferStop(edX.IsStart,edX.SelectEdge.ModelerEdge,edX.Location,
                                                edX.AxisDirection,apexOffset,edX.FaceType == ChamferEdgeExtentHandle.AxisFaceType.Left);
                                            chamferCommand.AddStop(edX.SelectEdge,stop);
                                            // On a closed edge, the other unmodified handle on the
                                            // same edge also gets a stop, built with this handle's
                                            // axis and side.
                                            if(edX.SelectEdge.ModelerEdge.Start == edX.SelectEdge.ModelerEdge.End) {
                                                // Can't just use EqualityComparer as this is not allowed for use with rendering handles.
                                                foreach(ChamferEdgeExtentHandle otherHandle in this.edgeExtentHandles) {
                                                    if(otherHandle != edX && otherHandle.SelectEdge == edX.SelectEdge && !otherHandle.Modified) {
                                                        stop = new OblaLio.Modeler.ChamferStop(otherHandle.IsStart,otherHandle.SelectEdge.ModelerEdge,otherHandle.Location,
                                                            edX.AxisDirection,apexOffset,edX.FaceType == ChamferEdgeExtentHandle.AxisFaceType.Left);
                                                        chamferCommand.AddStop(otherHandle.SelectEdge,stop);
                                                        break;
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
            return chamferCommand;
        }

        /// <summary>
        /// After the base completion, a finished internal round pull runs UpdateInternalRoundData
        /// for the round curve, if that curve is still the only selected item.
        /// </summary>
        public override void PullCompleted(IInteractionHandler handle) {
            base.PullCompleted(handle);
            if(isInternalFillet) {
                OblaLio.Sketch.ISketchCurve spaceTrimmedCurve;
                GetInternalFillet(out spaceTrimmedCurve);
                if(spaceTrimmedCurve != null)
                    Session.Current.ExecuteCommand(new OblaLio.Commands.UpdateInternalRoundData(Window,spaceTrimmedCurve));
            }
        }

        /// <summary>
        /// The target is not examined: every target is refused once the chamfer extents have been
        /// moved, and accepted otherwise.
        /// </summary>
        public bool IsValidTarget(IEvaluation target) {
            if(EdgeExtentHandlesModified)
                return false;
            return true;
        }

        /// <summary>
        /// Refuses the single selected edge and its faces, and the single selected face. Faces,
        /// edges and mesh points are otherwise accepted. Any other target is allowed only while a
        /// chamfer setback handle is active.
        /// </summary>
        public override bool IsValidPullUpToTarget(IEvaluation target) {
            // If a face is selected, don't allow pull to that face.
            OblaLio.INominalEdge nomEdge;
            if(Collections.CollectionHelper.TryGetSingleMember(SelectionCache.SelectedEdges,out nomEdge)) {
                if(target == nomEdge)
                    return false;
                if(target is OblaLio.INominalFace)
                    if(nomEdge.Faces.Contains((OblaLio.INominalFace)target))
                        return false;
            }
            OblaLio.INominalFace nomFace;
            if(Collections.CollectionHelper.TryGetSingleMember(SelectionCache.SelectedFaces,out nomFace))
                if(target == nomFace)
                    return false;
            if(target is OblaLio.INominalFace || target is OblaLio.INominalEdge || target is OblaLio.IMeshPoint)
                return true;

            if(Tool.ActiveHandle is PullChamferSetbackEdgeHandle)
                return true;

            return false;
        }

        /// <summary>
        /// Draws the extent line before the base handles. Its thickness scales with pixelSize, so
        /// it keeps a constant size on screen.
        /// </summary>
        public override bool Render(IGraphics graphics, double pixelSize, bool highLight) {
            // Render a thick line between the chamfer extend handles to make the extent as easy to see as possible. Always show it, even if prompted to select the target, so the user knows precisely what will happen.
            if(EdgeExtentHandlesModified) {
                // A cylinder six pixels thick between the two extent handles' drag locations, in
                // the body colour at alpha 180.
                graphics.DrawCylinder(edgeExtentHandles[0].DragLocation,edgeExtentHandles[1].DragLocation,pixelSize*6,Color.FromArgb(180,edgeExtentColor),DepthBuffer.Normal,true,false,true);
            }

            base.Render(graphics,pixelSize,highLight);
            return true;
        }

        /// <summary>
        /// Pulls the handle so its radius or setback matches a target. Returning true with a null
        /// command means the target was not used; the final result is true only when a command was
        /// produced. It finds a radius from the target edge, mesh point or face, or an offset
        /// straight from a setback handle. It then resets the commands, recomputes the mode flags
        /// and calls Pull.
        /// </summary>
        public override bool TryPullUpTo(IInteractionHandler handle, IEvaluation target, Commands.PullResults pullResults, out Commands.ICommand command) {
            command = null;
            if(this.Handles.Count == 0)
                return true;
            PullFilletHandle filletHandle = handle as PullFilletHandle;
            PullEntityEntityFilletHandle eeHandle = handle as PullEntityEntityFilletHandle;
            PullChamferSetbackEdgeHandle chamferHandle = handle as PullChamferSetbackEdgeHandle;
            if(filletHandle == null && eeHandle == null && chamferHandle == null)
                return true;
            double radius = 0.0;
            double? offset = null;
            OblaLio.INominalEdge edge = target as OblaLio.INominalEdge;
            OblaLio.INominalFace face = target as OblaLio.INominalFace;
            OblaLio.IMeshPoint meshPoint = target as OblaLio.IMeshPoint;
            // Edge, face and mesh point are replaced by their masters, so measurements happen in
            // master geometry.
            edge = Occurrence.GetMaster(edge);
            face = Occurrence.GetMaster(face);
            meshPoint = Occurrence.GetMaster(meshPoint);
            if(edge == null && face == null && chamferHandle == null && meshPoint == null)
                return true;
            // try edge or face.
            double h1 = 0.0;
            double h2 = 0.0;
            Geometry.ISurface targetSurface = null;
            if(chamferHandle != null) {
                // When the setback calculation succeeds without an offset, the offset becomes 0 so
                // a command is still built. When it fails, offset stays null and no command
                // results.
                if(TryPullChamferSetbackEdgeHandleUpTo(chamferHandle,target,pullResults,out offset) && !offset.HasValue)
                    offset = 0.0;
            } else if(edge != null) {
                // An edge target whose radius cannot be measured leaves the pull unchanged.
                if(!OblaLio.Modeler.EdgeHelper.TryMeasureRadius(edge.ModelerEdge,out radius))
                    return true;
            } else if(meshPoint is OblaLio.IMeshPoint) {
                Geometry.Point3D meshPointPt = meshPoint.HitPointCurve.StartPoint;
                OblaLio.INominalEdge selectedEdge = null;
                double dist = -1;
                // Picks the selected edge nearest to the mesh hit point by projected distance.
                // dist = −1 marks that no edge has been measured yet.
                foreach(OblaLio.INominalEdge nomEdge in this.SelectionCache.SelectedEdges) {
                    double measure = (nomEdge.ModelerEdge.ProjectPoint(meshPointPt).Point - meshPointPt).Magnitude;
                    if(dist == -1 || measure < dist) {
                        selectedEdge = nomEdge;
                        dist = measure;
                    }
                }
                Geometry.Direction normal = meshPoint.N0;
                bool chamfer = CheckChamferType();
                if(selectedEdge != null)
                    OblaLio.Modeler.DefaultModeler.Modeler.EstimateFilletRadius(selectedEdge.ModelerEdge,meshPointPt,normal,chamfer,out radius,out h1,out h2);
                else {
                    // but if we didn't have one selected from our target, try to fetch the nearest from our selectionCache, then error if nothing is found.
                    OblaLio.INominalFace nomFace = this.SelectionCache.FirstSelectedFace;
                    if(nomFace != null) {
                        Session.Current.ExecuteCommand("MeshEstimateFilletRadius",delegate () {
                            using(Transaction tr = new Transaction()) {
                                ReusableLabelTracker tracker = new ReusableLabelTracker(nomFace.Parent);
                                if(chamfer) {
                                    foreach(OblaLio.NominalChamferChain chain in OblaLio.Chamfer3DHelper.RemoveAdjacentChamfers(this.SelectionCache.SelectedFaces,FilletSearchHelper.DefaultAsIsChamfer,tracker)) {
                                        foreach(OblaLio.INominalEdge possibleEdge in chain.AllEdges) {
                                            double measure = (possibleEdge.ModelerEdge.ProjectPoint(meshPointPt).Point - meshPointPt).Magnitude;
                                            if(dist == -1 || measure < dist) {
                                                selectedEdge = possibleEdge;
                                                dist = measure;
                                            }
                                        }
                                    }
                                } else {
                                    foreach(OblaLio.NominalFilletChain chain in Fillet3DHelper.RemoveAdjacentFillets(this.SelectionCache.SelectedFaces,FilletSearchHelper.DefaultAsIsFillet,tracker,null)) {
                                        foreach(OblaLio.INominalEdge possibleEdge in chain.AllEdges) {
                                            double measure = (possibleEdge.ModelerEdge.ProjectPoint(meshPointPt).Point - meshPointPt).Magnitude;
                                            if(dist == -1 || measure < dist) {
                                                selectedEdge = possibleEdge;
                                                dist = measure;
                                            }
                                        }
                                    }
                                }
                                if(selectedEdge != null)
                                    OblaLio.Modeler.DefaultModeler.Modeler.EstimateFilletRadius(selectedEdge.ModelerEdge,meshPointPt,normal,chamfer,out radius,out h1,out h2);
                            }
                        });
                    }
                }
                // An estimate with zero radius and a missing height gives no usable size, so the
                // target is dropped.
                if(radius == 0 && (h1 == 0 || h2 == 0))
                    return true;
            } else // can't get an offset distance from target, revert to pull.
              {
                // The earlier checks make sure face is non-null here. Its surface supplies the
                // radius.
                targetSurface = face.ModelerFace.Surface;
                if(targetSurface == null)
                    return true;
                // try face
                Geometry.ICylinder cylinder = targetSurface as Geometry.ICylinder;
                // A cylinder gives its radius, a fillet face its fillet radius, and a chamfer face
                // its left setback. Other faces are refused for blend handles and give radius 0
                // for fillet handles.
                if(cylinder != null)
                    radius = cylinder.Radius;
                else if(Fillet3DHelper.IsFilletFace(face)) {
                    OblaLio.Modeler.FilletFace fFace;
                    Fillet3DHelper.GetFilletFace(face,out fFace);
                    radius = fFace.Radius;
                } else {
                    double leftSetback;
                    if(Chamfer3DHelper.GetLeftSetback(face,out leftSetback))
                        radius = leftSetback;
                    else if(eeHandle != null)
                        return true;
                }
            }
            // Commands are reset here because TryPullUpTo can run without StartPull. A blend
            // handle passes its supports and guide arc again.
            if(eeHandle != null) {
                OblaLio.Geometry.Arc arc = eeHandle.GuideCurve as OblaLio.Geometry.Arc;
                entityEntityFilletCommand.Reset(Window, SelectionCache.Selection, eeHandle.FirstSupport, eeHandle.SecondSupport, arc);
            } else if(filletHandle != null) {
                entityEntityFilletCommand.Reset(Window,SelectionCache.Selection);
            }
            filletCommand.Reset(Window,SelectionCache.SelectionOrPreselectionPoints);
            variableFilletCommand.Reset(Window,SelectionCache.SelectionOrPreselection);
            chamferCommand.Reset(Window,SelectionCache.SelectionOrPreselectionPoints);
            if(this.SelectionCache.IsUnfoldedSheetMetalPart)
                unfoldedSheetMetalFilletCommand.Reset(Window,SelectionCache.SelectionOrPreselection);
            // Flags are set as in StartPull, except that the face-face flag comes from the handle
            // type and the vertex flag is left unchanged.
            isCopyOffset = CheckCopyOffset(handle);
            isForceNewSurface = CheckForceNewSurface(handle,true);
            isVariableFillet = CheckFilletType();
            isChamfer = CheckChamferType();
            isInternalFillet = CheckInternalFillet();
            isFaceFaceFillet = eeHandle!=null;
            if(offset == null) {
                if(filletHandle!=null || eeHandle!=null) {
                    // The offset turns the start radius into the target radius: target 5 with
                    // start 3 gives 2, and Pull then returns |2 + 3| = 5. Blend handles use a
                    // start radius of 0.
                    double newStartRadius = filletHandle == null ? 0.0 : filletHandle.StartRadius;
                    offset = radius-newStartRadius;
                }
            }
            if(offset.HasValue) {
                // A zero offset goes on only when the mesh estimate gave both heights; otherwise
                // there is nothing to change.
                if(OblaLio.Geometry.Accuracy.LengthIsZero(offset.Value)) {
                    if(h1 == 0 || h2 == 0)
                        return true;
                }
                command = this.Pull(handle,offset.Value,null);
                // Hack for fillets which have parameterized chamfer stops (see CAD-4285)
                if(command == chamferCommand && filletHandle != null) {
                    var chamferInfo = Chamfer3DHelper.GetChamferInfo(face);
                    if(chamferInfo != null && !chamferInfo.IsSetbackSymmetric) {
                        chamferCommand.UpdateDistances(chamferInfo.EffectiveLeftSetback,chamferInfo.EffectiveRightSetback,null);
                    } else if(h1 != 0 && h2 != 0) {
                        chamferCommand.UpdateDistances(h1,h2,null);
                    }
                }
            }
            return command != null;
        }

        /// <summary>
        /// Finds how far the setback handle must move along its line (handle location plus
        /// direction) to reach the target, as a line parameter. It tries in turn a target point, a
        /// bounding-box fallback for edges, segment curve intersections, a target plane, parallel
        /// or concentric edges on a planar tangent face, and finally surface intersection. Some
        /// edge cases return true with offset still null.
        /// </summary>
        public bool TryPullChamferSetbackEdgeHandleUpTo(PullChamferSetbackEdgeHandle setbackHandle, IEvaluation target, Commands.PullResults pullResults, out double? offset) {
            offset = null;
            OblaLio.INominalEdge handleEdge = Occurrence.GetMaster(setbackHandle.Edge);
            OblaLio.INominalFace tangentFace = Occurrence.GetMaster(setbackHandle.Info.TangentFace);
            OblaLio.INominalEdge edge = target as OblaLio.INominalEdge;
            // The face on the handle edge that is not the tangent face. Its plane is used when the
            // target's box misses the setback line.
            OblaLio.INominalFace noTangentFace = Collections.CollectionHelper.GetFirstMember<OblaLio.INominalFace>(Collections.Walk.Filter<OblaLio.INominalFace>(handleEdge.Faces,
                    delegate(OblaLio.INominalFace f) {
                        if(Object.ReferenceEquals(f,tangentFace))
                            return false;
                        return true;
                    }));
            OblaLio.Geometry.ILine setbackLine = new OblaLio.Geometry.Line(setbackHandle.Location,setbackHandle.Direction);
            OblaLio.Geometry.ICurve edgeCurve = handleEdge.ModelerEdge.Curve;
            OblaLio.Geometry.ILine edgeLine = edgeCurve as OblaLio.Geometry.ILine;
            OblaLio.Geometry.ICircle edgeCircle = edgeCurve as OblaLio.Geometry.ICircle;

            // A target that resolves to a point gives the parameter of its projection onto the
            // setback line.
            OblaLio.Geometry.Point3D? targetPoint = OblaLio.PlaneFactory.GetPointFromObject(target);
            if(targetPoint.HasValue) {
                offset = setbackLine.ProjectPoint(targetPoint.Value).Param;
                return true;
            }
            OblaLio.Geometry.ITrimmedCurve setbackLineRestricted = null;
            OblaLio.Geometry.IBounded bounded = target as OblaLio.Geometry.IBounded;
            if(bounded != null) {
                double iMin;
                double iMax;
                OblaLio.Geometry.Box box = bounded.GetBoundingBox(Geometry.Matrix.Identity);
                // The setback line is cut to the stretch inside the target's bounding box. The
                // later curve and surface intersections search only that stretch.
                if(box.Intersect(setbackLine,out iMin,out iMax))
                    setbackLineRestricted = new OblaLio.Geometry.TrimmedCurve(setbackLine,new Geometry.Interval(iMin,iMax));
                else {
                    // When the box misses the line but meets the non-tangent face's plane, an edge
                    // target is intersected with the tangent plane. The parameter of that point is
                    // the offset.
                    OblaLio.Geometry.IPlane tgtPlane = noTangentFace.GetGeometry<OblaLio.Geometry.IPlane>();
                    if(tgtPlane != null && box.IntersectsPlane(tgtPlane)) {
                        OblaLio.Geometry.IPlane tanPlane = tangentFace.GetGeometry<OblaLio.Geometry.IPlane>();
                        // tangent face is not large enough to cover the range to target, scale the offset to match the target's depth.
                        if(edge != null) {
                            OblaLio.Geometry.Point3D intersectPnt;
                            OblaLio.Geometry.ILine edgeLn = edge.ModelerEdge.Curve as OblaLio.Geometry.ILine;
                            tanPlane.TryGetPointInPlane(edgeLn,out intersectPnt);
                            offset = setbackLine.ProjectPoint(intersectPnt).Param;
                            return true;
                        }
                    }
                }
            }
            OblaLio.Geometry.IPlane plane = OblaLio.PlaneFactory.GetCenteredPlaneFromObject(target);
            OblaLio.ISegment segment = target as OblaLio.ISegment;
            OblaLio.Geometry.ITrimmedCurve trimmedCurve;
            if(plane == null && segment != null && segment.TryGetTrimmedCurve(out trimmedCurve)) {
                if(setbackLineRestricted != null) {
                    // Among the curve intersections, the one with the smallest absolute parameter
                    // wins, meaning the one closest to the handle.
                    foreach(OblaLio.Geometry.ICurveCurveIntPoint ccip in OblaLio.Geometry.TrimHelper.IntersectCurves(setbackLineRestricted,trimmedCurve)) {
                        if(!offset.HasValue || Math.Abs(offset.Value)>Math.Abs(ccip.First.Param))
                            offset = ccip.First.Param;
                    }
                    if(offset.HasValue)
                        return true;
                }
                // A planar segment with no intersection supplies its plane for the plane
                // intersection step below.
                OblaLio.Geometry.TrimmedCurve.IsPlanarTrimmedCurve(trimmedCurve,out plane);
            }
            if(plane != null) {
                // A plane target gives the parameter where the setback line crosses it; a null
                // result falls through to the edge checks.
                OblaLio.Geometry.ICurveEvaluation ce = OblaLio.Geometry.Plane.IntersectPlaneAndLine(plane,setbackLine);
                if(ce != null) {
                    offset = ce.Param;
                    return true;
                }
            }
            if(edge != null) {
                // Only handle edge targets if edge belongs to the face on which setback face is created,
                // otherwise we might end up in an infinite loop.
                if(!tangentFace.Edges.Contains(edge) || tangentFace.ModelerFace.SurfaceType!=Geometry.SurfaceType.Plane)
                    return true;

                OblaLio.Geometry.ICurve trimmedEdge = edge.ModelerEdge.Curve;
                OblaLio.Geometry.ILine trimmedLine = trimmedEdge as OblaLio.Geometry.ILine;
                OblaLio.Geometry.ICircle trimmedCircle = trimmedEdge as OblaLio.Geometry.ICircle;
                // Parallel straight edges give the distance from the handle edge's origin to the
                // target line. Coaxial circles with the same centre give the radius difference, so
                // radii 10 and 7 give 3.
                if(edgeLine != null && trimmedLine != null) {
                    if(edgeLine.Direction.IsParallelTo(trimmedLine.Direction))
                        offset = edgeLine.Origin.GetDistanceToLine(trimmedLine);
                } else if(edgeCircle != null && trimmedCircle != null) {
                    if(edgeCircle.Origin == trimmedCircle.Origin) {
                        if(edgeCircle.Direction.IsParallelTo(trimmedCircle.Direction))
                            offset = Math.Abs(edgeCircle.Radius-trimmedCircle.Radius);
                    }
                }
                // An edge that fits neither case ends the search with no offset.
                if(!offset.HasValue)
                    return true;
            }
            // target is a face
            OblaLio.INominalFace face = target as OblaLio.INominalFace;
            OblaLio.IGeometric geom = target as OblaLio.IGeometric;
            // Face and surface targets are intersected with the cut setback line. For a bare
            // surface, a temporary sheet body is built and disposed of afterwards.
            if(geom != null && setbackLineRestricted != null) {
                OblaLio.Geometry.ISurface targetSurface = geom.GetGeometry<OblaLio.Geometry.ISurface>();
                if(targetSurface != null && setbackLineRestricted != null) {
                    OblaLio.Geometry.ITrimmedSurface tSurface = null;
                    OblaLio.Modeler.ISolidBody tmpBody = null;
                    if(face != null)
                        tSurface = face.ModelerFace;
                    else {
                        tmpBody = OblaLio.Modeler.DefaultModeler.Modeler.CreateModel().CreateSheet(targetSurface);
                        if(tmpBody != null && tmpBody.Faces.Count > 0)
                            tSurface = Collections.CollectionHelper.GetFirstMember(tmpBody.Faces);
                    }
                    if(tSurface != null) {
                        // scale the offset to extend to the target (basically a projection)
                        foreach(OblaLio.Geometry.ISurfaceCurveIntPoint intPnt in tSurface.IntersectCurve(setbackLineRestricted)) {
                            // The closest intersection is kept, and its parameter on the line is
                            // the second part of the intersection point.
                            if(!offset.HasValue || Math.Abs(offset.Value)>Math.Abs(intPnt.Second.Param))
                                offset = intPnt.Second.Param;
                        }
                    }
                    if(tmpBody != null)
                        tmpBody.Dispose();
                }
            }
            return offset.HasValue;
        }

        /// <summary>
        /// Handles[0] is the first handle SetupHandles added, usually the PullFilletHandle.
        /// </summary>
        public override IInteractionHandler SelectedHandle {
            get {
              // This is so the command inherits the handle properties, in particular IsChamfer. Taking the parent means the user can click through again and change the handle edit values.
              if (Handles.Count == 0)
                return null;
              return Handles[0];
            }
        }

        /// <summary>
        /// In chamfer mode it shows "modify" with the chamfer-face count, or "create" with the edge
        /// count. Otherwise it does the same with fillet faces, using the chamfer create text when
        /// the pull mode is ChamferEdge. Singular and plural text is chosen by whether the count is
        /// 1.
        /// </summary>
        public override string Text {
            get {
                var numFilletEdges = SelectionCache.SelectedOrPreselectedEdges.Count;
                if(isChamfer) {
                    if(SelectionCache.SelectedChamferFaces.Count > 0)
                        return string.Format((SelectionCache.SelectedChamferFaces.Count == 1) ? Properties.Resources.PullActionModifyChamfer : Properties.Resources.PullActionModifyChamfers,SelectionCache.SelectedChamferFaces.Count);
                    else
                        return string.Format(numFilletEdges == 1 ? Properties.Resources.PullActionCreateChamfer : Properties.Resources.PullActionCreateChamfers,numFilletEdges);
                } else {
                    if(SelectionCache.SelectedFilletFaces.Count > 0)
                        return string.Format((SelectionCache.SelectedFilletFaces.Count == 1) ? Properties.Resources.PullActionModifyFillet : Properties.Resources.PullActionModifyFillets,SelectionCache.SelectedFilletFaces.Count);
                    else if(Tool!=null && Tool.Options.PullMode == PullMode.ChamferEdge)
                        return string.Format(numFilletEdges == 1 ? Properties.Resources.PullActionCreateChamfer : Properties.Resources.PullActionCreateChamfers,numFilletEdges);
                    else
                        return string.Format(numFilletEdges == 1 ? Properties.Resources.PullActionCreateFillet : Properties.Resources.PullActionCreateFillets,numFilletEdges);
                }
            }
        }

        /// <summary>
        /// Always Fillet, for chamfers, blends and variable fillets too.
        /// </summary>
        public override PullAction Action {
            get {
                return PullAction.Fillet;
            }
        }

        public bool IsCopyOffset {
            get { return isCopyOffset; }
        }

        public bool EditFocusedHandleFirst {
            get { return editFocusedHandleFirst; }
            set { editFocusedHandleFirst = value; }
        }

        /// <summary>
        /// In chamfer mode, any selected face or edge makes preselection ignored; otherwise the
        /// base class decides.
        /// </summary>
        public override bool IgnorePreselection {
            get {
                if(isChamfer && SelectionCache.SelectedFaces.Count > 0)
                    return true;
                else if(isChamfer && SelectionCache.SelectedEdges.Count > 0)
                    return true;
                return base.IgnorePreselection;
            }
        }

        /// <summary>
        /// Only in a design context with a fillet face selected. A face that is not really variable
        /// gets the edit-as-variable item at the top of the menu.
        /// </summary>
        void OblaLio.IContextMenu.MenuOpening(MenuEventArgs e) {
            if(!(CurrentContext is IDesignContext))
                return;
            int sortIndex = 0;
            OblaLio.INominalFace face = ToolHelper.GetFirstFilletFace(SelectionCache.SelectionOrPreselection);
            if(face == null)
                return;

            if(!IsVariable(face)) {
                e.InsertMenuItem(sortIndex++,"EditAsVariableRadiusFillet");
            }
        }

        /// <summary>
        /// True only for a PullFilletHandle with Ctrl held or the NewSurface extrude type, at least
        /// one face and no edges selected. Every selected item must also be a face, and at least
        /// one must be undeleted. Two faces with one deleted give true; a face plus a curve gives
        /// false.
        /// </summary>
        private bool CheckCopyOffset(IInteractionHandler handle) {
            PullTool pt = Tool;
            bool forceNewSurface = pt != null && pt.Options.ExtrudeType == OblaLio.Commands.ExtrudeType.NewSurface;
            if(!(handle is PullFilletHandle) || ((!ModifierKeyHelper.IsPressed(Keys.Control) && !forceNewSurface) || SelectionCache.SelectedOrPreselectedFaces.Count == 0 || SelectionCache.SelectedOrPreselectedEdges.Count > 0))
                return false;
            int numNonDeletedFaces = 0;
            foreach(OblaLio.IEvaluation ev in SelectionCache.SelectionOrPreselection) {
                OblaLio.INominalFace face = ev as OblaLio.INominalFace;
                if(face == null)
                    return false;
                if(!face.IsDeleted)
                    ++numNonDeletedFaces;
            }
            return numNonDeletedFaces > 0;
        }

        private bool CheckForceNewSurface(IInteractionHandler handle, bool checkEdges) {
            PullTool pt = Tool;
            // By && precedence this reads (NewSurface extrude type) || Ctrl, so Ctrl forces a new
            // surface even without a tool.
            bool forceNewSurface = pt != null && pt.Options.ExtrudeType == OblaLio.Commands.ExtrudeType.NewSurface || ModifierKeyHelper.IsPressed(Keys.Control);
            // The flag is returned unchanged when it is off, when edges are not checked, or for
            // setback handles. Otherwise it also needs a PullFilletHandle and at least one live
            // selected edge.
            if(!forceNewSurface || !checkEdges || handle is PullChamferSetbackEdgeHandle)
                return forceNewSurface;
            if(!(handle is PullFilletHandle))
                return false;
            int numNonDeletedEdges = 0;
            foreach(OblaLio.IEvaluation ev in SelectionCache.SelectedOrPreselectedEdges) {
                if(ev is OblaLio.INominalEdge && !ev.IsDeleted)
                    ++numNonDeletedEdges;
            }
            return numNonDeletedEdges > 0;
        }

        /// <summary>
        /// Variable mode applies when edit-as-variable is checked with no edges selected, or when
        /// the helper finds the selection is a variable fillet.
        /// </summary>
        private bool CheckFilletType() {
            return (Tool.EditAsVariableCommandChecked && this.SelectionCache.SelectedOrPreselectedEdges.Count == 0) || PullToolHelper.CheckFilletType(this.SelectionCache.SelectionOrPreselection);
        }

        private bool CheckInternalFillet() {
            OblaLio.Sketch.ISketchCurve curve;
            return GetInternalFillet(out curve);
        }

        /// <summary>
        /// The curve is found only when exactly one item is selected and it is a registered
        /// internal round curve; otherwise curve is null and the result is false.
        /// </summary>
        private bool GetInternalFillet(out OblaLio.Sketch.ISketchCurve curve) {
            curve = null;
            if(SelectionCache.SelectionOrPreselection.Count == 1 && Window.InternalRound.RoundSketchCurves.Count > 0) {
                OblaLio.Sketch.ISketchCurve sCurve = Collections.CollectionHelper.GetFirstMember(SelectionCache.SelectionOrPreselection) as OblaLio.Sketch.ISketchCurve;
                if(sCurve != null && Window.InternalRound.RoundSketchCurves.Contains(sCurve))
                    curve = sCurve;
            }
            return curve != null;
        }

        /// <summary>
        /// Edges only: every edge must be a chamfer edge and the pull mode must be ChamferEdge.
        /// Faces only: every face must be a chamfer face. A mix of edges and faces, or an empty
        /// selection, is never a chamfer.
        /// </summary>
        private bool CheckChamferType() {
            // See if edges are selected and all edges are chamfer edges or chamfer faces are selected and the present face is a chamfer face also
            if(SelectionCache.SelectedOrPreselectedEdges.Count > 0 && (SelectionCache.SelectedOrPreselectedFaces.Count == 0)) {
                foreach(OblaLio.INominalEdge nomEdge in SelectionCache.SelectedOrPreselectedEdges) {
                    if(!OblaLio.Chamfer3DHelper.IsChamferEdge(nomEdge))
                        return false;
                }
                if(Tool.Options.PullMode == PullMode.ChamferEdge) return true;
            } else if(SelectionCache.SelectedOrPreselectedEdges.Count == 0 && SelectionCache.SelectedOrPreselectedFaces.Count > 0 && (SelectionCache.SelectedOrPreselectedFaces.Count == SelectionCache.SelectedChamferFaces.Count))
                return true;
            return false;
        }

        /// <summary>
        /// Adds one setback handle on each side of a chamfer face that has a neighbouring face
        /// there. The reference points and edges come from the master face and are mapped into the
        /// occurrence before use. The handles lie in the active selected plane.
        /// </summary>
        private void MakePullChamferEdgeHandles(OblaLio.INominalFace filletFace) {
            if(filletFace == null || filletFace.IsDeleted)
                return;
            OblaLio.IChamferInfo info = OblaLio.Chamfer3DHelper.GetChamferInfo(filletFace);
            OblaLio.INominalFace nomFace = OblaLio.Occurrence.GetMaster(filletFace);
            if(info == null) // not a chamfer
                return;
            // The reference point search is told to ignore failures, and a failed search still
            // adds no handles.
            OblaLio.IChamferInfo tmpInfo;
            OblaLio.Chamfer3DHelper.ChamferInformation tmpChInfo = null;
            if(!OblaLio.Chamfer3DHelper.TryGetRefPoints(nomFace,out tmpInfo,out tmpChInfo,OblaLio.Chamfer3DHelper.CheckChamferOption.IgnoreFail))
                return;
            Geometry.Point3D ptLeft = tmpChInfo.LeftPnt;
            Geometry.Point3D ptRight = tmpChInfo.RightPnt;
            OblaLio.INominalEdge neLeft = tmpChInfo.LeftEdge;
            OblaLio.INominalEdge neRight = tmpChInfo.RightEdge;
            OblaLio.INominalFace nfLeft = OblaLio.NominalFaceHelper.GetAdjacentFace(nomFace,neLeft);
            OblaLio.INominalFace nfRight = OblaLio.NominalFaceHelper.GetAdjacentFace(nomFace,neRight);
            Geometry.Matrix matFromMaster = OblaLio.TransformOcc.GetTransformFromMaster(filletFace);
            OblaLio.Geometry.IPlane activePlane = ToolHelper.GetSelectedPlane(Window,CurrentContext);
            if(nfLeft != null) {
                OblaLio.INominalFace oNfLeft = OblaLio.Occurrence.GetEquivalentOccurrence(filletFace,nfLeft);
                neLeft = OblaLio.Occurrence.GetEquivalentOccurrence(filletFace,neLeft);
                ptLeft = matFromMaster*ptLeft;
                PullEdgeHandleInfo info1 = CreateEdgeHandleInfo(oNfLeft,neLeft,ptLeft);
                PullChamferSetbackEdgeHandle temp = new PullChamferSetbackEdgeHandle("LeftPullChamferSetbackEdgeHandle",Window,activePlane,neLeft,info1,true);
                Handles.Add(temp);
            }
            if(nfRight != null) {
                OblaLio.INominalFace oNfRight = OblaLio.Occurrence.GetEquivalentOccurrence(filletFace,nfRight);
                neRight = OblaLio.Occurrence.GetEquivalentOccurrence(filletFace,neRight);
                ptRight = matFromMaster*ptRight;
                PullEdgeHandleInfo info2 = CreateEdgeHandleInfo(oNfRight,neRight,ptRight);
                PullChamferSetbackEdgeHandle temp = new PullChamferSetbackEdgeHandle("RightPullChamferSetbackEdgeHandle",Window,activePlane,neRight,info2,true);
                Handles.Add(temp);
            }
        }

        /// <summary>
        /// Builds a tangent-type handle description at the point, pointing along the reversed
        /// outward normal of the face at that edge. In section view, the point snaps to whichever
        /// end of a fillet handle's cross-section curve lies on the edge. The search stops at the
        /// first fillet handle that has no curve.
        /// </summary>
        private PullEdgeHandleInfo CreateEdgeHandleInfo(OblaLio.INominalFace nomFace, OblaLio.INominalEdge nomEdge, Geometry.Point3D pnt) {
            Geometry.Point3D closestPoint = pnt;
            if(Window.ShowSection) {
                foreach(IInteractionHandler handle in Handles) {
                    PullFilletHandle fHandle = handle as PullFilletHandle;
                    if(fHandle != null) {
                        OblaLio.Geometry.ITrimmedCurve tc = fHandle.CrossSectionCurve;
                        if(tc == null)
                            break;
                        if(nomEdge.ModelerEdge.ContainsPoint(tc.StartPoint)) {
                            closestPoint = tc.StartPoint;
                        } else if(nomEdge.ModelerEdge.ContainsPoint(tc.EndPoint)) {
                            closestPoint = tc.EndPoint;
                        }
                    }
                }
            }
            Geometry.Direction outwardDir = -OblaLio.Modeler.EdgeHelper.OutwardNormal(nomFace.ModelerFace,nomEdge.ModelerEdge,closestPoint);
            return new PullEdgeHandleInfo(closestPoint,outwardDir,PullEdgeHandleType.Tangent,null,nomFace);
        }

        /// <summary>
        /// Builds the point handles of a variable fillet. It stores the track used by every later
        /// proportion calculation. A constant face gets handles at its two track ends. A variable
        /// face gets inner handles for every point except the lowest and highest proportions, and
        /// end handles at those two. The second end is skipped when both ends are the same point.
        /// </summary>
        private void MakeFilletPointHandles(OblaLio.INominalFace filletFace) {
            OblaLio.INominalFace nomFace = OblaLio.Occurrence.GetMaster(filletFace);
            OblaLio.Modeler.FilletFace fFace;
            if(OblaLio.Modeler.FilletFace.GetFilletFace(filletFace.ModelerFace,out fFace)) {
                ICollection<OblaLio.Modeler.FilletPoint> filletPoints;
                bool isVar = Fillet3DHelper.GetFilletPoints(nomFace,out filletPoints);
                track = Fillet3DHelper.GetFilletTrack(filletFace);
                Geometry.Point3D p1 = Geometry.Point3D.Origin;
                Geometry.Point3D p2 = Geometry.Point3D.Origin;
                // Constant faces keep end proportions 0 and 1; variable faces replace them with
                // their extreme point proportions.
                double endProp1 = 0;
                double endProp2 = 1;
                if(!isVar) {
                    Fillet3DHelper.GetEndPoints(filletFace,track,out p1,out p2);
                } else if(filletPoints.Count > 0) {
                    Geometry.Matrix matFromMaster = OblaLio.TransformOcc.GetTransformFromMaster(filletFace.GetParent<IPart>());
                    OblaLio.Modeler.FilletPoint minPoint = null;
                    OblaLio.Modeler.FilletPoint maxPoint = null;
                    foreach(OblaLio.Modeler.FilletPoint test in filletPoints) {
                        if(minPoint == null || minPoint.Proportion>test.Proportion)
                            minPoint = test;
                        if(maxPoint == null || maxPoint.Proportion<test.Proportion)
                            maxPoint = test;
                    }
                    foreach(OblaLio.Modeler.FilletPoint test in filletPoints) {
                        if(!Object.ReferenceEquals(minPoint,test) && !Object.ReferenceEquals(maxPoint,test))
                            MakeFilletPointHandles(filletFace,matFromMaster*test.RefPoint,test.Proportion,false);
                    }
                    p1 = minPoint.RefPoint;
                    endProp1 = minPoint.Proportion;
                    p2 = maxPoint.RefPoint;
                    endProp2 = maxPoint.Proportion;
                    // Adjust end points if our face is a partial. This can adjust p1,p2 to a location actually within the face if they are on an adjacent face.
                    if(!fFace.IsFullPeriod) {
                        Fillet3DHelper.AdjustEndPoints(nomFace,ref p1,ref p2);
                        p1 = matFromMaster*p1;
                        p2 = matFromMaster*p2;
                    } else {
                        p1 = matFromMaster*minPoint.RefPoint;
                        p2 = matFromMaster*maxPoint.RefPoint;
                    }
                }
                MakeEndFilletPointHandles(filletFace,p1,endProp1);
                if(p1 != p2)
                    MakeEndFilletPointHandles(filletFace,p2,endProp2);
            }
        }

        /// <summary>
        /// Creates a linked pair for one fillet point: a MoveFilletPointHandle that slides along
        /// the track, and a PullFilletPointHandle along the surface normal that holds it. Both get
        /// the same radius, and the pull handle is added first.
        /// </summary>
        private void MakeFilletPointHandles(OblaLio.INominalFace filletFace, Geometry.Point3D location, double proportion, bool end) {
            OblaLio.Modeler.FilletFace fFace;
            OblaLio.Modeler.FilletFace.GetFilletFace(filletFace.ModelerFace,out fFace);
            // Without a track, the point cannot be placed, so no handles are made.
            if(track == null)
                return;
            // The location is snapped onto the track so the move handle starts on its path.
            location = track.ProjectPoint(location).Point;
            double radius = GetRadius(filletFace,location,proportion);
            MoveFilletPointHandle mHandle = new MoveFilletPointHandle(Window,filletFace,track,location,proportion,end);
            mHandle.Radius = radius;
            Geometry.Direction normal = (filletFace.ModelerFace.ProjectPoint(location)).Normal;
            // Normal direction: the Parasolid modeler flips it for reversed faces. Other modelers
            // flip it for concave faces that are not really variable.
            if(OblaLio.Modeler.DefaultModeler.IsParasolid) {
                if(filletFace.ModelerFace.IsReversed)
                    normal = -normal;
            } else if(IsNegative(filletFace) && !IsVariable(filletFace))
                normal = -normal;
            // A zero normal is replaced by the face normal with its component along the move
            // direction removed.
            if(normal.IsZero)
                normal = OblaLio.Modeler.FaceGeometry.Normal(filletFace.ModelerFace).RemoveComponent(mHandle.Direction);
            PullFilletPointHandle pfcHandle = new PullFilletPointHandle(Window,filletFace,location,proportion,normal,end,mHandle);
            pfcHandle.Radius = radius;
            Handles.Add(pfcHandle);
            Handles.Add(mHandle);
        }

        private void MakeEndFilletPointHandles(OblaLio.INominalFace filletFace, Geometry.Point3D location, double proportion) {
            MakeFilletPointHandles(filletFace,location,proportion,true);
        }

        /// <summary>
        /// Reads the face's fillet points, or uses null when there are none, and delegates the
        /// search.
        /// </summary>
        private static double GetRadius(OblaLio.INominalFace nomFace, Geometry.Point3D point, double proportion) {
            ICollection<OblaLio.Modeler.FilletPoint> filletPoints;
            if(!Fillet3DHelper.GetFilletPoints(nomFace,out filletPoints))
                filletPoints = null;
            return GetRadius(nomFace,filletPoints,point,proportion);
        }

        /// <summary>
        /// Finds a signed radius in this order: 0 for non-fillet faces, then the constant radius,
        /// then the given points, then the blend's own points, then a surface measurement tried
        /// with two flag settings, then 0. Within a point list, a point within 0.001 of the
        /// location, or with a proportion within 0.0001, wins at once; otherwise the nearest
        /// proportion wins.
        /// </summary>
        private static double GetRadius(OblaLio.INominalFace nomFace, ICollection<OblaLio.Modeler.FilletPoint> filletPoints, Geometry.Point3D point, double proportion) {
            OblaLio.Modeler.FilletFace fFace;
            if(!OblaLio.Modeler.FilletFace.GetFilletFace(nomFace.ModelerFace,out fFace))
                return 0.0;
            if(fFace.IsConstant)
                return fFace.SignedRadius;
            OblaLio.Modeler.IFilletPoint nearPoint = null;
            if(filletPoints != null) {
                foreach(OblaLio.Modeler.IFilletPoint pt in filletPoints) {
                    Geometry.Point3D refPoint = pt.RefPoint;
                    if(refPoint.IsInVicinity(point,0.001))
                        return pt.SignedRadius;
                    if(Geometry.Accuracy.WithinTolerance(pt.Proportion,proportion,0.0001))
                        return pt.SignedRadius;
                    if(nearPoint == null)
                        nearPoint = pt;
                    else {
                        // The nearest proportion is kept: for 0.4 with points at 0.1 and 0.5, the
                        // distances are 0.3 and 0.1, so 0.5's radius wins. On a tie the earlier
                        // point stays.
                        double dist1 = Math.Abs(proportion-nearPoint.Proportion);
                        double dist2 = Math.Abs(proportion-pt.Proportion);
                        if(dist1>dist2)
                            nearPoint = pt;
                    }
                }
                if(nearPoint != null)
                    return nearPoint.SignedRadius;
            }
            // Reached only when the given list was null or empty, since any point in a non-empty
            // list returns above.
            foreach(OblaLio.Modeler.IFilletPoint pt in fFace.Info.BlendRadius.FilletPoints) {
                Geometry.Point3D refPoint = pt.RefPoint;
                if(refPoint.IsInVicinity(point,0.001))
                    return pt.SignedRadius;
                if(Geometry.Accuracy.WithinTolerance(pt.Proportion,proportion,0.0001))
                    return pt.SignedRadius;
                if(nearPoint == null)
                    nearPoint = pt;
                else {
                    double dist1 = Math.Abs(proportion-nearPoint.Proportion);
                    double dist2 = Math.Abs(proportion-pt.Proportion);
                    if(dist1>dist2)
                        nearPoint = pt;
                }
            }
            if(nearPoint != null)
                return nearPoint.SignedRadius;
            // Reversed faces measure with direction −1 and others with +1.
            int dir = nomFace.ModelerFace.IsReversed ? -1 : 1;
            double radius;
            if(OblaLio.Modeler.FilletFace.MeasureSurfaceRadius(nomFace.ModelerFace.Surface,dir,fFace.Info.BoxUV,proportion,fFace.IsAlongV,true,true,out radius)) {
                return radius;
            }
            if(OblaLio.Modeler.FilletFace.MeasureSurfaceRadius(nomFace.ModelerFace.Surface,dir,fFace.Info.BoxUV,proportion,fFace.IsAlongV,true,false,out radius)) {
                return radius;
            }
            return 0.0;
        }

        /// <summary>
        /// A face counts as concave when its signed radius is negative, or when any of its fillet
        /// points has a negative radius.
        /// </summary>
        private static bool IsNegative(OblaLio.INominalFace nomFace) {
            OblaLio.Modeler.FilletFace fFace;
            if(!OblaLio.Modeler.FilletFace.GetFilletFace(nomFace.ModelerFace,out fFace))
                return false;
            // Try to determine if the face is concave or convex.
            bool concave = fFace.SignedRadius<0;
            if(!concave) {
                ICollection<OblaLio.Modeler.FilletPoint> filletPoints;
                Fillet3DHelper.GetFilletPoints(nomFace,out filletPoints);
                foreach(OblaLio.Modeler.FilletPoint pt in filletPoints) {
                    if(pt.SignedRadius<0) {
                        concave = true;
                        break;
                    }
                }
            }

            return concave;
        }

        /// <summary>
        /// Non-constant faces are variable. A constant face marked as a variable fillet is variable
        /// only when its points really differ.
        /// </summary>
        public static bool IsVariable(OblaLio.INominalFace nomFace) {
            OblaLio.Modeler.FilletFace fFace;
            if(!OblaLio.Modeler.FilletFace.GetFilletFace(nomFace.ModelerFace,out fFace))
                return false;
            bool isVariable = !fFace.IsConstant;
            if(!isVariable && Fillet3DHelper.IsVariableFilletFace(nomFace)) {
                ICollection<OblaLio.Modeler.FilletPoint> filletPoints;
                Fillet3DHelper.GetFilletPoints(nomFace,out filletPoints);
                isVariable = Fillet3DHelper.IsReallyVariable(filletPoints);
            }

            return isVariable;
        }

        /// <summary>
        /// Set by CheckChamferType and cleared by the point, blend and vertex handle overrides.
        /// Outside code can also set it through IsChamfer.
        /// </summary>
        private bool isChamfer;

        public OblaLio.Commands.ChamferCommand ChamferCommand {
            get { return chamferCommand; }
        }

        /// <summary>
        /// Set by CheckFilletType and forced true by point and move handles; it selects the
        /// variable fillet branch in Pull.
        /// </summary>
        private bool isVariableFillet;

        public OblaLio.Commands.VariableFilletCommand VarFilletCommand {
            get { return variableFilletCommand; }
        }

        public bool IsChamfer {
            get {
                return isChamfer;
            }
            set {
                isChamfer = value;
            }
        }

        public bool IsVariableFillet {
            get { return isVariableFillet; }
        }

        /// <summary>
        /// The fillet track from MakeFilletPointHandles; it stays null until fillet point handles
        /// are created.
        /// </summary>
        public OblaLio.Geometry.ITrimmedCurve Track {
            get { return track; }
        }

        /// <summary>
        /// Ruler dimensions are shown while a move handle is selected or while any chamfer setback
        /// handle exists.
        /// </summary>
        public override bool AllowRulerDimensions {
            get {
                if(Tool == null)
                    return false;
                if(Tool.SelectedHandle is MoveFilletPointHandle)
                    return true;
                foreach(IInteractionHandler handle in Tool.Handles) {
                    if(handle is PullChamferSetbackEdgeHandle)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Builds a separate variable fillet command that drops one fillet point. The result is
        /// null while a dimension field is taking key presses, while the handle is being dragged,
        /// or for handles that are not fillet point handles. It is also null when no matching move
        /// handle exists or no points would remain.
        /// </summary>
        public OblaLio.Commands.ICommand GetDeleteHandleCommand(IInteractionHandler handle) {
            UIDimensionTextField textField = Window.RootUIObject.FocusedObject as UIDimensionTextField;
            if(textField != null && textField.IsInKeyPress)
                return null;
            if(handle == null || handle.IsDragging)
                return null;
            PullFilletPointHandle pointHandle = handle as PullFilletPointHandle;
            MoveFilletPointHandle moveHandle = handle as MoveFilletPointHandle;
            if(pointHandle == null && moveHandle == null)
                return null;
            // A pull handle is matched to the move handle at exactly its proportion, because only
            // move handles are rebuilt below.
            if(moveHandle == null) {
                foreach(IInteractionHandler otherHandle in Handles) {
                    MoveFilletPointHandle mHandle = otherHandle as MoveFilletPointHandle;
                    if(mHandle != null && mHandle.Proportion == pointHandle.Proportion) {
                        moveHandle = mHandle;
                        break;
                    }
                }
            }
            if(moveHandle == null)
                return null;
            OblaLio.INominalFace handleFace = ToolHelper.GetFirstFilletFace(SelectionCache.SelectionOrPreselection);
            if(handleFace == null || handleFace.IsDeleted)
                return null;
            OblaLio.INominalFace sketchFace = Occurrence.GetMaster(handleFace);
            OblaLio.Geometry.Matrix transform = TransformOcc.GetTransformFromMaster(handleFace.GetParent<IPart>());
            OblaLio.Commands.VariableFilletCommand deleteCommand = new OblaLio.Commands.VariableFilletCommand(Window,true);
            deleteCommand.Reset(Window,SelectionCache.SelectionOrPreselection);
            Collections.IMultiValueDictionary<OblaLio.INominalFace,OblaLio.Modeler.FilletPoint> filletPoints = new Collections.MultiValueDictionary<OblaLio.INominalFace,OblaLio.Modeler.FilletPoint>();
            foreach(IInteractionHandler otherHandle in Handles) {
                MoveFilletPointHandle mHandle = otherHandle as MoveFilletPointHandle;
                if(mHandle != null && !Object.ReferenceEquals(mHandle,moveHandle)) {
                    double percentage = 0;
                    double mHandleRadius = mHandle.Radius;
                    if(mHandleRadius == 0) {
                        // The same end snapping as in the move-handle update: |proportion| up to
                        // 0.2 gives 0, otherwise 1.
                        percentage = mHandle.IsEnd ? (Math.Abs(mHandle.Proportion)<=0.2 ? 0 : 1) : mHandle.Proportion;
                        ICollection<OblaLio.Modeler.FilletPoint> facePoints;
                        if(nomFaceToFilletPoints.TryGetValue(sketchFace,out facePoints))
                            mHandleRadius = GetRadius(sketchFace,facePoints,mHandle.Location,percentage);
                        else
                            mHandleRadius = GetRadius(sketchFace,mHandle.Location,percentage);
                    }
                    Point3D mHandleLoc = mHandle.Location;
                    mHandleLoc = transform.Inverse*mHandleLoc;
                    percentage = this.track.Interval.GetProportion(this.track.ProjectPoint(mHandleLoc).Param);
                    filletPoints.Add(sketchFace,new OblaLio.Modeler.FilletPoint(mHandleLoc,percentage,mHandleRadius));
                }
            }
            if(filletPoints.KeyCount == 0)
                return null;
            // Faces whose variable-radius object has a native slope get a plain list for this face
            // only; others get the per-face dictionary.
            if(Fillet3DHelper.IsNativeSlopeInTheVarRadiusObject(sketchFace)) {
                IList<OblaLio.Modeler.IFilletPoint> facePoints = new List<OblaLio.Modeler.IFilletPoint>();
                foreach(OblaLio.Modeler.FilletPoint point in filletPoints.GetValues(sketchFace))
                    facePoints.Add(point);
                deleteCommand.Update(sketchFace,facePoints);
            } else
                deleteCommand.Update(filletPoints,true);
            return deleteCommand;
        }

        /// <summary>
        /// Mode flag for internal rounds, set from CheckInternalFillet.
        /// </summary>
        bool isInternalFillet;
        /// <summary>
        /// Mode flag for face-face blends, set only for entity-entity handles.
        /// </summary>
        bool isFaceFaceFillet;
        /// <summary>
        /// Mode flag for 2D vertex fillets, cleared at each StartPull and set only for vertex
        /// handles.
        /// </summary>
        bool isVertexFillet2D;

        /// <summary>
        /// These six commands are created once and reused for every pull. Reset re-targets them
        /// before each pull, and Pull only updates their values.
        /// </summary>
        readonly OblaLio.Commands.ConstantFilletCommand filletCommand = new OblaLio.Commands.ConstantFilletCommand();
        readonly OblaLio.Commands.SheetMetal.UnfoldedSheetMetalConstantFilletCommand unfoldedSheetMetalFilletCommand 
                            = new OblaLio.Commands.SheetMetal.UnfoldedSheetMetalConstantFilletCommand();
        readonly OblaLio.Commands.EntityEntityFilletCommand entityEntityFilletCommand = new OblaLio.Commands.EntityEntityFilletCommand();
        readonly OblaLio.Commands.VariableFilletCommand variableFilletCommand = new OblaLio.Commands.VariableFilletCommand();
        readonly OblaLio.Commands.ChamferCommand chamferCommand = new OblaLio.Commands.ChamferCommand();
        readonly OblaLio.Commands.VertexFillet2DCommand vertexFilletCommand = new OblaLio.Commands.VertexFillet2DCommand();


        /// <summary>
        /// Track curve rotating about the pulled fillet axis.
        /// </summary>
        private OblaLio.Geometry.ITrimmedCurve track = null;

        /// <summary>
        /// List of ref points for the fillet being pulled.
        /// </summary>
        private IDictionary<OblaLio.INominalFace,ICollection<OblaLio.Modeler.FilletPoint>> nomFaceToFilletPoints = new Dictionary<OblaLio.INominalFace,ICollection<OblaLio.Modeler.FilletPoint>>();
    }
}
