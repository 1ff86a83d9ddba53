namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    /// <summary>
    /// The weight a curve is drawn with: either a thickness in metres (Weight) or one of the
    /// logical weights (LogicalWeight), which the detail settings turn into a thickness.
    /// The default value is <see cref="None"/>, which is not valid.
    /// </summary>
    [Serializable]
    public struct LineWeight : IEquatable<LineWeight>
    {
        readonly double? weight;
        readonly LogicalLineWeight? logicalWeight;

        public static readonly LineWeight None = new LineWeight();
        public static readonly LineWeight Thin = new LineWeight(LogicalLineWeight.Thin);
        public static readonly LineWeight Medium = new LineWeight(LogicalLineWeight.Medium);
        public static readonly LineWeight Thick = new LineWeight(LogicalLineWeight.Thick);
        public static readonly LineWeight ThickEmptyThick = new LineWeight(LogicalLineWeight.ThickEmptyThick);
        public static readonly LineWeight ThickThinThick = new LineWeight(LogicalLineWeight.ThickThinThick);

        /// <summary>
        /// A weight of the given thickness, in metres.
        /// </summary>
        public LineWeight(double weight)
        {
            this.weight = weight;
            logicalWeight = null;
        }

        LineWeight(LogicalLineWeight logicalWeight)
        {
            weight = null;
            this.logicalWeight = logicalWeight;
        }

        /// <summary>
        /// The thickness in metres; null for a logical weight and for None.
        /// </summary>
        public double? Weight
        {
            get { return weight; }
        }

        /// <summary>
        /// The logical weight; null for a thickness and for None.
        /// </summary>
        public LogicalLineWeight? LogicalWeight
        {
            get { return logicalWeight; }
        }

        /// <summary>
        /// False for None: no thickness and no logical weight.
        /// </summary>
        public bool IsValid
        {
            get { return weight.HasValue || (logicalWeight.HasValue && logicalWeight.Value != LogicalLineWeight.None); }
        }

        /// <summary>
        /// The built-in weights: the logical ones, then the usual pen thicknesses (0.13 mm to 2 mm).
        /// </summary>
        public static IList<LineWeight> DefaultWeights
        {
            get
            {
                return new[]
                {
                    Thin, Medium, Thick,
                    new LineWeight(0.00013), new LineWeight(0.00018), new LineWeight(0.00025), new LineWeight(0.00035),
                    new LineWeight(0.0005), new LineWeight(0.0007), new LineWeight(0.001), new LineWeight(0.0014),
                    new LineWeight(0.002)
                };
            }
        }

        /// <summary>
        /// The line weight of each logical weight; None has no entry.
        /// </summary>
        public static readonly IDictionary<LogicalLineWeight, LineWeight> LogicalLineWeightToLineWeight =
            new Dictionary<LogicalLineWeight, LineWeight>
            {
                { LogicalLineWeight.Thin, Thin },
                { LogicalLineWeight.Medium, Medium },
                { LogicalLineWeight.Thick, Thick },
                { LogicalLineWeight.ThickEmptyThick, ThickEmptyThick },
                { LogicalLineWeight.ThickThinThick, ThickThinThick }
            };

        // The logical weights in the order the option lists show them, with their settings
        // strings (UserDetailSettings.ThinValue ...).
        static readonly LogicalLineWeight[] logicalWeightsShown =
        {
            LogicalLineWeight.Thin, LogicalLineWeight.Medium, LogicalLineWeight.Thick,
            LogicalLineWeight.ThickEmptyThick, LogicalLineWeight.ThickThinThick
        };

        static string GetInvariantString(LogicalLineWeight logical)
        {
            switch (logical)
            {
                case LogicalLineWeight.Thin: return UserDetailSettings.ThinValue;
                case LogicalLineWeight.Medium: return UserDetailSettings.MediumValue;
                case LogicalLineWeight.Thick: return UserDetailSettings.ThickValue;
                case LogicalLineWeight.ThickEmptyThick: return UserDetailSettings.ThickEmptyThickValue;
                case LogicalLineWeight.ThickThinThick: return UserDetailSettings.ThickThinThickValue;
                default: return UserDetailSettings.NoneValue;
            }
        }

        static string GetTranslatedString(LogicalLineWeight logical)
        {
            switch (logical)
            {
                case LogicalLineWeight.Thin: return Properties.Resources.Thin;
                case LogicalLineWeight.Medium: return Properties.Resources.Medium;
                case LogicalLineWeight.Thick: return Properties.Resources.Thick;
                case LogicalLineWeight.ThickEmptyThick: return Properties.Resources.ThickEmptyThick;
                case LogicalLineWeight.ThickThinThick: return Properties.Resources.ThickThinThick;
                default: return null;
            }
        }

        /// <summary>
        /// The shown names of all logical weights (thin, medium, thick and the two composite ones).
        /// </summary>
        public static IList<string> DefaultTranslatedLogicalLineWeightStrings
        {
            get { return Array.ConvertAll(logicalWeightsShown, GetTranslatedString); }
        }

        /// <summary>
        /// The shown names of the simple logical weights only: thin, medium and thick.
        /// </summary>
        public static IList<string> DefaultCanonicTranslatedLogicalLineWeightStrings
        {
            get { return new[] { Properties.Resources.Thin, Properties.Resources.Medium, Properties.Resources.Thick }; }
        }

        /// <summary>
        /// The settings string ("THIN", ...) of a shown logical weight name; false for any other text.
        /// </summary>
        public static bool TryGetInvariantStringFromTranslatedString(string translated, out string invariant)
        {
            foreach (var logical in logicalWeightsShown)
            {
                if (GetTranslatedString(logical) == translated)
                {
                    invariant = GetInvariantString(logical);
                    return true;
                }
            }
            invariant = null;
            return false;
        }

        /// <summary>
        /// The shown name of a logical weight's settings string; false for any other text.
        /// </summary>
        public static bool TryGetTranslatedStringFromInvariantString(string invariant, out string translated)
        {
            foreach (var logical in logicalWeightsShown)
            {
                if (GetInvariantString(logical) == invariant)
                {
                    translated = GetTranslatedString(logical);
                    return true;
                }
            }
            translated = null;
            return false;
        }

        /// <summary>
        /// The string a weight is stored and journaled as: the settings string of a logical weight,
        /// or the thickness in invariant culture; null for None.
        /// </summary>
        public static string GetLineWeightInvariantString(LineWeight lineWeight)
        {
            if (lineWeight.weight.HasValue)
                return lineWeight.weight.Value.ToString("R", CultureInfo.InvariantCulture);
            if (!lineWeight.IsValid)
                return null;
            return GetInvariantString(lineWeight.logicalWeight.Value);
        }

        /// <summary>
        /// Reads back a string of <see cref="GetLineWeightInvariantString"/>; None for null, "NONE"
        /// and any text that is neither a settings string nor a number.
        /// </summary>
        public static LineWeight GetDefaultLineWeight(string invariant)
        {
            if (string.IsNullOrEmpty(invariant))
                return None;
            foreach (var logical in logicalWeightsShown)
            {
                if (GetInvariantString(logical) == invariant)
                    return LogicalLineWeightToLineWeight[logical];
            }
            double value;
            if (double.TryParse(invariant, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return new LineWeight(value);
            return None;
        }

        /// <summary>
        /// The weight the detail settings assign to a kind of drawing line
        /// (UserDetailSettings.CrossHatchingType ...); None when the settings assign none.
        /// </summary>
        public static LineWeight GetDefaultLineweight(IDetailSettings settings, string objectType)
        {
            LineStyleAssignmentPair assignment;
            if (settings == null || !settings.TryGetLineStyleAssignment(objectType, out assignment) || assignment == null)
                return None;
            return GetDefaultLineWeight(assignment.LineWeight);
        }

        /// <summary>
        /// The thickness to draw with, the logical weights taken from the detail settings. A
        /// composite weight draws its ends thick over the settings' trim-back length: the middle is
        /// thin (ThickThinThick) or empty (ThickEmptyThick, given as a negative secondary weight).
        /// trimBack is 0 for every other weight; false for None.
        /// </summary>
        public static bool TryGetEffectiveLineWeight(IDetailSettings settings, LineWeight lineWeight, out double weight,
            out double? secondaryLineWeight, out double trimBack)
        {
            trimBack = 0.0;
            if (!TryGetEffectiveLineWeight(lineWeight, settings.DefaultMediumLineWeight, settings.DefaultThickLineWeight,
                    settings.DefaultThinLineWeight, out weight, out secondaryLineWeight))
                return false;
            if (secondaryLineWeight.HasValue)
                trimBack = settings.EffectiveTrimBack;
            return true;
        }

        /// <summary>
        /// As the overload above, with the thicknesses of the logical weights given.
        /// </summary>
        public static bool TryGetEffectiveLineWeight(LineWeight lineWeight, double defaultMediumLineWeight,
            double defaultThickLineWeight, double defaultThinLineWeight, out double weight, out double? secondaryLineWeight)
        {
            secondaryLineWeight = null;
            if (lineWeight.weight.HasValue)
            {
                weight = lineWeight.weight.Value;
                return true;
            }
            switch (lineWeight.logicalWeight.GetValueOrDefault())
            {
                case LogicalLineWeight.Thin:
                    weight = defaultThinLineWeight;
                    return true;
                case LogicalLineWeight.Medium:
                    weight = defaultMediumLineWeight;
                    return true;
                case LogicalLineWeight.Thick:
                    weight = defaultThickLineWeight;
                    return true;
                case LogicalLineWeight.ThickThinThick:
                    weight = defaultThickLineWeight;
                    secondaryLineWeight = defaultThinLineWeight;
                    return true;
                case LogicalLineWeight.ThickEmptyThick:
                    // A negative secondary weight leaves the middle part out (LineStyle.GetLineChains).
                    weight = defaultThickLineWeight;
                    secondaryLineWeight = -1.0;
                    return true;
                default:
                    weight = 0.0;
                    return false;
            }
        }

        public bool Equals(LineWeight other)
        {
            return weight == other.weight && logicalWeight == other.logicalWeight;
        }

        public override bool Equals(object obj)
        {
            return obj is LineWeight && Equals((LineWeight)obj);
        }

        public override int GetHashCode()
        {
            return weight.GetHashCode() ^ (logicalWeight.GetHashCode() << 8);
        }

        public static bool operator ==(LineWeight left, LineWeight right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(LineWeight left, LineWeight right)
        {
            return !left.Equals(right);
        }
    }
}
