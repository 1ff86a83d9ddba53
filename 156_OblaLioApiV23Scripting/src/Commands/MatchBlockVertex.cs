namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    using IBlockVertex = OblaLio.IBlockVertex;
    using System.Linq;
    using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
    using OblaLio.Api.V23.Scripting.Commands.CommandResults;
    using OblaLio.Api.V23.Scripting.Selection;
    using OblaLio.Commands;
    using OblaLio.Commands.Script;
    using OblaLio.Scripting;
    using OblaLio.UserInterface;

    /// <summary>
    /// This class contains scripting access to the MatchBlockVertex command method.
    /// </summary>
    public class MatchBlockVertex
    {
        /// <summary>
        /// Executes the MatchBlockVertex command.
        /// </summary>
        /// <param name="highSelection"> the high selection.</param>
        /// <param name="lowSelection"> the low selection. </param>
        /// <param name="info"> The options applied to this command execution.</param>
        /// <returns>the result of the MatchBlockVertex command.</returns>
        [SelectionValidationAttribute2("MatchBlockVertex", "highSelection", validSelectionType = Private.AllSelectTypes,
            resources = typeof(Properties.Resources), validationDescription = "ScriptHighSelection", errorKey = "ScriptSelectionError")]
        [SelectionValidationAttribute2("MatchBlockVertex", "lowSelection", validSelectionType = Private.AllSelectTypes,
            resources = typeof(Properties.Resources), validationDescription = "ScriptLowSelection", errorKey = "ScriptSelectionError")]
        public static MatchBlockVertexResult Execute(ISelection highSelection, ISelection lowSelection, ICommandInfo info = null)
        {
            // FirstOrDefault means a selection with no block vertex yields null rather than an
            // error, and extra vertices are ignored.
            var highBlockvertex = highSelection.GetEvaluations().OfType<IBlockVertex>().FirstOrDefault();
            var lowBlockvertex = lowSelection.GetEvaluations().OfType<IBlockVertex>().FirstOrDefault();

            // A temporary command info is created when none is supplied, so the result always
            // holds one.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // Null high or low vertices are forwarded unchanged to the initializer, and the match
            // runs in the active window.
            var result = new BlockMeshMatchVertexCommandInitializer(InteractionWindow.ActiveWindow, highBlockvertex, lowBlockvertex, info).Execute();
            return new MatchBlockVertexResult(result, info);
        }
    }
}
