/*
 * Fills annotation objects (welding symbols, datum targets and features, free leaders, block
 * instances, roughness symbols) from a string-keyed attribute dictionary read from native entity
 * pointers. Numbers and booleans are parsed with the invariant culture, so text such as "2.5"
 * reads the same under any locale. Most fields are copied only when their text is non-empty, which
 * leaves the object's prior values in place otherwise. ImportLeadersFromAttributeProperties is
 * shared: it reads counted, indexed leader keys, maps each point through the inverse of the
 * annotation plane's frame transform and appends leaders to the annotation. The roughness and
 * datum target importers try attribute leaders, then native leaders, then leaders built from
 * polyline data around the origin.
 */
using OblaLio.Geometry;
using OblaLio.Pmi;
using Stagger = OblaLio.Annotations.Stagger;
using DatumTargetPointType = OblaLio.DatumTargetPointType;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;

internal partial class PmiDimensionHelper
{
  /// <summary>
  /// Builds one ReferenceLine per index from keys that embed the zero-based index, then imports
  /// leaders and marks the annotation valid only if at least one line was added.
  /// </summary>
  private static unsafe void ImportWeldingSymbol(JtkPMIGenericEntity* pmiEntity, IPlane annotationPlane, PmiAnnotationWelding annWelding)
  {
    IDictionary<string, string> attributeProperities = GetAttrProperities(pmiEntity);
    string key = "ReferenceLinesCount";
    string countText = GetProperityFromAttrProperities(attributeProperities, key);
    // With no count text there is nothing to read, so the method returns without setting IsValid.
    if (string.IsNullOrEmpty(countText))
      return;
    int referenceLineCount = Convert.ToInt32(countText, (IFormatProvider) CultureInfo.InvariantCulture);
    // A count of zero or a negative count skips the loop, and the check after it then returns
    // early.
    for (int index = 0; index < referenceLineCount; ++index)
    {
      ReferenceLine referenceLine = new ReferenceLine();
      // Side prefixes end with an underscore, e.g. index 0 gives "ReferenceLine0_ArrowSide_", and
      // GetWeldFromAttrProperities appends its own field names to it.
      string pre = string.Format("ReferenceLine{0}_{1}_", (object) index, (object) "ArrowSide");
      referenceLine.ArrowSide = GetWeldFromAttrProperities(attributeProperities, pre);
      pre = string.Format("ReferenceLine{0}_{1}_", (object) index, (object) "OtherSide");
      referenceLine.OtherSide = GetWeldFromAttrProperities(attributeProperities, pre);
      pre = string.Format("ReferenceLine{0}_{1}_", (object) index, (object) "NoSideSignificance");
      referenceLine.NoSideSignificance = GetWeldFromAttrProperities(attributeProperities, pre);
      key = string.Format("ReferenceLine{0}_{1}", (object) index, (object) "IdentificationLine");
      // Convert.ToBoolean accepts "True" or "False" in any letter case; for index 2 this reads the
      // key "ReferenceLine2_IdentificationLine".
      referenceLine.IdentificationLine = Convert.ToBoolean(GetProperityFromAttrProperities(attributeProperities, key), (IFormatProvider) CultureInfo.InvariantCulture);
      key = string.Format("ReferenceLine{0}_{1}", (object) index, (object) "Symmetrical");
      referenceLine.Symmetrical = Convert.ToBoolean(GetProperityFromAttrProperities(attributeProperities, key), (IFormatProvider) CultureInfo.InvariantCulture);
      key = string.Format("ReferenceLine{0}_{1}", (object) index, (object) "OtherSideAbove");
      referenceLine.OtherSideAbove = Convert.ToBoolean(GetProperityFromAttrProperities(attributeProperities, key), (IFormatProvider) CultureInfo.InvariantCulture);
      key = string.Format("ReferenceLine{0}_{1}", (object) index, (object) "Spacer");
      referenceLine.Spacer = Convert.ToBoolean(GetProperityFromAttrProperities(attributeProperities, key), (IFormatProvider) CultureInfo.InvariantCulture);
      key = string.Format("ReferenceLine{0}_{1}", (object) index, (object) "AllAround");
      referenceLine.AllAround = Convert.ToBoolean(GetProperityFromAttrProperities(attributeProperities, key), (IFormatProvider) CultureInfo.InvariantCulture);
      // Field and Tail values use a three-part key, e.g. "ReferenceLine0_Field_On", and are
      // gathered into locals because FieldWeld and ReferenceLineTail take them through their
      // constructors.
      key = string.Format("ReferenceLine{0}_{1}_{2}", (object) index, (object) "Field", (object) "On");
      bool on = Convert.ToBoolean(GetProperityFromAttrProperities(attributeProperities, key), (IFormatProvider) CultureInfo.InvariantCulture);
      key = string.Format("ReferenceLine{0}_{1}_{2}", (object) index, (object) "Field", (object) "AutoPlacement");
      bool autoPlacement = Convert.ToBoolean(GetProperityFromAttrProperities(attributeProperities, key), (IFormatProvider) CultureInfo.InvariantCulture);
      key = string.Format("ReferenceLine{0}_{1}_{2}", (object) index, (object) "Field", (object) "Top");
      bool top = Convert.ToBoolean(GetProperityFromAttrProperities(attributeProperities, key), (IFormatProvider) CultureInfo.InvariantCulture);
      key = string.Format("ReferenceLine{0}_{1}_{2}", (object) index, (object) "Field", (object) "PointsRight");
      bool pointsRight = Convert.ToBoolean(GetProperityFromAttrProperities(attributeProperities, key), (IFormatProvider) CultureInfo.InvariantCulture);
      referenceLine.Field = new FieldWeld(on, autoPlacement, top, pointsRight);
      key = string.Format("ReferenceLine{0}_{1}_{2}", (object) index, (object) "Tail", (object) "Note");
      // The tail note stays as raw text and is not parsed.
      string note = GetProperityFromAttrProperities(attributeProperities, key);
      key = string.Format("ReferenceLine{0}_{1}_{2}", (object) index, (object) "Tail", (object) "Reference");
      bool reference = Convert.ToBoolean(GetProperityFromAttrProperities(attributeProperities, key), (IFormatProvider) CultureInfo.InvariantCulture);
      key = string.Format("ReferenceLine{0}_{1}_{2}", (object) index, (object) "Tail", (object) "MayBeOmitted");
      bool mayBeOmitted = Convert.ToBoolean(GetProperityFromAttrProperities(attributeProperities, key), (IFormatProvider) CultureInfo.InvariantCulture);
      referenceLine.Tail = new ReferenceLineTail(note, reference, mayBeOmitted);
      key = string.Format("ReferenceLine{0}_{1}", (object) index, (object) "Staggered");
      // The stagger name is matched against Stagger case-insensitively (the true argument), so
      // "none" and "None" both parse.
      referenceLine.Staggered = (Stagger) Enum.Parse(typeof (Stagger), GetProperityFromAttrProperities(attributeProperities, key), true);
      annWelding.ReferenceLineList.Add(referenceLine);
    }
    if (annWelding.ReferenceLineList.Count <= 0)
      return;
    // Leaders are read only once the welding symbol holds reference lines; the boolean result is
    // not used, so IsValid does not depend on whether any leaders were found.
    ImportLeadersFromAttributeProperties(attributeProperities, annotationPlane, (PmiAnnotation) annWelding);
    annWelding.IsValid = true;
  }

