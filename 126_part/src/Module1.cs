/*
 * Helpers for writing model annotations and sketch geometry out through a native Util pointer as
 * AutoCAD entities and MText strings. Annotation output starts from a parent evaluation, walks its
 * notes, leaders, dimensions and symbols in a fixed order, and converts points between model,
 * local and DWG spaces on the way. Curves are sent to a per-type writer according to their
 * underlying geometry. Small converters map anchor positions, length units and optional override
 * colors onto AutoCAD values, and string builders append MText formatting codes one at a time.
 */
using OblaLio;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Writes model content to AutoCAD .dwg files.
/// </summary>
unsafe partial class Module1
{
    internal static double GetTextTopToDimensionLineDistance(INote textNote)
    {
        // The note's parent must be a dimension presentation that also exposes a dimension curve;
        // the tolerance read from it is passed on to the final distance calculation.
        IDimensionPresentation presentation = ((IEvaluation)textNote).Parent as IDimensionPresentation;
        DimensionTolerance tolerance = ((IEvaluationWithDimensionCurve)presentation).Dimension.Tolerance;
        bool isDatumSymbol = textNote.IsDatumSymbol;
        IUserDetailSettings settings = DetailSettingsHelper.GetSettings((IEvaluation)textNote);
        // While super-sketching with dimension resizing on, a local copy of the settings is
        // rescaled by the inverse of the dimension scale, so the shared settings are never
        // changed. For example, a dimension scale of 2 rescales the copy by 0.5.
        if (Session.ApplicationContext.SuperSketchContext.IsSuperSketching(null) && Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchResizeDimensions)
        {
            double dimensionScale = Session.ApplicationContext.SuperSketchContext.GetDimensionScale((IEvaluation)presentation);
            UserDetailSettings localSettings = settings.CreateLocalCopy();
            localSettings.Rescale(1d / dimensionScale);
            settings = localSettings;
        }

        // Text is horizontal if the note enforces it; otherwise the settings' horizontal-text flag
        // decides.
        bool horizontalText = NoteExtensions.EnforceHorizontalDimensionText((IAnnotation)textNote, false);
        if (!horizontalText)
            horizontalText = settings.DimensionTextIsHorizontal;

        TextSideConnectPointLocation location = (TextSideConnectPointLocation)settings.DefaultDimensionTextLocation;
        bool textOffLine = false;
        // When horizontal text is forced but the settings are not horizontal, the text is centred
        // on the line and counts as on-line. In every other case, only the above and below
        // locations mark the text as off the line.
        if (horizontalText && !settings.DimensionTextIsHorizontal)
            location = TextSideConnectPointLocation.Center;
        else
            textOffLine = location == TextSideConnectPointLocation.AboveDimensionLine || location == TextSideConnectPointLocation.BelowDimensionLine;

        // Datum symbols always use the centred, on-line layout, whatever the settings say.
        if (isDatumSymbol)
        {
            location = TextSideConnectPointLocation.Center;
            textOffLine = false;
        }

        double modelScale = ((IAnnotation)textNote).TransformToModelScale;
        // The left connect point is found in note-text space and scaled about the origin by the
        // model scale, so the distance helper gets it in model units.
        Matrix scaleMatrix = Matrix.CreateScaleAboutPoint(modelScale, Point3D.Origin);
        Point3D connectPoint = PlanarDimensionDisplayHelper.GetLeftConnectPoint(textNote.NoteText, location);
        Point3D scaledConnectPoint = scaleMatrix * connectPoint;

        IDimensionCurveNoteFrame frame = ((IAnnotation)textNote).EvaluatedFrame as IDimensionCurveNoteFrame;
        // The nominal text box is used unless the evaluated frame is a dimension curve frame that
        // turns it off.
        bool useNominalTextBox = true;
        if (frame != null)
        {
            double? insideParameter;
            double? outsideParameter;
            frame.TryGetInsideAndOutsideParameters((IAnnotation)textNote, out insideParameter, out outsideParameter);
            useNominalTextBox = ((IEvaluatedAnnotationFrame)frame).UseNominalTextBox;
        }
        return PlanarDimensionDisplayHelper.GetTextTopToDimensionLineDistance(textOffLine, textNote, scaledConnectPoint, tolerance, useNominalTextBox);
    }

