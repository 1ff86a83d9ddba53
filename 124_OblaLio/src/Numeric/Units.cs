using System;

namespace OblaLio.Numeric
{
    /// <summary>
    /// A set of units to show values in. The program keeps one set per units system (metric,
    /// imperial, and the secondary units shown beside each); Default is the set of the active
    /// system.
    /// </summary>
    [Serializable]
    public class Units : IUnits
    {
        private const double MetersPerInch = 0.0254;
        private const double MetersPerFoot = 0.3048;

        public static Units Metric { get; set; } = CreateDefaultMetricUnits();
        public static Units Imperial { get; set; } = CreateDefaultImperialUnits();
        public static Units SecondaryToMetric { get; set; } = CreateDefaultSecondaryToMetricUnits();
        public static Units SecondaryToImperial { get; set; } = CreateDefaultSecondaryToImperialUnits();
        public static IUnits Default { get; set; } = Metric;
        public static IUnits DefaultSecondary { get; set; } = SecondaryToMetric;
        /// <summary>The alternate (dual dimension) units shown beside the default ones.</summary>
        public static IUnits Alternate { get; set; } = CreateDefaultImperialUnits();
        public static IUnits AlternateSecondary { get; set; } = CreateDefaultSecondaryToImperialUnits();

        private readonly LengthProperties lengthProperties;

        /// <summary>Whether dimensions showed dual units, as files up to version 280 kept it before <see cref="ExtendedDisplay"/>.</summary>
        private bool dualDimensionDisplay;

        // Fields, not auto-properties: the document serializer writes each field by its name.
        private UnitsType unitsType;
        private AngularUnits angularUnits;
        private MassType massType;
        private MassType? densityTypeMass;
        private LengthType? densityTypeLength;
        private bool derivedDensity;
        private int nearestFractionLargestDenominator;
        private bool showNearestFromBothSides;
        private bool useTightTolerance;
        private ExtendedDimensionDisplay extendedDisplay;
        private TextHeightUnits textHeightUnits;
        private int lengthPower = 1;
        /// <summary>Set while the program runs in a Workbench project; not kept in documents.</summary>
        [NonSerialized]
        private bool useWorkbenchProjectUnit;

        /// <summary>For the document serializer, which sets the fields.</summary>
        private Units()
        {
        }

        internal Units(UnitsType unitsType, LengthType lengthType, AngularUnits angularUnits, MassType massType)
        {
            UnitsType = unitsType;
            lengthProperties = new LengthProperties { Type = lengthType };
            AngularUnits = angularUnits;
            MassType = massType;
        }

        /// <summary>A copy of every setting of the other units.</summary>
        public Units(IUnits other)
            : this(other.UnitsType, other.LengthProperties.Type, other.AngularUnits, other.MassType)
        {
            CopyFrom(other);
        }

        public UnitsType UnitsType { get { return unitsType; } set { unitsType = value; } }

        public string Name
        {
            get { return UnitsType.ToString(); }
        }

        public bool IsMetric
        {
            get { return UnitsType == UnitsType.Metric; }
        }

        public LengthProperties LengthProperties
        {
            get { return lengthProperties; }
        }

        public AngularUnits AngularUnits { get { return angularUnits; } set { angularUnits = value; } }

        public MassType MassType { get { return massType; } set { massType = value; } }

        /// <summary>Shown length units per metre; for areas and volumes, raised to their power.</summary>
        public double LengthFactor
        {
            get { return Math.Pow(lengthProperties.Factor, LengthPower); }
        }

        /// <summary>1 for lengths; 2 for the areas of <see cref="Squared"/>, 3 for the volumes of <see cref="Cubed"/>, or that of <see cref="RaiseToPower"/>.</summary>
        internal int LengthPower { get { return lengthPower; } private set { lengthPower = value; } }

        /// <summary>These units for areas: the square of the length unit.</summary>
        public Units Squared
        {
            get { return WithPower(2); }
        }

        /// <summary>These units for volumes: the cube of the length unit.</summary>
        public Units Cubed
        {
            get { return WithPower(3); }
        }

        /// <summary>These units for quantities in the length unit raised to <paramref name="power"/> (5 for volume moments).</summary>
        public Units RaiseToPower(int power)
        {
            return WithPower(power);
        }

        private Units WithPower(int power)
        {
            Units copy = CreateLocalCopy();
            copy.LengthPower = power;
            return copy;
        }

