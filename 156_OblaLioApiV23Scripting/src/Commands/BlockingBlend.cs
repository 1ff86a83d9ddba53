/*
 * Exposes a scripting entry point for a blocking blend. It passes every evaluation of the
 * selection, an optional merge type converted from the scripting enum and the SnapAssociated flag
 * to BlockingBlendCommandInitializer on the active window. It returns that outcome with the
 * command info.
 */
namespace OblaLio.Api.V23.Scripting.Commands
{
    using System.Linq;

    using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
    using OblaLio.Api.V23.Scripting.Internal;
    using OblaLio.Api.V23.Scripting.Selection;
    using OblaLio.Commands;
    using OblaLio.Commands.Script;
    using OblaLio.Scripting;
    using SelectionType = OblaLio.Scripting.SelectionType;
    using OblaLio.UserInterface;

    /// <summary>
    /// The blocking blend command.
    /// </summary>
    public class BlockingBlend
    {
        /// <summary>
        /// Command to execute blocking blend.
        /// </summary>
        [SelectionValidationAttribute2("BlockingBlend", "selection", SelectionType.All, 0,
            ValidationComparer.GreaterThanOrEqual, "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("options", "ScriptOptions", null)]
        public static CommandResults.BlockingBlendResult Execute(ISelection selection, BlockingBlendOptions options, ICommandInfo info = null)
        {
            // No type filter is applied, so the initializer receives every evaluation in the
            // selection.
            var objects = selection.GetEvaluations().ToList();

            // A temporary info is created only when the caller passed none.
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // type starts as null, so when no merge option is set the initializer receives null
            // rather than a default extrude type.
            OblaLio.Commands.ExtrudeType? type = null;
            if (options.MergeOptions.HasValue)
            {
                // The guard is needed because reading Value on an empty nullable throws;
                // ScriptingHelper.ConvertEnum turns the scripting-layer ExtrudeType into the
                // commands-layer ExtrudeType.
                type = ScriptingHelper.ConvertEnum<OblaLio.Commands.ExtrudeType, CommandOptions.ExtrudeType>(options.MergeOptions.Value);
            }

            // options must not be null, since SnapAssociated is read from it here without a check.
            return new CommandResults.BlockingBlendResult(
                new BlockingBlendCommandInitializer(
                    InteractionWindow.ActiveWindow,
                    objects,
                    type,
                    options.SnapAssociated,
                    info).Execute(),
                info);
        }
    }
}
