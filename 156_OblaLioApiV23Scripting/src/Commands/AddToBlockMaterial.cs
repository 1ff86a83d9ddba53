/*
 * Exposes a scripting entry point that gathers block volumes from one selection and a single block
 * material from another. It runs AddToBlockMaterialCommandInitializer against the active
 * interaction window and returns its outcome together with the command info.
 */
namespace OblaLio.Api.V23.Scripting.Commands
{
    using IBlockMaterial = OblaLio.IBlockMaterial;
    using IBlockVolume = OblaLio.IBlockVolume;
    using System.Linq;

    using OblaLio.Api.V23.Scripting.Selection;
    using OblaLio.Commands;
    using OblaLio.Commands.Script;
    using OblaLio.Scripting;
    using SelectionType = OblaLio.Scripting.SelectionType;
    using OblaLio.UserInterface;

    /// <summary>
    /// The add to block material command.
    /// </summary>
    public class AddToBlockMaterial
    {

        /// <summary>
        /// Adds blocks to the specified block material.
        /// </summary>
        [SelectionValidationAttribute2("AddToBlockMaterial", "blockSelection", SelectionType.All, 0, ValidationComparer.GreaterThanOrEqual, "ScriptSelection", null, "ScriptSelectionError")]
        [SelectionValidationAttribute2("AddToBlockMaterial", "material", SelectionType.All, 0, ValidationComparer.GreaterThanOrEqual, "ScriptSelection", null, "ScriptSelectionError")]
        public static CommandResults.AddToBlockMaterialResult Execute(
            ISelection blockSelection, ISelection material, ICommandInfo info = null)
        {
            // Only IBlockVolume evaluations are kept, so other items in blockSelection are not
            // passed on.
            var blocks = blockSelection.GetEvaluations().OfType<IBlockVolume>().ToList();
            // Only the first IBlockMaterial is used and any further materials are ignored; if the
            // material selection holds none, mat is null and is passed to the initializer as null.
            var mat = material.GetEvaluations().OfType<IBlockMaterial>().FirstOrDefault();

            // The info given by the caller is kept; a temporary one is created only when it is
            // null, and the result carries whichever instance was used.
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // The result pairs the initializer's outcome with the same info that the command ran
            // under.
            return new CommandResults.AddToBlockMaterialResult(
                new AddToBlockMaterialCommandInitializer(
                    InteractionWindow.ActiveWindow,
                    blocks,
                    mat,
                    info).Execute(),
                info);
        }
    }
}
