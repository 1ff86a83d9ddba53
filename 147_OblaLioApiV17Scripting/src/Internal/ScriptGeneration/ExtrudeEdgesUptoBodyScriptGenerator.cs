/*
 * Records an extrude-edges-up-to-body command as script text. GeneratePreScript stores two
 * selection lines in _selectionString: one for the extruded input (edges, sketch curves and split
 * vertices) and one for the up-to targets. GenerateScript copies that text and appends one
 * ExtrudeEdges.Execute call taking the direction, the up-to selection and the operation type. It
 * returns null when recording is off or any step throws.
 */
namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using System.Collections.Generic;
    using OblaLio.Api.Scripting;
    using OblaLio.Commands;
    using OblaLio.UserInterface;

    public class ExtrudeEdgesUptoBodyScriptGenerator : ScriptGenerator<ExtrudeEdgesUpToBodyCommandInitializer>
    {
        #region Fields
        private string _selectionString;
        #endregion

        #region Public Methods and Operators
        public override void GeneratePreScript(ExtrudeEdgesUpToBodyCommandInitializer initializer)
        {
            // The selection lists edges, then sketch curves, then split vertices, and null
            // collections are skipped.
            List<ISelectionPoint> targets = new List<ISelectionPoint>();
           

            if (initializer.InputEdges != null)
            {
                foreach (var inputEdge in initializer.InputEdges)
                {
                    targets.Add(inputEdge);
                }
            }

            if (initializer.SketchCurves != null)
            {
                foreach (var sketchCurve in initializer.SketchCurves)
                {
                    targets.Add(sketchCurve);
                }
            }

            if (initializer.SplitVertices != null)
            {
                foreach (var vertex in initializer.SplitVertices)
                {
                    targets.Add(vertex);
                }
            }

            this._selectionString = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(targets, null, false));

            var upToTarget = new List<ISelectionPoint>();

            if (initializer.SecondarySelectedObjects != null)
            {
                foreach (var target in initializer.SecondarySelectedObjects)
                {
                    upToTarget.Add(target);
                }
            }

            // The upToSelection line is written even when no secondary objects are set, giving a
            // selection over an empty list.
            this._selectionString += string.Format("upToSelection = {0}\n", ScriptingHelper.GenerateSelection(upToTarget, null, false));
        }

        public override string GenerateScript(ExtrudeEdgesUpToBodyCommandInitializer initializer)
        {
            // Scripting is disabled for records and actions
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }

            try
            {
                // Strings are immutable, so appending to this local leaves the stored pre-script
                // text unchanged, and repeated calls start from the same prefix.
                var scriptString = this._selectionString;
                var commandInfo = initializer.CommandInfo as IScriptObject;

                // The trailing ", Name" argument is added only when CommandInfo is an
                // IScriptObject.
                scriptString += string.Format(
                    "result = ExtrudeEdges.Execute(selection, {0}, upToSelection,{1}{2})\n",
                    ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeDirection),
                    ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeOpType),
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
