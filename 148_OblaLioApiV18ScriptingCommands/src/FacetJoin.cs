/*
 * Runs the mesh stitch command on a Mesh or MeshPoint selection to join overlapping facets, with
 * no options to set. Create gets a command info first, then validates the selection against its
 * own attribute and checks the license. It then builds the stitch command in the active window and
 * runs it. Success is judged from the command's ResultMesh rather than from Execute's return
 * value.
 */
using System.Linq;
using System.Reflection;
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
    /// Represents the FacetJoin command.
    /// </summary>
    public class FacetJoin
    {
        /// <summary>
        /// Joins any overlapping mesh facets
        /// </summary>
        /// <param name="selection">Mesh to weld.</param>
        /// <param name="info">The command information of the FacetJoin command.</param>
        /// <returns>Returns an object for checking the results of the command.</returns>
        [SelectionValidation("FacetJoin", "selection",
            "Select a Mesh or MeshPoints to join",
            SelectionType.Mesh | SelectionType.MeshPoint, 0,
            ValidationComparer.GreaterThan, "The FacetJoin command must include a Mesh or MeshPoint selection")]
        public static FacetJoinResult Create(ISelection selection,
            ICommandInfo info = null)
        {
            // The info is obtained before validation and the license check, so a temporary info is
            // created even when either of those then throws.
            info = info ??
                   OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as
                       ICommandInfo;

            // The validation rules are read by reflection from this method's attribute.
            var selections = SelectionValidation.SelectionValid(
                MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList(),
                selection,
                "selection");

            // A missing license throws a plain System.Exception after the selection has passed
            // validation.
            if (!License.Instance.IsAdditiveMfgLicenseConsumed)
            {
                throw new System.Exception("Improper license");
            }

            var command = new MeshStitchCommandInitializer(
                InteractionWindow.ActiveWindow,
                (selections.Select(e => (ISelectionPoint)new SelectionPoint(e))).ToList(),
                true,
                info);

            // Execute's return value is discarded here.
            command.Execute();

            // Reports true only when the command produced a non-null ResultMesh.
            return new FacetJoinResult(command.ResultMesh != null, info);
        }
    }
}
