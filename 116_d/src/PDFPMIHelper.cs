using System;
using System.Collections.Generic;
using System.Globalization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Pmi;
using OblaLio;
using DimensionType = OblaLio.Pmi.DimensionType;
using WeldSymbol = OblaLio.Annotations.WeldSymbol;
using ContourSymbol = OblaLio.Annotations.ContourSymbol;
using FinishingSymbol = OblaLio.Annotations.FinishingSymbol;

class PdfPMIHelper
{
    /// <summary>
    /// RTF prefix that GetRTFString, CombineString and CombineRTFString put in front of processed
    /// text; it opens a group that each of them closes by appending exactly one "}".
    /// </summary>
    private static string RtfHeader = "{\\rtf1\\ansi\\ansicpg1252\\uc1\r\n";
    /// <summary>
    /// Next id that GetAnnotationID returns; because it is static, every caller in the process
    /// draws from the same sequence.
    /// </summary>
    private static int m_annotationID = 0;
    private static double annotationPlaneTolerance = 0.001;

    //convert A3DMDRoughnessContactArea to RoughnessApplicabilityType
    public static RoughnessApplicabilityType ConvertRoughnessContactArea(EA3DMDRoughnessContactArea eRoughContactArea)
    {
        // Input2 is the result for any value not tested below. Both Input1 and Output map to
        // Input3, and Both maps to Input1, so the source and target names do not line up one to
        // one.
        RoughnessApplicabilityType roughApplyType = RoughnessApplicabilityType.Input2;
        if (eRoughContactArea == EA3DMDRoughnessContactArea.A3DMDRoughnessContactAreaInput1)
        {
            roughApplyType = RoughnessApplicabilityType.Input3;
        }
        else if (eRoughContactArea == EA3DMDRoughnessContactArea.A3DMDRoughnessContactAreaInput2)
        {
            roughApplyType = RoughnessApplicabilityType.Input2;
        }
        else if (eRoughContactArea == EA3DMDRoughnessContactArea.A3DMDRoughnessContactAreaOutput)
        {
            roughApplyType = RoughnessApplicabilityType.Input3;
        }
        else if (eRoughContactArea == EA3DMDRoughnessContactArea.A3DMDRoughnessContactAreaBoth)
        {
            roughApplyType = RoughnessApplicabilityType.Input1;
        }

        return roughApplyType;
    }

    //convert A3DMDRoughnessType to RoughnessObtentionType
    public static RoughnessObtentionType ConvertRoughnessType(EA3DMDRoughnessType eRoughType)
    {
        // Any value other than the three tested, including an undefined one, yields Undefined;
        // Machined maps to Unspecified.
        RoughnessObtentionType roughObtType = RoughnessObtentionType.Undefined;
        if (eRoughType == EA3DMDRoughnessType.A3DMDRoughnessMachined)
        {
            roughObtType = RoughnessObtentionType.Unspecified;
        }
        else if (eRoughType == EA3DMDRoughnessType.A3DMDRoughnessNoMachined)
        {
            roughObtType = RoughnessObtentionType.Discouraged;
        }
        else if (eRoughType == EA3DMDRoughnessType.A3DMDRoughnessMachiningRequired)
        {
            roughObtType = RoughnessObtentionType.Required;
        }

        return roughObtType;
    }

    //convert workpiece to WeldSymbol
    public static WeldSymbol ConvertWeldSymbol(EA3DMDLineWeldingType weldingType)
    {
        // The result stays Undefined for every value without a case, so a source member that has
        // no case here comes out as Undefined without any error.
        WeldSymbol type = WeldSymbol.Undefined;

        switch (weldingType)
        {
            case EA3DMDLineWeldingType.A3DMDLineWeldingTypeSquare:
                type = WeldSymbol.SquareGroove;
                break;

            case EA3DMDLineWeldingType.A3DMDLineWeldingTypeAngle:
                type = WeldSymbol.AngleGroove;
                break;

            case EA3DMDLineWeldingType.A3DMDLineWeldingTypeSquareDouble:
                type = WeldSymbol.SquareDoubleGroove;
                break;

            case EA3DMDLineWeldingType.A3DMDLineWeldingTypeAngleDouble:
                type = WeldSymbol.AngleDoubleGroove;
                break;

            case EA3DMDLineWeldingType.A3DMDLineWeldingTypeTee:
                type = WeldSymbol.Tee;
                break;

            case EA3DMDLineWeldingType.A3DMDLineWeldingTypeFillet:
                type = WeldSymbol.Fillet;
                break;

            case EA3DMDLineWeldingType.A3DMDLineWeldingTypeStud:
                type = WeldSymbol.Stud;
                break;

            case EA3DMDLineWeldingType.A3DMDLineWeldingTypeBack:
                type = WeldSymbol.Back;
                break;

            case EA3DMDLineWeldingType.A3DMDLineWeldingTypeUnequalAngle:
                type = WeldSymbol.UnequalAngle;
                break;

            case EA3DMDLineWeldingType.A3DMDLineWeldingTypeScarf:
                type = WeldSymbol.Scarf;
                break;

            case EA3DMDLineWeldingType.A3DMDLineWeldingTypeAngleFlange:
                type = WeldSymbol.AngleFlange;
                break;

            case EA3DMDLineWeldingType.A3DMDLineWeldingTypeEdgeFlange:
                type = WeldSymbol.EdgeFlange;
                break;

            case EA3DMDLineWeldingType.A3DMDLineWeldingTypeFlareBevel:
                type = WeldSymbol.FlareBevel;
                break;

            case EA3DMDLineWeldingType.A3DMDLineWeldingTypePlug:
                type = WeldSymbol.Plug;
                break;

            case EA3DMDLineWeldingType.A3DMDLineWeldingTypeSpotProjection:
                type = WeldSymbol.SpotProjection;
                break;

            case EA3DMDLineWeldingType.A3DMDLineWeldingTypeBackSealingPass:
                type = WeldSymbol.BackSealingPass;
                break;

            case EA3DMDLineWeldingType.A3DMDLineWeldingTypeFillingPass:
                type = WeldSymbol.FillingPass;
                break;

            case EA3DMDLineWeldingType.A3DMDLineWeldingTypeHalfVee:
                type = WeldSymbol.HalfVee;
                break;

            case EA3DMDLineWeldingType.A3DMDLineWeldingTypeScarfJoint:
                type = WeldSymbol.ScarfJoint;
                break;

            case EA3DMDLineWeldingType.A3DMDLineWeldingTypeTackWeld:
                type = WeldSymbol.TackWeld;
                break;

            // RuleOfThumb gives the same TackWeld result as the case above, while its E and W
            // variants below give Undefined.
            case EA3DMDLineWeldingType.A3DMDLineWeldingTypeRuleOfThumb:
                type = WeldSymbol.TackWeld;
                break;

            case EA3DMDLineWeldingType.A3DMDLineWeldingTypeRuleOfThumbE:
            case EA3DMDLineWeldingType.A3DMDLineWeldingTypeRuleOfThumbW:
                type = WeldSymbol.Undefined;
                break;

            case EA3DMDLineWeldingType.A3DMDLineWeldingTypeUndefined:
            case EA3DMDLineWeldingType.A3DMDLineWeldingTypeAngleDoubleAsym:
            case EA3DMDLineWeldingType.A3DMDLineWeldingTypeNone:
                type = WeldSymbol.Undefined;
                break;
        }

        return type;
    }

