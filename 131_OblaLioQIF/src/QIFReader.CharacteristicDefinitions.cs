/*
 * Turns XML characteristic-definition elements into typed definition objects and files each one
 * under its integer id attribute. Geometric-tolerance kinds go into gdtDefinitionDict and size
 * kinds into dimDefinitionDict. Each reader takes the id first, then optional values that stay
 * null when their element is absent, then required values read without a presence check. It
 * multiplies every length-like number by UnitScale and passes everything to one constructor before
 * a single Add at the end. The two composite-segment helpers turn an optional nested segment
 * element into a small object, or into null when the element is missing, so callers pass the
 * result straight on. Because Add comes last, an exception anywhere in a reader leaves its
 * dictionary without that definition.
 */
using System.IO.Compression;
using System.Xml;

namespace OblaLio.QIF
{
    public partial class QIFReader
    {
        #region GDT Characteristic Definition
        /// <summary>
        /// Builds a concentricity definition from the base fields that every GDT reader here
        /// shares, plus a zone shape. It reads no material condition and no composite segments, and
        /// it stores the result under its id.
        /// </summary>
        private void GetConcentricityCharacteristicDefinition(XmlElement definition)
        {
            // XmlConvert.ToInt32 trims whitespace and throws FormatException on non-integer text
            // or OverflowException outside the Int32 range. The attribute indexer gives null when
            // there is no id attribute, so reading Value then throws before anything is stored.
            var id = XmlConvert.ToInt32(definition.Attributes["id"].Value);
            // The three nullable flags keep an absent element (null) apart from an explicit false.
            // Each flag is tested for presence and parsed only when its element exists.
            bool? freeState = null;
            if (definition.GetFirstChildElement("FreeState") != null)
            {
                // XmlConvert.ToBoolean follows the XML Schema rules, so text such as True, TRUE or
                // yes throws FormatException instead of parsing.
                freeState = XmlConvert.ToBoolean(definition.GetFirstChildElement("FreeState").InnerText);
            }
            bool? medianFeature = null;
            if (definition.GetFirstChildElement("MedianFeature") != null)
            {
                medianFeature = XmlConvert.ToBoolean(definition.GetFirstChildElement("MedianFeature").InnerText);
            }
            bool? statisticalCharacteristic = null;
            if (definition.GetFirstChildElement("StatisticalCharacteristic") != null)
            {
                statisticalCharacteristic = XmlConvert.ToBoolean(definition.GetFirstChildElement("StatisticalCharacteristic").InnerText);
            }
            var toleranceValue = UnitScale * XmlConvert.ToDouble(definition.GetFirstChildElement("ToleranceValue").InnerText);
            // The datum reference frame is kept only as its integer id and is not looked up here.
            // The frame it names therefore does not have to be parsed before this definition.
            var datumReferenceFrameId = XmlConvert.ToInt32(definition.GetFirstChildElement("DatumReferenceFrameId").InnerText);

            // The shape comes from the name of the first child element under ZoneShape, not from
            // any text. That child's content and any later siblings are ignored.
            var zoneShapeElement = definition.GetFirstChildElement("ZoneShape").GetFirstChildElement();
            // Enum.Parse with ignoreCase true matches the element name to a ConcentricityZoneShape
            // member in any casing and throws ArgumentException when no member matches.
            // XmlElement.Name is the qualified name, so a namespace prefix on the child becomes
            // part of the parsed string.
            var zoneShape = (ConcentricityZoneShape)System.Enum.Parse(typeof(ConcentricityZoneShape), zoneShapeElement.Name, true);

            // Argument order differs from read order: datumReferenceFrameId comes after the three
            // flags and before zoneShape. Any change to the constructor signature must keep these
            // positions in step.
            var entity = new ConcentricityCharacteristicDefinition(id, toleranceValue, freeState, medianFeature, statisticalCharacteristic, datumReferenceFrameId, zoneShape);

            // Add is used rather than an index assignment, so for a Dictionary a repeated id
            // throws ArgumentException instead of replacing the earlier entry.
            this.gdtDefinitionDict.Add(id, entity);
        }

        /// <summary>
        /// Reads one nested composite segment and returns null for a null element, so callers can
        /// pass the result of an optional child lookup straight in. When the element is present,
        /// both its DatumReferenceFrameId and ToleranceValue children are required.
        /// </summary>
        private CompositeSegmentSymmetryDefinition GetCompositeSegmentSymmetryDefinition(XmlElement compositeSegment)
        {
            if (compositeSegment == null)
            {
                return null;
            }

            // The frame id is read first but passed second, which matches the constructor's order
            // of tolerance then frame id.
            var datumReferenceFrameId = XmlConvert.ToInt32(compositeSegment.GetFirstChildElement("DatumReferenceFrameId").InnerText);
            // Segment tolerances are scaled by UnitScale just like the main tolerance, so every
            // tolerance of one definition ends up in the same units.
            var toleranceValue = UnitScale * XmlConvert.ToDouble(compositeSegment.GetFirstChildElement("ToleranceValue").InnerText);

            return new CompositeSegmentSymmetryDefinition(toleranceValue, datumReferenceFrameId);
        }