    //
    // Get the AutoCAD color value for an optional override color
    //
    internal static uint GetAcadColorValue(System.Drawing.Color? overrideColor, bool blackAndWhite)
    {
        // Three outcomes: no override gives Color.Empty with the no-override flag set; an override
        // in black-and-white mode gives Color.Empty with the flag cleared; otherwise the
        // override's ARGB value is passed on with the flag cleared.
        bool noOverride = !overrideColor.HasValue;
        System.Drawing.Color color = System.Drawing.Color.Empty;
        if (overrideColor.HasValue && !blackAndWhite)
            color = overrideColor.Value;
        return GetAcadColorValue((uint)color.ToArgb(), noOverride);
    }

    internal static void ReplaceAcadSymbols(Util* pUtil, bool note, bool percentOnly, char* inString, char* outString, int size)
    {
        // Native wrapper around the managed overload. It reads inString up to its terminating
        // null, replaces the symbols, then copies the result into the caller's outString buffer of
        // the given size.
        string input = new string(inString);
        string result = ReplaceAcadSymbols(pUtil, input, note, percentOnly);
        CopyToNativeString(pUtil, result, outString, size);
    }

    internal static void SetLineStyleName(lineStyleVariables* lineStyle, char* val)
    {
        // Treats the start of the line-style structure as a wide-character buffer and copies val
        // into it with wcscpy_s.
        wcscpy_s((ushort*)lineStyle, 1000ul, (ushort*)val);
    }

    internal static IList<int> OutputLeaders(Util* pUtil, IEvaluation parent)
    {
        // A null parent yields the shared empty list rather than an exception or a new list.
        if (parent == null)
            return EmptyList<int>.Default;
        ICollection<ILeader> leaders = parent.GetChildren<ILeader>();
        return OutputLeaders(pUtil, leaders);
    }

    internal static Point3D GetLeaderStartPoint(Util* pUtil, ILeader leader)
    {
        // The first leader point is its start; it is converted from model space to DWG
        // coordinates.
        Point3D location = leader.Points[0].Location;
        return ModelToDwgPoint(pUtil, location);
    }

    //
    // AutoCAD uses "<>" for the measured dimension value
    //
    internal static string GetMeasuredValuePlaceholder(Util* pUtil, IText text)
    {
        string result = string.Empty;
        // The result is either empty or a single "<>". It is "<>" only when the text holds a
        // reference run tagged with the dimension value tag.
        if (text.TryGetReferenceTextRunByTag(DimensionTextReferenceBase.ValueTag, true) != null)
            result = result + "<>";
        return result;
    }

    internal static Point3D DwgToLocalPoint(Util* pUtil, Matrix transformToModel, Point3D point)
    {
        Point3D result = DwgToModelPoint(pUtil, point);
        // Converting DWG to model first and then applying the inverse of the local-to-model
        // transform maps the point into the local frame.
        result = transformToModel.Inverse * result;
        return result;
    }

    internal static AcadAttachmentPoint GetAcadAttachmentPoint(Util* pUtil, AnchorPosition anchorPosition)
    {
        // Each of the nine anchor positions maps to the attachment point of the same name; an
        // unexpected value is reported and falls back to TopLeft.
        AcadAttachmentPoint result = AcadAttachmentPoint.TopLeft;
        switch (anchorPosition)
        {
            case AnchorPosition.TopLeft:
                result = AcadAttachmentPoint.TopLeft;
                break;
            case AnchorPosition.BottomLeft:
                result = AcadAttachmentPoint.BottomLeft;
                break;
            case AnchorPosition.TopRight:
                result = AcadAttachmentPoint.TopRight;
                break;
            case AnchorPosition.BottomRight:
                result = AcadAttachmentPoint.BottomRight;
                break;
            case AnchorPosition.MiddleLeft:
                result = AcadAttachmentPoint.MiddleLeft;
                break;
            case AnchorPosition.MiddleRight:
                result = AcadAttachmentPoint.MiddleRight;
                break;
            case AnchorPosition.TopCenter:
                result = AcadAttachmentPoint.TopCenter;
                break;
            case AnchorPosition.BottomCenter:
                result = AcadAttachmentPoint.BottomCenter;
                break;
            case AnchorPosition.MiddleCenter:
                result = AcadAttachmentPoint.MiddleCenter;
                break;
            default:
                Debug.UnexpectedCase(string.Format("Unexpected enum AnchorPosition value: {0} !", anchorPosition));
                break;
        }
        return result;
    }

