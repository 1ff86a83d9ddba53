namespace OblaLio
{
    public partial class TGFFileSettings
    {
        public TGFFileSettings()
        {
        }

        /// <summary>A preset: mesh deviation and angle, and the resolution it stands for.</summary>
        public TGFFileSettings(double deviation, double angle, TGFResolutionType resolutionType)
        {
            this.deviation = deviation;
            this.angle = angle;
            this.resolutionType = resolutionType;
        }

        /// <summary>The stored TGF settings the user last saved (UserSettings' file settings).</summary>
        public static TGFFileSettings Default
        {
            get { return UserSettings.Default.FileSettings.Tgf; }
        }
    }
}
