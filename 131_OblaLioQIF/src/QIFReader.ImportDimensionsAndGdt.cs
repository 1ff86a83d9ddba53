/*
 * Converts QIF dimensional and geometric characteristics, looked up by nominal id in dictionaries
 * the reader fills elsewhere, into OblaLio PMI dimension and GD&T annotations. ImportDimension
 * resolves a nominal to its definition, collects the attached entity ids, copies the dimension
 * line geometry from the display, and then fills in tolerance and nominal value according to the
 * concrete QIF types. ImportGDT follows the same lookup and entity steps, copies the leaders, and
 * then hands the definition to the characteristic-specific importer that matches its type. Those
 * importers write into feature control frame 0, and also frame 1 for composite tolerances, and
 * resolve datum labels through the datum reference frame and datum definition dictionaries.
 */
using OblaLio.Pmi;
using OblaLio.Geometry;
using System.Collections.Generic;
using System.Xml;
using Point3D = OblaLio.Geometry.Point3D;
using DimensionType = OblaLio.Pmi.DimensionType;
using OblaLio.Collections;

namespace OblaLio.QIF
{
    /// <summary>
    /// Imports QIF files containing PMI data into a OblaLio part.
    /// </summary>
    public partial class QIFReader
    {
        /// <summary>
        /// Fills the given dimension in place and returns nothing; any failed lookup ends the
        /// method early, so the caller must judge success from the dimension's own state, such as
        /// IsValid. Work is done in four ordered stages: entity ids, type and geometry, tolerance,
        /// and nominal value.
        /// </summary>
        private void ImportDimension(int nominalId, PMIDisplay pmiDisplay, PmiAnnotationDimension dimension)
        {
            DimensionalCharacteristicNominalBaseType dimNominal = null;
            // A nominal id with no entry leaves the dimension completely untouched.
            if (!this.dimNominalDict.TryGetValue(nominalId, out dimNominal))
            {
                return;
            }

            DimensionalCharacteristicDefinitionBaseType dimDefinition = null;
            // The nominal only refers to its definition by id, so the definition is looked up in a
            // second dictionary; a dangling reference also returns before anything is written.
            if (!this.dimDefinitionDict.TryGetValue(dimNominal.CharacteristicDefinitionId, out dimDefinition))
            {
                return;
            }

            #region 1. Geting the attached QIF entity IDs
            // Entity ids come from two sources and are appended in order: first those reached
            // through each feature nominal via featureNominal2EntityIds, then the nominal's own
            // internal entity ids. For example, feature nominal 5 mapped to [11, 12] plus internal
            // ids [20] gives 11, 12, 20. Feature nominals without a mapping are skipped, and
            // duplicates are kept.
            IList<int> entityIds = new List<int>();
            if (dimNominal.FeatureNominalIds != null && !dimNominal.FeatureNominalIds.IsEmpty())
            {
                foreach (int featureNominalId in dimNominal.FeatureNominalIds)
                {
                    IList<int> _entityIds = null;
                    if (this.featureNominal2EntityIds.TryGetValue(featureNominalId, out _entityIds))
                    {
                        entityIds.AddRange(_entityIds);
                    }
                }
            }

            // Internal entity ids are read after the feature-derived ids, so they always come last
            // in EntitiesIds.
            if (dimNominal.EntityInternalIds != null && !dimNominal.EntityInternalIds.IsEmpty())
            {
                entityIds.AddRange(dimNominal.EntityInternalIds);
            }

            foreach (int entityId in entityIds)
            {
                // Each integer id is written with XmlConvert, which uses invariant culture, and
                // then wrapped by PmiImporter's attribute markup before being stored as a string.
                string entityIdStr = PmiImporter.PmiAttributeValueMarkup(XmlConvert.ToString(entityId));
                dimension.EntitiesIds.Add(entityIdStr);
            }
            #endregion

            #region 2. Checking the Dimension type and position info
            // The type is derived from the nominal alone. An unknown type stops the import here,
            // after the entity ids have already been added but before any geometry, tolerance or
            // value is set.
            DimensionType dimType = GetDimensionType(dimNominal);
            if (dimType == DimensionType.DtUnknown)
            {
                return;
            }

            // get the positioning info: dimension line start and end, etc
            OblaLio.Geometry.Point3D extLine1Point;
            OblaLio.Geometry.Point3D extLine2Point; 
            OblaLio.Geometry.Point3D intersectPoint; 
            OblaLio.Geometry.Point3D dimLineStart; 
            OblaLio.Geometry.Point3D dimLineEnd; 
            OblaLio.Geometry.Point3D dimLineArc;

            // The position helper fills all six points from the display for the chosen type; if it
            // reports failure, the dimension keeps its entity ids but no geometry.
            if (!GetDimensionPositionInfo(pmiDisplay, dimType, out extLine1Point, out extLine2Point, out intersectPoint, out dimLineStart, out dimLineEnd, out dimLineArc))
            {
                return;
            }

            // Each point is copied component by component into a new three-element array, so the
            // dimension holds its own arrays, separate from the Point3D values.
            double[] dimLocation_ExtLine1 = new double[3] { extLine1Point[0], extLine1Point[1], extLine1Point[2] };
            double[] dimLocation_ExtLine2 = new double[3] { extLine2Point[0], extLine2Point[1], extLine2Point[2] };
            double[] intersectPointArr = new double[3] { intersectPoint[0], intersectPoint[1], intersectPoint[2] };
            double[] dimLocation_DimLine_Start = new double[3] { dimLineStart[0], dimLineStart[1], dimLineStart[2] };
            double[] dimLocation_DimLine_End = new double[3] { dimLineEnd[0], dimLineEnd[1], dimLineEnd[2] };
            double[] dimLocation_DimLine_Arc = new double[3] { dimLineArc[0], dimLineArc[1], dimLineArc[2] };

            dimension.FirstExtensionLinePoint = dimLocation_ExtLine1;
            dimension.SecondExtensionLinePoint = dimLocation_ExtLine2;
            dimension.CenterPointOfExtensionLines = intersectPointArr;
            // Arrow symbols, arrow placement, main type and unit are fixed values here rather than
            // read from the QIF data.
            dimension.StartSymbol = ArrowSymbol.Both;
            dimension.EndSymbol = ArrowSymbol.Both;
            dimension.DimensionLineStart = dimLocation_DimLine_Start;
            dimension.DimensionLineEnd = dimLocation_DimLine_End;
            dimension.AngleDimensionCenter = dimLocation_DimLine_Arc;
            dimension.IsArrowsOutside = false;
            dimension.DimensionType = dimType;
            dimension.DimensionMainType = DimensionMainType.Standard2;
            dimension.DimensionUnit = DimensionUnit.Default;
            #endregion

            #region  3. Importing Tolerance info
            // Tolerance is read only from linear or angular definitions. For any other definition
            // type, HasTolerance and DimensionToleranceType are not touched by this method.
            LinearCharacteristicDefinitionBaseType linearDimDef = dimDefinition as LinearCharacteristicDefinitionBaseType;
            if (linearDimDef != null)
            {
                // A present tolerance becomes a plus/minus tolerance holding both the string and
                // numeric forms of its max and min values, for example max 0.1 and min -0.05 give
                // "0.1" and "-0.05". Both MaxValue and MinValue are read through .Value once a
                // tolerance exists.
                dimension.HasTolerance = linearDimDef.Tolerance != null;
                if (dimension.HasTolerance)
                {
                    dimension.ToleranceUpperStr = XmlConvert.ToString(linearDimDef.Tolerance.MaxValue.Value);
                    dimension.ToleranceLowerStr = XmlConvert.ToString(linearDimDef.Tolerance.MinValue.Value);
                    dimension.ToleranceHi = linearDimDef.Tolerance.MaxValue.Value;
                    dimension.ToleranceLow = linearDimDef.Tolerance.MinValue.Value;
                    dimension.DimensionToleranceType = DimensionToleranceType.PlusMinus;
                }
                else
                {
                    dimension.DimensionToleranceType = DimensionToleranceType.None;
                }
            }

            // Same handling as the linear branch, applied to angular definitions; the two checks
            // are independent if statements, not an if/else chain.
            AngularCharacteristicDefinitionBaseType angularDimDef = dimDefinition as AngularCharacteristicDefinitionBaseType;
            if (angularDimDef != null)
            {
                dimension.HasTolerance = angularDimDef.Tolerance != null;
                if (dimension.HasTolerance)
                {
                    dimension.ToleranceUpperStr = XmlConvert.ToString(angularDimDef.Tolerance.MaxValue.Value);
                    dimension.ToleranceLowerStr = XmlConvert.ToString(angularDimDef.Tolerance.MinValue.Value);
                    dimension.ToleranceHi = angularDimDef.Tolerance.MaxValue.Value;
                    dimension.ToleranceLow = angularDimDef.Tolerance.MinValue.Value;
                    dimension.DimensionToleranceType = DimensionToleranceType.PlusMinus;
                }
                else
                {
                    dimension.DimensionToleranceType = DimensionToleranceType.None;
                }
            }
            #endregion

            #region 4. Importing the nominal values
            // Each block pairs a concrete nominal type with its matching definition type. Only a
            // matching pair copies TargetValue into Value and marks the dimension valid, so a
            // nominal whose definition is of a different kind leaves IsValid unset by this method.
            CurveLengthCharacteristicNominal curveLengthNominal = dimNominal as CurveLengthCharacteristicNominal;
            CurveLengthCharacteristicDefinition curveLengthDef = dimDefinition as CurveLengthCharacteristicDefinition;
            if (curveLengthNominal != null && curveLengthDef != null)
            {
                dimension.Value = curveLengthNominal.TargetValue.Value;
                dimension.IsValid = true;
            }

            DiameterCharacteristicNominal dmeterNominal = dimNominal as DiameterCharacteristicNominal;
            DiameterCharacteristicDefinition dmeterDef = dimDefinition as DiameterCharacteristicDefinition;
            if (dmeterNominal != null && dmeterDef != null)
            {
                dimension.Value = dmeterNominal.TargetValue.Value;
                dimension.IsValid = true;
            }

            DistanceBetweenCharacteristicNominal distanceBetweenNominal = dimNominal as DistanceBetweenCharacteristicNominal;
            DistanceBetweenCharacteristicDefinition distanceBetweenDef = dimDefinition as DistanceBetweenCharacteristicDefinition;
            if (distanceBetweenNominal != null && distanceBetweenDef != null)
            {
                dimension.Value = distanceBetweenNominal.TargetValue.Value;
                dimension.IsValid = true;
            }

            DistanceFromCharacteristicNominal distanceFromNominal = dimNominal as DistanceFromCharacteristicNominal;
            DistanceFromCharacteristicDefinition distanceFromDef = dimDefinition as DistanceFromCharacteristicDefinition;
            if (distanceFromNominal != null && distanceFromDef != null)
            {
                dimension.Value = distanceFromNominal.TargetValue.Value;
                dimension.IsValid = true;
            }

            LengthCharacteristicNominal lengthNominal = dimNominal as LengthCharacteristicNominal;
            LengthCharacteristicDefinition lengthDef = dimDefinition as LengthCharacteristicDefinition;
            if (lengthNominal != null && lengthDef != null)
            {
                dimension.Value = lengthNominal.TargetValue.Value;
                dimension.IsValid = true;
            }

            RadiusCharacteristicNominal radiusNominal = dimNominal as RadiusCharacteristicNominal;
            RadiusCharacteristicDefinition radiusDef = dimDefinition as RadiusCharacteristicDefinition;
            if (radiusNominal != null && radiusDef != null)
            {
                dimension.Value = radiusNominal.TargetValue.Value;
                dimension.IsValid = true;
            }

            AngleCharacteristicNominal angleNominal = dimNominal as AngleCharacteristicNominal;
            AngleCharacteristicDefinition angleDef = dimDefinition as AngleCharacteristicDefinition;
            if (angleNominal != null && angleDef != null)
            {
                dimension.Value = angleNominal.TargetValue.Value;
                dimension.IsValid = true;
            }

            AngleBetweenCharacteristicNominal angleBetweenNominal = dimNominal as AngleBetweenCharacteristicNominal;
            AngleBetweenCharacteristicDefinition angleBetweenDef = dimDefinition as AngleBetweenCharacteristicDefinition;
            if (angleBetweenNominal != null && angleBetweenDef != null)
            {
                dimension.Value = angleBetweenNominal.TargetValue.Value;
                dimension.IsValid = true;
            }

            AngleFromCharacteristicNominal angleFromNominal = dimNominal as AngleFromCharacteristicNominal;
            AngleFromCharacteristicDefinition angleFromDef = dimDefinition as AngleFromCharacteristicDefinition;
            if (angleFromNominal != null && angleFromDef != null)
            {
                dimension.Value = angleFromNominal.TargetValue.Value;
                dimension.IsValid = true;
            }

            #endregion
        }