        public double AngleFactor
        {
            get
            {
                switch (AngularUnits)
                {
                    case AngularUnits.Radian: return 1.0;
                    case AngularUnits.Grads: return 200.0 / Math.PI;
                    default: return 180.0 / Math.PI;
                }
            }
            set
            {
                // The factor a unit already gives keeps it (a degree-minute form stays); another
                // factor sets the unit it stands for.
                if (value == AngleFactor)
                    return;
                AngularUnits = value == 1.0 ? AngularUnits.Radian : value == 200.0 / Math.PI ? AngularUnits.Grads : AngularUnits.Degree;
            }
        }

        /// <summary>Shown mass units per kilogram.</summary>
        public double MassFactor
        {
            get { return 1.0 / KilogramsPer(MassType); }
        }

        public string MassSymbol
        {
            get { return GetMassSymbol(MassType); }
        }

        public MassType? DensityTypeMass { get { return densityTypeMass; } set { densityTypeMass = value; } }

        public LengthType? DensityTypeLength { get { return densityTypeLength; } set { densityTypeLength = value; } }

        public bool DerivedDensity { get { return derivedDensity; } set { derivedDensity = value; } }

        /// <summary>
        /// Shown density units per kilogram per cubic metre: densities are shown in the mass unit
        /// per cubed length unit of these units when derived (or when no density unit is set),
        /// else in the density units.
        /// </summary>
        public double DensityFactor
        {
            get { return Math.Pow(MetersPer(DensityLengthType), 3) / KilogramsPer(DensityMassType); }
        }

        /// <summary>The symbol of the density units, such as kg/m³.</summary>
        public string DensitySymbol
        {
            get { return GetMassSymbol(DensityMassType) + "/" + LengthProperties.GetSymbol(DensityLengthType) + "³"; }
        }

        private MassType DensityMassType
        {
            get { return DerivedDensity || DensityTypeMass == null ? MassType : DensityTypeMass.Value; }
        }

        private LengthType DensityLengthType
        {
            get { return DerivedDensity || DensityTypeLength == null ? lengthProperties.Type : DensityTypeLength.Value; }
        }

        internal static string GetMassSymbol(MassType massType)
        {
            switch (massType)
            {
                case MassType.Kilogram: return "kg";
                case MassType.Gram: return "g";
                case MassType.Pound: return "lb";
                case MassType.Ounce: return "oz";
                default: throw new InvalidOperationException();
            }
        }

        public bool IsLengthScaleSmall
        {
            get { return lengthProperties.LengthScale == LengthScale.Small || lengthProperties.LengthScale == LengthScale.Micro; }
        }

        public bool IsLengthScaleLarge
        {
            get { return lengthProperties.LengthScale == LengthScale.Large; }
        }

        public bool IsLengthScaleExtreme
        {
            get { return IsLengthScaleSmall || IsLengthScaleLarge; }
        }

        /// <summary>Whether values show their unit symbol (<see cref="LengthProperties.SymbolDisplay"/>).</summary>
        public bool SymbolDisplay
        {
            get { return lengthProperties.SymbolDisplay; }
            set { lengthProperties.SymbolDisplay = value; }
        }

        /// <summary>Whether annotation values show their unit symbol (<see cref="LengthProperties.AnnotationSymbolDisplay"/>).</summary>
        public bool AnnotationSymbolDisplay
        {
            get { return lengthProperties.AnnotationSymbolDisplay; }
            set { lengthProperties.AnnotationSymbolDisplay = value; }
        }

        public int NearestFractionLargestDenominator { get { return nearestFractionLargestDenominator; } set { nearestFractionLargestDenominator = value; } }

        public bool ShowNearestFromBothSides { get { return showNearestFromBothSides; } set { showNearestFromBothSides = value; } }

        public bool UseTightTolerance { get { return useTightTolerance; } set { useTightTolerance = value; } }

        public ExtendedDimensionDisplay ExtendedDisplay { get { return extendedDisplay; } set { extendedDisplay = value; } }

        public bool DualDimensionDisplay
        {
            get { return ExtendedDisplay == ExtendedDimensionDisplay.DualDimensions; }
        }

        public TextHeightUnits TextHeightUnits { get { return textHeightUnits; } set { textHeightUnits = value; } }

        /// <summary>Whether these units follow the unit system of the Workbench project rather than their own.</summary>
        public bool UseWorkbenchProjectUnit { get { return useWorkbenchProjectUnit; } set { useWorkbenchProjectUnit = value; } }

        /// <summary>Moves the dual display flag of a file up to version 280 into <see cref="ExtendedDisplay"/>.</summary>
        public void UpgradeDualDimensionDisplayToExtendedDisplay()
        {
            if (dualDimensionDisplay)
                ExtendedDisplay = ExtendedDimensionDisplay.DualDimensions;
            dualDimensionDisplay = false;
        }