  /// <summary>
  /// Copies the attachment point into Origin, maps the target type onto a point shape, reads
  /// optional size, radius, width, height, rotation and hatch values, and always ends valid.
  /// </summary>
  private static void ImportDatumTargetPoint(IDictionary<string, string> attrPropDict, PmiAnnotationDatumTargetPoint point)
  {
    // The unit scale is passed along with the key so the point is read in the annotation's units;
    // with no point, Origin keeps its current coordinates.
    Point3D? pointFromAttrProperities = GetPointFromAttrProperities(attrPropDict, PmiDimensionHelper.AttachmentPoint, point.UnitScale);
    if (pointFromAttrProperities.HasValue)
    {
      point.Origin[0] = pointFromAttrProperities.Value.X;
      point.Origin[1] = pointFromAttrProperities.Value.Y;
      point.Origin[2] = pointFromAttrProperities.Value.Z;
    }
    string typeText = GetTypeFromAttrProperities(attrPropDict);
    if (!string.IsNullOrEmpty(typeText))
    {
      // Type text is matched case-insensitively; only the point, circular and rectangular kinds
      // are mapped, and any other value is reported through UnexpectedEnum and leaves
      // DatumTargetPointType unchanged.
      DatumTargetType datumTargetType = (DatumTargetType) Enum.Parse(typeof (DatumTargetType), typeText, true);
      switch (datumTargetType)
      {
        case DatumTargetType.PointDatumTarget:
          point.DatumTargetPointType = DatumTargetPointType.Point;
          break;
        case DatumTargetType.CircularDatumTarget:
          point.DatumTargetPointType = DatumTargetPointType.Circular;
          break;
        case DatumTargetType.RectangularDatumTarget:
          point.DatumTargetPointType = DatumTargetPointType.Rectangle;
          break;
        default:
          OblaLio.Debug.UnexpectedEnum((Enum) datumTargetType);
          break;
      }
    }
    // Every numeric field below follows the same rule: empty or absent text leaves the current
    // value, otherwise it is parsed with the invariant culture.
    string pointSizeText = GetProperityFromAttrProperities(attrPropDict, PmiDimensionHelper.PointSize);
    if (!string.IsNullOrEmpty(pointSizeText))
      point.PointSize = Convert.ToDouble(pointSizeText, (IFormatProvider) CultureInfo.InvariantCulture);
    string radiusText = GetProperityFromAttrProperities(attrPropDict, PmiDimensionHelper.Radius);
    if (!string.IsNullOrEmpty(radiusText))
      point.Radius = Convert.ToDouble(radiusText, (IFormatProvider) CultureInfo.InvariantCulture);
    string widthText = GetProperityFromAttrProperities(attrPropDict, PmiDimensionHelper.Width);
    if (!string.IsNullOrEmpty(widthText))
      point.Width = Convert.ToDouble(widthText, (IFormatProvider) CultureInfo.InvariantCulture);
    string heightText = GetProperityFromAttrProperities(attrPropDict, PmiDimensionHelper.Height);
    if (!string.IsNullOrEmpty(heightText))
      point.Height = Convert.ToDouble(heightText, (IFormatProvider) CultureInfo.InvariantCulture);
    string rotationText = GetProperityFromAttrProperities(attrPropDict, PmiDimensionHelper.Rotation);
    if (!string.IsNullOrEmpty(rotationText))
      point.Rotation = Convert.ToDouble(rotationText, (IFormatProvider) CultureInfo.InvariantCulture);
    string hatchAngleText = GetProperityFromAttrProperities(attrPropDict, PmiDimensionHelper.HatchAngle);
    if (!string.IsNullOrEmpty(hatchAngleText))
      point.HatchAngle = Convert.ToDouble(hatchAngleText, (IFormatProvider) CultureInfo.InvariantCulture);
    string hatchSpacingText = GetProperityFromAttrProperities(attrPropDict, PmiDimensionHelper.HatchSpacing);
    if (!string.IsNullOrEmpty(hatchSpacingText))
      point.HatchSpacing = Convert.ToDouble(hatchSpacingText, (IFormatProvider) CultureInfo.InvariantCulture);
    point.IsValid = true;
  }

