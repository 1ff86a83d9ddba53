namespace OblaLio
{
    public partial class FMDFileSettings
    {
        public FMDFileSettings()
        {
        }

        /// <summary>A preset: mesh deviation and angle, and the resolution it stands for.</summary>
        public FMDFileSettings(double deviation, double angle, FMDResolutionType resolutionType)
        {
            this.deviation = deviation;
            this.angle = angle;
            this.resolutionType = resolutionType;
        }
    }
}
