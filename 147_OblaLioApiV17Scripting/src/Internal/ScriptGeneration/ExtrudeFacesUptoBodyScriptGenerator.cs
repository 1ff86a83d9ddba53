/*
 * Records an extrude-faces-up-to-body command as script text. GeneratePreScript collects the
 * extruded faces, split-edge points and passenger points into one selection line, and the up-to
 * points into an upToSelection line, storing both in _selectionString. GenerateScript copies that
 * text, appends an ExtrudeFaceOptions block holding the non-default or verbose options, and then
 * adds an ExtrudeFaces.UpTo call. It returns null when recording is off or anything throws.
 */
namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using System.Collections.Generic;
    using System.Linq;
    using OblaLio.Api.Scripting;
    using OblaLio.Commands;
    using OblaLio.UserInterface;

    public class ExtrudeFacesUptoBodyScriptGenerator : ScriptGenerator<ExtrudeUpToBodyCommandInitializer>
    {
        #region Fields
        /// <summary>
        /// Pre-script text. GenerateScript builds on a local copy and never reassigns this field.
        /// </summary>
        private string _selectionString;
        #endregion

        #region Public Methods and Operators
        public override void GeneratePreScript(ExtrudeUpToBodyCommandInitializer initializer)
        {
            // The selection lists faces, then split-edge points, then passenger points. Null
            // collections add nothing.
            var targets = new List<ISelectionPoint>();

            if (initializer.SelectedExtrudeFaces != null)
            {
                foreach (var selectedExtrudeFace in initializer.SelectedExtrudeFaces)
                {
                    targets.Add(selectedExtrudeFace);
                }
            }

            if (initializer.SplitEdgesSelectionPoints != null)
            {
                foreach (var splitEdgeSelectionPoint in initializer.SplitEdgesSelectionPoints)
                {
                    targets.Add(splitEdgeSelectionPoint);
                }
            }

            if (initializer.PassengersSelectionPoints != null)
            {
                foreach (var passengerSelectionPoint in initializer.PassengersSelectionPoints)
                {
                    targets.Add(passengerSelectionPoint);
                }
            }

            this._selectionString = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(targets, null, false));

            // The up-to targets get their own selection line even when empty, because the UpTo
            // call names upToSelection in every case.
            var uptoTargets = new List<ISelectionPoint>();

            if (initializer.UptoSelectionPoints != null)
            {
                foreach (var uptoTarget in initializer.UptoSelectionPoints)
                {
                    uptoTargets.Add(uptoTarget);
                }
            }

            this._selectionString += string.Format("upToSelection = {0}\n", ScriptingHelper.GenerateSelection(uptoTargets, null, false));
        }

        public override string GenerateScript(ExtrudeUpToBodyCommandInitializer initializer)
        {
            // Scripting is disabled for records and actions
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }

            try
            {
                string scriptString = this._selectionString;
                // Starts null and grows by one line per qualifying option. Concatenating null
                // contributes nothing.
                string optionsString = null;

                // An option is written when it differs from the default its condition assumes, or
                // whenever verbose recording is on. The assumed defaults are KeepMirror true,
                // KeepLayoutSurfaces false, KeepCompositeFaceRelationships true, PullSymmetric
                // false, Copy false and ExtrudeType ForceIndependent.
                if (!initializer.CommandOptions.KeepMirror || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    optionsString += string.Format("options.KeepMirror = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepMirror));
                }

                if (initializer.CommandOptions.KeepLayoutSurfaces || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    optionsString += string.Format("options.KeepLayoutSurfaces = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepLayoutSurfaces));
                }

                if (!initializer.CommandOptions.KeepCompositeFaceRelationships || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    optionsString += string.Format("options.KeepCompositeFaceRelationships = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepCompositeFaceRelationships));
                }

                if (initializer.ExtrudeBothSides || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    optionsString += string.Format("options.PullSymmetric = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeBothSides));
                }

                if (initializer.CopyFaces || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    optionsString += string.Format("options.Copy = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CopyFaces));
                }

                if (initializer.Op != ExtrudeType.ForceIndependent || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    optionsString += string.Format("options.ExtrudeType = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.Op));
                }

                // If no option qualifies, optionsString is null and only the constructor line is
                // added.
                scriptString += "options = ExtrudeFaceOptions()\n" + optionsString;
                // The trailing ", Name" argument is added only when CommandInfo is an
                // IScriptObject.
                var commandInfo = initializer.CommandInfo as IScriptObject;
                // The fourth argument is the approximate point of the first up-to selection point.
                // A null or empty UptoSelectionPoints makes First throw, and the catch turns that
                // into a null result.
                scriptString += string.Format(
                    "result = ExtrudeFaces.UpTo(selection, {0}, upToSelection, {1}, options{2})\n",
                    ScriptingHelper.GenerateCodeForParameter(initializer.Direction),
                    ScriptingHelper.GenerateCodeForParameter(initializer.UptoSelectionPoints.First().ApproximatePoint),
                    commandInfo == null ? string.Empty : string.Format(", {0}", commandInfo.Name));

                return scriptString;
            }
            catch
            {
            }

            return null;
        }
        #endregion
    }
}