    //convert workpiece to ContourSymbol
    public static ContourSymbol ConvertContourSymbol(EA3DMDLineWeldingSupplSymbolType type)
    {
        // Only the three plain Convex variants map to a real contour; the other listed values and
        // any unlisted one return Undefined.
        ContourSymbol cont = ContourSymbol.Undefined;

        switch (type)
        {
            case EA3DMDLineWeldingSupplSymbolType.A3DMDLineWeldingSupplSymbolTypeConvex:
                cont = ContourSymbol.Convex;
                break;

            case EA3DMDLineWeldingSupplSymbolType.A3DMDLineWeldingSupplSymbolTypeConvexBackSealing:
                cont = ContourSymbol.ConvexBackSealing;
                break;

            case EA3DMDLineWeldingSupplSymbolType.A3DMDLineWeldingSupplSymbolTypeConvexBothSides:
                cont = ContourSymbol.ConvexBothSides;
                break;

            case EA3DMDLineWeldingSupplSymbolType.A3DMDLineWeldingSupplSymbolTypeConvexBothSidesBackSealing:
                cont = ContourSymbol.Undefined;
                break;

            case EA3DMDLineWeldingSupplSymbolType.A3DMDLineWeldingSupplSymbolTypeConvexRemovable:
                cont = ContourSymbol.Undefined;
                break;

            case EA3DMDLineWeldingSupplSymbolType.A3DMDLineWeldingSupplSymbolTypeFlat:
                cont = ContourSymbol.Undefined;
                break;

            case EA3DMDLineWeldingSupplSymbolType.A3DMDLineWeldingSupplSymbolTypeFlatRemovable:
                cont = ContourSymbol.Undefined;
                break;
        }

        return cont;
    }

    //convert workpiece to finishing symbol
    public static FinishingSymbol ConvertFinishingSymbol(EA3DMDLineWeldingFinishSymbol type)
    {
        // A source Undefined maps to Unspecified, while a value with no case keeps Undefined, so
        // callers can tell the two apart.
        FinishingSymbol finish = FinishingSymbol.Undefined;

        switch (type)
        {
            case EA3DMDLineWeldingFinishSymbol.A3DMDLineWeldingFinishSymbolChiselling:
                finish = FinishingSymbol.Chiselling;
                break;

            case EA3DMDLineWeldingFinishSymbol.A3DMDLineWeldingFinishSymbolGrinding:
                finish = FinishingSymbol.Grinding;
                break;

            case EA3DMDLineWeldingFinishSymbol.A3DMDLineWeldingFinishSymbolHammering:
                finish = FinishingSymbol.Hammering;
                break;

            case EA3DMDLineWeldingFinishSymbol.A3DMDLineWeldingFinishSymbolRolling:
                finish = FinishingSymbol.Rolling;
                break;

            case EA3DMDLineWeldingFinishSymbol.A3DMDLineWeldingFinishSymbolMachining:
                finish = FinishingSymbol.Machining;
                break;

            case EA3DMDLineWeldingFinishSymbol.A3DMDLineWeldingFinishSymbolUndefined:
                finish = FinishingSymbol.Unspecified;
                break;
        }

        return finish;
    }

    //convert leader symbol to LeaderTerminatorShape & LeaderTerminatorFillStyle
    public static Pair<LeaderTerminatorShape, LeaderTerminatorFillStyle> ConvertLeaderSymbolType(A3DMDLeaderSymbolType headSymbol)
    {
        // Shape and fill both start at None, and that pair is the result for any symbol without a
        // case. The plain Oblique case sets only the shape and keeps the fill at None.
        LeaderTerminatorShape shape = LeaderTerminatorShape.None;
        LeaderTerminatorFillStyle filter = LeaderTerminatorFillStyle.None;

        switch (headSymbol)
        {
            case A3DMDLeaderSymbolType.A3DMDLeaderSymbolOpenArrowDot:
                shape = LeaderTerminatorShape.Open;
                filter = LeaderTerminatorFillStyle.Dot;
                break;
            case A3DMDLeaderSymbolType.A3DMDLeaderSymbolOpenArrowFilled:
                shape = LeaderTerminatorShape.Open;
                filter = LeaderTerminatorFillStyle.Fill;
                break;
            case A3DMDLeaderSymbolType.A3DMDLeaderSymbolOpenArrowHollow:
                shape = LeaderTerminatorShape.Open;
                filter = LeaderTerminatorFillStyle.Hollow;
                break;
            case A3DMDLeaderSymbolType.A3DMDLeaderSymbolOpenArrowKey:
                shape = LeaderTerminatorShape.Open;
                filter = LeaderTerminatorFillStyle.Key;
                break;
            case A3DMDLeaderSymbolType.A3DMDLeaderSymbolObliqueFilled:
                shape = LeaderTerminatorShape.Oblique;
                filter = LeaderTerminatorFillStyle.Fill;
                break;
            case A3DMDLeaderSymbolType.A3DMDLeaderSymbolObliqueHollow:
                shape = LeaderTerminatorShape.Oblique;
                filter = LeaderTerminatorFillStyle.Hollow;
                break;
            case A3DMDLeaderSymbolType.A3DMDLeaderSymbolObliqueKey:
                shape = LeaderTerminatorShape.Oblique;
                filter = LeaderTerminatorFillStyle.Key;
                break;
            case A3DMDLeaderSymbolType.A3DMDLeaderSymbolOblique:
                shape = LeaderTerminatorShape.Oblique;
                break;
        }

        // Shape and fill are returned together in one Pair, with the shape as the first item and
        // the fill as the second.
        Pair<LeaderTerminatorShape, LeaderTerminatorFillStyle> pair = new Pair<LeaderTerminatorShape, LeaderTerminatorFillStyle>(shape, filter);
        return pair;
    }

