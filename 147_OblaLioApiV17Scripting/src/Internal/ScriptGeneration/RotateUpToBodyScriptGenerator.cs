/*
 * Records a rotate-up-to-body command as a RevolveFaces.UpTo call. GeneratePreScript gathers the
 * faces to rotate, the split edges and the passengers into a selection assignment, and the
 * secondary objects into an upToSelection assignment, caching both lines in _selectionString.
 * While recording is on, GenerateScript adds the axis, the options and the UpTo call that uses
 * these variables.
 */
using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Api.Scripting;
using OblaLio.Api.V17.Scripting;
using OblaLio.Api.V17.Scripting.Internal.ScriptGeneration;
using OblaLio.UserInterface;
using Session=OblaLio.UserInterface.Session;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class RotateUptoBodyScriptGenerator : ScriptGenerator<RotateUpToBodyCommandInitializer>
    {
        private string _selectionString;

        public override void GeneratePreScript(RotateUpToBodyCommandInitializer initializer)
        {

            // Each source collection is optional and a null one is skipped. The foreach casts each
            // element to SelectionPoint and throws if an element is of another type.
            List<ISelectionPoint> points = new List<ISelectionPoint>();

            if (initializer.FacesToRotate != null)
                foreach (SelectionPoint point in initializer.FacesToRotate)
                {
                    points.Add(point);
                }

            if (initializer.SplitEdges != null)
                foreach (SelectionPoint point in initializer.SplitEdges)
                {
                    points.Add(point);
                }

            if (initializer.Passengers != null)
                foreach (SelectionPoint point in initializer.Passengers)
                {
                    points.Add(point);
                }

            _selectionString = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(points, null, false));

            // Kept apart from points so the up-to target is recorded as its own selection
            // variable.
            List<ISelectionPoint> secondarypoints = new List<ISelectionPoint>();

            if (initializer.SecondarySelectedObjects != null)
                foreach (SelectionPoint point in initializer.SecondarySelectedObjects)
                {
                    secondarypoints.Add(point);
                }


            // Appended, so the cache holds two lines, selection first and then upToSelection.
            _selectionString += string.Format("upToSelection = {0}\n", ScriptingHelper.GenerateSelection(secondarypoints, null, false));
        }

        public override string GenerateScript(RotateUpToBodyCommandInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;
            try
            {
                string commands = _selectionString;


                commands += string.Format("revolveAxis = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.RevolveAxisLine));

                // CommandInfo may be null; when it is present, its Name is appended as an extra
                // last argument of the UpTo call.
                IScriptObject scriptingObj = initializer.CommandInfo;

                string options = null;

                if (!initializer.CommandOptions.KeepMirror || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    options += string.Format("options.KeepMirror = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepMirror));

                if (initializer.CommandOptions.KeepLayoutSurfaces || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    options += string.Format("options.KeepLayoutSurfaces = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepLayoutSurfaces));

                if (!initializer.CommandOptions.KeepCompositeFaceRelationships || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    options += string.Format("options.KeepCompositeFaceRelationships = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepCompositeFaceRelationships));


                commands +="options = RevolveFaceOptions()\n" + options;

                // For example, a CommandInfo named info ends the call with "options, info)", while
                // a null one ends it with "options)". ExtrudeDirection and ExtrudeOpType are
                // written inline.
                commands += string.Format("result = RevolveFaces.UpTo(selection, {0}, upToSelection, revolveAxis, {1}, options{2})\n", ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeDirection), ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeOpType), scriptingObj == null ? string.Empty : string.Format(", {0}", scriptingObj.Name));
                return commands;
            }
            catch
            {
            }
            // Reached only after an exception above is swallowed; null is returned.
            return null;
        }
    }
}
