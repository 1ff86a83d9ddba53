using System;
using System.Collections.Generic;
using System.Globalization;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Pmi;
using OblaLio.TranslatorUtilities;
using DimensionType = OblaLio.Pmi.DimensionType;
using DatumTargetPointType = OblaLio.DatumTargetPointType;

/// <summary>
/// The JT PMI export of the annotation kinds the writer hands on (datum targets, welding symbols,
/// free leaders, block instances, reference geometry, views, custom properties, associative
/// links), the attribute tables of the kinds exported in PmiDimensionHelper.5, and the import
/// helpers that read them back. Every value goes to the entity's attribute table as the other
/// kinds' values do: keys of PmiDimensionHelper.6, points as "x,y,z" in file units.
/// </summary>
internal partial class PmiDimensionHelper
{
    #region Keys of the kinds written here

    private static string ReferenceLinesCount = "ReferenceLinesCount";
    private static string WeldLocation = "Location";
    private static string WeldSymbolKey = "WeldSymbol";
    private static string WeldContourKey = "Contour";
    private static string WeldFinishKey = "Finish";
    private static string WeldMain = "Main";
    private static string WeldLongitudinal = "Longitudinal";
    private static string WeldRoot = "Root";
    private static string WeldAngle = "Angle";
    private static string WeldNumber = "Number";
    private static string WeldSecondaryFilletMain = "SecondaryFilletMain";
    private static string WeldSecondaryFilletLongitudinal = "SecondaryFilletLongitudinal";
    private static string WeldDepth = "Depth";
    private static string WeldIsoStaggeredSecondaryLongitudinal = "IsoStaggeredSecondaryLongitudinal";
    private static string WeldRemovable = "Removable";
    private static string DimensionMainTypeKey = "dimensionmaintype";
    private static string RefStartPoint = "startpoint";
    private static string RefEndPoint = "endpoint";
    private static string RefCorner = "corner";
    private static string RefHidden = "hidden";
    private static string ViewMatrix = "matrix";
    private static string NumAssociativeLinks = "numassociativelinks";
    private static string AssociativeLink = "associativelink";
    private static string KeyAssociativeType = "associativetype";
    private static string KeyProjectionMode = "projectionmode";
    private static string CustomUserPropertiesName = "CustomUserProperties";
    private static string CustomUserPropertyType = "propertytype";
    private static string GdtFrame = "frame";
    private static string GdtTolerance2 = "tolerance2";
    private static string GdtDiameterModifier = "diametermodifier";

    #endregion

    #region Import helpers

    /// <summary>
    /// The weld of one side of a reference line, under keys that start with the prefix (as
    /// ExportWeldingSymbol writes them); null when that side has no weld (no location stored).
    /// </summary>
    private static Weld GetWeldFromAttrProperities(IDictionary<string, string> attrProps, string prefix)
    {
        string location = GetProperityFromAttrProperities(attrProps, prefix + WeldLocation);
        if (string.IsNullOrEmpty(location))
        {
            return null;
        }
        WeldContour contour = null;
        string contourSymbol = GetProperityFromAttrProperities(attrProps, prefix + WeldContourKey);
        string finish = GetProperityFromAttrProperities(attrProps, prefix + WeldFinishKey);
        if (!string.IsNullOrEmpty(contourSymbol) || !string.IsNullOrEmpty(finish))
        {
            contour = new WeldContour(GetEnumFromAttrProperities<OblaLio.Annotations.ContourSymbol>(attrProps, prefix + WeldContourKey),
                GetEnumFromAttrProperities<OblaLio.Annotations.FinishingSymbol>(attrProps, prefix + WeldFinishKey));
        }
        WeldDimensions dimensions = new WeldDimensions(
            GetProperityFromAttrProperities(attrProps, prefix + WeldMain),
            GetProperityFromAttrProperities(attrProps, prefix + WeldLongitudinal),
            GetProperityFromAttrProperities(attrProps, prefix + WeldRoot),
            GetProperityFromAttrProperities(attrProps, prefix + WeldAngle),
            GetProperityFromAttrProperities(attrProps, prefix + WeldNumber),
            GetProperityFromAttrProperities(attrProps, prefix + WeldSecondaryFilletMain),
            GetProperityFromAttrProperities(attrProps, prefix + WeldSecondaryFilletLongitudinal),
            GetProperityFromAttrProperities(attrProps, prefix + WeldDepth),
            GetProperityFromAttrProperities(attrProps, prefix + WeldIsoStaggeredSecondaryLongitudinal));
        return new Weld((OblaLio.Annotations.JointReference)Enum.Parse(typeof(OblaLio.Annotations.JointReference), location, true),
            GetEnumFromAttrProperities<OblaLio.Annotations.WeldSymbol>(attrProps, prefix + WeldSymbolKey),
            contour, dimensions, GetProperityFromAttrProperities(attrProps, prefix + WeldRemovable));
    }

    /// <summary>
    /// An enum value stored under the key by its name (case ignored); the enum's default when
    /// the key is absent or empty.
    /// </summary>
    private static T GetEnumFromAttrProperities<T>(IDictionary<string, string> attrProps, string key) where T : struct
    {
        string value = GetProperityFromAttrProperities(attrProps, key);
        return string.IsNullOrEmpty(value) ? default(T) : (T)Enum.Parse(typeof(T), value, true);
    }

