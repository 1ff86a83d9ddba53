/*
 * Exposes a scripting entry point that passes every evaluation of the block selection and the
 * UseMidsideNodes flag to ConvertBlockElementOrderCommandInitializer on the active window. It
 * wraps the outcome and the command info in a result. Both options and info are optional and are
 * filled with defaults when omitted.
 */
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using System.Linq;

    /// <summary>
    /// The convert block element order command.
    /// </summary>
    public class ConvertBlockElementOrder
    {
        /// <summary>
        /// Command to convert the block order.
        /// </summary>
        [SelectionValidationAttribute2("ConvertBlockElementOrder", "blocks", SelectionType.All, 0,
            ValidationComparer.GreaterThanOrEqual, "ScriptSelection", "ScriptSelection", "ScriptSelectionError")]
        [LocalizedParameter("options", "ScriptOptions", null)]
        public static CommandResults.ConvertBlockElementOrderResult Execute(ISelection blocks, ConvertBlockElementOrderOptions options = null,
            ICommandInfo info = null)
        {
            // Evaluations are not filtered by type; the initializer receives whatever the
            // selection yields.
            var entities = blocks.GetEvaluations().ToList();

            // A temporary command info is created only when the caller passed null.
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // options defaults to null; fall back to the default options when none are given.
            options = options ?? new ConvertBlockElementOrderOptions();
            // Only UseMidsideNodes is read from the options. When options was omitted, it takes
            // whatever value a freshly constructed ConvertBlockElementOrderOptions holds.
            return new CommandResults.ConvertBlockElementOrderResult(
                new ConvertBlockElementOrderCommandInitializer(
                    InteractionWindow.ActiveWindow, 
                    entities,
                    options.UseMidsideNodes,
                    info).Execute(),
                info);
        }
    }
}
