/*
 * Exposes a scripting entry point that aligns block vertices. It takes the block vertices from one
 * selection, every evaluation from a reference selection and the align type from the options. It
 * then runs AlignBlockVerticesCommandInitializer on the active window and wraps the outcome with
 * the command info.
 */
namespace OblaLio.Api.V23.Scripting.Commands
{
    using System.Linq;

    using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
    using OblaLio.Api.V23.Scripting.Selection;
    using OblaLio.Api.V23.Scripting.Internal;
    using OblaLio.Commands;
    using OblaLio.Commands.Script;
    using OblaLio.Scripting;
    using SelectionType = OblaLio.Scripting.SelectionType;
    using OblaLio.UserInterface;
    using IBlockVertex = OblaLio.IBlockVertex;

    /// <summary>
    /// The command for aligning block vertices.
    /// </summary>
    public class AlignBlockVertices
    {
        /// <summary>
        /// Sets the vertex locations using the reference point on the options object. 
        /// </summary>
        [SelectionValidationAttribute2("AlignBlockVertices", "select", SelectionType.All, 0, ValidationComparer.GreaterThanOrEqual, "ScriptSelection", "ScriptSelectAlignBlockVertices", "ScriptSelectionError")]
        public static CommandResults.AlignBlockVerticesResult Execute(ISelection vertices, ISelection referenceObjects, AlignBlockVerticesOptions options, ICommandInfo info = null)
        {
            // Evaluations that are not IBlockVertex are dropped here.
            var blockVertices = vertices.GetEvaluations().OfType<IBlockVertex>().ToList();
            // Reference objects are not filtered by type; every evaluation is passed through as
            // is.
            var refObjs = referenceObjects.GetEvaluations().ToList();
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // options is dereferenced without a null check, so callers must supply it.
            var type = options.AlignType;
            // The explicit cast to OblaLio.BlockModeler.AlignVerticesType maps by numeric value,
            // so the two enums' members must line up value for value.
            return new CommandResults.AlignBlockVerticesResult(
                new AlignBlockVerticesCommandInitializer(
                    InteractionWindow.ActiveWindow, 
                    blockVertices,
                    refObjs,
                    (OblaLio.BlockModeler.AlignVerticesType)type,
                    info).Execute(),
                info);
        }
    }
}