    internal static void OutputNoteEntities(Util* pUtil, IEvaluation parent, bool skipViewSpaceNotes)
    {
        foreach (INote note in parent.GetChildren<INote>())
        {
            // Null entries are skipped. View-space notes are skipped only when the caller asks for
            // it.
            if (note == null)
                continue;
            if (skipViewSpaceNotes && ((IAnnotation)note).CosmeticSpace == CosmeticSpaceType.View)
                continue;
            OutputNoteEntity(pUtil, note, true);
        }
    }

    //
    // MText formatting codes
    //
    internal static string AppendTextHeight(Util* pUtil, string s, double value)
    {
        // Invariant formatting keeps a '.' decimal separator whatever the culture, so 2.5 becomes
        // "\H2.5;". The trailing ';' ends the code.
        string text = value.ToString(NumberFormatInfo.InvariantInfo);
        return s + "\\H" + text + ";";
    }

    internal static string AppendWidthFactor(Util* pUtil, string s, double value)
    {
        // Same pattern as the height code: a value of 0.8 gives "\W0.8;".
        string text = value.ToString(NumberFormatInfo.InvariantInfo);
        return s + "\\W" + text + ";";
    }

    internal static string AppendUnderlineOn(Util* pUtil, string s)
    {
        return s + "\\L";
    }

    internal static string AppendUnderlineOff(Util* pUtil, string s)
    {
        return s + "\\l";
    }

    internal static string AppendFont(Util* pUtil, string s, bool scItalic, bool scBold, string font)
    {
        // Builds a font switch with bold and italic flags; font "Arial", bold and not italic gives
        // "\fArial|b1|i0;".
        s = s + "\\f";
        s = s + font;
        s = s + "|b" + (scBold ? "1" : "0");
        return s + "|i" + (scItalic ? "1;" : "0;");
    }

    internal static string AppendGroupStart(Util* pUtil, string s)
    {
        return s + "{";
    }

    internal static string AppendGroupEnd(Util* pUtil, string s)
    {
        return s + "}";
    }

    internal static string AppendParagraph(Util* pUtil, string s)
    {
        return s + "\\P";
    }

    internal static string AppendStack(Util* pUtil, string s)
    {
        // Starts a stacked fraction. The caller appends the upper part, the separator and the
        // lower part, then closes it with AppendSemicolon.
        return s + "\\S";
    }

    internal static string AppendStackSeparator(Util* pUtil, string s)
    {
        return s + "^";
    }

    internal static string AppendSemicolon(Util* pUtil, string s)
    {
        return s + ";";
    }

    static void PutExtents(Util* pUtil)
    {
        OutputExtents(pUtil);
    }

    //
    // Output All Entities
    // 
    static void OutputAllEntities(Util* pUtil, bool saveAsBlackAndWhite, bool associateDimensions)
    {
        OutputEntities(pUtil, saveAsBlackAndWhite, associateDimensions);
    }

    static ISketchCurve UnderlyingSketchCurve(Util* pUtil, ISketchCurveContainer sketch)
    {
        // Returns the first curve of the container, or null when it has none.
        IList<ISketchCurve> curveArray = sketch.SketchCurves;
        if (curveArray.Count < 1)
            return null;
        return curveArray[0];
    }