    /// <summary>
    /// A frame stored under the key as "ox,oy,oz,xx,xy,xz,yx,yy,yz" (invariant culture): the
    /// origin, scaled by the unit scale as points are, and the X and Y directions. Null when the
    /// key is absent or holds fewer than nine numbers.
    /// </summary>
    private static IFrame GetFrameFromAttrProperities(IDictionary<string, string> attrProps, string key, double unitScale)
    {
        string value = GetProperityFromAttrProperities(attrProps, key);
        if (string.IsNullOrEmpty(value))
        {
            return null;
        }
        string[] parts = value.Trim().Split(',');
        if (parts.Length < 9)
        {
            return null;
        }
        double[] v = new double[9];
        for (int i = 0; i < 9; i++)
        {
            v[i] = Convert.ToDouble(parts[i], CultureInfo.InvariantCulture);
        }
        return new Frame(new Point3D(v[0] * unitScale, v[1] * unitScale, v[2] * unitScale),
            new Direction(v[3], v[4], v[5]), new Direction(v[6], v[7], v[8]));
    }

    /// <summary>
    /// Leaders made from the symbol's polylines when neither the attribute table nor the JT
    /// annotation holds any: one leader from the attach point (in the annotation plane's axes) to
    /// the polyline point farthest from it, which is where the symbol points. The first leader's
    /// arrow of the attribute table, if any, is its arrow. Empty when there is no polyline point.
    /// </summary>
    private static IEnumerable<PmiLeader> CreateDatumTargetLeaders(IPlane annotationPlane, Point3D attachPt,
        IDictionary<int, IList<IList<Point3D>>> polylineData, IDictionary<string, string> attrProps, double unitScale)
    {
        List<PmiLeader> leaders = new List<PmiLeader>();
        if (polylineData == null || polylineData.Count == 0)
        {
            return leaders;
        }
        // Polyline points are world points; the leader points are in the plane's own axes, as
        // ImportLeadersFromAttributeProperties keeps them.
        Matrix toPlane = Matrix.CreateTransformToFrame(annotationPlane.Origin, annotationPlane.DirX, annotationPlane.DirY).Inverse;
        Point3D? farthest = null;
        double farthestDistance = 0.0;
        foreach (IList<IList<Point3D>> polylines in polylineData.Values)
        {
            foreach (IList<Point3D> polyline in polylines)
            {
                foreach (Point3D worldPoint in polyline)
                {
                    Point3D point = toPlane * worldPoint;
                    double distance = (point - attachPt).Magnitude;
                    if (!farthest.HasValue || distance > farthestDistance)
                    {
                        farthest = point;
                        farthestDistance = distance;
                    }
                }
            }
        }
        if (!farthest.HasValue || farthestDistance <= 0.0)
        {
            return leaders;
        }
        PmiLeader leader = new PmiLeader();
        leader.Add(new double[] { attachPt.X, attachPt.Y, attachPt.Z });
        leader.Add(new double[] { farthest.Value.X, farthest.Value.Y, farthest.Value.Z });
        Arrow arrow = GetArrowFromAttrProperities(attrProps, 1, "leader0", unitScale);
        if (arrow != null)
        {
            leader.Arrow = arrow;
        }
        leaders.Add(leader);
        return leaders;
    }

    /// <summary>
    /// A diameter dimension is only valid on round geometry: its linked edges must lie on one
    /// circle or its linked faces on one cylinder; otherwise it is marked invalid.
    /// </summary>
    private static void AdjustPMIValidateAttrForDimension(PmiAnnotationDimension dimension, ICollection<ITopology> annLinkedTopos)
    {
        if (annLinkedTopos == null || annLinkedTopos.Count == 0)
        {
            return;
        }
        List<IEdge> edges = new List<IEdge>();
        List<IFace> faces = new List<IFace>();
        foreach (ITopology topology in annLinkedTopos)
        {
            if (topology is IEdge)
            {
                edges.Add((IEdge)topology);
            }
            else if (topology is IFace)
            {
                faces.Add((IFace)topology);
            }
        }
        bool isRound = (edges.Count > 0 && GetSameCircleFromEdges(edges) != null)
            || (faces.Count > 0 && GetSameCylinderFromFaces(faces) != null);
        if (!isRound)
        {
            dimension.IsValid = false;
        }
    }

    #endregion

    #region Attribute tables of the kinds exported in PmiDimensionHelper.5

