/*
 * Gathers the block faces out of a script selection, builds a SizeControlInputs record from the
 * optional BlockFaceParamsOptions, and runs a BlockFaceMeshParamsCommandInitializer in the active
 * interaction window. Execute takes the selection, defaults any missing options and command info,
 * copies each option field onto the inputs, and wraps the initializer's outcome together with the
 * same info in a BlockFaceParamsResult. Evaluations that are not block faces are dropped before
 * the command sees them.
 */
using System.Linq;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using OblaLio.Commands;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    public class BlockFaceParams
    {
        [SelectionValidationAttribute2("BlockFaceParams", "faces", SelectionType.AnyEvalEntity, 0, ValidationComparer.AtLeast,
            "ScriptSelection", null, "ScriptFaceSelectionError")]
        public static BlockFaceParamsResult Execute(ISelection faces, BlockFaceParamsOptions options = null, ICommandInfo info = null)
        {
            // OfType keeps only the IBlockFace evaluations, so other entity kinds in the selection
            // are skipped. A selection holding none still produces an empty list, and that list is
            // passed on to the command.
            var blockFaces =
                faces.GetEvaluations().OfType<OblaLio.IBlockFace>()
                     .ToList();

            var inputs = new SizeControlInputs();
            // The size mode is always MeshSizeControl. No option can change it.
            inputs.SizeMode = BriveVik.MeshModeler.AnalysisEdgeControlSizeMode.MeshSizeControl;
            // As in the mesh commands, options is defaulted here when a call passes none.
            options = options ?? new BlockFaceParamsOptions();
            inputs.ElementSize = options.ElementSize;
            inputs.DefeatureSize = options.DefeatureSize;
            inputs.GrowthRate = options.GrowthRate;
            inputs.GrowthHeight = options.GrowthHeight;
            // The nullable enum casts keep an unset option as null. A set value is converted
            // through its underlying number, so each scripting enum has to share numeric values
            // with the internal enum it is cast to.
            inputs.SizeFunction = (OblaLio.SizeFunctionType?)options.SizeFunction;
            inputs.CurvatureMinSize = options.CurvatureMinSize;
            inputs.CurvatureNormalAngle = options.CurvatureNormalAngle;
            inputs.ProximityDirection = (OblaLio.ProximityDirectionType?)options.ProximityDirection;
            inputs.ProximityMinSize = options.ProximityMinSize;
            inputs.NumCellsAcrossGap = options.NumCellsAcrossGap;
            inputs.ProximitySizeFunctionSource = (OblaLio.ProximitySizeFunctionSourcesType?)options.ProximitySizeFunctionSource;

            // When the caller supplies no info, a temporary command info is created from the
            // current session's script object manager. That one instance goes to both the
            // initializer and the result.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
            // The initializer's Execute runs here, and its return value becomes the first argument
            // of the result.
            return new BlockFaceParamsResult(new BlockFaceMeshParamsCommandInitializer(InteractionWindow.ActiveWindow,
                blockFaces,
                inputs,
                info).Execute(), info);
        }
    }
}
