/*
 * Records a rotate-faces command as a RevolveFaces.Execute call. GeneratePreScript merges both
 * groups of pulled faces and the split edges into one cached selection assignment. While recording
 * is enabled, GenerateScript appends the axis line, a RevolveFaceOptions block with up to three
 * option lines, and the Execute call with direction and angle.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

using OblaLio.Commands;
using OblaLio.Api.Scripting;
using OblaLio.Api.V17.Scripting;
using OblaLio.Api.V17.Scripting.Internal.ScriptGeneration;
using OblaLio.Collections;
using OblaLio.UserInterface;
using Session=OblaLio.UserInterface.Session;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class RotateFacesScriptGenerator : ScriptGenerator<RotateFacesCommandInitializer>
    {
        /// <summary>
        /// Selection line from GeneratePreScript; GenerateScript starts from it, so the pre-script
        /// must run first for the recorded script to define selection.
        /// </summary>
        private string selectionString;

        /// <summary>
        /// Called once before the rotate action is executed.
        /// </summary>
        /// <param name="initializer">Command initializer used for rotate.</param>
        public override void GeneratePreScript(RotateFacesCommandInitializer initializer)
        {
            ICollection<IEvaluation> passedEvals = new Collection<IEvaluation>();

            // nomFaces1 and nomFaces2 are both added, so faces from the two groups share the
            // single selection variable.
            CollectionHelper.AddRange(passedEvals, initializer.nomFaces1); //pulled faces
            CollectionHelper.AddRange(passedEvals, initializer.nomFaces2); //pulled faces
            CollectionHelper.AddRange(passedEvals, initializer.splitEdges);

            selectionString = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(passedEvals));
        }

        /// <summary>
        /// Called to generate a script for the rotate action.
        /// </summary>
        /// <param name="initializer">Command initializer used for rotate.</param>
        /// <returns>The script to execute after rotate is run.</returns>
        public override string GenerateScript(RotateFacesCommandInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            try
            {
                string commands = selectionString;

                // The axis comes from revolveAxisLine and is written as parameter code under the
                // name axis.
                commands += string.Format("axis = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.revolveAxisLine));

                string options = null;

                // This line is written when KeepMirror is false or verbose recording is on. For
                // example, true with verbose off leaves no line.
                if (!initializer.CommandOptions.KeepMirror || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    options += string.Format("options.KeepMirror = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepMirror));

                if (initializer.CommandOptions.KeepLayoutSurfaces || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    options += string.Format("options.KeepLayoutSurfaces = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepLayoutSurfaces));

                if (!initializer.CommandOptions.KeepCompositeFaceRelationships || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    options += string.Format("options.KeepCompositeFaceRelationships = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepCompositeFaceRelationships));

                // If no option line was produced, options is null and only the constructor line is
                // added.
                commands += "options = RevolveFaceOptions()\n" + options;

                // Direction and angle are written inline as positional arguments, the angle
                // through GenerateCodeForAngle.
                commands += string.Format("result = RevolveFaces.Execute(selection, axis, {0}, {1}, options)\n", ScriptingHelper.GenerateCodeForParameter(initializer.direction), ScriptingHelper.GenerateCodeForAngle(initializer.angle));

                return commands;
            }
            catch
            {
            }

            // Reached only after a swallowed exception, and gives null instead of a partial
            // script.
            return null;
        }

    }
}
