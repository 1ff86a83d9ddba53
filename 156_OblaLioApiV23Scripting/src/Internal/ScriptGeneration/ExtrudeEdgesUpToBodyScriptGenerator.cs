/*
 * Records an extrude-edges-up-to-body command as script text. GeneratePreScript stores two lines
 * in _selectionString: a selection line from input edges, sketch curves and split vertices in that
 * order, and an upToSelection line from the secondary selected objects. GenerateScript then
 * appends one Execute call to that text. The pre-script pass runs whatever the recording state and
 * has no exception handling. GenerateScript returns null when recording is off or anything throws.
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
    public class ExtrudeEdgesUptoBodyScriptGenerator : ScriptGenerator<ExtrudeEdgesUpToBodyCommandInitializer>
    {
        string _selectionString;

        public override void GeneratePreScript(ExtrudeEdgesUpToBodyCommandInitializer initializer)
        {
            List<ISelectionPoint> selectionPoints = new List<ISelectionPoint>();
            if (initializer.InputEdges != null)
            {
                foreach (SelectionPoint inputEdge in initializer.InputEdges)
                {
                    selectionPoints.Add(inputEdge);
                }
            }
            if (initializer.SketchCurves != null)
            {
                foreach (SelectionPoint sketchCurve in initializer.SketchCurves)
                {
                    selectionPoints.Add(sketchCurve);
                }
            }
            if (initializer.SplitVertices != null)
            {
                foreach (SelectionPoint splitVertex in initializer.SplitVertices)
                {
                    selectionPoints.Add(splitVertex);
                }
            }

            // Null collections are skipped, so an empty list still produces a selection line.
            _selectionString = String.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(selectionPoints, null, false, false));

            List<ISelectionPoint> uptoSelectionPoints = new List<ISelectionPoint>();
            if (initializer.SecondarySelectedObjects != null)
            {
                foreach (SelectionPoint bodySelectionPoint in initializer.SecondarySelectedObjects)
                {
                    uptoSelectionPoints.Add(bodySelectionPoint);
                }
            }

            _selectionString += String.Format("upToSelection = {0}\n", ScriptingHelper.GenerateSelection(uptoSelectionPoints, null, false, false));
        }

        public override string GenerateScript(ExtrudeEdgesUpToBodyCommandInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null
                || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }
            try
            {
                // Works on a copy of the field's text, so the stored pre-script lines stay
                // unchanged between calls.
                string result = _selectionString;

                IScriptObject commandInfo = initializer.CommandInfo;
                // The approximate point of the first secondary object is passed alongside
                // upToSelection, and a null or empty collection makes First throw, so the catch
                // below returns null. No options object is written; the extrude operation type
                // goes in as a positional argument.
                result += String.Format(@"result = ExtrudeEdges.Execute(selection, {0}, upToSelection, {1}, {2}{3})
", ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeDirection), ScriptingHelper.GenerateCodeForParameter(initializer.SecondarySelectedObjects.First().ApproximatePoint),
ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeOpType), commandInfo == null ? string.Empty : String.Format(", {0}", commandInfo.Name));

                return result;
            }
            catch { }
            return null;
        }
    }
}
