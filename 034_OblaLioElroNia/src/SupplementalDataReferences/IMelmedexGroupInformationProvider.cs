/*
 * Supplies evaluations for named selections, driven parameters and driven script parameters. It
 * also reads dimension values and resets group tracking for the given evaluations.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.ElroNia.SupplementalDataReferences
{
    public interface IMelmedexGroupInformationProvider 
    {
        ICollection<IEvaluation> GetNamedSelections();
        ICollection<IEvaluation> GetDrivenParameters();
        ICollection<IEvaluation> GetDrivenScriptParameters();
        /// <summary>
        /// The bool result reports success, and the value and both dimension types come back
        /// through out parameters.
        /// </summary>
        bool TryGetDimensionValue(IEvaluation eval, out double value, out DimensionType dimensionType, out DimensionValueType dimensionValueType);
        void ResetGroupTracking(ICollection<IEvaluation> evals);
    }
}
