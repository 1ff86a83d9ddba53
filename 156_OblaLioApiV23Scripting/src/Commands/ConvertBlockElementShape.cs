/*
 * Exposes a scripting entry point that passes every evaluation of the face selection, and the
 * ElementShape chosen in the options, to ConvertBlockElementShapeCommandInitializer on the active
 * window. It wraps the outcome with the command info. Both options and info get defaults when
 * omitted.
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
    /// The blocking command for converting the block element type.
    /// </summary>
    public class ConvertBlockElementShape
    {
        /// <summary>
        /// Command for converting block element type.
        /// </summary>
        [SelectionValidationAttribute2("ConvertBlockElementShape", "faces", SelectionType.Face, 0, ValidationComparer.GreaterThanOrEqual, "ScriptSelection", "ScriptFaceSelection", "ScriptFaceSelectionError")]
        [LocalizedParameter("options", "ScriptOptions", null)]
        public static CommandResults.ConvertBlockElementShapeResult Execute(ISelection faces, ConvertBlockElementShapeOptions options = null,
            ICommandInfo info = null)
        {
            // No type filter is applied here; all evaluations go to the initializer as they come.
            var entities = faces.GetEvaluations().ToList();
            // options defaults to null, so default options are used when it is omitted.
            options = options ?? new ConvertBlockElementShapeOptions();
            // ElementShape is read only after the null fallback, so it always comes from a
            // non-null options object.
            var select = options.ElementShape;

            // This fallback does not depend on the options, so its place after them has no effect
            // on the result.
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // The result carries the initializer's outcome and the same info instance the command
            // used.
            return new CommandResults.ConvertBlockElementShapeResult(
                new ConvertBlockElementShapeCommandInitializer(
                    InteractionWindow.ActiveWindow,
                    entities, 
                    select,
                    info).Execute(),
                info);
        }
    }
}