        /// <summary>
        /// Reads a symmetry definition with the same base fields and single frame id as
        /// concentricity, then up to two more composite segments. It reads no zone shape.
        /// </summary>
        private void GetSymmetryCharacteristicDefinition(XmlElement definition)
        {
            var id = XmlConvert.ToInt32(definition.Attributes["id"].Value);
            bool? freeState = null;
            if (definition.GetFirstChildElement("FreeState") != null)
            {
                freeState = XmlConvert.ToBoolean(definition.GetFirstChildElement("FreeState").InnerText);
            }
            bool? medianFeature = null;
            if (definition.GetFirstChildElement("MedianFeature") != null)
            {
                medianFeature = XmlConvert.ToBoolean(definition.GetFirstChildElement("MedianFeature").InnerText);
            }
            bool? statisticalCharacteristic = null;
            if (definition.GetFirstChildElement("StatisticalCharacteristic") != null)
            {
                statisticalCharacteristic = XmlConvert.ToBoolean(definition.GetFirstChildElement("StatisticalCharacteristic").InnerText);
            }
            var toleranceValue = UnitScale * XmlConvert.ToDouble(definition.GetFirstChildElement("ToleranceValue").InnerText);
            var datumReferenceFrameId = XmlConvert.ToInt32(definition.GetFirstChildElement("DatumReferenceFrameId").InnerText);
            // When a segment element is missing, GetCompositeSegmentSymmetryDefinition returns
            // null and the constructor receives null for that segment. The third lookup runs
            // whether or not a second segment was found, and nothing links the two.
            var secondCompositeSegmentSymmetryDefinition = GetCompositeSegmentSymmetryDefinition(definition.GetFirstChildElement("SecondCompositeSegmentSymmetryDefinition"));
            var thirdCompositeSegmentSymmetryDefinition = GetCompositeSegmentSymmetryDefinition(definition.GetFirstChildElement("ThirdCompositeSegmentSymmetryDefinition"));

            // The top-level tolerance and frame id come first, and the second and third segments
            // follow in the order they were read.
            var entity = new SymmetryCharacteristicDefinition(
                id, toleranceValue, freeState, medianFeature, statisticalCharacteristic,
                datumReferenceFrameId,
                secondCompositeSegmentSymmetryDefinition,
                thirdCompositeSegmentSymmetryDefinition);

            this.gdtDefinitionDict.Add(id, entity);
        }

        /// <summary>
        /// Angularity adds a required material condition and an orientation zone shape to the base
        /// fields, plus two optional values. The parallelism and perpendicularity readers below
        /// read the same set and differ only in the type they construct.
        /// </summary>
        private void GetAngularityCharacteristicDefinition(XmlElement definition)
        {
            var id = XmlConvert.ToInt32(definition.Attributes["id"].Value);
            bool? freeState = null;
            if (definition.GetFirstChildElement("FreeState") != null)
            {
                freeState = XmlConvert.ToBoolean(definition.GetFirstChildElement("FreeState").InnerText);
            }
            bool? medianFeature = null;
            if (definition.GetFirstChildElement("MedianFeature") != null)
            {
                medianFeature = XmlConvert.ToBoolean(definition.GetFirstChildElement("MedianFeature").InnerText);
            }
            bool? statisticalCharacteristic = null;
            if (definition.GetFirstChildElement("StatisticalCharacteristic") != null)
            {
                statisticalCharacteristic = XmlConvert.ToBoolean(definition.GetFirstChildElement("StatisticalCharacteristic").InnerText);
            }
            var toleranceValue = UnitScale * XmlConvert.ToDouble(definition.GetFirstChildElement("ToleranceValue").InnerText);
            var datumReferenceFrameId = XmlConvert.ToInt32(definition.GetFirstChildElement("DatumReferenceFrameId").InnerText);
            // MaterialCondition is required and, unlike ZoneShape, comes from the element's text.
            // Enum.Parse also accepts a decimal number as text and returns that numeric value even
            // when no MaterialModifier member has it.
            var materialCondition = (MaterialModifier)System.Enum.Parse(typeof(MaterialModifier), definition.GetFirstChildElement("MaterialCondition").InnerText, true);
            var zoneShapeElement = definition.GetFirstChildElement("ZoneShape").GetFirstChildElement();
            // All three orientation readers use OrientationZoneShape, so a shape name valid for
            // one of them is valid for the others.
            var zoneShape = (OrientationZoneShape)System.Enum.Parse(typeof(OrientationZoneShape), zoneShapeElement.Name, true);
            // TangentPlane is optional. It stays null when absent, so an unset value is never
            // confused with false.
            bool? tangentPlane = null;
            if (definition.GetFirstChildElement("TangentPlane") != null)
            {
                tangentPlane = XmlConvert.ToBoolean(definition.GetFirstChildElement("TangentPlane").InnerText);
            }
            // The projection length is optional. When present it is scaled by UnitScale like the
            // tolerance; when absent it stays null rather than 0, so a given value of zero remains
            // distinguishable from no value.
            double? projectedToleranceZoneValue = null;
            if (definition.GetFirstChildElement("ProjectedToleranceZoneValue") != null)
            {
                projectedToleranceZoneValue = UnitScale * XmlConvert.ToDouble(definition.GetFirstChildElement("ProjectedToleranceZoneValue").InnerText);
            }

            // The last four arguments are materialCondition, zoneShape, tangentPlane and
            // projectedToleranceZoneValue, and the other two orientation readers pass them in the
            // same positions.
            var entity = new AngularityCharacteristicDefinition(
                id, toleranceValue, freeState, medianFeature, statisticalCharacteristic,
                datumReferenceFrameId,
                materialCondition, zoneShape,
                tangentPlane, projectedToleranceZoneValue);

            // Nothing reaches gdtDefinitionDict unless every read above succeeded, because an
            // exception skips this call.
            this.gdtDefinitionDict.Add(id, entity);
        }

