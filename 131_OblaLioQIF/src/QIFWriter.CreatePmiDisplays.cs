/*
 * Converts annotation objects from the model into QIF entries held by the writer. Each of the
 * three CreatePMIDisplay overloads builds a matrix from the annotation plane and multiplies every
 * model point by its inverse, so text origins, leaders, frames and witness lines share that
 * plane's coordinates. Each call adds one PMIDisplay to PMIDisplaySet, tagged with the referenceId
 * passed in. CreateDatumTarget and CreateNote add definition entries to datumTargetSet, noteSet or
 * noteFlagSet and return an id from GetNextId, with -1 meaning that no datum target was made.
 * GetLinearTolerance and GetAngularTolerance turn a DimensionTolerance into either an upper/lower
 * value pair or the MEASURED marker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Modeler;

namespace OblaLio.QIF
{
    public partial class QIFWriter
    {
        /// <summary>
        /// Builds the display for a datum callout from two of its notes (two texts), up to two
        /// child leaders, an optional axis leader from the fcf note's lines, and an optional
        /// circular frame taken from the callout's circles.
        /// </summary>
        void CreatePMIDisplay(IDatumCallout callout, int referenceId, IPlane annPlane)
        {
            // Every model-space point below is multiplied by matrix.Inverse before it is stored,
            // so all display geometry uses the coordinate system this matrix defines from the
            // plane's origin and X and Y axes.
            Matrix matrix = Matrix.CreateTransformToFrame(annPlane.Origin, annPlane.DirX, annPlane.DirY);

            IList<Leader> leaderList = new List<Leader>();
            // Never assigned in this overload, so the display is built with null witness lines.
            WitnessLines witnessLines = null;

            // Create Text elements
            IList<Text> textSet = new List<Text>();

            // Both notes use index 0 and differ only in the boolean of the pair; the false one
            // supplies the font, the height and the first text.
            IDatumCalloutNote fcf = callout.GetNote(new Pair<int, bool>(0, true));
            IDatumCalloutNote datumLetter = callout.GetNote(new Pair<int, bool>(0, false));

            // The font and height of datumLetter are used for the whole display, including the fcf
            // text added after it.
            int fontId = CreateFont(datumLetter.NoteText.WholeTextIFontProperties);
            double textheight = datumLetter.NoteText.Height;

            // Texts are added in a fixed order, datumLetter first and fcf second, each anchored at
            // its note frame's origin.
            Text dtext = new Text(datumLetter.NoteText.SimpleString, matrix.Inverse * datumLetter.Frame.Origin);
            textSet.Add(dtext);

            Text text = new Text(fcf.NoteText.SimpleString, matrix.Inverse * fcf.Frame.Origin);
            textSet.Add(text);

            // Step 3 - create Leaders
            foreach (var ldr in callout.GetChildren<ILeader>())
            {
                Point3D endPointLocation = matrix.Inverse * ldr.EndTerminator.Location;
                Point3D startPointLocation = matrix.Inverse * ldr.StartTerminator.Location;
                // The end terminator is passed before the start terminator. The head form is fixed
                // to DOT_FILLED whatever the model's arrow settings, and the length comes from the
                // leader's end arrow.
                leaderList.Add(new Leader(endPointLocation, startPointLocation, LeaderHeadForm.DOT_FILLED, ldr.EndArrowEffectiveLength));

                // Stops after two child leaders, so any later ones are ignored; the axis line
                // below can still make the list three long.
                if (leaderList.Count >= 2)
                    break;
            }


            // Runs only when exactly two segments come back. The first is used as topLine and the
            // last as bottomLine. The axis leader spans the bottom segment, takes the top
            // segment's start as its extension point and has a fixed head length of 0.0005.
            if (fcf.TryGetLines(out IList<LineSegment> resultingLines) && resultingLines.Count == 2)
            {
                LineSegment topLine = resultingLines.GetFirstMember();
                LineSegment bottomLine = resultingLines.GetLastMember();
                LeaderExtend axisLine = new LeaderExtend(matrix.Inverse * bottomLine.StartPoint, matrix.Inverse * bottomLine.EndPoint, matrix.Inverse * topLine.StartPoint, LeaderHeadForm.DOT_FILLED, 0.0005);
                leaderList.Add(axisLine);
            }

            var frames = new List<FrameType>();
            // Only the first circle is used, whatever the count; its centre and radius become a
            // circular frame with the flag set to true.
            if (callout.TryGetCircles(out var circles))
            {
                var frameCircular = new FrameCircular(matrix.Inverse * circles.GetFirstMember().Origin, circles.GetFirstMember().Radius, true);
                frames.Add(frameCircular);
            }

            PMIDisplay pmi = new PMIDisplay(annPlane, textSet, textheight, fontId, leaderList, frames, witnessLines, referenceId);
            PMIDisplaySet.Add(pmi);
        }

        /// <summary>
        /// Makes a datum target definition from the first determinant of the first leader's end
        /// terminator. A valid point determinant yields a point, circular-area or rectangular-area
        /// definition, chosen by its subtype; a valid line determinant yields a line definition
        /// when it has a segment. Each definition is stored under the callout in datumTargetSet.
        /// </summary>
        int CreateDatumTarget(IPart parentPart, IDatumCallout callout)
        {
            callout.GetNote(new Pair<int, bool>(0, true));
            IDatumCalloutNote datumLetter = callout.GetNote(new Pair<int, bool>(0, false));
            var ldr = callout.GetChildren<ILeader>().GetFirstMember(); var determinants = ldr.EndTerminator.Determinants;
            var det = determinants.GetFirstMember();
            // Sentinel returned when the determinant is neither kind, is invalid, has an unmatched
            // point subtype or has no line segment.
            int datumTargetId = -1;

            // Datum Target(Point)
            if (det is IDatumTargetPoint dtp && dtp.IsValid)
            {
                // Runs for every valid point target before the subtype is checked, so a plane
                // feature is made even when no case below matches.
                int complexPropertyId = CreatePlaneFeature(dtp.Face);

                // attach gives the location of all three point subtypes: the point itself, the
                // circle centre or the rectangle position.
                dtp.TryGetAttachmentPoint(out Point3D attach);
                switch (dtp.DatumTargetPointType)
                {
                    case DatumTargetPointType.Point:
                        var spt = new DatumTargetPointDefinition(parentPart, GetNextId(), datumLetter.NoteText.SimpleString, complexPropertyId, attach);
                        datumTargetSet.Add(callout, spt);
                        datumTargetId = spt.Id;
                        break;
                    case DatumTargetPointType.Circle:
                        // The circle's normal is the normal of the target's modeler face at the
                        // attachment point's circle, with the radius taken from the target.
                        var cir = new Circle(attach, FaceGeometry.Normal(dtp.Face.ModelerFace), dtp.Radius);
                        var carea = new DatumTargetCircularAreaDefinition(parentPart, GetNextId(), datumLetter.NoteText.SimpleString, complexPropertyId, cir);
                        datumTargetSet.Add(callout, carea);
                        datumTargetId = carea.Id;
                        break;
                    case DatumTargetPointType.Rectangle:
                        // Height comes before the attachment point and width after it, and the
                        // frame's DirY is passed before its DirX.
                        DatumTargetRectangularAreaDefinition rarea = new DatumTargetRectangularAreaDefinition(parentPart, GetNextId(), datumLetter.NoteText.SimpleString, complexPropertyId, dtp.Height, attach, dtp.Width, dtp.Frame.DirY, dtp.Frame.DirX);
                        datumTargetSet.Add(callout, rarea);
                        datumTargetId = rarea.Id;
                        break;
                }
            }

            // Datum Target(Line)
            if (det is IDatumTargetLine dtl && dtl.IsValid)
            {
                int complexPropertyId = CreatePlaneFeature(dtl.Face);
                // Without a segment no definition is made, but the plane feature created above
                // remains.
                if (dtl.TryGetLineSegment(out var ls))
                {
                    DatumTargetLineDefinition sline = new DatumTargetLineDefinition(parentPart, GetNextId(), datumLetter.NoteText.SimpleString, complexPropertyId, ls.StartPoint, ls.EndPoint);
                    datumTargetSet.Add(callout, sline);
                    datumTargetId = sline.Id;
                }
            }

            return datumTargetId;
        }

        /// <summary>
        /// Builds the display for a plain or flag note: one text, up to two leaders, and a frame
        /// chosen by FlagnoteType.
        /// </summary>
        void CreatePMIDisplay(INote note, int referenceId, IPlane annPlane)
        {
            Matrix matrix = Matrix.CreateTransformToFrame(annPlane.Origin, annPlane.DirX, annPlane.DirY);
            IList<Leader> leaderList = new List<Leader>();

            WitnessLines witnessLines = null;

            // Create Text elements
            IList<Text> textSet = new List<Text>();
            int fontId = CreateFont(note.NoteText.WholeTextIFontProperties);
            double textheight = note.NoteText.Height;

            Text tex = new Text(note.NoteText.SimpleString, matrix.Inverse * note.Frame.Origin);
            textSet.Add(tex);

            // Step 3 - create Leaders
            foreach (var ldr in note.GetChildren<ILeader>())
            {
                Point3D endPointLocation = matrix.Inverse * ldr.EndTerminator.Location;
                Point3D startPointLocation = matrix.Inverse * ldr.StartTerminator.Location;

                leaderList.Add(new Leader(endPointLocation, startPointLocation, LeaderHeadForm.DOT_FILLED, ldr.EndArrowEffectiveLength));

                // As in the callout overload, leaders after the second are ignored.
                if (leaderList.Count >= 2)
                    break;
            }

            var frames = new List<FrameType>();
            // Frame choice: Flag gives a circle from the first trimmed curve; the three
            // datum-target kinds give a flag frame; any other flag type gives an irregular frame;
            // NoFlagnote gives no frame.
            if (note.FlagnoteType != FlagnoteType.NoFlagnote)
            {
                if (note.FlagnoteType == FlagnoteType.Flag)
                {
                    // If the first trimmed curve is not a circle, no frame is added for a Flag
                    // note.
                    if (note.TrimmedCurves.GetFirstMember() is ICircle cir)
                    {
                        var frameCircular = new FrameCircular(matrix.Inverse * cir.Origin, cir.Radius, false);
                        frames.Add(frameCircular);
                    }
                }
                else if (note.FlagnoteType == FlagnoteType.DatumTarget || note.FlagnoteType == FlagnoteType.PartDatumTarget || note.FlagnoteType == FlagnoteType.DraftDatumTarget)
                {
                    // Moves the frame origin down by the note height along DirY. For example,
                    // origin (0,10,0), height 4 and DirY (0,1,0) give (0,6,0).
                    var origin = note.Frame.Origin - note.Height * note.Frame.DirY;
                    // The final flag is true only for DatumTarget, not for the part or draft
                    // variants.
                    var frameFlag = new FrameFlag(matrix.Inverse * origin, note.Width, note.Height, note.FlagnoteType == FlagnoteType.DatumTarget);
                    frames.Add(frameFlag);
                }
                else
                {
                    var origin = note.Frame.Origin - note.Height * note.Frame.DirY;
                    IList<Point3D> polylines = new List<Point3D>();

                    // Polyline points are offsets from NoteText.Origin in note space. The offset
                    // is added first, then TransformToModel moves the point into the model, and
                    // matrix.Inverse moves it into plane coordinates.
                    Matrix noteMat = note.TransformToModel;
                    Point3D pointToAdd = note.NoteText.Origin;

                    // Use polyline from note properties rather than trimmedcurves of the annotation
                    if (note.NoteText.Properties.Flagnote != null && note.NoteText.Properties.Flagnote.Polylines.Count > 0)
                    {
                        var flagnoteDisplay = note.NoteText.Properties.Flagnote;
                        foreach (var tline in flagnoteDisplay.Polylines)
                        {
                            for (int i = 0; i < tline.Length; i++)
                            {
                                Point3D getPoint = tline[i];
                                // Example: text origin (2,3,0) and stored point (1,1,0) give
                                // (3,4,0) before the two transforms.
                                getPoint = new Point3D(pointToAdd.X + getPoint.X, pointToAdd.Y + getPoint.Y, pointToAdd.Z + getPoint.Z);
                                getPoint = matrix.Inverse * noteMat * getPoint;
                                polylines.Add(getPoint);
                            }
                        }
                    }
                    var frameIrregularForm = new FrameIrregularForm(matrix.Inverse * origin, polylines);
                    frames.Add(frameIrregularForm);
                }
            }

            PMIDisplay pmi = new PMIDisplay(annPlane, textSet, textheight, fontId, leaderList, frames, witnessLines, referenceId);
            PMIDisplaySet.Add(pmi);
        }

        /// <summary>
        /// Allocates the id first, then stores the same id, references, text and name in noteSet
        /// for plain notes or in noteFlagSet for any flag type.
        /// </summary>
        int CreateNote(IPart parentPart, INote note)
        {
            string annotationName = CaptionHelper.GetName(note, true);
            IList<int> pmiReferenceIDs = GetPMIReferenceIDs(note);
            int noteId = GetNextId();

            if (note.FlagnoteType == FlagnoteType.NoFlagnote)
            {
                noteSet.Add(new NoteType(parentPart, noteId, pmiReferenceIDs, note.NoteText.SimpleString, annotationName));
            }
            else
            {
                noteFlagSet.Add(new NoteFlag(parentPart, noteId, pmiReferenceIDs, note.NoteText.SimpleString, annotationName));
            }

            return noteId;
        }

        /// <summary>
        /// Builds the display for a dimension. The leader type depends on the dimension class and
        /// on whether the text lies beyond the dimension curve. It also adds optional witness lines
        /// and one text from the first note.
        /// </summary>
        void CreatePMIDisplay(IDimensionPresentation dimPresentation, int referenceId, IPlane annPlane)
        {
            Matrix matrix = Matrix.CreateTransformToFrame(annPlane.Origin, annPlane.DirX, annPlane.DirY);
            IList<Leader> leaderList = new List<Leader>();

            WitnessLines witnessLines = null;

            // Create Text elements
            IList<Text> textSet = new List<Text>();
            INote textNote = dimPresentation.Notes.GetFirstMember();
            int fontId = CreateFont(textNote.NoteText.WholeTextIFontProperties);
            double textheight = textNote.NoteText.Height;
            // Vertical middle of the text: frame origin minus half the height along DirY. For
            // height 4 and origin (0,10,0) this gives (0,8,0).
            Point3D textLocation = textNote.Frame.Origin - 0.5 * textNote.Height * textNote.Frame.DirY;

            LeaderHeadForm form1 = ConvertLeaderHeadForm(dimPresentation.Arrow1EffectiveShape, dimPresentation.Arrow1EffectiveFillStyle);
            LeaderHeadForm form2 = ConvertLeaderHeadForm(dimPresentation.Arrow2EffectiveShape, dimPresentation.Arrow2EffectiveFillStyle);
            // Arrow1's length is used for both heads, while each end keeps its own form.
            double arrowHeadLength = dimPresentation.Arrow1EffectiveLength;

            // dimensionCurve endpoint and startpoint refer to the calculated direction of the leader points, not the annotation points
            var part1 = dimPresentation.DimensionCurve.EndPoint;
            var part2 = dimPresentation.DimensionCurve.StartPoint;
            // The infinite line runs through EndPoint toward StartPoint, so part1 is its anchor.
            var dimensionLine = Line.Create(part1, (part2 - part1).Direction);
            var frameLine = Line.Create(textLocation, -textNote.Frame.DirX);
            // Intersects the infinite dimension line with a line through the text location along
            // the text's negative X direction. projectPoint holds a meaningful value only when the
            // result is LineIntersection.OK.
            var projectLine = CurvesHelper.TryIntersectLines(dimensionLine, frameLine, out Point3D projectPoint);

            if (dimPresentation.Dimension is LengthDimension || dimPresentation.Dimension is TwoPickLinearDimension)
            {
                // An extending leader is used only when the text's line meets the dimension line
                // at a point outside the curve. When the lines do not meet, or meet on the curve,
                // the text location is projected perpendicularly instead.
                if (projectLine == LineIntersection.OK && !dimPresentation.DimensionCurve.ContainsPoint(projectPoint))
                {
                    LeaderDoubleHeadExtend headExtendLeader = new LeaderDoubleHeadExtend(matrix.Inverse * part1, matrix.Inverse * projectPoint, form1, form2, arrowHeadLength, matrix.Inverse * part2, matrix.Inverse * textLocation);
                    leaderList.Add(headExtendLeader);
                }
                else
                {
                    // Overwrites projectPoint with the foot of the perpendicular from the text
                    // location to the dimension line.
                    projectPoint = dimensionLine.ProjectPoint(textLocation).Point;
                    LeaderDoubleHead headLeader = new LeaderDoubleHead(matrix.Inverse * part1, matrix.Inverse * projectPoint, form1, form2, arrowHeadLength, matrix.Inverse * part2);
                    leaderList.Add(headLeader);
                }
            }
            else if (dimPresentation.Dimension is DiameterDimension)
            {
                if (projectLine == LineIntersection.OK)
                {
                    // With one terminator only the form2 head is drawn, starting from part1; with
                    // two, both forms and part2 are used.
                    if (dimPresentation.OneLeaderTerminator == true)
                    {
                        LeaderExtend headExtendLeader = new LeaderExtend(matrix.Inverse * part1, matrix.Inverse * projectPoint, matrix.Inverse * textLocation, form2, arrowHeadLength);
                        leaderList.Add(headExtendLeader);
                    }
                    else
                    {
                        LeaderDoubleHeadExtend leader = new LeaderDoubleHeadExtend(matrix.Inverse * part1, matrix.Inverse * projectPoint, form1, form2, arrowHeadLength, matrix.Inverse * part2, matrix.Inverse * textLocation);
                        leaderList.Add(leader);
                    }
                }
                else
                {
                    projectPoint = dimensionLine.ProjectPoint(textLocation).Point;

                    if (dimPresentation.OneLeaderTerminator == true)
                    {
                        var ledeader = new Leader(matrix.Inverse * part1, matrix.Inverse * projectPoint, form2, arrowHeadLength);
                        leaderList.Add(ledeader);
                    }
                    else
                    {
                        LeaderDoubleHead leader = new LeaderDoubleHead(matrix.Inverse * part1, matrix.Inverse * projectPoint, form1, form2, arrowHeadLength, matrix.Inverse * part2);
                        leaderList.Add(leader);
                    }
                }
            }
            else if (dimPresentation.Dimension is RadialDimension)
            {
                // Radial dimensions always get a single form2 head, extended to the text only when
                // the intersection succeeded.
                if (projectLine == LineIntersection.OK)
                {
                    LeaderExtend headExtendLeader = new LeaderExtend(matrix.Inverse * part1, matrix.Inverse * projectPoint, matrix.Inverse * textLocation, form2, arrowHeadLength);
                    leaderList.Add(headExtendLeader);
                }
                else
                {
                    projectPoint = dimensionLine.ProjectPoint(textLocation).Point;
                    Leader leader = new Leader(matrix.Inverse * part1, matrix.Inverse * projectPoint, form2, arrowHeadLength);
                    leaderList.Add(leader);
                }
            }
            else if (dimPresentation.Dimension is ArcLengthDimension || dimPresentation.Dimension is AngularDimension)
            {
                Arc arc = dimPresentation.DimensionCurve as Arc;
                // Puts projectPoint on the arc's circle in the direction of the text from the
                // centre. With centre (0,0,0), radius 5 and text at (6,8,0), the direction is
                // (0.6,0.8,0) and the point is (3,4,0). Dimension classes not matched above get no
                // leader.
                projectPoint = arc.Origin + arc.Radius * (textLocation - arc.Origin).Direction;
                LeaderDoubleHeadCircular headArcLengthLeader = new LeaderDoubleHeadCircular(matrix.Inverse * part1, matrix.Inverse * projectPoint, form1, form2, arrowHeadLength, matrix.Inverse * part2, matrix.Inverse * arc.Origin);
                leaderList.Add(headArcLengthLeader);
            }

            // Witness lines are made only when both extension lines exist and each has at least
            // two points; otherwise the display keeps null.
            if (dimPresentation.DimensionGraphics.TryGetStartExtensionLine(out var leftWitnessPoints) && dimPresentation.DimensionGraphics.TryGetEndExtensionLine(out var rightWitnessPoints) && leftWitnessPoints.Length > 1 && rightWitnessPoints.Length > 1)
            {
                double gap = DetailSettingsHelper.GetSettings(dimPresentation).ExtensionLineGap;
                var leftDirection = new Direction(leftWitnessPoints[1], leftWitnessPoints[0]);
                var rightDirection = new Direction(rightWitnessPoints[1], rightWitnessPoints[0]);

                // Only point 0 of each extension line is shifted by the extension-line gap along
                // the direction built from that line's two points; point 1 is used unchanged.
                witnessLines = new WitnessLines(1.0, matrix.Inverse * (leftWitnessPoints[0] + gap * leftDirection), matrix.Inverse * leftWitnessPoints[1], matrix.Inverse * (rightWitnessPoints[0] + gap * rightDirection), matrix.Inverse * rightWitnessPoints[1]);
            }

            // The text anchor is a full height below the frame origin, while the leader geometry
            // above aims at half a height. For height 4 these are 4 and 2 units down.
            Point3D comparePoint = textNote.Frame.Origin - textNote.Height * textNote.Frame.DirY;
            // Only the dimension text goes through ReplaceSpecialSymbols; the callout and note
            // texts are written as they are.
            Text tex = new Text(ReplaceSpecialSymbols(textNote.NoteText.SimpleString), matrix.Inverse * comparePoint);

            textSet.Add(tex);
            // Dimensions never get a frame.
            var frames = new List<FrameType>();
            PMIDisplay pmi = new PMIDisplay(annPlane, textSet, textheight, fontId, leaderList, frames, witnessLines, referenceId);
            PMIDisplaySet.Add(pmi);
        }

        /// <summary>
        /// Exactly one output is non-null on return. Nominal sets only MEASURED; every other type
        /// sets only a tolerance, using the presentation's decimal places for both limits.
        /// </summary>
        void GetLinearTolerance(DimensionTolerance dimTolerance, IDimensionPresentation dimPresentation, out LinearTolerance tolerance, out NonTolerance? nonTolerance)
        {
            tolerance = null;
            nonTolerance = null;
            if (dimTolerance.Type == DimensionToleranceType.Nominal)
            {
                nonTolerance = NonTolerance.MEASURED;
                return;
            }

            if (dimTolerance.Type == DimensionToleranceType.Symmetric)
            {
                // Symmetric uses Plus for both limits with opposite signs, so Plus 0.1 gives +0.1
                // and -0.1.
                LinearValue upper = new LinearValue(dimTolerance.Plus, dimPresentation.DecimalPlaces, null);
                LinearValue lower = new LinearValue(-dimTolerance.Plus, dimPresentation.DecimalPlaces, null);
                tolerance = new LinearTolerance(upper, lower, false);
            }
            else
            {
                LinearValue upper = new LinearValue(dimTolerance.Plus, dimPresentation.DecimalPlaces, null);
                // Minus is passed unchanged, so its stored sign becomes the sign of the lower
                // limit.
                LinearValue lower = new LinearValue(dimTolerance.Minus, dimPresentation.DecimalPlaces, null);
                tolerance = new LinearTolerance(upper, lower, false);
            }
        }

        /// <summary>
        /// Same mapping as GetLinearTolerance, producing angular values: Nominal sets only
        /// MEASURED, Symmetric mirrors Plus, and any other type uses Plus and Minus as stored.
        /// </summary>
        void GetAngularTolerance(DimensionTolerance dimTolerance, IDimensionPresentation dimPresentation, out AngularTolerance tolerance, out NonTolerance? nonTolerance)
        {
            tolerance = null;
            nonTolerance = null;

            if (dimTolerance.Type == DimensionToleranceType.Nominal)
            {
                nonTolerance = NonTolerance.MEASURED;
                return;
            }

            if (dimTolerance.Type == DimensionToleranceType.Symmetric)
            {
                AngularValue upper = new AngularValue(dimTolerance.Plus, dimPresentation.DecimalPlaces, null);
                AngularValue lower = new AngularValue(-dimTolerance.Plus, dimPresentation.DecimalPlaces, null);
                tolerance = new AngularTolerance(upper, lower, false);
            }
            else
            {
                AngularValue upper = new AngularValue(dimTolerance.Plus, dimPresentation.DecimalPlaces, null);
                AngularValue lower = new AngularValue(dimTolerance.Minus, dimPresentation.DecimalPlaces, null);
                tolerance = new AngularTolerance(upper, lower, false);
            }
        }
    }
}
