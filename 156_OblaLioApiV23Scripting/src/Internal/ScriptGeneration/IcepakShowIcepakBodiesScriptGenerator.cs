/*
 * Records the command that shows Icepak bodies as one fixed script line calling
 * IcepakViewHelper.ShowIcepakBodies, with no selection, options or tracker argument.
 */
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using System.Text;
    using OblaLio.Api.Scripting;
    using OblaLio.Commands;

    public class IcepakShowIcepakBodiesScriptGenerator : ScriptGenerator<IcepakShowIcepakBodiesCommandInitializer>
    {
        public override void GeneratePreScript(IcepakShowIcepakBodiesCommandInitializer initializer)
        {
        }

        public override string GenerateScript(IcepakShowIcepakBodiesCommandInitializer initializer)
        {
            var sb = new StringBuilder();
            // AppendLine ends the line with Environment.NewLine rather than the \n that the
            // selection-based generators use.
            sb.AppendLine(string.Format("IcepakViewHelper.ShowIcepakBodies()"));

            return sb.ToString();
        }
    }
}
