/*
 * Exposes a scripting entry point that locks or unlocks block volumes. It passes the volumes in
 * the selection and the locked flag to LockBlockVolumesCommandInitializer on the active window and
 * returns that outcome with the command info.
 */
namespace OblaLio.Api.V23.Scripting.Commands
{
    using IBlockVolume = OblaLio.IBlockVolume;
    using System.Linq;

    using OblaLio.Api.V23.Scripting.Selection;
    using OblaLio.Commands;
    using OblaLio.Commands.Script;
    using OblaLio.Scripting;
    using SelectionType = OblaLio.Scripting.SelectionType;
    using OblaLio.UserInterface;

    /// <summary>
    /// Command to lock or unlock blocks.
    /// </summary>
    public class LockBlocks
    {
        /// <summary>
        /// Locks or unlocks blocks based on the <paramref name="locked"/> parameter. 
        /// </summary>
        [SelectionValidationAttribute2("LockSelectedBlocks", "blocksVolumes", SelectionType.All, 0, ValidationComparer.GreaterThanOrEqual, "ScriptSelection", null, "ScriptSelectionError")]
        public static CommandResults.LockBlocksResult Execute(ISelection blocks, bool locked, ICommandInfo info = null)
        {
            // Only IBlockVolume evaluations are kept, so other selected objects are not passed to
            // the initializer.
            var blockHandles = blocks.GetEvaluations().OfType<IBlockVolume>().ToList();

            // A caller-supplied info is reused; otherwise a temporary one is created from the
            // current session.
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // One initializer serves both directions; locked is passed through unchanged to choose
            // between locking and unlocking.
            return new CommandResults.LockBlocksResult(
                new LockBlockVolumesCommandInitializer(
                    InteractionWindow.ActiveWindow,
                    blockHandles,
                    locked,
                    info).Execute(),
                info);
        }
    }
}
