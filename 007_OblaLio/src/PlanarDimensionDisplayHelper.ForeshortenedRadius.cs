/*
 * Builds the drawable geometry of a foreshortened radius dimension: a straight dimension line, a
 * bent path through positionArray to foreshortenedCenter, an optional shoulder line, an arrowhead
 * or datum tick, and the placement of the dimension text. The method first reads display settings,
 * which may be rescaled and given a rotated plane, and sizes the text in model units. It then
 * picks one of three layouts by which of textPoint, arcPoint and centerPoint lies on the segment
 * between the other two. Each layout fills dimensionCurveChains and then appends every chain in
 * that collection to lineChains. In each layout the note is positioned, and the three shoulder
 * points are produced, by SetShiftedOrigin.
 */
namespace OblaLio
{
  using System;
  using System.Collections.Generic;
  using OblaLio.Annotations;
  using OblaLio.Geometry;

public static partial class PlanarDimensionDisplayHelper
  {
    
    #region Helper Methods
    
    /// <summary>
    /// positionArray is read at indexes 0 and 1, so it needs at least two points. If no layout
    /// matches, for example when the three points are not collinear, nothing is added to the
    /// collections. In that case every out value stays null except currentLeaderTerminatorPosition,
    /// which stays Outside. shoulderData is only read here, never assigned.
    /// </summary>
    private static void MakeForeshortenedRadiusDimensionDisplay(Point3D foreshortenedCenter, Point3D[] positionArray, Vector[] jogArray, IPlane plane, Point3D centerPoint, Point3D arcPoint, Point3D textPoint, bool dimLineExtended, bool enforceElbow, LeaderTerminatorPosition leaderTerminatorPosition, bool? enforceDimensionLine, INote textNote, ICollection<Point3D[]> lineChains, ICollection<Point3D[]> dimensionCurveChains, ICollection<ArrowHeadDisplay> arrowHeads, bool useNominalTextBox, ref DimensionShoulderData? shoulderData, out DimensionShoulderPosition? defaultDimensionShoulderPosition, out LeaderTerminatorPosition? currentLeaderTerminatorPosition, out Point3D? leftShoulderPoint, out Point3D? centerShoulderPoint, out Point3D? rightShoulderPoint)
    {
      // Only the horizontal-text branches set defaultDimensionShoulderPosition; the shoulder
      // points are overwritten by SetShiftedOrigin in any matching layout.
      defaultDimensionShoulderPosition = (DimensionShoulderPosition?)null;
      leftShoulderPoint = centerShoulderPoint = rightShoulderPoint = (Point3D?) null;
      // textNote.Parent must be an IDimensionPresentation; the direct casts here and below throw
      // InvalidCastException otherwise.
      DimensionToleranceType toleranceType = ((IDimensionPresentation) textNote.Parent).Dimension.Tolerance.Type;
      bool datumSymbol = textNote.IsDatumSymbol;
      IUserDetailSettings upperSettings = DetailSettingsHelper.GetSettings((IEvaluation) textNote);

      // With sketch resizing on, the settings are rescaled by the reciprocal of the dimension
      // scale, so a scale of 2 halves every rescaled length. The rescale is applied to the object
      // from CreateLocalCopy, not to the one GetSettings returned.
      if (textNote is ISSNote && OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchResizeDimensions)
      {
        var dimensionScale = OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.GetDimensionScale((IEvaluation)(textNote.Parent as IDimensionPresentation));
    
        var resizedSettings = upperSettings.CreateLocalCopy();

        resizedSettings.Rescale(1/dimensionScale);
        upperSettings = resizedSettings;
    
        // The plane keeps its origin but takes its axes from the view-aligned frame, so every
        // later DirX/DirY offset and the local frame below follow the view.
        if  (OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchRotateDimensions)
        {
          var viewAlignedFrame = OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.GetDimensionViewAlignedFrame((IEvaluation)(textNote.Parent as IDimensionPresentation));
          plane = new Plane(plane.Origin, viewAlignedFrame.DirX, viewAlignedFrame.DirY);    
        }
      }

      double shoulderLength = upperSettings.DefaultLeaderShoulderLength;
      double dimensionLineExtend = upperSettings.DimensionLineExtend;
      // The text box gap applies only when the dimension has a tolerance and is not a datum
      // symbol.
      double textBoxGap = toleranceType == DimensionToleranceType.None || datumSymbol ? 0.0 : upperSettings.LeaderTextBoxGap;
      IDimensionPresentation parent = (IDimensionPresentation) textNote.Parent;
      LeaderTerminatorFillStyle arrowHeadFillStyle = parent.Arrow1EffectiveFillStyle;
      LeaderTerminatorShape arrowHeadShape = parent.Arrow1EffectiveShape;
      double arrowLength = parent.Arrow1EffectiveLength;
      double arrowWidth = parent.Arrow1EffectiveWidth;
      bool horizontal = upperSettings.DimensionTextIsHorizontal;
      TextSideConnectPointLocation textPosition = (TextSideConnectPointLocation) upperSettings.DefaultDimensionTextLocation;
      bool textCentered = textPosition == TextSideConnectPointLocation.CenterTop || textPosition == TextSideConnectPointLocation.CenterBottom;
      // The 0.35 trim clearance is used only for non-centered text with a tolerance, and is passed
      // on to TrimDimensionCurveByText.
      double textBoxGap2_Tol = textCentered || toleranceType == DimensionToleranceType.None ? 0.0 : 0.35;
      // A datum symbol overrides the settings and arguments: its text is horizontal, attached at
      // the left-center connect point, and gets no extra trim clearance.
      if (datumSymbol)
      {
        leaderTerminatorPosition = LeaderTerminatorPosition.Auto;
        enforceDimensionLine = new bool?(false);
        horizontal = true;
        textPosition = TextSideConnectPointLocation.LeftCenter;
        textCentered = false;
        textBoxGap2_Tol = 0.0;
      }
      // Aligned (non-horizontal) text gets no shoulder; centered text gets no gap in either mode.
      if (!horizontal)
      {
        shoulderLength = 0.0;
        if (textCentered)
        {
          textBoxGap = 0.0;
        }
      }
      else if (textCentered)
        textBoxGap = 0.0;
      // direction2 is the center-to-arc direction in the plane's local frame; GetTextAngle turns
      // it into the text angle and the odd flag that picks the aligned text offset below.
      Matrix worldToLocal = Matrix.CreateTransformToFrame(plane.Origin, plane.DirX, plane.DirY).Inverse;
      Direction direction1 = new Direction(centerPoint, arcPoint);
      Direction direction2 = worldToLocal * direction1;
      bool odd;
      double textAngle = PlanarDimensionDisplayHelper.GetTextAngle(horizontal, direction2, out odd);
      double textRot = 0.0;
      Point3D? arrowToCenterInterp = new Point3D?();
      Point3D? gapTrimPoint6 = new Point3D?();
      Point3D? transformedCenterShoulderOrigin = new Point3D?();
      Point3D textToShoulderOrigin;
      // All text sizes below are scaled into model units. Flagnote text uses its Width, other text
      // its IntrinsicWidth, and useNominalTextBox swaps in the nominal height.
      double scale = textNote.TransformToModelScale;
      Matrix scaleMatrix = Matrix.CreateScaleAboutPoint(scale, Point3D.Origin);
      double rawTextWidth = textNote.NoteText.Properties.Flagnote != null ? textNote.NoteText.Width : textNote.NoteText.IntrinsicWidth;
      double textWidth = rawTextWidth * scale;
      double textBoxHeight = textNote.NoteText.Height * scale;
      if (useNominalTextBox)
        textBoxHeight = PlanarDimensionDisplayHelper.GetNominalTextHeight(textNote) * scale;

      // magnitude is the scaled distance between the left and right connect points. unitVector is
      // later reused as a scratch vector for unrelated directions.
      Point3D textLeftConnectPoint = scaleMatrix * PlanarDimensionDisplayHelper.GetLeftConnectPoint(textNote.NoteText, textPosition);
      Vector unitVector = scaleMatrix * PlanarDimensionDisplayHelper.GetRightConnectPoint(textNote.NoteText, textPosition) - textLeftConnectPoint;
      double magnitude = unitVector.Magnitude;
      double textHeight = PlanarDimensionDisplayHelper.GetTextTopToDimensionLineDistance(textCentered, textNote, textLeftConnectPoint, ((IDimensionPresentation) textNote.Parent).Dimension.Tolerance, useNominalTextBox);
      // Default value; each matching layout overwrites it.
      currentLeaderTerminatorPosition = new LeaderTerminatorPosition?(LeaderTerminatorPosition.Outside);
      // Layout 1: arcPoint lies on the segment from textPoint to centerPoint, so the text is
      // outside the arc.
      LineSegment lineSegment = new LineSegment(textPoint, centerPoint);
      if (lineSegment.ContainsPoint(arcPoint))
      {
        Point3D arrowToCenterPoint;
        // With an extended line, the start moves past the arc away from the text. For example, arc
        // (10,0), text (15,0) and extend 2 give (8,0).
        if (!dimLineExtended)
        {
          arrowToCenterPoint = arcPoint;
        }
        else
        {
          unitVector = textPoint - arcPoint;
          arrowToCenterPoint = arcPoint - dimensionLineExtend * unitVector.Direction;
        }
        Point3D dimensionLineStart = arrowToCenterPoint;
        arrowToCenterInterp = new Point3D?(textPoint);
        // For a datum symbol attached to a feature, the line start is pulled back toward the text
        // by LeaderTextBoxGap.
        if (datumSymbol && upperSettings.DatumSymbolAttachment == (ExtensibleEnum<DatumSymbolAttachment>) DatumSymbolAttachment.Feature)
        {
          unitVector = dimensionLineStart - arrowToCenterInterp.Value;
          dimensionLineStart = dimensionLineStart - upperSettings.LeaderTextBoxGap * unitVector.Direction;
        }
        if (horizontal)
        {
          Point3D? defaultShoulderEnd = new Point3D?();
          Point3D defaultTextOrigin = Point3D.Origin;
          Direction segmentDirection = lineSegment.Direction;
          // If the line is not parallel to DirX, the shoulder runs toward the text's side. Text on
          // the +X side of the arc gets a +X shoulder (Left), otherwise a -X one (Right). For
          // example, textPoint x=0, shoulderLength 5, textLeftConnectPoint.X 1 and gap 0.5 give a
          // shoulder end at x=6 and a text origin at x=6.5.
          if (!segmentDirection.IsParallelTo(plane.DirX))
          {
            if (Vector.Dot(textPoint - arcPoint, plane.DirX) >= 0.0)
            {
              defaultShoulderEnd = new Point3D?(textPoint + (shoulderLength + textLeftConnectPoint.X) * plane.DirX);
              defaultTextOrigin = defaultShoulderEnd.Value + (textBoxGap - textLeftConnectPoint.X) * plane.DirX + textHeight * plane.DirY;
              defaultDimensionShoulderPosition = new DimensionShoulderPosition?(DimensionShoulderPosition.Left);
            }
            else
            {
              defaultShoulderEnd = new Point3D?(textPoint - (textWidth - magnitude + shoulderLength - textLeftConnectPoint.X) * plane.DirX);
              defaultTextOrigin = defaultShoulderEnd.Value - (textBoxGap + magnitude + textLeftConnectPoint.X) * plane.DirX + textHeight * plane.DirY;
              defaultDimensionShoulderPosition = new DimensionShoulderPosition?(DimensionShoulderPosition.Right);
            }
          }
          else
          {
            segmentDirection = lineSegment.Direction;
            if (!segmentDirection.IsOppositeTo(plane.DirX))
            {
              defaultShoulderEnd = new Point3D?(textPoint - (textWidth - magnitude - textLeftConnectPoint.X) * plane.DirX);
              defaultTextOrigin = defaultShoulderEnd.Value - (textBoxGap + magnitude + textLeftConnectPoint.X) * plane.DirX + textHeight * plane.DirY;
              defaultDimensionShoulderPosition = new DimensionShoulderPosition?(DimensionShoulderPosition.Right);
            }
            else
            {
              defaultTextOrigin = textPoint - (textBoxGap + textWidth - magnitude - textLeftConnectPoint.X) * plane.DirX + textHeight * plane.DirY;
              defaultShoulderEnd = new Point3D?();
              defaultDimensionShoulderPosition = new DimensionShoulderPosition?(DimensionShoulderPosition.Right);
            }
          }
          // A stored shoulder replaces the defaults. Left and Right measure the stored Length from
          // textPoint, and any other position centers the text box on textPoint with no shoulder
          // line. defaultDimensionShoulderPosition is still reported from the default choice.
          if (shoulderData.HasValue)
          {
            if (shoulderData.Value.Position == DimensionShoulderPosition.Left)
            {
              transformedCenterShoulderOrigin = new Point3D?(textPoint + (shoulderData.Value.Length + textLeftConnectPoint.X) * plane.DirX);
              textToShoulderOrigin = transformedCenterShoulderOrigin.Value + (textBoxGap - textLeftConnectPoint.X) * plane.DirX + textHeight * plane.DirY;
            }
            else
            {
              if (shoulderData.Value.Position == DimensionShoulderPosition.Right)
              {
                transformedCenterShoulderOrigin = new Point3D?(textPoint - (shoulderData.Value.Length - textLeftConnectPoint.X) * plane.DirX);
                textToShoulderOrigin = transformedCenterShoulderOrigin.Value - (textBoxGap + magnitude + textLeftConnectPoint.X) * plane.DirX + textHeight * plane.DirY;
              }
              else
                textToShoulderOrigin = textPoint - textWidth / 2.0 * plane.DirX + textBoxHeight / 2.0 * plane.DirY;
            }
          }
          else
          {
            if (defaultShoulderEnd.HasValue)
              transformedCenterShoulderOrigin = defaultShoulderEnd;
            textToShoulderOrigin = defaultTextOrigin;
          }
        }
        else
        {
          // Centered aligned text shifts back by half its connect span. Non-centered text instead
          // moves textPoint outward by the gap along the center-to-arc direction, shifting by the
          // full span when odd. That moved textPoint is used later for the shoulder line and the
          // arrow direction.
          if (textCentered)
          {
            textRot = magnitude / 2.0;
          }
          else
          {
            if (odd)
              textRot = magnitude;
            textPoint += textBoxGap * direction1;
          }
          textToShoulderOrigin = textPoint - textRot * plane.DirX + textHeight * plane.DirY;
          if (textCentered)
            transformedCenterShoulderOrigin = new Point3D?(textPoint + textRot * direction1);
        }
        // Positions the note from this origin, angle and offsets, and yields the three shoulder
        // points.
        PlanarDimensionDisplayHelper.SetShiftedOrigin(textNote, plane, textToShoulderOrigin, textAngle, textRot, -textHeight, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);
        // With a center shoulder, the line to the text is cut where it meets the text box, except
        // for centered aligned text. If there is no cut, the line keeps running to textPoint.
        if (shoulderData.HasValue)
        {
          if (shoulderData.Value.Position == DimensionShoulderPosition.Center)
          {
            Point3D? centerTrimStart = new Point3D?();
            Point3D? centerTrimEnd = new Point3D?();
            LineSegment trimLine = new LineSegment(dimensionLineStart, arrowToCenterInterp.Value);
            if (!textCentered || horizontal)
              PlanarDimensionDisplayHelper.TrimDimensionCurveByText(trimLine, textNote, toleranceType, textBoxGap2_Tol, out centerTrimStart, out centerTrimEnd);
            if (centerTrimStart.HasValue)
              arrowToCenterInterp = new Point3D?(centerTrimStart.Value);
          }
        }
        // The first chain is the straight dimension line. The second runs from foreshortenedCenter
        // through positionArray[1] and [0] and joins the line at dimensionLineStart.
        dimensionCurveChains.Add(new Point3D[2]
        {
          dimensionLineStart,
          arrowToCenterInterp.Value
        });
        dimensionCurveChains.Add(new Point3D[4]
        {
          foreshortenedCenter,
          positionArray[1],
          positionArray[0],
          dimensionLineStart
        });
        // The shoulder line runs from the possibly moved textPoint to the shoulder end.
        if (transformedCenterShoulderOrigin.HasValue)
          lineChains.Add(new Point3D[2]
          {
            textPoint,
            transformedCenterShoulderOrigin.Value
          });
        // The arrow sits at arcPoint pointing from the arc toward the text. The direction is
        // reversed when the line is extended.
        Direction direction5;
        unitVector = textPoint - arcPoint;
        direction5 = unitVector.Direction;
        if (dimLineExtended)
          direction5 = -direction5;
        // A datum symbol reverses the direction again and moves the tip back by arrowLength. Its
        // width becomes arrowLength / 1.73205, so a length of 3 gives a width of about 1.732.
        if (datumSymbol)
        {
          direction5 = -direction5;
          arrowToCenterPoint = arcPoint - arrowLength * direction5;
          arrowWidth = arrowLength / 1.73205;
        }
        else
          arrowToCenterPoint = arcPoint;
        // Non-datum dimensions and target-attached datums get an arrowhead. Other datums get a
        // tick 2 × arrowLength long, centered on dimensionLineStart and perpendicular to the line
        // within the plane.
        if (!datumSymbol || upperSettings.DatumSymbolAttachment == (ExtensibleEnum<DatumSymbolAttachment>) DatumSymbolAttachment.Target)
          ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, arrowToCenterPoint, direction5, arrowLength, arrowWidth, 0, arrowHeadFillStyle, arrowHeadShape);
        else
          lineChains.Add(new Point3D[2]
          {
            dimensionLineStart - arrowLength * Direction.Cross(direction5, plane.DirZ),
            dimensionLineStart + arrowLength * Direction.Cross(direction5, plane.DirZ)
          });
        currentLeaderTerminatorPosition = new LeaderTerminatorPosition?(LeaderTerminatorPosition.Inside);
        // Every chain in dimensionCurveChains is copied, including any the caller added before
        // this call.
        foreach (Point3D[] dimensionCurveChain in dimensionCurveChains)
          lineChains.Add(dimensionCurveChain);
      }
      else
      {
        // Layout 2: textPoint lies between arcPoint and centerPoint, so the text sits inside the
        // radius.
        LineSegment lineSegment2 = new LineSegment(arcPoint, centerPoint);
        if (lineSegment2.ContainsPoint(textPoint))
        {
          Point3D arrowToCenterPoint;
          // Horizontal text is centered on textPoint, and the arc-to-center line is cut by the
          // text box. The first cut point ends the arrow-side piece and the second starts the
          // piece toward the bend. With no cut, the arrow-side piece collapses to arcPoint.
          if (horizontal)
          {
            textToShoulderOrigin = textPoint - textWidth / 2.0 * plane.DirX + textHeight * plane.DirY;
            arrowToCenterPoint = arcPoint;
            PlanarDimensionDisplayHelper.TrimDimensionCurveByText(lineSegment2, textNote, toleranceType, textBoxGap2_Tol, out arrowToCenterInterp, out gapTrimPoint6);
            if (!arrowToCenterInterp.HasValue)
              arrowToCenterInterp = new Point3D?(arcPoint);
          }
          else if (textCentered)
          {
            textRot = magnitude / 2.0;
            textToShoulderOrigin = textPoint - textRot * plane.DirX + textHeight * plane.DirY;
            arrowToCenterPoint = arcPoint;
            arrowToCenterInterp = new Point3D?(positionArray[0]);
          }
          else
          {
            textToShoulderOrigin = textPoint + textHeight * plane.DirY;
            arrowToCenterPoint = arcPoint;
            PlanarDimensionDisplayHelper.TrimDimensionCurveByText(lineSegment2, textNote, toleranceType, textBoxGap2_Tol, out arrowToCenterInterp, out gapTrimPoint6);
            if (!arrowToCenterInterp.HasValue)
              arrowToCenterInterp = new Point3D?(centerPoint);
          }
          PlanarDimensionDisplayHelper.SetShiftedOrigin(textNote, plane, textToShoulderOrigin, textAngle, textRot, -textHeight, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);
          dimensionCurveChains.Add(new Point3D[2]
          {
            arrowToCenterPoint,
            arrowToCenterInterp.Value
          });
          // The far piece starts at the second cut point. Non-centered text without a second cut
          // gets no bent-path chain.
          if (gapTrimPoint6.HasValue && !textCentered)
            dimensionCurveChains.Add(new Point3D[4]
            {
              gapTrimPoint6.Value,
              positionArray[0],
              positionArray[1],
              foreshortenedCenter
            });
          else if (textCentered)
            dimensionCurveChains.Add(new Point3D[3]
            {
              positionArray[0],
              positionArray[1],
              foreshortenedCenter
            });
          // The arrow at the arc points toward the center, and the terminator position is set to
          // Outside again.
          unitVector = centerPoint - arcPoint;
          Direction direction = unitVector.Direction;
          ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, arrowToCenterPoint, direction, arrowLength, arrowWidth, 0, arrowHeadFillStyle, arrowHeadShape);
          currentLeaderTerminatorPosition = new LeaderTerminatorPosition?(LeaderTerminatorPosition.Outside);
          foreach (Point3D[] dimensionCurveChain in dimensionCurveChains)
            lineChains.Add(dimensionCurveChain);
        }
        else
        {
          // Layout 3: centerPoint lies between textPoint and arcPoint, so the straight line runs
          // from the arc through the center to the text.
          LineSegment lineSegment3 = new LineSegment(textPoint, arcPoint);
          if (lineSegment3.ContainsPoint(centerPoint))
          {
            Point3D arrowToCenterPoint = arcPoint;
            arrowToCenterInterp = new Point3D?(textPoint);
            // These are the same shoulder rules as layout 1, except that a line parallel to DirX
            // chooses its side by where the text lies relative to the arc.
            if (horizontal)
            {
              Point3D? defaultShoulderEnd = new Point3D?();
              Point3D defaultTextOrigin = Point3D.Origin;
              Direction segmentDirection = lineSegment3.Direction;
              if (!segmentDirection.IsParallelTo(plane.DirX))
              {
                if (Vector.Dot(textPoint - arcPoint, plane.DirX) >= 0.0)
                {
                  defaultShoulderEnd = new Point3D?(textPoint + (shoulderLength + textLeftConnectPoint.X) * plane.DirX);
                  defaultTextOrigin = defaultShoulderEnd.Value + (textBoxGap - textLeftConnectPoint.X) * plane.DirX + textHeight * plane.DirY;
                  defaultDimensionShoulderPosition = new DimensionShoulderPosition?(DimensionShoulderPosition.Left);
                }
                else
                {
                  defaultShoulderEnd = new Point3D?(textPoint - (textWidth - magnitude + shoulderLength - textLeftConnectPoint.X) * plane.DirX);
                  defaultTextOrigin = defaultShoulderEnd.Value - (textBoxGap + magnitude + textLeftConnectPoint.X) * plane.DirX + textHeight * plane.DirY;
                  defaultDimensionShoulderPosition = new DimensionShoulderPosition?(DimensionShoulderPosition.Right);
                }
              }
              else
              {
                if (Vector.Dot(textPoint - arcPoint, plane.DirX) >= 0.0)
                {
                  defaultTextOrigin = textPoint - (textBoxGap + textWidth - magnitude - textLeftConnectPoint.X) * plane.DirX + textHeight * plane.DirY;
                  defaultShoulderEnd = new Point3D?();
                  defaultDimensionShoulderPosition = new DimensionShoulderPosition?(DimensionShoulderPosition.Right);
                }
                else
                {
                  defaultShoulderEnd = new Point3D?(textPoint - (textWidth - magnitude - textLeftConnectPoint.X) * plane.DirX);
                  defaultTextOrigin = defaultShoulderEnd.Value - (textBoxGap + magnitude + textLeftConnectPoint.X) * plane.DirX + textHeight * plane.DirY;
                  defaultDimensionShoulderPosition = new DimensionShoulderPosition?(DimensionShoulderPosition.Right);
                }
              }
              if (shoulderData.HasValue)
              {
                if (shoulderData.Value.Position == DimensionShoulderPosition.Left)
                {
                  transformedCenterShoulderOrigin = new Point3D?(textPoint + (shoulderData.Value.Length + textLeftConnectPoint.X) * plane.DirX);
                  textToShoulderOrigin = transformedCenterShoulderOrigin.Value + (textBoxGap - textLeftConnectPoint.X) * plane.DirX + textHeight * plane.DirY;
                }
                else
                {
                  if (shoulderData.Value.Position == DimensionShoulderPosition.Right)
                  {
                    transformedCenterShoulderOrigin = new Point3D?(textPoint - (shoulderData.Value.Length - textLeftConnectPoint.X) * plane.DirX);
                    textToShoulderOrigin = transformedCenterShoulderOrigin.Value - (textBoxGap + magnitude + textLeftConnectPoint.X) * plane.DirX + textHeight * plane.DirY;
                  }
                  else
                    textToShoulderOrigin = textPoint - textWidth / 2.0 * plane.DirX + textBoxHeight / 2.0 * plane.DirY;
                }
              }
              else
              {
                if (defaultShoulderEnd.HasValue)
                  transformedCenterShoulderOrigin = defaultShoulderEnd;
                textToShoulderOrigin = defaultTextOrigin;
              }
            }
            else
            {
              // In this layout aligned text always shifts back half its span, whatever
              // textCentered is. It always gets a shoulder running from textPoint away from the
              // center.
              textRot = magnitude / 2.0;
              textToShoulderOrigin = textPoint - textRot * plane.DirX + textHeight * plane.DirY;
              transformedCenterShoulderOrigin = new Point3D?(textPoint - textRot * direction1);
            }
            PlanarDimensionDisplayHelper.SetShiftedOrigin(textNote, plane, textToShoulderOrigin, textAngle, textRot, -textHeight, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);
            dimensionCurveChains.Add(new Point3D[2]
            {
              arrowToCenterPoint,
              arrowToCenterInterp.Value
            });
            // The bent path here starts at positionArray[0] as its own chain and is not joined to
            // the straight line.
            dimensionCurveChains.Add(new Point3D[3]
            {
              positionArray[0],
              positionArray[1],
              foreshortenedCenter
            });
            if (transformedCenterShoulderOrigin.HasValue)
              lineChains.Add(new Point3D[2]
              {
                textPoint,
                transformedCenterShoulderOrigin.Value
              });
            // The arrow at the arc points toward the text, and the terminator position is reported
            // as Inside.
            unitVector = textPoint - arcPoint;
            Direction direction = unitVector.Direction;
            ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, arrowToCenterPoint, direction, arrowLength, arrowWidth, 0, arrowHeadFillStyle, arrowHeadShape);
            currentLeaderTerminatorPosition = new LeaderTerminatorPosition?(LeaderTerminatorPosition.Inside);
            foreach (Point3D[] dimensionCurveChain in dimensionCurveChains)
              lineChains.Add(dimensionCurveChain);
          }
        }
      }
    }
    #endregion
  }
}
