  /*
   * Builds the display geometry of a radial dimension in a given plane. It places the dimension
   * note through SetShiftedOrigin and appends dimension-line segments, leader segments and
   * arrowheads to the caller's collections. It first reads the detail settings, rescaling them and
   * possibly re-orienting the plane for ISSNote notes, then derives gaps, shoulder length and text
   * metrics. It then branches on leaderTerminatorPosition: Automatic classifies the layout by
   * which of the text, arc and center points lies between the other two, while an explicit
   * position compares distances from the center and keeps or clears enforceDimensionLine. Every
   * path that draws ends by copying every dimension-curve chain into lineChains.
   */
  using System;
  using System.Collections.Generic;
  using OblaLio.Geometry;
  using OblaLio.Annotations;
  using static OblaLio.UserInterface.Session;
  
  namespace OblaLio
  {
    
    /// <summary>
    /// Provides methods that are used when rendering planar dimensions
    /// in PlanarDimensionAnnotationPresentation.
    /// <para>
    /// Use this if you need to implement a custom planar dimension that uses
    /// leader terminators (ticks, arrowheads, etc) or other stylings, and you
    /// want it to work in the same way as the built-in planar dimensions.
    /// If you use PlanarDimensionAnnotationPresentation as the base class for
    /// all of your planar dimension types, then calls to this helper class
    /// will already have taken place and you won't need to use it on your own.
    /// </para>
    /// </summary>
    public static partial class PlanarDimensionDisplayHelper
    {
      #region private helpers
  
      /// <summary>
      /// Render a transformed SimpleNote in a designated position in a plane, along with some simple lines.
      /// </summary>
      private static void MakeRadialDimensionDisplay(  
        IPlane plane,
        Point3D centerPoint,
        Point3D arcPoint,
        Point3D textPoint,
        bool dimLineExtended,
        bool enforceElbow,
        LeaderTerminatorPosition leaderTerminatorPosition,
        bool? enforceDimensionLine,
        INote textNote,
        ICollection<Point3D[]> lineChains,
        ICollection<Point3D[]> dimensionCurveChains,
        ICollection<ArrowHeadDisplay> arrowHeads,
        bool useNominalTextBox,
        ref DimensionShoulderData? shoulderData,
        out DimensionShoulderPosition? defaultDimensionShoulderPosition,
        out LeaderTerminatorPosition? currentLeaderTerminatorPosition,
        out Point3D? leftShoulderPoint,
        out Point3D? centerShoulderPoint,
        out Point3D? rightShoulderPoint)
      {
        // C# requires every out parameter to be assigned before any return, so these resets,
        // together with the one at 151, let the early return at 156 compile.
        // defaultDimensionShoulderPosition is set again only by the exceed-locked shoulder
        // layouts.
        defaultDimensionShoulderPosition = null;
        
        // The shoulder points stay null unless a call to SetShiftedOrigin assigns them, which does
        // not happen on the early return or when no layout case matches.
        leftShoulderPoint = null;
        centerShoulderPoint = null;
        rightShoulderPoint = null;
  
        // Precondition: the note's parent must be an IDimensionPresentation. Otherwise the as-cast
        // yields null and the next line throws a NullReferenceException.
        var dimensionPresentation = textNote.Parent as IDimensionPresentation;
        var tolerance = dimensionPresentation.Dimension.Tolerance;
        // isDatumSymbol later overrides several layout choices and changes how the terminator is
        // drawn.
        var isDatumSymbol = textNote.IsDatumSymbol;
        // The user customizable settings
        var detailSettings = DetailSettingsHelper.GetSettings(textNote);
        // Scale the detail settings to what the note expects
        if (textNote is ISSNote)
        {
          // For ISSNote notes, when the context asks for resized dimensions, the settings are
          // rescaled on a local copy rather than on the object returned by GetSettings. Example: a
          // dimension scale of 2 passes 0.5 to Rescale.
          if (OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchResizeDimensions)
          {
            var dimensionScale = OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.GetDimensionScale(dimensionPresentation);
            var newDetailSettings = detailSettings.CreateLocalCopy();
            newDetailSettings.Rescale(1 / dimensionScale);
            detailSettings = newDetailSettings;
            if (OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchRotateDimensions)
            {
              // If we align the dimension, we also want to orient the dimension with respect to the content
              var alignedFrame = OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.GetDimensionViewAlignedFrame(dimensionPresentation);
              // The local plane keeps its origin but takes the aligned frame's axes. Every later
              // use of DirX, DirY and DirZ, and therefore the text, shoulder and tick orientation,
              // follows that frame.
              plane = new Plane(plane.Origin, alignedFrame.DirX, alignedFrame.DirY);
            }
          }
        }
        var shoulderLength = detailSettings.DefaultLeaderShoulderLength;
        var dimensionLineGap = detailSettings.DimensionLineExtend;
        // A limits tolerance or a datum symbol removes the gap between the leader and the text
        // box. It is also removed later for middle-left and middle-right connect locations.
        var textBoxGap = (tolerance.Type == DimensionToleranceType.Limits
          || isDatumSymbol)
          ? 0.0d : detailSettings.LeaderTextBoxGap;
        var arrow1FillStyle = dimensionPresentation.Arrow1EffectiveFillStyle;
        var arrow1Shape = dimensionPresentation.Arrow1EffectiveShape;
        var length = dimensionPresentation.Arrow1EffectiveLength;
        var width = dimensionPresentation.Arrow1EffectiveWidth;
        // exceedLocked becomes true when the note's EnforceHorizontalDimensionText call returns
        // true or when the settings make dimension text horizontal. The flag selects the
        // shoulder-based layouts below and is passed to GetTextAngle.
        var exceedLocked = textNote.EnforceHorizontalDimensionText(false);
  
        if (!exceedLocked)
        {
          exceedLocked = detailSettings.DimensionTextIsHorizontal;
        }
  
        var locationCp = (TextSideConnectPointLocation)detailSettings.DefaultDimensionTextLocation;
        // When the horizontal lock comes only from the note and not from the settings, the connect
        // point is forced to Middle instead of the configured location.
        if (exceedLocked && !detailSettings.DimensionTextIsHorizontal)
        {
          locationCp = TextSideConnectPointLocation.Middle;
        }
        // centerTextLocation is true for MiddleLeft and MiddleRight. dimLineGap is later handed to
        // TrimDimensionCurveByText and is zero for those locations and for limits tolerances.
        var centerTextLocation = (locationCp == TextSideConnectPointLocation.MiddleLeft || locationCp == TextSideConnectPointLocation.MiddleRight);
        var dimLineGap = (centerTextLocation || tolerance.Type == DimensionToleranceType.Limits)? 0.0d : 0.35;

        // These overrides run before the gap adjustments below, so a datum symbol always takes the
        // exceed-locked branch and never has a center text location.
        if (isDatumSymbol)   //always exceeds, leaders are never shown
        {
          leaderTerminatorPosition = LeaderTerminatorPosition.Automatic;
          enforceDimensionLine = false;
          exceedLocked = true;
          locationCp = TextSideConnectPointLocation.Middle;
          centerTextLocation = false;
          dimLineGap = 0.0;
        }
        
        // Without the horizontal lock there is no shoulder. In both branches a center text
        // location drops the text box gap.
        if (!exceedLocked)
        {
          shoulderLength = 0.0d;
          if (centerTextLocation)
          {
            textBoxGap = 0.0;
          }
        }
        else if (centerTextLocation)
        {
          textBoxGap = 0.0;
        }
  
        // localTM is the inverse of the transform built from the plane's frame. arcDirLocal is the
        // center-to-arc direction under it, which GetTextAngle uses to pick the text angle and to
        // report passedRightBoundary.
        var localTM = Matrix.CreateTransformToFrame(plane.Origin, plane.DirX, plane.DirY).Inverse;
        // arcDir points from the center toward the arc point and is the radial direction used for
        // text shifts, leaders and ticks.
        var arcDir = new Direction(centerPoint, arcPoint);
        var arcDirLocal = localTM * arcDir;
        bool passedRightBoundary;
        double textAngle = GetTextAngle(exceedLocked, arcDirLocal, out passedRightBoundary);
        // moveDist is the shift of the note along DirX that is passed to SetShiftedOrigin. The
        // nullable points are filled only by the branch that applies.
        var moveDist = 0.0;
        Point3D? dimCurvePtFirst = null;
        Point3D? dimCurvePtSecond = null;
        Point3D? textBoxLinePtFirst = null;
        Point3D? textBoxLinePtSecond = null;
        Point3D? leaderPoint = null;
        Point3D textOffset;
  
        
        // All text measurements are converted to model units with the note's scale. A note with a
        // Flagnote uses its full Width instead of IntrinsicWidth.
        var noteScale = textNote.TransformToModelScale;
        var noteScaleTransform = Matrix.CreateScaleAboutPoint(noteScale, Point3D.Origin);
        var noteTextWidth = (textNote.NoteText.Properties.Flagnote != null ? textNote.NoteText.Width : textNote.NoteText.IntrinsicWidth) * noteScale;
        var noteTextHeight = textNote.NoteText.Height * noteScale;
        // The nominal height affects only the center-shoulder placement, which offsets by half the
        // height.
        if (useNominalTextBox)
        {
          noteTextHeight = GetNominalTextHeight(textNote) * noteScale;
        }
        // Both connect points are scaled before measuring. Example: a left point at (1,0), a right
        // point at (9,0) and scale 0.5 give a connectLeft of (0.5,0) and a textConnectLength of 4.
        var connectLeft = noteScaleTransform * GetLeftConnectPoint(textNote.NoteText, locationCp);
        var textConnectLength = (noteScaleTransform * GetRightConnectPoint(textNote.NoteText, locationCp) - connectLeft).Magnitude;
        // This distance is added along DirY to every text offset and passed negated to
        // SetShiftedOrigin, so text placement and shoulder points agree on the text's vertical
        // position.
        var textTopToDimLineDist = GetTextTopToDimensionLineDistance(centerTextLocation, textNote, connectLeft, tolerance, useNominalTextBox);
        // Outside is the default. The Automatic layouts that put the terminator inside switch it
        // to Inside, while the elbow layout and the case where no layout matches leave it as
        // Outside.
        currentLeaderTerminatorPosition = LeaderTerminatorPosition.Outside;
        // The Automatic layout is chosen by collinear containment: arc between text and center,
        // text between arc and center, or center between text and arc.
        if (leaderTerminatorPosition == LeaderTerminatorPosition.Automatic)
        {
          // With the text on the center there is no radial line to lay out, so the method returns
          // without adding anything to the collections.
          if (textPoint == centerPoint)
          {
            return;
          }
          var line = new LineSegment(textPoint, centerPoint);
          // The arc point lies between the text and the center, so the text sits outside the arc
          // on the same ray.
          if (line.ContainsPoint(arcPoint))
          {
            // there is space for the extended dimension lines
            Point3D extend;
            // An extended line starts dimensionLineGap before the arc point, on the center side.
            // Example: arc (10,0), text (15,0) and gap 2 give a start of (8,0).
            if (dimLineExtended)
            {
              extend = arcPoint - (dimensionLineGap * (textPoint - arcPoint).Direction);
            }
            else
            {
              extend = arcPoint;
            }
            // The dimension curve runs from that start point out to the text point.
            dimCurvePtFirst = extend;
            dimCurvePtSecond = textPoint;
            // For a datum symbol attached below the line, the start moves toward the text by
            // LeaderTextBoxGap. Example: a start of (8,0), text at (15,0) and a gap of 1 give
            // (9,0).
            if (isDatumSymbol &&
              detailSettings.DatumSymbolAttachment == DatumSymbolAttachment.BelowDimensionLine)
            {
              extend = dimCurvePtFirst.Value - (detailSettings.LeaderTextBoxGap * (dimCurvePtFirst.Value - dimCurvePtSecond.Value).Direction);
              dimCurvePtFirst = extend;
            }
            // The horizontal text hangs on a shoulder. First a default shoulder and text offset
            // are computed, then shoulderData, when given, overrides them.
            if (exceedLocked)
            {
              Point3D? textDimLinePoint = null;
              var defaultTextOffset = Point3D.Origin;
              var lineDir = line.Direction;
              // For a slanted line, the shoulder goes to the side of the arc point on which the
              // text lies along DirX. Example: text x 15, shoulder 3, connectLeft.X 0.5 and gap 1
              // give a shoulder end x of 18.5 and a text offset x of 19.
              if (!lineDir.IsParallelTo(plane.DirX))
              {
                if (Vector.Dot(textPoint - arcPoint, plane.DirX) >= 0 )
                {
                  textDimLinePoint = textPoint + (shoulderLength + connectLeft.X) * plane.DirX;
                  defaultTextOffset = textDimLinePoint.Value + (textBoxGap - connectLeft.X) * plane.DirX + textTopToDimLineDist * plane.DirY;
                  defaultDimensionShoulderPosition = DimensionShoulderPosition.Left;
                }
                else
                {
                  // Text on the left side is shifted back by its width beyond the connect span.
                  // Example: width 10, connect length 8, shoulder 3, connectLeft.X 0.5 and gap 1
                  // put the shoulder end at textPoint minus 4.5 and the offset at textPoint minus
                  // 14.
                  textDimLinePoint = textPoint - (noteTextWidth - textConnectLength + shoulderLength - connectLeft.X) * plane.DirX;
                  defaultTextOffset = textDimLinePoint.Value - (textBoxGap + textConnectLength + connectLeft.X) * plane.DirX + textTopToDimLineDist * plane.DirY;
                  defaultDimensionShoulderPosition = DimensionShoulderPosition.Right;
                }
              }
              else
              {
                // For a line parallel to DirX no shoulder length is added. Only one of the two
                // cases sets a leader point; in the other, only the text offset is computed.
                lineDir = line.Direction;
                if (!lineDir.IsOppositeTo(plane.DirX))
                {
                  textDimLinePoint = textPoint - (noteTextWidth - textConnectLength - connectLeft.X) * plane.DirX;
                  defaultTextOffset = textDimLinePoint.Value - (textBoxGap + textConnectLength + connectLeft.X) * plane.DirX + textTopToDimLineDist * plane.DirY;
                  defaultDimensionShoulderPosition = DimensionShoulderPosition.Right;
                }
                else
                {
                  defaultTextOffset = textPoint - (textBoxGap + noteTextWidth - textConnectLength - connectLeft.X) * plane.DirX + textTopToDimLineDist * plane.DirY;
                  textDimLinePoint = null;
                  defaultDimensionShoulderPosition = DimensionShoulderPosition.Right;
                }
              }
              // A supplied shoulder replaces the default one, although the default position is
              // still reported through the out parameter. Left and Right use the stored length,
              // and any other position centers the note on textPoint by half its width and height
              // with no leader.
              if (shoulderData != null)
              {
                if (shoulderData.Value.Position == DimensionShoulderPosition.Left)
                {
                  leaderPoint = textPoint + (shoulderData.Value.Length + connectLeft.X) * plane.DirX;
                  textOffset = leaderPoint.Value + (textBoxGap - connectLeft.X) * plane.DirX + textTopToDimLineDist * plane.DirY;
                }
                else if (shoulderData.Value.Position == DimensionShoulderPosition.Right)
                {
                  leaderPoint = textPoint - (shoulderData.Value.Length - connectLeft.X) * plane.DirX;
                  textOffset = leaderPoint.Value - (textBoxGap + textConnectLength + connectLeft.X) * plane.DirX + textTopToDimLineDist * plane.DirY;
                }
                else
                {
                  textOffset = textPoint - (noteTextWidth / 2) *plane.DirX + (noteTextHeight / 2) * plane.DirY;
                }
              }
              else
              {
                // Without stored shoulder data, the default shoulder end becomes the leader point
                // whenever one was computed.
                if (textDimLinePoint != null)
                {
                  leaderPoint = textDimLinePoint;
                }
                textOffset = defaultTextOffset;
              }
            }
            else
            {
              // Non-horizontal text is shifted along DirX by half the connect span for center
              // locations, or by the whole span past the right boundary.
              if (centerTextLocation)
              {
                moveDist = textConnectLength / 2;
              }
              else
              {
                if (passedRightBoundary)
                {
                  moveDist = textConnectLength;
                }
                // Moving textPoint outward along arcDir keeps the text-to-arc direction unchanged,
                // so the arrowhead direction computed below is not affected. The new textPoint is,
                // however, where the dimension curve and the leader end.
                textPoint += textBoxGap * arcDir;
              }
              textOffset = textPoint - moveDist * plane.DirX + textTopToDimLineDist * plane.DirY;
              if (centerTextLocation)
              {
                // For a center location, the leader extends half the connect span beyond textPoint
                // along the radial direction.
                leaderPoint = textPoint + moveDist * arcDir;
              }
            }
            // SetShiftedOrigin positions the note and fills the three shoulder points that are
            // reported to the caller.
            SetShiftedOrigin(textNote, plane, textOffset, textAngle, moveDist, -textTopToDimLineDist, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);
            // With a center shoulder, the dimension curve is cut where it meets the text so that
            // the line does not run through the note. The second trim point is discarded here.
            if (shoulderData != null && shoulderData.Value.Position == DimensionShoulderPosition.Center)
            {
              Point3D? ret;
              ret = null;
              Point3D? textDimLinePointSecond;
              textDimLinePointSecond = null;
              // Trimming is skipped only for a center text location without the horizontal lock.
              // When the trim returns no point, the curve keeps its full length.
              if (!centerTextLocation | exceedLocked)
              {
                var extendedDimLine = new LineSegment(dimCurvePtFirst.Value, dimCurvePtSecond.Value);
                TrimDimensionCurveByText(extendedDimLine, textNote, tolerance.Type, dimLineGap, out ret, out textDimLinePointSecond);
              }
              if (ret != null)
              {
                dimCurvePtSecond = ret;
              }
            }
            dimensionCurveChains.Add(new Point3D[] { dimCurvePtFirst.Value, dimCurvePtSecond.Value });
            if (leaderPoint != null)
            {
              lineChains.Add(new Point3D[] { textPoint, leaderPoint.Value });
            }
            // The arrow points from the arc toward the text and is reversed for an extended line.
            // Example: arc (10,0) and text (15,0) give (1,0), which becomes (-1,0) when the line
            // is extended.
            var arrowHeadDirection = (textPoint - arcPoint).Direction;
            if (dimLineExtended)
            {
              arrowHeadDirection = -arrowHeadDirection;
            }
            Point3D arrowHeadLocation;
            // A datum symbol flips the direction again and steps the marker back by its length.
            // Its width is derived from its length, so a length of 3 gives a width of about 1.732.
            if (isDatumSymbol)
            {
              arrowHeadDirection = -arrowHeadDirection;
              arrowHeadLocation = arcPoint - (length * arrowHeadDirection);
              width = length / 1.73205;
            }
            else
            {
              arrowHeadLocation = arcPoint;
            }
            // A datum symbol not attached on the dimension line gets a cross line of twice the
            // arrow length, centered on the curve start and perpendicular to the arrow in the
            // plane, instead of an arrowhead.
            if (isDatumSymbol && detailSettings.DatumSymbolAttachment != DatumSymbolAttachment.OnDimensionLine)
            {
              var lineMid = dimCurvePtFirst.Value;
              var leaderDir = Direction.Cross(arrowHeadDirection, plane.DirZ);
              lineChains.Add(new Point3D[] { lineMid - (length * leaderDir), lineMid + (length * leaderDir) });  
            }
            else
            {
              ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, arrowHeadLocation, arrowHeadDirection, length, width, 0, arrow1FillStyle, arrow1Shape);
            }
            // The terminator counts as inside because the dimension curve starts at or before the
            // arc and runs out to the text.
            currentLeaderTerminatorPosition = LeaderTerminatorPosition.Inside;
            
            // Every chain in dimensionCurveChains, including any already present on entry, is
            // appended to lineChains.
            foreach (Point3D[] item in dimensionCurveChains)
            {
              lineChains.Add(item);
            }
            return;
          }
          // This case covers the text point lying between the arc and the center, that is, text
          // inside the arc.
          var tickLine = new LineSegment(arcPoint, centerPoint);
          if (tickLine.ContainsPoint(textPoint))
          {
            // The elbow layout uses the same shoulder rules as the outside case but places the
            // note with zero angle, shift and vertical offset, and leaves the terminator position
            // as Outside.
            if (enforceElbow && exceedLocked)
            {
              var elbowLine = new LineSegment(textPoint, arcPoint);
              dimCurvePtFirst = arcPoint;
              dimCurvePtSecond = textPoint;
              if (isDatumSymbol &&
                detailSettings.DatumSymbolAttachment == DatumSymbolAttachment.BelowDimensionLine)
              {
                var extend = dimCurvePtFirst.Value - (detailSettings.LeaderTextBoxGap * (dimCurvePtFirst.Value - dimCurvePtSecond.Value).Direction);
                dimCurvePtFirst = extend;
              }
              Point3D? textDimLinePoint = null;
              var defaultTextOffset = Point3D.Origin;
              var lineDir = elbowLine.Direction;
              if (!lineDir.IsParallelTo(plane.DirX))
              {
                if (Vector.Dot(textPoint - arcPoint, plane.DirX) >= 0)
                {
                  textDimLinePoint = textPoint + (shoulderLength + connectLeft.X) * plane.DirX;
                  defaultTextOffset = textDimLinePoint.Value + (textBoxGap - connectLeft.X) * plane.DirX + textTopToDimLineDist * plane.DirY;
                  defaultDimensionShoulderPosition = DimensionShoulderPosition.Left;
                }
                else
                {
                  textDimLinePoint = textPoint - (noteTextWidth - textConnectLength + shoulderLength - connectLeft.X) * plane.DirX;
                  defaultTextOffset = textDimLinePoint.Value - (textBoxGap + textConnectLength + connectLeft.X) * plane.DirX + textTopToDimLineDist * plane.DirY;
                  defaultDimensionShoulderPosition = DimensionShoulderPosition.Right;
                }
              }
              else
              {
                // On a horizontal line the side is chosen by the dot product. Text to the right
                // gets an offset only, reported as Right, and text to the left gets a leader
                // reported as Left.
                if (Vector.Dot(textPoint - arcPoint, plane.DirX) >= 0)
                {
                  defaultTextOffset = textPoint - (textBoxGap + noteTextWidth - textConnectLength - connectLeft.X) * plane.DirX + textTopToDimLineDist * plane.DirY;
                  defaultDimensionShoulderPosition = DimensionShoulderPosition.Right;
                }
                else
                {
                  textDimLinePoint = textPoint - (noteTextWidth - textConnectLength - connectLeft.X) * plane.DirX;
                  defaultTextOffset = textDimLinePoint.Value - (textBoxGap + textConnectLength + connectLeft.X) * plane.DirX + textTopToDimLineDist * plane.DirY;
                  defaultDimensionShoulderPosition = DimensionShoulderPosition.Left;
                }
              }
              // Stored shoulder data overrides the default exactly as in the outside layout.
              if (shoulderData != null)
              {
                if (shoulderData.Value.Position == DimensionShoulderPosition.Left)
                {
                  leaderPoint = textPoint + (shoulderData.Value.Length + connectLeft.X) * plane.DirX;
                  textOffset = leaderPoint.Value + (textBoxGap - connectLeft.X) * plane.DirX + textTopToDimLineDist * plane.DirY;
                }
                else if (shoulderData.Value.Position == DimensionShoulderPosition.Right)
                {
                  leaderPoint = textPoint - (shoulderData.Value.Length - connectLeft.X) * plane.DirX;
                  textOffset = leaderPoint.Value - (textBoxGap + textConnectLength + connectLeft.X) * plane.DirX + textTopToDimLineDist * plane.DirY;
                }
                else
                {
                  textOffset = textPoint - (noteTextWidth / 2) * plane.DirX + (noteTextHeight / 2) * plane.DirY;
                }
              }
              else
              {
                if (textDimLinePoint != null)
                {
                  leaderPoint = textDimLinePoint;
                }
                textOffset = defaultTextOffset;
              }
              // Unlike the other layouts, the note is placed with no rotation, no DirX shift and
              // no vertical offset.
              SetShiftedOrigin(textNote, plane, textOffset, 0, 0, 0, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);
              // The center-shoulder trim follows the same rule as in the outside layout.
              if (shoulderData != null && shoulderData.Value.Position == DimensionShoulderPosition.Center)
              {
                Point3D? ret;
                ret = null;
                Point3D? textDimLinePointSecond;
                textDimLinePointSecond = null;
                if (!centerTextLocation | exceedLocked)
                {
                  var extendedDimLine = new LineSegment(dimCurvePtFirst.Value, dimCurvePtSecond.Value);
                  TrimDimensionCurveByText(extendedDimLine, textNote, tolerance.Type, dimLineGap, out ret, out textDimLinePointSecond);
                }
                if (ret != null)
                {
                  dimCurvePtSecond = ret;
                }
              }
              dimensionCurveChains.Add(new Point3D[] { dimCurvePtFirst.Value, dimCurvePtSecond.Value });
              if (leaderPoint != null)
              {
                lineChains.Add(new Point3D[] { textPoint, leaderPoint.Value });
              }
              // The arrow direction and the datum marker follow the outside layout, without the
              // reversal for an extended line.
              var arrowHeadDirection = (textPoint - arcPoint).Direction;
              Point3D arrowHeadLocation;
              if (isDatumSymbol)
              {
                arrowHeadDirection = -arrowHeadDirection;
                arrowHeadLocation = arcPoint - (length * arrowHeadDirection);
                width = length / 1.73205;
              }
              else
              {
                arrowHeadLocation = arcPoint;
              }
              if (isDatumSymbol && detailSettings.DatumSymbolAttachment != DatumSymbolAttachment.OnDimensionLine)
              {
                var lineMid = dimCurvePtFirst.Value;
                var leaderDir = Direction.Cross(arrowHeadDirection, plane.DirZ);
                lineChains.Add(new Point3D[] { lineMid - (length * leaderDir), lineMid + (length * leaderDir) });
              }
              else
              {
                ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, arrowHeadLocation, arrowHeadDirection, length, width, 0, arrow1FillStyle, arrow1Shape);
              }
              
              // As in every drawing path, the dimension curves are copied into lineChains before
              // returning.
              foreach (Point3D[] item in dimensionCurveChains)
              {
                lineChains.Add(item);
              }
              return;
            }
            if (exceedLocked)
            {
              // Horizontal text is centered on textPoint. The arc-to-center line is then split
              // around the note: the first piece ends where the trim reports, and the second
              // starts at the trim's second point and runs to the center.
              textOffset = textPoint - (noteTextWidth / 2) * plane.DirX + textTopToDimLineDist * plane.DirY;
              dimCurvePtFirst = arcPoint;
              textBoxLinePtSecond = centerPoint;
              TrimDimensionCurveByText(tickLine, textNote, tolerance.Type, dimLineGap, out dimCurvePtSecond, out textBoxLinePtFirst);
              // When the trim finds no cut, the first piece runs all the way to the center.
              if (dimCurvePtSecond == null)
              {
                dimCurvePtSecond = centerPoint;
              }
            }
            else if (centerTextLocation)
            {
              // Center-located text is shifted by half its connect span and left on an uncut
              // arc-to-center line.
              moveDist = textConnectLength /2;
              textOffset = textPoint - moveDist * plane.DirX + textTopToDimLineDist * plane.DirY;
              dimCurvePtFirst = arcPoint;
              dimCurvePtSecond = centerPoint;
            }
            else
            {
              //set up the text box
              textOffset = textPoint+ textTopToDimLineDist * plane.DirY;
              // Other non-horizontal text is raised onto the line and split around in the same way
              // as the horizontal case.
              dimCurvePtFirst = arcPoint;
              textBoxLinePtSecond = centerPoint;
              TrimDimensionCurveByText(tickLine, textNote, tolerance.Type, dimLineGap, out dimCurvePtSecond, out textBoxLinePtFirst);
              if (dimCurvePtSecond == null)
              {
                dimCurvePtSecond = centerPoint;
              }
            }
  
            SetShiftedOrigin(textNote, plane, textOffset, textAngle, moveDist, -textTopToDimLineDist, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);
            
            dimensionCurveChains.Add(new Point3D[] { dimCurvePtFirst.Value, dimCurvePtSecond.Value });
            // The second piece is drawn only when the trim produced its start point.
            if (textBoxLinePtFirst != null)
            {
              dimensionCurveChains.Add(new Point3D[] { textBoxLinePtFirst.Value, textBoxLinePtSecond.Value });
            }
            // The tick at the arc points toward the center, and the terminator is reported as
            // Outside.
            var ticksDir = (centerPoint - arcPoint).Direction;
            ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, arcPoint, ticksDir, length, width, 0, arrow1FillStyle, arrow1Shape);
            currentLeaderTerminatorPosition = LeaderTerminatorPosition.Outside;
            foreach (Point3D[] item in dimensionCurveChains)
            {
              lineChains.Add(item);
            }
            return;
          }
          // the text won't be between the ticks
          var shortTextLine = new LineSegment(textPoint, arcPoint);
          // The center lies between the text and the arc, so the text sits beyond the center on
          // the opposite side, and the dimension curve from the arc to the text crosses the
          // center.
          if (shortTextLine.ContainsPoint(centerPoint))
          {
            dimCurvePtFirst = arcPoint;
            dimCurvePtSecond = textPoint;
            // The horizontal shoulder rules are the same as in the elbow layout, including its
            // mapping of side to shoulder position.
            if (exceedLocked)
            {
              Point3D? textDimLinePoint = null;
              var defaultTextOffset = Point3D.Origin;
              var lineDir = shortTextLine.Direction;
              if (!lineDir.IsParallelTo(plane.DirX))
              {
                if (Vector.Dot(textPoint - arcPoint, plane.DirX) >= 0)
                {
                  textDimLinePoint = textPoint + (shoulderLength + connectLeft.X) * plane.DirX;
                  defaultTextOffset = textDimLinePoint.Value + (textBoxGap - connectLeft.X) * plane.DirX + textTopToDimLineDist * plane.DirY;
                  defaultDimensionShoulderPosition = DimensionShoulderPosition.Left;
                }
                else
                {
                  textDimLinePoint = textPoint - (noteTextWidth - textConnectLength + shoulderLength - connectLeft.X) * plane.DirX;
                  defaultTextOffset = textDimLinePoint.Value - (textBoxGap + textConnectLength + connectLeft.X) * plane.DirX + textTopToDimLineDist * plane.DirY;
                  defaultDimensionShoulderPosition = DimensionShoulderPosition.Right;
                }
              }
              else
              {
                if (Vector.Dot(textPoint - arcPoint, plane.DirX) >= 0)
                {
                  defaultTextOffset = textPoint - (textBoxGap + noteTextWidth - textConnectLength - connectLeft.X) * plane.DirX + textTopToDimLineDist * plane.DirY;
                  defaultDimensionShoulderPosition = DimensionShoulderPosition.Right;
                }
                else
                {
                  textDimLinePoint = textPoint - (noteTextWidth - textConnectLength - connectLeft.X) * plane.DirX;
                  defaultTextOffset = textDimLinePoint.Value - (textBoxGap + textConnectLength + connectLeft.X) * plane.DirX + textTopToDimLineDist * plane.DirY;
                  defaultDimensionShoulderPosition = DimensionShoulderPosition.Left;
                }
              }
              if (shoulderData != null)
              {
                if (shoulderData.Value.Position == DimensionShoulderPosition.Left)
                {
                  leaderPoint = textPoint + (shoulderData.Value.Length + connectLeft.X) * plane.DirX;
                  textOffset = leaderPoint.Value + (textBoxGap - connectLeft.X) * plane.DirX + textTopToDimLineDist * plane.DirY;
                }
                else if (shoulderData.Value.Position == DimensionShoulderPosition.Right)
                {
                  leaderPoint = textPoint - (shoulderData.Value.Length - connectLeft.X) * plane.DirX;
                  textOffset = leaderPoint.Value - (textBoxGap + textConnectLength + connectLeft.X) * plane.DirX + textTopToDimLineDist * plane.DirY;
                }
                else
                {
                  textOffset = textPoint - (noteTextWidth / 2) *plane.DirX + (noteTextHeight/2) * plane.DirY;
                }
              }
              else
              {
                if (textDimLinePoint != null)
                {
                  leaderPoint = textDimLinePoint;
                }
                textOffset = defaultTextOffset;
              }
            }
            else
            {
              // move the text if it can't be with a leader attached
              moveDist = textConnectLength / 2;
              // The text is shifted by half its connect span along DirX.
              textOffset = textPoint - moveDist * plane.DirX + textTopToDimLineDist * plane.DirY;
              // The leader continues past the text away from the center. Example: center (0,0),
              // arc (10,0), text (-5,0) and connect span 4 give a leader end of (-7,0).
              leaderPoint = textPoint - moveDist * arcDir;
            }
            // If none of the three containment tests holds after this case, the Automatic branch
            // ends without drawing anything.
            SetShiftedOrigin(textNote, plane, textOffset, textAngle, moveDist, -textTopToDimLineDist, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);
            dimensionCurveChains.Add(new Point3D[] { dimCurvePtFirst.Value, dimCurvePtSecond.Value });
            if (leaderPoint != null)
            {
              lineChains.Add(new Point3D[] { textPoint, leaderPoint.Value });
            }
            var arrowHeadDirection = (textPoint - arcPoint).Direction;
            // The arrow at the arc points toward the text, and therefore toward the center.
            ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, arcPoint, arrowHeadDirection, length, width, 0, arrow1FillStyle, arrow1Shape);
            currentLeaderTerminatorPosition = LeaderTerminatorPosition.Inside;
            foreach (Point3D[] item in dimensionCurveChains)
            {
              lineChains.Add(item);
            }
            return;
          }
        }
        else
        {
          // With an explicit position, the dimension line starts with a leader only when Outside
          // was requested. The checks below can force it to do so.
          bool startDimensionLineWithLeader = (leaderTerminatorPosition == LeaderTerminatorPosition.Outside);
          // Both values are Magnitude results and are compared directly.
          var textToCenterSqDist = (textPoint - centerPoint).Magnitude;
          var arcToCenterSqDist = (arcPoint - centerPoint).Magnitude;
          // dimensionLineLonger means the text is closer to the center than the arc is. Example:
          // center (0,0), arc (10,0) and text (4,0) give 4 < 10.
          var dimensionLineLonger = textToCenterSqDist < arcToCenterSqDist;
          bool? arcTextSumCenterSumComp = null;
          // The comparison tests whether the text is nearer the arc than the center is. The text
          // at (4,0) gives 6 < 10, which is true, and the text at (-4,0) gives 14 < 10, which is
          // false.
          if (dimensionLineLonger)
          {
            // go for a deeper check on whether the alignment should be maintained because arc lies between text and center
            arcTextSumCenterSumComp = (arcPoint - textPoint).Magnitude < (arcPoint - centerPoint).Magnitude;
          }
          if (dimensionLineLonger)
          {
            // For text inside the arc, an enforced dimension line survives only when Outside was
            // requested and the text is on the arc's side. Otherwise the line starts with a leader
            // and is no longer enforced.
            if (!startDimensionLineWithLeader || !arcTextSumCenterSumComp.Value)
            {
              startDimensionLineWithLeader = true;
              enforceDimensionLine = false;
            }
          }
          else
          {
            // For text outside the arc, a center lying between the text and the arc also forces a
            // leader start and clears the enforced line. Example: the text at (-15,0) with the arc
            // at (10,0).
            var textArcLine = new LineSegment(textPoint, arcPoint);
            if (textArcLine.ContainsPoint(centerPoint))
            {
              if ((arcPoint - textPoint).Magnitude > (arcPoint - centerPoint).Magnitude)
              {
                startDimensionLineWithLeader = true;
                enforceDimensionLine = false;
              }
            }
          }
          // The checks above ensure that exactly one of this block and the extended-line block at
          // 703 places the note. This block handles all cases except text inside the arc with a
          // still-enforced line.
          if (!dimensionLineLonger || enforceDimensionLine == null || !enforceDimensionLine.Value)
          {
            if (exceedLocked)
            {
              // Slanted horizontal text uses the shoulder side and override rules of the Automatic
              // layouts.
              if (!arcDir.IsParallelTo(plane.DirX))
              {
                Point3D? textDimLinePoint = null;
                var defaultTextOffset = Point3D.Origin;
                if (Vector.Dot(textPoint - arcPoint, plane.DirX) >= 0)
                {
                  textDimLinePoint = textPoint + (shoulderLength + connectLeft.X) * plane.DirX;
                  defaultTextOffset = textDimLinePoint.Value + (textBoxGap - connectLeft.X) * plane.DirX + textTopToDimLineDist * plane.DirY;
                  defaultDimensionShoulderPosition = DimensionShoulderPosition.Left;
                }
                else
                {
                  textDimLinePoint = textPoint - (noteTextWidth - textConnectLength + shoulderLength - connectLeft.X) * plane.DirX;
                  defaultTextOffset = textDimLinePoint.Value - (textBoxGap + textConnectLength + connectLeft.X) * plane.DirX + textTopToDimLineDist * plane.DirY;
                  defaultDimensionShoulderPosition = DimensionShoulderPosition.Right;
                }
                if (shoulderData != null)
                {
                  if (shoulderData.Value.Position == DimensionShoulderPosition.Left)
                  {
                    leaderPoint = textPoint + (shoulderData.Value.Length + connectLeft.X) * plane.DirX;
                    textOffset = leaderPoint.Value + (textBoxGap - connectLeft.X) * plane.DirX + textTopToDimLineDist * plane.DirY;
                  }
                  else if (shoulderData.Value.Position == DimensionShoulderPosition.Right)
                  {
                    leaderPoint = textPoint - (shoulderData.Value.Length - connectLeft.X) * plane.DirX;
                    textOffset = leaderPoint.Value - (textBoxGap + textConnectLength + connectLeft.X) * plane.DirX + textTopToDimLineDist * plane.DirY;
                  }
                  else
                  {
                    textOffset = textPoint - (noteTextWidth / 2) * plane.DirX + (noteTextHeight / 2) * plane.DirY;
                  }
                }
                else
                {
                  if (textDimLinePoint != null)
                  {
                    leaderPoint = textDimLinePoint;
                  }
                  textOffset = defaultTextOffset;
                }
              }
              else
              {
                // On a horizontal line the leader layout is chosen when the center-to-text
                // direction opposing DirX differs from dimensionLineLonger. Otherwise only the
                // text offset is computed.
                var textDir = (textPoint - centerPoint).Direction;
                if (textDir.IsOppositeTo(plane.DirX) != dimensionLineLonger)
                {
                  leaderPoint = textPoint - (noteTextWidth - textConnectLength - connectLeft.X) * plane.DirX;
                  textOffset = leaderPoint.Value - (textBoxGap + textConnectLength + connectLeft.X) * plane.DirX + textTopToDimLineDist * plane.DirY;
                }
                else
                {
                  textOffset = textPoint - (textBoxGap + noteTextWidth - textConnectLength - connectLeft.X) * plane.DirX + textTopToDimLineDist * plane.DirY;
                }
              }
            }
            else
            {
              // The non-horizontal shift along DirX uses the same rule as the Automatic outside
              // layout.
              if (centerTextLocation)
              {
                moveDist = textConnectLength / 2;
              }
              else if (passedRightBoundary)
              {
                moveDist = textConnectLength;
              }
              textOffset = textPoint - moveDist * plane.DirX + textTopToDimLineDist * plane.DirY;
              var textCenterLine = new LineSegment(textPoint, centerPoint);
              // For a center location, the leader extends along arcDir when the arc lies between
              // the text and the center, and against it otherwise.
              if (centerTextLocation)
              {
                if (textCenterLine.ContainsPoint(arcPoint))
                {
                  leaderPoint = textPoint + moveDist * arcDir;
                }
                else
                {
                  leaderPoint = textPoint - moveDist * arcDir;
                }
              }
              else if (textCenterLine.ContainsPoint(arcPoint))
              {
                // When the arc lies between the text and the center, the text moves outward by the
                // gap. Otherwise it moves back along arcDir by the gap plus its connect span.
                textOffset += textBoxGap * arcDir;
              }
              else
              {
                textOffset -= (textBoxGap + textConnectLength) * arcDir;
              }
            }
            // The note is placed after all offset adjustments.
            SetShiftedOrigin(textNote, plane, textOffset, textAngle, moveDist, -textTopToDimLineDist, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);
          }
          // With the text inside the arc, the layout depends on whether the enforced line survived
          // the earlier checks.
          if (dimensionLineLonger)
          {
            if (arcTextSumCenterSumComp.Value && enforceDimensionLine != null && enforceDimensionLine.Value)
            {
              // the text is further out than the dimension line, so extend the dimension lines out
              if (exceedLocked)
              {
                // Horizontal text is centered on textPoint. Other text uses the same DirX shift as
                // above.
                textOffset = textPoint - (noteTextWidth / 2) * plane.DirX + textTopToDimLineDist * plane.DirY;
              }
              else
              {
                if (centerTextLocation)
                {
                  moveDist = textConnectLength / 2;
                }
                else if (passedRightBoundary)
                {
                  moveDist = textConnectLength;
                }
                textOffset = textPoint - moveDist * plane.DirX + textTopToDimLineDist * plane.DirY;
              }
              SetShiftedOrigin(textNote, plane, textOffset, textAngle, moveDist, -textTopToDimLineDist, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);
              // The full radius from the arc to the center is split around the note.
              dimCurvePtFirst = arcPoint;
              textBoxLinePtSecond = centerPoint;
              
              var arcCenterLine = new LineSegment(arcPoint, centerPoint);
              // Center-located text without the lock skips trimming. With both points null, the
              // line below runs uncut to the center.
              if (centerTextLocation && !exceedLocked)
              {
                textBoxLinePtFirst = null;
                dimCurvePtSecond = textBoxLinePtFirst;
              }
              else
              {
                TrimDimensionCurveByText(arcCenterLine, textNote, tolerance.Type, dimLineGap, out dimCurvePtSecond, out textBoxLinePtFirst);
              }
              if (dimCurvePtSecond == null)
              {
                dimCurvePtSecond = centerPoint;
              }
              
              // As in the Automatic inside layout, the second piece is added only when the trim
              // produced its start.
              dimensionCurveChains.Add(new Point3D[] { dimCurvePtFirst.Value, dimCurvePtSecond.Value });
              if (textBoxLinePtFirst != null)
              {
                dimensionCurveChains.Add(new Point3D[] { textBoxLinePtFirst.Value, textBoxLinePtSecond.Value });
              }
            }
            else
            {
              // the text is closer than or orthogonal to the dimension line, so connect between the arc and text
              dimensionCurveChains.Add(new Point3D[] { arcPoint, textPoint });
              // Without an enforced line, only the arc-to-text segment and any leader are drawn.
              if (leaderPoint != null)
              {
                lineChains.Add(new Point3D[] { textPoint, leaderPoint.Value });
              }
            }
            // Both inside-arc cases end with an arrow at the arc pointing toward the center.
            ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, arcPoint, -arcDir, length, width, 0, arrow1FillStyle, arrow1Shape);
          }
          else
          {
            // With the text outside the arc, the segment from the arc to the text is drawn first,
            // followed by any leader.
            dimensionCurveChains.Add(new Point3D[] { arcPoint, textPoint });
            if (leaderPoint != null)
            {
              lineChains.Add(new Point3D[] { textPoint, leaderPoint.Value });
            }
            if (startDimensionLineWithLeader)
            {
              // An enforced line spans the full diameter. The circle through the arc point is
              // intersected with the radial line, and the arrow goes at the opposite point,
              // pointing along arcDir.
              if (enforceDimensionLine != null && enforceDimensionLine.Value)
              {
                var intersections = TrimHelper.IntersectCurves(new Circle(centerPoint, plane.DirZ, (arcPoint - centerPoint).Magnitude), new Line(centerPoint, arcDir));
                var intersectionPoints = new List<Point3D>();
                foreach (ICurveCurveIntPoint intersection in intersections)
                {
                  intersectionPoints.Add(intersection.First.Point);
                }
                // The intersection that is not the arc point is kept. Example: center (0,0) and
                // arc (10,0) give an opposite point of (-10,0) with the arrow pointing (1,0).
                var oppositePoint = arcPoint == intersectionPoints[0] ? intersectionPoints[1] : intersectionPoints[0];
                dimensionCurveChains.Add(new Point3D[] { oppositePoint, arcPoint });
                ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, oppositePoint, arcDir, length, width, 0, arrow1FillStyle, arrow1Shape);
              }
              else
              {
                // Without enforcement, a short stub of length dimensionLineGap runs from the arc
                // toward the center, and the arrow at the arc points inward.
                dimensionCurveChains.Add(new Point3D[] { arcPoint, arcPoint - dimensionLineGap * arcDir });
                ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, arcPoint, -arcDir, length, width, 0, arrow1FillStyle, arrow1Shape);
              }
            }
            else
            {
              // For an inside start, an enforced line adds the radius from the center to the arc.
              // In either case the arrow at the arc points outward along arcDir.
              if (enforceDimensionLine != null && enforceDimensionLine.Value)
              {
                dimensionCurveChains.Add(new Point3D[] { centerPoint, arcPoint });
              }
              ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, arcPoint, arcDir, length, width, 0, arrow1FillStyle, arrow1Shape);
            }
          }
          // Every dimension-curve chain, including any present on entry, is appended to
          // lineChains.
          foreach (Point3D[] item in dimensionCurveChains)
          {
            lineChains.Add(item);
          }
          // The reported position follows startDimensionLineWithLeader, so it can differ from the
          // requested position when the checks above forced a leader start.
          currentLeaderTerminatorPosition = startDimensionLineWithLeader ? LeaderTerminatorPosition.Outside : LeaderTerminatorPosition.Inside;
        }
      }

      #endregion
    }
  }