        /// <summary>
        /// Reads a parallelism definition with exactly the elements, read order and required
        /// children of the angularity reader.
        /// </summary>
        private void GetParallelismCharacteristicDefinition(XmlElement definition)
        {
            var id = XmlConvert.ToInt32(definition.Attributes["id"].Value);
            bool? freeState = null;
            if (definition.GetFirstChildElement("FreeState") != null)
            {
                freeState = XmlConvert.ToBoolean(definition.GetFirstChildElement("FreeState").InnerText);
            }
            bool? medianFeature = null;
            if (definition.GetFirstChildElement("MedianFeature") != null)
            {
                medianFeature = XmlConvert.ToBoolean(definition.GetFirstChildElement("MedianFeature").InnerText);
            }
            bool? statisticalCharacteristic = null;
            if (definition.GetFirstChildElement("StatisticalCharacteristic") != null)
            {
                statisticalCharacteristic = XmlConvert.ToBoolean(definition.GetFirstChildElement("StatisticalCharacteristic").InnerText);
            }
            var toleranceValue = UnitScale * XmlConvert.ToDouble(definition.GetFirstChildElement("ToleranceValue").InnerText);
            var datumReferenceFrameId = XmlConvert.ToInt32(definition.GetFirstChildElement("DatumReferenceFrameId").InnerText);
            // As in the angularity reader, a missing MaterialCondition gets no default, so a
            // parallelism element must include one for the read to finish.
            var materialCondition = (MaterialModifier)System.Enum.Parse(typeof(MaterialModifier), definition.GetFirstChildElement("MaterialCondition").InnerText, true);
            var zoneShapeElement = definition.GetFirstChildElement("ZoneShape").GetFirstChildElement();
            // The shape name is checked against the same OrientationZoneShape set used by
            // angularity and perpendicularity.
            var zoneShape = (OrientationZoneShape)System.Enum.Parse(typeof(OrientationZoneShape), zoneShapeElement.Name, true);
            bool? tangentPlane = null;
            if (definition.GetFirstChildElement("TangentPlane") != null)
            {
                tangentPlane = XmlConvert.ToBoolean(definition.GetFirstChildElement("TangentPlane").InnerText);
            }
            double? projectedToleranceZoneValue = null;
            if (definition.GetFirstChildElement("ProjectedToleranceZoneValue") != null)
            {
                // When present, the projection length is multiplied by the same UnitScale that was
                // applied to toleranceValue a few lines earlier.
                projectedToleranceZoneValue = UnitScale * XmlConvert.ToDouble(definition.GetFirstChildElement("ProjectedToleranceZoneValue").InnerText);
            }

            // This call differs from its angularity and perpendicularity counterparts only in the
            // type. If the field list changes here but not there, the three orientation kinds will
            // read different element sets.
            var entity = new ParallelismCharacteristicDefinition(
                id, toleranceValue, freeState, medianFeature, statisticalCharacteristic,
                datumReferenceFrameId,
                materialCondition, zoneShape,
                tangentPlane, projectedToleranceZoneValue);

            // The definition is stored under the id read at the top of this method.
            this.gdtDefinitionDict.Add(id, entity);

        }

