namespace OblaLio.Geometry {

    /// <summary>
    /// Access UI-level accuracy properties.
    /// </summary>
    public static class UIAccuracy {
        /// <summary>
        /// Access tolerances used to determine how closely two points must match to each other to 
        /// be fused, or how close to a line or arc an input point must be to be snapped to the line or arc.
        /// </summary>
        public static UITolerance Tolerance {
            get { return tolerance; }
            // Setting the level recomputes both derived tolerances as multiples of
            // Accuracy.FitTolerance; with FitTolerance 1e-5, Loose gives 3e-5 and 1e-4.
            set {
                tolerance = value;
                switch (tolerance) {
                    case UITolerance.Loose:
                        sketchTolerance = 3 * Accuracy.FitTolerance;
                        linearThreshold = 10 * Accuracy.FitTolerance;
                        break;
                    case UITolerance.Standard:
                        sketchTolerance = 3 * Accuracy.FitTolerance;
                        linearThreshold = 3 * Accuracy.FitTolerance;
                        break;
                    case UITolerance.Fine:
                        sketchTolerance = 2 * Accuracy.FitTolerance;
                        linearThreshold = 2 * Accuracy.FitTolerance;
                        break;
                    case UITolerance.ExureamlyFine:
                        sketchTolerance = 0.09 * Accuracy.FitTolerance;
                        linearThreshold = 0.09 * Accuracy.FitTolerance;
                        break;
                    // Unknown levels fall back to the Loose values.
                    default:
                        sketchTolerance = 3 * Accuracy.FitTolerance;
                        linearThreshold = 10 * Accuracy.FitTolerance;
                        break;
                }
            }
        }
        /// <summary>
        /// These initial values match the Loose case, so they agree with the default level before
        /// the setter is ever called.
        /// </summary>
        static UITolerance tolerance = UITolerance.Loose;
        static double sketchTolerance = 3 * Accuracy.FitTolerance;
        static double linearThreshold = 10 * Accuracy.FitTolerance;

        /// <summary>
        /// Geometry Lib Sketching Mode ;: Tolerance to auto-fuse in two positions.
        /// </summary>
        public static double SketchTolerance {
            get { return sketchTolerance; }
        }

        /// <summary>
        /// Geometry Lib Sketching Mode ;: Threshold for a sketch sweep to become a straight line sketch.
        /// </summary>
        public static double LinearThreshold {
            get { return linearThreshold; }
        }

        /// <summary>
        /// DEPRECATED. Will be removed in a future release.
        /// Access state to determine whether a length meets, or does not meet, the threshold for straight line sketches.
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        public static bool BelowLinearThreshold(double length) {
            // Strictly below: a length within LengthAccuracy of the threshold counts as meeting
            // it, not below it.
            double absLength = System.Math.Abs(length);
            return !Accuracy.LengthIsZero(absLength - UIAccuracy.LinearThreshold) &&
                    absLength < UIAccuracy.LinearThreshold;
        }

        /// <summary>
        /// Access state to determine whether a length meets, or does not meet, Accuracy.FitTolerance.
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        public static bool BelowFitTolerance(double length) {
            // With FitTolerance 1e-5, lengths from about 0.99999e-5 upward are not below the
            // tolerance, because they fall within 1e-8 of it.
            double absLength = System.Math.Abs(length);
            return !Accuracy.LengthIsZero(absLength - Accuracy.FitTolerance) &&
                    absLength < Accuracy.FitTolerance;
        }

        /// <summary>
        /// DEPRECATED. Will be removed in a future release.
        /// Angular threshold below which straight line and curved sketches will be accepted.
        /// </summary>
        public static readonly double AngularThreshold = 0.016; // ~1 degree in radians

    }
}