    //
    // Compute the Watermark scale
    //
    internal static double ComputeWaterMarkScale(double sceneDx, double sceneDy, double sizeX, double sizeY)
    {
        double top;
        double bottom;


        // Picks the ratio that makes the image fit entirely inside the scene. Image 200x100 in
        // scene 300x300 takes the middle branch, since 0.5 < 1, and gives 300/200 = 1.5, an image
        // of 300x150. Image 200x100 in scene 400x100 takes the width-limited branch and gives
        // 100/100 = 1.
        if (sizeX > sizeY)  // Image is wider than tall
        {
            if (sceneDy > sceneDx)  // capture area is taller than wider
            {
                top = sceneDx;
                bottom = sizeX;
            }
            else if ((sizeY / sizeX) < (sceneDy / sceneDx))  // image is proportionally wider than capture
            {
                top = sceneDx; // side bars on the top and bottom
                bottom = sizeX;
            }
            else // image is proportionally taller than capture
            {
                top = sceneDy; // side bars on the left and right sides
                bottom = sizeY;
            }
        }
        else // Taller than wider
        {
            if (sceneDx > sceneDy)  // capture area is wider than tall
            {
                top = sceneDy;
                bottom = sizeY;
            }
            else if ((sizeX / sizeY) < (sceneDx / sceneDy))   // image is proportionally taller than capture
            {
                top = sceneDy; // side bars on the left and right sides
                bottom = sizeY;
            }
            else  // image is proportionally wider than capture
            {
                top = sceneDx; // side bars on the top and bottom
                bottom = sizeX;
            }
        }
        // Because the arithmetic is in double, zero sizes give infinity or NaN here instead of
        // throwing.
        return top / bottom;
    }

    internal static void OutputAnnotations(Util* pUtil, IEvaluation parent, double dimScale, bool skipViewSpaceNotes)
    {
        // Output runs only for a non-null parent and a dimension scale above zero; any other call
        // is reported as unexpected and writes nothing.
        if ((parent != null) && !(dimScale <= 0))
        {
            // Dimension attachment points are written first; then notes, leaders, balloons,
            // dimensions of each kind, area fills, datums and symbols follow in this order.
            OutputDimensionAttachmentPoints(pUtil, parent, dimScale);

            OutputNoteEntities(pUtil, parent, skipViewSpaceNotes);

            OutputLeaders(pUtil, parent);

            OutputBalloons(pUtil, parent);

            OutputRadialDims(pUtil, parent);

            OutputChamfers(pUtil, parent);

            OutputLinearDims(pUtil, parent);

            OutputAngularDims(pUtil, parent);

            OutputDiameterDims(pUtil, parent);

            OutputAreaFill(pUtil, parent);

            OutputDatums(pUtil, parent);

            OutputSymbols(pUtil, parent);
        }
        else
        {
            Debug.UnexpectedCase("Bad call");
        }
    }

    //
    // Transform a direction by a matrix
    //
    internal unsafe static Direction GetModelDirection(Util* pUtil, Direction direction, Matrix matrix)
    {
        return matrix * direction;
    }

    //
    // output sketch to DWG
    //
    internal unsafe static void DwgSketchCurvesToDwgModelSpace(Util* pUtil, ISketch sketch, bool force, bool hidden, bool autoRoundOptionOn)
    {
        const bool autoRoundOptionOnConst = true;
        IEnumerable<ISketchCurve> curves;
        // With auto-round on, axis-aligned approximations of the sketch are written; otherwise the
        // sketch's own child curves are used unchanged.
        if (autoRoundOptionOn == autoRoundOptionOnConst)
            curves = GetAxisAlignedApproximations(pUtil, sketch);
        else
            curves = ((IEvaluation)sketch).GetChildren<ISketchCurve>();

        // Both convenience overloads leave points out, ignore visibility and add the curves to the
        // dimension association candidate list.
        DwgSketchCurvesToDwgModelSpace(pUtil, false, true, curves, force, hidden, true); // include points: false, ignore visibility: true.
    }

    //
    // Output sketch curves to DWG when an arbitrary set of curves is available.
    //
    internal unsafe static void DwgSketchCurvesToDwgModelSpace(Util* pUtil, IEnumerable<ISketchCurve> curves, bool force, bool hidden)
    {
        DwgSketchCurvesToDwgModelSpace(pUtil, false, true, curves, force, hidden, true); // include points: false, ignore visibility: true.
    }