        /// <summary>
        /// Reads a perpendicularity definition in the same sequence as the other two orientation
        /// readers, including the required MaterialCondition and ZoneShape.
        /// </summary>
        private void GetPerpendicularityCharacteristicDefinition(XmlElement definition)
        {
            var id = XmlConvert.ToInt32(definition.Attributes["id"].Value);
            bool? freeState = null;
            if (definition.GetFirstChildElement("FreeState") != null)
            {
                freeState = XmlConvert.ToBoolean(definition.GetFirstChildElement("FreeState").InnerText);
            }
            bool? medianFeature = null;
            if (definition.GetFirstChildElement("MedianFeature") != null)
            {
                medianFeature = XmlConvert.ToBoolean(definition.GetFirstChildElement("MedianFeature").InnerText);
            }
            bool? statisticalCharacteristic = null;
            if (definition.GetFirstChildElement("StatisticalCharacteristic") != null)
            {
                statisticalCharacteristic = XmlConvert.ToBoolean(definition.GetFirstChildElement("StatisticalCharacteristic").InnerText);
            }
            var toleranceValue = UnitScale * XmlConvert.ToDouble(definition.GetFirstChildElement("ToleranceValue").InnerText);
            var datumReferenceFrameId = XmlConvert.ToInt32(definition.GetFirstChildElement("DatumReferenceFrameId").InnerText);
            var materialCondition = (MaterialModifier)System.Enum.Parse(typeof(MaterialModifier), definition.GetFirstChildElement("MaterialCondition").InnerText, true);
            // ZoneShape must exist and hold a child element, because the shape is taken from that
            // child's name with no presence check on either one.
            var zoneShapeElement = definition.GetFirstChildElement("ZoneShape").GetFirstChildElement();
            var zoneShape = (OrientationZoneShape)System.Enum.Parse(typeof(OrientationZoneShape), zoneShapeElement.Name, true);
            bool? tangentPlane = null;
            if (definition.GetFirstChildElement("TangentPlane") != null)
            {
                tangentPlane = XmlConvert.ToBoolean(definition.GetFirstChildElement("TangentPlane").InnerText);
            }
            double? projectedToleranceZoneValue = null;
            if (definition.GetFirstChildElement("ProjectedToleranceZoneValue") != null)
            {
                // The scaled projection length is kept only when its element exists; otherwise the
                // null set before this block remains.
                projectedToleranceZoneValue = UnitScale * XmlConvert.ToDouble(definition.GetFirstChildElement("ProjectedToleranceZoneValue").InnerText);
            }

            var entity = new PerpendicularityCharacteristicDefinition(
                id, toleranceValue, freeState, medianFeature, statisticalCharacteristic,
                datumReferenceFrameId,
                materialCondition, zoneShape,
                tangentPlane, projectedToleranceZoneValue);

            // The perpendicularity definition is stored in the same dictionary as the other GDT
            // kinds, so its id must not match any of theirs.
            this.gdtDefinitionDict.Add(id, entity);

        }

        /// <summary>
        /// Profile version of the symmetry segment helper: it returns null for null input and
        /// requires the same two children. Both profile readers use it for their second to fourth
        /// segments.
        /// </summary>
        private CompositeSegmentProfileDefinition GetCompositeSegmentProfileDefinition(XmlElement compositeSegment)
        {
            if (compositeSegment == null)
            {
                return null;
            }

            var datumReferenceFrameId = XmlConvert.ToInt32(compositeSegment.GetFirstChildElement("DatumReferenceFrameId").InnerText);
            var toleranceValue = UnitScale * XmlConvert.ToDouble(compositeSegment.GetFirstChildElement("ToleranceValue").InnerText);

            return new CompositeSegmentProfileDefinition(toleranceValue, datumReferenceFrameId);
        }

