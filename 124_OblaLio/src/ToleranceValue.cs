using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Class that stores the value(s) needed to define a tolerance
    /// </summary>
    [Serializable]
    public class ToleranceValue : IToleranceValue
    {
        /// <summary>
        /// Every field except valid is readonly, and valid is set only on construction or
        /// deserialization, so instances are immutable. The clone constructor is the way to
        /// derive a changed copy.
        /// </summary>
        private readonly double value;
        private readonly double? value2;
        private readonly double? unequallyDisposedProfileValue;
        private readonly ExtensibleEnum<MaterialConditionModifier> modifier;
        private readonly bool projectedToleranceZone;
        private readonly double? minimumProjectedToleranceZoneHeight;
        private readonly bool freeState;
        private readonly bool tangentPlane;
        private readonly bool statisticalTolerance;
        private readonly bool medianFeature;
        private readonly bool nonUniformZone;
        private readonly bool nonCylindricalToleranceZone;
        private readonly double? unitValue;
        private readonly bool circularUnitArea;
        /// <summary>
        /// valid is not serialized, so on deserialization it is set to true before the
        /// serialized fields are restored.
        /// </summary>
        [NonSerialized]
        private bool valid = true;

        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            valid = true;
        }

        /// <summary>
        /// Initializes a new Tolerance value instance.
        /// </summary>
        /// <param name="valid">Sets the value of the IsValid.</param>
        public ToleranceValue(bool valid)
        {
            // Both the parameterless and the validity constructors default the modifier to RFS.
            modifier = (ExtensibleEnum<MaterialConditionModifier>)MaterialConditionModifier.RFS;
            this.valid = valid;
        }

        /// <summary>
        /// Initializes a new Tolerance value instance.
        /// </summary>
        public ToleranceValue()
        {
            modifier = (ExtensibleEnum<MaterialConditionModifier>)MaterialConditionModifier.RFS;
            valid = true;
        }

        /// <summary>
        /// Initializes a new Tolerance value instance.
        /// </summary>
        /// <param name="standard">Indicates which GDTStandard the tolerance value defined.</param>
        /// <param name="value">The feature control frame tolerance value.</param>
        /// <param name="value2">The second feature control frame tolerance value.</param>
        /// <param name="unequallyDisposedProfileValue">The unequally disposed profile tolerance value.</param>
        /// <param name="modifier">The material condition modifier of the tolerance value.</param>
        /// <param name="projectedToleranceZone">Checks to see if the tolerance value has a projected tolerance zone.</param>
        /// <param name="minimumProjectedToleranceZoneHeight">The projected tolerance zone tolerance value.</param>
        /// <param name="freeState">Checks to see if the part's geometry is defined in a free state.</param>
        /// <param name="tangentPlane">Check to see if the tolerance value had a tangent plane modifier.</param>
        /// <param name="statisticalTolerance">Checks to see if the tolerance value has a tolerance statistic.</param>
        /// <param name="medianFeature">Checks to see if the tolerance value is based on the medium value of the feature. </param>
        /// <param name="nonUniformZone">Checks to see if the tolerance value has a non-uniform tolerance zone.</param>
        /// <param name="nonCylindricalToleranceZone">Checks to see of the tolerance value has a non-cylindrical tolerance zone.</param>
        /// <param name="unitValue">The unit tolerance value used for the area unit feature control frame.</param>
        /// <param name="circularUnitArea">Checks to see if the tolerance value is has a circular unit area.</param>
        public ToleranceValue(GDTStandard standard, double value, double? value2 = null, double? unequallyDisposedProfileValue = null,
            MaterialConditionModifier? modifier = null, bool? projectedToleranceZone = null, double? minimumProjectedToleranceZoneHeight = null,
            bool? freeState = null, bool? tangentPlane = null, bool? statisticalTolerance = null, bool? medianFeature = null, bool? nonUniformZone = null,
            bool? nonCylindricalToleranceZone = null, double? unitValue = null, bool? circularUnitArea = null)
        {
            // value must be non-negative. value2 is allowed only under AnsiY14_5_2009 and must
            // then be non-negative. unitValue must be strictly positive when given.
            Argument.IsTrue("value >= 0", value >= 0);
            Argument.IsTrue("value2 >= 0", !value2.HasValue || (standard == GDTStandard.AnsiY14_5_2009 && value2.Value >= 0));
            // A negative unequally disposed value passes only under AnsiY14_5_2009. Any other
            // standard requires it to be non-negative.
            Argument.IsTrue("unequallyDisposedProfileValue >= 0", !unequallyDisposedProfileValue.HasValue ||
                 (standard == GDTStandard.AnsiY14_5_2009 || unequallyDisposedProfileValue.Value >= 0));
            Argument.IsTrue("unitValue > 0", !unitValue.HasValue || unitValue.Value > 0);

            this.value = value;
            this.value2 = value2;
            this.unequallyDisposedProfileValue = unequallyDisposedProfileValue;
            // A null modifier becomes default(MaterialConditionModifier), the enum's zero value.
            // Null flags become false.
            this.modifier = (ExtensibleEnum<MaterialConditionModifier>)modifier.GetValueOrDefault();
            this.projectedToleranceZone = projectedToleranceZone == true;
            this.minimumProjectedToleranceZoneHeight = minimumProjectedToleranceZoneHeight;
            this.freeState = freeState == true;
            this.tangentPlane = tangentPlane == true;
            this.statisticalTolerance = statisticalTolerance == true;
            this.medianFeature = medianFeature == true;
            this.nonUniformZone = nonUniformZone == true;
            this.nonCylindricalToleranceZone = nonCylindricalToleranceZone == true;
            this.unitValue = unitValue;
            this.circularUnitArea = circularUnitArea == true;
            valid = true;
        }

        /// <summary>
        /// Creates a new instance of a ToleranceValue clone.
        /// </summary>
        /// <param name="standard">Indicates which GDTStandard the tolerance value defined.</param>
        /// <param name="other">The ToleranceValue to clone the object from.</param>
        /// <param name="value">The feature control frame tolerance value.</param>
        /// <param name="value2">The second feature control frame tolerance value.</param>
        /// <param name="unequallyDisposedProfileValue">The unequally disposed profile tolerance value.</param>
        /// <param name="modifier">The material condition modifier of the tolerance value.</param>
        /// <param name="projectedToleranceZone">Checks to see if the tolerance value has a projected tolerance zone.</param>
        /// <param name="minimumProjectedToleranceZoneHeight">The projected tolerance zone tolerance value.</param>
        /// <param name="freeState">Checks to see if the part's geometry is defined in a free state.</param>
        /// <param name="tangentPlane">Check to see if the tolerance value had a tangent plane modifier.</param>
        /// <param name="statisticalTolerance">Checks to see if the tolerance value is based on a tolerance statistic.</param>
        /// <param name="medianFeature">Checks to see if the tolerance value is based on the medium value of the feature. </param>
        /// <param name="nonUniformZone">Checks to see if the tolerance value has a non-uniform tolerance zone.</param>
        /// <param name="nonCylindricalToleranceZone">Checks to see of the tolerance value has a non-cylindrical tolerance zone.</param>
        /// <param name="unitValue">The unit tolerance value used for the area unit feature control frame.</param>
        /// <param name="circularUnitArea">Checks to see if the tolerance value is has a circular unit area.</param>
        public ToleranceValue(GDTStandard standard, IToleranceValue other, double? value = default(double?), double? value2 = double.NaN,
            double? unequallyDisposedProfileValue = double.NaN, MaterialConditionModifier? modifier = null, bool? projectedToleranceZone = null,
            double? minimumProjectedToleranceZoneHeight = double.NaN, bool? freeState = null, bool? tangentPlane = null, bool? statisticalTolerance = null,
            bool? medianFeature = null, bool? nonUniformZone = null, bool? nonCylindricalToleranceZone = null, double? unitValue = double.NaN,
            bool? circularUnitArea = null)
        {
            Argument.IsNotNull("other", other);
            Argument.IsTrue("value >= 0", !value.HasValue || value.Value >= 0);
            Argument.IsTrue("value2 >= 0", !value2.HasValue ||
                double.IsNaN(value2.Value) || (standard == GDTStandard.AnsiY14_5_2009 && value2.Value >= 0));
            Argument.IsTrue("unitValue > 0", !unitValue.HasValue ||
                double.IsNaN(unitValue.Value) || unitValue.Value > 0);

            // The cast assumes other is a ToleranceValue, otherwise the field reads below throw.
            ToleranceValue tolerance = other as ToleranceValue;

            this.value = value ?? tolerance.value;
            this.value2 = value2.HasValue ? (double.IsNaN(value2.Value) ? tolerance.value2 : value2) : default(double?);
            this.unequallyDisposedProfileValue = unequallyDisposedProfileValue.HasValue ?
                (double.IsNaN(unequallyDisposedProfileValue.Value) ? tolerance.unequallyDisposedProfileValue : unequallyDisposedProfileValue) : default(double?);
            // Under AnsiY14_5_1994 a negative unequally disposed value, whether copied or passed
            // in, is cleared to null.
            if (standard == GDTStandard.AnsiY14_5_1994 && this.unequallyDisposedProfileValue < 0)
                this.unequallyDisposedProfileValue = default(double?);
            this.modifier = (ExtensibleEnum<MaterialConditionModifier>)(modifier ?? (MaterialConditionModifier)tolerance.modifier);
            this.projectedToleranceZone = projectedToleranceZone ?? tolerance.projectedToleranceZone;
            this.minimumProjectedToleranceZoneHeight = minimumProjectedToleranceZoneHeight.HasValue ?
                (double.IsNaN(minimumProjectedToleranceZoneHeight.Value) ?
                    tolerance.minimumProjectedToleranceZoneHeight : minimumProjectedToleranceZoneHeight) : default(double?);
            // A negative projected zone height, whether copied or given, is also cleared, since
            // the lifted comparison is false for null.
            if (this.minimumProjectedToleranceZoneHeight < 0)
                this.minimumProjectedToleranceZoneHeight = default(double?);
            this.freeState = freeState ?? tolerance.freeState;
            this.tangentPlane = tangentPlane ?? tolerance.tangentPlane;
            this.statisticalTolerance = statisticalTolerance ?? tolerance.statisticalTolerance;
            this.medianFeature = medianFeature ?? tolerance.medianFeature;
            this.nonUniformZone = nonUniformZone ?? tolerance.nonUniformZone;
            this.nonCylindricalToleranceZone = nonCylindricalToleranceZone ?? tolerance.nonCylindricalToleranceZone;
            // The clone keeps the source's validity, so cloning Invalid stays invalid.
            this.valid = tolerance.valid;
            this.unitValue = unitValue.HasValue ? (double.IsNaN(unitValue.Value) ? tolerance.unitValue : unitValue) : default(double?);
            this.circularUnitArea = circularUnitArea ?? tolerance.circularUnitArea;
        }

        /// <summary>
        /// The primary tolerance value.
        /// </summary>
        public double Value { get { return value; } }

        /// <summary>
        /// The second tolerance value.
        /// </summary>
        public double? Value2 { get { return value2; } }

        /// <summary>
        /// The unequally disposed profile tolerance value.
        /// </summary>
        public double? UnequallyDisposedProfileValue { get { return unequallyDisposedProfileValue; } }

        /// <summary>
        /// The material condition modifier of the tolerance value.
        /// </summary>
        public MaterialConditionModifier Modifier { get { return (MaterialConditionModifier)modifier; } }

        /// <summary>
        /// Checks to see if the tolerance value has a projected tolerance zone.
        /// </summary>
        public bool ProjectedToleranceZone { get { return projectedToleranceZone; } }

        /// <summary>
        /// The projected tolerance zone tolerance value.
        /// </summary>
        public double? MinimumProjectedToleranceZoneHeight { get { return minimumProjectedToleranceZoneHeight; } }

        /// <summary>
        /// Checks to see if the part's geometry is defined in a free state.
        /// </summary>
        public bool FreeState { get { return freeState; } }

        /// <summary>
        /// Check to see if the tolerance value had a tangent plane modifier.
        /// </summary>
        public bool TangentPlane { get { return tangentPlane; } }

        /// <summary>
        /// Checks to see if the tolerance value has a tolerance statistic.
        /// </summary>
        public bool StatisticalTolerance { get { return statisticalTolerance; } }

        /// <summary>
        /// Checks to see if the tolerance value is based on the medium value of the feature.
        /// </summary>
        public bool MedianFeature { get { return medianFeature; } }

        /// <summary>
        /// Checks to see if the tolerance value has a non-uniform tolerance zone.
        /// </summary>
        public bool NonUniformZone { get { return nonUniformZone; } }

        /// <summary>
        /// Checks to see of the tolerance value has a non-cylindrical tolerance zone.
        /// </summary>
        public bool NonCylindricalToleranceZone { get { return nonCylindricalToleranceZone; } }

        /// <summary>
        /// The unit tolerance value used for the area unit feature control frame.
        /// </summary>
        public double? UnitValue { get { return unitValue; } }

        /// <summary>
        /// Checks to see if the tolerance value is has a circular unit area.
        /// </summary>
        public bool CircularUnitArea { get { return circularUnitArea; } }

        /// <summary>
        /// Checks to see if the tolerance value is a valid.
        /// </summary>
        public bool IsValid { get { return valid; } }

        /// <summary>
        /// An empty Tolerance value instance.
        /// </summary>
        public static ToleranceValue Invalid = new ToleranceValue(false);
    }
}
