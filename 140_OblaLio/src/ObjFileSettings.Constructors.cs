namespace OblaLio
{
  public partial class ObjFileSettings
  {
    public ObjFileSettings()
    {
    }

    /// <summary>A preset: mesh deviation and angle, and the resolution it stands for.</summary>
    public ObjFileSettings(double deviation, double angle, ObjResolutionType resolutionType)
    {
      this.deviation = deviation;
      this.angle = angle;
      this.resolutionType = resolutionType;
    }
  }
}
