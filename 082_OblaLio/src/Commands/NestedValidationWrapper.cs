using System;
using OblaLio;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// Base class for wrappers that are compared as a nested property of another validation wrapper.
    /// </summary>
    public abstract class NestedValidationWrapper : ValidationWrapper
    {
        /// <summary>
        /// Compares this nested wrapped information to another. Returns a MatchResult containing a list of the names of the properties that are different.
        /// </summary>
        /// <param name="otherWrapper">The feature being compared to</param>
        /// <returns></returns>
        public abstract void CompareNested(MatchResult matchResult, string classPropertyName, ValidationWrapper otherWrapper, CompareTolerance tolerance);

        /// <summary>
        /// Builds a full property name for a property belonging to another property, use case for display the names of the properties that do not match hierarchically.
        /// </summary>
        /// <param name="classPropertyName">Name of the class property</param>
        /// <param name="propertyName">Name of the existing property</param>
        /// <returns>Fully qualified name of the property with its class included: ClassPropertyName.PropertyName</returns>
        protected string BuildFullPropertyName(string classPropertyName, string propertyName)
        {
            // With a null or empty prefix the bare name is returned. BeamNestedValidationWrapper
            // uses this same empty-prefix test to decide Primary versus Secondary.
            if (string.IsNullOrEmpty(classPropertyName))
                return propertyName;

            // With a prefix of "AnalysisMesh" and a property of "NodeCount", this gives
            // "AnalysisMesh.NodeCount".
            return String.Format("{0}.{1}", classPropertyName, propertyName);
        }

        /// <summary>
        /// The singular version of the label for this wrapper.
        /// </summary>
        public override string Label
        {
            // Nested wrappers are reported under their parent's label, so asking one directly for
            // its label throws.
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// The plural version of the label for this wrapper.
        /// </summary>
        public override string LabelPlural
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Nested wrappers are compared through CompareNested only.
        /// </summary>
        /// <param name="otherWrapper">The ValidationWrapper entity being compared to</param>
        /// <param name="tolerance">A measurement of how sensitive the comparison should be, if no value is provided, use the UserSettings.</param>
        /// <returns></returns>
        public override MatchResult Compare(ValidationWrapper otherWrapper, CompareTolerance tolerance)
        {
            // Always throws. Nested wrappers must be compared through CompareNested, with a
            // MatchResult owned by the parent.
            throw new NotSupportedException();
        }
    }
}
