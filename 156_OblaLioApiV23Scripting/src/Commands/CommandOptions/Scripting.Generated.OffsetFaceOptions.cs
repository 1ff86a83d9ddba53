/*
 * Holds face offset settings. The empty constructor leaves Copy false and leaves OffsetMode and
 * ExtrudeType at their enums' zero values.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
  /// <summary>Options for the OffsetFace command</summary>
  public class OffsetFaceOptions
  {
    public OffsetFaceOptions() { }

    [LocalizedParameter("OffsetMode", "ScriptOffsetMode")]
    public OffsetMode OffsetMode { get; set; }

    [LocalizedParameter("Copy", "ScriptCopy")]
    public bool Copy { get; set; }

    [LocalizedParameter("ExtrudeType", "ScriptExtrudeType")]
    public ExtrudeType ExtrudeType { get; set; }
  }
}
