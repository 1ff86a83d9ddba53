/*
 * Converts between user-typed scale strings, numeric scales and scale formats, snaps arbitrary
 * scales to standard values, and reads or changes the view scale an object exposes directly or
 * through its scaled detail settings. Parsing tries a fraction with a known divider, then a plain
 * fixed-point number, then an evaluated expression, and reports which format would reproduce the
 * input. The standard-scale search feeds the nearby-scale list, which is merged with an object's
 * recent scales into a sorted, duplicate-free list for scale pickers. The fraction parser keeps a
 * per-thread regex cache, and a string converter at the end turns text into and out of
 * ScaleValuePair.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio.Annotations
{
    public static class ScaleHelper
    {
        // An accuracy of +/- 1E-06 on a scale roughly gives 7-9 significant digits, already surpassing the
        // level of accuracy that the Scale controls show.  A tolerance of +/- 1E-12 is plenty more than we would
        // ever need to determine if a scale is correct.  It is only used for display purposes.
        // Note that this accuracy relates to the way we parse and format values.  It is not related to the accuracy
        // used in calculations and comparisons in the internal model, which is specified by Accuracy.DoubleAccuracy.
        private const double DefaultScaleFormatAccuracy = 1e-12;
        /// <summary>
        /// The {0} slot receives the escaped divider; both numbers are unsigned digit runs, and the
        /// divider group also captures the whitespace around the divider so the spacing can be
        /// reproduced.
        /// </summary>
        private static readonly string regexTemplate = @"^\s*(?<numerator>\d+)(?<divider>\s*{0}\s*)(?<denominator>\d+)\s*$";   // e.g. "10 | 8"
        /// <summary>
        /// Each thread keeps its own compiled regex together with the divider it was built for, so
        /// concurrent parses on different threads never share or overwrite the cache; the fields
        /// are left uninitialized because a ThreadStatic initializer would only run for one thread.
        /// </summary>
        [ThreadStatic]
        private static Regex regex;
        [ThreadStatic]
        private static String regexDivider;

        /// <summary>
        /// Fallback format with denominator 1.0, returned when no object supplies a scale of its
        /// own.
        /// </summary>
        private static IScaleFormat defaultWindowScaleFormat = new FractionalScaleFormat( 1.0 );

        /// <summary>
        /// The last four members are aliases sharing the values of earlier ones, so a switch over
        /// this enum only needs cases for the first five.
        /// </summary>
        public enum ClosestScaleOption
        {
            Closest,
            ClosestEqualOrSmaller,
            ClosestSmaller,
            ClosestLargerOrEqual,
            ClosestLarger,
            /// <summary>Rounds down: the closest standard scale no larger than the value.</summary>
            Down = ClosestEqualOrSmaller,
            /// <summary>Snaps to the nearest standard scale.</summary>
            Auto = Closest,
            /// <summary>Snaps down to the closest standard scale no larger than the value.</summary>
            Lower = ClosestEqualOrSmaller,
            /// <summary>Snaps up to the closest standard scale no smaller than the value.</summary>
            Upper = ClosestLargerOrEqual,
        }
        /// <summary>
        /// Number of standard scales AddNearbyScales collects in each direction, above and below
        /// the current scale.
        /// </summary>
        public const Int32 MaxNearbyScales = 2;
        /// <summary>
        /// Upper bound on the length of the array SaveRecentScale returns, with the newly saved
        /// scale counted.
        /// </summary>
        public const Int32 MaxRecentScales = 5;


        /// <summary>
        /// Returns <c>true</c> if scale is greater than 1.0e-7 and less than 1.0e7 (1.0e10 in small units modeling).
        /// </summary>
        public static Boolean IsValidScale( Double scale )
        {
            // NaN and infinities are rejected before the range check, so they never reach the
            // tolerance comparison.
            if( Double.IsInfinity( scale ) ||
                Double.IsNaN( scale ) )
            {
                return false;
            }
            var minScale = 1.0e-7;
            // The upper bound depends on the small-units modeling option, so the same scale can be
            // valid in one mode and invalid in the other.
            var maxScale = IncubatorOptions.SmallUnitsModeling ? 1.0e10 : 1.0e7;
            
            var range = new Interval( minScale, maxScale );
            // In our check we allow for a little bit of numerical inaccuracy
            return range.Contains( scale, Accuracy.DoubleAccuracy );
        }

        /// <summary>
        /// Returns <c>true</c> if the two scales are within 1e-12 of each other.
        /// This amount of accuracy should be plenty enough for any calculations regarding scale.
        /// </summary>
        public static Boolean EqualScales( Double scale1, Double scale2 )
        {
            // The same 1e-12 is passed for both tolerance arguments, making this a looser test
            // than the model's own double comparisons.
            return Accuracy.WithinTolerance( scale1, scale2, DefaultScaleFormatAccuracy, DefaultScaleFormatAccuracy );
        }

        #region Error Messages
        public static String GetInvalidScaleFormatErrorMessage()
        {
            return Resources.InvalidUserScaleException;
        }
        public static String GetInvalidScaleFormatErrorMessage<T>( T userValue )
        {
            // string.Format throws if the resource format string is malformed; the catch then
            // falls back to the plain message without the user's value.
            try
            {
                return string.Format( Resources.InvalidUserScaleExceptionFormatString, userValue );
            }
            catch( Exception )
            {
                return GetInvalidScaleFormatErrorMessage(); // we don't care why that failed
            }
        }
        #endregion

        /// <summary>
        /// Finds a power of baseDenominator that writes value exactly as a fraction. Zero yields 1
        /// and false; a whole number yields 1 and true. For value 0.125 and base 2, log2 is exactly
        /// -3, so the first test is 2^-2 = 0.25, and the loop tries 0.25, 0.5, 1, 2, 4 and 8; only
        /// at 8 does Round(1)/8 give back 0.125, so 8 is returned. For 2.5 and base 10 the first
        /// test, 10, already gives 25/10.
        /// </summary>
        public static Boolean TryFindCompatibleDenominator( Double value, Double baseDenominator, out Double denominator )
        {
            // The sign is dropped, so -0.125 gets the same denominator as 0.125.
            value = Math.Abs( value );			// Check always for closest fraction
            if( EqualScales( value, 0.0 ) )	// Value is effectively 0
            {
                denominator = 1.0;
                return false;
            }
            else if( EqualScales( value, Math.Round( value ) ) ) // Value is effectively just an integer
            {
                denominator = 1.0;
                return true;
            }
            var exp = Math.Log( value, baseDenominator );	// Get rounded exponent
            // An exponent within tolerance of an integer is kept as it is, so an exact power of
            // the base is not pushed down a step by floor.
            if( !Accuracy.EqualDoubles( exp, Math.Round( exp ) ) )
            {
                exp = Math.Floor( exp );
            }

            // For exponents below -1 the search starts at base^(exp+1), a value under 1; otherwise
            // it starts at the base itself.
            var test = exp < -1 ? Math.Pow( baseDenominator, exp + 1.0 ) : baseDenominator;
            // Six successive powers are tried; if none rounds back to value, the method reports
            // failure with denominator 1.
            for( var i = 0; i < 6; i++ )			// Check up to 6 powers
            {
                if( EqualScales( Math.Round( value * test ) / test, value ) )
                {
                    denominator = test;
                    return true;
                }
                test *= baseDenominator;
            }

            // No compatible denominator found within 6 powers
            denominator = 1.0;
            return false;
        }
        

        #region Parse

        /// <summary>
        /// Do all the helpful things we know to do to try to parse a user's scale string.
        /// </summary>
        public static Boolean TryParse( String userString, IScaleFormat knownFormat, out Double scale, out IScaleFormat scaleFormat )
        {
            Boolean formatAmbiguous;
            // Any parse failure returns false here, before the known format is consulted.
            if( !TryParse( userString, out scale, out scaleFormat, out formatAmbiguous ) ) { return false; }

            // If the parsed style differs from the known one and was only guessed, prefer a format compatible with the known one.
            IScaleFormat newScaleFormat;
            // The known format is only preferred when the parsed format was a guess, which in the
            // four-output overload happens only on the expression path.
            if( knownFormat != null && scaleFormat.Style != knownFormat.Style && formatAmbiguous && 
                knownFormat.TryCreateCompatibleFormat( scale, out newScaleFormat ) )
            {
                scaleFormat = newScaleFormat;
            }

            // A successful parse always produces a format, so this is true whenever the inner
            // parse succeeded.
            return (scaleFormat != null);
        }

        /// <summary>
        /// Do the minimum we do everywhere to try to parse a user's scale string to a double.
        /// </summary>
        public static Boolean TryParse( String userString, out Double scale )
        {
            IScaleFormat scaleFormat;
            Boolean formatAmbiguous;
            return TryParse( userString, out scale, out scaleFormat, out formatAmbiguous );
        }
        public static Boolean TryParse( String userString, out Double scale, out IScaleFormat scaleFormat )
        {
            Boolean formatAmbiguous;
            return TryParse( userString, out scale, out scaleFormat, out formatAmbiguous );
        }

        /// <summary>
        /// Try to parse user input into a double, and provide a scale format that would generate the same string.
        /// </summary>
        /// <param name="userString">The input the user wrote in a control.</param>
        /// <param name="scale">The value to use as the scale.</param>
        /// <param name="scaleFormat">The format from the user's input.</param>
        /// <param name="formatAmbiguous"><c>true</c> if we made assumptions about the format's parameters.</param>
        /// <returns><c>true</c> if we are able to use the user's input as a scale.</returns>
        public static Boolean TryParse( String userString, out Double scale, out IScaleFormat scaleFormat, out Boolean formatAmbiguous )
        {
            // Null and empty input fail immediately with scale 1.0 and no format.
            if( string.IsNullOrEmpty( userString ) )
            {
                scaleFormat = null;
                scale = 1.0;
                formatAmbiguous = false;
                return false;
            }

            String dividerString;
            Double denominator;

            // Fractions are tried first so input with a recognised divider keeps that divider and
            // its reduced denominator in the returned format.
            if( TryParseAsFraction( userString, out scale, out dividerString, out denominator ) )
            {
                scaleFormat = new FractionalScaleFormatWithDivider( dividerString, denominator );
                formatAmbiguous = false;
                return true;
            }

            Int32 numberOfDigits;
            // Plain numbers come before the expression parser so they yield an unambiguous decimal
            // format.
            if( TryParseAsFixedPointDecimal( userString, out scale, out numberOfDigits ) )
            {
                scaleFormat = new DecimalScaleFormat( numberOfDigits );
                formatAmbiguous = false;
                return true;
            }

            // Only this path marks the format as ambiguous, which lets the known-format overload
            // swap in a compatible format.
            if( TryParseAsExpression( userString, out scale, out numberOfDigits ) )
            {
                scaleFormat = new DecimalScaleFormat( numberOfDigits );
                formatAmbiguous = true;
                return true;
            }

            scaleFormat = null;
            scale = 1.0;
            formatAmbiguous = false;
            return false;
        }

        public static Boolean TryParseAsFixedPointDecimal( String userString, out Double scale, out Int32 numberOfDigits )
        {
            try
            {
                // Every failure exit goes through TryGetHelper.Failed, which assigns both out
                // parameters.
                if( string.IsNullOrEmpty( userString ) ) { return TryGetHelper.Failed( out scale, out numberOfDigits ); }

                // The number styles allow no sign and no exponent, so "-2" or "1e3" fail here and
                // are left to the expression parser; the current culture decides the decimal and
                // group separators.
                if( Double.TryParse( userString, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out scale ) &&
                    IsValidScale( scale ) )
                {
                    if( !Length.ParseNumberOfDigits( userString, scale, DefaultScaleFormatAccuracy, out numberOfDigits ) )
                    {
                        // Throwing here lands in the catch below, so a digit count that cannot be
                        // derived becomes an ordinary false rather than an escaping exception.
                        throw new FormatException( GetInvalidScaleFormatErrorMessage( userString ) );
                    }
                    return true;
                }
            }
            catch( Exception ) { }
            return TryGetHelper.Failed( out scale, out numberOfDigits );
        }

        public static Boolean TryParseAsExpression( String userString, out Double scale, out Int32 numberOfDigits )
        {
            try
            {
                // Parser errors, out-of-range values and digit-count failures all throw inside
                // this try and are turned into a false with scale 1.0 and 0 digits.
                var expr = new ExpressionParser().Parse( userString );
                scale = expr.Value;
                if( !IsValidScale( scale ) )
                {
                    throw new FormatException( GetInvalidScaleFormatErrorMessage( userString ) ); // should be fraction
                }

                if( !Length.ParseNumberOfDigits( userString, scale, DefaultScaleFormatAccuracy, out numberOfDigits ) )
                {
                    throw new FormatException( GetInvalidScaleFormatErrorMessage( userString ) ); // should be fraction
                }
                return true;
            }
            catch( Exception ) { }

            scale = 1.0;
            numberOfDigits = 0;
            return false;
        }

        public static Boolean TryParseAsFraction( String userString, out Double scale, out String dividerString, out Double denominator )
        {
            // Dividers are tried in the order the collection gives them, and the first one whose
            // pattern matches decides the result.
            foreach( var candidateDivider in FractionalScaleDividers.TrimmedStandardFractionalDividers )
            {
                if( TryParseAsFraction( userString, candidateDivider, out scale, out dividerString, out denominator ) )
                {
                    return true;
                }
            }

            scale = 1.0;
            dividerString = string.Empty;
            denominator = 1.0;
            return false;
        }

        /// <summary>
        /// Parses "numerator divider denominator" for one specific divider and reduces the fraction
        /// by its greatest common divisor. For "10 | 8" the numbers are 10 and 8, the gcd is 2, the
        /// denominator becomes 4 and the scale 10 / 2 / 4 = 1.25.
        /// </summary>
        public static Boolean TryParseAsFraction( String userString, String candidateDivider, out Double scale, out String dividerString, out Double denominator )
        {
            try
            {
                candidateDivider = candidateDivider.Trim();
                // The cached regex is rebuilt only when the trimmed divider differs from the one
                // it was built for, so repeated parses with the same divider reuse it.
                if( regex == null || regexDivider != candidateDivider )
                {
                    // The divider is escaped before it is inserted into the pattern, so it is
                    // read as literal text, not as regex syntax.
                    regex = new Regex( String.Format( regexTemplate, Regex.Escape( candidateDivider ) ), RegexOptions.IgnoreCase );
                    regexDivider = candidateDivider;
                }

                var match = regex.Match( userString );
                if( match != null && match.Success )
                {
                    // A digit run too long for Int32 makes int.Parse throw, which the catch turns
                    // into a false.
                    var numerator = int.Parse( match.Groups[@"numerator"].Value );
                    dividerString = match.Groups[@"divider"].Value;
                    var rawDenominator = int.Parse( match.Groups[@"denominator"].Value );
                    // A zero on either side is rejected; this also keeps the gcd and the division
                    // below away from zero.
                    if( numerator < 1 || rawDenominator < 1 )
                    {
                        throw new FormatException( GetInvalidScaleFormatErrorMessage( userString ) );
                    }
                    Double gcd = Length.GetGcd( numerator, rawDenominator );
                    denominator = rawDenominator / gcd;
                    // numerator / gcd is evaluated in double because gcd is a Double, so the
                    // division by the denominator is not integer division.
                    scale = numerator / gcd / denominator;
                    if( !IsValidScale( scale ) )
                    {
                        throw new FormatException( GetInvalidScaleFormatErrorMessage( scale ) );
                    }
                    return true;
                }
                // if this regex match was not successful, we can still parse decimal value
            }
            catch( Exception ) { }

            scale = 1.0;
            dividerString = string.Empty;
            denominator = 1.0;
            return false;
        }

        /// <summary>
        /// Returns 1 unless both inputs are within tolerance of whole numbers; for example 2.5 and
        /// 4 return 1 because 2.5 is not whole.
        /// </summary>
        public static Double GetGcd( Double numerator, Double denominator )
        {
            var roundedNumerator = Math.Round( numerator );
            var roundedDenominator = Math.Round( denominator );
            if( !Accuracy.EqualDoubles( numerator, roundedNumerator ) ||
                !Accuracy.EqualDoubles( denominator, roundedDenominator ) )
            {
                return 1.0;
            }

            try
            {
                // Signs are dropped before the integer gcd; any exception from the casts, from Abs
                // or from Length.GetGcd is swallowed and the method returns 1.
                var intNumerator = Math.Abs( (Int32)roundedNumerator );
                var intDenominator = Math.Abs( (Int32)roundedDenominator );
                return Length.GetGcd( intNumerator, intDenominator );
            }
            catch( Exception ) { }

            return 1.0;
        }
        #endregion

        #region Accessors
        /// <summary>
        /// This may modify detail properties, but does not touch the object itself.
        /// </summary>
        public static void UpdateDetailSettingsFromScaleFormat( IHasViewScale hasScale, IScaleFormat scaleFormat, out IScaleFormat updatedScaleFormat )
        {
            // The out parameter starts as the given format, so every early return hands back the
            // input unchanged.
            updatedScaleFormat = scaleFormat;
            if( scaleFormat == null ) { return; }
            // hasScale must be non-null whenever scaleFormat is non-null, since its current format
            // is read here.
            if( scaleFormat.Equals( hasScale.ScaleFormat ) ) { return; }

            var fractionalFormat = scaleFormat as IFractionalScaleFormat;
            if( fractionalFormat == null )
            {
                return;
            }

            // update DetailProperties, if possible
            var settings = DetailSettingsHelper.GetSettings( (IEvaluation)hasScale );
            if( settings != null )
            {
                var userDivider = fractionalFormat.GetFractionalDivider( settings );
                if( settings.FractionalScaleDivider != userDivider )
                {
                    // The divider is changed on a local copy, which is then installed as the user
                    // settings of the effective parent, rather than on the settings object read
                    // above.
                    var newSettings = settings.CreateLocalCopy();

                    newSettings.FractionalScaleDivider = userDivider;

                    var parent = DetailSettingsHelper.GetEffectiveDetailSettingsParent( (IEvaluation)hasScale );
                    if( parent != null )
                    {
                        parent.DemandSettings.UserSettings = newSettings;
                    }
                }
            }

            // Whether or not settings were written, a fractional format of another type is
            // replaced by a plain FractionalScaleFormat built from it.
            if( !( updatedScaleFormat is FractionalScaleFormat ) )
            {
                updatedScaleFormat = new FractionalScaleFormat( fractionalFormat );
            }
        }

        public static Boolean HasModifiableViewScale( IEvaluation obj )
        {
            Double scale;
            String scaleText;
            IScaleFormat scaleFormat;
            return HasModifiableViewScale( obj, out scale, out scaleText, out scaleFormat );
        }

        public static Boolean HasModifiableViewScale( IEvaluation obj, out Double scale, out String scaleText, out IScaleFormat scaleFormat )
        {
            IHasModifiableViewScale hasScale;
            return HasModifiableViewScale( obj, out scale, out scaleText, out scaleFormat, out hasScale );
        }

        public static Boolean HasModifiableViewScale( IEvaluation obj, out Double scale, out String scaleText, out IScaleFormat scaleFormat, out IHasModifiableViewScale hasScale )
        {
            // A null or deleted object gets scale 1.0 and the default fractional format, and the
            // method returns false.
            if( ( obj == null ) || obj.IsDeleted )
            {
                scale = 1.0;
                scaleFormat = defaultWindowScaleFormat;
                scaleText = scaleFormat.Format( scale, Units.Default, DetailSettingsHelper.GetSettings( obj ) );
                hasScale = null;
                return false;
            }

            IHasDetailSettings<IScaledDetailSettings> hasDetailSettings = null;

            // is it this object?
            hasScale = obj as IHasModifiableViewScale;
            if( hasScale == null )
            {
                // we only want to work with settings that are supposed to set a scale.
                // They may have scales that are not used and would be confusing to expose to the user to edit.
                hasDetailSettings = DetailSettingsHelper.GetDetailSettingsParent<IScaledDetailSettings>( obj );
                if( hasDetailSettings != null )
                {
                    hasScale = hasDetailSettings.DetailSettings;
                }
            }

            if( hasScale == null )
            {
                var units = DocumentUnitHelper.GetUnits( obj );
                scale = 1.0;
                scaleFormat = defaultWindowScaleFormat;
                scaleText = scaleFormat.Format( scale, units, DetailSettingsHelper.GetSettings( obj ) );
            }
            else
            {
                scale = hasScale.Scale;
                scaleFormat = hasScale.ScaleFormat;
                scaleText = hasScale.ScaleText;
            }

            // This can be true while scale, format and text are the defaults: that happens when a
            // scaled-settings parent exists but its DetailSettings is null.
            return (hasScale != null || hasDetailSettings != null);
        }

        /// <summary>
        /// Returns the object itself when it holds a modifiable scale, otherwise the DemandSettings
        /// of its scaled-settings parent, and null when there is no such parent or the object is
        /// deleted.
        /// </summary>
        public static IHasModifiableViewScale DemandModifiableViewScale( IEvaluation obj )
        {
            var modifiable = obj as IHasModifiableViewScale;
            if( modifiable != null )
            {
                return modifiable;
            }

            try
            {
                var detailSettings = DetailSettingsHelper.GetDetailSettingsParent<IScaledDetailSettings>( obj );
                if( detailSettings != null )
                {
                    return detailSettings.DemandSettings;
                }
            }
            catch( EvaluationDeletedException )
            {
                return null;
            }

            return null;
        }

        /// <summary>
        /// Snaps idealScale to a standard scale: within its decade the candidates are 1, 2, 4, 5,
        /// 10, 20 and 40 times 10^floor(log10 idealScale), compared by distance in log10.
        /// idealScale must be positive because its logarithm is taken. For Closest and 3, log10 is
        /// 0.477: 1 is 0.477 away, 2 is 0.176, 4 is 0.125 and 5 is 0.222, so the search stops at 5
        /// and returns 4.
        /// </summary>
        public static void FindStandardScale( Double idealScale, ClosestScaleOption option, out Double scale, out Double denominator )
        {
            var idealScaleLog10 = Math.Log10( idealScale );
            if( option == ClosestScaleOption.ClosestSmaller )
            {
                // Shifting the log by 0.01, a factor of about 1.023, moves an exact standard scale
                // off itself so the strict options reach its neighbour. With ClosestSmaller and 2
                // the shifted log is 0.291, 2 lies above it, and the result is 1.
                idealScaleLog10 -= 0.01;
            }
            else if( option == ClosestScaleOption.ClosestLarger )
            {
                idealScaleLog10 += 0.01;
            }


            var standardScale = 1.0;
            // The floor of the possibly shifted log fixes the decade, and the 1 x 10^exponent
            // candidate is the starting best with its own distance.
            var exponent = Math.Floor( idealScaleLog10 );
            var standardScaleLog10Distance = Math.Abs( idealScaleLog10 - exponent );

            var useSmallest = true;
            foreach( var multiplier in Walk.Over( 2.0, 4.0, 5.0, 10.0, 20.0, 40.0 ) )
            {
                var log10Distance = Math.Log10( multiplier );
                var distance = exponent + log10Distance;
                var newStandardScaleLog10Distance = Math.Abs( idealScaleLog10 - distance );
                var difference = newStandardScaleLog10Distance - standardScaleLog10Distance;

                var isFinal = false;

                switch( option )
                {
                    // Candidates rise monotonically, so once one is farther than the current best,
                    // every later one would be too and the loop stops.
                    case ClosestScaleOption.Closest:
                        if( Accuracy.LengthIsNegative( difference ) )
                        {
                            standardScale = multiplier;
                            standardScaleLog10Distance = newStandardScaleLog10Distance;
                        }
                        else if( Accuracy.LengthIsPositive( difference ) )
                        {
                            isFinal = true;
                        }
                        break;
                    // A candidate above the target ends the search; below it, the closer candidate
                    // replaces the best.
                    case ClosestScaleOption.ClosestEqualOrSmaller:
                    case ClosestScaleOption.ClosestSmaller:
                        if( Accuracy.LengthIsPositive( distance - idealScaleLog10 ) )
                        {
                            isFinal = true;
                        }
                        else if( Accuracy.LengthIsNegative( difference ) )
                        {
                            standardScale = multiplier;
                            standardScaleLog10Distance = newStandardScaleLog10Distance;
                        }

                        break;
                    // Only candidates at or above the target can replace the best, and only when
                    // they are closer in log10 than it; the loop runs through every multiplier.
                    case ClosestScaleOption.ClosestLargerOrEqual:
                        if( !Accuracy.LengthIsNegative( distance - idealScaleLog10 ) )
                        {
                            if( Accuracy.LengthIsNegative( difference ) )
                            {
                                standardScale = multiplier;
                                standardScaleLog10Distance = newStandardScaleLog10Distance;
                            }
                        }
                        break;
                    // On the first multiplier, 2, the candidate is taken if it lies at or above
                    // the target, regardless of distance. With ClosestLarger and 2 the shifted log
                    // is 0.311, so 2 is skipped and 4 (0.291 away, closer than 1) wins.
                    case ClosestScaleOption.ClosestLarger:
                        if( !Accuracy.LengthIsNegative( distance - idealScaleLog10 ) )
                        {
                            if( useSmallest || Accuracy.LengthIsNegative( difference ) )
                            {
                                standardScale = multiplier;
                                standardScaleLog10Distance = newStandardScaleLog10Distance;
                            }
                        }
                        break;
                }

                useSmallest = false;
                if( isFinal )
                {
                    break;
                }
            }

            // Below 1, the denominator is the reciprocal, doubled when not whole: 0.4 gives 2.5
            // and so 5 (0.4 is 2/5), while 0.04 gives 25 directly. Scales of 1 or more keep
            // denominator 1.
            scale = standardScale * Math.Pow( 10, exponent );
            if( Accuracy.LengthIsNegative( scale - 1.0 ) )
            {
                denominator = 1.0 / scale;
                if( !Accuracy.EqualDoubles( denominator, Math.Round( denominator ) ) )
                {
                    denominator *= 2.0;
                }
            }
            else
            {
                denominator = 1.0;
            }
        }
        /// <summary>
        /// Rounds autoScale down to a standard scale and formats it as a fraction, using the
        /// divider from the object's effective scaled settings, or the default divider when there
        /// are none.
        /// </summary>
        public static String CreateScaleText( IEvaluation obj, Double autoScale )
        {
            // create text automatically
            Double autoScaleCloser, autoScaleDenominator;
            FindStandardScale( autoScale, ScaleHelper.ClosestScaleOption.ClosestEqualOrSmaller, out autoScaleCloser, out autoScaleDenominator );

            var settings = DetailSettingsHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>( obj );
            IDoubleFormatter autoFormat = new FractionalScaleFormatWithDivider( ( settings == null ) ? FractionalScaleDividers.DefaultFractionalDivider : ( (IUserDetailSettings)settings ).FractionalScaleDivider, autoScaleDenominator );
            return autoFormat.Format( autoScaleCloser, Units.Default, settings );
        }

        /// <summary>
        /// A null format is stored as a decimal format with zero digits.
        /// </summary>
        public static DefaultDrawingScaleFormat ToSettings( IScaleFormat format )
        {
            if( format == null )
            {
                return new DefaultDrawingScaleFormat( ScaleFormatType.Decimal, 0, 0, null );
            }
            return format.ToSettings();
        }

        /// <summary>
        /// A null setting or an unrecognised format type both come back as a decimal format with
        /// zero digits.
        /// </summary>
        public static IScaleFormat FromSettings( DefaultDrawingScaleFormat settingsFormat )
        {
            if( settingsFormat == null )
            {
                return new DecimalScaleFormat( 0 );
            }
            switch( settingsFormat.FormatType )
            {
                case ScaleFormatType.Decimal:
                    return new DecimalScaleFormat( settingsFormat.NumberofDigits );
                case ScaleFormatType.Fractional:
                    return new FractionalScaleFormat( settingsFormat.Denominator );
                case ScaleFormatType.FractionalWithDivider:
                    return new FractionalScaleFormatWithDivider( settingsFormat.Divider, settingsFormat.Denominator );
                default:
                    return new DecimalScaleFormat( 0 );
            }
        }

        #endregion

        #region Pair methods for UI


        /// <summary>
        /// Recent scales are added before nearby ones, and AddScaleValuePair drops duplicates, so a
        /// recent entry wins over an equal nearby one. The current scale itself is never added. Any
        /// exception yields the shared empty array, as does an empty result.
        /// </summary>
        public static ScaleValuePair[] GetRecentAndNearbyViewScales( IHasModifiableViewScale hasScale, Double scale, IScaleFormat scaleFormat, IUnits units, IUserDetailSettings settings )
        {
            try
            {
                var pairs = new List<ScaleValuePair>();

                // find recent scales
                if( hasScale != null )
                {
                    var recentScales = hasScale.RecentScales;
                    if( recentScales != null )
                    {
                        foreach( var record in recentScales )
                        {
                            if( !EqualScales( record.First, scale ) )
                            {
                                // Recent entries pass denominator 1.0 and their own saved format
                                // as the fallback, while nearby entries pass the denominator found
                                // for them and no fallback.
                                AddScaleValuePair( pairs, record.First, 1.0, scaleFormat, record.Second, units, settings );
                            }
                        }
                    }
                }

                // add nearby values
                AddNearbyScales( pairs, scale, scaleFormat, units, settings, MaxNearbyScales );

                if( pairs.Count < 1 )
                {
                    return EmptyArray<ScaleValuePair>.Default;
                }

                // The final order comes from ScaleValuePair's own comparison, not from insertion
                // order.
                pairs.Sort();
                return pairs.ToArray();
            }
            catch( Exception ) { }
            return EmptyArray<ScaleValuePair>.Default;
        }
        /// <summary>
        /// Returns true only when a pair was added; invalid scales, duplicates found by
        /// EqualScales, a failed TryCreate and any exception all return false.
        /// </summary>
        public static Boolean AddScaleValuePair( List<ScaleValuePair> pairs, Double scale, Double denominator, IScaleFormat scaleFormat, IScaleFormat fallbackScaleFormat, IUnits units, IUserDetailSettings settings )
        {
            try
            {
                if( !IsValidScale( scale ) )
                {
                    return false;
                }

                // skip if match is found
                foreach( var pair in pairs )
                {
                    if( EqualScales( pair.Scale, scale ) )
                    {
                        return false;
                    }
                }

                // s is valid and does not already exist
                ScaleValuePair newPair;
                if( ScaleValuePair.TryCreate( scale, denominator, scaleFormat, fallbackScaleFormat, units, settings, out newPair ) )
                {
                    pairs.Add( newPair );
                    return true;
                }
            }
            catch( Exception ) { }

            return false;
        }

        /// <summary>
        /// Walks outward in both directions from scale, each step starting from the previous
        /// result. For scale 3 and two steps each way, the smaller walk gives 2 and then 1, and the
        /// larger walk gives 4 and then 5.
        /// </summary>
        public static void AddNearbyScales( List<ScaleValuePair> pairs, Double scale, IScaleFormat scaleFormat, IUnits units, IUserDetailSettings settings, Int32 nToFindInEachDirection )
        {
            if( nToFindInEachDirection < 1 )
            {
                return;
            }

            Double smaller, smallerDenominator, larger, largerDenominator;

            // find lower values
            var currentBarScale = scale;
            for( var i = 0; i < nToFindInEachDirection; i++ )
            {
                FindStandardScale( currentBarScale, ClosestScaleOption.ClosestSmaller, out smaller, out smallerDenominator );

                // if we found any smaller scale  
                if( !Accuracy.EqualDoubles( smaller, currentBarScale ) )
                {
                    AddScaleValuePair( pairs, smaller, smallerDenominator, scaleFormat, null, units, settings );
                }

                currentBarScale = smaller;
            }
            // find higher values
            currentBarScale = scale;
            for( var i = 0; i < nToFindInEachDirection; i++ )
            {
                FindStandardScale( currentBarScale, ClosestScaleOption.ClosestLarger, out larger, out largerDenominator );

                // if we found any larger scale  
                if( !Accuracy.EqualDoubles( larger, currentBarScale ) )
                {
                    AddScaleValuePair( pairs, larger, largerDenominator, scaleFormat, null, units, settings );
                }
                currentBarScale = larger;
            }
        }

        /// <summary>
        /// Returns a new array with the saved scale first, any older entry equal to it removed, and
        /// the rest kept in order up to MaxRecentScales in total. Saving x into [a, b, c, d, e]
        /// gives [x, a, b, c, d]. A null format is stored as a DefaultScaleFormat, and a null input
        /// array gives a one-element array.
        /// </summary>
        public static Pair<Double, IScaleFormat>[] SaveRecentScale( Pair<Double, IScaleFormat>[] recentScales, Double scale, IScaleFormat scaleFormat )
        {
            if( scaleFormat == null ) { scaleFormat = new DefaultScaleFormat(); }
            var newRecord = new Pair<Double, IScaleFormat>( scale, scaleFormat );
            if( recentScales == null )
            {
                return new Pair<Double, IScaleFormat>[] { newRecord };
            }
            var pairs = new List<Pair<Double, IScaleFormat>>( recentScales.Length + 1 );
            pairs.Add( newRecord );
            foreach( var p in recentScales )
            {
                // Only entries equal to the newly saved scale are dropped; duplicates already
                // present among the older entries stay.
                if( !EqualScales( scale, p.First ) )
                {
                    pairs.Add( p );
                    if( pairs.Count >= MaxRecentScales )
                    {
                        break;
                    }
                }
            }
            return pairs.ToArray();
        }
        #endregion
    }


    /// <summary>
    /// Converts strings to ScaleValuePair through ScaleValuePair.TryParse and converts a
    /// ScaleValuePair back to its ScaleText; the culture argument is not used by either conversion.
    /// </summary>
    public class ScaleValuePairTypeConverter : StringConverter
    {
        public override Boolean CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
        {
            if( sourceType == typeof( String ) ) { return true; }
            return base.CanConvertFrom( context, sourceType );
        }
        public override Object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, Object value )
        {
            var userString = value as String;
            if( userString != null )
            {
                ScaleValuePair pair;
                if( ScaleValuePair.TryParse( userString, out pair ) )
                {
                    return pair;
                }
                // A string that does not parse throws instead of falling back to the base
                // converter, and the message includes the user's text.
                throw new FormatException( ScaleHelper.GetInvalidScaleFormatErrorMessage( userString ) );
            }
            return base.ConvertFrom( context, culture, value );
        }
        public override Object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, Object value, Type destinationType )
        {
            // Any non-null value is cast to ScaleValuePair here, so a value of another type throws
            // InvalidCastException.
            if( destinationType == typeof( String ) && value != null ) { return ( (ScaleValuePair)value ).ScaleText; }
            return base.ConvertTo( context, culture, value, destinationType );
        }
    }
}