        /// <summary>
        /// Reads a line profile definition. It takes the base fields, an optional unequally
        /// disposed zone, up to three composite segments (second to fourth), a required frame id
        /// and an optional extent.
        /// </summary>
        private void GetLineProfileCharacteristicDefinition(XmlElement definition)
        {
            var id = XmlConvert.ToInt32(definition.Attributes["id"].Value);
            bool? freeState = null;
            if (definition.GetFirstChildElement("FreeState") != null)
            {
                freeState = XmlConvert.ToBoolean(definition.GetFirstChildElement("FreeState").InnerText);
            }
            bool? medianFeature = null;
            if (definition.GetFirstChildElement("MedianFeature") != null)
            {
                medianFeature = XmlConvert.ToBoolean(definition.GetFirstChildElement("MedianFeature").InnerText);
            }
            bool? statisticalCharacteristic = null;
            if (definition.GetFirstChildElement("StatisticalCharacteristic") != null)
            {
                statisticalCharacteristic = XmlConvert.ToBoolean(definition.GetFirstChildElement("StatisticalCharacteristic").InnerText);
            }
            var toleranceValue = UnitScale * XmlConvert.ToDouble(definition.GetFirstChildElement("ToleranceValue").InnerText);
            // UnequallyDisposedZone is optional and, when present, scaled by UnitScale. For
            // example, text 0.2 with a UnitScale of 10 gives 2. Null means no zone was given,
            // which is different from zero.
            double? unequallyDisposedZone = null;
            if (definition.GetFirstChildElement("UnequallyDisposedZone") != null)
            {
                unequallyDisposedZone = UnitScale * XmlConvert.ToDouble(definition.GetFirstChildElement("UnequallyDisposedZone").InnerText);
            }
            // The segments are read before the frame id. Every result is held until the
            // constructor call, so this order only decides which missing or malformed element
            // fails first.
            var secondCompositeSegmentProfileDefinition = GetCompositeSegmentProfileDefinition(definition.GetFirstChildElement("SecondCompositeSegmentProfileDefinition"));
            var thirdCompositeSegmentProfileDefinition = GetCompositeSegmentProfileDefinition(definition.GetFirstChildElement("ThirdCompositeSegmentProfileDefinition"));
            var fourthCompositeSegmentProfileDefinition = GetCompositeSegmentProfileDefinition(definition.GetFirstChildElement("FourthCompositeSegmentProfileDefinition"));
            // The frame id is still required, even though it is read after the optional segments.
            var datumReferenceFrameId = XmlConvert.ToInt32(definition.GetFirstChildElement("DatumReferenceFrameId").InnerText);
            // Unlike the nullable values, an absent Extent becomes ExtentEnumType.UNDEFINED rather
            // than null, so the definition always holds a member value.
            var extent = ExtentEnumType.UNDEFINED;
            if (definition.GetFirstChildElement("Extent") != null)
            {
                // Present Extent text is parsed case-insensitively. An unmatched name throws
                // ArgumentException instead of falling back to UNDEFINED.
                extent = (ExtentEnumType)System.Enum.Parse(typeof(ExtentEnumType), definition.GetFirstChildElement("Extent").InnerText, true);
            }


            // The constructor order puts unequallyDisposedZone before datumReferenceFrameId and
            // extent, with the three segments last, from second to fourth.
            var entity = new LineProfileCharacteristicDefinition(
                id, toleranceValue, freeState, medianFeature, statisticalCharacteristic,
                unequallyDisposedZone,
                datumReferenceFrameId,
                extent,
                secondCompositeSegmentProfileDefinition,
                thirdCompositeSegmentProfileDefinition,
                fourthCompositeSegmentProfileDefinition);

            this.gdtDefinitionDict.Add(id, entity);
        }

        /// <summary>
        /// Reads a surface profile definition with the same elements, defaults and required
        /// children as the line profile reader, built as a SurfaceProfileCharacteristicDefinition.
        /// </summary>
        private void GetSurfaceProfileCharacteristicDefinition(XmlElement definition)
        {
            var id = XmlConvert.ToInt32(definition.Attributes["id"].Value);
            bool? freeState = null;
            if (definition.GetFirstChildElement("FreeState") != null)
            {
                freeState = XmlConvert.ToBoolean(definition.GetFirstChildElement("FreeState").InnerText);
            }
            bool? medianFeature = null;
            if (definition.GetFirstChildElement("MedianFeature") != null)
            {
                medianFeature = XmlConvert.ToBoolean(definition.GetFirstChildElement("MedianFeature").InnerText);
            }
            bool? statisticalCharacteristic = null;
            if (definition.GetFirstChildElement("StatisticalCharacteristic") != null)
            {
                statisticalCharacteristic = XmlConvert.ToBoolean(definition.GetFirstChildElement("StatisticalCharacteristic").InnerText);
            }
            var toleranceValue = UnitScale * XmlConvert.ToDouble(definition.GetFirstChildElement("ToleranceValue").InnerText);
            double? unequallyDisposedZone = null;
            if (definition.GetFirstChildElement("UnequallyDisposedZone") != null)
            {
                unequallyDisposedZone = UnitScale * XmlConvert.ToDouble(definition.GetFirstChildElement("UnequallyDisposedZone").InnerText);
            }
            var secondCompositeSegmentProfileDefinition = GetCompositeSegmentProfileDefinition(definition.GetFirstChildElement("SecondCompositeSegmentProfileDefinition"));
            var thirdCompositeSegmentProfileDefinition = GetCompositeSegmentProfileDefinition(definition.GetFirstChildElement("ThirdCompositeSegmentProfileDefinition"));
            // The fourth segment is read independently of the second and third; any of the three
            // can be null on its own.
            var fourthCompositeSegmentProfileDefinition = GetCompositeSegmentProfileDefinition(definition.GetFirstChildElement("FourthCompositeSegmentProfileDefinition"));
            var datumReferenceFrameId = XmlConvert.ToInt32(definition.GetFirstChildElement("DatumReferenceFrameId").InnerText);
            var extent = ExtentEnumType.UNDEFINED;
            if (definition.GetFirstChildElement("Extent") != null)
            {
                // As in the line profile reader, only a present Extent element is parsed;
                // otherwise UNDEFINED remains.
                extent = (ExtentEnumType)System.Enum.Parse(typeof(ExtentEnumType), definition.GetFirstChildElement("Extent").InnerText, true);
            }

            var entity = new SurfaceProfileCharacteristicDefinition(
                id, toleranceValue, freeState, medianFeature, statisticalCharacteristic,
                unequallyDisposedZone,
                datumReferenceFrameId,
                extent,
                secondCompositeSegmentProfileDefinition,
                thirdCompositeSegmentProfileDefinition,
                fourthCompositeSegmentProfileDefinition);

            // The surface profile is stored under the same kind of id key as the line profile, in
            // the same dictionary.
            this.gdtDefinitionDict.Add(id, entity);
        }

