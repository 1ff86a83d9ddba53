/*
 * Serializes characteristic definitions and characteristic nominals into XML elements through an
 * XmlWriter. Two dispatchers test an incoming definition or nominal against each concrete type
 * with `as` and hand it to a per-type writer. That writer opens an element, sets its id attribute,
 * writes shared content through base-type helpers, adds its own children and closes the element.
 * The base-type helpers (geometric, location, orientation, profile, runout, composite segment)
 * write only child elements and never open or close the enclosing element, so the caller must
 * already have opened it and written the id. WriteCharacteristicNominals reads two collections
 * held by the class, geometricCharacteristicNominals and dimensionSet, and puts every nominal
 * inside one CharacteristicNominals element, while tolerance and zone values pass through
 * WriteElement together with the shared UnitScale value.
 */
using OblaLio.QIF;
using System;
using System.Xml;
using SC = OblaLio.Api.V20;


namespace OblaLio.QIF
{
    public partial class QIFWriter
    {
        /// <summary>
        /// Routes a dimensional definition to the writer for its concrete type. The tests are
        /// separate `if` statements, not an else-if chain, so every check runs. An object of none
        /// of the six types produces no output at all, and an object that matched more than one of
        /// them would be written once per match. A new dimensional type is skipped without error
        /// until a check for it is added here.
        /// </summary>
        private void WriteDimensionDefinition(XmlWriter writer, DimensionalCharacteristicDefinitionBaseType definition)
        {
            LengthCharacteristicDefinition lengthDefinition = definition as LengthCharacteristicDefinition;
            if (lengthDefinition != null)
                WriteLengthCharacteristicDefinition(writer, lengthDefinition);

            DiameterCharacteristicDefinition diameterDefinition = definition as DiameterCharacteristicDefinition;
            if (diameterDefinition != null)
                WriteDiameterCharacteristicDefinition(writer, diameterDefinition);

            RadiusCharacteristicDefinition radiusDefinition = definition as RadiusCharacteristicDefinition;
            if (radiusDefinition != null)
                WriteRadiusCharacteristicDefinition(writer, radiusDefinition);

            CurveLengthCharacteristicDefinition curveLengthDefinition = definition as CurveLengthCharacteristicDefinition;
            if (curveLengthDefinition != null)
                WriteCurveLengthCharacteristicDefinition(writer, curveLengthDefinition);

            DistanceBetweenCharacteristicDefinition distanceDefinition = definition as DistanceBetweenCharacteristicDefinition;
            if (distanceDefinition != null)
                WriteDistanceBetweenCharacteristicDefinition(writer, distanceDefinition);

            AngleBetweenCharacteristicDefinition angleBetweenDefinition = definition as AngleBetweenCharacteristicDefinition;
            if (angleBetweenDefinition != null)
                WriteAngleBetweenCharacteristicDefinition(writer, angleBetweenDefinition);
        }

        /// <summary>
        /// Routes a geometric definition to one of fourteen per-type writers with the same
        /// independent `as` checks as WriteDimensionDefinition. Any type not listed writes nothing,
        /// and the order of checks fixes the order of output if more than one check matches.
        /// </summary>
        private void WriteCharacteristicDefinition(XmlWriter writer, GeometricCharacteristicDefinitionBaseType definition)
        {
            PositionCharacteristicDefinition positionDef = definition as PositionCharacteristicDefinition;
            if (positionDef != null)
                WritePositionCharacteristicDefinition(writer, positionDef);

            CircularityCharacteristicDefinition circularityDef = definition as CircularityCharacteristicDefinition;
            if (circularityDef != null)
                WriteCircularityCharacteristicDefinition(writer, circularityDef);

            CylindricityCharacteristicDefinition cylindricityDef = definition as CylindricityCharacteristicDefinition;
            if (cylindricityDef != null)
                WriteCylindricityCharacteristicDefinition(writer, cylindricityDef);

            FlatnessCharacteristicDefinition flatnessDef = definition as FlatnessCharacteristicDefinition;
            if (flatnessDef != null)
                WriteFlatnessCharacteristicDefinition(writer, flatnessDef);

            StraightnessCharacteristicDefinition straightnessDef = definition as StraightnessCharacteristicDefinition;
            if (straightnessDef != null)
                WriteStraightnessCharacteristicDefinition(writer, straightnessDef);

            ConcentricityCharacteristicDefinition concentricityDef = definition as ConcentricityCharacteristicDefinition;
            if (concentricityDef != null)
                WriteConcentricityCharacteristicDefinition(writer, concentricityDef);

            SymmetryCharacteristicDefinition symmetryDef = definition as SymmetryCharacteristicDefinition;
            if (symmetryDef != null)
                WriteSymmetryCharacteristicDefinition(writer, symmetryDef);

            AngularityCharacteristicDefinition angularityDef = definition as AngularityCharacteristicDefinition;
            if (angularityDef != null)
                WriteAngularityCharacteristicDefinition(writer, angularityDef);

            ParallelismCharacteristicDefinition parallelismDef = definition as ParallelismCharacteristicDefinition;
            if (parallelismDef != null)
                WriteParallelismCharacteristicDefinition(writer, parallelismDef);

            PerpendicularityCharacteristicDefinition perpendicularityDef = definition as PerpendicularityCharacteristicDefinition;
            if (perpendicularityDef != null)
                WritePerpendicularityCharacteristicDefinition(writer, perpendicularityDef);

            LineProfileCharacteristicDefinition lineProfileDef = definition as LineProfileCharacteristicDefinition;
            if (lineProfileDef != null)
                WriteLineProfileCharacteristicDefinition(writer, lineProfileDef);

            SurfaceProfileCharacteristicDefinition surfaceProfileDef = definition as SurfaceProfileCharacteristicDefinition;
            if (surfaceProfileDef != null)
                WriteSurfaceProfileCharacteristicDefinition(writer, surfaceProfileDef);

            CircularRunoutCharacteristicDefinition circularRunoutDef = definition as CircularRunoutCharacteristicDefinition;
            if (circularRunoutDef != null)
                WriteCircularRunoutCharacteristicDefinition(writer, circularRunoutDef);

            TotalRunoutCharacteristicDefinition totalRunoutDef = definition as TotalRunoutCharacteristicDefinition;
            if (totalRunoutDef != null)
                WriteTotalRunoutCharacteristicDefinition(writer, totalRunoutDef);
        }

