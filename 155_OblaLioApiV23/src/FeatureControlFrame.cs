using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Represents a feature control frame part of a GD&amp;T set.
    /// </summary>
    public class FeatureControlFrame : RemoteObject
    {
        const char DiameterChar = '\uF077';
        const char MaximumMaterialChar = '\uF06D';
        const char LeastMaterialChar = '\uF06C';
        const char RegardlessOfFeatureSizeChar = '\uF0DF';
        const char ProjectedZoneChar = '\uF070';

        readonly GeometricCharacteristic characteristic;
        readonly string tolerance;
        readonly string primary;
        readonly string secondary;
        readonly string tertiary;

        readonly IUnits units;

        internal FeatureControlFrame(OblaLio.FeatureControlFrame frame, IUnits units)
        {
            characteristic = GeometricCharacteristicHelper.ToExternal(frame.Symbol);

            string[] tolerances = frame.Tolerances;
            
            // The first tolerance slot is used when it has text; the second slot is read only when
            // the first is blank. Indexing [0] assumes the array has at least one entry.
            tolerance = tolerances[0].Trim();
            if (string.IsNullOrEmpty(tolerance) && tolerances.Length > 1)
                tolerance = tolerances[1].Trim();

            string[] datums = frame.Datums;

            // Indexing assumes the frame always supplies three datum slots. Each slot is trimmed
            // once here, so the parsers below work on trimmed text.
            primary = datums[0].Trim();
            secondary = datums[1].Trim();
            tertiary = datums[2].Trim();

            this.units = units;
        }

        /// <summary>
        /// Gets the symbol of the GD&amp;T set.
        /// </summary>
        public GeometricCharacteristic Characteristic
        {
            get { return characteristic; }
        }

        /// <summary>
        /// Gets the text defining the tolerance part of the feature control frame.
        /// </summary>
        public string ToleranceText
        {
            get { return tolerance; }
        }

        /// <summary>
        /// Attempts to parse the tolerance part of the feature control frame. 
        /// </summary>
        /// <param name="diametric">When the method returns, contains <c>true</c> if the tolerance is
        /// a diametric tolerance; otherwise, contains <c>false</c>.</param>
        /// <param name="tolerance">When the method returns, contains the value of the tolerance.</param>
        /// <param name="materialCondition">When the method returns, contains the material condition if specified,
        /// or <c>null</c> if no material condition is specified, or the enum's default value if there is a 
        /// problem retrieving the material condition value.</param>
        /// <param name="projectedZone">When the method returns, contains the projected zone if specified,
        /// or zero if there is not a projected zone specified, or the literal's default value if there is a 
        /// problem retrieving the projected zone value.</param>
        /// <returns><c>true</c> if the method was able to parse the tolerance part of the frame; otherwise, <c>false</c>.</returns>
        public bool TryParseTolerance(out bool diametric, out double tolerance, out MaterialCondition? materialCondition, out double projectedZone)
        {
            string source = this.tolerance;

            if (string.IsNullOrEmpty(source))
                return TryGetHelper.Failed(out diametric, out tolerance, out materialCondition, out projectedZone);

            string diameterGlyph = string.Format("{0}", DiameterChar);
            string materialConditionGlyphs = string.Format("[{0}{1}{2}]", 
                                                           MaximumMaterialChar,
                                                           LeastMaterialChar,
                                                           RegardlessOfFeatureSizeChar);
            // The projected zone group takes the glyph together with its number, so the value
            // parse below has to skip the first character.
            string projectedZoneGlyph = string.Format("{0}\\s*[\\d.]+", ProjectedZoneChar);

            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(
                string.Format(
                @"^(?<diameter>{0})?\s*(?<tolerance>{1})\s*(?<matCondition>{2})?\s*(?<projectedZone>{3})?$",
                diameterGlyph,
                "[\\d.]+",
                materialConditionGlyphs,
                projectedZoneGlyph
                ));

            System.Text.RegularExpressions.Match match = regex.Match(source);

            if (!match.Success)
                return TryGetHelper.Failed(out diametric, out tolerance, out materialCondition, out projectedZone);

            System.Text.RegularExpressions.Group diameterGroup = match.Groups["diameter"];
            diametric = diameterGroup.Success;

            if (!double.TryParse(match.Groups["tolerance"].Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out tolerance))
                return TryGetHelper.Failed(out diametric, out tolerance, out materialCondition, out projectedZone);

			// The tolerance in the frame text is in display units and is converted here by
			// dividing by LengthFactor. With a factor of 1000, "0.05" becomes 0.00005.
			tolerance = tolerance / units.LengthFactor;

            System.Text.RegularExpressions.Group matCondGroup = match.Groups["matCondition"];
            if (matCondGroup.Success)
            {
                // The material condition group matches exactly one glyph from the character class,
                // so checking the first character is enough. The default branch can only be
                // reached if the pattern and these cases get out of step.
                switch (matCondGroup.Value[0])
                {
                case MaximumMaterialChar:
                    materialCondition = global::OblaLio.Api.V23.MaterialCondition.MMC;
                    break;
                case LeastMaterialChar:
                    materialCondition = global::OblaLio.Api.V23.MaterialCondition.LMC;
                    break;
                case RegardlessOfFeatureSizeChar:
                    materialCondition = global::OblaLio.Api.V23.MaterialCondition.RFS;
                    break;
                default:
                    return TryGetHelper.Failed(out diametric, out tolerance, out materialCondition, out projectedZone);
                }
            }
            else
            {
                materialCondition = null;
            }

            System.Text.RegularExpressions.Group zoneGroup = match.Groups["projectedZone"];
            if (zoneGroup.Success)
            {
                // Substring(1) drops the projected zone glyph, and leading spaces are left for
                // double.TryParse to accept. Dividing by LengthFactor puts the value in the same
                // units as the tolerance.
                if (!double.TryParse(zoneGroup.Value.Substring(1), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out projectedZone))
                    return TryGetHelper.Failed(out diametric, out tolerance, out materialCondition, out projectedZone);

				projectedZone = projectedZone / units.LengthFactor;
            }
            else
            {
                projectedZone = 0;
            }

            return true;
        }

        /// <summary>
        /// Gets the text defining the primary datum part of the feature control frame.
        /// </summary>
        public string PrimaryDatumText
        {
            get { return primary; }
        }

        /// <summary>
        /// Attempts to parse the primary datum part of the feature control frame.
        /// </summary>
        /// <param name="datum">When the method returns, contains the primary datum reference
        /// associated with the feature control frame.</param>
        /// <param name="combinedDatum">When the method returns, contains the combined datum reference
        /// associated with the feature control frame.</param>
        /// <returns><c>true</c> if the method was able to parse the datum; otherwise, <c>false</c>.</returns>
        public bool TryParsePrimaryDatum(out DatumReference datum, out DatumReference combinedDatum)
        {
            string source = this.primary;

            // A count of 2 splits only on the first '-', so "A-B-C" gives "A" and "B-C", and the
            // second part then fails the uppercase check. When there is no '-', or a side is empty
            // and gets removed, the whole text is parsed as a single datum.
            string[] datums = source.Split(new char[]{'-'}, 2, System.StringSplitOptions.RemoveEmptyEntries);
            if (datums.Length == 2)
            {
                if (!TryParseDatum(datums[0].Trim(), out datum))
                {
                    return TryGetHelper.Failed(out datum, out combinedDatum);
                }

                if (!TryParseDatum(datums[1].Trim(), out combinedDatum))
                {
                    return TryGetHelper.Failed(out datum, out combinedDatum);
                }

                return true;
            }

            // Single datum case: combinedDatum is null. An empty primary text fails inside
            // TryParseDatum.
            combinedDatum = null;

            return TryParseDatum(source, out datum);
        }

        /// <summary>
        /// Gets the text defining the secondary datum part of the feature control frame.
        /// </summary>
        public string SecondaryDatumText
        {
            get { return secondary; }
        }

        /// <summary>
        /// Attempts to parse the secondary datum part of the feature control frame.
        /// </summary>
        /// <param name="datum">When the method returns, contains the secondary datum associated with
        /// the feature control frame.</param>
        /// <returns><c>true</c> if the method was able to parse the datum; otherwise, <c>false</c>.</returns>
        public bool TryParseSecondaryDatum(out DatumReference datum)
        {
            return TryParseDatum(secondary, out datum);
        }

        /// <summary>
        /// Gets the text defining the tertiary datum part of the feature control frame.
        /// </summary>
        public string TertiaryDatumText
        {
            get { return tertiary; }
        }

        /// <summary>
        /// Attempts to parse the tertiary datum part of the feature control frame.
        /// </summary>
        /// <param name="datum">When the method returns, contains the tertiary datum associated with
        /// the feature control frame.</param>
        /// <returns><c>true</c> if the method was able to parse the datum; otherwise, <c>false</c>.</returns>
        public bool TryParseTertiaryDatum(out DatumReference datum)
        {
            return TryParseDatum(tertiary, out datum);
        }

        /// <summary>
        /// The rule is an optional trailing material condition glyph after uppercase letters only.
        /// For example "AB" followed by the MMC glyph gives symbol "AB" with MMC.
        /// </summary>
        static bool TryParseDatum(string text, out DatumReference datum)
        {
            if (string.IsNullOrEmpty(text))
                return TryGetHelper.Failed(out datum);

            int datumLength = text.Length;
            char lastCharacter = text[datumLength - 1];
            MaterialCondition? matCondition = null;

            switch (lastCharacter)
            {
            case MaximumMaterialChar:
                matCondition = MaterialCondition.MMC;
                break;
            case LeastMaterialChar:
                matCondition = MaterialCondition.LMC;
                break;
            case RegardlessOfFeatureSizeChar:
                matCondition = MaterialCondition.RFS;
                break;
            }

            // The glyph is removed from the symbol. A text made only of a glyph leaves an empty
            // symbol, which passes the loop, so it succeeds with symbol "".
            if (matCondition != null)
                --datumLength;

            foreach (char c in text.Substring(0, datumLength))
            {
                // Digits, spaces and lowercase letters all cause failure. Because of this, an
                // untrimmed combined datum would fail.
                if (!(char.IsUpper(c)))
                {
                    return TryGetHelper.Failed(out datum);
                }
            }

            datum = new DatumReference(text.Substring(0, datumLength), matCondition);

            return true;
        }
    }
}
