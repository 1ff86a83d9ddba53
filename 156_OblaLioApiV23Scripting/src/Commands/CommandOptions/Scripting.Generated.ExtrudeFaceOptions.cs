/*
 * Holds face extrusion settings on top of the inherited geometry command options. The empty
 * constructor leaves every flag false and both enum options at their zero values, and each
 * property is exposed to scripts under a localized parameter name.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
  /// <summary>Options for the ExtrudeFace command</summary>
  public class ExtrudeFaceOptions : GeometryCommandOptions
  {
    public ExtrudeFaceOptions() { }

    [LocalizedParameter("PullSymmetric", "ScriptPullSymmetric")]
    public bool PullSymmetric { get; set; }

    [LocalizedParameter("OffsetMode", "ScriptOffsetMode")]
    public OffsetMode OffsetMode { get; set; }

    [LocalizedParameter("Copy", "ScriptCopy")]
    public bool Copy { get; set; }

    [LocalizedParameter("ForceDoAsExtrude", "ScriptForceDoAsExtrude")]
    public bool ForceDoAsExtrude { get; set; }

    [LocalizedParameter("ExtrudeType", "ScriptExtrudeType")]
    public ExtrudeType ExtrudeType { get; set; }
  }
}
