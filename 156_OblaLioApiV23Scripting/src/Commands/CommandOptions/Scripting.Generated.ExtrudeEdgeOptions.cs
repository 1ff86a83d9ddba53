/*
 * Holds the settings a script passes to edge extrusion. Only NaturalExtension starts true, while
 * PullSymmetric and Copy start false and ExtrudeType starts at its enum's zero value.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
  /// <summary>Options for the ExtrudeEdge command</summary>
  public class ExtrudeEdgeOptions
  {
    public ExtrudeEdgeOptions()
    {
      NaturalExtension = true;
    }

    [LocalizedParameter("PullSymmetric", "ScriptPullSymmetric")]
    public bool PullSymmetric { get; set; }

    [LocalizedParameter("Copy", "ScriptCopy")]
    public bool Copy { get; set; }

    [LocalizedParameter("NaturalExtension", "ScriptNaturalExtension")]
    public bool NaturalExtension { get; set; }

    [LocalizedParameter("ExtrudeType", "ScriptExtrudeType")]
    public ExtrudeType ExtrudeType { get; set; }
  }
}
