/*
 * Records a body slice by plane, referring to the plane either through a selection variable or as
 * an inline parameter value. The pre-script decides which by setting or clearing a plane field, so
 * it must run before GenerateScript for each slice.
 */
using System.Collections.Generic;
using System.Text;
using OblaLio;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class SliceBodyByPlaneCommandScriptGenerator : ScriptGenerator<SliceBodyByPlaneCommandInitializer>
    {
        private string selectionString;
        private string planeString;
        public override void GeneratePreScript(SliceBodyByPlaneCommandInitializer initializer)
        {
            selectionString = string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.TargetNomBodies));
            planeString = null;
            // A plane that is missing or is transient geometry has nothing to select, so the field
            // stays null and GenerateScript falls back to the initializer's Plane value.
            if (initializer.PlaneEval != null && !(initializer.PlaneEval is TransientGeometryBase))
            {
                planeString = string.Format("plane = {0}", ScriptingHelper.GenerateSelection(initializer.PlaneEval.List()));
            }
        }
        public override string GenerateScript(SliceBodyByPlaneCommandInitializer initializer)
        {
            var sb = new StringBuilder();
            // Null only when no pre-script has run, in which case the script has no selection
            // line.
            if (selectionString != null)
            {
                sb.AppendLine(selectionString);
            }
            var o = initializer.CommandInfo;
            var commandName = o == null ? string.Empty : ", " + o.Name;
            // planeString is reset by each pre-script, so it only holds the plane of the current initializer.
            if (planeString != null)
            {
                sb.AppendLine(planeString);
                sb.AppendLine(string.Format("result = SplitBody.Execute(selection, plane{0})", commandName));
            }
            else
            {
                sb.AppendLine(string.Format("result = SplitBody.Execute(selection, {0}{1})", initializer.Plane.GenerateCodeForParameter(), commandName));
            }
                
            return sb.ToString();
        }
    }
}