        /// <summary>
        /// Fills the given GD&amp;T annotation in place. It uses the same nominal-to-definition
        /// lookup and early returns as ImportDimension, and then dispatches on the definition's
        /// concrete type. Each characteristic importer is tried with its own type test, and IsValid
        /// is set only inside those importers, so an unrecognised definition type leaves the
        /// annotation with entity ids and leaders but not marked valid.
        /// </summary>
        private void ImportGDT(int nominalId, PMIDisplay pmiDisplay, PmiAnnotationGDT annGDT)
        {
            GeometricCharacteristicNominalBaseType gdtNominal = null;
            if (!this.gdtNominalDict.TryGetValue(nominalId, out gdtNominal))
            {
                return;
            }

            GeometricCharacteristicDefinitionBaseType gdtDefinition = null;
            if (!this.gdtDefinitionDict.TryGetValue(gdtNominal.CharacteristicDefinitionId, out gdtDefinition))
            {
                return;
            }

            #region 1. Geting the attached QIF entity IDs
            // Entity ids come only from the feature nominals here; the nominal's internal entity
            // ids are not read by this method.
            IList<int> entityIds = new List<int>();
            if (gdtNominal.FeatureNominalIds != null && !gdtNominal.FeatureNominalIds.IsEmpty())
            {
                foreach (int featureNominalId in gdtNominal.FeatureNominalIds)
                {
                    IList<int> _entityIds = null;
                    if (this.featureNominal2EntityIds.TryGetValue(featureNominalId, out _entityIds))
                    {
                        entityIds.AddRange(_entityIds);
                    }
                }
            }

            foreach (int entityId in entityIds)
            {
                string entityIdStr = PmiImporter.PmiAttributeValueMarkup(XmlConvert.ToString(entityId));
                annGDT.EntitiesIds.Add(entityIdStr);
            }
            #endregion

            #region 2. Setting up leaders
            // Each display leader becomes a two-point PmiLeader, with the end point added before
            // the start point, so point order in PmiLeader runs from end to start.
            foreach (Leader lt in pmiDisplay.Leaders)
            {
                PmiLeader pmiLeader = new PmiLeader();
                pmiLeader.Add(new double[] { lt.EndPoint.X, lt.EndPoint.Y, lt.EndPoint.Z });
                pmiLeader.Add(new double[] { lt.StartPoint.X, lt.StartPoint.Y, lt.StartPoint.Z });
                annGDT.Leaders.Add(pmiLeader);
            }
            #endregion

            // The type tests run in sequence without else; the definition is passed to whichever
            // importer matches its runtime type.
            PositionCharacteristicDefinition positionGDTDef = gdtDefinition as PositionCharacteristicDefinition;
            if (positionGDTDef != null)
            {
                ImportPositionCharacteristic(positionGDTDef, annGDT);
            }

            ConcentricityCharacteristicDefinition concentricityGDTDef = gdtDefinition as ConcentricityCharacteristicDefinition;
            if (concentricityGDTDef != null)
            {
                ImportConcentricityCharacteristic(concentricityGDTDef, annGDT);
            }

            SymmetryCharacteristicDefinition symmetryGDTDef = gdtDefinition as SymmetryCharacteristicDefinition;
            if (symmetryGDTDef != null)
            {
                ImportSymmetryCharacteristic(symmetryGDTDef, annGDT);
            }

            CircularRunoutCharacteristicDefinition circularRunoutGDTDef = gdtDefinition as CircularRunoutCharacteristicDefinition;
            if (circularRunoutGDTDef != null)
            {
                ImportCircularRunoutCharacteristic(circularRunoutGDTDef, annGDT);
            }

            TotalRunoutCharacteristicDefinition totalRunoutGDTDef = gdtDefinition as TotalRunoutCharacteristicDefinition;
            if (totalRunoutGDTDef != null)
            {
                ImportTotalRunoutCharacteristic(totalRunoutGDTDef, annGDT);
            }

            LineProfileCharacteristicDefinition lineProfileGDTDef = gdtDefinition as LineProfileCharacteristicDefinition;
            if (lineProfileGDTDef != null)
            {
                ImportLineProfileCharacteristic(lineProfileGDTDef, annGDT);
            }

            SurfaceProfileCharacteristicDefinition surfaceProfileGDTDef = gdtDefinition as SurfaceProfileCharacteristicDefinition;
            if (surfaceProfileGDTDef != null)
            {
                ImportSurfaceProfileCharacteristic(surfaceProfileGDTDef, annGDT);
            }

            AngularityCharacteristicDefinition angularityGDTDef = gdtDefinition as AngularityCharacteristicDefinition;
            if (angularityGDTDef != null)
            {
                ImportAngularityCharacteristic(angularityGDTDef, annGDT);
            }

            ParallelismCharacteristicDefinition parallelismGDTDef = gdtDefinition as ParallelismCharacteristicDefinition;
            if (parallelismGDTDef != null)
            {
                ImportParallelismCharacteristic(parallelismGDTDef, annGDT);
            }

            PerpendicularityCharacteristicDefinition perpendicularityGDTDef = gdtDefinition as PerpendicularityCharacteristicDefinition;
            if (perpendicularityGDTDef != null)
            {
                ImportPerpendicularityCharacteristic(perpendicularityGDTDef, annGDT);
            }

            CircularityCharacteristicDefinition circularityGDTDef = gdtDefinition as CircularityCharacteristicDefinition;
            if (circularityGDTDef != null)
            {
                ImportCircularityCharacteristic(circularityGDTDef, annGDT);
            }

            CylindricityCharacteristicDefinition cylindricityGDTDef = gdtDefinition as CylindricityCharacteristicDefinition;
            if (cylindricityGDTDef != null)
            {
                ImportCylindricityCharacteristic(cylindricityGDTDef, annGDT);
            }

            FlatnessCharacteristicDefinition flatnessGDTDef = gdtDefinition as FlatnessCharacteristicDefinition;
            if (flatnessGDTDef != null)
            {
                ImportFlatnessCharacteristic(flatnessGDTDef, annGDT);
            }

            StraightnessCharacteristicDefinition straightnessGDTDef = gdtDefinition as StraightnessCharacteristicDefinition;
            if (straightnessGDTDef != null)
            {
                ImportStraightnessCharacteristic(straightnessGDTDef, annGDT);
            }
        }

