/*
 * Converts geometric tolerances from the annotation model into QIF characteristic definition and
 * nominal records, and builds the PMI display record for a datum feature symbol.
 * CreateCharacteristic picks a builder from the feature control frame's symbol. Each builder adds
 * a definition to geometricCharacteristicDefinitions, resolves the toleranced feature through
 * CreateFeature, then adds a nominal that references both and returns the nominal's id.
 * CreateFeature caches each feature's definition/nominal pair in featureSet, so a feature used by
 * several frames is written once. The datum reference frame id passed to the builders comes from
 * CreateDatumReferenceFrame, which reads datums already held in datumFeatureSet; fonts are shared
 * through the fonts list and displays go into PMIDisplaySet.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.QIF
{
    public partial class QIFWriter
    {
        /// <summary>
        /// Builds a cone feature as a definition/nominal pair and caches it in featureSet under the
        /// source feature. It returns the nominal's id, which is the id characteristics refer to.
        /// </summary>
        int CreateConeFeature(IConicalSurfaceFeature conicalSurfaceFeature)
        {
            ICone cone = null;
            // The geometry read here supplies the radius, half angle and axis used below.
            conicalSurfaceFeature.TryGetGeometry(out cone);
            // The first nominal face sets the material side: a reversed face gives INTERNAL, any
            // other gives EXTERNAL.
            InternalExternal attribute = conicalSurfaceFeature.NominalFaces.GetFirstMember().IsReversed ? InternalExternal.INTERNAL : InternalExternal.EXTERNAL;
            // The size is stored as a diameter, so a radius of 5 is written as 10. The definition
            // takes its id before the nominal does.
            ConeFeatureDefinition coneDefinition = new ConeFeatureDefinition(GetNextId(), attribute, 2.0 * cone.Radius, cone.HalfAngle);
            // The ids returned for this feature's PMI references are attached to the nominal.
            var aspectQifIds = GetPMIReferenceIDs(conicalSurfaceFeature);
            // The nominal refers back to its definition by id and places the cone with the axis
            // origin and direction.
            ConeFeatureNominal coneNominal = new ConeFeatureNominal(conicalSurfaceFeature.Parent, GetNextId(), coneDefinition.Id, aspectQifIds, cone.Axis.Origin, cone.Axis.Direction);
            // This entry is what CreateFeature's cache check finds when the same feature is
            // requested again.
            featureSet.Add(conicalSurfaceFeature, new Pair<FeatureDefinitionBaseType, FeatureNominalBaseType>(coneDefinition, coneNominal));
            return coneNominal.Id;
        }

        /// <summary>
        /// Resolves a feature to the id of its QIF nominal, creating it on first use. The type
        /// tests run in the order shown, so a feature that matches several interfaces is built by
        /// the first matching branch.
        /// </summary>
        int CreateFeature(IFeature feature)
        {
            // On a cache hit, the pair's Second is the nominal, and its id is returned without
            // creating anything.
            if (featureSet.TryGetValue(feature, out var id))
            {
                return id.Second.Id;
            }
            else if (feature is IPlanarSurfaceFeature pSurf)
            {
                return CreatePlaneFeature(pSurf);
            }
            else if (feature is ICylindricalSurfaceFeature cSurf)
            {
                return CreateCylinderFeature(cSurf);
            }
            else if (feature is ISphericalSurfaceFeature sphereSurf)
            {
                return CreateSphereFeature(sphereSurf);
            }
            else if (feature is IWidthFeature widthSurf)
            {
                return CreateWidthFeature(widthSurf);
            }
            else if (feature is IConicalSurfaceFeature cone)
            {
                return CreateConeFeature(cone);
            }
            // No branch matched, so nothing is added to featureSet. Callers place this value in
            // the nominal's feature list unchanged.
            return -1;
        }

        /// <summary>
        /// Maps the annotation model's material condition to the QIF enum. Any value outside the
        /// three listed cases stays NONE.
        /// </summary>
        MaterialModifier ConvertMaterialConditionModifier(MaterialConditionModifier modifier)
        {
            MaterialModifier returnModifier = MaterialModifier.NONE;
            switch (modifier)
            {
                case MaterialConditionModifier.None:
                    returnModifier = MaterialModifier.NONE;
                    break;
                case MaterialConditionModifier.LeastMaterial:
                    returnModifier = MaterialModifier.LEAST;
                    break;
                case MaterialConditionModifier.MaximumMaterial:
                    returnModifier = MaterialModifier.MAXIMUM;
                    break;
            }

            return returnModifier;
        }

        /// <summary>
        /// Gathers the primary, secondary and tertiary datums of a datum system into a QIF datum
        /// reference frame and returns its id. It returns -1 when all three slots are empty, and in
        /// that case nothing is stored and no id is consumed.
        /// </summary>
        int CreateDatumReferenceFrame(IPart parentPart, IDatumSystem datumSystem)
        {
            IList<DatumWithPrecedence> datums = new List<DatumWithPrecedence>();
            DatumReferenceFrame datumReferenceFrame;
            // Walk.InParallel pairs each slot with a precedence by position. First is the slot's
            // collection and Second is the matching Precedence value.
            foreach (var data in Walk.InParallel(CollectionHelper.Create(datumSystem.Primary, datumSystem.Secondary, datumSystem.Tertiary),
                CollectionHelper.Create(Precedence.PRIMARY, Precedence.SECONDARY, Precedence.TERTIARY)))
            {
                // Empty slots are skipped and leave no gap. With datum A as primary, nothing as
                // secondary and datum C as tertiary, the frame gets two entries: A with PRIMARY
                // and C with TERTIARY.
                if (!data.First.IsEmpty)
                {
                    // Only the first member of a slot is used. Its datum feature is looked up in
                    // datumFeatureSet, so datum features must already be written before a frame
                    // that uses them is built.
                    datumFeatureSet.TryGetValue(data.First.GetFirstMember().DatumFeature, out var datum);
                    // The same first member is read as IDatumFeatureWithModifier to get its
                    // material modifier.
                    var modifier = ConvertMaterialConditionModifier((data.First.GetFirstMember() as IDatumFeatureWithModifier).Modifier);
                    // Each reference points at the datum's nominal component and keeps the slot's
                    // precedence.
                    var datumReference = new DatumWithPrecedence(new DatumType(datum.Id, modifier, ReferencedComponent.NOMINAL), data.Second);
                    datums.Add(datumReference);
                }
            }
            if (datums.Count == 0)
                return -1;
            // The id is taken only after at least one datum has been found.
            datumReferenceFrame = new DatumReferenceFrame(parentPart, GetNextId(), datums);
            // The frame is registered against the datum system it was built from.
            datumReferenceFrameSet.Add(datumSystem, datumReferenceFrame);
            return datumReferenceFrame.Id;
        }

        /// <summary>
        /// Builds a position characteristic that can hold up to three composite segments, each
        /// taken from one tolerance zone framework of the frame.
        /// </summary>
        int CreatePositionCharacteristic(IPart parentPart, IFeatureControlFrame fcf, int datumReferenceFrameId)
        {
            // The zone shape is fixed to non-diametrical, whatever the frame contains.
            PositionZoneShape zoneShape = PositionZoneShape.NonDiametricalZone;
            // The projected zone height is passed only when the frame flags a projected tolerance
            // zone; otherwise it is null.
            double? projectedToleranceZoneHeight = fcf.ToleranceValue.ProjectedToleranceZone ? fcf.ToleranceValue.MinimumProjectedToleranceZoneHeight : null;
            CompositeSegmentPositionDefinition segment1 = null, segment2 = null, segment3 = null;

            // Each framework fills the first empty segment slot. The loop breaks after the third,
            // so any later frameworks are ignored. With two frameworks, segment1 and segment2 are
            // set and segment3 stays null.
            for (int i = 0; i < fcf.FeatureRelatingToleranceZoneFrameworksCount; ++i)
            {
                PositionZoneShape tempZoneShape = PositionZoneShape.NonDiametricalZone;
                // This gates the projected height per framework, applying the same rule as the
                // frame-level value above.
                double? tempProjectedToleranceZoneHeight = fcf[i].ToleranceValue.ProjectedToleranceZone ? fcf[i].ToleranceValue.MinimumProjectedToleranceZoneHeight : null;
                // Each segment takes its own tolerance value and modifier, while all segments
                // share the frame's datum reference frame id.
                CompositeSegmentPositionDefinition compositeSegment = new CompositeSegmentPositionDefinition(fcf[i].ToleranceValue.Value, datumReferenceFrameId,
                    ConvertMaterialConditionModifier(fcf[i].ToleranceValue.Modifier), tempZoneShape, tempProjectedToleranceZoneHeight);
                if (segment1 == null)
                    segment1 = compositeSegment;
                else if (segment2 == null)
                    segment2 = compositeSegment;
                else if (segment3 == null)
                {
                    segment3 = compositeSegment;
                    break;
                }
            }

            // The definition's id is taken only after the segments are built, because segments
            // carry no id of their own. The frame's top-level value, flags and modifier go on the
            // definition itself.
            PositionCharacteristicDefinition positionCharacteristicDefinition = new PositionCharacteristicDefinition(GetNextId(), fcf.ToleranceValue.Value, fcf.ToleranceValue.FreeState, fcf.ToleranceValue.MedianFeature, fcf.ToleranceValue.StatisticalTolerance, datumReferenceFrameId, ConvertMaterialConditionModifier(fcf.ToleranceValue.Modifier), zoneShape, projectedToleranceZoneHeight, segment1, segment2, segment3);
            geometricCharacteristicDefinitions.Add(positionCharacteristicDefinition);
            // The definition is stored before the feature is resolved, so its id is taken before
            // any ids CreateFeature takes for a new feature, and the nominal's id is taken after
            // both.
            var featureId = CreateFeature(fcf.Feature);
            // The nominal lists exactly one feature id, the one CreateFeature returned.
            PositionCharacteristicNominal positionCharacteristicNominal = new PositionCharacteristicNominal(parentPart, GetNextId(), positionCharacteristicDefinition.Id, ListHelper.Create(featureId));
            geometricCharacteristicNominals.Add(positionCharacteristicNominal);
            return positionCharacteristicNominal.Id;
        }

        /// <summary>
        /// Follows the same definition, feature and nominal sequence as position, but without a
        /// material modifier or composite segments, and with a fixed non-diametrical zone.
        /// </summary>
        int CreateConcentricityCharacteristic(IPart parentPart, IFeatureControlFrame fcf, int datumReferenceFrameId)
        {
            ConcentricityZoneShape zoneShape = ConcentricityZoneShape.NonDiametricalZone;
            ConcentricityCharacteristicDefinition concentricityCharacteristicDefinition = new ConcentricityCharacteristicDefinition(GetNextId(), fcf.ToleranceValue.Value, fcf.ToleranceValue.FreeState, fcf.ToleranceValue.MedianFeature, fcf.ToleranceValue.StatisticalTolerance, datumReferenceFrameId, zoneShape);
            geometricCharacteristicDefinitions.Add(concentricityCharacteristicDefinition);
            var featureId = CreateFeature(fcf.Feature);
            ConcentricityCharacteristicNominal concentricityCharacteristicNominal = new ConcentricityCharacteristicNominal(parentPart, GetNextId(), concentricityCharacteristicDefinition.Id, ListHelper.Create(featureId));
            geometricCharacteristicNominals.Add(concentricityCharacteristicNominal);
            return concentricityCharacteristicNominal.Id;
        }

        /// <summary>
        /// Symmetry allows at most two composite segments. The loop breaks as soon as the second is
        /// set, so any frameworks after it are ignored.
        /// </summary>
        int CreateSymmetryCharacteristic(IPart parentPart, IFeatureControlFrame fcf, int datumReferenceFrameId)
        {
            // Both segments take their own framework's tolerance value and the shared datum
            // reference frame id.
            CompositeSegmentSymmetryDefinition segment1 = null, segment2 = null;
            for (int i = 0; i < fcf.FeatureRelatingToleranceZoneFrameworksCount; ++i)
            {
                if (segment1 == null)
                    segment1 = new CompositeSegmentSymmetryDefinition(fcf[i].ToleranceValue.Value, datumReferenceFrameId);
                else if (segment2 == null)
                {
                    segment2 = new CompositeSegmentSymmetryDefinition(fcf[i].ToleranceValue.Value, datumReferenceFrameId);
                    break;
                }
            }

            SymmetryCharacteristicDefinition symmetryCharacteristicDefinition = new SymmetryCharacteristicDefinition(GetNextId(), fcf.ToleranceValue.Value, fcf.ToleranceValue.FreeState, fcf.ToleranceValue.MedianFeature, fcf.ToleranceValue.StatisticalTolerance, datumReferenceFrameId, segment1, segment2);
            geometricCharacteristicDefinitions.Add(symmetryCharacteristicDefinition);
            var featureId = CreateFeature(fcf.Feature);
            SymmetryCharacteristicNominal symmetryCharacteristicNominal = new SymmetryCharacteristicNominal(parentPart, GetNextId(), symmetryCharacteristicDefinition.Id, ListHelper.Create(featureId));
            geometricCharacteristicNominals.Add(symmetryCharacteristicNominal);
            return symmetryCharacteristicNominal.Id;
        }

        /// <summary>
        /// Circularity, cylindricity, flatness and straightness take no datum reference frame id.
        /// In these constructors the tolerance value comes after the statistical flag, not before
        /// the flags as in the datum-related builders.
        /// </summary>
        int CreateCircularityCharacteristic(IPart parentPart, IFeatureControlFrame fcf)
        {
            CircularityCharacteristicDefinition circularityCharacteristicDefinition = new CircularityCharacteristicDefinition(GetNextId(), fcf.ToleranceValue.FreeState, fcf.ToleranceValue.MedianFeature, fcf.ToleranceValue.StatisticalTolerance, fcf.ToleranceValue.Value);
            geometricCharacteristicDefinitions.Add(circularityCharacteristicDefinition);
            var featureId = CreateFeature(fcf.Feature);
            CircularityCharacteristicNominal circularityCharacteristicNominal = new CircularityCharacteristicNominal(parentPart, GetNextId(), circularityCharacteristicDefinition.Id, ListHelper.Create(featureId));
            geometricCharacteristicNominals.Add(circularityCharacteristicNominal);
            return circularityCharacteristicNominal.Id;
        }

        /// <summary>
        /// Follows the same form-tolerance layout as circularity; only the definition and nominal
        /// types differ.
        /// </summary>
        int CreateCylindricityCharacteristic(IPart parentPart, IFeatureControlFrame fcf)
        {
            CylindricityCharacteristicDefinition cylindricityCharacteristicDefinition = new CylindricityCharacteristicDefinition(GetNextId(), fcf.ToleranceValue.FreeState, fcf.ToleranceValue.MedianFeature, fcf.ToleranceValue.StatisticalTolerance, fcf.ToleranceValue.Value);
            geometricCharacteristicDefinitions.Add(cylindricityCharacteristicDefinition);
            var featureId = CreateFeature(fcf.Feature);
            CylindricityCharacteristicNominal cylindricityCharacteristicNominal = new CylindricityCharacteristicNominal(parentPart, GetNextId(), cylindricityCharacteristicDefinition.Id, ListHelper.Create(featureId));
            geometricCharacteristicNominals.Add(cylindricityCharacteristicNominal);
            return cylindricityCharacteristicNominal.Id;
        }

        /// <summary>
        /// Flatness additionally passes CircularUnitArea and UnitValue from the frame's tolerance
        /// value.
        /// </summary>
        int CreateFlatnessCharacteristic(IPart parentPart, IFeatureControlFrame fcf)
        {
            FlatnessCharacteristicDefinition flatnessCharacteristicDefinition = new FlatnessCharacteristicDefinition(GetNextId(), fcf.ToleranceValue.FreeState, fcf.ToleranceValue.MedianFeature, fcf.ToleranceValue.StatisticalTolerance, fcf.ToleranceValue.Value, fcf.ToleranceValue.CircularUnitArea, fcf.ToleranceValue.UnitValue);
            geometricCharacteristicDefinitions.Add(flatnessCharacteristicDefinition);
            var featureId = CreateFeature(fcf.Feature);
            FlatnessCharacteristicNominal flatnessCharacteristicNominal = new FlatnessCharacteristicNominal(parentPart, GetNextId(), flatnessCharacteristicDefinition.Id, ListHelper.Create(featureId));
            geometricCharacteristicNominals.Add(flatnessCharacteristicNominal);
            return flatnessCharacteristicNominal.Id;
        }

        int CreateStraightnessCharacteristic(IPart parentPart, IFeatureControlFrame fcf)
        {
            // Straightness uses a fixed non-diametrical zone. Unlike the other form builders, it
            // also carries the unit value and the converted material modifier.
            StraightnessZoneShape zoneShape = StraightnessZoneShape.NonDiametricalZone;
            StraightnessCharacteristicDefinition straightnessCharacteristicDefinition = new StraightnessCharacteristicDefinition(GetNextId(), fcf.ToleranceValue.FreeState, fcf.ToleranceValue.MedianFeature, fcf.ToleranceValue.StatisticalTolerance, zoneShape, fcf.ToleranceValue.Value, fcf.ToleranceValue.UnitValue, ConvertMaterialConditionModifier(fcf.ToleranceValue.Modifier));
            geometricCharacteristicDefinitions.Add(straightnessCharacteristicDefinition);
            var featureId = CreateFeature(fcf.Feature);
            StraightnessCharacteristicNominal straightnessCharacteristicNominal = new StraightnessCharacteristicNominal(parentPart, GetNextId(), straightnessCharacteristicDefinition.Id, ListHelper.Create(featureId));
            geometricCharacteristicNominals.Add(straightnessCharacteristicNominal);
            return straightnessCharacteristicNominal.Id;
        }

        /// <summary>
        /// Angularity, parallelism and perpendicularity use a fixed planar zone. They pass
        /// TangentPlane and MinimumProjectedToleranceZoneHeight directly, without the
        /// ProjectedToleranceZone check used by the position builder.
        /// </summary>
        int CreateAngularityCharacteristic(IPart parentPart, IFeatureControlFrame fcf, int datumReferenceFrameId)
        {
            OrientationZoneShape zoneShape = OrientationZoneShape.PlanarZone;
            AngularityCharacteristicDefinition angularCharacteristicDefinition = new AngularityCharacteristicDefinition(GetNextId(), fcf.ToleranceValue.Value, fcf.ToleranceValue.FreeState, fcf.ToleranceValue.MedianFeature, fcf.ToleranceValue.StatisticalTolerance, datumReferenceFrameId, ConvertMaterialConditionModifier(fcf.ToleranceValue.Modifier), zoneShape, fcf.ToleranceValue.TangentPlane, fcf.ToleranceValue.MinimumProjectedToleranceZoneHeight);
            geometricCharacteristicDefinitions.Add(angularCharacteristicDefinition);
            var featureId = CreateFeature(fcf.Feature);
            AngularityCharacteristicNominal angularCharacteristicNominal = new AngularityCharacteristicNominal(parentPart, GetNextId(), angularCharacteristicDefinition.Id, ListHelper.Create(featureId));
            geometricCharacteristicNominals.Add(angularCharacteristicNominal);
            return angularCharacteristicNominal.Id;
        }

        /// <summary>
        /// Uses the same argument layout as angularity; only the definition and nominal types
        /// differ.
        /// </summary>
        int CreateParallelismCharacteristic(IPart parentPart, IFeatureControlFrame fcf, int datumReferenceFrameId)
        {
            OrientationZoneShape zoneShape = OrientationZoneShape.PlanarZone;
            ParallelismCharacteristicDefinition parallelismCharacteristicDefinition = new ParallelismCharacteristicDefinition(GetNextId(), fcf.ToleranceValue.Value, fcf.ToleranceValue.FreeState, fcf.ToleranceValue.MedianFeature, fcf.ToleranceValue.StatisticalTolerance, datumReferenceFrameId, ConvertMaterialConditionModifier(fcf.ToleranceValue.Modifier), zoneShape, fcf.ToleranceValue.TangentPlane, fcf.ToleranceValue.MinimumProjectedToleranceZoneHeight);
            geometricCharacteristicDefinitions.Add(parallelismCharacteristicDefinition);
            var featureId = CreateFeature(fcf.Feature);
            ParallelismCharacteristicNominal parallelismCharacteristicNominal = new ParallelismCharacteristicNominal(parentPart, GetNextId(), parallelismCharacteristicDefinition.Id, ListHelper.Create(featureId));
            geometricCharacteristicNominals.Add(parallelismCharacteristicNominal);
            return parallelismCharacteristicNominal.Id;
        }

        int CreatePerpendicularityCharacteristic(IPart parentPart, IFeatureControlFrame fcf, int datumReferenceFrameId)
        {
            OrientationZoneShape zoneShape = OrientationZoneShape.PlanarZone;
            // Converts the modifier into a local first; the definition is otherwise built the same
            // way as angularity.
            MaterialModifier materialCondition = ConvertMaterialConditionModifier(fcf.ToleranceValue.Modifier);
            PerpendicularityCharacteristicDefinition perpendicularityCharacteristicDefinition = new PerpendicularityCharacteristicDefinition(GetNextId(), fcf.ToleranceValue.Value, fcf.ToleranceValue.FreeState, fcf.ToleranceValue.MedianFeature, fcf.ToleranceValue.StatisticalTolerance, datumReferenceFrameId, materialCondition, zoneShape, fcf.ToleranceValue.TangentPlane, fcf.ToleranceValue.MinimumProjectedToleranceZoneHeight);
            geometricCharacteristicDefinitions.Add(perpendicularityCharacteristicDefinition);
            var featureId = CreateFeature(fcf.Feature);
            PerpendicularityCharacteristicNominal perpendicularityCharacteristicNominal = new PerpendicularityCharacteristicNominal(parentPart, GetNextId(), perpendicularityCharacteristicDefinition.Id, ListHelper.Create(featureId));
            geometricCharacteristicNominals.Add(perpendicularityCharacteristicNominal);
            return perpendicularityCharacteristicNominal.Id;
        }

        /// <summary>
        /// Builds a line profile characteristic with an extent, up to three composite segments, and
        /// an extrusion direction stored on the nominal.
        /// </summary>
        int CreateLineProfileCharacteristic(IPart parentPart, IFeatureControlFrame fcf, int datumReferenceFrameId)
        {
            // AllOver takes priority when both flags are set. When neither is set, the extent
            // stays UNDEFINED.
            ExtentEnumType allAroundOrAllOver = ExtentEnumType.UNDEFINED;
            if (fcf.AllOver)
                allAroundOrAllOver = ExtentEnumType.ALLOVER;
            else if (fcf.AllAround)
                allAroundOrAllOver = ExtentEnumType.ALLAROUND;

            CompositeSegmentProfileDefinition segment1 = null, segment2 = null, segment3 = null;
            // Fills the three slots the same way as position: each framework's tolerance value
            // goes into the first empty slot, and the loop stops after the third.
            for (int i = 0; i < fcf.FeatureRelatingToleranceZoneFrameworksCount; ++i)
            {
                if (segment1 == null)
                    segment1 = new CompositeSegmentProfileDefinition(fcf[i].ToleranceValue.Value, datumReferenceFrameId);
                else if (segment2 == null)
                    segment2 = new CompositeSegmentProfileDefinition(fcf[i].ToleranceValue.Value, datumReferenceFrameId);
                else if (segment3 == null)
                {
                    segment3 = new CompositeSegmentProfileDefinition(fcf[i].ToleranceValue.Value, datumReferenceFrameId);
                    break;
                }
            }

            // Profile definitions also take UnequallyDisposedProfileValue and the extent computed
            // above.
            LineProfileCharacteristicDefinition lineProfileCharacteristicDefinition = new LineProfileCharacteristicDefinition(GetNextId(), fcf.ToleranceValue.Value, fcf.ToleranceValue.FreeState, fcf.ToleranceValue.MedianFeature, fcf.ToleranceValue.StatisticalTolerance, fcf.ToleranceValue.UnequallyDisposedProfileValue, datumReferenceFrameId, allAroundOrAllOver, segment1, segment2, segment3);
            geometricCharacteristicDefinitions.Add(lineProfileCharacteristicDefinition);
            // The feature is resolved before the extrusion direction is worked out, so the
            // feature's ids are taken before the nominal's id.
            var featureId = CreateFeature(fcf.Feature);

            // The extrusion direction defaults to the X axis. It is replaced only for a planar
            // feature whose plane geometry can be read, which gives that plane's unit direction.
            // Any other feature, or a planar one whose geometry cannot be read, keeps (1, 0, 0).
            Vector extrusionDirection = new Vector(1.0, 0.0, 0.0);
            if (fcf.Feature is IPlanarSurfaceFeature)
            {
                IPlane plane = null;
                if ((fcf.Feature as IPlanarSurfaceFeature).TryGetGeometry(out plane))
                    extrusionDirection = plane.Direction.UnitVector;
            }

            LineProfileCharacteristicNominal lineProfileCharacteristicNominal = new LineProfileCharacteristicNominal(parentPart, GetNextId(), lineProfileCharacteristicDefinition.Id, ListHelper.Create(featureId), extrusionDirection);
            geometricCharacteristicNominals.Add(lineProfileCharacteristicNominal);
            return lineProfileCharacteristicNominal.Id;
        }

        /// <summary>
        /// Surface profile repeats the line profile logic for the extent and up to three segments,
        /// but its nominal carries no extrusion direction.
        /// </summary>
        int CreateSurfaceProfileCharacteristic(IPart parentPart, IFeatureControlFrame fcf, int datumReferenceFrameId)
        {
            ExtentEnumType allAroundOrAllOver = ExtentEnumType.UNDEFINED;
            if (fcf.AllOver)
                allAroundOrAllOver = ExtentEnumType.ALLOVER;
            else if (fcf.AllAround)
                allAroundOrAllOver = ExtentEnumType.ALLAROUND;

            CompositeSegmentProfileDefinition segment1 = null, segment2 = null, segment3 = null;
            for (int i = 0; i < fcf.FeatureRelatingToleranceZoneFrameworksCount; ++i)
            {
                if (segment1 == null)
                    segment1 = new CompositeSegmentProfileDefinition(fcf[i].ToleranceValue.Value, datumReferenceFrameId);
                else if (segment2 == null)
                    segment2 = new CompositeSegmentProfileDefinition(fcf[i].ToleranceValue.Value, datumReferenceFrameId);
                else if (segment3 == null)
                {
                    segment3 = new CompositeSegmentProfileDefinition(fcf[i].ToleranceValue.Value, datumReferenceFrameId);
                    break;
                }
            }

            SurfaceProfileCharacteristicDefinition surfaceProfileCharacteristicDefinition = new SurfaceProfileCharacteristicDefinition(GetNextId(), fcf.ToleranceValue.Value, fcf.ToleranceValue.FreeState, fcf.ToleranceValue.MedianFeature, fcf.ToleranceValue.StatisticalTolerance, fcf.ToleranceValue.UnequallyDisposedProfileValue, datumReferenceFrameId, allAroundOrAllOver, segment1, segment2, segment3);
            geometricCharacteristicDefinitions.Add(surfaceProfileCharacteristicDefinition);
            var featureId = CreateFeature(fcf.Feature);
            SurfaceProfileCharacteristicNominal surfaceProfileCharacteristicNominal = new SurfaceProfileCharacteristicNominal(parentPart, GetNextId(), surfaceProfileCharacteristicDefinition.Id, ListHelper.Create(featureId));
            geometricCharacteristicNominals.Add(surfaceProfileCharacteristicNominal);
            return surfaceProfileCharacteristicNominal.Id;
        }

        /// <summary>
        /// Runout definitions take only the tolerance value, the three flags and the datum
        /// reference frame id: no modifier, zone shape or segments.
        /// </summary>
        int CreateCircularRunoutCharacteristic(IPart parentPart, IFeatureControlFrame fcf, int datumReferenceFrameId)
        {
            CircularRunoutCharacteristicDefinition circularRunoutCharacteristicDefinition = new CircularRunoutCharacteristicDefinition(GetNextId(), fcf.ToleranceValue.Value, fcf.ToleranceValue.FreeState, fcf.ToleranceValue.MedianFeature, fcf.ToleranceValue.StatisticalTolerance, datumReferenceFrameId);
            geometricCharacteristicDefinitions.Add(circularRunoutCharacteristicDefinition);
            var featureId = CreateFeature(fcf.Feature);
            CircularRunoutCharacteristicNominal circularRunoutCharacteristicNominal = new CircularRunoutCharacteristicNominal(parentPart, GetNextId(), circularRunoutCharacteristicDefinition.Id, ListHelper.Create(featureId));
            geometricCharacteristicNominals.Add(circularRunoutCharacteristicNominal);
            return circularRunoutCharacteristicNominal.Id;

        }

        /// <summary>
        /// Total runout follows the same layout as circular runout, with its own definition and
        /// nominal types.
        /// </summary>
        int CreateTotalRunoutCharacteristic(IPart parentPart, IFeatureControlFrame fcf, int datumReferenceFrameId)
        {
            TotalRunoutCharacteristicDefinition totalRunoutCharacteristicDefinition = new TotalRunoutCharacteristicDefinition(GetNextId(), fcf.ToleranceValue.Value, fcf.ToleranceValue.FreeState, fcf.ToleranceValue.MedianFeature, fcf.ToleranceValue.StatisticalTolerance, datumReferenceFrameId);
            geometricCharacteristicDefinitions.Add(totalRunoutCharacteristicDefinition);
            var featureId = CreateFeature(fcf.Feature);
            TotalRunoutCharacteristicNominal totalRunoutCharacteristicNominal = new TotalRunoutCharacteristicNominal(parentPart, GetNextId(), totalRunoutCharacteristicDefinition.Id, ListHelper.Create(featureId));
            geometricCharacteristicNominals.Add(totalRunoutCharacteristicNominal);
            return totalRunoutCharacteristicNominal.Id;
        }

        /// <summary>
        /// Dispatches on the frame's symbol to the matching builder. The form symbols ignore
        /// datumReferenceFrameId.
        /// </summary>
        int CreateCharacteristic(IPart parentPart, IFeatureControlFrame fcf, int datumReferenceFrameId)
        {
            // A symbol not listed in the switch leaves this at -1, which means no characteristic
            // was written.
            int characteristicId = -1;

            switch (fcf.GeometricCharacteristicSymbol)
            {
                case GeometricCharacteristicSymbol.CIRCULARITY:
                    characteristicId = CreateCircularityCharacteristic(parentPart, fcf);
                    break;
                case GeometricCharacteristicSymbol.CYLINDRICITY:
                    characteristicId = CreateCylindricityCharacteristic(parentPart, fcf);
                    break;
                case GeometricCharacteristicSymbol.FLATNESS:
                    characteristicId = CreateFlatnessCharacteristic(parentPart, fcf);
                    break;
                case GeometricCharacteristicSymbol.STRAIGHTNESS:
                    characteristicId = CreateStraightnessCharacteristic(parentPart, fcf);
                    break;
                case GeometricCharacteristicSymbol.CONCENTRICITY:
                    characteristicId = CreateConcentricityCharacteristic(parentPart, fcf, datumReferenceFrameId);
                    break;
                case GeometricCharacteristicSymbol.POSITION:
                    characteristicId = CreatePositionCharacteristic(parentPart, fcf, datumReferenceFrameId);
                    break;
                case GeometricCharacteristicSymbol.SYMMETRY:
                    characteristicId = CreateSymmetryCharacteristic(parentPart, fcf, datumReferenceFrameId);
                    break;
                case GeometricCharacteristicSymbol.ANGULARITY:
                    characteristicId = CreateAngularityCharacteristic(parentPart, fcf, datumReferenceFrameId);
                    break;
                case GeometricCharacteristicSymbol.PARALLELISM:
                    characteristicId = CreateParallelismCharacteristic(parentPart, fcf, datumReferenceFrameId);
                    break;
                case GeometricCharacteristicSymbol.PERPENDICULARITY:
                    characteristicId = CreatePerpendicularityCharacteristic(parentPart, fcf, datumReferenceFrameId);
                    break;
                case GeometricCharacteristicSymbol.PROFILE_OF_A_LINE:
                    characteristicId = CreateLineProfileCharacteristic(parentPart, fcf, datumReferenceFrameId);
                    break;
                case GeometricCharacteristicSymbol.PROFILE_OF_A_SURFACE:
                    characteristicId = CreateSurfaceProfileCharacteristic(parentPart, fcf, datumReferenceFrameId);
                    break;
                case GeometricCharacteristicSymbol.CIRCULAR_RUNOUT:
                    characteristicId = CreateCircularRunoutCharacteristic(parentPart, fcf, datumReferenceFrameId);
                    break;
                case GeometricCharacteristicSymbol.TOTAL_RUNOUT:
                    characteristicId = CreateTotalRunoutCharacteristic(parentPart, fcf, datumReferenceFrameId);
                    break;
            }

            return characteristicId;
        }

        /// <summary>
		/// Create Font element for PMI display.
		/// </summary>
		/// <param name="fontProperties">Font to be created</param>
		/// <returns>The id of the font element</returns>
		private int CreateFont(IFontProperties fontProperties)
        {
            // When the font has no size of its own, the default paragraph text size is used
            // instead. The conversion below treats both sources in the same unit.
            var fontSizeInPoints = fontProperties.FontSize.HasValue ?
                fontProperties.FontSize.Value : TextParagraphProperties.DefaultParagraphProperties.TextProperties.FontSize;
            // Worked example: 0.0035 × 39.37 ≈ 0.1378, and 0.1378 × 72 ≈ 9.92. The int cast below
            // then truncates this to 9.
            fontSizeInPoints = fontSizeInPoints * 39.370_078_740_157_48 * 72.0; // convert to inches and then to points
            // The new font's index is the current list count, so it equals the font's position if
            // it gets appended.
            var newFont = new Font(fonts.Count, fontProperties.FontName, (int)fontSizeInPoints,
                fontProperties.Bold, fontProperties.Italic, fontProperties.Underline);
            // Searches the existing fonts for an equal one. On a match, the existing index is
            // returned and the new object is discarded, so repeated labels share one font entry.
            foreach (var f in fonts)
            {
                if (newFont.IsSameAs(f))
                    return f.Index;
            }
            fonts.Add(newFont);
            return newFont.Index;
        }

        /// <summary>
        /// Builds the display for a datum feature symbol and adds it to PMIDisplaySet, linked to
        /// referenceId. It contains any dimension parts, then the label text, a filled-triangle
        /// leader and a rectangular frame.
        /// </summary>
        private void CreatePMIDisplay(IDatumFeatureSymbol dfSymbol, int referenceId, IPlane annPlane)
        {
            // matrix that transforms to plane coordinate system
            var transformMatrix = Matrix.CreateTransformToFrame(annPlane.Origin, annPlane.DirX, annPlane.DirY);
            // These lists are shared with CreatePMIDisplayOfDimension, which appends to them
            // first, so dimension texts and leaders come before the label's own entries.
            IList<Leader> leaders = new List<Leader>();
            // Stays null when the symbol has no dimension presentation.
            WitnessLines witnessLines = null;
            // texts in PMI display contains dimensions (if any) and GD&T string
            IList<Text> texts = new List<Text>();

            // first create dimensions (including witness lines, if any)
            if (dfSymbol.DimensionPresentation != null)
            {
                // The dimension step may also set witnessLines through the out parameter; it is
                // passed straight to the display.
                CreatePMIDisplayOfDimension(dfSymbol.DimensionPresentation, annPlane, leaders, texts, out witnessLines);
            }

            // take font properties of the whole label text
            int fontId = CreateFont(dfSymbol.Label.WholeTextIFontProperties);
            // The label height is used for the display as a whole.
            var height = dfSymbol.Label.Height;

            var annText = new Text(dfSymbol.Label.SimpleString, transformMatrix.Inverse * dfSymbol.Frame.Origin);
            texts.Add(annText);

            // The leader head size is the distance between the first and last triangle fan
            // vertices.
            double triangleLength = Point3D.GetDistanceOfTwoPoints(dfSymbol.Presentation.TriangleFanVertices.GetFirstMember(), dfSymbol.Presentation.TriangleFanVertices.GetLastMember());

            var endPoint = transformMatrix.Inverse * dfSymbol.Presentation.Leader.EndPoint;
            var framePoint = transformMatrix.Inverse * dfSymbol.Presentation.Leader.FramePoint;
            // The leader runs from its end point to the frame point, both in plane coordinates,
            // with a filled triangle head of the length measured above.
            Leader leader = new Leader(endPoint, framePoint, LeaderHeadForm.TRIANGLE_FILLED, triangleLength);
            leaders.Add(leader);

            // The frame width is measured along the bottom edge and the height along the left
            // edge, both on the untransformed corners. Only the bottom-left corner itself is
            // transformed.
            double lengthOfFrame = Point3D.GetDistanceOfTwoPoints(dfSymbol.Presentation.LeftBottomFrameCorner, dfSymbol.Presentation.RightBottomFrameCorner);
            double heightOfFrame = Point3D.GetDistanceOfTwoPoints(dfSymbol.Presentation.LeftBottomFrameCorner, dfSymbol.Presentation.LeftTopFrameCorner);
            FrameRectangular rectangularFrame = new FrameRectangular(transformMatrix.Inverse * dfSymbol.Presentation.LeftBottomFrameCorner, lengthOfFrame, heightOfFrame);
            // A single rectangular frame is passed in a one-element list.
            PMIDisplay pmiDisplay = new PMIDisplay(annPlane, texts, height, fontId, leaders, ListHelper.Create<FrameType>(rectangularFrame), witnessLines, referenceId);
            PMIDisplaySet.Add(pmiDisplay);
        }
    }
}
