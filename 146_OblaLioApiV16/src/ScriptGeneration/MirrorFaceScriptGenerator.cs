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
    /// Script generator for <see cref="OblaLio.Commands.MirrorFaceCommandInitializer" />.
    /// A class that implements the ScriptGenerator interface and generates public api script based on MirrorFaceCommandInitializer.
    /// </summary>
    public class MirrorFaceScriptGenerator : ScriptGenerator<MirrorFaceCommandInitializer>
    {
        /// <summary>
        /// This holds the selection and mirrorPlane lines built by GeneratePreScript, which must
        /// run first.
        /// </summary>
        private string selectionString;

        /// <summary>
        /// Internal method to Generate namespace and 'import' statements.
        /// </summary>
        public override void GeneratePreScript(MirrorFaceCommandInitializer initializer)
        {
            // The face selection points are cast to ISelectionPoint and generated with makeCopy
            // set to true.
            this.selectionString = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(initializer.SelPointFaces.Cast<ISelectionPoint>().ToList(), makeCopy: true));
            // The mirror plane is generated from a one-item evaluation list.
            this.selectionString += string.Format("mirrorPlane = {0}\n", ScriptingHelper.GenerateSelection(new List<IEvaluation>() { initializer.MirrorPlaneEval }));
        }// end GeneratePreScript method()

        /// <summary>
        /// Generates public api script based on MirrorFaceCommandInitializer.
        /// </summary>
        /// <param name="initializer">The command initializer</param>
        /// <returns>String containing generated script</returns>
        public override string GenerateScript(MirrorFaceCommandInitializer initializer)
        {
            StringBuilder scriptBuilder = new StringBuilder();
            scriptBuilder.Append(this.selectionString);

            ICommandInfo commandStreamObject = initializer.CommandInfo;

            scriptBuilder.AppendFormat("options = MirrorOptions()\n");
            // A flag is written only when it is false or recording is verbose.
            if (!initializer.MergeObjects || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                scriptBuilder.AppendFormat("options.MergeObjects = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.MergeObjects));
            // This follows the same rule: it is written only when false or when recording is
            // verbose.
            if (!initializer.CreateRelationships || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                scriptBuilder.AppendFormat("options.CreateRelationships = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CreateRelationships));

            // This uses the same options type as the body mirror, but the call goes to
            // MirrorFaces.
            scriptBuilder.AppendFormat("result = MirrorFaces.Execute(selection, mirrorPlane, options{0})\n", commandStreamObject == null ? string.Empty : string.Format(", {0}", commandStreamObject.Name));

            return scriptBuilder.ToString();
        }// end GenerateScript method()
    }// end class MirrorFaceScriptGenerator()
} // end OblaLio.Api.V16.ScriptGeneration namespace
