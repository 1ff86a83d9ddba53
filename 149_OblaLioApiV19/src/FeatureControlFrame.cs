/*
 * Wraps an internal feature control frame and exposes its tolerance and three datum cells as
 * trimmed text, with Try-parse methods that turn that text into numbers and datum references. The
 * constructor copies the characteristic, the first non-blank of the first two tolerance cells and
 * the three datum cells, and later calls only read these fields. TryParseTolerance matches one
 * anchored regular expression and scales lengths by the unit factor. Each datum parser goes
 * through TryParseDatum, which strips a trailing material-condition character and requires an
 * all-uppercase symbol, and failures are reported through TryGetHelper.Failed rather than thrown.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using OblaLio.Numeric;

namespace OblaLio.Api.V19
{
    public class FeatureControlFrame : RemoteObject
    {
        private readonly GeometricCharacteristic characteristic;
        private readonly string tolerance;
        private readonly string primary;
        private readonly string secondary;
        private readonly string tertiary;
        /// <summary>
        /// Supplies LengthFactor, which divides the parsed tolerance and projected-zone values.
        /// </summary>
        private readonly IUnits units;

        internal FeatureControlFrame(global::OblaLio.FeatureControlFrame frame, IUnits units)
        {
            this.characteristic = GeometricCharacteristicHelper.ToExternal(frame.Symbol);
            var ts = frame.Tolerances;
            // Falls back to the second tolerance cell only when the first is blank after trimming
            // and a second cell exists; e.g. cells "" and " 0.1 " give "0.1".
            this.tolerance = ts[0].Trim();
            if (string.IsNullOrEmpty(this.tolerance) && 1 < ts.Length)
                this.tolerance = ts[1].Trim();
            var ds = frame.Datums;
            // Reads datum cells 0 to 2, trimmed so the datum parsers never see surrounding spaces.
            this.primary = ds[0].Trim();
            this.secondary = ds[1].Trim();
            this.tertiary = ds[2].Trim();
            this.units = units;
        }

        public GeometricCharacteristic Characteristic
        {
            get { return this.characteristic; }
        }

        public string ToleranceText
        {
            get { return this.tolerance; }
        }

        /// <summary>
        /// On success, diametric tells whether the diameter group matched, materialCondition is
        /// null when no condition character is present, and projectedZone is 0 when the
        /// projected-zone group is absent.
        /// </summary>
        public bool TryParseTolerance(out bool diametric, out double tolerance, out MaterialCondition? materialCondition, out double projectedZone)
        {
            var toleranceText = this.tolerance;
            if (string.IsNullOrEmpty(toleranceText))
                return TryGetHelper.Failed(out diametric, out tolerance, out materialCondition, out projectedZone);

            var diameterText = string.Format("{0}", (char)0xF077);
            var conditionText = string.Format("[{0}{1}{2}]", (char)0xF06D, (char)0xF06C, (char)0xF0DF);
            // The projected-zone group keeps its leading marker character, which is cut off again
            // before the number is parsed.
            var projectedZoneText = string.Format("{0}\\s*[\\d.]+", (char)0xF070);
            // The match is anchored, so leading or trailing text makes the parse fail. A lone "."
            // still matches here and is rejected by the parse below.
            var regex = new Regex(string.Format("^(?<diameter>{0})?\\s*(?<tolerance>{1})\\s*(?<matCondition>{2})?\\s*(?<projectedZone>{3})?$", diameterText, @"[\d.]+", conditionText, projectedZoneText));
            var match = regex.Match(toleranceText);
            if (!match.Success)
                return TryGetHelper.Failed(out diametric, out tolerance, out materialCondition, out projectedZone);

            var group = match.Groups["diameter"];
            diametric = group.Success;

            if (!double.TryParse(match.Groups["tolerance"].Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out tolerance))
                return TryGetHelper.Failed(out diametric, out tolerance, out materialCondition, out projectedZone);

            // Example: text "0.5" with a LengthFactor of 1000 yields 0.0005.
            tolerance = tolerance / this.units.LengthFactor;

            group = match.Groups["matCondition"];
            if (group.Success)
            {
                // The condition group is a one-character class, so its first character alone
                // identifies the condition.
                switch (group.Value[0])
                {
                    case (char)0xF06D:
                        materialCondition = MaterialCondition.MMC;
                        break;
                    case (char)0xF06C:
                        materialCondition = MaterialCondition.LMC;
                        break;
                    case (char)0xF0DF:
                        materialCondition = MaterialCondition.RFS;
                        break;
                    default:
                        return TryGetHelper.Failed(out diametric, out tolerance, out materialCondition, out projectedZone);
                }
            }
            else
            {
                materialCondition = null;
            }

            group = match.Groups["projectedZone"];
            if (group.Success)
            {
                // Substring(1) drops the marker; whitespace left after it is accepted because
                // NumberStyles.Float allows leading white space.
                if (!double.TryParse(group.Value.Substring(1), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out projectedZone))
                    return TryGetHelper.Failed(out diametric, out tolerance, out materialCondition, out projectedZone);

                projectedZone = projectedZone / this.units.LengthFactor;
            }
            else
            {
                projectedZone = 0;
            }

            return true;
        }

        public string PrimaryDatumText
        {
            get { return this.primary; }
        }

        /// <summary>
        /// Text such as "A-B" gives datum A and combined datum B; both parts must parse, or the
        /// whole call fails.
        /// </summary>
        public bool TryParsePrimaryDatum(out DatumReference datum, out DatumReference combinedDatum)
        {
            var datastr = this.primary;
            // With a count of 2, "A-B-C" gives "A" and "B-C", and the second part then fails the
            // uppercase check. Empty pieces are dropped, so "A-" yields one piece, falls through
            // to the single-datum parse and is rejected there because of the hyphen.
            var ds = datastr.Split(new[] { '-' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (ds.Length == 2)
            {
                if (TryParseDatum(ds[0].Trim(), out datum) && TryParseDatum(ds[1].Trim(), out combinedDatum))
                    return true;
                return TryGetHelper.Failed(out datum, out combinedDatum);
            }
            // Without a two-part split the whole text must be one datum, and combinedDatum is
            // null.
            combinedDatum = null;
            return TryParseDatum(datastr, out datum);
        }

        public string SecondaryDatumText
        {
            get { return this.secondary; }
        }

        public bool TryParseSecondaryDatum(out DatumReference datum)
        {
            return TryParseDatum(this.secondary, out datum);
        }

        public string TertiaryDatumText
        {
            get { return this.tertiary; }
        }

        public bool TryParseTertiaryDatum(out DatumReference datum)
        {
            return TryParseDatum(this.tertiary, out datum);
        }

        /// <summary>
        /// Example: "AB" followed by the character mapped to MMC gives symbol "AB" with MMC, "AB"
        /// alone gives a null condition, and "a1" fails because every remaining character must
        /// satisfy char.IsUpper.
        /// </summary>
        private static bool TryParseDatum(string text, out DatumReference datum)
        {
            if (string.IsNullOrEmpty(text))
                return TryGetHelper.Failed(out datum);

            var count = text.Length;
            var lastChar = text[count - 1];
            MaterialCondition? cond = null;
            switch (lastChar)
            {
                case (char)0xF06D:
                    cond = MaterialCondition.MMC;
                    break;
                case (char)0xF06C:
                    cond = MaterialCondition.LMC;
                    break;
                case (char)0xF0DF:
                    cond = MaterialCondition.RFS;
                    break;
            }
            // Only a recognised condition character is excluded from the symbol; any other last
            // character stays and must pass the uppercase check.
            if (cond.HasValue)
                count--;

            if (!text.Take(count).All(char.IsUpper))
                return TryGetHelper.Failed(out datum);

            datum = new DatumReference(text.Substring(0, count), cond);
            return true;
        }
    }
}
