using System;
using System.Globalization;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Checks a value typed into a mesh settings box against the bounds the other boxes set
    /// (the min/max pair GetCurrentValuesForValidation builds) before the value is applied.
    /// </summary>
    internal static class AmiMeshInputsValidationHelper
    {
        /// <summary>
        /// Throws when <paramref name="value"/> lies below the pair's MinimumSize or above its
        /// MaximumSize; a bound that is not set is not checked.
        /// </summary>
        public static void ValidatePropertyValueChange(AnalysisMeshSettingsParameterType property, IMelmedexMeshSettingsParameters currentValues, double value)
        {
            if (currentValues == null)
                return;

            if (currentValues.MinimumSize.HasValue && value < currentValues.MinimumSize.Value)
                throw new ArgumentOutOfRangeException(property.ToString(), value,
                    string.Format(CultureInfo.CurrentCulture, "{0} must not be less than {1}.", property, currentValues.MinimumSize.Value));

            if (currentValues.MaximumSize.HasValue && value > currentValues.MaximumSize.Value)
                throw new ArgumentOutOfRangeException(property.ToString(), value,
                    string.Format(CultureInfo.CurrentCulture, "{0} must not be greater than {1}.", property, currentValues.MaximumSize.Value));
        }
    }
}