  /// <summary>
  /// Same pattern as the point importer but with fewer fields: origin, point size, rotation and the
  /// ShowPoints flag; IsValid is set whatever was found.
  /// </summary>
  private static void ImportDatumTargetLine(IDictionary<string, string> attrPropDict, PmiAnnotationDatumTargetLine line)
  {
    Point3D? pointFromAttrProperities = GetPointFromAttrProperities(attrPropDict, PmiDimensionHelper.AttachmentPoint, line.UnitScale);
    if (pointFromAttrProperities.HasValue)
    {
      line.Origin[0] = pointFromAttrProperities.Value.X;
      line.Origin[1] = pointFromAttrProperities.Value.Y;
      line.Origin[2] = pointFromAttrProperities.Value.Z;
    }
    string pointSizeText = GetProperityFromAttrProperities(attrPropDict, PmiDimensionHelper.PointSize);
    if (!string.IsNullOrEmpty(pointSizeText))
      line.PointSize = Convert.ToDouble(pointSizeText, (IFormatProvider) CultureInfo.InvariantCulture);
    string rotationText = GetProperityFromAttrProperities(attrPropDict, PmiDimensionHelper.Rotation);
    if (!string.IsNullOrEmpty(rotationText))
      line.Rotation = Convert.ToDouble(rotationText, (IFormatProvider) CultureInfo.InvariantCulture);
    string showPointsText = GetProperityFromAttrProperities(attrPropDict, PmiDimensionHelper.ShowPoints);
    if (!string.IsNullOrEmpty(showPointsText))
      line.ShowPoints = Convert.ToBoolean(showPointsText, (IFormatProvider) CultureInfo.InvariantCulture);
    line.IsValid = true;
  }