        /// <summary>
        /// Maps a QIF material modifier onto the PMI tolerance modifier; NONE and any value not
        /// listed in the switch both yield NoModifier.
        /// </summary>
        private ToleranceModifier ConvertMaterialModifier(MaterialModifier materialModifier)
        {
            // This initial value is the result for any enum value without a case below.
            ToleranceModifier mdfr = ToleranceModifier.NoModifier;

            switch (materialModifier)
            {
                case MaterialModifier.NONE:
                    mdfr = ToleranceModifier.NoModifier;
                    break;

                case MaterialModifier.LEAST:
                    mdfr = ToleranceModifier.LeastMaterial;
                    break;

                case MaterialModifier.MAXIMUM:
                    mdfr = ToleranceModifier.MaximumMaterial;
                    break;

                case MaterialModifier.REGARDLESS:
                    mdfr = ToleranceModifier.RegardlessOfFeatureSize;
                    break;
            }

            return mdfr;
        }
        /// <summary>
        /// Writes a position tolerance into feature control frame 0, and into frame 1 when a second
        /// composite segment exists. It indexes FeatureControlFrames, MaterialCondition, FreeState
        /// and TangentPlane directly, so annGDT must already provide slot 0, and slot 1 for
        /// composite input.
        /// </summary>
        private void ImportPositionCharacteristic(PositionCharacteristicDefinition definition, PmiAnnotationGDT annGDT)
        {
            // The tolerance text is built by appending modifier tags in a fixed order: projected
            // zone, free state, statistical. For example, tolerance 0.05, projected zone 10 and
            // free state true give "0.05{P}10{F}".
            annGDT.FeatureControlFrames[0].Tolerance1 = XmlConvert.ToString(definition.ToleranceValue);
            if (definition.ProjectedToleranceZoneValue.HasValue)
            {
                // The projected zone length is both appended to the text here and stored
                // numerically in ProjectedToleranceLength further down.
                annGDT.FeatureControlFrames[0].Tolerance1 += "{P}" + XmlConvert.ToString(definition.ProjectedToleranceZoneValue.Value);
            }

            if (definition.FreeState.HasValue)
            {
                if (definition.FreeState.Value)
                {
                    annGDT.FeatureControlFrames[0].Tolerance1 += "{F}";
                }
            }

            if (definition.StatisticalCharacteristic.HasValue)
            {
                if (definition.StatisticalCharacteristic.Value)
                {
                    annGDT.FeatureControlFrames[0].Tolerance1 += "{ST}";
                }
            }

            // Only a diametrical zone sets the diameter modifier; any other zone shape leaves
            // DiameterModifier as it was.
            annGDT.FeatureControlFrames[0].ToleranceType = ToleranceType.Position;
            if (definition.ZoneShape == PositionZoneShape.DiametricalZone)
            {
                annGDT.FeatureControlFrames[0].DiameterModifier = ToleranceValueType.Diameter;
            }

            // Datum references are added in the order the reference frame lists them. A missing
            // reference frame adds none, and a datum whose definition id is not found is skipped
            // without an error.
            DatumReferenceFrame datumReferenceFrame = null;
            if (this.datumReferenceFrameDict.TryGetValue(definition.DatumReferenceFrameId, out datumReferenceFrame))
            {
                foreach (DatumWithPrecedence dp in datumReferenceFrame.Datums)
                {
                    DatumDefinition datumDef = null;
                    if (this.datumDefinitionDict.TryGetValue(dp.SimpleDatum.DatumDefinitionId, out datumDef))
                    {
                        DatumReference dr = new DatumReference(datumDef.DatumLabel);
                        annGDT.FeatureControlFrames[0].DatumReferenceList.Add(dr);
                    }
                }
            }

            // Position is the only characteristic here that converts the material condition from
            // the QIF data; the other importers in this file set NoModifier directly.
            annGDT.MaterialCondition[0] = ConvertMaterialModifier(definition.MaterialCondition);

            // FreeState is set both as a "{F}" text tag and as this modifier; a missing or false
            // value counts as not free.
            if (definition.FreeState.HasValue && definition.FreeState.Value)
            {
                annGDT.FreeState[0] = ToleranceModifier.Free;
            }
            else
            {
                annGDT.FreeState[0] = ToleranceModifier.NotFree;
            }

            // Tangent plane is always cleared to None for frame 0.
            annGDT.TangentPlane[0] = ToleranceModifier.None;
            if (definition.ProjectedToleranceZoneValue.HasValue)
            {
                annGDT.ProjectedToleranceLength = definition.ProjectedToleranceZoneValue.Value;
            }

            #region Composite position tolerancing
            // A second composite segment fills frame 1 with its own tolerance value, datums and
            // material condition and marks the annotation composite. Only the plain tolerance
            // value is written for this segment, without any modifier tags.
            if (definition.SecondCompositeSegmentPositionDefinition != null)
            {
                annGDT.FeatureControlFrames[1].Tolerance1 = XmlConvert.ToString(definition.SecondCompositeSegmentPositionDefinition.ToleranceValue);
                annGDT.FeatureControlFrames[1].ToleranceType = ToleranceType.Position;
                annGDT.IsComposite = true;

                DatumReferenceFrame datumReferenceFrame2 = null;
                if (this.datumReferenceFrameDict.TryGetValue(definition.SecondCompositeSegmentPositionDefinition.DatumReferenceFrameId, out datumReferenceFrame2))
                {
                    foreach (DatumWithPrecedence dp in datumReferenceFrame2.Datums)
                    {
                        DatumDefinition datumDef = null;
                        if (this.datumDefinitionDict.TryGetValue(dp.SimpleDatum.DatumDefinitionId, out datumDef))
                        {
                            DatumReference dr = new DatumReference(datumDef.DatumLabel);
                            annGDT.FeatureControlFrames[1].DatumReferenceList.Add(dr);
                        }
                    }
                }

                // The second segment's material condition is converted separately from the first,
                // so the two frames may differ.
                annGDT.MaterialCondition[1] = ConvertMaterialModifier(definition.SecondCompositeSegmentPositionDefinition.MaterialCondition);

                // Free state and tangent plane for frame 1 are fixed values rather than read from
                // the segment.
                annGDT.FreeState[1] = ToleranceModifier.NotFree;
                annGDT.TangentPlane[1] = ToleranceModifier.None;
            }
            #endregion

            // Setting IsValid last means it is reached only when the earlier writes completed
            // without throwing.
            annGDT.IsValid = true;
        }