    //
    // Output sketch curves to DWG.
    //
    // The output can include the Points, and the "visible" flag can be ignored.
    //
    internal unsafe static void DwgSketchCurvesToDwgModelSpace(Util* pUtil, bool includePoints, bool ignoreVisibility, IEnumerable<ISketchCurve> curves, bool force, bool hidden, bool addToDimensionAssociationCandidateList)
    {
        foreach (ISketchCurve item in curves)
        {
            // Each curve is written individually; the final null argument is passed unchanged to
            // the element writer.
            DwgEntitySketchElementToDwgModelSpace(pUtil, item, force, hidden, addToDimensionAssociationCandidateList, includePoints, ignoreVisibility, null);
        }
    }
    internal unsafe static ITrimmedCurve TransformToLocalViewSpaceWhileTryingIfPossibleToPreserveCurveTypeInformation(Util* pUtil, ITrimmedCurve input, Matrix matrix)
    {
        IPlane curvePlane = null;
        // The local XY plane at the origin is carried by the inverse matrix into the space of the
        // input curve. Projecting onto it and then applying the matrix brings the result back into
        // local view space.
        IPlane localPlane = new Plane(Point3D.Origin, Direction.DirX, Direction.DirY);
        localPlane = localPlane.CreateTransformedCopy(matrix.Inverse);
        ITrimmedCurve projection = ProjectionHelper.ProjectTrimmedCurve(input, localPlane);
        // If projection fails, the curve is still kept when it is planar and lies in that same
        // plane. In that case it is transformed directly; otherwise null is returned.
        if (projection == null)
        {
            if (TrimmedCurve.IsPlanarTrimmedCurve(input, out curvePlane) && Plane.Coincident(localPlane, curvePlane))
            {
                return TrimmedCurve.Create(input, matrix);
            }
            else
            {
                return null;
            }
        }
        else
        {
            return TrimmedCurve.Create(projection, matrix);
        }
    }
    internal unsafe static int OutputTrimmedCurve(Util* pUtil, ITrimmedCurve curve, ICurve iCurve, Matrix matrix, AcadEntityProperties* acadEntProperties)
    {
        // Stays -1 when the curve is not a line, circle, ellipse or spline, so callers can tell
        // that no entity was written.
        int entityCode = -1;
        ICircle aCircle = iCurve as ICircle;
        IEllipse aEllipse = iCurve as IEllipse;
        ISpline aSpline = iCurve as ISpline;
        //line
        if (iCurve is ILine)
        {
            entityCode = OutputLine(pUtil, curve, matrix, acadEntProperties);
        }
        //arc/circle
        else if (aCircle != null)
        {
            entityCode = OutputCircleArc(pUtil, aCircle, curve, matrix, acadEntProperties);
        }
        else if (aEllipse != null)
        {
            // The periodic flag lets the ellipse writer tell a full ellipse from an arc.
            bool isPeriodic = TrimmedCurve.IsPeriodic(curve);
            entityCode = OutputEllipticalArc(pUtil, aEllipse, isPeriodic, curve, matrix, acadEntProperties);
        }
        else if (aSpline != null)
        {
            entityCode = OutputSpline(pUtil, aSpline, curve, matrix, acadEntProperties);
        }
        return entityCode;

    }

    internal static ModelerUnits ConvertToModelerUnits(LengthType scLengthType)
    {
        // Maps each supported length type to the modeler unit of the same size.
        switch (scLengthType)
        {
            case LengthType.Meters:
                return ModelerUnits.Meters;
            case LengthType.Feet:
                return ModelerUnits.Feet;
            case LengthType.Inches:
                return ModelerUnits.Inches;
            case LengthType.MilliMeters:
                return ModelerUnits.Millimeters;
            case LengthType.CentiMeters:
                return ModelerUnits.Centimeters;
            case LengthType.Microns:
                return ModelerUnits.Microns;
            case LengthType.Miles:
                return ModelerUnits.Miles;
            case LengthType.Mils:
                return ModelerUnits.Mils;
            case LengthType.Yards:
                return ModelerUnits.Yards;
            case LengthType.Angstroms:
                return ModelerUnits.Angstroms;
            case LengthType.Nanometers:
                return ModelerUnits.Nanometers;
            default:
                // An unsupported length type is reported and falls back to millimetres, so callers
                // always get a usable unit.
                Debug.UnexpectedCase("Unsupported unit while reading AutoCAD file");
                return ModelerUnits.Millimeters;
        }
    }
    internal static void SetVal(AcadVariables* l, char val)
    {
        *(char*)l = val;
    }
}
