/*
 * Holds a projected area, its accuracy and the modeler that produced it, for journal validation.
 * ToString writes the three parts separated by colons, and TryParse reads them back. Equals parses
 * the other string and compares with tolerances based on the accuracies. The tolerances are
 * tighter when both sides come from the same modeler.
 */
using System.ComponentModel;
using System.Globalization;
using OblaLio.Journal;


namespace OblaLio.UserInterface
{
    /// <summary>
    /// A journal validation value for a projected area
    /// </summary>
    [TypeConverter(typeof(ProjectedAreaValidationValueConverter))]
    internal class ProjectedAreaValidationValue : ISingleValueJournalEquatable
    {
        private readonly double area;
        private readonly double accuracy;
        private readonly ExtensibleEnum<ModelerImplementation> modeler;

        public ProjectedAreaValidationValue(double area, double accuracy, ExtensibleEnum<ModelerImplementation> modeler)
        {
            this.area = area;
            this.accuracy = accuracy;
            this.modeler = modeler;
        }

        public double Area
        {
            get { return area; }
        }

        public double Accuracy
        {
            get { return accuracy; }
        }

        public ExtensibleEnum<ModelerImplementation> ModelerImplementation
        {
            get { return modeler; }
        }

        public override string ToString()
        {
            return ToString(CultureInfo.InvariantCulture);
        }

        public string ToString(CultureInfo culture)
        {
            // For example, area 12.5 and accuracy 0.01 give 12.5:0.01: followed by the serialized
            // modeler. ToString() uses the invariant culture, which is also what the converter
            // parses with.
            return string.Format(culture, "{0}{1}{2}{3}{4}", area, ':', accuracy, ':', modeler.Serialize());
            
        }

        internal static bool TryParse(string stringValue, CultureInfo culture, out ProjectedAreaValidationValue value)
        {
            if (stringValue == null)
                return TryGetHelper.Failed(out value);

            // At least three parts are required, and parts after the third are ignored. The third
            // part goes to ExtensibleEnum.Deserialize.
            string[] splitString = stringValue.Split(':');
            if (splitString.Length < 3)
                return TryGetHelper.Failed(out value);

            double parsedArea;
            if (!double.TryParse(splitString[0], NumberStyles.Any, culture, out parsedArea))
                return TryGetHelper.Failed(out value);

            double parsedAccuracy;
            if (!double.TryParse(splitString[1], NumberStyles.Any, culture, out parsedAccuracy))
                return TryGetHelper.Failed(out value);

            ExtensibleEnum<ModelerImplementation> modAsEnum = ExtensibleEnum<ModelerImplementation>.Deserialize(splitString[2]);

            value = new ProjectedAreaValidationValue(parsedArea, parsedAccuracy, modAsEnum);
            return true;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The value to be compared to the current object.</param>
        /// <param name="culture">The culture used to parse the value.</param>
        /// <returns>True if the specified object is equal to the current object otherwise, false.</returns>
        public bool Equals(string other, CultureInfo culture)
        {
            if (string.IsNullOrEmpty(other))
                return false;
            ProjectedAreaValidationValue value;
            if (!TryParse(other, culture, out value))
                return false;

            // With the same modeler, the area must lie within half of this accuracy, and this
            // accuracy may be at most 1.1 times the other's. For example, accuracy 0.02 against
            // 0.01 fails, because 0.02 > 0.011. So a.Equals(b) can differ from b.Equals(a).
            if (modeler == value.ModelerImplementation)
            {
                double tolerance = 0.5 * accuracy;
                if (!OblaLio.Geometry.Accuracy.WithinTolerance(area, value.Area, OblaLio.Geometry.Accuracy.AngleAccuracy, tolerance))
                    return false;

                if (accuracy > 1.1 * value.Accuracy)
                    return false;
                return true;
            }

            // Across modelers, accuracies 0.02 and 0.01 allow an area difference of 1.1 × 0.03 =
            // 0.033.
            double combinedTolerance = 1.1 * (accuracy + value.Accuracy);
            return OblaLio.Geometry.Accuracy.WithinTolerance(area, value.Area, OblaLio.Geometry.Accuracy.AngleAccuracy, combinedTolerance);
        }
    }
}
