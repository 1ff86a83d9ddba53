/*
 * Builds the on-screen handles for pulling sheet metal edges and turns a handle drag or an up-to
 * pick into an ExtrudeSheetMetalEdgesCommand or ExtrudeSheetMetalEdgesUpToCommand. SetupHandles
 * looks at the first selected edge and chooses which handles to show: a sheet-normal or angled
 * handle, an end-face handle, an up-to handle, and two edge-extent handles for a single straight
 * edge. Pull and TryPullUpTo read the current options through GetExtrudeInfo, adjust the angle or
 * distance, and build the command. When either extent handle has moved, only the first selected
 * edge is passed on, together with the extent points. The fields pullHandle1, angledNormalHandle,
 * edgeExtentHandles, color and sheetSide carry state between handle setup, rendering, status text
 * and pull calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Edge puller for sheet metal bodies, built on EdgePuller, whose Handles list, SelectionCache,
    /// Tool and Window it uses throughout.
    /// </summary>
    internal class SheetMetalEdgePuller : EdgePuller
    {
        public SheetMetalEdgePuller(PullTool tool)
          : base(tool)
        {
            // Sheet metal edge pulls show no ruler dimension, so the tool's ruler is removed as
            // soon as this puller is created.
            tool.RemoveRulerDimension();
        }

        /// <summary>
        /// Recomputes the angled handle direction from the current angle input and passes it to
        /// angledNormalHandle, then redraws. Nothing happens when no edge is selected, when neither
        /// a sheet face nor a junction end face is found, or when the face normals at the edge are
        /// not perpendicular. The display is still refreshed when the direction is computed but no
        /// angled handle exists.
        /// </summary>
        public void UpdateBendAngle()
        {
            while (true)
            {
                INominalEdge firstSelectedEdge = SelectionCache.FirstSelectedEdge;
                if (firstSelectedEdge != null)
                {
                    INominalFace sheet = SheetMetalGeometry.GetSheetFace(firstSelectedEdge);
                    // Because of the short-circuit, the junction check runs only when there is no
                    // sheet face, and its out value then replaces the null sheet.
                    if (sheet == null && !ExtrudeSheetMetalEdgesCommand.IsJunctionEdgeAndAdjacentEndFace(firstSelectedEdge, out sheet))
                        break;

                    Direction resultDir;
                    if (TryCalculateNormalHandleAngle(firstSelectedEdge, sheet, out resultDir))
                    {
                        if (angledNormalHandle != null)
                            angledNormalHandle.UpdateBaseDirection(resultDir);

                        this.Window.UpdateScenes(UpdateSceneType.Display, false, true);
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Works out the direction of the angled handle. A unit circle is centred on the edge
        /// midpoint and spanned by the adjacent face's normal and the sheet face's normal, both
        /// taken at that midpoint. The circle is evaluated at the angle input, and the result is
        /// the direction from the midpoint to that point on the circle, so it always lies in the
        /// plane of the two normals.
        /// </summary>
        private bool TryCalculateNormalHandleAngle(INominalEdge nomEdge, INominalFace sheetNomFace, out Direction dir)
        {
            while (true)
            {
                // The out value is assigned before any return. On the non-perpendicular exit below
                // it therefore stays Zero, and callers fall back to the plain normal handle.
                dir = Direction.Zero;
                if (nomEdge == null)
                    return TryGetHelper.Failed(out dir);

                if (sheetNomFace == null)
                    return TryGetHelper.Failed(out dir);

                // The adjacent face is the one on the other side of the edge from the sheet face;
                // without it there is no second axis for the circle.
                INominalFace nomAdjFace = NominalHelper.GetAdjacentFace(nomEdge, sheetNomFace);
                if (nomAdjFace == null)
                    return TryGetHelper.Failed(out dir);

                var normalAdj = FaceGeometry.Normal(nomAdjFace.ModelerFace, nomEdge.ModelerEdge.MidPoint);
                var ang = this.Tool.SheetMetalOptionsGroup.AngleInput.Value;
                var normalSheet = FaceGeometry.Normal(sheetNomFace.ModelerFace, nomEdge.ModelerEdge.MidPoint);

                // Only perpendicular face normals produce an angled direction; any other pair
                // returns false.
                if (!normalAdj.IsPerpendicularTo(normalSheet))
                    return false;

                var halfCircle = new Circle(nomEdge.ModelerEdge.MidPoint, normalAdj, normalSheet, 1);
                var halfCircleMidPoint = halfCircle.Evaluate(ang).Point;
                dir = new Direction(nomEdge.ModelerEdge.MidPoint, halfCircleMidPoint);
                return true;
            }
        }

        /// <summary>
        /// Preselection is ignored while something is selected, except in UpTo mode. There
        /// SetupHandles and TryPullUpTo need the preselected target under the cursor.
        /// </summary>
        public override bool IgnorePreselection
        {
            get
            {
                return this.Tool.SelectionCache.Selection.Count > 0 && (this.Tool.PullSelectMode != PullSelectMode.UpTo);
            }
        }

        /// <summary>
        /// Returns true when every face has at least one offset relationship. An empty collection
        /// also returns true, because the loop never runs. SetupHandles shows no handles for an
        /// edge whose faces all pass this test.
        /// </summary>
        private static bool AllFacesOffset(ICollection<INominalFace> nomFaces)
        {
            while (true)
            {
                foreach (var nomFace in nomFaces)
                {
                    if (OffsetRelationshipHelper.FindRelationships(nomFace, null).Count == 0)
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Rebuilds the handle set from scratch each time. Every early break leaves Handles empty,
        /// because it was cleared first, and leaves color unchanged. The direction of the main
        /// handle is chosen in this order: a line from the secondary selection, then the Z axis of
        /// the secondary oriented box, then a face normal. Only the last of these allows the angled
        /// handle and the end-face handle.
        /// </summary>
        public override void SetupHandles()
        {
            while (true)
            {
                this.Handles.Clear();

                INominalEdge firstSelectedEdge = this.SelectionCache.FirstSelectedEdge;
                if (firstSelectedEdge == null)
                    break;

                // When the edge or its other end edge belongs to a junction, handles appear only
                // for the ExposedEndFaces junction type, and only when the edge has an end face.
                var junc = SheetMetalHelper.GetJunctionFromGivenOrOtherEndEdge(firstSelectedEdge);
                if (junc != null)
                {
                    if (junc.Type != SheetMetalJunctionType.ExposedEndFaces)
                        break;

                    if (SheetMetalGeometry.GetEndFace(firstSelectedEdge) == null)
                        break;
                }

                ISheetMetalObject sheet;
                if (SheetMetalObject.TryGetOneSheetMetalObject(firstSelectedEdge, out sheet))
                    break;

                if (AllFacesOffset(firstSelectedEdge.Faces))
                    break;

                INominalFace faceForBendModification;
                // Bend modification needs a face to act on, and it applies only when a single edge
                // is pulled. With several selected or preselected edges it is turned off.
                var modifyAngle = ExtrudeSheetMetalEdgesCommand.IsUsedForModifyBend(firstSelectedEdge, out faceForBendModification);

                if (modifyAngle && SelectionCache.SelectedOrPreselectedEdges.Count > 1)
                    modifyAngle = false;

                bool bendJunction = false;
                // The junction test is made only when no bend is being modified, and it may
                // overwrite faceForBendModification with the junction's adjacent face.
                if (!modifyAngle)
                    bendJunction = ExtrudeSheetMetalEdgesCommand.IsJunctionEdgeAndAdjacentEndFace(firstSelectedEdge, out faceForBendModification); //Junction edge 

                INominalFace firstSheetFace = SheetMetalGeometry.GetSheetFace(firstSelectedEdge);
                // At least one of these must hold: a sheet face, a bend to modify, or a junction
                // edge. Otherwise there is no face from which to take a direction.
                if (firstSheetFace == null && !modifyAngle && !bendJunction)
                    break;

                IFrame defaultFrame = null;
                if (this.SelectionCache.SecondarySelectionOrientedBox.IsEmpty == false)
                    defaultFrame = this.SelectionCache.SecondarySelectionOrientedBox.Frame;

                ICollection<IEvaluation> includedEvals;
                var orientLine = LineFactory.GetCommonLineOrAxisOrInterpolatedLineFromObjects(this.SelectionCache.SecondarySelectionOrPreselection, out includedEvals);

                var edgeMidPoint = firstSelectedEdge.ModelerEdge.MidPoint;
                bool fixDir;
                Direction handleDir;

                // An explicit line or frame from the secondary selection fixes the direction
                // (fixDir = true). This later suppresses both the angled direction and the
                // end-face handle.
                if (orientLine != null)
                {
                    handleDir = orientLine.Direction;
                    fixDir = true;
                }
                else if (defaultFrame != null)
                {
                    handleDir = defaultFrame.DirZ;
                    fixDir = true;
                }
                else
                {
                    // The bend or junction face normal is taken at the edge midpoint. The sheet
                    // face normal is taken without a point.
                    if (modifyAngle || bendJunction)
                        handleDir = FaceGeometry.Normal(faceForBendModification.ModelerFace, edgeMidPoint);
                    else
                        handleDir = FaceGeometry.Normal(firstSheetFace.ModelerFace);
                    fixDir = false;
                }

                // The handle plane passes through the edge midpoint and is normal to the chosen
                // handle direction.
                var frame = new Frame(edgeMidPoint, handleDir);
                var plane = new Plane(frame.Origin, frame.DirZ);
                // True when the edge is actually selected rather than only preselected. Every
                // handle built here receives it.
                var syncSelect = this.SelectionCache.Selection.Contains(firstSelectedEdge);

                if (ShowSheetNormalHandle(this.SelectionCache.SelectedOrPreselectedEdges))
                {
                    var isAngleNormalHandle = false;
                    Direction normal = handleDir;
                    // The angled direction is tried only when the sheet metal options are visible,
                    // no bend is being modified, and the direction is not fixed. In the junction
                    // case firstSheetFace is null, so the bend face is used instead.
                    if (this.Tool.SheetMetalOptionsGroup.Visible && !modifyAngle && !fixDir)
                    {
                        if (TryCalculateNormalHandleAngle(firstSelectedEdge, firstSheetFace ?? faceForBendModification, out Direction resultDir))
                        {
                            normal = resultDir;
                            isAngleNormalHandle = true; // change the color
                        }
                    }

                    var info = new PullEdgeHandleInfo(edgeMidPoint, normal, PullEdgeHandleType.Offset)
                    {
                        IsSheetMetal = true
                    };
                    // The tangent face matches the face whose normal produced handleDir above.
                    if (modifyAngle || bendJunction)
                        info.TangentFace = faceForBendModification;
                    else
                        info.TangentFace = firstSheetFace;
                    // The angled and plain handles differ only in the type passed here. Only the
                    // angled one is remembered in angledNormalHandle for UpdateBendAngle.
                    var type = isAngleNormalHandle ? SheetMetalPullEdgeHandle.HandleType.NormalToAdjacentFace : SheetMetalPullEdgeHandle.HandleType.Normal;
                    this.pullHandle1 = new SheetMetalPullEdgeHandle("PullEdgeHandle1", this.Tool.Window, plane, firstSelectedEdge, info, syncSelect, type, this.Tool.Options);
                    Handles.Add(pullHandle1);
                    if (isAngleNormalHandle)
                        angledNormalHandle = pullHandle1;
                }


                // The second handle pulls the edge along the normal of its end face. It exists
                // only with a free direction and a planar end face.
                if (!fixDir)
                {
                    INominalFace firstSelectedEndFace = SheetMetalGeometry.GetEndFace(firstSelectedEdge);
                    if (firstSelectedEndFace != null)
                    {
                        if (firstSelectedEndFace.ModelerFace.Surface.GetSurface<IPlane>() != null) //End plane
                        {
                            var shouldNotContinue = false;
                            // For a flange form chain, every other edge in the chain must also
                            // have a planar end face, or the end-face handle is not offered.
                            if (SheetMetalFormHelper.IsFlangeFormChain(this.SelectionCache.SelectedOrPreselectedEdges))
                            {
                                foreach (var nomEdge in this.SelectionCache.SelectedOrPreselectedEdges)
                                {
                                    if (nomEdge != firstSelectedEdge)
                                    {
                                        INominalFace appendingEndFace = SheetMetalGeometry.GetEndFace(nomEdge);
                                        if (appendingEndFace == null || (appendingEndFace.ModelerFace.Surface.GetSurface<IPlane>() == null))
                                        {
                                            shouldNotContinue = true;
                                        }
                                    }
                                }
                            }
                            // The end-face handle is also left out while a bend is being modified
                            // and for miter chains.
                            if (!shouldNotContinue && !modifyAngle && !ExtrudeSheetMetalEdgesCommand.IsMiterChain(this.SelectionCache.SelectedOrPreselectedEdges))
                            {
                                handleDir = FaceGeometry.Normal(firstSelectedEndFace.ModelerFace);
                                var info = new PullEdgeHandleInfo(edgeMidPoint, handleDir, PullEdgeHandleType.Offset);
                                info.IsSheetMetal = true;
                                info.TangentFace = firstSelectedEndFace;
                                this.pullHandle2 = new SheetMetalPullEdgeHandle("PullEdgeHandle2", this.Tool.Window, plane, firstSelectedEdge,
                                                     info, syncSelect, SheetMetalPullEdgeHandle.HandleType.NormalToEndFace, this.Tool.Options);
                                Handles.Add(this.pullHandle2);
                            }
                        }
                    }
                }


                // Up to edge 
                if (this.Tool.PullSelectMode == PullSelectMode.UpTo)
                {
                    // In UpTo mode the target is whatever sits under the cursor. Only edges on a
                    // different, junction-unconnected body are handled here.
                    // BodyConnectWithBodyByJunction also returns true for the same body, so edges
                    // of the pulled body are excluded as well.
                    IEvaluation target = this.CurrentContext.PreselectionPoint.Target;
                    if (target != null)
                    {
                        if (target is INominalEdge targetEdge && targetEdge != firstSelectedEdge && !BodyConnectWithBodyByJunction(targetEdge.Parent, firstSelectedEdge.Parent))
                        {
                            ILine thisEdgeLine = CurveSimplifyHelper.SimplifyCurveToLine(firstSelectedEdge.ModelerEdge);
                            ILine targetEdgeLine = CurveSimplifyHelper.SimplifyCurveToLine(targetEdge.ModelerEdge);
                            if (thisEdgeLine != null && targetEdgeLine != null)
                            {
                                // For parallel edges the direction is perpendicular toward the
                                // target line. Example: this edge runs along X with its midpoint
                                // at the origin, and the target runs along X through (0,5,0). The
                                // projection is (0,5,0), so the direction is +Y.
                                if (thisEdgeLine.Direction.IsParallelTo(targetEdgeLine.Direction))
                                {
                                    handleDir = (targetEdgeLine.ProjectPoint(edgeMidPoint).Point - edgeMidPoint).Direction;
                                }
                                // perpendicular: using one middle point to extrude
                                else if (thisEdgeLine.Direction.IsPerpendicularTo(targetEdgeLine.Direction))
                                {
                                    // For perpendicular edges the direction points from this
                                    // edge's midpoint to the target edge's midpoint.
                                    handleDir = (targetEdge.ModelerEdge.MidPoint - edgeMidPoint).Direction;
                                }
                                // in plane: using intersect point to extrude
                                else
                                {
                                    // In the general case, the plane through the midpoint normal
                                    // to this edge is intersected with the target line. If they do
                                    // not meet, handleDir keeps its earlier value.
                                    Plane inThisEdgePlane = new Plane(edgeMidPoint, thisEdgeLine.Direction);
                                    Point3D point3D;
                                    if (inThisEdgePlane.TryGetPointInPlane(targetEdgeLine, out point3D))
                                    {
                                        handleDir = (point3D - edgeMidPoint).Direction;
                                    }
                                }
                                // A usable direction replaces every handle added so far. In UpTo
                                // mode only this up-to handle, plus any extent handles, remain,
                                // and the frame and plane are rebuilt around the new direction.
                                if (!handleDir.IsZero)
                                {
                                    this.Handles.Clear();
                                    frame = new Frame(edgeMidPoint, handleDir);
                                    plane = new Plane(frame.Origin, frame.DirZ);
                                    PullEdgeHandleInfo info2 = new PullEdgeHandleInfo(edgeMidPoint, handleDir, PullEdgeHandleType.Offset);
                                    info2.IsSheetMetal = true;
                                    this.pullHandle1 = new SheetMetalPullEdgeHandle("PullEdgeHandle1", this.Tool.Window, plane, firstSelectedEdge, info2, syncSelect, SheetMetalPullEdgeHandle.HandleType.UpTo, this.Tool.Options);
                                    Handles.Add(this.pullHandle1);
                                }
                            }
                        }
                    }
                }

                // Extend edge
                if (this.SelectionCache.SelectedOrPreselectedEdges.Count == 1 && firstSelectedEdge.TrimmedCurve.IsGeometry<ILine>())
                {
                    // Outside UpTo mode both extent handles are recreated, which clears any
                    // earlier drag. In UpTo mode existing handles on the same edge are kept, so a
                    // moved extent survives the setup passes that run while the user picks a
                    // target.
                    if (this.Tool.PullSelectMode != PullSelectMode.UpTo || (edgeExtentHandles[0] == null || (edgeExtentHandles[0] != null && edgeExtentHandles[0].SelectEdge != firstSelectedEdge)))
                        edgeExtentHandles[0] = new EdgeExtentHandle(this.Window, firstSelectedEdge, firstSelectedEdge.ModelerEdge.StartPoint, EdgeExtentHandle.HandleType.Start, syncSelect);
                    if (this.Tool.PullSelectMode != PullSelectMode.UpTo || (edgeExtentHandles[1] == null || (edgeExtentHandles[1] != null && edgeExtentHandles[1].SelectEdge != firstSelectedEdge)))
                        edgeExtentHandles[1] = new EdgeExtentHandle(this.Window, firstSelectedEdge, firstSelectedEdge.ModelerEdge.EndPoint, EdgeExtentHandle.HandleType.End, syncSelect);
                    // Both slots are filled by the two lines above, so AddRange adds exactly the
                    // start and end extent handles.
                    Handles.AddRange(edgeExtentHandles);
                }

                // Only reached on a successful setup. Render uses this colour for the extent
                // cylinder.
                color = GetBodyColor(this.Window, firstSelectedEdge.Parent);
                break;
            }
        }

        /// <summary>
        /// Forces the body colour to full saturation. A grey colour (saturation below 0.0001) also
        /// gets a hue of 120.
        /// </summary>
        static public Color GetBodyColor(IInteractionWindow window, INominalBody nomBody)
        {
            // The colour is resolved through the window's overlay appearance on top of the body's
            // appearance, including visual overrides, and then converted to HLS. Only hue and
            // saturation change; lightness is kept. Example: a grey of saturation 0 becomes hue
            // 120 and saturation 1 at its original lightness.
            while (true)
            {
                var nomBodyColor = (ColorHls)window.GetOverlayAppearance(nomBody).ResolveColor(AppearanceHelper.GetColor(nomBody, window.VisualOverrides));
                if (nomBodyColor.Saturation < 0.0001)
                {
                    nomBodyColor.Hue = 120f;
                    nomBodyColor.Saturation = 1f;
                }
                else
                    nomBodyColor.Saturation = 1f;
                return (Color)nomBodyColor;
            }
        }

        /// <summary>
        /// Decides whether the normal handle is offered. An empty collection returns false, and a
        /// continuous hem chain returns true. For a flange form chain every edge must be a line,
        /// circle or ellipse. Otherwise every edge must either be usable for bend modification or
        /// be a line. One failing edge returns false.
        /// </summary>
        private static bool ShowSheetNormalHandle(ICollection<INominalEdge> nomEdges)
        {
            while (true)
            {
                if (nomEdges.Count == 0)
                    return false;

                if (ExtrudeSheetMetalEdgesCommand.IsContinuousHemChain(nomEdges))
                    return true;

                foreach (var nomEdge in nomEdges)
                {
                    var edge = nomEdge.ModelerEdge;
                    if (SheetMetalFormHelper.IsFlangeFormChain(nomEdges))
                    {
                        if (edge.IsGeometry<ILine>() || edge.IsGeometry<ICircle>() || edge.IsGeometry<IEllipse>())
                            continue;
                    }
                    else
                    {
                        if (ExtrudeSheetMetalEdgesCommand.IsUsedForModifyBend(nomEdge, out _) || edge.IsGeometry<ILine>())
                            continue;
                    }
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Returns the first handle in Handles. After a normal setup that is the normal handle when
        /// one is shown, then the end-face handle, then the start extent handle. After an up-to
        /// rebuild it is the up-to handle.
        /// </summary>
        public override IInteractionHandler SelectedHandle
        {
            get
            {
                if (this.SelectionCache.FirstSelectedEdge == null)
                    return null;
                if (this.Handles.Count == 0)
                    return null;
                return this.Handles.GetFirstMember();
            }
        }

        /// <summary>
        /// Builds the status text from the edge count and a sheet-side phrase. For Automatic, a
        /// phrase already stored by Pull is kept, and the generic automatic phrase is used only
        /// when none is stored. The phrase is cleared after formatting, so each phrase is shown
        /// once.
        /// </summary>
        public override string Text
        {
            get
            {
                while (true)
                {
                    var count = this.SelectionCache.SelectedOrPreselectedEdges.Count;
                    if (count > 0 && this.SelectedHandle != null)
                    {
                        var info = GetExtrudeInfo();
                        switch (info.SheetSide)
                        {
                            case SheetMetalSheetSide.Automatic:
                                if (this.sheetSide == string.Empty)
                                {
                                    this.sheetSide = Properties.Resources.SheetMetalPullSideAutomatic;
                                }
                                break;
                            case SheetMetalSheetSide.FromInside:
                                this.sheetSide = Properties.Resources.SheetMetalPullSideInside;
                                break;
                            case SheetMetalSheetSide.FromOutside:
                                this.sheetSide = Properties.Resources.SheetMetalPullSideOutside;
                                break;
                            case SheetMetalSheetSide.SheetOffset:
                                this.sheetSide = Properties.Resources.SheetMetalPullSideOffset;
                                break;
                            default:
                                this.sheetSide = string.Empty;
                                break;
                        }
                        // The single-edge or multi-edge resource is chosen by count. Both are
                        // formatted with the count and the sheet-side phrase.
                        var str = string.Format(count == 1 ? Properties.Resources.PullActionExtrudeSheetMetalEdge : Properties.Resources.PullActionExtrudeSheetMetalEdges, count, sheetSide);
                        this.sheetSide = string.Empty;
                        return str;
                    }
                    break;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Reports whether dragging one edge works from inside or outside. It uses the master edge
        /// and that edge's sheet face, and returns None when there is no sheet face. The offset
        /// direction computed alongside is discarded.
        /// </summary>
        private SheetMetalPullMode GetSingleEdgePullMode(INominalEdge nomEdge, ExtrudeSheetMetalEdgesCommand.Info info, Direction dragDirection, double dragDistance, Matrix transToMaster)
        {
            while (true)
            {
                var edge = nomEdge.GetMaster();
                var face = SheetMetalGeometry.GetSheetFace(edge);
                if (face == null)
                    return SheetMetalPullMode.None;

                // transToMaster maps drag data into the master edge's space, because the edge and
                // face passed in are master objects.
                ExtrudeSheetMetalEdgesCommand.DeterminePullModeAndOffsetDirection(edge, face, transToMaster, info, dragDistance, dragDirection, out Direction offsetDir, out SheetMetalPullMode mode);
                return mode;
            }
        }

        /// <summary>
        /// Returns the automatic Inside or Outside phrase only when every pulled edge resolves to
        /// the same mode. Any mismatch, any None, form chains, no live edges, no common part or a
        /// failed both-side split all return an empty string.
        /// </summary>
        private string GetAutomaticStartedPullString(ICollection<INominalEdge> nomEdges, ExtrudeSheetMetalEdgesCommand.Info info, Direction dragDirection, double dragDistance)
        {
            while (true)
            {
                var edges = NominalHelper.GetAliveNomEdges(nomEdges);
                if (edges.Count == 0)
                    return string.Empty;

                if (!NominalHelper.TryGetCommonParent<INominalEdge, IPart>(edges, out IPart part))
                    return string.Empty;

                // GetSingleEdgePullMode works on master edges, so the inverse of the part's
                // transform is passed so that the drag can be mapped into master space.
                var inverse = part.GetTransformFromMaster().Inverse;

                SheetMetalPullMode resultMode;

                // For a miter chain the first edge alone decides the phrase.
                if (ExtrudeSheetMetalEdgesCommand.IsMiterChain(edges))
                {
                    var edge = edges.GetFirstMember();
                    var edgeMode = GetSingleEdgePullMode(edge, info, dragDirection, dragDistance, inverse);
                    if (edgeMode == SheetMetalPullMode.Inside)
                    {
                        return Properties.Resources.SheetMetalPullSideAutomaticInside;
                    }
                    if (edgeMode == SheetMetalPullMode.Outside)
                    {
                        return Properties.Resources.SheetMetalPullSideAutomaticOutside;
                    }
                    return string.Empty;
                }

                Dictionary<NominalEdgeChain, Direction> pullDirDict = new Dictionary<NominalEdgeChain, Direction>();
                // With symmetric pulling each chain gets its own direction from the both-side
                // split. Otherwise every chain uses the drag direction as it is.
                if (info.BothSide)
                {
                    if (!ExtrudeSheetMetalEdgesCommand.DeterminePullDirectionByBothSide(edges, dragDirection, pullDirDict))
                        return string.Empty;
                }
                else
                {
                    var chains = NominalEdgeChain.CreateChains(edges, false);
                    foreach (var chain in chains)
                        pullDirDict.Add(chain, dragDirection);
                }

                resultMode = SheetMetalPullMode.None;
                foreach (var pair in pullDirDict)
                {
                    if (SheetMetalFormHelper.IsFormChain(pair.Key.Edges))
                    {
                        return string.Empty;
                    }

                    // Modes must agree across all edges of all chains. Example: Inside then Inside
                    // gives Inside; Inside then Outside returns empty at once; any None also
                    // returns empty.
                    foreach (var edge in pair.Key.Edges)
                    {
                        var edgeMode = GetSingleEdgePullMode(edge, info, pair.Value, dragDistance, inverse);
                        if (edgeMode == SheetMetalPullMode.None)
                            return string.Empty;
                        if (resultMode == SheetMetalPullMode.None)
                            resultMode = edgeMode;
                        else if (resultMode != edgeMode)
                            return string.Empty;
                    }
                }
                if (resultMode == SheetMetalPullMode.Inside)
                {
                    return Properties.Resources.SheetMetalPullSideAutomaticInside;
                }
                if (resultMode == SheetMetalPullMode.Outside)
                {
                    return Properties.Resources.SheetMetalPullSideAutomaticOutside;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Builds the extrude command for a drag of the given offset. The angle is normalised to
        /// the drag side, the automatic side phrase is refreshed, and then one of two constructors
        /// is chosen. The single-edge constructor is used when the extent handles have moved, and
        /// the multi-edge constructor otherwise.
        /// </summary>
        public override ICommand Pull(IInteractionHandler handle, double offset, PullResults pullResults)
        {
            while (true)
            {
                PullEdgeHandle handle1 = handle as PullEdgeHandle;

                if (handle1 == null)
                    return null;

                var nomBehavior = this.SelectionCache.SheetMetalBehavior;

                var info = GetExtrudeInfo();

                // A null angle (the legacy options path) is passed on unchanged.
                if (info.Angle != null)
                {
                    var clampedAngle = info.Angle.Value;
                    clampedAngle = AngleHelper.ClampAround(clampedAngle, 0);
                    // With a negative offset the angle is mirrored across π. Example: a clamped
                    // angle of π/3 becomes π − π/3 = 2π/3, and a clamped −π/3 becomes π + (−π/3) =
                    // 2π/3 as well. With a positive offset only a negative angle changes, so −π/3
                    // becomes π/3.
                    if (Accuracy.LengthIsNegative(offset))
                    {
                        if (Accuracy.AngleIsPositive(clampedAngle) && Accuracy.CompareAngle(clampedAngle, Math.PI) < 0)
                            info.Angle = Math.PI - clampedAngle;
                        else
                            info.Angle = Math.PI + clampedAngle;
                    }
                    else
                    {
                        if (Accuracy.AngleIsNegative(clampedAngle))
                            info.Angle = -clampedAngle;
                    }
                }

                // Moved extent handles restrict the pull to the first selected edge. The start and
                // end points inside info come from those handles.
                if (EdgeExtentHandlesModified)
                {
                    if (info.SheetSide == SheetMetalSheetSide.Automatic)
                    {
                        // The phrase is computed for the first edge alone, matching the
                        // single-edge command below. SetStatusText then lets Text pick it up.
                        sheetSide = GetAutomaticStartedPullString(this.SelectionCache.FirstSelectedEdge.Collection(), info, handle1.Direction, offset);
                        this.Tool.SetStatusText();
                    }
                    var sheetMetalSettings = UserSettings.Default.SheetMetalSettings;
                    return new ExtrudeSheetMetalEdgesCommand(this.Tool.Window.RootContext, this.SelectionCache.FirstSelectedEdge, handle1.Direction, offset, info, this.Tool.DefaultGeometryCommandOptions, sheetMetalSettings.Create2DCorners, pullResults);
                }

                if (info.SheetSide == SheetMetalSheetSide.Automatic)
                {
                    sheetSide = GetAutomaticStartedPullString(this.SelectionCache.SelectedOrPreselectedEdges, info, handle1.Direction, offset);
                    this.Tool.SetStatusText();
                }

                INominalEdge selectedEdge = null;
                // Bending is preferred only for the plain Normal handle when the pull-edge option
                // is Bend. Angled, end-face and up-to handles never prefer a bend.
                bool preferBend = false;
                SheetMetalPullEdgeHandle sheetMetalHandle = handle as SheetMetalPullEdgeHandle;
                if (sheetMetalHandle != null)
                {
                    selectedEdge = sheetMetalHandle.Edge;
                    preferBend = (sheetMetalHandle.Type == SheetMetalPullEdgeHandle.HandleType.Normal && info.PullEdgeOption == SheetMetalPullEdgeOption.Bend);
                }
                var sheetMetalSettings1 = UserSettings.Default.SheetMetalSettings;
                return new ExtrudeSheetMetalEdgesCommand(this.Tool.Window.RootContext, this.SelectionCache.SelectedOrPreselectedEdges, selectedEdge, handle1.Direction, offset, info, this.Tool.DefaultGeometryCommandOptions, preferBend, sheetMetalSettings1.Create2DCorners, pullResults);
            }
        }

        /// <summary>
        /// Reads the current options together with this puller's extent-handle state.
        /// </summary>
        public ExtrudeSheetMetalEdgesCommand.Info GetExtrudeInfo()
        {
            return GetExtrudeSheetMetalEdgeInfo(this.Window, this.Tool, this.EdgeExtentHandlesModified, this.edgeExtentHandles);
        }

        /// <summary>
        /// Collects the pull options into an Info. Start and end points are filled only when the
        /// extents were modified, in which case both handles must exist. The new sheet metal path
        /// reads angle, effective bend radius and vee-die width from the options group. The legacy
        /// path fixes a Flat hem and SlipJoint corner relief and passes null angle, radius and
        /// width. Pull then skips angle normalisation, and TryPullUpTo falls back to the default
        /// radius and π/2.
        /// </summary>
        public static ExtrudeSheetMetalEdgesCommand.Info GetExtrudeSheetMetalEdgeInfo(IInteractionWindow window, PullTool tool, bool bEdgeExtentHandlesModified = false, EdgeExtentHandle[] edgeExtentHandles = null)
        {
            while (true)
            {
                Point3D? startPoint = null;
                Point3D? endPoint = null;
                if (bEdgeExtentHandlesModified)
                {
                    startPoint = edgeExtentHandles[0].Location;
                    endPoint = edgeExtentHandles[1].Location;
                }

                if (LegacyHelper.NewSheetMetal)
                {
                    var angle = tool.SheetMetalOptionsGroup.AngleInput.Value;
                    // The effective bend radius depends on the chosen angle and the vee-die width,
                    // so those two are read first.
                    var bendRadius = tool.SheetMetalOptionsGroup.BendRadiusInput.GetEffectiveValue(angle, tool.SheetMetalOptionsGroup.VeeDieWidthInput.Value);
                    var veeDieWidth = tool.SheetMetalOptionsGroup.VeeDieWidthInput.Value;
                    var sheetSide = tool.Options.SheetMetalSheetSide;
                    var bendReliefType = window.SheetMetalManager.CurrentReliefType;
                    var cornerReliefType = window.SheetMetalManager.CurrentCornerReliefType;
                    var miterType = window.SheetMetalManager.CurrentMiterType;
                    // Symmetric pulling needs both the enabling flag and the user's choice.
                    var bothSide = tool.Options.EnablePullSymetric && tool.Options.PullSymetric;
                    return new ExtrudeSheetMetalEdgesCommand.Info(window.SheetMetalManager.CurrentHemType,
                                                                  window.SheetMetalManager.CurrentJunctionType,
                                                                  bendReliefType, cornerReliefType, miterType, sheetSide,
                                                                  window.SheetMetalManager.CurrentHemCreationOption,
                                                                  tool.Options.SheetMetalPullEdgeOption, tool.Options.SheetMetalJoggleCreationOption,
                                                                  angle, bendRadius, veeDieWidth, startPoint, endPoint, bothSide);
                }
                return new ExtrudeSheetMetalEdgesCommand.Info(DisplaySheetMetalHemType.Flat, tool.Options.SheetMetalJunctionMode,
                                                              tool.Options.SheetMetalBendReliefType, SheetMetalCornerReliefType.SlipJoint, tool.Options.SheetMetalMiterType,
                                                              tool.Options.SheetMetalSheetSide, window.SheetMetalManager.CurrentHemCreationOption, tool.Options.SheetMetalPullEdgeOption,
                                                              tool.Options.SheetMetalJoggleCreationOption, null, null, null, startPoint, endPoint);
            }
        }

        /// <summary>
        /// False when either slot is empty. TryPullUpTo empties both slots after each up-to pick,
        /// so this stays false until SetupHandles creates new extent handles.
        /// </summary>
        bool EdgeExtentHandlesModified
        {
            get
            {
                if (edgeExtentHandles[0] == null || edgeExtentHandles[1] == null)
                    return false;

                return (edgeExtentHandles[0].Modified || edgeExtentHandles[1].Modified);
            }
        }

        /// <summary>
        /// Faces of any surface type and datums are accepted as up-to targets. Edges are accepted
        /// only when they simplify to a line, because line geometry is what TryPullUpTo and
        /// SetupHandles use for edges.
        /// </summary>
        public override bool IsValidPullUpToTarget(IEvaluation target)
        {
            if (target is INominalFace || target is IDatum)
            {
                return true;
            }
            else if (target is INominalEdge edge)
            {
                var targetLine = CurveSimplifyHelper.SimplifyCurveToLine(edge.ModelerEdge);
                if (targetLine != null)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Turns an up-to pick into a command. Most exits return true even when command stays null,
        /// such as a non-planar face, no intersection or a distance that is not positive. False is
        /// returned only when there is no sheet metal behaviour, or when a junction-connected edge
        /// target finds no sheet face.
        /// </summary>
        public override bool TryPullUpTo(IInteractionHandler handle, IEvaluation target, PullResults pullResults, out ICommand command)
        {
            while (true)
            {
                command = null;
                if (this.Handles.Count == 0)
                    return true;
                PullEdgeHandle pullEdgeHandle = handle as PullEdgeHandle;
                if (pullEdgeHandle == null)
                {
                    Session.Current.StatusQueue.ReportStatus(Properties.Resources.SheetMetalPullUpToNoHandleSelectedMessage, StatusMessageType.Warning);
                    return true;
                }

                INominalEdge selectedEdge = null;
                bool preferBend = false;
                SheetMetalPullEdgeHandle sheetMetalHandle = handle as SheetMetalPullEdgeHandle;
                if (sheetMetalHandle != null)
                {
                    selectedEdge = sheetMetalHandle.Edge;
                    preferBend = (sheetMetalHandle.Type == SheetMetalPullEdgeHandle.HandleType.Normal && this.Tool.Options.SheetMetalPullEdgeOption == SheetMetalPullEdgeOption.Bend);
                }

                var behavior = this.SelectionCache.SheetMetalBehavior;
                if (behavior == null)
                    return false;

                var info = this.GetExtrudeInfo();

                var targetAsFace = target as INominalFace;
                var targetAsDatum = target as IDatum;
                var targetAsEdge = target as INominalEdge;

                if (targetAsFace != null || targetAsDatum != null)
                {
                    IPlane targetPlane = null;
                    if (targetAsFace != null)
                        targetPlane = targetAsFace.ModelerFace.Surface.GetSurface<IPlane>();
                    else if (targetAsDatum != null)
                        targetPlane = targetAsDatum.Plane;
                    if (targetPlane == null)
                        return true;

                    Point3D point3D;
                    // The target point is where the line through the handle, along its direction,
                    // meets the target plane. A line parallel to the plane gives no point and no
                    // command.
                    if (!targetPlane.TryGetPointInPlane(new Line(pullEdgeHandle.Location, pullEdgeHandle.Direction), out point3D))
                        return true;

                    double distance = (point3D - pullEdgeHandle.Location).Magnitude;

                    // For flange form chains the distance is reduced by r·tan(θ/2). Example: r = 1
                    // and θ = π/2 give tan(π/4) = 1, so one unit is taken off.
                    if (SheetMetalFormHelper.IsFlangeFormChain(this.SelectionCache.SelectedOrPreselectedEdges))
                    {
                        var bendRadius = info.BendRadius != null ? info.BendRadius.Value : SheetMetalCommandHelper.GetDefaultInnerBendRadius(behavior);
                        var angle = info.Angle != null ? info.Angle.Value : AngleHelper.HalfPi;

                        distance -= bendRadius * Math.Tan(angle / 2);
                    }

                    // The magnitude is never negative, so this rejects a zero distance or one that
                    // the bend reduction made negative.
                    if (!Accuracy.LengthIsPositive(distance))
                        return true;

                    var firstOwningBody = this.SelectionCache.FirstSelectedEdge.Parent;
                    INominalBody owningBody = null;
                    if (targetAsFace != null)
                        owningBody = targetAsFace.Parent;
                    // owningBody is set only for face targets, so for a datum the first comparison
                    // is false and targetAsFace is not dereferenced. When the intersection lies
                    // inside a face of the pulled body itself, the sheet thickness and both side
                    // offsets are subtracted as well.
                    if (firstOwningBody == owningBody && targetAsFace.ModelerFace.ContainsParam(targetPlane.ProjectPoint(point3D).Param))
                    {
                        distance -= behavior.Thickness + info.LeftOffset + info.RightOffset; // Front Sheet Face mode is changed to Outside, left & right is no use
                    }

                    // The sign is applied after the positivity check. A target behind the handle
                    // produces a negative pull.
                    if (Vector.Dot(pullEdgeHandle.Direction, new Vector(pullEdgeHandle.Location, point3D)) < 0)
                        distance = -distance;

                    var sheetMetalSettings = UserSettings.Default.SheetMetalSettings;
                    if (EdgeExtentHandlesModified)
                        command = new ExtrudeSheetMetalEdgesCommand(this.Tool.Window.RootContext, this.SelectionCache.FirstSelectedEdge, pullEdgeHandle.Direction, distance, info,
                                                                this.Tool.DefaultGeometryCommandOptions, sheetMetalSettings.Create2DCorners, pullResults);
                    else
                        command = new ExtrudeSheetMetalEdgesCommand(this.Tool.Window.RootContext, this.SelectionCache.SelectedOrPreselectedEdges, selectedEdge, pullEdgeHandle.Direction, distance, info,
                                                                this.Tool.DefaultGeometryCommandOptions, preferBend, sheetMetalSettings.Create2DCorners, pullResults);
                }
                else if (targetAsEdge != null)
                {
                    var firstOwningBody = this.SelectionCache.FirstSelectedEdge.Parent;
                    // Edges on the same or a junction-connected body get a computed distance and a
                    // normal extrude. Other bodies go to the up-to command, which receives the
                    // target itself.
                    if (BodyConnectWithBodyByJunction(firstOwningBody, targetAsEdge.Parent))
                    {
                        var thisEdgeLine = CurveSimplifyHelper.SimplifyCurveToLine(this.SelectionCache.FirstSelectedEdge.ModelerEdge);
                        var targetEdgeLine = CurveSimplifyHelper.SimplifyCurveToLine(targetAsEdge.ModelerEdge);
                        if (thisEdgeLine != null && targetEdgeLine != null)
                        {
                            // The shortest segment between the two edge lines gives both the
                            // distance and the direction used in the test below.
                            var shortestLine = Line.GetShortestDistance(thisEdgeLine, targetEdgeLine);
                            var normalVector = new Vector(shortestLine);
                            double distance = 0;
                            var sheetFace = SheetMetalGeometry.GetSheetFace(this.SelectionCache.FirstSelectedEdge);
                            if (sheetFace == null)
                            {
                                // When the geometry helper finds no sheet face, the first adjacent
                                // face accepted by IsSheetFace is used instead.
                                foreach (INominalFace face in this.SelectionCache.FirstSelectedEdge.Faces)
                                {
                                    if (SheetMetalHelper.IsSheetFace(face))
                                    {
                                        sheetFace = face;
                                        break;
                                    }
                                }
                            }
                            if (sheetFace == null)
                                return false;
                            var normal = FaceGeometry.Normal(sheetFace.ModelerFace, this.SelectionCache.FirstSelectedEdge.ModelerEdge.MidPoint);
                            // When the handle is aligned with that segment, perpendicular to the
                            // sheet normal, or along the normal in either direction, the distance
                            // is the segment projected onto the handle direction. Otherwise the
                            // handle is tilted, so the distance from the target's start point to
                            // the sheet plane is divided by cos θ. Example: a plane distance of 10
                            // at θ = π/3 gives 10 / 0.5 = 20. A non-planar sheet face leaves the
                            // distance at 0.
                            if (normalVector.Direction.IsSameAs(pullEdgeHandle.Direction) || normal.IsPerpendicularTo(pullEdgeHandle.Direction)
                                || normal.IsOppositeTo(pullEdgeHandle.Direction) || normal.IsSameAs(pullEdgeHandle.Direction))
                            {
                                distance = Vector.Dot(new Vector(shortestLine), pullEdgeHandle.Direction);
                            }
                            else
                            {
                                var plane = sheetFace.GetGeometry<IPlane>();
                                if (plane != null)
                                {
                                    var pullDistance = targetAsEdge.ModelerEdge.StartPoint.GetDistanceToPlane(plane);
                                    var theta = AngleHelper.GetAngle(normal, pullEdgeHandle.Direction);
                                    distance = pullDistance / Math.Cos(theta);
                                }
                            }

                            if (SheetMetalFormHelper.IsFlangeFormChain(this.SelectionCache.SelectedOrPreselectedEdges))
                            {
                                var bendRadius = info.BendRadius != null ? info.BendRadius.Value : SheetMetalCommandHelper.GetDefaultInnerBendRadius(behavior);
                                var angle = info.Angle != null ? info.Angle.Value : AngleHelper.HalfPi;

                                distance -= bendRadius * Math.Tan(angle / 2);
                            }

                            var sheetMetalSettings = UserSettings.Default.SheetMetalSettings;
                            if (EdgeExtentHandlesModified)
                                command = new ExtrudeSheetMetalEdgesCommand(this.Tool.Window.RootContext, this.SelectionCache.FirstSelectedEdge, pullEdgeHandle.Direction, distance, info,
                                                                        this.Tool.DefaultGeometryCommandOptions, sheetMetalSettings.Create2DCorners, pullResults);
                            else
                                command = new ExtrudeSheetMetalEdgesCommand(this.Tool.Window.RootContext, this.SelectionCache.SelectedOrPreselectedEdges, selectedEdge, pullEdgeHandle.Direction, distance, info,
                                                                            this.Tool.DefaultGeometryCommandOptions, preferBend, sheetMetalSettings.Create2DCorners, pullResults);
                        }
                    }
                    else
                    {
                        if (EdgeExtentHandlesModified)
                            command = new ExtrudeSheetMetalEdgesUpToCommand(this.Tool.Window.RootContext, this.SelectionCache.FirstSelectedEdge, new IEvaluation[] { target }.Create(), info, pullResults);
                        else
                            command = new ExtrudeSheetMetalEdgesUpToCommand(this.Tool.Window.RootContext, this.SelectionCache.SelectedOrPreselectedEdges, new IEvaluation[] { target }.Create(), info, pullResults);
                    }
                }
                // Emptying both slots ends any extent drag. EdgeExtentHandlesModified then reads
                // false until SetupHandles creates new handles.
                this.edgeExtentHandles[0] = this.edgeExtentHandles[1] = null;
                return true;
            }
        }

        /// <summary>
        /// Returns true for the same master body. It returns false when either body is not alive or
        /// the two have different parents. Otherwise it looks for any junction under the shared
        /// parent that contains at least one face of each body.
        /// </summary>
        public static bool BodyConnectWithBodyByJunction(INominalBody nomBody1, INominalBody nomBody2)
        {
            while (true)
            {
                var body1 = nomBody1.GetMaster();
                var body2 = nomBody2.GetMaster();
                if (body1 == body2)
                    return true;
                if (!body1.IsAlive() || !body2.IsAlive() || body1.Parent != body2.Parent)
                    return false;
                foreach (var junction in body1.Parent.GetChildren<ISheetMetalJunction>())
                {
                    bool inBody1 = false;
                    foreach (var face in body1.Faces)
                    {
                        if (junction.ContainsFace(face))
                        {
                            inBody1 = true;
                            break;
                        }
                    }
                    if (inBody1)
                    {
                        bool inBody2 = false;
                        foreach (var face in body2.Faces)
                        {
                            if (junction.ContainsFace(face))
                            {
                                inBody2 = true;
                                break;
                            }
                        }
                        if (inBody2)
                            return true;
                    }
                }
                return false;
            }
        }

        public override PullAction Action
        {
            get
            {
                return PullAction.PullSheetMetalEdge;
            }
        }

        /// <summary>
        /// While an extent drag is active, a translucent cylinder (alpha 180, six pixels wide) in
        /// the body colour is drawn between the two drag locations, beneath the base handles.
        /// </summary>
        public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            while (true)
            {
                if (EdgeExtentHandlesModified)
                {
                    graphics.DrawCylinder(edgeExtentHandles[0].DragLocation, edgeExtentHandles[1].DragLocation, pixelSize * 6, Color.FromArgb(180, color));
                }

                base.Render(graphics, pixelSize, highLight);
                return true;
            }
        }

        /// <summary>
        /// Restricts targets only during an extent drag. Loop proxies are refused, and targets that
        /// are not edges pass. The edges carrying the extent handles pass. Any other edge passes
        /// only if both handles still sit on their original endpoints, the start handle at its
        /// edge's start point and the end handle at its edge's end point.
        /// </summary>
        public bool IsValidTarget(IEvaluation target)
        {
            while (true)
            {
                if (EdgeExtentHandlesModified)
                {
                    if (target is LoopEdgesProxy)
                    {
                        return false;
                    }

                    var edge = target as INominalEdge;
                    if (edge == null)
                        break;
                    if (edge == edgeExtentHandles[0].SelectEdge || edge == edgeExtentHandles[1].SelectEdge)
                        return true;
                    for (int i = 0; i < 2; i++)
                    {
                        if (edgeExtentHandles[i].IsStart && edgeExtentHandles[i].Location != edgeExtentHandles[i].SelectEdge.ModelerEdge.StartPoint)
                            return false;
                        if (!edgeExtentHandles[i].IsStart && edgeExtentHandles[i].Location != edgeExtentHandles[i].SelectEdge.ModelerEdge.EndPoint)
                            return false;
                    }
                }
                break;
            }
            return true;
        }

        /// <summary>
        /// The normal, angled or up-to handle last created by SetupHandles.
        /// </summary>
        SheetMetalPullEdgeHandle pullHandle1;
        /// <summary>
        /// The end-face handle, when one was created.
        /// </summary>
        SheetMetalPullEdgeHandle pullHandle2;
        /// <summary>
        /// Body colour set by SetupHandles for the extent cylinder; it stays Empty until the first
        /// successful setup.
        /// </summary>
        Color color = Color.Empty;
        /// <summary>
        /// Exactly two slots: index 0 holds the start extent handle and index 1 the end extent
        /// handle.
        /// </summary>
        EdgeExtentHandle[] edgeExtentHandles = new EdgeExtentHandle[2] { null, null };
        /// <summary>
        /// Set only when the normal handle is angled; UpdateBendAngle re-aims it.
        /// </summary>
        SheetMetalPullEdgeHandle angledNormalHandle = null;
        /// <summary>
        /// Automatic side phrase computed by Pull and shown once by Text, which then clears it.
        /// </summary>
        string sheetSide = string.Empty;
    }
}
