/*
 * Records an extrusion of edges up to another object as script text. GeneratePreScript builds two
 * lines in _selectionString: selection, from the input edges, sketch curves and split vertices in
 * that order, and upToSelection, from the secondary selected objects. GenerateScript copies that
 * text, adds the ExtrudeEdges.Execute call and returns it, so the pre-script call must come first.
 * Without a scripting context, or with recording off, it returns null.
 */
using System.Collections.Generic;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Api.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class ExtrudeEdgesUptoBodyScriptGenerator : ScriptGenerator<ExtrudeEdgesUpToBodyCommandInitializer>
    {
        private string _selectionString;

        public override void GeneratePreScript(ExtrudeEdgesUpToBodyCommandInitializer initializer)
        {
            var selectionPoints = new List<ISelectionPoint>();
            List<ISelectionPoint> upToSelectionPoints;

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

            if (initializer.SplitVertices != null)
                foreach (SelectionPoint selection in initializer.SplitVertices)
                {
                    selectionPoints.Add(selection);
                }

            _selectionString = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(selectionPoints, filterRecordable: false));

            upToSelectionPoints = new List<ISelectionPoint>();
            // The upToSelection line is written even when SecondarySelectedObjects is null; it is
            // then built from an empty list.
            if (initializer.SecondarySelectedObjects != null)
                foreach (SelectionPoint selection in initializer.SecondarySelectedObjects)
                {
                    upToSelectionPoints.Add(selection);
                }

            _selectionString += string.Format("upToSelection = {0}\n", ScriptingHelper.GenerateSelection(upToSelectionPoints, filterRecordable: false));
        }

        public override string GenerateScript(ExtrudeEdgesUpToBodyCommandInitializer initializer)
        {
            if(UserInterface.Session.Current.ScriptingContext == null || !UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }

            try
            {
                // An initializer that is not an EvalTrackerCommandInitializer gives a null cast,
                // so the property access throws and the catch turns that into a null result.
                var v16Init = initializer as EvalTrackerCommandInitializer;
                var info = v16Init.CommandInfo;

                // A local copy is built here, so _selectionString stays as the pre-script left it.
                string ret = _selectionString;
                // The op type follows upToSelection. The command name is added as a last argument
                // only when CommandInfo is non-null.
                ret += string.Format("result = ExtrudeEdges.Execute(selection, {0}, upToSelection,{1}{2})\n",
                                                                            ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeDirection),
                                                                            ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeOpType),
                                                                            info == null ? string.Empty : string.Format(", {0}", info.Name));
                return ret;
            }
            catch
            {
            }
            return null;
        }
    }
}