        /// <summary>
        /// A copy of the units with the given length properties (the units themselves are not
        /// changed). False, and the units as they are, when no units are given.
        /// </summary>
        public static bool TryChangeUnitsLengthProperties(IUnits units, LengthProperties lengthProperties, out IUnits changedUnits)
        {
            changedUnits = units;
            if (units == null || lengthProperties == null)
                return false;
            Units copy = units.CreateLocalCopy();
            copy.LengthProperties.CopyFrom(lengthProperties);
            changedUnits = copy;
            return true;
        }

        public Units CreateLocalCopy()
        {
            var copy = new Units(UnitsType, lengthProperties.Type, AngularUnits, MassType);
            copy.CopyFrom(this);
            return copy;
        }

        /// <summary>Takes every setting of the other units.</summary>
        public void CopyFrom(IUnits other)
        {
            UnitsType = other.UnitsType;
            AngularUnits = other.AngularUnits;
            MassType = other.MassType;
            lengthProperties.CopyFrom(other.LengthProperties);
            NearestFractionLargestDenominator = other.NearestFractionLargestDenominator;
            ShowNearestFromBothSides = other.ShowNearestFromBothSides;
            UseTightTolerance = other.UseTightTolerance;
            DensityTypeMass = other.DensityTypeMass;
            DensityTypeLength = other.DensityTypeLength;
            DerivedDensity = other.DerivedDensity;
            ExtendedDisplay = other.ExtendedDisplay;
            TextHeightUnits = other.TextHeightUnits;
            UseWorkbenchProjectUnit = other.UseWorkbenchProjectUnit;
            var units = other as Units;
            LengthPower = units == null ? 1 : units.LengthPower;
        }

        public bool SameUnitSystemAs(IUnits other)
        {
            return other != null && other.UnitsType == UnitsType;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Units;
            if (other == null)
                return false;
            var a = lengthProperties;
            var b = other.lengthProperties;
            return UnitsType == other.UnitsType && LengthPower == other.LengthPower && AngularUnits == other.AngularUnits && MassType == other.MassType
                && a.Type == b.Type && a.LengthScale == b.LengthScale && a.DecimalPlaces == b.DecimalPlaces
                && a.TrailingZeros == b.TrailingZeros && a.AngularPrecision == b.AngularPrecision
                && a.AngularTrailingZeros == b.AngularTrailingZeros && a.SymbolDisplay == b.SymbolDisplay
                && a.MinorTickInterval == b.MinorTickInterval && a.MinorsInMajor == b.MinorsInMajor && a.LargestDenominator == b.LargestDenominator
                && a.AnnotationSymbolDisplay == b.AnnotationSymbolDisplay && a.Symbol == b.Symbol && a.SecondSymbol == b.SecondSymbol
                && a.FractionSeparator == b.FractionSeparator && NearestFractionLargestDenominator == other.NearestFractionLargestDenominator
                && ShowNearestFromBothSides == other.ShowNearestFromBothSides && UseTightTolerance == other.UseTightTolerance
                && ExtendedDisplay == other.ExtendedDisplay && DensityTypeMass == other.DensityTypeMass
                && DensityTypeLength == other.DensityTypeLength && DerivedDensity == other.DerivedDensity
                && TextHeightUnits == other.TextHeightUnits;
        }

        public override int GetHashCode()
        {
            return ((int)UnitsType * 31 + (int)lengthProperties.Type) * 31 + (int)AngularUnits;
        }

        /// <summary>New default imperial units (inches), whatever <see cref="Imperial"/> is set to.</summary>
        public static Units DefaultImperialUnits
        {
            get { return CreateDefaultImperialUnits(); }
        }

        public static Units CreateDefaultMetricUnits()
        {
            return new Units(UnitsType.Metric, LengthType.Meter, AngularUnits.Degree, MassType.Kilogram);
        }

        public static Units CreateDefaultMetricMMUnits()
        {
            return new Units(UnitsType.Metric, LengthType.Millimeter, AngularUnits.Degree, MassType.Kilogram);
        }

        public static Units CreateDefaultImperialUnits()
        {
            return new Units(UnitsType.English, LengthType.Inch, AngularUnits.Degree, MassType.Pound);
        }

        /// <summary>The secondary units shown beside metric units: imperial.</summary>
        public static Units CreateDefaultSecondaryToMetricUnits()
        {
            return CreateDefaultImperialUnits();
        }

        /// <summary>The secondary units shown beside imperial units: metric millimetres.</summary>
        public static Units CreateDefaultSecondaryToImperialUnits()
        {
            return CreateDefaultMetricMMUnits();
        }

