using System;
using OblaLio.BlockModeler;

namespace OblaLio.Commands
{
    /// <summary>
    /// An wrapper of a nestedWrapper to be used when running validation tasks.
    /// Captures all the necessary properties to determine if the wrapped nestedWrapper is compatible with a different nestedWrapper.
    /// This class validates mesh statistics and metrics 
    /// </summary>
    [Serializable]
    public abstract class AnalysisMeshNestedValidationWrapper : NestedValidationWrapper
    {
        /// <summary>
        /// Base compare method for integers
        /// </summary>
        /// <param name="baseValue"> baseline value </param>
        /// <param name="compareValue"> target value </param>
        /// <returns> true if both values are same else false </returns>
        protected bool CompareWithTolerance(int baseValue, int compareValue)
        {
            // The allowed gap is a fraction of the baseline, truncated to int. With a baseline of
            // 1000 and accuracy 0.05, up to 50 is accepted; with a baseline of 10 and accuracy
            // 0.05, the gap becomes 0, so an exact match is required. A negative baseline uses
            // the size of the baseline.
            int allowedDifference = (int)(Math.Abs(baseValue) * UserSettings.Default.JournalSettings.MeshStatisticsAccuracy);
            return (Math.Abs(baseValue - compareValue) <= allowedDifference);
        }

        /// <summary>
        /// Base compare method for doubles
        /// </summary>
        /// <param name="baseValue"> baseline value </param>
        /// <param name="compareValue"> target value </param>
        /// <returns> true if both values are same else false </returns>
        protected bool CompareWithTolerance(double baseValue, double compareValue)
        {
            // Same relative rule without truncation. A baseline of 0 needs an exact match, and a
            // negative baseline (for example a negative metric) uses the size of the baseline.
            double allowedDifference = Math.Abs(baseValue) * UserSettings.Default.JournalSettings.MeshStatisticsAccuracy;
            return (Math.Abs(baseValue - compareValue) <= allowedDifference);
        }
    }
}
