/*
 * Runs the block-face match command from a script. The high and low selections become block-face
 * lists, only the first axis evaluation is used, and the options are folded into a
 * MatchControlInputs record. The record, both face lists and the axis go to
 * BlockMeshMatchParamsCommandInitializer on the active interaction window. The outcome is wrapped
 * with the command info that was used.
 */
namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    using System.Linq;
    using OblaLio.Api.V23.Geometry;
    using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
    using OblaLio.Api.V23.Scripting.Commands.CommandResults;
    using OblaLio.Api.V23.Scripting.Selection;
    using OblaLio.Commands;
    using OblaLio.Commands.Script;
    using OblaLio.Geometry;
    using OblaLio.Numeric;
    using OblaLio.Scripting;
    using OblaLio.UserInterface;
    using IBlockFace = OblaLio.IBlockFace;

    /// <summary>
    /// This class contains scripting access to the MatchBlockFaces command method.
    /// </summary>
    public class MatchBlockFaces
    {
        /// <summary>
        /// Executes the MatchBlockFaces command.
        /// </summary>
        /// <param name="highSelection">The high selection.</param>
        /// <param name="lowSelection">the low selection.</param>
        /// <param name="axisSelection">the axis selection.</param>
        /// <param name="options">the options applied to the command execution.</param>
        /// <param name="info"> The options applied to this command execution.</param>
        /// <returns>The result of the MatchBlockFaces command.</returns>
        [SelectionValidationAttribute2("MatchBlockFaces", "highSelection", validSelectionType = Private.AllSelectTypes,
            resources = typeof(Properties.Resources), validationDescription = "ScriptHighSelection", errorKey = "ScriptSelectionError")]
        [SelectionValidationAttribute2("MatchBlockFaces", "lowSelection", validSelectionType = Private.AllSelectTypes,
            resources = typeof(Properties.Resources), validationDescription = "ScriptLowSelection", errorKey = "ScriptSelectionError")]
        [SelectionValidationAttribute2("MatchBlockFaces", "axisSelection", validSelectionType = Private.AllSelectTypes,
            resources = typeof(Properties.Resources), validationDescription = "ScriptAxisSelection", errorKey = "ScriptSelectionError")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static MatchBlockFacesResult Execute(ISelection highSelection, ISelection lowSelection, ISelection axisSelection, MatchBlockFacesOptions options = null, ICommandInfo info = null)
        {
            // OfType keeps only block faces, so other selected kinds are silently dropped and a
            // selection without faces yields an empty list.
            var highBlockface = highSelection.GetEvaluations().OfType<IBlockFace>().ToList();
            var lowBlockface = lowSelection.GetEvaluations().OfType<IBlockFace>().ToList();
            // Only the first axis evaluation is kept; an empty axis selection gives null, and any
            // further evaluations are ignored.
            var axisEval = axisSelection.GetEvaluations().FirstOrDefault();

            // A missing info is replaced by a temporary one from the current session, so the same
            // object is passed to the initializer and returned in the result.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            Point3D? highPoint = null;
            // Options defaults to null, in which case the default options are used.
            options = options ?? new MatchBlockFacesOptions();
            // Each point is unwrapped only if present; an unset point is forwarded as null.
            if (options.HighPoint.HasValue)
            {
                highPoint = Point.Unwrap("highPoint", options.HighPoint.Value);
            }

            Point3D? lowPoint = null;
            if (options.LowPoint.HasValue)
            {
                lowPoint = Point.Unwrap("lowPoint", options.LowPoint.Value);
            }

            // The transformation enum is cast by underlying value, so the members of the options
            // enum must line up numerically with MatchTransformationOptions. The Angle option is
            // passed through Angle.ToDegrees, so RotationAngle receives a degree value.
            var matchInputs = new MatchControlInputs()
            {
                MatchDefaultTolerance = options.Tolerance,
                MatchTransformation = (global::BriveVik.MeshModeler.MatchTransformationOptions)options.Transformation,
                RotationAngle = Angle.ToDegrees(options.Angle),
                HighPoint = highPoint,
                LowPoint = lowPoint,
            };

            // This initializer takes the match inputs before the axis evaluation and receives no
            // vertex selection.
            var result = new BlockMeshMatchParamsCommandInitializer(InteractionWindow.ActiveWindow, highBlockface, lowBlockface, matchInputs, axisEval, info).Execute();
            return new MatchBlockFacesResult(result, info);
        }
    }
}
