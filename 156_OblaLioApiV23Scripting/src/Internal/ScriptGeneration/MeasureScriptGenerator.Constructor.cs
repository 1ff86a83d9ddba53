/*
 * Gives MeasureScriptGenerator an explicit public parameterless constructor whose body does
 * nothing.
 */
using OblaLio.Api.Scripting;
using OblaLio.Commands;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public partial class MeasureScriptGenerator : ScriptGenerator<MeasureCommandInitializer>
    {
        public MeasureScriptGenerator()
        {
        }
    }
}
