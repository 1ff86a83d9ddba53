using System.Linq;
using System.Reflection;
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.AdditiveManufacturing;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V18.Scripting.Commands
{
    /// <summary>
    /// Represents the FacetShell command.
    /// </summary>
    public class FacetShell
    {
        /// <summary>
        /// Creates a mesh shell by adding a uniform wall thickness around the mesh
        /// </summary>
        /// <returns>Returns an object for checking the results of the command.</returns>
        /// <param name="bodies">The bodies to be shelled.</param>
        /// <param name="openFaces">The faces to be open.</param>
        /// <param name="options">The option class used with the FacetShell command.</param>
        /// <param name="info">The command information of the FacetShell command.</param>
        [SelectionValidation("FacetShell", "bodies",
            "Select a Body or Mesh to shell",
            SelectionType.Body | SelectionType.Mesh, 0,
            ValidationComparer.GreaterThan, "The FacetShell command must include a Mesh or Body selection")]
        public static FacetShellResult Execute(ISelection bodies, ISelection openFaces, FacetShellOptions options = null,
            ICommandInfo info = null)
        {
            // Bodies as well as meshes pass validation; the openFaces argument is not validated
            // and may be null.
            var selections = SelectionValidation.SelectionValid(
                MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList(),
                bodies,
                "bodies");

            if (!License.Instance.IsAdditiveMfgLicenseConsumed)
            {
                throw new System.Exception("Improper license");
            }

            var window = InteractionWindow.ActiveWindow;
            if (options == null)
                options = new FacetShellOptions();
            // In this command the info is created after the licence check.
            info = info ??
                   OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as
                       ICommandInfo;

            // Only the first nominal body from CustomPattern is used as the pattern; when none is
            // found, null is passed.
            var pattern = options.CustomPattern == null ? null : options.CustomPattern.GetEvaluations().OfType<INominalBody>().FirstOrDefault();


            // The thickness sign gives the direction: Outward keeps it positive, and any other
            // direction negates it, so a thickness of 2 becomes -2.
            var command = new MeshShellCommandInitializer(
                    window,
                    selections.Select(e => new SelectionPoint(e)).ToList(),
                    null,
                    openFaces == null ? null : openFaces.GetEvaluations().Select(e => new SelectionPoint(e)).ToList(),
                    // Set the direction that the wall is created. Negative is inward
                    options.Direction == ThickenDirection.Outward
                        ? options.Thickness
                        : options.Thickness * -1,
                    options.InfillIncrement,
                    options.InfillThickness,
                    0,
                    options.InfillType.GetInternalInfillType(),
                    options.KeepOriginal,
                    pattern,
                    options.ScaleToFit,
                    false,
                    true,
                    info);

            // Success is the boolean that Execute returns.
            return new FacetShellResult(command.Execute(), info);
        }
    }
}