        /// <summary>
        /// Writes a concentricity tolerance into frame 0. The tolerance text gets the same "{F}"
        /// and "{ST}" tags as position, but has no projected zone, and a diametrical zone sets the
        /// diameter modifier.
        /// </summary>
        private void ImportConcentricityCharacteristic(ConcentricityCharacteristicDefinition definition, PmiAnnotationGDT annGDT)
        {
            annGDT.FeatureControlFrames[0].Tolerance1 = XmlConvert.ToString(definition.ToleranceValue);
            if (definition.FreeState.HasValue)
            {
                if (definition.FreeState.Value)
                {
                    annGDT.FeatureControlFrames[0].Tolerance1 += "{F}";
                }
            }

            if (definition.StatisticalCharacteristic.HasValue)
            {
                if (definition.StatisticalCharacteristic.Value)
                {
                    annGDT.FeatureControlFrames[0].Tolerance1 += "{ST}";
                }
            }

            annGDT.FeatureControlFrames[0].ToleranceType = ToleranceType.Concentricity;
            if (definition.ZoneShape == ConcentricityZoneShape.DiametricalZone)
            {
                annGDT.FeatureControlFrames[0].DiameterModifier = ToleranceValueType.Diameter;
            }

            DatumReferenceFrame datumReferenceFrame = null;
            if (this.datumReferenceFrameDict.TryGetValue(definition.DatumReferenceFrameId, out datumReferenceFrame))
            {
                foreach (DatumWithPrecedence dp in datumReferenceFrame.Datums)
                {
                    DatumDefinition datumDef = null;
                    if (this.datumDefinitionDict.TryGetValue(dp.SimpleDatum.DatumDefinitionId, out datumDef))
                    {
                        DatumReference dr = new DatumReference(datumDef.DatumLabel);
                        annGDT.FeatureControlFrames[0].DatumReferenceList.Add(dr);
                    }
                }
            }

            // Concentricity takes no material condition from the definition; NoModifier is written
            // regardless of input.
            annGDT.MaterialCondition[0] = ToleranceModifier.NoModifier;

            if (definition.FreeState.HasValue && definition.FreeState.Value)
            {
                annGDT.FreeState[0] = ToleranceModifier.Free;
            }
            else
            {
                annGDT.FreeState[0] = ToleranceModifier.NotFree;
            }

            annGDT.TangentPlane[0] = ToleranceModifier.None;

            annGDT.IsValid = true;
        }