  /// <summary>
  /// Mirrors ImportDatumTargetLine field for field, applied to a circle target.
  /// </summary>
  private static void ImportDatumTargetCircle(IDictionary<string, string> attrPropDict, PmiAnnotationDatumTargetCircle circle)
  {
    Point3D? pointFromAttrProperities = GetPointFromAttrProperities(attrPropDict, PmiDimensionHelper.AttachmentPoint, circle.UnitScale);
    if (pointFromAttrProperities.HasValue)
    {
      circle.Origin[0] = pointFromAttrProperities.Value.X;
      circle.Origin[1] = pointFromAttrProperities.Value.Y;
      circle.Origin[2] = pointFromAttrProperities.Value.Z;
    }
    string pointSizeText = GetProperityFromAttrProperities(attrPropDict, PmiDimensionHelper.PointSize);
    if (!string.IsNullOrEmpty(pointSizeText))
      circle.PointSize = Convert.ToDouble(pointSizeText, (IFormatProvider) CultureInfo.InvariantCulture);
    string rotationText = GetProperityFromAttrProperities(attrPropDict, PmiDimensionHelper.Rotation);
    if (!string.IsNullOrEmpty(rotationText))
      circle.Rotation = Convert.ToDouble(rotationText, (IFormatProvider) CultureInfo.InvariantCulture);
    string showPointsText = GetProperityFromAttrProperities(attrPropDict, PmiDimensionHelper.ShowPoints);
    if (!string.IsNullOrEmpty(showPointsText))
      circle.ShowPoints = Convert.ToBoolean(showPointsText, (IFormatProvider) CultureInfo.InvariantCulture);
    circle.IsValid = true;
  }

  /// <summary>
  /// The label is assigned even when empty or absent, so an existing label is replaced by whatever
  /// the lookup returns.
  /// </summary>
  private static void ImportDatumFeature(IDictionary<string, string> attrPropDict, PmiAnnotationDatumFeature datumFeature)
  {
    string propertityFromAttrProperities = GetLabelFromAttrProperities(attrPropDict);
    datumFeature.Label = propertityFromAttrProperities;
    datumFeature.IsValid = true;
  }

