/*
 * Carries the parameters for creating a hole and converts them to the internal
 * NominalHoleCreationInfo. The two constructors copy every field from an existing Hole or IHole,
 * so one hole's settings can be reused for another. Countersink, Counterbore and Tapped are not
 * stored; each is computed from whether its nullable values are set. The helper classes map the
 * nullable enum values in both directions: null stays null, and a value with no matching case
 * throws Error.UnexpectedCase. ToInternal halves each diameter into a radius, because the internal
 * form stores radii.
 */
namespace OblaLio.Api.V19 {
    using System;
    using System.Diagnostics;
    using OblaLio.Api.V19;
    using Geometry = OblaLio.Api.V19.Geometry;
    
    [Serializable()]
    public struct HoleCreationInfo {
        
        /// <summary>
        /// Copied directly into the internal info, with no validation here.
        /// </summary>
        public string SeriesName;
        
        public string FastenerName;
        
        /// <summary>
        /// Null means no fit is specified; HoleFitTypeHelper.ToInternal keeps null as null.
        /// </summary>
        public Nullable<OblaLio.Api.V19.HoleFit> HoleFit;
        
        /// <summary>
        /// <para>Diameter of the hole.</para>
        /// </summary>
        public double HoleDiameter;
        
        /// <summary>
        /// <para>Drill size name.</para>
        /// </summary>
        public string DrillSize;
        
        /// <summary>
        /// <para>Depth of the hole.</para>
        /// </summary>
        public Nullable<double> HoleDepth;
        
        /// <summary>
        /// <para>Hole depth measurement type.</para>
        /// </summary>
        public Nullable<OblaLio.Api.V19.HoleDepthMeasurementType> DepthMeasurement;
        
        /// <summary>
        /// <para>Diameter of the countersink.</para>
        /// </summary>
        public Nullable<double> CountersinkDiameter;
        
        /// <summary>
        /// <para>Angle of the countersink.</para>
        /// </summary>
        public Nullable<double> CountersinkAngle;
        
        /// <summary>
        /// <para>Diameter of the counterbore.</para>
        /// </summary>
        public Nullable<double> CounterboreDiameter;
        
        /// <summary>
        /// <para>Depth of the counterbore.</para>
        /// </summary>
        public Nullable<double> CounterboreDepth;
        
        /// <summary>
        /// <para>Angle of the hole’s drill point.</para>
        /// </summary>
        public Nullable<double> DrillPointAngle;
        
        /// <summary>
        /// <para>Depth of threaded hole.</para>
        /// </summary>
        public Nullable<double> TapDepth;
        
        /// <summary>
        /// <para>Indicates cosmetic thread for a hole.</para>
        /// </summary>
        public bool CosmeticThread;
        
        /// <summary>
        /// <para>Returns true when countersink is specified or false otherwise.</para>
        /// </summary>
        public bool Countersink {
            // Both values must be present: a diameter of 12 with a null angle gives false.
            get {
                return (CountersinkDiameter.HasValue && CountersinkAngle.HasValue);
            }
        }
        
        /// <summary>
        /// <para>Returns true when counterbore is specified or false otherwise.</para>
        /// </summary>
        public bool Counterbore {
            get {
                // Requires both diameter and depth; either one alone gives false.
                return (CounterboreDiameter.HasValue && CounterboreDepth.HasValue);
            }
        }
        
        /// <summary>
        /// <para>Returns true when tap is specified or false otherwise.</para>
        /// </summary>
        public bool Tapped {
            get {
                // Any value counts, including 0, so a TapDepth of 0 still reports Tapped as true.
                return TapDepth.HasValue;
            }
        }
        
        /// <summary>
        /// Conditional("DEBUG") drops every call to this method from builds where DEBUG is not
        /// defined.
        /// </summary>
        [Conditional("DEBUG")]
        public void AssertValid() {
        }
        
