/*
 * Records an extrude-faces-up-to-body command as script text. GeneratePreScript stores two lines
 * in _selectionString: a selection line from the extruded faces, split edges and passengers, and
 * an upToSelection line from the target points. GenerateScript appends an options block and one
 * UpTo call to a copy of that text. The pre-script pass runs whatever the recording state and
 * without exception handling. GenerateScript returns null when recording is off or formatting
 * throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class ExtrudeFacesUptoBodyScriptGenerator : ScriptGenerator<ExtrudeUpToBodyCommandInitializer>
    {
        string _selectionString;

        public override void GeneratePreScript(ExtrudeUpToBodyCommandInitializer initializer)
        {
            List<ISelectionPoint> selectionPoints = new List<ISelectionPoint>();
            if (initializer.SelectedExtrudeFaces != null)
            {
                foreach (SelectionPoint faceSelectionPoint in initializer.SelectedExtrudeFaces)
                {
                    selectionPoints.Add(faceSelectionPoint);
                }
            }
            if (initializer.SplitEdgesSelectionPoints != null)
            {
                foreach (SelectionPoint splitEdgesSelectionPoint in initializer.SplitEdgesSelectionPoints)
                {
                    selectionPoints.Add(splitEdgesSelectionPoint);
                }
            }
            if (initializer.PassengersSelectionPoints != null)
            {
                foreach (SelectionPoint passengersSelectionPoint in initializer.PassengersSelectionPoints)
                {
                    selectionPoints.Add(passengersSelectionPoint);
                }
            }

            // Null sources are skipped, so an empty list still writes the selection line.
            _selectionString = String.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(selectionPoints, null, false, false));

            List<ISelectionPoint> uptoSelectionPoints = new List<ISelectionPoint>();
            if (initializer.UptoSelectionPoints != null)
            {
                foreach (SelectionPoint uptoSelectionPoint in initializer.UptoSelectionPoints)
                {
                    uptoSelectionPoints.Add(uptoSelectionPoint);
                }
            }

            // Written even when there are no target points, although GenerateScript then fails on
            // the first-point lookup and returns null.
            _selectionString += String.Format("upToSelection = {0}\n", ScriptingHelper.GenerateSelection(uptoSelectionPoints, null, false, false));
        }

        public override string GenerateScript(ExtrudeUpToBodyCommandInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null
                || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }
            try
            {
                // Works on a copy, so the stored pre-script text is not changed and repeated calls
                // give the same script.
                string result = _selectionString;

                // Null until an option is appended; with no options, only the constructor line
                // appears.
                string options = null;
                // KeepMirror and KeepCompositeFaceRelationships are written when false, the others
                // when set or not at their default, and all of them when verbose recording is on.
                // Example: KeepMirror false with everything else at default and not verbose writes
                // only the KeepMirror line.
                if (!initializer.CommandOptions.KeepMirror || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    options += String.Format("options.KeepMirror = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepMirror));
                }
                if (initializer.CommandOptions.KeepLayoutSurfaces || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    options += String.Format("options.KeepLayoutSurfaces = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepLayoutSurfaces));
                }
                if (!initializer.CommandOptions.KeepCompositeFaceRelationships || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    options += String.Format("options.KeepCompositeFaceRelationships = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepCompositeFaceRelationships));
                }
                if (initializer.ExtrudeBothSides || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    options += String.Format("options.PullSymmetric = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeBothSides));
                }
                if (initializer.CopyFaces || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    options += String.Format("options.Copy = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CopyFaces));
                }
                if (initializer.Op != ExtrudeType.Create || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    options += String.Format("options.ExtrudeType = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.Op));
                }
                result += String.Format(@"options = ExtrudeFaceOptions()
{0}", options);

                IScriptObject commandInfo = initializer.CommandInfo;
                // The target is given both as upToSelection and as the approximate point of its
                // first entry, and First throws on a null or empty collection, ending in the null
                // return below. The trailing argument is a comma followed by the command info
                // name, or nothing when there is no command info.
                result += String.Format(@"result = ExtrudeFaces.UpTo(selection, {0}, upToSelection, {1}, options{2})
", ScriptingHelper.GenerateCodeForParameter(initializer.Direction), ScriptingHelper.GenerateCodeForParameter(initializer.UptoSelectionPoints.First().ApproximatePoint),
commandInfo == null ? string.Empty : String.Format(", {0}", commandInfo.Name));

                return result;
            }
            catch { }
            // Any exception while building gives null, the same result as when recording is off.
            return null;
        }
    }
}