        /// <summary>
        /// Circular runout reads only the base fields and the required frame id, with no zone
        /// shape, material condition or segments.
        /// </summary>
        private void GetCircularRunoutCharacteristicDefinition(XmlElement definition)
        {
            var id = XmlConvert.ToInt32(definition.Attributes["id"].Value);
            bool? freeState = null;
            if (definition.GetFirstChildElement("FreeState") != null)
            {
                freeState = XmlConvert.ToBoolean(definition.GetFirstChildElement("FreeState").InnerText);
            }
            bool? medianFeature = null;
            if (definition.GetFirstChildElement("MedianFeature") != null)
            {
                medianFeature = XmlConvert.ToBoolean(definition.GetFirstChildElement("MedianFeature").InnerText);
            }
            bool? statisticalCharacteristic = null;
            if (definition.GetFirstChildElement("StatisticalCharacteristic") != null)
            {
                statisticalCharacteristic = XmlConvert.ToBoolean(definition.GetFirstChildElement("StatisticalCharacteristic").InnerText);
            }
            // The runout tolerance is scaled by UnitScale in the same way as the other GDT
            // tolerances.
            var toleranceValue = UnitScale * XmlConvert.ToDouble(definition.GetFirstChildElement("ToleranceValue").InnerText);
            var datumReferenceFrameId = XmlConvert.ToInt32(definition.GetFirstChildElement("DatumReferenceFrameId").InnerText);

            var entity = new CircularRunoutCharacteristicDefinition(
                id, toleranceValue, freeState, medianFeature, statisticalCharacteristic,
                datumReferenceFrameId);

            // The definition is stored once every required read has succeeded.
            this.gdtDefinitionDict.Add(id, entity);
        }

        /// <summary>
        /// Total runout reads the same fields as circular runout; the only difference is the type
        /// constructed.
        /// </summary>
        private void GetTotalRunoutCharacteristicDefinition(XmlElement definition)
        {
            var id = XmlConvert.ToInt32(definition.Attributes["id"].Value);
            bool? freeState = null;
            if (definition.GetFirstChildElement("FreeState") != null)
            {
                freeState = XmlConvert.ToBoolean(definition.GetFirstChildElement("FreeState").InnerText);
            }
            bool? medianFeature = null;
            if (definition.GetFirstChildElement("MedianFeature") != null)
            {
                medianFeature = XmlConvert.ToBoolean(definition.GetFirstChildElement("MedianFeature").InnerText);
            }
            bool? statisticalCharacteristic = null;
            if (definition.GetFirstChildElement("StatisticalCharacteristic") != null)
            {
                statisticalCharacteristic = XmlConvert.ToBoolean(definition.GetFirstChildElement("StatisticalCharacteristic").InnerText);
            }
            var toleranceValue = UnitScale * XmlConvert.ToDouble(definition.GetFirstChildElement("ToleranceValue").InnerText);
            var datumReferenceFrameId = XmlConvert.ToInt32(definition.GetFirstChildElement("DatumReferenceFrameId").InnerText);

            var entity = new TotalRunoutCharacteristicDefinition(
                id, toleranceValue, freeState, medianFeature, statisticalCharacteristic,
                datumReferenceFrameId);

            // The total runout definition shares gdtDefinitionDict with every GDT kind above.
            this.gdtDefinitionDict.Add(id, entity);
        }
        #endregion GDT Characteristic Definition


