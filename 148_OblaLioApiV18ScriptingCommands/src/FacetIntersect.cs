/*
 * Runs the mesh intersect command on a Mesh or MeshPoint selection from a script and reports
 * whether it succeeded. Create first checks the selection against the SelectionValidation
 * attribute on itself, then requires the additive manufacturing license. It then fills in default
 * options and a temporary command info where none were passed. Finally it wraps each validated
 * item as a selection point, builds the intersect command in the active window and returns its
 * Execute result with the info.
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
    /// Represents the FacetIntersect command.
    /// </summary>
    public class FacetIntersect
    {
        /// <summary>
        /// Intersects selected overlapping mesh facets
        /// </summary>
        /// <param name="selection"> Mesh to intersect.</param>
        /// <param name="options">The option class used with the FacetIntersect command.</param>
        /// <param name="info">The command information of the FacetIntersect command.</param>
        /// <returns>Returns an object for checking the results of the command.</returns>

        [SelectionValidation("FacetIntersect", "selection",
            "Select a Mesh or MeshPoints to fix intersections", SelectionType.Mesh | SelectionType.MeshPoint, 0,
            ValidationComparer.GreaterThan, "The FacetIntersect command must include a Mesh or MeshPoint selection")]
        public static FacetIntersectResult Create(ISelection selection, FacetIntersectOptions options = null,
            ICommandInfo info = null)
        {
            // The rules come from this method's own attribute, read by reflection, so editing the
            // attribute changes validation; the "selection" string matches the parameter name
            // given in the attribute.
            var selections = SelectionValidation.SelectionValid(
                MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList(),
                selection,
                "selection");

            // This runs after validation, so a bad selection fails before the license is checked;
            // a missing license throws a plain System.Exception.
            if (!License.Instance.IsAdditiveMfgLicenseConsumed)
            {
                throw new System.Exception("Improper license");
            }

            var window = InteractionWindow.ActiveWindow;
            // Defaulting here means options.KeepOriginal below is read from a real object even
            // when the caller passed null.
            if (options == null)
                options = new FacetIntersectOptions();

            // The `as` cast gives null if the created object is not an ICommandInfo; the same info
            // goes to both the command and the result.
            info = info ??
                   OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as
                       ICommandInfo;
            // Each validated item is wrapped in a SelectionPoint and typed as ISelectionPoint, the
            // list form the initializer takes.
            var command = new MeshIntersectCommandInitializer(
                    window,
                    (selections.Select(p => (ISelectionPoint)new SelectionPoint(p))).ToList(),
                    options.KeepOriginal,
                    true,
                    info);

            // Success is whatever Execute returns, with no further check.
            return new FacetIntersectResult(command.Execute(), info);
        }
    }
}
