using System;
using System.Linq;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Represents a tolerance zone framework for a feature relating tolerance.
    /// </summary>
    [Serializable]
    public class FeatureRelatingToleranceZoneFramework : IFeatureRelatingToleranceZoneFramework
    {
        /// <summary>
        /// repeatedDatumReferences is limited to the values 0 through 3, and defaults to 3.
        /// </summary>
        private readonly IToleranceValue toleranceValue;
        private readonly int repeatedDatumReferences;

        /// <summary>
        /// Creates a new instance of the FeatureRelatingToleranceZoneFramework class.
        /// </summary>
        public FeatureRelatingToleranceZoneFramework() { }

        /// <summary>
        /// Creates a new instance of the FeatureRelatingToleranceZoneFramework class.
        /// </summary>
        /// <param name="toleranceValue">The tolerance value.</param>
        /// <param name="repeatedDatumReferences">The repeated datum references.</param>
        public FeatureRelatingToleranceZoneFramework(IToleranceValue toleranceValue, int repeatedDatumReferences = 3)
        {
            Argument.IsNotNull("toleranceValue", toleranceValue);
            Argument.IsTrue("0 <= repeatedDatumReferences  <= 3", repeatedDatumReferences == 0 ||
                repeatedDatumReferences == 1 || repeatedDatumReferences == 2 || repeatedDatumReferences == 3);
            this.toleranceValue = toleranceValue;
            this.repeatedDatumReferences = repeatedDatumReferences;
        }

        /// <summary>
        /// Creates a new instance of the FeatureRelatingToleranceZoneFramework class.
        /// </summary>
        /// <param name="other">The FeatureRelatingToleranceZoneFramework to clone the object from.</param>
        /// <param name="toleranceValue">The tolerance value.</param>
        /// <param name="repeatedDatumReferences">The repeated datum references.</param>
        public FeatureRelatingToleranceZoneFramework(IFeatureRelatingToleranceZoneFramework other, IToleranceValue toleranceValue = null, int? repeatedDatumReferences = null)
        {
            Argument.IsNotNull("other", other);
            Argument.IsTrue("!repeatedDatumReferences.HasValue || 0 <= repeatedDatumReferences.Value  <= 3",
                !repeatedDatumReferences.HasValue || repeatedDatumReferences.Value == 0 || repeatedDatumReferences.Value == 1
                || repeatedDatumReferences.Value == 2 || repeatedDatumReferences.Value == 3);
            // The values are read through the interface of other. A null argument or a null count
            // copies the source's value.
            this.toleranceValue = toleranceValue ?? other.ToleranceValue;
            this.repeatedDatumReferences = repeatedDatumReferences.HasValue ? repeatedDatumReferences.Value : other.RepeatedDatumReferences;
        }

        /// <summary>
        /// Gets the tolerance value associated with the datum reference.
        /// </summary>
        public IToleranceValue ToleranceValue { get { return toleranceValue; } }

        /// <summary>
        /// Gets the repeated datum references.
        /// </summary>
        public int RepeatedDatumReferences { get { return repeatedDatumReferences; } }
    }
}