    private static void AddDatumFeatureSymbolAttrProperities(PmiAnnotationDatumFeatureSymbol datumFeatureSymbol, IDictionary<string, string> attrProps)
    {
        AddLabelToAttrProperities(datumFeatureSymbol.Label, attrProps);
        AddProperityToAttrProperities(attrProps, DatumFeatureID, Convert.ToString(datumFeatureSymbol.DatumFeatureID, CultureInfo.InvariantCulture));
        AddProperityToAttrProperities(attrProps, FilledTriangle, Convert.ToString(datumFeatureSymbol.FilledTriangle, CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// The datum feature is a user-defined symbol, so its kind goes with it (as
    /// GetTypeFromUserDefinedSymbol reads it), then its label (as ImportDatumFeature reads it).
    /// </summary>
    private static void AddDatumFeatureAttrProperities(PmiAnnotationDatumFeature datumFeature, IDictionary<string, string> attrProps)
    {
        AddTypeToAttrProperities(nameof(AnnotationType.DatumFeature), attrProps);
        AddLabelToAttrProperities(datumFeature.Label, attrProps);
    }

    /// <summary>
    /// The values ImportDatumTargetPoint reads back: the kind of target point (as a
    /// DatumTargetType name), the attachment point and the sizes.
    /// </summary>
    private static void AddDatumTargetPointAttrProperities(PmiAnnotationDatumTargetPoint datumTargetPoint, IDictionary<string, string> attrProps)
    {
        DatumTargetType datumTargetType;
        switch (datumTargetPoint.DatumTargetPointType)
        {
            case DatumTargetPointType.Circular:
                datumTargetType = DatumTargetType.CircularDatumTarget;
                break;
            case DatumTargetPointType.Rectangle:
                datumTargetType = DatumTargetType.RectangularDatumTarget;
                break;
            default:
                datumTargetType = DatumTargetType.PointDatumTarget;
                break;
        }
        AddTypeToAttrProperities(datumTargetType.ToString(), attrProps);
        AddPointToAttrProperities(attrProps, AttachmentPoint, datumTargetPoint.Origin, datumTargetPoint.UnitScale);
        AddDoubleToAttrProperities(attrProps, PointSize, datumTargetPoint.PointSize);
        AddDoubleToAttrProperities(attrProps, Radius, datumTargetPoint.Radius);
        AddDoubleToAttrProperities(attrProps, Width, datumTargetPoint.Width);
        AddDoubleToAttrProperities(attrProps, Height, datumTargetPoint.Height);
        AddDoubleToAttrProperities(attrProps, Rotation, datumTargetPoint.Rotation);
        AddDoubleToAttrProperities(attrProps, HatchAngle, datumTargetPoint.HatchAngle);
        AddDoubleToAttrProperities(attrProps, HatchSpacing, datumTargetPoint.HatchSpacing);
    }

    /// <summary>
    /// The dimension's kind, value (in file units, an angle as it is), tolerances, texts, font,
    /// construction points, arrows and leader terminator state.
    /// </summary>
    private static void AddDimensionAttrProperities(PmiAnnotationDimension dimension, IDictionary<string, string> attrProps)
    {
        AddProperityToAttrProperities(attrProps, DimType, dimension.DimensionType.ToString());
        bool isAngle = dimension.DimensionMainType == DimensionMainType.Angular;
        double value = isAngle ? dimension.Value : dimension.Value / dimension.UnitScale;
        AddValueToAttrProperities(Convert.ToString(value, CultureInfo.InvariantCulture), attrProps);
        AddProperityToAttrProperities(attrProps, DimensionMainTypeKey, Convert.ToString(dimension.DimensionMainType, CultureInfo.InvariantCulture));
        if (dimension.HasTolerance)
        {
            AddToleranceHighToAttrProperities(!string.IsNullOrEmpty(dimension.ToleranceUpperStr) ? dimension.ToleranceUpperStr
                : Convert.ToString(isAngle ? dimension.ToleranceHi : dimension.ToleranceHi / dimension.UnitScale, CultureInfo.InvariantCulture), attrProps);
            AddToleranceLowToAttrProperities(!string.IsNullOrEmpty(dimension.ToleranceLowerStr) ? dimension.ToleranceLowerStr
                : Convert.ToString(isAngle ? dimension.ToleranceLow : dimension.ToleranceLow / dimension.UnitScale, CultureInfo.InvariantCulture), attrProps);
            AddDimensionToleranceTypeToAttrProperities(dimension.DimensionToleranceType.ToString(), attrProps);
        }
        AddBeforeTextToAttrProperities(dimension.TextToInsertAtStart, attrProps);
        AddAfterTextToAttrProperities(dimension.TextToInsertAtEnd, attrProps);
        AddTextFontNameToAttrProperities(dimension.FontName, attrProps);
        AddPointToAttrProperities(attrProps, FirstExtensionLinePoint, dimension.FirstExtensionLinePoint, dimension.UnitScale);
        AddPointToAttrProperities(attrProps, SecondExtensionLinePoint, dimension.SecondExtensionLinePoint, dimension.UnitScale);
        AddPointToAttrProperities(attrProps, DimensionCurveStart, dimension.DimensionLineStart, dimension.UnitScale);
        AddPointToAttrProperities(attrProps, DimensionCurveEnd, dimension.DimensionLineEnd, dimension.UnitScale);
        AddPointToAttrProperities(attrProps, CenterPointOfExtensionLines, dimension.CenterPointOfExtensionLines, dimension.UnitScale);
        AddPointToAttrProperities(attrProps, AngleDimensionCenter, dimension.AngleDimensionCenter, dimension.UnitScale);
        if (dimension.Arrow1 != null)
        {
            AddProperityToAttrProperities(attrProps, Arrow1Length, Convert.ToString(dimension.Arrow1.ArrowLength / dimension.UnitScale, CultureInfo.InvariantCulture));
            AddProperityToAttrProperities(attrProps, Arrow1Width, Convert.ToString(dimension.Arrow1.ArrowWidth / dimension.UnitScale, CultureInfo.InvariantCulture));
            AddProperityToAttrProperities(attrProps, Arrow1FillStyle, dimension.Arrow1.ArrowFillStyle.ToString());
            AddProperityToAttrProperities(attrProps, Arrow1Shape, dimension.Arrow1.ArrowShape.ToString());
        }
        if (dimension.Arrow2 != null)
        {
            AddProperityToAttrProperities(attrProps, Arrow2Length, Convert.ToString(dimension.Arrow2.ArrowLength / dimension.UnitScale, CultureInfo.InvariantCulture));
            AddProperityToAttrProperities(attrProps, Arrow2Width, Convert.ToString(dimension.Arrow2.ArrowWidth / dimension.UnitScale, CultureInfo.InvariantCulture));
            AddProperityToAttrProperities(attrProps, Arrow2FillStyle, dimension.Arrow2.ArrowFillStyle.ToString());
            AddProperityToAttrProperities(attrProps, Arrow2Shape, dimension.Arrow2.ArrowShape.ToString());
        }
        if (dimension.LeaderTerminatorState != null)
        {
            AddLeaderTerminatorStateToAttrProperities(dimension.LeaderTerminatorState, attrProps);
        }
    }

    /// <summary>
    /// The GDT's text (its symbols as tags, ReplaceGDTSymbol), whether it is composite, and each
    /// feature control frame: characteristic, tolerances, diameter modifier and datum labels,
    /// under "frame{i}_" keys.
    /// </summary>
    private static void AddGDTAttrProperities(PmiAnnotationGDT gdt, IDictionary<string, string> attrProps)
    {
        AddProperityToAttrProperities(attrProps, VisibleText, ReplaceGDTSymbol(gdt.Text));
        AddProperityToAttrProperities(attrProps, CompositeFrame, Convert.ToString(gdt.IsComposite, CultureInfo.InvariantCulture));
        AddProperityToAttrProperities(attrProps, NumTolComps, Convert.ToString(gdt.FeatureControlFrames.Count, CultureInfo.InvariantCulture));
        string[] labelKeys = { Primary_Label, Secondary_Label, Tertiary_Label };
        for (int i = 0; i < gdt.FeatureControlFrames.Count; i++)
        {
            PmiFeatureControlFrame frame = gdt.FeatureControlFrames[i];
            string prefix = string.Format(CultureInfo.InvariantCulture, "{0}{1}", GdtFrame, i);
            AddProperityToAttrProperities(attrProps, AddPrefixString(prefix, Characteristic), frame.ToleranceType.ToString());
            AddProperityToAttrProperities(attrProps, AddPrefixString(prefix, ToleranceZoneValue), ReplaceGDTSymbol(frame.Tolerance1));
            AddProperityToAttrProperities(attrProps, AddPrefixString(prefix, GdtTolerance2), ReplaceGDTSymbol(frame.Tolerance2));
            AddProperityToAttrProperities(attrProps, AddPrefixString(prefix, GdtDiameterModifier), frame.DiameterModifier.ToString());
            if (frame.DatumReferenceList != null)
            {
                for (int j = 0; j < frame.DatumReferenceList.Count && j < labelKeys.Length; j++)
                {
                    AddProperityToAttrProperities(attrProps, AddPrefixString(prefix, labelKeys[j]), frame.DatumReferenceList[j].Label);
                }
            }
        }
    }

    #endregion

    #region Exports of the writer

    /// <summary>
    /// export out oblalio pmi datum target to a jt pmi user defined symbol: the diameter flag,
    /// label and texts ImportDatumTarget reads, with its leaders and polylines.
    /// </summary>
    unsafe public static void ExportDatumTarget(PmiAnnotationDatumTarget datumTarget, JtkUnitHierarchy* owner)
    {
        JtkPMIUserDefinedSymbol* ann = CreateUserDefinedSymbol(datumTarget, owner, true);
        IDictionary<string, string> generalAttris = new Dictionary<string, string>();
        AddLeadersToAttrProperities(datumTarget, generalAttris);
        AddTypeToAttrProperities(nameof(AnnotationType.DatumTarget), generalAttris);
        AddProperityToAttrProperities(generalAttris, Diameter, datumTarget.IsDiameter ? "1" : "0");
        AddLabelToAttrProperities(datumTarget.DatumTargetLabel, generalAttris);
        AddUpperTextToAttrProperities(datumTarget.UpperText, generalAttris);
        AddLowerTextToAttrProperities(datumTarget.LowerText, generalAttris);
        FinishExport(datumTarget, generalAttris, (JtkPMIGenericEntity*)ann);
    }

    /// <summary>
    /// export out oblalio pmi datum target circle to a jt pmi user defined symbol (the values
    /// ImportDatumTargetCircle reads).
    /// </summary>
    unsafe public static void ExportDatumTargetCircle(PmiAnnotationDatumTargetCircle circle, JtkUnitHierarchy* owner)
    {
        JtkPMIUserDefinedSymbol* ann = CreateUserDefinedSymbol(circle, owner, true);
        IDictionary<string, string> generalAttris = new Dictionary<string, string>();
        AddTypeToAttrProperities(nameof(AnnotationType.DatumTargetCircle), generalAttris);
        AddPointToAttrProperities(generalAttris, AttachmentPoint, circle.Origin, circle.UnitScale);
        AddDoubleToAttrProperities(generalAttris, PointSize, circle.PointSize);
        AddDoubleToAttrProperities(generalAttris, Rotation, circle.Rotation);
        AddProperityToAttrProperities(generalAttris, ShowPoints, Convert.ToString(circle.ShowPoints, CultureInfo.InvariantCulture));
        FinishExport(circle, generalAttris, (JtkPMIGenericEntity*)ann);
    }

    /// <summary>
    /// export out oblalio pmi datum target line to a jt pmi user defined symbol (the values
    /// ImportDatumTargetLine reads).
    /// </summary>
    unsafe public static void ExportDatumTargetLine(PmiAnnotationDatumTargetLine line, JtkUnitHierarchy* owner)
    {
        JtkPMIUserDefinedSymbol* ann = CreateUserDefinedSymbol(line, owner, true);
        IDictionary<string, string> generalAttris = new Dictionary<string, string>();
        AddTypeToAttrProperities(nameof(AnnotationType.DatumTargetLine), generalAttris);
        AddPointToAttrProperities(generalAttris, AttachmentPoint, line.Origin, line.UnitScale);
        AddDoubleToAttrProperities(generalAttris, PointSize, line.PointSize);
        AddDoubleToAttrProperities(generalAttris, Rotation, line.Rotation);
        AddProperityToAttrProperities(generalAttris, ShowPoints, Convert.ToString(line.ShowPoints, CultureInfo.InvariantCulture));
        FinishExport(line, generalAttris, (JtkPMIGenericEntity*)ann);
    }

    /// <summary>
    /// export out oblalio pmi free leader to a jt pmi user defined symbol: its leaders only.
    /// </summary>
    unsafe public static void ExportFreeLeader(PmiAnnotationFreeLeader leader, JtkUnitHierarchy* owner)
    {
        JtkPMIUserDefinedSymbol* ann = CreateUserDefinedSymbol(leader, owner, false);
        IDictionary<string, string> generalAttris = new Dictionary<string, string>();
        AddTypeToAttrProperities(nameof(AnnotationType.FreeLeader), generalAttris);
        AddLeadersToAttrProperities(leader, generalAttris);
        FinishExport(leader, generalAttris, (JtkPMIGenericEntity*)ann);
    }

    /// <summary>
    /// export out oblalio pmi block instance to a jt pmi user defined symbol: leaders, scale,
    /// block id, notes and the block frame ImportBlockInstance reads, and its polylines.
    /// </summary>
    unsafe public static void ExportBlockInstance(PmiAnnotationBlockInstance block, JtkUnitHierarchy* owner)
    {
        JtkPMIUserDefinedSymbol* ann = CreateUserDefinedSymbol(block, owner, true);
        IDictionary<string, string> generalAttris = new Dictionary<string, string>();
        AddTypeToAttrProperities(nameof(AnnotationType.BlockInstance), generalAttris);
        AddLeadersToAttrProperities(block, generalAttris);
        AddProperityToAttrProperities(generalAttris, Scale, Convert.ToString(block.Scale, CultureInfo.InvariantCulture));
        AddProperityToAttrProperities(generalAttris, BlockID, Convert.ToString(block.BlockID, CultureInfo.InvariantCulture));
        if (block.BlockNoteList != null)
        {
            // Note keys start at "text1", as ImportBlockInstance reads them.
            AddProperityToAttrProperities(generalAttris, NumTexts, Convert.ToString(block.BlockNoteList.Count, CultureInfo.InvariantCulture));
            for (int i = 0; i < block.BlockNoteList.Count; i++)
            {
                string key = string.Format(CultureInfo.InvariantCulture, "text{0}", i + 1);
                generalAttris[key] = block.BlockNoteList[i].Text ?? string.Empty;
                AddPointToAttrProperities(generalAttris, string.Format(CultureInfo.InvariantCulture, "{0}_origin", key), block.BlockNoteList[i].Origin, block.UnitScale);
            }
        }
        if (block.Origin != null && block.DirX != null && block.DirY != null)
        {
            generalAttris[BlockFrame] = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6},{7},{8}",
                block.Origin[0] / block.UnitScale, block.Origin[1] / block.UnitScale, block.Origin[2] / block.UnitScale,
                block.DirX[0], block.DirX[1], block.DirX[2], block.DirY[0], block.DirY[1], block.DirY[2]);
        }
        FinishExport(block, generalAttris, (JtkPMIGenericEntity*)ann);
    }

    /// <summary>
    /// export out oblalio pmi welding symbol to a jt pmi user defined symbol: each reference line
    /// under the "ReferenceLine{i}_" keys ImportWeldingSymbol reads, and the leaders.
    /// </summary>
    unsafe public static void ExportWeldingSymbol(PmiAnnotationWelding welding, JtkUnitHierarchy* owner)
    {
        JtkPMIUserDefinedSymbol* ann = CreateUserDefinedSymbol(welding, owner, true);
        IDictionary<string, string> generalAttris = new Dictionary<string, string>();
        AddTypeToAttrProperities(nameof(AnnotationType.WeldingSymbol), generalAttris);
        AddLeadersToAttrProperities(welding, generalAttris);
        generalAttris[ReferenceLinesCount] = Convert.ToString(welding.ReferenceLineList.Count, CultureInfo.InvariantCulture);
        for (int index = 0; index < welding.ReferenceLineList.Count; index++)
        {
            ReferenceLine referenceLine = welding.ReferenceLineList[index];
            AddWeldToAttrProperities(generalAttris, string.Format("ReferenceLine{0}_{1}_", index, "ArrowSide"), referenceLine.ArrowSide);
            AddWeldToAttrProperities(generalAttris, string.Format("ReferenceLine{0}_{1}_", index, "OtherSide"), referenceLine.OtherSide);
            AddWeldToAttrProperities(generalAttris, string.Format("ReferenceLine{0}_{1}_", index, "NoSideSignificance"), referenceLine.NoSideSignificance);
            generalAttris[string.Format("ReferenceLine{0}_{1}", index, "IdentificationLine")] = Convert.ToString(referenceLine.IdentificationLine, CultureInfo.InvariantCulture);
            generalAttris[string.Format("ReferenceLine{0}_{1}", index, "Symmetrical")] = Convert.ToString(referenceLine.Symmetrical, CultureInfo.InvariantCulture);
            generalAttris[string.Format("ReferenceLine{0}_{1}", index, "OtherSideAbove")] = Convert.ToString(referenceLine.OtherSideAbove, CultureInfo.InvariantCulture);
            generalAttris[string.Format("ReferenceLine{0}_{1}", index, "Spacer")] = Convert.ToString(referenceLine.Spacer, CultureInfo.InvariantCulture);
            generalAttris[string.Format("ReferenceLine{0}_{1}", index, "AllAround")] = Convert.ToString(referenceLine.AllAround, CultureInfo.InvariantCulture);
            if (referenceLine.Field != null)
            {
                generalAttris[string.Format("ReferenceLine{0}_{1}_{2}", index, "Field", "On")] = Convert.ToString(referenceLine.Field.On, CultureInfo.InvariantCulture);
                generalAttris[string.Format("ReferenceLine{0}_{1}_{2}", index, "Field", "AutoPlacement")] = Convert.ToString(referenceLine.Field.AutoPlacement, CultureInfo.InvariantCulture);
                generalAttris[string.Format("ReferenceLine{0}_{1}_{2}", index, "Field", "Top")] = Convert.ToString(referenceLine.Field.Top, CultureInfo.InvariantCulture);
                generalAttris[string.Format("ReferenceLine{0}_{1}_{2}", index, "Field", "PointsRight")] = Convert.ToString(referenceLine.Field.PointsRight, CultureInfo.InvariantCulture);
            }
            if (referenceLine.Tail != null)
            {
                if (referenceLine.Tail.Note != null)
                {
                    generalAttris[string.Format("ReferenceLine{0}_{1}_{2}", index, "Tail", "Note")] = referenceLine.Tail.Note;
                }
                generalAttris[string.Format("ReferenceLine{0}_{1}_{2}", index, "Tail", "Reference")] = Convert.ToString(referenceLine.Tail.Reference, CultureInfo.InvariantCulture);
                generalAttris[string.Format("ReferenceLine{0}_{1}_{2}", index, "Tail", "MayBeOmitted")] = Convert.ToString(referenceLine.Tail.MayBeOmitted, CultureInfo.InvariantCulture);
            }
            generalAttris[string.Format("ReferenceLine{0}_{1}", index, "Staggered")] = referenceLine.Staggered.ToString();
        }
        FinishExport(welding, generalAttris, (JtkPMIGenericEntity*)ann);
    }

    /// <summary>
    /// The annotation's associative links to other exported annotations, as a PMI group entity
    /// named after it: the annotation's id and, for each link whose target is exported, the
    /// target's id, the link type and the projection mode. Nothing is written when no link is
    /// left.
    /// </summary>
    unsafe public static void ExportAnnotationAssociativeLinks(JtkUnitHierarchy* owner, PmiAnnotation annotation, IDictionary<int, PmiAnnotation> annotations)
    {
        if (annotation.AssociativeLinks == null || annotation.AssociativeLinks.Count == 0)
        {
            return;
        }
        IDictionary<string, string> generalAttris = new Dictionary<string, string>();
        int count = 0;
        foreach (PmiAssociativeLink link in annotation.AssociativeLinks)
        {
            if (annotations != null && !annotations.ContainsKey(link.Id))
            {
                continue;
            }
            string prefix = string.Format(CultureInfo.InvariantCulture, "{0}{1}", AssociativeLink, count);
            generalAttris[AddPrefixString(prefix, PMIID)] = Convert.ToString(link.Id, CultureInfo.InvariantCulture);
            generalAttris[AddPrefixString(prefix, KeyAssociativeType)] = link.AssociativeType.ToString();
            generalAttris[AddPrefixString(prefix, KeyProjectionMode)] = link.ProjectionMode.ToString();
            count++;
        }
        if (count == 0)
        {
            return;
        }
        JtkPMIGenericEntity* entity = (JtkPMIGenericEntity*)JtkEntity.Create(JtkEntity.TypeID.PMI_GROUP, owner);
        NativeModule.SetPmiName(entity, annotation.Name ?? string.Empty);
        NativeModule.SetPmiId(entity, annotation.Id);
        generalAttris[PMIID] = Convert.ToString(annotation.Id, CultureInfo.InvariantCulture);
        generalAttris[NumAssociativeLinks] = Convert.ToString(count, CultureInfo.InvariantCulture);
        AddAttrProperities(generalAttris, entity);
    }

    /// <summary>
    /// export out oblalio pmi reference axis to a jt pmi reference axis: its end points.
    /// </summary>
    unsafe public static void ExportRefAxis(PmiReferenceAxis refAxis, JtkUnitHierarchy* owner)
    {
        JtkPMIGenericEntity* entity = CreateReferenceGeometry(JtkEntity.TypeID.JtkPMI_REF_AXIS, refAxis, owner);
        IDictionary<string, string> generalAttris = new Dictionary<string, string>();
        AddPointToAttrProperities(generalAttris, RefStartPoint, refAxis.StartPoint, 1.0);
        AddPointToAttrProperities(generalAttris, RefEndPoint, refAxis.EndPoint, 1.0);
        generalAttris[RefHidden] = Convert.ToString(refAxis.Hidden, CultureInfo.InvariantCulture);
        AddAttrProperities(generalAttris, entity);
    }

    /// <summary>
    /// export out oblalio pmi coordinate system to a jt pmi coordinate system: its frame is the
    /// entity's visual frame.
    /// </summary>
    unsafe public static void ExportCoordinateSystem(PmiCoordinateSystem coordinateSystem, JtkUnitHierarchy* owner)
    {
        JtkPMIGenericEntity* entity = CreateReferenceGeometry(JtkEntity.TypeID.JtkPMI_COORDINATE_SYSTEM, coordinateSystem, owner);
        NativeModule.SetPmiVisualFrame((JtkPMIVisualEntity*)entity, coordinateSystem.Origin, coordinateSystem.DirX, coordinateSystem.DirY);
        IDictionary<string, string> generalAttris = new Dictionary<string, string>();
        generalAttris[RefHidden] = Convert.ToString(coordinateSystem.Hidden, CultureInfo.InvariantCulture);
        AddAttrProperities(generalAttris, entity);
    }

    /// <summary>
    /// export out oblalio pmi reference plane to a jt pmi reference plane: its four corners.
    /// </summary>
    unsafe public static void ExportRefPlane(PmiReferencePlane refPlane, JtkUnitHierarchy* owner)
    {
        JtkPMIGenericEntity* entity = CreateReferenceGeometry(JtkEntity.TypeID.JtkPMI_REF_PLANE, refPlane, owner);
        IDictionary<string, string> generalAttris = new Dictionary<string, string>();
        double[][] corners = { refPlane.CornerPnt1, refPlane.CornerPnt2, refPlane.CornerPnt3, refPlane.CornerPnt4 };
        for (int i = 0; i < corners.Length; i++)
        {
            AddPointToAttrProperities(generalAttris, string.Format(CultureInfo.InvariantCulture, "{0}{1}", RefCorner, i + 1), corners[i], 1.0);
        }
        generalAttris[RefHidden] = Convert.ToString(refPlane.Hidden, CultureInfo.InvariantCulture);
        AddAttrProperities(generalAttris, entity);
    }

    /// <summary>
    /// export out one view of the document to a jt pmi model view: its name, its position in the
    /// list as id, and its matrix as written to the view list (numbers separated by spaces).
    /// </summary>
    unsafe public static void ExportView(int index, ModelView view, JtkUnitHierarchy* owner)
    {
        JtkPMIGenericEntity* entity = (JtkPMIGenericEntity*)JtkEntity.Create(JtkEntity.TypeID.JtkPMI_MODEL_VIEW, owner);
        NativeModule.SetPmiName(entity, view.Name ?? string.Empty);
        NativeModule.SetPmiId(entity, index);
        if (view.Matrix != null && view.Matrix.Length > 0)
        {
            NativeModule.AddPmiAttributeProperty(entity, ViewMatrix, view.MatrixString);
        }
    }

    /// <summary>
    /// export out the document's custom user properties, as one PMI group entity whose
    /// attributes are the properties: each name with its value (numbers and dates in invariant
    /// form) and, under "{name}_propertytype", its kind.
    /// </summary>
    unsafe public static void ExportCustomUserProperties(JtkUnitHierarchy* owner, ICollection<CustomUserProperty> customUserProperties)
    {
        JtkPMIGenericEntity* entity = (JtkPMIGenericEntity*)JtkEntity.Create(JtkEntity.TypeID.PMI_GROUP, owner);
        NativeModule.SetPmiName(entity, CustomUserPropertiesName);
        IDictionary<string, string> generalAttris = new Dictionary<string, string>();
        foreach (CustomUserProperty property in customUserProperties)
        {
            if (property == null || string.IsNullOrEmpty(property.Name))
            {
                continue;
            }
            string value;
            string kind;
            if (property is CustomUserTextProperty)
            {
                value = ((CustomUserTextProperty)property).Value ?? string.Empty;
                kind = "Text";
            }
            else if (property is CustomUserNumberProperty)
            {
                value = Convert.ToString(((CustomUserNumberProperty)property).Value, CultureInfo.InvariantCulture);
                kind = "Number";
            }
            else if (property is CustomUserBoolProperty)
            {
                value = Convert.ToString(((CustomUserBoolProperty)property).Value, CultureInfo.InvariantCulture);
                kind = "Bool";
            }
            else if (property is CustomUserDateProperty)
            {
                value = ((CustomUserDateProperty)property).Value.ToString("o", CultureInfo.InvariantCulture);
                kind = "Date";
            }
            else
            {
                continue;
            }
            generalAttris[property.Name] = value;
            generalAttris[AddPrefixString(property.Name, CustomUserPropertyType)] = kind;
        }
        AddAttrProperities(generalAttris, entity);
    }

    #endregion

    #region Shared steps

    /// <summary>
    /// A user defined symbol for the annotation, with what every exported annotation gets first
    /// (view flags, name and id, frame, references) and, when asked, its polylines.
    /// </summary>
    private static unsafe JtkPMIUserDefinedSymbol* CreateUserDefinedSymbol(PmiAnnotation annotation, JtkUnitHierarchy* owner, bool withPolylines)
    {
        JtkPMIUserDefinedSymbol* ann = (JtkPMIUserDefinedSymbol*)JtkEntity.Create(JtkEntity.TypeID.PMI_USER_DEFINED_SYMBOL, owner);
        if (annotation.AnnotationPlane != null)
        {
            AddPMIViewOnTreeCheckedAttrToAttrProperities(Convert.ToString(annotation.AnnotationPlane.DatumIsChecked), (JtkPMIGenericEntity*)ann);
            AddPMILayerVisibleAttrToAttrProperities(Convert.ToString(annotation.AnnotationPlane.LayerIsVisible), (JtkPMIGenericEntity*)ann);
        }
        SetNameAndId(annotation, (JtkPMIGenericEntity*)ann);
        SetVisualFrame(annotation, (JtkPMIVisualEntity*)ann);
        AddReference(annotation, (JtkPMIVisualEntity*)ann);
        if (withPolylines)
        {
            AddPolylineData(annotation, (JtkPMIVisualEntity*)ann);
        }
        return ann;
    }

    /// <summary>
    /// The view name (when the annotation has one), then every collected attribute at once.
    /// </summary>
    private static unsafe void FinishExport(PmiAnnotation annotation, IDictionary<string, string> generalAttris, JtkPMIGenericEntity* ann)
    {
        if (annotation.AnnotationPlane != null && !string.IsNullOrEmpty(annotation.AnnotationPlane.ViewName))
            AddPMIViewNameToAttrProperities(annotation.AnnotationPlane.ViewName, generalAttris);
        AddAttrProperities(generalAttris, ann);
    }

    private static unsafe JtkPMIGenericEntity* CreateReferenceGeometry(JtkEntity.TypeID type, PmiReferenceGeometry geometry, JtkUnitHierarchy* owner)
    {
        JtkPMIGenericEntity* entity = (JtkPMIGenericEntity*)JtkEntity.Create(type, owner);
        NativeModule.SetPmiName(entity, geometry.Name ?? string.Empty);
        NativeModule.SetPmiId(entity, geometry.Id);
        AddPMIViewOnTreeCheckedAttrToAttrProperities(Convert.ToString(geometry.DatumIsChecked), entity);
        AddPMILayerVisibleAttrToAttrProperities(Convert.ToString(geometry.LayerIsVisible), entity);
        return entity;
    }

    /// <summary>
    /// A point as "x,y,z" in file units (divided by the unit scale), as GetPointFromAttrProperities
    /// reads it back; nothing for a missing point.
    /// </summary>
    private static void AddPointToAttrProperities(IDictionary<string, string> attrProps, string key, double[] point, double unitScale)
    {
        if (point == null || point.Length < 3)
        {
            return;
        }
        attrProps[key] = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", point[0] / unitScale, point[1] / unitScale, point[2] / unitScale);
    }

    private static void AddDoubleToAttrProperities(IDictionary<string, string> attrProps, string key, double value)
    {
        attrProps[key] = Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// One side's weld under keys that start with the prefix, as GetWeldFromAttrProperities reads
    /// it; nothing for a side without a weld.
    /// </summary>
    private static void AddWeldToAttrProperities(IDictionary<string, string> attrProps, string prefix, Weld weld)
    {
        if (weld == null)
        {
            return;
        }
        attrProps[prefix + WeldLocation] = weld.Location.ToString();
        attrProps[prefix + WeldSymbolKey] = weld.WeldSymbol.ToString();
        if (weld.Contour != null)
        {
            attrProps[prefix + WeldContourKey] = weld.Contour.Contour.ToString();
            attrProps[prefix + WeldFinishKey] = weld.Contour.Method.ToString();
        }
        if (weld.Dimensions != null)
        {
            AddProperityToAttrProperities(attrProps, prefix + WeldMain, weld.Dimensions.Main);
            AddProperityToAttrProperities(attrProps, prefix + WeldLongitudinal, weld.Dimensions.Longitudinal);
            AddProperityToAttrProperities(attrProps, prefix + WeldRoot, weld.Dimensions.Root);
            AddProperityToAttrProperities(attrProps, prefix + WeldAngle, weld.Dimensions.Angle);
            AddProperityToAttrProperities(attrProps, prefix + WeldNumber, weld.Dimensions.Number);
            AddProperityToAttrProperities(attrProps, prefix + WeldSecondaryFilletMain, weld.Dimensions.SecondaryFilletMain);
            AddProperityToAttrProperities(attrProps, prefix + WeldSecondaryFilletLongitudinal, weld.Dimensions.SecondaryFilletLongitudinal);
            AddProperityToAttrProperities(attrProps, prefix + WeldDepth, weld.Dimensions.Depth);
            AddProperityToAttrProperities(attrProps, prefix + WeldIsoStaggeredSecondaryLongitudinal, weld.Dimensions.IsoStaggeredSecondaryLongitudinal);
        }
        AddProperityToAttrProperities(attrProps, prefix + WeldRemovable, weld.Removable);
    }

    #endregion
}
