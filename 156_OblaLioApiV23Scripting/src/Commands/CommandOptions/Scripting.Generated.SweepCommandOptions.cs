/*
 * Holds sweep settings beyond the inherited geometry options. The constructor turns
 * SweepNormalTrajectory on and explicitly sets ExtrudeType to None.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
  /// <summary>Options for sweep commands</summary>
  public class SweepCommandOptions : GeometryCommandOptions
  {
    [LocalizedParameter("SweepNormalTrajectory", "ScriptSweepNormalTrajectory")]
    public bool SweepNormalTrajectory { get; set; }

    [LocalizedParameter("ExtrudeType", "ScriptExtrudeType")]
    public ExtrudeType ExtrudeType { get; set; }

    public SweepCommandOptions()
    {
      this.SweepNormalTrajectory = true;
      this.ExtrudeType = ExtrudeType.None;
    }
  }
}
