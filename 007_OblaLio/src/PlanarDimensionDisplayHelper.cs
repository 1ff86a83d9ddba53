/*
 * Builds display geometry for planar dimension annotations (baseline linear, angular, arc-length,
 * diameter and radial) by looping over a dimension's notes and handing each note to an overload of
 * the same name. Each public method reads the note's frame, when it is an
 * IDimensionCurveNoteFrame, for its inside and outside placement parameters, shoulder data and
 * text-box choice. It then passes these, together with geometry taken from the display object, to
 * the per-note overload. The same output collections go to every note's call. Afterwards the
 * shoulder position the overload reports is written back to the frame. The static
 * notesPlacementMode flag is shared by all callers; only the baseline method reads it, to decide
 * whether the chains are cleaned up after the loop.
 */
using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio
{
    public static partial class PlanarDimensionDisplayHelper
    {
        /// <summary>
        /// Write-only switch for the shared static notesPlacementMode flag. Because it is static, a
        /// value set here stays in force for every later MakeBaseLineDimensionDisplay call on any
        /// thread until it is set again.
        /// </summary>
        public static bool NotesPlacementMode
        {
            set
            {
                PlanarDimensionDisplayHelper.notesPlacementMode = value;
            }
        }

        /// <summary>
        /// Runs the per-note baseline overload once for every note, passing the jog-adjusted start
        /// and end points from dimensionData. It then retrims the four chain collections when
        /// several notes were drawn. Geometry.MeasurementDirection and ExtensionDirection are read
        /// for every note, so dimensionData.Geometry must not be null. Its explicit casts to
        /// IHasExtensionGeometry throw InvalidCastException when the geometry does not implement
        /// that interface.
        /// </summary>
        public static void MakeBaseLineDimensionDisplay(ILinearDimensionDisplay dimensionData, ICollection<Point3D> ordinateJogPoints, bool useCommonDimensionLine, bool rotateText, LeaderTerminatorPosition leaderTerminatorPosition, bool? enforceDimensionLine, IPlane plane, ICollection<INote> notes, Vector[] startJogData, Vector[] endJogData, Point3D[] endVectorPositions, ICollection<Point3D[]> lineChains, ICollection<Point3D[]> dimensionCurveChains, ICollection<Point3D[]> startExtensionLineChain, ICollection<Point3D[]> endExtensionLineChain, bool useR1StartOffsetrendering, bool useR1EndOffsetrendering, double? startExtensionLineOffset, double? endExtensionLineOffset, double? startExtensionLineOffsetR2, double? endExtensionLineOffsetR2, ICollection<ArrowHeadDisplay> arrowHeads, out LeaderTerminatorPosition? currentLeaderTerminatorPosition)
        {
            // Inside is the result only when notes is empty. Otherwise each per-note call
            // overwrites it through its out argument, so the caller sees the last note's value.
            currentLeaderTerminatorPosition = new LeaderTerminatorPosition?(LeaderTerminatorPosition.Inside);
            foreach (INote note in notes)
            {
                // 0.5 is the inside parameter used only for notes without a dimension-curve frame.
                // With a frame, TryGetInsideAndOutsideParameters must assign both out arguments,
                // so this default is always replaced, even when it reports failure.
                double? insideT = new double?(0.5);
                double? outsideT = null;
                DimensionShoulderData? dimensionShoulderData = null;
                DimensionShoulderPosition? dimensionShoulderPosition = null;
                // The "as" cast yields null for any other frame type. Such notes keep the defaults
                // above and get no shoulder position written back.
                IDimensionCurveNoteFrame dimensionCurveNoteFrame = note.EvaluatedFrame as IDimensionCurveNoteFrame;
                if (dimensionCurveNoteFrame != null)
                {
                    // The bool result is ignored; whatever values the frame assigns are used as
                    // they are.
                    dimensionCurveNoteFrame.TryGetInsideAndOutsideParameters(note, out insideT, out outsideT);
                    dimensionShoulderData = dimensionCurveNoteFrame.ShoulderData;
                }
                Point3D? leftShoulderPoint;
                Point3D? centerShoulderPoint;
                Point3D? rightShoulderPoint;
                // Start and end extension data come from indices 0 and 1 of the geometry, matching
                // the start and end jog arrays. The left, center and right shoulder points
                // returned here are not read afterwards.
                PlanarDimensionDisplayHelper.MakeBaseLineDimensionDisplay(plane, dimensionData.MeasurementStartPoint, dimensionData.MeasurementEndPoint, dimensionData.GetJogUpdatedStartPoint(startJogData), dimensionData.GetJogUpdatedEndPoint(endJogData), dimensionData.EndExtensionDirection, dimensionData.Geometry.MeasurementDirection, ((IHasExtensionGeometry)dimensionData.Geometry).GetExtensionReferenceInterval(0), ((IHasExtensionGeometry)dimensionData.Geometry).GetExtensionReferenceInterval(1), ((IHasExtensionGeometry)dimensionData.Geometry).GetExtensionLine(0), ((IHasExtensionGeometry)dimensionData.Geometry).GetExtensionLine(1), dimensionData.StartPointToCurveDistance, leaderTerminatorPosition, enforceDimensionLine, dimensionData.Geometry.ExtensionDirection, note, insideT, outsideT, startJogData, endJogData, endVectorPositions, useCommonDimensionLine, rotateText, ordinateJogPoints, lineChains, dimensionCurveChains, startExtensionLineChain, endExtensionLineChain, arrowHeads, ref dimensionShoulderData, useR1StartOffsetrendering, useR1EndOffsetrendering, startExtensionLineOffset, endExtensionLineOffset, startExtensionLineOffsetR2, endExtensionLineOffsetR2, out dimensionShoulderPosition, out currentLeaderTerminatorPosition, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);
                if (dimensionCurveNoteFrame != null)
                {
                    // This can write null when the overload reports no shoulder position, clearing
                    // any earlier default on the frame.
                    dimensionCurveNoteFrame.DefaultShoulderPosition = dimensionShoulderPosition;
                }
            }
            // Cleanup runs only outside notes-placement mode and only with two or more notes. A
            // single note, or zero notes, leaves the chain collections untouched.
            if (!PlanarDimensionDisplayHelper.notesPlacementMode && notes.Count > 1)
            {
                // Each chain collection is retrimmed on its own, in the order line, dimension
                // curve, start extension, end extension.
                PlanarDimensionDisplayHelper.CleanupAndRetrim(ref lineChains);
                PlanarDimensionDisplayHelper.CleanupAndRetrim(ref dimensionCurveChains);
                PlanarDimensionDisplayHelper.CleanupAndRetrim(ref startExtensionLineChain);
                PlanarDimensionDisplayHelper.CleanupAndRetrim(ref endExtensionLineChain);
            }
        }

        /// <summary>
        /// Angular counterpart of the baseline method. Start and end directions and the center
        /// point come from angDisplay.Geometry, and the center requires an explicit cast to
        /// IHasMeasurementCenter. Unlike the baseline path, there is no jog data and no cleanup
        /// pass after the loop. The arc list dimensionCurveArcs is shared by all notes.
        /// </summary>
        public static void MakeAngularDimensionDisplay(IAngularDimensionDisplay angDisplay, LeaderTerminatorPosition leaderTerminatorPosition, bool? enforceDimensionLine, IPlane plane, ICollection<INote> notes, ICollection<Point3D[]> lineChains, ICollection<Point3D[]> dimensionCurveChains, List<ITrimmedCurve> dimensionCurveArcs, ICollection<Point3D[]> startExtensionLineChain, ICollection<Point3D[]> endExtensionLineChain, bool useR1StartOffsetrendering, bool useR1EndOffsetrendering, double? startExtensionLineOffset, double? endExtensionLineOffset, double? startExtensionLineOffsetR2, double? endExtensionLineOffsetR2, ICollection<ArrowHeadDisplay> arrowHeads, out LeaderTerminatorPosition? currentLeaderTerminatorPosition)
        {
            // Stays Inside only when notes is empty; otherwise the last note's call determines it.
            currentLeaderTerminatorPosition = new LeaderTerminatorPosition?(LeaderTerminatorPosition.Inside);
            foreach (INote note in notes)
            {
                // Here both parameters default to null rather than 0.5. A note without a
                // dimension-curve frame therefore reaches the overload with no placement parameter
                // at all.
                double? insideT = null;
                double? outsideT = null;
                DimensionShoulderData? dimensionShoulderData = null;
                DimensionShoulderPosition? dimensionShoulderPosition = null;
                // True is the text-box choice for notes without a dimension-curve frame; a frame
                // replaces it with its own UseNominalTextBox value.
                bool useNominalTextBox = true;
                IDimensionCurveNoteFrame dimensionCurveNoteFrame = note.EvaluatedFrame as IDimensionCurveNoteFrame;
                if (dimensionCurveNoteFrame != null)
                {
                    dimensionCurveNoteFrame.TryGetInsideAndOutsideParameters(note, out insideT, out outsideT);
                    dimensionShoulderData = dimensionCurveNoteFrame.ShoulderData;
                    useNominalTextBox = dimensionCurveNoteFrame.UseNominalTextBox;
                }
                Point3D? leftShoulderPoint;
                Point3D? centerShoulderPoint;
                Point3D? rightShoulderPoint;
                // Argument order differs from the baseline overload: leader and enforcement
                // settings come before the note, and useNominalTextBox comes just before the
                // shoulder data.
                PlanarDimensionDisplayHelper.MakeAngularDimensionDisplay(plane, angDisplay.MeasurementStartPoint, angDisplay.Geometry.StartDirection, angDisplay.MeasurementEndPoint, angDisplay.Geometry.EndDirection, ((IHasMeasurementCenter)angDisplay.Geometry).CenterPoint, angDisplay.StartPointToCurveDistance, ((IHasExtensionGeometry)angDisplay.Geometry).GetExtensionReferenceInterval(0), ((IHasExtensionGeometry)angDisplay.Geometry).GetExtensionReferenceInterval(1), ((IHasExtensionGeometry)angDisplay.Geometry).GetExtensionLine(0), ((IHasExtensionGeometry)angDisplay.Geometry).GetExtensionLine(1), leaderTerminatorPosition, enforceDimensionLine, note, insideT, outsideT, lineChains, dimensionCurveChains, dimensionCurveArcs, startExtensionLineChain, endExtensionLineChain, useR1StartOffsetrendering, useR1EndOffsetrendering, startExtensionLineOffset, endExtensionLineOffset, startExtensionLineOffsetR2, endExtensionLineOffsetR2, arrowHeads, useNominalTextBox, ref dimensionShoulderData, out dimensionShoulderPosition, out currentLeaderTerminatorPosition, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);
                if (dimensionCurveNoteFrame != null)
                {
                    // Only notes with a dimension-curve frame store the reported shoulder
                    // position.
                    dimensionCurveNoteFrame.DefaultShoulderPosition = dimensionShoulderPosition;
                }
            }
        }

        /// <summary>
        /// Arc-length dimensions take one of two paths per note, chosen by Geometry.IsLinear. Both
        /// paths receive the same note, placement and output arguments. Despite the parameter name,
        /// angDisplay is an IArcLengthRadialDimensionDisplay.
        /// </summary>
        public static void MakeArcLengthDimensionDisplay(IArcLengthRadialDimensionDisplay angDisplay, LeaderTerminatorPosition leaderTerminatorPosition, bool? enforceDimensionLine, IPlane plane, ICollection<INote> notes, ICollection<Point3D[]> lineChains, ICollection<Point3D[]> dimensionCurveChains, List<ITrimmedCurve> dimensionCurveArcs, ICollection<Point3D[]> startExtensionLineChain, ICollection<Point3D[]> endExtensionLineChain, bool useR1StartOffsetrendering, bool useR1EndOffsetrendering, double? startExtensionLineOffset, double? endExtensionLineOffset, double? startExtensionLineOffsetR2, double? endExtensionLineOffsetR2, ICollection<ArrowHeadDisplay> arrowHeads, out LeaderTerminatorPosition? currentLeaderTerminatorPosition)
        {
            currentLeaderTerminatorPosition = new LeaderTerminatorPosition?(LeaderTerminatorPosition.Inside);
            foreach (INote note in notes)
            {
                double? insideT = null;
                double? outsideT = null;
                DimensionShoulderData? dimensionShoulderData = null;
                DimensionShoulderPosition? dimensionShoulderPosition = null;
                bool useNominalTextBox = true;
                IDimensionCurveNoteFrame dimensionCurveNoteFrame = note.EvaluatedFrame as IDimensionCurveNoteFrame;
                if (dimensionCurveNoteFrame != null)
                {
                    dimensionCurveNoteFrame.TryGetInsideAndOutsideParameters(note, out insideT, out outsideT);
                    dimensionShoulderData = dimensionCurveNoteFrame.ShoulderData;
                    useNominalTextBox = dimensionCurveNoteFrame.UseNominalTextBox;
                }
                Point3D? leftShoulderPoint;
                Point3D? centerShoulderPoint;
                Point3D? rightShoulderPoint;
                // IsLinear is read again for every note, so all notes of one display follow the
                // same branch unless the geometry changes during the loop.
                if (angDisplay.Geometry.IsLinear)
                {
                    // The linear branch additionally passes the orthogonal distance and the start
                    // and end radial extension lines ahead of the usual angular arguments.
                    PlanarDimensionDisplayHelper.MakeArcLengthDimensionDisplay(angDisplay.OrthogonalDistance, angDisplay.Geometry.StartRadialExtensionLine, angDisplay.Geometry.EndRadialExtensionLine, plane, angDisplay.MeasurementStartPoint, angDisplay.Geometry.StartDirection, angDisplay.MeasurementEndPoint, angDisplay.Geometry.EndDirection, ((IHasMeasurementCenter)angDisplay.Geometry).CenterPoint, angDisplay.StartPointToCurveDistance, ((IHasExtensionGeometry)angDisplay.Geometry).GetExtensionReferenceInterval(0), ((IHasExtensionGeometry)angDisplay.Geometry).GetExtensionReferenceInterval(1), ((IHasExtensionGeometry)angDisplay.Geometry).GetExtensionLine(0), ((IHasExtensionGeometry)angDisplay.Geometry).GetExtensionLine(1), leaderTerminatorPosition, enforceDimensionLine, note, insideT, outsideT, lineChains, dimensionCurveChains, dimensionCurveArcs, startExtensionLineChain, endExtensionLineChain, useR1StartOffsetrendering, useR1EndOffsetrendering, startExtensionLineOffset, endExtensionLineOffset, startExtensionLineOffsetR2, endExtensionLineOffsetR2, arrowHeads, useNominalTextBox, ref dimensionShoulderData, out dimensionShoulderPosition, out currentLeaderTerminatorPosition, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);
                }
                else
                {
                    // The non-linear branch reuses the angular overload with exactly the argument
                    // list MakeAngularDimensionDisplay builds, so arc-length notes are drawn like
                    // an angle dimension.
                    PlanarDimensionDisplayHelper.MakeAngularDimensionDisplay(plane, angDisplay.MeasurementStartPoint, angDisplay.Geometry.StartDirection, angDisplay.MeasurementEndPoint, angDisplay.Geometry.EndDirection, ((IHasMeasurementCenter)angDisplay.Geometry).CenterPoint, angDisplay.StartPointToCurveDistance, ((IHasExtensionGeometry)angDisplay.Geometry).GetExtensionReferenceInterval(0), ((IHasExtensionGeometry)angDisplay.Geometry).GetExtensionReferenceInterval(1), ((IHasExtensionGeometry)angDisplay.Geometry).GetExtensionLine(0), ((IHasExtensionGeometry)angDisplay.Geometry).GetExtensionLine(1), leaderTerminatorPosition, enforceDimensionLine, note, insideT, outsideT, lineChains, dimensionCurveChains, dimensionCurveArcs, startExtensionLineChain, endExtensionLineChain, useR1StartOffsetrendering, useR1EndOffsetrendering, startExtensionLineOffset, endExtensionLineOffset, startExtensionLineOffsetR2, endExtensionLineOffsetR2, arrowHeads, useNominalTextBox, ref dimensionShoulderData, out dimensionShoulderPosition, out currentLeaderTerminatorPosition, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);
                }
                if (dimensionCurveNoteFrame != null)
                {
                    // The shoulder position from whichever branch ran is stored on the frame.
                    dimensionCurveNoteFrame.DefaultShoulderPosition = dimensionShoulderPosition;
                }
            }
        }

        /// <summary>
        /// Diameter dimensions turn each note's placement parameter into a point on dimCurve and
        /// draw the note from the measurement center with the geometry's radius. A note whose point
        /// coincides with the center is skipped.
        /// </summary>
        public static void MakeDiameterDimensionDisplay(IDiaRadDimensionDisplay diamDisplay, LeaderTerminatorPosition leaderTerminatorPosition, bool? enforceDimensionLine, bool? oneLeaderTerminator, IPlane plane, ITrimmedCurve dimCurve, ICollection<INote> notes, ICollection<Point3D[]> lineChains, ICollection<Point3D[]> dimensionCurveChains, ICollection<ArrowHeadDisplay> arrowHeads, out LeaderTerminatorPosition? currentLeaderTerminatorPosition)
        {
            // Because skipped notes make no call, this stays Inside when every note is skipped,
            // not only when notes is empty.
            currentLeaderTerminatorPosition = new LeaderTerminatorPosition?(LeaderTerminatorPosition.Inside);
            foreach (INote note in notes)
            {
                double? insideParameter = null;
                double? outsideParameter = null;
                // Origin is the fallback note point when neither parameter is available. When the
                // measurement center is also at the origin, the check below skips that note.
                Point3D notePoint = Point3D.Origin;
                DimensionShoulderData? dimensionShoulderData = null;
                DimensionShoulderPosition? dimensionShoulderPosition = null;
                IDimensionCurveNoteFrame dimensionCurveNoteFrame = note.EvaluatedFrame as IDimensionCurveNoteFrame;
                bool useNominalTextBox = true;
                if (dimensionCurveNoteFrame != null)
                {
                    dimensionCurveNoteFrame.TryGetInsideAndOutsideParameters(note, out insideParameter, out outsideParameter);
                    dimensionShoulderData = dimensionCurveNoteFrame.ShoulderData;
                    useNominalTextBox = dimensionCurveNoteFrame.UseNominalTextBox;
                }
                // The inside parameter wins when both are set; the outside one is used only when
                // inside is null.
                if (insideParameter != null)
                {
                    // The inside value is taken as a proportion of the curve, not as a raw curve
                    // parameter.
                    notePoint = dimCurve.EvalProportion(insideParameter.Value).Point;
                }
                else if (outsideParameter != null)
                {
                    // The outside value is an offset added to the interval's span. For example, a
                    // span of 10 and an outside value of 2 evaluate the curve at parameter 12.
                    notePoint = dimCurve.Evaluate(dimCurve.Interval.Span + outsideParameter.Value).Point;
                }
                // Exact point equality decides the skip, so a point merely close to the center is
                // still drawn.
                if (notePoint != ((IHasMeasurementCenter)diamDisplay.Geometry).CenterPoint)
                {
                    Point3D? leftShoulderPoint;
                    Point3D? centerShoulderPoint;
                    Point3D? rightShoulderPoint;
                    // Skipped notes also leave dimensionCurveNoteFrame.DefaultShoulderPosition
                    // unchanged, because this call and the write-back below sit inside the same
                    // check.
                    PlanarDimensionDisplayHelper.MakeDiameterDimensionDisplay(plane, ((IHasMeasurementCenter)diamDisplay.Geometry).CenterPoint, diamDisplay.Geometry.Radius, notePoint, leaderTerminatorPosition, enforceDimensionLine, oneLeaderTerminator, note, lineChains, dimensionCurveChains, arrowHeads, useNominalTextBox, ref dimensionShoulderData, out dimensionShoulderPosition, out currentLeaderTerminatorPosition, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);
                    if (dimensionCurveNoteFrame != null)
                    {
                        // The write-back sits inside the center check, so only drawn notes update
                        // the frame.
                        dimensionCurveNoteFrame.DefaultShoulderPosition = dimensionShoulderPosition;
                    }
                }
            }
        }

        /// <summary>
        /// Radial dimensions compute each note's point exactly as the diameter method does, but
        /// never skip a note. Each note is drawn either foreshortened or as a plain radius through
        /// DrawThroughPoint, and the closed-blank dimension lines are updated after every note.
        /// </summary>
        public static void MakeRadialDimensionDisplay(IDiaRadDimensionDisplay diamDisplay, LeaderTerminatorPosition leaderTerminatorPosition, bool? enforceDimensionLine, bool? oneLeaderTerminator, IPlane plane, ITrimmedCurve dimCurve, ICollection<INote> notes, ICollection<Point3D[]> lineChains, ICollection<Point3D[]> dimensionCurveChains, ICollection<ArrowHeadDisplay> arrowHeads, Vector[] jogArray, Point3D[] positionArray, bool foreshorten, Point3D foreshortenedCenter, out LeaderTerminatorPosition? currentLeaderTerminatorPosition)
        {
            currentLeaderTerminatorPosition = new LeaderTerminatorPosition?(LeaderTerminatorPosition.Inside);
            foreach (INote note in notes)
            {
                double? insideParameter = null;
                double? outsideParameter = null;
                Point3D notePoint = Point3D.Origin;
                DimensionShoulderData? dimensionShoulderData = null;
                DimensionShoulderPosition? dimensionShoulderPosition = null;
                bool useNominalTextBox = true;
                IDimensionCurveNoteFrame dimensionCurveNoteFrame = note.EvaluatedFrame as IDimensionCurveNoteFrame;
                if (dimensionCurveNoteFrame != null)
                {
                    dimensionCurveNoteFrame.TryGetInsideAndOutsideParameters(note, out insideParameter, out outsideParameter);
                    dimensionShoulderData = dimensionCurveNoteFrame.ShoulderData;
                    useNominalTextBox = dimensionCurveNoteFrame.UseNominalTextBox;
                }
                // Same choice as the diameter path: the inside value as a proportion of the curve,
                // else the interval span plus the outside offset. The result stays at the origin
                // when neither is set.
                if (insideParameter != null)
                {
                    notePoint = dimCurve.EvalProportion(insideParameter.Value).Point;
                }
                else if (outsideParameter != null)
                {
                    notePoint = dimCurve.Evaluate(dimCurve.Interval.Span + outsideParameter.Value).Point;
                }
                Point3D? leftShoulderPoint;
                Point3D? centerShoulderPoint;
                Point3D? rightShoulderPoint;
                // Foreshortening needs the flag plus a position array of exactly two points. A
                // null array or any other length falls back to the plain radial overload, and
                // jogArray is then not passed at all.
                if (foreshorten && positionArray != null && positionArray.Length == 2)
                {
                    // The foreshortened overload receives foreshortenedCenter, the two positions
                    // and the jog array ahead of the plain radial arguments. The false and true
                    // flags match those of the plain call.
                    PlanarDimensionDisplayHelper.MakeForeshortenedRadiusDimensionDisplay(foreshortenedCenter, positionArray, jogArray, plane, ((IHasMeasurementCenter)diamDisplay.Geometry).CenterPoint, diamDisplay.DrawThroughPoint, notePoint, false, true, leaderTerminatorPosition, enforceDimensionLine, note, lineChains, dimensionCurveChains, arrowHeads, useNominalTextBox, ref dimensionShoulderData, out dimensionShoulderPosition, out currentLeaderTerminatorPosition, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);
                }
                else
                {
                    // Plain radius from the measurement center through DrawThroughPoint.
                    PlanarDimensionDisplayHelper.MakeRadialDimensionDisplay(plane, ((IHasMeasurementCenter)diamDisplay.Geometry).CenterPoint, diamDisplay.DrawThroughPoint, notePoint, false, true, leaderTerminatorPosition, enforceDimensionLine, note, lineChains, dimensionCurveChains, arrowHeads, useNominalTextBox, ref dimensionShoulderData, out dimensionShoulderPosition, out currentLeaderTerminatorPosition, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);
                }
                // This runs inside the loop, so it sees the shared arrowHeads and lineChains after
                // each note's call, not only after the last one.
                PlanarDimensionDisplayHelper.UpdateClosedBlankStyleDimLines(arrowHeads, lineChains);
                if (dimensionCurveNoteFrame != null)
                {
                    // Every note with a dimension-curve frame gets its shoulder position stored,
                    // whichever branch drew it.
                    dimensionCurveNoteFrame.DefaultShoulderPosition = dimensionShoulderPosition;
                }
            }
        }
    }
}
