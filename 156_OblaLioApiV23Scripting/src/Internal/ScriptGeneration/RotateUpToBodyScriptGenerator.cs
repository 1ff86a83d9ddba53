/*
 * Records a revolve of faces up to a target as a RevolveFaces.UpTo script. GeneratePreScript
 * gathers the faces to rotate, the split edges and the passengers into the primary selection, and
 * the secondary objects into upToSelection, storing both lines in one string. GenerateScript adds
 * the axis and the options that differ from their defaults. It then writes the UpTo call with
 * direction and operation type, adding the command info's name as a final argument when one
 * exists.
 */
using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Create a Script for the RevolveFacesTo Command
    /// </summary>
    public class RotateUptoBodyScriptGenerator : global::OblaLio.Api.Scripting.ScriptGenerator<OblaLio.Commands.RotateUpToBodyCommandInitializer>
    {
        /// <summary>
        /// Holds both the "selection" and the "upToSelection" lines, in that order.
        /// </summary>
        string _selectionString;

        public override void GeneratePreScript(OblaLio.Commands.RotateUpToBodyCommandInitializer initializer)
        {
            List<ISelectionPoint> selections = new List<ISelectionPoint>();
            // Null collections are skipped. The explicit SelectionPoint type in each foreach casts
            // every element, so an element of another type throws, and this method has no catch.
            if (initializer.FacesToRotate != null)
            {
                foreach (SelectionPoint point in initializer.FacesToRotate)
                {
                    selections.Add(point);
                }
            }
            if (initializer.SplitEdges != null)
            {
                foreach (SelectionPoint point in initializer.SplitEdges)
                {
                    selections.Add(point);
                }
            }
            if (initializer.Passengers != null)
            {
                foreach (SelectionPoint point in initializer.Passengers)
                {
                    selections.Add(point);
                }
            }

            // A selection line is written even when the list is empty.
            _selectionString = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(selections));
            
            List<ISelectionPoint> secondarySelections = new List<ISelectionPoint>();
            if (initializer.SecondarySelectedObjects != null)
            {
                foreach (SelectionPoint point in initializer.SecondarySelectedObjects)
                {
                    secondarySelections.Add(point);
                }
            }
            // Appended to the same string, so GenerateScript gets both selection variables
            // together.
            _selectionString += string.Format("upToSelection = {0}\n", ScriptingHelper.GenerateSelection(secondarySelections));
        }

        public override string GenerateScript(OblaLio.Commands.RotateUpToBodyCommandInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            try
            {
                string command = _selectionString;
                command += string.Format("revolveAxis = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.RevolveAxisLine));
                // When present, its Name is passed as a trailing argument to UpTo. A name X yields
                // ", X" after options.
                OblaLio.IScriptObject scriptObject = initializer.CommandInfo;
                // Starts null, so options at their defaults (KeepMirror true, KeepLayoutSurfaces
                // false, KeepCompositeFaceRelationships true) add no lines unless VerboseRecord is
                // set.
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

                // The argument order is selection, direction, target selection, axis, operation
                // type, options and the optional name.
                command += string.Format("result = RevolveFaces.UpTo(selection, {0}, upToSelection, revolveAxis, {1}, options{2})\n",
                    ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeDirection),
                    ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeOpType),
                    scriptObject == null ? string.Empty : string.Format(", {0}", scriptObject.Name));


                return command;

            }
            catch
            { }
            // This is reached only when an exception was swallowed above.
            return null;
        }
    }
}
