/*
 * Records a merge-bodies command as script. GeneratePreScript builds the selection line and keeps
 * it in selectionString, and GenerateScript prepends that text to the options and
 * MergeBodies.Execute lines. The two calls must run in that order on the same instance, since
 * GenerateScript reads the field that GeneratePreScript writes.
 */
using System;
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class MergeBodiesCommandScriptGenerator : ScriptGenerator<MergeBodiesCommandInitializer>
    {
        /// <summary>
        /// Set only by GeneratePreScript; while it is unset, Append(null) adds nothing and the
        /// script lacks its selection line.
        /// </summary>
        private string selectionString;

        /// <summary>
        /// Internal method to Generate namespace and 'import' statements.
        /// </summary>
        public override void GeneratePreScript(MergeBodiesCommandInitializer initializer)
        {
            StringBuilder selectionStreamWriter = new StringBuilder();

            // Cast throws if any body selection point is not an ISelectionPoint.
            selectionStreamWriter.AppendLine(string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.NomSelPointBodies.Cast<ISelectionPoint>().ToList(), makeCopy: true)));

            this.selectionString = selectionStreamWriter.ToString();
        }// end GeneratePreScript method()

        /// <summary>
        /// Generates script based on running the merge bodies command.
        /// </summary>
        /// <param name="initializer">The command initializer</param>
        /// <returns>String containing generated script</returns>
        public override string GenerateScript(MergeBodiesCommandInitializer initializer)
        {
            StringBuilder scriptBuilder = new StringBuilder();
            // Selection text goes first so the selection variable exists before Execute uses it.
            scriptBuilder.Append(this.selectionString);

            ICommandInfo commandStreamObject = initializer.CommandInfo;

            scriptBuilder.AppendFormat("options = MergeBodiesOptions()\n");
            // Each option is written only when it is false or when recording is verbose, so a true
            // value normally stays implicit.
            if (!initializer.AbortOnError || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                scriptBuilder.AppendFormat("options.AbortOnError = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.AbortOnError));
            if (!initializer.CanMakeIndependent || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                scriptBuilder.AppendFormat("options.CanMakeIndependent = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CanMakeIndependent));

            // The command info name, when present, becomes a third argument after options.
            scriptBuilder.AppendFormat("result = MergeBodies.Execute(selection, options{0})\n", commandStreamObject == null ? string.Empty : string.Format(", {0}", commandStreamObject.Name));

            return scriptBuilder.ToString();
        }// end GenerateScript method()
    }// end MergeBodiesCommandScriptGenerator class
}// end OblaLio.Api.V16.ScriptGeneration namespace
