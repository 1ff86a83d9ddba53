/*
 * Builds the display geometry for planar linear and chamfer dimensions, one note at a time: line
 * chains, extension lines, dimension curve segments, leader shoulders and arrowheads. Each public
 * entry point reads per-note frame data (inside or outside text parameters, shoulder data and the
 * nominal text box flag). It then decides from the note's font size whether a break line can be
 * drawn, and calls a private overload that appends into the shared output collections. The chamfer
 * overload places the text in plane-local coordinates, derives leader and shoulder points, adds
 * extension and dimension chains, trims the dimension line around centred text and adds one
 * arrowhead. The collections build up across notes and are post-processed when more than one note
 * is drawn outside placement mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using static OblaLio.UserInterface.Session;
using OblaLio.Annotations;

namespace OblaLio
{
    public static partial class PlanarDimensionDisplayHelper
    {
		/// <summary>
		/// Returns false only for a null note; every other path returns true with a model-space
		/// size. The size is taken from the first of three sources that yields one: the note's own
		/// font properties, then the embedded dimension text runs, then a fixed default. Every
		/// result is multiplied by TransformToModelScale, so a note at scale 2 with font size 0.005
		/// reports 0.01.
		/// </summary>
		private static bool TryGetDimensionNoteFontSize(INote note, out double fontSize)
        {
			// The out value must be set before the early return, so it is zeroed first.
			fontSize = 0;

			if (note == null)
				return false;

			double scaleFactor = note.TransformToModelScale;

			IFontProperties fontProperties;
			if (note.TryGetFontProperties(out fontProperties))
			{
				if (fontProperties.FontSize.HasValue)
				{
					fontSize = fontProperties.FontSize.Value * scaleFactor;
					return true;
				}
			}

			// Used only when the note-level font properties are missing or carry no size.
			var embeddedDimensionRuns = TextHelper.GetReferenceTextRuns<EmbeddedDimensionTextReference>(note);
            if (embeddedDimensionRuns.Count > 0)
            {
				// Runs with no local text are skipped. The first run that has non-null font
				// properties decides the outcome: its size is returned, or, if it has no size, the
				// loop stops and the default below is used.
				foreach(var embeddedDimensionText in embeddedDimensionRuns)
                {
					IText text = embeddedDimensionText.LocalText;
					if (text == null) continue;
					fontProperties = text.WholeTextIFontProperties;

					if (fontProperties!= null)
                    {
						if (!fontProperties.FontSize.HasValue)
							break;
						fontSize = fontProperties.FontSize.Value * scaleFactor;
						return true;
					}
				}
            }
			// Fallback size for notes whose text carries no size, still scaled to model space so
			// it follows the note's scale.
			fontSize = 0.0035 * scaleFactor;
			return true;
		}

		/// <summary>
		/// Draws one linear dimension by calling the private linear overload once per note, with
		/// all notes appending into the same output collections. The out values are overwritten on
		/// each pass, so they reflect the last note. With an empty notes collection they stay at
		/// null and Transverse.
		/// </summary>
		public static void MakeLinearDimensionDisplay(bool showBreakLine, double breakLineLocation, ILinearDimensionDisplay dimensionData, LeaderTerminatorPosition leaderTerminatorPosition, bool? enforceDimensionLine, IPlane plane, ICollection<INote> notes, Vector[] startJogData, Vector[] endJogData,
		   Point3D[] startVectorPositions, Point3D[] endVectorPositions, ICollection<Point3D[]> lineChains, ICollection<Point3D[]> dimensionCurveChains, ICollection<Point3D[]> startExtensionLineChain, ICollection<Point3D[]> endExtensionLineChain,
		   bool useR1StartOffsetrendering, bool useR1EndOffsetrendering, double? startExtensionLineOffset, double? endExtensionLineOffset, double? startExtensionLineOffsetR2, double? endExtensionLineOffsetR2,
		   ICollection<ArrowHeadDisplay> arrowHeads, out LeaderTerminatorPosition? currentLeaderTerminatorPosition, out DimensionBreakLine? dimensionBreakLine)
        {
			dimensionBreakLine = null;
			currentLeaderTerminatorPosition = LeaderTerminatorPosition.Transverse;

			foreach (INote textNote in notes)
			{
				// Without a dimension-curve frame the text sits at proportion 0.5, the midpoint
				// between the jog-updated end points, and no shoulder data is applied.
				double? insideParameter = 0.5;
				double? outsideParameter = null;
				DimensionShoulderData? shoulderData = null;
				DimensionShoulderPosition? shoulderPosition = null;
				bool useNominalTextBox = true;
				IDimensionCurveNoteFrame textNoteFrame = textNote.EvaluatedFrame as IDimensionCurveNoteFrame;
				if (textNoteFrame != null)
				{
					// The frame may replace these defaults. Either the inside proportion or the
					// outside parameter is expected to carry a value afterwards, because the
					// overload reads the outside parameter's Value whenever the inside one is
					// null.
					textNoteFrame.TryGetInsideAndOutsideParameters(textNote, out insideParameter, out outsideParameter);
					shoulderData = textNoteFrame.ShoulderData;
					useNominalTextBox = textNoteFrame.UseNominalTextBox;
				}

                bool drawBreakLine = false;
				ITrimmedCurve brHE = null;
                double brFontSize = 0;
                // A break line is requested only when the dimension curve exists, has positive
                // length and the note yields a positive font size. Otherwise drawBreakLine stays
                // false and brHE and brFontSize are passed along with it.
                if (showBreakLine)
                {
                    brHE = dimensionData.DimensionCurve;
                    if ((brHE is object) && brHE.Length.LengthIsPositive() && TryGetDimensionNoteFontSize(textNote, out double noteFontSize) && noteFontSize.LengthIsPositive())
                    {
                        brFontSize = noteFontSize;
                        drawBreakLine = true;
                    }
                }

                // Start and end points are adjusted by their own jog vectors. The shoulder points
                // returned by the overload are discarded here; only the shoulder position and
                // break line are used.
                MakeLinearDimensionDisplay(drawBreakLine, brFontSize, brHE, breakLineLocation,
					plane, dimensionData.MeasurementStartPoint, dimensionData.MeasurementEndPoint, dimensionData.GetJogUpdatedStartPoint(startJogData), dimensionData.GetJogUpdatedEndPoint(endJogData), dimensionData.StartExtensionDirection, dimensionData.EndExtensionDirection, dimensionData.Geometry.MeasurementDirection,
					dimensionData.Geometry.GetExtensionReferenceInterval(0), dimensionData.Geometry.GetExtensionReferenceInterval(1), dimensionData.Geometry.GetExtensionLine(0), dimensionData.Geometry.GetExtensionLine(1),
					dimensionData.StartPointToCurveDistance, leaderTerminatorPosition, enforceDimensionLine, dimensionData.Geometry.ExtensionDirection, textNote, insideParameter, outsideParameter, startVectorPositions, endVectorPositions, lineChains, dimensionCurveChains, startExtensionLineChain, endExtensionLineChain,
					arrowHeads, useNominalTextBox, ref shoulderData, useR1StartOffsetrendering, useR1EndOffsetrendering, startExtensionLineOffset, endExtensionLineOffset, startExtensionLineOffsetR2, endExtensionLineOffsetR2,
					out shoulderPosition, out currentLeaderTerminatorPosition, out Point3D? leftShoulderPoint, out Point3D? centerShoulderPoint, out Point3D? rightShoulderPoint, out dimensionBreakLine);

				// Writes the computed shoulder side back to the frame so later evaluations start
				// from it.
				if (textNoteFrame != null)
					textNoteFrame.DefaultShoulderPosition = shoulderPosition;
			}

			// notesPlacementMode comes from the statically imported session. The collections are
			// post-processed only when several notes have contributed chains to them.
			if (!notesPlacementMode && notes.Count > 1)
			{
				CleanupAndRetrim(ref lineChains);
				CleanupAndRetrim(ref dimensionCurveChains);
				CleanupAndRetrim(ref startExtensionLineChain);
				CleanupAndRetrim(ref endExtensionLineChain);
			}

		}

		/// <summary>
		/// Chamfer counterpart of the linear entry point with the same per-note loop and break-line
		/// test. It differs in what it forwards to the overload.
		/// </summary>
		public static void MakeChamferDimensionDisplay(bool showBreakLine, double breakLineLocation, IChamferDimensionDisplay dimensionData, LeaderTerminatorPosition leaderTerminatorPosition, bool? enforceDimensionLine, IPlane plane, ICollection<INote> notes,
		   Vector[] startJogData, Vector[] endJogData, Point3D[] startVectorPositions, Point3D[] endVectorPositions, ICollection<Point3D[]> lineChains, ICollection<Point3D[]> dimensionCurveChains,
		   ICollection<Point3D[]> startExtensionLineChain, ICollection<Point3D[]> endExtensionLineChain, bool useR1StartOffsetrendering, bool useR1EndOffsetrendering, double? startExtensionLineOffset, double? endExtensionLineOffset, double? startExtensionLineOffsetR2, double? endExtensionLineOffsetR2,
		   ICollection<ArrowHeadDisplay> arrowHeads, out LeaderTerminatorPosition? currentLeaderTerminatorPosition, out DimensionBreakLine? dimensionBreakLine)
        {
			dimensionBreakLine = null;
			currentLeaderTerminatorPosition = LeaderTerminatorPosition.Transverse;

			foreach (INote textNote in notes)
            {
				// Same defaults as the linear loop: midpoint text, no shoulder data and the
				// nominal text box, unless the note has a dimension-curve frame.
				double? insideParameter = 0.5;
				double? outsideParameter = null;
				DimensionShoulderData? shoulderData = null;
				DimensionShoulderPosition? shoulderPosition = null;
				bool useNominalTextBox = true;
				IDimensionCurveNoteFrame textNoteFrame = textNote.EvaluatedFrame as IDimensionCurveNoteFrame;
				if (textNoteFrame != null)
				{
					textNoteFrame.TryGetInsideAndOutsideParameters(textNote, out insideParameter, out outsideParameter);
					shoulderData = textNoteFrame.ShoulderData;
					useNominalTextBox = textNoteFrame.UseNominalTextBox;
				}

				bool drawBreakLine = false;
				ITrimmedCurve brHE = null;
				double brFontSize = 0;
				if (showBreakLine)
				{
					brHE = dimensionData.DimensionCurve;
					// Same break-line gate as the linear path: curve present, positive length and
					// positive note font size.
					if ((brHE is object) && brHE.Length.LengthIsPositive() && TryGetDimensionNoteFontSize(textNote, out double noteFontSize) && noteFontSize.LengthIsPositive())
					{
						brFontSize = noteFontSize;
						drawBreakLine = true;
					}
				}
				// Unlike the linear path, only the start point is jog-adjusted:
				// MeasurementEndPoint is forwarded as the jog-updated end, and the geometry's
				// ExtensionDirection is used as the end extension direction.
				MakeChamferDimensionDisplay(drawBreakLine, brFontSize, brHE, breakLineLocation,
					plane, dimensionData.MeasurementStartPoint, dimensionData.MeasurementEndPoint, dimensionData.GetJogUpdatedStartPoint(startJogData), dimensionData.MeasurementEndPoint, dimensionData.StartExtensionDirection, dimensionData.Geometry.ExtensionDirection, dimensionData.Geometry.MeasurementDirection,
					dimensionData.Geometry.GetExtensionReferenceInterval(0), dimensionData.Geometry.GetExtensionReferenceInterval(1), dimensionData.Geometry.GetExtensionLine(0), dimensionData.Geometry.GetExtensionLine(1),
					dimensionData.StartPointToCurveDistance, leaderTerminatorPosition, enforceDimensionLine, dimensionData.Geometry.ExtensionDirection, textNote, insideParameter, outsideParameter, startVectorPositions, endVectorPositions, lineChains, dimensionCurveChains, startExtensionLineChain, endExtensionLineChain, arrowHeads, useNominalTextBox, ref shoulderData,
					 useR1StartOffsetrendering, useR1EndOffsetrendering, startExtensionLineOffset, endExtensionLineOffset, startExtensionLineOffsetR2, endExtensionLineOffsetR2,
					out shoulderPosition, out currentLeaderTerminatorPosition, out Point3D? leftShoulderPoint, out Point3D? centerShoulderPoint, out Point3D? rightShoulderPoint, out dimensionBreakLine);

				// Persists the chosen shoulder side on the frame, as in the linear loop.
				if (textNoteFrame != null)
					textNoteFrame.DefaultShoulderPosition = shoulderPosition;
			}

			// Same multi-note post-processing as the linear entry point.
			if (!notesPlacementMode && notes.Count > 1)
			{
				CleanupAndRetrim(ref lineChains);
				CleanupAndRetrim(ref dimensionCurveChains);
				CleanupAndRetrim(ref startExtensionLineChain);
				CleanupAndRetrim(ref endExtensionLineChain);
			}
		}

		/// <summary>
		/// Measures the distance between the baseline-right and baseline-left points of the nominal
		/// text box at index 0, taken in the text's own frame (identity matrix). The value is
		/// unscaled; callers multiply by the note's model scale.
		/// </summary>
		private static double GetNominalTextHeight(INote textNote)
		{
			textNote.NoteText.GetNominalTextBox(0, Matrix.Identity, out Point3D baselineRight, out _, out Point3D baselineLeft, out _);
			return (baselineRight - baselineLeft).Magnitude;
		}

		/// <summary>
		/// Splits the curve parameter range [param0, param1] around zigzaginterval and appends each
		/// remaining piece as a two-point chord between its evaluated end points. For example, with
		/// range [0,10] and zigzag interval [4,6], the chords for [0,4] and [6,10] are added. If
		/// the intervals do not overlap, the whole range is added as one chord.
		/// </summary>
		private static void TryTrimByZigZag(ITrimmedCurve dimCurve, ICollection<Point3D[]> dimensionCurveChains, double param0, double param1, Interval zigzaginterval)
        {
			if (dimCurve == null)
				return;

			Interval inInterval = Interval.CreatePositive(param0, param1);
			// An empty or zero-width range adds nothing.
			if (inInterval.IsEmpty || inInterval.IsZero)
				return;

			Interval interval = Interval.Intersect(inInterval, zigzaginterval);
			if (interval.IsEmpty || interval.IsZero)
            {
				Point3D startPoint = dimCurve.Evaluate(inInterval.Low).Point;
				Point3D endPoint = dimCurve.Evaluate(inInterval.High).Point;
				// Chords whose end points coincide are dropped, so degenerate segments never reach
				// the chain list.
				if ((startPoint - endPoint).Magnitude.LengthIsPositive())
                {
					dimensionCurveChains.Add( new Point3D[] { startPoint, endPoint });
                }
				return;
			}

			// Piece before the zigzag interval, from the range start to where the overlap begins.
			// It is zero-width when the zigzag interval starts at or before param0.
			var outInterval = Interval.CreatePositive(inInterval.Low, interval.Low);
			
            if (!outInterval.IsZero && !outInterval.IsEmpty)
            {
				Point3D startPoint = dimCurve.Evaluate(outInterval.Low).Point;
				Point3D endPoint = dimCurve.Evaluate(outInterval.High).Point;
				if ((startPoint - endPoint).Magnitude.LengthIsPositive())
				{
					dimensionCurveChains.Add(new Point3D[] { startPoint, endPoint });
				}
			}
			// Piece after the zigzag interval, from where the overlap ends to the range end.
			outInterval = Interval.CreatePositive(interval.High, inInterval.High);
			if (!outInterval.IsZero && !outInterval.IsEmpty)
			{
				Point3D startPoint = dimCurve.Evaluate(outInterval.Low).Point;
				Point3D endPoint = dimCurve.Evaluate(outInterval.High).Point;
				if ((startPoint - endPoint).Magnitude.LengthIsPositive())
				{
					dimensionCurveChains.Add(new Point3D[] { startPoint, endPoint });
				}
			}
		}

		/// <summary>
		/// Chamfer layout core. It places the note text relative to the dimension line in
		/// plane-local coordinates, sets the note origin and shoulder points, and appends the
		/// extension line chains, the dimension line chain and an optional leader segment. It
		/// finishes by adding one arrowhead at the start side. textNote.Parent must be an
		/// IDimensionPresentation, since it is dereferenced without a check.
		/// </summary>
		private static void MakeChamferDimensionDisplay(bool addBreakLine, double noteFontSize, ITrimmedCurve dimCurve, double breakLineLocation,
				IPlane plane, Point3D measurementStartPoint, Point3D measurementEndPoint, Point3D jogUpdatedStartPoint, Point3D jogUpdatedEndPoint, Direction startExtensionDirection, Direction endExtensionDirection, Direction dimDirection,
				Interval startExtensionInterval, Interval endExtensionInterval, ILine startExtensionLine, ILine endExtensionLine, double startPointToCurveDistance, LeaderTerminatorPosition leaderTerminatorPosition, bool? enforceDimensionLine,
				Direction extDirection, INote textNote, double? textPointInnerProportion, double? textPointOutsideParameter, Point3D[] startVectorPositions, Point3D[] endVectorPositions, System.Collections.Generic.ICollection<Point3D[]> lineChains,
				System.Collections.Generic.ICollection<Point3D[]> dimensionCurveChains, System.Collections.Generic.ICollection<Point3D[]> startExtensionLineChain, System.Collections.Generic.ICollection<Point3D[]> endExtensionLineChain, 
				System.Collections.Generic.ICollection<ArrowHeadDisplay> arrowHeads, bool useNominalTextBox, ref DimensionShoulderData? shoulderData, bool useR1StartOffsetrendering, bool useR1EndOffsetrendering, double? startExtensionLineOffset, double? endExtensionLineOffset, double? startExtensionLineOffsetR2, double? endExtensionLineOffsetR2,
				out DimensionShoulderPosition? defaultDimensionShoulderPosition, out LeaderTerminatorPosition? currentLeaderTerminatorPosition, out Point3D? leftShoulderPoint, out Point3D? centerShoulderPoint, out Point3D? rightShoulderPoint, out DimensionBreakLine? dimensionBreakLine)
        {
			dimensionBreakLine = null;
			IDimensionPresentation parentPresentation = textNote.Parent as IDimensionPresentation;
			DimensionTolerance tolerance = parentPresentation.Dimension.Tolerance;
			bool isDatumSymbol = textNote.IsDatumSymbol;
			// A datum symbol on any note of the same presentation switches this note to datum
			// layout too. The scan is skipped when this note is already a datum symbol or is the
			// only note.
			if (!isDatumSymbol && parentPresentation.Notes.Count > 1)
			{
				foreach (var otherNote in parentPresentation.Notes)
				{
					isDatumSymbol = otherNote.IsDatumSymbol;
					if (isDatumSymbol)
						break;
				}
			}

			IUserDetailSettings detailSettings = textNote.GetSettings();

            // For this note type in a resizing context, the settings are rescaled by the inverse
            // of the dimension scale on the copy from CreateLocalCopy rather than on the object
            // from GetSettings. Optional rotation keeps the plane origin but takes its axes from
            // the view-aligned frame.
            if (textNote is ISSNote && OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchResizeDimensions)
            {
                double multiplyingFactor = OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.GetDimensionScale(textNote.Parent as IDimensionPresentation);
                var newSettings = detailSettings.CreateLocalCopy();
                newSettings.Rescale(1.0 / multiplyingFactor);
                detailSettings = (IUserDetailSettings)newSettings;

                if (OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchRotateDimensions)
                {
                    IPlane newPlane = OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.GetDimensionViewAlignedFrame(textNote.Parent as IDimensionPresentation);
                    plane = new Plane(plane.Origin, newPlane.DirX, newPlane.DirY);
                }
			}

			double extensionLineGap = detailSettings.ExtensionLineGap;
            double extensionLineExtend = detailSettings.ExtensionLineExtend;
            double leaderShoulderLength = detailSettings.DefaultLeaderShoulderLength;
            // The gap between leader and text box applies only when the dimension has a tolerance
            // and is not a datum symbol.
            double leaderTextBoxGap = tolerance.Type == DimensionToleranceType.None || isDatumSymbol ? 0 : detailSettings.LeaderTextBoxGap;
            LeaderTerminatorFillStyle arrow1FillStyle = parentPresentation.Arrow1EffectiveFillStyle;
			LeaderTerminatorShape arrow1Shape = parentPresentation.Arrow1EffectiveShape;
			double arrowWidth = parentPresentation.Arrow1EffectiveWidth;
			double arrowLength = parentPresentation.Arrow1EffectiveLength;

			bool dimensionTextIsHorizontal = detailSettings.DimensionTextIsHorizontal;
			TextSideConnectPointLocation currentDefaultTextLocation = (TextSideConnectPointLocation)detailSettings.DefaultDimensionTextLocation;
			// Text attached at mid-top or mid-bottom means the leader meets the text at its
			// centre, which also removes the text-box gap below.
			bool attachLeaderToCenter = currentDefaultTextLocation == TextSideConnectPointLocation.Mid_Top || currentDefaultTextLocation == TextSideConnectPointLocation.Mid_Bottom;
			// Datum symbols force a fixed layout: terminator above the text, no enforced dimension
			// line, horizontal text and a left-bottom attach point.
			if (isDatumSymbol)
			{
				leaderTerminatorPosition = LeaderTerminatorPosition.AboveText;
				enforceDimensionLine = false;
				dimensionTextIsHorizontal = true;
				currentDefaultTextLocation = TextSideConnectPointLocation.Left_Bottom;
				attachLeaderToCenter = false;
			}

			// Based on rendering options change displayLeaderShoulderLength and textLeaderGap
			if (!dimensionTextIsHorizontal)
				leaderShoulderLength = 0;      // poor name for attribute. length between vbaseline and start of leader

			if (attachLeaderToCenter)
				leaderTextBoxGap = 0;            // space between leader and text - in mag leader direction

			// Inverse of the plane frame transform, so matrix maps world points into plane-local
			// coordinates. X and Y tests on the text point and localDimDirection are therefore
			// relative to plane.DirX and plane.DirY.
			Matrix matrix = Matrix.CreateTransformToFrame(plane.Origin, plane.DirX, plane.DirY).Inverse;
			Direction localDimDirection = matrix * dimDirection;

			double textAngle = GetTextAngle(dimensionTextIsHorizontal, localDimDirection, out bool mirrorTextJustificationX);
			Line referenceLine = new Line(jogUpdatedStartPoint, dimDirection);
			// Projects the end point onto the line through the start along the dimension
			// direction, so curveMag is the measured length along that direction only. For
			// example, start (0,0,0), X direction and end (10,3,0) give projPoint (10,0,0) and
			// curveMag 10.
			Point3D projPoint = referenceLine.ProjectPoint(jogUpdatedEndPoint).Point;
			double curveMag = (projPoint - jogUpdatedStartPoint).Magnitude;

			double textScale = textNote.TransformToModelScale;
			Matrix scalingMatrix = Matrix.CreateScaleAboutPoint(textScale, Point3D.Origin);
			// Flag notes use the laid-out width; other notes use the intrinsic width. Both are
			// scaled to model units.
			double modelTextWidth = (textNote.NoteText.Properties.Flagnote != null ? textNote.NoteText.Width : textNote.NoteText.IntrinsicWidth) * textScale;
			double modelTextHeight = textNote.NoteText.Height * textScale;

			if (useNominalTextBox)
				modelTextHeight = GetNominalTextHeight(textNote) * textScale; ;

            // Dimensions at Infinity not yet supported.
            bool dimsNotAtInfinity = true;
            // With dimsNotAtInfinity fixed to true, the reported terminator position is always
            // Transverse here.
            LeaderTerminatorPosition currentTerminatorPosition = dimsNotAtInfinity ? LeaderTerminatorPosition.Transverse : LeaderTerminatorPosition.AboveTextNoExtension;
            currentLeaderTerminatorPosition = currentTerminatorPosition;

            // Offset and dim points as passed in.
			Point3D baseP0 = jogUpdatedStartPoint + (startPointToCurveDistance * extDirection);
			Point3D baseP1 = projPoint + (startPointToCurveDistance * extDirection);

			Point3D textPoint = Point3D.Origin;
            Point3D textPointUntransformed = Point3D.Origin;
            // An inside proportion places the text between the ends; for example, 0.5 with
            // curveMag 10 gives a point 5 along dimDirection from the start. Otherwise the outside
            // parameter measures from the end (positive) or from the start (negative): 3 gives 13
            // and -3 gives -3 along the line.
            if (textPointInnerProportion.HasValue)
            {
                textPointUntransformed = jogUpdatedStartPoint + (curveMag * textPointInnerProportion.Value * dimDirection);
            }
            else
            {
                textPointUntransformed = ((textPointOutsideParameter.Value > 0) ? projPoint : jogUpdatedStartPoint) + (textPointOutsideParameter.Value * dimDirection);
            }
            textPointUntransformed += startPointToCurveDistance * extDirection;
            // textPointUntransformed stays in world space for leader and chain points, while
            // textPoint is its plane-local copy used to lay out the text box.
            textPoint = matrix * textPointUntransformed;

			Point3D? localShoulderLeft = null;
			Point3D? localShoulderRight = null;
			// Assume we are using left side of text for all case with leader nowdays.
			Point3D textAttachPointLocal = scalingMatrix * GetLeftConnectPoint(textNote.NoteText, currentDefaultTextLocation);
			double textWidth = (scalingMatrix * GetRightConnectPoint(textNote.NoteText, currentDefaultTextLocation) - textAttachPointLocal).Magnitude;
			double textHeight = GetTextTopToDimensionLineDistance(attachLeaderToCenter, textNote, textAttachPointLocal, tolerance, useNominalTextBox);

            double textOutsideXOffset = 0;
			Point3D? leaderBasePoint = null;
			bool leaderSegmentLeft = false;
			defaultDimensionShoulderPosition = null;
            // The leader sits on the left of the text when the outside text lies beyond the end in
            // the plane's +X sense, or before the start in the -X sense. It also sits on the left
            // when the dimension runs along plane.DirY or the text is inside.
            bool leaderOnLeft = textPointOutsideParameter.HasValue && textPointOutsideParameter.Value > 0 && localDimDirection.X >= 0 ||
                (textPointOutsideParameter.HasValue && textPointOutsideParameter.Value < 0 && localDimDirection.X < 0) ||
                dimDirection.IsParallelTo(plane.DirY) || textPointInnerProportion.HasValue; // Inside dimension - prefer left
            if (leaderOnLeft)
            {
                double extraTextRightGap = leaderTextBoxGap;
	            // A shoulder segment is added only when the dimension is not along plane.DirX.
	            // Along DirX, the leader base moves only by the attach-point X offset, and is left
	            // unset when that offset is zero.
	            if (!dimDirection.IsParallelTo(plane.DirX))
                {
                    extraTextRightGap += leaderShoulderLength;
                    leaderBasePoint = textPointUntransformed + ((leaderShoulderLength + textAttachPointLocal.X) * plane.DirX);
                }
                else if (textAttachPointLocal.X != 0)
                {
                    leaderBasePoint = textPointUntransformed + (textAttachPointLocal.X * plane.DirX);
                }
                leaderSegmentLeft = true;
                textOutsideXOffset = textPoint.X + extraTextRightGap;
                defaultDimensionShoulderPosition = DimensionShoulderPosition.Left;
			}
			else
			{
				// With the leader on the right, the text must clear its full model width plus the
				// gap, so the offset is subtracted from the text X instead.
				double extraTextLeftGap = leaderTextBoxGap + modelTextWidth;
                if (!dimDirection.IsParallelTo(plane.DirX))
                {
                    extraTextLeftGap += leaderShoulderLength;
                    leaderBasePoint = textPointUntransformed - ((modelTextWidth - textWidth + leaderShoulderLength - textAttachPointLocal.X) * plane.DirX);
                }
                else
				{
					leaderBasePoint = textPointUntransformed - ((modelTextWidth - textWidth - textAttachPointLocal.X) * plane.DirX);
				}
				leaderSegmentLeft = false;
				textOutsideXOffset = textPoint.X - extraTextLeftGap;
                defaultDimensionShoulderPosition = DimensionShoulderPosition.Right;
            }

			// For text aligned with the dimension line, the shoulder is the text point itself, and
			// the text slides along the dimension direction. Mirrored justification swaps which
			// side the shoulder is on and whether the text width is added to the shift.
			if (!dimensionTextIsHorizontal)
            {
				if (textPointInnerProportion.HasValue || textPointOutsideParameter.Value > 0)
                {
					if (mirrorTextJustificationX)
                    {
						localShoulderRight = textPointUntransformed;
						textPoint += (textWidth + leaderTextBoxGap) * localDimDirection;
                    }
					else
                    {
						localShoulderLeft = textPointUntransformed;
						textPoint += leaderTextBoxGap * localDimDirection;
					}
				}
				else
				{
					if (mirrorTextJustificationX)
                    {
						localShoulderLeft = textPointUntransformed;
						textPoint -= leaderTextBoxGap * localDimDirection;
					}
					else
                    {
						localShoulderRight = textPointUntransformed;
						textPoint -= (textWidth + leaderTextBoxGap) * localDimDirection;
					}
				}
			}
			else if (shoulderData != null)          // manipulate base on shoulder data
            {
                if (shoulderData.Value.Position == DimensionShoulderPosition.Center)
                {
					textPoint.X -= modelTextWidth / 2;
					textHeight = modelTextHeight / 2;
				}
                else if (shoulderData.Value.Position == DimensionShoulderPosition.Left)
                {
					localShoulderLeft = textPointUntransformed + ((shoulderData.Value.Length + textAttachPointLocal.X) * plane.DirX);
					textPoint.X += (shoulderData.Value.Length + leaderTextBoxGap);
				}
				else if (shoulderData.Value.Position == DimensionShoulderPosition.Right)
                {
					localShoulderRight = textPointUntransformed - ((shoulderData.Value.Length - textAttachPointLocal.X) * plane.DirX);
					textPoint.X -= (shoulderData.Value.Length + leaderTextBoxGap + textWidth);
				}
			}
			else
			{
                // Shoulder not drawn - recalculate with leader and displaceMagText
				textPoint.X = textOutsideXOffset;
                if (leaderBasePoint.HasValue)
                {
                    if (leaderSegmentLeft)
                        localShoulderLeft = leaderBasePoint;
                    else
                        localShoulderRight = leaderBasePoint;
                }
            }
            // The text is raised by textHeight in local Y. The origin is then set with
            // -textHeight, so the shoulder points can be measured back from the raised text
            // position.
            textPoint.Y += textHeight;
			Point3D worldTextStartPoint = matrix.Inverse * textPoint;
			leftShoulderPoint = null;
			centerShoulderPoint = null;
			rightShoulderPoint = null;
			SetShiftedOrigin(textNote, plane, worldTextStartPoint, textAngle, 0, -textHeight, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);

	        // Offset values for arrowheads and extension lines
	        Direction extAdjust = startPointToCurveDistance < 0 ? -extDirection : extDirection;

            // The start extension chain is added to both its own collection and the combined
            // lineChains.
            GetChainsForExtensionLine(measurementStartPoint, baseP0, extAdjust, dimDirection, startExtensionInterval, startExtensionLine, startExtensionDirection, startVectorPositions, useR1StartOffsetrendering, startExtensionLineOffset, startExtensionLineOffsetR2, extensionLineGap, extensionLineExtend, out Point3D[] chain);
            startExtensionLineChain.Add(chain);

            // The end extension follows the actual offset from the end point to baseP1. When the
            // two points coincide, the direction is zero and the start-side direction is reused.
            Direction directionOfEndExtension = (baseP1 - jogUpdatedEndPoint).Direction;
            if (directionOfEndExtension.IsZero)
                directionOfEndExtension = extAdjust;
            lineChains.Add(chain);

            GetChainsForExtensionLine(measurementEndPoint, baseP1, directionOfEndExtension, dimDirection, endExtensionInterval, endExtensionLine, endExtensionDirection, endVectorPositions, useR1EndOffsetrendering, endExtensionLineOffset, endExtensionLineOffsetR2, extensionLineGap, extensionLineExtend, out chain);
            endExtensionLineChain.Add(chain);
            lineChains.Add(chain);


            // Offset values for main dimension lines and arrows.
            Point3D mainLineChainEnd = textPointUntransformed;

            // If new text point is within curve, trim back line
            // Trim only if test point hits within dimension.
            if (shoulderData is object && shoulderData.Value.Position == DimensionShoulderPosition.Center)
            {
                Point3D anchorPoint = (textPointOutsideParameter.Value > 0) ? baseP0 : baseP1;
                Point3D dimTextLocationBaryCenter = textPointUntransformed;
                LineSegment dimValueToTextBox = new LineSegment(anchorPoint, dimTextLocationBaryCenter);
                Point3D? intersectionPoint = null;
                Point3D? nonCollidingPoint = null;

                // Centre-attached aligned text is not trimmed, so the line runs to the text point
                // unchanged.
                if (attachLeaderToCenter && !dimensionTextIsHorizontal)
                {
                    intersectionPoint = null;
                    nonCollidingPoint = null;
                }
                else
                {
                    TrimDimensionCurveByText(dimValueToTextBox, textNote, tolerance.Type, 0, out intersectionPoint, out nonCollidingPoint);
                }
                if (intersectionPoint != null)
                    mainLineChainEnd = intersectionPoint.Value;
                else if (nonCollidingPoint != null)
                    mainLineChainEnd = nonCollidingPoint.Value;
            }

            // The chamfer dimension line is a single segment from the start base point to the text
            // or the trim point.
            dimensionCurveChains.Add(new Point3D[] { baseP0, mainLineChainEnd });

			// Every row in dimensionCurveChains at this point, including rows added by earlier
			// calls, is appended to lineChains.
			foreach (Point3D[] row in dimensionCurveChains)
				lineChains.Add(row);

			bool segmentDone = false;
            // A leader segment is drawn only when exactly one shoulder side is set. It runs from
            // the text point to that shoulder and is lengthened by textWidth along the dimension
            // direction (aligned text) or plane.DirX (centre-attached horizontal text).
            if (dimensionTextIsHorizontal || attachLeaderToCenter)
            {
                Point3D[] leaderChainLocal = new Point3D[2];
                if (localShoulderLeft.HasValue && !localShoulderRight.HasValue)
                {
                    segmentDone = true;
                    leaderChainLocal[0] = textPointUntransformed;
                    leaderChainLocal[1] = localShoulderLeft.Value;
                    if (!dimensionTextIsHorizontal)
                    {
                        if (mirrorTextJustificationX)
                            leaderChainLocal[1] -= textWidth * dimDirection;
                        else
                            leaderChainLocal[1] += textWidth * dimDirection;
                    }
                    else if (attachLeaderToCenter)
                        leaderChainLocal[1] += textWidth * plane.DirX;
                }
                else if (!localShoulderLeft.HasValue && localShoulderRight.HasValue)
                {
                    segmentDone = true;
                    leaderChainLocal[0] = localShoulderRight.Value;
                    leaderChainLocal[1] = textPointUntransformed;
                    if (!dimensionTextIsHorizontal)
                    {
                        if (mirrorTextJustificationX)
                            leaderChainLocal[0] += textWidth * dimDirection;
                        else
                            leaderChainLocal[0] -= textWidth * dimDirection;
                    }
                    else if (attachLeaderToCenter)
                        leaderChainLocal[0] -= textWidth * plane.DirX;
                }
                if (segmentDone)
                    lineChains.Add(new Point3D[] { leaderChainLocal[0], leaderChainLocal[1] });
            }

			// Arrows
			Direction arrowDirection = (textPointInnerProportion.HasValue || textPointOutsideParameter.Value > 0) ? dimDirection : -dimDirection;
            // Because dimsNotAtInfinity is true, this condition holds in every case, so exactly
            // one arrowhead is attempted at baseP0.
            if (!isDatumSymbol || (textPointInnerProportion.HasValue) ||
                dimsNotAtInfinity || textPointOutsideParameter.Value > 0)
            {
                ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, baseP0, arrowDirection, arrowLength, arrowWidth, 0, arrow1FillStyle, arrow1Shape);
            }
            // Runs after all chains and the arrowhead are added, so it sees the complete sets for
            // this note.
            UpdateClosedBlankStyleDimLines(arrowHeads, lineChains);
		}
	}
}
