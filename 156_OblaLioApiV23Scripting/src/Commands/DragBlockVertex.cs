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
    using OblaLio.Scripting;
    using OblaLio.UserInterface;

    /// <summary>
    /// This class contains scripting access to the DragBlockVertex command method.
    /// </summary>
    public class DragBlockVertex
    {
        /// <summary>
        /// Runs the DragBlockVertex Command.
        /// </summary>
        /// <param name="selection">Required: The blockvertex to be moved.</param>
        /// <param name="startLine">Required: The start Line of the vertex drag.</param>
        /// <param name="endLine">Required: The end line of the vertex drag.</param>
        /// <param name="info">The options applied to this command execution.</param>
        /// <returns>The result of the DragBlockVertex command.</returns>
        [SelectionValidationAttribute2("DragBlockVertex", "selection", validSelectionType = Private.AllSelectTypes,
        resources = typeof(Properties.Resources), validationDescription = "ScriptSelection", errorKey = "ScriptSelectionError")]
        public static DragBlockVertexResult Execute(ISelection selection, Line startLine, Line endLine, ICommandInfo info = null)
        {
            // Only evaluations of type IBlockPoint are kept; anything else in the selection is
            // silently dropped by OfType.
            var blockpoints = selection.GetEvaluations().OfType<IBlockPoint>().ToList();
            // First() throws InvalidOperationException when the selection holds no block point,
            // and any block points after the first are ignored.
            var shellEval = blockpoints.First();
            
            // When the script passes no command info, a temporary one is created so the
            // initializer and the result always receive a non-null info.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // Unwrap takes the parameter name so that a failure can name the argument that caused
            // it.
            var start = Line.Unwrap("startLine", startLine);
            var end = Line.Unwrap("endLine", endLine);
            // The command always runs against the currently active interaction window.
            var result = new DragBlockVertexCommandInitializer(InteractionWindow.ActiveWindow, shellEval, start, end, info).Execute();
            return new DragBlockVertexResult(result, info);
        }
    }
}
