/*
 * Records a revolve-faces command in two steps that share the selectionString field.
 * GeneratePreScript runs before the edit and merges the pulled faces, split edges and passenger
 * faces into one selection assignment. GenerateScript runs afterwards and appends the axis, a
 * RevolveFaceOptions block and the Execute call. Each option line is written only when its value
 * is not the one the code leaves out, or when verbose recording is on.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

using OblaLio.Commands;
using OblaLio.Api.Scripting;
using OblaLio.Api.V17.Scripting;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using Session=OblaLio.UserInterface.Session;


namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class RevolveFacesScriptGenerator : ScriptGenerator<RevolveFacesCommandInitializer>
    {
        /// <summary>
        /// Holds the selection line from the last GeneratePreScript call, so that call must come
        /// first; GenerateScript reads the field but never clears it.
        /// </summary>
        private string selectionString;

        /// <summary>
        /// Called once before the revolve faces action is executed.
        /// </summary>
        /// <param name="initializer">Command initializer used for revolve faces.</param>
        public override void GeneratePreScript(RevolveFacesCommandInitializer initializer)
        {
            ICollection<IEvaluation> passedEvals = new Collection<IEvaluation>();
            // The three groups go into one collection, so a single selection variable covers all
            // of them.
            CollectionHelper.AddRange(passedEvals, initializer.nomFaces); //pulled faces
            CollectionHelper.AddRange(passedEvals, initializer.splitEdges);
            CollectionHelper.AddRange(passedEvals, initializer.passengers); //hole faces

            selectionString = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(passedEvals));
        }

        /// <summary>
        /// Called to generate a script for the revolve action.
        /// </summary>
        /// <param name="initializer">Command initializer used for revolve.</param>
        /// <returns>The script to execute after revolve faces is run.</returns>
        public override string GenerateScript(RevolveFacesCommandInitializer initializer)
        {
            // With no scripting context, or with recording off, nothing is produced and the cached
            // selection goes unused.
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            try
            {
                string commands = selectionString;

                commands += string.Format("axis = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.revolveLine));

                // Appending to a null string in C# yields just the appended text; if no condition
                // below holds, options stays null and the options line adds nothing after the
                // constructor.
                string options = null;

                // KeepMirror is written only when it is false. With KeepMirror true and verbose
                // off, no line is added; with verbose on, it is written whatever its value.
                if (!initializer.CommandOptions.KeepMirror || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    options += string.Format("options.KeepMirror = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepMirror));

                if (initializer.CommandOptions.KeepLayoutSurfaces || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    options += string.Format("options.KeepLayoutSurfaces = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepLayoutSurfaces));

                if (!initializer.CommandOptions.KeepCompositeFaceRelationships || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    options += string.Format("options.KeepCompositeFaceRelationships = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepCompositeFaceRelationships));

                if (initializer.revolveSymmetric || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    options += string.Format("options.PullSymmetric = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.revolveSymmetric));

                // ExtrudeType is written for any value other than ForceIndependent.
                if (initializer.op != ExtrudeType.ForceIndependent || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    options += string.Format("options.ExtrudeType = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.op));

                if (initializer.copyFaces || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    options += string.Format("options.Copy = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.copyFaces));

                commands += "options = RevolveFaceOptions()\n" + options;

                // The angle goes through GenerateCodeForAngle, and the call refers to the
                // selection and axis variables assigned above.
                commands += string.Format("result = RevolveFaces.Execute(selection, axis, {0}, options)\n", ScriptingHelper.GenerateCodeForAngle(initializer.angle));

                return commands;
            }
            catch
            {
            }

            // Reached only when a step above throws; the exception is swallowed and null is
            // returned instead of a partial script.
            return null;
        }


    }
}
