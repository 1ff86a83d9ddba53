/*
 * Holds the single NaturalExtension flag for edge offsetting, which starts true rather than false.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
  /// <summary>Options for the OffsetEdges command</summary>
  public class OffsetEdgesOptions
  {
    public OffsetEdgesOptions()
    {
      NaturalExtension = true;
    }

    [LocalizedParameter("NaturalExtension", "ScriptNaturalExtension")]
    public bool NaturalExtension { get; set; }
  }
}
