/*
 * Exposes a scripting entry point that keeps only the nominal bodies from a selection. It passes
 * them, the active interaction window and a command info to
 * AddGeometryToBlockingCommandInitializer, then wraps that initializer's outcome and the info in a
 * result object.
 */
namespace OblaLio.Api.V23.Scripting.Commands
{
    using System.Linq;

    using OblaLio.Api.V23.Scripting.Selection;
    using OblaLio.Commands;
    using OblaLio.Commands.Script;
    using OblaLio.Scripting;
    using SelectionType = OblaLio.Scripting.SelectionType;
    using OblaLio.UserInterface;

    /// <summary>
    /// The add geometry in blocking command.
    /// </summary>
    public class AddGeometryToBlocking
    {
        /// <summary>
        /// Command to add geometry.
        /// </summary>
        [SelectionValidationAttribute2("AddGeometryToBlocking", "select", SelectionType.All, 0,
            ValidationComparer.GreaterThanOrEqual, "ScriptSelection", "ScriptSelectAddGeometry", "ScriptSelectionError")]
        public static CommandResults.AddGeometryToBlockingResult Execute(ISelection selection, ICommandInfo info = null)
        {
            // Evaluations that are not INominalBody are dropped without error, so a selection with
            // no bodies yields an empty list here.
            var bodyHandles = (from o in selection.GetEvaluations() where o is INominalBody select o as INominalBody).ToList();

            // A caller-supplied info is reused; otherwise a temporary one comes from the current
            // session's script object manager, and that same instance goes to both the initializer
            // and the result.
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // The initializer is built and executed inside this expression, so the command has run
            // before the result object is constructed.
            return new CommandResults.AddGeometryToBlockingResult(
                new AddGeometryToBlockingCommandInitializer(
                    InteractionWindow.ActiveWindow,
                    bodyHandles,
                    info).Execute(),
                info);
        }
    }
}
