/*
 * Describes geometric tolerance characteristic definitions as plain data holders. A common
 * abstract base keeps an id and three nullable flags, and the location, runout, profile,
 * orientation and form families add tolerance values, datum reference frame ids, zone shapes and
 * material modifiers. Composite segment classes hold the extra rows of position, symmetry and
 * profile definitions and sit outside that hierarchy, with no id or flags. Each constructor passes
 * the shared arguments up to its base and then stores its own, without validation; only some
 * properties have setters, so many values are fixed once built.
 */
namespace OblaLio.QIF
{
    /// <summary>
    /// Root of every characteristic definition in this file. Only the id can be changed after
    /// construction; the three flags have no setters.
    /// </summary>
    internal abstract class GeometricCharacteristicDefinitionBaseType
    {
        #region Fields
        int id;
        /// <summary>
        /// Each flag is a nullable bool, so it may be true, false or unset, and code reading it
        /// must handle null as a third state rather than treat it as false.
        /// </summary>
        bool? freeState;
        bool? medianFeature;
        bool? statisticalCharacteristic;
        #endregion

        #region Constructors

        public GeometricCharacteristicDefinitionBaseType(
            int id,
            bool? freeState,
            bool? medianFeature,
            bool? statisticalCharacteristic)
        {
            this.id = id;
            this.freeState = freeState;
            this.medianFeature = medianFeature;
            this.statisticalCharacteristic = statisticalCharacteristic;
        }
        #endregion

        #region Properties

        /// <summary>
        /// The setter lets a definition be renumbered after creation; nothing here checks that the
        /// new id is unique among definitions.
        /// </summary>
        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        public bool? FreeState
        {
            get
            {
                return this.freeState;
            }
        }

        public bool? MedianFeature
        {
            get
            {
                return this.medianFeature;
            }
        }

        public bool? StatisticalCharacteristic
        {
            get
            {
                return this.statisticalCharacteristic;
            }
        }
        #endregion
    }

    /// <summary>
    /// Adds a writable tolerance value and datum reference frame id to the common base. The frame
    /// is referenced only by its integer id, so nothing in these classes confirms that a frame with
    /// that id exists.
    /// </summary>
    internal abstract class LocationCharacteristicDefinitionBaseType : GeometricCharacteristicDefinitionBaseType
    {
        #region Fields
        double toleranceValue;
        int datumReferenceFrameId;
        #endregion

        #region Constructors

