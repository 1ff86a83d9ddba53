/*
 * Records an edge extrusion as script text in two calls. GeneratePreScript gathers the input edges
 * and sketch curves into one selection line and keeps it in _selectionString. GenerateScript then
 * appends an options block and the ExtrudeEdges.Execute call to that same field and returns it.
 * GeneratePreScript has to run first for each command, because it is the only place the field is
 * reset. Nothing is produced when no scripting context exists or recording is off.
 */
using System.Collections.Generic;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Api.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class ExtrudeEdgesScriptGenerator : ScriptGenerator<ExtrudeEdgesCommandInitializer>
    {
        /// <summary>
        /// Holds the selection line from GeneratePreScript. GenerateScript adds to this field
        /// instead of copying it, so the text it returns is the field's value.
        /// </summary>
        private string _selectionString;

        public override void GeneratePreScript(ExtrudeEdgesCommandInitializer initializer)
        {
            var selectionPoints = new List<ISelectionPoint>();
            
            // Edges come before sketch curves in the selection, and a null collection is skipped.
            // Each element is cast to SelectionPoint, so any other element type throws here.
            if (initializer.InputEdges != null)
                foreach (SelectionPoint selection in initializer.InputEdges)
                {
                    selectionPoints.Add(selection);
                }

            if (initializer.SketchCurves != null)
                foreach (SelectionPoint selection in initializer.SketchCurves)
                {
                    selectionPoints.Add(selection);
                }

            _selectionString = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(selectionPoints, filterRecordable: false));
        }

        public override string GenerateScript(ExtrudeEdgesCommandInitializer initializer)
        {
            if (UserInterface.Session.Current.ScriptingContext == null || !UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }

            try
            {
                // If the initializer is not an EvalTrackerCommandInitializer, the cast gives null
                // and the next line throws; the catch below then makes the method return null.
                var v16Init = initializer as EvalTrackerCommandInitializer;
                var info = v16Init.CommandInfo;

                // Starts as null. String concatenation treats null as empty, so when no option is
                // written the block is only the constructor line.
                string opString = null;

                // The lines for PullSymmetric and Copy write the flag's value. In verbose mode they are
                // written even when the flag is off.
                if (initializer.ExtrudeSymmetric || UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    opString += string.Format("options.PullSymmetric = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeSymmetric));
                }

                if (initializer.CopyEdgeCurves || UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    opString += string.Format("options.Copy = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CopyEdgeCurves));
                }

                // ForceIntersect is the extrude type that a non-verbose script leaves out.
                if (initializer.Op != ExtrudeType.ForceIntersect || UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    opString += string.Format("options.ExtrudeType = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.Op));
                }

                _selectionString += "options = ExtrudeEdgeOptions()\n" + opString;
                // When CommandInfo is present, the command name is passed as a trailing fifth
                // argument after options.
                _selectionString += string.Format("result = ExtrudeEdges.Execute(selection, {0}, {1}, {2}, options{3})\n",
                                                                            ScriptingHelper.GenerateCodeForParameter(initializer.Location),
                                                                            ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeDirection),
                                                                            ScriptingHelper.GenerateCodeForLength(initializer.Height),
                                                                            info == null ?  string.Empty : string.Format(", {0}", info.Name));
                return _selectionString;
            }
            catch
            {
            }
            return null;
        }
    }
}
