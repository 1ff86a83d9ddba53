/*
 * Records a scale command. GeneratePreScript turns the initializer's objects into a selection
 * expression cached in _selectionString. GenerateScript wraps that expression in a selection
 * assignment, adds preserveHoles, and writes one Scale.Execute line whose arguments depend on
 * whether a direction or a non-identity non-uniform scale is set. GenerateScript does not check
 * whether recording is enabled.
 */
using OblaLio.Api.Scripting;
using OblaLio.Api.V17.Scripting;
using OblaLio.Commands.Pull3D;
using System.Collections.Generic;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    public class ScaleScriptGenerator : ScriptGenerator<ScaleCommandInitializer>
    {
        private string _selectionString;

        public override void GeneratePreScript(ScaleCommandInitializer initializer)
        {
            // With no objects the method returns early, and _selectionString keeps any earlier
            // value.
            if (initializer.Objects == null)
                return;

            List<ISelectionPoint> points = new List<ISelectionPoint>();

            if (initializer.Objects != null)
                foreach (UserInterface.SelectionPoint point in initializer.Objects)
                {
                    points.Add(point);
                }

            _selectionString = ScriptingHelper.GenerateSelection(points, null, false);

        }

        public override string GenerateScript(ScaleCommandInitializer initializer)
        {
            // If _selectionString is null, string.Format writes it as empty text after "selection
            // = ".
            string commands = string.Format("selection = {0}\n", _selectionString);

            // preserveHoles is assigned once and passed as the last argument of whichever Execute
            // call follows.
            commands += string.Format("preserveHoles = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.PreserveHoles));

            // A directional scale adds its own Execute line. Otherwise either a non-uniform or a
            // uniform call follows, so one result line is recorded.
            if (initializer.Direction.HasValue)
                commands += string.Format("result = Scale.Execute(selection, {0}, {1}, {2}, preserveHoles)\n", ScriptingHelper.GenerateCodeForParameter(initializer.Origin), ScriptingHelper.GenerateCodeForParameter(initializer.Direction), ScriptingHelper.GenerateCodeForParameter(initializer.ScaleFactor));

            else if (initializer.Scale != OblaLio.Geometry.NonUniformScale.Identity)
                commands += string.Format("result = Scale.Execute(selection, {0}, {1}, preserveHoles)\n", ScriptingHelper.GenerateCodeForParameter(initializer.Scale.Frame), ScriptingHelper.GenerateCodeForParameter(initializer.Scale.Scale));
            else
                commands += string.Format("result = Scale.Execute(selection, {0}, {1}, preserveHoles)\n", ScriptingHelper.GenerateCodeForParameter(initializer.Origin), ScriptingHelper.GenerateCodeForParameter(initializer.ScaleFactor));

            return commands;

        }
    }
}
