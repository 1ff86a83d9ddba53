using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Api.V23.Scripting.Internal.ScriptGeneration;
using OblaLio.Commands;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  /// <summary>
  /// Adds no members; generation comes entirely from the base class.
  /// </summary>
  public class CreateEllipseScriptGenerator : ScriptGenerator<CreateEllipseCommandInitializer>
  {
  }
}
