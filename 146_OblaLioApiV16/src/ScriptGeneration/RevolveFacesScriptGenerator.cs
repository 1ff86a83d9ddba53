/*
 * Turns a revolve-faces command into script text. GeneratePreScript merges the faces, split edges
 * and passengers into one selection and caches its "selection = ..." line in selectionString.
 * GenerateScript later puts that cached line first, so GeneratePreScript must run first on the
 * same instance. GenerateScript and the static Generate emit text only when a scripting context
 * exists and recording is enabled. When recording is off, or any step throws, they return null.
 * Each option line is written when its value is the one its test checks for, or when verbose
 * recording is on.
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

    /// <summary>
    /// Generator for RevolveFacesCommandInitializer. It keeps one cached selection line between the
    /// pre-script call and the script call.
    /// </summary>
    public class RevolveFacesScriptGenerator : ScriptGenerator<RevolveFacesCommandInitializer>
    {
        /// <summary>
        /// Runs without checking the recording state. The merged selection keeps the order
        /// nomFaces, then splitEdges, then passengers.
        /// </summary>
        public override void GeneratePreScript(RevolveFacesCommandInitializer initializer)
        {
            ICollection<IEvaluation> selection = new Collection<IEvaluation>();
            CollectionHelper.AddRange<IEvaluation>(selection, initializer.nomFaces);
            CollectionHelper.AddRange<IEvaluation>(selection, initializer.splitEdges);
            CollectionHelper.AddRange<IEvaluation>(selection, initializer.passengers);
            this.selectionString = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(selection, null));
        }

        /// <summary>
        /// Builds the script in four parts: the cached selection, the axis, the option lines, and
        /// the Execute call with selection, axis, angle and options.
        /// </summary>
        public override string GenerateScript(RevolveFacesCommandInitializer initializer)
        {
            if ((Session.Current.ScriptingContext != null) && Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                try
                {
                    // If GeneratePreScript has not run, selectionString is null and the
                    // concatenation treats it as empty, so the text starts at the axis line.
                    string setup = this.selectionString + string.Format("axis = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.revolveLine));
                    string optionLines = null;
                    // Example: when KeepMirror is true and verbose is off, no line is written;
                    // when KeepMirror is false, "options.KeepMirror = ..." is appended.
                    if (!initializer.CommandOptions.KeepMirror || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    {
                        optionLines = optionLines + string.Format("options.KeepMirror = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepMirror));
                    }
                    // Unlike the KeepMirror and KeepCompositeFaceRelationships tests, this one
                    // writes a line when the flag is true.
                    if (initializer.CommandOptions.KeepLayoutSurfaces || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    {
                        optionLines = optionLines + string.Format("options.KeepLayoutSurfaces = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepLayoutSurfaces));
                    }
                    if (!initializer.CommandOptions.KeepCompositeFaceRelationships || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    {
                        optionLines = optionLines + string.Format("options.KeepCompositeFaceRelationships = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepCompositeFaceRelationships));
                    }
                    // The revolveSymmetric value is written to the script's PullSymmetric option.
                    if (initializer.revolveSymmetric || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    {
                        optionLines = optionLines + string.Format("options.PullSymmetric = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.revolveSymmetric));
                    }
                    // The op value is compared with default(ExtrudeType), the enum's zero value,
                    // and is written only when it differs or verbose is on.
                    if ((initializer.op != default(ExtrudeType)) || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    {
                        optionLines = optionLines + string.Format("options.ExtrudeType = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.op));
                    }
                    if (initializer.copyFaces || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    {
                        optionLines = optionLines + string.Format("options.Copy = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.copyFaces));
                    }
                    // When every option is at its default, optionLines stays null and the concatenation
                    // treats it as empty. The options object is then created but not changed.
                    return (setup + "options = RevolveFaceOptions()\n" + optionLines) + string.Format("result = RevolveFaces.Execute(selection, axis, {0}, options)\n", ScriptingHelper.GenerateCodeForAngle(initializer.angle));
                }
                catch
                {
                }
            }
            // The caller gets null both when recording is off and when building the text threw
            // inside the try block.
            return null;
        }

        /// <summary>
        /// Static variant with no cached state. Both the selection and the axis come from selection
        /// collections. Only the three command options can be written, and the Execute call passes
        /// the direction before the angle.
        /// </summary>
        public static string Generate(ICollection<IEvaluation> selection, ICollection<IEvaluation> secondarySelection, Direction direction, double angle, ExtrudeType op, GeometryCommandOptions commandOptions)
        {
            if ((Session.Current.ScriptingContext != null) && Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                try
                {
                    // The axis is written as a selection into a script variable named "Axis", and
                    // the Execute call below refers to that name.
                    string setup = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(selection, null)) + string.Format("Axis = {0}\n", ScriptingHelper.GenerateSelection(secondarySelection, null));
                    string optionLines = null;
                    if (!commandOptions.KeepMirror || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    {
                        optionLines = optionLines + string.Format("options.KeepMirror = {0}\n", ScriptingHelper.GenerateCodeForParameter(commandOptions.KeepMirror));
                    }
                    if (commandOptions.KeepLayoutSurfaces || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    {
                        optionLines = optionLines + string.Format("options.KeepLayoutSurfaces = {0}\n", ScriptingHelper.GenerateCodeForParameter(commandOptions.KeepLayoutSurfaces));
                    }
                    if (!commandOptions.KeepCompositeFaceRelationships || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    {
                        optionLines = optionLines + string.Format("options.KeepCompositeFaceRelationships = {0}\n", ScriptingHelper.GenerateCodeForParameter(commandOptions.KeepCompositeFaceRelationships));
                    }
                    return (setup + "options = RevolveFaceOptions()\n" + optionLines) + string.Format("result = RevolveFaces.Execute(selection,Axis,{0},{1},options)\n", ScriptingHelper.GenerateCodeForParameter(direction), ScriptingHelper.GenerateCodeForAngle(angle));
                }
                catch
                {
                }
            }
            return null;
        }

        /// <summary>
        /// Set by GeneratePreScript and read by GenerateScript. It keeps its value across later
        /// calls on the same instance until GeneratePreScript runs again.
        /// </summary>
        private string selectionString;
    }
}
