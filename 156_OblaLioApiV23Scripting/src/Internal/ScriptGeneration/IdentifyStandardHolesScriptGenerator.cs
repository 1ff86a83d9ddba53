/*
 * Records a standard-hole conversion and picks the script by how many holes the command carries:
 * several holes give one StandardHoles.Convert line on identifiedHoles, one hole gives a face
 * selection plus ConvertByFaces, and no holes give an empty string.
 */
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.UserInterface;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class IdentifyStandardHolesScriptGenerator : ScriptGenerator<IdentifyStandardHolesCommandInitializer>
    {
        public override string GenerateScript(IdentifyStandardHolesCommandInitializer initializer)
        {
            var sb = new StringBuilder();
            if (initializer.holes.Count() > 1)
            {
                sb.AppendLine("result = StandardHoles.Convert(identifiedHoles)");
            }
            else if (initializer.holes.Count() == 1)
            {
                // Only the Selector recording mode keeps selectors; every other mode falls back to
                // evaluation-based selection of the first hole's faces.
                string selectorString = Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode == ScriptSelectionMode.Selector ? ScriptingHelper.GenerateSelection(initializer.holes.FirstOrDefault().Faces, ScriptSelectionMode.Selector) : ScriptingHelper.GenerateSelection(initializer.holes.FirstOrDefault().Faces, ScriptSelectionMode.Evals);
                sb.AppendLine($"selection = {selectorString}");
                sb.AppendLine("result = StandardHoles.ConvertByFaces(selection)");
            }

            return sb.ToString();
        }
    }
}