        #region Dimensional Characteristic Definition

        /// <summary>
        /// Reads a length definition. The dimensional readers take none of the GDT flags; they read
        /// an optional dimension type, an optional tolerance and an optional non-tolerance, and
        /// store the result in dimDefinitionDict.
        /// </summary>
        private void GetLengthCharacteristicDefinition(XmlElement definition)
        {
            var id = XmlConvert.ToInt32(definition.Attributes["id"].Value);
            // DimensionType stays null when absent. When present, its text is matched
            // case-insensitively against DimensionModifier, and an unmatched name throws
            // ArgumentException.
            DimensionModifier? dimensionType = null;
            if (definition.GetFirstChildElement("DimensionType") != null)
            {
                dimensionType = (DimensionModifier)System.Enum.Parse(typeof(DimensionModifier), definition.GetFirstChildElement("DimensionType").InnerText, true);
            }
            // With no Tolerance element, tolerance stays null rather than becoming a zero-width
            // range.
            LinearTolerance tolerance = null;
            var toleranceElement = definition.GetFirstChildElement("Tolerance");
            if (toleranceElement != null)
            {
                // Inside Tolerance, MaxValue and MinValue are both required and both scaled. For
                // example, texts 0.1 and -0.1 with a UnitScale of 10 give 1 and -1. The two bounds
                // are passed on as read and are never compared.
                var maxValue = UnitScale * XmlConvert.ToDouble(toleranceElement.GetFirstChildElement("MaxValue").InnerText);
                var minValue = UnitScale * XmlConvert.ToDouble(toleranceElement.GetFirstChildElement("MinValue").InnerText);
                // This uses XmlConvert.ToBoolean like the flag reads elsewhere, so true, false, 1
                // or 0 are accepted with surrounding whitespace. DefinedAsLimit is required: a
                // Tolerance without it throws NullReferenceException.
                var definedAsLimit = XmlConvert.ToBoolean(toleranceElement.GetFirstChildElement("DefinedAsLimit").InnerText);

                // Each bound is wrapped in its own LinearValue, max first and then min, followed
                // by the limit flag.
                tolerance = new LinearTolerance(new LinearValue(maxValue), new LinearValue(minValue), definedAsLimit);
            }
            // NonTolerance does not depend on Tolerance: both, either or neither may appear, and
            // each is passed on as found.
            NonTolerance? nonTolernace = null;
            if (definition.GetFirstChildElement("NonTolerance") != null)
            {
                nonTolernace = (NonTolerance)System.Enum.Parse(typeof(NonTolerance), definition.GetFirstChildElement("NonTolerance").InnerText, true);
            }

            // The constructor takes the id first, then the dimension type, the tolerance and the
            // non-tolerance, matching the read order.
            var entity = new LengthCharacteristicDefinition(id, dimensionType, tolerance, nonTolernace);

            // Dimensional definitions go into dimDefinitionDict, not the GDT dictionary, and the
            // same Add rule applies to a repeated id.
            this.dimDefinitionDict.Add(id, entity);
        }

        /// <summary>
        /// Reads a diameter definition in the same sequence and with the same optional and required
        /// elements as the length reader.
        /// </summary>
        private void GetDiameterCharacteristicDefinition(XmlElement definition)
        {
            var id = XmlConvert.ToInt32(definition.Attributes["id"].Value);
            DimensionModifier? dimensionType = null;
            if (definition.GetFirstChildElement("DimensionType") != null)
            {
                dimensionType = (DimensionModifier)System.Enum.Parse(typeof(DimensionModifier), definition.GetFirstChildElement("DimensionType").InnerText, true);
            }
            LinearTolerance tolerance = null;
            var toleranceElement = definition.GetFirstChildElement("Tolerance");
            if (toleranceElement != null)
            {
                var maxValue = UnitScale * XmlConvert.ToDouble(toleranceElement.GetFirstChildElement("MaxValue").InnerText);
                var minValue = UnitScale * XmlConvert.ToDouble(toleranceElement.GetFirstChildElement("MinValue").InnerText);
                // The text true or 1 marks the bounds as limits, and false or 0 means offsets.
                var definedAsLimit = XmlConvert.ToBoolean(toleranceElement.GetFirstChildElement("DefinedAsLimit").InnerText);

                tolerance = new LinearTolerance(new LinearValue(maxValue), new LinearValue(minValue), definedAsLimit);
            }
            // As with length, the non-tolerance is kept only when its element exists and otherwise
            // remains null.
            NonTolerance? nonTolernace = null;
            if (definition.GetFirstChildElement("NonTolerance") != null)
            {
                nonTolernace = (NonTolerance)System.Enum.Parse(typeof(NonTolerance), definition.GetFirstChildElement("NonTolerance").InnerText, true);
            }

            var entity = new DiameterCharacteristicDefinition(id, dimensionType, tolerance, nonTolernace);

            // The diameter definition is stored under its id attribute in dimDefinitionDict.
            this.dimDefinitionDict.Add(id, entity);
        }