        /// <summary>
        /// Writes CircularityCharacteristicDefinition as the id attribute, the optional flags and
        /// then ToleranceValue. The id is written straight after WriteStartElement because
        /// XmlWriter accepts attributes only before child content. Moving it below the base-type
        /// call would throw InvalidOperationException whenever that call had already written a flag
        /// element.
        /// </summary>
        private void WriteCircularityCharacteristicDefinition(XmlWriter writer,
            CircularityCharacteristicDefinition circularity)
        {
            writer.WriteStartElement("CircularityCharacteristicDefinition");
            writer.WriteAttributeString("id", XmlConvert.ToString(circularity.Id));
            WriteGeometricCharacteristicDefinitionBaseType(writer, circularity);
            WriteElement(writer, "ToleranceValue", circularity.ToleranceValue, UnitScale);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Same layout as the circularity writer (id, optional flags, ToleranceValue); only the
        /// element name differs.
        /// </summary>
        private void WriteCylindricityCharacteristicDefinition(XmlWriter writer,
            CylindricityCharacteristicDefinition cylindricity)
        {
            writer.WriteStartElement("CylindricityCharacteristicDefinition");
            writer.WriteAttributeString("id", XmlConvert.ToString(cylindricity.Id));
            WriteGeometricCharacteristicDefinitionBaseType(writer, cylindricity);
            WriteElement(writer, "ToleranceValue", cylindricity.ToleranceValue, UnitScale);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a flatness definition whose tolerance takes one of two shapes, chosen by whether
        /// UnitValue is set.
        /// </summary>
        private void WriteFlatnessCharacteristicDefinition(XmlWriter writer,
            FlatnessCharacteristicDefinition flatness)
        {
            writer.WriteStartElement("FlatnessCharacteristicDefinition");
            writer.WriteAttributeString("id", XmlConvert.ToString(flatness.Id));
            WriteGeometricCharacteristicDefinitionBaseType(writer, flatness);
            // With UnitValue set, the tolerance is given per unit area: ToleranceValue is written
            // under the name ToleranceValuePerUnit inside ToleranceZonePerUnitArea, and no plain
            // ToleranceValue element appears. With UnitValue null, the else branch writes only
            // ToleranceValue.
            if (flatness.UnitValue != null)
            {
                writer.WriteStartElement("ToleranceZonePerUnitArea");
                WriteElement(writer, "ToleranceValuePerUnit", flatness.ToleranceValue, UnitScale);    
                // The CircularUnitArea flag picks the area shape, and in the circular case
                // UnitValue is written as the diameter; e.g. UnitValue 10 gives
                // CircularUnitAreaDiameter 10.
                if (flatness.CircularUnitArea)
                {
                    writer.WriteStartElement("CircularUnitArea");
                    WriteElement(writer, "CircularUnitAreaDiameter", flatness.UnitValue.Value, UnitScale); 
                    writer.WriteEndElement();
                }
                else
                {
                    // For a rectangular area, both length and width are written from the same
                    // UnitValue, so the emitted area is always square; e.g. UnitValue 25 gives
                    // length 25 and width 25.
                    writer.WriteStartElement("RectangularUnitArea");
                    WriteElement(writer, "RectangularUnitAreaLength", flatness.UnitValue.Value, UnitScale);
                    WriteElement(writer, "RectangularUnitAreaWidth", flatness.UnitValue.Value, UnitScale);
                    writer.WriteEndElement();
                }
                // Closes ToleranceZonePerUnitArea; the inner area element was closed just above,
                // and the outer definition element is closed at the end of the method.
                writer.WriteEndElement();
            }
            else
            {
                WriteElement(writer, "ToleranceValue", flatness.ToleranceValue, UnitScale);   
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a straightness definition in a fixed order: the optional flags, then either a
        /// per-unit-length zone or a plain ToleranceValue, then MaterialCondition and ZoneShape.
        /// </summary>
        private void WriteStraightnessCharacteristicDefinition(XmlWriter writer,
            StraightnessCharacteristicDefinition straightness)
        {
            writer.WriteStartElement("StraightnessCharacteristicDefinition");
            writer.WriteAttributeString("id", XmlConvert.ToString(straightness.Id));
            WriteGeometricCharacteristicDefinitionBaseType(writer, straightness);
            // With UnitValue set, both numbers go inside ToleranceZonePerUnitLength; e.g.
            // ToleranceValue 0.05 and UnitValue 100 give ToleranceValuePerUnit 0.05 with
            // UnitLength 100. With UnitValue null, only ToleranceValue is written.
            if (straightness.UnitValue != null)
            {
                writer.WriteStartElement("ToleranceZonePerUnitLength");
                WriteElement(writer, "ToleranceValuePerUnit", straightness.ToleranceValue, UnitScale);
                WriteElement(writer, "UnitLength", straightness.UnitValue.Value, UnitScale);
                writer.WriteEndElement();
            }
            else
            {
                WriteElement(writer, "ToleranceValue", straightness.ToleranceValue, UnitScale);
            }
            // The text written is the enum member name returned by Enum.GetName, so renaming a
            // MaterialModifier member changes the XML output.
            WriteElement(writer, "MaterialCondition", Enum.GetName(typeof(MaterialModifier), straightness.MaterialCondition));
            // The ZoneShape wrapper is always opened and closed. The switch adds one empty child
            // named after the shape, and a value outside the two handled cases leaves ZoneShape
            // empty.
            writer.WriteStartElement("ZoneShape");
            switch (straightness.ZoneShape)
            {
                case StraightnessZoneShape.DiametricalZone:
                    writer.WriteStartElement("DiametricalZone");
                    writer.WriteEndElement();
                    break;
                case StraightnessZoneShape.NonDiametricalZone:
                    writer.WriteStartElement("NonDiametricalZone");
                    writer.WriteEndElement();
                    break;
            }
            // The first end call closes ZoneShape and the second closes
            // StraightnessCharacteristicDefinition; the start and end calls must stay paired for
            // the document to nest correctly.
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes concentricity as the location base content (flags, ToleranceValue,
        /// DatumReferenceFrameId) followed by a ZoneShape with one of three shapes. No
        /// MaterialCondition is written for this type.
        /// </summary>
        private void WriteConcentricityCharacteristicDefinition(XmlWriter writer,
            ConcentricityCharacteristicDefinition concentricity)
        {
            writer.WriteStartElement("ConcentricityCharacteristicDefinition");
            writer.WriteAttributeString("id", XmlConvert.ToString(concentricity.Id));
            WriteLocationCharacteristicDefinitionBaseType(writer, concentricity);
            writer.WriteStartElement("ZoneShape");
            // Diametrical, non-diametrical and spherical each produce one empty child element; any
            // other value leaves ZoneShape without children.
            switch (concentricity.ZoneShape)
            {
                case ConcentricityZoneShape.DiametricalZone:
                    writer.WriteStartElement("DiametricalZone");
                    writer.WriteEndElement();
                    break;
                case ConcentricityZoneShape.NonDiametricalZone:
                    writer.WriteStartElement("NonDiametricalZone");
                    writer.WriteEndElement();
                    break;
                case ConcentricityZoneShape.SphericalZone:
                    writer.WriteStartElement("SphericalZone");
                    writer.WriteEndElement();
                    break;
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the body of a composite segment, DatumReferenceFrameId before ToleranceValue. The
        /// caller supplies the wrapping element, which lets one helper serve both the symmetry and
        /// the profile segments.
        /// </summary>
        private void WriteCompositeSegmentDefinitionBaseType(XmlWriter writer, CompositeSegmentDefinitionBaseType compositeSegmentDefinitionBaseType)
        {
            WriteElement(writer, "DatumReferenceFrameId", compositeSegmentDefinitionBaseType.DatumReferenceFrameId);
            WriteElement(writer, "ToleranceValue", compositeSegmentDefinitionBaseType.ToleranceValue, UnitScale);
        }

        /// <summary>
        /// Writes symmetry as the location base content followed by up to two optional composite
        /// segments.
        /// </summary>
        private void WriteSymmetryCharacteristicDefinition(XmlWriter writer,
            SymmetryCharacteristicDefinition symmetry)
        {
            writer.WriteStartElement("SymmetryCharacteristicDefinition");
            writer.WriteAttributeString("id", XmlConvert.ToString(symmetry.Id));
            WriteLocationCharacteristicDefinitionBaseType(writer, symmetry);
            // Each segment is written only when its object is non-null, in the order Second then
            // Third, and a Third segment can appear without a Second.
            if (symmetry.SecondCompositeSegmentSymmetryDefinition != null)
            {
                writer.WriteStartElement("SecondCompositeSegmentSymmetryDefinition");
                WriteCompositeSegmentDefinitionBaseType(writer, symmetry.SecondCompositeSegmentSymmetryDefinition);
                writer.WriteEndElement();
            }
            if (symmetry.ThirdCompositeSegmentSymmetryDefinition != null)
            {
                writer.WriteStartElement("ThirdCompositeSegmentSymmetryDefinition");
                WriteCompositeSegmentDefinitionBaseType(writer, symmetry.ThirdCompositeSegmentSymmetryDefinition);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Holds the content shared by angularity, parallelism and perpendicularity, in this order:
        /// flags, ToleranceValue, DatumReferenceFrameId, MaterialCondition, ZoneShape, then the
        /// optional TangentPlane and projected zone. The caller opens and closes the enclosing
        /// element.
        /// </summary>
        private void WriteOrientationCharacteristicDefinitionBaseType(XmlWriter writer,
            OrientationCharacteristicDefinitionBaseType orientationDefBaseType)
        {
            WriteGeometricCharacteristicDefinitionBaseType(writer, orientationDefBaseType);
            WriteElement(writer, "ToleranceValue", orientationDefBaseType.ToleranceValue, UnitScale);
            WriteElement(writer, "DatumReferenceFrameId", orientationDefBaseType.DatumReferenceFrameId);
            WriteElement(writer, "MaterialCondition",
                Enum.GetName(typeof(MaterialModifier), orientationDefBaseType.MaterialCondition));
            writer.WriteStartElement("ZoneShape");
            // Only diametrical and planar zones produce a child element; any other value leaves
            // ZoneShape empty.
            switch (orientationDefBaseType.ZoneShape)
            {
                case OrientationZoneShape.DiametricalZone:
                    writer.WriteStartElement("DiametricalZone");
                    writer.WriteEndElement();
                    break;
                case OrientationZoneShape.PlanarZone:
                    writer.WriteStartElement("PlanarZone");
                    writer.WriteEndElement();
                    break;
            }
            writer.WriteEndElement();
            // TangentPlane is written only when the nullable holds true, so null and false both
            // leave it out. When it is written, XmlConvert.ToString(true) gives the text "true".
            if (orientationDefBaseType.TangentPlane != null)
            {
                if (orientationDefBaseType.TangentPlane.Value)
                {
                    WriteElement(writer, "TangentPlane", XmlConvert.ToString(orientationDefBaseType.TangentPlane.Value));
                }
            }
            // The projected tolerance zone is written only when a value is present, and it uses
            // UnitScale like the tolerance.
            if (orientationDefBaseType.ProjectedToleranceZoneValue != null)
            {
                WriteElement(writer, "ProjectedToleranceZoneValue",
                    orientationDefBaseType.ProjectedToleranceZoneValue.Value, UnitScale);
            }
        }

        /// <summary>
        /// Writes an angularity definition as the element, its id and then all of the orientation
        /// base content; this type adds nothing of its own.
        /// </summary>
        private void WriteAngularityCharacteristicDefinition(XmlWriter writer,
            AngularityCharacteristicDefinition angularity)
        {
            writer.WriteStartElement("AngularityCharacteristicDefinition");
            writer.WriteAttributeString("id", XmlConvert.ToString(angularity.Id));
            WriteOrientationCharacteristicDefinitionBaseType(writer, angularity);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a parallelism definition in the same form as angularity, using only the
        /// orientation base content.
        /// </summary>
        private void WriteParallelismCharacteristicDefinition(XmlWriter writer,
            ParallelismCharacteristicDefinition parallelism)
        {
            writer.WriteStartElement("ParallelismCharacteristicDefinition");
            writer.WriteAttributeString("id", XmlConvert.ToString(parallelism.Id));
            WriteOrientationCharacteristicDefinitionBaseType(writer, parallelism);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a perpendicularity definition in the same form as angularity, using only the
        /// orientation base content.
        /// </summary>
        private void WritePerpendicularityCharacteristicDefinition(XmlWriter writer,
            PerpendicularityCharacteristicDefinition perpendicularity)
        {
            writer.WriteStartElement("PerpendicularityCharacteristicDefinition");
            writer.WriteAttributeString("id", XmlConvert.ToString(perpendicularity.Id));
            WriteOrientationCharacteristicDefinitionBaseType(writer, perpendicularity);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Holds the content shared by line and surface profiles: flags, ToleranceValue, an
        /// optional UnequallyDisposedZone, up to three optional composite segments, and
        /// DatumReferenceFrameId last. Here DatumReferenceFrameId follows the segments, unlike the
        /// location and runout bases, which write it directly after ToleranceValue.
        /// </summary>
        private void WriteProfileCharacteristicDefinitionBaseType(XmlWriter writer,
            ProfileCharacteristicDefinitionBaseType profileDefBaseType)
        {
            WriteGeometricCharacteristicDefinitionBaseType(writer, profileDefBaseType);
            WriteElement(writer, "ToleranceValue", profileDefBaseType.ToleranceValue, UnitScale);
            // UnequallyDisposedZone is written only when set, and it is scaled with UnitScale.
            if (profileDefBaseType.UnequallyDisposedZone != null)
            {
                WriteElement(writer, "UnequallyDisposedZone", profileDefBaseType.UnequallyDisposedZone.Value, UnitScale);
            }
            // Segments are written in the fixed order Second, Third, Fourth, each one only when
            // non-null, so any subset can appear.
            if (profileDefBaseType.SecondCompositeSegmentProfileDefinition != null)
            {
                writer.WriteStartElement("SecondCompositeSegmentProfileDefinition");
                WriteCompositeSegmentDefinitionBaseType(writer, profileDefBaseType.SecondCompositeSegmentProfileDefinition);
                writer.WriteEndElement();
            }
            if (profileDefBaseType.ThirdCompositeSegmentProfileDefinition != null)
            {
                writer.WriteStartElement("ThirdCompositeSegmentProfileDefinition");
                WriteCompositeSegmentDefinitionBaseType(writer, profileDefBaseType.ThirdCompositeSegmentProfileDefinition);
                writer.WriteEndElement();
            }
            if (profileDefBaseType.FourthCompositeSegmentProfileDefinition != null)
            {
                writer.WriteStartElement("FourthCompositeSegmentProfileDefinition");
                WriteCompositeSegmentDefinitionBaseType(writer, profileDefBaseType.FourthCompositeSegmentProfileDefinition);
                writer.WriteEndElement();
            }
            WriteElement(writer, "DatumReferenceFrameId", profileDefBaseType.DatumReferenceFrameId);
        }

        /// <summary>
        /// Writes a line profile as the profile base content followed by an optional Extent.
        /// </summary>
        private void WriteLineProfileCharacteristicDefinition(XmlWriter writer,
            LineProfileCharacteristicDefinition lineProfile)
        {
            writer.WriteStartElement("LineProfileCharacteristicDefinition");
            writer.WriteAttributeString("id", XmlConvert.ToString(lineProfile.Id));
            WriteProfileCharacteristicDefinitionBaseType(writer, lineProfile);
            // Extent is left out entirely when it is UNDEFINED. Otherwise the enum member name
            // goes inside an ExtentEnum child of an Extent element.
            if (lineProfile.Extent != ExtentEnumType.UNDEFINED)
            {
                writer.WriteStartElement("Extent");
                WriteElement(writer, "ExtentEnum", Enum.GetName(typeof(ExtentEnumType), lineProfile.Extent));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a surface profile in the same way as a line profile, including the rule that an
        /// UNDEFINED Extent is left out.
        /// </summary>
        private void WriteSurfaceProfileCharacteristicDefinition(XmlWriter writer,
            SurfaceProfileCharacteristicDefinition surfaceProfile)
        {
            writer.WriteStartElement("SurfaceProfileCharacteristicDefinition");
            writer.WriteAttributeString("id", XmlConvert.ToString(surfaceProfile.Id));
            WriteProfileCharacteristicDefinitionBaseType(writer, surfaceProfile);
            if (surfaceProfile.Extent != ExtentEnumType.UNDEFINED)
            {
                writer.WriteStartElement("Extent");
                WriteElement(writer, "ExtentEnum", Enum.GetName(typeof(ExtentEnumType), surfaceProfile.Extent));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Holds the content shared by circular and total runout: flags, ToleranceValue, then
        /// DatumReferenceFrameId. The caller opens and closes the enclosing element.
        /// </summary>
        private void WriteRunoutCharacteristicDefinitionBaseType(XmlWriter writer,
            RunoutCharacteristicDefinitionBaseType runoutDefBaseType)
        { 
            WriteGeometricCharacteristicDefinitionBaseType(writer, runoutDefBaseType);
            WriteElement(writer, "ToleranceValue", runoutDefBaseType.ToleranceValue, UnitScale);
            WriteElement(writer, "DatumReferenceFrameId", runoutDefBaseType.DatumReferenceFrameId);
        }

        /// <summary>
        /// Writes a circular runout definition as the element, its id and then only the runout base
        /// content.
        /// </summary>
        private void WriteCircularRunoutCharacteristicDefinition(XmlWriter writer,
            CircularRunoutCharacteristicDefinition circularRunout)
        {
            writer.WriteStartElement("CircularRunoutCharacteristicDefinition");
            writer.WriteAttributeString("id", XmlConvert.ToString(circularRunout.Id));
            WriteRunoutCharacteristicDefinitionBaseType(writer, circularRunout);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a total runout definition as the element, its id and then only the runout base
        /// content.
        /// </summary>
        private void WriteTotalRunoutCharacteristicDefinition(XmlWriter writer,
            TotalRunoutCharacteristicDefinition totalRunout)
        {
            writer.WriteStartElement("TotalRunoutCharacteristicDefinition");
            writer.WriteAttributeString("id", XmlConvert.ToString(totalRunout.Id));
            WriteRunoutCharacteristicDefinitionBaseType(writer, totalRunout);
            writer.WriteEndElement();
        }
        /// <summary>
        /// Writes the three optional boolean flags in the order FreeState, MedianFeature,
        /// StatisticalCharacteristic. Each one appears only when its nullable holds true, so the
        /// output carries either "true" or nothing. When all three are null or false, this method
        /// writes nothing and the next element follows the id directly.
        /// </summary>
        private void WriteGeometricCharacteristicDefinitionBaseType(XmlWriter writer,
            GeometricCharacteristicDefinitionBaseType geometricDefBaseType)
        {
            if (geometricDefBaseType.FreeState != null)
            {
                if (geometricDefBaseType.FreeState.Value)
                {
                    WriteElement(writer, "FreeState", XmlConvert.ToString(geometricDefBaseType.FreeState.Value));
                }
            }
            if (geometricDefBaseType.MedianFeature != null)
            {
                if (geometricDefBaseType.MedianFeature.Value)
                {
                    WriteElement(writer, "MedianFeature", XmlConvert.ToString(geometricDefBaseType.MedianFeature.Value));
                }
            }
            if (geometricDefBaseType.StatisticalCharacteristic != null)
            {
                if (geometricDefBaseType.StatisticalCharacteristic.Value)
                {
                    WriteElement(writer, "StatisticalCharacteristic",
                        XmlConvert.ToString(geometricDefBaseType.StatisticalCharacteristic.Value));
                }
            }
        }

        /// <summary>
        /// Holds the content shared by position, concentricity and symmetry: the flags, then
        /// ToleranceValue, then DatumReferenceFrameId.
        /// </summary>
        private void WriteLocationCharacteristicDefinitionBaseType(XmlWriter writer,
            LocationCharacteristicDefinitionBaseType locationDefBaseType)
        {
            WriteGeometricCharacteristicDefinitionBaseType(writer, locationDefBaseType);
            WriteElement(writer, "ToleranceValue", locationDefBaseType.ToleranceValue, UnitScale);
            WriteElement(writer, "DatumReferenceFrameId", locationDefBaseType.DatumReferenceFrameId);
        }

        /// <summary>
        /// Writes the body of a position composite segment: DatumReferenceFrameId, ToleranceValue,
        /// MaterialCondition, ZoneShape and an optional projected zone. This matches the end of the
        /// top-level position element, except that DatumReferenceFrameId comes first here while the
        /// top-level writer places it after ToleranceValue through the location base.
        /// </summary>
        private void WriteCompositeSegmentPositionDefinition(XmlWriter writer,
            CompositeSegmentPositionDefinition compositeSegment)
        {
            WriteElement(writer, "DatumReferenceFrameId", compositeSegment.DatumReferenceFrameId);
            WriteElement(writer, "ToleranceValue", compositeSegment.ToleranceValue, UnitScale);
            WriteElement(writer, "MaterialCondition",
                Enum.GetName(typeof(MaterialModifier), compositeSegment.MaterialCondition));
            writer.WriteStartElement("ZoneShape");
            switch (compositeSegment.ZoneShape)
            {
                case PositionZoneShape.DiametricalZone:
                    writer.WriteStartElement("DiametricalZone");
                    writer.WriteEndElement();
                    break;
                case PositionZoneShape.NonDiametricalZone:
                    writer.WriteStartElement("NonDiametricalZone");
                    writer.WriteEndElement();
                    break;
                case PositionZoneShape.SphericalZone:
                    writer.WriteStartElement("SphericalZone");
                    writer.WriteEndElement();
                    break;
            }
            writer.WriteEndElement();
            // The projected zone is written only when a value is present.
            if (compositeSegment.ProjectedToleranceZoneValue != null)
            {
                WriteElement(writer, "ProjectedToleranceZoneValue", compositeSegment.ProjectedToleranceZoneValue.Value,
                    UnitScale);
            }
        }

        /// <summary>
        /// Writes a position definition as the location base content, MaterialCondition, ZoneShape,
        /// an optional projected zone, and then up to three composite segments.
        /// </summary>
        private void WritePositionCharacteristicDefinition(XmlWriter writer,
            PositionCharacteristicDefinition positionDef)
        {
            writer.WriteStartElement("PositionCharacteristicDefinition");
            writer.WriteAttributeString("id", XmlConvert.ToString(positionDef.Id));
            WriteLocationCharacteristicDefinitionBaseType(writer, positionDef);
            WriteElement(writer, "MaterialCondition",
                Enum.GetName(typeof(MaterialModifier), positionDef.MaterialCondition));
            writer.WriteStartElement("ZoneShape");
            // Diametrical, non-diametrical and spherical each give one empty child element; any
            // other value leaves ZoneShape empty.
            switch (positionDef.ZoneShape)
            {
                case PositionZoneShape.DiametricalZone:
                    writer.WriteStartElement("DiametricalZone");
                    writer.WriteEndElement();
                    break;
                case PositionZoneShape.NonDiametricalZone:
                    writer.WriteStartElement("NonDiametricalZone");
                    writer.WriteEndElement();
                    break;
                case PositionZoneShape.SphericalZone:
                    writer.WriteStartElement("SphericalZone");
                    writer.WriteEndElement();
                    break;
            }
            writer.WriteEndElement();
            if (positionDef.ProjectedToleranceZoneValue != null)
            {
                WriteElement(writer, "ProjectedToleranceZoneValue", positionDef.ProjectedToleranceZoneValue.Value,
                    UnitScale);
            }
            // Segments are written in the fixed order Second, Third, Fourth, and each is
            // independent, so a Fourth segment can appear without a Third. Every one gets its own
            // wrapper around the shared segment body.
            if (positionDef.SecondCompositeSegmentPositionDefinition != null)
            {
                writer.WriteStartElement("SecondCompositeSegmentPositionDefinition");
                WriteCompositeSegmentPositionDefinition(writer, positionDef.SecondCompositeSegmentPositionDefinition);
                writer.WriteEndElement();
            }
            if (positionDef.ThirdCompositeSegmentPositionDefinition != null)
            {
                writer.WriteStartElement("ThirdCompositeSegmentPositionDefinition");
                WriteCompositeSegmentPositionDefinition(writer, positionDef.ThirdCompositeSegmentPositionDefinition);
                writer.WriteEndElement();
            }
            if (positionDef.FourthCompositeSegmentPositionDefinition != null)
            {
                writer.WriteStartElement("FourthCompositeSegmentPositionDefinition");
                WriteCompositeSegmentPositionDefinition(writer, positionDef.FourthCompositeSegmentPositionDefinition);
                writer.WriteEndElement();
            }
            // Closes PositionCharacteristicDefinition after all optional parts.
            writer.WriteEndElement();
        }


        /// <summary>
        /// Writes the CharacteristicNominals container only when at least one of the two
        /// collections has entries. When both are empty, nothing is written, not even an empty
        /// element. Geometric nominals come first in enumeration order, followed by the dimensional
        /// ones.
        /// </summary>
        private void WriteCharacteristicNominals(XmlWriter writer)
        {
            if (geometricCharacteristicNominals.Count > 0 || dimensionSet.Values.Count > 0)
            {
                writer.WriteStartElement("CharacteristicNominals");

                foreach (var nominal in geometricCharacteristicNominals)
                {
                    WriteCharacteristicNominal(writer, nominal);
                }

                // Only the Second member of each entry in dimensionSet.Values is written, through
                // the dimensional dispatcher.
                foreach (var pair in dimensionSet.Values)
                {
                    WriteDimensionNominal(writer, pair.Second);
                }

                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Routes a dimensional nominal to its per-type writer with independent `as` checks. A
        /// nominal of none of the six types writes nothing.
        /// </summary>
        private void WriteDimensionNominal(XmlWriter writer, DimensionalCharacteristicNominalBaseType nominal)
        {
            LengthCharacteristicNominal lengthNominal = nominal as LengthCharacteristicNominal;
            if (lengthNominal != null)
                WriteLengthCharacteristicNominal(writer, lengthNominal);

            DiameterCharacteristicNominal diameterNominal = nominal as DiameterCharacteristicNominal;
            if (diameterNominal != null)
                WriteDiameterCharacteristicNominal(writer, diameterNominal);

            RadiusCharacteristicNominal radiusNominal = nominal as RadiusCharacteristicNominal;
            if (radiusNominal != null)
                WriteRadiusCharacteristicNominal(writer, radiusNominal);

            CurveLengthCharacteristicNominal curveLengthNominal = nominal as CurveLengthCharacteristicNominal;
            if (curveLengthNominal != null)
                WriteCurveLengthCharacteristicNominal(writer, curveLengthNominal);

            DistanceBetweenCharacteristicNominal distanceNominal = nominal as DistanceBetweenCharacteristicNominal;
            if (distanceNominal != null)
                WriteDistanceBetweenCharacteristicNominal(writer, distanceNominal);

            AngleBetweenCharacteristicNominal angleBetweenNominal = nominal as AngleBetweenCharacteristicNominal;
            if (angleBetweenNominal != null)
                WriteAngleBetweenCharacteristicNominal(writer, angleBetweenNominal);
        }

        /// <summary>
        /// Routes a geometric nominal to one of fourteen per-type writers with the same independent
        /// checks as the definition dispatcher. Unlisted types produce no output.
        /// </summary>
        private void WriteCharacteristicNominal(XmlWriter writer, GeometricCharacteristicNominalBaseType nominal)
        {
            PositionCharacteristicNominal positionNominal = nominal as PositionCharacteristicNominal;
            if (positionNominal != null)
                WritePositionCharacteristicNominal(writer, positionNominal);

            CircularityCharacteristicNominal circularityNominal = nominal as CircularityCharacteristicNominal;
            if (circularityNominal != null)
                WriteCircularityCharacteristicNominal(writer, circularityNominal);

            CylindricityCharacteristicNominal cylindricityNominal = nominal as CylindricityCharacteristicNominal;
            if (cylindricityNominal != null)
                WriteCylindricityCharacteristicNominal(writer, cylindricityNominal);

            FlatnessCharacteristicNominal flatnessNominal = nominal as FlatnessCharacteristicNominal;
            if (flatnessNominal != null)
                WriteFlatnessCharacteristicNominal(writer, flatnessNominal);

            StraightnessCharacteristicNominal straightnessNominal = nominal as StraightnessCharacteristicNominal;
            if (straightnessNominal != null)
                WriteStraightnessCharacteristicNominal(writer, straightnessNominal);

            ConcentricityCharacteristicNominal concentricityNominal = nominal as ConcentricityCharacteristicNominal;
            if (concentricityNominal != null)
                WriteConcentricityCharacteristicNominal(writer, concentricityNominal);

            SymmetryCharacteristicNominal symmetryNominal = nominal as SymmetryCharacteristicNominal;
            if (symmetryNominal != null)
                WriteSymmetryCharacteristicNominal(writer, symmetryNominal);

            AngularityCharacteristicNominal angularityNominal = nominal as AngularityCharacteristicNominal;
            if (angularityNominal != null)
                WriteAngularityCharacteristicNominal(writer, angularityNominal);

            ParallelismCharacteristicNominal parallelismNominal = nominal as ParallelismCharacteristicNominal;
            if (parallelismNominal != null)
                WriteParallelismCharacteristicNominal(writer, parallelismNominal);

            PerpendicularityCharacteristicNominal perpendicularityNominal = nominal as PerpendicularityCharacteristicNominal;
            if (perpendicularityNominal != null)
                WritePerpendicularityCharacteristicNominal(writer, perpendicularityNominal);

            LineProfileCharacteristicNominal lineProfileNominal = nominal as LineProfileCharacteristicNominal;
            if (lineProfileNominal != null)
                WriteLineProfileCharacteristicNominal(writer, lineProfileNominal);

            SurfaceProfileCharacteristicNominal surfaceProfileNominal = nominal as SurfaceProfileCharacteristicNominal;
            if (surfaceProfileNominal != null)
                WriteSurfaceProfileCharacteristicNominal(writer, surfaceProfileNominal);

            CircularRunoutCharacteristicNominal circularRunoutNominal = nominal as CircularRunoutCharacteristicNominal;
            if (circularRunoutNominal != null)
                WriteCircularRunoutCharacteristicNominal(writer, circularRunoutNominal);

            TotalRunoutCharacteristicNominal totalRunoutNominal = nominal as TotalRunoutCharacteristicNominal;
            if (totalRunoutNominal != null)
                WriteTotalRunoutCharacteristicNominal(writer, totalRunoutNominal);
        }

        /// <summary>
        /// Writes the two reference children that every geometric nominal carries,
        /// CharacteristicDefinitionId and then FeatureNominalIds, passing both as they are to
        /// WriteElement.
        /// </summary>
        private void WriteGeometricCharacteristicNominalBaseType(XmlWriter writer, GeometricCharacteristicNominalBaseType nominalBase)
        {
            WriteElement(writer, "CharacteristicDefinitionId", nominalBase.CharacteristicDefinitionId);
            WriteElement(writer, "FeatureNominalIds", nominalBase.FeatureNominalIds);
        }

        /// <summary>
        /// Writes a position nominal as the element, its id attribute and the two base references,
        /// with nothing specific to this type. The id must come before the base call, since
        /// attributes cannot follow child elements.
        /// </summary>
        private void WritePositionCharacteristicNominal(XmlWriter writer,
            PositionCharacteristicNominal position)
        {
            writer.WriteStartElement("PositionCharacteristicNominal");
            writer.WriteAttributeString("id", XmlConvert.ToString(position.Id));
            WriteGeometricCharacteristicNominalBaseType(writer, position);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a concentricity nominal as the element, its id and the base references only.
        /// </summary>
        private void WriteConcentricityCharacteristicNominal(XmlWriter writer,
            ConcentricityCharacteristicNominal concentricity)
        {
            writer.WriteStartElement("ConcentricityCharacteristicNominal");
            writer.WriteAttributeString("id", XmlConvert.ToString(concentricity.Id));
            WriteGeometricCharacteristicNominalBaseType(writer, concentricity);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a symmetry nominal as the element, its id and the base references only.
        /// </summary>
        private void WriteSymmetryCharacteristicNominal(XmlWriter writer,
            SymmetryCharacteristicNominal symmetry)
        {
            writer.WriteStartElement("SymmetryCharacteristicNominal");
            writer.WriteAttributeString("id", XmlConvert.ToString(symmetry.Id));
            WriteGeometricCharacteristicNominalBaseType(writer, symmetry);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a circularity nominal as the element, its id and the base references only.
        /// </summary>
        private void WriteCircularityCharacteristicNominal(XmlWriter writer, CircularityCharacteristicNominal circularity)
        {
            writer.WriteStartElement("CircularityCharacteristicNominal");
            writer.WriteAttributeString("id", XmlConvert.ToString(circularity.Id));
            WriteGeometricCharacteristicNominalBaseType(writer, circularity);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a cylindricity nominal as the element, its id and the base references only.
        /// </summary>
        private void WriteCylindricityCharacteristicNominal(XmlWriter writer, CylindricityCharacteristicNominal cylindricity)
        {
            writer.WriteStartElement("CylindricityCharacteristicNominal");
            writer.WriteAttributeString("id", XmlConvert.ToString(cylindricity.Id));
            WriteGeometricCharacteristicNominalBaseType(writer, cylindricity);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a flatness nominal as the element, its id and the base references only; no
        /// unit-area data appears on the nominal.
        /// </summary>
        private void WriteFlatnessCharacteristicNominal(XmlWriter writer, FlatnessCharacteristicNominal flatness)
        {
            writer.WriteStartElement("FlatnessCharacteristicNominal");
            writer.WriteAttributeString("id", XmlConvert.ToString(flatness.Id));
            WriteGeometricCharacteristicNominalBaseType(writer, flatness);
            writer.WriteEndElement();
        }
        /// <summary>
        /// Writes a straightness nominal as the element, its id and the base references only.
        /// </summary>
        private void WriteStraightnessCharacteristicNominal(XmlWriter writer, StraightnessCharacteristicNominal straightness)
        {
            writer.WriteStartElement("StraightnessCharacteristicNominal");
            writer.WriteAttributeString("id", XmlConvert.ToString(straightness.Id));
            WriteGeometricCharacteristicNominalBaseType(writer, straightness);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes an angularity nominal as the element, its id and the base references only.
        /// </summary>
        private void WriteAngularityCharacteristicNominal(XmlWriter writer,
            AngularityCharacteristicNominal angularity)
        {
            writer.WriteStartElement("AngularityCharacteristicNominal");
            writer.WriteAttributeString("id", XmlConvert.ToString(angularity.Id));
            WriteGeometricCharacteristicNominalBaseType(writer, angularity);
            writer.WriteEndElement();
        }
        /// <summary>
        /// Writes a parallelism nominal as the element, its id and the base references only.
        /// </summary>
        private void WriteParallelismCharacteristicNominal(XmlWriter writer,
            ParallelismCharacteristicNominal parallelism)
        {
            writer.WriteStartElement("ParallelismCharacteristicNominal");
            writer.WriteAttributeString("id", XmlConvert.ToString(parallelism.Id));
            WriteGeometricCharacteristicNominalBaseType(writer, parallelism);
            writer.WriteEndElement();
        }
    }
}
