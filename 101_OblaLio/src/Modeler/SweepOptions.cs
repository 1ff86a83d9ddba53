/*
 * Holds mutable sweep settings. Merge and SweepNormalTrajectory start as true, and both tolerances
 * start from the shared Accuracy defaults.
 */
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public class SweepOptions
    {
        private bool _merge = true;
        /// <summary>
        /// The default comes from the length accuracy, and PathTolerance exposes this field.
        /// </summary>
        private double _pathPrecision = Accuracy.LengthAccuracy;
        private double _fitTolerance = Accuracy.FitTolerance;
        private bool _sweepNormalTrajectory = true;

        public bool Merge { get { return this._merge; } set { this._merge = value; } }
        public bool SweepNormalTrajectory { get { return this._sweepNormalTrajectory; } set { this._sweepNormalTrajectory = value; } }
        public double FitTolerance { get { return this._fitTolerance; } set { this._fitTolerance = value; } }
        // These shouldn't be used, unless the default precision has failed.
        public double PathTolerance { get { return this._pathPrecision; } set { this._pathPrecision = value; } }
    }
}
