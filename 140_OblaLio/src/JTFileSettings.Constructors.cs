namespace OblaLio
{
  public partial class JTFileSettings
  {
    public JTFileSettings()
    {
    }

    /// <summary>A preset: mesh deviation and angle, the JT toolkit configuration file, and the resolution it stands for.</summary>
    public JTFileSettings(double deviation, double angle, string jtkConfigFile, JTResolutionType resolutionType)
    {
      this.deviation = deviation;
      this.angle = angle;
      this.jtkConfigFile = jtkConfigFile;
      this.resolutionType = resolutionType;
    }
  }
}