        /// <summary>
        /// Writes a symmetry tolerance into frame 0, using the same tag, datum and free-state steps
        /// as concentricity but with no zone shape handling. A second composite symmetry segment
        /// also fills frame 1, so annGDT must already provide that slot in that case.
        /// </summary>
        private void ImportSymmetryCharacteristic(SymmetryCharacteristicDefinition definition, PmiAnnotationGDT annGDT)
        {
            annGDT.FeatureControlFrames[0].Tolerance1 = XmlConvert.ToString(definition.ToleranceValue);
            if (definition.FreeState.HasValue)
            {
                if (definition.FreeState.Value)
                {
                    annGDT.FeatureControlFrames[0].Tolerance1 += "{F}";
                }
            }

            if (definition.StatisticalCharacteristic.HasValue)
            {
                if (definition.StatisticalCharacteristic.Value)
                {
                    annGDT.FeatureControlFrames[0].Tolerance1 += "{ST}";
                }
            }

            // Symmetry sets no diameter modifier, so DiameterModifier keeps whatever value the
            // annotation already had.
            annGDT.FeatureControlFrames[0].ToleranceType = ToleranceType.Symmetry;

            DatumReferenceFrame datumReferenceFrame = null;
            if (this.datumReferenceFrameDict.TryGetValue(definition.DatumReferenceFrameId, out datumReferenceFrame))
            {
                foreach (DatumWithPrecedence dp in datumReferenceFrame.Datums)
                {
                    DatumDefinition datumDef = null;
                    if (this.datumDefinitionDict.TryGetValue(dp.SimpleDatum.DatumDefinitionId, out datumDef))
                    {
                        DatumReference dr = new DatumReference(datumDef.DatumLabel);
                        annGDT.FeatureControlFrames[0].DatumReferenceList.Add(dr);
                    }
                }
            }

            annGDT.MaterialCondition[0] = ToleranceModifier.NoModifier;

            if (definition.FreeState.HasValue && definition.FreeState.Value)
            {
                annGDT.FreeState[0] = ToleranceModifier.Free;
            }
            else
            {
                annGDT.FreeState[0] = ToleranceModifier.NotFree;
            }

            annGDT.TangentPlane[0] = ToleranceModifier.None;

            #region Composite positioin tolerancing
            // The composite branch mirrors the position one. It writes the second segment's
            // tolerance value and datums into frame 1, sets IsComposite, and adds no modifier tags
            // to the frame 1 text.
            if (definition.SecondCompositeSegmentSymmetryDefinition != null)
            {
                annGDT.FeatureControlFrames[1].Tolerance1 = XmlConvert.ToString(definition.SecondCompositeSegmentSymmetryDefinition.ToleranceValue);
                annGDT.FeatureControlFrames[1].ToleranceType = ToleranceType.Symmetry;
                annGDT.IsComposite = true;

                DatumReferenceFrame datumReferenceFrame2 = null;
                if (this.datumReferenceFrameDict.TryGetValue(definition.SecondCompositeSegmentSymmetryDefinition.DatumReferenceFrameId, out datumReferenceFrame2))
                {
                    foreach (DatumWithPrecedence dp in datumReferenceFrame2.Datums)
                    {
                        DatumDefinition datumDef = null;
                        if (this.datumDefinitionDict.TryGetValue(dp.SimpleDatum.DatumDefinitionId, out datumDef))
                        {
                            DatumReference dr = new DatumReference(datumDef.DatumLabel);
                            annGDT.FeatureControlFrames[1].DatumReferenceList.Add(dr);
                        }
                    }
                }

                // Unlike position, the second symmetry segment's material condition is fixed to
                // NoModifier rather than converted.
                annGDT.MaterialCondition[1] = ToleranceModifier.NoModifier;
                annGDT.FreeState[1] = ToleranceModifier.NotFree;
                annGDT.TangentPlane[1] = ToleranceModifier.None;
            }
            #endregion

            annGDT.IsValid = true;
        }