  /// <summary>
  /// A free leader is only valid when the annotation ends up with at least one leader.
  /// </summary>
  private static void ImportFreeLeader(IDictionary<string, string> attrPropDict, IPlane annotationPlane, PmiAnnotationFreeLeader leader)
  {
    ImportLeadersFromAttributeProperties(attrPropDict, annotationPlane, (PmiAnnotation) leader);
    if (leader.Leaders.Count <= 0)
      return;
    leader.IsValid = true;
  }

  /// <summary>
  /// Reads leaders, scale, block id, positioned note texts and an optional placement frame, then
  /// appends polyline geometry from the native symbol before marking the block valid.
  /// </summary>
  private static unsafe void ImportBlockInstance(IDictionary<string, string> attrPropDict, IPlane annotationPlane, JtkPMIUserDefinedSymbol* jtkUDS, PmiAnnotationBlockInstance pmiBlock)
  {
    ImportLeadersFromAttributeProperties(attrPropDict, annotationPlane, (PmiAnnotation) pmiBlock);
    string scaleText = GetProperityFromAttrProperities(attrPropDict, PmiDimensionHelper.Scale);
    if (!string.IsNullOrEmpty(scaleText))
      pmiBlock.Scale = Convert.ToDouble(scaleText, (IFormatProvider) CultureInfo.InvariantCulture);
    string blockIdText = GetProperityFromAttrProperities(attrPropDict, PmiDimensionHelper.BlockID);
    if (!string.IsNullOrEmpty(blockIdText))
      pmiBlock.BlockID = Convert.ToInt32(blockIdText, (IFormatProvider) CultureInfo.InvariantCulture);
    // The note list is created fresh only when a text count key exists; otherwise BlockNoteList is
    // left untouched.
    if (attrPropDict.ContainsKey(PmiDimensionHelper.NumTexts))
    {
      pmiBlock.BlockNoteList = new BlockNoteList();
      int textCount = Convert.ToInt32(attrPropDict[PmiDimensionHelper.NumTexts], (IFormatProvider) CultureInfo.InvariantCulture);
      for (int index = 0; index < textCount; ++index)
      {
        // Text keys are one-based, e.g. index 0 reads "text1" and its position from
        // "text1_origin"; the direct indexer requires every textN key up to the count to be
        // present.
        string textKey = string.Format("text{0}", (object) (index + 1));
        string noteText = attrPropDict[textKey];
        string key = string.Format("{0}_origin", (object) textKey);
        Point3D? pointFromAttrProperities = GetPointFromAttrProperities(attrPropDict, key, pmiBlock.UnitScale);
        // A note whose origin cannot be read is dropped, so the list can hold fewer entries than
        // the count.
        if (pointFromAttrProperities.HasValue)
        {
          double[] origin = new double[3]
          {
            pointFromAttrProperities.Value.X,
            pointFromAttrProperities.Value.Y,
            pointFromAttrProperities.Value.Z
          };
          BlockNote blockNote = new BlockNote(noteText, origin);
          pmiBlock.BlockNoteList.Add(blockNote);
        }
      }
    }
    // The frame's origin, X axis and Y axis are each copied into new three-element arrays; without
    // a frame those three properties keep their values.
    IFrame frameFromAttrProperities = GetFrameFromAttrProperities(attrPropDict, PmiDimensionHelper.BlockFrame, pmiBlock.UnitScale);
    if (frameFromAttrProperities != null)
    {
      double[] frameOrigin = new double[3]
      {
        frameFromAttrProperities.Origin.X,
        frameFromAttrProperities.Origin.Y,
        frameFromAttrProperities.Origin.Z
      };
      pmiBlock.Origin = frameOrigin;
      double[] frameDirX = new double[3]
      {
        ((IHasFrame) frameFromAttrProperities).DirX.X,
        ((IHasFrame) frameFromAttrProperities).DirX.Y,
        ((IHasFrame) frameFromAttrProperities).DirX.Z
      };
      pmiBlock.DirX = frameDirX;
      double[] frameDirY = new double[3]
      {
        ((IHasFrame) frameFromAttrProperities).DirY.X,
        ((IHasFrame) frameFromAttrProperities).DirY.Y,
        ((IHasFrame) frameFromAttrProperities).DirY.Z
      };
      pmiBlock.DirY = frameDirY;
    }
    // Polyline data is added after leaders and notes, using the block's unit scale.
    GetPolylinePMI((JtkPMIVisualEntity*) jtkUDS, (PmiAnnotation) pmiBlock, pmiBlock.UnitScale);
    pmiBlock.IsValid = true;
  }

