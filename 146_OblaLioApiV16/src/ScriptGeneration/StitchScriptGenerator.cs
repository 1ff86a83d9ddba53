/*
 * Records stitching of specific bodies. GeneratePreScript stores their selection expression, and
 * GenerateScript adds it to a FixSpecific call, with the command-info name as an optional second
 * argument.
 */
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class StitchScriptGenerator : ScriptGenerator<StitchWithToleranceCommandInitializer>
    {
        /// <summary>
        /// Is set in GeneratePreScript and read by GenerateScript, so the pre-script must run
        /// first.
        /// </summary>
        private string selectionString;

        public override void GeneratePreScript(StitchWithToleranceCommandInitializer initializer)
        {
            selectionString = ScriptingHelper.GenerateSelection(initializer.Bodies.Cast<ISelectionPoint>().ToList<ISelectionPoint>());
        }

        public override string GenerateScript(StitchWithToleranceCommandInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            // Stays empty without a CommandInfo. Otherwise it carries its own leading comma, so a
            // name "info" yields "FixSpecific(selection, info)".
            string variableString = string.Empty;

            ICommandInfo commandInfo = initializer.CommandInfo;
            if (commandInfo != null)
                variableString = ", " + commandInfo.Name;

            return string.Format("result = StitchFaces.FixSpecific({0}{1})", selectionString, variableString);
        }
    }
}