        /// <summary>
        /// Writes a circular runout tolerance into frame 0. Text tags, datum lookup, free state and
        /// tangent plane follow the same steps as symmetry, and there is no zone-shape or composite
        /// handling.
        /// </summary>
        private void ImportCircularRunoutCharacteristic(CircularRunoutCharacteristicDefinition definition, PmiAnnotationGDT annGDT)
        {
            annGDT.FeatureControlFrames[0].Tolerance1 = XmlConvert.ToString(definition.ToleranceValue);
            if (definition.FreeState.HasValue)
            {
                if (definition.FreeState.Value)
                {
                    annGDT.FeatureControlFrames[0].Tolerance1 += "{F}";
                }
            }

            if (definition.StatisticalCharacteristic.HasValue)
            {
                if (definition.StatisticalCharacteristic.Value)
                {
                    annGDT.FeatureControlFrames[0].Tolerance1 += "{ST}";
                }
            }

            // Only the tolerance type distinguishes this method's output from the total runout
            // importer below.
            annGDT.FeatureControlFrames[0].ToleranceType = ToleranceType.CircularRunout;

            DatumReferenceFrame datumReferenceFrame = null;
            if (this.datumReferenceFrameDict.TryGetValue(definition.DatumReferenceFrameId, out datumReferenceFrame))
            {
                foreach (DatumWithPrecedence dp in datumReferenceFrame.Datums)
                {
                    DatumDefinition datumDef = null;
                    if (this.datumDefinitionDict.TryGetValue(dp.SimpleDatum.DatumDefinitionId, out datumDef))
                    {
                        DatumReference dr = new DatumReference(datumDef.DatumLabel);
                        annGDT.FeatureControlFrames[0].DatumReferenceList.Add(dr);
                    }
                }
            }

            annGDT.MaterialCondition[0] = ToleranceModifier.NoModifier;

            if (definition.FreeState.HasValue && definition.FreeState.Value)
            {
                annGDT.FreeState[0] = ToleranceModifier.Free;
            }
            else
            {
                annGDT.FreeState[0] = ToleranceModifier.NotFree;
            }

            annGDT.TangentPlane[0] = ToleranceModifier.None;

            annGDT.IsValid = true;
        }

