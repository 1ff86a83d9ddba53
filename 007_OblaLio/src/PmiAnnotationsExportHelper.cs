/*
 * Converts the document's annotation objects into PmiAnnotation records for export: dimensions,
 * datum targets and symbols, surface finishes, geometric tolerances, notes, block instances,
 * welding symbols, free leaders and polyline objects. It also turns custom document, component and
 * material properties into exporter properties. Most builders follow one path: create the record
 * with PmiAnnotation.CreatePmiAnnotation, fill its type-specific fields, add leaders, the ids of
 * referenced faces and edges, and a PmiPolylineList of drawn geometry, then mark it valid and add
 * it to an AnnotationView. Anchor and leader points are mapped into the annotation plane's local
 * frame, while drawn polylines stay in model coordinates; coordinates and sizes are multiplied by
 * unitScale as they are written. Collecting entity ids goes through SetPmiAttribute, which can
 * also write a markup string onto the modeler face or edge as a side effect.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text.RegularExpressions;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Pmi;
using AnchorPosition = OblaLio.Pmi.AnchorPosition;
using FrameType = OblaLio.Pmi.FrameType;
using DimensionType = OblaLio.Pmi.DimensionType;
using ReferenceLine = OblaLio.Pmi.ReferenceLine;
using Weld = OblaLio.Pmi.Weld;
using WeldContour = OblaLio.Pmi.WeldContour;
using WeldDimensions = OblaLio.Pmi.WeldDimensions;
using FieldWeld = OblaLio.Pmi.FieldWeld;
using ReferenceLineTail = OblaLio.Pmi.ReferenceLineTail;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// All members are static and the class holds no instance state; callers pass in the target
    /// view, set or exporter along with the unit scale on every call.
    /// </summary>
    public class PmiAnnotationsExportHelper
    {
        /// <summary>
        /// Prefix for every material property name that ExportCustomMaterial writes; for example
        /// the fluid flag is written as "Material_" + "Fluid".
        /// </summary>
        public static readonly string MaterialPrefix = "Material_";
        /// <summary>
        /// Suffix joined to MaterialPrefix to name the boolean property that records whether the
        /// material is a fluid.
        /// </summary>
        public static readonly string MaterialFluid = "Fluid";
        /// <summary>
        /// Unit text appended after the density number when the material carries no stored density
        /// property and the numeric Density value is written instead.
        /// </summary>
        public static readonly string MaterialDensitySymbol = "kg/m^3";

        /// <summary>
        /// Builds the dimension record from a presentation and its dimension: text before and after
        /// the embedded dimension reference, value and tolerances, arrows, extension and dimension
        /// line points, angular centre data, entity ids and polylines. It returns null, without
        /// adding anything to annView, when no polyline list could be attached. dimNote receives
        /// the note that holds the dimension text reference, or null when no note has one.
        /// </summary>
        public static PmiAnnotation CreateDimension(IDimensionPresentation dimPresentation, double unitScale,
            IPlane annPlane, AnnotationView annView, out INote dimNote)
        {
            dimNote = null;
            // The cast requires the presentation to also implement IEvaluationWithDimensionCurve;
            // the record id is taken from the dimension's evaluation id, not from the
            // presentation.
            IDimension dim = ((IEvaluationWithDimensionCurve)dimPresentation).Dimension;
            int id = ((IEvaluation)dim).Id.Value;
            string name = string.Empty;

            // dimensions cannot have separate visibility control. Hence, sticking to the visibility of  parent
            // object
            bool visible = !AppearanceHelper.IsVisible((IHasVisibility)dimPresentation);

            // Matrix maps annotation-plane coordinates to model coordinates; its Inverse, used
            // throughout, takes model points into the plane frame so that X and Y lie in the
            // plane.
            Matrix matrix = Matrix.CreateTransformToFrame(annPlane.Origin, annPlane.DirX, annPlane.DirY);
            // The anchor uses the frame of the first note in the presentation, even though the
            // note used for text below is chosen by a different rule.
            INote note = dimPresentation.Notes.GetFirstMember<INote>();
            Point3D textLocation = matrix.Inverse*note.Frame.Origin;
            double offset = 0;
            // Moves the anchor down by the note height in plane-local Y; for example a frame
            // origin at local (10, 20, 0) with note height 3 becomes (10, 17, 0) before scaling.
            double height = -note.Height;
            Vector offsetVector = new Vector(offset, height, 0);
            textLocation += offsetVector;

            // Only now are the plane-local coordinates multiplied by unitScale; the height offset
            // above was applied in model units first.
            double[] location = {textLocation.X*unitScale, textLocation.Y *unitScale, textLocation.Z*unitScale};

            Orientation anchorOrientation = Orientation.Normal;
            double HorOffset = 0.0;
            double VertOffset = 0.0;
            AnchorPosition anchorPosition = AnchorPosition.MiddleUpper;
            FrameType frameType = FrameType.None;

            // The later cast to PmiAnnotationDimension relies on CreatePmiAnnotation returning
            // that subclass for AnnotationType.Dimension; both offsets are zero for dimensions.
            PmiAnnotation pmiDim = PmiAnnotation.CreatePmiAnnotation(id, unitScale, name, AnnotationType.Dimension,
                visible,
                location, anchorOrientation, HorOffset, VertOffset*unitScale, anchorPosition, frameType);

            
            // The hole check happens before text handling because a dimension on a nominal hole
            // gets the note's whole plain text added to its start text.
            bool fromNominalHole = IsDimensionRefToNominalHole(dim);
            // Picks the first note whose text contains a dimension text reference; when none does,
            // all text fields below stay at the record's defaults.
            dimNote = GetDimensionNote(dimPresentation);

            if (dimNote != null)
            {
                string textBeforeTextReference;
                string textAfterTextReference;
                EmbeddedDimensionTextReference embeddedDimReference = null;

                // Splits the note text at the first EmbeddedDimensionTextReference: runs before it
                // become the start text and runs after it, up to the next reference, become the
                // end text, both as RTF.
                GetStartAndEndTexts(dimNote.NoteText, out textBeforeTextReference,
                    out textAfterTextReference, out embeddedDimReference);
                pmiDim.TextToInsertAtStart = textBeforeTextReference;
                // End text is dropped for notes that are datum symbols or geometric tolerances;
                // only the start text is kept for them.
                if (!dimNote.IsDatumSymbol && !dimNote.IsGeometricTolerance)
                {
                    pmiDim.TextToInsertAtEnd = textAfterTextReference;
                }

                // For a hole dimension the note's plain text is appended to the RTF start text and
                // RemoveText is set, so the start text holds both forms.
                if (fromNominalHole)
                {
                    pmiDim.TextToInsertAtStart += dimNote.NoteText.SimpleString;
                    pmiDim.RemoveText = true;
                }
            }


            PmiAnnotationDimension pmiAnnDim = pmiDim as PmiAnnotationDimension;

            // Value and tolerance limits are copied without unitScale, unlike the coordinates;
            // HasTolerance is true for every tolerance type other than None.
            pmiAnnDim.Value = dim.Value;
            pmiAnnDim.DimensionToleranceType = dim.Tolerance.Type;
            pmiAnnDim.HasTolerance = dim.Tolerance.Type != DimensionToleranceType.None;
            pmiAnnDim.ToleranceHi = dim.Tolerance.Plus;
            pmiAnnDim.ToleranceLow = dim.Tolerance.Minus;
            pmiAnnDim.DimensionType = GetDimensionType(dim);


            // Arrow length and width are scaled, while fill style and shape are copied as they
            // are.
            pmiAnnDim.Arrow1 = new Arrow(dimPresentation.Arrow1EffectiveLength*unitScale,
                dimPresentation.Arrow1EffectiveWidth * unitScale,
                dimPresentation.Arrow1FillStyle,
                dimPresentation.Arrow1Shape);
            pmiAnnDim.Arrow2 = new Arrow(dimPresentation.Arrow2EffectiveLength * unitScale,
                dimPresentation.Arrow2EffectiveWidth * unitScale,
                dimPresentation.Arrow2FillStyle,
                dimPresentation.Arrow2Shape);
            // The two nullable presentation flags count as false when they have no value.
            pmiAnnDim.LeaderTerminatorState = new LeaderTerminatorState(
                dimPresentation.DimensionGraphics.CurrentLeaderTerminatorPosition,
                dimPresentation.EnforceDimensionLine ?? false,
                dimPresentation.OneLeaderTerminator ?? false);

            // The extension line gap comes from the detail settings that apply to this
            // presentation and is in model units.
            double extensionLineGap = DetailSettingsHelper.GetSettings(dimPresentation).ExtensionLineGap;

            Point3D[] ext1Points, ext2Points;

            // The Try results are ignored; the null and length checks below are what decide
            // whether the extension line points are written.
            dimPresentation.DimensionGraphics.TryGetStartExtensionLine(out ext1Points);
            dimPresentation.DimensionGraphics.TryGetEndExtensionLine(out ext2Points);

            // Both extension lines need at least two points; if either is missing, neither
            // FirstExtensionLinePoint nor SecondExtensionLinePoint is set.
            if (ext1Points != null && ext2Points != null && ext1Points.Length > 1 && ext2Points.Length > 1)
            {
                // The exported point is the first extension line point shifted by the gap along
                // the direction built from the first two points, then mapped into the plane frame
                // and scaled.
                Direction ext1Dir = new Direction(ext1Points[1], ext1Points[0]);
                Point3D point = matrix.Inverse*(ext1Points[0] + extensionLineGap*ext1Dir);
                pmiAnnDim.FirstExtensionLinePoint = new[]
                {point.X*unitScale, point.Y*unitScale, point.Z*unitScale};

                Direction ext2Dir = new Direction(ext2Points[1], ext2Points[0]);
                point = matrix.Inverse*(ext2Points[0] + extensionLineGap*ext2Dir);
                pmiAnnDim.SecondExtensionLinePoint = new[]
                {point.X*unitScale, point.Y*unitScale, point.Z*unitScale};
            }



            // Dimension line ends are the start and end of the dimension curve, taken into the
            // plane frame like the anchor.
            Point3D startPoint = matrix.Inverse*dimPresentation.DimensionCurve.StartPoint;
            pmiAnnDim.DimensionLineStart = new[] { startPoint.X * unitScale, startPoint.Y * unitScale, startPoint.Z * unitScale };

            Point3D endPoint = matrix.Inverse*dimPresentation.DimensionCurve.EndPoint;
            pmiAnnDim.DimensionLineEnd = new[] { endPoint.X * unitScale, endPoint.Y * unitScale, endPoint.Z * unitScale };

            // Angular centre data is written only when the dimension type is Angular and the curve
            // really is an Arc; any other curve leaves both fields unset.
            if (pmiAnnDim.DimensionType == DimensionType.Angular)
            {
                Arc arc = dimPresentation.DimensionCurve as Arc; 
                if (arc != null)
                {
                    // AngleDimensionCenter is the arc origin, while CenterPointOfExtensionLines is
                    // the curve's midpoint, a point on the arc.
                    Point3D originPoint = matrix.Inverse*arc.Origin;
                    pmiAnnDim.AngleDimensionCenter = new[] { originPoint.X * unitScale, originPoint.Y * unitScale, originPoint.Z * unitScale };

                    Point3D center = matrix.Inverse*dimPresentation.DimensionCurve.MidPoint;
                    pmiAnnDim.CenterPointOfExtensionLines = new[] { center.X * unitScale, center.Y * unitScale, center.Z * unitScale };
                }
            }

            // Entity ids are the PMI attribute strings of the faces and edges that the dimension's
            // geometry depends on.
            foreach (string s in CreatePmiEntitiesIdsList(dim))
            {
                pmiAnnDim.EntitiesIds.Add(s);
            }

            // CreatePolylineListForDimension returns null when the graphics have no dimension
            // curve chains; then no list is added and the record is dropped below.
            PmiPolylineList pmiPlList = CreatePolylineListForDimension(dimPresentation, unitScale, annPlane);
            if (pmiPlList != null)
            {
                pmiDim.AddPolylineList(pmiPlList);
            }

            // pmiAnnDim and pmiDim are the same object, so this counts the lists added just above;
            // with none, the record is not registered in the view.
            if (pmiAnnDim.PolylineLists.Count == 0)
            {
                return null;
            }


            // The record is tied to the view, marked valid and added only after all fields are
            // filled.
            pmiDim.AnnotationPlane = annView;
            pmiDim.IsValid = true;
            annView.Add(pmiDim);
            return pmiDim;
        }


        /// <summary>
        /// Returns true as soon as any determinant of any geometry item, evaluated in the
        /// dimension's own context, is a nominal hole; otherwise false after checking them all.
        /// </summary>
        private static bool IsDimensionRefToNominalHole(IDimension dimension)
        {
            foreach (IDerivedGeometry geom in dimension.Items)
            {
                foreach (IEvaluation determinant in geom.Determinants(dimension.Context))
                {
                    if (determinant is INominalHole)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the first note in presentation order whose text holds a dimension text
        /// reference, or null when none does.
        /// </summary>
        private static INote GetDimensionNote(IDimensionPresentation dimPresentation)
        {
            foreach (INote note in dimPresentation.Notes)
            {
                if (HaveDimensionTextReference(note.NoteText))
                {
                    return note;
                }
            }

            return null;
        }

        /// <summary>
        /// Maps the dimension's value format to a PMI dimension type; formats not listed keep the
        /// Linear default, while the Linear format itself maps to LinearStraighttoStraight.
        /// </summary>
        private static DimensionType GetDimensionType(IDimension dim)
        {
            DimensionType dimType = DimensionType.Linear;

            switch (dim.ValueFormat)
            {
                case DimensionStringFormat.Angular:
                    dimType = DimensionType.Angular;
                    break;
                case DimensionStringFormat.Diameter:
                    dimType = DimensionType.Diameter;
                    break;
                case DimensionStringFormat.Linear:
                    dimType = DimensionType.LinearStraighttoStraight;
                    break;
                case DimensionStringFormat.Radial:
                    dimType = DimensionType.Radius;
                    break;
                case DimensionStringFormat.ArcLength:
                    dimType = DimensionType.CurveLength;
                    break;

            }

            return dimType;
        }

        /// <summary>
        /// Returns the signed distance of annOrigin from the plane, as the projection of the vector
        /// from the plane origin onto DirZ; values within length accuracy become exactly 0. For
        /// example, a point 5 units along DirZ gives 5.
        /// </summary>
        private static double GetDepth(IPlane annPlane, Point3D annOrigin)
        {
            Vector vector = new Vector(annPlane.Origin, annOrigin);
            double depth = vector.GetProjection(annPlane.DirZ);
            if (Accuracy.LengthIsZero(depth))
            {
                depth = 0;
            }
            return depth;
        }

        /// <summary>
        /// Builds a datum target callout record with upper and lower texts, leaders, entity ids and
        /// drawn outline. Unlike most builders, its vertical offset carries the callout's distance
        /// from the annotation plane.
        /// </summary>
        public static PmiAnnotation CreateDatumTarget(IDatumCallout callout, double unitScale, IPlane annPlane,
            AnnotationView annView)
        {
            int id = callout.Id.Value;
            string name = string.Empty;

            // datum targets cannot have separate visibility control. Hence, sticking to the visibility of  parent
            // object
            bool visible = !AppearanceHelper.IsVisible(callout);

            Matrix matrix = Matrix.CreateTransformToFrame(annPlane.Origin, annPlane.DirX, annPlane.DirY);
            // The leader point is the callout's frame origin mapped into the plane frame, with no
            // height shift.
            Point3D location = matrix.Inverse*callout.Frame.Origin;
            double[] leaderpoint = {location.X*unitScale, location.Y*unitScale, location.Z*unitScale};

            Orientation annOrientation = Orientation.Normal;
            double horOffset = 0;

            // The depth is passed in the vertical offset argument after scaling, so a callout 2
            // units off the plane with unitScale 1000 gives 2000.
            double depth = GetDepth(annPlane, callout.Frame.Origin);

            AnchorPosition textPosition = AnchorPosition.MiddleUpper;
            FrameType frameType = FrameType.None;

            PmiAnnotation annotation = PmiAnnotation.CreatePmiAnnotation(
                id, unitScale, name, AnnotationType.DatumTarget, visible,
                leaderpoint, annOrientation, horOffset, depth*unitScale, textPosition, frameType);

            PmiAnnotationDatumTarget pmiDatumTarget = annotation as PmiAnnotationDatumTarget;

            // The Pair key (0, true) selects the upper note and (0, false) the lower one; the
            // notes are not checked for null.
            IDatumCalloutNote upperNote = callout.GetNote(new Pair<int, bool>(0, true));
            pmiDatumTarget.UpperText = upperNote.NoteText.SimpleString;

            // When the upper text contains the dimension prefix string, every occurrence is
            // removed and IsDiameter is set, so the prefix is carried as a flag instead of text.
            if (pmiDatumTarget.UpperText.Contains(Annotations.DimensionPrefixTextReference.DimensionString))
            {
                pmiDatumTarget.UpperText = pmiDatumTarget.UpperText.Replace(Annotations.DimensionPrefixTextReference.DimensionString, string.Empty);
                pmiDatumTarget.IsDiameter = true;
            }

            IDatumCalloutNote lowerNote = callout.GetNote(new Pair<int, bool>(0, false));

            pmiDatumTarget.LowerText = lowerNote.NoteText.SimpleString;

            // Leaders are taken from the callout's ILeader children and written in the plane
            // frame.
            AddAnnotationLeaders(pmiDatumTarget, callout.GetChildren<ILeader>(), annPlane);

            foreach (string s in CreatePmiEntitiesIdsList(callout))
            {
                annotation.EntitiesIds.Add(s);
            }

            // The outline combines the leader polylines with the note lines, circles and lines of
            // the callout.
            PmiPolylineList pmiPlList = CreatePolylineListForDatumTarget(callout, annPlane, unitScale);
            if (pmiPlList != null)
            {
                annotation.AddPolylineList(pmiPlList);
            }
            
            annotation.AnnotationPlane = annView;
            annotation.IsValid = true;
            annView.Add(annotation);

            return annotation;
        }
 
        /// <summary>
        /// Builds a datum target point record. Unlike most builders it creates its own
        /// AnnotationView from the point's frame and adds that view to annSet. The attachment point
        /// is written in model coordinates scaled by unitScale, without a plane transform.
        /// </summary>
        public static PmiAnnotation CreateDatumTargetPoint(IDatumTargetPoint dtPoint, double transformToModelScale, double unitScale, AnnotationSet annSet)
        {
            int id = dtPoint.Id.Value;
            string name = string.Empty;

            // datum targets cannot have separate visibility control. Hence, sticking to the visibility of  parent
            // object
            bool visible = !AppearanceHelper.IsVisible(dtPoint);

            // The TryGetAttachmentPoint result is not checked; location is used as it comes back.
            dtPoint.TryGetAttachmentPoint(out Point3D location);

            double[] attachmentPoint = { location.X * unitScale, location.Y * unitScale, location.Z * unitScale };
            Orientation annOrientation = Orientation.Normal;
            double horOffset = 0;
            double depth = 0;
            AnchorPosition textPosition = AnchorPosition.MiddleUpper;
            FrameType frameType = FrameType.None;

            PmiAnnotation annotation = PmiAnnotation.CreatePmiAnnotation(
                id, unitScale, name, AnnotationType.DatumTargetPoint, visible,
                attachmentPoint, annOrientation, horOffset, depth * unitScale, textPosition, frameType);

            PmiAnnotationDatumTargetPoint pmiDatumTargetPoint = annotation as PmiAnnotationDatumTargetPoint;

            // Shape fields are copied in model units, except HatchSpacing, which is multiplied by
            // transformToModelScale to match the hatching drawn below.
            pmiDatumTargetPoint.DatumTargetPointType = dtPoint.DatumTargetPointType;
            pmiDatumTargetPoint.PointSize = dtPoint.PointSize;
            pmiDatumTargetPoint.Radius = dtPoint.Radius;
            pmiDatumTargetPoint.Width = dtPoint.Width;
            pmiDatumTargetPoint.Height = dtPoint.Height;
            pmiDatumTargetPoint.Rotation = dtPoint.Rotation;
            pmiDatumTargetPoint.HatchAngle = dtPoint.HatchAngle;
            pmiDatumTargetPoint.HatchSpacing = dtPoint.HatchSpacing * transformToModelScale;

            // The face's PMI attribute string becomes the only entity id; a null or empty result
            // adds nothing.
            string guid = SetPmiAttribute(dtPoint.Face);
            if (!string.IsNullOrEmpty(guid))
            {
                annotation.EntitiesIds.Add(guid);
            }

            // The drawn geometry depends on the point type: oblique lines for a point, outline and
            // hatch for a rectangle or a circle.
            PmiPolylineList pmiPlList = CreatePolylineListForDatumTargetPoint(dtPoint, transformToModelScale, unitScale);
            if (pmiPlList != null)
            {
                annotation.AddPolylineList(pmiPlList);
            }

            // The new view is built from the datum target's frame with the origin scaled and the
            // axes unscaled; the record is added to it before the view is added to the set.
            AnnotationView annView = CreateAnnotationView(dtPoint.Frame, unitScale);
            annotation.AnnotationPlane = annView;
            annotation.IsValid = true;
            annView.Add(annotation);
            annSet.Add(annView);

            return annotation;
        }

        /// <summary>
        /// Builds a datum target circle record in the same way as a datum target point: own view
        /// from the circle's frame, a face entity id, and polylines for the circle and its three
        /// marked points.
        /// </summary>
        public static PmiAnnotation CreateDatumTargetCircle(IDatumTargetCircle circle, double unitScale, AnnotationSet annSet)
        {
            int id = circle.Id.Value;
            string name = string.Empty;

            // datum targets cannot have separate visibility control. Hence, sticking to the visibility of  parent
            // object
            bool visible = !AppearanceHelper.IsVisible(circle);

            circle.TryGetAttachmentPoint(out Point3D location);

            double[] attachmentPoint = { location.X * unitScale, location.Y * unitScale, location.Z * unitScale };
            Orientation annOrientation = Orientation.Normal;
            double horOffset = 0;
            double depth = 0;
            AnchorPosition textPosition = AnchorPosition.MiddleUpper;
            FrameType frameType = FrameType.None;

            PmiAnnotation annotation = PmiAnnotation.CreatePmiAnnotation(
                id, unitScale, name, AnnotationType.DatumTargetCircle, visible,
                attachmentPoint, annOrientation, horOffset, depth * unitScale, textPosition, frameType);

            PmiAnnotationDatumTargetCircle pmiDatumTargetCircle = annotation as PmiAnnotationDatumTargetCircle;

            // Only point size, rotation and the ShowPoints flag are copied; the circle geometry
            // goes only into the polylines.
            pmiDatumTargetCircle.PointSize = circle.PointSize;
            pmiDatumTargetCircle.Rotation = circle.Rotation;
            pmiDatumTargetCircle.ShowPoints = circle.ShowPoints;

            string guid = SetPmiAttribute(circle.Face);
            if (!string.IsNullOrEmpty(guid))
            {
                annotation.EntitiesIds.Add(guid);
            }

            PmiPolylineList pmiPlList = CreatePolylineListForDatumTargetCircle(circle, unitScale);
            if (pmiPlList != null)
            {
                annotation.AddPolylineList(pmiPlList);
            }

            AnnotationView annView = CreateAnnotationView(circle.Frame, unitScale);
            annotation.AnnotationPlane = annView;
            annotation.IsValid = true;
            annView.Add(annotation);
            annSet.Add(annView);

            return annotation;
        }

        /// <summary>
        /// Builds a datum target line record: own view from the line's frame, a face entity id, and
        /// polylines for the segment and marks at both ends.
        /// </summary>
        public static PmiAnnotation CreateDatumTargetLine(IDatumTargetLine line, double unitScale, AnnotationSet annSet)
        {
            int id = line.Id.Value;
            string name = string.Empty;

            // datum targets cannot have separate visibility control. Hence, sticking to the visibility of  parent
            // object
            bool visible = !AppearanceHelper.IsVisible(line);

            line.TryGetAttachmentPoint(out Point3D location);

            double[] attachmentPoint = { location.X * unitScale, location.Y * unitScale, location.Z * unitScale };
            Orientation annOrientation = Orientation.Normal;
            double horOffset = 0;
            double depth = 0;
            AnchorPosition textPosition = AnchorPosition.MiddleUpper;
            FrameType frameType = FrameType.None;

            PmiAnnotation annotation = PmiAnnotation.CreatePmiAnnotation(
                id, unitScale, name, AnnotationType.DatumTargetLine, visible,
                attachmentPoint, annOrientation, horOffset, depth * unitScale, textPosition, frameType);

            PmiAnnotationDatumTargetLine pmiDatumTargetLine = annotation as PmiAnnotationDatumTargetLine;

            pmiDatumTargetLine.PointSize = line.PointSize;
            pmiDatumTargetLine.Rotation = line.Rotation;
            pmiDatumTargetLine.ShowPoints = line.ShowPoints;

            string guid = SetPmiAttribute(line.Face);
            if (!string.IsNullOrEmpty(guid))
            {
                annotation.EntitiesIds.Add(guid);
            }

            PmiPolylineList pmiPlList = CreatePolylineListForDatumTargetLine(line, unitScale);
            if (pmiPlList != null)
            {
                annotation.AddPolylineList(pmiPlList);
            }

            AnnotationView annView = CreateAnnotationView(line.Frame, unitScale);
            annotation.AnnotationPlane = annView;
            annotation.IsValid = true;
            annView.Add(annotation);
            annSet.Add(annView);

            return annotation;
        }


        /// <summary>
        /// Returns the whole text as RTF, or an empty string for a null text. The text's current
        /// selection is saved, replaced by a select-all, read back as RTF and then restored, so the
        /// caller's selection is left as it was.
        /// </summary>
        public static string GetRTFString(IText text)
        {
            if (text == null)
            {
                return string.Empty;
            }

            // Both ends are saved before SelectAll, which overwrites them.
            ITextPosition startPos = text.StartSelection;
            ITextPosition endPos = text.EndSelection;
            text.SelectAll();

            string rtfString;
            int start;
            int length;
            IRegularTextRun firstRun;
            IRegularTextRun lastRun;

            // Only the RTF string is used; the run and offset outputs are ignored, and a failed
            // read yields an empty string.
            if (!text.GetSelectionInRtf(out firstRun, out start, out lastRun, out length, out rtfString))
            {
                rtfString = string.Empty; // never expected to happen
            }

            // The selection is cleared first and restored only when both saved ends were non-null;
            // otherwise the text is left with no selection.
            text.ClearSelection();

            if (startPos != null && endPos != null)
            {
                text.SetSelection(startPos, endPos);
            }

            return rtfString;
        }

        /// <summary>
        /// Drops the position of each pair and writes the runs alone; returns null, not an empty
        /// string, for a null or empty list.
        /// </summary>
        public static string GetRTFString(IList<Pair<ITextRun, Point3D>> textRunList)
        {
            if (textRunList == null || textRunList.Count == 0)
            {
                return null;
            }

            IList<ITextRun> textRunListFirst = new List<ITextRun>();
            foreach (var textRunListSecond in textRunList)
            {
                textRunListFirst.Add(textRunListSecond.First);
            }

            return GetRTFString(textRunListFirst);
        }

        /// <summary>
        /// Returns null for a null or empty run list; otherwise RtfWriter turns the runs into one
        /// RTF string.
        /// </summary>
        public static string GetRTFString(IList<ITextRun> textRuns)
        {
            if (textRuns == null || textRuns.Count == 0)
            {
                return null;
            }

            // A list holding only a line-break run is written with a newly built LineBreakTextRun
            // instead of the original run.
            if (textRuns.Count == 1 && textRuns.GetFirstMember<ITextRun>() is ILineBreakTextRun)
            {
                ILineBreakTextRun lineBreak = new LineBreakTextRun(null, true);

                return Annotations.RtfWriter.GetRtfFromRunList(ListHelper.Create<ITextRun>(new ITextRun[] { lineBreak }));
            }

            return Annotations.RtfWriter.GetRtfFromRunList(textRuns);
        }


        /// <summary>
        /// Builds a rough-finish record from a surface finish symbol: the material-removal rule,
        /// the all-around flag, one roughness note per template field, leaders, entity ids and
        /// polylines for leaders and symbol curves.
        /// </summary>
        public static PmiAnnotation CreateSurfaceFinish(ISurfaceFinish surfaceFinish, double unitScale, IPlane annPlane,
            AnnotationView annView)
        {
            int id = surfaceFinish.Id.Value;
            string name = string.Empty;

            // surface finishes cannot have separate visibility control. Hence, sticking to the visibility of  parent
            // object
            bool visible = !AppearanceHelper.IsVisible(surfaceFinish);

            Matrix matrix = Matrix.CreateTransformToFrame(annPlane.Origin, annPlane.DirX, annPlane.DirY);
            Point3D location = matrix.Inverse * surfaceFinish.Frame.Origin;
            double[] leaderpoint = { location.X * unitScale, location.Y * unitScale, location.Z * unitScale };

            Orientation anchorOrientation = Orientation.Normal;
            double horOffset = 0;
            double depth = 0;
            AnchorPosition anchorPosition = AnchorPosition.MiddleUpper;
            FrameType frameType = FrameType.None;


            PmiAnnotation pmiSurfaceFinish = PmiAnnotation.CreatePmiAnnotation(id, unitScale, name,
                AnnotationType.RoughFinish, visible,
                leaderpoint, anchorOrientation, horOffset, depth * unitScale, anchorPosition, frameType);

            PmiAnnotationRough pmiAnnSurfaceFinish = pmiSurfaceFinish as PmiAnnotationRough;

            // NotSpecified is kept for every material-removal value except the two handled below.
            pmiAnnSurfaceFinish.RoughnessObtentionType = RoughnessObtentionType.NotSpecified; switch (surfaceFinish.MaterialRemovalAllowance)
            {
                case SurfaceFinishMaterialRemovalAllowance.MaterialRemovalRequired:
                    pmiAnnSurfaceFinish.RoughnessObtentionType = RoughnessObtentionType.Remove;
                    break;
                case SurfaceFinishMaterialRemovalAllowance.NoMaterialRemoval:
                    pmiAnnSurfaceFinish.RoughnessObtentionType = RoughnessObtentionType.DoNotRemove;
                    break;
            }

            pmiAnnSurfaceFinish.AllAroundSymbol = surfaceFinish.AllAroundSymbol;
            // Fields are visited in the dictionary's order; each can add at most one
            // RoughnessNote.
            foreach (KeyValuePair<string, IText> keyValuePair in surfaceFinish.Fields)
            {
                // A field whose key is not among the template's field names still adds an entry,
                // with empty text and no location or height.
                if (!surfaceFinish.Template.FieldNames.Contains(keyValuePair.Key))
                {
                    pmiAnnSurfaceFinish.RoughnessFields.Add(new RoughnessNote(string.Empty));
                    continue;
                }

                IText text = keyValuePair.Value;
                if (text == null)
                {
                    continue;
                }
                string rtfString = GetRTFString(text);

                // The field text origin is first taken from symbol space to model space by
                // TransformToModel, then into the annotation plane frame.
                Point3D locationCoordinate = matrix.Inverse*surfaceFinish.TransformToModel*text.Origin;
                double[] roughnessLocation = new[]
                {
                    locationCoordinate.X*unitScale, locationCoordinate.Y*unitScale,
                    locationCoordinate.Z*unitScale
                };

                // Null texts were skipped above. A field without any lines adds
                // no entry at all.
                if (text != null)
                {
                    // The note height is the first line's height times the symbol's
                    // TransformToModelScale and unitScale; for example 2 × 0.5 × 1000 gives 1000.
                    double? height = GetFirstCharHeight(text);
                    if (height.HasValue)
                    {
                        pmiAnnSurfaceFinish.RoughnessFields.Add(new RoughnessNote(rtfString, roughnessLocation,
                            height.Value*surfaceFinish.TransformToModelScale*unitScale));
                    }
                }
            }

            // Leaders are converted with the plane frame; their drawn lines are added again
            // separately as polylines below.
            AddAnnotationLeaders(pmiAnnSurfaceFinish, surfaceFinish.GetChildren<ILeader>(), annPlane);

            foreach (string s in CreatePmiEntitiesIdsList(surfaceFinish))
            {
                pmiSurfaceFinish.EntitiesIds.Add(s);
            }

            // Symbol curves are tessellated at medium accuracy, and curves that produce no points
            // are skipped.
            PmiPolylineList pmiPlList = CreatePolylineListForLeadersAndSymbol(surfaceFinish, surfaceFinish.SymbolCurves,
                annPlane, unitScale);
            if (pmiPlList != null)
            {
                pmiSurfaceFinish.AddPolylineList(pmiPlList);
            }

            pmiSurfaceFinish.AnnotationPlane = annView;
            pmiSurfaceFinish.IsValid = true;
            annView.Add(pmiSurfaceFinish);
            return pmiSurfaceFinish;
        }

        /// <summary>
        /// Builds a datum feature symbol record from its symbol: label, filled-triangle flag, the
        /// id of the master datum feature and the symbol's drawn curves. It adds no leaders and no
        /// entity ids.
        /// </summary>
        public static PmiAnnotation CreateDatumFeatureSymbol(IDatumFeatureSymbol dfSymbol, double unitScale,
            IPlane annPlane, AnnotationView annView)
        {
            int id = dfSymbol.Id.Value;
            string name = string.Empty;

            // datum feature symbols cannot have separate visibility control. Hence, sticking to the visibility of  parent 
            // object
            bool visible = !AppearanceHelper.IsVisible(dfSymbol);

            Matrix matrix = Matrix.CreateTransformToFrame(annPlane.Origin, annPlane.DirX, annPlane.DirY);
            Point3D location = matrix.Inverse*dfSymbol.Frame.Origin;
            double offset = 0;
            // As with notes, the anchor moves down by the symbol height in plane-local Y before
            // scaling.
            double height = -dfSymbol.Height;
            Vector offsetVector = new Vector(offset, height, 0);
            location += offsetVector;

            double[] leaderpoint = {location.X*unitScale, location.Y*unitScale, location.Z*unitScale};
            Orientation anchorOrientation = Orientation.Normal;
            double horOffset = 0;
            double depth = 0;
            AnchorPosition anchorPosition = AnchorPosition.MiddleUpper;
            FrameType frameType = FrameType.None;

            PmiAnnotation annotation = PmiAnnotation.CreatePmiAnnotation(id, unitScale, name,
                AnnotationType.DatumSymbol, visible,
                leaderpoint, anchorOrientation, horOffset, depth*unitScale, anchorPosition, frameType);

            PmiAnnotationDatumFeatureSymbol pmiAnnDfSymbol = annotation as PmiAnnotationDatumFeatureSymbol;

            pmiAnnDfSymbol.Label = dfSymbol.DatumFeature.Label;
            pmiAnnDfSymbol.FilledTriangle = dfSymbol.FilledTriangle;
            // The id comes from the master of the datum feature, so symbols on different
            // occurrences of one feature share the same DatumFeatureID.
            pmiAnnDfSymbol.DatumFeatureID = Occurrence.GetMaster(dfSymbol.DatumFeature).Id.Value;
            PmiPolylineList pmiPlList = CreatePolylineListForDatumFeatureSymbol(dfSymbol, annPlane, unitScale);
            if (pmiPlList != null)
            {
                annotation.AddPolylineList(pmiPlList);
            }

            annotation.AnnotationPlane = annView;
            annotation.IsValid = true;
            annView.Add(annotation);

            return annotation;
        }

        /// <summary>
        /// Builds a datum symbol record from one reference run inside a note, using an id chosen by
        /// the caller and the run's origin in model space. bCreateLeader decides whether the parent
        /// note's leaders, entity ids and leader polylines are attached; the text borders are added
        /// either way.
        /// </summary>
        public static PmiAnnotation CreateDatumSymbol(IReferenceTextRun referenceRun, Point3D textOrigin, int id,
            double unitScale, IPlane annPlane, AnnotationView annView, bool bCreateLeader)
        {
            ITextReference textRef = referenceRun.TextReference;
            string name = string.Empty;

            bool visible = false;

            Matrix matrix = Matrix.CreateTransformToFrame(annPlane.Origin, annPlane.DirX, annPlane.DirY);
            // textOrigin is taken as a model point and mapped into the plane frame without any
            // height shift.
            Point3D location = matrix.Inverse*textOrigin;

            double[] leaderpoint = {location.X*unitScale, location.Y*unitScale, location.Z*unitScale};
            Orientation anchorOrientation = Orientation.Normal;
            double horOffset = 0;
            double depth = 0;
            AnchorPosition anchorPosition = AnchorPosition.MiddleUpper;
            FrameType frameType = FrameType.None;

            PmiAnnotation annotation = PmiAnnotation.CreatePmiAnnotation(id, unitScale, name,
                AnnotationType.DatumSymbol, visible,
                leaderpoint, anchorOrientation, horOffset, depth*unitScale, anchorPosition, frameType);

            PmiAnnotationDatumFeatureSymbol pmiAnnDfSymbol = annotation as PmiAnnotationDatumFeatureSymbol;

            // The label is the run's local text as plain text.
            pmiAnnDfSymbol.Label = referenceRun.LocalText.SimpleString;


            if (bCreateLeader)
            {
                INote parentNote = referenceRun.LocalText.ParentNote;

                AddAnnotationLeaders(pmiAnnDfSymbol, parentNote.GetChildren<ILeader>(), annPlane);

                foreach (string s in CreatePmiEntitiesIdsList(parentNote))
                {
                    annotation.EntitiesIds.Add(s);
                }
            }

            PmiPolylineList pmiPlList = CreatePolylineListForGDTAndDatumSymbolReference(referenceRun, textOrigin,
                annPlane, unitScale, bCreateLeader);
            if (pmiPlList != null)
            {
                annotation.AddPolylineList(pmiPlList);
            }


            annotation.AnnotationPlane = annView;
            annotation.IsValid = true;
            annView.Add(annotation);
            return annotation;
        }

        /// <summary>
        /// Builds a datum symbol record from a note that holds a DatumSymbolTextReference: start
        /// and end texts, the label from the referenced presentation, leaders, entity ids and
        /// borders. The reference is used without a null check, so the note must contain one.
        /// </summary>
        public static PmiAnnotation CreateDatumSymbol(INote datumSymbolNote, double unitScale, IPlane annPlane,
            AnnotationView annView)
        {
            // An implicit note takes the id of its original note, so implicit copies export under
            // the same id as the note they come from.
            int id = datumSymbolNote.IsImplicit
                ? ((datumSymbolNote as IImplicitNote).OriginalNote).Id.Value
                : datumSymbolNote.Id.Value;

            string name = string.Empty;

            // datum symbol cannot have separate visibility control. Hence, sticking to the visibility of  parent object
            bool visible = !AppearanceHelper.IsVisible(datumSymbolNote);

            Matrix matrix = Matrix.CreateTransformToFrame(annPlane.Origin, annPlane.DirX, annPlane.DirY);
            Point3D location = matrix.Inverse*datumSymbolNote.Frame.Origin;
            double offset = 0;
            double height = -datumSymbolNote.Height;
            Vector offsetVector = new Vector(offset, height, 0);
            location += offsetVector;

            double[] leaderpoint = {location.X*unitScale, location.Y*unitScale, location.Z*unitScale};
            Orientation anchorOrientation = Orientation.Normal;
            double horOffset = 0;
            double depth = 0;
            AnchorPosition anchorPosition = AnchorPosition.MiddleUpper;
            FrameType frameType = FrameType.None;

            PmiAnnotation pmiDatumSymbol = PmiAnnotation.CreatePmiAnnotation(id, unitScale, name,
                AnnotationType.DatumSymbol, visible,
                leaderpoint, anchorOrientation, horOffset, depth*unitScale, anchorPosition, frameType);

            PmiAnnotationDatumFeatureSymbol pmiAnnDatumSymbol = pmiDatumSymbol as PmiAnnotationDatumFeatureSymbol;

            string textBeforeTextReference;
            string textAfterTextReference;
            DatumSymbolTextReference datumSymbolTextReference = null;

            // Text before the first datum symbol reference becomes the start text and text after
            // it, up to the next reference, the end text.
            GetStartAndEndTexts(datumSymbolNote.NoteText, out textBeforeTextReference,
                out textAfterTextReference, out datumSymbolTextReference);

            pmiDatumSymbol.TextToInsertAtStart = textBeforeTextReference;
            pmiDatumSymbol.TextToInsertAtEnd = textAfterTextReference;

            // The label is the datum identifier of the referenced presentation rather than the
            // run's text.
            pmiAnnDatumSymbol.Label = (datumSymbolTextReference.Reference as IDatumSymbolPresentation).DatumIdentifier;
            AddAnnotationLeaders(pmiAnnDatumSymbol, datumSymbolNote.GetChildren<ILeader>(), annPlane);

            foreach (string s in CreatePmiEntitiesIdsList(datumSymbolNote))
            {
                pmiDatumSymbol.EntitiesIds.Add(s);
            }

            PmiPolylineList pmiPlList = CreatePolylineListForGDTAndDatumSymbol(datumSymbolNote, annPlane, unitScale);
            if (pmiPlList != null)
            {
                pmiDatumSymbol.AddPolylineList(pmiPlList);
            }

            pmiDatumSymbol.AnnotationPlane = annView;
            pmiDatumSymbol.IsValid = true;
            annView.Add(pmiDatumSymbol);
            return pmiDatumSymbol;
        }


        /// <summary>
        /// Returns true when any reference run in the text refers to a DimensionTextReferenceBase;
        /// stops at the first one.
        /// </summary>
        public static bool HaveDimensionTextReference(IText text)
        {
            foreach (IReferenceTextRun walkTextReference in text.WalkTextRuns<IReferenceTextRun>(null))
            {
                if (walkTextReference.TextReference is DimensionTextReferenceBase)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Counts reference runs of three kinds: embedded dimension, datum symbol and geometric
        /// tolerance. Returns true when there are more than one; for example one tolerance plus one
        /// datum symbol is composite, while one tolerance plus other reference kinds is not.
        /// </summary>
        public static bool IsCompositeNote(INote note)
        {
            IList<IReferenceTextRun> referenceTextRunList = new List<IReferenceTextRun>();

            foreach (IReferenceTextRun walkTextReference in note.NoteText.WalkTextRuns<IReferenceTextRun>(null))
            {
                ITextReference textRef = walkTextReference.TextReference;

                if (textRef is EmbeddedDimensionTextReference)
                {
                    referenceTextRunList.Add(walkTextReference);
                }
                else if (textRef is DatumSymbolTextReference)
                {
                    referenceTextRunList.Add(walkTextReference);
                }
                else if (textRef is GeometricToleranceTextReference)
                {
                    referenceTextRunList.Add(walkTextReference);
                }
            }

            if (referenceTextRunList.Count > 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds a GDT record from one geometric tolerance reference run, with an id from the
        /// caller. Each non-empty feature control frame fills the next frame slot: tolerance type,
        /// diameter or square modifier, the first tolerance converted to PMI units when it parses
        /// as a number, the raw second tolerance, modifiers and datum references.
        /// </summary>
        public static PmiAnnotation CreateGeometricTolerance(IReferenceTextRun referenceRun, Point3D textOrigin, int id,
            double unitScale, IPlane annPlane, AnnotationView annView, bool bCreateLeader)
        {
            // The reference is cast with as and used without a null check, so the run must refer
            // to a GeometricToleranceTextReference.
            GeometricToleranceTextReference textRef = referenceRun.TextReference as GeometricToleranceTextReference;
            INote parentNote = referenceRun.LocalText.ParentNote;
            string name = string.Empty;

            bool visible = false;

            Matrix matrix = Matrix.CreateTransformToFrame(annPlane.Origin, annPlane.DirX, annPlane.DirY);

            Point3D location = matrix.Inverse*textOrigin;
            double[] leaderpoint = {location.X*unitScale, location.Y*unitScale, location.Z*unitScale};
            Orientation anchorOrientation = Orientation.Normal;
            double horOffset = 0;
            double depth = 0;
            AnchorPosition anchorPosition = AnchorPosition.MiddleUpper;
            FrameType frameType = FrameType.None;

            PmiAnnotation annotation = PmiAnnotation.CreatePmiAnnotation(id, unitScale, name, AnnotationType.GDT,
                visible,
                leaderpoint, anchorOrientation, horOffset, depth*unitScale, anchorPosition, frameType);

            PmiAnnotationGDT pmiAnnGdt = annotation as PmiAnnotationGDT;

            IGeometricTolerancePresentation gtolPresentation = textRef.Reference as IGeometricTolerancePresentation;
            pmiAnnGdt.IsComposite = gtolPresentation.CompositeFrame;

            // frameIndex advances only for non-empty frames, so frame slots stay contiguous; the
            // record must already hold slots in FeatureControlFrames, TangentPlane, FreeState and
            // MaterialCondition for each index used.
            int frameIndex = 0;
            foreach (FeatureControlFrame fcf in gtolPresentation)
            {
                if (!fcf.IsEmpty)
                {
                    ToleranceType type = ConvertGeometricCharacteristicSymbol(fcf.Symbol);

                    pmiAnnGdt.FeatureControlFrames[frameIndex].ToleranceType = type;

                    // The spherical form, "S" followed by the diameter sign, is tested first
                    // because it also contains the plain diameter sign and would otherwise match
                    // the second branch.
                    if (fcf.Tolerances[0].Contains("S" +
                                                   GDTSymbolUnicodeHelper.GetGDTString(
                                                       GDTSymbolUnicode.DIAMETER)))
                    {
                        pmiAnnGdt.FeatureControlFrames[frameIndex].DiameterModifier = ToleranceValueType.SphericalSymbol;
                    }
                    else if (fcf.Tolerances[0].Contains(GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.DIAMETER)))
                    {
                        pmiAnnGdt.FeatureControlFrames[frameIndex].DiameterModifier = ToleranceValueType.FirstValue;
                    }
                    else if (fcf.Tolerances[0].Contains(GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.SQUARE)))
                    {
                        pmiAnnGdt.FeatureControlFrames[frameIndex].DiameterModifier = ToleranceValueType.SquareSymbol;
                    }


                    // Unit factors come from the parent note's document; this lookup repeats for
                    // every frame.
                    IUnits docUnits = DocumentUnitHelper.GetUnits(parentNote);
                    double value = 0;

                    // A numeric tolerance is divided by LengthFactor and multiplied by unitScale,
                    // then written with the invariant culture; for example 3 with LengthFactor 2
                    // and unitScale 4 becomes "6".
                    if (ExtractValue(fcf.Tolerances[0], out value))
                    {
                        value /= docUnits.LengthFactor;
                        pmiAnnGdt.FeatureControlFrames[frameIndex].Tolerance1 =
                            Convert.ToString(unitScale*value, CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        // A tolerance that does not parse, such as one with a symbol in it, is
                        // copied as its original text with no scaling.
                        pmiAnnGdt.FeatureControlFrames[frameIndex].Tolerance1 = fcf.Tolerances[0];
                    }

                    // The second tolerance is always copied as raw text.
                    pmiAnnGdt.FeatureControlFrames[frameIndex].Tolerance2 = fcf.Tolerances[1];

                    // Modifiers are found by searching the first tolerance string for each
                    // symbol's text, not from structured data.
                    if (fcf.Tolerances[0].Contains(GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.TANGENT_PLANE)))
                    {
                        pmiAnnGdt.TangentPlane[frameIndex] = ToleranceModifier.TangentPlane;
                    }

                    if (fcf.Tolerances[0].Contains(GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.FREE_STATE)))
                    {
                        pmiAnnGdt.FreeState[frameIndex] = ToleranceModifier.FreeState;
                    }

                    // Material-condition checks run in order and later matches overwrite earlier
                    // ones, so regardless-of-size wins over least, and least wins over maximum
                    // material condition.
                    if (fcf.Tolerances[0]
                        .Contains(
                            GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.AT_MAXIMUM_MATERIAL_CONDITION)))
                    {
                        pmiAnnGdt.MaterialCondition[frameIndex] = ToleranceModifier.MMC;
                    }

                    if (fcf.Tolerances[0].Contains(GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.AT_LEAST_MATERIAL_CONDITION)))
                    {
                        pmiAnnGdt.MaterialCondition[frameIndex] = ToleranceModifier.LMC;
                    }

                    if (fcf.Tolerances[0].Contains(GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.REGARDLESS_OF_FEATURE_SIZE)))
                    {
                        pmiAnnGdt.MaterialCondition[frameIndex] = ToleranceModifier.RMS;
                    }

                    // Each datum string of the frame becomes one datum reference, in the frame's
                    // order.
                    foreach (string dat in fcf.Datums)
                    {
                        pmiAnnGdt.FeatureControlFrames[frameIndex].DatumReferenceList.Add(new DatumReference(dat));
                    }

                    frameIndex++;
                }
            }

            if (bCreateLeader)
            {
                AddAnnotationLeaders(pmiAnnGdt, parentNote.GetChildren<ILeader>(), annPlane);

                foreach (string s in CreatePmiEntitiesIdsList(parentNote))
                {
                    annotation.EntitiesIds.Add(s);
                }
            }

            PmiPolylineList pmiPlList = CreatePolylineListForGDTAndDatumSymbolReference(referenceRun, textOrigin,
                annPlane, unitScale, bCreateLeader);
            if (pmiPlList != null)
            {
                annotation.AddPolylineList(pmiPlList);
            }

            // The font name comes from the whole-text font properties of the run's local text.
            annotation.FontName = referenceRun.LocalText.WholeTextIFontProperties.FontName;
            annotation.AnnotationPlane = annView;
            annotation.IsValid = true;
            annView.Add(annotation);
            return annotation;
        }

        /// <summary>
        /// Builds a GDT record from a whole note, with start and end texts around its first feature
        /// control frame reference and the same per-frame rules as the reference-run overload. The
        /// note must contain a GeometricToleranceTextReference, since the result is used without a
        /// null check.
        /// </summary>
        public static PmiAnnotation CreateGeometricTolerance(INote gtolNote, double unitScale, IPlane annPlane,
            AnnotationView annView)
        {
            // Implicit notes export under their original note's id.
            int id = gtolNote.IsImplicit
                ? ((gtolNote as IImplicitNote).OriginalNote).Id.Value
                : gtolNote.Id.Value;

            string name = string.Empty;

            // gtol symbol cannot have separate visibility control. Hence, sticking to the visibility of parent
            // object
            bool visible = !AppearanceHelper.IsVisible(gtolNote);

            Matrix matrix = Matrix.CreateTransformToFrame(annPlane.Origin, annPlane.DirX, annPlane.DirY);
            Point3D location = matrix.Inverse*gtolNote.Frame.Origin;
            double offset = 0;
            // The anchor moves down by the note height in plane-local Y before scaling.
            double height = -gtolNote.Height;
            Vector offsetVector = new Vector(offset, height, 0);
            location += offsetVector;

            double[] leaderpoint = {location.X*unitScale, location.Y*unitScale, location.Z*unitScale};
            Orientation anchorOrientation = Orientation.Normal;
            double horOffset = 0;
            double depth = 0;
            AnchorPosition anchorPosition = AnchorPosition.MiddleUpper;
            FrameType frameType = FrameType.None;

            PmiAnnotation pmiGtol = PmiAnnotation.CreatePmiAnnotation(id, unitScale, name, AnnotationType.GDT, visible,
                leaderpoint, anchorOrientation, horOffset, depth*unitScale, anchorPosition, frameType);

            PmiAnnotationGDT pmiAnnGdt = pmiGtol as PmiAnnotationGDT;
            string textToInsertAtStart;
            string textToInsertAtEnd;
            GeometricToleranceTextReference firstFCFTextReference = null;
            // Start text is what comes before the first geometric tolerance reference; end text is
            // what follows it, up to the next reference.
            GetStartAndEndTexts(gtolNote.NoteText, out textToInsertAtStart,
                out textToInsertAtEnd, out firstFCFTextReference);
            pmiGtol.TextToInsertAtStart = textToInsertAtStart;
            pmiGtol.TextToInsertAtEnd = textToInsertAtEnd;

            IGeometricTolerancePresentation gtolPresentation = firstFCFTextReference.Reference as IGeometricTolerancePresentation;
            pmiAnnGdt.IsComposite = gtolPresentation.CompositeFrame;

            // Only non-empty frames take a slot, so the slot index counts non-empty frames seen so
            // far.
            int frameIndex = 0;
            foreach (FeatureControlFrame fcf in gtolPresentation)
            {
                if (!fcf.IsEmpty)
                {
                    ToleranceType type = ConvertGeometricCharacteristicSymbol(fcf.Symbol);

                    pmiAnnGdt.FeatureControlFrames[frameIndex].ToleranceType = type;

                    if (fcf.Tolerances[0].Contains("S" +
                                                   GDTSymbolUnicodeHelper.GetGDTString(
                                                       GDTSymbolUnicode.DIAMETER)))
                    {
                        pmiAnnGdt.FeatureControlFrames[frameIndex].DiameterModifier = ToleranceValueType.SphericalSymbol;
                    }
                    else if (fcf.Tolerances[0].Contains(GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.DIAMETER)))
                    {
                        pmiAnnGdt.FeatureControlFrames[frameIndex].DiameterModifier = ToleranceValueType.FirstValue;
                    }
                    else if (fcf.Tolerances[0].Contains(GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.SQUARE)))
                    {
                        pmiAnnGdt.FeatureControlFrames[frameIndex].DiameterModifier = ToleranceValueType.SquareSymbol;
                    }

                    // Unit factors here come from the note's own document, with the same
                    // divide-then-scale conversion as the reference-run overload.
                    IUnits docUnits = DocumentUnitHelper.GetUnits(gtolNote);
                    double value = 0;

                    if (ExtractValue(fcf.Tolerances[0], out value))
                    {
                        value /= docUnits.LengthFactor;
                        pmiAnnGdt.FeatureControlFrames[frameIndex].Tolerance1 =
                            Convert.ToString(unitScale*value, CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        pmiAnnGdt.FeatureControlFrames[frameIndex].Tolerance1 = fcf.Tolerances[0];
                    }

                    pmiAnnGdt.FeatureControlFrames[frameIndex].Tolerance2 = fcf.Tolerances[1];

                    if (fcf.Tolerances[0].Contains(GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.TANGENT_PLANE)))
                    {
                        pmiAnnGdt.TangentPlane[frameIndex] = ToleranceModifier.TangentPlane;
                    }

                    if (fcf.Tolerances[0].Contains(GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.FREE_STATE)))
                    {
                        pmiAnnGdt.FreeState[frameIndex] = ToleranceModifier.FreeState;
                    }

                    // As above, a later material-condition match overwrites an earlier one.
                    if (fcf.Tolerances[0]
                        .Contains(
                            GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.AT_MAXIMUM_MATERIAL_CONDITION)))
                    {
                        pmiAnnGdt.MaterialCondition[frameIndex] = ToleranceModifier.MMC;
                    }

                    if (fcf.Tolerances[0].Contains(GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.AT_LEAST_MATERIAL_CONDITION)))
                    {
                        pmiAnnGdt.MaterialCondition[frameIndex] = ToleranceModifier.LMC;
                    }

                    if (fcf.Tolerances[0].Contains(GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.REGARDLESS_OF_FEATURE_SIZE)))
                    {
                        pmiAnnGdt.MaterialCondition[frameIndex] = ToleranceModifier.RMS;
                    }

                    foreach (string dat in fcf.Datums)
                    {
                        pmiAnnGdt.FeatureControlFrames[frameIndex].DatumReferenceList.Add(new DatumReference(dat));
                    }

                    frameIndex++;
                }
            }

            // Leaders are added for every note-based tolerance; this overload has no flag to skip
            // them.
            AddAnnotationLeaders(pmiAnnGdt, gtolNote.GetChildren<ILeader>(), annPlane);

            foreach (string s in CreatePmiEntitiesIdsList(gtolNote))
            {
                pmiGtol.EntitiesIds.Add(s);
            }

            PmiPolylineList pmiPlList = CreatePolylineListForGDTAndDatumSymbol(gtolNote, annPlane, unitScale);
            if (pmiPlList != null)
            {
                pmiGtol.AddPolylineList(pmiPlList);
            }

            // Font name comes from the note text's whole-text properties.
            pmiGtol.FontName = gtolNote.NoteText.WholeTextIFontProperties.FontName;
            pmiGtol.AnnotationPlane = annView;
            pmiGtol.IsValid = true;
            annView.Add(pmiGtol);
            return pmiGtol;
        }

        //Function that scales a given tolerance value. This is used to scale tolerance values in the 
        //ModelBasedDefinition file to the correct PMI unit scale 
        private static bool ScaleToleranceValue(string toleranceValueStr, double unitScale, out string scaledToleranceValueStr)
        {
            // Starts empty; if a conversion fails, the partly built string is left in place and
            // false is returned, and callers then leave Tolerance1 unset.
            scaledToleranceValueStr = string.Empty;

            // Copies the text and replaces each number with its value times unitScale, keeping
            // everything between the numbers; for example "2.5 M" with scale 10 becomes "25 M".
            int startIndex = 0;
            // The pattern matches an optional minus sign, digits and an optional fraction, so ".5"
            // matches only "5" and "1e3" matches "1" and "3" separately.
            foreach (Match match in Regex.Matches(toleranceValueStr, @"(-?\d+)(\.\d+)?"))
            {
                double value = 0;
                try
                {
                    // Numbers are parsed and written with the invariant culture, so a comma
                    // decimal separator splits into two matches.
                    value = Convert.ToDouble(match.Value, CultureInfo.InvariantCulture);
                }
                catch(Exception e)
                {
                    Trace.WriteLine(e.Message);
                    return false;
                }
                // Appends the unmatched text between the end of the previous match and the start
                // of this one.
                scaledToleranceValueStr += toleranceValueStr.Substring(startIndex, match.Index - startIndex);
                scaledToleranceValueStr += Convert.ToString(value * unitScale, CultureInfo.InvariantCulture);
                startIndex = match.Index + match.Length;
            }
            // Appends any text after the last number; when there are no matches, this copies the
            // whole input.
            if (startIndex < toleranceValueStr.Length)
            {
                scaledToleranceValueStr += toleranceValueStr.Substring(startIndex, toleranceValueStr.Length - startIndex);
            }
            return true;
        }

        /// <summary>
        /// Builds one GDT record for each feature-relating tolerance zone framework handle of the
        /// symbol, all sharing the symbol's tolerance type, anchor and datum labels. Ids come from
        /// nextId, which is advanced once per record, so the caller's counter moves past them.
        /// These records get entity ids but no leaders or polylines.
        /// </summary>
        public static IList<PmiAnnotation> CreateGeometricToleranceForFeatureRelatingToleranceZoneFramework(
            IFeatureControlFrameSymbol fcfSymbol, double pmiUnitScale, double unitScale, IPlane annPlane, AnnotationView annView, ref int nextId)
        {
            string name = fcfSymbol.FeatureControlFrame.Name;

            // Visible is fixed to false for these per-framework records.
            bool visible = false;

            Matrix matrix = Matrix.CreateTransformToFrame(annPlane.Origin, annPlane.DirX, annPlane.DirY);
            Point3D location = matrix.Inverse * fcfSymbol.Frame.Origin;
            double offset = 0;
            double height = -fcfSymbol.Height;
            Vector offsetVector = new Vector(offset, height, 0);
            location += offsetVector;

            double[] leaderpoint = { location.X * unitScale, location.Y * unitScale, location.Z * unitScale };
            
            Orientation anchorOrientation = Orientation.Normal;
            double horOffset = 0;
            double depth = 0;
            AnchorPosition anchorPosition = AnchorPosition.MiddleUpper;
            FrameType frameType = FrameType.None;

            // The tolerance type is converted once and reused for every framework record.
            ToleranceType tolType = ConvertGeometricCharacteristicSymbol(fcfSymbol.FeatureControlFrame.GeometricCharacteristicSymbol);
            
            string primaryFrameRef = string.Empty;
            string secondaryFrameRef = string.Empty;
            string tertiaryFrameRef = string.Empty;

            // Datum labels are grouped by position in the datum system; several handles at one
            // position are joined into one string, and positions other than 0, 1 and 2 are
            // ignored.
            foreach (IDatumFeatureWithModifierHandle child in fcfSymbol.GetChildren<IDatumFeatureWithModifierHandle>())
            {
                if (child.IndexInDatumSystem == 0)
                {
                    primaryFrameRef += child.Text.SimpleString;
                }
                else if (child.IndexInDatumSystem == 1)
                {
                    secondaryFrameRef += child.Text.SimpleString;
                }
                else if (child.IndexInDatumSystem == 2)
                {
                    tertiaryFrameRef += child.Text.SimpleString;
                }
            }

            IList<PmiAnnotation> pmiAnnotations = new List<PmiAnnotation>();
            // Each handle gives its own record, with its own tolerance value, modifiers and
            // repeated-datum count.
            foreach (IFeatureRelatingToleranceZoneFrameworkHandle frtzfHandle in fcfSymbol.GetChildren<IFeatureRelatingToleranceZoneFrameworkHandle>())
            {
                PmiAnnotation annotation = PmiAnnotation.CreatePmiAnnotation(nextId++, unitScale, name,
                    AnnotationType.GDT, visible, leaderpoint, anchorOrientation, horOffset, depth * unitScale, anchorPosition, frameType);

                PmiAnnotationGDT pmiAnnGdt = annotation as PmiAnnotationGDT;
                
                // Every record uses only the first frame slot.
                int frameIndex = 0;
                
                pmiAnnGdt.FeatureControlFrames[frameIndex].ToleranceType = tolType;

                IToleranceValue tolValue = frtzfHandle.ToleranceValue;

                // A cylindrical tolerance zone, meaning NonCylindricalToleranceZone is false, is
                // marked with the diameter modifier.
                if (!tolValue.NonCylindricalToleranceZone)
                {
                    pmiAnnGdt.FeatureControlFrames[frameIndex].DiameterModifier = ToleranceValueType.FirstValue;
                }

                string scaledValueStr;
                // Numbers in the handle text are scaled by pmiUnitScale, not unitScale; on failure
                // Tolerance1 stays unset.
                if (ScaleToleranceValue(frtzfHandle.Text.SimpleString, pmiUnitScale, out scaledValueStr))
                {
                    pmiAnnGdt.FeatureControlFrames[frameIndex].Tolerance1 = scaledValueStr;
                }
                
                if (tolValue.TangentPlane)
                {
                    pmiAnnGdt.TangentPlane[frameIndex] = ToleranceModifier.TangentPlane;
                }

                if (tolValue.FreeState)
                {
                    pmiAnnGdt.FreeState[frameIndex] = ToleranceModifier.FreeState;
                }

                // Only one material-condition value is possible here, so at most one of these
                // three branches applies.
                if (tolValue.Modifier == MaterialConditionModifier.Maximum)
                {
                    pmiAnnGdt.MaterialCondition[frameIndex] = ToleranceModifier.MMC;
                }

                if (tolValue.Modifier == MaterialConditionModifier.Least)
                {
                    pmiAnnGdt.MaterialCondition[frameIndex] = ToleranceModifier.LMC;
                }

                if (tolValue.Modifier == MaterialConditionModifier.RegardlessOfSize)
                {
                    pmiAnnGdt.MaterialCondition[frameIndex] = ToleranceModifier.RMS;
                }

                // The projected zone height is copied without any scaling.
                if (tolValue.MinimumProjectedToleranceZoneHeight.HasValue)
                {
                    pmiAnnGdt.ProjectedToleranceLength = tolValue.MinimumProjectedToleranceZoneHeight.Value;
                }

                // RepeatedDatumReferences says how many of the three datum positions this record
                // keeps; the rest get empty references. For example a count of 1 with labels A, B,
                // C gives "A", "", "".
                int repdCount = frtzfHandle.FeatureRelatingToleranceZoneFramework.RepeatedDatumReferences;

                // Exactly three datum references are added per record, empty labels included.
                foreach (string dat in Walk.Over(primaryFrameRef, secondaryFrameRef, tertiaryFrameRef))
                {
                    if (repdCount > 0)
                    {
                        pmiAnnGdt.FeatureControlFrames[frameIndex].DatumReferenceList.Add(new DatumReference(dat));
                        repdCount--;
                    }
                    else
                    {
                        pmiAnnGdt.FeatureControlFrames[frameIndex].DatumReferenceList.Add(new DatumReference(string.Empty));
                    }
                }

                // The same nominal-face id list is added to every framework record of this symbol.
                foreach (string s in CreatePmiEntitiesIdsList(fcfSymbol.FeatureControlFrame))
                {
                    annotation.EntitiesIds.Add(s);
                }

                annotation.FontName = fcfSymbol.TextProperties.FontName;
                annotation.AnnotationPlane = annView;
                annotation.IsValid = true;
                annView.Add(annotation);

                pmiAnnotations.Add(annotation);
            }

            return pmiAnnotations;
        }

        /// <summary>
        /// Builds one GDT record from a semantic feature control frame symbol: tolerance type,
        /// cylindrical-zone diameter modifier, scaled tolerance text, modifiers, all-around flag,
        /// projected zone height, three datum references, leaders, pattern or entity ids, and drawn
        /// polylines.
        /// </summary>
        public static PmiAnnotation CreateGeometricTolerance(IFeatureControlFrameSymbol fcfSymbol, double pmiUnitScale, double unitScale, IPlane annPlane,
            AnnotationView annView, IDictionary<IPattern, Pmi.Pattern> pattern2PmiPattern)
        {
            int id = fcfSymbol.Id.Value;
            string name = fcfSymbol.FeatureControlFrame.Name;

            // FCF symbol cannot have separate visibility control. Hence, sticking to the visibility of parent
            // object
            bool visible = !AppearanceHelper.IsVisible(fcfSymbol);

            Matrix matrix = Matrix.CreateTransformToFrame(annPlane.Origin, annPlane.DirX, annPlane.DirY);
            Point3D location = matrix.Inverse * fcfSymbol.Frame.Origin;
            double offset = 0;
            double height = -fcfSymbol.Height;
            Vector offsetVector = new Vector(offset, height, 0);
            location += offsetVector;

            double[] leaderpoint = { location.X * unitScale, location.Y * unitScale, location.Z * unitScale };
            Orientation anchorOrientation = Orientation.Normal;
            double horOffset = 0;
            double depth = 0;
            AnchorPosition anchorPosition = AnchorPosition.MiddleUpper;
            FrameType frameType = FrameType.None;

            PmiAnnotation annotation = PmiAnnotation.CreatePmiAnnotation(id, unitScale, name, AnnotationType.GDT,
                visible, leaderpoint, anchorOrientation, horOffset, depth * unitScale, anchorPosition, frameType);

            PmiAnnotationGDT pmiAnnGdt = annotation as PmiAnnotationGDT;

            int frameIndex = 0;
            ToleranceType type = ConvertGeometricCharacteristicSymbol(fcfSymbol.FeatureControlFrame.GeometricCharacteristicSymbol);

            pmiAnnGdt.FeatureControlFrames[frameIndex].ToleranceType = type;

            // A cylindrical tolerance zone is exported as the diameter modifier on the first
            // value.
            if (!fcfSymbol.FeatureControlFrame.ToleranceValue.NonCylindricalToleranceZone)
            { 
                pmiAnnGdt.FeatureControlFrames[frameIndex].DiameterModifier = ToleranceValueType.FirstValue;
            }

            string scaledValueStr;
            // The tolerance text is taken from the first tolerance value handle child, and its
            // numbers are scaled by pmiUnitScale.
            if (ScaleToleranceValue(fcfSymbol.GetChildren<IToleranceValueHandle>().GetFirstMember().Text.SimpleString, pmiUnitScale, out scaledValueStr))
            {
                pmiAnnGdt.FeatureControlFrames[frameIndex].Tolerance1 = scaledValueStr;
            }

            if (fcfSymbol.FeatureControlFrame.ToleranceValue.TangentPlane)
            {
                pmiAnnGdt.TangentPlane[frameIndex] = ToleranceModifier.TangentPlane;
            }

            if (fcfSymbol.FeatureControlFrame.ToleranceValue.FreeState)
            {
                pmiAnnGdt.FreeState[frameIndex] = ToleranceModifier.FreeState;
            }

            if (fcfSymbol.FeatureControlFrame.ToleranceValue.Modifier == MaterialConditionModifier.Maximum)
            {
                pmiAnnGdt.MaterialCondition[frameIndex] = ToleranceModifier.MMC;
            }

            if (fcfSymbol.FeatureControlFrame.ToleranceValue.Modifier == MaterialConditionModifier.Least)
            {
                pmiAnnGdt.MaterialCondition[frameIndex] = ToleranceModifier.LMC;
            }

            if (fcfSymbol.FeatureControlFrame.ToleranceValue.Modifier == MaterialConditionModifier.RegardlessOfSize)
            {
                pmiAnnGdt.MaterialCondition[frameIndex] = ToleranceModifier.RMS;
            }

            // AllAround is set only in this overload.
            pmiAnnGdt.AllAround = fcfSymbol.FeatureControlFrame.AllAround;

            // The projected tolerance zone height is copied unscaled.
            if (fcfSymbol.FeatureControlFrame.ToleranceValue.MinimumProjectedToleranceZoneHeight.HasValue)
            {
                pmiAnnGdt.ProjectedToleranceLength = fcfSymbol.FeatureControlFrame.ToleranceValue.MinimumProjectedToleranceZoneHeight.Value;
            }

            string primaryFrameRef = string.Empty;
            string secondaryFrameRef = string.Empty;
            string tertiaryFrameRef = string.Empty;

            foreach (IDatumFeatureWithModifierHandle child in fcfSymbol.GetChildren<IDatumFeatureWithModifierHandle>())
            {
                if (child.IndexInDatumSystem == 0)
                {
                    primaryFrameRef += child.Text.SimpleString;
                }
                else if (child.IndexInDatumSystem == 1)
                {
                    secondaryFrameRef += child.Text.SimpleString;
                }
                else if (child.IndexInDatumSystem == 2)
                {
                    tertiaryFrameRef += child.Text.SimpleString;
                }
            }

            // Always adds three datum references in primary, secondary, tertiary order, with empty
            // labels for unused positions.
            foreach (string dat in Walk.Over(primaryFrameRef, secondaryFrameRef, tertiaryFrameRef))
            {
                pmiAnnGdt.FeatureControlFrames[frameIndex].DatumReferenceList.Add(new DatumReference(dat));
            }

            AddAnnotationLeaders(pmiAnnGdt, fcfSymbol.GetChildren<ILeader>(), annPlane);

            // A frame tied to a pattern gets the PMI pattern already built for it, or nothing if
            // the dictionary has no entry; only frames without a pattern get face entity ids.
            IPattern pattern = null;
            if (fcfSymbol.FeatureControlFrame.TryGetPattern(out pattern))
            {
                Pmi.Pattern pmiPattern = null;
                if (pattern2PmiPattern.TryGetValue(pattern, out pmiPattern))
                {
                    annotation.Pattern = pmiPattern;
                }
            }
            else
            {
                foreach (string s in CreatePmiEntitiesIdsList(fcfSymbol.FeatureControlFrame))
                {
                    annotation.EntitiesIds.Add(s);
                }
            }

            // Polylines are the leaders plus the presentation's own symbol lines, already in model
            // space.
            PmiPolylineList pmiPlList = CreatePolylineListForSemanticGDT(fcfSymbol, annPlane, unitScale);
            if (pmiPlList != null)
            {
                annotation.AddPolylineList(pmiPlList);
            }

            annotation.FontName = fcfSymbol.TextProperties.FontName;
            annotation.AnnotationPlane = annView;
            annotation.IsValid = true;
            annView.Add(annotation);
            return annotation;
        }


        /// <summary>
        /// Parses with the current culture and returns true on success; when double.TryParse fails,
        /// the result and value come from TryGetHelper.Failed.
        /// </summary>
        private static bool ExtractValue(string strValue, out double value)
        {
            return double.TryParse(strValue, out value) || TryGetHelper.Failed(out value);
        }

        /// <summary>
        /// Maps each geometric characteristic symbol to the PMI tolerance type; symbols not listed
        /// fall back to Position.
        /// </summary>
        private static ToleranceType ConvertGeometricCharacteristicSymbol(
            GeometricCharacteristicSymbol geometricCharacteristicSymbol)
        {
            ToleranceType type = ToleranceType.Position;
            switch (geometricCharacteristicSymbol)
            {
                case GeometricCharacteristicSymbol.STRAIGHTNESS:
                    type = ToleranceType.Straightness;
                    break;
                case GeometricCharacteristicSymbol.FLATNESS:
                    type = ToleranceType.Flatness;
                    break;
                case GeometricCharacteristicSymbol.CIRCULARITY:
                    type = ToleranceType.Circularity;
                    break;
                case GeometricCharacteristicSymbol.CYLINDRICITY:
                    type = ToleranceType.Cylindricity;
                    break;
                case GeometricCharacteristicSymbol.PROFILE_OF_A_SURFACE:
                    type = ToleranceType.ProfileOfAnySurface;
                    break;
                case GeometricCharacteristicSymbol.PROFILE_OF_A_LINE:
                    type = ToleranceType.ProfileOfAnyLine;
                    break;
                case GeometricCharacteristicSymbol.ANGULARITY:
                    type = ToleranceType.Angularity;
                    break;
                case GeometricCharacteristicSymbol.PERPENDICULARITY:
                    type = ToleranceType.Perpendicularity;
                    break;
                case GeometricCharacteristicSymbol.PARALLELISM:
                    type = ToleranceType.Parallelism;
                    break;
                case GeometricCharacteristicSymbol.POSITION:
                    type = ToleranceType.Position;
                    break;
                case GeometricCharacteristicSymbol.CONCENTRICITY:
                    type = ToleranceType.Concentricity;
                    break;
                case GeometricCharacteristicSymbol.SYMMETRY:
                    type = ToleranceType.Symmetry;
                    break;
                case GeometricCharacteristicSymbol.CIRCULAR_RUNOUT:
                    type = ToleranceType.RunOut;
                    break;
                case GeometricCharacteristicSymbol.TOTAL_RUNOUT:
                    type = ToleranceType.TotalRunOut;
                    break;
            }

            return type;
        }


        /// <summary>
        ///     Get the text before the text reference (if exists)
        ///     and text after the text reference
        /// </summary>
        private static void GetStartAndEndTexts<T>(IText text, out string startText, out string endText,
            out T textReference)
            where T : class, ITextReference
        {
            // Example: for a note reading "2X", reference, "THRU", startText is the RTF of "2X"
            // and endText the RTF of "THRU". When nothing precedes the match, startText becomes
            // null, because GetRTFString returns null for an empty list.
            startText = endText = string.Empty;
            textReference = null;

            IList<ITextRun> textRuns = new List<ITextRun>();
            // Set when a second reference run is met after the match; it ends both the run loop
            // and the paragraph loop.
            bool endTextReached = false;
            foreach (var paragraph in text.Paragraphs)
            {
                var runs = paragraph.Runs;
                foreach (var run in paragraph.Runs)
                {
                    // A reference run is also a regular run, so the reference test has to come
                    // before the plain regular-run test.
                    ILineBreakTextRun lineBreak = run as ILineBreakTextRun;
                    IRegularTextRun regularRun = run as IRegularTextRun;
                    IReferenceTextRun referenceRun = regularRun as IReferenceTextRun;

                    if (referenceRun != null)
                    {
                        if (textReference == null)
                        {
                            // The first reference of type T ends the start text; the runs gathered
                            // so far become the start RTF and the buffer restarts for the end
                            // text.
                            if (referenceRun.TextReference is T)
                            {
                                startText = GetRTFString(textRuns);
                                textReference = referenceRun.TextReference as T;
                                textRuns.Clear();
                            }
                            else if (referenceRun.TextReference is PatternCountTextReference)
                            {
                                textRuns.Add(referenceRun);
                            }
                            else
                            {
                                // Any other reference before the match discards the runs gathered
                                // so far, so the start text covers only what follows the last
                                // unrelated reference.
                                textRuns.Clear();
                            }
                        }
                        else
                        {
                            // Any reference after the match, of any kind, ends the end text.
                            endTextReached = true;
                            break; // get all the textRuns then return
                        }
                    }
                    else if (regularRun != null)
                    {
                        textRuns.Add(regularRun);
                    }
                    else if (lineBreak != null && lineBreak.Permanent == true)
                    {
                        textRuns.Add(lineBreak);
                    }
                }

                if (endTextReached)
                {
                    break;
                }
            }

            // endText is set only when runs remain; if no T reference was found, this is the text
            // after the last discarding reference.
            if (!CollectionHelper.IsEmpty(textRuns))
            {
                endText = GetRTFString(textRuns);
                textRuns.Clear();
            }
        }


        /// <summary>
        /// Adds border outlines for a text and, through recursion, for every referenced text
        /// embedded in it. All points are in the same space as textOrigin, which callers map to
        /// model space afterwards. A text with a border colour gets a closed rectangle; otherwise a
        /// flag-note frame contributes its polylines.
        /// </summary>
        private static void GetBordersOfText(IText text, Point3D textOrigin, double unitScale, IList<Point3D[]> borders)
        {
            if (borders != null)
            {
                if (text.Properties.BorderLineColor.HasValue)
                {
                    // Closed rectangle from the origin corner; for example origin (1, 2, 0), width
                    // 4 and height 1 give (1,2), (5,2), (5,3), (1,3) and back to (1,2).
                    var border = new[]
                    {
                        new Point3D(textOrigin.X, textOrigin.Y, textOrigin.Z),
                        new Point3D(textOrigin.X + text.Width, textOrigin.Y, textOrigin.Z),
                        new Point3D(textOrigin.X + text.Width, textOrigin.Y + text.Height, textOrigin.Z),
                        new Point3D(textOrigin.X, textOrigin.Y + text.Height, textOrigin.Z),
                        new Point3D(textOrigin.X, textOrigin.Y, textOrigin.Z)
                    };
                    borders.Add(border);
                }
                else if (text.Properties.Flagnote != null && text.Properties.Flagnote.Polylines.Count > 0)
                {
                    // Flag-note polylines are stored relative to the text origin, so each point is
                    // shifted by textOrigin.
                    foreach (var polylineInModelCoord in text.Properties.Flagnote.Polylines)
                    {
                        Point3D[] polyline = new Point3D[polylineInModelCoord.Length];
                        for (int i = 0; i < polylineInModelCoord.Length; i++)
                            polyline[i] = new Point3D(textOrigin.X + polylineInModelCoord[i].X, textOrigin.Y + polylineInModelCoord[i].Y, textOrigin.Z + polylineInModelCoord[i].Z);
                        borders.Add(polyline);
                    }
                }
            }

            // get embedded dimension/datum symbols
            foreach (ITextParagraph paragraph in text.Paragraphs)
            {
                // Paragraph origins are relative to the text origin, and run origins are relative
                // to the paragraph origin.
                var paragraphOrigin = new Point3D(textOrigin.X + paragraph.Origin.X,
                    textOrigin.Y + paragraph.Origin.Y, textOrigin.Z + paragraph.Origin.Z);
                var runList = paragraph.Runs;
                var point = Point3D.Origin;
                foreach (IParagraphLine paragraphLine in paragraph.Lines)
                {
                    // FirstRunInLine and LastRunInLine are both inclusive indexes into the
                    // paragraph's run list.
                    for (int i = paragraphLine.FirstRunInLine; i <= paragraphLine.LastRunInLine; i++)
                    {
                        var regularRun = runList[i] as IRegularTextRun;
                        var referenceRun = regularRun as IReferenceTextRun;
                        if (referenceRun != null)
                        {
                            // The embedded text's origin is the run origin lowered by the run's
                            // LineGap; recursion adds to the same borders list, so nested borders
                            // come after their parent's.
                            point.X = paragraphOrigin.X + regularRun.Origin.X;
                            point.Y = paragraphOrigin.Y + regularRun.Origin.Y - regularRun.LineGap;
                            point.Z = paragraphOrigin.Z + regularRun.Origin.Z;

                            GetBordersOfText(referenceRun.LocalText, point, unitScale, borders);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Builds polylines for a reference run inside a note: the parent note's leaders when
        /// bCreateLeader is set, then the borders of the run's local text. It never returns null;
        /// with no content it returns an empty list.
        /// </summary>
        private static PmiPolylineList CreatePolylineListForGDTAndDatumSymbolReference(IReferenceTextRun referenceRun, Point3D textOrigin,
            IPlane annPlane, double unitScale, bool bCreateLeader)
        {
            INote parentNote = referenceRun.LocalText.ParentNote;

            PmiPolylineList pmiPl = null;
            if (bCreateLeader)
            {
                pmiPl = CreatePolylineListForLeaders(parentNote, annPlane, unitScale);
            }
            if (pmiPl == null)
            {
                pmiPl = new PmiPolylineList(0);
            }

            // Border points are in the parent note's own space; TransformToModel takes them to
            // model space before scaling.
            Matrix matrix = parentNote.TransformToModel;

            var text = referenceRun.LocalText;
            IList<Point3D[]> borders = new List<Point3D[]>();
            GetBordersOfText(text, textOrigin, unitScale, borders);
            foreach (var border in borders)
            {
                PmiPolyline pmiBorder = new PmiPolyline();
                foreach (var point in border)
                {
                    Point3D pt = matrix * point;
                    pmiBorder.Add(new double[] { pt.X * unitScale, pt.Y * unitScale, pt.Z * unitScale });
                }
                pmiPl.Add(pmiBorder);
            }

            return pmiPl;
        }

        /// <summary>
        /// Tessellates the symbol's trimmed curves at rough accuracy and, for a filled triangle,
        /// adds hatching lines so the fill is drawn as strokes.
        /// </summary>
        private static PmiPolylineList CreatePolylineListForDatumFeatureSymbol(IDatumFeatureSymbol dfSymbol,
            IPlane annPlane,
            double unitScale)
        {
            PmiPolylineList pmiPl = new PmiPolylineList(0);
            foreach (var trimmedCurve in dfSymbol.TrimmedCurves)
            {
                Point3D[] polyline = trimmedCurve.GetPolyline(PolylineAccuracy.Rough);
                AddPolyline(pmiPl, polyline, unitScale);
            }

            if (dfSymbol.FilledTriangle)
            {
                Point3D point = dfSymbol.Presentation.TriangleFanVertices.GetFirstMember();
                // The hatch frame sits at the first fan vertex with the symbol's own X and Y axes.
                Frame triangleFrame = new Frame(point, dfSymbol.Frame.DirX, dfSymbol.Frame.DirY);
                double angle = 0;
                // Hatch spacing is a quarter of the distance from the first to the last fan
                // vertex, so about four strokes cross the triangle.
                double spacing = Point3D.GetDistanceOfTwoPoints(point,
                    dfSymbol.Presentation.TriangleFanVertices.GetLastMember()) / 4;
                // The outline is the fan vertices followed by the first vertex again, which closes
                // the last edge for the scanline test.
                ICollection<Point3D> outline = CollectionHelper.Create(
                    Walk.Over(dfSymbol.Presentation.TriangleFanVertices, point));

                ICollection<Point3D[]> hatchPointsInPolyLines;
                // Hatch lines are added only when hatching succeeds and yields at least one line.
                if (TryGenerateHatching(triangleFrame, outline, angle, spacing,
                        out hatchPointsInPolyLines)
                    && !hatchPointsInPolyLines.IsEmpty())
                {
                    foreach (var hatchPolyLine in hatchPointsInPolyLines)
                    {
                        AddPolyline(pmiPl, hatchPolyLine, unitScale);
                    }
                }
            }

            return pmiPl;
        }

        /// <summary>
        /// Builds polylines for a note: its leaders, then the borders of the note text and its
        /// embedded references, taken from note space to model space and scaled. Never returns
        /// null.
        /// </summary>
        private static PmiPolylineList CreatePolylineListForGDTAndDatumSymbol(INote note, IPlane annPlane, double unitScale)
        {
            PmiPolylineList pmiPl = CreatePolylineListForLeaders(note, annPlane, unitScale);
            if (pmiPl == null)
            {
                pmiPl = new PmiPolylineList(0);
            }

            Matrix matrix = note.TransformToModel;

            // Borders start at the note text's own origin within note space.
            Point3D textOrigin = note.NoteText.Origin;

            var text = note.NoteText;
            IList<Point3D[]> borders = new List<Point3D[]>();
            GetBordersOfText(text, textOrigin, unitScale, borders);
            foreach (var border in borders)
            {
                PmiPolyline pmiBorder = new PmiPolyline();
                foreach (var point in border)
                {
                    Point3D pt = matrix * point;
                    pmiBorder.Add(new double[] { pt.X * unitScale, pt.Y * unitScale, pt.Z * unitScale });
                }
                pmiPl.Add(pmiBorder);
            }

            return pmiPl;
        }

        /// <summary>
        /// Combines the symbol's leader polylines with the presentation's line collections; those
        /// points are taken as model coordinates and scaled without removing duplicates.
        /// </summary>
        private static PmiPolylineList CreatePolylineListForSemanticGDT(IFeatureControlFrameSymbol fcfSymbol, IPlane annPlane,
            double unitScale)
        {
            PmiPolylineList pmiPl = CreatePolylineListForLeaders(fcfSymbol, annPlane, unitScale);
            if (pmiPl == null)
            {
                pmiPl = new PmiPolylineList(0);
            }

            foreach (var polylineCollection in fcfSymbol.Presentation.LinesCollection)
            {
                foreach (var polyline in polylineCollection)
                {
                    PmiPolyline pmiSymbolLine = new PmiPolyline();

                    foreach (var point in polyline)
                    {
                        pmiSymbolLine.Add(new double[] { point.X * unitScale, point.Y * unitScale, point.Z * unitScale });
                    }

                    pmiPl.Add(pmiSymbolLine);
                }
            }

            return pmiPl;
        }


        /// <summary>
        /// Builds the dimension's drawn geometry in model space: both extension lines, the rendered
        /// dimension curve chains, arrowheads and, for symmetric tolerances, a box around each
        /// note. It returns null when the graphics have no curve chains, and the extension lines
        /// gathered so far are then discarded.
        /// </summary>
        private static PmiPolylineList CreatePolylineListForDimension(IDimensionPresentation dimPresentation,
            double unitScale, IPlane annPlane)
        {
            PmiPolylineList pmiPl = new PmiPolylineList(0);

            // Graphics are looked up again here instead of reusing the presentation's
            // DimensionGraphics, and settings come from the graphics' parent.
            IDimensionGraphics dimGraphics = DimensionGraphics.GetDimensionGraphics(dimPresentation);
            IDetailSettings settings = DetailSettingsHelper.GetSettings(dimGraphics.Parent);
            double extensionLineGap = settings.ExtensionLineGap;

            Point3D[] ext1Polyline;
            if (dimGraphics.TryGetStartExtensionLine(out ext1Polyline))
            {
                PmiPolyline ext1Pl = new PmiPolyline();
                
                // The polyline starts with the gap-shifted point and then lists every original
                // point, so the first original point follows the shifted one.
                if (ext1Polyline.Length > 1)
                {
                    Direction ext1Dir = new Direction(ext1Polyline[1], ext1Polyline[0]);
                    Point3D point = ext1Polyline[0] + extensionLineGap*ext1Dir;
                    ext1Pl.Add(new double[] {point.X*unitScale, point.Y*unitScale, point.Z*unitScale});
                }
                foreach (var point in ext1Polyline)
                {
                    ext1Pl.Add(new double[] {point.X*unitScale, point.Y*unitScale, point.Z*unitScale});
                }

                pmiPl.Add(ext1Pl);
            }

            Point3D[] ext2Polyline;
            if (dimGraphics.TryGetEndExtensionLine(out ext2Polyline))
            {
                PmiPolyline ext2Pl = new PmiPolyline();

                if (ext2Polyline.Length > 1)
                {
                    Direction ext2Dir = new Direction(ext2Polyline[1], ext2Polyline[0]);
                    Point3D point = ext2Polyline[0] + extensionLineGap*ext2Dir;
                    ext2Pl.Add(new double[] {point.X*unitScale, point.Y*unitScale, point.Z*unitScale});
                }
                foreach (var point in ext2Polyline)
                {
                    ext2Pl.Add(new double[] {point.X*unitScale, point.Y*unitScale, point.Z*unitScale});
                }


                pmiPl.Add(ext2Pl);
            }

            // The null test is made on DimensionCurveChains, while the drawing below reads
            // RenderedDimensionCurveChains.
            if (dimGraphics.DimensionCurveChains == null)
            {
                return null;
            }

            foreach (var chain in dimGraphics.RenderedDimensionCurveChains.GetRendering(false))
            {
                foreach (var polyine in chain)
                {
                    // AddPolyline drops repeated points and skips chains with fewer than two
                    // distinct points.
                    AddPolyline(pmiPl, polyine, unitScale);
                }
            }


            // One default fill style from the settings is used for arrowheads whose index is above
            // 1.
            var fillStyle = (LeaderTerminatorFillStyle) settings.DefaultFillStyle;
            foreach (var arrow in dimGraphics.ArrowHeads)
            {
                var arrowPolylines = DrawArrowByFillStyleAndShape(arrow.Index, fillStyle, dimPresentation.Plane, arrow);
                foreach (var polyine in arrowPolylines)
                {
                    AddPolyline(pmiPl, polyine, unitScale);
                }
            }

            // Only symmetric tolerances get boxes; each note gives a closed four-corner loop from
            // its text corners mapped to model space.
            if (dimPresentation.Dimension.Tolerance.Type == DimensionToleranceType.Symmetric)
            {
                IList<Point3D[]> borders = new List<Point3D[]>();
                foreach (INote note in dimPresentation.Notes)
                {
                    var text = note.NoteText;
                    var matrix = note.TransformToModel;

                    Point3D[] border =
                    {
                        matrix*text.LeftBottomPoint,
                        matrix*text.LeftTopPoint,
                        matrix*text.RightTopPoint,
                        matrix*text.RightBottomPoint,
                        matrix*text.LeftBottomPoint
                    };
                    borders.Add(border);
                }
                foreach (var border in borders)
                {
                    PmiPolyline pmiBorder = new PmiPolyline();
                    foreach (var point in border)
                    {
                        pmiBorder.Add(new double[] { point.X * unitScale, point.Y * unitScale, point.Z * unitScale });
                    }
                    pmiPl.Add(pmiBorder);
                }
            }

            return pmiPl;
        }

        /// <summary>
        /// Arrowheads with index above 1 are drawn as plain arrows using the default fill style,
        /// with the cross-plane perpendicular as the width axis; index 0 and 1 use the arrow's own
        /// shape and fill.
        /// </summary>
        private static IList<Point3D[]> DrawArrowByFillStyleAndShape(int index,
            LeaderTerminatorFillStyle defaultFillStyle, IPlane plane, ArrowHeadDisplay arrow)
        {
            
            if (index > 1)
            {
                return DrawArrow(arrow.Position, arrow.Direction, Vector.Cross(arrow.Direction, plane.DirZ).Direction,
                    arrow.Length, arrow.Width, defaultFillStyle);
            }

            return DrawDimensionArrow(plane, arrow);
        }

        /// <summary>
        /// Draws an arrowhead by its shape. obliqueLineRatio is 1 and tempShift is zero, so sizes
        /// and positions pass through unchanged. None, Integral and any shape not listed give an
        /// empty list.
        /// </summary>
        private static IList<Point3D[]> DrawDimensionArrow(IPlane plane, ArrowHeadDisplay arrow)
        {
            const double obliqueLineRatio = 1;

            Vector tempShift = Vector.Zero;
            double length = arrow.Length;

            double width = arrow.Width;
            IList<Point3D[]> arrowDrawingPoints = new List<Point3D[]>();

            switch (arrow.Shape)
            {
                // A closed arrow uses the arrow's own fill style, so Solid adds hatching inside
                // the triangle.
                case LeaderTerminatorShape.ArrowClosed:
                    arrowDrawingPoints =
                        DrawArrow(arrow.Position + tempShift, arrow.Direction,
                            Vector.Cross(arrow.Direction, plane.DirZ).Direction, length*obliqueLineRatio,
                            width*obliqueLineRatio, arrow.FillStyle);
                    break;
                case LeaderTerminatorShape.Ball:
                    // A ball is a circle whose radius is the arrow length; only Solid fill adds
                    // hatching.
                    if (arrow.FillStyle == LeaderTerminatorFillStyle.Solid)
                    {
                        arrowDrawingPoints = DrawFilledCircle(length*obliqueLineRatio, arrow.Position, plane.DirZ);
                    }
                    else
                    {
                        arrowDrawingPoints = DrawCircle(length*obliqueLineRatio, arrow.Position, plane.DirZ);
                    }

                    break;
                case LeaderTerminatorShape.DatumTriangle:
                    // A datum triangle with a zero direction draws nothing; otherwise oblique
                    // lines are built with a normal taken from the arrow direction and the plane
                    // normal.
                    if (!arrow.Direction.IsZero)
                    {
                        Direction normalDir = GetNormalDirection(arrow.Direction.UnitVector, plane.DirZ);
                        arrowDrawingPoints = DrawObliqueLine(length * obliqueLineRatio, arrow.Position, arrow.Direction,
                            normalDir);
                    }

                    break;
                case LeaderTerminatorShape.None:
                    break;
                case LeaderTerminatorShape.Integral:
                    break;
            }

            return arrowDrawingPoints;
        }

        /// <summary>
        /// Combines an annotation's leader polylines with its symbol curves tessellated at medium
        /// accuracy; never returns null.
        /// </summary>
        private static PmiPolylineList CreatePolylineListForLeadersAndSymbol(IAnnotation annotation, ICollection<ITrimmedCurve> symbolCurves, IPlane annPlane,
            double unitScale)
        {
            PmiPolylineList pmiPl = CreatePolylineListForLeaders(annotation, annPlane, unitScale);
            if (pmiPl == null)
            {
                pmiPl = new PmiPolylineList(0);
            }

            foreach (ITrimmedCurve tCurve in symbolCurves)
            {
                Point3D[] pts = tCurve.GetPolyline(PolylineAccuracy.Medium);
                if (pts.Length == 0) continue;
                PmiPolyline pl = new PmiPolyline();
                foreach (Point3D pt in pts)
                {
                    pl.Add(new double[] { pt.X * unitScale, pt.Y * unitScale, pt.Z * unitScale });
                }

                pmiPl.Add(pl);
            }

            return pmiPl;
        }

        /// <summary>
        /// Builds polylines for a datum target point by type: crossed oblique lines for Point,
        /// outline and hatching for Rectangle or Circle. Returns null only when the point has no
        /// frame.
        /// </summary>
        private static PmiPolylineList CreatePolylineListForDatumTargetPoint(IDatumTargetPoint point, double transformToModelScale, double unitScale)
        {
            IList<Point3D[]> polylines = new List<Point3D[]>();

            IFrame frame = point.Frame;
            if (frame == null)
            {
                return null;
            }

            if (point.DatumTargetPointType == DatumTargetPointType.Point)
            {
                point.TryGetAttachmentPoint(out Point3D attachment);

                // Two oblique geometries are built with +DirY and -DirY; both must succeed or the
                // point contributes nothing.
                if (DatumTargetPoint.TryGetObliqueLineGeometry(point.PointSize, attachment, frame.DirX, frame.DirY,
                        out Point3D[][] testPoints0) &&
                    DatumTargetPoint.TryGetObliqueLineGeometry(point.PointSize, attachment, frame.DirX, -frame.DirY,
                        out Point3D[][] testPoints1))
                {
                    polylines.AddRange(testPoints0);
                    polylines.AddRange(testPoints1);
                }
            }
            else if (point.DatumTargetPointType == DatumTargetPointType.Rectangle)
            {
                // The rectangle edges run corner0, corner1, corner3, corner2 and back to corner0;
                // edges are added only when hatching also succeeds.
                if (point.TryGetRectangle(out Point3D corner0, out Point3D corner1, out Point3D corner2,
                        out Point3D corner3) &&
                    DatumTargetPoint.TryGenerateRectangleHatching(frame, corner0, corner1, corner2, corner3,
                        point.HatchAngle, point.HatchSpacing * transformToModelScale, out var testPoints))
                {
                    polylines.Add(new[] {corner0, corner1});
                    polylines.Add(new[] {corner1, corner3});
                    polylines.Add(new[] {corner3, corner2});
                    polylines.Add(new[] {corner2, corner0});
                    polylines.AddRange(testPoints);
                }
            }
            else
            {
                // The circle outline is added only when the type is Circle, the circle is
                // available and hatching succeeds.
                if (point.DatumTargetPointType == DatumTargetPointType.Circle &&
                    point.TryGetPointCircle(out ICircle pointCircle) &&
                    DatumTargetPoint.TryGenerateCircleHatching(pointCircle, point.HatchAngle,
                        point.HatchSpacing * transformToModelScale, out var testPoints))
                {
                    polylines.Add(pointCircle.GetPolyline(Circle.CircleParameterization.Range));
                    polylines.AddRange(testPoints);
                }
            }

            PmiPolylineList pmiPl = new PmiPolylineList(0);
            foreach (Point3D[] pts in polylines)
            {
                AddPolyline(pmiPl, pts, unitScale);
            }

            return pmiPl;
        }

        /// <summary>
        /// Builds the outline of a datum target circle and, at each of its three points, two
        /// oblique marks oriented along the direction from the circle's centre to that point.
        /// </summary>
        private static PmiPolylineList CreatePolylineListForDatumTargetCircle(IDatumTargetCircle circle, double unitScale)
        {
            IList<Point3D[]> polylines = new List<Point3D[]>();

            if (circle.TryGetCircle(out ICircle circleModel))
            {
                polylines.Add(circleModel.GetPolyline(Circle.CircleParameterization.Range));
            }

            IFrame frame = circle.Frame;
            if (circle.TryGetThreePoints(out Point3D point0, out Point3D point1, out Point3D point2))
            {
                foreach (Point3D testPoint in Walk.Over(point0, point1, point2))
                {
                    // The mark direction runs from the circle origin to the point, so the marks
                    // follow the radius at each point.
                    Direction testDir = new Direction(circleModel.Origin, testPoint);
                    if (DatumTargetPoint.TryGetObliqueLineGeometry(circle.PointSize, testPoint, frame.DirZ, testDir,
                            out Point3D[][] testPoints0) &&
                        DatumTargetPoint.TryGetObliqueLineGeometry(circle.PointSize, testPoint, frame.DirZ, -testDir,
                            out Point3D[][] testPoints1))
                    {
                        polylines.AddRange(testPoints0);
                        polylines.AddRange(testPoints1);
                    }
                }
            }

            PmiPolylineList pmiPl = new PmiPolylineList(0);
            foreach (Point3D[] pts in polylines)
            {
                AddPolyline(pmiPl, pts, unitScale);
            }

            return pmiPl;
        }

        /// <summary>
        /// Builds the datum target line's segment and, at both of its ends, two oblique marks along
        /// +DirY and -DirY of the line's frame.
        /// </summary>
        private static PmiPolylineList CreatePolylineListForDatumTargetLine(IDatumTargetLine line, double unitScale)
        {
            IList<Point3D[]> polylines = new List<Point3D[]>();

            if (line.TryGetLineSegment(out LineSegment lineSeg))
            {
                polylines.Add(new[] { lineSeg.StartPoint, lineSeg.EndPoint });
            }

            IFrame frame = line.Frame;
            foreach (Point3D testPoint in Walk.Over(lineSeg.StartPoint, lineSeg.EndPoint))
            {
                if (DatumTargetPoint.TryGetObliqueLineGeometry(line.PointSize, testPoint, frame.DirZ, frame.DirY, out Point3D[][] testPoints0) && 
                    DatumTargetPoint.TryGetObliqueLineGeometry(line.PointSize, testPoint, frame.DirZ, -frame.DirY, out Point3D[][] testPoints1))
                {
                    polylines.AddRange(testPoints0);
                    polylines.AddRange(testPoints1);
                }
            }

            PmiPolylineList pmiPl = new PmiPolylineList(0);
            foreach (Point3D[] pts in polylines)
            {
                AddPolyline(pmiPl, pts, unitScale);
            }

            return pmiPl;
        }

        /// <summary>
        /// Combines the callout's leader polylines with its notes' lines, its circles and its own
        /// lines, all tessellated and scaled; never returns null.
        /// </summary>
        private static PmiPolylineList CreatePolylineListForDatumTarget(IDatumCallout callout, IPlane annPlane,
            double unitScale)
        {
            PmiPolylineList pmiPl = CreatePolylineListForLeaders(callout, annPlane, unitScale);
            if (pmiPl == null)
            {
                pmiPl = new PmiPolylineList(0);
            }

            IList<Point3D[]> polylines = new List<Point3D[]>();
            foreach (var dcn in callout.GetChildren<IDatumCalloutNote>())
            {
                if (dcn.TryGetLines(out IList<LineSegment> dcnLines))
                {
                    foreach (LineSegment lseg in dcnLines)
                    {
                        polylines.Add(lseg.GetPolyline(PolylineAccuracy.Default));
                    }
                }
            }

            if (callout.TryGetCircles(out IList<ICircle> circles))
            {
                foreach (ICircle circle in circles)
                {
                    polylines.Add(circle.GetPolyline(Circle.CircleParameterization.Range));
                }
            }

            if (callout.TryGetLines(out IList<LineSegment> lines))
            {
                foreach (LineSegment line in lines)
                {
                    polylines.Add(line.GetPolyline(PolylineAccuracy.Default));
                }
            }

            foreach (Point3D[] pts in polylines)
            {
                AddPolyline(pmiPl, pts, unitScale);
            }
            return pmiPl;
        }

        /// <summary>
        /// Adds a weld's symbol polylines and, for a melt-through weld, hatching inside its
        /// triangle fan so the fill shows as strokes.
        /// </summary>
        private static void DrawWeld(IWeldHandle weldHandle, PmiPolylineList pmiPolylineList, double unitScale)
        {
            var parentHandle = weldHandle.Parent;

            foreach (Point3D[] polyline in weldHandle.SymbolInModelSpace.Polylines)
            {
                AddPolyline(pmiPolylineList, polyline, unitScale);
            }

            if (weldHandle.Weld.WeldSymbol == WeldSymbol.MeltThrough)
            {
                // The fan vertices are copied and closed by repeating the first vertex, as
                // TryGenerateHatching only tests consecutive point pairs.
                var fanVertices = new List<Point3D>(weldHandle.MeltThroughTriangleFanVertices);
                fanVertices.Add(fanVertices[0]);

                // Hatching runs at a right angle to the parent frame's X axis, with spacing one
                // tenth of the weld width.
                double angle = Math.PI/2;
                double spacing = weldHandle.Width/10;
                ICollection<Point3D[]> hatchLines;

                if (TryGenerateHatching(parentHandle.Frame, fanVertices, angle, spacing, out hatchLines))
                {
                    foreach (Point3D[] polyline in hatchLines)
                    {
                        AddPolyline(pmiPolylineList, polyline, unitScale);
                    }
                }
            }
        }

        /// <summary>
        /// Scales points into a new PMI polyline, dropping each point that equals the one before it
        /// under the != operator. The polyline is added only with at least two points left; for
        /// example (0,0,0), (0,0,0), (1,0,0) gives two points, and a single repeated point adds
        /// nothing.
        /// </summary>
        public static void AddPolyline(PmiPolylineList pmiPolylineList, ICollection<Point3D> polyline, double unitScale)
        {
            if (polyline.Count > 0)
            {
                PmiPolyline polylinePmiFormat = new PmiPolyline();

                Point3D? previousPoint;
                previousPoint = null;
                foreach (Point3D point in polyline)
                {
                    if (!previousPoint.HasValue)
                    {
                        polylinePmiFormat.Add(new[] {point.X*unitScale, point.Y*unitScale, point.Z*unitScale});
                        previousPoint = point;
                    }
                    else if (point != previousPoint)
                    {
                        polylinePmiFormat.Add(new[] {point.X*unitScale, point.Y*unitScale, point.Z*unitScale});
                        previousPoint = point;
                    }
                }

                if (polylinePmiFormat.Count > 1)
                {
                    pmiPolylineList.Add(polylinePmiFormat);
                }
            }
        }


        /// <summary>
        /// Builds the welding symbol's drawn geometry: leaders, the main symbol, then for each
        /// reference line its symbol, all-around and field-weld marks, matching tails, and the
        /// arrow-side and other-side welds.
        /// </summary>
        private static PmiPolylineList CreatePolylineListForWeldingSymbol(IWeldingSymbol weldingSymbol,
            IPlane annPlane, double unitScale)
        {
            PmiPolylineList pmiPl = CreatePolylineListForLeaders(weldingSymbol, annPlane, unitScale);
            if (pmiPl == null)
            {
                pmiPl = new PmiPolylineList(0);
            }

            foreach (Point3D[] polyline in weldingSymbol.WeldingSymbolPresentation.SymbolInModelSpace.Polylines)
            {
                AddPolyline(pmiPl, polyline, unitScale);
            }

            foreach (IReferenceLineHandle refLineHandle in weldingSymbol.WeldingSymbolPresentation
                .ReferenceLineHandles)
            {
                foreach (Point3D[] polyline in refLineHandle.SymbolInModelSpace.Polylines)
                {
                    AddPolyline(pmiPl, polyline, unitScale);
                }

                if (refLineHandle.ReferenceLine.AllAround)
                {
                    foreach (Point3D[] polyline in refLineHandle.AllAroundSymbolInModelSpace.Polylines)
                    {
                        AddPolyline(pmiPl, polyline, unitScale);
                    }
                }

                if (refLineHandle.ReferenceLine.Field.On)
                {
                    foreach (Point3D[] polyline in refLineHandle.FieldWeldSymbolInModelSpace.Polylines)
                    {
                        AddPolyline(pmiPl, polyline, unitScale);
                    }

                    //add hatching
                    if (refLineHandle.FieldWeldTriangleFanVertices.Count == 3)
                    {
                        IList<Point3D> fanVertices = new List<Point3D>(refLineHandle.FieldWeldTriangleFanVertices);
                        double angle = 0;
                        // Spacing is one fifth of the distance from the first to the third vertex,
                        // measured before the outline is closed.
                        double spacing = Point3D.GetDistanceOfTwoPoints(fanVertices[0], fanVertices[2])/5;

                        fanVertices.Add(fanVertices[0]);

                        ICollection<Point3D[]> hatchPonitsInPolyLines;
                        if (TryGenerateHatching(weldingSymbol.Frame, fanVertices, angle, spacing,
                                out hatchPonitsInPolyLines))
                        {
                            foreach (Point3D[] hatchPolyLine in hatchPonitsInPolyLines)
                            {
                                AddPolyline(pmiPl, hatchPolyLine, unitScale);
                            }
                        }
                    }
                }

                // Tails are matched to the current reference line by reference equality, so each
                // tail is drawn with its own line.
                foreach (ITailHandle tailHandle in weldingSymbol.WeldingSymbolPresentation.TailHandles)
                {
                    if (tailHandle.ReferenceLine != refLineHandle.ReferenceLine)
                        continue;

                    // A tail is drawn when it may not be omitted, or when its text has any
                    // non-whitespace content.
                    if (tailHandle.ReferenceLine.Tail.MayBeOmitted == false ||
                        string.IsNullOrWhiteSpace(tailHandle.Text.SimpleString) == false)
                    {
                        foreach (Point3D[] polyline in tailHandle.SymbolInModelSpace.Polylines)
                        {
                            AddPolyline(pmiPl, polyline, unitScale);
                        }
                    }
                }


                IWeld arrowSide = refLineHandle.ReferenceLine.ArrowSide;

                IWeldHandle arrowSideWeld;
                // A weld side is drawn only when the presentation has a handle for it.
                if (weldingSymbol.WeldingSymbolPresentation.TryGetWeldHandle(arrowSide, out arrowSideWeld))
                {
                    DrawWeld(arrowSideWeld, pmiPl, unitScale);
                }

                IWeld otherSide = refLineHandle.ReferenceLine.OtherSide;

                IWeldHandle otherSideWeld;
                if (weldingSymbol.WeldingSymbolPresentation.TryGetWeldHandle(otherSide, out otherSideWeld))
                {
                    DrawWeld(otherSideWeld, pmiPl, unitScale);
                }

            }

            return pmiPl;
        }

        /// <summary>
        /// Adds the instance's leader polylines as one list and then its block's sketch curves,
        /// moved by the instance transform and tessellated at rough accuracy, as a second list.
        /// </summary>
        private static void CreatePolylineListForBlockInstance(IBlockInstance blockInstance, IPlane annPlane,
            double unitScale,
            PmiAnnotationBlockInstance pmiAnnBlockInstance)
        {
            PmiPolylineList pmiPl = CreatePolylineListForLeaders(blockInstance, annPlane, unitScale);

            if (pmiPl != null)
            {
                pmiAnnBlockInstance.AddPolylineList(pmiPl);
            }

            pmiPl = new PmiPolylineList(5);
            foreach (var sketchCurve in blockInstance.Block.SketchCurves)
            {
                // Each sketch curve is copied into model space by the instance transform, so the
                // block's own curves stay unchanged.
                ITrimmedCurve polyline =
                    TrimmedCurve.Create(sketchCurve.TrimmedCurve, blockInstance.Transform);

                Point3D[] curvePoly = polyline.GetPolyline(PolylineAccuracy.Rough);

                AddPolyline(pmiPl, curvePoly, unitScale);
            }

            pmiAnnBlockInstance.AddPolylineList(pmiPl);
        }

        /// <summary>
        /// Adds one PmiLeader per leader, with points in the plane frame, using the unit scale
        /// stored on the record rather than a parameter.
        /// </summary>
        private static void AddAnnotationLeaders(PmiAnnotation pmiAnnotation, IEnumerable<ILeader> leaders,
            IPlane annPlane)
        {
            double unitScale = pmiAnnotation.UnitScale;
            Matrix matrix = Matrix.CreateTransformToFrame(annPlane.Frame);
            foreach (var leader in leaders)
            {
                PmiLeader pmiLeader = new PmiLeader();

                foreach (var p in leader.Points)
                {
                    Point3D point = matrix.Inverse*p.Location;
                    pmiLeader.Add(new[] {point.X*unitScale, point.Y*unitScale, point.Z*unitScale});
                }

                pmiLeader.AllAround = leader.AllAround;

                pmiLeader.Arrow =
                    new Arrow(leader.EndArrowEffectiveLength*unitScale, leader.EndArrowEffectiveWidth*unitScale,
                        leader.EndStyle.FillStyle,leader.EndStyle.Shape);

                // For a ball terminator, the arrow length is replaced by the terminator size, so
                // it carries the ball size.
                if (leader.EndStyle.Shape == LeaderTerminatorShape.Ball)
                    pmiLeader.Arrow.ArrowLength = leader.EndTerminatorEffectiveSize*unitScale;

                pmiAnnotation.Leaders.Add(pmiLeader);
            }
        }

        /// <summary>
        /// Maps a flag-note type to a PMI frame type; None, RightTriangle, LeftTriangle and any
        /// type not listed give FrameType.None.
        /// </summary>
        public static FrameType GetFrametype(FlagnoteType flagnotetype)
        {
            FrameType frametype = FrameType.None;

            switch (flagnotetype)
            {
                case FlagnoteType.BothFlag:
                    frametype = FrameType.BothFlag;
                    break;
                case FlagnoteType.Circle:
                    frametype = FrameType.Circle;
                    break;
                case FlagnoteType.Diamond:
                    frametype = FrameType.Diamond;
                    break;
                case FlagnoteType.LeftFlag:
                    frametype = FrameType.LeftFlag;
                    break;
                case FlagnoteType.LeftOblong:
                    frametype = FrameType.LeftOblong;
                    break;
                case FlagnoteType.Nota:
                    frametype = FrameType.Nota;
                    break;
                case FlagnoteType.Oblong:
                    frametype = FrameType.Oblong;
                    break;
                case FlagnoteType.Rectangle:
                    frametype = FrameType.Rectangle;
                    break;
                case FlagnoteType.RightFlag:
                    frametype = FrameType.RightFlag;
                    break;
                case FlagnoteType.RightOblong:
                    frametype = FrameType.RightOblong;
                    break;
                case FlagnoteType.Square:
                    frametype = FrameType.Square;
                    break;
                case FlagnoteType.Triangle:
                    frametype = FrameType.Triangle;
                    break;
                case FlagnoteType.LeftParallelogram:
                    frametype = FrameType.LeftParallelogram;
                    break;
                case FlagnoteType.RightParallelogram:
                    frametype = FrameType.RightParallelogram;
                    break;
                case FlagnoteType.Octagon:
                    frametype = FrameType.Octagon;
                    break;
                case FlagnoteType.Pentagon:
                    frametype = FrameType.Pentagon;
                    break;
                case FlagnoteType.Hexagon:
                    frametype = FrameType.Hexagon;
                    break;
                case FlagnoteType.None:
                    break;
                case FlagnoteType.RightTriangle:
                    break;
                case FlagnoteType.LeftTriangle:
                    break;
            }

            return frametype;
        }

        /// <summary>
        /// Builds a note record with its RTF text, frame type, leaders, entity ids and border
        /// polylines. A note whose plain text is empty or whitespace gives null and is not added to
        /// the view.
        /// </summary>
        public static PmiAnnotation CreateNote(INote note, double unitScale, IPlane annPlane, AnnotationView annView)
        {
            if (string.IsNullOrWhiteSpace(note.NoteText.SimpleString))
            {
                return null;
            }
            int id = note.Id.Value;
            string name = string.Empty;

            // notes cannot have separate visibility control. Hence, sticking to the visibility of  parent
            // object
            bool visible = !AppearanceHelper.IsVisible(note);

            Matrix matrix = Matrix.CreateTransformToFrame(annPlane.Origin, annPlane.DirX, annPlane.DirY);
            Point3D location = matrix.Inverse*note.Frame.Origin;
            double offset = 0;
            // The anchor moves down by the note height in plane-local Y before scaling.
            double height = -note.Height;
            Vector offsetVector = new Vector(offset, height, 0);
            location += offsetVector;

            double[] leaderpoint = {location.X*unitScale, location.Y*unitScale, location.Z*unitScale};
            Orientation anchorOrientation = Orientation.Normal;
            double horOffset = 0;
            double depth = 0;
            AnchorPosition anchorPosition = AnchorPosition.MiddleUpper;
            FrameType frameType = GetFrametype(note.FlagnoteType);

            PmiAnnotation pmiNote = PmiAnnotation.CreatePmiAnnotation(id, unitScale, name, AnnotationType.Note, visible,
                leaderpoint, anchorOrientation, horOffset, depth*unitScale, anchorPosition, frameType);

            // Text height is scaled by the note's TransformToModelScale and by unitScale inside
            // CreateAnnotationText.
            AnnotationText annTxt = CreateAnnotationText(note.NoteText, note.TransformToModelScale, unitScale);

            pmiNote.Add(annTxt);

            AddAnnotationLeaders(pmiNote, note.GetChildren<ILeader>(), annPlane);

            foreach (string s in CreatePmiEntitiesIdsList(note))
            {
                pmiNote.EntitiesIds.Add(s);
            }

            PmiPolylineList pmiPlList = CreatePolylineListForGDTAndDatumSymbol(note, annPlane, unitScale);
            if (pmiPlList != null)
            {
                pmiNote.AddPolylineList(pmiPlList);
            }

            pmiNote.AnnotationPlane = annView;
            pmiNote.IsValid = true;
            annView.Add(pmiNote);
            return pmiNote;
        }

        /// <summary>
        /// Returns the height of the first line found, checking paragraphs in order and skipping
        /// those without lines; returns null when no paragraph has a line.
        /// </summary>
        private static double? GetFirstCharHeight(IText text)
        {
            double? height = null;
            foreach (ITextParagraph par in text.Paragraphs)
            {
                foreach (IParagraphLine paragraphLine in par.Lines)
                {
                    height = paragraphLine.Height;
                    return height;
                }
            }

            return height;
        }

        /// <summary>
        /// Builds a note record from a list of runs with positions, using the caller's id and the
        /// first run's position as anchor. It changes the caller's list by removing one trailing
        /// line-break run, and returns null when the list is null or empty, before or after that
        /// removal.
        /// </summary>
        public static PmiAnnotation CreateNote(IList<Pair<ITextRun, Point3D>> textRuns, int noteId, double unitScale,
            IPlane annPlane, AnnotationView annView)
        {
            if (textRuns == null || textRuns.Count == 0)
            {
                return null;
            }

            // Only one trailing line break is removed; earlier ones stay.
            if (textRuns[textRuns.Count - 1].First is ILineBreakTextRun)
            {
                // remove line break
                textRuns.RemoveAt(textRuns.Count - 1);
            }

            if (textRuns.Count == 0)
            {
                return null;
            }

            int id = noteId;
            string name = string.Empty;

            // Visible is fixed to false for notes built from run lists.
            bool visible = false;

            Matrix matrix = Matrix.CreateTransformToFrame(annPlane.Origin, annPlane.DirX, annPlane.DirY);

            Point3D location = matrix.Inverse*textRuns.GetFirstMember().Second;

            double[] leaderpoint = {location.X*unitScale, location.Y*unitScale, location.Z*unitScale};
            Orientation anchorOrientation = Orientation.Normal;
            double horOffset = 0;
            double depth = 0;
            AnchorPosition anchorPosition = AnchorPosition.MiddleUpper;
            FrameType frameType = FrameType.None;

            PmiAnnotation pmiNote = PmiAnnotation.CreatePmiAnnotation(id, unitScale, name, AnnotationType.Note, visible,
                leaderpoint, anchorOrientation, horOffset, depth*unitScale, anchorPosition, frameType);

            // Positions are dropped here; only the runs go into the RTF string.
            string rtfString = GetRTFString(textRuns);

            // The height stays 0 and the font name null, so these notes carry the RTF and default
            // styling only.
            double heightInDocUnit = 0;

            FontType fontType = FontType.Default;

            string fontName = null;

            bool autoScale = true;
            bool bold = false;
            bool italic = false;
            bool underline = false;
            bool strikeThrough = false;
            bool textExtrude = false;
            double textExtrudeBorderSize = 1.0;
            double[] colourRGB = { 1.0, 1.0, 1.0, 1.0 };
            double lineGap = 0.0;

            AnnotationText annTxt = new AnnotationText(rtfString, fontType, fontName, autoScale,
                bold, italic, underline, strikeThrough, textExtrude, textExtrudeBorderSize, lineGap,
                heightInDocUnit * unitScale,
                colourRGB);

            pmiNote.Add(annTxt);

            pmiNote.AnnotationPlane = annView;
            pmiNote.IsValid = true;
            annView.Add(pmiNote);
            return pmiNote;
        }

        
        /// <summary>
        /// Creates the text part of a note from its RTF, whole-text font properties and first-line
        /// height. Returns null when the text has no lines.
        /// </summary>
        private static AnnotationText CreateAnnotationText(IText text, double transformToModelScale, double unitScale)
        {
            IFontProperties fp = text.WholeTextIFontProperties;
            string rtfString = GetRTFString(text);
            double? height = GetFirstCharHeight(text);
            if (!height.HasValue)
            {
                return null;
            }

            // First-line height times the text's model scale; unitScale is applied when the record
            // is built.
            double heightInDocUnit = height.Value*transformToModelScale;

            FontType fontType = FontType.Default;

            string fontName = fp.FontName;

            bool autoScale = true;
            // Font styles that have no value count as false.
            bool bold = fp.Bold ?? false;
            bool italic = fp.Italic ?? false;
            bool underline = fp.Underline ?? false;
            bool strikeThrough = fp.Strikethrough ?? false;
            bool textExtrude = false;
            double textExtrudeBorderSize = 1.0;
            double[] colourRGB = {1.0, 1.0, 1.0, 1.0};
            double lineGap = 0.0;

            AnnotationText annTxt = new AnnotationText(rtfString, fontType, fontName, autoScale,
                bold, italic, underline, strikeThrough, textExtrude,
                textExtrudeBorderSize, lineGap,
                heightInDocUnit*unitScale,
                colourRGB);


            return annTxt;
        }

        /// <summary>
        /// Wraps a stored polyline object as a record at the origin, with its type read from its
        /// saved attributes. Points are scaled and copied without removing duplicates, and the
        /// record is added with IsValid false, unlike the other builders.
        /// </summary>
        public static PmiAnnotation CreatePolylinePMI(IPolylinesPMI polylinePMI, double unitScale, AnnotationView annView)
        {
            int id = polylinePMI.Id.Value;
            string name = polylinePMI.Name;

            // polylines cannot have separate visibility control. Hence, sticking to the visibility of  parent
            // object
            bool visible = !AppearanceHelper.IsVisible(polylinePMI);

            Point3D location = Point3D.Origin;

            double[] leaderpoint = {location.X*unitScale, location.Y*unitScale, location.Z*unitScale};
            Orientation anchorOrientation = Orientation.Normal;
            double horOffset = 0;
            double depth = 0;
            AnchorPosition anchorPosition = AnchorPosition.MiddleUpper;
            FrameType frameType = FrameType.None;
            // Falls back to AnnotationType.Undefined when no usable attribute is stored.
            AnnotationType type = GetAnnotationType(polylinePMI);

            PmiAnnotation annotation = PmiAnnotation.CreatePmiAnnotation(id, unitScale, name, type, visible,
                leaderpoint, anchorOrientation, horOffset, depth*unitScale, anchorPosition, frameType);

            PmiPolylineList pmiPl = new PmiPolylineList(0);
            foreach (var polyline in polylinePMI.Polylines)
            {
                PmiPolyline polylinePmiFormat = new PmiPolyline();
                foreach (var polyLinePoints in polyline)
                {
                    polylinePmiFormat.Add(new[] {polyLinePoints.X*unitScale, polyLinePoints.Y*unitScale, polyLinePoints.Z*unitScale});
                }

                pmiPl.Add(polylinePmiFormat);
            }

            annotation.AddPolylineList(pmiPl);

            annotation.AnnotationPlane = annView;
            annotation.IsValid = false;
            annView.Add(annotation);
            return annotation;
        }

        /// <summary>
        /// Builds a block instance record with the instance's frame, scale, leaders, entity ids and
        /// polylines. processedBlocks is shared across calls; only the first instance of each block
        /// exports the block's notes, and later instances leave BlockNoteList unset.
        /// </summary>
        public static PmiAnnotation CreateBlockInstance(IBlockInstance blockInstance, double unitScale, IPlane annPlane,
            AnnotationView annView, Collections.Set<IBlock> processedBlocks)
        {
            int id = blockInstance.Id.Value;
            string name = string.Empty;

            // BlockInstances cannot have separate visibility control. Hence, sticking to the visibility of  parent
            // object
            bool visible = !AppearanceHelper.IsVisible(blockInstance);

            Matrix matrix = Matrix.CreateTransformToFrame(annPlane.Origin, annPlane.DirX, annPlane.DirY);
            Point3D location = matrix.Inverse*blockInstance.Frame.Origin;
            double[] leaderpoint = {location.X*unitScale, location.Y*unitScale, location.Z*unitScale};
            Orientation anchorOrientation = Orientation.Normal;
            double horOffset = 0;
            double depth = 0;
            AnchorPosition anchorPosition = AnchorPosition.MiddleUpper;
            FrameType frameType = FrameType.None;

            PmiAnnotation pmiBlockInstance = PmiAnnotation.CreatePmiAnnotation(id, unitScale, name,
                AnnotationType.BlockInstance, visible,
                leaderpoint, anchorOrientation, horOffset, depth*unitScale, anchorPosition, frameType);

            PmiAnnotationBlockInstance pmiAnnBlockInstance = pmiBlockInstance as PmiAnnotationBlockInstance;

            if (!processedBlocks.Contains(blockInstance.Block))
            {
                IBlock block = blockInstance.Block;
                pmiAnnBlockInstance.BlockNoteList = new BlockNoteList();
                foreach (var note in block.GetChildren<INote>())
                {
                    // Block note locations are the notes' frame origins as stored in the block,
                    // scaled but not transformed by the instance.
                    Point3D blockLocation = note.Frame.Origin;
                    double[] location1 = {blockLocation.X*unitScale, blockLocation.Y*unitScale, blockLocation.Z*unitScale};
                    var blockNote = new BlockNote(GetRTFString(note.NoteText), location1);
                    pmiAnnBlockInstance.BlockNoteList.Add(blockNote);
                }

                // The block is marked as done only after its notes are written.
                processedBlocks.Add(blockInstance.Block);
            }

            pmiAnnBlockInstance.BlockID = blockInstance.Block.Id.Value;

            // The origin is scaled, while the axis directions are written as unit directions
            // without scaling.
            pmiAnnBlockInstance.Origin = new[]
            {
                blockInstance.Frame.Origin.X*unitScale, blockInstance.Frame.Origin.Y*unitScale,
                blockInstance.Frame.Origin.Z*unitScale
            };
            pmiAnnBlockInstance.DirX = new[]
            {
                blockInstance.Frame.DirX.X,
                blockInstance.Frame.DirX.Y, blockInstance.Frame.DirX.Z
            };
            pmiAnnBlockInstance.DirY = new[]
            {
                blockInstance.Frame.DirY.X,
                blockInstance.Frame.DirY.Y, blockInstance.Frame.DirY.Z
            };
            // The instance's model scale is written as it is, separate from unitScale.
            pmiAnnBlockInstance.Scale = blockInstance.TransformToModelScale;

            AddAnnotationLeaders(pmiAnnBlockInstance, blockInstance.GetChildren<ILeader>(), annPlane);

            foreach (string s in CreatePmiEntitiesIdsList(blockInstance))
            {
                pmiBlockInstance.EntitiesIds.Add(s);
            }

            CreatePolylineListForBlockInstance(blockInstance, annPlane, unitScale, pmiAnnBlockInstance);
            pmiBlockInstance.AnnotationPlane = annView;
            pmiBlockInstance.IsValid = true;
            annView.Add(pmiBlockInstance);
            return pmiBlockInstance;
        }


        /// <summary>
        /// Builds a datum feature record at the origin with its label and nominal-face ids; a
        /// feature based on a datum target set also gets one associative link per datum target.
        /// </summary>
        public static PmiAnnotation CreateDatumFeature(IDatumFeature datumFeature, double unitScale,
            AnnotationView annView)
        {
            int id = datumFeature.Id.Value;
            string name = datumFeature.Label;

            // Datum feature symbols cannot have separate visibility control. Hence, sticking to the visibility of parent
            // object
            bool visible = !AppearanceHelper.IsVisible(datumFeature);

            double[] location = { 0, 0, 0 };

            Orientation anchorOrientation = Orientation.Normal;
            double horOffset = 0;
            double depth = 0;
            AnchorPosition anchorPosition = AnchorPosition.MiddleUpper;
            FrameType frameType = FrameType.None;

            PmiAnnotation annotation = PmiAnnotation.CreatePmiAnnotation(id, unitScale, name,
                AnnotationType.DatumFeature, visible,
                location, anchorOrientation, horOffset, depth * unitScale, anchorPosition, frameType);

            PmiAnnotationDatumFeature pmiAnnDf = annotation as PmiAnnotationDatumFeature;

            pmiAnnDf.Label = datumFeature.Label;

            foreach (string s in CreatePmiEntitiesIdsList(datumFeature))
            {
                annotation.EntitiesIds.Add(s);
            }

            if (datumFeature is IDatumTargetSetDatumFeature datumTargetSetDatumFeature)
            {
                if (datumTargetSetDatumFeature.Feature is IDatumTargetSetFeature substitutedFeature)
                {
                    foreach (IDatumTarget datumTarget in substitutedFeature.DatumTargets)
                    {
                        // Every link uses the Relevant type with no projection, keyed by the datum
                        // target's id.
                        AssociativeType assocType = AssociativeType.Relevant;
                        AssociativeProjectionMode projType = AssociativeProjectionMode.None;
                        PmiAssociativeLink pmiAssocLink = new PmiAssociativeLink(datumTarget.Id.Value, assocType, projType);
                        pmiAnnDf.AssociativeLinks.Add(pmiAssocLink);
                    }
                }
            }

            annotation.AnnotationPlane = annView;
            annotation.IsValid = true;
            annView.Add(annotation);

            return annotation;
        }

        /// <summary>
        /// Builds a welding record: one reference line description per reference line, leaders,
        /// entity ids and the drawn symbol geometry.
        /// </summary>
        public static PmiAnnotation CreateWeldingSymbol(IWeldingSymbol weldingSymbol, double unitScale, 
            IPlane annPlane, AnnotationView annView)
        {
            int id = weldingSymbol.Id.Value;
            string name = string.Empty;

            // welding symbols cannot have separate visibility control. Hence, sticking to the visibility of  parent
            // object
            bool visible = !AppearanceHelper.IsVisible(weldingSymbol);
            Matrix matrix = Matrix.CreateTransformToFrame(annPlane.Origin, annPlane.DirX, annPlane.DirY);
            Point3D location = matrix.Inverse*weldingSymbol.Frame.Origin;
            double[] leaderpoint = {location.X*unitScale, location.Y*unitScale, location.Z*unitScale};
            Orientation anchorOrientation = Orientation.Normal;
            double horOffset = 0;
            double depth = 0;
            AnchorPosition anchorPosition = AnchorPosition.MiddleUpper;
            FrameType frameType = FrameType.None;

            PmiAnnotation pmiWeldingSymbol = PmiAnnotation.CreatePmiAnnotation(id, unitScale, name,
                AnnotationType.Welding, visible,
                leaderpoint, anchorOrientation, horOffset, depth*unitScale, anchorPosition, frameType);

            PmiAnnotationWelding pmiAnnWeld = pmiWeldingSymbol as PmiAnnotationWelding;

            foreach (IReferenceLine refLine in weldingSymbol.ReferenceLines)
            {
                pmiAnnWeld.ReferenceLineList.Add(CreateReferenceLine(refLine));
            }

            AddAnnotationLeaders(pmiAnnWeld, weldingSymbol.GetChildren<ILeader>(), annPlane);

            foreach (string s in CreatePmiEntitiesIdsList(weldingSymbol))
            {
                pmiWeldingSymbol.EntitiesIds.Add(s);
            }

            PmiPolylineList pmiPlList = CreatePolylineListForWeldingSymbol(weldingSymbol, annPlane, unitScale);
            if (pmiPlList != null)
            {
                pmiWeldingSymbol.AddPolylineList(pmiPlList);
            }

            pmiWeldingSymbol.AnnotationPlane = annView;
            pmiWeldingSymbol.IsValid = true;
            annView.Add(pmiWeldingSymbol);
            return pmiWeldingSymbol;
        }

        /// <summary>
        /// Copies a reference line field by field into the PMI form, converting the arrow-side,
        /// other-side and no-side welds with CreateWeld.
        /// </summary>
        private static ReferenceLine CreateReferenceLine(IReferenceLine refLine)
        {
            var referenceLine = new ReferenceLine()
            {
                ArrowSide = CreateWeld(refLine.ArrowSide),
                OtherSide = CreateWeld(refLine.OtherSide),
                NoSideSignificance = CreateWeld(refLine.NoSideSignificance),
                IdentificationLine = refLine.IdentificationLine,
                Symmetrical = refLine.Symmetrical,
                OtherSideAbove = refLine.OtherSideAbove,
                Spacer = refLine.Spacer,
                AllAround = refLine.AllAround,
                Field = new FieldWeld(refLine.Field.On, refLine.Field.AutoPlacement, refLine.Field.Top,
                    refLine.Field.PointsRight),
                Tail = new ReferenceLineTail(refLine.Tail.Note, refLine.Tail.Reference, refLine.Tail.MayBeOmitted),
                Staggered = refLine.Staggered
            };
            return referenceLine;
        }

        /// <summary>
        /// Copies a weld's location, symbol, contour, dimensions and removable flag into the PMI
        /// weld form.
        /// </summary>
        private static Weld CreateWeld(IWeld weld)
        {
            WeldContour contour = new WeldContour(weld.Contour.Contour, weld.Contour.Method);
            WeldDimensions dims = new WeldDimensions(weld.Dimensions.Main, weld.Dimensions.Longitudinal,
                weld.Dimensions.Root, weld.Dimensions.Angle, weld.Dimensions.Number,
                weld.Dimensions.SecondaryFilletMain, weld.Dimensions.SecondaryFilletLongitudinal,
                weld.Dimensions.Depth, weld.Dimensions.IsoStaggeredSecondaryLongitudinal);
            return new Weld(weld.Location, weld.WeldSymbol, contour, dims, weld.Removable);
        }

        /// <summary>
        /// Reads the annotation type stored on a polyline object under the simple name of the
        /// AnnotationType enum type. The first stored byte is used as the value only when it names
        /// a defined enum member; otherwise Undefined is returned.
        /// </summary>
        private static AnnotationType GetAnnotationType(IPolylinesPMI polylinePMI)
        {
            AnnotationType type = AnnotationType.Undefined;
            Type t = type.GetType();
            string name = TypeHelper.GetSimpleName(t);

            byte[] values;
            if (polylinePMI.SavedAttributes.TryGetValue(name, out values))
            {
                int intType = Convert.ToInt32(values[0]);
                if (Enum.GetName(t, intType) != null)
                {
                    type = (AnnotationType) intType;
                }
            }

            return type;
        }

        /// <summary>
        /// Returns a direction perpendicular to the line, inside the plane whose normal is dirZ:
        /// the negated cross product, for example X with normal Z gives +Y. A zero line gives
        /// Direction.Zero, and a line parallel to dirZ gives an arbitrary perpendicular.
        /// </summary>
        private static Direction GetNormalDirection(Vector line, Direction dirZ)
        {
            if (line == Vector.Zero)
            {
                return Direction.Zero;
            }

            Direction normal = Vector.Cross(line, dirZ).Direction;
            if (normal.IsZero)
            {
                return line.Direction.ArbitraryPerpendicular;
            }

            return -normal;
        }

        /// <summary>
        /// Fills a closed planar outline with parallel scanlines rotated by angle from the frame's
        /// X axis and spaced by spacing, returning each as one polyline in model space. Only
        /// consecutive point pairs count as edges, so callers close the outline by repeating the
        /// first point.
        /// </summary>
        private static bool TryGenerateHatching(IFrame frame, ICollection<Point3D> outline, double angle, double spacing,
            out ICollection<Point3D[]> hatchLines)
        {
            hatchLines = EmptyCollection<Point3D[]>.Default;
            // Fails for near-zero spacing or fewer than three points, leaving the empty default
            // collection in hatchLines.
            if (Accuracy.LengthIsZero(spacing) || outline.Count < 3)
            {
                return false;
            }

            Point3D[] outlinePoints = CollectionHelper.ToArray(outline);
            // The plane through the first three points must contain every other point and the
            // frame origin, otherwise hatching fails.
            Plane outlinePlane = Plane.Create(outlinePoints[0], outlinePoints[1], outlinePoints[2]);
            for (int i = 3; i < outlinePoints.Length; i++)
            {
                if (!outlinePlane.ContainsPoint(outlinePoints[i]))
                {
                    return false;
                }
            }

            if (!outlinePlane.ContainsPoint(frame.Origin))
            {
                return false;
            }

            // The hatch axes are the frame axes rotated by angle; for angle π/2 hatch X becomes
            // the frame's DirY and hatch Y becomes minus DirX.
            double sin = Math.Sin(angle);
            double cos = Math.Cos(angle);
            Direction hatchDirX = (frame.DirX * cos + frame.DirY * sin).Direction;
            Direction hatchDirY = (frame.DirY * cos - frame.DirX * sin).Direction;
            Matrix toModel = Matrix.CreateTransformToFrame(frame.Origin, hatchDirX, hatchDirY);
            Matrix toHatchFrame = toModel.Inverse;

            List<Point3D> localPoints = new List<Point3D>();
            foreach (Point3D point in outline)
            {
                localPoints.Add(toHatchFrame * point);
            }

            // Scanlines run across the outline's extent in hatch-local Y; an outline with no
            // extent in Y fails.
            Interval range = Interval.Empty;
            foreach (Point3D point in localPoints)
            {
                range = Interval.Unite(range, new Interval(point.Y));
            }

            double low = range.Low;
            double high = range.High;
            if (Accuracy.EqualDoubles(low, high))
            {
                return false;
            }

            List<Point3D[]> lines = new List<Point3D[]>();
            // The first scanline lies at the lowest Y and the last one below the highest; for a 2
            // by 2 square from Y 0 to 2 with spacing 1, lines fall at Y 0 and 1.
            for (double y = low; y < high; y += spacing)
            {
                List<double> intersections = new List<double>();
                for (int i = 1; i < localPoints.Count; i++)
                {
                    double startY = localPoints[i - 1].Y;
                    double endY = localPoints[i].Y;
                    // Edges that are level in Y are skipped, since they have no single crossing
                    // point.
                    if (Accuracy.EqualLengths(startY, endY))
                    {
                        continue;
                    }

                    // An edge counts when the scanline lies within its Y span widened by the
                    // length accuracy on both sides, in either edge direction.
                    if ((startY - Accuracy.LengthAccuracy < y && y < endY + Accuracy.LengthAccuracy) ||
                        (endY - Accuracy.LengthAccuracy < y && y < startY + Accuracy.LengthAccuracy))
                    {
                        double startX = localPoints[i - 1].X;
                        double endX = localPoints[i].X;
                        // Linear interpolation along the edge; for edge (0,0) to (2,4) and
                        // scanline Y 1, X is 1 × 2 / 4 + 0 = 0.5.
                        intersections.Add((y - startY) * (endX - startX) / (endY - startY) + startX);
                    }
                }

                // Scanlines that touch the outline in fewer than two places are skipped.
                if (intersections.Count < 2)
                {
                    continue;
                }

                // Crossings are sorted, and ones within length accuracy of the previous kept value
                // are dropped, so a vertex shared by two edges counts once.
                intersections.Sort();
                List<Point3D> hatchLine = new List<Point3D>();
                double previousX = intersections[0];
                // Every point uses the first outline point's local Z, placing the whole scanline
                // in the outline plane.
                hatchLine.Add(toModel * new Point3D(intersections[0], y, localPoints[0].Z));
                for (int i = 1; i < intersections.Count; i++)
                {
                    if (!Accuracy.LengthIsZero(Math.Abs(intersections[i] - previousX)))
                    {
                        hatchLine.Add(toModel * new Point3D(intersections[i], y, localPoints[0].Z));
                        previousX = intersections[i];
                    }
                }

                if (hatchLine.Count >= 2)
                {
                    lines.Add(hatchLine.ToArray());
                }
            }

            // Returns true even when no scanline produced a line; some callers check for an empty
            // result.
            hatchLines = lines.ToArray();
            return true;
        }

        /// <summary>
        /// Draws an arrowhead as polylines with its tip at tipPoint and its base arrowLength along
        /// arrowDir, so arrowDir points from the tip toward the tail. arrowWidth is the half-width
        /// at the base.
        /// </summary>
        private static IList<Point3D[]> DrawArrow(Point3D tipPoint, Direction arrowDir, Direction arrowPerpendicularDir,
            double arrowLength, double arrowWidth, LeaderTerminatorFillStyle style)
        {
            if (arrowDir.IsZero || arrowPerpendicularDir.IsZero)
            {
                return EmptyList<Point3D[]>.Default;
            }

            // Only both sizes being zero gives an empty result; one zero size still draws a flat
            // arrow.
            if (Accuracy.LengthIsZero(arrowLength) && Accuracy.LengthIsZero(arrowWidth))
            {
                return EmptyList<Point3D[]>.Default;
            }

            // For tip (0,0,0), direction X, perpendicular Y, length 3 and width 1, the base is
            // (3,0,0) and the corners (3,1,0) and (3,-1,0).
            Point3D basePoint = tipPoint + arrowLength * arrowDir;
            Point3D corner1 = basePoint + arrowWidth * arrowPerpendicularDir;
            Point3D corner2 = basePoint - arrowWidth * arrowPerpendicularDir;
            Point3D[] openArrow = { corner1, tipPoint, corner2 };
            Point3D[] closedArrow = { corner1, tipPoint, corner2, corner1 };

            IList<Point3D[]> arrowPolylines = new List<Point3D[]>();
            // Closed and Blanked give the closed outline, Solid adds hatching at a third of the
            // width, Open gives the two sides only, and None gives nothing.
            switch (style)
            {
                case LeaderTerminatorFillStyle.Closed:
                case LeaderTerminatorFillStyle.Blanked:
                    arrowPolylines.Add(closedArrow);
                    break;
                case LeaderTerminatorFillStyle.Solid:
                    arrowPolylines.Add(closedArrow);
                    Frame arrowFrame = new Frame(tipPoint, arrowDir, arrowPerpendicularDir);
                    double angle = 0;
                    double spacing = arrowWidth / 3;
                    ICollection<Point3D[]> hatchLines;
                    if (TryGenerateHatching(arrowFrame, closedArrow, angle, spacing, out hatchLines)
                        && !hatchLines.IsEmpty())
                    {
                        arrowPolylines.AddRange(hatchLines);
                    }
                    break;
                case LeaderTerminatorFillStyle.Open:
                    arrowPolylines.Add(openArrow);
                    break;
                case LeaderTerminatorFillStyle.None:
                    break;
            }

            return arrowPolylines;
        }

        private static IList<Point3D[]> DrawFilledCircle(double radius, Point3D location, Direction dirZ)
        {
            return DrawCircle(radius, location, dirZ, true);
        }

        private static IList<Point3D[]> DrawCircle(double radius, Point3D location, Direction dirZ)
        {
            return DrawCircle(radius, location, dirZ, false);
        }

        /// <summary>
        /// Draws a circle of the given radius around location in the plane normal to dirZ,
        /// tessellated at medium accuracy over a full turn, with hatching at a third of the radius
        /// when hatch is set. A radius of zero or less gives an empty list.
        /// </summary>
        private static IList<Point3D[]> DrawCircle(double radius, Point3D location, Direction dirZ, bool hatch)
        {
            if (radius <= 0)
            {
                return EmptyList<Point3D[]>.Default;
            }

            IList<Point3D[]> circlePolylines = new List<Point3D[]>();
            ICurve circle = new Circle(location, dirZ, radius);
            Point3D[] outline = circle.GetPolyline(new Interval(0, 2 * Math.PI), PolylineAccuracy.Medium);
            circlePolylines.Add(outline);

            if (hatch)
            {
                Frame circleFrame = new Frame(location, dirZ);
                double angle = 0;
                double spacing = radius / 3;
                ICollection<Point3D[]> hatchLines;
                if (TryGenerateHatching(circleFrame, outline, angle, spacing, out hatchLines)
                    && !hatchLines.IsEmpty())
                {
                    circlePolylines.AddRange(hatchLines);
                }
            }

            return circlePolylines;
        }

        /// <summary>
        /// Draws one segment of length size centred on center along dirY; for size 4 the ends lie 2
        /// units each side. A zero size or zero direction gives an empty list.
        /// </summary>
        private static IList<Point3D[]> DrawDatumSymbolLine(double size, Point3D center, Direction lineweightPlaneNormal,
            Direction dirX, Direction dirY)
        {
            if (size <= 0 || dirX.IsZero || dirY.IsZero)
            {
                return EmptyList<Point3D[]>.Default;
            }

            IList<Point3D[]> lines = new List<Point3D[]>();
            lines.Add(new[] { center + dirY * (size * 0.5), center - dirY * (size * 0.5) });
            return lines;
        }

        /// <summary>
        /// Copies the oblique line geometry for the given size, centre and directions into a list;
        /// gives an empty list when that geometry cannot be built.
        /// </summary>
        private static IList<Point3D[]> DrawObliqueLine(double size, Point3D center, Direction dirX, Direction dirY)
        {
            Point3D[][] obliqueLines;
            if (!DatumTargetPoint.TryGetObliqueLineGeometry(size, center, dirX, dirY, out obliqueLines))
            {
                return EmptyList<Point3D[]>.Default;
            }

            IList<Point3D[]> lines = new List<Point3D[]>();
            foreach (Point3D[] line in obliqueLines)
            {
                lines.Add(line);
            }

            return lines;
        }

        /// <summary>
        /// Draws the terminator at the end of a leader polyline by its rendered end style. arrowDir
        /// points from the last point back along the leader; datum-triangle cases flip it so the
        /// triangle's base sits on the leader end. dirZ is the parent frame's normal when the
        /// leader has a framed parent, otherwise the global Z.
        /// </summary>
        private static IList<Point3D[]> DrawLeaderArrow(ILeader leader, Point3D[] polyline, Direction arrowDir)
        {
            Vector tempShift = Vector.Zero;
            LeaderTerminatorStyle endStyle = leader.EndStyleAsRendered;
            LeaderTerminatorFillStyle fillStyle = endStyle.FillStyle;
            double arrowLength = leader.EndArrowEffectiveLength;
            double arrowWidth = leader.EndArrowEffectiveWidth;
            double terminatorSize = leader.EndTerminatorEffectiveSize;

            Direction dirZ = Direction.DirZ;
            IFramedEvaluation parent = leader.GetParent<IFramedEvaluation>();
            if (parent != null)
            {
                dirZ = parent.Frame.DirZ;
            }

            IList<Point3D[]> arrowPolylines = new List<Point3D[]>();
            // The terminator always sits at the last polyline point.
            Point3D endPoint = polyline[polyline.Length - 1];
            Direction normalDir;
            Point3D tipPoint;

            switch (endStyle.Shape)
            {
                case LeaderTerminatorShape.Ball:
                    if (leader.DatumSymbolTriangleDirection.HasValue)
                    {
                        normalDir = GetNormalDirection(arrowDir.UnitVector, leader.DatumSymbolTriangleDirection.Value);
                        arrowDir = -arrowDir;
                        // After flipping, tipPoint lies one arrow length back along the leader, so
                        // DrawArrow puts the base back on the end point and the apex points along
                        // the leader.
                        tipPoint = endPoint - arrowLength * arrowDir;
                        // The half-width is the length divided by 1.73205; for a length of 1.73205
                        // the half-width is exactly 1.
                        arrowWidth = arrowLength / 1.73205;
                        arrowPolylines = DrawArrow(tipPoint, arrowDir, normalDir, arrowLength, arrowWidth,
                            LeaderTerminatorFillStyle.Solid);
                    }
                    else if (fillStyle == LeaderTerminatorFillStyle.Solid)
                    {
                        // Without a datum triangle direction, a ball is a circle of the terminator
                        // size, hatched only for Solid fill.
                        arrowPolylines = DrawFilledCircle(terminatorSize, endPoint, dirZ);
                    }
                    else
                    {
                        arrowPolylines = DrawCircle(terminatorSize, endPoint, dirZ);
                    }

                    break;
                case LeaderTerminatorShape.DatumTriangle:
                    if (leader.DatumSymbolTriangleDirection.HasValue)
                    {
                        normalDir = GetNormalDirection(arrowDir.UnitVector, leader.DatumSymbolTriangleDirection.Value);
                        arrowDir = -arrowDir;
                        tipPoint = endPoint - arrowLength * arrowDir;
                        arrowWidth = arrowLength / 1.73205;
                        arrowPolylines = DrawArrow(tipPoint + tempShift, arrowDir, normalDir, arrowLength, arrowWidth,
                            fillStyle);
                    }
                    else
                    {
                        // Without a triangle direction, a datum triangle is drawn as oblique lines
                        // at the end point, normal to the leader within the parent's plane.
                        normalDir = GetNormalDirection(arrowDir.UnitVector, dirZ);
                        arrowPolylines = DrawObliqueLine(arrowLength, endPoint, arrowDir, normalDir);
                    }

                    break;
                case LeaderTerminatorShape.None:
                    break;
                default:
                    // A datum symbol offset line takes priority and draws a single line at the end
                    // point; its normal uses the triangle direction.
                    if (leader.DatumSymbolOffsetLineLength.HasValue)
                    {
                        normalDir = GetNormalDirection(arrowDir.UnitVector, leader.DatumSymbolTriangleDirection.Value);
                        arrowPolylines = DrawDatumSymbolLine(leader.DatumSymbolOffsetLineLength.Value, endPoint, dirZ,
                            arrowDir, normalDir);
                    }
                    else
                    {
                        INote parentNote = parent as INote;
                        // Datum symbol leaders, known by a triangle direction or by a datum symbol
                        // parent note, get the flipped triangle; other leaders get a normal arrow
                        // with its tip at the end point.
                        if (leader.DatumSymbolTriangleDirection.HasValue ||
                            (parentNote != null && parentNote.IsDatumSymbol))
                        {
                            if (leader.DatumSymbolTriangleDirection.HasValue)
                            {
                                normalDir = GetNormalDirection(arrowDir.UnitVector,
                                    leader.DatumSymbolTriangleDirection.Value);
                            }
                            else
                            {
                                normalDir = GetNormalDirection(arrowDir.UnitVector, dirZ);
                            }

                            arrowDir = -arrowDir;
                            tipPoint = endPoint - arrowLength * arrowDir;
                            arrowWidth = arrowLength / 1.73205;
                        }
                        else
                        {
                            tipPoint = endPoint;
                            normalDir = GetNormalDirection(arrowDir.UnitVector, dirZ);
                        }

                        arrowPolylines = DrawArrow(tipPoint + tempShift, arrowDir, normalDir, arrowLength, arrowWidth,
                            fillStyle);
                    }

                    break;
            }

            return arrowPolylines;
        }

        /// <summary>
        /// Returns the leader line plus its extra drawings: an all-around circle at the shoulder
        /// when needed, and the end terminator. For solid or blanked ball and closed-arrow ends,
        /// the last leader point is then pulled back along the leader so the line stops at the
        /// terminator.
        /// </summary>
        public static IList<Point3D[]> GetPolylinesForLeader(ILeader leader)
        {
            IList<Point3D[]> polylines = new List<Point3D[]>();

            Point3D[] leaderPolyline;
            // A centre-connected polyline is used when one exists; otherwise the leader's own
            // polyline is used.
            if (!TextConnectPointTagHelper.TryGetCenterConnectLeaderPolyline(leader, out leaderPolyline))
            {
                leaderPolyline = leader.GetPolyline();
            }

            polylines.Add(leaderPolyline);

            if (leader.AllAround)
            {
                Direction dirZ = Direction.DirZ;
                IFramedEvaluation parent = leader.GetParent<IFramedEvaluation>();
                if (parent != null)
                {
                    dirZ = parent.Frame.DirZ;
                }

                bool centerConnected = false;
                // An all-around circle is drawn only when no parent-terminal point has the
                // standard centre-connect tag.
                foreach (IParentTerminalLeaderPoint point in leader.WalkPoints<IParentTerminalLeaderPoint>())
                {
                    if (CenterConnectPointTag.StandardTag.Equals(point.ConnectTag))
                    {
                        centerConnected = true;
                        break;
                    }
                }

                if (!centerConnected)
                {
                    IStartShoulderLeaderPoint shoulderPoint = leader.StartShoulderLeaderPoint;
                    if (shoulderPoint != null)
                    {
                        INote parentNote = leader.Parent as INote;
                        if (parentNote != null)
                        {
                            // The circle radius is half the first paragraph's font size scaled to
                            // model space, centred on the start shoulder point.
                            IList<Point3D[]> allAroundCircle = DrawCircle(
                                parentNote.TransformToModelScale *
                                parentNote.NoteText.Paragraphs[0].Properties.TextProperties.FontSize / 2,
                                shoulderPoint.Location, dirZ);
                            polylines.AddRange(allAroundCircle);
                        }
                    }
                }
            }

            if (leaderPolyline.Length >= 2)
            {
                int lastIndex = leaderPolyline.Length - 1;
                // The direction runs from the last point toward the one before it, so it points
                // back along the leader.
                Direction arrowDir = (leaderPolyline[lastIndex - 1] - leaderPolyline[lastIndex]).Direction;
                if (!arrowDir.IsZero)
                {
                    IList<Point3D[]> arrowPolylines = DrawLeaderArrow(leader, leaderPolyline, arrowDir);
                    LeaderTerminatorStyle endStyle = leader.EndStyleAsRendered;
                    double arrowLength = leader.EndArrowEffectiveLength;
                    double terminatorSize = leader.EndTerminatorEffectiveSize;

                    // The end is moved after the arrow is drawn, so the arrow keeps the original
                    // end point while the leader line, already in the list, is shortened.
                    if (endStyle.FillStyle == LeaderTerminatorFillStyle.Solid ||
                        endStyle.FillStyle == LeaderTerminatorFillStyle.Blanked)
                    {
                        if (endStyle.Shape == LeaderTerminatorShape.Ball)
                        {
                            leaderPolyline[lastIndex] = leaderPolyline[lastIndex] + terminatorSize * arrowDir;
                        }
                        else if (endStyle.Shape == LeaderTerminatorShape.ArrowClosed)
                        {
                            leaderPolyline[lastIndex] = leaderPolyline[lastIndex] + arrowLength * arrowDir;
                        }
                    }

                    polylines.AddRange(arrowPolylines);
                }
            }

            return polylines;
        }

        /// <summary>
        /// Converts a free leader's line and terminator drawings to a PMI list; returns null when
        /// every polyline was dropped for having fewer than two distinct points.
        /// </summary>
        public static PmiPolylineList CreatePolylineListForFreeLeader(ILeader leader, double unitScale)
        {
            PmiPolylineList pmiPl = new PmiPolylineList(0);
            foreach (Point3D[] polyline in GetPolylinesForLeader(leader))
            {
                AddPolyline(pmiPl, polyline, unitScale);
            }

            if (pmiPl.Count > 0)
            {
                return pmiPl;
            }

            return null;
        }

        /// <summary>
        /// Converts the drawings of every leader child of the annotation into one list, skipping
        /// polylines with fewer than two points; returns null when nothing was added.
        /// </summary>
        private static PmiPolylineList CreatePolylineListForLeaders(IAnnotation annotation, IPlane annPlane,
            double unitScale)
        {
            PmiPolylineList pmiPl = new PmiPolylineList(0);
            foreach (ILeader leader in annotation.GetChildren<ILeader>())
            {
                foreach (Point3D[] polyline in GetPolylinesForLeader(leader))
                {
                    if (polyline.Length < 2)
                    {
                        continue;
                    }

                    PmiPolyline pmiLeaderLine = new PmiPolyline();
                    foreach (Point3D point in polyline)
                    {
                        pmiLeaderLine.Add(new double[] { point.X * unitScale, point.Y * unitScale, point.Z * unitScale });
                    }

                    if (pmiLeaderLine.Count > 0)
                    {
                        pmiPl.Add(pmiLeaderLine);
                    }
                }
            }

            if (pmiPl.Count > 0)
            {
                return pmiPl;
            }

            return null;
        }

        /// <summary>
        /// Replaces every ':' in the id text with ';', so ':' appears in part paths only as the
        /// terminator that GetPartPath writes after each id.
        /// </summary>
        private static string ConvertId(ObjectId id)
        {
            return id.ToString().Replace(':', ';');
        }

        /// <summary>
        /// Builds the part path text used in face and edge markup. With no instance path, it is
        /// "name.part;id:" for the master of the owning part, or null when there is none. Otherwise
        /// one entry is written per component, from the end of the path toward index 0:
        /// ".asm;id:\0" entries, with index 0 written last as ".part;id:\0\0".
        /// </summary>
        private static string GetPartPath(IEvaluation eval)
        {
            IList<IInstance> pathToRoot = Occurrence.GetPathToRoot(eval);
            if (pathToRoot.Count == 0)
            {
                IPart part = eval.GetParentOrSelf<IPart>();
                if (part != null)
                {
                    IPart masterPart = Occurrence.GetMaster(part);
                    string partName = CaptionHelper.GetName(masterPart, true);
                    return string.Format("{0}.part;{1}:", partName, ConvertId(masterPart.Id));
                }
            }
            else
            {
                string partPath = string.Empty;
                for (int i = pathToRoot.Count - 1; i >= 0; i--)
                {
                    IComponent component = Occurrence.GetMaster(pathToRoot[i]) as IComponent;
                    if (component != null)
                    {
                        IPart masterPart = Occurrence.GetMaster(component.Source);
                        string partName = CaptionHelper.GetName(masterPart, true);
                        if (i == 0)
                        {
                            partPath += string.Format("{0}.part;{1}:\\0\\0", partName, ConvertId(masterPart.Id));
                        }
                        else
                        {
                            partPath += string.Format("{0}.asm;{1}:\\0", partName, ConvertId(masterPart.Id));
                        }
                    }
                }

                return partPath;
            }

            return null;
        }

        /// <summary>
        /// Compares the geometry's runtime type name, ignoring case, against three extension
        /// reference type names; those items are left out of dimension entity ids.
        /// </summary>
        private static bool IsExtensionReferenceType(IDerivedGeometry geom)
        {
            Type type = geom.GetType();
            if (string.Compare(type.Name, "LengthExtensionReference", true) == 0 ||
                string.Compare(type.Name, "DiameterExtensionReference", true) == 0 ||
                string.Compare(type.Name, "LinearExtensionReference", true) == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Collects attribute ids for the determinants of a dimension's geometry items, skipping
        /// extension references. A nominal hole contributes the ids of its faces instead of its own
        /// id, and null or empty ids are dropped.
        /// </summary>
        private static PmiEntitiesIdsList CreatePmiEntitiesIdsList(IDimension dimension)
        {
            PmiEntitiesIdsList entitiesIds = new PmiEntitiesIdsList();
            foreach (IDerivedGeometry geom in dimension.Items)
            {
                if (IsExtensionReferenceType(geom))
                {
                    continue;
                }

                foreach (IEvaluation determinant in geom.Determinants(dimension.Context))
                {
                    if (determinant is INominalHole)
                    {
                        foreach (INominalFace face in (determinant as INominalHole).Faces)
                        {
                            string faceId = SetPmiAttribute(face);
                            if (!string.IsNullOrEmpty(faceId))
                            {
                                entitiesIds.Add(faceId);
                            }
                        }

                        continue;
                    }

                    string determinantId = SetPmiAttribute(determinant);
                    if (!string.IsNullOrEmpty(determinantId))
                    {
                        entitiesIds.Add(determinantId);
                    }
                }
            }

            return entitiesIds;
        }

        /// <summary>
        /// Collects attribute ids of the datum feature's determinant faces, dropping null or empty
        /// results.
        /// </summary>
        private static PmiEntitiesIdsList CreatePmiEntitiesIdsList(IDatumFeature datumFeature)
        {
            PmiEntitiesIdsList entitiesIds = new PmiEntitiesIdsList();
            foreach (INominalFace face in datumFeature.Determinants)
            {
                string faceId = SetPmiAttribute(face);
                if (!string.IsNullOrEmpty(faceId))
                {
                    entitiesIds.Add(faceId);
                }
            }

            return entitiesIds;
        }

        /// <summary>
        /// Builds a PMI pattern with one member per pattern member, each holding its transform as
        /// doubles and the attribute ids of its faces.
        /// </summary>
        public static Pmi.Pattern CreatePmiPattern(IPattern pattern)
        {
            Pmi.Pattern pmiPattern = new Pmi.Pattern();
            foreach (IPatternMember member in pattern.Members)
            {
                Pmi.PatternMember pmiMember = new Pmi.PatternMember(member.Transform.ToDouble());
                foreach (INominalFace face in member.Faces)
                {
                    string faceId = SetPmiAttribute(face);
                    if (!string.IsNullOrEmpty(faceId))
                    {
                        pmiMember.Add(faceId);
                    }
                }

                pmiPattern.Add(pmiMember);
            }

            return pmiPattern;
        }

        /// <summary>
        /// Collects attribute ids of the feature control frame's nominal faces, dropping null or
        /// empty results.
        /// </summary>
        private static PmiEntitiesIdsList CreatePmiEntitiesIdsList(IFeatureControlFrame fcf)
        {
            PmiEntitiesIdsList entitiesIds = new PmiEntitiesIdsList();
            foreach (INominalFace face in fcf.NominalFaces)
            {
                string faceId = SetPmiAttribute(face);
                if (!string.IsNullOrEmpty(faceId))
                {
                    entitiesIds.Add(faceId);
                }
            }

            return entitiesIds;
        }

        /// <summary>
        /// Collects attribute ids of what each leader's end terminator attaches to, skipping datum
        /// targets.
        /// </summary>
        private static PmiEntitiesIdsList CreatePmiEntitiesIdsList(IAnnotation annotation)
        {
            PmiEntitiesIdsList entitiesIds = new PmiEntitiesIdsList();
            foreach (ILeader leader in annotation.GetChildren<ILeader>())
            {
                foreach (IEvaluation determinant in leader.EndTerminator.Determinants)
                {
                    if (determinant is IDatumTarget)
                    {
                        continue;
                    }

                    string determinantId = SetPmiAttribute(determinant);
                    if (!string.IsNullOrEmpty(determinantId))
                    {
                        entitiesIds.Add(determinantId);
                    }
                }
            }

            return entitiesIds;
        }

        /// <summary>
        /// Returns the PMI attribute string of a nominal face or edge, or null for any other
        /// evaluation. It works on the master face or edge; when the modeler attribute does not yet
        /// contain this entity's markup, the markup is prepended and written back, so repeated
        /// calls add it once. The returned value is the whole attribute string, not only the
        /// markup.
        /// </summary>
        private static string SetPmiAttribute(IEvaluation eval)
        {
            string partPath = GetPartPath(eval);

            INominalFace face = eval as INominalFace;
            if (face != null)
            {
                INominalFace masterFace = Occurrence.GetMaster(face);
                Modeler.IHasAttributes modelerFace = masterFace.ModelerFace;
                string attribute = modelerFace.GetAttribute(Modeler.AttributeType.String);
                string markup = PmiExporter.PmiFaceAttributeValueMarkup(
                    Convert.ToString(masterFace.Id.Value, CultureInfo.InvariantCulture), partPath);
                if (string.IsNullOrEmpty(attribute) || !attribute.Contains(markup))
                {
                    string newAttribute = markup + attribute;
                    modelerFace.SetAttribute(Modeler.AttributeType.String, newAttribute);
                    return newAttribute;
                }

                return attribute;
            }

            INominalEdge edge = eval as INominalEdge;
            if (edge != null)
            {
                INominalEdge masterEdge = Occurrence.GetMaster(edge);
                Modeler.IHasAttributes modelerEdge = masterEdge.ModelerEdge;
                string attribute = modelerEdge.GetAttribute(Modeler.AttributeType.String);
                string markup = PmiExporter.PmiEdgeAttributeValueMarkup(
                    Convert.ToString(masterEdge.Id.Value, CultureInfo.InvariantCulture), partPath);
                if (string.IsNullOrEmpty(attribute) || !attribute.Contains(markup))
                {
                    string newAttribute = markup + attribute;
                    modelerEdge.SetAttribute(Modeler.AttributeType.String, newAttribute);
                    return newAttribute;
                }

                return attribute;
            }

            return null;
        }

        public static PmiAnnotation CreateFreeLeader(ILeader leader, double unitScale, IPlane annPlane, AnnotationView annView)
        {

            //Creating only certain free leaders - increases the risk. 
            //Leaders such as datum symbol leaders already have notes previously created

            if (!(leader.Parent is IDatum))
            {
                return null;
            }

            // Only leaders whose parent is a datum reach this point; other leaders have already
            // returned null.
            int id = leader.Id.Value;

            string name = string.Empty;
            bool visible = !AppearanceHelper.IsVisible(leader);

            double[] location = { 0, 0, 0 };
            Orientation anchorOrientation = Orientation.Normal;
            double horOffset = 0;
            double depth = 0;
            AnchorPosition anchorPosition = AnchorPosition.MiddleUpper;
            FrameType frameType = FrameType.None;

            PmiAnnotation pmiLeader = PmiAnnotation.CreatePmiAnnotation(id, unitScale, name,
                AnnotationType.FreeLeader, visible,
                location, anchorOrientation, horOffset, depth * unitScale, anchorPosition, frameType);

            // The single leader is converted as the record's only leader, with points in the plane
            // frame.
            AddAnnotationLeaders(pmiLeader, CollectionHelper.Collection(leader), annPlane);

            // Entity ids are what the end terminator attaches to, skipping datum targets, the same
            // rule used for annotation leaders.
            foreach (IEvaluation determinant in leader.EndTerminator.Determinants)
            {
                if (determinant is IDatumTarget)
                {
                    continue;
                }

                {

                    string determinantGUIDString = SetPmiAttribute(determinant);

                    if (!string.IsNullOrEmpty(determinantGUIDString))
                    {
                        pmiLeader.EntitiesIds.Add(determinantGUIDString);
                    }
                }
            }

            // The leader's drawn line and terminator form the polyline list when any polyline
            // survives.
            PmiPolylineList pmiPlList = CreatePolylineListForFreeLeader(leader, unitScale);
            if (pmiPlList != null)
            {
                pmiLeader.AddPolylineList(pmiPlList);
            }

            pmiLeader.AnnotationPlane = annView;
            pmiLeader.IsValid = true;
            annView.Add(pmiLeader);
            return pmiLeader;
        }

        /// <summary>
        /// Builds a view whose origin is scaled by unitScale while the X and Y axes are copied as
        /// unscaled directions.
        /// </summary>
        public static AnnotationView CreateAnnotationView(IFrame frame, double unitScale)
        {
            double[] viewOrigin = new double[] { frame.Origin.X * unitScale, frame.Origin.Y * unitScale, frame.Origin.Z * unitScale };

            double[] viewDirX = new double[] { frame.DirX.X, frame.DirX.Y, frame.DirX.Z };

            double[] viewDirY = new double[] { frame.DirY.X, frame.DirY.Y, frame.DirY.Z };

            return new AnnotationView(viewOrigin, viewDirX, viewDirY);
        }

        /// <summary>
        /// Same as the shorter overload, and also passes the view name, the datum flag and the
        /// layer visibility flag to the view.
        /// </summary>
        public static AnnotationView CreateAnnotationView(IFrame frame, double unitScale, string viewname,
            bool datumIsChecked, bool layerIsVisible)
        {
            double[] viewOrigin = new double[] {frame.Origin.X*unitScale, frame.Origin.Y*unitScale, frame.Origin.Z*unitScale};

            double[] viewDirX = new double[] { frame.DirX.X, frame.DirX.Y, frame.DirX.Z };

            double[] viewDirY = new double[] { frame.DirY.X, frame.DirY.Y, frame.DirY.Z };

            return new AnnotationView(viewOrigin, viewDirX, viewDirY, viewname, datumIsChecked, layerIsVisible);
        }

        /// <summary>
        /// Adds one exporter property for each custom document property of boolean, number, text or
        /// date type, keeping its name and value; properties of other types are skipped.
        /// </summary>
        public static void ExportCustomDocumentProperties(IDocument doc, PmiExporter pmiExporter)
        {
            foreach (var customProperty in doc.CustomProperties.Properties)
            {
                if (customProperty is CustomDocumentBoolProperty)
                {
                    var prop = customProperty as CustomDocumentBoolProperty;
                    pmiExporter.AddCustomUserProperty(new CustomUserBoolProperty(
                        prop.Name,
                        prop.Value));
                }
                else if (customProperty is CustomDocumentNumberProperty)
                {
                    var prop = customProperty as CustomDocumentNumberProperty;
                    pmiExporter.AddCustomUserProperty(new CustomUserNumberProperty(
                        prop.Name,
                        prop.Value));
                }
                else if (customProperty is CustomDocumentTextProperty)
                {
                    var prop = customProperty as CustomDocumentTextProperty;
                    pmiExporter.AddCustomUserProperty(new CustomUserTextProperty(
                        prop.Name,
                        prop.Value));
                }
                else if (customProperty is CustomDocumentDateProperty)
                {
                    var prop = customProperty as CustomDocumentDateProperty;
                    pmiExporter.AddCustomUserProperty(new CustomUserDateProperty(
                        prop.Name,
                        prop.Value));
                }
            }
        }

        /// <summary>
        /// Adds one exporter property for each custom attribute of the master part that is of
        /// boolean, number, text or date type; other attribute types are skipped.
        /// </summary>
        public static void ExportCustomComponentProperties(IPart masterPart, PmiExporter pmiExporter)
        {
            foreach (var partCustomProperty in masterPart.GetChildren<ICustomUserAttribute>())
            {
                if (partCustomProperty is CustomUserBoolAttribute)
                {
                    var prop = partCustomProperty as CustomUserBoolAttribute;
                    pmiExporter.AddCustomUserProperty(new CustomUserBoolProperty(
                        prop.Name,
                        prop.Value));
                }
                else if (partCustomProperty is CustomUserNumberAttribute)
                {
                    var prop = partCustomProperty as CustomUserNumberAttribute;
                    pmiExporter.AddCustomUserProperty(new CustomUserNumberProperty(
                        prop.Name,
                        prop.Value));
                }
                else if (partCustomProperty is CustomUserTextAttribute)
                {
                    var prop = partCustomProperty as CustomUserTextAttribute;
                    pmiExporter.AddCustomUserProperty(new CustomUserTextProperty(
                        prop.Name,
                        prop.Value));
                }
                else if (partCustomProperty is CustomUserDateAttribute)
                {
                    var prop = partCustomProperty as CustomUserDateAttribute;
                    pmiExporter.AddCustomUserProperty(new CustomUserDateProperty(
                        prop.Name,
                        prop.Value));
                }
            }
        }

        /// <summary>
        /// Writes material properties for a part whose effective material is set and not the
        /// default one: the fluid flag, then one text property per material property type found on
        /// the material.
        /// </summary>
        public static void ExportCustomMaterial(IPart masterPart, PmiExporter pmiExporter)
        {
            IMaterial material = masterPart.EffectiveMaterial;

            if (material == null || material.IsDefaultMaterial)
            {
                return;
            }

            // The fluid flag is written for every exported material, even when no other property
            // is found.
            pmiExporter.AddCustomUserProperty(new CustomUserBoolProperty(MaterialPrefix + MaterialFluid, material.IsFluid));

            // Each property name is the prefix plus the enum member name; a type with no stored
            // property is written only for Name and Density, from the material's own fields.
            foreach (MaterialPropertyType type in Enum.GetValues(typeof(MaterialPropertyType)))
            {
                MaterialProperty materialProperty = material.MaterialProperties.GetProperty(MaterialLibraryPropertyList.GetTechnicalMaterialPropertyName(type));
                string propertyName = MaterialPrefix + Enum.GetName(typeof(MaterialPropertyType), type);
                if (materialProperty != null)
                {
                    pmiExporter.AddCustomUserProperty(new CustomUserTextProperty(propertyName, materialProperty.FullValue));
                }
                else if (type == MaterialPropertyType.Name)
                {
                    pmiExporter.AddCustomUserProperty(new CustomUserTextProperty(propertyName, material.Name));
                }
                else if (type == MaterialPropertyType.Density)
                {
                    // Density is written with the invariant culture followed by the unit text; for
                    // example 7850 gives "7850 kg/m^3".
                    string densityValueStr = Convert.ToString(material.Density, CultureInfo.InvariantCulture) + " " + MaterialDensitySymbol;
                    pmiExporter.AddCustomUserProperty(new CustomUserTextProperty(propertyName, densityValueStr));
                }
            }
        }
    }

}