    //convert dimension symbol to LeaderTerminatorShape & LeaderTerminatorFillStyle
    public static Pair<LeaderTerminatorShape, LeaderTerminatorFillStyle> ConvertDimensionSymbol(EA3DMDDimensionSymbolSharpe sharpe)
    {
        // The defaults are the same as in ConvertLeaderSymbolType. Square hits an empty case and
        // so returns None/None, the same as any unlisted shape.
        LeaderTerminatorShape shape = LeaderTerminatorShape.None;
        LeaderTerminatorFillStyle filter = LeaderTerminatorFillStyle.None;

        switch (sharpe)
        {
            case EA3DMDDimensionSymbolSharpe.A3DMDDimensionSymbolSharpeDot:
                shape = LeaderTerminatorShape.Open;
                filter = LeaderTerminatorFillStyle.Dot;
                break;
            case EA3DMDDimensionSymbolSharpe.A3DMDDimensionSymbolSharpeArrow:
                shape = LeaderTerminatorShape.Open;
                filter = LeaderTerminatorFillStyle.Fill;
                break;
            case EA3DMDDimensionSymbolSharpe.A3DMDDimensionSymbolSharpeEclipse:
                shape = LeaderTerminatorShape.Open;
                filter = LeaderTerminatorFillStyle.Key;
                break;
            case EA3DMDDimensionSymbolSharpe.A3DMDDimensionSymbolSharpeOpenArrow:
                shape = LeaderTerminatorShape.Open;
                filter = LeaderTerminatorFillStyle.None;
                break;
            case EA3DMDDimensionSymbolSharpe.A3DMDDimensionSymbolSharpeSquare:
                break;
            case EA3DMDDimensionSymbolSharpe.A3DMDDimensionSymbolSharpeXArrow:
                shape = LeaderTerminatorShape.Oblique;
                filter = LeaderTerminatorFillStyle.None;
                break;
            case EA3DMDDimensionSymbolSharpe.A3DMDDimensionSymbolSharpeXSmallArrow:
                shape = LeaderTerminatorShape.Oblique;
                filter = LeaderTerminatorFillStyle.Key;
                break;
            case EA3DMDDimensionSymbolSharpe.A3DMDDimensionSymbolSharpeDotSmall:
                shape = LeaderTerminatorShape.Oblique;
                filter = LeaderTerminatorFillStyle.Dot;
                break;
        }

        Pair<LeaderTerminatorShape, LeaderTerminatorFillStyle> pair = new Pair<LeaderTerminatorShape, LeaderTerminatorFillStyle>(shape, filter);
        return pair;
    }

    //convert EA3DMDDimensionType to DimensionType
    public static DimensionType ConvertDimensionType(EA3DMDDimensionType type)
    {
        // Twist is the fallback for any type not listed, so an unrecognised source type comes out
        // as a twist dimension rather than an error. Diameter maps to Circumference.
        DimensionType dimType = DimensionType.Twist;
        switch (type)
        {
            case EA3DMDDimensionType.A3DMDDimensionTypeRadius:
                dimType = DimensionType.Radius;
                break;
            case EA3DMDDimensionType.A3DMDDimensionTypeDiameter:
                dimType = DimensionType.Circumference;
                break;
            case EA3DMDDimensionType.A3DMDDimensionTypeCoordinate:
                dimType = DimensionType.Coordinate;
                break;
            case EA3DMDDimensionType.A3DMDDimensionTypeOrdinateAlignedXAxis:
                dimType = DimensionType.OrdinateX;
                break;
            case EA3DMDDimensionType.A3DMDDimensionTypeOrdinateAlignedYAxis:
                dimType = DimensionType.OrdinateY;
                break;
            case EA3DMDDimensionType.A3DMDDimensionTypeOrdinateAlignedZAxis:
                dimType = DimensionType.OrdinateZ;
                break;
            case EA3DMDDimensionType.A3DMDDimensionTypeLinear:
                dimType = DimensionType.Distance;
                break;
            case EA3DMDDimensionType.A3DMDDimensionTypeLinearInterPoints:
                dimType = DimensionType.PointDistance;
                break;
            case EA3DMDDimensionType.A3DMDDimensionTypeLinearOriented:
                dimType = DimensionType.OrientedDistance;
                break;
            case EA3DMDDimensionType.A3DMDDimensionTypeAngular:
                dimType = DimensionType.Angle;
                break;
            case EA3DMDDimensionType.A3DMDDimensionTypeDiameterLarger180:
                dimType = DimensionType.LargeCircumference;
                break;
            case EA3DMDDimensionType.A3DMDDimensionTypeSpherical:
                dimType = DimensionType.Sphere;
                break;
            case EA3DMDDimensionType.A3DMDDimensionTypeThickness:
                dimType = DimensionType.Thickness;
                break;
            case EA3DMDDimensionType.A3DMDDimensionTypeCoordLinX:
                dimType = DimensionType.CoordinateX;
                break;
            case EA3DMDDimensionType.A3DMDDimensionTypeCoordLinY:
                dimType = DimensionType.CoordinateY;
                break;
            case EA3DMDDimensionType.A3DMDDimensionTypeCoordLinZ:
                dimType = DimensionType.CoordinateZ;
                break;
        }
        return dimType;
    }