  /// <summary>
  /// Returns false only when the leader count text is empty or absent or the count is negative; a
  /// count of zero, or leaders that yield no points, still returns true, which stops callers from
  /// trying other leader sources.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  private static bool ImportLeadersFromAttributeProperties(IDictionary<string, string> attrPropDict, IPlane annotationPlane, PmiAnnotation pmiAnnotation)
  {
    PmiLeader pmiLeader = null;
    Direction dirX = annotationPlane.DirX;
    Direction dirY = annotationPlane.DirY;
    // The matrix comes from the plane's origin and axes; its inverse is applied to each attribute
    // point below before storing it.
    Matrix matrix = Matrix.CreateTransformToFrame(annotationPlane.Origin, dirX, dirY);
    string leaderCountText = GetProperityFromAttrProperities(attrPropDict, PmiDimensionHelper.NumLeaders);
    if (string.IsNullOrEmpty(leaderCountText))
      return false;
    int leaderCount = Convert.ToInt32(leaderCountText, (IFormatProvider) CultureInfo.InvariantCulture);
    if (leaderCount < 0)
      return false;
    for (int leaderIndex = 0; leaderIndex < leaderCount; ++leaderIndex)
    {
      // Leader keys are zero-based, e.g. "leader0"; AddPrefixString combines this with each
      // per-leader field name.
      string leaderKey = string.Format("leader{0}", (object) leaderIndex);
      string pointCountText = GetProperityFromAttrProperities(attrPropDict, AddPrefixString(leaderKey, PmiDimensionHelper.NumLeaderPoints));
      if (!string.IsNullOrEmpty(pointCountText))
      {
        int pointCount = Convert.ToInt32(pointCountText, (IFormatProvider) CultureInfo.InvariantCulture);
        // A leader with zero or negative point count is skipped entirely, without an arrow or flag
        // being read.
        if (pointCount > 0)
        {
          pmiLeader = new PmiLeader();
          for (int pointIndex = 0; pointIndex < pointCount; ++pointIndex)
          {
            // Point keys append the zero-based point index after an underscore, e.g. point 2 of
            // leader 0 uses the prefixed LeaderPoint name followed by "_2".
            string key = string.Format("{0}_{1}", (object) AddPrefixString(leaderKey, PmiDimensionHelper.LeaderPoint), (object) pointIndex);
            Point3D? pointFromAttrProperities = GetPointFromAttrProperities(attrPropDict, key, pmiAnnotation.UnitScale);
            // Points that cannot be read are skipped, so the leader may hold fewer points than
            // pointCount.
            if (pointFromAttrProperities.HasValue)
            {
              Point3D point3D = matrix.Inverse * pointFromAttrProperities.Value;
              double[] leaderPoint = new double[3]
              {
                point3D.X,
                point3D.Y,
                point3D.Z
              };
              pmiLeader.Add(leaderPoint);
            }
          }
          // The arrow is looked up with index 1 under this leader's key and replaces the leader's
          // arrow only when found.
          Arrow jtkArrow = GetArrowFromAttrProperities(attrPropDict, 1, leaderKey, pmiAnnotation.UnitScale);
          if (jtkArrow != null)
            pmiLeader.Arrow = jtkArrow;
          string allAroundText = GetProperityFromAttrProperities(attrPropDict, AddPrefixString(leaderKey, PmiDimensionHelper.AllAround));
          if (!string.IsNullOrEmpty(allAroundText))
            pmiLeader.AllAround = Convert.ToBoolean(allAroundText, (IFormatProvider) CultureInfo.InvariantCulture);
          // Only leaders holding at least one point are attached to the annotation.
          if (pmiLeader.Count > 0)
            pmiAnnotation.Leaders.Add(pmiLeader);
        }
      }
    }
    return true;
  }

