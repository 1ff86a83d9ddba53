using OblaLio.Scripting;

namespace OblaLio
{
    public class HoleSettings : SettingsBase
       
#if !CLAIM
        , IScripted
#endif
    {
        public HoleSettings() {
        }

        private double defaultThreadDepthRatio = 2.0;

        public double DefaultThreadDepthRatio
        {
            get { return this.defaultThreadDepthRatio; }
            set { this.defaultThreadDepthRatio = value; }
        }

        private double defaultDrillPointAngle = 118.0;

        public double DefaultDrillPointAngle
        {
            get { return this.defaultDrillPointAngle; }
            set { this.defaultDrillPointAngle = value; }
        }
    }
}
