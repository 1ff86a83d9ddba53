/*
 * Records the command that shows non-Icepak bodies as one fixed script line calling
 * IcepakViewHelper.ShowNonIcepakBodies, with no selection, options or tracker argument.
 */
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using System.Text;
    using OblaLio.Api.Scripting;
    using OblaLio.Commands;

    public class IcepakShowNonIcepakBodiesScriptGenerator : ScriptGenerator<IcepakShowNonIcepakBodiesCommandInitializer>
    {
        public override void GeneratePreScript(IcepakShowNonIcepakBodiesCommandInitializer initializer)
        {
        }

        public override string GenerateScript(IcepakShowNonIcepakBodiesCommandInitializer initializer)
        {
            var sb = new StringBuilder();
            // string.Format with no arguments returns the text unchanged because it holds no
            // braces; AppendLine then adds Environment.NewLine.
            sb.AppendLine(string.Format("IcepakViewHelper.ShowNonIcepakBodies()"));

            return sb.ToString();
        }
    }
}