    public static bool GetDimensionPositionInfo(PmiAnnotationDimension dimension, ref Point3D anchor1, ref Point3D anchor2,
                                                ref Point3D extensionLinesCenter, ref Point3D dimensionLineStart, ref Point3D dimensionLineEnd, ref Point3D angleDimensionCenter)
    {
        // All six outputs are reset to the origin first. On a false return, or for points a branch
        // does not set, the caller sees (0,0,0) instead of whatever it passed in.
        anchor1 = new Point3D(0.0, 0.0, 0.0);
        anchor2 = anchor1;
        extensionLinesCenter = anchor2;
        dimensionLineStart = extensionLinesCenter;
        dimensionLineEnd = dimensionLineStart;
        angleDimensionCenter = dimensionLineEnd;

        PmiLeader extensionLeader1;
        PmiLeader extensionLeader2;
        PmiLeader pointLeader1 = null;
        PmiLeader pointLeader2 = null;
        extensionLeader1 = extensionLeader2 = null;

        // Leaders are sorted by point count: those with two points become extension leaders, those
        // with one become point leaders, and any other count is ignored. The loop stops as soon as
        // a second leader of either kind is found. For example, leaders with counts 1, 1, 2, 2
        // yield two point leaders, and the two-point leaders are never examined.
        foreach (PmiLeader leaderAnnotation in ((IEnumerable<PmiLeader>)dimension.Leaders))
        {
            if (leaderAnnotation.Count == 2)
            {
                if (extensionLeader1 == null)
                {
                    extensionLeader1 = leaderAnnotation;
                }
                else if (extensionLeader2 == null)
                {
                    extensionLeader2 = leaderAnnotation;
                    break;
                }
            }
            else if (leaderAnnotation.Count == 1)
            {
                if (pointLeader1 == null)
                {
                    pointLeader1 = leaderAnnotation;
                }
                else if (pointLeader2 == null)
                {
                    pointLeader2 = leaderAnnotation;
                    break;
                }
            }
        }

        // A complete pair of extension leaders takes precedence over a pair of point leaders.
        if (extensionLeader1 != null && extensionLeader2 != null)
        {
            // NeedReverseLeader is asked about the first extension leader only. When it is true,
            // point 1 becomes the anchor and point 0 the dimension line point, and the second
            // leader is read with the same orientation.
            if (TranslatorModule.NeedReverseLeader(dimension, extensionLeader1))
            {
                anchor1 = new Point3D(extensionLeader1[1][0], extensionLeader1[1][1], extensionLeader1[1][2]);
                dimensionLineStart = new Point3D(extensionLeader1[0][0], extensionLeader1[0][1], extensionLeader1[0][2]);

                anchor2 = new Point3D(extensionLeader2[1][0], extensionLeader2[1][1], extensionLeader2[1][2]);
                dimensionLineEnd = new Point3D(extensionLeader2[0][0], extensionLeader2[0][1], extensionLeader2[0][2]);
            }
            else
            {
                // In the default orientation, point 0 of each leader is its anchor and point 1 is
                // its end of the dimension line.
                anchor1 = new Point3D(extensionLeader1[0][0], extensionLeader1[0][1], extensionLeader1[0][2]);
                dimensionLineStart = new Point3D(extensionLeader1[1][0], extensionLeader1[1][1], extensionLeader1[1][2]);

                anchor2 = new Point3D(extensionLeader2[0][0], extensionLeader2[0][1], extensionLeader2[0][2]);
                dimensionLineEnd = new Point3D(extensionLeader2[1][0], extensionLeader2[1][1], extensionLeader2[1][2]);
            }
            // On this path extensionLinesCenter and angleDimensionCenter stay at the origin.
            return true;
        }
        else if (pointLeader1 != null && pointLeader2 != null)
        {
            // With only single-point leaders there are no anchors: the two points become the
            // dimension line ends, the anchors stay at the origin, and extensionLinesCenter copies
            // the start point.
            dimensionLineStart = new Point3D(pointLeader1[0][0], pointLeader1[0][1], pointLeader1[0][2]);
            extensionLinesCenter = dimensionLineStart;
            dimensionLineEnd = new Point3D(pointLeader2[0][0], pointLeader2[0][1], pointLeader2[0][2]);
            return true;
        }
        else
        {
            // Without two leaders of the same kind no position can be derived, and every output is
            // left at the origin.
            return false;
        }

    }

    //convert dimension tolerance type to DimensionToleranceType
    public static DimensionToleranceType ConvertDimensionToleranceType(int iType)
    {
        // Only the integer codes 2 and 4 are recognised; every other value, including 0 and
        // negatives, gives Unspecified.
        DimensionToleranceType toleranceType = DimensionToleranceType.Unspecified;
        if (iType == 2)
        {
            toleranceType = DimensionToleranceType.Basic;
        }
        else if (iType == 4)
        {
            toleranceType = DimensionToleranceType.General;
        }

        return toleranceType;
    }

    //convert EA3DGDTType to ToleranceType
    public static ToleranceType ConvertGDTType(EA3DGDTType eType)
    {
        // Undefined is the result for any GDT type without a case.
        ToleranceType exportGDTType = ToleranceType.Undefined;
        switch (eType)
        {
            case EA3DGDTType.A3DGDTStraightnessTolerance:
                exportGDTType = ToleranceType.Straightness;
                break;
            case EA3DGDTType.A3DGDTFlatnessTolerance:
                exportGDTType = ToleranceType.Flatness;
                break;
            case EA3DGDTType.A3DGDTCircularityTolerance:
                exportGDTType = ToleranceType.RoundnessCircularityTolerance;
                break;
            case EA3DGDTType.A3DGDTCylindricityTolerance:
                exportGDTType = ToleranceType.Cylindricity;
                break;
            case EA3DGDTType.A3DGDTLineProfileTolerance:
                exportGDTType = ToleranceType.ProfileOfALine;
                break;
            case EA3DGDTType.A3DGDTSurfaceProfileTolerance:
                exportGDTType = ToleranceType.ProfileOfASurface;
                break;
            case EA3DGDTType.A3DGDTAngularityTolerance:
                exportGDTType = ToleranceType.GeometricToleranceAngularity;
                break;
            case EA3DGDTType.A3DGDTPerpendicularityTolerance:
                exportGDTType = ToleranceType.Perpendicularity;
                break;
            case EA3DGDTType.A3DGDTParallelismTolerance:
                exportGDTType = ToleranceType.Parallelism;
                break;
            case EA3DGDTType.A3DGDTPositionTolerance:
                exportGDTType = ToleranceType.Postition;
                break;
            case EA3DGDTType.A3DGDTCoaxialityTolerance:
                exportGDTType = ToleranceType.CoaxialityConcentricity;
                break;
            case EA3DGDTType.A3DGDTSymmetryTolerance:
                exportGDTType = ToleranceType.Symmetry;
                break;
            case EA3DGDTType.A3DGDTCircularRunoutTolerance:
                exportGDTType = ToleranceType.GeometricToleranceCircularRunout;
                break;
            case EA3DGDTType.A3DGDTTotalRunoutTolerance:
                exportGDTType = ToleranceType.TotalRunout;
                break;
        }
        return exportGDTType;
    }

