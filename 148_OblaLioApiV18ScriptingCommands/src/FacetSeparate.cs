/*
 * Separates disconnected pieces of a mesh, for one given mesh or mesh point or for everything in
 * the active window. Create validates the selection against its own attribute and then insists on
 * exactly one item. It then chooses a command from that item's runtime type: a whole mesh goes to
 * the plural detach-pieces command and a mesh point to the single-piece one, both taking
 * options.Manifold. All needs no selection, options or validation and runs the detach-all command
 * in the active window. Unlike the other facet commands here, neither method checks the license.
 */
using System;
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
    /// Represents the FacetSeparate command.
    /// </summary>
    public class FacetSeparate
    {
        /// <summary>
        /// Separates disconnected mesh facets
        /// </summary>
        /// <param name="selection">Mesh to separate.</param>
        /// <param name="options">The option class used with the FacetSeparate command.</param>
        /// <param name="info">The command information of the FacetSeparate command.</param>
        /// <returns>Returns an object for checking the results of the command.</returns>
        [SelectionValidation("FacetSeparate", "selection",
            "Select a Mesh or MeshPoints to separate",
            SelectionType.Mesh | SelectionType.MeshPoint, 0,
            ValidationComparer.GreaterThan, "The FacetSeparate command must include a Mesh or MeshPoint selection")]
        public static FacetSeparateResult Create(ISelection selection,
            FacetSeparateOptions options = null,
            ICommandInfo info = null)
        {
            // The attribute only requires more than zero items; the single-item rule is enforced
            // below.
            var selections = SelectionValidation.SelectionValid(
                MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList(),
                selection,
                "selection");

            info = info ??
                   OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as
                       ICommandInfo;

            var window = InteractionWindow.ActiveWindow;

            // The count comes from casting to IScriptSelection, so a selection of another type
            // throws InvalidCastException here; two or more items throw ArgumentException.
            if (selection == null || ((OblaLio.Api.V18.Unsupported.IScriptSelection)selection).Items.Count != 1)
            {
                throw new ArgumentException("Selection parameter must contain a single mesh or mesh point");
            }

            // Null options fall back to defaults, which then decide options.Manifold.
            if (options == null)
                options = new FacetSeparateOptions();

            bool executed;
            // `as` gives null for anything that is not an IMesh, which sends control to the mesh
            // point branch.
            var mesh = selections.First() as IMesh;
            if (mesh != null)
            {
                // A whole mesh goes to the plural detach-pieces command.
                executed = new MeshDetachPiecesCommandInitializer(window, new SelectionPoint(mesh), options.Manifold, true, info).Execute();
            }
            else
            {
                // Otherwise the item must be a mesh point, which goes to the single-piece command.
                var meshPoint = selections.First() as IMeshPoint;
                // An item that is neither a mesh nor a mesh point throws the same
                // ArgumentException as a wrong count.
                if (meshPoint == null) throw new ArgumentException("Selection parameter must contain a single mesh or mesh point");

                executed = new MeshDetachPieceCommandInitializer(window, new SelectionPoint(meshPoint), options.Manifold, true, info).Execute();
            }

            // The result carries the Execute value of whichever branch ran.
            return new FacetSeparateResult(executed, info);
        }

        /// <summary>
        /// Separates all disconnected mesh facets
        /// </summary>
        /// <param name="info">The command information of the FacetSeparate command.</param>
        /// <returns>Returns an object for checking the results of the command.</returns>
        public static FacetSeparateResult All(ICommandInfo info = null)
        {
            // All resolves the info the same way as Create but takes no selection.
            info = info ??
                   OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as
                       ICommandInfo;

            // The detach-all command is given only the active window, the true flag and the info.
            return new FacetSeparateResult(
                (new MeshDetachAllPiecesCommandInitializer(InteractionWindow.ActiveWindow, true, info)).Execute(),
                info);
        }
    }
}
