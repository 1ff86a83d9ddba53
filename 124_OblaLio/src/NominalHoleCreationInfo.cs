/*
 * Carries the parameters for creating a nominal hole as one value type, storing bore, countersink
 * and counterbore sizes as radii rather than diameters. The two interface-based constructors copy
 * an existing hole or hole definition, halving each diameter and inferring Tapped from the
 * presence of a tap depth. The third constructor takes every value as given. Read-only properties
 * double the radii back into diameters. DepthToShoulder turns a tip-measured depth into the depth
 * of the full-diameter part.
 */
using System;
using System.Diagnostics;
using OblaLio.Geometry;

namespace OblaLio {
    public struct NominalHoleCreationInfo {
        public string SeriesName;
        public string FastenerName;
        public HoleFit? HoleFit;
        public double HoleRadius;
        public string DrillSize;
        public double? HoleDepth;
        public HoleDepthMeasurementType? DepthMeasurement;
        public double? CountersinkRadius;
        public double? CountersinkAngle;
        public double? CounterboreRadius;
        public double? CounterboreDepth;
        public double? DrillPointAngle;
        public bool Tapped;
        public double? TapDepth;
        public bool CosmeticThread;

        [Conditional("DEBUG")]
        public void AssertValid() {
        }

        /// <summary>
        /// Copies the same members as the INominalHoleDef constructor, so a change to one usually
        /// needs the same change in the other.
        /// </summary>
        public NominalHoleCreationInfo(INominalHole hole) {
            this.SeriesName = hole.SeriesName;
            this.FastenerName = hole.FastenerName;
            this.HoleFit = hole.HoleFit;
            this.HoleRadius = 0.5 * hole.HoleDiameter;
            this.DrillSize = hole.DrillSize;

            this.HoleDepth = hole.HoleDepth;
            this.DepthMeasurement = hole.DepthMeasurement;
            // Lifted arithmetic keeps a missing diameter missing, so 0.5 * null stays null rather
            // than becoming zero.
            this.CountersinkRadius = 0.5 * hole.CountersinkDiameter;
            this.CountersinkAngle = hole.CountersinkAngle;
            this.CounterboreRadius = 0.5 * hole.CounterboreDiameter;
            this.CounterboreDepth = hole.CounterboreDepth;
            this.DrillPointAngle = hole.DrillPointAngle;
            // Tapped is never read from the source. It is true exactly when a tap depth exists.
            this.Tapped = hole.TapDepth.HasValue;
            this.TapDepth = hole.TapDepth;
            this.CosmeticThread = hole.CosmeticThread;
        }

        public NominalHoleCreationInfo(INominalHoleDef hole) {
            this.SeriesName = hole.SeriesName;
            this.FastenerName = hole.FastenerName;
            this.HoleFit = hole.HoleFit;
            this.HoleRadius = 0.5 * hole.HoleDiameter;
            this.DrillSize = hole.DrillSize;

            this.HoleDepth = hole.HoleDepth;
            this.DepthMeasurement = hole.DepthMeasurement;
            this.CountersinkRadius = 0.5 * hole.CountersinkDiameter;
            this.CountersinkAngle = hole.CountersinkAngle;
            this.CounterboreRadius = 0.5 * hole.CounterboreDiameter;
            this.CounterboreDepth = hole.CounterboreDepth;
            this.DrillPointAngle = hole.DrillPointAngle;
            this.Tapped = hole.TapDepth.HasValue;
            this.TapDepth = hole.TapDepth;
            this.CosmeticThread = hole.CosmeticThread;
        }

        /// <summary>
        /// Takes radii directly and does not check that Tapped agrees with TapDepth, so callers
        /// must keep the two consistent themselves.
        /// </summary>
        public NominalHoleCreationInfo(
            string SeriesName,
            string FastenerName,
            HoleFit? HoleFit,
            double HoleRadius,
            string DrillSize,
            double? HoleDepth,
            HoleDepthMeasurementType? DepthMeasurement,
            double? CountersinkRadius,
            double? CountersinkAngle,
            double? CounterboreRadius,
            double? CounterboreDepth,
            double? DrillPointAngle,
            bool Tapped,
            double? TapDepth,
            bool CosmeticThread) {
            this.SeriesName = SeriesName;
            this.FastenerName = FastenerName;
            this.HoleFit = HoleFit;
            this.HoleRadius = HoleRadius;
            this.DrillSize = DrillSize;
            this.HoleDepth = HoleDepth;
            this.DepthMeasurement = DepthMeasurement;
            this.CountersinkRadius = CountersinkRadius;
            this.CountersinkAngle = CountersinkAngle;
            this.CounterboreRadius = CounterboreRadius;
            this.CounterboreDepth = CounterboreDepth;
            this.DrillPointAngle = DrillPointAngle;
            this.Tapped = Tapped;
            this.TapDepth = TapDepth;
            this.CosmeticThread = CosmeticThread;
        }

        public double HoleDiameter => this.HoleRadius * 2;
        /// <summary>
        /// A null radius yields a null diameter through lifted multiplication.
        /// </summary>
        public double? CounterboreDiameter => this.CounterboreRadius * 2;
        public double? CountersinkDiameter => this.CountersinkRadius * 2;
        public double? DepthToShoulder {
            get {
                if (!this.HoleDepth.HasValue) {
                    return null;
                }
                double value = this.HoleDepth.Value;
                // Only a depth measured to the tip, with a known drill-point angle, has the cone
                // height radius / tan(angle / 2) removed. Math.Tan treats the angle as radians.
                // For example, radius 5, angle π/2 and depth 20 give 20 − 5 = 15. A null or other
                // measurement type leaves the depth unchanged.
                if (this.DepthMeasurement == HoleDepthMeasurementType.ToTip && this.DrillPointAngle.HasValue) {
                    value -= this.HoleRadius / Math.Tan(this.DrillPointAngle.Value / 2);
                }
                // A cone taller than the stated depth leaves no full-diameter section, so null is
                // returned instead of a negative depth.
                if (value < 0) {
                    return null;
                }
                return value;
            }
        }
    }
}
