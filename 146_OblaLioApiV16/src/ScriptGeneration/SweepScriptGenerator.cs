/*
 * Records a sweep as a script that builds a profile selection, a path selection and a
 * SweepFaceCommandOptions object, then calls SweepFaces.Execute with the distance.
 * GeneratePreScript must run first, because it merges faces, sketch profiles and edge profiles
 * into the selection line that GenerateScript writes at the top. Which option lines appear depends
 * on verbose recording and on each option's value.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Script generator for the sweep command.
    /// </summary>
    public class SweepScriptGenerator : ScriptGenerator<SweepFacesCommandInitializer>
    {
        /// <inheritdoc/>
        public override void GeneratePreScript(SweepFacesCommandInitializer initializer)
        {
            // Faces, sketch profile and edge profile are merged in that order into one selection,
            // which the Execute call refers to as selection.
            ICollection<IEvaluation> objects = new Collection<IEvaluation>();
            CollectionHelper.AddRange(objects, initializer.NomFaces);
            CollectionHelper.AddRange(objects, initializer.SketchProfile);
            CollectionHelper.AddRange(objects, initializer.EdgeProfile);
            selectionString = string.Format("selection = {0}", ScriptingHelper.GenerateSelection(objects));
        }
        
        /// <inheritdoc/>
        public override string GenerateScript(SweepFacesCommandInitializer initializer)
        {
            var script = new StringBuilder();
            script.AppendLine(selectionString);
            
            script.AppendLine(string.Format("pathselection = {0}", ScriptingHelper.GenerateSelection(initializer.Paths)));
            string optionsPrefix = "options.";
            string option = "options";
            script.AppendLine(option + " = SweepFaceCommandOptions()");
            // KeepMirror and KeepCompositeFaceRelationships are written only when true or under
            // verbose recording.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.SweepCommandOptions.KeepMirror)
            {
                script.AppendLine(optionsPrefix + "KeepMirror = " + ScriptingHelper.GenerateCodeForParameter(initializer.SweepCommandOptions.KeepMirror));
            }
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.SweepCommandOptions.KeepLayoutSurfaces)
            {
                script.AppendLine(optionsPrefix + "KeepLayoutSurfaces = " + ScriptingHelper.GenerateCodeForParameter(initializer.SweepCommandOptions.KeepLayoutSurfaces));
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.SweepCommandOptions.KeepCompositeFaceRelationships)
            {
                script.AppendLine(optionsPrefix + "KeepCompositeFaceRelationships = " + ScriptingHelper.GenerateCodeForParameter(initializer.SweepCommandOptions.KeepCompositeFaceRelationships));
            }
            // ExtrudeType is written when it differs from ExtrudeType.Default.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.SweepCommandOptions.ExtrudeType != ExtrudeType.Default)
            {
                script.AppendLine(optionsPrefix + "ExtrudeType = " + ScriptingHelper.GenerateCodeForParameter(initializer.SweepCommandOptions.ExtrudeType));
            }

            // Together with the earlier check, this writes KeepLayoutSurfaces whether it is true
            // or false.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !initializer.SweepCommandOptions.KeepLayoutSurfaces)
            {
                script.AppendLine(optionsPrefix + "KeepLayoutSurfaces = " + ScriptingHelper.GenerateCodeForParameter(initializer.SweepCommandOptions.KeepLayoutSurfaces));
            }

            // The distance is rendered by GenerateCodeForLength. The options object is always
            // passed, even when no option line was written.
            script.AppendLine("result = SweepFaces.Execute(selection, pathselection, " + ScriptingHelper.GenerateCodeForLength(initializer.Distance) + ", " + option + ")");
            return script.ToString();
        }

        private string selectionString;
    }
}
