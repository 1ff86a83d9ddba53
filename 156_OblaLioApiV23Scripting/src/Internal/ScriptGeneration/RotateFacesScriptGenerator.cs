/*
 * Records a RotateFaces operation as a RevolveFaces.Execute script. GeneratePreScript merges the
 * first face set, the second face set and the split edges into one selection line. GenerateScript
 * prepends that line, writes the axis as a literal value, and adds the options that differ from
 * their defaults, or all of them in verbose mode. It finishes with Execute, passing direction and
 * angle, and returns null when recording is off or an exception occurs.
 */
using System.Collections.ObjectModel;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Create a Script for the RotateFaces command
    /// </summary>
    public class RotateFacesScriptGenerator : global::OblaLio.Api.Scripting.ScriptGenerator<OblaLio.Commands.RotateFacesCommandInitializer>
    {
        string selectionString;
        public override void GeneratePreScript(OblaLio.Commands.RotateFacesCommandInitializer initializer)
        {
            System.Collections.Generic.ICollection<IEvaluation> faces = new Collection<IEvaluation>();
            // The selection order is the first face set, then the second, then the split edges.
            CollectionHelper.AddRange<IEvaluation>(faces, initializer.nomFaces1);
            CollectionHelper.AddRange<IEvaluation>(faces, initializer.nomFaces2);
            CollectionHelper.AddRange<IEvaluation>(faces, initializer.splitEdges);
            selectionString = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(faces));

        }
        public override string GenerateScript(OblaLio.Commands.RotateFacesCommandInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            try
            {
                // Relies on GeneratePreScript having set selectionString on this instance.
                string command = selectionString;
                command += string.Format("axis = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.revolveAxisLine));

                // Starts null, so a default KeepMirror true, KeepLayoutSurfaces false and
                // KeepCompositeFaceRelationships true add no lines unless VerboseRecord is set.
                string optional = null;
                if (!initializer.CommandOptions.KeepMirror || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    optional += string.Format("options.KeepMirror = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepMirror));
                }
                if (initializer.CommandOptions.KeepLayoutSurfaces || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    optional += string.Format("options.KeepLayoutSurfaces = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepLayoutSurfaces));
                }
                if (!initializer.CommandOptions.KeepCompositeFaceRelationships || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    optional += string.Format("options.KeepCompositeFaceRelationships = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepCompositeFaceRelationships));
                }

                command += "options = RevolveFaceOptions()\n" + optional;

                // Direction precedes the angle, and "options" refers to the object created just
                // above.
                command += string.Format("result = RevolveFaces.Execute(selection, axis, {0}, {1}, options)\n",
                    ScriptingHelper.GenerateCodeForParameter(initializer.direction),
                    ScriptingHelper.GenerateCodeForAngle(initializer.angle));
                return command;
            }
            catch
            { }
            return null;
        }
    }
}
