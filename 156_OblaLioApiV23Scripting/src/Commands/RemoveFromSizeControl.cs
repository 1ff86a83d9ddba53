/*
 * Exposes a scripting entry point that passes every evaluation of the selection to
 * AmiRemoveFromSizeControlCommandInitializer on the active window. It returns that outcome
 * together with the command info.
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
    /// Remove objects from meshing density control settings.
    /// </summary>
    public class RemoveFromSizeControl
    {
        /// <summary>
        /// Remove objects from meshing density control settings.
        /// </summary>
        [SelectionValidationAttribute2("RemoveFromSizeControl", "objects", SelectionType.All, 0,
            ValidationComparer.GreaterThanOrEqual, "ScripteObjects", null, "ScriptObjectsSelectionError")]
        [LocalizedParameter("options", "ScriptOptions", null)]
        public static CommandResults.RemoveFromSizeControlResult Execute(ISelection objects, ICommandInfo info = null)
        {
            // No type filter is applied; every evaluation in the selection is handed on.
            var entities = objects.GetEvaluations().ToList();

            // A temporary info is created only when the caller passed null.
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // No options value is taken, so the initializer receives only the window, the entities
            // and the info.
            return new CommandResults.RemoveFromSizeControlResult(
                new AmiRemoveFromSizeControlCommandInitializer(
                    InteractionWindow.ActiveWindow,
                    entities, 
                    info).Execute(),
                info);
        }
    }
}
