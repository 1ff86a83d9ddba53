/*
 * Runs the mesh merge command on a Mesh or MeshPoint selection and reports success from the mesh
 * it produces. Create validates the selection against its own attribute and gets or creates a
 * command info. Only then does it check the license and default the options. It wraps the items as
 * selection points and passes KeepOriginal plus a fixed zero value to the merge initializer. It
 * runs the command and tests its ResultMesh.
 */
using System.Linq;
using System.Reflection;
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V18.Scripting.Commands
{
    /// <summary>
    /// Represents the FacetMerge command.
    /// </summary>
    public class FacetMerge
    {
        /// <summary>
        /// Merges any overlapping mesh facets
        /// </summary>
        /// <param name="selection">Mesh to merge.</param>
        /// <param name="options">The option class used with the FacetMerge command.</param>
        /// <param name="info">The command information of the FacetMerge command.</param>
        /// <returns>Returns an object for checking the results of the command.</returns>
        [SelectionValidation("FacetMerge", "selection",
            "Select a Mesh or MeshPoints to merge", SelectionType.Mesh | SelectionType.MeshPoint, 0,
            ValidationComparer.GreaterThan, "The FacetMerge command must include a Mesh or MeshPoint selection")]
        public static FacetMergeResult Create(ISelection selection, FacetMergeOptions options = null,
            ICommandInfo info = null)
        {
            // The rules come from the attribute on this method, read by reflection.
            var selections = SelectionValidation.SelectionValid(
                MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList(),
                selection,
                "selection");

            // The info is resolved after validation but before the license check, so a license
            // failure still leaves a temporary info created.
            info = info ??
                   OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as
                       ICommandInfo;

            if (!License.Instance.IsAdditiveMfgLicenseConsumed)
            {
                throw new System.Exception("Improper license");
            }

            var window = InteractionWindow.ActiveWindow;
            // With null options the defaults of FacetMergeOptions decide KeepOriginal.
            if (options == null)
                options = new FacetMergeOptions();

            // The fixed 0d argument is always passed; it is not taken from the options.
            var command = new MeshMergeCommandInitializer(
                    window,
                    (selections.Select(e => (ISelectionPoint)new SelectionPoint(e))).ToList(),
                    options.KeepOriginal,
                    0d,
                    true,
                    info);

            // Execute's return value is not used; the outcome is read from ResultMesh below.
            command.Execute();

            // The `is IMesh` test is false both for a null ResultMesh and for one that is not an
            // IMesh.
            return new FacetMergeResult(command.ResultMesh is IMesh, info);
        }
    }
}