        /// <summary>
        /// Reads a radius definition, following the length and diameter readers step for step.
        /// </summary>
        private void GetRadiusCharacteristicDefinition(XmlElement definition)
        {
            var id = XmlConvert.ToInt32(definition.Attributes["id"].Value);
            DimensionModifier? dimensionType = null;
            if (definition.GetFirstChildElement("DimensionType") != null)
            {
                dimensionType = (DimensionModifier)System.Enum.Parse(typeof(DimensionModifier), definition.GetFirstChildElement("DimensionType").InnerText, true);
            }
            LinearTolerance tolerance = null;
            var toleranceElement = definition.GetFirstChildElement("Tolerance");
            if (toleranceElement != null)
            {
                var maxValue = UnitScale * XmlConvert.ToDouble(toleranceElement.GetFirstChildElement("MaxValue").InnerText);
                var minValue = UnitScale * XmlConvert.ToDouble(toleranceElement.GetFirstChildElement("MinValue").InnerText);
                // Like the two bounds, the limit flag has no fallback, so a Tolerance element
                // needs all three children to produce a LinearTolerance.
                var definedAsLimit = XmlConvert.ToBoolean(toleranceElement.GetFirstChildElement("DefinedAsLimit").InnerText);

                tolerance = new LinearTolerance(new LinearValue(maxValue), new LinearValue(minValue), definedAsLimit);
            }
            NonTolerance? nonTolernace = null;
            if (definition.GetFirstChildElement("NonTolerance") != null)
            {
                nonTolernace = (NonTolerance)System.Enum.Parse(typeof(NonTolerance), definition.GetFirstChildElement("NonTolerance").InnerText, true);
            }

            // Only the constructed type separates this result from the length and diameter
            // definitions.
            var entity = new RadiusCharacteristicDefinition(id, dimensionType, tolerance, nonTolernace);

            this.dimDefinitionDict.Add(id, entity);
        }

        /// <summary>
        /// Reads a curve length definition with the same structure as the other three dimensional
        /// readers.
        /// </summary>
        private void GetCurveLengthCharacteristicDefinition(XmlElement definition)
        {
            var id = XmlConvert.ToInt32(definition.Attributes["id"].Value);
            DimensionModifier? dimensionType = null;
            if (definition.GetFirstChildElement("DimensionType") != null)
            {
                dimensionType = (DimensionModifier)System.Enum.Parse(typeof(DimensionModifier), definition.GetFirstChildElement("DimensionType").InnerText, true);
            }
            LinearTolerance tolerance = null;
            var toleranceElement = definition.GetFirstChildElement("Tolerance");
            if (toleranceElement != null)
            {
                // Both bounds are scaled by the UnitScale value current when this method runs.
                var maxValue = UnitScale * XmlConvert.ToDouble(toleranceElement.GetFirstChildElement("MaxValue").InnerText);
                var minValue = UnitScale * XmlConvert.ToDouble(toleranceElement.GetFirstChildElement("MinValue").InnerText);
                // The same XmlConvert.ToBoolean read applies here: "true" marks the bounds as limits.
                var definedAsLimit = XmlConvert.ToBoolean(toleranceElement.GetFirstChildElement("DefinedAsLimit").InnerText);

                tolerance = new LinearTolerance(new LinearValue(maxValue), new LinearValue(minValue), definedAsLimit);
            }
            NonTolerance? nonTolernace = null;
            if (definition.GetFirstChildElement("NonTolerance") != null)
            {
                // An unmatched NonTolerance name throws ArgumentException, and nothing is stored
                // for this id.
                nonTolernace = (NonTolerance)System.Enum.Parse(typeof(NonTolerance), definition.GetFirstChildElement("NonTolerance").InnerText, true);
            }

            var entity = new CurveLengthCharacteristicDefinition(id, dimensionType, tolerance, nonTolernace);

            // Adding is the final step, so a failed read above leaves dimDefinitionDict without
            // this id.
            this.dimDefinitionDict.Add(id, entity);
        }

        #endregion Dimensional Characteristic Definition
    }
}
