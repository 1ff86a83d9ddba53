/*
 * Converts PMI enumerations, units and values between the OblaLio PMI model and the ACIS PMI types
 * in both directions, and imports ACIS datum and datum-target data into OblaLio annotations. Most
 * methods are stateless switch mappings; several of them fold more than one input onto one output,
 * so a value does not always survive a round trip. The datum import methods share a
 * caller-supplied dictionary keyed by native pointer, so a datum target reached from more than one
 * datum is turned into an annotation once and then reused. Pattern detection, entity marking and
 * identifier lookup work directly on native ACIS entity pointers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Pmi;
using DimensionType = OblaLio.Pmi.DimensionType;
using System.Diagnostics;

internal partial class AcisPmiAnnotationHelper
{
  public static unsafe int GetPmiId(ENTITY* pmiEntity)
  {
    // A null pointer is reported through the debug channel and yields -1; a valid entity yields
    // its flag 1 value plus one, so a flag of 0 gives an id of 1.
    if (pmiEntity == (ENTITY*) null)
    {
      OblaLio.Debug.UnexpectedCase("NULL ACIS PMI entity");
      return -1;
    }
    return Module1.GetEntityFlag(pmiEntity, 1) + 1;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  public static unsafe bool IsPatternCollection(ENTITY* entity)
  {
    // The type checks run before the null check, so the collection test must accept a null
    // pointer.
    if (Module1.is_SPACOLLECTION(entity) == (byte) 0)
      return false;
    if (Module1.is_SPAXPMI_DIMENSION(entity) != (byte) 0)
      return false;
    if (entity == (ENTITY*) null)
      return false;
    ENTITY* entityPtr2 = (ENTITY*) null;
    // Returns true only when exactly one APATTERN member is found and every other member is itself
    // a collection; a second pattern or any other kind of member returns false at once.
    Module1.ClearCollection((SPACOLLECTION*) entity);
    ENTITY* list = Module1.GetCollectionFirstEntity((SPACOLLECTION*) entity);
    while (list != (ENTITY*) null)
    {
      if (Module1.is_APATTERN(list) != (byte) 0)
      {
        if (entityPtr2 != (ENTITY*) null)
          return false;
        entityPtr2 = list;
      }
      else if (Module1.is_SPACOLLECTION(list) == (byte) 0)
        return false;
      list = Module1.GetCollectionFirstEntity((SPACOLLECTION*) entity);
    }
    // A collection that holds only nested collections and no pattern ends here with false.
    return entityPtr2 != (ENTITY*) null;
  }

  public static dimension_type ConvertToACISDimensionMainType(
    DimensionMainType dimMainType)
  {
    switch (dimMainType)
    {
      case DimensionMainType.Undefined:
        return (dimension_type) 0;
      case DimensionMainType.Size:
        return (dimension_type) 1;
      case DimensionMainType.Location:
        return (dimension_type) 2;
      case DimensionMainType.Angular:
        return (dimension_type) 3;
      // Diameter shares code 1 with Size, so converting it back with ConvertToSCDimensionMainType
      // gives Size, not Diameter.
      case DimensionMainType.Diameter:
        return (dimension_type) 1;
      default:
        return (dimension_type) 0;
    }
  }

  public static DimensionMainType ConvertToSCDimensionMainType(dimension_type dimType)
  {
    switch (dimType)
    {
      case (dimension_type) 0:
        return DimensionMainType.Undefined;
      case (dimension_type) 1:
        return DimensionMainType.Size;
      case (dimension_type) 2:
        return DimensionMainType.Location;
      case (dimension_type) 3:
        return DimensionMainType.Angular;
      // Any code other than 0 to 3 is treated as Undefined.
      default:
        return DimensionMainType.Undefined;
    }
  }

  public static dimension_subtype ConvertToACISDimensionType(
    DimensionType dimType)
  {
    switch (dimType)
    {
      // Several OblaLio types share each ACIS subtype, so the reverse mapping cannot restore them:
      // SizeWithRadius goes to 1 and comes back as SizeWithLinear, and PMIAngularBaseline goes to
      // 3 and comes back as Angular2Lines.
      case DimensionType.SizeWithLinear:
      case DimensionType.SizeWithDiameter:
      case DimensionType.SizeWithRadius:
        return (dimension_subtype) 1;
      case DimensionType.SizeBetweenPoints:
        return (dimension_subtype) 5;
      case DimensionType.SizeBetweenLines:
        return (dimension_subtype) 4;
      case DimensionType.LocationWithLinear:
      case DimensionType.LocationFromLine:
      case DimensionType.LocationFromPoint:
      case DimensionType.LocationFromBaseLine:
        return (dimension_subtype) 2;
      case DimensionType.Angular2Lines:
      case DimensionType.AngularToThreePoint:
      case DimensionType.AngularToTwoPoint:
      case DimensionType.PMIAngularOrdinate:
      case DimensionType.PMIAngularBaseline:
        return (dimension_subtype) 3;
      case DimensionType.ToleranceBetweenLines:
        return (dimension_subtype) 6;
      case DimensionType.ToleranceLinear:
        return (dimension_subtype) 7;
      // Anything not listed, including Undefined, becomes subtype 0, which the reverse mapping
      // turns into Undefined.
      default:
        return (dimension_subtype) 0;
    }
  }

  public static DimensionType ConvertToSCDimensionType(dimension_subtype subType)
  {
    switch (subType)
    {
      case (dimension_subtype) 1:
        return DimensionType.SizeWithLinear;
      case (dimension_subtype) 2:
        return DimensionType.LocationWithLinear;
      case (dimension_subtype) 3:
        return DimensionType.Angular2Lines;
      case (dimension_subtype) 4:
        return DimensionType.SizeBetweenLines;
      case (dimension_subtype) 5:
        return DimensionType.SizeBetweenPoints;
      case (dimension_subtype) 6:
        return DimensionType.ToleranceBetweenLines;
      case (dimension_subtype) 7:
        return DimensionType.ToleranceLinear;
      default:
        return DimensionType.Undefined;
    }
  }

  public static roughness_obtention_type ConvertToACISRoughnessObtentionType(
    RoughnessObtentionType roughnessObtentionType)
  {
    switch (roughnessObtentionType)
    {
      // Undefined and any unlisted value both map to -1; the defined states take 0, 1 and 2.
      case RoughnessObtentionType.Undefined:
        return (roughness_obtention_type) (-1);
      case RoughnessObtentionType.Denial:
        return (roughness_obtention_type) 0;
      case RoughnessObtentionType.Permit:
        return (roughness_obtention_type) 1;
      case RoughnessObtentionType.Require:
        return (roughness_obtention_type) 2;
      default:
        return (roughness_obtention_type) (-1);
    }
  }

  public static RoughnessObtentionType ConvertToSCRoughnessObtentionType(
    roughness_obtention_type type)
  {
    // Starts as Undefined so that -1 and any code outside 0 to 2 both leave the result Undefined,
    // since the switch has no default branch.
    RoughnessObtentionType roughnessObtentionType = RoughnessObtentionType.Undefined;
    if (type != (roughness_obtention_type) (-1))
    {
      switch (type)
      {
        case (roughness_obtention_type) 0:
          roughnessObtentionType = RoughnessObtentionType.Denial;
          break;
        case (roughness_obtention_type) 1:
          roughnessObtentionType = RoughnessObtentionType.Permit;
          break;
        case (roughness_obtention_type) 2:
          roughnessObtentionType = RoughnessObtentionType.Require;
          break;
      }
    }
    else
      roughnessObtentionType = RoughnessObtentionType.Undefined;
    return roughnessObtentionType;
  }

  public static roughness_applicability_type ConvertToACISRoughnessApplicabilityType(
    RoughnessApplicabilityType roughnessApplicabilityType)
  {
    switch (roughnessApplicabilityType)
    {
      // Uses the same -1, 0, 1, 2 scheme as the obtention type conversion above.
      case RoughnessApplicabilityType.Undefined:
        return (roughness_applicability_type) (-1);
      case RoughnessApplicabilityType.Denial:
        return (roughness_applicability_type) 0;
      case RoughnessApplicabilityType.Permit:
        return (roughness_applicability_type) 1;
      case RoughnessApplicabilityType.Require:
        return (roughness_applicability_type) 2;
      default:
        return (roughness_applicability_type) (-1);
    }
  }

  public static RoughnessApplicabilityType ConvertToSCRoughnessApplicabilityType(
    roughness_applicability_type type)
  {
    // As with the obtention type, -1 and any unknown code both end as Undefined through the
    // initial value.
    RoughnessApplicabilityType applicabilityType = RoughnessApplicabilityType.Undefined;
    if (type != (roughness_applicability_type) (-1))
    {
      switch (type)
      {
        case (roughness_applicability_type) 0:
          applicabilityType = RoughnessApplicabilityType.Denial;
          break;
        case (roughness_applicability_type) 1:
          applicabilityType = RoughnessApplicabilityType.Permit;
          break;
        case (roughness_applicability_type) 2:
          applicabilityType = RoughnessApplicabilityType.Require;
          break;
      }
    }
    else
      applicabilityType = RoughnessApplicabilityType.Undefined;
    return applicabilityType;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  public static unsafe bool TryGetDouble(string toleranceValueStr, double* magnitude)
  {
    // Null or empty input fails without writing to the magnitude pointer.
    if (string.IsNullOrEmpty(toleranceValueStr))
      return false;
    // Only the first signed decimal number found in the text is used, so "±0.05 mm" yields 0.05
    // and "1.5e-3" yields 1.5; a leading digit is required, so ".5" matches "5", and a comma
    // separator in "0,05" gives 0.
    MatchCollection matchCollection = Regex.Matches(toleranceValueStr, "(-?\\d+)(\\.\\d+)?");
    if (matchCollection.Count == 0)
      return false;
    try
    {
      *magnitude = Convert.ToDouble(matchCollection[0].Value, (IFormatProvider) CultureInfo.InvariantCulture);
    }
    catch (Exception ex)
    {
      // Any conversion exception is traced and reported as false, and the magnitude is then left
      // unwritten.
      Trace.WriteLine(ex.Message);
      return false;
    }
    return true;
  }

  public static tol_type ConvertToACISToleranceType(ToleranceType toleranceType)
  {
    switch (toleranceType)
    {
      case ToleranceType.Linear:
        return (tol_type) 0;
      case ToleranceType.Angular:
        return (tol_type) 1;
      case ToleranceType.Plane:
        return (tol_type) 2;
      case ToleranceType.Straightness:
        return (tol_type) 3;
      case ToleranceType.Circularity:
        return (tol_type) 4;
      case ToleranceType.CircularRunout:
        return (tol_type) 5;
      case ToleranceType.TotalRunout:
        return (tol_type) 6;
      case ToleranceType.Contour:
        // Code 7 is never produced here, so the reverse mapping's default of Linear covers it.
        return (tol_type) 8;
      case ToleranceType.Surface:
        return (tol_type) 9;
      case ToleranceType.Cylindricity:
        return (tol_type) 10;
      case ToleranceType.Symmetry:
        return (tol_type) 11;
      case ToleranceType.Flatness:
        return (tol_type) 13;
      case ToleranceType.Parallelism:
      // Parallelism and Position share code 12, and code 12 converts back to Position, so
      // Parallelism does not survive a round trip.
      case ToleranceType.Position:
        return (tol_type) 12;
      case ToleranceType.CompositePosition:
        return (tol_type) 14;
      case ToleranceType.Perpendicularity:
        return (tol_type) 15;
      case ToleranceType.Angularity:
        return (tol_type) 16;
      default:
        // Unlisted types fall back to code 0, the same code as Linear.
        return (tol_type) 0;
    }
  }

  public static ToleranceType ConvertToSCToleranceType(tol_type type)
  {
    switch (type)
    {
      case (tol_type) 0:
        return ToleranceType.Linear;
      case (tol_type) 1:
        return ToleranceType.Angular;
      case (tol_type) 2:
        return ToleranceType.Plane;
      case (tol_type) 3:
        return ToleranceType.Straightness;
      case (tol_type) 4:
        return ToleranceType.Circularity;
      case (tol_type) 5:
        return ToleranceType.CircularRunout;
      case (tol_type) 6:
        return ToleranceType.TotalRunout;
      case (tol_type) 8:
        return ToleranceType.Contour;
      case (tol_type) 9:
        return ToleranceType.Surface;
      case (tol_type) 10:
        return ToleranceType.Cylindricity;
      case (tol_type) 11:
        return ToleranceType.Symmetry;
      case (tol_type) 12:
        return ToleranceType.Position;
      case (tol_type) 13:
        return ToleranceType.Flatness;
      case (tol_type) 14:
        return ToleranceType.CompositePosition;
      case (tol_type) 15:
        return ToleranceType.Perpendicularity;
      case (tol_type) 16:
        return ToleranceType.Angularity;
      // Unknown codes, including 7, come back as Linear, so they cannot be told apart from a real
      // code 0.
      default:
        return ToleranceType.Linear;
    }
  }

  public static mod_dia_type ConvertToACISToleranceValueType(
    ToleranceValueType toleranceValueType)
  {
    switch (toleranceValueType)
    {
      case ToleranceValueType.None:
      // SphericalDiameter shares code 0 with None and comes back as None.
      case ToleranceValueType.SphericalDiameter:
        return (mod_dia_type) 0;
      case ToleranceValueType.Diameter:
        return (mod_dia_type) 1;
      case ToleranceValueType.SphericalRadius:
        return (mod_dia_type) 2;
      default:
        return (mod_dia_type) 0;
    }
  }

  public static ToleranceValueType ConvertToSCToleranceValueType(mod_dia_type type)
  {
    switch (type)
    {
      case (mod_dia_type) 0:
        return ToleranceValueType.None;
      case (mod_dia_type) 1:
        return ToleranceValueType.Diameter;
      case (mod_dia_type) 2:
        return ToleranceValueType.SphericalRadius;
      default:
        return ToleranceValueType.None;
    }
  }

  public static zone_modifier_type ConvertToACISToleranceModifier(
    ToleranceModifier toleranceModifier)
  {
    switch (toleranceModifier)
    {
      case ToleranceModifier.None:
        return (zone_modifier_type) 0;
      case ToleranceModifier.FreeState:
        return (zone_modifier_type) 1;
      case ToleranceModifier.Least:
        return (zone_modifier_type) 2;
      case ToleranceModifier.Maximum:
        return (zone_modifier_type) 3;
      // Codes are not in enum order here: ProjectedTolerance is 6, while TangentPlane is 4 and
      // Unit is 5; the reverse switch must keep the same pairs.
      case ToleranceModifier.ProjectedTolerance:
        return (zone_modifier_type) 6;
      case ToleranceModifier.TangentPlane:
        return (zone_modifier_type) 4;
      case ToleranceModifier.Unit:
        return (zone_modifier_type) 5;
      // Modifiers without an ACIS code, such as Restrained, Virtual or Round, become 0 and come
      // back as None.
      default:
        return (zone_modifier_type) 0;
    }
  }

  public static ToleranceModifier ConvertToSCToleranceModifier(zone_modifier_type type)
  {
    switch (type)
    {
      case (zone_modifier_type) 0:
        return ToleranceModifier.None;
      case (zone_modifier_type) 1:
        return ToleranceModifier.FreeState;
      case (zone_modifier_type) 2:
        return ToleranceModifier.Least;
      case (zone_modifier_type) 3:
        return ToleranceModifier.Maximum;
      case (zone_modifier_type) 4:
        return ToleranceModifier.TangentPlane;
      case (zone_modifier_type) 5:
        return ToleranceModifier.Unit;
      case (zone_modifier_type) 6:
        return ToleranceModifier.ProjectedTolerance;
      default:
        return ToleranceModifier.None;
    }
  }

  [return: MarshalAs(UnmanagedType.U1)]
  public static bool IsDatumTargetSetDatumFeature(
    PmiAnnotation ann,
    PmiExporter pmiExporter)
  {
    PmiAnnotation ann1 = null;
    // An annotation of the right type with no links is rejected, so at least one link is required.
    if (ann.Type != AnnotationType.DatumTargetSetDatumFeature || ann.AssociativeLinks.Count == 0)
      return false;
    foreach (PmiAssociativeLink associativeLink in ann.AssociativeLinks)
    {
      int id = associativeLink.Id;
      ann1 = (PmiAnnotation) null;
      // Link ids not found among the exporter's annotations are skipped; only a found annotation
      // that is not a point, line or area datum target makes the result false.
      if (pmiExporter.Annotations.TryGetValue(id, out ann1) && ann1.Type != AnnotationType.DatumTargetPoint && ann1.Type != AnnotationType.DatumTargetLine && ann1.Type != AnnotationType.DatumTargetArea)
        return false;
    }
    return true;
  }

  public static datum_target_type ConvertToACISDatumTargetType(
    DatumTargetPointType pointType)
  {
    switch (pointType)
    {
      case DatumTargetPointType.Point:
        return (datum_target_type) 1;
      case DatumTargetPointType.Line:
        return (datum_target_type) 3;
      case DatumTargetPointType.Area:
        return (datum_target_type) 4;
      // Unlisted point types become 0, which the reverse mapping turns into Point.
      default:
        return (datum_target_type) 0;
    }
  }

  public static DatumTargetPointType ConvertToSCDatumTargetType(
    datum_target_type targetType)
  {
    switch (targetType)
    {
      case (datum_target_type) 1:
        return DatumTargetPointType.Point;
      case (datum_target_type) 3:
        return DatumTargetPointType.Line;
      case (datum_target_type) 4:
        return DatumTargetPointType.Area;
      default:
        // Codes 0, 2 and any other unlisted code all come back as Point.
        return DatumTargetPointType.Point;
    }
  }

  public static Unit ConvertUnitToSCUnit(double modelUnits)
  {
    Unit scUnit = Unit.Undefined;
    // The argument is read as millimetres per model unit, so 1000 gives Meter and 25.4 gives Inch;
    // metric factors must match exactly, while inch and foot use a tolerant comparison because
    // 25.4 and 304.8 are not exact binary values.
    if (modelUnits == 1000.0)
      scUnit = Unit.Meter;
    else if (modelUnits == 100.0)
      scUnit = Unit.Decimeter;
    else if (modelUnits == 10.0)
      scUnit = Unit.Centimeter;
    else if (modelUnits == 1.0)
      scUnit = Unit.Millimeter;
    else if (Accuracy.EqualDoubles(modelUnits, 25.4))
      scUnit = Unit.Inch;
    else
      scUnit = !Accuracy.EqualDoubles(modelUnits, 304.8) ? Unit.Undefined : Unit.Foot;
    return scUnit;
  }

  public static double GetUnitScale(Unit unit)
  {
    // The result is metres per unit, and Meter, Undefined and any unlisted unit keep the default
    // of 1.0; for example, 25.4 becomes Inch above and then 0.0254 here.
    double unitScale = 1.0;
    switch (unit)
    {
      case Unit.Nanometer:
        unitScale = 1E-09;
        break;
      case Unit.Micrometer:
        unitScale = 1E-06;
        break;
      case Unit.Millimeter:
        unitScale = 0.001;
        break;
      case Unit.Centimeter:
        unitScale = 0.01;
        break;
      case Unit.Decimeter:
        unitScale = 0.1;
        break;
      case Unit.Inch:
        unitScale = 0.0254;
        break;
      case Unit.Foot:
        unitScale = 0.3048;
        break;
      case Unit.Mile:
        unitScale = 1609.344;
        break;
      case Unit.Kilometer:
        unitScale = 1000.0;
        break;
      case Unit.Mil:
        unitScale = 2.54E-05;
        break;
      case Unit.Microinch:
        unitScale = 2.54E-08;
        break;
    }
    return unitScale;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  public static unsafe bool IsLinkedPMIEntity(ENTITY* entity)
  {
    // True for a PMI dimension entity or a geometric tolerance attribute; every other entity gives
    // false.
    return Module1.is_SPAXPMI_DIMENSION(entity) != (byte) 0 || Module1.is_ATTRIB_SPAXPMI_GEOM_TOL(entity) != (byte) 0;
  }

  public static unsafe string MarkEntity(ENTITY* entity)
  {
    // The attribute value is a marker text built from the entity's native address, written in
    // invariant form so it reads the same on every culture.
    string attribute = AcisService.GetAttribute(entity, AcisService.AttributeName);
    string str = PmiImporter.PmiAttributeValueMarkup(Convert.ToString((object) new IntPtr((void*) entity), (IFormatProvider) CultureInfo.InvariantCulture));
    string text;
    // Calling again on the same entity finds the marker already present and returns the text
    // unchanged, so the marker is never added twice; otherwise it is put in front of any existing
    // text and written back.
    if (!string.IsNullOrEmpty(attribute) && attribute.Contains(str))
      text = attribute;
    else
      AcisService.SetAttribute(entity, AcisService.AttributeName, text = str + attribute);
    return text;
  }

  public static void SetToleranceModifier(
    ToleranceModifier toleranceModifier,
    [MarshalAs(UnmanagedType.U1)] bool composite,
    PmiAnnotationGDT annGDT)
  {
    // Slot 0 holds the primary modifier and slot 1 the modifier used when composite is set.
    int index = 0;
    if (composite)
      index = 1;
    switch (toleranceModifier)
    {
      // Each modifier group goes to a fixed array as written here, so TangentPlane is stored in
      // FreeState and Unit in TangentPlane; values not listed, such as None or ProjectedTolerance,
      // change nothing.
      case ToleranceModifier.Restrained:
      case ToleranceModifier.Virtual:
      case ToleranceModifier.FreeState:
      case ToleranceModifier.Maximum:
      case ToleranceModifier.Least:
        annGDT.MaterialCondition[index] = toleranceModifier;
        break;
      case ToleranceModifier.Round:
      case ToleranceModifier.NonRound:
      case ToleranceModifier.Unit:
        annGDT.TangentPlane[index] = toleranceModifier;
        break;
      case ToleranceModifier.SpatiallyDependent:
      case ToleranceModifier.TangentPlane:
      case ToleranceModifier.Statistical:
        annGDT.FreeState[index] = toleranceModifier;
        break;
    }
  }

  public static unsafe void ImportDatumTarget(
    SPAXPMI_DATUM* pDatum,
    IPlane annotationPlane,
    PmiAnnotationDatumTarget annDatumTarget,
    IDictionary<IntPtr, PmiAnnotation> processedAnnDict,
    AnnotationSet annotationSet,
    IList<AnnotationView> annViews)
  {
    // The annotation's unit scale must be set before this call, since every target created below
    // uses it.
    double unitScale = annDatumTarget.UnitScale;
    annDatumTarget.LowerText = new string(Module1.GetDatumText(pDatum));
    int targetCount = Module1.GetDatumTargetCount(pDatum);
    for (int index = 0; index < targetCount; ++index)
    {
      SPAXPMI_DATUMTGT* spaxpmiDatumtgtPtr = Module1.GetDatumTarget(pDatum, index);
      // The upper text comes from the first target that supplies non-empty text; later targets do
      // not overwrite it.
      if (string.IsNullOrEmpty(annDatumTarget.UpperText))
        annDatumTarget.UpperText = new string(Module1.GetDatumTargetText(spaxpmiDatumtgtPtr));
      PmiAnnotation ann;
      // The cache is keyed by the native target pointer, so a target shared by several datums is
      // created once and linked from each of them.
      if (!processedAnnDict.TryGetValue(new IntPtr((void*) spaxpmiDatumtgtPtr), out ann))
      {
        ann = AcisPmiAnnotationHelper.CreateDatumTarget(spaxpmiDatumtgtPtr, unitScale, annotationSet, annViews);
        // A null result is cached as well, so a target that failed once is not created again and
        // is left without a link.
        processedAnnDict.Add(new IntPtr((void*) spaxpmiDatumtgtPtr), ann);
      }
      if (ann != null)
        annDatumTarget.AssociativeLinks.Add(new PmiAssociativeLink(ann.Id, AssociativeType.Source, AssociativeProjectionMode.None));
    }
    // Leaders are read from the datum's display properties after all target links have been added,
    // and the annotation is then marked valid.
    AcisPmiAnnotationHelper.ImportLeaders(Module1.GetDatumDisplayProperties(pDatum), annotationPlane, (PmiAnnotation) annDatumTarget);
    annDatumTarget.IsValid = true;
  }

  public static unsafe void ImportDatumTargetSetDatumFeature(
    SPAXPMI_DATUM* pDatum,
    IPlane annotationPlane,
    PmiAnnotationDatumFeature annDatumFeature,
    IDictionary<IntPtr, PmiAnnotation> processedAnnDict,
    AnnotationSet annotationSet,
    IList<AnnotationView> annViews)
  {
    double unitScale = annDatumFeature.UnitScale;
    // The datum text becomes the feature label, with no upper or lower text and no leaders, unlike
    // ImportDatumTarget.
    string str = new string(Module1.GetDatumText(pDatum));
    annDatumFeature.Label = str;
    int targetCount = Module1.GetDatumTargetCount(pDatum);
    for (int index = 0; index < targetCount; ++index)
    {
      SPAXPMI_DATUMTGT* spaxpmiDatumtgtPtr = Module1.GetDatumTarget(pDatum, index);
      PmiAnnotation ann;
      // Uses the same pointer-keyed cache and null handling as ImportDatumTarget, so both methods
      // reuse each other's targets.
      if (!processedAnnDict.TryGetValue(new IntPtr((void*) spaxpmiDatumtgtPtr), out ann))
      {
        ann = AcisPmiAnnotationHelper.CreateDatumTarget(spaxpmiDatumtgtPtr, unitScale, annotationSet, annViews);
        processedAnnDict.Add(new IntPtr((void*) spaxpmiDatumtgtPtr), ann);
      }
      if (ann != null)
        annDatumFeature.AssociativeLinks.Add(new PmiAssociativeLink(ann.Id, AssociativeType.Source, AssociativeProjectionMode.None));
    }
    annDatumFeature.IsValid = true;
  }

  public static unsafe void ImportDatumFeatureSymbol(
    SPAXPMI_DATUM* pDatum,
    ENTITY* owner,
    IPlane annotationPlane,
    PmiAnnotationDatumFeatureSymbol annDatumFeatureSymbol,
    IDictionary<IntPtr, PmiAnnotation> processedAnnDict,
    AnnotationSet annotationSet,
    IList<AnnotationView> annViews)
  {
    double unitScale = annDatumFeatureSymbol.UnitScale;
    // A datum without targets returns at once and leaves the symbol not marked valid.
    if (Module1.GetDatumTargetCount(pDatum) <= 0)
      return;
    // Only the first target is used; it is turned into a datum feature, not a datum target, and
    // any further targets are ignored.
    SPAXPMI_DATUMTGT* spaxpmiDatumtgtPtr = Module1.GetDatumTarget(pDatum, 0);
    PmiAnnotation ann;
    if (!processedAnnDict.TryGetValue(new IntPtr((void*) spaxpmiDatumtgtPtr), out ann))
    {
      ann = AcisPmiAnnotationHelper.CreateDatumFeature(spaxpmiDatumtgtPtr, unitScale, annotationSet, annViews);
      processedAnnDict.Add(new IntPtr((void*) spaxpmiDatumtgtPtr), ann);
    }
    annDatumFeatureSymbol.DatumFeatureID = ann.Id;
    // The feature's links are copied to the symbol, so the symbol points at the same geometry as
    // its feature.
    if (ann.AssociativeLinks.Count > 0)
    {
      foreach (PmiAssociativeLink associativeLink in ann.AssociativeLinks)
        annDatumFeatureSymbol.AssociativeLinks.Add(associativeLink);
    }
    annDatumFeatureSymbol.IsValid = true;
  }

  public static unsafe void ImportDatumTargetSetDatumFeatureSymbol(
    ATTRIB_SPAXPMI_DATUM* datumAttrib,
    ENTITY* owner,
    IPlane annotationPlane,
    PmiAnnotationDatumFeatureSymbol annDatumFeatureSymbol,
    IDictionary<IntPtr, PmiAnnotation> processedAnnDict,
    AnnotationSet annotationSet,
    IList<AnnotationView> annViews)
  {
    double unitScale = annDatumFeatureSymbol.UnitScale;
    SPAXPMI_DATUM* spaxpmiDatumPtr = Module1.GetDatumFromAttribute(datumAttrib);
    PmiAnnotation ann;
    // This cache is keyed by the datum pointer, not by a target pointer as in the methods above.
    if (!processedAnnDict.TryGetValue(new IntPtr((void*) spaxpmiDatumPtr), out ann))
      ann = AcisPmiAnnotationHelper.CreateDatumTargetSetDatumFeature(spaxpmiDatumPtr, unitScale, processedAnnDict, annotationSet, annViews);
    annDatumFeatureSymbol.DatumFeatureID = ann.Id;
    // The three origin components are copied one by one into the symbol's own origin array.
    annDatumFeatureSymbol.Origin[0] = ann.Origin[0];
    annDatumFeatureSymbol.Origin[1] = ann.Origin[1];
    annDatumFeatureSymbol.Origin[2] = ann.Origin[2];
    annDatumFeatureSymbol.IsValid = true;
  }
}