        /// <summary>
        /// Copies each stored field one to one; the computed flags follow automatically from the
        /// copied nullable values.
        /// </summary>
        public HoleCreationInfo(OblaLio.Api.V19.Hole hole) {
            this.SeriesName = hole.SeriesName;
            this.FastenerName = hole.FastenerName;
            this.HoleFit = hole.HoleFit;
            this.HoleDiameter = hole.HoleDiameter;
            this.DrillSize = hole.DrillSize;
            this.HoleDepth = hole.HoleDepth;
            this.DepthMeasurement = hole.DepthMeasurement;
            this.CountersinkDiameter = hole.CountersinkDiameter;
            this.CountersinkAngle = hole.CountersinkAngle;
            this.CounterboreDiameter = hole.CounterboreDiameter;
            this.CounterboreDepth = hole.CounterboreDepth;
            this.DrillPointAngle = hole.DrillPointAngle;
            this.TapDepth = hole.TapDepth;
            this.CosmeticThread = hole.CosmeticThread;
        }
        
        /// <summary>
        /// <para>Constructs hole creation info from existing hole.</para>
        /// </summary>
        /// <param name="hole">The hole.</param>
        public HoleCreationInfo(OblaLio.Api.V19.IHole hole) {
            // Performs the same field-by-field copy as the Hole constructor, reading the values
            // through the IHole interface instead.
            this.SeriesName = hole.SeriesName;
            this.FastenerName = hole.FastenerName;
            this.HoleFit = hole.HoleFit;
            this.HoleDiameter = hole.HoleDiameter;
            this.DrillSize = hole.DrillSize;
            this.HoleDepth = hole.HoleDepth;
            this.DepthMeasurement = hole.DepthMeasurement;
            this.CountersinkDiameter = hole.CountersinkDiameter;
            this.CountersinkAngle = hole.CountersinkAngle;
            this.CounterboreDiameter = hole.CounterboreDiameter;
            this.CounterboreDepth = hole.CounterboreDepth;
            this.DrillPointAngle = hole.DrillPointAngle;
            this.TapDepth = hole.TapDepth;
            this.CosmeticThread = hole.CosmeticThread;
        }
    }
    
    internal static class NominalHoleCreationInfoHelper {
        
        /// <summary>
        /// Builds the internal info from a default value and sets each field, converting enums and
        /// diameters along the way.
        /// </summary>
        public static NominalHoleCreationInfo ToInternal(this OblaLio.Api.V19.HoleCreationInfo creationInfo) {
            NominalHoleCreationInfo info = default(NominalHoleCreationInfo);
            info.SeriesName = creationInfo.SeriesName;
            info.FastenerName = creationInfo.FastenerName;
            // A null fit stays null, and an unmapped value throws through the helper.
            info.HoleFit = HoleFitTypeHelper.ToInternal(creationInfo.HoleFit);
            // The internal form stores radii, so a diameter of 10 becomes a radius of 5.
            info.HoleRadius = (creationInfo.HoleDiameter / 2d);
            info.DrillSize = creationInfo.DrillSize;
            info.HoleDepth = creationInfo.HoleDepth;
            info.DepthMeasurement = HoleDepthMeasurementTypeHelper.ToInternal(creationInfo.DepthMeasurement);
            // Lifted nullable division keeps null as null, and a diameter of 8 becomes a radius of
            // 4.
            info.CountersinkRadius = (creationInfo.CountersinkDiameter / 2d);
            info.CountersinkAngle = creationInfo.CountersinkAngle;
            info.CounterboreRadius = (creationInfo.CounterboreDiameter / 2d);
            info.CounterboreDepth = creationInfo.CounterboreDepth;
            info.DrillPointAngle = creationInfo.DrillPointAngle;
            // Derived from TapDepth, the same rule as the public Tapped property, so both always
            // agree.
            info.Tapped = creationInfo.TapDepth.HasValue;
            info.TapDepth = creationInfo.TapDepth;
            info.CosmeticThread = creationInfo.CosmeticThread;
            return info;
        }
    }
    