    public static bool IsMatrixBlockStart(uint code)
    {
        // True when bit 0x08000000 is set and the low 20 bits (mask 0x000FFFFF) are non-zero. For
        // example, 0x08000003 is a start and 0x08000000 is not.
        if ((code & 0x08000000u) != 0 && (code & 0x000FFFFFu) > 0)
        {
            return true;
        }

        return false;
    }

    public static bool IsMatrixBlockEnd(uint code)
    {
        // The mask keeps bit 0x08000000 and the low 20 bits, and all other bits are ignored. The
        // test is true only when that bit is set and the low 20 bits are zero. 0x08000000 is an
        // end and 0x08000003 is not, so no code is both a start and an end.
        if ((code & 0x080FFFFFu) == 0x08000000u)
        {
            return true;
        }
        return false;
    }

    public static bool IsFaceViewModeBlockStart(uint code)
    {
        // Bits 21 to 25 (mask 0x03E00000) select the mode, and this mode needs that field to equal
        // 0x00C00000. The low 20 bits then decide the role: non-zero is a start and zero is an
        // end. For example, 0x00C00005 is a start and 0x00C00000 is an end.
        if ((code & 0x03E00000u) == 0x00C00000u)
        {
            return (code & 0x000FFFFFu) > 0;
        }
        return false;
    }

    public static bool IsFaceViewModeBlockEnd(uint code)
    {
        // Same field test as the start; a zero low field marks the end, so the start and end tests
        // of one mode never both hold.
        if ((code & 0x03E00000u) == 0x00C00000u)
        {
            return (code & 0x000FFFFFu) == 0;
        }
        return false;
    }

    public static bool IsFixedSizeModeBlockStart(uint code)
    {
        // Same scheme as the face view predicates, with field value 0x01000000 and a non-zero low
        // field for a start.
        if ((code & 0x03E00000u) == 0x01000000u)
        {
            return (code & 0x000FFFFFu) > 0;
        }
        return false;
    }

    public static bool IsFixedSizeModeBlockEnd(uint code)
    {
        // End counterpart of IsFixedSizeModeBlockStart: field 0x01000000 with the low 20 bits
        // zero.
        if ((code & 0x03E00000u) == 0x01000000u)
        {
            return (code & 0x000FFFFFu) == 0;
        }
        return false;
    }

    public static bool IsFrameDrawModeBlockStart(uint code)
    {
        // Same scheme with field value 0x00E00000. The whole five-bit field is compared, so
        // 0x00E00000 is not taken for 0x00C00000 even though it contains those bits.
        if ((code & 0x03E00000u) == 0x00E00000u)
        {
            return (code & 0x000FFFFFu) > 0;
        }
        return false;
    }

    public static bool IsFrameDrawModeBlockEnd(uint code)
    {
        // End counterpart of the frame draw start test: field 0x00E00000 with the low 20 bits
        // zero.
        if ((code & 0x03E00000u) == 0x00E00000u)
        {
            return (code & 0x000FFFFFu) == 0;
        }
        return false;
    }

    public static bool IsLineStippleModeBlockStart(uint code)
    {
        // Unlike the other start tests, the low 20 bits must equal exactly 1. A code such as
        // 0x01800002 is therefore neither a start nor an end of this block.
        if ((code & 0x03E00000u) == 0x01800000u)
        {
            return (code & 0x000FFFFFu) == 1;
        }
        return false;
    }

    public static bool IsLineStippleModeBlockEnd(uint code)
    {
        // End when the field is 0x01800000 and the low 20 bits are zero.
        if ((code & 0x03E00000u) == 0x01800000u)
        {
            return (code & 0x000FFFFFu) == 0;
        }
        return false;
    }

    public static void ProcessMatrixBlockEnd(ref uint indexOfCodes, Stack<Matrix> matrixStack)
    {
        // Stack<T>.Pop throws InvalidOperationException on an empty stack, so a matrix must be on
        // the stack for every end processed.
        matrixStack.Pop();
        // The caller's index into the code sequence moves forward by two entries, not one.
        indexOfCodes += 2;
    }

    /// <summary>
    /// Convert EA3DMDAnchorPointType type.
    /// </summary>
    /// <param name="eAttachType">
    /// A value of type EA3DMDAnchorPointType.
    /// </param>
    /// <returns>
    ///  a value of type AnchorPosition.
    /// </returns>
    public static AnchorPosition ConvertAnchorPointType(EA3DMDAnchorPointType eAttachType)
    {
        // BottomLeft is the fallback for any type without a branch. The source rows map one level
        // down: Centered* become Top*, Origin* become Middle*, and Bottom* stay Bottom*. Both
        // Justified variants are treated as right aligned.
        AnchorPosition anchorPosition = AnchorPosition.BottomLeft;
        if (eAttachType == EA3DMDAnchorPointType.A3DMDAnchorCenteredLeft)
        {
            anchorPosition = AnchorPosition.TopLeft;
        }
        else if (eAttachType == EA3DMDAnchorPointType.A3DMDAnchorCenteredMiddle)
        {
            anchorPosition = AnchorPosition.TopCenter;
        }
        else if (eAttachType == EA3DMDAnchorPointType.A3DMDAnchorCenteredRight)
        {
            anchorPosition = AnchorPosition.TopRight;
        }
        else if (eAttachType == EA3DMDAnchorPointType.A3DMDAnchorOriginLeft)
        {
            anchorPosition = AnchorPosition.MiddleLeft;
        }
        else if (eAttachType == EA3DMDAnchorPointType.A3DMDAnchorOriginCenter)
        {
            anchorPosition = AnchorPosition.MiddleCenter;
        }
        else if (eAttachType == EA3DMDAnchorPointType.A3DMDAnchorOriginRight ||
            eAttachType == EA3DMDAnchorPointType.A3DMDAnchorOriginJustified)
        {
            anchorPosition = AnchorPosition.MiddleRight;
        }
        else if (eAttachType == EA3DMDAnchorPointType.A3DMDAnchorBottomLeft)
        {
            anchorPosition = AnchorPosition.BottomLeft;
        }
        else if (eAttachType == EA3DMDAnchorPointType.A3DMDAnchorBottomCenter)
        {
            anchorPosition = AnchorPosition.BottomCenter;
        }
        else if (eAttachType == EA3DMDAnchorPointType.A3DMDAnchorBottomRight ||
            eAttachType == EA3DMDAnchorPointType.A3DMDAnchorBottomJustified)
        {
            anchorPosition = AnchorPosition.BottomRight;
        }
        return anchorPosition;
    }

