/*
 * Holds face thickening settings beyond the inherited geometry options. The empty constructor
 * leaves PullSymmetric and SelectDirection false and ExtrudeType at its zero value.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
  /// <summary>Options for the ThickenFace command</summary>
  public class ThickenFaceOptions : GeometryCommandOptions
  {
    public ThickenFaceOptions() { }

    [LocalizedParameter("PullSymmetric", "ScriptPullSymmetric")]
    public bool PullSymmetric { get; set; }

    [LocalizedParameter("ExtrudeType", "ScriptExtrudeType")]
    public ExtrudeType ExtrudeType { get; set; }

    [LocalizedParameter("SelectDirection", "ScriptSelectDirection")]
    public bool SelectDirection { get; set; }
  }
}
