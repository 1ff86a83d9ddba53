/*
 * Chooses which puller the pull tool uses from the current selection, preselection, tool options
 * and active puller, and later swaps it for a thickening puller when a drag starts. GetPuller
 * checks a fixed order of special cases: read-only geometry, clip views and special-results
 * regions, then unfolded sheet metal. It then resolves the select mode from the option pull mode
 * and branches on it. Every result except a few early returns goes through PostFilterPullAction,
 * which limits the pull actions allowed on folded and unfolded sheet-metal parts. The private
 * predicates and shape properties all read the same SelectionCache and tool state, so their
 * answers change as the selection changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.Sketch;

namespace OblaLio.UserInterface {
    internal partial class PullTool {
        private partial class PullModeManager {
            // Make sure PostFilterPullAction below knows about any new puller types

            public IPuller GetPuller(IPuller oldPuller) {
                while(true) {
                    IPuller returnVal = null;

                    // When every selected item is read-only no puller is offered, so this check
                    // comes before every other rule.
                    if(SelectionCache.AllSelectedGeometryIsReadOnly) {
                        return null;
                    }

                    // The revolve axis is computed once, before any branching. Both the unfolded
                    // sheet-metal branch and the automatic (None) branch read it, and a null axis
                    // rules out revolve and helix choices there.
                    ITrimmedCurve revolveAxis =
                        PullToolHelper.GetRevolveAxis(tool.CurrentContext, SelectionCache, out _);

                    int selectionOrPreselectionCount = SelectionCache.SelectionOrPreselection.Count;
                    int sketchCurveCount = 0;
                    int sketchPointCount = 0;
                    int planesCount = 0;

                    // A single clip view or special-results region in the selection wins over
                    // everything else, sheet metal included, and is returned without
                    // post-filtering.
                    if(selectionOrPreselectionCount == 1) {
                        // Pulling a clip view
                        if(SelectionCache.SelectionOrPreselection.OfType<IClipView>().Any()) {
                            return new ClipViewPuller(tool);
                        }

                        ISpecialResultsCalculation src =
                            SelectionCache.SelectionOrPreselection.OfType<ISpecialResultsCalculation>()
                                .FirstOrDefault();
                        if(src != null && src.Region != null) {
                            return new SpecialResultsCalcRegionPuller(tool, src);
                        }
                    }

                    // Sorts the secondary items into counters. An item that yields a point counts
                    // toward planesCount, and two or more such items later select RevolvePuller.
                    // An item with curve geometry counts toward sketchCurveCount, and one or more
                    // later select a sweep. The branches are exclusive in that order, so an item
                    // with both a point and a curve only adds to planesCount.
                    foreach(IEvaluation evaluation in SelectionCache.SecondarySelectionOrPreselection) {
                        Point3D? itemPoint = PlaneFactory.GetPointFromObject(evaluation);
                        if(itemPoint != null) {
                            planesCount++;
                        }
                        else if(NominalHelper.GetHasGeometry<ICurve>(evaluation) != null) {
                            sketchCurveCount++;
                        }
                        else if(evaluation is INominalFace) {
                            sketchPointCount++;
                        }
                    }

                    // Unfolded sheet-metal parts get their own decision tree, which returns
                    // directly without PostFilterPullAction. The result stays null when no face,
                    // corner, axis or bend-axis case applies.
                    if(SelectionCache.IsUnfoldedSheetMetalPart) {
                        // Sheet-metal face pulls are split three ways: holes get a face puller
                        // with the Offset action, rounds get the fillet puller, and other faces
                        // get a face puller with its default action.
                        if(SheetMetalFacePuller.IsActive(SelectionCache)) {
                            if(IsSheetMetalHole) {
                                returnVal = new SheetMetalFacePuller(tool, PullAction.Offset);
                            } else if(IsSheetMetalRound) {
                                returnVal = FilletPuller;
                            } else {
                                returnVal = new SheetMetalFacePuller(tool);
                            }
                        } else if(IsUnfoldedSheetMetalCornerEdge) {
                            // An active FilletPuller is returned as it is, instead of the instance
                            // from the FilletPuller property, so repeated calls keep the same
                            // object.
                            if(tool.activePuller is FilletPuller) {
                                returnVal = tool.activePuller;
                            } else {
                                returnVal = FilletPuller;
                            }
                        } else if(SelectionCache.SelectedAxes.Count > 0) {
                            if(revolveAxis != null && tool.PullSelectMode != PullSelectMode.None &&
                                tool.PullSelectMode != PullSelectMode.Direction && !tool.Options.RevolveHelix) {
                                returnVal = RevolvePuller;
                            }
                            // If revolve was not chosen, a slot-axis puller is tried next and
                            // ExtrudePuller is the last fallback. The cast to BasePuller gives the
                            // ?? chain one common type.
                            returnVal = returnVal ?? (BasePuller)SlotAxisPuller.TryCreate(tool) ?? ExtrudePuller;
                        } else if(IsSheetMetalBendAxis) {
                            returnVal = new SheetMetalFoldPuller(tool);
                        }
                        return returnVal;
                    }
                    LoftPuller loftPuller = tool.ActivePuller as LoftPuller;
                    // Set only when the active puller is a LoftPuller whose InLastUndo is true.
                    // While it is set, the blend branches below are skipped.
                    bool loftNotInLastStep = loftPuller != null && loftPuller.InLastUndo;
                    PullSelectMode pullSelectMode = tool.PullSelectMode;
                    // An explicit pull mode in the options replaces the tool's own select mode.
                    // Blend mode returns BlendPuller immediately only when something is selected
                    // (primary or secondary) or IsBlend holds. Otherwise it falls through and the
                    // tool's select mode is used unchanged.
                    switch(tool.Options.PullMode) {
                        case PullMode.Extrude:
                            pullSelectMode = PullSelectMode.Direction;
                            break;
                        case PullMode.Revolve:
                            pullSelectMode = PullSelectMode.Rotate;
                            break;
                        case PullMode.Sweep:
                            pullSelectMode = PullSelectMode.Sweep;
                            break;
                        case PullMode.Draft:
                            pullSelectMode = PullSelectMode.Draft;
                            break;
                        case PullMode.Scale:
                            pullSelectMode = PullSelectMode.Scale;
                            break;
                        default:
                            if(PullMode.Blend == tool.Options.PullMode &&
                                ((SelectionCache.Selection.Count != 0 ||
                                  SelectionCache.SecondarySelection.Count != 0) || IsBlend) &&
                               !loftNotInLastStep) {
                                return BlendPuller;
                            }
                            break;
                    }

                    // Each case picks a puller for the resolved select mode. Within a case the
                    // checks run top to bottom, so the more specific selections such as
                    // sheet-metal edges, sweeps, edges and curve points come before the
                    // ExtrudePuller fallback.
                    switch(pullSelectMode) {
                        case PullSelectMode.Direction:
                        case PullSelectMode.SelectDirection:
                            if(IsSheetMetalEdge) {
                                returnVal = SheetMetalEdgePuller;
                            } else if(IsSweep) {
                                returnVal = VariableSweepPuller.TryCreate(tool);
                                if(returnVal == null) {
                                    // A sweep selection that VariableSweepPuller cannot handle
                                    // falls back to a directional extrude, with Direction set
                                    // before the puller is returned.
                                    ExtrudePuller.Direction = true;
                                    returnVal = ExtrudePuller;
                                }
                            } else if(IsExtrudeEdge &&
                                (LegacyHelper.NewLaminarEdgePullHandles ||
                                 CanPullEdges(SelectionCache.SelectedOrPreselectedEdges))) {
                                returnVal = PullOrExtrudeEdge();
                            } else if(AllIsCurvePoints && IsNotPlane) {
                                returnVal = ExtendCurvePuller;
                            } else {
                                ExtrudePuller.Direction = true;
                                returnVal = ExtrudePuller;
                            }
                            break;
                        case PullSelectMode.UpTo:
                            if(IsSheetMetalEdge) {
                                returnVal = SheetMetalEdgePuller;
                            } else if(SelectionCache.SecondarySelection.Count == 0 && (IsFillet || IsChamfer)) {
                                if(tool.activePuller is FilletPuller) {
                                    returnVal = tool.activePuller;
                                } else {
                                    returnVal = FilletPuller;
                                }
                            } else if(AreAllNoEdgeSelected() && (IsCylinder || IsTorus || IsSphere || IsCone)) {
                                returnVal = new OffsetFacePuller(tool, tool.Options);
                            } else if(AllIsCurvePoints) {
                                returnVal = ExtendCurvePuller;
                            } else {
                                // In the up-to case Direction is true only when something is in
                                // the secondary selection or preselection to pull up to. For
                                // example, one selected face with no secondary items gives
                                // Direction false.
                                ExtrudePuller.Direction = pullSelectMode == PullSelectMode.UpTo &&
                                                          SelectionCache.SecondarySelectionOrPreselection.Count > 0;
                                returnVal = ExtrudePuller;
                            }
                            break;
                        case PullSelectMode.Rotate:
                        case PullSelectMode.SelectRotate:
                            // Rotate mode tries a variable sweep first for sweep selections and
                            // uses helix or revolve, following the RevolveHelix option, only when
                            // no sweep puller was created.
                            if(IsSweep) {
                                returnVal = VariableSweepPuller.TryCreate(tool);
                            }
                            if(returnVal == null) {
                                if(tool.Options.RevolveHelix) {
                                    returnVal = HelixPuller;
                                } else {
                                    returnVal = RevolvePuller;
                                }
                            }
                            break;
                        case PullSelectMode.Draft:
                            if(IsDrapeSelection) {
                                returnVal = DrapePuller;
                            } else {
                                returnVal = DraftPuller;
                            }
                            break;
                        case PullSelectMode.Sweep:
                            returnVal = VariableSweepPuller.TryCreate(tool);
                            if(returnVal == null) {
                                returnVal = SweepPuller;
                            }
                            break;
                        case PullSelectMode.Scale:
                            // ScalePuller.TryCreate may return null, and that null is passed on as
                            // the result.
                            returnVal = ScalePuller.TryCreate(tool);
                            break;
                        // Automatic mode: the puller is inferred entirely from the selection.
                        // Slot-axis and scale pullers are tried first, and the remaining rules
                        // only run when both return null.
                        case PullSelectMode.None: {
                            returnVal = returnVal ?? SlotAxisPuller.TryCreate(tool);
                            returnVal = returnVal ?? ScalePuller.TryCreate(tool);

                            if(returnVal == null) {
                                if(SelectionCache.SelectedBodies.Count > 0) {
                                    INominalBody body = SelectionCache.SelectedBodies.GetFirstMember();
                                    if(returnVal == null) {
                                        // A solid body with more than one face is offset as a
                                        // whole.
                                        if(body.Type == DesignBodyType.Solid && body.Faces.Count > 1) {
                                            returnVal = OffsetPuller;
                                        } else {
                                            // A single-face body with a curved surface and no
                                            // edges selected gets an OffsetFacePuller. Its anchor
                                            // point is the face midpoint, or the midpoint of the
                                            // face's first edge when the face has edges. The break
                                            // leaves the switch, so the result still goes through
                                            // PostFilterPullAction.
                                            if(body.Faces.Count == 1 && AreAllNoEdgeSelected()) {
                                                if(IsCylinder || IsTorus || IsSphere || IsCone) {
                                                    INominalFace face = SelectionCache.FirstSelectedFace;
                                                    Point3D point =
                                                        FaceGeometry.MidPoint(face.ModelerFace);
                                                    if(face.Edges.Count > 0) {
                                                        point = face.Edges.GetFirstMember().ModelerEdge.MidPoint;
                                                    }
                                                    returnVal = new OffsetFacePuller(tool, tool.Options, point);
                                                    break;
                                                }
                                            }
                                            if(body.Faces.Count == 1 && IsNotPlane) {
                                                returnVal = OffsetPuller;
                                            } else {
                                                // Pull along default direction in reverse sense, since that'll be the expected behavior
                                                // both for an individual face and an entire body
                                                ExtrudePuller.Direction = false;
                                                returnVal = ExtrudePuller;
                                            }
                                        }
                                    }
                                } else if(IsSheetMetalBendAxis) {
                                    returnVal = new SheetMetalFoldPuller(tool);
                                } else if(IsSheetMetalEdge) {
                                    returnVal = SheetMetalEdgePuller;
                                } else {
                                    // Edge pulls apply only when there is no revolve axis and the
                                    // BlendFaces option is unset or false. Otherwise control
                                    // passes to the offset, fillet and blend checks below.
                                    if(revolveAxis == null && IsExtrudeEdge &&
                                       (!tool.Options.BlendFaces.HasValue || !tool.Options.BlendFaces.Value)) {
                                        if(LegacyHelper.NewLaminarEdgePullHandles) {
                                            returnVal = PullOrExtrudeEdge();
                                        } else {
                                            // With a secondary selection, non-linear edges are
                                            // pulled or extruded and any set containing a linear
                                            // edge uses the laminar-edge extrude. Without one, the
                                            // edges are offset only when every edge is live and
                                            // linear.
                                            if(SelectionCache.SecondarySelection.Count > 0) {
                                                if(CanPullEdges(SelectionCache.SelectedOrPreselectedEdges)) {
                                                    returnVal = PullOrExtrudeEdge();
                                                } else {
                                                    returnVal = ExtrudeLaminarEdgePuller;
                                                }
                                            } else {
                                                bool canMove = true;
                                                foreach(INominalEdge edge in SelectionCache
                                                    .SelectedOrPreselectedEdges) {
                                                    if(edge.IsDeleted ||
                                                        edge.ModelerEdge.Type != EdgeType.Linear) {
                                                        canMove = false;
                                                        break;
                                                    }
                                                }
                                                if(canMove) {
                                                    returnVal = OffsetEdgePuller;
                                                } else {
                                                    returnVal = PullOrExtrudeEdge();
                                                }
                                            }
                                        }
                                    } else if(SelectionCache.SecondarySelection.Count == 0 &&
                                        SlotAxisPuller.TryOffsetPuller(tool)) {
                                        returnVal = OffsetPuller;
                                    } else if(SelectionCache.SecondarySelection.Count == 0 &&
                                              (IsFillet || IsChamfer) && !IsSlot) {
                                        if(tool.activePuller is FilletPuller) {
                                            returnVal = tool.activePuller;
                                        } else {
                                            returnVal = FilletPuller;
                                        }
                                    } else if(SelectionCache.SecondarySelection.Count == 0 &&
                                              tool.Options.UnusualPullFillet) {
                                        returnVal = FilletPuller;
                                    } else if(IsBlend && !loftNotInLastStep) {
                                        returnVal = BlendPuller;
                                    } else {
                                        // A curved face with no edges selected is offset as a face
                                        // when only one face is involved, or when the faces are
                                        // all periodic, closed or regularly trimmed, or when they
                                        // form one chain or share a body and similar geometry.
                                        if((IsCylinder || IsSphere || IsCone || IsPositiveTorus) &&
                                            AreAllNoEdgeSelected() &&
                                            (SelectionCache.SelectedOrPreselectedFaces.Count < 2 ||
                                             AreAllPeriodicClosedOrRegularTrimmed() ||
                                             AreOneChainOrAllSameBodySimilarGeom())) {
                                            returnVal = new OffsetFacePuller(tool, tool.Options);
                                        } else if(IsDrapeSelection) {
                                            returnVal = DrapePuller;
                                        } else if(IsDraftSelection(oldPuller)) {
                                            returnVal = DraftPuller;
                                        } else if(planesCount >= 2) {
                                            returnVal = RevolvePuller;
                                        } else if(revolveAxis != null) {
                                            if(tool.Options.RevolveHelix) {
                                                returnVal = HelixPuller;
                                            } else {
                                                returnVal = RevolvePuller;
                                            }
                                            // When a datum axis is selected and is not parallel to
                                            // the computed revolve axis, ExtrudePuller is used
                                            // instead of RevolvePuller.
                                            if(returnVal is RevolvePuller &&
                                                SelectionCache.SelectedAxes.Count > 0) {
                                                IDatumAxis axis = SelectionCache.SelectedAxes
                                                    .GetFirstMember();
                                                ILine line = revolveAxis.GetGeometry<ILine>();
                                                if(axis != null && line != null) {
                                                    // if revolve axis is different then the selected axis,
                                                    // use ExtrudePuller to change the axis direction
                                                    if (!axis.Line.Direction.IsParallelTo(line.Direction)) {
                                                        returnVal = ExtrudePuller;
                                                    }
                                                }
                                            } else {
                                                // In the helix case an existing sweep puller of
                                                // either kind is returned as it is. This return
                                                // skips PostFilterPullAction.
                                                if(oldPuller is SweepPuller ||
                                                    oldPuller is VariableSweepPuller) {
                                                    return oldPuller;
                                                }
                                            }
                                        } else if(sketchCurveCount >= 1) {
                                            // One or more curve-bearing secondary items select a
                                            // sweep, variable if possible, otherwise the plain
                                            // SweepPuller.
                                            returnVal = (BasePuller)VariableSweepPuller.TryCreate(tool) ?? SweepPuller;
                                        } else if(revolveAxis == null && selectionOrPreselectionCount > 0) {
                                            // Thin-face modification is chosen only under this
                                            // legacy behavior check with MaintainThin on, at least
                                            // one face selected, every face's master movable as an
                                            // offset face, and no sheet-metal behavior on the
                                            // selection.
                                            if(LegacyBehavior.IsLegacy(1.265) && tool.Options.MaintainThin &&
                                                SelectionCache.SelectedOrPreselectedFaces.Count > 0 &&
                                                AreMovableThinFaces(SelectionCache.SelectedOrPreselectedFaces) &&
                                                SelectionCache.SheetMetalBehavior == null) {
                                                returnVal = ModifyThinPuller;

                                            } else if(SelectionCache.SelectedAxes.Count > 0 ||
                                                      SelectionCache.SelectedOrPreselectedFacePoints
                                                          .Count > 0) {
                                                returnVal = ExtrudePuller;

                                            } else if(AllIsCurvePoints && IsNotPlane) {
                                                returnVal = ExtendCurvePuller;

                                            } else if(selectionOrPreselectionCount == 1 && IsNotPlane) {
                                                returnVal = OffsetPuller;

                                            } else {
                                                // Try scale puller before extrude, so we don't select the entire object
                                                ScalePuller scalePuller = ScalePuller.TryCreate(tool);
                                                if(scalePuller != null) {
                                                    returnVal = scalePuller;
                                                } else {
                                                    // The fallback extrude is directional only when a
                                                    // secondary selection or preselection exists.
                                                    // Otherwise it pulls along the default direction.
                                                    ExtrudePuller.Direction =
                                                        SelectionCache.SecondarySelectionOrPreselection
                                                            .Count > 0;
                                                    returnVal = ExtrudePuller;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        }
                    }
                    // The post-filter can veto the chosen action for sheet-metal parts. A vetoed
                    // choice returns null, the same as no puller at all.
                    if(returnVal != null && !PostFilterPullAction(returnVal.Action)) {
                        returnVal = null;
                    }
                    return returnVal;
                }
            }

            /// <summary>
            /// True when the selection cache reports at least one sheet-metal fold axis for the
            /// tool's window.
            /// </summary>
            private bool CanSketchCurvesBeUsedForSheetMetalBend(ICollection<ISketchCurve> sketchCurves) {
                return SelectionCache.SheetMetalFoldAxes(tool.Window).Count > 0;
            }

            /// <summary>
            /// Decides whether a pull action is permitted on the current part. Folded sheet metal
            /// allows a fixed set of actions, some only while axes or sketch curves are pulled.
            /// Unfolded sheet metal allows a smaller set. Parts that are neither allow every
            /// action.
            /// </summary>
            private bool PostFilterPullAction(PullAction pullAction) {
                while(true) {
                    bool returnVal = false;

                    if(SelectionCache.IsFoldedSheetMetalPart) {
                        switch(pullAction) {
                            case PullAction.None:
                                return false;
                            case PullAction.Cylinder:
                                return true;
                            case PullAction.Offset:
                                // Offsets on folded parts are allowed for sheet-metal holes, or
                                // while axes or sketch curves are being pulled.
                                if(IsSheetMetalHole) {
                                    return true;
                                }
                                return tool.IsPullingAxes || tool.IsPullingSketchCurves;
                            case PullAction.ExtrudeDirection:
                            case PullAction.Torus:
                            case PullAction.Sphere:
                            case PullAction.Cone:
                            case PullAction.CopyOffset:
                                return tool.IsPullingAxes || tool.IsPullingSketchCurves;
                            case PullAction.Revolve:
                                if(tool.IsPullingAxes || tool.IsPullingSketchCurves) {
                                    return true;
                                }
                                // Revolving folded sheet metal without axes or sketch curves
                                // requires a selection made only of end faces. For example, 2 end
                                // faces among 2 selected items passes, while 2 end faces among 3
                                // items does not, and an empty selection fails.
                                int numOfSheetMetalEndFaces = SelectionCache.SelectedSheetMetalEndFaces.Count;
                                return numOfSheetMetalEndFaces > 0 &&
                                       numOfSheetMetalEndFaces == SelectionCache.Selection.Count;
                            case PullAction.CopyEdge:
                            case PullAction.PivotEdge:
                                return LegacyHelper.SheetMetalTabRework;
                            case PullAction.Fillet:
                                return true;
                            case PullAction.Sweep:
                                // A sweep is allowed only when every selected or preselected item
                                // is a sketch curve. An empty selection counts as sketch-only and
                                // passes.
                                bool sketchOnly = true;
                                foreach(IEvaluation evaluation in SelectionCache.SelectionOrPreselection) {
                                    if(!(evaluation is ISketchCurve)) {
                                        sketchOnly = false;
                                        break;
                                    }
                                }
                                return sketchOnly;
                            case PullAction.Extrude:
                            case PullAction.SlotAxis:
                                // Extrude and slot-axis actions are refused when the first
                                // selected face is non-planar, there is no secondary selection and
                                // the face belongs to a closed body. A planar face or an open body
                                // passes.
                                return !(SelectionCache.FirstSelectedFace != null &&
                                         IsNotPlane &&
                                         SelectionCache.FirstSelectedFace.Parent.Form.Body.IsClosedBody);
                            case PullAction.PullSheetMetalEdge:
                            case PullAction.ExtendCurve:
                            case PullAction.SheetMetalFold:
                                return true;
                            default:
                                return false;
                        }
                    }

                    if(SelectionCache.IsUnfoldedSheetMetalPart) {
                        switch(pullAction) {
                            case PullAction.Revolve:
                            case PullAction.ExtrudeDirection:
                            case PullAction.Cylinder:
                            case PullAction.Torus:
                            case PullAction.Sphere:
                            case PullAction.Cone:
                            case PullAction.Offset:
                            case PullAction.CopyOffset:
                                return tool.IsPullingAxes || tool.IsPullingSketchCurves;
                            case PullAction.Extrude:
                            case PullAction.SlotAxis:
                            case PullAction.ExtendCurve:
                                return true;
                            default:
                                return false;
                        }
                    }
                    returnVal = true;
                    return returnVal;
                }
            }

            /// <summary>
            /// Maps the option pull mode to an edge puller. The edge-related and None modes extrude
            /// without copying, CopyEdge extrudes with copying, and PivotEdge pivots unless Control
            /// is held, which switches to a copying extrude. The general modes fall back to
            /// ExtrudePuller, and any other value throws.
            /// </summary>
            private IPuller PullOrExtrudeEdge() {
                while(true) {
                    switch(tool.Options.PullMode) {
                        case PullMode.None:
                        case PullMode.FilletEdge:
                        case PullMode.ChamferEdge:
                        case PullMode.ExtrudeEdge:
                            return new ExtrudeEdgePuller(tool, false);
                        case PullMode.CopyEdge:
                            return new ExtrudeEdgePuller(tool, true);
                        case PullMode.PivotEdge:
                            if(ModifierKeyHelper.IsPressed(Keys.Control)) {
                                return new ExtrudeEdgePuller(tool, true);
                            } else {
                                return new PivotEdgePuller(tool);
                            }
                        case PullMode.Extrude:
                        case PullMode.Revolve:
                        case PullMode.Sweep:
                        case PullMode.Draft:
                        case PullMode.Scale:
                        case PullMode.Blend:
                            return ExtrudePuller;
                        default:
                            throw Error.UnexpectedCaseException(
                                "Unknown tool.Options.EdgeMode " + tool.Options.PullMode);
                    }
                }
            }

            /// <summary>
            /// Returns false as soon as any edge is linear, so it is true only when all edges are
            /// curved. An empty collection gives true.
            /// </summary>
            private static bool CanPullEdges(ICollection<INominalEdge> nomEdges) {
                while(true) {
                    foreach(INominalEdge nomEdge in nomEdges) {
                        if(nomEdge.ModelerEdge.Type == EdgeType.Linear) {
                            return false;
                        }
                    }
                    return true;
                }
            }

            /// <summary>
            /// Checks the master of each face, not the occurrence, and fails on the first master
            /// that cannot move as an offset face. An empty collection gives true.
            /// </summary>
            private static bool AreMovableThinFaces(ICollection<INominalFace> nomFaces) {
                while(true) {
                    foreach(INominalFace nomFace in Occurrence.GetMasters(nomFaces)) {
                        if(!OffsetRelationshipHelper.IsMovableOffsetFace(nomFace)) {
                            return false;
                        }
                    }
                    return true;
                }
            }

            /// <summary>
            /// True for a sheet-metal part when a junction is selected, or when any live selected
            /// or preselected face is a bend face. Deleted and null faces are skipped.
            /// </summary>
            private bool IsSheetMetalBend() {
                while(true) {
                    if(!SelectionCache.IsSheetMetalPart) {
                        return false;
                    }

                    if(SelectionCache.SelectedSheetMetalJunctions != null &&
                        SelectionCache.SelectedSheetMetalJunctions.Count > 0) {
                        return true;
                    }

                    if(SelectionCache.SelectedOrPreselectedFaces.Count > 0) {
                        foreach(INominalFace selFace in SelectionCache.SelectedOrPreselectedFaces) {
                            if(selFace != null && !selFace.IsDeleted &&
                                SheetMetalGeometry.IsBendFace(selFace)) {
                                return true;
                            }
                        }
                    }
                    return false;
                }
            }

            bool IsDrapeSelection {
                get {
                    while(true) {
                        // A drape needs exactly one selected face and exactly one secondary item,
                        // and that item must be a body.
                        if(SelectionCache.SelectedFaces.Count != 1 || SelectionCache.SecondarySelection.Count != 1) {
                            return false;
                        }

                        INominalFace face = SelectionCache.FirstSelectedFace;
                        if(face == null) {
                            return false;
                        }

                        INominalBody body = SelectionCache.SecondarySelection.GetFirstMember() as INominalBody;
                        if(body == null) {
                            return false;
                        }

                        // The face must be the only face of its body, and that body must be open.
                        if(face.Parent.Faces.Count != 1 || face.Parent.Form.Body.IsClosedBody) {
                            //must be picking an open ended body
                            return false;
                        }
                        if(face.Parent == body) {
                            //cannot pull onto itself
                            return false;
                        }

                        return true;
                    }
                }
            }

            /// <summary>
            /// Accepts a draft when a primary face can be pulled against the secondary selection.
            /// It passes when a planar selected face has a normal perpendicular to a planar limit
            /// face, or when the previous puller was a draft, or when the limit face is adjacent to
            /// a selected face, or when the secondary selection gives an axis plane. Otherwise at
            /// least two secondary edges are needed, and each must lie on one of the selected
            /// faces.
            /// </summary>
            private bool IsDraftSelection(IPuller oldPuller) {
                while(true) {
                    if(SelectionCache.Selection.Count == 0 || SelectionCache.SecondarySelection.Count == 0) {
                        return false;
                    }

                    ICollection<INominalFace> nomFaces = ToolHelper.GetSelectedFaces(SelectionCache.Selection);
                    if(nomFaces.Count == 0) {
                        return false;
                    }

                    INominalFace nomLimitFace = CommandHelper.GetFirstNominalFace(SelectionCache.SecondarySelection);
                    IPlane limitPlane = null;
                    if(nomLimitFace != null) {
                        // Only the first face in the secondary selection is read as the limit, and
                        // only a planar surface sets limitPlane.
                        limitPlane = ((IDesignFace)nomLimitFace).ModelerFace.GetSurface<IPlane>();
                    }

                    if(limitPlane != null) {
                        foreach(INominalFace nomFace in nomFaces) {
                            IPlane plane = ((IDesignFace)nomFace).ModelerFace.GetSurface<IPlane>();
                            if(plane != null) {
                                Direction zAxis = plane.DirZ;
                                if(zAxis.IsPerpendicularTo(limitPlane.DirZ) || oldPuller is DraftPuller) {
                                    return true;
                                }
                            }
                        }
                        foreach(INominalFace nomFace in SelectionCache.SelectedFaces) {
                            // The adjacency test uses the master of the limit face, so a selected
                            // occurrence face is looked up among the master's adjacent faces.
                            if(Occurrence.GetMaster(nomLimitFace).AdjacentFaces.Contains(nomFace)) {
                                // Adding support for pulling up to an adjacent face
                                return true;
                            }
                        }
                    }
                    limitPlane = CommandHelper.GetAxisPlane(SelectionCache.SecondarySelection);
                    if(limitPlane != null) {
                        return true;
                    }

                    ICollection<INominalEdge> nomEdges = ToolHelper.GetSelectedEdges(SelectionCache.SecondarySelection);
                    // Fewer than two edges cannot define a draft hinge, so one edge or none fails
                    // here.
                    if(nomEdges.Count < 2) {
                        return false;
                    }
                    foreach(INominalEdge nomEdge in nomEdges) {
                        bool anyFound = false;
                        foreach(INominalFace nomFace in nomFaces) {
                            if(nomFace.Edges.Contains(nomEdge)) {
                                anyFound = true;
                                break;
                            }
                        }
                        if(!anyFound) {
                            return false;
                        }
                    }
                    return true;
                }
            }

            /// <summary>
            /// Called when a drag starts to adjust the puller for the drag transform. An extrude
            /// may become an offset when IsOffsetMode accepts the transform. Surface thickening
            /// then replaces the result under the conditions below. The original extrude kind is
            /// kept in isExtrudeDirection for GetThickenPuller.
            /// </summary>
            public IPuller UpdatePullerInDragStart(Matrix trans) {
                while(true) {
                    IPuller puller = tool.ActivePuller;
                    PullAction action = puller == null ? PullAction.None : puller.Action;
                    bool isExtrudeDirection = false;
                    if(action == PullAction.Extrude || action == PullAction.ExtrudeDirection) {
                        isExtrudeDirection = action == PullAction.ExtrudeDirection;
                        if(IsOffsetMode(trans)) {
                            puller = OffsetPuller;
                            action = puller.Action;
                        }
                    }

                    // Control only counts under the current-behavior check. When it is held,
                    // thickening is suppressed.
                    bool ctrl = LegacyBehavior.IsCurrent(1.148) &&
                                ModifierKeyHelper.IsPressed(Keys.Control);

                    // A laminar-edge extrude is always turned into a thickening puller, before any
                    // of the other conditions are checked.
                    if(action == PullAction.ExtrudeLaminarEdge) {
                        return GetThickenPuller(isExtrudeDirection);
                    }
                    // Thickening applies only with no meshes or mesh points selected, Control not
                    // counted, the ThickenSurfaces option on, every selected face on a non-solid
                    // body, and no OffsetFaceCurveHandle selected or focused.
                    if(!(SelectionCache.SelectedMeshes.Count > 0 || SelectionCache.SelectedMeshPoints.Count > 0 || ctrl ||
                        !tool.Options.ThickenSurfaces ||
                        !AreAllFacesOpen(SelectionCache.SelectedOrPreselectedFaces) ||
                        tool.SelectedHandle is OffsetFaceCurveHandle ||
                        tool.FocusedHandle is OffsetFaceCurveHandle)) {
                        if(action == PullAction.ExtrudeDirection || action == PullAction.Extrude) {
                            // An extrude is thickened only when the tool is symmetric. An
                            // offset-type action is thickened only when no axes are selected. Any
                            // other action keeps the original puller.
                            if(tool.IsSymmetric) {
                                return GetThickenPuller(isExtrudeDirection);
                            }
                        }
                        if((action == PullAction.Offset || action == PullAction.CopyOffset ||
                            action == PullAction.Cylinder || action == PullAction.Sphere ||
                            action == PullAction.Cone || action == PullAction.Torus) &&
                            SelectionCache.SelectedAxes.Count == 0) {
                            return GetThickenPuller(isExtrudeDirection);
                        }
                    }
                    return puller;
                }
            }


            /// <summary>
            /// Returns false when any face's parent body is a solid. An empty collection gives
            /// true.
            /// </summary>
            private static bool AreAllFacesOpen(ICollection<INominalFace> selectedFaces) {
                while(true) {
                    foreach(INominalFace face in selectedFaces) {
                        if(face.Parent.Type == DesignBodyType.Solid) {
                            return false;
                        }
                    }
                    return true;
                }
            }

            /// <summary>
            /// True for faces that ToolHelper reports as cylinder, cone, torus or sphere.
            /// </summary>
            private static bool IsAxial(INominalFace face) {
                return ToolHelper.IsCylinder(face) || ToolHelper.IsCone(face) ||
                       ToolHelper.IsTorus(face) || ToolHelper.IsCone(face) || ToolHelper.IsSphere(face);
            }

            /// <summary>
            /// These shape tests look only at the first selected face, and each also requires an
            /// empty secondary selection. That selection is read from the tool's current context
            /// through IHasSelection, not from SelectionCache.
            /// </summary>
            private bool IsNotPlane => !ToolHelper.IsPlane(SelectionCache.FirstSelectedFace) &&
                                       ((IHasSelection)tool.CurrentContext).SecondarySelection.Count == 0;

            private bool IsCylinder => ToolHelper.IsCylinder(SelectionCache.FirstSelectedFace) &&
                                       ((IHasSelection)tool.CurrentContext).SecondarySelection.Count == 0;

            private bool IsTorus => ToolHelper.IsTorus(SelectionCache.FirstSelectedFace) &&
                                    ((IHasSelection)tool.CurrentContext).SecondarySelection.Count == 0;

            /// <summary>
            /// A torus qualifies only when its face is alive, has a modeler face, and Accuracy
            /// reports its major radius as positive. A missing face or surface gives false.
            /// </summary>
            private bool IsPositiveTorus {
                get {
                    while(true) {
                        if(!IsTorus) {
                            return false;
                        }
                        INominalFace nominalFace = SelectionCache.FirstSelectedFace;
                        ITorus torus = NominalHelper.IsAlive(nominalFace) && (nominalFace as IDesignFace).ModelerFace != null
                                           ?
                                           (nominalFace as IDesignFace).ModelerFace.GetSurface<ITorus>()
                                           : null;
                        return torus != null && Accuracy.LengthIsPositive(torus.MajorRadius);
                    }
                }
            }

            private bool IsCone => ToolHelper.IsCone(SelectionCache.FirstSelectedFace) &&
                                   ((IHasSelection)tool.CurrentContext).SecondarySelection.Count == 0;

            /// <summary>
            /// Unlike the other shape tests, a sphere also requires that no edges are selected or
            /// preselected.
            /// </summary>
            private bool IsSphere {
                get {
                    while(true) {
                        return ToolHelper.IsSphere(SelectionCache.FirstSelectedFace) &&
                               !SelectionCache.HasSelectedOrPreselectedEdges &&
                               ((IHasSelection)tool.CurrentContext).SecondarySelection.Count == 0;
                    }
                }
            }
        }
    }
}
