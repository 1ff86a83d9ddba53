/*
 * Shared drawing and lookup routines for pull-tool handles. The drawing methods render arrows,
 * arcs, helices and squiggles through IGraphics. When isLocked is set, each of them swaps in a
 * grey color and drops cursor hints. A pull-direction hint is drawn only when hints are on in user
 * settings and the view is not being manipulated. GetLineLength and CalcRadius size handles in
 * pixels converted to model units, so handles keep a steady screen size. The other methods inspect
 * the selection to judge fillet type, seed mini-toolbar values, read a radius, find a
 * tangent-surfacing guide or a revolve axis, or switch to the move tool.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal static class PullToolHelper
    {
        private const double cylinderRatio = 0.07;

        public const int PullCylinderAndFilletSensitivity = 3;

        public static Color GetSheetMetalHandleColor(bool dragging, bool highlight)
        {
            // A handle that is neither highlighted nor dragged gets the muted color; either state
            // switches it to the brighter one.
            return (!highlight && !dragging) ? Color.FromArgb(145, 180, 198) : Color.FromArgb(0, 220, 255);
        }

        public static Color GetHandleColor(bool dragging, bool highlight)
        {
            // Khaki is the base color for a highlighted or dragged handle and yellow otherwise;
            // ToolHelper.GetHandleColor then receives the same two flags.
            return ToolHelper.GetHandleColor((highlight || dragging) ? Color.Khaki : Color.Yellow, dragging, highlight);
        }

        public static Color GetLockedHandleColor()
        {
            // Every drawing method here uses this color in place of the caller's when isLocked is
            // true.
            return Color.FromArgb(210, 210, 210);
        }

        public static void DrawRotateArrow(IGraphics view, double pixelSize, Matrix transformation, Point3D center, Direction dirZ, double radius, Color color, bool isLocked)
        {
            ICircle circle = new Geometry.Circle(center, dirZ, radius);
            // The tube radius is 15% of the ring radius and the sweep is 1.5π; e.g. a radius of 10
            // gives a tube of 1.5.
            DrawArcArrow(view, pixelSize, transformation, circle, radius * 0.15, color, 1.5 * Math.PI, CursorHintFlags.RotateHandle, isLocked);
        }

        public static void DrawHelixArrow(IGraphics view, double pixelSize, Matrix transformation, Point3D center, Direction dirZ, double radius, bool rightHanded, Color color, bool isLocked)
        {
            // Uses the same tube proportion as the rotate arrow, with a longer 1.8π sweep and the
            // helix cursor hint.
            DrawHelixArrow(view, pixelSize, transformation, center, dirZ, radius, radius * 0.15, rightHanded, color, 1.8 * Math.PI, CursorHintFlags.Helix, isLocked);
        }

        public static void DrawDraftArrow(IGraphics view, double pixelSize, Matrix transformation, ICircle circle, Color color, double interval, bool isLocked)
        {
            // Only the roundel uses this transformed copy; DrawArcArrow receives the untransformed
            // circle and applies the matrix itself.
            ICircle transformedCircle = new Geometry.Circle(transformation * circle.Origin, transformation * circle.DirX, transformation * circle.DirY, circle.Radius);
            view.DrawRoundelPart(transformedCircle, 0.0, interval, color);
            // The tube radius here is 0.1125 of the circle radius, thinner than the rotate arrow's
            // 0.15.
            DrawArcArrow(view, pixelSize, transformation, circle, circle.Radius * 0.075 * 1.5, color, interval, CursorHintFlags.RotateHandle, isLocked);
        }

        public static void DrawArcArrow(IGraphics view, double pixelSize, Matrix transformation, ICircle circle, double smallRadius, Color color, double interval, CursorHintFlags flags, bool isLocked)
        {
            if (isLocked)
            {
                color = GetLockedHandleColor();
                flags = CursorHintFlags.None;
            }
            ICurveEvaluation curveEvaluation = circle.Evaluate(0.0);
            Point3D point3D = curveEvaluation.Point;
            // The arrow starts at parameter 0 and points backward along the tangent for 85% of the
            // radius, so it heads away from the swept part of the torus, which runs from 0 to
            // interval.
            Point3D point3D2 = point3D + circle.Radius * 0.85 * -curveEvaluation.Tangent;

            // Dividing by 0.15 undoes the rotate arrow's tube ratio. With radius 10, smallRadius
            // is 1.5, arrowLength is 17.5 and the arrow radius is 1.225.
            double arrowLength = smallRadius * 1.75 / 0.15;
            view.DrawTorus(transformation * circle.Origin, transformation * circle.DirX, transformation * circle.DirZ, circle.Radius, smallRadius, 0.0, interval, color, DepthBuffer.On, enableZBuffer: true, enableZBufferWrite: true, enableAlpha: false);
            view.DrawArrow(transformation * point3D, transformation * point3D2, arrowLength * 0.07, color);
            curveEvaluation = circle.Evaluate(interval);
            // A sphere caps the far end of the sweep; its radius is 0.15/0.145 of smallRadius,
            // slightly wider than the tube.
            view.DrawSphere(transformation * curveEvaluation.Point, smallRadius * 0.15 / 0.145, color);
            if (flags != 0 && UserSettings.Default.ShowCursorHints && view.ViewManipulation == ViewManipulation.None)
            {
                // The hint uses the untransformed origin and axis, unlike the geometry drawn
                // above.
                view.DrawPullDirection(circle.Origin, circle.DirZ, 1.0, flags);
            }
        }

        private static void DrawHelixArrow(IGraphics view, double pixelSize, Matrix transformation, Point3D center, Direction dirZ, double radius, double smallRadius, bool rightHanded, Color color, double interval, CursorHintFlags flags, bool isLocked)
        {
            if (isLocked)
            {
                color = GetLockedHandleColor();
                flags = CursorHintFlags.None;
            }
            ICircle circle = new Geometry.Circle(center, dirZ, radius);
            ICurveEvaluation curveEvaluation = circle.Evaluate(0.0);
            Point3D point3D = curveEvaluation.Point;
            Point3D point3D2;
            // Handedness sets the arrow and the end sphere: right-handed points backward along the
            // tangent with the sphere at +interval, left-handed points forward with it at
            // -interval.
            if (rightHanded)
            {
                point3D2 = point3D - radius * 0.85 * curveEvaluation.Tangent;
                curveEvaluation = circle.Evaluate(interval);
            }
            else
            {
                point3D2 = point3D + radius * 0.85 * curveEvaluation.Tangent;
                curveEvaluation = circle.Evaluate(0.0 - interval);
            }
            double arrowLength = smallRadius * 1.75 / 0.15;
            // DrawHelix receives a pitch of 2.0, which is then scaled by the radius to lift the
            // end sphere along dirZ; e.g. radius 10 lifts it 20 units.
            double pitch = 2.0;
            view.DrawHelix(transformation * circle.Origin, transformation * circle.DirX, transformation * circle.DirZ, circle.Radius, smallRadius, 0.0, interval, pitch, rightHanded, color, DepthBuffer.On, enableZBuffer: true, enableZBufferWrite: true, enableAlpha: false);
            view.DrawArrow(transformation * point3D, transformation * point3D2, arrowLength * 0.07, color);
            pitch *= circle.Radius;
            view.DrawSphere(transformation * curveEvaluation.Point + dirZ * pitch, smallRadius * 0.15 / 0.145, color);
            if (flags != 0 && UserSettings.Default.ShowCursorHints && view.ViewManipulation == ViewManipulation.None)
            {
                view.DrawPullDirection(center, dirZ, 1.0, flags);
            }
        }

        public static void DrawSquiggle(IGraphics view, Point3D start, Point3D end, double lineLength, Color color, bool isLocked)
        {
            // The tube radius is 7% of lineLength, the same ratio DrawArrow and DrawDoubleArrow
            // use.
            DrawSquiggleImpl(view, start, end, lineLength * 0.07, color, isLocked);
        }

        private static void DrawSquiggleImpl(IGraphics view, Point3D start, Point3D end, double radius, Color color, bool isLocked)
        {
            if (isLocked)
            {
                color = GetLockedHandleColor();
            }
            // The frame is built from end to start. sideDirection is an arbitrary perpendicular, so
            // the side on which the squiggle bends is not fixed by the caller.
            Direction direction = (start - end).Direction;
            Direction sideDirection = direction.ArbitraryPerpendicular;
            Direction normalDirection = Vector.Cross(direction, sideDirection).Direction;
            Point3D tip = end;
            // Measured from end along direction, the cone head takes 7 tube radii and a straight
            // shaft 2 more; the two arcs cover the rest back to start.
            Point3D headBase = end + radius * 7.0 * direction;
            Point3D shaftEnd = headBase + radius * 2.0 * direction;
            
            double rad8degree = 1.3659098493868667;
            // arcRadius is the bend radius of the two arcs. It is chosen so that two arcs, each
            // subtending the angle, span the remaining distance from the straight section to the
            // start point. If start coincides with that point, num is zero.
            double arcRadius = (shaftEnd - start).Magnitude / Math.Sin(rad8degree) / 2.0;
            // The head and shaft move sideways by 2·arcRadius·(1 − cos rad8degree), the sideways
            // reach of the two arcs, while start stays where the caller put it.
            Vector vector = sideDirection * (2.0 * arcRadius * (1.0 - Math.Cos(rad8degree)));
            tip -= vector;
            headBase -= vector;
            shaftEnd -= vector;
            // The first arc is centred one arcRadius to the side of shaftEnd. The second centre
            // lies 2·arcRadius further on, stepped at the arc angle. The arcs start at π and 0, so
            // they bend opposite ways.
            Point3D firstArcCenter = shaftEnd + sideDirection * arcRadius;
            Point3D secondArcCenter = firstArcCenter - 2.0 * arcRadius * Math.Cos(rad8degree) * sideDirection + 2.0 * arcRadius * Math.Sin(rad8degree) * direction;
            // Two cones form the head: a tapered point from headBase to tip, and a back cone one
            // third of the head length that closes to zero radius.
            view.DrawCone(headBase, tip, radius * 1.75, radius * 0.2, color);
            view.DrawCone(headBase, headBase - (tip - headBase) / 3.0, radius * 1.75, 0.0, color);
            view.DrawCylinder(headBase, shaftEnd, radius, color);
            view.DrawTorus(firstArcCenter, sideDirection, normalDirection, arcRadius, radius, Math.PI, rad8degree, color);
            view.DrawTorus(secondArcCenter, sideDirection, normalDirection, arcRadius, radius, 0.0, rad8degree, color);
            // A sphere of tube radius rounds off the start of the squiggle.
            view.DrawSphere(start, radius, color);
        }

        public static void DrawArrow(IGraphics view, Point3D start, Point3D end, Direction direction, double radius, Color handleColor, CursorHintFlags flags)
        {
            // The shorter overloads set isLocked to false and cursorHintColor to null.
            DrawArrow(view, start, end, direction, radius, handleColor, flags, isLocked: false);
        }

        public static void DrawArrow(IGraphics view, Point3D start, Point3D end, Direction direction, double radius, Color handleColor, CursorHintFlags flags, bool isLocked)
        {
            DrawArrow(view, start, end, direction, radius, handleColor, null, flags, isLocked);
        }

        public static void DrawArrow(IGraphics view, Point3D start, Point3D end, Direction direction, double radius, Color handleColor, Color? cursorHintColor, CursorHintFlags flags, bool isLocked)
        {
            if (isLocked)
            {
                handleColor = GetLockedHandleColor();
                flags = CursorHintFlags.None;
            }
            // The shaft radius is 7% of the radius argument, the same ratio as the other arrows
            // here.
            view.DrawArrow(start, end, radius * 0.07, handleColor);
            if (flags != 0 && UserSettings.Default.ShowCursorHints && view.ViewManipulation == ViewManipulation.None)
            {
                view.DrawPullDirection(start, direction, 1.0, flags, cursorHintColor);
            }
        }

        public static ITrimmedCurve GetArrowLine(IGraphics view, bool symmetric, Point3D location, Direction direction)
        {
            // The length comes from GetLineLength at the pixel size under location, so the segment
            // keeps a fixed screen size.
            double pixelSize = view.GetPixelSize(location);
            double arrowLineLength = GetLineLength(view, pixelSize);
            Vector value = arrowLineLength * direction;
            // A zero-length vector yields a point curve instead of a line segment.
            if (value.IsLength(0.0))
            {
                return TrimmedCurve.Create(new PointGeometryCurve(location));
            }
            if (!symmetric)
            {
                return new LineSegment(location, location + value);
            }
            // A symmetric line is centred on location; e.g. length 10 runs from -5 to +5 along
            // direction.
            return new LineSegment(location - value / 2.0, location + value / 2.0);
        }

        public static void DrawDoubleArrow(IGraphics view, IInteractionWindow window, Point3D location, Direction direction, Color color)
        {
            // Where the shorter overloads take no hint direction, they use direction for it; where
            // they take no isLocked, they pass false.
            DrawDoubleArrow(view, window, location, direction, direction, color, CursorHintFlags.None, isLocked: false);
        }

        public static void DrawDoubleArrow(IGraphics view, IInteractionWindow window, Point3D location, Direction direction, Color color, CursorHintFlags flags)
        {
            DrawDoubleArrow(view, window, location, direction, direction, color, flags, isLocked: false);
        }

        public static void DrawDoubleArrow(IGraphics view, IInteractionWindow window, Point3D location, Direction direction, Color color, CursorHintFlags flags, bool isLocked)
        {
            DrawDoubleArrow(view, window, location, direction, direction, color, flags, isLocked);
        }

        public static void DrawDoubleArrow(IGraphics view, IInteractionWindow window, Point3D location, Direction direction, Direction hintDirection, Color color, CursorHintFlags flags)
        {
            DrawDoubleArrow(view, window, location, direction, hintDirection, color, flags, isLocked: false);
        }

        public static void DrawDoubleArrow(IGraphics view, IInteractionWindow window, Point3D location, Direction direction, Direction hintDirection, Color color, CursorHintFlags flags, bool isLocked)
        {
            if (isLocked)
            {
                color = GetLockedHandleColor();
                flags = CursorHintFlags.None;
            }
            double pixelSize = view.GetPixelSize(location);
            double lineLength = GetLineLength(view, pixelSize);
            double radius = lineLength * 0.07;
            // The highlight points lie half the line length either side of location; e.g. length
            // 20 puts them at ±10.
            Vector vector = lineLength * 0.5 * direction;
            Point3D[] highlight = new Point3D[2]
            {
                location - vector,
                location + vector
            };
            PullTool pullTool = window.ActiveTool as PullTool;
            // The double-headed arrow is drawn only when the active tool is a PullTool whose
            // symmetric-pull option is both set and enabled. Otherwise a single arrow runs from
            // location the full line length along direction.
            if (pullTool != null && pullTool.Options.PullSymetric && pullTool.Options.EnablePullSymetric)
            {
                view.DrawDoubleArrow(location, lineLength, radius, color, highlight, false);
            }
            else
            {
                view.DrawArrow(location, location + lineLength * direction, radius, color);
            }
            if (flags != 0 && UserSettings.Default.ShowCursorHints && view.ViewManipulation == ViewManipulation.None)
            {
                view.DrawPullDirection(location, hintDirection, 1.0, flags);
            }
        }

        public static double GetLineLength(IGraphics renderer, double pixelSize)
        {
            // The target is 12% of half the smaller window side, with a floor of 35 pixels; e.g.
            // 800×600 gives 36 pixels, and 400×300 gives 18, raised to 35.
            double pixels = 0.12 * (System.Math.Min(renderer.Width, renderer.Height) * 0.5);
            if (pixels < 35.0)
            {
                pixels = 35.0;
            }
            double length = pixels * pixelSize;
            // Above a zoom of 2 in perspective or 5 otherwise, the length shrinks in proportion;
            // e.g. zoom 10 in a parallel view halves it.
            double zoomLimit = renderer.IsPerspectiveView ? 2 : 5;
            if (renderer.Zoom > zoomLimit)
            {
                length = length * zoomLimit / renderer.Zoom;
            }
            return length;
        }

        public static bool SwitchToMoveTool(IInteractionWindow window)
        {
            // With neither tool active, the tool is replaced by a Transform tool and the result is
            // true. With an EditBlendTool active, it is stored on the window's EditBlend and a
            // Transform tool is pushed on top. The cast needs window to implement IEditBlend. An
            // active TransformTool gives false.
            TransformTool transformTool = window.ActiveTool as TransformTool;
            EditBlendTool editBlendTool = window.ActiveTool as EditBlendTool;
            if (transformTool == null && editBlendTool == null)
            {
                SetToolCommand.Execute(window, new TransformTool(window, TransformToolMode.Objects), UICommandManager.Instance.GetUICommand("Transform").Text, SetToolOperation.Replace);
                return true;
            }
            if (editBlendTool != null)
            {
                ((IEditBlend)window).EditBlend.EditBlendToolObj = editBlendTool;
                SetToolCommand.Execute(window, new TransformTool(window, TransformToolMode.Objects), UICommandManager.Instance.GetUICommand("Transform").Text, SetToolOperation.Push);
                return true;
            }
            return false;
        }

        public static bool CheckFilletType(ICollection<IEvaluation> selection)
        {
            IMultiValueDictionary<IVertex, INominalEdge> multiValueDictionary;
            // Returns true at once when VariableFilletCommand reports that a new variable fillet
            // can be created.
            if (VariableFilletCommand.CheckIsCreateNew(selection, out multiValueDictionary))
            {
                return true;
            }
            // A single item qualifies if it is a live cross-section edge or a live variable fillet
            // face.
            if (selection.Count == 1)
            {
                if (CollectionHelper.GetFirstMember(selection) is INominalEdge { IsDeleted: false } nominalEdge && Fillet3DHelper.IsCrossSectionEdge(nominalEdge))
                {
                    return true;
                }
                if (CollectionHelper.GetFirstMember(selection) is INominalFace { IsDeleted: false } nominalFace && Fillet3DHelper.IsVariableFilletFace(nominalFace))
                {
                    return true;
                }
            }
            else
            {
                List<INominalEdge> selectedEdges = new List<INominalEdge>(Walk.Filter<INominalEdge>((IEnumerable)selection));
                // Several items qualify only when all are edges, each live and a cross-section
                // edge, and no two are connected. The group count must equal the edge count; e.g.
                // three edges with two touching form two groups and fail.
                if (selection.Count == selectedEdges.Count)
                {
                    foreach (INominalEdge selectedEdge in selectedEdges)
                    {
                        if (selectedEdge == null || selectedEdge.IsDeleted || !Fillet3DHelper.IsCrossSectionEdge(selectedEdge))
                        {
                            return false;
                        }
                    }
                    if (ConnectivityHelper.GetConnectedEdgeGroups(selectedEdges).Count != selectedEdges.Count)
                    {
                        return false;
                    }
                    return true;
                }
            }
            return false;
        }

        public static void GetValueForMiniToolbar(IInteractionHandler InteractionHandler, PullSelectionCache selectionCache, out IList<double> values)
        {
            // values starts with one entry of 0, so values[0] is always present; a chamfer with
            // reference points appends three more, for four in all.
            values = new List<double>();
            values.Add(0.0);
            PullFilletHandle pullFilletHandle = InteractionHandler as PullFilletHandle;
            PullChamferSetbackEdgeHandle pullChamferSetbackEdgeHandle = InteractionHandler as PullChamferSetbackEdgeHandle;
            if (selectionCache.HasSelectedOrPreselectedFaces)
            {
                INominalFace firstFace = CollectionHelper.GetFirstMember(selectionCache.SelectedOrPreselectedFaces);
                INominalFace master = Occurrence.GetMaster<INominalFace>(firstFace);
                IChamferInfo chamferInfo;
                Chamfer3DHelper.ChamferInformation refPoints;
                // The lookup uses the master of the first face rather than the occurrence, and it
                // runs before the handle type is checked.
                bool hasRefPoints = Chamfer3DHelper.TryGetRefPoints(master, out chamferInfo, out refPoints, Chamfer3DHelper.CheckChamferOption.Asymmetric);
                if (pullFilletHandle != null || pullChamferSetbackEdgeHandle != null)
                {
                    if (chamferInfo != null)
                    {
                        // For an asymmetric chamfer with reference points, the values are the left
                        // setback, the right setback, and the angle from the two reference lines
                        // taken in each order.
                        values[0] = chamferInfo.EffectiveLeftSetback;
                        if (hasRefPoints)
                        {
                            values.Add(chamferInfo.EffectiveRightSetback);
                            double item = PullAsymChamferMiniToolbar.ComputeAngleSetback(refPoints.LeftRefLine, refPoints.RightRefLine);
                            values.Add(item);
                            item = PullAsymChamferMiniToolbar.ComputeAngleSetback(refPoints.RightRefLine, refPoints.LeftRefLine);
                            values.Add(item);
                        }
                    }
                    // A fillet face sets the radius only when no chamfer info was found.
                    if (chamferInfo == null && Fillet3DHelper.IsFilletFace(firstFace))
                    {
                        double leftRadius;
                        Fillet3DHelper.GetFilletRadius(firstFace, out leftRadius);
                        values[0] = leftRadius;
                    }
                }
            }
            // The edge check runs after the face check and can overwrite values[0]; it needs
            // exactly one item in Selection.
            if (selectionCache.HasSelectedOrPreselectedEdges && selectionCache.Selection.Count == 1)
            {
                INominalEdge firstMember = CollectionHelper.GetFirstMember(selectionCache.SelectedOrPreselectedEdges);
                if (firstMember != null && !firstMember.IsDeleted)
                {
                    PullVertexFilletHandle pullVertexFilletHandle = InteractionHandler as PullVertexFilletHandle;
                    IList<INominalFace> filletFaces;
                    double radius;
                    if (Fillet3DHelper.IsCrossSectionEdge(firstMember, out filletFaces, out radius))
                    {
                        values[0] = radius;
                    }
                    else if (pullVertexFilletHandle != null)
                    {
                        // A vertex fillet handle supplies its start radius when the edge is not a
                        // cross-section edge.
                        values[0] = pullVertexFilletHandle.StartRadius;
                    }
                }
            }
        }

        public static double GetRadiusFromSelection(IInteractionHandler InteractionHandler, PullSelectionCache selectionCache)
        {
            // The result stays 0 if nothing matches. Face values are read only when the handle is
            // a PullFilletHandle.
            double radius = 0.0;
            PullFilletHandle pullFilletHandle = InteractionHandler as PullFilletHandle;
            if (selectionCache.HasSelectedOrPreselectedFaces)
            {
                INominalFace firstMember = CollectionHelper.GetFirstMember(selectionCache.SelectedOrPreselectedFaces);
                if (pullFilletHandle != null)
                {
                    if (Chamfer3DHelper.IsChamferFace(firstMember))
                    {
                        Chamfer3DHelper.GetLeftSetback(firstMember, out radius);
                    }
                    else if (Fillet3DHelper.IsFilletFace(firstMember))
                    {
                        Fillet3DHelper.GetFilletRadius(firstMember, out radius);
                    }
                }
            }
            if (selectionCache.HasSelectedOrPreselectedEdges && selectionCache.Selection.Count == 1)
            {
                INominalEdge firstEdge = CollectionHelper.GetFirstMember(selectionCache.SelectedOrPreselectedEdges);
                if (firstEdge != null && !firstEdge.IsDeleted)
                {
                    IList<INominalFace> filletFaces;
                    // The out parameter replaces radius whatever IsCrossSectionEdge returns, so a
                    // single live edge overrides any face value.
                    Fillet3DHelper.IsCrossSectionEdge(firstEdge, out filletFaces, out radius);
                }
            }
            return radius;
        }

        public static double CalcRadius(IGraphics graphicsView, double pixelSize)
        {
            // The target is 3% of the smaller window side (0.15/5), with a floor of 15 pixels,
            // then converted to model units; e.g. 1000×800 gives 24 pixels, or 2.4 at pixel size
            // 0.1.
            double pixels = 0.15 * System.Math.Min(graphicsView.Width, graphicsView.Height) / 5.0;
            if (pixels < 15.0)
            {
                pixels = 15.0;
            }
            return pixels * pixelSize;
        }

        public static ITrimmedCurve GetArc(Point3D origin, Direction dirZ, double radius, Matrix rotationMatrix)
        {
            // A radius below the linear threshold yields a point at the transformed origin instead
            // of an arc.
            if (UIAccuracy.BelowLinearThreshold(radius))
            {
                return TrimmedCurve.Create(new PointGeometryCurve(rotationMatrix * origin));
            }
            // The circle is built at origin, transformed by rotationMatrix, then trimmed to a
            // fixed parameter range starting at 0.
            return TrimmedCurve.Create(new Geometry.Circle(origin, dirZ, radius).CreateTransformedCopy(rotationMatrix), new Interval(0.0, 4.71238898038469));
        }

        public static bool HasRefDirectionForTangentSurfacing(ICollection<IEvaluation> SecondarySelection, out ITrimmedCurve guideSeg)
        {
            bool result = false;
            guideSeg = null;
            // Exactly one secondary item is required. guideSeg stays null unless that item is an
            // edge or a sketch curve, but the method still returns true once a section direction
            // is found.
            if (SecondarySelection.Count != 1)
            {
                return false;
            }
            Direction extractDirection;
            Point3D sectionOrigin;
            result = TangentSurfaceHelper.GetSectionDirection(SecondarySelection, out extractDirection, out sectionOrigin);
            if (!result)
            {
                return false;
            }
            IEvaluation firstMember = CollectionHelper.GetFirstMember(SecondarySelection);
            INominalEdge nominalEdge = firstMember as INominalEdge;
            if (nominalEdge != null)
            {
                guideSeg = nominalEdge.ModelerEdge;
            }
            Sketch.ISketchCurve sketchCurve = firstMember as Sketch.ISketchCurve;
            if (sketchCurve != null)
            {
                guideSeg = sketchCurve.TrimmedCurve;
            }
            return result;
        }

        public static ITrimmedCurve GetRevolveAxis(IInteractionContext context, PullSelectionCache selectionCache, out Point3D rotateSweepLocation)
        {
            // Passes the cache's selection, secondary selection and selected face normal to
            // CommandHelper.
            return CommandHelper.GetRevolveAxis(context, selectionCache.SelectionOrPreselection, selectionCache.SecondarySelectionOrPreselection, selectionCache.SelectedFaceNormal, out rotateSweepLocation);
        }
    }
}
