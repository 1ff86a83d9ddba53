/*
 * Turns one PMI dimension annotation into a dimension presentation on the current view plane, then
 * copies its arrow, leader and tolerance settings onto the result. InsertDimension maps every
 * annotation point into the frame of the class member plane. It then matches those points against
 * the annotation's referenced model geometry to build a dimension tied to that geometry, and falls
 * back to a dimension built from the points alone. AdjustOriginForAngularDimension and
 * EstimateDimensionArcLocation help the angular case choose which of the two angle sectors, inner
 * or reflex, the dimension occupies. The code relies on the class members plane, datum, part,
 * layer and importedHiddenAnnotations.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Pmi;
using FrameType = OblaLio.Pmi.FrameType;
using DimensionType = OblaLio.Pmi.DimensionType;
using System;
using System.Collections.Generic;

namespace OblaLio
{
  public partial class PmiAnnotationsHelper
  {
    /// <summary>
    /// Returns the first laid-out note text of the new presentation, or null for basic dimensions,
    /// unsupported types and failed fallback creation. A presentation that has no note text also
    /// yields null, even though dimPresentation is then set.
    /// </summary>
    IText InsertDimension(PmiAnnotationDimension pmiAnnotationDimension, out IDimensionPresentation dimPresentation)
    {
      dimPresentation = null;
      if (pmiAnnotationDimension.DimensionType == DimensionType.BasicDimension)
        return null;

      Point3D origin = new Point3D(pmiAnnotationDimension.Origin[0], (double)pmiAnnotationDimension.Origin[1], (double)pmiAnnotationDimension.Origin[2]);
      // Every point read from the annotation passes through this matrix before use, so all later
      // geometry tests compare points in the plane's frame.
      Matrix viewMatrix = Matrix.CreateTransformToFrame(plane.Origin, plane.DirX, plane.DirY);

      origin = viewMatrix * origin;

      // Set only by the linear branch. When true, the annotation's arrow 1 and arrow 2 settings
      // are applied to the opposite ends of the presentation.
      bool needRevert = false;

      if (pmiAnnotationDimension.DimensionType == DimensionType.LinearDimension ||
          pmiAnnotationDimension.DimensionType == DimensionType.ApproximateDimension ||
          pmiAnnotationDimension.DimensionType == DimensionType.ArcLengthDimension ||
          pmiAnnotationDimension.DimensionType == DimensionType.AperiodicArcLengthDimension)
      {
        Point3D firstPoint = new Point3D(pmiAnnotationDimension.FirstExtensionLinePoint[0], pmiAnnotationDimension.FirstExtensionLinePoint[1], (double)pmiAnnotationDimension.FirstExtensionLinePoint[2]);
        firstPoint = viewMatrix * firstPoint;
        Point3D secondPoint = new Point3D(pmiAnnotationDimension.SecondExtensionLinePoint[0], pmiAnnotationDimension.SecondExtensionLinePoint[1], (double)pmiAnnotationDimension.SecondExtensionLinePoint[2]);
        secondPoint = viewMatrix * secondPoint;
        Point3D dimensionLineStart = new Point3D(pmiAnnotationDimension.DimensionLineStart[0], pmiAnnotationDimension.DimensionLineStart[1], (double)pmiAnnotationDimension.DimensionLineStart[2]);
        dimensionLineStart = viewMatrix * dimensionLineStart;
        Point3D dimensionLineEnd = new Point3D(pmiAnnotationDimension.DimensionLineEnd[0], pmiAnnotationDimension.DimensionLineEnd[1], (double)pmiAnnotationDimension.DimensionLineEnd[2]);
        dimensionLineEnd = viewMatrix * dimensionLineEnd;

        // Stays true unless one of the geometry-bound creation attempts below succeeds. While
        // true, the point-only linear dimension is built.
        bool tryLength = true;
        List<IGeometric> refs1 = new List<IGeometric>();
        List<IGeometric> refs2 = new List<IGeometric>();

        List<IGeometric> references = GetAnnotationReferences(pmiAnnotationDimension);

        if (references.Count > 0)
        {
          foreach (IGeometric item in references)
          {
            if (IsPointOnAnnotationReferenceEntity(item, firstPoint))
              refs1.Add(item);

            if (IsPointOnAnnotationReferenceEntity(item, secondPoint))
              refs2.Add(item);

            // Cylinders also match when a point lies on their axis, so an extension point at a
            // hole's centre still binds to the cylinder.
            if (item.IsGeometry<ICylinder>())
            {
              ICylinder cylinder = item.GetGeometry<ICylinder>();
              if (cylinder.Axis.ContainsPoint(firstPoint))
                refs1.Add(item);
              if (cylinder.Axis.ContainsPoint(secondPoint))
                refs2.Add(item);
            }
          }
        }

        // Geometry-bound creation is tried only when each extension point matches exactly one
        // reference. Zero or several matches on either side go straight to the point-only
        // fallback.
        if (refs1.Count == 1 && refs2.Count == 1)
        {
          AlignmentDirection? dimAlignTempLocal = null;
          // An alignment hint is worked out only when both points sit on the same line or
          // cylinder, or both sit on point curves. It becomes Horizontal or Vertical when the
          // annotated dimension line is parallel to datum.Plane's X or Y axis; otherwise it stays
          // null.
          if ((refs1[0] == refs2[0] && (refs1[0].GetGeometry<ILine>() != null ||
                                       refs1[0].GetGeometry<ICylinder>() != null)) || refs1[0].GetGeometry<IPointCurve>() != null && refs2[0].GetGeometry<IPointCurve>() != null)
          {
            Direction dimDir = (dimensionLineEnd - dimensionLineStart).Direction;
            if (dimDir.IsParallelTo(datum.Plane.DirX))
              dimAlignTempLocal = AlignmentDirection.Horizontal;
            else
            if (dimDir.IsParallelTo(datum.Plane.DirY))
              dimAlignTempLocal = AlignmentDirection.Vertical;
          }

          // One shared entity gives a length or arc-length dimension of that entity. Two different
          // entities give a two-pick linear dimension between them.
          if (refs1[0] == refs2[0])
          {
            if (pmiAnnotationDimension.DimensionType == DimensionType.ArcLengthDimension ||
                pmiAnnotationDimension.DimensionType == DimensionType.AperiodicArcLengthDimension)
            {
              if (DimensionCreationHelper.TryCreateArcLengthDimension(datum, refs1[0], part, plane, origin, true, out dimPresentation))
                tryLength = false;
            }
            else if (DimensionCreationHelper.TryCreateLengthDimension(datum, refs1[0], part, plane, origin, true, dimAlignTempLocal, out dimPresentation))
              tryLength = false;
          }
          else if (DimensionCreationHelper.TryCreateTwoPickLinearDimension(datum, refs1[0], firstPoint, refs2[0], secondPoint, part, plane, origin, true, dimAlignTempLocal, out dimPresentation))
            tryLength = false;
        }

        if (tryLength)
        {
          // The dimension line's angle is measured clockwise from the plane's X axis, viewed along
          // -Z. If no angle can be computed, 0 is used, which lays the dimension along X.
          double dimAngle = 0;
          Vector dimVector = dimensionLineStart - dimensionLineEnd;
          if (!Vector.TryGetAngleClockwiseViewedInDir(dimVector.Direction, plane.DirX, -plane.DirZ, out dimAngle))
            dimAngle = 0;

          if (!DimensionCreationHelper.CreateLinearDimension(datum, firstPoint, secondPoint, dimensionLineStart, origin, dimAngle, true, out _, out dimPresentation))
            return null;
        }

        if (dimPresentation != null)
        {

          // If the created dimension curve runs against the annotation's start-to-end direction
          // (taken as a component along the curve), its arrow ends are the reverse of the
          // annotation's. For example, a curve built right-to-left for an annotation drawn
          // left-to-right turns needRevert on.
          Direction dimDir = (dimPresentation.DimensionCurve.EndPoint - dimPresentation.DimensionCurve.StartPoint).Direction;
          Direction dir = (dimensionLineEnd - dimensionLineStart).GetComponent(dimDir).Direction;
          if (dir.IsOppositeTo(dimDir))
          {
            needRevert = !needRevert;
          }
        }
      }
      else
        if (pmiAnnotationDimension.DimensionType == DimensionType.RadialDimension)
      {
        Point3D center = new Point3D(pmiAnnotationDimension.CenterPointOfExtensionLines[0], pmiAnnotationDimension.CenterPointOfExtensionLines[1], pmiAnnotationDimension.CenterPointOfExtensionLines[2]);
        center = viewMatrix * center;
        Point3D leaderEnd = new Point3D(pmiAnnotationDimension.DimensionLineEnd[0], pmiAnnotationDimension.DimensionLineEnd[1], pmiAnnotationDimension.DimensionLineEnd[2]);
        leaderEnd = viewMatrix * leaderEnd;

        bool tryRadialDimensionDirect = true;
        List<IGeometric> circleList = new List<IGeometric>();

        List<IGeometric> references = GetAnnotationReferences(pmiAnnotationDimension);
        if (references.Count > 0)
        {
          foreach (IGeometric item in references)
          {
            // An item can be added twice, through the generic test and through the circle test.
            // The loop below stops at the first success, so a duplicate only costs a repeated
            // attempt.
            if (IsPointOnAnnotationReferenceEntity(item, leaderEnd))
              circleList.Add(item);

            ICircle circle = item.GetGeometry<ICircle>();
            if (circle != null)
            {
              if (circle.ContainsPoint(leaderEnd))
                circleList.Add(item);
            }
          }
        }

        foreach (IGeometric item in circleList)
        {
          // The first reference, in the order GetAnnotationReferences returns them, that yields a
          // dimension wins.
          if (DimensionCreationHelper.TryCreateDiameterOrRadialDimension(datum, item, part, plane, origin, true, true, out dimPresentation))
          {
            tryRadialDimensionDirect = false;
            break;
          }
        }
        if (tryRadialDimensionDirect)
        {
          // With no usable circle, the radial dimension is built purely from the annotation's
          // origin, leader end and centre.
          if (!DimensionCreationHelper.CreateRadialDimension(datum, origin, leaderEnd, center, true, out _, out dimPresentation))
            return null;
        }
      }
      else
        if ((pmiAnnotationDimension.DimensionType == DimensionType.DiameterDimension) ||
            (pmiAnnotationDimension.DimensionType == DimensionType.LengthDiameterDimension) ||
            (pmiAnnotationDimension.DimensionType == DimensionType.LengthRadialDimension) ||
            (pmiAnnotationDimension.DimensionType == DimensionType.DiameterLengthDimension))
      {
        Point3D dimensionLineStart = new Point3D(pmiAnnotationDimension.DimensionLineStart[0], pmiAnnotationDimension.DimensionLineStart[1], pmiAnnotationDimension.DimensionLineStart[2]);
        dimensionLineStart = viewMatrix * dimensionLineStart;
        Point3D dimensionLineEnd = new Point3D(pmiAnnotationDimension.DimensionLineEnd[0], pmiAnnotationDimension.DimensionLineEnd[1], pmiAnnotationDimension.DimensionLineEnd[2]);
        dimensionLineEnd = viewMatrix * dimensionLineEnd;
        Point3D leaderStart = new Point3D(pmiAnnotationDimension.FirstExtensionLinePoint[0], pmiAnnotationDimension.FirstExtensionLinePoint[1], pmiAnnotationDimension.FirstExtensionLinePoint[2]);
        leaderStart = viewMatrix * leaderStart;
        Point3D leaderEnd = new Point3D(pmiAnnotationDimension.SecondExtensionLinePoint[0], pmiAnnotationDimension.SecondExtensionLinePoint[1], pmiAnnotationDimension.SecondExtensionLinePoint[2]);
        leaderEnd = viewMatrix * leaderEnd;

        // Stays true until a geometry-bound diameter or length-diameter dimension has been
        // created.
        bool flag = true;
        List<IGeometric> references = new List<IGeometric>();
        List<IGeometric> references1 = GetAnnotationReferences(pmiAnnotationDimension);
        if (references1.Count > 0)
        {

          // References through the dimension line end are preferred. The leader start is tried
          // only when none match.
          foreach (IGeometric idx in references1)
            if (IsPointOnAnnotationReferenceEntity(idx, dimensionLineEnd))
              references.Add(idx);

          if (references.Count == 0)
            foreach (IGeometric idx in references1)
            {
              if (IsPointOnAnnotationReferenceEntity(idx,leaderStart))
                references.Add(idx);
              else
              {
                ICylinder cy = idx.GetGeometry<ICylinder>();
                if (cy != null)
                {
                  Direction cd = cy.Direction;
                  // For a cylinder whose axis is perpendicular to the plane's normal, the leader
                  // start is moved by the offset from its projection on the plane to the axis
                  // origin. A point drawn on the plane can then hit a cylinder lying at depth: an
                  // axis origin 5 units off the plane moves the point 5 units the same way.
                  if (cd.IsPerpendicularTo((plane as IHasDirection).Direction))
                  {
                    Matrix moveMatrix = Matrix.CreateTranslation(cy.Axis.Origin - plane.ProjectPoint(cy.Axis.Origin).Point);
                    if (IsPointOnAnnotationReferenceEntity(idx, moveMatrix * leaderStart))
                      references.Add(idx);
                  }
                }
              }
            }
        }

        foreach (IGeometric item in references)
        {
          if (item as INominalEdge != null)
          {
            ITrimmedCurve curveOld = (item as INominalEdge).ModelerEdge;
            ITrimmedCurve curveNew;
            CurveType type;
            // This writes the simplified curve back onto the model edge itself. The edge stays
            // changed even if the dimension attempt below then fails.
            if (TrimmedCurve.GetCurveType((item as INominalEdge).ModelerEdge.Curve) == CurveType.Ellipse && CurveSimplifyHelper.TrySimplifyGeometry(curveOld, out curveNew, out type) && type != CurveType.Ellipse)
              (item as INominalEdge).ModelerEdge.Curve = curveNew.Curve;

            if (DimensionCreationHelper.TryCreateLengthDiameterDimension(datum, item as INominalEdge, part, plane, origin, true, out dimPresentation))
            {
              flag = false;
              break;
            }
          }

          // Reached when the item is not an edge or when the length-diameter attempt failed. Any
          // item that is not deleted gets a diameter/radial attempt.
          if (!item.IsDeleted)
          {
            if (DimensionCreationHelper.TryCreateDiameterOrRadialDimension(datum, item, part, plane, origin, false, true, out dimPresentation))
            {
              flag = false;
              break;
            }
          }
        }

        if (flag)
        {
          // When references existed but none produced a dimension, a diameter dimension is built
          // along the dimension line. With no references at all, the value is drawn as a linear
          // dimension between the two leader points.
          if (references1.Count > 0)
          {
            if (!DimensionCreationHelper.CreateDiameterDimension(datum, origin, dimensionLineStart, dimensionLineEnd, true, out _, out dimPresentation))
              return null;
          }
          else
          {
            double dimAngle = 0;
            Vector dimVector = dimensionLineStart - dimensionLineEnd;
            if (!Vector.TryGetAngleClockwiseViewedInDir(dimVector.Direction, plane.DirX, -plane.DirZ, out dimAngle))
              dimAngle = 0;
            if (!DimensionCreationHelper.CreateLinearDimension(datum, leaderStart, leaderEnd, dimensionLineStart, origin, dimAngle, true, out _, out dimPresentation))
              return null;
          }
        }
      }
      else
          if (pmiAnnotationDimension.DimensionType == DimensionType.AngularDimension)
      {
        Point3D firstPoint = new Point3D(pmiAnnotationDimension.FirstExtensionLinePoint[0], pmiAnnotationDimension.FirstExtensionLinePoint[1], (double)pmiAnnotationDimension.FirstExtensionLinePoint[2]);
        firstPoint = viewMatrix * firstPoint;
        Point3D secondPoint = new Point3D(pmiAnnotationDimension.SecondExtensionLinePoint[0], pmiAnnotationDimension.SecondExtensionLinePoint[1], (double)pmiAnnotationDimension.SecondExtensionLinePoint[2]);
        secondPoint = viewMatrix * secondPoint;
        Point3D dimensionLineStart = new Point3D(pmiAnnotationDimension.DimensionLineStart[0], pmiAnnotationDimension.DimensionLineStart[1], (double)pmiAnnotationDimension.DimensionLineStart[2]);
        dimensionLineStart = viewMatrix * dimensionLineStart;
        Point3D dimensionLineEnd = new Point3D(pmiAnnotationDimension.DimensionLineEnd[0], pmiAnnotationDimension.DimensionLineEnd[1], (double)pmiAnnotationDimension.DimensionLineEnd[2]);
        dimensionLineEnd = viewMatrix * dimensionLineEnd;
        Point3D angleCenter = new Point3D(pmiAnnotationDimension.AngleDimensionCenter[0], pmiAnnotationDimension.AngleDimensionCenter[1], (double)pmiAnnotationDimension.AngleDimensionCenter[2]);
        angleCenter = viewMatrix * angleCenter;

        bool tryAngularDimensionDirect = true;
        List<IGeometric> references = GetAnnotationReferences(pmiAnnotationDimension);
        // At least two references are needed, and only the first two are used as the angle's
        // sides.
        if (references.Count > 1)
        {
          // The origin is moved, if needed, into the sector whose angle matches the annotated
          // value, so the geometry-bound dimension measures the intended angle.
          Point3D adjustedOrigin = AdjustOriginForAngularDimension(dimensionLineStart, dimensionLineEnd, angleCenter, origin, pmiAnnotationDimension.Value);
          if (DimensionCreationHelper.TryCreateAngularDimension(datum, references[0], references[1], part, plane, adjustedOrigin, true, out dimPresentation))
            tryAngularDimensionDirect = false;
        }

        if (tryAngularDimensionDirect)
        {
          // An extension point lying on the vertex is pushed away by the extension-line gap, so
          // that each side of the angle is defined by two distinct points.
          if (firstPoint.IsInVicinity(angleCenter, Accuracy.LengthAccuracy))
          {
            IDetailSettings settings = DetailSettingsHelper.GetSettings(part);
            firstPoint += settings.ExtensionLineGap * (angleCenter - dimensionLineStart).Direction;
          }
          if (secondPoint.IsInVicinity(angleCenter, Accuracy.LengthAccuracy))
          {
            IDetailSettings settings = DetailSettingsHelper.GetSettings(part);
            secondPoint += settings.ExtensionLineGap * (angleCenter - dimensionLineEnd).Direction;
          }
          Point3D arcPoint = new Point3D(pmiAnnotationDimension.CenterPointOfExtensionLines[0], pmiAnnotationDimension.CenterPointOfExtensionLines[1], pmiAnnotationDimension.CenterPointOfExtensionLines[2]);
          // The stored arc point is used, after mapping into the plane frame, only when it differs
          // from Point3D.Origin. Otherwise an arc location is estimated from the sides and the
          // annotated value.
          if (!DimensionCreationHelper.CreateAngularDimension(datum, firstPoint, secondPoint, angleCenter, origin, arcPoint != Point3D.Origin ? viewMatrix * arcPoint :
                                                             EstimateDimensionArcLocation(firstPoint, secondPoint, angleCenter, pmiAnnotationDimension.Value), out _, out dimPresentation))
            return null;
        }
      }
      else
        return null;

      // All branches meet here, and an empty presentation ends the import with null.
      if (dimPresentation == null)
        return null;

      // Annotations marked hidden go to the separate hidden-annotation layer; all others go to the
      // normal layer.
      dimPresentation.Layer = pmiAnnotationDimension.Hidden ? importedHiddenAnnotations : layer;


      // Reversed direction: the annotation's arrow 2 settings go to presentation arrow 1, and
      // arrow 1 settings go to arrow 2.
      if (needRevert)
      {
        // A zero length or width keeps the presentation's own default. Fill style and shape are
        // always copied.
        if (pmiAnnotationDimension.Arrow2.ArrowLength != 0)
          dimPresentation.Arrow1OverrideLength = pmiAnnotationDimension.Arrow2.ArrowLength;
        if (pmiAnnotationDimension.Arrow2.ArrowWidth != 0)
          dimPresentation.Arrow1OverrideWidth = pmiAnnotationDimension.Arrow2.ArrowWidth;
        dimPresentation.Arrow1FillStyle = pmiAnnotationDimension.Arrow2.ArrowFillStyle;
        dimPresentation.Arrow1Shape = pmiAnnotationDimension.Arrow2.ArrowShape;

        if (pmiAnnotationDimension.Arrow1.ArrowLength != 0)
          dimPresentation.Arrow2OverrideLength = pmiAnnotationDimension.Arrow1.ArrowLength;
        if (pmiAnnotationDimension.Arrow1.ArrowWidth != 0)
          dimPresentation.Arrow2OverrideWidth = pmiAnnotationDimension.Arrow1.ArrowWidth;
        dimPresentation.Arrow2FillStyle = pmiAnnotationDimension.Arrow1.ArrowFillStyle;
        dimPresentation.Arrow2Shape = pmiAnnotationDimension.Arrow1.ArrowShape;
      }
      else
      {
        if (pmiAnnotationDimension.Arrow1.ArrowLength != 0)
          dimPresentation.Arrow1OverrideLength = pmiAnnotationDimension.Arrow1.ArrowLength;
        if (pmiAnnotationDimension.Arrow1.ArrowWidth != 0)
          dimPresentation.Arrow1OverrideWidth = pmiAnnotationDimension.Arrow1.ArrowWidth;
        dimPresentation.Arrow1FillStyle = pmiAnnotationDimension.Arrow1.ArrowFillStyle;
        dimPresentation.Arrow1Shape = pmiAnnotationDimension.Arrow1.ArrowShape;

        if (pmiAnnotationDimension.Arrow2.ArrowLength != 0)
          dimPresentation.Arrow2OverrideLength = pmiAnnotationDimension.Arrow2.ArrowLength;
        if (pmiAnnotationDimension.Arrow2.ArrowWidth != 0)
          dimPresentation.Arrow2OverrideWidth = pmiAnnotationDimension.Arrow2.ArrowWidth;
        dimPresentation.Arrow2FillStyle = pmiAnnotationDimension.Arrow2.ArrowFillStyle;
        dimPresentation.Arrow2Shape = pmiAnnotationDimension.Arrow2.ArrowShape;
      }

      {
        LeaderTerminatorPosition leaderTerminatorPosition = pmiAnnotationDimension.LeaderTerminatorState.LeaderTerminatorPosition;
        // The position is assigned only when it differs from what the dimension graphics currently
        // show.
        if (dimPresentation.DimensionGraphics.CurrentLeaderTerminatorPosition != leaderTerminatorPosition)
          dimPresentation.LeaderTerminatorPosition = leaderTerminatorPosition;
        
        dimPresentation.EnforceDimensionLine = pmiAnnotationDimension.LeaderTerminatorState.EnforceDimensionLine;
        dimPresentation.OneLeaderTerminator = pmiAnnotationDimension.LeaderTerminatorState.OneLeaderTerminator;
        
        IDimension dimension = dimPresentation.Dimension;
        if (dimension != null)
        {
          // A common tolerance is chosen when either the main type or the frame type says so.
          // Limited tolerances are handled only when the main type alone says so.
          if ((pmiAnnotationDimension.DimensionMainType == DimensionMainType.CommonTolerance) || (pmiAnnotationDimension.FrameType == FrameType.CommonTolerance))
          {
            dimension.Tolerance = new DimensionTolerance(DimensionToleranceType.CommonTolerance);
          }
          else
            if (pmiAnnotationDimension.DimensionMainType == DimensionMainType.LimitedTolerance)
          {
            DimensionToleranceType dimensionToleranceType = pmiAnnotationDimension.DimensionToleranceType;
            // With no explicit type, symmetric limits that are not zero become a nominal ±
            // tolerance, e.g. +0.1/−0.1. Unequal limits become a limit tolerance, e.g. +0.2/−0.1.
            // Limits of 0/0 leave the tolerance untouched.
            if (dimensionToleranceType == DimensionToleranceType.NoTolerance)
            {
              if (Accuracy.EqualDoubles(pmiAnnotationDimension.ToleranceHi, -pmiAnnotationDimension.ToleranceLow))
              {
                if (!Accuracy.EqualDoubles(pmiAnnotationDimension.ToleranceHi, 0))
                {
                  dimension.Tolerance = new DimensionTolerance(DimensionToleranceType.NominalValueTolerance, pmiAnnotationDimension.ToleranceHi, pmiAnnotationDimension.ToleranceLow);
                }
              }
              else
              {
                dimension.Tolerance = new DimensionTolerance(DimensionToleranceType.LimitValueTolerance, pmiAnnotationDimension.ToleranceHi, pmiAnnotationDimension.ToleranceLow);
              }
            }
            else
            {
              dimension.Tolerance = new DimensionTolerance(dimensionToleranceType, pmiAnnotationDimension.ToleranceHi, pmiAnnotationDimension.ToleranceLow);
            }
          }
        }

        IText dimensionativeText = null;
        // Every note text gets its layout refreshed, but only the first non-null text is returned.
        if (dimPresentation.Notes.Count > 0)
        {
          foreach (INote note in dimPresentation.Notes)
          {
            IText noteText = note.NoteText;
            if (noteText != null)
            {
              noteText.UpdateLayout();
              if (dimensionativeText == null)
                dimensionativeText = note.NoteText;
            }
          }
        }
        return dimensionativeText;
      }


    }

    /// <summary>
    /// Keeps the origin if it already lies in the sector that matches angleValue, which is compared
    /// against π and so is read in radians. Otherwise it moves the origin onto that sector's
    /// bisector at the same distance from the centre. For example, with sides along X and Y (π/2)
    /// and a value of 3π/2, the reflex bisector −(X+Y) is chosen. An origin at (1,1) then lies
    /// outside the reflex sector, so it moves to (−1,−1).
    /// </summary>
    Point3D AdjustOriginForAngularDimension(Point3D dimensionLineStart, Point3D dimensionLineEnd, Point3D angleDimensionCenter, Point3D origin, double angleValue)
    {
      Direction dirStart = new Direction(angleDimensionCenter, dimensionLineStart);
      Direction dirEnd = new Direction(angleDimensionCenter, dimensionLineEnd);
      Direction dirOnInitialSector = new Direction(angleDimensionCenter, origin);
      // A side or the origin that coincides with the centre has no direction, so the origin is
      // returned unchanged.
      if (dirStart.IsZero || dirEnd.IsZero || dirOnInitialSector.IsZero)
        return origin;

      Direction midDir;

      double computedAngle;
      if (!Vector.TryGetAngleBetween(dirStart, dirEnd, out computedAngle))
        return origin;

      // The measured angle between two directions is the inner one. The reflex sector spans 2π
      // minus it, and whichever of the two is closer to the value decides the sector.
      if (Math.Abs(computedAngle - (angleValue)) < Math.Abs(Math.PI * 2 - computedAngle - (angleValue)))
      {
        midDir = (dirEnd + dirStart).Direction;
      }
      else
      {
        midDir = -(dirEnd + dirStart).Direction;
      }

      // A unit arc through both sides and the chosen bisector outlines the target sector. Testing
      // the origin's unit direction against it tells whether the origin is already inside.
      Arc arcTemp = ArcFactory.CreateThreePointArc(angleDimensionCenter + dirStart.UnitVector, angleDimensionCenter + dirEnd.UnitVector,
                                                    angleDimensionCenter + midDir.UnitVector) as Arc;
      if (arcTemp.ContainsPoint(angleDimensionCenter + dirOnInitialSector.UnitVector))
        return origin;
      return angleDimensionCenter + midDir * Point3D.GetDistanceOfTwoPoints(angleDimensionCenter, origin);
    }

    /// <summary>
    /// Estimates a point inside the sector whose angle best matches angleValue. vertex + v1 + v2,
    /// the parallelogram diagonal, lies between the two sides, and vertex − v1 − v2 lies in the
    /// opposite, reflex sector. For example, with the vertex at (0,0), sides (2,0) and (0,3), and a
    /// value of π/2, the result is (2,3).
    /// </summary>
    Point3D EstimateDimensionArcLocation(Point3D firstReferenceLinePoint, Point3D secondReferenceLinePoint, Point3D vertexPoint, double angleValue)
    {
      Point3D arcPoint;
      Vector vector1 = new Vector(vertexPoint, firstReferenceLinePoint);
      Vector vector2 = new Vector(vertexPoint, secondReferenceLinePoint);
      double computedAngle;
      // If no angle can be measured between the sides, the first side point is returned as the arc
      // location.
      if (!Vector.TryGetAngleBetween(vector1, vector2, out computedAngle))
        return firstReferenceLinePoint;

      if (Math.Abs(computedAngle - angleValue) < Math.Abs(Math.PI * 2 - computedAngle - angleValue))
        arcPoint = vertexPoint + vector1 + vector2;
      else
        arcPoint = vertexPoint - vector1 - vector2;

      return arcPoint;
    }
  }
}
