/*
 * Records a rotate-faces command as script text that calls RevolveFaces.Execute with an axis, a
 * direction and an angle. GeneratePreScript caches a selection line built from two face
 * collections and the split edges. GenerateScript builds the rest only while recording is enabled,
 * and returns null when recording is off or an exception occurs. As in the other revolve
 * generators, an option line is written when KeepMirror or KeepCompositeFaceRelationships is
 * false, when KeepLayoutSurfaces is true, or under verbose recording.
 */
namespace OblaLio.Api.V16.ScriptGeneration
{
    using OblaLio.Api.Scripting;
    using OblaLio.Api.V16.Scripting.Internal;
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Geometry;
    using OblaLio.UserInterface;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    public class RotateFacesScriptGenerator : ScriptGenerator<RotateFacesCommandInitializer>
    {
        public override void GeneratePreScript(RotateFacesCommandInitializer initializer)
        {
            // The selection keeps the order nomFaces1, nomFaces2, then splitEdges.
            ICollection<IEvaluation> selection = new Collection<IEvaluation>();
            CollectionHelper.AddRange<IEvaluation>(selection, initializer.nomFaces1);
            CollectionHelper.AddRange<IEvaluation>(selection, initializer.nomFaces2);
            CollectionHelper.AddRange<IEvaluation>(selection, initializer.splitEdges);
            this.selectionString = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(selection, null));
        }

        public override string GenerateScript(RotateFacesCommandInitializer initializer)
        {
            if ((Session.Current.ScriptingContext != null) && Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                try
                {
                    // The axis comes from revolveAxisLine as a parameter value, not as a
                    // selection.
                    string setup = this.selectionString + string.Format("axis = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.revolveAxisLine));
                    string optionLines = null;
                    // Only the three command options are considered here; there are no
                    // extrude-type or copy lines.
                    if (!initializer.CommandOptions.KeepMirror || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    {
                        optionLines = optionLines + string.Format("options.KeepMirror = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepMirror));
                    }
                    if (initializer.CommandOptions.KeepLayoutSurfaces || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    {
                        optionLines = optionLines + string.Format("options.KeepLayoutSurfaces = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepLayoutSurfaces));
                    }
                    if (!initializer.CommandOptions.KeepCompositeFaceRelationships || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    {
                        optionLines = optionLines + string.Format("options.KeepCompositeFaceRelationships = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepCompositeFaceRelationships));
                    }
                    // The direction argument comes before the angle, and the angle goes through
                    // GenerateCodeForAngle rather than the general parameter formatter.
                    return (setup + "options = RevolveFaceOptions()\n" + optionLines) + string.Format("result = RevolveFaces.Execute(selection, axis, {0}, {1}, options)\n", ScriptingHelper.GenerateCodeForParameter(initializer.direction), ScriptingHelper.GenerateCodeForAngle(initializer.angle));
                }
                catch
                {
                }
            }
            // Reached when recording is off or the try block threw.
            return null;
        }

        /// <summary>
        /// Cached selection text. It is null until GeneratePreScript runs.
        /// </summary>
        private string selectionString;
    }
}
