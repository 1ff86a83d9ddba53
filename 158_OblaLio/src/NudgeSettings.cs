namespace OblaLio
{
    /// <summary>
    /// How far the nudge keys move: a distance for metric and one for imperial units, each in
    /// small, normal and big steps, and angles in degrees.
    /// </summary>
    public class NudgeSettings : SettingsBase
    {
        /// <summary>A nudge distance for each unit system, in that system's length unit.</summary>
        public class UnitDistance
        {
            public double Metric { get; set; }
            public double Imperial { get; set; }
        }

        public UnitDistance Distance { get; set; } = new UnitDistance();
        public UnitDistance DistanceSmall { get; set; } = new UnitDistance();
        public UnitDistance DistanceBig { get; set; } = new UnitDistance();

        public double Angle { get; set; }
        public double AngleSmall { get; set; }
        public double AngleBig { get; set; }
    }
}