    /// <summary>
    /// Convert MarkupFrameType type.
    /// </summary>
    /// <param name="mkpFrameType">
    /// A value of type MarkupFrameType.
    /// </param>
    /// <returns>
    ///  a value of type FrameType.
    /// </returns>
    public static FrameType ConvertMarkupFrameType(EA3DMarkupFrameType mkpFrameType)
    {
        // NoFrame is the explicit result for None, the fallback for unlisted values, and the
        // result of the long case group below that collapses many source types.
        FrameType frameType = FrameType.NoFrame;
        switch (mkpFrameType)
        {
            case EA3DMarkupFrameType.A3DMarkupFrameTypeNone:
                frameType = FrameType.NoFrame;
                break;
            case EA3DMarkupFrameType.A3DMarkupFrameTypeLine:
                frameType = FrameType.Line;
                break;
            case EA3DMarkupFrameType.A3DMarkupFrameTypeCone:
                frameType = FrameType.Cone;
                break;
            case EA3DMarkupFrameType.A3DMarkupFrameTypeSection:
                frameType = FrameType.Section;
                break;
            case EA3DMarkupFrameType.A3DMarkupFrameTypeSphere:
                frameType = FrameType.Sphere;
                break;
            case EA3DMarkupFrameType.A3DMarkupFrameTypeCircle:
                frameType = FrameType.Circle;
                break;
            case EA3DMarkupFrameType.A3DMarkupFrameTypeSquare:
                frameType = FrameType.Square;
                break;
            case EA3DMarkupFrameType.A3DMarkupFrameTypeCrossSection:
                frameType = FrameType.CrossSection;
                break;
            case EA3DMarkupFrameType.A3DMarkupFrameTypeCylinder:
                frameType = FrameType.Cylinder;
                break;
            case EA3DMarkupFrameType.A3DMarkupFrameTypeLineSpring:
                frameType = FrameType.LineSpring;
                break;
            case EA3DMarkupFrameType.A3DMarkupFrameTypeTorus:
                frameType = FrameType.Torus;
                break;
            case EA3DMarkupFrameType.A3DMarkupFrameTypeTubeFlat:
                frameType = FrameType.FlatTube;
                break;
            case EA3DMarkupFrameType.A3DMarkupFrameTypeInviWing:
            case EA3DMarkupFrameType.A3DMarkupFrameTypeWing:
            case EA3DMarkupFrameType.A3DMarkupFrameTypeInnerSlanted:
            case EA3DMarkupFrameType.A3DMarkupFrameTypeInnerBent:
            case EA3DMarkupFrameType.A3DMarkupFrameTypeInnerFollow:
            case EA3DMarkupFrameType.A3DMarkupFrameTypeInnerEqual:
            case EA3DMarkupFrameType.A3DMarkupFrameTypeC17985:
            case EA3DMarkupFrameType.A3DMarkupFrameTypeIsoC4024:
            case EA3DMarkupFrameType.A3DMarkupFrameTypeIsoC4025:
            case EA3DMarkupFrameType.A3DMarkupFrameTypeC25171Signature:
            case EA3DMarkupFrameType.A3DMarkupFrameTypeC25171Grading:
            case EA3DMarkupFrameType.A3DMarkupFrameTypeC25171Sheet:
            case EA3DMarkupFrameType.A3DMarkupFrameTypeC25171SheetZone:
            case EA3DMarkupFrameType.A3DMarkupFrameTypeC25171Text:
            case EA3DMarkupFrameType.A3DMarkupFrameTypeC50059Header:
            case EA3DMarkupFrameType.A3DMarkupFrameTypeC50059TableLine:
            case EA3DMarkupFrameType.A3DMarkupFrameTypeC50059NotUsed:
            case EA3DMarkupFrameType.A3DMarkupFrameTypeC50059Signature:
            case EA3DMarkupFrameType.A3DMarkupFrameTypeC50059Role:
            case EA3DMarkupFrameType.A3DMarkupFrameTypeC50059NameCommercialAddress:
            case EA3DMarkupFrameType.A3DMarkupFrameTypeC50059DocId:
            case EA3DMarkupFrameType.A3DMarkupFrameTypeC50059Localisation:
            case EA3DMarkupFrameType.A3DMarkupFrameTypeC50059Issue:
            case EA3DMarkupFrameType.A3DMarkupFrameTypeC50059Revision:
            case EA3DMarkupFrameType.A3DMarkupFrameTypeC50059DateDrawing:
            case EA3DMarkupFrameType.A3DMarkupFrameTypeC50059DateLastModif:
            case EA3DMarkupFrameType.A3DMarkupFrameTypeC50059Format:
            case EA3DMarkupFrameType.A3DMarkupFrameTypeC50059Scale:
            case EA3DMarkupFrameType.A3DMarkupFrameTypeC50059Mass:
            case EA3DMarkupFrameType.A3DMarkupFrameTypeC50059PrintDate:
            case EA3DMarkupFrameType.A3DMarkupFrameTypeC50059Sheet:
            case EA3DMarkupFrameType.A3DMarkupFrameTypeC50059Zone:
            case EA3DMarkupFrameType.A3DMarkupFrameTypeEditingAreaLimit:
                frameType = FrameType.NoFrame;
                break;
            case EA3DMarkupFrameType.A3DMarkupFrameTypeMultiSection:
                frameType = FrameType.Multisection;
                break;
            case EA3DMarkupFrameType.A3DMarkupFrameTypeHexagon:
                frameType = FrameType.Hexagon;
                break;
            case EA3DMarkupFrameType.A3DMarkupFrameTypeRectangle:
                frameType = FrameType.Rectangle;
                break;
            case EA3DMarkupFrameType.A3DMarkupFrameTypeSquareRotated:
                frameType = FrameType.RotatedSquare;
                break;
            case EA3DMarkupFrameType.A3DMarkupFrameTypeOctagon:
                frameType = FrameType.Octagon;
                break;
            case EA3DMarkupFrameType.A3DMarkupFrameTypeOblong:
                frameType = FrameType.Oblong;
                break;
            case EA3DMarkupFrameType.A3DMarkupFrameTypeDiamond:
                frameType = FrameType.Rhombus;
                break;
            case EA3DMarkupFrameType.A3DMarkupFrameTypeInneTriangle:
                frameType = FrameType.TriangularFrame;
                break;
            case EA3DMarkupFrameType.A3DMarkupFrameTypePentagon:
                frameType = FrameType.Pentagon;
                break;
            case EA3DMarkupFrameType.A3DMarkupFrameTypeHeptagon:
                frameType = FrameType.Heptagon;
                break;
            case EA3DMarkupFrameType.A3DMarkupFrameTypeEllipse:
                frameType = FrameType.Ellipse;
                break;
            case EA3DMarkupFrameType.A3DMarkupFrameTypeUnknown:
                frameType = FrameType.Unknown;
                break;
        }

        return frameType;
    }

