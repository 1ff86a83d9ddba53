using System.Globalization;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Geometry;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Display;
using OblaLio.Inference;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    /// <summary>
    /// ScriptGenerator for ValidateMeshCommand
    /// </summary>
    public class ValidateMeshScriptGenerator : ScriptGenerator<ValidateMeshCommandInitializer>
    {
        /// <summary>
        /// Writes the mesh selection first, then the four expected values as separate script
        /// variables, then the call that reads them all.
        /// </summary>
        public override string GenerateScript(ValidateMeshCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();

            ICommandInfo commandInfo = initializer.CommandInfo;
            string name = commandInfo != null ? ", " + commandInfo.Name : string.Empty;

            // The selection is written as an expression and bound to a variable, so that the
            // Execute line stays short and the variable can be reused.
            sb.AppendLine("meshSelection = " + initializer.MeshSelection.GenerateSelection(false));

            // Each count is formatted with the current culture through string.Format; the decimal
            // values use the invariant culture, so that Python reads them the same way whatever
            // the culture.
            sb.AppendLine(string.Format("nNodes = {0}", initializer.NumberNodes));
            sb.AppendLine(string.Format("nElements = {0}", initializer.NumberElements));
            sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "quality = {0}", initializer.Quality));
            sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "tolerance = {0}", initializer.Tolerance));

            sb.AppendLine("result = ValidateMesh.Execute(meshSelection, nNodes, nElements, quality, tolerance)");

            return sb.ToString();
        }
    }
}
