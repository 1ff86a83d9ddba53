using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;
using OblaLio.Api.V16.Scripting.Selection;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Script generator for <see cref="OblaLio.Commands.MirrorCommandInitializer" />.
    /// A class that implements the ScriptGenerator interface and generates public api script based on MirrorCommandInitializer.
    /// </summary>
    public class MirrorScriptGenerator : ScriptGenerator<MirrorCommandInitializer>
    {
        /// <summary>
        /// This holds the selection and mirrorPlane lines from GeneratePreScript. GenerateScript
        /// emits nothing for them if that step has not run.
        /// </summary>
        private string selectionString;

        /// <summary>
        /// Internal method to Generate namespace and 'import' statements.
        /// </summary>
        public override void GeneratePreScript(MirrorCommandInitializer initializer)
        {
            // The single selected body is wrapped in a one-item list and generated with makeCopy
            // set to true.
            this.selectionString = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(new List<ISelectionPoint> { initializer.SelPointNomBody }, makeCopy: true));
            // The mirror plane is written as its own variable, because Execute takes it as a
            // separate argument.
            this.selectionString += string.Format("mirrorPlane = {0}\n", ScriptingHelper.GenerateSelection(new List<IEvaluation>() { initializer.MirrorPlaneEval }));
        }// end GeneratePreScript method()

        /// <summary>
        /// Generates public api script based on MirrorCommandInitializer.
        /// </summary>
        /// <param name="initializer">The command initializer</param>
        /// <returns>String containing generated script</returns>
        public override string GenerateScript(MirrorCommandInitializer initializer)
        {
            StringBuilder scriptBuilder = new StringBuilder();
            scriptBuilder.Append(this.selectionString);

            ICommandInfo commandStreamObject = initializer.CommandInfo;

            scriptBuilder.AppendFormat("options = MirrorOptions()\n");
            // A flag is written only when it is false or recording is verbose; a true value is
            // left to the options default.
            if (!initializer.MergeObjects || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                scriptBuilder.AppendFormat("options.MergeObjects = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.MergeObjects));
            // This follows the same rule: it is written only when false or when recording is
            // verbose.
            if (!initializer.CreateRelationships || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                scriptBuilder.AppendFormat("options.CreateRelationships = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CreateRelationships));

            // The argument order is selection, mirror plane, options, then the optional command
            // info name.
            scriptBuilder.AppendFormat("result = Mirror.Execute(selection, mirrorPlane, options{0})\n", commandStreamObject == null ? string.Empty : string.Format(", {0}", commandStreamObject.Name));

            return scriptBuilder.ToString();
        }// end GenerateScript method()
    }// end class MirrorScriptGenerator()
} // end OblaLio.Api.V16.ScriptGeneration namespace
