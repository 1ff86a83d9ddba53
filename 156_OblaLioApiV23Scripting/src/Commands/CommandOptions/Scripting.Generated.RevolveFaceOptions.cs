/*
 * Holds face revolve settings beyond the inherited geometry command options. The empty constructor
 * leaves PullSymmetric and Copy false and ExtrudeType at its zero value.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
  /// <summary>Options for the RevolveFace command</summary>
  public class RevolveFaceOptions : GeometryCommandOptions
  {
    public RevolveFaceOptions() { }

    [LocalizedParameter("PullSymmetric", "ScriptPullSymmetric")]
    public bool PullSymmetric { get; set; }

    [LocalizedParameter("Copy", "ScriptCopy")]
    public bool Copy { get; set; }

    [LocalizedParameter("ExtrudeType", "ScriptExtrudeType")]
    public ExtrudeType ExtrudeType { get; set; }
  }
}
