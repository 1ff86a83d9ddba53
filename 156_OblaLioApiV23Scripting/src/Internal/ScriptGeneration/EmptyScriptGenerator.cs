/*
 * Records an empty command as the Python no-op statement pass, so the script still gets a valid
 * line.
 */
using OblaLio.Api.Scripting;
using OblaLio.Commands;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class EmptyScriptGenerator : ScriptGenerator<EmptyCommandInitializer>
    {
        public override string GenerateScript(EmptyCommandInitializer initializer)
        {
            return "pass";
        }
    }
}