  /// <summary>
  /// Reads roughness texts, fills the fixed-order RoughnessFields list, resolves leaders from up to
  /// three sources, and sets IsValid false when the obtention type is Undefined.
  /// </summary>
  private static unsafe void ImportRough(JtkPMIGenericEntity* pmiEntity, IPlane annotationPlane, PmiAnnotationRough rough)
  {
    double unitScale = rough.UnitScale;
    IDictionary<string, string> attributeProperities = GetAttrProperities(pmiEntity);
    string machiningAllowance = GetMachiningAllowanceFromAttrProperities(attributeProperities);
    string maxRoughness = GetMaxRoughnessFromAttrProperities(attributeProperities);
    string minRoughness = GetMinRoughnessFromAttrProperities(attributeProperities);
    string floatspaceRoughness = GetRoughnessFromAttrProperities(attributeProperities);
    string spacing = GetSpacingFromAttrProperities(attributeProperities);
    string wavinessHeight = GetWavinessHeightFromAttrProperities(attributeProperities);
    string lay = GetLayFromAttrProperities(attributeProperities);
    bool fromAttrProperities = GetAllAroundSymbolFromAttrProperities(attributeProperities, (JtkPMISurfaceFinish*) pmiEntity);
    bool valid = true;
    // Applicability is fixed to the surface-mounted symbol kind regardless of the attributes.
    rough.RoughnessApplicabilityType = RoughnessApplicabilityType.AccordingToSurfaceMountedSymbol;
    rough.RoughnessObtentionType = GetObtentionTypeFromAttrProperities(attributeProperities, (JtkPMISurfaceFinish*) pmiEntity);
    if (rough.RoughnessObtentionType == RoughnessObtentionType.Undefined)
      valid = false;
    rough.AllAroundSymbol = fromAttrProperities;
    // Field order is positional: max, min, spacing, machining allowance, combined value, lay,
    // roughness, waviness height; entries are added even when their text is empty.
    rough.RoughnessFields.Add(new RoughnessNote(maxRoughness));
    rough.RoughnessFields.Add(new RoughnessNote(minRoughness));
    rough.RoughnessFields.Add(new RoughnessNote(spacing));
    rough.RoughnessFields.Add(new RoughnessNote(machiningAllowance));
    // When both texts exist the fifth field is their numeric sum, e.g. waviness "1.5" and
    // roughness "2" give "3.5"; otherwise the roughness text alone is used.
    if (!string.IsNullOrEmpty(wavinessHeight) && !string.IsNullOrEmpty(floatspaceRoughness))
    {
      string s = Convert.ToString(Convert.ToDouble(wavinessHeight, (IFormatProvider) CultureInfo.InvariantCulture) + Convert.ToDouble(floatspaceRoughness, (IFormatProvider) CultureInfo.InvariantCulture), (IFormatProvider) CultureInfo.InvariantCulture);
      rough.RoughnessFields.Add(new RoughnessNote(s));
    }
    else
      rough.RoughnessFields.Add(new RoughnessNote(floatspaceRoughness));
    rough.RoughnessFields.Add(new RoughnessNote(lay));
    rough.RoughnessFields.Add(new RoughnessNote(floatspaceRoughness));
    rough.RoughnessFields.Add(new RoughnessNote(wavinessHeight));
    // Short-circuit order matters: native leaders are tried only when attribute leaders were not
    // read, and polyline leaders only when both failed.
    if (!ImportLeadersFromAttributeProperties(attributeProperities, annotationPlane, (PmiAnnotation) rough) && !ImportLeadersFromJtkLeaders((JtkPMIAnnotation*) pmiEntity, annotationPlane, unitScale, (PmiAnnotation) rough))
    {
      IDictionary<int, IList<IList<Point3D>>> polylineData = GetPolylineData((JtkPMIVisualEntity*) pmiEntity, unitScale);
      // The attachment point uses the origin's X and Y with Z forced to 0.0, placing it in the
      // annotation plane.
      Point3D point3D = new Point3D(rough.Origin[0], rough.Origin[1], 0.0);
      Point3D attachPt = point3D;
      IEnumerable<PmiLeader> leaders = CreateDatumTargetLeaders(annotationPlane, attachPt, polylineData, attributeProperities, unitScale);
      if (leaders != null)
      {
        foreach (PmiLeader pmiLeader in leaders)
        {
          // Empty leaders from the polyline path are skipped, and a null result adds none.
          if (pmiLeader.Count > 0)
            rough.AddLeader(pmiLeader);
        }
      }
    }
    // Validity depends only on the obtention type, not on whether any leaders were found.
    rough.IsValid = valid;
  }

