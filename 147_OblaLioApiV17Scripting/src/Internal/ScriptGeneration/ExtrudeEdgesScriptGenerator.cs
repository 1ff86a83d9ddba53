/*
 * Records an extrude-edges command as script text in two stages. GeneratePreScript gathers the
 * input edges and sketch curves into one selection line, adds a secondarySelection line for method
 * 3, and keeps the text in _selectionString. GenerateScript then appends an options block and one
 * Execute call whose arguments depend on MethodId, and returns the whole text. It returns null
 * when recording is off or any step throws. GenerateScript appends to the field itself, so it
 * relies on GeneratePreScript having filled it first.
 */
namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using System.Collections.Generic;
    using System.Linq;
    using OblaLio.Api.Scripting;
    using OblaLio.Commands;
    using OblaLio.UserInterface;

    public class ExtrudeEdgesScriptGenerator : ScriptGenerator<ExtrudeEdgesCommandInitializer>
    {
        #region Fields
        /// <summary>
        /// Script text shared between the two stages. GeneratePreScript resets it with the
        /// selection line, and GenerateScript extends it in place and returns it.
        /// </summary>
        private string _selectionString;
        #endregion

        #region Public Methods and Operators
        public override void GeneratePreScript(ExtrudeEdgesCommandInitializer initializer)
        {
             // Edges come before sketch curves, so the selection lists them in that order. A null
             // collection contributes nothing, and if both are null the selection is built over an
             // empty list.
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

            // This is an assignment, not an append, so each pre-script call starts the text fresh.
            this._selectionString =string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(targets, null, false));
            
            // Only method 3 reads a secondary selection taken here. An empty one is left out, and
            // method 3 then falls through to the final branch, which uses location and direction.
            if (initializer.MethodId == 3 && initializer.SecondarySelection != null && initializer.SecondarySelection.Variables.Any())
            {
                this._selectionString += string.Format("secondarySelection = {0}\n", initializer.SecondarySelection.GenerateSelection(false));
            }
        }

        public override string GenerateScript(ExtrudeEdgesCommandInitializer initializer)
        {
            // Scripting is disabled for records and actions
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }

            try
            {
                var commandInfo = initializer.CommandInfo as IScriptObject;
                // Starts null. The first += yields just the formatted line, because concatenating
                // null adds nothing. If no option qualifies, only the bare constructor line is
                // written below.
                string optionsString = null;

                // Each option line is written only when its value differs from the one the
                // condition treats as default (false, false, ForceIndependent), or whenever
                // verbose recording is on.
                if (initializer.ExtrudeSymmetric || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    optionsString += string.Format("options.PullSymmetric = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeSymmetric));
                }

                if (initializer.CopyEdgeCurves || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    optionsString += string.Format("options.Copy = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CopyEdgeCurves));
                }

                if (initializer.Op != ExtrudeType.ForceIndependent || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    optionsString += string.Format("options.ExtrudeType = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.Op));
                }

                _selectionString += "options = ExtrudeEdgeOptions()\n" + optionsString;

                // Method 2 with helper faces builds its secondarySelection here rather than in the
                // pre-script. Three cases take the final location-and-direction form: method 2
                // without helper faces, method 3 without a secondary selection, and any id other
                // than 2, 3 or 4.
                if (initializer.MethodId == 2 && initializer.HelperFaces != null && initializer.HelperFaces.Count > 0)
                {
                    this._selectionString += string.Format("secondarySelection = {0}\n", ScriptingHelper.GenerateSelection(initializer.HelperFaces));
                    // A commandInfo that is null or not an IScriptObject drops the trailing
                    // argument. Otherwise its Name follows options; for example, Name info gives
                    // "options, info)".
                    this._selectionString+= string.Format("result = ExtrudeEdges.Execute(selection, secondarySelection, {0}, options{1})\n", ScriptingHelper.GenerateCodeForLength(initializer.Height), commandInfo == null ? string.Empty : string.Format(", {0}", commandInfo.Name));
                }
                else if (initializer.MethodId == 3 && initializer.SecondarySelection != null && initializer.SecondarySelection.Variables.Any())
                {
                    this._selectionString+= string.Format("result = ExtrudeEdges.Execute(selection, secondarySelection, {0}, options{1})\n", ScriptingHelper.GenerateCodeForLength(initializer.Height), commandInfo == null ? string.Empty : string.Format(", {0}", commandInfo.Name));
                }
                else if (initializer.MethodId == 4)
                {
                    this._selectionString+= string.Format("result = ExtrudeEdges.Execute(selection, {0}, options{1})\n", ScriptingHelper.GenerateCodeForLength(initializer.Height), commandInfo == null ? string.Empty : string.Format(", {0}", commandInfo.Name));
                }
                else
                {
                    this._selectionString+= string.Format(
                        "result = ExtrudeEdges.Execute(selection, {0}, {1}, {2}, options{3})\n",
                        ScriptingHelper.GenerateCodeForParameter(initializer.Location),
                        ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeDirection),
                        ScriptingHelper.GenerateCodeForLength(initializer.Height),
                        commandInfo == null ? string.Empty : string.Format(", {0}", commandInfo.Name));
                }

                return this._selectionString;
            }
            catch
            {
            }

            return null;
        }
        #endregion
    }
}
