namespace OblaLio
{
    public partial class MeshSettings
    {
        public MeshSettings()
        {
        }

        /// <summary>A preset: mesh deviation and angle, and the resolution it stands for.</summary>
        public MeshSettings(double deviation, double angle, MeshResolutionType resolutionType)
        {
            this.deviation = deviation;
            this.angle = angle;
            this.resolutionType = resolutionType;
        }
    }
}