        /// <summary>
        /// Units of the named length type (a LengthType name such as "Millimeter"), in the
        /// system the type belongs to.
        /// </summary>
        public static Units CreateUnitsFromInvariantTypeString(string value)
        {
            LengthType type = LengthTypeFromString(value);
            Units units = IsMetricType(type) ? CreateDefaultMetricUnits() : CreateDefaultImperialUnits();
            units.lengthProperties.Type = type;
            return units;
        }

        /// <summary>
        /// The length type of a name ("Millimeters", "inch") or symbol ("mm", "in"), case
        /// ignored.
        /// </summary>
        public static LengthType LengthTypeFromString(string value)
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value));
            string text = value.Trim();
            LengthType type;
            if (!int.TryParse(text, out _) && Enum.TryParse(text, true, out type))
                return type;
            foreach (LengthType each in Enum.GetValues(typeof(LengthType)))
            {
                if (string.Equals(LengthProperties.GetSymbol(each), text, StringComparison.OrdinalIgnoreCase))
                    return each;
            }
            throw new ArgumentException(value, nameof(value));
        }

        /// <summary>
        /// Sets <paramref name="target"/> to a copy of <paramref name="value"/>. The units shown
        /// beside it (<paramref name="paired"/>: the alternate units of main units, or the
        /// reverse) stay in the other system: when they are in the system the target now has,
        /// they take the target's former units if those were of the other system, else the
        /// default units of the other system. When <paramref name="creating"/> is set the target
        /// had no units before.
        /// </summary>
        public static void CopyIntoUnits(ref Units target, IUnits value, ref Units paired, bool creating)
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value));
            Units previous = creating ? null : target;
            target = value.CreateLocalCopy();
            if (paired == null || !paired.SameUnitSystemAs(target))
                return;
            if (previous != null && !previous.SameUnitSystemAs(target))
                paired = previous;
            else
                paired = target.IsMetric ? CreateDefaultImperialUnits() : CreateDefaultMetricMMUnits();
        }

        /// <summary>The name of a length range as messages show it.</summary>
        public static string LengthScaleToString(LengthScale scale)
        {
            switch (scale)
            {
                case LengthScale.Standard: return "Standard";
                case LengthScale.Small: return "Small";
                case LengthScale.Micro: return "Micro";
                case LengthScale.Large: return "Large";
                case LengthScale.Auto: return "Auto";
                default: return "None";
            }
        }

        /// <summary>The length range a file stores by name (any of its names, case ignored); None when it stores none or an unknown one.</summary>
        public static LengthScale LengthScaleFromString(string value)
        {
            LengthScale scale;
            if (string.IsNullOrWhiteSpace(value) || int.TryParse(value.Trim(), out _) || !Enum.TryParse(value.Trim(), true, out scale))
                return LengthScale.None;
            return scale;
        }

        /// <summary>
        /// Metres (the modeler's length unit) per one of the given length units.
        /// </summary>
        public double LengthConversionFactorToModeler(LengthType type)
        {
            return MetersPer(type);
        }

        internal static double MetersPer(LengthType type)
        {
            switch (type)
            {
                case LengthType.Meter: return 1.0;
                case LengthType.Centimeter: return 0.01;
                case LengthType.Millimeter: return 0.001;
                case LengthType.Micrometer: return 1e-6;
                case LengthType.Nanometer: return 1e-9;
                case LengthType.Kilometer: return 1000.0;
                case LengthType.Inch: return MetersPerInch;
                case LengthType.Foot:
                case LengthType.FeetAndInches: return MetersPerFoot;
                case LengthType.Mil: return MetersPerInch / 1000.0;
                case LengthType.Yard: return 3 * MetersPerFoot;
                case LengthType.Mile: return 5280 * MetersPerFoot;
                case LengthType.Angstroms: return 1e-10;
                case LengthType.SystemUnits: return 1.0;
                default: throw new ArgumentOutOfRangeException(nameof(type));
            }
        }

        internal static double KilogramsPer(MassType type)
        {
            switch (type)
            {
                case MassType.Kilogram: return 1.0;
                case MassType.Gram: return 0.001;
                case MassType.Pound: return 0.45359237;
                case MassType.Ounce: return 0.45359237 / 16;
                default: throw new ArgumentOutOfRangeException(nameof(type));
            }
        }

        private static bool IsMetricType(LengthType type)
        {
            switch (type)
            {
                case LengthType.Inch:
                case LengthType.Foot:
                case LengthType.FeetAndInches:
                case LengthType.Mil:
                case LengthType.Yard:
                case LengthType.Mile:
                    return false;
                default:
                    return true;
            }
        }
    }
}