    internal static class HoleDepthMeasurementTypeHelper {
        
        /// <summary>
        /// A null value maps to null, and each named case maps to the member of the same name.
        /// </summary>
        public static Nullable<OblaLio.Api.V19.HoleDepthMeasurementType> ToExternal(this Nullable<OblaLio.HoleDepthMeasurementType> type) {
            if ((!type.HasValue)) {
                return null;
            }
            switch (type.Value) {
                case OblaLio.HoleDepthMeasurementType.ToShoulder:
                    return OblaLio.Api.V19.HoleDepthMeasurementType.ToShoulder;
                case OblaLio.HoleDepthMeasurementType.ToTip:
                    return OblaLio.Api.V19.HoleDepthMeasurementType.ToTip;
            }
            // Reached for any value not matched above, such as an undefined numeric enum value.
            throw Error.UnexpectedCase("Unexpected HoleDepthMeasurementType.");
        }
        
        /// <summary>
        /// Mirror of ToExternal: null passes through, and anything other than ToShoulder or ToTip
        /// throws.
        /// </summary>
        public static Nullable<OblaLio.HoleDepthMeasurementType> ToInternal(this Nullable<OblaLio.Api.V19.HoleDepthMeasurementType> depthMeasurementType) {
            if ((!depthMeasurementType.HasValue)) {
                return null;
            }
            switch (depthMeasurementType.Value) {
                case OblaLio.Api.V19.HoleDepthMeasurementType.ToShoulder:
                    return OblaLio.HoleDepthMeasurementType.ToShoulder;
                case OblaLio.Api.V19.HoleDepthMeasurementType.ToTip:
                    return OblaLio.HoleDepthMeasurementType.ToTip;
                default:
                    throw Error.UnexpectedCase("Unexpected HoleDepthMeasurementType.");
            }
        }
    }
    
    internal static class HoleFitTypeHelper {
        
        /// <summary>
        /// Maps Nominal, Close, Medium and Free one to one, and the default branch throws for
        /// anything else.
        /// </summary>
        public static Nullable<OblaLio.Api.V19.HoleFit> ToExternal(this Nullable<OblaLio.HoleFit> type) {
            if ((!type.HasValue)) {
                return null;
            }
            switch (type.Value) {
                case OblaLio.HoleFit.Nominal:
                    return OblaLio.Api.V19.HoleFit.Nominal;
                case OblaLio.HoleFit.Close:
                    return OblaLio.Api.V19.HoleFit.Close;
                case OblaLio.HoleFit.Medium:
                    return OblaLio.Api.V19.HoleFit.Medium;
                case OblaLio.HoleFit.Free:
                    return OblaLio.Api.V19.HoleFit.Free;
                default:
                    throw Error.UnexpectedCase("Unexpected HoleFit.");
            }
        }
        
        /// <summary>
        /// Falls out of the switch for unmatched values and throws afterwards, which behaves the
        /// same as a default branch.
        /// </summary>
        public static Nullable<OblaLio.HoleFit> ToInternal(this Nullable<OblaLio.Api.V19.HoleFit> holeFit) {
            if ((!holeFit.HasValue)) {
                return null;
            }
            switch (holeFit.Value) {
                case OblaLio.Api.V19.HoleFit.Nominal:
                    return OblaLio.HoleFit.Nominal;
                case OblaLio.Api.V19.HoleFit.Close:
                    return OblaLio.HoleFit.Close;
                case OblaLio.Api.V19.HoleFit.Medium:
                    return OblaLio.HoleFit.Medium;
                case OblaLio.Api.V19.HoleFit.Free:
                    return OblaLio.HoleFit.Free;
            }
            throw Error.UnexpectedCase("Unexpected HoleFit value.");
        }
    }
}