        /// <summary>
        /// Forwards id and flags to the base and stores the remaining values as passed, so a zero
        /// or negative tolerance is kept unchanged. The tolerance comes second in the argument
        /// list, before the flags, an order the position, concentricity and symmetry constructors
        /// repeat.
        /// </summary>
        public LocationCharacteristicDefinitionBaseType(
            int id,
            double toleranceValue,
            bool? freeState,
            bool? medianFeature,
            bool? statisticalCharacteristic,
            int datumReferenceFrameId) : base(id, freeState, medianFeature, statisticalCharacteristic)
        {
            this.toleranceValue = toleranceValue;
            this.datumReferenceFrameId = datumReferenceFrameId;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Unlike the flags, the tolerance can be changed after construction.
        /// </summary>
        public double ToleranceValue
        {
            get
            {
                return this.toleranceValue;
            }
            set
            {
                this.toleranceValue = value;
            }
        }

        public int DatumReferenceFrameId
        {
            get
            {
                return this.datumReferenceFrameId;
            }
            set
            {
                this.datumReferenceFrameId = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Base for the further segments of a composite tolerance. It does not derive from
    /// GeometricCharacteristicDefinitionBaseType, so a segment has no id or flags of its own and is
    /// reachable only through the definition that holds it. Its tolerance and datum frame id are
    /// writable, like those of the location family.
    /// </summary>
    internal abstract class CompositeSegmentDefinitionBaseType
    {
        #region Fields
        double toleranceValue;
        int datumReferenceFrameId;
        #endregion

        #region Constructors

        public CompositeSegmentDefinitionBaseType(
            double toleranceValue,
            int datumReferenceFrameId)
        {
            this.toleranceValue = toleranceValue;
            this.datumReferenceFrameId = datumReferenceFrameId;
        }

        #endregion

        #region Properties

        public double ToleranceValue
        {
            get
            {
                return this.toleranceValue;
            }
            set
            {
                this.toleranceValue = value;
            }
        }

        public int DatumReferenceFrameId
        {
            get
            {
                return this.datumReferenceFrameId;
            }
            set
            {
                this.datumReferenceFrameId = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// A position segment repeats the material condition, zone shape and projected zone value found
    /// on PositionCharacteristicDefinition, so each segment can differ from the main definition in
    /// those values. Material condition and zone shape have setters; the projected zone value,
    /// which may be null, is fixed at construction.
    /// </summary>
    internal class CompositeSegmentPositionDefinition : CompositeSegmentDefinitionBaseType
    {
        #region Fields

        MaterialModifier materialCondition;
        PositionZoneShape zoneShape;
        double? projectedToleranceZoneValue;
        #endregion

        #region Constructors

        /// <summary>
        /// Stores the three position-specific values as passed after the base takes the tolerance
        /// and datum frame id; no value is checked or taken from the owning definition.
        /// </summary>
        public CompositeSegmentPositionDefinition(double toleranceValue, int datumReferenceFrameId,
            MaterialModifier materialCondition, PositionZoneShape zoneShape, double? projectedToleranceZoneValue)
            : base(toleranceValue, datumReferenceFrameId)
        {
            this.materialCondition = materialCondition;
            this.zoneShape = zoneShape;
            this.projectedToleranceZoneValue = projectedToleranceZoneValue;
        }

        #endregion

        #region Properties

        public MaterialModifier MaterialCondition
        {
            get
            {
                return this.materialCondition;
            }
            set
            {
                this.materialCondition = value;
            }
        }

        public PositionZoneShape ZoneShape
        {
            get
            {
                return this.zoneShape;
            }
            set
            {
                this.zoneShape = value;
            }
        }

        public double? ProjectedToleranceZoneValue
        {
            get
            {
                return this.projectedToleranceZoneValue;
            }
        }

        #endregion
    }

    /// <summary>
    /// Extends the location base with a material condition, zone shape and projected zone value,
    /// plus segment objects named second, third and fourth. The segment references are stored as
    /// passed and have no setters, so a null segment stays null for the life of the object and
    /// readers must check each one before use.
    /// </summary>
    internal class PositionCharacteristicDefinition : LocationCharacteristicDefinitionBaseType
    {
        #region Fields
        MaterialModifier materialCondition;
        PositionZoneShape zoneShape;
        double? projectedToleranceZoneValue;
        CompositeSegmentPositionDefinition secondCompositeSegmentPositionDefinition;
        CompositeSegmentPositionDefinition thirdCompositeSegmentPositionDefinition;
        CompositeSegmentPositionDefinition fourthCompositeSegmentPositionDefinition;
        #endregion

        /// <summary>
        /// Takes twelve positional arguments; the last three share one type, so swapping them still
        /// compiles but silently reorders the segments. The first six go to the location base in
        /// the same order it declares.
        /// </summary>
        public PositionCharacteristicDefinition(
            int id,
            double toleranceValue,
            bool? freeState,
            bool? medianFeature,
            bool? statisticalCharacteristic,
            int datumReferenceFrameId,
            MaterialModifier materialCondition,
            PositionZoneShape zoneShape,
            double? projectedToleranceZoneValue,
            CompositeSegmentPositionDefinition secondCompositeSegmentPositionDefinition,
            CompositeSegmentPositionDefinition thirdCompositeSegmentPositionDefinition,
            CompositeSegmentPositionDefinition fourthCompositeSegmentPositionDefinition)
            : base(id, toleranceValue, freeState, medianFeature, statisticalCharacteristic,
                  datumReferenceFrameId)
        {
            this.materialCondition = materialCondition;
            this.zoneShape = zoneShape;
            this.projectedToleranceZoneValue = projectedToleranceZoneValue;
            this.secondCompositeSegmentPositionDefinition = secondCompositeSegmentPositionDefinition;
            this.thirdCompositeSegmentPositionDefinition = thirdCompositeSegmentPositionDefinition;
            this.fourthCompositeSegmentPositionDefinition = fourthCompositeSegmentPositionDefinition;
        }

        #region Properties
        public MaterialModifier MaterialCondition
        {
            get
            {
                return this.materialCondition;
            }
            set
            {
                this.materialCondition = value;
            }
        }

        public PositionZoneShape ZoneShape
        {
            get
            {
                return this.zoneShape;
            }
            set
            {
                this.zoneShape = value;
            }
        }

        /// <summary>
        /// Nullable and read-only: a definition built without a projected zone value keeps null,
        /// and no code here can add one later.
        /// </summary>
        public double? ProjectedToleranceZoneValue
        {
            get
            {
                return this.projectedToleranceZoneValue;
            }
        }
        /// <summary>
        /// Null when no second segment was given; the third and fourth getters behave the same way,
        /// and nothing requires a third segment to come with a second.
        /// </summary>
        public CompositeSegmentPositionDefinition SecondCompositeSegmentPositionDefinition
        {
            get
            {
                return this.secondCompositeSegmentPositionDefinition;
            }
        }
        public CompositeSegmentPositionDefinition ThirdCompositeSegmentPositionDefinition
        {
            get
            {
                return this.thirdCompositeSegmentPositionDefinition;
            }
        }
        public CompositeSegmentPositionDefinition FourthCompositeSegmentPositionDefinition
        {
            get
            {
                return this.fourthCompositeSegmentPositionDefinition;
            }
        }
        #endregion
    }

    /// <summary>
    /// Adds only a zone shape, of the concentricity-specific enum, fixed at construction; unlike
    /// the position definition it has no material condition, projected zone or segments.
    /// </summary>
    internal class ConcentricityCharacteristicDefinition : LocationCharacteristicDefinitionBaseType
    {
        #region Fields
        ConcentricityZoneShape zoneShape;
        #endregion
        /// <summary>
        /// Same first six arguments as the other location definitions, then the zone shape, so the
        /// call order matches the position constructor up to that point.
        /// </summary>
        public ConcentricityCharacteristicDefinition(
            int id,
            double toleranceValue,
            bool? freeState,
            bool? medianFeature,
            bool? statisticalCharacteristic,
            int datumReferenceFrameId,
            ConcentricityZoneShape zoneShape)
            : base(id, toleranceValue, freeState, medianFeature, statisticalCharacteristic,
                  datumReferenceFrameId)
        {
            this.zoneShape = zoneShape;
        }

        #region Properties
        public ConcentricityZoneShape ZoneShape
        {
            get
            {
                return this.zoneShape;
            }
        }
        #endregion
    }

    /// <summary>
    /// A symmetry segment holds nothing beyond the tolerance value and datum frame id of the
    /// segment base.
    /// </summary>
    internal class CompositeSegmentSymmetryDefinition : CompositeSegmentDefinitionBaseType
    {
        #region Constructors

        public CompositeSegmentSymmetryDefinition(double toleranceValue, int datumReferenceFrameId)
            : base(toleranceValue, datumReferenceFrameId)
        {
        }

        #endregion
    }

    /// <summary>
    /// Allows two segment objects, named second and third, both read-only and possibly null; there
    /// is no fourth, unlike the position and profile definitions.
    /// </summary>
    internal class SymmetryCharacteristicDefinition : LocationCharacteristicDefinitionBaseType
    {
        #region Fields
        CompositeSegmentSymmetryDefinition secondCompositeSegmentSymmetryDefinition;
        CompositeSegmentSymmetryDefinition thirdCompositeSegmentSymmetryDefinition;
        #endregion

        #region Constructors

        /// <summary>
        /// The two segment arguments share one type, so swapping them compiles but reverses the
        /// segment order.
        /// </summary>
        public SymmetryCharacteristicDefinition(
            int id,
            double toleranceValue,
            bool? freeState,
            bool? medianFeature,
            bool? statisticalCharacteristic,
            int datumReferenceFrameId,
            CompositeSegmentSymmetryDefinition secondCompositeSegmentSymmetryDefinition,
            CompositeSegmentSymmetryDefinition thirdCompositeSegmentSymmetryDefinition)
            : base(id, toleranceValue, freeState, medianFeature, statisticalCharacteristic,
                  datumReferenceFrameId)
        {
            this.secondCompositeSegmentSymmetryDefinition = secondCompositeSegmentSymmetryDefinition;
            this.thirdCompositeSegmentSymmetryDefinition = thirdCompositeSegmentSymmetryDefinition;
        }
        #endregion

        #region Properties

        public CompositeSegmentSymmetryDefinition SecondCompositeSegmentSymmetryDefinition
        {
            get
            {
                return this.secondCompositeSegmentSymmetryDefinition;
            }
        }

        public CompositeSegmentSymmetryDefinition ThirdCompositeSegmentSymmetryDefinition
        {
            get
            {
                return this.thirdCompositeSegmentSymmetryDefinition;
            }
        }



        #endregion
    }

    /// <summary>
    /// Declares its own writable tolerance value and datum frame id rather than deriving from the
    /// location base, so the runout and location families match in these members only by
    /// repetition, and code handling both must address each type separately.
    /// </summary>
    internal abstract class RunoutCharacteristicDefinitionBaseType : GeometricCharacteristicDefinitionBaseType
    {
        #region Fields
        double toleranceValue;
        int datumReferenceFrameId;
        #endregion

        #region Constructors

        /// <summary>
        /// Identical in argument order to the location base constructor, so the same call shape
        /// builds either family.
        /// </summary>
        public RunoutCharacteristicDefinitionBaseType(
            int id,
            double toleranceValue,
            bool? freeState,
            bool? medianFeature,
            bool? statisticalCharacteristic,
            int datumReferenceFrameId) : base(id, freeState, medianFeature, statisticalCharacteristic)
        {
            this.toleranceValue = toleranceValue;
            this.datumReferenceFrameId = datumReferenceFrameId;
        }

        #endregion

        #region Properties

        public double ToleranceValue
        {
            get
            {
                return this.toleranceValue;
            }
            set
            {
                this.toleranceValue = value;
            }
        }

        public int DatumReferenceFrameId
        {
            get
            {
                return this.datumReferenceFrameId;
            }
            set
            {
                this.datumReferenceFrameId = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Adds no members; circular and total runout definitions hold identical data and are
    /// distinguished only by their type.
    /// </summary>
    internal class CircularRunoutCharacteristicDefinition : RunoutCharacteristicDefinitionBaseType
    {
        #region Constructors

        public CircularRunoutCharacteristicDefinition(
            int id,
            double toleranceValue,
            bool? freeState,
            bool? medianFeature,
            bool? statisticalCharacteristic,
            int datumReferenceFrameId)
            : base(id, toleranceValue, freeState, medianFeature, statisticalCharacteristic,
                  datumReferenceFrameId)
        {
        }

        #endregion
    }

    /// <summary>
    /// Same data as the circular runout definition; only the type differs.
    /// </summary>
    internal class TotalRunoutCharacteristicDefinition : RunoutCharacteristicDefinitionBaseType
    {
        #region Constructors

        public TotalRunoutCharacteristicDefinition(
            int id,
            double toleranceValue,
            bool? freeState,
            bool? medianFeature,
            bool? statisticalCharacteristic,
            int datumReferenceFrameId)
            : base(id, toleranceValue, freeState, medianFeature, statisticalCharacteristic,
                  datumReferenceFrameId)
        {
        }

        #endregion
    }

    /// <summary>
    /// A profile segment, like a symmetry segment, holds just the inherited tolerance value and
    /// datum frame id.
    /// </summary>
    internal class CompositeSegmentProfileDefinition : CompositeSegmentDefinitionBaseType
    {

        #region Constructors

        public CompositeSegmentProfileDefinition(double toleranceValue, int datumReferenceFrameId)
            : base(toleranceValue, datumReferenceFrameId)
        {
        }

        #endregion
    }

    /// <summary>
    /// The profile base itself owns the second, third and fourth segments, so every profile
    /// definition exposes those getters, including the kinds whose constructors always pass null
    /// for them. The unequally disposed zone value is nullable and read-only; the tolerance value
    /// and datum frame id have setters.
    /// </summary>
    internal abstract class ProfileCharacteristicDefinitionBaseType : GeometricCharacteristicDefinitionBaseType
    {
        #region Fields

        double toleranceValue;
        double? unequallyDisposedZone;
        CompositeSegmentProfileDefinition secondCompositeSegmentProfileDefinition;
        CompositeSegmentProfileDefinition thirdCompositeSegmentProfileDefinition;
        CompositeSegmentProfileDefinition fourthCompositeSegmentProfileDefinition;
        int datumReferenceFrameId;
        #endregion

        #region Constructors

        /// <summary>
        /// Takes the unequally disposed zone and datum frame id between the flags and the segments;
        /// each derived constructor forwards its values in exactly this order, so reordering
        /// parameters here means changing all four subclasses.
        /// </summary>
        public ProfileCharacteristicDefinitionBaseType(
            int id,
            double toleranceValue,
            bool? freeState,
            bool? medianFeature,
            bool? statisticalCharacteristic,
            double? unequallyDisposedZone,
            int datumReferenceFrameId,
            CompositeSegmentProfileDefinition secondCompositeSegmentProfileDefinition,
            CompositeSegmentProfileDefinition thirdCompositeSegmentProfileDefinition,
            CompositeSegmentProfileDefinition fourthCompositeSegmentProfileDefinition) : base(id, freeState, medianFeature, statisticalCharacteristic)
        {
            this.toleranceValue = toleranceValue;
            this.unequallyDisposedZone = unequallyDisposedZone;
            this.secondCompositeSegmentProfileDefinition = secondCompositeSegmentProfileDefinition;
            this.thirdCompositeSegmentProfileDefinition = thirdCompositeSegmentProfileDefinition;
            this.fourthCompositeSegmentProfileDefinition = fourthCompositeSegmentProfileDefinition;
            this.datumReferenceFrameId = datumReferenceFrameId;
        }

        #endregion

        #region Properties

        public double ToleranceValue
        {
            get
            {
                return this.toleranceValue;
            }
            set
            {
                this.toleranceValue = value;
            }
        }
        /// <summary>
        /// May be null, which the type keeps separate from a zero value.
        /// </summary>
        public double? UnequallyDisposedZone
        {
            get
            {
                return this.unequallyDisposedZone;
            }
        }

        public CompositeSegmentProfileDefinition SecondCompositeSegmentProfileDefinition
        {
            get
            {
                return this.secondCompositeSegmentProfileDefinition;
            }
        }

        public CompositeSegmentProfileDefinition ThirdCompositeSegmentProfileDefinition
        {
            get
            {
                return this.thirdCompositeSegmentProfileDefinition;
            }
        }

        /// <summary>
        /// Null for every point profile and non-uniform surface profile definition, since their
        /// constructors pass null here.
        /// </summary>
        public CompositeSegmentProfileDefinition FourthCompositeSegmentProfileDefinition
        {
            get
            {
                return this.fourthCompositeSegmentProfileDefinition;
            }

        }

        public int DatumReferenceFrameId
        {
            get
            {
                return this.datumReferenceFrameId;
            }
            set
            {
                this.datumReferenceFrameId = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Keeps only an extent value itself, fixed at construction; its three segment arguments go
    /// straight to the base. Extent sits after the datum frame id in the argument list, so callers
    /// must not assume the base's order.
    /// </summary>
    internal class LineProfileCharacteristicDefinition : ProfileCharacteristicDefinitionBaseType
    {
        #region Fields

        ExtentEnumType extent;
        #endregion
        #region Constructors

        public LineProfileCharacteristicDefinition(
            int id,
            double toleranceValue,
            bool? freeState,
            bool? medianFeature,
            bool? statisticalCharacteristic,
            double? unequallyDisposedZone,
            int datumReferenceFrameId,
            ExtentEnumType extent,
            CompositeSegmentProfileDefinition secondCompositeSegment,
            CompositeSegmentProfileDefinition thirdCompositeSegment,
            CompositeSegmentProfileDefinition fourthCompositeSegment
            ) : base(id, toleranceValue, freeState, medianFeature, statisticalCharacteristic, unequallyDisposedZone, datumReferenceFrameId, secondCompositeSegment, thirdCompositeSegment, fourthCompositeSegment)
        {
            this.extent = extent;
        }

        #endregion

        #region Properties
        public ExtentEnumType Extent
        {
            get
            {
                return this.extent;
            }
        }

        #endregion
    }

    /// <summary>
    /// Passes null for all three segments, so a point profile definition's segment getters always
    /// return null and no argument can change that.
    /// </summary>
    internal class PointProfileCharacteristicDefinition : ProfileCharacteristicDefinitionBaseType
    {
        #region Constructors

        public PointProfileCharacteristicDefinition(
            int id,
            double toleranceValue,
            bool? freeState,
            bool? medianFeature,
            bool? statisticalCharacteristic,
            double? unequallyDisposedZone,
            int datumReferenceFrameId
            ) : base(id, toleranceValue, freeState, medianFeature, statisticalCharacteristic, unequallyDisposedZone, datumReferenceFrameId, null, null, null)
        {
        }
        #endregion
    }

    /// <summary>
    /// Same layout as the line profile definition: an extent kept here and up to three segments
    /// forwarded to the base, any of which may be null.
    /// </summary>
    internal class SurfaceProfileCharacteristicDefinition : ProfileCharacteristicDefinitionBaseType
    {
        #region Fields

        ExtentEnumType extent;
        #endregion

        #region Constructors

        public SurfaceProfileCharacteristicDefinition(
            int id,
            double toleranceValue,
            bool? freeState,
            bool? medianFeature,
            bool? statisticalCharacteristic,
            double? unequallyDisposedZone,
            int datumReferenceFrameId,
            ExtentEnumType extent,
            CompositeSegmentProfileDefinition secondCompositeSegment,
            CompositeSegmentProfileDefinition thirdCompositeSegment,
            CompositeSegmentProfileDefinition fourthCompositeSegment
            ) : base(id, toleranceValue, freeState, medianFeature, statisticalCharacteristic, unequallyDisposedZone, datumReferenceFrameId, secondCompositeSegment, thirdCompositeSegment, fourthCompositeSegment)

        {
            this.extent = extent;
        }

        #endregion

        #region Properties
        public ExtentEnumType Extent
        {
            get
            {
                return this.extent;
            }
        }

        #endregion
    }

    /// <summary>
    /// Also passes null for all three segments, and adds a second, writable tolerance value beside
    /// the inherited one; nothing relates the two or checks which is larger.
    /// </summary>
    internal class SurfaceProfileNonUniformCharacteristicDefinition : ProfileCharacteristicDefinitionBaseType
    {
        #region Fields

        double toPointToleranceValue;
        #endregion

        #region Constructors

        public SurfaceProfileNonUniformCharacteristicDefinition(
            int id,
            double toleranceValue,
            bool? freeState,
            bool? medianFeature,
            bool? statisticalCharacteristic,
            double? unequallyDisposedZone,
            int datumReferenceFrameId,
            double toPointToleranceValue
            ) : base(id, toleranceValue, freeState, medianFeature, statisticalCharacteristic, unequallyDisposedZone, datumReferenceFrameId, null, null, null)

        {
            this.toPointToleranceValue = toPointToleranceValue;
        }

        #endregion

        #region Properties
        public double ToPointToleranceValue
        {
            get
            {
                return this.toPointToleranceValue;
            }
            set
            {
                this.toPointToleranceValue = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Holds every orientation value, since the angularity, parallelism and perpendicularity
    /// definitions add nothing. Tolerance, datum frame id, material condition and zone shape are
    /// writable; the nullable tangent plane flag and projected zone value are fixed at
    /// construction.
    /// </summary>
    internal abstract class OrientationCharacteristicDefinitionBaseType : GeometricCharacteristicDefinitionBaseType
    {
        #region Fields

        double toleranceValue;
        int datumReferenceFrameId;
        MaterialModifier materialCondition;
        OrientationZoneShape zoneShape;
        bool? tangentPlane;
        double? projectedToleranceZoneValue;
        #endregion

        #region Constructors

        /// <summary>
        /// The ten arguments are forwarded unchanged by each subclass constructor in this order, so
        /// a change to the parameter list must be repeated in all three.
        /// </summary>
        public OrientationCharacteristicDefinitionBaseType(
            int id,
            double toleranceValue,
            bool? freeState,
            bool? medianFeature,
            bool? statisticalCharacteristic,
            int datumReferenceFrameId,
            MaterialModifier materialCondition,
            OrientationZoneShape zoneShape,
            bool? tangentPlane,
            double? projectedToleranceZoneValue) : base(id, freeState, medianFeature, statisticalCharacteristic)
        {
            this.toleranceValue = toleranceValue;
            this.datumReferenceFrameId = datumReferenceFrameId;
            this.materialCondition = materialCondition;
            this.zoneShape = zoneShape;
            this.tangentPlane = tangentPlane;
            this.projectedToleranceZoneValue = projectedToleranceZoneValue;
        }

        #endregion

        #region Properties

        public double ToleranceValue
        {
            get
            {
                return this.toleranceValue;
            }
            set
            {
                this.toleranceValue = value;
            }
        }

        public int DatumReferenceFrameId
        {
            get
            {
                return this.datumReferenceFrameId;
            }
            set
            {
                this.datumReferenceFrameId = value;
            }
        }

        public MaterialModifier MaterialCondition
        {
            get
            {
                return this.materialCondition;
            }
            set
            {
                this.materialCondition = value;
            }
        }

        public OrientationZoneShape ZoneShape
        {
            get
            {
                return this.zoneShape;
            }
            set
            {
                this.zoneShape = value;
            }
        }

        public bool? TangentPlane
        {
            get
            {
                return this.tangentPlane;
            }
        }

        public double? ProjectedToleranceZoneValue
        {
            get
            {
                return this.projectedToleranceZoneValue;
            }
        }

        #endregion
    }

    /// <summary>
    /// Adds no members; it is told apart from parallelism and perpendicularity definitions only by
    /// its type.
    /// </summary>
    internal class AngularityCharacteristicDefinition : OrientationCharacteristicDefinitionBaseType
    {

        #region Constructors

        public AngularityCharacteristicDefinition(
            int id,
            double toleranceValue,
            bool? freeState,
            bool? medianFeature,
            bool? statisticalCharacteristic,
            int datumReferenceFrameId,
            MaterialModifier materialCondition,
            OrientationZoneShape zoneShape,
            bool? tangentPlane,
            double? projectedToleranceZoneValue
            ) : base(id, toleranceValue, freeState, medianFeature, statisticalCharacteristic, datumReferenceFrameId, materialCondition, zoneShape, tangentPlane, projectedToleranceZoneValue)
        {
        }

        #endregion
    }

    /// <summary>
    /// Adds no members; same data as the angularity definition, distinguished only by type.
    /// </summary>
    internal class ParallelismCharacteristicDefinition : OrientationCharacteristicDefinitionBaseType
    {
        #region Constructors

        public ParallelismCharacteristicDefinition(
            int id,
            double toleranceValue,
            bool? freeState,
            bool? medianFeature,
            bool? statisticalCharacteristic,
            int datumReferenceFrameId,
            MaterialModifier materialCondition,
            OrientationZoneShape zoneShape,
            bool? tangentPlane,
            double? projectedToleranceZoneValue
            ) : base(id, toleranceValue, freeState, medianFeature, statisticalCharacteristic, datumReferenceFrameId, materialCondition, zoneShape, tangentPlane, projectedToleranceZoneValue)
        {
        }

        #endregion
    }

    /// <summary>
    /// Adds no members; same data as the other two orientation definitions.
    /// </summary>
    internal class PerpendicularityCharacteristicDefinition : OrientationCharacteristicDefinitionBaseType
    {
        #region Constructors

        public PerpendicularityCharacteristicDefinition(
            int id,
            double toleranceValue,
            bool? freeState,
            bool? medianFeature,
            bool? statisticalCharacteristic,
            int datumReferenceFrameId,
            MaterialModifier materialCondition,
            OrientationZoneShape zoneShape,
            bool? tangentPlane,
            double? projectedToleranceZoneValue
            ) : base(id, toleranceValue, freeState, medianFeature, statisticalCharacteristic, datumReferenceFrameId, materialCondition, zoneShape, tangentPlane, projectedToleranceZoneValue)
        {
        }

        #endregion
    }

    /// <summary>
    /// Adds nothing to the common base. Each form definition declares its own tolerance value, and
    /// none of them carries a datum reference frame id.
    /// </summary>
    internal abstract class FormCharacteristicDefinitionBaseType : GeometricCharacteristicDefinitionBaseType
    {
        #region Constructors
        public FormCharacteristicDefinitionBaseType(
                int id,
                bool? freeState,
                bool? medianFeature,
                bool? statisticalCharacteristic) : base(id, freeState, medianFeature, statisticalCharacteristic)
        {

        }
        #endregion
    }

    /// <summary>
    /// Takes the tolerance as the last constructor argument, after the flags, whereas the location,
    /// runout, profile and orientation families take it second; the value has no setter.
    /// </summary>
    internal class CircularityCharacteristicDefinition : FormCharacteristicDefinitionBaseType
    {
        #region Fields

        double toleranceValue;
        #endregion

        #region Constructors

        public CircularityCharacteristicDefinition(
            int id,
            bool? freeState,
            bool? medianFeature,
            bool? statisticalCharacteristic,
            double toleranceValue) : base(id, freeState, medianFeature, statisticalCharacteristic)
        {
            this.toleranceValue = toleranceValue;
        }

        #endregion

        #region Properties
        public double ToleranceValue
        {
            get
            {
                return this.toleranceValue;
            }
        }
        #endregion
    }

    /// <summary>
    /// Same data and argument order as the circularity definition: the flags, then a read-only
    /// tolerance value.
    /// </summary>
    internal class CylindricityCharacteristicDefinition : FormCharacteristicDefinitionBaseType
    {
        #region Fields

        double toleranceValue;
        #endregion

        #region Constructors

        public CylindricityCharacteristicDefinition(
            int id,
            bool? freeState,
            bool? medianFeature,
            bool? statisticalCharacteristic,
            double toleranceValue) : base(id, freeState, medianFeature, statisticalCharacteristic)
        {
            this.toleranceValue = toleranceValue;
        }

        #endregion

        #region Properties
        public double ToleranceValue
        {
            get
            {
                return this.toleranceValue;
            }
        }
        #endregion
    }

    /// <summary>
    /// The circular unit area value is a plain bool, so it is always true or false, while the unit
    /// value is nullable and may be absent; none of the three values has a setter.
    /// </summary>
    internal class FlatnessCharacteristicDefinition : FormCharacteristicDefinitionBaseType
    {
        #region Fields

        double toleranceValue;
        bool circularUnitArea;
        double? unitValue;
        #endregion

        #region Constructors

        /// <summary>
        /// Unlike the orientation and location constructors, this takes no datum frame id; the
        /// tolerance follows the flags, then the unit area flag and the unit value.
        /// </summary>
        public FlatnessCharacteristicDefinition(
           int id,
           bool? freeState,
           bool? medianFeature,
           bool? statisticalCharacteristic,
           double toleranceValue,
           bool circularUnitArea,
           double? unitValue) : base(id, freeState, medianFeature, statisticalCharacteristic)
        {
            this.toleranceValue = toleranceValue;
            this.circularUnitArea = circularUnitArea;
            this.unitValue = unitValue;
        }

        #endregion

        #region Properties
        public double ToleranceValue
        {
            get
            {
                return this.toleranceValue;
            }
        }

        public bool CircularUnitArea
        {
            get
            {
                return this.circularUnitArea;
            }
        }

        public double? UnitValue
        {
            get
            {
                return this.unitValue;
            }
        }
        #endregion
    }

    /// <summary>
    /// Takes the zone shape before the tolerance and the material condition last, an order no other
    /// form definition uses, so positional calls need care. Every value is read-only.
    /// </summary>
    internal class StraightnessCharacteristicDefinition : FormCharacteristicDefinitionBaseType
    {
        #region Fields

        StraightnessZoneShape zoneShape;
        double toleranceValue;
        double? unitValue;
        MaterialModifier materialCondition;
        #endregion

        #region Constructors

        /// <summary>
        /// The tolerance and unit value sit side by side, and passing two plain numbers in swapped
        /// order still compiles, so callers must keep this order.
        /// </summary>
        public StraightnessCharacteristicDefinition(
            int id,
            bool? freeState,
            bool? medianFeature,
            bool? statisticalCharacteristic,
            StraightnessZoneShape zoneShape,
            double toleranceValue,
            double? unitValue,
            MaterialModifier materialCondition) : base(id, freeState, medianFeature, statisticalCharacteristic)
        {
            this.zoneShape = zoneShape;
            this.toleranceValue = toleranceValue;
            this.unitValue = unitValue;
            this.materialCondition = materialCondition;
        }

        #endregion


        #region Properties

        public StraightnessZoneShape ZoneShape
        {
            get
            {
                return this.zoneShape;
            }
        }
        public double ToleranceValue
        {
            get
            {
                return this.toleranceValue;
            }
        }
        public double? UnitValue
        {
            get
            {
                return this.unitValue;
            }
        }
        public MaterialModifier MaterialCondition
        {
            get
            {
                return this.materialCondition;
            }
        }



        #endregion
    }
}
