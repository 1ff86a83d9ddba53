/*
 * Holds settings for moving or imprinting edges. It adds threshold, symmetry, copy and origin edge
 * flags, plus an extrude type and a mode, to the inherited modification options. The empty
 * constructor leaves every flag false and both enums at their zero values.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
  /// <summary>Options for the MoveImprintEdge command</summary>
  public class MoveImprintEdgeOptions : ModificationOptions
  {
    public MoveImprintEdgeOptions() { }

    [LocalizedParameter("SkipMinimumThresholdCheck", "ScriptSkipMinimumThresholdCheck")]
    public bool SkipMinimumThresholdCheck { get; set; }

    [LocalizedParameter("PullSymmetric", "ScriptPullSymmetric")]
    public bool PullSymmetric { get; set; }

    [LocalizedParameter("Copy", "ScriptCopy")]
    public bool Copy { get; set; }

    [LocalizedParameter("ExtrudeType", "ScriptExtrudeType")]
    public ExtrudeType ExtrudeType { get; set; }

    [LocalizedParameter("RemoveOriginEdges", "ScriptRemoveOriginEdges")]
    public bool RemoveOriginEdges { get; set; }

    [LocalizedParameter("Mode", "ScriptMode")]
    public MoveImprintEdgeMode Mode { get; set; }
  }
}
