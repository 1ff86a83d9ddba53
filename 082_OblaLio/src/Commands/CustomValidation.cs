/*
 * Compares a set of actual validation objects against an expected set and turns the outcome into
 * reports. ValidationWrapper subclasses hold a snapshot of an object's checked properties, and
 * their Compare records each differing property in a MatchResult as Primary or Secondary;
 * MatchResult folds those records into a MatchType. A ValidationMatch fixes one actual/expected
 * pair with that type and its differences, and ValidationResults combines the matches with two
 * ValidationInfo sets to derive counts, pass/fail flags, XML VALIDATE elements and plain-text
 * messages. Reports look property values up by name, including dotted paths into nested wrappers,
 * so the names recorded in differences must match property names on the wrappers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;
using OblaLio.Geometry;
using OblaLio;
using System.Xml.Serialization;
using System.IO;
using OblaLio.Annotations;
using System.Reflection;
using OblaLio.Journal;
using System.Text;
using System.Xml;
using Attribute = OblaLio.Attribute;
using OblaLio.Collections;

namespace OblaLio.Commands {

    /// <summary>
    /// Holds the two info sets and the matches that callers add through Matches. Every flag, list
    /// and message is computed on demand from them, so each reflects the matches present at the
    /// moment it is read.
    /// </summary>
    public class ValidationResults : IWritableValidation {
        readonly ValidationInfo actualInfo;
        readonly ValidationInfo expectedInfo;
        /// <summary>
        /// Mutable list handed out directly by Matches; nothing in this class adds to it.
        /// </summary>
        readonly ICollection<ValidationMatch> matches = new List<ValidationMatch>();
        public ValidationResults( ValidationInfo actualInfo, ValidationInfo expectedInfo ) {
            this.actualInfo = actualInfo;
            this.expectedInfo = expectedInfo;
        }

        public ICollection<ValidationMatch> Matches {
            get { return this.matches; }
        }

        /// <summary>
        /// A TotalCount of -1 means no separate total was recorded, so the item count is used
        /// instead; e.g. TotalCount -1 with 3 items gives 3, while TotalCount 10 with 3 items gives
        /// 10.
        /// </summary>
        public int ActualCount {
            get {
                if( this.actualInfo.TotalCount == -1 )
                    return this.actualInfo.Items.Length;
                else
                    return this.actualInfo.TotalCount;
            }
        }
        public int ExpectedCount {
            get {
                if( this.expectedInfo.TotalCount == -1 )
                    return this.expectedInfo.Items.Length;
                else
                    return this.expectedInfo.TotalCount;
            }
        }
        /// <summary>
        /// A count mismatch fails even when every match is Exact; otherwise any match that is
        /// Partial, Different or missing a side fails. With equal counts and no matches the result
        /// is false.
        /// </summary>
        public bool AnyFailures {
            get {
                if( this.ActualCount != this.ExpectedCount ) return true;
                foreach( ValidationMatch match in this.matches ) {
                    if( match.MatchType != MatchType.Exact )
                        return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Same rule as AnyFailures, except that a match whose only differing property is
        /// DocumentName is skipped; a match that differs in DocumentName plus another property is
        /// still judged by its MatchType.
        /// </summary>
        public bool AnyFailuresScripting {
            get {
                if( ActualCount != ExpectedCount ) return true;
                foreach( ValidationMatch match in this.matches ) {
                    if( match.DifferentPropertyList.Count == 1 && match.DifferentPropertyList.FirstOrDefault() == "DocumentName" ) {
                        //ignore document name differences
                        continue;
                    }
                    if( match.MatchType != MatchType.Exact )
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Only matches with a missing side count here; Partial and Different matches do not, and
        /// the two counts are not compared.
        /// </summary>
        public bool AnyMismatches {
            get {
                foreach( ValidationMatch match in this.matches ) {
                    if( match.MatchType == MatchType.MissingActual || match.MatchType == MatchType.MissingExpected ) {
                        return true;
                    }
                }
                return false;
            }
        }
        
        public string ActualConsolidatedItemList {
            get {
                string suffix = this.actualInfo.Truncated ? " (truncated)" : String.Empty;
                return this.actualInfo.ConsolidatedStringList + suffix;
            }
        }

        public string ExpectedConsolidatedItemList {
            get {
                // The suffix reports the raw TotalCount of the expected info, not the Items-length
                // fallback that ExpectedCount applies.
                string suffix = this.expectedInfo.Truncated ? String.Format( " (truncated - {0} total objects expected)", this.expectedInfo.TotalCount ) : String.Empty;
                return this.expectedInfo.ConsolidatedStringList + suffix;
            }
        }


        /// <summary>
        /// Labels are collected in match order, skipping matches with no actual side, so the list
        /// length can differ from ActualCount. Labels come from each wrapper's Label, so they name
        /// kinds of object rather than individual objects.
        /// </summary>
        public ICollection<string> ActualStringList {
            get {
                ICollection<string> actualLabels = new List<string>();
                foreach( ValidationMatch match in this.matches ) {
                    if( match.Actual != null )
                        actualLabels.Add( match.Actual.Label );
                }
                return actualLabels;
            }
        }
        public ICollection<string> ExpectedStringList {
            get {
                ICollection<string> expectedLabels = new List<string>();
                foreach( ValidationMatch match in this.matches ) {
                    if( match.Expected != null )
                        expectedLabels.Add( match.Expected.Label );
                }
                return expectedLabels;
            }
        }

        /// <summary>
        /// Writes sibling VALIDATE elements: one for the count, one for the order, then one per
        /// property of each fully paired match. It neither opens nor closes an enclosing element,
        /// so the writer must already be at a point where child elements are allowed.
        /// </summary>
        public void GenerateScriptValidation( string infoName, XmlWriter writer ) {
            writer.WriteStartElement( "VALIDATE" );
            writer.WriteAttributeString( "INFO", infoName );
            writer.WriteAttributeString( "ITEM", "Object Count" );
            writer.WriteAttributeString( "TARGET", this.ExpectedCount.ToString() );
            writer.WriteAttributeString( "TEST", this.ActualCount.ToString() );
            // The pass/fail verdict is written as the element's text content, after all of its
            // attributes.
            writer.WriteString( this.ExpectedCount == this.ActualCount ? "PASSED" : "FAILED" );
            writer.WriteEndElement();

            writer.WriteStartElement( "VALIDATE" );
            writer.WriteAttributeString( "INFO", infoName );
            writer.WriteAttributeString( "ITEM", "Object Order" );
            writer.WriteAttributeString( "TARGET", StringHelper.CreateList( this.ExpectedStringList ) );
            writer.WriteAttributeString( "TEST", StringHelper.CreateList( this.ActualStringList ) );
            // Order passes only when no match lacks a side; the two label lists are written for
            // display and are not themselves compared.
            writer.WriteString( !this.AnyMismatches ? "PASSED" : "FAILED" );
            writer.WriteEndElement();

            // Only pairs with both sides get per-property elements, and properties are enumerated
            // from the actual wrapper's PropertyNames, so a property known only to the expected
            // wrapper's type is not reported.
            foreach( ValidationMatch match in this.Matches ) {
                if( match.Actual == null || match.Expected == null )
                    continue;
                foreach( string prop in match.Actual.PropertyNames ) {
                    // "Unknown" marks a path that could not be resolved and "None" a value that
                    // resolved to null, so ToString below never runs on null.
                    if( !TryGetPropertyValueWithHierarchy( match.Actual, prop, out object actualValue ) )
                        actualValue = "Unknown";
                    if( actualValue == null )
                        actualValue = "None";
                    if( !TryGetPropertyValueWithHierarchy( match.Expected, prop, out object expectedValue ) )
                        expectedValue = "Unknown";
                    if( expectedValue == null )
                        expectedValue = "None";
                    writer.WriteStartElement( "VALIDATE" );
                    writer.WriteAttributeString( "INFO", infoName );
                    writer.WriteAttributeString( "OBJECT", match.Actual.Subject.ToString() );
                    writer.WriteAttributeString( "ITEM", prop );
                    writer.WriteAttributeString( "TARGET", expectedValue.ToString() );
                    writer.WriteAttributeString( "TEST", actualValue.ToString() );
                    // The verdict comes from the recorded differences, not from comparing the two
                    // values just written; a difference recorded under a name absent from
                    // PropertyNames never appears here.
                    writer.WriteString( !match.DifferentPropertyList.Contains( prop ) ? "PASSED" : "FAILED" );
                    writer.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Text version of the XML report. The overall verdict uses AnyFailures rather than
        /// AnyFailuresScripting, so a DocumentName-only difference makes this report say FAILURE.
        /// </summary>
        public string GenerateScriptDetailMessage( string infoName ) {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine( string.Format( "Script validation result for \"{0}\": {1}", infoName, this.AnyMismatches || this.AnyFailures ? "FAILURE" : "SUCCESS" ) );
            sb.AppendLine( string.Format( "\tObject Count: Expected {0},\tActual {1},\t{2}", this.ExpectedCount, this.ActualCount, this.ExpectedCount == this.ActualCount ? "SUCCESS" : "FAILURE" ) );
            sb.AppendLine( string.Format( "\tObject Order: Expected {0},\tActual {1},\t{2}", StringHelper.CreateList( this.ExpectedStringList ), StringHelper.CreateList( this.ActualStringList ), !AnyMismatches ? "SUCCESS" : "FAILURE" ) );
            foreach( ValidationMatch match in this.Matches ) {
                if( match.Actual == null || match.Expected == null )
                    continue;
                sb.AppendLine( string.Format( "\tMatch {0}", match.Actual.Subject ) );
                foreach( string prop in match.Actual.PropertyNames ) {
                    // Unlike the XML report, null values are not replaced with "None";
                    // string.Format renders a null argument as an empty string.
                    if( !TryGetPropertyValueWithHierarchy( match.Actual, prop, out object actualValue ) )
                        actualValue = "Unknown";
                    if( !TryGetPropertyValueWithHierarchy( match.Expected, prop, out object expectedValue ) )
                        expectedValue = "Unknown";

                    sb.AppendLine( string.Format( "\t\t{0}: Expected {1},\t Actual {2},\t{3}", prop, expectedValue, actualValue, match.DifferentPropertyList.Contains( prop ) ? "FAILURE" : "SUCCESS" ) );
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Reports only the first problem category found: a count mismatch, then matches with a
        /// missing side, then property differences; each of the first two returns early. When
        /// nothing fails, only the heading line is returned.
        /// </summary>
        public string GenerateBriefScriptErrorMessage( string infoName ) {
            string html;
            html = string.Format( "Script validation error in \"{0}\"\n", infoName );
            if( this.ActualCount != this.ExpectedCount ) {
                html += string.Format( "Expected {0} objects, but {1} were selected:\n", this.ExpectedCount, this.ActualCount );
                html += string.Format( "    Actual:   {0}\n", StringHelper.CreateList( this.ActualStringList ) );
                html += string.Format( "    Expected: {0}\n", StringHelper.CreateList( this.ExpectedStringList ) );
                return html;
            }

            if( AnyMismatches ) {
                html += string.Format( "Mismatched object types:\n" );
                html += string.Format( "    Actual:   {0}\n", StringHelper.CreateList( this.ActualStringList ) );
                html += string.Format( "    Expected: {0}\n", StringHelper.CreateList( this.ExpectedStringList ) );
                return html;
            }

            // Reached only when the counts agree and every match has both sides; only Different
            // and Partial matches are listed, with each differing property's value read from both
            // wrappers.
            foreach( ValidationMatch match in this.Matches ) {
                if( match.MatchType == MatchType.Different || match.MatchType == MatchType.Partial ) {
                    html += string.Format( "The object '{0}' has some differences\n", match.Actual.Subject );
                    foreach( PropertyDifference difference in match.Differences ) {
                        if( !TryGetPropertyValueWithHierarchy( match.Actual, difference.PropertyName, out object actualValue) )
                            actualValue = "<unknown>";
                        if( !TryGetPropertyValueWithHierarchy( match.Expected, difference.PropertyName, out object expectedValue ) )
                            expectedValue = "<unknown>";
                        html += string.Format( "    Actual:   {0}={1}\n", difference.PropertyName, actualValue );
                        html += string.Format( "    Expected: {0}={1}\n", difference.PropertyName, expectedValue );
                    }
                }
            }

            return html;
        }

        /// <summary>
        /// Follows the same three-stage order as GenerateBriefScriptErrorMessage, but prefixes the
        /// journal step number unless IsAIM is set, builds a fuller object heading and prefers the
        /// value hints stored on each difference.
        /// </summary>
        public string GenerateBriefErrorMessage() {
            string html = string.Empty;
            
            if( !ApplicationHelper.Instance.IsAIM ) {
                // D5 pads the replaying step number to five digits between the # markers, e.g.
                // step 42 prints as #00042#.
                string error = this.actualInfo.IsSelection ? "Validation error: step#{0:D5}# while setting selection:\n" : "Validation error: step#{0:D5}#\n";
                html += string.Format( error, Journal.JournalManager.Instance.JournalReplayingStepNumber );
            }

            if( this.ActualCount != this.ExpectedCount ) {
                html += string.Format( "Expected {0} objects, but {1} were selected:\n", this.ExpectedCount, this.ActualCount );
                html += string.Format( "    Actual:   {0}\n", StringHelper.CreateList( this.ActualStringList ) );
                html += string.Format( "    Expected: {0}\n", StringHelper.CreateList( this.ExpectedStringList ) );
                return html;
            }

            if( AnyMismatches ) {
                html += string.Format( "Mismatched object types:\n" );
                html += string.Format( "    Actual:   {0}\n", StringHelper.CreateList( this.ActualStringList ) );
                html += string.Format( "    Expected: {0}\n", StringHelper.CreateList( this.ExpectedStringList ) );
                return html;
            }

            foreach( ValidationMatch match in this.Matches ) {
                if( match.MatchType == MatchType.Different || match.MatchType == MatchType.Partial ) {
                    // If the subject exists and its runtime type name differs from the label, both
                    // are shown. If the subject is null but a label exists, only the label is
                    // shown. Otherwise the subject alone is printed, which yields empty quotes
                    // when it is null.
                    if( match.Actual.Subject != null && match.Actual.Subject.GetType().Name != match.Actual.Label) {
                        html += string.Format( "The object '{0}' ({1}) has some differences\n", match.Actual.Subject, match.Actual.Label );
                    }
                    else if( match.Actual.Subject == null && !string.IsNullOrEmpty( match.Actual.Label ) ) {
                        html += "The object '" + match.Actual.Label + "' has some differences\n";
                    }
                    else {
                        html += string.Format( "The object '{0}' has some differences\n", match.Actual.Subject );
                    }
                    if( match.Actual.Subject != null ) {
                        // A Name line is added only when NominalHelper returns a non-empty name
                        // for the subject.
                        string actualName = NominalHelper.GetName( match.Actual.Subject );
                        if( !string.IsNullOrEmpty( actualName ) ) {
                            html += string.Format( "    Name: {0}\n", actualName );
                        }
                    }
                    foreach( PropertyDifference difference in match.Differences ) {
                        // A difference recorded with hints 5 and 6 prints those two values without
                        // a wrapper lookup. Because null means "no hint", a hint cannot report a
                        // genuine null value; that case falls through to the lookup, and <unknown>
                        // is printed if the lookup fails.
                        object actualValue = difference.ActualValueHint;
                        //if ActualValueHint is null, use the value from match.Actual
                        if( actualValue == null && !TryGetPropertyValueWithHierarchy( match.Actual, difference.PropertyName, out actualValue ) )
                            actualValue = "<unknown>";

                        object expectedValue = difference.ExpectedValueHint;
                        //if ExpectedValueHint is null, use the value from match.Expected
                        if( expectedValue == null && !TryGetPropertyValueWithHierarchy( match.Expected, difference.PropertyName, out expectedValue ) )
                            expectedValue = "<unknown>";

                        html += string.Format( "    Actual:   {0}={1}\n", difference.PropertyName, actualValue );
                        html += string.Format( "    Expected: {0}={1}\n", difference.PropertyName, expectedValue );
                    }
                }
            }

            return html;
        }

        /// <summary>
        /// Exposes whatever text the actual ValidationInfo's ToString produces.
        /// </summary>
        public string ActualInfoXml {
            get {
                return this.actualInfo.ToString();
            }
        }

        /// <summary>
        /// Resolves a dotted path by reading its first segment, requiring that value to be another
        /// ValidationWrapper, and recursing on the rest. For example, "Body.Name" reads Body from
        /// this wrapper and then looks up "Name" on that nested wrapper; a name without dots is a
        /// plain lookup.
        /// </summary>
        private static bool TryGetPropertyValueWithHierarchy( ValidationWrapper wrapper, string propertyName, out object value ) {
            string[] splitProps = propertyName.Split('.');

            //case where it is just a simple property
            if( splitProps.Length == 1 )
                return wrapper.TryGetPropertyValue( propertyName, out value );

            //get the value for the first property in the path
            if( !wrapper.TryGetPropertyValue( splitProps[0], out object subWrapperValue ) ) {
                // The out parameter must be assigned on every return path, so it is cleared before
                // reporting failure.
                value = null;
                return false;
            }

            // A first segment that resolves to null or to anything other than a wrapper ends the
            // lookup as a failure, since the remaining segments have nothing to be read from.
            if( !( subWrapperValue is ValidationWrapper subWrapper ) )
                return TryGetHelper.Failed( out value );

            // Drops the first segment and rejoins the rest with dots, so "A.B.C" recurses with
            // "B.C".
            string[] subProps = new string[ splitProps.Length - 1];
            Array.Copy( splitProps, 1, subProps, 0, splitProps.Length - 1 );
            string subProperty = StringHelper.CreateList( subProps, "." );

            return TryGetPropertyValueWithHierarchy( subWrapper, subProperty, out value );
        }
    }

    /// <summary>
    /// Immutable record of one differing property. Its DifferenceType decides whether MatchResult
    /// reports Different or Partial, and the optional hints are values that
    /// GenerateBriefErrorMessage prints in place of a wrapper lookup.
    /// </summary>
    public class PropertyDifference {
        public PropertyDifference( string propertyName, Type differenceType ) {
            this.PropertyName = propertyName;
            this.DifferenceType = differenceType;
        }
        public PropertyDifference( string propertyName, Type differenceType, object actualValueHint, object expectedValueHint ) {
            this.PropertyName = propertyName;
            this.DifferenceType = differenceType;
            this.ActualValueHint = actualValueHint;
            this.ExpectedValueHint = expectedValueHint;
        }
        /// <summary>
        /// Inside this class the name Type refers to this nested enum, not System.Type.
        /// </summary>
        public enum Type { Primary, Secondary };
        public Type DifferenceType {
            get;
        }
        public string PropertyName { 
            get;
        }
        public object ActualValueHint {
            get;
        }
        public object ExpectedValueHint {
            get;
        }
    }

    /// <summary>
    /// Collects the differences found by one Compare call and recomputes the match type after every
    /// addition; it starts as Exact, so a comparison that records nothing reports Exact.
    /// </summary>
    public class MatchResult {
        MatchType matchType;
        ICollection<PropertyDifference> differences = new List<PropertyDifference>();
        public MatchResult() {
            this.matchType = MatchType.Exact;
        }
        public MatchType MatchType {
            get { return this.matchType; }
        }
        public void AddDifference( string propertyName, PropertyDifference.Type differenceType ) {
            this.differences.Add( new PropertyDifference( propertyName, differenceType ) );
            CalculateMatchType();
        }
        public void AddDifference( string propertyName, PropertyDifference.Type differenceType, object actualValueHint, object expectedValueHint ) {
            this.differences.Add( new PropertyDifference( propertyName, differenceType, actualValueHint, expectedValueHint ) );
            CalculateMatchType();
        }
        public ICollection<PropertyDifference> Differences {
            get { return CollectionHelper.AsReadOnly( this.differences ); }
        }
        /// <summary>
        /// Recomputed from the whole list each time: any Primary difference gives Different and
        /// stops the scan, Secondary differences alone give Partial, and an empty list gives Exact.
        /// E.g. [Bold Secondary, Data Primary] gives Different in either order, while [Bold
        /// Secondary, Italic Secondary] gives Partial.
        /// </summary>
        private void CalculateMatchType() {
            var matchType = MatchType.Exact;
            foreach( PropertyDifference difference in this.differences ) {
                if( difference.DifferenceType == PropertyDifference.Type.Primary ) {
                    matchType = MatchType.Different;
                    break;
                }
                if( difference.DifferenceType == PropertyDifference.Type.Secondary ) {
                    matchType = MatchType.Partial;
                }
            }
            this.matchType = matchType;
        }
    }

    /// <summary>
    /// Fixes one actual/expected pairing; either side may be null, and the result properties check
    /// for that before reading per-property values.
    /// </summary>
    public class ValidationMatch {
        readonly ValidationWrapper actual;
        readonly ValidationWrapper expected;
        readonly MatchType matchType;
        readonly ICollection<PropertyDifference> differences;

        /// <summary>
        /// MatchType is copied as a value at construction, so differences added to the MatchResult
        /// afterwards do not change this match's type.
        /// </summary>
        public ValidationMatch( ValidationWrapper actual, ValidationWrapper expected, MatchResult matchResult ) {
            this.actual = actual;
            this.expected = expected;
            this.matchType = matchResult.MatchType;
            this.differences = matchResult.Differences;
        }
        /// <summary>
        /// Used for pairings without a property comparison; the differences collection is empty, so
        /// DifferentPropertyList is empty and the DocumentName exception in AnyFailuresScripting
        /// never applies.
        /// </summary>
        public ValidationMatch( ValidationWrapper actual, ValidationWrapper expected, MatchType matchType ) {
            this.actual = actual;
            this.expected = expected;
            this.matchType = matchType;
            this.differences = EmptyCollection<PropertyDifference>.Default;
        }

        public ValidationWrapper Actual {
            get { return this.actual; }
        }
        public ValidationWrapper Expected {
            get { return this.expected; }
        }
        public MatchType MatchType {
            get { return this.matchType; }
        }

        /// <summary>
        /// Prefers the actual side's label, falls back to the expected side's, and returns an empty
        /// string when both are null.
        /// </summary>
        public string ObjectLabel {
            get {
                if( this.actual != null )
                    return this.actual.Label;
                else if( this.expected != null )
                    return this.expected.Label;
                return string.Empty;
            }
        }

        public ICollection<PropertyDifference> Differences {
            get { return this.differences; }
        }

        /// <summary>
        /// Builds a new list on every read, in recorded order, keeping duplicates if one name was
        /// recorded twice; AnyFailuresScripting depends on its Count being exactly 1.
        /// </summary>
        public ICollection<string> DifferentPropertyList {
            get {
                ICollection<string> propertyNames = new List<string>();
                foreach( PropertyDifference difference in this.differences ) {
                    propertyNames.Add( difference.PropertyName );
                }
                return propertyNames;
            }
        }
    }

    /// <summary>
    /// Base for the per-kind snapshots: subclasses expose checked values as properties marked
    /// ValidationProperty and compare them in Compare using the tolerance helpers below.
    /// </summary>
    public abstract class ValidationWrapper {
        /// <summary>
        /// Left null by the parameterless constructor, so a wrapper built that way has no subject;
        /// GenerateBriefErrorMessage checks Subject for null before using it.
        /// </summary>
        readonly IEvaluation subject;

        /// <summary>
        /// Relative tolerance for Loose area comparisons: the allowed gap is 0.1% of the two areas'
        /// sum. E.g. 100 and 100.15 differ by 0.15, which is within (200.15 × 0.001) = 0.20015.
        /// </summary>
        const double areaAccuracy = .001;

        public enum CompareResult { Equal, EqualWithinLooseTolerance, Different }
        public enum CompareTolerance { Normal, Loose }

        //// needed for serialization
        protected ValidationWrapper() {
        }

        protected ValidationWrapper( IEvaluation subject ) {
            this.subject = subject;
        }
        
        [XmlIgnore]
        public abstract string Label { get; }
        
        [XmlIgnore]
        public abstract string LabelPlural { get; }

        /// <summary>
        /// Found by reflection as the properties carrying ValidationPropertyAttribute, in the order
        /// TypeHelper.GetProperties returns them. The reports iterate only over these names, so a
        /// difference recorded for an unmarked property never gets a per-property line.
        /// </summary>
        public virtual ICollection<string> PropertyNames {
            get {
                List<string> propertyInfos = new List<string>();
                foreach( PropertyInfo propertyInfo in TypeHelper.GetProperties( this ) ) {
                    if( Attribute.GetCustomAttribute<ValidationPropertyAttribute>( propertyInfo ) != null ) {
                        propertyInfos.Add( propertyInfo.Name );
                    }
                }
                return propertyInfos;
            }
        }

        /// <summary>
        /// Default lookup by reflection through TypeHelper; TryGetPropertyValueWithHierarchy calls
        /// it once for each path segment.
        /// </summary>
        public virtual bool TryGetPropertyValue( string propertyName, out object value ) {
            return TypeHelper.TryGetPropertyValue( this, propertyName, out value );
        }

        /// <summary>
        /// The implementations shown here throw NotPossibleException when the other wrapper is of
        /// another kind, and they record differences under names that the reports later look up as
        /// properties.
        /// </summary>
        public abstract MatchResult Compare( ValidationWrapper other, CompareTolerance tolerance );
        
        [XmlIgnore]
        public IEvaluation Subject {
            get { return this.subject; }
        }

        /// <summary>
        /// Points match when they lie within Accuracy.LengthAccuracy of each other.
        /// </summary>
        static public bool EqualPoints( Point3D point1, Point3D point2 ) {
            return point1.IsInVicinity( point2, Accuracy.LengthAccuracy );
        }
        static protected bool EqualDirections( Direction dir1, Direction dir2 ) {
            return dir1.IsSameAs( dir2 );
        }
        /// <summary>
        /// Two missing values are equal, exactly one missing value differs, and two present values
        /// are compared with the length tolerance.
        /// </summary>
        static protected bool EqualLengths( double? length1, double? length2 ) {
            if( !length1.HasValue && !length2.HasValue )
                return true;
            else if( !( length1.HasValue && length2.HasValue ) )
                return false;
            else
                return Accuracy.EqualLengths( length1.Value, length2.Value );
        }
        static protected bool EqualLengths( double length1, double length2 ) {
            return Accuracy.EqualLengths( length1, length2 );
        }
        /// <summary>
        /// U and V are each compared with the length tolerance, and both must pass.
        /// </summary>
        static protected bool EqualParamUVs( ParamUV param1, ParamUV param2 ) {
            return Accuracy.EqualLengths( param1.U, param2.U ) && Accuracy.EqualLengths( param1.V, param2.V );
        }
        static protected bool EqualAngles( double angle1, double angle2 ) {
            return Accuracy.EqualAngles( angle1, angle2 );
        }
        static protected bool EqualFrames( IFrame frame1, IFrame frame2 ) {
            return ( frame1.CompareGeometry( frame2 ) == GeometryComparison.Equal );
        }
        /// <summary>
        /// Values are widened to double and compared with the double tolerance; the null rules
        /// match the nullable EqualLengths.
        /// </summary>
        static protected bool EqualFloats( float? num1, float? num2 ) {
            if( !num1.HasValue && !num2.HasValue )
                return true;
            else if( !( num1.HasValue && num2.HasValue ) )
                return false;
            else
                return Accuracy.EqualDoubles( (double)num1.Value, (double)num2.Value );
        }
        static protected bool EqualFloats( float num1, float num2 ) {
            return Accuracy.EqualDoubles( (double)num1, (double)num2 );
        }
        static protected bool EqualDoubles( double num1, double num2 ) {
            return Accuracy.EqualDoubles( num1, num2 );
        }
        /// <summary>
        /// Normal uses Accuracy.EqualAreas; Loose uses only the relative areaAccuracy test; any
        /// other tolerance value yields false.
        /// </summary>
        static protected bool EqualAreas( double area1, double area2, CompareTolerance tolerance ) {
            switch( tolerance ) {
                case ValidationWrapper.CompareTolerance.Normal:
                    return Accuracy.EqualAreas( area1, area2 );
                case CompareTolerance.Loose:
                    return Math.Abs( area1 - area2 ) <= ( area1 + area2 ) * areaAccuracy;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Under Loose the Normal test is tried first and gives Equal, so EqualWithinLooseTolerance
        /// means the areas failed the Normal test but passed the relative one. Under Normal there
        /// is no middle result.
        /// </summary>
        static protected CompareResult CompareAreas( double area1, double area2, CompareTolerance tolerance ) {
            switch( tolerance ) {
                case CompareTolerance.Normal:
                    return Accuracy.EqualAreas( area1, area2 ) ? CompareResult.Equal : CompareResult.Different;
                case CompareTolerance.Loose:
                    if( Accuracy.EqualAreas( area1, area2 ) )
                        return CompareResult.Equal;
                    else if( Math.Abs( area1 - area2 ) <= ( area1 + area2 ) * areaAccuracy )
                        return CompareResult.EqualWithinLooseTolerance;
                    else
                        return CompareResult.Different;
                default:
                    return CompareResult.Different;
            }
        }
        /// <summary>
        /// Only red, green and blue are compared; alpha is ignored.
        /// </summary>
        public static bool EqualColors( System.Drawing.Color color1, System.Drawing.Color color2 ) {
            return color1.R == color2.R && color1.G == color2.G && color1.B == color2.B;
        }
        /// <summary>
        /// Identical strings match. A URL never matches a local path, and two different URLs do not
        /// match. Two local paths are compared by file name alone using ordinal, case-sensitive
        /// string equality, so C:\a\part.x and D:\b\part.x match.
        /// </summary>
        static protected bool EqualFilenames( string filename1, string filename2 ) {
            //exact match on any file or url
            if( filename1 == filename2 )
                return true;

            bool isUrl1 = PathHelper.IsHttpUrl( filename1 );
            bool isUrl2 = PathHelper.IsHttpUrl( filename2 );

            //urls must match exactly
            if( isUrl1 && isUrl2 )
                return filename1 == filename2;

            //a file never matches a url
            if( isUrl1 != isUrl2 )
                return false;

            //file name match ignoring the folder
            string shortFile1 = Path.GetFileName( filename1 );
            string shortFile2 = Path.GetFileName( filename2 );
            return shortFile1 == shortFile2;
        }
    }

    /// <summary>
    /// Marker only: PropertyNames picks up every property that carries it.
    /// </summary>
    [AttributeUsage( AttributeTargets.Property )]
    public class ValidationPropertyAttribute : Attribute {
        public ValidationPropertyAttribute() {
        }
    }

    /// <summary>
    /// Adds a Name taken from the mesh parent's caption to the nested mesh-body comparison of its
    /// base class.
    /// </summary>
    [Serializable]
    public class AnalysisMeshBodyValidationWrapper : AnalysisMeshBodyNestedValidationWrapper {
        string name;

        [ValidationProperty]
        public string Name {
            get { return this.name; }
            set { this.name = value; }
        }

        public AnalysisMeshBodyValidationWrapper() { }
        /// <summary>
        /// The base class receives the mesh body and its parent, and Name is read from the caption
        /// of that same parent.
        /// </summary>
        public AnalysisMeshBodyValidationWrapper( IAnalysisMeshAspect mesh ) : base( mesh.MeshBody, mesh.Parent ) {
            Name = CaptionHelper.GetCaption( mesh.Parent ).Name;
        }

        public override string Label {
            get { return Properties.Resources.ValidationAnalysisMeshBodyLabel; }
        }

        public override string LabelPlural {
            get { return Properties.Resources.ValidationAnalysisMeshBodiesLabel; }
        }

        /// <summary>
        /// A Name mismatch is recorded as Primary, and the same MatchResult is then passed to
        /// CompareNested with an empty prefix, so anything the base comparison records lands in
        /// this result.
        /// </summary>
        public override MatchResult Compare( ValidationWrapper otherWrapper, CompareTolerance tolerance ) {
            if( !( otherWrapper is AnalysisMeshBodyValidationWrapper meshOccWrapper ) )
                throw new NotPossibleException();

            var matchResult = new MatchResult();
            if( this.Name != meshOccWrapper.Name )
                matchResult.AddDifference( "Name", PropertyDifference.Type.Primary );
            CompareNested( matchResult, string.Empty, otherWrapper, tolerance );
            return matchResult;
        }
    }

    /// <summary>
    /// Barcode snapshot with public settable properties and a parameterless constructor, so an
    /// instance can be built either from a live barcode or by setting the properties directly.
    /// </summary>
    [Serializable]
    public class BarcodeValidationWrapper : ValidationWrapper {
        [ValidationProperty]
        public bool Bold { get; set; }
        [ValidationProperty]
        public bool Italic { get; set; }
        [ValidationProperty]
        public bool Underline { get; set; }
        [ValidationProperty]
        public bool Strikethrough { get; set; }
        [ValidationProperty]
        public double FontSize { get; set; }
        [ValidationProperty]
        public string FontName { get; set; }
        [ValidationProperty]
        public string Data { get; set; }
        [ValidationProperty]
        public BarcodeType Type { get; set; }
        [ValidationProperty]
        public AnchorPosition AnchorPosition { get; set; }
        [ValidationProperty]
        public int BarCount { get; set; }
        [ValidationProperty]
        public double Width { get; set; }
        [ValidationProperty]
        public double Height { get; set; }
        [ValidationProperty]
        public double ModuleWidth { get; set; }

        /// <summary>
        /// Exposes the Point3D field as an invariant-culture string for reporting and setting;
        /// Compare uses the field itself through EqualPoints.
        /// </summary>
        [ValidationProperty]
        public string AnchorPoint {
            get { return StringHelper.ConvertToInvariantString( this.anchorPoint ); }
            set { this.anchorPoint = StringHelper.ConvertFromInvariantStringTo<Point3D>( value ); }
        }

        Point3D anchorPoint;
        readonly ValidationHelper.ParamUVConverter paramUVConverter = new ValidationHelper.ParamUVConverter();

        public BarcodeValidationWrapper() {
        }

        /// <summary>
        /// If the font properties cannot be read, the constructor returns at once, leaving every
        /// property at its default (false, 0 or null) and the anchor point at its default. Missing
        /// nullable font values become false or 0 through GetValueOrDefault.
        /// </summary>
        public BarcodeValidationWrapper( IBarcodeLabel barcode ) : base( barcode ) {
            IFontProperties annotationProperties;
            if( !barcode.TryGetFontProperties( out annotationProperties ) )
                return;

            this.Bold = annotationProperties.Bold.GetValueOrDefault();
            this.Italic = annotationProperties.Italic.GetValueOrDefault();
            this.Underline = annotationProperties.Underline.GetValueOrDefault();
            this.Strikethrough = annotationProperties.Strikethrough.GetValueOrDefault();
            this.FontSize = annotationProperties.FontSize.GetValueOrDefault();
            this.FontName = annotationProperties.FontName;
            this.Data = barcode.Barcode.Data;
            this.Type = barcode.Barcode.Type;
            this.AnchorPosition = barcode.AnchorPosition;
            this.BarCount = barcode.Barcode.Bars.Count();
            this.Width = barcode.Width;
            this.Height = barcode.Height;
            this.ModuleWidth = barcode.Barcode.ModuleWidth;

            // A barcode without a parent plane throws UnexpectedCaseException instead of producing
            // a wrapper.
            IPlane parentPlane;
            if( !DimensionHelper.TryGetParentPlane( barcode, out parentPlane ) )
                throw Error.UnexpectedCaseException( "Parent plane of barcode not found." );

            // For an occurrence, the anchor point is computed on the master annotation and the
            // stored value is that point multiplied by TransformOcc.GetTransformFromMaster; if the
            // master is not an Annotation, the anchor point stays at its default. A barcode that
            // is neither kind also keeps the default.
            if( barcode is IBarcodeLabelOcc barcodeOcc ) {
                Annotation master = barcodeOcc.Master as Annotation;
                if( master == null )
                    return;

                Point3D anchorPoint = master.GetAnchorPoint( barcode.AnchorPosition );
                this.anchorPoint = barcode.TransformToModel * anchorPoint;
                this.anchorPoint = TransformOcc.GetTransformFromMaster(barcode) * anchorPoint;
            }
            else if (barcode is Annotation label)
                this.anchorPoint = label.GetAnchorPoint(barcode.AnchorPosition);
        }

        public override string Label {
            get { return Properties.Resources.ValidationBarcodeLabel; }
        }

        public override string LabelPlural {
            get { return Properties.Resources.ValidationBarcodesLabel; }
        }

        /// <summary>
        /// Font and style differences are recorded as Secondary and content or geometry differences
        /// as Primary, so a barcode that differs only in styling yields Partial, while any data or
        /// geometry difference yields Different. A wrapper of another kind throws.
        /// </summary>
        public override MatchResult Compare( ValidationWrapper otherWrapper, CompareTolerance tolerance ) {
            BarcodeValidationWrapper otherBarcodeWrapper = otherWrapper as BarcodeValidationWrapper;
            if( otherBarcodeWrapper == null )
                throw new NotPossibleException();

            var matchResult = new MatchResult();

            if( this.Bold != otherBarcodeWrapper.Bold )
                matchResult.AddDifference( "Bold", PropertyDifference.Type.Secondary );

            if( this.Italic != otherBarcodeWrapper.Italic )
                matchResult.AddDifference( "Italic", PropertyDifference.Type.Secondary );

            if( this.Underline != otherBarcodeWrapper.Underline )
                matchResult.AddDifference( "Underline", PropertyDifference.Type.Secondary );

            if( this.Strikethrough != otherBarcodeWrapper.Strikethrough )
                matchResult.AddDifference( "Strikethrough", PropertyDifference.Type.Secondary );

            // Font size is compared with the length tolerance instead of exact equality.
            if( !EqualLengths( this.FontSize, otherBarcodeWrapper.FontSize ) )
                matchResult.AddDifference( "FontSize", PropertyDifference.Type.Secondary );

            if( this.FontName != otherBarcodeWrapper.FontName )
                matchResult.AddDifference( "FontName", PropertyDifference.Type.Secondary );

            // Reported under the name "Data", so report lookups by that name find the Data
            // property.
            if( this.Data != otherBarcodeWrapper.Data )
                matchResult.AddDifference( "Data", PropertyDifference.Type.Primary );

            if( this.Type != otherBarcodeWrapper.Type )
                matchResult.AddDifference( "Type", PropertyDifference.Type.Primary );

            if( this.AnchorPosition != otherBarcodeWrapper.AnchorPosition )
                matchResult.AddDifference( "AnchorPosition", PropertyDifference.Type.Primary );

            if( this.BarCount != otherBarcodeWrapper.BarCount )
                matchResult.AddDifference( "BarCount", PropertyDifference.Type.Primary );

            if( !EqualLengths( this.Width, otherBarcodeWrapper.Width ) )
                matchResult.AddDifference( "Width", PropertyDifference.Type.Primary );

            if( !EqualLengths( this.Height, otherBarcodeWrapper.Height ) )
                matchResult.AddDifference( "Height", PropertyDifference.Type.Primary );

            // Compares the Point3D fields directly with EqualPoints, not their AnchorPoint string
            // forms.
            if( !EqualPoints( this.anchorPoint, otherBarcodeWrapper.anchorPoint ) )
                matchResult.AddDifference( "AnchorPoint", PropertyDifference.Type.Primary );

            if( !EqualLengths( this.ModuleWidth, otherBarcodeWrapper.ModuleWidth ) )
                matchResult.AddDifference( "ModuleWidth", PropertyDifference.Type.Primary );

            return matchResult;
        }
    }
}
