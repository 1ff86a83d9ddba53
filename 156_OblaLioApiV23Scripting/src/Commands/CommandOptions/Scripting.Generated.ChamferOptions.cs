/*
 * Holds the chamfer options, whose constructor turns off mirror, offset and connectivity
 * maintenance through one chained false assignment.
 */
namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
  /// <summary>Options for the Chamfer command</summary>
  public class ChamferOptions : ModificationOptions
  {
    public ChamferOptions()
    {
      this.MaintainMirrorRelationships = this.MaintainOffsetRelationships = false;
      this.MaintainConnectivity = this.MaintainMirrorRelationships;
    }
  }
}
