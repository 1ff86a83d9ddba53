using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.Api.V16.Scripting;

namespace OblaLio.Api.V16.ScriptGeneration
{
    /// <summary>
    /// Script generator for <see cref="OblaLio.Commands.MirrorComponentsCommandInitializer" />.
    /// A class that implements the ScriptGenerator interface and generates public api script based on MirrorComponentsCommandInitializer.
    /// </summary>
    public class MirrorComponentsScriptGenerator : ScriptGenerator<MirrorComponentsCommandInitializer>
    {
        /// <summary>
        /// This holds the selection and mirrorPlane lines built by GeneratePreScript, which must
        /// run first.
        /// </summary>
        private string selectionString;

        /// <summary>
        /// Internal method to Generate namespace and 'import' statements.
        /// </summary>
        public override void GeneratePreScript(MirrorComponentsCommandInitializer initializer)
        {
            // The components are passed directly, without the makeCopy flag that the body and face
            // mirrors use.
            this.selectionString = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(initializer.Components));
            this.selectionString += string.Format("mirrorPlane = {0}\n", ScriptingHelper.GenerateSelection(new List<IEvaluation>() { initializer.MirrorPlaneEval }));
        }// end GeneratePreScript method()

        /// <summary>
        /// Generates public api script based on MirrorComponentsCommandInitializer.
        /// </summary>
        /// <param name="initializer">The command initializer</param>
        /// <returns>String containing generated script</returns>
        public override string GenerateScript(MirrorComponentsCommandInitializer initializer)
        {
            StringBuilder scriptBuilder = new StringBuilder();
            scriptBuilder.Append(this.selectionString);

            ICommandInfo commandStreamObject = initializer.CommandInfo;

            // No options object is written; the call takes only the selection, the plane and the
            // optional command info name.
            scriptBuilder.AppendFormat("result = MirrorComponents.Execute(selection, mirrorPlane{0})\n", commandStreamObject == null ? string.Empty : string.Format(", {0}", commandStreamObject.Name));

            return scriptBuilder.ToString();
        }// end GenerateScript method()
    }// end class MirrorComponentsScriptGenerator()
} // end OblaLio.Api.V16.ScriptGeneration namespace