  /// <summary>
  /// Copies the diameter flag and upper and lower texts, then resolves leaders with the same
  /// three-step fallback as ImportRough, and always marks the target valid.
  /// </summary>
  private static unsafe void ImportDatumTarget(JtkPMIGenericEntity* pmiEntity, IPlane annotationPlane, PmiAnnotationDatumTarget datumTarget)
  {
    IDictionary<string, string> attributeProperities = GetAttrProperities(pmiEntity);
    string datumTargetCircle = GetDiameterFromAttrProperities(attributeProperities);
    string diameterValueFromAttrProperities = GetDiameterValueFromAttrProperities(attributeProperities);
    string targetLower = GetLabelFromAttrProperities(attributeProperities);
    string targetUpper = GetUpperTextFromAttrProperities(attributeProperities);
    string lowerTextFromAttrProperities = GetLowerTextFromAttrProperities(attributeProperities);
    // With no lower text, the label text is used in its place.
    if (string.IsNullOrEmpty(lowerTextFromAttrProperities))
      lowerTextFromAttrProperities = targetLower;
    // Only "1" and "0" set the diameter flag; any other integer leaves IsDiameter as it was.
    if (Convert.ToInt32(datumTargetCircle, (IFormatProvider) CultureInfo.InvariantCulture) == 1)
      datumTarget.IsDiameter = true;
    else if (Convert.ToInt32(datumTargetCircle, (IFormatProvider) CultureInfo.InvariantCulture) == 0)
      datumTarget.IsDiameter = false;
    datumTarget.UpperText = targetUpper;
    datumTarget.LowerText = lowerTextFromAttrProperities;
    double unitScale = datumTarget.UnitScale;
    if (!ImportLeadersFromAttributeProperties(attributeProperities, annotationPlane, (PmiAnnotation) datumTarget) && !ImportLeadersFromJtkLeaders((JtkPMIAnnotation*) pmiEntity, annotationPlane, unitScale, (PmiAnnotation) datumTarget))
    {
      IDictionary<int, IList<IList<Point3D>>> polylineData = GetPolylineData((JtkPMIVisualEntity*) pmiEntity, unitScale);
      // As in ImportRough, the polyline leaders attach at the origin's X and Y with Z set to 0.0.
      Point3D point3D = new Point3D(datumTarget.Origin[0], datumTarget.Origin[1], 0.0);
      Point3D attachPt = point3D;
      IEnumerable<PmiLeader> leaders = CreateDatumTargetLeaders(annotationPlane, attachPt, polylineData, attributeProperities, unitScale);
      if (leaders != null)
      {
        foreach (PmiLeader pmiLeader in leaders)
        {
          if (pmiLeader.Count > 0)
            datumTarget.AddLeader(pmiLeader);
        }
      }
    }
    datumTarget.IsValid = true;
  }
}
