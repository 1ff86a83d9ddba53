/*
 * Records a geometry check as a script in two lines. The nominal bodies become the selection
 * variable, and the second line passes that variable to ApplicationHelper.CheckGeometry and stores
 * its return in result.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Api.V23;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class CheckGeometryScriptGenerator : ScriptGenerator<CheckGeometryCommandInitializer>
  {
    /// <summary>
    /// Generates the script.
    /// </summary>
    /// <param name="initializer">The initializer.</param>
    /// <returns></returns>
    public override string GenerateScript(CheckGeometryCommandInitializer initializer)
    {
      var stringBuilder = new StringBuilder();

      // Unlike the single-evaluation generators, the initializer's NomBodies collection goes to
      // GenerateSelection as it stands, with no wrapping list.
      var selectionSetScript = ScriptingHelper.GenerateSelection(initializer.NomBodies);
      stringBuilder.AppendLine( string.Format( "selection = {0}", selectionSetScript));
      stringBuilder.AppendLine( string.Format( "result = ApplicationHelper.CheckGeometry(selection)"));

      return stringBuilder.ToString();
    }
  }
}
