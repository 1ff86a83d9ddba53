/*
 * Records a rotate-up-to-body command as script text. GeneratePreScript builds two selection
 * lines: the main selection from the faces to rotate, the split edges and the passengers, and an
 * up-to selection from the secondary selected objects. It skips any collection that is null.
 * GenerateScript adds the revolve axis, the options and a RevolveFaces.UpTo call that refers to
 * both selection variables. It returns null if recording is off or any step throws. The pre-script
 * runs without a recording check, so it must be called first for the variables to exist in the
 * text.
 */
namespace OblaLio.Api.V16.ScriptGeneration
{
    using OblaLio.Api.Scripting;
    using OblaLio.Api.V16.Scripting.Internal;
    using OblaLio.Commands;
    using OblaLio.Commands.Script;
    using OblaLio.UserInterface;
    using System.Collections.Generic;

    public class RotateUptoBodyScriptGenerator : ScriptGenerator<RotateUpToBodyCommandInitializer>
    {
        public override void GeneratePreScript(RotateUpToBodyCommandInitializer initializer)
        {
            // The list is typed ISelectionPoint, but each foreach below casts its elements to
            // SelectionPoint. An element of any other type throws InvalidCastException.
            List<ISelectionPoint> items = new List<ISelectionPoint>();
            if (initializer.FacesToRotate != null)
            {
                foreach (SelectionPoint point in initializer.FacesToRotate)
                {
                    items.Add(point);
                }
            }
            if (initializer.SplitEdges != null)
            {
                foreach (SelectionPoint point2 in initializer.SplitEdges)
                {
                    items.Add(point2);
                }
            }
            if (initializer.Passengers != null)
            {
                foreach (SelectionPoint point3 in initializer.Passengers)
                {
                    items.Add(point3);
                }
            }
            // Plain assignment, so each call clears the text cached by an earlier call before the
            // up-to line is appended.
            this._selectionString = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(items, null, false));
            // If SecondarySelectedObjects is null, the list stays empty and an empty selection is
            // still written.
            List<ISelectionPoint> upToPoints = new List<ISelectionPoint>();
            if (initializer.SecondarySelectedObjects != null)
            {
                foreach (SelectionPoint point4 in initializer.SecondarySelectedObjects)
                {
                    upToPoints.Add(point4);
                }
            }
            // Appended, so the cached text holds both the selection and upToSelection lines.
            this._selectionString += string.Format("upToSelection = {0}\n", ScriptingHelper.GenerateSelection(upToPoints, null, false));
        }

        public override string GenerateScript(RotateUpToBodyCommandInitializer initializer)
        {
            if ((Session.Current.ScriptingContext != null) && Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                try
                {
                    // The axis variable is named revolveAxis to match the UpTo call below.
                    string setup = this._selectionString + string.Format("revolveAxis = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.RevolveAxisLine));
                    // Optional. When it is present, its Name becomes a trailing argument of the
                    // UpTo call.
                    IScriptObject commandInfo = initializer.CommandInfo;
                    // Stays null if no option test passes, and then adds nothing to the text.
                    string optionLines = null;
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
                    // Example: with commandInfo null, the call ends with "options)". If its Name
                    // is cmd1, the call ends with "options, cmd1)".
                    return (setup + "options = RevolveFaceOptions()\n" + optionLines) + string.Format("result = RevolveFaces.UpTo(selection, {0}, upToSelection, revolveAxis, {1}, options{2})\n", ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeDirection), ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeOpType), (commandInfo == null) ? string.Empty : string.Format(", {0}", commandInfo.Name));
                }
                catch
                {
                }
            }
            // Null here means recording was off or building the text threw.
            return null;
        }

        /// <summary>
        /// Holds both cached selection lines, rebuilt on each GeneratePreScript call.
        /// </summary>
        private string _selectionString;
    }
}