    /// <summary>
    /// Convert MarkupFrameType type.
    /// </summary>
    /// <param name="eFrame">
    /// A value of type EA3DMDDimensionFrame.
    /// </param>
    /// <returns>
    ///  a value of type FrameType.
    /// </returns>
    public static FrameType ConvertMarkupFrameType(EA3DMDDimensionFrame eFrame)
    {
        // For dimension frames, nine values map to the frame with the same shape name, and any
        // other value gives NoFrame.
        FrameType frameType = FrameType.NoFrame;
        switch (eFrame)
        {
            case EA3DMDDimensionFrame.A3DMDDimensionFrameNone:
                frameType = FrameType.NoFrame;
                break;
            case EA3DMDDimensionFrame.A3DMDDimensionFrameSection:
                frameType = FrameType.Section;
                break;
            case EA3DMDDimensionFrame.A3DMDDimensionFrameSphere:
                frameType = FrameType.Sphere;
                break;
            case EA3DMDDimensionFrame.A3DMDDimensionFrameCircle:
                frameType = FrameType.Circle;
                break;
            case EA3DMDDimensionFrame.A3DMDDimensionFrameCone:
                frameType = FrameType.Cone;
                break;
            case EA3DMDDimensionFrame.A3DMDDimensionFrameLine:
                frameType = FrameType.Line;
                break;
            case EA3DMDDimensionFrame.A3DMDDimensionFrameTorus:
                frameType = FrameType.Torus;
                break;
            case EA3DMDDimensionFrame.A3DMDDimensionFrameCrossSection:
                frameType = FrameType.CrossSection;
                break;
            case EA3DMDDimensionFrame.A3DMDDimensionFrameSquare:
                frameType = FrameType.Square;
                break;
        }

        return frameType;
    }

    public static string ProcessRTFString(string rtfString, ref int lastNewFontSize)
    {
        // The output is reset first, so a null or empty input reports 0 as the last font size.
        lastNewFontSize = 0;
        if (string.IsNullOrEmpty(rtfString))
        {
            return string.Empty;
        }

        string result = rtfString;
        if (rtfString.Contains("\\u8960?"))  //⌀
        {
            result = rtfString.Replace("\\u8960?", string.Format("\\u{0}\\'3f", (short)-3977));
        }
        if (result.Contains("\\u9403?"))    //Ⓕ
        {
            result = result.Replace("\\u9403?", string.Format("\\u{0}\\'3f", (short)-3994));
        }
        if (result.Contains("\\u9409?"))    //Ⓛ
        {
            result = result.Replace("\\u9409?", string.Format("\\u{0}\\'3f", (short)-3988));
        }
        if (result.Contains("\\u9410?"))    //Ⓜ
        {
            result = result.Replace("\\u9410?", string.Format("\\u{0}\\'3f", (short)-3987));
        }

        // Font sizes are rescaled only after the escape swaps, and lastNewFontSize is the value
        // that step reports.
        return ScaleFontSize(result, ref lastNewFontSize);
    }

    public static string ScaleFontSize(string rtfString, ref int lastNewFontSize)
    {
        // lastNewFontSize ends as the value written for the last \fs tag rewritten, or 0 if none
        // was rewritten.
        lastNewFontSize = 0;
        if (string.IsNullOrEmpty(rtfString))
        {
            return string.Empty;
        }

        string result = rtfString;

        int index = 0;
        string flagString = "\\fs";
        int fsIndex;
        int newFsIndex;
        
        int fsValueLength, fsValueNum;
        string newFsString;

        // Each pass finds the next \fs from index, reads the digits after it, converts them and
        // rewrites them in place, then resumes after the new tag.
        while (true)
        {
            fsIndex = result.IndexOf(flagString, index);
            // IndexOf returns -1 when no tag remains. Because the test is <= 0, a tag at position
            // 0 also ends the scan.
            if (fsIndex <= 0)
            {
                break;
            }

            newFsIndex = flagString.Length + fsIndex;
            // This guard keeps char.IsDigit from being called past the end when \fs is the last
            // text in the string, and the inner break stops at the end of a trailing number.
            if (newFsIndex < result.Length)
            {
                while (char.IsDigit(result, newFsIndex))
                {
                    newFsIndex++;
                    if (newFsIndex >= result.Length)
                    {
                        break;
                    }
                }
            }
            fsValueLength = newFsIndex - fsIndex - flagString.Length;
            // A \fs with no digits after it is skipped, and the scan goes on to any later \fs
            // tags in the string.
            if (fsValueLength <= 0)
            {
                index = newFsIndex;
                continue;
            }
            // The digit run is parsed with invariant culture, integer-divided by 1000, passed to
            // ConvertMillimetersToIntPoints, and doubled because RTF \fs counts half points. For
            // \fs3500 the millimetre argument is 3, and any value below 1000 gives an argument of
            // 0. More digits than an int holds make Convert.ToInt32 throw OverflowException.
            fsValueNum = (TranslatorModule.ConvertMillimetersToIntPoints(Convert.ToInt32(result.Substring(flagString.Length + fsIndex, fsValueLength), CultureInfo.InvariantCulture) / 1000)) * 2;
            lastNewFontSize = fsValueNum;
            newFsString = string.Format("\\fs{0}", fsValueNum);
            // The old tag and its digits are replaced by the new tag; the text before and after is
            // kept.
            result = result.Substring(0, fsIndex) + newFsString + result.Substring(newFsIndex);

            // The scan resumes just past the rewritten tag, so the new digits are not read and
            // rescaled a second time.
            index = newFsString.Length + fsIndex;
        }
        return result;
    }

