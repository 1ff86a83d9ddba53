/*
 * Turns imported PMI data into model objects on a part: reference coordinate systems, planes, axes
 * and points; polyline annotations; text and flag notes with leaders; datum features; and datum
 * feature symbols. The static reference-geometry method gets its layers as arguments, while the
 * instance methods share the helper's fields: `datum` hosts notes, polylines and symbols, `plane`
 * gives the frame for PMI positions, and `layer` plus the imported layers decide where objects are
 * drawn. Positions stored in an annotation are mapped into the model through
 * `Matrix.CreateTransformToFrame(plane.Origin, plane.DirX, plane.DirY)`.
 * `InsertDatumFeatureSymbol` looks up features in the dictionary that `CreateDatumFeatures`
 * returns, and builds a feature on the spot when its id is absent.
 */
using OblaLio;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Pmi;
using AnchorPosition = OblaLio.Pmi.AnchorPosition;
using FrameType = OblaLio.Pmi.FrameType;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using OblaLio.Validation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    public partial class PmiAnnotationsHelper
    {
        /// <summary>
        /// Walks the importer's reference geometry and creates one model object per item. The four
        /// type tests are separate `if`s, not `else if`, so each item is checked against all four
        /// kinds. Every branch picks its layer the same way: hidden items go to
        /// `importedHiddenAnnotations`; otherwise the default layer is swapped for
        /// `importedAnnotationPlanes` and any other layer is kept. Each branch then sets
        /// `IsVisible` on the layer definition, not on the object. Items that share a layer
        /// therefore overwrite each other's setting, and the last one processed wins.
        /// </summary>
        public static void InsertReferenceGeometry(IPart part, PmiImporter pmiImporter, ILayer importedAnnotationPlanes, ILayer importedHiddenAnnotations, ILayer layer)
        {
            foreach (PmiReferenceGeometry pmiReferenceGeometry in (pmiImporter.ReferenceGeometryList))
            {
                if (pmiReferenceGeometry is PmiCoordinateSystem)
                {
                    PmiCoordinateSystem pmiCoordinateSystem = pmiReferenceGeometry as PmiCoordinateSystem;
                    // Origin, X and Y are each read as three-element arrays, so `Origin`, `DirX`
                    // and `DirY` need at least three entries or indexing throws.
                    Point3D origin = new Point3D(pmiCoordinateSystem.Origin[0], pmiCoordinateSystem.Origin[1], pmiCoordinateSystem.Origin[2]);
                    Direction dirX = new Direction(pmiCoordinateSystem.DirX[0], pmiCoordinateSystem.DirX[1], pmiCoordinateSystem.DirX[2]);
                    Direction dirY = new Direction(pmiCoordinateSystem.DirY[0], pmiCoordinateSystem.DirY[1], pmiCoordinateSystem.DirY[2]);
                    IFrame frame = new Frame(origin, dirX, dirY);
                    var cs = CoordinateSystem.Create(part, frame, pmiCoordinateSystem.Name);
                    cs.Layer = pmiCoordinateSystem.Hidden ? importedHiddenAnnotations : (layer.IsDefault ? importedAnnotationPlanes : layer);
                    cs.Layer.Definition.IsVisible = pmiCoordinateSystem.LayerIsVisible;
                }
                if (pmiReferenceGeometry is PmiReferencePlane)
                {
                    PmiReferencePlane pmiReferencePlane = pmiReferenceGeometry as PmiReferencePlane;
                    Point3D cornerPoint1 = new Point3D(pmiReferencePlane.CornerPnt1[0], pmiReferencePlane.CornerPnt1[1], pmiReferencePlane.CornerPnt1[2]);
                    Point3D cornerPoint2 = new Point3D(pmiReferencePlane.CornerPnt2[0], pmiReferencePlane.CornerPnt2[1], pmiReferencePlane.CornerPnt2[2]);
                    Point3D cornerPoint3 = new Point3D(pmiReferencePlane.CornerPnt3[0], pmiReferencePlane.CornerPnt3[1], pmiReferencePlane.CornerPnt3[2]);
                    Point3D cornerPoint4 = new Point3D(pmiReferencePlane.CornerPnt4[0], pmiReferencePlane.CornerPnt4[1], pmiReferencePlane.CornerPnt4[2]);
                    // Only the first three corners define the plane.
                    var plane = OblaLio.Geometry.Plane.Create(cornerPoint1, cornerPoint2, cornerPoint3);
                    // When `Plane.Create` returns null for these corners, the item is skipped. No
                    // datum is made and the layer visibility is left untouched.
                    if (plane == null)
                    {
                        continue;
                    }
                    ILayer drawLayer = pmiReferencePlane.Hidden ? importedHiddenAnnotations : (layer.IsDefault ? importedAnnotationPlanes : layer);
                    // A blank or null PMI name falls back to a generated reference-plane name from
                    // `ObjectNameFactory`.
                    var referencePlane = Datum.CreateComplete(part, plane, DatumType.ReferencePlane, drawLayer, string.IsNullOrEmpty(pmiReferencePlane.Name) ? ObjectNameFactory.Instance.GetName(ObjectNameType.ReferencePlane) : pmiReferencePlane.Name);
                    // An unchecked datum is hidden on its own through `AppearanceHelper`,
                    // separately from the layer visibility set on the next line.
                    if (!pmiReferencePlane.DatumIsChecked)
                    {
                        AppearanceHelper.SetVisible(referencePlane, new bool?(false), null);
                    }
                    referencePlane.Layer.Definition.IsVisible = pmiReferencePlane.LayerIsVisible;
                }
                if (pmiReferenceGeometry is PmiReferenceAxis)
                {
                    PmiReferenceAxis pmiReferenceAxis = pmiReferenceGeometry as PmiReferenceAxis;
                    Point3D startPoint = new Point3D(pmiReferenceAxis.StartPoint[0], pmiReferenceAxis.StartPoint[1], pmiReferenceAxis.StartPoint[2]);
                    Point3D endPoint = new Point3D(pmiReferenceAxis.EndPoint[0], pmiReferenceAxis.EndPoint[1], pmiReferenceAxis.EndPoint[2]);
                    // The axis line starts at `StartPoint` and points toward `EndPoint`. Only the
                    // direction of their difference is used, so the line stores no length.
                    var line = OblaLio.Geometry.Line.Create(startPoint, (endPoint - startPoint).Direction);
                    ILayer drawLayer = pmiReferenceAxis.Hidden ? importedHiddenAnnotations : (layer.IsDefault ? importedAnnotationPlanes : layer);
                    var datumline = DatumLine.CreateComplete(part, line, drawLayer, string.IsNullOrEmpty(pmiReferenceAxis.Name) ? DatumLine.DefaultName : pmiReferenceAxis.Name, AxisType.ReferenceAxis);
                    datumline.Layer.Definition.IsVisible = pmiReferenceAxis.LayerIsVisible;
                }
                if (pmiReferenceGeometry is PmiReferencePoint)
                {
                    PmiReferencePoint pmiReferencePoint = pmiReferenceGeometry as PmiReferencePoint;
                    // A reference point has no native datum here. It is wrapped as a
                    // point-geometry curve, trimmed, and placed as a sketch curve.
                    ITrimmedCurve tc = OblaLio.Geometry.TrimmedCurve.Create(new PointGeometryCurve(new Point3D(pmiReferencePoint.Position[0], pmiReferencePoint.Position[1], pmiReferencePoint.Position[2])));
                    // `DemandSketch` is called once for every reference point, with a null plane
                    // and a fresh container type.
                    var sketchCurveContainer = SketchHelper.DemandSketch(part, null, new SketchCurveContainerType());
                    ILayer drawLayer = pmiReferencePoint.Hidden ? importedHiddenAnnotations : (layer.IsDefault ? importedAnnotationPlanes : layer);
                    ISketchCurve curve = SketchCurve.CreateComplete(new SketchCurveCreationInfo(sketchCurveContainer, drawLayer), tc);
                    // A caption is set only when the PMI gives a name, so unnamed points get no
                    // caption.
                    if (!string.IsNullOrEmpty(pmiReferencePoint.Name))
                    {
                        CaptionHelper.SetName(curve, pmiReferencePoint.Name, false, true);
                    }
                    curve.Layer.Definition.IsVisible = pmiReferencePoint.LayerIsVisible;
                }
            }
        }

        /// <summary>
        /// Builds one polyline annotation on `datum` from every polyline in every polyline list,
        /// drawn on the hidden layer or on `importedPolylineAnnotations`. A null or empty
        /// `PolylineLists` creates nothing and renames nothing.
        /// </summary>
        private void InsertPolylinePMIAnnotation(PmiAnnotation pmiAnnotation)
        {
            ILayer drawLayer = pmiAnnotation.Hidden ? importedHiddenAnnotations : importedPolylineAnnotations;

            if (pmiAnnotation.PolylineLists != null && pmiAnnotation.PolylineLists.Count > 0)
            {
                List<List<Point3D>> polylineList = new List<List<Point3D>>();
                foreach (PmiPolylineList polylinesStorage in pmiAnnotation.PolylineLists)
                {
                    foreach (PmiPolyline polyLine in polylinesStorage)
                    {
                        List<Point3D> points = new List<Point3D>();

                        for (int i = 0; i < polyLine.Count - 1; i++)
                        {
                            Point3D point1 = new Point3D(polyLine[i][0], polyLine[i][1], polyLine[i][2]);
                            Point3D point2 = new Point3D(polyLine[i + 1][0], polyLine[i + 1][1], polyLine[i + 1][2]);
                            if (point1 != point2)
                            {
                                if (points.Count == 0)
                                {
                                    points.Add(point1);
                                }
                                points.Add(point2);
                            }
                        }

                        polylineList.Add(points);
                    }
                }
                var polylinePMI = PolylinesPMI.Create(datum, pmiAnnotation.Name, polylineList);
                // The datum's caption prefers the annotation plane's view name and falls back to
                // the annotation name. If both are empty, the datum keeps its current name.
                if (pmiAnnotation.AnnotationPlane != null && !string.IsNullOrEmpty(pmiAnnotation.AnnotationPlane.ViewName))
                {
                    CaptionHelper.SetName(datum, pmiAnnotation.AnnotationPlane.ViewName, false, true);
                }
                else if (!string.IsNullOrEmpty(pmiAnnotation.Name))
                {
                    CaptionHelper.SetName(datum, pmiAnnotation.Name, false, true);
                }
                AppearanceHelper.SetLayer(polylinePMI, drawLayer);
                // The annotation type is saved as an attribute keyed by the enum type's simple
                // name. The value is a one-byte array holding the enum's integer value. The
                // `(byte)` cast keeps only the low 8 bits, so values from 0 to 255 come back
                // unchanged.
                var typeName = pmiAnnotation.Type.GetType().GetSimpleName();
                var type = (int)pmiAnnotation.Type;
                byte[] values = { (byte)type };
                polylinePMI.SavedAttributes[typeName] = values;

            }
        }

        /// <summary>
        /// Returns true for any non-empty text that contains the lowercase substring "rtf"
        /// anywhere. The comparison is ordinal and case-sensitive.
        /// </summary>
        public static bool IsRTFString(string text)
        {
            if (string.IsNullOrEmpty(text) || !text.Contains("rtf"))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Creates a note, or appends to an existing one, for a text-type annotation. It then
        /// shifts the note to honour the anchor, sets its flag-note frame, and adds one leader per
        /// non-empty PMI leader. Returns the text that was filled, or null when the annotation's
        /// combined text is empty. In that case no note is created and nothing is appended.
        /// </summary>
        private IText InsertAnnotation(PmiAnnotation pmiAnnotation, IText intoThisText)
        {
            string textString = string.Empty;

            // All text pieces of the annotation are joined with no separator between them.
            foreach (var annotationText in pmiAnnotation)
            {
                textString += annotationText.Text;
            }

            if (string.IsNullOrEmpty(textString))
            {
                return null;
            }
            var annotationPosition = new Point3D(pmiAnnotation.Origin[0], pmiAnnotation.Origin[1], pmiAnnotation.Origin[2]);
            // The annotation origin is local to the annotation plane. The plane's transform maps
            // it into model space, and the same matrix is reused below for the anchor offset and
            // the leader points.
            var frame = Matrix.CreateTransformToFrame(plane.Origin, plane.DirX, plane.DirY);
            annotationPosition = frame * annotationPosition;

            INote note;
            IText text;
            // With no target text, a new note is created on `datum`, on the hidden layer or on
            // `layer`. Its default content is cleared before the PMI text is inserted and the
            // layout is refreshed. The refresh runs before `note.Width` and `note.Height` are read
            // below, so the anchor offset uses the size of the new content.
            if (intoThisText == null)
            {
                CreateNoteCommand.Execute(datum, annotationPosition, pmiAnnotation.Hidden ? importedHiddenAnnotations : layer, out note);
                text = note.NoteText;
                text.DeleteAll();

                InsertText(text, 1, textString, false);

                text.UpdateLayout();
            }
            else
            {
                // Existing text gets a line break followed by the new content, inserted at
                // position -1 in both calls. The note to move and decorate is that text's parent
                // note.
                text = intoThisText;
                text.InsertText(-1, "\n");
                InsertText(text, -1, textString, false);
                note = text.ParentNote;
            }

            // Width and height are read after the text is filled, so an appended block moves the
            // whole combined note.
            var noteWidth = note.Width;
            var noteHeight = note.Height;

            var dx = 0.0;
            var dy = 0.0;

            // The offset moves the note by fractions of its own size so that the chosen anchor
            // point lands on the annotation position. x shifts by 0, half or the full width to the
            // left, and y by 0, half or the full height. Example: a note 10 wide and 4 high with
            // `BottomRight` gets dx = -10 and dy = 4. `TopLeft` and any unlisted anchor leave the
            // note where it was created.
            AnchorPosition anchorPosition = pmiAnnotation.AnchorPosition;
            switch (anchorPosition)
            {
                case AnchorPosition.TopLeft:
                    dx = 0.0;
                    dy = 0.0;
                    break;
                case AnchorPosition.MiddleLeft:
                    dx = 0.0;
                    dy = noteHeight / 2;
                    break;
                case AnchorPosition.BottomLeft:
                    dx = 0.0;
                    dy = noteHeight;
                    break;
                case AnchorPosition.TopCenter:
                    dx = -noteWidth / 2;
                    dy = 0.0;
                    break;
                case AnchorPosition.MiddleCenter:
                    dx = -noteWidth / 2;
                    dy = noteHeight / 2;
                    break;
                case AnchorPosition.BottomCenter:
                    dx = -noteWidth / 2;
                    dy = noteHeight;
                    break;
                case AnchorPosition.TopRight:
                    dx = -noteWidth;
                    dy = 0.0;
                    break;
                case AnchorPosition.MiddleRight:
                    dx = -noteWidth;
                    dy = dy = noteHeight / 2;
                    break;
                case AnchorPosition.BottomRight:
                    dx = -noteWidth;
                    dy = noteHeight;
                    break;
                default:
                    break;
            }

            // The offset is built in plane coordinates and mapped through the plane transform. The
            // note frame is then translated by the result.
            var flagDx = new Vector(dx, dy, 0);
            flagDx = frame * flagDx;

            note.Frame = new Frame(note.Frame, Matrix.CreateTranslation(flagDx));

            // The connect location stays `Auto` unless a frame type below sets it to `Bottom`.
            // Triangle, parallelogram, octagon, pentagon and hexagon frames keep `Auto`.
            var textConnectPointLocation = TextSideConnectPointLocation.Auto;

            // Each frame type and its `...Leader` variant map to the same flag-note shape, so the
            // leader variants differ only in the PMI data. With `FrameType.None` the note's
            // flag-note type is not assigned at all. Any frame type not listed is set to
            // `FlagnoteType.None`.
            if (pmiAnnotation.FrameType != FrameType.None)
            {

                var flagNoteType = FlagnoteType.None;
                switch (pmiAnnotation.FrameType)
                {
                    case FrameType.BothFlag:
                    case FrameType.BothFlagLeader:
                        flagNoteType = FlagnoteType.BothFlag;
                        textConnectPointLocation = TextSideConnectPointLocation.Bottom;
                        break;
                    case FrameType.Circle:
                    case FrameType.CircleLeader:
                        flagNoteType = FlagnoteType.Circle;
                        textConnectPointLocation = TextSideConnectPointLocation.Bottom;
                        break;
                    case FrameType.Diamond:
                    case FrameType.DiamondLeader:
                        flagNoteType = FlagnoteType.Diamond;
                        textConnectPointLocation = TextSideConnectPointLocation.Bottom;
                        break;
                    case FrameType.Flag:
                    case FrameType.FlagLeader:
                        flagNoteType = FlagnoteType.LeftFlag;
                        textConnectPointLocation = TextSideConnectPointLocation.Bottom;
                        break;
                    case FrameType.LeftOblong:
                    case FrameType.LeftOblongLeader:
                        flagNoteType = FlagnoteType.LeftOblong;
                        textConnectPointLocation = TextSideConnectPointLocation.Bottom;
                        break;
                    case FrameType.Nota:
                    case FrameType.NotaLeader:
                        flagNoteType = FlagnoteType.Nota;
                        textConnectPointLocation = TextSideConnectPointLocation.Bottom;
                        break;
                    case FrameType.Oblong:
                    case FrameType.OblongLeader:
                        flagNoteType = FlagnoteType.Oblong;
                        textConnectPointLocation = TextSideConnectPointLocation.Bottom;
                        break;
                    case FrameType.Rectangle:
                    case FrameType.RectangleLeader:
                        flagNoteType = FlagnoteType.Rectangle;
                        textConnectPointLocation = TextSideConnectPointLocation.Bottom;
                        break;
                    case FrameType.RightFlag:
                    case FrameType.RightFlagLeader:
                        flagNoteType = FlagnoteType.RightFlag;
                        textConnectPointLocation = TextSideConnectPointLocation.Bottom;
                        break;
                    case FrameType.RightOblong:
                    case FrameType.RightOblongLeader:
                        flagNoteType = FlagnoteType.RightOblong;
                        textConnectPointLocation = TextSideConnectPointLocation.Bottom;
                        break;
                    case FrameType.Square:
                    case FrameType.SquareLeader:
                        flagNoteType = FlagnoteType.Square;
                        textConnectPointLocation = TextSideConnectPointLocation.Bottom;
                        break;
                    case FrameType.Triangle:
                    case FrameType.TriangleLeader:
                        flagNoteType = FlagnoteType.Triangle;
                        break;
                    case FrameType.RightParallelogramLeader:
                        flagNoteType = FlagnoteType.RightParallelogram;
                        break;
                    case FrameType.LeftParallelogramLeader:
                        flagNoteType = FlagnoteType.LeftParallelogram;
                        break;
                    case FrameType.OctagonLeader:
                        flagNoteType = FlagnoteType.Octagon;
                        break;
                    case FrameType.PentagonLeader:
                        flagNoteType = FlagnoteType.Pentagon;
                        break;
                    case FrameType.HexagonLeader:
                        flagNoteType = FlagnoteType.Hexagon;
                        break;
                    default:
                        break;
                }
                note.FlagnoteType = flagNoteType;
            }

            // The centres of the left and right underline tags are evaluated on the note text and
            // taken into model space. This happens after the note is moved and its frame type set.
            // The two points drive the choice of leader edge below.
            LeftUnderlineBottomLine.StandardTag.TryEvaluateInnerPoint(note.NoteText, out var leftFlagCenter);
            leftFlagCenter = note.TransformToModel * leftFlagCenter;
            RightUnderlineBottomLine.StandardTag.TryEvaluateInnerPoint(note.NoteText, out var rightFlagCenter);
            rightFlagCenter = note.TransformToModel * rightFlagCenter;

            // Leaders with no points are skipped. For the rest, only the last point is used, as
            // the leader's target.
            foreach (var pmiLeader in pmiAnnotation.Leaders)
            {
                if (pmiLeader.Count >= 1)
                {
                    var firstPoint = new Point3D(pmiLeader[pmiLeader.Count - 1][0], pmiLeader[pmiLeader.Count - 1][1], pmiLeader[pmiLeader.Count - 1][2]);
                    firstPoint = frame * firstPoint;
                    TextConnectPointEdge textConnectPointEdge = TextConnectPointEdge.Right;

                    // Without a frame, a target closer to the right centre than to the left one
                    // attaches on the `Left` edge. With a frame the test is reversed, and a target
                    // farther from the right centre attaches on the `Left` edge. When the two
                    // distances are equal, both cases keep `Right`.
                    if (pmiAnnotation.FrameType == FrameType.None)
                    {
                        if ((firstPoint - rightFlagCenter).Magnitude < (firstPoint - leftFlagCenter).Magnitude)
                        {
                            textConnectPointEdge = TextConnectPointEdge.Left;
                        }
                    }
                    else
                    {
                        if ((firstPoint - rightFlagCenter).Magnitude > (firstPoint - leftFlagCenter).Magnitude)
                        {
                            textConnectPointEdge = TextConnectPointEdge.Left;
                        }
                    }
                    // The target point is turned into derived point geometry, and the leader is
                    // joined to the note through a side tag built from the chosen edge and connect
                    // location.
                    var target = GetDerivedPointGeometry(pmiAnnotation, firstPoint);
                    var connectPointTag = TextConnectPointTagHelper.CreateSideConnectTag(textConnectPointEdge, textConnectPointLocation);
                    LeaderHelper.AddLeader(note, connectPointTag, target);
                }
            }
            return text;
        }

        /// <summary>
        /// Text annotations go straight through the shared note-building path, appending to
        /// `intoThisText` when it is given.
        /// </summary>
        private IText InsertText(PmiAnnotationText pmiAnnotationText, IText intoThisText)
        {
            return InsertAnnotation(pmiAnnotationText, intoThisText);
        }

        /// <summary>
        /// Flag notes always start a new note, because no existing text is passed.
        /// </summary>
        private IText InsertFlagNote(PmiAnnotationFlagNote pmiAnnotationFlagNote)
        {
            return InsertAnnotation(pmiAnnotationFlagNote, null);
        }

        /// <summary>
        /// Builds a datum feature for every datum-feature annotation and returns them keyed by the
        /// importer's annotation key. Features that carry associative links become datum-target-set
        /// features. As a side effect, every target they create is also recorded in `datumTargets`,
        /// keyed by the target annotation's id. Features without links are built from the nominal
        /// faces they reference. Features that cannot be built are left out of the result.
        /// </summary>
        private IDictionary<int, IDatumFeature> CreateDatumFeatures(PmiImporter pmiImporter, IDictionary<int, IDatumTarget> datumTargets)
        {
            // handle composite datum features

            IDictionary<int, IDatumFeature> datumFeatures = new Dictionary<int, IDatumFeature>();
            foreach (var item in pmiImporter.Annotations)
            {
                if (item.Value is PmiAnnotationDatumFeature)
                {
                    PmiAnnotationDatumFeature pmiDatumFeature = item.Value as PmiAnnotationDatumFeature;
                    if (pmiDatumFeature.AssociativeLinks.Count > 0)
                    {
                        IList<IDatumTarget> master = new List<IDatumTarget>();
                        foreach (var associativeLink in pmiDatumFeature.AssociativeLinks)
                        {
                            PmiAnnotation targetAnnotation = null;
                            // Link ids that do not resolve to an annotation are ignored. Resolved
                            // annotations that are not a target point, line or circle produce no
                            // target.
                            if (pmiImporter.Annotations.TryGetValue(associativeLink.Id, out targetAnnotation))
                            {
                                IDatumTarget target = null;
                                if (targetAnnotation is PmiAnnotationDatumTargetPoint)
                                {
                                    target = InsertDatumTargetPoint(targetAnnotation as PmiAnnotationDatumTargetPoint);
                                }
                                else if (targetAnnotation is PmiAnnotationDatumTargetLine)
                                {
                                    target = InsertDatumTargetLine(targetAnnotation as PmiAnnotationDatumTargetLine);
                                }
                                else if (targetAnnotation is PmiAnnotationDatumTargetCircle)
                                {
                                    target = InsertDatumTargetCircle(targetAnnotation as PmiAnnotationDatumTargetCircle);
                                }
                                if (target != null)
                                {
                                    master.Add(target);
                                    // `Dictionary.Add` throws on a duplicate key. A target
                                    // annotation reached a second time, through another link or
                                    // another feature, or already present in `datumTargets`,
                                    // raises an exception here.
                                    datumTargets.Add(targetAnnotation.Id, target);
                                }
                            }
                        }
                        if (master.Count > 0)
                        {
                            IDatumTargetSetDatumFeature datumFeature = null;
                            // A target set is attempted only when at least one target was built.
                            // If `TryCreate` fails, the feature is left out of the result, but its
                            // targets stay in `datumTargets`.
                            if (DatumTargetSetDatumFeature.TryCreate(master, out datumFeature))
                            {
                                // Label, children, caption and layer are all set on the master.
                                // The dictionary stores the object `TryCreate` returned.
                                IDatumTargetSetDatumFeature targetSetDatumFeature = Occurrence.GetMaster(datumFeature);
                                targetSetDatumFeature.Label = pmiDatumFeature.Label;
                                targetSetDatumFeature.Feature.AdoptChildren(Occurrence.GetMasters(master));
                                Caption.Demand(Presentation.GetPresentation(targetSetDatumFeature.Parent), targetSetDatumFeature, targetSetDatumFeature.Label);
                                AppearanceHelper.SetLayer(targetSetDatumFeature, importedAnnotationPlanes);
                                datumFeatures.Add(item.Key, datumFeature);
                            }
                        }
                    }
                    else
                    {
                        IDatumFeature datumFeature = CreateDatumFeature(pmiDatumFeature);
                        if (datumFeature != null)
                        {
                            datumFeatures.Add(item.Key, datumFeature);
                        }
                    }
                }
            }
            return datumFeatures;
        }

        /// <summary>
        /// Returns the datum feature for a set of nominal faces. A null or empty collection gives
        /// null. A feature that already exists on these faces is returned as it is, and its label,
        /// caption and layer are left unchanged. Only a newly created feature is labelled,
        /// captioned and put on the hidden layer or on `layer`. If creation fails, the result is
        /// null.
        /// </summary>
        private IDatumFeature CreateDatumFeature(ICollection<INominalFace> nominalFaces, string label, bool hidden)
        {
            if (nominalFaces == null || CollectionHelper.IsEmpty(nominalFaces))
            {
                return null;
            }
            IDatumFeature datumFeature = null;
            if (!DatumFeature.TryGetDatumFeature(nominalFaces, out datumFeature, false))
            {

                if (!DatumFeature.TryCreate(nominalFaces, out datumFeature, false))
                {
                    return null;
                }

                // `TryCreate` may return an occurrence. The caption and layer are applied to its
                // master, while the label is set through the returned object.
                IDatumFeature master = datumFeature;
                var occ = datumFeature as IDatumFeatureOcc;
                if (occ != null)
                {
                    master = occ.Master;
                }
                // The PMI label replaces the generated one only when it is not blank and differs
                // from it ignoring case. The caption then uses whichever label the feature ends up
                // with.
                if (!string.IsNullOrWhiteSpace(label) && string.Compare(datumFeature.Label, label, StringComparison.CurrentCultureIgnoreCase) != 0)
                {
                    datumFeature.Label = label;
                }
                Caption.Demand(Presentation.GetPresentation(master.Parent), master, datumFeature.Label);
                AppearanceHelper.SetLayer(master, hidden ? importedHiddenAnnotations : layer);
            }
            return datumFeature;
        }

        private IDatumFeature CreateDatumFeature(PmiAnnotationDatumFeature pmiDatumFeature)
        {
            // Only references that are nominal faces are passed on, so other geometric references
            // are dropped before the feature is looked up or created.
            ICollection<INominalFace> nominalFaces = CollectionHelper.Filter<IGeometric, INominalFace>(GetAnnotationReferences(pmiDatumFeature));
            return CreateDatumFeature(nominalFaces, pmiDatumFeature.Label, pmiDatumFeature.Hidden);
        }

        private IDatumFeature CreateDatumFeature(PmiAnnotationDatumFeatureSymbol pmiDatumFeatureSymbol)
        {
            ICollection<INominalFace> nominalFaces = CollectionHelper.Filter<IGeometric, INominalFace>(GetAnnotationReferences(pmiDatumFeatureSymbol));
            return CreateDatumFeature(nominalFaces, pmiDatumFeatureSymbol.Label, pmiDatumFeatureSymbol.Hidden);
        }

        /// <summary>
        /// Returns the text that shows a datum feature symbol, or the text that received the
        /// symbol. A feature is found by the symbol's `DatumFeatureID`. Failing that, it is built
        /// from the faces of the dimension the symbol belongs to, or from the symbol's own
        /// references. When no feature results, the symbol is placed as text instead of as a datum
        /// feature symbol. A new `DatumFeatureSymbol` is created, and registered under the symbol's
        /// id, only when a feature is available.
        /// </summary>
        private IText InsertDatumFeatureSymbol(PmiAnnotationDatumFeatureSymbol pmiDatumFeatureSymbol, IDictionary<int, IDatumFeature> datumFeatures, IDimensionPresentation dimPresentation, IDictionary<int, IDatumFeatureSymbol> datumFeatureSymbols)
        {
            IDatumFeature datumFeature = null;
            if (datumFeatures.ContainsKey(pmiDatumFeatureSymbol.DatumFeatureID))
            {
                datumFeature = datumFeatures[pmiDatumFeatureSymbol.DatumFeatureID];
            }
            else
            {
                if (dimPresentation != null)
                {
                    IList<INominalFace> nominalFace = new List<INominalFace>();
                    // The faces come from every determinant of every item of the dimension,
                    // evaluated in the dimension's context. Non-face determinants are skipped.
                    foreach (var item in dimPresentation.Dimension.Items)
                    {
                        foreach (var determinant in item.Determinants(dimPresentation.Dimension.Context))
                        {
                            var face = determinant as INominalFace;
                            if (face != null)
                            {
                                nominalFace.Add(face as INominalFace);
                            }
                        }
                    }
                    IDatumFeature existingDatumFeature = null;
                    // Whether a feature already existed is checked before `CreateDatumFeature`
                    // runs, because that call may create one. The result decides below whether a
                    // discarded feature is deleted.
                    bool reusedDatumFeature = nominalFace.Count > 0 && DatumFeature.TryGetDatumFeature(nominalFace, out existingDatumFeature, false);
                    datumFeature = CreateDatumFeature(nominalFace, pmiDatumFeatureSymbol.Label, pmiDatumFeatureSymbol.Hidden);
                    // A planar-surface datum feature built from dimension faces is discarded, and
                    // deleted only if it was newly created, so the symbol takes the text fallback
                    // path below.
                    if (datumFeature is IPlanarSurfaceDatumFeature)
                    {
                        if (!reusedDatumFeature)
                            DeleteHelper.DeleteObjects( CollectionHelper.Create(datumFeature));
                        datumFeature = null;
                    }
                }
                else
                {
                    datumFeature = CreateDatumFeature(pmiDatumFeatureSymbol);
                }

                if (datumFeature != null)
                {
                    // Newly found or created features are cached under the master's object id, not
                    // under an annotation id, and only when that key is not already present.
                    int index = Occurrence.GetMaster(datumFeature).Id.Value;
                    if (!datumFeatures.ContainsKey(index))
                    {
                        datumFeatures.Add(index, datumFeature);
                    }
                }
                else
                {

                    if (dimPresentation != null)
                    {
                        IText annotationText = null;
                        // The search stops at the first note whose `NoteText` is not null.
                        foreach (INote note in dimPresentation.Notes)
                        {
                            if (note.NoteText != null)
                            {
                                annotationText = note.NoteText;
                                break;
                            }
                        }
                        // This uses the first note that has text. If no note has text,
                        // annotationText stays null and the symbol is inserted on its own.
                        if(annotationText != null && !string.IsNullOrEmpty(annotationText.SimpleString))
                        {
                            // A dimension note with non-empty text gets the symbol attached to the
                            // dimension, and the text returned by that call is what this method
                            // returns.
                            annotationText = AttachDatumSymbolToDimension(dimPresentation, pmiDatumFeatureSymbol);
                        }
                        else
                        {
                            // Otherwise the symbol goes to the two-argument overload with
                            // `annotationText`, which may be null. The method then returns
                            // `annotationText` itself, not the overload's result.
                            InsertDatumFeatureSymbol(pmiDatumFeatureSymbol, annotationText);
                        }

                        return annotationText;
                    }

                    else
                    {
                        return InsertDatumFeatureSymbol(pmiDatumFeatureSymbol, null);
                    }
                }
            }

            IDimensionRepresentation dimRepresentation;
            // If the feature has a dimension representation, the dimension's tolerance is first
            // copied onto the representation, and then the dimension is pointed at the
            // representation's master. Reading the tolerance back last leaves the dimension
            // holding whatever value the representation kept.
            if (dimPresentation != null && datumFeature.Feature.TryGetDimensionRepresentation(out dimRepresentation))
            {
                dimRepresentation.Tolerance = dimPresentation.Dimension.Tolerance;
                dimPresentation.Dimension.DimensionRepresentation = Occurrence.GetMaster(dimRepresentation);
                dimPresentation.Dimension.Tolerance = dimRepresentation.Tolerance;
            }

            // The symbol position is local to the annotation plane and is mapped into the model
            // with the same plane transform used for notes.
            Point3D position = new Point3D(pmiDatumFeatureSymbol.Origin[0], pmiDatumFeatureSymbol.Origin[1], pmiDatumFeatureSymbol.Origin[2]);
            var frame = Matrix.CreateTransformToFrame(plane.Origin, plane.DirX, plane.DirY);
            position = frame * position;

            var frameArea = AnnotationFrameFactory.CreateFreeFrame(datum, position);
            var dsym = DatumFeatureSymbol.Create(datum, datumFeature, dimPresentation, frameArea);

            dsym.FilledTriangle = pmiDatumFeatureSymbol.FilledTriangle;

            // `Add` throws if a symbol with the same id was already registered in
            // `datumFeatureSymbols`.
            datumFeatureSymbols.Add(pmiDatumFeatureSymbol.Id, dsym);
            return dsym.Label;

        }
    }
}
