/*
 * Holds the constant round options: a Copy flag plus the inherited maintenance flags.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
  /// <summary>Options for the ConstantRound command</summary>
  public class ConstantRoundOptions : ModificationOptions
  {
    [LocalizedParameter("Copy", "ScriptCopy")]
    public bool Copy { get; set; }
    public ConstantRoundOptions()
    {
      // The constructor forces all of these flags to false by copying the first false value down
      // the chain.
      this.MaintainOffsetRelationships = this.Copy = false;
      this.MaintainMirrorRelationships = this.MaintainOffsetRelationships;
      this.MaintainConnectivity = this.MaintainMirrorRelationships;
    }
  }
}