    public static bool IsRTFString(string textString)
    {
        // Null or empty text is treated as plain text.
        if (string.IsNullOrEmpty(textString))
        {
            return false;
        }

        string flagString = "\\fs";
        string tempTextString = textString.Trim();
        // A string counts as RTF only when, after trimming whitespace, it is wrapped in braces and
        // contains \fs. Braced text without a font size is plain: "{abc}" returns false.
        if (tempTextString.StartsWith("{") && tempTextString.EndsWith("}") && tempTextString.Contains(flagString))
        {
            return true;
        }
        return false;
    }


    public static string GetLineBreak(int fontSize)
    {
        // An RTF group that resets bold, italic, underline and strike, selects colour index 0 and
        // font 0, sets the given size and emits \line. Because it is its own group, these settings
        // do not carry into the text after it.
        return "{\\b0\\i0\\ul0\\strike0\\cf0" + 
            "\\f0" + 
            string.Format("\\fs{0}", fontSize) + "\\line}";
    }

    public static unsafe string CombineString(sbyte* pcText1, bool insertLineBreak, sbyte* pcText2)
    {
        string combineText;

        // Both texts are converted to managed strings first, so the three cases below depend only
        // on IsRTFString.
        string text1 = TranslatorModule.ToManagedString(pcText1);
        string text2 = TranslatorModule.ToManagedString(pcText2);

        // When both texts are RTF, CombineRTFString handles them, and each part is rescaled on its
        // own.
        if (IsRTFString(text1) && IsRTFString(text2))
        {
            return CombineRTFString(text1, insertLineBreak, text2);
        }

        // When exactly one text is RTF, that part is rescaled, and the plain part is wrapped in
        // its own group at the RTF part's last rescaled size. The line break uses the same size,
        // so all three pieces share one font size.
        if (IsRTFString(text1) || IsRTFString(text2))
        {
            string rtfText = string.Empty;
            string newText = string.Empty;
            int newfs = 0;
            if (IsRTFString(text1))
            {
                int lastNewFs = 0;
                rtfText = ProcessRTFString(text1, ref lastNewFs);
                newfs = lastNewFs;
                newText = "{" + string.Format("\\fs{0}", lastNewFs) + text2 + "}";
            }
            else if (IsRTFString(text2))
            {
                int lastNewFs = 0;
                newText = ProcessRTFString(text2, ref lastNewFs);
                newfs = lastNewFs;
                rtfText = "{" + string.Format("\\fs{0}", lastNewFs) + text1 + "}";
            }

            string lineBreak = GetLineBreak(newfs);
            // The order is always first text, optional break, second text, whichever of the two
            // was RTF.
            string pmiRt = string.Format("{0}{1}{2}", rtfText, insertLineBreak ? lineBreak : string.Empty, newText);
            // The header and closing brace turn the joined pieces into one RTF document.
            pmiRt = RtfHeader + pmiRt + "}";
            return pmiRt;
        }
        else
        {
            // When neither text is RTF, they are joined as plain text, with a newline between them
            // only when a break is requested.
            string split = insertLineBreak ? "\n" : string.Empty;
            combineText = string.Format("{0}{1}{2}", text1, split, text2);

        }
        return combineText;
    }

    public static string CombineRTFString(string rtfString1, bool insertLineBreak, string rtfString2)
    {
        int lastNewf1 = 0;
        // The break after the first part uses that part's last rescaled size, or 0 if it had no
        // \fs tag with digits.
        string combinedRtf = ProcessRTFString(rtfString1, ref lastNewf1);
        if (insertLineBreak)
        {
            string lineBreak = GetLineBreak(lastNewf1);
            combinedRtf += lineBreak;
        }

        int lastNewf2 = 0;
        combinedRtf += ProcessRTFString(rtfString2, ref lastNewf2);

        // Each processed part keeps its own braces and sits inside the one group that the header
        // opens and this "}" closes.
        string pmiRt = RtfHeader + combinedRtf + "}";

        return pmiRt;
    }

    public static unsafe string GetString(sbyte* pcRichText)
    {
        // A null pointer gives an empty string before ToManagedString is called.
        if (pcRichText == null)
        {
            return string.Empty;
        }

        string textString = TranslatorModule.ToManagedString(pcRichText);
        // Only text that passes IsRTFString is rescaled and wrapped; plain text is returned
        // unchanged.
        if (IsRTFString(textString))
        {
            return GetRTFString(textString);
        }
        return textString;
    }

    public static string GetRTFString(string rtfString)
    {
        if (string.IsNullOrEmpty(rtfString))
        {
            return string.Empty;
        }
        // This method does not use the last font size; it only needs the rewritten text.
        int lastNewf = 0;
        string pmiRt = ProcessRTFString(rtfString, ref lastNewf);
        pmiRt = RtfHeader + pmiRt + "}";
        return pmiRt;

    }

    public static int GetAnnotationID()
    {
        // Post-increment: the first call returns 0, the next returns 1, and so on.
        int result = m_annotationID;
        m_annotationID++;
        return result;
    }

    public static Matrix GetMatrix(AnnotationView annotationView, double annotationDepth)
    {
        // The annotation plane is built from the view's origin and its X and Y directions, then
        // offset by annotationDepth with CreateOffsetSurface.
        Direction dirY = new Direction(annotationView.DirY[0], annotationView.DirY[1], annotationView.DirY[2]);
        Direction dirX = new Direction(annotationView.DirX[0], annotationView.DirX[1], annotationView.DirX[2]);
        Point3D pos = new Point3D(annotationView.Origin[0], annotationView.Origin[1], annotationView.Origin[2]);
        IPlane plane = new Plane(pos, dirX, dirY);
        plane = plane.CreateOffsetSurface(annotationDepth);
        // The frame is defined by the axes and origin of the offset plane, not by the original
        // view.
        Direction dirYNormal = plane.DirY;
        Direction dirXNormal = plane.DirX;

        // Builds the transform to the frame at the offset plane's origin, with that plane's X and
        // Y axes.
        Matrix xform = Matrix.CreateTransformToFrame(plane.Origin, dirXNormal, dirYNormal);

        return xform;
    }

}
