namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Container for the options of the Create Standard Holes command.
    /// </summary>
    public class CreateStandardHolesOptions : CommandOptionsBase
    {
        /// <summary>
        /// The chosen hole series ("DIN_965" for instance)
        /// </summary>
        public string SeriesName { get; set; }

        /// <summary>
        /// The chosen hole fastener ("Z_M5" for instance)
        /// </summary>
        public string FastenerName { get; set; }

        /// <summary>
        /// The chosen hole fit
        /// </summary>
        public HoleFit? HoleFit { get; set; }

        /// <summary>
        /// The radius of the hole
        /// </summary>
        /// <remarks>
        /// NOT SET IN MOST INSTANCES: Value comes directly from selected series, fastener and fit.
        /// </remarks>
        public double HoleRadius { get; set; }

        /// <summary>
        /// The designation for this hole
        /// </summary>
        /// <remarks>
        /// NOT SET IN MOST INSTANCES: Value comes directly from selected series, fastener and fit.
        /// Can override hole from specified series.
        /// </remarks>
        public string DrillSize { get; set; }

        /// <summary>
        /// The depth of the hole
        /// </summary>
        public double? HoleDepth { get; set; }

        /// <summary>
        /// The depth measurement type to use
        /// </summary>
        public HoleDepthMeasurementType? DepthMeasurement { get; set; }

        /// <summary>
        /// The countersink radius
        /// </summary>
        public double? CountersinkRadius { get; set; }

        /// <summary>
        /// The countersink angle, in radians
        /// </summary>
        public double? CountersinkAngle { get; set; }

        /// <summary>
        /// The counterbore radius
        /// </summary>
        public double? CounterboreRadius { get; set; }

        /// <summary>
        /// The counterbore depth
        /// </summary>
        public double? CounterboreDepth { get; set; }

        /// <summary>
        /// The drill point angle, in radians
        /// </summary>
        public double? DrillPointAngle { get; set; }

        /// <summary>
        /// Should this hole be Tapped
        /// </summary>
        public bool Tapped { get; set; }

        /// <summary>
        /// The depth of the tapping
        /// </summary>
        public double? TapDepth { get; set; }

        /// <summary>
        /// Should a cosmetic thread be created
        /// </summary>
        public bool CosmeticThread { get; set; }

        /// <summary>
        /// Retrive NominalHoleCreationInfo
        /// </summary>
        public OblaLio.NominalHoleCreationInfo GetHoleCreationInfo() =>
            new OblaLio.NominalHoleCreationInfo(this.SeriesName, this.FastenerName, this.HoleFit.GetInternal(), this.HoleRadius,
                this.DrillSize, this.HoleDepth, this.DepthMeasurement.GetInternal(), this.CountersinkRadius, this.CountersinkAngle,
                this.CounterboreRadius, this.CounterboreDepth, this.DrillPointAngle, this.Tapped, this.TapDepth,
                this.CosmeticThread);

        /// <summary>
        /// Initialize an instance of this options object.
        /// </summary>
        public CreateStandardHolesOptions() { }
    }
}
