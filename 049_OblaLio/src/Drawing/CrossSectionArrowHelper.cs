/*
 * Computes the sheet-space geometry of cross-section arrows: where the two arrows sit, how long
 * their shafts run, and the closed outline and UV extent drawn around a view's content. The offset
 * methods run first. They fit a padded polygon around the view's bounding box in a plane derived
 * from the cut, sort its corners into an upper pair and a lower pair, and reduce the upper pair to
 * offset vectors plus a depth. The data methods later rebuild points from those stored offsets,
 * push them outward by the configured outward distance and package the result into a
 * CrossSectionArrowData. The R3OLD path instead clamps raw sheet offsets onto the freshly fitted
 * upper edge. The composite method repeats this for each segment of a multi-plane cut, filling
 * several lists side by side and checking their counts before building one merged extent and top
 * line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Drawing
{
  /// <summary>
  /// All fields and methods calculating the data required to Create CrossSection arrow polyline.
  /// </summary>
  public static class CrossSectionArrowHelper
  {
    /// <summary>
    /// Calculates left and right arrow extent points and the depth.
    /// Left and right are with respect to the provided modelCutPlane
    /// </summary>
    /// <param name="arrowView">The arrow view.</param>
    /// <param name="modelCutPlane">Geometry-level cut plane.</param>
    /// <param name="leftArrowLength">Length of the left arrow.</param>
    /// <param name="rightArrowLength">Length of the right arrow.</param>
    /// <param name="leftOffset">The left offset.</param>
    /// <param name="rightOffset">The right offset.</param>
    /// <param name="leftOffsetR4">A copy of the left offset in UV-space</param>
    /// <param name="rightOffsetR4">A copy of the right offset in UV-space</param>
    /// <param name="depth">Depth as measured from the left upper extent point to the left lower extent point</param>
    public static bool TryCalculateArrowOffsets(IDrawingView arrowView, IPlane modelCutPlane, double leftArrowLength, double rightArrowLength, out Vector leftOffset, out Vector rightOffset, out Vector leftOffsetR4, out Vector rightOffsetR4, out double depth)
    {
      // Each out value gets a zero default first, so a false return still leaves them assigned
      // with predictable values.
      leftOffset = Vector.Zero;
      rightOffset = Vector.Zero;
      leftOffsetR4 = Vector.Zero;
      rightOffsetR4 = Vector.Zero;
      depth = 0.0;

      // The paper plane is the model cut plane moved into sheet coordinates by the view's
      // TransformToSheet, so the corners and offsets below are all sheet-space quantities.
      var paperArrowPlane = GetPaperArrowPlane(arrowView, modelCutPlane);
      if (paperArrowPlane == null)
        return false;

      // The corners are fitted in the plane that CompositeSectionHelper.GetAlignedPlane returns
      // for the sheet Z direction. Its DirX and DirY become the U and V axes of the R4 offsets
      // computed below.
      var upRightPlane = CompositeSectionHelper.GetAlignedPlane(Plane.PlaneXY.DirZ, paperArrowPlane);
      if (upRightPlane == null)
        return false;

      Point3D leftUpperEnd, rightUpperEnd, leftLowerEnd, rightLowerEnd;
      Point3D[] polylinePoints;
      if (!TryCalculateInitialExtentPoints(arrowView, upRightPlane, out leftUpperEnd, out rightUpperEnd, out leftLowerEnd, out rightLowerEnd, out polylinePoints))
        return false;

      // The plain offsets are raw sheet vectors from the paper plane origin to the two upper
      // corners; TryCalculateCrossSectionArrowData_R3OLD adds them back onto that origin.
      leftOffset = leftUpperEnd - paperArrowPlane.Origin;
      rightOffset = rightUpperEnd - paperArrowPlane.Origin;

      // The R4 offsets are measured from the aligned plane's origin and reduced to coordinates
      // along its DirX and DirY. For example, a corner at origin + 3·DirX + 2·DirY gives (3, 2,
      // 0), and the later data methods rebuild points by scaling the plane axes with these X and
      // Y.
      var bboxLeftUpperEnd = leftUpperEnd - upRightPlane.Origin;
      var bboxRightUpperEnd = rightUpperEnd - upRightPlane.Origin;
      var uLeft = bboxLeftUpperEnd.GetProjection(upRightPlane.DirX);
      var uRight = bboxRightUpperEnd.GetProjection(upRightPlane.DirX);
      var vLeft = bboxLeftUpperEnd.GetProjection(upRightPlane.DirY);
      var vRight = bboxRightUpperEnd.GetProjection(upRightPlane.DirY);

      // Depth is the parameter of the left lower corner projected onto a line through the left
      // upper corner along DirY, so it is a signed position along DirY. The later methods place
      // the whole lower edge at that value.
      depth = new Line(leftUpperEnd, upRightPlane.DirY).ProjectPoint(leftLowerEnd).Param;
      leftOffsetR4 = new Vector(uLeft, vLeft, 0);
      rightOffsetR4 = new Vector(uRight, vRight, 0);
      return true;
    }

    /// <summary>
    /// Produces the starting R4 offsets and depth for a cut made of several segments. The left
    /// offset comes from the first segment's plane and the right offset from the last segment's
    /// plane, each relative to its own plane's origin.
    /// </summary>
    public static bool TryCalculateInitialCompositeArrowOffsets(IDrawingView arrowView, CompositeSegment firstSegment, CompositeSegment lastSegment, double leftArrowLength, double rightArrowLength, out Vector leftOffsetR4, out Vector rightOffsetR4, out double depth)
    {
      leftOffsetR4 = Vector.Zero;
      rightOffsetR4 = Vector.Zero;
      depth = 0.0;

      var firstSegmentPlane = firstSegment.Plane;
      // A segment without a plane cannot host a fitted corner set, so the whole call fails.
      if (firstSegmentPlane == null)
        return false;

      var lastSegmentPlane = lastSegment.Plane;
      if (lastSegmentPlane == null)
        return false;

      var leftExtremePoint = Point3D.Origin;
      var rightExtremePoint = Point3D.Origin;

      // The view's sheet transform moves both segment planes and both segment lines into the same
      // sheet space as the bounding-box corners they are compared with.
      var tempMatrix = arrowView.TransformToSheet;
      IPlane firstPlane = firstSegmentPlane.CreateTransformedCopy(tempMatrix);
      Point3D leftUpperEnd, rightUpperEnd, leftLowerEnd, rightLowerEnd;
      Point3D[] polylinePoints;
      // Corners are fitted around the view's bounding box within the first segment's sheet plane.
      if (!TryCalculateInitialExtentPoints(arrowView, firstPlane, out leftUpperEnd, out rightUpperEnd, out leftLowerEnd, out rightLowerEnd, out polylinePoints))
        return false;

      var firstCurveTrimmed = firstSegment.Curve;
      if (firstCurveTrimmed == null)
        return false;
      // The segment curve must come back as a line from GetCurve<ILine>; a null result fails the
      // call.
      var firstLine = firstCurveTrimmed.GetCurve<ILine>();
      if (firstLine == null)
        return false;
      firstLine = firstLine.CreateTransformedCopy(tempMatrix);
      // Reversing the first line flips its parameter direction. The larger-parameter pick below
      // therefore selects the upper corner lying further back toward the first segment's start.
      firstLine = firstLine.Reverse;

      var firstParam1 = firstLine.ProjectPoint(leftUpperEnd).Param;
      var firstParam2 = firstLine.ProjectPoint(rightUpperEnd).Param;
      // When both parameters are equal the else branch wins, so rightUpperEnd becomes the left
      // extreme.
      if (firstParam1 > firstParam2) {leftExtremePoint = leftUpperEnd; } else { leftExtremePoint = rightUpperEnd; }

      IPlane lastPlane = lastSegmentPlane.CreateTransformedCopy(tempMatrix);
      Point3D leftUpperEnd2, rightUpperEnd2, leftLowerEnd2, rightLowerEnd2;
      // The last segment gets its own corner fit inside its own plane, independent of the first
      // one.
      if (!TryCalculateInitialExtentPoints(arrowView, lastPlane, out leftUpperEnd2, out rightUpperEnd2, out leftLowerEnd2, out rightLowerEnd2, out polylinePoints))
        return false;

      var lastCurveTrimmed = lastSegment.Curve;
      if (lastCurveTrimmed == null)
        return false;
      var lastLine = lastCurveTrimmed.GetCurve<ILine>();
      if (lastLine == null)
        return false;
      // The last line is not reversed, so the larger parameter selects the upper corner further
      // toward the last segment's end. Together with the first pick this gives the outermost
      // points of the whole run.
      lastLine = lastLine.CreateTransformedCopy(tempMatrix);

      // firstParam1 and firstParam2 are reused here to hold the last line's projection parameters.
      firstParam1 = lastLine.ProjectPoint(leftUpperEnd2).Param;
      firstParam2 = lastLine.ProjectPoint(rightUpperEnd2).Param;
      if (firstParam1 > firstParam2) { rightExtremePoint = leftUpperEnd2; } else { rightExtremePoint = rightUpperEnd2; }

      // Each offset is expressed in its own segment plane: the left one in the first plane's DirX
      // and DirY, the right one in the last plane's.
      var bboxLeftOffset = leftExtremePoint - firstPlane.Origin;
      var uLeft = bboxLeftOffset.GetProjection(firstPlane.DirX);
      var vLeft = bboxLeftOffset.GetProjection(firstPlane.DirY);
      leftOffsetR4 = new Vector(uLeft, vLeft, 0);

      var bboxRightOffset = rightExtremePoint - lastPlane.Origin;
      var uRight = bboxRightOffset.GetProjection(lastPlane.DirX);
      var vRight = bboxRightOffset.GetProjection(lastPlane.DirY);
      rightOffsetR4 = new Vector(uRight, vRight, 0);

      // Depth is taken from the first segment's corners only; the composite data method applies
      // this single value to every segment.
      depth = new Line(leftUpperEnd, firstPlane.DirY).ProjectPoint(leftLowerEnd).Param;
      return true;
    }
#pragma warning disable 0618
    /// <summary>
    /// Builds arrow data from raw sheet-space offsets and the section view's outer cut plane. It
    /// fails when the section view gives no outer plane or the corners cannot be fitted.
    /// </summary>
    public static bool TryCalculateCrossSectionArrowData_R3OLD(IDrawingView arrowView, IDrawingView sectionView, double leftArrowLength, double rightArrowLength, Vector leftOffset, Vector rightOffset, out CrossSectionArrowData data)
    {
      data = null;
      IPlane modelCutPlane;

      if (!sectionView.TryGetOuterSectionPlane(out modelCutPlane))
        return false;

      var paperArrowPlane = modelCutPlane.CreateTransformedCopy(arrowView.TransformToSheet);

      Point3D[] polylinePoints;
      Point3D leftUpperEnd;
      Point3D rightUpperEnd;
      Point3D leftLowerEnd;
      Point3D rightLowerEnd;
      IPlane plane;

      // Arrow size is passed straight into the data, while the direction style and the outward
      // distance steer the shafts and the outward padding.
      var detailSettings = DetailSettingsHelper.GetSettings(arrowView);
      var arrowSize = detailSettings.SectionLineArrowSize;

      if (!TryCalculateExtentPoints_R3OLD(arrowView, sectionView, out polylinePoints, out leftUpperEnd, out rightUpperEnd, out leftLowerEnd, out rightLowerEnd, out plane))
        return false;

      // The stored offsets are re-anchored on the current paper origin and then projected onto the
      // segment between the freshly fitted upper corners, so the arrow bases land on the current
      // upper edge.
      var databaseLeftUpperPoint = paperArrowPlane.Origin + leftOffset;
      var databaseRightUpperPoint = paperArrowPlane.Origin + rightOffset;
      var lineSegmentTest = new LineSegment(leftUpperEnd, rightUpperEnd);
      databaseLeftUpperPoint = lineSegmentTest.ProjectPointToCurve(databaseLeftUpperPoint).Point;
      databaseRightUpperPoint = lineSegmentTest.ProjectPointToCurve(databaseRightUpperPoint).Point;

      // Lines through the two bases along the sheet Z direction receive the lower corners, giving
      // one lower point straight beneath each base.
      var lineLeft = new Line(databaseLeftUpperPoint, Direction.DirZ);
      var lineRight = new Line(databaseRightUpperPoint, Direction.DirZ);
      var alignedLeftBottom = lineLeft.ProjectPoint(leftLowerEnd).Point;
      var alignedRightBottom = lineRight.ProjectPoint(rightLowerEnd).Point;

      // The extent starts Empty and is united point by point with the UV parameters of the four
      // points in the fitted plane.
      var newExtent = BoxUV.Empty;
      newExtent = BoxUV.Unite(newExtent, new BoxUV(plane.ProjectPoint(databaseLeftUpperPoint).Param));
      newExtent = BoxUV.Unite(newExtent, new BoxUV(plane.ProjectPoint(databaseRightUpperPoint).Param));
      newExtent = BoxUV.Unite(newExtent, new BoxUV(plane.ProjectPoint(alignedLeftBottom).Param));
      newExtent = BoxUV.Unite(newExtent, new BoxUV(plane.ProjectPoint(alignedRightBottom).Param));

      // The shaft runs along the plane normal, negated for TowardsViewAwayFromModel. Each tip is
      // base + length × direction, so a left length of 5 puts the left tip 5 units from its base
      // along that direction.
      var arrowShaftDir = detailSettings.CrossSectionArrowDirectionDisplayStyle == CrossSectionArrowDisplayStyle.TowardsViewAwayFromModel ? -plane.DirZ : plane.DirZ;
      var pleft = databaseLeftUpperPoint + leftArrowLength * arrowShaftDir;
      var pright = databaseRightUpperPoint + rightArrowLength * arrowShaftDir;
      // pLeft2 and pRight are the tips; pLeft and pRight2 are the bases, matching the tip, base,
      // tip, base order of the constructor. They are captured before the outward shift, so the
      // arrows stay at the unextended bases.
      Point3D pLeft2 = pleft;
      Point3D pLeft = databaseLeftUpperPoint;
      Point3D pRight = pright;
      Point3D pRight2 = databaseRightUpperPoint;

      // The outline is widened only for a positive outward distance; otherwise it keeps the
      // clamped bases.
      if (detailSettings.CrossSectionArrowOutwardDistance > 0.0)
      {
        // The edge direction comes from the upper corners and is flipped when it opposes the
        // left-to-right connection. Subtracting then always moves the left base outward and adding
        // moves the right one outward: bases at 0 and 10 along the edge with distance 2 become −2
        // and 12.
        var oldArrowUnitVector = lineSegmentTest.Direction;
        var connectingDir = (databaseRightUpperPoint - databaseLeftUpperPoint).Direction;
        // Coinciding bases give a zero connecting direction, and the call fails rather than pick a
        // side.
        if (connectingDir.IsZero)
          return false;

        if (connectingDir.IsOppositeTo(oldArrowUnitVector))
          oldArrowUnitVector = -oldArrowUnitVector;

        databaseLeftUpperPoint -= detailSettings.CrossSectionArrowOutwardDistance * oldArrowUnitVector;
        databaseRightUpperPoint += detailSettings.CrossSectionArrowOutwardDistance * oldArrowUnitVector;
        // The lower points and the extent are rebuilt from the shifted bases so the outline and
        // the extent both match the widened edge.
        lineLeft = new Line(databaseLeftUpperPoint, Direction.DirZ);
        lineRight = new Line(databaseRightUpperPoint, Direction.DirZ);
        alignedLeftBottom = lineLeft.ProjectPoint(leftLowerEnd).Point;
        alignedRightBottom = lineRight.ProjectPoint(rightLowerEnd).Point;
        newExtent = BoxUV.Empty;
        newExtent = BoxUV.Unite(newExtent, new BoxUV(plane.ProjectPoint(databaseLeftUpperPoint).Param));
        newExtent = BoxUV.Unite(newExtent, new BoxUV(plane.ProjectPoint(databaseRightUpperPoint).Param));
        newExtent = BoxUV.Unite(newExtent, new BoxUV(plane.ProjectPoint(alignedLeftBottom).Param));
        newExtent = BoxUV.Unite(newExtent, new BoxUV(plane.ProjectPoint(alignedRightBottom).Param));
      }

      // The outline is one closed ring of five points: upper-left, upper-right, lower-right,
      // lower-left, then upper-left again.
      var toplineSegments = new Point3D[1][];
      toplineSegments[0] = new[] { databaseLeftUpperPoint, databaseRightUpperPoint, alignedRightBottom, alignedLeftBottom,
                                    databaseLeftUpperPoint };

      // The single trimmed-curve pair joins the unextended bases. Its curve is null when
      // IsValidLine rejects the two points.
      var trimmedCurves = new Pair<Point3D[], ITrimmedCurve>[1];
      var pair = new Pair<Point3D[], ITrimmedCurve>(new[] { pLeft, pRight2 },
        LineSegment.IsValidLine(pLeft, pRight2) ? new LineSegment(pLeft, pRight2) : null);
        trimmedCurves[0] = pair;

      // Return the results.
      data = new CrossSectionArrowData(pLeft2,
                                       pLeft,
                                       pRight,
                                       pRight2,
                                       databaseLeftUpperPoint,
                                       databaseRightUpperPoint,
                                       toplineSegments,
                                       plane,
                                       newExtent,
                                       arrowSize,
                                       false,
                                       null, trimmedCurves, null, null, null, null,
                                       null, null, null, null, null
                                      );

      return true;
    }
#pragma warning restore 0618

    /// <summary>
    /// Calculates cross section arrow data given the arrow view, extent plane, arrow lengths and relevant vector offsets.
    /// </summary>
    /// <param name="arrowView">The arrow view.</param>
    /// <param name="modelCutPlane">Model Coordinates cut plane</param>
    /// <param name="leftArrowLength">Length of the left arrow.</param>
    /// <param name="rightArrowLength">Length of the right arrow.</param>
    /// <param name="leftOffsetR4">The left offset.</param>
    /// <param name="rightOffsetR4">The right offset.</param>
    /// <param name="depth">Depth as measured from the left upper extent point to the left lower extent point</param>
    /// <param name="data">The data.</param>
    public static bool TryCalculateCrossSectionArrowData_R4NEW(IDrawingView arrowView, IPlane modelCutPlane, double leftArrowLength, double rightArrowLength, Vector? leftOffsetR4, Vector? rightOffsetR4, double? depth, out CrossSectionArrowData data)
    {
      // Builds arrow data from R4 offsets and depth stored as UV coordinates of the aligned plane.
      // leftOffsetR4, rightOffsetR4 and depth must hold values, because reading .Value on an empty
      // Nullable throws InvalidOperationException.
      data = null;

      var paperArrowPlane = modelCutPlane.CreateTransformedCopy(arrowView.TransformToSheet);

      Point3D leftUpperEnd;
      Point3D rightUpperEnd;
      Point3D leftLowerEnd;
      Point3D rightLowerEnd;
      IPlane plane;

      var detailSettings = DetailSettingsHelper.GetSettings(arrowView);
      var arrowSize = detailSettings.SectionLineArrowSize;

      // The extent helper returns corners padded 0.1 along DirX and hands back the aligned plane
      // as plane; every later projection uses that plane's axes.
      if (!TryCalculateExtentPoints_R4NEW(leftOffsetR4, rightOffsetR4, depth, arrowView, paperArrowPlane, out leftUpperEnd, out rightUpperEnd, out leftLowerEnd, out rightLowerEnd, out plane))
        return false;

      var databaseLeftUpperPoint = Point3D.Origin;
      var databaseRightUpperPoint = Point3D.Origin;
      var databaseLeftLowerPoint = Point3D.Origin;
      var databaseRightLowerPoint = Point3D.Origin;

      var sectionPlaneOrigin = paperArrowPlane.Origin;
      Line lineLeft;
      Line lineRight;

      // The bases are rebuilt as paper origin + X·DirX + Y·DirY, without the 0.1 padding that the
      // fitted corners carry.
      databaseLeftUpperPoint = sectionPlaneOrigin + plane.DirX * leftOffsetR4.Value.X + plane.DirY * leftOffsetR4.Value.Y;
      lineLeft = new Line(databaseLeftUpperPoint, plane.DirY);

      databaseRightUpperPoint = sectionPlaneOrigin + plane.DirX * rightOffsetR4.Value.X + plane.DirY * rightOffsetR4.Value.Y;
      lineRight = new Line(databaseRightUpperPoint, plane.DirY);
      // Worked example with offsets (0,0) and (10,1) and depth −5: the corners sit at U −0.1 and
      // 10.1 with both lower corners at V −5. Projecting onto DirY lines through the bases gives
      // lower points (0,−5) and (10,−5), so both sides share the left side's depth level.
      databaseLeftLowerPoint = lineLeft.ProjectPoint(leftLowerEnd).Point;
      databaseRightLowerPoint = lineRight.ProjectPoint(rightLowerEnd).Point;

      var newExtent = BoxUV.Empty;
      foreach (var point3d in Walk.Over(databaseLeftUpperPoint, databaseRightUpperPoint, databaseLeftLowerPoint, databaseRightLowerPoint))
      {
        newExtent = BoxUV.Unite(newExtent, new BoxUV(plane.ProjectPoint(point3d).Param));
      }

      // Shafts follow the same rule as in R3OLD: plane normal, negated for
      // TowardsViewAwayFromModel, scaled by each arrow length.
      var arrowShaftDir = detailSettings.CrossSectionArrowDirectionDisplayStyle == CrossSectionArrowDisplayStyle.TowardsViewAwayFromModel ? -plane.DirZ : plane.DirZ;
      var pleft = databaseLeftUpperPoint + leftArrowLength * arrowShaftDir;
      var pright = databaseRightUpperPoint + rightArrowLength * arrowShaftDir;
      Point3D pLeft2 = pleft;
      Point3D pLeft = databaseLeftUpperPoint;
      Point3D pRight = pright;
      Point3D pRight2 = databaseRightUpperPoint;
      // The outward shift uses the padded upper corners for its direction, flipped to run left to
      // right, then moves each base outward by the configured distance.
      if (detailSettings.CrossSectionArrowOutwardDistance > 0.0)
      {
        var oldArrowUnitVector = new LineSegment(leftUpperEnd, rightUpperEnd).Direction;
        var connectingDir = (databaseRightUpperPoint - databaseLeftUpperPoint).Direction;
        if (connectingDir.IsZero)
          return false;

        if (connectingDir.IsOppositeTo(oldArrowUnitVector))
          oldArrowUnitVector = -oldArrowUnitVector;

        databaseLeftUpperPoint -= detailSettings.CrossSectionArrowOutwardDistance * oldArrowUnitVector;
        databaseRightUpperPoint += detailSettings.CrossSectionArrowOutwardDistance * oldArrowUnitVector;
        // Lower points are dropped along the plane's DirY, where R3OLD drops them along the sheet
        // Z direction.
        lineLeft = new Line(databaseLeftUpperPoint, plane.DirY);
        lineRight = new Line(databaseRightUpperPoint, plane.DirY);
        databaseLeftLowerPoint = lineLeft.ProjectPoint(leftLowerEnd).Point;
        databaseRightLowerPoint = lineRight.ProjectPoint(rightLowerEnd).Point;
        newExtent = BoxUV.Empty;
        foreach (var point3d in Walk.Over(databaseLeftUpperPoint, databaseRightUpperPoint, databaseLeftLowerPoint, databaseRightLowerPoint))
        {
          newExtent = BoxUV.Unite(newExtent, new BoxUV(plane.ProjectPoint(point3d).Param));
        }
      }

      // The outline is the same five-point closed ring as in R3OLD, now built from the rebuilt and
      // possibly shifted points.
      var toplineSegments = new Point3D[1][];
      toplineSegments[0] = new[] { databaseLeftUpperPoint, databaseRightUpperPoint, databaseRightLowerPoint, databaseLeftLowerPoint,
                                    databaseLeftUpperPoint };

      // This constant false goes into the data's oval flag; the composite method passes true in
      // the same position.
      var switchTwoArrowLinesToOval = false;

      var trimmedCurves = new Pair<Point3D[], ITrimmedCurve>[1];
      var pair = new Pair<Point3D[], ITrimmedCurve>(new[] { pLeft, pRight2 },
        LineSegment.IsValidLine(pLeft, pRight2) ? new LineSegment(pLeft, pRight2) : null);
      trimmedCurves[0] = pair;

      // Return the results.
      data = new CrossSectionArrowData(pLeft2,
                                       pLeft,
                                       pRight,
                                       pRight2,
                                       databaseLeftUpperPoint,
                                       databaseRightUpperPoint,
                                       toplineSegments,
                                       plane,
                                       newExtent,
                                       arrowSize,
                                       switchTwoArrowLinesToOval,
                                       null, trimmedCurves,
                                       null, null,
                                       null, null,
                                       null, null,
                                       null, null, null
                                      );

      return true;
    }

    /// <summary>
    /// Builds arrow data for a cut made of several segments, each with its own plane. Per segment
    /// it records metadata, a closed outline, a frame with its extent and a border line, all in
    /// index-aligned lists; afterwards it derives one merged extent and a top line in the outer cut
    /// plane.
    /// </summary>
    public static bool TryCalculateCompositeCrossSectionArrowData(int sideParamVersion, CompositeSegment[] perSegmentLoops, IDrawingView arrowView, IPlane modelCutPlane, double leftArrowLength, double rightArrowLength, Vector? leftOffsetR4, Vector? rightOffsetR4, double? depth, IPlane profilePlane, out CrossSectionArrowData data)
    {
      data = null;

      // A null or empty segment array gives no arrow and returns false.
      if (perSegmentLoops == null)
        return false;

      var segmentCount = perSegmentLoops.Length;
      if (segmentCount < 1)
        return false;

      var detailSettings = DetailSettingsHelper.GetSettings(arrowView);
      var arrowSize = detailSettings.SectionLineArrowSize;

      // Default the arrow placement
      var leftUpperEnd = Point3D.Origin;
      var rightUpperEnd = Point3D.Origin;
      var leftLowerEnd = Point3D.Origin;
      var rightLowerEnd = Point3D.Origin;
      var databaseLeftUpperPoint = Point3D.Origin;
      var databaseRightUpperPoint = Point3D.Origin;
      // Entries here stay null for segments that lack aligned points or a pivot index, so
      // positions still match the segment indices.
      var alignedLowerPoints = new List<Pair<Point3D, Point3D>?>();
      var perfectPivotIndeces = new List<int?>();

      // This transform uses scale 1.0 with the view's placement, orientation and model origin. It
      // serves only the sideParamVersion 0 re-anchoring below.
      var newTransformToSheet = DrawingView.CreateTransformToSheet(arrowView.Placement.Position,
                                                                    1.0,
                                                                    arrowView.Orientation.Transform,
                                                                    arrowView.ModelOrigin);

      var tempMatrix = arrowView.TransformToSheet;

      // The profile plane in sheet space supplies the axes of the plane that fixes the top line at
      // the end, and it is passed into the data.
      var paperArrowPlane = profilePlane.CreateTransformedCopy(tempMatrix);

      // Calculate extent based on the overall geometry
      var brCompositeSegmentTypes = new List<int>();

      var associativeVectors = new List<bool>();
      var brDisplayLevels = new List<CompositeSegmentType>();

      // Every branch of the loop adds exactly one entry to each list, so index i in every
      // resulting array refers to perSegmentLoops[i].
      var borderFramesAndExtents = new List<Pair<IPlane, BoxUV>>();
      var mergedSegments = new List<Point3D[]>();
      var mergedTrimmedCurves = new List<ITrimmedCurve>();
      var sheetSectionBorders = new List<Pair<Point3D[], ITrimmedCurve>>();

      // The frames are planes built with normal DirY at the upper level (minFrame) and the depth
      // level (maxFrame) of the first segment that has a plane. Later segments are projected onto
      // them so all outlines share those two levels.
      IPlane minFrame = null;
      IPlane maxFrame = null;

      for (var i = 0; i < segmentCount; i++)
      {
        var localSegment = perSegmentLoops[i];
        // Each segment curve is moved into sheet space with the view's real transform before any
        // point is taken from it.
        var localTrimmedCurve = TrimmedCurve.Create(localSegment.Curve, tempMatrix);
        // Invisible segments get no frame, an empty extent and null aligned and pivot entries.
        // Only their outline and border are built.
        if (localSegment.Type == CompositeSegmentType.InvisibleSegment)
        {
          brCompositeSegmentTypes.Add(localSegment.SectionSegmentIndex);
          associativeVectors.Add(localSegment.Associative);
          brDisplayLevels.Add(localSegment.Type);
          mergedTrimmedCurves.Add(localTrimmedCurve);
          borderFramesAndExtents.Add(new Pair<IPlane, BoxUV>(null, BoxUV.Empty));

          alignedLowerPoints.Add(null);
          perfectPivotIndeces.Add(null);

          Point3D[] polylinePoints1 = null;

          // If the vertex is a 0-Linelength (i.e.PointCurve) then just take the origin vertex
          var pointCurve = localTrimmedCurve.GetCurve<IPointCurve>();
          // A point curve contributes just its origin; any other curve is sampled into a polyline
          // at drawing accuracy.
          if (pointCurve != null)
          {
            polylinePoints1 = new[] { pointCurve.Origin };
          }
          else
          { // Otherwise take the discretized evaluation
            polylinePoints1 = localTrimmedCurve.GetPolyline(PolylineAccuracy.Drawing);
          }

          // Once frames exist, each point is projected to the upper and the depth level. The
          // outline runs along the upper copies and back along the reversed lower copies, so A, B
          // becomes A-up, B-up, B-low, A-low, A-up. The border keeps only the upper copies.
          if (minFrame != null && maxFrame != null)
          {
            // NOTE*: For invisibleSegments, the outline of the cross-section plane is projected onto the shape to give visible area
            var outlinePoints1 = new List<Point3D>();
            var outlinePoints2 = new List<Point3D>();
            foreach (var point3d in polylinePoints1)
            {
              outlinePoints1.Add(minFrame.ProjectPoint(point3d).Point);
              outlinePoints2.Add(maxFrame.ProjectPoint(point3d).Point);
            }
            sheetSectionBorders.Add(new Pair<Point3D[], ITrimmedCurve>(outlinePoints1.ToArray(), localTrimmedCurve));
            outlinePoints1.AddRange(Walk.InReverse(outlinePoints2));
            // A list of one point or none is left unclosed.
            if (outlinePoints1.Count > 1)
            {
              outlinePoints1.Add(outlinePoints1[0]);
            }
            mergedSegments.Add(outlinePoints1.ToArray());
          }
          else
          {
            // If no earlier segment has set the frames, the raw sheet polyline serves as both the
            // outline and the border.
            mergedSegments.Add(polylinePoints1);
            sheetSectionBorders.Add(new Pair<Point3D[], ITrimmedCurve>(polylinePoints1, localTrimmedCurve));
          }
        }
        else
        {

          // Create a new IPlane to calculate an extent based on that
          var localPlane = localSegment.Plane;
          // A visible segment without a plane gets two-origin placeholder entries and skips the
          // arrow work, keeping every list aligned.
          if (localPlane == null)
          {
            brCompositeSegmentTypes.Add(localSegment.SectionSegmentIndex);
            associativeVectors.Add(localSegment.Associative);
            brDisplayLevels.Add(localSegment.Type);
            mergedTrimmedCurves.Add(localTrimmedCurve);
            borderFramesAndExtents.Add(new Pair<IPlane, BoxUV>(null, BoxUV.Empty));

            alignedLowerPoints.Add(null);
            perfectPivotIndeces.Add(null);

            mergedSegments.Add(new[] { Point3D.Origin, Point3D.Origin });
            sheetSectionBorders.Add(new Pair<Point3D[], ITrimmedCurve>(new[] { Point3D.Origin, Point3D.Origin }, localTrimmedCurve));
            continue;
          }
          var localPlane2 = localPlane.CreateTransformedCopy(tempMatrix);
          // For version 0 the origin is replaced by the unit-scale plane's origin projected onto
          // the real-scale sheet plane; the axes are kept.
          if (sideParamVersion == 0)
          {
            var originalPlane = localPlane.CreateTransformedCopy(newTransformToSheet);
            localPlane2 = new Plane(localPlane2.ProjectPoint(originalPlane.Origin).Point, localPlane2.DirX, localPlane2.DirY); // IMPORTANT
          }

          // The offset points are padded 0.1 outward along DirX, matching the corners that
          // TryCalculateExtentPoints_R4NEW produces.
          var pleft = localPlane2.Origin + localPlane2.DirX * leftOffsetR4.Value.X + localPlane2.DirY * leftOffsetR4.Value.Y
                                         - localPlane2.DirX * 0.1;
          var pRight = localPlane2.Origin + localPlane2.DirX * rightOffsetR4.Value.X + localPlane2.DirY * rightOffsetR4.Value.Y
                                         + localPlane2.DirX * 0.1;
          // localDepth is built from pleft moved by depth along DirY, with DirY as its direction;
          // projecting onto it drops points to the depth level.
          var localDepth = new Plane(pleft + localPlane2.DirY * depth.Value, localPlane2.DirY);
          // Only the first segment with a plane sets the frames, so later segments reuse its upper
          // and depth levels.
          if (maxFrame == null)
          {
            maxFrame = localDepth;
            minFrame = new Plane(pleft, localPlane2.DirY);
          }
          var newLeftUpperEnd = localDepth.ProjectPoint(pleft).Point;
          var newRightUpperEnd = localDepth.ProjectPoint(pRight).Point;

          brCompositeSegmentTypes.Add(localSegment.SectionSegmentIndex);
          associativeVectors.Add(localSegment.Associative);
          brDisplayLevels.Add(localSegment.Type);
          mergedTrimmedCurves.Add(localTrimmedCurve);
          // The property pattern takes only non-null AlignedSegmentPoints, and both points move to
          // sheet space with the same transform.
          if (localSegment.AlignedSegmentPoints is { } t)
          {
            alignedLowerPoints.Add(new Pair<Point3D, Point3D>(tempMatrix * t.First, tempMatrix * t.Second));
          }
          else
          {
            alignedLowerPoints.Add(null);
          }

          perfectPivotIndeces.Add(localSegment.PerfectPivotIndex);

          var arrowShaftDir = detailSettings.CrossSectionArrowDirectionDisplayStyle == CrossSectionArrowDisplayStyle.TowardsViewAwayFromModel ? -localPlane2.DirZ : localPlane2.DirZ;

          Line userSegmentLine;
          Line userSegmentLine2;
          Point3D topLeftPoint;
          Point3D bottomLeftPoint;
          Point3D topNeighborPoint;
          Point3D bottomNeighborPoint;

          // The first segment owns the left arrow and the last owns the right. A single-segment
          // cut takes only the first branch, which then sets both arrows.
          if (i == 0)
          {
            // The first segment owns the left arrow. Its upper edge runs from the unpadded left
            // offset point to the DirY line through the curve's end point, and its depth-level
            // neighbour sits on that same line.
            topNeighborPoint = newLeftUpperEnd;

            topLeftPoint = localPlane2.Origin + localPlane2.DirX * leftOffsetR4.Value.X + localPlane2.DirY * leftOffsetR4.Value.Y;

            userSegmentLine = new Line(localTrimmedCurve.EndPoint, localPlane2.DirY);
            bottomLeftPoint = userSegmentLine.ProjectPoint(topLeftPoint).Point;
            bottomNeighborPoint = userSegmentLine.ProjectPoint(newRightUpperEnd).Point;

            // The left tip is base + length × shaft direction. leftLowerEnd here holds the base,
            // not a depth-level point.
            leftUpperEnd = topLeftPoint + leftArrowLength * arrowShaftDir;
            leftLowerEnd = topLeftPoint;
            databaseLeftUpperPoint = topLeftPoint;
            // A lone segment also places the right arrow. The right offset point is projected onto
            // minFrame so it shares the left side's upper level.
            if (segmentCount == 1)
            {
              bottomNeighborPoint = newRightUpperEnd;
              bottomLeftPoint = localPlane2.Origin + localPlane2.DirX * rightOffsetR4.Value.X + localPlane2.DirY * rightOffsetR4.Value.Y;
              bottomLeftPoint = minFrame.ProjectPoint(bottomLeftPoint).Point;
              rightUpperEnd = bottomLeftPoint + rightArrowLength * arrowShaftDir;
              rightLowerEnd = bottomLeftPoint;
              databaseRightUpperPoint = bottomLeftPoint;
            }
          }
          else if (i == segmentCount - 1)
          {
            // The last segment owns the right arrow. Its upper edge runs from the DirY line
            // through the curve start to the right offset point.
            bottomNeighborPoint = newRightUpperEnd;

            bottomLeftPoint = localPlane2.Origin + localPlane2.DirX * rightOffsetR4.Value.X + localPlane2.DirY * rightOffsetR4.Value.Y;

            // Project the ends of the arrows on to the segment start line
            userSegmentLine = new Line(localTrimmedCurve.StartPoint, localPlane2.DirY);
            topLeftPoint = userSegmentLine.ProjectPoint(bottomLeftPoint).Point;
            topNeighborPoint = userSegmentLine.ProjectPoint(newLeftUpperEnd).Point;
            // Both upper points are moved onto minFrame so this segment's upper edge lies on the
            // first segment's upper level.
            topLeftPoint = minFrame.ProjectPoint(topLeftPoint).Point;
            bottomLeftPoint = minFrame.ProjectPoint(bottomLeftPoint).Point;

            rightUpperEnd = bottomLeftPoint + rightArrowLength * arrowShaftDir;
            rightLowerEnd = bottomLeftPoint;
            databaseRightUpperPoint = bottomLeftPoint;
          }
          else
          {
            // A middle segment takes its upper edge from the DirY lines through the curve's start
            // and end, lifted onto minFrame, with the neighbours at depth level on the same lines.
            userSegmentLine = new Line(localTrimmedCurve.StartPoint, localPlane2.DirY);
            userSegmentLine2 = new Line(localTrimmedCurve.EndPoint, localPlane2.DirY);
            topLeftPoint = userSegmentLine.ProjectPoint(pleft).Point;
            bottomLeftPoint = userSegmentLine2.ProjectPoint(pRight).Point;
            topLeftPoint = minFrame.ProjectPoint(topLeftPoint).Point;
            bottomLeftPoint = minFrame.ProjectPoint(bottomLeftPoint).Point;
            bottomNeighborPoint = userSegmentLine2.ProjectPoint(newRightUpperEnd).Point;
            topNeighborPoint = userSegmentLine.ProjectPoint(newLeftUpperEnd).Point;
          }
          // Each lower corner is its neighbour projected onto the DirY line through the matching
          // upper corner. topLeft and bottomLeft form the upper edge and topRight and bottomRight
          // the lower edge, with top meaning the start side and bottom the end side.
          userSegmentLine = new Line(topLeftPoint, localPlane2.DirY);
          userSegmentLine2 = new Line(bottomLeftPoint, localPlane2.DirY);
          var topRightPoint = userSegmentLine.ProjectPoint(topNeighborPoint).Point;
          var bottomRightPoint = userSegmentLine2.ProjectPoint(bottomNeighborPoint).Point;

          // The segment's extent is measured in its own plane's UV coordinates, not in the outer
          // cut plane.
          var newExtent2 = BoxUV.Empty;
          foreach (var point3d in Walk.Over(topLeftPoint, bottomLeftPoint, topRightPoint, bottomRightPoint))
          {
            newExtent2 = BoxUV.Unite(newExtent2, new BoxUV(localPlane2.ProjectPoint(point3d).Param));
          }

          // For the first and last segments the pad arrows
          var padUpperEnd = topLeftPoint;
          // The pad points are captured before the outward shift, so the border line stays
          // unextended.
          var padLowerEnd = bottomLeftPoint;
          if (detailSettings.CrossSectionArrowOutwardDistance > 0.0)
          {
            // The shift direction runs from the start-side to the end-side upper corner. The first
            // segment extends backward and the last extends forward, and a lone segment does both:
            // corners at 0 and 10 with distance 2 become −2 and 12.
            var oldArrowUnitVectorCandidate = bottomLeftPoint - topLeftPoint;
            var oldArrowUnitVector = oldArrowUnitVectorCandidate.Direction;
            // Coinciding upper corners leave no direction to extend along, so the whole call
            // fails.
            if (oldArrowUnitVector.IsZero)
              return false;

            if (i == 0)
            {
              topLeftPoint -= detailSettings.CrossSectionArrowOutwardDistance * oldArrowUnitVector;
              databaseLeftUpperPoint = topLeftPoint;
            }
            if (i == segmentCount - 1)
            {
              bottomLeftPoint += detailSettings.CrossSectionArrowOutwardDistance * oldArrowUnitVector;
              databaseRightUpperPoint = bottomLeftPoint;
            }
            // The lower corners and the extent are rebuilt from the shifted upper corners so this
            // segment's outline matches its padding.
            userSegmentLine = new Line(topLeftPoint, localPlane2.DirY);
            userSegmentLine2 = new Line(bottomLeftPoint, localPlane2.DirY);
            topRightPoint = userSegmentLine.ProjectPoint(topNeighborPoint).Point;
            bottomRightPoint = userSegmentLine2.ProjectPoint(bottomNeighborPoint).Point;

            newExtent2 = BoxUV.Empty;
            foreach (var point3d in Walk.Over(topLeftPoint, bottomLeftPoint, topRightPoint, bottomRightPoint))
            {
              newExtent2 = BoxUV.Unite(newExtent2, new BoxUV(localPlane2.ProjectPoint(point3d).Param));
            }
          }

          borderFramesAndExtents.Add(new Pair<IPlane, BoxUV>(localPlane2, newExtent2));

          // The outline is a closed five-point ring: topLeft, bottomLeft, bottomRight, topRight,
          // then topLeft again.
          var returnArray = new List<Point3D>(Walk.Over(topLeftPoint, bottomLeftPoint, bottomRightPoint, topRightPoint, topLeftPoint)).ToArray();
          mergedSegments.Add(returnArray);
          // The border is the unextended upper edge as a segment, or a null curve when IsValidLine
          // rejects the pad points.
          sheetSectionBorders.Add(new Pair<Point3D[], ITrimmedCurve>(new[] { padUpperEnd, padLowerEnd },
            LineSegment.IsValidLine(padUpperEnd, padLowerEnd) ? new LineSegment(padUpperEnd, padLowerEnd) : null));
        }
      }

      // These count checks make sure all arrays handed to the data line up per segment; any
      // mismatch returns false instead.
      if (mergedSegments.Count != segmentCount)
      {
        return false;
      }
      if (mergedSegments.Count != borderFramesAndExtents.Count)
      {
        return false;
      }
      if (brDisplayLevels.Count != mergedTrimmedCurves.Count)
      {
        return false;
      }
      if (mergedSegments.Count != sheetSectionBorders.Count)
      {
        return false;
      }
      if (brDisplayLevels.Count != sheetSectionBorders.Count)
      {
        return false;
      }
      if (brCompositeSegmentTypes.Count != brDisplayLevels.Count)
      {
        return false;
      }
      if (associativeVectors.Count != brCompositeSegmentTypes.Count)
      {
        return false;
      }

      if (associativeVectors.Count != alignedLowerPoints.Count)
      {
        return false;
      }
      if (alignedLowerPoints.Count != perfectPivotIndeces.Count)
      {
        return false;
      }

      // The merged extent is the UV box, in the outer cut plane moved to sheet space, of every
      // point of every segment outline.
      var outerExtentPlane = modelCutPlane.CreateTransformedCopy(tempMatrix);
      var newMergedExtent2 = BoxUV.Empty;
      foreach (var point3DArray in mergedSegments)
      {
        foreach (var point3d in point3DArray)
        {
          newMergedExtent2 = BoxUV.Unite(newMergedExtent2, new BoxUV(outerExtentPlane.ProjectPoint(point3d).Param));
        }
      }

      // When the outlines contribute no area, the padded bounding-box polygon of the view in that
      // plane provides the extent instead.
      if (newMergedExtent2.IsEmpty)
      {
        if (!TryCalculateInitialExtentPoints(arrowView, outerExtentPlane, out _, out _, out _, out _, out var initialPolylinePoints))
          return false;

        foreach (var point in initialPolylinePoints)
          newMergedExtent2 = BoxUV.Unite(newMergedExtent2, new BoxUV(outerExtentPlane.ProjectPoint(point).Param));
      }

      if (newMergedExtent2.IsEmpty)
        return false;

      // This plane passes through the first point of the first border and uses the paper plane's
      // axes. For a first segment without a plane, that point is the origin placeholder.
      var newRightUE = new Plane(sheetSectionBorders[0].First[0], paperArrowPlane.DirX, paperArrowPlane.DirY);

      var topLeftPoint2 = outerExtentPlane.Evaluate(newMergedExtent2[0, 0]).Point;
      var rightMergedSegments = new Point3D[5] {
        topLeftPoint2,
        outerExtentPlane.Evaluate(newMergedExtent2[0, 1]).Point,
        outerExtentPlane.Evaluate(newMergedExtent2[1, 1]).Point,
        outerExtentPlane.Evaluate(newMergedExtent2[1, 0]).Point,
        topLeftPoint2
      };

      // Its intersection with the outer plane carries the top line; with no intersection the call
      // fails.
      if (!CompositeSectionHelper.TryGetIntersectionLine(outerExtentPlane, newRightUE, out var mergedSegmentLine2))
        return false;

      // The line parameters of the five extent corners are scanned for their minimum and maximum;
      // the repeated closing corner does not change the result.
      var param0 = mergedSegmentLine2.ProjectPoint(rightMergedSegments[0]).Param;
      var param1 = param0;

      foreach (var point in rightMergedSegments)
      {
        var param = mergedSegmentLine2.ProjectPoint(point).Param;
        if (param < param0)
          param0 = param;
        if (param > param1)
          param1 = param;
      }

      // The minimum becomes newRightDatabaseEnd and the maximum newLeftDatabaseEnd. For example,
      // parameters 3, −1, 4 and 7 give ends at −1 and 7.
      var newRightDatabaseEnd = mergedSegmentLine2.Evaluate(param0).Point;
      var newLeftDatabaseEnd = mergedSegmentLine2.Evaluate(param1).Point;

      // A top line whose two ends IsValidLine rejects fails the call.
      if (!LineSegment.IsValidLine(newRightDatabaseEnd, newLeftDatabaseEnd))
        return false;

      var topLinePoints = new[] { newRightDatabaseEnd, newLeftDatabaseEnd };

      // The arrow tips and bases come from the first and last segments, and the merged lists go in
      // per segment. True is passed where the single-plane methods pass false.
      data = new CrossSectionArrowData(leftUpperEnd,
                                       leftLowerEnd,
                                       rightUpperEnd,
                                       rightLowerEnd,
                                       databaseLeftUpperPoint,
                                       databaseRightUpperPoint,
                                       mergedSegments.ToArray(),
                                       outerExtentPlane,
                                       newMergedExtent2,
                                       arrowSize,
                                       true,
                                       borderFramesAndExtents.ToArray(), sheetSectionBorders.ToArray(),
                                       brDisplayLevels.ToArray(), paperArrowPlane,
                                       topLinePoints, rightMergedSegments,
                                       brCompositeSegmentTypes.ToArray(), associativeVectors.ToArray(),
                                       alignedLowerPoints.ToArray(), perfectPivotIndeces.ToArray(),
                                       mergedTrimmedCurves.ToArray());

      return true;
    }

    /// <summary>
    /// Moves both upper points outward by sideDistance along dir, then rebuilds the lower points on
    /// DirY lines and the extent, as the data methods do inline. Returning false leaves every ref
    /// untouched.
    /// </summary>
    private static bool TryCalculateSideExtension(double sideDistance, Direction dir, IPlane plane, Point3D leftLowerEnd, Point3D rightLowerEnd, ref Point3D databaseLeftUpperPoint, ref Point3D databaseRightUpperPoint, ref Point3D alignedLeftBottom, ref Point3D alignedRightBottom, ref BoxUV newExtent)
    {
      // The negated comparison also rejects NaN, as well as zero and negative distances.
      if (!(sideDistance > 0.0))
        return false;

      if (dir.IsZero)
        return false;

      // For example, distance 1.5 with upper points at U 0 and 4 and dir +U gives 1.5 and 5.5.
      databaseLeftUpperPoint -= sideDistance * dir;
      databaseRightUpperPoint += sideDistance * dir;

      newExtent = BoxUV.Empty;
      var lineLeft = new Line(databaseLeftUpperPoint, plane.DirY);
      var lineRight = new Line(databaseRightUpperPoint, plane.DirY);
      alignedLeftBottom = lineLeft.ProjectPoint(leftLowerEnd).Point;
      alignedRightBottom = lineRight.ProjectPoint(rightLowerEnd).Point;

      foreach (var point3d in Walk.Over(databaseLeftUpperPoint, databaseRightUpperPoint, alignedLeftBottom, alignedRightBottom))
      {
        newExtent = BoxUV.Unite(newExtent, new BoxUV(plane.ProjectPoint(point3d).Param));
      }

      return true;
    }

    /// <summary>
    /// Projects the box onto the plane with the given padding into a UV extent and returns that
    /// extent's four corners as sheet points.
    /// </summary>
    public static Point3D[] CreatePolygonFromBoundingBox(Box box, IPlane plane, double padding)
    {
      var testBBox = BoxUV.GetExtentFromBoundingBoxProjectedOntoAPlane(box, plane, padding);

      var leftUpperEnd2 = plane.Evaluate(testBBox[0, 0]).Point;
      var rightUpperEnd2 = plane.Evaluate(testBBox[0, 1]).Point;
      var leftLowerEnd2 = plane.Evaluate(testBBox[1, 1]).Point;
      var rightLowerEnd2 = plane.Evaluate(testBBox[1, 0]).Point;

      // The sequence visits the index pairs [0,1], [1,1], [1,0] and [0,0], changing one index per
      // step.
      var polylinePoints = new[]
      {
        // IMPORTANT: The order is sensitive for the corner order [1]
        rightUpperEnd2,
        leftLowerEnd2,
        rightLowerEnd2,
        leftUpperEnd2
      };

      return polylinePoints;
    }

    /// <summary>
    /// Sorts the polygon points by their distance to plane, breaking ties by their distance to a
    /// second plane built from plane's origin and its DirY. The nearest two become the upper pair
    /// and the next two the lower pair.
    /// </summary>
    private static bool TryGetCornersBasedOnAPlane(IPlane plane, Point3D[] polylinePoints, out Point3D leftUpperEnd, out Point3D rightUpperEnd, out Point3D leftLowerEnd, out Point3D rightLowerEnd)
    {
      leftUpperEnd = Point3D.Origin;
      rightUpperEnd = Point3D.Origin;
      leftLowerEnd = Point3D.Origin;
      rightLowerEnd = Point3D.Origin;

      // Fewer than four points cannot supply four corners; beyond four, only the first four sorted
      // entries are read.
      if (polylinePoints.Length < 4)
        return false;

      var planeRot = new Plane(plane.Origin, plane.DirY);
      var distances = new List<Tuple<double, double, Point3D>>();
      foreach (var polylinePoint in polylinePoints)
      {
        distances.Add(new Tuple<double, double, Point3D>(
          (polylinePoint - plane.ProjectPoint(polylinePoint).Point).Magnitude, // Distance between point and the originalPlane
          (polylinePoint - planeRot.ProjectPoint(polylinePoint).Point).Magnitude, // Distance between point and the rotated plane
          polylinePoint)); // The point itself
      }

      // Sort first by the first plane, and then by the second plane
      distances.Sort((a, b) => { var result = Comparer<double>.Default.Compare(a.Item1, b.Item1); if (result == 0) { result = Comparer<double>.Default.Compare(a.Item2, b.Item2); } return result; });
      // Within each pair the nearer point is taken as the right corner and the farther one as the
      // left.
      rightUpperEnd = distances[0].Item3;
      leftUpperEnd = distances[1].Item3;
      rightLowerEnd = distances[2].Item3;
      leftLowerEnd = distances[3].Item3;
      return true;
    }

    /// <summary>
    /// Returns the model cut plane moved into sheet space by the view's TransformToSheet.
    /// </summary>
    private static IPlane GetPaperArrowPlane(IDrawingView arrowView, IPlane modelCutPlane)
    {
      return modelCutPlane.CreateTransformedCopy(arrowView.TransformToSheet);
    }

    /// <summary>
    /// Returns the view's bounding box inflated by a tenth of the section line length, or Box.Empty
    /// when the view's box is empty.
    /// </summary>
    public static Box GetArrowBoundingBox(IDrawingView arrowView)
    {
      var detailSettings = DetailSettingsHelper.GetSettings(arrowView);
      var arrowLength = detailSettings.SectionLineLength;

      var arrowItemsBoundingBox = arrowView.GetBoundingBox(Matrix.Identity);
      if (arrowItemsBoundingBox.IsEmpty)
        return Box.Empty;

      // Inflate the bounding box of the geometry to get some padding between the geometry and the section line
      var paddedArrowBB = arrowItemsBoundingBox.Inflate(arrowLength * 0.1);
      // For example, a SectionLineLength of 20 inflates the box by 2.
      return paddedArrowBB;
    }

    /// <summary>
    /// Fits the padded box polygon in upRightPlane and sorts its corners into the upper and lower
    /// pairs. The polygon points are also returned, and the call fails when the plane is null or
    /// the box is empty.
    /// </summary>
    public static bool TryCalculateInitialExtentPoints(IDrawingView arrowView, IPlane upRightPlane, out Point3D leftUpperEnd, out Point3D rightUpperEnd, out Point3D leftLowerEnd, out Point3D rightLowerEnd, out Point3D[] polylinePoints)
    {
      polylinePoints = null;

      leftUpperEnd = Point3D.Origin;
      rightUpperEnd = Point3D.Origin;
      leftLowerEnd = Point3D.Origin;
      rightLowerEnd = Point3D.Origin;

      if (upRightPlane == null)
        return false;

      var duff = GetArrowBoundingBox(arrowView);
      if (duff.IsEmpty)
        return false;

      // The padding comes from CrossSectionArrowData.Padding, which is separate from the 10%
      // inflation applied in GetArrowBoundingBox.
      polylinePoints = CreatePolygonFromBoundingBox(duff, upRightPlane, CrossSectionArrowData.Padding);

      // The polygon point with the largest Z is kept as the reference; the strict comparison keeps
      // the earliest point on ties.
      var medianPoint0 = polylinePoints[0];
      foreach (var polylinePoint in polylinePoints)
      {
        if (polylinePoint.Z > medianPoint0.Z)
          medianPoint0 = polylinePoint;
      }

      // Corners are then ranked by their distance to a plane built from that highest point and
      // upRightPlane's DirY.
      var rotatedPlane = new Plane(medianPoint0, upRightPlane.DirY) as IPlane;
      return TryGetCornersBasedOnAPlane(
        rotatedPlane,
        polylinePoints,
        out leftUpperEnd, out rightUpperEnd,
        out leftLowerEnd, out rightLowerEnd
      );
    }

    /// <summary>
    /// Calculate polylinePoints, leftUpperEnd, rightUpperEnd, leftLowerEnd, rightLowerEnd
    /// </summary>
    /// <param name="arrowView">The arrow view.</param>
    /// <param name="sectionView">The section view.</param>
    /// <param name="polylinePoints">OUT: polylinePoints.</param>
    /// <param name="leftUpperEnd">OUT: leftUpperEnd.</param>
    /// <param name="rightUpperEnd">OUT: rightUpperEnd.</param>
    /// <param name="leftLowerEnd">OUT: leftLowerEnd.</param>
    /// <param name="rightLowerEnd">OUT: rightLowerEnd.</param>
    /// <param name="upRightPlane">OUT: Plane.</param>
    public static bool TryCalculateExtentPoints_R3OLD(IDrawingView arrowView, IDrawingView sectionView, out Point3D[] polylinePoints, out Point3D leftUpperEnd, out Point3D rightUpperEnd, out Point3D leftLowerEnd, out Point3D rightLowerEnd, out IPlane upRightPlane)
    {
      // Every out value is defaulted before any early false return.
      polylinePoints = null;

      leftUpperEnd = Point3D.Origin;
      rightUpperEnd = Point3D.Origin;
      leftLowerEnd = Point3D.Origin;
      rightLowerEnd = Point3D.Origin;
      upRightPlane = null;

      IPlane modelCutPlane;
      if (!sectionView.TryGetOuterSectionPlane(out modelCutPlane))
        return false;

      var paperArrowPlane = GetPaperArrowPlane(arrowView, modelCutPlane);
      if (paperArrowPlane == null)
        return false;

      var arrowItemsBoundingBox = GetArrowBoundingBox(arrowView);
      if (arrowItemsBoundingBox.IsEmpty)
        return false;

      ILine sectionLine = null;
      double angle;
      // The rotation of the section view's sheet transform relative to the arrow view's gives the
      // section line as its axis. When no rotation is found, the call fails.
      if (!(sectionView.TransformToSheet * arrowView.TransformToSheet.Inverse).TryGetRotation(out sectionLine, out angle))
          return false;

      // The cross product of the paper normal and the section line direction is zero when they are
      // parallel, and then no plane can be built.
      var dirX = Direction.Cross(paperArrowPlane.DirZ, sectionLine.Direction);
      if (dirX.IsZero)
        return false;

      // The fitting plane takes the section line direction as DirX and the cross product as DirY.
      upRightPlane = new Plane(paperArrowPlane.Origin, sectionLine.Direction, dirX);

      // Create the polyline points
      polylinePoints = CreatePolygonFromBoundingBox(arrowItemsBoundingBox, upRightPlane, CrossSectionArrowData.Padding);

      // The vector runs along the box's Z extent; a box flat in Z gives a zero direction and a
      // false return.
      var localGeometry = arrowItemsBoundingBox.GetCorner(BoxSide.Min, BoxSide.Min, BoxSide.Max) - arrowItemsBoundingBox.GetCorner(BoxSide.Min, BoxSide.Min, BoxSide.Min);
      var p = localGeometry.Direction;
      if (p.IsZero)
        return false;

      // Corners are ranked by their distance to a plane through the box's maximum corner, built
      // with that Z-extent direction.
      return TryGetCornersBasedOnAPlane(
        new Plane(arrowItemsBoundingBox.Maximum, p),
        polylinePoints,
        out leftUpperEnd, out rightUpperEnd,
        out leftLowerEnd, out rightLowerEnd
      );
    }
    /// <summary>
    /// Calculates extents points and upRightPlane, based on the two offset vectors and depth
    /// </summary>
    /// <param name="leftOffsetR4">The left offset r4.</param>
    /// <param name="rightOffsetR4">The right offset r4.</param>
    /// <param name="depth">The depth.</param>
    /// <param name="arrowView">The arrow view.</param>
    /// <param name="paperArrowPlane">The cut plane in sheet coordinates.</param>
    /// <param name="leftUpperEnd">The left upper end.</param>
    /// <param name="rightUpperEnd">The right upper end.</param>
    /// <param name="leftLowerEnd">The left lower end.</param>
    /// <param name="rightLowerEnd">The right lower end.</param>
    /// <param name="upRightPlane">The up right plane.</param>
    public static bool TryCalculateExtentPoints_R4NEW(Vector? leftOffsetR4, Vector? rightOffsetR4, double? depth, IDrawingView arrowView, IPlane paperArrowPlane, out Point3D leftUpperEnd, out Point3D rightUpperEnd, out Point3D leftLowerEnd, out Point3D rightLowerEnd, out IPlane upRightPlane)
    {
      // Every out value is defaulted before any early false return.
      leftUpperEnd = Point3D.Origin;
      rightUpperEnd = Point3D.Origin;
      leftLowerEnd = Point3D.Origin;
      rightLowerEnd = Point3D.Origin;
      upRightPlane = null;

      if (paperArrowPlane == null)
        return false;

      // The bounding box only guards against a view with no content; the corners come purely from
      // the offsets and depth.
      var arrowItemsBoundingBox = GetArrowBoundingBox(arrowView);
      if (arrowItemsBoundingBox.IsEmpty)
        return false;

      // The aligned plane is returned as upRightPlane, and its axes scale the offsets below.
      upRightPlane = CompositeSectionHelper.GetAlignedPlane(Plane.PlaneXY.DirZ, paperArrowPlane);
      if (upRightPlane == null)
        return false;


      // NOTE: Added the padding for x coordinates
      leftUpperEnd = paperArrowPlane.Origin + upRightPlane.DirX * leftOffsetR4.Value.X + upRightPlane.DirY * leftOffsetR4.Value.Y - upRightPlane.DirX * 0.1;
      // Both corners carry 0.1 of padding along DirX, to the left of the left offset and to the
      // right of the right offset.
      rightUpperEnd = paperArrowPlane.Origin + upRightPlane.DirX * rightOffsetR4.Value.X + upRightPlane.DirY * rightOffsetR4.Value.Y + upRightPlane.DirX * 0.1;

      // Both corners are projected onto a plane built from the left corner moved by depth along
      // DirY. With depth −5, both lower corners therefore sit at the left side's V minus 5,
      // whatever the right offset's V is.
      var rightUpPlaneDepth = new Plane(leftUpperEnd + upRightPlane.DirY * depth.Value, upRightPlane.DirY);
      leftLowerEnd = rightUpPlaneDepth.ProjectPoint(leftUpperEnd).Point;
      rightLowerEnd = rightUpPlaneDepth.ProjectPoint(rightUpperEnd).Point;
      return true;
    }
  }
}
