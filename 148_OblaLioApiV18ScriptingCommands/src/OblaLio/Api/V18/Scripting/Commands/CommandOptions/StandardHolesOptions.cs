namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// The sizes and standard of standard holes to create or modify, as V23's is written. V18 has no
    /// hole enums of its own: the fit and the depth measurement are the program's.
    /// </summary>
    public class StandardHolesOptions
    {
        public string SeriesName { get; set; }

        public string FastenerName { get; set; }

        public OblaLio.HoleFit? HoleFit { get; set; }

        public double HoleRadius { get; set; }

        public string DrillSize { get; set; }

        public double? HoleDepth { get; set; }

        public OblaLio.HoleDepthMeasurementType? DepthMeasurement { get; set; }

        public double? CountersinkRadius { get; set; }

        public double? CountersinkAngle { get; set; }

        public double? CounterboreRadius { get; set; }

        public double? CounterboreDepth { get; set; }

        public double? DrillPointAngle { get; set; }

        public bool Tapped { get; set; }

        public double? TapDepth { get; set; }

        public bool CosmeticThread { get; set; }

        public StandardHolesOptions()
        {
        }

        internal StandardHolesOptions(OblaLio.NominalHoleCreationInfo info)
        {
            this.SeriesName = info.SeriesName;
            this.FastenerName = info.FastenerName;
            this.HoleFit = info.HoleFit;
            this.HoleRadius = info.HoleRadius;
            this.DrillSize = info.DrillSize;
            this.HoleDepth = info.HoleDepth;
            this.DepthMeasurement = info.DepthMeasurement;
            this.CountersinkRadius = info.CountersinkRadius;
            this.CountersinkAngle = info.CountersinkAngle;
            this.CounterboreRadius = info.CounterboreRadius;
            this.CounterboreDepth = info.CounterboreDepth;
            this.DrillPointAngle = info.DrillPointAngle;
            this.Tapped = info.Tapped;
            this.TapDepth = info.TapDepth;
            this.CosmeticThread = info.CosmeticThread;
        }

        internal OblaLio.NominalHoleCreationInfo GetHoleCreationInfo()
        {
            return new OblaLio.NominalHoleCreationInfo(SeriesName, FastenerName, HoleFit, HoleRadius, DrillSize, HoleDepth, DepthMeasurement,
                CountersinkRadius, CountersinkAngle, CounterboreRadius, CounterboreDepth, DrillPointAngle, Tapped, TapDepth, CosmeticThread);
        }

        /// <summary>
        /// Builds options from an existing hole. The hole reports diameters while the options store radii.
        /// </summary>
        public static StandardHolesOptions GetStandardHoleOptions(IHole hole)
        {
            var nominalHole = (INominalHole)WrapperHelper.RemoveWrapper(hole);
            return new StandardHolesOptions(new OblaLio.NominalHoleCreationInfo(nominalHole));
        }
    }
}