        /// <summary>
        /// Writes a total runout tolerance into frame 0 using the same steps as circular runout,
        /// with a different tolerance type.
        /// </summary>
        private void ImportTotalRunoutCharacteristic(TotalRunoutCharacteristicDefinition definition, PmiAnnotationGDT annGDT)
        {
            annGDT.FeatureControlFrames[0].Tolerance1 = XmlConvert.ToString(definition.ToleranceValue);
            if (definition.FreeState.HasValue)
            {
                if (definition.FreeState.Value)
                {
                    annGDT.FeatureControlFrames[0].Tolerance1 += "{F}";
                }
            }

            if (definition.StatisticalCharacteristic.HasValue)
            {
                if (definition.StatisticalCharacteristic.Value)
                {
                    annGDT.FeatureControlFrames[0].Tolerance1 += "{ST}";
                }
            }

            // Total runout uses frame 0 only; frame 1 and IsComposite are left as they were.
            annGDT.FeatureControlFrames[0].ToleranceType = ToleranceType.TotalRunout;

            DatumReferenceFrame datumReferenceFrame = null;
            if (this.datumReferenceFrameDict.TryGetValue(definition.DatumReferenceFrameId, out datumReferenceFrame))
            {
                foreach (DatumWithPrecedence dp in datumReferenceFrame.Datums)
                {
                    DatumDefinition datumDef = null;
                    if (this.datumDefinitionDict.TryGetValue(dp.SimpleDatum.DatumDefinitionId, out datumDef))
                    {
                        DatumReference dr = new DatumReference(datumDef.DatumLabel);
                        annGDT.FeatureControlFrames[0].DatumReferenceList.Add(dr);
                    }
                }
            }

            annGDT.MaterialCondition[0] = ToleranceModifier.NoModifier;

            if (definition.FreeState.HasValue && definition.FreeState.Value)
            {
                annGDT.FreeState[0] = ToleranceModifier.Free;
            }
            else
            {
                annGDT.FreeState[0] = ToleranceModifier.NotFree;
            }

            annGDT.TangentPlane[0] = ToleranceModifier.None;

            // The annotation is marked valid once frame 0 has been written.
            annGDT.IsValid = true;
        }
    }
}
